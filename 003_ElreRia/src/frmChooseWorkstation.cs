/*
 * Loads the stations into a drop-down list at construction and preselects the one equal to
 * CSGlobals.StationID. On Continue it copies the selected station's ID before the dialog ends with
 * OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Lets the user pick a workstation from the Stations table. StationID is the chosen station
	/// after OK, and 0 after Cancel.
	/// </summary>
	public class frmChooseWorkstation : System.Windows.Forms.Form
	{
		private int _StationID = 0;
		public int StationID { get { return _StationID; } }

		private struct Station
		{
			public int stationID;
			public string description;

			public override string ToString()
			{
				return description;
			}
		}

		private System.Windows.Forms.Label lblSelect;
		private System.Windows.Forms.ComboBox cbxStations;
		private CSButton btnOK;
		private CSButton btnCancel;

		public frmChooseWorkstation()
		{
			InitializeComponent();
			PopulateStations();
		}

		private void PopulateStations()
		{
			DataSet ds = CSUtilities.GetDataSet("stations", "Select * from Stations order by StationID");
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				Station station = new Station();
				station.stationID = (int)row["StationID"];
				// Shown text is the ID, two spaces, then the description: station 3 "Lobby" shows
				// as "3  Lobby".
				station.description = station.stationID.ToString() + "  " + row["Description"].ToString();
				cbxStations.Items.Add(station);
				if (station.stationID == CSGlobals.StationID)
					cbxStations.SelectedIndex = cbxStations.Items.Count - 1;
			}
			// No match falls back to the first station; an empty table leaves nothing selected.
			if (cbxStations.SelectedIndex < 0 && cbxStations.Items.Count > 0)
				cbxStations.SelectedIndex = 0;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// With nothing selected _StationID stays 0, the same as after Cancel.
			if (cbxStations.SelectedItem != null)
				_StationID = ((Station)cbxStations.SelectedItem).stationID;
		}

		private void InitializeComponent()
		{
			this.lblSelect = new System.Windows.Forms.Label();
			this.cbxStations = new System.Windows.Forms.ComboBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblSelect
			// 
			this.lblSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblSelect.Location = new System.Drawing.Point(12, 16);
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.Size = new System.Drawing.Size(400, 24);
			this.lblSelect.Text = "Select a Workstation";
			this.lblSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cbxStations
			// 
			this.cbxStations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxStations.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.cbxStations.Location = new System.Drawing.Point(12, 56);
			this.cbxStations.Name = "cbxStations";
			this.cbxStations.Size = new System.Drawing.Size(400, 28);
			this.cbxStations.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(86, 110);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(110, 38);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "Continue";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(228, 110);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(110, 38);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmChooseWorkstation
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(424, 164);
			this.Controls.Add(this.lblSelect);
			this.Controls.Add(this.cbxStations);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChooseWorkstation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Choose Workstation";
			this.ResumeLayout(false);
		}
	}
}
