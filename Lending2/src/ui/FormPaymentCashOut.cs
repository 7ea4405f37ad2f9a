/*
 * Cash-out dialog. The caller sets itemId, and Load reads the loan details and shows the item, the
 * loan and the total due from columns 0, 2 and 5 of the first row. It also keeps the loan text as
 * read. OK sets the loan date, marks the item Active and records that loan text as a type 0
 * payment, in that order, and then closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lending1;

namespace ui
{
	/// <summary>
	/// Cash-out of a Pending loan: on OK the loan date is set, the item turns Active and the loan
	/// amount is recorded as a trxType 0 payment. Closing without OK changes nothing.
	/// </summary>
	public class FormPaymentCashOut : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtItem;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtLoan;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtTotalDue;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.Button btnOK;

		private System.ComponentModel.IContainer components = null;
		private Datasource1 datasource;
		/// <summary>
		/// Created in Load and reused by btnOK_Click, so OK relies on Load having run.
		/// </summary>
		private Item item;
		private Utility u = new Utility();
		private int uid;
		/// <summary>
		/// The loan amount as read from the table, without Comma formatting. It is what
		/// CreatePayment stores as the amount.
		/// </summary>
		private string loan = string.Empty;

		internal int itemId = 0;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			txtItem = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			txtLoan = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			txtTotalDue = new System.Windows.Forms.TextBox();
			label4 = new System.Windows.Forms.Label();
			dtpDate = new System.Windows.Forms.DateTimePicker();
			label5 = new System.Windows.Forms.Label();
			txtComment = new System.Windows.Forms.TextBox();
			btnOK = new System.Windows.Forms.Button();
			SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(20, 18);
			label1.Name = "label1";
			label1.TabIndex = 20;
			label1.Text = "Item";
			// 
			// txtItem
			// 
			txtItem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtItem.ReadOnly = true;
			txtItem.TabStop = false;
			txtItem.Location = new System.Drawing.Point(130, 15);
			txtItem.Name = "txtItem";
			txtItem.Size = new System.Drawing.Size(180, 22);
			txtItem.TabIndex = 0;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(20, 47);
			label2.Name = "label2";
			label2.TabIndex = 21;
			label2.Text = "Loan";
			// 
			// txtLoan
			// 
			txtLoan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtLoan.ReadOnly = true;
			txtLoan.TabStop = false;
			txtLoan.Location = new System.Drawing.Point(130, 44);
			txtLoan.Name = "txtLoan";
			txtLoan.Size = new System.Drawing.Size(180, 22);
			txtLoan.TabIndex = 1;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(20, 76);
			label3.Name = "label3";
			label3.TabIndex = 22;
			label3.Text = "Total due";
			// 
			// txtTotalDue
			// 
			txtTotalDue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtTotalDue.ReadOnly = true;
			txtTotalDue.TabStop = false;
			txtTotalDue.Location = new System.Drawing.Point(130, 73);
			txtTotalDue.Name = "txtTotalDue";
			txtTotalDue.Size = new System.Drawing.Size(180, 22);
			txtTotalDue.TabIndex = 2;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(20, 105);
			label4.Name = "label4";
			label4.TabIndex = 23;
			label4.Text = "Date";
			// 
			// dtpDate
			// 
			dtpDate.CustomFormat = "dd - MMM  yyyy";
			dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dtpDate.Location = new System.Drawing.Point(130, 102);
			dtpDate.Name = "dtpDate";
			dtpDate.Size = new System.Drawing.Size(180, 22);
			dtpDate.TabIndex = 3;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(20, 134);
			label5.Name = "label5";
			label5.TabIndex = 24;
			label5.Text = "Comment";
			// 
			// txtComment
			// 
			txtComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtComment.Location = new System.Drawing.Point(130, 131);
			txtComment.Name = "txtComment";
			txtComment.Size = new System.Drawing.Size(180, 22);
			txtComment.TabIndex = 4;
			// 
			// btnOK
			// 
			btnOK.BackColor = System.Drawing.Color.SteelBlue;
			btnOK.ForeColor = System.Drawing.Color.White;
			btnOK.Location = new System.Drawing.Point(225, 165);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(85, 25);
			btnOK.TabIndex = 5;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = false;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			// 
			// FormPaymentCashOut
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(330, 205);
			Controls.Add(btnOK);
			Controls.Add(txtItem);
			Controls.Add(label1);
			Controls.Add(txtLoan);
			Controls.Add(label2);
			Controls.Add(txtTotalDue);
			Controls.Add(label3);
			Controls.Add(dtpDate);
			Controls.Add(label4);
			Controls.Add(txtComment);
			Controls.Add(label5);
			Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormPaymentCashOut";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Cash - Out";
			Load += new System.EventHandler(FormPaymentCashOut_Load);
			ResumeLayout(false);
			PerformLayout();
		}

		public FormPaymentCashOut(Datasource1 datasource, int uid)
		{
			InitializeComponent();
			this.datasource = datasource;
			this.uid = uid;
		}

		private void FormPaymentCashOut_Load(object sender, EventArgs e)
		{
			item = new Item(datasource);
			DataTable t = item.ReadLoanDetails(itemId);
			// With no row, the boxes stay blank and loan stays an empty string.
			if (t.Rows.Count == 0) return;
			txtItem.Text = Convert.ToString(t.Rows[0][0]);
			loan = Convert.ToString(t.Rows[0][2]);
			txtLoan.Text = u.Comma(loan);
			txtTotalDue.Text = u.Comma(t.Rows[0][5]);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// dtpDate.Value keeps the time of day, so the loan date and the payment date include
			// it.
			item.UpdateLoan(item.GetLoanId(itemId), dtpDate.Value);
			item.UpdateItemStatus(itemId, "Active");
			// data = [itemId, trxDate, trxType, amount, comment, userId]; trxType 0 is the cash-out
			item.CreatePayment(new string[] { itemId.ToString(), dtpDate.Value.ToString(), "0", loan, txtComment.Text, uid.ToString() });
			Close();
		}
	}
}
