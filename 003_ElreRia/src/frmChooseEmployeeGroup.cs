/*
 * Fills the list once at construction. The three action buttons share the Choose handler, which
 * records the selected group and which button was pressed, then closes with OK. Done closes with
 * Cancel through its DialogResult and does not touch the fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Lists the employee groups (Employees rows; the system group 999 is left out) and says what
	/// the admin wants to change for the chosen one: its permissions, its employees' passwords or
	/// its name. EmployeeGroupID is the chosen group's SecurityID, and 0 after Done, which ends
	/// the caller's loop.
	/// </summary>
	public class frmChooseEmployeeGroup : System.Windows.Forms.Form
	{
		private int _EmployeeGroupID = 0;
		private bool _ChangingPermissions = false;
		private bool _ChangingPassword = false;
		private bool _ChangingGroupName = false;

		public int EmployeeGroupID { get { return _EmployeeGroupID; } }
		public bool ChangingPermissions { get { return _ChangingPermissions; } }
		public bool ChangingPassword { get { return _ChangingPassword; } }
		public bool ChangingGroupName { get { return _ChangingGroupName; } }

		/// <summary>
		/// List entry; ToString supplies the text the ListBox shows.
		/// </summary>
		private struct Group
		{
			public int securityID;
			public string name;

			public override string ToString()
			{
				return name;
			}
		}

		private System.Windows.Forms.Label lblGroups;
		private System.Windows.Forms.ListBox lstGroups;
		private CSButton btnPermissions;
		private CSButton btnPassword;
		private CSButton btnGroupName;
		private CSButton btnDone;

		public frmChooseEmployeeGroup()
		{
			InitializeComponent();
			DataSet ds = CSUtilities.GetDataSet("employee groups", "Select * from Employees Where SecurityID <> 999 order by SecurityID");
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					Group group = new Group();
					// Unboxing cast: SecurityID must come back as an int, or this throws
					// InvalidCastException.
					group.securityID = (int)row["SecurityID"];
					group.name = row["EmployeeNumber"].ToString();
					lstGroups.Items.Add(group);
				}
			}
			// Preselecting the first group lets a button work without a click in the list; with no
			// rows nothing is selected and Choose warns.
			if (lstGroups.Items.Count > 0)
				lstGroups.SelectedIndex = 0;
		}

		private void Choose(object sender, System.EventArgs e)
		{
			if (lstGroups.SelectedItem == null)
			{
				MessageBox.Show(this, "Select a group first");
				return;
			}
			_EmployeeGroupID = ((Group)lstGroups.SelectedItem).securityID;
			// Only these three buttons are wired to Choose, so exactly one flag ends up true.
			_ChangingPermissions = sender == btnPermissions;
			_ChangingPassword = sender == btnPassword;
			_ChangingGroupName = sender == btnGroupName;
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblGroups = new System.Windows.Forms.Label();
			this.lstGroups = new System.Windows.Forms.ListBox();
			this.btnPermissions = new CSButton();
			this.btnPassword = new CSButton();
			this.btnGroupName = new CSButton();
			this.btnDone = new CSButton();
			this.SuspendLayout();
			// 
			// lblGroups
			// 
			this.lblGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.lblGroups.Location = new System.Drawing.Point(12, 9);
			this.lblGroups.Name = "lblGroups";
			this.lblGroups.Size = new System.Drawing.Size(220, 24);
			this.lblGroups.Text = "Employee Groups";
			this.lblGroups.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstGroups
			// 
			this.lstGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.lstGroups.IntegralHeight = false;
			this.lstGroups.Location = new System.Drawing.Point(12, 36);
			this.lstGroups.Name = "lstGroups";
			this.lstGroups.Size = new System.Drawing.Size(220, 220);
			this.lstGroups.TabIndex = 0;
			// 
			// btnPermissions
			// 
			this.btnPermissions.Location = new System.Drawing.Point(248, 36);
			this.btnPermissions.Name = "btnPermissions";
			this.btnPermissions.Size = new System.Drawing.Size(150, 44);
			this.btnPermissions.TabIndex = 1;
			this.btnPermissions.Text = "Permissions";
			this.btnPermissions.Click += new System.EventHandler(this.Choose);
			// 
			// btnPassword
			// 
			this.btnPassword.Location = new System.Drawing.Point(248, 92);
			this.btnPassword.Name = "btnPassword";
			this.btnPassword.Size = new System.Drawing.Size(150, 44);
			this.btnPassword.TabIndex = 2;
			this.btnPassword.Text = "Change Password";
			this.btnPassword.Click += new System.EventHandler(this.Choose);
			// 
			// btnGroupName
			// 
			this.btnGroupName.Location = new System.Drawing.Point(248, 148);
			this.btnGroupName.Name = "btnGroupName";
			this.btnGroupName.Size = new System.Drawing.Size(150, 44);
			this.btnGroupName.TabIndex = 3;
			this.btnGroupName.Text = "Change Group Name";
			this.btnGroupName.Click += new System.EventHandler(this.Choose);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDone.Location = new System.Drawing.Point(248, 212);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(150, 44);
			this.btnDone.TabIndex = 4;
			this.btnDone.Text = "Done";
			// 
			// frmChooseEmployeeGroup
			// 
			this.CancelButton = this.btnDone;
			this.ClientSize = new System.Drawing.Size(412, 272);
			this.Controls.Add(this.lblGroups);
			this.Controls.Add(this.lstGroups);
			this.Controls.Add(this.btnPermissions);
			this.Controls.Add(this.btnPassword);
			this.Controls.Add(this.btnGroupName);
			this.Controls.Add(this.btnDone);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChooseEmployeeGroup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Employee Groups";
			this.ResumeLayout(false);
		}
	}
}
