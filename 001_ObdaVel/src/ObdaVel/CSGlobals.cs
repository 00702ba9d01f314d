/*
 * Holds the application's process-wide settings as static properties over private static fields,
 * with defaults set in the field initializers. Several setters (DBMS, the database login and
 * server fields, HowManyClubs, ClubID and StationID) also write the same value into
 * ElreRia.CSGlobals, so a value set here is seen there too. SetRegistration reads the club's name
 * and address and a registration ID from the database. It builds four-character codes from them
 * with GetFirstFour and compares those codes with fixed slices of the ID to set the registration
 * flags, the read-only paidFor flags and MaxMembers. Until SetRegistration runs, the club reads as
 * an unregistered demo with the defaults below.
 */
using ElreRia;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Windows.Forms;

namespace ObdaVel
{
    /// <summary>
    /// Every member is static and the private constructor near the end blocks instantiation, so one
    /// set of values is shared across the whole process.
    /// </summary>
    public class CSGlobals
    {
        public static string DatabaseVersion
        {
            get { return m_DatabaseVersion; }
            set { m_DatabaseVersion = value; }
        }

        public static int DBMS
        {
            get { return m_DBMS; }
            // The chained assignment stores the value in ElreRia.CSGlobals.DBMS and then in the
            // local field, so after this setter runs both classes report the same number.
            set { m_DBMS = ElreRia.CSGlobals.DBMS = value; }
        }

        public static string DatabaseUser
        {
            get { return _DatabaseUser; }
            // Mirrored into ElreRia.CSGlobals in the same way as DBMS; the getter reads only the
            // local field.
            set { _DatabaseUser = ElreRia.CSGlobals.DatabaseUser = value; }
        }

        public static string DatabasePwd
        {
            get { return _DatabasePwd; }
            // Mirrored into ElreRia.CSGlobals like DatabaseUser.
            set { _DatabasePwd = ElreRia.CSGlobals.DatabasePwd = value; }
        }

        public static string DatabaseName
        {
            get { return _DatabaseName; }
            // Mirrored into ElreRia.CSGlobals like DatabaseUser.
            set { _DatabaseName = ElreRia.CSGlobals.DatabaseName = value; }
        }

        public static string DatabaseServer
        {
            get { return _DatabaseServer; }
            // Mirrored into ElreRia.CSGlobals like DatabaseUser.
            set { _DatabaseServer = ElreRia.CSGlobals.DatabaseServer = value; }
        }

        public static int Merchant
        {
            get { return m_Merchant; }
            set { m_Merchant = value; }
        }

        public static int Processor
        {
            get { return m_Processor; }
            set { m_Processor = value; }
        }

        public static string TransFolder
        {
            get
            {
                // The getter appends a forward slash when the stored path lacks one and keeps that
                // change in the field, so later reads skip the append. Only "/" is checked, so a
                // path ending in a backslash, like the default, still gets "/" added. If the
                // setter was given null, this EndsWith call throws NullReferenceException.
                if (!m_TransFolder.EndsWith("/"))
                {
                    m_TransFolder += "/";
                }
                return (m_TransFolder);
            }

            set
            {
                m_TransFolder = value;
            }
        }


        public static int SystemEmployeeID
        {
            get
            {
                return (_SystemEmployeeID);
            }

            set
            {
                _SystemEmployeeID = value;
            }
        }

        /// <summary>
        /// This flag and the other Added, Changed and Sold flags are plain stored booleans that
        /// start false; nothing in this class sets or clears them except their own setters.
        /// </summary>
        public static bool InventoryAdded
        {
            get
            {
                return m_InventoryAdded;
            }

            set
            {
                m_InventoryAdded = value;
            }
        }

        public static bool CampaignsChanged
        {
            // Backed by m_CampaignChanged, whose name differs slightly from the property's.
            get { return m_CampaignChanged; }

            set
            {
                m_CampaignChanged = value;
            }
        }

        public static bool TaxAdded
        {
            get
            {
                return m_TaxAdded;
            }

            set
            {
                m_TaxAdded = value;
            }
        }

        public static bool IdTypeAdded
        {
            get
            {
                return m_IdTypeAdded;
            }

            set
            {
                m_IdTypeAdded = value;
            }
        }

        public static bool NewBillingScreenMember
        {
            get { return m_NewBillingScreenMember; }
            set { m_NewBillingScreenMember = value; }
        }

