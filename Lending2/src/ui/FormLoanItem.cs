/*
 * Loan entry dialog. Each edit of the loan, service charge or rate box reruns Figures and shows
 * the interest and total due it derives. OK checks the name, loan and period, then packs the
 * figures and texts into data and closes, so a caller treats a null data as no entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lending1;

namespace ui
{
	/// <summary>
	/// Entry of a loan against a collateral item. On OK, data holds the ten fields in the order
	/// FormCustomer.LoanData and Item.Create read them; it stays null when the dialog is closed
	/// without OK.
	/// </summary>
	public class FormLoanItem : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtLoan;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtServiceCharge;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtRate;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtInterest;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtTotalDue;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtPeriod;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.Button btnOK;

		private System.ComponentModel.IContainer components = null;
		private Utility u = new Utility();

		internal string[] data = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			txtName = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			txtDescription = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			txtLoan = new System.Windows.Forms.TextBox();
			label4 = new System.Windows.Forms.Label();
			txtServiceCharge = new System.Windows.Forms.TextBox();
			label5 = new System.Windows.Forms.Label();
			txtRate = new System.Windows.Forms.TextBox();
			label6 = new System.Windows.Forms.Label();
			txtInterest = new System.Windows.Forms.TextBox();
			label7 = new System.Windows.Forms.Label();
			txtTotalDue = new System.Windows.Forms.TextBox();
			label8 = new System.Windows.Forms.Label();
			txtPeriod = new System.Windows.Forms.TextBox();
			label9 = new System.Windows.Forms.Label();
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
			// txtName
			// 
			txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtName.Location = new System.Drawing.Point(130, 15);
			txtName.Name = "txtName";
			txtName.Size = new System.Drawing.Size(180, 22);
			txtName.TabIndex = 0;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(20, 47);
			label2.Name = "label2";
			label2.TabIndex = 21;
			label2.Text = "Description";
			// 
			// txtDescription
			// 
			txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtDescription.Location = new System.Drawing.Point(130, 44);
			txtDescription.Name = "txtDescription";
			txtDescription.Size = new System.Drawing.Size(180, 22);
			txtDescription.TabIndex = 1;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(20, 76);
			label3.Name = "label3";
			label3.TabIndex = 22;
			label3.Text = "Loan";
			// 
			// txtLoan
			// 
			txtLoan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtLoan.Location = new System.Drawing.Point(130, 73);
			txtLoan.Name = "txtLoan";
			txtLoan.Size = new System.Drawing.Size(180, 22);
			txtLoan.TabIndex = 2;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(20, 105);
			label4.Name = "label4";
			label4.TabIndex = 23;
			label4.Text = "Service charge";
			// 
			// txtServiceCharge
			// 
			txtServiceCharge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtServiceCharge.Location = new System.Drawing.Point(130, 102);
			txtServiceCharge.Name = "txtServiceCharge";
			txtServiceCharge.Size = new System.Drawing.Size(180, 22);
			txtServiceCharge.TabIndex = 3;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(20, 134);
			label5.Name = "label5";
			label5.TabIndex = 24;
			label5.Text = "Rate (%)";
			// 
			// txtRate
			// 
			txtRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtRate.Location = new System.Drawing.Point(130, 131);
			txtRate.Name = "txtRate";
			txtRate.Size = new System.Drawing.Size(180, 22);
			txtRate.TabIndex = 4;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(20, 163);
			label6.Name = "label6";
			label6.TabIndex = 25;
			label6.Text = "Interest";
			// 
			// txtInterest
			// 
			txtInterest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtInterest.Location = new System.Drawing.Point(130, 160);
			txtInterest.Name = "txtInterest";
			txtInterest.ReadOnly = true;
			txtInterest.TabStop = false;
			txtInterest.Size = new System.Drawing.Size(180, 22);
			txtInterest.TabIndex = 5;
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(20, 192);
			label7.Name = "label7";
			label7.TabIndex = 26;
			label7.Text = "Total due";
			// 
			// txtTotalDue
			// 
			txtTotalDue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtTotalDue.Location = new System.Drawing.Point(130, 189);
			txtTotalDue.Name = "txtTotalDue";
			txtTotalDue.ReadOnly = true;
			txtTotalDue.TabStop = false;
			txtTotalDue.Size = new System.Drawing.Size(180, 22);
			txtTotalDue.TabIndex = 6;
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(20, 221);
			label8.Name = "label8";
			label8.TabIndex = 27;
			label8.Text = "Period (days)";
			// 
			// txtPeriod
			// 
			txtPeriod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtPeriod.Location = new System.Drawing.Point(130, 218);
			txtPeriod.Name = "txtPeriod";
			txtPeriod.Size = new System.Drawing.Size(180, 22);
			txtPeriod.TabIndex = 7;
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Location = new System.Drawing.Point(20, 250);
			label9.Name = "label9";
			label9.TabIndex = 28;
			label9.Text = "Comment";
			// 
			// txtComment
			// 
			txtComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtComment.Location = new System.Drawing.Point(130, 247);
			txtComment.Name = "txtComment";
			txtComment.Size = new System.Drawing.Size(180, 22);
			txtComment.TabIndex = 8;

			// 
			// btnOK
			// 
			btnOK.BackColor = System.Drawing.Color.SteelBlue;
			btnOK.ForeColor = System.Drawing.Color.White;
			btnOK.Location = new System.Drawing.Point(225, 281);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(85, 25);
			btnOK.TabIndex = 9;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = false;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			txtLoan.TextChanged += new System.EventHandler(Figures_TextChanged);
			txtServiceCharge.TextChanged += new System.EventHandler(Figures_TextChanged);
			txtRate.TextChanged += new System.EventHandler(Figures_TextChanged);
			// 
			// FormLoanItem
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(330, 320);
			Controls.Add(btnOK);
			Controls.Add(txtName);
			Controls.Add(label1);
			Controls.Add(txtDescription);
			Controls.Add(label2);
			Controls.Add(txtLoan);
			Controls.Add(label3);
			Controls.Add(txtServiceCharge);
			Controls.Add(label4);
			Controls.Add(txtRate);
			Controls.Add(label5);
			Controls.Add(txtInterest);
			Controls.Add(label6);
			Controls.Add(txtTotalDue);
			Controls.Add(label7);
			Controls.Add(txtPeriod);
			Controls.Add(label8);
			Controls.Add(txtComment);
			Controls.Add(label9);
			Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormLoanItem";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "New Loan";
			ResumeLayout(false);
			PerformLayout();
		}

		public FormLoanItem()
		{
			InitializeComponent();
		}

		// interest = loan x rate / 100; total due = loan + service charge + interest
		private double[] Figures()
		{
			// Returns [loan, service charge, rate, interest, total], and Figures_TextChanged and
			// btnOK_Click read it by those indexes. For example, a loan of 1000, a charge of 50
			// and a rate of 3 give interest 30 and a total of 1080.
			double loan = u.ToDouble(txtLoan.Text);
			double sc = u.ToDouble(txtServiceCharge.Text);
			double rate = u.ToDouble(txtRate.Text);
			double interest = loan * rate / 100;
			return new double[] { loan, sc, rate, interest, loan + sc + interest };
		}

		/// <summary>
		/// This handler is wired to the loan, service charge and rate boxes, so it runs on every
		/// keystroke in any of them.
		/// </summary>
		private void Figures_TextChanged(object sender, EventArgs e)
		{
			double[] f = Figures();
			txtInterest.Text = u.Comma(f[3]);
			txtTotalDue.Text = u.Comma(f[4]);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			double loan;
			int period;
			// The item name is required, and the loan amount and the period in days must be numbers.
			if (txtName.Text.Trim() == string.Empty) return;
			// The parsed loan is only used as a check. The value that is stored comes from
			// Figures.
			if (!double.TryParse(u.Uncomma(txtLoan.Text), out loan)) return;
			if (!int.TryParse(txtPeriod.Text.Trim(), out period)) return;

			double[] f = Figures();
			// The fields are in order: name, description, loan, charge, rate, interest, total,
			// period and comment, followed by an empty tenth field. Only the name and period are
			// trimmed, and the numbers are written with ToString in the current culture.
			data = new string[] { txtName.Text.Trim(), txtDescription.Text, f[0].ToString(), f[1].ToString(),
				f[2].ToString(), f[3].ToString(), f[4].ToString(), period.ToString(), txtComment.Text, string.Empty };
			Close();
		}
	}
}
