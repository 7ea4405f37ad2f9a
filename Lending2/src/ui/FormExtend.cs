/*
 * Days dialog. The spin box limits input to 1 to 365 and starts at 30, and OK copies the value
 * into days and closes, so a caller can tell a cancel from a choice by days still being 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ui
{
	/// <summary>
	/// Asks for the number of days to extend a loan by. days holds it after OK and stays 0 when
	/// the dialog is closed without a choice.
	/// </summary>
	public class FormExtend : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown nudDays;
		private System.Windows.Forms.Button btnOK;

		private System.ComponentModel.IContainer components = null;

		internal int days = 0;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			nudDays = new System.Windows.Forms.NumericUpDown();
			btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)nudDays).BeginInit();
			SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(20, 18);
			label1.Name = "label1";
			label1.TabIndex = 2;
			label1.Text = "Days";
			// 
			// nudDays
			// 
			nudDays.Location = new System.Drawing.Point(80, 15);
			nudDays.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
			nudDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			nudDays.Name = "nudDays";
			nudDays.Size = new System.Drawing.Size(80, 22);
			nudDays.TabIndex = 0;
			nudDays.Value = new decimal(new int[] { 30, 0, 0, 0 });
			// 
			// btnOK
			// 
			btnOK.BackColor = System.Drawing.Color.SteelBlue;
			btnOK.ForeColor = System.Drawing.Color.White;
			btnOK.Location = new System.Drawing.Point(170, 13);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(70, 25);
			btnOK.TabIndex = 1;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = false;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			// 
			// FormExtend
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(260, 52);
			Controls.Add(btnOK);
			Controls.Add(nudDays);
			Controls.Add(label1);
			Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormExtend";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Extend";
			((System.ComponentModel.ISupportInitialize)nudDays).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		public FormExtend()
		{
			InitializeComponent();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			days = Convert.ToInt32(nudDays.Value);
			Close();
		}
	}
}
