namespace ElreRia
{
    partial class frmRptCheckin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRptCheckin));
            this.lstCheckin = new System.Windows.Forms.ListView();
            this.colMembersLastName = new System.Windows.Forms.ColumnHeader();
            this.colMembersFirstName = new System.Windows.Forms.ColumnHeader();
            this.colCardNumber = new System.Windows.Forms.ColumnHeader();
            this.colCheckinDate = new System.Windows.Forms.ColumnHeader();
            this.colTimeIn = new System.Windows.Forms.ColumnHeader();
            this.colTimeOut = new System.Windows.Forms.ColumnHeader();
            this.colTotalCheckins = new System.Windows.Forms.ColumnHeader();
            this.colDuration = new System.Windows.Forms.ColumnHeader();
            this.colMembership = new System.Windows.Forms.ColumnHeader();
            this.colResult = new System.Windows.Forms.ColumnHeader();
            this.lblMember = new System.Windows.Forms.Label();
            this.cbxMember = new System.Windows.Forms.ComboBox();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.lblToDate = new System.Windows.Forms.Label();
            this.btnRun = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDone = new System.Windows.Forms.Button();
            this.gprbxFilterBy = new System.Windows.Forms.GroupBox();
            this.grpbxTotalVisits = new System.Windows.Forms.GroupBox();
            this.numTotalVisits = new System.Windows.Forms.NumericUpDown();
            this.rbtnTotalVisitsGreaterThan = new System.Windows.Forms.RadioButton();
            this.rbtnTotalVisitsEqual = new System.Windows.Forms.RadioButton();
            this.rbtnTotalVisitsLessThan = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxCheckinResult = new System.Windows.Forms.ComboBox();
            this.lblMembershipPlan = new System.Windows.Forms.Label();
            this.btnApplyFilters = new System.Windows.Forms.Button();
            this.cbxMembership = new System.Windows.Forms.ComboBox();
            this.lblStationID = new System.Windows.Forms.Label();
            this.cbxStation = new System.Windows.Forms.ComboBox();
            this.btnPrintReport = new System.Windows.Forms.Button();
            this.btnExportReport = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.btnSearch = new System.Windows.Forms.Button();
            this.grbxMemberProspect = new System.Windows.Forms.GroupBox();
            this.rbtnBoth = new System.Windows.Forms.RadioButton();
            this.rbtnProspects = new System.Windows.Forms.RadioButton();
            this.rbtnMembers = new System.Windows.Forms.RadioButton();
            this.gprbxFilterBy.SuspendLayout();
            this.grpbxTotalVisits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalVisits)).BeginInit();
            this.grbxMemberProspect.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstCheckin
            // 
            this.lstCheckin.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMembersLastName,
            this.colMembersFirstName,
            this.colCardNumber,
            this.colCheckinDate,
            this.colTimeIn,
            this.colTimeOut,
            this.colTotalCheckins,
            this.colDuration,
            this.colMembership,
            this.colResult});
            this.lstCheckin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstCheckin.FullRowSelect = true;
            this.lstCheckin.GridLines = true;
            this.lstCheckin.HideSelection = false;
            this.lstCheckin.Location = new System.Drawing.Point(13, 172);
            this.lstCheckin.Name = "lstCheckin";
            this.lstCheckin.Size = new System.Drawing.Size(1356, 344);
            this.lstCheckin.TabIndex = 1;
            this.lstCheckin.UseCompatibleStateImageBehavior = false;
            this.lstCheckin.View = System.Windows.Forms.View.Details;
            this.lstCheckin.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstCheckin_ColumnClick);
            // 
            // colMembersLastName
            // 
            this.colMembersLastName.Text = "Last Name";
            this.colMembersLastName.Width = 105;
            // 
            // colMembersFirstName
            // 
            this.colMembersFirstName.Text = "First Name";
            this.colMembersFirstName.Width = 105;
            // 
            // colCardNumber
            // 
            this.colCardNumber.Text = "Card #";
            this.colCardNumber.Width = 105;
            // 
            // colCheckinDate
            // 
            this.colCheckinDate.Text = "Date";
            this.colCheckinDate.Width = 90;
            // 
            // colTimeIn
            // 
            this.colTimeIn.Text = "Time In";
            this.colTimeIn.Width = 95;
            // 
            // colTimeOut
            // 
            this.colTimeOut.Text = "Time Out";
            this.colTimeOut.Width = 95;
            // 
            // colTotalCheckins
            // 
            this.colTotalCheckins.Text = "Total";
            // 
            // colDuration
            // 
            this.colDuration.Text = "Duration";
            this.colDuration.Width = 80;
            // 
            // colMembership
            // 
            this.colMembership.Text = "Membership";
            this.colMembership.Width = 195;
            // 
            // colResult
            // 
            this.colResult.Text = "Result";
            this.colResult.Width = 120;
            // 
            // lblMember
            // 
            this.lblMember.AutoSize = true;
            this.lblMember.Location = new System.Drawing.Point(99, 62);
            this.lblMember.Name = "lblMember";
            this.lblMember.Size = new System.Drawing.Size(73, 16);
            this.lblMember.TabIndex = 2;
            this.lblMember.Text = "MEMBER";
            // 
            // cbxMember
            // 
            this.cbxMember.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMember.FormattingEnabled = true;
            this.cbxMember.Location = new System.Drawing.Point(7, 84);
            this.cbxMember.Name = "cbxMember";
            this.cbxMember.Size = new System.Drawing.Size(289, 24);
            this.cbxMember.TabIndex = 0;
            // 
            // lblFromDate
            // 
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.Location = new System.Drawing.Point(416, 7);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(96, 16);
            this.lblFromDate.TabIndex = 4;
            this.lblFromDate.Text = "FROM DATE";
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.Location = new System.Drawing.Point(312, 30);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(321, 22);
            this.dtpFromDate.TabIndex = 2;
            // 
            // dtpToDate
            // 
            this.dtpToDate.Location = new System.Drawing.Point(643, 30);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(321, 22);
            this.dtpToDate.TabIndex = 3;
            // 
            // lblToDate
            // 
            this.lblToDate.AutoSize = true;
            this.lblToDate.Location = new System.Drawing.Point(760, 7);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new System.Drawing.Size(74, 16);
            this.lblToDate.TabIndex = 6;
            this.lblToDate.Text = "TO DATE";
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(817, 545);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(212, 56);
            this.btnRun.TabIndex = 4;
            this.btnRun.Text = "RUN / REFRESH REPORT";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(150, 136);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(660, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "click the column headers to change the sort order of this report, click again to " +
    "reverse the order";
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDone.Location = new System.Drawing.Point(550, 83);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(155, 36);
            this.btnDone.TabIndex = 3;
            this.btnDone.Text = "EXIT";
            this.btnDone.UseVisualStyleBackColor = true;
            // 
            // gprbxFilterBy
            // 
            this.gprbxFilterBy.Controls.Add(this.btnDone);
            this.gprbxFilterBy.Controls.Add(this.grpbxTotalVisits);
            this.gprbxFilterBy.Controls.Add(this.label2);
            this.gprbxFilterBy.Controls.Add(this.cbxCheckinResult);
            this.gprbxFilterBy.Controls.Add(this.lblMembershipPlan);
            this.gprbxFilterBy.Controls.Add(this.btnApplyFilters);
            this.gprbxFilterBy.Controls.Add(this.cbxMembership);
            this.gprbxFilterBy.Location = new System.Drawing.Point(59, 545);
            this.gprbxFilterBy.Name = "gprbxFilterBy";
            this.gprbxFilterBy.Size = new System.Drawing.Size(718, 190);
            this.gprbxFilterBy.TabIndex = 12;
            this.gprbxFilterBy.TabStop = false;
            this.gprbxFilterBy.Text = "Filtering";
            // 
            // grpbxTotalVisits
            // 
            this.grpbxTotalVisits.Controls.Add(this.numTotalVisits);
            this.grpbxTotalVisits.Controls.Add(this.rbtnTotalVisitsGreaterThan);
            this.grpbxTotalVisits.Controls.Add(this.rbtnTotalVisitsEqual);
            this.grpbxTotalVisits.Controls.Add(this.rbtnTotalVisitsLessThan);
            this.grpbxTotalVisits.Location = new System.Drawing.Point(354, 17);
            this.grpbxTotalVisits.Name = "grpbxTotalVisits";
            this.grpbxTotalVisits.Size = new System.Drawing.Size(168, 109);
            this.grpbxTotalVisits.TabIndex = 5;
            this.grpbxTotalVisits.TabStop = false;
            this.grpbxTotalVisits.Text = "Total Visits";
            // 
            // numTotalVisits
            // 
            this.numTotalVisits.Location = new System.Drawing.Point(86, 57);
            this.numTotalVisits.Name = "numTotalVisits";
            this.numTotalVisits.Size = new System.Drawing.Size(76, 22);
            this.numTotalVisits.TabIndex = 3;
            // 
            // rbtnTotalVisitsGreaterThan
            // 
            this.rbtnTotalVisitsGreaterThan.AutoSize = true;
            this.rbtnTotalVisitsGreaterThan.Location = new System.Drawing.Point(28, 75);
            this.rbtnTotalVisitsGreaterThan.Name = "rbtnTotalVisitsGreaterThan";
            this.rbtnTotalVisitsGreaterThan.Size = new System.Drawing.Size(38, 20);
            this.rbtnTotalVisitsGreaterThan.TabIndex = 2;
            this.rbtnTotalVisitsGreaterThan.TabStop = true;
            this.rbtnTotalVisitsGreaterThan.Text = " >";
            this.rbtnTotalVisitsGreaterThan.UseVisualStyleBackColor = true;
            // 
            // rbtnTotalVisitsEqual
            // 
            this.rbtnTotalVisitsEqual.AutoSize = true;
            this.rbtnTotalVisitsEqual.Location = new System.Drawing.Point(28, 49);
            this.rbtnTotalVisitsEqual.Name = "rbtnTotalVisitsEqual";
            this.rbtnTotalVisitsEqual.Size = new System.Drawing.Size(42, 20);
            this.rbtnTotalVisitsEqual.TabIndex = 1;
            this.rbtnTotalVisitsEqual.TabStop = true;
            this.rbtnTotalVisitsEqual.Text = "  =";
            this.rbtnTotalVisitsEqual.UseVisualStyleBackColor = true;
            // 
            // rbtnTotalVisitsLessThan
            // 
            this.rbtnTotalVisitsLessThan.AutoSize = true;
            this.rbtnTotalVisitsLessThan.Location = new System.Drawing.Point(28, 23);
            this.rbtnTotalVisitsLessThan.Name = "rbtnTotalVisitsLessThan";
            this.rbtnTotalVisitsLessThan.Size = new System.Drawing.Size(38, 20);
            this.rbtnTotalVisitsLessThan.TabIndex = 0;
            this.rbtnTotalVisitsLessThan.TabStop = true;
            this.rbtnTotalVisitsLessThan.Text = " <";
            this.rbtnTotalVisitsLessThan.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(85, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(142, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "CHECK-IN RESULT";
            // 
            // cbxCheckinResult
            // 
            this.cbxCheckinResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCheckinResult.FormattingEnabled = true;
            this.cbxCheckinResult.Location = new System.Drawing.Point(18, 100);
            this.cbxCheckinResult.Name = "cbxCheckinResult";
            this.cbxCheckinResult.Size = new System.Drawing.Size(278, 24);
            this.cbxCheckinResult.TabIndex = 1;
            // 
            // lblMembershipPlan
            // 
            this.lblMembershipPlan.AutoSize = true;
            this.lblMembershipPlan.Location = new System.Drawing.Point(85, 18);
            this.lblMembershipPlan.Name = "lblMembershipPlan";
            this.lblMembershipPlan.Size = new System.Drawing.Size(151, 16);
            this.lblMembershipPlan.TabIndex = 2;
            this.lblMembershipPlan.Text = "MEMBERSHIP PLAN";
            // 
            // btnApplyFilters
            // 
            this.btnApplyFilters.Location = new System.Drawing.Point(549, 30);
            this.btnApplyFilters.Name = "btnApplyFilters";
            this.btnApplyFilters.Size = new System.Drawing.Size(155, 36);
            this.btnApplyFilters.TabIndex = 2;
            this.btnApplyFilters.Text = "Apply Filters";
            this.btnApplyFilters.UseVisualStyleBackColor = true;
            this.btnApplyFilters.Click += new System.EventHandler(this.btnApplyFilters_Click);
            // 
            // cbxMembership
            // 
            this.cbxMembership.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMembership.FormattingEnabled = true;
            this.cbxMembership.Location = new System.Drawing.Point(18, 42);
            this.cbxMembership.Name = "cbxMembership";
            this.cbxMembership.Size = new System.Drawing.Size(278, 24);
            this.cbxMembership.TabIndex = 0;
            // 
            // lblStationID
            // 
            this.lblStationID.AutoSize = true;
            this.lblStationID.Location = new System.Drawing.Point(550, 84);
            this.lblStationID.Name = "lblStationID";
            this.lblStationID.Size = new System.Drawing.Size(74, 16);
            this.lblStationID.TabIndex = 7;
            this.lblStationID.Text = "STATION";
            // 
            // cbxStation
            // 
            this.cbxStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxStation.FormattingEnabled = true;
            this.cbxStation.Location = new System.Drawing.Point(643, 81);
            this.cbxStation.Name = "cbxStation";
            this.cbxStation.Size = new System.Drawing.Size(321, 24);
            this.cbxStation.TabIndex = 6;
            // 
            // btnPrintReport
            // 
            this.btnPrintReport.Location = new System.Drawing.Point(817, 615);
            this.btnPrintReport.Name = "btnPrintReport";
            this.btnPrintReport.Size = new System.Drawing.Size(212, 56);
            this.btnPrintReport.TabIndex = 5;
            this.btnPrintReport.Text = "Print Report";
            this.btnPrintReport.UseVisualStyleBackColor = true;
            this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
            // 
            // btnExportReport
            // 
            this.btnExportReport.Location = new System.Drawing.Point(817, 681);
            this.btnExportReport.Name = "btnExportReport";
            this.btnExportReport.Size = new System.Drawing.Size(212, 56);
            this.btnExportReport.TabIndex = 6;
            this.btnExportReport.Text = "Export Report";
            this.btnExportReport.UseVisualStyleBackColor = true;
            this.btnExportReport.Click += new System.EventHandler(this.btnExportReport_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(312, 84);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(105, 26);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "SEARCH";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grbxMemberProspect
            // 
            this.grbxMemberProspect.Controls.Add(this.rbtnBoth);
            this.grbxMemberProspect.Controls.Add(this.rbtnProspects);
            this.grbxMemberProspect.Controls.Add(this.rbtnMembers);
            this.grbxMemberProspect.Location = new System.Drawing.Point(7, 12);
            this.grbxMemberProspect.Name = "grbxMemberProspect";
            this.grbxMemberProspect.Size = new System.Drawing.Size(289, 47);
            this.grbxMemberProspect.TabIndex = 13;
            this.grbxMemberProspect.TabStop = false;
            // 
            // rbtnBoth
            // 
            this.rbtnBoth.AutoSize = true;
            this.rbtnBoth.Location = new System.Drawing.Point(213, 20);
            this.rbtnBoth.Name = "rbtnBoth";
            this.rbtnBoth.Size = new System.Drawing.Size(57, 20);
            this.rbtnBoth.TabIndex = 2;
            this.rbtnBoth.TabStop = true;
            this.rbtnBoth.Text = "Both";
            this.rbtnBoth.UseVisualStyleBackColor = true;
            this.rbtnBoth.CheckedChanged += new System.EventHandler(this.rbtnBoth_CheckedChanged);
            // 
            // rbtnProspects
            // 
            this.rbtnProspects.AutoSize = true;
            this.rbtnProspects.Location = new System.Drawing.Point(111, 20);
            this.rbtnProspects.Name = "rbtnProspects";
            this.rbtnProspects.Size = new System.Drawing.Size(74, 20);
            this.rbtnProspects.TabIndex = 1;
            this.rbtnProspects.TabStop = true;
            this.rbtnProspects.Text = "Guests";
            this.rbtnProspects.UseVisualStyleBackColor = true;
            this.rbtnProspects.CheckedChanged += new System.EventHandler(this.rbtnProspects_CheckedChanged);
            // 
            // rbtnMembers
            // 
            this.rbtnMembers.AutoSize = true;
            this.rbtnMembers.Location = new System.Drawing.Point(6, 20);
            this.rbtnMembers.Name = "rbtnMembers";
            this.rbtnMembers.Size = new System.Drawing.Size(90, 20);
            this.rbtnMembers.TabIndex = 0;
            this.rbtnMembers.TabStop = true;
            this.rbtnMembers.Text = "Members";
            this.rbtnMembers.UseVisualStyleBackColor = true;
            this.rbtnMembers.CheckedChanged += new System.EventHandler(this.rbtnMembers_CheckedChanged);
            // 
            // frmRptCheckin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1374, 751);
            this.ControlBox = false;
            this.Controls.Add(this.cbxStation);
            this.Controls.Add(this.lblStationID);
            this.Controls.Add(this.grbxMemberProspect);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnExportReport);
            this.Controls.Add(this.btnPrintReport);
            this.Controls.Add(this.gprbxFilterBy);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpToDate);
            this.Controls.Add(this.lblToDate);
            this.Controls.Add(this.dtpFromDate);
            this.Controls.Add(this.lblFromDate);
            this.Controls.Add(this.cbxMember);
            this.Controls.Add(this.lblMember);
            this.Controls.Add(this.lstCheckin);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmRptCheckin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Checkin Report";
            this.gprbxFilterBy.ResumeLayout(false);
            this.gprbxFilterBy.PerformLayout();
            this.grpbxTotalVisits.ResumeLayout(false);
            this.grpbxTotalVisits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalVisits)).EndInit();
            this.grbxMemberProspect.ResumeLayout(false);
            this.grbxMemberProspect.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListView lstCheckin;
        private System.Windows.Forms.ColumnHeader colMembersLastName;
        private System.Windows.Forms.ColumnHeader colCheckinDate;
        private System.Windows.Forms.ColumnHeader colTimeIn;
        private System.Windows.Forms.ColumnHeader colTimeOut;
        private System.Windows.Forms.ColumnHeader colTotalCheckins;
        private System.Windows.Forms.ColumnHeader colDuration;
        private System.Windows.Forms.ColumnHeader colMembership;
        private System.Windows.Forms.ColumnHeader colResult;
        private System.Windows.Forms.Label lblMember;
        private System.Windows.Forms.ComboBox cbxMember;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.DateTimePicker dtpFromDate;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.GroupBox gprbxFilterBy;
        private System.Windows.Forms.ComboBox cbxMembership;
        private System.Windows.Forms.Button btnApplyFilters;
        private System.Windows.Forms.Label lblMembershipPlan;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbxCheckinResult;
        private System.Windows.Forms.GroupBox grpbxTotalVisits;
        private System.Windows.Forms.RadioButton rbtnTotalVisitsGreaterThan;
        private System.Windows.Forms.RadioButton rbtnTotalVisitsEqual;
        private System.Windows.Forms.RadioButton rbtnTotalVisitsLessThan;
        private System.Windows.Forms.NumericUpDown numTotalVisits;
        private System.Windows.Forms.Button btnPrintReport;
        private System.Windows.Forms.Button btnExportReport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ColumnHeader colCardNumber;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.GroupBox grbxMemberProspect;
        private System.Windows.Forms.RadioButton rbtnMembers;
        private System.Windows.Forms.RadioButton rbtnProspects;
        private System.Windows.Forms.RadioButton rbtnBoth;
        private System.Windows.Forms.ColumnHeader colMembersFirstName;
        private System.Windows.Forms.Label lblStationID;
        private System.Windows.Forms.ComboBox cbxStation;
    }
}
