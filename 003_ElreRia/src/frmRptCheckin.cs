/*
 * Builds a check-in report in a ListView for members, guests or both over a chosen date range, and
 * then lets the user narrow, sort, print or export the rows shown. The constructor fills the
 * filter combo boxes and appends the optional Station, Health Plan and Date of Birth columns.
 * Appending those columns also shifts the column-index fields, and every later method reads cells
 * through those fields. RUN clears the list and calls GetMembers and/or GetGuests. Each one builds
 * a SQL string from the filter controls, optionally folds the rows down to one per member, and
 * adds items tagged with the member ID. Apply Filters only removes rows that are already shown,
 * print pads each field to a measured pixel width, and export writes the same cells as CSV.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO;
using System.Drawing;
using System.Diagnostics;


namespace ElreRia
{
    public partial class frmRptCheckin : Form
    {
        /// <summary>
        /// Subitem positions in lstCheckin. Positions 0-9 match the designer columns. STATION_NAME,
        /// HEALTH_PLAN, HEALTH_PLAN_ID and DATE_OF_BIRTH start out assuming every optional column
        /// is present, and PopulateStations and CheckForHealthPlan lower them when a column is left
        /// out. With neither a station column nor a health plan column, DATE_OF_BIRTH goes 13 → 12
        /// → 10, which matches the one extra column at position 10.
        /// </summary>
        private int MEMBERS_LAST_NAME = 0;
        private int MEMBERS_FIRST_NAME = 1;
        private int CARD_NUMBER = 2;
        private int CHECKIN_DATE = 3;
        private int TIME_IN = 4;
        private int TIME_OUT = 5;
        private int CHECKIN_COUNT = 6;
        private int DURATION = 7;
        private int MEMBERSHIP = 8;
        private int RESULT = 9;
        private int STATION_NAME = 10;
        private int HEALTH_PLAN = 11;
        private int HEALTH_PLAN_ID = 12;
        private int DATE_OF_BIRTH = 13;
        /// <summary>
        /// Path picked in the save dialog by GetFileName; btnExportReport_Click writes to it and
        /// then offers to open it.
        /// </summary>
        private string _FileName;
        /// <summary>
        /// True until the first RUN click. While it is true, PopulateMembershipPlans asks for the
        /// club itself. Once it is false, btnRun_Click asks instead.
        /// </summary>
        private bool _FirstRun = true;
        /// <summary>
        /// Running check-in count for the current member while GetMembers/GetGuests walk their
        /// rows. btnRun_Click resets it before GetMembers, and GetGuests resets it again for
        /// itself.
        /// </summary>
        private int _CountOfCheckins = 0;
        /// <summary>
        /// Comparer installed as the ListView sorter; lstCheckin_ColumnClick sets its column and
        /// direction before each Sort.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// Club chosen in the ChooseClub dialog, or 0. Zero means no club filter when there are
        /// several clubs. With a single club, CSGlobals.ClubID is used instead.
        /// </summary>
        private int _SelectedClubID;
        /// <summary>
        /// Mirror the three radio buttons; SetSearchBy rewrites all three together, so exactly one
        /// is true once a button is checked.
        /// </summary>
        private bool _SearchByMembers, _SearchByProspects, _SearchByBoth;
        /// <summary>
        /// Set by CheckForHealthPlan when an IDTypes row described as 'Health Plan' exists; decides
        /// whether the health plan cells are filled and exported.
        /// </summary>
        private bool _UsingHealthPlan;
        /// <summary>
        /// IDType values of the 'Health Plan' and 'Health Plan ID' rows, used by GetHealthPlan and
        /// GetHealthPlanID to pick rows out of MemberIDtypes; the second stays 0 when no such type
        /// exists.
        /// </summary>
        private int _HealthPlanTableID, _HealthPlanIDTableID;

        /// <summary>
        /// Setup order matters here: the member list, plans, results and stations are loaded first,
        /// and columns are then appended in the order the index fields expect.
        /// </summary>
        public frmRptCheckin()
        {
            InitializeComponent();
            _SelectedClubID = 0;
            _FirstRun = true;
            _SearchByMembers = true;
            // Checking the button raises CheckedChanged, which runs SetSearchBy and fills the
            // member combo now. At this point _SelectedClubID is still 0, so with several clubs
            // that first list has no club filter.
            rbtnMembers.Checked = true;
            // With several clubs and _FirstRun still true, this shows the ChooseClub dialog and
            // records the club.
            PopulateMembershipPlans();
            PopulateCheckinResults();
            // Must run before CheckForHealthPlan, because the Station column has to land at
            // position 10, ahead of the health plan and birth-date columns. Running them the other
            // way round would leave the index fields pointing at the wrong cells.
            PopulateStations();
            _UsingHealthPlan = false;
            CheckForHealthPlan();
            numTotalVisits.Value = 0;
            // Count filter starts at 0, which btnApplyFilters_Click treats as "no count filter".
            rbtnTotalVisitsGreaterThan.Checked = true;
            lvwColumnSorter = new ListViewColumnSorter();
            // From here on, lstCheckin.Sort() orders rows by whatever column and direction
            // lvwColumnSorter holds.
            this.lstCheckin.ListViewItemSorter = lvwColumnSorter;
        }

        /// <summary>
        /// Appends either three columns (Health Plan, Health Plan ID, Date of Birth) or just Date
        /// of Birth, depending on whether the 'Health Plan' ID type exists. It also records the
        /// type IDs for the per-member lookups.
        /// </summary>
        private void CheckForHealthPlan()
        {
            DataSet dsData = CSUtilities.GetDataSet("health plan", "Select * From IDTypes Where Description = 'Health Plan'");
            if (dsData != null && dsData.Tables[0].Rows.Count > 0)
            {
                lstCheckin.Columns.Add("Health Plan", 120, HorizontalAlignment.Left);
                lstCheckin.Columns.Add("Health Plan ID", 80, HorizontalAlignment.Left);
                lstCheckin.Columns.Add("Date of Birth", 110, HorizontalAlignment.Right);

                // The IDType column is unboxed straight to int, so it has to come back from the
                // database as a 32-bit integer.
                _HealthPlanTableID = (int)dsData.Tables[0].Rows[0]["IDType"];
                dsData = CSUtilities.GetDataSet("health plan id", "Select * from IDTypes Where Description = 'Health Plan ID'");
                if (dsData != null && dsData.Tables[0].Rows.Count > 0)
                {
                    _HealthPlanIDTableID = (int)dsData.Tables[0].Rows[0]["IDType"];
                }
                else
                {
                    // The Health Plan column is still shown; every member's Health Plan ID is then
                    // looked up with IDType 0.
                    _HealthPlanIDTableID = 0;
                }
                
                _UsingHealthPlan = true;
            }
            else
            {
                // Without health plan columns, Date of Birth moves up two places. For example,
                // with a Station column it drops from 13 to 11, right after Station at 10.
                lstCheckin.Columns.Add("Date of Birth", 110, HorizontalAlignment.Right);
                DATE_OF_BIRTH -= 2;
            }
        }


        /// <summary>
        /// Fills the result filter. Index 0 is "ALL", index 1 is "Check-in OK", and the remaining
        /// entries come from CheckinStatus. GetMembers and btnApplyFilters_Click treat index 0 as
        /// "no filter".
        /// </summary>
        private void PopulateCheckinResults()
        {
            _CheckinResult res;
            res.checkinResultID = "0";
            res.result = "ALL";
            cbxCheckinResult.Items.Add(res);

            // Shares ID "0" with "ALL", but sits at index 1, so picking it filters on
            // CheckinStatusID = 0. That is also the ID GetResult turns into the text "Check-in
            // OK", so the text match in Apply Filters lines up.
            _CheckinResult res1;
            res1.checkinResultID = "0";
            res1.result = "Check-in OK";
            cbxCheckinResult.Items.Add(res1);

            DataSet dsData = CSUtilities.GetDataSet("checkin results", "Select * from CheckinStatus");
            if (dsData != null && dsData.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dsData.Tables[0].Rows.Count; i++)
                {
                    _CheckinResult tRes;
                    tRes.checkinResultID = dsData.Tables[0].Rows[i]["StatusID"].ToString();
                    tRes.result = dsData.Tables[0].Rows[i]["CheckinMessage"].ToString();
                    cbxCheckinResult.Items.Add(tRes);
                }
            }
            // Picks "ALL". Both filter readers test SelectedIndex > 0, so this leaves results
            // unfiltered.
            cbxCheckinResult.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the station filter with "ALL" (ID 0) plus one entry per workstation. It appends
        /// the Station column when CSGlobals.HasMultipleWorkstations is set; otherwise it disables
        /// the combo and shifts the later index fields down by one.
        /// </summary>
        private void PopulateStations()
        {
            // When CSConstants.VERSION_NUMBER is below 906, Checkin rows with a null StationID are
            // set to 1 before stations are listed. Any error from that update is swallowed.
            if (CSConstants.VERSION_NUMBER < 906)
            {
                try
                {
                    // DBMS values 1 and 5 get the ISNULL(column) test form; every other value gets
                    // the two-argument ISNULL(StationID,1) form.
                    if (CSGlobals.DBMS == 1 || CSGlobals.DBMS == 5)
                        CSUtilities.IssueNonQuery("Update Checkin Set StationID = 1 Where ISNULL(StationID)");
                    else
                        CSUtilities.IssueNonQuery("Update Checkin Set StationID = ISNULL(StationID,1)");
                }
                catch (Exception e)
                {
                }
            }
            // ID 0 is reserved for "ALL". GetStationName scans these same items, so a check-in
            // stored with StationID 0 would show as "ALL".
            _Station station;
            station.stationID = 0;
            station.stationName = "ALL";
            cbxStation.Items.Add(station);

            if (CSGlobals.HasMultipleWorkstations)
            {
                // Lands at position 10, which is STATION_NAME's starting value.
                lstCheckin.Columns.Add("Station", 180, HorizontalAlignment.Left);
                StringBuilder sColumns = new StringBuilder();
                DataSet dsStations = null;
                // One lookup per Settings row, skipping the literal DEMO-DEMO-DEMO-DEMO-DEMO
                // registration. A StationID with no row in Stations adds nothing, and two Settings
                // rows with the same StationID add that station twice.
                DataSet dsData = CSUtilities.GetDataSet("work stations", "Select * from Settings WHERE RegistrationID <> 'DEMO-DEMO-DEMO-DEMO-DEMO'");
                if (dsData != null && dsData.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dsData.Tables[0].Rows.Count; i++)
                    {
                        // The builder is cleared and reused for each station query.
                        sColumns.Remove(0, sColumns.Length);
                        sColumns.Append("Select * from Stations Where StationID = ");
                        sColumns.Append(dsData.Tables[0].Rows[i]["StationID"]);
                        dsStations = CSUtilities.GetDataSet("work stations", sColumns.ToString());
                        if (dsStations != null && dsStations.Tables[0].Rows.Count > 0)
                        {
                            _Station ts;
                            ts.stationID = (int)dsStations.Tables[0].Rows[0]["StationID"];
                            ts.stationName = dsStations.Tables[0].Rows[0]["Description"].ToString();
                            cbxStation.Items.Add(ts);
                        }
                    }
                }
            }
            else
            {
                // No Station column here, so every column after Result sits one place lower. With
                // a health plan, that gives HEALTH_PLAN 10, HEALTH_PLAN_ID 11 and DATE_OF_BIRTH
                // 12.
                cbxStation.Enabled = false;
                HEALTH_PLAN--;
                HEALTH_PLAN_ID--;
                DATE_OF_BIRTH--;
            }
            // Selects "ALL" so GetMembers adds no station condition.
            cbxStation.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the plan filter as "ALL" plus the non-deleted plans, sorted by name.
        /// btnRun_Click calls it again when the club changes, so it clears first.
        /// </summary>
        private void PopulateMembershipPlans()
        {
            cbxMembership.Items.Clear();
            _MembershipPlan plan;
            plan.planID = "0";
            plan.name = "ALL";
            cbxMembership.Items.Add(plan);
            StringBuilder sColumns = new StringBuilder();
            sColumns.Append("Select * from MembershipPlan WHERE Deleted = 0");
            if (CSGlobals.HowManyClubs > 1)
            {
                // Only the constructor call sees _FirstRun true. Later calls reuse the club that
                // btnRun_Click has already stored.
                if (_FirstRun)
                {
                    ChooseClub dialog = new ChooseClub();
                    dialog.ShowDialog();
                    _SelectedClubID = dialog.ClubID;
                }
                // A club ID of 0 lists plans from every club.
                if (_SelectedClubID != 0)
                {
                    sColumns.Append(" AND ClubID = ");
                    sColumns.Append(_SelectedClubID);
                }
            }
            else
            {
                // With a single club, CSGlobals.ClubID always filters, whatever _SelectedClubID
                // holds.
                sColumns.Append(" AND ClubID = ");
                sColumns.Append(CSGlobals.ClubID);
            }
            sColumns.Append(" ORDER BY Name");
            DataSet dsData = CSUtilities.GetDataSet("plans", sColumns.ToString());
            if (dsData != null && dsData.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dsData.Tables[0].Rows.Count; i++)
                {
                    _MembershipPlan tPlan;
                    tPlan.planID = dsData.Tables[0].Rows[i]["PlanID"].ToString();
                    tPlan.name = dsData.Tables[0].Rows[i]["Name"].ToString();
                    cbxMembership.Items.Add(tPlan);
                }
            }
            cbxMembership.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the member picker. Item 0 has memberID 0 and means "everyone of the chosen
        /// kind"; the rest are non-deleted people shown as "Last,First". The Prospect flag limits
        /// the list to guests (non-zero), members (zero), or both (no condition).
        /// </summary>
        private void PopulateMembersComboBox()
        {
            cbxMember.Items.Clear();
            StringBuilder sColumns = new StringBuilder();
            string Type;
            // Item 0's label names the kind in use; GetMembers and GetGuests read memberID 0 as
            // "no member filter".
            if (_SearchByBoth) Type = "Members and Prospects"; else if (_SearchByProspects) Type = "All Guests"; else Type = "All Members";
            _MemberInfo tMember;
            tMember.name = Type;
            tMember.memberID = 0;
            cbxMember.Items.Add(tMember);
            sColumns.Append("Select * From Members Where Deleted = 0 ");
            if (_SearchByProspects) sColumns.Append(" AND Prospect <> 0 "); else if (_SearchByMembers) sColumns.Append(" AND Prospect = 0 ");
            if (CSGlobals.HowManyClubs > 1)
            {
                // The club condition needs a positive ID, so at the constructor call, before a
                // club is chosen, every club's people are listed.
                if (_SelectedClubID > 0)
                {
                    sColumns.Append(" AND ClubID = ");
                    sColumns.Append(_SelectedClubID);
                }
            }
            else
            {
                sColumns.Append(" AND ClubID = ");
                sColumns.Append(CSGlobals.ClubID);
            }
            sColumns.Append(" ORDER BY LastName,FirstName");
            DataSet dsData = CSUtilities.GetDataSet("members", sColumns.ToString());
            if (dsData != null && dsData.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dsData.Tables[0].Rows.Count; i++)
                {
                    _MemberInfo member;
                    member.memberID = (int)dsData.Tables[0].Rows[i]["MemberID"];
                    member.name = dsData.Tables[0].Rows[i]["LastName"].ToString() + "," + dsData.Tables[0].Rows[i]["FirstName"].ToString();
                    cbxMember.Items.Add(member);
                }
            }
            // Selecting index 0 means a RUN with no search picks everyone of the chosen kind.
            cbxMember.SelectedIndex = 0;
        }

        /// <summary>
        /// Clicking the current sort column flips its direction; clicking a new one sorts it
        /// ascending. The Total column gets special handling so that counts order by value.
        /// </summary>
        private void lstCheckin_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            // Counts are padded with zeros to four characters before sorting and stripped again
            // afterwards, so "9" and "12" compare as "0009" and "0012". Counts longer than four
            // digits are left unpadded.
            if (e.Column == CHECKIN_COUNT)
            {
                const int totalLen = 4;
                ListViewItem member;
                for (int i = 0; i < lstCheckin.Items.Count; i++)
                {
                    member = lstCheckin.Items[i];
                    member.SubItems[CHECKIN_COUNT].Text = member.SubItems[CHECKIN_COUNT].Text.PadLeft(totalLen, '0');
                }
                lstCheckin.Sort();
                for (int i = 0; i < lstCheckin.Items.Count; i++)
                {
                    member = lstCheckin.Items[i];
                    member.SubItems[CHECKIN_COUNT].Text = member.SubItems[CHECKIN_COUNT].Text.TrimStart('0');
                }
            }
            else
            {
                // Perform the sort with these new sort options.
                lstCheckin.Sort();
            }
        }

        /// <summary>
        /// Returns false when the dialog gives a name of three characters or fewer. A cancelled
        /// dialog counts as no file.
        /// </summary>
        private bool GetFileName()
        {
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
            // InstallDir is joined to "Reports" with a forward slash, adding one only when the
            // path does not already end in "/".
            string path = CSGlobals.InstallDir;
            if (!path.EndsWith("/"))
                path += "/";
            path += "Reports";
            saveFileDialog.InitialDirectory = path;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return false;
            _FileName = saveFileDialog.FileName;
            if (_FileName.Length <= 3)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears and refills the report from the current filters. With several clubs, every RUN
        /// after the first asks for the club again.
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
            try
            {
                // The first click skips the question because the constructor already asked.
                if (CSGlobals.HowManyClubs > 1 && _FirstRun == false)
                {
                    ChooseClub dialog = new ChooseClub();
                    dialog.ShowDialog();
                    // if they changed the club, reload the membership plan
                    if (_SelectedClubID != dialog.ClubID)    // a little faster to run with fresher data and not worry about changes
                    {
                        // Plans and members are reloaded only when the club actually changes; the
                        // new ID is stored first.
                        _SelectedClubID = dialog.ClubID;
                        PopulateMembershipPlans();
                        PopulateMembersComboBox();
                    }
                    // Stored again even when unchanged; for a changed club, the assignment above
                    // has to come first so that the two Populate calls filter by the new club.
                    _SelectedClubID = dialog.ClubID;
                }
                _FirstRun = false;
                // Resets the count that GetMembers keeps running across rows.
                _CountOfCheckins = 0;
                lstCheckin.Items.Clear();
                // With "Both" selected, member rows are added first and guest rows are appended
                // after them in the same list.
                if (_SearchByMembers || _SearchByBoth) GetMembers();
                if (_SearchByProspects || _SearchByBoth) GetGuests();
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was a problem creating this report");
            }

        }

        /// <summary>
        /// Turns two times into an "HH:MM:SS" elapsed string. Each time is read as an integer with
        /// hours above 10000, minutes in the hundreds and seconds in the units.
        /// </summary>
        private string CalculateDuration(int timeIn, int timeOut)
        {
            string Duration;
            int tod, tom, tsod, teod, toh, tih, soh, eoh, som, eom, mod_, timeDiff, icount, jcount;
            // Splits timeOut: for 111005, tod = 1005, toh = 11, tom = 10 and tsod = 5. The next
            // four lines split timeIn the same way into tih, soh and eoh.
            tod = timeOut % 10000;
            toh = timeOut / 10000;
            tom = tod / 100;
            tsod = tod % 100;
            tod = timeIn % 10000;
            tih = timeIn / 10000;
            soh = tod / 100;
            eoh = tod % 100;
            // A check-out hour below the check-in hour is taken as the day having rolled over
            // midnight. For in 233000 and out 3000, the out hour 0 becomes 24, so 88200 − 84600
            // seconds gives "01:00:00".
            if (toh < tih)
                toh += 24;
            if (toh < tih)
                Duration = "ERROR";
            else
            {
                // Both times are converted to seconds since midnight. For in 93015 and out 111005:
                // 40205 − 34215 = 5990 seconds.
                som = toh * (60 * 60) + tom * 60 + tsod;
                eom = tih * (60 * 60) + soh * 60 + eoh;
                mod_ = som - eom;
                icount = 0;
                jcount = 0;
                int kcount = 0;
                // Repeated subtraction splits the seconds: 5990 gives 99 minutes and 50 seconds,
                // and the next loop turns 99 minutes into 1 hour and 39 minutes, so the result is
                // "01:39:50".
                while (mod_ >= 60)
                {
                    jcount++;
                    mod_ -= 60;
                }
                icount = mod_;
                while (jcount >= 60)
                {
                    kcount++;
                    jcount -= 60;
                }
                string hour, mins, sec;
                // Each part is padded to two digits by hand; an hour count of 100 or more prints
                // in full.
                if (kcount == 0)
                    hour = "00";
                else if (kcount < 10)
                    hour = "0" + kcount.ToString();
                else
                    hour = kcount.ToString();
                if (jcount == 0)
                    mins = "00";
                else if (jcount < 10)
                    mins = "0" + jcount.ToString();
                else
                    mins = jcount.ToString();
                if (icount == 0)
                    sec = "00";
                else if (icount < 10)
                    sec = "0" + icount.ToString();
                else
                    sec = icount.ToString();
                Duration = hour + ":" + mins + ":" + sec;
            }
            return Duration;
        }

        /// <summary>
        /// Turns a CheckinStatusID into its CheckinMessage. "0", or any ID that fails to look up,
        /// gives "Check-in OK". GetMembers calls it once for every row, so each row costs one
        /// query.
        /// </summary>
        private string GetResult(string checkinResultID)
        {
            string retVal = "Check-in OK";
            if (checkinResultID.CompareTo("0") != 0)
            {
                string columns = "Select * from CheckinStatus WHERE StatusID = ";
                columns += checkinResultID;
                try
                {
                    DataSet dsData = CSUtilities.GetDataSet("checkin result", columns);
                    if (dsData != null && dsData.Tables[0].Rows.Count > 0)
                    {
                        retVal = dsData.Tables[0].Rows[0]["CheckinMessage"].ToString();
                    }
                }
                catch (Exception e)
                {
                }
            }
            return retVal;
        }

        /// <summary>
        /// Narrows the rows already in the list without querying again; a RUN brings them back.
        /// Plan and result are matched by the exact cell text, and a count above 0 turns on the
        /// Total comparison.
        /// </summary>
        private void btnApplyFilters_Click(object sender, EventArgs e)
        {
            if (lstCheckin.Items.Count <= 0)
            {
                MessageBox.Show("You cannot apply filters on an empty list");
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            ListView.ListViewItemCollection lstItems = lstCheckin.Items;
            
            //get filters from dialog
            //membership plan filter
            bool filterPlan = false;
            string filterPlanName, filterCheckinResult;
            filterPlanName = "NONE";

            // Index 0 is "ALL", so only a real plan turns the plan test on, and it compares names,
            // not IDs.
            if (cbxMembership.SelectedIndex > 0)
            {
                filterPlan = true;
                _MembershipPlan plan = (_MembershipPlan)cbxMembership.SelectedItem;
                filterPlanName = plan.name;
            }

            //checkin result filter
            bool filterResult = false;
            filterCheckinResult = "NONE";

            // The cell holds GetResult's text, so the match uses the entry's result text rather
            // than its ID.
            if (cbxCheckinResult.SelectedIndex > 0)
            {
                filterResult = true;
                _CheckinResult res = (_CheckinResult)cbxCheckinResult.SelectedItem;
                filterCheckinResult = res.result;
            }

            //total visits
            bool filterVisitCount = false;
            bool filterTotVisitsEqual, filterTotVisitsLessThan, filterTotVisitsGreaterThan;
            filterTotVisitsEqual = filterTotVisitsGreaterThan = filterTotVisitsLessThan = false;
            int totVisits = 0;
            // A value of 0 switches the count filter off whichever comparison button is checked.
            if (numTotalVisits.Value > 0)
            {
                filterVisitCount = true;
                totVisits = (int)numTotalVisits.Value;

                if (rbtnTotalVisitsEqual.Checked)
                {
                    filterTotVisitsEqual = true;
                    filterTotVisitsLessThan = false;
                    filterTotVisitsGreaterThan = false;
                }
                else if (rbtnTotalVisitsGreaterThan.Checked)
                {
                    filterTotVisitsEqual = false;
                    filterTotVisitsLessThan = false;
                    filterTotVisitsGreaterThan = true;
                }
                else if (rbtnTotalVisitsLessThan.Checked)
                {
                    filterTotVisitsEqual = false;
                    filterTotVisitsLessThan = true;
                    filterTotVisitsGreaterThan = false;
                }
                // Counts shown are at least 1 for real check-ins, so "< 1" could match nothing and
                // is refused; "< 2" is refused too. For example, "< 3" keeps rows whose count is 1
                // or 2.
                if (filterTotVisitsLessThan && totVisits <= 1)
                {
                    MessageBox.Show("When using less than, quantity must be at least two");
                    this.Cursor = Cursors.Default;
                    return;
                }
            }

            // Each test removes a row that fails it, so a row is kept only if it passes every
            // active test.
            foreach (ListViewItem member in lstItems)
            {
                //apply the filters to each record
                //if all worked get the next member, if not get the next one
                if (filterPlan)
                {
                    if (member.SubItems[MEMBERSHIP].Text.CompareTo(filterPlanName) != 0)
                        lstCheckin.Items.Remove(member);
                }
                if (filterResult)
                {
                    if (member.SubItems[RESULT].Text.CompareTo(filterCheckinResult) != 0)
                        lstCheckin.Items.Remove(member);
                }
                if (filterVisitCount)
                {
                    try
                    {
                        // The count is parsed from the cell text. A cell that does not parse
                        // throws, the exception is swallowed, and that row stays.
                        int memVisits = Convert.ToInt32(member.SubItems[CHECKIN_COUNT].Text);
                        if (filterTotVisitsEqual && totVisits != memVisits)
                            lstCheckin.Items.Remove(member);
                        if (filterTotVisitsLessThan && memVisits >= totVisits)
                            lstCheckin.Items.Remove(member);
                        if (filterTotVisitsGreaterThan && memVisits <= totVisits)
                            lstCheckin.Items.Remove(member);
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }

        private void txtVisitsFilter_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// One shared 1×1 bitmap surface, kept for the whole program, so MeasureText can be called
        /// in tight padding loops without making a Graphics each time.
        /// </summary>
        private static readonly Graphics s_MeasureGraphics = Graphics.FromImage(new Bitmap(1, 1));

        /// <summary>
        /// The width of a field as padded for print, trailing spaces counted (Mono's
        /// TextRenderer.MeasureText leaves them out, so the padding never reached its width).
        /// </summary>
        private static Size MeasureText(string text, Font font)
        {
            using (StringFormat format = new StringFormat(StringFormat.GenericDefault))
            {
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                // Measured on a single unbounded line and rounded to a whole-pixel Size; the width
                // is what the padding loops compare.
                return s_MeasureGraphics.MeasureString(text, font, int.MaxValue, format).ToSize();
            }
        }

        /// <summary>
        /// Sends the rows to PrintEngine as CheckinReport objects, one per line. The club header
        /// and a column header come first, then one object per list row, each field padded with
        /// spaces to a fixed measured width. Errors from Print are shown; errors while building the
        /// lines are ignored.
        /// </summary>
        private void btnPrintReport_Click(object sender, EventArgs e)
        {
            PrintEngine prtEng = null;
            string MemberName = "NONE";
            string CheckinDate = "";
            string CheckinTime = "";
            string CheckoutTime = "";
            string Duration = "";
            string Membership = "";
            string DOB = "";
            string CheckinStatus = "";
            prtEng = new PrintEngine(null, null);
            CheckinReport crPrintReport = new CheckinReport();
            // Each header line is its own CheckinReport with only one field set, centred with
            // CSUtilities.CenterText to a width of 220.
            crPrintReport._ClubName = CSUtilities.CenterText(CSGlobals.ClubName, 220);
            prtEng.AddPrintObject(crPrintReport);
            CheckinReport crPrintReport1 = new CheckinReport();
            crPrintReport1._ClubAddressOne = CSUtilities.CenterText(CSGlobals.ClubAddressOne, 220);
            prtEng.AddPrintObject(crPrintReport1);
            // The second address line is printed only when it is longer than one character.
            if (CSGlobals.ClubAddressTwo != null && CSGlobals.ClubAddressTwo.Length > 1)
            {
                CheckinReport crPrintReport2 = new CheckinReport();
                crPrintReport2._ClubAddressTwo = CSUtilities.CenterText(CSGlobals.ClubAddressTwo, 220);
                prtEng.AddPrintObject(crPrintReport2);
            }
            string cscp = "";
            cscp += CSGlobals.ClubCity;
            cscp += ", ";
            cscp += CSGlobals.ClubState;
            cscp += "   ";
            cscp += CSGlobals.ClubZip;
            CheckinReport crPrintReport3 = new CheckinReport();
            crPrintReport3._ClubCityStateZip = CSUtilities.CenterText(cscp, 220);
            prtEng.AddPrintObject(crPrintReport3);
            CheckinReport crPrintReport4 = new CheckinReport();
            crPrintReport4._ClubPhone = CSUtilities.CenterText(CSGlobals.ClubPhoneOne, 220);
            prtEng.AddPrintObject(crPrintReport4);
            CheckinReport crPrintReport5 = new CheckinReport();
            StringBuilder sb = new StringBuilder();
            // A rule of 220 underscores; the same object is added twice, above and below the
            // column header.
            sb.Append('_', 220);
            crPrintReport5._HorizontalLine = sb.ToString();
            prtEng.AddPrintObject(crPrintReport5);
            // The header labels carry their own trailing spaces so they sit above the padded data
            // fields below.
            CheckinReport crPrintReport6 = new CheckinReport();
            crPrintReport6._MembersName = "Member                             ";
            crPrintReport6._CheckinDate = "Check-in Date      ";
            crPrintReport6._CheckinTime = "Time   ";
            crPrintReport6._CheckoutTime = "Check-out Date   Time";
            crPrintReport6._Duration = "Duration   ";
            crPrintReport6._Membership = "Membership                     ";
            crPrintReport6._DOB = "     DOB      ";
            crPrintReport6._Result = "        Result  ";
            prtEng.AddPrintObject(crPrintReport6);
            prtEng.AddPrintObject(crPrintReport5);
            try
            {
                ListView.ListViewItemCollection lstItems = lstCheckin.Items;
                // Padding is measured in PrintEngine's own font, so widths match what will be
                // printed.
                Font fnt = prtEng.PrintFont;
                System.Drawing.Size X = MeasureText(MemberName, fnt);
                foreach (ListViewItem member in lstItems)
                {
                    CheckinReport crPrintLine = new CheckinReport();
                    // The name cell combines last name, first name and card number, e.g. "Smith,
                    // Ann (1234)", then gets spaces appended one at a time until it measures at
                    // least 200 pixels. The other fields use 90, 60, 80 and 160 in the same way.
                    MemberName = member.SubItems[MEMBERS_LAST_NAME].Text + ", " + member.SubItems[MEMBERS_FIRST_NAME].Text + " (" + member.SubItems[CARD_NUMBER].Text + ")";
                    X = MeasureText(MemberName, fnt);
                    while (X.Width < 200)
                    {
                        MemberName += " ";
                        X = MeasureText(MemberName, fnt);
                    }
                    crPrintLine._MembersName = MemberName;
                    CheckinDate = member.SubItems[CHECKIN_DATE].Text;
                    X = MeasureText(CheckinDate, fnt);
                    while (X.Width < 90)
                    {
                        CheckinDate += " ";
                        X = MeasureText(CheckinDate, fnt);
                    }
                    crPrintLine._CheckinDate = CheckinDate;
                    CheckinTime = member.SubItems[TIME_IN].Text;
                    X = MeasureText(CheckinTime, fnt);
                    while (X.Width < 90)
                    {
                        CheckinTime += " ";
                        X = MeasureText(CheckinTime, fnt);
                    }
                    crPrintLine._CheckinTime = CheckinTime;
                    CheckoutTime = member.SubItems[TIME_OUT].Text;
                    X = MeasureText(CheckoutTime, fnt);
                    while (X.Width < 90)
                    {
                        CheckoutTime += " ";
                        X = MeasureText(CheckoutTime, fnt);
                    }
                    crPrintLine._CheckoutTime = CheckoutTime;
                    string totalV = member.SubItems[CHECKIN_COUNT].Text;
                    X = MeasureText(totalV, fnt);
                    while (X.Width < 60)
                    {
                        totalV += " ";
                        X = MeasureText(totalV, fnt);
                    }
                    crPrintLine._CheckinTotal = totalV;
                    Duration = member.SubItems[DURATION].Text;
                    X = MeasureText(Duration, fnt);
                    while (X.Width < 80)
                    {
                        Duration += " ";
                        X = MeasureText(Duration, fnt);
                    }
                    crPrintLine._Duration = Duration;
                    Membership = member.SubItems[MEMBERSHIP].Text;
                    X = MeasureText(Membership, fnt);
                    while (X.Width < 160)
                    {
                        Membership += " ";
                        X = MeasureText(Membership, fnt);
                    }
                    crPrintLine._Membership = Membership;
                    DOB = member.SubItems[DATE_OF_BIRTH].Text;
                    X = MeasureText(DOB, fnt);
                    while (X.Width < 90)
                    {
                        DOB += " ";
                        X = MeasureText(DOB, fnt);
                    }
                    crPrintLine._DOB = DOB;
                    // Result is the last field on the line and is not padded.
                    crPrintLine._Result = member.SubItems[RESULT].Text;
                    prtEng.AddPrintObject(crPrintLine);
                }
                try
                {
                    // Landscape is set just before printing, for the wide line.
                    prtEng.DefaultPageSettings.Landscape = true;
                    prtEng.Print();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Writes the visible rows, in their current order and after any filtering, as CSV. Each
        /// row's first field is the member ID stored in its Tag. Optional fields follow in the same
        /// order as the header: health plan pair, date of birth, station.
        /// </summary>
        private void btnExportReport_Click(object sender, EventArgs e)
        {
            if (GetFileName())
            {
                this.Cursor = Cursors.WaitCursor;
                StringBuilder output = new StringBuilder();
                try
                {
                    // The writer is disposed when the block ends, even if a row throws partway,
                    // and the error message is then shown.
                    using (System.IO.StreamWriter csv = new System.IO.StreamWriter(_FileName))
                    {
                        // Header fields must stay in step with the Append order below.
                        output.Append("Member ID,Last Name,First Name,Card #,Check-in Date,Check-in Time,Check-out Time,Total Check-ins,Duration,Membership,Result");
                        if (_UsingHealthPlan)
                            output.Append(",Health Plan,HealthPlan ID");
                        output.Append(",Date of Birth");
                        if (CSGlobals.HasMultipleWorkstations)
                            output.Append(",Station");       
                        csv.WriteLine(output.ToString());
                        for (int i = 0; i < lstCheckin.Items.Count; i++)
                        {
                            output.Remove(0, output.Length);
                            // Tag holds the member ID set by GetMembers or GetGuests.
                            output.Append(lstCheckin.Items[i].Tag);
                            output.Append(",");
                            output.Append(lstCheckin.Items[i].SubItems[MEMBERS_LAST_NAME].Text.Replace(',', ' '));
                            output.Append(",");
                            output.Append(lstCheckin.Items[i].SubItems[MEMBERS_FIRST_NAME].Text.Replace(',', ' '));
                            // Commas in names and plan names become spaces so they cannot split a
                            // field. The card number, and below it the health plan values, are
                            // written inside single quotes.
                            output.Append(",'");
                            output.Append(lstCheckin.Items[i].SubItems[CARD_NUMBER].Text);
                            output.Append("',");
                            output.Append(lstCheckin.Items[i].SubItems[CHECKIN_DATE].Text);
                            output.Append(",");
                            output.Append(lstCheckin.Items[i].SubItems[TIME_IN].Text);
                            output.Append(",");
                            output.Append(lstCheckin.Items[i].SubItems[TIME_OUT].Text);
                            output.Append(",");
                            output.Append(lstCheckin.Items[i].SubItems[CHECKIN_COUNT].Text);
                            output.Append(",");
                            output.Append(lstCheckin.Items[i].SubItems[DURATION].Text);
                            output.Append(",");
                            output.Append(lstCheckin.Items[i].SubItems[MEMBERSHIP].Text.Replace(',', ' '));
                            output.Append(",");
                            output.Append(lstCheckin.Items[i].SubItems[RESULT].Text);
                            // Health plan columns are written only when they exist in the list,
                            // which keeps HEALTH_PLAN and HEALTH_PLAN_ID within range.
                            if (_UsingHealthPlan)
                            {
                                output.Append(",'");
                                output.Append(lstCheckin.Items[i].SubItems[HEALTH_PLAN].Text);
                                output.Append("','");
                                output.Append(lstCheckin.Items[i].SubItems[HEALTH_PLAN_ID].Text);
                                output.Append("'");
                            }
                            // Date of birth is always present: CheckForHealthPlan adds that column
                            // in both branches.
                            output.Append(",");
                            output.Append(lstCheckin.Items[i].SubItems[DATE_OF_BIRTH].Text);
                            if (CSGlobals.HasMultipleWorkstations)
                            {
                                output.Append(",");
                                output.Append(lstCheckin.Items[i].SubItems[STATION_NAME].Text);
                            }
                            csv.WriteLine(output.ToString());
                        }

                        csv.Flush();
                        csv.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                this.Cursor = Cursors.Default;
                // The question is asked even when writing failed. OpenWithDesktop opens the file
                // with whatever program is associated with .csv.
                if (MessageBox.Show("Report has been Exported, would you like to open it now?", "Open Excel File?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        CSUtilities.OpenWithDesktop(_FileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("There was an error attempting to open the file");
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user find a person through frmSearchDialog, then selects the matching entry in
        /// the member combo.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            frmSearchDialog search = new frmSearchDialog();
            if (search.ShowDialog() == DialogResult.OK)
            {
                _MemberInfo tempMember;
                int index = 0;
                // Linear scan over the items by memberID. When nothing matches, index stays 0 and
                // the "All …" entry is selected.
                for (int i = 0; i < cbxMember.Items.Count; i++)
                {
                    tempMember = (_MemberInfo)cbxMember.Items[i];
                    if (tempMember.memberID == search.MemberID)
                    {
                        index = i;
                        break;
                    }
                }
                if (index < cbxMember.Items.Count)
                    cbxMember.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Switching buttons raises CheckedChanged on both the one unchecked and the one checked,
        /// so the member list is rebuilt twice per switch.
        /// </summary>
        private void rbtnMembers_CheckedChanged(object sender, EventArgs e)
        {
            SetSearchBy();
        }

        private void rbtnProspects_CheckedChanged(object sender, EventArgs e)
        {
            SetSearchBy();
        }

        private void rbtnBoth_CheckedChanged(object sender, EventArgs e)
        {
            SetSearchBy();
        }

        /// <summary>
        /// Copies the radio state into the three flags, relabels the picker, and reloads the
        /// members for the new kind. The reload drops whoever was selected.
        /// </summary>
        private void SetSearchBy()
        {
            _SearchByMembers = rbtnMembers.Checked;
            _SearchByProspects = rbtnProspects.Checked;
            _SearchByBoth = rbtnBoth.Checked;
            if (_SearchByMembers) lblMember.Text = "Member"; else if (_SearchByBoth) lblMember.Text = "Member or Guest"; else if (_SearchByProspects) lblMember.Text = "Guest";
            PopulateMembersComboBox();
        }

        /// <summary>
        /// Loads member check-ins in the date range, filtered by member or club, plan, station and
        /// result, and adds them to the list. Depending on the duplicates answer, it shows one row
        /// per member with the member's total, or every check-in with a count that runs within each
        /// stretch of consecutive rows for the same member.
        /// </summary>
        private void GetMembers()
        {
            string filterPlanName = "NONE";
            bool allowDups = true;
            // Answering Yes sets allowDups to false, and that shows every check-in. Answering No
            // folds the rows to one per member.
            if (MessageBox.Show("Do you want to show duplicate members?", "Duplicated Members", MessageBoxButtons.YesNo) == DialogResult.Yes) allowDups = false;
            //get the member to search for
            _MemberInfo member = (_MemberInfo)cbxMember.SelectedItem;
            int memberID = member.memberID;

            // The pickers are turned into integers with CSUtilities.GetDate and compared with
            // CheckIn.DateIn, both ends included.
            int dateFrom = CSUtilities.GetDate(dtpFromDate.Value);
            int dateTo = CSUtilities.GetDate(dtpToDate.Value);
            StringBuilder sColumns = new StringBuilder();
            sColumns.Append("SELECT CheckIn.DateIn, CheckIn.TimeIn, CheckIn.DateOut, CheckIn.TimeOut, CheckIn.CheckinStatusID, CheckIn.StationID, Members.FirstName, Members.LastName, Members.CardNumber, Members.MemberID,MembershipPlan.Name ");
            sColumns.Append("FROM (CheckIn INNER JOIN Members ON CheckIn.MemberID = Members.MemberID) INNER JOIN MembershipPlan ON CheckIn.PlanID = MembershipPlan.PlanID ");
            sColumns.Append(" WHERE CheckIn.DateIn >= ");
            sColumns.Append(dateFrom);
            sColumns.Append(" AND Checkin.DateIn <= ");
            sColumns.Append(dateTo);
            sColumns.Append(" AND Members.Deleted = 0");
            // A chosen member replaces the club condition, so that member's check-ins from any
            // club are returned.
            if (memberID > 0)
            {
                sColumns.Append(" AND Members.MemberID = ");
                sColumns.Append(memberID);
            }
            else
            {
                if (CSGlobals.HowManyClubs > 1)
                {
                    if (_SelectedClubID > 0)
                    {
                        sColumns.Append(" AND Checkin.ClubID = ");
                        sColumns.Append(_SelectedClubID);
                    }
                }
                else
                {
                    sColumns.Append(" AND Checkin.ClubID = ");
                    sColumns.Append(CSGlobals.ClubID);
                }
            }

            // Plan is matched by name, with single quotes doubled so a name containing an
            // apostrophe stays inside the SQL string literal.
            if (cbxMembership.SelectedIndex > 0)
            {
                _MembershipPlan plan = (_MembershipPlan)cbxMembership.SelectedItem;
                filterPlanName = plan.name;
                sColumns.Append(" AND MembershipPlan.Name = '");
                sColumns.Append(filterPlanName.Replace("'", "''"));
                sColumns.Append("'");
            }
            if (cbxStation.SelectedIndex > 0)
            {
                _Station station = (_Station)cbxStation.SelectedItem;
                sColumns.Append(" AND Checkin.StationID = ");
                sColumns.Append(station.stationID);
            }

            // Choosing "Check-in OK" (index 1, ID "0") adds CheckinStatusID = 0.
            if (cbxCheckinResult.SelectedIndex > 0)
            {
                _CheckinResult res = (_CheckinResult)cbxCheckinResult.SelectedItem;
                sColumns.Append(" AND Checkin.CheckinStatusID = ");
                sColumns.Append(res.checkinResultID);
            }
            // Folding relies on rows for the same member being next to each other, so that mode
            // sorts by MemberID first. The per-check-in mode sorts newest first.
            if (allowDups == true)
                sColumns.Append(" ORDER BY Checkin.MemberID,Checkin.DateIn DESC,Checkin.TimeIn DESC");
            else
                sColumns.Append(" ORDER BY Checkin.DateIn DESC,Checkin.TimeIn DESC,Checkin.MemberID");
            DataSet dsData = CSUtilities.GetDataSet("checkin report", sColumns.ToString());
            if (dsData != null && dsData.Tables[0].Rows.Count > 0)
            {
                this.Cursor = Cursors.WaitCursor;
                // Sized to the current column count, so every index field that was not shifted out
                // falls inside it. The same array is refilled for each row.
                string[] tmpResults = new string[lstCheckin.Columns.Count];
                int nextID, currentMember;

                // memberID is reused as "the member whose run is being counted", starting with the
                // first row's member.
                memberID = (int)dsData.Tables[0].Rows[0]["MemberID"];
                currentMember = memberID;
                nextID = memberID;
                // nextID looks one row ahead. On the last row it keeps its previous value, which
                // is the last row's own member.
                for (int i = 0; i < dsData.Tables[0].Rows.Count; i++)
                {
                    currentMember = (int)dsData.Tables[0].Rows[i]["MemberID"];
                    if (i + 1 < dsData.Tables[0].Rows.Count)
                        nextID = (int)dsData.Tables[0].Rows[i + 1]["MemberID"];
                    tmpResults[MEMBERS_LAST_NAME] = dsData.Tables[0].Rows[i]["LastName"].ToString();
                    tmpResults[MEMBERS_FIRST_NAME] = dsData.Tables[0].Rows[i]["FirstName"].ToString();
                    tmpResults[CARD_NUMBER] = dsData.Tables[0].Rows[i]["CardNumber"].ToString();
                    tmpResults[CHECKIN_DATE] = this.FormatDate(dsData.Tables[0].Rows[i]["DateIn"].ToString());
                    int timeIn = (int)dsData.Tables[0].Rows[i]["TimeIn"];
                    tmpResults[TIME_IN] = CSUtilities.FormatTime(timeIn.ToString());
                    int timeOut = (int)dsData.Tables[0].Rows[i]["TimeOut"];
                    if (timeOut == 0)
                        tmpResults[TIME_OUT] = "N/A";
                    else
                        tmpResults[TIME_OUT] = CSUtilities.FormatTime(timeOut.ToString());
                    // A change of member ahead closes the run: the count including this row is
                    // recorded and then reset. For member IDs 5, 5, 5, 8, the counts written are
                    // 1, 2, 3 and then 1.
                    if (nextID != memberID)
                    {
                        _CountOfCheckins++;
                        tmpResults[CHECKIN_COUNT] = _CountOfCheckins.ToString();
                        _CountOfCheckins = 0;
                        memberID = nextID;
                    }
                    else
                    {
                        _CountOfCheckins++;
                        tmpResults[CHECKIN_COUNT] = _CountOfCheckins.ToString();
                    }
                    // A TimeOut of 0 means no check-out, and duration is then "N/A" rather than a
                    // computed value.
                    if (timeOut == 0)
                        tmpResults[DURATION] = "N/A";
                    else
                        tmpResults[DURATION] = CalculateDuration(timeIn, timeOut);
                    tmpResults[MEMBERSHIP] = dsData.Tables[0].Rows[i]["Name"].ToString();
                    // Each row also triggers separate lookups for result, health plan, health plan
                    // ID and date of birth, so a large range issues several queries per row.
                    tmpResults[RESULT] = GetResult(dsData.Tables[0].Rows[i]["CheckinStatusID"].ToString());
                    if (_UsingHealthPlan)
                    {
                        tmpResults[HEALTH_PLAN] = GetHealthPlan(currentMember);
                        tmpResults[HEALTH_PLAN_ID] = GetHealthPlanID(currentMember);
                    }
                    tmpResults[DATE_OF_BIRTH] = GetMembersDateOfBirth(currentMember);
                    if (CSGlobals.HasMultipleWorkstations)
                        tmpResults[STATION_NAME] = GetStationName((int)dsData.Tables[0].Rows[i]["StationID"]);
                    // When folding, a row is held back while its count is still running. It is
                    // added only when the count has just been reset by a member change, or when it
                    // is the final row. For 5, 5, 5, 8, only the third row (count 3) and the
                    // fourth (count 1) are added; the shown date is each member's oldest check-in
                    // in the range.
                    if (!(allowDups == true && _CountOfCheckins > 0 && !(i + 1 == dsData.Tables[0].Rows.Count)))
                    {
                        ListViewItem tmpMember = new ListViewItem(tmpResults);
                        tmpMember.Tag = currentMember;
                        lstCheckin.Items.Add(tmpMember);
                    }
                }
                this.Cursor = Cursors.Default;
            }
            else
            {
                // No check-ins for one chosen member still produces a row of their details with
                // count "0". It needs a matching MemberDetails row; otherwise an error box is
                // shown.
                if (memberID > 0)
                {
                    StringBuilder cols = new StringBuilder();
                    cols.Append("Select * from Members inner join MemberDetails on members.MemberID = MemberDetails.MemberID  Where Members.MemberID = ");
                    cols.Append(memberID);
                    DataSet dsD = CSUtilities.GetDataSet("member not found checkin report", cols.ToString());
                    if (dsD != null && dsD.Tables[0].Rows.Count > 0)
                    {
                        // A fresh array, so any index not set below (no health plan, no station)
                        // is left null.
                        string[] tmpResults = new string[lstCheckin.Columns.Count];
                        tmpResults[MEMBERS_LAST_NAME] = dsD.Tables[0].Rows[0]["LastName"].ToString();
                        tmpResults[MEMBERS_FIRST_NAME] = dsD.Tables[0].Rows[0]["FirstName"].ToString();
                        tmpResults[CARD_NUMBER] = dsD.Tables[0].Rows[0]["CardNumber"].ToString();
                        tmpResults[CHECKIN_DATE] = "NONE";
                        tmpResults[TIME_IN] = "NONE";
                        tmpResults[TIME_OUT] = "N/A";
                        tmpResults[CHECKIN_COUNT] = "0";
                        tmpResults[DURATION] = "N/A";
                        tmpResults[MEMBERSHIP] = "N/A";
                        tmpResults[RESULT] = "N/A";
                        if (_UsingHealthPlan)
                        {
                            tmpResults[HEALTH_PLAN] = GetHealthPlan(memberID);
                            tmpResults[HEALTH_PLAN_ID] = GetHealthPlanID(memberID);
                        }
                        tmpResults[DATE_OF_BIRTH] = GetMembersDateOfBirth(memberID);
                        if (CSGlobals.HasMultipleWorkstations)
                            tmpResults[STATION_NAME] = "N/A";
                        ListViewItem tmpMember = new ListViewItem(tmpResults);
                        tmpMember.Tag = memberID;
                        lstCheckin.Items.Add(tmpMember);
                    }
                    else
                    {
                        frmCSMessageBox dialog = new frmCSMessageBox("There was an error finding this member", 3);
                        dialog.ShowDialog();
                        dialog.Dispose();
                    }
                }
                else
                {
                    // With "everyone" chosen and nothing found, only a message appears and the
                    // list stays empty.
                    frmCSMessageBox dialog = new frmCSMessageBox("There was nothing found using these filters", 3);
                    dialog.ShowDialog();
                    dialog.Dispose();
                }
            }
        }

        /// <summary>
        /// Same walk as GetMembers, over GuestCheckIn joined to Members through ProspectID. Only
        /// the member or club, dates and plan filter it; result is fixed text. Station, health plan
        /// and date-of-birth cells are never set here.
        /// </summary>
        private void GetGuests()
        {
            string filterPlanName = "NONE";
            bool allowDups = true;
            // Same inverted sense as for members: Yes sets allowDups to false and lists every
            // guest check-in.
            if (MessageBox.Show("Do you want to show duplicate guests?", "Duplicated Guests", MessageBoxButtons.YesNo) == DialogResult.Yes) allowDups = false;
            //get the member to search for
            _MemberInfo member = (_MemberInfo)cbxMember.SelectedItem;
            int memberID = member.memberID;

            int dateFrom = CSUtilities.GetDate(dtpFromDate.Value);
            int dateTo = CSUtilities.GetDate(dtpToDate.Value);
            StringBuilder sColumns = new StringBuilder();
            // No CheckinStatusID or StationID is selected, so the station and result filters do
            // not narrow guest rows.
            sColumns.Append("SELECT GuestCheckIn.DateIn, GuestCheckIn.TimeIn, GuestCheckIn.DateOut, GuestCheckIn.TimeOut, Members.FirstName, Members.LastName, Members.CardNumber, Members.MemberID,MembershipPlan.Name ");
            sColumns.Append("FROM (GuestCheckIn INNER JOIN Members ON GuestCheckIn.ProspectID = Members.MemberID) INNER JOIN MembershipPlan ON GuestCheckIn.MembershipID = MembershipPlan.PlanID ");
            sColumns.Append(" WHERE GuestCheckIn.DateIn >= ");
            sColumns.Append(dateFrom);
            sColumns.Append(" AND GuestCheckin.DateIn <= ");
            sColumns.Append(dateTo);
            sColumns.Append(" AND Members.Deleted = 0 ");

            if (memberID > 0)
            {
                sColumns.Append(" AND Members.MemberID = ");
                sColumns.Append(memberID);
            }
            else
            {
                if (CSGlobals.HowManyClubs > 1)
                {
                    if (_SelectedClubID > 0)
                    {
                        sColumns.Append(" AND GuestCheckIn.ClubID = ");
                        sColumns.Append(_SelectedClubID);
                    }
                }
                else
                {
                    sColumns.Append(" AND GuestCheckIn.ClubID = ");
                    sColumns.Append(CSGlobals.ClubID);
                }
            }

            if (cbxMembership.SelectedIndex > 0)
            {
                _MembershipPlan plan = (_MembershipPlan)cbxMembership.SelectedItem;
                filterPlanName = plan.name;
                sColumns.Append(" AND MembershipPlan.Name = '");
                sColumns.Append(filterPlanName.Replace("'", "''"));
                sColumns.Append("'");
            }
            // Folding needs the rows grouped by person. The other mode sorts by date ascending,
            // which is the reverse of the member listing.
            if (allowDups == true)
                sColumns.Append(" ORDER BY GuestCheckin.MemberID");
            else
                sColumns.Append(" ORDER BY GuestCheckin.DateIn,GuestCheckin.ProspectID");
            DataSet dsData = CSUtilities.GetDataSet("checkin report", sColumns.ToString());
            if (dsData != null && dsData.Tables[0].Rows.Count > 0)
            {
                this.Cursor = Cursors.WaitCursor;
                string[] tmpResults = new string[lstCheckin.Columns.Count];
                int nextID, currentMember;
                // Reset here because GetMembers can end with a non-zero count when its last member
                // had several rows.
                _CountOfCheckins = 0;
                memberID = (int)dsData.Tables[0].Rows[0]["MemberID"];
                currentMember = memberID;
                nextID = memberID;
                for (int i = 0; i < dsData.Tables[0].Rows.Count; i++)
                {
                    currentMember = (int)dsData.Tables[0].Rows[i]["MemberID"];
                    if (i + 1 < dsData.Tables[0].Rows.Count)
                        nextID = (int)dsData.Tables[0].Rows[i + 1]["MemberID"];
                    tmpResults[MEMBERS_LAST_NAME] = dsData.Tables[0].Rows[i]["LastName"].ToString();
                    tmpResults[MEMBERS_FIRST_NAME] = dsData.Tables[0].Rows[i]["FirstName"].ToString();
                    tmpResults[CARD_NUMBER] = dsData.Tables[0].Rows[i]["CardNumber"].ToString();
                    tmpResults[CHECKIN_DATE] = this.FormatDate(dsData.Tables[0].Rows[i]["DateIn"].ToString());
                    int timeIn = (int)dsData.Tables[0].Rows[i]["TimeIn"];
                    tmpResults[TIME_IN] = CSUtilities.FormatTime(timeIn.ToString());
                    int timeOut = (int)dsData.Tables[0].Rows[i]["TimeOut"];
                    if (timeOut == 0)
                        tmpResults[TIME_OUT] = "N/A";
                    else
                        tmpResults[TIME_OUT] = CSUtilities.FormatTime(timeOut.ToString());
                    if (nextID != memberID)
                    {
                        _CountOfCheckins++;
                        tmpResults[CHECKIN_COUNT] = _CountOfCheckins.ToString();
                        _CountOfCheckins = 0;
                        memberID = nextID;
                    }
                    else
                    {
                        _CountOfCheckins++;
                        tmpResults[CHECKIN_COUNT] = _CountOfCheckins.ToString();
                    }
                    if (timeOut == 0)
                        tmpResults[DURATION] = "N/A";
                    else
                        tmpResults[DURATION] = CalculateDuration(timeIn, timeOut);
                    tmpResults[MEMBERSHIP] = dsData.Tables[0].Rows[i]["Name"].ToString();
                    // btnApplyFilters_Click compares against this text, so a result filter other
                    // than "ALL" removes every guest row.
                    tmpResults[RESULT] = "Guest Check In";
                    // Same keep-or-hold rule as in GetMembers.
                    if (!(allowDups == true && _CountOfCheckins > 0 && !(i + 1 == dsData.Tables[0].Rows.Count)))
                    {
                        ListViewItem tmpMember = new ListViewItem(tmpResults);
                        tmpMember.Tag = currentMember;
                        lstCheckin.Items.Add(tmpMember);
                    }
                }
                this.Cursor = Cursors.Default;
            }
            else
            {
                // Guests with no rows always just get this message, even when one guest was
                // picked.
                MessageBox.Show("There were no check-ins using these filters");
            }
        }

        /// <summary>
        /// Returns the Description of the member's MemberIDtypes row for the health plan type, or
        /// "NOT FOUND" when there is none; if several rows match, the first returned wins.
        /// </summary>
        private string GetHealthPlan(int memberID)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Select * from MemberIDtypes Where MemberID = ");
            sb.Append(memberID);
            sb.Append(" AND IDType = ");
            sb.Append(_HealthPlanTableID);
            DataSet dsData = CSUtilities.GetDataSet("members health plan", sb.ToString());
            if (dsData != null && dsData.Tables[0].Rows.Count > 0)
            {
                return dsData.Tables[0].Rows[0]["Description"].ToString();
            }
            else
            { return "NOT FOUND"; }
        }
        /// <summary>
        /// Same lookup keyed by _HealthPlanIDTableID; when that is 0, it searches for IDType 0.
        /// </summary>
        private string GetHealthPlanID(int memberID)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Select * from MemberIDtypes Where MemberID = ");
            sb.Append(memberID);
            sb.Append(" AND IDType = ");
            sb.Append(_HealthPlanIDTableID);
            DataSet dsData = CSUtilities.GetDataSet("members health plan id", sb.ToString());
            if (dsData != null && dsData.Tables[0].Rows.Count > 0)
            {
                return dsData.Tables[0].Rows[0]["Description"].ToString();
            }
            else
            { return "NOT FOUND"; }
        }

        /// <summary>
        /// Reads MemberDetails.DOB as an int in YYYYMMDD form. A stored 0 gives "MISSING", no row
        /// gives "NOT FOUND", and anything else goes through FormatDate.
        /// </summary>
        private string GetMembersDateOfBirth(int memberID)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Select DOB from MemberDetails Where MemberID = ");
            sb.Append(memberID);
            DataSet dsData = CSUtilities.GetDataSet("members DOB", sb.ToString());
            if (dsData != null && dsData.Tables[0].Rows.Count > 0)
            {
                // The unboxing cast needs DOB to come back as a 32-bit integer; a null DOB would
                // throw here.
                int test = (int)dsData.Tables[0].Rows[0][0];
                if (test == 0) return "MISSING"; else return FormatDate(test.ToString());
            }
            else
            { return "NOT FOUND"; }
        }

        /// <summary>
        /// Resolves a StationID against the combo items, not the database, so stations that
        /// PopulateStations did not list show as "NOT FOUND".
        /// </summary>
        private string GetStationName(int stationID)
        {
            string retVal = "NOT FOUND";
            for (int i = 0; i < cbxStation.Items.Count; i++)
            {
                _Station station = (_Station)cbxStation.Items[i];
                if (station.stationID == stationID)
                {
                    retVal = station.stationName;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Turns YYYYMMDD text into MM/dd/yyyy. Text that is not exactly eight characters long
        /// gives "00/00/0000".
        /// </summary>
        private string FormatDate(string InDate)
        {
            if (InDate.Length != 8)
            {
                return "00/00/0000";
            }
            else
            {
                // InDate is in YYYYMMDD
                string mm = InDate.Substring(4, 2);
                string dd = InDate.Substring(6, 2);
                string yyyy = InDate.Substring(0, 4);
                // Characters 0-3 are the year, 4-5 the month and 6-7 the day. An out-of-range
                // month or day makes the DateTime constructor throw.
                DateTime thisDate = new DateTime(Convert.ToInt32(yyyy), Convert.ToInt32(mm), Convert.ToInt32(dd));

                // In a custom format the "/" is replaced by the current culture's date separator.
                return thisDate.ToString("MM/dd/yyyy");
            }
        }

        /// <summary>
        /// Member combo item. The ToString override supplies the text the ComboBox shows; memberID
        /// 0 marks the "All …" entry.
        /// </summary>
        private struct _MemberInfo
        {
            public int memberID;
            public string name;

            public override string ToString()
            {
                return name;
            }
        }

        /// <summary>
        /// Plan combo item; planID is kept as text, and the filters use name, not ID.
        /// </summary>
        private struct _MembershipPlan
        {
            public string planID;
            public string name;

            public override string ToString()
            {
                return name;
            }
        }

        /// <summary>
        /// Result combo item; checkinResultID goes straight into the SQL condition, and result is
        /// compared with the Result cell.
        /// </summary>
        private struct _CheckinResult
        {
            public string checkinResultID;
            public string result;
            public override string ToString()
            {
                return result;
            }
        }
        /// <summary>
        /// Station combo item; stationID 0 is the "ALL" entry, and GetStationName maps IDs back to
        /// stationName through these items.
        /// </summary>
        private struct _Station
        {
            public string stationName;
            public int stationID;

            public override string ToString()
            {
                return stationName;
            }
        }
    }
}
