/*
 * Records a sale into the club database by building SQL command text and running it through
 * CSUtilities. A single shared instance from GetInstance holds the state of the current sale.
 * Callers call Init to reset it and set its properties, then call the posting methods in order.
 * PostToLedger comes first: it writes the GeneralLedger row and, when TransactionID is still 0,
 * creates the TransactionID that the sales, receivable, transaction-detail, payment, EFT and
 * receipt rows reuse as their link. PostPaymentMethods applies each tendered amount in a fixed
 * order against Quantity × AmountToPost. The tax helpers turn a TaxRates row into TaxAmount with
 * scaled integer arithmetic.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Threading;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace DriverLicenseImport
{
    public class SalesTransaction
    {
        /// <summary>
        /// Sale type codes for TypeOfSale; whatever TypeOfSale holds is written as SalesTypeID by
        /// PostToLedger, PostToSalesTable and PostToAccountReceivable.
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

    
        /// <summary>
        /// The constructor is private so that GetInstance is the only way to get an object, and
        /// every caller shares the same sale state.
        /// </summary>
        private SalesTransaction()
        {
        }

        /// <summary>
        /// Created on the first GetInstance call and never replaced, so state left by one sale
        /// stays until Init clears it.
        /// </summary>
        private static SalesTransaction m_SalesTransactionInstance = null;
        /// <summary>
        /// Guards only the null check and the creation in GetInstance; the methods that read and
        /// write the instance do not take it.
        /// </summary>
        private static Mutex m_Mutex = new Mutex();
        /// <summary>
        /// Receipt writer created once with the instance; PostPaymentMethods sets its fields and
        /// calls InsertIntoReceiptsTable for each receipt line, reusing the same object.
        /// </summary>
        private ElreRia.CSReceipt _Receipt;
        /// <summary>
        /// Date and time as integers from CSUtilities.GetDate and GetTime; set at creation and
        /// refreshed by PostToTransactionDetails, which writes them. Init does not touch them.
        /// </summary>
        private int m_DateOfTransaction;
        private int m_TimeOfTransaction;
        private int m_SalesPersonID;
        private int m_MemberID;
        private int m_TypeOfSale;
        private int m_IdOfSale;
        private string m_ItemDescription;
        private int m_AmountOwed;
        private int m_AmountToPost;
        /// <summary>
        /// Derived, never set from outside: PostToLedger and PostToSalesTable both set it to
        /// m_Quantity × m_AmountToPost just before writing it.
        /// </summary>
        private int m_TotalAmount;
        private int m_ExpirationDateInt;
        private bool m_IsPosted;
        private int m_SoldDate;
        private bool _UsingCreditCardOnFile;
        private bool _IsRefund;
        private int m_PaymentMethod = 0;
        private int m_TableToLinkTo = 0;
        private int m_GeneralLedgerID = 0;
        /// <summary>
        /// Zero means no transaction ID has been allocated yet; PostToLedger allocates one on its
        /// first call and later calls reuse it until Init sets it back to 0.
        /// </summary>
        private int m_TransactionID = 0;
        private int m_PaymentPlanID = 0;
        private int m_InitiationFee = 0;
        private int m_FirstPayment = 0;
        /// <summary>
        /// Multiplier for AmountToPost in the ledger, sales and payment totals; Init sets it to 1,
        /// so the total equals AmountToPost unless Quantity is set.
        /// </summary>
        private int m_Quantity = 0;
        private int m_NumberOfVisits = 0;
        private int m_ProrateFirstPayment = 0;
        /// <summary>
        /// Zero makes PostTransaction write a new TransactionsDetails header first; once set, later
        /// item lines attach to that header.
        /// </summary>
        private int m_TransactionDetailsID = 0;
        private int m_AmountOfThisItem = 0;
        private int m_QuantityOfThisItem = 0;
        private int m_TotalAmountOfThisItem = 0;
        private int m_CashAmount = 0;
        private int m_CheckAmount = 0;
        private int m_CreditCardAmount = 0;
        private int m_DebitCardAmount = 0;
        private int m_AchAmount = 0;
        private int m_OnAccountAmount = 0;
        private int m_TaxAmount = 0;
        private int m_GiftCertificateAmount = 0;
        private int m_CouponAmount = 0;
        private int m_DiscountAmount = 0;
        private int m_ChangeDue = 0;
        private int m_EftTableToLinkTo = 0;
        private int m_EftLinkedID = 0;
        private int m_EftTransactionsID = 0;
        private bool m_EftApproved = false;
        /// <summary>
        /// The initial values of these EFT and card fields hold only until the first Init call,
        /// which replaces them with "0" or "".
        /// </summary>
        private string m_EftApprovalNumber = "0";
        private string m_EftTransactionNumber = "0";
        private string m_EftStatus = "0";
        private string m_RawSwipe = "testing";
        private string m_ZipCode = "0";
        private string m_Address = "12 Main Street";
        private string m_CardCode = "cvv";
        private string m_CheckNumber = "0";
        private string m_CreditCardNumber = "";
        private int m_MembershipID = 0;
        private bool m_NewMember = false;
        private int m_RenewalFee = 0;

        public int MemberID { get{ return m_MemberID;} set { m_MemberID = value;  } }
        public int MembershipID { get { return m_MembershipID; } set { m_MembershipID = value; } }
        public int RenewalFee { get{return m_RenewalFee;} set{m_RenewalFee = value;} }
        public int FirstPayment { get { return m_FirstPayment; } set { m_FirstPayment = value; } }
        public int TableToLinkTo { get { return m_TableToLinkTo; } set { m_TableToLinkTo = value; } }
        public int GeneralLedgerID { get { return m_GeneralLedgerID; } set { m_GeneralLedgerID = value; } }
        public int TransactionID { get { return m_TransactionID; } set { m_TransactionID = value; } }//SaleTransaction instance of items sold
        /// <summary>
        /// Write-only; its value reaches the database only as the PaymentPlanID column in
        /// InsertIntoMembershipTable.
        /// </summary>
        public int PaymentPlanID {set{ m_PaymentPlanID = value;}}
        public int TypeOfSale { get { return m_TypeOfSale; } set { m_TypeOfSale = value; } }
        public int SaleID { get { return m_IdOfSale; } set { m_IdOfSale = value; } }//sale ID
        public int PaymentMethod { get { return m_PaymentMethod; } set { m_PaymentMethod = value; } }//payment method used
        public int InitiationFee { get { return m_InitiationFee; } set { m_InitiationFee = value; } }
        public int AmountOwed { get { return m_AmountOwed; } set { m_AmountOwed = value; } }
        public int AmountToPost { get { return m_AmountToPost; } set { m_AmountToPost = value; } }
        /// <summary>
        /// Read-only; InsertMemberSince sets it to true after the join date is stored, and Init
        /// clears it.
        /// </summary>
        public bool NewMember { get { return m_NewMember; } }
        public int Quantity { set { m_Quantity = value; } }
        public int ProrateFirstPayment { get { return m_ProrateFirstPayment; } set { m_ProrateFirstPayment = value; } }
        public string ItemDescription { get { return m_ItemDescription; } set { m_ItemDescription = value; } }
        public int SalesPersonID { get { return m_SalesPersonID; } set { m_SalesPersonID = value; } }
        public int TransactionDetailsID { set { m_TransactionDetailsID = value; } }
        //These properties are used when looking at individual items bought 
        public bool UsingCreditCardOnFile { get { return _UsingCreditCardOnFile; } set { _UsingCreditCardOnFile = value; } }
        public bool IsRefund { set { _IsRefund = value; } }
        public int AmountOfThisItem { get { return m_AmountOfThisItem; } set { m_AmountOfThisItem = value; } }
        public int QuantityOfThisItem { get { return m_QuantityOfThisItem; } set { m_QuantityOfThisItem = value; } }
        public int CashAmount { get { return m_CashAmount; } set { m_CashAmount = value; } }
        public int CheckAmount { get { return m_CheckAmount; } set { m_CheckAmount = value; } }
        public string CheckNumber { set { m_CheckNumber = value; } }
        public int CreditCardAmount { get { return m_CreditCardAmount; } set { m_CreditCardAmount = value; } }
        public string CreditCardNumber { get { return m_CreditCardNumber; } set { m_CreditCardNumber = value; } }
        public int AchAmount { get { return m_AchAmount; } set { m_AchAmount = value; } }
        public int DebitCardAmount { get { return m_DebitCardAmount; } set { m_DebitCardAmount = value; } }
        public int OnAccountAmount { get { return m_OnAccountAmount; } set { m_OnAccountAmount = value; } }
        public int TaxAmount { get { return m_TaxAmount; } set { m_TaxAmount = value; } }
        public int ChangeDue { get { return m_ChangeDue; } }
        public int  GiftCertificateAmount { set { m_GiftCertificateAmount = value; } }
        public int CouponAmount { set { m_CouponAmount = value; } }
        public int DiscountAmount { set { m_DiscountAmount = value; } }
        public int EftTableToLinkTo { set { m_EftTableToLinkTo = value; } }
        public int EftLinkedID { set { m_EftLinkedID = value; } }
        public int EftTransactionsID { set { m_EftTransactionsID = value; } }
        public bool EftApproved { set { m_EftApproved = value; } }
        public string EftApprovalNumber { set { m_EftApprovalNumber = value; } }
        public string EftTransactionNumber { set { m_EftTransactionNumber = value; } }
        public string EftStatus { get { return m_EftStatus; } set { m_EftStatus = value; } }
        public string RawSwipe { get { return m_RawSwipe; } set { m_RawSwipe = value; } }
        public string ZipCode { get { return m_ZipCode; } set { m_ZipCode = value; } }
        public string Address { get { return m_Address; } set { m_Address = value; } }
        public string CardCode { get { return m_CardCode; } set { m_CardCode = value; } }
        public bool IsPosted{set{m_IsPosted =value;} }//Post to general ledger but not into accounts receivable
        public int SoldDate{set{m_SoldDate = value;}}//Post to the sales table then not into accounts received and not into general ledgeer
        public int NumberOfVisits{get{return m_NumberOfVisits;}set{m_NumberOfVisits = value;}}//day passes

        /// <summary>
        /// Returns the one shared instance, creating it on first use with the current date and time
        /// and a new receipt. Later calls return the same object without resetting it, so callers
        /// call Init before starting a new sale.
        /// </summary>
        public static SalesTransaction GetInstance()
        {
            // Blocks so that two threads calling at once cannot both see null and build two
            // instances.
            m_Mutex.WaitOne();
            if (m_SalesTransactionInstance == null)
            {
                m_SalesTransactionInstance = new SalesTransaction();
                m_SalesTransactionInstance.m_DateOfTransaction = CSUtilities.GetDate(DateTime.Now);

                m_SalesTransactionInstance.m_TimeOfTransaction = CSUtilities.GetTime(DateTime.Now);
                m_SalesTransactionInstance._Receipt = new ElreRia.CSReceipt();
            }
            // Released before returning; the returned object is then used without any lock.
            m_Mutex.ReleaseMutex();
            return m_SalesTransactionInstance;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// O'Neil becomes O''Neil. A null comes back as null, and StringBuilder.Append(null) adds
        /// nothing, so that literal becomes ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Checks that a caller-supplied string is a number before it is put into SQL unquoted.
        /// NumberStyles.Number with the invariant culture accepts a sign, surrounding spaces,
        /// commas as group separators and a point as the decimal mark. Null or non-numeric text
        /// throws ArgumentException, so nothing is written.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            if (value == null || !decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                throw new ArgumentException("Value is not a number");
            }
            // Writes the parsed decimal back in invariant form, so "1,234.50" becomes 1234.50 and
            // group separators never reach the SQL.
            return number.ToString(CultureInfo.InvariantCulture);
        }

        //Set all local members to zero for a regular transaction
        public void Init()
        {
            // Resets all per-sale fields so values from the previous sale cannot leak into the
            // next. The transaction date, time and receipt object are left as they are.
            _IsRefund = false;
            m_TransactionDetailsID = 0;
            m_AmountOfThisItem = 0;
            m_RenewalFee = 0;
			m_QuantityOfThisItem = 0;
			m_TotalAmountOfThisItem = 0;
			m_SalesPersonID = 0;
			// The test follows the assignment of 0 above, so after Init SalesPersonID is always 1
			// until a caller sets it.
			if(m_SalesPersonID == 0)
				m_SalesPersonID = 1;
			m_MembershipID = 0;
			m_MemberID = 0;
			m_TableToLinkTo = 0;
			m_AmountOwed = 0;
			m_TypeOfSale = 0;
			m_IdOfSale=0 ;
			m_TotalAmount = 0;
			m_PaymentMethod = 0;
			m_InitiationFee = 0;
			m_FirstPayment = 0;
			m_TaxAmount = 0;
			m_PaymentPlanID = 0;
			// Quantity is reset to 1 rather than 0 so that Quantity × AmountToPost is not zero by
			// default.
			m_Quantity = 1;
			m_ProrateFirstPayment = 0;
			m_ItemDescription = "";
			m_NewMember = false;
			m_CashAmount = 0;
			m_CheckAmount = 0;
			m_CheckNumber = "0";
			m_CreditCardAmount = 0;
			m_AchAmount = 0;
			m_DebitCardAmount = 0;
			m_OnAccountAmount = 0;
			m_GiftCertificateAmount = 0;
			m_CouponAmount = 0;
			m_DiscountAmount = 0;
			m_GeneralLedgerID = 0;
			m_TransactionID = 0;		
			m_EftTableToLinkTo =0;
			m_EftLinkedID = 0;
			m_EftTransactionsID = 0;
			m_EftApproved = false;
			m_EftApprovalNumber = "0";
			m_EftTransactionNumber = "0";
			m_EftStatus = "0";
			m_CreditCardNumber = "";
			// After Init the swipe holds "0" and the zip code, address and card code are empty,
			// whatever initial values the fields had.
			m_RawSwipe = "0";
			m_ZipCode = "";
			m_Address = "";
			m_CardCode = "";
            m_IsPosted = false;
            m_SoldDate = 0;
            m_NumberOfVisits = 0;
			m_ChangeDue = 0;
			_UsingCreditCardOnFile = false;
        }

		/// <summary>
		/// Writes the ledger row, finds the member's newest membership, and stamps that membership
		/// with the transaction ID, in that order. The joinDate and expirationDate arguments are
		/// not read by this body.
		/// </summary>
		public void PostMembershipSale(string joinDate,string expirationDate)
		{
			//Insert into general ledger
			PostToLedger();
            // Runs after PostToLedger because the membership lookup must come before the update,
            // and PostToLedger supplies m_TransactionID.
            GetMembershipIDForTransaction();
            // PostToLedger allocates an ID when it was 0, so this is skipped only when
            // SetTransactionID found no row and left it at 0.
            if (m_TransactionID > 0)
            {
                StringBuilder cmdText = new StringBuilder("Update Memberships Set TransactionID = ");
                cmdText.Append(m_TransactionID);
                cmdText.Append(" Where MembershipID = ");
                cmdText.Append(m_MembershipID);
                CSUtilities.IssueNonQuery(cmdText.ToString());
            }
		}

        /// <summary>
        /// Picks the member's newest membership: rows are sorted by MembershipID descending and the
        /// first row is taken. A null data set throws; no rows sets MembershipID to -1.
        /// </summary>
        private void GetMembershipIDForTransaction()
        {
            StringBuilder cmdText = new StringBuilder("Select MembershipID from Memberships WHERE MemberID = ", 200);
            cmdText.Append(m_MemberID);
            cmdText.Append(" ORDER BY MembershipID DESC");
            DataSet ds = CSUtilities.GetDataSet("Membership ID Query",cmdText.ToString());
            // A null data set is treated as a failed query and raised, rather than mistaken for a
            // member with no memberships.
            if (ds == null)
            {
                throw new Exception("Could not assign new membership ID for member ID " + m_MemberID);
            }
            // -1 marks "no membership found"; PostMembershipSale's update then matches no row, and
            // PostPrimaryMembership would write -1 as the primary membership.
            if (ds.Tables[0].Rows.Count == 0)
            {
                m_MembershipID = -1;
                ds.Dispose();
                ds = null;
            }
            else
            {
                // The unboxing cast needs the column to come back as a 32-bit integer; any other
                // type throws InvalidCastException.
                m_MembershipID =(int)ds.Tables[0].Rows[0]["MembershipID"];
                ds.Dispose();
                ds = null;
            }
        }
        /// <summary>
        /// Inserts a new membership row from the current state. SaleID is written as PlanID, and
        /// the join date is checked by SqlNumber and used for both JoinDate and ActivateDate.
        /// </summary>
        private void InsertIntoMembershipTable(string joinDate, string expirationDate)
        {
            StringBuilder cmdText = new StringBuilder("INSERT INTO MEMBERSHIPS (PlanID,MemberID,JoinDate,ActivateDate,ExpirationDate,SalesPersonID,ContractID,VisitsRemaining,GuestRemaining,Cancelled,DateCancelled,RenewalFee,PaymentPlanID,TransactionID) ",500);
            cmdText.Append("VALUES (");
            cmdText.Append(m_IdOfSale);
            cmdText.Append(",");
            cmdText.Append(m_MemberID);
            cmdText.Append(",");
            cmdText.Append(SqlNumber(joinDate));
            cmdText.Append(",");
            cmdText.Append(SqlNumber(joinDate));
            cmdText.Append(",");
            cmdText.Append(SqlNumber(expirationDate));
            cmdText.Append(",");
            cmdText.Append(m_SalesPersonID);
            // ContractID is fixed at 0, and VisitsRemaining follows from NumberOfVisits.
            cmdText.Append(",0,");
            cmdText.Append(m_NumberOfVisits);
            // GuestRemaining, Cancelled and DateCancelled are all written as 0 for a new
            // membership.
            cmdText.Append(",0,0,0,");
            cmdText.Append(m_RenewalFee);
            cmdText.Append(",");
            cmdText.Append(m_PaymentPlanID);
            cmdText.Append(",");
            cmdText.Append(m_TransactionID);
            cmdText.Append(")");
            // An IssueNonQuery result of -1 is treated as failure and raised with the member ID;
            // other results count as success.
            if (CSUtilities.IssueNonQuery(cmdText.ToString()) == -1)
            {
                throw new Exception("Error inserting into Memberships table for Member ID " + m_MemberID);
            }
        }
        //This is used by all
		public void PostToLedger()
		{
            
            // The current date from CSUtilities.GetDate, as text; it is used as DateSold, and as
            // DatePosted when the row is marked posted.
            string DateSold = CSUtilities.GetDate(System.DateTime.Now).ToString();
            // The ledger total is unit amount times quantity; for example AmountToPost 2500 with
            // Quantity 2 writes Amount 2500, Quantity 2 and TotalAmount 5000.
            m_TotalAmount = m_Quantity * m_AmountToPost;
            // The capacity limit is 500 characters: an Append that would take the command past it
            // throws ArgumentOutOfRangeException, so added columns must keep the command short.
            StringBuilder cmdText = new StringBuilder(300, 500);
			cmdText.Remove(0,cmdText.Length);
			cmdText.Append("Insert INTO GeneralLedger (MemberID,SalesPersonID,TableToLinkTo,LinkedTableID,PaymentMethodID,Posted,DatePosted, DateSold, Amount, Quantity, TotalAmount, InvoiceID, ClubID,DepartmentID, StationID, TransactionID,SalesTypeID,Status) VALUES (");
			cmdText.Append(m_MemberID);
			cmdText.Append(",");
			cmdText.Append(m_SalesPersonID);
			cmdText.Append(",");
			cmdText.Append(m_TableToLinkTo);
			cmdText.Append(",");
			cmdText.Append(m_IdOfSale);	
			cmdText.Append(",");
			cmdText.Append(m_PaymentMethod);
            // IsPosted true writes Posted 1 with today's date as DatePosted; otherwise both are
            // written as 0.
            if (m_IsPosted == true)
            {
                cmdText.Append(",1,");
                cmdText.Append(DateSold);

            }
            else
            {
                cmdText.Append(",0,0");
            }
			cmdText.Append(",");
            cmdText.Append(DateSold);
			cmdText.Append(",");
			cmdText.Append(m_AmountToPost);
			cmdText.Append(",");
			cmdText.Append(m_Quantity);
			cmdText.Append(",");
			cmdText.Append(m_TotalAmount);
			cmdText.Append(",0,");
			//ClubID
			cmdText.Append("1");
			cmdText.Append(",0,");
			//Station ID
			cmdText.Append("1");
            cmdText.Append(",");
            cmdText.Append(m_TransactionID);
            cmdText.Append(",");
            cmdText.Append(m_TypeOfSale);
            cmdText.Append(",0)");
			// Only -1 is treated as a failed insert; the lookup below runs only after an insert
			// that did not report -1.
			if(CSUtilities.IssueNonQuery(cmdText.ToString()) == -1)
			{
				throw new Exception("Could not insert a new record into the General Ledger");
			}
			else
			{
				cmdText.Remove(0,cmdText.Length);
				// Reads back the new key as the highest GeneralLedgerID for this member. This
				// relies on no other row for the same member being inserted between the insert and
				// this query.
				cmdText.Append("Select MAX(GeneralLedgerID) as ID FROM GeneralLedger WHERE MemberID = ");
				cmdText.Append(m_MemberID);
                DataSet ds = null;
                ds = CSUtilities.GetDataSet("GeneralLedger", cmdText.ToString());
                // With no rows returned, m_GeneralLedgerID keeps its earlier value, and the sales
                // and receivable rows would link to that value.
                if (ds.Tables[0].Rows.Count != 0)
                {
                    m_GeneralLedgerID = (int)ds.Tables[0].Rows[0]["ID"];

                }
				// A zero ID means this is the first ledger row of the sale. SetTransactionID
				// creates the ID from this row, and the update writes it back into the row, which
				// was inserted with TransactionID 0.
				if(m_TransactionID == 0)
				{
					//Update backwards here
					SetTransactionID();
					cmdText.Remove(0,cmdText.Length);
					cmdText.Append("UPDATE GeneralLedger SET TransactionID = ");
					cmdText.Append(m_TransactionID);
					cmdText.Append(" WHERE GeneralLedgerID = ");
					cmdText.Append(m_GeneralLedgerID);
					CSUtilities.IssueNonQuery(cmdText.ToString());
				}
			}
		}

		/// <summary>
		/// Allocates a transaction ID by inserting a TransactionID row tied to the current ledger
		/// row and reading back the highest ID for that ledger ID. If nothing is found it leaves
		/// m_TransactionID at 0.
		/// </summary>
		public void SetTransactionID()
		{
			StringBuilder cmdText = new StringBuilder();
			//For now set TransactionGroupID in insert = 0
			cmdText.Append("INSERT INTO TransactionID (TransactionGroupID,GeneralLedgerID) VALUES (");
			cmdText.Append("0,");
			cmdText.Append(m_GeneralLedgerID);
			cmdText.Append(")");
			// The insert result is not checked; a failed insert shows up only as an empty or zero
			// result from the read-back below.
			CSUtilities.IssueNonQuery(cmdText.ToString());
			cmdText.Remove(0,cmdText.Length);
			// Filtering by GeneralLedgerID narrows the MAX to rows made for this ledger entry, so
			// IDs allocated for other ledger rows are not picked.
			cmdText.Append("Select MAX (TransactionID) as ID from TransactionID WHERE GeneralLedgerID = ");
			cmdText.Append(m_GeneralLedgerID);
			DataSet ds = CSUtilities.GetDataSet("ID",cmdText.ToString());
			// Both null and empty results fall through to 0, which PostMembershipSale reads as "no
			// transaction" and so skips its membership update.
			if(ds != null && ds.Tables[0].Rows.Count != 0)
			{
				m_TransactionID = (int)ds.Tables[0].Rows[0]["ID"];
			}
			else
			{
				m_TransactionID = 0;
			}

			ds = null;
		}

		/// <summary>
		/// Makes MembershipID the member's primary membership, clears the CheckInStatus and
		/// Prospect flags, and deletes that member's check-in results with status IDs 2 to 5.
		/// Errors are shown in a message box and not rethrown, so the caller goes on as if it had
		/// succeeded.
		/// </summary>
		public void PostPrimaryMembership()
		{
            OdbcTransaction myTrans = null;
            OdbcConnection myConn = null;
 			try
			{
				StringBuilder cmdText = new StringBuilder("Update Members SET PrimaryMembership = ",200);
				cmdText.Append(m_MembershipID);
                // Set MembershipID before calling, for example through PostMembershipSale;
                // otherwise the value left by Init, 0, is written.
                cmdText.Append(",CheckInStatus = 0,Prospect = 0 ");//CheckInStatus related to looker. 
				cmdText.Append(" WHERE MemberID = ");
				cmdText.Append(m_MemberID);
				if(CSUtilities.IssueNonQuery(cmdText.ToString()) == -1)
				{
					throw new Exception("Could not set Primary Membership");
				}
				// Runs only if the Members update did not return -1, because that case throws to
				// the catch below first.
				StringBuilder cmdTextResults = new StringBuilder("Delete from CheckinResults WHERE MemberID = ",200);
				cmdTextResults.Append(m_MemberID);
                cmdTextResults.Append(" AND CheckinStatusID IN (2,3,4,5)");
				if(CSUtilities.IssueNonQuery(cmdTextResults.ToString()) == -1)
				{
					throw new Exception("Could not set CheckIn Results");
				}
			}
			catch(Exception ex)
			{
				// Both failure exceptions and any database exception end here; the message names
				// the step through ex.Message.
				MessageBox.Show("An error occurred when posting the new primary membership" + "\nError "+ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Stores today's date as the member's DateJoined and, only if the update does not return
		/// -1, sets NewMember to true; on -1 it throws and NewMember stays false.
		/// </summary>
		public void InsertMemberSince()
		{
			string DateSold = CSUtilities.GetDate(System.DateTime.Now).ToString();

			StringBuilder cmdText = new StringBuilder("Update MemberDetails SET DateJoined = ",100);
			cmdText.Append(DateSold);
			cmdText.Append(" WHERE MemberID = ");
			cmdText.Append(m_MemberID);
			if(CSUtilities.IssueNonQuery(cmdText.ToString()) == -1)
			{
				throw new Exception("Could not update datejoined in Member Details Table");
			}
			m_NewMember = true;
		}

		//Post to the sales table for sales analysis
		public void PostToSalesTable()
		{		
            // Writes one analysis row to Sales with the same total as the ledger (Quantity ×
            // AmountToPost). It dates the row with the current date, not the transaction date held
            // by the instance.
            DateTime saleDate = DateTime.Now;
            int dateOfSale = CSUtilities.GetDate(saleDate);
			m_TotalAmount = m_Quantity * m_AmountToPost;
			StringBuilder cmdText = new StringBuilder(500);
            cmdText.Append("INSERT INTO Sales (TableToLinkTo,LinkedTableID,Amount,GeneralLedgerID,TransactionID,DateSold,SalesTypeID) VALUES (");
			cmdText.Append(m_TableToLinkTo);
			cmdText.Append(",");
			cmdText.Append(m_IdOfSale);
			cmdText.Append(",");
			cmdText.Append(m_TotalAmount);
			cmdText.Append(",");
			// The ledger and transaction IDs come from PostToLedger, so this method should run
			// after it; before it they are 0 or from the previous row.
			cmdText.Append(m_GeneralLedgerID);
			cmdText.Append(",");
			cmdText.Append(m_TransactionID);
			cmdText.Append(",");
            cmdText.Append(dateOfSale);
			cmdText.Append(",");
			cmdText.Append(m_TypeOfSale);
			cmdText.Append(")");
			// The result is not checked, so a failed insert here does not stop the sale.
			CSUtilities.IssueNonQuery(cmdText.ToString());
		}
		//So far this is only called from the Sales Transaction 
		//module
		public void PostPaymentMethods()
		{
            // Receipt lines written below carry this member and transaction, so TransactionID must
            // already be set by PostToLedger.
            _Receipt.MemberID = m_MemberID;
            _Receipt.TransactionID = m_TransactionID;
			// Balance starts at Quantity × AmountToPost and each tender below reduces it. The
			// order is discount, coupon, gift certificate, on account, credit card, ACH, debit
			// card, check and then cash, so earlier tenders are applied first.
			int balance = m_Quantity * m_AmountToPost;
			int temporaryChange = 0;
			bool isZeroBalance = false;
            
            // A zero balance forces the cash block to run even when no cash was given, so a free
            // sale still gets cash, payment and receipt rows of 0.
            if (balance == 0)
                isZeroBalance = true;

			StringBuilder InsertTransactionPayments = new StringBuilder(250,500);
            // Each tender block follows the same steps: record the full amount in AmountTendered,
            // add a receipt line, cap the amount at the remaining balance (the excess becomes
            // temporaryChange), subtract it, and record the capped amount in TransactionPayments
            // with the check number.
            if (m_DiscountAmount > 0)
            {
                // The amount tendered is recorded before capping, so AmountTendered keeps what was
                // given while TransactionPayments keeps what was applied.
                InsertIntoAmountTendered(11, m_DiscountAmount);
                _Receipt.LineType = 7;
                _Receipt.Description = "Discount";
                _Receipt.Amount = m_DiscountAmount * -1;
                _Receipt.Quantity = 1;
                _Receipt.TotalAmount = m_DiscountAmount * -1;
                _Receipt.InsertIntoReceiptsTable();
                // Discount, coupon, gift certificate and on-account use >=, while the card, ACH,
                // check and cash blocks use >. With an equal amount the result is the same: change
                // 0 and balance 0.
                if (m_DiscountAmount >= balance)
                {
                    temporaryChange = m_DiscountAmount - balance;
                    m_DiscountAmount = balance;
                }
                // Example: balance 3000 and discount 500 leave 2500 for the tenders that follow.
                balance -= m_DiscountAmount;
                InsertTransactionPayments.Remove(0,InsertTransactionPayments.Length);
                InsertTransactionPayments.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) Values (");
                InsertTransactionPayments.Append(11);
                InsertTransactionPayments.Append(",");
                InsertTransactionPayments.Append(m_DiscountAmount);
                InsertTransactionPayments.Append(",");
                InsertTransactionPayments.Append(m_TransactionID);
                InsertTransactionPayments.Append(",'");
                InsertTransactionPayments.Append(EscapeSql(m_CheckNumber));
                InsertTransactionPayments.Append("')");
                CSUtilities.IssueNonQuery(InsertTransactionPayments.ToString());
            }
			// Unlike the discount line, which is shown negative, the coupon receipt line shows a
			// positive amount.
			if(m_CouponAmount > 0)
			{
				InsertIntoAmountTendered(6,m_CouponAmount);
				_Receipt.LineType = 9;
				_Receipt.Description = "Coupon";
				_Receipt.Quantity = 1;
				_Receipt.Amount = m_CouponAmount;
				_Receipt.TotalAmount = m_CouponAmount;
				_Receipt.InsertIntoReceiptsTable();
				if(m_CouponAmount >= balance)
				{
					temporaryChange = m_CouponAmount - balance;
					m_CouponAmount = balance;
				}
				balance -= m_CouponAmount;
				InsertTransactionPayments.Remove(0,InsertTransactionPayments.Length);
				InsertTransactionPayments.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
				InsertTransactionPayments.Append(6);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_CouponAmount);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_TransactionID);
				InsertTransactionPayments.Append(",'");
				InsertTransactionPayments.Append(EscapeSql(m_CheckNumber));
				InsertTransactionPayments.Append("')");
				CSUtilities.IssueNonQuery(InsertTransactionPayments.ToString());

			}
			// Capping works as above: a 4000 gift certificate against a 2500 balance applies 2500
			// and sets temporaryChange to 1500.
			if(m_GiftCertificateAmount > 0)
			{
				InsertIntoAmountTendered(5,m_GiftCertificateAmount);
				_Receipt.LineType = 9;
				_Receipt.Description = "Gift Certificate";
				_Receipt.Quantity = 1;
				_Receipt.Amount = m_GiftCertificateAmount;
				_Receipt.TotalAmount = m_GiftCertificateAmount;
				_Receipt.InsertIntoReceiptsTable();
				if(m_GiftCertificateAmount >= balance)
				{
					temporaryChange = m_GiftCertificateAmount - balance;
					m_GiftCertificateAmount = balance;
				}
				balance -= m_GiftCertificateAmount;
				InsertTransactionPayments.Remove(0,InsertTransactionPayments.Length);
				InsertTransactionPayments.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
				InsertTransactionPayments.Append(5);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_GiftCertificateAmount);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_TransactionID);
				InsertTransactionPayments.Append(",'");
				InsertTransactionPayments.Append(EscapeSql(m_CheckNumber));
				InsertTransactionPayments.Append("')");
				CSUtilities.IssueNonQuery(InsertTransactionPayments.ToString());

			}
			// The on-account, card, ACH, debit, check and cash blocks negate their amount for a
			// refund after recording the positive amount in AmountTendered. A negative amount is
			// then not above a positive balance, so it is not capped and subtracting it raises the
			// balance.
			if(m_OnAccountAmount > 0)
			{
				InsertIntoAmountTendered(4,m_OnAccountAmount);
				if(_IsRefund == true)
					m_OnAccountAmount *= -1;
				_Receipt.LineType = 9;
				_Receipt.Quantity = 1;
				_Receipt.Description = "On Account";
				_Receipt.Amount = m_OnAccountAmount;
				_Receipt.TotalAmount = m_OnAccountAmount;
				_Receipt.InsertIntoReceiptsTable();
				if(m_OnAccountAmount >= balance)
				{
					temporaryChange = m_OnAccountAmount - balance;
					m_OnAccountAmount = balance;
				}
				balance -= m_OnAccountAmount;
				InsertTransactionPayments.Remove(0,InsertTransactionPayments.Length);
				InsertTransactionPayments.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
				InsertTransactionPayments.Append(4);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_OnAccountAmount);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_TransactionID);
				InsertTransactionPayments.Append(",'");
				InsertTransactionPayments.Append(EscapeSql(m_CheckNumber));
				InsertTransactionPayments.Append("')");
				CSUtilities.IssueNonQuery(InsertTransactionPayments.ToString());

			}
			// Applies credit card tender, then writes or updates an EFT row with the same amount,
			// the approval data and the link fields.
			if(m_CreditCardAmount > 0)
			{
				InsertIntoAmountTendered(3,m_CreditCardAmount);
				if(_IsRefund == true)
					m_CreditCardAmount *= -1;
				_Receipt.LineType = 9;
				string descriptionOnReceipt = "Credit Card ";
				// Numbers of six or more characters get a short label: the first digit 3, 4, 5 or
				// 6 becomes a two-letter code (any other first character is kept as is), followed
				// by XX and the last four characters. A 16-digit number starting with 4 and ending
				// 1111 gives "Credit Card VSXX1111"; shorter numbers leave just "Credit Card ".
				if(m_CreditCardNumber != null && m_CreditCardNumber.Length > 5)
				{
					string manfCode =  m_CreditCardNumber.Substring(0,1);
					if(manfCode.CompareTo("3") == 0)
						manfCode = "AE";
					if(manfCode.CompareTo("4") == 0)
						manfCode = "VS";
					if(manfCode.CompareTo("5") == 0)
						manfCode = "MC";
					if(manfCode.CompareTo("6") == 0)
						manfCode = "DC";
					descriptionOnReceipt = descriptionOnReceipt+manfCode+"XX"+m_CreditCardNumber.Substring(m_CreditCardNumber.Length-4,4);
				}
				_Receipt.Description = descriptionOnReceipt;
				_Receipt.Amount = m_CreditCardAmount;
				_Receipt.TotalAmount = m_CreditCardAmount;
				_Receipt.InsertIntoReceiptsTable();
				if(m_CreditCardAmount > balance)
				{
					temporaryChange = m_CreditCardAmount - balance;
					m_CreditCardAmount = balance;
				}
				balance -= m_CreditCardAmount;
				InsertTransactionPayments.Remove(0,InsertTransactionPayments.Length);
				InsertTransactionPayments.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
				InsertTransactionPayments.Append(3);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_CreditCardAmount);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_TransactionID);
				InsertTransactionPayments.Append(",'");
				InsertTransactionPayments.Append(EscapeSql(m_CheckNumber));
				InsertTransactionPayments.Append("')");
				CSUtilities.IssueNonQuery(InsertTransactionPayments.ToString());
				//Post to eft

				InsertTransactionPayments.Remove(0,InsertTransactionPayments.Length);
				// With no EFT row ID set, a new EFTtransactions row is inserted; otherwise the row
				// with that EftID is updated in place. The ACH and debit blocks below follow the
				// same rule, so each tender type used writes its own EFT row.
				if(m_EftTransactionsID == 0)
				{
					InsertTransactionPayments.Append("INSERT INTO EFTtransactions (MemberID,TransactionID,TableToLinkTO,LinkedTableID,Approved,ApprovalNumber,TransactionNumber,Status,Amount) VALUES(");
					InsertTransactionPayments.Append(m_MemberID);
					InsertTransactionPayments.Append(",");
					InsertTransactionPayments.Append(m_TransactionID);
					InsertTransactionPayments.Append(",");
					InsertTransactionPayments.Append(m_EftTableToLinkTo);
					InsertTransactionPayments.Append(",");
					InsertTransactionPayments.Append(m_EftLinkedID);
					InsertTransactionPayments.Append(",");
					if(m_EftApproved == true)
					{
						InsertTransactionPayments.Append("1");
					}
					else
					{
						InsertTransactionPayments.Append("0");
					}
					InsertTransactionPayments.Append(",'");
					InsertTransactionPayments.Append(EscapeSql(m_EftApprovalNumber));
					InsertTransactionPayments.Append("','");
					// An empty or null transaction number is replaced by "0" in the field itself,
					// so the value stays "0" for later EFT writes in the same call.
					if(m_EftTransactionNumber == null || m_EftTransactionNumber.Length == 0)
					{
						m_EftTransactionNumber = "0";	
					}
					InsertTransactionPayments.Append(EscapeSql(m_EftTransactionNumber));
					InsertTransactionPayments.Append("','");
					InsertTransactionPayments.Append(EscapeSql(m_EftStatus));
					InsertTransactionPayments.Append("',");
					InsertTransactionPayments.Append(m_CreditCardAmount);
					InsertTransactionPayments.Append(")");
				}
				else
				{
					InsertTransactionPayments.Append("Update EftTransactions Set MemberID = ");
					InsertTransactionPayments.Append(m_MemberID);
					InsertTransactionPayments.Append(",TransactionID = ");
					InsertTransactionPayments.Append(m_TransactionID);
					InsertTransactionPayments.Append(",TableToLinkTo = ");
					InsertTransactionPayments.Append(m_EftTableToLinkTo);
					InsertTransactionPayments.Append(",LinkedTableID = ");
					InsertTransactionPayments.Append(m_EftLinkedID);
					InsertTransactionPayments.Append(",Approved = ");
					if(m_EftApproved == true)
					{
						InsertTransactionPayments.Append("1");
					}
					else
					{
						InsertTransactionPayments.Append("0");
					}
					InsertTransactionPayments.Append(",ApprovalNumber = '");
					InsertTransactionPayments.Append(EscapeSql(m_EftApprovalNumber));
					InsertTransactionPayments.Append("',TransactionNumber = '");
                    if (m_EftTransactionNumber == null || m_EftTransactionNumber.Length == 0)
					{
						m_EftTransactionNumber = "0";	
					}
					InsertTransactionPayments.Append(EscapeSql(m_EftTransactionNumber));
					InsertTransactionPayments.Append("',Status = '");
					InsertTransactionPayments.Append(EscapeSql(m_EftStatus));
					InsertTransactionPayments.Append("',Amount = ");
					InsertTransactionPayments.Append(m_CreditCardAmount);
					InsertTransactionPayments.Append(" WHERE EftID = ");
					InsertTransactionPayments.Append(m_EftTransactionsID);
				}
				CSUtilities.IssueNonQuery(InsertTransactionPayments.ToString());
			}
			// ACH tender uses payment method 10. It writes AmountTendered, receipt, payment and
			// EFT rows the same way as credit card, but with a fixed "EFT Payment" receipt label.
			if(m_AchAmount > 0)
			{
				InsertIntoAmountTendered(10,m_AchAmount);
				if(_IsRefund == true)
					m_AchAmount *= -1;
				_Receipt.LineType = 9;
				_Receipt.Quantity = 1;
				_Receipt.Description = "EFT Payment";
				_Receipt.Amount = m_AchAmount;
				_Receipt.TotalAmount = m_AchAmount;
				_Receipt.InsertIntoReceiptsTable();
				if(m_AchAmount > balance)
				{
					temporaryChange = m_AchAmount - balance;
					m_AchAmount = balance;
				}
				balance -= m_AchAmount;
				InsertTransactionPayments.Remove(0,InsertTransactionPayments.Length);
				InsertTransactionPayments.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
				InsertTransactionPayments.Append(10);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_AchAmount);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_TransactionID);
				InsertTransactionPayments.Append(",'");
				InsertTransactionPayments.Append(EscapeSql(m_CheckNumber));
				InsertTransactionPayments.Append("')");
				CSUtilities.IssueNonQuery(InsertTransactionPayments.ToString());
				//Debit Card is basically the same as Ach
				InsertTransactionPayments.Remove(0,InsertTransactionPayments.Length);
				if(m_EftTransactionsID == 0)
				{
					InsertTransactionPayments.Append("INSERT INTO EFTtransactions (MemberID,TransactionID,TableToLinkTO,LinkedTableID,Approved,ApprovalNumber,TransactionNumber,Status,Amount) VALUES(");
					InsertTransactionPayments.Append(m_MemberID);
					InsertTransactionPayments.Append(",");
					InsertTransactionPayments.Append(m_TransactionID);
					InsertTransactionPayments.Append(",");
					InsertTransactionPayments.Append(m_EftTableToLinkTo);
					InsertTransactionPayments.Append(",");
					InsertTransactionPayments.Append(m_EftLinkedID);
					InsertTransactionPayments.Append(",");
					if(m_EftApproved == true)
					{
						InsertTransactionPayments.Append("1");
					}
					else
					{
						InsertTransactionPayments.Append("0");
					}
					InsertTransactionPayments.Append(",'");
					InsertTransactionPayments.Append(EscapeSql(m_EftApprovalNumber));
					InsertTransactionPayments.Append("','");
                    if (m_EftTransactionNumber == null || m_EftTransactionNumber.Length == 0)
					{
						m_EftTransactionNumber = "0";	
					}
					InsertTransactionPayments.Append(EscapeSql(m_EftTransactionNumber));
					InsertTransactionPayments.Append("','");
					InsertTransactionPayments.Append(EscapeSql(m_EftStatus));
					InsertTransactionPayments.Append("',");
					InsertTransactionPayments.Append(m_AchAmount);
					InsertTransactionPayments.Append(")");
				}
				else
				{
					InsertTransactionPayments.Append("Update EftTransactions Set MemberID = ");
					InsertTransactionPayments.Append(m_MemberID);
					InsertTransactionPayments.Append(",TransactionID = ");
					InsertTransactionPayments.Append(m_TransactionID);
					InsertTransactionPayments.Append(",TableToLinkTo = ");
					InsertTransactionPayments.Append(m_EftTableToLinkTo);
					InsertTransactionPayments.Append(",LinkedTableID = ");
					InsertTransactionPayments.Append(m_EftLinkedID);
					InsertTransactionPayments.Append(",Approved = ");
					if(m_EftApproved == true)
					{
						InsertTransactionPayments.Append("1");
					}
					else
					{
						InsertTransactionPayments.Append("0");
					}
					InsertTransactionPayments.Append(",ApprovalNumber = '");
					InsertTransactionPayments.Append(EscapeSql(m_EftApprovalNumber));
					InsertTransactionPayments.Append("',TransactionNumber = '");
                    if (m_EftTransactionNumber == null || m_EftTransactionNumber.Length == 0)
					{
						m_EftTransactionNumber = "0";	
					}
					InsertTransactionPayments.Append(EscapeSql(m_EftTransactionNumber));
					InsertTransactionPayments.Append("',Status = '");
					InsertTransactionPayments.Append(EscapeSql(m_EftStatus));
					InsertTransactionPayments.Append("',Amount = ");
					InsertTransactionPayments.Append(m_AchAmount);
					InsertTransactionPayments.Append(" WHERE EftID = ");
					InsertTransactionPayments.Append(m_EftTransactionsID);
				}
				CSUtilities.IssueNonQuery(InsertTransactionPayments.ToString());
			}
			// Debit card tender uses payment method 7, with the same EFT insert-or-update rule.
			// Its EFT row carries the debit amount after the refund sign and capping.
			if(m_DebitCardAmount > 0)
			{
				InsertIntoAmountTendered(7,m_DebitCardAmount);
				if(_IsRefund == true)
					m_DebitCardAmount *= -1;
				_Receipt.LineType = 9;
				_Receipt.Quantity = 1;
				_Receipt.Description = "Debit Card";
				_Receipt.Amount = m_DebitCardAmount;
				_Receipt.TotalAmount = m_DebitCardAmount;
				_Receipt.InsertIntoReceiptsTable();
				if(m_DebitCardAmount > balance)
				{
					temporaryChange = m_DebitCardAmount - balance;
					m_DebitCardAmount = balance;
				}
				balance -= m_DebitCardAmount;
				InsertTransactionPayments.Remove(0,InsertTransactionPayments.Length);
				InsertTransactionPayments.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
				InsertTransactionPayments.Append(7);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_DebitCardAmount);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_TransactionID);
				InsertTransactionPayments.Append(",'");
				InsertTransactionPayments.Append(EscapeSql(m_CheckNumber));
				InsertTransactionPayments.Append("')");
				CSUtilities.IssueNonQuery(InsertTransactionPayments.ToString());

				InsertTransactionPayments.Remove(0,InsertTransactionPayments.Length);
				if(m_EftTransactionsID == 0)
				{
					InsertTransactionPayments.Append("INSERT INTO EFTtransactions (MemberID,TransactionID,TableToLinkTO,LinkedTableID,Approved,ApprovalNumber,TransactionNumber,Status,Amount) VALUES(");
					InsertTransactionPayments.Append(m_MemberID);
					InsertTransactionPayments.Append(",");
					InsertTransactionPayments.Append(m_TransactionID);
					InsertTransactionPayments.Append(",");
					InsertTransactionPayments.Append(m_EftTableToLinkTo);
					InsertTransactionPayments.Append(",");
					InsertTransactionPayments.Append(m_EftLinkedID);
					InsertTransactionPayments.Append(",");
					if(m_EftApproved == true)
					{
						InsertTransactionPayments.Append("1");
					}
					else
					{
						InsertTransactionPayments.Append("0");
					}
					InsertTransactionPayments.Append(",'");
					InsertTransactionPayments.Append(EscapeSql(m_EftApprovalNumber));
					InsertTransactionPayments.Append("','");
                    if (m_EftTransactionNumber == null || m_EftTransactionNumber.Length == 0)
					{
						m_EftTransactionNumber = "0";	
					}
					InsertTransactionPayments.Append(EscapeSql(m_EftTransactionNumber));
					InsertTransactionPayments.Append("','");
					InsertTransactionPayments.Append(EscapeSql(m_EftStatus));
					InsertTransactionPayments.Append("',");
					InsertTransactionPayments.Append(m_DebitCardAmount);
					InsertTransactionPayments.Append(")");
				}
				else
				{
					InsertTransactionPayments.Append("Update EftTransactions Set MemberID = ");
					InsertTransactionPayments.Append(m_MemberID);
					InsertTransactionPayments.Append(",TransactionID = ");
					InsertTransactionPayments.Append(m_TransactionID);
					InsertTransactionPayments.Append(",TableToLinkTo = ");
					InsertTransactionPayments.Append(m_EftTableToLinkTo);
					InsertTransactionPayments.Append(",LinkedTableID = ");
					InsertTransactionPayments.Append(m_EftLinkedID);
					InsertTransactionPayments.Append(",Approved = ");
					if(m_EftApproved == true)
					{
						InsertTransactionPayments.Append("1");
					}
					else
					{
						InsertTransactionPayments.Append("0");
					}
					InsertTransactionPayments.Append(",ApprovalNumber = '");
					InsertTransactionPayments.Append(EscapeSql(m_EftApprovalNumber));
					InsertTransactionPayments.Append("',TransactionNumber = '");
                    if (m_EftTransactionNumber == null || m_EftTransactionNumber.Length == 0)
					{
						m_EftTransactionNumber = "0";	
					}
					InsertTransactionPayments.Append(EscapeSql(m_EftTransactionNumber));
					InsertTransactionPayments.Append("',Status = '");
					InsertTransactionPayments.Append(EscapeSql(m_EftStatus));
					InsertTransactionPayments.Append("',Amount = ");
					InsertTransactionPayments.Append(m_DebitCardAmount);
					InsertTransactionPayments.Append(" WHERE EftID = ");
					InsertTransactionPayments.Append(m_EftTransactionsID);
				}
				CSUtilities.IssueNonQuery(InsertTransactionPayments.ToString());
			}
			// Check tender writes no EFT row. Its check number is also put on every other payment
			// row written in this call.
			if(m_CheckAmount > 0)
			{
				InsertIntoAmountTendered(2,m_CheckAmount);
				if(_IsRefund == true)
					m_CheckAmount *= -1;
				_Receipt.LineType = 9;
				_Receipt.Description = "Check";
				_Receipt.Quantity = 1;
				_Receipt.Amount = m_CheckAmount;
				_Receipt.TotalAmount = m_CheckAmount;
				_Receipt.InsertIntoReceiptsTable();
				if(m_CheckAmount > balance)
				{
					temporaryChange = m_CheckAmount - balance;
					m_CheckAmount = balance;
				}
				balance -= m_CheckAmount;
				InsertTransactionPayments.Remove(0,InsertTransactionPayments.Length);
				InsertTransactionPayments.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
				InsertTransactionPayments.Append(2);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_CheckAmount);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_TransactionID);
				InsertTransactionPayments.Append(",'");
				InsertTransactionPayments.Append(EscapeSql(m_CheckNumber));
				InsertTransactionPayments.Append("')");
				CSUtilities.IssueNonQuery(InsertTransactionPayments.ToString());

			}
			// Cash comes last, so it absorbs whatever balance is left. Example: balance 3000,
			// coupon 500 and cash 4000 apply 500 and 2500, and the change becomes 4000 − 2500 =
			// 1500.
			if(m_CashAmount > 0 || isZeroBalance)
			{
				InsertIntoAmountTendered(1,m_CashAmount);
				if(_IsRefund == true)
					m_CashAmount *= -1;
				_Receipt.LineType = 9;
				_Receipt.Description = "Cash";
				_Receipt.Quantity = 1;
				_Receipt.Amount = m_CashAmount;
				_Receipt.TotalAmount = m_CashAmount;
				_Receipt.InsertIntoReceiptsTable();
				if(m_CashAmount > balance)
				{
					temporaryChange = m_CashAmount - balance;
					m_CashAmount = balance;
				}
				balance -= m_CashAmount;
				InsertTransactionPayments.Remove(0,InsertTransactionPayments.Length);
				InsertTransactionPayments.Append("INSERT INTO TransactionPayments (PaymentMethodID,PaymentAmount,TransactionID,CheckNumber) VALUES (");
				InsertTransactionPayments.Append(1);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_CashAmount);
				InsertTransactionPayments.Append(",");
				InsertTransactionPayments.Append(m_TransactionID);
				InsertTransactionPayments.Append(",'");
				InsertTransactionPayments.Append(EscapeSql(m_CheckNumber));
				InsertTransactionPayments.Append("')");
				CSUtilities.IssueNonQuery(InsertTransactionPayments.ToString());
			}
			//What is the change
			if(temporaryChange >= 0)
			{
				// temporaryChange starts at 0 and is only ever set to amount − balance when amount
				// is at least balance, so it is never negative and a Change Due line is written on
				// every call, often for 0. Each capping block overwrites it rather than adding to
				// it, so only the last capped tender's excess is recorded.
				InsertIntoAmountTendered(12,temporaryChange);
				_Receipt.LineType = 10;
				_Receipt.Quantity = 1;
				_Receipt.Description = "Change Due";
				_Receipt.Amount = temporaryChange;
				_Receipt.TotalAmount = temporaryChange;
				_Receipt.InsertIntoReceiptsTable();
			}
		}
		/// <summary>
		/// Records one tendered amount against the current transaction ID and payment method ID;
		/// the result is not checked, so a failed insert does not stop PostPaymentMethods.
		/// </summary>
		private void InsertIntoAmountTendered(int paymentMethod,int amount)
		{
			StringBuilder insert = new StringBuilder();
			insert.Append("INSERT INTO  AmountTendered(TransactionID,PaymentMethodID,PaymentAmount) VALUES (");
			insert.Append(m_TransactionID);
			insert.Append(",");
			insert.Append(paymentMethod);
			insert.Append(",");
			insert.Append(amount);
			insert.Append(")");
			CSUtilities.IssueNonQuery(insert.ToString());
		}
		/// <summary>
		/// Adds the tax for a membership sale to TaxAmount; it does not replace it. The taxable
		/// amount is FirstPayment, plus InitiationFee when the plan's TaxInitiationFee column is
		/// nonzero. If the plan or its tax rate is not found, TaxAmount is left unchanged.
		/// </summary>
		public void CalculateTaxOnMembershipSale(int PlanID)
		{
			// FirstPayment must be set before the call; after Init it is 0, which adds 0 tax
			// unless the initiation fee is taxed.
			int amount = m_FirstPayment;
			int isTaxOnInitiation = 0;
			int taxRateID = 0;
			//Now get the tax for this item 
			StringBuilder cmdText = new StringBuilder(150,350);
			cmdText.Append("Select TaxRateID,TaxInitiationFee FROM MembershipPlan WHERE PlanID = ");
			cmdText.Append(PlanID);
			DataSet ds = CSUtilities.GetDataSet("taxRate",cmdText.ToString());
			// Reads the two plan columns by position, so the Select list order (TaxRateID first,
			// then TaxInitiationFee) must not change.
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				taxRateID = (int)ds.Tables[0].Rows[0][0];
				// Convert.ToInt32 accepts the flag column as any numeric or boolean type, while
				// the rate ID above must unbox as an int.
				isTaxOnInitiation = Convert.ToInt32(ds.Tables[0].Rows[0][1]);

			}
			// A rate ID of 0 or less, which includes a plan that was not found, skips taxing.
			if(taxRateID > 0)
			{
				cmdText.Remove(0,cmdText.Length);
				cmdText.Append("Select TaxRate FROM TaxRates WHERE TaxRateID = ");
				cmdText.Append(taxRateID);
				ds = CSUtilities.GetDataSet("taxRate",cmdText.ToString());
				if(ds != null && ds.Tables[0].Rows.Count > 0)
				{
					// The initiation fee is added only once a rate row exists, so the amount is
					// not changed when no tax applies.
					if(isTaxOnInitiation != 0)
					{
						amount += m_InitiationFee;
					}
					// The TaxRate column must come back as a 32-bit integer for the unboxing cast;
					// it is then widened to long so the product is computed in 64 bits.
					long taxRate = (int)ds.Tables[0].Rows[0][0];
                    // The product is scaled down by 100000 after adding 49000, then rounded to the
                    // nearest whole number. Example: rate 7000 and amount 10000 give 70,000,000,
                    // then 70,049,000, then 700.49, which rounds to 700.
                    double d = taxRate * amount;
                    d += 49000;
                    d /= 100000;
					try
					{
						// Convert.ToInt32(double) rounds to the nearest integer, with exact halves
						// going to the even neighbour, and throws OverflowException when the
						// result is outside the int range.
						m_TaxAmount += Convert.ToInt32(d);

					}
					catch
					{
						// On an exception the tax is recomputed with whole-number division after
						// adding 50000; the 7000 × 10000 case gives 70,050,000 / 100000 = 700.
						m_TaxAmount += (int)((taxRate*amount)+50000)/100000;
					}
				}
			}
		}
		/// <summary>
		/// Writes one receivable row for the current ledger entry. payment and dueDate are checked
		/// by SqlNumber first, so non-numeric text throws before anything is written.
		/// </summary>
		public void PostToAccountReceivable(string payment,string dueDate)
		{
			StringBuilder cmdText = new StringBuilder("INSERT INTO AccountsReceivable (MemberID,GeneralLedgerID,TransactionID,Amount,DueDate,PaymentMethodID,InvoiceID,LifeTime,SalesTypeID,TableToLinkTo,LinkedTableID,Tax) VALUES(",500);
			cmdText.Append(m_MemberID);
			cmdText.Append(",");
			cmdText.Append(m_GeneralLedgerID);
			cmdText.Append(",");
			cmdText.Append(m_TransactionID);
			cmdText.Append(",");
			cmdText.Append(SqlNumber(payment));
			cmdText.Append(",");
			cmdText.Append(SqlNumber(dueDate));
			cmdText.Append(",");
			cmdText.Append(m_PaymentMethod);
			// InvoiceID is written as 0 and LifeTime as 1, and the Tax column is always 0;
			// TaxAmount is not used here.
			cmdText.Append(",0,1,");
			cmdText.Append(m_TypeOfSale);
			cmdText.Append(",");
			cmdText.Append(m_TableToLinkTo);
			cmdText.Append(",");
			cmdText.Append(m_IdOfSale);
			cmdText.Append(",0)");
			CSUtilities.IssueNonQuery(cmdText.ToString());

		}
		/// <summary>
		/// Sets TaxAmount from an amount and a rate ID, replacing any earlier value, unlike the
		/// membership version, which adds to it. A rate ID of 0 or less, or a rate that is not
		/// found, leaves TaxAmount as it was.
		/// </summary>
		public void CalculateTaxOnSale(int amount,int taxRateID)
		{

			StringBuilder cmdText = new StringBuilder(150,350);
			
			if(taxRateID > 0)
			{
				cmdText.Remove(0,cmdText.Length);
				cmdText.Append("Select TaxRate FROM TaxRates WHERE TaxRateID = ");
				cmdText.Append(taxRateID);
				DataSet ds = CSUtilities.GetDataSet("taxRate",cmdText.ToString());
				if(ds != null && ds.Tables[0].Rows.Count > 0)
				{

					long taxRate = (int)ds.Tables[0].Rows[0][0];
                    double d = taxRate * amount;
                    d += 49000;
                    d /= 100000;
					try
					{
						// Same scaling as the membership tax: rate 8250 and amount 2000 give
						// 16,500,000, then 16,549,000, then 165.49, which rounds to 165.
						m_TaxAmount = Convert.ToInt32(d);

					}
					catch
					{
						// This fallback adds 49000 and truncates by whole-number division, so
						// 16,549,000 / 100000 gives 165.
						m_TaxAmount = (int)((taxRate*amount)+49000)/100000;
					}
				}
			}
		}

		//This methods is used by the sales transaction class
		//right now
		private void PostToTransactionDetails()
		{
			// Refreshes the shared instance's date and time to now; the constructor is private, so
			// that static field is this same object, and the values are then written into the
			// header row below.
			try
			{
				m_SalesTransactionInstance.m_DateOfTransaction = CSUtilities.GetDate(System.DateTime.Now);
				m_SalesTransactionInstance.m_TimeOfTransaction = CSUtilities.GetTime(System.DateTime.Now);

			}
			catch(Exception)
			{
			}


			// The 500-character limit applies here too; all values are numbers, so the command
			// stays well under it.
			StringBuilder cmdText = new StringBuilder(250,500);
			cmdText.Append("INSERT INTO TransactionsDetails (TransactionID,DateOfTransaction,TimeOfTransaction,SalesPersonID,DepartmentID,WorkStationID,TableToLinkTo,LinkedTableID,MemberID) VALUES(");
			cmdText.Append(m_TransactionID+",");
			cmdText.Append(m_DateOfTransaction+",");
			cmdText.Append(m_TimeOfTransaction+",");
			cmdText.Append(m_SalesPersonID+",");
			// DepartmentID and WorkStationID are both written as 1.
			cmdText.Append(1+",");
			cmdText.Append(1+",");
			cmdText.Append(m_TableToLinkTo+",");
			cmdText.Append(m_IdOfSale+",");
			cmdText.Append(m_MemberID+")");

			CSUtilities.IssueNonQuery(cmdText.ToString());
			//Get the Key as well
			cmdText.Remove(0,cmdText.Length);
			// Reads back the new header key as the highest ID for this date and member, which
			// assumes no other header for the same member and day is inserted in between.
			cmdText.Append("SELECT MAX(transactionsDetailsID) FROM TransactionsDetails WHERE DateOfTransaction = ");
			cmdText.Append(m_DateOfTransaction);
			cmdText.Append(" AND MemberID = ");
			cmdText.Append(m_MemberID);
			DataSet dt = CSUtilities.GetDataSet("details",cmdText.ToString());
			// If nothing is found, m_TransactionDetailsID stays 0, so the next PostTransaction
			// call writes another header.
			if(dt != null && dt.Tables[0].Rows.Count > 0)
			{
				m_TransactionDetailsID = (int)dt.Tables[0].Rows[0][0];
			}
		}

		//This method is used by the sales transaction class
		//right now
		public void PostTransaction()
		{
			// ItemDescription must not be null, or Replace throws; Init sets it to "". The
			// description is the only text value in the line insert, so its quotes are doubled
			// here.
			string itemDescription = m_ItemDescription.Replace("'","''");

			// The first item of a sale writes the TransactionsDetails header and keeps its ID;
			// later items reuse it until Init resets the ID to 0.
			if(m_TransactionDetailsID == 0)
			{

				PostToTransactionDetails();
			}
			//Posts to Transaction table
			m_TotalAmountOfThisItem = m_AmountOfThisItem*m_QuantityOfThisItem;
			// The item total is AmountOfThisItem × QuantityOfThisItem; for example 1250 × 3 gives
			// 3750. A long description can push the command past the 500-character limit, and
			// Append then throws.
			StringBuilder cmdText = new StringBuilder(250,500);
			cmdText.Append("INSERT INTO Transactions (TransactionID,TransactionDetailsID,Description,Amount,Quantity,TotalAmount) VALUES(");
			cmdText.Append(m_TransactionID+",");
			cmdText.Append(m_TransactionDetailsID+",");
			cmdText.Append("'"+itemDescription+"',");
			cmdText.Append(m_AmountOfThisItem+",");
			cmdText.Append(m_QuantityOfThisItem+",");
			cmdText.Append(m_TotalAmountOfThisItem+")");
			// The result is not checked, so a failed line insert does not raise an error here.
			CSUtilities.IssueNonQuery(cmdText.ToString());
		}
	}
}
