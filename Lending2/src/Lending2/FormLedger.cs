/*
 * Shows a read-only general ledger for a date range in a grid. On load, the form puts the first
 * company name and the two dates in the header, then fills the grid from the payments between
 * dateFrom and dateTo. Each payment row shows its transaction type, date, client, amount and
 * balance. A cash-out payment also gets a second "SC / Interest" row under it. Balances come from
 * the payment's total due minus what Loan.ComputeBalance returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;

using System.Windows.Forms;
using Lending1;

namespace Lending2
{
    /// <summary>
    /// Read-only general ledger for the range dateFrom to dateTo.
    /// </summary>
    public class FormLedger : Form
    {


        private Datasource1 ds;
        private Loan loan;
        private DataGridView grdLedger;
        private Label lblCompany;
        private Label label2;
        private Button btnPrint;
        private TextBox txtDate;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        /// <summary>
        /// Used only for Comma, which formats the amount and balance cells.
        /// </summary>
        private Utility u = new Utility();
        /// <summary>
        /// The caller must set both dates before the form loads, since Load reads them once to fill
        /// the header and the grid.
        /// </summary>
        internal DateTime dateFrom = new DateTime();
        internal DateTime dateTo = new DateTime();
        private IContainer components = null;
        /// <summary>
        /// Both the company lookup and the payment queries go through the Datasource1 passed in
        /// here, with loan built on it once.
        /// </summary>
        public FormLedger(Datasource1 ds)
        {
            InitializeComponent();
            this.ds = ds;
            loan = new Loan(this.ds);
        }

        private void FormLedger_Load(object sender, EventArgs e)
        {
            Company company = new Company(ds);
            // The company table must hold at least one row, and its first column is the name.
            string name = Convert.ToString(company.GetCompany().Rows[0][0]);
            lblCompany.Text = name;
            // Strips the leading weekday and comma from the long date. This only matches when the
            // culture's day names are the English DayOfWeek names.
            string dformat1 = this.dateFrom.ToLongDateString().Replace(dateFrom.DayOfWeek.ToString() + ",", string.Empty).Trim();
            string dformat2 = this.dateTo.ToLongDateString().Replace(dateTo.DayOfWeek.ToString() + ",", string.Empty).Trim();
            this.txtDate.Text = dformat1 + " - " + dformat2;
            LoadData();
        }

     
        /// <summary>
        /// Grid columns are 0 Transaction, 1 Date, 2 Client, 3 Amount and 4 Balance. In each
        /// payment row, column 0 is the date, 1 the amount, 2 the type code, 4 the key for the
        /// client lookup, 7 the total due, 8 pid and 9 iid. Rows are appended to whatever the grid
        /// already holds.
        /// </summary>
        private void LoadData()
        {
            //load payments as per date
             DataTable tblData = loan.ReadPayment(-1, dateFrom, dateTo,0);
            // With no payments in the range the grid stays empty.
            if (tblData.Rows.Count == 0)
                return;
            DataTable tblPayment = null;
            // Declared outside the loop, so a type code other than 0 to 3 keeps the previous
            // payment's label, or an empty string for the first payment.
            string transactionType = string.Empty;
            string otherTrans = string.Empty;
            int irow = 0;
            for (int i = 0; i < tblData.Rows.Count; i++)
            {
                // The row is added before the client lookup, which is why a payment with no client
                // needs RemoveAt rather than a skip.
                grdLedger.Rows.Add();
                // AllowUserToAddRows is false, so the grid has no placeholder row and Count - 1 is
                // the row just added.
                irow = grdLedger.Rows.Count - 1;
                grdLedger[1, irow].Value = Convert.ToDateTime(tblData.Rows[i][0]).ToShortDateString(); //date
                grdLedger[3, irow].Value = u.Comma(tblData.Rows[i][1]); //amount
                // Columns 0 and 1 of this lookup are joined as the client text "first, second". A
                // payment whose loan has no client is left out, and the rows after it go on.
                tblPayment = loan.ReadPayment(Convert.ToInt32(tblData.Rows[i][4]));
                if (tblPayment.Rows.Count == 0)
                {
                    grdLedger.Rows.RemoveAt(irow);
                    continue;
                }
                grdLedger[2, irow].Value = tblPayment.Rows[0][0]?.ToString() + ", " + tblPayment.Rows[0][1]?.ToString();
                // Codes map as 0 Cash-out, 1 Check-out, 2 Extend and 3 Partial; the case order
                // does not matter.
                switch (Convert.ToInt32(tblData.Rows[i][2]))
                {
                    case 0:
                        transactionType = "Cash-out";
                        break;
                    case 2:
                        transactionType = "Extend";
                        break;
                    case 1:
                        transactionType = "Check-out";
                        break;
                    case 3:
                        transactionType = "Partial";
                        break;
                }
                grdLedger[0, irow].Value = transactionType;
                if (transactionType == "Cash-out")
                {
                    // A cash-out row's balance is its own amount. The computed balance goes on the
                    // SC / Interest row added under it.
                    grdLedger[4, irow].Value = grdLedger[3, irow].Value;
                    // irow now points at the new row, so the writes below fill the SC / Interest
                    // row and leave the cash-out row as it is.
                    grdLedger.Rows.Add();
                    irow = grdLedger.Rows.Count - 1;
                    grdLedger[0, irow].Value = "SC / Interest";
                    grdLedger[1, irow].Value = Convert.ToDateTime(tblData.Rows[i][0]).ToShortDateString();
                    grdLedger[2, irow].Value = tblPayment.Rows[0][0]?.ToString() + ", " + tblPayment.Rows[0][1]?.ToString();
                    // Columns 9, 8 and 7 go in as iid, pid and totalDue; totalDue keeps its cents.
                    // For example, totalDue 5000.50 with loan.ComputeBalance returning 1200 shows
                    // 3,800.50.
                    otherTrans = this.ComputeBalance(Convert.ToInt32(tblData.Rows[i][9]), Convert.ToInt32(tblData.Rows[i][8]), Convert.ToDouble(tblData.Rows[i][7]));
                    // The SC / Interest amount is looked up by iid alone, while the balance beside
                    // it also uses pid and total due.
                    grdLedger[3, irow].Value = u.Comma(this.loan.GetScInterest(Convert.ToInt32(tblData.Rows[i][9])));
                    grdLedger[4, irow].Value = u.Comma(otherTrans);

                }
                else
                {
                    // Non-cash-out payments get a single row, with the computed balance written on
                    // that row itself.
                    otherTrans = this.ComputeBalance(Convert.ToInt32(tblData.Rows[i][9]), Convert.ToInt32(tblData.Rows[i][8]), Convert.ToDouble(tblData.Rows[i][7]));
                    grdLedger[4, irow].Value = u.Comma(otherTrans);
                }

            }

        }
        /// <summary>
        /// Returns the difference as a string so it can go straight to Comma. Double.ToString
        /// follows the current culture, so the decimal separator Comma receives depends on it.
        /// </summary>
        private string ComputeBalance(int iid, int pid, double totalDue)
        {
           return (totalDue - this.loan.ComputeBalance(iid, pid)).ToString();

        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Releases the designer container when it exists, then lets Form dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The AddRange order, not the field names, sets the column indices LoadData writes to:
        /// Column2, Column1, Column3, Column4 and Column5 become 0 to 4. Reordering that array
        /// would put values under the wrong headers. The Load handler is also attached here, so
        /// this method must run before the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle transactionStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dateStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle clientStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle amountStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle balanceStyle = new DataGridViewCellStyle();
            this.grdLedger = new DataGridView();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.lblCompany = new Label();
            this.label2 = new Label();
            this.btnPrint = new Button();
            this.txtDate = new TextBox();
            ((ISupportInitialize)(this.grdLedger)).BeginInit();
            this.SuspendLayout();
            // 
            // grdLedger
            // 
            this.grdLedger.AllowUserToAddRows = false;
            this.grdLedger.AllowUserToDeleteRows = false;
            this.grdLedger.AllowUserToResizeColumns = false;
            this.grdLedger.AllowUserToResizeRows = false;
            this.grdLedger.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.grdLedger.BackgroundColor = Color.White;
            this.grdLedger.BorderStyle = BorderStyle.None;
            this.grdLedger.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.grdLedger.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.FromArgb(192, 255, 192);
            headerStyle.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = Color.Black;
            headerStyle.SelectionBackColor = Color.White;
            headerStyle.SelectionForeColor = Color.Gray;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.grdLedger.ColumnHeadersDefaultCellStyle = headerStyle;
            this.grdLedger.ColumnHeadersHeight = 24;
            this.grdLedger.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdLedger.Columns.AddRange(new DataGridViewColumn[] {
            this.Column2,
            this.Column1,
            this.Column3,
            this.Column4,
            this.Column5});
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = SystemColors.Window;
            defaultStyle.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultStyle.ForeColor = SystemColors.ControlText;
            defaultStyle.SelectionBackColor = Color.White;
            defaultStyle.SelectionForeColor = Color.Black;
            defaultStyle.WrapMode = DataGridViewTriState.False;
            this.grdLedger.DefaultCellStyle = defaultStyle;
            this.grdLedger.GridColor = Color.Silver;
            this.grdLedger.Location = new Point(12, 72);
            this.grdLedger.Margin = new Padding(4, 2, 4, 2);
            this.grdLedger.MultiSelect = false;
            this.grdLedger.Name = "grdLedger";
            this.grdLedger.ReadOnly = true;
            this.grdLedger.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.grdLedger.RowHeadersVisible = false;
            this.grdLedger.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdLedger.Size = new Size(505, 498);
            this.grdLedger.TabIndex = 52;
            // 
            // Column2
            // 
            transactionStyle.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Column2.DefaultCellStyle = transactionStyle;
            this.Column2.HeaderText = "Transaction";
            this.Column2.MinimumWidth = 95;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = DataGridViewTriState.False;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 95;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dateStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dateStyle.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Column1.DefaultCellStyle = dateStyle;
            this.Column1.HeaderText = "Date";
            this.Column1.MinimumWidth = 90;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            clientStyle.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Column3.DefaultCellStyle = clientStyle;
            this.Column3.HeaderText = "Client";
            this.Column3.MinimumWidth = 140;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = DataGridViewTriState.False;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 140;
            // 
            // Column4
            // 
            amountStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            amountStyle.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Column4.DefaultCellStyle = amountStyle;
            this.Column4.HeaderText = "Amount ";
            this.Column4.MinimumWidth = 90;
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = DataGridViewTriState.False;
            this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 90;
            // 
            // Column5
            // 
            balanceStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            balanceStyle.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Column5.DefaultCellStyle = balanceStyle;
            this.Column5.HeaderText = "Balance";
            this.Column5.MinimumWidth = 90;
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = DataGridViewTriState.False;
            this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 90;
            // 
            // lblCompany
            // 
            this.lblCompany.Font = new Font("Verdana", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCompany.Location = new Point(29, 13);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new Size(472, 18);
            this.lblCompany.TabIndex = 53;
            this.lblCompany.Text = "-";
            this.lblCompany.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Verdana", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(211, 32);
            this.label2.Name = "label2";
            this.label2.Size = new Size(109, 14);
            this.label2.TabIndex = 54;
            this.label2.Text = "General Ledger";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnPrint.BackColor = Color.SteelBlue;
            this.btnPrint.Enabled = false;
            this.btnPrint.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = Color.White;
            this.btnPrint.Location = new Point(438, 575);
            this.btnPrint.Margin = new Padding(3, 2, 3, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(80, 26);
            this.btnPrint.TabIndex = 104;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // txtDate
            // 
            this.txtDate.BackColor = Color.White;
            this.txtDate.BorderStyle = BorderStyle.None;
            this.txtDate.Cursor = Cursors.Arrow;
            this.txtDate.Font = new Font("Verdana", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtDate.ForeColor = Color.Black;
            this.txtDate.Location = new Point(41, 48);
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            this.txtDate.Size = new Size(449, 15);
            this.txtDate.TabIndex = 105;
            this.txtDate.TabStop = false;
            this.txtDate.Text = "-";
            this.txtDate.TextAlign = HorizontalAlignment.Center;
            // 
            // FormLedger
            // 
            this.AutoScaleDimensions = new SizeF(8F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(530, 612);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.grdLedger);
            this.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLedger";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "General Ledger";
            this.Load += new EventHandler(this.FormLedger_Load);
            ((ISupportInitialize)(this.grdLedger)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
