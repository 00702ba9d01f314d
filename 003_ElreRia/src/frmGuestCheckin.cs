/*
 * Dialog that checks in a chosen number of guests for a member or for the club. For a member, the
 * constructor loads the primary membership and plan and shows the count of unexpired passes. Check
 * In may offer to sell passes when too few remain. It then inserts one GuestCheckin row per guest,
 * takes one unit off the soonest-expiring pass and adds the guest to the check-in screen's list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Checks in one or more guests of a member or of the club. A member's guests use that
	/// member's guest passes (and the responsible member's when allowed); passes can be sold here
	/// when there are too few. Each guest gets a GuestCheckin row and a line in the checked-in
	/// list; with GuestNameRequired each guest is entered as a prospect first. The static fields
	/// are set by the check-in screen before the dialog is created.
	/// </summary>
	public class frmGuestCheckin : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static fields outlive each dialog, so all four must be set before every new instance;
		/// otherwise values left over from the previous check-in apply.
		/// </summary>
		public static bool _GuestOfClub = false;
		public static int _MemberID = 0;
		public static int _MainMemberID = 0;
		public static bool isAllowedToUseResponsibleMembersGuestPasses = true;

		private GradientLabel lblGuests;
		private System.Windows.Forms.Label lblPasses;
		private System.Windows.Forms.Label lblNumberOfGuests;
		private System.Windows.Forms.NumericUpDown nudGuests;
		private CSButton btnCheckIn;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		private bool _Success = false;
		private int _SelectedPlanID = 0;
		/// <summary>
		/// Stays 0 for club guests and when the member has no primary membership row.
		/// </summary>
		private int _MembershipID = 0;
		private string _MembersName;

		public bool Success { get { return _Success; } set { _Success = value; } }
		public int SelectedPlanID { get { return _SelectedPlanID; } }
		public string MembersName { get { return _MembersName; } }

		public frmGuestCheckin()
		{
			InitializeComponent();
			if (_GuestOfClub)
			{
				_MembersName = CSGlobals.ClubName;
				lblPasses.Text = "Guests of the club use no guest passes";
			}
			else
			{
				_MembersName = CSUtilities.GetMembersName(_MemberID);
				DataSet ds = CSUtilities.GetDataSet("guest host plan", "Select Memberships.MembershipID,Memberships.PlanID from Members INNER JOIN Memberships ON Members.PrimaryMembership = Memberships.MembershipID Where Members.MemberID = ?", _MemberID);
				if (ds != null && ds.Tables[0].Rows.Count > 0)
				{
					_MembershipID = (int)ds.Tables[0].Rows[0]["MembershipID"];
					_SelectedPlanID = (int)ds.Tables[0].Rows[0]["PlanID"];
				}
				ShowPasses();
			}
			lblGuests.Text = "Guests of " + _MembersName;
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
			this.lblGuests = new GradientLabel();
			this.lblPasses = new System.Windows.Forms.Label();
			this.lblNumberOfGuests = new System.Windows.Forms.Label();
			this.nudGuests = new System.Windows.Forms.NumericUpDown();
			this.btnCheckIn = new CSButton();
			this.btnCancel = new CSButton();
			((System.ComponentModel.ISupportInitialize)(this.nudGuests)).BeginInit();
			this.SuspendLayout();
			// 
			// lblGuests
			// 
			this.lblGuests.Location = new System.Drawing.Point(0, 0);
			this.lblGuests.Name = "lblGuests";
			this.lblGuests.Size = new System.Drawing.Size(400, 32);
			this.lblGuests.TabIndex = 0;
			this.lblGuests.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPasses
			// 
			this.lblPasses.Location = new System.Drawing.Point(16, 44);
			this.lblPasses.Name = "lblPasses";
			this.lblPasses.Size = new System.Drawing.Size(368, 24);
			this.lblPasses.TabIndex = 1;
			this.lblPasses.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblNumberOfGuests
			// 
			this.lblNumberOfGuests.Location = new System.Drawing.Point(40, 80);
			this.lblNumberOfGuests.Name = "lblNumberOfGuests";
			this.lblNumberOfGuests.Size = new System.Drawing.Size(160, 26);
			this.lblNumberOfGuests.TabIndex = 2;
			this.lblNumberOfGuests.Text = "Number of guests";
			this.lblNumberOfGuests.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudGuests
			// 
			this.nudGuests.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.nudGuests.Location = new System.Drawing.Point(208, 80);
			this.nudGuests.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudGuests.Name = "nudGuests";
			this.nudGuests.Size = new System.Drawing.Size(64, 26);
			this.nudGuests.TabIndex = 3;
			this.nudGuests.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// btnCheckIn
			// 
			this.btnCheckIn.Location = new System.Drawing.Point(56, 124);
			this.btnCheckIn.Name = "btnCheckIn";
			this.btnCheckIn.Size = new System.Drawing.Size(125, 46);
			this.btnCheckIn.TabIndex = 4;
			this.btnCheckIn.Text = "Check In Guests";
			this.btnCheckIn.Click += new System.EventHandler(this.btnCheckIn_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(219, 124);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// frmGuestCheckin
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 184);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnCheckIn);
			this.Controls.Add(this.nudGuests);
			this.Controls.Add(this.lblNumberOfGuests);
			this.Controls.Add(this.lblPasses);
			this.Controls.Add(this.lblGuests);
			this.Name = "frmGuestCheckin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Guest Check In";
			((System.ComponentModel.ISupportInitialize)(this.nudGuests)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The unexpired guest pass rows the guests may use, soonest to expire first.
		/// </summary>
		private DataSet GetPasses()
		{
			// When the responsible member's passes are not allowed, both parameters get _MemberID,
			// so only the member's own passes match.
			int otherMember = isAllowedToUseResponsibleMembersGuestPasses ? _MainMemberID : _MemberID;
			return CSUtilities.GetDataSet("guest passes", "Select GuestPassUnitID,UnitsRemaining from GuestPasses Where (MemberID = ? OR MemberID = ?) AND ExpirationDate >= ? AND UnitsRemaining > 0 ORDER BY ExpirationDate",
				_MemberID, otherMember, CSUtilities.GetDate(DateTime.Now));
		}

		private int ShowPasses()
		{
			int available = 0;
			DataSet ds = GetPasses();
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
					available += (int)row["UnitsRemaining"];
			}
			lblPasses.Text = "Guest passes available: " + available.ToString();
			return available;
		}

		private void btnCheckIn_Click(object sender, System.EventArgs e)
		{
			int guests = (int)nudGuests.Value;
			// Club guests skip the pass check. ShowPasses also refreshes the label with the
			// current count.
			if (!_GuestOfClub && ShowPasses() < guests)
			{
				if (MessageBox.Show(this, "There are not enough guest passes for " + guests.ToString() + " guests. Sell guest passes now?", "Guest passes", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					frmSellGuestUnits.MemberID = _MemberID;
					using (frmSellGuestUnits sell = new frmSellGuestUnits()) sell.ShowDialog(this);
				}
				// Recounts after the sale dialog. If passes are still short, for example 3 guests
				// and 2 passes, nobody is checked in and the dialog stays open.
				if (ShowPasses() < guests)
					return;
			}
			int hostID = _GuestOfClub ? CSGlobals.WalkinMemberID : _MemberID;
			for (int i = 0; i < guests; i++)
			{
				// Without GuestNameRequired, every guest is recorded under the walk-in member ID.
				int prospectID = CSGlobals.WalkinMemberID;
				if (CSGlobals.GuestNameRequired)
				{
					frmEnterGuestInfo guestInfo = new frmEnterGuestInfo();
					guestInfo.MemberID = hostID;
					guestInfo.ShowDialog(this);
					prospectID = guestInfo.ProspectID;
					guestInfo.Dispose();
					// A prospect ID of 0 from the guest info dialog stops the loop; guests already
					// checked in stay recorded.
					if (prospectID == 0)
						break;
				}
				DateTime now = DateTime.Now;
				// DateOut and TimeOut start at 0. GuestPassesUsed is 1 for a member's guest and 0
				// for a club guest.
				CSUtilities.IssueNonQuery("Insert into GuestCheckin (ProspectID,MemberID,ClubID,MembershipID,DateIn,TimeIn,DateOut,TimeOut,GuestPassesUsed,StationID) Values(?,?,?,?,?,?,0,0,?,?)",
					prospectID, hostID, CSGlobals.ClubID, _MembershipID, CSUtilities.GetDate(now), CSUtilities.GetTime(now), _GuestOfClub ? 0 : 1, CSGlobals.StationID);
				if (!_GuestOfClub)
				{
					// Passes are re-read for each guest so every unit comes from whichever pass
					// now expires first. A pass brought down to 0 no longer matches UnitsRemaining
					// > 0, so the next pass is charged.
					DataSet passes = GetPasses();
					if (passes != null && passes.Tables[0].Rows.Count > 0)
						CSUtilities.IssueNonQuery("Update GuestPasses Set UnitsRemaining = UnitsRemaining - 1 Where GuestPassUnitID = ?", (int)passes.Tables[0].Rows[0]["GuestPassUnitID"]);
				}
				CSGlobals.CheckInScreen.AddProspectToCheckedinList(hostID.ToString(), prospectID.ToString(), CSUtilities.GetTime(now).ToString());
				_Success = true;
			}
			// Closes with OK only if at least one guest was checked in.
			this.DialogResult = _Success ? DialogResult.OK : DialogResult.Cancel;
		}
	}
}
