/*
 * Supplies a trimmed sale name after OK, or CSConstants.NONE_STRING otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for the name a sale is saved under (SavedGeneralLedger.SavedIdentification). Closing
	/// without OK, or with nothing typed, gives CSConstants.NONE_STRING, the value the sale keeps
	/// when no name was asked for.
	/// </summary>
	public class frmSavedIdentifier : Form
	{
		private Label lblText;
		private TextBox txtIdentifier;
		private CSButton btnOK;
		private CSButton btnCancel;

		public frmSavedIdentifier()
		{
			InitializeComponent();
		}

		public string Description
		{
			get
			{
				// Cancel, closing the form, or blank text such as "   " all give NONE_STRING; "
				// Smith " gives "Smith". Input is capped at 50 characters.
				if (DialogResult != DialogResult.OK || txtIdentifier.Text.Trim().Length == 0)
					return CSConstants.NONE_STRING;
				return txtIdentifier.Text.Trim();
			}
		}

		private void InitializeComponent()
		{
			this.lblText = new Label();
			this.txtIdentifier = new TextBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Location = new Point(16, 16);
			this.lblText.Name = "lblText";
			this.lblText.Size = new Size(400, 24);
			this.lblText.Text = "Enter a name to save this sale under";
			this.lblText.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtIdentifier
			// 
			this.txtIdentifier.Location = new Point(16, 48);
			this.txtIdentifier.MaxLength = 50;
			this.txtIdentifier.Name = "txtIdentifier";
			this.txtIdentifier.Size = new Size(400, 20);
			this.txtIdentifier.TabIndex = 0;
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
			// frmSavedIdentifier
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(432, 136);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.txtIdentifier);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSavedIdentifier";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Save Sale";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
