/*
 * A static notice: OK is both the accept and the cancel button, so Enter, Escape and a click all
 * close it with OK, and TopMost keeps it above other windows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Shown at startup while the copy is not registered: it runs as the evaluation version, and
	/// this tells how to register it.
	/// </summary>
	public class frmHowToRegister : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblText;
		private CSButton btnOK;

		public frmHowToRegister()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.btnOK = new CSButton();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(416, 28);
			this.lblTitle.Text = "This copy of ElreRia is not registered";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblText
			// 
			this.lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.lblText.Location = new System.Drawing.Point(12, 48);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(416, 100);
			this.lblText.Text = "It runs as the evaluation version until it is registered.\n\n" +
				"To register, obtain a registration key from ElreRia Software, open the Club Info & Utilities " +
				"screen, click Register and enter the key.";
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(160, 160);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(120, 38);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			// 
			// frmHowToRegister
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(440, 212);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHowToRegister";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "How To Register";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
