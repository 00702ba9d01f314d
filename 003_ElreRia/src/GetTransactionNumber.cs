/*
 * A modal dialog that takes a transaction number as free text of at most 18 characters.
 * TransactionNumber returns the text trimmed, so input of spaces only comes back empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for the number of a transaction whose receipt is to be shown again. The callers check
	/// the number themselves.
	/// </summary>
	public class GetTransactionNumber : Form
	{
		private Label lblTransactionNumber;
		private TextBox txtTransactionNumber;
		private CSButton btnOK;
		private CSButton btnCancel;

		public GetTransactionNumber()
		{
			InitializeComponent();
		}

		public string TransactionNumber
		{
			get { return txtTransactionNumber.Text.Trim(); }
		}

		private void InitializeComponent()
		{
			this.lblTransactionNumber = new Label();
			this.txtTransactionNumber = new TextBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblTransactionNumber
			// 
			this.lblTransactionNumber.Location = new Point(16, 24);
			this.lblTransactionNumber.Name = "lblTransactionNumber";
			this.lblTransactionNumber.Size = new Size(136, 20);
			this.lblTransactionNumber.Text = "Transaction Number";
			this.lblTransactionNumber.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtTransactionNumber
			// 
			this.txtTransactionNumber.Location = new Point(160, 24);
			this.txtTransactionNumber.MaxLength = 18;
			this.txtTransactionNumber.Name = "txtTransactionNumber";
			this.txtTransactionNumber.Size = new Size(136, 20);
			this.txtTransactionNumber.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(56, 64);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(168, 64);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// GetTransactionNumber
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(320, 112);
			this.Controls.Add(this.lblTransactionNumber);
			this.Controls.Add(this.txtTransactionNumber);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetTransactionNumber";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Transaction Number";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
