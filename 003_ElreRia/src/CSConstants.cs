/*
 * Holds the shared codes that the rest of the program compares with stored column values,
 * combo-box indexes and screen names, plus a few shared objects: two colors, a report font and
 * some lookup arrays. Apart from static field initializers, which run once in declaration order
 * when the class is first used, no member does more than return a stored value. Members come in
 * three forms with different rules: const values are copied into each caller when it is compiled,
 * public static fields can be reassigned by any code at run time, and get-only properties return a
 * literal or a private field. Several codes appear under more than one name with the same number,
 * so only the number ties code and stored data together.
 */
using System.Data.OleDb;
using System.Drawing ;
using System.Net.Mail ;
using System.Security.Cryptography ;



namespace ElreRia
{
/// <summary>
/// Summary description for CSConstants.
/// </summary>
    public class CSConstants
    {
      //this file includes all constants that are shared across our application
      public const int PAYMENT_METHOD_CASH =1;
		/// <summary>
		/// Payment method codes run 1 through 12 with no gaps, and CANCELLED, SALES_DISCOUNT and
		/// CHANGE_DUE share this numbering with tenders such as cash and check; a range test like
		/// value &gt;= 10 takes in ACH, sales discount and change due together.
		/// </summary>
		public const int PAYMENT_METHOD_CHECK =2;
		public const int PAYMENT_METHOD_CREDITCARD=3;
        public const int PAYMENT_METHOD_ONACCOUNT=4;
        public const int PAYMENT_METHOD_GIFTCERTIFICATE=5;
        public const int PAYMENT_METHOD_COUPON = 6;
        public const int PAYMENT_METHOD_DEBITCARD = 7;
        public const int PAYMENT_METHOD_CANCELLED = 8;
        public const int PAYMENT_METHOD_REWARD_POINTS = 9;

		public const int PAYMENT_METHOD_ACH = 10;
		public const int PAYMENT_METHOD_SALES_DISCOUNT = 11;
		public const int PAYMENT_METHOD_CHANGE_DUE = 12;

		/// <summary>
		/// Device codes are single choices, not bit flags: fingerprint (3) plus keypad (1) would
		/// give 4, which is HANDSCANNER, so the combined device has its own code, 5.
		/// </summary>
		public const int CHECKIN_DEVICE_NONE = 0;
		public const int CHECKIN_DEVICE_KEYPAD = 1;
		public const int CHECKIN_DEVICE_SCANNER = 2;
		public const int CHECKIN_DEVICE_FINGERPRINT = 3;
		public const int CHECKIN_DEVICE_HANDSCANNER = 4;
		public const int CHECKIN_DEVICE_FINGERPRINT_AND_KEYPAD = 5;
    

		/// <summary>
		/// Screen indexes are contiguous from 0 to 10, and MaxScreenIndex is one past the last, so
		/// it equals the number of screens and works as an exclusive upper bound; an array of
		/// MaxScreenIndex slots covers every index.
		/// </summary>
		public const int CheckinScreenIndex = 0;
		public const int MembersScreenIndex = 1;
		public const int AccountingScreenIndex = 2;
		public const int MemberShipsScreenIndex = 3;
		public const int InventoryScreenIndex = 4;
		public const int InventoryControlScreenIndex = 5;
		public const int LettersScreenIndex = 6;
		public const int ReportsScreenIndex = 7;
		public const int EmployessScreenIndex = 8;
		public const int SchedulerScreenIndex = 9;
		public const int ClubInfoAndUtilitesScreenIndex = 10;
		public const int MaxScreenIndex = 11;
				  
		public const int SPECIAL_PLAN_NONE = 0;
		public const int SPECIAL_PLAN_PAY_PER_VISIT = 1;
		public const int SPECIAL_FAMILY_PLAN = 2;
		public const int SPECIAL_CORPORATE_PLAN = 3;
		public const int SPECIAL_SUBSIDIZED_PLAN = 4;
		public const int SPECIAL_DAY_OF_WEEK_PLAN = 5;
		public const int SPECIAL_LIMITED_VISITS_PLAN = 6;
		public const int SPECIAL_LIMITED_TIME_PLAN = 7;

		/// <summary>
		/// RestrictionTypes further down repeats these period codes 8 to 11 as YEARLY, MONTHLY,
		/// WEEKLY and DAILY, so (int)RestrictionTypes.WEEKLY equals SPECIAL_LIMITED_VISITS_WEEKLY,
		/// and both are 10.
		/// </summary>
		public const int SPECIAL_LIMITED_VISITS_ANNUAL = 8;
		public const int SPECIAL_LIMITED_VISITS_MONTHLY = 9;
		public const int SPECIAL_LIMITED_VISITS_WEEKLY = 10;
		public const int SPECIAL_LIMITED_VISITS_DAILY = 11;

		// employee actions
		public const int EMPLOYEE_LOGIN_CLOCKIN = 1;
		/// <summary>
		/// These action codes and EMPLOYEE_LOGIN_FINGERPRINT below both use 1, so a stored 1 means
		/// clock-in or fingerprint only according to the field it was read from.
		/// </summary>
		public const int EMPLOYEE_LOGIN_CHANGE_PASSWORD = 2;

	

