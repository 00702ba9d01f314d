/*
 * Gathers the program's fixed values in one place: numeric codes for payments, devices, plans,
 * statuses and table links, one-letter status codes, screen indexes with their display names,
 * colours, list arrays and bit flags for maintenance runs. Values come in three forms: const
 * fields, static fields and getter-only static properties. The form decides how a value can be
 * used: only const values may stand in switch case labels, and const values are copied into the
 * code that uses them, so changing one needs every user rebuilt. Apart from a few values worked
 * out from others when the class first loads, nothing here computes or changes state.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace QueryDB
{
    /// <summary>
    /// Summary description for CSConstants.
    /// </summary>
	public class CSConstants
	{
		/// <summary>
		/// The private constructor stops any instance from being made; every member is static or
		/// const, so code reads them through the class name, as CSConstants.PAYMENT_METHOD_CASH.
		/// </summary>
		private CSConstants()
		{
		}

		// Windows constants
		public enum WindowsConstants	
		{
			/// <summary>
			/// With explicit values, the order of the members does not matter; they carry the Win32
			/// message numbers for key down, right button down and left button down. Being enum
			/// members, they must be cast to int before they are compared with a plain message
			/// number.
			/// </summary>
			WM_KEYDOWN = 0x100,
			WM_RBUTTONDOWN = 0x0204,
			WM_LBUTTONDOWN = 0x0201,
		}

		// Payment Methods
		// Insert into PaymentMethod
		// Start with 1
		public const int 
			PAYMENT_METHOD_CASH = 1,
			PAYMENT_METHOD_CHECK = 2,
			PAYMENT_METHOD_CREDITCARD = 3,
			PAYMENT_METHOD_ONACCOUNT = 4,
			PAYMENT_METHOD_GIFTCERTIFICATE = 5,
			PAYMENT_METHOD_COUPON = 6,
			PAYMENT_METHOD_DEBITCARD = 7,
			PAYMENT_METHOD_CANCELLED = 8,
			PAYMENT_METHOD_REWARD_POINTS = 9,
			PAYMENT_METHOD_ACH = 10,
			PAYMENT_METHOD_SALES_DISCOUNT = 11,
			PAYMENT_METHOD_CHANGE_DUE = 12;

		// Checkin Device
		public const int 
			CHECKIN_DEVICE_NONE = 0,
			CHECKIN_DEVICE_KEYPAD = 1,
			CHECKIN_DEVICE_SCANNER = 2,
			CHECKIN_DEVICE_FINGERPRINT = 3,
			CHECKIN_DEVICE_HANDSCANNER = 4,
			CHECKIN_DEVICE_FINGERPRINT_AND_KEYPAD = 5;

		// ScreenIds , Selected Index Values
		public const int
			CheckinScreenIndex			=	0,
			MembersScreenIndex			=	1,
			AccountingScreenIndex		=	2,
			MemberShipsScreenIndex		=	3,
			InventoryScreenIndex		=	4,
			InventoryControlScreenIndex	=	5,
			LettersScreenIndex			=	6,
			ReportsScreenIndex			=	7,
			EmployessScreenIndex		=	8,
			SchedulerScreenIndex		=	9,
			ClubInfoAndUtilitesScreenIndex	=	10,
			MaxScreenIndex				=	11;

		// Special Plan constants
		// In the SpecialPlans
		public const int
			SPECIAL_PLAN_NONE					= 0,
			SPECIAL_PLAN_PAY_PER_VISIT			= 1,
			SPECIAL_FAMILY_PLAN					= 2,
			SPECIAL_CORPORATE_PLAN				= 3,
			SPECIAL_SUBSIDIZED_PLAN				= 4,
			SPECIAL_DAY_OF_WEEK_PLAN			= 5,
			SPECIAL_LIMITED_VISITS_PLAN			= 6,
			SPECIAL_LIMITED_TIME_PLAN			= 7,
			SPECIAL_LIMITED_VISITS_ANNUAL		= 8,
			SPECIAL_LIMITED_VISITS_MONTHLY		= 9,
			SPECIAL_LIMITED_VISITS_WEEKLY		= 10,
			SPECIAL_LIMITED_VISITS_DAILY		= 11;

		// Employee login ationlog
		// In the EmployeeLogin table
		public const int
			EMPLOYEE_LOGIN_CLOCKIN				= 1,
			EMPLOYEE_LOGIN_CHANGE_PASSWORD		= 2;

		// Receipt Item Types
		public const int 
			RECEIPT_MEMBERSHIP = 1,
			RECEIPT_MERCHANDISE = 2,
			RECEIPT_TAX = 3,
			RECEIPT_REFUND = 5,
			RECEIPT_DISCOUNT = 7,
			RECEIPT_PAYMENT = 9,
			RECEIPT_CHANGE_DUE = 10,
			RECEIPT_CREDIT_CARD_NUMBER = 13,	// used for processing credit cards
			RECEIPT_PAYMENTS = 16;	// used for processing credit cards
			

		// Appointment Statuses
		public const int
			APPOINTMENT_STATUS_NONE						= 0,
			APPOINTMENT_STATUS_SCHEDULED				= 1,
			APPOINTMENT_STATUS_CANCELLED_BY_MEMBER		= 2,
			APPOINTMENT_STATUS_CANCELLED_BY_CLUB		= 3,
			APPOINTMENT_STATUS_NO_SHOW					= 4,
			APPOINTMENT_STATUS_COMPLETE					= 5;

		// Inventory Item Types
		public const int
			INVENTORY_TYPE_ITEM							= 0,
			INVENTORY_TYPE_ITEM_PACKAGE					= 1,
			INVENTORY_TYPE_ITEM_DUPLICATE				= 2,
			INVENTORY_TYPE_RENTAL						= 3,
			INVENTORY_TYPE_RENTAL_PACKAGE				= 4,
			INVENTORY_TYPE_RENTAL_DUPLICATE				= 5,
			INVENTORY_TYPE_MEMBERSHIP					= 6;

// Some statics
		public static string NONE_STRING = "NONE";


// Some frequencies
		public const int
			FREQUENCY_NONE			= 0,
			FREQUENCY_DAILY			= 1,
			FREQUENCY_WEEKLY		= 2,
			FREQUENCY_MONTHLY		= 3,
			FREQUENCY_QUARTERLY		= 4,
			FREQUENCY_SEMI_ANNUAL	= 5,
			FREQUENCY_YEARLY		= 6;

		/// <summary>
		/// Each letter matches the int of the same frequency above, so FREQUENCY_MONTHLY (3) pairs
		/// with "M" and FREQUENCY_NONE (0) with "N". No code here converts between them, so a new
		/// frequency needs an entry in both lists.
		/// </summary>
		public const string
			FREQUENCY_NONE_STRING			= "N",
			FREQUENCY_DAILY_STRING			= "D",
			FREQUENCY_WEEKLY_STRING			= "W",
			FREQUENCY_MONTHLY_STRING		= "M",
			FREQUENCY_QUARTERLY_STRING		= "Q",
			FREQUENCY_SEMI_ANNUAL_STRING	= "S",
			FREQUENCY_YEARLY_STRING			= "Y";

		// Version ID
		private static string m_VERSION_ID="6.9.8";
		/// <summary>
		/// The property hands back the private string, so outside code cannot reassign the version.
		/// </summary>
		public static string VERSION_ID { get { return m_VERSION_ID; } }

		/// <summary>
		/// The number is the version string with its dots dropped, so the two must be changed
		/// together.
		/// </summary>
		private static int m_VERSION_NUMBER=698;
		public static int VERSION_NUMBER { get { return m_VERSION_NUMBER; } }

		// Cash Drawer constants
		public static int CASH_DRAWER_NONE = 0;
		/// <summary>
		/// These cash drawer codes are plain public static fields, not const, so any code can
		/// reassign them and they cannot be used as switch case labels; compare them with if
		/// statements.
		/// </summary>
		public static int CASH_DRAWER_MECHANICAL_WITH_PRINTER = 1;
		public static int CASH_DRAWER_ELECTRONIC = 2;
		public static int CASH_DRAWER_MECHANICAL_WITHOUT_PRINTER = 3;	// Printer opens it, otherwise Standalone or else

		/// <summary>
		/// Digits and letters come in pairs that undo each other: CreditCardZero gives 'Q' and
		/// CreditCardQ gives '0'. The ten letters are all different, so a character passed through
		/// one property and back through its partner comes out unchanged. Changing one side of a
		/// pair without the other breaks that round trip.
		/// </summary>
		public static char CreditCardZero { get { return 'Q'; } }
		public static char CreditCardQ { get { return '0'; } }

		public static char CreditCardOne { get { return 'L'; } }
		public static char CreditCardL { get { return '1'; } }

		public static char CreditCardTwo { get { return 'Z'; } }
		public static char CreditCardZ { get { return '2'; } }

		public static char CreditCardThree { get { return 'B'; } }
		public static char CreditCardB { get { return '3'; } }

		public static char CreditCardFour { get { return 'A'; } }
		public static char CreditCardA { get { return '4'; } }

		public static char CreditCardFive { get { return 'D'; } }
		public static char CreditCardD { get { return '5'; } }

		public static char CreditCardSix { get { return 'R'; } }
		public static char CreditCardR { get { return '6'; } }

		public static char CreditCardSeven { get { return 'J'; } }
		public static char CreditCardJ { get { return '7'; } }

		public static char CreditCardEight { get { return 'N'; } }
		public static char CreditCardN { get { return '8'; } }

		public static char CreditCardNine { get { return 'P'; } }
		public static char CreditCardP { get { return '9'; } }

		// Some database constants
		public static int EMPLOYEE_LOGIN_NUMBER_AND_PASSWORD = 0;
		/// <summary>
		/// These login modes, 0 and 1, are a separate set from EMPLOYEE_LOGIN_CLOCKIN and
		/// EMPLOYEE_LOGIN_CHANGE_PASSWORD (1 and 2) above. A 1 therefore means the fingerprint mode
		/// here but clock-in there.
		/// </summary>
		public static int EMPLOYEE_LOGIN_FINGERPRINT = 1;

		// Customized features
		public static long
			CUSTOMIZED_PRINERIO						= 1,			
			CUSTOMIZED_TELREMEX						= 2,			
			CUSTOMIZED_OBRORIA					= 3,			
			CUSTOMIZED_CURVES						= 4,			
			CUSTOMIZED_SELNOVEL						= 5,			
			CUSTOMIZED_ISLAND_HOUSE					= 6,			
			CUSTOMIZED_CANNIBIS						= 7,
			CUSTOMIZED_EVOLUTION					= 8,
			CUSTOMIZED_NATIONAL_GYM					= 9,
			CUSTOMIZED_POWERHOUSE_GYM				= 10,
			CUSTOMIZED_TELNEVAN_COLLEGE				= 11,
			CUSTOMIZED_WAREHOUSE					= 12,
			CUSTOMIZED_PERFORMANCE_FITNESS			= 13,
			CUSTOMIZED_BIGSHOT_PAINTBALL			= 14,
			CUSTOMIZED_FAN_CLUB						= 15,
			CUSTOMIZED_CLUB_FITNESS_NY				= 16,
			CUSTOMIZED_ANCIENT_CITY					= 17,
			CUSTOMIZED_FENLANIA						= 18,
			CUSTOMIZED_COLORADO_PRO_GYM				= 19,
			CUSTOMIZED_TEN_SECONDS					= 20,
			CUSTOMIZED_GURDWARA						= 21,
			CUSTOMIZED_GO_VERTICAL					= 22,
			CUSTOMIZED_BASIL_MUGS					= 23,
			CUSTOMIZED_PRO_HEALTH					= 24,
			CUSTOMIZED_LUMIERE						= 25,
			CUSTOMIZED_FRONT_RANGE					= 26,
			CUSTOMIZED_RESELLER						= 99,
			CUSTOMIZED_SYSTEM						= 999;
		// Some constants
		// ==============
		// Invoice Action
		public static int INVOICE_ACTION_DELIVERED { get { return 1; } }
		/// <summary>
		/// Getter-only properties return their literal on each call. Like the static fields, they
		/// are not constants to the compiler and cannot stand in case labels.
		/// </summary>
		public static int INVOICE_ACTION_DELIVERY_FAILED { get { return 2; } }
		public static int INVOICE_ACTION_PAID { get { return 3; } }
		public static int INVOICE_ACTION_REJECTED { get { return 4; } }

		/// <summary>
		/// The one-letter codes are unique only within their own group. "S" is SMTP delivery here,
		/// and it is also QB_STATUS_SUCCESS, EFT_STATUS_SENT and STATUS_SUCCESS below, so a letter
		/// means nothing without knowing which group its value came from.
		/// </summary>
		public static string INVOICE_DELIVERY_NACHA { get { return "E"; } }
		public static string INVOICE_DELIVERY_MAIL { get { return "M"; } }
		public static string INVOICE_DELIVERY_IN_PERSON { get { return "P"; } }
		public static string INVOICE_DELIVERY_SMTP { get { return "S"; } }
		public static string INVOICE_DELIVERY_CARD { get { return "C"; } }

		// Field works both in Invoices and in the Employee Changes
		public static string QB_STATUS_SUCCESS { get { return "S"; } }
		public static string QB_STATUS_PENDING { get { return "P"; } }
		public static string QB_STATUS_FAILED { get { return "F"; } }

		// Record Type
		public static string RECORD_TYPE_MEMBER { get { return "M"; } }
		public static string RECORD_TYPE_EMPLOYEE { get { return "E"; } }

		// Some constants for the BatchActions
		public static int BATCH_ACTION_DAILY_UPDATE { get { return 1; } }
		public static int BATCH_ACTION_POST_INVOICE { get { return 2; } }
		public static int BATCH_ACTION_SEND_EFT { get { return 3; } }
		public static int BATCH_ACTION_SEND_NACHA { get { return 4; } }
		public static int BATCH_ACTION_GET_NACHA { get { return 5; } }

		// Some constants for Options.PrintReceipts
		public static int PRINT_RECEIPTS_NEVER { get { return 0; } }
		public static int PRINT_RECEIPTS_ALLWAYS { get { return 1; } }
		public static int PRINT_RECEIPTS_PROMPT { get { return 2; } }

		// Some constants for member card label types
		public static int MEMBER_CARD_AVERY { get { return 0; } }
		public static int MEMBER_CARD_PRINTER { get { return 1; } }
		public static int MEMBER_CARD_DYMO { get { return 2; } }

		// Some string constants for EFT Status
		public static string EFT_STATUS_SAVED { get { return "H"; } }		// Host
		public static string EFT_STATUS_SENT { get { return "S"; } }			// Sent to ACH
		public static string EFT_STATUS_COMPLETE { get { return "C"; } }		// Completed
		public static string EFT_STATUS_REJECTED { get { return "R"; } }		// Rejected by ACH
		public static string EFT_STATUS_FAILED { get { return "F"; } }		// Failed

		// Some string constants for success / failure
		public static string STATUS_SUCCESS { get { return "S"; } }
		public static string STATUS_FAILURE { get { return "F"; } }

		// Some constants for batch structure types
		// Integer constants
		public static int EFT_REQUEST_TYPE_EFT { get { return 1; } }
		public static int EFT_REQUEST_TYPE_NACHA { get { return 2; } }
		public static int EFT_REQUEST_TYPE_MANUAL { get { return 3; } }


		// Some constants for the processor types
		public static int PROCESSOR_NONE { get { return 0; } }
		/// <summary>
		/// Processor numbers do not line up with the merchant numbers below: the ACH_PAYMENTS
		/// entries are 4 here and 3 there. A processor code must not be read as a merchant code, or
		/// the reverse.
		/// </summary>
		public static int PROCESSOR_TRANS_CENTRAL { get { return 1; } }
		public static int PROCESSOR_XCHARGE { get { return 2; } }
		public static int PROCESSOR_XAUTHORIZE { get { return 3; } }
		public static int PROCESSOR_ACH_PAYMENTS { get { return 4; } }
		public static int PROCESSOR_AUTHORIZE_DOT_NET { get { return 5; } }
		public static int PROCESSOR_TALROLIX { get { return 6; } }
		public static int PROCESSOR_NACHA_FILE { get { return 7; } }


		// Some constants for the merchant types
		public static int MERCHANT_NONE { get { return 0; } }
		public static int MERCHANT_TRANS_CENTRAL { get { return 1; } }
		public static int MERCHANT_CONCORD { get { return 2; } }
		public static int MERCHANT_ACH_PAYMENTS { get { return 3; } }
		public static int MERCHANT_AUTHORIZE_DOT_NET { get { return 4; } }
		public static int MERCHANT_TALROLIX { get { return 5; } }
		public static int MERCHANT_NACHA_STANDARD { get { return 6; } }

		// Authorize.net string constants
		public static string AUTHORIZE_DOT_NET_MOTO = "MOTO";
		/// <summary>
		/// Each name string has its account number beside it: MOTO with 0 and RETAIL with 1. Keep
		/// each pair together when adding more.
		/// </summary>
		public static int AUTHORIZE_DOT_NET_MOTO_ACCOUNT = 0;
		public static string AUTHORIZE_DOT_NET_RETAIL = "RETAIL";
		public static int AUTHORIZE_DOT_NET_RETAIL_ACCOUNT = 1;



		// Some constants for members and employees
		public static int MEMBERS_TABLE_LINK_ID { get { return 1; } }
		/// <summary>
		/// Table link ids run from 1 to 13 with no gaps or repeats, and each id names one table, so
		/// a new entry needs an unused number such as 14.
		/// </summary>
		public static int EMPLOYEES_TABLE_LINK_ID { get { return 2; } }
		public static int MEMBERSHIPPLANS_TABLE_LINK_ID { get { return 3; } }
		public static int MEMBERSHIPS_TABLE_LINK_ID { get { return 4; } }
		public static int INVENTORYITEMS_TABLE_LINK_ID { get { return 5; } }
		public static int FEE_TABLE_LINKID { get { return 6; } }
		public static int TABLE_LINKID_CREDIT_CARD_INFO { get { return 7; } }
		public static int TABLE_LINKID_BANK_INFO { get { return 8; } }
		public static int TABLE_LINKID_ACCOUNTS_RECEIVABLE { get { return 9; } }
		public static int TABLE_LINKID_LOCKER_NUMBER { get { return 10; } }
		public static int TABLE_LINKID_TRANSACTIONS { get { return 11; } }
		public static int TABLE_LINKID_INVOICES { get { return 12; } }					// do not change, since this is set in the database
		public static int TABLE_LINKID_GUEST_PASSES { get { return 13; } }				// do not change, since this is set in the database



		// General constants
		public static int
			UNITED_STATES = 1,
			UNITED_KINGDOM = 2,
			SPANISH = 3,
			CUSTOM = 4,
			LIFE_TIME_EXPIRATION = 22991231,
			LIFE_TIME_EXPIRATION_YEAR = 2299,
			LIFE_TIME_EXPIRATION_MONTH = 12,
			LIFE_TIME_EXPIRATION_DAY = 31;


		// Also used elsewhere
		private static Color CSbeige = Color.FromArgb(234,233,189);
		/// <summary>
		/// Color is a struct, so each call returns a copy of the stored colour, and a caller that
		/// changes its copy leaves the shared value as it was.
		/// </summary>
		public static Color CSBEIGE { get { return CSbeige; } }
		
		private static Color CSyellow = Color.FromArgb(255,247,82);
		public static Color CSYELLOW { get { return CSyellow; } }
		
		//
		// DataSource types
		//
		public static int MSACCESS { get { return 1; } }
		public static int MySQL { get { return 2; } }
		public static int MSSQL { get { return 3; } }
		public static int MSACCESS_DSN_LESS { get { return 4; } }


		public static string MSOutlook { get { return "MSOutlook"; } }

		// Some more constants
		private static string[] Full_US_States = {
									 "NONE",
									 "AL",
									 "AK",
									 "AR",
									 "AZ",
									 "CA",
									 "CO",
									 "CT",
									 "DC",
									 "DE",
									 "FL",
									 "GA",
									 "HI",
									 "IA",
									 "ID",
									 "IL",
									 "IN",
									 "KS",
									 "KY",
									 "LA",
									 "MA",
									 "MD",
									 "ME",
									 "MI",
									 "MN",
									 "MO",
									 "MS",
									 "MT",
									 "NC",
									 "ND",
									 "NE",
									 "NH",
									 "NJ",
									 "NM",
									 "NV",
									 "NY",
									 "OH",
									 "OK",
									 "OR",
									 "PA",
									 "PR",
									 "RI",
									 "SC",
									 "SD",
									 "TN",
									 "TX",
									 "UT",
									 "VA",
									 "VT",
									 "WA",
									 "WI",
									 "WV",
									 "WY"
								 };
		/// <summary>
		/// The property returns the array itself, not a copy, so a caller that writes into it
		/// changes the list for every later reader. Index 0 holds "NONE", so the two-letter codes
		/// start at index 1.
		/// </summary>
		public static string[] FullStatesUS { get { return Full_US_States; } }

		/// <summary>
		/// Despite its name, the array holds 31 day positions: index 0 is "FIRST", indexes 1 to 29
		/// hold "2" to "30", and index 30 is "LAST", so entry i stands for day i + 1. The field is
		/// public and is also returned by DaysOfWeek, so both give the same array.
		/// </summary>
		public static string[] Days_Of_Week = {
												   "FIRST",
												   "2", "3", "4", "5", "6", "7", "8", "9", "10",
												   "11", "12", "13", "14", "15", "16", "17", "18", "19", "20",
												   "21", "22", "23", "24", "25", "26", "27", "28", "29", "30",
												   "LAST"
											   };
		public static string[] DaysOfWeek { get { return Days_Of_Week; } }

		// Some special digit
		private static int NEWLYADDEDMEMBERID = -100;
		/// <summary>
		/// Both sentinels are negative and differ from each other, so a caller can tell
		/// NEWLY_ADDED_MEMBER_ID (-100) from MEMBER_ID_DOES_NOT_EXIST (-999).
		/// </summary>
		private static int MEMBERIDDOESNOTEXIST = -999;
		public static int NEWLY_ADDED_MEMBER_ID { get { return NEWLYADDEDMEMBERID; } }
		public static int MEMBER_ID_DOES_NOT_EXIST { get { return MEMBERIDDOESNOTEXIST; } }

		// Constants for MaintenanceRun
		private static long MAINTENANCELASTUPDATE = 1;
		/// <summary>
		/// Each maintenance value is a distinct power of two with one bit apiece, so several can be
		/// combined in one long and tested singly, as (runs &amp; MAINTENANCE_LATE_FEES) != 0. A
		/// new step needs the next free bit, 128, and must also be added to the MAINTENANCEALL sum.
		/// </summary>
		private static long MAINTENANCECHECKINSTATUS = 2;
		private static long MAINTENANCEINVOICELATE = 4;
		private static long MAINTENANCELATEFEES = 8;
		private static long MAINTENANCEPOSTPAYMENTS = 16;
		private static long MAINTENANCEINSERTLIFETIME = 32;
		private static long MAINTENANCECREATEINVOICES = 64;
		/// <summary>
		/// Because no two parts share a bit, the sum equals their bitwise OR: 1+2+4+8+16+32+64 =
		/// 127, all seven bits set. Static initializers run in text order, so this line must stay
		/// below the fields it adds; moved above them, it would read zeros.
		/// </summary>
		private static long MAINTENANCEALL = 
			MAINTENANCELASTUPDATE 
			+ MAINTENANCECHECKINSTATUS 
			+ MAINTENANCEINVOICELATE 
			+ MAINTENANCELATEFEES
			+ MAINTENANCEPOSTPAYMENTS 
			+ MAINTENANCEINSERTLIFETIME
			+ MAINTENANCECREATEINVOICES;
		public static long MAINTENANCE_LAST_UPDATE { get { return MAINTENANCELASTUPDATE; } }
		public static long MAINTENANCE_CHECKIN_STATUS { get { return MAINTENANCECHECKINSTATUS; } }
		public static long MAINTENANCE_INVOICE_LATE { get { return MAINTENANCEINVOICELATE; } }
		public static long MAINTENANCE_LATE_FEES { get { return MAINTENANCELATEFEES; } }
		public static long MAINTENANCE_POST_PAYMENTS { get { return MAINTENANCEPOSTPAYMENTS; } }
		public static long MAINTENANCE_INSERT_LIFETIME { get { return MAINTENANCEINSERTLIFETIME; } }
		public static long MAINTENANCE_CREATE_INVOICES { get { return MAINTENANCECREATEINVOICES; } }
		public static long MAINTENANCE_ALL { get { return MAINTENANCEALL; } }

		// Some symbols for timers used in the app
		private static int ONE_SECOND = 1000;
		/// <summary>
		/// ONE_SECOND is 1000, so these values count milliseconds, and ONE_MINUTE is 60 × 1000 =
		/// 60000. This line must stay below ONE_SECOND, because static fields are set in text order
		/// and an earlier line would read 0.
		/// </summary>
		private static int ONE_MINUTE = 60 * ONE_SECOND; 
		public static int ONESECOND { get { return ONE_SECOND; } }			// 1 second
		public static int ONEMINUTE { get { return ONE_MINUTE; } }			// 1 minute

		// Some constants for the
		// Member Adjustment Plan
		public static string START_OF_DAY_STRING = "12:00 AM";
		/// <summary>
		/// The end of day is 11:45 PM, not midnight. It is written as HHMMSS in 24-hour time, which
		/// gives 234500 as an integer. Keep the string and the number in step.
		/// </summary>
		public static string END_OF_DAY_STRING = "11:45 PM";
		/// <summary>
		/// As HHMMSS integers, times of day compare in order as plain numbers. For example, 9:30 AM
		/// is 93000, which lies between START_OF_DAY_TIME (0, matching "12:00 AM") and
		/// END_OF_DAY_TIME.
		/// </summary>
		public static int START_OF_DAY_TIME = 0;
		public static int END_OF_DAY_TIME = 234500;

		// Screen IDs
		public static string SCREEN_ID_MAIN_FORM = "1";

		// Screen Identifiers
		public static string CheckinScreenString { get { return "CHECKIN"; } }
		/// <summary>
		/// These names follow the *ScreenIndex constants, but the text they return does not.
		/// InventoryScreenString gives "SALES", InventoryControlScreenString gives "INVENTORY" and
		/// AccountingScreenString gives "BILLING", and SchedulerScreenString alone is in mixed
		/// case. Use each property rather than assuming its text from the name.
		/// </summary>
		public static string InventoryScreenString { get { return "SALES"; } }
		public static string MembersScreenString { get { return "MEMBERS"; } }
		public static string AccountingScreenString { get { return "BILLING"; } }
		public static string MemberShipsScreenString { get { return "MEMBERSHIPS"; } }
		public static string ReportsScreenString { get { return "REPORTS"; } }
		public static string LettersScreenString { get { return "LETTERS"; } }
		public static string InventoryControlScreenString { get { return "INVENTORY"; } }
		public static string EmployeesScreenString { get { return "EMPLOYEES"; } }
		public static string SchedulerScreenString { get { return "Classes / Sessions"; } }
		public static string ClubInfoAndUtilitiesScreenString { get { return "SETTINGS"; } }

		// Constants for inventory items
		public static string[]	INVENTORY_ITEM_TYPE = {"Inventory Item",
														"Inventory Package",
														"Inventory Duplicate",
														"Rental Item",
														"Rental Package",
														"Rental Duplicate",
														"Membership"
														};
	}


}
