/*
 * Shows one class's meetings in date and start-time order. Each Add or Remove is written straight
 * to EmployeeHasClass, and the whole list is then reloaded from the database. The constructor
 * stores the class ID before loading the list, because the schedule query filters on it. Done only
 * closes the dialog, since every change is already saved.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Adds and removes the dates one class meets, each with its instructor. A meeting is an
	/// EmployeeHasClass row (EmployeeID, ClassID, ClassDate YYYYMMDD, StartTime and EndTime HHMMSS).
	/// </summary>
	public class frmAddEditClassSchedule : Form
	{
		/// <summary>
		/// The class whose meetings are listed, inserted and deleted; set once in the constructor.
		/// </summary>
		private int _ClassID;

		private Label lblClass;
		private ListView lstDates;
		private Label lblDate;
		private DateTimePicker dtpDate;
		private Label lblFrom;
		private DateTimePicker dtpStartTime;
		private Label lblTo;
		private DateTimePicker dtpEndTime;
		private Label lblInstructor;
		private ComboBox cbxInstructors;
		private CSButton btnAdd;
		private CSButton btnRemove;
		private CSButton btnDone;

		private struct EmployeeEntry
		{
			public int EmployeeID;
			public string Name;
			public override string ToString()
			{
				return Name;
			}
		}

		public frmAddEditClassSchedule(int classID)
		{
			InitializeComponent();
			_ClassID = classID;
			PopulateInstructors();
			PopulateDates();
		}

		/// <summary>The class name, shown at the top.</summary>
		public string Description
		{
			set { lblClass.Text = value; }
		}

		private void PopulateInstructors()
		{
			DataSet ds = CSUtilities.GetDataSet("instructors", "Select EmployeeID, FirstName, LastName from Employee Where Deleted = 0 order by LastName ASC, FirstName ASC");
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				EmployeeEntry entry;
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					entry.EmployeeID = Convert.ToInt32(row["EmployeeID"]);
					entry.Name = row["FirstName"].ToString() + " " + row["LastName"].ToString();
					cbxInstructors.Items.Add(entry);
				}
				// An instructor is preselected only when at least one employee row came back;
				// otherwise nothing is selected and Add refuses to insert.
				cbxInstructors.SelectedIndex = 0;
			}
		}

		private void PopulateDates()
		{
			lstDates.Items.Clear();
			// The LEFT JOIN keeps a meeting whose instructor has no Employee row; its name columns
			// come back as DBNull, which converts to empty text, so the Instructor column shows
			// blank.
			DataSet ds = CSUtilities.GetDataSet("class schedule", "SELECT EmployeeHasClass.EmployeeID, EmployeeHasClass.ClassDate, EmployeeHasClass.StartTime, EmployeeHasClass.EndTime," +
				" Employee.FirstName, Employee.LastName FROM EmployeeHasClass LEFT JOIN Employee ON EmployeeHasClass.EmployeeID = Employee.EmployeeID" +
				" WHERE EmployeeHasClass.ClassID = ? ORDER BY EmployeeHasClass.ClassDate, EmployeeHasClass.StartTime", _ClassID);
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				string[] values = new string[4];
				values[0] = CSUtilities.FormatDate(row["ClassDate"].ToString());
				values[1] = CSUtilities.FormatTime(row["StartTime"].ToString());
				values[2] = CSUtilities.FormatTime(row["EndTime"].ToString());
				values[3] = row["FirstName"].ToString() + " " + row["LastName"].ToString();
				ListViewItem item = new ListViewItem(values);
				// The stored values identify the row when it is removed.
				item.Tag = new int[] { Convert.ToInt32(row["EmployeeID"]), Convert.ToInt32(row["ClassDate"]), Convert.ToInt32(row["StartTime"]) };
				lstDates.Items.Add(item);
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (cbxInstructors.SelectedItem == null)
			{
				MessageBox.Show("You must choose an instructor");
				return;
			}
			int startTime = CSUtilities.GetTime(dtpStartTime.Value);
			int endTime = CSUtilities.GetTime(dtpEndTime.Value);
			// Both times are the stored HHMMSS numbers, so 09:00:00 to 08:30:00 compares 83000 <=
			// 90000 and is refused; an end equal to the start is refused too.
			if (endTime <= startTime)
			{
				MessageBox.Show("The end time must be greater than the start time");
				return;
			}
			CSUtilities.IssueNonQuery("INSERT INTO EmployeeHasClass (EmployeeID,ClassID,ClassDate,StartTime,EndTime) VALUES (?,?,?,?,?)",
				((EmployeeEntry)cbxInstructors.SelectedItem).EmployeeID, _ClassID, CSUtilities.GetDate(dtpDate.Value), startTime, endTime);
			PopulateDates();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (lstDates.SelectedItems.Count == 0)
			{
				MessageBox.Show("You must select a date to remove");
				return;
			}
			int[] key = (int[])lstDates.SelectedItems[0].Tag;
			// The row is matched by class, instructor, date and start time taken from the Tag; the
			// end time plays no part.
			CSUtilities.IssueNonQuery("DELETE FROM EmployeeHasClass WHERE ClassID = ? AND EmployeeID = ? AND ClassDate = ? AND StartTime = ?",
				_ClassID, key[0], key[1], key[2]);
			PopulateDates();
		}



		private void InitializeComponent()
		{
			this.lblClass = new Label();
			this.lstDates = new ListView();
			this.lblDate = new Label();
			this.dtpDate = new DateTimePicker();
			this.lblFrom = new Label();
			this.dtpStartTime = new DateTimePicker();
			this.lblTo = new Label();
			this.dtpEndTime = new DateTimePicker();
			this.lblInstructor = new Label();
			this.cbxInstructors = new ComboBox();
			this.btnAdd = new CSButton();
			this.btnRemove = new CSButton();
			this.btnDone = new CSButton();
			this.SuspendLayout();
			// 
			// lblClass
			// 
			this.lblClass.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
			this.lblClass.Location = new Point(16, 8);
			this.lblClass.Name = "lblClass";
			this.lblClass.Size = new Size(472, 24);
			this.lblClass.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lstDates
			// 
			this.lstDates.Columns.Add("Date", 90);
			this.lstDates.Columns.Add("From", 80);
			this.lstDates.Columns.Add("To", 80);
			this.lstDates.Columns.Add("Instructor", 200);
			this.lstDates.FullRowSelect = true;
			this.lstDates.GridLines = true;
			this.lstDates.HideSelection = false;
			this.lstDates.Location = new Point(16, 40);
			this.lstDates.MultiSelect = false;
			this.lstDates.Name = "lstDates";
			this.lstDates.Size = new Size(472, 200);
			this.lstDates.TabIndex = 0;
			this.lstDates.View = View.Details;
			// 
			// lblDate / dtpDate
			// 
			this.lblDate.Location = new Point(16, 256);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new Size(40, 20);
			this.lblDate.Text = "Date";
			this.lblDate.TextAlign = ContentAlignment.MiddleRight;
			this.dtpDate.Format = DateTimePickerFormat.Short;
			this.dtpDate.Location = new Point(64, 256);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new Size(104, 20);
			this.dtpDate.TabIndex = 1;
			// 
			// lblFrom / dtpStartTime / lblTo / dtpEndTime
			// 
			this.lblFrom.Location = new Point(176, 256);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new Size(40, 20);
			this.lblFrom.Text = "From";
			this.lblFrom.TextAlign = ContentAlignment.MiddleRight;
			this.dtpStartTime.Format = DateTimePickerFormat.Time;
			this.dtpStartTime.Location = new Point(224, 256);
			this.dtpStartTime.Name = "dtpStartTime";
			this.dtpStartTime.ShowUpDown = true;
			this.dtpStartTime.Size = new Size(104, 20);
			this.dtpStartTime.TabIndex = 2;
			this.lblTo.Location = new Point(336, 256);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new Size(32, 20);
			this.lblTo.Text = "To";
			this.lblTo.TextAlign = ContentAlignment.MiddleRight;
			this.dtpEndTime.Format = DateTimePickerFormat.Time;
			this.dtpEndTime.Location = new Point(376, 256);
			this.dtpEndTime.Name = "dtpEndTime";
			this.dtpEndTime.ShowUpDown = true;
			this.dtpEndTime.Size = new Size(112, 20);
			this.dtpEndTime.TabIndex = 3;
			// 
			// lblInstructor / cbxInstructors
			// 
			this.lblInstructor.Location = new Point(16, 288);
			this.lblInstructor.Name = "lblInstructor";
			this.lblInstructor.Size = new Size(80, 21);
			this.lblInstructor.Text = "Instructor";
			this.lblInstructor.TextAlign = ContentAlignment.MiddleRight;
			this.cbxInstructors.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxInstructors.Location = new Point(104, 288);
			this.cbxInstructors.Name = "cbxInstructors";
			this.cbxInstructors.Size = new Size(384, 21);
			this.cbxInstructors.TabIndex = 4;
			// 
			// btnAdd / btnRemove / btnDone
			// 
			this.btnAdd.Location = new Point(80, 324);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new Size(104, 32);
			this.btnAdd.TabIndex = 5;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			this.btnRemove.Location = new Point(200, 324);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new Size(104, 32);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
			this.btnDone.DialogResult = DialogResult.OK;
			this.btnDone.Location = new Point(320, 324);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new Size(104, 32);
			this.btnDone.TabIndex = 7;
			this.btnDone.Text = "Done";
			// 
			// frmAddEditClassSchedule
			// 
			this.CancelButton = this.btnDone;
			this.ClientSize = new Size(504, 372);
			this.Controls.Add(this.lblClass);
			this.Controls.Add(this.lstDates);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.dtpDate);
			this.Controls.Add(this.lblFrom);
			this.Controls.Add(this.dtpStartTime);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.dtpEndTime);
			this.Controls.Add(this.lblInstructor);
			this.Controls.Add(this.cbxInstructors);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnDone);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddEditClassSchedule";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Class Dates";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
