/*
 * Shows this station's check-in options from the CSGlobals values and saves them to the
 * CheckinSettings row for CSGlobals.StationID. The constructor loads the controls and records
 * whether that row exists, which decides between UPDATE and INSERT on Save. The globals change
 * only after the database write succeeds, so a failed save leaves the running settings as they
 * were.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Edits this station's CheckinSettings row (created when missing) and the matching globals.
	/// AllowDuplicateCheckin is stored inverted, as the startup code reads it: 0 means duplicate
	/// check-ins are allowed.
	/// </summary>
	public class frmCheckinSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set once in the constructor. It is also false when the query fails, which sends Save
		/// down the INSERT path.
		/// </summary>
		private bool _RowExists = false;

		private System.Windows.Forms.Label lblDisplaySeconds;
		private System.Windows.Forms.NumericUpDown nudDisplaySeconds;
		private System.Windows.Forms.CheckBox chkAutoCheckout;
		private System.Windows.Forms.CheckBox chkUnattended;
		private System.Windows.Forms.CheckBox chkFrontDesk;
		private System.Windows.Forms.CheckBox chkAllowDuplicate;
		private System.Windows.Forms.CheckBox chkGuestName;
		private System.Windows.Forms.CheckBox chkAutoFamily;
		private System.Windows.Forms.CheckBox chkShowPicture;
		private System.Windows.Forms.CheckBox chkShowBalance;
		private System.Windows.Forms.CheckBox chkDenyFrozen;
		private CSButton btnStationPlans;
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmCheckinSettings()
		{
			InitializeComponent();
			// Clamped to 0..600 because nudDisplaySeconds accepts only that range and throws on a
			// Value outside it.
			nudDisplaySeconds.Value = Math.Max(0, Math.Min(600, CSGlobals.DisplayTime));
			chkAutoCheckout.Checked = CSGlobals.UsingAutoCheckout;
			chkUnattended.Checked = CSGlobals.UsingUnattendedCheckin;
			chkFrontDesk.Checked = CSGlobals.UsingFrontDesk;
			chkAllowDuplicate.Checked = CSGlobals.AllowDuplicateCheckins;
			chkGuestName.Checked = CSGlobals.GuestNameRequired;
			chkAutoFamily.Checked = CSGlobals.UsingAutoFamilyCheckin;
			chkShowPicture.Checked = CSGlobals.AlwaysShowMembersPicture;
			chkShowBalance.Checked = CSGlobals.ShowAccountBalance;
			chkDenyFrozen.Checked = CSGlobals.DenyCheckinWhenFrozen;

			DataSet ds = CSUtilities.GetDataSet("checkin settings", "Select * from CheckinSettings Where StationID = ?", CSGlobals.StationID);
			_RowExists = ds != null && ds.Tables[0].Rows.Count > 0;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The order must match the column list below, with StationID last. StationID fills the
			// WHERE of the UPDATE and the final column of the INSERT, giving 11 parameters either
			// way.
			object[] values = {
				(int)nudDisplaySeconds.Value,
				chkAutoCheckout.Checked ? 1 : 0,
				chkUnattended.Checked ? 1 : 0,
				chkFrontDesk.Checked ? 1 : 0,
				chkAllowDuplicate.Checked ? 0 : 1,
				chkGuestName.Checked ? 1 : 0,
				chkAutoFamily.Checked ? 1 : 0,
				chkShowPicture.Checked ? 1 : 0,
				chkShowBalance.Checked ? 1 : 0,
				chkDenyFrozen.Checked ? 1 : 0,
				CSGlobals.StationID };
			string columns = "DisplaySeconds,AutoCheckout,UnattendedCheckin,UsingFrontDesk,AllowDuplicateCheckin,GuestNameRequired," +
				"UsingAutoFamilyCheckin,AlwaysShowMembersPicture,ShowMembersBalance,DenyCheckinWhenFrozen";
			string sql;
			// Replace turns "A,B,..." into "A = ?,B = ?,...", and the appended " = ?" covers the
			// last column, giving ten placeholders plus the one for StationID.
			if (_RowExists)
				sql = "UPDATE CheckinSettings SET " + columns.Replace(",", " = ?,") + " = ? WHERE StationID = ?";
			else
				sql = "INSERT INTO CheckinSettings (" + columns + ",StationID) VALUES (?,?,?,?,?,?,?,?,?,?,?)";
			if (CSUtilities.IssueNonQuery(sql, values) < 0)
				return;

			CSGlobals.DisplayTime = (int)nudDisplaySeconds.Value;
			CSGlobals.UsingAutoCheckout = chkAutoCheckout.Checked;
			CSGlobals.UsingUnattendedCheckin = chkUnattended.Checked;
			CSGlobals.UsingFrontDesk = chkFrontDesk.Checked;
			// The global keeps the un-inverted sense; only the stored column holds the opposite.
			CSGlobals.AllowDuplicateCheckins = chkAllowDuplicate.Checked;
			CSGlobals.GuestNameRequired = chkGuestName.Checked;
			CSGlobals.UsingAutoFamilyCheckin = chkAutoFamily.Checked;
			CSGlobals.AlwaysShowMembersPicture = chkShowPicture.Checked;
			CSGlobals.ShowAccountBalance = chkShowBalance.Checked;
			CSGlobals.DenyCheckinWhenFrozen = chkDenyFrozen.Checked;
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Opens the plans each station lets check in (MembershipPlanEntry).
		/// </summary>
		private void btnStationPlans_Click(object sender, System.EventArgs e)
		{
			frmStationMembershipCheckin frm = new frmStationMembershipCheckin();
			frm.ShowDialog();
		}

		/// <summary>
		/// Places one check box per row, 28 pixels apart from y = 48, so row 8 lands at 272. It
		/// adds the box to the form itself and gives it TabIndex row + 1, so the boxes tab after
		/// the seconds spinner and before btnStationPlans.
		/// </summary>
		private System.Windows.Forms.CheckBox NewCheckBox(string name, string text, int row)
		{
			System.Windows.Forms.CheckBox box = new System.Windows.Forms.CheckBox();
			box.Location = new System.Drawing.Point(24, 48 + row * 28);
			box.Name = name;
			box.Size = new System.Drawing.Size(360, 24);
			box.TabIndex = row + 1;
			box.Text = text;
			this.Controls.Add(box);
			return box;
		}

		private void InitializeComponent()
		{
			this.lblDisplaySeconds = new System.Windows.Forms.Label();
			this.nudDisplaySeconds = new System.Windows.Forms.NumericUpDown();
			this.btnStationPlans = new CSButton();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			((System.ComponentModel.ISupportInitialize)(this.nudDisplaySeconds)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDisplaySeconds
			// 
			this.lblDisplaySeconds.Location = new System.Drawing.Point(12, 16);
			this.lblDisplaySeconds.Name = "lblDisplaySeconds";
			this.lblDisplaySeconds.Size = new System.Drawing.Size(240, 20);
			this.lblDisplaySeconds.Text = "Seconds to show a checked in member";
			this.lblDisplaySeconds.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudDisplaySeconds
			// 
			this.nudDisplaySeconds.Location = new System.Drawing.Point(260, 16);
			this.nudDisplaySeconds.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
			this.nudDisplaySeconds.Name = "nudDisplaySeconds";
			this.nudDisplaySeconds.Size = new System.Drawing.Size(60, 20);
			this.nudDisplaySeconds.TabIndex = 0;
			// 
			// check boxes
			// 
			this.chkAutoCheckout = NewCheckBox("chkAutoCheckout", "Automatic check out", 0);
			this.chkUnattended = NewCheckBox("chkUnattended", "Unattended check in", 1);
			this.chkFrontDesk = NewCheckBox("chkFrontDesk", "Using the front desk", 2);
			this.chkAllowDuplicate = NewCheckBox("chkAllowDuplicate", "Allow duplicate check ins", 3);
			this.chkGuestName = NewCheckBox("chkGuestName", "Guest name required", 4);
			this.chkAutoFamily = NewCheckBox("chkAutoFamily", "Check in the whole family automatically", 5);
			this.chkShowPicture = NewCheckBox("chkShowPicture", "Always show the member's picture", 6);
			this.chkShowBalance = NewCheckBox("chkShowBalance", "Show the member's account balance", 7);
			this.chkDenyFrozen = NewCheckBox("chkDenyFrozen", "Deny check in when the membership is frozen", 8);
			// 
			// btnStationPlans
			// 
			this.btnStationPlans.Location = new System.Drawing.Point(24, 308);
			this.btnStationPlans.Name = "btnStationPlans";
			this.btnStationPlans.Size = new System.Drawing.Size(352, 36);
			this.btnStationPlans.TabIndex = 10;
			this.btnStationPlans.Text = "Plans Allowed at Each Station";
			this.btnStationPlans.Click += new System.EventHandler(this.btnStationPlans_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(90, 356);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 36);
			this.btnSave.TabIndex = 11;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(210, 356);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Cancel";
			// 
			// frmCheckinSettings
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(400, 408);
			this.Controls.Add(this.lblDisplaySeconds);
			this.Controls.Add(this.nudDisplaySeconds);
			this.Controls.Add(this.btnStationPlans);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCheckinSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Check In Settings";
			((System.ComponentModel.ISupportInitialize)(this.nudDisplaySeconds)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
