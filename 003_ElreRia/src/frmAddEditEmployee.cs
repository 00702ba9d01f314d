/*
 * Loads the group list, then fills the fields from the Employee row when editing an existing
 * employee. The name fields and the login fields are enabled separately, according to the current
 * user's rights. Save checks the names, the group, that the passwords match and that no other live
 * employee holds the user ID. It then inserts a full row for a new employee, or issues one update
 * for each part the user may change. The dialog closes with OK only when no write reports a
 * negative result.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Adds an employee (EmployeeID 0) or edits one: the name, employee number, group (an Employees
	/// row) and Active flag that the login and the employee lists read, and the user ID and password
	/// of the login. The name part needs the AddEditEmployees right, the login part SetPWDandUserID;
	/// the admin group has both.
	/// </summary>
	public class frmAddEditEmployee : System.Windows.Forms.Form
	{
		private int _EmployeeID;
		/// <summary>
		/// Decides whether the name, number, group and Active fields are enabled and whether they
		/// are written when an employee is edited.
		/// </summary>
		private bool _MayEditDetails;
		/// <summary>
		/// Decides whether the user ID and password are loaded, enabled and written when an
		/// employee is edited.
		/// </summary>
		private bool _MaySetLogin;

		private struct Group
		{
			public int groupID;
			public string name;

			public override string ToString()
			{
				return name;
			}
		}

		private System.Windows.Forms.Label lblFirstName;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.Label lblLastName;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.Label lblEmployeeNumber;
		private System.Windows.Forms.TextBox txtEmployeeNumber;
		private System.Windows.Forms.Label lblGroup;
		private System.Windows.Forms.ComboBox cbxGroups;
		private System.Windows.Forms.CheckBox chkActive;
		private System.Windows.Forms.Label lblUserID;
		private System.Windows.Forms.TextBox txtUserID;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblConfirmPassword;
		private System.Windows.Forms.TextBox txtConfirmPassword;
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmAddEditEmployee(int employeeID)
		{
			InitializeComponent();
			_EmployeeID = employeeID;
			bool admin = CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP;
			_MayEditDetails = admin || CSSecurityEmployees.GetInstance().AddEditEmployees;
			_MaySetLogin = admin || CSSecurityEmployees.GetInstance().SetPWDandUserID;

			// Rows with SecurityID 999 are left out; each entry takes its ID from the EmployeeID
			// column and its shown text from EmployeeNumber.
			DataSet ds = CSUtilities.GetDataSet("employee groups", "Select EmployeeID, EmployeeNumber from Employees Where SecurityID <> 999 order by EmployeeID");
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					Group group = new Group();
					group.groupID = (int)row["EmployeeID"];
					group.name = row["EmployeeNumber"].ToString();
					cbxGroups.Items.Add(group);
				}
			}
			if (cbxGroups.Items.Count > 0)
				cbxGroups.SelectedIndex = 0;

			if (_EmployeeID > 0)
			{
				this.Text = "Edit Employee";
				ds = CSUtilities.GetDataSet("employee", "Select * from Employee Where EmployeeID = ?", _EmployeeID);
				if (ds != null && ds.Tables[0].Rows.Count > 0)
				{
					DataRow row = ds.Tables[0].Rows[0];
					txtFirstName.Text = row["FirstName"].ToString();
					txtLastName.Text = row["LastName"].ToString();
					txtEmployeeNumber.Text = row["EmployeeNumber"].ToString();
					chkActive.Checked = Convert.ToInt32(row["Active"]) != 0;
					// When no entry matches EmployeeGroupID, the first entry selected above stays
					// chosen.
					foreach (Group group in cbxGroups.Items)
					{
						if (group.groupID == (int)row["EmployeeGroupID"])
							cbxGroups.SelectedItem = group;
					}
					// Without the login right the user ID and password boxes stay empty, so those
					// values are never shown to that user.
					if (_MaySetLogin)
					{
						txtUserID.Text = row["UserID"].ToString();
						txtPassword.Text = txtConfirmPassword.Text = row["PWD"].ToString();
					}
				}
			}
			txtFirstName.Enabled = txtLastName.Enabled = txtEmployeeNumber.Enabled = cbxGroups.Enabled = chkActive.Enabled = _MayEditDetails;
			txtUserID.Enabled = txtPassword.Enabled = txtConfirmPassword.Enabled = _MaySetLogin;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (txtFirstName.Text.Trim().Length == 0 || txtLastName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Enter the employee's first and last name");
				return;
			}
			if (cbxGroups.SelectedItem == null)
			{
				MessageBox.Show(this, "Choose the employee's group");
				return;
			}
			if (txtPassword.Text != txtConfirmPassword.Text)
			{
				MessageBox.Show(this, "The passwords do not match");
				return;
			}
			// The login finds the employee by user ID and password: two employees may not share a user ID.
			string userID = txtUserID.Text.Trim();
			if (userID.Length > 0)
			{
				// Excluding the employee's own ID lets an edit keep its user ID; a failed lookup
				// (null) stops the save with no message from this method.
				DataSet ds = CSUtilities.GetDataSet("user IDs", "Select EmployeeID from Employee Where UserID = ? AND EmployeeID <> ? AND Deleted = 0", userID, _EmployeeID);
				if (ds == null)
					return;
				if (ds.Tables[0].Rows.Count > 0)
				{
					MessageBox.Show(this, "Another employee already has the user ID " + userID);
					return;
				}
			}
			int groupID = ((Group)cbxGroups.SelectedItem).groupID;
			int active = chkActive.Checked ? 1 : 0;
			int result;
			// A new row is written with every column at once, whatever fields the two rights
			// enabled.
			if (_EmployeeID == 0)
			{
				result = CSUtilities.IssueNonQuery("INSERT INTO Employee (FirstName,LastName,EmployeeNumber,EmployeeGroupID,Active,Deleted,UserID,PWD) VALUES (?,?,?,?,?,0,?,?)",
					txtFirstName.Text.Trim(), txtLastName.Text.Trim(), txtEmployeeNumber.Text.Trim(), groupID, active, userID, txtPassword.Text);
			}
			else
			{
				result = 0;
				if (_MayEditDetails)
					result = CSUtilities.IssueNonQuery("UPDATE Employee SET FirstName = ?, LastName = ?, EmployeeNumber = ?, EmployeeGroupID = ?, Active = ? WHERE EmployeeID = ?",
						txtFirstName.Text.Trim(), txtLastName.Text.Trim(), txtEmployeeNumber.Text.Trim(), groupID, active, _EmployeeID);
				// The login update runs only if the details update did not fail; with neither
				// right, result stays 0 and the dialog still closes with OK.
				if (_MaySetLogin && result >= 0)
					result = CSUtilities.IssueNonQuery("UPDATE Employee SET UserID = ?, PWD = ? WHERE EmployeeID = ?", userID, txtPassword.Text, _EmployeeID);
			}
			if (result < 0)
				return;
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Rows are 32 pixels apart from y = 20, and row 4 is kept for chkActive. That puts User ID
		/// at 20 + 5 × 32 = 180, and each field's TabIndex equals its row number.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblFirstName = new System.Windows.Forms.Label();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.lblLastName = new System.Windows.Forms.Label();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.lblEmployeeNumber = new System.Windows.Forms.Label();
			this.txtEmployeeNumber = new System.Windows.Forms.TextBox();
			this.lblGroup = new System.Windows.Forms.Label();
			this.cbxGroups = new System.Windows.Forms.ComboBox();
			this.chkActive = new System.Windows.Forms.CheckBox();
			this.lblUserID = new System.Windows.Forms.Label();
			this.txtUserID = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblConfirmPassword = new System.Windows.Forms.Label();
			this.txtConfirmPassword = new System.Windows.Forms.TextBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// labels and fields, one row each
			// 
			System.Windows.Forms.Label[] labels = new System.Windows.Forms.Label[] {
				this.lblFirstName, this.lblLastName, this.lblEmployeeNumber, this.lblGroup, this.lblUserID, this.lblPassword, this.lblConfirmPassword };
			string[] texts = new string[] { "First Name", "Last Name", "Employee Number", "Group", "User ID", "Password", "Confirm Password" };
			int[] rows = new int[] { 0, 1, 2, 3, 5, 6, 7 };
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].Location = new System.Drawing.Point(12, 20 + rows[i] * 32);
				labels[i].Size = new System.Drawing.Size(120, 20);
				labels[i].Text = texts[i];
				labels[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			}
			System.Windows.Forms.Control[] fields = new System.Windows.Forms.Control[] {
				this.txtFirstName, this.txtLastName, this.txtEmployeeNumber, this.cbxGroups, this.txtUserID, this.txtPassword, this.txtConfirmPassword };
			string[] names = new string[] { "txtFirstName", "txtLastName", "txtEmployeeNumber", "cbxGroups", "txtUserID", "txtPassword", "txtConfirmPassword" };
			for (int i = 0; i < fields.Length; i++)
			{
				fields[i].Location = new System.Drawing.Point(140, 20 + rows[i] * 32);
				fields[i].Name = names[i];
				fields[i].Size = new System.Drawing.Size(200, 20);
				fields[i].TabIndex = rows[i];
			}
			this.cbxGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.txtPassword.PasswordChar = '*';
			this.txtConfirmPassword.PasswordChar = '*';
			// 
			// chkActive
			// 
			this.chkActive.Checked = true;
			this.chkActive.Location = new System.Drawing.Point(140, 20 + 4 * 32);
			this.chkActive.Name = "chkActive";
			this.chkActive.Size = new System.Drawing.Size(200, 20);
			this.chkActive.TabIndex = 4;
			this.chkActive.Text = "Active";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(76, 284);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 36);
			this.btnSave.TabIndex = 8;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(196, 284);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			// 
			// frmAddEditEmployee
			// 
			this.AcceptButton = this.btnSave;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(372, 336);
			this.Controls.AddRange(labels);
			this.Controls.AddRange(fields);
			this.Controls.Add(this.chkActive);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddEditEmployee";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add Employee";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
