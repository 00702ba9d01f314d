/*
 * A Windows form for browsing, adding, editing and deleting rows of the Contacts table, where each
 * contact can be linked to a row of Vendors. The constructor loads the company combo box before
 * the contact list, because selecting the first contact looks up that contact's company in the
 * combo. Choosing a list item stores its ID, and PopulateControls then fills the fields and
 * selects the company, whose change handler records the vendor ID. Add and Edit set m_IsAdding or
 * m_IsEditing, and a second press of either button cancels. Save reads those flags to pick INSERT
 * or UPDATE, then resets the buttons and disables the fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
				
namespace ElreRia
{
	public class frmAddEditContacts : System.Windows.Forms.Form
	{
		// company and contact structures
		private struct contactsStruct
		{
			public string contactName;
			public int    contactID;

			/// <summary>
			/// The list box shows each item through ToString, so a contact appears by its name
			/// while its ID travels with it.
			/// </summary>
			public override string ToString()
			{
				return contactName.ToString();
			}
		}
		private struct vendorsStruct
		{
			public string vendorsName;
			public int vendorID;

			/// <summary>
			/// The combo box shows each company by its name through this override.
			/// </summary>
			public override string ToString()
			{
				return vendorsName.ToString();
			}
		}

		//member vars
		int  m_SelectedContactID;
		/// <summary>
		/// Holds the company written by Save. It is set from the combo handler and from
		/// PopulateControls, and 0 means the NONE entry.
		/// </summary>
		int  m_SelectedVendorID;
		/// <summary>
		/// Save checks m_IsAdding first, so if both flags were set it would insert rather than
		/// update.
		/// </summary>
		bool m_IsAdding;
		bool m_IsEditing;
		// form vars
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblPhone;
		private FlxMaskBox.FlexMaskEditBox txtPhone;
		private System.Windows.Forms.Label lblPhone2;
		private FlxMaskBox.FlexMaskEditBox txtPhone2;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.TextBox txtEmail;
		private CSButton btnSave;
		private CSButton btnEdit;
		private CSButton btnAdd;
		private CSButton btnDone;
		private System.Windows.Forms.ComboBox cbxCompany;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.ListBox lstContacts;
		private CSButton btnDelete;
		// required designer variable
		private System.ComponentModel.Container components = null;
	
		//initialize member vars
		public frmAddEditContacts()
		{
			// required to initialize variables
			InitializeComponent();

			// add companies to combobox
			PopulateVendors();
			// add contacts to list
			PopulateContacts();
			// adding or editing contacts
			m_IsAdding  = false;
			m_IsEditing = false;
			//mask phone fields
			txtPhone.Mask  = CSGlobals.PhoneMask;
			txtPhone2.Mask = CSGlobals.PhoneMask;
			// set initial focus
			txtName.Focus();
			// The fields stay disabled until Add or Edit is pressed.
			btnSave.Enabled = false;
			EnableControls(false);
		}

		// cleaning up any resources being used
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed, and only when called from Dispose rather
			// than from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Layout set up by the designer. Because btnDone has DialogResult.Cancel, pressing it
		/// closes the form when it is shown modally; ControlBox is false, so the title bar has no
		/// close box.
		/// </summary>
		private void  InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblPhone = new System.Windows.Forms.Label();
			this.txtPhone = new FlxMaskBox.FlexMaskEditBox();
			this.lblPhone2 = new System.Windows.Forms.Label();
			this.txtPhone2 = new FlxMaskBox.FlexMaskEditBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.btnSave = new ElreRia.CSButton();
			this.btnEdit = new ElreRia.CSButton();
			this.btnAdd = new ElreRia.CSButton();
			this.btnDone = new ElreRia.CSButton();
			this.cbxCompany = new System.Windows.Forms.ComboBox();
			this.lblCompany = new System.Windows.Forms.Label();
			this.lstContacts = new System.Windows.Forms.ListBox();
			this.btnDelete = new ElreRia.CSButton();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(232, 88);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(107, 22);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Name";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(352, 88);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(250, 20);
			this.txtName.TabIndex = 2;
			// 
			// lblPhone
			// 
			this.lblPhone.Location = new System.Drawing.Point(232, 136);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new System.Drawing.Size(107, 23);
			this.lblPhone.TabIndex = 3;
			this.lblPhone.Text = "Phone";
			this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtPhone
			// 
			this.txtPhone.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtPhone.Location = new System.Drawing.Point(352, 136);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.PromptChar = "_";
			this.txtPhone.Size = new System.Drawing.Size(88, 20);
			this.txtPhone.TabIndex = 4;
			// 
			// lblPhone2
			// 
			this.lblPhone2.Location = new System.Drawing.Point(448, 136);
			this.lblPhone2.Name = "lblPhone2";
			this.lblPhone2.Size = new System.Drawing.Size(56, 24);
			this.lblPhone2.TabIndex = 5;
			this.lblPhone2.Text = "Phone 2";
			this.lblPhone2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtPhone2
			// 
			this.txtPhone2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtPhone2.Location = new System.Drawing.Point(512, 136);
			this.txtPhone2.Name = "txtPhone2";
			this.txtPhone2.PromptChar = "_";
			this.txtPhone2.Size = new System.Drawing.Size(88, 20);
			this.txtPhone2.TabIndex = 6;
			// 
			// lblEmail
			// 
			this.lblEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblEmail.Location = new System.Drawing.Point(232, 184);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(107, 21);
			this.lblEmail.TabIndex = 7;
			this.lblEmail.Text = "E-mail";
			this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(352, 184);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(250, 20);
			this.txtEmail.TabIndex = 8;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(320, 352);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(118, 35);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(392, 304);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(118, 35);
			this.btnEdit.TabIndex = 10;
			this.btnEdit.Text = "Edit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(256, 304);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(118, 35);
			this.btnAdd.TabIndex = 11;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDone.Location = new System.Drawing.Point(472, 352);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(118, 35);
			this.btnDone.TabIndex = 12;
			this.btnDone.Text = "Done";
			// 
			// cbxCompany
			// 
			this.cbxCompany.Location = new System.Drawing.Point(352, 232);
			this.cbxCompany.Name = "cbxCompany";
			this.cbxCompany.Size = new System.Drawing.Size(250, 21);
			this.cbxCompany.TabIndex = 13;
			this.cbxCompany.SelectedIndexChanged += new System.EventHandler(this.cbxCompany_SelectedIndexChanged);
			// 
			// lblCompany
			// 
			this.lblCompany.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCompany.Location = new System.Drawing.Point(232, 240);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(107, 22);
			this.lblCompany.TabIndex = 14;
			this.lblCompany.Text = "Company";
			this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lstContacts
			// 
			this.lstContacts.Dock = System.Windows.Forms.DockStyle.Left;
			this.lstContacts.Location = new System.Drawing.Point(0, 0);
			this.lstContacts.Name = "lstContacts";
			this.lstContacts.Size = new System.Drawing.Size(216, 472);
			this.lstContacts.TabIndex = 15;
			this.lstContacts.SelectedIndexChanged += new System.EventHandler(this.lstContacts_SelectedIndexChanged);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(528, 304);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(118, 35);
			this.btnDelete.TabIndex = 16;
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// frmAddEditContacts
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(704, 472);
			this.ControlBox = false;
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.lstContacts);
			this.Controls.Add(this.lblCompany);
			this.Controls.Add(this.cbxCompany);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.txtEmail);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.txtPhone2);
			this.Controls.Add(this.lblPhone2);
			this.Controls.Add(this.txtPhone);
			this.Controls.Add(this.lblPhone);
			this.Controls.Add(this.lblName);
			this.Name = "frmAddEditContacts";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add Edit Contacts";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#region add - edit contact controls

		// fill form fields based on selected contact
		private void PopulateControls()
		{
			// get a row from the contacts table for this ID
			string sql = "Select * FROM Contacts WHERE ContactID = ";
			sql += m_SelectedContactID.ToString();
			DataSet ds = CSUtilities.GetDataSet("contact",sql);
			// If no row comes back, the fields keep their earlier values and the loop below uses
			// the previous m_SelectedVendorID.
			if((ds != null) && (ds.Tables[0].Rows.Count > 0))
			{
				txtName.Text  = ds.Tables[0].Rows[0]["Name"].ToString();
				txtPhone.Text = ds.Tables[0].Rows[0]["PhoneOne"].ToString();
				txtPhone2.Text = ds.Tables[0].Rows[0]["PhoneTwo"].ToString();
				txtEmail.Text  = ds.Tables[0].Rows[0]["Email"].ToString();
				// remember the company this contact is associated with
				m_SelectedVendorID = (int)ds.Tables[0].Rows[0]["VendorID"];
			}
			// select the associated company
			for(int i=0; i < cbxCompany.Items.Count; ++i)
			{
				// NONE sits at index 0 with ID 0, so a VendorID of 0 selects it. Setting
				// SelectedIndex raises cbxCompany_SelectedIndexChanged, which writes the same
				// vendor ID back. If nothing matches, the combo keeps its current selection.
				if(((vendorsStruct)cbxCompany.Items[i]).vendorID == m_SelectedVendorID)
				{
					cbxCompany.SelectedIndex = i;
					return;
				}
			}
		}
		/// <summary>
		/// Clear leaves SelectedItem null, so the list handler returns early; setting index 0
		/// afterward fires it and loads the first contact's fields.
		/// </summary>
		private void PopulateContacts()
		{
			// clear the listbox
			lstContacts.Items.Clear();

			// get all rows from the Contacts table
			string sql = "SELECT * FROM Contacts";
			DataSet ds = CSUtilities.GetDataSet("contacts",sql);
			if((ds != null) && (ds.Tables[0].Rows.Count > 0))
			{
				for(int i=0; i < ds.Tables[0].Rows.Count; ++i)
				{
					contactsStruct contact = new contactsStruct();
					contact.contactID   = (int)ds.Tables[0].Rows[i]["ContactID"];
					contact.contactName = ds.Tables[0].Rows[i]["Name"].ToString();
					lstContacts.Items.Add(contact);
				}
				// initially select the first contact
				lstContacts.SelectedIndex = 0;
			}
		}
	
		/// <summary>
		/// NONE is added before the database rows, so company row i sits at combo index i+1. If the
		/// query returns no rows, NONE is added but not selected.
		/// </summary>
		private void PopulateVendors()
		{
			// add a null company to be used if a contact is not associated with a company
			vendorsStruct vendor = new vendorsStruct();
			vendor.vendorID    = 0;
			vendor.vendorsName = "NONE";
			cbxCompany.Items.Add(vendor);

			// get the list of companies
			string sql = "Select * FROM Vendors ORDER BY Name";
			DataSet ds = CSUtilities.GetDataSet("vendors",sql);
			if((ds != null) && (ds.Tables[0].Rows.Count > 0))
			{
				for(int i=0; i < ds.Tables[0].Rows.Count; ++i)
				{
					vendorsStruct vendor1 = new vendorsStruct();
					vendor1.vendorsName = ds.Tables[0].Rows[i]["Name"].ToString();
					vendor1.vendorID    = (int)ds.Tables[0].Rows[i]["VendorID"];
					cbxCompany.Items.Add(vendor1);
				}
				cbxCompany.SelectedIndex = 0;
			}
		}
		
		#endregion

		#region button logic

		// add a contact 
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// The same button starts an add and cancels it. Cancelling only disables the fields;
			// it does not reload the selected contact.
			if(m_IsAdding)
			{
				btnAdd.Text = "ADD";
				m_IsAdding = false;
				btnEdit.Enabled = true;
				btnAdd.Enabled  = true;
				btnSave.Enabled = false;
				EnableControls(false);
			}
			else
			{
				m_IsAdding = true;
				btnAdd.Text = "CANCEL";
				btnEdit.Enabled = false;
				btnSave.Enabled = true;
				txtName.Text = "";
				txtPhone.Text = "";
				txtPhone2.Text = "";
				txtEmail.Text = "";
				txtName.Focus();
				// Selecting NONE makes the combo handler reset m_SelectedVendorID to 0, so a new
				// contact starts with no company.
				cbxCompany.SelectedIndex = 0;
				EnableControls(true);
			}
			
		}
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// make sure we have a name
			string name = txtName.Text;
			// An empty name stops the save but leaves the add or edit mode active.
			if(name.Length <= 0)
			{
				MessageBox.Show("You must supply a name for this contact");
				return;
			}
			// munge variables
			name = "'" + name.Replace("'", "''") + "'";
			
			// Each optional field becomes a quoted SQL literal with each single quote doubled, for
			// example O'Brien becomes 'O''Brien'. An empty field becomes ' ', a single space.
			string phone = txtPhone.Text;
			if(phone.Length <=0)
				phone = "' '";
			else 
				phone = "'" + phone.Replace("'", "''") + "'";

			string phone2 = txtPhone2.Text;
			if(phone2.Length <=0)
				phone2 = "' '";
			else 
				phone2 = "'" + phone2.Replace("'", "''") + "'";

			string email = txtEmail.Text;
			if(email.Length <=0)
				email = "' '";
			else 
				email = "'" + email.Replace("'", "''") + "'";

			if(m_IsAdding)
			{
				m_IsAdding = false;
				// insert this contact into the database
				System.Text.StringBuilder sb = new System.Text.StringBuilder("INSERT INTO Contacts (Name,PhoneOne,PhoneTwo,Email,VendorID) VALUES(",350);
				sb.Append(name);              sb.Append("," + phone); sb.Append("," + phone2);
				sb.Append("," + email);       sb.Append("," + m_SelectedVendorID);   sb.Append(")");
				// The list is extended only when the insert reports a positive result.
				if(CSUtilities.IssueNonQuery(sb.ToString()) > 0)
				{
					// add the new contact to the list
					AddContactToList();
				}
			}
			else if(m_IsEditing)
			{
				m_IsEditing = false;
				// update the selected record
				System.Text.StringBuilder sb = new System.Text.StringBuilder("UPDATE Contacts Set Name = ");
				sb.Append(name);
				sb.Append(",PhoneOne = ");  sb.Append(phone);
				sb.Append(",PhoneTwo = ");  sb.Append(phone2);
				sb.Append(",email = ");     sb.Append(email);
				sb.Append(",VendorID = ");  sb.Append(m_SelectedVendorID);
				sb.Append(" WHERE ContactID = ");
				// The row is identified by the ID stored when the contact was picked in the list.
				sb.Append(m_SelectedContactID);
				CSUtilities.IssueNonQuery(sb.ToString());
			}

			// Both modes end here with the buttons reset and the fields disabled.
			btnSave.Enabled = false;
			btnEdit.Enabled = true;
			btnAdd.Enabled  = true;
			btnEdit.Text    = "EDIT";
			btnAdd.Text     = "ADD";
			EnableControls(false);
		}
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			if(m_IsEditing)
			{
				btnEdit.Text = "EDIT";
				m_IsEditing  = false;
				btnEdit.Enabled = true;
				btnAdd.Enabled  = true;
				btnSave.Enabled = false;
				EnableControls(false);
			}
			else
			{
				// make sure a contact is selected
				if(m_SelectedContactID == 0)
				{
					// The ID is 0 until a list item has been selected.
					MessageBox.Show("You must select a contact");
					return;
				}
				m_IsEditing = true;
				btnEdit.Text = "CANCEL";
				btnEdit.Enabled = true;
				btnSave.Enabled = false;
				btnSave.Enabled = true;
				EnableControls(true);
			}
		}

		// contact has been changed
		private void lstContacts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// get the struct associated with this item
			if(lstContacts.SelectedItem == null)
				return;
			// Every item added to the list is a contactsStruct, so this cast matches what
			// PopulateContacts and AddContactToList store.
			contactsStruct struc = (contactsStruct) lstContacts.SelectedItem;
			m_SelectedContactID  = struc.contactID;
			// set control contents
			PopulateControls();
		}
		private void AddContactToList()
		{
			// get the ID value of this addition
			string sql = "Select MAX(ContactID) FROM Contacts";
			// The new row's ID is taken as the largest ContactID in the table.
			DataSet ds = CSUtilities.GetDataSet("maxID",sql);
			if((ds == null) || (ds.Tables[0].Rows.Count <= 0))
			{
			}
			else 
			{
				contactsStruct struc = new contactsStruct();
				struc.contactID   = (int)ds.Tables[0].Rows[0][0];
				struc.contactName = txtName.Text;
				lstContacts.Items.Add(struc);
				// select the ID of the new addition
				m_SelectedContactID = struc.contactID;
				// The new item is last in the list. Selecting it fires the list handler, which
				// reloads the fields from the database.
				lstContacts.SelectedIndex = lstContacts.Items.Count - 1;
			}
		}

		// enable or disable the editing controls
		private void EnableControls(bool enable)
		{
			// Only the data fields are toggled; the list and the buttons are handled by the
			// callers.
			txtName.Enabled  = enable;
			txtPhone.Enabled = enable;
			txtPhone2.Enabled = enable;
			txtEmail.Enabled = enable;
			cbxCompany.Enabled = enable;
		}

		// remember the selected company
		private void cbxCompany_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Guards the SelectedItem cast while the combo is still empty.
			if(cbxCompany.Items.Count <= 0)
				return;

			vendorsStruct struc = (vendorsStruct) cbxCompany.SelectedItem;
			m_SelectedVendorID = struc.vendorID;
		}

		// delete the selected contact
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// make sure a contact is selected
			if(m_SelectedContactID == 0)
			{
				MessageBox.Show("You must select a contact to delete");
				return;
			}
			// delete this contact's ID
			string delCommand = "Delete from Contacts where ContactID = ";
			delCommand += m_SelectedContactID.ToString() ;
			// After the delete the list is rebuilt, and its first contact is selected, which
			// updates m_SelectedContactID through the list handler.
			CSUtilities.IssueNonQuery(delCommand);
			PopulateContacts();
		}
		#endregion
	}
}
