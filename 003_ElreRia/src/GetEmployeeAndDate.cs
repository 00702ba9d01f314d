/*
 * Modal picker for one non-deleted employee, or the all-employees entry, plus a date scope; the
 * choices are read back through read-only properties. The constructor fills the combo box and
 * presets the From date. OK, Today and Yesterday all close the form with DialogResult.OK, and each
 * click copies the selected entry's ID into _EmployeeID. Today and Yesterday also set both pickers
 * to a single day and clear All Dates. An ID of -1 means no specific employee.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace ElreRia
{
    public partial class GetEmployeeAndDate : System.Windows.Forms.Form
    {

        public GetEmployeeAndDate()
        {
            InitializeComponent();
            PopulateEmployees();
            SetDates();
        }

        /// <summary>
        /// This is the combo box item, displayed through ToString. Because it is a struct, each
        /// Items.Add stores a boxed copy, so PopulateEmployees can reuse one variable for every
        /// row. All three strings must be non-null, since ToString reads their Length.
        /// </summary>
        private struct EmployeeInfoEntry
        {
            public int EmployeeID;
            public string FirstName;
            public string LastName;
            public string EmployeeNumber;
            public override string ToString()
            {
                string Result = "";
                // With no last name, the text falls back to the first name alone, so placeholders
                // show without a comma. For example, LastName Smith, FirstName Ann and
                // EmployeeNumber 12 give "Smith, Ann (12)".
                if (this.LastName.Length > 0)
                {
                    Result = this.LastName + ", " + this.FirstName;
                }
                else
                    if (this.FirstName.Length > 0)
                {
                    Result = this.FirstName;
                }
                else
                    Result = "No Name???";
                if (this.EmployeeNumber.Length > 0)
                {
                    Result = Result + " (" + this.EmployeeNumber + ")";
                }

                return Result;

            }
        }

        /// <summary>
        /// Stays -1 until OK, Today or Yesterday is clicked; -1 is also the ID carried by the All
        /// Employees entry and the placeholders.
        /// </summary>
        private int _EmployeeID = -1;


        private void PopulateEmployees()
        {
            DataSet dsEmp = null;
            string SelClause;

            SelClause = "Select EmployeeID, FirstName, LastName, EmployeeNumber from Employee Where Deleted = 0 order by LastName ASC, FirstName ASC";

            EmployeeInfoEntry EmpEntry;
            EmpEntry = new EmployeeInfoEntry();

            try
            {
                dsEmp = CSUtilities.GetDataSet("Employees", SelClause);
                // With zero rows, one selected placeholder with ID -1 keeps the box from being
                // empty.
                if (dsEmp.Tables[0].Rows.Count == 0)
                {
                    EmpEntry.EmployeeNumber = "";
                    EmpEntry.FirstName = "No employees in database";
                    EmpEntry.LastName = "";
                    EmpEntry.EmployeeID = -1;
                    cbxEmployees.Items.Add(EmpEntry);
                    cbxEmployees.SelectedIndex = 0;
                }
                else
                {
                    // The All Employees entry is added only for two or more rows. With exactly one
                    // row, that employee is the only item, and index 0 below selects it.
                    if (dsEmp.Tables[0].Rows.Count > 1)
                    {
                        EmpEntry.EmployeeNumber = "";
                        EmpEntry.FirstName = "All Employees";
                        EmpEntry.LastName = "";
                        EmpEntry.EmployeeID = -1;
                        cbxEmployees.Items.Add(EmpEntry);
                    }
                    for (int i = 0; i < dsEmp.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = dsEmp.Tables[0].Rows[i];
                        EmpEntry.EmployeeID = (int)dr["EmployeeID"];
                        EmpEntry.FirstName = (string)dr["FirstName"];
                        EmpEntry.LastName = (string)dr["LastName"];
                        EmpEntry.EmployeeNumber = (string)dr["EmployeeNumber"]; ;
                        cbxEmployees.Items.Add(EmpEntry);
                    }
                    cbxEmployees.SelectedIndex = 0;
                }
            }
            catch (Exception E)
            {
                // The list keeps whatever entries were added before the failure; an empty list
                // gets a single -1 placeholder so there is always a selected entry.
                MessageBox.Show(E.Message);
                if (cbxEmployees.Items.Count == 0)
                {
                    EmpEntry.EmployeeNumber = "";
                    EmpEntry.FirstName = "No employees loaded";
                    EmpEntry.LastName = "";
                    EmpEntry.EmployeeID = -1;
                    cbxEmployees.Items.Add(EmpEntry);
                }
                // The block above guarantees at least one item, so index 0 exists.
                if (cbxEmployees.SelectedIndex < 0)
                {
                    cbxEmployees.SelectedIndex = 0;
                }
            }
            finally
            {
                // The DataSet is disposed on every path; the combo box keeps only its own struct
                // copies.
                if (dsEmp != null)
                {
                    dsEmp.Dispose();
                }
            }
        }

        private void SetDates()
        {
            // DateTo keeps the picker's default. AddMonths clamps to the last valid day, so 31
            // March gives 28 or 29 February.
            DateTime Today = DateTime.Now;
            DateTime PrevMonth = Today.AddMonths(-1);
            DateFrom.Value = PrevMonth;
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            EmployeeInfoEntry EmpEntry;
            // Every path in PopulateEmployees selects an item, so this unboxing has one to read.
            EmpEntry = (EmployeeInfoEntry)cbxEmployees.SelectedItem;
            _EmployeeID = EmpEntry.EmployeeID;
        }

        public int EmployeeID
        {
            get { return _EmployeeID; }
        }
        /// <summary>
        /// Both dates come straight from the pickers, time of day included, whatever AllDates
        /// reports.
        /// </summary>
        public DateTime FromDate
        {
            get { return this.DateFrom.Value; }
        }
        public DateTime ToDate
        {
            get { return this.DateTo.Value; }
        }
        public bool AllDates
        {
            get { return this.optAllDates.Checked; }
        }

        /// <summary>
        /// Runs on both check and uncheck, including the programmatic uncheck in the Today and
        /// Yesterday handlers.
        /// </summary>
        private void optAllDates_CheckedChanged(object sender, System.EventArgs e)
        {
            this.grpDateRange.Visible = false;
        }

        private void optDateRange_CheckedChanged(object sender, System.EventArgs e)
        {
            this.grpDateRange.Visible = true;
        }

        private void cmdToday_Click(object sender, System.EventArgs e)
        {
            this.DateFrom.Value = DateTime.Now;
            // Copying DateFrom instead of reading the clock again gives both pickers the same
            // instant.
            this.DateTo.Value = this.DateFrom.Value;
            // AllDates becomes false, so the caller sees the one-day range. The Date Range radio
            // is not checked by this.
            this.optAllDates.Checked = false;
            EmployeeInfoEntry EmpEntry;
            EmpEntry = (EmployeeInfoEntry)cbxEmployees.SelectedItem;
            // This button does not pass through cmdOK_Click, so it captures the ID itself before
            // the form closes.
            _EmployeeID = EmpEntry.EmployeeID;

        }

        private void cmdYesterday_Click(object sender, EventArgs e)
        {
            // The current time is kept: at 09:30 on the 5th, both pickers get 09:30 on the 4th.
            this.DateFrom.Value = DateTime.Now.AddDays(-1);
            this.DateTo.Value = this.DateFrom.Value;
            this.optAllDates.Checked = false;
            EmployeeInfoEntry EmpEntry;
            EmpEntry = (EmployeeInfoEntry)cbxEmployees.SelectedItem;
            _EmployeeID = EmpEntry.EmployeeID;

        }
    }
}
