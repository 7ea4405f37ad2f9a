/*
 * Shows a read-only summary of one pawned item's loan: collateral, loan and due dates, begin
 * balance, each payment, total paid and end balance. When the form loads, it builds an Item over
 * the caller's datasource and reads the item row. If that row exists, it reads the payment rows,
 * lists them in the grid, totals them and subtracts the total from the begin balance. Amounts pass
 * through Utility's Comma for display and Uncomma to parse them back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ui {

    /// <summary>
    /// Read-only details window for one pawned item. The caller must set itemId before the form is
    /// shown, because the data is read only in the Load handler.
    /// </summary>
    public class FormItemDetails : Form
    {
        private TextBox txtLoanDate;
        private Label label5;
        private Label label4;
        private TextBox txtDues;
        private Label label2;
        private TextBox txtDueDate;
        private TextBox txtCollateral;
        private Label label3;
        private DataGridView grdTransaction;
        private TextBox txtDue;
        private Label label1;
        private Label label10;
        private TextBox txtPayment;
        private DateTimePicker dtp;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private GroupBox groupBox9;
        private GroupBox groupBox10;
        private Button btnPrint; 
        private System.ComponentModel.IContainer components = null;
        private Lending1.Utility u;
        /// <summary>
        /// Key for both ReadItemDetails and ReadTrxDetails; it is also shown inside the collateral
        /// text.
        /// </summary>
        internal int itemId;
        internal bool isSell;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column1;
        /// <summary>
        /// Supplied by the caller through the constructor; the Item built in Load reads through it.
        /// </summary>
        private Lending1.Datasource1 datasource;
        private Lending1.Item item;

        /// <summary>
        /// InitializeComponent runs first so every control exists, and it also attaches the Load
        /// handler.
        /// </summary>
        public FormItemDetails(Lending1.Datasource1 d) {
            this.InitializeComponent();
            this.datasource = d;
            this.u = new Lending1.Utility();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FormItemDetails_Load(object sender, EventArgs e) {
            this.item = new Lending1.Item(this.datasource);
            DataTable table = this.item.ReadItemDetails(this.itemId);
            // When no item row is found, every box keeps its "0.00" designer text and the payment
            // grid stays empty.
            if (table.Rows.Count > 0) {
                // Column 0 of the item row is taken as the loan id and appended to the title set
                // in InitializeComponent.
                int loanId = Convert.ToInt32(table.Rows[0][0]);
                this.Text = this.Text + "58" + loanId.ToString();
                // Shows a fixed prefix, the item id and the item row's column 1 text on one line.
                this.txtCollateral.Text = "itm - 0" + this.itemId + " : " + Convert.ToString(table.Rows[0][1]);
                this.txtLoanDate.Text = Convert.ToDateTime(table.Rows[0][3]).ToShortDateString();
                // The due date is the loan date plus the day count in column 4. For example, a
                // loan on 1 March with 30 days is due on 31 March.
                this.txtDueDate.Text = Convert.ToDateTime(table.Rows[0][3]).AddDays(Convert.ToInt32(table.Rows[0][4])).ToShortDateString();
                // The begin balance is stored only as formatted text; the end balance later parses
                // it back from this box.
                this.txtDues.Text = this.u.Comma(table.Rows[0][2]);
                // The table variable is reused for payment rows; every value needed from the item
                // row has already been copied into the boxes.
                table = this.item.ReadTrxDetails(this.itemId);
                if (table.Rows.Count == 0)
                {
                    // With no payments, the end balance is the begin balance text as it stands.
                    this.txtDue.Text = this.txtDues.Text;
                }
                else
                {
                    double amount = 0.0;
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        // The grid starts empty, so row i of the table fills grid row i.
                        this.grdTransaction.Rows.Add();
                        // The hidden picker is used only to turn the value into a DateTime before
                        // formatting it.
                        this.dtp.Value = Convert.ToDateTime(table.Rows[i][0]);
                        this.grdTransaction[0, i].Value = this.dtp.Value.ToLongDateString();
                        this.grdTransaction[1, i].Value = this.u.Comma(Convert.ToString(table.Rows[i][1]));
                        // The total adds the raw column value, not the formatted text placed in
                        // the grid.
                        amount += Convert.ToDouble(table.Rows[i][1]);
                    }
                    // The total is shown here because amount is overwritten with the end balance
                    // on the next step.
                    this.txtPayment.Text = this.u.Comma(amount.ToString());
                    // The begin balance is parsed back from its display text, so Uncomma must undo
                    // Comma. For example, 5,000 minus payments of 1,500 leaves 3,500.
                    amount = Convert.ToDouble(this.u.Uncomma(this.txtDues.Text)) - amount;
                    this.txtDue.Text = this.u.Comma(amount.ToString());
                }
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Designer layout; grid column 0 receives payment dates and column 1 amounts, matching the
        /// indexes used in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtLoanDate = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.txtDues = new TextBox();
            this.label2 = new Label();
            this.txtDueDate = new TextBox();
            this.txtCollateral = new TextBox();
            this.label3 = new Label();
            this.grdTransaction = new DataGridView();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.txtDue = new TextBox();
            this.label1 = new Label();
            this.label10 = new Label();
            this.txtPayment = new TextBox();
            this.dtp = new DateTimePicker();
            this.groupBox2 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.groupBox4 = new GroupBox();
            this.groupBox5 = new GroupBox();
            this.groupBox9 = new GroupBox();
            this.groupBox10 = new GroupBox();
            this.btnPrint = new Button();
            ((System.ComponentModel.ISupportInitialize)this.grdTransaction).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.SuspendLayout();
            this.txtLoanDate.BackColor = Color.White;
            this.txtLoanDate.BorderStyle = BorderStyle.None;
            this.txtLoanDate.Cursor = Cursors.Default;
            this.txtLoanDate.ForeColor = Color.SteelBlue;
            this.txtLoanDate.Location = new Point(8, 10);
            this.txtLoanDate.Name = "txtLoanDate";
            this.txtLoanDate.ReadOnly = true;
            this.txtLoanDate.Size = new System.Drawing.Size(115, 15);
            this.txtLoanDate.TabIndex = 83;
            this.txtLoanDate.TabStop = false;
            this.txtLoanDate.Text = "0.00";
            this.txtLoanDate.TextAlign = HorizontalAlignment.Center;
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.SteelBlue;
            this.label5.Location = new Point(220, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 14);
            this.label5.TabIndex = 84;
            this.label5.Text = "Trx Date";
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.SteelBlue;
            this.label4.Location = new Point(7, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 14);
            this.label4.TabIndex = 81;
            this.label4.Text = "Collateral";
            this.txtDues.BackColor = Color.White;
            this.txtDues.BorderStyle = BorderStyle.None;
            this.txtDues.Cursor = Cursors.Default;
            this.txtDues.ForeColor = Color.SteelBlue;
            this.txtDues.Location = new Point(7, 12);
            this.txtDues.Name = "txtDues";
            this.txtDues.ReadOnly = true;
            this.txtDues.Size = new System.Drawing.Size(115, 15);
            this.txtDues.TabIndex = 78;
            this.txtDues.TabStop = false;
            this.txtDues.Text = "0.00";
            this.txtDues.TextAlign = HorizontalAlignment.Center;
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.SteelBlue;
            this.label2.Location = new Point(7, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 14);
            this.label2.TabIndex = 79;
            this.label2.Text = "Begin Bal";
            this.txtDueDate.BackColor = Color.White;
            this.txtDueDate.BorderStyle = BorderStyle.None;
            this.txtDueDate.Cursor = Cursors.Default;
            this.txtDueDate.ForeColor = Color.SteelBlue;
            this.txtDueDate.Location = new Point(8, 11);
            this.txtDueDate.Name = "txtDueDate";
            this.txtDueDate.ReadOnly = true;
            this.txtDueDate.Size = new System.Drawing.Size(115, 15);
            this.txtDueDate.TabIndex = 77;
            this.txtDueDate.TabStop = false;
            this.txtDueDate.Text = "0.00";
            this.txtDueDate.TextAlign = HorizontalAlignment.Center;
            this.txtCollateral.BackColor = Color.White;
            this.txtCollateral.BorderStyle = BorderStyle.None;
            this.txtCollateral.Cursor = Cursors.Default;
            this.txtCollateral.Font = new System.Drawing.Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtCollateral.ForeColor = Color.SteelBlue;
            this.txtCollateral.Location = new Point(16, 10);
            this.txtCollateral.Name = "txtCollateral";
            this.txtCollateral.ReadOnly = true;
            this.txtCollateral.Size = new System.Drawing.Size(317, 15);
            this.txtCollateral.TabIndex = 70;
            this.txtCollateral.TabStop = false;
            this.txtCollateral.Text = "0.00";
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.SteelBlue;
            this.label3.Location = new Point(215, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 14);
            this.label3.TabIndex = 76;
            this.label3.Text = "Due Date";
            this.grdTransaction.AllowUserToAddRows = false;
            this.grdTransaction.AllowUserToDeleteRows = false;
            this.grdTransaction.AllowUserToResizeColumns = false;
            this.grdTransaction.AllowUserToResizeRows = false;
            this.grdTransaction.BackgroundColor = Color.White;
            this.grdTransaction.BorderStyle = BorderStyle.None;
            this.grdTransaction.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.grdTransaction.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = Color.White,
                Font = new System.Drawing.Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, 0),
                ForeColor = Color.Black,
                SelectionBackColor = Color.White,
                SelectionForeColor = Color.Black,
                WrapMode = DataGridViewTriState.True
            };
            this.grdTransaction.ColumnHeadersDefaultCellStyle = headerStyle;
            this.grdTransaction.ColumnHeadersHeight = 30;
            this.grdTransaction.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdTransaction.Columns.AddRange(new DataGridViewColumn[] { this.Column8, this.Column1 });
            DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = Color.White,
                Font = new System.Drawing.Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, 0),
                ForeColor = Color.SteelBlue,
                SelectionBackColor = Color.White,
                SelectionForeColor = Color.SteelBlue,
                WrapMode = DataGridViewTriState.False
            };
            this.grdTransaction.DefaultCellStyle = defaultStyle;
            this.grdTransaction.GridColor = Color.Silver;
            this.grdTransaction.Location = new Point(6, 131);
            this.grdTransaction.MultiSelect = false;
            this.grdTransaction.Name = "grdTransaction";
            this.grdTransaction.ReadOnly = true;
            this.grdTransaction.RowHeadersVisible = false;
            this.grdTransaction.ScrollBars = ScrollBars.Vertical;
            this.grdTransaction.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdTransaction.Size = new System.Drawing.Size(413, 346);
            this.grdTransaction.StandardTab = true;
            this.grdTransaction.TabIndex = 86;
            this.Column8.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column8.HeaderText = "Payment Date";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Resizable = DataGridViewTriState.False;
            this.Column8.SortMode = DataGridViewColumnSortMode.NotSortable;
            DataGridViewCellStyle amountStyle = new DataGridViewCellStyle {
                Alignment = DataGridViewContentAlignment.MiddleRight
            };
            this.Column1.DefaultCellStyle = amountStyle;
            this.Column1.HeaderText = "Amount";
            this.Column1.MinimumWidth = 140;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 140;
            this.txtDue.BackColor = Color.White;
            this.txtDue.BorderStyle = BorderStyle.None;
            this.txtDue.Cursor = Cursors.Arrow;
            this.txtDue.ForeColor = Color.SteelBlue;
            this.txtDue.Location = new Point(9, 12);
            this.txtDue.Name = "txtDue";
            this.txtDue.ReadOnly = true;
            this.txtDue.Size = new System.Drawing.Size(115, 15);
            this.txtDue.TabIndex = 89;
            this.txtDue.TabStop = false;
            this.txtDue.Text = "0.00";
            this.txtDue.TextAlign = HorizontalAlignment.Center;
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.SteelBlue;
            this.label1.Location = new Point(7, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 14);
            this.label1.TabIndex = 90;
            this.label1.Text = "End Bal";
            this.label10.AutoSize = true;
            this.label10.ForeColor = Color.SteelBlue;
            this.label10.Location = new Point(183, 493);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(97, 14);
            this.label10.TabIndex = 88;
            this.label10.Text = "Total Payment";
            this.txtPayment.BackColor = Color.White;
            this.txtPayment.BorderStyle = BorderStyle.None;
            this.txtPayment.Cursor = Cursors.Arrow;
            this.txtPayment.Font = new System.Drawing.Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtPayment.ForeColor = Color.SteelBlue;
            this.txtPayment.Location = new Point(8, 12);
            this.txtPayment.Name = "txtPayment";
            this.txtPayment.ReadOnly = true;
            this.txtPayment.Size = new System.Drawing.Size(115, 15);
            this.txtPayment.TabIndex = 87;
            this.txtPayment.TabStop = false;
            this.txtPayment.Text = "0.00";
            this.txtPayment.TextAlign = HorizontalAlignment.Center;
            this.dtp.CustomFormat = "dd - MMMM  yyyy";
            this.dtp.Format = DateTimePickerFormat.Custom;
            this.dtp.Location = new Point(26, 166);
            this.dtp.Name = "dtp";
            this.dtp.Size = new System.Drawing.Size(266, 22);
            this.dtp.TabIndex = 91;
            this.groupBox2.Controls.Add(this.txtCollateral);
            this.groupBox2.Location = new Point(80, 15);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(339, 32);
            this.groupBox2.TabIndex = 93;
            this.groupBox2.TabStop = false;
            this.groupBox3.Controls.Add(this.txtLoanDate);
            this.groupBox3.Location = new Point(288, 54);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(131, 32);
            this.groupBox3.TabIndex = 94;
            this.groupBox3.TabStop = false;
            this.groupBox4.Controls.Add(this.txtDueDate);
            this.groupBox4.Location = new Point(288, 93);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(131, 32);
            this.groupBox4.TabIndex = 95;
            this.groupBox4.TabStop = false;
            this.groupBox5.Controls.Add(this.txtDues);
            this.groupBox5.Location = new Point(79, 54);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(131, 32);
            this.groupBox5.TabIndex = 96;
            this.groupBox5.TabStop = false;
            this.groupBox9.Controls.Add(this.txtPayment);
            this.groupBox9.Location = new Point(288, 483);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(131, 32);
            this.groupBox9.TabIndex = 100;
            this.groupBox9.TabStop = false;
            this.groupBox10.Controls.Add(this.txtDue);
            this.groupBox10.Location = new Point(79, 93);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(131, 32);
            this.groupBox10.TabIndex = 101;
            this.groupBox10.TabStop = false;
            this.btnPrint.BackColor = Color.SteelBlue;
            this.btnPrint.ForeColor = Color.White;
            this.btnPrint.Location = new Point(337, 521);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(82, 25);
            this.btnPrint.TabIndex = 102;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.AutoScaleDimensions = new SizeF(8f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new System.Drawing.Size(424, 566);
            this.Controls.Add(this.grdTransaction);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtp);
            this.Font = new System.Drawing.Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormItemDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Ticket Number: ";
            this.Load += new EventHandler(this.FormItemDetails_Load);
            ((System.ComponentModel.ISupportInitialize)this.grdTransaction).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