		// Receipt Types
		public const int RECEIPT_MEMBERSHIP = 1;
		/// <summary>
		/// Receipt type codes skip 4, 6, 8, 11, 12, 14 and 15, so they can't serve as dense array
		/// indexes, and a loop from 1 to 16 meets numbers that have no name here.
		/// </summary>
		public const int RECEIPT_MERCHANDISE = 2;
		public const int RECEIPT_TAX = 3;
		public const int RECEIPT_REFUND = 5;
		public const int RECEIPT_DISCOUNT = 7;
		public const int RECEIPT_PAYMENT = 9;
		public const int RECEIPT_CHANGE_DUE = 10;
		public const int RECEIPT_CREDIT_CARD_NUMBER = 13;
		public const int RECEIPT_PAYMENTS = 16;

		// APPOINTMENT STATUS CODES
		public const int APPOINTMENT_STATUS_NONE = 0;
		public const int APPOINTMENT_STATUS_SCHEDULED = 1;
		public const int APPOINTMENT_STATUS_CANCELLED_BY_MEMBER = 2;
		public const int APPOINTMENT_STATUS_CANCELLED_BY_CLUB = 3;
		public const int APPOINTMENT_STATUS_NO_SHOW = 4;
		public const int APPOINTMENT_STATUS_COMPLETE = 5;

		// Inventory Item Types
		public const int INVENTORY_TYPE_ITEM = 0;
		/// <summary>
		/// Item type codes 0 to 6 line up with the labels in INVENTORY_ITEM_TYPE, so
		/// INVENTORY_ITEM_TYPE[INVENTORY_TYPE_RENTAL] is "Rental Item"; a new type needs its label
		/// at the same position.
		/// </summary>
		public const int INVENTORY_TYPE_ITEM_PACKAGE = 1;
		public const int INVENTORY_TYPE_ITEM_DUPLICATE = 2;
		public const int INVENTORY_TYPE_RENTAL = 3;
		public const int INVENTORY_TYPE_RENTAL_PACKAGE = 4;
		public const int INVENTORY_TYPE_RENTAL_DUPLICATE = 5;
		public const int INVENTORY_TYPE_MEMBERSHIP = 6;    

		/// <summary>
		/// From here on many codes are static fields rather than const, so they can't be case
		/// labels in a switch, and an assignment anywhere changes the value for every later reader
		/// in the process.
		/// </summary>
		public static int CASH_DRAWER_NONE = 0;
		public static int CASH_DRAWER_MECHANICAL_WITH_PRINTER = 1;
		public static int CASH_DRAWER_ELECTRONIC = 2;
		public static int CASH_DRAWER_MECHANICAL_WITHOUT_PRINTER =3;

		public static int EMPLOYEE_LOGIN_NUMBER_AND_PASSWORD = 0;
		public static int EMPLOYEE_LOGIN_FINGERPRINT = 1;
		
		/// <summary>
		/// Customer build codes run 1 to 26 here and resume at 27 in the block near the end of the
		/// class, ending with CALLEVEX at 51; RESELLER (99) and SYSTEM (999) stand apart from that
		/// run.
		/// </summary>
		public static long CUSTOMIZED_PRINERIO = 1;
		public static long CUSTOMIZED_TELREMEX = 2;
		public static long CUSTOMIZED_OBRORIA = 3;
		public static long CUSTOMIZED_CURVES = 4;
		public static long CUSTOMIZED_SELNOVEL = 5;
		public static long CUSTOMIZED_ISLAND_HOUSE = 6;
		public static long CUSTOMIZED_QUALEVIK = 7;
		public static long CUSTOMIZED_EVOLUTION= 8;
		public static long CUSTOMIZED_NATIONAL_GYM = 9;
		public static long CUSTOMIZED_POWERHOUSE_GYM = 10;
		public static long CUSTOMIZED_TELNEVAN_COLLEGE = 11;
		public static long CUSTOMIZED_WAREHOUSE = 12;
		public static long CUSTOMIZED_PERFORMANCE_FITNESS = 13;
		public static long CUSTOMIZED_TORDETIX_PAINTBALL = 14;
		public static long CUSTOMIZED_FAN_CLUB = 15;
		public static long CUSTOMIZED_CLUB_FITNESS_NY = 16;
		public static long CUSTOMIZED_ANCIENT_CITY = 17;
		public static long CUSTOMIZED_FENLANIA = 18;
		public static long CUSTOMIZED_COLORADO_PRO_GYM = 19;
		public static long CUSTOMIZED_TEN_SECONDS = 20;
		public static long CUSTOMIZED_GURDWARA = 21;
		public static long CUSTOMIZED_GO_VERTICAL = 22;
		public static long CUSTOMIZED_BASIL_MUGS = 23;
		public static long CUSTOMIZED_PRO_HEALTH = 24;
		public static long CUSTOMIZED_DRAVEVEX = 25;
		public static long CUSTOMIZED_FRONT_RANGE = 26;
		public static long CUSTOMIZED_RESELLER = 99;
		public static long CUSTOMIZED_SYSTEM = 999;

		/// <summary>
		/// Each account kind is kept as a name string plus an account index, "MOTO" with 0 and
		/// "RETAIL" with 1, so a pair has to change together.
		/// </summary>
		public static string AUTHORIZE_DOT_NET_MOTO = "MOTO";
		public static int AUTHORIZE_DOT_NET_MOTO_ACCOUNT = 0;
		public static string AUTHORIZE_DOT_NET_RETAIL = "RETAIL";
		public static int AUTHORIZE_DOT_NET_RETAIL_ACCOUNT = 1;
        /// <summary>
        /// "NONE" is also entry 0 of Full_US_States and of EFT_REGIONS, so index 0 of either array
        /// reads the same as this string.
        /// </summary>
        public static string NONE_STRING = "NONE";

