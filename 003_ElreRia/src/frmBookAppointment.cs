/*
 * Booking checks the chosen slot in a fixed order: it loads the session's Duration, builds the
 * start and end, then runs three queries, any of which can stop the booking, and finally inserts
 * the row. A null data set at any step returns silently. A failed availability test shows a
 * message, and in every failure the dialog stays open. Only a successful insert sets OK, which
 * closes the dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Books one member on an appointment session at a date and start time: a SessionScheduleAssigned
	/// row with status Scheduled, lasting the session's Duration in minutes. The time must lie in the
	/// session's weekly hours (SessionInfo), outside its exceptions (SessionScheduleException) and
	/// clear of the session's other scheduled bookings. Dates are YYYYMMDD, times HHMMSS and
	/// DayOfWeek 0 for Sunday, as frmConfigureAppointments writes them.
	/// </summary>
	public class frmBookAppointment : Form
	{
		private int _SessionID;
		private int _MemberID;

		private Label lblAppointment;
		private Label lblDate;
		private DateTimePicker dtpDate;
		private Label lblTime;
		private DateTimePicker dtpTime;
		private CSButton btnBook;
		private CSButton btnCancel;

		public frmBookAppointment(int sessionID, int memberID, string description)
		{
			InitializeComponent();
			_SessionID = sessionID;
			_MemberID = memberID;
			lblAppointment.Text = description;
		}

		private void btnBook_Click(object sender, EventArgs e)
		{
			DataSet ds = CSUtilities.GetDataSet("session", "Select Duration from Sessions Where SessionID = ?", _SessionID);
			if (ds == null || ds.Tables[0].Rows.Count == 0)
				return;
			// The date comes from dtpDate, and only the hour and minute come from dtpTime, so
			// seconds are dropped. For example, 5 March with 14:30:45 picked gives 14:30:00 on 5
			// March.
			DateTime start = dtpDate.Value.Date.AddHours(dtpTime.Value.Hour).AddMinutes(dtpTime.Value.Minute);
			int date = CSUtilities.GetDate(start);
			int startTime = CSUtilities.GetTime(start);
			// The end is the start plus Duration minutes; for example, 14:30 plus 45 gives 151500.
			int endTime = CSUtilities.GetTime(start.AddMinutes(Convert.ToInt32(ds.Tables[0].Rows[0]["Duration"])));
			int day = (int)start.DayOfWeek;

			// The whole booking must fit inside a single weekly window for that weekday: the
			// window starts at or before the booking start and ends at or after the booking end.
			ds = CSUtilities.GetDataSet("session hours", "Select StartTime from SessionInfo Where SessionID = ? AND DayOfWeek = ? AND StartTime <= ? AND EndTime >= ?",
				_SessionID, day, startTime, endTime);
			if (ds == null)
				return;
			if (ds.Tables[0].Rows.Count == 0)
			{
				MessageBox.Show(this, "This appointment is not offered at that time");
				return;
			}
			// This is an overlap test that matches an exception dated that day, or a weekly one
			// stored with ExceptionDate 0 on that weekday. For example, an exception from 120000
			// to 130000 blocks a booking from 123000 to 131500, while one ending exactly at 123000
			// does not.
			ds = CSUtilities.GetDataSet("session exceptions", "Select Description from SessionScheduleException Where SessionID = ? AND (ExceptionDate = ? OR (ExceptionDate = 0 AND DayOfWeek = ?)) AND StartTime < ? AND EndTime > ?",
				_SessionID, date, day, endTime, startTime);
			if (ds == null)
				return;
			if (ds.Tables[0].Rows.Count > 0)
			{
				MessageBox.Show(this, "This appointment is not available at that time: " + ds.Tables[0].Rows[0]["Description"].ToString());
				return;
			}
			// The same overlap test runs against this session's Scheduled bookings from any
			// member; bookings with other statuses do not block.
			ds = CSUtilities.GetDataSet("session bookings", "Select MemberID from SessionScheduleAssigned Where SessionID = ? AND SessionDate = ? AND Status = ? AND StartTime < ? AND EndTime > ?",
				_SessionID, date, (int)SessionStatus.Scheduled, endTime, startTime);
			if (ds == null)
				return;
			if (ds.Tables[0].Rows.Count > 0)
			{
				MessageBox.Show(this, "This appointment is already booked at that time");
				return;
			}
			if (CSUtilities.IssueNonQuery("INSERT INTO SessionScheduleAssigned (SessionID,MemberID,SessionDate,StartTime,EndTime,Status) VALUES (?,?,?,?,?,?)",
				_SessionID, _MemberID, date, startTime, endTime, (int)SessionStatus.Scheduled) < 0)
				return;
			MessageBox.Show(this, "The appointment has been booked for " + CSUtilities.FormatDate(date.ToString()) + " at " + CSUtilities.FormatTimeNoSeconds(startTime.ToString()));
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblAppointment = new Label();
			this.lblDate = new Label();
			this.dtpDate = new DateTimePicker();
			this.lblTime = new Label();
			this.dtpTime = new DateTimePicker();
			this.btnBook = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblAppointment
			// 
			this.lblAppointment.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
			this.lblAppointment.Location = new Point(12, 12);
			this.lblAppointment.Name = "lblAppointment";
			this.lblAppointment.Size = new Size(340, 40);
			// 
			// lblDate / dtpDate
			// 
			this.lblDate.Location = new Point(12, 64);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new Size(80, 20);
			this.lblDate.Text = "Date";
			this.lblDate.TextAlign = ContentAlignment.MiddleRight;
			this.dtpDate.Format = DateTimePickerFormat.Short;
			this.dtpDate.Location = new Point(100, 64);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new Size(120, 20);
			this.dtpDate.TabIndex = 0;
			// 
			// lblTime / dtpTime
			// 
			this.lblTime.Location = new Point(12, 96);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new Size(80, 20);
			this.lblTime.Text = "Start Time";
			this.lblTime.TextAlign = ContentAlignment.MiddleRight;
			this.dtpTime.CustomFormat = "h:mm tt";
			this.dtpTime.Format = DateTimePickerFormat.Custom;
			this.dtpTime.Location = new Point(100, 96);
			this.dtpTime.Name = "dtpTime";
			this.dtpTime.ShowUpDown = true;
			this.dtpTime.Size = new Size(120, 20);
			this.dtpTime.TabIndex = 1;
			// 
			// btnBook
			// 
			this.btnBook.Location = new Point(64, 136);
			this.btnBook.Name = "btnBook";
			this.btnBook.Size = new Size(110, 36);
			this.btnBook.TabIndex = 2;
			this.btnBook.Text = "Book";
			this.btnBook.Click += new EventHandler(this.btnBook_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(190, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(110, 36);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmBookAppointment
			// 
			this.AcceptButton = this.btnBook;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(364, 188);
			this.Controls.Add(this.lblAppointment);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.dtpDate);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.dtpTime);
			this.Controls.Add(this.btnBook);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBookAppointment";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Book Appointment";
			this.ResumeLayout(false);
		}
	}
}
