/*
 * Fills one list view with classes and appointment sessions, and refills it on load and after
 * every add or edit dialog closes. Each row carries its kind and ID in its Tag, which the edit and
 * book handlers read to pick the form or the booking path. Class bookings are checked here against
 * existing Registered rows and MaxCount before the insert, while appointment bookings are handed
 * to frmBookAppointment.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// The Sessions tab: the classes (Class) and appointment sessions (Sessions) that are not
	/// deleted, with the buttons that add or edit a class (frmAddEditClass) or an appointment
	/// (frmConfigureAppointments), book a member on the selected one (ClassList with status
	/// Registered, or SessionScheduleAssigned through frmBookAppointment) and open the scheduler
	/// reports (frmRptsScheduler).
	/// </summary>
	public class SchedulerScreen : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// These are the kind codes stored first in each row's Tag. btnEdit_Click opens the
		/// appointment form for any kind other than CLASS_ROW, while btnBook_Click takes the class
		/// path for any kind other than APPOINTMENT_ROW.
		/// </summary>
		private const int CLASS_ROW = 1;
		private const int APPOINTMENT_ROW = 2;

		private System.Windows.Forms.ListView lstSessions;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colKind;
		private System.Windows.Forms.ColumnHeader colLocation;
		private System.Windows.Forms.ColumnHeader colDetail;
		private System.Windows.Forms.GroupBox grpActions;
		private CSButton btnAddClass;
		private CSButton btnAddAppointment;
		private CSButton btnEdit;
		private CSButton btnBook;
		private CSButton btnReports;
		private System.ComponentModel.Container components = null;

		public SchedulerScreen()
		{
			InitializeComponent();
			// The buttons exist only after InitializeComponent, so their colours are set after
			// that call.
			btnAddClass.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnAddAppointment.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnEdit.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnBook.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnReports.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lstSessions = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colKind = new System.Windows.Forms.ColumnHeader();
			this.colLocation = new System.Windows.Forms.ColumnHeader();
			this.colDetail = new System.Windows.Forms.ColumnHeader();
			this.grpActions = new System.Windows.Forms.GroupBox();
			this.btnAddClass = new CSButton();
			this.btnAddAppointment = new CSButton();
			this.btnEdit = new CSButton();
			this.btnBook = new CSButton();
			this.btnReports = new CSButton();
			this.grpActions.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstSessions
			// 
			this.lstSessions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colName, this.colKind, this.colLocation, this.colDetail});
			this.lstSessions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstSessions.FullRowSelect = true;
			this.lstSessions.HideSelection = false;
			this.lstSessions.Location = new System.Drawing.Point(8, 8);
			this.lstSessions.MultiSelect = false;
			this.lstSessions.Name = "lstSessions";
			this.lstSessions.Size = new System.Drawing.Size(600, 600);
			this.lstSessions.TabIndex = 0;
			this.lstSessions.UseCompatibleStateImageBehavior = false;
			this.lstSessions.View = System.Windows.Forms.View.Details;
			this.lstSessions.DoubleClick += new System.EventHandler(this.btnEdit_Click);
			this.colName.Text = "Name";
			this.colName.Width = 220;
			this.colKind.Text = "Type";
			this.colKind.Width = 110;
			this.colLocation.Text = "Location";
			this.colLocation.Width = 150;
			this.colDetail.Text = "Size / Length";
			this.colDetail.Width = 110;
			// 
			// grpActions
			// 
			this.grpActions.Controls.Add(this.btnAddClass);
			this.grpActions.Controls.Add(this.btnAddAppointment);
			this.grpActions.Controls.Add(this.btnEdit);
			this.grpActions.Controls.Add(this.btnBook);
			this.grpActions.Controls.Add(this.btnReports);
			this.grpActions.Location = new System.Drawing.Point(620, 8);
			this.grpActions.Name = "grpActions";
			this.grpActions.Size = new System.Drawing.Size(192, 330);
			this.grpActions.TabStop = false;
			this.grpActions.Text = "ACTIONS";
			this.btnAddClass.SetUpActionButton("Add Class", 0, new System.EventHandler(this.btnAddClass_Click));
			this.btnAddAppointment.SetUpActionButton("Add Appointment", 1, new System.EventHandler(this.btnAddAppointment_Click));
			this.btnEdit.SetUpActionButton("Edit Selected", 2, new System.EventHandler(this.btnEdit_Click));
			this.btnBook.SetUpActionButton("Book Member", 3, new System.EventHandler(this.btnBook_Click));
			this.btnReports.SetUpActionButton("Scheduler Reports", 4, new System.EventHandler(this.btnReports_Click));
			// 
			// SchedulerScreen
			// 
			this.Controls.Add(this.grpActions);
			this.Controls.Add(this.lstSessions);
			this.Name = "SchedulerScreen";
			this.Size = new System.Drawing.Size(922, 674);
			this.Load += new System.EventHandler(this.SchedulerScreen_Load);
			this.grpActions.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void SchedulerScreen_Load(object sender, System.EventArgs e)
		{
			PopulateList();
		}

		/// <summary>
		/// Classes first, then appointments; each row's Tag holds its kind and ID.
		/// </summary>
		private void PopulateList()
		{
			// The list is cleared first because it is refilled after every dialog, and refilling
			// without clearing would add duplicate rows.
			lstSessions.Items.Clear();
			// A null DataSet skips that kind and keeps the other. The left join keeps classes with
			// no location, and their DBNull Location shows as empty text. The (int) unboxing needs
			// an Int32 ID column.
			DataSet ds = CSUtilities.GetDataSet("classes", "Select ClassID, ClassName, MaxCount, Location from Class left join Locations on Class.LocationID = Locations.LocationID WHERE Class.Deleted = 0 ORDER BY ClassName");
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
					AddRow(CLASS_ROW, (int)row["ClassID"], row["ClassName"].ToString(), "Class", row["Location"].ToString(), "Max " + row["MaxCount"].ToString());
			}
			ds = CSUtilities.GetDataSet("sessions", "Select SessionID, SessionName, Duration, Location from Sessions left join Locations on Sessions.LocationID = Locations.LocationID WHERE Sessions.Deleted = 0 ORDER BY SessionName");
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
					AddRow(APPOINTMENT_ROW, (int)row["SessionID"], row["SessionName"].ToString(), "Appointment", row["Location"].ToString(), row["Duration"].ToString() + " min");
			}
		}

		private void AddRow(int kind, int id, string name, string kindText, string location, string detail)
		{
			ListViewItem item = new ListViewItem(new string[] { name, kindText, location, detail });
			// For example, SessionID 7 gets the Tag {2, 7}, and ClassID 3 gets {1, 3}.
			item.Tag = new int[] { kind, id };
			lstSessions.Items.Add(item);
		}

		private void btnAddClass_Click(object sender, System.EventArgs e)
		{
			// The add handlers pass 0 where the edit handler passes the selected ID.
			frmAddEditClass addClass = new frmAddEditClass(0);
			addClass.ShowDialog(this);
			PopulateList();
		}

		private void btnAddAppointment_Click(object sender, System.EventArgs e)
		{
			frmConfigureAppointments appointment = new frmConfigureAppointments(0);
			appointment.ShowDialog(this);
			PopulateList();
		}

		/// <summary>
		/// Opens the selected class or appointment in its own form.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			if (lstSessions.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "You must select a class or an appointment from the list");
				return;
			}
			// The cast relies on AddRow being the only place that adds items.
			int[] row = (int[])lstSessions.SelectedItems[0].Tag;
			if (row[0] == CLASS_ROW)
				new frmAddEditClass(row[1]).ShowDialog(this);
			else
				new frmConfigureAppointments(row[1]).ShowDialog(this);
			// The list is reloaded whatever the dialog returned.
			PopulateList();
		}

		/// <summary>
		/// Books a member, picked with frmSearchDialog, on the selected class or appointment. A class
		/// takes a member once, and no more than its MaxCount (0 for no limit) at a time.
		/// </summary>
		private void btnBook_Click(object sender, System.EventArgs e)
		{
			if (lstSessions.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "You must select a class or an appointment from the list");
				return;
			}
			int[] row = (int[])lstSessions.SelectedItems[0].Tag;
			string name = lstSessions.SelectedItems[0].Text;
			frmSearchDialog search = new frmSearchDialog();
			// A cancelled search, or a MemberID of 0 or less, ends the booking without a message.
			if (search.ShowDialog(this) != DialogResult.OK || search.MemberID <= 0)
				return;
			string member = search.FirstName + " " + search.LastName;
			// Appointments skip the duplicate and capacity checks below. They pass the session ID,
			// the member ID and a caption of the form "<session> for <first> <last>".
			if (row[0] == APPOINTMENT_ROW)
			{
				new frmBookAppointment(row[1], search.MemberID, name + " for " + member).ShowDialog(this);
				return;
			}
			DataSet ds = CSUtilities.GetDataSet("class", "Select MaxCount from Class Where ClassID = ?", row[1]);
			DataSet dsList = CSUtilities.GetDataSet("class list", "Select MemberID from ClassList Where ClassID = ? AND Status = ?", row[1], (int)CSEnum.ClassListStatus.Registered);
			// If either query fails or the class row is gone, the booking ends without a message.
			if (ds == null || ds.Tables[0].Rows.Count == 0 || dsList == null)
				return;
			// Only Registered rows are compared, so a member with another status can be registered
			// again.
			foreach (DataRow registered in dsList.Tables[0].Rows)
			{
				if (Convert.ToInt32(registered["MemberID"]) == search.MemberID)
				{
					MessageBox.Show(this, member + " is already registered for " + name);
					return;
				}
			}
			int maxCount = Convert.ToInt32(ds.Tables[0].Rows[0]["MaxCount"]);
			// With MaxCount 10 and 10 registered rows, the class is reported full. With MaxCount
			// 0, the limit is never checked.
			if (maxCount > 0 && dsList.Tables[0].Rows.Count >= maxCount)
			{
				MessageBox.Show(this, name + " is full (" + maxCount.ToString() + " members)");
				return;
			}
			// A negative result means the insert failed, and the method returns without a message.
			if (CSUtilities.IssueNonQuery("INSERT INTO ClassList (ClassID,MemberID,Status) VALUES (?,?,?)",
				row[1], search.MemberID, (int)CSEnum.ClassListStatus.Registered) < 0)
				return;
			MessageBox.Show(this, member + " has been registered for " + name);
		}

		private void btnReports_Click(object sender, System.EventArgs e)
		{
			frmRptsScheduler reports = new frmRptsScheduler();
			reports.ShowDialog(this);
		}
	}
}