        public static int UNITED_STATES =1;
        public static int UNITED_KINGDOM =2;
        public static int SPANISH  = 3;
        public static int CUSTOM   = 4;

        /// <summary>
        /// VERSION_NUMBER holds the digits of VERSION_ID without the dots; the two are separate
        /// literals, so changing one without the other leaves them out of step.
        /// </summary>
        private static string m_VERSION_ID = "6.9.8";
        private static int m_VERSION_NUMBER =698;

        /// <summary>
        /// The private constructor prevents instances; every member is static, const or a nested
        /// type, reached through the class name.
        /// </summary>
        private CSConstants()
        {
        }

        /// <summary>
        /// Each digit property returns a letter, and the property named after that letter returns
        /// the digit back; the ten letters are distinct, so mapping a digit and then its letter
        /// round-trips: CreditCardFive gives 'D' and CreditCardD gives '5'.
        /// </summary>
        public static char CreditCardZero { get { return (char)'Q' ;}}
        public static char CreditCardQ { get { return (char)'0' ;}}

        public static char CreditCardOne { get { return (char)'L' ;}}
        public static char CreditCardL { get { return (char)'1' ;}}

        public static char CreditCardTwo { get { return (char)'Z' ;}}
        public static char CreditCardZ { get { return (char)'2' ;}}

        public static char CreditCardThree { get { return (char)'B' ;}}
        public static char CreditCardB { get { return (char)'3' ;}}

        public static char CreditCardFour { get { return (char)'A' ;}}
        public static char CreditCardA { get { return (char)'4' ;}}

        public static char CreditCardFive { get { return (char)'D' ;}}
        public static char CreditCardD { get { return (char)'5' ;}}

        public static char CreditCardSix { get { return (char)'R' ;}}
        public static char CreditCardR { get { return (char)'6' ;}}
        
        public static char CreditCardSeven { get { return (char)'J' ;}}
        public static char CreditCardJ { get { return (char)'7' ;}}

        public static char CreditCardEight { get { return (char)'N' ;}}
        public static char CreditCardN { get { return (char)'8' ;}}

        public static char CreditCardNine { get { return (char)'P' ;}}
        public static char CreditCardP { get { return (char)'9' ;}}

        /// <summary>
        /// Database engine codes as properties; the const and enum names near the end of the class
        /// give numbers in the same range other names, so a value written through one name is
        /// matched by any name with the same number.
        /// </summary>
        public static int MSACCESS { get { return 1;}}
        public static int MySQL { get { return 2;}}
        public static int MSSQL { get { return 3;}}
        public static int MSACCESS_DSN_LESS { get { return 4;}}

        public static string MSOutlook { get { return "MSOutlook";}}
        public static string VERSION_ID { get { return m_VERSION_ID;}}
        public static int VERSION_NUMBER { get { return m_VERSION_NUMBER;}}

        /// <summary>
        /// Invoice actions are ints 1 to 4, but delivery methods are one-letter strings compared as
        /// text, so case matters and "s" matches none of them.
        /// </summary>
        public static int INVOICE_ACTION_DELIVERED { get { return 1;}}
        public static int INVOICE_ACTION_DELIVERY_FAILED { get { return 2;}}
        public static int INVOICE_ACTION_PAID { get { return 3;}}
        public static int INVOICE_ACTION_REJECTED{ get { return 4;}}
        public static string INVOICE_DELIVERY_NACHA { get { return "E";}}
        public static string INVOICE_DELIVERY_MAIL { get { return "M";}}
        public static string INVOICE_DELIVERY_IN_PERSON  { get { return "P";}}
        public static string INVOICE_DELIVERY_SMTP   { get { return "S";}}
		public static string INVOICE_DELIVERY_CARD   { get { return "C";}}

        /// <summary>
        /// "S" is QB_STATUS_SUCCESS here, SMTP delivery above, and both EFT_STATUS_SENT and
        /// STATUS_SUCCESS below, so a letter means something only together with the list or column
        /// it came from.
        /// </summary>
        public static string QB_STATUS_SUCCESS   { get { return "S";}}
        public static string QB_STATUS_PENDING  { get { return "P";}}
        public static string QB_STATUS_FAILED   { get { return "F";}}

        public static string RECORD_TYPE_MEMBER { get { return "M"; } }
        public static string RECORD_TYPE_EMPLOYEE { get { return "E"; } }

        public static int BATCH_ACTION_DAILY_UPDATE { get { return 1;}}
        public static int BATCH_ACTION_POST_INVOICE { get { return 2;}}
        public static int BATCH_ACTION_SEND_EFT { get { return 3;}}
        public static int BATCH_ACTION_SEND_NACHA { get { return 4;}}
        public static int BATCH_ACTION_GET_NACHA   { get { return 5;}}

        public static int PRINT_RECEIPTS_NEVER { get { return 0;}}
        public static int PRINT_RECEIPTS_ALLWAYS { get { return 1;}}
        public static int PRINT_RECEIPTS_PROMPT { get { return 2;}}

