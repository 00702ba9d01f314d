/*
 * Modal prompt for either all dates or a From/To range. OK and Cancel only set DialogResult, and
 * callers read AllDates, FromDate and ToDate afterwards. SetText fills the prompt label above the
 * options. The range pickers stay hidden until Date Range is chosen, and on load From is set one
 * month back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using ElreRia;

namespace ElreRia
{
	public class frmGetDateRangeWithoutButtons : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.GroupBox grpDateOptions;
		private System.Windows.Forms.RadioButton optDateRange;
		private System.Windows.Forms.RadioButton optAllDates;
		private System.Windows.Forms.GroupBox grpDateRange;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
        private DateTimePicker DateTo;
        private DateTimePicker DateFrom;
        private Label lblText;
        /// <summary>
        /// Returns the picker value with its time of day, which comes from DateTime.Now at load
        /// unless the user picks a date.
        /// </summary>
        public DateTime FromDate
        {
            get { return DateFrom.Value; }
        }
        public DateTime ToDate
        {
            get { return DateTo.Value; }
        }
        /// <summary>
        /// True by default, because the designer checks All Dates.
        /// </summary>
        public bool AllDates
        {
            get { return optAllDates.Checked; }
        }

        /// <summary>
        /// Write-only; set it before showing the dialog so the label explains what the range is
        /// for.
        /// </summary>
        public string SetText
        {
            set { lblText.Text = value; }
        }
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public frmGetDateRangeWithoutButtons()
		{
			InitializeComponent();
		}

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
		private void InitializeComponent()
		{
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.grpDateOptions = new System.Windows.Forms.GroupBox();
            this.optDateRange = new System.Windows.Forms.RadioButton();
            this.optAllDates = new System.Windows.Forms.RadioButton();
            this.grpDateRange = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.DateTo = new System.Windows.Forms.DateTimePicker();
            this.DateFrom = new System.Windows.Forms.DateTimePicker();
            this.lblText = new System.Windows.Forms.Label();
            this.grpDateOptions.SuspendLayout();
            this.grpDateRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(232, 154);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 40);
            this.cmdCancel.TabIndex = 15;
            this.cmdCancel.Text = "C&ancel";
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(64, 154);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 40);
            this.cmdOK.TabIndex = 14;
            this.cmdOK.Text = "&OK";
            // 
            // grpDateOptions
            // 
            this.grpDateOptions.Controls.Add(this.optDateRange);
            this.grpDateOptions.Controls.Add(this.optAllDates);
            this.grpDateOptions.Location = new System.Drawing.Point(48, 60);
            this.grpDateOptions.Name = "grpDateOptions";
            this.grpDateOptions.Size = new System.Drawing.Size(120, 80);
            this.grpDateOptions.TabIndex = 13;
            this.grpDateOptions.TabStop = false;
            this.grpDateOptions.Text = "Date Options";
            // 
            // optDateRange
            // 
            this.optDateRange.Location = new System.Drawing.Point(16, 48);
            this.optDateRange.Name = "optDateRange";
            this.optDateRange.Size = new System.Drawing.Size(88, 16);
            this.optDateRange.TabIndex = 1;
            this.optDateRange.Text = "Date Range";
            this.optDateRange.CheckedChanged += new System.EventHandler(this.optDateRange_CheckedChanged);
            // 
            // optAllDates
            // 
            this.optAllDates.Checked = true;
            this.optAllDates.Location = new System.Drawing.Point(16, 24);
            this.optAllDates.Name = "optAllDates";
            this.optAllDates.Size = new System.Drawing.Size(96, 16);
            this.optAllDates.TabIndex = 0;
            this.optAllDates.TabStop = true;
            this.optAllDates.Text = "All Dates";
            this.optAllDates.CheckedChanged += new System.EventHandler(this.optAllDates_CheckedChanged);
            // 
            // grpDateRange
            // 
            this.grpDateRange.Controls.Add(this.label2);
            this.grpDateRange.Controls.Add(this.label1);
            this.grpDateRange.Controls.Add(this.DateTo);
            this.grpDateRange.Controls.Add(this.DateFrom);
            this.grpDateRange.Location = new System.Drawing.Point(196, 60);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(160, 80);
            this.grpDateRange.TabIndex = 12;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Text = "Date Range";
            this.grpDateRange.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "To";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "From";
            // 
            // DateTo
            // 
            this.DateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateTo.Location = new System.Drawing.Point(62, 53);
            this.DateTo.Name = "DateTo";
            this.DateTo.Size = new System.Drawing.Size(88, 20);
            this.DateTo.TabIndex = 5;
            // 
            // DateFrom
            // 
            this.DateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateFrom.Location = new System.Drawing.Point(62, 20);
            this.DateFrom.Name = "DateFrom";
            this.DateFrom.Size = new System.Drawing.Size(88, 20);
            this.DateFrom.TabIndex = 4;
            // 
            // lblText
            // 
            this.lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText.Location = new System.Drawing.Point(45, 9);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(311, 48);
            this.lblText.TabIndex = 16;
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmGetDateRangeWithoutButtons
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(400, 214);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.grpDateOptions);
            this.Controls.Add(this.grpDateRange);
            this.Name = "frmGetDateRangeWithoutButtons";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Get Date Range";
            this.Load += new System.EventHandler(this.frmGetDateRangeWithoutButtons_Load);
            this.grpDateOptions.ResumeLayout(false);
            this.grpDateRange.ResumeLayout(false);
            this.grpDateRange.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private void optDateRange_CheckedChanged(object sender, System.EventArgs e)
        {
            grpDateRange.Visible = optDateRange.Checked;
        }

        /// <summary>
        /// Both radio buttons run the same assignment, so the group follows optDateRange whichever
        /// button raises CheckedChanged.
        /// </summary>
        private void optAllDates_CheckedChanged(object sender, System.EventArgs e)
        {
            grpDateRange.Visible = optDateRange.Checked;
        }

        private void frmGetDateRangeWithoutButtons_Load(object sender, EventArgs e)
        {
            DateTime CurrentDate = DateTime.Now;
            // AddMonths keeps the day where it can and clamps it otherwise, so 31 March becomes
            // the last day of February.
            DateTime tempDate = CurrentDate.AddMonths(-1);
            DateFrom.Value = tempDate;
        }
	}
}
