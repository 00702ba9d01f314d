/*
 * Windows Forms dialog that creates, edits and soft-deletes a session, held as a Sessions row with
 * a name, location, employee, duration and total time, plus weekly availability rows for each
 * weekday. The constructor fills the hour, minute and AM/PM pickers and the location and employee
 * lists, and for a non-zero session id loads the stored rows back into them. Saving validates
 * every input, then inserts or updates the Sessions row and rewrites that session's SessionInfo
 * rows and weekly 'Not Available' exception blocks. Stored times use hours * 10000 + minutes *
 * 100; a picker index i stands for hour i + 1 or for i * 5 minutes. _SessionID is the state shared
 * by all handlers: it is 0 until the first save and then names the row every later query uses.
 */
using System;

namespace ElreRia
{
    /// <summary>
    /// Form with seven identical weekday rows, each a check box plus hour, minute and AM/PM combo
    /// boxes for the start and the end. Load and save address each row by its field name, while the
    /// end-after-start check gathers them into arrays indexed by System.DayOfWeek value.
    /// </summary>
    public class frmConfigureAppointments : System.Windows.Forms.Form
    {
		/// <summary>
		/// Id of the Sessions row being edited; 0 means a new session with no row yet. The save
		/// handler replaces it with the new id after the insert, and every SessionInfo, exception
		/// and delete query built afterwards uses this value.
		/// </summary>
		int _SessionID;
	

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtAppointmentName;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.ComboBox cbxLocation;
        private System.Windows.Forms.Label lblAvailableStartingAt;
        private System.Windows.Forms.ComboBox cbxStartTimeHourMonday;
        private System.Windows.Forms.ComboBox cbxStartTimeAmPmMonday;
        private CSButton btnAddNewLocation;
        private CSButton btnSaveAndExit;
        private CSButton btnCancel;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.ComboBox cbxEndTimeHourMonday;
        private System.Windows.Forms.ComboBox cbxEndTimeAmPmMonday;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.TextBox txtDuration;
        private System.Windows.Forms.Label lblTotalTime;
        private System.Windows.Forms.TextBox txtTotalTime;
        private System.Windows.Forms.CheckBox cbxThursday;
        private System.Windows.Forms.CheckBox cbxWednesday;
        private System.Windows.Forms.CheckBox cbxTuesday;
        private System.Windows.Forms.CheckBox cbxMonday;
        private System.Windows.Forms.CheckBox cbxSunday;
        private System.Windows.Forms.CheckBox cbxSaturday;
        private System.Windows.Forms.CheckBox cbxFriday;
        /// <summary>
        /// Opens the exceptions dialog for _SessionID; the constructor disables it while that id is
        /// 0 and the save handler enables it once a row exists.
        /// </summary>
        private CSButton btnAddEditExceptions;
		/// <summary>
		/// Hour picker items; index i shows hour i + 1, so the load code subtracts 1 from a 1–12
		/// hour and the save code adds 1 to the index.
		/// </summary>
		private string[] _Hours={"1","2","3","4","5","6","7","8","9","10","11","12"};
		/// <summary>
		/// Minute picker items at five-minute steps; index i stands for i * 5 minutes, e.g. index 6
		/// is "30".
		/// </summary>
		private string[] _Minutes={"00","05","10","15","20","25","30","35","40","45","50","55"};
        private System.Windows.Forms.ComboBox cbxEmployees;
        private System.Windows.Forms.Label lblEmployee;
        private System.Windows.Forms.ComboBox cbxStartTimeMinutesMonday;
        private System.Windows.Forms.ComboBox cbxEndTimeMinutesMonday;
        private CSButton btnDelete;
        private System.Windows.Forms.ComboBox cbxEndTimeMinutesTuesday;
        private System.Windows.Forms.ComboBox cbxStartTimeMinutesTuesday;
        private System.Windows.Forms.ComboBox cbxEndTimeAmPmTuesday;
        private System.Windows.Forms.ComboBox cbxEndTimeHourTuesday;
        private System.Windows.Forms.ComboBox cbxStartTimeAmPmTuesday;
        private System.Windows.Forms.ComboBox cbxStartTimeHourTuesday;
        private System.Windows.Forms.ComboBox cbxEndTimeMinutesWednesday;
        private System.Windows.Forms.ComboBox cbxStartTimeMinutesWednesday;
        private System.Windows.Forms.ComboBox cbxEndTimeAmPmWednesday;
        private System.Windows.Forms.ComboBox cbxEndTimeHourWednesday;
        private System.Windows.Forms.ComboBox cbxStartTimeAmPmWednesday;
        private System.Windows.Forms.ComboBox cbxStartTimeHourWednesday;
        private System.Windows.Forms.ComboBox cbxEndTimeMinutesThursday;
        private System.Windows.Forms.ComboBox cbxStartTimeMinutesThursday;
        private System.Windows.Forms.ComboBox cbxEndTimeAmPmThursday;
        private System.Windows.Forms.ComboBox cbxEndTimeHourThursday;
        private System.Windows.Forms.ComboBox cbxStartTimeAmPmThursday;
        private System.Windows.Forms.ComboBox cbxStartTimeHourThursday;
        private System.Windows.Forms.ComboBox cbxEndTimeMinutesFriday;
        private System.Windows.Forms.ComboBox cbxStartTimeMinutesFriday;
        private System.Windows.Forms.ComboBox cbxEndTimeAmPmFriday;
        private System.Windows.Forms.ComboBox cbxEndTimeHourFriday;
        private System.Windows.Forms.ComboBox cbxStartTimeAmPmFriday;
        private System.Windows.Forms.ComboBox cbxStartTimeHourFriday;
        private System.Windows.Forms.ComboBox cbxEndTimeMinutesSaturday;
        private System.Windows.Forms.ComboBox cbxStartTimeMinutesSaturday;
        private System.Windows.Forms.ComboBox cbxEndTimeAmPmSaturday;
        private System.Windows.Forms.ComboBox cbxEndTimeHourSaturday;
        private System.Windows.Forms.ComboBox cbxStartTimeAmPmSaturday;
        private System.Windows.Forms.ComboBox cbxStartTimeHourSaturday;
        private System.Windows.Forms.ComboBox cbxEndTimeMinutesSunday;
        private System.Windows.Forms.ComboBox cbxStartTimeMinutesSunday;
        private System.Windows.Forms.ComboBox cbxEndTimeAmPmSunday;
        private System.Windows.Forms.ComboBox cbxEndTimeHourSunday;
        private System.Windows.Forms.ComboBox cbxStartTimeAmPmSunday;
        private System.Windows.Forms.ComboBox cbxStartTimeHourSunday;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// sessionID 0 opens the form blank for a new session; any other value loads that session's
		/// rows into the controls.
		/// </summary>
		public frmConfigureAppointments(int sessionID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The picker lists must be filled before PopulateThisSession runs, because it selects
			// items by index or by text, and that needs the items to be present.
			PopulateLocations();
			PopulateStartTimes();
			PopulateEndTimes();
            PopulateEmployees();
			_SessionID=sessionID;
			// With no session row yet there is nothing for the exceptions dialog to attach to, so
			// its button stays off until the first save.
			if(_SessionID == 0)
				btnAddEditExceptions.Enabled=false;
			else
				PopulateThisSession();
		
		}
		/// <summary>
		/// Rebuilds the location list for the current club. It runs at construction and again after
		/// the add-location dialog closes, and each time it leaves the first entry selected.
		/// </summary>
		private void PopulateLocations()
		{
            try
            {
                cbxLocation.Items.Clear();
                // Reused for every row; each Add boxes a separate copy of the struct, so changing
                // the fields afterwards does not alter items already in the list.
                _LocationStruct location;
                // Placeholder entry with LocationID 0; the save handler treats id 0 as no location
                // chosen and refuses to save.
                location.Location = "NONE";
                location.LocationID = 0;
                cbxLocation.Items.Add(location);
                string sel = "SELECT * FROM Locations WHERE ClubID = ";
                sel += CSGlobals.ClubID.ToString();
                // Only locations whose ClubID matches CSGlobals.ClubID are listed; with no rows
                // the list holds just the NONE entry.
                System.Data.DataSet ds = CSUtilities.GetDataSet("locations", sel);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int x = 0; x < ds.Tables[0].Rows.Count; x++)
                    {
                        string loc = ds.Tables[0].Rows[x]["Location"].ToString();
                        location.Location = loc;
                        // Unboxing cast: the column value must be a 32-bit int, otherwise it
                        // throws and the catch below reports it, leaving the rows read so far in
                        // the list.
                        location.LocationID = (int)ds.Tables[0].Rows[x]["LocationID"];
                        cbxLocation.Items.Add(location);
                    }
                }
                // Selects the NONE placeholder; PopulateThisSession may afterwards move the
                // selection to the stored location by its text.
                cbxLocation.SelectedIndex = 0;

            }
            catch (System.Exception ex)
			{
				// A failure shows the exception text; items added before it stay in the list.
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Loads the Sessions row named by _SessionID, looks up its location and employee by id so
		/// they can be selected by display text, then checks each stored weekday and sets its
		/// pickers from SessionInfo. It has no catch of its own, so a failure propagates out of the
		/// constructor.
		/// </summary>
		private void PopulateThisSession()
		{
			string sel = "Select * from Sessions Where SessionID = ";
			sel += _SessionID.ToString();
			System.Data.DataSet ds = CSUtilities.GetDataSet("session", sel);
			if(ds != null && ds.Tables[0].Rows.Count >0)
			{
				// Only the first row is read; its LocationID and EmployeeID drive the two lookups
				// below.
				txtAppointmentName.Text = ds.Tables[0].Rows[0]["SessionName"].ToString();
				string strLocationID = ds.Tables[0].Rows[0]["LocationID"].ToString();
				string sel2 = "Select * From Locations Where LocationID = ";
				sel2 += strLocationID;
				System.Data.DataSet ds2 = CSUtilities.GetDataSet("location", sel2);
				if(ds2 != null && ds2.Tables[0].Rows.Count > 0)
				{
					// Selection is by the location's display text, not by its id.
					CSUtilities.SetComboBoxTo(ds2.Tables[0].Rows[0]["Location"].ToString(),cbxLocation);
				}
				txtDuration.Text = ds.Tables[0].Rows[0]["Duration"].ToString();
				txtTotalTime.Text = ds.Tables[0].Rows[0]["TotalTime"].ToString();
                string empID = ds.Tables[0].Rows[0]["EmployeeID"].ToString();
                string emp = "Select * From Employee WHERE EmployeeID = ";
                emp += empID;
                System.Data.DataSet ds4 = CSUtilities.GetDataSet("employee", emp);
                if (ds4 != null && ds4.Tables[0].Rows.Count > 0)
                {
                    // Builds "First Last", the same format PopulateEmployees gives each list item,
                    // so the text match can find it.
                    string empName = ds4.Tables[0].Rows[0]["FirstName"].ToString();
                    empName += " ";
                    empName += ds4.Tables[0].Rows[0]["LastName"].ToString();
                    CSUtilities.SetComboBoxTo(empName, cbxEmployees);
                }
                sel = "Select * from SessionInfo WHERE SessionID = ";
				sel += _SessionID.ToString();
				System.Data.DataSet ds3 = CSUtilities.GetDataSet("session info", sel);
				if(ds3 != null && ds3.Tables[0].Rows.Count >0)
				{
					// One row per stored weekday; if a day has several rows, the pickers end up
					// showing the last one read.
					for(int x=0;x<ds3.Tables[0].Rows.Count;x++)
					{
						// Stored times are hours * 10000 + minutes * 100, as the save handler
						// writes them; dividing by 100 gives HHMM, e.g. 143000 becomes 1430, split
						// below into hours 14 and minutes 30.
						int startTime = (int)ds3.Tables[0].Rows[x]["StartTime"];
						int endTime = (int)ds3.Tables[0].Rows[x]["EndTime"];
						startTime /= 100;
						endTime /= 100;
						int endHours;
						int startMinutes = startTime%100;
						int startHours = startTime/100;
						int startAmPm,endAmPm;
						// 24-hour to 12-hour conversion: 14 becomes 2 with AM/PM index 1 (PM), and
						// a start hour of 12 stays 12 with PM.
						if(startHours >= 12)
						{
							startHours -= 12;
							startAmPm = 1;
						}
						else
							startAmPm = 0;
						// Hour 0, a midnight start, shows as 12 with AM, matching how the save
						// handler turns 12 AM into hour 0.
						if(startHours == 0)
							startHours = 12;
						int endMinutes = endTime%100;
						endHours = endTime/100;
						// Only hours above 12 become PM. An end hour of 12 keeps AM/PM index 0,
						// and this round-trips because the save handler stores an end of 12 as
						// hour 12 whichever half is picked.
						if(endHours > 12)
						{
							endHours -= 12;
							endAmPm = 1;
						}
						else
							endAmPm = 0;
						int day = -1;
						// Minutes beyond the picker range are capped at 55, so the index computed
						// below stays within 0–11.
						if(startMinutes > 59)
							startMinutes = 55;
						if(endMinutes > 59)
							endMinutes = 55;
						day = (int)ds3.Tables[0].Rows[x]["DayOfWeek"];
						// The column uses System.DayOfWeek numbering, Sunday 0 to Saturday 6; any
						// other value matches no case and the row is ignored.
						switch ((System.DayOfWeek)day)
                        {
                            case System.DayOfWeek.Monday:
                                cbxMonday.Checked = true;
                                // The index is hour - 1 and minutes / 5, so 2:30 PM selects hour
                                // index 1, minute index 6 and AM/PM index 1.
                                cbxStartTimeHourMonday.SelectedIndex = startHours - 1;
                                cbxStartTimeMinutesMonday.SelectedIndex = startMinutes / 5;
                                cbxStartTimeAmPmMonday.SelectedIndex = startAmPm;
                                cbxEndTimeHourMonday.SelectedIndex = endHours - 1;
                                cbxEndTimeMinutesMonday.SelectedIndex = endMinutes / 5;
                                cbxEndTimeAmPmMonday.SelectedIndex = endAmPm;
                                break;
                            case System.DayOfWeek.Tuesday:
                                cbxTuesday.Checked = true;
                                cbxStartTimeHourTuesday.SelectedIndex = startHours - 1;
                                cbxStartTimeMinutesTuesday.SelectedIndex = startMinutes / 5;
                                cbxStartTimeAmPmTuesday.SelectedIndex = startAmPm;
                                cbxEndTimeHourTuesday.SelectedIndex = endHours - 1;
                                cbxEndTimeMinutesTuesday.SelectedIndex = endMinutes / 5;
                                cbxEndTimeAmPmTuesday.SelectedIndex = endAmPm;
                                break;
                            case System.DayOfWeek.Wednesday:
                                cbxWednesday.Checked = true;
                                cbxStartTimeHourWednesday.SelectedIndex = startHours - 1;
                                cbxStartTimeMinutesWednesday.SelectedIndex = startMinutes / 5;
                                cbxStartTimeAmPmWednesday.SelectedIndex = startAmPm;
                                cbxEndTimeHourWednesday.SelectedIndex = endHours - 1;
                                cbxEndTimeMinutesWednesday.SelectedIndex = endMinutes / 5;
                                cbxEndTimeAmPmWednesday.SelectedIndex = endAmPm;
                                break;
                            case System.DayOfWeek.Thursday:
                                cbxThursday.Checked = true;
                                cbxStartTimeHourThursday.SelectedIndex = startHours - 1;
                                cbxStartTimeMinutesThursday.SelectedIndex = startMinutes / 5;
                                cbxStartTimeAmPmThursday.SelectedIndex = startAmPm;
                                cbxEndTimeHourThursday.SelectedIndex = endHours - 1;
                                cbxEndTimeMinutesThursday.SelectedIndex = endMinutes / 5;
                                cbxEndTimeAmPmThursday.SelectedIndex = endAmPm;
                                break;
                            case System.DayOfWeek.Friday:
                                cbxFriday.Checked = true;
                                cbxStartTimeHourFriday.SelectedIndex = startHours - 1;
                                cbxStartTimeMinutesFriday.SelectedIndex = startMinutes / 5;
                                cbxStartTimeAmPmFriday.SelectedIndex = startAmPm;
                                cbxEndTimeHourFriday.SelectedIndex = endHours - 1;
                                cbxEndTimeMinutesFriday.SelectedIndex = endMinutes / 5;
                                cbxEndTimeAmPmFriday.SelectedIndex = endAmPm;
                                break;
                            case System.DayOfWeek.Saturday:
                                cbxSaturday.Checked = true;
                                cbxStartTimeHourSaturday.SelectedIndex = startHours - 1;
                                cbxStartTimeMinutesSaturday.SelectedIndex = startMinutes / 5;
                                cbxStartTimeAmPmSaturday.SelectedIndex = startAmPm;
                                cbxEndTimeHourSaturday.SelectedIndex = endHours - 1;
                                cbxEndTimeMinutesSaturday.SelectedIndex = endMinutes / 5;
                                cbxEndTimeAmPmSaturday.SelectedIndex = endAmPm;
                                break;
                            case System.DayOfWeek.Sunday:
                                cbxSunday.Checked = true;
                                cbxStartTimeHourSunday.SelectedIndex = startHours - 1;
                                cbxStartTimeMinutesSunday.SelectedIndex = startMinutes / 5;
                                cbxStartTimeAmPmSunday.SelectedIndex = startAmPm;
                                cbxEndTimeHourSunday.SelectedIndex = endHours - 1;
                                cbxEndTimeMinutesSunday.SelectedIndex = endMinutes / 5;
                                cbxEndTimeAmPmSunday.SelectedIndex = endAmPm;
                                break;
                        }
                    }
				}

			}
		}
		/// <summary>
		/// Fills every weekday's start hour and minute pickers and selects the first entry of each,
		/// so an untouched row reads 1:00 AM. The AM/PM lists already hold their two items from the
		/// designer code.
		/// </summary>
		private void PopulateStartTimes()
		{
			for(int x=0;x<_Hours.Length;x++)
			{
				cbxStartTimeHourMonday.Items.Add(_Hours[x]);
                cbxStartTimeHourTuesday.Items.Add(_Hours[x]);
                cbxStartTimeHourWednesday.Items.Add(_Hours[x]);
                cbxStartTimeHourThursday.Items.Add(_Hours[x]);
                cbxStartTimeHourFriday.Items.Add(_Hours[x]);
                cbxStartTimeHourSaturday.Items.Add(_Hours[x]);
                cbxStartTimeHourSunday.Items.Add(_Hours[x]);
			}
            // Index 0 is hour 1 and AM, the default until a stored session or the user changes it.
            cbxStartTimeHourMonday.SelectedIndex = 0;
            cbxStartTimeHourTuesday.SelectedIndex = 0;
            cbxStartTimeHourWednesday.SelectedIndex = 0;
            cbxStartTimeHourThursday.SelectedIndex = 0;
            cbxStartTimeHourFriday.SelectedIndex = 0;
            cbxStartTimeHourSaturday.SelectedIndex = 0;
            cbxStartTimeHourSunday.SelectedIndex = 0;
            cbxStartTimeAmPmMonday.SelectedIndex = 0;
            cbxStartTimeAmPmTuesday.SelectedIndex = 0;
            cbxStartTimeAmPmWednesday.SelectedIndex = 0;
            cbxStartTimeAmPmThursday.SelectedIndex = 0;
            cbxStartTimeAmPmFriday.SelectedIndex = 0;
            cbxStartTimeAmPmSaturday.SelectedIndex = 0;
            cbxStartTimeAmPmSunday.SelectedIndex = 0;
            for (int x=0;x<_Minutes.Length;x++)
			{
				cbxStartTimeMinutesMonday.Items.Add(_Minutes[x]);
                cbxStartTimeMinutesTuesday.Items.Add(_Minutes[x]);
                cbxStartTimeMinutesWednesday.Items.Add(_Minutes[x]);
                cbxStartTimeMinutesThursday.Items.Add(_Minutes[x]);
                cbxStartTimeMinutesFriday.Items.Add(_Minutes[x]);
                cbxStartTimeMinutesSaturday.Items.Add(_Minutes[x]);
                cbxStartTimeMinutesSunday.Items.Add(_Minutes[x]);
			}
            cbxStartTimeMinutesMonday.SelectedIndex = 0;
            cbxStartTimeMinutesTuesday.SelectedIndex = 0;
            cbxStartTimeMinutesWednesday.SelectedIndex = 0;
            cbxStartTimeMinutesThursday.SelectedIndex = 0;
            cbxStartTimeMinutesFriday.SelectedIndex = 0;
            cbxStartTimeMinutesSaturday.SelectedIndex = 0;
            cbxStartTimeMinutesSunday.SelectedIndex = 0;
        }
        /// <summary>
        /// Does the same as PopulateStartTimes for the end pickers. A fresh end row also reads 1:00
        /// AM, so checking a day without changing its times gives start 100 and end 100, which the
        /// save handler refuses.
        /// </summary>
        private void PopulateEndTimes()
		{
			for(int x=0;x<_Hours.Length;x++)
			{
				cbxEndTimeHourMonday.Items.Add(_Hours[x]);
                cbxEndTimeHourTuesday.Items.Add(_Hours[x]);
                cbxEndTimeHourWednesday.Items.Add(_Hours[x]);
                cbxEndTimeHourThursday.Items.Add(_Hours[x]);
                cbxEndTimeHourFriday.Items.Add(_Hours[x]);
                cbxEndTimeHourSaturday.Items.Add(_Hours[x]);
                cbxEndTimeHourSunday.Items.Add(_Hours[x]);
            }
            cbxEndTimeHourMonday.SelectedIndex = 0;
            cbxEndTimeHourTuesday.SelectedIndex = 0;
            cbxEndTimeHourWednesday.SelectedIndex = 0;
            cbxEndTimeHourThursday.SelectedIndex = 0;
            cbxEndTimeHourFriday.SelectedIndex = 0;
            cbxEndTimeHourSaturday.SelectedIndex = 0;
            cbxEndTimeHourSunday.SelectedIndex = 0;
            cbxEndTimeAmPmMonday.SelectedIndex = 0;
            cbxEndTimeAmPmTuesday.SelectedIndex = 0;
            cbxEndTimeAmPmWednesday.SelectedIndex = 0;
            cbxEndTimeAmPmThursday.SelectedIndex = 0;
            cbxEndTimeAmPmFriday.SelectedIndex = 0;
            cbxEndTimeAmPmSaturday.SelectedIndex = 0;
            cbxEndTimeAmPmSunday.SelectedIndex = 0;
            for (int x=0;x<_Minutes.Length;x++)
			{
				cbxEndTimeMinutesMonday.Items.Add(_Minutes[x]);
                cbxEndTimeMinutesTuesday.Items.Add(_Minutes[x]);
                cbxEndTimeMinutesWednesday.Items.Add(_Minutes[x]);
                cbxEndTimeMinutesThursday.Items.Add(_Minutes[x]);
                cbxEndTimeMinutesFriday.Items.Add(_Minutes[x]);
                cbxEndTimeMinutesSaturday.Items.Add(_Minutes[x]);
                cbxEndTimeMinutesSunday.Items.Add(_Minutes[x]);
            }
            cbxEndTimeMinutesMonday.SelectedIndex = 0;
            cbxEndTimeMinutesTuesday.SelectedIndex = 0;
            cbxEndTimeMinutesWednesday.SelectedIndex = 0;
            cbxEndTimeMinutesThursday.SelectedIndex = 0;
            cbxEndTimeMinutesFriday.SelectedIndex = 0;
            cbxEndTimeMinutesSaturday.SelectedIndex = 0;
            cbxEndTimeMinutesSunday.SelectedIndex = 0;
        }
        /// <summary>
        /// List item for the employee picker; ToString supplies the shown text, and employeeID 0 is
        /// the "Not Applicable" entry.
        /// </summary>
        private struct _EmployeeStruct
        {
            public int employeeID;
            public string employeeName;
            public override string ToString()
            {
                return employeeName;
            }
        }
        /// <summary>
        /// Lists employees with EmployeeGroupID below 7, leaving out the 'admin' user and deleted
        /// rows, sorted by first and then last name. A "Not Applicable" entry with id 0 comes first
        /// and stays selected by default.
        /// </summary>
        private void PopulateEmployees()
        {
            cbxEmployees.Items.Clear();
            _EmployeeStruct emp;
            emp.employeeID = 0;
            emp.employeeName = "Not Applicable";
            cbxEmployees.Items.Add(emp);
            string sel = "Select * From Employee Where EmployeeGroupID < 7 AND UserID <> 'admin' AND Deleted = 0 order by FirstName,LastName";
            System.Data.DataSet ds = CSUtilities.GetDataSet("employees", sel);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                string name = "";
                for (int x = 0; x < ds.Tables[0].Rows.Count; x++)
                {
                    emp.employeeID = (int)ds.Tables[0].Rows[x]["EmployeeID"];
                    name = ds.Tables[0].Rows[x]["FirstName"].ToString();
                    name += " ";
                    name += ds.Tables[0].Rows[x]["LastName"].ToString();
                    emp.employeeName = name;
                    cbxEmployees.Items.Add(emp);
                }
            }
            cbxEmployees.SelectedIndex = 0;
        }
        /// <summary>
        /// List item for the location picker; the combo box shows Location through ToString.
        /// </summary>
        private struct _LocationStruct
        {
            public int LocationID;
            public string Location;
            public override string ToString()
            {
                return Location.ToString();
            }
        }
        /// <summary>
        /// Opens the location editor modally, then rebuilds the list so new locations appear. The
        /// rebuild resets the selection to NONE, so a location chosen earlier must be chosen again.
        /// </summary>
        private void btnAddNewLocation_Click(object sender, System.EventArgs e)
        {
            frmAddEditLocations frm = new frmAddEditLocations();
            frm.ShowDialog();
            PopulateLocations();
        }

