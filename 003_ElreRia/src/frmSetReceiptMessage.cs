/*
 * Loads this station's stored message when the dialog opens. On Save it writes the text back with
 * an UPDATE if a row was found, or an INSERT if not, and closes with OK only when the write
 * returns a non-negative result.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Edits the message printed, centred line by line, at the foot of this station's receipts
	/// (ReceiptMessage row of the station). Without one, receipts thank the customer.
	/// </summary>
	public class frmSetReceiptMessage : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set in the constructor when a ReceiptMessage row was read for this station; it makes
		/// btnSave_Click update that row instead of inserting a second one.
		/// </summary>
		private bool _RowExists = false;

		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.TextBox txtMessage;
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmSetReceiptMessage()
		{
			InitializeComponent();
			DataSet ds = CSUtilities.GetDataSet("receipt Message", "Select * From ReceiptMessage Where StationID = ?", CSGlobals.StationID);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				_RowExists = true;
				txtMessage.Text = ds.Tables[0].Rows[0]["Message"].ToString();
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			string sql = _RowExists ? "UPDATE ReceiptMessage SET Message = ? WHERE StationID = ?" :
				"INSERT INTO ReceiptMessage (Message,StationID) VALUES (?,?)";
			// On a negative result the handler returns without setting DialogResult, so the dialog
			// stays open with the typed text.
			if (CSUtilities.IssueNonQuery(sql, txtMessage.Text, CSGlobals.StationID) < 0)
				return;
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(336, 20);
			this.lblMessage.Text = "Message at the bottom of each receipt";
			// 
			// txtMessage
			// 
			this.txtMessage.AcceptsReturn = true;
			this.txtMessage.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtMessage.Location = new System.Drawing.Point(12, 36);
			this.txtMessage.MaxLength = 250;
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(336, 110);
			this.txtMessage.TabIndex = 0;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(66, 160);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 36);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(186, 160);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmSetReceiptMessage
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 212);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetReceiptMessage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Receipt Message";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
