/*
 * Start window that opens the database file beside the program and hands that one Datasource1 to
 * every screen its buttons open. The public constructor resolves the path and calls OpenDatabase,
 * which applies schema.sql only to a file that did not exist yet, then passes the result to the
 * internal constructor. The ledger button sends the chosen From and To dates, and the customer
 * button opens the customer screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Lending1;

namespace Lending2
{
    /// <summary>
    /// Start window. Opens lending.db beside the program and offers the general ledger for a date
    /// range and the customer screen.
    /// </summary>
    public class Form2 : Form
    {
        private Datasource1 ds;
        private Label label1;
        private Label label2;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Button btnLedger;
        private Button btnCustomer;
        private IContainer components = null;

        /// <summary>
        /// The path is built from the program's base directory, not the working directory, so
        /// starting the program from elsewhere still finds the same database and schema.sql.
        /// </summary>
        public Form2() : this(OpenDatabase(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lending.db")))
        {
        }

        internal Form2(Datasource1 ds)
        {
            InitializeComponent();
            this.ds = ds;
        }

        /// <summary>
        /// Opens the database file at path. A file that does not exist yet is created with the
        /// tables of schema.sql, which ships beside the program.
        /// </summary>
        internal static Datasource1 OpenDatabase(string path)
        {
            // The file is checked before the Datasource1 is built, so isNew reflects the disk as
            // it was before this call opened anything.
            bool isNew = !File.Exists(path);
            Datasource1 d = new Datasource1("Data Source=" + path);
            if (isNew)
                d.ExecSql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
            return d;
        }

        private void btnLedger_Click(object sender, EventArgs e)
        {
            FormLedger f = new FormLedger(ds);
            // .Date drops the time of day, so a picker showing 14:30 on a day sends midnight of
            // that day and the range covers whole days.
            f.dateFrom = dtpFrom.Value.Date;
            f.dateTo = dtpTo.Value.Date;
            // Show is not modal, so several ledgers can be open at once, all sharing ds.
            f.Show();
        }

        private void btnCustomer_Click(object sender, EventArgs e)
        {
            new ui.FormCustomer(ds).Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.dtpFrom = new DateTimePicker();
            this.dtpTo = new DateTimePicker();
            this.btnLedger = new Button();
            this.btnCustomer = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "From";
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "dd - MMM  yyyy";
            this.dtpFrom.Format = DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new Point(70, 20);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new Size(160, 22);
            this.dtpFrom.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 56);
            this.label2.Name = "label2";
            this.label2.Size = new Size(24, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "To";
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "dd - MMM  yyyy";
            this.dtpTo.Format = DateTimePickerFormat.Custom;
            this.dtpTo.Location = new Point(70, 52);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new Size(160, 22);
            this.dtpTo.TabIndex = 3;
            // 
            // btnLedger
            // 
            this.btnLedger.BackColor = Color.SteelBlue;
            this.btnLedger.ForeColor = Color.White;
            this.btnLedger.Location = new Point(70, 88);
            this.btnLedger.Name = "btnLedger";
            this.btnLedger.Size = new Size(160, 26);
            this.btnLedger.TabIndex = 4;
            this.btnLedger.Text = "General Ledger";
            this.btnLedger.UseVisualStyleBackColor = false;
            this.btnLedger.Click += new EventHandler(this.btnLedger_Click);
            // 
            // btnCustomer
            // 
            this.btnCustomer.BackColor = Color.SteelBlue;
            this.btnCustomer.ForeColor = Color.White;
            this.btnCustomer.Location = new Point(70, 120);
            this.btnCustomer.Name = "btnCustomer";
            this.btnCustomer.Size = new Size(160, 26);
            this.btnCustomer.TabIndex = 5;
            this.btnCustomer.Text = "Customer";
            this.btnCustomer.UseVisualStyleBackColor = false;
            this.btnCustomer.Click += new EventHandler(this.btnCustomer_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new SizeF(8F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(260, 162);
            this.Controls.Add(this.btnCustomer);
            this.Controls.Add(this.btnLedger);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.label1);
            this.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form2";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Lending";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
