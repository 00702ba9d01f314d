/*
 * Builds an account-history report in a form: the user picks a date range and, optionally, one
 * member, then runs a query joining InvoiceDetails to Members and fills a ListView with one block
 * per member. Each block is a starting-balance row, the transaction rows with a running balance,
 * an account-balance row and, between members, a blank row. Printing and CSV export read back from
 * the ListView rather than re-querying, so they show whatever the last run produced. Row Tag
 * values carry meaning: the member ID marks starting and transaction rows, 0 marks balance rows
 * and -1 marks separator rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;


namespace ElreRia
{
	public class frmRptAccountHistory : System.Windows.Forms.Form
	{
		private ListView lstActivity;
		private ColumnHeader colMembersName;
		private ColumnHeader colDate;
		private ColumnHeader colAmount;
		private ColumnHeader colRunningBalance;
		private DateTimePicker dtpStartDate;
		private DateTimePicker dtpEndDate;
		private Label lblStartDate;
		private Label lblEndDate;
		private Button btnSelectMember;
		private TextBox txtSelectedMember;
		private Button btnRunReport;
		private Label lblMessage;
		private ColumnHeader colDescription;
		private Button btnDone;
		private Button btnPrintReport;
		private SaveFileDialog saveFileDialog;
		private Button btnExport;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Member filter for the query; 0 means all members, otherwise it holds the MemberID
		/// returned by the search dialog.
		/// </summary>
		private int _SelectedMember;
		/// <summary>
		/// These indexes match the order in which InitializeComponent adds the columns (name,
		/// description, date, amount, balance), so they serve both for filling row arrays and for
		/// reading SubItems back.
		/// </summary>
		private static int MEMBERS_NAME_INDEX = 0;
		private static int DESCRIPTION_INDEX = 1;
		private static int DATE_INDEX = 2;
		private static int AMOUNT_INDEX = 3;
		private static int BALANCE_INDEX = 4;

		/// <summary>
		/// Set by GetFileName and read by ExportReport; it holds an empty string when the save
		/// dialog is cancelled.
		/// </summary>
		private String _FileName;
		public frmRptAccountHistory()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Starts with no member filter and a one-day range of today.
            _SelectedMember = 0;
            txtSelectedMember.Text = "ALL MEMBERS";
            dtpStartDate.Value = DateTime.Now;
            dtpEndDate.Value = DateTime.Now;
			this.btnDone.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnExport.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnPrintReport.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnRunReport.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnSelectMember.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

		}








        private void btnSelectMember_Click(object sender, EventArgs e)
        {
            // One button toggles between selecting and removing, depending on whether a member is
            // currently chosen.
            if (_SelectedMember > 0)
            {
                //deselecting a member
                _SelectedMember = 0;
                txtSelectedMember.Text = "ALL MEMBERS";
                btnSelectMember.Text = "Select a Member";
            }
            else
            {

                frmSearchDialog d = new frmSearchDialog();

                if (d.ShowDialog() == DialogResult.OK)
                {
                    _SelectedMember = d.MemberID;
                    txtSelectedMember.Text = d.FirstName + " " + d.LastName;
                    btnSelectMember.Text = "Remove Member";

                    // The list is cleared only when a new member is picked; removing a member
                    // leaves the existing rows in place.
                    lstActivity.Items.Clear();

                }
                else
                {
                    _SelectedMember = 0;
                    txtSelectedMember.Text = "ALL MEMBERS";
                    btnSelectMember.Text = "Select a Member";

                }
            }
        }
        private void btnRunReport_Click(object sender, EventArgs e)
        {
            lstActivity.Items.Clear();

            StringBuilder dSQL = new StringBuilder();

            dSQL.Append("Select InvoiceDetails.Total,InvoiceDetails.Description,InvoiceDetails.TransactionDate,InvoiceDetails.InvoiceDetailsID,Members.MemberID,Members.LastName,Members.FirstName,Members.CardNumber ");
            dSQL.Append("from InvoiceDetails Inner Join Members on InvoiceDetails.MemberID = Members.MemberID ");
            dSQL.Append("Where ");
            

        


            // The member filter ends in " AND " so it chains onto the date condition, which is
            // always present after Where.
            if (_SelectedMember > 0)
            {
                dSQL.Append("Members.MemberID = ");
                dSQL.Append(_SelectedMember);
                dSQL.Append(" AND ");
            }
            // Both bounds are inclusive and compare TransactionDate against the values
            // CSUtilities.GetDate produces, the same form GetStartingBalance receives.
            dSQL.Append(" TransactionDate >= ");
            dSQL.Append(CSUtilities.GetDate(dtpStartDate.Value));
            dSQL.Append(" AND TransactionDate <= ");
            dSQL.Append(CSUtilities.GetDate(dtpEndDate.Value));
            // Sorting by MemberID first keeps each member's rows contiguous, which the loop below
            // relies on to detect where one member's block ends; within a member, rows run by date
            // and then by detail ID.
            dSQL.Append(" Order by InvoiceDetails.MemberID,LastName,FirstName,TransactionDate,InvoiceDetailsID");
            DataSet ds = CSUtilities.GetDataSet("history", dSQL.ToString());

            int StartingBalance = 0;

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                //There are some found records
                String[] ar = new String[5];
                // ar builds each transaction row, while sr builds the synthetic starting, balance
                // and blank rows; both arrays are reused for every row.
                string[] sr = new String[5];
                int amt = 0;
                int RunningTotal = 0;
                // Seeding memberid from the first row keeps the loop from treating row 0 as a
                // member change.
                int memberid = (int)ds.Tables[0].Rows[0]["MemberID"];
                int thisMemberID;
                String descrip = "";

                //Fill a record with the Starting Balance
                StartingBalance = GetStartingBalance(memberid, CSUtilities.GetDate(dtpStartDate.Value));
                sr[MEMBERS_NAME_INDEX] = ds.Tables[0].Rows[0]["LastName"].ToString() + ", " + ds.Tables[0].Rows[0]["FirstName"].ToString() + " (" + ds.Tables[0].Rows[0]["CardNumber"].ToString() + ")";
                sr[DESCRIPTION_INDEX] = "Starting balance";
                sr[DATE_INDEX] = CSUtilities.FormatDate(CSUtilities.GetDate(dtpStartDate.Value).ToString());
                sr[AMOUNT_INDEX] = "";
                sr[BALANCE_INDEX] = CSUtilities.FormatNumberToMoney(StartingBalance, true);

                ListViewItem pbItem = new ListViewItem(sr);
                pbItem.Tag = memberid;
                this.lstActivity.Items.Add(pbItem);
                RunningTotal = StartingBalance;

                for (int vv = 0; vv < ds.Tables[0].Rows.Count; vv++)
                {
                    
                    thisMemberID = (int)ds.Tables[0].Rows[vv]["MemberID"];
                    // On a member change the previous block is closed with its balance row, using
                    // the name left in ar by that member's last transaction, then a Tag -1 blank
                    // row is added and a starting-balance row opens the new member's block.
                    if (thisMemberID != memberid)
                    {
                        //add subtotal row
                        sr[MEMBERS_NAME_INDEX] = ar[MEMBERS_NAME_INDEX];
                        sr[DESCRIPTION_INDEX] = "Account balance";
                        sr[DATE_INDEX] = "";
                        sr[AMOUNT_INDEX] = "";
                        sr[BALANCE_INDEX] = CSUtilities.FormatNumberToMoney(RunningTotal, true);
                        pbItem = new ListViewItem(sr);
                        // Tag 0 marks balance rows, which PrintReport skips.
                        pbItem.Tag = 0;
                        this.lstActivity.Items.Add(pbItem);

                        //add a blank line
                        sr[MEMBERS_NAME_INDEX] = "";
                        sr[DESCRIPTION_INDEX] = "";
                        sr[DATE_INDEX] = "";
                        sr[AMOUNT_INDEX] = "";
                        sr[BALANCE_INDEX] = "";
                        pbItem = new ListViewItem(sr);
                        pbItem.Tag = -1;
                        this.lstActivity.Items.Add(pbItem);
                        RunningTotal = 0;

                        memberid = thisMemberID;
                        //Get a starting balance for new member
                        //Fill a record with the Starting Balance
                        StartingBalance = GetStartingBalance(memberid, CSUtilities.GetDate(dtpStartDate.Value));
                        sr[MEMBERS_NAME_INDEX] = ds.Tables[0].Rows[vv]["LastName"].ToString() + ", " + ds.Tables[0].Rows[vv]["FirstName"].ToString() + " (" + ds.Tables[0].Rows[vv]["CardNumber"].ToString() + ")";
                        sr[DESCRIPTION_INDEX] = "Starting balance";
                        sr[DATE_INDEX] = CSUtilities.FormatDate(CSUtilities.GetDate(dtpStartDate.Value).ToString());
                        sr[AMOUNT_INDEX] = "";
                        sr[BALANCE_INDEX] = CSUtilities.FormatNumberToMoney(StartingBalance, true);

                        pbItem = new ListViewItem(sr);
                        pbItem.Tag = memberid;
                        this.lstActivity.Items.Add(pbItem);
                        RunningTotal = StartingBalance;
                    }

                    //add the record
                    ar[MEMBERS_NAME_INDEX] = ds.Tables[0].Rows[vv]["LastName"].ToString() + ", " + ds.Tables[0].Rows[vv]["FirstName"].ToString() + " (" + ds.Tables[0].Rows[vv]["CardNumber"].ToString() + ")";
                    descrip = ds.Tables[0].Rows[vv]["Description"].ToString();
                    // Capitalises only the first letter, so "monthly dues" becomes "Monthly dues";
                    // an empty description is left as it is.
                    ar[DESCRIPTION_INDEX] = descrip.Length > 0 ? char.ToUpper(descrip[0]) + descrip.Substring(1) : descrip;
                   
                    ar[DATE_INDEX] = CSUtilities.FormatDate(ds.Tables[0].Rows[vv]["TransactionDate"].ToString());
                    amt = (int)ds.Tables[0].Rows[vv]["Total"];
                    ar[AMOUNT_INDEX] = CSUtilities.FormatNumberToMoney(amt, false);

                    // Example: a starting balance of 1500 followed by amounts of 200 and -500
                    // shows balances of 1700 and then 1200.
                    RunningTotal += amt;
                    ar[BALANCE_INDEX] = CSUtilities.FormatNumberToMoney(RunningTotal, true);
                    pbItem = new ListViewItem(ar);
                    pbItem.Tag = memberid;
                    this.lstActivity.Items.Add(pbItem);
                }
                //add subtotal row
                sr[MEMBERS_NAME_INDEX] = ar[MEMBERS_NAME_INDEX];
                sr[DESCRIPTION_INDEX] = "Account balance";
                sr[DATE_INDEX] = "";
                sr[AMOUNT_INDEX] = "";
                sr[BALANCE_INDEX] = CSUtilities.FormatNumberToMoney(RunningTotal, true);
                pbItem = new ListViewItem(sr);
                pbItem.Tag = 0;
                this.lstActivity.Items.Add(pbItem);
            }
            else
            {
                MessageBox.Show("No Records Found");


            }
        }

        private void csButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Rebuilds printable lines from the ListView rows rather than from the query, so the
        /// report must be run first; any exception is shown in a message box.
        /// </summary>
        private void PrintReport()
        {
            try
            {
                int memberid = 0;
                int printCounter = 0;
                string amt = "0";
                string name = "";
               PrintEngine pe = new PrintEngine(null, null);
                 ListView.ListViewItemCollection ic = lstActivity.Items;

                if (ic.Count <= 0)
                {
                    MessageBox.Show("Nothing to print");
                    return;
                }

                memberid = (int)(ic[0].Tag);
                // A single report object receives every line: its fields are overwritten per row,
                // it is handed to the print engine, and AddLine is called after each row.
                rptAccountHistory report = new rptAccountHistory();
                //This boolean will let the report know to make the amount a negative
                //number to format the report properly in print form
                bool isNegative = false;
                int writeAmt = 0;

                
                for (int vv = 0; vv < ic.Count; vv++)
                {
                    memberid = (int)(ic[vv].Tag);
                    // Skips balance rows (Tag 0); every other row, including starting-balance and
                    // blank rows, is passed to the report.
                    if (memberid == 0)
                    {
                        continue;
                    }
                    report._MembersName = ic[vv].SubItems[MEMBERS_NAME_INDEX].Text;
                    report._Description = ic[vv].SubItems[DESCRIPTION_INDEX].Text;
                    report._Date = ic[vv].SubItems[DATE_INDEX].Text;
                    amt = ic[vv].SubItems[AMOUNT_INDEX].Text;
                    // The dollar sign is blanked and leading spaces are trimmed, so a minus sign,
                    // if one leads the text, ends up at position 0 for the check below.
                    amt = amt.Replace('$',' ');
                    amt = amt.TrimStart();
                    isNegative = false;
                    // The sign is recorded here and applied after RemoveFormatting; text of two
                    // characters or fewer is never treated as negative.
                    if (amt != null && amt.Length > 2 && amt[0].CompareTo('-') == 0)
                    {
                        isNegative = true;
                    }
                    writeAmt = CSUtilities.RemoveFormatting(amt);
                    if (isNegative)
                    {
                        writeAmt = writeAmt * -1;
                    }
                    report._Amount = writeAmt;
                    report._MemberID = memberid;
                    pe.AddPrintObject(report);
                    report.AddLine();
                }
                pe.AddPrintObject(report);
                pe.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Returns true only when the chosen path is longer than three characters; a cancelled
        /// dialog yields "" and therefore false.
        /// </summary>
        private bool GetFileName()
        {
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
            //Build the path to the reports folder
            StringBuilder dPath = new StringBuilder();
            // The dialog opens in InstallDir/Reports, and a "/" is added only when InstallDir does
            // not already end with one.
            dPath.Append(CSGlobals.InstallDir);
            if (!CSGlobals.InstallDir.EndsWith("/")) dPath.Append("/");
            dPath.Append("Reports");

            saveFileDialog.InitialDirectory = dPath.ToString();

            _FileName = saveFileDialog.ShowDialog() == DialogResult.OK ? saveFileDialog.FileName : "";
            if (_FileName.Length > 3)
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Writes the club header first, then one CSV line per ListView row in display order,
        /// including balance and blank rows; it relies on _FileName having been set by GetFileName.
        /// </summary>
        private void ExportReport()
        {
            String heading = "";
            heading = "Member's Name,Description,Trans Date,Trans Amount,Balance";

            try
            {
                using (StreamWriter sw = new StreamWriter(_FileName))
                {
                    //Write the club's details
                    sw.WriteLine(GetClubInfo());
                    //Then walk the list and print out each row
                    ListView.ListViewItemCollection ic = lstActivity.Items;

                    foreach (ListViewItem item in ic)
                    {
                        // Fields are not quoted, so commas in the name and description are
                        // replaced with spaces to keep five columns per line.
                        heading = item.SubItems[MEMBERS_NAME_INDEX].Text.Replace(',', ' ');
                        heading += ",";
                        heading += item.SubItems[DESCRIPTION_INDEX].Text.Replace(',', ' ');
                        heading += ",";
                        heading += item.SubItems[DATE_INDEX].Text;
                        heading += ",";
                        heading += item.SubItems[AMOUNT_INDEX].Text;
                        heading += ",";
                        heading += item.SubItems[BALANCE_INDEX].Text;
                        sw.WriteLine(heading);
                    }
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // The open prompt follows whether or not the write succeeded, because the catch above
            // only shows the message.
            if (MessageBox.Show("Report has been Exported, would you like to open it now?", "Open Excel File?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    CSUtilities.OpenWithDesktop(_FileName);
                }
                catch (Exception)
                {
                    MessageBox.Show("There was an error attemption to open the file");
                }
            }
        }

        private void btnPrintReport_Click_1(object sender, EventArgs e)
        {
            PrintReport();
        }

        private void btnExport_Click_1(object sender, EventArgs e)
        {
            if (GetFileName())
            {
                ExportReport();
            }
            else
            {
                MessageBox.Show("Action was cancelled");
            }
        }
        /// <summary>
        /// Sums Total over every InvoiceDetails row for the member dated strictly before startDate.
        /// For example, earlier totals of 1000 and -250 give 750. Any failure, in the query or in a
        /// conversion, returns 0.
        /// </summary>
        private int GetStartingBalance(int memberID,int startDate)
        {
            int StartingBalance = 0;
            int amt = 0;
            int rowsAffected = 0;
            try
            {
                // The second argument is only the builder's initial capacity.
                StringBuilder sqlBalance = new StringBuilder("Select Total FROM InvoiceDetails WHERE MemberID = ",124);
                sqlBalance.Append(memberID);
                sqlBalance.Append( " AND TransactionDate < ");
                sqlBalance.Append(startDate);
                DataSet dsBalance = CSUtilities.GetDataSet("invoiceDetails", sqlBalance.ToString());

                // A null DataSet leaves the balance at 0.
                if (dsBalance != null)
                {
                    rowsAffected = dsBalance.Tables[0].Rows.Count;

                    try
                    {
                        for (int vv = 0; vv < rowsAffected; vv++)
                        {
                            // Convert.ToInt32 throws on a DBNull Total, and the catch then resets
                            // the whole sum to 0 instead of keeping a partial total.
                            amt = Convert.ToInt32(dsBalance.Tables[0].Rows[vv][0]);
                            StartingBalance += amt;
                        }
                    }
                    catch (Exception)
                    {
                        StartingBalance = 0;
                    }
                }
            }
            catch (Exception)
            {
                StartingBalance = 0;
            }
            return StartingBalance;
        }
        /// <summary>
        /// Centres each club line to width 78 and concatenates them; the second address line and
        /// the phone number are included only when longer than one character.
        /// </summary>
        private String GetClubInfo()
        {
            String address = "";
            String Club = "";
            Club = CSUtilities.CenterText(CSGlobals.ClubName, 78);
            Club += CSUtilities.CenterText(CSGlobals.ClubAddressOne, 78);
            if (CSGlobals.ClubAddressTwo != null && CSGlobals.ClubAddressTwo.Length > 1) Club += CSUtilities.CenterText(CSGlobals.ClubAddressTwo, 78);
            // City, state and zip are joined with two spaces and centred as one line.
            address = CSGlobals.ClubCity + "  " + CSGlobals.ClubState + "  " + CSGlobals.ClubZip;
            Club += CSUtilities.CenterText(address, 78);
            //Only print the phone number if there is one
            if (CSGlobals.ClubPhoneOne != null && CSGlobals.ClubPhoneOne.Length > 1) Club += CSUtilities.CenterText(CSGlobals.ClubPhoneOne, 78);

            return Club;


        }
		



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRptAccountHistory));
            this.lstActivity = new System.Windows.Forms.ListView();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.colMembersName = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colAmount = new System.Windows.Forms.ColumnHeader();
            this.colRunningBalance = new System.Windows.Forms.ColumnHeader();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.txtSelectedMember = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.btnPrintReport = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnRunReport = new System.Windows.Forms.Button();
            this.btnSelectMember = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstActivity
            // 
            this.lstActivity.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMembersName,
            this.colDescription,
            this.colDate,
            this.colAmount,
            this.colRunningBalance});
            this.lstActivity.FullRowSelect = true;
            this.lstActivity.GridLines = true;
            this.lstActivity.Location = new System.Drawing.Point(12, 87);
            this.lstActivity.Name = "lstActivity";
            this.lstActivity.Size = new System.Drawing.Size(807, 246);
            this.lstActivity.TabIndex = 0;
            this.lstActivity.UseCompatibleStateImageBehavior = false;
            this.lstActivity.View = System.Windows.Forms.View.Details;
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartDate.Location = new System.Drawing.Point(25, 45);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(115, 22);
            this.dtpStartDate.TabIndex = 1;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEndDate.Location = new System.Drawing.Point(173, 45);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(100, 22);
            this.dtpEndDate.TabIndex = 2;
            // 
            // colMembersName
            // 
            this.colMembersName.Text = "Members Name";
            this.colMembersName.Width = 235;
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 95;
            // 
            // colAmount
            // 
            this.colAmount.Text = "Amount";
            this.colAmount.Width = 95;
            // 
            // colRunningBalance
            // 
            this.colRunningBalance.Text = "Balance";
            this.colRunningBalance.Width = 95;
            // 
            // lblStartDate
            // 
            this.lblStartDate.Location = new System.Drawing.Point(29, 17);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(110, 18);
            this.lblStartDate.TabIndex = 3;
            this.lblStartDate.Text = "Start Date";
            this.lblStartDate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Location = new System.Drawing.Point(170, 24);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(110, 18);
            this.lblEndDate.TabIndex = 4;
            this.lblEndDate.Text = "End Date";
            this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtSelectedMember
            // 
            this.txtSelectedMember.Location = new System.Drawing.Point(295, 46);
            this.txtSelectedMember.Name = "txtSelectedMember";
            this.txtSelectedMember.Size = new System.Drawing.Size(294, 22);
            this.txtSelectedMember.TabIndex = 6;
            this.txtSelectedMember.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.White;
            this.lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(32, 345);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(449, 86);
            this.lblMessage.TabIndex = 8;
            this.lblMessage.Text = resources.GetString("lblMessage.Text");
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 270;
            // 
            // btnPrintReport
            // 
            this.btnPrintReport.Location = new System.Drawing.Point(671, 345);
            this.btnPrintReport.Name = "btnPrintReport";
            this.btnPrintReport.Size = new System.Drawing.Size(111, 37);
            this.btnPrintReport.TabIndex = 10;
            this.btnPrintReport.Text = "Print Report";
            this.btnPrintReport.UseVisualStyleBackColor = true;
            this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click_1);
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDone.Location = new System.Drawing.Point(671, 394);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(111, 37);
            this.btnDone.TabIndex = 9;
            this.btnDone.Text = "DONE";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.csButton1_Click);
            // 
            // btnRunReport
            // 
            this.btnRunReport.Location = new System.Drawing.Point(517, 345);
            this.btnRunReport.Name = "btnRunReport";
            this.btnRunReport.Size = new System.Drawing.Size(111, 37);
            this.btnRunReport.TabIndex = 7;
            this.btnRunReport.Text = "Run Report";
            this.btnRunReport.UseVisualStyleBackColor = true;
            this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
            // 
            // btnSelectMember
            // 
            this.btnSelectMember.Location = new System.Drawing.Point(317, 5);
            this.btnSelectMember.Name = "btnSelectMember";
            this.btnSelectMember.Size = new System.Drawing.Size(230, 37);
            this.btnSelectMember.TabIndex = 5;
            this.btnSelectMember.Text = "Select a Member";
            this.btnSelectMember.UseVisualStyleBackColor = true;
            this.btnSelectMember.Click += new System.EventHandler(this.btnSelectMember_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(517, 394);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(111, 37);
            this.btnExport.TabIndex = 11;
            this.btnExport.Text = "Export Report";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click_1);
            // 
            // frmRptAccountHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(849, 440);
            this.ControlBox = false;
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnPrintReport);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnRunReport);
            this.Controls.Add(this.txtSelectedMember);
            this.Controls.Add(this.btnSelectMember);
            this.Controls.Add(this.lblEndDate);
            this.Controls.Add(this.lblStartDate);
            this.Controls.Add(this.dtpEndDate);
            this.Controls.Add(this.dtpStartDate);
            this.Controls.Add(this.lstActivity);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmRptAccountHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Account History";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
