/*
 * Shows one customer's details and loans and runs loan actions on the selected loan row.
 * btnCustomer_Click sets custId, creates the customer and item helpers, and then fills the detail
 * grid (CustomerData), the loan grid (CustomerLoan) and the totals (CustomerTotal). Each action
 * button opens a modal dialog on the current grdTransaction row, then reads that loan back and
 * rewrites only that row before the totals are recomputed. The loan grid's columns are used by
 * index throughout: 0 collateral text, 1 transaction date, 2 due date, 3 amount, 4 payment, 5 due,
 * 6 status, 7 hidden item id. dtpDate is shared as a date formatter, and customer and item stay
 * null until a customer has been chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lending1;

namespace ui
{
    public class FormCustomer : Form
    {
        /// <summary>
        /// Every helper and dialog opened from this form receives this datasource.
        /// </summary>
        private Datasource1 datasource;
        private Customer customer;
        private Item item;
        /// <summary>
        /// u turns amounts into grid text with Comma and back into parseable numbers with Uncomma,
        /// so sums are always taken from Uncomma'd cell text.
        /// </summary>
        private Utility u = new Utility();
        /// <summary>
        /// Internal so the opening code can set it; it is passed on to Item.Create and to both
        /// payment dialogs, and stays 0 if never set.
        /// </summary>
        internal int uid = 0;
        Button btnCustomer;
        Button btnCustomerNew;
        Button btnEdit;
        /// <summary>
        /// Zero means no customer is loaded; btnNewLoan_Click and btnEdit_Click check it before
        /// touching customer data.
        /// </summary>
        int custId = 0; 
        Label lblCustomer;
        Panel pnlCustomer;
        DataGridView grdTransaction;
        Button btnDetails;
        Button btnNewLoan;
        Button btnSell;
        DataGridView grdDetail1;
        PictureBox picCust;
        Panel panel1;
        DateTimePicker dtpDate;
        /// <summary>
        /// Set by StartUp so that CustomerData writes the detail labels only on the first load.
        /// </summary>
        bool initialized = false;
        Button button3;
        Button btnTicket;
        Button btnCashOut;
        DataGridViewTextBoxColumn Column1;
        DataGridViewTextBoxColumn Column8;
        DataGridViewTextBoxColumn Column9;
        DataGridViewTextBoxColumn Column4;
        DataGridViewTextBoxColumn Column2;
        DataGridViewTextBoxColumn Column7;
        DataGridViewTextBoxColumn Column3;
        DataGridViewTextBoxColumn Column5;
        DataGridViewTextBoxColumn Column11;
        DataGridViewTextBoxColumn Column13;
        Button btnCheckOut;
        Button btnExtend;
        Button btnPartial;
        IContainer components = null;

       /// <summary>
       /// The grids stay empty until a customer is picked; this only builds the controls and keeps
       /// the datasource.
       /// </summary>
       public FormCustomer(Datasource1 datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
        }

        /// <summary>
        /// Gives the detail grid ten fixed rows: 0-5 take contact values from CustomerData, row 6
        /// stays blank between them, and 7-9 take the sums written by CustomerTotal.
        /// </summary>
        internal void StartUp()
        {
            initialized = true;
            grdDetail1.RowCount = 10;
            grdDetail1[0, 0].Value = "Birthdate";
            grdDetail1[0, 1].Value = "Phone";
            grdDetail1[0, 2].Value = "Address ";
            grdDetail1[0, 3].Value ="";
            grdDetail1[0, 4].Value = "Email";
            grdDetail1[0, 5].Value = "Comment";
            grdDetail1[0, 7].Value = "Total Loan";
            grdDetail1[0, 8].Value = "Total Payment";
            grdDetail1[0, 9].Value = "Total Due";
            grdDetail1[1, 4].Value="info@lender.example";
        }

        private void btnNewLoan_Click(object sender, System.EventArgs e)
        {
            // No customer has been picked yet (custId still 0), so a loan would have no owner and
            // the click is ignored.
            if(custId==0)return;
            // ShowDialog blocks until the loan dialog closes, so f.data is read only after the
            // user is done.
            FormLoanItem f = new FormLoanItem();
            f.ShowDialog();
            // The loan dialog leaves data null when nothing was entered, so only a filled-in loan
            // is saved and shown.
            if (f.data != null)
            {
                LoanData(f.data,true);
                AddNewLoan();
                CustomerTotal();
                // The new loan was inserted at index 0 by AddNewLoan, so this selects it.
                grdTransaction.CurrentCell = grdTransaction[0,0];
            }
        }

        /// <summary>
        /// Copies the first ten loan-form fields into a one-column table, one field per row, in the
        /// order the dialog produced them. p must hold at least ten entries, and p[7] must parse as
        /// an integer.
        /// </summary>
        private void LoanData(string[] p, bool isLoan)
        {
            // Replaces the item helper set when the customer was picked; AddNewLoan must use this
            // same instance, because it asks it for the id it just created.
            item = new Item(datasource);
            // The table has one unnamed column, and row i holds field p[i].
            DataTable t = new DataTable();t.Columns.Add();
            for(int i=0; i<10; i++)
            {
            t.Rows.Add();
            t.Rows[i][0] = p[i];
            }
            // p[7] is passed separately as a number, in addition to its copy in the table.
            item.Create(custId,Convert.ToInt32(p[7]), t,true,uid);
        }

        /// <summary>
        /// Reads back the loan just created and puts it at the top of the list, so a new loan
        /// always appears first.
        /// </summary>
        private void AddNewLoan()
        {
            // GetLastId refers to the loan created by the preceding LoanData call on the same item
            // instance.
            DataTable t = customer.ReadLoanInfo(custId, item.GetLastId());
            // If the new loan cannot be read back, the grid is left as it was and only the totals
            // are recomputed by the caller.
            if (t.Rows.Count == 0) return;
            if (grdDetail1.RowCount > 0)
                grdTransaction.Rows.Insert(0, new DataGridViewRow());
            else
                grdTransaction.Rows.Add();
            // Row 0 is the row just inserted; its date columns stay empty because RowDetails does
            // not write columns 1 and 2.
            RowDetails(t, 0);
        }

        /// <summary>
        /// Fills one grid row from the first row of a loan-info table. Payment is reset to 0.00 and
        /// Due to the full amount. Callers that have real payments must run RefreshPayment
        /// afterwards.
        /// </summary>
        private void RowDetails(DataTable t,int r)
        {
            // Column 0 text has the form "itm - 0<itemId>: <name>". GetItemId and PrintData cut
            // the first seven characters to get the id back, so this prefix must keep the same
            // length.
            grdTransaction[0, r].Value = "itm - 0" + Convert.ToInt32(t.Rows[0][5]) + ": " + Convert.ToString(t.Rows[0][0]);
            grdTransaction[3,r].Value = u.Comma(t.Rows[0][3]);
            grdTransaction[4, r].Value = "0.00";
            grdTransaction[5, r].Value = u.Comma( t.Rows[0][3]);
            grdTransaction[6, r].Value = t.Rows[0][4];
            grdTransaction[7, r].Value = t.Rows[0][5];
        }

        private void btnCustomerNew_Click(object sender, EventArgs e)
        {
        	// The new customer is not loaded here; picking it takes the Customer button.
        	FormCustomerNew f= new FormCustomerNew(datasource);
            f.ShowDialog();
        	}

        private void btnCustomer_Click(object sender, EventArgs e)
        {
            FormCustomers  f = new FormCustomers(datasource);
            f.ShowDialog();
            // A non-positive id leaves the current customer and both grids unchanged.
            int id = f.custId;
            if (id > 0)
            {
                custId = id;
                // customer and item are created only here, which is why every other method that
                // uses them needs a customer to have been picked first.
                customer = new Customer(datasource);
                // SetExpired runs before the loans are read, so the statuses loaded below are
                // already current.
                item = new Item(datasource); item.SetExpired();
                CustomerData();
                CustomerLoan();
                CustomerTotal();
                // Newest transaction date first, compared as dates; Pending rows have no date yet and
                // stay on top. The first row is then selected so the action buttons have a current
                // row.
                grdTransaction.Sort(Comparer<DataGridViewRow>.Create((a, b) => Comparer<object>.Default.Compare(b.Cells[1].Value ?? DateTime.MaxValue, a.Cells[1].Value ?? DateTime.MaxValue)));
                // An empty list leaves no current row to select.
                if (grdTransaction.RowCount == 0) return;
                grdTransaction.CurrentCell = grdTransaction[0, 0];
            }
        }

        private void CustomerData()
        {
            // The detail labels are written lazily on the first customer load, and only once.
            if (!initialized) StartUp();
            DataTable t = customer.ReadCustInfo(custId,false);
            if (t.Rows.Count == 0) return;

            lblCustomer.Text = Convert.ToString(t.Rows[0][0]) + ", " + Convert.ToString(t.Rows[0][1]);
            // The picture box loads the image from the path in column 9 of the customer row.
            picCust.ImageLocation = Convert.ToString(t.Rows[0][9]);
            // dtpDate is used only to format dates: setting Value and reading Text gives the "dd -
            // MMM  yyyy" form. The loan grid's Trx Date column holds the dates themselves, shown in
            // the same form, so they sort as dates.
            dtpDate.Value =Convert.ToDateTime(t.Rows[0][3]);
            grdDetail1[1, 0].Value = dtpDate.Text;
            grdDetail1[1, 1].Value = Convert.ToString(t.Rows[0][4]);
            grdDetail1[1, 2].Value = Convert.ToString(t.Rows[0][5]);
            grdDetail1[1, 3].Value = Convert.ToString(t.Rows[0][6]);
            grdDetail1[1, 4].Value = Convert.ToString(t.Rows[0][7]);
            grdDetail1[1, 5].Value = Convert.ToString(t.Rows[0][8]);
        }

        private void CustomerLoan()
        {
            // All rows are removed first, so a newly picked customer's loans never mix with the
            // previous customer's.
            grdTransaction.RowCount = 0;
            DataTable t =  item.ReadLoanItemInfo(custId);
            if (t.Rows.Count == 0) return;
                LoanInfo(t,true);
            }

        /// <summary>
        /// Appends one grid row per loan. Pending loans have no transaction or due dates yet, so
        /// those columns stay blank. When isLoan is false, Payment and Due are shown as zero.
        /// </summary>
        private void LoanInfo(DataTable t , bool isLoan)
        { int CurrRow = 0;
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdTransaction.Rows.Add();
                CurrRow = grdTransaction.RowCount - 1;
                if (Convert.ToString(t.Rows[i][4]) != "Pending")
                {
                    dtpDate.Value = Convert.ToDateTime(t.Rows[i][1]);
                    // The transaction date is stored as a DateTime for the column format to
                    // display, while the due date below is stored as already formatted text.
                    grdTransaction[1, CurrRow].Value = dtpDate.Value;
                    // Due date is the transaction date plus the term in days; for example, 1 Mar
                    // plus 30 gives 31 Mar.
                    dtpDate.Value = Convert.ToDateTime(t.Rows[i][1]).AddDays(Convert.ToInt32(t.Rows[i][2]));
                    grdTransaction[2, CurrRow].Value = dtpDate.Text;
                }
                grdTransaction[3, CurrRow].Value = u.Comma( t.Rows[i][3]);
                grdTransaction[6, CurrRow].Value = t.Rows[i][4];
                grdTransaction[7, CurrRow].Value = t.Rows[i][5];
                // Same "itm - 0" prefix as RowDetails, which GetItemId and PrintData depend on.
                grdTransaction[0, CurrRow].Value = "itm - 0" + Convert.ToInt32(t.Rows[i][5]) + ": " + Convert.ToString(t.Rows[i][0]);
 
                if (isLoan)
                {
                    // Payment sums every recorded amount for this item id, and that sum becomes
                    // the Payment cell.
                    double s = Payment(Convert.ToInt32(t.Rows[i][5]));
                    grdTransaction[4, CurrRow].Value = u.Comma(s.ToString());

                    // Due is the amount minus the sum of payments; for example, 5,000.00 -
                    // 1,500.00 = 3,500.00. The amount is read back from the grid, so it must be
                    // uncomma'd first.
                    s = Convert.ToDouble(u.Uncomma(grdTransaction[3, CurrRow].Value)) - s;
                    grdTransaction[5, CurrRow].Value = u.Comma(s.ToString());
                }
                else
                {
                    grdTransaction[4, CurrRow].Value = "0.00";
                    grdTransaction[5, CurrRow].Value = "0.00";
                }
            }
        }
        //refresh payments and due
        private void RefreshPayment(int currRow)
        {
            // Precondition: the row's column 0 text carries an item id, and the lookup returns at
            // least one row, whose column 0 becomes the new status.
            int iid = GetItemId(currRow);
            DataTable t = item.ReadLoanItemInfo(iid,false);
            grdTransaction[6, currRow].Value = t.Rows[0][0]; 

            double s = Payment(iid);
            grdTransaction[4, currRow].Value = u.Comma(s.ToString());

            // Amount was just rewritten by RowDetails, so Due here is the current amount minus the
            // fresh payment sum.
            s = Convert.ToDouble(u.Uncomma( grdTransaction[3, currRow].Value)) - s;
            grdTransaction[5, currRow].Value = u.Comma(s.ToString());
        }

        //get itemId
        private int GetItemId(int currRow)
        {
            // Recovers the item id from the column 0 text. "itm - 042: Ring" splits on ':' to give
            // "itm - 042"; removing seven characters leaves "42".
            string[] s = Convert.ToString(grdTransaction[0, currRow].Value).Split(":".ToCharArray());
            // The text must start with the seven-character "itm - 0" prefix; for example "itm -
            // 0123: Watch" gives 123.
            return Convert.ToInt32(s[0].Remove(0, 7));
        }
        //refresh payments with cashout
        private void RefreshCashOut(int currRow)
        {
            // With the flag true the first row is read as date (column 0), term days (column 1)
            // and status (column 2).
            DataTable t = item.ReadLoanItemInfo(GetItemId(currRow),true);
            if (t.Rows.Count == 0) return;
            grdTransaction[6, currRow].Value = t.Rows[0][2];
            // A row that is still Pending keeps blank date cells; any other status gets both
            // dates, the due date being the date plus the term.
            if (Convert.ToString(t.Rows[0][2]) != "Pending")
            {
                dtpDate.Value = Convert.ToDateTime(t.Rows[0][0]);
                grdTransaction[1, currRow].Value = dtpDate.Value;
                dtpDate.Value = Convert.ToDateTime(t.Rows[0][0]).AddDays(Convert.ToInt32(t.Rows[0][1]));
                grdTransaction[2, currRow].Value = dtpDate.Text;
            }
        }

        //total payments per itemId
        private double Payment(int iid)
        {
            // With no payment rows the result is 0, so Due equals the full amount.
            DataTable t= item.ReadTrxAmount(iid);
            double d = 0;
            if (t.Rows.Count > 0)
            {
                for (int i = 0; i <  t.Rows.Count; i++)
                {
                    d += Convert.ToDouble(t.Rows[i][0]);
                }
            }
            return d;
        }

        //total due
        private void CustomerTotal()
        { double t = 0; double p = 0;
            // Only Active, Extended and Checked - Out rows count. For example, Active 5,000.00
            // with 1,500.00 paid plus a Pending 2,000.00 gives Total Loan 5,000.00, Total Payment
            // 1,500.00 and Total Due 3,500.00.
            string s; if(grdTransaction.RowCount>0)
            {s=string.Empty;
                for (int i = 0; i < grdTransaction.RowCount; i++)
                {
                    s = Convert.ToString(grdTransaction[6, i].Value);
                    if (s == "Active" | s== "Extended" | s=="Checked - Out" )
                    {
                        t += Convert.ToDouble(u.Uncomma( grdTransaction[3,i].Value));
                        p += Convert.ToDouble(u.Uncomma(grdTransaction[4,i].Value));
                    }
                }
            }
            // With an empty grid all three totals show zero.
            grdDetail1[1, 7].Value = u.Comma(t.ToString());
            grdDetail1[1, 8].Value = u.Comma(p.ToString());
            double d = t - p;
            grdDetail1[1, 9].Value = u.Comma(d.ToString());
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (custId == 0)return;

            FormCustomerNew f = new FormCustomerNew(datasource);
            f.StartPosition = FormStartPosition.CenterParent;
            f.custId = this.custId;
            f.ShowDialog();
            // Only the detail grid is reloaded after editing; the loan rows are left as they are.
            CustomerData();
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            if(grdTransaction.RowCount ==0) return;
            // Pending loans have no transaction details yet, so nothing is opened for them.
            if(Convert.ToString(grdTransaction[6,grdTransaction.CurrentRow.Index].Value) == "Pending") return;
            FormItemDetails f = new FormItemDetails(datasource);
            // The item id comes from the hidden column 7 rather than from the collateral text.
            f.itemId = Convert.ToInt32( grdTransaction[7,grdTransaction.CurrentRow.Index].Value);
           string s= Convert.ToString(grdTransaction[6,grdTransaction.CurrentRow.Index].Value);
            // Items in To Buy or Cashed Out status open the details form in sell mode.
            if(s=="To Buy"|s=="Cashed Out")f.isSell =true;
            f.ShowDialog();
            }

        private void grdTransaction_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on a cell prints the ticket for the current row, the same as the
            // Ticket button.
            btnTicket_Click(sender,e);
        }
        private void btnTicket_Click(object sender, EventArgs e)
        {
            if (grdTransaction.RowCount == 0) return;
            if (Convert.ToString(grdTransaction[6, grdTransaction.CurrentRow.Index].Value) == "Pending") return;
            
            Lending2.PrintDocument1 pObj = new Lending2.PrintDocument1();
            string[] pdata = PrintData( );
            // The ticket page is built from PrintData's eighteen fields and an empty table.
            FormPrintPage f = new FormPrintPage(pObj.PrntData(pdata, new DataTable(), false));
            f.ShowDialog();
        }

        /// <summary>
        /// Builds the 18 ticket fields. Slots 0-1 hold the company, 2-12 the loan, 13-15 the
        /// customer, 16 the item id and 17 the preparer. The company slots stay null when no
        /// company row exists.
        /// </summary>
        private string[] PrintData()
        {
            Company c = new Company(datasource);
            DataTable t = c.GetCompany();
            string[] pdata = new string[18];
            if (t.Rows.Count > 0)
            {
                pdata[0] = Convert.ToString(t.Rows[0][0]);
                pdata[1] = Convert.ToString(t.Rows[0][1]);
            }
            // Parsed the same way as GetItemId; r[1] keeps the collateral name, including the
            // space after the colon.
            string s = grdTransaction[0, grdTransaction.CurrentRow.Index].Value.ToString();
            string[] r = s.Split(":".ToCharArray());

            s = r[0].Remove(0,7);
            // The first row's column 1 is taken as the loan date used for slot 3 and the due date.
            t = item.ReadLoan(Convert.ToInt32(s));
            int LoanId = item.GetLoanId(Convert.ToInt32(s));
            // The ticket number is the loan id with "58" written in front.
            pdata[2] = "58" + LoanId.ToString();

            dtpDate.Value = Convert.ToDateTime(t.Rows[0][1]);
            pdata[3] = Convert.ToDateTime(t.Rows[0][1]).ToShortDateString();
            
            t = item.ReadLoanDetails(Convert.ToInt32(s));
            pdata[4] = r[1];
            pdata[5] = u.Comma(Convert.ToString(t.Rows[0][2])) ;
            pdata[6] = u.Comma(Convert.ToString(t.Rows[0][3]));
            pdata[7] = u.Comma( Convert.ToString(t.Rows[0][8])) + "%";
            pdata[8] = u.Comma(Convert.ToString(t.Rows[0][4]));
            pdata[9] = Convert.ToString(t.Rows[0][6]);
            pdata[10] = u.Comma(Convert.ToString(t.Rows[0][5]));
            // dtpDate still holds the loan date set above, so this gives loan date plus term days.
            dtpDate.Value = dtpDate.Value.AddDays(Convert.ToInt32(t.Rows[0][6]));
            pdata[11] = dtpDate.Text;
             pdata[12] = u.UiString2(Convert.ToString(t.Rows[0][1]));
            t = customer.ReadCustInfo(custId,false);
            // Name slot joins customer columns 1, 2 and 0 with single spaces.
            pdata[13] = Convert.ToString(t.Rows[0][1]) + " " + Convert.ToString(t.Rows[0][2]) + " " + Convert.ToString(t.Rows[0][0]);
            pdata[14] = Convert.ToString(t.Rows[0][5]);
            pdata[15] = Convert.ToString(t.Rows[0][6]);
            // Slot 16 is the item id text left after removing the prefix.
            pdata[16] = s;
            Lending1.Loan ln = new Lending1.Loan(datasource);
            pdata[17] = "Prepared By: " + ln.PreparedBy(LoanId);
            return pdata;
        }

        private void btnCashOut_Click(object sender, EventArgs e)
        {
            if (grdTransaction.RowCount == 0) return;
            int currRow = grdTransaction.CurrentRow.Index;
            string status = grdTransaction[6, currRow].Value.ToString();
            // Cash-out applies only to Pending items. Every other status is left unchanged.
            if (status != "Pending")return;
            FormPaymentCashOut f = new FormPaymentCashOut(datasource,uid);
            f.itemId = Convert.ToInt32(grdTransaction[7, currRow].Value);
            f.ShowDialog();
            // The refreshed row is read by the loan id belonging to the item in hidden column 7.
            DataTable t = customer.ReadLoanInfo(custId,item.GetLoanId(Convert.ToInt32(grdTransaction[7, currRow].Value)));
            if (t.Rows.Count == 0)  return;
            // RowDetails resets the amounts first, then RefreshCashOut sets the status and dates.
            // The totals are recomputed last, from the updated row.
            RowDetails(t, currRow);
            RefreshCashOut(currRow);
            CustomerTotal();
        }

        private void btnCheckOut_Click(object sender, EventArgs e)
        {
            // trxType 1 with no extension days.
            MakePayment(1,0);
        }

        /// <summary>
        /// trxType is 1 for check-out, 2 for an extension and 3 for a partial payment. extension is
        /// the number of added days, and 0 when the call is not an extension. Only Active or
        /// Extended loans accept payments.
        /// </summary>
        private void MakePayment(int trxType,  int extension)
        {
            if (grdTransaction.RowCount == 0) return;
            int currRow = grdTransaction.CurrentRow.Index;
            string status = grdTransaction[6, currRow].Value.ToString();
            // Other statuses open no dialog and leave the row untouched.
            if (status == "Active" | status == "Extended")
            {
                FormPayment1 f = new FormPayment1(datasource,uid);
                f.itemId = Convert.ToInt32(grdTransaction[7, currRow].Value);
                // The payment form gets the current Due value from the grid as its outstanding
                // balance.
                f.totalDue = Convert.ToDouble(u.Uncomma( Convert.ToString(grdTransaction[5, currRow].Value)));
                f.trxType = trxType;
                f.extension = extension;
                f.ShowDialog();

                // After the dialog closes, the loan is read again by the item's loan id to pick up
                // whatever the payment changed.
                DataTable t = customer.ReadLoanInfo(custId, item.GetLoanId(Convert.ToInt32(grdTransaction[7, currRow].Value)));
                if (t.Rows.Count == 0) return;
                // Order matters here. RowDetails zeroes Payment, RefreshPayment then recomputes
                // payments, Due and status, and CustomerTotal reads the refreshed row.
                RowDetails(t, currRow);
                RefreshPayment(currRow);
                CustomerTotal();
            }
        }

        private void btnPartial_Click(object sender, EventArgs e)
        {
            // trxType 3 with no extension days.
            MakePayment(3, 0);
        }

        private void btnExtend_Click(object sender, EventArgs e)
        {
            if (grdTransaction.RowCount == 0) return;
            string status = grdTransaction[6, grdTransaction.CurrentRow.Index].Value.ToString();

            if (status == "Active" | status == "Extended")
            { FormExtend f = new FormExtend();
                f.ShowDialog();
                int days = f.days;
                // Zero days means the extension dialog was closed without a choice, so no payment
                // is made.
                if (days == 0) return;
                // Extension goes through the payment flow as trxType 2, carrying the chosen days;
                // MakePayment checks the status again.
                MakePayment(2, days);
            }
        }

        /// <summary>
        /// Releases designer components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the click handlers; the order of grdTransaction's columns
        /// fixes the indices 0-7 used by every method above. button3 and btnSell are hidden and
        /// have no handler. The Trx Date column format matches dtpDate's custom format, so both
        /// date columns read the same.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle detailHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle detailCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle column11Style = new DataGridViewCellStyle();
            DataGridViewCellStyle column13Style = new DataGridViewCellStyle();
            DataGridViewCellStyle trxHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle trxCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle column8Style = new DataGridViewCellStyle();
            DataGridViewCellStyle column9Style = new DataGridViewCellStyle();
            DataGridViewCellStyle column4Style = new DataGridViewCellStyle();
            DataGridViewCellStyle column2Style = new DataGridViewCellStyle();
            DataGridViewCellStyle column7Style = new DataGridViewCellStyle();
            DataGridViewCellStyle column3Style = new DataGridViewCellStyle();
            btnCustomer = new Button();
            btnCustomerNew = new Button();
            btnEdit = new Button();
            lblCustomer = new Label();
            pnlCustomer = new Panel();
            btnCheckOut = new Button();
            btnExtend = new Button();
            btnPartial = new Button();
            btnCashOut = new Button();
            btnTicket = new Button();
            button3 = new Button();
            panel1 = new Panel();
            grdDetail1 = new DataGridView();
            Column11 = new DataGridViewTextBoxColumn();
            Column13 = new DataGridViewTextBoxColumn();
            picCust = new PictureBox();
            btnSell = new Button();
            btnNewLoan = new Button();
            btnDetails = new Button();
            grdTransaction = new DataGridView();
            Column1 = new DataGridViewTextBoxColumn();
            Column8 = new DataGridViewTextBoxColumn();
            Column9 = new DataGridViewTextBoxColumn();
            Column4 = new DataGridViewTextBoxColumn();
            Column2 = new DataGridViewTextBoxColumn();
            Column7 = new DataGridViewTextBoxColumn();
            Column3 = new DataGridViewTextBoxColumn();
            Column5 = new DataGridViewTextBoxColumn();
            dtpDate = new DateTimePicker();
            pnlCustomer.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)grdDetail1).BeginInit();
            ((ISupportInitialize)picCust).BeginInit();
            ((ISupportInitialize)grdTransaction).BeginInit();
            SuspendLayout();
            // btnCustomer
            btnCustomer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCustomer.BackColor = Color.SteelBlue;
            btnCustomer.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCustomer.ForeColor = Color.White;
            btnCustomer.Location = new Point(734, 514);
            btnCustomer.Name = "btnCustomer";
            btnCustomer.Size = new Size(82, 26);
            btnCustomer.TabIndex = 3;
            btnCustomer.Text = "Customer";
            btnCustomer.UseVisualStyleBackColor = false;
            btnCustomer.Click += new EventHandler(btnCustomer_Click);
            // btnCustomerNew
            btnCustomerNew.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCustomerNew.BackColor = Color.SteelBlue;
            btnCustomerNew.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCustomerNew.ForeColor = Color.White;
            btnCustomerNew.Location = new Point(646, 514);
            btnCustomerNew.Name = "btnCustomerNew";
            btnCustomerNew.Size = new Size(82, 26);
            btnCustomerNew.TabIndex = 1;
            btnCustomerNew.Text = "New";
            btnCustomerNew.UseVisualStyleBackColor = false;
            btnCustomerNew.Click += new EventHandler(btnCustomerNew_Click);
            // btnEdit
            btnEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnEdit.BackColor = Color.SteelBlue;
            btnEdit.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnEdit.ForeColor = Color.White;
            btnEdit.Location = new Point(646, 546);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(82, 26);
            btnEdit.TabIndex = 2;
            btnEdit.Text = "Edit";
            btnEdit.UseVisualStyleBackColor = false;
            btnEdit.Click += new EventHandler(btnEdit_Click);
            // lblCustomer
            lblCustomer.AutoSize = true;
            lblCustomer.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCustomer.Location = new Point(3, 4);
            lblCustomer.Name = "lblCustomer";
            lblCustomer.Size = new Size(0, 18);
            lblCustomer.TabIndex = 4;
            // pnlCustomer
            pnlCustomer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlCustomer.BackColor = Color.White;
            pnlCustomer.Controls.Add(btnCheckOut);
            pnlCustomer.Controls.Add(btnExtend);
            pnlCustomer.Controls.Add(btnPartial);
            pnlCustomer.Controls.Add(btnCashOut);
            pnlCustomer.Controls.Add(btnTicket);
            pnlCustomer.Controls.Add(button3);
            pnlCustomer.Controls.Add(panel1);
            pnlCustomer.Controls.Add(grdDetail1);
            pnlCustomer.Controls.Add(picCust);
            pnlCustomer.Controls.Add(btnSell);
            pnlCustomer.Controls.Add(btnNewLoan);
            pnlCustomer.Controls.Add(btnDetails);
            pnlCustomer.Controls.Add(btnCustomer);
            pnlCustomer.Controls.Add(btnCustomerNew);
            pnlCustomer.Controls.Add(btnEdit);
            pnlCustomer.Controls.Add(grdTransaction);
            pnlCustomer.Controls.Add(dtpDate);
            pnlCustomer.Font = new Font("Verdana", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            pnlCustomer.Location = new Point(6, 6);
            pnlCustomer.Name = "pnlCustomer";
            pnlCustomer.Size = new Size(905, 605);
            pnlCustomer.TabIndex = 10;
            // btnCheckOut
            btnCheckOut.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCheckOut.BackColor = Color.SteelBlue;
            btnCheckOut.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCheckOut.ForeColor = Color.White;
            btnCheckOut.Location = new Point(368, 565);
            btnCheckOut.Name = "btnCheckOut";
            btnCheckOut.Size = new Size(83, 26);
            btnCheckOut.TabIndex = 49;
            btnCheckOut.Text = "Check - Out";
            btnCheckOut.UseVisualStyleBackColor = false;
            btnCheckOut.Click += new EventHandler(btnCheckOut_Click);
            // btnExtend
            btnExtend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnExtend.BackColor = Color.SteelBlue;
            btnExtend.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnExtend.ForeColor = Color.White;
            btnExtend.Location = new Point(546, 565);
            btnExtend.Name = "btnExtend";
            btnExtend.Size = new Size(83, 26);
            btnExtend.TabIndex = 48;
            btnExtend.Text = "Extend";
            btnExtend.UseVisualStyleBackColor = false;
            btnExtend.Click += new EventHandler(btnExtend_Click);
            // btnPartial
            btnPartial.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPartial.BackColor = Color.SteelBlue;
            btnPartial.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnPartial.ForeColor = Color.White;
            btnPartial.Location = new Point(457, 565);
            btnPartial.Name = "btnPartial";
            btnPartial.Size = new Size(83, 26);
            btnPartial.TabIndex = 47;
            btnPartial.Text = "Partial";
            btnPartial.UseVisualStyleBackColor = false;
            btnPartial.Click += new EventHandler(btnPartial_Click);
            // btnCashOut
            btnCashOut.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCashOut.BackColor = Color.SteelBlue;
            btnCashOut.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCashOut.ForeColor = Color.White;
            btnCashOut.Location = new Point(279, 565);
            btnCashOut.Name = "btnCashOut";
            btnCashOut.Size = new Size(83, 26);
            btnCashOut.TabIndex = 46;
            btnCashOut.Text = "Cash - Out";
            btnCashOut.UseVisualStyleBackColor = false;
            btnCashOut.Click += new EventHandler(btnCashOut_Click);
            // btnTicket
            btnTicket.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnTicket.BackColor = Color.SteelBlue;
            btnTicket.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnTicket.ForeColor = Color.White;
            btnTicket.Location = new Point(190, 565);
            btnTicket.Name = "btnTicket";
            btnTicket.Size = new Size(83, 26);
            btnTicket.TabIndex = 45;
            btnTicket.Text = "Ticket";
            btnTicket.UseVisualStyleBackColor = false;
            btnTicket.Click += new EventHandler(btnTicket_Click);
            // button3
            button3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button3.BackColor = Color.SteelBlue;
            button3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            button3.ForeColor = Color.White;
            button3.Location = new Point(812, 567);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 44;
            button3.Text = "Cancel";
            button3.UseVisualStyleBackColor = false;
            button3.Visible = false;
            // panel1
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panel1.BackColor = Color.SteelBlue;
            panel1.Controls.Add(lblCustomer);
            panel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            panel1.ForeColor = Color.White;
            panel1.Location = new Point(637, 242);
            panel1.Name = "panel1";
            panel1.Size = new Size(260, 27);
            panel1.TabIndex = 37;
            // grdDetail1
            grdDetail1.AllowUserToAddRows = false;
            grdDetail1.AllowUserToDeleteRows = false;
            grdDetail1.AllowUserToResizeColumns = false;
            grdDetail1.AllowUserToResizeRows = false;
            grdDetail1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            grdDetail1.BackgroundColor = Color.White;
            grdDetail1.BorderStyle = BorderStyle.None;
            grdDetail1.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            detailHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            detailHeaderStyle.BackColor = Color.SteelBlue;
            detailHeaderStyle.Font = new Font("Verdana", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            detailHeaderStyle.ForeColor = Color.White;
            detailHeaderStyle.SelectionBackColor = Color.SteelBlue;
            detailHeaderStyle.SelectionForeColor = Color.White;
            detailHeaderStyle.WrapMode = DataGridViewTriState.True;
            grdDetail1.ColumnHeadersDefaultCellStyle = detailHeaderStyle;
            grdDetail1.ColumnHeadersVisible = false;
            grdDetail1.Columns.AddRange(new DataGridViewColumn[] { Column11, Column13 });
            detailCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            detailCellStyle.BackColor = Color.White;
            detailCellStyle.Font = new Font("Verdana", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            detailCellStyle.ForeColor = Color.Gray;
            detailCellStyle.SelectionBackColor = Color.White;
            detailCellStyle.SelectionForeColor = Color.Gray;
            detailCellStyle.WrapMode = DataGridViewTriState.False;
            grdDetail1.DefaultCellStyle = detailCellStyle;
            grdDetail1.GridColor = Color.Silver;
            grdDetail1.Location = new Point(637, 281);
            grdDetail1.Name = "grdDetail1";
            grdDetail1.ReadOnly = true;
            grdDetail1.RowHeadersVisible = false;
            grdDetail1.Size = new Size(260, 227);
            grdDetail1.TabIndex = 13;
            // Column11
            column11Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column11Style.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Column11.DefaultCellStyle = column11Style;
            Column11.HeaderText = "Column11";
            Column11.MinimumWidth = 100;
            Column11.Name = "Column11";
            Column11.ReadOnly = true;
            Column11.Resizable = DataGridViewTriState.False;
            Column11.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Column13
            Column13.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column13Style.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Column13.DefaultCellStyle = column13Style;
            Column13.HeaderText = "Column13";
            Column13.MinimumWidth = 140;
            Column13.Name = "Column13";
            Column13.ReadOnly = true;
            Column13.Resizable = DataGridViewTriState.False;
            Column13.SortMode = DataGridViewColumnSortMode.NotSortable;
            // picCust
            picCust.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            picCust.BackColor = Color.Lavender;
            picCust.ErrorImage = null;
            picCust.InitialImage = null;
            picCust.Location = new Point(665, 22);
            picCust.Name = "picCust";
            picCust.Size = new Size(204, 213);
            picCust.SizeMode = PictureBoxSizeMode.StretchImage;
            picCust.TabIndex = 12;
            picCust.TabStop = false;
            // btnSell
            btnSell.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSell.BackColor = Color.SteelBlue;
            btnSell.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnSell.ForeColor = Color.White;
            btnSell.Location = new Point(731, 568);
            btnSell.Name = "btnSell";
            btnSell.Size = new Size(75, 23);
            btnSell.TabIndex = 15;
            btnSell.Text = "Buy Item";
            btnSell.UseVisualStyleBackColor = false;
            btnSell.Visible = false;
            // btnNewLoan
            btnNewLoan.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnNewLoan.BackColor = Color.SteelBlue;
            btnNewLoan.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnNewLoan.ForeColor = Color.White;
            btnNewLoan.Location = new Point(822, 514);
            btnNewLoan.Name = "btnNewLoan";
            btnNewLoan.Size = new Size(75, 26);
            btnNewLoan.TabIndex = 14;
            btnNewLoan.Text = "New Loan";
            btnNewLoan.UseVisualStyleBackColor = false;
            btnNewLoan.Click += new EventHandler(btnNewLoan_Click);
            // btnDetails
            btnDetails.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDetails.BackColor = Color.SteelBlue;
            btnDetails.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnDetails.ForeColor = Color.White;
            btnDetails.Location = new Point(101, 565);
            btnDetails.Name = "btnDetails";
            btnDetails.Size = new Size(83, 26);
            btnDetails.TabIndex = 13;
            btnDetails.Text = "Details";
            btnDetails.UseVisualStyleBackColor = false;
            btnDetails.Click += new EventHandler(btnDetails_Click);
            // grdTransaction
            grdTransaction.AllowUserToAddRows = false;
            grdTransaction.AllowUserToDeleteRows = false;
            grdTransaction.AllowUserToResizeColumns = false;
            grdTransaction.AllowUserToResizeRows = false;
            grdTransaction.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdTransaction.BackgroundColor = Color.White;
            grdTransaction.BorderStyle = BorderStyle.None;
            grdTransaction.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            trxHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            trxHeaderStyle.BackColor = Color.White;
            trxHeaderStyle.Font = new Font("Verdana", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            trxHeaderStyle.ForeColor = Color.Gray;
            trxHeaderStyle.SelectionBackColor = Color.SteelBlue;
            trxHeaderStyle.SelectionForeColor = Color.White;
            trxHeaderStyle.WrapMode = DataGridViewTriState.True;
            grdTransaction.ColumnHeadersDefaultCellStyle = trxHeaderStyle;
            grdTransaction.ColumnHeadersHeight = 30;
            grdTransaction.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grdTransaction.Columns.AddRange(new DataGridViewColumn[] { Column1, Column8, Column9, Column4, Column2, Column7, Column3, Column5 });
            trxCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            trxCellStyle.BackColor = Color.White;
            trxCellStyle.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            trxCellStyle.ForeColor = Color.Black;
            trxCellStyle.SelectionBackColor = Color.SkyBlue;
            trxCellStyle.SelectionForeColor = Color.Black;
            trxCellStyle.WrapMode = DataGridViewTriState.False;
            grdTransaction.DefaultCellStyle = trxCellStyle;
            grdTransaction.GridColor = Color.Silver;
            grdTransaction.Location = new Point(3, 5);
            grdTransaction.MultiSelect = false;
            grdTransaction.Name = "grdTransaction";
            grdTransaction.ReadOnly = true;
            grdTransaction.RowHeadersVisible = false;
            grdTransaction.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdTransaction.Size = new Size(626, 537);
            grdTransaction.StandardTab = true;
            grdTransaction.TabIndex = 12;
            grdTransaction.CellContentDoubleClick += new DataGridViewCellEventHandler(grdTransaction_CellContentDoubleClick);
            // Column1
            Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column1.HeaderText = "Collateral";
            Column1.MinimumWidth = 140;
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.Resizable = DataGridViewTriState.False;
            // Column8
            Column8.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column8Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            column8Style.Format = "dd - MMM  yyyy";
            Column8.DefaultCellStyle = column8Style;
            Column8.HeaderText = "Trx Date";
            Column8.MinimumWidth = 140;
            Column8.Name = "Column8";
            Column8.ReadOnly = true;
            Column8.Resizable = DataGridViewTriState.False;
            // Column9
            Column9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column9Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            Column9.DefaultCellStyle = column9Style;
            Column9.HeaderText = "Due Date";
            Column9.MinimumWidth = 140;
            Column9.Name = "Column9";
            Column9.ReadOnly = true;
            Column9.Resizable = DataGridViewTriState.False;
            // Column4
            column4Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            Column4.DefaultCellStyle = column4Style;
            Column4.HeaderText = "Amount";
            Column4.Name = "Column4";
            Column4.ReadOnly = true;
            Column4.Resizable = DataGridViewTriState.False;
            Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Column2
            column2Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            Column2.DefaultCellStyle = column2Style;
            Column2.HeaderText = "Payment";
            Column2.Name = "Column2";
            Column2.ReadOnly = true;
            Column2.Resizable = DataGridViewTriState.False;
            Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Column7
            column7Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            Column7.DefaultCellStyle = column7Style;
            Column7.HeaderText = "Due";
            Column7.Name = "Column7";
            Column7.ReadOnly = true;
            Column7.Resizable = DataGridViewTriState.False;
            Column7.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Column3
            column3Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column3.DefaultCellStyle = column3Style;
            Column3.HeaderText = "Status";
            Column3.MinimumWidth = 140;
            Column3.Name = "Column3";
            Column3.ReadOnly = true;
            Column3.Resizable = DataGridViewTriState.False;
            Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column3.Width = 140;
            // Column5
            Column5.HeaderText = "itemId";
            Column5.Name = "Column5";
            Column5.ReadOnly = true;
            Column5.Resizable = DataGridViewTriState.False;
            Column5.SortMode = DataGridViewColumnSortMode.Programmatic;
            Column5.Visible = false;
            // dtpDate
            dtpDate.CustomFormat = "dd - MMM  yyyy";
            dtpDate.Format = DateTimePickerFormat.Custom;
            dtpDate.Location = new Point(37, 472);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new Size(200, 26);
            dtpDate.TabIndex = 38;
            // FormCustomer
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(916, 633);
            Controls.Add(pnlCustomer);
            Name = "FormCustomer";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FormCustomer";
            pnlCustomer.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)grdDetail1).EndInit();
            ((ISupportInitialize)picCust).EndInit();
            ((ISupportInitialize)grdTransaction).EndInit();
            ResumeLayout(false);
        }
    }
}
