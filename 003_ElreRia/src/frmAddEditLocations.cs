/*
 * Keeps the list of the current club's locations and lets the user add one or rename the selected
 * one. Selecting an entry copies its name into the text box that both buttons read. Each
 * successful write reloads the whole list from the database, so the list box shows stored rows
 * rather than local edits.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Adds and renames the locations (rooms, courts) of this club that classes and sessions are
	/// held in (Locations: LocationID, Location, ClubID).
	/// </summary>
	public class frmAddEditLocations : Form
	{
		private ListBox lstLocations;
		private Label lblLocation;
		private TextBox txtLocation;
		private CSButton btnAdd;
		private CSButton btnRename;
		private CSButton btnDone;

		/// <summary>
		/// Keeps the row's key beside its name so Rename can update by LocationID; ToString gives
		/// the text the list box shows.
		/// </summary>
		private struct LocationEntry
		{
			public int LocationID;
			public string Location;
			public override string ToString()
			{
				return Location;
			}
		}

		public frmAddEditLocations()
		{
			InitializeComponent();
			PopulateLocations();
		}

		private void PopulateLocations()
		{
			lstLocations.Items.Clear();
			DataSet ds = CSUtilities.GetDataSet("locations", "SELECT LocationID, Location FROM Locations WHERE ClubID = ?", CSGlobals.ClubID);
			// A null DataSet or an empty result leaves the list empty after the Clear above.
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				LocationEntry entry;
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					entry.LocationID = Convert.ToInt32(row["LocationID"]);
					entry.Location = row["Location"].ToString();
					lstLocations.Items.Add(entry);
				}
			}
		}

		private void lstLocations_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lstLocations.SelectedItem != null)
				txtLocation.Text = ((LocationEntry)lstLocations.SelectedItem).Location;
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			string location = txtLocation.Text.Trim();
			if (location.Length == 0)
			{
				MessageBox.Show("You must enter a location");
				return;
			}
			CSUtilities.IssueNonQuery("INSERT INTO Locations (Location,ClubID) VALUES (?,?)", location, CSGlobals.ClubID);
			// The box is cleared only after an add; after a rename the new name stays in it.
			txtLocation.Text = "";
			PopulateLocations();
		}

		private void btnRename_Click(object sender, EventArgs e)
		{
			string location = txtLocation.Text.Trim();
			// The typed text is trimmed first, so a name of spaces alone counts as blank and is
			// refused.
			if (lstLocations.SelectedItem == null || location.Length == 0)
			{
				MessageBox.Show("You must select a location and enter its new name");
				return;
			}
			CSUtilities.IssueNonQuery("UPDATE Locations SET Location = ? WHERE LocationID = ?", location, ((LocationEntry)lstLocations.SelectedItem).LocationID);
			PopulateLocations();
		}



		private void InitializeComponent()
		{
			this.lstLocations = new ListBox();
			this.lblLocation = new Label();
			this.txtLocation = new TextBox();
			this.btnAdd = new CSButton();
			this.btnRename = new CSButton();
			this.btnDone = new CSButton();
			this.SuspendLayout();
			// 
			// lstLocations
			// 
			this.lstLocations.Location = new Point(16, 16);
			this.lstLocations.Name = "lstLocations";
			this.lstLocations.Size = new Size(320, 186);
			this.lstLocations.TabIndex = 0;
			this.lstLocations.SelectedIndexChanged += new EventHandler(this.lstLocations_SelectedIndexChanged);
			// 
			// lblLocation / txtLocation
			// 
			this.lblLocation.Location = new Point(16, 216);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new Size(64, 20);
			this.lblLocation.Text = "Location";
			this.lblLocation.TextAlign = ContentAlignment.MiddleLeft;
			this.txtLocation.Location = new Point(88, 216);
			this.txtLocation.MaxLength = 50;
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.Size = new Size(248, 20);
			this.txtLocation.TabIndex = 1;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new Point(16, 252);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new Size(96, 32);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			// 
			// btnRename
			// 
			this.btnRename.Location = new Point(128, 252);
			this.btnRename.Name = "btnRename";
			this.btnRename.Size = new Size(96, 32);
			this.btnRename.TabIndex = 3;
			this.btnRename.Text = "Rename";
			this.btnRename.Click += new EventHandler(this.btnRename_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = DialogResult.OK;
			this.btnDone.Location = new Point(240, 252);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new Size(96, 32);
			this.btnDone.TabIndex = 4;
			this.btnDone.Text = "Done";
			// 
			// frmAddEditLocations
			// 
			this.CancelButton = this.btnDone;
			this.ClientSize = new Size(352, 300);
			this.Controls.Add(this.lstLocations);
			this.Controls.Add(this.lblLocation);
			this.Controls.Add(this.txtLocation);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRename);
			this.Controls.Add(this.btnDone);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddEditLocations";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Locations";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