        public static string ReceiptPrinter
        {
            get { return m_ReceiptPrinter; }
            set { m_ReceiptPrinter = value; }
        }

        public static string ReportPrinter
        {
            get { return m_ReportPrinter; }
            set { m_ReportPrinter = value; }
        }

        public static string MemberCardPrinter
        {
            get { return m_MemberCardPrinter; }
            set { m_MemberCardPrinter = value; }
        }

        /// <summary>
        /// Stored as an int rather than a bool; nothing here limits or interprets the value.
        /// </summary>
        public static int printReceipts
        {
            get { return m_PrintReceiptsValue; }
            set { m_PrintReceiptsValue = value; }
        }

        public static int printMemberCardValue
        {
            get { return m_PrintMemberCardValue; }
            set { m_PrintMemberCardValue = value; }
        }

        public static int HowManyReceipts
        {
            get { return m_HowManyReceipts; }
            set { m_HowManyReceipts = value; }
        }

        public static int PrintExtraWhenCharging
        {
            get { return m_PrintExtraWhenCharging; }
            set { m_PrintExtraWhenCharging = value; }
        }

        /// <summary>
        /// Returns a fixed sentinel string rather than a field, so it cannot be changed at run
        /// time.
        /// </summary>
        public static string PrinterNone
        {
            get { return "NONE"; }
        }

        public static bool UsingSecurity
        {
            get { return m_UsingSecurity; }
            set { m_UsingSecurity = value; }
        }

        public static bool MembershipSold
        {
            get { return m_MembershipSold; }
            set { m_MembershipSold = value; }
        }

        /// <summary>
        /// Both resolution values start at 0 and are only stored; nothing in this class measures
        /// the screen.
        /// </summary>
        public static int ResolutionWidth
        {
            get
            {
                return m_ResolutionWidth;
            }

            set
            {
                m_ResolutionWidth = value;
            }
        }

        public static int ResolutionHeight
        {
            get
            {
                return m_ResolutionHeight;
            }

            set
            {
                m_ResolutionHeight = value;
            }
        }

        /// <summary>
        /// Built once from three CSConstants values in the field initializer and has no setter.
        /// </summary>
        public static DateTime LifeTimeExpirationDate
        {
            get
            {
                return m_LifeTimeExpirationDate;
            }
        }

        /// <summary>
        /// ClubState and ClubName have no setters; only SetRegistration changes them, starting from
        /// "NONE" and "DEMO".
        /// </summary>
        public static string ClubState
        {
            get
            {
                return m_ClubState;
            }
        }

        public static string ClubName
        {
            get
            {
                return m_ClubName;
            }
        }

        /// <summary>
        /// isRegistered and isDemo are publicly writable, so outside code can override what
        /// SetRegistration decided; they start as false and true.
        /// </summary>
        public static bool isRegistered
        {
            get
            {
                return m_isRegistered;
            }

            set
            {
                m_isRegistered = value;
            }
        }

        public static bool isDemo
        {
            get
            {
                return m_isDemo;
            }

            set
            {
                m_isDemo = value;
            }
        }

        public static bool IsMultiClub
        {
            get
            {
                return m_IsMultiClub;
            }
            set
            {
                m_IsMultiClub = value;
            }
        }

        public static int HowManyClubs
        {
            get
            {
                return m_HowManyClubs;
            }

            set
            {
                // Mirrored into ElreRia.CSGlobals like the database settings; no range check is
                // applied.
                m_HowManyClubs = ElreRia.CSGlobals.HowManyClubs = value;
            }
        }

        public static string PhoneMask
        {
            get
            {
                return m_PhoneMask;
            }
            set
            {
                m_PhoneMask = value;
            }
        }

        /// <summary>
        /// Unlike most paidFor flags this one has a setter, but SetRegistration overwrites it and
        /// forces it to false whenever the club ends up unregistered.
        /// </summary>
        public static bool paidForPictures
        {
            get
            {
                return m_paidForPictures;
            }

            set
            {
                m_paidForPictures = value;
            }
        }

        /// <summary>
        /// This flag and the next five paidFor flags have no setter; SetRegistration is the only
        /// code that changes them, and they stay false until it runs.
        /// </summary>
        public static bool paidForEFT
        {
            get
            {
                return m_paidForEFT;
            }
        }

