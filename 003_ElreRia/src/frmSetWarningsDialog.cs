/*
 * A modal check-in warnings dialog that reads up to eleven rows from the CheckinStatus table and
 * shows each row's message, active flag and severity on a paired check box and priority combo box,
 * then writes edits back. The constructor builds the designer controls, maps them into parallel
 * arrays by slot index, and calls SetCheckBoxes to fill them from the database. Save walks every
 * slot and issues two UPDATE statements per slot, one against CheckinStatus and one against
 * CheckinResults, returning at the first failed statement.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmSetWarningsDialog.
	/// </summary>
	public class frmSetWarningsDialog : Form
	{
        private GradientLabel label2;
        private CheckBox chkHappyBirthday;
        private CheckBox chkExpires30Days;
        private CheckBox chkExpires60Days;
        private CheckBox chkNoMembershipsFound;
        private CheckBox chkMembershipHasExpired;
        private CheckBox chk30DaysPassedDue;
        private CheckBox chk60DaysPassedDue;
        private CheckBox chk90DaysPassedDue;
        private CheckBox chkMessages;
        private CheckBox chkNotStarted;
        private Button cmdSave;
        private Button cmdDone;

		/// <summary>
		/// Slot i of this array lines up with m_ComboBoxArray[i], m_WarningsID[i] and
		/// m_Priority[i], and row i of the query result fills slot i.
		/// </summary>
		private CheckBox[] m_CheckBoxArray;
		private ComboBox[] m_ComboBoxArray;
        /// <summary>
        /// Holds the StatusID per slot; slots that SetCheckBoxes never fills stay 0, and Save still
        /// uses them in its WHERE clauses.
        /// </summary>
        private int[] m_WarningsID;
        /// <summary>
        /// Severity as read, 1 to 3; the matching combo index is this value minus one.
        /// </summary>
        private readonly int[] m_Priority;
        private Label label1;
        private CheckBox chkOpenInvoice;
        private ComboBox cbxInvoiceNinety;
        private ComboBox cbxMessages;
        private ComboBox cbxmembershipNotStarted;
        private ComboBox cbxInvoiceUnpaid;
        private Label label3;
        private ComboBox cbxhappyBirthday;
        private ComboBox cbxMembershipExpiresThirty;
        private ComboBox cbxMembershipExpiresSixty;
        private ComboBox cbxNoMembershipsFound;
        private ComboBox cbxMembershipExpired;
        private ComboBox cbxInvoiceThirty;
        private ComboBox cbxInvoiceSixty;
        private Label lblInstructions;
        private TextBox txtPriorityInfo;
        /// <summary>
        /// Sizes all four arrays and caps how many result rows are read; it is used before
        /// InitializeComponent runs.
        /// </summary>
        private int m_NumOfCheckBoxes = 11;

		private System.ComponentModel.Container components = null;

		public frmSetWarningsDialog()
		{
			m_CheckBoxArray = new CheckBox[m_NumOfCheckBoxes];
			m_WarningsID = new int[m_NumOfCheckBoxes];
			m_Priority = new int[m_NumOfCheckBoxes];
            m_ComboBoxArray = new ComboBox[m_NumOfCheckBoxes];

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            

            // Initialize our check box array 
            m_CheckBoxArray[0] = chkHappyBirthday;
            // The index, not the control name, decides which database row a control shows, because
            // rows are assigned by position in CheckinStatusID order and their CheckinMessage
            // replaces the designer text.
            m_CheckBoxArray[1] = chkExpires30Days;
            m_CheckBoxArray[2] = chkExpires60Days;
            m_CheckBoxArray[3] = chkNoMembershipsFound;
            m_CheckBoxArray[4] = chkMembershipHasExpired;
            m_CheckBoxArray[5] = chk30DaysPassedDue;
            m_CheckBoxArray[6] = chk60DaysPassedDue;
            m_CheckBoxArray[7] = chk90DaysPassedDue;
            m_CheckBoxArray[8] = chkMessages;
            m_CheckBoxArray[9] = chkNotStarted;
            m_CheckBoxArray[10] = chkOpenInvoice;

            // Initialize our combo box array
            m_ComboBoxArray[0] = cbxhappyBirthday;
            m_ComboBoxArray[1] = cbxMembershipExpiresThirty;
            m_ComboBoxArray[2] = cbxMembershipExpiresSixty;
            m_ComboBoxArray[3] = cbxNoMembershipsFound;
            m_ComboBoxArray[4] = cbxMembershipExpired;
            m_ComboBoxArray[5] = cbxInvoiceThirty;
            m_ComboBoxArray[6] = cbxInvoiceSixty;
            m_ComboBoxArray[7] = cbxInvoiceNinety;
            m_ComboBoxArray[8] = cbxMessages;
            m_ComboBoxArray[9] = cbxmembershipNotStarted;
            m_ComboBoxArray[10] = cbxInvoiceUnpaid;

			// Set the Checkboxes on the form
			SetCheckBoxes();

            cmdDone.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            cmdSave.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

            // The three lines explain the combo items "1" to "3" that each slot's severity maps
            // to.
            txtPriorityInfo.Text = "1 - Information\r\n2 - Warning\r\n3 - Checkin Denied";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
            this.chkHappyBirthday = new System.Windows.Forms.CheckBox();
            this.chkExpires30Days = new System.Windows.Forms.CheckBox();
            this.chkExpires60Days = new System.Windows.Forms.CheckBox();
            this.chkNoMembershipsFound = new System.Windows.Forms.CheckBox();
            this.chkMembershipHasExpired = new System.Windows.Forms.CheckBox();
            this.chk30DaysPassedDue = new System.Windows.Forms.CheckBox();
            this.chk60DaysPassedDue = new System.Windows.Forms.CheckBox();
            this.chk90DaysPassedDue = new System.Windows.Forms.CheckBox();
            this.chkMessages = new System.Windows.Forms.CheckBox();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdDone = new System.Windows.Forms.Button();
            this.chkNotStarted = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkOpenInvoice = new System.Windows.Forms.CheckBox();
            this.cbxInvoiceNinety = new System.Windows.Forms.ComboBox();
            this.cbxMessages = new System.Windows.Forms.ComboBox();
            this.cbxmembershipNotStarted = new System.Windows.Forms.ComboBox();
            this.cbxInvoiceUnpaid = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxhappyBirthday = new System.Windows.Forms.ComboBox();
            this.cbxMembershipExpiresThirty = new System.Windows.Forms.ComboBox();
            this.cbxMembershipExpiresSixty = new System.Windows.Forms.ComboBox();
            this.cbxNoMembershipsFound = new System.Windows.Forms.ComboBox();
            this.cbxMembershipExpired = new System.Windows.Forms.ComboBox();
            this.cbxInvoiceThirty = new System.Windows.Forms.ComboBox();
            this.cbxInvoiceSixty = new System.Windows.Forms.ComboBox();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.txtPriorityInfo = new System.Windows.Forms.TextBox();
            this.label2 = new ElreRia.GradientLabel();
            this.SuspendLayout();
            // 
            // chkHappyBirthday
            // 
            this.chkHappyBirthday.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHappyBirthday.Location = new System.Drawing.Point(32, 32);
            this.chkHappyBirthday.Name = "chkHappyBirthday";
            this.chkHappyBirthday.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkHappyBirthday.Size = new System.Drawing.Size(405, 26);
            this.chkHappyBirthday.TabIndex = 2;
            this.chkHappyBirthday.Text = "Happy Birthday";
            // 
            // chkExpires30Days
            // 
            this.chkExpires30Days.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkExpires30Days.Location = new System.Drawing.Point(32, 72);
            this.chkExpires30Days.Name = "chkExpires30Days";
            this.chkExpires30Days.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkExpires30Days.Size = new System.Drawing.Size(405, 26);
            this.chkExpires30Days.TabIndex = 3;
            this.chkExpires30Days.Text = "Membership expires in less than 30 days";
            // 
            // chkExpires60Days
            // 
            this.chkExpires60Days.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkExpires60Days.Location = new System.Drawing.Point(32, 112);
            this.chkExpires60Days.Name = "chkExpires60Days";
            this.chkExpires60Days.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkExpires60Days.Size = new System.Drawing.Size(405, 26);
            this.chkExpires60Days.TabIndex = 4;
            this.chkExpires60Days.Text = "Membership expires in less than 60 days";
            // 
            // chkNoMembershipsFound
            // 
            this.chkNoMembershipsFound.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNoMembershipsFound.Location = new System.Drawing.Point(32, 152);
            this.chkNoMembershipsFound.Name = "chkNoMembershipsFound";
            this.chkNoMembershipsFound.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkNoMembershipsFound.Size = new System.Drawing.Size(405, 26);
            this.chkNoMembershipsFound.TabIndex = 5;
            this.chkNoMembershipsFound.Text = "No memberships found";
            // 
            // chkMembershipHasExpired
            // 
            this.chkMembershipHasExpired.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMembershipHasExpired.Location = new System.Drawing.Point(32, 192);
            this.chkMembershipHasExpired.Name = "chkMembershipHasExpired";
            this.chkMembershipHasExpired.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkMembershipHasExpired.Size = new System.Drawing.Size(405, 26);
            this.chkMembershipHasExpired.TabIndex = 6;
            this.chkMembershipHasExpired.Text = "Membership has Expired";
            // 
            // chk30DaysPassedDue
            // 
            this.chk30DaysPassedDue.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk30DaysPassedDue.Location = new System.Drawing.Point(32, 232);
            this.chk30DaysPassedDue.Name = "chk30DaysPassedDue";
            this.chk30DaysPassedDue.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chk30DaysPassedDue.Size = new System.Drawing.Size(405, 26);
            this.chk30DaysPassedDue.TabIndex = 7;
            this.chk30DaysPassedDue.Text = "Invoice 30 days passed due";
            // 
            // chk60DaysPassedDue
            // 
            this.chk60DaysPassedDue.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk60DaysPassedDue.Location = new System.Drawing.Point(32, 272);
            this.chk60DaysPassedDue.Name = "chk60DaysPassedDue";
            this.chk60DaysPassedDue.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chk60DaysPassedDue.Size = new System.Drawing.Size(405, 26);
            this.chk60DaysPassedDue.TabIndex = 8;
            this.chk60DaysPassedDue.Text = "Invoice 60 days passed due";
            // 
            // chk90DaysPassedDue
            // 
            this.chk90DaysPassedDue.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk90DaysPassedDue.Location = new System.Drawing.Point(32, 312);
            this.chk90DaysPassedDue.Name = "chk90DaysPassedDue";
            this.chk90DaysPassedDue.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chk90DaysPassedDue.Size = new System.Drawing.Size(405, 26);
            this.chk90DaysPassedDue.TabIndex = 9;
            this.chk90DaysPassedDue.Text = "Invoice 90 days passed due";
            // 
            // chkMessages
            // 
            this.chkMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMessages.Location = new System.Drawing.Point(32, 352);
            this.chkMessages.Name = "chkMessages";
            this.chkMessages.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkMessages.Size = new System.Drawing.Size(405, 26);
            this.chkMessages.TabIndex = 10;
            this.chkMessages.Text = "You have messages";
            // 
            // cmdSave
            // 
            this.cmdSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdSave.Location = new System.Drawing.Point(139, 496);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(124, 56);
            this.cmdSave.TabIndex = 12;
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdDone
            // 
            this.cmdDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdDone.Location = new System.Drawing.Point(339, 496);
            this.cmdDone.Name = "cmdDone";
            this.cmdDone.Size = new System.Drawing.Size(124, 56);
            this.cmdDone.TabIndex = 13;
            this.cmdDone.Text = "Done";
            // 
            // chkNotStarted
            // 
            this.chkNotStarted.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNotStarted.Location = new System.Drawing.Point(32, 392);
            this.chkNotStarted.Name = "chkNotStarted";
            this.chkNotStarted.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkNotStarted.Size = new System.Drawing.Size(405, 26);
            this.chkNotStarted.TabIndex = 11;
            this.chkNotStarted.Text = "Membership not started yet";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(265, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 17);
            this.label1.TabIndex = 14;
            this.label1.Text = "ACTIVE ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkOpenInvoice
            // 
            this.chkOpenInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOpenInvoice.Location = new System.Drawing.Point(32, 431);
            this.chkOpenInvoice.Name = "chkOpenInvoice";
            this.chkOpenInvoice.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkOpenInvoice.Size = new System.Drawing.Size(405, 26);
            this.chkOpenInvoice.TabIndex = 15;
            this.chkOpenInvoice.Text = "Unpaid Invoice";
            // 
            // cbxInvoiceNinety
            // 
            this.cbxInvoiceNinety.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxInvoiceNinety.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxInvoiceNinety.FormattingEnabled = true;
            this.cbxInvoiceNinety.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbxInvoiceNinety.Location = new System.Drawing.Point(469, 310);
            this.cbxInvoiceNinety.Name = "cbxInvoiceNinety";
            this.cbxInvoiceNinety.Size = new System.Drawing.Size(105, 28);
            this.cbxInvoiceNinety.TabIndex = 24;
            // 
            // cbxMessages
            // 
            this.cbxMessages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxMessages.FormattingEnabled = true;
            this.cbxMessages.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbxMessages.Location = new System.Drawing.Point(469, 350);
            this.cbxMessages.Name = "cbxMessages";
            this.cbxMessages.Size = new System.Drawing.Size(105, 28);
            this.cbxMessages.TabIndex = 25;
            // 
            // cbxmembershipNotStarted
            // 
            this.cbxmembershipNotStarted.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxmembershipNotStarted.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxmembershipNotStarted.FormattingEnabled = true;
            this.cbxmembershipNotStarted.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbxmembershipNotStarted.Location = new System.Drawing.Point(469, 390);
            this.cbxmembershipNotStarted.Name = "cbxmembershipNotStarted";
            this.cbxmembershipNotStarted.Size = new System.Drawing.Size(105, 28);
            this.cbxmembershipNotStarted.TabIndex = 26;
            // 
            // cbxInvoiceUnpaid
            // 
            this.cbxInvoiceUnpaid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxInvoiceUnpaid.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxInvoiceUnpaid.FormattingEnabled = true;
            this.cbxInvoiceUnpaid.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbxInvoiceUnpaid.Location = new System.Drawing.Point(469, 430);
            this.cbxInvoiceUnpaid.Name = "cbxInvoiceUnpaid";
            this.cbxInvoiceUnpaid.Size = new System.Drawing.Size(105, 28);
            this.cbxInvoiceUnpaid.TabIndex = 27;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(473, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 17);
            this.label3.TabIndex = 16;
            this.label3.Text = "PRIORITY";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxhappyBirthday
            // 
            this.cbxhappyBirthday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxhappyBirthday.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxhappyBirthday.FormattingEnabled = true;
            this.cbxhappyBirthday.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbxhappyBirthday.Location = new System.Drawing.Point(469, 31);
            this.cbxhappyBirthday.Name = "cbxhappyBirthday";
            this.cbxhappyBirthday.Size = new System.Drawing.Size(105, 28);
            this.cbxhappyBirthday.TabIndex = 17;
            // 
            // cbxMembershipExpiresThirty
            // 
            this.cbxMembershipExpiresThirty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMembershipExpiresThirty.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxMembershipExpiresThirty.FormattingEnabled = true;
            this.cbxMembershipExpiresThirty.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbxMembershipExpiresThirty.Location = new System.Drawing.Point(469, 71);
            this.cbxMembershipExpiresThirty.Name = "cbxMembershipExpiresThirty";
            this.cbxMembershipExpiresThirty.Size = new System.Drawing.Size(105, 28);
            this.cbxMembershipExpiresThirty.TabIndex = 18;
            // 
            // cbxMembershipExpiresSixty
            // 
            this.cbxMembershipExpiresSixty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMembershipExpiresSixty.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxMembershipExpiresSixty.FormattingEnabled = true;
            this.cbxMembershipExpiresSixty.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbxMembershipExpiresSixty.Location = new System.Drawing.Point(469, 110);
            this.cbxMembershipExpiresSixty.Name = "cbxMembershipExpiresSixty";
            this.cbxMembershipExpiresSixty.Size = new System.Drawing.Size(105, 28);
            this.cbxMembershipExpiresSixty.TabIndex = 19;
            // 
            // cbxNoMembershipsFound
            // 
            this.cbxNoMembershipsFound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxNoMembershipsFound.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxNoMembershipsFound.FormattingEnabled = true;
            this.cbxNoMembershipsFound.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbxNoMembershipsFound.Location = new System.Drawing.Point(469, 150);
            this.cbxNoMembershipsFound.Name = "cbxNoMembershipsFound";
            this.cbxNoMembershipsFound.Size = new System.Drawing.Size(105, 28);
            this.cbxNoMembershipsFound.TabIndex = 20;
            // 
            // cbxMembershipExpired
            // 
            this.cbxMembershipExpired.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMembershipExpired.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxMembershipExpired.FormattingEnabled = true;
            this.cbxMembershipExpired.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbxMembershipExpired.Location = new System.Drawing.Point(469, 189);
            this.cbxMembershipExpired.Name = "cbxMembershipExpired";
            this.cbxMembershipExpired.Size = new System.Drawing.Size(105, 28);
            this.cbxMembershipExpired.TabIndex = 21;
            // 
            // cbxInvoiceThirty
            // 
            this.cbxInvoiceThirty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxInvoiceThirty.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxInvoiceThirty.FormattingEnabled = true;
            this.cbxInvoiceThirty.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbxInvoiceThirty.Location = new System.Drawing.Point(469, 230);
            this.cbxInvoiceThirty.Name = "cbxInvoiceThirty";
            this.cbxInvoiceThirty.Size = new System.Drawing.Size(105, 28);
            this.cbxInvoiceThirty.TabIndex = 22;
            // 
            // cbxInvoiceSixty
            // 
            this.cbxInvoiceSixty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxInvoiceSixty.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxInvoiceSixty.FormattingEnabled = true;
            this.cbxInvoiceSixty.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbxInvoiceSixty.Location = new System.Drawing.Point(469, 270);
            this.cbxInvoiceSixty.Name = "cbxInvoiceSixty";
            this.cbxInvoiceSixty.Size = new System.Drawing.Size(105, 28);
            this.cbxInvoiceSixty.TabIndex = 23;
            // 
            // lblInstructions
            // 
            this.lblInstructions.BackColor = System.Drawing.Color.White;
            this.lblInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstructions.Location = new System.Drawing.Point(158, 561);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(290, 23);
            this.lblInstructions.TabIndex = 28;
            this.lblInstructions.Text = "Priority Settings";
            this.lblInstructions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtPriorityInfo
            // 
            this.txtPriorityInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPriorityInfo.Location = new System.Drawing.Point(159, 596);
            this.txtPriorityInfo.Multiline = true;
            this.txtPriorityInfo.Name = "txtPriorityInfo";
            this.txtPriorityInfo.Size = new System.Drawing.Size(289, 59);
            this.txtPriorityInfo.TabIndex = 29;
            // 
            // label2
            // 
            this.label2.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(247)))), ((int)(((byte)(82)))));
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.DrawGradient = true;
            this.label2.EndColor = System.Drawing.Color.Black;
            this.label2.FlipLabel = true;
            this.label2.FlipText = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 667);
            this.label2.TabIndex = 1;
            this.label2.Text = "Checkin Warnings";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmSetWarningsDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdDone;
            this.ClientSize = new System.Drawing.Size(603, 667);
            this.ControlBox = false;
            this.Controls.Add(this.txtPriorityInfo);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.cbxInvoiceUnpaid);
            this.Controls.Add(this.cbxmembershipNotStarted);
            this.Controls.Add(this.cbxMessages);
            this.Controls.Add(this.cbxInvoiceNinety);
            this.Controls.Add(this.cbxInvoiceSixty);
            this.Controls.Add(this.cbxInvoiceThirty);
            this.Controls.Add(this.cbxMembershipExpired);
            this.Controls.Add(this.cbxNoMembershipsFound);
            this.Controls.Add(this.cbxMembershipExpiresSixty);
            this.Controls.Add(this.cbxMembershipExpiresThirty);
            this.Controls.Add(this.cbxhappyBirthday);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkOpenInvoice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkNotStarted);
            this.Controls.Add(this.cmdDone);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.chkMessages);
            this.Controls.Add(this.chk90DaysPassedDue);
            this.Controls.Add(this.chk60DaysPassedDue);
            this.Controls.Add(this.chk30DaysPassedDue);
            this.Controls.Add(this.chkMembershipHasExpired);
            this.Controls.Add(this.chkNoMembershipsFound);
            this.Controls.Add(this.chkExpires60Days);
            this.Controls.Add(this.chkExpires30Days);
            this.Controls.Add(this.chkHappyBirthday);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetWarningsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Checkin Warnings";
            this.Load += new System.EventHandler(this.frmSetWarningsDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Calls methods to set the state of the Checkin list
		/// </summary>
        private void SetCheckBoxes()
        {
            // Tell the database to get the results
            const string strQuery = "Select * from CheckinStatus Where StatusID IN (1,2,3,4,5,6,7,8,9,10,23) ORDER BY CheckinStatusID";
            // Declared outside the try so the finally block can dispose it.
            DataSet dstData = null;
            try
            {
                int checkboxValue = 1;
                // Get our answer
                dstData = CSUtilities.GetDataSet("Warnings", strQuery);
                // A null result shows an error and leaves the boxes unchecked, the combos
                // unselected and every StatusID at 0.
                if (dstData == null)
                {
                    MessageBox.Show(this, "Error getting warnings from Database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                int numRows = dstData.Tables[0].Rows.Count;

                // Extra rows beyond the arrays are ignored; with fewer rows the trailing slots
                // keep their designer text.
                if (numRows > m_NumOfCheckBoxes)
                    numRows = m_NumOfCheckBoxes;

                // Display the names in the group of checkboxes
                for (int i = 0; i < numRows; i++)
                {
                    m_CheckBoxArray[i].Text = dstData.Tables[0].Rows[i]["CheckinMessage"].ToString();
                    // The direct cast needs an int column value; a DBNull or other type throws,
                    // the catch shows the message, and rows after it stay unfilled.
                    checkboxValue = (int)dstData.Tables[0].Rows[i]["IsActive"];
                    m_CheckBoxArray[i].Checked = checkboxValue != 0 ? true : false;
                    m_WarningsID[i] = (int)dstData.Tables[0].Rows[i]["StatusID"];

                    // A DBNull or empty Severity becomes an empty string and defaults to priority
                    // 1.
                    string strpriority = dstData.Tables[0].Rows[i]["Severity"].ToString();
                    if (string.IsNullOrEmpty(strpriority))
                    {
                        m_Priority[i] = 1;
                    }
                    else
                    {
                        m_Priority[i] = Convert.ToInt32(strpriority);
                    }
                    // For example, Severity 3 selects index 2, the item "3"; a value outside 1 to
                    // 3 throws here and lands in the catch.
                    m_ComboBoxArray[i].SelectedIndex = m_Priority[i] - 1;
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.Message);
            }
            finally
            {
                // Null-conditional because GetDataSet may throw before dstData is assigned.
                dstData?.Dispose();
            }

        }

		private void cmdSave_Click(object sender, EventArgs e)
		{
			// The Save button's DialogResult of OK closes a modal dialog after this handler,
			// whatever Save reports.
			Save();
		}
		
		/// <summary>
		/// The written severity is SelectedIndex + 1, so index 1 stores 2 and an unselected combo
		/// (-1) stores 0. A failed statement (-1) stops the loop, but updates already issued for
		/// earlier slots stay applied.
		/// </summary>
		private void Save()
		{
            for (int i = 0; i < m_NumOfCheckBoxes; i++)
            {
                if (m_CheckBoxArray[i].Checked)
                {
                    // For a checked slot CheckinResults is updated before CheckinStatus; the
                    // unchecked branch uses the reverse order.
                    string strQuery = "Update CheckinResults SET Active = 1 WHERE CheckinStatusID = " + m_WarningsID[i];
                    if (CSUtilities.IssueNonQuery(strQuery) == -1)
                    {
                        MessageBox.Show(this, "Error saving changes to the Database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    strQuery = "Update CheckinStatus SET IsActive = 1, Severity = " + (m_ComboBoxArray[i].SelectedIndex + 1) + " WHERE StatusID = " + m_WarningsID[i];
                    if (CSUtilities.IssueNonQuery(strQuery) == -1)
                    {
                        MessageBox.Show(this, "Error saving changes to the Database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    // Severity is saved even when the warning is turned off, so the chosen
                    // priority is kept for later.
                    string strQuery = "Update CheckinStatus SET IsActive = 0, Severity = " + (m_ComboBoxArray[i].SelectedIndex + 1) + " WHERE StatusID = " + m_WarningsID[i];
                    if (CSUtilities.IssueNonQuery(strQuery) == -1)
                    {
                        MessageBox.Show(this, "Error saving changes to the Database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    strQuery = "Update CheckinResults SET Active = 0 WHERE CheckinStatusID = " + m_WarningsID[i];
                    if (CSUtilities.IssueNonQuery(strQuery) == -1)
                    {
                        MessageBox.Show(this, "Error saving changes to the Database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
		}

		/// <summary>
		/// Empty; all setup happens in the constructor.
		/// </summary>
		private void frmSetWarningsDialog_Load(object sender, EventArgs e)
		{

		}
	}
}
