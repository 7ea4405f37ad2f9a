/*
 * Shows a customer-profile dialog that either starts blank or, when the caller sets custId above
 * zero before the form loads, fills its fields from the stored record. On load, LoadCustomer reads
 * the row through a Customer built on the shared Datasource1. btnUpload records a chosen image
 * path in imageAddr and previews it. btnSave packs the text fields and that path into an array and
 * hands them, with the birthdate and custId, to Customer.Create, subject to a customer-count
 * limit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lending1;

namespace ui
{
	/// <summary>
	/// Summary description for FormCustomerNew.
	/// </summary>
	public class FormCustomerNew : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox picCust;
		private System.Windows.Forms.Button btnUpload;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtLastname;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.TextBox txtMiddlename;
		private System.Windows.Forms.TextBox txtFirstname;
		private System.Windows.Forms.TextBox txtAddress1;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.TextBox txtAddress2;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.DateTimePicker dtpBirthdate;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.OpenFileDialog opnFile;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;

		private  System.ComponentModel.IContainer components = null;
		private Datasource1 datasource;
		private Customer customer;
		private string imageAddr = string.Empty;

		/// <summary>
		/// Callers set this before showing the form: the default 0 leaves the fields blank, and any
		/// positive value makes Load fill them. Save passes it on to Create either way.
		/// </summary>
		public int custId = 0;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			label6 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			btnUpload = new System.Windows.Forms.Button();
			label2 = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			txtLastname = new System.Windows.Forms.TextBox();
			txtPhone = new System.Windows.Forms.TextBox();
			txtMiddlename = new System.Windows.Forms.TextBox();
			txtFirstname = new System.Windows.Forms.TextBox();
			txtAddress1 = new System.Windows.Forms.TextBox();
			txtEmail = new System.Windows.Forms.TextBox();
			txtAddress2 = new System.Windows.Forms.TextBox();
			btnSave = new System.Windows.Forms.Button();
			dtpBirthdate = new System.Windows.Forms.DateTimePicker();
			txtComment = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			opnFile = new System.Windows.Forms.OpenFileDialog();
			folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			picCust = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)picCust).BeginInit();
			SuspendLayout();
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(59, 308);
			label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(58, 14);
			label6.TabIndex = 16;
			label6.Text = "Address";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(52, 222);
			label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(65, 14);
			label5.TabIndex = 15;
			label5.Text = "Birthdate";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(79, 366);
			label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(40, 14);
			label4.TabIndex = 14;
			label4.Text = "Email";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(71, 279);
			label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(47, 14);
			label3.TabIndex = 13;
			label3.Text = "Phone";
			// 
			// btnUpload
			// 
			btnUpload.BackColor = System.Drawing.Color.SteelBlue;
			btnUpload.ForeColor = System.Drawing.Color.White;
			btnUpload.Location = new System.Drawing.Point(144, 100);
			btnUpload.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnUpload.Name = "btnUpload";
			btnUpload.Size = new System.Drawing.Size(112, 25);
			btnUpload.TabIndex = 0;
			btnUpload.Text = "Upload Image";
			btnUpload.UseVisualStyleBackColor = false;
			btnUpload.Click += new System.EventHandler(btnUpload_Click);
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(44, 135);
			label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(73, 14);
			label2.TabIndex = 18;
			label2.Text = "First name";
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(32, 164);
			label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(86, 14);
			label7.TabIndex = 19;
			label7.Text = "Middle name";
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(45, 193);
			label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(73, 14);
			label8.TabIndex = 20;
			label8.Text = "Last name";
			// 
			// txtLastname
			// 
			txtLastname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtLastname.Location = new System.Drawing.Point(128, 190);
			txtLastname.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			txtLastname.Name = "txtLastname";
			txtLastname.Size = new System.Drawing.Size(181, 22);
			txtLastname.TabIndex = 3;
			// 
			// txtPhone
			// 
			txtPhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtPhone.Location = new System.Drawing.Point(128, 276);
			txtPhone.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			txtPhone.Name = "txtPhone";
			txtPhone.Size = new System.Drawing.Size(183, 22);
			txtPhone.TabIndex = 5;
			// 
			// txtMiddlename
			// 
			txtMiddlename.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtMiddlename.Location = new System.Drawing.Point(128, 160);
			txtMiddlename.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			txtMiddlename.Name = "txtMiddlename";
			txtMiddlename.Size = new System.Drawing.Size(181, 22);
			txtMiddlename.TabIndex = 2;
			// 
			// txtFirstname
			// 
			txtFirstname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtFirstname.Location = new System.Drawing.Point(128, 131);
			txtFirstname.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			txtFirstname.Name = "txtFirstname";
			txtFirstname.Size = new System.Drawing.Size(181, 22);
			txtFirstname.TabIndex = 1;
			// 
			// txtAddress1
			// 
			txtAddress1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAddress1.Location = new System.Drawing.Point(128, 305);
			txtAddress1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			txtAddress1.Name = "txtAddress1";
			txtAddress1.Size = new System.Drawing.Size(183, 22);
			txtAddress1.TabIndex = 6;
			// 
			// txtEmail
			// 
			txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtEmail.Location = new System.Drawing.Point(128, 363);
			txtEmail.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			txtEmail.Name = "txtEmail";
			txtEmail.Size = new System.Drawing.Size(183, 22);
			txtEmail.TabIndex = 8;
			// 
			// txtAddress2
			// 
			txtAddress2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAddress2.Location = new System.Drawing.Point(128, 334);
			txtAddress2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			txtAddress2.Name = "txtAddress2";
			txtAddress2.Size = new System.Drawing.Size(183, 22);
			txtAddress2.TabIndex = 7;
			// 
			// btnSave
			// 
			btnSave.BackColor = System.Drawing.Color.SteelBlue;
			btnSave.ForeColor = System.Drawing.Color.White;
			btnSave.Location = new System.Drawing.Point(224, 421);
			btnSave.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnSave.Name = "btnSave";
			btnSave.Size = new System.Drawing.Size(85, 25);
			btnSave.TabIndex = 10;
			btnSave.Text = "Save";
			btnSave.UseVisualStyleBackColor = false;
			btnSave.Click += new System.EventHandler(btnSave_Click);
			// 
			// dtpBirthdate
			// 
			dtpBirthdate.CustomFormat = "dd - MMMM yyyy";
			dtpBirthdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dtpBirthdate.Location = new System.Drawing.Point(128, 219);
			dtpBirthdate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			dtpBirthdate.Name = "dtpBirthdate";
			dtpBirthdate.Size = new System.Drawing.Size(180, 22);
			dtpBirthdate.TabIndex = 4;
			// 
			// txtComment
			// 
			txtComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtComment.Location = new System.Drawing.Point(128, 392);
			txtComment.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			txtComment.Name = "txtComment";
			txtComment.Size = new System.Drawing.Size(183, 22);
			txtComment.TabIndex = 9;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(51, 395);
			label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(67, 14);
			label1.TabIndex = 31;
			label1.Text = "Comment";
			// 
			// opnFile
			// 
			opnFile.Filter = "Image Files(*.jpg; *.jpeg; *.bmp; *.png)| *.jpg;  *.jpeg; *.bmp; *.png";
			// 
			// picCust
			// 
			picCust.BackColor = System.Drawing.SystemColors.Control;
			picCust.ErrorImage = null;
			picCust.Location = new System.Drawing.Point(12, 10);
			picCust.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			picCust.Name = "picCust";
			picCust.Size = new System.Drawing.Size(124, 115);
			picCust.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			picCust.TabIndex = 10;
			picCust.TabStop = false;
			// 
			// FormCustomerNew
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(348, 459);
			Controls.Add(txtComment);
			Controls.Add(label1);
			Controls.Add(dtpBirthdate);
			Controls.Add(btnSave);
			Controls.Add(txtAddress1);
			Controls.Add(txtEmail);
			Controls.Add(txtAddress2);
			Controls.Add(txtFirstname);
			Controls.Add(txtMiddlename);
			Controls.Add(txtPhone);
			Controls.Add(txtLastname);
			Controls.Add(label8);
			Controls.Add(label7);
			Controls.Add(label2);
			Controls.Add(btnUpload);
			Controls.Add(label6);
			Controls.Add(label5);
			Controls.Add(label4);
			Controls.Add(label3);
			Controls.Add(picCust);
			Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormCustomerNew";
			ShowIcon = false;
			ShowInTaskbar = false;
			SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			Text = "Customer Profile";
			Load += new System.EventHandler(FormCustomerNew_Load);
			((System.ComponentModel.ISupportInitialize)(picCust)).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}


		public FormCustomerNew(Datasource1 datasource)
		{
			InitializeComponent();
			this.datasource = datasource;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// A blank or whitespace-only first name returns silently, with no message, and the
			// form stays open.
			if (txtFirstname.Text.Trim() == string.Empty)
			{
				return;
			}
			
			string[] strInfo = new string[9];
			strInfo[0] = txtFirstname.Text;
			strInfo[1] = txtMiddlename.Text;
			strInfo[2] = txtLastname.Text;
			strInfo[3] = txtPhone.Text;
			strInfo[4] = txtAddress1.Text;
			strInfo[5] = txtAddress2.Text;
			strInfo[6] = txtEmail.Text;
			strInfo[7] = txtComment.Text;
			strInfo[8] = imageAddr;

			Customer customer = new Customer(datasource);
			// Only counts above 20 block saving: a count of 20 still saves, while 21 shows the
			// message and keeps the form open.
			if (customer.CustCountx() > 20)
			{
				MessageBox.Show("This version is limited to 20 customers only.", "Customer Limit");
			}
			else
			{
				customer.Create(dtpBirthdate.Value, strInfo, custId);
				Close();
			}		
		}

		private void btnUpload_Click(object sender, System.EventArgs e)
		{
			opnFile.ShowDialog();
			// The dialog result is not checked; a non-empty FileName is what makes the selection
			// count.
			if (opnFile.FileName != string.Empty)
			{
				imageAddr = opnFile.FileName;
				picCust.ImageLocation = opnFile.FileName;
			}
		}

		private void FormCustomerNew_Load(object sender, EventArgs e)
		{
			if (custId > 0) LoadCustomer();
		}

		private void LoadCustomer()
		{
			customer = new Customer(datasource);
			// Columns are read by position: 0 is the last name and 1 the first, unlike the strInfo
			// order, and 9 is the image path. With no rows the fields stay blank.
			System.Data.DataTable dataTable = customer.ReadCustInfo(custId, false);
			if (dataTable.Rows.Count > 0)
			{
				txtFirstname.Text = Convert.ToString(dataTable.Rows[0][1]);
				txtMiddlename.Text = Convert.ToString(dataTable.Rows[0][2]);
				txtLastname.Text = Convert.ToString(dataTable.Rows[0][0]);
				dtpBirthdate.Value = Convert.ToDateTime(dataTable.Rows[0][3]);
				txtPhone.Text = Convert.ToString(dataTable.Rows[0][4]);
				txtAddress1.Text = Convert.ToString(dataTable.Rows[0][5]);
				txtAddress2.Text = Convert.ToString(dataTable.Rows[0][6]);
				txtEmail.Text = Convert.ToString(dataTable.Rows[0][7]);
				txtComment.Text = Convert.ToString(dataTable.Rows[0][8]);
				picCust.ImageLocation = Convert.ToString(dataTable.Rows[0][9]);
				// Keeping the loaded path in imageAddr lets a save without a new upload still send
				// that image path.
				imageAddr = Convert.ToString(dataTable.Rows[0][9]);
			}
		}
	}
}