        public static bool paidForCreditCards
        {
            get
            {
                return m_paidForCreditCards;
            }
        }

        public static bool paidForInvoices
        {
            get
            {
                return m_paidForInvoices;
            }
        }

        public static bool paidForEmployees
        {
            get
            {
                return m_paidForEmployees;
            }
        }

        public static bool paidForPOS
        {
            get
            {
                return m_paidForPOS;
            }
        }

        public static bool paidForClasses
        {
            get
            {
                return m_paidForClasses;
            }
        }

        /// <summary>
        /// SetRegistration never touches this flag; only its setter changes it.
        /// </summary>
        public static bool paidForMembersCard
        {
            get
            {
                return m_PaidForMembersCard;
            }

            set
            {
                m_PaidForMembersCard = value;
            }
        }

        public static string InstallDir
        {
            get
            {
                return (m_InstallDir);
            }

            set
            {
                m_InstallDir = value;
            }
        }

        public static string DatabaseDir
        {
            get { return _DatabaseDir; }
            set { _DatabaseDir = value; }
        }

        public static int MaxMembers
        {
            get
            {
                return m_MaxMembers;
            }
            set
            {
                // Negative values are silently ignored and the previous count stays; zero is
                // accepted. SetRegistration writes the field directly and so bypasses this check.
                if (!(value < 0))
                {
                    m_MaxMembers = value;
                }
            }
        }

        public static long ClubID
        {
            get
            {
                return m_ClubID;
            }

            set
            {
                // A negative ID is ignored and is not mirrored; an accepted one goes to
                // ElreRia.CSGlobals as well. SetRegistration puts this value into its SQL, so it
                // should be set before that call.
                if (!(value < 0))
                {
                    m_ClubID = ElreRia.CSGlobals.ClubID = value;
                }

            }
        }

        public static long CustomCustomerID
        {
            get { return (_CustomCustomerID); }
            set { _CustomCustomerID = value; }
        }

        public static long CustomMemberCard
        {
            get { return (_CustomMemberCard); }
            set { _CustomMemberCard = value; }
        }

        public static long UsingAccessControl
        {
            get
            {
                return m_UsingAccessControl;
            }

            set
            {
                m_UsingAccessControl = value;
            }
        }

        public static string AccessControlPort
        {
            get
            {
                return m_AccessControlPort;
            }

            set
            {
                m_AccessControlPort = value;
            }
        }

        /// <summary>
        /// Byte1 through Byte25 are plain int slots that default to 0, with no validation; nothing
        /// in this class reads them.
        /// </summary>
        public static int Byte1
        {
            get
            {
                return m_Byte1;
            }

            set
            {
                m_Byte1 = value;
            }
        }

        public static int Byte2
        {
            get
            {
                return m_Byte2;
            }

            set
            {
                m_Byte2 = value;
            }
        }

        public static int Byte3
        {
            get
            {
                return m_Byte3;
            }

            set
            {
                m_Byte3 = value;
            }
        }

        public static int Byte4
        {
            get
            {
                return m_Byte4;
            }

            set
            {
                m_Byte4 = value;
            }
        }

        public static int Byte5
        {
            get
            {
                return m_Byte5;
            }

            set
            {
                m_Byte5 = value;
            }
        }

        public static int Byte6
        {
            get
            {
                return m_Byte6;
            }

            set
            {
                m_Byte6 = value;
            }
        }

        public static int Byte7
        {
            get
            {
                return m_Byte7;
            }

            set
            {
                m_Byte7 = value;
            }
        }

        public static int Byte8
        {
            get
            {
                return m_Byte8;
            }

            set
            {
                m_Byte8 = value;
            }
        }

        public static int Byte9
        {
            get
            {
                return m_Byte9;
            }

            set
            {
                m_Byte9 = value;
            }
        }

        public static int Byte10
        {
            get
            {
                return m_Byte10;
            }

            set
            {
                m_Byte10 = value;
            }
        }

        public static int Byte11
        {
            get
            {
                return m_Byte11;
            }

            set
            {
                m_Byte11 = value;
            }
        }

        public static int Byte12
        {
            get
            {
                return m_Byte12;
            }

            set
            {
                m_Byte12 = value;
            }
        }

