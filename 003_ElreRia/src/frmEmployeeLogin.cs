/*
 * Looks up an active, undeleted Employee row that matches the typed number and password, then acts
 * on the reason the caller set: a TimeClock insert or close, a PWD update, or setting the sales
 * person on the shared SalesTransaction instance. The VisibleChanged handler reads the same reason
 * to show the new-password fields and retitle the dialog. ReasonForLogin must therefore be set
 * before the form is shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// An employee identifies with employee number and password. ReasonForLogin says what follows:
	/// CSConstants.EMPLOYEE_LOGIN_CLOCKIN clocks the employee in or out in TimeClock,
	/// CSConstants.EMPLOYEE_LOGIN_CHANGE_PASSWORD stores a new password, and 0 (the sales clerk
	/// sign-in) makes the employee the sales person of the current sale. A wrong number or password
	/// keeps the dialog open; OK is returned only after the action is done.
	/// </summary>
	public class frmEmployeeLogin : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays 0, the sales clerk path, if the caller never sets ReasonForLogin.
		/// </summary>
		private int _ReasonForLogin = 0;

		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblEmployeeNumber;
		private System.Windows.Forms.TextBox txtEmployeeNumber;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblNewPassword;
		private System.Windows.Forms.TextBox txtNewPassword;
		private System.Windows.Forms.Label lblConfirmPassword;
		private System.Windows.Forms.TextBox txtConfirmPassword;
		private CSButton btnOK;
		private CSButton btnCancel;

		public frmEmployeeLogin()
		{
			InitializeComponent();
		}

		public int ReasonForLogin
		{
			set { _ReasonForLogin = value; }
		}

		/// <summary>
		/// Runs on every visibility change, and the early return skips hiding. Only the two named
		/// reasons change the window title and heading, so the sales path keeps the designer's
		/// "Employee Log In".
		/// </summary>
		private void frmEmployeeLogin_VisibleChanged(object sender, System.EventArgs e)
		{
			if (!Visible)
				return;
			bool changing = _ReasonForLogin == CSConstants.EMPLOYEE_LOGIN_CHANGE_PASSWORD;
			lblNewPassword.Visible = txtNewPassword.Visible = changing;
			lblConfirmPassword.Visible = txtConfirmPassword.Visible = changing;
			if (_ReasonForLogin == CSConstants.EMPLOYEE_LOGIN_CLOCKIN)
				Text = lblText.Text = "Clock In / Out";
			else if (changing)
				Text = lblText.Text = "Change Password";
			txtEmployeeNumber.Focus();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The number is trimmed but the password is compared exactly as typed. A null DataSet
			// from a failed query is handled the same as no match.
			DataSet ds = CSUtilities.GetDataSet("employee login",
				"SELECT * FROM Employee WHERE EmployeeNumber = ? AND PWD = ? AND Active <> 0 AND Deleted = 0",
				txtEmployeeNumber.Text.Trim(), txtPassword.Text);
			if (ds == null || ds.Tables[0].Rows.Count == 0)
			{
				MessageBox.Show(this, "The employee number or password is not valid");
				txtPassword.Text = "";
				txtPassword.Focus();
				return;
			}
			int employeeID = (int)ds.Tables[0].Rows[0]["EmployeeID"];
			string name = ds.Tables[0].Rows[0]["FirstName"].ToString() + " " + ds.Tables[0].Rows[0]["LastName"].ToString();

			if (_ReasonForLogin == CSConstants.EMPLOYEE_LOGIN_CLOCKIN)
			{
				int now = CSUtilities.GetTime(DateTime.Now);
				int today = CSUtilities.GetDate(DateTime.Now);
				// An open TimeClock row (TimeOut 0) means this login clocks out; otherwise it
				// clocks in, as the check-in screen does for an employee card.
				DataSet open = CSUtilities.GetDataSet("clocked in", "SELECT * FROM TimeClock WHERE EmployeeID = ? AND TimeOut = 0", employeeID);
				if (open != null && open.Tables[0].Rows.Count > 0)
				{
					// Closes every open row for the employee, stamping today's date and the
					// current time. A negative result keeps the dialog open and shows no message.
					if (CSUtilities.IssueNonQuery("UPDATE TimeClock SET DateOut = ?, TimeOut = ? WHERE EmployeeID = ? AND TimeOut = 0", today, now, employeeID) < 0)
						return;
					MessageBox.Show(this, name + " has been clocked out");
				}
				else
				{
					// DateOut and TimeOut of 0 mark the new row open, so the lookup above finds it
					// at this employee's next login.
					if (CSUtilities.IssueNonQuery("INSERT INTO TimeClock (EmployeeID,DateIn,TimeIn,DateOut,TimeOut,Hours,Minutes,ClubID,DepartmentID) VALUES (?,?,?,0,0,0,0,?,?)",
						employeeID, today, now, CSGlobals.ClubID, CSGlobals.DepartmentID) < 0)
						return;
					MessageBox.Show(this, name + " has been clocked in");
				}
			}
			else if (_ReasonForLogin == CSConstants.EMPLOYEE_LOGIN_CHANGE_PASSWORD)
			{
				// A mismatch returns before any write. Two empty boxes match, and nothing here
				// rejects an empty new password.
				if (txtNewPassword.Text != txtConfirmPassword.Text)
				{
					MessageBox.Show(this, "The new passwords do not match");
					return;
				}
				if (CSUtilities.IssueNonQuery("UPDATE Employee SET PWD = ? WHERE EmployeeID = ?", txtNewPassword.Text, employeeID) < 0)
					return;
				MessageBox.Show(this, "The password has been changed");
			}
			else
			{
				SalesTransaction.GetInstance().SalesPersonID = employeeID;
			}
			// Reached only after the chosen action succeeded, because each failed write returned
			// earlier.
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblText = new System.Windows.Forms.Label();
			this.lblEmployeeNumber = new System.Windows.Forms.Label();
			this.txtEmployeeNumber = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblNewPassword = new System.Windows.Forms.Label();
			this.txtNewPassword = new System.Windows.Forms.TextBox();
			this.lblConfirmPassword = new System.Windows.Forms.Label();
			this.txtConfirmPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.lblText.Location = new System.Drawing.Point(12, 12);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(336, 28);
			this.lblText.Text = "Employee Log In";
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblEmployeeNumber
			// 
			this.lblEmployeeNumber.Location = new System.Drawing.Point(12, 52);
			this.lblEmployeeNumber.Name = "lblEmployeeNumber";
			this.lblEmployeeNumber.Size = new System.Drawing.Size(120, 20);
			this.lblEmployeeNumber.Text = "Employee Number";
			this.lblEmployeeNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtEmployeeNumber
			// 
			this.txtEmployeeNumber.Location = new System.Drawing.Point(140, 52);
			this.txtEmployeeNumber.Name = "txtEmployeeNumber";
			this.txtEmployeeNumber.Size = new System.Drawing.Size(180, 20);
			this.txtEmployeeNumber.TabIndex = 0;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 82);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(120, 20);
			this.lblPassword.Text = "Password";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(140, 82);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(180, 20);
			this.txtPassword.TabIndex = 1;
			// 
			// lblNewPassword
			// 
			this.lblNewPassword.Location = new System.Drawing.Point(12, 112);
			this.lblNewPassword.Name = "lblNewPassword";
			this.lblNewPassword.Size = new System.Drawing.Size(120, 20);
			this.lblNewPassword.Text = "New Password";
			this.lblNewPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNewPassword
			// 
			this.txtNewPassword.Location = new System.Drawing.Point(140, 112);
			this.txtNewPassword.Name = "txtNewPassword";
			this.txtNewPassword.PasswordChar = '*';
			this.txtNewPassword.Size = new System.Drawing.Size(180, 20);
			this.txtNewPassword.TabIndex = 2;
			// 
			// lblConfirmPassword
			// 
			this.lblConfirmPassword.Location = new System.Drawing.Point(12, 142);
			this.lblConfirmPassword.Name = "lblConfirmPassword";
			this.lblConfirmPassword.Size = new System.Drawing.Size(120, 20);
			this.lblConfirmPassword.Text = "Confirm Password";
			this.lblConfirmPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtConfirmPassword
			// 
			this.txtConfirmPassword.Location = new System.Drawing.Point(140, 142);
			this.txtConfirmPassword.Name = "txtConfirmPassword";
			this.txtConfirmPassword.PasswordChar = '*';
			this.txtConfirmPassword.Size = new System.Drawing.Size(180, 20);
			this.txtConfirmPassword.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(66, 180);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 36);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(194, 180);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// frmEmployeeLogin
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 232);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblEmployeeNumber);
			this.Controls.Add(this.txtEmployeeNumber);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblNewPassword);
			this.Controls.Add(this.txtNewPassword);
			this.Controls.Add(this.lblConfirmPassword);
			this.Controls.Add(this.txtConfirmPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEmployeeLogin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Employee Log In";
			this.TopMost = true;
			this.VisibleChanged += new System.EventHandler(this.frmEmployeeLogin_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
