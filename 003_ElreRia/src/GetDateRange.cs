/*
 * The date properties read the pickers and the All Dates option directly, so they return whatever
 * the controls hold when the caller asks. Choosing Date Range reveals the pickers. The Today and
 * Yesterday buttons fill both pickers, switch to Date Range, and the dialog closes with OK through
 * their DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for all dates or a From/To range, with Today and Yesterday buttons that set both
	/// dates to that day and close the dialog with OK. The picker values are returned even when
	/// All Dates is chosen, so callers check AllDates first. GetMemberAndDate builds on it.
	/// </summary>
	public class GetDateRange : Form
	{
		protected Label lblText;
		private GroupBox grpDateOptions;
		private RadioButton optAllDates;
		private RadioButton optDateRange;
		private GroupBox grpDateRange;
		private Label lblFrom;
		private Label lblTo;
		private DateTimePicker DateFrom;
		private DateTimePicker DateTo;
		private CSButton cmdToday;
		private CSButton cmdYesterday;
		private CSButton cmdOK;
		private CSButton cmdCancel;

		public GetDateRange()
		{
			InitializeComponent();
			// From starts one month back; To keeps today.
			DateFrom.Value = DateTime.Now.AddMonths(-1);
		}

		public DateTime FromDate
		{
			get { return DateFrom.Value; }
		}

		public DateTime ToDate
		{
			get { return DateTo.Value; }
		}

		public bool AllDates
		{
			get { return optAllDates.Checked; }
		}

		public string SetText
		{
			set { lblText.Text = value; }
		}

		/// <summary>
		/// Hides the Today and Yesterday buttons, for the dialogs that offer only a range.
		/// </summary>
		protected void HideDayButtons()
		{
			cmdToday.Visible = false;
			cmdYesterday.Visible = false;
		}

		private void optDateRange_CheckedChanged(object sender, EventArgs e)
		{
			grpDateRange.Visible = optDateRange.Checked;
		}

		private void cmdToday_Click(object sender, EventArgs e)
		{
			SetOneDay(DateTime.Now);
		}

		private void cmdYesterday_Click(object sender, EventArgs e)
		{
			SetOneDay(DateTime.Now.AddDays(-1));
		}

		/// <summary>
		/// Both pickers also take DateTime.Now's time of day. For example, Yesterday pressed at
		/// 14:30 sets From and To both to 14:30 on the day before. Checking Date Range makes
		/// AllDates false before the dialog closes.
		/// </summary>
		private void SetOneDay(DateTime day)
		{
			DateFrom.Value = day;
			DateTo.Value = day;
			optDateRange.Checked = true;
		}

		private void InitializeComponent()
		{
			this.lblText = new Label();
			this.grpDateOptions = new GroupBox();
			this.optAllDates = new RadioButton();
			this.optDateRange = new RadioButton();
			this.grpDateRange = new GroupBox();
			this.lblFrom = new Label();
			this.lblTo = new Label();
			this.DateFrom = new DateTimePicker();
			this.DateTo = new DateTimePicker();
			this.cmdToday = new CSButton();
			this.cmdYesterday = new CSButton();
			this.cmdOK = new CSButton();
			this.cmdCancel = new CSButton();
			this.grpDateOptions.SuspendLayout();
			this.grpDateRange.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblText.Location = new Point(24, 8);
			this.lblText.Name = "lblText";
			this.lblText.Size = new Size(344, 40);
			this.lblText.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// grpDateOptions
			// 
			this.grpDateOptions.Controls.Add(this.optAllDates);
			this.grpDateOptions.Controls.Add(this.optDateRange);
			this.grpDateOptions.Location = new Point(24, 56);
			this.grpDateOptions.Name = "grpDateOptions";
			this.grpDateOptions.Size = new Size(136, 80);
			this.grpDateOptions.TabIndex = 0;
			this.grpDateOptions.TabStop = false;
			this.grpDateOptions.Text = "Date Options";
			// 
			// optAllDates
			// 
			this.optAllDates.Checked = true;
			this.optAllDates.Location = new Point(16, 24);
			this.optAllDates.Name = "optAllDates";
			this.optAllDates.Size = new Size(104, 16);
			this.optAllDates.TabIndex = 0;
			this.optAllDates.TabStop = true;
			this.optAllDates.Text = "All Dates";
			// 
			// optDateRange
			// 
			this.optDateRange.Location = new Point(16, 48);
			this.optDateRange.Name = "optDateRange";
			this.optDateRange.Size = new Size(104, 16);
			this.optDateRange.TabIndex = 1;
			this.optDateRange.Text = "Date Range";
			this.optDateRange.CheckedChanged += new EventHandler(this.optDateRange_CheckedChanged);
			// 
			// grpDateRange
			// 
			this.grpDateRange.Controls.Add(this.lblFrom);
			this.grpDateRange.Controls.Add(this.DateFrom);
			this.grpDateRange.Controls.Add(this.lblTo);
			this.grpDateRange.Controls.Add(this.DateTo);
			this.grpDateRange.Location = new Point(184, 56);
			this.grpDateRange.Name = "grpDateRange";
			this.grpDateRange.Size = new Size(184, 80);
			this.grpDateRange.TabIndex = 1;
			this.grpDateRange.TabStop = false;
			this.grpDateRange.Text = "Date Range";
			this.grpDateRange.Visible = false;
			// 
			// lblFrom
			// 
			this.lblFrom.Location = new Point(8, 22);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new Size(40, 20);
			this.lblFrom.Text = "From";
			// 
			// DateFrom
			// 
			this.DateFrom.Format = DateTimePickerFormat.Short;
			this.DateFrom.Location = new Point(56, 20);
			this.DateFrom.Name = "DateFrom";
			this.DateFrom.Size = new Size(112, 20);
			this.DateFrom.TabIndex = 0;
			// 
			// lblTo
			// 
			this.lblTo.Location = new Point(8, 52);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new Size(40, 20);
			this.lblTo.Text = "To";
			// 
			// DateTo
			// 
			this.DateTo.Format = DateTimePickerFormat.Short;
			this.DateTo.Location = new Point(56, 50);
			this.DateTo.Name = "DateTo";
			this.DateTo.Size = new Size(112, 20);
			this.DateTo.TabIndex = 1;
			// 
			// cmdToday
			// 
			this.cmdToday.DialogResult = DialogResult.OK;
			this.cmdToday.Location = new Point(8, 152);
			this.cmdToday.Name = "cmdToday";
			this.cmdToday.Size = new Size(88, 40);
			this.cmdToday.TabIndex = 2;
			this.cmdToday.Text = "&Today";
			this.cmdToday.Click += new EventHandler(this.cmdToday_Click);
			// 
			// cmdYesterday
			// 
			this.cmdYesterday.DialogResult = DialogResult.OK;
			this.cmdYesterday.Location = new Point(104, 152);
			this.cmdYesterday.Name = "cmdYesterday";
			this.cmdYesterday.Size = new Size(88, 40);
			this.cmdYesterday.TabIndex = 3;
			this.cmdYesterday.Text = "&Yesterday";
			this.cmdYesterday.Click += new EventHandler(this.cmdYesterday_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = DialogResult.OK;
			this.cmdOK.Location = new Point(200, 152);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(88, 40);
			this.cmdOK.TabIndex = 4;
			this.cmdOK.Text = "&OK";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Location = new Point(296, 152);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(88, 40);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "C&ancel";
			// 
			// GetDateRange
			// 
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(392, 208);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.grpDateOptions);
			this.Controls.Add(this.grpDateRange);
			this.Controls.Add(this.cmdToday);
			this.Controls.Add(this.cmdYesterday);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetDateRange";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Get Date Range";
			this.grpDateOptions.ResumeLayout(false);
			this.grpDateRange.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
