/*
 * Picker dialog that the caller shows and then reads custId from. On Load it copies the first four
 * columns of each row from Customer.Read into the grid, with the first one, the id, in a hidden
 * column. A double-click on a data row and the Select button both go through btnSelect_Click,
 * which stores the hidden id of the current row and closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lending1;

namespace ui
{
	/// <summary>
	/// Customer list. Choosing a row (double-click or Select) sets custId and closes; closing
	/// without a choice leaves custId 0.
	/// </summary>
	public class FormCustomers : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGridView grdCustomer;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
		private System.Windows.Forms.Button btnSelect;

		private System.ComponentModel.IContainer components = null;
		private Datasource1 datasource;

		/// <summary>
		/// 0 means nothing was chosen.
		/// </summary>
		internal int custId = 0;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			grdCustomer = new System.Windows.Forms.DataGridView();
			Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			btnSelect = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)grdCustomer).BeginInit();
			SuspendLayout();
			// 
			// grdCustomer
			// 
			grdCustomer.AllowUserToAddRows = false;
			grdCustomer.AllowUserToDeleteRows = false;
			grdCustomer.AllowUserToResizeRows = false;
			grdCustomer.BackgroundColor = System.Drawing.Color.White;
			grdCustomer.BorderStyle = System.Windows.Forms.BorderStyle.None;
			grdCustomer.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
			grdCustomer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Column1, Column2, Column3, Column4 });
			grdCustomer.GridColor = System.Drawing.Color.Silver;
			grdCustomer.Location = new System.Drawing.Point(12, 12);
			grdCustomer.MultiSelect = false;
			grdCustomer.Name = "grdCustomer";
			grdCustomer.ReadOnly = true;
			grdCustomer.RowHeadersVisible = false;
			grdCustomer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			grdCustomer.Size = new System.Drawing.Size(420, 330);
			grdCustomer.TabIndex = 0;
			grdCustomer.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(grdCustomer_CellDoubleClick);
			// 
			// Column1
			// 
			Column1.HeaderText = "id";
			Column1.Name = "Column1";
			Column1.ReadOnly = true;
			Column1.Visible = false;
			// 
			// Column2
			// 
			Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			Column2.HeaderText = "Last name";
			Column2.Name = "Column2";
			Column2.ReadOnly = true;
			// 
			// Column3
			// 
			Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			Column3.HeaderText = "First name";
			Column3.Name = "Column3";
			Column3.ReadOnly = true;
			// 
			// Column4
			// 
			Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			Column4.HeaderText = "Middle name";
			Column4.Name = "Column4";
			Column4.ReadOnly = true;
			// 
			// btnSelect
			// 
			btnSelect.BackColor = System.Drawing.Color.SteelBlue;
			btnSelect.ForeColor = System.Drawing.Color.White;
			btnSelect.Location = new System.Drawing.Point(347, 350);
			btnSelect.Name = "btnSelect";
			btnSelect.Size = new System.Drawing.Size(85, 25);
			btnSelect.TabIndex = 1;
			btnSelect.Text = "Select";
			btnSelect.UseVisualStyleBackColor = false;
			btnSelect.Click += new System.EventHandler(btnSelect_Click);
			// 
			// FormCustomers
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(444, 387);
			Controls.Add(btnSelect);
			Controls.Add(grdCustomer);
			Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormCustomers";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Customers";
			Load += new System.EventHandler(FormCustomers_Load);
			((System.ComponentModel.ISupportInitialize)grdCustomer).EndInit();
			ResumeLayout(false);
		}

		public FormCustomers(Datasource1 datasource)
		{
			InitializeComponent();
			this.datasource = datasource;
		}

		private void FormCustomers_Load(object sender, EventArgs e)
		{
			DataTable t = new Customer(datasource).Read();
			for (int i = 0; i < t.Rows.Count; i++)
				grdCustomer.Rows.Add(t.Rows[i][0], t.Rows[i][1], t.Rows[i][2], t.Rows[i][3]);
		}

		private void grdCustomer_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 for the header row, so double-clicking a header selects nothing.
			if (e.RowIndex >= 0) btnSelect_Click(sender, e);
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			if (grdCustomer.CurrentRow == null) return;
			// Column 0 is the hidden id column that Load filled from the first column of
			// Customer.Read.
			custId = Convert.ToInt32(grdCustomer[0, grdCustomer.CurrentRow.Index].Value);
			Close();
		}
	}
}
