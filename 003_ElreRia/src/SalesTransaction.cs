/*
 * Keeps the state of one point-of-sale transaction in a single shared SalesTransaction object and
 * writes it to the database as SQL text built by string concatenation and run through CSUtilities.
 * A caller gets the object with GetInstance, clears it with Init, fills IDs, amounts and payment
 * fields through the properties, then calls the posting methods, or PostMembershipSale for a
 * membership. PostToLedger writes the GeneralLedger row and, when no transaction ID is set yet,
 * creates one. The later steps (sales, transaction details, payments, receivables, invoices) key
 * their rows on those two IDs, so the ledger is posted first. The tax helpers set TaxAmount from
 * rates read from MembershipPlan and TaxRates. PostPaymentMethods splits the amount to post across
 * the tendered methods, writes receipt lines through the shared CSReceipt, and works out change
 * due and cash back.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Threading;

namespace ElreRia
{	
	public class SalesTransaction
	{
        /// <summary>
        /// Receipt writer shared by every payment line. PostPaymentMethods sets its fields and
        /// calls InsertIntoReceiptsTable once per line, so each line gets whatever values are set
        /// at that moment.
        /// </summary>
        private CSReceipt _Receipt;
        /// <summary>
        /// Date and time integers from CSUtilities. They are stamped when the instance is created
        /// and stamped again in PostToTransactionDetails. Init does not reset them.
        /// </summary>
        private int m_DateOfTransaction;
        private int m_TimeOfTransaction;
        private int m_SalesPersonID;
        private int m_MemberID;
        private int m_TypeOfSale;
        private int m_IdOfSale;
        private int _RecurringPayment;
        private string _RecurringFrequency;
        private int _TaxRateID;
        private string m_ItemDescription;
        private string m_TaxDescription;
        /// <summary>
        /// All money fields in this class are plain ints. Every calculation below uses integer
        /// arithmetic, apart from the rounding in the tax helpers.
        /// </summary>
        private int m_AmountOwed;
        private int m_AmountToPost;
        /// <summary>
        /// Quantity times AmountToPost. It is recomputed in PostToLedger and PostToSalesTable just
        /// before each use.
        /// </summary>
        private int m_TotalAmount;
        /// <summary>
        /// Set by PostMembershipSale and written as the ExpirationDate of the new Memberships row.
        /// Init does not reset it.
        /// </summary>
        private int m_ExpirationDateInt;
        private bool m_IsPosted;
        private int m_SoldDate;

        /// <summary>
        /// Sale type IDs, written as SalesTypeID in the ledger, sales and receivable rows. Several
        /// are also reused below as payment-method IDs in AmountTendered and TransactionPayments,
        /// and as receipt line types.
        /// </summary>
        public const int MEMBERHIP_SALE = 1;
        public const int INITIATION_FEE = 2;
        public const int GUEST_PASSES = 3;
        public const int INVENTORY_ITEM = 4;
        public const int SERVICES = 5;
        public const int CLASSES = 6;
        public const int CREDIT = 7;
        public const int REFUND = 8;
        public const int INVOICE_PAYMENT = 9;
        public const int DISCOUNT = 10;
        public const int RENEWAL_FEE = 11;
        public const int CANCELLED = 12;
        public const int FEE = 13;
        public const int SALES_TAX = 14;
        public const int RENTAL = 15;
        public const int REVERSE_PAYMENT = 16;
        public const int VOIDED_SALE = 17;
        public const int TAX_REFUND = 18;
        public const int CASH_BACK = 19;

        /// <summary>
        /// True when the sale is paid with a stored card. This class only stores the flag and reads
        /// it back through the UsingCreditCardOnFile property.
        /// </summary>
        private bool _UsingCreditCardOnFile;
        /// <summary>
        /// When set, PostPaymentMethods turns positive gift certificate, on-account, card, ACH,
        /// check and cash amounts negative. InsertIntoAmountTendered also puts a minus sign in
        /// front of any positive amount it still receives.
        /// </summary>
        private bool _IsRefund;
        private int m_PaymentMethod = 0;
        /// <summary>
        /// Table and row that the ledger, sales and receivable rows point to. SaleID supplies the
        /// row ID (LinkedTableID).
        /// </summary>
        private int m_TableToLinkTo = 0;
        private int m_GeneralLedgerID = 0;
        private int m_TransactionID = 0;
        private int m_InitiationFee = 0;
        private int m_FirstPayment = 0;
        private int m_Quantity = 0;
        private int m_NumberOfVisits = 0;
        private int m_ProrateFirstPayment = 0;
        private int _DepartmentID = 0;
        private int m_TransactionDetailsID = 0;
        private int m_AmountOfThisItem = 0;
        private int m_QuantityOfThisItem = 0;
        private int m_TotalAmountOfThisItem = 0;
        private int m_CashAmount = 0;
        private int m_CheckAmount = 0;
        private int m_CreditCardAmount = 0;
        /// <summary>
        /// Full card amount tendered before it is capped at the balance. TransactionPayments and
        /// the EFT row record this value, while the outstanding balance is reduced by the capped
        /// amount.
        /// </summary>
        private int m_ActualCreditCardAmount = 0;
        private int m_DebitCardAmount = 0;
        /// <summary>
        /// Debit amount before it is capped. The EFT row records this value; the part above the
        /// balance becomes cash back.
        /// </summary>
        private int m_ActualDebitCardAmount = 0;
        private int m_CashBackAmount = 0;
        private int m_AchAmount = 0;
        private int m_OnAccountAmount = 0;
        private int m_TaxAmount = 0;
        private int m_GiftCertificateAmount = 0;
        private int m_CouponAmount = 0;
        private int m_DiscountAmount = 0;
        /// <summary>
        /// One-time guards. PostToLedger uses the first to write the negative discount ledger row
        /// only once per sale, and PostTransaction uses the second to write the 'Sales Discount'
        /// line only once, however many times each method is called. Init clears both.
        /// </summary>
        private bool _DiscountHasBeenPosted = false;
        private bool _DiscountTransactionHasBeenPosted = false;
        private int m_ChangeDue = 0;
        private int m_EftTableToLinkTo = 0;
        private int m_EftLinkedID = 0;
        /// <summary>
        /// Picks between two statements in PostPaymentMethods. When it is 0, a new EFTtransactions
        /// row is inserted; otherwise the row whose EftID equals this value is updated.
        /// </summary>
        private int m_EftTransactionsID = 0;
        private bool m_EftApproved = false;
        private string m_EftApprovalNumber = "0";
        private string m_EftTransactionNumber = "0";
        private string m_EftStatus = "0";
        /// <summary>
        /// Init replaces these initial values; after Init the swipe is "0" and the zip code,
        /// address and card code are empty.
        /// </summary>
        private string m_RawSwipe = "testing";
        private string m_ZipCode = "0";
        private string m_Address = "12 Main Street";
        private string m_CardCode = "cvv";
        private string m_CheckNumber = "0";
        private string m_CreditCardNumber = "";
        private string _CreditCardName = "";
        /// <summary>
        /// When true, PostPaymentMethods neither caps cash at the balance nor writes the "Change
        /// Due" line.
        /// </summary>
        private bool _NoChangeDue = false;
        private int m_MembershipID = 0;
        /// <summary>
        /// Becomes true only in InsertMemberSince. Init sets it back to false.
        /// </summary>
        private bool m_NewMember = false;
        private int m_RenewalFee = 0;
        /// <summary>
        /// Passed on to CSBilling in PostToAccountReceivable. It starts true, but Init sets it to
        /// false.
        /// </summary>
        private bool _TaxIncluded = true;
        private bool _PostedToLedger = false;

        /// <summary>
        /// The single shared instance. It is created lazily in GetInstance under m_Mutex.
        /// </summary>
        private static SalesTransaction m_SalesTransactionInstance = null;
        private static Mutex m_Mutex = new Mutex(false);

		/// <summary>
		/// Private constructor: instances come only from GetInstance.
		/// </summary>
		private SalesTransaction()
		{
		}
        /// <summary>
        /// Written into the RecurringPayment column of the new Memberships row.
        /// </summary>
        public int RecurringPayment
        {
            set
            {
                _RecurringPayment = value;
            }
        }
        public string RecurringFrequency
        {
            set
            {
                // Single quotes are doubled because the value goes inside a quoted SQL literal in
                // InsertIntoMembershipTable. A null value stays null.
                _RecurringFrequency = value?.Replace("'", "''");
            }
        }
        public bool NoChangeDue
        {
            set
            {
                _NoChangeDue = value;
            }
        }

        /// <summary>
        /// Read-only. CalculateTaxOnMembershipSale fills it from the plan, and Init resets it to 0.
        /// </summary>
        public int TaxRateID
        {get{return _TaxRateID;}}
        public int MemberID
        {
            get{return m_MemberID;}
            set{m_MemberID = value;}
        }
        public int MembershipID
        {
            get{return m_MembershipID;}
            set{m_MembershipID = value;}
        }
        public int RenewalFee
        {
            get{return m_RenewalFee;}
            set{m_RenewalFee = value;}
        }
        public int FirstPayment
        {
            get{return m_FirstPayment;}
            set{m_FirstPayment = value;}
        }
        public int TableToLinkTo
        {
            get{return m_TableToLinkTo;}
            set{m_TableToLinkTo = value;}
        }
        public int GeneralLedgerID
        {
            get{return m_GeneralLedgerID;}
            set{m_GeneralLedgerID = value;}
        }
        public int DepartmentID
        {
            set{_DepartmentID = value;}
        }
        public int TransactionID
        {
            get{return m_TransactionID;}
            set{m_TransactionID = value;}
        }
        public int TypeOfSale
        {
            get{return m_TypeOfSale;}
            set{m_TypeOfSale = value;}
        }
        public int SaleID
        {
            get{return m_IdOfSale;}
            set{m_IdOfSale = value;}
        }
        public int PaymentMethod
        {
            get{return m_PaymentMethod;}
            set{m_PaymentMethod = value;}
        }
        public int InitiationFee
        {
            get{return m_InitiationFee;}
            set{m_InitiationFee = value;}
        }
        public int AmountOwed
        {
            get{return m_AmountOwed;}
            set{m_AmountOwed = value;}
        }
        public int AmountToPost
        {
            get{return m_AmountToPost;}
            set{m_AmountToPost = value;}
        }
        /// <summary>
        /// Read-only. It is set to true by InsertMemberSince.
        /// </summary>
        public bool NewMember
        {
            get{return m_NewMember;}
        }
        /// <summary>
        /// Write-only. It multiplies AmountToPost in PostToLedger and PostToSalesTable, and
        /// AmountOfThisItem in PostToInvoiceDetails. Init sets it to 1.
        /// </summary>
        public int Quantity
        {
            set{m_Quantity = value;}
        }
        public int ProrateFirstPayment
        {
            get{return m_ProrateFirstPayment;}
            set{m_ProrateFirstPayment = value;}
        }
        public string ItemDescription
        {
            get{return m_ItemDescription;}
            set{m_ItemDescription = value;}
        }
        /// <summary>
        /// Read-only. It is filled from TaxRates by CalculateTaxOnMembershipSale when a rate row is
        /// found.
        /// </summary>
        public string TaxDescription
        {
            get{return m_TaxDescription;}
        }
        public int SalesPersonID
        {
            get{return m_SalesPersonID;}
            set{m_SalesPersonID = value;}
        }
        public bool TaxIncluded
        {
            set{_TaxIncluded = value;}
        }
        public bool PostedToLedger
        {
            set{_PostedToLedger = value;}
        }
        public int TransactionDetailsID
        {
            get{return m_TransactionDetailsID;}
            set{m_TransactionDetailsID = value;}
        }
        public bool UsingCreditCardOnFile
        {
            get{return _UsingCreditCardOnFile;}
            set{_UsingCreditCardOnFile = value;}
        }
        public bool IsRefund
        {
            set{_IsRefund = value;}
        }
        /// <summary>
        /// Written as PaymentPlanID on new memberships and as PaymentOptionsID on receivables
        /// posted by PostToAccountReceivable.
        /// </summary>
        public int PaymentPlanID{get;set;} = 0;
        public int AmountOfThisItem
        {
            get{return m_AmountOfThisItem;}
            set{m_AmountOfThisItem = value;}
        }
        public int QuantityOfThisItem
        {
            get{return m_QuantityOfThisItem;}
            set{m_QuantityOfThisItem = value;}
        }
        public int CashAmount
        {
            get{return m_CashAmount;}
            set{m_CashAmount = value;}
        }
        public int CheckAmount
        {
            get{return m_CheckAmount;}
            set{m_CheckAmount = value;}
        }
        public string CheckNumber
        {
            // Single quotes are doubled because every TransactionPayments insert puts the check
            // number inside a quoted SQL literal.
            set{m_CheckNumber = value?.Replace("'", "''");}
        }
        public int CreditCardAmount
        {
            get{return m_CreditCardAmount;}
            set{m_CreditCardAmount = value;}
        }
        /// <summary>
        /// In PostPaymentMethods, only the first digit and the last four digits are used, to build
        /// the receipt description.
        /// </summary>
        public string CreditCardNumber
        {
            get{return m_CreditCardNumber;}
            set{m_CreditCardNumber = value;}
        }
        public string CreditCardName
        {
            set{_CreditCardName = value;}
        }
        public int AchAmount
        {
            get{return m_AchAmount;}
            set{m_AchAmount = value;}
        }
        public int DebitCardAmount
        {
            get{return m_DebitCardAmount;}
            set{m_DebitCardAmount = value;}
        }
        public int CashBackAmount
        {
            get{return m_CashBackAmount;}
            set{m_CashBackAmount = value;}
        }
        public int OnAccountAmount
        {
            get{return m_OnAccountAmount;}
            set{m_OnAccountAmount = value;}
        }
        public int TaxAmount
        {
            get{return m_TaxAmount;}
            set{m_TaxAmount = value;}
        }
        /// <summary>
        /// Read-only. Init sets it to 0, and no method in this class assigns anything else;
        /// PostPaymentMethods keeps change in a local variable instead.
        /// </summary>
        public int ChangeDue
        {
            get{return m_ChangeDue;}
        }
        public int GiftCertificateAmount
        {
            set{m_GiftCertificateAmount = value;}
        }
        public int CouponAmount
        {
            set{m_CouponAmount = value;}
        }
        public int DiscountAmount
        {
            set{m_DiscountAmount = value;}
        }
        public int EftTableToLinkTo
        {
            set{m_EftTableToLinkTo = value;}
        }
        public int EftLinkedID
        {
            set{m_EftLinkedID = value;}
        }
        public int EftTransactionsID
        {
            set{m_EftTransactionsID = value;}
        }
        public bool EftApproved
        {
            set{m_EftApproved = value;}
        }
        public string EftApprovalNumber
        {
            // Single quotes are doubled because both values go into quoted literals in the EFT and
            // CardTransaction statements. EftStatus is escaped where it is used instead.
            set{m_EftApprovalNumber = value?.Replace("'", "''");}
        }
        public string EftTransactionNumber
        {
            set{m_EftTransactionNumber = value?.Replace("'", "''");}
        }
        public string EftStatus
        {
            get{return m_EftStatus;}
            set{m_EftStatus = value;}
        }
        public string RawSwipe
        {
            get{return m_RawSwipe;}
            set{m_RawSwipe = value;}
        }
        public string ZipCode
        {
            get{return m_ZipCode;}
            set{m_ZipCode = value;}
        }
        public string Address
        {
            get{return m_Address;}
            set{m_Address = value;}
        }
        public string CardCode
        {
            get{return m_CardCode;}
            set{m_CardCode = value;}
        }
        public bool IsPosted
        {
            get{return m_IsPosted;}
            set{m_IsPosted = value;}
        }
        public int SoldDate
        {
            set{m_SoldDate = value;}
        }
        public int NumberOfVisits
        {
            get{return m_NumberOfVisits;}
            set{m_NumberOfVisits = value;}
        }
        /// <summary>
        /// Returns the one shared instance. The mutex makes sure that only the first caller creates
        /// it and stamps its creation date, time and receipt. Every later call returns the same
        /// object without changing it.
        /// </summary>
        public static SalesTransaction GetInstance()
		{
			m_Mutex.WaitOne();
			
			if (m_SalesTransactionInstance == null)
			{
				m_SalesTransactionInstance = new SalesTransaction();
                m_SalesTransactionInstance.m_DateOfTransaction = CSUtilities.GetDate(DateTime.Now);
                m_SalesTransactionInstance.m_TimeOfTransaction = CSUtilities.GetTime(DateTime.Now);
				m_SalesTransactionInstance._Receipt = new CSReceipt();
			}
		
			m_Mutex.ReleaseMutex();
			return m_SalesTransactionInstance;
		}

		public void Init()
		{
            // Clears the per-sale state and must run before each new sale. AmountToPost, the
            // expiration date, the tax description and the transaction date and time are not
            // touched here.
            _TaxRateID = 0; 
            _IsRefund  = false;

            m_TransactionDetailsID = 0;
            m_AmountOfThisItem = 0;
            m_RenewalFee = 0;
            m_QuantityOfThisItem = 0;
            m_TotalAmountOfThisItem = 0;

            // A current user whose employee ID is 0 is recorded as salesperson 1.
            m_SalesPersonID = CSCurrentUser.GetInstance().EmployeeID;
            if (m_SalesPersonID == 0) m_SalesPersonID = 1;

			m_MembershipID = 0;
			m_TypeOfSale = 0;
			m_IdOfSale = 0;
			m_PaymentMethod = 0;
			m_MemberID = 0;
			m_TableToLinkTo = 0;
			m_AmountOwed = 0;
			m_TotalAmount = 0;
			m_InitiationFee = 0;
			m_FirstPayment = 0;
			m_TaxAmount = 0;
            PaymentPlanID = 0;
			// Quantity starts at 1 so that PostToLedger's Quantity × AmountToPost equals
			// AmountToPost when no quantity is given.
			m_Quantity = 1;
			m_ProrateFirstPayment = 0;
			m_ItemDescription = "";
			m_NewMember = false;

			m_CashAmount = 0;
			m_CheckAmount = 0;
			m_CheckNumber = "0";
			m_CreditCardAmount = 0;
            m_ActualCreditCardAmount = 0;
			m_AchAmount = 0;
			m_DebitCardAmount = 0;
			m_CashBackAmount = 0;
            m_ActualDebitCardAmount = 0;
			m_OnAccountAmount = 0;
			m_GiftCertificateAmount = 0;
			m_CouponAmount = 0;
			m_DiscountAmount = 0;
            _DiscountHasBeenPosted = false;
            _DiscountTransactionHasBeenPosted = false;
			m_GeneralLedgerID = 0;
			_DepartmentID = 0;
			m_TransactionID = 0;

			m_EftTableToLinkTo = 0;
			m_EftLinkedID = 0;
			m_EftTransactionsID = 0;
			m_EftApproved = false;
			m_EftApprovalNumber = "0";
			m_EftTransactionNumber = "0";
			m_EftStatus = "0";

			m_CreditCardNumber = "";
			_CreditCardName = "";
			m_RawSwipe = "0";
			m_ZipCode = "";
			m_Address = "";
			m_CardCode = "";

            m_IsPosted = false;
            m_SoldDate = 0;
            m_NumberOfVisits = 0;

            m_ChangeDue = 0;
            _UsingCreditCardOnFile = false; 

            _PostedToLedger = false;
            _TaxIncluded = false;

            _NoChangeDue = false;
            _RecurringPayment = 0;
            // "N" is the recurring frequency stored when the caller does not set one.
            _RecurringFrequency = "N";
		}

		//Posts Membership Sale with Expiration Date
		public void  PostMembershipSale()
		{
			// Posts a membership sale in order: works out the expiration date, inserts the
			// Memberships row, posts the ledger with department 0 (which may create the
			// transaction ID), finds the new membership ID, then links the membership to the
			// transaction. Any exception from these steps is shown in a message box and the rest
			// are skipped.
			try
			{
                DateTime rightNow = DateTime.Now;
                // Prorated plans without a visit count have their term measured from the next
                // billing day. Example: today is the 20th and the billing day is 5; 5 < 20, so a
                // month is added and the start becomes the 5th of next month.
                if ((m_ProrateFirstPayment != 0) && (m_NumberOfVisits == 0))
                {
                    // When DefaultBillingDOM is 0 this test is true on every day, so the start
                    // moves one month ahead and keeps the current day of the month.
                    if (CSGlobals.DefaultBillingDOM < rightNow.Day)
                    {
                        //if billing date is before this month add 1 to
                        //the current month 
                        rightNow = rightNow.AddMonths(1);
                    }
                    int DefaultDOM = rightNow.Day;
                    if (CSGlobals.DefaultBillingDOM > 0)
                    {
                        DefaultDOM = CSGlobals.DefaultBillingDOM;
                    }
                    // The day is clamped to the month's length, so billing day 31 in a 30-day
                    // month becomes the 30th.
                    DateTime tempDate = new DateTime(rightNow.Year, rightNow.Month, Math.Min(DefaultDOM, DateTime.DaysInMonth(rightNow.Year, rightNow.Month)));
                    rightNow = tempDate;
                }
                // A result of -1 means failure. The same call is tried once more, then the user is
                // warned and today's date is used as the expiration date.
                m_ExpirationDateInt = CSUtilities.CalculateExpirationDate(rightNow, m_IdOfSale);
                if (m_ExpirationDateInt == -1)
                {
                    m_ExpirationDateInt = CSUtilities.CalculateExpirationDate(rightNow, m_IdOfSale);
                    if (m_ExpirationDateInt == -1)
                    {
                        if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                        {
                            frmCSMessageBox customMessageBox = new frmCSMessageBox("Error calculando la fecha de expiración", (int)frmCSMessageBox.IconType.Warning);
                            customMessageBox.ShowDialog();
                        }
                        else
                        {
                            frmCSMessageBox customMessageBox = new frmCSMessageBox("Error calculating expiration date", (int)frmCSMessageBox.IconType.Warning);
                            customMessageBox.ShowDialog();
                        }
                        m_ExpirationDateInt = CSUtilities.GetDate(DateTime.Now);
                    }
                }
                // The membership row is written before PostToLedger, so it gets the transaction ID
                // as it stands now (0 for a new sale). The Update further down sets the real
                // value.
                InsertIntoMembershipTable();
                _DepartmentID = 0;
                PostToLedger();
                // Takes the member's highest MembershipID, assumed to be the row just inserted.
                // Without it, the update below and PostPrimaryMembership would use a stale ID.
                GetMembershipIDForTransaction();
                if (m_TransactionID > 0)
                {
                    StringBuilder strSQL = new StringBuilder("Update Memberships Set TransactionID = ");
                    strSQL.Append(m_TransactionID);
                    strSQL.Append(" Where MembershipID = ");
                    strSQL.Append(m_MembershipID);
                    CSUtilities.IssueNonQuery(strSQL.ToString());
                }
                // In multi-club setups the purchase is also queued with status 'P' and description
                // 'PENDING'.
                if (CSGlobals.IsMultiClub)
                {
                    StringBuilder strSQL = new StringBuilder();
                    strSQL.Append("Insert Into MultiClubMembershipPurchase (ClubID,MemberID,MembershipID,CurrentStatus,Description) Values(");
                    strSQL.Append(CSGlobals.ClubID);
                    strSQL.Append(",");
                    strSQL.Append(m_MemberID);
                    strSQL.Append(",");
                    strSQL.Append(m_MembershipID);
                    strSQL.Append(",'P','PENDING')");
                    CSUtilities.IssueNonQuery(strSQL.ToString());
                }
            }
            catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Hand);
			}
		}
        private void GetMembershipIDForTransaction()
        {
            // Selects the member's memberships, newest first. A null DataSet throws a localized
            // exception; no rows sets the ID to -1; otherwise the first row's ID is used.
            StringBuilder strSQL = new StringBuilder("Select MembershipID from Memberships WHERE MemberID = ", 200);
            strSQL.Append(m_MemberID);
            strSQL.Append(" ORDER BY MembershipID DESC");
			
            DataSet ds = CSUtilities.GetDataSet("Membership ID Query",strSQL.ToString());
			
            if(ds == null)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    throw new Exception("No se pudo asignar la nueva membresía al miembro con ID " + m_MemberID);
                }
                else
                {
                    throw new Exception("Could not assign new membership ID for member ID " + m_MemberID);
                }
            }
            if(ds.Tables[0].Rows.Count == 0)
            {
                m_MembershipID = -1;
                ds.Dispose();
                ds = null;
            }
            else
            {
                m_MembershipID = (int)ds.Tables[0].Rows[0]["MembershipID"];
                ds.Dispose();
                ds = null;
            }
        }

		//for initial sale
		private void InsertIntoMembershipTable()
		{
			// Join date is today. Activation is CSUtilities.StartDate when that is nonzero,
			// otherwise today. A start date later than today also adds a CheckinResults row with
			// the not-started status, and that insert must succeed before the membership is
			// written.
			int today = CSUtilities.GetDate(DateTime.Now);
			int startDate = CSUtilities.StartDate;
			string tJoinDate = today.ToString();
			string tActivateDate = tJoinDate;
            if (startDate != 0)
            {
                tActivateDate = startDate.ToString();
                if (startDate > today)
                {
                    StringBuilder strSQL = new StringBuilder("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES (", 150);
                    strSQL.Append(m_MemberID);
                    strSQL.Append(",");
                    strSQL.Append(CSConstants.CHECKIN_STATUS_NOT_STARTED);
                    strSQL.Append(",1)");
                    if (CSUtilities.IssueNonQuery(strSQL.ToString()) == -1)
                    {
                        if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                        {
                            throw new Exception("Ha ocurrido un error insertando resultados del registro de entrada para el miembro con ID " + m_MemberID);
                        }
                        else
                        {
                            throw new Exception("Error inserting into Checkin Results table for Member ID " + m_MemberID);
                        }
                    }
                }
            }
			// Contract ID, guest passes, cancelled flag, cancellation date and pending visits are
			// written as 0. Visits remaining comes from NumberOfVisits. A return value of -1 from
			// IssueNonQuery raises a localized exception.
			StringBuilder strSQL1 = new StringBuilder("INSERT INTO MEMBERSHIPS (PlanID,MemberID,JoinDate,ActivateDate,ExpirationDate,SalesPersonID,ContractID,VisitsRemaining,GuestRemaining,Cancelled,DateCancelled,RenewalFee,PaymentPlanID,TransactionID,VisitsPending,RecurringPayment,RecurringFrequency) ", 600);
			strSQL1.Append("VALUES (");
			strSQL1.Append(m_IdOfSale);
			strSQL1.Append(",");
			strSQL1.Append(m_MemberID);
			strSQL1.Append(",");
			strSQL1.Append(tJoinDate);
			strSQL1.Append(",");
			strSQL1.Append(tActivateDate);
			strSQL1.Append(",");
			strSQL1.Append(m_ExpirationDateInt);
			strSQL1.Append(",");
			strSQL1.Append(m_SalesPersonID);
            strSQL1.Append(",0,");
			strSQL1.Append(m_NumberOfVisits);
            strSQL1.Append(",0,0,0,");
            strSQL1.Append(m_RenewalFee);
            strSQL1.Append(",");
            strSQL1.Append(PaymentPlanID);
            strSQL1.Append(",");
            strSQL1.Append(m_TransactionID);
            strSQL1.Append(",0,");
            strSQL1.Append(_RecurringPayment);
            strSQL1.Append(",'");
            strSQL1.Append(_RecurringFrequency);
            strSQL1.Append("')");
			if(CSUtilities.IssueNonQuery(strSQL1.ToString()) == -1)
			{
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    throw new Exception("Ha ocurrido un error agregando membresías al miembro con ID " + m_MemberID);
                }
                else
                {
                    throw new Exception("Error inserting into Memberships table for Member ID " + m_MemberID);
                }
			}
		}
		/// <summary>
		/// Writes one GeneralLedger row for the current item, reads back its ID, makes sure a
		/// transaction ID exists, and on the first call of a sale with a discount adds the discount
		/// as a negative row.
		/// </summary>
		public void PostToLedger()
		{
			
			string tDateToday;
			DateTime DateToday = DateTime.Now;
			tDateToday = CSUtilities.GetDate(DateToday).ToString();
            // Example: Quantity 2 and AmountToPost 1500 give a TotalAmount of 3000; Amount is
            // stored as 1500 per unit.
            m_TotalAmount = m_Quantity * m_AmountToPost;
            StringBuilder strSQL = new StringBuilder(300,500);
            strSQL.Remove(0, strSQL.Length);
            strSQL.Append("Insert INTO GeneralLedger (MemberID,SalesPersonID,TableToLinkTo,LinkedTableID,PaymentMethodID,Posted,DatePosted, DateSold, Amount, Quantity, TotalAmount, InvoiceID, ClubID,DepartmentID, StationID, TransactionID,SalesTypeID,Status) VALUES (");
			strSQL.Append(m_MemberID);
			strSQL.Append(",");
			strSQL.Append(m_SalesPersonID);
			strSQL.Append(",");
			strSQL.Append(m_TableToLinkTo);
			strSQL.Append(",");
			strSQL.Append(m_IdOfSale);
			strSQL.Append(",");
			strSQL.Append(m_PaymentMethod);
			// Posted rows get flag 1 and today's date as DatePosted. Unposted rows get 0 for both,
			// and PostToInvoiceDetails can mark them posted later.
			if(m_IsPosted)
			{
				strSQL.Append(",1,");
				strSQL.Append(tDateToday);
			}
			else
			{
				strSQL.Append(",0,0");
			}
			strSQL.Append(",");
			strSQL.Append(tDateToday);
			strSQL.Append(",");
			strSQL.Append(m_AmountToPost);
			strSQL.Append(",");
			strSQL.Append(m_Quantity);
			strSQL.Append(",");
			strSQL.Append(m_TotalAmount);
            strSQL.Append(",0,");
			strSQL.Append(CSGlobals.ClubID);
			strSQL.Append(",");
			strSQL.Append(_DepartmentID - 0);
			strSQL.Append(",");
			strSQL.Append(CSGlobals.StationID);
			strSQL.Append(",");
			strSQL.Append(m_TransactionID - 0);
			strSQL.Append(",");
			strSQL.Append(m_TypeOfSale - 0);
			strSQL.Append(",0)");
            DataSet ds;

            // If the insert reports -1 the method stops, leaving GeneralLedgerID, TransactionID
            // and the discount flag as they were.
            if (CSUtilities.IssueNonQuery(strSQL.ToString()) == -1)
			{
                return;
			}			
			strSQL.Remove(0,strSQL.Length);
			// The new row's ID is taken as the member's highest GeneralLedgerID. If no row comes
			// back, GeneralLedgerID keeps its earlier value.
			strSQL.Append("Select MAX(GeneralLedgerID) as ID FROM GeneralLedger WHERE MemberID = ");
			strSQL.Append(m_MemberID);
            ds=null;
            ds = CSUtilities.GetDataSet("GeneralLedger", strSQL.ToString());
			if(ds.Tables[0].Rows.Count != 0)
			{
				m_GeneralLedgerID = (int)ds.Tables[0].Rows[0]["ID"];
			}
            // The first ledger row of a sale creates the transaction ID and is then updated to
            // carry it. Later rows in the same sale are inserted with that ID already set.
            if (m_TransactionID == 0)
            {
                SetTransactionID();
                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("UPDATE GeneralLedger SET TransactionID = ");
                strSQL.Append(m_TransactionID);
                strSQL.Append(" WHERE GeneralLedgerID = ");
                strSQL.Append(m_GeneralLedgerID);
                CSUtilities.IssueNonQuery(strSQL.ToString());
            }
            // The discount row copies the item row's links and payment method. Its Amount and
            // TotalAmount are the negated discount with quantity 1, and its SalesTypeID is
            // DISCOUNT.
            if (m_DiscountAmount > 0 && !_DiscountHasBeenPosted)
            {
                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("Insert INTO GeneralLedger (MemberID,SalesPersonID,TableToLinkTo,LinkedTableID,PaymentMethodID,Posted,DatePosted, DateSold, Amount, Quantity, TotalAmount, InvoiceID, ClubID,DepartmentID, StationID, TransactionID,SalesTypeID,Status) VALUES (");
                strSQL.Append(m_MemberID);
                strSQL.Append(",");
                strSQL.Append(m_SalesPersonID);
                strSQL.Append(",");
                strSQL.Append(m_TableToLinkTo);
                strSQL.Append(",");
                strSQL.Append(m_IdOfSale);
                strSQL.Append(",");
                strSQL.Append(m_PaymentMethod);
                if (m_IsPosted)
                {
                    strSQL.Append(",1,");
                    strSQL.Append(tDateToday);
                }
                else
                {
                    strSQL.Append(",0,0");
                }
                strSQL.Append(",");
                strSQL.Append(tDateToday);
                strSQL.Append(",-");
                strSQL.Append(m_DiscountAmount);
                strSQL.Append(",");
                strSQL.Append("1");
                strSQL.Append(",-");
                strSQL.Append(m_DiscountAmount);
                strSQL.Append(",0,");
                strSQL.Append(CSGlobals.ClubID);
                strSQL.Append(",");
                strSQL.Append(_DepartmentID - 0);
                strSQL.Append(",");
                strSQL.Append(CSGlobals.StationID);
                strSQL.Append(",");
                strSQL.Append(m_TransactionID - 0);
                strSQL.Append(",");
                strSQL.Append(DISCOUNT);
                strSQL.Append(",0)");
				
                CSUtilities.IssueNonQuery(strSQL.ToString());
                _DiscountHasBeenPosted = true;
            }
		}
        /// <summary>
        /// Inserts a TransactionID row with group 0 that points at the current ledger row, then
        /// reads back the highest TransactionID for that ledger ID. A null or empty result sets the
        /// ID to 0.
        /// </summary>
        public void SetTransactionID()
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("INSERT INTO TransactionID (TransactionGroupID,GeneralLedgerID) VALUES (");
            strSQL.Append("0,");
            strSQL.Append(m_GeneralLedgerID);
            strSQL.Append(")");
			
            CSUtilities.IssueNonQuery(strSQL.ToString());
            strSQL.Remove(0,strSQL.Length);
            strSQL.Append("Select MAX (TransactionID) as transID from TransactionID WHERE GeneralLedgerID = ");
            strSQL.Append(m_GeneralLedgerID);
			
            DataSet ds = CSUtilities.GetDataSet("ID", strSQL.ToString());
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count != 0)
                {
                    m_TransactionID = (int)ds.Tables[0].Rows[0]["transID"];
                }
                else
                {
                    m_TransactionID = 0;
                }
            }
            else
            {
                m_TransactionID = 0;
            }
        }
        public void PostPrimaryMembership()
        {
            try
            {
                StringBuilder strSQL = new StringBuilder("Update Members SET PrimaryMembership = ", 200);
                strSQL.Append(m_MembershipID);
                strSQL.Append(",CheckInStatus = 0,Prospect = 0 ");
                strSQL.Append(" WHERE MemberID = ");
                strSQL.Append(m_MemberID);
                if (CSUtilities.IssueNonQuery(strSQL.ToString()) == -1)
                {
                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                    {
                        throw new Exception("No pudo establecerse una membresía primaria");
                    }
                    else
                    {
                        throw new Exception("Could not set Primary Membership");
                    }
                }
                StringBuilder strSQL1 = new StringBuilder("Delete from CheckinResults WHERE MemberID = ", 200);
                strSQL1.Append(m_MemberID);
                strSQL1.Append(" AND CheckinStatusID IN (2,3,4,5)");
                if (CSUtilities.IssueNonQuery(strSQL1.ToString()) == -1)
                {
                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                    {
                        throw new Exception("Nu pudieron establecerse los resultados del registro de entrada");
                    }
                    else
                    {
                        throw new Exception("Could not set CheckIn Results");
                    }
                }
            }
            catch (Exception ex)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show("Ha ocurrido un error al registrar la membresía primaria\nError " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("An error occurred when posting the new primary membership\nError " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        public void InsertMemberSince()
        {
            string tDateToday = CSUtilities.GetDate(DateTime.Now).ToString();
            StringBuilder strSQL = new StringBuilder("Update MemberDetails SET DateJoined = ", 100);
            strSQL.Append(tDateToday);
            strSQL.Append(" WHERE MemberID = ");
            strSQL.Append(m_MemberID);
            if (CSUtilities.IssueNonQuery(strSQL.ToString()) == -1)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    throw new Exception("No se pudo actualizar la fecha de inicio en la tabla de detalles del miembro");
                }
                else
                {
                    throw new Exception("Could not update datejoined in Member Details Table");
                }
            }
            m_NewMember = true;
        }
        /// <summary>
        /// Writes one Sales row linked to the current ledger row and transaction. TotalAmount is
        /// recomputed here, so this call does not depend on PostToLedger having run.
        /// </summary>
        public void PostToSalesTable()
        {
            DateTime rightNow = DateTime.Now;
            int dateSold = CSUtilities.GetDate(rightNow);
            m_TotalAmount = m_Quantity * m_AmountToPost;
            StringBuilder strSQL = new StringBuilder(500);
            strSQL.Append("INSERT INTO Sales (TableToLinkTo,LinkedTableID,Amount,GeneralLedgerID,TransactionID,DateSold,SalesTypeID) VALUES (");
            strSQL.Append(m_TableToLinkTo);
            strSQL.Append(",");
            strSQL.Append(m_IdOfSale);
            strSQL.Append(",");
            strSQL.Append(m_TotalAmount);
            strSQL.Append(",");
            strSQL.Append(m_GeneralLedgerID);
            strSQL.Append(",");
            strSQL.Append(m_TransactionID);
            strSQL.Append(",");
            strSQL.Append(dateSold);
            strSQL.Append(",");
            strSQL.Append(m_TypeOfSale);
            strSQL.Append(")");
            CSUtilities.IssueNonQuery(strSQL.ToString());
        }
        private void PostToTransactionDetails()
        {
            // Creates the TransactionsDetails header for the current transaction unless one
            // already exists. If a header exists, TransactionDetailsID is left unchanged (0 after
            // Init), so every later PostTransaction call runs this query again.
            StringBuilder strSQL = new StringBuilder(250, 500);
            strSQL.Append("Select * From TransactionsDetails Where TransactionID  =");
            strSQL.Append(m_TransactionID);
            DataSet ds2 = CSUtilities.GetDataSet("test", strSQL.ToString());
            if (ds2 != null && ds2.Tables[0].Rows.Count > 0)
            {
                // do nothing since this transaction id has already been used
            }
            else
            {
                try
                {
                    // The header carries the current date and time rather than the time the
                    // instance was created; any error while stamping them is ignored.
                    m_SalesTransactionInstance.m_DateOfTransaction = CSUtilities.GetDate(DateTime.Now);
                    m_SalesTransactionInstance.m_TimeOfTransaction = CSUtilities.GetTime(DateTime.Now);
                }
                catch (Exception )
                {
                    //nothing
                }

                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("INSERT INTO TransactionsDetails (TransactionID,DateOfTransaction,TimeOfTransaction,SalesPersonID,DepartmentID,WorkStationID,TableToLinkTo,LinkedTableID,MemberID) VALUES(");
                strSQL.Append(m_TransactionID + ",");
                strSQL.Append(m_DateOfTransaction + ",");
                strSQL.Append(m_TimeOfTransaction + ",");
                strSQL.Append(m_SalesPersonID + ",");
                strSQL.Append(CSGlobals.DepartmentID + ",");
                strSQL.Append(CSGlobals.StationID + ",");
                strSQL.Append(m_TableToLinkTo + ",");
                strSQL.Append(m_IdOfSale + ",");
                strSQL.Append(m_MemberID + ")");
                CSUtilities.IssueNonQuery(strSQL.ToString());
                
                // The new header's ID is taken as the highest details ID for this member on
                // today's date.
                StringBuilder strSQL1 = new StringBuilder("SELECT MAX(transactionsDetailsID) FROM TransactionsDetails WHERE DateOfTransaction = ");
                strSQL1.Append(m_DateOfTransaction);
                strSQL1.Append(" AND MemberID = ");
                strSQL1.Append(m_MemberID);
                DataSet ds = CSUtilities.GetDataSet("details", strSQL1.ToString());
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        m_TransactionDetailsID = (int)ds.Tables[0].Rows[0][0];
                    }
                }
            }
        }
		//post other payment methods	
		public void PostPaymentMethods()
		{
            // Splits AmountToPost across the tendered amounts in a fixed order: discount, coupon,
            // gift certificate, on account, credit card, ACH, debit, check, then cash. Each method
            // records what was tendered, writes a receipt line, caps the amount at the remaining
            // balance and inserts a TransactionPayments row. Each overpayment sets changeDue to
            // its own excess, replacing any earlier value rather than adding to it.
            _Receipt.MemberID = m_MemberID;
            _Receipt.TransactionID = m_TransactionID;
            int outstandingBalance = m_AmountToPost;
            int changeDue = 0;
            int cashBackAmountTemp = 0;
            bool NoPayment = false;
            // With nothing owed, the cash block below still runs, even when no cash was given, so
            // the transaction gets a zero cash payment and receipt line.
            if (outstandingBalance == 0)
                NoPayment = true;

            StringBuilder strSQL = new StringBuilder(250,500);
			//discount
			if (m_DiscountAmount > 0)
			{
                // The discount is recorded under payment-method ID RENEWAL_FEE, and
                // InsertIntoAmountTendered always writes that method as a negative amount. The
                // receipt shows it as a negative description line.
                m_DiscountAmount = Math.Abs(m_DiscountAmount);
                InsertIntoAmountTendered(RENEWAL_FEE, m_DiscountAmount);
                _Receipt.LineType = (int)Services.ReceiptLineType.DESCRIPTION;
                _Receipt.Description = "Discount";
                _Receipt.Amount = m_DiscountAmount * -1;
                _Receipt.Quantity = 1;
                _Receipt.TotalAmount = m_DiscountAmount * -1;
                _Receipt.InsertIntoReceiptsTable();
                // Example: balance 100 and discount 120 give a change of 20, and 100 is recorded,
                // leaving a balance of 0. The coupon, gift certificate and on-account blocks cap
                // the same way using >=.
                if (m_DiscountAmount >= outstandingBalance)
                {
                    changeDue = m_DiscountAmount - outstandingBalance;
                    m_DiscountAmount = outstandingBalance;
                }
                outstandingBalance = outstandingBalance - m_DiscountAmount;
                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) Values (");
                strSQL.Append(RENEWAL_FEE);
                strSQL.Append(",");
                strSQL.Append(m_DiscountAmount);
                strSQL.Append(",");
                strSQL.Append(m_TransactionID);
                strSQL.Append(",'");
                strSQL.Append(m_CheckNumber);
                strSQL.Append("')");
                CSUtilities.IssueNonQuery(strSQL.ToString());
			}
			//coupon
			if (m_CouponAmount > 0)
			{
                // Coupons use payment-method ID 6 in both AmountTendered and TransactionPayments.
                // They are not made negative for refunds here, but InsertIntoAmountTendered
                // prefixes a minus sign when IsRefund is set.
                InsertIntoAmountTendered(6, m_CouponAmount);
                _Receipt.LineType = (int)Services.ReceiptLineType.PAYMENT;
                _Receipt.Description = "Coupon";
                _Receipt.Quantity = 1;
                _Receipt.Amount = m_CouponAmount;
                _Receipt.TotalAmount = m_CouponAmount;
                _Receipt.InsertIntoReceiptsTable();
                if (m_CouponAmount >= outstandingBalance)
                {
                    changeDue = m_CouponAmount - outstandingBalance;
                    m_CouponAmount = outstandingBalance;
                }
                outstandingBalance = outstandingBalance - m_CouponAmount;
                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
                strSQL.Append(6);
                strSQL.Append(",");
                strSQL.Append(m_CouponAmount);
                strSQL.Append(",");
                strSQL.Append(m_TransactionID);
                strSQL.Append(",'");
                strSQL.Append(m_CheckNumber);
                strSQL.Append("')");
                CSUtilities.IssueNonQuery(strSQL.ToString());
			}
			//gift certificate
			if (m_GiftCertificateAmount > 0)
			{
                // After negation a refund amount is negative, so the >= test fails against a
                // positive balance and the full negative amount is recorded with no change due.
                if (_IsRefund && m_GiftCertificateAmount > 0)
                    m_GiftCertificateAmount *= -1;
                InsertIntoAmountTendered(5, m_GiftCertificateAmount);
                    _Receipt.LineType = (int)Services.ReceiptLineType.PAYMENT;
                    _Receipt.Description = "Gift Certificate";
                    _Receipt.Quantity = 1;
                    _Receipt.Amount = m_GiftCertificateAmount;
                    _Receipt.TotalAmount = m_GiftCertificateAmount;
                    _Receipt.InsertIntoReceiptsTable();
                if (m_GiftCertificateAmount >= outstandingBalance)
                {
                    changeDue = m_GiftCertificateAmount - outstandingBalance;
                    m_GiftCertificateAmount = outstandingBalance;
                }
                outstandingBalance = outstandingBalance - m_GiftCertificateAmount;
                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
                strSQL.Append(5);
                strSQL.Append(",");
                strSQL.Append(m_GiftCertificateAmount);
                strSQL.Append(",");
                strSQL.Append(m_TransactionID);
                strSQL.Append(",'");
                strSQL.Append(m_CheckNumber);
                strSQL.Append("')");
                CSUtilities.IssueNonQuery(strSQL.ToString());
			}
			//On Account 
			if (m_OnAccountAmount > 0)
			{
                // On-account amounts use payment-method ID 4. The amount recorded here, capped at
                // the balance, is what PostToAccountReceivable falls back to when it is called
                // with 0.
                if (_IsRefund && m_OnAccountAmount > 0)
                    m_OnAccountAmount *= -1;

                InsertIntoAmountTendered(4, m_OnAccountAmount);
                    _Receipt.LineType = (int)Services.ReceiptLineType.PAYMENT;
                    _Receipt.Quantity = 1;
                    _Receipt.Description = "On Account";
                    _Receipt.Amount = m_OnAccountAmount;
                    _Receipt.TotalAmount = m_OnAccountAmount;
                    _Receipt.InsertIntoReceiptsTable();
                
                if (m_OnAccountAmount >= outstandingBalance)
                {
                    changeDue = m_OnAccountAmount - outstandingBalance;
                    m_OnAccountAmount = outstandingBalance;
                }
                outstandingBalance = outstandingBalance - m_OnAccountAmount;
                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
                strSQL.Append(4);
                strSQL.Append(",");
                strSQL.Append(m_OnAccountAmount);
                strSQL.Append(",");
                strSQL.Append(m_TransactionID);
                strSQL.Append(",'");
                strSQL.Append(m_CheckNumber);
                strSQL.Append("')");
                CSUtilities.IssueNonQuery(strSQL.ToString());
            }
			//credit card
			if (m_CreditCardAmount > 0)
			{
                // Credit cards use payment-method ID 3. The uncapped amount is kept in
                // m_ActualCreditCardAmount before any refund negation, and negation updates both
                // fields.
                m_ActualCreditCardAmount = m_CreditCardAmount;
                if (_IsRefund && m_CreditCardAmount > 0)
                {
                    m_CreditCardAmount *= -1;
                    m_ActualCreditCardAmount = m_CreditCardAmount;
                }
                InsertIntoAmountTendered(3, m_CreditCardAmount);
                    _Receipt.LineType = (int)Services.ReceiptLineType.PAYMENT;
                    string tempCardDesc = "Credit Card ";
                    // The description uses the first digit mapped to a code (3, 4, 5, 6) plus "XX"
                    // and the last four digits. Example: a number starting with 4 and ending in
                    // 1234 gives "Credit Card VSXX1234". Other first digits keep the digit itself;
                    // numbers of five characters or fewer give just "Credit Card ".
                    if (m_CreditCardNumber != null && m_CreditCardNumber.Length > 5)
                    {
                        string ccNumberCode = m_CreditCardNumber.Substring(0, 1);
                        if (ccNumberCode.CompareTo("3") == 0)
                            ccNumberCode = "AE";
                        if (ccNumberCode.CompareTo("4") == 0)
                            ccNumberCode = "VS";
                        if (ccNumberCode.CompareTo("5") == 0)
                            ccNumberCode = "MC";
                        if (ccNumberCode.CompareTo("6") == 0)
                            ccNumberCode = "DC";
                        tempCardDesc += ccNumberCode
                            + "XX" + m_CreditCardNumber.Substring(m_CreditCardNumber.Length - 4, 4);
                    }
                    _Receipt.Description = tempCardDesc;
                    _Receipt.Amount = m_CreditCardAmount;
                    _Receipt.TotalAmount = m_CreditCardAmount;
                    _Receipt.InsertIntoReceiptsTable();
                    // A cardholder name longer than three characters adds a receipt line of type
                    // FEE with zero amounts that carries only the name.
                    if (_CreditCardName != null && _CreditCardName.Length > 3)
                    {
                        _Receipt.LineType = FEE;
                        _Receipt.Description = _CreditCardName;
                        _Receipt.Quantity = 1;
                        _Receipt.Amount = 0;
                        _Receipt.Quantity = 0;
                        _Receipt.TotalAmount = 0;
                        _Receipt.InsertIntoReceiptsTable();
                    }
                
                // Unlike the earlier methods, this test uses >, so an exact payment is not capped.
                // Example: balance 80 and card 100 give a change of 20, and the balance drops by
                // 80, but the payment row and EFT row record 100.
                if (m_CreditCardAmount > outstandingBalance)
                {
                    changeDue = m_CreditCardAmount - outstandingBalance;
                    m_ActualCreditCardAmount = m_CreditCardAmount;
                    m_CreditCardAmount = outstandingBalance;
                }
                outstandingBalance = outstandingBalance - m_CreditCardAmount;
                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
                strSQL.Append(3);
                strSQL.Append(",");
                strSQL.Append(m_ActualCreditCardAmount);
                strSQL.Append(",");
                strSQL.Append(m_TransactionID);
                strSQL.Append(",'");
                strSQL.Append(m_CheckNumber);
                strSQL.Append("')");
                CSUtilities.IssueNonQuery(strSQL.ToString());
				//EFT Data
				strSQL.Remove(0,strSQL.Length);
				// Inserts a new EFT record or updates the existing one, depending on
				// EftTransactionsID. An empty or null transaction number is stored as "0", and the
				// status has its quotes doubled inline.
				if(m_EftTransactionsID == 0)
				{
                    strSQL.Append("INSERT INTO EFTtransactions (MemberID,TransactionID,TableToLinkTO,LinkedTableID,Approved,ApprovalNumber,TransactionNumber,Status,Amount) VALUES(");
                    strSQL.Append(m_MemberID);
                    strSQL.Append(",");
                    strSQL.Append(m_TransactionID);
                    strSQL.Append(",");
                    strSQL.Append(m_EftTableToLinkTo);
                    strSQL.Append(",");
                    strSQL.Append(m_EftLinkedID);
                    strSQL.Append(",");
                    if (m_EftApproved)
                    {
                        strSQL.Append("1");
                    }
                    else
                    {
                        strSQL.Append("0");
                    }
                    strSQL.Append(",'");
                    strSQL.Append(m_EftApprovalNumber);
                    strSQL.Append("','");
                    if (m_EftTransactionNumber == null || m_EftTransactionNumber.Length <= 0)
                    {
                        m_EftTransactionNumber = "0";
                    }
                    strSQL.Append(m_EftTransactionNumber);
                    strSQL.Append("','");
                    strSQL.Append(m_EftStatus?.Replace("'", "''"));
                    strSQL.Append("',");
                    strSQL.Append(m_ActualCreditCardAmount);
                    strSQL.Append(")");
				}
				else
				{
                    strSQL.Append("Update EftTransactions Set MemberID = ");
                    strSQL.Append(m_MemberID);
                    strSQL.Append(",TransactionID = ");
                    strSQL.Append(m_TransactionID);
                    strSQL.Append(",TableToLinkTo = ");
                    strSQL.Append(m_EftTableToLinkTo);
                    strSQL.Append(",LinkedTableID = ");
                    strSQL.Append(m_EftLinkedID);
                    strSQL.Append(",Approved = ");
                    if (m_EftApproved)
                    {
                        strSQL.Append("1");
                    }
                    else
                    {
                        strSQL.Append("0");
                    }
                    strSQL.Append(",ApprovalNumber = '");
                    strSQL.Append(m_EftApprovalNumber);
                    strSQL.Append("',TransactionNumber = '");
                    if (m_EftTransactionNumber == null || m_EftTransactionNumber.Length <= 0)
                    {
                        m_EftTransactionNumber = "0";
                    }
                    strSQL.Append(m_EftTransactionNumber);
                    strSQL.Append("',Status = '");
                    strSQL.Append(m_EftStatus?.Replace("'", "''"));
                    strSQL.Append("',Amount = ");
                    strSQL.Append(m_ActualCreditCardAmount);
                    strSQL.Append(" WHERE EftID = ");
                    strSQL.Append(m_EftTransactionsID);
				}
                CSUtilities.IssueNonQuery(strSQL.ToString());
				strSQL.Remove(0,strSQL.Length);
				// Links processor records that have no transaction yet. CardTransaction rows are
				// matched by AcquirerReference equal to the EFT transaction number; EMV rows are
				// matched by EftId. After an insert above, EftTransactionsID is still 0, so the
				// EMV update matches EftId 0.
				strSQL.Append("Update CardTransaction Set TransactionID = ");
                strSQL.Append(m_TransactionID);
                strSQL.Append(" Where AcquirerReference = '");
                strSQL.Append(m_EftTransactionNumber);
				strSQL.Append("' AND TransactionID = 0");
                CSUtilities.IssueNonQuery(strSQL.ToString());
				strSQL.Remove(0,strSQL.Length);
				strSQL.Append("Update EMVTransactions Set TransactionID = ");
                strSQL.Append(m_TransactionID);
                strSQL.Append(" Where EftId = ");
                strSQL.Append(m_EftTransactionsID);
				strSQL.Append(" AND TransactionID = 0");
                CSUtilities.IssueNonQuery(strSQL.ToString());
			}
			//ach
			if (m_AchAmount > 0)
			{
                // ACH uses the DISCOUNT constant as its payment-method ID. The EFT row records the
                // capped amount, and only CardTransaction is linked afterwards, not
                // EMVTransactions.
                if (_IsRefund && m_AchAmount > 0)
                    m_AchAmount *= -1;
                InsertIntoAmountTendered(DISCOUNT, m_AchAmount);
                    _Receipt.LineType = (int)Services.ReceiptLineType.PAYMENT;
                    _Receipt.Quantity = 1;
                    _Receipt.Description = "EFT Payment";
                    _Receipt.Amount = m_AchAmount;
                    _Receipt.TotalAmount = m_AchAmount;
                    _Receipt.InsertIntoReceiptsTable();
                
                if (m_AchAmount > outstandingBalance)
                {
                    changeDue = m_AchAmount - outstandingBalance;
                    m_AchAmount = outstandingBalance;
                }
                outstandingBalance = outstandingBalance - m_AchAmount;
                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
                strSQL.Append(DISCOUNT);
                strSQL.Append(",");
                strSQL.Append(m_AchAmount);
                strSQL.Append(",");
                strSQL.Append(m_TransactionID);
                strSQL.Append(",'");
                strSQL.Append(m_CheckNumber);
                strSQL.Append("')");
                CSUtilities.IssueNonQuery(strSQL.ToString());
				//EFT Data
				strSQL.Remove(0,strSQL.Length);
				if(m_EftTransactionsID == 0)
				{
                    strSQL.Append("INSERT INTO EFTtransactions (MemberID,TransactionID,TableToLinkTO,LinkedTableID,Approved,ApprovalNumber,TransactionNumber,Status,Amount) VALUES(");
                    strSQL.Append(m_MemberID);
                    strSQL.Append(",");
                    strSQL.Append(m_TransactionID);
                    strSQL.Append(",");
                    strSQL.Append(m_EftTableToLinkTo);
                    strSQL.Append(",");
                    strSQL.Append(m_EftLinkedID);
                    strSQL.Append(",");
                    if (m_EftApproved)
                    {
                        strSQL.Append("1");
                    }
                    else
                    {
                        strSQL.Append("0");
                    }
                    strSQL.Append(",'");
                    strSQL.Append(m_EftApprovalNumber);
                    strSQL.Append("','");
                    if (m_EftTransactionNumber == null || m_EftTransactionNumber.Length <= 0)
                    {
                        m_EftTransactionNumber = "0";
                    }
                    strSQL.Append(m_EftTransactionNumber);
                    strSQL.Append("','");
                    strSQL.Append(m_EftStatus?.Replace("'", "''"));
                    strSQL.Append("',");
                    strSQL.Append(m_AchAmount);
                    strSQL.Append(")");

				}
				else
				{
                    strSQL.Append("Update EftTransactions Set MemberID = ");
                    strSQL.Append(m_MemberID);
                    strSQL.Append(",TransactionID = ");
                    strSQL.Append(m_TransactionID);
                    strSQL.Append(",TableToLinkTo = ");
                    strSQL.Append(m_EftTableToLinkTo);
                    strSQL.Append(",LinkedTableID = ");
                    strSQL.Append(m_EftLinkedID);
                    strSQL.Append(",Approved = ");
                    if (m_EftApproved)
                    {
                        strSQL.Append("1");
                    }
                    else
                    {
                        strSQL.Append("0");
                    }
                    strSQL.Append(",ApprovalNumber = '");
                    strSQL.Append(m_EftApprovalNumber);
                    strSQL.Append("',TransactionNumber = '");
                    if (m_EftTransactionNumber == null || m_EftTransactionNumber.Length <= 0)
                    {
                        m_EftTransactionNumber = "0";
                    }
                    strSQL.Append(m_EftTransactionNumber);
                    strSQL.Append("',Status = '");
                    strSQL.Append(m_EftStatus?.Replace("'", "''"));
                    strSQL.Append("',Amount = ");
                    strSQL.Append(m_AchAmount);
                    strSQL.Append(" WHERE EftID = ");
                    strSQL.Append(m_EftTransactionsID);

				}
                CSUtilities.IssueNonQuery(strSQL.ToString());
				strSQL.Remove(0,strSQL.Length);
				strSQL.Append("Update CardTransaction Set TransactionID = ");
                strSQL.Append(m_TransactionID);
				strSQL.Append(" Where AcquirerReference = '");
                strSQL.Append(m_EftTransactionNumber);
				strSQL.Append("' AND TransactionID = 0");
                CSUtilities.IssueNonQuery(strSQL.ToString());

			}
			//debit card
			if (m_DebitCardAmount > 0)
			{
                // Debit uses payment-method ID 7. An overpayment here becomes cash back, not
                // change due. The uncapped amount, after any refund negation, is kept for the EFT
                // row.
                if (_IsRefund && m_DebitCardAmount > 0)
                    m_DebitCardAmount *= -1;
                m_ActualDebitCardAmount = m_DebitCardAmount;
                InsertIntoAmountTendered(7, m_DebitCardAmount);
                _Receipt.LineType = (int)Services.ReceiptLineType.PAYMENT;
                _Receipt.Quantity = 1;
                _Receipt.Description = "Debit Card";
                _Receipt.Amount = m_DebitCardAmount;
                _Receipt.TotalAmount = m_DebitCardAmount;
                _Receipt.InsertIntoReceiptsTable();
                // Example: balance 50 and debit 70 give cash back of 20. The payment row records
                // 50 and the EFT row records 70.
                if (m_DebitCardAmount > outstandingBalance)
                {
                    cashBackAmountTemp = m_DebitCardAmount - outstandingBalance;
                    m_DebitCardAmount = outstandingBalance;
                }
                outstandingBalance = outstandingBalance - m_DebitCardAmount;
                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
                strSQL.Append(7);
                strSQL.Append(",");
                strSQL.Append(m_DebitCardAmount);
                strSQL.Append(",");
                strSQL.Append(m_TransactionID);
                strSQL.Append(",'");
                strSQL.Append(m_CheckNumber);
                strSQL.Append("')");
                CSUtilities.IssueNonQuery(strSQL.ToString());
				// NEW CASH BACK CODE
				if (cashBackAmountTemp > 0)
				{
					// Cash back is booked as a negative 'Cash Back' Transactions line under the
					// current details ID, plus a negative TransactionPayments row whose
					// payment-method ID is SALES_TAX.
					StringBuilder strSQL2 = new StringBuilder(250,500);
					strSQL2.Append("INSERT INTO Transactions (TransactionID,TransactionDetailsID,Description,Amount,Quantity,TotalAmount) VALUES(");
					strSQL2.Append(m_TransactionID.ToString() + ",");
					strSQL2.Append(m_TransactionDetailsID.ToString() + ",");
					strSQL2.Append("'Cash Back',-");
					strSQL2.Append(cashBackAmountTemp);
					strSQL2.Append(",1,");
					strSQL2.Append("-" + cashBackAmountTemp + ")");
                    CSUtilities.IssueNonQuery(strSQL2.ToString());
					strSQL.Remove(0,strSQL.Length);
					strSQL.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
                    strSQL.Append(SALES_TAX);
					strSQL.Append(",-");
					strSQL.Append(cashBackAmountTemp);
					strSQL.Append(",");
					strSQL.Append(m_TransactionID);
					strSQL.Append(",'");
					strSQL.Append(m_CheckNumber);
					strSQL.Append("')");
                    CSUtilities.IssueNonQuery(strSQL.ToString());
				}
				strSQL.Remove(0,strSQL.Length);
				//EFT Data
				if(m_EftTransactionsID == 0)
				{
                    // Same EFT insert-or-update as for credit cards, using the uncapped debit
                    // amount, followed by the same CardTransaction and EMVTransactions linking.
                    strSQL.Append("INSERT INTO EFTtransactions (MemberID,TransactionID,TableToLinkTO,LinkedTableID,Approved,ApprovalNumber,TransactionNumber,Status,Amount) VALUES(");
                    strSQL.Append(m_MemberID);
                    strSQL.Append(",");
                    strSQL.Append(m_TransactionID);
                    strSQL.Append(",");
                    strSQL.Append(m_EftTableToLinkTo);
                    strSQL.Append(",");
                    strSQL.Append(m_EftLinkedID);
                    strSQL.Append(",");
                    if (m_EftApproved)
                    {
                        strSQL.Append("1");
                    }
                    else
                    {
                        strSQL.Append("0");
                    }
                    strSQL.Append(",'");
                    strSQL.Append(m_EftApprovalNumber);
                    strSQL.Append("','");
                    if (m_EftTransactionNumber == null || m_EftTransactionNumber.Length <= 0)
                    {
                        m_EftTransactionNumber = "0";
                    }
                    strSQL.Append(m_EftTransactionNumber);
                    strSQL.Append("','");
                    strSQL.Append(m_EftStatus?.Replace("'", "''"));
                    strSQL.Append("',");
                    strSQL.Append(m_ActualDebitCardAmount);
                    strSQL.Append(")");
				}
				else
				{
                    strSQL.Append("Update EftTransactions Set MemberID = ");
                    strSQL.Append(m_MemberID);
                    strSQL.Append(",TransactionID = ");
                    strSQL.Append(m_TransactionID);
                    strSQL.Append(",TableToLinkTo = ");
                    strSQL.Append(m_EftTableToLinkTo);
                    strSQL.Append(",LinkedTableID = ");
                    strSQL.Append(m_EftLinkedID);
                    strSQL.Append(",Approved = ");
                    if (m_EftApproved)
                    {
                        strSQL.Append("1");
                    }
                    else
                    {
                        strSQL.Append("0");
                    }
                    strSQL.Append(",ApprovalNumber = '");
                    strSQL.Append(m_EftApprovalNumber);
                    strSQL.Append("',TransactionNumber = '");
                    if (m_EftTransactionNumber == null || m_EftTransactionNumber.Length <= 0)
                    {
                        m_EftTransactionNumber = "0";
                    }
                    strSQL.Append(m_EftTransactionNumber);
                    strSQL.Append("',Status = '");
                    strSQL.Append(m_EftStatus?.Replace("'", "''"));
                    strSQL.Append("',Amount = ");
                    strSQL.Append(m_ActualDebitCardAmount);
                    strSQL.Append(" WHERE EftID = ");
                    strSQL.Append(m_EftTransactionsID);
				 }
                CSUtilities.IssueNonQuery(strSQL.ToString());
				strSQL.Remove(0,strSQL.Length);
				strSQL.Append("Update CardTransaction Set TransactionID = ");
                strSQL.Append(m_TransactionID);
                strSQL.Append(" Where AcquirerReference = '");
                strSQL.Append(m_EftTransactionNumber);
				strSQL.Append("' AND TransactionID = 0");
                CSUtilities.IssueNonQuery(strSQL.ToString());
				strSQL.Remove(0,strSQL.Length);
				strSQL.Append("Update EMVTransactions Set TransactionID = ");
                strSQL.Append(m_TransactionID);
                strSQL.Append(" Where EftId = ");
                strSQL.Append(m_EftTransactionsID);
				strSQL.Append(" AND TransactionID = 0");
                CSUtilities.IssueNonQuery(strSQL.ToString());
			}
			//check
			if (m_CheckAmount > 0)
			{
                // Checks use payment-method ID 2 and are capped with >, as cards are. The check
                // number is stored on every TransactionPayments row of the transaction, not only
                // on the check row.
                if (_IsRefund && m_CheckAmount > 0)
                    m_CheckAmount *= -1;
                InsertIntoAmountTendered(2, m_CheckAmount);
                _Receipt.LineType = (int)Services.ReceiptLineType.PAYMENT;
                _Receipt.Description = "Check";
                _Receipt.Quantity = 1;
                _Receipt.Amount = m_CheckAmount;
                _Receipt.TotalAmount = m_CheckAmount;
                _Receipt.InsertIntoReceiptsTable();
                if (m_CheckAmount > outstandingBalance)
                {
                    changeDue = m_CheckAmount - outstandingBalance;
                    m_CheckAmount = outstandingBalance;
                }
                outstandingBalance = outstandingBalance - m_CheckAmount;
                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
                strSQL.Append(2);
                strSQL.Append(",");
                strSQL.Append(m_CheckAmount);
                strSQL.Append(",");
                strSQL.Append(m_TransactionID);
                strSQL.Append(",'");
                strSQL.Append(m_CheckNumber);
                strSQL.Append("')");
                CSUtilities.IssueNonQuery(strSQL.ToString());
            }
            //cash
            if (m_CashAmount > 0 | NoPayment)
			{			
                // Cash is the last method, so it settles whatever balance is left. With
                // NoChangeDue set, cash above the balance is recorded in full and the balance can
                // go below zero.
                if (_IsRefund && m_CashAmount > 0)
                    m_CashAmount *= -1;
                InsertIntoAmountTendered((int)Services.PaymentMethod.CASH, m_CashAmount);		
				_Receipt.LineType = (int)Services.ReceiptLineType.PAYMENT;
				_Receipt.Description = "Cash";
				_Receipt.Quantity = 1;
				_Receipt.Amount = m_CashAmount;
				_Receipt.TotalAmount = m_CashAmount;
				_Receipt.InsertIntoReceiptsTable();
				if (m_CashAmount > outstandingBalance && !_NoChangeDue )
				{
					changeDue = m_CashAmount - outstandingBalance;
					m_CashAmount = outstandingBalance;
				}
				outstandingBalance = outstandingBalance - m_CashAmount;
                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
                strSQL.Append(1);
                strSQL.Append(",");
                strSQL.Append(m_CashAmount);
                strSQL.Append(",");
                strSQL.Append(m_TransactionID);
                strSQL.Append(",'");
                strSQL.Append(m_CheckNumber);
                strSQL.Append("')");
                CSUtilities.IssueNonQuery(strSQL.ToString());
			}
            // changeDue is never negative, so unless NoChangeDue is set this always writes a
            // "Change Due" line, with a value of 0 when the payment is exact. It is tendered under
            // method CANCELLED and written with receipt line type DISCOUNT.
            if (changeDue >= 0 && !_NoChangeDue)
            {
                InsertIntoAmountTendered(CANCELLED, changeDue);
                _Receipt.LineType = DISCOUNT;
                _Receipt.Quantity = 1;
                _Receipt.Description = "Change Due";
                _Receipt.Amount = changeDue;
                _Receipt.TotalAmount = changeDue;
                _Receipt.InsertIntoReceiptsTable();
            }
            // Cash back from the debit block gets its own tendered entry under method SALES_TAX
            // and its own "CASH BACK" receipt line.
            if (cashBackAmountTemp > 0)
            {
                InsertIntoAmountTendered(SALES_TAX, cashBackAmountTemp);
                _Receipt.LineType = DISCOUNT;
                _Receipt.Quantity = 1;
                _Receipt.Description = "CASH BACK";
                _Receipt.Amount = cashBackAmountTemp;
                _Receipt.TotalAmount = cashBackAmountTemp;
                _Receipt.InsertIntoReceiptsTable();
            }
        }
        /// <summary>
        /// Adds one AmountTendered row for the current transaction. A positive amount is written
        /// negative when IsRefund is set or when the method is RENEWAL_FEE; amounts that are
        /// already negative are written as they are.
        /// </summary>
        private void InsertIntoAmountTendered(int paymentMethod, int amount)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("INSERT INTO  AmountTendered(TransactionID,PaymentMethodID,PaymentAmount) VALUES (");
            strSQL.Append(m_TransactionID);
            strSQL.Append(",");
            strSQL.Append(paymentMethod);
            strSQL.Append(",");
            if ((_IsRefund || paymentMethod == RENEWAL_FEE) && amount > 0)
                strSQL.Append("-");
            strSQL.Append(amount);
            strSQL.Append(")");
            CSUtilities.IssueNonQuery(strSQL.ToString());
        }
        //Calculates Tax on a Membership Sale
        public void CalculateTaxOnMembershipSale(int PlanID)
		{

            // Tax-exempt members get a tax of 0. Otherwise the taxable base is FirstPayment, plus
            // RenewalFee on a renewal, plus InitiationFee when the plan's TaxInitiationFee flag is
            // nonzero.
            if (GetTaxExempt(m_MemberID))
            {
                m_TaxAmount = 0;
            }
            else
            {
                int totalAmount = m_FirstPayment;
                if (CSSellMembership.isRenewal)
                {
                    totalAmount += m_RenewalFee;
                }

                int TaxInitiationFee = 0;
                _TaxRateID = 0;
                StringBuilder strSQL = new StringBuilder(150,350);
                strSQL.Append("Select TaxRateID,TaxInitiationFee FROM MembershipPlan WHERE PlanID = ");
                strSQL.Append(PlanID);
                DataSet ds = CSUtilities.GetDataSet("taxRate",strSQL.ToString());
                if(ds != null && ds.Tables[0].Rows.Count >0)
                {
                    // A plan that is missing or has no tax rate leaves TaxRateID at 0. Tax is then
                    // not recalculated, and TaxAmount keeps its previous value.
                    _TaxRateID = (int)ds.Tables[0].Rows[0][0];
                    TaxInitiationFee = Convert.ToInt32(ds.Tables[0].Rows[0][1]);
                }
                if(_TaxRateID > 0)
                {
                    strSQL.Remove(0,strSQL.Length);
                    strSQL.Append("Select TaxRate,Description FROM TaxRates WHERE TaxRateID = ");
                    strSQL.Append(_TaxRateID);
                    ds = CSUtilities.GetDataSet("taxRate",strSQL.ToString());
                    if(ds != null && ds.Tables[0].Rows.Count >0)
                    {
                        //need to add back in the initiation fee
                        if (TaxInitiationFee != 0)
                        {
                            totalAmount += m_InitiationFee;
                        }
                        m_TaxDescription = ds.Tables[0].Rows[0][1].ToString();
                        long taxPersent = (int)ds.Tables[0].Rows[0][0];
                        // Rounds half up by adding 50000 before dividing by 100000. Example: rate
                        // 7000 on a base of 2500 gives 17,500,000, then 17,550,000, then 175.5,
                        // truncated to 175.
                        double tempAmt = taxPersent * totalAmount;
                        tempAmt += 50000;
                        tempAmt /= 100000;
                        try
                        {
                            m_TaxAmount = (int)tempAmt;
                        }
                        catch
                        {
                            m_TaxAmount = (int)(taxPersent * totalAmount + 50000) / 100000;
                        }
                        
                    }
                }
            }
		}
        //posts sale to Account Receivable Table  
        //if amount is not passed it goes to Onaccounttable field
		public void  PostToAccountReceivable(int amount)
		{			
			// Adds a receivable row for the sale and then runs CSBilling's payment posting for the
			// member. The ledger and transaction IDs are written as they stand, so PostToLedger
			// must run first. An amount of 0 means the on-account amount is used instead.
			int dateToday = CSUtilities.GetDate(DateTime.Now);			
            // Queues the responsible member, not necessarily this member, for the accounting
            // screen.
            CSGlobals.AccountingScreen.AddToList(CSUtilities.GetResponsibleMemberID(m_MemberID));
            StringBuilder strSQL = new StringBuilder("INSERT INTO AccountsReceivable (MemberID,GeneralLedgerID,TransactionID,Amount,DueDate,PaymentMethodID,InvoiceID,LifeTime,SalesTypeID,TableToLinkTo,LinkedTableID,Tax,PaymentOptionsID,ClubID) VALUES(",500);
			strSQL.Append(m_MemberID);
			strSQL.Append(",");
            strSQL.Append(m_GeneralLedgerID);
			strSQL.Append(",");
            strSQL.Append(m_TransactionID);
			strSQL.Append(",");
            if (amount != 0)
                strSQL.Append(amount);
            else
                strSQL.Append(m_OnAccountAmount);
			strSQL.Append(",");
			strSQL.Append(dateToday);
            // One customized customer ID stores PaymentMethodID 12; all others store 0.
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_CLUB_FITNESS_NY)
                strSQL.Append(",12");
            else
                strSQL.Append(",0");
            // InvoiceID and LifeTime are 0 and Tax is 1. PaymentOptionsID is the payment plan, and
            // ClubID is the member's own club rather than the current one.
            strSQL.Append(",0,0,");
			strSQL.Append(m_TypeOfSale);
			strSQL.Append(",");
			strSQL.Append(m_TableToLinkTo);
            strSQL.Append(",");
            strSQL.Append(m_IdOfSale);
			strSQL.Append(",1,");
			strSQL.Append(PaymentPlanID);
			strSQL.Append(",");
			strSQL.Append(CSUtilities.GetMembersClubID(m_MemberID));
			strSQL.Append(")");
			CSUtilities.IssueNonQuery(strSQL.ToString());
            // The billing run gets this sale's TaxIncluded and PostedToLedger flags.
            CSBilling billing = new CSBilling();
            billing.TaxIncluded = _TaxIncluded;
            billing.PostedToLedger = _PostedToLedger ;
            billing.PostPayments(m_MemberID);
		}
        //Calculates Tax on Any Sale
        public void CalculateTaxOnSale(int amount, int taxRateID)
		{
			// Same half-up rounding as the membership tax. Example: rate 6000 on 999 gives
			// 5,994,000, then 6,044,000, then 60.44, stored as 60. A taxRateID of 0 or less, or a
			// missing rate row, leaves TaxAmount unchanged.
			StringBuilder strSQL = new StringBuilder(150,350);
            if (taxRateID > 0)
            {
                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("Select TaxRate FROM TaxRates WHERE TaxRateID = ");
                strSQL.Append(taxRateID);
                DataSet ds = CSUtilities.GetDataSet("taxRate", strSQL.ToString());
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    long taxPersent = (int)ds.Tables[0].Rows[0][0];
                    double tempAmt = taxPersent * amount;
                    tempAmt += 50000;
                    tempAmt /= 100000;
                    try
                    {
                        m_TaxAmount = (int)tempAmt;
                    }
                    catch {
                        m_TaxAmount = (int)(taxPersent * amount + 50000) / 100000;
                    }
                }
            }
		}
		//Post an Item to TransactionDetails and Transactions
		public void PostTransaction()
		{
            //create a new transaction
            if (m_TransactionDetailsID == 0)
			{
				// The first item of a sale creates the TransactionsDetails header that all its
				// Transactions lines share.
				PostToTransactionDetails();
			}

            string tempDescription = m_ItemDescription;
            // Quotes are doubled because the description is placed inside a quoted SQL literal.
            // The description must not be null; Init sets it to an empty string.
            tempDescription = tempDescription.Replace("'", "''");

			// Example: AmountOfThisItem 250 and QuantityOfThisItem 3 give a TotalAmount of 750.
			m_TotalAmountOfThisItem = m_AmountOfThisItem * m_QuantityOfThisItem;
			
            StringBuilder strSQL = new StringBuilder(250,500); 
			strSQL.Append("INSERT INTO Transactions (TransactionID,TransactionDetailsID,Description,Amount,Quantity,TotalAmount) VALUES(");
			strSQL.Append(m_TransactionID + ",");
			strSQL.Append(m_TransactionDetailsID + ",");
            strSQL.Append("'" + tempDescription + "',");
			strSQL.Append(m_AmountOfThisItem + ",");
			strSQL.Append(m_QuantityOfThisItem + ",");
			strSQL.Append(m_TotalAmountOfThisItem + ")");
			CSUtilities.IssueNonQuery(strSQL.ToString());
            // The discount line is written after the first item and is then blocked for the rest
            // of the sale.
            if (m_DiscountAmount > 0 && !_DiscountTransactionHasBeenPosted)
            {
                PostSalesDiscount();
                _DiscountTransactionHasBeenPosted = true;
            }

        }
		public void PostSalesDiscount()
		{
			// Writes the discount as a 'Sales Discount' line with quantity 1. A positive discount
			// is prefixed with a minus sign, so 300 is stored as -300.
			if (m_TransactionDetailsID == 0)
			{
				PostToTransactionDetails();
			}
		
			StringBuilder strSQL = new StringBuilder(250,500); 
			strSQL.Append("INSERT INTO Transactions (TransactionID,TransactionDetailsID,Description,Amount,Quantity,TotalAmount) VALUES(");
			strSQL.Append(m_TransactionID + ",");
			strSQL.Append(m_TransactionDetailsID + ",");
            strSQL.Append("'Sales Discount',");
            if (m_DiscountAmount > 0)
                strSQL.Append("-");
			strSQL.Append(m_DiscountAmount);
			strSQL.Append(",1,");
            if (m_DiscountAmount > 0)
                strSQL.Append("-");
			strSQL.Append(m_DiscountAmount + ")");
			CSUtilities.IssueNonQuery(strSQL.ToString());
		}
		/// <summary>
		/// A member is tax exempt when any TaxExempt row exists for them; a query error counts as
		/// not exempt.
		/// </summary>
		public bool GetTaxExempt(int memberID)
		{
			try
			{
				StringBuilder strSQL = new StringBuilder();
				strSQL.Append("Select * from TaxExempt WHERE MemberID = ");
				strSQL.Append(memberID);
				DataSet ds = CSUtilities.GetDataSet("tax exempt",strSQL.ToString());
				if(ds != null && ds.Tables[0].Rows.Count >0)
				{
					return true;
				}
			}
			catch(Exception )
			{return false;}
			return false;
		}
		public void PostToInvoiceDetails()
		{
            // The invoice is addressed to the responsible member. If that lookup fails the error
            // is ignored and the member's own ID is used.
            int tempMemId = m_MemberID;
            try
            {
                tempMemId = Convert.ToInt32(m_MemberID);
                tempMemId = CSUtilities.GetResponsibleMemberID(tempMemId);
            }
            catch (Exception )
            {}
            
            StringBuilder strSQL = new StringBuilder(150,500);
			
            // InvoiceID is 0. Quantity comes from Quantity, not QuantityOfThisItem, and Total is
            // unit amount × quantity + tax. Example: 2000 × 1 + 165 gives 2165.
            strSQL.Append("INSERT INTO InvoiceDetails (InvoiceID,Description,Amount,Quantity,Total,Tax,TransactionDate,PostedDate,GeneralLedgerID,MemberID) VALUES (");
			strSQL.Append("0,'");
            string tempDescription = m_ItemDescription;
            tempDescription = tempDescription.Replace("'", "''");
            strSQL.Append(tempDescription);
			strSQL.Append("',");
			strSQL.Append(m_AmountOfThisItem);
			strSQL.Append(",");
			strSQL.Append(m_Quantity);
			strSQL.Append(",");
            strSQL.Append((m_AmountOfThisItem * m_Quantity) + m_TaxAmount);
			strSQL.Append(",");
			strSQL.Append(m_TaxAmount);
			strSQL.Append(",");
			strSQL.Append(CSUtilities.GetDate(DateTime.Now));
			strSQL.Append(",");
			strSQL.Append(CSUtilities.GetDate(DateTime.Now));
			strSQL.Append(",");
			strSQL.Append(m_GeneralLedgerID);
            strSQL.Append(","+tempMemId+")");
			CSUtilities.IssueNonQuery(strSQL.ToString());
			strSQL.Remove(0,strSQL.Length);
			// The invoiced ledger row is marked posted with today's date, so GeneralLedgerID must
			// already be set by PostToLedger.
			strSQL.Append("Update GeneralLedger SET Posted = 1, DatePosted = ");
			strSQL.Append(CSUtilities.GetDate(DateTime.Now));
			strSQL.Append(" WHERE GeneralLedgerID = ");
			strSQL.Append(m_GeneralLedgerID);
			CSUtilities.IssueNonQuery(strSQL.ToString());
            int totalfee = (m_AmountOfThisItem * m_Quantity) + m_TaxAmount;
            CSGlobals.AccountingScreen.AddToList(CSUtilities.GetResponsibleMemberID(m_MemberID));
			
			int tDate = CSUtilities.GetDate(DateTime.Now);
            // The matching receivable is for the same total, uses PaymentMethodID 4, InvoiceID 0,
            // LifeTime 0 and Tax 1, and keeps the member's own ID rather than the responsible one.
            // PaymentOptionsID is 0, and no ClubID is written.
            StringBuilder strSQL1 = new StringBuilder("INSERT INTO AccountsReceivable (MemberID,GeneralLedgerID,TransactionID,Amount,DueDate,PaymentMethodID,InvoiceID,LifeTime,SalesTypeID,TableToLinkTo,LinkedTableID,Tax,PaymentOptionsID) VALUES(", 500);
			strSQL1.Append(m_MemberID);
			strSQL1.Append(",");
			strSQL1.Append(m_GeneralLedgerID);
			strSQL1.Append(",");
			strSQL1.Append(m_TransactionID);
			strSQL1.Append(",");
            strSQL1.Append(totalfee);
			strSQL1.Append(",");
			strSQL1.Append(tDate);
            strSQL1.Append(",4");
            strSQL1.Append(",0,0,");
			strSQL1.Append(m_TypeOfSale);
			strSQL1.Append(",");
			strSQL1.Append(m_TableToLinkTo);
            strSQL1.Append(",");
            strSQL1.Append(m_IdOfSale);
			strSQL1.Append(",1,");
			strSQL1.Append("0");
			strSQL1.Append(")");
			CSUtilities.IssueNonQuery(strSQL1.ToString());

		}
	}
}