        public static int MEMBER_CARD_AVERY { get { return 0;}}
        public static int MEMBER_CARD_PRINTER { get { return 1;}}
        public static int MEMBER_CARD_DYMO { get { return 2;}}

        /// <summary>
        /// A saved request is "H"; "S" means sent in this list but success in STATUS_SUCCESS just
        /// below.
        /// </summary>
        public static string EFT_STATUS_SAVED    { get { return "H" ;}}
        public static string EFT_STATUS_SENT    { get { return "S" ;}}
        public static string EFT_STATUS_COMPLETE    { get { return "C" ;}}
        public static string EFT_STATUS_REJECTED    { get { return "R" ;}}
        public static string EFT_STATUS_FAILED    { get { return "F" ;}}

        public static string STATUS_SUCCESS    { get { return "S" ;}}
        public static string STATUS_FAILURE    { get { return "F" ;}}

		public static int EFT_REQUEST_TYPE_EFT    { get { return 1 ;}}
        public static int EFT_REQUEST_TYPE_NACHA  { get { return 2 ;}}
        public static int EFT_REQUEST_TYPE_MANUAL  { get { return 3 ;}}
		
		/// <summary>
		/// Processor and merchant codes are separate numberings that give the same service
		/// different numbers: ACH_PAYMENTS is processor 4 but merchant 3, and AUTHORIZE_DOT_NET is
		/// processor 5 but merchant 4, so one kind of code can't stand in for the other.
		/// </summary>
		public static int PROCESSOR_NONE { get { return 0 ;}}
		public static int PROCESSOR_TRANS_CENTRAL { get { return 1 ;}}
		public static int PROCESSOR_XCHARGE { get { return 2 ;}}
		public static int PROCESSOR_XAUTHORIZE { get { return 3 ;}}
        public static int PROCESSOR_ACH_PAYMENTS { get { return 4; } }
		public static int PROCESSOR_AUTHORIZE_DOT_NET { get { return 5; } }
		public static int PROCESSOR_TALROLIX { get { return 6 ;}}
		public static int PROCESSOR_NACHA_FILE { get { return 7 ;}}

		public static int MERCHANT_NONE { get { return 0 ;}}
		public static int MERCHANT_TRANS_CENTRAL { get { return 1 ;}}
		public static int MERCHANT_CONCORD { get { return 2 ;}}
		public static int MERCHANT_ACH_PAYMENTS { get { return 3 ;}}
		public static int MERCHANT_AUTHORIZE_DOT_NET { get { return 4 ;}}
		public static int MERCHANT_TALROLIX { get { return 5 ;}}
		public static int MERCHANT_NACHA_STANDARD { get { return 6 ;}}

        /// <summary>
        /// Other names in this class reuse these table ids: TABLE_LINKID_MEMBERS 1 and
        /// TABLE_LINKID_EMPLOYEES 2, EFT_LINKED_TABLE 7 and 8, TABLESTOLINKTO_ITEMS 5, and
        /// QuickBooksTableTypes 2, 5 and 6 all equal ids defined here.
        /// </summary>
        public static int MEMBERS_TABLE_LINK_ID { get { return 1 ;}}
        public static int EMPLOYEES_TABLE_LINK_ID { get { return 2 ;}}
        public static int MEMBERSHIPPLANS_TABLE_LINK_ID { get { return 3 ;}}
        public static int MEMBERSHIPS_TABLE_LINK_ID { get { return 4 ;}}
        public static int INVENTORYITEMS_TABLE_LINK_ID { get { return 5 ;}}
        public static int FEE_TABLE_LINKID { get { return 6 ;}}
        public static int TABLE_LINKID_CREDIT_CARD_INFO { get { return 7 ;}}
        public static int TABLE_LINKID_BANK_INFO { get { return 8 ;}}
        public static int TABLE_LINKID_ACCOUNTS_RECEIVABLE { get { return 9 ;}}
        public static int TABLE_LINKID_LOCKER_NUMBER { get { return 10 ;}}

		public static int TABLE_LINKID_TRANSACTIONS { get { return 11 ;}}
        public static int TABLE_LINKID_INVOICES { get { return 12 ;}}
        public static int TABLE_LINKID_GUEST_PASSES { get { return 13 ;}}
        
        
		#region "COLOR DEFINES"
		/// <summary>
		/// FromArgb with three arguments gives a fully opaque color, and Color is a struct, so the
		/// accessors hand out copies that can't change the shared value.
		/// </summary>
		private static System.Drawing.Color CSbeige = System.Drawing.Color.FromArgb(234,233,189);
        private static System.Drawing.Color CSyellow = System.Drawing.Color.FromArgb(255,247,82);
        #endregion "COLOR DEFINES"

        #region "COLOR ACCESSOR FUNCTIONS"
        public static System.Drawing.Color CSBEIGE { get { return CSbeige;}}
        public static System.Drawing.Color CSYELLOW { get { return CSyellow;}}
        #endregion "COLOR ACCESSOR FUNCTIONS"

