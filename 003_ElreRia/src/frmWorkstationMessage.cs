/*
 * The constructor fills a drop-down with every other station that has a Settings row whose
 * RegistrationID is not the demo value, and selects the first entry if there is one. Send checks
 * that a station is chosen and the text is not blank, then inserts one message row stamped with
 * the current date and time and closes with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Sends a message to another registered workstation: a WorkstationMessages row with
	/// DateRead 0, which that station's message timer picks up and shows.
	/// </summary>
	public class frmWorkstationMessage : System.Windows.Forms.Form
	{
		/// <summary>
		/// A combo-box item that pairs a station ID with its display text; ToString supplies what
		/// the list shows. For example, ID 3 with description "Desk" shows "3  Desk".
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

		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.ComboBox cbxStations;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.TextBox txtMessage;
		private CSButton btnSend;
		private CSButton btnCancel;

		public frmWorkstationMessage()
		{
			InitializeComponent();
			DataSet ds = CSUtilities.GetDataSet("workstations", "SELECT Stations.* FROM Settings INNER JOIN Stations " +
				"ON Settings.StationID = Stations.StationID WHERE Settings.RegistrationID <> 'DEMO-DEMO-DEMO-DEMO-DEMO' AND Stations.StationID <> ?",
				CSGlobals.StationID);
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					Station station = new Station();
					station.stationID = (int)row["StationID"];
					station.description = station.stationID.ToString() + "  " + row["Description"].ToString();
					cbxStations.Items.Add(station);
				}
			}
			if (cbxStations.Items.Count > 0)
				cbxStations.SelectedIndex = 0;
		}

		private void btnSend_Click(object sender, System.EventArgs e)
		{
			// Whitespace-only text is refused, but the text that is sent is not trimmed.
			if (cbxStations.SelectedItem == null || txtMessage.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Choose a workstation and enter a message");
				return;
			}
			// A negative result keeps the dialog open without showing any message.
			if (CSUtilities.IssueNonQuery("INSERT INTO WorkstationMessages (FromStationID,ToStationID,Message,DateSent,TimeSent,DateRead) VALUES (?,?,?,?,?,0)",
				CSGlobals.StationID, ((Station)cbxStations.SelectedItem).stationID, txtMessage.Text,
				CSUtilities.GetDate(DateTime.Now), CSUtilities.GetTime(DateTime.Now)) < 0)
				return;
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblTo = new System.Windows.Forms.Label();
			this.cbxStations = new System.Windows.Forms.ComboBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btnSend = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(12, 16);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(90, 21);
			this.lblTo.Text = "To workstation";
			this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbxStations
			// 
			this.cbxStations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxStations.Location = new System.Drawing.Point(110, 16);
			this.cbxStations.Name = "cbxStations";
			this.cbxStations.Size = new System.Drawing.Size(280, 21);
			this.cbxStations.TabIndex = 0;
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 48);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(90, 21);
			this.lblMessage.Text = "Message";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMessage
			// 
			this.txtMessage.Location = new System.Drawing.Point(110, 48);
			this.txtMessage.MaxLength = 250;
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(280, 100);
			this.txtMessage.TabIndex = 1;
			// 
			// btnSend
			// 
			this.btnSend.Location = new System.Drawing.Point(110, 164);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(100, 36);
			this.btnSend.TabIndex = 2;
			this.btnSend.Text = "Send";
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(230, 164);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmWorkstationMessage
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(408, 216);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.cbxStations);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWorkstationMessage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Workstation Message";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
