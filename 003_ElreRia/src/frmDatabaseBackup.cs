/*
 * Fills the controls from this station's CSBackup row when the form opens, and writes them back
 * through Save, which both the Save and Backup Now buttons call. Times are stored as HHMM
 * integers: they are split into hours and minutes on load and joined again on save. _RowExists is
 * set on load or by a first successful Save, and it chooses UPDATE over INSERT, so saving twice
 * from one dialog updates the row just inserted.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Sets up this station's backup (CSBackup row): up to three destinations (a folder or a .bat
	/// file; NONE for none), the time of day of the first backup and the hours between backups.
	/// Backup Now runs CSBackup at once. Only a station with a CSBackup row runs timed backups.
	/// </summary>
	public class frmDatabaseBackup : System.Windows.Forms.Form
	{
		private bool _RowExists = false;

		private System.Windows.Forms.Label[] lblDestinations = new System.Windows.Forms.Label[3];
		private System.Windows.Forms.TextBox[] txtDestinations = new System.Windows.Forms.TextBox[3];
		private CSButton[] btnBrowse = new CSButton[3];
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.DateTimePicker dtpTime;
		private System.Windows.Forms.Label lblInterval;
		private System.Windows.Forms.NumericUpDown nudInterval;
		private System.Windows.Forms.Label lblLastBackup;
		private CSButton btnBackupNow;
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmDatabaseBackup()
		{
			InitializeComponent();
			for (int i = 0; i < 3; i++)
				txtDestinations[i].Text = CSConstants.NONE_STRING;
			dtpTime.Value = DateTime.Today.AddHours(23);
			nudInterval.Value = 24;

			DataSet ds = CSUtilities.GetDataSet("backup info", "Select * from CSBackup Where ClubID = ? AND StationID = ?",
				CSGlobals.ClubID, CSGlobals.StationID);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				_RowExists = true;
				DataRow row = ds.Tables[0].Rows[0];
				txtDestinations[0].Text = row["BackupDestinationOne"].ToString().Trim();
				txtDestinations[1].Text = row["BackupDestinationTwo"].ToString().Trim();
				txtDestinations[2].Text = row["BackupDestinationThree"].ToString().Trim();
				try
				{
					// The first failing cast jumps to the catch and skips the rest, so a bad
					// interval leaves the time already set but the interval at 24.
					int time = (int)row["TimeToBackup"];
					// The time is an HHMM integer: 2330 gives 2330 / 100 = 23 hours and 2330 % 100
					// = 30 minutes.
					dtpTime.Value = DateTime.Today.AddHours(time / 100).AddMinutes(time % 100);
					// Clamped to the control's 1 to 24 range, since NumericUpDown throws on a
					// value outside Minimum and Maximum.
					nudInterval.Value = Math.Max(1, Math.Min(24, (int)row["BackupInterval"]));
					// Zero is what Save's INSERT gives a new row, so in that case the label keeps
					// its no-backup text.
					if ((int)row["DateOfLastBackup"] != 0)
						lblLastBackup.Text = "Last backup: " + CSUtilities.FormatDate(row["DateOfLastBackup"].ToString()) + "  " +
							CSUtilities.FormatTimeNoSeconds(((int)row["TimeOfLastBackup"] * 100).ToString());
				}
				catch (Exception)
				{
					// a missing or null value keeps the default shown
				}
			}
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			// One handler serves all three Browse buttons; the sender's index picks the matching
			// text box.
			int i = Array.IndexOf(btnBrowse, sender);
			FolderBrowserDialog folderDialog = new FolderBrowserDialog();
			folderDialog.ShowNewFolderButton = true;
			folderDialog.Description = "Choose a backup folder";
			if (folderDialog.ShowDialog(this) == DialogResult.OK)
				txtDestinations[i].Text = folderDialog.SelectedPath;
			folderDialog.Dispose();
		}

		private bool Save()
		{
			object[] values = new object[7];
			for (int i = 0; i < 3; i++)
				values[i] = txtDestinations[i].Text.Trim().Length == 0 ? CSConstants.NONE_STRING : txtDestinations[i].Text.Trim();
			// 14:05 is stored as 14 * 100 + 5 = 1405; seconds are dropped.
			values[3] = dtpTime.Value.Hour * 100 + dtpTime.Value.Minute;
			values[4] = (int)nudInterval.Value;
			values[5] = CSGlobals.ClubID;
			values[6] = CSGlobals.StationID;
			string sql;
			if (_RowExists)
				sql = "UPDATE CSBackup SET BackupDestinationOne = ?, BackupDestinationTwo = ?, BackupDestinationThree = ?, TimeToBackup = ?, BackupInterval = ? WHERE ClubID = ? AND StationID = ?";
			else
				sql = "INSERT INTO CSBackup (BackupDestinationOne,BackupDestinationTwo,BackupDestinationThree,TimeToBackup,BackupInterval,ClubID,StationID,DateOfLastBackup,TimeOfLastBackup) VALUES (?,?,?,?,?,?,?,0,0)";
			// The values go in placeholder order. In the UPDATE, ClubID and StationID fill the
			// WHERE clause; in the INSERT they are the sixth and seventh columns, and the
			// last-backup fields start at 0.
			if (CSUtilities.IssueNonQuery(sql, values) < 0)
				return false;
			_RowExists = true;
			return true;
		}

		private void btnBackupNow_Click(object sender, System.EventArgs e)
		{
			if (!Save())
				return;
			this.Cursor = Cursors.WaitCursor;
			new CSBackup().RunBackup();
			this.Cursor = Cursors.Default;
			MessageBox.Show(this, "The backup is complete");
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (Save())
				DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			string[] names = { "First destination", "Second destination", "Third destination" };
			this.lblTime = new System.Windows.Forms.Label();
			this.dtpTime = new System.Windows.Forms.DateTimePicker();
			this.lblInterval = new System.Windows.Forms.Label();
			this.nudInterval = new System.Windows.Forms.NumericUpDown();
			this.lblLastBackup = new System.Windows.Forms.Label();
			this.btnBackupNow = new CSButton();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDestinations, txtDestinations, btnBrowse
			// 
			for (int i = 0; i < 3; i++)
			{
				this.lblDestinations[i] = new System.Windows.Forms.Label();
				this.lblDestinations[i].Location = new System.Drawing.Point(12, 16 + i * 34);
				this.lblDestinations[i].Name = "lblDestination" + i.ToString();
				this.lblDestinations[i].Size = new System.Drawing.Size(120, 22);
				this.lblDestinations[i].Text = names[i];
				this.lblDestinations[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				this.txtDestinations[i] = new System.Windows.Forms.TextBox();
				this.txtDestinations[i].Location = new System.Drawing.Point(140, 16 + i * 34);
				this.txtDestinations[i].Name = "txtDestination" + i.ToString();
				this.txtDestinations[i].Size = new System.Drawing.Size(300, 20);
				this.txtDestinations[i].TabIndex = i * 2;
				this.btnBrowse[i] = new CSButton();
				this.btnBrowse[i].Location = new System.Drawing.Point(448, 14 + i * 34);
				this.btnBrowse[i].Name = "btnBrowse" + i.ToString();
				this.btnBrowse[i].Size = new System.Drawing.Size(80, 26);
				this.btnBrowse[i].TabIndex = i * 2 + 1;
				this.btnBrowse[i].Text = "Browse...";
				this.btnBrowse[i].Click += new System.EventHandler(this.btnBrowse_Click);
				this.Controls.Add(this.lblDestinations[i]);
				this.Controls.Add(this.txtDestinations[i]);
				this.Controls.Add(this.btnBrowse[i]);
			}
			// 
			// lblTime
			// 
			this.lblTime.Location = new System.Drawing.Point(12, 124);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(120, 22);
			this.lblTime.Text = "Back up at";
			this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpTime
			// 
			this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpTime.Location = new System.Drawing.Point(140, 124);
			this.dtpTime.Name = "dtpTime";
			this.dtpTime.ShowUpDown = true;
			this.dtpTime.Size = new System.Drawing.Size(120, 20);
			this.dtpTime.TabIndex = 6;
			// 
			// lblInterval
			// 
			this.lblInterval.Location = new System.Drawing.Point(12, 156);
			this.lblInterval.Name = "lblInterval";
			this.lblInterval.Size = new System.Drawing.Size(120, 22);
			this.lblInterval.Text = "Hours between";
			this.lblInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudInterval
			// 
			this.nudInterval.Location = new System.Drawing.Point(140, 156);
			this.nudInterval.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
			this.nudInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudInterval.Name = "nudInterval";
			this.nudInterval.Size = new System.Drawing.Size(60, 20);
			this.nudInterval.TabIndex = 7;
			this.nudInterval.Value = new decimal(new int[] { 24, 0, 0, 0 });
			// 
			// lblLastBackup
			// 
			this.lblLastBackup.Location = new System.Drawing.Point(12, 190);
			this.lblLastBackup.Name = "lblLastBackup";
			this.lblLastBackup.Size = new System.Drawing.Size(516, 22);
			this.lblLastBackup.Text = "No backup has been made from this workstation";
			this.lblLastBackup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnBackupNow
			// 
			this.btnBackupNow.Location = new System.Drawing.Point(60, 226);
			this.btnBackupNow.Name = "btnBackupNow";
			this.btnBackupNow.Size = new System.Drawing.Size(130, 38);
			this.btnBackupNow.TabIndex = 8;
			this.btnBackupNow.Text = "Backup Now";
			this.btnBackupNow.Click += new System.EventHandler(this.btnBackupNow_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(206, 226);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(130, 38);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(352, 226);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(130, 38);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			// 
			// frmDatabaseBackup
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(544, 280);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.dtpTime);
			this.Controls.Add(this.lblInterval);
			this.Controls.Add(this.nudInterval);
			this.Controls.Add(this.lblLastBackup);
			this.Controls.Add(this.btnBackupNow);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDatabaseBackup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Database Backup";
			((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
