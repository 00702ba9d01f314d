/*
 * One-line text prompt whose label the caller sets through setText before showing it. Both buttons
 * close the dialog through their DialogResult, and no handler code runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for one line of text (a no-sale reason, a group or letter name, a void note). The text
	/// is handed back through Description, and only when OK closed the dialog; otherwise it is "".
	/// </summary>
	public class frmEnterDescription : Form
	{
		private Label lblText;
		private TextBox txtDescription;
		private CSButton btnOK;
		private CSButton btnCancel;

		public frmEnterDescription()
		{
			InitializeComponent();
		}

		public string Description
		{
			// Read after ShowDialog returns. Cancel or closing the window yields "" even if text
			// was typed.
			get { return DialogResult == DialogResult.OK ? txtDescription.Text : ""; }
		}

		public string setText
		{
			set { lblText.Text = value; }
		}

		private void InitializeComponent()
		{
			this.lblText = new Label();
			this.txtDescription = new TextBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Location = new Point(16, 16);
			this.lblText.Name = "lblText";
			this.lblText.Size = new Size(400, 24);
			this.lblText.Text = "Enter a description";
			this.lblText.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new Point(16, 48);
			this.txtDescription.MaxLength = 100;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new Size(400, 20);
			this.txtDescription.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(112, 88);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(224, 88);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmEnterDescription
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(432, 136);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEnterDescription";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Enter Description";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
