/*
 * Supplies the lender's name and address as a one-row, two-column in-memory table; no query runs
 * against the stored data source.
 */
using System.Data;

namespace Lending1
{
	public class Company
	{
		private Datasource1 ds;
		private string sql = string.Empty;

		public Company(Datasource1 d)
		{
			ds = d;
		}

		public DataTable GetCompany()
		{
			DataTable t = new DataTable();
			t.Rows.Add();
			t.Columns.Add();
			t.Columns.Add();
			t.Rows[0][0] = "Elnero Lending Inc";
			t.Rows[0][1] = "Sample City, Example Country";
			return t;
		}
	}
}
