/*
 * Shows open check-ins for members and guests in one list, and lets the user edit one row's in and
 * out times or close out all of the club's open check-ins at once. Callers set the static ID
 * setters before constructing the form, because the constructor calls PopulateCheckOutTableFromDB
 * at once, and that method reads those statics to choose its queries. Selecting a row loads that
 * record's IDs and integer dates and times into fields. cmdEdit_Click edits those values in a
 * picker, SaveChanges writes them back and zeroes the statics, and the list is then reloaded. The
 * two bulk buttons issue club-wide updates and dispose the form, and Dispose zeroes every static
 * ID so the next instance starts unfiltered.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace ElreRia
{
    public class frmCheckOutUtilityDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListView lstReport;
        private System.Windows.Forms.ColumnHeader colMembersName;
        private System.Windows.Forms.ColumnHeader colDateIn;
        private System.Windows.Forms.ColumnHeader colTimeIn;
        private System.Windows.Forms.ColumnHeader colDateOut;
        private System.Windows.Forms.ColumnHeader colTimeOut;
        private CSButton cmdEdit;
        private CSButton cmdDone;
        private GradientLabel label1;
        private CSButton btnCheckOutAll;
        private CSButton btnAllToCheckin;
        /// <summary>
        /// Indexes into the six-element string array that becomes each ListViewItem; they follow
        /// the order in which InitializeComponent adds the column headers, so MAX_COLUMNS has to
        /// match the number of headers.
        /// </summary>
        private const int NAME_COLUMN = 0;
        private const int DATE_IN_COLUMN = 1;
        private const int TIME_IN_COLUMN = 2;
        private const int DATE_OUT_COLUMN = 3;
        private const int TIME_OUT_COLUMN = 4;
        private const int MEM_OR_GUEST_COLUMN = 5;
        private const int MAX_COLUMNS = 6;
        /// <summary>
        /// Type codes kept in each row's Tag; the selection handler uses them to decide whether the
        /// tagged ID is looked up in Checkin or in GuestCheckin.
        /// </summary>
        private const string IS_MEMBER = "M";
        private const string IS_GUESTS = "G";
        private System.Windows.Forms.ColumnHeader colMemberGuest;

        // Public interfaces
        // Notes:  GuestCheckinID has to be set in addition to _CheckinID
        //           so we know which is the checkout report to display
        private static int _CheckinID = 0;
        /// <summary>
        /// Write-only; a nonzero value limits the guest half of the report to that one GuestCheckin
        /// row. Only Dispose clears it, so it stays in force for every reload while the form is
        /// open.
        /// </summary>
        public static int GuestCheckinID
        {
            set { _GuestCheckinID = value; }
        }

        /// <summary>
        /// Write-only; a nonzero value makes the member query fetch that one Checkin row. The
        /// populate method resets it after building the query, but its row loops and the selection
        /// handler then reuse the same static for the current row.
        /// </summary>
        public static int CheckinID
        {
            set { _CheckinID = value; }
        }

        /// <summary>
        /// Write-only; a nonzero value replaces the member query with that member's open check-ins,
        /// and because it is tested after CheckinID it wins when both are set. It also serves as
        /// the working member ID of the selected row.
        /// </summary>
        public static int MemberID
        {
            set { _MemberID = value; }
        }

        /// <summary>
        /// Write-only; while the form runs it holds the ProspectID of the selected guest row, and
        /// SaveChanges updates GuestCheckin only when this is nonzero and _MemberID is zero.
        /// </summary>
        public static int GuestID
        {
            set { _GuestID = value; }
        }

        private static int _GuestCheckinID = 0;
        private static int _MemberID = 0;
        private static int _GuestID = 0;
        /// <summary>
        /// Date and time of the selected row in the database's integer form, loaded by the
        /// selection handler; cmdEdit_Click seeds the picker from them and SaveChanges writes them
        /// back.
        /// </summary>
        private int _DateIn = 0;
        private int _TimeIn = 0;
        private int _DateOut = 0;
        private int _TimeOut = 0;

        // struct for storing the results from the guest and member checkin lists box
        private struct MemberOrGuest
        {
            /// <summary>
            /// CheckinID for a member row, GuestCheckinID for a guest row; type says which table it
            /// belongs to.
            /// </summary>
            public int checkinID;
            public string type;
        };

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmCheckOutUtilityDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // List all of our checked in customers
            PopulateCheckOutTableFromDB();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Clear of these static varaibles
            _GuestCheckinID = 0;
            _MemberID = 0;
            _CheckinID = 0;
            _GuestID = 0;

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstReport = new System.Windows.Forms.ListView();
            this.colMembersName = new System.Windows.Forms.ColumnHeader();
            this.colDateIn = new System.Windows.Forms.ColumnHeader();
            this.colTimeIn = new System.Windows.Forms.ColumnHeader();
            this.colDateOut = new System.Windows.Forms.ColumnHeader();
            this.colTimeOut = new System.Windows.Forms.ColumnHeader();
            this.cmdEdit = new CSButton();
            this.cmdDone = new CSButton();
            this.label1 = new GradientLabel();
            this.btnCheckOutAll = new CSButton();
            this.btnAllToCheckin = new CSButton();
            this.colMemberGuest = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lstReport
            // 
            this.lstReport.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{
                                                                                        this.colMembersName,
                                                                                        this.colDateIn,
                                                                                        this.colTimeIn,
                                                                                        this.colDateOut,
                                                                                        this.colTimeOut,
                                                                                        this.colMemberGuest});
            this.lstReport.FullRowSelect = true;
            this.lstReport.GridLines = true;
            this.lstReport.Location = new System.Drawing.Point(69, 8);
            this.lstReport.MultiSelect = false;
            this.lstReport.Name = "lstReport";
            this.lstReport.Size = new System.Drawing.Size(572, 280);
            this.lstReport.TabIndex = 0;
            this.lstReport.UseCompatibleStateImageBehavior = false;
            this.lstReport.View = System.Windows.Forms.View.Details;
            this.lstReport.SelectedIndexChanged += new System.EventHandler(this.lstReport_SelectedIndexChanged);
            // 
            // colMembersName
            // 
            this.colMembersName.Text = "Member's Name";
            this.colMembersName.Width = 119;
            // 
            // colDateIn
            // 
            this.colDateIn.Text = "Date In";
            this.colDateIn.Width = 85;
            // 
            // colTimeIn
            // 
            this.colTimeIn.Text = "Time In";
            this.colTimeIn.Width = 86;
            // 
            // colDateOut
            // 
            this.colDateOut.Text = "Date Out";
            this.colDateOut.Width = 89;
            // 
            // colTimeOut
            // 
            this.colTimeOut.Text = "TimeOut";
            this.colTimeOut.Width = 79;
            // 
            // cmdEdit
            // 
            this.cmdEdit.Enabled = false;
            this.cmdEdit.Location = new System.Drawing.Point(120, 296);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(240, 42);
            this.cmdEdit.TabIndex = 2;
            this.cmdEdit.Text = "Edit";
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // cmdDone
            // 
            this.cmdDone.Location = new System.Drawing.Point(368, 295);
            this.cmdDone.Name = "cmdDone";
            this.cmdDone.Size = new System.Drawing.Size(240, 43);
            this.cmdDone.TabIndex = 4;
            this.cmdDone.Text = "Done";
            this.cmdDone.Click += new System.EventHandler(this.cmdDone_Click);
            // 
            // label1
            // 
            this.label1.BeginColor = System.Drawing.Color.Yellow;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.DrawGradient = true;
            this.label1.EndColor = System.Drawing.Color.Black;
            this.label1.FlipLabel = true;
            this.label1.FlipText = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 416);
            this.label1.TabIndex = 4;
            this.label1.Text = "Check Out Report";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnCheckOutAll
            // 
            this.btnCheckOutAll.Location = new System.Drawing.Point(120, 344);
            this.btnCheckOutAll.Name = "btnCheckOutAll";
            this.btnCheckOutAll.Size = new System.Drawing.Size(240, 55);
            this.btnCheckOutAll.TabIndex = 5;
            this.btnCheckOutAll.Text = "Set All Checkout To Now";
            this.btnCheckOutAll.Click += new System.EventHandler(this.btnCheckOutAll_Click);
            // 
            // btnAllToCheckin
            // 
            this.btnAllToCheckin.Location = new System.Drawing.Point(368, 344);
            this.btnAllToCheckin.Name = "btnAllToCheckin";
            this.btnAllToCheckin.Size = new System.Drawing.Size(240, 55);
            this.btnAllToCheckin.TabIndex = 6;
            this.btnAllToCheckin.Text = "Set All Checkout To Same As Checkin";
            this.btnAllToCheckin.Click += new System.EventHandler(this.btnAllToCheckin_Click);
            // 
            // colMemberGuest
            // 
            this.colMemberGuest.Text = "Member or Guest";
            this.colMemberGuest.Width = 110;
            // 
            // frmCheckOutUtilityDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(650, 416);
            this.ControlBox = false;
            this.Controls.Add(this.btnAllToCheckin);
            this.Controls.Add(this.btnCheckOutAll);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdDone);
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.lstReport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCheckOutUtilityDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Check Out Report";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the member query from the statics, adds one row per member check-in and then one
        /// per guest check-in, and finally selects the first row. Any exception in the try block is
        /// swallowed, so the list keeps whatever rows were added before the failure.
        /// </summary>
        private void PopulateCheckOutTableFromDB()
        {
            int dateIn, timeIn, dateOut, timeOut;
            dateIn = timeIn = dateOut = timeOut = 0;

            //clean the listView
            if (this.lstReport.Items.Count > 0)
            {
                this.lstReport.Items.Clear();
            }

            DataSet ds = null;
            string strSQL = "Select * FROM Checkin WHERE MemberID <> 0 AND DateOut = 0 AND ClubID = ";
            strSQL += CSGlobals.ClubID.ToString();

            // Default query is the club's open member check-ins; this replaces it with a single
            // row, and the _MemberID test below can replace it again.
            if (_CheckinID != 0)
            {
                strSQL = "Select * FROM Checkin WHERE CheckinID = ";
                strSQL += _CheckinID.ToString();
                // The row loops below set this static again, leaving the last loaded row's ID in
                // it.
                _CheckinID = 0;
            }

            if (_MemberID != 0)
            {
                strSQL = "Select * FROM Checkin WHERE MemberID = ";
                strSQL += _MemberID.ToString();
                strSQL += " AND DateOut = 0";
            }

            try
            {
                ds = CSUtilities.GetDataSet("All Checkins", strSQL);

                // A null result becomes an exception that the empty catch swallows, so no rows are
                // shown and the first-row selection is skipped.
                if (ds == null)
                {
                    throw new Exception("Error Retrieving All Checkins");
                }

                // Buttons are disabled only when there are no member rows, and guest rows
                // re-enable them below. With member rows but no guest rows the enabled states stay
                // as they were, and cmdEdit then follows the selection handler.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    this.cmdEdit.Enabled = false;
                    this.btnAllToCheckin.Enabled = false;
                    this.btnCheckOutAll.Enabled = false;
                }

                string memberName;
                // Reused for every row; all six slots are assigned again before each ListViewItem
                // is built.
                string[] milestoneItem = new string[MAX_COLUMNS];
                string guestName;

                // Do all of the memebers first
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // These statics are overwritten on each row; once the first row is selected at
                    // the end, the selection handler resets and reloads them.
                    _MemberID = (int)ds.Tables[0].Rows[i]["MemberID"];
                    memberName = CSUtilities.GetMembersName(_MemberID);
                    _CheckinID = (int)ds.Tables[0].Rows[i]["CheckinID"];
                    dateIn = (int)ds.Tables[0].Rows[i]["DateIn"];
                    timeIn = (int)ds.Tables[0].Rows[i]["TimeIn"];
                    dateOut = (int)ds.Tables[0].Rows[i]["DateOut"];
                    timeOut = (int)ds.Tables[0].Rows[i]["TimeOut"];

                    milestoneItem[NAME_COLUMN] = memberName;
                    milestoneItem[DATE_IN_COLUMN] = CSUtilities.FormatDate(dateIn.ToString());
                    milestoneItem[TIME_IN_COLUMN] = CSUtilities.FormatTime(timeIn.ToString());
                    milestoneItem[DATE_OUT_COLUMN] = CSUtilities.FormatDate(dateOut.ToString());
                    // A zero time-out (not yet checked out) is shown as the text "0" instead of
                    // going through FormatTime; the date-out column is formatted even when it is
                    // 0.
                    if (timeOut == 0)
                        milestoneItem[TIME_OUT_COLUMN] = "0";
                    else
                        milestoneItem[TIME_OUT_COLUMN] = CSUtilities.FormatTime(timeOut.ToString());
                    milestoneItem[MEM_OR_GUEST_COLUMN] = "Member";

                    MemberOrGuest mg = new MemberOrGuest();
                    mg.checkinID = _CheckinID;
                    mg.type = IS_MEMBER;

                    ListViewItem row = new ListViewItem(milestoneItem);
                    row.Tag = mg;
                    this.lstReport.Items.Add(row);
                }

                // Then do guests
                guestName = "";
                // Guest rows come either from the single check-in in _GuestCheckinID or from all
                // of the club's open guest check-ins; _CheckinID and _MemberID play no part here.
                if (_GuestCheckinID != 0)
                {
                    strSQL = "Select * FROM GuestCheckin WHERE GuestCheckinID = " + _GuestCheckinID;
                }
                else
                {
                    strSQL = "Select * FROM GuestCheckin WHERE DateOut = 0 AND ClubID = ";
                    strSQL += CSGlobals.ClubID.ToString();
                }

                ds = CSUtilities.GetDataSet("All Checkins", strSQL);
                // A null or empty guest result skips guests and leaves the button states from the
                // member step.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    this.cmdEdit.Enabled = true;
                    this.btnAllToCheckin.Enabled = true;
                    this.btnCheckOutAll.Enabled = true;
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        _GuestID = (int)ds.Tables[0].Rows[i]["ProspectID"];
                        // The guest's ProspectID goes to the same name lookup that is used for
                        // members.
                        guestName = CSUtilities.GetMembersName(_GuestID);
                        _CheckinID = (int)ds.Tables[0].Rows[i]["GuestCheckinID"];
                        dateIn = (int)ds.Tables[0].Rows[i]["DateIn"];
                        timeIn = (int)ds.Tables[0].Rows[i]["TimeIn"];
                        dateOut = (int)ds.Tables[0].Rows[i]["DateOut"];
                        timeOut = (int)ds.Tables[0].Rows[i]["TimeOut"];

                        milestoneItem[NAME_COLUMN] = guestName;
                        milestoneItem[DATE_IN_COLUMN] = CSUtilities.FormatDate(dateIn.ToString());
                        milestoneItem[TIME_IN_COLUMN] = CSUtilities.FormatTime(timeIn.ToString());
                        milestoneItem[DATE_OUT_COLUMN] = CSUtilities.FormatDate(dateOut.ToString());
                        if (timeOut == 0)
                            milestoneItem[TIME_OUT_COLUMN] = "0";
                        else
                            milestoneItem[TIME_OUT_COLUMN] = CSUtilities.FormatTime(timeOut.ToString());
                        milestoneItem[MEM_OR_GUEST_COLUMN] = "Guest";

                        MemberOrGuest mg = new MemberOrGuest();
                        mg.checkinID = _CheckinID;
                        mg.type = IS_GUESTS;

                        ListViewItem row = new ListViewItem(milestoneItem);
                        row.Tag = mg;
                        this.lstReport.Items.Add(row);
                    }
                }
            }
            catch (Exception)
            {
            }

            // Select a row
            if (this.lstReport.Items.Count > 0)
            {
                // Focuses the list and selects row 0, which raises SelectedIndexChanged so the
                // edit fields are loaded without a click.
                this.lstReport.Select();
                this.lstReport.Items[0].Selected = true;
            }
        }

       
        /// <summary>
        /// Reloads the selected row from its table by the ID and type in its Tag. Both IDs are
        /// zeroed first, so after a successful lookup only one of _MemberID and _GuestID is
        /// nonzero, and that tells SaveChanges which table to update. With MultiSelect off, the
        /// loop body runs at most once.
        /// </summary>
        private void lstReport_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.lstReport.Items.Count == 0)
            {
                this.cmdEdit.Enabled = false;
            }
            else
            {
                _MemberID = 0;
                _GuestID = 0;

                if (this.lstReport.SelectedItems.Count == 0)
                {
                    this.cmdEdit.Enabled = false;
                }

                else
                {
                    this.cmdEdit.Enabled = true;
                    string type = IS_MEMBER;

                    foreach (ListViewItem item in this.lstReport.SelectedItems)
                    {
                        MemberOrGuest mg = ((MemberOrGuest)item.Tag);
                        _CheckinID = mg.checkinID;
                        type = mg.type;

                        if (type == IS_MEMBER)
                        {
                            // find the member id
                            StringBuilder cmd = new StringBuilder();
                            cmd.Append("Select * from Checkin Where CheckinID = ");
                            cmd.Append(_CheckinID);
                            DataSet ds = CSUtilities.GetDataSet("checkin", cmd.ToString());

                            // If no record is found, both IDs stay 0 and the date and time fields
                            // keep the previous row's values; SaveChanges then updates nothing and
                            // only clears the statics.
                            if (ds != null && ds.Tables[0].Rows.Count > 0)
                            {
                                _MemberID = (int)ds.Tables[0].Rows[0]["MemberID"];
                                _DateIn = (int)ds.Tables[0].Rows[0]["DateIn"];
                                _TimeIn = (int)ds.Tables[0].Rows[0]["TimeIn"];
                                _DateOut = (int)ds.Tables[0].Rows[0]["DateOut"];
                                _TimeOut = (int)ds.Tables[0].Rows[0]["TimeOut"];
                            }
                        }
                        else
                        {
                            // find the prospect id
                            StringBuilder cmd = new StringBuilder();
                            cmd.Append("Select * from GuestCheckin Where GuestCheckinID = ");
                            cmd.Append(_CheckinID);
                            DataSet ds = CSUtilities.GetDataSet("checkin",cmd.ToString());

                            if (ds != null && ds.Tables[0].Rows.Count > 0)
                            {
                                _GuestID = (int)ds.Tables[0].Rows[0]["ProspectID"];
                                _DateIn = (int)ds.Tables[0].Rows[0]["DateIn"];
                                _TimeIn = (int)ds.Tables[0].Rows[0]["TimeIn"];
                                _DateOut = (int)ds.Tables[0].Rows[0]["DateOut"];
                                _TimeOut = (int)ds.Tables[0].Rows[0]["TimeOut"];
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Edits the selected row's four values in a date-time picker; on OK they are saved and the
        /// list is rebuilt, and on cancel nothing changes.
        /// </summary>
        private void cmdEdit_Click(object sender, System.EventArgs e)
        {
            // Let's find out where our row was first
            ListView.SelectedIndexCollection items = this.lstReport.SelectedIndices;

            if (items == null)
            {
                this.cmdEdit.Enabled = false;
                return;
            }

            // A zero DateOut or any date under the threshold in MakeDateTimeFromInt becomes the
            // current time, so an open row proposes "now" as its check-out.
            DateTime dIn = MakeDateTimeFromInt(_DateIn, _TimeIn);
            DateTime dOut = MakeDateTimeFromInt(_DateOut, _TimeOut);

            frmDateTimePicker dlg = new frmDateTimePicker(dIn, dOut);

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Dates come from Date1 and Date2, and times from the separate Time1 and Time2
                // properties.
                dIn = dlg.Date1;
                dOut = dlg.Date2;

                // Date
                _DateIn = CSUtilities.GetDate(dIn);
                _DateOut = CSUtilities.GetDate(dOut);

                // Time
                dIn = dlg.Time1;
                dOut = dlg.Time2;

                // SaveChanges has to run before the reload: it reads _MemberID, _GuestID and
                // _CheckinID and then zeroes them, so the reload uses the club-wide member query,
                // while the guest half still follows _GuestCheckinID.
                _TimeIn = CSUtilities.GetTime(dIn);
                _TimeOut = CSUtilities.GetTime(dOut);

                // Save changes
                SaveChanges();

                // Ok, get our checkin table all set up and pretty
                PopulateCheckOutTableFromDB();
            }
            // Disposed on both paths, since the picker is only needed while it is shown.
            dlg.Dispose();
        }
        private void cmdDone_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes the four integer fields to the row picked by _CheckinID. A nonzero _MemberID
        /// selects Checkin and is checked first, otherwise a nonzero _GuestID selects GuestCheckin.
        /// All three IDs are zeroed at the end, whichever branch ran.
        /// </summary>
        private void SaveChanges()
        {
            // Update the checkin table with the new dates

            if (_MemberID != 0)
            {
                // Member rows also get Display = 0 when edited; the guest branch leaves Display
                // untouched.
                StringBuilder cmd = new StringBuilder("UPDATE Checkin SET DateIn = ");
                cmd.Append(_DateIn);
                cmd.Append(",TimeIn = ");
                cmd.Append(_TimeIn);
                cmd.Append(",DateOut = ");
                cmd.Append(_DateOut);
                cmd.Append(",TimeOut = ");
                cmd.Append(_TimeOut);
                cmd.Append(",Display = 0");
                cmd.Append(" Where CheckinID = ");
                cmd.Append(_CheckinID);
                CSUtilities.IssueNonQuery(cmd.ToString());
                
                // check for guests check in
                // and prompt to check them out
                cmd.Remove(0, cmd.Length);
                // Runs after the member row is updated: it finds that member's guests still open,
                // and on OK gives all of them the member's exact in and out values, overwriting
                // their own check-in times too.
                cmd.Append("Select * From GuestCheckin Where DateOut = 0 AND MemberID = ");
                cmd.Append(_MemberID);
                DataSet ds = CSUtilities.GetDataSet("has guests", cmd.ToString());

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    frmCSMessageBox dlg = new frmCSMessageBox("This member has guests that are not checked out\nWould you like to check them out now?",
                        1);

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        cmd.Remove(0, cmd.Length);
                        cmd.Append("Update GuestCheckin Set DateIn = ");
                        cmd.Append(_DateIn);
                        cmd.Append(",TimeIn = ");
                        cmd.Append(_TimeIn);
                        cmd.Append(",DateOut = ");
                        cmd.Append(_DateOut);
                        cmd.Append(",TimeOut = ");
                        cmd.Append(_TimeOut);
                        cmd.Append(" Where DateOut = 0 AND MemberID = ");
                        cmd.Append(_MemberID);
                        CSUtilities.IssueNonQuery(cmd.ToString());
                    }
                }
            }
            else if (_GuestID != 0)
            {
                // Here _CheckinID holds the GuestCheckinID taken from the row's Tag.
                StringBuilder cmd = new StringBuilder("UPDATE GuestCheckin SET DateIn = ", 200);
                cmd.Append(_DateIn);
                cmd.Append(",TimeIn = ");
                cmd.Append(_TimeIn);
                cmd.Append(",DateOut = ");
                cmd.Append(_DateOut);
                cmd.Append(",TimeOut = ");
                cmd.Append(_TimeOut);
                cmd.Append(" Where GuestCheckinID = ");
                cmd.Append(_CheckinID);
                CSUtilities.IssueNonQuery(cmd.ToString());
            }
            _GuestID = 0;
            _MemberID = 0;
            _CheckinID = 0;
        }

        /// <summary>
        /// Checks out all of the club's member rows whose TimeOut is 0 at the current date and
        /// time, hides all of the club's rows, checks out the club's open guests, and closes the
        /// form.
        /// </summary>
        private void btnCheckOutAll_Click(object sender, EventArgs e)
        {
            // Check out all members
            string strSQL = "Update Checkin SET DateOut = ";

            strSQL += CSUtilities.GetDate(DateTime.Now).ToString();

            strSQL += ",TimeOut = ";
            strSQL += CSUtilities.GetTime(DateTime.Now).ToString();
            strSQL += ",Display = 0 WHERE TimeOut = 0 AND ClubID = ";
            strSQL += CSGlobals.ClubID.ToString();

            CSUtilities.IssueNonQuery(strSQL);

            // Hides every remaining displayed check-in of the club, including rows checked out
            // before this click.
            strSQL = "Update Checkin Set Display = 0 Where Display <> 0 AND ClubID = ";
            strSQL += CSGlobals.ClubID.ToString();
            CSUtilities.IssueNonQuery(strSQL);

            // Set the guest list to the same checkout time
            CheckOutGuests(0, DateTime.Now);

            _MemberID = 0;
            if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Dispose() answers a modal caller; Mono needs it said
            // Dispose ends the form here instead of Close, and the overridden Dispose also zeroes
            // the static IDs.
            this.Dispose();
        }

        private void btnAllToCheckin_Click(object sender, EventArgs e)
        {
            // Members get DateOut = DateIn and a TimeOut one above TimeIn, for example TimeIn
            // 93045 gives TimeOut 93046. Guests, through CheckOutGuests, get TimeOut equal to
            // TimeIn.
            string cmd = "Update Checkin SET DateOut = DateIn";
            cmd += ",TimeOut = TimeIn + 1,Display = 0";
            cmd += " WHERE TimeOut = 0 AND ClubID = ";
            cmd += CSGlobals.ClubID.ToString();

            CSUtilities.IssueNonQuery(cmd);

            cmd = "Update Checkin Set Display = 0 Where Display <> 0 AND ClubID = ";
            cmd += CSGlobals.ClubID.ToString();
            CSUtilities.IssueNonQuery(cmd);

            // Set the guest list to the same checkout time
            CheckOutGuests(0, CSUtilities.MakeDateFromInt(CSConstants.LIFE_TIME_EXPIRATION));

            _MemberID = 0;

            if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Dispose() answers a modal caller; Mono needs it said
            Dispose();
        }

        /// <summary>
        /// A memberID of 0 checks out every open guest of the current club; any other value checks
        /// out that member's open guests without a club filter.
        /// </summary>
        private void CheckOutGuests(int memberID, DateTime checkout)
        {
            var cmd = new StringBuilder();
            // btnAllToCheckin_Click passes a DateTime built from LIFE_TIME_EXPIRATION. When
            // GetDate turns it back into that constant, this branch copies each row's DateIn and
            // TimeIn instead of writing a timestamp.
            if (CSUtilities.GetDate(checkout) == CSConstants.LIFE_TIME_EXPIRATION)
            {
                cmd.Append("Update GuestCheckin Set DateOut = DateIn, TimeOut = TimeIn ");
            }
            else
            {
                cmd.Append("Update GuestCheckin Set DateOut = ");
                cmd.Append(CSUtilities.GetDate(checkout));
                cmd.Append(", TimeOut = ");
                cmd.Append(CSUtilities.GetTime(checkout));
            }
            if (memberID == 0)
            {
                cmd.Append(" Where DateOut = 0 AND ClubID = ");
                cmd.Append(CSGlobals.ClubID);
            }
            else
            {
                cmd.Append(" where memberID = ");
                cmd.Append(memberID);
                cmd.Append(" AND DateOut = 0");
            }
            CSUtilities.IssueNonQuery(cmd.ToString());
        }

        /// <summary>
        /// MakeDateTimeFromInt - given an int representing the date as YYYYMMDD, and an int representing the time HHMMSS, create a dateTimeObject
        /// </summary>
        /// <param name="date"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private DateTime MakeDateTimeFromInt(int date, int time)
        {
            // Sanity Check
            if (date < 12311900)
                return DateTime.Now;
            // Any date below 12311900, including 0 for a row not yet checked out, has already
            // returned DateTime.Now. The rest splits as y = date / 10000, m = (date % 10000) / 100
            // and day = date % 100.
            int d = date;
            int y = date / 10000;
            d = date % 10000;
            int m = d / 100;
            int day = d % 100;

            if (time == 0)
                time = 120000;  // 12:00 noon

            // A zero time was replaced by 120000 above, giving 12:00:00. Otherwise, for example,
            // 93045 splits into h = 9, mn = 30 and sec = 45.
            int t = time;
            int h = time / 10000;
            t = time % 10000;
            int mn = t / 100;
            int sec = t % 100;

            DateTime tod;
            try
            {
                // Out-of-range parts, such as month 13 or hour 25, make the constructor throw; the
                // catch returns the current time, so the picker always gets a valid value.
                tod = new DateTime(y, m, day, h, mn, sec);
            }
            catch
            {
                tod = DateTime.Now;
            }
            
            return tod;
        }

    }
}
