/*
 * Collects a sale number of at most 9 characters and a void flag. The buttons close the dialog
 * through their DialogResult alone, and nothing checks that the text is numeric.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for the number of the sale to void or return. IsVoid tells the card processor to void
	/// the card charge (a sale still in the open batch) rather than refund it. Without OK the ID
	/// is "", which the callers treat as no sale.
	/// </summary>
	public class frmEnterTransactionID : Form
	{
		private Label lblTransactionID;
		private TextBox txtTransactionID;
		private CheckBox chkVoid;
		private CSButton btnOK;
		private CSButton btnCancel;

		public frmEnterTransactionID()
		{
			InitializeComponent();
		}

		public string OriginalTransactionID
		{
			get { return DialogResult == DialogResult.OK ? txtTransactionID.Text.Trim() : ""; }
		}

		public bool IsVoid
		{
			// Unlike OriginalTransactionID, this is returned whichever way the dialog was closed.
			get { return chkVoid.Checked; }
		}

		private void InitializeComponent()
		{
			this.lblTransactionID = new Label();
			this.txtTransactionID = new TextBox();
			this.chkVoid = new CheckBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblTransactionID
			// 
			this.lblTransactionID.Location = new Point(16, 24);
			this.lblTransactionID.Name = "lblTransactionID";
			this.lblTransactionID.Size = new Size(152, 20);
			this.lblTransactionID.Text = "Original Transaction ID";
			this.lblTransactionID.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtTransactionID
			// 
			this.txtTransactionID.Location = new Point(176, 24);
			this.txtTransactionID.MaxLength = 9;
			this.txtTransactionID.Name = "txtTransactionID";
			this.txtTransactionID.Size = new Size(128, 20);
			this.txtTransactionID.TabIndex = 0;
			// 
			// chkVoid
			// 
			this.chkVoid.Location = new Point(24, 56);
			this.chkVoid.Name = "chkVoid";
			this.chkVoid.Size = new Size(296, 24);
			this.chkVoid.TabIndex = 1;
			this.chkVoid.Text = "Void the card charge (sale made today)";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(64, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(176, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmEnterTransactionID
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(336, 144);
			this.Controls.Add(this.lblTransactionID);
			this.Controls.Add(this.txtTransactionID);
			this.Controls.Add(this.chkVoid);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEnterTransactionID";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Enter Transaction ID";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
