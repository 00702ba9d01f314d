/*
 * Maintains the LockerType table through a modal form. The left list holds one LockerStruct per
 * row, and picking one stores its ID and description and reloads the editing controls from the
 * database. Add and Edit each switch on a mode flag and relabel themselves Cancel. Save then runs
 * an INSERT when m_IsAdding is set and an UPDATE otherwise, clears both flags and reloads the
 * list. Remove deletes a type and its LockerNumber rows only when none of that type's lockers has
 * Available = 0. The editing controls and Save stay disabled until Add or Edit enables them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Globalization;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmAddLockerTypes.
	/// </summary>
	public class frmAddLockerType : System.Windows.Forms.Form
	{
		#region WINDOWS CONTROLS

		private CSButton buttonSave;
		private CSButton buttonEdit;
		private CSButton buttonDone;
		private System.Windows.Forms.Label lblTypeOfLocker;
		private System.Windows.Forms.TextBox txtLockerType;
		private CSButton buttonAdd;
		private System.Windows.Forms.ListBox listBoxLockers;
		private System.Windows.Forms.Label lblCost;
		private System.Windows.Forms.TextBox txtCost;
		private System.Windows.Forms.Label lblDuration;
		private System.Windows.Forms.ComboBox cbxDurationMultiplier;
		private System.Windows.Forms.ComboBox cbxDuration;
		private System.Windows.Forms.CheckBox cbxExpiresWithMembership;
		private System.Windows.Forms.Label lblOR;
		#endregion
		#region DATA MEMBERS
		/// <summary>
		/// ID of the type last picked in the list, with 0 meaning none. Edit and Remove refuse to
		/// act on 0, and the UPDATE in SaveChanges uses this value as its key.
		/// </summary>
		private int m_SelectedLockerTypeID;
		private string m_SelectedLockerDescription;
		/// <summary>
		/// Add disables Edit and Edit disables Add, so only one of the two modes is entered at a
		/// time. SaveChanges reads only m_IsAdding: true means INSERT, and anything else means
		/// UPDATE.
		/// </summary>
		private bool m_IsAdding;
		private bool m_IsEditing;
		/// <summary>
		/// Kept equal to the check box by cbxExpiresWithMembership_CheckedChanged. When true,
		/// SaveChanges writes Duration 0, DurationMultiplier 0 and ExpiresWithMembership 1, and it
		/// ignores both combo boxes.
		/// </summary>
		private bool m_bExpiresWithMembership;
		#endregion
		private CSButton btnRemove;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// List entry that pairs a description with its row ID. ToString returns the description,
		/// so that is what the ListBox displays.
		/// </summary>
		private struct LockerStruct
		{
			public string		lockerType;
			public int			lockerTypeID;
			public override string ToString()
			{
				return lockerType.ToString();
			}
		}

		#region Constructor / Destructor
		public frmAddLockerType()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_SelectedLockerTypeID = 0;
			m_SelectedLockerDescription = "";
			// Adding items does not select one, so PopulateControls does not run here. It runs
			// only once the user picks an entry.
			PopulateLockerList();
			PopulateDurationComboBoxes();
			m_IsAdding = false;
			m_IsEditing = false;
			m_bExpiresWithMembership = false;
			EnableControls(false);

			// For this customer constant, the captions are changed once at construction. The
			// handlers below swap button texts again as the mode changes.
			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
			{
				this.Text = "Add / Edit MUG Types";
				this.lblTypeOfLocker.Text = "Type of MUG";
				this.buttonEdit.Text = "Edit MUG Type";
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
            this.buttonSave = new ElreRia.CSButton();
            this.buttonEdit = new ElreRia.CSButton();
            this.buttonDone = new ElreRia.CSButton();
            this.lblTypeOfLocker = new System.Windows.Forms.Label();
            this.txtLockerType = new System.Windows.Forms.TextBox();
            this.buttonAdd = new ElreRia.CSButton();
            this.listBoxLockers = new System.Windows.Forms.ListBox();
            this.lblCost = new System.Windows.Forms.Label();
            this.txtCost = new System.Windows.Forms.TextBox();
            this.lblDuration = new System.Windows.Forms.Label();
            this.cbxDurationMultiplier = new System.Windows.Forms.ComboBox();
            this.cbxDuration = new System.Windows.Forms.ComboBox();
            this.cbxExpiresWithMembership = new System.Windows.Forms.CheckBox();
            this.lblOR = new System.Windows.Forms.Label();
            this.btnRemove = new ElreRia.CSButton();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(368, 175);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(120, 46);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(368, 119);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(120, 46);
            this.buttonEdit.TabIndex = 9;
            this.buttonEdit.Text = "Edit Locker Type";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDone
            // 
            this.buttonDone.Location = new System.Drawing.Point(368, 280);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(120, 46);
            this.buttonDone.TabIndex = 12;
            this.buttonDone.Text = "Done";
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // lblTypeOfLocker
            // 
            this.lblTypeOfLocker.Location = new System.Drawing.Point(368, 5);
            this.lblTypeOfLocker.Name = "lblTypeOfLocker";
            this.lblTypeOfLocker.Size = new System.Drawing.Size(120, 25);
            this.lblTypeOfLocker.TabIndex = 11;
            this.lblTypeOfLocker.Text = "Type Of Locker";
            this.lblTypeOfLocker.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtLockerType
            // 
            this.txtLockerType.Location = new System.Drawing.Point(368, 32);
            this.txtLockerType.Name = "txtLockerType";
            this.txtLockerType.Size = new System.Drawing.Size(120, 20);
            this.txtLockerType.TabIndex = 7;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(368, 63);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(120, 46);
            this.buttonAdd.TabIndex = 8;
            this.buttonAdd.Text = "Add New";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listBoxLockers
            // 
            this.listBoxLockers.Dock = System.Windows.Forms.DockStyle.Left;
            this.listBoxLockers.Location = new System.Drawing.Point(0, 0);
            this.listBoxLockers.Name = "listBoxLockers";
            this.listBoxLockers.Size = new System.Drawing.Size(176, 329);
            this.listBoxLockers.TabIndex = 6;
            this.listBoxLockers.SelectedIndexChanged += new System.EventHandler(this.listBoxLockers_SelectedIndexChanged);
            // 
            // lblCost
            // 
            this.lblCost.Location = new System.Drawing.Point(224, 32);
            this.lblCost.Name = "lblCost";
            this.lblCost.Size = new System.Drawing.Size(80, 16);
            this.lblCost.TabIndex = 13;
            this.lblCost.Text = "Cost";
            this.lblCost.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCost
            // 
            this.txtCost.Location = new System.Drawing.Point(216, 56);
            this.txtCost.Name = "txtCost";
            this.txtCost.Size = new System.Drawing.Size(88, 20);
            this.txtCost.TabIndex = 14;
            this.txtCost.Text = "0";
            this.txtCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCost.LostFocus += new System.EventHandler(this.txtCost_LostFocus);
            // 
            // lblDuration
            // 
            this.lblDuration.Location = new System.Drawing.Point(200, 96);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(128, 24);
            this.lblDuration.TabIndex = 15;
            this.lblDuration.Text = "Duration";
            this.lblDuration.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxDurationMultiplier
            // 
            this.cbxDurationMultiplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDurationMultiplier.Location = new System.Drawing.Point(192, 128);
            this.cbxDurationMultiplier.Name = "cbxDurationMultiplier";
            this.cbxDurationMultiplier.Size = new System.Drawing.Size(56, 21);
            this.cbxDurationMultiplier.TabIndex = 16;
            // 
            // cbxDuration
            // 
            this.cbxDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDuration.Location = new System.Drawing.Point(264, 128);
            this.cbxDuration.Name = "cbxDuration";
            this.cbxDuration.Size = new System.Drawing.Size(88, 21);
            this.cbxDuration.TabIndex = 17;
            // 
            // cbxExpiresWithMembership
            // 
            this.cbxExpiresWithMembership.Location = new System.Drawing.Point(200, 200);
            this.cbxExpiresWithMembership.Name = "cbxExpiresWithMembership";
            this.cbxExpiresWithMembership.Size = new System.Drawing.Size(144, 40);
            this.cbxExpiresWithMembership.TabIndex = 18;
            this.cbxExpiresWithMembership.Text = "Expires With Membership";
            this.cbxExpiresWithMembership.CheckedChanged += new System.EventHandler(this.cbxExpiresWithMembership_CheckedChanged);
            // 
            // lblOR
            // 
            this.lblOR.Location = new System.Drawing.Point(240, 168);
            this.lblOR.Name = "lblOR";
            this.lblOR.Size = new System.Drawing.Size(56, 24);
            this.lblOR.TabIndex = 19;
            this.lblOR.Text = "OR";
            this.lblOR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(368, 228);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(120, 46);
            this.btnRemove.TabIndex = 20;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // frmAddLockerType
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(504, 336);
            this.ControlBox = false;
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lblOR);
            this.Controls.Add(this.cbxExpiresWithMembership);
            this.Controls.Add(this.cbxDuration);
            this.Controls.Add(this.cbxDurationMultiplier);
            this.Controls.Add(this.lblDuration);
            this.Controls.Add(this.txtCost);
            this.Controls.Add(this.lblCost);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.lblTypeOfLocker);
            this.Controls.Add(this.txtLockerType);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.listBoxLockers);
            this.Name = "frmAddLockerType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add / Edit Locker Type";
            this.Load += new System.EventHandler(this.frmAddLockerType_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Populates the Locker list.
		/// </summary>
		private void PopulateLockerList()
		{
			// Clearing first lets the method be called again after Save and Remove without listing
			// any entry twice.
			if(listBoxLockers.Items.Count != 0)
				listBoxLockers.Items.Clear();

			string SQLString = "SELECT * FROM LockerType ORDER BY Description";

			DataSet oDataSet = CSUtilities.GetDataSet("PopulateLockersList", SQLString);
			// A null DataSet or an empty table leaves the list empty. Both casts below need
			// LockerTypeID to be stored as an int.
			if(oDataSet!=null && oDataSet.Tables[0].Rows.Count > 0)
			{
				for(int i = 0; i < oDataSet.Tables[0].Rows.Count; i++)
				{
					string locker = oDataSet.Tables[0].Rows[i]["Description"].ToString();
					LockerStruct newLocker = new LockerStruct();
					newLocker.lockerType = locker;
					newLocker.lockerTypeID = (int)oDataSet.Tables[0].Rows[i]["LockerTypeID"];
					listBoxLockers.Items.Add(newLocker);
				}
			}
		}

		/// <summary>
		/// Populates the Duration Comboboxes.
		/// </summary>
		private void PopulateDurationComboBoxes()
		{
			// Both boxes are cleared so that Remove can call this again, which also drops their
			// current selections.
			cbxDuration.Items.Clear();
			cbxDurationMultiplier.Items.Clear();

			// The position of each entry is the value that Save stores in Duration and that
			// PopulateControls restores as SelectedIndex, so the order must stay fixed. For
			// example, "Week(s)" is stored as 2, and index 0 ("NONE") is rejected on save.
			cbxDuration.Items.Add("NONE");
			cbxDuration.Items.Add("Day(s)");
			cbxDuration.Items.Add("Week(s)");
			cbxDuration.Items.Add("Month(s)");
			cbxDuration.Items.Add("Year(s)");
			cbxDuration.Items.Add("Indefinite");

			// Adds the strings "0" through "45". The stored SelectedIndex equals the number shown,
			// so picking "3" writes 3.
			for(int i = 0; i < 46; i++)
			{
				cbxDurationMultiplier.Items.Add(i.ToString());
			}
		}

		/// <summary>
		/// The same button acts as Add New or as Cancel, depending on m_IsAdding. Cancelling only
		/// disables the controls and writes nothing.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// clear text box
			txtLockerType.Text = "";
			txtLockerType.Focus();

			// if cancel
			if(m_IsAdding == true)
			{
				m_IsAdding = false;
				buttonSave.Enabled = false;
				buttonEdit.Enabled = true;
				buttonAdd.Text = "Add New";
				txtLockerType.Enabled = false;
				EnableControls(false);
			}
			else
			{
				// flag
				EnableControls(true);
				m_IsAdding = true;
				buttonSave.Enabled = true;
				buttonEdit.Enabled = false;
				buttonAdd.Text = "Cancel";
				txtLockerType.Enabled = true;
				// Resets the fields to defaults so that values loaded for a previously picked type
				// do not carry into the new one. With these defaults Save is rejected unless the
				// expires box is checked.
				txtCost.Text = "0";
				cbxDuration.SelectedIndex = 0;
				cbxDurationMultiplier.SelectedIndex = 0;
				cbxExpiresWithMembership.Checked = false;
				// Focus is asked for again because the text box has only just been enabled, and a
				// disabled control does not take focus.
				txtLockerType.Focus();
			}
		}

		/// <summary>
		/// Takes care of the main functionality regarding allowing the user to edit a locker type.
		/// </summary>
		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			// if cancel
			if(m_IsEditing == true)
			{
				m_IsEditing = false;
				buttonSave.Enabled = false;
				buttonAdd.Enabled = true;
				// Needed because some customers call lockers something else
				if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
				{
					buttonEdit.Text = "Edit MUG";
				}
				else
				{
					buttonEdit.Text = "Edit Locker";
				}
				txtLockerType.Text = "";
				txtLockerType.Enabled = false;
				EnableControls(false);
			}
			else
			{
				// 0 is the value before any pick and after a Remove.
				if(m_SelectedLockerTypeID == 0)
				{
					// Needed because some customers call lockers something else
					if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
					{
						MessageBox.Show("You Must Select a Mug Type From The List");
					}
					else
					{
						MessageBox.Show("You must select a locker type from the list");
					}
				}
				else
				{
					// Cost, duration and the check box already hold the values PopulateControls
					// loaded on selection. The description is put back here because a cancelled
					// edit clears the text box.
					EnableControls(true);
					m_IsEditing = true;
					buttonSave.Enabled = true;
					buttonAdd.Enabled = false;
					buttonEdit.Text = "Cancel";
					txtLockerType.Text = m_SelectedLockerDescription;
					txtLockerType.Enabled = true;
					txtLockerType.Focus();
				}
			}
		}

		private void listBoxLockers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedItem is null when the list is cleared or nothing is picked.
			if(listBoxLockers.SelectedItem == null)
				return;

			LockerStruct aLockerType = (LockerStruct) listBoxLockers.SelectedItem;

			m_SelectedLockerTypeID = aLockerType.lockerTypeID;
			m_SelectedLockerDescription = aLockerType.lockerType;

			// The row is reread from the database because the struct holds only the description
			// and the ID.
			PopulateControls();
		}

		private void buttonDone_Click(object sender, System.EventArgs e)
		{
			if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Dispose() answers a modal caller; Mono needs it said
			Dispose();
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			SaveChanges();
		}

		private void SaveChanges()
		{
			// temp is the copy with apostrophes doubled, and it is used inside the SQL text. The
			// empty check below uses the raw text.
			string temp = txtLockerType.Text;

			// handle apostrophes
			temp = temp.Replace("'","''");

			// Only an empty string is rejected here.
			if(txtLockerType.Text.Length <= 0)
			{
				MessageBox.Show("You must enter a locker type to add or edit");
			}
			else
			{
				decimal cost;
				// RemoveFormatting keeps the digits only, so the cost is parsed and written in
				// cents. For example, "12.50" is written as 1250.
				if(!decimal.TryParse(CSUtilities.RemoveFormatting(txtCost.Text).ToString(),
					NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint,
					CultureInfo.InvariantCulture, out cost))
				{
					MessageBox.Show("You must enter a valid cost");
					return;
				}
				// The invariant culture keeps a period as the decimal separator in the SQL text,
				// whatever the machine's locale.
				string costText = cost.ToString(CultureInfo.InvariantCulture);

				if(m_IsAdding == true)
				{
					// check for duplicate data
					StringBuilder SQLString = new StringBuilder("Select * FROM LockerType WHERE Description = '");
					// The duplicate check compares the escaped text for exact equality, and it
					// runs only in the adding branch.
					SQLString.Append(temp);
					SQLString.Append("'");
					DataSet oDataSet = CSUtilities.GetDataSet("duplicate locker type", SQLString.ToString());
					if(oDataSet!=null && oDataSet.Tables[0].Rows.Count > 0)
					{
						MessageBox.Show("You have entered a locker type that is already used, try again");
						return;
					}

					//Add locker type
					StringBuilder funcString = new StringBuilder("INSERT INTO LockerType (Description,Cost,Duration,DurationMultiplier,ExpiresWithMembership) VALUES('");
					funcString.Append(temp);
					funcString.Append("',");
					funcString.Append(costText);
					funcString.Append(",");
					// The VALUES order follows the column list: Duration, DurationMultiplier,
					// ExpiresWithMembership. "0,0,1" means no period and the flag set.
					if(m_bExpiresWithMembership == true)
					{
						funcString.Append("0,0,1");
					}
					else
					{
						// Without the flag, both combo boxes must be non-zero. Returning here
						// keeps the form in add mode so the user can correct the choice. For
						// example, "Month(s)" with "6" writes 3,6,0.
						if((cbxDuration.SelectedIndex==0) || (cbxDurationMultiplier.SelectedIndex==0))
						{
							MessageBox.Show("You must select an expiration time period");
							return;
						}
						funcString.Append(cbxDuration.SelectedIndex);
						funcString.Append(",");
						funcString.Append(cbxDurationMultiplier.SelectedIndex);
						funcString.Append(",0");
					}
					funcString.Append(")");
					CSUtilities.IssueNonQuery(funcString.ToString());
				}
				else // is editing
				{
					// Update locker type
					StringBuilder funcString = new StringBuilder("UPDATE LockerType SET Description = '");
					// Same column rules as the INSERT, applied to the row keyed by
					// m_SelectedLockerTypeID.
					funcString.Append(temp);
					funcString.Append("',Cost = ");
					funcString.Append(costText);
					if(m_bExpiresWithMembership == true)
					{
						funcString.Append(",Duration = 0,DurationMultiplier = 0, ExpiresWithMembership = 1");
					}
					else
					{
						// The same check as in the add branch. Returning here keeps edit mode and
						// writes nothing.
						if((cbxDuration.SelectedIndex==0) || (cbxDurationMultiplier.SelectedIndex==0))
						{
							MessageBox.Show("You must select an expiration time period");
							return;
						}
						funcString.Append(",Duration = ");
						funcString.Append(cbxDuration.SelectedIndex);
						funcString.Append(",DurationMultiplier = ");
						funcString.Append(cbxDurationMultiplier.SelectedIndex);
						funcString.Append(",ExpiresWithMembership = 0 ");
					}
					funcString.Append(" WHERE LockerTypeID = ");
					funcString.Append(m_SelectedLockerTypeID);
					CSUtilities.IssueNonQuery(funcString.ToString());
				}

				// Needed because some customers call lockers something else
				if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
				{
					buttonEdit.Text = "Edit Mug type";
					buttonAdd.Text = "Add Mug Type";
				}
				else
				{
					buttonEdit.Text = "Edit Locker Type";
					buttonAdd.Text = "Add Locker Type";
				}
				// The list is rebuilt with no entry picked, but m_SelectedLockerTypeID keeps its
				// value, so Edit and Remove still target the type last chosen.
				m_IsEditing = false;
				m_IsAdding = false;
				buttonEdit.Enabled = true;
				buttonAdd.Enabled = true;
				buttonSave.Enabled = false;
				txtLockerType.Text = "";
				PopulateLockerList();
				txtLockerType.Focus();
				txtLockerType.Enabled = false;
				EnableControls(false);
			}
		}

		private void frmAddLockerType_Load(object sender, System.EventArgs e)
		{
		
		}

		#region Duration Related Methods
		private void cbxExpiresWithMembership_CheckedChanged(object sender, System.EventArgs e)
		{
			// The combo boxes stay enabled while the box is checked. SaveChanges ignores them
			// whenever this flag is true.
			m_bExpiresWithMembership = cbxExpiresWithMembership.Checked;
		}
		#endregion
		#region Helper Methods
		private void PopulateControls()
		{
			StringBuilder funcString = new StringBuilder("Select * from LockerType where LockerTypeID = ",100);
			funcString.Append(m_SelectedLockerTypeID);

			DataSet oDataSet = CSUtilities.GetDataSet("This Locker Type",funcString.ToString());

			// If no row comes back, the controls keep whatever values they already showed.
			if(oDataSet != null && oDataSet.Tables[0].Rows.Count > 0)
			{
				txtLockerType.Text = oDataSet.Tables[0].Rows[0]["Description"].ToString();
				// Cost must be stored as an int for this cast. The integer that SaveChanges wrote,
				// such as 1250, is handed to FormatNumberToMoney for display.
				txtCost.Text = CSUtilities.FormatNumberToMoney((int) oDataSet.Tables[0].Rows[0]["cost"],true);

				int duration = (int) oDataSet.Tables[0].Rows[0]["Duration"];
				int durationMult = (int) oDataSet.Tables[0].Rows[0]["DurationMultiplier"];
				int durationFlag = (int) oDataSet.Tables[0].Rows[0]["ExpiresWithMembership"];

				// A flag of 0 puts the stored indexes back into the combo boxes. Values outside
				// 0-5 or 0-45 would make SelectedIndex throw ArgumentOutOfRangeException.
				if(durationFlag == 0)
				{
					cbxExpiresWithMembership.Checked = false;
					cbxDuration.SelectedIndex = duration;
					cbxDurationMultiplier.SelectedIndex = durationMult;
				}
				else
				{
					// Setting Checked raises CheckedChanged whenever the value changes, which
					// keeps m_bExpiresWithMembership in step with the loaded row.
					cbxExpiresWithMembership.Checked = true;
					cbxDuration.SelectedIndex = 0;
					cbxDurationMultiplier.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// The Save button is included, so it can only be used after Add or Edit has enabled the
		/// fields. Add, Edit, Remove and Done are left untouched.
		/// </summary>
		private void EnableControls(bool enable)
		{
			txtLockerType.Enabled = enable;
			txtCost.Enabled = enable;
			cbxExpiresWithMembership.Enabled = enable;
			cbxDuration.Enabled = enable;
			cbxDurationMultiplier.Enabled = enable;
			buttonSave.Enabled = enable;
		}
		#endregion

		/// <summary>
		/// Leaving the box rewrites the cost text through fixDecimalsText before SaveChanges parses
		/// it.
		/// </summary>
		private void txtCost_LostFocus(object sender, System.EventArgs e)
		{
			this.txtCost.Text = CSUtilities.fixDecimalsText(txtCost.Text);
		}

		//method to remove locker types
		//note the lockers must not be in use in order for the locker type to be deleted
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// Removal needs a picked type, and 0 means none.
			if(m_SelectedLockerTypeID == 0)
			{
				if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
				{
					MessageBox.Show("You Must Select a Mug Type To Be Removed");
				}
				else
				{
					MessageBox.Show("You must select a locker type to be removed");
				}
			}
			else
			{
				// Available = 0 marks a locker in use, and any one such row blocks the removal.
				string s = "Select * from LockerNumber Where Available = 0 AND LockerTypeID = ";
				s += this.m_SelectedLockerTypeID.ToString();

				//Check and make sure no locker of this type is in use.
				DataSet ds = CSUtilities.GetDataSet("locker type used",s);

				if(ds != null && ds.Tables[0].Rows.Count > 0)
				{
					MessageBox.Show("Lockers of this type are in use, you cannot remove this locker type");
				}
				else
				{
					//remove locker type
					s = "Delete From LockerType Where LockerTypeID = " + m_SelectedLockerTypeID.ToString();
					// The type row is deleted first, and then its LockerNumber rows, as two
					// separate statements.
					CSUtilities.IssueNonQuery(s);

					//remove locker numbers associated with the type
					s = "Delete From LockerNumber Where LockerTypeID = " + m_SelectedLockerTypeID.ToString();
					CSUtilities.IssueNonQuery(s);

					//reset stuff
					txtLockerType.Text = "";
					// A full reset follows. The list and combo boxes are refilled, and the
					// selection and flags are zeroed, so Edit and Remove need a new pick.
					PopulateLockerList();
					PopulateDurationComboBoxes();
					m_SelectedLockerTypeID = 0;
					m_SelectedLockerDescription = "";
					m_IsAdding = false;
					m_IsEditing = false;
					m_bExpiresWithMembership = false;
					EnableControls(false);
				}
			}
		}

	}
}