        public static int Byte13
        {
            get
            {
                return m_Byte13;
            }

            set
            {
                m_Byte13 = value;
            }
        }

        public static int Byte14
        {
            get
            {
                return m_Byte14;
            }

            set
            {
                m_Byte14 = value;
            }
        }

        public static int Byte15
        {
            get
            {
                return m_Byte15;
            }

            set
            {
                m_Byte15 = value;
            }
        }

        public static int Byte16
        {
            get
            {
                return m_Byte16;
            }

            set
            {
                m_Byte16 = value;
            }
        }

        public static int Byte17
        {
            get
            {
                return m_Byte17;
            }

            set
            {
                m_Byte17 = value;
            }
        }

        public static int Byte18
        {
            get
            {
                return m_Byte18;
            }

            set
            {
                m_Byte18 = value;
            }
        }

        public static int Byte19
        {
            get
            {
                return m_Byte19;
            }

            set
            {
                m_Byte19 = value;
            }
        }

        public static int Byte20
        {
            get
            {
                return m_Byte20;
            }

            set
            {
                m_Byte20 = value;
            }
        }

        public static int Byte21
        {
            get
            {
                return m_Byte21;
            }

            set
            {
                m_Byte21 = value;
            }
        }

        public static int Byte22
        {
            get
            {
                return m_Byte22;
            }

            set
            {
                m_Byte22 = value;
            }
        }

        public static int Byte23
        {
            get
            {
                return m_Byte23;
            }

            set
            {
                m_Byte23 = value;
            }
        }

        public static int Byte24
        {
            get
            {
                return m_Byte24;
            }

            set
            {
                m_Byte24 = value;
            }
        }

        public static int Byte25
        {
            get
            {
                return m_Byte25;
            }

            set
            {
                m_Byte25 = value;
            }
        }

        public static long StationID
        {
            get
            {
                return m_StationID;
            }

            set
            {
                if (!(value < 0))
                {
                    // Same rule as ClubID: negatives are ignored, and accepted values are
                    // mirrored. SetRegistration also filters the Settings row by this ID.
                    m_StationID = ElreRia.CSGlobals.StationID = value;
                }

            }
        }

        public static long DepartmentID
        {
            get
            {
                return m_DepartmentID;
            }

            set
            {
                if (!(value < 0))
                {
                    // Negative department IDs are ignored; the value is not mirrored anywhere.
                    m_DepartmentID = value;
                }
            }

        }

        public static int ClubRegion
        {
            get
            {
                return m_ClubRegion;
            }

            set
            {
                if (!(value < 0))
                {
                    // Negative region values are ignored; the default comes from CSConstants.
                    m_ClubRegion = value;
                }

            }
        }

        public static bool UsingAutoCheckout
        {
            get
            {
                return m_UsingAutoCheckout;
            }

            set
            {
                m_UsingAutoCheckout = value;
            }
        }

        public static bool UsingUnattendedCheckin
        {
            get
            {
                return m_UsingUnattendedCheckin;
            }

            set
            {
                m_UsingUnattendedCheckin = value;
            }
        }

        public static int DisplayTime
        {
            get
            {
                return m_DisplayTime;
            }

            set
            {
                // in seconds
                m_DisplayTime = value;
            }
        }

        public static bool UsingFrontDesk
        {
            get { return _UsingFrontDesk; }
            set { _UsingFrontDesk = value; }
        }

        public static bool AllowDuplicateCheckins
        {
            get { return _AllowDuplicateCheckins; }
            set { _AllowDuplicateCheckins = value; }
        }

        public static bool GuestNameRequired
        {
            get { return _GuestNameRequired; }
            set { _GuestNameRequired = value; }
        }

        public static string PicturesDir
        {
            get
            {
                // Same slash handling as TransFolder: only "/" is checked, and the appended slash
                // is kept in the field.
                if (!m_PicturesDir.EndsWith("/"))
                {
                    m_PicturesDir += "/";
                }
                return (m_PicturesDir);
            }

            set
            {
                // Null or empty input is ignored and the previous path stays, so this setter can
                // never leave the getter's EndsWith call facing null.
                if (value != null)
                {
                    if (value.Length > 0)
                    {
                        m_PicturesDir = value;
                    }
                }


            }
        }

