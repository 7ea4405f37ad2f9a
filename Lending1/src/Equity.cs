/*
 * Inserts and lists Equity rows through Datasource1, with isContrib splitting the rows into two
 * lists.
 */
using System;
using System.Data;


namespace Lending1
{
    public class Equity
    {
		private Datasource1 ds;
		private string sql = string.Empty;

		public Equity(Datasource1 ds)
		{
			this.ds = ds;
		}

		public int NewTransaction(DateTime d, double amt, bool isContrib)
		{
			// The date, amount and bool are written into the SQL as culture-dependent ToString()
			// text.
			sql = "INSERT INTO Equity(trxDate, amount, isContrib) VALUES('" +
				d.ToString() + "', " + amt.ToString() + ", " +
				isContrib.ToString() + ");";

			return ds.ExecSql(sql);
		}

		// load transactions
		public DataTable LoadTrxs(bool isContrib)
		{
			sql = "SELECT trxDate, amount FROM Equity WHERE isContrib=" + isContrib.ToString() + " ORDER BY id DESC;";
			return ds.GetData(sql);
		}
	}
}
