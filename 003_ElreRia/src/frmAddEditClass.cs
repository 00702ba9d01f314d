/*
 * Lets the user create or edit one class record: its name, location, maximum members, and, through
 * other dialogs, its locations and schedule dates. The constructor fills the location list and,
 * when given a non-zero class ID, loads that class's fields. Saving inserts or updates the Class
 * table with SQL built from the inputs; a new row's ID is then read back so that date editing can
 * start. Deleting can first cancel registered members, then flags the class as deleted and records
 * this in a static flag that callers read after the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ElreRia
{
    public partial class frmAddEditClass : Form
    {
        /// <summary>
        /// Combo box item that pairs a location ID with its displayed name; ID 0 is the "NONE"
        /// entry, which saving rejects.
        /// </summary>
        private struct _LocationStruct
        {
            public int LocationID;
            public string Location;
            public override string ToString()
            {
                // The combo box shows each item through ToString, so the list displays the
                // location name.
                return Location.ToString();
            }
        }

        int _ClassID;
        /// <summary>
        /// Static, so it can still be read through DeletedClass after the form is gone; the
        /// constructor resets it to false, so it reflects only the most recently opened form.
        /// </summary>
        static bool _DeletedClass;
        public static bool DeletedClass
        {
            get { return _DeletedClass; }
        }

        public frmAddEditClass(int classID)
        {
            InitializeComponent();
            // Runs before PopulateThisClass, because loading a class selects its location among
            // items that must already be in the list.
            PopulateLocations();
            _ClassID = classID;
            // Dates need a stored ClassID; the button is enabled again once a class is loaded or
            // saved.
            btnAddEditDates.Enabled = false;
            if (_ClassID != 0)
                PopulateThisClass();
            _DeletedClass = false;
            
        }

        private void PopulateLocations()
        {
            // Clearing first lets this be called again after locations are added, without
            // duplicating entries.
            cbxLocation.Items.Clear();
            _LocationStruct locationStruct = new _LocationStruct();
            locationStruct.Location = "NONE";
            locationStruct.LocationID = 0;
            cbxLocation.Items.Add(locationStruct);
            string stmt = "SELECT * FROM Locations WHERE ClubID = ";
            stmt += CSGlobals.ClubID.ToString();
            DataSet theseLocations = CSUtilities.GetDataSet("locations", stmt);
            if (theseLocations != null && theseLocations.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < theseLocations.Tables[0].Rows.Count; i++)
                {
                    string theseLocation = theseLocations.Tables[0].Rows[i]["Location"].ToString();
                    _LocationStruct thisLocationStruct = new _LocationStruct();
                    thisLocationStruct.Location = theseLocation;
                    // The direct cast needs LocationID to come back as a 32-bit integer.
                    thisLocationStruct.LocationID = (int)theseLocations.Tables[0].Rows[i]["LocationID"];
                    cbxLocation.Items.Add(thisLocationStruct);
                }
            }
            // Index 0 is always the "NONE" entry added above, so each refill resets the selection
            // to no location.
            cbxLocation.SelectedIndex = 0;
        }

        private void btnAddLocation_Click(object sender, EventArgs e)
        {
            frmAddEditLocations frmAddEditLocations = new frmAddEditLocations();
            frmAddEditLocations.ShowDialog();
            // Reloads the list so a location added in the dialog appears; the current selection
            // returns to "NONE".
            PopulateLocations();
        }

        private void PopulateThisClass()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Select * from Class where ClassID = ");
            sb.Append(_ClassID);
            DataSet dsClass = CSUtilities.GetDataSet("this class", sb.ToString());
            if(dsClass != null && dsClass.Tables[0].Rows.Count > 0)
            {
                this.txtClassName.Text = dsClass.Tables[0].Rows[0]["ClassName"].ToString();
                // The class's LocationID is used to look up the location's name, because the combo
                // box is set by its displayed text, not by ID.
                string locationID = dsClass.Tables[0].Rows[0]["LocationID"].ToString();
                string stmt = "Select * From Locations Where LocationID = ";
                stmt += locationID;
                DataSet locationDS = CSUtilities.GetDataSet("location", stmt);
                if(locationDS != null && locationDS.Tables[0].Rows.Count > 0)
                {
                    CSUtilities.SetComboBoxTo(locationDS.Tables[0].Rows[0]["Location"].ToString(), cbxLocation);
                }
                txtMaxMembers.Text = dsClass.Tables[0].Rows[0]["MaxCount"].ToString();
                btnAddEditDates.Enabled = true;
                
            }
        }

  

        private void btnSave_Click(object sender, EventArgs e)
        {
            _LocationStruct locationStruct = (_LocationStruct)cbxLocation.SelectedItem;
            if (locationStruct.LocationID == 0)
            {
                MessageBox.Show("You must enter a location");
                return;
            }
            string className = txtClassName.Text;
            // Doubling apostrophes lets the name sit inside the single-quoted SQL literal. The
            // length check below runs on the doubled text, so a single "'" counts as two
            // characters and passes.
            className = className.Replace("'", "''");
            if(className == "" || className == null || className.Length < 2)
            {
                MessageBox.Show("You must enter a name for this class");
                return;
            }
            int maxMembers = 0;
            try
            {
                // Empty or non-numeric text, or a value outside the int range, throws and is
                // reported. Negative numbers are accepted.
                maxMembers = Convert.ToInt32(txtMaxMembers.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Max Members must be a number");
                return;
            }
            
            StringBuilder sbStmt = new StringBuilder();
            if (_ClassID == 0)  //This is new
            {
                sbStmt.Append("Insert Into Class (ClassName,MaxCount,MaxInstructor,LocationID,Description,Deleted) VALUES('");
                sbStmt.Append(className);
                sbStmt.Append("',");
                sbStmt.Append(maxMembers);
                // MaxInstructor is always stored as 2, and Description receives the class name.
                sbStmt.Append(",2,");
                sbStmt.Append(locationStruct.LocationID);
                sbStmt.Append(",'");
                sbStmt.Append(className);
                sbStmt.Append("',0)");
                CSUtilities.IssueNonQuery(sbStmt.ToString());
                // The new row's ID is taken to be the highest ClassID in the table, i.e. the first
                // row when sorted descending.
                DataSet ds = CSUtilities.GetDataSet("class ID", "Select * from Class ORDER BY ClassID Desc");
                if(ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    _ClassID = (int)ds.Tables[0].Rows[0]["ClassID"];
                }
                MessageBox.Show("Class Has Been Saved");
            }
            else //This is an edit
            {
                sbStmt.Append("Update Class Set ClassName = '");
                sbStmt.Append(className);
                sbStmt.Append("',MaxCount = ");
                sbStmt.Append(maxMembers);
                sbStmt.Append(",LocationID = ");
                sbStmt.Append(locationStruct.LocationID);
                sbStmt.Append(" WHERE ClassID = ");
                sbStmt.Append(_ClassID);
                CSUtilities.IssueNonQuery(sbStmt.ToString());
                MessageBox.Show("Class has been updated");
            }
            btnAddEditDates.Enabled = true;
        }

        private void btnAddEditDates_Click(object sender, EventArgs e)
        {
            // Rows in EmployeeHasClass with ClassID 0 are deleted before the schedule dialog opens
            // and again after it closes, so none are left over from either session.
            CSUtilities.IssueNonQuery("Delete from EmployeeHasClass Where ClassID = 0");
            frmAddEditClassSchedule f = new frmAddEditClassSchedule(_ClassID);
            // The schedule dialog is given the text box contents, which may differ from the saved
            // name if it was edited without saving.
            f.Description = txtClassName.Text;
            f.ShowDialog();
            CSUtilities.IssueNonQuery("Delete from EmployeeHasClass Where ClassID = 0");
        }

        private void btnDeleteClass_Click(object sender, EventArgs e)
        {
            StringBuilder sbStmt = new StringBuilder();
            sbStmt.Append("Select * from ClassList WHERE ClassID = ");
            sbStmt.Append(_ClassID);
            sbStmt.Append(" And Status = ");
            sbStmt.Append((int)CSEnum.ClassListStatus.Registered);
            DataSet dsMembers = CSUtilities.GetDataSet("class members", sbStmt.ToString());
            // Only rows with Registered status count. Answering No here does not stop the
            // deletion; the next prompt still appears.
            if(dsMembers != null && dsMembers.Tables[0].Rows.Count > 0)
            {
                if(MessageBox.Show("There are members that are signed up for this class, do you want to cancel all members that are registered?", "DELETE CLASS?",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    string stmt = "Update ClassList Set Status = ";
                    stmt += (int)CSEnum.ClassListStatus.Cancelled;
                    stmt += " WHERE ClassID = ";
                    stmt += _ClassID;
                    stmt += " AND Status = ";
                    stmt += (int)CSEnum.ClassListStatus.Registered;
                    CSUtilities.IssueNonQuery(stmt);
                }
            }
            // If the user answers No here after cancelling members, those cancellations remain in
            // effect.
            if (MessageBox.Show("Are you sure you want to delete this class?", "Delete Class", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            StringBuilder now = new StringBuilder();
            // The class row is kept and only marked with Deleted = 1.
            now.Append("Update Class Set Deleted = 1 WHERE ClassID = ");
            now.Append(_ClassID);
            CSUtilities.IssueNonQuery(now.ToString());
            MessageBox.Show("This Class has been removed");
            _DeletedClass = true;
            Close();
        }
    }
}
