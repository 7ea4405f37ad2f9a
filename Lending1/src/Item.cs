/*
 * Creates loans with their item row and tracks what hangs off an item id: payments, status
 * changes, fees and discounts. A loan is saved in two steps: first the Loan row with no date, then
 * the Item row keyed by the newest Loan id. UpdateLoan later fills in the date that SetExpired
 * uses to mark overdue items. Most readers join Item to Loan on Item.loanId and return positional
 * DataTables, and the fee and discount totals are summed in C# from the fetched rows.
 */
using System;
using System.Data;

namespace Lending1
{
	public class Item
	{
		Datasource1 datasource;

		public Item(Datasource1 datasource)
		{
			this.datasource = datasource;
		}

		/// <summary>
		/// Create loan/item
		/// </summary>
		public void Create(int custId, int period, System.Data.DataTable t, bool isLoan, int empId)
		{
			// save loan to database
			string sql = string.Empty;
			int loanId = 0;

			// save as loan
			sql = "INSERT INTO Loan(custId, loanDate, period, userId, isLoan) " +
				"VALUES(" + custId.ToString() + ", NULL, " + period.ToString() + ", " + empId.ToString() + ", "+ isLoan.ToString() +")";
			// loanDate starts as NULL until UpdateLoan sets it, and isLoan goes in as the text
			// True or False. GetLastId then takes the highest Loan id, which is this row only if
			// no other insert ran in between.
			datasource.ExecSql(sql);

			// save to item
			loanId = GetLastId();

			// t is read as one column of rows: row 0 is the name, row 1 the description, rows 2 to
			// 6 are loan, serviceCharge, intRate, interest and totalDue, and row 8 is the comment.
			// The comment is bound as @p2 though it sits last in VALUES, and row 7 is not read.
			if (isLoan) // save as item loan only
			{
				sql = "INSERT INTO Item(loanId, name, description, loan, serviceCharge, intRate,interest, totalDue, comment,status) " +
					"VALUES(" + loanId.ToString() + ", @p0, @p1, @p3, @p4, @p5, @p6, @p7, @p2, 'Pending')";
				datasource.ExecSql(sql, Convert.ToString(t.Rows[0][0]), Convert.ToString(t.Rows[1][0]), Convert.ToString(t.Rows[8][0]),
					t.Rows[2][0], t.Rows[3][0], t.Rows[4][0], t.Rows[5][0], t.Rows[6][0]);
			}
		}

		/// <summary>
		/// Get the most recent loan id
		/// </summary>
		public int GetLastId()
		{
			string sql = "SELECT id FROM Loan ORDER BY id DESC;";

			// Throws when Loan has no rows, since Rows[0] does not exist.
			return Convert.ToInt32(datasource.GetData(sql).Rows[0][0]);
		}

		// given the itemId, get the loanId
		public int GetLoanId(int itemId)
		{
			// Returns 0 when the item has no matching loan, because ExecScalar gives null and
			// Convert.ToInt32(null) is 0.
			string sql = "SELECT Loan.id FROM Loan, Item WHERE Item.id =" + itemId.ToString() + " AND Item.loanId = Loan.id;";
			return Convert.ToInt32(datasource.ExecScalar(sql));
		}

		public bool CreatePayment(string[] data)
		{
			// data = [itemId, trxDate, trxType, amount, comment, userId]
			string sql = "INSERT INTO Payment(itemId, trxDate, trxType, amount,comment,userId) " +
				"VALUES(" + Convert.ToInt32(data[0]).ToString() + ", '" +
				Convert.ToDateTime(data[1]).ToString() + "', " +
				Convert.ToInt32(data[2]).ToString() + ", " +
				Convert.ToDouble(data[3]).ToString() + ", @p0, " +
				Convert.ToInt32(data[5]).ToString() + ");";

			// Each field except the comment is parsed and re-formatted, so bad text throws
			// FormatException before any SQL runs; the comment alone is bound as @p0. The result
			// is true when at least one row was inserted.
			return Convert.ToBoolean(datasource.ExecSql(sql, data[4]));
		}

		/// <summary>
		/// Read loan info from Loan table
		/// </summary>
		public DataTable ReadLoan(int itemId)
		{
			// Item.totalDue fills both the third and the seventh column, and callers read columns
			// by position.
			string sql = "SELECT Item.name,Loan.loanDate, Item.totalDue, Item.loan, Item.serviceCharge, Item.interest, Item.totalDue " +
				"FROM Item, Loan " +
				"WHERE Item.id=" + itemId.ToString() + " AND Item.loanId = Loan.id;";

			return datasource.GetData(sql);
		}

		/// <summary>
		/// Read Loan info from Payment table
		/// Get total amount paid
		/// trxType > 0 for loan repayment
		/// </summary>
		public DataTable ReadTrxAmount(int itemId)
		{
			string sql = "SELECT amount FROM Payment WHERE itemId=" + itemId.ToString() + " AND trxType > 0;";

			return datasource.GetData(sql);
		}

