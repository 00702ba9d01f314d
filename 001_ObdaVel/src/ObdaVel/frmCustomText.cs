/*
 * Builds a member report on custom text for a Windows Forms window. Checkboxes and a combo box set
 * private filter flags. Run Report turns those flags into one SQL query over Members joined to
 * MemberDetails, looks up each row's custom text and description, and fills a nine-column list
 * view. Print Report and Export Data read that list view back rather than the database, so they
 * only have rows after a run. Export writes a CSV file and keeps its path in _FileName, which View
 * Report needs before it will open anything. The alias frmSelectClub names ElreRia.ChooseClub, the
 * dialog used to pick a club on multi-club setups.
 */
using frmSelectClub = ElreRia.ChooseClub;
using ElreRia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace ObdaVel
{
    /// <summary>
    /// Report window; all state lives in the private fields below and is changed only by the
    /// control event handlers.
    /// </summary>
    public class frmCustomText : Form
    {
        /// <summary>
        /// The three "show" flags mirror the three member checkboxes; the handlers keep at most one
        /// of them true, but all three may be false, in which case the query gets no member filter
        /// at all.
        /// </summary>
        private bool _ShowAllMembers;
        private bool _ShowOnlyMembersWithCustomText;
        private bool _ShowOnlyMembersWithoutCustomText;
        /// <summary>
        /// Prospects and active-only are kept mutually exclusive by their checkbox handlers:
        /// checking one clears the other.
        /// </summary>
        private bool _ShowProspects;
        private bool _ShowActiveOnly;
        /// <summary>
        /// Path of the last successful export; View Report refuses to run until it holds something,
        /// and it keeps the old path if a later save dialog is cancelled.
        /// </summary>
        private string _FileName;
        /// <summary>
        /// ID picked in the combo box; 0 is the "ALL" entry added first by PopulateCustomText.
        /// </summary>
        private int _SelectedCustomTextID;
        /// <summary>
        /// Hand-off between GetDescriptionOfCustomText and GetCustomText for the "ALL" case: the
        /// first stores the member's ID type here and the second reads it and resets it to 0.
        /// </summary>
        private int _CurrentCustomTextID;
        /// <summary>
        /// Comparer attached to the list view in the constructor; its SortColumn and Order are
        /// changed by lstCustomText_ColumnClick.
        /// </summary>
        ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// These indexes must match both the column order added in InitializeComponent and the
        /// slots of the columns array in btnRunReport_Click; print uses them too, while export uses
        /// the same positions as literals 1 to 8.
        /// </summary>
        int COLUMN_MEMBERS_NAME = 0;
        int COLUMN_CUSTOM_TEXT = 1;
        int COLUMN_DESCRIPTION = 2;
        int COLUMN_MEMBERSHIP_PLAN = 3;
        int COLUMN_ADDRESS = 4;
        int COLUMN_EXPIRATION = 5;
        int COLUMN_MEMBER_SINCE = 6;
        int COLUMN_HOME_PHONE = 7;
        int COLUMN_DATE_OF_BIRTH = 8;

        private System.Windows.Forms.ListView lstCustomText;
        private System.Windows.Forms.ColumnHeader MemberName;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnViewReport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chbxMembersDontHave;
        private System.Windows.Forms.CheckBox chbxMembersThatHave;
        private System.Windows.Forms.CheckBox chbxAllMembers;
        private System.Windows.Forms.Button btnRunReport;
        private System.Windows.Forms.ColumnHeader colMembershipPlan;
        private System.Windows.Forms.ColumnHeader colAddress;
        private System.Windows.Forms.ColumnHeader colCustomText;
        private System.Windows.Forms.Button btnPrintReport;
        private System.Windows.Forms.ColumnHeader colExpiration;
        private System.Windows.Forms.ColumnHeader colMemberSince;
        private System.Windows.Forms.ColumnHeader colHomePhone;
        private System.Windows.Forms.ColumnHeader colDOB;
        private System.Windows.Forms.GroupBox gpbxFiltering;
        private System.Windows.Forms.ComboBox cbxCustomText;
        private System.Windows.Forms.Label lblCustomText;
        private System.Windows.Forms.CheckBox cbxActiveOnly;
        private System.Windows.Forms.CheckBox cbxDisplayProspects;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Combo box entry pairing an ID type with its text.
        /// </summary>
        public struct _CustomText
        {
            public int customTextID;
            public string customTextDescription;
            /// <summary>
            /// The combo box shows items through ToString, so this makes the description the
            /// visible text.
            /// </summary>
            public override string ToString()
            {
                return customTextDescription;
            }
        }


        /// <summary>
        /// PopulateCustomText selects index 0, which raises the SelectedIndexChanged handler wired
        /// in InitializeComponent and leaves _SelectedCustomTextID at 0; the sorter is attached
        /// afterwards while the list is still empty.
        /// </summary>
        public frmCustomText()
        {
            InitializeComponent();
            _SelectedCustomTextID = 0;
            _CurrentCustomTextID = 0;
            _ShowProspects = false;
            _ShowActiveOnly = false;
            PopulateCustomText();
            lvwColumnSorter = new ListViewColumnSorter();
            lstCustomText.ListViewItemSorter = lvwColumnSorter;
        }
        /// <summary>
        /// Fills the combo box with an "ALL" entry of ID 0 followed by one entry per IDTypes row,
        /// in the order the query returns them.
        /// </summary>
        private void PopulateCustomText()
        {
            _CustomText custTextRec = new _CustomText();
            custTextRec.customTextID = 0;
            custTextRec.customTextDescription = "ALL";
            cbxCustomText.Items.Add(custTextRec);
            
            DataSet dsCustomText = CSDatabase.GetDataSet("custom text", "Select * from IDTypes");
            if (dsCustomText != null && dsCustomText.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dsCustomText.Tables[0].Rows.Count; i++)
                {
                    _CustomText recCustomText = new _CustomText();
                    // A direct cast, so the IdType column must come back as an int or this throws
                    // InvalidCastException.
                    recCustomText.customTextID = (int)dsCustomText.Tables[0].Rows[i]["IdType"];
                    recCustomText.customTextDescription = dsCustomText.Tables[0].Rows[i]["Description"].ToString();
                    cbxCustomText.Items.Add(recCustomText);
                }
                cbxCustomText.SelectedIndex = 0;
            }
            // Selects "ALL" even when the query returned nothing or null, so the combo box always
            // has a selection.
            cbxCustomText.SelectedIndex = 0;
        }
        /// <summary>
        /// Returns true only when the dialog ends with OK and the chosen path is longer than three
        /// characters; the path is stored in _FileName before the length check.
        /// </summary>
        private bool GetFileName()
        {
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
            saveFileDialog.InitialDirectory = @"C:\ElreRia\reports";
            if (saveFileDialog.ShowDialog() != DialogResult.OK) return false;

            _FileName = saveFileDialog.FileName;
            if (_FileName.Length > 3) return true;
            return false;
        }


        /// <summary>
        /// The three member checkboxes act like radio buttons that can also all be off. Unchecking
        /// another box from here raises its own handler, which only clears its flag again. The
        /// other two handlers follow the same pattern.
        /// </summary>
        private void chbxAllMembers_CheckedChanged(object sender, EventArgs e)
        {
            if (chbxAllMembers.Checked)
            {
                _ShowAllMembers = true;
                chbxMembersThatHave.Checked = false;
                _ShowOnlyMembersWithCustomText = false;
                chbxMembersDontHave.Checked = false;
                _ShowOnlyMembersWithoutCustomText = false;
            }
            else{
                _ShowAllMembers = false;
            }
        }

        private void chbxMembersThatHave_CheckedChanged(object sender, EventArgs e)
        {
            if (chbxMembersThatHave.Checked)
            {
                chbxAllMembers.Checked = false;
                _ShowAllMembers = false;
                _ShowOnlyMembersWithCustomText = true;
                chbxMembersDontHave.Checked = false;
                _ShowOnlyMembersWithoutCustomText = false;
            }
            else
            {
                _ShowOnlyMembersWithCustomText = false;
            }
        }

        private void chbxMembersDontHave_CheckedChanged(object sender, EventArgs e)
        {
            if (chbxMembersDontHave.Checked)
            {
                chbxAllMembers.Checked = false;
                _ShowAllMembers = false;
                chbxMembersThatHave.Checked = false;
                _ShowOnlyMembersWithCustomText = false;
                _ShowOnlyMembersWithoutCustomText = true;
            }
            else
            {
                _ShowOnlyMembersWithoutCustomText = false;
            }
        }
        /// <summary>
        /// Returns the Description of a member's MemberIDTypes row, or "NONE". With customTextID 0
        /// ("ALL") it first takes the ID type of the member's first row and stores it in
        /// _CurrentCustomTextID for GetCustomText. Example: member 42 has a row with IDType 3, so
        /// the second query asks for IDType = 3 AND MemberID = 42. If the member has no row, the ID
        /// stays 0 and the query asks for IDType = 0.
        /// </summary>
        private string GetDescriptionOfCustomText(int customTextID, string memberID)
        {
            StringBuilder tsqlMonster = new StringBuilder();
            if (customTextID == 0)
            {
                tsqlMonster.Append("Select * From MemberIdTypes Where MemberID = ");
                tsqlMonster.Append(memberID);
                DataSet dsID = CSDatabase.GetDataSet("customID", tsqlMonster.ToString());
                if (dsID != null && dsID.Tables[0].Rows.Count > 0)
                {
                    customTextID = (int)dsID.Tables[0].Rows[0]["IDType"];
                    _CurrentCustomTextID = customTextID;
                }
                // Clears the first query so the builder can be reused for the second one.
                tsqlMonster.Remove(0, tsqlMonster.Length);
            }
            
            tsqlMonster.Append("Select * from MemberIDTypes Where IDType = ");
            tsqlMonster.Append(customTextID);
            // A memberID of "0" drops the member condition and matches the first row of any member
            // with that ID type.
            if (memberID != "0")
            {
                tsqlMonster.Append(" AND MemberID = ");
                tsqlMonster.Append(memberID);
            }
            DataSet dsDescription = CSDatabase.GetDataSet("get description", tsqlMonster.ToString());
            if (dsDescription != null && dsDescription.Tables[0].Rows.Count > 0)
            {
                return dsDescription.Tables[0].Rows[0]["Description"].ToString();
            }
            return "NONE";
        }
        /// <summary>
        /// Turns an ID type into its IDTypes description, or "NONE". It must run after
        /// GetDescriptionOfCustomText for the same row, because with ID 0 it uses the value that
        /// call stored. It resets _CurrentCustomTextID to 0 on both paths so the next row starts
        /// clean.
        /// </summary>
        private string GetCustomText(int customTextID)
        {
            if (customTextID == 0) customTextID = _CurrentCustomTextID;
            StringBuilder tsqlMonster = new StringBuilder();

            tsqlMonster.Append("Select * from IDTypes Where IdType = ");
            tsqlMonster.Append(customTextID);
            DataSet dsCustomText = CSDatabase.GetDataSet("custom text", tsqlMonster.ToString());
            if (dsCustomText != null && dsCustomText.Tables[0].Rows.Count > 0)
            {
                _CurrentCustomTextID = 0;
                return dsCustomText.Tables[0].Rows[0]["Description"].ToString();
            }
            _CurrentCustomTextID = 0;
            return "NONE";
        }
        /// <summary>
        /// Rebuilds the whole list from the database on every click. It builds the query from the
        /// flags, optionally asks for a club, then filters and formats each row into the list view.
        /// Example with "have custom text", ID 3, no prospects and club 2: "...Where
        /// Members.MemberID IN (Select MemberID from MemberIdTypes Where IDType = 3) AND Deleted =
        /// 0 AND Prospect = 0 AND Members.ClubID = 2 ORDER BY Members.LastName, Members.FirstName".
        /// </summary>
        private void btnRunReport_Click(object sender, EventArgs e)
        {
            lstCustomText.Items.Clear();
            this.Cursor = Cursors.WaitCursor;
            DataSet dsCustomText = null;
            // These stay "N/A" for the "without custom text" report, since the per-row lookups are
            // skipped there.
            string customDescription = "N/A";
            string customText = "N/A";

            StringBuilder tsqlMonster = new StringBuilder();
            tsqlMonster.Remove(0, tsqlMonster.Length);
            tsqlMonster.Append("Select Members.MemberID as MemID,Members.FirstName,Members.LastName,Members.CardNumber,Members.PrimaryMembership,Members.ClubID,");
            tsqlMonster.Append("MemberDetails.Address1,MemberDetails.Address2,MemberDetails.DateJoined,");
            tsqlMonster.Append("MemberDetails.HomePhone,MemberDetails.DOB from Members inner join MemberDetails on Members.MemberID = MemberDetails.MemberID ");
            // Only one of the three flag blocks can add text, and each one opens the WHERE clause;
            // the club filter below relies on that to choose between AND and Where.
            if (_ShowAllMembers)
            {
                if (_ShowProspects)
                    tsqlMonster.Append(" Where deleted = 0");
                else
                    tsqlMonster.Append(" Where Deleted = 0 and Prospect = 0");
            }
            if (_ShowOnlyMembersWithCustomText)
            {
                if (_SelectedCustomTextID == 0)
                {
                    // With "ALL" selected, any ID type above 0 counts as having custom text.
                    tsqlMonster.Append(" Where Members.MemberID IN (Select MemberID from MemberIdTypes Where IDType > 0 ");
                }
                else
                {
                    tsqlMonster.Append(" Where Members.MemberID IN (Select MemberID from MemberIdTypes Where IDType = ");
                    tsqlMonster.Append(_SelectedCustomTextID);
                }
                // Closes the IN subquery from either branch before the Deleted and Prospect
                // conditions.
                tsqlMonster.Append(")");
                tsqlMonster.Append(" AND Deleted = 0");
                if (!_ShowProspects) tsqlMonster.Append(" AND Prospect = 0");
            }
            if (_ShowOnlyMembersWithoutCustomText)
            {
                if (_SelectedCustomTextID == 0)
                {
                    tsqlMonster.Append(" Where Members.MemberID NOT IN (Select MemberID From MemberIdTypes Where IDType > 0 ");
                }
                else
                {
                    tsqlMonster.Append(" Where Members.MemberID NOT IN (Select MemberID From MemberIdTypes Where IDType = ");
                    tsqlMonster.Append(_SelectedCustomTextID);
                }
                    tsqlMonster.Append(")");
                tsqlMonster.Append(" AND Deleted = 0");
                if (!_ShowProspects) tsqlMonster.Append(" AND Prospect = 0");
            }
            int clubID = 0;
            // On multi-club setups the club dialog appears on every run; a ClubID of 0 coming back
            // from it means no club filter.
            if (CSGlobals.IsMultiClub)
            {
                frmSelectClub selectClub = new frmSelectClub();
                selectClub.ShowDialog();
                clubID = selectClub.ClubID;
            }
            if (clubID != 0) {
                // When no member checkbox is ticked the query has no WHERE yet, so the club
                // condition must open one itself.
                tsqlMonster.Append((_ShowAllMembers || _ShowOnlyMembersWithCustomText || _ShowOnlyMembersWithoutCustomText) ? " AND Members.ClubID = " : " Where Members.ClubID = ");
                tsqlMonster.Append(clubID);
            }
            tsqlMonster.Append(" ORDER BY Members.LastName, Members.FirstName");
            dsCustomText = CSDatabase.GetDataSet("custom text", tsqlMonster.ToString());
            if (dsCustomText != null && dsCustomText.Tables[0].Rows.Count > 0)
            {
                // One array is reused for every row, and every slot is assigned before each
                // ListViewItem is built from it.
                string[] columns = new string[9];
                string memberName = "UNKNOWN";
                string memberID = "0";
                string customTextDescription = "NONE";
                string address = "NONE";
                string expiration = "NONE";
                int expirationDate;
                // Today's date in the same integer form as the expiration dates returned by
                // CSUtilities, so the two can be compared directly.
                int today = CSUtilities.GetDate(DateTime.Today);
                for (int k = 0; k < dsCustomText.Tables[0].Rows.Count; k++)
                {
                    memberName = dsCustomText.Tables[0].Rows[k]["LastName"].ToString() + ", " +
                        dsCustomText.Tables[0].Rows[k]["FirstName"].ToString() + " (" +
                        dsCustomText.Tables[0].Rows[k]["CardNumber"].ToString() + ")";
                    if (!_ShowOnlyMembersWithoutCustomText)
                    {
                        memberID = dsCustomText.Tables[0].Rows[k]["MemID"].ToString();
                        // The description call must come before GetCustomText, because in the
                        // "ALL" case it sets the ID type that GetCustomText reads.
                        customDescription = GetDescriptionOfCustomText(_SelectedCustomTextID, memberID);
                        customText = GetCustomText(_SelectedCustomTextID);
                    }
                    // Despite its name, this variable holds the membership plan name and fills the
                    // plan column.
                    customTextDescription = CSUtilities.GetMembershipPlanFromMembershipID(
                        dsCustomText.Tables[0].Rows[k]["PrimaryMembership"].ToString());
                    expirationDate = CSUtilities.GetExpirationDateUsingMembershipID(dsCustomText.Tables[0].Rows[k]["PrimaryMembership"].ToString());
                    // With active-only set, a row whose expiration integer is below today's is
                    // left out of the list entirely.
                    if (_ShowActiveOnly && expirationDate < today) {
                        //do nothing. Member is Inactive
                    } else
                    {
                        expiration = CSUtilities.FormatDate(expirationDate.ToString());
                        address = dsCustomText.Tables[0].Rows[k]["Address1"].ToString();
                        // Address2 is appended only when it is longer than two characters: "Apt 5"
                        // is added, while "2B" or an empty value is not.
                        if (dsCustomText.Tables[0].Rows[k]["Address2"].ToString().Length > 2)
                            address = address + " " + dsCustomText.Tables[0].Rows[k]["Address2"].ToString();
                        columns[COLUMN_MEMBERS_NAME] = memberName;
                        columns[COLUMN_CUSTOM_TEXT] = customText;
                        columns[COLUMN_DESCRIPTION] = customDescription;
                        columns[COLUMN_MEMBERSHIP_PLAN] = customTextDescription;
                        columns[COLUMN_ADDRESS] = address;
                        columns[COLUMN_EXPIRATION] = expiration;
                        columns[COLUMN_MEMBER_SINCE] = CSUtilities.FormatDate(dsCustomText.Tables[0].Rows[k]["DateJoined"].ToString());
                        columns[COLUMN_HOME_PHONE] = dsCustomText.Tables[0].Rows[k]["HomePhone"].ToString();
                        columns[COLUMN_DATE_OF_BIRTH] = CSUtilities.FormatDate(dsCustomText.Tables[0].Rows[k]["DOB"].ToString());
                        ListViewItem lvi = new ListViewItem(columns);
                        lstCustomText.Items.Add(lvi);
                    }
                    
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Prints the rows now in the list view, in their current sorted order, as fixed-width text
        /// lines. The widths below total 166 characters per line, and the header is padded with the
        /// same widths so the columns line up.
        /// </summary>
        private void btnPrintReport_Click(object sender, EventArgs e)
        {
            int MEMBERS_NAME_LENGTH = 26;
            int CUSTOM_TEXT_LENGTH = 18;
            int MEMBERSHIP_PLAN_LENGTH = 26;
            int DESCRIPTION_LENGTH = 22;
            int ADDRESS_LENGTH = 22;
            int EXPIRATION_LENGTH = 12;
            int MEMBER_SINCE_LENGTH = 12;
            int HOME_PHONE_LENGTH = 16;
            int DOB_LENGTH = 12;


            // Header labels; the same variables are reused below for each row's values.
            string memberName = "Member's Name";
            string customText = "Custom Text";
            string description = "Description";
            string membershipPlan = "Membership Plan";
            string address = "Address";
            string expiration = "Expiration";
            string memberSince = "Joined Date";
            string homePhone = "Home Phone";
            string dob = "Date of Birth";

            memberName = memberName.PadRight(MEMBERS_NAME_LENGTH);
            customText = customText.PadRight(CUSTOM_TEXT_LENGTH);
            description = description.PadRight(DESCRIPTION_LENGTH);
            membershipPlan = membershipPlan.PadRight(MEMBERSHIP_PLAN_LENGTH);
            address = address.PadRight(ADDRESS_LENGTH);
            expiration = expiration.PadRight(EXPIRATION_LENGTH);
            memberSince = memberSince.PadRight(MEMBER_SINCE_LENGTH);
            homePhone = homePhone.PadRight(HOME_PHONE_LENGTH);
            dob = dob.PadRight(DOB_LENGTH);

            string customTextHeader = memberName + customText + description + membershipPlan + address
                + expiration + memberSince + homePhone + dob;
            // The header string is handed to PrintEngine once; each row is then added as its own
            // print object.
            PrintEngine pe = new PrintEngine(customTextHeader, null);

            for (int k = 0; k < lstCustomText.Items.Count; k++)
            {
                prtCustomText prtCustomText = new prtCustomText();

                // Item Text is column 0, the member name, built in btnRunReport_Click as "Last,
                // First (Card)".
                memberName = lstCustomText.Items[k].Text;
                customText = lstCustomText.Items[k].SubItems[COLUMN_CUSTOM_TEXT].Text;
                description = lstCustomText.Items[k].SubItems[COLUMN_DESCRIPTION].Text;
                membershipPlan = lstCustomText.Items[k].SubItems[COLUMN_MEMBERSHIP_PLAN].Text;
                address = lstCustomText.Items[k].SubItems[COLUMN_ADDRESS].Text;
                expiration = lstCustomText.Items[k].SubItems[COLUMN_EXPIRATION].Text;
                memberSince = lstCustomText.Items[k].SubItems[COLUMN_MEMBER_SINCE].Text;
                homePhone = lstCustomText.Items[k].SubItems[COLUMN_HOME_PHONE].Text;
                dob = lstCustomText.Items[k].SubItems[COLUMN_DATE_OF_BIRTH].Text;
                
                // Text values are cut to their width and then padded. Example: a 30-character name
                // keeps its first 26 characters, while "Smith, John (1234)" (18 characters) gets 8
                // trailing spaces.
                if (memberName.Length > MEMBERS_NAME_LENGTH) memberName = memberName.Substring(0, MEMBERS_NAME_LENGTH);
                prtCustomText._MembersName = memberName.PadRight(MEMBERS_NAME_LENGTH);
                if (customText.Length > CUSTOM_TEXT_LENGTH) customText = customText.Substring(0, CUSTOM_TEXT_LENGTH);
                if (membershipPlan.Length > MEMBERSHIP_PLAN_LENGTH) membershipPlan = membershipPlan.Substring(0, MEMBERSHIP_PLAN_LENGTH);
                prtCustomText._MembershipPlan = membershipPlan.PadRight(MEMBERSHIP_PLAN_LENGTH);
                if (description.Length > DESCRIPTION_LENGTH) description = description.Substring(0, DESCRIPTION_LENGTH);
                // prtCustomText has no field of its own for the custom text, so it prints in front
                // of the description, as in the header.
                prtCustomText._CustomDescription = customText.PadRight(CUSTOM_TEXT_LENGTH) + description.PadRight(DESCRIPTION_LENGTH);
                if (address.Length > ADDRESS_LENGTH) address = address.Substring(0, ADDRESS_LENGTH);
                prtCustomText._Address = address.PadRight(ADDRESS_LENGTH);
                // The four date and phone fields are only padded, not cut, so a value longer than
                // its width is kept whole.
                prtCustomText._Expiration = expiration.PadRight(EXPIRATION_LENGTH);
                prtCustomText._JoinDate = memberSince.PadRight(MEMBER_SINCE_LENGTH);
                prtCustomText._HomePhone = homePhone.PadRight(HOME_PHONE_LENGTH);
                prtCustomText._DateOfBirth = dob.PadRight(DOB_LENGTH);
                pe.AddPrintObject(prtCustomText);
            }

            // Landscape is set before printing so the 166-character lines have the wider page.
            pe.DefaultPageSettings.Landscape = true;
            pe.Print();
        }

        /// <summary>
        /// Writes the list view to the chosen CSV file: one header line, then one line per list row
        /// in its current order. Commas inside the first five fields are replaced by spaces so they
        /// don't split a field. Expiration, joined date, phone and birth date are written as they
        /// are.
        /// </summary>
        private void btnExport_Click_1(object sender, EventArgs e)
        {
            if (GetFileName())
            {
                this.Cursor = Cursors.WaitCursor;
                // Only this character is replaced; quotes and line breaks in values pass through
                // unchanged.
                const char COMMA = ',';

                string memberName = "";
                string customText = "";
                string description = "";
                string membershipPlan = "";
                string address = "";
                string expiration = "";

                StringBuilder sbColumns = new StringBuilder();

                try
                {
                    // The using block closes the writer even if a write throws.
                    using (StreamWriter sw = new StreamWriter(_FileName))
                    {
                        sbColumns.Append("Members Name,Custom Text,Description,Membership Plan,Address,Expiration,Join Date,Home Phone, D O B");
                        sw.WriteLine(sbColumns.ToString());
                        for (int k = 0; k < lstCustomText.Items.Count; k++)
                        {
                            memberName = lstCustomText.Items[k].Text;
                            memberName = memberName.Replace(COMMA, ' ');

                            customText = lstCustomText.Items[k].SubItems[1].Text;
                            customText = customText.Replace(COMMA, ' ');

                            description = lstCustomText.Items[k].SubItems[2].Text;
                            description = description.Replace(COMMA, ' ');

                            membershipPlan = lstCustomText.Items[k].SubItems[3].Text;
                            membershipPlan = membershipPlan.Replace(COMMA, ' ');

                            address = lstCustomText.Items[k].SubItems[4].Text;
                            address = address.Replace(COMMA, ' ');

                            expiration = lstCustomText.Items[k].SubItems[5].Text;

                            // The builder is emptied at the start of each row so the previous line
                            // is not repeated.
                            sbColumns.Remove(0, sbColumns.Length);
                            sbColumns.Append(memberName);
                            sbColumns.Append(",");
                            sbColumns.Append(customText);
                            sbColumns.Append(",");
                            sbColumns.Append(description);
                            sbColumns.Append(",");
                            sbColumns.Append(membershipPlan);
                            sbColumns.Append(",");
                            sbColumns.Append(address);
                            sbColumns.Append(",");
                            sbColumns.Append(expiration);
                            sbColumns.Append(",");
                            sbColumns.Append(lstCustomText.Items[k].SubItems[6].Text);
                            sbColumns.Append(",");
                            sbColumns.Append(lstCustomText.Items[k].SubItems[7].Text);
                            sbColumns.Append(",");
                            sbColumns.Append(lstCustomText.Items[k].SubItems[8].Text);
                            sw.WriteLine(sbColumns.ToString());

                        }
                        sw.Flush();
                        sw.Close();
                    }
                }
                catch (Exception ex)
                {
                    this.Cursor = Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    return;
                }
                this.Cursor = Cursors.Default;
                // Called only after the file was written without an exception.
                CSUtilities.ExportComplete(_FileName);
            }
        }

        /// <summary>
        /// Opens the last exported file with CSUtilities.OpenWithDesktop. A null or very short
        /// _FileName means nothing has been exported in this window yet. Errors from opening are
        /// shown as a message box instead of being thrown.
        /// </summary>
        private void btnViewReport_Click_1(object sender, EventArgs e)
        {
            if (_FileName == null || _FileName.Length < 3)
            {
                System.Windows.Forms.MessageBox.Show("You must export the data prior to viewing");
                return;
            }
            try
            {
                CSUtilities.OpenWithDesktop(_FileName);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Clicking the column that is already sorted flips its order; clicking another column
        /// sorts that column ascending. The work is done by the sorter attached in the constructor,
        /// and the new order carries over into print and export.
        /// </summary>
        private void lstCustomText_ColumnClick(object sender, ColumnClickEventArgs e)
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

            // Perform the sort with these new sort options.
            lstCustomText.Sort();
        
        }

        /// <summary>
        /// Stores the ID of the chosen entry. A null selection is ignored, and every item is a
        /// _CustomText, so the cast holds for all items PopulateCustomText adds.
        /// </summary>
        private void cbxCustomText_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxCustomText.SelectedItem == null) return;
            _CustomText recCustomText = (_CustomText)cbxCustomText.SelectedItem;
            _SelectedCustomTextID = recCustomText.customTextID;
        }

        /// <summary>
        /// Checking prospects clears active-only, both the flag and the checkbox. Clearing the
        /// checkbox raises cbxActiveOnly_CheckedChanged, which only sets _ShowActiveOnly to false
        /// again.
        /// </summary>
        private void cbxDisplayProspects_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxDisplayProspects.Checked)
            {
                _ShowProspects = true;
                _ShowActiveOnly = false;
                cbxActiveOnly.Checked = false;
            }
            else
            {
                _ShowProspects = false;
            }
        }

        /// <summary>
        /// Mirror of cbxDisplayProspects_CheckedChanged: checking active-only clears the prospects
        /// flag and its checkbox.
        /// </summary>
        private void cbxActiveOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxActiveOnly.Checked)
            {
                cbxDisplayProspects.Checked = false;
                _ShowProspects = false;
                _ShowActiveOnly = true;
            }

            else
            {
                _ShowActiveOnly = false;
            }
        }

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler above. The list view's column order
        /// here defines the COLUMN_ indexes used by run, print and export. The custom-text combo
        /// box is a DropDownList, so the selection always comes from the items PopulateCustomText
        /// adds.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomText));
            this.lstCustomText = new System.Windows.Forms.ListView();
            this.MemberName = new System.Windows.Forms.ColumnHeader();
            this.colCustomText = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colMembershipPlan = new System.Windows.Forms.ColumnHeader();
            this.colAddress = new System.Windows.Forms.ColumnHeader();
            this.colExpiration = new System.Windows.Forms.ColumnHeader();
            this.colMemberSince = new System.Windows.Forms.ColumnHeader();
            this.colHomePhone = new System.Windows.Forms.ColumnHeader();
            this.colDOB = new System.Windows.Forms.ColumnHeader();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnViewReport = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbxActiveOnly = new System.Windows.Forms.CheckBox();
            this.cbxDisplayProspects = new System.Windows.Forms.CheckBox();
            this.chbxMembersDontHave = new System.Windows.Forms.CheckBox();
            this.chbxMembersThatHave = new System.Windows.Forms.CheckBox();
            this.chbxAllMembers = new System.Windows.Forms.CheckBox();
            this.btnRunReport = new System.Windows.Forms.Button();
            this.btnPrintReport = new System.Windows.Forms.Button();
            this.gpbxFiltering = new System.Windows.Forms.GroupBox();
            this.lblCustomText = new System.Windows.Forms.Label();
            this.cbxCustomText = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.gpbxFiltering.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstCustomText
            // 
            this.lstCustomText.BackColor = System.Drawing.Color.White;
            this.lstCustomText.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.MemberName,
            this.colCustomText,
            this.colDescription,
            this.colMembershipPlan,
            this.colAddress,
            this.colExpiration,
            this.colMemberSince,
            this.colHomePhone,
            this.colDOB});
            this.lstCustomText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstCustomText.FullRowSelect = true;
            this.lstCustomText.GridLines = true;
            this.lstCustomText.Location = new System.Drawing.Point(12, 12);
            this.lstCustomText.MultiSelect = false;
            this.lstCustomText.Name = "lstCustomText";
            this.lstCustomText.Size = new System.Drawing.Size(1373, 396);
            this.lstCustomText.TabIndex = 0;
            this.lstCustomText.UseCompatibleStateImageBehavior = false;
            this.lstCustomText.View = System.Windows.Forms.View.Details;
            this.lstCustomText.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstCustomText_ColumnClick);
            // 
            // MemberName
            // 
            this.MemberName.Text = "Member's Name";
            this.MemberName.Width = 300;
            // 
            // colCustomText
            // 
            this.colCustomText.Text = "Custom Text";
            this.colCustomText.Width = 160;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 260;
            // 
            // colMembershipPlan
            // 
            this.colMembershipPlan.Text = "Membership Plan";
            this.colMembershipPlan.Width = 260;
            // 
            // colAddress
            // 
            this.colAddress.Text = "Address";
            this.colAddress.Width = 200;
            // 
            // colExpiration
            // 
            this.colExpiration.Text = "Expiration";
            this.colExpiration.Width = 115;
            // 
            // colMemberSince
            // 
            this.colMemberSince.Text = "Member Since";
            this.colMemberSince.Width = 115;
            // 
            // colHomePhone
            // 
            this.colHomePhone.Text = "Home Phone";
            this.colHomePhone.Width = 125;
            // 
            // colDOB
            // 
            this.colDOB.Text = "DOB";
            this.colDOB.Width = 110;
            // 
            // btnExport
            // 
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(228, 504);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(123, 53);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "Export Data";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click_1);
            // 
            // btnViewReport
            // 
            this.btnViewReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewReport.Location = new System.Drawing.Point(374, 504);
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Size = new System.Drawing.Size(123, 53);
            this.btnViewReport.TabIndex = 2;
            this.btnViewReport.Text = "View Report";
            this.btnViewReport.UseVisualStyleBackColor = true;
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click_1);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbxActiveOnly);
            this.groupBox1.Controls.Add(this.cbxDisplayProspects);
            this.groupBox1.Controls.Add(this.chbxMembersDontHave);
            this.groupBox1.Controls.Add(this.chbxMembersThatHave);
            this.groupBox1.Controls.Add(this.chbxAllMembers);
            this.groupBox1.Location = new System.Drawing.Point(28, 414);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(766, 84);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selected Members";
            // 
            // cbxActiveOnly
            // 
            this.cbxActiveOnly.AutoSize = true;
            this.cbxActiveOnly.Location = new System.Drawing.Point(521, 51);
            this.cbxActiveOnly.Name = "cbxActiveOnly";
            this.cbxActiveOnly.Size = new System.Drawing.Size(117, 17);
            this.cbxActiveOnly.TabIndex = 4;
            this.cbxActiveOnly.Text = "Display Active Only";
            this.cbxActiveOnly.UseVisualStyleBackColor = true;
            this.cbxActiveOnly.CheckedChanged += new System.EventHandler(this.cbxActiveOnly_CheckedChanged);
            // 
            // cbxDisplayProspects
            // 
            this.cbxDisplayProspects.AutoSize = true;
            this.cbxDisplayProspects.Location = new System.Drawing.Point(521, 19);
            this.cbxDisplayProspects.Name = "cbxDisplayProspects";
            this.cbxDisplayProspects.Size = new System.Drawing.Size(110, 17);
            this.cbxDisplayProspects.TabIndex = 3;
            this.cbxDisplayProspects.Text = "Display Prospects";
            this.cbxDisplayProspects.UseVisualStyleBackColor = true;
            this.cbxDisplayProspects.CheckedChanged += new System.EventHandler(this.cbxDisplayProspects_CheckedChanged);
            // 
            // chbxMembersDontHave
            // 
            this.chbxMembersDontHave.AutoSize = true;
            this.chbxMembersDontHave.Location = new System.Drawing.Point(202, 50);
            this.chbxMembersDontHave.Name = "chbxMembersDontHave";
            this.chbxMembersDontHave.Size = new System.Drawing.Size(237, 17);
            this.chbxMembersDontHave.TabIndex = 2;
            this.chbxMembersDontHave.Text = "Only Members That Don't Have Custom Text";
            this.chbxMembersDontHave.UseVisualStyleBackColor = true;
            this.chbxMembersDontHave.CheckedChanged += new System.EventHandler(this.chbxMembersDontHave_CheckedChanged);
            // 
            // chbxMembersThatHave
            // 
            this.chbxMembersThatHave.AutoSize = true;
            this.chbxMembersThatHave.Location = new System.Drawing.Point(202, 19);
            this.chbxMembersThatHave.Name = "chbxMembersThatHave";
            this.chbxMembersThatHave.Size = new System.Drawing.Size(209, 17);
            this.chbxMembersThatHave.TabIndex = 1;
            this.chbxMembersThatHave.Text = "Only Members That Have Custom Text";
            this.chbxMembersThatHave.UseVisualStyleBackColor = true;
            this.chbxMembersThatHave.CheckedChanged += new System.EventHandler(this.chbxMembersThatHave_CheckedChanged);
            // 
            // chbxAllMembers
            // 
            this.chbxAllMembers.AutoSize = true;
            this.chbxAllMembers.Location = new System.Drawing.Point(26, 37);
            this.chbxAllMembers.Name = "chbxAllMembers";
            this.chbxAllMembers.Size = new System.Drawing.Size(113, 17);
            this.chbxAllMembers.TabIndex = 0;
            this.chbxAllMembers.Text = "Show All Members";
            this.chbxAllMembers.UseVisualStyleBackColor = true;
            this.chbxAllMembers.CheckedChanged += new System.EventHandler(this.chbxAllMembers_CheckedChanged);
            // 
            // btnRunReport
            // 
            this.btnRunReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRunReport.Location = new System.Drawing.Point(76, 504);
            this.btnRunReport.Name = "btnRunReport";
            this.btnRunReport.Size = new System.Drawing.Size(123, 53);
            this.btnRunReport.TabIndex = 4;
            this.btnRunReport.Text = "Run Report";
            this.btnRunReport.UseVisualStyleBackColor = true;
            this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
            // 
            // btnPrintReport
            // 
            this.btnPrintReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintReport.Location = new System.Drawing.Point(512, 504);
            this.btnPrintReport.Name = "btnPrintReport";
            this.btnPrintReport.Size = new System.Drawing.Size(123, 53);
            this.btnPrintReport.TabIndex = 5;
            this.btnPrintReport.Text = "Print Report";
            this.btnPrintReport.UseVisualStyleBackColor = true;
            this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
            // 
            // gpbxFiltering
            // 
            this.gpbxFiltering.Controls.Add(this.lblCustomText);
            this.gpbxFiltering.Controls.Add(this.cbxCustomText);
            this.gpbxFiltering.Location = new System.Drawing.Point(872, 433);
            this.gpbxFiltering.Name = "gpbxFiltering";
            this.gpbxFiltering.Size = new System.Drawing.Size(245, 100);
            this.gpbxFiltering.TabIndex = 6;
            this.gpbxFiltering.TabStop = false;
            this.gpbxFiltering.Text = "FILTERING";
            // 
            // lblCustomText
            // 
            this.lblCustomText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomText.Location = new System.Drawing.Point(46, 28);
            this.lblCustomText.Name = "lblCustomText";
            this.lblCustomText.Size = new System.Drawing.Size(168, 23);
            this.lblCustomText.TabIndex = 1;
            this.lblCustomText.Text = "CHOOSE CUSTOM TEXT";
            this.lblCustomText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxCustomText
            // 
            this.cbxCustomText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCustomText.FormattingEnabled = true;
            this.cbxCustomText.Location = new System.Drawing.Point(46, 54);
            this.cbxCustomText.Name = "cbxCustomText";
            this.cbxCustomText.Size = new System.Drawing.Size(168, 21);
            this.cbxCustomText.TabIndex = 0;
            this.cbxCustomText.SelectedIndexChanged += new System.EventHandler(this.cbxCustomText_SelectedIndexChanged);
            // 
            // frmCustomText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1402, 568);
            this.Controls.Add(this.gpbxFiltering);
            this.Controls.Add(this.btnPrintReport);
            this.Controls.Add(this.btnRunReport);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnViewReport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.lstCustomText);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCustomText";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Text Report";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gpbxFiltering.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
