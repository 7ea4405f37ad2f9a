/*
 * Reads and updates loans, their items, payments, user assignments and loan products. It builds
 * SQL text and hands it to the shared Datasource1: GetData for tables, ExecScalar for single
 * values and ExecSql for changes, whose result is turned into a bool where a method returns one.
 * Text values pass through SqlEscape, while numbers are written in directly. Loans are
 * soft-deleted through the isDeleted flag, which some reads filter on. Three reads run in two
 * steps: a first query collects ids, a second ORs them into its WHERE clause, and an empty first
 * result ends the method early.
 */
using System;
using System.Linq;
using System.Data;

namespace Lending1
{
   public class Loan
   {
       /// <summary>
       /// The one Datasource1 that every query here goes through; it is set only by the
       /// constructor.
       /// </summary>
       private Datasource1 datasource;

       public Loan(Datasource1 d)
       {
            datasource = d;
       }

       /// <summary>
       /// Doubles each single quote so a value stays inside its quoted SQL literal, e.g. it's
       /// becomes it''s; null gives an empty string.
       /// </summary>
       private static string SqlEscape(string s)
       {
           return s == null ? string.Empty : s.Replace("'", "''");
       }

       /// <summary>
       /// Lists the items of loans with isLoan = 1 and not deleted whose item status equals stat
       /// exactly, one row per item, so a loan with several items appears several times.
       /// </summary>
       public DataTable ReadLoan(string stat)
       {
           string sql1 = "SELECT Loan.custId, Loan.id, Item.name, Item.description, " +
               "Item.status, Item.totalDue, Loan.loanDate, Loan.period, Item.id " +
               "FROM Loan, Item " +
               "WHERE Loan.id = Item.loanId AND Loan.isLoan = 1 AND Loan.isDeleted = 0 AND Item.status='" + SqlEscape(stat) + "';";

           return datasource.GetData(sql1);
       }

       public DataTable ReadLoan(string stat, DateTime from, DateTime until, string location)
       {
           DataTable output;
           // Step one finds ids of customers whose address1 contains location anywhere; an empty
           // location gives '%%', which matches any non-null address.
           string sql1 = "SELECT id FROM Customer " +
               "WHERE address1 LIKE '%" + SqlEscape(location) + "%'";


           output = datasource.GetData( sql1);
           // With no matching customer, this returns the empty customer-id table rather than a
           // loan table.
           if (output.Rows.Count == 0) return output;

           // The range ends at the day after until, so loans dated during until's own day are
           // included.
           sql1 = "SELECT Loan.custId, Loan.id, Item.name, Item.description, " +
               "Item.status, Item.totalDue, Loan.loanDate, Loan.period, Item.id " +
               "FROM Loan, Item " +
               "WHERE Loan.id = Item.loanId AND Loan.isLoan AND Loan.loanDate BETWEEN DateValue('" + from.ToString() +
               "') AND DateValue('" + until.AddDays(1).ToString() + "') AND (";
           // Each customer id becomes one OR term, e.g. ids 3 and 8 give "(Loan.custId=3 OR
           // Loan.custId=8)".
           for (int i = 0; i < output.Rows.Count; i++)
           {
               sql1 += "Loan.custId=" + Convert.ToInt32(output.Rows[i][0]).ToString();
               sql1 += " OR ";
           }
           // TrimEnd drops any trailing 'O', 'R' and space characters; the last term ends in a
           // digit, so only the final " OR " is removed.
           sql1 = sql1.TrimEnd("OR ".ToCharArray());
           sql1 += ")";
            // An empty stat leaves item status unfiltered.
            if (stat.Length > 0) sql1 += " AND Item.status='" + SqlEscape(stat) + "';";
            return datasource.GetData(sql1);
       }

