using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Checks a family in or out together. The check-in screen hands in the Members rows that
	/// share the primary membership; the ticked ones get a Checkin row (IsCheckingIn) or have
	/// their open Checkin rows closed. The caller treats OK as "the rows are written".
	/// </summary>
	public class frmFamilyMembers : System.Windows.Forms.Form
	{
		private GradientLabel lblFamily;
		private System.Windows.Forms.CheckedListBox clbFamilyMembers;
		private CSButton btnContinue;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		private int _NumberOfMembersCheckedIn = 0;

		/// <summary>
		/// Set before the dialog is created: true checks the family in, false checks it out.
		/// </summary>
		public static bool IsCheckingIn = true;
		public DataSet FamilyMembersDS;
		public int PlanID;
		/// <summary>
		/// The check-in screen keeps the membership ID as text. When it is not set, each member's
		/// own PrimaryMembership is used.
		/// </summary>
		public string MembershipID = "0";
		public int NumberOfMembersCheckedIn { get { return _NumberOfMembersCheckedIn; } }

		public frmFamilyMembers()
		{
			InitializeComponent();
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
			this.lblFamily = new GradientLabel();
			this.clbFamilyMembers = new System.Windows.Forms.CheckedListBox();
			this.btnContinue = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblFamily
			// 
			this.lblFamily.Location = new System.Drawing.Point(0, 0);
			this.lblFamily.Name = "lblFamily";
			this.lblFamily.Size = new System.Drawing.Size(400, 32);
			this.lblFamily.TabIndex = 0;
			this.lblFamily.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// clbFamilyMembers
			// 
			this.clbFamilyMembers.CheckOnClick = true;
			this.clbFamilyMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.clbFamilyMembers.Location = new System.Drawing.Point(16, 44);
			this.clbFamilyMembers.Name = "clbFamilyMembers";
			this.clbFamilyMembers.Size = new System.Drawing.Size(368, 214);
			this.clbFamilyMembers.TabIndex = 1;
			// 
			// btnContinue
			// 
			this.btnContinue.Location = new System.Drawing.Point(56, 272);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(125, 46);
			this.btnContinue.TabIndex = 2;
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(219, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmFamilyMembers
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 332);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.clbFamilyMembers);
			this.Controls.Add(this.lblFamily);
			this.Name = "frmFamilyMembers";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Family Members";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Fills the list from FamilyMembersDS, every member ticked.
		/// </summary>
		public void PopulateControls()
		{
			lblFamily.Text = IsCheckingIn ? "Family members to check in" : "Family members to check out";
			btnContinue.Text = IsCheckingIn ? "Check In" : "Check Out";
			clbFamilyMembers.Items.Clear();
			foreach (DataRow row in FamilyMembersDS.Tables[0].Rows)
			{
				clbFamilyMembers.Items.Add(row["LastName"].ToString() + ", " + row["FirstName"].ToString(), true);
			}
		}

		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			DateTime now = DateTime.Now;
			int membershipID;
			int.TryParse(MembershipID, out membershipID);
			_NumberOfMembersCheckedIn = 0;
			for (int i = 0; i < clbFamilyMembers.Items.Count; i++)
			{
				if (!clbFamilyMembers.GetItemChecked(i))
					continue;
				DataRow row = FamilyMembersDS.Tables[0].Rows[i];
				if (IsCheckingIn)
				{
					CSUtilities.IssueNonQuery("Insert into Checkin (MemberID,ClubID,MembershipID,PlanID,DateIn,TimeIn,DateOut,TimeOut,CheckinStatusID,Display,StationID) VALUES (?,?,?,?,?,?,0,0,0,1,?)",
						(int)row["MemberID"], CSGlobals.ClubID, membershipID != 0 ? membershipID : (int)row["PrimaryMembership"], PlanID,
						CSUtilities.GetDate(now), CSUtilities.GetTime(now), CSGlobals.StationID);
					_NumberOfMembersCheckedIn++;
				}
				else
				{
					CSUtilities.IssueNonQuery("Update Checkin Set DateOut = ?,TimeOut = ?,Display = 0 Where MemberID = ? AND DateOut = 0",
						CSUtilities.GetDate(now), CSUtilities.GetTime(now), (int)row["MemberID"]);
				}
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
