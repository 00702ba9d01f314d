/*
 * Every sponsored member starts ticked. Continue counts the ticked ones and, for each unticked
 * one, clears the MembershipID on that member's SponsoredMembership row, then closes with OK. The
 * dialog has no cancel button.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// On renewal of a family membership, lists the sponsored members (SponsoredMembership rows
	/// handed in) and lets staff untick those who are not renewed. Their rows get MembershipID 0,
	/// which frmViewMemberships deletes after payment or points back on cancel. RenewedMembers is
	/// the number left ticked.
	/// </summary>
	public class frmRenewFamilyMembers : System.Windows.Forms.Form
	{
		private GradientLabel lblFamilyMembers;
		private System.Windows.Forms.CheckedListBox clbFamilyMembers;
		private CSButton btnContinue;
		private System.ComponentModel.Container components = null;
		private DataSet _FamilyMembers;
		private int _RenewedMembers = 0;

		public int RenewedMembers { get { return _RenewedMembers; } }

		public frmRenewFamilyMembers(DataSet famMembers)
		{
			InitializeComponent();
			_FamilyMembers = famMembers;
			// Items go in the same order as the rows, which btnContinue_Click relies on to map
			// list index i back to row i.
			foreach (DataRow row in famMembers.Tables[0].Rows)
			{
				clbFamilyMembers.Items.Add(CSUtilities.GetMembersNameAndCardNumber((int)row["MemberID"], true), true);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblFamilyMembers = new GradientLabel();
			this.clbFamilyMembers = new System.Windows.Forms.CheckedListBox();
			this.btnContinue = new CSButton();
			this.SuspendLayout();
			// 
			// lblFamilyMembers
			// 
			this.lblFamilyMembers.Location = new System.Drawing.Point(0, 0);
			this.lblFamilyMembers.Name = "lblFamilyMembers";
			this.lblFamilyMembers.Size = new System.Drawing.Size(400, 32);
			this.lblFamilyMembers.TabIndex = 0;
			this.lblFamilyMembers.Text = "Family members to renew";
			this.lblFamilyMembers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// clbFamilyMembers
			// 
			this.clbFamilyMembers.CheckOnClick = true;
			this.clbFamilyMembers.Location = new System.Drawing.Point(16, 44);
			this.clbFamilyMembers.Name = "clbFamilyMembers";
			this.clbFamilyMembers.Size = new System.Drawing.Size(368, 214);
			this.clbFamilyMembers.TabIndex = 1;
			// 
			// btnContinue
			// 
			this.btnContinue.Location = new System.Drawing.Point(137, 272);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(125, 46);
			this.btnContinue.TabIndex = 2;
			this.btnContinue.Text = "Continue";
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			// 
			// frmRenewFamilyMembers
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 332);
			this.ControlBox = false;
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.clbFamilyMembers);
			this.Controls.Add(this.lblFamilyMembers);
			this.Name = "frmRenewFamilyMembers";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Renew Family Members";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			// Reset so the count reflects only this pass over the list.
			_RenewedMembers = 0;
			for (int i = 0; i < clbFamilyMembers.Items.Count; i++)
			{
				if (clbFamilyMembers.GetItemChecked(i))
				{
					_RenewedMembers++;
					continue;
				}
				DataRow row = _FamilyMembers.Tables[0].Rows[i];
				// Matching on both MemberID and the current MembershipID limits the change to this
				// membership's row for that member.
				CSUtilities.IssueNonQuery("Update SponsoredMembership Set MembershipID = 0 Where MemberID = ? AND MembershipID = ?", (int)row["MemberID"], (int)row["MembershipID"]);
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