       /// <summary>
       /// Active items of every loan of customer cid, with no filter on deleted loans.
       /// </summary>
       public DataTable ReadLoan(int cid)
       {
           string sql1 = "SELECT Item.totalDue, Loan.loanDate, Loan.id, Loan.period FROM Item, Loan " +
               "WHERE Loan.custId =" + cid.ToString() + " AND Item.status = 'Active' "+
               "AND Loan.id = Item.loanId";

           return datasource.GetData(sql1);

       }

       /// <summary>
       /// One row per item of the loan, each carrying the loan's date and period.
       /// </summary>
       public DataTable ReadLoanByLoanId(int lid)
       {
           string sql1 = 
               "SELECT Item.totalDue, Loan.loanDate, Loan.period FROM Item, Loan WHERE Loan.id =" + lid.ToString() +
               " AND Item.loanId = Loan.id";
           return datasource.GetData(sql1);

       }//end ReadLoanByLoanId()


       public double ReadTotalDue()
       {
           string sql1 = "SELECT sum(Item.totalDue) FROM Item, Loan " +
               "WHERE Loan.isDeleted= false AND Loan.id = Item.loanId;";
           double t=0;
           try
           {
               // A SUM over no rows gives DBNull, which makes Convert throw. The catch turns
               // that into 0; a database error goes on to the caller.
               t = Convert.ToDouble(datasource.ExecScalar(sql1));
           }
           catch (InvalidCastException)
           {
           }
           return t;
       }//end ReadTotalDue()


       /// <summary>
       /// Sums payments with trxType &gt; 0 over all items of non-deleted loans; with no such items
       /// it returns 0 before the second query runs.
       /// </summary>
       public double ReadPaymentTotal()
       {
           double output = 0;
           string sql1 = "SELECT Item.id FROM Item, Loan " +
               "WHERE Loan.isDeleted= false AND Loan.id = Item.loanId;";
           DataTable itemList = datasource.GetData(sql1);
           if (itemList.Rows.Count == 0) return output;

           sql1 = "SELECT sum(amount) FROM Payment WHERE trxType >0 AND (";
           for (int i = 0; i < itemList.Rows.Count; i++)
           {
               // Items 4 and 9, for example, give "(itemId=4 OR itemId=9);" after the trim below.
               sql1 += "itemId=" + Convert.ToInt32(itemList.Rows[i][0]).ToString() + " OR ";
           }
           sql1 = sql1.TrimEnd(" OR ".ToCharArray()) + ");";
           try
           {
               output = Convert.ToDouble(datasource.ExecScalar(sql1));
           }
           catch (InvalidCastException)
           {
           }

           return output;
       }//end ReadPaymentTotal()


       /// <summary>
       /// Sums Item.loan over non-deleted loans; as in ReadTotalDue, an empty sum ends up as 0.
       /// </summary>
       public double ReadLoanTotal()
       {
           string sql1 = "SELECT sum(Item.loan) FROM Item, Loan " +
               "WHERE Loan.isDeleted= false AND Loan.id = Item.loanId;";
           double l = 0;
           try
           {
               l = Convert.ToDouble(datasource.ExecScalar(sql1));
           }
           catch (InvalidCastException)
           {
           }
           return l;
       }

       /// <summary>
       /// Loan ids assigned to user uid; LoadUserAssignment runs the same query.
       /// </summary>
       public DataTable UserCustomers(int uid)
       {
           string sql1 = "SELECT lid FROM UserAssignment WHERE uid=" + uid.ToString();
           return datasource.GetData(sql1);   
       }


       public int GetCustomerId(int lid)
       {
           string sql1 = "SELECT custId FROM Loan WHERE id=" + lid.ToString();
           // If ExecScalar yields null, Convert.ToInt32 gives 0.
           return Convert.ToInt32(datasource.ExecScalar(sql1));
       }


