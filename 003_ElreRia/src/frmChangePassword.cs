/*
 * Lists the employees of one security group and writes a new password for the one selected. The
 * caller must set SecurityID after construction, which fills the combo box. Save then checks that
 * an employee is selected and that both password boxes match before updating Employee.PWD.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Sets a new password for one employee of the group whose SecurityID the caller sets.
	/// </summary>
	public class frmChangePassword : System.Windows.Forms.Form
	{
		/// <summary>
		/// Combo box item: ToString supplies the displayed "Last, First" text, and employeeID is
		/// carried along for the update.
		/// </summary>
		private struct Employee
		{
			public int employeeID;
			public string name;

			public override string ToString()
			{
				return name;
			}
		}

		private System.Windows.Forms.Label lblEmployee;
		private System.Windows.Forms.ComboBox cbxEmployees;
		private System.Windows.Forms.Label lblNewPassword;
		private System.Windows.Forms.TextBox txtNewPassword;
		private System.Windows.Forms.Label lblConfirmPassword;
		private System.Windows.Forms.TextBox txtConfirmPassword;
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmChangePassword()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The group whose employees are listed.
		/// </summary>
		public int SecurityID
		{
			set
			{
				cbxEmployees.Items.Clear();
				// Joins each Employee to its group row in Employees through EmployeeGroupID and
				// keeps the undeleted employees with the given SecurityID, sorted by last name and
				// then first name.
				DataSet ds = CSUtilities.GetDataSet("group employees",
					"SELECT Employee.EmployeeID, Employee.FirstName, Employee.LastName FROM Employee INNER JOIN Employees ON Employee.EmployeeGroupID = Employees.EmployeeID " +
					"WHERE Employees.SecurityID = ? AND Employee.Deleted = 0 ORDER BY Employee.LastName, Employee.FirstName", value);
				// A failed query leaves the list empty, which Save then reports as an empty group.
				if (ds == null)
					return;
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					Employee employee = new Employee();
					employee.employeeID = (int)row["EmployeeID"];
					employee.name = row["LastName"].ToString() + ", " + row["FirstName"].ToString();
					cbxEmployees.Items.Add(employee);
				}
				if (cbxEmployees.Items.Count > 0)
					cbxEmployees.SelectedIndex = 0;
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (cbxEmployees.SelectedItem == null)
			{
				MessageBox.Show(this, "There are no employees in this group");
				return;
			}
			if (txtNewPassword.Text != txtConfirmPassword.Text)
			{
				MessageBox.Show(this, "The new passwords do not match");
				return;
			}
			// A negative result means the update failed; the form stays open and no confirmation
			// is shown.
			if (CSUtilities.IssueNonQuery("UPDATE Employee SET PWD = ? WHERE EmployeeID = ?",
				txtNewPassword.Text, ((Employee)cbxEmployees.SelectedItem).employeeID) < 0)
				return;
			MessageBox.Show(this, "The password has been changed");
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblEmployee = new System.Windows.Forms.Label();
			this.cbxEmployees = new System.Windows.Forms.ComboBox();
			this.lblNewPassword = new System.Windows.Forms.Label();
			this.txtNewPassword = new System.Windows.Forms.TextBox();
			this.lblConfirmPassword = new System.Windows.Forms.Label();
			this.txtConfirmPassword = new System.Windows.Forms.TextBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblEmployee
			// 
			this.lblEmployee.Location = new System.Drawing.Point(12, 20);
			this.lblEmployee.Name = "lblEmployee";
			this.lblEmployee.Size = new System.Drawing.Size(120, 20);
			this.lblEmployee.Text = "Employee";
			this.lblEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbxEmployees
			// 
			this.cbxEmployees.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxEmployees.Location = new System.Drawing.Point(140, 20);
			this.cbxEmployees.Name = "cbxEmployees";
			this.cbxEmployees.Size = new System.Drawing.Size(200, 21);
			this.cbxEmployees.TabIndex = 0;
			// 
			// lblNewPassword
			// 
			this.lblNewPassword.Location = new System.Drawing.Point(12, 54);
			this.lblNewPassword.Name = "lblNewPassword";
			this.lblNewPassword.Size = new System.Drawing.Size(120, 20);
			this.lblNewPassword.Text = "New Password";
			this.lblNewPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNewPassword
			// 
			this.txtNewPassword.Location = new System.Drawing.Point(140, 54);
			this.txtNewPassword.Name = "txtNewPassword";
			this.txtNewPassword.PasswordChar = '*';
			this.txtNewPassword.Size = new System.Drawing.Size(200, 20);
			this.txtNewPassword.TabIndex = 1;
			// 
			// lblConfirmPassword
			// 
			this.lblConfirmPassword.Location = new System.Drawing.Point(12, 86);
			this.lblConfirmPassword.Name = "lblConfirmPassword";
			this.lblConfirmPassword.Size = new System.Drawing.Size(120, 20);
			this.lblConfirmPassword.Text = "Confirm Password";
			this.lblConfirmPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtConfirmPassword
			// 
			this.txtConfirmPassword.Location = new System.Drawing.Point(140, 86);
			this.txtConfirmPassword.Name = "txtConfirmPassword";
			this.txtConfirmPassword.PasswordChar = '*';
			this.txtConfirmPassword.Size = new System.Drawing.Size(200, 20);
			this.txtConfirmPassword.TabIndex = 2;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(76, 128);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 36);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(196, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// frmChangePassword
			// 
			this.AcceptButton = this.btnSave;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(372, 180);
			this.Controls.Add(this.lblEmployee);
			this.Controls.Add(this.cbxEmployees);
			this.Controls.Add(this.lblNewPassword);
			this.Controls.Add(this.txtNewPassword);
			this.Controls.Add(this.lblConfirmPassword);
			this.Controls.Add(this.txtConfirmPassword);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChangePassword";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Change Password";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
