/*
 * Edits the guest pass unit price. The constructor shows a formatted zero and then replaces it
 * with the stored cost, if a settings row exists. _RowExists records whether that row was found.
 * Leaving the box normalizes its decimals. Save converts the text to an integer amount and writes
 * it with an UPDATE or an INSERT, keeping the dialog open if the write returns a negative result.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Sets the price of one guest pass unit (GuestPassSettings.UnitCost, in cents like every
	/// amount). When the club has no GuestPassSettings row, one is created whose units expire
	/// after one year.
	/// </summary>
	public class frmSetGuestPassUnitCost : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by the constructor; it chooses between UPDATE and INSERT in btnSave_Click.
		/// </summary>
		private bool _RowExists = false;

		private System.Windows.Forms.Label lblCost;
		private System.Windows.Forms.TextBox txtCost;
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmSetGuestPassUnitCost()
		{
			InitializeComponent();
			txtCost.Text = CSUtilities.FormatNumberToMoney(0, false);
			DataSet ds = CSUtilities.GetDataSet("GPS", "SELECT * FROM GuestPassSettings");
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				_RowExists = true;
				try
				{
					// Convert.ToInt32 throws on a DBNull column, and the catch leaves the zero set
					// above.
					txtCost.Text = CSUtilities.FormatNumberToMoney(Convert.ToInt32(ds.Tables[0].Rows[0]["UnitCost"]), false);
				}
				catch (Exception)
				{
					// no cost stored yet: 0.00 is shown
				}
			}
		}

		private void txtCost_Leave(object sender, System.EventArgs e)
		{
			txtCost.Text = CSUtilities.fixDecimalsText(txtCost.Text);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The decimals are fixed again because pressing Enter (AcceptButton) while still in
			// the box saves without the Leave event firing.
			int cost = CSUtilities.RemoveFormatting(CSUtilities.fixDecimalsText(txtCost.Text));
			// The UPDATE has no WHERE clause, so it sets UnitCost on every GuestPassSettings row.
			string sql = _RowExists ? "UPDATE GuestPassSettings SET UnitCost = ?" :
				"INSERT INTO GuestPassSettings (UnitCost,Multiplier,Duration) VALUES (?,1,'Y')";
			if (CSUtilities.IssueNonQuery(sql, cost) < 0)
				return;
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblCost = new System.Windows.Forms.Label();
			this.txtCost = new System.Windows.Forms.TextBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblCost
			// 
			this.lblCost.Location = new System.Drawing.Point(12, 20);
			this.lblCost.Name = "lblCost";
			this.lblCost.Size = new System.Drawing.Size(160, 20);
			this.lblCost.Text = "Cost of one guest pass unit";
			this.lblCost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCost
			// 
			this.txtCost.Location = new System.Drawing.Point(180, 20);
			this.txtCost.Name = "txtCost";
			this.txtCost.Size = new System.Drawing.Size(100, 20);
			this.txtCost.TabIndex = 0;
			this.txtCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCost.Leave += new System.EventHandler(this.txtCost_Leave);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(50, 60);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 36);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(170, 60);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmSetGuestPassUnitCost
			// 
			this.AcceptButton = this.btnSave;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 112);
			this.Controls.Add(this.lblCost);
			this.Controls.Add(this.txtCost);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetGuestPassUnitCost";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Guest Pass Unit Cost";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
