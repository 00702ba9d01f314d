/*
 * Provides a dialog that either creates a minimal new member record or attaches an existing member
 * to a parent member. The caller constructs it, can set ParentMemberID, calls PopulateControls,
 * shows it, and on DialogResult.OK reads MemberID, IsNewMember and CanUseGuestPasses. Save checks
 * the required fields and the card number, inserts a members row, reads its MemberID back, then
 * inserts the matching MemberDetails row. Search lets the user pick an existing member and points
 * its ResponsibleMemberID at the parent. Every query goes through CSUtilities as SQL text built
 * from strings, with single quotes in user text doubled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;


namespace ElreRia
{
	/// <summary>
	/// dialog used for entering the minimal amount of information needed to create a member
	/// </summary>
	public class frmQuickAddMember : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFirstName;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.Label lblMiddle;
		private System.Windows.Forms.TextBox txtMiddle;
		private System.Windows.Forms.Label lbllastName;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.Label lblAddress2;
		private System.Windows.Forms.TextBox txtAddress2;
		private System.Windows.Forms.Label lblCity;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.ComboBox cbxState;
		private System.Windows.Forms.Label lblZipCode;
		private System.Windows.Forms.TextBox txtZipCode;
		private System.Windows.Forms.DateTimePicker dtpDOB;
		private System.Windows.Forms.Label lblDateOfBirth;
		private System.Windows.Forms.GroupBox gbxGender;
		private System.Windows.Forms.RadioButton rbnMale;
		private System.Windows.Forms.RadioButton rbnFemale;
		private System.Windows.Forms.Label lblCardNumber;
		private System.Windows.Forms.TextBox txtCardNumber;
		private CSButton btnCancel;
		private CSButton btnSave;
		private CSButton btnSearch;
		private System.Windows.Forms.CheckBox chbxCanUseGuestPasses;
		/// <summary>
		/// set by btnSave_Click to the id read back for the new row, or by btnSearch_Click to the
		/// chosen member; it stays zero if neither succeeds.
		/// </summary>
		private int _MemberID;
		/// <summary>
		/// zero means there is no parent, so PopulateControls skips the defaults; otherwise it
		/// becomes the ResponsibleMemberID written by both save and search.
		/// </summary>
		private int _ParentMemberID;
		/// <summary>
		/// true after a save, or after a search that returned a prospect; false after a search that
		/// returned a regular member.
		/// </summary>
		private bool _IsNewMember;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Label lblHomePhone;
		private System.Windows.Forms.MaskedTextBox txtHomePhone;
		public int MemberID { get {return _MemberID;}}
		/// <summary>
		/// copied from the checkbox only when save or search succeeds, so a cancelled dialog
		/// reports false.
		/// </summary>
		private bool _CanUseGuestPasses;
		/// <summary>
		/// required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// _CanUseGuestPasses starts false, so CanUseGuestPasses reads false until save or search
		/// succeeds.
		/// </summary>
		public frmQuickAddMember()
		{
			//
			// required for windows forms designer support
			//
			InitializeComponent();

			_CanUseGuestPasses = false;
		}

		/// <summary>
		/// clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose, not from the finalizer path.
			if( disposing )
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
		/// required method for designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblFirstName = new System.Windows.Forms.Label();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.lblMiddle = new System.Windows.Forms.Label();
			this.txtMiddle = new System.Windows.Forms.TextBox();
			this.lbllastName = new System.Windows.Forms.Label();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.lblAddress = new System.Windows.Forms.Label();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.lblAddress2 = new System.Windows.Forms.Label();
			this.txtAddress2 = new System.Windows.Forms.TextBox();
			this.lblCity = new System.Windows.Forms.Label();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.lblState = new System.Windows.Forms.Label();
			this.cbxState = new System.Windows.Forms.ComboBox();
			this.lblZipCode = new System.Windows.Forms.Label();
			this.txtZipCode = new System.Windows.Forms.TextBox();
			this.dtpDOB = new System.Windows.Forms.DateTimePicker();
			this.lblDateOfBirth = new System.Windows.Forms.Label();
			this.gbxGender = new System.Windows.Forms.GroupBox();
			this.rbnFemale = new System.Windows.Forms.RadioButton();
			this.rbnMale = new System.Windows.Forms.RadioButton();
			this.lblCardNumber = new System.Windows.Forms.Label();
			this.txtCardNumber = new System.Windows.Forms.TextBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.btnSearch = new CSButton();
			this.chbxCanUseGuestPasses = new System.Windows.Forms.CheckBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.lblHomePhone = new System.Windows.Forms.Label();
			this.txtHomePhone = new System.Windows.Forms.MaskedTextBox();
			this.gbxGender.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblFirstName
			// 
			this.lblFirstName.Location = new System.Drawing.Point(24, 32);
			this.lblFirstName.Name = "lblFirstName";
			this.lblFirstName.Size = new System.Drawing.Size(102, 13);
			this.lblFirstName.TabIndex = 0;
			this.lblFirstName.Text = "First Name";
			this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFirstName
			// 
			this.txtFirstName.Location = new System.Drawing.Point(144, 32);
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(144, 20);
			this.txtFirstName.TabIndex = 0;
			// 
			// lblMiddle
			// 
			this.lblMiddle.Location = new System.Drawing.Point(293, 34);
			this.lblMiddle.Name = "lblMiddle";
			this.lblMiddle.Size = new System.Drawing.Size(45, 13);
			this.lblMiddle.TabIndex = 2;
			this.lblMiddle.Text = "Middle";
			this.lblMiddle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMiddle
			// 
			this.txtMiddle.Location = new System.Drawing.Point(345, 30);
			this.txtMiddle.Name = "txtMiddle";
			this.txtMiddle.Size = new System.Drawing.Size(34, 20);
			this.txtMiddle.TabIndex = 1;
			// 
			// lbllastName
			// 
			this.lbllastName.Location = new System.Drawing.Point(386, 33);
			this.lbllastName.Name = "lbllastName";
			this.lbllastName.Size = new System.Drawing.Size(69, 13);
			this.lbllastName.TabIndex = 4;
			this.lbllastName.Text = "Last Name";
			this.lbllastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtLastName
			// 
			this.txtLastName.Location = new System.Drawing.Point(461, 30);
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(177, 20);
			this.txtLastName.TabIndex = 2;
			// 
			// lblAddress
			// 
			this.lblAddress.Location = new System.Drawing.Point(24, 64);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(102, 13);
			this.lblAddress.TabIndex = 6;
			this.lblAddress.Text = "Address";
			this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAddress
			// 
			this.txtAddress.Location = new System.Drawing.Point(144, 64);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(208, 20);
			this.txtAddress.TabIndex = 3;
			// 
			// lblAddress2
			// 
			this.lblAddress2.Location = new System.Drawing.Point(24, 96);
			this.lblAddress2.Name = "lblAddress2";
			this.lblAddress2.Size = new System.Drawing.Size(102, 13);
			this.lblAddress2.TabIndex = 8;
			this.lblAddress2.Text = "Address 2";
			this.lblAddress2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAddress2
			// 
			this.txtAddress2.Location = new System.Drawing.Point(144, 96);
			this.txtAddress2.Name = "txtAddress2";
			this.txtAddress2.Size = new System.Drawing.Size(133, 20);
			this.txtAddress2.TabIndex = 5;
			// 
			// lblCity
			// 
			this.lblCity.Location = new System.Drawing.Point(363, 64);
			this.lblCity.Name = "lblCity";
			this.lblCity.Size = new System.Drawing.Size(41, 13);
			this.lblCity.TabIndex = 10;
			this.lblCity.Text = "City";
			this.lblCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCity
			// 
			this.txtCity.Location = new System.Drawing.Point(420, 64);
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(221, 20);
			this.txtCity.TabIndex = 4;
			// 
			// lblState
			// 
			this.lblState.Location = new System.Drawing.Point(286, 100);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(46, 13);
			this.lblState.TabIndex = 12;
			this.lblState.Text = "State";
			this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbxState
			// 
			this.cbxState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxState.Location = new System.Drawing.Point(348, 95);
			this.cbxState.Name = "cbxState";
			this.cbxState.Size = new System.Drawing.Size(128, 21);
			this.cbxState.TabIndex = 6;
			// 
			// lblZipCode
			// 
			this.lblZipCode.Location = new System.Drawing.Point(485, 99);
			this.lblZipCode.Name = "lblZipCode";
			this.lblZipCode.Size = new System.Drawing.Size(67, 13);
			this.lblZipCode.TabIndex = 14;
			this.lblZipCode.Text = "Zip Code";
			this.lblZipCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtZipCode
			// 
			this.txtZipCode.Location = new System.Drawing.Point(558, 95);
			this.txtZipCode.Name = "txtZipCode";
			this.txtZipCode.Size = new System.Drawing.Size(86, 20);
			this.txtZipCode.TabIndex = 7;
			// 
			// dtpDOB
			// 
			this.dtpDOB.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDOB.Location = new System.Drawing.Point(350, 128);
			this.dtpDOB.Name = "dtpDOB";
			this.dtpDOB.Size = new System.Drawing.Size(127, 20);
			this.dtpDOB.TabIndex = 9;
			// 
			// lblDateOfBirth
			// 
			this.lblDateOfBirth.Location = new System.Drawing.Point(266, 132);
			this.lblDateOfBirth.Name = "lblDateOfBirth";
			this.lblDateOfBirth.Size = new System.Drawing.Size(76, 13);
			this.lblDateOfBirth.TabIndex = 17;
			this.lblDateOfBirth.Text = "Date Of Birth";
			this.lblDateOfBirth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbxGender
			// 
			this.gbxGender.Controls.Add(this.rbnFemale);
			this.gbxGender.Controls.Add(this.rbnMale);
			this.gbxGender.Location = new System.Drawing.Point(555, 128);
			this.gbxGender.Name = "gbxGender";
			this.gbxGender.Size = new System.Drawing.Size(87, 88);
			this.gbxGender.TabIndex = 12;
			this.gbxGender.TabStop = false;
			this.gbxGender.Text = "Gender";
			// 
			// rbnFemale
			// 
			this.rbnFemale.Location = new System.Drawing.Point(9, 53);
			this.rbnFemale.Name = "rbnFemale";
			this.rbnFemale.Size = new System.Drawing.Size(61, 16);
			this.rbnFemale.TabIndex = 1;
			this.rbnFemale.Text = "Female";
			// 
			// rbnMale
			// 
			this.rbnMale.Location = new System.Drawing.Point(9, 21);
			this.rbnMale.Name = "rbnMale";
			this.rbnMale.Size = new System.Drawing.Size(57, 16);
			this.rbnMale.TabIndex = 0;
			this.rbnMale.Text = "Male";
			// 
			// lblCardNumber
			// 
			this.lblCardNumber.Location = new System.Drawing.Point(24, 133);
			this.lblCardNumber.Name = "lblCardNumber";
			this.lblCardNumber.Size = new System.Drawing.Size(102, 13);
			this.lblCardNumber.TabIndex = 19;
			this.lblCardNumber.Text = "Card Number";
			this.lblCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCardNumber
			// 
			this.txtCardNumber.Location = new System.Drawing.Point(144, 128);
			this.txtCardNumber.Name = "txtCardNumber";
			this.txtCardNumber.Size = new System.Drawing.Size(116, 20);
			this.txtCardNumber.TabIndex = 8;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(144, 247);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(117, 58);
			this.btnSave.TabIndex = 13;
			this.btnSave.Text = "Save && Continue";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(424, 247);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(117, 58);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "Cancel";
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(284, 247);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(117, 58);
			this.btnSearch.TabIndex = 14;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// chbxCanUseGuestPasses
			// 
			this.chbxCanUseGuestPasses.AutoSize = true;
			this.chbxCanUseGuestPasses.Location = new System.Drawing.Point(260, 224);
			this.chbxCanUseGuestPasses.Name = "chbxCanUseGuestPasses";
			this.chbxCanUseGuestPasses.Size = new System.Drawing.Size(165, 17);
			this.chbxCanUseGuestPasses.TabIndex = 16;
			this.chbxCanUseGuestPasses.Text = "Allowed to Use Guest Passes";
			this.chbxCanUseGuestPasses.UseVisualStyleBackColor = true;
			// 
			// lblEmail
			// 
			this.lblEmail.Location = new System.Drawing.Point(24, 171);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(102, 13);
			this.lblEmail.TabIndex = 25;
			this.lblEmail.Text = "Email";
			this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(144, 166);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(208, 20);
			this.txtEmail.TabIndex = 10;
			// 
			// lblHomePhone
			// 
			this.lblHomePhone.Location = new System.Drawing.Point(363, 169);
			this.lblHomePhone.Name = "lblHomePhone";
			this.lblHomePhone.Size = new System.Drawing.Size(71, 13);
			this.lblHomePhone.TabIndex = 27;
			this.lblHomePhone.Text = "Home Phone";
			this.lblHomePhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtHomePhone
			// 
			this.txtHomePhone.Location = new System.Drawing.Point(437, 167);
			this.txtHomePhone.Name = "txtHomePhone";
			this.txtHomePhone.Size = new System.Drawing.Size(113, 20);
			this.txtHomePhone.TabIndex = 11;
			// 
			// frmQuickAddMember
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(909, 398);
			this.ControlBox = false;
			this.Controls.Add(this.txtHomePhone);
			this.Controls.Add(this.lblHomePhone);
			this.Controls.Add(this.txtEmail);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.chbxCanUseGuestPasses);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.txtCardNumber);
			this.Controls.Add(this.txtZipCode);
			this.Controls.Add(this.txtCity);
			this.Controls.Add(this.txtAddress2);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.txtLastName);
			this.Controls.Add(this.txtMiddle);
			this.Controls.Add(this.txtFirstName);
			this.Controls.Add(this.lblCardNumber);
			this.Controls.Add(this.gbxGender);
			this.Controls.Add(this.lblDateOfBirth);
			this.Controls.Add(this.dtpDOB);
			this.Controls.Add(this.lblZipCode);
			this.Controls.Add(this.cbxState);
			this.Controls.Add(this.lblState);
			this.Controls.Add(this.lblCity);
			this.Controls.Add(this.lblAddress2);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.lbllastName);
			this.Controls.Add(this.lblMiddle);
			this.Controls.Add(this.lblFirstName);
			this.Name = "frmQuickAddMember";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Quick Add Member";
			this.gbxGender.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// allows code other than this class to set the ParentMemberID variable
		/// use this before calling PopulateControls so fields can be defaulted for the member
		/// </summary>
		public int ParentMemberID { set {_ParentMemberID = value;}}

		/// <summary>
		/// lets the caller tell a member created or found as a prospect here from an existing
		/// regular member that was linked.
		/// </summary>
		public bool IsNewMember { get {return _IsNewMember;}}

		/// <summary>
		/// this should be used after creating the dialog to ensure that the fields will be filled
		/// in correctly.
		/// </summary>
		public void PopulateControls()
		{
			//gather state information:
			string sql = "Select * from States ORDER BY State";
			// the states list is loaded before the parent defaults, because SetComboBoxTo needs
			// the parent's state already in the items.
			DataSet dsState = CSUtilities.GetDataSet("state", sql);
			if(dsState != null)
			{
				// "NONE" goes in as the first item, matching the value save writes when nothing is
				// selected.
				cbxState.Items.Add("NONE");
				int num = dsState.Tables[0].Rows.Count;
				for(int i = 0; i < num;i++)
				{
					cbxState.Items.Add(dsState.Tables[0].Rows[i]["State"].ToString()  );
				}
			}
			txtFirstName.Text = "";
			txtLastName.Text = "";
			dtpDOB.Value = System.DateTime.Now;
			// with no parent, the address, phone and card fields keep whatever they held.
			if(_ParentMemberID != 0)
			{
				sql = "Select * from MemberDetails WHERE MemberID = ";
				sql += _ParentMemberID.ToString();
				
			
				DataSet dsParentMemberDetails = CSUtilities.GetDataSet("parent Member",sql);
				// only the first returned row is used; a missing row leaves the address fields
				// unfilled.
				if(dsParentMemberDetails != null && dsParentMemberDetails.Tables[0].Rows.Count >= 1)
				{
					txtAddress.Text = dsParentMemberDetails.Tables[0].Rows[0]["Address1"].ToString();
					txtAddress2.Text = dsParentMemberDetails.Tables[0].Rows[0]["Address2"].ToString();
					txtCity.Text = dsParentMemberDetails.Tables[0].Rows[0]["City"].ToString();
					string state = dsParentMemberDetails.Tables[0].Rows[0]["State"].ToString();
					CSUtilities.SetComboBoxTo(state,cbxState);
					txtZipCode.Text = dsParentMemberDetails.Tables[0].Rows[0]["Zip"].ToString();
					txtEmail.Text = "";
					// the phone mask is applied before the text, so the stored number is formatted
					// by the mask.
					txtHomePhone.Mask = CSGlobals.PhoneMask;
					txtHomePhone.Text = dsParentMemberDetails.Tables[0].Rows[0]["HomePhone"].ToString();
					
					sql = "Select * from Members WHERE MemberID = ";
					sql += _ParentMemberID.ToString();
					dsParentMemberDetails = CSUtilities.GetDataSet("parent card number",sql);
					
					// this fallback prefix is used when the parent has no members row.
					string cardNumber ="101";
					if(dsParentMemberDetails != null && dsParentMemberDetails.Tables[0].Rows.Count >= 1)   
					{
						cardNumber = dsParentMemberDetails.Tables[0].Rows[0]["CardNumber"].ToString();
					}
					// a suffix letter is appended to the parent's card number, starting at
					// (char)65, which is 'A'. For a parent card "5000" it tries "5000A", then
					// "5000B" if that is taken, and so on until CardNumberIsDuplicate returns
					// false, one query per try.
					int i = 65;
					string checkNumber = cardNumber + ((char)i).ToString();
					while(CardNumberIsDuplicate(checkNumber)) 
					{
						i++;
						checkNumber = cardNumber + ((char)i).ToString();
					}
					txtCardNumber.Text = checkNumber;
				}
			}
			rbnMale.Checked = true;
			txtFirstName.Focus();
		}

		/// <summary>
		/// checks fields in the order first name, last name, card number, showing a message and
		/// focusing the first one that is empty. It then rejects a card number already in members,
		/// and otherwise runs the two inserts and closes the dialog.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			string tempFirstName = txtFirstName.Text;
			// quotes are doubled before the length check; this changes only non-empty text, so an
			// empty field still fails the check.
			tempFirstName = tempFirstName.Replace("'","''");
			if(tempFirstName == null || tempFirstName.Length < 1)
			{
				MessageBox.Show("First name is a required field");
				txtFirstName.Focus();
				return;
			}
			string tempLastName = txtLastName.Text;
			tempLastName = tempLastName.Replace("'","''");
			if(tempLastName == null || tempLastName.Length < 1)
			{
				MessageBox.Show("Last name is a required field");
				txtLastName.Focus();
				return;
			}
			string middle = txtMiddle.Text;
			if(middle == null)
				middle = "";
			middle = middle.Replace("'","''");
			
			string cardNumber = txtCardNumber.Text;
			if(cardNumber == null || cardNumber.Length < 1)
			{
				MessageBox.Show("Card number is a required field");
				txtCardNumber.Focus();
				return;
			}
			cardNumber = cardNumber.Replace("'","''");
			//add member details items
			string address1 = txtAddress.Text;
			address1 = address1.Replace("'","''");
			if(address1 == null || address1.Length < 1) //prevent a DB error for having a non-null field be null
			{
				address1 = "1";
			}
			
			string address2 = txtAddress2.Text;
			address2 = address2.Replace("'","''");
			if(address2 == null)
			{
				address2 = "";
			}
			string city = txtCity.Text.Replace("'","''");
			// an unselected combo yields "NONE", the same text as the placeholder item.
			string state = cbxState.SelectedItem == null ? "NONE" : cbxState.SelectedItem.ToString().Replace("'","''");
			string zipCode = txtZipCode.Text.Replace("'","''");
			// an empty zip is stored as a single space instead of an empty string.
			if(zipCode == null || zipCode.Length < 1)
				zipCode = " ";
			// stored in the Male column, so 1 is male (the default) and 0 is female.
			int gender = 1;
			if(rbnFemale.Checked)
				gender = 0;

			string dob = CSUtilities.GetDate(dtpDOB.Value).ToString();
			
			StringBuilder sqlBuilder = new StringBuilder();
			sqlBuilder.Append("Select * From members Where CardNumber = '");
			sqlBuilder.Append(cardNumber);
			sqlBuilder.Append("'");
			//see if this card number is already in the database:
			DataSet dsDuplicate = CSUtilities.GetDataSet("duplicate",sqlBuilder.ToString() );
			// a null DataSet counts as no duplicate, so the insert goes ahead.
			if(dsDuplicate != null && dsDuplicate.Tables[0].Rows.Count > 0)
			{
				MessageBox.Show("This card number is already taken");
			}
			else
			{
				sqlBuilder.Remove(0,sqlBuilder.Length);
				sqlBuilder.Append("Insert into members (FirstName,LastName,Middle,CardNumber,ClubID,CheckInStatus,HasMessage,LastVisit,PrimaryMembership,Prospect,Deleted) Values(");
				sqlBuilder.Append("'");
				sqlBuilder.Append(tempFirstName);
				sqlBuilder.Append("','");
				sqlBuilder.Append(tempLastName);
				sqlBuilder.Append("','");
				sqlBuilder.Append(middle);
				sqlBuilder.Append("','");
				sqlBuilder.Append(cardNumber);
				sqlBuilder.Append("',");
				sqlBuilder.Append(CSGlobals.ClubID);
				// ClubID is appended unquoted as a number; the trailing zeros fill CheckInStatus
				// through Deleted in column order.
				sqlBuilder.Append(",0,0,0,0,0,0)");
				CSUtilities.IssueNonQuery(sqlBuilder.ToString());
				
				sqlBuilder.Remove(0,sqlBuilder.Length);
				// the members insert does not return the new id, so it is looked up again by card
				// number and both names; the first matching row supplies MemberID.
				sqlBuilder.Append("Select * from Members WHERE CardNumber = '");
				sqlBuilder.Append(cardNumber);
				sqlBuilder.Append("' AND FirstName = '");
				sqlBuilder.Append(tempFirstName);
				sqlBuilder.Append("' AND LastName = '");
				sqlBuilder.Append(tempLastName);
				sqlBuilder.Append("'");
				
				DataSet tempSet = CSUtilities.GetDataSet("new member ID",sqlBuilder.ToString());
				if(tempSet != null && tempSet.Tables[0].Rows.Count >= 1 )
				{
					_MemberID = (int)tempSet.Tables[0].Rows[0]["MemberID"];
				}
				else
				{
					// the members row may already exist at this point, but no MemberDetails row is
					// written and the dialog stays open.
					MessageBox.Show("There was a problem adding this member");
					return;
				}
				sqlBuilder.Remove(0,sqlBuilder.Length);
				// the values follow the column list in order. Empty strings and zeros fill the
				// fields this dialog does not collect; DateJoined is today via
				// CSUtilities.GetDate, and the ZipPlusFour and SSN slots are empty strings.
				sqlBuilder.Append("Insert into MemberDetails (MemberID,ResponsibleMemberID,Address1,Address2,City,State,Zip,ZipPlusFour,Male,DOB,Email,SSN,HomePhone,CellPhone,FaxNumber,WorkPhone,WorkExtension,LockerNumber,LockerExpires,DateJoined,ReferredByMemberID,ReferredByCampaign,IdentificationType,IdentificationID,MemberTypeID,BillingDOM,CreditLimit,InvoiceDelivery,ReferredByEmployeeID) VALUES(");
				sqlBuilder.Append(_MemberID);
				sqlBuilder.Append(",");
				sqlBuilder.Append(_ParentMemberID);
				sqlBuilder.Append(",'");
				sqlBuilder.Append(address1);
				sqlBuilder.Append("','");
				sqlBuilder.Append(address2);
				sqlBuilder.Append("','");
				sqlBuilder.Append(city);
				sqlBuilder.Append("','");
				sqlBuilder.Append(state);
				sqlBuilder.Append("','");
				sqlBuilder.Append(zipCode);
				sqlBuilder.Append("','',");
				sqlBuilder.Append(gender);
				sqlBuilder.Append(",");
				// dob is appended without quotes, as CSUtilities.GetDate returned it.
				sqlBuilder.Append(dob);
				sqlBuilder.Append(",'");
				sqlBuilder.Append(txtEmail.Text.Replace("'", "''"));
				sqlBuilder.Append("','','");
				sqlBuilder.Append(txtHomePhone.Text.Replace("'", "''"));
				sqlBuilder.Append("','','','','',0,0,");
				sqlBuilder.Append(CSUtilities.GetDate(System.DateTime.Now));
				sqlBuilder.Append(",0,0,0,'',0,1,0,'P',0)");
				CSUtilities.IssueNonQuery(sqlBuilder.ToString());

				_IsNewMember = true;
				_CanUseGuestPasses = this.chbxCanUseGuestPasses.Checked;

				txtFirstName.Focus();
				// setting DialogResult ends ShowDialog, and the form object is not disposed, so
				// the caller can still read MemberID and the flags.
				DialogResult = DialogResult.OK;
				this.Hide();
			}
		}
		/// <summary>
		/// returns true when at least one members row has this exact card number; a null DataSet
		/// counts as not a duplicate.
		/// </summary>
		private bool CardNumberIsDuplicate(string cardNumber)
		{
			string sql = "Select * from members where cardnumber = '"; 
			sql += cardNumber.Replace("'","''"); 
			sql +=  "'";
			DataSet dsName = CSUtilities.GetDataSet("duplicate number",sql);
			if(dsName != null && dsName.Tables[0].Rows.Count > 0)
			{
				return true;
			}
			return false;
		}		
		/// <summary>
		/// cancelling the search dialog, or choosing a member already tied to a different
		/// responsible member, leaves this dialog open with no database change.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			frmSearchDialog dlg = new frmSearchDialog();
			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				// _MemberID is overwritten before the check, so a rejected pick still changes the
				// MemberID the caller would read.
				_MemberID = dlg.MemberID;
				StringBuilder sqlBuilder = new StringBuilder();
				sqlBuilder.Append("Select * from MemberDetails Where MemberID = ");
				sqlBuilder.Append(_MemberID);
				// a member whose ResponsibleMemberID is its own MemberID counts as unattached
				// here, so it is allowed through.
				sqlBuilder.Append(" AND ResponsibleMemberID <> ");
				sqlBuilder.Append(_MemberID);
				DataSet dsResponsible = CSUtilities.GetDataSet("search responsible member",sqlBuilder.ToString());
				if(dsResponsible != null && dsResponsible.Tables[0].Rows.Count > 0)
				{
					string str = "You cannot add this member\n";
					str += " this member is already a sub member of ";
					str += CSUtilities.GetMembersName((int)dsResponsible.Tables[0].Rows[0]["ResponsiblememberID"]);
					// the message box's button choice is not read; it only informs the user.
					frmCSMessageBox msg = new frmCSMessageBox(str,MessageBoxButtons.YesNoCancel);
					msg.ShowDialog();
					msg.Dispose();
				}
				else
				{
					if(dlg.IsProspect)
						_IsNewMember = true;
					else
						_IsNewMember = false;
					
					this._CanUseGuestPasses = this.chbxCanUseGuestPasses.Checked;

					sqlBuilder = new StringBuilder();
					// only the existing MemberDetails row is updated; if the chosen member has
					// none, no row changes, but the dialog still returns OK.
					sqlBuilder.Append("Update MemberDetails Set ResponsibleMemberID = ");
					sqlBuilder.Append(_ParentMemberID);
					sqlBuilder.Append(" Where MemberID = ");
					sqlBuilder.Append(_MemberID);
					CSUtilities.IssueNonQuery(sqlBuilder.ToString());
					DialogResult = DialogResult.OK;
					this.Hide();
				}
			}
			return;
		}
		/// <summary>
		/// filled only by a successful save or search, from the checkbox state at that moment.
		/// </summary>
		public bool CanUseGuestPasses{get{return _CanUseGuestPasses;}}
	}
}
