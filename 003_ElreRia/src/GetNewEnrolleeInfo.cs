/*
 * Shows a fixed modal dialog where the user picks a gender filter, an age-group filter, and either
 * one month of new members or a start date for members since then. Each radio button's
 * CheckedChanged handler writes its choice into a private field, and read-only properties hand
 * those fields out after the dialog closes. The two date properties read their pickers directly.
 * OK and Cancel set the form's DialogResult, so a caller checks what ShowDialog returned before
 * reading the properties.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
    public class GetNewEnrolleeInfo : Form
    {
        private GroupBox grpGender;

        private RadioButton optGenderBoth;

        private RadioButton optMale;

        private RadioButton optFemale;

        private GroupBox grpAgeGroup;

        private RadioButton optAgeGroupBoth;

        private RadioButton optAgeGroupAdult;

        private RadioButton optAgeGroupYouth;

        private GroupBox grpMemberDates;

        private RadioButton optNewMembers;

        private RadioButton optActiveMembers;

        private Label lblNewMemberMonth;

        private DateTimePicker dtMonth;

        private Label lblActiveAsOf;

        private DateTimePicker dtAsOfDate;

        private Button cmdOK;

        private Button cmdCancel;

        public enum GenderGroupOptions
        {
            Both = 0,
            Male = 1,
            Female = 2
        }

        public enum AgeGroupOptions
        {
            Both = 0,
            Adult = 1,
            Youth = 2
        }

        /// <summary>
        /// These starting values match the buttons that InitializeComponent checks. Those Checked
        /// settings are made before the handlers are attached, so no handler runs for them.
        /// </summary>
        private AgeGroupOptions AgeChoice = AgeGroupOptions.Both;
        private GenderGroupOptions GenderChoice = GenderGroupOptions.Both;

        /// <summary>
        /// True selects the month picker (AsOfMonth). False selects the start-date picker
        /// (StartDate).
        /// </summary>
        private bool newmembers = true;


        /// <summary>
        /// The picker shows only month and year, but Value still carries the day and time held by
        /// the control.
        /// </summary>
        public DateTime AsOfMonth
        {
            get
            {
                return dtMonth.Value;
            }
        }


        /// <summary>
        /// This is read whether or not the start-date picker is visible. Callers use NewMembers to
        /// decide which date applies.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return dtAsOfDate.Value;
            }
        }


        public AgeGroupOptions Age
        {
            get
            {
                return AgeChoice;
            }
        }

        public GenderGroupOptions Gender
        {
            get
            {
                return GenderChoice;
            }
        }

        public bool NewMembers
        {
            get
            {
                return newmembers;
            }
        }

        public GetNewEnrolleeInfo()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.Container components = null;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.grpGender = new System.Windows.Forms.GroupBox();
            this.optFemale = new System.Windows.Forms.RadioButton();
            this.optMale = new System.Windows.Forms.RadioButton();
            this.optGenderBoth = new System.Windows.Forms.RadioButton();
            this.grpAgeGroup = new System.Windows.Forms.GroupBox();
            this.optAgeGroupYouth = new System.Windows.Forms.RadioButton();
            this.optAgeGroupAdult = new System.Windows.Forms.RadioButton();
            this.optAgeGroupBoth = new System.Windows.Forms.RadioButton();
            this.grpMemberDates = new System.Windows.Forms.GroupBox();
            this.dtAsOfDate = new System.Windows.Forms.DateTimePicker();
            this.lblActiveAsOf = new System.Windows.Forms.Label();
            this.dtMonth = new System.Windows.Forms.DateTimePicker();
            this.lblNewMemberMonth = new System.Windows.Forms.Label();
            this.optActiveMembers = new System.Windows.Forms.RadioButton();
            this.optNewMembers = new System.Windows.Forms.RadioButton();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grpGender.SuspendLayout();
            this.grpAgeGroup.SuspendLayout();
            this.grpMemberDates.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpGender
            // 
            this.grpGender.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.optFemale,
            this.optMale,
            this.optGenderBoth});
            this.grpGender.Location = new System.Drawing.Point(8, 112);
            this.grpGender.Name = "grpGender";
            this.grpGender.Size = new System.Drawing.Size(184, 80);
            this.grpGender.TabIndex = 4;
            this.grpGender.TabStop = false;
            this.grpGender.Text = "Gender";
            // 
            // optFemale
            // 
            this.optFemale.Location = new System.Drawing.Point(16, 56);
            this.optFemale.Name = "optFemale";
            this.optFemale.Size = new System.Drawing.Size(64, 16);
            this.optFemale.TabIndex = 2;
            this.optFemale.Text = "Female";
            this.optFemale.CheckedChanged += new System.EventHandler(this.optFemale_CheckedChanged);
            // 
            // optMale
            // 
            this.optMale.Location = new System.Drawing.Point(16, 37);
            this.optMale.Name = "optMale";
            this.optMale.Size = new System.Drawing.Size(64, 16);
            this.optMale.TabIndex = 1;
            this.optMale.Text = "Male";
            this.optMale.CheckedChanged += new System.EventHandler(this.optMale_CheckedChanged);
            // 
            // optGenderBoth
            // 
            this.optGenderBoth.Checked = true;
            this.optGenderBoth.Location = new System.Drawing.Point(16, 16);
            this.optGenderBoth.Name = "optGenderBoth";
            this.optGenderBoth.Size = new System.Drawing.Size(64, 16);
            this.optGenderBoth.TabIndex = 0;
            this.optGenderBoth.TabStop = true;
            this.optGenderBoth.Text = "Both";
            this.optGenderBoth.CheckedChanged += new System.EventHandler(this.optGenderBoth_CheckedChanged);
            // 
            // grpAgeGroup
            // 
            this.grpAgeGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.optAgeGroupYouth,
            this.optAgeGroupAdult,
            this.optAgeGroupBoth});
            this.grpAgeGroup.Location = new System.Drawing.Point(216, 112);
            this.grpAgeGroup.Name = "grpAgeGroup";
            this.grpAgeGroup.Size = new System.Drawing.Size(184, 80);
            this.grpAgeGroup.TabIndex = 5;
            this.grpAgeGroup.TabStop = false;
            this.grpAgeGroup.Text = "Age Groups";
            // 
            // optAgeGroupYouth
            // 
            this.optAgeGroupYouth.Location = new System.Drawing.Point(16, 59);
            this.optAgeGroupYouth.Name = "optAgeGroupYouth";
            this.optAgeGroupYouth.Size = new System.Drawing.Size(120, 16);
            this.optAgeGroupYouth.TabIndex = 2;
            this.optAgeGroupYouth.Text = "Youth (Under 21)";
            this.optAgeGroupYouth.CheckedChanged += new System.EventHandler(this.optAgeGroupYouth_CheckedChanged);
            // 
            // optAgeGroupAdult
            // 
            this.optAgeGroupAdult.Location = new System.Drawing.Point(16, 38);
            this.optAgeGroupAdult.Name = "optAgeGroupAdult";
            this.optAgeGroupAdult.Size = new System.Drawing.Size(120, 16);
            this.optAgeGroupAdult.TabIndex = 1;
            this.optAgeGroupAdult.Text = "Adult (21 and over)";
            this.optAgeGroupAdult.CheckedChanged += new System.EventHandler(this.optAgeGroupAdult_CheckedChanged);
            // 
            // optAgeGroupBoth
            // 
            this.optAgeGroupBoth.Checked = true;
            this.optAgeGroupBoth.Location = new System.Drawing.Point(16, 17);
            this.optAgeGroupBoth.Name = "optAgeGroupBoth";
            this.optAgeGroupBoth.Size = new System.Drawing.Size(120, 16);
            this.optAgeGroupBoth.TabIndex = 0;
            this.optAgeGroupBoth.TabStop = true;
            this.optAgeGroupBoth.Text = "Both";
            this.optAgeGroupBoth.CheckedChanged += new System.EventHandler(this.optAgeGroupBoth_CheckedChanged);
            // 
            // grpMemberDates
            // 
            this.grpMemberDates.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dtAsOfDate,
            this.lblActiveAsOf,
            this.dtMonth,
            this.lblNewMemberMonth,
            this.optActiveMembers,
            this.optNewMembers});
            this.grpMemberDates.Location = new System.Drawing.Point(8, 16);
            this.grpMemberDates.Name = "grpMemberDates";
            this.grpMemberDates.Size = new System.Drawing.Size(392, 80);
            this.grpMemberDates.TabIndex = 7;
            this.grpMemberDates.TabStop = false;
            this.grpMemberDates.Text = "Date Information";
            // 
            // dtAsOfDate
            // 
            this.dtAsOfDate.CustomFormat = "M/d/yyyy";
            this.dtAsOfDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtAsOfDate.Location = new System.Drawing.Point(272, 50);
            this.dtAsOfDate.Name = "dtAsOfDate";
            this.dtAsOfDate.Size = new System.Drawing.Size(112, 20);
            this.dtAsOfDate.TabIndex = 5;
            this.dtAsOfDate.Visible = false;
            // 
            // lblActiveAsOf
            // 
            this.lblActiveAsOf.AutoSize = true;
            this.lblActiveAsOf.Location = new System.Drawing.Point(180, 54);
            this.lblActiveAsOf.Name = "lblActiveAsOf";
            this.lblActiveAsOf.Size = new System.Drawing.Size(80, 13);
            this.lblActiveAsOf.TabIndex = 4;
            this.lblActiveAsOf.Text = "Members Since";
            this.lblActiveAsOf.Visible = false;
            // 
            // dtMonth
            // 
            this.dtMonth.CustomFormat = "MMMM, yyyy";
            this.dtMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMonth.Location = new System.Drawing.Point(272, 20);
            this.dtMonth.Name = "dtMonth";
            this.dtMonth.Size = new System.Drawing.Size(112, 20);
            this.dtMonth.TabIndex = 3;
            // 
            // lblNewMemberMonth
            // 
            this.lblNewMemberMonth.AutoSize = true;
            this.lblNewMemberMonth.Location = new System.Drawing.Point(134, 24);
            this.lblNewMemberMonth.Name = "lblNewMemberMonth";
            this.lblNewMemberMonth.Size = new System.Drawing.Size(126, 13);
            this.lblNewMemberMonth.TabIndex = 2;
            this.lblNewMemberMonth.Text = "New Members For Month";
            // 
            // optActiveMembers
            // 
            this.optActiveMembers.Location = new System.Drawing.Point(6, 54);
            this.optActiveMembers.Name = "optActiveMembers";
            this.optActiveMembers.Size = new System.Drawing.Size(170, 16);
            this.optActiveMembers.TabIndex = 1;
            this.optActiveMembers.Text = "Members since specific date";
            this.optActiveMembers.CheckedChanged += new System.EventHandler(this.optActiveMembers_CheckedChanged);
            // 
            // optNewMembers
            // 
            this.optNewMembers.Checked = true;
            this.optNewMembers.Location = new System.Drawing.Point(6, 24);
            this.optNewMembers.Name = "optNewMembers";
            this.optNewMembers.Size = new System.Drawing.Size(96, 16);
            this.optNewMembers.TabIndex = 0;
            this.optNewMembers.TabStop = true;
            this.optNewMembers.Text = "New Members";
            this.optNewMembers.CheckedChanged += new System.EventHandler(this.optNewMembers_CheckedChanged);
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(111, 216);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(64, 32);
            this.cmdOK.TabIndex = 8;
            this.cmdOK.Text = "&OK";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(236, 216);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(64, 32);
            this.cmdCancel.TabIndex = 9;
            this.cmdCancel.Text = "C&ancel";
            // 
            // GetNewEnrolleeInfo
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(410, 271);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.grpMemberDates);
            this.Controls.Add(this.grpAgeGroup);
            this.Controls.Add(this.grpGender);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetNewEnrolleeInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose a Month";
            this.grpGender.ResumeLayout(false);
            this.grpAgeGroup.ResumeLayout(false);
            this.grpMemberDates.ResumeLayout(false);
            this.grpMemberDates.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Each of the six filter handlers stores its option as the current choice. Gender and Age
        /// return that choice.
        /// </summary>
        private void optMale_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            GenderChoice = GenderGroupOptions.Male;
        }

        private void optFemale_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            GenderChoice = GenderGroupOptions.Female;
        }

        private void optGenderBoth_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            GenderChoice = GenderGroupOptions.Both;
        }

        private void optAgeGroupBoth_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            AgeChoice = AgeGroupOptions.Both;
        }

        private void optAgeGroupAdult_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            AgeChoice = AgeGroupOptions.Adult;
        }

        private void optAgeGroupYouth_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            AgeChoice = AgeGroupOptions.Youth;
        }

        /// <summary>
        /// Shows only the month label and picker, and sets the mode to new members. The hidden
        /// picker keeps its value.
        /// </summary>
        private void optNewMembers_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            lblNewMemberMonth.Visible = true;
            dtMonth.Visible = true;
            lblActiveAsOf.Visible = false;
            dtAsOfDate.Visible = false;

            newmembers = true;
        }

        /// <summary>
        /// Swaps the visible label and picker to the start-date pair, and sets the mode to members
        /// since a date.
        /// </summary>
        private void optActiveMembers_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            lblNewMemberMonth.Visible = false;
            dtMonth.Visible = false;
            lblActiveAsOf.Visible = true;
            dtAsOfDate.Visible = true;

            newmembers = false;
        }
    }

}