		/// <summary>
		/// Read loan details
		/// </summary>
		public DataTable ReadLoanDetails(int itemId)
		{
			string sql = "SELECT Item.name, Item.description, Item.loan, Item.serviceCharge, Item.interest, Item.totalDue, Loan.period, Item.comment, Item.intRate FROM Item, Loan " +
				"WHERE Loan.id = Item.loanId AND Item.id=" + itemId.ToString() + ";";

			return datasource.GetData(sql);
		}

		/// <summary>
		/// Read loan details
		/// </summary>
		public DataTable ReadItemDetails(int itemId)
		{
			string sql = "SELECT Item.loanId, Item.name, Item.totalDue, Loan.loanDate, Loan.period FROM Item, Loan " +
				"WHERE Loan.id = Item.loanId AND Item.id=" + itemId.ToString() + " ORDER BY Loan.loanDate ASC;";

			return datasource.GetData(sql);
		}

		/// <summary>
		/// Read transaction details
		/// </summary>
		public DataTable ReadTrxDetails(int itemId)
		{
			string sql = "SELECT trxDate, amount FROM Payment WHERE itemId=" + itemId.ToString() +
				" AND trxType > 0 ORDER By id ASC;";

			return datasource.GetData(sql);
		}

		public string ReadLastPayment(int itemId)
		{
			string res = string.Empty;

			string sql = "SELECT trxDate FROM Payment WHERE itemId=" + itemId.ToString() + " AND trxType > 0 ORDER BY id DESC;";

			DataTable t = datasource.GetData(sql);
			// Takes the newest repayment by id; an empty string means none has been recorded.
			if (t.Rows.Count > 0) res = Convert.ToString(t.Rows[0][0]);

			return res;
		}

		public int UpdateItemStatus(int itemId, string status)
		{
			string sql = "UPDATE Item SET status=@p0 WHERE id=" + itemId.ToString() + ";";
			return datasource.ExecSql(sql, status);
		}

		// update loan date
		public int UpdateLoan(int lid, DateTime d)
		{
			// ToLongDateString keeps only the date, in the current culture's long format, and
			// SetExpired reads it back with Convert.ToDateTime.
			string sql = "UPDATE Loan SET loanDate = '" + d.ToLongDateString() + "' WHERE id =" + lid.ToString() + ";";
			return datasource.ExecSql(sql);
		}

		// ticket for reprinting
		public DataTable TicketData(int itemId)
		{
			// Columns come back in select order, with Item.period in both the third and the ninth
			// place.
			string sql = "SELECT Item.name, Loan.loanDate, Item.period, Item.loan, Item.serviceCharge, Item.intRate, Item.interest, Item.totalDue, Item.period,Item.description FROM Loan, Item " +
				"WHERE Item.id =" + itemId.ToString() + " AND Loan.id = Item.loanId;";
			return datasource.GetData(sql);
		}

		// given itemId, get the customerId
		public int GetCustomerId(int itemId)
		{
			// Gives 0 when no loan matches the item, as ExecScalar returns null.
			string sql = "SELECT Loan.custId FROM Loan, Item WHERE Item.id =" + itemId.ToString() + " AND Loan.id = Item.loanId;";
			return Convert.ToInt32(datasource.ExecScalar(sql));
		}

		// set expired status when overdue
		public void SetExpired()
		{
			// Only items whose loan has isLoan set and whose status is Active or Extended are
			// checked, and each needs a loanDate that Convert.ToDateTime can parse.
			string sql = "SELECT Loan.loanDate, Loan.period, Item.id FROM  Loan, Item WHERE Loan.isLoan AND " +
				"Loan.id = Item.loanId AND (Item.status = 'Active' OR Item.status = 'Extended');";

			DataTable tb = datasource.GetData(sql);
			if (tb.Rows.Count == 0) return;

			DateTime date = DateTime.Today;

			for (int i = 0; i < tb.Rows.Count; i++)
			{
				// The last day is loanDate plus period days minus one. A loan dated day 1 with
				// period 30 ends on day 30 and is marked Expired from day 31.
				date = Convert.ToDateTime(tb.Rows[i][0]).AddDays(Convert.ToDouble(tb.Rows[i][1]));
				date = date.Subtract(new TimeSpan(1, 0, 0, 0));

				if (date < DateTime.Today)
				{
					sql = "UPDATE Item SET status = 'Expired' WHERE id=" + Convert.ToInt32(tb.Rows[i][2]).ToString() + ";";
					datasource.ExecSql(sql);
				}
			}
		}

		// Read all items of customer
		public DataTable ReadLoanItemInfo(int custId)
		{
			string sql = "SELECT Item.name, Loan.loanDate, Loan.period, ";
			// Loans flagged isDeleted are left out, and the newest loan comes first.
			sql = sql + "Item.totalDue, Item.status, Item.id FROM Item, Loan WHERE " +
				"Loan.custId=" + custId.ToString() +
				" AND Loan.id=Item.loanId AND Loan.isDeleted=false ORDER BY Loan.id DESC;";

			return datasource.GetData(sql);
		}

