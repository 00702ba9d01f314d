/*
 * Shows one session's dated exceptions in date and time order and lets the user add or remove
 * them. The session ID given to the constructor scopes every query. Each add or remove is followed
 * by a full reload of the list. A removal finds its rows by SessionID, ExceptionDate, StartTime
 * and EndTime, the values kept in each list item's Tag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Adds and removes the dated exceptions of one session: times on a given day when it can not
	/// be booked (SessionScheduleException rows with an ExceptionDate). The weekly "Not Available"
	/// rows with ExceptionDate 0 belong to the session's own settings and are not shown. Dates are
	/// YYYYMMDD, times HHMMSS and DayOfWeek 0 for Sunday, as frmConfigureAppointments writes them.
	/// </summary>
	public class frmAddEditScheduleExceptions : Form
	{
		private int _SessionID;

		private ListView lstExceptions;
		private Label lblDate;
		private DateTimePicker dtpDate;
		private Label lblFrom;
		private DateTimePicker dtpStartTime;
		private Label lblTo;
		private DateTimePicker dtpEndTime;
		private Label lblDescription;
		private TextBox txtDescription;
		private CSButton btnAdd;
		private CSButton btnRemove;
		private CSButton btnDone;

		public frmAddEditScheduleExceptions(int sessionID)
		{
			InitializeComponent();
			// The ID must be stored before PopulateExceptions runs, because its query filters on
			// _SessionID.
			_SessionID = sessionID;
			PopulateExceptions();
		}

		private void PopulateExceptions()
		{
			lstExceptions.Items.Clear();
			DataSet ds = CSUtilities.GetDataSet("schedule exceptions", "SELECT ExceptionDate, StartTime, EndTime, Description FROM SessionScheduleException" +
				" WHERE SessionID = ? AND ExceptionDate <> 0 ORDER BY ExceptionDate, StartTime", _SessionID);
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				string[] values = new string[4];
				values[0] = CSUtilities.FormatDate(row["ExceptionDate"].ToString());
				values[1] = CSUtilities.FormatTime(row["StartTime"].ToString());
				values[2] = CSUtilities.FormatTime(row["EndTime"].ToString());
				values[3] = row["Description"].ToString();
				ListViewItem item = new ListViewItem(values);
				// The stored values identify the row when it is removed.
				item.Tag = new int[] { Convert.ToInt32(row["ExceptionDate"]), Convert.ToInt32(row["StartTime"]), Convert.ToInt32(row["EndTime"]) };
				lstExceptions.Items.Add(item);
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			int startTime = CSUtilities.GetTime(dtpStartTime.Value);
			int endTime = CSUtilities.GetTime(dtpEndTime.Value);
			// Times compare as HHMMSS numbers: 9:30 to 9:00 gives end 90000 and start 93000, so it
			// is refused, and equal times are refused too.
			if (endTime <= startTime)
			{
				MessageBox.Show("The end time must be greater than the start time");
				return;
			}
			string description = txtDescription.Text.Trim();
			if (description.Length == 0)
				description = "Not Available";
			CSUtilities.IssueNonQuery("INSERT INTO SessionScheduleException (SessionID,ExceptionDate,DayOfWeek,StartTime,EndTime,Description) VALUES (?,?,?,?,?,?)",
				_SessionID, CSUtilities.GetDate(dtpDate.Value), (int)dtpDate.Value.DayOfWeek, startTime, endTime, description);
			PopulateExceptions();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (lstExceptions.SelectedItems.Count == 0)
			{
				MessageBox.Show("You must select an exception to remove");
				return;
			}
			// MultiSelect is off, so the first selected item is the only one. If two exceptions of
			// this session share date, start and end, this delete removes both.
			int[] key = (int[])lstExceptions.SelectedItems[0].Tag;
			CSUtilities.IssueNonQuery("DELETE FROM SessionScheduleException WHERE SessionID = ? AND ExceptionDate = ? AND StartTime = ? AND EndTime = ?",
				_SessionID, key[0], key[1], key[2]);
			PopulateExceptions();
		}



		private void InitializeComponent()
		{
			this.lstExceptions = new ListView();
			this.lblDate = new Label();
			this.dtpDate = new DateTimePicker();
			this.lblFrom = new Label();
			this.dtpStartTime = new DateTimePicker();
			this.lblTo = new Label();
			this.dtpEndTime = new DateTimePicker();
			this.lblDescription = new Label();
			this.txtDescription = new TextBox();
			this.btnAdd = new CSButton();
			this.btnRemove = new CSButton();
			this.btnDone = new CSButton();
			this.SuspendLayout();
			// 
			// lstExceptions
			// 
			this.lstExceptions.Columns.Add("Date", 90);
			this.lstExceptions.Columns.Add("From", 80);
			this.lstExceptions.Columns.Add("To", 80);
			this.lstExceptions.Columns.Add("Description", 200);
			this.lstExceptions.FullRowSelect = true;
			this.lstExceptions.GridLines = true;
			this.lstExceptions.HideSelection = false;
			this.lstExceptions.Location = new Point(16, 16);
			this.lstExceptions.MultiSelect = false;
			this.lstExceptions.Name = "lstExceptions";
			this.lstExceptions.Size = new Size(472, 200);
			this.lstExceptions.TabIndex = 0;
			this.lstExceptions.View = View.Details;
			// 
			// lblDate / dtpDate
			// 
			this.lblDate.Location = new Point(16, 232);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new Size(40, 20);
			this.lblDate.Text = "Date";
			this.lblDate.TextAlign = ContentAlignment.MiddleRight;
			this.dtpDate.Format = DateTimePickerFormat.Short;
			this.dtpDate.Location = new Point(64, 232);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new Size(104, 20);
			this.dtpDate.TabIndex = 1;
			// 
			// lblFrom / dtpStartTime / lblTo / dtpEndTime
			// 
			this.lblFrom.Location = new Point(176, 232);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new Size(40, 20);
			this.lblFrom.Text = "From";
			this.lblFrom.TextAlign = ContentAlignment.MiddleRight;
			this.dtpStartTime.Format = DateTimePickerFormat.Time;
			this.dtpStartTime.Location = new Point(224, 232);
			this.dtpStartTime.Name = "dtpStartTime";
			this.dtpStartTime.ShowUpDown = true;
			this.dtpStartTime.Size = new Size(104, 20);
			this.dtpStartTime.TabIndex = 2;
			this.lblTo.Location = new Point(336, 232);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new Size(32, 20);
			this.lblTo.Text = "To";
			this.lblTo.TextAlign = ContentAlignment.MiddleRight;
			this.dtpEndTime.Format = DateTimePickerFormat.Time;
			this.dtpEndTime.Location = new Point(376, 232);
			this.dtpEndTime.Name = "dtpEndTime";
			this.dtpEndTime.ShowUpDown = true;
			this.dtpEndTime.Size = new Size(112, 20);
			this.dtpEndTime.TabIndex = 3;
			// 
			// lblDescription / txtDescription
			// 
			this.lblDescription.Location = new Point(16, 264);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new Size(80, 20);
			this.lblDescription.Text = "Description";
			this.lblDescription.TextAlign = ContentAlignment.MiddleRight;
			this.txtDescription.Location = new Point(104, 264);
			this.txtDescription.MaxLength = 50;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new Size(384, 20);
			this.txtDescription.TabIndex = 4;
			// 
			// btnAdd / btnRemove / btnDone
			// 
			this.btnAdd.Location = new Point(80, 300);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new Size(104, 32);
			this.btnAdd.TabIndex = 5;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			this.btnRemove.Location = new Point(200, 300);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new Size(104, 32);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
			this.btnDone.DialogResult = DialogResult.OK;
			this.btnDone.Location = new Point(320, 300);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new Size(104, 32);
			this.btnDone.TabIndex = 7;
			this.btnDone.Text = "Done";
			// 
			// frmAddEditScheduleExceptions
			// 
			this.CancelButton = this.btnDone;
			this.ClientSize = new Size(504, 348);
			this.Controls.Add(this.lstExceptions);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.dtpDate);
			this.Controls.Add(this.lblFrom);
			this.Controls.Add(this.dtpStartTime);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.dtpEndTime);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnDone);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddEditScheduleExceptions";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Schedule Exceptions";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
