/*
 * Lets a user pick recipients for a letter template, then print it, e-mail it, or deliver it by
 * each member's default method, logging each delivery. The criteria combo builds a member query in
 * m_MembersSQL, at times pre-filling tempMemberIDs or tempTable, and the membership combo sets
 * _PlanID. Every action button calls GetMembers, which runs that query, applies the check-box and
 * plan filters and leaves the qualifying IDs in tempMemberIDs; the button then walks those IDs,
 * merging fields through CSLetterCreator and printing a Crystal report or sending mail. Helpers
 * read the current member from the m_MemberID field, so it must be set before each call.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Drawing.Printing;
using System.Data.Odbc;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data;

namespace ElreRia
{
	/// <summary>
	/// The form hides its control box, so it is closed through buttonDone, which returns
	/// DialogResult.Cancel.
	/// </summary>
	public class frmSendLetter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBoxNotResponsible;
		private CSButton buttonPrintLetters;
		private CSButton buttonDone;
		private CSButton buttonDeliverLetters;
		private CSButton buttonViewMemberList;

		/// <summary>
		/// Created once in the constructor; buttonPrintLetters shows, updates and hides it, and
		/// GetMembersEmailAddress writes to it when a renewal export fails.
		/// </summary>
		private SplashScreen splashScreen;

		/// <summary>
		/// Starts at the number of rows the member query returns, and only the delinquency and
		/// over-due filters in GetMembers decrease it; it is the "out of" figure in the delivery
		/// summaries, and a zero here stops every action.
		/// </summary>
		private int m_LetterCount;
		/// <summary>
		/// Number entered in frmChooseNumber for the guest pass, visits remaining and birthday
		/// criteria.
		/// </summary>
		private int m_NumberChosen;
		/// <summary>
		/// Items for comboBoxSubSelection in display order; each constant below equals the position
		/// of its entry here, so the two must be reordered together.
		/// </summary>
		private string [] subOptions = {"All Active Members", "Select A Member", "All Prospects", "Invoice over due", "Membership Expiration", "Guest passes remaining", "Visits Remaining", "Has not checked-in since?", "Has checked-in since?", "Birthday within N days"};
		private int ALL_ACTIVE_MEMBERS = 0;
		private int SELECT_A_MEMBER = 1;
		private int ALL_PROSPECTS = 2;
		private int INVOICE_OVER_DUE = 3;
		private int MEMBERSHIP_EXPIRATION = 4;
		private int GUEST_PASSES = 5;
		private int VISITS_REMAINING = 6;
		private int NOT_CHECKED_IN = 7;
		private int HAS_CHECKED_IN = 8;
		private int UPCOMING_BIRTHDAY = 9;
		/// <summary>
		/// Index selected in comboBoxSubSelection, or -1 while none is chosen; GetMembers and
		/// InsertIntoTempMemberIDs branch on it, and a negative value together with a chosen plan
		/// means plan-only selection.
		/// </summary>
		private int m_SelectedIndex;

		/// <summary>
		/// Path attached to every e-mail while _FileAttachement is true; btnAttach_Click sets it,
		/// or GetMembers forces it to the renewal PDF.
		/// </summary>
		private string _FileToAttach;
		private bool _FileAttachement;
		/// <summary>
		/// Counts failed sends across every button click on this form; a new run does not clear it,
		/// only the user stopping after more than five errors does (and, in btnAllEmailAddresses,
		/// any prompt).
		/// </summary>
		private int _ErrorCount;

		/// <summary>
		/// Identifies the letter in NotificationDelivery rows, in the received-since filter and in
		/// btnViewResults.
		/// </summary>
		private int m_LetterID;
		/// <summary>
		/// These e-mail settings are filled by GetEmailSettings from the club's EmailSettings row
		/// and copied onto the mail objects before sending.
		/// </summary>
		private string m_FromEmail;
		private string m_EmailSMTP;
		/// <summary>
		/// Address of the current member, written by GetMembersEmailAddress.
		/// </summary>
		private string m_MembersEmail;
		private string m_EmailPassword;
		private string m_EmailAccountName;
		private int m_EmailPort;
		private bool m_UsingMSOutlook;
		private bool _UsingAuthentication;
		private bool _UsingSSL;
		/// <summary>
		/// Set only by the All Prospects criterion; in plan-only selection it adds a prospect
		/// condition to the query.
		/// </summary>
		private bool _ProspectsOnly;
		/// <summary>
		/// The member being processed; every per-member helper reads it instead of taking a
		/// parameter.
		/// </summary>
		private int m_MemberID;

		/// <summary>
		/// Holds the member query built by the criteria combo and read by GetMembers; its maximum
		/// capacity is 500 characters, and any append beyond that throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private System.Text.StringBuilder m_MembersSQL = new System.Text.StringBuilder(250,500);
		/// <summary>
		/// PlanID of the chosen membership plan, or 0 for the ALL entry.
		/// </summary>
		private int _PlanID;
		/// <summary>
		/// Incremented by InsertIntoNotificationDelivery and by the e-mail-only loops; GetMembers
		/// resets it to 0.
		/// </summary>
		private int _LettersDelivered;
		private System.Windows.Forms.ComboBox comboBoxMemberships;
		private System.Windows.Forms.ComboBox comboBoxSubSelection;
		private System.Windows.Forms.GroupBox groupBoxChooseMemberships;
		private System.Windows.Forms.GroupBox groupBoxChooseCriteria;
		/// <summary>
		/// Result of the member query in GetMembers; only its first column is read, as the member
		/// ID.
		/// </summary>
		private System.Data.DataSet m_MembersDS = null;
		/// <summary>
		/// Report for the current member; each path that prints it disposes it and sets the field
		/// back to null.
		/// </summary>
		private CrystalDecisions.CrystalReports.Engine.ReportDocument m_ReportDocument = null;
		private CSButton csButtonEmailOnly;
		private CSButton btnPrintMailingLabels;
		private CSButton btnAllEmailAddresses;
		private CSButton btnPrintOnly;
		private CSButton btnAttach;
		private System.Windows.Forms.OpenFileDialog openFileDlgAttachment;
		private System.Windows.Forms.GroupBox grpbxSubjectLine;
		private System.Windows.Forms.TextBox txtSubjectLine;
		/// <summary>
		/// Default path only; GetMembers replaces it before any report is created.
		/// </summary>
		private string m_ReportFile = CSGlobals.InstallDir + "/Reports/Letter.rpt";
		private CSButton btnViewResults;
		private System.Windows.Forms.DateTimePicker dtpSentSince;
		private System.Windows.Forms.CheckBox chbxReceivedSince;
		/// <summary>
		/// When true, GetMembers picks the renewal report and forces the attachment to
		/// MemberRenewal.pdf in the install folder. GetMembersEmailAddress then exports each
		/// member's renewal to that file before the e-mail goes out.
		/// </summary>
		public bool IsCustomMemberRenewal = false;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Letter template set by the caller through Letter; CSLetterCreator.InsertDatabaseFields
		/// merges the current member's fields into it for each recipient.
		/// </summary>
		private string m_Letter;
		/// <summary>
		/// Both properties are write-only and must be set before any send or print button is used.
		/// </summary>
		public int LetterID{set {m_LetterID = value;} }
		public string Letter{set{m_Letter = value;} }

		/// <summary>
		/// Fills both combo boxes after InitializeComponent has wired their handlers. Selecting the
		/// ALL plan therefore fires comboBoxMemberships_SelectedIndexChanged and sets _PlanID to 0,
		/// while the criteria combo is left with no selection.
		/// </summary>
		public frmSendLetter()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_ProspectsOnly = false;
			PopulateSubSelectionComboBox();
			PopulateMembershipComboBox();
			// -1 marks that no criterion is chosen; the guards in the button handlers test for it.
			m_SelectedIndex = -1;
			_FileAttachement = false;
			_ErrorCount = 0;
			m_LetterCount = 0;
			_LettersDelivered = 0;
			// The later report paths are built by appending folder names directly, so the trailing
			// "/" must be present.
			if(!CSGlobals.InstallDir.EndsWith("/"))
				CSGlobals.InstallDir += "/";
			IsCustomMemberRenewal = false;
			splashScreen = new SplashScreen();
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.grpbxSubjectLine = new System.Windows.Forms.GroupBox();
			this.txtSubjectLine = new System.Windows.Forms.TextBox();
			this.groupBoxChooseCriteria = new System.Windows.Forms.GroupBox();
			this.comboBoxSubSelection = new System.Windows.Forms.ComboBox();
			this.groupBoxChooseMemberships = new System.Windows.Forms.GroupBox();
			this.comboBoxMemberships = new System.Windows.Forms.ComboBox();
			this.checkBoxNotResponsible = new System.Windows.Forms.CheckBox();
			this.buttonPrintLetters = new ElreRia.CSButton();
			this.buttonDeliverLetters = new ElreRia.CSButton();
			this.buttonViewMemberList = new ElreRia.CSButton();
			this.buttonDone = new ElreRia.CSButton();
            this.csButtonEmailOnly = new ElreRia.CSButton();
            this.btnPrintMailingLabels = new ElreRia.CSButton();
            this.btnAllEmailAddresses = new ElreRia.CSButton();
            this.btnPrintOnly = new ElreRia.CSButton();
            this.btnAttach = new ElreRia.CSButton();
            this.openFileDlgAttachment = new System.Windows.Forms.OpenFileDialog();
            this.btnViewResults = new ElreRia.CSButton();
            this.dtpSentSince = new System.Windows.Forms.DateTimePicker();
            this.chbxReceivedSince = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.grpbxSubjectLine.SuspendLayout();
            this.groupBoxChooseCriteria.SuspendLayout();
            this.groupBoxChooseMemberships.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.grpbxSubjectLine);
            this.groupBox1.Controls.Add(this.groupBoxChooseCriteria);
            this.groupBox1.Controls.Add(this.groupBoxChooseMemberships);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(38, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(519, 233);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Choose Receipients";
            // 
            // grpbxSubjectLine
            // 
            this.grpbxSubjectLine.Controls.Add(this.txtSubjectLine);
            this.grpbxSubjectLine.Location = new System.Drawing.Point(36, 165);
            this.grpbxSubjectLine.Name = "grpbxSubjectLine";
            this.grpbxSubjectLine.Size = new System.Drawing.Size(403, 58);
            this.grpbxSubjectLine.TabIndex = 4;
            this.grpbxSubjectLine.TabStop = false;
            this.grpbxSubjectLine.Text = "Subject Line of e-mail";
            // 
            // txtSubjectLine
            // 
            this.txtSubjectLine.Location = new System.Drawing.Point(20, 22);
            this.txtSubjectLine.Name = "txtSubjectLine";
            this.txtSubjectLine.Size = new System.Drawing.Size(365, 27);
            this.txtSubjectLine.TabIndex = 0;
            // 
            // groupBoxChooseCriteria
            // 
            this.groupBoxChooseCriteria.Controls.Add(this.comboBoxSubSelection);
            this.groupBoxChooseCriteria.Location = new System.Drawing.Point(38, 24);
            this.groupBoxChooseCriteria.Name = "groupBoxChooseCriteria";
            this.groupBoxChooseCriteria.Size = new System.Drawing.Size(408, 63);
            this.groupBoxChooseCriteria.TabIndex = 3;
            this.groupBoxChooseCriteria.TabStop = false;
            this.groupBoxChooseCriteria.Text = "Choose Criteria";
            // 
            // comboBoxSubSelection
            // 
            this.comboBoxSubSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSubSelection.Location = new System.Drawing.Point(26, 24);
            this.comboBoxSubSelection.Name = "comboBoxSubSelection";
            this.comboBoxSubSelection.Size = new System.Drawing.Size(348, 28);
            this.comboBoxSubSelection.TabIndex = 0;
            this.comboBoxSubSelection.SelectedIndexChanged += new System.EventHandler(this.comboBoxSubSelection_SelectedIndexChanged);
            // 
            // groupBoxChooseMemberships
            // 
            this.groupBoxChooseMemberships.Controls.Add(this.comboBoxMemberships);
            this.groupBoxChooseMemberships.Location = new System.Drawing.Point(34, 95);
            this.groupBoxChooseMemberships.Name = "groupBoxChooseMemberships";
            this.groupBoxChooseMemberships.Size = new System.Drawing.Size(408, 61);
            this.groupBoxChooseMemberships.TabIndex = 1;
            this.groupBoxChooseMemberships.TabStop = false;
            this.groupBoxChooseMemberships.Text = "Choose Memberships";
            // 
            // comboBoxMemberships
            // 
            this.comboBoxMemberships.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMemberships.Location = new System.Drawing.Point(17, 24);
            this.comboBoxMemberships.Name = "comboBoxMemberships";
            this.comboBoxMemberships.Size = new System.Drawing.Size(374, 28);
            this.comboBoxMemberships.TabIndex = 0;
            this.comboBoxMemberships.SelectedIndexChanged += new System.EventHandler(this.comboBoxMemberships_SelectedIndexChanged);
            // 
            // checkBoxNotResponsible
            // 
            this.checkBoxNotResponsible.Location = new System.Drawing.Point(43, 320);
            this.checkBoxNotResponsible.Name = "checkBoxNotResponsible";
            this.checkBoxNotResponsible.Size = new System.Drawing.Size(490, 35);
            this.checkBoxNotResponsible.TabIndex = 1;
            this.checkBoxNotResponsible.Text = "Do Not Send To Members That Have a Responsible Member";
            // 
            // buttonPrintLetters
            // 
            this.buttonPrintLetters.Location = new System.Drawing.Point(326, 366);
            this.buttonPrintLetters.Name = "buttonPrintLetters";
            this.buttonPrintLetters.Size = new System.Drawing.Size(224, 53);
            this.buttonPrintLetters.TabIndex = 1;
            this.buttonPrintLetters.Text = "Print all letters";
            this.buttonPrintLetters.Click += new System.EventHandler(this.buttonPrintLetters_Click);
            // 
            // buttonDeliverLetters
            // 
            this.buttonDeliverLetters.Location = new System.Drawing.Point(38, 426);
            this.buttonDeliverLetters.Name = "buttonDeliverLetters";
            this.buttonDeliverLetters.Size = new System.Drawing.Size(224, 53);
            this.buttonDeliverLetters.TabIndex = 2;
            this.buttonDeliverLetters.Text = "Deliver letters by members default delivery method";
            this.buttonDeliverLetters.Click += new System.EventHandler(this.buttonDeliverLetters_Click);
            // 
            // buttonViewMemberList
            // 
            this.buttonViewMemberList.Location = new System.Drawing.Point(38, 366);
            this.buttonViewMemberList.Name = "buttonViewMemberList";
            this.buttonViewMemberList.Size = new System.Drawing.Size(224, 53);
            this.buttonViewMemberList.TabIndex = 0;
            this.buttonViewMemberList.Text = "View member list";
            this.buttonViewMemberList.Click += new System.EventHandler(this.buttonViewMemberList_Click);
            // 
            // buttonDone
            // 
            this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonDone.Location = new System.Drawing.Point(324, 601);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(223, 53);
            this.buttonDone.TabIndex = 9;
            this.buttonDone.Text = "Done";
            // 
            // csButtonEmailOnly
            // 
            this.csButtonEmailOnly.Location = new System.Drawing.Point(38, 483);
            this.csButtonEmailOnly.Name = "csButtonEmailOnly";
            this.csButtonEmailOnly.Size = new System.Drawing.Size(224, 54);
            this.csButtonEmailOnly.TabIndex = 4;
            this.csButtonEmailOnly.Text = "Deliver to members with e-mail as default delivery";
            this.csButtonEmailOnly.Click += new System.EventHandler(this.csButtonEmailOnly_Click);
            // 
            // btnPrintMailingLabels
            // 
            this.btnPrintMailingLabels.Location = new System.Drawing.Point(326, 542);
            this.btnPrintMailingLabels.Name = "btnPrintMailingLabels";
            this.btnPrintMailingLabels.Size = new System.Drawing.Size(224, 53);
            this.btnPrintMailingLabels.TabIndex = 7;
            this.btnPrintMailingLabels.Text = "Print mailing labels";
            this.btnPrintMailingLabels.Click += new System.EventHandler(this.btnPrintMailingLabels_Click);
            // 
            // btnAllEmailAddresses
            // 
            this.btnAllEmailAddresses.Location = new System.Drawing.Point(326, 426);
            this.btnAllEmailAddresses.Name = "btnAllEmailAddresses";
            this.btnAllEmailAddresses.Size = new System.Drawing.Size(224, 53);
            this.btnAllEmailAddresses.TabIndex = 3;
            this.btnAllEmailAddresses.Text = "Deliver to all members that have an e-mail address";
            this.btnAllEmailAddresses.Click += new System.EventHandler(this.btnAllEmailAddresses_Click);
            // 
            // btnPrintOnly
            // 
            this.btnPrintOnly.Location = new System.Drawing.Point(326, 483);
            this.btnPrintOnly.Name = "btnPrintOnly";
            this.btnPrintOnly.Size = new System.Drawing.Size(224, 54);
            this.btnPrintOnly.TabIndex = 5;
            this.btnPrintOnly.Text = "Deliver to all members that have print as default delivery";
            this.btnPrintOnly.Click += new System.EventHandler(this.btnPrintOnly_Click);
            // 
            // btnAttach
            // 
            this.btnAttach.Location = new System.Drawing.Point(38, 542);
            this.btnAttach.Name = "btnAttach";
            this.btnAttach.Size = new System.Drawing.Size(224, 53);
            this.btnAttach.TabIndex = 6;
            this.btnAttach.Text = "Attach a file to e-mail";
            this.btnAttach.Click += new System.EventHandler(this.btnAttach_Click);
            // 
            // btnViewResults
            // 
            this.btnViewResults.Location = new System.Drawing.Point(38, 601);
            this.btnViewResults.Name = "btnViewResults";
            this.btnViewResults.Size = new System.Drawing.Size(224, 53);
            this.btnViewResults.TabIndex = 8;
            this.btnViewResults.Text = "View results of this letter";
            this.btnViewResults.Click += new System.EventHandler(this.btnViewResults_Click);
            // 
            // dtpSentSince
            // 
            this.dtpSentSince.Location = new System.Drawing.Point(296, 270);
            this.dtpSentSince.Name = "dtpSentSince";
            this.dtpSentSince.Size = new System.Drawing.Size(258, 22);
            this.dtpSentSince.TabIndex = 10;
            // 
            // chbxReceivedSince
            // 
            this.chbxReceivedSince.Location = new System.Drawing.Point(41, 256);
            this.chbxReceivedSince.Name = "chbxReceivedSince";
            this.chbxReceivedSince.Size = new System.Drawing.Size(253, 56);
            this.chbxReceivedSince.TabIndex = 11;
            this.chbxReceivedSince.Text = "Do Not Send To Members That Have Received This Letter Since...";
            // 
            // frmSendLetter
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(635, 684);
            this.ControlBox = false;
            this.Controls.Add(this.chbxReceivedSince);
            this.Controls.Add(this.dtpSentSince);
            this.Controls.Add(this.btnViewResults);
            this.Controls.Add(this.btnAttach);
            this.Controls.Add(this.btnPrintOnly);
            this.Controls.Add(this.btnAllEmailAddresses);
            this.Controls.Add(this.btnPrintMailingLabels);
            this.Controls.Add(this.csButtonEmailOnly);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.buttonViewMemberList);
            this.Controls.Add(this.buttonDeliverLetters);
            this.Controls.Add(this.buttonPrintLetters);
            this.Controls.Add(this.checkBoxNotResponsible);
            this.Controls.Add(this.groupBox1);
            this.Name = "frmSendLetter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Send Letter";
            this.Load += new System.EventHandler(this.frmSendLetter_Load);
            this.groupBox1.ResumeLayout(false);
            this.grpbxSubjectLine.ResumeLayout(false);
            this.grpbxSubjectLine.PerformLayout();
            this.groupBoxChooseCriteria.ResumeLayout(false);
            this.groupBoxChooseMemberships.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Adds an ALL entry with PlanID 0 at index 0, then one entry for each undeleted plan of
		/// the current club. MembershipPlans is a struct, so each Add boxes a copy, and reusing the
		/// one plan variable leaves earlier items unchanged.
		/// </summary>
		private void PopulateMembershipComboBox ()
		{
			MembershipPlans plan;
			plan = new MembershipPlans ();
			plan.PlanID = 0;
			plan.PlanName = "ALL";
			comboBoxMemberships.Items.Add(plan);

			string strSQL = "Select * FROM MembershipPlan WHERE deleted = 0 AND ClubID = ";
			strSQL += CSGlobals.ClubID.ToString();
			System.Data.DataSet ds = CSUtilities.GetDataSet ("plans", strSQL);

			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
				{
					plan.PlanID = (int) ds.Tables[0].Rows[i]["PlanID"];
					plan.PlanName = ds.Tables[0].Rows[i]["Name"].ToString();
					comboBoxMemberships.Items.Add(plan);
				}
			}
			// Selecting index 0 runs the selection handler, which treats index 0 as no plan and
			// sets _PlanID to 0.
			comboBoxMemberships.SelectedIndex = 0;
		}

		#region Print Letters
		/// <summary>
		/// Prints one letter for each member that GetMembers leaves in tempMemberIDs, whatever
		/// their delivery method, and logs each letter in NotificationDelivery. Plan-only selection
		/// is allowed here.
		/// </summary>
		private void buttonPrintLetters_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Rejects the click only when neither a criterion nor a plan other than ALL is
				// chosen.
				if (m_SelectedIndex < 0 && _PlanID == 0)
				{
					MessageBox.Show("You must choose a criteria");
					return;
				}				

				// get members that fit criteria
				GetMembers();
			
				// GetMembers leaves m_LetterCount at 0 when its query fails or returns no rows.
				if (m_LetterCount == 0)
				{
					MessageBox.Show("There are no members that fit this criteria");
					return;
				}
				string letter = "";

				CSLetterCreator lc = new CSLetterCreator(_PlanID);
				// DISTINCT guards against duplicate IDs in the table.
				DataSet ds = CSUtilities.GetDataSet ("temp members","Select DISTINCT(MemberID) from tempMemberIDs");
				if (ds != null && ds.Tables[0].Rows.Count > 0)
				{
                    splashScreen.UpdateText("Printing Letters");
                    splashScreen.Show();
                    splashScreen.Refresh();

                    string memberName = "Member";
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        m_MemberID = (int)ds.Tables[0].Rows[i][0];

                        lc.MemberID = m_MemberID;
                        // Merges the current member's fields into the template and stores the
                        // result in LetterHolder, which GetMembers emptied, before the report is
                        // built.
                        letter = lc.InsertDatabaseFields(m_Letter);
                        InsertIntoLetterHolder(letter);

                        // CreateReport filters the report to the m_MemberID set above. A null
                        // result means the report could not be loaded or logged on, and that
                        // member is skipped and not logged.
                        m_ReportDocument = CreateReport();
                        if (m_ReportDocument == null)
                            continue;

                        System.Drawing.Printing.PrintDocument doc = new PrintDocument();
                        bool found = false;
                        // Uses the configured report printer. When it is PrinterNone and any
                        // printer is installed, the system default from a new PrintDocument is
                        // used instead. The name is applied only if it matches an installed
                        // printer; otherwise the report keeps the printer stored in it.
                        string printer = CSGlobals.ReportPrinter;
                        if (printer == CSGlobals.PrinterNone)
                        {
                            if (PrinterSettings.InstalledPrinters.Count > 0)
                            {
                                printer = doc.PrinterSettings.PrinterName;
                            }
                        }
                        foreach (string install in PrinterSettings.InstalledPrinters)
                        {
                            if (printer == install)
                            {
                                found = true;
                                break;
                            }
                        }

                        if (printer != CSGlobals.PrinterNone & found)
                        {
                            m_ReportDocument.PrintOptions.PrinterName = printer;
                        }

                        // Prints one copy, uncollated, then disposes the report so its resources
                        // are freed before the next member.
                        m_ReportDocument.PrintToPrinter(1, false, 0, 0);
                        m_ReportDocument.Dispose();
                        m_ReportDocument = null;
                        // The name only updates the splash text; a failed lookup is ignored and
                        // the letter still counts.
                        try
                        {
                            memberName = CSUtilities.GetMembersName((int)ds.Tables[0].Rows[i][0]);
                            splashScreen.UpdateText("Printing letter for " + memberName);
                            splashScreen.Refresh();
                        }
                        catch (Exception) { }
                        // Pauses 2.5 seconds per member, so a run of 100 members takes at least
                        // 250 seconds.
                        Thread.Sleep(2500);
                        // Logs the delivery with today's date and increments _LettersDelivered.
                        InsertIntoNotificationDelivery();
                        InsertIntoTempMemberIDs();
                    }
                    splashScreen.Hide();
                    MessageBox.Show("Done Printing Letters");
                }
                else
                {
                    MessageBox.Show("No Members Found With That Criteria");
                    return;
                }
			}
			catch(Exception)
			{
                // Any exception ends the whole run; the splash is hidden and nothing is shown to
                // the user.
                splashScreen.Hide();
            }
		}
		#endregion

		/// <summary>
		/// Rebuilds tempMemberIDs with the recipients for the current criterion and plan, and sets
		/// m_LetterCount and the report file. Every button handler calls it first and then reads
		/// tempMemberIDs. It also empties LetterHolder.
		/// </summary>
		private void GetMembers()
		{
			m_LetterCount = 0;
			_LettersDelivered = 0;
			// DBMS values 1 and 3 use the ReportsODBC folder, 4 uses ReportsSQL, and any other
			// value uses Reports; the mailing label button makes the same choice.
			if (CSGlobals.DBMS == 1 || CSGlobals.DBMS == 3)
			{
				if (IsCustomMemberRenewal)
					m_ReportFile = CSGlobals.InstallDir + "ReportsODBC/CustomMemberRenewal.rpt";
				else
					m_ReportFile = CSGlobals.InstallDir + "ReportsODBC/Letter.rpt";
			}
			else if (CSGlobals.DBMS == 4)
			{
				if (IsCustomMemberRenewal)
					m_ReportFile = CSGlobals.InstallDir + "ReportsSQL/CustomMemberRenewal.rpt";
				else
					m_ReportFile = CSGlobals.InstallDir + "ReportsSQL/Letter.rpt";
			}
			else 
			{
				if (IsCustomMemberRenewal)
					m_ReportFile = CSGlobals.InstallDir + "Reports/CustomMemberRenewal.rpt";
				else
					m_ReportFile = CSGlobals.InstallDir + "Reports/Letter.rpt";
			}

			// A renewal run always attaches the exported renewal PDF, replacing any file chosen
			// through btnAttach.
			if (IsCustomMemberRenewal)
			{
				_FileAttachement = true;
				_FileToAttach = CSGlobals.InstallDir+"MemberRenewal.pdf";
			}

			string sql = "DELETE FROM LetterHolder";
			CSUtilities.IssueNonQuery(sql);
			StringBuilder queryString = new StringBuilder();
			StringBuilder sqlStatement = new StringBuilder(150,1000);
			// With no criterion, the selection is every undeleted member with an uncancelled
			// membership in the chosen plan, narrowed to prospects when _ProspectsOnly is set.
			if (m_SelectedIndex < 0)
			{
				sqlStatement.Remove(0,sqlStatement.Length);
				sqlStatement.Append("Select Members.MemberID FROM Members inner join memberships on Members.MemberID = memberships.MemberID WHERE Members.Deleted = 0 AND memberships.cancelled = 0 ");
				sqlStatement.Append(" AND Memberships.PlanID = ");
				sqlStatement.Append(_PlanID);
				if( _ProspectsOnly ) sqlStatement.Append(" AND Members.Prospect <> 0");
			}
			else
			{
				sqlStatement.Append(m_MembersSQL.ToString());
			}
			DataSet ds = null, dataSet = null;
			// The member query runs before tempMemberIDs is cleared, because the check-in criteria
			// leave m_MembersSQL reading from tempMemberIDs itself.
			m_MembersDS = CSUtilities.GetDataSet ("members", sqlStatement.ToString());

			CSUtilities.IssueNonQuery ("Delete From tempMemberIDs");

			// When the query fails, m_LetterCount stays 0 and every caller reports that no members
			// fit.
			if (m_MembersDS != null)
			{
				bool countDelinquent = false;
				// Only All Active Members asks this; answering OK keeps members with overdue
				// balances.
				if (m_SelectedIndex == ALL_ACTIVE_MEMBERS)
				{
					frmCSMessageBox msgBox = new frmCSMessageBox("DO YOU WANT TO COUNT DELINQUENT MEMBERS AS ACTIVE?", 1);
					if (msgBox.ShowDialog() == DialogResult.OK)
					{
						countDelinquent = true;
					}
				}

				// Only the two balance filters below decrement this count. The received-since,
				// responsible-member and plan filters skip a member without changing it, so the
				// count can exceed the number of IDs written to tempMemberIDs.
				m_LetterCount = m_MembersDS.Tables[0].Rows.Count;
				StringBuilder statement = new StringBuilder();
				CSBilling CSB = new CSBilling();
				DataSet deletedSet = null;
				for (int i = 0; i < m_MembersDS.Tables[0].Rows.Count; i++)
				{
					// Column 0 is read as the member ID whatever the query selected, so every
					// criterion query must put MemberID first.
					m_MemberID = (int) m_MembersDS.Tables[0].Rows[i][0];
					statement.Remove(0,statement.Length);
					statement.Append("Select * From Members WHERE MemberID = ");
					statement.Append(m_MemberID);
					statement.Append(" AND Deleted = 0");
					deletedSet = CSUtilities.GetDataSet("deleted members",statement.ToString());

					// Drops members that are deleted, including any that criteria which do not
					// test Deleted returned.
					if (deletedSet != null && deletedSet.Tables[0].Rows.Count > 0)
					{
						StringBuilder tempSQL = new StringBuilder();
						DataSet overDueSet = null;
						// Drops a member who has an active invoice past its late date with a
						// remaining balance, but only if CSBilling still reports a positive amount
						// owed.
						if (m_SelectedIndex == ALL_ACTIVE_MEMBERS && !countDelinquent)
						{
							tempSQL.Remove(0,tempSQL.Length);
							tempSQL.Append("Select * from Invoices Where ActiveInvoice <> 0 AND LateDate < ");
							tempSQL.Append(CSUtilities.GetDate(DateTime.Now));
							tempSQL.Append(" AND MemberID = ");
							tempSQL.Append(m_MemberID);
							tempSQL.Append(" AND REmainingBalance > 0");
							overDueSet = CSUtilities.GetDataSet("over due",tempSQL.ToString());
							if (overDueSet != null && overDueSet.Tables[0].Rows.Count > 0)
							{
								int amount = CSB.GetCurrentAmountOwed(m_MemberID);
								if (amount > 0)
								{
									m_LetterCount--;
									continue;
								}
							}
						}

						// The over-due criterion selects invoices with a balance due in the chosen
						// range; a member who currently owes nothing is dropped here.
						if (m_SelectedIndex == INVOICE_OVER_DUE)
						{
							int amount = CSB.GetCurrentAmountOwed(m_MemberID);
							if (amount <= 0)
							{
								m_LetterCount--;
								continue;
							}
						}

						// Skips members who already have a NotificationDelivery row for this
						// letter dated on or after the picked date; a query error is swallowed and
						// the member is kept.
						if (chbxReceivedSince.Checked)
						{
                            try
                            {
							    queryString.Remove(0, queryString.Length);
							    queryString.Append("Select * from NotificationDelivery Where MemberID = ");
							    queryString.Append(m_MemberID);
							    queryString.Append(" AND LetterID = ");
							    queryString.Append(m_LetterID);
							    queryString.Append(" AND DateSent >= ");
							    queryString.Append(CSUtilities.GetDate(dtpSentSince.Value));
							    DataSet qDs = CSUtilities.GetDataSet("letter since", queryString.ToString());
							    if (qDs != null && qDs.Tables[0].Rows.Count > 0)
							    {
								    continue;
							    }
                            }
							catch (Exception) { }
						}

						// Keeps only members whose MemberDetails row names their own ID as
						// ResponsibleMemberID; when no such row exists the member is skipped.
						if (checkBoxNotResponsible.Checked)
						{
							// sqlStatement is reused here; the member query it held has already
							// been run.
							sqlStatement.Remove(0,sqlStatement.Length);
							sqlStatement.Append("Select * from Memberdetails Where MemberID = ");
							sqlStatement.Append(m_MemberID);
							sqlStatement.Append(" AND ResponsibleMemberID = ");
							sqlStatement.Append(m_MemberID);
							ds = CSUtilities.GetDataSet("responsible member",sqlStatement.ToString());
							if (ds == null || ds.Tables[0].Rows.Count <= 0)
								continue;
						}

						// With a plan chosen, the member must hold an uncancelled membership in
						// it. A sub-member without one still qualifies when the check box is clear
						// and its responsible member holds such a membership.
						if (_PlanID != 0)
						{
							sqlStatement.Remove(0, sqlStatement.Length);
							sqlStatement.Append("Select Members.* FROM Members inner join memberships on Members.MemberID = memberships.MemberID WHERE Members.Deleted = 0 AND memberships.cancelled = 0 ");
							sqlStatement.Append(" AND Memberships.PlanID = ");
							sqlStatement.Append(_PlanID);
							sqlStatement.Append(" AND Members.MemberID = ");
							sqlStatement.Append(m_MemberID);
							dataSet = CSUtilities.GetDataSet("has plan", sqlStatement.ToString());
							if (dataSet == null || dataSet.Tables[0].Rows.Count <= 0)
							{
								if(! ( checkBoxNotResponsible.Checked || m_MemberID == CSUtilities.GetResponsibleMemberID(m_MemberID)) ) 
								{
									sqlStatement.Remove(0,sqlStatement.Length);
									sqlStatement.Append("Select * from Memberships Where MemberID = ");
									sqlStatement.Append(CSUtilities.GetResponsibleMemberID(m_MemberID));
									sqlStatement.Append(" AND PlanID = ");
									sqlStatement.Append(_PlanID);
									sqlStatement.Append(" AND Cancelled = 0");
									dataSet = CSUtilities.GetDataSet("sub member plan",sqlStatement.ToString());
								}
								if (dataSet == null || dataSet.Tables[0].Rows.Count <= 0)
									continue;
							}
						}
						// InsertIntoTempMemberIDs applies its own membership and duplicate checks,
						// so a member who passes every filter here can still be left out.
						InsertIntoTempMemberIDs();
					}
				}
			}
		}

		#region Creating and Assigning Report
		/// <summary>
		/// Loads m_ReportFile, points each table at the database for the current DBMS value and
		/// limits records to m_MemberID. It returns null on any exception, so callers skip the
		/// member. The caller owns the returned document and must dispose it.
		/// </summary>
		private CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			try
			{
				CrystalDecisions.CrystalReports.Engine.ReportDocument rptDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
				rptDocument.Load (m_ReportFile);
				ConnectionInfo ConInfo = new ConnectionInfo();
				// DBMS 3 and 1 use fixed server names, 5 sets only the database and password with
				// an empty user, and 4 uses the configured server and database; any other value
				// leaves ConInfo empty.
				if (CSGlobals.DBMS == 3)
				{
					ConInfo.ServerName = "ElreRia_SQL";
					ConInfo.Password = CSUtilities.DatabasePassword;
					ConInfo.UserID = CSUtilities.DatabaseUserName;
				}
				else if (CSGlobals.DBMS == 1)
				{
					ConInfo.ServerName = "ElreRia";
					ConInfo.Password = CSUtilities.DatabasePassword;
					ConInfo.UserID = CSUtilities.DatabaseUserName;
				}
				else if (CSGlobals.DBMS == 5)
				{
					ConInfo.DatabaseName = CSGlobals.DatabaseName;
					ConInfo.Password = CSUtilities.DatabasePassword;
					ConInfo.UserID = "";
				}
				else if (CSGlobals.DBMS == 4)
				{
					ConInfo.ServerName = CSGlobals.DatabaseServer;
					ConInfo.DatabaseName = CSGlobals.DatabaseName;
					ConInfo.Password = CSUtilities.DatabasePassword;
					ConInfo.UserID = CSUtilities.DatabaseUserName;
				}

				CrystalDecisions.CrystalReports.Engine.Database myDatabase = rptDocument.Database;
				CrystalDecisions.CrystalReports.Engine.Tables myTables = myDatabase.Tables;
   
				foreach (CrystalDecisions.CrystalReports.Engine.Table myTable in myTables)
				{
					CrystalDecisions.Shared.TableLogOnInfo myTableLogonInfo = myTable.LogOnInfo;
					if (CSGlobals.DBMS == 5)
					{
						myTableLogonInfo.ConnectionInfo.AllowCustomConnection = true;
						myTableLogonInfo.ConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
					}
					myTableLogonInfo.ConnectionInfo = ConInfo;
					myTable.ApplyLogOnInfo(myTableLogonInfo);
				}

				string selectFormula;
				// Crystal record selection formula; for member 42 it reads {Members.MemberID} =
				// 42.
				selectFormula = "{Members.MemberID} = ";
				selectFormula += m_MemberID.ToString();
				rptDocument.DataDefinition.RecordSelectionFormula = selectFormula;
				return rptDocument;
			}
			catch (Exception)
			{
				return null;
			}
		}
		#endregion

		#region Buttons
		private void buttonViewMemberList_Click(object sender, System.EventArgs e)
		{
            DisplayMembersList();
		}

		/// <summary>
		/// Runs GetMembers and shows each selected member as "LastName, FirstName (CardNumber)" in
		/// frmListOfMembers. It returns true only when that dialog closes with OK; the button
		/// handler ignores the result.
		/// </summary>
		private bool DisplayMembersList ()
		{
			bool ret = false;
			// Same guard as printing: a criterion or a plan other than ALL must be chosen.
			if (m_SelectedIndex < 0 && !(_PlanID > 0))
			{
				MessageBox.Show("You must choose a criteria");
				return ret;
			}				

			// get members that fit criteria
			GetMembers();

			if (m_LetterCount == 0)
			{
				MessageBox.Show("There are no members that fit this criteria");
				return ret;
			}

			// The cursor is set only after the early returns, so those paths leave no wait cursor
			// behind.
			this.Cursor = Cursors.WaitCursor;
			
			DataSet ds = null;
			ds = CSUtilities.GetDataSet ("temp members","Select DISTINCT(MemberID) From tempMemberIDs");
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				string names = "";
				string query = "";
				DataSet dSet = null;
				frmListOfMembers listOfMembers = new frmListOfMembers();
				for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
				{
					m_MemberID = (int) ds.Tables[0].Rows[i][0];
					query = "Select LastName,FirstName,CardNumber FROM Members WHERE MemberID = ";
					query += m_MemberID.ToString();
					dSet = CSUtilities.GetDataSet("member",query);
					// IDs that have no Members row are left out of the list without a message.
					if (dSet != null && dSet.Tables[0].Rows.Count > 0)
					{
						names = dSet.Tables[0].Rows[0][0].ToString();
						names += ", ";
						names += dSet.Tables[0].Rows[0][1].ToString();
						names += " (";
						names += dSet.Tables[0].Rows[0][2].ToString();
						names += ")";
						listOfMembers.AddToList(names);
					}
				}
				if (listOfMembers.ShowDialog() == DialogResult.OK)
                {
                    ret = true;
				}
			}
			else
			{
				MessageBox.Show("There were no members that fit that criteria");
				ret = false;
			}
			this.Cursor = Cursors.Default;
			return ret;
		}

		/// <summary>
		/// For each selected member, e-mails the letter when the default delivery method is SMTP
		/// and prints it otherwise. Members with no delivery method row count as in person and are
		/// printed. Both paths end by logging the delivery, and the summary compares deliveries
		/// with m_LetterCount.
		/// </summary>
		private void buttonDeliverLetters_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedIndex < 0 && _PlanID == 0)
			{
				MessageBox.Show("You must choose a criteria");
			}				
			else
			{
				GetMembers();
			
				if (m_LetterCount == 0)
				{
					MessageBox.Show("There are no members that fit this criteria");
				}
				else
				{
					// A subject shorter than two characters is replaced with the club name, and
					// the text box keeps that text for later sends.
					if (txtSubjectLine.Text == null || txtSubjectLine.Text.Length < 2)
						txtSubjectLine.Text = CSGlobals.ClubName;

					// The return value is not checked; a missing SMTP server is caught per member
					// below instead, where it counts as an error for each e-mail recipient.
					GetEmailSettings();
					string letter = "";

					CSLetterCreator lc = new CSLetterCreator(_PlanID);
					// Both senders are created on first use and reused; their properties are
					// assigned again for each member.
					CSEmailOutlook eo = null;
					CSEmail email = null;
					DataSet ds = CSUtilities.GetDataSet ("temp members","Select DISTINCT(MemberID) from tempMemberIDs");
					string msg;
					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						m_MemberID = (int) ds.Tables[0].Rows[i][0];
						lc.MemberID = m_MemberID;
						letter = lc.InsertDatabaseFields(m_Letter);

						string deliveryMethod = GetMembersDefaultDeliveryMethod();
						// Any value other than CSConstants.INVOICE_DELIVERY_SMTP, including the
						// in-person default for members without a row, takes the print path.
						if (deliveryMethod.CompareTo(CSConstants.INVOICE_DELIVERY_SMTP) == 0)
						{
							if (m_EmailSMTP == null || !(m_EmailSMTP.Length > 0))
							{
								MessageBox.Show("Can not send e-mails, there is no e-mail information available");
								_ErrorCount++;
								// After more than five errors, each further error asks whether to
								// go on. No resets the count and ends the run; Yes keeps the
								// count, so the question comes back on the next error.
								if (_ErrorCount > 5)
								{
									if (MessageBox.Show(this, "Encountered too many errors, would you like to continue?", "Continue Sending?", MessageBoxButtons.YesNo) == DialogResult.No)
									{
										this.Cursor = Cursors.Default;
										_ErrorCount = 0;
										return;
									}
								}
								continue;
							}

							// Skips members without a usable address and shows a message for each;
							// in a renewal run this call also exports the member's renewal PDF.
							if (!GetMembersEmailAddress(true))
								continue;

							// Converts line feeds to CRLF for the mail body.
							letter = letter.Replace("\n","\r\n");
							if (m_UsingMSOutlook)
							{
								if (eo == null)
									eo = new CSEmailOutlook();
								eo.FromEmail = m_FromEmail;
								eo.Subject = txtSubjectLine.Text;
								eo.Password = m_EmailPassword;
								eo.AccountName = m_EmailAccountName;
								if (_FileAttachement)
									eo.FileAttachment = _FileToAttach;
								eo.Body = letter;
								eo.ToEmail = m_MembersEmail;
								// Half a second before each send and one second after a successful
								// one space the messages out.
								Thread.Sleep(500);
								// After a successful send the loop goes on to the temp table and
								// NotificationDelivery inserts at the bottom for this member.
								if (eo.SendMail(_FileAttachement))
								{
									Thread.Sleep(1000);
								}
								else
								{
									msg = "There was a problem sending an e-mail to: ";
									msg += m_MembersEmail;
									MessageBox.Show(msg);
									// The member is skipped. Beyond 5 errors the user is first
									// asked whether to go on.
									MessageBox.Show(eo.GetErrorMessage);
									_ErrorCount++;
									if (_ErrorCount > 5)
									{
										if (MessageBox.Show(this, "Encountered too many errors, would you like to continue?", "Continue Sending?", MessageBoxButtons.YesNo) == DialogResult.No)
										{
											this.Cursor = Cursors.Default;
											_ErrorCount = 0;
											return;
										}
										
									}
									continue;
								}
							}
							else
							{
								if (email == null)
									email = new CSEmail();
								email.FromEmail = m_FromEmail;
								email.SMTPserver = m_EmailSMTP;
								email.Subject = txtSubjectLine.Text;
								email.Port = m_EmailPort;
								email.Password = m_EmailPassword;
								email.AccountName = m_EmailAccountName;
								email.UsingAuthentication = _UsingAuthentication;
								email.UsingSSL = _UsingSSL;
								if (_FileAttachement)
									email.FileAttachment = _FileToAttach;
								email.Body = letter;
								email.ToEmail = m_MembersEmail;
								// ToName is assigned only when a name other than UNKNOWN is found.
								string toName = CSUtilities.GetMembersName(m_MemberID);
								if (toName.CompareTo("UNKNOWN") != 0)
									email.ToName = toName;
								Thread.Sleep(500);
								if (email.SendMail(_FileAttachement))
								{
									Thread.Sleep(1000);
								}
								else
								{
									msg = "There was a problem sending an e-mail to: ";
									msg += m_MembersEmail;
									MessageBox.Show(msg);
									MessageBox.Show(email.GetErrorMessage);
									_ErrorCount++;
									if (_ErrorCount > 5)
									{
										this.Cursor = Cursors.Default;
										if (MessageBox.Show(this, "Encountered too many errors, would you like to continue?", "Continue Sending?", MessageBoxButtons.YesNo) == DialogResult.No)
										{
											_ErrorCount = 0;
											return;
										}
									}
									continue;
								}
							}
						}
						else
						{
							// Members who are not e-mailed get a printed letter; if the report
							// fails to load, the member is skipped and not logged.
							m_ReportDocument = CreateReport();
							if (m_ReportDocument == null)
							{
								continue;
							}

							// On this path LetterHolder is filled after the report object is
							// created but before it prints.
							InsertIntoLetterHolder(letter);

							PrintDocument doc = new PrintDocument();
							bool found = false;
							string printer = CSGlobals.ReportPrinter;
							if (printer == CSGlobals.PrinterNone)
							{
								if (PrinterSettings.InstalledPrinters.Count > 0)
								{
									printer = doc.PrinterSettings.PrinterName;
								}
							}
							foreach (string install in PrinterSettings.InstalledPrinters)
							{
								if (printer == install)
								{
									found = true;
									break;
								}
							}

							if (printer != CSGlobals.PrinterNone & found)
							{
								m_ReportDocument.PrintOptions.PrinterName = printer;
							}

							m_ReportDocument.PrintToPrinter(1, false, 0, 0);
							m_ReportDocument.Dispose();
							m_ReportDocument = null;
						}

						// The printed members and the members e-mailed reach this point and are
						// recorded as delivered.
						InsertIntoTempMemberIDs();
						InsertIntoNotificationDelivery();
					}
					msg = "There were ";
					msg += _LettersDelivered.ToString();
					msg += " out of ";
					msg += m_LetterCount.ToString();
					msg += " Delivered";
					MessageBox.Show(msg);
					this.Cursor = Cursors.Default;
                }
			}
		}
		#endregion

		#region Selection of Which Members to Choose From
		/// <summary>
		/// Adds subOptions in order, so combo indexes equal the criterion constants.
		/// </summary>
		private void PopulateSubSelectionComboBox()
		{
			for (int i = 0; i < subOptions.Length; i++)
			{
				comboBoxSubSelection.Items.Add(subOptions[i]);
			}			
		}

		/// <summary>
		/// Rebuilds m_MembersSQL from scratch for the chosen criterion and shows any dialog it
		/// needs. Some criteria also write to tempMemberIDs or tempTable now, so the selection
		/// reflects the data at the moment of choosing, not when a button is pressed.
		/// </summary>
		private void comboBoxSubSelection_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_ProspectsOnly = false;
			m_MembersSQL.Remove(0,m_MembersSQL.Length);
			frmChooseNumber chooseNumber = new frmChooseNumber(true);
			m_SelectedIndex = comboBoxSubSelection.SelectedIndex;
			if (m_SelectedIndex < 0)
				return;
			else if (m_SelectedIndex == ALL_ACTIVE_MEMBERS)
			{
				// Active means undeleted, with a primary membership that is not cancelled and
				// expires after today.
				m_MembersSQL.Append("Select Members.MemberID FROM Members inner join memberships on Members.PrimaryMembership = memberships.membershipid ");
				m_MembersSQL.Append("WHERE Members.Deleted = 0 AND memberships.cancelled = 0 AND memberships.expirationdate > ");
				m_MembersSQL.Append(CSUtilities.GetDate(DateTime.Now));
			}
			else if (m_SelectedIndex == SELECT_A_MEMBER)
			{
				frmSearchDialog searchDlg = new frmSearchDialog();
				if (searchDlg.ShowDialog() == DialogResult.OK)
				{
					// If the search dialog is not confirmed, m_MembersSQL is left empty.
					m_MembersSQL.Append("Select MemberID FROM Members WHERE MemberID = ");
					m_MembersSQL.Append(searchDlg.MemberID);
				}
			}
			else if (m_SelectedIndex == ALL_PROSPECTS)
			{
				// Excludes the WALKIN card number; _ProspectsOnly marks this criterion for the
				// plan-only query.
				m_MembersSQL.Append("Select MemberID FROM Members WHERE Prospect <> 0 AND CardNumber <> 'WALKIN'");
				_ProspectsOnly = true;
			}
			else if (m_SelectedIndex == INVOICE_OVER_DUE)
			{
				frmDatePicker datePicker = new frmDatePicker();
				datePicker.FirstDateText = "Select over due date is between ";
				datePicker.SecondDateText = " AND ";
				datePicker.SecondDateAllowedLessThanFirst = false;
				datePicker.ShowDialog();
				// The dialog result is not checked, so its dates are used however it closes.
				// Selects invoices with a balance whose due date lies in the range, both ends
				// included; a member with several such invoices gives one row each, and each row
				// adds to m_LetterCount.
				m_MembersSQL.Append("Select MemberID FROM Invoices WHERE DueDate >= ");
				m_MembersSQL.Append(CSUtilities.GetDate(datePicker.CheckInTime));
				m_MembersSQL.Append(" AND DueDate <= ");
				m_MembersSQL.Append(CSUtilities.GetDate(datePicker.CheckOutTime));
				m_MembersSQL.Append(" AND RemainingBalance > 0");
			}
			else if (m_SelectedIndex == MEMBERSHIP_EXPIRATION)
			{
				frmDatePicker datePicker = new frmDatePicker();
				datePicker.FirstDateText = "Select expiration date between ";
				datePicker.SecondDateText = " AND ";
				datePicker.SecondDateAllowedLessThanFirst = false;
				datePicker.ShowDialog();
				// Both ends of the expiration range are included, and only the primary membership
				// is checked.
				m_MembersSQL.Append("Select Members.MemberID FROM Members inner join memberships ON Members.PrimaryMembership = memberships.MembershipID  WHERE Memberships.ExpirationDate >= ");
				m_MembersSQL.Append(CSUtilities.GetDate(datePicker.CheckInTime));
				m_MembersSQL.Append(" AND Memberships.ExpirationDate <= ");
				m_MembersSQL.Append(CSUtilities.GetDate(datePicker.CheckOutTime));
				m_MembersSQL.Append(" AND Members.Deleted = 0");
			}
			else if (m_SelectedIndex == GUEST_PASSES)
			{
				chooseNumber.SetText = "Choose lowest limit of guest passes remaining";
				chooseNumber.ShowDialog();
				m_NumberChosen = chooseNumber.NumberPicked;
				// tempTable is emptied first and refilled with one row per member, with field1 the
				// member ID and field2 the sum of its guest pass units. A member with passes of 2
				// and 3 units gets 5, so a chosen limit of 4 includes that member and 6 does not.
				m_MembersSQL.Append("insert into tempTable  select  MemberID AS field1, SUM(unitsremaining) AS field2,0 AS field3,0 AS field4 from  guestpasses  group by MemberID ");
				CSUtilities.IssueNonQuery("Delete From tempTable");
				CSUtilities.IssueNonQuery(m_MembersSQL.ToString());
				m_MembersSQL.Remove(0,m_MembersSQL.Length);
				m_MembersSQL.Append("Select MemberID FROM Members WHERE MemberID IN (Select field1 FROM tempTable WHERE field2 >= ");
				m_MembersSQL.Append(m_NumberChosen);
				m_MembersSQL.Append(")");
			}
			else if (m_SelectedIndex == VISITS_REMAINING)
			{
				chooseNumber.SetText = "Choose lowest limit of visits remaining";
				chooseNumber.ShowDialog();
				m_NumberChosen = chooseNumber.NumberPicked;
				// Returns two columns; GetMembers uses only the first. A chosen number of 0 keeps
				// every member with a matching restriction; any other number N keeps those with
				// fewer than N visits, so N = 5 keeps 0 to 4.
				m_MembersSQL.Append("Select MemberDetails.MemberID, Memberships.VisitsRemaining From (MemberDetails INNER JOIN Memberships ON MemberDetails.MemberID = Memberships.MemberID) INNER JOIN MembershipPlanRestrictions ON Memberships.PlanID = MembershipPlanRestrictions.MembershipPlanID ");
				m_MembersSQL.Append(" WHERE MembershipPlanRestrictions.TypeOfRestriction IN (6,8,9,10,11)");
				if (m_NumberChosen != 0)
				{
					m_MembersSQL.Append(" AND Memberships.VisitsRemaining < ");
					m_MembersSQL.Append(m_NumberChosen);
				}
			}
			else if (m_SelectedIndex == NOT_CHECKED_IN)
			{
				// Builds the list in tempMemberIDs in two passes. The first inserts each active
				// member through InsertIntoTempMemberIDs, whose membership checks apply. The
				// second clears the table and re-inserts only those without a Checkin row on or
				// after the chosen date, and m_MembersSQL ends up reading that table.
				CSUtilities.IssueNonQuery("Delete from tempMemberIDs");
				frmChooseDate dateDialog = new frmChooseDate();
				dateDialog.SetDescription = "Choose the date since member has not checked in (date chosen is counted)";
				dateDialog.ShowDialog();
				int dateChosen = dateDialog.DateChosen;
				this.Cursor = Cursors.WaitCursor;
				m_MembersSQL.Append("Select Distinct(Members.MemberID) FROM Members inner join memberships on Members.PrimaryMembership = memberships.membershipid WHERE Members.Deleted = 0 AND memberships.expirationdate > ");
				m_MembersSQL.Append(CSUtilities.GetDate(DateTime.Now));
				m_MembersSQL.Append(" ORDER BY Members.MemberID");
				DataSet ds = CSUtilities.GetDataSet("active members",m_MembersSQL.ToString());
				// When no active member is found, m_MembersSQL keeps the active-member query and
				// no check-in test is applied.
				if (ds != null && ds.Tables[0].Rows.Count > 0)
				{
					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						m_MemberID = (int) ds.Tables[0].Rows[i][0];
						InsertIntoTempMemberIDs();
					}

					m_MembersSQL.Remove(0,m_MembersSQL.Length);
					m_MembersSQL.Append("Select Distinct(MemberID) from tempMemberIDs");
					DataSet ds2 = CSUtilities.GetDataSet("temp member ids",m_MembersSQL.ToString());
					if (ds2 != null && ds2.Tables[0].Rows.Count > 0)
					{
						CSUtilities.IssueNonQuery("Delete from tempMemberIDs");
						for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
						{
							m_MemberID = (int) ds2.Tables[0].Rows[i][0];
							m_MembersSQL.Remove(0,m_MembersSQL.Length);
							m_MembersSQL.Append("Select * from Checkin WHERE DateIn >= ");
							// dateChosen is the integer from frmChooseDate, compared directly with
							// DateIn; a check-in on the chosen day itself counts.
							m_MembersSQL.Append(dateChosen);
							m_MembersSQL.Append(" AND MemberID = ");
							m_MembersSQL.Append(m_MemberID);
							ds = CSUtilities.GetDataSet("not checked in",m_MembersSQL.ToString());
							if (ds == null || ds.Tables[0].Rows.Count <= 0)
							{
								InsertIntoTempMemberIDs();
							}
						}
					}
					m_MembersSQL.Remove(0,m_MembersSQL.Length);
					m_MembersSQL.Append("Select Distinct (MemberID) from tempMemberIDs");
				}
				this.Cursor = Cursors.Default;
			}
			else if (m_SelectedIndex == HAS_CHECKED_IN)
			{
				// Same two passes as the previous criterion, but keeps the members who do have a
				// Checkin row on or after the chosen date.
				CSUtilities.IssueNonQuery("Delete from tempMemberIDs");
				frmChooseDate dateDialog = new frmChooseDate();
				dateDialog.SetDescription = "Choose the date since member has checked in (date chosen is counted)";
				dateDialog.ShowDialog();
				int dateChosen = dateDialog.DateChosen;
				this.Cursor = Cursors.WaitCursor;
				m_MembersSQL.Append("Select Distinct(Members.MemberID) FROM Members inner join memberships on Members.PrimaryMembership = memberships.membershipid WHERE Members.Deleted = 0 AND memberships.expirationdate > ");
				m_MembersSQL.Append(CSUtilities.GetDate(DateTime.Now));
				m_MembersSQL.Append(" ORDER BY Members.MemberID");
				DataSet ds = CSUtilities.GetDataSet("active members",m_MembersSQL.ToString());
				if (ds != null && ds.Tables[0].Rows.Count > 0)
				{
					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						m_MemberID = (int) ds.Tables[0].Rows[i][0];
						InsertIntoTempMemberIDs();
					}

					m_MembersSQL.Remove(0,m_MembersSQL.Length);
					m_MembersSQL.Append("Select Distinct(MemberID) from tempMemberIDs");
					DataSet ds2 = CSUtilities.GetDataSet("temp member ids",m_MembersSQL.ToString());
					if (ds2 != null && ds2.Tables[0].Rows.Count > 0)
					{
						CSUtilities.IssueNonQuery("Delete from tempMemberIDs");
						for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
						{
							m_MemberID = (int) ds2.Tables[0].Rows[i][0];
							m_MembersSQL.Remove(0,m_MembersSQL.Length);
							m_MembersSQL.Append("Select * from Checkin WHERE DateIn >= ");
							m_MembersSQL.Append(dateChosen);
							m_MembersSQL.Append(" AND MemberID = ");
							m_MembersSQL.Append(m_MemberID);
							ds = CSUtilities.GetDataSet("not checked in",m_MembersSQL.ToString());
							if (ds != null && ds.Tables[0].Rows.Count > 0)
							{
								InsertIntoTempMemberIDs();
							}
						}
					}
					m_MembersSQL.Remove(0,m_MembersSQL.Length);
					m_MembersSQL.Append("Select Distinct (MemberID) from tempMemberIDs");
				}
				this.Cursor = Cursors.Default;
			}
			else if (m_SelectedIndex == UPCOMING_BIRTHDAY)
			{
				// Compares only the last four digits of each DOB value, moved into the current
				// year, with the CSUtilities.GetDate values for today and for N days ahead. With
				// current year Y, a DOB becomes Y * 10000 plus its last four digits, so the test
				// is a plain integer range.
				chooseNumber.SetText = "Choose how many days until member's birthday";
				chooseNumber.ShowDialog();
				m_NumberChosen = chooseNumber.NumberPicked;
				m_MembersSQL.Append("Select MemberID,DOB from MemberDetails");
				DataSet dtSet = CSUtilities.GetDataSet("Date Of Birth [frmSendLetters]", m_MembersSQL.ToString());
				DateTime dt = DateTime.Now;
				int currentYear = dt.Year;
				currentYear *= 10000;
				TimeSpan ts = new TimeSpan(m_NumberChosen,0,0,0,0);
				DateTime dt2 = dt + ts;
				int currentDate = CSUtilities.GetDate (dt);
				int currentDate2 = CSUtilities.GetDate (dt2);
				// tempTable gets one row per matching member, with field1 holding the ID, and the
				// final query selects field1.
				CSUtilities.IssueNonQuery("Delete From tempTable");
				
				if (dtSet != null)
				{
					for (int i = 0; i < dtSet.Tables[0].Rows.Count; i++)
					{
						// Casts DOB straight to int, so every MemberDetails row needs an integer
						// DOB.
						int memDate = (int) dtSet.Tables[0].Rows[i][1];
						memDate %= 10000;
						memDate += currentYear;
						if (memDate >= currentDate && memDate <= currentDate2)
						{
							m_MembersSQL.Remove(0,m_MembersSQL.Length);
							m_MembersSQL.Append("INSERT INTO tempTable (field1,field2,field3,field4) VALUES(");
							m_MembersSQL.Append(dtSet.Tables[0].Rows[i][0]);
							m_MembersSQL.Append(",0,0,0)");
							CSUtilities.IssueNonQuery(m_MembersSQL.ToString());							
						}
					}
				}
				m_MembersSQL.Remove(0,m_MembersSQL.Length);
				m_MembersSQL.Append("Select field1 From tempTable");
			}
		}
		#endregion

		/// <summary>
		/// Index 0 is the ALL entry, meaning no plan filter; other items are unboxed to read their
		/// PlanID.
		/// </summary>
		private void comboBoxMemberships_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboBoxMemberships.SelectedIndex > 0)
			{
				MembershipPlans plan;
				plan = new MembershipPlans ();
				plan = (MembershipPlans) comboBoxMemberships.SelectedItem;
				_PlanID = plan.PlanID;
			}
			else
				_PlanID = 0;
		}

		#region Get Members Information
		/// <summary>
		/// Loads m_MembersEmail for m_MemberID and returns whether it is usable, meaning at least
		/// three characters long. With showNotFound true, each failure shows a message that names
		/// the member when possible; with false, failures are silent. In a renewal run it also
		/// exports the member's renewal report as a PDF to _FileToAttach and returns false if that
		/// fails.
		/// </summary>
		private bool GetMembersEmailAddress (bool showNotFound)
		{
			string query = "Select * FROM MemberDetails WHERE MemberID = ";
			query += m_MemberID.ToString();
			DataSet emailDs = CSUtilities.GetDataSet("emailaddress",query);
			m_MembersEmail = "";
			if (emailDs != null && emailDs.Tables[0].Rows.Count > 0)
			{
				m_MembersEmail = emailDs.Tables[0].Rows[0]["Email"].ToString();
			}
			else
			{
                if(showNotFound)
				    MessageBox.Show("Unable to find Members Email Address");
				return false;
			}
			// The first branch handles short addresses when messages are on; the else-if returns
			// the same false silently when they are off.
			if (m_MembersEmail == null || ( m_MembersEmail.Length < 3 & showNotFound ))
			{
				query = "Select * from Members WHERE MemberID = ";
				query += m_MemberID.ToString();
				emailDs = CSUtilities.GetDataSet("email not found",query);
				string msg = "Unable to find an Email address"; 
				if (emailDs != null && emailDs.Tables[0].Rows.Count > 0)
				{
					msg = "Unable to find an Email Address for ";
					msg = msg + emailDs.Tables[0].Rows[0]["FirstName"].ToString() + " " + emailDs.Tables[0].Rows[0]["LastName"].ToString();
				}
				MessageBox.Show(msg);
				return false;
			}
			else if (m_MembersEmail == null || m_MembersEmail.Length < 3)
				return false;
			else
			{
				// The PDF is rewritten for each recipient, so it holds the current member's
				// renewal when the e-mail attaches it.
				if (IsCustomMemberRenewal)
				{
					m_ReportDocument = CreateReport();
					if (m_ReportDocument == null)
					{
						return false;
					}

					PrintDocument doc = new PrintDocument();
					bool found = false;
					string printer = CSGlobals.ReportPrinter;
					if (printer == CSGlobals.PrinterNone)
					{
						if (PrinterSettings.InstalledPrinters.Count > 0)
						{
							printer = doc.PrinterSettings.PrinterName;
						}
					}
					foreach (string install in PrinterSettings.InstalledPrinters)
					{
						if (printer == install)
						{
							found = true;
							break;
						}
					}

					if (printer != CSGlobals.PrinterNone & found)
					{
						m_ReportDocument.PrintOptions.PrinterName = printer;
					}
					CrystalDecisions.Shared.DiskFileDestinationOptions diskOpts = new CrystalDecisions.Shared.DiskFileDestinationOptions();
					m_ReportDocument.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
					m_ReportDocument.ExportOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.PortableDocFormat;
					diskOpts.DiskFileName = _FileToAttach;
					m_ReportDocument.ExportOptions.DestinationOptions = diskOpts;
					// If the export fails, the splash shows the error and the member gets no
					// e-mail; the finally block disposes the report in both outcomes.
					try
					{
						m_ReportDocument.Export();
					}
					catch (Exception)
					{
                        if (splashScreen != null)
                        {
                            splashScreen.UpdateText("Failed to created member renewal");
                            splashScreen.Refresh();
                        }
                        return false;
					}
					finally
					{
						m_ReportDocument.Dispose();
						m_ReportDocument = null;
					}
				}
				return true;
			}
		}

		
		/// <summary>
		/// Reads the first EmailSettings row for the current club into the e-mail fields. It
		/// returns false when there is no row or no SMTP server; every caller except
		/// buttonDeliverLetters stops on false.
		/// </summary>
		private bool GetEmailSettings ()
		{
			string sql = "SELECT * FROM EmailSettings WHERE ClubID = ";
			sql += CSGlobals.ClubID.ToString();
			DataSet ds = CSUtilities.GetDataSet("email",sql);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				m_FromEmail = ds.Tables[0].Rows[0]["FromAddress"].ToString();
				if (m_FromEmail != null && m_FromEmail.Length > 3)
					m_FromEmail = m_FromEmail.Trim();
				m_EmailSMTP = ds.Tables[0].Rows[0]["SMTPserver"].ToString();
				if (m_EmailSMTP != null && m_EmailSMTP.Length > 3)
					m_EmailSMTP = m_EmailSMTP.Trim();
				if (m_EmailSMTP == null || !(m_EmailSMTP.Length > 0))
				{
					MessageBox.Show("You have not set up your e-mail settings, this function can not continue");
					return false;
				}
				
				m_EmailPassword = ds.Tables[0].Rows[0]["PWD"].ToString();
				if (m_EmailPassword != null && m_EmailPassword.Length > 0)
					m_EmailPassword = m_EmailPassword.Trim();
				m_EmailAccountName = ds.Tables[0].Rows[0]["AccountName"].ToString();
				if (m_EmailAccountName != null && m_EmailAccountName.Length > 0)
					m_EmailAccountName = m_EmailAccountName.Trim();
				string tempPort = ds.Tables[0].Rows[0]["Port"].ToString();
				tempPort = tempPort.Trim();
				// If the flags are not numeric, SSL falls back to off, and authentication is on
				// only when the password has at least two characters.
				try
				{
					string temp = ds.Tables[0].Rows[0]["UsingAuthentication"].ToString();
					int temp1 = Convert.ToInt32(temp.Trim());
					if (temp1 != 0)
						_UsingAuthentication = true;
					else
						_UsingAuthentication = false;

					temp = ds.Tables[0].Rows[0]["UsingSSL"].ToString();
					int temp2 = Convert.ToInt32(temp.Trim());
					if (temp2 != 0)
						_UsingSSL = true;
					else
						_UsingSSL = false;
				}
				catch (Exception)
				{
					_UsingSSL = false;
					if (m_EmailPassword == null || m_EmailPassword.Length < 2)
						_UsingAuthentication = false;
					else
						_UsingAuthentication = true;
				}
				// A port that does not parse, such as an empty field, defaults to 25; "587 " trims
				// to 587.
				try
				{
					m_EmailPort = Convert.ToInt32(tempPort);
				}
				catch (Exception)
				{
					m_EmailPort = 25;
				}
				if (m_EmailSMTP != null && m_EmailSMTP.Length > 0)
					m_EmailSMTP = m_EmailSMTP.Trim();
				// An SMTP server field equal to CSConstants.MSOutlook switches sending to
				// CSEmailOutlook.
				if (m_EmailSMTP.CompareTo(CSConstants.MSOutlook) == 0)
				{
					m_UsingMSOutlook = true;
				}
				else
				{
					m_UsingMSOutlook = false;
				}
				return true;
			}
			else
			{
			return false;
			}
		}
		
		/// <summary>
		/// Returns the first TypeOfDelivery row for m_MemberID, or INVOICE_DELIVERY_IN_PERSON when
		/// the member has none or the query fails.
		/// </summary>
		private string GetMembersDefaultDeliveryMethod()
		{
			string deliveryMethod = CSConstants.INVOICE_DELIVERY_IN_PERSON;
			string sql = "Select TypeOfDelivery FROM NotificationDeliveryMethod WHERE MemberID = ";
			sql += m_MemberID.ToString();
			DataSet ds = CSUtilities.GetDataSet("method",sql);
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				deliveryMethod = ds.Tables[0].Rows[0][0].ToString();
			}
			return deliveryMethod;
		}
		#endregion

		#region Inserting Into Database Tables
		/// <summary>
		/// Logs the current member and letter with today's CSUtilities.GetDate value, the same
		/// value btnViewResults compares against, and counts the delivery. The maximum capacity of
		/// 250 covers the fixed text and three integers.
		/// </summary>
		private void InsertIntoNotificationDelivery()
		{
			StringBuilder insertString = new StringBuilder (150, 250);
			insertString.Append("INSERT INTO NotificationDelivery (MemberID,LetterID,DateSent) VALUES(");
			insertString.Append(m_MemberID);
			insertString.Append(",");
			insertString.Append(m_LetterID);
			insertString.Append(",");
			insertString.Append(CSUtilities.GetDate(DateTime.Now));
			insertString.Append(")");
			CSUtilities.IssueNonQuery (insertString.ToString());
			_LettersDelivered++;
		}

		/// <summary>
		/// Adds m_MemberID at most once. The member needs an uncancelled membership, or the Select
		/// A Member or All Prospects criteria, or, as a sub-member, an uncancelled membership held by its
		/// responsible member.
		/// </summary>
		private void InsertIntoTempMemberIDs()
		{
			string strMemberID = m_MemberID.ToString();
			DataSet ds = CSUtilities.GetDataSet ("dupe members","Select * from tempMemberIDs Where MemberID = " + strMemberID);
			// When the lookup fails this test is false too, so nothing is inserted.
			if (ds != null && ds.Tables[0].Rows.Count <= 0)
			{
				DataSet ds2 = CSUtilities.GetDataSet ("cancelled member","Select MemberID From Memberships Where Cancelled = 0 AND MemberID = " + strMemberID);
				if ( (ds2 != null && ds2.Tables[0].Rows.Count > 0) ||  m_SelectedIndex == SELECT_A_MEMBER || m_SelectedIndex == ALL_PROSPECTS )
				{
					string insertStatement = "INSERT INTO TempMemberIDs (MemberID) VALUES(";
					insertStatement += m_MemberID.ToString();
					insertStatement += ")";
					CSUtilities.IssueNonQuery (insertStatement);
				}
				else 
				{
					// Sub-members are checked against their responsible member's memberships
					// unless the responsible-member check box is ticked.
					if(! ( checkBoxNotResponsible.Checked || m_MemberID == CSUtilities.GetResponsibleMemberID(m_MemberID)) ) 
					{
						ds2 = CSUtilities.GetDataSet ("cancelled member","Select MemberID From Memberships Where Cancelled = 0 AND MemberID = " + CSUtilities.GetResponsibleMemberID(m_MemberID).ToString());
						if (ds2 != null && ds2.Tables[0].Rows.Count > 0)
						{
							string insertStatement = "INSERT INTO TempMemberIDs (MemberID) VALUES(";
							insertStatement += m_MemberID.ToString();
							insertStatement += ")";
							CSUtilities.IssueNonQuery(insertStatement);	
						}
					}
				}
			}
		}

		/// <summary>
		/// Doubles single quotes so the letter can sit inside a SQL string literal. The maximum
		/// capacity, twice the original length plus 150, covers even a letter made only of quotes:
		/// 10 quotes become 20 characters, within a limit of 170.
		/// </summary>
		private void InsertIntoLetterHolder (string letter)
		{
			StringBuilder lHolder = new StringBuilder (50,letter.Length*2+150);
			letter = letter.Replace("'","''");
			lHolder.Append("INSERT INTO LetterHolder (MemberID,Body) VALUES (");
			lHolder.Append(m_MemberID);
			lHolder.Append(",'");
			lHolder.Append(letter);
			lHolder.Append("')");
			CSUtilities.IssueNonQuery(lHolder.ToString());
			// Pauses one second after each insert.
			Thread.Sleep(1000);
		}
		#endregion

		/// <summary>
		/// E-mails only members whose default delivery method is SMTP and skips all others without
		/// printing. A criterion is required, so plan-only selection is refused. Settings are
		/// copied onto one sender before the loop, leaving only body, recipient and name to change
		/// per member.
		/// </summary>
		private void csButtonEmailOnly_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedIndex < 0)
			{
				MessageBox.Show("You must choose a criteria");
			}
			else
			{
				this.Cursor = Cursors.WaitCursor;

				if (txtSubjectLine.Text == null || txtSubjectLine.Text.Length < 2)
					txtSubjectLine.Text = CSGlobals.ClubName;

				GetMembers();
			
				if (m_LetterCount == 0)
				{
					MessageBox.Show("There are no members that fit this criteria");
					this.Cursor = Cursors.Default;
				}
				else
				{
					if (!GetEmailSettings())
					{
						MessageBox.Show("There was a problem obtaining your e-mail server properties");
						this.Cursor = Cursors.Default;
					}
					else
					{
						CSLetterCreator lc = new CSLetterCreator(_PlanID);
						CSEmail email = null;
						CSEmailOutlook eo = null;
						if (m_UsingMSOutlook)
						{
							if (eo == null)
								eo = new CSEmailOutlook();
							eo.FromEmail = m_FromEmail;
							eo.Subject = txtSubjectLine.Text;
							eo.Password = m_EmailPassword;
							eo.AccountName = m_EmailAccountName;
							if (_FileAttachement)
								eo.FileAttachment = _FileToAttach;
						}
						else
						{
							if (email == null)
								email = new CSEmail();
							email.FromEmail = m_FromEmail;
							email.SMTPserver = m_EmailSMTP;
							email.Subject = txtSubjectLine.Text;
							email.Password = m_EmailPassword;
							email.AccountName = m_EmailAccountName;
							email.Port = m_EmailPort;
							email.UsingSSL = _UsingSSL;
							email.UsingAuthentication = _UsingAuthentication;
							if (_FileAttachement)
								email.FileAttachment = _FileToAttach;
						}
						DataSet ds = CSUtilities.GetDataSet ("temp members","Select Distinct(MemberID) from tempMemberIDs");
						for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
						{
							m_MemberID = (int) ds.Tables[0].Rows[i][0];
							string deliveryMethod = GetMembersDefaultDeliveryMethod();
							// Members with any other delivery method are neither sent to nor
							// logged.
							if (deliveryMethod.CompareTo(CSConstants.INVOICE_DELIVERY_SMTP) == 0)
							{
								if (!GetMembersEmailAddress(true))
									continue;

								lc.MemberID = m_MemberID;
								string letter = lc.InsertDatabaseFields(m_Letter);
								letter = letter.Replace("\n","\r\n");
								if (m_UsingMSOutlook)
								{
									eo.Body = letter;
									eo.ToEmail = m_MembersEmail;
									Thread.Sleep(500);
									string msg;
									// Only the Outlook send is wrapped; an exception is shown and
									// the member is not logged.
									try
									{
										if (eo.SendMail(_FileAttachement))
										{
											// A successful send is logged and counted by
											// InsertIntoNotificationDelivery, then the loop moves
											// on.
											InsertIntoNotificationDelivery();
											continue;
										}
										else
										{
											msg = "There was a problem sending an e-mail to: ";
											msg += m_MembersEmail;
											MessageBox.Show(msg);
											MessageBox.Show(eo.GetErrorMessage);
											_ErrorCount++;
											if (_ErrorCount > 5)
											{
												this.Cursor = Cursors.Default;
												if (MessageBox.Show(this, "Encountered too many errors, would you like to continue?", "Continue Sending?", MessageBoxButtons.YesNo) == DialogResult.No)
												{
													_ErrorCount = 0;
													return;
												}
												
											}
											else continue;
										}
									}
									catch (Exception eMson)
									{
										MessageBox.Show("There was a problem sending this e-mail");
										MessageBox.Show(eMson.Message);
									}
								}
								else
								{
									email.Body = letter;
									email.ToEmail = m_MembersEmail;
									string toName = CSUtilities.GetMembersName(m_MemberID);
									if (toName.CompareTo("UNKNOWN") != 0)
										email.ToName = toName;
									Thread.Sleep(500);
									string msg;
									if (email.SendMail(_FileAttachement))
									{
										InsertIntoNotificationDelivery();
										continue;
									}
									else
									{
										msg = "There was a problem sending an e-mail to: ";
										msg += m_MembersEmail;
										MessageBox.Show(msg);
										MessageBox.Show(email.GetErrorMessage);
										_ErrorCount++;
										if (_ErrorCount > 5)
										{
											this.Cursor = Cursors.Default;
											if (MessageBox.Show(this, "Encountered too many errors, would you like to continue?", "Continue Sending?", MessageBoxButtons.YesNo) == DialogResult.No)
											{
												_ErrorCount = 0;
												return;
											}
										}
										else continue;
									}
								}
								_LettersDelivered++;
							}
						}
						this.Cursor = Cursors.Default;
						// The summary appears only if at least one letter went out.
						if (_LettersDelivered > 0)
						{
							string msg = "There were ";
							msg += _LettersDelivered.ToString();
							msg += " out of ";
							msg += m_LetterCount.ToString();
							msg += " Delivered";
							MessageBox.Show(msg);
						}
						else
						{
							MessageBox.Show("There were no members with an email address");
						}
                    }
				}
			}
		}

		/// <summary>
		/// Prints the Avery label report chosen in frmChooseAveryMailingLabel, from the same report
		/// folder as letters and with the same database logon and printer choice. No record
		/// selection formula is set here, so the report file itself decides which labels print, not
		/// the chosen criteria.
		/// </summary>
		private void btnPrintMailingLabels_Click(object sender, System.EventArgs e)
		{
			frmChooseAveryMailingLabel choose = new frmChooseAveryMailingLabel();
			if (choose.ShowDialog() != DialogResult.OK)
			{
				MessageBox.Show("Printing has been cancelled");
			}
			else
			{
				this.Cursor = Cursors.WaitCursor;
				if (!CSGlobals.InstallDir.EndsWith("/"))
					CSGlobals.InstallDir += "/";
				string rptName = CSGlobals.InstallDir;
				if (CSGlobals.DBMS == 1 || CSGlobals.DBMS == 3)
					rptName = rptName + "ReportsODBC/"+choose.AveryTemplate;
				else if (CSGlobals.DBMS == 4)
					rptName = rptName + "ReportsSQL/"+choose.AveryTemplate;
				else
					rptName = rptName + "Reports/"+choose.AveryTemplate;
				try 
				{
					CrystalDecisions.CrystalReports.Engine.ReportDocument rptDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
					rptDocument.Load (rptName);
					ConnectionInfo ConInfo = new ConnectionInfo();
					if (CSGlobals.DBMS == 3)
					{
						ConInfo.ServerName = "ElreRia_SQL";
						ConInfo.Password = CSUtilities.DatabasePassword;
						ConInfo.UserID = CSUtilities.DatabaseUserName;
					}
					else if (CSGlobals.DBMS == 1)
					{
						ConInfo.ServerName = "ElreRia";
						ConInfo.Password = CSUtilities.DatabasePassword;
						ConInfo.UserID = CSUtilities.DatabaseUserName;
					}
					else if (CSGlobals.DBMS == 5)
					{
						ConInfo.DatabaseName = CSGlobals.DatabaseName;
						ConInfo.Password = CSUtilities.DatabasePassword;
						ConInfo.UserID = "";
					}
					else if (CSGlobals.DBMS == 4)
					{
						ConInfo.ServerName = CSGlobals.DatabaseServer;
						ConInfo.DatabaseName = CSGlobals.DatabaseName;
						ConInfo.Password = CSUtilities.DatabasePassword;
						ConInfo.UserID = CSUtilities.DatabaseUserName;
					}

					CrystalDecisions.CrystalReports.Engine.Database myDatabase = rptDocument.Database;
					CrystalDecisions.CrystalReports.Engine.Tables myTables = myDatabase.Tables;
   
					foreach (CrystalDecisions.CrystalReports.Engine.Table myTable in myTables)
					{
						CrystalDecisions.Shared.TableLogOnInfo myTableLogonInfo = myTable.LogOnInfo;
						if (CSGlobals.DBMS == 5)
						{
							myTableLogonInfo.ConnectionInfo.AllowCustomConnection = true;
							myTableLogonInfo.ConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
						}
						myTableLogonInfo.ConnectionInfo = ConInfo;
						myTable.ApplyLogOnInfo(myTableLogonInfo);
					}
					PrintDocument doc = new PrintDocument();
					bool found = false;
					string printer = CSGlobals.ReportPrinter;
					if (printer == CSGlobals.PrinterNone)
					{
						if (PrinterSettings.InstalledPrinters.Count > 0)
						{
							printer = doc.PrinterSettings.PrinterName;
						}
					}
					foreach (string install in PrinterSettings.InstalledPrinters)
					{
						if (printer == install)
						{
							found = true;
							break;
						}
					}

					if (printer != CSGlobals.PrinterNone & found)
					{
						rptDocument.PrintOptions.PrinterName = printer;
					}

					rptDocument.PrintToPrinter(1, false, 0, 0);
					this.Cursor = Cursors.Default;
				}
				catch (Exception)
				{
					// Any failure, from loading to printing, shows the report path.
					string msg = "There was an error loading the report\n";
					msg += rptName;
					MessageBox.Show(msg);
					this.Cursor = Cursors.Default;
				}
			}

		}

		/// <summary>
		/// E-mails every selected member with an address of at least three characters, whatever
		/// their default delivery method. Missing addresses are skipped silently because
		/// GetMembersEmailAddress is called with false.
		/// </summary>
		private void btnAllEmailAddresses_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedIndex < 0)
				MessageBox.Show("You must choose a criteria");
			else
			{
				this.Cursor = Cursors.WaitCursor;
				if (m_SelectedIndex < 0)
				{
					m_MembersDS = CSUtilities.GetDataSet ("all email addresses","Select MemberID From Members");
				}
				else
				{
					GetMembers();
			
					if (m_LetterCount == 0)
					{
						MessageBox.Show("There are no members that fit this criteria");
						this.Cursor = Cursors.Default;
						return;
					}
				}

				if (txtSubjectLine.Text == null || txtSubjectLine.Text.Length < 2)
					txtSubjectLine.Text = CSGlobals.ClubName;

				if (!GetEmailSettings())
				{
					MessageBox.Show("There was a problem obtaining your e-mail settings");
					this.Cursor = Cursors.Default;
				}
				else
				{
					CSLetterCreator lc = new CSLetterCreator(_PlanID);
					CSEmail email = null;
					CSEmailOutlook eo = null;
					if (m_UsingMSOutlook)
					{
						if (eo == null)
							eo = new CSEmailOutlook();
						eo.FromEmail = m_FromEmail;
						eo.Subject = txtSubjectLine.Text;
						eo.Password = m_EmailPassword;
						eo.AccountName = m_EmailAccountName;
						if (_FileAttachement)
							eo.FileAttachment = _FileToAttach;
					}
					else
					{
						if (email == null)
							email = new CSEmail();
						email.FromEmail = m_FromEmail;
						email.SMTPserver = m_EmailSMTP;
						email.Subject = txtSubjectLine.Text;
						email.Password = m_EmailPassword;
						email.AccountName = m_EmailAccountName;
						email.Port = m_EmailPort;
						email.UsingAuthentication = _UsingAuthentication;
						email.UsingSSL = _UsingSSL;
						if (_FileAttachement)
							email.FileAttachment = _FileToAttach;
					}
					DataSet ds = CSUtilities.GetDataSet ("temp members","Select Distinct(MemberID) from tempMemberIDs");
					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						m_MemberID = (int) ds.Tables[0].Rows[i][0];
						if (GetMembersEmailAddress(false))
						{
							 lc.MemberID = m_MemberID;
							string letter = lc.InsertDatabaseFields(m_Letter);
							letter = letter.Replace("\n","\r\n");
							if (m_UsingMSOutlook)
							{
								eo.Body = letter;
								eo.ToEmail = m_MembersEmail;
								Thread.Sleep(500);
								string msg;
								if (eo.SendMail(_FileAttachement))
								{
									InsertIntoNotificationDelivery();
									continue;
								}
								else
								{
									msg = "There was a problem sending an e-mail to: ";
									msg += m_MembersEmail;
									MessageBox.Show(msg);
									MessageBox.Show(eo.GetErrorMessage);
									_ErrorCount++;
									if (_ErrorCount > 5)
									{
										this.Cursor = Cursors.Default;
										if (MessageBox.Show(this, "Encountered too many errors, would you like to continue?", "Continue Sending?", MessageBoxButtons.YesNo) == DialogResult.No)
										{
											_ErrorCount = 0;
											return;
										}
										// In this loop the error count restarts after the user
										// chooses to go on, so the question returns only after six
										// more failures.
										_ErrorCount = 0;
									}
									else continue;
								}
							}
							else
							{
								email.Body = letter;
								email.ToEmail = m_MembersEmail;
								string toName = CSUtilities.GetMembersName(m_MemberID);
								if (toName.CompareTo("UNKNOWN") != 0)
									email.ToName = toName;
								Thread.Sleep(500);
								string msg;
								if (email.SendMail(_FileAttachement))
								{
									InsertIntoNotificationDelivery();
									continue;
								}
								else
								{
									msg = "There was a problem sending an e-mail to: ";
									msg += m_MembersEmail;
									MessageBox.Show(msg);
									MessageBox.Show(email.GetErrorMessage);
									_ErrorCount++;
									if (_ErrorCount > 5)
									{
										this.Cursor = Cursors.Default;
										if (MessageBox.Show(this, "Encountered too many errors, would you like to continue?", "Continue Sending?", MessageBoxButtons.YesNo) == DialogResult.No)
										{
											_ErrorCount = 0;
											return;
										}
										_ErrorCount = 0;
									}
									else continue;
								}
							}
							_LettersDelivered++;
						}
					}
					this.Cursor = Cursors.Default;
					if (_LettersDelivered > 0)
					{
						string msg = "There were ";
						msg += _LettersDelivered.ToString();
						msg += " out of ";
						msg += m_LetterCount.ToString();
						msg += " Delivered";
						MessageBox.Show(msg);
					}
					else
					{
						MessageBox.Show("There were no members with an email address");
					}
                }
			}
		}

		/// <summary>
		/// Prints the letter for members whose default delivery method is mail or in person, the
		/// latter including members with no delivery method row. A criterion is required.
		/// </summary>
		private void btnPrintOnly_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedIndex < 0)
			{
				MessageBox.Show("You must choose a criteria");
			}				
			else
			{
				GetMembers();
							
				if (m_LetterCount == 0)
				{
					MessageBox.Show("There are no members that fit this criteria");
				}
				else
				{
					this.Cursor = Cursors.WaitCursor;
					CSLetterCreator lc = new CSLetterCreator(_PlanID);
					DataSet ds = CSUtilities.GetDataSet ("temp members","Select Distinct(MemberID) from tempMemberIDs");
					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						m_MemberID = (int) ds.Tables[0].Rows[i][0];
						lc.MemberID = m_MemberID;
						string letter = lc.InsertDatabaseFields(m_Letter);
						string deliveryMethod = GetMembersDefaultDeliveryMethod();
						if (deliveryMethod.CompareTo(CSConstants.INVOICE_DELIVERY_MAIL) == 0 || deliveryMethod.CompareTo(CSConstants.INVOICE_DELIVERY_IN_PERSON) == 0)
						{
							m_ReportDocument = CreateReport();
							if (m_ReportDocument == null)
							{
								continue;
							}

							InsertIntoLetterHolder(letter);

							PrintDocument doc = new PrintDocument();
							bool found = false;
							string printer = CSGlobals.ReportPrinter;
							if (printer == CSGlobals.PrinterNone)
							{
								if (PrinterSettings.InstalledPrinters.Count > 0)
								{
									printer = doc.PrinterSettings.PrinterName;
								}
							}
							foreach (string install in PrinterSettings.InstalledPrinters)
							{
								if (printer == install)
								{
									found = true;
									break;
								}
							}

							if (printer != CSGlobals.PrinterNone & found)
							{
								m_ReportDocument.PrintOptions.PrinterName = printer;
							}
							// Waits two seconds before each print job.
							Thread.Sleep(2000);
							m_ReportDocument.PrintToPrinter(1, false, 0, 0);
							m_ReportDocument.Dispose();
							m_ReportDocument = null;
							InsertIntoTempMemberIDs();
						}
						InsertIntoNotificationDelivery();
						
					}
					string msg;
					msg = "There were ";
					msg += _LettersDelivered.ToString();
					msg += " out of ";
					msg += m_LetterCount.ToString();
					msg += " Delivered";
					MessageBox.Show(msg);
					this.Cursor = Cursors.Default;
                }
			}
		}

		/// <summary>
		/// Uses whatever FileName the dialog holds after it closes. An empty name turns attachment
		/// off, and any other name turns it on for every later e-mail from this form; a renewal run
		/// overrides the choice in GetMembers.
		/// </summary>
		private void btnAttach_Click(object sender, System.EventArgs e)
		{
			openFileDlgAttachment.ShowDialog();
			_FileToAttach = openFileDlgAttachment.FileName;
			if (_FileToAttach == null || !(_FileToAttach.Length > 0))
			{
				MessageBox.Show("No file will be attached");
				_FileAttachement = false;
			}
			else
			{
				_FileAttachement = true;
			}
		}

		private void frmSendLetter_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Lists the members now in tempMemberIDs, the last selection made by GetMembers or a
		/// check-in criterion. Each is marked DELIVERED when NotificationDelivery holds a row for
		/// this letter with today's GetDate value, otherwise ERROR, so a delivery logged on an
		/// earlier day shows as ERROR.
		/// </summary>
		private void btnViewResults_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			DataSet ds = CSUtilities.GetDataSet ("temp members","Select DISTINCT(MemberID) From tempMemberIDs");
			frmListOfMembers listOfMembers = new frmListOfMembers();
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				string names = "";
				string query = "";
				DataSet dSet = null;
				for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
				{
					m_MemberID = (int) ds.Tables[0].Rows[i][0];
					query = "Select LastName,FirstName,CardNumber FROM Members WHERE MemberID = ";
					query += m_MemberID.ToString();
					dSet = CSUtilities.GetDataSet("member",query);
					if (dSet != null && dSet.Tables[0].Rows.Count > 0)
					{
						names = dSet.Tables[0].Rows[0][0].ToString();
						names += ", ";
						names += dSet.Tables[0].Rows[0][1].ToString();
						names += " (";
						names += dSet.Tables[0].Rows[0][2].ToString();
						names += ")";
						query = "Select * from NotificationDelivery WHERE MemberID = ";
						query += m_MemberID.ToString();
						query += " AND LetterID = ";
						query += m_LetterID.ToString();
						query += " AND DateSent = ";
						query += CSUtilities.GetDate(DateTime.Now).ToString();
						DataSet tempDS = CSUtilities.GetDataSet("success",query);
						if (tempDS != null && tempDS.Tables[0].Rows.Count > 0)
						{
							names += "    DELIVERED";
						}
						else
						{
							names += "    ERROR";
						}
						listOfMembers.AddToList(names);
					}
                }
			}
			this.Cursor = Cursors.Default;
			listOfMembers.ShowDialog();
		}
		/// <summary>
		/// Combo item for a plan; ToString supplies the text the combo box displays, and PlanID 0
		/// marks the ALL entry.
		/// </summary>
		private struct MembershipPlans
		{
			public int PlanID;
			public string PlanName;
			public override string ToString ()
			{
				return PlanName.ToString();
			}
		}
    }
}