		// Read item info
		public DataTable ReadLoanItemInfo(int itemId, bool cashOut)
		{
			string sql = string.Empty;

			// Cash-out returns loanDate, period and status. The other branch joins Payment, so it
			// returns one status row per payment and no rows if the item has none.
			if (cashOut)
			{
				sql = "SELECT Loan.loanDate, Loan.period, Item.status FROM Loan, Item WHERE Loan.id = Item.loanId AND " +
					"Item.id = " + itemId.ToString() + ";";
			}
			else // cashin
			{
				sql = "SELECT Item.status FROM Payment, Item WHERE Item.id = Payment.itemId AND Item.id = " + itemId.ToString() + ";";
			}

			return datasource.GetData(sql);
		}


		public int GetItemId(int loanId)
		{
			// ExecScalar keeps only the first matching item; with no match the result is 0.
			string sql = "SELECT id FROM Item WHERE loanId= " + loanId.ToString() + ";";
			return Convert.ToInt32(datasource.ExecScalar(sql));
		}

		// load fees
		public DataTable LoadFees()
		{
			string sql = "SELECT feeName, id FROM Fees ORDER BY feeName ASC;";
			return datasource.GetData(sql);
		}
		//end LoadFees()

		public bool NewFee(string feeName)
		{
			bool res = false;

			// check existing
			string sql = "SELECT id FROM Fees WHERE feeName= @p0;";
			// A fee name that already exists returns false without inserting. Otherwise the result
			// is true only when the insert affected a row.
			if (datasource.GetData(sql, feeName).Rows.Count > 0)
				return res;

			// save
			sql = "INSERT INTO Fees(feeName) VALUES(@p0);";
			if (datasource.ExecSql(sql, feeName) > 0)
				return true;
			else
				return res;
		}
		// end NewFee()

		public int AddFee(int iid, int fid, double amt)
		{
			// dateAdded is the local DateTime.Now at the time of the call, as current-culture
			// text.
			string sql = "INSERT INTO LoanFee(itemId, feeId, feeAmount, dateAdded) VALUES(" +
				iid.ToString() + ", " + fid.ToString() + ", " + amt.ToString() +
				", '" + DateTime.Now.ToString() + "');";

			return datasource.ExecSql(sql);
		}
		// end AddFee()

		public int RemoveFee(int id)
		{
			string sql = "DELETE FROM LoanFee WHERE id=" + id.ToString() + "; ";
			return datasource.ExecSql(sql);
		}
		// end RemoveFee()

		public DataTable LoadLoanFees(int itemId)
		{
			string sql = "SELECT feeId, feeAmount, id FROM LoanFee WHERE itemId= " + itemId.ToString() + " ORDER BY id ASC;";
			return datasource.GetData(sql);
		}

		public string GetFeeName(int id)
		{
			string sql = "SELECT feeName FROM Fees WHERE id= " + id.ToString() + ";";
			return Convert.ToString(datasource.ExecScalar(sql));
		}

		// individual fee: by given itemId
		public double FeesTotal(int iid)
		{
			// Sums every fee row for the item in C#; with no rows the result is 0.
			string sql = "SELECT feeAmount FROM LoanFee WHERE itemId= " + iid.ToString() + ";";
			DataTable t = datasource.GetData(sql);

			if (t.Rows.Count == 0) return 0;

			double amt = 0;

			for (int i = 0; i < t.Rows.Count; i++)
			{
				amt = amt + Convert.ToDouble(t.Rows[i][0]);
			}

			return amt;
		}

		// total fee: for all loans
		public double FeesTotal()
		{
			// Same sum across every LoanFee row.
			string sql = "SELECT feeAmount FROM LoanFee;";
			DataTable t = datasource.GetData(sql);

			if (t.Rows.Count == 0) return 0;

			double amt = 0;

			for (int i = 0; i < t.Rows.Count; i++)
			{
				amt = amt + Convert.ToDouble(t.Rows[i][0]);
			}

			return amt;
		}

		public int SetDiscount(int empId, int itemId, double discAmount)
		{
			// Each call adds a new row instead of replacing an earlier discount, and GetDiscRebate
			// sums all rows for the item.
			string sql = "INSERT INTO DiscRebate(empId, itemId, discAmount) VALUES(" +
				empId.ToString() + ", " + itemId.ToString() + ", " + discAmount.ToString() +");";

			return datasource.ExecSql(sql);
		}

		public double GetDiscRebate(int itemId)
		{
			// Returns the total of every discount recorded for the item, or 0 when there are none.
			string sql = "SELECT discAmount FROM DiscRebate WHERE itemId= " + itemId.ToString() + ";";
			DataTable t = datasource.GetData(sql);

			if (t.Rows.Count == 0) return 0;
			double amt = 0;

			for (int i = 0; i < t.Rows.Count; i++)
			{
				amt = amt + Convert.ToDouble(t.Rows[i][0]);
			}

			return amt;
		}

		public double GetDiscRebate()
		{
			// Same sum across every item.
			string sql = "SELECT discAmount FROM DiscRebate;";
			DataTable t = datasource.GetData(sql);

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
