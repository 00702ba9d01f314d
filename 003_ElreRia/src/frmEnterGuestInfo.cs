/*
 * Collects a guest's name, address, phones, gender, date of birth and an optional identification
 * entry, then either saves them as a new prospect or lets the user pick an existing one through a
 * search dialog. Construction fills the state and ID-type lists. Search loads a chosen prospect
 * into the fields and sets _ProspectID. Continue builds SQL text by concatenation and, only while
 * _ProspectID is still 0, inserts a Members row, reads back its MemberID, then inserts
 * MemberDetails and possibly MemberIDTypes rows. Continue and Cancel both hide the form rather
 * than close it, and the caller reads the outcome through ProspectID, which Cancel resets to 0.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Resources;

using System.Runtime.CompilerServices;

namespace ElreRia
{
	public class frmEnterGuestInfo : System.Windows.Forms.Form
	{
		#region struct
		/// <summary>
		/// Pairs an IDTypes key with its text; ToString returns Description, so the combo box shows
		/// the text while SelectedItem still carries the key.
		/// </summary>
		private struct IDTypeInfo
		{
			public int IDType;
			public string Description;
			public override string ToString()
			{
				return Description;
			}
		}
		#endregion
		#region windows items
		private System.Windows.Forms.Label lblFirstName;
		private System.Windows.Forms.Label lblLastName;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.TextBox txtLastName;
		private CSButton btnContinue;
		private System.Windows.Forms.Label lblHomePhone;
		private FlxMaskBox.FlexMaskEditBox txtWorkPhone;
		private System.Windows.Forms.Label lblWorkPhone;
		private FlxMaskBox.FlexMaskEditBox txtCellPhone;
		private System.Windows.Forms.Label lblCellPhone;
		private System.Windows.Forms.Label lblAddressOne;
		private System.Windows.Forms.TextBox txtAddressOne;
		private System.Windows.Forms.TextBox txtAddressTwo;
		private System.Windows.Forms.Label lblAddressTwo;
		private System.Windows.Forms.Label lblCity;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.ComboBox cbxState;
		private System.Windows.Forms.Label lblPostalCode;
		private System.Windows.Forms.TextBox txtZipCode;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.TextBox txtEmailAddress;
		private System.Windows.Forms.GroupBox gbxGender;
		private System.Windows.Forms.RadioButton rbtnMale;
		private System.Windows.Forms.RadioButton rbtnFemale;
		private FlxMaskBox.FlexMaskEditBox txtHomePhone;
		private CSButton btnSearch;
		/// <summary>
		/// Set by the caller through MemberID; Continue writes it into the ReferredByMemberID
		/// column of the new MemberDetails row.
		/// </summary>
		private int _MemberID;
		/// <summary>
		/// 0 means no prospect has been chosen or saved yet; Search, Continue, Load and Cancel all
		/// rewrite it, and Continue inserts rows only while it is 0.
		/// </summary>
		private int _ProspectID;
		private System.Windows.Forms.TextBox txtDateOfBirth;
		private System.Windows.Forms.Button btnDateOfBirth;
		private System.Windows.Forms.GroupBox grpIdentification;
		private System.Windows.Forms.TextBox txtIDNumber;
		private System.Windows.Forms.Label lblIDNumber;
		private System.Windows.Forms.ComboBox cboTypeOfID;
		private System.Windows.Forms.Label lblTypeOfID;
		/// <summary>
		/// Date of birth as the integer from the date dialog or the DOB column, with 0 meaning
		/// none; it is stored unchanged in the DOB column.
		/// </summary>
		private int _DateOfBirth;
		private CSButton btnCancel;
		#endregion

		/// <summary>
		/// True while the ID-type combo is being filled, so its change handler ignores the items
		/// being added and the initial selection.
		/// </summary>
		private bool _LoadingCustomInfo;

		#region properties
		public int MemberID
		{
			set{_MemberID = value;}
		}
		public int ProspectID
		{
			get{return _ProspectID;}
		}
		#endregion

		private System.ComponentModel.Container components = null;

		#region constructor / destructor

		/// <summary>
		/// The controls must exist first, so InitializeComponent runs before any field, text, mask
		/// or list is set.
		/// </summary>
		public frmEnterGuestInfo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_DateOfBirth = 0;
			_ProspectID = 0;
			txtDateOfBirth.Text = CSConstants.NONE_STRING;
			PopulateStatesComboBox();
			txtFirstName.Focus();
			txtHomePhone.Mask = CSGlobals.PhoneMask;
			txtWorkPhone.Mask = CSGlobals.PhoneMask;
			txtCellPhone.Mask = CSGlobals.PhoneMask;
			PopulateIDTypeComboFromDB();
		}

		#endregion

		#region dispose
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblFirstName = new System.Windows.Forms.Label();
            this.lblLastName = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblHomePhone = new System.Windows.Forms.Label();
            this.txtHomePhone = new FlxMaskBox.FlexMaskEditBox();
            this.btnContinue = new ElreRia.CSButton();
            this.txtWorkPhone = new FlxMaskBox.FlexMaskEditBox();
            this.lblWorkPhone = new System.Windows.Forms.Label();
            this.txtCellPhone = new FlxMaskBox.FlexMaskEditBox();
            this.lblCellPhone = new System.Windows.Forms.Label();
            this.lblAddressOne = new System.Windows.Forms.Label();
            this.txtAddressOne = new System.Windows.Forms.TextBox();
            this.txtAddressTwo = new System.Windows.Forms.TextBox();
            this.lblAddressTwo = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.cbxState = new System.Windows.Forms.ComboBox();
            this.lblPostalCode = new System.Windows.Forms.Label();
            this.txtZipCode = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmailAddress = new System.Windows.Forms.TextBox();
            this.gbxGender = new System.Windows.Forms.GroupBox();
            this.rbtnFemale = new System.Windows.Forms.RadioButton();
            this.rbtnMale = new System.Windows.Forms.RadioButton();
            this.btnSearch = new ElreRia.CSButton();
            this.txtDateOfBirth = new System.Windows.Forms.TextBox();
            this.btnDateOfBirth = new System.Windows.Forms.Button();
            this.grpIdentification = new System.Windows.Forms.GroupBox();
            this.txtIDNumber = new System.Windows.Forms.TextBox();
            this.lblIDNumber = new System.Windows.Forms.Label();
            this.cboTypeOfID = new System.Windows.Forms.ComboBox();
            this.lblTypeOfID = new System.Windows.Forms.Label();
            this.btnCancel = new ElreRia.CSButton();
            this.gbxGender.SuspendLayout();
            this.grpIdentification.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFirstName
            // 
            this.lblFirstName.Location = new System.Drawing.Point(35, 18);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(212, 20);
            this.lblFirstName.TabIndex = 0;
            this.lblFirstName.Text = "First Name";
            this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblLastName
            // 
            this.lblLastName.Location = new System.Drawing.Point(35, 81);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(212, 20);
            this.lblLastName.TabIndex = 1;
            this.lblLastName.Text = "Last Name";
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new System.Drawing.Point(17, 44);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(256, 26);
            this.txtFirstName.TabIndex = 0;
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new System.Drawing.Point(17, 106);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(256, 26);
            this.txtLastName.TabIndex = 1;
            // 
            // lblHomePhone
            // 
            this.lblHomePhone.Location = new System.Drawing.Point(46, 320);
            this.lblHomePhone.Name = "lblHomePhone";
            this.lblHomePhone.Size = new System.Drawing.Size(124, 21);
            this.lblHomePhone.TabIndex = 4;
            this.lblHomePhone.Text = "Home Phone";
            this.lblHomePhone.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtHomePhone
            // 
            this.txtHomePhone.Location = new System.Drawing.Point(22, 351);
            this.txtHomePhone.Name = "txtHomePhone";
            this.txtHomePhone.Size = new System.Drawing.Size(169, 26);
            this.txtHomePhone.TabIndex = 10;
            this.txtHomePhone.WordWrap = false;
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(407, 513);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(160, 52);
            this.btnContinue.TabIndex = 14;
            this.btnContinue.Text = "Continue";
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // txtWorkPhone
            // 
            this.txtWorkPhone.Location = new System.Drawing.Point(216, 351);
            this.txtWorkPhone.Name = "txtWorkPhone";
            this.txtWorkPhone.Size = new System.Drawing.Size(170, 26);
            this.txtWorkPhone.TabIndex = 11;
            // 
            // lblWorkPhone
            // 
            this.lblWorkPhone.Location = new System.Drawing.Point(238, 321);
            this.lblWorkPhone.Name = "lblWorkPhone";
            this.lblWorkPhone.Size = new System.Drawing.Size(124, 21);
            this.lblWorkPhone.TabIndex = 7;
            this.lblWorkPhone.Text = "Work Phone";
            this.lblWorkPhone.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtCellPhone
            // 
            this.txtCellPhone.Location = new System.Drawing.Point(406, 351);
            this.txtCellPhone.Name = "txtCellPhone";
            this.txtCellPhone.Size = new System.Drawing.Size(175, 26);
            this.txtCellPhone.TabIndex = 12;
            // 
            // lblCellPhone
            // 
            this.lblCellPhone.Location = new System.Drawing.Point(429, 321);
            this.lblCellPhone.Name = "lblCellPhone";
            this.lblCellPhone.Size = new System.Drawing.Size(125, 21);
            this.lblCellPhone.TabIndex = 9;
            this.lblCellPhone.Text = "Cell Phone";
            this.lblCellPhone.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblAddressOne
            // 
            this.lblAddressOne.Location = new System.Drawing.Point(319, 18);
            this.lblAddressOne.Name = "lblAddressOne";
            this.lblAddressOne.Size = new System.Drawing.Size(238, 20);
            this.lblAddressOne.TabIndex = 11;
            this.lblAddressOne.Text = "Address One";
            this.lblAddressOne.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtAddressOne
            // 
            this.txtAddressOne.Location = new System.Drawing.Point(283, 44);
            this.txtAddressOne.Name = "txtAddressOne";
            this.txtAddressOne.Size = new System.Drawing.Size(299, 26);
            this.txtAddressOne.TabIndex = 2;
            // 
            // txtAddressTwo
            // 
            this.txtAddressTwo.Location = new System.Drawing.Point(283, 106);
            this.txtAddressTwo.Name = "txtAddressTwo";
            this.txtAddressTwo.Size = new System.Drawing.Size(299, 26);
            this.txtAddressTwo.TabIndex = 3;
            // 
            // lblAddressTwo
            // 
            this.lblAddressTwo.Location = new System.Drawing.Point(319, 81);
            this.lblAddressTwo.Name = "lblAddressTwo";
            this.lblAddressTwo.Size = new System.Drawing.Size(238, 20);
            this.lblAddressTwo.TabIndex = 13;
            this.lblAddressTwo.Text = "Address Two";
            this.lblAddressTwo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblCity
            // 
            this.lblCity.Location = new System.Drawing.Point(64, 144);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(137, 21);
            this.lblCity.TabIndex = 15;
            this.lblCity.Text = "City";
            this.lblCity.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(22, 166);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(210, 26);
            this.txtCity.TabIndex = 4;
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(265, 142);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(137, 21);
            this.lblState.TabIndex = 17;
            this.lblState.Text = "State";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // cbxState
            // 
            this.cbxState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxState.Location = new System.Drawing.Point(238, 163);
            this.cbxState.Name = "cbxState";
            this.cbxState.Size = new System.Drawing.Size(193, 28);
            this.cbxState.TabIndex = 5;
            // 
            // lblPostalCode
            // 
            this.lblPostalCode.Location = new System.Drawing.Point(443, 144);
            this.lblPostalCode.Name = "lblPostalCode";
            this.lblPostalCode.Size = new System.Drawing.Size(139, 21);
            this.lblPostalCode.TabIndex = 19;
            this.lblPostalCode.Text = "Postal Code";
            this.lblPostalCode.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtZipCode
            // 
            this.txtZipCode.Location = new System.Drawing.Point(440, 166);
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Size = new System.Drawing.Size(146, 26);
            this.txtZipCode.TabIndex = 6;
            // 
            // lblEmail
            // 
            this.lblEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblEmail.Location = new System.Drawing.Point(24, 286);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(154, 21);
            this.lblEmail.TabIndex = 21;
            this.lblEmail.Text = "E-Mail Address";
            this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.Location = new System.Drawing.Point(215, 284);
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Size = new System.Drawing.Size(372, 26);
            this.txtEmailAddress.TabIndex = 9;
            // 
            // gbxGender
            // 
            this.gbxGender.Controls.Add(this.rbtnFemale);
            this.gbxGender.Controls.Add(this.rbtnMale);
            this.gbxGender.Location = new System.Drawing.Point(342, 203);
            this.gbxGender.Name = "gbxGender";
            this.gbxGender.Size = new System.Drawing.Size(248, 60);
            this.gbxGender.TabIndex = 8;
            this.gbxGender.TabStop = false;
            this.gbxGender.Text = "Gender";
            // 
            // rbtnFemale
            // 
            this.rbtnFemale.Location = new System.Drawing.Point(128, 29);
            this.rbtnFemale.Name = "rbtnFemale";
            this.rbtnFemale.Size = new System.Drawing.Size(110, 24);
            this.rbtnFemale.TabIndex = 1;
            this.rbtnFemale.Text = "Female";
            // 
            // rbtnMale
            // 
            this.rbtnMale.Location = new System.Drawing.Point(18, 27);
            this.rbtnMale.Name = "rbtnMale";
            this.rbtnMale.Size = new System.Drawing.Size(101, 24);
            this.rbtnMale.TabIndex = 0;
            this.rbtnMale.Text = "Male";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(24, 513);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(160, 52);
            this.btnSearch.TabIndex = 13;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtDateOfBirth
            // 
            this.txtDateOfBirth.BackColor = System.Drawing.Color.White;
            this.txtDateOfBirth.Enabled = false;
            this.txtDateOfBirth.Location = new System.Drawing.Point(22, 233);
            this.txtDateOfBirth.Name = "txtDateOfBirth";
            this.txtDateOfBirth.Size = new System.Drawing.Size(210, 26);
            this.txtDateOfBirth.TabIndex = 24;
            this.txtDateOfBirth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnDateOfBirth
            // 
            this.btnDateOfBirth.Location = new System.Drawing.Point(56, 198);
            this.btnDateOfBirth.Name = "btnDateOfBirth";
            this.btnDateOfBirth.Size = new System.Drawing.Size(137, 33);
            this.btnDateOfBirth.TabIndex = 7;
            this.btnDateOfBirth.Text = "Date Of Birth";
            this.btnDateOfBirth.UseVisualStyleBackColor = true;
            this.btnDateOfBirth.Click += new System.EventHandler(this.btnDateOfBirth_Click);
            // 
            // grpIdentification
            // 
            this.grpIdentification.Controls.Add(this.txtIDNumber);
            this.grpIdentification.Controls.Add(this.lblIDNumber);
            this.grpIdentification.Controls.Add(this.cboTypeOfID);
            this.grpIdentification.Controls.Add(this.lblTypeOfID);
            this.grpIdentification.Location = new System.Drawing.Point(21, 398);
            this.grpIdentification.Name = "grpIdentification";
            this.grpIdentification.Size = new System.Drawing.Size(546, 109);
            this.grpIdentification.TabIndex = 25;
            this.grpIdentification.TabStop = false;
            this.grpIdentification.Text = "Custom Information";
            // 
            // txtIDNumber
            // 
            this.txtIDNumber.BackColor = System.Drawing.Color.White;
            this.txtIDNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIDNumber.Location = new System.Drawing.Point(154, 61);
            this.txtIDNumber.MaxLength = 64;
            this.txtIDNumber.Name = "txtIDNumber";
            this.txtIDNumber.Size = new System.Drawing.Size(355, 24);
            this.txtIDNumber.TabIndex = 1;
            // 
            // lblIDNumber
            // 
            this.lblIDNumber.Location = new System.Drawing.Point(18, 61);
            this.lblIDNumber.Name = "lblIDNumber";
            this.lblIDNumber.Size = new System.Drawing.Size(109, 20);
            this.lblIDNumber.TabIndex = 2;
            this.lblIDNumber.Text = "Description";
            this.lblIDNumber.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboTypeOfID
            // 
            this.cboTypeOfID.BackColor = System.Drawing.Color.White;
            this.cboTypeOfID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeOfID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboTypeOfID.Location = new System.Drawing.Point(157, 20);
            this.cboTypeOfID.MaxLength = 64;
            this.cboTypeOfID.Name = "cboTypeOfID";
            this.cboTypeOfID.Size = new System.Drawing.Size(352, 26);
            this.cboTypeOfID.TabIndex = 0;
            this.cboTypeOfID.SelectedIndexChanged += new System.EventHandler(this.cboTypeOfID_SelectedIndexChanged);
            // 
            // lblTypeOfID
            // 
            this.lblTypeOfID.Location = new System.Drawing.Point(9, 30);
            this.lblTypeOfID.Name = "lblTypeOfID";
            this.lblTypeOfID.Size = new System.Drawing.Size(114, 21);
            this.lblTypeOfID.TabIndex = 0;
            this.lblTypeOfID.Text = "Type";
            this.lblTypeOfID.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(216, 513);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(160, 52);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmEnterGuestInfo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
            this.ClientSize = new System.Drawing.Size(652, 609);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpIdentification);
            this.Controls.Add(this.btnDateOfBirth);
            this.Controls.Add(this.txtDateOfBirth);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.gbxGender);
            this.Controls.Add(this.txtEmailAddress);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtZipCode);
            this.Controls.Add(this.lblPostalCode);
            this.Controls.Add(this.cbxState);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.txtAddressTwo);
            this.Controls.Add(this.lblAddressTwo);
            this.Controls.Add(this.txtAddressOne);
            this.Controls.Add(this.lblAddressOne);
            this.Controls.Add(this.txtCellPhone);
            this.Controls.Add(this.lblCellPhone);
            this.Controls.Add(this.txtWorkPhone);
            this.Controls.Add(this.lblWorkPhone);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.txtHomePhone);
            this.Controls.Add(this.lblHomePhone);
            this.Controls.Add(this.txtLastName);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.lblLastName);
            this.Controls.Add(this.lblFirstName);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmEnterGuestInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enter Guest Information";
            this.Load += new System.EventHandler(this.frmEnterGuestInfo_Load);
            this.gbxGender.ResumeLayout(false);
            this.grpIdentification.ResumeLayout(false);
            this.grpIdentification.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region populate
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Brien
		/// becomes O''Brien; null comes back as null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? value : value.Replace("'", "''");
		}

		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			//make sure all entries are made
			string FirstName = txtFirstName.Text;
			string LastName = txtLastName.Text;
			string Address1 = txtAddressOne.Text;
			string Address2 = txtAddressTwo.Text;
			string City = txtCity.Text;
			string State = cbxState.Text;
			string Zip = txtZipCode.Text;
			string Email = txtEmailAddress.Text;
			string Gender = "1";  //1 male, 0 female
			if(rbtnFemale.Checked)
				Gender = "0";
			string HomePhone = txtHomePhone.Text;
			string CellPhone = txtCellPhone.Text;
			string WorkPhone = txtWorkPhone.Text;
			// First and last name are the only required fields; a failing check shows a message,
			// focuses the box and returns without saving or hiding.
			if((FirstName == null)||(FirstName.Length <= 0))
			{
				MessageBox.Show("You must enter the guest's first name");
				txtFirstName.Focus();
				return;
			}
			if((LastName == null)||(LastName.Length <= 0))
			{
				MessageBox.Show("You must enter the guest's last name");
				txtLastName.Focus();
				return;
			}
			// Every other empty field gets filler text before it goes into SQL, e.g. an empty city
			// is saved as "city" and an empty state as the club's state.
			if((Address1 == null)||(Address1.Length == 0))
				Address1 = "address";
			if((Address2 == null)||(Address2.Length == 0))
				Address2 = " ";
			if((City == null)||(City.Length == 0))
				City = "city";
			if((State == null)||(State.Length == 0))
				State = CSGlobals.ClubState;
			if((Zip == null)||(Zip.Length == 0))
				Zip = "zip";
			if((Email == null)||(Email.Length == 0))
				Email = "email";
			if((HomePhone == null)||(HomePhone.Length == 0))
				HomePhone = "5555555555";
			if((CellPhone == null)||(CellPhone.Length == 0))
				CellPhone = "5555555555";
			if((WorkPhone == null)||(WorkPhone.Length == 0))
				WorkPhone = "5555555555";
			StringBuilder Query = new StringBuilder();
			// A prospect picked through Search has a nonzero id, so Continue skips every insert
			// and just hides, leaving that id for the caller.
			if(_ProspectID == 0)
			{
				//get a new membership card number
				string CardNumber = CSUtilities.GenerateDefaultCardNumber();
				//insert a new member
				Query.Append("Insert into Members (FirstName,LastName,Middle,CardNumber,ClubID,CheckinStatus,HasMessage,LastVisit,PrimaryMembership,Prospect,Deleted) VALUES(");
				// Values must follow the column list in order: eleven in all, with Middle a blank,
				// CheckinStatus and HasMessage 0, LastVisit today, PrimaryMembership 0, Prospect 1
				// and Deleted 0.
				Query.Append("'");
				Query.Append(SqlText(FirstName));
				Query.Append("','");
				Query.Append(SqlText(LastName));
				Query.Append("',' ','");
				Query.Append(SqlText(CardNumber));
				Query.Append("',");
				Query.Append(CSGlobals.ClubID);
				Query.Append(",0,0,");
				Query.Append(CSUtilities.GetDate(DateTime.Now));
				Query.Append(",0,1,0)");
				int Success = CSUtilities.IssueNonQuery(Query.ToString());
				// Only a result of exactly 1 counts as success; anything else shows the error
				// message, and the form is still hidden below.
				if(Success == 1)
				{
					//requery to get the MemberID
					Query.Remove(0,Query.Length);
					// The generated card number is the only key known for the new row, so the row
					// is read back by card number and the first row's MemberID becomes
					// _ProspectID.
					Query.Append("Select * from Members Where CardNumber = '");
					Query.Append(SqlText(CardNumber));
					Query.Append("'");
					DataSet dataset = CSUtilities.GetDataSet("new Member", Query.ToString());
					if((dataset != null)&&(dataset.Tables[0].Rows.Count > 0))
					{
						_ProspectID = (int)dataset.Tables[0].Rows[0]["MemberID"];
						//save the address information to the database
						Query.Remove(0,Query.Length);
						// Twenty-nine positional values follow the twenty-nine columns. The new id
						// fills both MemberID and ResponsibleMemberID. ZipPlusFour and
						// WorkExtension get a blank, and SSN and FaxNumber get the text "0".
						// _MemberID lands in the ReferredByMemberID slot after LockerNumber,
						// LockerExpires and DateJoined, which are all 0, and the last eight values
						// fill ReferredByCampaign through ReferredByEmployeeID.
						Query.Append("Insert Into MemberDetails (MemberID,ResponsibleMemberID,Address1,Address2,City,State,Zip,ZipPlusFour,Male,DOB,Email,SSN,HomePhone,CellPhone,FaxNumber,WorkPhone,WorkExtension,LockerNumber,LockerExpires,DateJoined,ReferredByMemberID,ReferredByCampaign,IdentificationType,IdentificationID,MemberTypeID,BillingDOM,CreditLimit,InvoiceDelivery,ReferredByEmployeeID) VALUES(");
						Query.Append(_ProspectID);
						Query.Append(",");
						Query.Append(_ProspectID);
						Query.Append(",'");
						Query.Append(SqlText(Address1));
						Query.Append("','");
						Query.Append(SqlText(Address2));
						Query.Append("','");
						Query.Append(SqlText(City));
						Query.Append("','");
						Query.Append(SqlText(State));
						Query.Append("','");
						Query.Append(SqlText(Zip));
						Query.Append("',' ',");
						Query.Append(Gender);
						Query.Append(",");
						Query.Append(_DateOfBirth);
						Query.Append(",'");
						Query.Append(SqlText(Email));
						Query.Append("','");
						//SSN
						Query.Append("0");
						Query.Append("','");
						Query.Append(SqlText(HomePhone));
						Query.Append("','");
						Query.Append(SqlText(CellPhone));
						Query.Append("','");
						//fax
						Query.Append("0");
						Query.Append("','");
						Query.Append(SqlText(WorkPhone));
						Query.Append("','");
						//ext
						Query.Append(" ");
						Query.Append("',0,0,0,");
						Query.Append(_MemberID);
						Query.Append(",");
						//identification type
						Query.Append("0");
						Query.Append(",");
						//identification id
						Query.Append("0");
						Query.Append(",");
						//membertype id
						Query.Append("0");
						Query.Append(",0,1,0,'P',0)");
						CSUtilities.IssueNonQuery(Query.ToString());

						//Add prospect to the list
						CSGlobals.ProspectsScreen.AddProspectToList(_ProspectID, false);
					}
					// If the selection is not an IDTypeInfo, e.g. when the combo is empty, a
					// default struct with IDType 0 is used; that and the NONE entry's -1 both fail
					// the check below, so no ID row is written.
					IDTypeInfo info = cboTypeOfID.SelectedItem is IDTypeInfo ? (IDTypeInfo)cboTypeOfID.SelectedItem : new IDTypeInfo();
					// only save if identification type is not NONE
					if(info.IDType > 0)
					{
						// Quotes are doubled here by hand, the same way SqlText does it.
						string IDType = txtIDNumber.Text;
						IDType = IDType.Replace("'", "''");
						
						string IDQuery = "Insert into MemberIDTypes (MemberID,IDType,Description) VALUES(";
						IDQuery += _ProspectID.ToString();
						IDQuery += ",";
						IDQuery += info.IDType.ToString();
						IDQuery += ",'";
						IDQuery += IDType;
						IDQuery += "')";
						CSUtilities.IssueNonQuery(IDQuery);						
					}
				}
				else
				{
					MessageBox.Show("There was an error saving this guest");
				}
			}
			txtFirstName.Focus();
			if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Hide() answers a modal caller; Mono needs it said
			this.Hide();
		}
		/// <summary>
		/// Lists "NONE" (or "NINGUNO" for the Spanish region) followed by every States row in
		/// order. If the query throws, the built-in US list is used instead, with no NONE entry,
		/// and a null dataset leaves the list empty. Afterwards the club state is selected unless
		/// it is empty or "NONE".
		/// </summary>
		private void PopulateStatesComboBox()
		{
			string Query = "Select * from States ORDER BY State";
			string State;
			try
			{
				DataSet dataset = CSUtilities.GetDataSet("state",Query);
				if(dataset != null)
				{
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						cbxState.Items.Add("NINGUNO");
					}
					else
					{
						cbxState.Items.Add("NONE");
					}
					int Rows = dataset.Tables[0].Rows.Count;
					for(int i=0;i<Rows;i++)
					{
						cbxState.Items.Add(dataset.Tables[0].Rows[i]["State"].ToString());
					}
				}
			}
			catch(Exception e2)
			{
				string s = e2.Message;
				for(int i=0;i<CSConstants.FullStatesUS.Length;i++)
				{
					cbxState.Items.Add(CSConstants.FullStatesUS[i]);
				}
			}
			State = CSGlobals.ClubState;
			if(State.Length > 0)
			{
				if(State != "NONE")
				{
					CSUtilities.SetComboBoxTo(State,cbxState);
				}
			}
		}
		
		/// <summary>
		/// Clears the text fields and _ProspectID; _DateOfBirth, gender, the state choice and the
		/// ID fields keep their values.
		/// </summary>
		private void frmEnterGuestInfo_Load(object sender, System.EventArgs e)
		{
			//always clear txts
			txtAddressOne.Text = "";
			txtAddressTwo.Text = "";
			txtCellPhone.Text = "";
			txtCity.Text = "";
			txtDateOfBirth.Text = "";
			txtEmailAddress.Text = "";
			txtFirstName.Text = "";
			txtHomePhone.Text = "";
			txtLastName.Text = "";
			txtWorkPhone.Text = "";
			txtZipCode.Text = "";
			_ProspectID = 0;
		}

		/// <summary>
		/// _ProspectID takes whatever the search dialog returns, so a 0 result also drops any
		/// earlier choice; only a positive id loads a record.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			frmSearchProspect frmSearch = new frmSearchProspect();
			frmSearch.ShowDialog();
			_ProspectID = frmSearch.SelectedProspectID;
			if(_ProspectID > 0)
			{
				PopulateThisProspect(_ProspectID);
			}
		}
		private void PopulateThisProspect(int prospectID)
		{
			// The inner join returns nothing for a member without a MemberDetails row, which leads
			// to the not-found message.
			string Query = "Select * from Members inner join Memberdetails on Members.MemberID = MemberDetails.MemberID  Where Members.MemberID = " + prospectID.ToString();
			DataSet dataset = CSUtilities.GetDataSet("prospect", Query);
			if((dataset != null)&&(dataset.Tables[0].Rows.Count > 0))
			{
				ClearControls();
				txtFirstName.Text = dataset.Tables[0].Rows[0]["FirstName"].ToString();
				txtLastName.Text = dataset.Tables[0].Rows[0]["LastName"].ToString();
				txtAddressOne.Text = dataset.Tables[0].Rows[0]["Address1"].ToString();
				txtAddressTwo.Text = dataset.Tables[0].Rows[0]["Address2"].ToString();
				txtCity.Text = dataset.Tables[0].Rows[0]["City"].ToString();
				CSUtilities.SetComboBoxTo(dataset.Tables[0].Rows[0]["State"].ToString(), cbxState);
				txtZipCode.Text = dataset.Tables[0].Rows[0]["Zip"].ToString();
				// The Male column decides gender: "1" checks Male, while "0" or text that does not
				// convert gives 0 and checks Female; if reading the column throws, male stays
				// true.
				bool male = true;
				try
				{
					string str = dataset.Tables[0].Rows[0]["Male"].ToString();
					int intMale = 0;
					try
					{
						intMale = Convert.ToInt32(str);
					}
					catch(Exception) {} //don't care
					male = intMale == 0 ? false : true;
				}
				catch(Exception) {} //don't care
				if(male)
				{
					rbtnMale.Checked = true;
					rbtnFemale.Checked = false;
				}
				else
				{
					rbtnFemale.Checked = true;
					rbtnMale.Checked = false;
				}
				txtEmailAddress.Text = dataset.Tables[0].Rows[0]["Email"].ToString();
				txtHomePhone.Text = dataset.Tables[0].Rows[0]["HomePhone"].ToString();
				txtWorkPhone.Text = dataset.Tables[0].Rows[0]["WorkPhone"].ToString();
				txtCellPhone.Text = dataset.Tables[0].Rows[0]["CellPhone"].ToString();
				// DOB is cast straight to int and shown the same way as in the date-of-birth
				// button handler, with 0 showing NONE_STRING.
				_DateOfBirth = (int)dataset.Tables[0].Rows[0]["DOB"];
				if(_DateOfBirth == 0)
					txtDateOfBirth.Text = CSConstants.NONE_STRING;
				else
					txtDateOfBirth.Text = CSUtilities.FormatDate(_DateOfBirth.ToString());
			}
			else
			{
				MessageBox.Show("Prospect not found");
			}
		}
		/// <summary>
		/// Email, date of birth and gender are not cleared here; PopulateThisProspect sets them
		/// itself.
		/// </summary>
		private void ClearControls()
		{
			txtFirstName.Text = "";
			txtLastName.Text = "";
			txtAddressOne.Text = "";
			txtAddressTwo.Text = "";
			txtCity.Text = "";
			txtZipCode.Text = "";
			txtHomePhone.Text ="";
			txtWorkPhone.Text = "";
			txtCellPhone.Text = "";
		}

		/// <summary>
		/// Starts with a NONE entry (IDType -1), then adds each active type ordered by description.
		/// Each struct is copied when it is boxed into Items, so reusing info leaves every item
		/// with its own values. If the query returns null the method returns at once, leaving the
		/// combo as it was and the flag still true.
		/// </summary>
		private void PopulateIDTypeComboFromDB()
		{
			_LoadingCustomInfo = true;
			string Query = "Select IDType, Description from IDTypes where Active <> 0 order by Description ASC";
			DataSet ds = CSUtilities.GetDataSet("ID Types", Query);
			if(ds == null)
				return;
			if(cboTypeOfID.Items.Count > 0)
				cboTypeOfID.Items.Clear();

			IDTypeInfo info;
			info.IDType = -1;
			info.Description = "NONE";
			cboTypeOfID.Items.Add(info);
			for(int i = 0; i < ds.Tables[0].Rows.Count; i++)
			{
				info.IDType = (int)ds.Tables[0].Rows[i]["IDType"];
				info.Description = (string)ds.Tables[0].Rows[i]["Description"];
				cboTypeOfID.Items.Add(info);
			}
			ds.Dispose();
			
			// Selecting NONE while the flag is set keeps the change handler from acting on this
			// selection.
			cboTypeOfID.SelectedIndex = 0;
			_LoadingCustomInfo = false;
		}
		#endregion		

		/// <summary>
		/// The dialog's DateChosen, 0 for none, becomes _DateOfBirth; a nonzero value is shown by
		/// passing its decimal digits to FormatDate.
		/// </summary>
		private void btnDateOfBirth_Click(object sender, System.EventArgs e)
		{
			frmChooseDate myDateDlg = new frmChooseDate();
			myDateDlg.SetDescription = "Choose Date Of Birth";
			myDateDlg.ShowDialog();
			_DateOfBirth = myDateDlg.DateChosen;
			if(_DateOfBirth == 0)
				txtDateOfBirth.Text = CSConstants.NONE_STRING;
			else
				txtDateOfBirth.Text = CSUtilities.FormatDate(_DateOfBirth.ToString());
		}

		/// <summary>
		/// Returns at once while the list is being filled; otherwise it only reads the selection as
		/// an IDTypeInfo.
		/// </summary>
		private void cboTypeOfID_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_LoadingCustomInfo)
				return;
			IDTypeInfo info = (IDTypeInfo)cboTypeOfID.SelectedItem;
		}

		/// <summary>
		/// Zeroing _ProspectID tells a caller reading ProspectID that no guest was chosen, even
		/// after a search.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_ProspectID = 0;
			if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Hide() answers a modal caller; Mono needs it said
			this.Hide();
		}
	}
}