        public static string ImagesDir
        {
            get
            {
                // Unlike PicturesDir and TransFolder, this path is returned exactly as stored,
                // with no slash appended, and its setter accepts null.
                return (m_ImagesDir);
            }

            set
            {
                m_ImagesDir = value;

            }
        }


        public static short DefaultBillingDOM
        {
            get
            {
                return m_DefaultBillingDOM;
            }

            set
            {
                m_DefaultBillingDOM = value;
            }
        }

        public static int WalkinMemberID
        {
            get
            {
                return m_WalkinMemberID;
            }

            set
            {
                m_WalkinMemberID = value;
            }
        }


        private static string m_ReceiptPrinter;
        private static string m_ReportPrinter;
        private static string m_MemberCardPrinter;
        private static int m_PrintReceiptsValue;
        private static int m_PrintMemberCardValue;
        private static int m_HowManyReceipts;
        private static int m_PrintExtraWhenCharging;

        private static string m_DatabaseVersion;

        private static string m_PhoneMask = "(###) ###-####";

        private static short m_DefaultBillingDOM = 0;					// 0 = no default, uses card expiration as DOM

        private static string m_ClubState = "NONE";
        private static string m_ClubName = "DEMO";
        private static bool m_isRegistered = false;
        private static bool m_isDemo = true;
        private static bool m_UsingSecurity = true;

        private static int m_ResolutionWidth = 0;
        private static int m_ResolutionHeight = 0;

        private static bool m_MembershipSold = false;
        private static bool m_InventoryAdded = false;
        private static bool m_CampaignChanged = false;
        private static bool m_TaxAdded = false;
        private static bool m_IdTypeAdded = false;
        private static bool m_NewBillingScreenMember = false;
        private static bool m_IsMultiClub = false;
        private static int m_HowManyClubs = 1;
        private static int m_WalkinMemberID = 0;

        private static int m_DBMS = 1;
        private static string _DatabaseUser = "sa";
        private static string _DatabasePwd = "YOUR_DB_PASSWORD";
        private static string _DatabaseName = "ElreRiaSQL";
        private static string _DatabaseServer = ".\\SQLEXPRESS";

        private static int m_Merchant = CSConstants.MERCHANT_NONE;           // Default - No Credit Card Processing
        private static int m_Processor = CSConstants.PROCESSOR_NONE;         // Default - No Credit Card Processing
        private static string m_TransFolder = @"C:\ElreRia\Trans\";
        private static int _SystemEmployeeID;

        private static DateTime m_LifeTimeExpirationDate = new DateTime(CSConstants.LIFE_TIME_EXPIRATION_YEAR, CSConstants.LIFE_TIME_EXPIRATION_MONTH, CSConstants.LIFE_TIME_EXPIRATION_DAY);

        private static bool m_paidForPictures = false;
        private static bool m_paidForEFT = false;
        private static bool m_paidForCreditCards = false;
        private static bool m_paidForInvoices = false;
        private static bool m_paidForEmployees = false;
        private static bool m_paidForPOS = false;
        private static bool m_paidForClasses = false;
        private static bool m_PaidForMembersCard = false;

        private static string m_InstallDir = @"C:\ElreRia\";
        private static string _DatabaseDir = @"C:\elreria\database\ElreRia.mdb";
        
        /// <summary>
        /// SetRegistration replaces this with 999999 or 1000 depending on the ID, and with 20 when
        /// the club ends up unregistered.
        /// </summary>
        private static int m_MaxMembers = 100000;		// Number of members allowed in system
        
        private static long m_ClubID = 1;				// Default Club ID
        private static long _CustomCustomerID = 0;		// Custom customer ID class number
        private static long _CustomMemberCard = 0;		// If non zero, use custom barcode processing
        private static long m_UsingAccessControl = 0;		
        private static string m_AccessControlPort = "COM1";

        //club specific
        private static int m_Byte1 = 0;
        private static int m_Byte2 = 0;
        private static int m_Byte3 = 0;
        private static int m_Byte4 = 0;
        private static int m_Byte5 = 0;
        private static int m_Byte6 = 0;
        private static int m_Byte7 = 0;
        private static int m_Byte8 = 0;
        private static int m_Byte9 = 0;
        private static int m_Byte10 = 0;
        private static int m_Byte11 = 0;
        private static int m_Byte12 = 0;
        private static int m_Byte13 = 0;
        private static int m_Byte14 = 0;
        private static int m_Byte15 = 0;
        private static int m_Byte16 = 0;
        private static int m_Byte17 = 0;
        private static int m_Byte18 = 0;
        private static int m_Byte19 = 0;
        private static int m_Byte20 = 0;
        private static int m_Byte21 = 0;
        private static int m_Byte22 = 0;
        private static int m_Byte23 = 0;
        private static int m_Byte24 = 0;
        private static int m_Byte25 = 0;

