/*
 * Lets the user pick a locker type, view its lockers, open the editors for types and numbers, and
 * optionally choose one locker. Picking a type stores its ID and reloads the list from
 * LockerNumber. Picking a list entry stores that locker's ID, which is exposed through
 * SelectedLockerID. The static SelectOnlyAvailableLockers switch enables the Select button when
 * the form is built, and it limits each list load to rows whose Available is not 0.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Resources;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmAddLockers.
	/// </summary>
	/// 
	public class frmAddLockers : System.Windows.Forms.Form
	{
		#region WINDOWS CONTROLS
		private System.Windows.Forms.ComboBox cbxLockerTypes;
		private System.Windows.Forms.Label lblLockerTypes;
		private CSButton btnAddEditLockerTypes;
		private CSButton btnAddLockers;
		private CSButton btnDone;
		private System.Windows.Forms.ListBox lstLockers;
		private CSButton btnSelectThisLocker;
		#endregion
		#region DATA MEMBERS
		private int m_SelectedLockerTypeID;
		/// <summary>
		/// 0 means no locker is chosen. The Select button refuses 0, and every rebuild of the type
		/// or locker list sets it back to 0.
		/// </summary>
		private int m_SelectedLockerID;
		/// <summary>
		/// Static, so one value is shared by all instances and lasts until it is set again. It must
		/// be set before construction to affect the Select button.
		/// </summary>
		private static bool m_SelectOnlyAvailableLockers;
		#endregion
		#region PROPERTIES
		public int SelectedLockerID {
			get { return this.m_SelectedLockerID;}
		}
		

		public static bool SelectOnlyAvailableLockers {
			set { m_SelectOnlyAvailableLockers = value;}
		}
		#endregion

		/// <summary>
		/// Display entries for the combo box and the list. Each ToString returns the text shown.
		/// </summary>
		private struct LockerTypeStruct
		{
			public string		lockerType;
			public int			lockerTypeID;
			public override string ToString()
			{
				return lockerType.ToString();
			}
		}
		private struct LockerNumberStruct
		{
			public string		lockerNumber;
			public int			lockerNumberID;
			public int lockerAvailable;
			public override string ToString()
			{
				return lockerNumber.ToString();
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructor / Destructor
		public frmAddLockers()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_SelectedLockerTypeID = 0;
			// When types exist, this selects the first one. That raises
			// cbxLockerTypes_SelectedIndexChanged, which stores the type ID and fills lstLockers.
			PopulateLockerTypeComboBox();
			m_SelectedLockerID = 0;
			// The Select button can be used only in available-only mode.
			btnSelectThisLocker.Enabled = m_SelectOnlyAvailableLockers;

			// Needed because some customers call lockers something else
			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
			{
				this.Text = "Add / Edit MUGS";
				this.btnAddEditLockerTypes.Text = "Add / Edit MUG Types";
				this.btnAddLockers.Text = "Add / Edit MUG Numbers";
				this.btnSelectThisLocker.Text = "Select This MUG";
				this.lblLockerTypes.Text = "Types of MUGS";
			}

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cbxLockerTypes = new System.Windows.Forms.ComboBox();
            this.lblLockerTypes = new System.Windows.Forms.Label();
            this.btnAddEditLockerTypes = new ElreRia.CSButton();
            this.btnAddLockers = new ElreRia.CSButton();
            this.btnDone = new ElreRia.CSButton();
            this.lstLockers = new System.Windows.Forms.ListBox();
            this.btnSelectThisLocker = new ElreRia.CSButton();
            this.SuspendLayout();
            // 
            // cbxLockerTypes
            // 
            this.cbxLockerTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLockerTypes.Location = new System.Drawing.Point(200, 56);
            this.cbxLockerTypes.Name = "cbxLockerTypes";
            this.cbxLockerTypes.Size = new System.Drawing.Size(278, 21);
            this.cbxLockerTypes.TabIndex = 0;
            this.cbxLockerTypes.SelectedIndexChanged += new System.EventHandler(this.cbxLockerTypes_SelectedIndexChanged);
            // 
            // lblLockerTypes
            // 
            this.lblLockerTypes.Location = new System.Drawing.Point(224, 24);
            this.lblLockerTypes.Name = "lblLockerTypes";
            this.lblLockerTypes.Size = new System.Drawing.Size(227, 19);
            this.lblLockerTypes.TabIndex = 1;
            this.lblLockerTypes.Text = "Types Of Lockers";
            this.lblLockerTypes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAddEditLockerTypes
            // 
            this.btnAddEditLockerTypes.Location = new System.Drawing.Point(240, 96);
            this.btnAddEditLockerTypes.Name = "btnAddEditLockerTypes";
            this.btnAddEditLockerTypes.Size = new System.Drawing.Size(181, 47);
            this.btnAddEditLockerTypes.TabIndex = 1;
            this.btnAddEditLockerTypes.Text = "Add/Edit Locker Types";
            this.btnAddEditLockerTypes.Click += new System.EventHandler(this.btnAddEditLockerTypes_Click);
            // 
            // btnAddLockers
            // 
            this.btnAddLockers.Location = new System.Drawing.Point(240, 168);
            this.btnAddLockers.Name = "btnAddLockers";
            this.btnAddLockers.Size = new System.Drawing.Size(181, 47);
            this.btnAddLockers.TabIndex = 2;
            this.btnAddLockers.Text = "Add/Edit Locker Numbers";
            this.btnAddLockers.Click += new System.EventHandler(this.btnAddLockers_Click);
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDone.Location = new System.Drawing.Point(240, 312);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(181, 47);
            this.btnDone.TabIndex = 4;
            this.btnDone.Text = "Done";
            // 
            // lstLockers
            // 
            this.lstLockers.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstLockers.Location = new System.Drawing.Point(0, 0);
            this.lstLockers.Name = "lstLockers";
            this.lstLockers.Size = new System.Drawing.Size(184, 394);
            this.lstLockers.TabIndex = 6;
            this.lstLockers.SelectedIndexChanged += new System.EventHandler(this.lstLockers_SelectedIndexChanged);
            // 
            // btnSelectThisLocker
            // 
            this.btnSelectThisLocker.Location = new System.Drawing.Point(240, 240);
            this.btnSelectThisLocker.Name = "btnSelectThisLocker";
            this.btnSelectThisLocker.Size = new System.Drawing.Size(181, 47);
            this.btnSelectThisLocker.TabIndex = 3;
            this.btnSelectThisLocker.Text = "Select This Locker";
            this.btnSelectThisLocker.Click += new System.EventHandler(this.btnSelectThisLocker_Click);
            // 
            // frmAddLockers
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(496, 398);
            this.ControlBox = false;
            this.Controls.Add(this.btnSelectThisLocker);
            this.Controls.Add(this.lstLockers);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnAddLockers);
            this.Controls.Add(this.btnAddEditLockerTypes);
            this.Controls.Add(this.lblLockerTypes);
            this.Controls.Add(this.cbxLockerTypes);
            this.Name = "frmAddLockers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add / Edit Lockers";
            this.ResumeLayout(false);

        }
		#endregion

		private void btnAddEditLockerTypes_Click(object sender, System.EventArgs e)
		{
			frmAddLockerType	frmAddLockerType = new frmAddLockerType();

			frmAddLockerType.ShowDialog();

			// The dialog may have added, renamed or removed types, so the combo box is rebuilt,
			// and the selection goes back to the first type.
			PopulateLockerTypeComboBox();
		}

		/******************************************************************************/
		// PopulateLockerTypeComboBox
		/******************************************************************************/
		private void PopulateLockerTypeComboBox()
		{
			string SQLString = "Select * from LockerType order by Description";

			DataSet oDataSet = CSUtilities.GetDataSet("Error 1213", SQLString);
			LockerTypeStruct newLockerType;

			// The combo box is emptied first, so when the query returns no rows no type is
			// selected and m_SelectedLockerTypeID is 0.
			cbxLockerTypes.Items.Clear();
			m_SelectedLockerTypeID = 0;
			m_SelectedLockerID = 0;
			lstLockers.Items.Clear();
			if(oDataSet!=null && oDataSet.Tables[0].Rows.Count > 0)
			{
				for(int i = 0; i < oDataSet.Tables[0].Rows.Count; i++)
				{
					newLockerType = new LockerTypeStruct();
					newLockerType.lockerType = oDataSet.Tables[0].Rows[i]["Description"].ToString();
					newLockerType.lockerTypeID = (int)oDataSet.Tables[0].Rows[i]["LockerTypeID"];
					cbxLockerTypes.Items.Add(newLockerType);
				}
				// Selecting index 0 fires the change handler, so the locker list for the first
				// type by description is loaded right away.
				cbxLockerTypes.SelectedIndex = 0;
			}
		}

		private void cbxLockerTypes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedItem is null when the combo box has been cleared.
			if(cbxLockerTypes.SelectedItem == null)
				return;

			LockerTypeStruct		aLockerType = (LockerTypeStruct) cbxLockerTypes.SelectedItem;

			m_SelectedLockerTypeID = aLockerType.lockerTypeID;
			m_SelectedLockerID = 0;	// shut off any previous selection
			PopulateLockerList();
		}

		/******************************************************************************/
		// PopulateLockerList
		/******************************************************************************/
		private void PopulateLockerList()
		{
			//  Clear the list in case other filters have been implemented.
			lstLockers.Items.Clear();

			// Get data
			StringBuilder SQLString = new StringBuilder("Select * From LockerNumber WHERE LockerTypeID = ");
			// The type ID is appended as a number. With no type chosen the query uses 0.
			SQLString.Append(m_SelectedLockerTypeID);
			// Only show lockers that are still available
			if(m_SelectOnlyAvailableLockers) {
				SQLString.Append(" AND Available <> 0");
			}
			DataSet oDataSet = CSUtilities.GetDataSet("Error 1214", SQLString.ToString());
			LockerNumberStruct newLockerNumber;

			
			if(oDataSet!=null && oDataSet.Tables[0].Rows.Count > 0)
			{
                for (int i = 0; i < oDataSet.Tables[0].Rows.Count; i++)
                {
					newLockerNumber = new LockerNumberStruct();
					// Available and LockerNumberID must both be stored as ints for these casts.
					newLockerNumber.lockerAvailable = (int)oDataSet.Tables[0].Rows[i]["Available"];
					newLockerNumber.lockerNumberID = (int)oDataSet.Tables[0].Rows[i]["LockerNumberID"];
					newLockerNumber.lockerNumber = oDataSet.Tables[0].Rows[i]["LockerNumber"].ToString();
					lstLockers.Items.Add(newLockerNumber);
				}
			}
		}

		private void btnAddLockers_Click(object sender, System.EventArgs e)
		{
			// 0 means no type is chosen, which is also the case when the table has no types.
			if(m_SelectedLockerTypeID == 0)
			{
				// Needed because some customers call lockers something else
				if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
				{
					MessageBox.Show("You Must Select a Mug Type First");
				}
				else
				{
					MessageBox.Show("You must enter a locker type first");
				}
			}
			else
			{
				// LockerTypeID is a static on frmAddLockerNumbers, so it is set before that form
				// is built. It is reset to 0 after the dialog returns so that the value does not
				// carry over.
				frmAddLockerNumbers.LockerTypeID = m_SelectedLockerTypeID;
				frmAddLockerNumbers frmLockerNumbers = new frmAddLockerNumbers();

				frmLockerNumbers.ShowDialog();
				frmAddLockerNumbers.LockerTypeID = 0;
				// The list is rebuilt with new entries, so any earlier locker choice is dropped.
				m_SelectedLockerID = 0;
				PopulateLockerList();
			}
		}

		private void btnSelectThisLocker_Click(object sender, System.EventArgs e)
		{
			// The form closes only once a locker is chosen, and that locker's ID is then left in
			// m_SelectedLockerID for SelectedLockerID.
			if(m_SelectedLockerID == 0)
			{
				// Needed because some customers call lockers something else
				if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
				{
					MessageBox.Show("You Must Select a Mug From The List");
				}
				else
				{
					MessageBox.Show("You must select a locker from the list");
				}
			}
			else
				this.Close();
		}

		private void lstLockers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lstLockers.SelectedItem == null)
				return;

			LockerNumberStruct		aLocker = (LockerNumberStruct) lstLockers.SelectedItem;

			// Stores only the row ID. Its number and availability are not kept here.
			m_SelectedLockerID = aLocker.lockerNumberID;
		}
	}
}
