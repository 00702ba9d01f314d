using System.Drawing;

namespace ElreRia
{
    public partial class CheckInScreen : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
            this.pnlSearchMembers = new System.Windows.Forms.Panel();
            this.lstMembers = new System.Windows.Forms.ListView();
            this.colMember = new System.Windows.Forms.ColumnHeader();
            this.colCardNumber = new System.Windows.Forms.ColumnHeader();
            this.cmdSearch = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlCheckInInfo = new System.Windows.Forms.Panel();
            this.lblProspectsCheckedIn = new System.Windows.Forms.Label();
            this.txtGuestCheckedIn = new System.Windows.Forms.TextBox();
            this.lblMembersCheckedIn = new System.Windows.Forms.Label();
            this.txtMembersCheckedIn = new System.Windows.Forms.TextBox();
            this.lblMembersCurrentlyCheckedIn = new System.Windows.Forms.Label();
            this.lstCheckedIn = new System.Windows.Forms.ListView();
            this.colCheckedInMember = new System.Windows.Forms.ColumnHeader();
            this.colCheckedInTime = new System.Windows.Forms.ColumnHeader();
            this.colCheckedInCard = new System.Windows.Forms.ColumnHeader();
            this.lblTotalCheckedIn = new System.Windows.Forms.Label();
            this.txtTotalCheckedIn = new System.Windows.Forms.TextBox();
            this.grpActions = new System.Windows.Forms.GroupBox();
            this.cbxUsingDoorLock = new System.Windows.Forms.CheckBox();
            this.btnRefreshCheckinList = new CSButton();
            this.btnCheckinStatus = new CSButton();
            this.btnReconcileCheckin = new CSButton();
            this.btnPrintMemberCard = new CSButton();
            this.btnViewMemberships = new CSButton();
            this.btnGuestPasses = new CSButton();
            this.btnShowPicture = new CSButton();
            this.btnTakePicture = new CSButton();
            this.btnCheckOut = new CSButton();
            this.btnCheckIn = new CSButton();
            this.chbxUsingFrontDesk = new System.Windows.Forms.CheckBox();
            this.btnClassCheckin = new CSButton();
            this.grpMessages = new System.Windows.Forms.GroupBox();
            this.txtMessages = new System.Windows.Forms.TextBox();
            this.btnAddMessage = new System.Windows.Forms.Button();
            this.btnDeleteMessage = new System.Windows.Forms.Button();
            this.btnViewNext = new System.Windows.Forms.Button();
            this.grpMembersInfo = new System.Windows.Forms.GroupBox();
            this.txtNextPaymentDate = new System.Windows.Forms.TextBox();
            this.lblNextPaymentDate = new System.Windows.Forms.Label();
            this.lblPlan = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtNextMeasureDate = new System.Windows.Forms.TextBox();
            this.txtVisitsTotal = new System.Windows.Forms.TextBox();
            this.lblNextMeasureDate = new System.Windows.Forms.Label();
            this.lblVisitsTotal = new System.Windows.Forms.Label();
            this.lblVisitsMonthToDate = new System.Windows.Forms.Label();
            this.txtVisitsThisMonth = new System.Windows.Forms.TextBox();
            this.lblMemberSince = new System.Windows.Forms.Label();
            this.txtStartDate = new System.Windows.Forms.TextBox();
            this.txtLastVisit = new System.Windows.Forms.TextBox();
            this.txtExpiration = new System.Windows.Forms.TextBox();
            this.txtCardNumber = new System.Windows.Forms.TextBox();
            this.lblExpirationDate = new System.Windows.Forms.Label();
            this.lblLastVisit = new System.Windows.Forms.Label();
            this.lblCardNumber = new System.Windows.Forms.Label();
            this.txtMemberName = new System.Windows.Forms.TextBox();
            this.txtMembershipUsed = new System.Windows.Forms.TextBox();
            this.grpCheckInResults = new System.Windows.Forms.GroupBox();
            this.picCheckInResults = new System.Windows.Forms.PictureBox();
            this.grpMembersPicture = new System.Windows.Forms.GroupBox();
            this.picMembersPicture = new System.Windows.Forms.PictureBox();
            this.pnlSearchMembers.SuspendLayout();
            this.pnlCheckInInfo.SuspendLayout();
            this.grpActions.SuspendLayout();
            this.grpMessages.SuspendLayout();
            this.grpMembersInfo.SuspendLayout();
            this.grpCheckInResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCheckInResults)).BeginInit();
            this.grpMembersPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMembersPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSearchMembers
            // 
            this.pnlSearchMembers.Controls.Add(this.lstMembers);
            this.pnlSearchMembers.Controls.Add(this.cmdSearch);
            this.pnlSearchMembers.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSearchMembers.Location = new System.Drawing.Point(0, 0);
            this.pnlSearchMembers.Name = "pnlSearchMembers";
            this.pnlSearchMembers.Size = new System.Drawing.Size(180, 728);
            this.pnlSearchMembers.TabIndex = 0;
            this.pnlSearchMembers.Resize += new System.EventHandler(this.pnlSearchMembers_Resize);
            // 
            // lstMembers
            // 
            this.lstMembers.BackColor = System.Drawing.Color.White;
            this.lstMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMember,
            this.colCardNumber});
            this.lstMembers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lstMembers.FullRowSelect = true;
            this.lstMembers.HideSelection = false;
            this.lstMembers.Location = new System.Drawing.Point(0, 32);
            this.lstMembers.MultiSelect = false;
            this.lstMembers.Name = "lstMembers";
            this.lstMembers.Size = new System.Drawing.Size(180, 696);
            this.lstMembers.TabIndex = 4;
            this.lstMembers.UseCompatibleStateImageBehavior = false;
            this.lstMembers.View = System.Windows.Forms.View.Details;
            this.lstMembers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstMembers_ColumnClick);
            this.lstMembers.SelectedIndexChanged += new System.EventHandler(this.lstMembers_SelectedIndexChanged);
            this.lstMembers.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstMembers_MouseUp);
            // 
            // colMember
            // 
            this.colMember.Text = "Member\'s Name";
            this.colMember.Width = 107;
            // 
            // colCardNumber
            // 
            this.colCardNumber.Text = "Card #";
            this.colCardNumber.Width = 71;
            // 
            // cmdSearch
            // 
            this.cmdSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdSearch.Location = new System.Drawing.Point(0, 0);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(180, 32);
            this.cmdSearch.TabIndex = 0;
            this.cmdSearch.Text = "Search";
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.Location = new System.Drawing.Point(180, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 728);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // pnlCheckInInfo
            // 
            this.pnlCheckInInfo.AutoScroll = true;
            this.pnlCheckInInfo.Controls.Add(this.lblProspectsCheckedIn);
            this.pnlCheckInInfo.Controls.Add(this.txtGuestCheckedIn);
            this.pnlCheckInInfo.Controls.Add(this.lblMembersCheckedIn);
            this.pnlCheckInInfo.Controls.Add(this.txtMembersCheckedIn);
            this.pnlCheckInInfo.Controls.Add(this.lblMembersCurrentlyCheckedIn);
            this.pnlCheckInInfo.Controls.Add(this.lstCheckedIn);
            this.pnlCheckInInfo.Controls.Add(this.lblTotalCheckedIn);
            this.pnlCheckInInfo.Controls.Add(this.txtTotalCheckedIn);
            this.pnlCheckInInfo.Controls.Add(this.grpActions);
            this.pnlCheckInInfo.Controls.Add(this.grpMessages);
            this.pnlCheckInInfo.Controls.Add(this.grpMembersInfo);
            this.pnlCheckInInfo.Controls.Add(this.grpCheckInResults);
            this.pnlCheckInInfo.Controls.Add(this.grpMembersPicture);
            this.pnlCheckInInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCheckInInfo.Location = new System.Drawing.Point(188, 0);
            this.pnlCheckInInfo.Name = "pnlCheckInInfo";
            this.pnlCheckInInfo.Size = new System.Drawing.Size(876, 728);
            this.pnlCheckInInfo.TabIndex = 3;
            // 
            // lblProspectsCheckedIn
            // 
            this.lblProspectsCheckedIn.Location = new System.Drawing.Point(196, 696);
            this.lblProspectsCheckedIn.Name = "lblProspectsCheckedIn";
            this.lblProspectsCheckedIn.Size = new System.Drawing.Size(111, 18);
            this.lblProspectsCheckedIn.TabIndex = 15;
            this.lblProspectsCheckedIn.Text = "Guests Checked In";
            this.lblProspectsCheckedIn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProspectsCheckedIn.Click += new System.EventHandler(this.label2_Click);
            // 
            // txtGuestCheckedIn
            // 
            this.txtGuestCheckedIn.BackColor = System.Drawing.Color.White;
            this.txtGuestCheckedIn.Location = new System.Drawing.Point(330, 695);
            this.txtGuestCheckedIn.Name = "txtGuestCheckedIn";
            this.txtGuestCheckedIn.ReadOnly = true;
            this.txtGuestCheckedIn.Size = new System.Drawing.Size(42, 20);
            this.txtGuestCheckedIn.TabIndex = 14;
            // 
            // lblMembersCheckedIn
            // 
            this.lblMembersCheckedIn.Location = new System.Drawing.Point(8, 696);
            this.lblMembersCheckedIn.Name = "lblMembersCheckedIn";
            this.lblMembersCheckedIn.Size = new System.Drawing.Size(121, 18);
            this.lblMembersCheckedIn.TabIndex = 13;
            this.lblMembersCheckedIn.Text = "Members Checked In";
            this.lblMembersCheckedIn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMembersCheckedIn
            // 
            this.txtMembersCheckedIn.BackColor = System.Drawing.Color.White;
            this.txtMembersCheckedIn.Location = new System.Drawing.Point(136, 695);
            this.txtMembersCheckedIn.Name = "txtMembersCheckedIn";
            this.txtMembersCheckedIn.ReadOnly = true;
            this.txtMembersCheckedIn.Size = new System.Drawing.Size(42, 20);
            this.txtMembersCheckedIn.TabIndex = 12;
            // 
            // lblMembersCurrentlyCheckedIn
            // 
            this.lblMembersCurrentlyCheckedIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMembersCurrentlyCheckedIn.Location = new System.Drawing.Point(626, 224);
            this.lblMembersCurrentlyCheckedIn.Name = "lblMembersCurrentlyCheckedIn";
            this.lblMembersCurrentlyCheckedIn.Size = new System.Drawing.Size(203, 20);
            this.lblMembersCurrentlyCheckedIn.TabIndex = 11;
            this.lblMembersCurrentlyCheckedIn.Text = "Members Currently Checked In";
            this.lblMembersCurrentlyCheckedIn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lstCheckedIn
            // 
            this.lstCheckedIn.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCheckedInMember,
            this.colCheckedInTime,
            this.colCheckedInCard});
            this.lstCheckedIn.FullRowSelect = true;
            this.lstCheckedIn.Location = new System.Drawing.Point(622, 250);
            this.lstCheckedIn.MultiSelect = false;
            this.lstCheckedIn.Name = "lstCheckedIn";
            this.lstCheckedIn.Size = new System.Drawing.Size(185, 436);
            this.lstCheckedIn.TabIndex = 7;
            this.lstCheckedIn.UseCompatibleStateImageBehavior = false;
            this.lstCheckedIn.View = System.Windows.Forms.View.Details;
            this.lstCheckedIn.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstCheckedIn_ColumnClick);
            this.lstCheckedIn.SelectedIndexChanged += new System.EventHandler(this.lstCheckedIn_SelectedIndexChanged);
            this.lstCheckedIn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstCheckedIn_MouseUp);
            this.lstCheckedIn.Resize += new System.EventHandler(this.lstCheckedIn_Resize);
            // 
            // colCheckedInMember
            // 
            this.colCheckedInMember.Text = "Member\'s Name";
            // 
            // colCheckedInTime
            // 
            this.colCheckedInTime.Text = "Time In";
            // 
            // colCheckedInCard
            // 
            this.colCheckedInCard.Text = "Card #";
            this.colCheckedInCard.Width = 0;
            // 
            // lblTotalCheckedIn
            // 
            this.lblTotalCheckedIn.Location = new System.Drawing.Point(415, 695);
            this.lblTotalCheckedIn.Name = "lblTotalCheckedIn";
            this.lblTotalCheckedIn.Size = new System.Drawing.Size(111, 18);
            this.lblTotalCheckedIn.TabIndex = 10;
            this.lblTotalCheckedIn.Text = "Total Checked In";
            this.lblTotalCheckedIn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalCheckedIn
            // 
            this.txtTotalCheckedIn.BackColor = System.Drawing.Color.White;
            this.txtTotalCheckedIn.Location = new System.Drawing.Point(558, 694);
            this.txtTotalCheckedIn.Name = "txtTotalCheckedIn";
            this.txtTotalCheckedIn.ReadOnly = true;
            this.txtTotalCheckedIn.Size = new System.Drawing.Size(42, 20);
            this.txtTotalCheckedIn.TabIndex = 9;
            // 
            // grpActions
            // 
            this.grpActions.Controls.Add(this.cbxUsingDoorLock);
            this.grpActions.Controls.Add(this.btnRefreshCheckinList);
            this.grpActions.Controls.Add(this.btnCheckinStatus);
            this.grpActions.Controls.Add(this.btnReconcileCheckin);
            this.grpActions.Controls.Add(this.btnPrintMemberCard);
            this.grpActions.Controls.Add(this.btnViewMemberships);
            this.grpActions.Controls.Add(this.btnGuestPasses);
            this.grpActions.Controls.Add(this.btnShowPicture);
            this.grpActions.Controls.Add(this.btnTakePicture);
            this.grpActions.Controls.Add(this.btnCheckOut);
            this.grpActions.Controls.Add(this.btnCheckIn);
            this.grpActions.Controls.Add(this.chbxUsingFrontDesk);
            this.grpActions.Controls.Add(this.btnClassCheckin);
            this.grpActions.Location = new System.Drawing.Point(8, 448);
            this.grpActions.Name = "grpActions";
            this.grpActions.Size = new System.Drawing.Size(608, 238);
            this.grpActions.TabIndex = 6;
            this.grpActions.TabStop = false;
            this.grpActions.Text = "ACTIONS";
            // 
            // cbxUsingDoorLock
            // 
            this.cbxUsingDoorLock.AutoSize = true;
            this.cbxUsingDoorLock.Location = new System.Drawing.Point(292, 208);
            this.cbxUsingDoorLock.Name = "cbxUsingDoorLock";
            this.cbxUsingDoorLock.Size = new System.Drawing.Size(97, 17);
            this.cbxUsingDoorLock.TabIndex = 21;
            this.cbxUsingDoorLock.Text = "Door lock is off";
            this.cbxUsingDoorLock.UseVisualStyleBackColor = true;
            this.cbxUsingDoorLock.CheckedChanged += new System.EventHandler(this.cbxUsingDoorLock_CheckedChanged);
            // 
            // btnRefreshCheckinList
            // 
            this.btnRefreshCheckinList.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRefreshCheckinList.Location = new System.Drawing.Point(292, 145);
            this.btnRefreshCheckinList.Name = "btnRefreshCheckinList";
            this.btnRefreshCheckinList.Size = new System.Drawing.Size(206, 35);
            this.btnRefreshCheckinList.TabIndex = 11;
            this.btnRefreshCheckinList.Text = "Refresh Checkin List";
            this.btnRefreshCheckinList.Click += new System.EventHandler(this.btnRefreshCheckinList_Click);
            // 
            // btnCheckinStatus
            // 
            this.btnCheckinStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCheckinStatus.Location = new System.Drawing.Point(64, 145);
            this.btnCheckinStatus.Name = "btnCheckinStatus";
            this.btnCheckinStatus.Size = new System.Drawing.Size(206, 35);
            this.btnCheckinStatus.TabIndex = 10;
            this.btnCheckinStatus.Text = "View Checkin Status";
            this.btnCheckinStatus.Click += new System.EventHandler(this.btnCheckinStatus_Click);
            // 
            // btnReconcileCheckin
            // 
            this.btnReconcileCheckin.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnReconcileCheckin.Location = new System.Drawing.Point(292, 113);
            this.btnReconcileCheckin.Name = "btnReconcileCheckin";
            this.btnReconcileCheckin.Size = new System.Drawing.Size(206, 35);
            this.btnReconcileCheckin.TabIndex = 9;
            this.btnReconcileCheckin.Text = "Reconcile Check-in";
            this.btnReconcileCheckin.Click += new System.EventHandler(this.cmdReconcileCheckin_Click);
            // 
            // btnPrintMemberCard
            // 
            this.btnPrintMemberCard.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrintMemberCard.Location = new System.Drawing.Point(64, 113);
            this.btnPrintMemberCard.Name = "btnPrintMemberCard";
            this.btnPrintMemberCard.Size = new System.Drawing.Size(206, 35);
            this.btnPrintMemberCard.TabIndex = 8;
            this.btnPrintMemberCard.Text = "Print Member Card";
            this.btnPrintMemberCard.Click += new System.EventHandler(this.cmdPrintMemberCard_Click);
            // 
            // btnViewMemberships
            // 
            this.btnViewMemberships.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnViewMemberships.Location = new System.Drawing.Point(292, 81);
            this.btnViewMemberships.Name = "btnViewMemberships";
            this.btnViewMemberships.Size = new System.Drawing.Size(206, 35);
            this.btnViewMemberships.TabIndex = 5;
            this.btnViewMemberships.Text = "Show All Memberships";
            this.btnViewMemberships.Click += new System.EventHandler(this.btnViewMemberships_Click);
            // 
            // btnGuestPasses
            // 
            this.btnGuestPasses.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnGuestPasses.Location = new System.Drawing.Point(64, 81);
            this.btnGuestPasses.Name = "btnGuestPasses";
            this.btnGuestPasses.Size = new System.Drawing.Size(206, 35);
            this.btnGuestPasses.TabIndex = 2;
            this.btnGuestPasses.Text = "Guest Check-in";
            this.btnGuestPasses.Click += new System.EventHandler(this.btnGuestPasses_Click);
            // 
            // btnShowPicture
            // 
            this.btnShowPicture.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnShowPicture.Location = new System.Drawing.Point(292, 49);
            this.btnShowPicture.Name = "btnShowPicture";
            this.btnShowPicture.Size = new System.Drawing.Size(206, 35);
            this.btnShowPicture.TabIndex = 4;
            this.btnShowPicture.Text = "Show Member\'s Picture";
            this.btnShowPicture.Click += new System.EventHandler(this.cmdShowPicture_Click);
            // 
            // btnTakePicture
            // 
            this.btnTakePicture.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnTakePicture.Location = new System.Drawing.Point(292, 17);
            this.btnTakePicture.Name = "btnTakePicture";
            this.btnTakePicture.Size = new System.Drawing.Size(206, 35);
            this.btnTakePicture.TabIndex = 3;
            this.btnTakePicture.Text = "Take Member\'s Picture";
            this.btnTakePicture.Click += new System.EventHandler(this.cmdTakePicture_Click);
            // 
            // btnCheckOut
            // 
            this.btnCheckOut.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCheckOut.Location = new System.Drawing.Point(64, 49);
            this.btnCheckOut.Name = "btnCheckOut";
            this.btnCheckOut.Size = new System.Drawing.Size(206, 35);
            this.btnCheckOut.TabIndex = 1;
            this.btnCheckOut.Text = "Check This Member Out";
            this.btnCheckOut.Click += new System.EventHandler(this.cmdCheckOut_Click);
            // 
            // btnCheckIn
            // 
            this.btnCheckIn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCheckIn.Location = new System.Drawing.Point(64, 17);
            this.btnCheckIn.Name = "btnCheckIn";
            this.btnCheckIn.Size = new System.Drawing.Size(206, 35);
            this.btnCheckIn.TabIndex = 0;
            this.btnCheckIn.Text = "Check This Member In";
            this.btnCheckIn.Click += new System.EventHandler(this.cmdCheckIn_Click);
            this.btnCheckIn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdCheckIn_MouseUp);
            // 
            // chbxUsingFrontDesk
            // 
            this.chbxUsingFrontDesk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chbxUsingFrontDesk.Location = new System.Drawing.Point(292, 181);
            this.chbxUsingFrontDesk.Name = "chbxUsingFrontDesk";
            this.chbxUsingFrontDesk.Size = new System.Drawing.Size(209, 24);
            this.chbxUsingFrontDesk.TabIndex = 19;
            this.chbxUsingFrontDesk.Text = "Using Front Desk Application";
            this.chbxUsingFrontDesk.CheckedChanged += new System.EventHandler(this.chbxUsingFrontDesk_CheckedChanged);
            // 
            // btnClassCheckin
            // 
            this.btnClassCheckin.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClassCheckin.Location = new System.Drawing.Point(64, 183);
            this.btnClassCheckin.Name = "btnClassCheckin";
            this.btnClassCheckin.Size = new System.Drawing.Size(206, 35);
            this.btnClassCheckin.TabIndex = 20;
            this.btnClassCheckin.Text = "Start Class Checkin";
            this.btnClassCheckin.Click += new System.EventHandler(this.btnClassCheckin_Click);
            // 
            // grpMessages
            // 
            this.grpMessages.Controls.Add(this.txtMessages);
            this.grpMessages.Controls.Add(this.btnAddMessage);
            this.grpMessages.Controls.Add(this.btnDeleteMessage);
            this.grpMessages.Controls.Add(this.btnViewNext);
            this.grpMessages.Location = new System.Drawing.Point(224, 8);
            this.grpMessages.Name = "grpMessages";
            this.grpMessages.Size = new System.Drawing.Size(368, 200);
            this.grpMessages.TabIndex = 5;
            this.grpMessages.TabStop = false;
            this.grpMessages.Text = "MESSAGES";
            // 
            // txtMessages
            // 
            this.txtMessages.AcceptsReturn = true;
            this.txtMessages.BackColor = System.Drawing.Color.White;
            this.txtMessages.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtMessages.Location = new System.Drawing.Point(3, 16);
            this.txtMessages.Multiline = true;
            this.txtMessages.Name = "txtMessages";
            this.txtMessages.ReadOnly = true;
            this.txtMessages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessages.Size = new System.Drawing.Size(362, 105);
            this.txtMessages.TabIndex = 2;
            this.txtMessages.TextChanged += new System.EventHandler(this.txtMessages_TextChanged);
            this.txtMessages.GotFocus += new System.EventHandler(this.txtMessages_GotFocus);
            // 
            // btnAddMessage
            // 
            this.btnAddMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAddMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnAddMessage.Location = new System.Drawing.Point(246, 134);
            this.btnAddMessage.Name = "btnAddMessage";
            this.btnAddMessage.Size = new System.Drawing.Size(98, 47);
            this.btnAddMessage.TabIndex = 9;
            this.btnAddMessage.Text = "Add";
            this.btnAddMessage.Click += new System.EventHandler(this.cmdAddMessage_Click);
            // 
            // btnDeleteMessage
            // 
            this.btnDeleteMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDeleteMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnDeleteMessage.Location = new System.Drawing.Point(132, 134);
            this.btnDeleteMessage.Name = "btnDeleteMessage";
            this.btnDeleteMessage.Size = new System.Drawing.Size(98, 47);
            this.btnDeleteMessage.TabIndex = 8;
            this.btnDeleteMessage.Text = "Mark as Read";
            this.btnDeleteMessage.Click += new System.EventHandler(this.cmdDeleteMessage_Click);
            // 
            // btnViewNext
            // 
            this.btnViewNext.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnViewNext.AutoSize = true;
            this.btnViewNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnViewNext.Location = new System.Drawing.Point(18, 134);
            this.btnViewNext.Name = "btnViewNext";
            this.btnViewNext.Size = new System.Drawing.Size(98, 47);
            this.btnViewNext.TabIndex = 7;
            this.btnViewNext.Text = "Next";
            this.btnViewNext.Click += new System.EventHandler(this.cmdViewNext_Click);
            // 
            // grpMembersInfo
            // 
            this.grpMembersInfo.Controls.Add(this.txtNextPaymentDate);
            this.grpMembersInfo.Controls.Add(this.lblNextPaymentDate);
            this.grpMembersInfo.Controls.Add(this.lblPlan);
            this.grpMembersInfo.Controls.Add(this.lblName);
            this.grpMembersInfo.Controls.Add(this.txtNextMeasureDate);
            this.grpMembersInfo.Controls.Add(this.txtVisitsTotal);
            this.grpMembersInfo.Controls.Add(this.lblNextMeasureDate);
            this.grpMembersInfo.Controls.Add(this.lblVisitsTotal);
            this.grpMembersInfo.Controls.Add(this.lblVisitsMonthToDate);
            this.grpMembersInfo.Controls.Add(this.txtVisitsThisMonth);
            this.grpMembersInfo.Controls.Add(this.lblMemberSince);
            this.grpMembersInfo.Controls.Add(this.txtStartDate);
            this.grpMembersInfo.Controls.Add(this.txtLastVisit);
            this.grpMembersInfo.Controls.Add(this.txtExpiration);
            this.grpMembersInfo.Controls.Add(this.txtCardNumber);
            this.grpMembersInfo.Controls.Add(this.lblExpirationDate);
            this.grpMembersInfo.Controls.Add(this.lblLastVisit);
            this.grpMembersInfo.Controls.Add(this.lblCardNumber);
            this.grpMembersInfo.Controls.Add(this.txtMemberName);
            this.grpMembersInfo.Controls.Add(this.txtMembershipUsed);
            this.grpMembersInfo.Location = new System.Drawing.Point(8, 224);
            this.grpMembersInfo.Name = "grpMembersInfo";
            this.grpMembersInfo.Size = new System.Drawing.Size(600, 216);
            this.grpMembersInfo.TabIndex = 4;
            this.grpMembersInfo.TabStop = false;
            this.grpMembersInfo.Text = "MEMBER\'S INFORMATION";
            // 
            // txtNextPaymentDate
            // 
            this.txtNextPaymentDate.BackColor = System.Drawing.Color.White;
            this.txtNextPaymentDate.Location = new System.Drawing.Point(192, 168);
            this.txtNextPaymentDate.Name = "txtNextPaymentDate";
            this.txtNextPaymentDate.ReadOnly = true;
            this.txtNextPaymentDate.Size = new System.Drawing.Size(120, 20);
            this.txtNextPaymentDate.TabIndex = 20;
            // 
            // lblNextPaymentDate
            // 
            this.lblNextPaymentDate.Location = new System.Drawing.Point(16, 168);
            this.lblNextPaymentDate.Name = "lblNextPaymentDate";
            this.lblNextPaymentDate.Size = new System.Drawing.Size(168, 24);
            this.lblNextPaymentDate.TabIndex = 19;
            this.lblNextPaymentDate.Text = "Next Payment Date";
            this.lblNextPaymentDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPlan
            // 
            this.lblPlan.Location = new System.Drawing.Point(16, 62);
            this.lblPlan.Name = "lblPlan";
            this.lblPlan.Size = new System.Drawing.Size(72, 24);
            this.lblPlan.TabIndex = 18;
            this.lblPlan.Text = "Plan";
            this.lblPlan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(16, 24);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(72, 24);
            this.lblName.TabIndex = 17;
            this.lblName.Text = "Name";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNextMeasureDate
            // 
            this.txtNextMeasureDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtNextMeasureDate.Location = new System.Drawing.Point(472, 127);
            this.txtNextMeasureDate.Name = "txtNextMeasureDate";
            this.txtNextMeasureDate.Size = new System.Drawing.Size(112, 20);
            this.txtNextMeasureDate.TabIndex = 16;
            this.txtNextMeasureDate.GotFocus += new System.EventHandler(this.txtNextMeasureDate_GotFocus);
            // 
            // txtVisitsTotal
            // 
            this.txtVisitsTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtVisitsTotal.Location = new System.Drawing.Point(288, 127);
            this.txtVisitsTotal.Name = "txtVisitsTotal";
            this.txtVisitsTotal.Size = new System.Drawing.Size(80, 20);
            this.txtVisitsTotal.TabIndex = 15;
            this.txtVisitsTotal.GotFocus += new System.EventHandler(this.txtVisitsTotal_GotFocus);
            // 
            // lblNextMeasureDate
            // 
            this.lblNextMeasureDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNextMeasureDate.Location = new System.Drawing.Point(376, 112);
            this.lblNextMeasureDate.Name = "lblNextMeasureDate";
            this.lblNextMeasureDate.Size = new System.Drawing.Size(96, 48);
            this.lblNextMeasureDate.TabIndex = 13;
            this.lblNextMeasureDate.Text = "Next Measure Date";
            this.lblNextMeasureDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVisitsTotal
            // 
            this.lblVisitsTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblVisitsTotal.Location = new System.Drawing.Point(200, 128);
            this.lblVisitsTotal.Name = "lblVisitsTotal";
            this.lblVisitsTotal.Size = new System.Drawing.Size(80, 24);
            this.lblVisitsTotal.TabIndex = 12;
            this.lblVisitsTotal.Text = "Visits Total";
            this.lblVisitsTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVisitsMonthToDate
            // 
            this.lblVisitsMonthToDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblVisitsMonthToDate.Location = new System.Drawing.Point(208, 88);
            this.lblVisitsMonthToDate.Name = "lblVisitsMonthToDate";
            this.lblVisitsMonthToDate.Size = new System.Drawing.Size(80, 32);
            this.lblVisitsMonthToDate.TabIndex = 11;
            this.lblVisitsMonthToDate.Text = "Visits this month";
            this.lblVisitsMonthToDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtVisitsThisMonth
            // 
            this.txtVisitsThisMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtVisitsThisMonth.Location = new System.Drawing.Point(288, 97);
            this.txtVisitsThisMonth.Name = "txtVisitsThisMonth";
            this.txtVisitsThisMonth.Size = new System.Drawing.Size(80, 20);
            this.txtVisitsThisMonth.TabIndex = 10;
            this.txtVisitsThisMonth.GotFocus += new System.EventHandler(this.txtVisitsThisMonth_GotFocus);
            // 
            // lblMemberSince
            // 
            this.lblMemberSince.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMemberSince.Location = new System.Drawing.Point(16, 128);
            this.lblMemberSince.Name = "lblMemberSince";
            this.lblMemberSince.Size = new System.Drawing.Size(72, 24);
            this.lblMemberSince.TabIndex = 9;
            this.lblMemberSince.Text = "Start Date";
            this.lblMemberSince.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStartDate
            // 
            this.txtStartDate.BackColor = System.Drawing.Color.White;
            this.txtStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtStartDate.Location = new System.Drawing.Point(96, 128);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.ReadOnly = true;
            this.txtStartDate.Size = new System.Drawing.Size(96, 20);
            this.txtStartDate.TabIndex = 6;
            this.txtStartDate.TabStop = false;
            this.txtStartDate.GotFocus += new System.EventHandler(this.txtStartDate_GotFocus);
            // 
            // txtLastVisit
            // 
            this.txtLastVisit.BackColor = System.Drawing.Color.White;
            this.txtLastVisit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtLastVisit.Location = new System.Drawing.Point(96, 98);
            this.txtLastVisit.Name = "txtLastVisit";
            this.txtLastVisit.ReadOnly = true;
            this.txtLastVisit.Size = new System.Drawing.Size(96, 20);
            this.txtLastVisit.TabIndex = 5;
            this.txtLastVisit.TabStop = false;
            this.txtLastVisit.GotFocus += new System.EventHandler(this.txtLastVisit_GotFocus);
            // 
            // txtExpiration
            // 
            this.txtExpiration.BackColor = System.Drawing.Color.White;
            this.txtExpiration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtExpiration.Location = new System.Drawing.Point(480, 64);
            this.txtExpiration.Name = "txtExpiration";
            this.txtExpiration.ReadOnly = true;
            this.txtExpiration.Size = new System.Drawing.Size(112, 20);
            this.txtExpiration.TabIndex = 7;
            this.txtExpiration.TabStop = false;
            this.txtExpiration.GotFocus += new System.EventHandler(this.txtExpiration_GotFocus);
            // 
            // txtCardNumber
            // 
            this.txtCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtCardNumber.Location = new System.Drawing.Point(480, 26);
            this.txtCardNumber.Name = "txtCardNumber";
            this.txtCardNumber.Size = new System.Drawing.Size(112, 20);
            this.txtCardNumber.TabIndex = 6;
            this.txtCardNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCardNumber.GotFocus += new System.EventHandler(this.txtCardNumber_GotFocus);
            this.txtCardNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardNumber_KeyDown);
            this.txtCardNumber.LostFocus += new System.EventHandler(this.txtCardNumber_LostFocus);
            this.txtCardNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtCardNumber_MouseDown);
            // 
            // lblExpirationDate
            // 
            this.lblExpirationDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblExpirationDate.Location = new System.Drawing.Point(384, 64);
            this.lblExpirationDate.Name = "lblExpirationDate";
            this.lblExpirationDate.Size = new System.Drawing.Size(96, 32);
            this.lblExpirationDate.TabIndex = 3;
            this.lblExpirationDate.Text = "Expiration Date";
            this.lblExpirationDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLastVisit
            // 
            this.lblLastVisit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblLastVisit.Location = new System.Drawing.Point(16, 98);
            this.lblLastVisit.Name = "lblLastVisit";
            this.lblLastVisit.Size = new System.Drawing.Size(72, 24);
            this.lblLastVisit.TabIndex = 2;
            this.lblLastVisit.Text = "Last Visit";
            this.lblLastVisit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCardNumber
            // 
            this.lblCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCardNumber.Location = new System.Drawing.Point(384, 26);
            this.lblCardNumber.Name = "lblCardNumber";
            this.lblCardNumber.Size = new System.Drawing.Size(96, 32);
            this.lblCardNumber.TabIndex = 1;
            this.lblCardNumber.Text = "CardNumber";
            this.lblCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMemberName
            // 
            this.txtMemberName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtMemberName.Location = new System.Drawing.Point(96, 24);
            this.txtMemberName.Name = "txtMemberName";
            this.txtMemberName.Size = new System.Drawing.Size(272, 21);
            this.txtMemberName.TabIndex = 0;
            this.txtMemberName.TabStop = false;
            this.txtMemberName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMemberName.GotFocus += new System.EventHandler(this.txtMemberName_GotFocus);
            // 
            // txtMembershipUsed
            // 
            this.txtMembershipUsed.BackColor = System.Drawing.Color.White;
            this.txtMembershipUsed.Location = new System.Drawing.Point(96, 60);
            this.txtMembershipUsed.Name = "txtMembershipUsed";
            this.txtMembershipUsed.ReadOnly = true;
            this.txtMembershipUsed.Size = new System.Drawing.Size(272, 20);
            this.txtMembershipUsed.TabIndex = 6;
            this.txtMembershipUsed.TabStop = false;
            this.txtMembershipUsed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMembershipUsed.GotFocus += new System.EventHandler(this.txtMembershipUsed_GotFocus);
            // 
            // grpCheckInResults
            // 
            this.grpCheckInResults.Controls.Add(this.picCheckInResults);
            this.grpCheckInResults.Location = new System.Drawing.Point(622, 8);
            this.grpCheckInResults.Name = "grpCheckInResults";
            this.grpCheckInResults.Size = new System.Drawing.Size(188, 200);
            this.grpCheckInResults.TabIndex = 3;
            this.grpCheckInResults.TabStop = false;
            this.grpCheckInResults.Text = "CHECK IN RESULTS";
            // 
            // picCheckInResults
            // 
            this.picCheckInResults.BackColor = System.Drawing.SystemColors.Control;
            this.picCheckInResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picCheckInResults.Location = new System.Drawing.Point(3, 16);
            this.picCheckInResults.Name = "picCheckInResults";
            this.picCheckInResults.Size = new System.Drawing.Size(182, 181);
            this.picCheckInResults.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picCheckInResults.TabIndex = 0;
            this.picCheckInResults.TabStop = false;
            // 
            // grpMembersPicture
            // 
            this.grpMembersPicture.Controls.Add(this.picMembersPicture);
            this.grpMembersPicture.Location = new System.Drawing.Point(8, 8);
            this.grpMembersPicture.Name = "grpMembersPicture";
            this.grpMembersPicture.Size = new System.Drawing.Size(192, 200);
            this.grpMembersPicture.TabIndex = 2;
            this.grpMembersPicture.TabStop = false;
            this.grpMembersPicture.Text = "MEMBER\'S PICTURE";
            // 
            // picMembersPicture
            // 
            this.picMembersPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picMembersPicture.Location = new System.Drawing.Point(3, 16);
            this.picMembersPicture.Name = "picMembersPicture";
            this.picMembersPicture.Size = new System.Drawing.Size(186, 181);
            this.picMembersPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picMembersPicture.TabIndex = 1;
            this.picMembersPicture.TabStop = false;
            // 
            // CheckInScreen
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.pnlCheckInInfo);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlSearchMembers);
            this.Name = "CheckInScreen";
            this.Size = new System.Drawing.Size(1064, 728);
            this.pnlSearchMembers.ResumeLayout(false);
            this.pnlCheckInInfo.ResumeLayout(false);
            this.pnlCheckInInfo.PerformLayout();
            this.grpActions.ResumeLayout(false);
            this.grpActions.PerformLayout();
            this.grpMessages.ResumeLayout(false);
            this.grpMessages.PerformLayout();
            this.grpMembersInfo.ResumeLayout(false);
            this.grpMembersInfo.PerformLayout();
            this.grpCheckInResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCheckInResults)).EndInit();
            this.grpMembersPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picMembersPicture)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
