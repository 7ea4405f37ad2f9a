/*
 * Manages expense items and the expenses booked against them. Each call builds an SQL string and
 * runs it through one Datasource1. An item name is looked up to get its id, and that id keys
 * inserts, history loads and date-range totals. Text values have their single quotes doubled
 * before they go inside quoted literals.
 */
using System;
using System.Data;
using Lending1;

namespace Loan
{
    public class IncStatement
    {
        private Datasource1 datasource;
        private string sql = string.Empty;
        public IncStatement(Datasource1 ds)
        {
            datasource = ds;
        }
        /// <summary>
        /// Doubling turns a'b into a''b, which SQL reads back as a'b inside the literal. A null
        /// value comes back as null.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        public int ExpenseItemId(string itemName)
        {
            int r = 0;
            sql = "SELECT id FROM ExpenseItem WHERE itemName='" + Escape(itemName) + "';";
            // If the cast throws, r keeps its starting value, so 0 is returned.
            try
            {
                r = Convert.ToInt32(datasource.ExecScalar(sql));
            }
            catch (InvalidCastException)
            {
            }
            return r;
        }
        public int NewItem(string itemName)
        {
            sql = "INSERT INTO ExpenseItem(itemName) VALUES('" + Escape(itemName) + "');";

            return datasource.ExecSql(sql);
        }
        public int UpdateItem(string itemName, int iid)
        {
            sql = "UPDATE ExpenseItem SET itemName='" + Escape(itemName) + "' WHERE id=" + iid;

            return datasource.ExecSql(sql);
        }
        public DataTable LoadExpenseItems()
        {
            sql = "SELECT itemName, id FROM ExpenseItem;";
            return datasource.GetData(sql);
        }
        public int NewExpense(int iid, DateTime d, double amt)
        {
            sql = "INSERT INTO Expenses(expenseItemId, trxDate, trxAmount) VALUES(" + iid + ", '" + d + "', " + amt + ");";

            return datasource.ExecSql(sql);
        }
        public DataTable LoadLastExpense(int iid)
        {
            sql = "SELECT trxDate, trxAmount FROM Expenses WHERE expenseItemId=" + iid + " ORDER BY id DESC;";
            return datasource.GetData(sql);
        }
        public double ExpensesByItem(int iid, DateTime from, DateTime until)
        {
            // Adding one day to until counts the whole of the end day. For example, until 5 March
            // gives an upper bound of 6 March at the same time of day.
            sql = "SELECT sum(trxAmount) FROM Expenses WHERE expenseItemId=" + iid + " AND trxDate BETWEEN DateValue('" +
                from + "') AND DateValue('" + until.AddDays(1.0) + "');";
            double sum = 0.0;
            // If the cast fails, as it can for a null sum, 0.0 is returned.
            try
            {
                sum = Convert.ToDouble(datasource.ExecScalar(sql));
            }
            catch (InvalidCastException)
            {
            }
            return sum;
        }
    }
}
