/*
 * Dialog for choosing a member, or all members, plus a date scope, read back through read-only
 * properties. The constructor fills the combo box, and the Load handler then presets the From
 * date. OK stores the selected entry's ID in memberid; Enter and Esc act as OK and Cancel.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace ElreRia
{
    public partial class GetInvoiceInfo : System.Windows.Forms.Form
    {
        public GetInvoiceInfo()
        {
            InitializeComponent();

            DataSet dsMemberInfo = null;
            string SelClause;

            // The subquery keeps only members with at least one invoice whose activeinvoice is
            // nonzero. Each member appears once, because rows come from Members.
            SelClause = "Select MemberID, FirstName, LastName, CardNumber from Members Where MemberID IN (Select MemberID from Invoices WHERE activeinvoice <> 0) order by LastName ASC, FirstName ASC";

            try
            {
                dsMemberInfo = CSUtilities.GetDataSet("CheckIn", SelClause);
                // Zero rows give one selected placeholder. Two or more rows put an All Members
                // entry with ID -1 first. Exactly one row lists just that member.
                if (dsMemberInfo.Tables[0].Rows.Count == 0)
                {
                    MemberInfoEntry MInfo;
                    MInfo = new MemberInfoEntry();
                    MInfo.CardNumber = "";
                    MInfo.FirstName = "No members in database";
                    MInfo.LastName = "";
                    MInfo.MemberID = -1;
                    this.cboMembers.Items.Add(MInfo);
                    this.cboMembers.SelectedIndex = 0;
                }
                else
                {
                    if (dsMemberInfo.Tables[0].Rows.Count > 1)
                    {
                        MemberInfoEntry MInfo;
                        MInfo = new MemberInfoEntry();
                        MInfo.CardNumber = "";
                        MInfo.FirstName = "All Members";
                        MInfo.LastName = "";
                        MInfo.MemberID = -1;
                        this.cboMembers.Items.Add(MInfo);
                    }
                    for (int i = 0; i < dsMemberInfo.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = dsMemberInfo.Tables[0].Rows[i];
                        MemberInfoEntry MInfo;
                        // A fresh struct per row; Items.Add stores a boxed copy of it.
                        MInfo = new MemberInfoEntry();
                        MInfo.MemberID = (int)dr["MemberID"];
                        MInfo.FirstName = (string)dr["FirstName"];
                        MInfo.LastName = (string)dr["LastName"];
                        MInfo.CardNumber = (string)dr["CardNumber"];
                        this.cboMembers.Items.Add(MInfo);
                    }
                    this.cboMembers.SelectedIndex = 0;
                }
            }
            catch (Exception E)
            {
                // No placeholder is added here, so the list may end up empty or with nothing
                // selected; cmdOK_Click checks for that.
                MessageBox.Show(E.Message);
            }
            finally
            {
                if (dsMemberInfo != null)
                {
                    dsMemberInfo.Dispose();
                }
            }
        }

        private struct MemberInfoEntry
        {
            public int MemberID;
            public string FirstName;
            public string LastName;
            public string CardNumber;
            /// <summary>
            /// Shows "Last, First (Card)", falling back to the first name alone, then to a fixed
            /// text. For example, Lee, Kim with card 0042 shows "Lee, Kim (0042)".
            /// </summary>
            public override string ToString()
            {
                string Result = "";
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
                if (this.CardNumber.Length > 0)
                    Result = Result + " (" + this.CardNumber + ")";

                return Result;

            }
        }

        /// <summary>
        /// Stays -1 until OK is clicked with an item selected; the All Members entry and the
        /// placeholder also carry -1.
        /// </summary>
        int memberid = -1;
        public int MemberID
        {
            get { return memberid; }
        }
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

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            MemberInfoEntry MemInfo;
            // With nothing selected, memberid keeps its earlier value and the dialog still closes
            // with OK.
            if (this.cboMembers.SelectedItem != null)
            {
                MemInfo = (MemberInfoEntry)this.cboMembers.SelectedItem;
                memberid = MemInfo.MemberID;
            }
        }

        private void optAllDates_CheckedChanged(object sender, System.EventArgs e)
        {
            this.grpDateRange.Visible = false;
        }

        private void optDateRange_CheckedChanged(object sender, System.EventArgs e)
        {
            this.grpDateRange.Visible = true;
        }

        /// <summary>
        /// Runs after the constructor has loaded the list; DateTo keeps the picker's default.
        /// </summary>
        private void GetMemberAndDate_Load(object sender, System.EventArgs e)
        {
            DateTime Today = DateTime.Now;
            DateTime PrevMonth = Today.AddMonths(-1);
            DateFrom.Value = PrevMonth;
        }
    }
}
