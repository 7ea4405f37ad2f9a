/*
 * Keeps named expense items and dated expense amounts in SQLite and totals one item's expenses
 * over a date range. The id that ExpenseItemId finds by name keys NewExpense, LoadLastExpense and
 * ExpensesByItem.
 */
using System;
using System.Data;

namespace Lending1
{
	public class IncStatement
	{
		Datasource1 datasource;
		string sql = string.Empty;

		public IncStatement(Datasource1 ds)
		{
			datasource = ds;
		}

		public int ExpenseItemId(string itemName)
		{
			int item_id = 0;
			sql = "SELECT id FROM ExpenseItem WHERE itemName=@p0;";

			try
			{
				// ExecScalar gives null when no name matches, and Convert.ToInt32(null) is 0. A
				// DBNull id throws InvalidCastException, which is swallowed, so 0 means not found.
				item_id = Convert.ToInt32(datasource.ExecScalar(sql, itemName));
			}
			catch (InvalidCastException) { }

			return item_id;
		}

		// create new expense item
		public int NewItem(string itemName)
		{
			sql = "INSERT INTO ExpenseItem(itemName) VALUES(@p0);";
			return datasource.ExecSql(sql, itemName);
		}

		// update item
		public int UpdateItem(string itemName, int iid)
		{
			sql = "UPDATE ExpenseItem SET itemName=@p0 WHERE id=" + iid.ToString() + ";";
			return datasource.ExecSql(sql, itemName);
		}

		// load expense items
		public DataTable LoadExpenseItems()
		{
			sql = "SELECT itemName, id FROM ExpenseItem;";
			return datasource.GetData(sql);
		}

		// save expense
		public int NewExpense(int iid, DateTime d, double amt)
		{
			sql = "INSERT INTO Expenses(expenseItemId, trxDate, trxAmount) VALUES(" +
				iid.ToString() + ", '" + d.ToString() + "', " + amt.ToString() + ");";

			return datasource.ExecSql(sql);
		}

		// load latest expense amount
		public DataTable LoadLastExpense(int iid)
		{
			sql = "SELECT trxDate, trxAmount FROM Expenses WHERE expenseItemId=" + iid.ToString() + " ORDER BY id DESC;";
			return datasource.GetData(sql);
		}

		// filter expenses by dates: from up to, not including, the day after until
		public double ExpensesByItem(int iid, DateTime from, DateTime until)
		{
			sql = "SELECT trxAmount, trxDate FROM Expenses WHERE expenseItemId=" + iid.ToString() + ";";
			DataTable t = datasource.GetData(sql);

			int rows = t.Rows.Count;
			for (int i = 0; i < rows; i++)
			{
				// Keeps dates from 'from' up to midnight at the start of the day after 'until'.
				// For example, with until at 00:00 on day 10, the cut-off is day 11 at 00:00, so
				// all of day 10 counts.
				if ((Convert.ToDateTime(t.Rows[i][1]).CompareTo(from) < 0) | (Convert.ToDateTime(t.Rows[i][1]).CompareTo(until.AddDays(1)) >= 0))
				{
					// These rows were added and never accepted, so Delete removes them at once. i
					// and rows step back so the row that moved into this slot is checked next.
					t.Rows[i].Delete();
					i--;
					rows--;
				}
			}

			if (t.Rows.Count == 0) return 0;

			double amt = 0;

			for (int i = 0; i < t.Rows.Count; i++)
			{
				amt = amt + Convert.ToDouble(t.Rows[i][0]);
			}
			return amt;
		}
	}
}
