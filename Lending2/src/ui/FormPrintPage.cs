/*
 * A dialog that shows a given PrintDocument in a zoomed preview control and, when Print is
 * clicked, sends that same document to the printer.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ui
{
	/// <summary>
	/// Print preview of a document, with a Print button that sends it to the printer.
	/// </summary>
	public class FormPrintPage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PrintPreviewControl ppcDocument;
		private System.Windows.Forms.Button btnPrint;

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			ppcDocument = new System.Windows.Forms.PrintPreviewControl();
			btnPrint = new System.Windows.Forms.Button();
			SuspendLayout();
			// 
			// ppcDocument
			// 
			ppcDocument.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			ppcDocument.Location = new System.Drawing.Point(6, 6);
			ppcDocument.Name = "ppcDocument";
			ppcDocument.Size = new System.Drawing.Size(588, 650);
			ppcDocument.TabIndex = 1;
			ppcDocument.Zoom = 0.6;
			// 
			// btnPrint
			// 
			btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btnPrint.BackColor = System.Drawing.Color.SteelBlue;
			btnPrint.ForeColor = System.Drawing.Color.White;
			btnPrint.Location = new System.Drawing.Point(509, 663);
			btnPrint.Name = "btnPrint";
			btnPrint.Size = new System.Drawing.Size(85, 25);
			btnPrint.TabIndex = 0;
			btnPrint.Text = "Print";
			btnPrint.UseVisualStyleBackColor = false;
			btnPrint.Click += new System.EventHandler(btnPrint_Click);
			// 
			// FormPrintPage
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(600, 696);
			Controls.Add(btnPrint);
			Controls.Add(ppcDocument);
			Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			MinimizeBox = false;
			Name = "FormPrintPage";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Print Preview";
			ResumeLayout(false);
		}

		public FormPrintPage(PrintDocument document)
		{
			InitializeComponent();
			// Print later reuses this same document object, so it has to stay usable for as long
			// as the form is open.
			ppcDocument.Document = document;
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			// the preview leaves its own controller on the document; print to the printer again
			ppcDocument.Document.PrintController = new StandardPrintController();
			ppcDocument.Document.Print();
		}
	}
}
