/*
 * Loads and saves per-workstation settings, all keyed by CSGlobals.StationID: a description and
 * department from the Stations table, and a default startup screen string from the Settings table.
 * The constructor builds the controls and then calls InitializeForms. That method fills the
 * startup list, maps the stored screen string to a list index, reads the station row, and finally
 * fills the department list. Save & Exit maps the chosen index back to a screen string, updates
 * both tables, then disposes the form. m_DepartmentID carries the station's department from
 * loading, through the department list fill, to saving.
 */
using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace ElreRia
{
	/// <summary>
	/// Workstation settings: description, department and startup screen.
	/// </summary>
	public class frmSetStartUpScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxDescription;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxStartupScreen;
		private CSButton buttonSaveAndExit;
		private CSButton buttonDone;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxDept;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Department of this station as read from Stations. PopulateDepartmentComboBox preselects
		/// the entry with this ID, and save overwrites it with the chosen entry's ID.
		/// </summary>
		private int m_DepartmentID;

		/// <summary>
		/// List item pairing a department ID with its text; ToString makes the combo box show the
		/// description. As a struct it is boxed as a copy on each Add, so one variable can be
		/// reused for every item.
		/// </summary>
		private struct DepartmentObject 
		{
			public int departmentID;
			public string description;

			public override string ToString() 
			{
				return description;
			}
		}

		private System.Windows.Forms.Button AddDepartment;

		public frmSetStartUpScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_DepartmentID = 0;
			// Runs after InitializeComponent because it fills controls created there.
			InitializeForms();
		}

	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxStartupScreen = new System.Windows.Forms.ComboBox();
            this.buttonSaveAndExit = new ElreRia.CSButton();
            this.buttonDone = new ElreRia.CSButton();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxDept = new System.Windows.Forms.ComboBox();
            this.AddDepartment = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(56, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(208, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Description of Workstation";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(56, 40);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(208, 20);
            this.textBoxDescription.TabIndex = 1;
            this.textBoxDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(56, 167);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(208, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "Startup Screen";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStartupScreen
            // 
            this.comboBoxStartupScreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartupScreen.Location = new System.Drawing.Point(50, 199);
            this.comboBoxStartupScreen.Name = "comboBoxStartupScreen";
            this.comboBoxStartupScreen.Size = new System.Drawing.Size(212, 21);
            this.comboBoxStartupScreen.TabIndex = 3;
            // 
            // buttonSaveAndExit
            // 
            this.buttonSaveAndExit.Location = new System.Drawing.Point(36, 235);
            this.buttonSaveAndExit.Name = "buttonSaveAndExit";
            this.buttonSaveAndExit.Size = new System.Drawing.Size(112, 40);
            this.buttonSaveAndExit.TabIndex = 4;
            this.buttonSaveAndExit.Text = "&Save && Exit";
            this.buttonSaveAndExit.Click += new System.EventHandler(this.buttonSaveAndExit_Click);
            // 
            // buttonDone
            // 
            this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDone.Location = new System.Drawing.Point(172, 237);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(112, 40);
            this.buttonDone.TabIndex = 5;
            this.buttonDone.Text = "&Done";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(48, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(224, 24);
            this.label3.TabIndex = 6;
            this.label3.Text = "Department";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxDept
            // 
            this.comboBoxDept.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDept.Location = new System.Drawing.Point(60, 100);
            this.comboBoxDept.Name = "comboBoxDept";
            this.comboBoxDept.Size = new System.Drawing.Size(200, 21);
            this.comboBoxDept.TabIndex = 7;
            // 
            // AddDepartment
            // 
            this.AddDepartment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddDepartment.Location = new System.Drawing.Point(72, 129);
            this.AddDepartment.Name = "AddDepartment";
            this.AddDepartment.Size = new System.Drawing.Size(168, 29);
            this.AddDepartment.TabIndex = 0;
            this.AddDepartment.Text = "Add Department(s)";
            this.AddDepartment.Click += new System.EventHandler(this.AddDepartment_Click);
            // 
            // frmSetStartUpScreen
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(320, 294);
            this.ControlBox = false;
            this.Controls.Add(this.AddDepartment);
            this.Controls.Add(this.comboBoxDept);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.buttonSaveAndExit);
            this.Controls.Add(this.comboBoxStartupScreen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.label1);
            this.Name = "frmSetStartUpScreen";
            this.Text = "Workstation Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


		// when the form load, do the initialize
		//
		public void InitializeForms()
		{
			StringBuilder sb = new StringBuilder(124, 500);
			DataSet ds = null;
			// get the default startup screen from settings
			//
			String startupScreen = CSConstants.CheckinScreenString;
			// fill the startup screen choices
			//
			comboBoxStartupScreen.Items.Add("Checkin Screen");
			// The position of each item is the index that the if chains below and in
			// buttonSaveAndExit_Click rely on, so inserting or reordering an entry means updating
			// both chains.
			comboBoxStartupScreen.Items.Add("Members Screen");
			comboBoxStartupScreen.Items.Add("Prospects Screen");
			comboBoxStartupScreen.Items.Add("Billing Screen");
			comboBoxStartupScreen.Items.Add("Memberships Screen");
			comboBoxStartupScreen.Items.Add("Sales Screen");
			comboBoxStartupScreen.Items.Add("Inventory Screen");
			comboBoxStartupScreen.Items.Add("Letters Screen");
			comboBoxStartupScreen.Items.Add("Reports Screen");
			comboBoxStartupScreen.Items.Add("Utilities Screen");			

			
			sb.Remove(0, sb.Length);
			sb.Append("Select DefaultStartupScreen From Settings WHERE StationID = ");
			sb.Append(CSGlobals.StationID);

			// With a null result or no row, startupScreen keeps CheckinScreenString and index 0 is
			// selected.
			ds = CSUtilities.GetDataSet("settings", sb.ToString());
			if (ds != null)
			{
				if (ds.Tables[0].Rows.Count > 0)
				{
					startupScreen = ds.Tables[0].Rows[0][0].ToString();
				}
			}
			startupScreen = startupScreen.ToUpper();
			// Each branch maps a stored screen string to an item index; for example
			// MemberShipsScreenString selects 4, "Memberships Screen". Any unmatched string falls
			// through to index 1.
			if (startupScreen.CompareTo(CSConstants.CheckinScreenString) == 0)
			{
				comboBoxStartupScreen.SelectedIndex = 0;;
			}
			else if (startupScreen.CompareTo(CSConstants.MemberShipsScreenString) == 0)
			{
				comboBoxStartupScreen.SelectedIndex = 4;
			}
			else if (startupScreen.CompareTo(CSConstants.ReportsScreenString) == 0)
			{
				comboBoxStartupScreen.SelectedIndex = 8;;
			}
			else if (startupScreen.CompareTo(CSConstants.InventoryScreenString) == 0)
			{
				comboBoxStartupScreen.SelectedIndex = 5;;
			}
			else if (startupScreen.CompareTo(CSConstants.InventoryControlScreenString) == 0)
			{
				comboBoxStartupScreen.SelectedIndex = 6;
			}
			else if (startupScreen.CompareTo(CSConstants.AccountingScreenString) == 0)
			{
				comboBoxStartupScreen.SelectedIndex = 3;
			}
			else if (startupScreen.CompareTo(CSConstants.LettersScreenString) == 0)
			{
				comboBoxStartupScreen.SelectedIndex = 7;;
			}
			else if (startupScreen.CompareTo(CSConstants.ClubInfoAndUtilitiesScreenString) == 0)
			{
				comboBoxStartupScreen.SelectedIndex = 9;;
			}
            else if (startupScreen.CompareTo(CSConstants.ProspectsScreenString) == 0)
			{
				comboBoxStartupScreen.SelectedIndex = 2;;
			}
			else
			{
                // setup the combo to bring up the member screen as a default
				comboBoxStartupScreen.SelectedIndex = 1;
			}

			// get the worktion description
			//
			m_DepartmentID = 0;
			sb.Remove(0, sb.Length);
			sb.Append("SELECT * FROM Stations WHERE StationID = ");
			sb.Append(CSGlobals.StationID);

			ds = CSUtilities.GetDataSet("settings", sb.ToString());
			if (ds != null)
			{
				if (ds.Tables[0].Rows.Count > 0)
				{
					textBoxDescription.Text = ds.Tables[0].Rows[0]["Description"].ToString();
					// The direct cast needs the column to hold an int; a DBNull there throws
					// InvalidCastException.
					m_DepartmentID = (int) ds.Tables[0].Rows[0]["DepartmentID"];
				}
			}	
			
			// Called last so the list can preselect the m_DepartmentID just read.
			PopulateDepartmentComboBox();
		}

		// save the startup screen, description and department of this workstation
		//
		private void buttonSaveAndExit_Click(object sender, System.EventArgs e)
		{
			String defScreen = CSConstants.MembersScreenString;
			StringBuilder sb = new StringBuilder(124, 500);

			// The reverse of the chain in InitializeForms. An index of -1, meaning nothing
			// selected, falls to the else branch and saves MembersScreenString.
			int index = comboBoxStartupScreen.SelectedIndex;
			if (index == 0)
			{
                defScreen = CSConstants.CheckinScreenString;
            }
			else if (index == 5)
			{
				// Indexes 5 and 3 are refused when their paid flag is false. Returning here writes
				// nothing to either table and leaves the form open.
				if (CSGlobals.paidForPOS)
				{
					defScreen = CSConstants.InventoryScreenString;
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("This module is not registered, please select a different startup screen");
					return;
				}
			}
			else if (index == 6)
			{
				defScreen = CSConstants.InventoryControlScreenString;
			}
			else if (index == 1)
			{
				defScreen = CSConstants.MembersScreenString;
			}
			else if (index == 3)
			{
				if (CSGlobals.paidForInvoices)
				{
					defScreen = CSConstants.AccountingScreenString;
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("This module is not registered, please select a different startup screen");
					return;
				}
			}
			else if (index == 4)
			{
				defScreen = CSConstants.MemberShipsScreenString;
			}
			else if (index == 8)
			{
				defScreen = CSConstants.ReportsScreenString;
			}
			else if (index == 7)
			{
				defScreen = CSConstants.LettersScreenString;
			}
			else if (index == 9)
			{
				defScreen = CSConstants.ClubInfoAndUtilitiesScreenString;
			}
            else if (index == 2)
			{
				defScreen = CSConstants.ProspectsScreenString;
			}
			else
			{
				defScreen = CSConstants.MembersScreenString;
			}

			sb.Remove(0, sb.Length);
			sb.Append("UPDATE Settings SET DefaultStartupScreen = '");
			sb.Append(defScreen);
			sb.Append("' WHERE ClubID = ");
			sb.Append(CSGlobals.ClubID);
			sb.Append(" AND StationID = ");
			sb.Append(CSGlobals.StationID);
			// This update matches on ClubID and StationID, whereas the load query filters by
			// StationID only.
			CSUtilities.IssueNonQuery(sb.ToString());
			
			DepartmentObject dobj = new DepartmentObject();
			// The list always holds at least the NONE entry and PopulateDepartmentComboBox always
			// sets a selection, so this unboxes a valid item.
			dobj = (DepartmentObject) (comboBoxDept.SelectedItem);
			m_DepartmentID = dobj.departmentID;

			sb.Remove(0, sb.Length);
			sb.Append("UPDATE Stations SET Description = '");
			// Single quotes are doubled so the text stays inside its SQL literal; for example,
			// Bob's desk is written as Bob''s desk.
			sb.Append(textBoxDescription.Text.Replace("'", "''"));
			sb.Append("',DepartmentID = ");
			sb.Append(m_DepartmentID);
			sb.Append(" WHERE StationID = ");
			sb.Append(CSGlobals.StationID);

			CSUtilities.IssueNonQuery(sb.ToString());

			// done
			if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Dispose() answers a modal caller; Mono needs it said
			Dispose();
		}

		private void AddDepartment_Click(object sender, System.EventArgs e)
		{
			// Only admin-group users or users with EditDepartments rights may open the dialog;
			// anyone else gets a message and nothing changes.
			if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP
				&& !CSSecurityInventory.GetInstance().EditDepartments)
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			frmAddDepartment fadd = new frmAddDepartment();
			// ShowDialog is modal, so the refresh below runs after the dialog closes and picks up
			// new departments. The selection resets to the stored m_DepartmentID, not to an
			// unsaved pick.
			fadd.ShowDialog();

			// refresh
			PopulateDepartmentComboBox();		
		}

		/// <summary>
		/// decide what to do for the department combo box
		/// </summary>
		private void PopulateDepartmentComboBox()
		{
			
			// Clearing first lets this run again after adding departments without duplicating
			// entries.
			comboBoxDept.Items.Clear();

			StringBuilder sb = new StringBuilder(124, 500);
			int selectedAt = 0;
			sb.Append("Select * FROM Departments WHERE deleted = 0 AND ClubID = ");
			sb.Append(CSGlobals.ClubID);
			DataSet ds = CSUtilities.GetDataSet("departments", sb.ToString());

			// setup the none area here
			//
			DepartmentObject dobj = new DepartmentObject();
			dobj.departmentID = 0;
			dobj.description = "NONE";
			// Entry 0 with ID 0 means no department and is the fallback selection.
			comboBoxDept.Items.Add(dobj);

			if (ds != null)
			{
				for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
				{
					dobj.departmentID = (int) ds.Tables[0].Rows[i]["DepartmentID"];
					dobj.description = ds.Tables[0].Rows[i]["Description"].ToString();
					
					comboBoxDept.Items.Add(dobj);

					if (m_DepartmentID == dobj.departmentID)
					{
						// The +1 skips the NONE entry; for example, a match at i = 2 selects item
						// 3. With no match NONE stays selected, and with duplicate IDs the last
						// match wins.
						selectedAt = i + 1;
					}
				}		
			}
			comboBoxDept.SelectedIndex = selectedAt;
		}
	}
}
