/*
 * Collects card details for a sale or a return through a dialog form, by card swipe, manual entry
 * or the member's stored primary card. It then gets processor approval through CSEft, accepts a
 * manually entered approval, or marks the payment as saved for later. ScrapScreen validates the
 * controls and copies them into the m_ fields that GetCCApproval, GetDCApproval and
 * CompleteTransaction read, so it runs before each of them. Results are written to the shared
 * SalesTransaction instance. CompleteTransaction finds or inserts the CreditCardInfo row, links it
 * to the sale, sets DialogResult to OK and disposes the form, so it must be the last step on any
 * path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ElreRia
{
	public class frmEnterCreditCardInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCreditCardNumber;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.ComboBox comboBoxYear;
        private CSButton buttonContinue;
        private CSButton buttonCancel;
		private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtApprovalNumber;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtTransactionNumber;
		private System.Windows.Forms.GroupBox groupBox2;
        private CSButton buttonGetApproval;
        private CSButton buttonFindCard;
		private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.CheckBox checkBoxAddToBatch;
        /// <summary>
        /// Id of the CreditCardInfo row this payment links to. A value of 0 means it has not been
        /// looked up yet, which makes CompleteTransaction search for the row or insert it.
        /// </summary>
        private int m_LinkedID;
        private int m_LinkedTable;
        /// <summary>
        /// Mirrors checkBoxAddToBatch through its CheckedChanged handler. When true, a swipe saves
        /// the payment instead of asking for approval. GetCCApproval also sets it when the user
        /// chooses to save after a connection error.
        /// </summary>
        private bool m_SaveForBatchProcessing;
        /// <summary>
        /// Member whose stored cards are searched and who owns any new CreditCardInfo row. When it
        /// is 0, buttonFindCard_Click takes the member from SalesTransaction if the sale has one.
        /// </summary>
        private int m_MemberID;
        /// <summary>
        /// Written into the VaultID column of inserted rows. It starts as "0", and
        /// CompleteTransaction resets a null or empty value to "0".
        /// </summary>
        private string _VaultID;

        /// <summary>
        /// Full text in the number box when Enter was pressed after a swipe or typed entry; the two
        /// track strings are cut from it.
        /// </summary>
        private string m_RawSwipe;
        private string m_TrackOne;
        private string m_TrackTwo;
        private string m_ExpirationMonth;
        private string m_ExpirationYear;
        private string m_CreditCardType;
        /// <summary>
        /// Card number used for approval and storage. Once it is non-empty, ScrapScreen keeps it
        /// over the text box, so it can differ from the masked text shown for a card on file.
        /// </summary>
        private string m_CreditCardNumber;
        private string m_CreditCardCode;
        private string m_NameOnCard;
        private string m_FirstName;
        private string m_LastName;
        private string m_ApprovalCode;
        private string m_TransactionNumber;
        private string m_ZipCode;
        private string m_Address;
        /// <summary>
        /// Amounts are ints passed to CSUtilities.FormatNumberToMoney. After a swipe, credit
        /// approval is requested only when the credit amount is positive.
        /// </summary>
        private int m_CreditCardAmount;
        private int m_DebitCardAmount;
        private bool m_IsReturn;
        private bool _IsVoid;
        private string m_OriginalAmount;
        private string m_OriginalTransactionID;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtZipCode;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtNameOnCard;
        private SplashScreen splashScreen;

        /// <summary>
        /// These properties are write-only: the caller supplies the member, amounts and return or
        /// void details, and the form never exposes them again.
        /// </summary>
        public int MemberID
        {
            set
            {
                m_MemberID = value;
            }
        }
        public int CreditCardAmount
        {
            set
            {
                m_CreditCardAmount = value;
            }
        }
        public int DebitCardAmount
        {
            set
            {
                m_DebitCardAmount = value;
            }
        }
        public bool IsReturn
        {
            set
            {
                m_IsReturn = value;
            }
        }
        public bool IsVoid
        {
            set
            {
                _IsVoid = value;
            }
        }
        public string OriginalAmount
        {
            set
            {
                m_OriginalAmount = value;
            }
        }
        /// <summary>
        /// Original transaction id, passed to GetRefundCreditCard only when IsReturn is set.
        /// </summary>
        public string OrigianlTransactionID
        {
            set
            {
                m_OriginalTransactionID = value;
            }
        }

        /// <summary>
        /// Holds one stored card row read in buttonFindCard_Click; the instance itself is placed in
        /// comboBoxType.
        /// </summary>
        private struct creditCardInfo
        {
            public string type;
            public string number;
            public string code;
            public string expirationMonth;
            public string expirationYear;
            public string zipCode;
            public string tableID;
            public string nameOnCard;
            public string address;
            public string vaultID;

            /// <summary>
            /// Returns only the type, so the combo box displays the card type and ScrapScreen's
            /// SelectedItem.ToString() yields the stored type string.
            /// </summary>
            public override string ToString()
            {
                return (type.ToString());
            }
        }
        /// <summary>
        /// Replaces the caption above the card number box.
        /// </summary>
        public string CardLabel
        {
            set
            {
                label2.Text = value;
            }
        }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set after the first paint so that OnPaint moves focus to the number box only once.
		/// </summary>
		private bool _ScreenHasPainted = false;

		public frmEnterCreditCardInfo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Fills the month, year and type lists before any handler can read them.
            PopulateExpirationComboBoxes();
            PopulateCreditCardTypeComboBox();
            
            m_IsReturn = false;
            m_LinkedID = 0;
            m_LinkedTable = 0;
            m_SaveForBatchProcessing = false;
            m_RawSwipe = "";
            // Placeholder text; OnPaint selects it so that a swipe or a typed number replaces it.
            this.txtCreditCardNumber.Text = "Swipe card or enter manually";
            this.checkBoxAddToBatch.Enabled = true;
            this.splashScreen = new SplashScreen();
            this.m_MemberID = 0;
            _VaultID = "0";
            m_CreditCardType = string.Empty;

            // Checking the box fires checkBoxAddToBatch_CheckedChanged, which InitializeComponent
            // has already wired. For this customization, m_SaveForBatchProcessing therefore ends
            // up true despite the false assigned above.
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_TORNELIA_HEALTH)
                this.checkBoxAddToBatch.Checked = true;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCreditCardNumber = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxMonth = new System.Windows.Forms.ComboBox();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.buttonContinue = new ElreRia.CSButton();
            this.buttonCancel = new ElreRia.CSButton();
            this.label4 = new System.Windows.Forms.Label();
            this.txtApprovalNumber = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxAddToBatch = new System.Windows.Forms.CheckBox();
            this.txtTransactionNumber = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtZipCode = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtNameOnCard = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonGetApproval = new ElreRia.CSButton();
            this.buttonFindCard = new ElreRia.CSButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxType.Location = new System.Drawing.Point(35, 63);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(265, 28);
            this.comboBoxType.TabIndex = 0;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(70, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(206, 21);
            this.label1.TabIndex = 1;
            this.label1.Text = "Credit Card Type";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCreditCardNumber
            // 
            this.txtCreditCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCreditCardNumber.Location = new System.Drawing.Point(346, 63);
            this.txtCreditCardNumber.Name = "txtCreditCardNumber";
            this.txtCreditCardNumber.Size = new System.Drawing.Size(288, 26);
            this.txtCreditCardNumber.TabIndex = 1;
            this.txtCreditCardNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCreditCardNumber.TextChanged += new System.EventHandler(this.txtCreditCardNumber_TextChanged);
            this.txtCreditCardNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCreditCardNumber_KeyDown);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(368, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(231, 21);
            this.label2.TabIndex = 3;
            this.label2.Text = "Credit Card Number";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(46, 106);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(139, 22);
            this.label3.TabIndex = 4;
            this.label3.Text = "Expiration";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // comboBoxMonth
            // 
            this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxMonth.Location = new System.Drawing.Point(35, 138);
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Size = new System.Drawing.Size(68, 28);
            this.comboBoxMonth.TabIndex = 2;
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxYear.Location = new System.Drawing.Point(103, 138);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(93, 28);
            this.comboBoxYear.TabIndex = 3;
            // 
            // buttonContinue
            // 
            this.buttonContinue.Location = new System.Drawing.Point(24, 477);
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.Size = new System.Drawing.Size(162, 61);
            this.buttonContinue.TabIndex = 0;
            this.buttonContinue.Text = "Continue Without Approval";
            this.buttonContinue.Click += new System.EventHandler(this.buttonContinue_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(552, 477);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(162, 61);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(35, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(253, 21);
            this.label4.TabIndex = 9;
            this.label4.Text = "Approval Number";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtApprovalNumber
            // 
            this.txtApprovalNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtApprovalNumber.Location = new System.Drawing.Point(35, 63);
            this.txtApprovalNumber.Name = "txtApprovalNumber";
            this.txtApprovalNumber.Size = new System.Drawing.Size(253, 26);
            this.txtApprovalNumber.TabIndex = 0;
            this.txtApprovalNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(368, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(254, 21);
            this.label5.TabIndex = 11;
            this.label5.Text = "Transaction Number";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxAddToBatch);
            this.groupBox1.Controls.Add(this.txtTransactionNumber);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtApprovalNumber);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(35, 309);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(668, 149);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Approval Information";
            // 
            // checkBoxAddToBatch
            // 
            this.checkBoxAddToBatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAddToBatch.Location = new System.Drawing.Point(208, 106);
            this.checkBoxAddToBatch.Name = "checkBoxAddToBatch";
            this.checkBoxAddToBatch.Size = new System.Drawing.Size(282, 32);
            this.checkBoxAddToBatch.TabIndex = 13;
            this.checkBoxAddToBatch.Text = "Unable to process, save for later";
            this.checkBoxAddToBatch.CheckedChanged += new System.EventHandler(this.checkBoxAddToBatch_CheckedChanged);
            // 
            // txtTransactionNumber
            // 
            this.txtTransactionNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTransactionNumber.Location = new System.Drawing.Point(368, 63);
            this.txtTransactionNumber.Name = "txtTransactionNumber";
            this.txtTransactionNumber.Size = new System.Drawing.Size(254, 26);
            this.txtTransactionNumber.TabIndex = 1;
            this.txtTransactionNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtZipCode);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtAddress);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtNameOnCard);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtCode);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.comboBoxType);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.comboBoxMonth);
            this.groupBox2.Controls.Add(this.comboBoxYear);
            this.groupBox2.Controls.Add(this.txtCreditCardNumber);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(35, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(668, 288);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "EFT Information";
            // 
            // txtZipCode
            // 
            this.txtZipCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtZipCode.Location = new System.Drawing.Point(461, 224);
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Size = new System.Drawing.Size(161, 26);
            this.txtZipCode.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(484, 192);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(127, 21);
            this.label9.TabIndex = 13;
            this.label9.Text = "Zip Code";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtAddress
            // 
            this.txtAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress.Location = new System.Drawing.Point(23, 224);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(415, 26);
            this.txtAddress.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(35, 192);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(403, 21);
            this.label8.TabIndex = 11;
            this.label8.Text = "Address";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtNameOnCard
            // 
            this.txtNameOnCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNameOnCard.Location = new System.Drawing.Point(346, 138);
            this.txtNameOnCard.Name = "txtNameOnCard";
            this.txtNameOnCard.Size = new System.Drawing.Size(288, 26);
            this.txtNameOnCard.TabIndex = 5;
            this.txtNameOnCard.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(368, 106);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(254, 22);
            this.label7.TabIndex = 9;
            this.label7.Text = "Name On Card";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtCode
            // 
            this.txtCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCode.Location = new System.Drawing.Point(208, 138);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(92, 26);
            this.txtCode.TabIndex = 4;
            this.txtCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(208, 106);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 27);
            this.label6.TabIndex = 7;
            this.label6.Text = "Code";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // buttonGetApproval
            // 
            this.buttonGetApproval.Location = new System.Drawing.Point(376, 477);
            this.buttonGetApproval.Name = "buttonGetApproval";
            this.buttonGetApproval.Size = new System.Drawing.Size(162, 61);
            this.buttonGetApproval.TabIndex = 2;
            this.buttonGetApproval.Text = "Get Approval";
            this.buttonGetApproval.Click += new System.EventHandler(this.buttonGetApproval_Click);
            // 
            // buttonFindCard
            // 
            this.buttonFindCard.Location = new System.Drawing.Point(200, 477);
            this.buttonFindCard.Name = "buttonFindCard";
            this.buttonFindCard.Size = new System.Drawing.Size(162, 61);
            this.buttonFindCard.TabIndex = 1;
            this.buttonFindCard.Text = "Get Card On File";
            this.buttonFindCard.Click += new System.EventHandler(this.buttonFindCard_Click);
            // 
            // frmEnterCreditCardInfo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(764, 578);
            this.ControlBox = false;
            this.Controls.Add(this.buttonFindCard);
            this.Controls.Add(this.buttonGetApproval);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonContinue);
            this.Name = "frmEnterCreditCardInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enter Credit Card Info";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        #region Credit Card Info

        /// <summary>
        /// Adds months 01 to 12 and twelve consecutive years. The first year is what remains of the
        /// CSUtilities.GetDate value after dividing by 10000, which drops its last four digits.
        /// </summary>
        private void PopulateExpirationComboBoxes()
        {
            int d = CSUtilities.GetDate(DateTime.Now);
            d = d / 10000;

            for (int x = 1; x < 13; x++)
            {
                string m = x.ToString();
                // Pads months below 10, so 3 becomes "03", giving the two-digit month that
                // CompleteTransaction joins into the expiration value.
                if (x < 10)
                {
                    m = "0" + m;
                }
                this.comboBoxMonth.Items.Add(m);
                // Years are added inside the month loop, so the year list also holds exactly
                // twelve entries, d through d + 11.
                this.comboBoxYear.Items.Add(d.ToString());

                d++;
            }
        }
        /// <summary>
        /// Loads the CardType column of every CreditCardTypes row. When the query returns null or
        /// no rows, six fixed names are used instead.
        /// </summary>
        private void PopulateCreditCardTypeComboBox()
        {
            string sql = "Select * FROM CreditCardTypes";
            DataSet creditCardTypesDataSet = CSUtilities.GetDataSet("test", sql);

            int counter = 0;

            if (creditCardTypesDataSet != null && creditCardTypesDataSet.Tables[0].Rows.Count > 0)
            {
                for (counter = 0; counter < creditCardTypesDataSet.Tables[0].Rows.Count; counter++)
                {
                    this.comboBoxType.Items.Add(creditCardTypesDataSet.Tables[0].Rows[counter]["CardType"].ToString());
                }
            }
            else
            {
                // VISA, MASTER CARD, AMERICAN EXPRESS and DISCOVER CARD match the strings
                // ScrapScreen assigns when it infers a type from the number.
                this.comboBoxType.Items.Add("VISA");
                this.comboBoxType.Items.Add("MASTER CARD");
                this.comboBoxType.Items.Add("AMERICAN EXPRESS");
                this.comboBoxType.Items.Add("DISCOVER CARD");
                this.comboBoxType.Items.Add("DEBIT CARD");
                this.comboBoxType.Items.Add("OTHER");
            }

        }

        #endregion

        #region Button Handlers

        /// <summary>
        /// Continue through the screen with no credit card authorization
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonContinue_Click(object sender, System.EventArgs e)
        {
            // ScrapScreen validates the selections and the number and copies every control into
            // the m_ fields. On a false result, any message has already been shown.
            if (ScrapScreen() == false)
            {
                return;
            }
            // Falls back to the raw box text when the stored number is missing or shorter than 10
            // characters.
            if (this.m_CreditCardNumber == null || this.m_CreditCardNumber.Length < 10)
            {
                this.m_CreditCardNumber = this.txtCreditCardNumber.Text;
            }
            // Year, month, type and approval are checked in that order, and only the first problem
            // found is reported.
            if (comboBoxYear.SelectedIndex < 0)
            {
                MessageBox.Show("You Must Select an Expiration Year");
            }
            else if (comboBoxMonth.SelectedIndex < 0)
            {
                MessageBox.Show("You Must Select an Expiration Month");
            }
            else if (comboBoxType.SelectedIndex < 0 && m_CreditCardType == string.Empty)
            {
                MessageBox.Show("You Must Select a Credit Card Type");
            }
            else if (this.txtApprovalNumber.Text.Length == 0 && !this.checkBoxAddToBatch.Checked)
            {
                MessageBox.Show("You Must Either Enter an Approval Code, Get Approval or Save This Transaction ");
                this.txtApprovalNumber.Focus();
            }
            else
            {
                // Pads a one-character month so the expiration value built in CompleteTransaction
                // keeps two month digits.
                if (m_ExpirationMonth.Length == 1)
                {
                    m_ExpirationMonth = "0" + m_ExpirationMonth;
                }
                // On the save path, the payment is recorded as not approved with saved status,
                // without asking for confirmation.
                if (checkBoxAddToBatch.Checked == true)
                {
                    SalesTransaction.GetInstance().EftApproved = false;
                    SalesTransaction.GetInstance().EftStatus = CSConstants.EFT_STATUS_SAVED;
                }
                else
                {
                    // The manual path asks for confirmation, and any answer other than OK or Yes
                    // leaves the form open.
                    frmCSMessageBox m = new frmCSMessageBox("This transaction will not be processed\nAre you sure you want to continue?", CSMessageBoxButtons.RETRY);
                    DialogResult d = m.ShowDialog();
                    if (d != DialogResult.OK && d != DialogResult.Yes)
                        return;

                    // CompleteTransaction later assigns EftApprovalNumber from m_ApprovalCode,
                    // which ScrapScreen copied from the approval box, so that is the value left on
                    // the sale.
                    SalesTransaction.GetInstance().EftApprovalNumber = "USER MANUALLY ENTERED";
                    SalesTransaction.GetInstance().EftApproved = true;
                    SalesTransaction.GetInstance().EftStatus = CSConstants.EFT_STATUS_COMPLETE;
                }

                CompleteTransaction();
            }
        }

        /// <summary>
        /// Find credit card from cardOnFile
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFindCard_Click(object sender, System.EventArgs e)
        {
            // With no member on either the sale or this form, there is nothing to look up.
            if (SalesTransaction.GetInstance().MemberID == 0 && m_MemberID == 0)
            {
                MessageBox.Show("No Credit Cards On File For This Member");
                this.txtCreditCardNumber.Text = "Swipe card or enter manually";
                this.txtCreditCardNumber.Focus();
                this.txtCreditCardNumber.SelectAll();
                return;
            }
            // The form's own MemberID takes precedence; the sale's member is used only when none
            // was supplied.
            if (SalesTransaction.GetInstance().MemberID != 0 && m_MemberID == 0)
            {
                m_MemberID = SalesTransaction.GetInstance().MemberID;
            }
            m_RawSwipe = "";
            this.txtCreditCardNumber.Text = "";

            // Only cards flagged as primary are returned, and only the first row is used.
            StringBuilder sql = new StringBuilder(150, 300);
            sql.Append("SELECT * FROM CreditCardInfo WHERE MemberID = ");
            sql.Append(m_MemberID);
            sql.Append(" AND PrimaryCard <> 0");
            DataSet creditCardDataSet = CSUtilities.GetDataSet("creditcards",sql.ToString());

            if (creditCardDataSet != null && creditCardDataSet.Tables[0].Rows.Count > 0)
            {
                SalesTransaction.GetInstance().UsingCreditCardOnFile = true;
                // The lists are cleared so the stored card's type, month and year are the only
                // choices. Selecting index 0 below fixes them for ScrapScreen.
                this.comboBoxType.Items.Clear();
                this.comboBoxMonth.Items.Clear();
                this.comboBoxYear.Items.Clear();
                creditCardInfo thisCard = new creditCardInfo();
                // The stored ExpirationDate text is read as four year digits followed by two month
                // digits. CompleteTransaction writes the same layout from year, month and "01".
                string expDate = creditCardDataSet.Tables[0].Rows[0]["ExpirationDate"].ToString();

                thisCard.code = creditCardDataSet.Tables[0].Rows[0]["CreditCardCode"].ToString();
                thisCard.expirationMonth = expDate.Substring(4, 2);
                thisCard.expirationYear = expDate.Substring(0, 4);
                thisCard.number = creditCardDataSet.Tables[0].Rows[0]["CreditCardNumber"].ToString();
                thisCard.number = CSUtilities.DecryptCreditCardNumber(thisCard.number);
                thisCard.type = creditCardDataSet.Tables[0].Rows[0]["CreditCardType"].ToString();
                thisCard.tableID = creditCardDataSet.Tables[0].Rows[0]["CreditCardInfoID"].ToString();
                thisCard.nameOnCard = creditCardDataSet.Tables[0].Rows[0]["NameOnCard"].ToString();
                thisCard.address = creditCardDataSet.Tables[0].Rows[0]["Address"].ToString();
                thisCard.zipCode = creditCardDataSet.Tables[0].Rows[0]["ZipCode"].ToString();
                thisCard.vaultID = creditCardDataSet.Tables[0].Rows[0]["VaultID"].ToString();

                comboBoxMonth.Items.Add(thisCard.expirationMonth);
                comboBoxYear.Items.Add(thisCard.expirationYear);
                // Shows the first and last four characters with XXXX between them, so
                // 4111111111111111 appears as 4111XXXX1111. m_CreditCardNumber keeps the full
                // value, which ScrapScreen prefers over this text.
                txtCreditCardNumber.Text = thisCard.number.Substring(0, 4) + "XXXX" + thisCard.number.Substring(thisCard.number.Length - 4, 4);
                this.m_CreditCardNumber = thisCard.number;
                txtCode.Text = thisCard.code;
                txtNameOnCard.Text = thisCard.nameOnCard;
                txtAddress.Text = thisCard.address;
                txtZipCode.Text = thisCard.zipCode;
                // The struct itself is added, and its ToString supplies the displayed text.
                this.comboBoxType.Items.Add(thisCard);
                this.comboBoxType.SelectedIndex = 0;
                this.comboBoxMonth.SelectedIndex = 0;
                this.comboBoxYear.SelectedIndex = 0;
                CSUtilities.StartFrontDesk();
            }
            else
            {
                MessageBox.Show("No Credit Cards On File For This Member");
                this.txtCreditCardNumber.Text = "Swipe card or enter manually";
                this.txtCreditCardNumber.Focus();
                this.txtCreditCardNumber.SelectAll();
            }
        }
        #endregion

        private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// On the first paint only, focuses the number box and selects its placeholder so the next
        /// swipe or keystrokes replace it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_ScreenHasPainted == false)
            {
                this.txtCreditCardNumber.Focus();
                this.txtCreditCardNumber.SelectAll();
            }
            _ScreenHasPainted = true;
        }

        private void txtCreditCardNumber_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter (key value 13) with more than 13 characters in the box is treated as a
            // finished swipe or typed number. With shorter text, Enter is left unhandled.
            if (e.KeyValue == 13 && this.txtCreditCardNumber.Text.Length > 13)
            {
                e.Handled = true;
                System.Threading.Thread.Sleep(500);
                m_RawSwipe = this.txtCreditCardNumber.Text;

                CreditCardSwipe cardswipe = new CreditCardSwipe();

                // CreditCardSwipe parses the raw text. If parsing fails, the box is reset to a
                // prompt and nothing else happens.
                if (cardswipe.ParseCreditCard(m_RawSwipe) == false)
                {
                    MessageBox.Show("There was an error reading the card, please swipe card again");
                    this.txtCreditCardNumber.Text = "Please swipe card";
                    this.txtCreditCardNumber.Focus();
                    this.txtCreditCardNumber.SelectAll();
                    return;
                }

                string creditCardNumber = cardswipe.CreditCardNumber;
                this.m_CreditCardNumber = creditCardNumber;
                string nameOnCard = cardswipe.CreditCardName;
                string cardType = cardswipe.CreditCardType;
                string expirationMonth = cardswipe.ExpirationMonth;
                string expirationDate = cardswipe.ExpirationYear;
                m_FirstName = cardswipe.FirstName;
                m_LastName = cardswipe.LastName;

                // Rejects the result if the number has fewer than 12 characters or the type, month
                // or year has fewer than 2. Undo then reverts the box's last edit.
                if (creditCardNumber == null || creditCardNumber.Length < 12 || cardType == null || cardType.Length < 2 || expirationMonth == null || expirationMonth.Length < 2 || expirationDate == null || expirationDate.Length < 2)
                {
                    MessageBox.Show("There was a problem swiping the Credit Card\nPlease try again");
                    this.txtCreditCardNumber.Undo();
                    this.txtCreditCardNumber.Focus();
                }
                else
                {
                    txtCreditCardNumber.Text = creditCardNumber;
                    txtNameOnCard.Text = nameOnCard;
                    // The type list is replaced by the parsed type alone, so SetComboBoxTo can
                    // select it below.
                    comboBoxType.Items.Clear();
                    comboBoxType.Items.Add(cardType);
                    CSUtilities.SetComboBoxTo(expirationMonth, comboBoxMonth);
                    // The parsed year has two digits while the list holds the full years, so "20"
                    // is prefixed: 27 is looked up as 2027.
                    CSUtilities.SetComboBoxTo("20" + expirationDate, comboBoxYear);
                    CSUtilities.SetComboBoxTo(cardType, comboBoxType);

                    if (txtCreditCardNumber.Text == null || txtCreditCardNumber.Text.Length == 0)
                    {
                        MessageBox.Show("There was a problem reading the card, please try again");
                        this.txtCreditCardNumber.Focus();
                        this.txtCreditCardNumber.SelectAll();
                        
                    }
                    string[] tracks;
                    // Splits on '?'. Track one is the text before the first '?' and track two the
                    // text after it, each with '?' restored, and a leading ';' is dropped from
                    // track two. For "A?;B?" the pieces are "A", ";B" and "", giving "A?" and
                    // "B?".
                    tracks = m_RawSwipe.Split('?');
                    if (tracks.Length >= 2)
                    {
                        m_TrackOne = tracks[0];
                        m_TrackTwo = tracks[1];
                        m_TrackOne += "?";
                        m_TrackTwo += "?";
                        if (m_TrackTwo.StartsWith(";"))
                            m_TrackTwo = m_TrackTwo.Substring(1, m_TrackTwo.Length - 1);
                    }

                    // Copies the newly filled controls into the m_ fields before any approval or
                    // save.
                    if (ScrapScreen() == false)
                    {
                        return;
                    }

                    // With no processor configured, the filled-in form waits for Continue.
                    if (CSGlobals.Processor == CSConstants.PROCESSOR_NONE)
                    {
                        return;
                    }

                    // Saving for later completes the form at once with saved status and no
                    // approval.
                    if (m_SaveForBatchProcessing == true)
                    {
                        SalesTransaction.GetInstance().EftStatus = CSConstants.EFT_STATUS_SAVED;
                        SalesTransaction.GetInstance().EftApproved = false;
                        CompleteTransaction(); 
                    }
                    else
                    {
                        // The splash screen is hidden only on failure. The null check matters
                        // because GetCCApproval may already have completed the form, which
                        // disposes and nulls splashScreen.
                        if (m_CreditCardAmount > 0)
                        {
                            if (GetCCApproval() == true)
                            {
                                CompleteTransaction();
                            }
                            else
                            {
                                if (splashScreen != null)
                                {
                                    splashScreen.Hide();
                                }
                            }
                        }
                        else if (m_DebitCardAmount > 0)
                        {
                            string m_FormattedDebitCardAmount = CSUtilities.FormatNumberToMoney(m_DebitCardAmount, false);
                        }
                    }
                }
            }
        }

        private void txtCreditCardNumber_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void buttonGetApproval_Click(object sender, System.EventArgs e)
        {

            if (CSGlobals.Processor == CSConstants.PROCESSOR_NONE)
            {
                MessageBox.Show("Processor has not been defined");
                return;
            }

            // Credit approval is requested only when m_DebitCardAmount is zero or less.
            if (m_DebitCardAmount > 0 && m_CreditCardAmount > 0)
            {
                string m_FormattedDebitCardAmount = CSUtilities.FormatNumberToMoney(m_DebitCardAmount, false);
            }
            else if (m_DebitCardAmount > 0)
            {
                string m_FormattedDebitCardAmount = CSUtilities.FormatNumberToMoney(m_DebitCardAmount, false);
            }
            else
            {
                if (GetCCApproval() == true)
                {
                    CompleteTransaction();
                }
                else
                {
                    // After a save following a connection error, GetCCApproval has already run
                    // CompleteTransaction, which nulls splashScreen, so this check is needed.
                    if (splashScreen != null)
                    {
                        splashScreen.Hide();
                    }
                }
            }
        }

        /// <summary>
        /// Validates the form and copies control values into the m_ fields that the approval
        /// methods and CompleteTransaction read. A failure returns false after showing a message,
        /// except an empty card number, which returns false silently.
        /// </summary>
        private bool ScrapScreen()
        {
            this.Refresh();
            if (this.comboBoxMonth.SelectedIndex < 0)
            {
                MessageBox.Show("You must select an expiration month");
                return false;
            }
            if (this.comboBoxYear.SelectedIndex < 0)
            {
                MessageBox.Show("You must select an expiration year");
                return false;
            }
            // The text box is read only when no number is stored yet. Swiped and on-file numbers
            // have already set m_CreditCardNumber and are kept.
            if (this.m_CreditCardNumber == null || this.m_CreditCardNumber.Length <= 0)
            {
                this.m_CreditCardNumber = this.txtCreditCardNumber.Text;
            }
            if (this.m_CreditCardNumber == null || this.m_CreditCardNumber.Length <= 0)
            {
                return false;
            }
            // A failed Luhn check can be overridden by the user. Declining clears the stored
            // number so the next call reads the text box again.
            if (!IsCardNumberValid(this.m_CreditCardNumber))
            {
                frmCSMessageBox fmsgBox = new frmCSMessageBox("This credit card number does not appear to be valid, would you like to continue anyway?", CSMessageBoxButtons.RETRY);
                DialogResult result = fmsgBox.ShowDialog();
                if (result != DialogResult.OK && result != DialogResult.Yes)
                {
                    this.m_CreditCardNumber = null;
                    return false;
                }
            }
            // A 15-character number is accepted only when it begins with '3'. These tests use the
            // stored string, not the copy that IsCardNumberValid strips of dashes and spaces.
            if (this.m_CreditCardNumber.Length == 15 && this.m_CreditCardNumber[0] != '3')
            {
                frmCSMessageBox msgBox = new frmCSMessageBox("You do not have enough numbers for this type of credit card", CSMessageBoxButtons.OK);
                 msgBox.ShowDialog();
                this.m_CreditCardNumber = null;
                return false;
            }
            // With no type selected, the type is inferred: 15 characters gives AMERICAN EXPRESS, a
            // leading 5 MASTER CARD, a leading 6 DISCOVER CARD, and anything else VISA. For
            // example, 6011000000000004 gives DISCOVER CARD.
            if (this.comboBoxType.SelectedIndex < 0)
            {
                if (this.m_CreditCardNumber.Length == 15)
                {
                    this.m_CreditCardType = "AMERICAN EXPRESS";
                }
                else if (this.m_CreditCardNumber[0] == '5')
                {
                    this.m_CreditCardType = "MASTER CARD";
                }
                else if (this.m_CreditCardNumber[0] == '6')
                {
                    this.m_CreditCardType = "DISCOVER CARD";
                }
                else
                {
                    this.m_CreditCardType = "VISA";
                }
            }
            else
                this.m_CreditCardType = this.comboBoxType.SelectedItem.ToString(); 

            // The selected month and year strings are copied as displayed, for example "03" and a
            // four-digit year.
            this.m_ExpirationMonth = this.comboBoxMonth.SelectedItem.ToString();
            this.m_ExpirationYear = this.comboBoxYear.SelectedItem.ToString();
            this.m_CreditCardCode = this.txtCode.Text; 

            this.m_NameOnCard = this.txtNameOnCard.Text; 
            this.m_ApprovalCode = this.txtApprovalNumber.Text; 
            this.m_TransactionNumber = this.txtTransactionNumber.Text;
            m_ZipCode = txtZipCode.Text;
            m_Address = txtAddress.Text;

            return true;
        }

        /// <summary>
        /// Requests credit approval from CSEft, or a refund or void when IsReturn is set, and
        /// records the outcome on SalesTransaction. Returns true only when the request is approved.
        /// </summary>
        private bool GetCCApproval()
        {
            splashScreen.Show();
            splashScreen.UpdateText("Getting Approval");
            splashScreen.Refresh();
            // ScrapScreen runs again so the m_ fields match the controls even when this is called
            // straight from the Get Approval button.
            if (this.ScrapScreen() == false)
            {
                splashScreen.Hide();
                return false;
            }
            string amount = CSUtilities.FormatNumberToMoney(this.m_CreditCardAmount, false);
            CSEft myEft = new CSEft();
            myEft.CreditCardAmount = amount; 
            myEft.ExpirationMonth = m_ExpirationMonth; 
            // The processor receives a two-digit year: "2027" becomes "27".
            myEft.ExpirationYear = m_ExpirationYear.Substring(2, 2);
            myEft.CreditCardNumber = CSUtilities.DecryptCreditCardNumber(m_CreditCardNumber);
            myEft.CardHolderName = m_NameOnCard; 
            myEft.CreditCardCode = m_CreditCardCode; 
            myEft.Track1 = m_TrackOne; 
            myEft.Track2 = m_TrackTwo; 
            myEft.Address = m_Address; 
            myEft.ZipCode = m_ZipCode; 
            myEft.CreditCardType = m_CreditCardType;
            myEft.CardHolderFirstName = this.m_FirstName; 
            myEft.CardHolderLastName = this.m_LastName; 

            bool isApproved = false;
            // Returns go through GetRefundCreditCard with the original id and amount, and DoVoid
            // is taken from IsVoid.
            if (this.m_IsReturn)
            {
                myEft.DoVoid = _IsVoid; 
                isApproved  = myEft.GetRefundCreditCard(m_OriginalTransactionID, m_OriginalAmount, string.Empty, string.Empty);
            }
            else
            {
                isApproved = myEft.GetApprovalCreditCard(0, string.Empty);
            }
            if (isApproved == false)
            {
                splashScreen.Hide();
                frmCSMessageBox msgBox = new frmCSMessageBox(myEft.ResultMessage, CSMessageBoxButtons.OK);
                msgBox.ShowDialog();
                // Only a connection error offers the save. Choosing Yes completes and disposes the
                // form, yet the method still returns false, and callers then touch only the
                // null-checked splashScreen.
                if (myEft.ConnectionError == true)
                {
                    if (MessageBox.Show(this, "Would You Like To Save This Transaction To Send Later?", "Save This Transaction?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.m_SaveForBatchProcessing = true;
                        SalesTransaction.GetInstance().EftStatus = CSConstants.EFT_STATUS_SAVED;
                        SalesTransaction.GetInstance().EftApproved = false;
                        this.CompleteTransaction();
                    }
                }
                return false;
            }
            // Approval and transaction numbers go both into the fields, which CompleteTransaction
            // writes to the sale, and into the boxes.
            this.m_ApprovalCode = myEft.ApprovalNumber; this.txtApprovalNumber.Text = this.m_ApprovalCode;
            this.m_TransactionNumber = myEft.TransactionNumber; this.txtTransactionNumber.Text = this.m_TransactionNumber;
            SalesTransaction.GetInstance().EftStatus = CSConstants.EFT_STATUS_COMPLETE;
            SalesTransaction.GetInstance().EftApproved = true;
            SalesTransaction.GetInstance().EftTransactionNumber = myEft.TransactionNumber;
            SalesTransaction.GetInstance().EftTransactionsID = myEft.EftID;
            if (this.splashScreen != null)
            {
                this.splashScreen.Hide();
            }
            string message = "Credit Card Approved\nApproval Number ";
            message += myEft.ApprovalNumber;
            // Void wording takes precedence over refund wording, which takes precedence over the
            // approval-number message.
            if (this._IsVoid == true)
                message = "Credit Card Has Been Voided";
            else if (this.m_IsReturn == true)
                message = "Credit Card Has Been Refunded";
            frmCSMessageBox m2 = new frmCSMessageBox(message, CSMessageBoxButtons.OK);
            m2.ShowDialog();
            return true;
        }

        /// <summary>
        /// Debit counterpart of GetCCApproval. It also sends the PIN and key serial number, calls
        /// GetRefundDebitCard with empty arguments for returns, reports through a standard
        /// MessageBox, and offers no save on connection errors.
        /// </summary>
        private bool GetDCApproval(string pin, string key)
        {
            splashScreen.Show();
            splashScreen.UpdateText("Getting Approval");
            splashScreen.Refresh();

            if (ScrapScreen() == false)
            {
                splashScreen.Hide();
                return false;
            }


            string amount = CSUtilities.FormatNumberToMoney(m_DebitCardAmount, false);
            CSEft myEft = new CSEft();
            myEft.DebitCardAmount = amount;
            myEft.ExpirationMonth = m_ExpirationMonth;
            myEft.ExpirationYear = m_ExpirationYear.Substring(2, 2);
            myEft.DebitCardNumber = CSUtilities.DecryptCreditCardNumber(m_CreditCardNumber);
            myEft.CardHolderName = m_NameOnCard;
            myEft.Track1 = m_TrackOne;
            myEft.Track2 = m_TrackTwo;
            myEft.Address = m_Address; 
            myEft.ZipCode = m_ZipCode; 
            myEft.PinCode = pin;
            myEft.DebitKeySerialNumber = key;

            bool isApproved = false;
            if (this.m_IsReturn)
            {
                isApproved = myEft.GetRefundDebitCard(string.Empty, string.Empty,string.Empty);
            }
            else
            {
                isApproved = myEft.GetApprovalDebitCard(0, string.Empty);
            }
            if (isApproved == false)
            {
                splashScreen.Hide();
                MessageBox.Show(myEft.ResultMessage);
                return false;
            }
            m_ApprovalCode = myEft.ApprovalNumber;
            this.txtApprovalNumber.Text = m_ApprovalCode;
            m_TransactionNumber = myEft.TransactionNumber;
            this.txtTransactionNumber.Text = m_TransactionNumber;
            SalesTransaction.GetInstance().EftStatus = CSConstants.EFT_STATUS_COMPLETE;
            SalesTransaction.GetInstance().EftApproved = true;
            SalesTransaction.GetInstance().EftTransactionNumber = myEft.TransactionNumber;
            SalesTransaction.GetInstance().EftTransactionsID = myEft.EftID;
            if (splashScreen != null)
            {
                splashScreen.Hide();
            }
            string message = "Debit Card Approved\nApproval Number ";
            message += myEft.ApprovalNumber;
            MessageBox.Show(message);
            return true;
        }

        /// <summary>
        /// Finds or creates the CreditCardInfo row for this card, writes the link and approval
        /// details to SalesTransaction, then ends and disposes the form.
        /// </summary>
        private void CompleteTransaction()
        {
            // Sets the sale's member first. The MAX(CreditCardInfoID) lookup below filters on
            // m_MemberID, the same member the insert uses.
            if (m_MemberID != 0)
            {
                SalesTransaction.GetInstance().MemberID = m_MemberID;
            }

            if (_VaultID == null || _VaultID.Length == 0)
                _VaultID = "0";

            // The expiration is stored as year, month and "01". With a four-digit year and
            // two-digit month that makes eight digits, the layout buttonFindCard_Click slices
            // apart again.
            string dateValue = m_ExpirationYear + m_ExpirationMonth + "01";
            // Fixed value handed to SalesTransaction.EftTableToLinkTo.
            m_LinkedTable = 7;
            // A nonzero m_LinkedID skips the lookup entirely.
            if (m_LinkedID == 0)
            {
                StringBuilder sql = new StringBuilder(250);
                // Matches first on the number as held plus the type, then on the encrypted number.
                // Single quotes are doubled inside the SQL string literals.
                sql.Append("Select * From CreditCardInfo WHERE CreditCardNumber = '");
                sql.Append(m_CreditCardNumber.Replace("'", "''"));
                sql.Append("' AND CreditCardType = '");
                sql.Append(m_CreditCardType.Replace("'", "''"));
                sql.Append("'");

                DataSet dataSet = CSUtilities.GetDataSet("ccinfo", sql.ToString());
                if (dataSet == null || dataSet.Tables[0].Rows.Count <= 0)
                {
                    sql.Remove(0, sql.Length);
                    CSEft eft = new CSEft();

                    sql.Append("Select * From CreditCardInfo WHERE CreditCardNumber = '");
                    sql.Append(CSUtilities.EncryptCreditCardNumber(m_CreditCardNumber).Replace("'", "''"));
                    sql.Append("' AND CreditCardType = '");
                    sql.Append(m_CreditCardType.Replace("'", "''"));
                    sql.Append("'");
                    dataSet = CSUtilities.GetDataSet("ccinfo", sql.ToString());

                    if (dataSet == null || dataSet.Tables[0].Rows.Count <= 0)
                    {
                        sql.Remove(0, sql.Length);
                        // Inserts a row with PrimaryCard 0, so buttonFindCard_Click, which asks
                        // for PrimaryCard <> 0, will not offer it. CreditCardCode is stored as
                        // "0", a missing address as CSConstants.NONE_STRING and an empty zip code
                        // as "0".
                        sql.Append("INSERT INTO CreditCardInfo (MemberID,PrimaryCard,CreditCardNumber,CreditCardType,CreditCardCode,ExpirationDate,NameOnCard,Address,ZipCode,VaultID,RefNum) VALUES (");
                        sql.Append(m_MemberID);
                        sql.Append(",0,'");
                        sql.Append(CSUtilities.EncryptCreditCardNumber(m_CreditCardNumber).Replace("'", "''"));
                        sql.Append("','");
                        sql.Append(m_CreditCardType.Replace("'", "''"));
                        sql.Append("','");
                        this.m_CreditCardCode = "0";
                        sql.Append(m_CreditCardCode);
                        sql.Append("',");
                        // dateValue is appended without quotes, as a number.
                        sql.Append(dateValue);
                        sql.Append(",'");
                        m_NameOnCard.Replace("'", "''");
                        sql.Append(m_NameOnCard.Replace("'", "''"));
                        sql.Append("','");
                        if (m_Address == null || m_Address.Length <= 0)
                        {
                            m_Address = CSConstants.NONE_STRING;
                        }
                        sql.Append(m_Address.Replace("'", "''"));
                        sql.Append("','");
                        if (m_ZipCode.Length <= 0)
                        {
                            m_ZipCode = "0";
                        }
                        sql.Append(m_ZipCode.Replace("'", "''"));
                        sql.Append("','");
                        sql.Append(_VaultID.Replace("'", "''"));
                        sql.Append("','0')");

                        CSUtilities.IssueNonQuery(sql.ToString());
                        sql.Remove(0, sql.Length);

                        sql.Append("Select MAX(CreditCardInfoID) AS ID From CreditCardInfo WHERE MemberID = ");
                        sql.Append(m_MemberID);

                        dataSet = CSUtilities.GetDataSet("ccID", sql.ToString());

                        if (dataSet != null && dataSet.Tables[0].Rows.Count > 0)
                        {
                            m_LinkedID = (int)dataSet.Tables[0].Rows[0]["ID"];
                        }   
                    }
                    else
                    {
                        // Reads the matching row's id. If the cast throws, the exception is
                        // ignored and m_LinkedID stays 0.
                        try
                        {
                            m_LinkedID = (int)dataSet.Tables[0].Rows[0]["CreditCardInfoID"];
                        }
                        catch (Exception)
                        {
                        }
                    }

                }
                else
                {
                    try
                    {
                        m_LinkedID = (int)dataSet.Tables[0].Rows[0]["CreditCardInfoID"];
                    }
                    catch (Exception)
                    {
                    }
                }

            }

            // Copies the m_ fields, as last set by ScrapScreen or an approval call, to the shared
            // sale.
            SalesTransaction thisSales = SalesTransaction.GetInstance();
            thisSales.EftApprovalNumber = m_ApprovalCode;
            thisSales.EftLinkedID = m_LinkedID;
            thisSales.EftTableToLinkTo = m_LinkedTable;
            thisSales.EftTransactionNumber = m_TransactionNumber;
            thisSales.CreditCardNumber = m_CreditCardNumber;

            if (splashScreen != null)
            {
                splashScreen.Dispose();
                splashScreen = null;
            }
            // Setting DialogResult to OK ends the dialog for the caller. The form is disposed
            // right after, so nothing should use it once this method returns.
            this.DialogResult = DialogResult.OK;
            Dispose();
        }

        /// <summary>
        /// Keeps m_SaveForBatchProcessing in step with the box and returns focus to the number box
        /// for the swipe.
        /// </summary>
        private void checkBoxAddToBatch_CheckedChanged(object sender, System.EventArgs e)
        {
            m_SaveForBatchProcessing = this.checkBoxAddToBatch.Checked;
            this.txtCreditCardNumber.Focus();
            this.txtCreditCardNumber.SelectAll();
        }

        /// <summary>
        /// Luhn check: after removing dashes and spaces, digits in odd positions from the right are
        /// summed as they are. Digits in even positions are doubled and the decimal digits of each
        /// result summed, and the total must be a multiple of 10.
        /// </summary>
        private bool IsCardNumberValid(String cardNumber)
        {
            int sum = 0, digit = 0, addend = 0;

            cardNumber = cardNumber.Replace("-", "");
            cardNumber = cardNumber.Replace(" ", "");

            for (int i = cardNumber.Length - 1; i >= 0; i -= 2)
            {
                // Subtracting 48, the character code of '0', turns a digit character into its
                // value.
                digit = cardNumber[i] - 48;
                sum += digit;
            }
            for (int i = cardNumber.Length - 2; i >= 0; i -= 2)
            {
                digit = cardNumber[i] - 48;
                addend = digit * 2;
                // Adds the decimal digits of the doubled value: 7 doubles to 14, which adds 1 + 4
                // = 5.
                while (addend > 0)
                {
                    sum += (addend % 10);
                    addend /= 10;
                }

            }
            // For 4111111111111111, the eight undoubled digits are all 1, giving 8. The seven
            // doubled 1s give 14 and the doubled 4 gives 8, for a total of 30, a multiple of 10,
            // so the number passes.
            return (sum % 10) == 0;
        }

    }
}