        #region "US STATES"
        /// <summary>
        /// 53 entries, with "NONE" at index 0 followed by two-letter codes that include DC and PR;
        /// FullStatesUS returns this same array, so writing into it changes it for every caller.
        /// </summary>
        static string[] Full_US_States ={
                                   "NONE","AL","AK","AR","AZ","CA",
                                   "CO","CT","DC","DE","FL",
                                   "GA","HI","IA","ID","IL","IN",
                                   "KS","KY","LA","MA","MD",
                                   "ME","MI","MN","MO","MS",
                                   "MT","NC","ND","NE","NH",
                                   "NJ","NM","NV","NY","OH",
                                   "OK","OR","PA","PR","RI",
                                   "SC","SD","TN","TX","UT",
                                   "VA","VT","WA","WI","WV","WY"};

        public static string[] FullStatesUS { get { return Full_US_States;}}
        #endregion "US STATES"

        #region "DAYS OF WEEK"

        /// <summary>
        /// 31 entries: index 0 is "FIRST", index 30 is "LAST", and each index i from 1 to 29 holds
        /// the text of i + 1, so index 4 is "5". The field and the property expose the same
        /// writable array.
        /// </summary>
        public static string[] Days_Of_Week ={
                                      "FIRST","2","3","4","5","6",
                                      "7","8","9","10","11","12",
                                      "13","14","15","16","17","18",
                                      "19","20","21","22","23","24",
                                      "25","26","27","28","29","30","LAST"};
        
        public static string[] DaysOfWeek { get { return Days_Of_Week;}}
        #endregion "DAYS OF WEEK"

        #region "KEY VALUES"
        public static string SCREEN_ID_MAIN_FORM = "1";
        #endregion "KEY VALUES"

        #region "MEMBERS SCREEN"
        /// <summary>
        /// Both sentinels are negative, so they never equal a positive id, and they differ from
        /// each other, so a newly added member and a missing one can be told apart.
        /// </summary>
        private static int NEWLYADDEDMEMBERID = -100;
        private static int MEMBERIDDOESNOTEXIST= -999;
        public static int NEWLY_ADDED_MEMBER_ID { get { return NEWLYADDEDMEMBERID;}}
        public static int MEMBER_ID_DOES_NOT_EXIST { get { return MEMBERIDDOESNOTEXIST;}}
        #endregion "MEMBERS SCREEN"

        #region "SCREEN IDS"
        /// <summary>
        /// These strings match the screen index names only in part: the inventory screen's string
        /// is "SALES", the inventory control screen's is "INVENTORY" and accounting's is "BILLING";
        /// ProspectsScreenString near the end has no screen index.
        /// </summary>
        public static string CheckinScreenString { get { return "CHECKIN";}}
        public static string InventoryScreenString { get { return "SALES";}}
        public static string MembersScreenString { get { return "MEMBERS";}}
        public static string AccountingScreenString { get { return "BILLING";}}
        public static string MemberShipsScreenString { get { return "MEMBERSHIPS";}}
        public static string ReportsScreenString { get { return "REPORTS";}}
        public static string LettersScreenString { get { return "LETTERS";}}
        public static string InventoryControlScreenString { get { return "INVENTORY";}}
        public static string EmployeesScreenString { get { return "EMPLOYEES";}}
        public static string SchedulerScreenString { get { return "Classes / Sessions";}}
        public static string ClubInfoAndUtilitiesScreenString { get { return "SETTINGS";}}
        #endregion "SCREEN IDS"

        #region "EVENT ACTIONS"

        #region "CLUB INFORMATION AND MAINTENANCE"

        /// <summary>
        /// Static field initializers run in textual order, and each flag below reads the one
        /// declared just before it; moving a line above its source would make it read 0, and every
        /// flag after it would become 0 too.
        /// </summary>
        private static long MAINTENANCELASTUPDATE = 1 ;
        /// <summary>
        /// Each flag doubles the last, giving the bits 1, 2, 4, 8, 16, 32 and 64, one per
        /// maintenance task, so tasks can be combined with | and tested with &amp;.
        /// </summary>
        private static long MAINTENANCECHECKINSTATUS = MAINTENANCELASTUPDATE * 2;
        private static long MAINTENANCEINVOICELATE = MAINTENANCECHECKINSTATUS * 2;
        private static long MAINTENANCELATEFEES = MAINTENANCEINVOICELATE * 2;
        private static long MAINTENANCEPOSTPAYMENTS = MAINTENANCELATEFEES * 2 ;
        private static long MAINTENANCEINSERTLIFETIME = MAINTENANCEPOSTPAYMENTS * 2 ;
        private static long MAINTENANCECREATEINVOICES = MAINTENANCEINSERTLIFETIME * 2 ;
        /// <summary>
        /// The seven bits add up to 1+2+4+8+16+32+64 = 127, which equals OR-ing them because no two
        /// share a bit; a new flag has to be added here too, or ALL leaves it out.
        /// </summary>
        private static long MAINTENANCEALL = MAINTENANCELASTUPDATE + MAINTENANCECHECKINSTATUS + MAINTENANCEINVOICELATE + MAINTENANCELATEFEES + MAINTENANCEPOSTPAYMENTS + MAINTENANCEINSERTLIFETIME + MAINTENANCECREATEINVOICES;

