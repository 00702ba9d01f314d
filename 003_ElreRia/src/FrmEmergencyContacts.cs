/*
 * Lets a user view and maintain the emergency contacts linked to one record, held in the
 * EmergencyContacts table and shown in priority order. The caller sets LinkID and TableLinkID,
 * then calls InitializeScreen, which loads the rows through PopulateListView and sizes the
 * columns. Each row's database ID and priority are kept in an array stored in the list's Tag, at
 * the same index as the visible row. Add, edit, remove and the two move buttons each write to the
 * database and then reload the whole list, so the Tag array and the rows are always rebuilt
 * together. SetButtonStates enables buttons from the row count and the current selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ElreRia;

namespace ElreRia
{
	/// <summary>
	/// Summary description for FrmEmergencyContacts.
	/// </summary>
	public class frmEmergencyContacts : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lstEmergencyContacts;
		private System.Windows.Forms.ColumnHeader colFirstName;
		private System.Windows.Forms.ColumnHeader colLastName;
		private System.Windows.Forms.ColumnHeader colHomePhone;
		private System.Windows.Forms.ColumnHeader colWorkPhone;
		private System.Windows.Forms.ColumnHeader colExtension;
		private System.Windows.Forms.ColumnHeader colCellPhone;
		private System.Windows.Forms.ColumnHeader colRelationship;
		private System.Windows.Forms.ColumnHeader colCodeWord;
		private System.Windows.Forms.Label label1;
		private CSButton cmdMoveUp;
		private CSButton cmdMoveDown;
		private CSButton cmdAddNew;
		private CSButton cmdRemove;
		private CSButton cmdCancel;
		private CSButton cmdEdit;
		private GradientLabel label2;
		/// <summary>
		/// Write-only; it fills the MemberID filter in every query, so it must be set before
		/// InitializeScreen is called.
		/// </summary>
		public int LinkID { set { _LinkID = value; } }
		/// <summary>
		/// Write-only; it is matched against the LinkTableID column when reading and written into
		/// LinkTableID when inserting.
		/// </summary>
		public int TableLinkID { set { _TableLinkID = value; } }


		/// <summary>
		/// Stays -1 until the caller assigns LinkID, so a list loaded before that matches MemberID
		/// = -1.
		/// </summary>
		private int _LinkID = -1;
		private int _TableLinkID = 0;

		/// <summary>
		/// Visible text of one contact, in the same order as the list's eight columns.
		/// </summary>
		private struct EmergencyContactEntry
		{
			public string m_FirstName;
			public string m_LastName;
			public string m_HomePhone;
			public string m_WorkPhone;
			public string m_EXT;
			public string m_CellPhone;
			public string m_Relationship;
			public string m_Codeword;
			
			/// <summary>
			/// The array order here fixes the sub-item indexes that EditContact reads back (0 =
			/// first name through 7 = code word), so the two must change together.
			/// </summary>
			public ListViewItem GetListViewItem()
			{
				string [] szRowText = new string[8];

				szRowText[0] = this.m_FirstName;
				szRowText[1] = this.m_LastName;
				szRowText[2] = this.m_HomePhone;
				szRowText[3] = this.m_WorkPhone;
				szRowText[4] = this.m_EXT;
				szRowText[5] = this.m_CellPhone;
				szRowText[6] = this.m_Relationship;
				szRowText[7] = this.m_Codeword;
				return new ListViewItem(szRowText);
			}
		}

		/// <summary>
		/// The per-row values kept off screen: the key used in UPDATE statements and the priority
		/// used for ordering and moves.
		/// </summary>
		private struct EmergencyContactHiddenInfo
		{
			public int m_EmergencyContactID;
			public int m_Priority;
			
		}

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls only; the list stays empty until InitializeScreen runs.
		/// </summary>
		public frmEmergencyContacts()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Done carries DialogResult.Cancel and is also the form's CancelButton, so pressing Done
		/// or Escape closes the modal dialog with no extra handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstEmergencyContacts = new System.Windows.Forms.ListView();
			this.colFirstName = new System.Windows.Forms.ColumnHeader();
			this.colLastName = new System.Windows.Forms.ColumnHeader();
			this.colHomePhone = new System.Windows.Forms.ColumnHeader();
			this.colWorkPhone = new System.Windows.Forms.ColumnHeader();
			this.colExtension = new System.Windows.Forms.ColumnHeader();
			this.colCellPhone = new System.Windows.Forms.ColumnHeader();
			this.colRelationship = new System.Windows.Forms.ColumnHeader();
			this.colCodeWord = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdMoveUp = new CSButton();
			this.cmdMoveDown = new CSButton();
			this.cmdAddNew = new CSButton();
			this.cmdRemove = new CSButton();
			this.cmdCancel = new CSButton();
			this.cmdEdit = new CSButton();
			this.label2 = new GradientLabel();
			this.SuspendLayout();
			// 
			// lstEmergencyContacts
			// 
			this.lstEmergencyContacts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.colFirstName,
																								   this.colLastName,
																								   this.colHomePhone,
																								   this.colWorkPhone,
																								   this.colExtension,
																								   this.colCellPhone,
																								   this.colRelationship,
																								   this.colCodeWord});
			this.lstEmergencyContacts.FullRowSelect = true;
			this.lstEmergencyContacts.Location = new System.Drawing.Point(33, 69);
			this.lstEmergencyContacts.MultiSelect = false;
			this.lstEmergencyContacts.Name = "lstEmergencyContacts";
			this.lstEmergencyContacts.Size = new System.Drawing.Size(713, 160);
			this.lstEmergencyContacts.TabIndex = 0;
			this.lstEmergencyContacts.UseCompatibleStateImageBehavior = false;
			this.lstEmergencyContacts.View = System.Windows.Forms.View.Details;
			this.lstEmergencyContacts.DoubleClick += new System.EventHandler(this.lstEmergencyContacts_DoubleClick);
			this.lstEmergencyContacts.SelectedIndexChanged += new System.EventHandler(this.lstEmergencyContacts_SelectedIndexChanged);
			this.lstEmergencyContacts.Click += new System.EventHandler(this.lstEmergencyContacts_Click);
			// 
			// colFirstName
			// 
			this.colFirstName.Text = "First Name";
			this.colFirstName.Width = 80;
			// 
			// colLastName
			// 
			this.colLastName.Text = "Last Name";
			this.colLastName.Width = 105;
			// 
			// colHomePhone
			// 
			this.colHomePhone.Text = "Home Phone";
			this.colHomePhone.Width = 90;
			// 
			// colWorkPhone
			// 
			this.colWorkPhone.Text = "Work Phone";
			this.colWorkPhone.Width = 90;
			// 
			// colExtension
			// 
			this.colExtension.Text = "ext";
			// 
			// colCellPhone
			// 
			this.colCellPhone.Text = "Cell Phone";
			this.colCellPhone.Width = 90;
			// 
			// colRelationship
			// 
			this.colRelationship.Text = "Relationship";
			this.colRelationship.Width = 90;
			// 
			// colCodeWord
			// 
			this.colCodeWord.Text = "Code Word";
			this.colCodeWord.Width = 90;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(259, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(253, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Contact information is listed in priority order";
			// 
			// cmdMoveUp
			// 
			this.cmdMoveUp.Location = new System.Drawing.Point(281, 28);
			this.cmdMoveUp.Name = "cmdMoveUp";
			this.cmdMoveUp.Size = new System.Drawing.Size(104, 32);
			this.cmdMoveUp.TabIndex = 2;
			this.cmdMoveUp.Text = "Move Up";
			this.cmdMoveUp.Click += new System.EventHandler(this.cmdMoveUp_Click);
			// 
			// cmdMoveDown
			// 
			this.cmdMoveDown.Location = new System.Drawing.Point(385, 28);
			this.cmdMoveDown.Name = "cmdMoveDown";
			this.cmdMoveDown.Size = new System.Drawing.Size(104, 32);
			this.cmdMoveDown.TabIndex = 3;
			this.cmdMoveDown.Text = "Move Down";
			this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
			// 
			// cmdAddNew
			// 
			this.cmdAddNew.Location = new System.Drawing.Point(138, 243);
			this.cmdAddNew.Name = "cmdAddNew";
			this.cmdAddNew.Size = new System.Drawing.Size(96, 32);
			this.cmdAddNew.TabIndex = 4;
			this.cmdAddNew.Text = "Add New";
			this.cmdAddNew.Click += new System.EventHandler(this.cmdAddNew_Click);
			// 
			// cmdRemove
			// 
			this.cmdRemove.Location = new System.Drawing.Point(273, 243);
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.Size = new System.Drawing.Size(94, 32);
			this.cmdRemove.TabIndex = 5;
			this.cmdRemove.Text = "Remove";
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(540, 243);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(93, 32);
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "Done";
			// 
			// cmdEdit
			// 
			this.cmdEdit.Enabled = false;
			this.cmdEdit.Location = new System.Drawing.Point(407, 243);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Size = new System.Drawing.Size(93, 32);
			this.cmdEdit.TabIndex = 7;
			this.cmdEdit.Text = "Edit";
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// label2
			// 
			this.label2.BeginColor = System.Drawing.Color.Yellow;
			this.label2.Dock = System.Windows.Forms.DockStyle.Left;
			this.label2.DrawGradient = true;
			this.label2.EndColor = System.Drawing.Color.Black;
			this.label2.FlipLabel = true;
			this.label2.FlipText = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 338);
			this.label2.TabIndex = 8;
			this.label2.Text = "Emergency Contacts";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// frmEmergencyContacts
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(770, 338);
			this.ControlBox = false;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmdEdit);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdRemove);
			this.Controls.Add(this.cmdAddNew);
			this.Controls.Add(this.cmdMoveDown);
			this.Controls.Add(this.cmdMoveUp);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lstEmergencyContacts);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEmergencyContacts";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Emergency Contacts";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#region INTERFACE FUNCTIONS
		/// <summary>
		/// Entry point for the caller after LinkID and TableLinkID are set: loads the rows, then
		/// sets the column widths.
		/// </summary>
		public void InitializeScreen()
		{
			PopulateListView();
			sizeListColumns();
		}
		#endregion
		#region HELPER FUNCTIONS
		/// <summary>
		/// Rebuilds the list and its Tag array from scratch; every editing action calls it after
		/// writing to the database.
		/// </summary>
		private void PopulateListView()
		{
			if (this.lstEmergencyContacts.Items.Count != 0)
			{
				this.lstEmergencyContacts.Items.Clear();
			}
			// Tag is cleared first so that on a failed or empty query it stays null, which
			// cmdAddNew_Click takes to mean there are no rows yet.
			this.lstEmergencyContacts.Tag = null;
			// Deleted rows are filtered out, and ordering by Priority makes list index 0 the
			// highest-priority contact and the last index the largest Priority value.
			string szSQLString = "SELECT * from EmergencyContacts WHERE MemberID = " + this._LinkID + " AND LinkTableID = " + this._TableLinkID + " AND Deleted = 0 ORDER BY Priority";
			System.Data.DataSet dsEmergencyContact = CSUtilities.GetDataSet("Emergency Contacts", szSQLString);
			if (dsEmergencyContact == null)
			{	// error
				MessageBox.Show(this, "Error retrieving member's emergency contacts", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			if (dsEmergencyContact.Tables[0].Rows.Count == 0)
			{	// No one has been assigned. 
				dsEmergencyContact.Dispose();
				SetButtonStates();
				return;
			}
				// they are here, read in all the emergencues. 
			EmergencyContactHiddenInfo [] arHiddenInfoArray = new EmergencyContactHiddenInfo[dsEmergencyContact.Tables[0].Rows.Count];
	
			for(int i=0;i<dsEmergencyContact.Tables[0].Rows.Count;i++)
			{
				EmergencyContactEntry newEntry = new EmergencyContactEntry();

				newEntry.m_FirstName = dsEmergencyContact.Tables[0].Rows[i]["FirstName"].ToString();
				newEntry.m_LastName = dsEmergencyContact.Tables[0].Rows[i]["LastName"].ToString();
				newEntry.m_CellPhone = dsEmergencyContact.Tables[0].Rows[i]["CellPhone"].ToString();
				newEntry.m_Codeword = dsEmergencyContact.Tables[0].Rows[i]["CodeWord"].ToString();
				newEntry.m_EXT = dsEmergencyContact.Tables[0].Rows[i]["WorkExt"].ToString();
				newEntry.m_HomePhone = dsEmergencyContact.Tables[0].Rows[i]["HomePhone"].ToString();
				newEntry.m_WorkPhone = dsEmergencyContact.Tables[0].Rows[i]["WorkPhone"].ToString();
				newEntry.m_Relationship = dsEmergencyContact.Tables[0].Rows[i]["Relationship"].ToString();
				// An unboxing cast needs the column value to be exactly a short; a database NULL
				// or a value of any other type throws InvalidCastException.
				arHiddenInfoArray[i].m_Priority = (short)dsEmergencyContact.Tables[0].Rows[i]["Priority"];
				arHiddenInfoArray[i].m_EmergencyContactID = (int)dsEmergencyContact.Tables[0].Rows[i]["EmergencyContactID"];
				this.lstEmergencyContacts.Items.Add(newEntry.GetListViewItem());
			}

			dsEmergencyContact.Dispose();
			this.lstEmergencyContacts.Tag = arHiddenInfoArray;
			SetButtonStates();
		}
		
		/// <summary>
		/// Because MultiSelect is off, SelectedIndices holds at most one index, and element 0 is
		/// the selected row.
		/// </summary>
		private void SetButtonStates()
		{
			int numItems = this.lstEmergencyContacts.Items.Count;
			if (numItems == 0)
			{	// no items 
				cmdMoveUp.Enabled = false;
				cmdMoveDown.Enabled = false;
				cmdRemove.Enabled = false;
				cmdEdit.Enabled = false;
				return;
			}

			// With one row, Remove and Edit are enabled even with no selection; the handlers then
			// show their own "select a contact" message.
			if (numItems == 1)
			{	// can't move anything.  
				cmdMoveUp.Enabled = false;
				cmdMoveDown.Enabled = false;
				cmdRemove.Enabled = true;
				cmdEdit.Enabled = true;
				return;
			}
		
			if (numItems > 1)
			{
				ListView.SelectedIndexCollection arItems = this.lstEmergencyContacts.SelectedIndices;
				if (arItems == null || arItems.Count == 0)
				{	// nothing selected
					cmdMoveUp.Enabled = false;
					cmdMoveDown.Enabled = false;
					cmdRemove.Enabled = false;
					cmdEdit.Enabled = false;
					return;
				}
				cmdRemove.Enabled = true;
				cmdEdit.Enabled = true;
				// Example with 4 rows: selecting index 0 enables only Move Down, index 3 only Move
				// Up, and index 1 or 2 both.
				if (arItems[0] == 0)
				{	// It's the first item.  can only move down
					cmdMoveUp.Enabled = false;
					cmdMoveDown.Enabled = true;
					return;
				}
				else if (arItems[0] == (numItems - 1))
				{	// it's the last one.  can only move up.  
					cmdMoveUp.Enabled = true;
					cmdMoveDown.Enabled = false;
					return;
				}
				else
				{
					cmdMoveUp.Enabled = true;
					cmdMoveDown.Enabled = true;
					return;
				}
			}
		}

		/// <summary>
		/// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. it's
		/// becomes it''s. A null stays null, and StringBuilder.Append of a null string appends
		/// nothing, giving an empty literal.
		/// </summary>
		private static string EscapeQuotes(string szValue)
		{
			if (szValue == null)
				return null;
			return szValue.Replace("'", "''");
		}
		#endregion
		#region EVENT HANDLERS
		/// <summary>
		/// Both Click and SelectedIndexChanged refresh the buttons, so the states follow the
		/// selection however it changes.
		/// </summary>
		private void lstEmergencyContacts_Click(object sender, System.EventArgs e)
		{
			SetButtonStates();
		}

		/// <summary>
		/// Double-clicking a row goes through the same path as the Edit button, including the
		/// permission check.
		/// </summary>
		private void lstEmergencyContacts_DoubleClick(object sender, System.EventArgs e)
		{
			EditContact();
		}

		/// <summary>
		/// Members of the admin group skip the check; anyone else needs the
		/// AddEditEmergencyContacts flag set.
		/// </summary>
		private void cmdRemove_Click(object sender, System.EventArgs e)
		{    
			//check user permissions
				if(CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
				{ //if not admin, check current user prefs
					if(CSSecurityMembers.GetInstance().AddEditEmergencyContacts == false)
					{ //display error message
						MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
						return;
					}
				}

			ListView.SelectedIndexCollection arItems = this.lstEmergencyContacts.SelectedIndices;
			if (arItems == null || arItems.Count == 0)
			{	// nothing selected
				MessageBox.Show(this, "You must select a contact to remove", "Select a contact", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			RemoveContact();														 
		}

		/// <summary>
		/// Removal is a soft delete: it sets Deleted = 1, and PopulateListView's Deleted = 0 filter
		/// then hides the row.
		/// </summary>
		private void RemoveContact()
		{
			ListView.SelectedIndexCollection arItems = this.lstEmergencyContacts.SelectedIndices;
			if (arItems == null || arItems.Count == 0)
			{	// nothing selected
				MessageBox.Show(this, "You must select a contact to remove", "Select a contact", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// The selected list index indexes the Tag array directly, relying on the two being
			// built in step.
			EmergencyContactHiddenInfo [] arHiddenInfo = (EmergencyContactHiddenInfo [])this.lstEmergencyContacts.Tag;
			EmergencyContactHiddenInfo thisEntry = arHiddenInfo[arItems[0]];
			
			string szSQLString = "Update EmergencyContacts set Deleted = 1 WHERE EmergencyContactID = " + thisEntry.m_EmergencyContactID;
			if (CSUtilities.IssueNonQuery( szSQLString ) == -1)
			{
				MessageBox.Show(this, "Error Removing contact from database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			// After the reload the first remaining row is selected, which also raises
			// SelectedIndexChanged and updates the buttons.
			PopulateListView();
			if (this.lstEmergencyContacts.Items.Count != 0)
			this.lstEmergencyContacts.Items[0].Selected = true;
		}

		private void lstEmergencyContacts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetButtonStates();
		}

		/// <summary>
		/// Runs the add dialog and inserts only when it returns OK; Cancel leaves the database and
		/// list untouched.
		/// </summary>
		private void cmdAddNew_Click(object sender, System.EventArgs e)
		{
			//check user permissions
				if(CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
				{ //if not admin, check current user prefs
					if(CSSecurityMembers.GetInstance().AddEditEmergencyContacts == false)
					{ //display error message
						MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
						return;
					}
				}

			frmAddNewEmergencyContact frmAdd = new frmAddNewEmergencyContact();
			if (frmAdd.ShowDialog(this) == DialogResult.OK)
			{	// add the record to the database and refresh the screen
				// The new contact goes to the end of the order: 1 if nothing is loaded, otherwise
				// one more than the last row's priority. Example: loaded priorities 1, 2, 5 give
				// the new contact 6.
				int newEntyPriority = 0;
				if (this.lstEmergencyContacts.Tag == null)
				{
					newEntyPriority = 1;
				}
				else
				{
					EmergencyContactHiddenInfo [] arHiddenInfo = (EmergencyContactHiddenInfo [])this.lstEmergencyContacts.Tag;
					int tmp = (int)arHiddenInfo.Length;
					newEntyPriority = arHiddenInfo[tmp - 1].m_Priority;
					newEntyPriority++;
				}
				// The statement is built by concatenation, so every text value is quote-escaped
				// before it is placed between single quotes; the numeric IDs and priority are
				// appended without quotes.
				StringBuilder szSQLString = new StringBuilder("Insert into EmergencyContacts (MemberID, FirstName, LastName, HomePhone, WorkPhone, WorkExt, CellPhone, Relationship, CodeWord, Priority, LinkTableID) values (", 500);
				szSQLString.Append(this._LinkID);
				szSQLString.Append(", '");
				// Replace is called directly on this value and on LastName, Relationship and
				// Codeword, so these four properties must not be null here.
				szSQLString.Append(frmAdd.FirstName.Replace("'", "''"));
				szSQLString.Append("', '");
				szSQLString.Append(frmAdd.LastName.Replace("'", "''"));
				szSQLString.Append("', '");
				szSQLString.Append(EscapeQuotes(frmAdd.HomePhone));
				szSQLString.Append("', '");
				szSQLString.Append(EscapeQuotes(frmAdd.WorkPhone));
				szSQLString.Append("', '");
				szSQLString.Append(EscapeQuotes(frmAdd.Extension));
				szSQLString.Append("', '");
				szSQLString.Append(EscapeQuotes(frmAdd.CellPhone));
				szSQLString.Append("', '");
				szSQLString.Append(frmAdd.Relationship.Replace("'", "''"));
				szSQLString.Append("', '");
				szSQLString.Append(frmAdd.Codeword.Replace("'", "''"));
				szSQLString.Append("', ");
				szSQLString.Append(newEntyPriority);
				szSQLString.Append(",");
				szSQLString.Append(_TableLinkID);
				szSQLString.Append(")");
				if (CSUtilities.IssueNonQuery( szSQLString.ToString() ) == -1)
				{
					MessageBox.Show(this, "Error inserting new emergency contact into database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
				PopulateListView();
			}
		}

		/// <summary>
		/// Raises the selected contact one place by swapping its Priority with the row above, then
		/// reloads and reselects it at its new index.
		/// </summary>
		private void cmdMoveUp_Click(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection arItems = this.lstEmergencyContacts.SelectedIndices;
			if (arItems == null || arItems.Count == 0)
			{	// nothing selected
				MessageBox.Show(this, "You must select a contact's to priority to increase", "Select a contact", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (arItems[0] == 0)
			{	// It's the first item.  can't do anything
				return;
			}
			int newSelectedItem = arItems[0] - 1;
			EmergencyContactHiddenInfo [] arHiddenInfo = (EmergencyContactHiddenInfo [])this.lstEmergencyContacts.Tag;
			if (arHiddenInfo == null)
				return;
			// Example: selected index 2 with priority 3 and index 1 with priority 2. The row above
			// is set to 3 and the selected row to 2, so after reloading by Priority the selected
			// contact sits at index 1, which is newSelectedItem.
			int selectedItemOldPriority = arHiddenInfo[arItems[0]].m_Priority;
			int previousItemOldPriority = arHiddenInfo[arItems[0] - 1].m_Priority;
			
				// check if they are equal.  if they are, subtract 1 from the selected one; 
			if (selectedItemOldPriority == previousItemOldPriority)
			{
				if (--selectedItemOldPriority == 0)
				{	// never allow the priority to go lesst than 1.  
					selectedItemOldPriority = 1;
				}
			}
			int contactIDOfSelectedItem = arHiddenInfo[arItems[0]].m_EmergencyContactID;
			int priorContactID = arHiddenInfo[arItems[0] - 1].m_EmergencyContactID;
			string szSQLStringSelectedItem = "Update EmergencyContacts set Priority = " + selectedItemOldPriority + " where EmergencyContactID = " + priorContactID;
			string szSQLStringpriorItem = "Update EmergencyContacts set Priority = " + previousItemOldPriority + " where EmergencyContactID = " + contactIDOfSelectedItem;
			// Each update that returns -1 throws, so any failure falls through to the single catch
			// that shows the error message.
			try
			{
				if (CSUtilities.IssueNonQuery( szSQLStringSelectedItem ) == -1)
					throw new Exception("Error updating switched Priority");
				if (CSUtilities.IssueNonQuery( szSQLStringpriorItem ) == -1)
					throw new Exception("Error updating switching Priority");
				PopulateListView();
				if (newSelectedItem >= 0)
					this.lstEmergencyContacts.Items[newSelectedItem].Selected = true;
				// Returns focus to the list so the reselected row shows as highlighted after the
				// button click.
				this.lstEmergencyContacts.Select();
			}
			catch
			{
				MessageBox.Show(this, "Error updating priorities.  Priorites will not be modified", "Error updating priorities", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			
		}

		/// <summary>
		/// Mirror of cmdMoveUp_Click: swaps the selected row's Priority with the row below, so a
		/// contact at index 1 with priority 2 and one at index 2 with priority 3 trade values, and
		/// the selected contact reloads at index 2.
		/// </summary>
		private void cmdMoveDown_Click(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection arItems = this.lstEmergencyContacts.SelectedIndices;
			if (arItems == null || arItems.Count == 0)
			{	// nothing selected
				MessageBox.Show(this, "You must select a contact's to priority to decrease", "Select a contact", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			
			if (arItems[0] == (this.lstEmergencyContacts.Items.Count - 1))
			{	// It's the last item.  can't do anything
				return;
			}

			int newSelectedItem = arItems[0] + 1;
			EmergencyContactHiddenInfo [] arHiddenInfo = (EmergencyContactHiddenInfo [])this.lstEmergencyContacts.Tag;
			if (arHiddenInfo == null)
				return;
			int selectedItemOldPriority = arHiddenInfo[arItems[0]].m_Priority;
			int nextItemOldPriority = arHiddenInfo[arItems[0] + 1].m_Priority;
			int contactIDOfSelectedItem = arHiddenInfo[arItems[0]].m_EmergencyContactID;
			int nextContactID = arHiddenInfo[arItems[0] + 1].m_EmergencyContactID;
			string szSQLStringSelectedItem = "Update EmergencyContacts set Priority = " + selectedItemOldPriority + " where EmergencyContactID = " + nextContactID;
			string szSQLStringNextItem = "Update EmergencyContacts set Priority = " + nextItemOldPriority + " where EmergencyContactID = " + contactIDOfSelectedItem;
			try
			{
				if (CSUtilities.IssueNonQuery( szSQLStringSelectedItem ) == -1)
					throw new Exception("Error updating switched Priority");
				if (CSUtilities.IssueNonQuery( szSQLStringNextItem ) == -1)
					throw new Exception("Error updating switching Priority");
				PopulateListView();
				// The bound check guards against the list coming back shorter after the reload.
				if (newSelectedItem < this.lstEmergencyContacts.Items.Count)
					this.lstEmergencyContacts.Items[newSelectedItem].Selected = true;
				this.lstEmergencyContacts.Select();
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, "Error updating priorities.  Priorites will not be modified\nError = " + ex.Message, "Error updating priorities", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			
		}

		/// <summary>
		/// Prefills the shared add/edit dialog from the selected row's visible text, then writes
		/// all eight fields back by EmergencyContactID.
		/// </summary>
		private void EditContact()
		{
			//check user permissions
				if(CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
				{ //if not admin, check current user prefs
					if(CSSecurityMembers.GetInstance().AddEditEmergencyContacts == false)
					{ //display error message
						MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
						return;
					}
				}

			ListView.SelectedIndexCollection arItems = this.lstEmergencyContacts.SelectedIndices;
			if (arItems == null || arItems.Count == 0)
			{	// nothing selected
				MessageBox.Show(this, "You must select a contact to edit", "Select to edit", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			ListView.SelectedListViewItemCollection selectedItems = this.lstEmergencyContacts.SelectedItems;
			if (selectedItems == null || selectedItems.Count == 0)
			{	// shouldn't happen
				return;
			}
			frmAddNewEmergencyContact frmAdd = new frmAddNewEmergencyContact();
			frmAdd.DialogTitle = "Edit Emergency Contact";
			ListViewItem item = selectedItems[0];
			// Sub-item indexes follow the order set in EmergencyContactEntry.GetListViewItem.
			frmAdd.FirstName = item.SubItems[0].Text;
			frmAdd.LastName = item.SubItems[1].Text;
			frmAdd.HomePhone = item.SubItems[2].Text;
			frmAdd.WorkPhone = item.SubItems[3].Text;
			frmAdd.Extension = item.SubItems[4].Text;
			frmAdd.CellPhone = item.SubItems[5].Text;
			frmAdd.Relationship = item.SubItems[6].Text;
			frmAdd.Codeword = item.SubItems[7].Text;

			if (frmAdd.ShowDialog(this) == DialogResult.OK)
			{
				EmergencyContactHiddenInfo [] arHiddenInfo = (EmergencyContactHiddenInfo [])this.lstEmergencyContacts.Tag;
				// The database key comes from the Tag array at the selected index, not from the
				// row text.
				int idEmergencyContact = arHiddenInfo[arItems[0]].m_EmergencyContactID;
				StringBuilder szSQLString = new StringBuilder("Update EmergencyContacts set FirstName = '", 500);
				szSQLString.Append(EscapeQuotes(frmAdd.FirstName));
				szSQLString.Append("', LastName = '");
				szSQLString.Append(EscapeQuotes(frmAdd.LastName));
				szSQLString.Append("', HomePhone = '");
				szSQLString.Append(EscapeQuotes(frmAdd.HomePhone));
				szSQLString.Append("', WorkPhone = '");
				szSQLString.Append(EscapeQuotes(frmAdd.WorkPhone));
				szSQLString.Append("', WorkExt = '");
				szSQLString.Append(EscapeQuotes(frmAdd.Extension));
				szSQLString.Append("', CellPhone = '");
				szSQLString.Append(EscapeQuotes(frmAdd.CellPhone));
				szSQLString.Append("', Relationship = '");
				szSQLString.Append(EscapeQuotes(frmAdd.Relationship));
				szSQLString.Append("', CodeWord = '");
				szSQLString.Append(EscapeQuotes(frmAdd.Codeword));
				szSQLString.Append("' where EmergencyContactID = ");
				szSQLString.Append(idEmergencyContact);
				
				if (CSUtilities.IssueNonQuery( szSQLString.ToString() ) == -1)
				{
					MessageBox.Show(this, "Error updating emergency contact", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
				PopulateListView();
			}
		}
		
		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			EditContact();
		}
		#endregion

		/// <summary>
		/// Example for the designed list width of 713: 713 / 10 = 71, minus 3 gives 68; the
		/// extension column gets 34, the code word column 68, and each of the other six columns 68
		/// + 34 = 102.
		/// </summary>
		private void sizeListColumns()
		{
			int iColumnSize = this.lstEmergencyContacts.Width / 10;
			iColumnSize = iColumnSize - 3; //subtract for the list border
            int iExtensionSize = iColumnSize / 2;
			int newColumnSize = iColumnSize + iColumnSize / 2;
			colFirstName.Width = newColumnSize;
			colLastName.Width = newColumnSize;
			colHomePhone.Width = newColumnSize;
			colWorkPhone.Width = newColumnSize;
			colExtension.Width = iExtensionSize;
			colCellPhone.Width = newColumnSize;
			colRelationship.Width = newColumnSize;
            colCodeWord.Width = iColumnSize; 
		}



	}
}