       /// <summary>
       /// Adds the amounts in code rather than with SUM, so no rows simply leave 0.
       /// </summary>
       public double ReadPaymentSum(int itemId)
       {
           DataTable pmtdt = null;
           double amt = 0;
           string sql1 = "SELECT amount FROM Payment WHERE itemId=" + itemId.ToString() +
                         " AND trxType > 0";
           pmtdt = datasource.GetData( sql1);
           if (pmtdt.Rows.Count > 0)
           {
               for (int i = 0; i < pmtdt.Rows.Count; i++)
               {
                   amt += Convert.ToDouble(pmtdt.Rows[i][0]); 
               }
           }
           return amt;
       }//end ReadPaymentSum()

       /// <summary>
       /// Returns the last and first name of the customer who holds loan loanId.
       /// </summary>
       public DataTable ReadPayment(int loanId)
       {
           string sql1 = "SELECT Customer.lastname, Customer.firstname FROM Customer, Loan " +
               "WHERE Loan.id=" + loanId.ToString() + " AND Loan.custId= Customer.id";
           return datasource.GetData(sql1);
       }//end ReadPayment


    public  string ReadUser(int userId)
    {
        string sql1 = "SELECT uname FROM DbUser WHERE id=" + userId.ToString();
        // Convert.ToString turns null or DBNull into an empty string, so an unknown id gives "".
        return Convert.ToString(datasource.ExecScalar(sql1));
    }


    /// <summary>
    /// Payments on items of non-deleted loans, narrowed to one user when empId &gt; 0 and to one
    /// type when trxType &gt; -1, so -1 means every type. Rows are ordered by payment id, then
    /// filtered by date in memory.
    /// </summary>
    public DataTable ReadPayment(int trxType, DateTime from, DateTime until, int empId)
    {
        DataTable dt;
        string sql1 = "SELECT id FROM Loan WHERE isDeleted= 0;";

        dt = datasource.GetData(sql1);
        // With no live loan, this returns the empty loan-id table.
        if (dt.Rows.Count == 0) return dt;

        sql1 = "SELECT Payment.trxDate, Payment.amount, Payment.trxType, Payment.comment, Item.loanId, Payment.userId, Item.name, Item.totalDue, Payment.id, Payment.itemId " +
            "FROM Payment, Item WHERE Item.id = Payment.itemId AND (";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            sql1 += "Item.loanId= " + Convert.ToInt32(dt.Rows[i][0]).ToString() + " OR ";
        }
        sql1 = sql1.TrimEnd(" OR".ToCharArray()) + ")";
  
        if (empId > 0) sql1 += " AND Payment.userId=" + empId.ToString();
        if (trxType > -1) sql1 += " AND Payment.trxType=" + trxType.ToString();
        sql1 += " ORDER BY Payment.id ASC;";
        DataTable pmtdt = datasource.GetData(sql1);

        int rc = pmtdt.Rows.Count;

        // Rows dated before from, or at or after until plus one day, are deleted; with until at
        // midnight, payments through the end of that day stay.
        for (int i = 0; i < rc; i++)
        {
            if (Convert.ToDateTime(pmtdt.Rows[i][0]).CompareTo(from) < 0 |
                Convert.ToDateTime(pmtdt.Rows[i][0]).CompareTo(until.AddDays(1)) >= 0)
            {
                pmtdt.Rows[i].Delete();
                i--;
                rc--;
            }
        }

        return pmtdt;

    }//end ReadPayment()


        /// <summary>
        /// The due date is loanDate plus period days, e.g. period 30 gives the day 30 days after
        /// loanDate; a missing loan gives today.
        /// </summary>
        public DateTime ReadDueDate(int loanId)
        {
            string sql1 = "SELECT loanDate,period FROM Loan WHERE id=" + loanId.ToString();
            DataTable dt = datasource.GetData( sql1);
            DateTime dtVal = DateTime.Today;

            if (dt.Rows.Count > 0)
            {
                dtVal = Convert.ToDateTime(dt.Rows[0][0]).AddDays( Convert.ToInt32(dt.Rows[0][1]));
     
            }
            return dtVal;

        }//End ReadDueDate(int loanId)


