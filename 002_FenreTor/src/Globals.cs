/*
 * Holds settings shared by the whole process as static properties over static fields, so every
 * caller reads and writes one copy of each value. Most members are plain get/set pairs whose
 * defaults come from the field initializers at the bottom of the class. A few setters filter what
 * they accept: negative IDs and counts are dropped, and empty picture folders are ignored. Two
 * folder getters rewrite their stored value so it ends in a slash. MoreThanOneWorkstation and
 * SetAllowedWorkstationPlans query the database through CSUtilities.GetDataSet, and the second
 * reads StationID, so StationID must be set before it is called.
 */
using System;
using ElreRia;
using System.Text;
using System.Data;
using System.Net;
using WindowsInput;

namespace FenreTor
{
    /// <summary>
    /// Has only static members and cannot be instantiated from outside, so all state lives in the
    /// static fields declared further down.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// Has no initializer, so it is null until assigned. PrintVisitPass compares it with
        /// PrinterNone before it opens any device.
        /// </summary>
        private static string m_ReceiptPrinter;
        private static string m_ReportPrinter;
        private static string m_MemberCardPrinter;
        /// <summary>
        /// These four int settings and the three printer names above have no initializers, so they
        /// read 0 or null until assigned.
        /// </summary>
        private static int m_PrintReceiptsValue;
        private static int m_PrintMemberCardValue;
        private static int m_HowManyReceipts;
        private static int m_PrintExtraWhenCharging;
        /// <summary>
        /// Filled by SetAllowedWorkstationPlans as a comma-separated PlanID list, e.g. "3,7". It is
        /// null until that method first runs and empty when the station has no allowed plans.
        /// </summary>
        public static string _PlansAllowed;
        private static string m_DatabaseVersion;
        /// <summary>
        /// Read and written through the CampaignsChanged property and defaults to false.
        /// </summary>
        private static bool m_CampaignChanged;

        public static int WalkinMemberID
        {
            get { return m_WalkinMemberID; }
            set { m_WalkinMemberID = value; }
        }
        public static string DatabaseVersion
        {
            get { return m_DatabaseVersion; }
            set { m_DatabaseVersion = value; }
        }
        public static int DBMS
        {
            get { return m_DBMS; }
            set { m_DBMS = value; }
        }
        /// <summary>
        /// The four database connection values start from the initializers further down and keep
        /// them until something assigns new ones.
        /// </summary>
        public static string DatabaseUser
        {
            get { return _DatabaseUser; }
            set { _DatabaseUser = value; }
        }

        public static string DatabasePwd
        {
            get { return _DatabasePwd; }
            set { _DatabasePwd = value; }
        }
        public static string DatabaseServer
        {
            get { return _DatabaseServer; }
            set { _DatabaseServer = value; }
        }
        public static string DatabaseName
        {
            get { return _DatabaseName; }
            set { _DatabaseName = value; }
        }
        /// <summary>
        /// Starts at CSConstants.MERCHANT_NONE, and Processor starts at CSConstants.PROCESSOR_NONE,
        /// until configured.
        /// </summary>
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
        /// <summary>
        /// The getter adds a trailing slash to the stored value on first read, so callers can
        /// append a file name directly. Assigning a null value makes this getter throw.
        /// </summary>
        public static string TransFolder
        {
            // The appended slash is written back into m_TransFolder, so later reads pass the check
            // and the slash is added at most once per assigned value. The default ends in a
            // backslash, so the first read returns it with "/" after that backslash.
            get
            {
                if (!m_TransFolder.EndsWith("/"))
                {
                    m_TransFolder += "/";
                }
                return m_TransFolder;
            }
            // Stores the value as given, including null. The slash rule is applied on the next
            // read, not here.
            set { m_TransFolder = value; }
        }
        public static int SystemEmployeeID
        {
            get { return _SystemEmployeeID; }
            set { _SystemEmployeeID = value; }
        }
        /// <summary>
        /// InventoryAdded, CampaignsChanged, TaxAdded and IdTypeAdded all start false, and nothing
        /// in this class clears them once they are set.
        /// </summary>
        public static bool InventoryAdded
        {
            get { return m_InventoryAdded; }
            set { m_InventoryAdded = value; }
        }
        public static bool CampaignsChanged
        {
            get { return m_CampaignChanged; }
            set { m_CampaignChanged = value; }
        }
        public static bool TaxAdded
        {
            get { return m_TaxAdded; }
            set { m_TaxAdded = value; }
        }
        public static bool IdTypeAdded
        {
            get { return m_IdTypeAdded; }
            set { m_IdTypeAdded = value; }
        }
        public static string ReceiptPrinter
        {
            get { return m_ReceiptPrinter; }
            set { m_ReceiptPrinter = value; }
        }

