/*
 * Maintains vendor records through a list of vendors on the left and an editable detail panel on
 * the right. The constructor loads states and then vendors. Selecting a list entry sets
 * m_SelectedVendor, and PopulateControlsByVendorID and PopulateContacts then fill the fields from
 * the database. Add New and Edit switch the form into add or edit mode, which enables the fields
 * and Save. Save builds an INSERT when m_IsAdding is set and an UPDATE otherwise, and writes the
 * preferred contact from m_PreferredContactID, which the contact combo's selection handler keeps
 * current.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElreRia
{
	public class frmAddEditVendors : Form
	{
		private Label				lblCompanyName;
		private TextBox				txtCompanyName;
		private Label				lblAddress;
		private TextBox				txtAddress;
		private Label				lblAddress2;
		private TextBox				txtAddress2;
		private Label				lblCity;
		private TextBox				txtCity;
		private Label				lblState;
		private ComboBox			cbxStates;
		private Label				label1;
		private TextBox				txtZipCode;
		private Label				lblDash;
		private TextBox				txtZipPlusFour;
		private Label				lblAccountNumber;
		private TextBox				txtAccountNumber;
		private Label				lblPhone;
		private FlxMaskBox.FlexMaskEditBox				txtPhone;
		private FlxMaskBox.FlexMaskEditBox				txtPhone2;
		private Label				lblPhone2;
		private FlxMaskBox.FlexMaskEditBox				txtFax;
		private Label				label2;
		private Label				lblWebSite;
		private TextBox				txtWebSite;
		private Label				label3;
		private ComboBox			cbxPreferredContact;
		private CSButton				btnSave;
		private ListBox				lstVendors;
		private CSButton				btnAddNew;
		private CSButton				btnEdit;
		private CSButton				btnAddContact;
		private CSButton				btnDone;
		/// <summary>
		/// m_IsAdding chooses INSERT over UPDATE in btnSave_Click, and m_IsEditing only decides
		/// which way btnEdit_Click toggles.
		/// </summary>
		bool m_IsAdding, m_IsEditing;
		/// <summary>
		/// m_SelectedVendor holds the VendorID of the chosen list entry, with 0 meaning none, and
		/// is used in every WHERE clause. m_PreferredContactID is the value written to the
		/// PreferredContactID column.
		/// </summary>
		int m_PreferredContactID, m_SelectedVendor;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmAddEditVendors()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_PreferredContactID = 0;

			// Replaces the designer's mask on all three phone boxes with the shared mask from
			// CSGlobals.
			txtPhone.Mask = CSGlobals.PhoneMask;
			txtPhone2.Mask = CSGlobals.PhoneMask;
			txtFax.Mask = CSGlobals.PhoneMask;

			string s = "Select * from States ORDER BY State";
			try
			{
				System.Data.DataSet TheDataSet=CSUtilities.GetDataSet("state",s);
			
				// "NONE" always sits at index 0, even when the query returns no data set, so
				// SelectedIndex = 0 is valid and ClearControls has an entry to select.
				cbxStates.Items.Add("NONE");
				if(TheDataSet!=null)
				{
					int iCount=TheDataSet.Tables[0].Rows.Count;
					for(int i=0;i<iCount; i++)
					{
						cbxStates.Items.Add(TheDataSet.Tables[0].Rows[i]["State"].ToString());	
					}
				}

				cbxStates.SelectedIndex=0;
			}
				
			
			catch (Exception err)
			{
				// If loading states fails, the combo keeps whatever items were added before the
				// failure and construction continues.
				string x=err.Message;
			}

			// PopulateVendors sets SelectedIndex to 0, which raises
			// lstVendors_SelectedIndexChanged and already loads the first vendor. With no vendor
			// rows, m_SelectedVendor stays 0 and the fields stay empty.
			PopulateVendors();
			if(m_SelectedVendor != 0)
				PopulateControlsByVendorID();
			m_IsAdding = false;
			m_IsEditing = false;
			// The form opens read-only, and Add New or Edit must be pressed before Save becomes
			// usable.
			EnableControls(false);
			btnSave.Enabled = false;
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
			this.lblCompanyName = new System.Windows.Forms.Label();
			this.txtCompanyName = new System.Windows.Forms.TextBox();
			this.lblAddress = new System.Windows.Forms.Label();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.lblAddress2 = new System.Windows.Forms.Label();
			this.txtAddress2 = new System.Windows.Forms.TextBox();
			this.lblCity = new System.Windows.Forms.Label();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.lblState = new System.Windows.Forms.Label();
			this.cbxStates = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtZipCode = new System.Windows.Forms.TextBox();
			this.lblDash = new System.Windows.Forms.Label();
			this.txtZipPlusFour = new System.Windows.Forms.TextBox();
			this.lblAccountNumber = new System.Windows.Forms.Label();
			this.txtAccountNumber = new System.Windows.Forms.TextBox();
			this.lblPhone = new System.Windows.Forms.Label();
			this.txtPhone = new FlxMaskBox.FlexMaskEditBox();
			this.txtPhone2 = new FlxMaskBox.FlexMaskEditBox();
			this.lblPhone2 = new System.Windows.Forms.Label();
			this.txtFax = new FlxMaskBox.FlexMaskEditBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblWebSite = new System.Windows.Forms.Label();
			this.txtWebSite = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbxPreferredContact = new System.Windows.Forms.ComboBox();
			this.btnSave = new ElreRia.CSButton();
			this.lstVendors = new System.Windows.Forms.ListBox();
			this.btnAddNew = new ElreRia.CSButton();
			this.btnEdit = new ElreRia.CSButton();
			this.btnAddContact = new ElreRia.CSButton();
			this.btnDone = new ElreRia.CSButton();
			this.SuspendLayout();
			// 
			// lblCompanyName
			// 
			this.lblCompanyName.Location = new System.Drawing.Point(288, 32);
			this.lblCompanyName.Name = "lblCompanyName";
			this.lblCompanyName.Size = new System.Drawing.Size(128, 22);
			this.lblCompanyName.TabIndex = 0;
			this.lblCompanyName.Text = "Company Name";
			this.lblCompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCompanyName
			// 
			this.txtCompanyName.Location = new System.Drawing.Point(424, 32);
			this.txtCompanyName.Name = "txtCompanyName";
			this.txtCompanyName.Size = new System.Drawing.Size(224, 20);
			this.txtCompanyName.TabIndex = 0;
			// 
			// lblAddress
			// 
			this.lblAddress.Location = new System.Drawing.Point(288, 56);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(128, 22);
			this.lblAddress.TabIndex = 2;
			this.lblAddress.Text = "Address";
			this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAddress
			// 
			this.txtAddress.Location = new System.Drawing.Point(424, 56);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(224, 20);
			this.txtAddress.TabIndex = 1;
			// 
			// lblAddress2
			// 
			this.lblAddress2.Location = new System.Drawing.Point(288, 80);
			this.lblAddress2.Name = "lblAddress2";
			this.lblAddress2.Size = new System.Drawing.Size(128, 22);
			this.lblAddress2.TabIndex = 4;
			this.lblAddress2.Text = "Address 2";
			this.lblAddress2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAddress2
			// 
			this.txtAddress2.Location = new System.Drawing.Point(424, 80);
			this.txtAddress2.Name = "txtAddress2";
			this.txtAddress2.Size = new System.Drawing.Size(224, 20);
			this.txtAddress2.TabIndex = 2;
			// 
			// lblCity
			// 
			this.lblCity.Location = new System.Drawing.Point(288, 128);
			this.lblCity.Name = "lblCity";
			this.lblCity.Size = new System.Drawing.Size(128, 22);
			this.lblCity.TabIndex = 6;
			this.lblCity.Text = "City";
			this.lblCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCity
			// 
			this.txtCity.Location = new System.Drawing.Point(424, 128);
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(200, 20);
			this.txtCity.TabIndex = 4;
			// 
			// lblState
			// 
			this.lblState.Location = new System.Drawing.Point(288, 152);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(128, 22);
			this.lblState.TabIndex = 8;
			this.lblState.Text = "State";
			this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbxStates
			// 
			this.cbxStates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxStates.Location = new System.Drawing.Point(424, 152);
			this.cbxStates.Name = "cbxStates";
			this.cbxStates.Size = new System.Drawing.Size(200, 21);
			this.cbxStates.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(288, 176);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 22);
			this.label1.TabIndex = 10;
			this.label1.Text = "Zip Code";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtZipCode
			// 
			this.txtZipCode.Location = new System.Drawing.Point(424, 176);
			this.txtZipCode.Name = "txtZipCode";
			this.txtZipCode.Size = new System.Drawing.Size(92, 20);
			this.txtZipCode.TabIndex = 6;
			// 
			// lblDash
			// 
			this.lblDash.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDash.Location = new System.Drawing.Point(528, 176);
			this.lblDash.Name = "lblDash";
			this.lblDash.Size = new System.Drawing.Size(24, 22);
			this.lblDash.TabIndex = 12;
			this.lblDash.Text = "-";
			this.lblDash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtZipPlusFour
			// 
			this.txtZipPlusFour.Location = new System.Drawing.Point(552, 176);
			this.txtZipPlusFour.Name = "txtZipPlusFour";
			this.txtZipPlusFour.Size = new System.Drawing.Size(72, 20);
			this.txtZipPlusFour.TabIndex = 7;
			// 
			// lblAccountNumber
			// 
			this.lblAccountNumber.Location = new System.Drawing.Point(288, 104);
			this.lblAccountNumber.Name = "lblAccountNumber";
			this.lblAccountNumber.Size = new System.Drawing.Size(128, 22);
			this.lblAccountNumber.TabIndex = 14;
			this.lblAccountNumber.Text = "Account Number";
			this.lblAccountNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAccountNumber
			// 
			this.txtAccountNumber.Location = new System.Drawing.Point(424, 104);
			this.txtAccountNumber.Name = "txtAccountNumber";
			this.txtAccountNumber.Size = new System.Drawing.Size(224, 20);
			this.txtAccountNumber.TabIndex = 3;
			// 
			// lblPhone
			// 
			this.lblPhone.Location = new System.Drawing.Point(288, 200);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new System.Drawing.Size(128, 22);
			this.lblPhone.TabIndex = 16;
			this.lblPhone.Text = "Phone";
			this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtPhone
			// 
			this.txtPhone.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtPhone.Location = new System.Drawing.Point(424, 200);
			this.txtPhone.Mask = "(###) ###-####";
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(168, 20);
			this.txtPhone.TabIndex = 8;
			// 
			// txtPhone2
			// 
			this.txtPhone2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtPhone2.Location = new System.Drawing.Point(424, 224);
			this.txtPhone2.Mask = "(###) ###-####";
			this.txtPhone2.Name = "txtPhone2";
			this.txtPhone2.Size = new System.Drawing.Size(168, 20);
			this.txtPhone2.TabIndex = 9;
			// 
			// lblPhone2
			// 
			this.lblPhone2.Location = new System.Drawing.Point(288, 224);
			this.lblPhone2.Name = "lblPhone2";
			this.lblPhone2.Size = new System.Drawing.Size(128, 22);
			this.lblPhone2.TabIndex = 18;
			this.lblPhone2.Text = "Phone2";
			this.lblPhone2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFax
			// 
			this.txtFax.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtFax.Location = new System.Drawing.Point(424, 248);
			this.txtFax.Mask = "(###) ###-####";
			this.txtFax.Name = "txtFax";
			this.txtFax.Size = new System.Drawing.Size(168, 20);
			this.txtFax.TabIndex = 10;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(288, 248);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 22);
			this.label2.TabIndex = 20;
			this.label2.Text = "Fax";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblWebSite
			// 
			this.lblWebSite.Location = new System.Drawing.Point(288, 272);
			this.lblWebSite.Name = "lblWebSite";
			this.lblWebSite.Size = new System.Drawing.Size(128, 22);
			this.lblWebSite.TabIndex = 22;
			this.lblWebSite.Text = "Web site";
			this.lblWebSite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtWebSite
			// 
			this.txtWebSite.Location = new System.Drawing.Point(424, 272);
			this.txtWebSite.Name = "txtWebSite";
			this.txtWebSite.Size = new System.Drawing.Size(224, 20);
			this.txtWebSite.TabIndex = 11;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(288, 296);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 22);
			this.label3.TabIndex = 28;
			this.label3.Text = "Preferred Contact";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbxPreferredContact
			// 
			this.cbxPreferredContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxPreferredContact.Location = new System.Drawing.Point(424, 296);
			this.cbxPreferredContact.Name = "cbxPreferredContact";
			this.cbxPreferredContact.Size = new System.Drawing.Size(224, 21);
			this.cbxPreferredContact.TabIndex = 12;
			this.cbxPreferredContact.SelectedIndexChanged += new System.EventHandler(this.cbxPreferredContact_SelectedIndexChanged);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(264, 360);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(128, 48);
			this.btnSave.TabIndex = 13;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// lstVendors
			// 
			this.lstVendors.Dock = System.Windows.Forms.DockStyle.Left;
			this.lstVendors.Location = new System.Drawing.Point(0, 0);
			this.lstVendors.Name = "lstVendors";
			this.lstVendors.Size = new System.Drawing.Size(240, 498);
			this.lstVendors.TabIndex = 30;
			this.lstVendors.SelectedIndexChanged += new System.EventHandler(this.lstVendors_SelectedIndexChanged);
			// 
			// btnAddNew
			// 
			this.btnAddNew.Location = new System.Drawing.Point(400, 360);
			this.btnAddNew.Name = "btnAddNew";
			this.btnAddNew.Size = new System.Drawing.Size(128, 48);
			this.btnAddNew.TabIndex = 14;
			this.btnAddNew.Text = "Add New";
			this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(536, 360);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(128, 48);
			this.btnEdit.TabIndex = 15;
			this.btnEdit.Text = "Edit this vendor";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnAddContact
			// 
			this.btnAddContact.Location = new System.Drawing.Point(336, 416);
			this.btnAddContact.Name = "btnAddContact";
			this.btnAddContact.Size = new System.Drawing.Size(128, 48);
			this.btnAddContact.TabIndex = 16;
			this.btnAddContact.Text = "Add / Edit Contacts";
			this.btnAddContact.Click += new System.EventHandler(this.btnAddContact_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDone.Location = new System.Drawing.Point(472, 416);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(128, 48);
			this.btnDone.TabIndex = 17;
			this.btnDone.Text = "Done";
			// 
			// frmAddEditVendors
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(744, 504);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnAddContact);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnAddNew);
			this.Controls.Add(this.lstVendors);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.cbxPreferredContact);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtWebSite);
			this.Controls.Add(this.lblWebSite);
			this.Controls.Add(this.txtFax);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtPhone2);
			this.Controls.Add(this.lblPhone2);
			this.Controls.Add(this.txtPhone);
			this.Controls.Add(this.lblPhone);
			this.Controls.Add(this.txtAccountNumber);
			this.Controls.Add(this.lblAccountNumber);
			this.Controls.Add(this.txtZipPlusFour);
			this.Controls.Add(this.lblDash);
			this.Controls.Add(this.txtZipCode);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cbxStates);
			this.Controls.Add(this.lblState);
			this.Controls.Add(this.txtCity);
			this.Controls.Add(this.lblCity);
			this.Controls.Add(this.txtAddress2);
			this.Controls.Add(this.lblAddress2);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.txtCompanyName);
			this.Controls.Add(this.lblCompanyName);
			this.Name = "frmAddEditVendors";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add/Edit Vendors";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Vendor list items carry the VendorID alongside the name, and the ListBox shows them by
		/// their ToString, which is the name.
		/// </summary>
		struct vendorsStruct
		{
			public string vendorsName;
			public int vendorID;
			public override string ToString()
			{
				return vendorsName.ToString(); 
			}
		}
		/// <summary>
		/// Contact combo items pair a display name with a ContactID, and the entry with ID 0 stands
		/// for "NONE".
		/// </summary>
		struct preferredContacts
		{
			public string contactName;
			public int contactID;
			public override string ToString()
			{
				return contactName.ToString();
			}
		}
		/// <summary>
		/// Rebuilds the contact combo for m_SelectedVendor. Selecting index 0 raises
		/// cbxPreferredContact_SelectedIndexChanged, which resets m_PreferredContactID to 0, so
		/// callers must read the stored preferred contact after this runs.
		/// </summary>
		void PopulateContacts()
		{
			cbxPreferredContact.Items.Clear();
			string retStr = "SELECT * FROM Contacts WHERE VendorID = ";
			retStr += m_SelectedVendor.ToString();
			System.Data.DataSet TheContacts = CSUtilities.GetDataSet("contacts", retStr);
			preferredContacts p;
			p.contactName = "NONE";
			p.contactID = 0;
			cbxPreferredContact.Items.Add(p);
			cbxPreferredContact.SelectedIndex = 0;
			if(TheContacts != null)
			{
				for(int i=0;i<TheContacts.Tables[0].Rows.Count; i++)
				{
					preferredContacts q;
					// The unboxing cast needs the ContactID column to hold an int.
					q.contactID = (int) TheContacts.Tables[0].Rows[i]["ContactID"];
					q.contactName = TheContacts.Tables[0].Rows[i]["Name"].ToString();
					cbxPreferredContact.Items.Add( q );
				}
				cbxPreferredContact.SelectedIndex = 0;
			}
		}
		/// <summary>
		/// Reloads the vendor list in name order. With no rows, the list stays empty and no
		/// selection event fires.
		/// </summary>
		void PopulateVendors()
		{
			lstVendors.Items.Clear();
			string retStr = "Select * FROM Vendors ORDER BY Name";
				System.Data.DataSet TheVendors = CSUtilities.GetDataSet("vendors", retStr);
				if(TheVendors != null && TheVendors.Tables[0].Rows.Count > 0)
				{
					for(int i=0;i<TheVendors.Tables[0].Rows.Count; i++)
					{
						vendorsStruct v;
						v.vendorsName = TheVendors.Tables[0].Rows[i]["Name"].ToString();
						v.vendorID = (int) TheVendors.Tables[0].Rows[i]["VendorID"];
						lstVendors.Items.Add(v);
					}
					lstVendors.SelectedIndex = 0;
				}
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal, so O'Brien becomes
		/// O''Brien. A null value becomes an empty literal.
		/// </summary>
		static string SqlText(string s)
		{
			return s == null ? "" : s.Replace("'", "''");
		}

		private void btnSave_Click(object sender,  System.EventArgs e)
		{
			// The company name is the only required field.
			if (txtCompanyName.Text.Length <= 0)
			{
				MessageBox.Show("You must supply a name for this vendor");
				return;
			}
			// Capacity starts at 150 characters and grows as needed for long field values.
			System.Text.StringBuilder sqlStr= new System.Text.StringBuilder(150);
			if(m_IsAdding)
			{
				sqlStr.Append("INSERT INTO Vendors (Name,PreferredContactID,AddressOne,AddressTwo,City,State,ZipCode,ZipPlusFour,CustomerNumber,PhoneOne,PhoneTwo,Fax,Website) VALUES("); 
				sqlStr.Append("'" + SqlText(txtCompanyName.Text) + "'" );
				// The preferred contact ID is appended unquoted because the column is numeric.
				sqlStr.Append("," + m_PreferredContactID);
				sqlStr.Append(",'" + SqlText(txtAddress.Text)  + "'");
				sqlStr.Append(",'" + SqlText(txtAddress2.Text)  + "'");
				sqlStr.Append(",'" + SqlText(txtCity.Text)  + "'");
				sqlStr.Append(",'" + SqlText(cbxStates.Text)  + "'");
				sqlStr.Append(",'" + SqlText(txtZipCode.Text)  + "'");
				sqlStr.Append(",'" + SqlText(txtZipPlusFour.Text)  + "'");
				sqlStr.Append(",'" + SqlText(txtAccountNumber.Text)  + "'");
				sqlStr.Append(",'" + SqlText(txtPhone.Text)  + "'");
				sqlStr.Append(",'" + SqlText(txtPhone2.Text)  + "'");
				sqlStr.Append(",'" + SqlText(txtFax.Text)  + "'");
				sqlStr.Append(",'" + SqlText(txtWebSite.Text)  + "'");
				sqlStr.Append( ")");
				CSUtilities.IssueNonQuery(sqlStr.ToString());
				EnableControls(false);
				// Takes the highest VendorID as the ID of the row just inserted.
				string cmd = "SELECT MAX(VendorID) FROM Vendors";
				System.Data.DataSet TheDataSet = CSUtilities.GetDataSet("highest", cmd);
				if(TheDataSet != null && TheDataSet.Tables[0].Rows.Count > 0)
				{
					m_SelectedVendor = (int) TheDataSet.Tables[0].Rows[0][0];
				}
				vendorsStruct w;
				w.vendorID = m_SelectedVendor;
				w.vendorsName  = txtCompanyName.Text;
				// The new vendor goes to the end of the list and not into name order, until the
				// list is next reloaded.
				lstVendors.Items.Add(w);
				// Selecting the new entry raises lstVendors_SelectedIndexChanged, which reloads
				// the vendor and its contacts from the database.
				lstVendors.SelectedIndex = lstVendors.Items.Count -1;
				m_IsAdding = false;
			}
			else
			{
				
				// Edit writes every field, so clearing a text box blanks the stored value. State
				// and PreferredContactID are always written.
				sqlStr.Append("UPDATE Vendors SET ");
				sqlStr.Append("Name = '"); 
				sqlStr.Append( SqlText(txtCompanyName.Text) );
				sqlStr.Append("'" );
				sqlStr.Append(",PreferredContactID = "+ m_PreferredContactID);
				
				sqlStr.Append(",AddressOne = '" + SqlText(txtAddress.Text)  +"'");

				sqlStr.Append(",AddressTwo = '" + SqlText(txtAddress2.Text) +"'");

				sqlStr.Append(",City = '" + SqlText(txtCity.Text)  +"'");

				sqlStr.Append(",State = '" + SqlText(cbxStates.Text) +"'");


				sqlStr.Append(",ZipCode = '" + SqlText(txtZipCode.Text) +"'");

				sqlStr.Append( ",ZipPlusFour = '" + SqlText(txtZipPlusFour.Text)  +"'");

				sqlStr.Append(",CustomerNumber = '" + SqlText(txtAccountNumber.Text)  +"'") ;
				sqlStr.Append(",PhoneOne = '" + SqlText(txtPhone.Text)  +"'");

				sqlStr.Append(",PhoneTwo = '" + SqlText(txtPhone2.Text)  +"'");


				sqlStr.Append(",Fax = '" + SqlText(txtFax.Text)  +"'"); 
				sqlStr.Append(",WebSite = '" + SqlText(txtWebSite.Text)  +"'");

				// Only the row of the currently selected vendor is updated.
				sqlStr.Append(" WHERE VendorID = " + m_SelectedVendor);
				CSUtilities.IssueNonQuery(sqlStr.ToString());
			}
			// Both branches end by restoring the buttons and locking the fields again.
			btnEdit.Enabled = true;
			btnAddNew.Enabled = true;
			btnAddNew.Text = "ADD NEW";
			EnableControls(false);
		}

		private void lstVendors_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		// SelectedItem is unboxed as vendorsStruct, so every list item must be of that type.
		if(lstVendors.Items.Count == 0) return;
			vendorsStruct v = (vendorsStruct) lstVendors.SelectedItem;
			m_SelectedVendor = v.vendorID;
			if(m_SelectedVendor != 0)
				PopulateControlsByVendorID();
			
		}
		/// <summary>
		/// Contacts are loaded first because PopulateContacts resets m_PreferredContactID to 0. The
		/// vendor row then sets the real value, and finally the contact's name is looked up and
		/// selected in the combo.
		/// </summary>
		void PopulateControlsByVendorID()
		{
			if(m_SelectedVendor == 0)
			{
				System.Windows.Forms.MessageBox.Show("You must select a vendor from the list");
				return;
			}
			PopulateContacts();
			string str = "SELECT * FROM Vendors WHERE VendorID = ";
			str += m_SelectedVendor.ToString();
			System.Data.DataSet TheVendor = CSUtilities.GetDataSet("vendor", str);
				
			if(TheVendor != null)
			{
				// Only row 0 of the result is read, since VendorID identifies one vendor.
				txtCompanyName.Text = TheVendor.Tables[0].Rows[0]["Name"].ToString();
				txtPhone.Text = TheVendor.Tables[0].Rows[0]["PhoneOne"].ToString();
				txtPhone2.Text = TheVendor.Tables[0].Rows[0]["PhoneTwo"].ToString();
				txtFax.Text= TheVendor.Tables[0].Rows[0]["Fax"].ToString();
				txtWebSite.Text = TheVendor.Tables[0].Rows[0]["WebSite"].ToString();
				txtAccountNumber.Text = TheVendor.Tables[0].Rows[0]["CustomerNumber"].ToString();
				txtAddress.Text = TheVendor.Tables[0].Rows[0]["AddressOne"].ToString();
				txtAddress2.Text = TheVendor.Tables[0].Rows[0]["AddressTwo"].ToString();
				txtCity.Text = TheVendor.Tables[0].Rows[0]["City"].ToString();				
				CSUtilities.SetComboBoxTo(TheVendor.Tables[0].Rows[0]["State"].ToString(), cbxStates);
				txtZipCode.Text = TheVendor.Tables[0].Rows[0]["ZipCode"].ToString();
				txtZipPlusFour.Text= TheVendor.Tables[0].Rows[0]["ZipPlusFour"].ToString();
				// This unboxing cast needs an int in PreferredContactID, and the value is read
				// again at 652.
				m_PreferredContactID = (int) TheVendor.Tables[0].Rows[0]["PreferredContactID"];
			}
			string prefCon = "Select Name From Contacts WHERE ContactID = " ;
			prefCon += m_PreferredContactID.ToString();

			System.Data.DataSet PreferredContacts= CSUtilities.GetDataSet("preferred Contact", prefCon);
			
			// When the ID is 0 or matches no contact, no row comes back and the combo stays on
			// "NONE".
			if(PreferredContacts != null && PreferredContacts.Tables[0].Rows.Count>0)
				CSUtilities.SetComboBoxTo(PreferredContacts.Tables[0].Rows[0][0].ToString(), cbxPreferredContact);
		}

		/// <summary>
		/// Acts as a toggle. The first click clears and enables the fields for a new vendor, and
		/// the second click (labelled CANCEL) discards the input and reloads the selected vendor.
		/// </summary>
		private void btnAddNew_Click(object sender, System.EventArgs e)
		{
			if(!m_IsAdding)
			{
				m_IsAdding = true;
				btnAddNew.Text = "CANCEL";
				ClearControls();
				txtCompanyName.Focus();
				btnEdit.Enabled = false;
				btnAddContact.Enabled = true;
				btnSave.Enabled = true;
			
			}
			else
			{
				m_IsAdding = false;
				btnAddNew.Text = "ADD NEW";
				btnSave.Enabled = false;
				if(m_SelectedVendor>0)
				{
					PopulateControlsByVendorID();
				}
				EnableControls(false);
				btnEdit.Enabled = true;
			}
		}
		/// <summary>
		/// Empties every field, sets both combos back to "NONE", and then enables the fields for
		/// input.
		/// </summary>
		void ClearControls()
		{
			txtCompanyName.Text = "";
			txtAddress.Text = "";
			txtAddress2.Text = "";
			txtCity.Text = "";
			CSUtilities.SetComboBoxTo("NONE", cbxPreferredContact);
			CSUtilities.SetComboBoxTo("NONE",cbxStates);
			txtZipCode.Text = "";
			txtZipPlusFour.Text = "";
			txtAccountNumber.Text = "";
			txtPhone.Text = "";
			txtPhone2.Text = "";
			txtFax.Text = "";
			txtWebSite.Text = "";
			EnableControls(true);
		}
		/// <summary>
		/// Affects only the data fields, and callers set the button states themselves.
		/// </summary>
		void EnableControls(bool enable)
		{
			txtCompanyName.Enabled = enable;
			txtAddress.Enabled= enable;
			txtAddress2.Enabled= enable;
			txtCity.Enabled = enable;
			cbxPreferredContact.Enabled = enable;
			cbxStates.Enabled = enable;
			txtZipCode.Enabled = enable;
			txtZipPlusFour.Enabled = enable;
			txtAccountNumber.Enabled= enable;
			txtPhone.Enabled= enable;
			txtPhone2.Enabled= enable;
			txtFax.Enabled = enable;
			txtWebSite.Enabled = enable;
		}
		/// <summary>
		/// Acts as a toggle. Entering edit mode enables the fields and Save and disables Add New,
		/// and the second click (CANCEL) reverses this without reloading, so any values typed stay
		/// on screen.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			if(!m_IsEditing)
			{
				EnableControls(true);
				m_IsEditing = true;
				btnEdit.Text = "CANCEL";
				btnAddNew.Enabled = false;
				btnSave.Enabled = true;
			}
			else
			{
				EnableControls(false);
				m_IsEditing = false;
				btnEdit.Text = "Edit this vendor";
				btnAddNew.Enabled = true;
				btnSave.Enabled = false;
			}
		}

		private void btnAddContact_Click(object sender, System.EventArgs e)
		{
			// ShowDialog blocks until the contact editor closes, so the reload below sees its
			// changes.
			frmAddEditContacts TheForm = new frmAddEditContacts();
			TheForm.ShowDialog();
			// Outside add mode, reloads after the contact editor closes so new or renamed contacts
			// show up in the preferred list.
			if(!m_IsAdding)
				PopulateControlsByVendorID();
		}

		private void cbxPreferredContact_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each combo item is a preferredContacts value, so the selected item's contactID
			// becomes the ID that Save writes.
			preferredContacts p = (preferredContacts) cbxPreferredContact.SelectedItem;
			m_PreferredContactID = p.contactID;
		}

		
		
	}
}
