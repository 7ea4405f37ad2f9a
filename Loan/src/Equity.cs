/*
 * Records equity transactions and reads them back. Each call builds SQL text, which the shared
 * Datasource1 runs. The isContrib flag keeps the two kinds of transaction apart.
 */
using System;
using System.Data;
using Lending1;

namespace Loan
{
    public class Equity
    {
        private Datasource1 ds;
        private string sql = string.Empty;

        public Equity(Datasource1 ds)
        {
            this.ds = ds;
        }
        public int NewTransaction(double amt, bool isContrib)
        {
            sql = "INSERT INTO Equity(trxDate, amount, isContrib) VALUES('" +
                DateTime.Now + "', " + amt + ", " + isContrib + ")";
            return ds.ExecSql(sql);
        }
        public DataTable LoadTrxs(bool isContrib)
        {
            // Newest rows come first, because rows are ordered by id, not by date.
            sql = "SELECT trxDate, amount FROM Equity WHERE isContrib=" + isContrib + " ORDER BY id DESC";
            return ds.GetData(sql);
        }
    }
}
