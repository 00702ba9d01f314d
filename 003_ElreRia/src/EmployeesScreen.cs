/*
 * Lists the employees that are not deleted and, for the one selected, its time clock rows, and
 * sends the ACTIONS buttons and double-clicks to the add and edit dialogs. Selecting an employee
 * stores its ID in m_EmployeeID, which the Edit Employee and clock-time buttons require and which
 * Initialize resets to 0. Each button checks the current user's employee rights or the admin group
 * before opening its dialog. Employee changes reload the whole list after an OK result; clock
 * times are written to TimeClock here and only the clock rows are reloaded.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// The Employees tab: the employees on the left, the chosen employee's time clock rows on the
	/// right, and the buttons that add or edit an employee and its user ID and password
	/// (frmAddEditEmployee), add or correct a clock time (frmAddEditClockTime) and keep the
	/// commission rates (frmAddEditCommissions).
	/// </summary>
	public class EmployeesScreen : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelEmployees;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelClockTimes;
		private System.Windows.Forms.ListView lstEmployees;
		private System.Windows.Forms.ColumnHeader colEmployee;
		private System.Windows.Forms.ColumnHeader colEmployeeNumber;
		private System.Windows.Forms.ListView lstClockTimes;
		private System.Windows.Forms.ColumnHeader colDateIn;
		private System.Windows.Forms.ColumnHeader colTimeIn;
		private System.Windows.Forms.ColumnHeader colDateOut;
		private System.Windows.Forms.ColumnHeader colTimeOut;
		private System.Windows.Forms.GroupBox grpActions;
		private CSButton btnAddEmployee;
		private CSButton btnEditEmployee;
		private CSButton btnAddClockTime;
		private CSButton btnEditClockTime;
		private CSButton btnCommissions;
		/// <summary>
		/// EmployeeID of the selected employee, or 0 when none is selected; the Edit Employee and
		/// clock-time buttons refuse to act while it is 0.
		/// </summary>
		private int m_EmployeeID = 0;
		private System.ComponentModel.Container components = null;

		public EmployeesScreen()
		{
			InitializeComponent();
			// Set after InitializeComponent because the buttons exist only once it has run.
			btnAddEmployee.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnEditEmployee.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnAddClockTime.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnEditClockTime.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnCommissions.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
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

		/// <summary>
		/// SetUpActionButton places the five action buttons in rows 0 to 4; the last one starts at
		/// 24 + 4 * 60 = 264 and ends at 314, inside the 330-pixel ACTIONS group.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelEmployees = new System.Windows.Forms.Panel();
			this.lstEmployees = new System.Windows.Forms.ListView();
			this.colEmployee = new System.Windows.Forms.ColumnHeader();
			this.colEmployeeNumber = new System.Windows.Forms.ColumnHeader();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelClockTimes = new System.Windows.Forms.Panel();
			this.lstClockTimes = new System.Windows.Forms.ListView();
			this.colDateIn = new System.Windows.Forms.ColumnHeader();
			this.colTimeIn = new System.Windows.Forms.ColumnHeader();
			this.colDateOut = new System.Windows.Forms.ColumnHeader();
			this.colTimeOut = new System.Windows.Forms.ColumnHeader();
			this.grpActions = new System.Windows.Forms.GroupBox();
			this.btnAddEmployee = new CSButton();
			this.btnEditEmployee = new CSButton();
			this.btnAddClockTime = new CSButton();
			this.btnEditClockTime = new CSButton();
			this.btnCommissions = new CSButton();
			this.panelEmployees.SuspendLayout();
			this.panelClockTimes.SuspendLayout();
			this.grpActions.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEmployees
			// 
			this.panelEmployees.Controls.Add(this.lstEmployees);
			this.panelEmployees.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelEmployees.Name = "panelEmployees";
			this.panelEmployees.Size = new System.Drawing.Size(280, 533);
			this.panelEmployees.TabIndex = 0;
			// 
			// lstEmployees
			// 
			this.lstEmployees.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colEmployee, this.colEmployeeNumber});
			this.lstEmployees.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstEmployees.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstEmployees.FullRowSelect = true;
			this.lstEmployees.HideSelection = false;
			this.lstEmployees.MultiSelect = false;
			this.lstEmployees.Name = "lstEmployees";
			this.lstEmployees.TabIndex = 0;
			this.lstEmployees.UseCompatibleStateImageBehavior = false;
			this.lstEmployees.View = System.Windows.Forms.View.Details;
			this.lstEmployees.SelectedIndexChanged += new System.EventHandler(this.lstEmployees_SelectedIndexChanged);
			this.lstEmployees.DoubleClick += new System.EventHandler(this.btnEditEmployee_Click);
			this.colEmployee.Text = "Employee";
			this.colEmployee.Width = 180;
			this.colEmployeeNumber.Text = "Number";
			this.colEmployeeNumber.Width = 80;
			// 
			// splitter1
			// 
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(6, 533);
			this.splitter1.TabStop = false;
			// 
			// panelClockTimes
			// 
			this.panelClockTimes.Controls.Add(this.grpActions);
			this.panelClockTimes.Controls.Add(this.lstClockTimes);
			this.panelClockTimes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClockTimes.Name = "panelClockTimes";
			this.panelClockTimes.TabIndex = 1;
			// 
			// lstClockTimes
			// 
			this.lstClockTimes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colDateIn, this.colTimeIn, this.colDateOut, this.colTimeOut});
			this.lstClockTimes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstClockTimes.FullRowSelect = true;
			this.lstClockTimes.HideSelection = false;
			this.lstClockTimes.Location = new System.Drawing.Point(8, 8);
			this.lstClockTimes.MultiSelect = false;
			this.lstClockTimes.Name = "lstClockTimes";
			this.lstClockTimes.Size = new System.Drawing.Size(420, 500);
			this.lstClockTimes.TabIndex = 0;
			this.lstClockTimes.UseCompatibleStateImageBehavior = false;
			this.lstClockTimes.View = System.Windows.Forms.View.Details;
			this.lstClockTimes.DoubleClick += new System.EventHandler(this.btnEditClockTime_Click);
			this.colDateIn.Text = "Date In";
			this.colDateIn.Width = 100;
			this.colTimeIn.Text = "Time In";
			this.colTimeIn.Width = 100;
			this.colDateOut.Text = "Date Out";
			this.colDateOut.Width = 100;
			this.colTimeOut.Text = "Time Out";
			this.colTimeOut.Width = 100;
			// 
			// grpActions
			// 
			this.grpActions.Controls.Add(this.btnAddEmployee);
			this.grpActions.Controls.Add(this.btnEditEmployee);
			this.grpActions.Controls.Add(this.btnAddClockTime);
			this.grpActions.Controls.Add(this.btnEditClockTime);
			this.grpActions.Controls.Add(this.btnCommissions);
			this.grpActions.Location = new System.Drawing.Point(440, 8);
			this.grpActions.Name = "grpActions";
			this.grpActions.Size = new System.Drawing.Size(192, 330);
			this.grpActions.TabStop = false;
			this.grpActions.Text = "ACTIONS";
			this.btnAddEmployee.SetUpActionButton("Add Employee", 0, new System.EventHandler(this.btnAddEmployee_Click));
			this.btnEditEmployee.SetUpActionButton("Edit Employee / User ID and Password", 1, new System.EventHandler(this.btnEditEmployee_Click));
			this.btnAddClockTime.SetUpActionButton("Add Clock Time", 2, new System.EventHandler(this.btnAddClockTime_Click));
			this.btnEditClockTime.SetUpActionButton("Edit Clock Time", 3, new System.EventHandler(this.btnEditClockTime_Click));
			this.btnCommissions.SetUpActionButton("Commissions", 4, new System.EventHandler(this.btnCommissions_Click));
			// 
			// EmployeesScreen
			// 
			this.Controls.Add(this.panelClockTimes);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panelEmployees);
			this.Name = "EmployeesScreen";
			this.Size = new System.Drawing.Size(790, 533);
			this.panelEmployees.ResumeLayout(false);
			this.panelClockTimes.ResumeLayout(false);
			this.grpActions.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Lists the employees that are not deleted; frmMain calls it once at start.
		/// </summary>
		public void Initialize()
		{
			// The clock rows and the stored ID are cleared with the list, so after any reload no
			// employee is selected and the user must pick one again.
			lstEmployees.Items.Clear();
			lstClockTimes.Items.Clear();
			m_EmployeeID = 0;
			DataSet ds = CSUtilities.GetDataSet("employees", "Select EmployeeID, FirstName, LastName, EmployeeNumber from Employee Where Deleted = 0 order by LastName ASC, FirstName ASC");
			// A null DataSet leaves both lists empty and m_EmployeeID at 0.
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				ListViewItem item = new ListViewItem(new string[] {
					row["LastName"].ToString() + ", " + row["FirstName"].ToString(), row["EmployeeNumber"].ToString() });
				// The Tag carries the EmployeeID that the selection handler reads back.
				item.Tag = (int)row["EmployeeID"];
				lstEmployees.Items.Add(item);
			}
		}

		private void lstEmployees_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// When the selection is cleared, the previous employee ID and its clock rows stay in
			// place.
			if (lstEmployees.SelectedItems.Count == 0)
				return;
			m_EmployeeID = (int)lstEmployees.SelectedItems[0].Tag;
			PopulateClockTimes();
		}

		/// <summary>
		/// The employee's TimeClock rows, newest first. Each row's Tag keeps its date and time in
		/// and out, which also find the row again when it is changed.
		/// </summary>
		private void PopulateClockTimes()
		{
			lstClockTimes.Items.Clear();
			DataSet ds = CSUtilities.GetDataSet("time clock", "Select DateIn, TimeIn, DateOut, TimeOut from TimeClock Where EmployeeID = ? order by DateIn DESC, TimeIn DESC", m_EmployeeID);
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				// The raw integer dates and times are kept for the Tag; only the displayed text is
				// formatted.
				int[] times = new int[] { Convert.ToInt32(row["DateIn"]), Convert.ToInt32(row["TimeIn"]), Convert.ToInt32(row["DateOut"]), Convert.ToInt32(row["TimeOut"]) };
				// A DateOut of 0 means no clock-out yet, so the row shows "NONE" and a blank time
				// out instead of formatting the zero.
				ListViewItem item = new ListViewItem(new string[] {
					CSUtilities.FormatDate(times[0].ToString()), CSUtilities.FormatTime(times[1].ToString()),
					times[2] == 0 ? "NONE" : CSUtilities.FormatDate(times[2].ToString()),
					times[2] == 0 ? "" : CSUtilities.FormatTime(times[3].ToString()) });
				item.Tag = times;
				lstClockTimes.Items.Add(item);
			}
		}

		private void btnAddEmployee_Click(object sender, System.EventArgs e)
		{
			// Allowed with the AddEditEmployees right or for a member of the admin group.
			if (!CSSecurityEmployees.GetInstance().AddEditEmployees && CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			// The list is reloaded only on OK, which also clears the current selection.
			if (new frmAddEditEmployee(0).ShowDialog(this) == DialogResult.OK)
				Initialize();
		}

		/// <summary>
		/// Opens the selected employee; frmAddEditEmployee lets the user change the parts his
		/// rights allow (AddEditEmployees, SetPWDandUserID).
		/// </summary>
		private void btnEditEmployee_Click(object sender, System.EventArgs e)
		{
			if (m_EmployeeID == 0)
			{
				MessageBox.Show(this, "You must select an employee from the list");
				return;
			}
			// Unlike adding, either AddEditEmployees or SetPWDandUserID alone is enough to open
			// the employee; the admin group always passes.
			if (!CSSecurityEmployees.GetInstance().AddEditEmployees && !CSSecurityEmployees.GetInstance().SetPWDandUserID
				&& CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			if (new frmAddEditEmployee(m_EmployeeID).ShowDialog(this) == DialogResult.OK)
				Initialize();
		}

		/// <summary>
		/// Shared guard for both clock-time buttons: it needs a selected employee and either the
		/// AlterClockTimes right or the admin group, and shows a message before returning false.
		/// </summary>
		private bool MayAlterClockTimes()
		{
			if (m_EmployeeID == 0)
			{
				MessageBox.Show(this, "You must select an employee from the list");
				return false;
			}
			if (CSSecurityEmployees.GetInstance().AlterClockTimes || CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP)
				return true;
			MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
			return false;
		}

		private void btnAddClockTime_Click(object sender, System.EventArgs e)
		{
			if (!MayAlterClockTimes())
				return;
			frmAddEditClockTime clockTime = new frmAddEditClockTime();
			clockTime.SetDates();
			if (clockTime.ShowDialog(this) != DialogResult.OK)
				return;
			// Hours and Minutes are written as 0, and the row takes the current station's ClubID
			// and DepartmentID.
			CSUtilities.IssueNonQuery("insert into TimeClock (EmployeeID,DateIn,TimeIn,DateOut,TimeOut,Hours,Minutes,ClubID,DepartmentID) VALUES(?,?,?,?,?,0,0,?,?)",
				m_EmployeeID, clockTime.DateOne, clockTime.TimeOne, clockTime.DateTwo, clockTime.TimeTwo, CSGlobals.ClubID, CSGlobals.DepartmentID);
			PopulateClockTimes();
		}

		private void btnEditClockTime_Click(object sender, System.EventArgs e)
		{
			if (!MayAlterClockTimes())
				return;
			if (lstClockTimes.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "You must select a clock time from the list");
				return;
			}
			// These are the values captured when the list was filled and are used below to find
			// the row again.
			int[] times = (int[])lstClockTimes.SelectedItems[0].Tag;
			frmAddEditClockTime clockTime = new frmAddEditClockTime();
			clockTime.DateOne = times[0];
			clockTime.TimeOne = times[1];
			clockTime.DateTwo = times[2];
			clockTime.TimeTwo = times[3];
			// SetDates runs after the four values are assigned so the dialog opens showing the
			// existing times.
			clockTime.SetDates();
			if (clockTime.ShowDialog(this) != DialogResult.OK)
				return;
			// The row is matched by employee plus its original DateIn and TimeIn rather than by a
			// key, so every row sharing those three values is changed.
			CSUtilities.IssueNonQuery("Update TimeClock Set DateIn = ?, TimeIn = ?, DateOut = ?, TimeOut = ? WHERE EmployeeID = ? AND DateIn = ? AND TimeIn = ?",
				clockTime.DateOne, clockTime.TimeOne, clockTime.DateTwo, clockTime.TimeTwo, m_EmployeeID, times[0], times[1]);
			// The reload refreshes the Tags; otherwise a second edit would search with the old
			// DateIn and TimeIn and match nothing.
			PopulateClockTimes();
		}

		private void btnCommissions_Click(object sender, System.EventArgs e)
		{
			// Commissions are gated by the same AddEditEmployees right as adding an employee.
			if (!CSSecurityEmployees.GetInstance().AddEditEmployees && CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			frmAddEditCommissions commissions = new frmAddEditCommissions();
			// The dialog result is ignored because nothing this screen shows depends on
			// commissions.
			commissions.ShowDialog(this);
		}
	}
}
