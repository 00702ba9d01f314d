/*
 * Loads the current mask from CSGlobals into the box; Save writes it, with spaces swapped for '?',
 * to the Settings row of the current club.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Edits the club's phone number mask (Settings.PhoneMask), which every phone box uses. '#'
	/// stands for a digit. Spaces are stored as '?', the form the startup code turns back into
	/// spaces, so the new mask takes effect after a restart. OK is returned once it is saved.
	/// </summary>
	public class frmEditPhoneNumbers : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMask;
		private System.Windows.Forms.TextBox txtMask;
		private System.Windows.Forms.Label lblHint;
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmEditPhoneNumbers()
		{
			InitializeComponent();
			txtMask.Text = CSGlobals.PhoneMask;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// A negative result from IssueNonQuery counts as failure, and DialogResult is then
			// left unset so the dialog stays open. For example, "(###) ###-####" is stored as
			// "(###)?###-####".
			if (CSUtilities.IssueNonQuery("UPDATE Settings SET PhoneMask = ? WHERE ClubID = ?",
				txtMask.Text.Replace(' ', '?'), CSGlobals.ClubID) < 0)
				return;
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblMask = new System.Windows.Forms.Label();
			this.txtMask = new System.Windows.Forms.TextBox();
			this.lblHint = new System.Windows.Forms.Label();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblMask
			// 
			this.lblMask.Location = new System.Drawing.Point(12, 20);
			this.lblMask.Name = "lblMask";
			this.lblMask.Size = new System.Drawing.Size(130, 20);
			this.lblMask.Text = "Phone number format";
			this.lblMask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMask
			// 
			this.txtMask.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold);
			this.txtMask.Location = new System.Drawing.Point(150, 20);
			this.txtMask.MaxLength = 30;
			this.txtMask.Name = "txtMask";
			this.txtMask.Size = new System.Drawing.Size(190, 22);
			this.txtMask.TabIndex = 0;
			// 
			// lblHint
			// 
			this.lblHint.Location = new System.Drawing.Point(12, 52);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new System.Drawing.Size(328, 32);
			this.lblHint.Text = "Use # for each digit, for example (###) ###-####";
			this.lblHint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(66, 96);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 36);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(186, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmEditPhoneNumbers
			// 
			this.AcceptButton = this.btnSave;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(356, 148);
			this.Controls.Add(this.lblMask);
			this.Controls.Add(this.txtMask);
			this.Controls.Add(this.lblHint);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditPhoneNumbers";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edit Phone Numbers";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
