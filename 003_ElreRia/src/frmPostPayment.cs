/*
 * Collects a payment against one member's account balance, split across cash, check, credit card,
 * debit card and eCheck amounts, and records it. Each amount box tidies its text when it loses
 * focus, stores an integer amount in a field and calls SetTotal, which keeps _TotalAmount and the
 * payment box in step. The Continue button, and the offline card button that reuses its handler,
 * checks the member and total, opens the cash drawer and handles change. It then runs card, debit
 * and ACH approval, fills the shared SalesTransaction, writes invoice actions, posts the payment,
 * inserts a receipt and clears pending check-in holds. The member comes from the static MemberID,
 * which must be set before the form is built or replaced through the search dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;

namespace ElreRia {
    /// <summary>
    /// Summary description for frmPostPayment.
    /// </summary>
    public class frmPostPayment : Form {
        private GradientLabel labelGradient;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMembersName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtAmountToPost;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnPostPayment;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.TextBox txtAmountOwed;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblEcheck;
        private System.Windows.Forms.TextBox txtCash;
        private System.Windows.Forms.TextBox txtCheck;
        private System.Windows.Forms.TextBox txtCreditCard;
        private System.Windows.Forms.TextBox txtEcheck;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Static, so one value is shared by every instance of this form; the constructor reads it
        /// to load the name and balance, and a successful search overwrites it for later instances
        /// too.
        /// </summary>
        static int m_MemberID;
        private int _SalesPersonID;				// Who was waiting on the customer, can be an employee or a company
        private int m_CashAmount;
        private int m_CheckAmount;
        private int m_CreditCardAmount;
        /// <summary>
        /// Running sum of card amounts already approved for less than was asked; SetTotal adds it
        /// in, so the total still counts that money after m_CreditCardAmount is zeroed for the
        /// rest.
        /// </summary>
        private int m_CreditCardAmountApproved;
        private int m_DebitCardAmount;
        private int m_EcheckAmount;
        private System.Windows.Forms.Label lblCheckNumber;
        private System.Windows.Forms.TextBox txtCheckNumber;
        private System.Windows.Forms.Label lblNumberOnly;
        private System.Windows.Forms.TextBox txtDebitCard;
        private System.Windows.Forms.Label label7;
        private System.ComponentModel.Container components = null;
        private Button btnOfflineCreditCard;
        /// <summary>
        /// Sum of all tender fields plus m_CreditCardAmountApproved, kept current by SetTotal; the
        /// post handler may lower it to the balance owed when no change is credited.
        /// </summary>
        private int _TotalAmount;
        /// <summary>
        /// Balance shown in txtAmountOwed; it is reduced locally after a partial card approval,
        /// while the post handler asks billing for a fresh balance on each click.
        /// </summary>
        private int _AmountOwed;
        /// <summary>
        /// Set by the offline card button so the credit card branch records the card amount without
        /// sending it to a processor; only the cancel path in that branch clears it again.
        /// </summary>
        private bool _DoNotProcess = false;
        /// <summary>
        /// Holds the approval from an earlier click that accepted a partial card amount, so the
        /// next click can copy its transaction and approval numbers onto the sales transaction.
        /// </summary>
        private CSEft m_PartialCreditEft;

        /// <summary>
        /// Write-only and static: callers set it before creating the form, because the constructor
        /// reads m_MemberID straight away.
        /// </summary>
        public static int MemberID {
            set { m_MemberID = value; }
        }

        #region Constructor, Destructor and Init Methods

        /// <summary>
        /// Builds the controls, shows the current member's name and balance from the static member
        /// ID, zeroes every amount box, then enables the eCheck box by licence or demo mode and
        /// relabels it for the house-account customer.
        /// </summary>
        public frmPostPayment() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            PopulateMembersName();
            PopulateAmountOwed();

            // Must run before the next line, because writing "0.00" into txtCheck raises
            // TextChanged, whose handler enables the check number box.
            SetTextBoxesToZero();

            // Stays disabled until the check box is edited or loses focus.
            txtCheckNumber.Enabled = false;

            txtCreditCard.Enabled = true;
            // eCheck entry needs paid card processing or demo mode; credit card entry is always
            // left on here.
            if (CSGlobals.paidForCreditCards || CSGlobals.isDemo) {
                txtEcheck.Enabled = true;
            } else {
                txtEcheck.Enabled = false;
            }

            // For this customer the eCheck box holds house account payments, so it is enabled
            // whatever the licence says.
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_PARADISE_LAKES) {
                txtEcheck.Enabled = true;
                lblEcheck.Text = "House Acct:";
            }

            btnDone.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnPostPayment.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnSearch.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnOfflineCreditCard.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Standard dispose pattern: only managed components are freed when disposing is true,
            // and the base class is always called.
            if (disposing) {
                if (components != null) {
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
        private void InitializeComponent() {
            this.labelGradient = new ElreRia.GradientLabel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMembersName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAmountToPost = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAmountOwed = new System.Windows.Forms.TextBox();
            this.btnPostPayment = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDebitCard = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtEcheck = new System.Windows.Forms.TextBox();
            this.txtCreditCard = new System.Windows.Forms.TextBox();
            this.txtCheck = new System.Windows.Forms.TextBox();
            this.txtCash = new System.Windows.Forms.TextBox();
            this.lblEcheck = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblCheckNumber = new System.Windows.Forms.Label();
            this.txtCheckNumber = new System.Windows.Forms.TextBox();
            this.lblNumberOnly = new System.Windows.Forms.Label();
            this.btnOfflineCreditCard = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            this.labelGradient.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.labelGradient.ForeColor = System.Drawing.Color.White;
            this.labelGradient.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.labelGradient.Location = new System.Drawing.Point(0, 0);
            this.labelGradient.Name = "labelGradient";
            this.labelGradient.Size = new System.Drawing.Size(77, 556);
            this.labelGradient.TabIndex = 1;
            this.labelGradient.Text = "Post A Payment";
            this.labelGradient.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(305, 11);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(163, 57);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(194, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(354, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = "Members Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtMembersName
            // 
            this.txtMembersName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMembersName.Location = new System.Drawing.Point(174, 115);
            this.txtMembersName.Name = "txtMembersName";
            this.txtMembersName.Size = new System.Drawing.Size(398, 21);
            this.txtMembersName.TabIndex = 0;
            this.txtMembersName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(25, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 36);
            this.label2.TabIndex = 3;
            this.label2.Text = "Payment Amount";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtAmountToPost
            // 
            this.txtAmountToPost.Location = new System.Drawing.Point(46, 133);
            this.txtAmountToPost.Name = "txtAmountToPost";
            this.txtAmountToPost.ReadOnly = true;
            this.txtAmountToPost.Size = new System.Drawing.Size(97, 22);
            this.txtAmountToPost.TabIndex = 2;
            this.txtAmountToPost.TabStop = false;
            this.txtAmountToPost.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAmountToPost.LostFocus += new System.EventHandler(this.txtAmountToPost_LostFocus);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(29, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(131, 27);
            this.label3.TabIndex = 5;
            this.label3.Text = "Amount Owed";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtAmountOwed
            // 
            this.txtAmountOwed.Location = new System.Drawing.Point(46, 59);
            this.txtAmountOwed.Name = "txtAmountOwed";
            this.txtAmountOwed.ReadOnly = true;
            this.txtAmountOwed.Size = new System.Drawing.Size(98, 22);
            this.txtAmountOwed.TabIndex = 6;
            this.txtAmountOwed.TabStop = false;
            this.txtAmountOwed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnPostPayment
            // 
            this.btnPostPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPostPayment.Location = new System.Drawing.Point(452, 416);
            this.btnPostPayment.Name = "btnPostPayment";
            this.btnPostPayment.Size = new System.Drawing.Size(162, 57);
            this.btnPostPayment.TabIndex = 2;
            this.btnPostPayment.Text = "Continue";
            this.btnPostPayment.Click += new System.EventHandler(this.buttonPostPayment_Click);
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.Location = new System.Drawing.Point(166, 416);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(163, 57);
            this.btnDone.TabIndex = 3;
            this.btnDone.Text = "Cancel";
            this.btnDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtDebitCard);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtEcheck);
            this.groupBox1.Controls.Add(this.txtCreditCard);
            this.groupBox1.Controls.Add(this.txtCheck);
            this.groupBox1.Controls.Add(this.txtCash);
            this.groupBox1.Controls.Add(this.lblEcheck);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(137, 188);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 198);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Payment Type";
            // 
            // txtDebitCard
            // 
            this.txtDebitCard.Location = new System.Drawing.Point(126, 132);
            this.txtDebitCard.Name = "txtDebitCard";
            this.txtDebitCard.Size = new System.Drawing.Size(87, 22);
            this.txtDebitCard.TabIndex = 3;
            this.txtDebitCard.LostFocus += new System.EventHandler(this.txtDebitCard_LostFocus);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(11, 134);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(110, 18);
            this.label7.TabIndex = 5;
            this.label7.Text = "Debit Card";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEcheck
            // 
            this.txtEcheck.Location = new System.Drawing.Point(128, 162);
            this.txtEcheck.Name = "txtEcheck";
            this.txtEcheck.Size = new System.Drawing.Size(87, 22);
            this.txtEcheck.TabIndex = 4;
            this.txtEcheck.LostFocus += new System.EventHandler(this.txtEcheckLostFocus);
            // 
            // txtCreditCard
            // 
            this.txtCreditCard.Location = new System.Drawing.Point(128, 102);
            this.txtCreditCard.Name = "txtCreditCard";
            this.txtCreditCard.Size = new System.Drawing.Size(87, 22);
            this.txtCreditCard.TabIndex = 2;
            this.txtCreditCard.LostFocus += new System.EventHandler(this.txtCreditCard_LostFocus);
            // 
            // txtCheck
            // 
            this.txtCheck.Location = new System.Drawing.Point(128, 65);
            this.txtCheck.Name = "txtCheck";
            this.txtCheck.Size = new System.Drawing.Size(87, 22);
            this.txtCheck.TabIndex = 1;
            this.txtCheck.TextChanged += new System.EventHandler(this.txtCheck_TextChanged);
            this.txtCheck.LostFocus += new System.EventHandler(this.txtCheck_LostFocus);
            // 
            // txtCash
            // 
            this.txtCash.Location = new System.Drawing.Point(128, 28);
            this.txtCash.Name = "txtCash";
            this.txtCash.Size = new System.Drawing.Size(87, 22);
            this.txtCash.TabIndex = 0;
            this.txtCash.LostFocus += new System.EventHandler(this.txtCash_LostFocus);
            // 
            // lblEcheck
            // 
            this.lblEcheck.Location = new System.Drawing.Point(13, 164);
            this.lblEcheck.Name = "lblEcheck";
            this.lblEcheck.Size = new System.Drawing.Size(110, 18);
            this.lblEcheck.TabIndex = 3;
            this.lblEcheck.Text = "eCheck";
            this.lblEcheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(13, 104);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 18);
            this.label6.TabIndex = 2;
            this.label6.Text = "Credit Card";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(13, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 18);
            this.label5.TabIndex = 1;
            this.label5.Text = "Check";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(13, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 19);
            this.label4.TabIndex = 0;
            this.label4.Text = "Cash";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtAmountToPost);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtAmountOwed);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(449, 188);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(191, 172);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Payment Amount";
            // 
            // lblCheckNumber
            // 
            this.lblCheckNumber.Location = new System.Drawing.Point(373, 365);
            this.lblCheckNumber.Name = "lblCheckNumber";
            this.lblCheckNumber.Size = new System.Drawing.Size(180, 21);
            this.lblCheckNumber.TabIndex = 9;
            this.lblCheckNumber.Text = "Check Number";
            this.lblCheckNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCheckNumber.Click += new System.EventHandler(this.lblCheckNumber_Click);
            // 
            // txtCheckNumber
            // 
            this.txtCheckNumber.Location = new System.Drawing.Point(562, 366);
            this.txtCheckNumber.Name = "txtCheckNumber";
            this.txtCheckNumber.Size = new System.Drawing.Size(78, 22);
            this.txtCheckNumber.TabIndex = 10;
            // 
            // lblNumberOnly
            // 
            this.lblNumberOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumberOnly.ForeColor = System.Drawing.Color.Red;
            this.lblNumberOnly.Location = new System.Drawing.Point(176, 148);
            this.lblNumberOnly.Name = "lblNumberOnly";
            this.lblNumberOnly.Size = new System.Drawing.Size(389, 21);
            this.lblNumberOnly.TabIndex = 11;
            this.lblNumberOnly.Text = "ENTER NUMBERS WITH DECIMAL POINTS ONLY NO COMMAS";
            this.lblNumberOnly.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOfflineCreditCard
            // 
            this.btnOfflineCreditCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOfflineCreditCard.Location = new System.Drawing.Point(305, 487);
            this.btnOfflineCreditCard.Name = "btnOfflineCreditCard";
            this.btnOfflineCreditCard.Size = new System.Drawing.Size(163, 57);
            this.btnOfflineCreditCard.TabIndex = 12;
            this.btnOfflineCreditCard.Text = "Credit Card Offline";
            this.btnOfflineCreditCard.Click += new System.EventHandler(this.btnOfflineCreditCard_Click);
            // 
            // frmPostPayment
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
            this.ClientSize = new System.Drawing.Size(752, 556);
            this.ControlBox = false;
            this.Controls.Add(this.btnOfflineCreditCard);
            this.Controls.Add(this.lblNumberOnly);
            this.Controls.Add(this.txtCheckNumber);
            this.Controls.Add(this.lblCheckNumber);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnPostPayment);
            this.Controls.Add(this.txtMembersName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.labelGradient);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmPostPayment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Post Payments";
            this.Load += new System.EventHandler(this.frmPostPayment_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        #region Form Event Methods
        /// <summary>
        /// Validates and posts the payment in stages; each approval or dialog that fails or is
        /// cancelled zeroes the affected amount, refreshes the total and returns with the form
        /// still open, so the user can correct it and press Continue again.
        /// </summary>
        private void buttonPostPayment_Click(object sender, System.EventArgs e) {
            if (m_MemberID == 0) {
                MessageBox.Show("You must select a member for this payment");
                return;
            }

            // Created before the zero check because its fresh balance is needed below for both the
            // overpayment prompt and the change calculation.
            CSBilling billing = new CSBilling();
            if (_TotalAmount == 0) {
                MessageBox.Show(this, "You must enter an amount other than zero");
                return;
            }

            // Reads the stored balance again instead of using _AmountOwed, which an earlier
            // partial card approval may have lowered on screen only.
            int amountOwed = billing.GetCurrentAmountOwed(m_MemberID);
            // Paying more than the balance needs an explicit OK; for example, 5000 entered against
            // 3000 owed shows both amounts and stops unless confirmed.
            if (_TotalAmount > amountOwed) {
                // The amount paid is greater than the amount owed
                String message = "YOU HAVE ENTERED  ";
                message += CSUtilities.FormatNumberToMoney(_TotalAmount, true);
                message += "\n\nTHIS MEMBER'S ACCOUNT BALANCE IS  ";
                message += CSUtilities.FormatNumberToMoney(amountOwed, true);
                message += "\n\nARE YOU SURE YOU WANT TO CONTINUE?";
                frmCSMessageBox msg = new frmCSMessageBox(message, 1);
                if (msg.ShowDialog() != DialogResult.OK) {
                    return;
                }
            }

            #region Open The Cash Drawer
            // changeDue stays zero unless the payment exceeds the balance.
            int changeDue = 0;
            bool doPrint = true;
            // doPrint is true only for a payment with no cash and no check part, and is passed to
            // whichever drawer routine runs.
            if (m_CashAmount != 0 || m_CheckAmount != 0) doPrint = false;
            if (CSGlobals.CashDrawer == CSConstants.CASH_DRAWER_ELECTRONIC) {
                CSOpenElectronicCashDrawer openDrawer = new CSOpenElectronicCashDrawer();
                openDrawer.OpenCashDrawer(doPrint);
            } else {
                if (CSGlobals.CashDrawer == CSConstants.CASH_DRAWER_MECHANICAL_WITH_PRINTER) {
                    try {
                        // A drawer code of "0" means no drawer command is sent to the receipt
                        // printer.
                        if (CSGlobals.OpenDrawerCode.CompareTo("0") != 0) {
                            RawPrinterHelper.InitPrinter(CSGlobals.ReceiptPrinter);
                            RawPrinterHelper.OpenCashDrawer1(doPrint);
                            RawPrinterHelper.ClosePrinter();
                        }
                    } catch (System.Exception) {
                        // do nothing this just means they don't have anything on their printer to open the cash drawer
                    }
                }
            }
            #endregion

            #region Make Change
            // Example: 3000 owed and 5000 paid gives 2000 change; with a credit balance such as
            // -1000 owed, the whole 5000 is treated as change.
            if (amountOwed < _TotalAmount) {
                // We have change to factor in
                if (amountOwed < 0) changeDue = _TotalAmount;
                else changeDue = _TotalAmount - amountOwed;

                frmChangeDue newChange = new frmChangeDue(changeDue, m_MemberID);
                newChange.ShowDialog();
                // When nothing is credited to the account, the posted amount drops to the balance,
                // so 3000 is posted in the example above; with no balance owed at all the click
                // ends without posting anything.
                if (newChange.AmountCredited == 0) {
                    // We want to enter this as apayment for the entire amount and give them change, otherwise we must take an on account only payment
                    if (amountOwed <= 0) return;
                    _TotalAmount = amountOwed;
                }
            }
            #endregion

            #region Get an instance of a sales transaction object and put in all the relatd data

            // Init resets the shared transaction object before this payment's data goes in; later
            // lines write EFT fields through SalesTransaction.GetInstance() as well as through
            // o_St.
            SalesTransaction o_St = SalesTransaction.GetInstance();
            o_St.Init();
            o_St.SalesPersonID = _SalesPersonID;
            CSEft creditEft = null;
            // A partial approval kept from an earlier click supplies the card transaction,
            // approval number and masked card number for this transaction.
            if (m_PartialCreditEft != null) {
                o_St.EftStatus = CSConstants.EFT_STATUS_COMPLETE;
                o_St.EftApproved = true;
                o_St.EftTransactionNumber = m_PartialCreditEft.TransactionNumber;
                o_St.EftTransactionsID = m_PartialCreditEft.EftID;
                o_St.EftApprovalNumber = m_PartialCreditEft.ApprovalNumber;
                o_St.MemberID = m_MemberID;
                o_St.CreditCardNumber = m_PartialCreditEft.CreditCardNumber;
            }

            // Card amounts are handled only with paid card processing, demo mode or the offline
            // button; otherwise the card amount is just recorded as tender further down.
            if (m_CreditCardAmount > 0 && (CSGlobals.paidForCreditCards || CSGlobals.isDemo || _DoNotProcess)) {
                // Demo or offline mode: after the user confirms, the transaction is marked
                // complete and approved with "NONE" placeholders and no processor call.
                if (CSGlobals.isDemo || _DoNotProcess) {
                    frmCSMessageBox m = new frmCSMessageBox("This credit card will not be processed, continue?", 2);
                    // Cancelling drops the card amount and the offline flag and leaves the form
                    // open without posting.
                    if (m.ShowDialog() == DialogResult.Cancel) {
                        m_CreditCardAmount = 0;
                        frmCSMessageBox msg = new frmCSMessageBox("Payment has been cancelled", 3);
                        msg.ShowDialog();
                        _DoNotProcess = false;
                        return;
                    }
                    SalesTransaction.GetInstance().EftStatus = CSConstants.EFT_STATUS_COMPLETE;
                    SalesTransaction.GetInstance().EftApproved = true;
                    SalesTransaction.GetInstance().EftTransactionNumber = "NONE";
                    SalesTransaction.GetInstance().EftTransactionsID = 0;
                    SalesTransaction.GetInstance().EftApprovalNumber = "NONE";
                    SalesTransaction.GetInstance().MemberID = m_MemberID;
                    SalesTransaction.GetInstance().TableToLinkTo = 7;  // Transactions
                    SalesTransaction.GetInstance().EftTableToLinkTo = 7; // Transactions
                    SalesTransaction.GetInstance().EftLinkedID = 0;
                }
                else if (CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON ||
                    CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE ||
                    CSGlobals.Processor == CSConstants.PROCESSOR_TSYS) {
                    CSGlobals.CurrentMemberID = m_MemberID;
                    string token = string.Empty;
                    string expDate = string.Empty;
                    // Capacity 150 and maximum capacity 300; appending past 300 characters makes
                    // StringBuilder throw ArgumentOutOfRangeException.
                    StringBuilder sbSql = new StringBuilder(150, 300);
                    sbSql.Append("SELECT * FROM CreditCardInfo WHERE MemberID = ");
                    sbSql.Append(m_MemberID);
                    sbSql.Append(" AND PrimaryCard <> 0 AND VaultID <> '0'");
                    DataSet ds = CSUtilities.GetDataSet("creditcards", sbSql.ToString());
                    // Only a primary card with a non-zero vault ID is offered; if there is none or
                    // the user declines, token and expiry date stay empty for the approval call.
                    if (ds != null && ds.Tables[0].Rows.Count > 0) {
                        string msg = "This Member Has a ";
                        msg += ds.Tables[0].Rows[0]["CreditCardType"].ToString();
                        msg += " [";
                        msg += ds.Tables[0].Rows[0]["CreditCardNumber"].ToString();
                        msg += "] ";
                        msg += "Card on File , would you like to use this card?";
                        DialogResult messageResult = DialogResult.No;
                        frmCSMessageBox frmMessage = new frmCSMessageBox(msg, 1);
                        messageResult = frmMessage.ShowDialog();
                        if (messageResult == DialogResult.OK || messageResult == DialogResult.Yes) {
                            o_St.UsingCreditCardOnFile = true;
                            token = ds.Tables[0].Rows[0]["VaultID"].ToString();
                            expDate = ds.Tables[0].Rows[0]["ExpirationDate"].ToString();
                        }
                    }
                    CSEft cEft = new CSEft();
                    cEft.ExpirationDate = expDate;
                    cEft.CreditCardAmount = CSUtilities.FormatNumberToMoney(m_CreditCardAmount, false);
                    // A declined or failed approval resets the card box to zero, refreshes the
                    // total, shows the processor's message and returns.
                    if (!cEft.GetApprovalCreditCard(0, token)) {
                        // MAKE THEM RE-ENTER THE AMOUNT
                        txtCreditCard.Text = "0.00";
                        txtCreditCard.Focus();
                        m_CreditCardAmount = 0;
                        SetTotal();
                        frmCSMessageBox frmMessage = new frmCSMessageBox(cEft.ResultMessage, 3);
                        frmMessage.ShowDialog();
                        return;
                    }
                    // Partial approval: the user either keeps the smaller amount and pays the rest
                    // another way, or rejects it and the approved amount is voided.
                    if (cEft.ApprovedAmount < m_CreditCardAmount) {
                        string msg = "This card was approved for ";
                        msg += CSUtilities.FormatNumberToMoney(cEft.ApprovedAmount, true);
                        msg += "\nof the ";
                        msg += CSUtilities.FormatNumberToMoney(m_CreditCardAmount, true);
                        msg += " that was requested.\nwould you like to continue using this amount?";
                        DialogResult messageResult = DialogResult.Cancel;
                        frmCSMessageBox frmMessage = new frmCSMessageBox(msg, 1);
                        messageResult = frmMessage.ShowDialog();
                        if (messageResult != DialogResult.OK && messageResult != DialogResult.Yes) {
                            // MAKE THEM RE-ENTER THE AMOUNT need tovoid the card since they approved less then what was requested
                            m_CreditCardAmount = 0;
                            m_CreditCardAmountApproved = 0;
                            CSEft voidPayment = new CSEft();
                            voidPayment.DoVoid = true;
                            if (voidPayment.GetRefundCreditCard(cEft.TransactionNumber, CSUtilities.FormatCurrency(cEft.ApprovedAmount.ToString()), cEft.Token, "")) {
                                frmCSMessageBox voidmessage = new frmCSMessageBox("This card has been voided", 3);
                                voidmessage.ShowDialog();
                            } else {
                                frmCSMessageBox voidmessage = new frmCSMessageBox("There was an error trying to void this card, you must proces this void manually", 3);
                                voidmessage.ShowDialog();
                            }
                            SetTotal();
                            return;
                        } else {
                            // Example: 5000 asked and 3000 approved moves 3000 into
                            // m_CreditCardAmountApproved, clears the card box and cuts the shown
                            // balance by 3000, then returns so the remaining 2000 can be entered.
                            m_CreditCardAmountApproved += cEft.ApprovedAmount;
                            m_PartialCreditEft = cEft;
                            m_CreditCardAmount = 0;
                            SetTotal();
                            txtCreditCard.Text = "0.00";
                            _AmountOwed -= cEft.ApprovedAmount;
                            txtAmountOwed.Text = CSUtilities.FormatNumberToMoney(_AmountOwed, true);
                            return;
                        }
                    } else {
                        // Full approval only shows the processor's result message and carries on.
                        frmCSMessageBox frmMessage = new frmCSMessageBox(cEft.ResultMessage, 3);
                        frmMessage.ShowDialog();
                    }

                    SalesTransaction.GetInstance().EftStatus = CSConstants.EFT_STATUS_COMPLETE;
                    SalesTransaction.GetInstance().EftApproved = true;
                    SalesTransaction.GetInstance().EftTransactionNumber = cEft.TransactionNumber;
                    SalesTransaction.GetInstance().EftTransactionsID = cEft.EftID;
                    SalesTransaction.GetInstance().EftApprovalNumber = cEft.ApprovalNumber;
                    SalesTransaction.GetInstance().MemberID = m_MemberID;
                    SalesTransaction.GetInstance().CreditCardNumber = cEft.CreditCardNumber;
                    // Kept so a later debit card failure in this same click can void this credit
                    // charge.
                    creditEft = cEft;
                    SetTotal();
                } else {
                    frmEnterCreditCardInfo creditCardInfo = new frmEnterCreditCardInfo();
                    creditCardInfo.MemberID = m_MemberID;
                    creditCardInfo.CreditCardAmount = m_CreditCardAmount;
                    creditCardInfo.CardLabel = "Credit Card Number";
                    // Cancelling the card dialog zeroes the card amount and resets the shared
                    // transaction before returning.
                    if (creditCardInfo.ShowDialog() == DialogResult.Cancel) {
                        txtCreditCard.Text = "0.00";
                        txtCreditCard.Focus();
                        m_CreditCardAmount = 0;
                        SalesTransaction.GetInstance().Init();
                        SetTotal();
                        return;
                    }
                }
            }

            // Unlike the credit card branch, the offline flag does not apply here; debit needs
            // paid processing or demo mode.
            if (m_DebitCardAmount > 0 && (CSGlobals.paidForCreditCards || CSGlobals.isDemo)) {

                if (CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON ||
                    CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE ||
                    CSGlobals.Processor == CSConstants.PROCESSOR_TSYS) {
                    CSGlobals.CurrentMemberID = m_MemberID;
                    CSEft cEft = new CSEft();
                    cEft.DebitCardAmount = CSUtilities.FormatNumberToMoney(m_DebitCardAmount, false);
                    // Cash back is switched off for this payment approval and the previous setting
                    // is restored on both the failure and success paths.
                    bool oldPromptSetting = CSGlobals.AllowCashBack;
                    CSGlobals.AllowCashBack = false;
                    if (!cEft.GetApprovalDebitCard(0, string.Empty)) {
                        CSGlobals.AllowCashBack = oldPromptSetting;
                        // Debit failure after a credit approval in this click voids that credit
                        // charge, so the card is not left charged for a payment that is not
                        // posted.
                        if (creditEft != null) {
                            CSEft voidPayment = new CSEft();
                            voidPayment.DoVoid = true;
                            if (!voidPayment.GetRefundCreditCard(creditEft.TransactionNumber, CSUtilities.FormatCurrency(creditEft.ApprovedAmount.ToString()), creditEft.Token, "")) {
                                frmCSMessageBox voidmessage = new frmCSMessageBox("There was an error trying to void this card, you must proces this void manually", 3);
                                voidmessage.ShowDialog();
                            }
                        }
                        // MAKE THEM RE-ENTER THE AMOUNT
                        txtDebitCard.Text = "0.00";
                        txtDebitCard.Focus();
                        m_DebitCardAmount = 0;
                        SetTotal();
                        frmCSMessageBox frmMessage = new frmCSMessageBox(cEft.ResultMessage, 3);
                        frmMessage.ShowDialog();
                        return;
                    }
                    CSGlobals.AllowCashBack = oldPromptSetting;
                    frmCSMessageBox frmMessage2 = new frmCSMessageBox(cEft.ResultMessage, 3);
                    frmMessage2.ShowDialog();

                    SalesTransaction.GetInstance().EftStatus = CSConstants.EFT_STATUS_COMPLETE;
                    SalesTransaction.GetInstance().EftApproved = true;
                    SalesTransaction.GetInstance().EftTransactionNumber = cEft.TransactionNumber;
                    SalesTransaction.GetInstance().EftTransactionsID = cEft.EftID;
                    SalesTransaction.GetInstance().EftApprovalNumber = cEft.ApprovalNumber;
                    SalesTransaction.GetInstance().MemberID = m_MemberID;
                } else {
                    // Other processors cannot run debit cards; the user may record the amount
                    // without processing or cancel and re-enter it.
                    frmCSMessageBox msg = new frmCSMessageBox("This processor does not process debit cards\nContinue without processing?",
                        1);
                    DialogResult msgResult = msg.ShowDialog();
                    if (msgResult != DialogResult.OK && msgResult != DialogResult.Yes) {
                        txtDebitCard.Text = "0.00";
                        txtDebitCard.Focus();
                        m_DebitCardAmount = 0;
                        SetTotal();
                        return;
                    }
                }
            }

            if (m_EcheckAmount > 0 && (CSGlobals.paidForCreditCards || CSGlobals.isDemo)) {
                // For these customers and in demo mode the eCheck amount is a house account
                // payment, so no ACH dialog is shown and the amount is simply recorded.
                if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_PRO_HEALTH ||
                    CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_PARADISE_LAKES ||
                    CSGlobals.isDemo) {
                    // Performing a house account payment, we don't do anything related to ach payments in this case
                } else {
                    frmEcheckPayment achPayment = new frmEcheckPayment();
                    achPayment.MemberID = m_MemberID;
                    achPayment.EcheckAmount = m_EcheckAmount;
                    achPayment.IsReturn = false;
                    if (achPayment.ShowDialog() == DialogResult.Cancel) {
                        txtEcheck.Text = "0.00";
                        txtEcheck.Focus();
                        m_EcheckAmount = 0;
                        SalesTransaction.GetInstance().Init();
                        SetTotal();
                        return;
                    }
                }
            }

            // Tender amounts are copied onto the transaction here; the card total adds any partial
            // approval from an earlier click.
            o_St.CashAmount = m_CashAmount;
            o_St.CreditCardAmount = m_CreditCardAmount + m_CreditCardAmountApproved;
            o_St.DebitCardAmount = m_DebitCardAmount;
            o_St.AchAmount = m_EcheckAmount;
            o_St.CheckAmount = m_CheckAmount;
            // Runs before the payment is posted and uses the possibly reduced _TotalAmount.
            UpdateInvoiceActions(_TotalAmount);

            // A check number is stored only when one was typed and a check amount exists.
            if (this.txtCheckNumber.Text != null && this.txtCheckNumber.Text.Length > 0 && m_CheckAmount > 0)
                o_St.CheckNumber = txtCheckNumber.Text;

            #endregion
            #region Put it into the database
            // Init after posting clears the shared transaction so its data is not carried into the
            // next sale, keeping only the sales person.
            int transactionID = billing.AcceptPayment(m_MemberID, _TotalAmount);
            o_St.Init();
            o_St.SalesPersonID = _SalesPersonID;

            // create the associated receipt
            if (transactionID == 0) {
                string sql = "SELECT MAX(TransactionID) FROM Transactions";
                DataSet ds = CSUtilities.GetDataSet("Last Transaction IS", sql);
                if (ds != null && ds.Tables[0].Rows.Count > 0) {
                    transactionID = (int)ds.Tables[0].Rows[0][0];
                }
            }
            CSReceipt receipt = new CSReceipt();
            receipt.MemberID = m_MemberID;
            receipt.TransactionID = transactionID;
            receipt.LineType = 4;
            receipt.Description = "On Account Payment Received";
            // The receipt line records the amount actually posted, which is the balance rather
            // than the amount tendered when change was given.
            receipt.Amount = _TotalAmount;
            receipt.Quantity = 1;
            receipt.TotalAmount = _TotalAmount;
            receipt.InsertIntoReceiptsTable();

            frmPrintReceipt printReceipt = new frmPrintReceipt();
            printReceipt.TransactionID = transactionID;
            printReceipt.ShowAskToPrint = true;
            // Shown modelessly, then asked whether to print, so this form goes on to close
            // afterwards.
            printReceipt.Show();
            printReceipt.AskToPrint();
            #endregion
            #region Remove any checkin results pending

            // Clears see-manager and 30, 60 and 90 day invoice check-in holds for this member once
            // payment is posted; any failure is swallowed so the payment still completes.
            try {
                StringBuilder sql = new StringBuilder();
                sql.Append("Delete From CheckinResults Where (CheckinStatusID = ");
                sql.Append(CSConstants.CHECKIN_STATUS_SEE_MANAGER);
                sql.Append(" OR CheckinStatusID = ");
                sql.Append(CSConstants.CHECKIN_STATUS_INVOICE_30_DAYS);
                sql.Append(" OR CheckinStatusID = ");
                sql.Append(CSConstants.CHECKIN_STATUS_INVOICE_60_DAYS);
                sql.Append(" OR CheckinStatusID = ");
                sql.Append(CSConstants.CHECKIN_STATUS_INVOICE_90_DAYS);
                sql.Append(") AND MemberID = ");                
                sql.Append(m_MemberID);
                CSUtilities.IssueNonQuery(sql.ToString());
            } catch (System.Exception ) {
                
            }
            #endregion
            Close();
        }

        /// <summary>
        /// Walks the member's unpaid invoices from the earliest ToDate, inserting a paid action for
        /// each one the payment reaches; example: 100 paid against balances 60 and 70 marks both,
        /// leaving -30 after the second and stopping there.
        /// </summary>
        private void UpdateInvoiceActions(int amountPaid) {
            // get a list of the invoices that are outstanding starting with the oldest
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("Select * from Invoices WHERE RemainingBalance > 0 AND MemberID = ");
            sbSql.Append(m_MemberID);
            sbSql.Append(" ORDER BY ToDate");
            DataSet ds = CSUtilities.GetDataSet("invoices", sbSql.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0) {
                StringBuilder sb = new StringBuilder();
                // Delivery type starts as in person; any card amount makes it card and any eCheck
                // amount makes it ACH, with eCheck winning when both are present.
                string deliveryType = CSConstants.INVOICE_DELIVERY_IN_PERSON;
                // loop through each invoice, counting down the amount paid
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++) {
                    sb.Remove(0, sb.Length);
                    sb.Append("INSERT INTO InvoiceActions (InvoiceID,ActionID,ActionType,ActionDate) Values(");
                    sb.Append(ds.Tables[0].Rows[i]["InvoiceID"].ToString());
                    sb.Append(",");
                    sb.Append(CSConstants.INVOICE_ACTION_PAID);
                    sb.Append(",'");
                    if (m_CreditCardAmount > 0)
                        deliveryType = CSConstants.INVOICE_DELIVERY_CARD;
                    if (m_EcheckAmount > 0)
                        deliveryType = CSConstants.INVOICE_DELIVERY_NACHA;
                    sb.Append(deliveryType);
                    sb.Append("',");
                    sb.Append(CSUtilities.GetDate(DateTime.Now));
                    sb.Append(")");
                    CSUtilities.IssueNonQuery(sb.ToString());

                    // Subtraction happens after the insert, so an invoice the payment covers only
                    // in part still gets a paid action.
                    int remainingBalance = (int)ds.Tables[0].Rows[i]["RemainingBalance"];
                    amountPaid -= remainingBalance;
                    if (amountPaid <= 0)
                        break;
                }
            }
        }

        /// <summary>
        /// Builds "First Last (CardNumber)" for the current member; if no row comes back the name
        /// box keeps its earlier text.
        /// </summary>
        private void PopulateMembersName() {
            string sql = "Select * FROM Members WHERE MemberID = ";
            sql += m_MemberID.ToString();
            DataSet ds = CSUtilities.GetDataSet("members", sql);
            if (ds != null && ds.Tables[0].Rows.Count > 0) {
                string fullName = ds.Tables[0].Rows[0]["FirstName"].ToString();
                fullName += " ";
                fullName += ds.Tables[0].Rows[0]["LastName"].ToString();
                fullName += " (";
                fullName += ds.Tables[0].Rows[0]["CardNumber"].ToString();
                fullName += ")";
                txtMembersName.Text = fullName;
            }
        }
        #endregion
        /// <summary>
        /// On OK the static member ID is replaced and the name and balance are reloaded; a
        /// cancelled search changes nothing.
        /// </summary>
        private void buttonSearch_Click(object sender, System.EventArgs e) {
            frmSearchDialog dlg = new frmSearchDialog();
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK) {
                // search was successful, update the member checkin screen
                MemberID = dlg.MemberID;
                PopulateMembersName();
                PopulateAmountOwed();
            }
        }
        /// <summary>
        /// With no member chosen, _AmountOwed and the balance box keep their earlier values.
        /// </summary>
        private void PopulateAmountOwed() {
            if (m_MemberID == 0) {
                // we haven't found the member yet so we must be on the lookup screen
            } else {
                CSBilling billing = new CSBilling();
                _AmountOwed = billing.GetCurrentAmountOwed(m_MemberID);
                txtAmountOwed.Text = CSUtilities.FormatNumberToMoney(_AmountOwed, true);
            }
            
        }
        /// <summary>
        /// Any character other than a digit or '.' ends the handler before formatting, so the text
        /// stays as typed; otherwise fixDecimalsText reformats it.
        /// </summary>
        private void txtAmountToPost_LostFocus(object sender, System.EventArgs e) {
            // make sure they first value is a numeric value and if so then format it to be money
            if (this.txtAmountToPost.Text != null && this.txtAmountToPost.Text.Length > 0) {
                for (int i = 0; i < txtAmountToPost.Text.Length; i++) {
                    if (txtAmountToPost.Text[i].CompareTo('.') == 0) { // dont need to do anything this char is a decimal point
                    } else {
                        if (!Char.IsDigit(txtAmountToPost.Text[i])) {
                            frmCSMessageBox msg = new frmCSMessageBox("ENTER ONLY NUMBERS AND A DECIMAL POINT", 3);
                            return;
                        }
                    }
                }
            }

            txtAmountToPost.Text = CSUtilities.fixDecimalsText(this.txtAmountToPost.Text);
        }

        /// <summary>
        /// Puts every amount box to "0.00" and places the cursor in the cash box first.
        /// </summary>
        private void SetTextBoxesToZero() {
            this.txtCash.Text = "0.00";
            this.txtCheck.Text = "0.00";
            this.txtCreditCard.Text = "0.00";
            this.txtDebitCard.Text = "0.00";
            this.txtEcheck.Text = "0.00";
            this.txtAmountToPost.Text = "0.00";
            txtCash.Focus();
            txtCash.SelectAll();

        }

        /// <summary>
        /// Each tender box follows the same steps: tidy the decimals, turn the text into an integer
        /// amount in its field, then recompute the total.
        /// </summary>
        private void txtDebitCard_LostFocus(object sender, System.EventArgs e) {
            txtDebitCard.Text = CSUtilities.fixDecimalsText(txtDebitCard.Text);
            m_DebitCardAmount = CSUtilities.RemoveFormatting(txtDebitCard.Text);
            SetTotal();
        }

        private void txtEcheckLostFocus(object sender, System.EventArgs e) {
            txtEcheck.Text = CSUtilities.fixDecimalsText(txtEcheck.Text);
            m_EcheckAmount = CSUtilities.RemoveFormatting(txtEcheck.Text);
            SetTotal();
        }
        private void txtCreditCard_LostFocus(object sender, System.EventArgs e) {
            txtCreditCard.Text = CSUtilities.fixDecimalsText(txtCreditCard.Text);
            m_CreditCardAmount = CSUtilities.RemoveFormatting(txtCreditCard.Text);
            SetTotal();
        }

        private void txtCheck_LostFocus(object sender, System.EventArgs e) {
            txtCheck.Text = CSUtilities.fixDecimalsText(txtCheck.Text);
            m_CheckAmount = CSUtilities.RemoveFormatting(txtCheck.Text);
            SetTotal();
            // Leaving the check box enables the check number box even when the check amount is
            // zero.
            txtCheckNumber.Enabled = true;
        }

        private void txtCash_LostFocus(object sender, System.EventArgs e) {
            txtCash.Text = CSUtilities.fixDecimalsText(txtCash.Text);
            m_CashAmount = CSUtilities.RemoveFormatting(txtCash.Text);
            SetTotal();
        }

        /// <summary>
        /// Example: cash 1000, credit card 500 and an earlier approved card amount of 2000 give a
        /// total of 3500.
        /// </summary>
        private void SetTotal() {
            _TotalAmount = m_CashAmount + m_CheckAmount + m_CreditCardAmount + m_DebitCardAmount + m_EcheckAmount + m_CreditCardAmountApproved;
            txtAmountToPost.Text = CSUtilities.FormatNumberToMoney(_TotalAmount, true);
        }

        private void lblCheckNumber_Click(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Closing comes from the DialogResult of OK set on this button in InitializeComponent when
        /// the form is shown with ShowDialog, so the handler has no body.
        /// </summary>
        private void buttonDone_Click(object sender, System.EventArgs e) {

        }

        private void txtCheck_TextChanged(object sender, System.EventArgs e) {
            txtCheckNumber.Enabled = true;
        }

        /// <summary>
        /// The logged-in employee is the default sales person; when employee sign-in is on, a clerk
        /// login is required, and cancelling it marks the form cancelled and hides it.
        /// </summary>
        private void frmPostPayment_Load(object sender, System.EventArgs e) {            
            _SalesPersonID = CSCurrentUser.GetInstance().EmployeeID;
            if (CSGlobals.EmployeeSignIn > 0) {
                // prompt for the sales person for this sale if the option is set
                frmSalesClerkLogin salesClerks = new frmSalesClerkLogin(CSConstants.RECORD_TYPE_EMPLOYEE);
                if (salesClerks.ShowDialog() != DialogResult.OK) {
                    this.DialogResult = DialogResult.Cancel;
                    this.Hide();
                } else {
                    _SalesPersonID = SalesTransaction.GetInstance().SalesPersonID;
                }
            }
        }

        /// <summary>
        /// Sets the offline flag and runs the normal post path, so the card part is recorded after
        /// a confirmation prompt instead of being sent to a processor.
        /// </summary>
        private void btnOfflineCreditCard_Click(object sender, EventArgs e) {
            _DoNotProcess = true;
            buttonPostPayment_Click(null, null);
        }
    }
}
