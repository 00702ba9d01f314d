namespace ElreRia
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;


	
	/// <summary>
	///    This module houses the global CS constants that are used through out the program.  All variables declared in 
	///    this module can be accessed from all modules, classes and forms in this program.
	/// </summary> 
	public class CSConstants 
	{	   
		// Database name constants...
		public const int MSACCESS = 1;
		/// <summary>
		/// These codes are compared against CSGlobals.DBMS to pick the provider in CSDatabase. Any
		/// value other than 4, 1 or 5, including this one, opens the ODBC data source named
		/// ElreRia_SQL.
		/// </summary>
		public const int MySQL = 2;
		public const int MSSQL = 3;
		public const int MSSQL_SQL_CONNECTION = 4;
		public const int MSACCESS_OLE_DB = 5;
		
		/// <summary>
		/// These payment method codes are plain integers, so a stored code must keep its number.
		/// Renumbering one would change the meaning of rows that already hold it.
		/// </summary>
		public const int PAYMENT_METHOD_CASH = 1;
		public const int PAYMENT_METHOD_CHECK = 2;
		public const int PAYMENT_METHOD_CREDITCARD = 3;
		public const int PAYMENT_METHOD_ONACCOUNT = 4;
		public const int PAYMENT_METHOD_GIFTCERTIFICATE = 5;
		public const int PAYMENT_METHOD_COUPON = 6;
		public const int PAYMENT_METHOD_DEBITCARD = 7;
		public const int PAYMENT_METHOD_CANCELLED = 8;
		public const int PAYMENT_METHOD_REWARD_POINTS = 9;
		public const int PAYMENT_METHOD_ACH = 10;
		public const int PAYMENT_METHOD_SALES_DISCOUNT = 11;
		public const int PAYMENT_METHOD_CHANGE_DUE = 12;

		/// <summary>
		/// These are the standard Win32 window message numbers for key down, right button down and
		/// left button down. They are compared against Message.Msg values.
		/// </summary>
		public enum WindowsConstants{WM_KEYDOWN = 0x100, WM_RBUTTONDOWN = 0x204, WM_LBUTTONDOWN = 0x201};

		/// <summary>
		/// VERSION_NUMBER is the version string with its dots removed, so "6.4.6" becomes 646. Keep
		/// the two values in step when either one changes.
		/// </summary>
		private   static   string m_VERSION_ID = "6.4.6";
		private   static   int    m_VERSION_NUMBER = 646;
		




		/// <summary>
		/// The version_ ID
		/// </summary>
		public   static   string VERSION_ID
		{
			get { return m_VERSION_ID; }
		}

		/// <summary>
		/// The version_ number
		/// </summary>
		public   static   int VERSION_NUMBER
		{
			get { return m_VERSION_NUMBER; }
		}

		/// <summary>
		/// The invoice_ action_ delivered
		/// </summary>
		public   static   int INVOICE_ACTION_DELIVERED
		{
			get { return 1; }
		}

		/// <summary>
		/// The invoice_ delivery_ nacha
		/// </summary>
		public   static   string INVOICE_DELIVERY_NACHA
		{
			// The invoice delivery codes are single letters. "S" and "C" are reused with other
			// meanings by the EFT status codes below, so only compare a code with others from the
			// same set.
			get { return   "E"; }
		}

		/// <summary>
		/// The invoice_ delivery_ mail
		/// </summary>
		public   static   string INVOICE_DELIVERY_MAIL
		{
			get { return   "M"; }
		}

		/// <summary>
		/// The invoice_ delivery_ in_ person
		/// </summary>
		public   static   string INVOICE_DELIVERY_IN_PERSON
		{
			get { return   "P"; }
		}

		/// <summary>
		/// The invoice_ delivery_ SMTP
		/// </summary>
		public   static   string INVOICE_DELIVERY_SMTP
		{
			get { return   "S"; }
		}

		/// <summary>
		/// The invoice_ delivery_ card
		/// </summary>
		public   static   string INVOICE_DELIVERY_CARD
		{
			get { return   "C"; }
		}

		/// <summary>
		/// The batch_ action_ daily_ update
		/// </summary>
		public   static   int BATCH_ACTION_DAILY_UPDATE
		{
			get { return 1; }
		}

		/// <summary>
		/// The batch_ action_ pos t_ invoice
		/// </summary>
		public   static   int BATCH_ACTION_POST_INVOICE
		{
			get { return 2; }
		}

		/// <summary>
		/// The batch_ action_ sen d_ EFT
		/// </summary>
		public   static   int BATCH_ACTION_SEND_EFT
		{
			get { return 3; }
		}

		/// <summary>
		/// The batch_ action_ sen d_ nacha
		/// </summary>
		public   static   int BATCH_ACTION_SEND_NACHA
		{
			get { return 4; }
		}

		/// <summary>
		/// The batch_ action_ ge t_ nacha
		/// </summary>
		public   static   int BATCH_ACTION_GET_NACHA
		{
			get { return 5; }
		}

		/// <summary>
		/// The print_ receipts_ never
		/// </summary>
		public   static   int PRINT_RECEIPTS_NEVER
		{
			get { return 0; }
		}

		/// <summary>
		/// The print_ receipts_ allways
		/// </summary>
		public   static   int PRINT_RECEIPTS_ALLWAYS
		{
			get { return 1; }
		}

		/// <summary>
		/// The print_ receipts_ prompt
		/// </summary>
		public   static   int PRINT_RECEIPTS_PROMPT
		{
			get { return 2; }
		}

		/// <summary>
		/// The m e m b e r_ car d_ avery
		/// </summary>
		public   static   int MEMBER_CARD_AVERY
		{
			get { return 0; }
		}

		/// <summary>
		/// The m e m b e r_ car d_ printer
		/// </summary>
		public   static   int MEMBER_CARD_PRINTER
		{
			get { return 1; }
		}

		/// <summary>
		/// The e f t_ statu s_ saved
		/// </summary>
		public   static   string EFT_STATUS_SAVED
		{
			// "S" here means sent, but STATUS_SUCCESS is also "S" and INVOICE_DELIVERY_SMTP is
			// "S". Tell a status apart by which field it was read from, not by its letter.
			get { return   "H"; }
		}

		/// <summary>
		/// The e f t_ statu s_ sent
		/// </summary>
		public   static   string EFT_STATUS_SENT
		{
			get { return   "S"; }
		}

		/// <summary>
		/// The e f t_ statu s_ complete
		/// </summary>
		public   static   string EFT_STATUS_COMPLETE
		{
			get { return   "C"; }
		}

		/// <summary>
		/// The e f t_ statu s_ rejected
		/// </summary>
		public   static   string EFT_STATUS_REJECTED
		{
			get { return   "R"; }
		}

		/// <summary>
		/// The e f t_ statu s_ failed
		/// </summary>
		public   static   string EFT_STATUS_FAILED
		{
			get { return   "F"; }
		}

		/// <summary>
		/// The statu s_ success
		/// </summary>
		public   static   string STATUS_SUCCESS
		{
			// "S" and "F" match EFT_STATUS_SENT and EFT_STATUS_FAILED letter for letter, so the
			// two sets cannot be mixed in one column.
			get { return   "S"; }
		}

		/// <summary>
		/// The statu s_ failure
		/// </summary>
		public   static   string STATUS_FAILURE
		{
			get { return   "F"; }
		}

		/// <summary>
		/// The e f t_ requ e s t_ type_ EFT
		/// </summary>
		public   static   int EFT_REQUEST_TYPE_EFT
		{
			get { return 1; }
		}

		/// <summary>
		/// The e f t_ requ e s t_ type_ nacha
		/// </summary>
		public   static   int EFT_REQUEST_TYPE_NACHA
		{
			get { return 2; }
		}

		/// <summary>
		/// The e f t_ requ e s t_ type_ manual
		/// </summary>
		public   static   int EFT_REQUEST_TYPE_MANUAL
		{
			get { return 3; }
		}

		/// <summary>
		/// The processo r_ none
		/// </summary>
		public   static   int PROCESSOR_NONE
		{
			// The processor numbers do not line up with the merchant numbers below. For example,
			// ACH is 4 as a processor but 3 as a merchant. Convert between the two explicitly
			// rather than casting one to the other.
			get { return 0; }
		}

		/// <summary>
		/// The processo r_ tran s_ central
		/// </summary>
		public   static   int PROCESSOR_TRANS_CENTRAL
		{
			get { return 1; }
		}

		/// <summary>
		/// The processo r_ xcharge
		/// </summary>
		public   static   int PROCESSOR_XCHARGE
		{
			get { return 2; }
		}

		/// <summary>
		/// The processo r_ xauthorize
		/// </summary>
		public   static   int PROCESSOR_XAUTHORIZE
		{
			get { return 3; }
		}

		/// <summary>
		/// The processo r_ ach
		/// </summary>
		public   static   int PROCESSOR_ACH_PAYMENTS
		{
			get { return 4; }
		}

		/// <summary>
		/// The processo r_ authorizat
		/// </summary>
		public   static   int PROCESSOR_AUTHORIZE_DOT_NET
		{
			get { return 5; }
		}

		/// <summary>
		/// The merchan t_ none
		/// </summary>
		public   static   int MERCHANT_NONE
		{
			// The merchant codes are a separate numbering from PROCESSOR_*. See the note on
			// PROCESSOR_NONE.
			get { return 0; }
		}

		/// <summary>
		/// The merchan t_ tran s_ central
		/// </summary>
		public   static   int MERCHANT_TRANS_CENTRAL
		{
			get { return 1; }
		}
			
		/// <summary>
		/// The merchan t_ conco r d
		/// </summary>
		public   static   int MERCHANT_CONCORD
		{
			get { return 2; }
		}

		/// <summary>
		/// The merchan t_ ach
		/// </summary>
		public   static   int MERCHANT_ACH_PAYMENTS
		{
			get { return 3; }
		}
		
		/// <summary>
		/// The merchan t_ authorizat
		/// </summary>
		public   static   int MERCHANT_AUTHORIZE_DOT_NET
		{
			get { return 4; }
		}

		/// <summary>
		/// The m e m b e r s_ tabl e_ lin k_ ID
		/// </summary>
		public   static   int MEMBERS_TABLE_LINK_ID
		{
			// Each table link ID is a distinct integer from 1 to 10 that identifies a source
			// table. Add new tables with a fresh number and do not reuse one.
			get { return 1; }
		}

		/// <summary>
		/// The e m p l o y e e s_ tabl e_ lin k_ ID
		/// </summary>
		public   static   int EMPLOYEES_TABLE_LINK_ID
		{
			get { return 2; }
		}

		/// <summary>
		/// The m e m b e r s h i p s_ plan s_ tabl e_ lin k_ ID
		/// </summary>
		public   static   int MEMBERSHIPPLANS_TABLE_LINK_ID
		{
			get { return 3; }
		}

		/// <summary>
		/// The m e m b e r s h i p s_ tabl e_ lin k_ ID
		/// </summary>
		public   static   int MEMBERSHIPS_TABLE_LINK_ID
		{
			get { return 4; }
		}

		/// <summary>
		/// The inventor y_ item s_ tabl e_ lin k_ ID
		/// </summary>
		public   static   int INVENTORYITEMS_TABLE_LINK_ID
		{
			get { return 5; }
		}

		/// <summary>
		/// The f e e_ tabl e_ linkid
		/// </summary>
		public   static   int FEE_TABLE_LINKID
		{
			get { return 6; }
		}

		/// <summary>
		/// The tabl e_ linki d_ credi t_ car d_ info
		/// </summary>
		public   static   int TABLE_LINKID_CREDIT_CARD_INFO
		{
			get { return 7; }
		}

		/// <summary>
		/// The tabl e_ linki d_ ban k_ info
		/// </summary>
		public   static   int TABLE_LINKID_BANK_INFO
		{
			get { return 8; }
		}

		/// <summary>
		/// The tabl e_ linki d_ account s_ receivable
		/// </summary>
		public   static   int TABLE_LINKID_ACCOUNTS_RECEIVABLE
		{
			get { return 9; }
		}

		/// <summary>
		/// The tabl e_ linki d_ locke r_ number
		/// </summary>
		public   static   int TABLE_LINKID_LOCKER_NUMBER
		{
			get { return 10; }
		}

		/// <summary>
		/// The CSBEIGE
		/// </summary>
		public   static   System.Drawing.Color CSBEIGE
		{
			get { return   CSbeige; }
		}
		/// <summary>
		/// The CSYELLOW
		/// </summary>
		public   static   System.Drawing.Color CSYELLOW
		{
			get { return   CSyellow; }
		}

		/// <summary>
		/// The full states US
		/// </summary>
		public   static   string[] FullStatesUS
		{
			get { return   Full_US_States; }
		}

		/// <summary>
		/// The days of week
		/// </summary>
		public   static   string[] DaysOfWeek
		{
			get { return   Days_Of_Week; }
		}

		/// <summary>
		/// The newl y_ adde d_ membe r_ ID
		/// </summary>
		public   static   int NEWLY_ADDED_MEMBER_ID
		{
			get { return NEWLYADDEDMEMBERID; } 
		}

		/// <summary>
		/// The membe r_ I d_ does no t_ exist
		/// </summary>
		public   static   int MEMBER_ID_DOES_NOT_EXIST
		{
			get { return MEMBERIDDOESNOTEXIST; }
		}

		/// <summary>
		/// The chec k i n_ devic e_ none
		/// </summary>
		public   static   int CHECKIN_DEVICE_NONE
		{
			get { return CHECKINDEVICENONE; }
		}

		/// <summary>
		/// The chec k i n_ devic e_ keypad
		/// </summary>
		public   static   int CHECKIN_DEVICE_KEYPAD
		{
			get { return CHECKINDEVICEKEYPAD; }
		}

		/// <summary>
		/// The chec k i n_ devic e_ magnetic
		/// </summary>
		public   static   int CHECKIN_DEVICE_MAGNETIC
		{
			get { return CHECKINDEVICEMAGNETIC; }
		}

		/// <summary>
		/// The chec k i n_ devic e_ scanner
		/// </summary>
		public   static   int CHECKIN_DEVICE_SCANNER
		{
			get { return CHECKINDEVICESCANNER; }
		}

		/// <summary>
		/// The checki n_ screen_ index
		/// </summary>
		public   static   int CheckinScreenIndex
		{
			// The screen indexes run from 0 to 8 with no gaps, and they are not in the same order
			// as the property list. For example, Reports is 7 and Letters is 6.
			get { return 0; }
		}

		/// <summary>
		/// The checki n_ screen_ string
		/// </summary>
		public   static   string CheckinScreenString
		{
			get { return   "CHECKIN"; }
		}

		/// <summary>
		/// The inventor y_ screen_ index
		/// </summary>
		public   static   int InventoryScreenIndex
		{
			get { return 4; }
		}

		/// <summary>
		/// The inventor y_ screen_ string
		/// </summary>
		public   static   string InventoryScreenString
		{
			get { return   "SALES"; }
		}

		/// <summary>
		/// The members_ screen_ index
		/// </summary>
		public   static   int MembersScreenIndex
		{
			get { return 1; }
		}

		/// <summary>
		/// The members_ screen_ string
		/// </summary>
		public   static   string MembersScreenString
		{
			get { return   "MEMBERS"; }
		}

		/// <summary>
		/// The accountin g_ screen_ index
		/// </summary>
		public   static   int AccountingScreenIndex
		{
			get { return 2; }
		}

		/// <summary>
		/// The accountin g_ screen_ string
		/// </summary>
		public   static   string AccountingScreenString
		{
		  get { return   "BILLING"; }
		}

		/// <summary>
		/// The membership s_ screen_ index
		/// </summary>
		public   static   int MemberShipsScreenIndex
		{
			get { return 3; }
		}

		/// <summary>
		/// The membership s_ screen_ string
		/// </summary>
		public   static   string MemberShipsScreenString
		{
			get { return   "MEMBERSHIPS"; }
		}

		/// <summary>
		/// The report s_ screen_ index
		/// </summary>
		public   static   int ReportsScreenIndex
		{
			get { return 7; }
		}

		/// <summary>
		/// The report s_ screen_ string
		/// </summary>
		public   static   string ReportsScreenString
		{
			get { return   "REPORTS"; }
		}

		/// <summary>
		/// The letter s_ screen_ index
		/// </summary>
		public   static   int LettersScreenIndex
		{
			get { return 6; }
		}

		/// <summary>
		/// The letter s_ screen_ string
		/// </summary>
		public   static   string LettersScreenString
		{
			get { return   "LETTERS"; }
		}

		/// <summary>
		/// The inventor y_ contro l_ screen_ index
		/// </summary>
		public   static   int InventoryControlScreenIndex
		{
			get { return 5; }
		}

		/// <summary>
		/// The inventor y_ contro l_ screen_ string
		/// </summary>
		public   static   string InventoryControlScreenString
		{
			get { return   "INVENTORY"; }
		}

		/// <summary>
		/// The cl u b_ inf o_ an d_ utilite s_ screen_ index
		/// </summary>
		public   static   int ClubInfoAndUtilitesScreenIndex
		{
			get { return 8; }
		}

		/// <summary>
		/// The cl u b_ inf o_ an d_ utilitie s_ screen_ string
		/// </summary>
		public   static   string ClubInfoAndUtilitiesScreenString
		{
			get { return   "SETTINGS"; }
		}

		/// <summary>
		/// The may x_ screen_ index
		/// </summary>
		public   static   int MaxScreenIndex
		{
			// This is one past the highest screen index (8), which makes it usable as a count or
			// as an exclusive upper bound.
			get { return 9; }
		}
	
		/// <summary>
		/// The mainten a n c e_ las t_ update
		/// </summary>
		public   static   long MAINTENANCE_LAST_UPDATE
		{
			// The maintenance codes are single-bit flags (1, 2, 4 up to 64), so several tasks can
			// be combined with | and tested with &.
			get { return MAINTENANCELASTUPDATE; }
		}

		/// <summary>
		/// The mainten a n c e_ chec k i n_ status
		/// </summary>
		public   static   long MAINTENANCE_CHECKIN_STATUS
		{
			get { return MAINTENANCECHECKINSTATUS; }
		}

		/// <summary>
		/// The mainten a n c e_ invoic e_ late
		/// </summary>
		public   static   long MAINTENANCE_INVOICE_LATE
		{
			  get { return MAINTENANCEINVOICELATE; }
		}

		/// <summary>
		/// The mainten a n c e_ lat e_ fees
		/// </summary>
		public   static   long MAINTENANCE_LATE_FEES
		{
			get { return MAINTENANCELATEFEES; }
		}

		/// <summary>
		/// The mainten a n c e_ pos t_ payments
		/// </summary>
		public   static   long MAINTENANCE_POST_PAYMENTS
		{
			get { return MAINTENANCEPOSTPAYMENTS; }
		}

		/// <summary>
		/// The mainten a n c e_ inser t_ lifetime
		/// </summary>
		public   static   long MAINTENANCE_INSERT_LIFETIME
		{
			get { return MAINTENANCEINSERTLIFETIME; }
		}

		/// <summary>
		/// The mainten a n c e_ creat e_ invoices
		/// </summary>
		public   static   long MAINTENANCE_CREATE_INVOICES
		{
			get { return MAINTENANCECREATEINVOICES; }
		}

		/// <summary>
		/// The mainten a n c e_ all
		/// </summary>
		public   static   long MAINTENANCE_ALL
		{
			get { return MAINTENANCEALL; }
		}

		/// <summary>
		/// The onesecond
		/// </summary>
		public   static   int ONESECOND
		{
			get { return ONE_SECOND; } 
		}

		/// <summary>
		/// The onemunite
		/// </summary>
		public   static   int ONEMINUTE
		{
			get { return ONE_MINUTE; } 
		}

		/// <summary>
		/// The special pla n_ non e
		/// </summary>
		public   static   int SPECIAL_PLAN_NONE
		{
			get { return 0; }
		}

		/// <summary>
		/// The special pla n_ pa y_ pe r_ visit
		/// </summary>
		public   static   int SPECIAL_PLAN_PAY_PER_VISIT
		{
			get { return 1; }
		}

		/// <summary>
		/// The special famil y_ plan
		/// </summary>
		public   static   int SPECIAL_FAMILY_PLAN
		{
			get { return 2; }
		}

		/// <summary>
		/// The specia l_ corporat e_ plan
		/// </summary>
		public   static   int SPECIAL_CORPORATE_PLAN
		{
			get { return 3; }
		}

		/// <summary>
		/// The specia l_ subsidize d_ plan
		/// </summary>
		public   static   int SPECIAL_SUBSIDIZED_PLAN
		{
			get { return 4; }
		}

		/// <summary>
		/// The specia l_ da y_ o f_ wee k_ plan
		/// </summary>
		public   static   int SPECIAL_DAY_OF_WEEK_PLAN
		{
			get { return 5; }
		}

		/// <summary>
		/// The specia l_ limite d_ visit s_ plan
		/// </summary>
		public   static   int SPECIAL_LIMITED_VISITS_PLAN
		{
			get { return 6; }
		}

		/// <summary>
		/// The specia l_ limite d_ tim e_ plan
		/// </summary>
		public   static   int SPECIAL_LIMITED_TIME_PLAN
		{
			get { return 7; }
		}

		/// <summary>
		/// The credi t_ car d_ zero
		/// </summary>
		public   static   char CreditCardZero   //0
		{
			// The digit and letter properties come in pairs, and each pair maps in both
			// directions. CreditCardZero gives "Q" and CreditCardQ gives "0", so applying the
			// mapping twice returns the original character. Keep both halves of a pair in step.
			get   { return Convert.ToChar("Q"); }
		}
		/// <summary>
		/// The credi t_ car d_ q
		/// </summary>
		public   static   char CreditCardQ
		{
			get   { return Convert.ToChar("0"); }
		}
		/// <summary>
		/// The credi t_ car d_ one
		/// </summary>
		public   static   char CreditCardOne
		{
			get   { return Convert.ToChar("L"); }
		}
		/// <summary>
		/// The credi t_ car d_ l
		/// </summary>
		public   static   char CreditCardL
		{
			get   { return Convert.ToChar("1"); }
		}
		/// <summary>
		/// The credi t_ car d_ two
		/// </summary>
		public   static   char CreditCardTwo
		{
			get   { return Convert.ToChar("Z"); }
		}
		/// <summary>
		/// The credi t_ car d_ z
		/// </summary>
		public   static   char CreditCardZ
		{
			get   { return Convert.ToChar("2"); }
		}
		/// <summary>
		/// The credi t_ car d_ three
		/// </summary>
		public   static   char CreditCardThree
		{
			get   { return Convert.ToChar("B"); }
		}
		/// <summary>
		/// The credi t_ car d_ b
		/// </summary>
		public   static   char CreditCardB
		{
			get   { return Convert.ToChar("3"); }
		}
		/// <summary>
		/// The credi t_ car d_ four
		/// </summary>
		public   static   char CreditCardFour
		{
			get   { return Convert.ToChar("A"); }
		}
		/// <summary>
		/// The credi t_ car d_ a
		/// </summary>
		public   static   char CreditCardA
		{
			get   { return Convert.ToChar("4"); }
		}
		/// <summary>
		/// The credi t_ car d_ five
		/// </summary>
		public   static   char CreditCardFive
		{
			get   { return Convert.ToChar("D"); }
		}
		/// <summary>
		/// The credi t_ car d_ d
		/// </summary>
		public   static   char CreditCardD
		{
			get   { return Convert.ToChar("5"); }
		}
		/// <summary>
		/// The credi t_ car d_ six
		/// </summary>
		public   static   char CreditCardSix
		{
			get   { return Convert.ToChar("R"); }
		}
		/// <summary>
		/// The credi t_ car d_ r
		/// </summary>
		public   static   char CreditCardR
		{
			get   { return Convert.ToChar("6"); }
		}
		/// <summary>
		/// The credi t_ car d_ seven
		/// </summary>
		public   static   char CreditCardSeven
		{
			get   { return Convert.ToChar("J"); }
		}
		/// <summary>
		/// The credi t_ car d_ j
		/// </summary>
		public   static   char CreditCardJ
		{
			get   { return Convert.ToChar("7"); }
		}
		/// <summary>
		/// The credi t_ car d_ eight
		/// </summary>
		public   static   char CreditCardEight
		{
			get   { return Convert.ToChar("N"); }
		}
		/// <summary>
		/// The credi t_ car d_ n
		/// </summary>
		public   static   char CreditCardN
		{
			get   { return Convert.ToChar("8"); }
		}
		/// <summary>
		/// The credi t_ car d_ nine
		/// </summary>
		public   static   char CreditCardNine
		{
			get   { return Convert.ToChar("P"); }
		}
		/// <summary>
		/// The credi t_ car d_ p
		/// </summary>
		public   static   char CreditCardP
		{
			get   { return Convert.ToChar("9"); }
		}

		/// <summary>
		/// The M s_ outlook
		/// </summary>
		public   static   string MSOutlook
		{
			get{return "MSOutlook";}
		}

		#region Application level contant members
		/// <summary>
		/// Initializes a new instance of the <see cref="CSConstants"/> class.
		/// </summary>
		private   CSConstants()
		{
		}

		private   static   Color   CSbeige = Color.FromArgb(234,233,189);
		private   static   Color   CSyellow = Color.FromArgb(255,247,82);
		/// <summary>
		/// Index 0 holds "NONE", so each state sits one position after where it would in a list
		/// that starts with a state. Code that saves or loads by index has to keep that offset.
		/// </summary>
		private   static   string[]   Full_US_States = new   string[] {"NONE","AL","AK","AR","AZ","CA","CO","CT","DC","DE","FL","GA","HI","IA","ID","IL","IN","KS","KY","LA","MA","MD","ME","MI","MN","MO","MS","MT","NC","ND","NE","NH","NJ","NM","NV","NY","OH","OK","OR","PA","PR","RI","SC","SD","TN","TX","UT","VA","VT","WA","WI","WV","WY"};
		/// <summary>
		/// This array has 31 entries. Index 0 is "FIRST" and index 30 is "LAST", and the entries in
		/// between are the day numbers 2 to 30.
		/// </summary>
		public   static   string[]   Days_Of_Week = new   string[] {"FIRST","2","3","4","5","6","7","8","9","10","11","12","13","14","15","16","17","18","19","20","21","22","23","24","25","26","27","28","29","30","LAST"};

		public   static   long   CUSTOMIZED_PRINERIO = 1;
		public   static   long   CUSTOMIZED_TELREMEX = 2;
		public   static   long   CUSTOMIZED_OBRORIA = 3;
		public   static   long   CUSTOMIZED_CURVES = 4;
		public   static   long   CUSTOMIZED_SELNOVEL = 5;
		public   static   long   CUSTOMIZED_RESELLER = 99;

		public   static   int UNITED_STATES = 1;

		public   static   int UNITED_KINGDOM = 2;

		public   static   int SPANISH = 3;

		public   static   int CUSTOM = 4; // for different customer requirements that may not follow the standard set by the products.. customizing as per client req.

		/// <summary>
		/// The lifetime date is packed as yyyyMMdd, so 22991231 is the year 2299, month 12, day 31.
		/// The three separate fields below must agree with it.
		/// </summary>
		public   static   int LIFE_TIME_EXPIRATION = 22991231;
		public   static   int LIFE_TIME_EXPIRATION_YEAR = 2299;
		public   static   int LIFE_TIME_EXPIRATION_MONTH = 12;
		public   static   int LIFE_TIME_EXPIRATION_DAY = 31;

		/// <summary>
		/// These are negative marker IDs that stand for "new member" and "member not found". They
		/// are returned through the NEWLY_ADDED_MEMBER_ID and MEMBER_ID_DOES_NOT_EXIST properties.
		/// </summary>
		private   static   int NEWLYADDEDMEMBERID = -100; 
		private   static   int MEMBERIDDOESNOTEXIST = -999; 

		private   static   int CHECKINDEVICENONE= 0; 
		private   static   int CHECKINDEVICEKEYPAD = 1; 
		private   static   int CHECKINDEVICEMAGNETIC= 2; 
		private   static   int CHECKINDEVICESCANNER = 3; 

		private   static   long MAINTENANCELASTUPDATE= 1; 
		private   static   long MAINTENANCECHECKINSTATUS= 2; 
		private   static   long MAINTENANCEINVOICELATE= 4; 
		private   static   long MAINTENANCELATEFEES= 8; 
		private   static   long MAINTENANCEPOSTPAYMENTS= 16; 
		private   static   long MAINTENANCEINSERTLIFETIME= 32; 
		private   static   long MAINTENANCECREATEINVOICES= 64; 
		/// <summary>
		/// Static fields are initialized in the order they appear in the text, so this sum has to
		/// stay below the flags it adds up. Placed above them, it would read zeros. The sum is
		/// 1+2+4+8+16+32+64 = 127, which is all seven bits set.
		/// </summary>
		private   static   long MAINTENANCEALL = MAINTENANCELASTUPDATE + MAINTENANCECHECKINSTATUS + MAINTENANCEINVOICELATE + MAINTENANCELATEFEES + MAINTENANCEPOSTPAYMENTS + MAINTENANCEINSERTLIFETIME + MAINTENANCECREATEINVOICES; 

		private   static   int ONE_SECOND   = 1000; 
		/// <summary>
		/// This works out to 60 * 1000 = 60000 milliseconds. It depends on ONE_SECOND being
		/// declared first, for the same reason as MAINTENANCEALL.
		/// </summary>
		private   static   int  ONE_MINUTE  = 60 * ONE_SECOND  ; 

		public   static   string SCREEN_ID_MAIN_FORM = "1";
		#endregion
	}
}
