/*
 * Parallel arrays indexed by job number 0 to 5 tie each job's caption, station column and auto
 * column to its combo box and checkbox. The constructor and the save handler both walk them by
 * that same index. Loading fills every combo with all stations and preselects station 1, then
 * overrides the selections from the club's row when one is found. Saving packs the values in the
 * SQL column order and chooses UPDATE or INSERT by whether a row was loaded.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Edits this club's BatchProcessing row: the station that runs each batch job, whether the job
	/// runs automatically, the hour after which invoices are posted, and the decline days. The row
	/// is created when the club has none. frmMain reads these at startup.
	/// </summary>
	public class frmBatchProcessingSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// ToString is what the combo box shows, so a station with ID 3 appears as "3" followed by
		/// two spaces and its description.
		/// </summary>
		private struct Station
		{
			public int stationID;
			public string description;

			public override string ToString()
			{
				return description;
			}
		}

		private static readonly string[] _Jobs = { "Daily update", "Post invoices", "Send EFT", "Send NACHA", "Email invoices", "Print invoices" };
		private static readonly string[] _StationColumns = { "DailyUpdateStationID", "PostAcctRecStationID", "SendEftStationID",
			"SendNachaStationID", "SendEmailStationID", "PrintInvoiceStationID" };
		/// <summary>
		/// Job 0 has no auto column. Its checkbox is hidden in InitializeComponent and is never
		/// read or written.
		/// </summary>
		private static readonly string[] _AutoColumns = { null, "PostAcctRecAuto", "SendEftAuto", "SendNachaAuto", "SendEmailAuto", "PrintInvoiceAuto" };

		/// <summary>
		/// Set only when the constructor finds a row for this club; it decides between UPDATE and
		/// INSERT on save.
		/// </summary>
		private bool _RowExists = false;

		private System.Windows.Forms.Label lblStation;
		private System.Windows.Forms.Label[] lblJobs = new System.Windows.Forms.Label[6];
		private System.Windows.Forms.ComboBox[] cbxStations = new System.Windows.Forms.ComboBox[6];
		private System.Windows.Forms.CheckBox[] chkAuto = new System.Windows.Forms.CheckBox[6];
		private System.Windows.Forms.Label lblPostTime;
		private System.Windows.Forms.NumericUpDown nudPostTime;
		private System.Windows.Forms.Label lblDeclineDays;
		private System.Windows.Forms.NumericUpDown nudDeclineDays;
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmBatchProcessingSettings()
		{
			InitializeComponent();
			// The stations are queried once and the same rows are added to all six combos. If the
			// query returns null, the combos stay empty and nothing is selected.
			DataSet stations = CSUtilities.GetDataSet("stations", "Select * from Stations order by StationID");
			for (int job = 0; job < _Jobs.Length; job++)
			{
				if (stations != null)
				{
					foreach (DataRow row in stations.Tables[0].Rows)
					{
						Station station = new Station();
						station.stationID = (int)row["StationID"];
						station.description = station.stationID.ToString() + "  " + row["Description"].ToString();
						cbxStations[job].Items.Add(station);
					}
				}
				// Defaults each job to station 1, or to the first listed station when there is no
				// station 1.
				SelectStation(job, 1);
			}

			DataSet ds = CSUtilities.GetDataSet("batch processing", "Select * from BatchProcessing Where ClubID = ?", CSGlobals.ClubID);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				_RowExists = true;
				DataRow row = ds.Tables[0].Rows[0];
				// Columns are applied in order, so if one value fails, the values already set stay
				// and the later ones keep their defaults.
				try
				{
					for (int job = 0; job < _Jobs.Length; job++)
					{
						SelectStation(job, (int)row[_StationColumns[job]]);
						if (_AutoColumns[job] != null)
							chkAuto[job].Checked = (int)row[_AutoColumns[job]] != 0;
					}
					// Clamping is needed because NumericUpDown throws when Value falls outside
					// 0..Maximum (23 and 365). For example, a stored hour of 30 shows as 23.
					nudPostTime.Value = Math.Max(0, Math.Min(23, (int)row["PostAcctRecTime"]));
					nudDeclineDays.Value = Math.Max(0, Math.Min(365, (int)row["DeclineDays"]));
				}
				catch (Exception)
				{
					// a missing or null value keeps the default shown
				}
			}
		}

		/// <summary>
		/// A linear search by ID. With no match, the current selection is kept, or the first item
		/// is chosen when nothing is selected yet; so on load, an unknown stored ID leaves the
		/// default chosen earlier.
		/// </summary>
		private void SelectStation(int job, int stationID)
		{
			for (int i = 0; i < cbxStations[job].Items.Count; i++)
			{
				if (((Station)cbxStations[job].Items[i]).stationID == stationID)
				{
					cbxStations[job].SelectedIndex = i;
					return;
				}
			}
			if (cbxStations[job].SelectedIndex < 0 && cbxStations[job].Items.Count > 0)
				cbxStations[job].SelectedIndex = 0;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Slots 0-5 hold the station IDs, 6-10 the auto flags for jobs 1-5 (index 5 + job), 11
			// the hour, 12 the decline days and 13 the club ID. This matches the columns string
			// followed by ClubID; for example, Send EFT (job 2) uses slots 2 and 7.
			object[] values = new object[14];
			for (int job = 0; job < _Jobs.Length; job++)
				values[job] = cbxStations[job].SelectedItem == null ? 1 : ((Station)cbxStations[job].SelectedItem).stationID;
			for (int job = 1; job < _Jobs.Length; job++)
				values[5 + job] = chkAuto[job].Checked ? 1 : 0;
			values[11] = (int)nudPostTime.Value;
			values[12] = (int)nudDeclineDays.Value;
			values[13] = CSGlobals.ClubID;

			string columns = string.Join(",", _StationColumns) + ",PostAcctRecAuto,SendEftAuto,SendNachaAuto,SendEmailAuto,PrintInvoiceAuto,PostAcctRecTime,DeclineDays";
			string sql;
			if (_RowExists)
				sql = "UPDATE BatchProcessing SET " + columns.Replace(",", " = ?,") + " = ? WHERE ClubID = ?";
			else
				sql = "INSERT INTO BatchProcessing (" + columns + ",ClubID) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
			// A negative result returns before DialogResult is set, so the dialog stays open;
			// btnSave has no DialogResult of its own.
			if (CSUtilities.IssueNonQuery(sql, values) < 0)
				return;
			MessageBox.Show(this, "The batch settings take effect the next time this software is started");
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblStation = new System.Windows.Forms.Label();
			this.lblPostTime = new System.Windows.Forms.Label();
			this.nudPostTime = new System.Windows.Forms.NumericUpDown();
			this.lblDeclineDays = new System.Windows.Forms.Label();
			this.nudDeclineDays = new System.Windows.Forms.NumericUpDown();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			((System.ComponentModel.ISupportInitialize)(this.nudPostTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudDeclineDays)).BeginInit();
			this.SuspendLayout();
			// 
			// lblStation
			// 
			this.lblStation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblStation.Location = new System.Drawing.Point(140, 12);
			this.lblStation.Name = "lblStation";
			this.lblStation.Size = new System.Drawing.Size(220, 20);
			this.lblStation.Text = "Runs on workstation";
			// 
			// lblJobs, cbxStations, chkAuto
			// 
			for (int job = 0; job < 6; job++)
			{
				this.lblJobs[job] = new System.Windows.Forms.Label();
				this.lblJobs[job].Location = new System.Drawing.Point(12, 38 + job * 32);
				this.lblJobs[job].Name = "lblJob" + job.ToString();
				this.lblJobs[job].Size = new System.Drawing.Size(120, 21);
				this.lblJobs[job].Text = _Jobs[job];
				this.lblJobs[job].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				this.cbxStations[job] = new System.Windows.Forms.ComboBox();
				this.cbxStations[job].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.cbxStations[job].Location = new System.Drawing.Point(140, 38 + job * 32);
				this.cbxStations[job].Name = "cbxStation" + job.ToString();
				this.cbxStations[job].Size = new System.Drawing.Size(220, 21);
				this.cbxStations[job].TabIndex = job * 2;
				this.chkAuto[job] = new System.Windows.Forms.CheckBox();
				this.chkAuto[job].Location = new System.Drawing.Point(376, 38 + job * 32);
				this.chkAuto[job].Name = "chkAuto" + job.ToString();
				this.chkAuto[job].Size = new System.Drawing.Size(100, 21);
				this.chkAuto[job].TabIndex = job * 2 + 1;
				this.chkAuto[job].Text = "Automatic";
				this.chkAuto[job].Visible = job > 0;
				this.Controls.Add(this.lblJobs[job]);
				this.Controls.Add(this.cbxStations[job]);
				this.Controls.Add(this.chkAuto[job]);
			}
			// 
			// lblPostTime
			// 
			this.lblPostTime.Location = new System.Drawing.Point(12, 238);
			this.lblPostTime.Name = "lblPostTime";
			this.lblPostTime.Size = new System.Drawing.Size(260, 21);
			this.lblPostTime.Text = "Post invoices after this hour (0 - 23)";
			this.lblPostTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudPostTime
			// 
			this.nudPostTime.Location = new System.Drawing.Point(280, 238);
			this.nudPostTime.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
			this.nudPostTime.Name = "nudPostTime";
			this.nudPostTime.Size = new System.Drawing.Size(60, 20);
			this.nudPostTime.TabIndex = 12;
			// 
			// lblDeclineDays
			// 
			this.lblDeclineDays.Location = new System.Drawing.Point(12, 268);
			this.lblDeclineDays.Name = "lblDeclineDays";
			this.lblDeclineDays.Size = new System.Drawing.Size(260, 21);
			this.lblDeclineDays.Text = "Decline days";
			this.lblDeclineDays.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudDeclineDays
			// 
			this.nudDeclineDays.Location = new System.Drawing.Point(280, 268);
			this.nudDeclineDays.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
			this.nudDeclineDays.Name = "nudDeclineDays";
			this.nudDeclineDays.Size = new System.Drawing.Size(60, 20);
			this.nudDeclineDays.TabIndex = 13;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(130, 308);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(110, 38);
			this.btnSave.TabIndex = 14;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(260, 308);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(110, 38);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "Cancel";
			// 
			// frmBatchProcessingSettings
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(492, 360);
			this.Controls.Add(this.lblStation);
			this.Controls.Add(this.lblPostTime);
			this.Controls.Add(this.nudPostTime);
			this.Controls.Add(this.lblDeclineDays);
			this.Controls.Add(this.nudDeclineDays);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBatchProcessingSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Batch Processing";
			((System.ComponentModel.ISupportInitialize)(this.nudPostTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudDeclineDays)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