        public static long MAINTENANCE_LAST_UPDATE { get { return MAINTENANCELASTUPDATE;}}
        public static long MAINTENANCE_CHECKIN_STATUS { get { return MAINTENANCECHECKINSTATUS;}}
        public static long MAINTENANCE_INVOICE_LATE { get { return MAINTENANCEINVOICELATE;}}
        public static long MAINTENANCE_LATE_FEES { get { return MAINTENANCELATEFEES;}}
        public static long MAINTENANCE_POST_PAYMENTS { get { return MAINTENANCEPOSTPAYMENTS;}}
        public static long MAINTENANCE_INSERT_LIFETIME { get { return MAINTENANCEINSERTLIFETIME;}}
        public static long MAINTENANCE_CREATE_INVOICES { get { return MAINTENANCECREATEINVOICES;}}
        public static long MAINTENANCE_ALL { get { return MAINTENANCEALL;}}


        #endregion "CLUB INFORMATION AND MAINTENANCE"
        #endregion "EVENT ACTIONS"
        
        #region "TINE CONVERSIONS"

        private static int ONE_SECOND = 1000;
        /// <summary>
        /// 60 * 1000 = 60000 in the unit of ONE_SECOND; the value is only right because ONE_SECOND
        /// is declared, and so initialized, first.
        /// </summary>
        private static int ONE_MINUTE = 60 * ONE_SECOND;
        public static int ONESECOND { get { return ONE_SECOND; }}
        public static int ONEMINUTE { get { return ONE_MINUTE; }}

        #endregion "TINE CONVERSIONS"

        #region "COUNTRIES"
        /// <summary>
        /// LIFE_TIME_EXPIRATION packs the three parts below as year * 10000 + month * 100 + day;
        /// nothing derives one from the others, so all four have to change together.
        /// </summary>
        public static int LIFE_TIME_EXPIRATION = 22991231 ;
        public static int LIFE_TIME_EXPIRATION_YEAR = 2299 ;
        public static int LIFE_TIME_EXPIRATION_MONTH = 12 ;
        public static int LIFE_TIME_EXPIRATION_DAY = 31 ;

        #endregion "COUNTRIES"

        #region "TABLE LINK IDS"

        public static int TABLE_LINKID_MEMBERS { get { return 1;}}
        public static int TABLE_LINKID_EMPLOYEES { get { return 2;}}
        #endregion "TABLE LINK IDS"
        
    #region "START AND END OF DAY"

        // some code to use for start / end of day
        public static string START_OF_DAY_STRING = "12:00 AM";
		/// <summary>
		/// END_OF_DAY_TIME packs the time as HHMMSS on a 24-hour clock: "11:45 PM" becomes 23 *
		/// 10000 + 45 * 100 + 0 = 234500.
		/// </summary>
		public static string END_OF_DAY_STRING = "11:45 PM";
        /// <summary>
        /// Leading zeros in a C# integer literal change nothing, so this is simply 0, the packed
        /// form of "12:00 AM".
        /// </summary>
        public static int START_OF_DAY_TIME = 000000;
        public static int END_OF_DAY_TIME    = 234500;

        /// <summary>
        /// The values match the Win32 message numbers for key down, right button down and left
        /// button down, so they can be compared with Message.Msg in a message handler.
        /// </summary>
        public enum WindowsConstants {
            WM_KEYDOWN = 0x0100, WM_RBUTTONDOWN = 0x0204,
            WM_LBUTTONDOWN = 0x0201}

    #endregion "START AND END OF DAY"


        #region "INVENTORY SCREEN"

        /// <summary>
        /// Labels in the order of the INVENTORY_TYPE_* codes 0 to 6; reordering them would put the
        /// wrong label against every stored item type.
        /// </summary>
        public static string[] INVENTORY_ITEM_TYPE = {
                                                         "Inventory Item",
                                                         "Inventory Package",
                                                         "Inventory Duplicate",
                                                         "Rental Item",
                                                         "Rental Package",
                                                         "Rental Duplicate",
                                                         "Membership"
        };
		#endregion "INVENTORY SCREEN"

		#region "NAMES ADDED FOR ELRERIA AND OBDAVEL CALLERS"
		/// <summary>
		/// DBMS codes, the same five numbers 001's copy documents: 1 Access over ODBC (DSN ElreRia),
		/// 2 MySQL, 3 ODBC data source ElreRia_SQL, 4 SQL Server through SqlClient, 5 Access over
		/// OLE DB. Each spelling below is one caller's name for those numbers.
		/// </summary>
		public const int MSSQL_SQL_CONNECTION = 4;
		public const int MSACCESS_OLE_DB = 5;
		public const int MY_SQL = 2;
		public const int POSTGRE = 3;
		public const int SQL_SERVER = 4;
		public const int ACCESS = 5;
		// the engines that return flag columns as bool
		public const int DBMS_ODBC_ACCESS = 1;
		public const int DBMS_ODBC_MYSQL = 3;
		public const int DBMS_SQL_NATIVE = 4;
		public const int DBMS_ADO_ACCESS = 5;
		/// <summary>
		/// These enums give the same numbers different names: 5 is MYSQL in DBMS, OLEDB in
		/// DBMSTypes and ACCESS as a const, so values from different enums have to be cast to int
		/// before they are compared.
		/// </summary>
		public enum DBMS { ODBC = 1, SQL_ODBC = 3, SQL = 4, MYSQL = 5 }
		public enum DBMS_TYPE { MS_ACCESS_DATABASE = 1, ODBC_DATABASE = 3, SQL_DATABASE = 4, ODBC_CUSTOMERS_MAIN = 5 }
		public enum DBMSTypes { MSSQL2005 = 1, MSSQL = 3, MSSQL2K = 4, OLEDB = 5 }
		public enum DatabaseTypes { MYSQL = 2, MYSQLNEW = 3 }
		public static class DBMS_ROOT_TYPE
		{
			public const int DBMS_ACCESS_ROOT = 1;
			public const int DBMS_ACCESS_2K_ROOT = 3;
			public const int DBMS_SQL_SERVER_ROOT = 4;
			public const int DBMS_ACCESS_9X_ROOT = 5;
		}

