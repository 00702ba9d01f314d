/*
 * Shows, adds, edits and deletes the bank accounts stored for one member in the BankInformation
 * table, in a dialog that closes through its Done button. The static MemberID setter has to run
 * before the form is constructed, because the constructor loads that member's rows straight away.
 * PopulateControlsFromDB reads the rows into the bankInformation array, fills the chooser combo
 * box and displays the entry at m_CurrentBank through ShowNextBank. The two flags m_IsAdding and
 * m_IsEditing decide whether the Add and Edit buttons start a change, save it or cancel it.
 * SaveBankInfo validates the text boxes, settles which of the member's bank or card records is
 * primary, and writes one INSERT or UPDATE.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using ElreRia;

namespace ElreRia
{
	public class frmBankInformation : System.Windows.Forms.Form
	{
		/// <summary>
		/// In-memory copy of one BankInformation row. AccountType holds the first character of the
		/// combo text that was saved, so "Checking" becomes "C", "Savings" becomes "S" and
		/// "Business Checking" becomes "B".
		/// </summary>
		private struct BankInformation
		{
			public int			BankID;
			public bool			Primary;
			public string		BankName;
			public string		RoutingNumber;
			public string		AccountNumber;
			public string		NameOnAccount;
			public string		Description;
			public string		BankNumber;
			public string		AccountType;
			/// <summary>
			/// A token of "0" marks a row written by this form. Any other value lets
			/// PopulateControlsFromDB decrypt the routing and account numbers on load.
			/// </summary>
			public string		Token;
            public string       Phone;
            public string       Address;
            public string       City;
            public string       State;
            public string       Zip;
		};
		
		private System.Windows.Forms.GroupBox groupBoxBankingInformation;
		private System.Windows.Forms.TextBox txtBankName;
		private System.Windows.Forms.TextBox txtRoutingNumber;
		private System.Windows.Forms.TextBox txtAccountNumber;
		private System.Windows.Forms.TextBox txtNameOnAccount;
		private System.Windows.Forms.TextBox txtDescription;
		private GradientLabel labelGradient;
		private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.Button btnAddNew;
		private System.Windows.Forms.Button btnEditThisInfo;
		private System.Windows.Forms.ComboBox comboBoxWhichOne;
		private System.Windows.Forms.CheckBox checkBoxSetPrimary;
		/// <summary>
		/// Static, so every instance of the form shares it. It is concatenated into every query and
		/// must be set through MemberID before construction.
		/// </summary>
		private static int m_MemberID;
		private bool m_IsAdding;
		private bool m_IsEditing;
		/// <summary>
		/// Index into bankInformation of the entry on screen. It is also the row that an edit
		/// updates and that Delete removes, so it must stay in step with comboBoxWhichOne.
		/// </summary>
		private int m_CurrentBank;
		/// <summary>
		/// Number of rows read by the last PopulateControlsFromDB. The array can be longer, and its
		/// extra slots keep BankID 0.
		/// </summary>
		private int m_NumberOfBanks;
		private System.Windows.Forms.TextBox txtBankNumber;
		private System.Windows.Forms.ComboBox cbxAccountType;
		private System.Windows.Forms.Label lblChooseSavedAccount;
		private System.Windows.Forms.Label lblSavingsChecking;
		private System.Windows.Forms.Label lblBankNumber;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblAccountHoldersName;
		private System.Windows.Forms.Label lblAccountNumber;
		private System.Windows.Forms.Label lblRoutingNumber;
		private System.Windows.Forms.Label lblBankName;

		/// <summary>
		/// Starts with five slots and is replaced by a larger array when the member has more rows.
		/// It never shrinks, and a slot whose BankID is 0 is treated as empty by ShowNextBank.
		/// </summary>
		private BankInformation[]	bankInformation;
		private System.Windows.Forms.Label lblDescriptionExample;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.TextBox txtConfirmAccountNumber;
		private System.Windows.Forms.Label lblConfirmAccountNumber;
		private System.Windows.Forms.TextBox txtConfirmRoutingNumber;
		private System.Windows.Forms.Label lblConfirmRoutingNumber;
        private Label lblState;
        private TextBox txtZip;
        private Label label2;
        private TextBox txtCity;
        private Label lblCity;
        private TextBox txtAddress;
        private Label lblAddress;
        private TextBox txtPhone;
        private Label lblPhone;
        private ComboBox cbxState;



		/// <summary>
		/// Write-only. Setting it after the form is built has no effect until the next reload.
		/// </summary>
		public static int MemberID		
		{
			set { m_MemberID = value; }
		}

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Order matters here. The state list must exist before PopulateControlsFromDB, because
		/// ShowNextBank selects the stored state in cbxState. The array must also be allocated
		/// first, because the loader indexes it.
		/// </summary>
		public frmBankInformation()
		{
			InitializeComponent();
            PopulateStates();

			btnDone.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnDelete.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnAddNew.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnEditThisInfo.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			bankInformation = new BankInformation[5];

			PopulateControlsFromDB();

			m_IsAdding = false;
			m_IsEditing = false;
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.labelGradient = new ElreRia.GradientLabel();
            this.groupBoxBankingInformation = new System.Windows.Forms.GroupBox();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.cbxState = new System.Windows.Forms.ComboBox();
            this.lblState = new System.Windows.Forms.Label();
            this.txtZip = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtConfirmAccountNumber = new System.Windows.Forms.TextBox();
            this.lblConfirmAccountNumber = new System.Windows.Forms.Label();
            this.txtConfirmRoutingNumber = new System.Windows.Forms.TextBox();
            this.lblConfirmRoutingNumber = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblDescriptionExample = new System.Windows.Forms.Label();
            this.lblChooseSavedAccount = new System.Windows.Forms.Label();
            this.lblSavingsChecking = new System.Windows.Forms.Label();
            this.cbxAccountType = new System.Windows.Forms.ComboBox();
            this.txtBankNumber = new System.Windows.Forms.TextBox();
            this.lblBankNumber = new System.Windows.Forms.Label();
            this.checkBoxSetPrimary = new System.Windows.Forms.CheckBox();
            this.comboBoxWhichOne = new System.Windows.Forms.ComboBox();
            this.btnEditThisInfo = new System.Windows.Forms.Button();
            this.btnAddNew = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtNameOnAccount = new System.Windows.Forms.TextBox();
            this.lblAccountHoldersName = new System.Windows.Forms.Label();
            this.txtAccountNumber = new System.Windows.Forms.TextBox();
            this.lblAccountNumber = new System.Windows.Forms.Label();
            this.txtRoutingNumber = new System.Windows.Forms.TextBox();
            this.lblRoutingNumber = new System.Windows.Forms.Label();
            this.txtBankName = new System.Windows.Forms.TextBox();
            this.lblBankName = new System.Windows.Forms.Label();
            this.groupBoxBankingInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelGradient
            // 
            this.labelGradient.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(247)))), ((int)(((byte)(82)))));
            this.labelGradient.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelGradient.DrawGradient = true;
            this.labelGradient.EndColor = System.Drawing.Color.Black;
            this.labelGradient.FlipLabel = true;
            this.labelGradient.FlipText = true;
            this.labelGradient.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGradient.ForeColor = System.Drawing.Color.White;
            this.labelGradient.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.labelGradient.Location = new System.Drawing.Point(0, 0);
            this.labelGradient.Name = "labelGradient";
            this.labelGradient.Size = new System.Drawing.Size(70, 566);
            this.labelGradient.TabIndex = 1;
            this.labelGradient.Text = "Bank Information";
            this.labelGradient.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupBoxBankingInformation
            // 
            this.groupBoxBankingInformation.Controls.Add(this.txtPhone);
            this.groupBoxBankingInformation.Controls.Add(this.lblPhone);
            this.groupBoxBankingInformation.Controls.Add(this.cbxState);
            this.groupBoxBankingInformation.Controls.Add(this.lblState);
            this.groupBoxBankingInformation.Controls.Add(this.txtZip);
            this.groupBoxBankingInformation.Controls.Add(this.label2);
            this.groupBoxBankingInformation.Controls.Add(this.txtCity);
            this.groupBoxBankingInformation.Controls.Add(this.lblCity);
            this.groupBoxBankingInformation.Controls.Add(this.txtAddress);
            this.groupBoxBankingInformation.Controls.Add(this.lblAddress);
            this.groupBoxBankingInformation.Controls.Add(this.txtConfirmAccountNumber);
            this.groupBoxBankingInformation.Controls.Add(this.lblConfirmAccountNumber);
            this.groupBoxBankingInformation.Controls.Add(this.txtConfirmRoutingNumber);
            this.groupBoxBankingInformation.Controls.Add(this.lblConfirmRoutingNumber);
            this.groupBoxBankingInformation.Controls.Add(this.btnDelete);
            this.groupBoxBankingInformation.Controls.Add(this.lblDescriptionExample);
            this.groupBoxBankingInformation.Controls.Add(this.lblChooseSavedAccount);
            this.groupBoxBankingInformation.Controls.Add(this.lblSavingsChecking);
            this.groupBoxBankingInformation.Controls.Add(this.cbxAccountType);
            this.groupBoxBankingInformation.Controls.Add(this.txtBankNumber);
            this.groupBoxBankingInformation.Controls.Add(this.lblBankNumber);
            this.groupBoxBankingInformation.Controls.Add(this.checkBoxSetPrimary);
            this.groupBoxBankingInformation.Controls.Add(this.comboBoxWhichOne);
            this.groupBoxBankingInformation.Controls.Add(this.btnEditThisInfo);
            this.groupBoxBankingInformation.Controls.Add(this.btnAddNew);
            this.groupBoxBankingInformation.Controls.Add(this.btnDone);
            this.groupBoxBankingInformation.Controls.Add(this.txtDescription);
            this.groupBoxBankingInformation.Controls.Add(this.lblDescription);
            this.groupBoxBankingInformation.Controls.Add(this.txtNameOnAccount);
            this.groupBoxBankingInformation.Controls.Add(this.lblAccountHoldersName);
            this.groupBoxBankingInformation.Controls.Add(this.txtAccountNumber);
            this.groupBoxBankingInformation.Controls.Add(this.lblAccountNumber);
            this.groupBoxBankingInformation.Controls.Add(this.txtRoutingNumber);
            this.groupBoxBankingInformation.Controls.Add(this.lblRoutingNumber);
            this.groupBoxBankingInformation.Controls.Add(this.txtBankName);
            this.groupBoxBankingInformation.Controls.Add(this.lblBankName);
            this.groupBoxBankingInformation.Location = new System.Drawing.Point(103, 32);
            this.groupBoxBankingInformation.Name = "groupBoxBankingInformation";
            this.groupBoxBankingInformation.Size = new System.Drawing.Size(714, 522);
            this.groupBoxBankingInformation.TabIndex = 0;
            this.groupBoxBankingInformation.TabStop = false;
            this.groupBoxBankingInformation.Text = "Banking Information";
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(490, 253);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(205, 20);
            this.txtPhone.TabIndex = 12;
            this.txtPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblPhone
            // 
            this.lblPhone.Location = new System.Drawing.Point(501, 229);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(181, 16);
            this.lblPhone.TabIndex = 35;
            this.lblPhone.Text = "Phone";
            this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxState
            // 
            this.cbxState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxState.FormattingEnabled = true;
            this.cbxState.Location = new System.Drawing.Point(498, 177);
            this.cbxState.Name = "cbxState";
            this.cbxState.Size = new System.Drawing.Size(89, 21);
            this.cbxState.TabIndex = 8;
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(503, 153);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(87, 15);
            this.lblState.TabIndex = 32;
            this.lblState.Text = "State";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtZip
            // 
            this.txtZip.Location = new System.Drawing.Point(601, 179);
            this.txtZip.Name = "txtZip";
            this.txtZip.Size = new System.Drawing.Size(99, 20);
            this.txtZip.TabIndex = 9;
            this.txtZip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(606, 148);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 21);
            this.label2.TabIndex = 31;
            this.label2.Text = "Zip";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(495, 114);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(205, 20);
            this.txtCity.TabIndex = 7;
            this.txtCity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCity
            // 
            this.lblCity.Location = new System.Drawing.Point(506, 90);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(181, 16);
            this.lblCity.TabIndex = 28;
            this.lblCity.Text = "City";
            this.lblCity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(495, 50);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(205, 20);
            this.txtAddress.TabIndex = 6;
            this.txtAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(495, 26);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(205, 13);
            this.lblAddress.TabIndex = 26;
            this.lblAddress.Text = "Address";
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtConfirmAccountNumber
            // 
            this.txtConfirmAccountNumber.Location = new System.Drawing.Point(261, 176);
            this.txtConfirmAccountNumber.Name = "txtConfirmAccountNumber";
            this.txtConfirmAccountNumber.Size = new System.Drawing.Size(205, 20);
            this.txtConfirmAccountNumber.TabIndex = 5;
            this.txtConfirmAccountNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblConfirmAccountNumber
            // 
            this.lblConfirmAccountNumber.Location = new System.Drawing.Point(279, 153);
            this.lblConfirmAccountNumber.Name = "lblConfirmAccountNumber";
            this.lblConfirmAccountNumber.Size = new System.Drawing.Size(165, 15);
            this.lblConfirmAccountNumber.TabIndex = 24;
            this.lblConfirmAccountNumber.Text = "Confirm Account Number";
            this.lblConfirmAccountNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtConfirmRoutingNumber
            // 
            this.txtConfirmRoutingNumber.Location = new System.Drawing.Point(17, 176);
            this.txtConfirmRoutingNumber.Name = "txtConfirmRoutingNumber";
            this.txtConfirmRoutingNumber.Size = new System.Drawing.Size(205, 20);
            this.txtConfirmRoutingNumber.TabIndex = 3;
            this.txtConfirmRoutingNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblConfirmRoutingNumber
            // 
            this.lblConfirmRoutingNumber.Location = new System.Drawing.Point(28, 153);
            this.lblConfirmRoutingNumber.Name = "lblConfirmRoutingNumber";
            this.lblConfirmRoutingNumber.Size = new System.Drawing.Size(187, 15);
            this.lblConfirmRoutingNumber.TabIndex = 22;
            this.lblConfirmRoutingNumber.Text = "Confirm Routing Number";
            this.lblConfirmRoutingNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(354, 449);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(127, 42);
            this.btnDelete.TabIndex = 19;
            this.btnDelete.Text = "Delete This Info";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblDescriptionExample
            // 
            this.lblDescriptionExample.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescriptionExample.Location = new System.Drawing.Point(278, 227);
            this.lblDescriptionExample.Name = "lblDescriptionExample";
            this.lblDescriptionExample.Size = new System.Drawing.Size(172, 17);
            this.lblDescriptionExample.TabIndex = 20;
            this.lblDescriptionExample.Text = "(example: Joe\'s Savings Account)";
            this.lblDescriptionExample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblChooseSavedAccount
            // 
            this.lblChooseSavedAccount.Location = new System.Drawing.Point(251, 354);
            this.lblChooseSavedAccount.Name = "lblChooseSavedAccount";
            this.lblChooseSavedAccount.Size = new System.Drawing.Size(229, 15);
            this.lblChooseSavedAccount.TabIndex = 19;
            this.lblChooseSavedAccount.Text = "Choose Saved Account";
            this.lblChooseSavedAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSavingsChecking
            // 
            this.lblSavingsChecking.Location = new System.Drawing.Point(289, 288);
            this.lblSavingsChecking.Name = "lblSavingsChecking";
            this.lblSavingsChecking.Size = new System.Drawing.Size(163, 20);
            this.lblSavingsChecking.TabIndex = 18;
            this.lblSavingsChecking.Text = "Savings or Checking";
            this.lblSavingsChecking.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxAccountType
            // 
            this.cbxAccountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAccountType.Items.AddRange(new object[] {
            "Checking",
            "Savings",
            "Business Checking"});
            this.cbxAccountType.Location = new System.Drawing.Point(289, 313);
            this.cbxAccountType.Name = "cbxAccountType";
            this.cbxAccountType.Size = new System.Drawing.Size(163, 21);
            this.cbxAccountType.TabIndex = 13;
            this.cbxAccountType.SelectedIndexChanged += new System.EventHandler(this.cbxAccountType_SelectedIndexChanged);
            // 
            // txtBankNumber
            // 
            this.txtBankNumber.Location = new System.Drawing.Point(261, 48);
            this.txtBankNumber.Name = "txtBankNumber";
            this.txtBankNumber.Size = new System.Drawing.Size(205, 20);
            this.txtBankNumber.TabIndex = 1;
            this.txtBankNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblBankNumber
            // 
            this.lblBankNumber.Location = new System.Drawing.Point(279, 24);
            this.lblBankNumber.Name = "lblBankNumber";
            this.lblBankNumber.Size = new System.Drawing.Size(173, 16);
            this.lblBankNumber.TabIndex = 15;
            this.lblBankNumber.Text = "Bank Number (not used in US)";
            this.lblBankNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBoxSetPrimary
            // 
            this.checkBoxSetPrimary.Location = new System.Drawing.Point(251, 410);
            this.checkBoxSetPrimary.Name = "checkBoxSetPrimary";
            this.checkBoxSetPrimary.Size = new System.Drawing.Size(191, 24);
            this.checkBoxSetPrimary.TabIndex = 15;
            this.checkBoxSetPrimary.Text = "Primary Method Of Payment";
            // 
            // comboBoxWhichOne
            // 
            this.comboBoxWhichOne.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWhichOne.Location = new System.Drawing.Point(251, 374);
            this.comboBoxWhichOne.Name = "comboBoxWhichOne";
            this.comboBoxWhichOne.Size = new System.Drawing.Size(229, 21);
            this.comboBoxWhichOne.TabIndex = 14;
            this.comboBoxWhichOne.SelectedIndexChanged += new System.EventHandler(this.comboBoxWhichOne_SelectedIndexChanged);
            // 
            // btnEditThisInfo
            // 
            this.btnEditThisInfo.Location = new System.Drawing.Point(201, 449);
            this.btnEditThisInfo.Name = "btnEditThisInfo";
            this.btnEditThisInfo.Size = new System.Drawing.Size(127, 42);
            this.btnEditThisInfo.TabIndex = 18;
            this.btnEditThisInfo.Text = "Edit This Info";
            this.btnEditThisInfo.Click += new System.EventHandler(this.buttonEditThisInfo_Click);
            // 
            // btnAddNew
            // 
            this.btnAddNew.Location = new System.Drawing.Point(48, 449);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(127, 42);
            this.btnAddNew.TabIndex = 17;
            this.btnAddNew.Text = "Add New";
            this.btnAddNew.Click += new System.EventHandler(this.buttonAddNew_Click);
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDone.Location = new System.Drawing.Point(507, 449);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(127, 42);
            this.btnDone.TabIndex = 16;
            this.btnDone.Text = "Done";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(261, 251);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(205, 20);
            this.txtDescription.TabIndex = 11;
            this.txtDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(267, 210);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(194, 17);
            this.lblDescription.TabIndex = 8;
            this.lblDescription.Text = "Description ";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtNameOnAccount
            // 
            this.txtNameOnAccount.Location = new System.Drawing.Point(17, 251);
            this.txtNameOnAccount.Name = "txtNameOnAccount";
            this.txtNameOnAccount.Size = new System.Drawing.Size(205, 20);
            this.txtNameOnAccount.TabIndex = 10;
            this.txtNameOnAccount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAccountHoldersName
            // 
            this.lblAccountHoldersName.Location = new System.Drawing.Point(21, 219);
            this.lblAccountHoldersName.Name = "lblAccountHoldersName";
            this.lblAccountHoldersName.Size = new System.Drawing.Size(198, 21);
            this.lblAccountHoldersName.TabIndex = 6;
            this.lblAccountHoldersName.Text = "Account Holders Name";
            this.lblAccountHoldersName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtAccountNumber
            // 
            this.txtAccountNumber.Location = new System.Drawing.Point(261, 112);
            this.txtAccountNumber.Name = "txtAccountNumber";
            this.txtAccountNumber.Size = new System.Drawing.Size(205, 20);
            this.txtAccountNumber.TabIndex = 4;
            this.txtAccountNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAccountNumber
            // 
            this.lblAccountNumber.Location = new System.Drawing.Point(279, 88);
            this.lblAccountNumber.Name = "lblAccountNumber";
            this.lblAccountNumber.Size = new System.Drawing.Size(165, 16);
            this.lblAccountNumber.TabIndex = 4;
            this.lblAccountNumber.Text = "Account Number";
            this.lblAccountNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtRoutingNumber
            // 
            this.txtRoutingNumber.Location = new System.Drawing.Point(17, 112);
            this.txtRoutingNumber.Name = "txtRoutingNumber";
            this.txtRoutingNumber.Size = new System.Drawing.Size(205, 20);
            this.txtRoutingNumber.TabIndex = 2;
            this.txtRoutingNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblRoutingNumber
            // 
            this.lblRoutingNumber.Location = new System.Drawing.Point(28, 88);
            this.lblRoutingNumber.Name = "lblRoutingNumber";
            this.lblRoutingNumber.Size = new System.Drawing.Size(181, 16);
            this.lblRoutingNumber.TabIndex = 2;
            this.lblRoutingNumber.Text = "Routing Number";
            this.lblRoutingNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtBankName
            // 
            this.txtBankName.Location = new System.Drawing.Point(17, 48);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.Size = new System.Drawing.Size(205, 20);
            this.txtBankName.TabIndex = 0;
            this.txtBankName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblBankName
            // 
            this.lblBankName.Location = new System.Drawing.Point(17, 24);
            this.lblBankName.Name = "lblBankName";
            this.lblBankName.Size = new System.Drawing.Size(205, 13);
            this.lblBankName.TabIndex = 0;
            this.lblBankName.Text = "Bank Name";
            this.lblBankName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmBankInformation
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(840, 566);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxBankingInformation);
            this.Controls.Add(this.labelGradient);
            this.Name = "frmBankInformation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bank Information";
            this.groupBoxBankingInformation.ResumeLayout(false);
            this.groupBoxBankingInformation.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The button serves two purposes. While adding or editing its caption is "Save Changes"
		/// and it saves; otherwise it clears the fields for a new entry. A failed save keeps the
		/// form in its current mode, so the user can correct the fields and press it again.
		/// </summary>
		private void buttonAddNew_Click(object sender, System.EventArgs e)
		{
			if ((m_IsEditing) || (m_IsAdding))
			{
				if (SaveBankInfo() == true)
				{
					m_IsEditing = false;
					m_IsAdding = false;
					// Reloads from the table so the array, the count and the chooser reflect the
					// saved row, including any primary flags that were cleared on other rows.
					PopulateControlsFromDB();
					// Rows load ordered by PrimaryBank and then BankInformationID, so the last
					// index is a primary entry when one exists, otherwise the entry with the
					// highest ID. With no rows this is -1: ShowNextBank's array access throws, and
					// its catch resets the index to 0.
					m_CurrentBank = m_NumberOfBanks-1;
					ShowNextBank();
					EnableControls(false);
					btnAddNew.Text = "Add New";
					btnEditThisInfo.Text = "Edit This Info";
					btnEditThisInfo.Enabled = true;
					btnEditThisInfo.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
					btnDelete.Enabled = true;
					btnDelete.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
					frmCSMessageBox gMsgBox = new ElreRia.frmCSMessageBox("Bank Information Has Been Saved",3);
					gMsgBox.ShowDialog();
				}
				else
				{
					frmCSMessageBox gMsgBox = new ElreRia.frmCSMessageBox("There Was An Error Saving Your Bank Information",3);
					gMsgBox.ShowDialog();
				}
			}
			else
			{
				// Starts an add. The bank number defaults to "0" and the state defaults to the
				// club's state. The chooser is disabled by EnableControls(true) so the selection
				// cannot move mid-add.
				txtAccountNumber.Text = "";
				txtBankName.Text = "";
				txtDescription.Text = "";
				txtBankNumber.Text = "0";
				txtNameOnAccount.Text = "";
				txtRoutingNumber.Text = "";
                txtPhone.Text = "";
                txtAddress.Text = "";
                txtCity.Text = "";
                CSUtilities.SetComboBoxTo(CSGlobals.ClubState, cbxState);
                txtZip.Text = "";
				btnAddNew.Text = "Save Changes";
				btnEditThisInfo.Text = "Cancel Changes";
				btnEditThisInfo.Enabled = true;
				btnEditThisInfo.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
				btnDelete.Enabled = false;
				btnDelete.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				m_IsAdding = true;
				EnableControls(true);
				txtBankName.Focus();
			}
		}

		/// <summary>
		/// Doubles as Cancel. When a change is in progress, reloading from the table throws away
		/// whatever was typed and returns the form to view mode.
		/// </summary>
		private void buttonEditThisInfo_Click(object sender, System.EventArgs e)
		{
			if ((m_IsAdding) || (m_IsEditing))
			{
				PopulateControlsFromDB();
				EnableControls(false);
				m_IsAdding = false;
				m_IsEditing = false;
				btnEditThisInfo.Text = "Edit This info";
				btnAddNew.Text = "Add New Bank";
			}
			else
			{
				// Enters edit mode on the entry at m_CurrentBank. SaveBankInfo will then issue an
				// UPDATE keyed on that entry's BankID.
				EnableControls(true);
				m_IsEditing = true;
				if (m_IsAdding)
				{
					txtAccountNumber.Text = "";
					txtBankName.Text = "";
					txtDescription.Text = "";
                    txtBankNumber.Text = "0";
                    txtNameOnAccount.Text = "";
					txtRoutingNumber.Text = "";
                    txtPhone.Text = "";
                    txtAddress.Text = "";
                    txtCity.Text = "";
                    CSUtilities.SetComboBoxTo(CSGlobals.ClubState, cbxState);
                    txtZip.Text = "";
				}
				btnEditThisInfo.Text = "Cancel Changes";
				btnAddNew.Text = "Save Changes"; 
			}
		}

		/// <summary>
		/// The chooser always gets the opposite state from the edit fields, so the user cannot
		/// switch entries while the fields are editable. The two confirmation boxes are not toggled
		/// here.
		/// </summary>
		private void EnableControls(bool enable)
		{
			txtDescription.Enabled = enable;
			txtBankName.Enabled = enable;
			txtRoutingNumber.Enabled = enable;
			txtAccountNumber.Enabled = enable;
			txtNameOnAccount.Enabled = enable;
			comboBoxWhichOne.Enabled = !enable;
			checkBoxSetPrimary.Enabled = enable;
			cbxAccountType.Enabled = enable;
			txtBankNumber.Enabled = enable;
            txtPhone.Enabled = enable;
            txtAddress.Enabled = enable;
            txtCity.Enabled = enable;
            cbxState.Enabled = enable;
            txtZip.Enabled = enable;
		}

		/// <summary>
		/// Checks run in a fixed order, and the first one that fails shows a message and returns
		/// false without touching the database. It returns true only when IssueNonQuery gives back
		/// zero or more; a negative result counts as failure.
		/// </summary>
		private bool SaveBankInfo()
		{
			string bankName = txtBankName.Text;
			string routingNumber = txtRoutingNumber.Text;
			string accountNumber = txtAccountNumber.Text;
			string nameOnAccount = txtNameOnAccount.Text;
			string description = txtDescription.Text;
			string bankNumber = txtBankNumber.Text;
			string accountType = cbxAccountType.Text;
            string phone = txtPhone.Text;
            string address = txtAddress.Text;
            string city = txtCity.Text;
            string state = cbxState.Text;
            string zip = txtZip.Text;

            // cbxAccountType is a DropDownList, so its Text is empty until an item is chosen.
            if ((accountType == null) || (accountType.Length < 1))
            {
                MessageBox.Show("You must select an account type");
                return false;
            }

            // Both numbers must be typed twice and match exactly. On a mismatch only the
            // confirmation box is cleared, so the user retypes that box alone.
            if (txtConfirmRoutingNumber.Text.CompareTo(txtRoutingNumber.Text) != 0)
            {
                MessageBox.Show("Routing numbers do not match");
                txtConfirmRoutingNumber.Text = "";
                return false;
            }
            if (txtConfirmAccountNumber.Text.CompareTo(txtAccountNumber.Text) != 0)
            {
                MessageBox.Show("Account numbers do not match");
                txtConfirmAccountNumber.Text = "";
                return false;
            }

            // An empty bank number is stored as "0", the same default the Add path puts in the
            // box.
            if (bankNumber.Length <= 0)
            {
                bankNumber = "0";
            }

			if (routingNumber.Length == 0)
			{
				System.Windows.Forms.MessageBox.Show("You Must Enter a Routing Number");
				return false;
			}

			if (accountNumber.Length == 0)
			{
				System.Windows.Forms.MessageBox.Show("You Must Enter An Account Number");
				return false;
			}

            if ((phone == null) || (phone.Length == 0))
            {
                System.Windows.Forms.MessageBox.Show("Phone number is mandatory");
                return false;
            }
            if ((address == null) || (address.Length == 0))
            {
                System.Windows.Forms.MessageBox.Show("Address is mandatory");
                return false;
            }
            if ((city == null) || (city.Length == 0))
            {
                System.Windows.Forms.MessageBox.Show("City is mandatory");
                return false;
            }
            if ((state == null) || (state.Length == 0))
            {
                System.Windows.Forms.MessageBox.Show("State is mandatory");
                return false;
            }
            if ((zip == null) || (zip.Length == 0))
            {
                System.Windows.Forms.MessageBox.Show("Zip is mandatory");
                return false;
            }
			
			// Kept as the literal "0" or "1" because it is appended unquoted into the SQL.
			string primary = "0";

			if (this.checkBoxSetPrimary.Checked == true)
			{
				primary = "1";
	
				// Accepting the change clears the primary flag on every bank row and every card
				// row of the member. The record being saved is then the only primary across both
				// tables. Declining saves it as non-primary.
				if (ThisMemberAlreadyHasPrimary())
				{
					DialogResult result = System.Windows.Forms.MessageBox.Show(this,"This Member Already Has A Primary Method Of Payment\nWould You Like To Change It To This One?","Change Primary",System.Windows.Forms.MessageBoxButtons.YesNo);
					if (result == System.Windows.Forms.DialogResult.Yes)
					{
						string clearPrimarySQLCommand = "UPDATE BankInformation SET PrimaryBank = 0 WHERE MemberID = ";
						clearPrimarySQLCommand += m_MemberID;
						CSUtilities.IssueNonQuery(clearPrimarySQLCommand);
						clearPrimarySQLCommand = "UPDATE CreditCardInfo SET PrimaryCard = 0 WHERE MemberID = ";
						clearPrimarySQLCommand += m_MemberID;
						CSUtilities.IssueNonQuery(clearPrimarySQLCommand);
					}
					else
					{
						primary = "0";
					}
				}
			}
			else
			{
				// When the box is unchecked and the member has no primary anywhere, the user is
				// offered this record as primary. A result of OK or Yes counts as acceptance.
				if (ThisMemberAlreadyHasPrimary() == false)
				{
					frmCSMessageBox messageBox = new ElreRia.frmCSMessageBox("This member does not have a primary payment method setup\nWould you like to make this one the primary?",1);
					DialogResult result = messageBox.ShowDialog();
					if((result == DialogResult.OK)		||
						(result == DialogResult.Yes))
					{
						primary = "1";
					}
				}
			}

			StringBuilder savingsSQLCommand = new StringBuilder();
			
			// ' is the SQL string delimiter, so it has to be doubled

			bankName = bankName.Replace("'","''");
			nameOnAccount = nameOnAccount.Replace("'","''");
			description = description.Replace("'","''");
			routingNumber = routingNumber.Replace("'","''");
			accountNumber = accountNumber.Replace("'","''");
			bankNumber = bankNumber.Replace("'","''");
			phone = phone.Replace("'","''");
			address = address.Replace("'","''");
			city = city.Replace("'","''");
			state = state.Replace("'","''");
			zip = zip.Replace("'","''");

            // New rows get token "0", which PopulateControlsFromDB reads as "do not decrypt". The
            // UPDATE below also writes '0'.
            string token = "0";

			if (m_IsEditing)
			{
				// The values come from the text boxes after quote doubling. AccountType stores
				// only accountType[0]; for example, "Business Checking" is written as 'B'.
				savingsSQLCommand.Append("Update BankInformation Set PrimaryBank = ");
				savingsSQLCommand.Append(primary);
				savingsSQLCommand.Append(",BankName = '");
				savingsSQLCommand.Append(bankName);
				savingsSQLCommand.Append("',RoutingNumber = '");
                savingsSQLCommand.Append(routingNumber);
				savingsSQLCommand.Append("',AccountNumber = '");
                savingsSQLCommand.Append(accountNumber);
				savingsSQLCommand.Append("',NameOnAccount = '");
				savingsSQLCommand.Append(nameOnAccount);
				savingsSQLCommand.Append("',Description = '");
				savingsSQLCommand.Append(description);
				savingsSQLCommand.Append("',BankNumber = '");
				savingsSQLCommand.Append(bankNumber);
				savingsSQLCommand.Append("',AccountType = '");
				savingsSQLCommand.Append(accountType[0]);
                savingsSQLCommand.Append("',Token = '");
                savingsSQLCommand.Append("0");
                savingsSQLCommand.Append("',Phone = '");
                savingsSQLCommand.Append(phone);
                savingsSQLCommand.Append("',Address = '");
                savingsSQLCommand.Append(address);
                savingsSQLCommand.Append("',City = '");
                savingsSQLCommand.Append(city);
                savingsSQLCommand.Append("',State = '");
                savingsSQLCommand.Append(state);
                savingsSQLCommand.Append("',Zip = '");
				savingsSQLCommand.Append(zip);
				savingsSQLCommand.Append("' WHERE BankInformationID = ");
				// Targets the row shown when editing began. EnableControls keeps the chooser
				// disabled during the edit, so m_CurrentBank cannot change in between.
				savingsSQLCommand.Append(bankInformation[m_CurrentBank].BankID);
			}
			else if (m_IsAdding)
			{
				// The column list and the appended values must stay in the same order; the first
				// value is the member ID and the second is the unquoted primary flag.
				savingsSQLCommand.Append ("INSERT INTO BankInformation (MemberID,PrimaryBank,BankName,RoutingNumber,AccountNumber,NameOnAccount,Description,BankNumber,AccountType,Token,Phone,Address,City,State,Zip) VALUES (");
				savingsSQLCommand.Append(m_MemberID);
				savingsSQLCommand.Append(",");
				savingsSQLCommand.Append(primary);
				savingsSQLCommand.Append(",'");
				savingsSQLCommand.Append(bankName);
				savingsSQLCommand.Append("','");
                savingsSQLCommand.Append(routingNumber);
				savingsSQLCommand.Append("','");
                savingsSQLCommand.Append(accountNumber);
				savingsSQLCommand.Append("','");
				savingsSQLCommand.Append(nameOnAccount);
				savingsSQLCommand.Append("','");

				savingsSQLCommand.Append(description);

				savingsSQLCommand.Append("','");
				savingsSQLCommand.Append(bankNumber);
				savingsSQLCommand.Append("','");
				savingsSQLCommand.Append(accountType[0]);
				savingsSQLCommand.Append("','");
                savingsSQLCommand.Append(token);
                savingsSQLCommand.Append("','");
                savingsSQLCommand.Append(phone);
                savingsSQLCommand.Append("','");
                savingsSQLCommand.Append(address);
                savingsSQLCommand.Append("','");
                savingsSQLCommand.Append(city);
                savingsSQLCommand.Append("','");
                savingsSQLCommand.Append(state);
                savingsSQLCommand.Append("','");
                savingsSQLCommand.Append(zip);
                savingsSQLCommand.Append("')");
			}

			if (CSUtilities.IssueNonQuery(savingsSQLCommand.ToString()) >= 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Rebuilds the array from the table, fills the chooser and shows the entry at
		/// m_CurrentBank, which is not reset here. The form always ends up in view mode with the
		/// edit fields disabled.
		/// </summary>
		private void PopulateControlsFromDB()
		{
			// Clears the flags and IDs left by an earlier load. Otherwise a deleted row would
			// still look loaded and could be shown or counted as primary.
			for (int i=0;i<bankInformation.Length;i++)
			{
				bankInformation[i].Primary = false;
				bankInformation[i].BankID = 0;
			}

			StringBuilder bankInfoSQLCommand  = new StringBuilder("Select * FROM BankInformation WHERE MemberID = ",300);
			bankInfoSQLCommand.Append(m_MemberID);
			bankInfoSQLCommand.Append(" ORDER BY PrimaryBank,BankInformationID ");
			// Reset before the query so that an empty or null result leaves the count at 0.
			m_NumberOfBanks = 0;
            DataSet dataSet = CSUtilities.GetDataSet("banks", bankInfoSQLCommand.ToString());

			if ((dataSet != null) && (dataSet.Tables[0].Rows.Count > 0))
			{
				Security security = new Security();
				btnDelete.Enabled = true;
				btnDelete.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

				// Grows the array to the row count. For example, seven rows replace the five-slot
				// array with seven slots.
				if (dataSet.Tables[0].Rows.Count > bankInformation.Length)
				{
					bankInformation = new BankInformation[dataSet.Tables[0].Rows.Count];
				}

				for (int i=0;i<dataSet.Tables[0].Rows.Count;i++)
				{
					bankInformation[i].BankID = (int)dataSet.Tables[0].Rows[i]["BankInformationID"];
					bankInformation[i].BankName = dataSet.Tables[0].Rows[i]["BankName"].ToString();
					bankInformation[i].RoutingNumber = dataSet.Tables[0].Rows[i]["RoutingNumber"].ToString();
					bankInformation[i].AccountNumber = dataSet.Tables[0].Rows[i]["AccountNumber"].ToString();
					bankInformation[i].NameOnAccount = dataSet.Tables[0].Rows[i]["NameOnAccount"].ToString();
					bankInformation[i].Description = dataSet.Tables[0].Rows[i]["Description"].ToString();
                    bankInformation[i].Token = dataSet.Tables[0].Rows[i]["Token"].ToString();
                    bankInformation[i].Phone = dataSet.Tables[0].Rows[i]["Phone"].ToString();
                    bankInformation[i].Address = dataSet.Tables[0].Rows[i]["Address"].ToString();
                    bankInformation[i].City = dataSet.Tables[0].Rows[i]["City"].ToString();
                    bankInformation[i].State = dataSet.Tables[0].Rows[i]["State"].ToString();
                    bankInformation[i].Zip = dataSet.Tables[0].Rows[i]["Zip"].ToString();

                    // Decryption is attempted only when the token is not "0" and the routing
                    // number contains '=' after its first character. Otherwise the stored text is
                    // shown as is.
                    if ( (bankInformation[i].Token != null) &&
                         (bankInformation[i].Token != "0"))
                    {
                        if ((bankInformation[i].RoutingNumber != null) &&
                            (bankInformation[i].RoutingNumber.IndexOf('=') > 0))
                        {
                            bankInformation[i].RoutingNumber = security.DecryptTripleDES(bankInformation[i].RoutingNumber);
                            bankInformation[i].AccountNumber = security.DecryptTripleDES(bankInformation[i].AccountNumber);
                        }
                    }

					// The PrimaryBank column comes back as a bool for some CSGlobals.DBMS values
					// and as an int for the others. If the cast fails the exception is swallowed
					// and the entry is treated as non-primary.
					int primaryBankInt = 0;
					try
					{
						if ((CSGlobals.DBMS == 1) ||
							(CSGlobals.DBMS == 3) ||
							(CSGlobals.DBMS == 5) ||
							(CSGlobals.DBMS == 4))
						{
							bool b = (bool)dataSet.Tables[0].Rows[i]["PrimaryBank"];
							if (b == true)
							{
								primaryBankInt = 1;
							}
						}
						else
						{
							primaryBankInt = (int)dataSet.Tables[0].Rows[i]["PrimaryBank"];
						}
					}
					catch(Exception)
					{
					}

					bankInformation[i].Primary = (primaryBankInt==0) ? false:true;
					bankInformation[i].BankNumber = dataSet.Tables[0].Rows[i]["BankNumber"].ToString();
					bankInformation[i].AccountType = dataSet.Tables[0].Rows[i]["AccountType"].ToString();
					m_NumberOfBanks++;
				}
				// The chooser is filled in array order before the entry is displayed, so a combo
				// index equals an array index.
				PopulateWhichOneComboBox();
				ShowNextBank();
			}
			else
			{
				// With no rows, Edit and Delete are disabled, but the text boxes keep whatever
				// they held before.
				btnEditThisInfo.Enabled = false;
				btnEditThisInfo.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				btnDelete.Enabled = false;
				btnDelete.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
			}

			EnableControls(false);
		}

        /// <summary>
        /// Fills cbxState from the States table in State order and then selects the club's state.
        /// Any exception is swallowed, which leaves the list empty or partly filled.
        /// </summary>
        private void PopulateStates()
        {
            cbxState.Items.Clear();

            string stateSQLCommand = "Select * from States ORDER BY State";

            try
            {
                DataSet dataSet = CSUtilities.GetDataSet("state", stateSQLCommand);
                if (dataSet != null)
                {
                    for (int i = 0, iMaxRows = dataSet.Tables[0].Rows.Count; i < iMaxRows; i++)
                    {
                        cbxState.Items.Add(dataSet.Tables[0].Rows[i]["State"].ToString());
                    }

                    // Select a default
                    CSUtilities.SetComboBoxTo(CSGlobals.ClubState, cbxState);
                }
            }
            catch (System.Exception sqlException)
            {
                string z = sqlException.Message;
            }
        }

		/// <summary>
		/// Displays the entry at m_CurrentBank. An index past the array is first clamped to the
		/// last slot. For example, with five slots an index of 7 becomes 4.
		/// </summary>
		private void ShowNextBank()
		{
			try
			{
                if (m_CurrentBank >= bankInformation.Length)
                    m_CurrentBank = bankInformation.Length - 1;

					// An empty slot (BankID 0) does not fill the fields. It steps the index back
					// one and disables Edit. For example, with two rows loaded and the index at 2,
					// the index becomes 1 but nothing is redrawn.
					if (bankInformation[m_CurrentBank].BankID == 0)
					{
						if (m_CurrentBank> 0)
						{
							m_CurrentBank--;
						}
						btnEditThisInfo.Enabled = false;
						btnEditThisInfo.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
						return;
					}

					btnEditThisInfo.Enabled = true;
					btnEditThisInfo.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
					btnDelete.Enabled = true;
					btnDelete.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

					txtBankName.Text = bankInformation[m_CurrentBank].BankName;
					txtRoutingNumber.Text = bankInformation[m_CurrentBank].RoutingNumber;
					txtAccountNumber.Text = bankInformation[m_CurrentBank].AccountNumber;
					txtNameOnAccount.Text = bankInformation[m_CurrentBank].NameOnAccount;
					txtDescription.Text = bankInformation[m_CurrentBank].Description;
					txtBankNumber.Text = bankInformation[m_CurrentBank].BankNumber;
                    txtPhone.Text = bankInformation[m_CurrentBank].Phone;
                    txtAddress.Text = bankInformation[m_CurrentBank].Address;
                    txtCity.Text = bankInformation[m_CurrentBank].City;
                    CSUtilities.SetComboBoxTo(bankInformation[m_CurrentBank].State, cbxState);
                    txtZip.Text = bankInformation[m_CurrentBank].Zip;

					checkBoxSetPrimary.Checked = bankInformation[m_CurrentBank].Primary;
					// Maps the stored letter back to combo text. "S" gives Savings, "B" gives
					// Business Checking, and any other value, including "C", gives Checking.
					if (bankInformation[m_CurrentBank].AccountType == "S")
					{
						CSUtilities.SetComboBoxTo("Savings",cbxAccountType);
						
					}
					else if (bankInformation[m_CurrentBank].AccountType == "B")
					{
						CSUtilities.SetComboBoxTo("Business Checking", cbxAccountType);
					}
					else
					{
						CSUtilities.SetComboBoxTo("Checking", cbxAccountType);
						
					}
			}
			catch(Exception)
			{
				// A failed lookup, such as an index of -1, resets the index to 0 without redrawing
				// the fields.
				m_CurrentBank = 0;
			}
		}

		/// <summary>
		/// Returns true if any loaded bank entry is primary or any card row for the member has a
		/// non-zero PrimaryCard. While editing, the entry being edited is skipped, so re-saving the
		/// current primary does not ask to replace itself.
		/// </summary>
		private bool ThisMemberAlreadyHasPrimary()
		{
			for (int i=0;i<m_NumberOfBanks;i++)
			{
				if (bankInformation[i].Primary)
				{
					if ((i == m_CurrentBank) && m_IsEditing)
					{
						// This is one we are editing so keep going through the list to make sure 
						// someone else isn't primary too
						continue;
					}
					else
					{
						return true;
					}
				}
			}

			// A single card row with PrimaryCard not equal to 0 is enough to return true.
			string creditCardSQLCommand = "Select * FROM CreditCardInfo WHERE PrimaryCard <> 0 AND MemberID = ";			
			creditCardSQLCommand += m_MemberID;
            DataSet dataSet = CSUtilities.GetDataSet("credit", creditCardSQLCommand);
			if ((dataSet != null) && (dataSet.Tables[0].Rows.Count > 0))
			{
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// SelectedIndex is -1 after the items are cleared. In that case the index is reset to 0
		/// without redisplaying anything.
		/// </summary>
		private void comboBoxWhichOne_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_CurrentBank = comboBoxWhichOne.SelectedIndex;
			if (m_CurrentBank >= 0)
			{
				ShowNextBank();
			}
			else
			{
				m_CurrentBank = 0;
			}
		}

		/// <summary>
		/// Primary entries are listed as "Primary Account" and the rest by their Description. Two
		/// entries with the same description therefore show the same text, although each keeps its
		/// own index.
		/// </summary>
		private void PopulateWhichOneComboBox()
		{
			comboBoxWhichOne.Items.Clear();
			for (int i=0;i<m_NumberOfBanks;i++)
			{
				if (bankInformation[i].Primary == true)
				{
					comboBoxWhichOne.Items.Add("Primary Account");
				}
				else
				{
					comboBoxWhichOne.Items.Add(bankInformation[i].Description);
				}
			}
			if (m_NumberOfBanks > 0)
			{
				if (bankInformation[m_CurrentBank].Primary == true)
				{
					CSUtilities.SetComboBoxTo("Primary", comboBoxWhichOne);
				}
				else
				{
					CSUtilities.SetComboBoxTo(bankInformation[m_CurrentBank].Description, comboBoxWhichOne);
				}
			}
		}

		private void cbxAccountType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// When CSGlobals.Processor equals CSConstants.PROCESSOR_OPEN_EDGE, the entry's token is
		/// removed through CSEft before the table row is deleted. Any exception anywhere ends the
		/// method silently. If the token call throws, the row is left in place.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
            try
            {
                if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
                {
                    frmCSMessageBox gMsgBox = new ElreRia.frmCSMessageBox("Deleting bank information from secure server...", 3);
                    gMsgBox.Show();
                    // The message box is modeless, so Refresh paints it before the blocking CSEft
                    // calls run.
                    gMsgBox.Refresh();

                    CSEft t = new CSEft();
                    string bankToken = bankInformation[m_CurrentBank].Token;
                    t.GetMembersBankInformation(m_MemberID);
                    t.DeleteBankToken(bankToken);

                    gMsgBox.Close();
                }

                StringBuilder savingsSQLCommand = new StringBuilder();
                savingsSQLCommand.Append("Delete from BankInformation Where BankInformationID = ");
                savingsSQLCommand.Append(bankInformation[m_CurrentBank].BankID);
                CSUtilities.IssueNonQuery(savingsSQLCommand.ToString());

                txtAccountNumber.Text = "";
                txtBankName.Text = "";
                txtBankNumber.Text = "";
                txtDescription.Text = "";
                txtNameOnAccount.Text = "";
                txtRoutingNumber.Text = "";
                checkBoxSetPrimary.Checked = false;
                txtPhone.Text = "";
                txtAddress.Text = "";
                txtCity.Text = "";
                CSUtilities.SetComboBoxTo(CSGlobals.ClubState, cbxState);
                txtZip.Text = "";
                // Reloads from the table with m_CurrentBank unchanged. ShowNextBank's clamping and
                // its step back over an empty slot decide which entry is shown next.
                PopulateControlsFromDB();
                frmCSMessageBox gMsgBox2 = new ElreRia.frmCSMessageBox("Bank Information Has Been Deleted",3);
                gMsgBox2.ShowDialog();
            }
            catch (Exception)
            {
                // do nothing
            }
		}
	}
}