        private static long m_StationID = 1;				// Default Station ID
        private static long m_DepartmentID = 1;				// Default Department ID
        private static int m_ClubRegion = CSConstants.UNITED_STATES;			// United States

        private static bool m_UsingAutoCheckout = true;
        private static bool m_UsingUnattendedCheckin = true;

        private static int m_DisplayTime = 10;				// 10 seconds

        private static bool _UsingFrontDesk = false;
        private static bool _AllowDuplicateCheckins = false;		// Can two members with same first, last be at front desk at once?
        private static bool _GuestNameRequired = false;		// not default

        private static string m_PicturesDir = @"C:\ElreRia\pictures\";
        private static string m_ImagesDir = @"C:\ElreRiaSoftware\images\";

        /// <summary>
        /// Private, so the class cannot be instantiated; all access goes through the static
        /// members.
        /// </summary>
        private CSGlobals()
        {
        }

        /// <summary>
        /// Works out the registration and feature flags for the current ClubID and StationID. It
        /// loads Name, State and Address1 from ClubInformation and takes the registration ID from
        /// regString or, when that is null, from Settings. It then compares codes built from the
        /// name and address with slices of the ID. Any exception lands in the catch, which marks
        /// the club unregistered; flags set before the exception keep their values.
        /// </summary>
        public static void SetRegistration(string regString)
        {
            // Locals start at the demo ID and "DEMO" codes, so the demo branch and a missing
            // Settings row still leave strings for the feature checks to compare.
            string myRegID = "DEMO-DEMO-DEMO-DEMO";
            m_ClubName = "DEMO";
            m_ClubState = "NONE";

            string myAddr1 = "DEMO";
            string nameHash = "DEMO";
            string addrHash = "DEMO";
            string nameHashBack = "DEMO";
            string addrHashBack = "DEMO";
            string addrHashReverse = "DEMO";

            try
            {
                // ClubID is a long appended to the builder, so no quoting is needed in this query.
                StringBuilder strCSBuild = new StringBuilder("SELECT * FROM ClubInformation Where ClubID = ", 200);
                strCSBuild.Append(ClubID);

                DataSet ds = CSDatabase.GetDataSet("Club Settings", strCSBuild.ToString());

                // A non-null DataSet is assumed to hold a table with a row; if Rows[0] doesn't
                // exist the indexer throws, and the catch marks the club unregistered.
                if (ds != null)
                {
                    m_ClubName = ds.Tables[0].Rows[0]["Name"].ToString();
                    m_ClubState = ds.Tables[0].Rows[0]["State"].ToString();
                    myAddr1 = ds.Tables[0].Rows[0]["Address1"].ToString();
                }

                // A null regString means the stored ID is checked. A non-null one is a new ID,
                // which is saved further down only if it passes the checks.
                if (regString == null)
                {
                    // Find regstring in database
                    strCSBuild.Remove(0, strCSBuild.Length);
                    // The builder is cleared and reused for the Settings query, which is keyed by
                    // both ClubID and StationID.
                    strCSBuild.Append("SELECT * FROM Settings Where ClubID = ");
                    strCSBuild.Append(ClubID);
                    strCSBuild.Append(" AND StationID = ");
                    strCSBuild.Append(StationID);

                    ds = CSDatabase.GetDataSet("Club Settings", strCSBuild.ToString());

                    if (ds != null)
                    {
                        myRegID = ds.Tables[0].Rows[0]["RegistrationID"].ToString();
                    }
                    else
                    {
                        // When this query returns null, myRegID keeps the demo value, so the next
                        // test switches to demo mode as well.
                        m_isRegistered = false;
                    }
                }
                else
                {
                    myRegID = regString;
                }

                // Either the demo ID or a club named "DEMO" (the value left when ClubInformation
                // gave nothing) skips hashing and forces demo mode.
                if (myRegID.CompareTo("DEMO-DEMO-DEMO-DEMO") == 0 || m_ClubName.CompareTo("DEMO") == 0)
                {
                    m_isRegistered = false;
                    m_isDemo = true;
                }
                else
                {
                    // The club name's code must equal the ID's first four characters for
                    // registration to pass; a name starting "Acme" gives "AM79", so the ID must
                    // begin "AM79".
                    nameHash = GetFirstFour(m_ClubName);

                    // Uses the last four characters of Address1 when it is longer than four;
                    // shorter addresses get four spaces added. For example "12" becomes "12    ",
                    // which GetFirstFour turns into "1202".
                    if (myAddr1.Length > 4)
                    {
                        addrHash = myAddr1.Substring(myAddr1.Length - 4, 4);
                    }
                    else
                    {
                        addrHash = myAddr1 + "    ";
                    }

                    addrHash = GetFirstFour(addrHash);
                    // addrHashBack codes the first four characters of the address, as opposed to
                    // addrHash, which uses the last four.
                    addrHashBack = GetFirstFour(myAddr1);

                    if (m_ClubName.Length > 4)
                    {
                        nameHashBack = m_ClubName.Substring(m_ClubName.Length - 4, 4);
                    }
                    else
                    {
                        nameHashBack = m_ClubName + "    ";
                    }

                    // nameHashBack, which the credit card and EFT checks use, is derived here from
                    // addrHash, replacing the name tail computed just above.
                    nameHashBack = GetFirstFour(addrHash);
                    // Applies GetFirstFour a second time to an existing code; for example "AM79"
                    // becomes "A777".
                    addrHashReverse = GetFirstFour(addrHashBack);

                    // Substring(0, 4) throws for an ID shorter than four characters, which sends
                    // control to the catch.
                    if (nameHash.CompareTo(myRegID.Substring(0, 4)) != 0)
                    {
                        m_isRegistered = false;
                        m_isDemo = true;
                    }
                    else
                    {
                        m_isRegistered = true;
                        m_isDemo = false;
                    }
                }

                // Check for individual features
                if (addrHash.Substring(0, 2).CompareTo(myRegID.Substring(5, 2)) == 0)
                {
                    // The feature checks run after both the demo and the registered branch. Each
                    // compares two characters of a code with a fixed slice of the ID: addrHash
                    // with positions 5-6 and 7-8, addrHashBack with 10-11 and 12-13, and
                    // nameHashBack with 15-16 and 17-18, so dashes fall at 4, 9, 14 and 19. An ID
                    // shorter than 19 characters makes one of these Substring calls throw.
                    m_paidForInvoices = true;
                }
                else
                {
                    m_paidForInvoices = false;
                }

                if (addrHash.Substring(2, 2).CompareTo(myRegID.Substring(7, 2)) == 0)
                {
                    m_paidForEmployees = true;
                }
                else
                {
                    m_paidForEmployees = false;
                }

                if (addrHashBack.Substring(0, 2).CompareTo(myRegID.Substring(10, 2)) == 0)
                {
                    m_paidForPictures = true;
                }
                else
                {
                    m_paidForPictures = false;
                }

                if (addrHashBack.Substring(2, 2).CompareTo(myRegID.Substring(12, 2)) == 0)
                {
                    // A match on positions 12-13 raises the member cap to 999999; otherwise it is
                    // 1000. The unregistered fallback at the end lowers it further, to 20.
                    m_MaxMembers = 999999;
                }
                else
                {
                    m_MaxMembers = 1000;
                }

                if (nameHashBack.Substring(0, 2).CompareTo(myRegID.Substring(15, 2)) == 0)
                {
                    m_paidForCreditCards = true;
                }
                else
                {
                    m_paidForCreditCards = false;
                }

                if (nameHashBack.Substring(2, 2).CompareTo(myRegID.Substring(17, 2)) == 0)
                {
                    m_paidForEFT = true;
                }
                else
                {
                    m_paidForEFT = false;
                }

                // Check for additional features.
                if (myRegID.Length > 19)
                {
                    // POS and classes are read only from IDs longer than 19 characters, at
                    // positions 20-21 and 22-23, and are compared with addrHashReverse. An ID of
                    // 20 to 23 characters throws in one of these two calls.
                    if (addrHashReverse.Substring(0, 2).CompareTo(myRegID.Substring(20, 2)) == 0)
                    {
                        m_paidForPOS = true;
                    }
                    else
                    {
                        m_paidForPOS = false;
                    }

                    if (addrHashReverse.Substring(2, 2).CompareTo(myRegID.Substring(22, 2)) == 0)
                    {
                        m_paidForClasses = true;
                    }
                    else
                    {
                        m_paidForClasses = false;
                    }
                }
                else
                {
                    // A standard 19-character ID, such as the demo value, turns both of these
                    // features off.
                    m_paidForPOS = false;
                    m_paidForClasses = false;
                }

                if (regString != null && m_isRegistered)
                {
                    // Only a newly supplied ID that passed the name check is saved, together with
                    // the MaxMembers value just computed. Single quotes are doubled so the ID can
                    // sit inside the SQL string literal.
                    StringBuilder strBuild = new StringBuilder("Update settings set RegistrationID = '", 120);
                    strBuild.Append(regString.Replace("'", "''"));
                    strBuild.Append("', MaxMembers = ");
                    strBuild.Append(m_MaxMembers);
                    strBuild.Append(" WHERE ClubID = ");
                    strBuild.Append(ClubID);
                    strBuild.Append(" AND StationID = ");
                    strBuild.Append(StationID);

                    int result = CSDatabase.IssueNonQuery(strBuild.ToString());

                    if (result == 0)
                    {
                        // Zero affected rows means no Settings row matched this club and station,
                        // so the club counts as unregistered even though the ID matched.
                        m_isRegistered = false;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, whether a database error, a missing row or a too-short ID, ends up
                // here; only isRegistered is cleared, and isDemo keeps whatever value it had.
                m_isRegistered = false;
            }

            if (!m_isRegistered)
            {
                // Runs after the try/catch on every path, so an unregistered result always ends
                // with pictures off and the member cap at 20, overriding the 1000 or 999999 set
                // above.
                m_paidForPictures = false;
                m_MaxMembers = 20;
            }
        }

        /// <summary>
        /// Builds a four-character code from the first four characters of name: characters 1 and 3
        /// uppercased, then characters 2 and 4 reduced to the last digit of their char code.
        /// Missing positions become '2', as do blanks in positions 1 and 3. For "Acme": 'A', 'M',
        /// then 'C' (67) gives '7' and 'E' (69) gives '9', so the result is "AM79". A null name
        /// throws at name.Length.
        /// </summary>
        private static string GetFirstFour(string name)
        {
            char c1 = ' ';
            char c2 = ' ';
            char c3 = ' ';
            char c4 = ' ';
            int length = name.Length;

            int val = 65;

            // An empty name skips this block, so c1 stays a space and the result is " 200".
            if (length > 0)
            {
                c1 = toUpper(name[0]);

                if (c1 == ' ')
                    c1 = '2';
            }

            if (length > 1)
            {
                c2 = toUpper(name[1]);
            }
            else
            {
                // A missing second or fourth character becomes '2' (code 50), which later turns
                // into the digit '0'.
                c2 = '2';
            }

            if (length > 2)
            {
                c3 = toUpper(name[2]);

                if (c3 == ' ')
                    c3 = '2';
            }
            else
            {
                c3 = '2';
            }

            if (length > 3)
            {
                c4 = toUpper(name[3]);
            }
            else
            {
                c4 = '2';
            }

            // Characters 1 and 3 are kept; characters 2 and 4 become digits 0-9.
            StringBuilder strHash = new StringBuilder(24);

            strHash.Append(c1);
            strHash.Append(c3);

            val = (int)c2;
            val %= 10;
            // Adding 48 maps 0 through 9 onto the characters '0' to '9'; for example a space (32)
            // gives '2' and 'Z' (90) gives '0'.
            strHash.Append((char)(val + 48));

            val = (int)c4;
            val %= 10;
            strHash.Append((char)(val + 48));

            return (strHash.ToString());
        }

        /// <summary>
        /// UCase the character if it's lower case.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static char toUpper(char c)
        {
            // Every char code above 90 ('Z') is lowered by 32, so 'a' (97) becomes 'A' (65).
            // Uppercase letters, digits and spaces pass unchanged, while other codes above 90
            // shift as well, for example '_' (95) to '?' (63).
            int i = (int)c;
            if (i > 90)
                i -= 32;
            return (char)i;

        }
    }
}