        /// <summary>
        /// Validates every input before writing anything, then writes the Sessions row, works out
        /// each checked day's start and end, and rewrites that session's SessionInfo rows and
        /// weekly exception blocks. Any exception not caught on the way is shown in a message box
        /// and stops the save at that point.
        /// </summary>
        private void btnSaveAndExit_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // The cast relies on every item in cbxLocation being a _LocationStruct, which
                // PopulateLocations ensures.
                _LocationStruct location = (_LocationStruct)cbxLocation.SelectedItem;
                if (location.LocationID == 0)
                {
                    System.Windows.Forms.MessageBox.Show("You must select a location");
                    return;
                }
                string name = txtAppointmentName.Text;
                // Single quotes are doubled for the SQL literal before the length test, so the
                // test counts the escaped text.
                name = name.Replace("'", "''");
                if (name == null || name.Length < 2)
                {
                    System.Windows.Forms.MessageBox.Show("You must enter a name for this appointment");
                    return;
                }
                int duration = 0;
                try
                {
                    // Convert.ToInt32 throws on empty text or text that is not a whole number, and
                    // that is reported as a missing duration.
                    duration = System.Convert.ToInt32(txtDuration.Text);
                }
                catch (System.Exception)
                {
                    System.Windows.Forms.MessageBox.Show("You must enter a duration in minutes");
                    return;
                }
                int totalTime;
                // A total time that does not parse falls back to the duration, so an empty box
                // saves a total time equal to the duration.
                try
                {
                    totalTime = System.Convert.ToInt32(txtTotalTime.Text);
                }
                catch (System.Exception)
                {
                    totalTime = duration;
                }
                // e.g. duration 30 with total 45 passes; duration 30 with total 20 is refused.
                if (totalTime < duration)
                {
                    System.Windows.Forms.MessageBox.Show("The total time blocked must be equal to or greater than the duration");
                    return;
                }
                // Refused before any write, so a saved session always gets at least one
                // SessionInfo row.
                if (!cbxMonday.Checked && !cbxTuesday.Checked && !cbxWednesday.Checked && !cbxThursday.Checked && !cbxFriday.Checked && !cbxSaturday.Checked && !cbxSunday.Checked)
                {
                    System.Windows.Forms.MessageBox.Show("You must select at least one day for this appointment");
                    return;
                }
                // Each checked day's end must come after its start, with the hours counted as in
                // the loop further down. This is checked before anything is written, so a refused
                // save leaves the session and its availability rows as they were.
                System.Windows.Forms.CheckBox[] dayChecks = { cbxSunday, cbxMonday, cbxTuesday, cbxWednesday, cbxThursday, cbxFriday, cbxSaturday };
                // Rows follow DayOfWeek order, Sunday first, to match dayChecks; columns 0–2 are
                // the start hour, minute and AM/PM, and columns 3–5 the same for the end.
                System.Windows.Forms.ComboBox[,] dayTimes = {
                    { cbxStartTimeHourSunday, cbxStartTimeMinutesSunday, cbxStartTimeAmPmSunday, cbxEndTimeHourSunday, cbxEndTimeMinutesSunday, cbxEndTimeAmPmSunday },
                    { cbxStartTimeHourMonday, cbxStartTimeMinutesMonday, cbxStartTimeAmPmMonday, cbxEndTimeHourMonday, cbxEndTimeMinutesMonday, cbxEndTimeAmPmMonday },
                    { cbxStartTimeHourTuesday, cbxStartTimeMinutesTuesday, cbxStartTimeAmPmTuesday, cbxEndTimeHourTuesday, cbxEndTimeMinutesTuesday, cbxEndTimeAmPmTuesday },
                    { cbxStartTimeHourWednesday, cbxStartTimeMinutesWednesday, cbxStartTimeAmPmWednesday, cbxEndTimeHourWednesday, cbxEndTimeMinutesWednesday, cbxEndTimeAmPmWednesday },
                    { cbxStartTimeHourThursday, cbxStartTimeMinutesThursday, cbxStartTimeAmPmThursday, cbxEndTimeHourThursday, cbxEndTimeMinutesThursday, cbxEndTimeAmPmThursday },
                    { cbxStartTimeHourFriday, cbxStartTimeMinutesFriday, cbxStartTimeAmPmFriday, cbxEndTimeHourFriday, cbxEndTimeMinutesFriday, cbxEndTimeAmPmFriday },
                    { cbxStartTimeHourSaturday, cbxStartTimeMinutesSaturday, cbxStartTimeAmPmSaturday, cbxEndTimeHourSaturday, cbxEndTimeMinutesSaturday, cbxEndTimeAmPmSaturday } };
                for (int x = 0; x <= 6; x++)
                {
                    if (dayChecks[x].Checked == false)
                        continue;
                    // A start of 12 counts as hour 0 and PM adds 12; an end of 12 stays 12 and PM
                    // adds 12 to the other hours.
                    int startHours = (dayTimes[x, 0].SelectedIndex + 1) % 12 + (dayTimes[x, 2].SelectedIndex > 0 ? 12 : 0);
                    // e.g. an end of 12 PM: index 11 gives 12 and the PM branch skips it, leaving
                    // 12; an end of 5 PM: index 4 gives 5, plus 12 makes 17.
                    int endHours = dayTimes[x, 3].SelectedIndex + 1;
                    if (dayTimes[x, 5].SelectedIndex > 0 && endHours != 12)
                        endHours += 12;
                    // Times compare as hours * 100 + minutes: a start of 11:45 AM is 1145 and an
                    // end of 1:00 PM is 1300, so that day passes; equal times are refused as well.
                    if (endHours * 100 + dayTimes[x, 4].SelectedIndex * 5 <= startHours * 100 + dayTimes[x, 1].SelectedIndex * 5)
                    {
                        // Casting the index to System.DayOfWeek gives the day name, e.g. x = 1
                        // shows MONDAY.
                        System.Windows.Forms.MessageBox.Show("The end time must be greater than the start time for " + ((System.DayOfWeek)x).ToString().ToUpperInvariant());
                        return;
                    }
                }
                // The employee's id and name are written even for the "Not Applicable" entry, as 0
                // and that text.
                _EmployeeStruct emp = (_EmployeeStruct)cbxEmployees.SelectedItem;
                if (_SessionID == 0)
                {
                    sb.Remove(0, sb.Length);
                    // SessionType and Deleted are written as 0, and Description holds the
                    // employee's display name.
                    sb.Append("Insert Into Sessions (SessionName,SessionType,LocationID,Duration,TotalTime,Description,EmployeeID,Deleted) VALUES('");
                    sb.Append(name);
                    sb.Append("',0,");
                    sb.Append(location.LocationID);
                    sb.Append(",");
                    sb.Append(duration);
                    sb.Append(",");
                    sb.Append(totalTime);
                    sb.Append(",'");
                    sb.Append(emp.employeeName.Replace("'", "''"));
                    sb.Append("',");
                    sb.Append(emp.employeeID);
                    sb.Append(",0)");
                    // The result is taken as a count of affected rows; zero or less stops the save
                    // with nothing else written.
                    if (CSUtilities.IssueNonQuery(sb.ToString()) <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("There was an error creating this session");
                        return;
                    }
                    // The new session's id is taken as the highest SessionID in the table after
                    // the insert, and the later SessionInfo and exception rows are keyed by it.
                    System.Data.DataSet ds = CSUtilities.GetDataSet("highest sessionID", "Select MAX(SessionID) From Sessions");
                    if (ds != null)
                    {
                        _SessionID = (int)ds.Tables[0].Rows[0][0];
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("There was an error creating this session");
                        return;
                    }
                }
                else
                {
                    // On edit, the old SessionInfo rows are cleared before the Sessions update;
                    // the results of both statements are not checked.
                    sb.Append("Delete From SessionInfo WHERE SessionID = ");
                    sb.Append(_SessionID);
                    CSUtilities.IssueNonQuery(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Update Sessions Set SessionName = '");
                    sb.Append(name);
                    sb.Append("',LocationID = ");
                    sb.Append(location.LocationID);
                    sb.Append(",Duration = ");
                    sb.Append(duration);
                    sb.Append(",TotalTime = ");
                    sb.Append(totalTime);
                    sb.Append(",Description = '");
                    sb.Append(emp.employeeName.Replace("'", "''"));
                    sb.Append("',EmployeeID = ");
                    sb.Append(emp.employeeID);
                    sb.Append(" WHERE SessionID = ");
                    sb.Append(_SessionID);
                    CSUtilities.IssueNonQuery(sb.ToString());
                }
                // Holds the name of the current day for the message at the end of the loop body.
                string day = "";
                int startTimeSunday = 0;
                int startTimeMonday = 0;
                int startTimeTuesday = 0;
                int startTimeWednesday = 0;
                int startTimeThursday = 0;
                int startTimeFriday = 0;
                int startTimeSaturday = 0;
                int endTimeSunday = 0;
                int endTimeMonday = 0;
                int endTimeTuesday = 0;
                int endTimeWednesday = 0;
                int endTimeThursday = 0;
                int endTimeFriday = 0;
                int endTimeSaturday = 0;
                // Starts at 235900 so that any checked day's start, at most 235500 (11:55 PM),
                // replaces it; latestEndTime starts at 0 for the same reason in the other
                // direction.
                int earliestStartTime = 235900;
                int latestEndTime = 0;
                // Reads each checked day's picker indexes. Unchecked days are skipped with
                // continue, so their start and end variables stay 0 and play no part in the
                // earliest and latest values.
                for (int x = 0; x <= 6; x++)
                {
                    int startMinutes = 0;
                    int startHours = 0;
                    int startAmPm = 0;
                    int endMinutes = 0;
                    int endHours = 0;
                    int endAmPm = 0;
                    // Day numbers follow System.DayOfWeek, Sunday 0, and are the values written to
                    // the DayOfWeek columns.
                    if (x == 1)
                    {
                        if (cbxMonday.Checked == false)
                            continue;
                        startHours = cbxStartTimeHourMonday.SelectedIndex;
                        startMinutes = cbxStartTimeMinutesMonday.SelectedIndex;
                        startAmPm = cbxStartTimeAmPmMonday.SelectedIndex;
                        endHours = cbxEndTimeHourMonday.SelectedIndex;
                        endMinutes = cbxEndTimeMinutesMonday.SelectedIndex;
                        endAmPm = cbxEndTimeAmPmMonday.SelectedIndex;
                        day = "MONDAY";

                    }
                    if (x == 2)
                    {
                        if (cbxTuesday.Checked == false)
                            continue;
                        startHours = cbxStartTimeHourTuesday.SelectedIndex;
                        startMinutes = cbxStartTimeMinutesTuesday.SelectedIndex;
                        startAmPm = cbxStartTimeAmPmTuesday.SelectedIndex;
                        endHours = cbxEndTimeHourTuesday.SelectedIndex;
                        endMinutes = cbxEndTimeMinutesTuesday.SelectedIndex;
                        endAmPm = cbxEndTimeAmPmTuesday.SelectedIndex;
                        day = "TUESDAY";

                    }
                    if (x == 3)
                    {
                        if (cbxWednesday.Checked == false)
                            continue;
                        startHours = cbxStartTimeHourWednesday.SelectedIndex;
                        startMinutes = cbxStartTimeMinutesWednesday.SelectedIndex;
                        startAmPm = cbxStartTimeAmPmWednesday.SelectedIndex;
                        endHours = cbxEndTimeHourWednesday.SelectedIndex;
                        endMinutes = cbxEndTimeMinutesWednesday.SelectedIndex;
                        endAmPm = cbxEndTimeAmPmWednesday.SelectedIndex;
                        day = "WEDNESDAY";

                    }
                    if (x == 4)
                    {
                        if (cbxThursday.Checked == false)
                            continue;

                        startHours = cbxStartTimeHourThursday.SelectedIndex;
                        startMinutes = cbxStartTimeMinutesThursday.SelectedIndex;
                        startAmPm = cbxStartTimeAmPmThursday.SelectedIndex;
                        endHours = cbxEndTimeHourThursday.SelectedIndex;
                        endMinutes = cbxEndTimeMinutesThursday.SelectedIndex;
                        endAmPm = cbxEndTimeAmPmThursday.SelectedIndex;
                        day = "THURSDAY";

                    }
                    if (x == 5)
                    {
                        if (cbxFriday.Checked == false)
                            continue;

                        startHours = cbxStartTimeHourFriday.SelectedIndex;
                        startMinutes = cbxStartTimeMinutesFriday.SelectedIndex;
                        startAmPm = cbxStartTimeAmPmFriday.SelectedIndex;
                        endHours = cbxEndTimeHourFriday.SelectedIndex;
                        endMinutes = cbxEndTimeMinutesFriday.SelectedIndex;
                        endAmPm = cbxEndTimeAmPmFriday.SelectedIndex;
                        day = "FRIDAY";

                    }
                    if (x == 6)
                    {
                        if (cbxSaturday.Checked == false)
                            continue;
                        startHours = cbxStartTimeHourSaturday.SelectedIndex;
                        startMinutes = cbxStartTimeMinutesSaturday.SelectedIndex;
                        startAmPm = cbxStartTimeAmPmSaturday.SelectedIndex;
                        endHours = cbxEndTimeHourSaturday.SelectedIndex;
                        endMinutes = cbxEndTimeMinutesSaturday.SelectedIndex;
                        endAmPm = cbxEndTimeAmPmSaturday.SelectedIndex;
                        day = "SATURDAY";

                    }
                    if (x == 0)
                    {
                        if (cbxSunday.Checked == false)
                            continue;

                        startHours = cbxStartTimeHourSunday.SelectedIndex;
                        startMinutes = cbxStartTimeMinutesSunday.SelectedIndex;
                        startAmPm = cbxStartTimeAmPmSunday.SelectedIndex;
                        endHours = cbxEndTimeHourSunday.SelectedIndex;
                        endMinutes = cbxEndTimeMinutesSunday.SelectedIndex;
                        endAmPm = cbxEndTimeAmPmSunday.SelectedIndex;
                        day = "SUNDAY";

                    }

                    // Converts indexes to values: the minute index times 5 and the hour index plus
                    // 1. PM adds 12 unless the hour is 12; for AM only 12 changes, to 0, so 12:15
                    // AM gives hour 0 and minutes 15.
                    startMinutes *= 5;
                    startHours += 1;
                    if (startAmPm > 0)
                    {
                        if (startHours != 12)
                            startHours += 12;
                    }
                    else
                    {
                        if (startHours == 12)
                            startHours -= 12;
                    }
                    // e.g. 2:30 PM: hour 14 and minutes 30 give 140000 + 3000 = 143000, the format
                    // PopulateThisSession decodes.
                    int startTime = startHours * 10000;
                    startTime += startMinutes * 100;
                    endMinutes *= 5;
                    endHours += 1;
                    // The end has no AM branch, so 12 AM and 12 PM both end at hour 12 and are
                    // stored as 120000.
                    if (endAmPm > 0)
                    {
                        if (endHours != 12)
                            endHours += 12;
                    }

                    int endTime = endHours * 10000;
                    endTime += endMinutes * 100;
                    // Tracks the widest span over all checked days; the inserts below block each
                    // day out to this span.
                    if (startTime < earliestStartTime)
                        earliestStartTime = startTime;
                    if (endTime > latestEndTime)
                        latestEndTime = endTime;
                    switch (x)
                    {

                        case 1:
                            startTimeMonday = startTime;
                            endTimeMonday = endTime;
                            break;
                        case 2:
                            startTimeTuesday = startTime;
                            endTimeTuesday = endTime;
                            break;
                        case 3:
                            startTimeWednesday = startTime;
                            endTimeWednesday = endTime;
                            break;
                        case 4:
                            startTimeThursday = startTime;
                            endTimeThursday = endTime;
                            break;
                        case 5:
                            startTimeFriday = startTime;
                            endTimeFriday = endTime;
                            break;
                        case 6:
                            startTimeSaturday = startTime;
                            endTimeSaturday = endTime;
                            break;
                        case 0:
                            startTimeSunday = startTime;
                            endTimeSunday = endTime;
                            break;
                    }
                    // A day like this has already been refused by the check before the session
                    // row was written, so the save does not return here.
                    if (endTime <= startTime)
                    {
                        string msg = "The end time must be greater than the start time for ";
                        msg += day;
                        System.Windows.Forms.MessageBox.Show(msg);
                        return;
                    }
                }
                // Any SessionInfo rows and weekly "Not Available" blocks (ExceptionDate 0) for this
                // session are cleared before inserting one row per checked day and its blocks, so
                // each day and block appears at most once. Dated exceptions stay. On edit, the
                // first SessionInfo delete has already run.
                CSUtilities.IssueNonQuery("Delete From SessionInfo WHERE SessionID = " + _SessionID.ToString());
                CSUtilities.IssueNonQuery("Delete From SessionScheduleException WHERE SessionID = ? AND ExceptionDate = 0", _SessionID);
                System.Text.StringBuilder sb2 = new System.Text.StringBuilder();

                // Each checked day gets its availability row, plus blocks from the earliest start
                // to its own start and from its own end to the latest end. e.g. Monday 9:00–17:00
                // and Tuesday 10:00–15:00 give earliest 090000 and latest 170000, so Monday gets
                // no blocks and Tuesday gets 090000–100000 and 150000–170000.
                if (cbxMonday.Checked)
                {
                    InsertSessionInfo(1, startTimeMonday, endTimeMonday);
                    if (earliestStartTime < startTimeMonday)
                    {
                        InsertExceptions(1, earliestStartTime, startTimeMonday);
                    }
                    if (latestEndTime > endTimeMonday)
                    {
                        InsertExceptions(1, endTimeMonday, latestEndTime);
                    }
                }
                if (cbxTuesday.Checked)
                {
                    InsertSessionInfo(2, startTimeTuesday, endTimeTuesday);
                    if (earliestStartTime < startTimeTuesday)
                        InsertExceptions(2, earliestStartTime, startTimeTuesday);
                    if (latestEndTime > endTimeTuesday)
                        InsertExceptions(2, endTimeTuesday, latestEndTime);
                }
                if (cbxWednesday.Checked)
                {
                    InsertSessionInfo(3, startTimeWednesday, endTimeWednesday);
                    if (earliestStartTime < startTimeWednesday)
                        InsertExceptions(3, earliestStartTime, startTimeWednesday);
                    if (latestEndTime > endTimeWednesday)
                        InsertExceptions(3, endTimeWednesday, latestEndTime);
                }
                if (cbxThursday.Checked)
                {
                    InsertSessionInfo(4, startTimeThursday, endTimeThursday);
                    if (earliestStartTime < startTimeThursday)
                        InsertExceptions(4, earliestStartTime, startTimeThursday);
                    if (latestEndTime > endTimeThursday)
                        InsertExceptions(4, endTimeThursday, latestEndTime);
                }
                if (cbxFriday.Checked)
                {
                    InsertSessionInfo(5, startTimeFriday, endTimeFriday);
                    if (earliestStartTime < startTimeFriday)
                        InsertExceptions(5, earliestStartTime, startTimeFriday);
                    if (latestEndTime > endTimeFriday)
                        InsertExceptions(5, endTimeFriday, latestEndTime);
                }
                if (cbxSaturday.Checked)
                {
                    InsertSessionInfo(6, startTimeSaturday, endTimeSaturday);
                    if (earliestStartTime < startTimeSaturday)
                        InsertExceptions(6, earliestStartTime, startTimeSaturday);
                    if (latestEndTime > endTimeSaturday)
                        InsertExceptions(6, endTimeSaturday, latestEndTime);
                }
                if (cbxSunday.Checked)
                {
                    InsertSessionInfo(0, startTimeSunday, endTimeSunday);
                    if (earliestStartTime < startTimeSunday)
                        InsertExceptions(0, earliestStartTime, startTimeSunday);
                    if (latestEndTime > endTimeSunday)
                        InsertExceptions(0, endTimeSunday, latestEndTime);
                }
                // _SessionID now names a saved row, so the exceptions dialog can open; the form
                // stays open after saving.
                btnAddEditExceptions.Enabled = true;
                System.Windows.Forms.MessageBox.Show("This session has been updated");
            }
            catch (System.Exception ex)
            {
                // Catches any failure from the reads, casts and queries above that was not handled
                // locally; whatever was written before the failure stays written.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Writes one availability row for the current _SessionID, so it must be called after that
        /// id is set. Its own catch shows a failure and returns, so the save goes on with the next
        /// day and still reports success.
        /// </summary>
        private void InsertSessionInfo(int dayOfWeek, int startTime, int endTime)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append("Insert into SessionInfo (SessionID,DayOfWeek,StartTime,EndTime) VALUES(");
				sb.Append(_SessionID);
				sb.Append(",");
				sb.Append(dayOfWeek);
				sb.Append(",");
				sb.Append(startTime);
				sb.Append(",");
				sb.Append(endTime);
				sb.Append(")");
				CSUtilities.IssueNonQuery(sb.ToString());
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Opens the dialog modally with the current id, which is non-zero whenever this button is
		/// enabled.
		/// </summary>
		private void btnAddEditExceptions_Click(object sender, System.EventArgs e)
		{
			frmAddEditScheduleExceptions frm = new frmAddEditScheduleExceptions(_SessionID);
			frm.ShowDialog();
		}
		/// <summary>
		/// Writes one weekly block labelled 'Not Available' for the given day, in DayOfWeek
		/// numbering, between two times in hours * 10000 + minutes * 100 form. There is no catch
		/// here, so a failure reaches the save handler's catch and stops the remaining inserts.
		/// </summary>
		private void InsertExceptions(int day,int startTime,int endTime)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Insert into SessionScheduleException (SessionID, ExceptionDate,DayOfWeek, StartTime, EndTime,Description) VALUES(");
			sb.Append(_SessionID);
			sb.Append(",");
			sb.Append("0");//ExceptionDate
			sb.Append(",");
			sb.Append(day);//Day Of Week
			sb.Append(",");
			sb.Append(startTime);
			sb.Append(",");
			sb.Append(endTime);
			sb.Append(",");
			sb.Append("'Not Available'");
			sb.Append(")");
			CSUtilities.IssueNonQuery(sb.ToString());
		}

		/// <summary>
		/// Soft-deletes the session by setting Deleted = 1 on its Sessions row. Future bookings
		/// that are still scheduled are marked deleted first, but only if the user confirms;
		/// answering No leaves every row unchanged. The form stays open afterwards.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// This looks for scheduled bookings dated on or after today, the ones the cancel update
			// below targets. Both queries use the same date value from CSUtilities.GetDate.
			sb.Append("Select * from SessionScheduleAssigned WHERE SessionID = ");
			sb.Append(_SessionID);
			sb.Append(" AND SessionDate >= ");
			sb.Append(CSUtilities.GetDate(System.DateTime.Now));
			sb.Append(" AND Status = ");
			sb.Append((int)SessionStatus.Scheduled);
			System.Data.DataSet ds = CSUtilities.GetDataSet("has sessions",sb.ToString());
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				// Answering No returns before the session row is touched.
				if(System.Windows.Forms.MessageBox.Show("There are members scheduled for this session, continue to delete?","DELETE SESSION",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				{
					sb.Remove(0,sb.Length);
					sb.Append("Update SessionScheduleAssigned Set Status = ");
					// Only bookings dated today or later with Scheduled status change; earlier
					// rows and rows with another status keep their status.
					sb.Append((int)SessionStatus.Deleted);
					sb.Append(" Where SessionDate >= ");
					sb.Append(CSUtilities.GetDate(System.DateTime.Now));
					sb.Append(" AND Status = ");
					sb.Append((int)SessionStatus.Scheduled);
					sb.Append(" AND SessionID = ");
					sb.Append(_SessionID);
					CSUtilities.IssueNonQuery(sb.ToString());
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Session deletion cancelled");
					return;
				}
			}
			sb.Remove(0,sb.Length);
			// Runs whether or not any scheduled bookings were found.
			sb.Append("Update Sessions Set Deleted = 1 where SessionID = ");
			sb.Append(_SessionID);
			CSUtilities.IssueNonQuery(sb.ToString());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are released only on explicit disposal; the base call then
			// completes the form's own disposal.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.txtAppointmentName = new System.Windows.Forms.TextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.cbxLocation = new System.Windows.Forms.ComboBox();
            this.lblAvailableStartingAt = new System.Windows.Forms.Label();
            this.cbxStartTimeHourMonday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeAmPmMonday = new System.Windows.Forms.ComboBox();
            this.btnAddNewLocation = new ElreRia.CSButton();
            this.btnSaveAndExit = new ElreRia.CSButton();
            this.btnCancel = new ElreRia.CSButton();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.cbxEndTimeHourMonday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeAmPmMonday = new System.Windows.Forms.ComboBox();
            this.lblDuration = new System.Windows.Forms.Label();
            this.txtDuration = new System.Windows.Forms.TextBox();
            this.lblTotalTime = new System.Windows.Forms.Label();
            this.txtTotalTime = new System.Windows.Forms.TextBox();
            this.cbxSunday = new System.Windows.Forms.CheckBox();
            this.cbxSaturday = new System.Windows.Forms.CheckBox();
            this.cbxFriday = new System.Windows.Forms.CheckBox();
            this.cbxThursday = new System.Windows.Forms.CheckBox();
            this.cbxWednesday = new System.Windows.Forms.CheckBox();
            this.cbxTuesday = new System.Windows.Forms.CheckBox();
            this.cbxMonday = new System.Windows.Forms.CheckBox();
            this.btnAddEditExceptions = new ElreRia.CSButton();
            this.cbxEmployees = new System.Windows.Forms.ComboBox();
            this.lblEmployee = new System.Windows.Forms.Label();
            this.cbxStartTimeMinutesMonday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeMinutesMonday = new System.Windows.Forms.ComboBox();
            this.btnDelete = new ElreRia.CSButton();
            this.cbxEndTimeMinutesTuesday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeMinutesTuesday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeAmPmTuesday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeHourTuesday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeAmPmTuesday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeHourTuesday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeMinutesWednesday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeMinutesWednesday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeAmPmWednesday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeHourWednesday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeAmPmWednesday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeHourWednesday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeMinutesThursday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeMinutesThursday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeAmPmThursday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeHourThursday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeAmPmThursday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeHourThursday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeMinutesFriday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeMinutesFriday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeAmPmFriday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeHourFriday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeAmPmFriday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeHourFriday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeMinutesSaturday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeMinutesSaturday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeAmPmSaturday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeHourSaturday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeAmPmSaturday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeHourSaturday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeMinutesSunday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeMinutesSunday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeAmPmSunday = new System.Windows.Forms.ComboBox();
            this.cbxEndTimeHourSunday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeAmPmSunday = new System.Windows.Forms.ComboBox();
            this.cbxStartTimeHourSunday = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(262, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name Of Session";
            // 
            // txtAppointmentName
            // 
            this.txtAppointmentName.Location = new System.Drawing.Point(167, 23);
            this.txtAppointmentName.Name = "txtAppointmentName";
            this.txtAppointmentName.Size = new System.Drawing.Size(323, 22);
            this.txtAppointmentName.TabIndex = 0;
            this.txtAppointmentName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(295, 47);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(67, 16);
            this.lblLocation.TabIndex = 2;
            this.lblLocation.Text = "Location";
            // 
            // cbxLocation
            // 
            this.cbxLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLocation.FormattingEnabled = true;
            this.cbxLocation.Location = new System.Drawing.Point(172, 66);
            this.cbxLocation.Name = "cbxLocation";
            this.cbxLocation.Size = new System.Drawing.Size(318, 24);
            this.cbxLocation.TabIndex = 1;
            // 
            // lblAvailableStartingAt
            // 
            this.lblAvailableStartingAt.AutoSize = true;
            this.lblAvailableStartingAt.Location = new System.Drawing.Point(141, 186);
            this.lblAvailableStartingAt.Name = "lblAvailableStartingAt";
            this.lblAvailableStartingAt.Size = new System.Drawing.Size(149, 16);
            this.lblAvailableStartingAt.TabIndex = 6;
            this.lblAvailableStartingAt.Text = "Available Starting At";
            // 
            // cbxStartTimeHourMonday
            // 
            this.cbxStartTimeHourMonday.FormattingEnabled = true;
            this.cbxStartTimeHourMonday.Location = new System.Drawing.Point(115, 212);
            this.cbxStartTimeHourMonday.Name = "cbxStartTimeHourMonday";
            this.cbxStartTimeHourMonday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeHourMonday.TabIndex = 5;
            // 
            // cbxStartTimeAmPmMonday
            // 
            this.cbxStartTimeAmPmMonday.FormattingEnabled = true;
            this.cbxStartTimeAmPmMonday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxStartTimeAmPmMonday.Location = new System.Drawing.Point(261, 212);
            this.cbxStartTimeAmPmMonday.Name = "cbxStartTimeAmPmMonday";
            this.cbxStartTimeAmPmMonday.Size = new System.Drawing.Size(60, 24);
            this.cbxStartTimeAmPmMonday.TabIndex = 7;
            // 
            // btnAddNewLocation
            // 
            this.btnAddNewLocation.Location = new System.Drawing.Point(234, 92);
            this.btnAddNewLocation.Name = "btnAddNewLocation";
            this.btnAddNewLocation.Size = new System.Drawing.Size(188, 37);
            this.btnAddNewLocation.TabIndex = 2;
            this.btnAddNewLocation.Text = "Add New Location";
            this.btnAddNewLocation.UseVisualStyleBackColor = true;
            this.btnAddNewLocation.Click += new System.EventHandler(this.btnAddNewLocation_Click);
            // 
            // btnSaveAndExit
            // 
            this.btnSaveAndExit.Location = new System.Drawing.Point(8, 611);
            this.btnSaveAndExit.Name = "btnSaveAndExit";
            this.btnSaveAndExit.Size = new System.Drawing.Size(153, 52);
            this.btnSaveAndExit.TabIndex = 57;
            this.btnSaveAndExit.Text = "Save";
            this.btnSaveAndExit.UseVisualStyleBackColor = true;
            this.btnSaveAndExit.Click += new System.EventHandler(this.btnSaveAndExit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(485, 611);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(153, 52);
            this.btnCancel.TabIndex = 60;
            this.btnCancel.Text = "Cancel / Done";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.Location = new System.Drawing.Point(403, 188);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(144, 16);
            this.lblEndTime.TabIndex = 12;
            this.lblEndTime.Text = "Available Ending At";
            // 
            // cbxEndTimeHourMonday
            // 
            this.cbxEndTimeHourMonday.FormattingEnabled = true;
            this.cbxEndTimeHourMonday.Location = new System.Drawing.Point(373, 212);
            this.cbxEndTimeHourMonday.Name = "cbxEndTimeHourMonday";
            this.cbxEndTimeHourMonday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeHourMonday.TabIndex = 8;
            // 
            // cbxEndTimeAmPmMonday
            // 
            this.cbxEndTimeAmPmMonday.FormattingEnabled = true;
            this.cbxEndTimeAmPmMonday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxEndTimeAmPmMonday.Location = new System.Drawing.Point(518, 212);
            this.cbxEndTimeAmPmMonday.Name = "cbxEndTimeAmPmMonday";
            this.cbxEndTimeAmPmMonday.Size = new System.Drawing.Size(60, 24);
            this.cbxEndTimeAmPmMonday.TabIndex = 10;
            // 
            // lblDuration
            // 
            this.lblDuration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDuration.Location = new System.Drawing.Point(11, 563);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(225, 40);
            this.lblDuration.TabIndex = 53;
            this.lblDuration.Text = "Duration of session (minutes)";
            this.lblDuration.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDuration
            // 
            this.txtDuration.Location = new System.Drawing.Point(246, 571);
            this.txtDuration.Name = "txtDuration";
            this.txtDuration.Size = new System.Drawing.Size(55, 22);
            this.txtDuration.TabIndex = 54;
            // 
            // lblTotalTime
            // 
            this.lblTotalTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTotalTime.Location = new System.Drawing.Point(332, 562);
            this.lblTotalTime.Name = "lblTotalTime";
            this.lblTotalTime.Size = new System.Drawing.Size(225, 40);
            this.lblTotalTime.TabIndex = 55;
            this.lblTotalTime.Text = "Total time to block location (minutes)";
            this.lblTotalTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTotalTime
            // 
            this.txtTotalTime.Location = new System.Drawing.Point(567, 571);
            this.txtTotalTime.Name = "txtTotalTime";
            this.txtTotalTime.Size = new System.Drawing.Size(55, 22);
            this.txtTotalTime.TabIndex = 56;
            // 
            // cbxSunday
            // 
            this.cbxSunday.AutoSize = true;
            this.cbxSunday.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxSunday.Location = new System.Drawing.Point(16, 495);
            this.cbxSunday.Name = "cbxSunday";
            this.cbxSunday.Size = new System.Drawing.Size(73, 19);
            this.cbxSunday.TabIndex = 46;
            this.cbxSunday.Text = "Sunday";
            this.cbxSunday.UseVisualStyleBackColor = true;
            // 
            // cbxSaturday
            // 
            this.cbxSaturday.AutoSize = true;
            this.cbxSaturday.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxSaturday.Location = new System.Drawing.Point(16, 448);
            this.cbxSaturday.Name = "cbxSaturday";
            this.cbxSaturday.Size = new System.Drawing.Size(82, 19);
            this.cbxSaturday.TabIndex = 39;
            this.cbxSaturday.Text = "Saturday";
            this.cbxSaturday.UseVisualStyleBackColor = true;
            // 
            // cbxFriday
            // 
            this.cbxFriday.AutoSize = true;
            this.cbxFriday.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxFriday.Location = new System.Drawing.Point(16, 400);
            this.cbxFriday.Name = "cbxFriday";
            this.cbxFriday.Size = new System.Drawing.Size(65, 19);
            this.cbxFriday.TabIndex = 32;
            this.cbxFriday.Text = "Friday";
            this.cbxFriday.UseVisualStyleBackColor = true;
            // 
            // cbxThursday
            // 
            this.cbxThursday.AutoSize = true;
            this.cbxThursday.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxThursday.Location = new System.Drawing.Point(16, 353);
            this.cbxThursday.Name = "cbxThursday";
            this.cbxThursday.Size = new System.Drawing.Size(84, 19);
            this.cbxThursday.TabIndex = 25;
            this.cbxThursday.Text = "Thursday";
            this.cbxThursday.UseVisualStyleBackColor = true;
            // 
            // cbxWednesday
            // 
            this.cbxWednesday.AutoSize = true;
            this.cbxWednesday.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxWednesday.Location = new System.Drawing.Point(16, 308);
            this.cbxWednesday.Name = "cbxWednesday";
            this.cbxWednesday.Size = new System.Drawing.Size(99, 19);
            this.cbxWednesday.TabIndex = 18;
            this.cbxWednesday.Text = "Wednesday";
            this.cbxWednesday.UseVisualStyleBackColor = true;
            // 
            // cbxTuesday
            // 
            this.cbxTuesday.AutoSize = true;
            this.cbxTuesday.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxTuesday.Location = new System.Drawing.Point(16, 260);
            this.cbxTuesday.Name = "cbxTuesday";
            this.cbxTuesday.Size = new System.Drawing.Size(79, 19);
            this.cbxTuesday.TabIndex = 11;
            this.cbxTuesday.Text = "Tuesday";
            this.cbxTuesday.UseVisualStyleBackColor = true;
            // 
            // cbxMonday
            // 
            this.cbxMonday.AutoSize = true;
            this.cbxMonday.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxMonday.Location = new System.Drawing.Point(16, 214);
            this.cbxMonday.Name = "cbxMonday";
            this.cbxMonday.Size = new System.Drawing.Size(76, 19);
            this.cbxMonday.TabIndex = 4;
            this.cbxMonday.Text = "Monday";
            this.cbxMonday.UseVisualStyleBackColor = true;
            // 
            // btnAddEditExceptions
            // 
            this.btnAddEditExceptions.Location = new System.Drawing.Point(167, 611);
            this.btnAddEditExceptions.Name = "btnAddEditExceptions";
            this.btnAddEditExceptions.Size = new System.Drawing.Size(153, 52);
            this.btnAddEditExceptions.TabIndex = 58;
            this.btnAddEditExceptions.Text = "Add/Edit Exceptions";
            this.btnAddEditExceptions.UseVisualStyleBackColor = true;
            this.btnAddEditExceptions.Click += new System.EventHandler(this.btnAddEditExceptions_Click);
            // 
            // cbxEmployees
            // 
            this.cbxEmployees.FormattingEnabled = true;
            this.cbxEmployees.Location = new System.Drawing.Point(165, 154);
            this.cbxEmployees.Name = "cbxEmployees";
            this.cbxEmployees.Size = new System.Drawing.Size(327, 24);
            this.cbxEmployees.TabIndex = 3;
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.Location = new System.Drawing.Point(284, 134);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(89, 16);
            this.lblEmployee.TabIndex = 27;
            this.lblEmployee.Text = "EMPLOYEE";
            // 
            // cbxStartTimeMinutesMonday
            // 
            this.cbxStartTimeMinutesMonday.FormattingEnabled = true;
            this.cbxStartTimeMinutesMonday.Location = new System.Drawing.Point(187, 212);
            this.cbxStartTimeMinutesMonday.Name = "cbxStartTimeMinutesMonday";
            this.cbxStartTimeMinutesMonday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeMinutesMonday.TabIndex = 6;
            // 
            // cbxEndTimeMinutesMonday
            // 
            this.cbxEndTimeMinutesMonday.FormattingEnabled = true;
            this.cbxEndTimeMinutesMonday.Location = new System.Drawing.Point(445, 211);
            this.cbxEndTimeMinutesMonday.Name = "cbxEndTimeMinutesMonday";
            this.cbxEndTimeMinutesMonday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeMinutesMonday.TabIndex = 9;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(326, 611);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(153, 52);
            this.btnDelete.TabIndex = 59;
            this.btnDelete.Text = "Delete Session";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // cbxEndTimeMinutesTuesday
            // 
            this.cbxEndTimeMinutesTuesday.FormattingEnabled = true;
            this.cbxEndTimeMinutesTuesday.Location = new System.Drawing.Point(446, 256);
            this.cbxEndTimeMinutesTuesday.Name = "cbxEndTimeMinutesTuesday";
            this.cbxEndTimeMinutesTuesday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeMinutesTuesday.TabIndex = 16;
            // 
            // cbxStartTimeMinutesTuesday
            // 
            this.cbxStartTimeMinutesTuesday.FormattingEnabled = true;
            this.cbxStartTimeMinutesTuesday.Location = new System.Drawing.Point(187, 255);
            this.cbxStartTimeMinutesTuesday.Name = "cbxStartTimeMinutesTuesday";
            this.cbxStartTimeMinutesTuesday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeMinutesTuesday.TabIndex = 13;
            // 
            // cbxEndTimeAmPmTuesday
            // 
            this.cbxEndTimeAmPmTuesday.FormattingEnabled = true;
            this.cbxEndTimeAmPmTuesday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxEndTimeAmPmTuesday.Location = new System.Drawing.Point(518, 257);
            this.cbxEndTimeAmPmTuesday.Name = "cbxEndTimeAmPmTuesday";
            this.cbxEndTimeAmPmTuesday.Size = new System.Drawing.Size(60, 24);
            this.cbxEndTimeAmPmTuesday.TabIndex = 17;
            // 
            // cbxEndTimeHourTuesday
            // 
            this.cbxEndTimeHourTuesday.FormattingEnabled = true;
            this.cbxEndTimeHourTuesday.Location = new System.Drawing.Point(373, 256);
            this.cbxEndTimeHourTuesday.Name = "cbxEndTimeHourTuesday";
            this.cbxEndTimeHourTuesday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeHourTuesday.TabIndex = 15;
            // 
            // cbxStartTimeAmPmTuesday
            // 
            this.cbxStartTimeAmPmTuesday.FormattingEnabled = true;
            this.cbxStartTimeAmPmTuesday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxStartTimeAmPmTuesday.Location = new System.Drawing.Point(261, 257);
            this.cbxStartTimeAmPmTuesday.Name = "cbxStartTimeAmPmTuesday";
            this.cbxStartTimeAmPmTuesday.Size = new System.Drawing.Size(60, 24);
            this.cbxStartTimeAmPmTuesday.TabIndex = 14;
            // 
            // cbxStartTimeHourTuesday
            // 
            this.cbxStartTimeHourTuesday.FormattingEnabled = true;
            this.cbxStartTimeHourTuesday.Location = new System.Drawing.Point(115, 258);
            this.cbxStartTimeHourTuesday.Name = "cbxStartTimeHourTuesday";
            this.cbxStartTimeHourTuesday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeHourTuesday.TabIndex = 12;
            // 
            // cbxEndTimeMinutesWednesday
            // 
            this.cbxEndTimeMinutesWednesday.FormattingEnabled = true;
            this.cbxEndTimeMinutesWednesday.Location = new System.Drawing.Point(446, 303);
            this.cbxEndTimeMinutesWednesday.Name = "cbxEndTimeMinutesWednesday";
            this.cbxEndTimeMinutesWednesday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeMinutesWednesday.TabIndex = 23;
            // 
            // cbxStartTimeMinutesWednesday
            // 
            this.cbxStartTimeMinutesWednesday.FormattingEnabled = true;
            this.cbxStartTimeMinutesWednesday.Location = new System.Drawing.Point(187, 302);
            this.cbxStartTimeMinutesWednesday.Name = "cbxStartTimeMinutesWednesday";
            this.cbxStartTimeMinutesWednesday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeMinutesWednesday.TabIndex = 20;
            // 
            // cbxEndTimeAmPmWednesday
            // 
            this.cbxEndTimeAmPmWednesday.FormattingEnabled = true;
            this.cbxEndTimeAmPmWednesday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxEndTimeAmPmWednesday.Location = new System.Drawing.Point(518, 303);
            this.cbxEndTimeAmPmWednesday.Name = "cbxEndTimeAmPmWednesday";
            this.cbxEndTimeAmPmWednesday.Size = new System.Drawing.Size(60, 24);
            this.cbxEndTimeAmPmWednesday.TabIndex = 24;
            // 
            // cbxEndTimeHourWednesday
            // 
            this.cbxEndTimeHourWednesday.FormattingEnabled = true;
            this.cbxEndTimeHourWednesday.Location = new System.Drawing.Point(373, 302);
            this.cbxEndTimeHourWednesday.Name = "cbxEndTimeHourWednesday";
            this.cbxEndTimeHourWednesday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeHourWednesday.TabIndex = 22;
            // 
            // cbxStartTimeAmPmWednesday
            // 
            this.cbxStartTimeAmPmWednesday.FormattingEnabled = true;
            this.cbxStartTimeAmPmWednesday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxStartTimeAmPmWednesday.Location = new System.Drawing.Point(261, 302);
            this.cbxStartTimeAmPmWednesday.Name = "cbxStartTimeAmPmWednesday";
            this.cbxStartTimeAmPmWednesday.Size = new System.Drawing.Size(60, 24);
            this.cbxStartTimeAmPmWednesday.TabIndex = 21;
            // 
            // cbxStartTimeHourWednesday
            // 
            this.cbxStartTimeHourWednesday.FormattingEnabled = true;
            this.cbxStartTimeHourWednesday.Location = new System.Drawing.Point(115, 304);
            this.cbxStartTimeHourWednesday.Name = "cbxStartTimeHourWednesday";
            this.cbxStartTimeHourWednesday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeHourWednesday.TabIndex = 19;
            // 
            // cbxEndTimeMinutesThursday
            // 
            this.cbxEndTimeMinutesThursday.FormattingEnabled = true;
            this.cbxEndTimeMinutesThursday.Location = new System.Drawing.Point(446, 349);
            this.cbxEndTimeMinutesThursday.Name = "cbxEndTimeMinutesThursday";
            this.cbxEndTimeMinutesThursday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeMinutesThursday.TabIndex = 30;
            // 
            // cbxStartTimeMinutesThursday
            // 
            this.cbxStartTimeMinutesThursday.FormattingEnabled = true;
            this.cbxStartTimeMinutesThursday.Location = new System.Drawing.Point(187, 348);
            this.cbxStartTimeMinutesThursday.Name = "cbxStartTimeMinutesThursday";
            this.cbxStartTimeMinutesThursday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeMinutesThursday.TabIndex = 27;
            // 
            // cbxEndTimeAmPmThursday
            // 
            this.cbxEndTimeAmPmThursday.FormattingEnabled = true;
            this.cbxEndTimeAmPmThursday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxEndTimeAmPmThursday.Location = new System.Drawing.Point(518, 349);
            this.cbxEndTimeAmPmThursday.Name = "cbxEndTimeAmPmThursday";
            this.cbxEndTimeAmPmThursday.Size = new System.Drawing.Size(60, 24);
            this.cbxEndTimeAmPmThursday.TabIndex = 31;
            // 
            // cbxEndTimeHourThursday
            // 
            this.cbxEndTimeHourThursday.FormattingEnabled = true;
            this.cbxEndTimeHourThursday.Location = new System.Drawing.Point(373, 349);
            this.cbxEndTimeHourThursday.Name = "cbxEndTimeHourThursday";
            this.cbxEndTimeHourThursday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeHourThursday.TabIndex = 29;
            // 
            // cbxStartTimeAmPmThursday
            // 
            this.cbxStartTimeAmPmThursday.FormattingEnabled = true;
            this.cbxStartTimeAmPmThursday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxStartTimeAmPmThursday.Location = new System.Drawing.Point(261, 349);
            this.cbxStartTimeAmPmThursday.Name = "cbxStartTimeAmPmThursday";
            this.cbxStartTimeAmPmThursday.Size = new System.Drawing.Size(60, 24);
            this.cbxStartTimeAmPmThursday.TabIndex = 28;
            // 
            // cbxStartTimeHourThursday
            // 
            this.cbxStartTimeHourThursday.FormattingEnabled = true;
            this.cbxStartTimeHourThursday.Location = new System.Drawing.Point(115, 349);
            this.cbxStartTimeHourThursday.Name = "cbxStartTimeHourThursday";
            this.cbxStartTimeHourThursday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeHourThursday.TabIndex = 26;
            // 
            // cbxEndTimeMinutesFriday
            // 
            this.cbxEndTimeMinutesFriday.FormattingEnabled = true;
            this.cbxEndTimeMinutesFriday.Location = new System.Drawing.Point(446, 398);
            this.cbxEndTimeMinutesFriday.Name = "cbxEndTimeMinutesFriday";
            this.cbxEndTimeMinutesFriday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeMinutesFriday.TabIndex = 37;
            // 
            // cbxStartTimeMinutesFriday
            // 
            this.cbxStartTimeMinutesFriday.FormattingEnabled = true;
            this.cbxStartTimeMinutesFriday.Location = new System.Drawing.Point(187, 398);
            this.cbxStartTimeMinutesFriday.Name = "cbxStartTimeMinutesFriday";
            this.cbxStartTimeMinutesFriday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeMinutesFriday.TabIndex = 34;
            // 
            // cbxEndTimeAmPmFriday
            // 
            this.cbxEndTimeAmPmFriday.FormattingEnabled = true;
            this.cbxEndTimeAmPmFriday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxEndTimeAmPmFriday.Location = new System.Drawing.Point(518, 398);
            this.cbxEndTimeAmPmFriday.Name = "cbxEndTimeAmPmFriday";
            this.cbxEndTimeAmPmFriday.Size = new System.Drawing.Size(60, 24);
            this.cbxEndTimeAmPmFriday.TabIndex = 38;
            // 
            // cbxEndTimeHourFriday
            // 
            this.cbxEndTimeHourFriday.FormattingEnabled = true;
            this.cbxEndTimeHourFriday.Location = new System.Drawing.Point(373, 398);
            this.cbxEndTimeHourFriday.Name = "cbxEndTimeHourFriday";
            this.cbxEndTimeHourFriday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeHourFriday.TabIndex = 36;
            // 
            // cbxStartTimeAmPmFriday
            // 
            this.cbxStartTimeAmPmFriday.FormattingEnabled = true;
            this.cbxStartTimeAmPmFriday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxStartTimeAmPmFriday.Location = new System.Drawing.Point(261, 398);
            this.cbxStartTimeAmPmFriday.Name = "cbxStartTimeAmPmFriday";
            this.cbxStartTimeAmPmFriday.Size = new System.Drawing.Size(60, 24);
            this.cbxStartTimeAmPmFriday.TabIndex = 35;
            // 
            // cbxStartTimeHourFriday
            // 
            this.cbxStartTimeHourFriday.FormattingEnabled = true;
            this.cbxStartTimeHourFriday.Location = new System.Drawing.Point(115, 398);
            this.cbxStartTimeHourFriday.Name = "cbxStartTimeHourFriday";
            this.cbxStartTimeHourFriday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeHourFriday.TabIndex = 33;
            // 
            // cbxEndTimeMinutesSaturday
            // 
            this.cbxEndTimeMinutesSaturday.FormattingEnabled = true;
            this.cbxEndTimeMinutesSaturday.Location = new System.Drawing.Point(447, 443);
            this.cbxEndTimeMinutesSaturday.Name = "cbxEndTimeMinutesSaturday";
            this.cbxEndTimeMinutesSaturday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeMinutesSaturday.TabIndex = 44;
            // 
            // cbxStartTimeMinutesSaturday
            // 
            this.cbxStartTimeMinutesSaturday.FormattingEnabled = true;
            this.cbxStartTimeMinutesSaturday.Location = new System.Drawing.Point(187, 443);
            this.cbxStartTimeMinutesSaturday.Name = "cbxStartTimeMinutesSaturday";
            this.cbxStartTimeMinutesSaturday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeMinutesSaturday.TabIndex = 41;
            // 
            // cbxEndTimeAmPmSaturday
            // 
            this.cbxEndTimeAmPmSaturday.FormattingEnabled = true;
            this.cbxEndTimeAmPmSaturday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxEndTimeAmPmSaturday.Location = new System.Drawing.Point(518, 443);
            this.cbxEndTimeAmPmSaturday.Name = "cbxEndTimeAmPmSaturday";
            this.cbxEndTimeAmPmSaturday.Size = new System.Drawing.Size(60, 24);
            this.cbxEndTimeAmPmSaturday.TabIndex = 45;
            // 
            // cbxEndTimeHourSaturday
            // 
            this.cbxEndTimeHourSaturday.FormattingEnabled = true;
            this.cbxEndTimeHourSaturday.Location = new System.Drawing.Point(373, 443);
            this.cbxEndTimeHourSaturday.Name = "cbxEndTimeHourSaturday";
            this.cbxEndTimeHourSaturday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeHourSaturday.TabIndex = 43;
            // 
            // cbxStartTimeAmPmSaturday
            // 
            this.cbxStartTimeAmPmSaturday.FormattingEnabled = true;
            this.cbxStartTimeAmPmSaturday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxStartTimeAmPmSaturday.Location = new System.Drawing.Point(261, 443);
            this.cbxStartTimeAmPmSaturday.Name = "cbxStartTimeAmPmSaturday";
            this.cbxStartTimeAmPmSaturday.Size = new System.Drawing.Size(60, 24);
            this.cbxStartTimeAmPmSaturday.TabIndex = 42;
            // 
            // cbxStartTimeHourSaturday
            // 
            this.cbxStartTimeHourSaturday.FormattingEnabled = true;
            this.cbxStartTimeHourSaturday.Location = new System.Drawing.Point(115, 443);
            this.cbxStartTimeHourSaturday.Name = "cbxStartTimeHourSaturday";
            this.cbxStartTimeHourSaturday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeHourSaturday.TabIndex = 40;
            // 
            // cbxEndTimeMinutesSunday
            // 
            this.cbxEndTimeMinutesSunday.FormattingEnabled = true;
            this.cbxEndTimeMinutesSunday.Location = new System.Drawing.Point(446, 491);
            this.cbxEndTimeMinutesSunday.Name = "cbxEndTimeMinutesSunday";
            this.cbxEndTimeMinutesSunday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeMinutesSunday.TabIndex = 51;
            // 
            // cbxStartTimeMinutesSunday
            // 
            this.cbxStartTimeMinutesSunday.FormattingEnabled = true;
            this.cbxStartTimeMinutesSunday.Location = new System.Drawing.Point(187, 490);
            this.cbxStartTimeMinutesSunday.Name = "cbxStartTimeMinutesSunday";
            this.cbxStartTimeMinutesSunday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeMinutesSunday.TabIndex = 48;
            // 
            // cbxEndTimeAmPmSunday
            // 
            this.cbxEndTimeAmPmSunday.FormattingEnabled = true;
            this.cbxEndTimeAmPmSunday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxEndTimeAmPmSunday.Location = new System.Drawing.Point(518, 491);
            this.cbxEndTimeAmPmSunday.Name = "cbxEndTimeAmPmSunday";
            this.cbxEndTimeAmPmSunday.Size = new System.Drawing.Size(60, 24);
            this.cbxEndTimeAmPmSunday.TabIndex = 52;
            // 
            // cbxEndTimeHourSunday
            // 
            this.cbxEndTimeHourSunday.FormattingEnabled = true;
            this.cbxEndTimeHourSunday.Location = new System.Drawing.Point(373, 491);
            this.cbxEndTimeHourSunday.Name = "cbxEndTimeHourSunday";
            this.cbxEndTimeHourSunday.Size = new System.Drawing.Size(65, 24);
            this.cbxEndTimeHourSunday.TabIndex = 50;
            // 
            // cbxStartTimeAmPmSunday
            // 
            this.cbxStartTimeAmPmSunday.FormattingEnabled = true;
            this.cbxStartTimeAmPmSunday.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbxStartTimeAmPmSunday.Location = new System.Drawing.Point(261, 491);
            this.cbxStartTimeAmPmSunday.Name = "cbxStartTimeAmPmSunday";
            this.cbxStartTimeAmPmSunday.Size = new System.Drawing.Size(60, 24);
            this.cbxStartTimeAmPmSunday.TabIndex = 49;
            // 
            // cbxStartTimeHourSunday
            // 
            this.cbxStartTimeHourSunday.FormattingEnabled = true;
            this.cbxStartTimeHourSunday.Location = new System.Drawing.Point(115, 491);
            this.cbxStartTimeHourSunday.Name = "cbxStartTimeHourSunday";
            this.cbxStartTimeHourSunday.Size = new System.Drawing.Size(65, 24);
            this.cbxStartTimeHourSunday.TabIndex = 47;
            // 
            // frmConfigureAppointments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(657, 676);
            this.ControlBox = false;
            this.Controls.Add(this.cbxEndTimeMinutesSunday);
            this.Controls.Add(this.cbxStartTimeMinutesSunday);
            this.Controls.Add(this.cbxEndTimeAmPmSunday);
            this.Controls.Add(this.cbxEndTimeHourSunday);
            this.Controls.Add(this.cbxStartTimeAmPmSunday);
            this.Controls.Add(this.cbxStartTimeHourSunday);
            this.Controls.Add(this.cbxEndTimeMinutesSaturday);
            this.Controls.Add(this.cbxStartTimeMinutesSaturday);
            this.Controls.Add(this.cbxEndTimeAmPmSaturday);
            this.Controls.Add(this.cbxEndTimeHourSaturday);
            this.Controls.Add(this.cbxStartTimeAmPmSaturday);
            this.Controls.Add(this.cbxStartTimeHourSaturday);
            this.Controls.Add(this.cbxEndTimeMinutesFriday);
            this.Controls.Add(this.cbxStartTimeMinutesFriday);
            this.Controls.Add(this.cbxEndTimeAmPmFriday);
            this.Controls.Add(this.cbxEndTimeHourFriday);
            this.Controls.Add(this.cbxStartTimeAmPmFriday);
            this.Controls.Add(this.cbxStartTimeHourFriday);
            this.Controls.Add(this.cbxEndTimeMinutesThursday);
            this.Controls.Add(this.cbxStartTimeMinutesThursday);
            this.Controls.Add(this.cbxEndTimeAmPmThursday);
            this.Controls.Add(this.cbxEndTimeHourThursday);
            this.Controls.Add(this.cbxStartTimeAmPmThursday);
            this.Controls.Add(this.cbxStartTimeHourThursday);
            this.Controls.Add(this.cbxEndTimeMinutesWednesday);
            this.Controls.Add(this.cbxStartTimeMinutesWednesday);
            this.Controls.Add(this.cbxEndTimeAmPmWednesday);
            this.Controls.Add(this.cbxEndTimeHourWednesday);
            this.Controls.Add(this.cbxStartTimeAmPmWednesday);
            this.Controls.Add(this.cbxStartTimeHourWednesday);
            this.Controls.Add(this.cbxEndTimeMinutesTuesday);
            this.Controls.Add(this.cbxStartTimeMinutesTuesday);
            this.Controls.Add(this.cbxEndTimeAmPmTuesday);
            this.Controls.Add(this.cbxEndTimeHourTuesday);
            this.Controls.Add(this.cbxStartTimeAmPmTuesday);
            this.Controls.Add(this.cbxStartTimeHourTuesday);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.cbxSunday);
            this.Controls.Add(this.cbxEndTimeMinutesMonday);
            this.Controls.Add(this.cbxSaturday);
            this.Controls.Add(this.cbxStartTimeMinutesMonday);
            this.Controls.Add(this.cbxFriday);
            this.Controls.Add(this.lblEmployee);
            this.Controls.Add(this.cbxThursday);
            this.Controls.Add(this.cbxEmployees);
            this.Controls.Add(this.cbxWednesday);
            this.Controls.Add(this.btnAddEditExceptions);
            this.Controls.Add(this.cbxTuesday);
            this.Controls.Add(this.cbxMonday);
            this.Controls.Add(this.txtTotalTime);
            this.Controls.Add(this.lblTotalTime);
            this.Controls.Add(this.txtDuration);
            this.Controls.Add(this.lblDuration);
            this.Controls.Add(this.cbxEndTimeAmPmMonday);
            this.Controls.Add(this.cbxEndTimeHourMonday);
            this.Controls.Add(this.lblEndTime);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveAndExit);
            this.Controls.Add(this.btnAddNewLocation);
            this.Controls.Add(this.cbxStartTimeAmPmMonday);
            this.Controls.Add(this.cbxStartTimeHourMonday);
            this.Controls.Add(this.lblAvailableStartingAt);
            this.Controls.Add(this.cbxLocation);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtAppointmentName);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmConfigureAppointments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configure Appointments";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