        /// <summary>
        /// Name of the user recorded on the loan; "" when none matches.
        /// </summary>
        public string PreparedBy(int loanId)
        {
            string sql1 = "SELECT DbUser.uname FROM DbUser, Loan WHERE Loan.userId = DbUser.id AND Loan.id =" + loanId.ToString();
            return Convert.ToString(datasource.ExecScalar(sql1));
        }//End PreparedBy(int loanId)


        /// <summary>
        /// Sums payments with trxType &gt; 0 on item iid up to and including payment pid; pid 7,
        /// for example, becomes "Payment.id &lt; 8".
        /// </summary>
        public double ComputeBalance(int iid, int pid)
        {
            // plus 1 to include pmt
            pid++;
            double amt=0;
            string sql1 = "SELECT Payment.amount FROM Payment INNER JOIN Item ON Payment.itemId = Item.id " +
                "WHERE Payment.id < " + pid.ToString() + 
            " AND Payment.itemId=" + iid.ToString() + " AND Payment.trxType >0";
            DataTable dt = datasource.GetData(sql1);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    amt += Convert.ToDouble(dt.Rows[i][0]);
                }
            }

            return amt;
        }//End ComputeBalance


        /// <summary>
        /// Service charge plus interest of one item, or 0 when the item is missing.
        /// </summary>
        public double GetScInterest(int iid)
        {
            string sql1 = "SELECT serviceCharge, interest FROM Item WHERE id=" + iid.ToString();
            DataTable dt = datasource.GetData( sql1);
            if (dt.Rows.Count == 0) return 0;

            return Convert.ToDouble(dt.Rows[0][0]) + Convert.ToDouble(dt.Rows[0][1]);
        }//End GetScInterest

        public DataTable LoadUserAssignment(int uid)
        {
            string sql1 = "SELECT lid FROM UserAssignment WHERE uid=" + uid.ToString();
            return datasource.GetData(sql1);

        }//End LoadUserAssignment


        /// <summary>
        /// isRemove deletes the uid/lid pair, otherwise it is inserted; the result is true when
        /// ExecSql returns nonzero. The insert does not check for an existing pair, while
        /// LoanItemExist tests for one.
        /// </summary>
        public bool LoanAssignToUser(int uid, int lid, bool isRemove)
        {
            string sql1 = string.Empty;

            if (isRemove)
            {
                sql1 = "DELETE FROM UserAssignment WHERE uid=" + uid.ToString() +
                    " AND lid=" + lid.ToString();
            }
            else
            {
                sql1 = "INSERT INTO UserAssignment(uid, lid) VALUES(" + 
                    uid.ToString() + ", " + lid.ToString() + ");";            
            }

            return Convert.ToBoolean(datasource.ExecSql(sql1));

        }//LoanAssignToUser


        public bool LoanItemExist(int uid, int lid)
        {
            string sql1 = "SELECT id FROM UserAssignment WHERE uid=" + uid.ToString() +
                " AND lid=" + lid.ToString();
            // A nonzero id converts to true, and a null result converts to false.
            return Convert.ToBoolean(datasource.ExecScalar(sql1));
        }


        /// <summary>
        /// The payment row stays, so payment sums here count it as 0.
        /// </summary>
        public bool SetPaymentToZero(int pmtId)
        {
 
            string sql1 = "UPDATE Payment SET amount=0 WHERE id=" + pmtId.ToString();

            return Convert.ToBoolean(datasource.ExecSql(sql1));
        }//end SetPaymentToZero()


        /// <summary>
        /// Returns 0 when no product matches the group and value. A failed query goes on to the
        /// caller.
        /// </summary>
        public int ProductId(int grpId, string prodValue)
        {
            string sql1 = "SELECT id FROM LoanProduct WHERE productValue='" + SqlEscape(prodValue) +
                "' AND productGroup= " + grpId.ToString();
            int prodId = 0;
            try
            {
                prodId = Convert.ToInt32(datasource.ExecScalar(sql1));
            }
            catch (InvalidCastException)
            {
            }
            return prodId;

        }//end ProductId

        /// <summary>
        /// Returns ExecSql's result as it is.
        /// </summary>
        public int NewLoanProduct(int grpId, string prodValue)
        {
            string sql1 = "INSERT INTO LoanProduct(productGroup, productValue) VALUES(" + 
                grpId.ToString() + ", '" + SqlEscape(prodValue) + "');";
            return datasource.ExecSql(sql1);

        }//end NewLoanProduct

        public DataTable LoadLoanProduct(int grpId)
        {
            string sql1 = "SELECT productValue FROM LoanProduct WHERE productGroup=" + grpId.ToString();
            return datasource.GetData(sql1);
        }//end LoadLoanProduct()


        /// <summary>
        /// Lists every loan with its customer's name, sorted by last name; an empty addr skips the
        /// address filter.
        /// </summary>
        public DataTable CustomerLoanList(string addr)
        {
            string sql1 = "SELECT Customer.lastname, Customer.firstname, Loan.loanDate, Loan.period, Loan.id FROM Loan, Customer " +
                "WHERE Customer.id = Loan.custId";
            if (addr.Length > 0)
            {
                // The text may stand anywhere in address1 or address2.
                sql1 += " AND (Customer.address1 LIKE '%" + SqlEscape(addr) + "%' OR Customer.address2 LIKE '%" + SqlEscape(addr) + "%')";
            }
            sql1 += " ORDER BY Customer.lastname;";

            return datasource.GetData(sql1);

        }//end CustomerLoanList


        /// <summary>
        /// Soft delete: the row stays with isDeleted set, and any exception yields false.
        /// </summary>
        public bool DeleteLoan(int loanId)
        {
            bool result = false;
            string sql1 = "UPDATE Loan SET isDeleted =true WHERE id=" +
                loanId.ToString() + ";";
            try
            {
                result = Convert.ToBoolean(datasource.ExecSql(sql1));
            }
            catch
            {
            }
            return result;
        }



        /// <summary>
        /// Same columns as ReadLoan(stat), but for deleted loans and any item status.
        /// </summary>
        public DataTable ReadDeletedLoan()
        {
            string sql1 = "SELECT Loan.custId, Loan.id, Item.name, Item.description, " +
                "Item.status, Item.totalDue, Loan.loanDate, Loan.period, Item.id " +
                "FROM Loan, Item " +
                "WHERE Loan.id = Item.loanId AND Loan.isLoan AND Loan.isDeleted= true;";

            return datasource.GetData(sql1);
        }//end ReadDeletedLoan()


        /// <summary>
        /// Any exception gives false.
        /// </summary>
        public bool IsLoanDeleted(int loanId)
        {
            bool result = false;
            string sql1 = "SELECT period FROM Loan WHERE isDeleted = true AND id=" +
                loanId.ToString() + ";";
            try
            {
                // Any row found means the loan is deleted, whatever its period.
                result = datasource.ExecScalar( sql1) != null;
            }
            catch
            {
            }
            return result;
        }//end IsLoanDeleted


        /// <summary>
        /// Lengthens the loan: period 30 and days 15 store 45. Items are set to 'Extended' only
        /// when the period update returns nonzero, and the result is that second update's.
        /// </summary>
        public bool AddDays(int loanId, int days)
        {
            bool result = false;
            string sql1 = "SELECT period FROM Loan WHERE id=" + loanId.ToString() + ";";
            // If the SELECT yields null, Convert.ToInt32 gives 0.
            days += Convert.ToInt32(datasource.ExecScalar(sql1));
            sql1 = "UPDATE Loan SET period = " + days.ToString() +
                " WHERE id=" + loanId.ToString() + ";";
 
            if (Convert.ToBoolean(datasource.ExecSql(sql1)))
            {
                sql1 = "UPDATE Item SET status= 'Extended' WHERE loanId= " + loanId.ToString() + ";";
                result = Convert.ToBoolean(datasource.ExecSql(sql1));
            }

            return result;
        }//end AddDays()

    }//end Loan class
}//end Lending namespace
