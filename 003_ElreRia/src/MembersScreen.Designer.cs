using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;


using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


using FlxMaskBox;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using Size = System.Drawing.Size;
namespace ElreRia
{
    public partial class MembersScreen : System.Windows.Forms.UserControl, IComparer
    {        
        #region Component Designer generated code
        /// <summary>
        /// Designer-generated layout; regenerated when the form is edited in the designer. The body
        /// suspends layout on each container first and resumes it last, so bounds set in between
        /// trigger only one layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMemberSearch = new System.Windows.Forms.Panel();
            this.lstMembers = new System.Windows.Forms.ListView();
            this.colMember = new System.Windows.Forms.ColumnHeader();
            this.colCardNumber = new System.Windows.Forms.ColumnHeader();
            this.cmdSearch = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlMembersInfo = new System.Windows.Forms.Panel();
            this.grbxAdditionalInfo = new System.Windows.Forms.GroupBox();
            this.tabAdditionalInfo = new System.Windows.Forms.TabControl();
            this.tabMemberships = new System.Windows.Forms.TabPage();
            this.lstMemberships = new System.Windows.Forms.ListView();
            this.colMembershipName = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colDuration = new System.Windows.Forms.ColumnHeader();
            this.colJoinDate = new System.Windows.Forms.ColumnHeader();
            this.colStartDate = new System.Windows.Forms.ColumnHeader();
            this.colExpirationDate = new System.Windows.Forms.ColumnHeader();
            this.colVisitsRemaining = new System.Windows.Forms.ColumnHeader();
            this.tabBilling = new System.Windows.Forms.TabPage();
            this.lstBilling = new System.Windows.Forms.ListView();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colAmount = new System.Windows.Forms.ColumnHeader();
            this.colBalance = new System.Windows.Forms.ColumnHeader();
            this.tabNotes = new System.Windows.Forms.TabPage();
            this.lstNotes = new System.Windows.Forms.ListView();
            this.colNoteDate = new System.Windows.Forms.ColumnHeader();
            this.colNoteBody = new System.Windows.Forms.ColumnHeader();
            this.grpClubInfo = new System.Windows.Forms.GroupBox();
            this.grpMembershipInformation = new System.Windows.Forms.GroupBox();
            this.dtpCancelled = new System.Windows.Forms.DateTimePicker();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.dtPrimaryMembershipExp = new System.Windows.Forms.DateTimePicker();
            this.lblPrimaryMembershipExp = new System.Windows.Forms.Label();
            this.txtCardNumber = new System.Windows.Forms.TextBox();
            this.dtMemberSince = new System.Windows.Forms.DateTimePicker();
            this.dtLastVisit = new System.Windows.Forms.DateTimePicker();
            this.cboPrimaryMembership = new System.Windows.Forms.ComboBox();
            this.lblCardNumber = new System.Windows.Forms.Label();
            this.lblMemberSince = new System.Windows.Forms.Label();
            this.lblLastVisit = new System.Windows.Forms.Label();
            this.lblPrimary = new System.Windows.Forms.Label();
            this.btnGuestPasses = new System.Windows.Forms.Button();
            this.grpLocker = new System.Windows.Forms.GroupBox();
            this.btnChooseLocker = new System.Windows.Forms.Button();
            this.chkLockerExpires = new System.Windows.Forms.CheckBox();
            this.dtLockerExpires = new System.Windows.Forms.DateTimePicker();
            this.txtLockerNumber = new System.Windows.Forms.TextBox();
            this.lblLockerExpires = new System.Windows.Forms.Label();
            this.lblLockerNumber = new System.Windows.Forms.Label();
            this.groupBoxNotificationDeliveryMethod = new System.Windows.Forms.GroupBox();
            this.radioButtonEmailNotifications = new System.Windows.Forms.RadioButton();
            this.radioButtonPrintNotification = new System.Windows.Forms.RadioButton();
            this.grpIdentification = new System.Windows.Forms.GroupBox();
            this.btnSaveCustom = new System.Windows.Forms.Button();
            this.btnEditCustom = new System.Windows.Forms.Button();
            this.txtIDNumber = new System.Windows.Forms.TextBox();
            this.lblIDNumber = new System.Windows.Forms.Label();
            this.cboTypeOfID = new System.Windows.Forms.ComboBox();
            this.lblTypeOfID = new System.Windows.Forms.Label();
            this.grpActions = new System.Windows.Forms.GroupBox();
            this.btnFreeze = new System.Windows.Forms.Button();
            this.btnSubMainMember = new System.Windows.Forms.Button();
            this.btnViewVisits = new System.Windows.Forms.Button();
            this.btnDocumentManager = new System.Windows.Forms.Button();
            this.btnShowSalesHistory = new System.Windows.Forms.Button();
            this.btnScanLicense = new System.Windows.Forms.Button();
            this.btnWeightsAndMeasuresHistory = new System.Windows.Forms.Button();
            this.cmdSellGuestUnits = new System.Windows.Forms.Button();
            this.cmdViewAddNotes = new System.Windows.Forms.Button();
            this.cmdViewAllMemberships = new System.Windows.Forms.Button();
            this.cmdAddMessage = new System.Windows.Forms.Button();
            this.cmdDeleteMember = new System.Windows.Forms.Button();
            this.cmdSaveChanges = new System.Windows.Forms.Button();
            this.cmdTakePicture = new System.Windows.Forms.Button();
            this.cmdEmergencyContacts = new System.Windows.Forms.Button();
            this.cmdSellMembership = new System.Windows.Forms.Button();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.cmdAddNew = new System.Windows.Forms.Button();
            this.cmdBillingInfo = new System.Windows.Forms.Button();
            this.btnRecordWeightsAndMeasures = new System.Windows.Forms.Button();
            this.grpCampaignInformation = new System.Windows.Forms.GroupBox();
            this.cbxSalesExecutive = new System.Windows.Forms.ComboBox();
            this.lblSalesExecutive = new System.Windows.Forms.Label();
            this.cmdChangeReferredBy = new System.Windows.Forms.Button();
            this.cboCampaign = new System.Windows.Forms.ComboBox();
            this.lblCampaign = new System.Windows.Forms.Label();
            this.txtReferredBy = new System.Windows.Forms.TextBox();
            this.lblReferredBy = new System.Windows.Forms.Label();
            this.cmdViewDetails = new System.Windows.Forms.Button();
            this.grpMemberInfo = new System.Windows.Forms.GroupBox();
            this.txtFaxNumber = new FlxMaskBox.FlexMaskEditBox();
            this.lblFaxNumber = new System.Windows.Forms.Label();
            this.txtCellPhone = new FlxMaskBox.FlexMaskEditBox();
            this.lblCellPhone = new System.Windows.Forms.Label();
            this.txtEmailAddress = new System.Windows.Forms.TextBox();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.grpGender = new System.Windows.Forms.GroupBox();
            this.optFemale = new System.Windows.Forms.RadioButton();
            this.optMale = new System.Windows.Forms.RadioButton();
            this.dtDateOfBirth = new System.Windows.Forms.DateTimePicker();
            this.lblDateOfBirth = new System.Windows.Forms.Label();
            this.txtZipPlus4 = new FlxMaskBox.FlexMaskEditBox();
            this.txtZipCode = new System.Windows.Forms.TextBox();
            this.txtWorkPhone = new FlxMaskBox.FlexMaskEditBox();
            this.txtHomePhone = new FlxMaskBox.FlexMaskEditBox();
            this.txtExt = new System.Windows.Forms.TextBox();
            this.cboState = new System.Windows.Forms.ComboBox();
            this.lblExt = new System.Windows.Forms.Label();
            this.lblZipCode = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.lblWorkPhone = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.txtMiddleName = new System.Windows.Forms.TextBox();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblHomePhone = new System.Windows.Forms.Label();
            this.lblLastName = new System.Windows.Forms.Label();
            this.lblMiddleName = new System.Windows.Forms.Label();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tmrIdleTimer = new System.Windows.Forms.Timer(this.components);
            this.tipToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMemberSearch.SuspendLayout();
            this.pnlMembersInfo.SuspendLayout();
            this.grbxAdditionalInfo.SuspendLayout();
            this.tabAdditionalInfo.SuspendLayout();
            this.tabMemberships.SuspendLayout();
            this.tabBilling.SuspendLayout();
            this.tabNotes.SuspendLayout();
            this.grpClubInfo.SuspendLayout();
            this.grpMembershipInformation.SuspendLayout();
            this.grpLocker.SuspendLayout();
            this.groupBoxNotificationDeliveryMethod.SuspendLayout();
            this.grpIdentification.SuspendLayout();
            this.grpActions.SuspendLayout();
            this.grpCampaignInformation.SuspendLayout();
            this.grpMemberInfo.SuspendLayout();
            this.grpGender.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMemberSearch
            // 
            this.pnlMemberSearch.AutoScroll = true;
            this.pnlMemberSearch.Controls.Add(this.lstMembers);
            this.pnlMemberSearch.Controls.Add(this.cmdSearch);
            this.pnlMemberSearch.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMemberSearch.Location = new System.Drawing.Point(0, 0);
            this.pnlMemberSearch.Name = "pnlMemberSearch";
            this.pnlMemberSearch.Size = new System.Drawing.Size(260, 909);
            this.pnlMemberSearch.TabIndex = 0;
            // 
            // lstMembers
            // 
            this.lstMembers.AllowColumnReorder = true;
            this.lstMembers.BackColor = System.Drawing.Color.White;
            this.lstMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMember,
            this.colCardNumber});
            this.lstMembers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstMembers.FullRowSelect = true;
            this.lstMembers.HideSelection = false;
            this.lstMembers.Location = new System.Drawing.Point(0, 32);
            this.lstMembers.MultiSelect = false;
            this.lstMembers.Name = "lstMembers";
            this.lstMembers.Size = new System.Drawing.Size(260, 877);
            this.lstMembers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstMembers.TabIndex = 3;
            this.lstMembers.UseCompatibleStateImageBehavior = false;
            this.lstMembers.View = System.Windows.Forms.View.Details;
            this.lstMembers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstMembers_ColumnClick);
            this.lstMembers.SelectedIndexChanged += new System.EventHandler(this.lstMembers_SelectedIndexChanged);
            this.lstMembers.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstMembers_MouseClick);
            this.lstMembers.Resize += new System.EventHandler(this.lstMembers_Resize);
            // 
            // colMember
            // 
            this.colMember.Text = "Member\'s Name";
            this.colMember.Width = 160;
            // 
            // colCardNumber
            // 
            this.colCardNumber.Text = "Card #";
            this.colCardNumber.Width = 65;
            // 
            // cmdSearch
            // 
            this.cmdSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdSearch.Location = new System.Drawing.Point(0, 0);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(260, 32);
            this.cmdSearch.TabIndex = 2;
            this.cmdSearch.Text = "Search";
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.Location = new System.Drawing.Point(260, 0);
            this.splitter1.MinExtra = 50;
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 909);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // pnlMembersInfo
            // 
            this.pnlMembersInfo.AutoScroll = true;
            this.pnlMembersInfo.Controls.Add(this.grbxAdditionalInfo);
            this.pnlMembersInfo.Controls.Add(this.grpClubInfo);
            this.pnlMembersInfo.Controls.Add(this.grpActions);
            this.pnlMembersInfo.Controls.Add(this.grpCampaignInformation);
            this.pnlMembersInfo.Controls.Add(this.grpMemberInfo);
            this.pnlMembersInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMembersInfo.Location = new System.Drawing.Point(268, 0);
            this.pnlMembersInfo.Name = "pnlMembersInfo";
            this.pnlMembersInfo.Size = new System.Drawing.Size(732, 909);
            this.pnlMembersInfo.TabIndex = 0;
            // 
            // grbxAdditionalInfo
            // 
            this.grbxAdditionalInfo.Controls.Add(this.tabAdditionalInfo);
            this.grbxAdditionalInfo.Location = new System.Drawing.Point(16, 716);
            this.grbxAdditionalInfo.Name = "grbxAdditionalInfo";
            this.grbxAdditionalInfo.Size = new System.Drawing.Size(688, 190);
            this.grbxAdditionalInfo.TabIndex = 4;
            this.grbxAdditionalInfo.TabStop = false;
            this.grbxAdditionalInfo.Text = "Additional Information";
            // 
            // tabAdditionalInfo
            // 
            this.tabAdditionalInfo.Controls.Add(this.tabMemberships);
            this.tabAdditionalInfo.Controls.Add(this.tabBilling);
            this.tabAdditionalInfo.Controls.Add(this.tabNotes);
            this.tabAdditionalInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabAdditionalInfo.Location = new System.Drawing.Point(3, 16);
            this.tabAdditionalInfo.Name = "tabAdditionalInfo";
            this.tabAdditionalInfo.SelectedIndex = 0;
            this.tabAdditionalInfo.Size = new System.Drawing.Size(682, 171);
            this.tabAdditionalInfo.TabIndex = 0;
            // 
            // tabMemberships
            // 
            this.tabMemberships.Controls.Add(this.lstMemberships);
            this.tabMemberships.Location = new System.Drawing.Point(4, 22);
            this.tabMemberships.Name = "tabMemberships";
            this.tabMemberships.Padding = new System.Windows.Forms.Padding(3);
            this.tabMemberships.Size = new System.Drawing.Size(674, 145);
            this.tabMemberships.TabIndex = 0;
            this.tabMemberships.Text = "Memberships";
            this.tabMemberships.UseVisualStyleBackColor = true;
            // 
            // lstMemberships
            // 
            this.lstMemberships.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMembershipName,
            this.colType,
            this.colDuration,
            this.colJoinDate,
            this.colStartDate,
            this.colExpirationDate,
            this.colVisitsRemaining});
            this.lstMemberships.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstMemberships.FullRowSelect = true;
            this.lstMemberships.GridLines = true;
            this.lstMemberships.Location = new System.Drawing.Point(3, 3);
            this.lstMemberships.Name = "lstMemberships";
            this.lstMemberships.Size = new System.Drawing.Size(668, 139);
            this.lstMemberships.TabIndex = 0;
            this.lstMemberships.UseCompatibleStateImageBehavior = false;
            this.lstMemberships.View = System.Windows.Forms.View.Details;
            // 
            // colMembershipName
            // 
            this.colMembershipName.Text = "NAME";
            this.colMembershipName.Width = 195;
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.Width = 75;
            // 
            // colDuration
            // 
            this.colDuration.Text = "Duration";
            // 
            // colJoinDate
            // 
            this.colJoinDate.Text = "Join Date";
            this.colJoinDate.Width = 90;
            // 
            // colStartDate
            // 
            this.colStartDate.Text = "Start Date";
            this.colStartDate.Width = 90;
            // 
            // colExpirationDate
            // 
            this.colExpirationDate.Text = "Expires";
            this.colExpirationDate.Width = 90;
            // 
            // colVisitsRemaining
            // 
            this.colVisitsRemaining.Text = "Visits";
            this.colVisitsRemaining.Width = 55;
            // 
            // tabBilling
            // 
            this.tabBilling.Controls.Add(this.lstBilling);
            this.tabBilling.Location = new System.Drawing.Point(4, 22);
            this.tabBilling.Name = "tabBilling";
            this.tabBilling.Padding = new System.Windows.Forms.Padding(3);
            this.tabBilling.Size = new System.Drawing.Size(674, 145);
            this.tabBilling.TabIndex = 1;
            this.tabBilling.Text = "Billing";
            this.tabBilling.UseVisualStyleBackColor = true;
            // 
            // lstBilling
            // 
            this.lstBilling.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDescription,
            this.colDate,
            this.colAmount,
            this.colBalance});
            this.lstBilling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstBilling.FullRowSelect = true;
            this.lstBilling.GridLines = true;
            this.lstBilling.Location = new System.Drawing.Point(3, 3);
            this.lstBilling.Name = "lstBilling";
            this.lstBilling.Size = new System.Drawing.Size(668, 139);
            this.lstBilling.TabIndex = 0;
            this.lstBilling.UseCompatibleStateImageBehavior = false;
            this.lstBilling.View = System.Windows.Forms.View.Details;
            this.lstBilling.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstBilling_MouseClick);
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 225;
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 120;
            // 
            // colAmount
            // 
            this.colAmount.Text = "Amount";
            this.colAmount.Width = 120;
            // 
            // colBalance
            // 
            this.colBalance.Text = "Balance";
            this.colBalance.Width = 120;
            // 
            // tabNotes
            // 
            this.tabNotes.Controls.Add(this.lstNotes);
            this.tabNotes.Location = new System.Drawing.Point(4, 22);
            this.tabNotes.Name = "tabNotes";
            this.tabNotes.Size = new System.Drawing.Size(674, 145);
            this.tabNotes.TabIndex = 2;
            this.tabNotes.Text = "Notes";
            this.tabNotes.UseVisualStyleBackColor = true;
            // 
            // lstNotes
            // 
            this.lstNotes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNoteDate,
            this.colNoteBody});
            this.lstNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstNotes.FullRowSelect = true;
            this.lstNotes.GridLines = true;
            this.lstNotes.Location = new System.Drawing.Point(0, 0);
            this.lstNotes.MultiSelect = false;
            this.lstNotes.Name = "lstNotes";
            this.lstNotes.Size = new System.Drawing.Size(674, 145);
            this.lstNotes.TabIndex = 0;
            this.lstNotes.UseCompatibleStateImageBehavior = false;
            this.lstNotes.View = System.Windows.Forms.View.Details;
            // 
            // colNoteDate
            // 
            this.colNoteDate.Text = "Date";
            this.colNoteDate.Width = 95;
            // 
            // colNoteBody
            // 
            this.colNoteBody.Text = "Note";
            this.colNoteBody.Width = 575;
            // 
            // grpClubInfo
            // 
            this.grpClubInfo.Controls.Add(this.grpMembershipInformation);
            this.grpClubInfo.Controls.Add(this.grpLocker);
            this.grpClubInfo.Controls.Add(this.groupBoxNotificationDeliveryMethod);
            this.grpClubInfo.Controls.Add(this.grpIdentification);
            this.grpClubInfo.Location = new System.Drawing.Point(8, 192);
            this.grpClubInfo.Name = "grpClubInfo";
            this.grpClubInfo.Size = new System.Drawing.Size(704, 224);
            this.grpClubInfo.TabIndex = 1;
            this.grpClubInfo.TabStop = false;
            this.grpClubInfo.Text = "MEMBER DETAILS";
            // 
            // grpMembershipInformation
            // 
            this.grpMembershipInformation.Controls.Add(this.dtpCancelled);
            this.grpMembershipInformation.Controls.Add(this.lblCancelled);
            this.grpMembershipInformation.Controls.Add(this.dtPrimaryMembershipExp);
            this.grpMembershipInformation.Controls.Add(this.lblPrimaryMembershipExp);
            this.grpMembershipInformation.Controls.Add(this.txtCardNumber);
            this.grpMembershipInformation.Controls.Add(this.dtMemberSince);
            this.grpMembershipInformation.Controls.Add(this.dtLastVisit);
            this.grpMembershipInformation.Controls.Add(this.cboPrimaryMembership);
            this.grpMembershipInformation.Controls.Add(this.lblCardNumber);
            this.grpMembershipInformation.Controls.Add(this.lblMemberSince);
            this.grpMembershipInformation.Controls.Add(this.lblLastVisit);
            this.grpMembershipInformation.Controls.Add(this.lblPrimary);
            this.grpMembershipInformation.Controls.Add(this.btnGuestPasses);
            this.grpMembershipInformation.Location = new System.Drawing.Point(8, 16);
            this.grpMembershipInformation.Name = "grpMembershipInformation";
            this.grpMembershipInformation.Size = new System.Drawing.Size(448, 112);
            this.grpMembershipInformation.TabIndex = 0;
            this.grpMembershipInformation.TabStop = false;
            this.grpMembershipInformation.Text = "Membership Information";
            // 
            // dtpCancelled
            // 
            this.dtpCancelled.Enabled = false;
            this.dtpCancelled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpCancelled.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpCancelled.Location = new System.Drawing.Point(336, 85);
            this.dtpCancelled.Name = "dtpCancelled";
            this.dtpCancelled.Size = new System.Drawing.Size(104, 21);
            this.dtpCancelled.TabIndex = 9;
            this.dtpCancelled.Visible = false;
            // 
            // lblCancelled
            // 
            this.lblCancelled.Location = new System.Drawing.Point(248, 87);
            this.lblCancelled.Name = "lblCancelled";
            this.lblCancelled.Size = new System.Drawing.Size(80, 18);
            this.lblCancelled.TabIndex = 10;
            this.lblCancelled.Text = "Cancelled";
            this.lblCancelled.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblCancelled.Visible = false;
            // 
            // dtPrimaryMembershipExp
            // 
            this.dtPrimaryMembershipExp.Enabled = false;
            this.dtPrimaryMembershipExp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtPrimaryMembershipExp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPrimaryMembershipExp.Location = new System.Drawing.Point(336, 62);
            this.dtPrimaryMembershipExp.Name = "dtPrimaryMembershipExp";
            this.dtPrimaryMembershipExp.Size = new System.Drawing.Size(104, 21);
            this.dtPrimaryMembershipExp.TabIndex = 5;
            this.dtPrimaryMembershipExp.Visible = false;
            this.dtPrimaryMembershipExp.DropDown += new System.EventHandler(this.DropDown_Clicked);
            // 
            // lblPrimaryMembershipExp
            // 
            this.lblPrimaryMembershipExp.Location = new System.Drawing.Point(248, 66);
            this.lblPrimaryMembershipExp.Name = "lblPrimaryMembershipExp";
            this.lblPrimaryMembershipExp.Size = new System.Drawing.Size(80, 18);
            this.lblPrimaryMembershipExp.TabIndex = 8;
            this.lblPrimaryMembershipExp.Text = "Expiration";
            this.lblPrimaryMembershipExp.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblPrimaryMembershipExp.Visible = false;
            // 
            // txtCardNumber
            // 
            this.txtCardNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCardNumber.Location = new System.Drawing.Point(120, 16);
            this.txtCardNumber.MaxLength = 32;
            this.txtCardNumber.Name = "txtCardNumber";
            this.txtCardNumber.Size = new System.Drawing.Size(130, 21);
            this.txtCardNumber.TabIndex = 0;
            this.txtCardNumber.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtCardNumber.Enter += new System.EventHandler(this.txtCardNumber_Enter);
            this.txtCardNumber.Leave += new System.EventHandler(this.txtCardNumber_Leave);
            // 
            // dtMemberSince
            // 
            this.dtMemberSince.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtMemberSince.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtMemberSince.Location = new System.Drawing.Point(336, 38);
            this.dtMemberSince.Name = "dtMemberSince";
            this.dtMemberSince.Size = new System.Drawing.Size(104, 21);
            this.dtMemberSince.TabIndex = 4;
            this.dtMemberSince.Click += new System.EventHandler(this.ComboBox_Click);
            this.dtMemberSince.DropDown += new System.EventHandler(this.DropDown_Clicked);
            // 
            // dtLastVisit
            // 
            this.dtLastVisit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtLastVisit.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtLastVisit.Location = new System.Drawing.Point(336, 14);
            this.dtLastVisit.Name = "dtLastVisit";
            this.dtLastVisit.Size = new System.Drawing.Size(104, 21);
            this.dtLastVisit.TabIndex = 3;
            this.dtLastVisit.Click += new System.EventHandler(this.ComboBox_Click);
            this.dtLastVisit.DropDown += new System.EventHandler(this.DropDown_Clicked);
            // 
            // cboPrimaryMembership
            // 
            this.cboPrimaryMembership.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrimaryMembership.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPrimaryMembership.Location = new System.Drawing.Point(57, 40);
            this.cboPrimaryMembership.Name = "cboPrimaryMembership";
            this.cboPrimaryMembership.Size = new System.Drawing.Size(197, 21);
            this.cboPrimaryMembership.TabIndex = 1;
            this.cboPrimaryMembership.DropDown += new System.EventHandler(this.DropDown_Clicked);
            this.cboPrimaryMembership.SelectedIndexChanged += new System.EventHandler(this.cboPrimaryMembership_SelectedIndexChanged);
            this.cboPrimaryMembership.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // lblCardNumber
            // 
            this.lblCardNumber.Location = new System.Drawing.Point(8, 18);
            this.lblCardNumber.Name = "lblCardNumber";
            this.lblCardNumber.Size = new System.Drawing.Size(104, 16);
            this.lblCardNumber.TabIndex = 0;
            this.lblCardNumber.Text = "*Card Number";
            this.lblCardNumber.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMemberSince
            // 
            this.lblMemberSince.Location = new System.Drawing.Point(247, 40);
            this.lblMemberSince.Name = "lblMemberSince";
            this.lblMemberSince.Size = new System.Drawing.Size(86, 24);
            this.lblMemberSince.TabIndex = 6;
            this.lblMemberSince.Text = "Member Since";
            this.lblMemberSince.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLastVisit
            // 
            this.lblLastVisit.Location = new System.Drawing.Point(249, 16);
            this.lblLastVisit.Name = "lblLastVisit";
            this.lblLastVisit.Size = new System.Drawing.Size(82, 16);
            this.lblLastVisit.TabIndex = 4;
            this.lblLastVisit.Text = "Last Visit";
            this.lblLastVisit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblPrimary
            // 
            this.lblPrimary.Location = new System.Drawing.Point(6, 40);
            this.lblPrimary.Name = "lblPrimary";
            this.lblPrimary.Size = new System.Drawing.Size(48, 16);
            this.lblPrimary.TabIndex = 2;
            this.lblPrimary.Text = "Primary";
            this.lblPrimary.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnGuestPasses
            // 
            this.btnGuestPasses.Location = new System.Drawing.Point(8, 72);
            this.btnGuestPasses.Name = "btnGuestPasses";
            this.btnGuestPasses.Size = new System.Drawing.Size(232, 32);
            this.btnGuestPasses.TabIndex = 2;
            this.btnGuestPasses.Text = "View/Edit Available Guest Passes";
            this.btnGuestPasses.Click += new System.EventHandler(this.btnGuestPasses_Click);
            // 
            // grpLocker
            // 
            this.grpLocker.Controls.Add(this.btnChooseLocker);
            this.grpLocker.Controls.Add(this.chkLockerExpires);
            this.grpLocker.Controls.Add(this.dtLockerExpires);
            this.grpLocker.Controls.Add(this.txtLockerNumber);
            this.grpLocker.Controls.Add(this.lblLockerExpires);
            this.grpLocker.Controls.Add(this.lblLockerNumber);
            this.grpLocker.Location = new System.Drawing.Point(464, 16);
            this.grpLocker.Name = "grpLocker";
            this.grpLocker.Size = new System.Drawing.Size(224, 112);
            this.grpLocker.TabIndex = 0;
            this.grpLocker.TabStop = false;
            this.grpLocker.Text = "Locker Information";
            // 
            // btnChooseLocker
            // 
            this.btnChooseLocker.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnChooseLocker.Location = new System.Drawing.Point(128, 45);
            this.btnChooseLocker.Name = "btnChooseLocker";
            this.btnChooseLocker.Size = new System.Drawing.Size(80, 24);
            this.btnChooseLocker.TabIndex = 4;
            this.btnChooseLocker.Text = "Select";
            this.btnChooseLocker.Click += new System.EventHandler(this.btnChooseLocker_Click);
            // 
            // chkLockerExpires
            // 
            this.chkLockerExpires.Location = new System.Drawing.Point(8, 48);
            this.chkLockerExpires.Name = "chkLockerExpires";
            this.chkLockerExpires.Size = new System.Drawing.Size(120, 16);
            this.chkLockerExpires.TabIndex = 1;
            this.chkLockerExpires.Text = "Locker Expires?";
            this.chkLockerExpires.CheckedChanged += new System.EventHandler(this.chkLockerExpires_CheckedChanged);
            // 
            // dtLockerExpires
            // 
            this.dtLockerExpires.Checked = false;
            this.dtLockerExpires.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtLockerExpires.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtLockerExpires.Location = new System.Drawing.Point(104, 72);
            this.dtLockerExpires.Name = "dtLockerExpires";
            this.dtLockerExpires.Size = new System.Drawing.Size(104, 21);
            this.dtLockerExpires.TabIndex = 2;
            this.dtLockerExpires.Click += new System.EventHandler(this.ComboBox_Click);
            this.dtLockerExpires.DropDown += new System.EventHandler(this.DropDown_Clicked);
            // 
            // txtLockerNumber
            // 
            this.txtLockerNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtLockerNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLockerNumber.Location = new System.Drawing.Point(62, 20);
            this.txtLockerNumber.MaxLength = 12;
            this.txtLockerNumber.Name = "txtLockerNumber";
            this.txtLockerNumber.Size = new System.Drawing.Size(153, 20);
            this.txtLockerNumber.TabIndex = 0;
            this.txtLockerNumber.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtLockerNumber.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtLockerNumber.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblLockerExpires
            // 
            this.lblLockerExpires.Location = new System.Drawing.Point(8, 72);
            this.lblLockerExpires.Name = "lblLockerExpires";
            this.lblLockerExpires.Size = new System.Drawing.Size(88, 32);
            this.lblLockerExpires.TabIndex = 3;
            this.lblLockerExpires.Text = "Expiration Date";
            this.lblLockerExpires.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLockerNumber
            // 
            this.lblLockerNumber.Location = new System.Drawing.Point(8, 24);
            this.lblLockerNumber.Name = "lblLockerNumber";
            this.lblLockerNumber.Size = new System.Drawing.Size(50, 16);
            this.lblLockerNumber.TabIndex = 0;
            this.lblLockerNumber.Text = "Locker";
            this.lblLockerNumber.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBoxNotificationDeliveryMethod
            // 
            this.groupBoxNotificationDeliveryMethod.Controls.Add(this.radioButtonEmailNotifications);
            this.groupBoxNotificationDeliveryMethod.Controls.Add(this.radioButtonPrintNotification);
            this.groupBoxNotificationDeliveryMethod.Location = new System.Drawing.Point(464, 136);
            this.groupBoxNotificationDeliveryMethod.Name = "groupBoxNotificationDeliveryMethod";
            this.groupBoxNotificationDeliveryMethod.Size = new System.Drawing.Size(224, 72);
            this.groupBoxNotificationDeliveryMethod.TabIndex = 16;
            this.groupBoxNotificationDeliveryMethod.TabStop = false;
            this.groupBoxNotificationDeliveryMethod.Text = "Notification Delivery Method";
            // 
            // radioButtonEmailNotifications
            // 
            this.radioButtonEmailNotifications.Location = new System.Drawing.Point(16, 40);
            this.radioButtonEmailNotifications.Name = "radioButtonEmailNotifications";
            this.radioButtonEmailNotifications.Size = new System.Drawing.Size(176, 16);
            this.radioButtonEmailNotifications.TabIndex = 1;
            this.radioButtonEmailNotifications.TabStop = true;
            this.radioButtonEmailNotifications.Text = "E-mail Notifications";
            this.radioButtonEmailNotifications.CheckedChanged += new System.EventHandler(this.radioButtonEmailNotifications_CheckedChanged);
            // 
            // radioButtonPrintNotification
            // 
            this.radioButtonPrintNotification.Location = new System.Drawing.Point(16, 16);
            this.radioButtonPrintNotification.Name = "radioButtonPrintNotification";
            this.radioButtonPrintNotification.Size = new System.Drawing.Size(176, 16);
            this.radioButtonPrintNotification.TabIndex = 0;
            this.radioButtonPrintNotification.TabStop = true;
            this.radioButtonPrintNotification.Text = "Print Notifications";
            this.radioButtonPrintNotification.CheckedChanged += new System.EventHandler(this.radioButtonPrintNotification_CheckedChanged);
            // 
            // grpIdentification
            // 
            this.grpIdentification.Controls.Add(this.btnSaveCustom);
            this.grpIdentification.Controls.Add(this.btnEditCustom);
            this.grpIdentification.Controls.Add(this.txtIDNumber);
            this.grpIdentification.Controls.Add(this.lblIDNumber);
            this.grpIdentification.Controls.Add(this.cboTypeOfID);
            this.grpIdentification.Controls.Add(this.lblTypeOfID);
            this.grpIdentification.Location = new System.Drawing.Point(8, 136);
            this.grpIdentification.Name = "grpIdentification";
            this.grpIdentification.Size = new System.Drawing.Size(448, 72);
            this.grpIdentification.TabIndex = 1;
            this.grpIdentification.TabStop = false;
            this.grpIdentification.Text = "Custom Information";
            // 
            // btnSaveCustom
            // 
            this.btnSaveCustom.Location = new System.Drawing.Point(360, 48);
            this.btnSaveCustom.Name = "btnSaveCustom";
            this.btnSaveCustom.Size = new System.Drawing.Size(80, 24);
            this.btnSaveCustom.TabIndex = 4;
            this.btnSaveCustom.Text = "Delete";
            this.btnSaveCustom.Click += new System.EventHandler(this.btnSaveCustom_Click);
            // 
            // btnEditCustom
            // 
            this.btnEditCustom.Location = new System.Drawing.Point(360, 16);
            this.btnEditCustom.Name = "btnEditCustom";
            this.btnEditCustom.Size = new System.Drawing.Size(80, 24);
            this.btnEditCustom.TabIndex = 3;
            this.btnEditCustom.Text = "Edit";
            this.btnEditCustom.Click += new System.EventHandler(this.btnEditCustom_Click);
            // 
            // txtIDNumber
            // 
            this.txtIDNumber.BackColor = System.Drawing.Color.White;
            this.txtIDNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIDNumber.Location = new System.Drawing.Point(120, 48);
            this.txtIDNumber.MaxLength = 64;
            this.txtIDNumber.Name = "txtIDNumber";
            this.txtIDNumber.Size = new System.Drawing.Size(224, 21);
            this.txtIDNumber.TabIndex = 1;
            this.txtIDNumber.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtIDNumber.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtIDNumber.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblIDNumber
            // 
            this.lblIDNumber.Location = new System.Drawing.Point(16, 48);
            this.lblIDNumber.Name = "lblIDNumber";
            this.lblIDNumber.Size = new System.Drawing.Size(80, 16);
            this.lblIDNumber.TabIndex = 2;
            this.lblIDNumber.Text = "Description";
            this.lblIDNumber.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboTypeOfID
            // 
            this.cboTypeOfID.BackColor = System.Drawing.Color.White;
            this.cboTypeOfID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeOfID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboTypeOfID.Location = new System.Drawing.Point(120, 16);
            this.cboTypeOfID.MaxLength = 64;
            this.cboTypeOfID.Name = "cboTypeOfID";
            this.cboTypeOfID.Size = new System.Drawing.Size(224, 23);
            this.cboTypeOfID.TabIndex = 0;
            this.cboTypeOfID.SelectedIndexChanged += new System.EventHandler(this.cboTypeOfID_SelectedIndexChanged);
            this.cboTypeOfID.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // lblTypeOfID
            // 
            this.lblTypeOfID.Location = new System.Drawing.Point(8, 24);
            this.lblTypeOfID.Name = "lblTypeOfID";
            this.lblTypeOfID.Size = new System.Drawing.Size(88, 16);
            this.lblTypeOfID.TabIndex = 0;
            this.lblTypeOfID.Text = "Type";
            this.lblTypeOfID.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // grpActions
            // 
            this.grpActions.Controls.Add(this.btnFreeze);
            this.grpActions.Controls.Add(this.btnSubMainMember);
            this.grpActions.Controls.Add(this.btnViewVisits);
            this.grpActions.Controls.Add(this.btnDocumentManager);
            this.grpActions.Controls.Add(this.btnShowSalesHistory);
            this.grpActions.Controls.Add(this.btnScanLicense);
            this.grpActions.Controls.Add(this.btnWeightsAndMeasuresHistory);
            this.grpActions.Controls.Add(this.cmdSellGuestUnits);
            this.grpActions.Controls.Add(this.cmdViewAddNotes);
            this.grpActions.Controls.Add(this.cmdViewAllMemberships);
            this.grpActions.Controls.Add(this.cmdAddMessage);
            this.grpActions.Controls.Add(this.cmdDeleteMember);
            this.grpActions.Controls.Add(this.cmdSaveChanges);
            this.grpActions.Controls.Add(this.cmdTakePicture);
            this.grpActions.Controls.Add(this.cmdEmergencyContacts);
            this.grpActions.Controls.Add(this.cmdSellMembership);
            this.grpActions.Controls.Add(this.cmdEdit);
            this.grpActions.Controls.Add(this.cmdAddNew);
            this.grpActions.Controls.Add(this.cmdBillingInfo);
            this.grpActions.Controls.Add(this.btnRecordWeightsAndMeasures);
            this.grpActions.Location = new System.Drawing.Point(8, 504);
            this.grpActions.Name = "grpActions";
            this.grpActions.Size = new System.Drawing.Size(704, 193);
            this.grpActions.TabIndex = 3;
            this.grpActions.TabStop = false;
            this.grpActions.Text = "ACTIONS";
            // 
            // btnFreeze
            // 
            this.btnFreeze.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnFreeze.Location = new System.Drawing.Point(8, 153);
            this.btnFreeze.Name = "btnFreeze";
            this.btnFreeze.Size = new System.Drawing.Size(166, 32);
            this.btnFreeze.TabIndex = 38;
            this.btnFreeze.Text = "Freeze Member";
            this.btnFreeze.Click += new System.EventHandler(this.btnFreeze_Click);
            // 
            // btnSubMainMember
            // 
            this.btnSubMainMember.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSubMainMember.Location = new System.Drawing.Point(358, 119);
            this.btnSubMainMember.Name = "btnSubMainMember";
            this.btnSubMainMember.Size = new System.Drawing.Size(161, 32);
            this.btnSubMainMember.TabIndex = 37;
            this.btnSubMainMember.Text = "View Sub Members";
            this.btnSubMainMember.Click += new System.EventHandler(this.btnSubMainMember_Click);
            // 
            // btnViewVisits
            // 
            this.btnViewVisits.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnViewVisits.Location = new System.Drawing.Point(186, 119);
            this.btnViewVisits.Name = "btnViewVisits";
            this.btnViewVisits.Size = new System.Drawing.Size(165, 32);
            this.btnViewVisits.TabIndex = 36;
            this.btnViewVisits.Text = "View Visits";
            this.btnViewVisits.Click += new System.EventHandler(this.btnViewVisits_Click);
            // 
            // btnDocumentManager
            // 
            this.btnDocumentManager.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDocumentManager.Location = new System.Drawing.Point(526, 119);
            this.btnDocumentManager.Name = "btnDocumentManager";
            this.btnDocumentManager.Size = new System.Drawing.Size(163, 32);
            this.btnDocumentManager.TabIndex = 35;
            this.btnDocumentManager.Text = "Document Manager";
            this.btnDocumentManager.Click += new System.EventHandler(this.btnDocumentManager_Click);
            // 
            // btnShowSalesHistory
            // 
            this.btnShowSalesHistory.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnShowSalesHistory.Location = new System.Drawing.Point(8, 119);
            this.btnShowSalesHistory.Name = "btnShowSalesHistory";
            this.btnShowSalesHistory.Size = new System.Drawing.Size(166, 32);
            this.btnShowSalesHistory.TabIndex = 34;
            this.btnShowSalesHistory.Text = "Sales History";
            this.btnShowSalesHistory.Click += new System.EventHandler(this.btnShowSalesHistory_Click);
            // 
            // btnScanLicense
            // 
            this.btnScanLicense.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnScanLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnScanLicense.Location = new System.Drawing.Point(186, 153);
            this.btnScanLicense.Name = "btnScanLicense";
            this.btnScanLicense.Size = new System.Drawing.Size(165, 32);
            this.btnScanLicense.TabIndex = 33;
            this.btnScanLicense.Text = "Scan License";
            this.btnScanLicense.Click += new System.EventHandler(this.btnScanLicense_Click);
            // 
            // btnWeightsAndMeasuresHistory
            // 
            this.btnWeightsAndMeasuresHistory.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnWeightsAndMeasuresHistory.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWeightsAndMeasuresHistory.Location = new System.Drawing.Point(526, 153);
            this.btnWeightsAndMeasuresHistory.Name = "btnWeightsAndMeasuresHistory";
            this.btnWeightsAndMeasuresHistory.Size = new System.Drawing.Size(163, 32);
            this.btnWeightsAndMeasuresHistory.TabIndex = 32;
            this.btnWeightsAndMeasuresHistory.Text = "Weights && Measures History";
            this.btnWeightsAndMeasuresHistory.Click += new System.EventHandler(this.btnWeightsAndMeasuresHistory_Click);
            // 
            // cmdSellGuestUnits
            // 
            this.cmdSellGuestUnits.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdSellGuestUnits.Location = new System.Drawing.Point(355, 87);
            this.cmdSellGuestUnits.Name = "cmdSellGuestUnits";
            this.cmdSellGuestUnits.Size = new System.Drawing.Size(165, 32);
            this.cmdSellGuestUnits.TabIndex = 8;
            this.cmdSellGuestUnits.Text = "Sell Guest Units";
            this.cmdSellGuestUnits.Click += new System.EventHandler(this.cmdSellGuestUnits_Click);
            // 
            // cmdViewAddNotes
            // 
            this.cmdViewAddNotes.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdViewAddNotes.Location = new System.Drawing.Point(185, 87);
            this.cmdViewAddNotes.Name = "cmdViewAddNotes";
            this.cmdViewAddNotes.Size = new System.Drawing.Size(165, 32);
            this.cmdViewAddNotes.TabIndex = 5;
            this.cmdViewAddNotes.Text = "View/Add Notes";
            this.cmdViewAddNotes.Click += new System.EventHandler(this.cmdViewAddNotes_Click);
            // 
            // cmdViewAllMemberships
            // 
            this.cmdViewAllMemberships.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdViewAllMemberships.Location = new System.Drawing.Point(355, 52);
            this.cmdViewAllMemberships.Name = "cmdViewAllMemberships";
            this.cmdViewAllMemberships.Size = new System.Drawing.Size(165, 32);
            this.cmdViewAllMemberships.TabIndex = 7;
            this.cmdViewAllMemberships.Text = "View/Edit Memberships";
            this.cmdViewAllMemberships.Click += new System.EventHandler(this.cmdViewAllMemberships_Click);
            // 
            // cmdAddMessage
            // 
            this.cmdAddMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdAddMessage.Location = new System.Drawing.Point(185, 52);
            this.cmdAddMessage.Name = "cmdAddMessage";
            this.cmdAddMessage.Size = new System.Drawing.Size(165, 32);
            this.cmdAddMessage.TabIndex = 4;
            this.cmdAddMessage.Text = "View/Add Message";
            this.cmdAddMessage.Click += new System.EventHandler(this.cmdAddMessage_Click);
            // 
            // cmdDeleteMember
            // 
            this.cmdDeleteMember.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdDeleteMember.Location = new System.Drawing.Point(8, 52);
            this.cmdDeleteMember.Name = "cmdDeleteMember";
            this.cmdDeleteMember.Size = new System.Drawing.Size(165, 32);
            this.cmdDeleteMember.TabIndex = 1;
            this.cmdDeleteMember.Text = "Delete This Member";
            this.cmdDeleteMember.Click += new System.EventHandler(this.cmdDeleteMember_Click);
            // 
            // cmdSaveChanges
            // 
            this.cmdSaveChanges.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdSaveChanges.Location = new System.Drawing.Point(8, 87);
            this.cmdSaveChanges.Name = "cmdSaveChanges";
            this.cmdSaveChanges.Size = new System.Drawing.Size(165, 32);
            this.cmdSaveChanges.TabIndex = 2;
            this.cmdSaveChanges.Text = "Save Changes";
            this.cmdSaveChanges.Click += new System.EventHandler(this.cmdSaveChanges_Click);
            // 
            // cmdTakePicture
            // 
            this.cmdTakePicture.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdTakePicture.Location = new System.Drawing.Point(525, 52);
            this.cmdTakePicture.Name = "cmdTakePicture";
            this.cmdTakePicture.Size = new System.Drawing.Size(165, 32);
            this.cmdTakePicture.TabIndex = 10;
            this.cmdTakePicture.Text = "Take Picture";
            this.cmdTakePicture.Click += new System.EventHandler(this.cmdTakePicture_Click);
            // 
            // cmdEmergencyContacts
            // 
            this.cmdEmergencyContacts.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdEmergencyContacts.Location = new System.Drawing.Point(525, 18);
            this.cmdEmergencyContacts.Name = "cmdEmergencyContacts";
            this.cmdEmergencyContacts.Size = new System.Drawing.Size(165, 32);
            this.cmdEmergencyContacts.TabIndex = 9;
            this.cmdEmergencyContacts.Text = "Emergency Contacts";
            this.cmdEmergencyContacts.Click += new System.EventHandler(this.cmdEmergencyContacts_Click);
            // 
            // cmdSellMembership
            // 
            this.cmdSellMembership.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdSellMembership.Location = new System.Drawing.Point(355, 18);
            this.cmdSellMembership.Name = "cmdSellMembership";
            this.cmdSellMembership.Size = new System.Drawing.Size(165, 32);
            this.cmdSellMembership.TabIndex = 6;
            this.cmdSellMembership.Text = "Sell Membership";
            this.cmdSellMembership.Click += new System.EventHandler(this.cmdSellMembership_Click);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdEdit.Location = new System.Drawing.Point(185, 18);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(165, 32);
            this.cmdEdit.TabIndex = 3;
            this.cmdEdit.Text = "Edit This Member";
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // cmdAddNew
            // 
            this.cmdAddNew.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdAddNew.Location = new System.Drawing.Point(8, 18);
            this.cmdAddNew.Name = "cmdAddNew";
            this.cmdAddNew.Size = new System.Drawing.Size(165, 32);
            this.cmdAddNew.TabIndex = 0;
            this.cmdAddNew.Text = "Add New";
            this.cmdAddNew.Click += new System.EventHandler(this.cmdAddNew_Click);
            // 
            // cmdBillingInfo
            // 
            this.cmdBillingInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdBillingInfo.Location = new System.Drawing.Point(525, 87);
            this.cmdBillingInfo.Name = "cmdBillingInfo";
            this.cmdBillingInfo.Size = new System.Drawing.Size(165, 32);
            this.cmdBillingInfo.TabIndex = 11;
            this.cmdBillingInfo.Text = "Billing Information";
            this.cmdBillingInfo.Click += new System.EventHandler(this.cmdBillingInfo_Click);
            // 
            // btnRecordWeightsAndMeasures
            // 
            this.btnRecordWeightsAndMeasures.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRecordWeightsAndMeasures.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecordWeightsAndMeasures.Location = new System.Drawing.Point(358, 153);
            this.btnRecordWeightsAndMeasures.Name = "btnRecordWeightsAndMeasures";
            this.btnRecordWeightsAndMeasures.Size = new System.Drawing.Size(161, 32);
            this.btnRecordWeightsAndMeasures.TabIndex = 30;
            this.btnRecordWeightsAndMeasures.Text = "Record Weights && Measures";
            this.btnRecordWeightsAndMeasures.Click += new System.EventHandler(this.btnRecordWeightsAndMeasures_Click);
            // 
            // grpCampaignInformation
            // 
            this.grpCampaignInformation.Controls.Add(this.cbxSalesExecutive);
            this.grpCampaignInformation.Controls.Add(this.lblSalesExecutive);
            this.grpCampaignInformation.Controls.Add(this.cmdChangeReferredBy);
            this.grpCampaignInformation.Controls.Add(this.cboCampaign);
            this.grpCampaignInformation.Controls.Add(this.lblCampaign);
            this.grpCampaignInformation.Controls.Add(this.txtReferredBy);
            this.grpCampaignInformation.Controls.Add(this.lblReferredBy);
            this.grpCampaignInformation.Controls.Add(this.cmdViewDetails);
            this.grpCampaignInformation.Location = new System.Drawing.Point(8, 424);
            this.grpCampaignInformation.Name = "grpCampaignInformation";
            this.grpCampaignInformation.Size = new System.Drawing.Size(704, 64);
            this.grpCampaignInformation.TabIndex = 2;
            this.grpCampaignInformation.TabStop = false;
            this.grpCampaignInformation.Text = "Campaign / Classifications";
            // 
            // cbxSalesExecutive
            // 
            this.cbxSalesExecutive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSalesExecutive.FormattingEnabled = true;
            this.cbxSalesExecutive.Location = new System.Drawing.Point(390, 33);
            this.cbxSalesExecutive.Name = "cbxSalesExecutive";
            this.cbxSalesExecutive.Size = new System.Drawing.Size(183, 21);
            this.cbxSalesExecutive.TabIndex = 5;
            this.cbxSalesExecutive.DropDown += new System.EventHandler(this.DropDown_Clicked);
            this.cbxSalesExecutive.SelectedIndexChanged += new System.EventHandler(this.cbxSalesExecutive_SelectedIndexChanged);
            // 
            // lblSalesExecutive
            // 
            this.lblSalesExecutive.Location = new System.Drawing.Point(405, 13);
            this.lblSalesExecutive.Name = "lblSalesExecutive";
            this.lblSalesExecutive.Size = new System.Drawing.Size(155, 19);
            this.lblSalesExecutive.TabIndex = 4;
            this.lblSalesExecutive.Text = "Sales Executive";
            this.lblSalesExecutive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdChangeReferredBy
            // 
            this.cmdChangeReferredBy.Enabled = false;
            this.cmdChangeReferredBy.Location = new System.Drawing.Point(168, 23);
            this.cmdChangeReferredBy.Name = "cmdChangeReferredBy";
            this.cmdChangeReferredBy.Size = new System.Drawing.Size(80, 32);
            this.cmdChangeReferredBy.TabIndex = 1;
            this.cmdChangeReferredBy.Text = "Change";
            this.cmdChangeReferredBy.Click += new System.EventHandler(this.cmdChangeReferredBy_Click);
            // 
            // cboCampaign
            // 
            this.cboCampaign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCampaign.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboCampaign.Location = new System.Drawing.Point(258, 34);
            this.cboCampaign.Name = "cboCampaign";
            this.cboCampaign.Size = new System.Drawing.Size(120, 21);
            this.cboCampaign.TabIndex = 2;
            this.cboCampaign.DropDown += new System.EventHandler(this.DropDown_Clicked);
            this.cboCampaign.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // lblCampaign
            // 
            this.lblCampaign.Location = new System.Drawing.Point(273, 13);
            this.lblCampaign.Name = "lblCampaign";
            this.lblCampaign.Size = new System.Drawing.Size(80, 16);
            this.lblCampaign.TabIndex = 2;
            this.lblCampaign.Text = "Campaign";
            this.lblCampaign.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtReferredBy
            // 
            this.txtReferredBy.BackColor = System.Drawing.SystemColors.Window;
            this.txtReferredBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReferredBy.Location = new System.Drawing.Point(17, 40);
            this.txtReferredBy.Name = "txtReferredBy";
            this.txtReferredBy.ReadOnly = true;
            this.txtReferredBy.Size = new System.Drawing.Size(144, 19);
            this.txtReferredBy.TabIndex = 0;
            this.txtReferredBy.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtReferredBy.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblReferredBy
            // 
            this.lblReferredBy.Location = new System.Drawing.Point(45, 19);
            this.lblReferredBy.Name = "lblReferredBy";
            this.lblReferredBy.Size = new System.Drawing.Size(80, 16);
            this.lblReferredBy.TabIndex = 0;
            this.lblReferredBy.Text = "Referred By";
            this.lblReferredBy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdViewDetails
            // 
            this.cmdViewDetails.Location = new System.Drawing.Point(580, 20);
            this.cmdViewDetails.Name = "cmdViewDetails";
            this.cmdViewDetails.Size = new System.Drawing.Size(114, 32);
            this.cmdViewDetails.TabIndex = 3;
            this.cmdViewDetails.Text = "Classifications";
            this.cmdViewDetails.Click += new System.EventHandler(this.cmdViewDetails_Click);
            // 
            // grpMemberInfo
            // 
            this.grpMemberInfo.Controls.Add(this.txtFaxNumber);
            this.grpMemberInfo.Controls.Add(this.lblFaxNumber);
            this.grpMemberInfo.Controls.Add(this.txtCellPhone);
            this.grpMemberInfo.Controls.Add(this.lblCellPhone);
            this.grpMemberInfo.Controls.Add(this.txtEmailAddress);
            this.grpMemberInfo.Controls.Add(this.lblEmailAddress);
            this.grpMemberInfo.Controls.Add(this.grpGender);
            this.grpMemberInfo.Controls.Add(this.dtDateOfBirth);
            this.grpMemberInfo.Controls.Add(this.lblDateOfBirth);
            this.grpMemberInfo.Controls.Add(this.txtZipPlus4);
            this.grpMemberInfo.Controls.Add(this.txtZipCode);
            this.grpMemberInfo.Controls.Add(this.txtWorkPhone);
            this.grpMemberInfo.Controls.Add(this.txtHomePhone);
            this.grpMemberInfo.Controls.Add(this.txtExt);
            this.grpMemberInfo.Controls.Add(this.cboState);
            this.grpMemberInfo.Controls.Add(this.lblExt);
            this.grpMemberInfo.Controls.Add(this.lblZipCode);
            this.grpMemberInfo.Controls.Add(this.lblState);
            this.grpMemberInfo.Controls.Add(this.txtCity);
            this.grpMemberInfo.Controls.Add(this.txtAddress2);
            this.grpMemberInfo.Controls.Add(this.txtAddress1);
            this.grpMemberInfo.Controls.Add(this.lblWorkPhone);
            this.grpMemberInfo.Controls.Add(this.lblCity);
            this.grpMemberInfo.Controls.Add(this.lblAddress2);
            this.grpMemberInfo.Controls.Add(this.lblAddress1);
            this.grpMemberInfo.Controls.Add(this.txtLastName);
            this.grpMemberInfo.Controls.Add(this.txtMiddleName);
            this.grpMemberInfo.Controls.Add(this.txtFirstName);
            this.grpMemberInfo.Controls.Add(this.lblHomePhone);
            this.grpMemberInfo.Controls.Add(this.lblLastName);
            this.grpMemberInfo.Controls.Add(this.lblMiddleName);
            this.grpMemberInfo.Controls.Add(this.lblFirstName);
            this.grpMemberInfo.Location = new System.Drawing.Point(8, 8);
            this.grpMemberInfo.Name = "grpMemberInfo";
            this.grpMemberInfo.Size = new System.Drawing.Size(704, 176);
            this.grpMemberInfo.TabIndex = 0;
            this.grpMemberInfo.TabStop = false;
            this.grpMemberInfo.Text = "PERSONAL INFORMATION";
            // 
            // txtFaxNumber
            // 
            this.txtFaxNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtFaxNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFaxNumber.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFaxNumber.Location = new System.Drawing.Point(408, 112);
            this.txtFaxNumber.Mask = "(###) ###-####";
            this.txtFaxNumber.Name = "txtFaxNumber";
            this.txtFaxNumber.PromptChar = "_";
            this.txtFaxNumber.Size = new System.Drawing.Size(120, 21);
            this.txtFaxNumber.TabIndex = 13;
            this.txtFaxNumber.Enter += new FlxMaskBox.FlexMaskEditBox.EnterEventHandler(this.TextBox_Enter);
            this.txtFaxNumber.Leave += new FlxMaskBox.FlexMaskEditBox.LeaveEventHandler(this.TextBox_Leave);
            this.txtFaxNumber.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblFaxNumber
            // 
            this.lblFaxNumber.Location = new System.Drawing.Point(416, 96);
            this.lblFaxNumber.Name = "lblFaxNumber";
            this.lblFaxNumber.Size = new System.Drawing.Size(104, 16);
            this.lblFaxNumber.TabIndex = 29;
            this.lblFaxNumber.Text = "Fax Number";
            this.lblFaxNumber.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtCellPhone
            // 
            this.txtCellPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtCellPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCellPhone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCellPhone.Location = new System.Drawing.Point(288, 112);
            this.txtCellPhone.Mask = "(###) ###-####";
            this.txtCellPhone.Name = "txtCellPhone";
            this.txtCellPhone.PromptChar = "_";
            this.txtCellPhone.Size = new System.Drawing.Size(120, 21);
            this.txtCellPhone.TabIndex = 14;
            this.txtCellPhone.Enter += new FlxMaskBox.FlexMaskEditBox.EnterEventHandler(this.TextBox_Enter);
            this.txtCellPhone.Leave += new FlxMaskBox.FlexMaskEditBox.LeaveEventHandler(this.TextBox_Leave);
            this.txtCellPhone.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblCellPhone
            // 
            this.lblCellPhone.Location = new System.Drawing.Point(288, 96);
            this.lblCellPhone.Name = "lblCellPhone";
            this.lblCellPhone.Size = new System.Drawing.Size(104, 16);
            this.lblCellPhone.TabIndex = 27;
            this.lblCellPhone.Text = "Cell phone";
            this.lblCellPhone.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.BackColor = System.Drawing.Color.White;
            this.txtEmailAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEmailAddress.Location = new System.Drawing.Point(336, 32);
            this.txtEmailAddress.MaxLength = 64;
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Size = new System.Drawing.Size(208, 21);
            this.txtEmailAddress.TabIndex = 3;
            this.txtEmailAddress.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtEmailAddress.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtEmailAddress.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.Location = new System.Drawing.Point(328, 16);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(216, 16);
            this.lblEmailAddress.TabIndex = 22;
            this.lblEmailAddress.Text = "Email Address";
            this.lblEmailAddress.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // grpGender
            // 
            this.grpGender.Controls.Add(this.optFemale);
            this.grpGender.Controls.Add(this.optMale);
            this.grpGender.Location = new System.Drawing.Point(536, 96);
            this.grpGender.Name = "grpGender";
            this.grpGender.Size = new System.Drawing.Size(160, 40);
            this.grpGender.TabIndex = 16;
            this.grpGender.TabStop = false;
            this.grpGender.Text = "Gender";
            // 
            // optFemale
            // 
            this.optFemale.Location = new System.Drawing.Point(80, 16);
            this.optFemale.Name = "optFemale";
            this.optFemale.Size = new System.Drawing.Size(72, 16);
            this.optFemale.TabIndex = 1;
            this.optFemale.Text = "Female";
            // 
            // optMale
            // 
            this.optMale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optMale.Location = new System.Drawing.Point(8, 16);
            this.optMale.Name = "optMale";
            this.optMale.Size = new System.Drawing.Size(64, 16);
            this.optMale.TabIndex = 0;
            this.optMale.Text = "Male";
            // 
            // dtDateOfBirth
            // 
            this.dtDateOfBirth.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtDateOfBirth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtDateOfBirth.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDateOfBirth.Location = new System.Drawing.Point(552, 32);
            this.dtDateOfBirth.Name = "dtDateOfBirth";
            this.dtDateOfBirth.Size = new System.Drawing.Size(120, 21);
            this.dtDateOfBirth.TabIndex = 4;
            this.dtDateOfBirth.DropDown += new System.EventHandler(this.DropDown_Clicked);
            // 
            // lblDateOfBirth
            // 
            this.lblDateOfBirth.Location = new System.Drawing.Point(544, 16);
            this.lblDateOfBirth.Name = "lblDateOfBirth";
            this.lblDateOfBirth.Size = new System.Drawing.Size(120, 16);
            this.lblDateOfBirth.TabIndex = 20;
            this.lblDateOfBirth.Text = "Date of Birth";
            this.lblDateOfBirth.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtZipPlus4
            // 
            this.txtZipPlus4.BackColor = System.Drawing.SystemColors.Window;
            this.txtZipPlus4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtZipPlus4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZipPlus4.Location = new System.Drawing.Point(656, 72);
            this.txtZipPlus4.Mask = "####";
            this.txtZipPlus4.Name = "txtZipPlus4";
            this.txtZipPlus4.PromptChar = "_";
            this.txtZipPlus4.Size = new System.Drawing.Size(40, 21);
            this.txtZipPlus4.TabIndex = 10;
            this.txtZipPlus4.Enter += new FlxMaskBox.FlexMaskEditBox.EnterEventHandler(this.TextBox_Enter);
            this.txtZipPlus4.Leave += new FlxMaskBox.FlexMaskEditBox.LeaveEventHandler(this.TextBox_Leave);
            this.txtZipPlus4.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // txtZipCode
            // 
            this.txtZipCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtZipCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtZipCode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZipCode.Location = new System.Drawing.Point(584, 72);
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Size = new System.Drawing.Size(72, 21);
            this.txtZipCode.TabIndex = 9;
            // 
            // txtWorkPhone
            // 
            this.txtWorkPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtWorkPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWorkPhone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtWorkPhone.Location = new System.Drawing.Point(136, 112);
            this.txtWorkPhone.Mask = "(###) ###-####";
            this.txtWorkPhone.Name = "txtWorkPhone";
            this.txtWorkPhone.PromptChar = "_";
            this.txtWorkPhone.Size = new System.Drawing.Size(120, 21);
            this.txtWorkPhone.TabIndex = 12;
            this.txtWorkPhone.Enter += new FlxMaskBox.FlexMaskEditBox.EnterEventHandler(this.TextBox_Enter);
            this.txtWorkPhone.Leave += new FlxMaskBox.FlexMaskEditBox.LeaveEventHandler(this.TextBox_Leave);
            this.txtWorkPhone.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // txtHomePhone
            // 
            this.txtHomePhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtHomePhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHomePhone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtHomePhone.Location = new System.Drawing.Point(8, 112);
            this.txtHomePhone.Mask = "(###) ###-####";
            this.txtHomePhone.Name = "txtHomePhone";
            this.txtHomePhone.PromptChar = "_";
            this.txtHomePhone.Size = new System.Drawing.Size(128, 21);
            this.txtHomePhone.TabIndex = 11;
            this.txtHomePhone.Enter += new FlxMaskBox.FlexMaskEditBox.EnterEventHandler(this.TextBox_Enter);
            this.txtHomePhone.Leave += new FlxMaskBox.FlexMaskEditBox.LeaveEventHandler(this.TextBox_Leave);
            this.txtHomePhone.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // txtExt
            // 
            this.txtExt.BackColor = System.Drawing.SystemColors.Window;
            this.txtExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExt.Location = new System.Drawing.Point(256, 112);
            this.txtExt.MaxLength = 8;
            this.txtExt.Name = "txtExt";
            this.txtExt.Size = new System.Drawing.Size(32, 21);
            this.txtExt.TabIndex = 13;
            this.txtExt.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtExt.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtExt.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // cboState
            // 
            this.cboState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboState.Location = new System.Drawing.Point(448, 72);
            this.cboState.MaxLength = 2;
            this.cboState.Name = "cboState";
            this.cboState.Size = new System.Drawing.Size(136, 23);
            this.cboState.TabIndex = 8;
            this.cboState.DropDown += new System.EventHandler(this.DropDown_Clicked);
            this.cboState.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // lblExt
            // 
            this.lblExt.AutoSize = true;
            this.lblExt.Location = new System.Drawing.Point(256, 96);
            this.lblExt.Name = "lblExt";
            this.lblExt.Size = new System.Drawing.Size(21, 13);
            this.lblExt.TabIndex = 26;
            this.lblExt.Text = "ext";
            this.lblExt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblZipCode
            // 
            this.lblZipCode.Location = new System.Drawing.Point(584, 56);
            this.lblZipCode.Name = "lblZipCode";
            this.lblZipCode.Size = new System.Drawing.Size(80, 16);
            this.lblZipCode.TabIndex = 14;
            this.lblZipCode.Text = "Zip Code";
            this.lblZipCode.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(456, 56);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(112, 16);
            this.lblState.TabIndex = 12;
            this.lblState.Text = "*State";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtCity
            // 
            this.txtCity.BackColor = System.Drawing.SystemColors.Window;
            this.txtCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCity.Location = new System.Drawing.Point(328, 72);
            this.txtCity.MaxLength = 32;
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(120, 21);
            this.txtCity.TabIndex = 7;
            this.txtCity.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtCity.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtCity.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // txtAddress2
            // 
            this.txtAddress2.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress2.Location = new System.Drawing.Point(192, 72);
            this.txtAddress2.MaxLength = 64;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(136, 21);
            this.txtAddress2.TabIndex = 6;
            this.txtAddress2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtAddress2.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtAddress2.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // txtAddress1
            // 
            this.txtAddress1.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress1.Location = new System.Drawing.Point(8, 72);
            this.txtAddress1.MaxLength = 124;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(184, 21);
            this.txtAddress1.TabIndex = 5;
            this.txtAddress1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtAddress1.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtAddress1.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblWorkPhone
            // 
            this.lblWorkPhone.Location = new System.Drawing.Point(152, 96);
            this.lblWorkPhone.Name = "lblWorkPhone";
            this.lblWorkPhone.Size = new System.Drawing.Size(88, 16);
            this.lblWorkPhone.TabIndex = 24;
            this.lblWorkPhone.Text = "Work Phone";
            this.lblWorkPhone.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblCity
            // 
            this.lblCity.Location = new System.Drawing.Point(336, 56);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(104, 16);
            this.lblCity.TabIndex = 10;
            this.lblCity.Text = "City";
            this.lblCity.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblAddress2
            // 
            this.lblAddress2.Location = new System.Drawing.Point(200, 56);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(128, 16);
            this.lblAddress2.TabIndex = 8;
            this.lblAddress2.Text = "Address 2";
            this.lblAddress2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblAddress1
            // 
            this.lblAddress1.Location = new System.Drawing.Point(16, 56);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Size = new System.Drawing.Size(144, 16);
            this.lblAddress1.TabIndex = 6;
            this.lblAddress1.Text = "Address";
            this.lblAddress1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtLastName
            // 
            this.txtLastName.BackColor = System.Drawing.Color.White;
            this.txtLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLastName.Location = new System.Drawing.Point(168, 32);
            this.txtLastName.MaxLength = 64;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(160, 21);
            this.txtLastName.TabIndex = 2;
            this.txtLastName.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtLastName.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtLastName.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // txtMiddleName
            // 
            this.txtMiddleName.BackColor = System.Drawing.Color.White;
            this.txtMiddleName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMiddleName.Location = new System.Drawing.Point(144, 32);
            this.txtMiddleName.MaxLength = 1;
            this.txtMiddleName.Name = "txtMiddleName";
            this.txtMiddleName.Size = new System.Drawing.Size(24, 21);
            this.txtMiddleName.TabIndex = 1;
            this.txtMiddleName.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtMiddleName.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtMiddleName.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // txtFirstName
            // 
            this.txtFirstName.BackColor = System.Drawing.Color.White;
            this.txtFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFirstName.Location = new System.Drawing.Point(8, 32);
            this.txtFirstName.MaxLength = 64;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.ReadOnly = true;
            this.txtFirstName.Size = new System.Drawing.Size(136, 21);
            this.txtFirstName.TabIndex = 0;
            this.txtFirstName.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtFirstName.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtFirstName.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblHomePhone
            // 
            this.lblHomePhone.Location = new System.Drawing.Point(16, 96);
            this.lblHomePhone.Name = "lblHomePhone";
            this.lblHomePhone.Size = new System.Drawing.Size(104, 16);
            this.lblHomePhone.TabIndex = 18;
            this.lblHomePhone.Text = "Home phone";
            this.lblHomePhone.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblLastName
            // 
            this.lblLastName.Location = new System.Drawing.Point(184, 16);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(136, 16);
            this.lblLastName.TabIndex = 4;
            this.lblLastName.Text = "*Last Name";
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblMiddleName
            // 
            this.lblMiddleName.Location = new System.Drawing.Point(144, 16);
            this.lblMiddleName.Name = "lblMiddleName";
            this.lblMiddleName.Size = new System.Drawing.Size(32, 16);
            this.lblMiddleName.TabIndex = 2;
            this.lblMiddleName.Text = "MI";
            this.lblMiddleName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblFirstName
            // 
            this.lblFirstName.Location = new System.Drawing.Point(16, 16);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(120, 16);
            this.lblFirstName.TabIndex = 0;
            this.lblFirstName.Text = "*First Name";
            this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            // 
            // tmrIdleTimer
            // 
            this.tmrIdleTimer.Interval = 60000;
            this.tmrIdleTimer.Tick += new System.EventHandler(this.tmrIdleTimer_Tick);
            // 
            // tipToolTip
            // 
            this.tipToolTip.AutoPopDelay = 5000;
            this.tipToolTip.InitialDelay = 500;
            this.tipToolTip.ReshowDelay = 500;
            // 
            // MembersScreen
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.pnlMembersInfo);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlMemberSearch);
            this.Name = "MembersScreen";
            this.Size = new System.Drawing.Size(1000, 909);
            this.Enter += new System.EventHandler(this.MembersScreen_Enter);
            this.Leave += new System.EventHandler(this.MembersScreen_Leave);
            this.pnlMemberSearch.ResumeLayout(false);
            this.pnlMembersInfo.ResumeLayout(false);
            this.grbxAdditionalInfo.ResumeLayout(false);
            this.tabAdditionalInfo.ResumeLayout(false);
            this.tabMemberships.ResumeLayout(false);
            this.tabBilling.ResumeLayout(false);
            this.tabNotes.ResumeLayout(false);
            this.grpClubInfo.ResumeLayout(false);
            this.grpMembershipInformation.ResumeLayout(false);
            this.grpMembershipInformation.PerformLayout();
            this.grpLocker.ResumeLayout(false);
            this.grpLocker.PerformLayout();
            this.groupBoxNotificationDeliveryMethod.ResumeLayout(false);
            this.grpIdentification.ResumeLayout(false);
            this.grpIdentification.PerformLayout();
            this.grpActions.ResumeLayout(false);
            this.grpCampaignInformation.ResumeLayout(false);
            this.grpCampaignInformation.PerformLayout();
            this.grpMemberInfo.ResumeLayout(false);
            this.grpMemberInfo.PerformLayout();
            this.grpGender.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