		/// <summary>
		/// CheckinStatus rows (CheckinResults.CheckinStatusID); the numbers the code also writes
		/// as literals: 4 no membership, 5 expired, 9 message, 10 not started, 12 cancelled,
		/// 16 no minutes left, 17 not at this time, 18 duplicate check-in.
		/// </summary>
		public const int CHECKIN_STATUS_NO_MEMBERSHIPS = 4;
		/// <summary>
		/// Status 11 has no name here, and 6, 7 and 8 are the 30, 60 and 90 day invoice cases.
		/// </summary>
		public const int CHECKIN_STATUS_EXPIRED_MEMBERSHIP = 5;
		public const int CHECKIN_STATUS_INVOICE_30_DAYS = 6;
		public const int CHECKIN_STATUS_INVOICE_60_DAYS = 7;
		public const int CHECKIN_STATUS_INVOICE_90_DAYS = 8;
		public const int CHECKIN_STATUS_HAS_MESSAGE = 9;
		public const int CHECKIN_STATUS_NOT_STARTED = 10;
		public const int CHECKIN_STATUS_CANCELLED = 12;
		public const int CHECKIN_STATUS_NO_VISITS_LEFT = 13;
		public const int CHECKIN_STATUS_NOT_THIS_STATION = 14;
		public const int CHECKIN_STATUS_SEE_MANAGER = 15;
		public const int CHECKIN_STATUS_NO_TIME_LEFT = 16;
		public const int CHECKIN_STATUS_NOT_AT_THIS_TIME = 17;
		public const int CHECKIN_STATUS_ALREADY_CHECKED_IN = 18;
		public const int CHECKIN_STATUS_FROZEN = 19;
		public const int CHECKIN_STATUS_OPEN_INVOICE = 20;
		public const int CHECKIN_STATUS_AGE_LIMIT_WARNING = 21;
		public const int CHECKIN_STATUS_NO_SHOW = 22;

		/// <summary>
		/// These continue the batch action codes 1 to 5 declared earlier, so the next free number
		/// is 8.
		/// </summary>
		public static int BATCH_ACTION_PRINT_INVOICES { get { return 6; } }
		public static int BATCH_ACTION_SEND_EMAIL { get { return 7; } }

		public static long CUSTOMIZED_ALTEVAN = 27;
		public static long CUSTOMIZED_BATTERS_BOX = 28;
		public static long CUSTOMIZED_BRAVOZA = 29;
		public static long CUSTOMIZED_BRIDERA = 30;
		public static long CUSTOMIZED_CANNIBIS = 31;
		public static long CUSTOMIZED_CRYSTAL_RECEIPT = 32;
		public static long CUSTOMIZED_CYBETIA = 33;
		public static long CUSTOMIZED_EVLATRO_FITNESS = 34;
		public static long CUSTOMIZED_EVRADOR = 35;
		public static long CUSTOMIZED_FENRATEC = 36;
		public static long CUSTOMIZED_FENRONIA = 37;
		public static long CUSTOMIZED_FENVITRA = 38;
		public static long CUSTOMIZED_GALRANEX_NY = 39;
		public static long CUSTOMIZED_LAP_IT_UP = 40;
		public static long CUSTOMIZED_LORRIVIO = 41;
		public static long CUSTOMIZED_PARADISE_LAKES = 42;
		public static long CUSTOMIZED_PRIVITRO = 43;
		public static long CUSTOMIZED_QUANEREN = 44;
		public static long CUSTOMIZED_SOLMEVIA = 45;
		public static long CUSTOMIZED_SOLNELIN = 46;
		public static long CUSTOMIZED_TORNELIA_HEALTH = 47;
		public static long CUSTOMIZED_VALVARIO = 48;
		public static long CUSTOMIZED_VELRALIN = 49;
		public static long CUSTOMIZED_VELVADEX = 50;
		public static long CALLEVEX = 51;

		// access control devices driven by open.bat / close.bat (CSGlobals.UsingAccessControl 7 and 8)
		public static long CKS = 7;
		public static long PERCO = 8;

		/// <summary>
		/// Processor and merchant codes stored as the first character and the rest of
		/// MerchantInfo.ApplicationID ("11" Open Edge, "33" TSYS, "88" Paragon); the processor code
		/// is also the index of cbxProcessor on the merchant screen.
		/// </summary>
		public static int PROCESSOR_OPEN_EDGE { get { return 1; } }
		/// <summary>
		/// Some of these reuse numbers already taken: 1, 3 and 4 match earlier PROCESSOR_
		/// properties with other names, and merchant 3 matches MERCHANT_ACH_PAYMENTS, so a stored
		/// number alone doesn't show which name was meant.
		/// </summary>
		public static int PROCESSOR_TSYS { get { return 3; } }
		public static int PROCESSOR_CAYAN { get { return 4; } }
		public static int PROCESSOR_PARAGON { get { return 8; } }
		public static int MERCHANT_TSYS { get { return 3; } }
		public static int MERCHANT_PARAGON { get { return 8; } }

