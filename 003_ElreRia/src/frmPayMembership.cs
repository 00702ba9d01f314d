/*
 * Runs the payment step of a membership sale or renewal as a modal form. The constructor reads the
 * initiation or renewal fee, the first payment and the tax from the shared SalesTransaction
 * instance, works out the total due, and turns tender inputs on or off according to licensing and
 * processor settings. Each tender box normalizes its text when it loses focus, stores an integer
 * amount in a field and calls SetTotal. SetTotal recomputes the amount received, the amount due
 * and the change, and enables Continue only once the total is covered. CompleteSale, reached from
 * Continue, the Enter key or the exact-amount buttons, checks on-account limits and sends card and
 * eCheck amounts for approval. It then writes every tender amount back to SalesTransaction and
 * closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Drawing.Printing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace ElreRia
{
    /// <summary>
    /// Summary description for frmPayMembership.
    /// </summary>
    public class frmPayMembership : System.Windows.Forms.Form
    {
        private GradientLabel labelG;
        private System.Windows.Forms.TextBox txtInitiationFee;
        private System.Windows.Forms.TextBox txtFirstPayment;
        private System.Windows.Forms.TextBox txtTotalDue;
        private System.Windows.Forms.TextBox txtAmountReceived;
        private System.Windows.Forms.TextBox txtChangeDue;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtCash;
        private System.Windows.Forms.TextBox txtCheck;
        private System.Windows.Forms.TextBox txtCreditCard;
        private System.Windows.Forms.TextBox txtOnAccount;
        private System.Windows.Forms.TextBox txtGiftCertificate;
        private System.Windows.Forms.TextBox txtCoupon;
        private System.Windows.Forms.TextBox txtDebitCard;
        private System.Windows.Forms.TextBox txtTax;
        /// <summary>
        /// Tender amounts held as integers parsed by CSUtilities.RemoveFormatting. SetTotal adds
        /// every field in this group into the amount received except m_TaxAmount and
        /// m_OriginalTaxAmount.
        /// </summary>
        int m_CheckAmount;
        int m_eCheckAmount;
        int m_DiscountAmount;
        int m_CreditCardAmount;
        int m_DebitCardAmount;
        int m_OnAccountAmount;
        int m_GiftCertificateAmount;
        /// <summary>
        /// m_TaxAmount is the tax currently included in the total. m_OriginalTaxAmount keeps the
        /// constructor's value so that unchecking the adjust-tax box can restore it.
        /// </summary>
        int m_TaxAmount;
        int m_OriginalTaxAmount;
        int m_CouponAmount;

        private System.Windows.Forms.Label lblInitiationFee;
        private System.Windows.Forms.Label lblFirstPayment;
        private System.Windows.Forms.Label lblTotalDue;
        private System.Windows.Forms.Label lblAmountReceived;
        private System.Windows.Forms.Label lblChangeDue;
        private System.Windows.Forms.Label lblCash;
        private System.Windows.Forms.Label lblCheck;
        private System.Windows.Forms.Label lblCreditCard;
        private System.Windows.Forms.Label lblOnAccount;
        private System.Windows.Forms.Label lblGiftCertificate;
        private System.Windows.Forms.Label lblCoupon;
        private System.Windows.Forms.Label lblDebitCard;
        private System.Windows.Forms.Label lblTax;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Visible only once a check amount has been typed. CompleteSale copies its text to
        /// SalesTransaction.CheckNumber only when the text is non-empty.
        /// </summary>
        private System.Windows.Forms.TextBox txtCheckNumber;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Label lblAmountDue;
        private System.Windows.Forms.TextBox txtAmountDue;
        private System.Windows.Forms.Label lblSalesPerson;
        private System.Windows.Forms.ComboBox cbxSalesPerson;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Returns the total as it stands after any tax adjustment: the initiation or renewal fee,
        /// plus the first payment, plus the current tax.
        /// </summary>
        public int TotalDue
        {
            get { return m_TotalDue; }
        }
        /// <summary>
        /// Amounts already approved, or accepted without processing, in earlier CompleteSale
        /// passes. SetTotal still counts them while the matching pending fields are reset to zero,
        /// so a retried sale does not send them for approval again.
        /// </summary>
        int m_CreditCardAmountApproved;
        int m_DebitCardAmountApproved;
        int m_eCheckAmountApproved;
        /// <summary>
        /// Hidden by the constructor when the transaction carries no tax.
        /// </summary>
        private CheckBox chbxAdjustTax;
        private Label lblResponsibleMember;
        private Button btnExactCreditCard;
        private Button btnExactDebitCard;
        private Button btnExactOnAccount;
        private TextBox txteCheck;
        private Label lbleCheck;
        private Button btnExacteCheck;
        private Button btnCreditCardOffline;


        /// <summary>
        /// memberID drives the responsible-member warning, the on-account credit checks, the
        /// card-on-file lookup and the change-due dialog. InitializeComponent must run first
        /// because every later step writes to controls it creates.
        /// </summary>
        public frmPayMembership(int memberID)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Set language
            if (CSGlobals.ClubRegion == CSConstants.SPANISH)
            {
                // The initiation-fee label set here is replaced again below when the sale is a
                // renewal.
                this.Text = "Pago por membresía";
                this.labelG.Text = "Pago por membresía";
                this.lblCash.Text = "Efectivo";
                this.lblOnAccount.Text = "En cuenta";
                this.lblCreditCard.Text = "Tarjeta de crédito";
                this.lblDebitCard.Text = "Tarjeta de débito";
                this.lblCheck.Text = "Cheque";
                this.lblGiftCertificate.Text = "Certificado de regalo";
                this.lblCoupon.Text = "Cupón";
                this.lblInitiationFee.Text = "Pago inicial";
                this.lblFirstPayment.Text = "Primera cuota";
                this.lblTax.Text = "Impuesto";
                this.lblTotalDue.Text = "Total a pagar";
                this.lblAmountReceived.Text = "Monto recibido";
                this.lblChangeDue.Text = "Vuelto";
                this.btnContinue.Text = "Continuar";
                this.btnCancel.Text = "Cancelar";
            }

            // Initialization
            _MemberID = memberID;
            // Needs _MemberID, so it has to follow the assignment above.
            SetResponsibleMember();

            // The same SalesTransaction instance is read here and written back at the end of
            // CompleteSale, so the form and its caller share the amounts through it.
            SalesTransaction s = SalesTransaction.GetInstance();
            m_InitiationFee = s.InitiationFee;
            m_FirstPayment = s.FirstPayment;
            m_TaxAmount = s.TaxAmount;
            // Keeps an unadjusted copy so chbxAdjustTax_CheckedChanged can return to it.
            m_OriginalTaxAmount = m_TaxAmount;
            if (m_TaxAmount == 0)
                this.chbxAdjustTax.Visible = false;

            // Check if this is a renewal instead of a sale
            if (CSSellMembership.isRenewal)
            {
                // A renewal charges the renewal fee in place of the initiation fee, and the total
                // computed below uses the replaced value.
                m_InitiationFee = s.RenewalFee;
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    lblInitiationFee.Text = "Pago de renovación";
                }
                else
                {
                    lblInitiationFee.Text = "Renewal Fee";
                }
            }

            txtInitiationFee.Text = CSUtilities.FormatNumberToMoney(m_InitiationFee, false);
            txtFirstPayment.Text = CSUtilities.FormatNumberToMoney(m_FirstPayment, false);
            txtTax.Text = CSUtilities.FormatNumberToMoney(m_TaxAmount, false);
            // For example, a fee of 10000, a first payment of 5000 and tax of 900 give a total due
            // of 15900. The total is fixed before the customized-customer branch below, so that
            // branch changes only the display: the fee box shows "0" and the tax box shows fee
            // plus tax, while the total stays the same.
            m_TotalDue = m_InitiationFee + m_FirstPayment + m_TaxAmount;
            txtTotalDue.Text = CSUtilities.FormatNumberToMoney(m_TotalDue, true);
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_PARADISE_LAKES)
            {
                txtInitiationFee.Text = "0";
                txtTax.Text = CSUtilities.FormatNumberToMoney(m_InitiationFee + m_TaxAmount, false);
            }
            // The boxes start at "0.00", matching the amount fields, which all begin at zero.
            txtCash.Text = "0.00";
            txtCheck.Text = "0.00";
            txtCoupon.Text = "0.00";
            txtDiscount.Text = "0.00";
            txtCreditCard.Text = "0.00";
            txtDebitCard.Text = "0.00";
            txtGiftCertificate.Text = "0.00";
            txtOnAccount.Text = "0.00";
            txteCheck.Text = "0.00";
            // The check-number prompt stays hidden until the check box is typed into.
            label1.Visible = false;
            txtCheckNumber.Visible = false;
            btnContinue.Enabled = false;
            m_CreditCardAmountApproved = 0;
            m_DebitCardAmountApproved = 0;
            m_eCheckAmountApproved = 0;
            // Fills the salesperson list and reselects any salesperson already saved on the
            // transaction.
            PopulateSalesPersons();

            ///PayMembership Button Colors///
            this.btnCancel.BackColor = System.Drawing.Color.Red;
            this.btnContinue.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
            this.btnExactCreditCard.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnExactDebitCard.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnExactOnAccount.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnExacteCheck.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnCreditCardOffline.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

            // Without the invoices license, on-account payment is switched off unless the program
            // runs in demo mode.
            if (!CSGlobals.paidForInvoices && !CSGlobals.isDemo)
            {
                this.txtOnAccount.Enabled = false;
                this.btnExactOnAccount.Enabled = false;
                this.btnExactOnAccount.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
            }

            // In either branch the debit input stays enabled. With one of the three listed
            // processors in the Canadian processor region, the eCheck input is also blanked and
            // disabled.
            if (!CSGlobals.paidForCreditCards && !CSGlobals.isDemo)
            {
                this.txtDebitCard.Enabled = true;
                this.btnExactDebitCard.Enabled = true;
                this.btnExactDebitCard.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE || CSGlobals.Processor == CSConstants.PROCESSOR_TSYS
                    || CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
            {
                this.txtDebitCard.Enabled = true;
                this.btnExactDebitCard.Enabled = true;
                this.btnExactDebitCard.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

                //Disable for ECheck for OPENEDGE Canadian regions
                if (CSGlobals.ProcessorRegion == CSConstants.EFT_REGION_CANADA)
                {
                    this.btnExacteCheck.Enabled = false;
                    this.btnExacteCheck.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                    this.txteCheck.Text = string.Empty;
                    this.txteCheck.Enabled = false;
                }

            }

            //Disable for ECheck for PARAGON
            if (CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
            {
                // This processor has eCheck turned off whatever its region.
                this.txteCheck.Enabled = false;
                this.btnExacteCheck.Enabled = false;
                this.btnExacteCheck.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
            }

            // The eCheck checks only ever disable the input, so any one of them switching it off
            // keeps it off.
            if (!CSGlobals.paidForEFT && !CSGlobals.isDemo)
            {
                this.txteCheck.Enabled = false;
                this.btnExacteCheck.Enabled = false;
                this.btnExacteCheck.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
            }

            // Batters Box 
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BATTERS_BOX)
            {
                // For this customized-customer setting, check payments cannot be typed in.
                this.txtCheck.Enabled = false;
            }

            // Set Button values
            SetButtonValues();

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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPayMembership));
            this.lblInitiationFee = new System.Windows.Forms.Label();
            this.lblFirstPayment = new System.Windows.Forms.Label();
            this.lblTotalDue = new System.Windows.Forms.Label();
            this.lblAmountReceived = new System.Windows.Forms.Label();
            this.lblChangeDue = new System.Windows.Forms.Label();
            this.txtInitiationFee = new System.Windows.Forms.TextBox();
            this.txtFirstPayment = new System.Windows.Forms.TextBox();
            this.txtTotalDue = new System.Windows.Forms.TextBox();
            this.txtAmountReceived = new System.Windows.Forms.TextBox();
            this.txtChangeDue = new System.Windows.Forms.TextBox();
            this.lblCash = new System.Windows.Forms.Label();
            this.lblCheck = new System.Windows.Forms.Label();
            this.lblCreditCard = new System.Windows.Forms.Label();
            this.lblOnAccount = new System.Windows.Forms.Label();
            this.lblGiftCertificate = new System.Windows.Forms.Label();
            this.lblCoupon = new System.Windows.Forms.Label();
            this.txtCash = new System.Windows.Forms.TextBox();
            this.txtCheck = new System.Windows.Forms.TextBox();
            this.txtCreditCard = new System.Windows.Forms.TextBox();
            this.txtOnAccount = new System.Windows.Forms.TextBox();
            this.txtGiftCertificate = new System.Windows.Forms.TextBox();
            this.txtCoupon = new System.Windows.Forms.TextBox();
            this.lblDebitCard = new System.Windows.Forms.Label();
            this.txtDebitCard = new System.Windows.Forms.TextBox();
            this.lblTax = new System.Windows.Forms.Label();
            this.txtTax = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCheckNumber = new System.Windows.Forms.TextBox();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.lblAmountDue = new System.Windows.Forms.Label();
            this.txtAmountDue = new System.Windows.Forms.TextBox();
            this.lblSalesPerson = new System.Windows.Forms.Label();
            this.cbxSalesPerson = new System.Windows.Forms.ComboBox();
            this.chbxAdjustTax = new System.Windows.Forms.CheckBox();
            this.lblResponsibleMember = new System.Windows.Forms.Label();
            this.btnExactCreditCard = new System.Windows.Forms.Button();
            this.btnExactDebitCard = new System.Windows.Forms.Button();
            this.btnExactOnAccount = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnContinue = new System.Windows.Forms.Button();
            this.txteCheck = new System.Windows.Forms.TextBox();
            this.lbleCheck = new System.Windows.Forms.Label();
            this.btnExacteCheck = new System.Windows.Forms.Button();
            this.btnCreditCardOffline = new System.Windows.Forms.Button();
            this.labelG = new ElreRia.GradientLabel();
            this.SuspendLayout();
            // 
            // lblInitiationFee
            // 
            this.lblInitiationFee.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInitiationFee.Location = new System.Drawing.Point(255, 36);
            this.lblInitiationFee.Name = "lblInitiationFee";
            this.lblInitiationFee.Size = new System.Drawing.Size(100, 19);
            this.lblInitiationFee.TabIndex = 0;
            this.lblInitiationFee.Text = "Initiation Fee";
            this.lblInitiationFee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFirstPayment
            // 
            this.lblFirstPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirstPayment.Location = new System.Drawing.Point(254, 68);
            this.lblFirstPayment.Name = "lblFirstPayment";
            this.lblFirstPayment.Size = new System.Drawing.Size(103, 19);
            this.lblFirstPayment.TabIndex = 1;
            this.lblFirstPayment.Text = "First Payment";
            this.lblFirstPayment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalDue
            // 
            this.lblTotalDue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalDue.Location = new System.Drawing.Point(260, 132);
            this.lblTotalDue.Name = "lblTotalDue";
            this.lblTotalDue.Size = new System.Drawing.Size(96, 19);
            this.lblTotalDue.TabIndex = 2;
            this.lblTotalDue.Text = "Total Due";
            this.lblTotalDue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAmountReceived
            // 
            this.lblAmountReceived.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmountReceived.Location = new System.Drawing.Point(246, 156);
            this.lblAmountReceived.Name = "lblAmountReceived";
            this.lblAmountReceived.Size = new System.Drawing.Size(111, 33);
            this.lblAmountReceived.TabIndex = 3;
            this.lblAmountReceived.Text = "Amount Received";
            this.lblAmountReceived.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblChangeDue
            // 
            this.lblChangeDue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangeDue.Location = new System.Drawing.Point(260, 224);
            this.lblChangeDue.Name = "lblChangeDue";
            this.lblChangeDue.Size = new System.Drawing.Size(96, 19);
            this.lblChangeDue.TabIndex = 4;
            this.lblChangeDue.Text = "Change Due";
            this.lblChangeDue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtInitiationFee
            // 
            this.txtInitiationFee.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInitiationFee.Location = new System.Drawing.Point(371, 36);
            this.txtInitiationFee.Name = "txtInitiationFee";
            this.txtInitiationFee.ReadOnly = true;
            this.txtInitiationFee.Size = new System.Drawing.Size(71, 22);
            this.txtInitiationFee.TabIndex = 0;
            this.txtInitiationFee.TabStop = false;
            this.txtInitiationFee.Text = "0";
            this.txtInitiationFee.TextChanged += new System.EventHandler(this.txtInitiationFee_TextChanged);
            // 
            // txtFirstPayment
            // 
            this.txtFirstPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFirstPayment.Location = new System.Drawing.Point(371, 67);
            this.txtFirstPayment.Name = "txtFirstPayment";
            this.txtFirstPayment.ReadOnly = true;
            this.txtFirstPayment.Size = new System.Drawing.Size(71, 22);
            this.txtFirstPayment.TabIndex = 1;
            this.txtFirstPayment.TabStop = false;
            this.txtFirstPayment.Text = "0";
            this.txtFirstPayment.TextChanged += new System.EventHandler(this.txtFirstPayment_TextChanged);
            // 
            // txtTotalDue
            // 
            this.txtTotalDue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalDue.Location = new System.Drawing.Point(371, 129);
            this.txtTotalDue.Name = "txtTotalDue";
            this.txtTotalDue.ReadOnly = true;
            this.txtTotalDue.Size = new System.Drawing.Size(71, 22);
            this.txtTotalDue.TabIndex = 2;
            this.txtTotalDue.TabStop = false;
            this.txtTotalDue.Text = "0";
            this.txtTotalDue.TextChanged += new System.EventHandler(this.txtTotalDue_TextChanged);
            // 
            // txtAmountReceived
            // 
            this.txtAmountReceived.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAmountReceived.Location = new System.Drawing.Point(371, 160);
            this.txtAmountReceived.Name = "txtAmountReceived";
            this.txtAmountReceived.ReadOnly = true;
            this.txtAmountReceived.Size = new System.Drawing.Size(71, 22);
            this.txtAmountReceived.TabIndex = 3;
            this.txtAmountReceived.TabStop = false;
            this.txtAmountReceived.Text = "0";
            this.txtAmountReceived.TextChanged += new System.EventHandler(this.txtAmountReceived_TextChanged);
            // 
            // txtChangeDue
            // 
            this.txtChangeDue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtChangeDue.Location = new System.Drawing.Point(371, 222);
            this.txtChangeDue.Name = "txtChangeDue";
            this.txtChangeDue.ReadOnly = true;
            this.txtChangeDue.Size = new System.Drawing.Size(71, 22);
            this.txtChangeDue.TabIndex = 4;
            this.txtChangeDue.TabStop = false;
            this.txtChangeDue.Text = "0";
            this.txtChangeDue.TextChanged += new System.EventHandler(this.txtChangeDue_TextChanged);
            // 
            // lblCash
            // 
            this.lblCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCash.Location = new System.Drawing.Point(38, 32);
            this.lblCash.Name = "lblCash";
            this.lblCash.Size = new System.Drawing.Size(120, 19);
            this.lblCash.TabIndex = 7;
            this.lblCash.Text = "Cash";
            this.lblCash.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCheck
            // 
            this.lblCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCheck.Location = new System.Drawing.Point(38, 144);
            this.lblCheck.Name = "lblCheck";
            this.lblCheck.Size = new System.Drawing.Size(120, 19);
            this.lblCheck.TabIndex = 8;
            this.lblCheck.Text = "Check";
            this.lblCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCreditCard
            // 
            this.lblCreditCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreditCard.Location = new System.Drawing.Point(38, 89);
            this.lblCreditCard.Name = "lblCreditCard";
            this.lblCreditCard.Size = new System.Drawing.Size(120, 19);
            this.lblCreditCard.TabIndex = 9;
            this.lblCreditCard.Text = "Credit Card";
            this.lblCreditCard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOnAccount
            // 
            this.lblOnAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOnAccount.Location = new System.Drawing.Point(38, 61);
            this.lblOnAccount.Name = "lblOnAccount";
            this.lblOnAccount.Size = new System.Drawing.Size(120, 19);
            this.lblOnAccount.TabIndex = 10;
            this.lblOnAccount.Text = "On Account";
            this.lblOnAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGiftCertificate
            // 
            this.lblGiftCertificate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGiftCertificate.Location = new System.Drawing.Point(38, 261);
            this.lblGiftCertificate.Name = "lblGiftCertificate";
            this.lblGiftCertificate.Size = new System.Drawing.Size(120, 19);
            this.lblGiftCertificate.TabIndex = 11;
            this.lblGiftCertificate.Text = "Gift Certificate";
            this.lblGiftCertificate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCoupon
            // 
            this.lblCoupon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCoupon.Location = new System.Drawing.Point(38, 199);
            this.lblCoupon.Name = "lblCoupon";
            this.lblCoupon.Size = new System.Drawing.Size(120, 19);
            this.lblCoupon.TabIndex = 12;
            this.lblCoupon.Text = "Coupon";
            this.lblCoupon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCash
            // 
            this.txtCash.Location = new System.Drawing.Point(168, 32);
            this.txtCash.Name = "txtCash";
            this.txtCash.Size = new System.Drawing.Size(72, 20);
            this.txtCash.TabIndex = 0;
            this.txtCash.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Any_KeyDown);
            this.txtCash.LostFocus += new System.EventHandler(this.txtCash_LostFocus);
            // 
            // txtCheck
            // 
            this.txtCheck.Location = new System.Drawing.Point(168, 144);
            this.txtCheck.Name = "txtCheck";
            this.txtCheck.Size = new System.Drawing.Size(72, 20);
            this.txtCheck.TabIndex = 4;
            this.txtCheck.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Any_KeyDown);
            this.txtCheck.LostFocus += new System.EventHandler(this.txtCheck_LostFocus);
            // 
            // txtCreditCard
            // 
            this.txtCreditCard.Location = new System.Drawing.Point(168, 89);
            this.txtCreditCard.Name = "txtCreditCard";
            this.txtCreditCard.Size = new System.Drawing.Size(72, 20);
            this.txtCreditCard.TabIndex = 2;
            this.txtCreditCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Any_KeyDown);
            this.txtCreditCard.LostFocus += new System.EventHandler(this.txtCreditCard_LostFocus);
            // 
            // txtOnAccount
            // 
            this.txtOnAccount.Location = new System.Drawing.Point(168, 61);
            this.txtOnAccount.Name = "txtOnAccount";
            this.txtOnAccount.Size = new System.Drawing.Size(72, 20);
            this.txtOnAccount.TabIndex = 1;
            this.txtOnAccount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Any_KeyDown);
            this.txtOnAccount.LostFocus += new System.EventHandler(this.txtOnAccount_LostFocus);
            // 
            // txtGiftCertificate
            // 
            this.txtGiftCertificate.Location = new System.Drawing.Point(168, 261);
            this.txtGiftCertificate.Name = "txtGiftCertificate";
            this.txtGiftCertificate.Size = new System.Drawing.Size(72, 20);
            this.txtGiftCertificate.TabIndex = 5;
            this.txtGiftCertificate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Any_KeyDown);
            this.txtGiftCertificate.LostFocus += new System.EventHandler(this.txtGiftCertificate_LostFocus);
            // 
            // txtCoupon
            // 
            this.txtCoupon.Location = new System.Drawing.Point(168, 199);
            this.txtCoupon.Name = "txtCoupon";
            this.txtCoupon.Size = new System.Drawing.Size(72, 20);
            this.txtCoupon.TabIndex = 6;
            this.txtCoupon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Any_KeyDown);
            this.txtCoupon.LostFocus += new System.EventHandler(this.txtCoupon_LostFocus);
            // 
            // lblDebitCard
            // 
            this.lblDebitCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDebitCard.Location = new System.Drawing.Point(38, 118);
            this.lblDebitCard.Name = "lblDebitCard";
            this.lblDebitCard.Size = new System.Drawing.Size(120, 17);
            this.lblDebitCard.TabIndex = 13;
            this.lblDebitCard.Text = "Debit Card";
            this.lblDebitCard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDebitCard
            // 
            this.txtDebitCard.Location = new System.Drawing.Point(168, 116);
            this.txtDebitCard.Name = "txtDebitCard";
            this.txtDebitCard.Size = new System.Drawing.Size(72, 20);
            this.txtDebitCard.TabIndex = 3;
            this.txtDebitCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Any_KeyDown);
            this.txtDebitCard.LostFocus += new System.EventHandler(this.txtDebitCard_LostFocus);
            // 
            // lblTax
            // 
            this.lblTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTax.Location = new System.Drawing.Point(260, 100);
            this.lblTax.Name = "lblTax";
            this.lblTax.Size = new System.Drawing.Size(96, 19);
            this.lblTax.TabIndex = 14;
            this.lblTax.Text = "Tax";
            this.lblTax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTax
            // 
            this.txtTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTax.Location = new System.Drawing.Point(371, 98);
            this.txtTax.Name = "txtTax";
            this.txtTax.ReadOnly = true;
            this.txtTax.Size = new System.Drawing.Size(71, 22);
            this.txtTax.TabIndex = 15;
            this.txtTax.TabStop = false;
            this.txtTax.Text = "0";
            this.txtTax.TextChanged += new System.EventHandler(this.txtTax_TextChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(26, 295);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 19);
            this.label1.TabIndex = 16;
            this.label1.Text = "Check Number";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // txtCheckNumber
            // 
            this.txtCheckNumber.Location = new System.Drawing.Point(52, 317);
            this.txtCheckNumber.Name = "txtCheckNumber";
            this.txtCheckNumber.Size = new System.Drawing.Size(73, 20);
            this.txtCheckNumber.TabIndex = 8;
            // 
            // lblDiscount
            // 
            this.lblDiscount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscount.Location = new System.Drawing.Point(38, 229);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(120, 19);
            this.lblDiscount.TabIndex = 18;
            this.lblDiscount.Text = "Discount";
            this.lblDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDiscount
            // 
            this.txtDiscount.Location = new System.Drawing.Point(168, 229);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(72, 20);
            this.txtDiscount.TabIndex = 7;
            this.txtDiscount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Any_KeyDown);
            this.txtDiscount.LostFocus += new System.EventHandler(this.txtDiscount_LostFocus);
            // 
            // lblAmountDue
            // 
            this.lblAmountDue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmountDue.Location = new System.Drawing.Point(260, 195);
            this.lblAmountDue.Name = "lblAmountDue";
            this.lblAmountDue.Size = new System.Drawing.Size(103, 19);
            this.lblAmountDue.TabIndex = 19;
            this.lblAmountDue.Text = "Amount Due";
            this.lblAmountDue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAmountDue
            // 
            this.txtAmountDue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAmountDue.Location = new System.Drawing.Point(371, 191);
            this.txtAmountDue.Name = "txtAmountDue";
            this.txtAmountDue.ReadOnly = true;
            this.txtAmountDue.Size = new System.Drawing.Size(71, 22);
            this.txtAmountDue.TabIndex = 20;
            this.txtAmountDue.TabStop = false;
            this.txtAmountDue.Text = "0";
            // 
            // lblSalesPerson
            // 
            this.lblSalesPerson.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSalesPerson.Location = new System.Drawing.Point(165, 326);
            this.lblSalesPerson.Name = "lblSalesPerson";
            this.lblSalesPerson.Size = new System.Drawing.Size(204, 20);
            this.lblSalesPerson.TabIndex = 21;
            this.lblSalesPerson.Text = "Sales Person";
            this.lblSalesPerson.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxSalesPerson
            // 
            this.cbxSalesPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSalesPerson.FormattingEnabled = true;
            this.cbxSalesPerson.Location = new System.Drawing.Point(64, 354);
            this.cbxSalesPerson.Name = "cbxSalesPerson";
            this.cbxSalesPerson.Size = new System.Drawing.Size(395, 21);
            this.cbxSalesPerson.TabIndex = 22;
            this.cbxSalesPerson.SelectedIndexChanged += new System.EventHandler(this.cbxSalesPerson_SelectedIndexChanged);
            // 
            // chbxAdjustTax
            // 
            this.chbxAdjustTax.AutoSize = true;
            this.chbxAdjustTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbxAdjustTax.Location = new System.Drawing.Point(113, 390);
            this.chbxAdjustTax.Name = "chbxAdjustTax";
            this.chbxAdjustTax.Size = new System.Drawing.Size(317, 20);
            this.chbxAdjustTax.TabIndex = 23;
            this.chbxAdjustTax.Text = "Adjust tax for discount and coupon amount";
            this.chbxAdjustTax.UseVisualStyleBackColor = true;
            this.chbxAdjustTax.CheckedChanged += new System.EventHandler(this.chbxAdjustTax_CheckedChanged);
            // 
            // lblResponsibleMember
            // 
            this.lblResponsibleMember.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResponsibleMember.Location = new System.Drawing.Point(35, 466);
            this.lblResponsibleMember.Name = "lblResponsibleMember";
            this.lblResponsibleMember.Size = new System.Drawing.Size(613, 79);
            this.lblResponsibleMember.TabIndex = 24;
            this.lblResponsibleMember.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnExactCreditCard
            // 
            this.btnExactCreditCard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnExactCreditCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExactCreditCard.Location = new System.Drawing.Point(476, 4);
            this.btnExactCreditCard.Name = "btnExactCreditCard";
            this.btnExactCreditCard.Size = new System.Drawing.Size(172, 51);
            this.btnExactCreditCard.TabIndex = 25;
            this.btnExactCreditCard.Text = "EXACT CREDIT CARD";
            this.btnExactCreditCard.UseVisualStyleBackColor = false;
            this.btnExactCreditCard.Click += new System.EventHandler(this.btnExactCreditCard_Click);
            // 
            // btnExactDebitCard
            // 
            this.btnExactDebitCard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnExactDebitCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExactDebitCard.Location = new System.Drawing.Point(476, 65);
            this.btnExactDebitCard.Name = "btnExactDebitCard";
            this.btnExactDebitCard.Size = new System.Drawing.Size(169, 55);
            this.btnExactDebitCard.TabIndex = 26;
            this.btnExactDebitCard.Text = "EXACT DEBIT CARD";
            this.btnExactDebitCard.UseVisualStyleBackColor = false;
            this.btnExactDebitCard.Click += new System.EventHandler(this.btnExactDebitCard_Click);
            // 
            // btnExactOnAccount
            // 
            this.btnExactOnAccount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnExactOnAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExactOnAccount.Location = new System.Drawing.Point(476, 130);
            this.btnExactOnAccount.Name = "btnExactOnAccount";
            this.btnExactOnAccount.Size = new System.Drawing.Size(169, 55);
            this.btnExactOnAccount.TabIndex = 27;
            this.btnExactOnAccount.Text = "EXACT ON ACCOUNT";
            this.btnExactOnAccount.UseVisualStyleBackColor = false;
            this.btnExactOnAccount.Click += new System.EventHandler(this.btnExactOnAccount_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(476, 325);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(169, 58);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.Enabled = false;
            this.btnContinue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnContinue.Location = new System.Drawing.Point(476, 260);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(169, 55);
            this.btnContinue.TabIndex = 9;
            this.btnContinue.Text = "Continue";
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // txteCheck
            // 
            this.txteCheck.Location = new System.Drawing.Point(168, 171);
            this.txteCheck.Name = "txteCheck";
            this.txteCheck.Size = new System.Drawing.Size(72, 20);
            this.txteCheck.TabIndex = 28;
            this.txteCheck.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Any_KeyDown);
            this.txteCheck.LostFocus += new System.EventHandler(this.TxteCheck_LostFocus);
            // 
            // lbleCheck
            // 
            this.lbleCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbleCheck.Location = new System.Drawing.Point(38, 171);
            this.lbleCheck.Name = "lbleCheck";
            this.lbleCheck.Size = new System.Drawing.Size(120, 19);
            this.lbleCheck.TabIndex = 29;
            this.lbleCheck.Text = "eCheck (ACH)";
            this.lbleCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnExacteCheck
            // 
            this.btnExacteCheck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnExacteCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExacteCheck.Location = new System.Drawing.Point(476, 195);
            this.btnExacteCheck.Name = "btnExacteCheck";
            this.btnExacteCheck.Size = new System.Drawing.Size(169, 55);
            this.btnExacteCheck.TabIndex = 30;
            this.btnExacteCheck.Text = "EXACT eCheck (ACH)";
            this.btnExacteCheck.UseVisualStyleBackColor = false;
            this.btnExacteCheck.Click += new System.EventHandler(this.btnExacteCheck_Click);
            // 
            // btnCreditCardOffline
            // 
            this.btnCreditCardOffline.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreditCardOffline.Location = new System.Drawing.Point(476, 393);
            this.btnCreditCardOffline.Name = "btnCreditCardOffline";
            this.btnCreditCardOffline.Size = new System.Drawing.Size(169, 58);
            this.btnCreditCardOffline.TabIndex = 31;
            this.btnCreditCardOffline.Text = "Credit Card Offline";
            this.btnCreditCardOffline.UseVisualStyleBackColor = true;
            this.btnCreditCardOffline.Click += new System.EventHandler(this.btnCreditCardOffline_Click);
            // 
            // labelG
            // 
            this.labelG.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(247)))), ((int)(((byte)(82)))));
            this.labelG.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelG.DrawGradient = true;
            this.labelG.EndColor = System.Drawing.Color.Black;
            this.labelG.FlipLabel = true;
            this.labelG.FlipText = true;
            this.labelG.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelG.ForeColor = System.Drawing.Color.White;
            this.labelG.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.labelG.Location = new System.Drawing.Point(0, 0);
            this.labelG.Name = "labelG";
            this.labelG.Size = new System.Drawing.Size(24, 562);
            this.labelG.TabIndex = 0;
            this.labelG.Text = "MEMBERSHIP PAYMENT";
            this.labelG.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmPayMembership
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(670, 562);
            this.ControlBox = false;
            this.Controls.Add(this.btnCreditCardOffline);
            this.Controls.Add(this.btnExacteCheck);
            this.Controls.Add(this.txteCheck);
            this.Controls.Add(this.lbleCheck);
            this.Controls.Add(this.btnExactOnAccount);
            this.Controls.Add(this.btnExactDebitCard);
            this.Controls.Add(this.btnExactCreditCard);
            this.Controls.Add(this.lblResponsibleMember);
            this.Controls.Add(this.chbxAdjustTax);
            this.Controls.Add(this.cbxSalesPerson);
            this.Controls.Add(this.lblSalesPerson);
            this.Controls.Add(this.txtAmountDue);
            this.Controls.Add(this.lblAmountDue);
            this.Controls.Add(this.txtDiscount);
            this.Controls.Add(this.lblDiscount);
            this.Controls.Add(this.txtCheckNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTax);
            this.Controls.Add(this.txtDebitCard);
            this.Controls.Add(this.txtCoupon);
            this.Controls.Add(this.txtGiftCertificate);
            this.Controls.Add(this.txtOnAccount);
            this.Controls.Add(this.txtCreditCard);
            this.Controls.Add(this.txtCheck);
            this.Controls.Add(this.txtCash);
            this.Controls.Add(this.txtChangeDue);
            this.Controls.Add(this.txtAmountReceived);
            this.Controls.Add(this.txtTotalDue);
            this.Controls.Add(this.txtFirstPayment);
            this.Controls.Add(this.txtInitiationFee);
            this.Controls.Add(this.lblTax);
            this.Controls.Add(this.lblDebitCard);
            this.Controls.Add(this.lblCoupon);
            this.Controls.Add(this.lblGiftCertificate);
            this.Controls.Add(this.lblOnAccount);
            this.Controls.Add(this.lblCreditCard);
            this.Controls.Add(this.lblCheck);
            this.Controls.Add(this.lblCash);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.lblChangeDue);
            this.Controls.Add(this.lblAmountReceived);
            this.Controls.Add(this.lblTotalDue);
            this.Controls.Add(this.lblFirstPayment);
            this.Controls.Add(this.lblInitiationFee);
            this.Controls.Add(this.labelG);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPayMembership";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Payment for Membership";
            this.Load += new System.EventHandler(this.frmPayMembership_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Every tender box shares this handler. Key value 13 (Enter) is marked handled, focus is
        /// moved to Continue and the sale is attempted at once.
        /// </summary>
        private void Any_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                e.Handled = true;
                btnContinue.Focus();
                CompleteSale();
            }

            // Any key in the check box shows the check-number prompt. txtCheck_LostFocus hides it
            // again if the amount comes out as zero.
            if (sender.Equals(txtCheck))
            {
                label1.Visible = true;
                txtCheckNumber.Visible = true;
            }
        }

        /// <summary>
        /// A discount is accepted only from a member of the admin security group or from a user
        /// with the ApplyDiscounts permission. Anyone else sees the not-permitted message and has
        /// the box reset to "0.00".
        /// </summary>
        private void txtDiscount_LostFocus(object sender, System.EventArgs e)
        {
            if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP
                && !CSSecurityInventory.GetInstance().ApplyDiscounts)
            {
                System.Windows.Forms.MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
                txtDiscount.Text = "0.00";
            }
            else
            {
                // This is the pattern every tender box follows: fixDecimalsText normalizes the
                // text, RemoveFormatting turns it into the integer amount, and SetTotal refreshes
                // the totals.
                txtDiscount.Text = CSUtilities.fixDecimalsText(txtDiscount.Text);
                m_DiscountAmount = CSUtilities.RemoveFormatting(txtDiscount.Text);
                SetTotal();
            }
        }

        /// <summary>
        /// Continue and the Enter key both lead to CompleteSale, so they behave the same way.
        /// </summary>
        private void btnContinue_Click(object sender, System.EventArgs e)
        {
            CompleteSale();
        }
        /// <summary>
        /// Saves the transaction and any payment applied to it, to the database
        /// </summary>
        private void CompleteSale()
        {
            // CompleteSale runs in stages: validation, on-account credit checks, credit card,
            // debit card, eCheck, then the balance test. A stage that is refused returns early,
            // and amounts approved before the return stay in the approved fields, so the next call
            // continues from there. SetTotal runs first so that every test sees a current
            // m_AmountReceived.
            SetTotal();

            // Do some validation first
            if (m_OnAccountAmount > m_TotalDue)
            {
                frmCSMessageBox t = new frmCSMessageBox("The on account amount cannot be more than the amount due", 3);
                t.ShowDialog();
                txtOnAccount.Text = "0";
                m_OnAccountAmount = 0;
                SetTotal();
                return;
            }
            else if (m_CreditCardAmount > m_TotalDue)
            {
                string msg = "YOU HAVE ENTERED ";
                msg += CSUtilities.FormatNumberToMoney(m_CreditCardAmount, true);
                msg += " ON THIS CREDIT CARD AND THE TOTAL DUE IS ";
                msg += CSUtilities.FormatNumberToMoney(m_TotalDue, true);
                msg += ". ARE YOU SURE YOU WANT TO CONTINUE?";

                frmCSMessageBox t = new frmCSMessageBox(msg, 1);
                if (t.ShowDialog() != DialogResult.OK)
                {
                    txtCreditCard.Text = "0.00";
                    txtCreditCard.Focus();
                    btnContinue.Enabled = false;
                    btnContinue.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                    m_CreditCardAmount = 0;
                    SetTotal();
                    return;
                }
            }

            // The member's current balance plus this charge is tested against the credit limit.
            // For example, 3000 owed plus 2000 now is 5000, which is over a limit of 4000, so the
            // user is asked. A limit of zero or less skips the test.
            if (m_OnAccountAmount > 0)
            {
                CSBilling b = new CSBilling();
                int currentOnAccount = b.GetCurrentAmountOwed(_MemberID);
                // Negating the balance owed turns a credit balance into available funds. For
                // example, an owed value of -2500 gives 2500.
                int CurrentCreditAmount = currentOnAccount * -1;
                currentOnAccount = currentOnAccount + m_OnAccountAmount;

                int l_CreditLimit = b.GetMembersCreditLimit(_MemberID);
                if (l_CreditLimit > 0) // Then this Member has a credit Limit
                {
                    if (currentOnAccount > l_CreditLimit)
                    {
                        if (MessageBox.Show(this, "This Member has exceeded their credit limit, continue?",
                            "Over Credit Limit", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            txtOnAccount.Text = "0";
                            m_OnAccountAmount = 0;
                            SetTotal();
                            txtCash.Focus();
                            return;
                        }
                    }
                }

                // For this customized-customer setting, the on-account amount must be covered by
                // the member's existing credit. For example, 3000 against 2500 of credit is
                // refused and reset to 0.
                if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SOLMEVIA)
                {
                    if (m_OnAccountAmount > CurrentCreditAmount)
                    {
                        frmCSMessageBox t = new frmCSMessageBox("This member does not have enough funds in thier account to pay for this sale", 3);
                        t.ShowDialog();
                        txtOnAccount.Text = "0";
                        m_OnAccountAmount = 0;
                        SetTotal();
                        return;
                    }
                }
            }


            // Credit card stage. It runs whenever a pending credit amount exists, including one
            // set by the exact-amount or offline buttons.
            if (m_CreditCardAmount != 0)
            {
                // In demo mode, without the card license, or after the offline button, the amount
                // is confirmed rather than processed. Cancelling clears _DoNotProcess and returns
                // with the pending amount still in place. Accepting moves it straight into the
                // approved field.
                if ((CSGlobals.isDemo || !CSGlobals.paidForCreditCards) || _DoNotProcess)
                {
                    frmCSMessageBox t = new frmCSMessageBox("This credit card payment will not be processed, continue?", 2);
                    if (t.ShowDialog() == DialogResult.Cancel)
                    {
                        frmCSMessageBox tt = new frmCSMessageBox("Payment has not been processed", 2);
                        tt.ShowDialog();
                        _DoNotProcess = false;
                        return;
                    }
                    m_CreditCardAmountApproved = m_CreditCardAmount;
                    m_CreditCardAmount = 0;
                    txtCreditCard.Text = "0.00";
                }
                else
                {


                    // Created on every pass, but shown only in the branch for processors other
                    // than the three listed.
                    frmEnterCreditCardInfo d = new frmEnterCreditCardInfo();
                    d.CreditCardAmount = m_CreditCardAmount;
                    d.MemberID = _MemberID;
                    d.CardLabel = "Credit Card Number";
                    if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE || CSGlobals.Processor == CSConstants.PROCESSOR_TSYS
                        || CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
                    {
                        // Stores the member in a global before any CSEft call in this branch.
                        CSGlobals.CurrentMemberID = _MemberID;

                        string token = string.Empty;
                        string zip = string.Empty;
                        string expDt = string.Empty;
                        string address = string.Empty;
                        string ccNumber = string.Empty;
                        string CCName = string.Empty;
                        // Looks up the member's primary card that has a vault ID other than '0'.
                        // _MemberID is an int, so it is appended as a plain number.
                        StringBuilder searchstring = new System.Text.StringBuilder(150, 300);
                        searchstring.Append("SELECT * FROM CreditCardInfo WHERE MemberID = ");
                        searchstring.Append(_MemberID);
                        searchstring.Append(" AND PrimaryCard <> 0 AND VaultID <> '0'");

                        // Look for any card on file to prompt to use that card first
                        DataSet ds = CSUtilities.GetDataSet("creditcards", searchstring.ToString());
                        // Only the first row returned is offered to the user.
                        if (ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                            string promptmesg = "This Member Has a ";
                            promptmesg += ds.Tables[0].Rows[0]["CreditCardType"].ToString();
                            promptmesg += " [";
                            promptmesg += ds.Tables[0].Rows[0]["CreditCardNumber"].ToString();
                            promptmesg += "] ";
                            promptmesg += "Card on File , would you like to use this card?";

                            DialogResult dg = DialogResult.No;
                            frmCSMessageBox promptmesgBox = new frmCSMessageBox(promptmesg, 1);
                            dg = promptmesgBox.ShowDialog();
                            // Accepting fills in the token and the stored card details. Declining
                            // leaves every one of them empty, so approval is requested with an
                            // empty token.
                            if (dg == DialogResult.OK || dg == DialogResult.Yes)
                            {
                                SalesTransaction.GetInstance().UsingCreditCardOnFile = true;

                                token = ds.Tables[0].Rows[0]["VaultID"].ToString();
                                zip = ds.Tables[0].Rows[0]["ZipCode"].ToString();
                                expDt = ds.Tables[0].Rows[0]["ExpirationDate"].ToString();
                                address = ds.Tables[0].Rows[0]["Address"].ToString();
                                ccNumber = ds.Tables[0].Rows[0]["CreditCardNumber"].ToString();
                                CCName = ds.Tables[0].Rows[0]["NameOnCard"].ToString();
                            }

                        }


                        // If using credit card on file, normal approval prompt will not be
                        // used here, because processing credit card payment is automatic

                        CSEft o = new CSEft();

                        // If expdt is come back from mysql in the 20081201 format, convert it to mmyy
                        try
                        {
                            if (expDt != null && expDt.Length == 8)
                            {
                                // A date of eight characters is rebuilt from two two-character
                                // slices. For example, "20081201" becomes "1208". Any other length
                                // is passed on unchanged.
                                expDt = expDt.Substring(4, 2) + expDt.Substring(2, 2);
                            }
                        }
                        catch (Exception)
                        { }

                        // The card fields passed to CSEft come from the stored card when one was
                        // accepted, and are empty strings otherwise.
                        o.ExpirationDate = expDt;
                        o.Address = address;
                        o.ZipCode = zip;
                        o.CreditCardNumber = ccNumber;
                        o.CardHolderName = CCName;
                        o.CreditCardAmount = CSUtilities.FormatNumberToMoney(m_CreditCardAmount, false);

                        // If approval fails, the pending credit amount is cleared, the processor's
                        // message is shown and the method returns. Earlier approvals are kept.
                        if (!o.GetApprovalCreditCard(0, token))
                        {
                            txtCreditCard.Text = "0.00";
                            txtCreditCard.Focus();
                            m_CreditCardAmount = 0;
                            SetTotal();

                            frmCSMessageBox tt = new frmCSMessageBox(o.ResultMessage, 3);
                            tt.ShowDialog();
                            return;
                        }

                        // Partial approval. For example, 15900 requested and 10000 approved asks
                        // whether to keep the 10000. Declining voids the charge and returns
                        // without adding anything to the approved field.
                        if (o.ApprovedAmount < m_CreditCardAmount)
                        {
                            string msg = "This card was approved for ";
                            msg += CSUtilities.FormatNumberToMoney(o.ApprovedAmount, true);
                            msg += "\nof the ";
                            msg += CSUtilities.FormatNumberToMoney(m_CreditCardAmount, true);
                            msg += " that was requested.\nwould you like to continue using this amount?";
                            DialogResult dg2 = DialogResult.Cancel;
                            frmCSMessageBox tt = new frmCSMessageBox(msg, 1);
                            dg2 = tt.ShowDialog();
                            if (dg2 != DialogResult.OK && dg2 != DialogResult.Yes)
                            {
                                m_CreditCardAmount = 0;
                                CSEft v = new CSEft();
                                v.DoVoid = true;
                                // The void is a refund call with DoVoid set, using the original
                                // transaction number, the approved amount as currency text and the
                                // token from the approval.
                                if (v.GetRefundCreditCard(o.TransactionNumber, CSUtilities.FormatCurrency(o.ApprovedAmount.ToString()), o.Token, ""))
                                {
                                    frmCSMessageBox t3 = new frmCSMessageBox("This card has been voided", 3);
                                    t3.ShowDialog();
                                    SetTotal();
                                    return;
                                }

                                // Void failed   -  tell them to do a manual void
                                frmCSMessageBox t2 = new frmCSMessageBox("There was an error trying to void this card, you must proces this void manually", 3);
                                t2.ShowDialog();
                                SetTotal();
                                return;
                            }
                        }
                        // Adds to rather than replaces the approved total, so several card passes
                        // add up. For example, 10000 from an earlier pass plus 5900 now gives
                        // 15900.
                        m_CreditCardAmountApproved += o.ApprovedAmount;
                        m_CreditCardAmount = 0;
                        txtCreditCard.Text = "0.00";
                        SetTotal();

                        frmCSMessageBox t1 = new frmCSMessageBox(o.ResultMessage, 3);
                        t1.ShowDialog();

                        // The approval details are stored on the shared transaction for the
                        // records saved after the dialog closes.
                        SalesTransaction.GetInstance().EftStatus = CSConstants.EFT_STATUS_COMPLETE;
                        SalesTransaction.GetInstance().EftApproved = true;
                        SalesTransaction.GetInstance().EftTransactionNumber = o.TransactionNumber;
                        SalesTransaction.GetInstance().EftTransactionsID = o.EftID;
                        SalesTransaction.GetInstance().EftApprovalNumber = o.ApprovalNumber;
                        SalesTransaction.GetInstance().MemberID = _MemberID;
                        SalesTransaction.GetInstance().TableToLinkTo = 7; //Members Table
                        SalesTransaction.GetInstance().EftTableToLinkTo = 7; //Members Table
                        SalesTransaction.GetInstance().EftLinkedID = o.LinkedTableID;

                    }
                    else
                        if (d.ShowDialog() == DialogResult.Cancel)
                        {
                            // Cancelling the card-entry dialog clears the pending credit amount
                            // and disables Continue before returning.
                            txtCreditCard.Text = "0.00";
                            txtCreditCard.Focus();
                            btnContinue.Enabled = false;
                            btnContinue.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                            m_CreditCardAmount = 0;
                            SetTotal();
                            return;
                        }
                        else
                        {
                            // When the card-entry dialog ends any other way, the full requested
                            // amount counts as approved.
                            m_CreditCardAmountApproved = m_CreditCardAmount;
                            m_CreditCardAmount = 0;
                        }

                }
            }


            // Debit card stage. It mirrors the credit stage but has no card-on-file lookup and no
            // partial-approval prompt.
            if (m_DebitCardAmount != 0)
            {
                // Demo mode or no card license: the debit amount is confirmed rather than
                // processed. Cancelling returns with the pending amount still in place.
                if (CSGlobals.isDemo || !CSGlobals.paidForCreditCards)
                {
                    frmCSMessageBox t = new frmCSMessageBox("This debit card will not be processed, continue?", 2);
                    if (t.ShowDialog() == DialogResult.Cancel)
                    {
                        frmCSMessageBox tt = new frmCSMessageBox("Payment has not been processed", 3);
                        tt.ShowDialog();
                        return;
                    }
                    m_DebitCardAmountApproved = m_DebitCardAmount;
                    m_DebitCardAmount = 0;
                    txtDebitCard.Text = "0.00";
                }
                else
                {
                    if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE || CSGlobals.Processor == CSConstants.PROCESSOR_TSYS
                        || CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
                    {
                        CSGlobals.CurrentMemberID = _MemberID;

                        string token = string.Empty;

                        CSEft o = new CSEft();
                        o.DebitCardAmount = CSUtilities.FormatNumberToMoney(m_DebitCardAmount, false);

                        // Debit approval is always requested with an empty token. On failure, the
                        // pending amount is cleared and the method returns.
                        if (!o.GetApprovalDebitCard(0, token))
                        {
                            txtDebitCard.Text = "0.00";
                            txtDebitCard.Focus();
                            m_DebitCardAmount = 0;
                            SetTotal();

                            frmCSMessageBox tt = new frmCSMessageBox(o.ResultMessage, 3);
                            tt.ShowDialog();
                            return;
                        }

                        // Adds to the approved debit total, in the same way as the credit path.
                        m_DebitCardAmountApproved += o.ApprovedAmount;
                        m_DebitCardAmount = 0;
                        txtDebitCard.Text = "0.00";
                        SetTotal();

                        frmCSMessageBox t1 = new frmCSMessageBox(o.ResultMessage, 3);
                        t1.ShowDialog();

                        SalesTransaction.GetInstance().EftStatus = CSConstants.EFT_STATUS_COMPLETE;
                        SalesTransaction.GetInstance().EftApproved = true;
                        SalesTransaction.GetInstance().EftTransactionNumber = o.TransactionNumber;
                        SalesTransaction.GetInstance().EftTransactionsID = o.EftID;
                        SalesTransaction.GetInstance().EftApprovalNumber = o.ApprovalNumber;
                        SalesTransaction.GetInstance().MemberID = _MemberID;
                        SalesTransaction.GetInstance().TableToLinkTo = 7; //Members Table
                        SalesTransaction.GetInstance().EftTableToLinkTo = 7; //Members Table
                        SalesTransaction.GetInstance().EftLinkedID = o.LinkedTableID;

                        // Pinpad settings that store cashback amounts
                        if (o.CashBackAmount > 0)
                        {
                            // Cash back reported by the processor is kept here and later added to
                            // the change due. For example, no change plus 2000 of cash back shows
                            // the change dialog with 2000.
                            m_CashBack = o.CashBackAmount;
                            SalesTransaction.GetInstance().CashBackAmount = m_CashBack;
                        }
                    }
                    else
                    {
                        // Without a debit-capable processor, the user may still accept the amount
                        // unprocessed. Declining clears the pending amount and returns.
                        frmCSMessageBox t = new frmCSMessageBox("You Do Not Have a Payment Processor That Processes Debit Cards\nDo You Still Want To Continue?", 1);
                        DialogResult dg = t.ShowDialog();
                        if (dg != DialogResult.OK && dg != DialogResult.Yes)
                        {
                            m_DebitCardAmount = 0;
                            return;
                        }
                        m_DebitCardAmountApproved = m_DebitCardAmount;
                        m_DebitCardAmount = 0;
                        txtDebitCard.Text = "0.00";
                    }
                }
            }

            // eCheck stage. It runs only with the card license or in demo mode, and in demo mode
            // it only asks for confirmation.
            if (m_eCheckAmount != 0 && (CSGlobals.paidForCreditCards || CSGlobals.isDemo))
            {
                if (CSGlobals.isDemo || !CSGlobals.paidForCreditCards)
                {
                    frmCSMessageBox t = new frmCSMessageBox("This eCheck will not be processed, continue?", 2);
                    if (t.ShowDialog() == DialogResult.Cancel)
                    {
                        frmCSMessageBox tt = new frmCSMessageBox("Payment has not been processed", 3);
                        tt.ShowDialog();
                        return;
                    }
                }
                else
                {
                    // Whatever amount the eCheck dialog reports as approved, possibly 0, is added,
                    // and the pending eCheck amount is cleared in every case. For example, 5000
                    // requested and 0 approved leaves 5000 outstanding for the balance test below.
                    frmEcheckPayment d = new frmEcheckPayment();
                    d.MemberID = _MemberID;
                    d.EcheckAmount = m_eCheckAmount;
                    d.IsReturn = false;
                    d.ShowDialog();

                    m_eCheckAmountApproved += d.ApprovedAmount;
                    m_eCheckAmount = 0;
                    txteCheck.Text = "0.00";
                    SetTotal();

                }
            }


            // The balance is still short. For example, a total of 15900 with 10000 received
            // reports 5900 remaining and relabels the exact-amount buttons with that figure. The
            // dialog stays open.
            if (m_AmountReceived < m_TotalDue)
            {
                string msg = "There are still " + CSUtilities.FormatNumberToMoney((m_TotalDue - m_AmountReceived), true) + " remaining to be paid";
                frmCSMessageBox t = new frmCSMessageBox(msg, 3);
                t.ShowDialog();
                string pd = CSUtilities.FormatNumberToMoney((m_TotalDue - m_AmountReceived), true);
                this.btnExactCreditCard.Text = "Pay  " + pd + " With Credit Card";
                this.btnExactDebitCard.Text = "Pay  " + pd + " With Debit Card";
                this.btnExactOnAccount.Text = "Put  " + pd + " on Members Account";
                this.btnExacteCheck.Text = "Pay " + pd + "With eCheck";
            }
            else
            {

                // We are finished with the payment and are ready to save the records.
                // Check if there is any change due
                int l_OnAccountAmount = 0;
                // Fully paid. The transaction and detail IDs are kept because the on-account
                // branch below changes them for a while.
                SalesTransaction l_SalesTransaction = SalesTransaction.GetInstance();
                int l_TransactionID = l_SalesTransaction.TransactionID;
                int l_TransactionDetailsID = l_SalesTransaction.TransactionDetailsID;
                bool open_drawer = true;
                // The flag passed to the drawer helpers is false when any cash or check amount was
                // taken, and true otherwise.
                if (m_CashAmount != 0 || m_CheckAmount != 0)
                    open_drawer = false;

                // Open cash drawer BEFORE the popup showing Change due
                if (CSGlobals.CashDrawer == CSConstants.CASH_DRAWER_ELECTRONIC)
                {
                    // The drawer is opened before the change-due dialog, as the comment above
                    // requires.
                    CSOpenElectronicCashDrawer oecd = new CSOpenElectronicCashDrawer();
                    oecd.OpenCashDrawer(open_drawer);
                }
                else if (CSGlobals.CashDrawer == CSConstants.CASH_DRAWER_MECHANICAL_WITH_PRINTER)
                {
                    try
                    {
                        // A mechanical drawer is driven through the receipt printer only when
                        // OpenDrawerCode is not "0". Exceptions are swallowed, so a drawer failure
                        // does not stop the sale from being saved.
                        if (CSGlobals.OpenDrawerCode.CompareTo("0") != 0)
                        {
                            RawPrinterHelper.InitPrinter(CSGlobals.ReceiptPrinter);
                            RawPrinterHelper.OpenCashDrawer1(open_drawer);
                            RawPrinterHelper.ClosePrinter();
                        }
                    }
                    catch (Exception)
                    { }
                }

                // For example, 16900 received on a total of 15900 gives change of 1000, and 2000
                // of cash back raises it to 3000.
                m_ChangeDue += m_CashBack;

                if (m_ChangeDue != 0)
                {
                    // The change dialog may credit part of the change to the member's account.
                    // That part is taken off the change and posted as a payment, with a receipt
                    // line.
                    frmChangeDue d = new frmChangeDue(m_ChangeDue, _MemberID);
                    d.ShowDialog();
                    l_OnAccountAmount = d.AmountCredited;
                    if (l_OnAccountAmount > 0)
                    {
                        m_ChangeDue -= l_OnAccountAmount;
                        // The responsible member, not necessarily this member, is added to the
                        // accounting screen's list.
                        CSGlobals.AccountingScreen.AddToList(CSUtilities.GetResponsibleMemberID(_MemberID));
                        // Make the on-account entries
                        l_SalesTransaction.TransactionID = l_TransactionID;
                        // The on-account payment is written with a detail ID of 0. The saved
                        // detail ID is put back a few lines below.
                        l_SalesTransaction.TransactionDetailsID = 0;
                        CSBilling l_Billing = new CSBilling();
                        l_Billing.AcceptPayment(_MemberID, d.AmountCredited);
                        CSReceipt l_Receipt = new CSReceipt();
                        l_Receipt.MemberID = _MemberID;
                        l_Receipt.TransactionID = l_TransactionID;
                        l_Receipt.LineType = 4;
                        l_Receipt.Description = "On Account Payment Received";
                        l_Receipt.Amount = d.AmountCredited;
                        l_Receipt.Quantity = 1;
                        l_Receipt.TotalAmount = d.AmountCredited;
                        l_Receipt.InsertIntoReceiptsTable();

                        // Zero out all payments except the last cash and/or check payment
                        // in the sales transaction class and add to the transaction

                        l_SalesTransaction.TransactionID = l_TransactionID;
                        l_SalesTransaction.TransactionDetailsID = l_TransactionDetailsID;
                        l_SalesTransaction.CashAmount = 0;
                        l_SalesTransaction.CheckAmount = 0;
                        l_SalesTransaction.CreditCardAmount = 0;
                        l_SalesTransaction.GiftCertificateAmount = 0;
                        l_SalesTransaction.CouponAmount = 0;
                        l_SalesTransaction.DebitCardAmount = 0;
                    }
                }

                // Only approved card and eCheck amounts are written back, because each approval
                // path has already cleared its pending field. Cash, check, on-account, gift
                // certificate, coupon and discount go back as typed.
                l_SalesTransaction.AchAmount = m_eCheckAmountApproved;
                l_SalesTransaction.CashAmount = m_CashAmount;
                l_SalesTransaction.CheckAmount = m_CheckAmount;
                l_SalesTransaction.CreditCardAmount = m_CreditCardAmountApproved;
                l_SalesTransaction.DebitCardAmount = m_DebitCardAmountApproved;
                l_SalesTransaction.OnAccountAmount = m_OnAccountAmount;
                l_SalesTransaction.GiftCertificateAmount = m_GiftCertificateAmount;
                l_SalesTransaction.CouponAmount = m_CouponAmount;
                l_SalesTransaction.DiscountAmount = m_DiscountAmount;
                if (txtCheckNumber.Text != null && txtCheckNumber.Text.Length > 0)
                    l_SalesTransaction.CheckNumber = txtCheckNumber.Text;

                // Setting DialogResult before Dispose tells the caller the payment is complete,
                // and the caller then reads the amounts from SalesTransaction.
                this.DialogResult = DialogResult.OK;
                this.Dispose();
            }

        }

        /// <summary>
        /// Cash never needs approval, so it goes straight into the amount received.
        /// </summary>
        private void txtCash_LostFocus(object sender, System.EventArgs e)
        {
            txtCash.Text = CSUtilities.fixDecimalsText(txtCash.Text);
            m_CashAmount = CSUtilities.RemoveFormatting(txtCash.Text);
            SetTotal();
        }

        /// <summary>
        /// The check-number prompt follows the parsed amount: shown above zero, hidden at zero or
        /// below.
        /// </summary>
        private void txtCheck_LostFocus(object sender, System.EventArgs e)
        {
            txtCheck.Text = CSUtilities.fixDecimalsText(txtCheck.Text);
            m_CheckAmount = CSUtilities.RemoveFormatting(txtCheck.Text);
            SetTotal();
            if (m_CheckAmount > 0)
            {
                label1.Visible = true;
                txtCheckNumber.Visible = true;
            }
            else
            {
                label1.Visible = false;
                txtCheckNumber.Visible = false;
            }
        }

        /// <summary>
        /// A zero amount leaves the totals untouched. Any other value, including one above the
        /// total, is added to the amount received and checked later in CompleteSale.
        /// </summary>
        private void txtCreditCard_LostFocus(object sender, System.EventArgs e)
        {
            txtCreditCard.Text = CSUtilities.fixDecimalsText(txtCreditCard.Text);
            m_CreditCardAmount = CSUtilities.RemoveFormatting(txtCreditCard.Text);
            if (m_CreditCardAmount == 0)
            {
            }
            else
                SetTotal();
        }

        /// <summary>
        /// The on-account amount counts toward the total straight away. The limit and credit checks
        /// wait for CompleteSale.
        /// </summary>
        private void txtOnAccount_LostFocus(object sender, System.EventArgs e)
        {
            txtOnAccount.Text = CSUtilities.fixDecimalsText(txtOnAccount.Text);
            m_OnAccountAmount = CSUtilities.RemoveFormatting(txtOnAccount.Text);
            SetTotal();
        }

        /// <summary>
        /// Gift certificates are added to the amount received with no further checks.
        /// </summary>
        private void txtGiftCertificate_LostFocus(object sender, System.EventArgs e)
        {
            txtGiftCertificate.Text = CSUtilities.fixDecimalsText(txtGiftCertificate.Text);
            m_GiftCertificateAmount = CSUtilities.RemoveFormatting(txtGiftCertificate.Text);
            SetTotal();
        }

        /// <summary>
        /// The coupon amount also feeds the taxable base when the adjust-tax box is checked later.
        /// </summary>
        private void txtCoupon_LostFocus(object sender, System.EventArgs e)
        {
            txtCoupon.Text = CSUtilities.fixDecimalsText(txtCoupon.Text);
            m_CouponAmount = CSUtilities.RemoveFormatting(txtCoupon.Text);
            SetTotal();
        }
        /// <summary>
        /// A zero amount skips SetTotal, in the same way as the card boxes.
        /// </summary>
        private void TxteCheck_LostFocus(object sender, System.EventArgs e)
        {
            txteCheck.Text = CSUtilities.fixDecimalsText(txteCheck.Text);
            m_eCheckAmount = CSUtilities.RemoveFormatting(txteCheck.Text);
            if (m_eCheckAmount == 0)
            {
            }
            else
                SetTotal();
        }
        /// <summary>
        /// Recomputes the amount received from the pending amounts plus the amounts already
        /// approved, and sets the state of Continue from the result. Every tender handler and every
        /// CompleteSale stage relies on it.
        /// </summary>
        private void SetTotal()
        {
            m_AmountReceived = m_CashAmount + m_CheckAmount + m_CreditCardAmount
                + m_OnAccountAmount + m_GiftCertificateAmount + m_CouponAmount + m_DebitCardAmount
                + m_DiscountAmount + m_eCheckAmount;

            // Approved amounts are added separately because their pending fields have been reset
            // to zero after approval.
            m_AmountReceived += m_eCheckAmountApproved + m_DebitCardAmountApproved + m_CreditCardAmountApproved;

            txtAmountReceived.Text = CSUtilities.FormatNumberToMoney(m_AmountReceived, false);
            // For example, a total of 15900 with 10000 in cash and 6900 by credit card gives 16900
            // received, change of 1000 and an amount due of 0.00, and Continue becomes enabled and
            // green.
            if (m_AmountReceived >= m_TotalDue)
            {
                btnContinue.Enabled = true;
                btnContinue.BackColor = System.Drawing.Color.Green;
                m_ChangeDue = m_AmountReceived - m_TotalDue;
                txtChangeDue.Text = CSUtilities.FormatNumberToMoney(m_ChangeDue, true);
                txtAmountDue.Text = "0.00";
                btnContinue.Focus();
            }
            else
            {
                // While the total is short, Continue stays disabled and the exact-amount buttons
                // are relabelled with the new balance.
                btnContinue.Enabled = false;
                btnContinue.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                txtAmountDue.Text = CSUtilities.FormatNumberToMoney(m_TotalDue - m_AmountReceived, true);
                // Reset Button values
                SetButtonValues();
            }
        }



        private void txtDebitCard_LostFocus(object sender, System.EventArgs e)
        {
            txtDebitCard.Text = CSUtilities.fixDecimalsText(txtDebitCard.Text);
            m_DebitCardAmount = CSUtilities.RemoveFormatting(txtDebitCard.Text);
            if (m_DebitCardAmount == 0)
            {
            }
            else
                SetTotal();
        }

        private void txtTax_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void txtFirstPayment_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void txtInitiationFee_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void txtChangeDue_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void txtAmountReceived_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void txtTotalDue_TextChanged(object sender, System.EventArgs e)
        {

        }


        /// <summary>
        /// A combo-box item holding one employee row. The combo box shows each item through
        /// ToString, as first name, last name and employee number.
        /// </summary>
        struct SalesPerson
        {
            public string firstName;
            public string lastName;
            public string employeeNumber;
            public int employeeID;

            public override string ToString()
            {
                return firstName + " " + lastName + " " + employeeNumber;
            }
        }

        /// <summary>
        /// Loads employees with an EmployeeGroupID below 7 that are not deleted, sorted by name. If
        /// the query returns no data set, a single placeholder item with ID 0 is added and left
        /// unselected.
        /// </summary>
        private void PopulateSalesPersons()
        {
            DataSet ds = CSUtilities.GetDataSet("sales persons", "Select * from Employee Where EmployeeGroupID < 7 and deleted = 0 order by FirstName,LastName");
            int l_SavedSalesPersonID = SalesTransaction.GetInstance().SalesPersonID;

            if (ds != null)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    SalesPerson l_aSalesPerson;
                    l_aSalesPerson = new SalesPerson();
                    l_aSalesPerson.firstName = ds.Tables[0].Rows[i]["FirstName"].ToString();
                    l_aSalesPerson.lastName = ds.Tables[0].Rows[i]["LastName"].ToString();
                    l_aSalesPerson.employeeNumber = ds.Tables[0].Rows[i]["EmployeeNumber"].ToString();
                    l_aSalesPerson.employeeID = (int)ds.Tables[0].Rows[i]["EmployeeID"];
                    this.cbxSalesPerson.Items.Add(l_aSalesPerson);

                    // Set for the saved value if there is one
                    if (l_aSalesPerson.employeeID == l_SavedSalesPersonID)
                        this.cbxSalesPerson.SelectedIndex = i;
                }
            }
            else
            {
                SalesPerson l_aSalesPerson;
                l_aSalesPerson = new SalesPerson();
                l_aSalesPerson.firstName = "NONE";
                l_aSalesPerson.lastName = "FOUND";
                l_aSalesPerson.employeeNumber = "99999";
                l_aSalesPerson.employeeID = 0;
                this.cbxSalesPerson.Items.Add(l_aSalesPerson);
            }
        }

        /// <summary>
        /// Every change of selection writes the chosen employee's ID into the shared transaction.
        /// </summary>
        private void cbxSalesPerson_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SalesPerson l_aSalesPerson = (SalesPerson)this.cbxSalesPerson.SelectedItem;
            SalesTransaction.GetInstance().SalesPersonID = l_aSalesPerson.employeeID;
        }

        /// <summary>
        /// When employee sign-in is turned on, a sales clerk must log in before paying. If the
        /// login is not OK, the form's result becomes Cancel and the form is hidden.
        /// </summary>
        private void frmPayMembership_Load(object sender, System.EventArgs e)
        {
            if (CSGlobals.EmployeeSignIn > 0)
            {
                // Show CSGlobals.CurrentUser Login Screen
                frmSalesClerkLogin l_ScreenLogin = new frmSalesClerkLogin(CSConstants.RECORD_TYPE_EMPLOYEE);
                if (l_ScreenLogin.ShowDialog() != DialogResult.OK)
                {
                    DialogResult = DialogResult.Cancel;
                    this.Hide();
                }
            }
        }
        /// <summary>
        /// The designer gives btnCancel DialogResult.Cancel, so clicking it closes the modal form
        /// with Cancel even though this handler is empty.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {

        }


        /// <summary>
        /// Checking the box recomputes tax on the fee plus the first payment, less discount and
        /// coupon. For example, 10000 + 5000 - 1000 - 500 gives a taxable 13500. Unchecking brings
        /// back the constructor's tax. Either way, the total and the amount due are rebuilt.
        /// </summary>
        private void chbxAdjustTax_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chbxAdjustTax.Checked)
            {
                int l_TursoilTaxable = m_InitiationFee + m_FirstPayment - m_DiscountAmount - m_CouponAmount;
                // CalculateTaxOnSale stores its result on the shared transaction, and the next
                // line reads it back from there.
                SalesTransaction.GetInstance().CalculateTaxOnSale(l_TursoilTaxable, SalesTransaction.GetInstance().TaxRateID);
                m_TaxAmount = SalesTransaction.GetInstance().TaxAmount;
            }
            else
            {
                m_TaxAmount = m_OriginalTaxAmount;
            }

            txtTax.Text = CSUtilities.FormatNumberToMoney(m_TaxAmount, false);
            // Recalculate totals
            m_TotalDue = m_InitiationFee + m_FirstPayment + m_TaxAmount;
            txtTotalDue.Text = CSUtilities.FormatNumberToMoney(m_TotalDue, true);
            SetTotal();
        }

        /// <summary>
        /// Shows a warning when the member's on-account charges go to a different responsible
        /// member. Member 0 and the walk-in member are skipped, and the label stays empty when no
        /// such row exists.
        /// </summary>
        private void SetResponsibleMember()
        {
            if (_MemberID == 0 || _MemberID == CSGlobals.WalkinMemberID)
                return;

            StringBuilder str = new StringBuilder();
            str.Append("Select MemberID, ResponsibleMemberID from MemberDetails Where MemberID = ");
            str.Append(_MemberID);
            str.Append(" AND ResponsibleMemberID <> ");
            str.Append(_MemberID);

            DataSet ds = CSUtilities.GetDataSet("responsible member", str.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                lblResponsibleMember.Text = "WARNING: -- ";
                lblResponsibleMember.Text += CSUtilities.GetMembersName(_MemberID);
                lblResponsibleMember.Text += "-- HAS A RESPONSIBLE MEMBER IN WHICH ANY AMOUNT ON ACCOUNT WILL BE CHARGED TO --";
                // The warning names this member first and then the responsible member taken from
                // the first row returned.
                lblResponsibleMember.Text += CSUtilities.GetMembersName((int)ds.Tables[0].Rows[0]["ResponsibleMemberID"]);
            }
        }

        /// <summary>
        /// Charges the remaining balance to the card. For example, a total of 15900 with 10000
        /// received charges 5900. A balance of exactly zero does nothing.
        /// </summary>
        private void btnExactCreditCard_Click(object sender, EventArgs e)
        {
            this.m_CreditCardAmount = m_TotalDue - m_AmountReceived;
            if (m_CreditCardAmount == 0)
                return;
            CompleteSale();
        }

        /// <summary>
        /// Same as the credit button, but for the debit stage.
        /// </summary>
        private void btnExactDebitCard_Click(object sender, EventArgs e)
        {
            this.m_DebitCardAmount = m_TotalDue - m_AmountReceived;
            if (m_DebitCardAmount == 0)
                return;
            CompleteSale();
        }

        /// <summary>
        /// Puts the remaining balance on account. CompleteSale then applies the credit-limit checks
        /// to it.
        /// </summary>
        private void btnExactOnAccount_Click(object sender, EventArgs e)
        {
            this.m_OnAccountAmount = m_TotalDue - m_AmountReceived;
            if (m_OnAccountAmount == 0)
                return;
            CompleteSale();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends the remaining balance through the eCheck stage.
        /// </summary>
        private void btnExacteCheck_Click(object sender, EventArgs e)
        {
            this.m_eCheckAmount = m_TotalDue - m_AmountReceived;
            if (m_eCheckAmount == 0)
                return;
            CompleteSale();
        }

        /// <summary>
        /// Takes the remaining balance as a credit amount recorded without processing.
        /// _DoNotProcess sends CompleteSale down the confirm-only branch. There is no zero check
        /// here.
        /// </summary>
        private void btnCreditCardOffline_Click(object sender, EventArgs e)
        {
            this.m_CreditCardAmount = m_TotalDue - m_AmountReceived;
            _DoNotProcess = true;
            CompleteSale();
        }
        /// <summary>
        /// Labels the exact-amount buttons with the balance still due. The constructor calls it
        /// when nothing has yet been received, so the labels then show the full total.
        /// </summary>
        private void SetButtonValues()
        {
            int bal = 0;
            bal = m_TotalDue - m_AmountReceived;


            btnExactCreditCard.Text = "Pay " + CSUtilities.FormatNumberToMoney(bal, true) + " using credit card";
            btnExactDebitCard.Text = "Pay " + CSUtilities.FormatNumberToMoney(bal, true) + " using debit card";
            btnExacteCheck.Text = "Pay " + CSUtilities.FormatNumberToMoney(bal, true) + " using a bank account";
            btnExactOnAccount.Text = "Put " + CSUtilities.FormatNumberToMoney(bal, true) + " on member's account";
        }

        /// <summary>
        /// Set by the offline button and cleared only when the user cancels the unprocessed-card
        /// prompt.
        /// </summary>
        bool _DoNotProcess = false;

        int m_FirstPayment = 0;
        int m_InitiationFee = 0;
        int m_TotalDue = 0;
        /// <summary>
        /// Set by SetTotal to received minus total, raised by cash back and lowered by any part
        /// credited to the member's account at the end of CompleteSale.
        /// </summary>
        int m_ChangeDue = 0;
        int m_AmountReceived = 0;
        /// <summary>
        /// Cash tendered. Both the drawer flag and the write-back use it.
        /// </summary>
        int m_CashAmount = 0;
        int m_CashBack = 0;
        int _MemberID;
    }
}
