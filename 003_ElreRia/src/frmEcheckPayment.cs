/*
 * Collects bank account details for a member, either typed in or loaded from the member's stored
 * bank record, and submits them as an electronic check payment or, when IsReturn is set, as an
 * account credit. Before showing the form, the caller sets MemberID, EcheckAmount and IsReturn.
 * After a DialogResult of OK, it reads ApprovedAmount. btnGetBankInformation_Click fills the
 * fields and _Token from the shared eft object. btnSendPayment_Click validates the fields, copies
 * them into eft.memberAchInformation, calls the approval or credit, and on success writes the
 * outcome into the SalesTransaction instance.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace ElreRia
{
    public class frmEcheckPayment : Form
    {
        private Label lblSavingsChecking;
        private ComboBox cbxAccountType;
        private TextBox txtNameOnAccount;
        private Label lblAccountHoldersName;
        private TextBox txtAccountNumber;
        private Label lblAccountNumber;
        private TextBox txtRoutingNumber;
        private Label lblRoutingNumber;
        private TextBox txtBankName;
        private Label lblBankName;
        private Button btnSendPayment;
        private Button btnCancel;
        private Button btnGetBankInformation;
        private TextBox txtPhone;
        private Label lblPhone;
        private TextBox txtAddress;
        private Label lblAddress;
        private TextBox txtCity;
        private Label lblCity;
        private Label lblState;
        private ComboBox cbxState;
        private TextBox txtZip;
        private Label lblZip;
        /// <summary>
        /// Set by the caller through MemberID; used to look up the stored bank information and,
        /// when none is found, the member's name.
        /// </summary>
        private int _MemberID;
        /// <summary>
        /// Amount to charge or credit; formatted into eft.EftAmount before the call and converted
        /// into ApprovedAmount after a success.
        /// </summary>
        private int _EcheckAmount;
        /// <summary>
        /// Stays 0 unless the approval or credit succeeds, so a caller reading it after Cancel or a
        /// failure gets 0.
        /// </summary>
        private int _ApprovedAmount = 0;
        /// <summary>
        /// When true, the send calls GetACHCredit instead of GetAchApproval, and a change of
        /// account type relabels the send button.
        /// </summary>
        private bool _IsReturn = false;
        private string _AccountType;
        private string _AccountNumber;
        private string _RoutingNumber;
        private string _NameOnAccount;
        private string _BankName;
        /// <summary>
        /// Starts empty and is replaced only when stored bank information is loaded; whatever it
        /// holds is passed to both the approval and the credit call.
        /// </summary>
        private string _Token;
        private string _Phone;
        private string _Address;
        private string _City;
        private string _State;
        private string _Zip;


        /// <summary>
        /// Write-only; must be set before the bank information button is used, since that lookup
        /// reads it.
        /// </summary>
        public int MemberID
        {
            set { _MemberID = value; }
        }

        public int EcheckAmount
        {
            set { _EcheckAmount = value; }
        }

        /// <summary>
        /// Read by the caller after the form closes with OK; holds the amount written to
        /// SalesTransaction.AchAmount.
        /// </summary>
        public int ApprovedAmount
        {
            get { return _ApprovedAmount; }
        }

        public bool IsReturn
        {
            set { _IsReturn = value; }
        }

        /// <summary>
        /// One EFT helper for the form's lifetime; the settings check, the bank lookup and the
        /// approval or credit all run on this same object.
        /// </summary>
        private CSEft eft = new CSEft();
        private System.ComponentModel.IContainer components = null;

        public frmEcheckPayment()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            _AccountType = "";
            _AccountNumber = "";
            _RoutingNumber = "";
            _NameOnAccount = "";
            _BankName = "";
            _Token = "";
            _Phone = "";
            _Address = "";
            _City = "";
            // The state defaults to the club's state until stored bank information overrides it.
            _State = CSGlobals.ClubState;
            _Zip = "";
            btnSendPayment.Enabled = false;
            btnCancel.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnGetBankInformation.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnSendPayment.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            // Net effect of the two assignments is that the send button starts enabled, before any
            // bank information is loaded.
            btnSendPayment.Enabled = true;
            PopulateStates();
        }


        /// <summary>
        /// Fills cbxState from the States table in State order, then selects the club's state. If
        /// GetDataSet returns null the list stays empty, and an exception keeps whatever rows were
        /// already added.
        /// </summary>
        private void PopulateStates()
        {
            cbxState.Items.Clear();
            string SQL = "Select * from States ORDER BY State";
            try
            {
                DataSet ds = CSUtilities.GetDataSet("state", SQL);
                if (ds != null)
                {
                    // Holds the row count of the first table, not a table count.
                    int NumberOfTables = ds.Tables[0].Rows.Count;
                    for (int iRow = 0; iRow < NumberOfTables; iRow++)
                    {
                        cbxState.Items.Add(ds.Tables[0].Rows[iRow]["State"].ToString());
                    }

                    CSUtilities.SetComboBoxTo(CSGlobals.ClubState, cbxState);
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// Closing with Cancel leaves ApprovedAmount at 0 and writes nothing to the sales
        /// transaction.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }


        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: merchant settings for bank
        /// transfer, then account number, routing number and name on account. Each missing field
        /// gets focus so the user can correct it and press again.
        /// </summary>
        private void btnSendPayment_Click(object sender, EventArgs e)
        {
            //verify entries
            if (!eft.GetEftSettings(CSConstants.EFT_TYPE_BANK_TRANSFER))
            {
                MessageBox.Show("There was a problem obtaining your merchant information");
            }
            else if (txtAccountNumber.Text == null || txtAccountNumber.Text.Length <= 0)
            {
                MessageBox.Show("You must enter the account number");
                txtAccountNumber.Focus();
            }
            else if (txtRoutingNumber.Text == null || txtRoutingNumber.Text.Length <= 0)
            {
                MessageBox.Show("You must enter the routing number");
                txtRoutingNumber.Focus();
            }
            else if (txtNameOnAccount.Text == null || txtNameOnAccount.Text.Length <= 0)
            {
                MessageBox.Show("You must enter the name on the account");
                txtNameOnAccount.Focus();
            }
            else
            {
                // For any processor other than these two, phone, address, city and zip are also
                // required.
                if (CSGlobals.Processor != CSConstants.PROCESSOR_XCHARGE && CSGlobals.Processor != CSConstants.PROCESSOR_OPEN_EDGE)
                {
                    if (txtPhone.Text == null || txtPhone.Text.Length == 0)
                    {
                        MessageBox.Show("Phone number is mandatory");
                        txtPhone.Focus();
                        return;
                    }

                    if (txtAddress.Text == null || txtAddress.Text.Length == 0)
                    {
                        MessageBox.Show("Address is mandatory");
                        txtAddress.Focus();
                        return;
                    }

                    if (txtCity.Text == null || txtCity.Text.Length == 0)
                    {
                        MessageBox.Show("City is mandatory");
                        txtCity.Focus();
                        return;
                    }

                    if (txtZip.Text == null || txtZip.Text.Length == 0)
                    {
                        MessageBox.Show("Zip Code is mandatory");
                        txtZip.Focus();
                        return;
                    }
                }

                // A fresh, initialized record replaces anything the bank lookup left in eft, so
                // only the current field text is sent.
                eft.memberAchInformation = new MemberAchInformation();
                eft.memberAchInformation.Init();
                eft.memberAchInformation.AccountNumber = txtAccountNumber.Text;
                // Index 0 maps to "C", 1 to "S" and 2 to "B"; with no selection (index -1) the
                // default "C" stands.
                string at = "C";
                if (cbxAccountType.SelectedIndex == 0)
                    at = "C";
                else if (cbxAccountType.SelectedIndex == 1)
                    at = "S";
                else if (cbxAccountType.SelectedIndex == 2)
                    at = "B";
                eft.memberAchInformation.AccountType = at;
                eft.memberAchInformation.Address = txtAddress.Text;
                eft.memberAchInformation.BankName = txtBankName.Text;
                eft.memberAchInformation.City = txtCity.Text;
                //handle name on account
                string fName = string.Empty;
                string lName = string.Empty;
                try
                {
                    string nameOnAccount;
                    nameOnAccount = txtNameOnAccount.Text;
                    // Splits on single spaces: "Ann Lee" gives Ann/Lee, "Ann Marie Lee" gives
                    // Ann/Lee, and "Ann  Lee" with two spaces yields three parts ("Ann", "",
                    // "Lee") and also gives Ann/Lee. One word or five or more parts leave both
                    // names empty, and the payment still proceeds.
                    string[] splitStr = nameOnAccount.Split(new char[] { ' ' });
                    if (splitStr.Length == 2)
                    {
                        fName = splitStr[0]; //FirstNameOnAccount
                        lName = splitStr[1]; //LastNameOnAccount
                    }
                    else if (splitStr.Length == 3)
                    {
                        fName = splitStr[0]; //FirstNameOnAccount
                        lName = splitStr[2]; //LastNameOnAccount
                    }
                    else if (splitStr.Length == 4)
                    {
                        fName = splitStr[0]; //FirstNameOnAccount
                        lName = splitStr[3]; //LastNameOnAccount
                    }
                    else
                    {
                        fName = string.Empty;
                        lName = string.Empty;
                    }
                }
                catch (Exception)
                {
                    fName = string.Empty;
                    lName = string.Empty;
                    // On a parsing exception the user is told to correct the name and nothing is
                    // sent.
                    frmCSMessageBox cs = new frmCSMessageBox("There was an error parsing the first and last name of the account\nplease correct the name on the account", CSMessageBoxButtons.btnOK);
                    cs.ShowDialog();
                    return;
                }
                eft.memberAchInformation.FirstName = fName;
                eft.memberAchInformation.LastName = lName;
                eft.memberAchInformation.Phone = txtPhone.Text;
                eft.memberAchInformation.RoutingNumber = txtRoutingNumber.Text;
                eft.memberAchInformation.State = cbxState.Text;
                eft.memberAchInformation.Zip = txtZip.Text;
                eft.EftAmount = CSUtilities.FormatNumberToMoney(_EcheckAmount, false);
                //only get approval when there are no errors
                frmCSMessageBox CSMB = new frmCSMessageBox("GETTING APROVAL", CSMessageBoxButtons.btnNONE);
                CSMB.Show();
                CSMB.Refresh();
                bool success = false;
                if (_IsReturn)
                    success = eft.GetACHCredit(_Token);
                else
                    success = eft.GetAchApproval(0, _Token); //returns true if successful
                if (success == true)
                {
                    // The integer amount is turned into a string and passed back through
                    // RemoveFormatting to produce the approved amount.
                    _ApprovedAmount = CSUtilities.RemoveFormatting(_EcheckAmount.ToString());
                    // The outcome is recorded on the instance returned by
                    // SalesTransaction.GetInstance, where code outside this form can read it.
                    SalesTransaction st = SalesTransaction.GetInstance();
                    st.AchAmount = _ApprovedAmount;
                    st.EftApprovalNumber = eft.ApprovalNumber;
                    st.EftApproved = true;
                    st.EftLinkedID = eft.memberAchInformation.BankInfoID;
                    st.EftStatus = CSConstants.EFT_STATUS_COMPLETE;
                    st.EftTableToLinkTo = 8;
                    st.EftTransactionNumber = eft.TransactionNumber;
                    st.EftTransactionsID = eft.EftID;
                    CSMB.Close();
                    frmCSMessageBox cs = new frmCSMessageBox(eft.ResultMessage, CSMessageBoxButtons.btnOK);
                    cs.ShowDialog();
                    // Only a successful call closes the form with OK; on failure the form stays
                    // open with its fields intact for another attempt.
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    CSMB.Close();
                    frmCSMessageBox cs = new frmCSMessageBox(eft.ResultMessage, CSMessageBoxButtons.btnOK);
                    cs.ShowDialog();
                }
            }
        }


        /// <summary>
        /// Loads the member's stored bank record into the fields and keeps its token for the next
        /// send. When nothing is found, it shows the member's name in a message and leaves the
        /// fields unchanged.
        /// </summary>
        private void btnGetBankInformation_Click(object sender, EventArgs e)
        {
            if (eft.GetMembersBankInformation(_MemberID))
            {
                _AccountNumber = eft.memberAchInformation.AccountNumber;
                txtAccountNumber.Text = _AccountNumber;
                _BankName = eft.memberAchInformation.BankName;
                txtBankName.Text = _BankName;
                _NameOnAccount = eft.memberAchInformation.FirstName + " " + eft.memberAchInformation.LastName;
                txtNameOnAccount.Text = _NameOnAccount;
                _RoutingNumber = eft.memberAchInformation.RoutingNumber;
                txtRoutingNumber.Text = _RoutingNumber;
                // Reset to Checking first, so a stored type other than C, S or B still shows
                // Checking.
                cbxAccountType.SelectedIndex = 0;
                _AccountType = eft.memberAchInformation.AccountType;
                if (_AccountType.CompareTo("C") == 0)
                    cbxAccountType.SelectedIndex = 0;
                if (_AccountType.CompareTo("S") == 0)
                    cbxAccountType.SelectedIndex = 1;
                if (_AccountType.CompareTo("B") == 0)
                    cbxAccountType.SelectedIndex = 2;
                btnSendPayment.Enabled = true;
                _Token = eft.memberAchInformation.Token;
                // Only when the token is longer than one character and the stored routing number
                // contains '=' after its first character, the boxes show the DecryptTripleDES
                // results. _AccountNumber and _RoutingNumber keep the stored form.
                if (_Token != null && _Token.Length > 1)
                {
                    if (_RoutingNumber != null && _RoutingNumber.IndexOf('=') > 0)
                    {
                        Security security = new Security();
                        txtAccountNumber.Text = security.DecryptTripleDES(_AccountNumber);
                        txtRoutingNumber.Text = security.DecryptTripleDES(_RoutingNumber);
                    }
                }

                //Now load other data so the client can opt to use it on the form
                _Phone = eft.memberAchInformation.Phone;
                txtPhone.Text = _Phone;
                _Address = eft.memberAchInformation.Address;
                txtAddress.Text = _Address;
                _City = eft.memberAchInformation.City;
                txtCity.Text = _City;
                _State = eft.memberAchInformation.State;
                // Selects the stored state in the combo box through CSUtilities.SetComboBoxTo,
                // replacing the club-state default set at construction.
                CSUtilities.SetComboBoxTo(_State, cbxState);
                _Zip = eft.memberAchInformation.Zip;
                txtZip.Text = _Zip;
                btnSendPayment.Enabled = true;
                btnSendPayment.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            }
            else
            {
                string msg = "No Bank Information Found For \n" + CSUtilities.GetMembersName(_MemberID);
                frmCSMessageBox cs = new frmCSMessageBox(msg, CSMessageBoxButtons.btnOK);
                cs.ShowDialog();
            }
        }

        /// <summary>
        /// Keeps _AccountType in step with the selection, using the same index mapping the send
        /// uses. When IsReturn is set, the send button is also relabelled for a credit.
        /// </summary>
        private void cbxAccountType_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnSendPayment.Enabled = true;
            btnSendPayment.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            if (cbxAccountType.SelectedIndex == 0) _AccountType = "C";
            if (cbxAccountType.SelectedIndex == 1) _AccountType = "S";
            if (cbxAccountType.SelectedIndex == 2) _AccountType = "B";
            if (_IsReturn)
                btnSendPayment.Text = "CREDIT ACCOUNT";
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; a finalizer call skips
            // them and goes straight to the base class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEcheckPayment));
            this.lblSavingsChecking = new System.Windows.Forms.Label();
            this.cbxAccountType = new System.Windows.Forms.ComboBox();
            this.txtNameOnAccount = new System.Windows.Forms.TextBox();
            this.lblAccountHoldersName = new System.Windows.Forms.Label();
            this.txtAccountNumber = new System.Windows.Forms.TextBox();
            this.lblAccountNumber = new System.Windows.Forms.Label();
            this.txtRoutingNumber = new System.Windows.Forms.TextBox();
            this.lblRoutingNumber = new System.Windows.Forms.Label();
            this.txtBankName = new System.Windows.Forms.TextBox();
            this.lblBankName = new System.Windows.Forms.Label();
            this.btnGetBankInformation = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSendPayment = new System.Windows.Forms.Button();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.cbxState = new System.Windows.Forms.ComboBox();
            this.txtZip = new System.Windows.Forms.TextBox();
            this.lblZip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSavingsChecking
            // 
            this.lblSavingsChecking.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSavingsChecking.Location = new System.Drawing.Point(204, 325);
            this.lblSavingsChecking.Name = "lblSavingsChecking";
            this.lblSavingsChecking.Size = new System.Drawing.Size(162, 19);
            this.lblSavingsChecking.TabIndex = 28;
            this.lblSavingsChecking.Text = "Savings or Checking";
            this.lblSavingsChecking.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxAccountType
            // 
            this.cbxAccountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAccountType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxAccountType.Items.AddRange(new object[] {
            "Checking",
            "Savings",
            "Business Checking"});
            this.cbxAccountType.Location = new System.Drawing.Point(190, 349);
            this.cbxAccountType.Name = "cbxAccountType";
            this.cbxAccountType.Size = new System.Drawing.Size(189, 24);
            this.cbxAccountType.TabIndex = 9;
            this.cbxAccountType.SelectedIndexChanged += new System.EventHandler(this.cbxAccountType_SelectedIndexChanged);
            // 
            // txtNameOnAccount
            // 
            this.txtNameOnAccount.Location = new System.Drawing.Point(48, 132);
            this.txtNameOnAccount.Name = "txtNameOnAccount";
            this.txtNameOnAccount.Size = new System.Drawing.Size(205, 20);
            this.txtNameOnAccount.TabIndex = 1;
            this.txtNameOnAccount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAccountHoldersName
            // 
            this.lblAccountHoldersName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccountHoldersName.Location = new System.Drawing.Point(61, 105);
            this.lblAccountHoldersName.Name = "lblAccountHoldersName";
            this.lblAccountHoldersName.Size = new System.Drawing.Size(177, 21);
            this.lblAccountHoldersName.TabIndex = 23;
            this.lblAccountHoldersName.Text = "Account Holders Name";
            this.lblAccountHoldersName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtAccountNumber
            // 
            this.txtAccountNumber.Location = new System.Drawing.Point(311, 70);
            this.txtAccountNumber.Name = "txtAccountNumber";
            this.txtAccountNumber.Size = new System.Drawing.Size(165, 20);
            this.txtAccountNumber.TabIndex = 2;
            this.txtAccountNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAccountNumber
            // 
            this.lblAccountNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccountNumber.Location = new System.Drawing.Point(306, 44);
            this.lblAccountNumber.Name = "lblAccountNumber";
            this.lblAccountNumber.Size = new System.Drawing.Size(177, 21);
            this.lblAccountNumber.TabIndex = 22;
            this.lblAccountNumber.Text = "Account Number";
            this.lblAccountNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtRoutingNumber
            // 
            this.txtRoutingNumber.Location = new System.Drawing.Point(311, 132);
            this.txtRoutingNumber.Name = "txtRoutingNumber";
            this.txtRoutingNumber.Size = new System.Drawing.Size(165, 20);
            this.txtRoutingNumber.TabIndex = 3;
            this.txtRoutingNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblRoutingNumber
            // 
            this.lblRoutingNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoutingNumber.Location = new System.Drawing.Point(304, 106);
            this.lblRoutingNumber.Name = "lblRoutingNumber";
            this.lblRoutingNumber.Size = new System.Drawing.Size(177, 21);
            this.lblRoutingNumber.TabIndex = 21;
            this.lblRoutingNumber.Text = "Routing Number";
            this.lblRoutingNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtBankName
            // 
            this.txtBankName.Location = new System.Drawing.Point(48, 70);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.Size = new System.Drawing.Size(205, 20);
            this.txtBankName.TabIndex = 0;
            this.txtBankName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblBankName
            // 
            this.lblBankName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBankName.Location = new System.Drawing.Point(61, 44);
            this.lblBankName.Name = "lblBankName";
            this.lblBankName.Size = new System.Drawing.Size(177, 21);
            this.lblBankName.TabIndex = 20;
            this.lblBankName.Text = "Bank Name";
            this.lblBankName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnGetBankInformation
            // 
            this.btnGetBankInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetBankInformation.Location = new System.Drawing.Point(202, 411);
            this.btnGetBankInformation.Name = "btnGetBankInformation";
            this.btnGetBankInformation.Size = new System.Drawing.Size(148, 84);
            this.btnGetBankInformation.TabIndex = 11;
            this.btnGetBankInformation.Text = "Get Member\'s Bank Information";
            this.btnGetBankInformation.UseVisualStyleBackColor = true;
            this.btnGetBankInformation.Click += new System.EventHandler(this.btnGetBankInformation_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(366, 411);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(148, 84);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSendPayment
            // 
            this.btnSendPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSendPayment.Location = new System.Drawing.Point(38, 411);
            this.btnSendPayment.Name = "btnSendPayment";
            this.btnSendPayment.Size = new System.Drawing.Size(148, 84);
            this.btnSendPayment.TabIndex = 10;
            this.btnSendPayment.Text = "Make Payment";
            this.btnSendPayment.UseVisualStyleBackColor = true;
            this.btnSendPayment.Click += new System.EventHandler(this.btnSendPayment_Click);
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(48, 205);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(205, 20);
            this.txtPhone.TabIndex = 4;
            this.txtPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblPhone
            // 
            this.lblPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhone.Location = new System.Drawing.Point(61, 179);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(177, 21);
            this.lblPhone.TabIndex = 30;
            this.lblPhone.Text = "Phone";
            this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(48, 272);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(205, 20);
            this.txtAddress.TabIndex = 6;
            this.txtAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAddress
            // 
            this.lblAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddress.Location = new System.Drawing.Point(61, 246);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(177, 21);
            this.lblAddress.TabIndex = 32;
            this.lblAddress.Text = "Street Address";
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(286, 205);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(205, 20);
            this.txtCity.TabIndex = 5;
            this.txtCity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCity
            // 
            this.lblCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCity.Location = new System.Drawing.Point(299, 179);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(177, 21);
            this.lblCity.TabIndex = 34;
            this.lblCity.Text = "City";
            this.lblCity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblState
            // 
            this.lblState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblState.Location = new System.Drawing.Point(290, 248);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(99, 19);
            this.lblState.TabIndex = 36;
            this.lblState.Text = "State";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxState
            // 
            this.cbxState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxState.Items.AddRange(new object[] {
            "Checking",
            "Savings",
            "Business Checking"});
            this.cbxState.Location = new System.Drawing.Point(285, 272);
            this.cbxState.Name = "cbxState";
            this.cbxState.Size = new System.Drawing.Size(106, 24);
            this.cbxState.TabIndex = 7;
            // 
            // txtZip
            // 
            this.txtZip.Location = new System.Drawing.Point(414, 274);
            this.txtZip.Name = "txtZip";
            this.txtZip.Size = new System.Drawing.Size(100, 20);
            this.txtZip.TabIndex = 8;
            this.txtZip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblZip
            // 
            this.lblZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZip.Location = new System.Drawing.Point(419, 248);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(89, 21);
            this.lblZip.TabIndex = 38;
            this.lblZip.Text = "Zip";
            this.lblZip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmEcheckPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 525);
            this.ControlBox = false;
            this.Controls.Add(this.txtZip);
            this.Controls.Add(this.lblZip);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.cbxState);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.btnGetBankInformation);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSendPayment);
            this.Controls.Add(this.lblSavingsChecking);
            this.Controls.Add(this.cbxAccountType);
            this.Controls.Add(this.txtNameOnAccount);
            this.Controls.Add(this.lblAccountHoldersName);
            this.Controls.Add(this.txtAccountNumber);
            this.Controls.Add(this.lblAccountNumber);
            this.Controls.Add(this.txtRoutingNumber);
            this.Controls.Add(this.lblRoutingNumber);
            this.Controls.Add(this.txtBankName);
            this.Controls.Add(this.lblBankName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEcheckPayment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "E-Check Payment";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
