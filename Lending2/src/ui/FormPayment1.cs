/*
 * Payment dialog. The caller sets itemId, totalDue, trxType and extension before the form loads,
 * and Load uses them for the title and the shown amounts. OK parses the amount, writes one payment
 * through Item.CreatePayment and then, for check-out, marks the item Checked - Out, or, for an
 * extension, adds the days to the item's loan. Partial payments only record the payment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lending1;

namespace ui
{
	/// <summary>
	/// A payment on an Active or Extended loan. trxType is 1 for check-out, 2 for an extension and
	/// 3 for a partial payment; extension is the number of added days (0 unless trxType is 2).
	/// An empty or non-numeric amount records nothing.
	/// </summary>
	public class FormPayment1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtTotalDue;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtAmount;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.Button btnOK;

		private System.ComponentModel.IContainer components = null;
		private Datasource1 datasource;
		private Utility u = new Utility();
		/// <summary>
		/// The user id that is written into each payment row.
		/// </summary>
		private int uid;

		/// <summary>
		/// These fields must be set before the form loads, because FormPayment1_Load reads them
		/// once.
		/// </summary>
		internal int itemId = 0;
		internal double totalDue = 0;
		internal int trxType = 0;
		internal int extension = 0;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			txtTotalDue = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			dtpDate = new System.Windows.Forms.DateTimePicker();
			label3 = new System.Windows.Forms.Label();
			txtAmount = new System.Windows.Forms.TextBox();
			label4 = new System.Windows.Forms.Label();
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
			label1.Text = "Total due";
			// 
			// txtTotalDue
			// 
			txtTotalDue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtTotalDue.ReadOnly = true;
			txtTotalDue.TabStop = false;
			txtTotalDue.Location = new System.Drawing.Point(130, 15);
			txtTotalDue.Name = "txtTotalDue";
			txtTotalDue.Size = new System.Drawing.Size(180, 22);
			txtTotalDue.TabIndex = 0;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(20, 47);
			label2.Name = "label2";
			label2.TabIndex = 21;
			label2.Text = "Date";
			// 
			// dtpDate
			// 
			dtpDate.CustomFormat = "dd - MMM  yyyy";
			dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dtpDate.Location = new System.Drawing.Point(130, 44);
			dtpDate.Name = "dtpDate";
			dtpDate.Size = new System.Drawing.Size(180, 22);
			dtpDate.TabIndex = 1;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(20, 76);
			label3.Name = "label3";
			label3.TabIndex = 22;
			label3.Text = "Amount";
			// 
			// txtAmount
			// 
			txtAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAmount.Location = new System.Drawing.Point(130, 73);
			txtAmount.Name = "txtAmount";
			txtAmount.Size = new System.Drawing.Size(180, 22);
			txtAmount.TabIndex = 2;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(20, 105);
			label4.Name = "label4";
			label4.TabIndex = 23;
			label4.Text = "Comment";
			// 
			// txtComment
			// 
			txtComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtComment.Location = new System.Drawing.Point(130, 102);
			txtComment.Name = "txtComment";
			txtComment.Size = new System.Drawing.Size(180, 22);
			txtComment.TabIndex = 3;
			// 
			// btnOK
			// 
			btnOK.BackColor = System.Drawing.Color.SteelBlue;
			btnOK.ForeColor = System.Drawing.Color.White;
			btnOK.Location = new System.Drawing.Point(225, 136);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(85, 25);
			btnOK.TabIndex = 4;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = false;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			// 
			// FormPayment1
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(330, 176);
			Controls.Add(btnOK);
			Controls.Add(txtTotalDue);
			Controls.Add(label1);
			Controls.Add(dtpDate);
			Controls.Add(label2);
			Controls.Add(txtAmount);
			Controls.Add(label3);
			Controls.Add(txtComment);
			Controls.Add(label4);
			Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormPayment1";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Payment";
			Load += new System.EventHandler(FormPayment1_Load);
			ResumeLayout(false);
			PerformLayout();
		}

		public FormPayment1(Datasource1 datasource, int uid)
		{
			InitializeComponent();
			this.datasource = datasource;
			this.uid = uid;
		}

		private void FormPayment1_Load(object sender, EventArgs e)
		{
			// Any other trxType keeps the default title, Payment.
			if (trxType == 1) Text = "Check - Out";
			if (trxType == 2) Text = "Extend " + extension.ToString() + " days";
			if (trxType == 3) Text = "Partial Payment";
			txtTotalDue.Text = u.Comma(totalDue);
			// a check-out pays the whole outstanding due
			if (trxType == 1) txtAmount.Text = u.Comma(totalDue);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			double amount;
			// The amount is read again from the box, so a check-out amount the user edited is the
			// one that gets stored.
			if (!double.TryParse(u.Uncomma(txtAmount.Text), out amount)) return;

			Item item = new Item(datasource);
			// data = [itemId, trxDate, trxType, amount, comment, userId]
			item.CreatePayment(new string[] { itemId.ToString(), dtpDate.Value.ToString(), trxType.ToString(),
				amount.ToString(), txtComment.Text, uid.ToString() });
			if (trxType == 1) item.UpdateItemStatus(itemId, "Checked - Out");
			// GetLoanId finds the item's loan, and the extension days are added to that loan, not
			// to the item.
			if (trxType == 2) new Lending1.Loan(datasource).AddDays(item.GetLoanId(itemId), extension);
			Close();
		}
	}
}
