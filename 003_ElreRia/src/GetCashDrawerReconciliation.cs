/*
 * Collects the reconciliation filters and exposes them as read-only properties. The constructor
 * presets the pickers to the whole of today and fills both lists through Fill, and btnOK_Click
 * copies the pickers and selections into the backing fields. Until that click the fields keep
 * their defaults, so a cancelled dialog reports date 0, the full-day span and all stations and
 * employees.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks what a cash drawer reconciliation covers: the day, the time span (hhmmss text, as the
	/// transactions store it), the workstation and the employee. A StationID or EmployeeID of 0
	/// means all.
	/// </summary>
	public class GetCashDrawerReconciliation : System.Windows.Forms.Form
	{
		private int _DateOfReconciliation;
		/// <summary>
		/// These defaults match the full-day span the pickers start with, and only btnOK_Click
		/// replaces them.
		/// </summary>
		private string _StartTimeSelected = "0";
		private string _EndTimeSelected = "235959";
		private int _StationID = 0;
		private int _EmployeeID = 0;
		private string _EmployeeName = "";

		public int DateOfReconciliation { get { return _DateOfReconciliation; } }
		public string StartTimeSelected { get { return _StartTimeSelected; } }
		public string EndTimeSelected { get { return _EndTimeSelected; } }
		public int StationID { get { return _StationID; } }
		public int EmployeeID { get { return _EmployeeID; } }
		public string EmployeeName { get { return _EmployeeName; } }

		private struct Entry
		{
			public int id;
			public string name;

			public override string ToString()
			{
				return name;
			}
		}

		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.Label lblStation;
		private System.Windows.Forms.ComboBox cbxStations;
		private System.Windows.Forms.Label lblEmployee;
		private System.Windows.Forms.ComboBox cbxEmployees;
		private CSButton btnOK;
		private CSButton btnCancel;

		public GetCashDrawerReconciliation()
		{
			InitializeComponent();
			dtpDate.Value = DateTime.Today;
			dtpFrom.Value = DateTime.Today;
			dtpTo.Value = DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59);
			// The current workstation is preselected. For example, with CSGlobals.StationID 3 the
			// row with StationID 3 is chosen, and if no row matches, the list stays on All
			// workstations.
			Fill(cbxStations, "All workstations", "Select StationID, Description from Stations order by StationID", "StationID", CSGlobals.StationID);
			Fill(cbxEmployees, "All employees", "Select EmployeeID, FirstName, LastName from Employee Where Deleted = 0 order by LastName, FirstName", "EmployeeID", 0);
		}

		private void Fill(ComboBox box, string all, string sql, string idColumn, long selectID)
		{
			// The All entry keeps the default id 0 and is selected first, so a failed query (null
			// DataSet) leaves a one-item list that means all. Any row whose id equals selectID
			// moves the selection to that row.
			Entry entry = new Entry();
			entry.name = all;
			box.Items.Add(entry);
			box.SelectedIndex = 0;
			DataSet ds = CSUtilities.GetDataSet("reconciliation list", sql);
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				entry = new Entry();
				entry.id = (int)row[idColumn];
				// Station rows have a Description column and show it. Employee rows show first
				// plus last name, trimmed so that a blank part leaves no stray space.
				entry.name = ds.Tables[0].Columns.Contains("Description") ? row["Description"].ToString() :
					(row["FirstName"].ToString() + " " + row["LastName"].ToString()).Trim();
				box.Items.Add(entry);
				if (entry.id == selectID)
					box.SelectedIndex = box.Items.Count - 1;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			_DateOfReconciliation = CSUtilities.GetDate(dtpDate.Value);
			_StartTimeSelected = CSUtilities.GetTime(dtpFrom.Value).ToString();
			_EndTimeSelected = CSUtilities.GetTime(dtpTo.Value).ToString();
			_StationID = ((Entry)cbxStations.SelectedItem).id;
			Entry employee = (Entry)cbxEmployees.SelectedItem;
			_EmployeeID = employee.id;
			// EmployeeName stays empty when the All entry (id 0) is chosen.
			_EmployeeName = employee.id > 0 ? employee.name : "";
		}

		private void InitializeComponent()
		{
			this.lblDate = new System.Windows.Forms.Label();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.lblFrom = new System.Windows.Forms.Label();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.lblTo = new System.Windows.Forms.Label();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.lblStation = new System.Windows.Forms.Label();
			this.cbxStations = new System.Windows.Forms.ComboBox();
			this.lblEmployee = new System.Windows.Forms.Label();
			this.cbxEmployees = new System.Windows.Forms.ComboBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(12, 16);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(100, 20);
			this.lblDate.Text = "Day";
			this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpDate
			// 
			this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDate.Location = new System.Drawing.Point(120, 16);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(120, 20);
			this.dtpDate.TabIndex = 0;
			// 
			// lblFrom
			// 
			this.lblFrom.Location = new System.Drawing.Point(12, 48);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(100, 20);
			this.lblFrom.Text = "From";
			this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpFrom
			// 
			this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpFrom.Location = new System.Drawing.Point(120, 48);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.ShowUpDown = true;
			this.dtpFrom.Size = new System.Drawing.Size(120, 20);
			this.dtpFrom.TabIndex = 1;
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(12, 80);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(100, 20);
			this.lblTo.Text = "To";
			this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpTo
			// 
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpTo.Location = new System.Drawing.Point(120, 80);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.ShowUpDown = true;
			this.dtpTo.Size = new System.Drawing.Size(120, 20);
			this.dtpTo.TabIndex = 2;
			// 
			// lblStation
			// 
			this.lblStation.Location = new System.Drawing.Point(12, 112);
			this.lblStation.Name = "lblStation";
			this.lblStation.Size = new System.Drawing.Size(100, 21);
			this.lblStation.Text = "Workstation";
			this.lblStation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbxStations
			// 
			this.cbxStations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxStations.Location = new System.Drawing.Point(120, 112);
			this.cbxStations.Name = "cbxStations";
			this.cbxStations.Size = new System.Drawing.Size(220, 21);
			this.cbxStations.TabIndex = 3;
			// 
			// lblEmployee
			// 
			this.lblEmployee.Location = new System.Drawing.Point(12, 144);
			this.lblEmployee.Name = "lblEmployee";
			this.lblEmployee.Size = new System.Drawing.Size(100, 21);
			this.lblEmployee.Text = "Employee";
			this.lblEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbxEmployees
			// 
			this.cbxEmployees.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxEmployees.Location = new System.Drawing.Point(120, 144);
			this.cbxEmployees.Name = "cbxEmployees";
			this.cbxEmployees.Size = new System.Drawing.Size(220, 21);
			this.cbxEmployees.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(66, 186);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 36);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "Run Report";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(186, 186);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			// 
			// GetCashDrawerReconciliation
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 238);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.dtpDate);
			this.Controls.Add(this.lblFrom);
			this.Controls.Add(this.dtpFrom);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.dtpTo);
			this.Controls.Add(this.lblStation);
			this.Controls.Add(this.cbxStations);
			this.Controls.Add(this.lblEmployee);
			this.Controls.Add(this.cbxEmployees);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetCashDrawerReconciliation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Cash Drawer Reconciliation";
			this.ResumeLayout(false);
		}
	}
}
