/*
 * Holds the application's process-wide settings and state as static members, and checks the club's
 * registration at run time. SetRegistration reads the club's ClubInformation row and a
 * registration ID, then sets the registration, demo and feature flags that the read-only paidFor
 * properties expose. GetFirstFour and toUpper turn names and addresses into the short codes it
 * compares. Lazy helpers read the receipt address lines and the list of plans allowed at this
 * station. Every other member is a static slot that other code sets and reads, so the order of
 * those writes decides what each reader sees.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ElreRia
{
    /// <summary>
    /// Static holder with a private constructor, so it is never instantiated and all state lives
    /// for the whole process. Static fields are initialized in text order the first time any member
    /// is touched.
    /// </summary>
    public class CSGlobals
    {
		//Cas271:+
        private static string m_ReceiptPrinter;
        /// <summary>
        /// Printer names start as null and stay null until the matching property setters below run.
        /// </summary>
        private static string m_ReportPrinter;
        private static string m_MemberCardPrinter;
		//Cas271:~
        //Cas284: +
        private static int m_PrintReceiptsValue;
        /// <summary>
        /// The print options start at 0 until something assigns them; nothing here checks their
        /// range.
        /// </summary>
        private static int m_PrintMemberCardValue;
        private static int m_HowManyReceipts;
        private static int m_PrintExtraWhenCharging;

        /// <summary>
        /// Defaults to 0 through m_WalkinMemberID.
        /// </summary>
        public static int WalkinMemberID { get { return m_WalkinMemberID; } set { m_WalkinMemberID = value; } }

        private static int m_WalkinMemberID = 0;

        public static string DatabaseVersion { get { return m_DatabaseVersion; } set { m_DatabaseVersion = value; } }
       
        private static string m_DatabaseVersion; 
               
        /// <summary>
        /// Defaults to 1. That number is both DBMSType.AccessODBC and DBMS_ACCESS below.
        /// </summary>
        public static int DBMS { get { return m_DBMS; } set { m_DBMS = value; } }

        public static string DatabaseUser { get { return _DatabaseUser; } set { _DatabaseUser = value; } }

        public static string DatabasePwd { get { return _DatabasePwd; } set { _DatabasePwd = value; } }

        public static string DatabaseName { get { return _DatabaseName; } set { _DatabaseName = value; } }

        public static string DatabaseServer { get { return _DatabaseServer; } set { _DatabaseServer = value; } }

        public static int Merchant { get { return m_Merchant; } set { m_Merchant = value; } }
        
        public static int Processor { get { return m_Processor; } set { m_Processor = value; } }

        /// <summary>
        /// The getter appends a forward slash when the stored path lacks one and saves the result,
        /// so later reads return it unchanged. Only "/" counts, so a path ending in a backslash,
        /// like the default, also gets "/" added.
        /// </summary>
        public static string TransFolder
        {
            get {
                if (m_TransFolder.EndsWith("/") == false)
                {
                    m_TransFolder = (m_TransFolder + "/");
                }
                return m_TransFolder;
            }
            set { m_TransFolder = value; }
        }
        
        private static int m_DBMS = 1;
        private static string _DatabaseUser = "sa";
        private static string _DatabasePwd = "<database-password>";
        private static string _DatabaseName = "ElreRiaSQL";
        private static string _DatabaseServer = ".\\SQLEXPRESS";
        private static int m_Merchant = CSConstants.MERCHANT_NONE;
        private static int m_Processor = CSConstants.PROCESSOR_NONE;
        /// <summary>
        /// CSEft.Setting is called during type initialization with a key and a default path. If it
        /// throws, the first access to any CSGlobals member fails with a
        /// TypeInitializationException.
        /// </summary>
        private static string m_TransFolder = CSEft.Setting("XCharge.TransFolder", "C:\\ElreRia\\Trans\\");

        public static int SystemEmployeeID { get { return _SystemEmployeeID; } set { _SystemEmployeeID = value; } }

        /// <summary>
        /// These change flags start false and are only flipped through their setters; nothing in
        /// this class resets them.
        /// </summary>
        public static bool InventoryAdded { get { return m_InventoryAdded; } set { m_InventoryAdded = value; } }
        public static bool CampaignsChanged { get { return m_CampaignChanged; } set { m_CampaignChanged = value; } }
        public static bool TaxAdded { get { return m_TaxAdded; } set { m_TaxAdded = value; } }
        public static bool IdTypeAdded { get { return m_IdTypeAdded; } set { m_IdTypeAdded = value; } }
        //Cas251 +
        public static bool NewBillingScreenMember { get { return m_NewBillingScreenMember; } set { m_NewBillingScreenMember = value; } }
        //Cas251 -
        private static int _SystemEmployeeID = 0;

        private static bool m_InventoryAdded = false;
        private static bool m_TaxAdded = false;
        private static bool m_IdTypeAdded = false;
        private static bool m_CampaignChanged = false;
        private static bool m_NewBillingScreenMember = false; //Cas251 +

        //Cas271:+
        public static string ReceiptPrinter { get { return m_ReceiptPrinter; } set { m_ReceiptPrinter = value; } }
        public static string ReportPrinter { get { return m_ReportPrinter; } set { m_ReportPrinter = value; } }
        public static string MemberCardPrinter { get { return m_MemberCardPrinter; } set { m_MemberCardPrinter = value; } }

//Cas284 +
        public static int printReceipts { get { return m_PrintReceiptsValue; } set { m_PrintReceiptsValue = value; } }
        public static int printMemberCardValue { get { return m_PrintMemberCardValue; } set { m_PrintMemberCardValue = value; } }
        public static int HowManyReceipts { get { return m_HowManyReceipts; } set { m_HowManyReceipts = value; } }
        public static int PrintExtraWhenCharging { get { return m_PrintExtraWhenCharging; } set { m_PrintExtraWhenCharging = value; } }
        /// <summary>
        /// Fixed marker text, with no backing field and no setter.
        /// </summary>
        public static string PrinterNone { get { return "NONE"; } }
//Cas284 -
	
		//Cas271:~
		
		public static bool UsingSecurity{get { return m_UsingSecurity; } set { m_UsingSecurity = value; }}
        /// <summary>
        /// Plain flags and screen sizes with no validation; the resolution values stay 0 until
        /// assigned.
        /// </summary>
        public static bool MembershipSold{get { return m_MembershipSold; } set { m_MembershipSold = value; }}
        public static int ResolutionWidth { get { return m_ResolutionWidth; } set { m_ResolutionWidth = value; } }
        public static int ResolutionHeight { get { return m_ResolutionHeight; } set { m_ResolutionHeight = value; } }
		/// <summary>
		/// Read-only; its value is built once from CSConstants when the type initializes.
		/// </summary>
		public static DateTime LifeTimeExpirationDate{get{return m_LifeTimeExpirationDate;}}
		public static string ClubState{get{return m_ClubState;}}
		public static string ClubName{get{return m_ClubName;}}
        /// <summary>
        /// These setters write the flags directly, so a later SetRegistration call can overwrite
        /// whatever they stored.
        /// </summary>
        public static bool isRegistered { get { return m_isRegistered; } set { m_isRegistered = value; } }
        public static bool isDemo { get { return m_isDemo; } set { m_isDemo = value; } }
        public static string PhoneMask { get { return m_PhoneMask; } set { m_PhoneMask = value; } }//Cas268 +

        private static string m_PhoneMask = "(###) ###-####";//Cas268 +

        /// <summary>
        /// Defaults to 0 and accepts any short, including negatives.
        /// </summary>
        private static short m_DefaultBillingDOM = 0;
        public static short DefaultBillingDOM 
        { 
            get { return m_DefaultBillingDOM; } 
            set { m_DefaultBillingDOM = value; } 
        }


        /// <summary>
        /// Start in the unregistered demo state until SetRegistration runs.
        /// </summary>
        private static string m_ClubState = "NONE";
		private static string m_ClubName = "DEMO";
		private static bool m_isRegistered = false;
		private static bool m_isDemo = true;
        private static bool m_UsingSecurity = true;
        private static int m_ResolutionWidth = 0;
        private static int m_ResolutionHeight = 0;
        private static bool m_MembershipSold = false;
        /// <summary>
        /// Sets m_ClubName, m_ClubState, m_isRegistered, m_isDemo, every m_paidFor flag except
        /// m_PaidForMembersCard, and m_MaxMembers. Pass null to read the stored RegistrationID for
        /// this ClubID and StationID. Pass a string to check it and, if it passes, store it. ClubID
        /// and StationID must be set beforehand, because both queries and the update use them.
        /// </summary>
        public static void SetRegistration(string regString)
        {
            // Demo values are the fallback if the lookups below find nothing or throw part way
            // through.
            string regID="DEMO-DEMO-DEMO-DEMO";
			m_ClubName = "DEMO";
			m_ClubState = "NONE";
            string ClubAddress1="DEMO";
            string ClubAddress2="DEMO";
            string Pay1="DEMO";
            string Pay2="DEMO";
            try
            {
                // ClubID is a long and is appended as a number, so this query needs no quoting.
                StringBuilder regSQL = new StringBuilder("SELECT * FROM ClubInformation Where ClubID = ", 200);
                regSQL.Append(ClubID);

                System.Data.DataSet DS;
                DS = CSDatabase.GetDataSet("Club Settings", regSQL.ToString());
                // A non-null result is assumed to have at least one row. An empty table makes
                // Rows[0] throw, and the catch below then marks the club unregistered.
                if (DS != null)
                {
					m_ClubName = DS.Tables[0].Rows[0]["Name"].ToString();
					m_ClubState = DS.Tables[0].Rows[0]["State"].ToString();
                    ClubAddress1 = DS.Tables[0].Rows[0]["Address1"].ToString();
                }
                // With no string passed in, the ID comes from this station's Settings row. If that
                // lookup returns null, regID keeps the demo value.
                if (regString == null)
                {
                    regSQL.Remove(0, regSQL.Length);
                    regSQL.Append("SELECT * FROM Settings Where ClubID = ");
                    regSQL.Append(ClubID);
                    regSQL.Append(" AND StationID = ");
                    regSQL.Append(StationID);
                    DS = CSDatabase.GetDataSet("Club Settings", regSQL.ToString());
                    if (DS != null)
                    {
                        regID = DS.Tables[0].Rows[0]["RegistrationID"].ToString();
                    }
                    else
                    {
                       m_isRegistered = false;
                    }
                }
                else
                {
                   regID = regString;
                }
                // The demo ID or a club name of "DEMO" skips the name check and leaves demo mode
                // on.
                if ( (regID.CompareTo("DEMO-DEMO-DEMO-DEMO") == 0) || (m_ClubName.CompareTo("DEMO") == 0) )
                {
                   m_isRegistered = false;
                   m_isDemo = true;
                }
                else
                {
                    // clubCode comes from the club name's first four characters. ClubAddress2 is
                    // built from the address's last four characters, or the whole address plus
                    // four spaces when it has four or fewer. Both address strings are then reduced
                    // through GetFirstFour, so each is exactly four characters from here on.
                    string clubCode=GetFirstFour (m_ClubName);
                    if (ClubAddress1.Length > 4)
                    {
                        ClubAddress2 = ClubAddress1.Substring(ClubAddress1.Length - 4, 4);
                    }
                    else
                    {
                        ClubAddress2 = ClubAddress1 + "    ";
                    }
                    ClubAddress2 = GetFirstFour(ClubAddress2);
                    ClubAddress1 = GetFirstFour(ClubAddress1);
                    if (m_ClubName.Length > 4)
                    {
                        Pay1 = m_ClubName.Substring(m_ClubName.Length - 4, 4);
                    }
                    else
                    {
                        Pay1 = m_ClubName + "    ";
                    }
                    // Whatever the branch above assigned, Pay1 and Pay2 end up as the
                    // four-character codes of ClubAddress2 and ClubAddress1.
                    Pay1 = GetFirstFour(ClubAddress2);
                    Pay2 = GetFirstFour(ClubAddress1);
                    // Registration passes only when the first four characters of the ID equal the
                    // club-name code.
                    if (clubCode.CompareTo(regID.Substring(0, 4)) == 0)
                    {
                        m_isRegistered = true;
                        m_isDemo = false;
                    }
                    else
                    {
                        m_isRegistered = false;
                        m_isDemo = true;
                    }
                }
            
                // The two-character slices at offsets 5, 7, 10, 12, 15 and 17 are each compared
                // with half of an address code or a Pay code. These checks run on whatever values
                // the branch above left. An ID shorter than 19 characters makes Substring throw,
                // which lands in the catch.
                if (ClubAddress2.Substring(0, 2).CompareTo(regID.Substring(5, 2)) == 0)
                {
                    m_paidForInvoices = true;
                }
                else
                {
                    m_paidForInvoices = false;
                }
                if (ClubAddress2.Substring(2, 2).CompareTo(regID.Substring(7, 2)) == 0)
                {
                    m_paidForEmployees = true;
                }

                else
                {
                    m_paidForEmployees = false;
                }
                if (ClubAddress1.Substring(0, 2).CompareTo(regID.Substring(10, 2)) == 0)
                {
                    m_paidForPictures = true;
                }
                else
                {
                    m_paidForPictures = false;
                }
                // This stores 999999 or 1000 here. The final block overrides it with 20 when the
                // club ends up unregistered.
                if (ClubAddress1.Substring(2, 2).CompareTo(regID.Substring(12, 2)) == 0)
                {
                    m_MaxMembers = 999999; // paid for unlimited
                }
                else
                {
                    m_MaxMembers = 1000;
                }
                if (Pay1.Substring(0, 2).CompareTo(regID.Substring(15, 2)) == 0)
                {
                    m_paidForCreditCards = true;
                }
                else
                {
                    m_paidForCreditCards = false;
                }
                if (Pay1.Substring(2, 2).CompareTo(regID.Substring(17, 2)) == 0)
                {
                    m_paidForEFT = true;
                }
                else
                {
                    m_paidForEFT = false;
                }
                // The POS and classes slices exist only on IDs longer than 19 characters; shorter
                // IDs turn both flags off.
                if (regID.Length > 19)
                {
                    if (Pay2.Substring(0, 2).CompareTo(regID.Substring(20, 2)) == 0)
                    {
                        m_paidForPOS = true;
                    }
                    else
                    {
                        m_paidForPOS = false;
                    }
                    if (Pay2.Substring(2, 2).CompareTo(regID.Substring(22, 2)) == 0)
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
                    m_paidForPOS = false;
                    m_paidForClasses = false;
                }

                // Only a string passed by the caller that has passed the name check is saved.
                // Single quotes are doubled so the value stays inside the SQL literal.
                if (regString != null && m_isRegistered)
                {
                    StringBuilder SQL = new StringBuilder("Update settings set RegistrationID = '", 120);
                    SQL.Append(regString.Replace("'", "''"));
                    SQL.Append("', MaxMembers = ");
                    SQL.Append(m_MaxMembers);
                    SQL.Append(" WHERE ClubID = ");
                    SQL.Append(ClubID);
                    SQL.Append(" AND StationID = ");
                    SQL.Append(StationID);
                    // If the update touches zero rows, registration is withdrawn, so a station
                    // with no Settings row cannot end up registered this way.
                    if (CSDatabase.IssueNonQuery(SQL.ToString()) == 0) 
                    {
                       m_isRegistered = false;
                    }
                }
            }
            catch (System.Exception exc)
            {
                // Any failure, such as a missing row, a short ID or a database error, leaves the
                // club unregistered. Flags already set before the failure keep their values.
                string errMsg = exc.Message.ToString();
                m_isRegistered = false;
            }
            // This runs after the catch too, so every unregistered outcome ends with pictures off
            // and MaxMembers at 20.
            if (m_isRegistered == false)
            {
                m_paidForPictures = false;
                m_MaxMembers = 20;
                
            }
        }
        
        /// <summary>
        /// Builds a four-character code: the first and third characters in upper case, then the
        /// second and fourth characters as their character code mod 10. Missing positions become
        /// '2', as does a space in the first or third place. For example, "Gym" gives 'G', 'M', 89
        /// % 10 = 9 and '2' = 50 % 10 = 0, so "GM90". An empty string keeps c1 as a space and gives
        /// " 200". A null name throws on Length.
        /// </summary>
        private static string GetFirstFour(string name)
        {
            char c1=' ';
            char c2=' ';
            char c3=' ';
            char c4=' ';
            int len=name.Length;
            int tmp=65;
            StringBuilder sb;
            
            if (len>0)
            {
                c1=toUpper(name[0]);
                if (c1==' '){
                    c1='2';
                }
            }
            if (len>1)
            {
                c2=toUpper(name[1]);
            }
            else{
                c2='2';
            }
            
            if (len>2)
            {
                c3=toUpper(name[2]);
                if (c3==' '){
                    c3='2';
                }
            }else{
                c3='2';
            }
            if (len>3)
            {
                c4=toUpper(name[3]);
            }else{
                c4='2';
            }
            // Output order is c1, c3, then the digits from c2 and c4; the int appends write
            // decimal digits, not characters.
            sb=new StringBuilder(24);
            sb.Append(c1);
            sb.Append(c3);
            tmp=c2;tmp%=10;sb.Append(tmp);
            tmp=c4;tmp%=10;sb.Append(tmp);
            return sb.ToString();
        }

        //Cas259 Changed to public static
        public static char toUpper(char c) 
        {
          // Subtracts 32 from any code above 'Z'. That maps 'a' to 'z' onto 'A' to 'Z', but it
          // also shifts other characters above 'Z', such as '{' or letters with accents. Codes at
          // or below 'Z' are returned unchanged.
          int i= (int)c;
         if (i>(int)'Z')
          {i-=32;
          }
        return (char)i;
        }

		
        /// <summary>
        /// The private constructor blocks instances; everything is reached through the static
        /// members.
        /// </summary>
        private CSGlobals() {  }

		/// <summary>
		/// DateTime throws ArgumentOutOfRangeException if the CSConstants year, month and day don't
		/// form a valid date, and that would fail type initialization.
		/// </summary>
		private static DateTime m_LifeTimeExpirationDate = new DateTime(
				CSConstants.LIFE_TIME_EXPIRATION_YEAR,
				CSConstants.LIFE_TIME_EXPIRATION_MONTH,
				CSConstants.LIFE_TIME_EXPIRATION_DAY);
		
		/// <summary>
		/// SetRegistration sets every one of these except m_PaidForMembersCard, which changes only
		/// through its own setter.
		/// </summary>
		private static bool m_paidForPictures=false;//Cas153 make it static
		private static bool m_paidForEFT=false;//Cas153 make it static
		private static bool m_paidForCreditCards=false;//Cas153 make it static
		private static bool m_paidForInvoices=false;//Cas153 make it static
		private static bool m_paidForEmployees=false;//Cas153 make it static
		private static bool m_paidForPOS=false; //136
		private static bool m_paidForClasses=false; //136
        private static bool m_PaidForMembersCard = false; //164
		/// <summary>
		/// Default install and database paths; the setters below replace them without any
		/// normalization.
		/// </summary>
		private static  string m_InstallDir = "C:\\ElreRia\\";
		private static string _DatabaseDir="C:\\elreria\\database\\ElreRia.mdb";
		
	 /// <summary>
	 /// Only paidForPictures and paidForMembersCard can be set from outside. The other paidFor
	 /// flags change only through SetRegistration.
	 /// </summary>
	 public static bool paidForPictures{get {return m_paidForPictures;}set{m_paidForPictures=value;}}
	 public static bool paidForEFT{get {return m_paidForEFT;}}
	 public static bool paidForCreditCards{get {return m_paidForCreditCards;}}
	 public static bool paidForInvoices{get {return m_paidForInvoices;}}
	 public static bool paidForEmployees{get {return m_paidForEmployees;}}
	 public static bool paidForPOS{get{return m_paidForPOS;}} //136
	 public static bool paidForClasses{get{return m_paidForClasses;}} //136
     public static bool paidForMembersCard { get { return m_PaidForMembersCard; } set { m_PaidForMembersCard = value; } } //164
     public static string InstallDir { get { return m_InstallDir; } set { m_InstallDir = value; }}
	 public static string DatabaseDir{ get{return _DatabaseDir;} set{_DatabaseDir=value;}}
	/// <summary>
	/// Holds 100000 until SetRegistration replaces it with 20, 1000 or 999999.
	/// </summary>
	private static int m_MaxMembers = 100000;
        
        /// <summary>
        /// Negative values are silently ignored and the previous limit stays.
        /// </summary>
        public static int MaxMembers
        {
            get { return m_MaxMembers; }
            set
            {
                if (value >= 0)
                {
                    m_MaxMembers = value;
            
                }
            }
        }
        /// <summary>
        /// Negative IDs are ignored. SetRegistration, ClubInformation and the query in
        /// SetAllowedWorkstationPlans read this value, so set it before calling them.
        /// </summary>
        public static long ClubID
        {
            get { return m_ClubID; }
            set
            {
                if (value >= 0)
                {
                    m_ClubID = value;
                }
            }
        }
        public static long CustomCustomerID { get { return _CustomCustomerID; } set { _CustomCustomerID = value; } }
        public static long CustomMemberCard { get { return _CustomMemberCard; } set { _CustomMemberCard = value; } } //Ver 1.9 + added custom member card number

        /// <summary>
        /// A long with 0 as its default; nothing here limits its values.
        /// </summary>
        public static long UsingAccessControl { get { return m_UsingAccessControl; } set { m_UsingAccessControl = value; } }
        public static string AccessControlPort { get { return m_AccessControlPort; } set { m_AccessControlPort = value; } }
        /// <summary>
        /// Plain int slots, all 0 by default, with no range check on set.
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
        /// Negatives are ignored. SetRegistration and SetAllowedWorkstationPlans filter their
        /// station rows by this value.
        /// </summary>
        public static long StationID
        {
            get { return m_StationID; }
            set {
                if (value >= 0) {
                    m_StationID = value;
                }
            }
        }
        public static long DepartmentID
        {
            get { return m_DepartmentID; }
            set
            {
                if (value >= 0) {
                    m_DepartmentID = value;
                }
            }
        }
        
        /// <summary>
        /// Negative values are ignored; the default comes from CSConstants.UNITED_STATES.
        /// </summary>
        public static int ClubRegion
        {
            get { return m_ClubRegion; }
            set {
                if (value >= 0) {
                    m_ClubRegion = value;
                }
            }
        }

        public static bool UsingAutoCheckout { get { return m_UsingAutoCheckout; } set { m_UsingAutoCheckout = value; } }
        public static bool UsingUnattendedCheckin { get { return m_UsingUnattendedCheckin; } set { m_UsingUnattendedCheckin = value; } }
        
        public static int DisplayTime { get { return m_DisplayTime; } set { m_DisplayTime = value; } }
        public static bool UsingFrontDesk { get { return _UsingFrontDesk; } set { _UsingFrontDesk = value; } }
        public static bool AllowDuplicateCheckins { get { return _AllowDuplicateCheckins; } set { _AllowDuplicateCheckins = value; } }
        public static bool GuestNameRequired { get { return _GuestNameRequired; } set { _GuestNameRequired = value; } }

        /// <summary>
        /// The setter ignores null and empty values. The getter appends a forward slash the same
        /// way TransFolder does, so the default path ending in a backslash comes back with "/"
        /// added.
        /// </summary>
        public static string PicturesDir
        {
            get {
                if (m_PicturesDir.EndsWith("/") == false)
                {
                    m_PicturesDir = (m_PicturesDir + "/");
                }
                return m_PicturesDir;
            }
            set {
                if ((value != null) && ((value.Length>0))){
                m_PicturesDir = value;}
                }
        }
        /// <summary>
        /// Unlike PicturesDir, this is returned exactly as stored, with no trailing slash added.
        /// </summary>
        public static string ImagesDir { get { return m_ImagesDir; } set { m_ImagesDir = value; } }
        private static long m_ClubID = 1;
        private static long _CustomCustomerID = 0;
        private static long _CustomMemberCard = 0; //Ver 1.9 + to keep track of custom member card number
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
        /// <summary>
        /// The station and department start at 1 and the club region at its CSConstants default;
        /// the checkin flags start true.
        /// </summary>
        private static long m_StationID = 1;
        private static long m_DepartmentID = 1;
        private static int m_ClubRegion = CSConstants.UNITED_STATES;
        private static bool m_UsingAutoCheckout = true;
        private static bool m_UsingUnattendedCheckin = true;
        
        private static int m_DisplayTime = 10;
        private static bool _UsingFrontDesk = false; 
        private static bool _AllowDuplicateCheckins = false;
        private static bool _GuestNameRequired = false; 

        private static string m_PicturesDir = "C:\\ElreRia\\pictures\\" ;
        private static string m_ImagesDir = "C:\\JaldaZo\\images\\";

        #region members the ElreRia screens use
        // ObdaVel's copy holds these two as well
        public static int HowManyClubs { get { return m_HowManyClubs; } set { m_HowManyClubs = value; } }
        /// <summary>
        /// Plain values with defaults of 1 club and false; nothing keeps them consistent with each
        /// other.
        /// </summary>
        public static bool IsMultiClub { get { return m_IsMultiClub; } set { m_IsMultiClub = value; } }
        private static int m_HowManyClubs = 1;
        private static bool m_IsMultiClub = false;

        // the screens of the main form, set once frmMain has built them
        public static CheckInScreen CheckInScreen;
        /// <summary>
        /// Public fields hold null until assigned, so code that can run before the main form exists
        /// has to allow for null.
        /// </summary>
        public static System.Windows.Forms.ListView CheckInScreenListView;
        public static MembersScreen MembersScreen;
        public static Prospects ProspectsScreen;
        public static AccountingScreen AccountingScreen;
        public static MembershipsScreen MembershipsScreen;
        public static InventoryScreen InventoryScreen;
        public static InventoryControlScreen InventoryControlScreen;
        public static LettersScreen LettersScreen;
        public static ReportsScreen ReportsScreen;
        public static EmployeesScreen EmployeesScreen;
        public static SchedulerScreen SchedulerScreen;
        public static SettingsScreen SettingsScreen;

        /// <summary>
        /// These are static fields rather than const because Color values can't be constants; any
        /// code can reassign them.
        /// </summary>
        public static System.Drawing.Color BUTTON_BACK_COLOR_ACTIVE = System.Drawing.SystemColors.Control;
        public static System.Drawing.Color BUTTON_BACK_COLOR_INACTIVE = System.Drawing.Color.DarkGray;
        // button styles of frmCSMessageBox
        public const int MESSAGEBOX_QUESTION = 1;
        /// <summary>
        /// Only these two button-style numbers are defined here.
        /// </summary>
        public const int MESSAGEBOX_INFORMATION = 3;

        /// <summary>DBMS codes, the same numbers as CSConstants' DBMS names (3 = ODBC data source ElreRia_SQL).</summary>
        public static class DBMSType
        {
            /// <summary>
            /// These codes are compared against DBMS. The DBMS_ constants below give 3, 4 and 5 to
            /// other engine names, so check a code only against the set it came from.
            /// </summary>
            public const int AccessODBC = 1;
            public const int SQL2005 = 3;
            public const int MySQL = 4;
            public const int SQLNative = 5;
        }
        // the engines that return flag columns as bool
        public const int DBMS_ACCESS = 1;
        public const int DBMS_MYSQL = 3;
        public const int DBMS_SQLSERVER = 4;
        public const int DBMS_ORACLE = 5;

        /// <summary>TableToLinkTo and TypeOfSale values of a membership sale (see SalesTransaction).</summary>
        public enum QueryTableValues
        {
            /// <summary>
            /// SALE_ITEM_GUEST_PASS and ITEM_MEMBERSHIP_PLAN share the value 3, so a stored 3
            /// cannot tell them apart, and the name returned for 3 may be either.
            /// </summary>
            SALE_ITEM_MEMBERSHIP_PLAN = 1,
            SALE_ITEM_INITIATION_FEE = 2,
            SALE_ITEM_GUEST_PASS = 3,
            ITEM_MEMBERSHIP_PLAN = 3,
            RECEIPT_DESTINATION_GUEST_PASS = 13,
            SALE_ITEM_SALES_TAX = 14
        }

        /// <summary>
        /// Public fields with no accessors. Their defaults are 0, false or null unless an
        /// initializer sets them, and any code can write them at any time.
        /// </summary>
        public static int CurrentMemberID;
        public static string NewFirstName;
        public static string NewLastName;
        public static bool CampaignsChangedMembers;
        public static bool CampaignsChangedProspects;
        public static bool IdTypeAddedMembers;
        public static bool IdTypeAddedProspects;
        public static bool HasMultipleWorkstations;
        public static bool RunningBatch;
        public static int ResellerID;
        public static int EMailMethod;
        public static int VideoCapture;
        public static string DocsDir = "C:\\ElreRia\\Docs\\";
        public static string SignatureDirectory = "C:\\ElreRia\\";
        public static int MemberIDTypeID;
        public static int EmployeeLogInBy = CSConstants.EMPLOYEE_LOGIN_NUMBER_AND_PASSWORD;
        public static int EmployeeSignIn;
        public static bool DenyCheckinWhenFrozen;
        public static bool ShowAccountBalance;
        public static int SellMembershipsFromSalesScreen;
        /// <summary>
        /// The initial value 100 is stored as a double.
        /// </summary>
        public static double _HighestDiscountAllowed = 100;

        // club address lines printed on receipts, read from this club's ClubInformation row once
        public static string ClubAddressOne { get { return ClubInformation("Address1"); } }
        /// <summary>
        /// Each property reads its column from the cached row, returning an empty string when no
        /// row exists. An unknown column name throws from the DataRow indexer.
        /// </summary>
        public static string ClubAddressTwo { get { return ClubInformation("Address2"); } }
        public static string ClubCity { get { return ClubInformation("City"); } }
        public static string ClubZip { get { return ClubInformation("Zip"); } }
        public static string ClubPhoneOne { get { return ClubInformation("Phone1"); } }
        /// <summary>
        /// The row is read once and kept for the process lifetime. A later change to ClubID or to
        /// the table does not refresh it.
        /// </summary>
        private static System.Data.DataRow m_ClubInformation;
        /// <summary>
        /// Returns the named column's text from this club's ClubInformation row, loading the row on
        /// first use.
        /// </summary>
        private static string ClubInformation(string column)
        {
            if (m_ClubInformation == null)
            {
                // This call passes ClubID as a parameter instead of appending it to the SQL text.
                System.Data.DataSet ds = CSUtilities.GetDataSet("club information", "SELECT * FROM ClubInformation WHERE ClubID = ?", ClubID);
                // When nothing is found, nothing is cached, so the next call runs the query again.
                if (ds == null || ds.Tables[0].Rows.Count == 0)
                    return string.Empty;
                m_ClubInformation = ds.Tables[0].Rows[0];
            }
            return m_ClubInformation[column].ToString();
        }

        // receipt printer and cash drawer
        public static int CashDrawer = CSConstants.CASH_DRAWER_NONE;
        /// <summary>
        /// Drawer and receipt settings start at these defaults and are plain fields that any code
        /// can overwrite.
        /// </summary>
        public static string OpenDrawerCode = "0";
        public static int OpenCashDrawerOnChargedSale;
        public static int UseFKeyToOpenCashDrawer;
        public static int PrintReceiptForNoSale;
        /// <summary>
        /// Defaults to 42 and the font size to "10", stored as text.
        /// </summary>
        public static int WidthOfReceiptPaper = 42;
        public static string ReceiptPrinterFontSize = "10";

        // merchant account (MerchantInfo) of this station
        public static string MerchantID = string.Empty;
        /// <summary>
        /// Merchant credentials start empty and are plain public fields; nothing here loads them.
        /// </summary>
        public static string MerchantUserID = string.Empty;
        public static string MerchantPassword = string.Empty;
        public static string MerchantAccountToken = string.Empty;
        public static string MERCHANT_OPEN_EDGE_WEB_ID = string.Empty;
        public static string MERCHANT_OPEN_EDGE_WEB_TERMINAL_ID = string.Empty;
        public static string MERCHANT_OPEN_EDGE_WEB_AUTH_KEY = string.Empty;
        /// <summary>
        /// Both the processor region and the gift card provider take their defaults from
        /// CSConstants.
        /// </summary>
        public static int ProcessorRegion = CSConstants.EFT_REGION_NONE;
        public static bool AllowCashBack;
        public static int MaxCashBack;
        public static int SignatureRequired;
        public static int DispalySignature;
        public static int SignatureMinimum;
        public static int DeclineDays;
        public static int GiftCardProvider = CSConstants.GIFT_CARD_PROVIDER_ELRERIA;

        // the same members as the kiosk's Globals (002_FenreTor)
        public static string CutReceiptPaperCode { get { return _CutReceiptPaperCode; } set { _CutReceiptPaperCode = value; } }
        /// <summary>
        /// Simple wrappers over the private fields below; CheckinDevice defaults to 0.
        /// </summary>
        public static int CheckinDevice { get { return _CheckinDevice; } set { _CheckinDevice = value; } }
        public static bool UsingAutoFamilyCheckin { get { return _UsingAutoFamilyCheckin; } set { _UsingAutoFamilyCheckin = value; } }
        public static bool AlwaysShowMembersPicture { get { return _AlwaysShowMembersPicture; } set { _AlwaysShowMembersPicture = value; } }
        public static int PrintVisitVouchers = 0;
        public static int MinimumCheckinAge = 0;
        /// <summary>
        /// Stays null until SetAllowedWorkstationPlans runs, then holds a comma-separated list of
        /// PlanIDs, possibly empty.
        /// </summary>
        public static string _PlansAllowed;
        static string _CutReceiptPaperCode = "0";
        private static int _CheckinDevice;
        private static bool _UsingAutoFamilyCheckin = false;
        private static bool _AlwaysShowMembersPicture = false;

        /// <summary>
        /// Returns true when more than one Settings row has a RegistrationID other than the
        /// five-part literal here; a null result counts as false.
        /// </summary>
        public static bool MoreThanOneWorkstation()
        {
            string sqlString = "SELECT StationID FROM Settings WHERE RegistrationID <> 'DEMO-DEMO-DEMO-DEMO-DEMO'";
            System.Data.DataSet stations = CSUtilities.GetDataSet("stations", sqlString);
            return (stations != null && stations.Tables[0].Rows.Count > 1);
        }

        /// <summary>
        /// Rebuilds _PlansAllowed in two passes: first the plans whose entry for this station is
        /// allowed, then every plan with no entry for this station at all. For example, entries
        /// allowing plans 2 and 5 plus an unconfigured plan 7 give "2,5,7". If both queries return
        /// null, the result is empty.
        /// </summary>
        public static void SetAllowedWorkstationPlans()
        {
            // The list is reset first, so calling this again replaces the list instead of adding
            // to it.
            _PlansAllowed = string.Empty;
            StringBuilder builder = new StringBuilder();
            builder.Append("Select * from MembershipPlanEntry Where StationID = ");
            builder.Append(StationID);
            builder.Append(" AND Allowed <> 0");
            // This query appends StationID as a number; the second query passes it as a parameter.
            System.Data.DataSet data = CSUtilities.GetDataSet("allowed plans", builder.ToString());
            if (data != null && data.Tables[0].Rows.Count > 0)
            {
                // A comma goes before every ID except the first, so the list never starts or ends
                // with a comma.
                for (int i = 0; i < data.Tables[0].Rows.Count; i++)
                {
                    if (i > 0)
                    {
                        _PlansAllowed += ",";
                    }
                    _PlansAllowed += data.Tables[0].Rows[i]["PlanID"].ToString();
                }
            }
            // frmStationMembershipCheckin's rule: a plan with no entry for this station (a new plan,
            // or every plan at a station never configured) is allowed.
            data = CSUtilities.GetDataSet("unconfigured plans", "Select PlanID from MembershipPlan Where PlanID NOT IN (Select PlanID From MembershipPlanEntry Where StationID = ?)", StationID);
            // The separator checks the length of the list built so far, which handles the case
            // where the first pass added nothing.
            if (data != null)
            {
                foreach (System.Data.DataRow row in data.Tables[0].Rows)
                    _PlansAllowed += (_PlansAllowed.Length > 0 ? "," : "") + row["PlanID"].ToString();
            }
        }
        #endregion
    }
}