        /// <summary>
        /// Backed by _OpenDrawerCode. Both this code and CutReceiptPaperCode default to the string
        /// "0" until configured.
        /// </summary>
        public static string OpenDrawCode
        {
            get { return _OpenDrawerCode; }
            set { _OpenDrawerCode = value; }
        }
        public static string CutReceiptPaperCode
        {
            get { return _CutReceiptPaperCode; }
            set { _CutReceiptPaperCode = value; }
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
        /// A printer setting equal to this sentinel means "no device". The == comparison on strings
        /// is ordinal and case-sensitive, so "none" or "None" would not match and would be treated
        /// as a printer name.
        /// </summary>
        public static string PrinterNone
        {
            get { return "NONE"; }
        }

        /// <summary>
        /// Defaults to true, unlike most flags here, which default to false.
        /// </summary>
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
        /// Both resolution values read 0 until assigned.
        /// </summary>
        public static int ResolutionWidth
        {
            get { return m_ResolutionWidth; }
            set { m_ResolutionWidth = value; }
        }
        public static int ResolutionHeight
        {
            get { return m_ResolutionHeight; }
            set { m_ResolutionHeight = value; }
        }
        /// <summary>
        /// Has no setter and is fixed when the class loads, from the CSConstants year, month and
        /// day. If those form an invalid date, the DateTime constructor throws during static
        /// initialization, which surfaces as a TypeInitializationException on the first use of
        /// Globals.
        /// </summary>
        public static DateTime LifeTimeExpirationDate
        {
            get { return m_LifeTimeExpirationDate; }
        }
        /// <summary>
        /// Has no setter, and no code in this class writes m_ClubState or m_ClubName after
        /// initialization, so ClubState returns "NONE" and ClubName returns "DEMO".
        /// </summary>
        public static string ClubState
        {
            get { return m_ClubState; }
        }
        public static string ClubName
        {
            get { return m_ClubName; }
        }
        /// <summary>
        /// isRegistered defaults to false and isDemo to true. The two are independent fields, so
        /// nothing keeps them opposite to each other.
        /// </summary>
        public static bool isRegistered
        {
            get { return m_isRegistered; }
            set { m_isRegistered = value; }
        }
        public static bool isDemo
        {
            get { return m_isDemo; }
            set { m_isDemo = value; }
        }
        /// <summary>
        /// The access-control device values (Port, IPAddress, OpenCommand, Preamble, DoorNumber)
        /// have no initializers, so they read 0 or null until set.
        /// </summary>
        public static int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        public static string IPAddress
        {
            get { return _IPAddreess; }
            set { _IPAddreess = value; }
        }
        public static string OpenCommand
        {
            get { return _OpenCommand; }
            set { _OpenCommand = value; }
        }
        public static string Preamble
        {
            get { return _Preamble; }
            set { _Preamble = value; }
        }
        public static string DoorNumber
        {
            get { return _DoorNumber; }
            set { _DoorNumber = value; }
        }
        #region init data variables
        /// <summary>
        /// The default InstallDir ends in a backslash. This getter does not apply the slash rule
        /// that TransFolder uses.
        /// </summary>
        public static string InstallDir { get { return m_InstallDir; } set { m_InstallDir = value; } }
        /// <summary>
        /// Kept separate from DatabaseName, with its own default path. Setting one does not change
        /// the other.
        /// </summary>
        public static string DatabaseDir { get { return _DatabaseDir; } set { _DatabaseDir = value; } }
        /// <summary>
        /// A negative assignment is silently dropped and the previous value stays, 100000 by
        /// default. Zero is accepted.
        /// </summary>
        public static int MaxMembers
        {
            get { return m_MaxMembers; }
            set { if (value >= 0) { m_MaxMembers = value; } }
        }
        /// <summary>
        /// Uses the same non-negative filter as MaxMembers. The default is 1, and assigning -1
        /// leaves it unchanged.
        /// </summary>
        public static long ClubID
        {
            get { return m_ClubID; }
            set { if (value >= 0) { m_ClubID = value; } }
        }
        public static long CustomCustomerID { get { return _CustomCustomerID; } set { _CustomCustomerID = value; } }
        public static long CustomSettingsID { get { return _CustomSettingsID; } set { _CustomSettingsID = value; } }
        public static long CustomMemberCard { get { return _CustomMemberCard; } set { _CustomMemberCard = value; } }
        /// <summary>
        /// Typed long and defaults to 0. AccessControlPort defaults to "COM1".
        /// </summary>
        public static long UsingAccessControl
        {
            get { return m_UsingAccessControl; }
            set { m_UsingAccessControl = value; }
        }
        public static string AccessControlPort
        {
            get { return m_AccessControlPort; }
            set { m_AccessControlPort = value; }
        }
        /// <summary>
        /// Twenty-five independent int settings, each 0 until assigned. No code in this class reads
        /// or combines them.
        /// </summary>
        public static int Byte1 { get { return m_Byte1; } set { m_Byte1 = value; } }
        public static int Byte2 { get { return m_Byte2; } set { m_Byte2 = value; } }
        public static int Byte3 { get { return m_Byte3; } set { m_Byte3 = value; } }
        public static int Byte4 { get { return m_Byte4; } set { m_Byte4 = value; } }
        public static int Byte5 { get { return m_Byte5; } set { m_Byte5 = value; } }
        public static int Byte6 { get { return m_Byte6; } set { m_Byte6 = value; } }
        public static int Byte7 { get { return m_Byte7; } set { m_Byte7 = value; } }
        public static int Byte8 { get { return m_Byte8; } set { m_Byte8 = value; } }
        public static int Byte9 { get { return m_Byte9; } set { m_Byte9 = value; } }
        public static int Byte10 { get { return m_Byte10; } set { m_Byte10 = value; } }
        public static int Byte11 { get { return m_Byte11; } set { m_Byte11 = value; } }
        public static int Byte12 { get { return m_Byte12; } set { m_Byte12 = value; } }
        public static int Byte13 { get { return m_Byte13; } set { m_Byte13 = value; } }
        public static int Byte14 { get { return m_Byte14; } set { m_Byte14 = value; } }
        public static int Byte15 { get { return m_Byte15; } set { m_Byte15 = value; } }
        public static int Byte16 { get { return m_Byte16; } set { m_Byte16 = value; } }
        public static int Byte17 { get { return m_Byte17; } set { m_Byte17 = value; } }
        public static int Byte18 { get { return m_Byte18; } set { m_Byte18 = value; } }
        public static int Byte19 { get { return m_Byte19; } set { m_Byte19 = value; } }
        public static int Byte20 { get { return m_Byte20; } set { m_Byte20 = value; } }
        public static int Byte21 { get { return m_Byte21; } set { m_Byte21 = value; } }
        public static int Byte22 { get { return m_Byte22; } set { m_Byte22 = value; } }
        public static int Byte23 { get { return m_Byte23; } set { m_Byte23 = value; } }
        public static int Byte24 { get { return m_Byte24; } set { m_Byte24 = value; } }
        public static int Byte25 { get { return m_Byte25; } set { m_Byte25 = value; } }
        /// <summary>
        /// Negative values are ignored and the default is 1. SetAllowedWorkstationPlans builds its
        /// query from this value, so it must hold the real station before that call.
        /// </summary>
        public static long StationID
        {
            get { return m_StationID; }
            set { if (value >= 0) { m_StationID = value; } }
        }
        public static long DepartmentID
        {
            get { return m_DepartmentID; }
            set { if (value >= 0) { m_DepartmentID = value; } }
        }
        /// <summary>
        /// Starts at CSConstants.UNITED_STATES. Negative assignments are dropped, as for the IDs.
        /// </summary>
        public static int ClubRegion
        {
            get { return m_ClubRegion; }
            set { if (value >= 0) { m_ClubRegion = value; } }
        }
        /// <summary>
        /// UsingAutoCheckout and UsingUnattendedCheckin both default to true.
        /// </summary>
        public static bool UsingAutoCheckout
        {
            get { return m_UsingAutoCheckout; }
            set { m_UsingAutoCheckout = value; }
        }
        public static int CheckinDevice
        {
            get { return _CheckinDevice; }
            set { _CheckinDevice = value; }
        }
        public static bool UsingUnattendedCheckin
        {
            get { return m_UsingUnattendedCheckin; }
            set { m_UsingUnattendedCheckin = value; }
        }
        /// <summary>
        /// Defaults to 10. frmEnterIdNumber treats its displayTime argument as seconds and raises
        /// anything under 5 up to 5.
        /// </summary>
        public static int DisplayTime
        {
            get { return m_DisplayTime; }
            set { m_DisplayTime = value; }
        }
        /// <summary>
        /// The front-desk, duplicate-checkin, guest-name, family-checkin and picture flags all
        /// default to false.
        /// </summary>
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
        public static bool UsingAutoFamilyCheckin
        {
            get { return _UsingAutoFamilyCheckin; }
            set { _UsingAutoFamilyCheckin = value; }
        }
        public static bool AlwaysShowMembersPicture
        {
            get { return _AlwaysShowMembersPicture; }
            set { _AlwaysShowMembersPicture = value; }
        }
        /// <summary>
        /// Same trailing-slash rule as TransFolder.
        /// </summary>
        public static string PicturesDir
        {
            get
            {
                if (!m_PicturesDir.EndsWith("/"))
                {
                    m_PicturesDir += "/";
                }
                return m_PicturesDir;
            }
            // A null or empty assignment is ignored and the previous folder is kept. As a result,
            // the getter's EndsWith call never receives null through this setter.
            set
            {
                if (value != null && value.Length > 0)
                {
                    m_PicturesDir = value;
                }
            }
        }
        /// <summary>
        /// Stores any value, null included, and adds no trailing slash.
        /// </summary>
        public static string ImagesDir
        {
            get { return m_ImagesDir; }
            set { m_ImagesDir = value; }
        }
        #endregion
        /// <summary>
        /// Converts by code value alone. Anything above 90 ('Z') has 32 subtracted, e.g. 'a' (97)
        /// becomes 'A' (65) and 'z' (122) becomes 'Z' (90). Capitals, digits and other characters
        /// at or below 90 come back unchanged.
        /// </summary>
        public static char toUpper(char c)
        {
            int cp = (int)c;
            //>90 means we need to convert lower case to upper case
            if (cp > 90)
            {
                cp -= 32;
            }
            c = (char)cp;
            return c;
        }
        //tells if this system software as more than 1 station
        public static bool MoreThanOneWorkstation()
        {
            // Counts Settings rows whose RegistrationID is not the demo value. One row gives false
            // and two or more give true. A null DataSet from GetDataSet is treated the same as a
            // single station.
            string sqlString = "SELECT StationID FROM Settings WHERE RegistrationID <> 'DEMO-DEMO-DEMO-DEMO-DEMO'";
            DataSet stations = CSUtilities.GetDataSet("stations", sqlString);
            if (stations != null && stations.Tables[0].Rows.Count > 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static bool UsingLetters { get { return _UsingLetters; } set { _UsingLetters = value; } }
        public static string LettersUsed { get { return _LettersUsed; } set { _LettersUsed = value; } }
        public static bool UsingEmployeeCard { get { return _UsingEmployeeCard; } set { _UsingEmployeeCard = value; } }
        public static bool UsingLeftRight { get { return _UsingLeftRight; } set { _UsingLeftRight = value; } }
        public static bool UsingFkey { get { return _UsingFkey; } set { _UsingFkey = value; } }
        public static WindowsInput.VirtualKeyCode FkeyUsedOpen { get { return _FkeyUsedOpen; } set { _FkeyUsedOpen = value; } }
        public static WindowsInput.VirtualKeyCode FkeyUsedClose { get { return _FkeyUsedClose; } set { _FkeyUsedClose = value; } }
        public static void SetAllowedWorkstationPlans()
        {
            // Cleared first, so a null DataSet or an empty result leaves it empty rather than
            // holding the previous station's list.
            _PlansAllowed = string.Empty;
            StringBuilder builder = new StringBuilder();
            // Selects the MembershipPlanEntry rows for the current station whose Allowed column is
            // non-zero. StationID is a long, so it is written into the query as plain digits.
            builder.Append("Select * from MembershipPlanEntry Where StationID = ");
            builder.Append(StationID);
            builder.Append(" AND Allowed <> 0");
            DataSet data = CSUtilities.GetDataSet("allowed plans", builder.ToString());
            if (data != null && data.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < data.Tables[0].Rows.Count; i++)
                {
                    // Puts a comma before every entry except the first, so rows with PlanID 3 then
                    // 7 give "3,7" in row order, with no leading or trailing comma.
                    if (i > 0)
                    {
                        _PlansAllowed += ",";
                    }
                    _PlansAllowed += data.Tables[0].Rows[i]["PlanID"].ToString();
                }
            }
        }

        /// <summary>
        /// The serial-connection settings default to false, an empty port, and 0 enabled keys and 0
        /// open seconds.
        /// </summary>
        public static bool UsingSerialConnection { get { return _UsingSerialConnection; } set { _UsingSerialConnection = value; } }
        public static string ComPort { get { return _ComPort; } set { _ComPort = value; } }
        public static int EnabledKeys { get { return _EnabledKeys; } set { _EnabledKeys = value; } }

        public static int OpenSeconds { get { return _OpenSeconds; } set { _OpenSeconds = value; } }

        /// <summary>
        /// These backing fields are declared after the properties that use them. C# runs static
        /// field initializers in textual order before Globals is first used, so the properties
        /// above always see these defaults.
        /// </summary>
        static bool m_UsingSecurity = true;
        static int m_ResolutionWidth = 0;
        static int m_ResolutionHeight = 0;
        static bool m_MembershipSold = false;
        static bool m_InventoryAdded = false;
        static bool m_TaxAdded = false;
        static bool m_IdTypeAdded = false;
        static string m_ClubState = "NONE";
        static string m_ClubName = "DEMO";
        static bool m_isRegistered = false;
        static bool m_isDemo = true;
        static string _OpenDrawerCode = "0";
        static string _CutReceiptPaperCode = "0";

        /// <summary>
        /// Public fields with no property wrapper. Both read 0 until assigned.
        /// </summary>
        public static int PrintVisitVouchers = 0;
        public static int MinimumCheckinAge = 0;

        private static int m_WalkinMemberID = 0;
        private static int m_DBMS = 1;
        private static string _DatabaseUser = "sa";
        private static string _DatabasePwd = "<DATABASE_PASSWORD>";
        private static string _DatabaseServer = "ElreRia";
        private static string _DatabaseName = "C:\\ElreRia\\Database\\ElreRia.mdb";

        private static int m_Merchant = CSConstants.MERCHANT_NONE;
        private static int m_Processor = CSConstants.PROCESSOR_NONE;
        private static string m_TransFolder = "C:\\ElreRia\\Trans\\";

        private static int _SystemEmployeeID = 0;

        private static DateTime m_LifeTimeExpirationDate = new DateTime(CSConstants.LIFE_TIME_EXPIRATION_YEAR, CSConstants.LIFE_TIME_EXPIRATION_MONTH, CSConstants.LIFE_TIME_EXPIRATION_DAY);
        private static string m_InstallDir = "C:\\ElreRia\\";
        private static string _DatabaseDir = "C:\\Program files\\elreria\\elreria\\database\\ElreRia.mdb";
        
        private static int m_MaxMembers = 100000;
        private static long m_ClubID = 1;

        private static long _CustomCustomerID = 0;
        private static long _CustomSettingsID = 0;

        private static long _CustomMemberCard = 0;

        private static long m_UsingAccessControl = 0;
        private static string m_AccessControlPort = "COM1";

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
        private static long m_StationID = 1;
        private static long m_DepartmentID = 1;
        private static int m_ClubRegion = CSConstants.UNITED_STATES;
        private static bool m_UsingAutoCheckout = true;
        private static bool m_UsingUnattendedCheckin = true;
        private static int m_DisplayTime = 10;

        private static bool _UsingFrontDesk = false;
        private static bool _AllowDuplicateCheckins = false;
        private static bool _GuestNameRequired = false;
        private static bool _UsingAutoFamilyCheckin = false;
        private static bool _AlwaysShowMembersPicture = false;

        private static string m_PicturesDir = "C:\\ElreRia\\pictures\\";
        private static string m_ImagesDir = "C:\\ElreRiaSoftware\\images\\";

        private static bool _UsingLetters = false;
        private static string _LettersUsed = "";

        private static bool _UsingEmployeeCard = false;

        private static bool _UsingLeftRight = false;
        private static bool _UsingFkey = false;
        /// <summary>
        /// The open key and the close key both default to F2 until configured.
        /// </summary>
        private static VirtualKeyCode _FkeyUsedOpen = VirtualKeyCode.F2;
        private static VirtualKeyCode _FkeyUsedClose = VirtualKeyCode.F2;

        private static bool _UsingSerialConnection = false;
        private static string _ComPort = string.Empty;
        private static int _EnabledKeys = 0;
        private static int _OpenSeconds = 0;

        //Access Control Device info
        private static int _Port;
        private static string _IPAddreess;
        private static string _OpenCommand;
        private static string _Preamble;
        private static string _DoorNumber;
        /// <summary>
        /// Has no initializer, so CheckinDevice reads 0 until it is set.
        /// </summary>
        private static int _CheckinDevice;

        private Globals() { }//make sure no one instantiates this

    }
}