		// MerchantInfo.EftType
		public const int EFT_TYPE_ALL = 0;
		public const int EFT_TYPE_CREDIT_CARD = 1;
		public const int EFT_TYPE_BANK_TRANSFER = 2;
		public const int EFT_TYPE_NACHA_FILE = 3;
		// MerchantInfo.Region, the index of EFT_REGIONS
		public const int EFT_REGION_NONE = 0;
		public const int EFT_REGION_UNITED_STATES = 1;
		public const int EFT_REGION_CANADA = 2;
		public static string[] EFT_REGIONS = { "NONE", "UNITED STATES", "CANADA" };
		// EftTableToLinkTo of invoice payments: 7 CreditCardInfo, 8 BankInformation
		public enum EFT_LINKED_TABLE { EFT_LINK_INVOICES = 7, EFT_LINK_INVOICES_ACH = 8 }
		/// <summary>
		/// The only member is 0, which is also the default of any SIGNATURE_REQUIRED variable, so a
		/// field of this type that is never set reads as DO_NOT_REQUIRE.
		/// </summary>
		public enum SIGNATURE_REQUIRED { DO_NOT_REQUIRE = 0 }
		// CardTransaction.TransactionType of a debit sale
		public const int EFTTYPE_DEBITCARD = 4;
		// transaction types passed to ProcessPayment
		public const int LOG_TRANSACTION_CHARGE = 1;
		public const int LOG_TRANSACTION_CREDIT = 2;
		public const int LOG_TRANSACTION_VOID = 3;
		public const int LOG_TRANSACTION_AUTH = 4;
		public const int LOG_TRANSACTION_DEBIT_CHARGE = 6;
		public const int LOG_TRANSACTION_DEBIT_CREDIT = 7;
		public const int LOG_TRANSACTION_CREDIT_AUTHENTICATE = 12;
		public const int GIFT_CARD_PROVIDER_ELRERIA = 0;

		// GeneralLedger.SalesTypeID / TypeOfSale, as numbered in SalesTransaction
		public const int NORMAL = 4;
		public const int REFUND = 8;
		public const int TAXES = 14;
		public const int VOID = 17;
		public const int TAXES_REFUNDS = 18;
		public const int CASH_BACK = 19;
		// GeneralLedger.TableToLinkTo
		public const int TABLESTOLINKTO_MEMBERSHIPS = 3;
		public const int TABLESTOLINKTO_ITEMS = 5;
		public enum QuickBooksTableTypes { Employees = 2, InventoryItem = 5, Fees = 6 }

		// InventoryItems.ItemType (see INVENTORY_TYPE_*)
		public const int USAGE_PACKAGE_DEPLETING = 1;
		/// <summary>
		/// These match INVENTORY_TYPE_* values under other names: 1 item package, 2 item duplicate,
		/// 4 rental package, 5 rental duplicate, 6 membership; 0 and 3 have no name in this list.
		/// </summary>
		public const int PACKAGED_CHILD = 2;
		public const int USAGE_PACKAGE = 4;
		public const int CHILD_WITH_INVENTORY = 5;
		public const int MEMBERSHIP_ITEM = 6;

		// MembershipPlan.SpecialPlanType and MembershipPlanRestrictions.TypeOfRestriction (see SPECIAL_*)
		public const int FAMILY = 2;
		/// <summary>
		/// FAMILY and MEMBERSHIP_PLAN_FAMILY are both 2, the same as SPECIAL_FAMILY_PLAN and
		/// SpecialPlanTypes.FAMILY, so any of these names matches a family plan.
		/// </summary>
		public const int INDIVIDUAL = 3;
		public const int MEMBERSHIP_PLAN_FAMILY = 2;
		public const int DAY_TIME_RESTRICTION = 5;
		public const int LIMITED_USE_WITH_DURATION = 6;
		public const int LIMITED_DURATION_USE = 7;
		public const int LIMITED_USE_TIME_RESTRICTION = 8;
		public const int LIMITED_AND_DAY_RESTRICTED = 9;
		public const int LIMITED_USE_TIMED_RESTRICTION = 10;
		public const int EMPLOYEE_FAMILY = 11;
		public enum SpecialPlanTypes { FAMILY = 2 }
		public enum RestrictionTypes { UNLIMITED = 0, FAMILY = 2, YEARLY = 8, MONTHLY = 9, WEEKLY = 10, DAILY = 11 }

		// button styles of frmCSMessageBox
		public const int POPUP_YES_NO = 1;
		/// <summary>
		/// In all three spellings, the POPUP_ and MESSAGEBOX_ consts and MSGBOX_TYPE, 1 is the
		/// yes/no style and 3 is the OK style; 2 has no name.
		/// </summary>
		public const int POPUP_OK = 3;
		public const int MESSAGEBOX_QUESTION = 1;
		public const int MESSAGEBOX_INFORMATION = 3;
		public enum MSGBOX_TYPE { YESNO = 1, OK = 3 }

		public static string ProspectsScreenString { get { return "PROSPECTS"; } }

		// fixed-width font of the printed report columns
		public static System.Drawing.Font ReportFontSizeEight = new System.Drawing.Font("Courier New", 8);
		#endregion "NAMES ADDED FOR ELRERIA AND OBDAVEL CALLERS"

    }
}
