#pragma warning disable 1591

#region "SalesExecDetail.cs"
namespace ElreRia
{
    using System;

    /// <summary>
    /// Nothing here keeps related fields consistent. Every property writes only its own field, with
    /// no checks, so a caller can store any value, including null.
    /// </summary>
    public class MemberInfo
    {
        /// <summary>
        /// After construction, none of these string fields is null unless a setter later assigns
        /// null. ClearAllFields sets each one to an empty string.
        /// </summary>
        string m_FirstName;
        string m_LastName;
        string m_MiddleName;
        string m_HomePhone;
        string m_CellPhone;
        string m_FaxNumber;
        string m_Address1;
        string m_Address2;
        string m_City;
        string m_WorkPhone;
        /// <summary>
        /// m_State and m_StateIndex are stored independently, and no setter updates one from the
        /// other. The same goes for the other name/ID and string/int pairs below, so callers must
        /// set both halves themselves.
        /// </summary>
        string m_State;
        int m_StateIndex;
        string m_ZipCode;
        string m_ZipPlus4;
        string m_Extension;
        string m_ResponsibleMember;
        int m_ResponsibleMemberID;
        /// <summary>
        /// The credit limit exists in two forms: the text in m_sCreditLimit and the number in
        /// m_nCreditLimit. Nothing in the class converts between them.
        /// </summary>
        string m_sCreditLimit;
        int m_nCreditLimit;
        string m_BillingDOM;
        int m_BillingDOMIndex;
        string m_PrimaryMembership;
        int m_PrimaryMembershipID;
        DateTime m_LastVisit;
        DateTime m_MemberSince;
        /// <summary>
        /// Unlike most numeric fields, this one is reset to 0 rather than -1.
        /// </summary>
        int m_PrimaryMembershipExp;
        string m_CardNumber;
        string m_LockerNumber;
        DateTime m_LockerExpires;
        DateTime m_DOB;
        string m_EmailAddress;
        string m_TypeOfID;
        int m_TypeOfIDID;
        string m_IDNumber;

        /// <summary>
        /// These are two separate flags, not one value. ClearAllFields sets both to false, and
        /// nothing in the class stops both from being true.
        /// </summary>
        bool m_Male;
        bool m_Female;
        string m_ReferredByString;
        int m_ReferredByID;
        string m_Campaign;
        int m_CampaignID;
        /// <summary>
        /// m_LockerExpires is a DateTime and always holds a date, so this boolean is stored
        /// separately alongside it.
        /// </summary>
        bool m_LockerExpiresChecked;

        /// <summary>
        /// ClearAllFields does not reset these two fields, and == does not compare them. After
        /// construction the name is null and the ID is 0, not -1.
        /// </summary>
        string _SalesExecName;
        int _SalesExecID;
        public string SalesExecName
        {
            get
            {
                return _SalesExecName;
            }
            set
            {
                _SalesExecName = value;
            }
        }
        public int SalesExecID
        {
            get
            {
                return _SalesExecID;
            }
            set
            {
                _SalesExecID = value;
            }
        }
        public string FirstName
        {
            get
            {
                return m_FirstName;
            }
            set
            {
                m_FirstName = value;
            }
        }
        public string LastName
        {
            get
            {
                return m_LastName;
            }
            set
            {
                m_LastName = value;
            }
        }
        public string MiddleName
        {
            get
            {
                return m_MiddleName;
            }
            set
            {
                m_MiddleName = value;
            }
        }
        public string HomePhone
        {
            get
            {
                return m_HomePhone;
            }
            set
            {
                m_HomePhone = value;
            }
        }
        public string CellPhone
        {
            get
            {
                return m_CellPhone;
            }
            set
            {
                m_CellPhone = value;
            }
        }
        public string FaxNumber
        {
            get
            {
                return m_FaxNumber;
            }
            set
            {
                m_FaxNumber = value;
            }
        }
        public string Address1
        {
            get
            {
                return m_Address1;
            }
            set
            {
                m_Address1 = value;
            }
        }
        public string Address2
        {
            get
            {
                return m_Address2;
            }
            set
            {
                m_Address2 = value;
            }
        }
        public string City
        {
            get
            {
                return m_City;
            }
            set
            {
                m_City = value;
            }
        }
        public string WorkPhone
        {
            get
            {
                return m_WorkPhone;
            }
            set
            {
                m_WorkPhone = value;
            }
        }
        public string State
        {
            get
            {
                return m_State;
            }
            set
            {
                m_State = value;
            }
        }
        public string ZipCode
        {
            get
            {
                return m_ZipCode;
            }
            set
            {
                m_ZipCode = value;
            }
        }
        public string ZipPlus4
        {
            get
            {
                return m_ZipPlus4;
            }
            set
            {
                m_ZipPlus4 = value;
            }
        }
        public string Extension
        {
            get
            {
                return m_Extension;
            }
            set
            {
                m_Extension = value;
            }
        }
        public string ResponsibleMember
        {
            get
            {
                return m_ResponsibleMember;
            }
            set
            {
                m_ResponsibleMember = value;
            }
        }
        public int ResponsibleMemberID
        {
            get
            {
                return m_ResponsibleMemberID;
            }
            set
            {
                m_ResponsibleMemberID = value;
            }
        }
        /// <summary>
        /// This property reads and writes the text half of the credit limit. CreditLimitInt, just
        /// below, is the numeric half, and the two are set separately.
        /// </summary>
        public string CreditLimitString
        {
            get
            {
                return m_sCreditLimit;
            }
            set
            {
                m_sCreditLimit = value;
            }
        }
        public int CreditLimitInt
        {
            get
            {
                return m_nCreditLimit;
            }
            set
            {
                m_nCreditLimit = value;
            }
        }
        /// <summary>
        /// BillingDOM is the only field besides State that ValidateFields fills with a value rather
        /// than an empty string. BillingDOMIndex is never touched by validation and is also left
        /// out of the == comparison.
        /// </summary>
        public string BillingDOM
        {
            get
            {
                return m_BillingDOM;
            }
            set
            {
                m_BillingDOM = value;
            }
        }
        public int BillingDOMIndex
        {
            get
            {
                return m_BillingDOMIndex;
            }
            set
            {
                m_BillingDOMIndex = value;
            }
        }
        public string PrimaryMembership
        {
            get
            {
                return m_PrimaryMembership;
            }
            set
            {
                m_PrimaryMembership = value;
            }
        }
        public int PrimaryMembershipID
        {
            get
            {
                return m_PrimaryMembershipID;
            }
            set
            {
                m_PrimaryMembershipID = value;
            }
        }
        public string CardNumber
        {
            get
            {
                return m_CardNumber;
            }
            set
            {
                m_CardNumber = value;
            }
        }
        public string LockerNumber
        {
            get
            {
                return m_LockerNumber;
            }
            set
            {
                m_LockerNumber = value;
            }
        }
        public string EmailAddress
        {
            get
            {
                return m_EmailAddress;
            }
            set
            {
                m_EmailAddress = value;
            }
        }
        public string TypeOfID
        {
            get
            {
                return m_TypeOfID;
            }
            set
            {
                m_TypeOfID = value;
            }
        }
        public int TypeOfIDID
        {
            get
            {
                return m_TypeOfIDID;
            }
            set
            {
                m_TypeOfIDID = value;
            }
        }
        public string IDNumber
        {
            get
            {
                return m_IDNumber;
            }
            set
            {
                m_IDNumber = value;
            }
        }
        public string ReferredByString
        {
            get
            {
                return m_ReferredByString;
            }
            set
            {
                m_ReferredByString = value;
            }
        }
        public int ReferredByID
        {
            get
            {
                return m_ReferredByID;
            }
            set
            {
                m_ReferredByID = value;
            }
        }
        public string Campaign
        {
            get
            {
                return m_Campaign;
            }
            set
            {
                m_Campaign = value;
            }
        }
        public int CampaignID
        {
            get
            {
                return m_CampaignID;
            }
            set
            {
                m_CampaignID = value;
            }
        }

        public int StateIndex
        {
            get
            {
                return m_StateIndex;
            }
            set
            {
                m_StateIndex = value;
            }
        }
        public DateTime LastVisit
        {
            get
            {
                return m_LastVisit;
            }
            set
            {
                m_LastVisit = value;
            }
        }
        public DateTime MemberSince
        {
            get
            {
                return m_MemberSince;
            }
            set
            {
                m_MemberSince = value;
            }
        }
        public int PrimaryMembershipExp
        {
            get
            {
                return m_PrimaryMembershipExp;
            }
            set
            {
                m_PrimaryMembershipExp = value;
            }
        }
        public DateTime LockerExpires
        {
            get
            {
                return m_LockerExpires;
            }
            set
            {
                m_LockerExpires = value;
            }
        }
        /// <summary>
        /// DateOfBirth is backed by m_DOB. Like the other dates, it starts as the moment the object
        /// was cleared, not as an empty value.
        /// </summary>
        public DateTime DateOfBirth
        {
            get
            {
                return m_DOB;
            }
            set
            {
                m_DOB = value;
            }
        }
        public bool Male
        {
            get
            {
                return m_Male;
            }
            set
            {
                m_Male = value;
            }
        }
        public bool Female
        {
            get
            {
                return m_Female;
            }
            set
            {
                m_Female = value;
            }
        }
        public bool LockerExpiresChecked
        {
            get
            {
                return m_LockerExpiresChecked;
            }
            set
            {
                m_LockerExpiresChecked = value;
            }
        }
        /// <summary>
        /// Resets the record in place and can be called again to reuse an instance. For example,
        /// right after this call FirstName is "", StateIndex is -1, CreditLimitInt is -1, and Male
        /// and Female are both false. The sales exec fields keep whatever values they had.
        /// </summary>
        public void ClearAllFields()
        {
            m_FirstName = "";
            m_LastName = "";
            m_MiddleName = "";
            m_HomePhone = "";
            m_CellPhone = "";
            m_FaxNumber = "";
            m_Address1 = "";
            m_Address2 = "";
            m_City = "";
            m_WorkPhone = "";
            m_State = "";
            m_StateIndex = -1;
            m_ZipCode = "";
            m_ZipPlus4 = "";
            m_Extension = "";
            m_ResponsibleMember = "";
            m_ResponsibleMemberID = -1;
            m_sCreditLimit = "";
            m_nCreditLimit = -1;
            m_BillingDOM = "";
            m_BillingDOMIndex = -1;
            m_PrimaryMembership = "";
            m_PrimaryMembershipID = -1;
            // DateTime.Now is read separately for each of the four date fields, so they can differ
            // by a few ticks. Two instances cleared at different moments will compare unequal
            // under ==, because == compares these dates.
            m_LastVisit = DateTime.Now;
            m_MemberSince = DateTime.Now;
            m_PrimaryMembershipExp = 0;
            m_CardNumber = "";
            m_LockerNumber = "";
            m_LockerExpires = DateTime.Now;
            m_DOB = DateTime.Now;
            m_EmailAddress = "";
            m_TypeOfID = "";
            m_TypeOfIDID = -1;
            m_IDNumber = "";

            m_Male = false;
            m_Female = false;
            m_ReferredByString = "";
            // ReferredByID is reset to 0, not the -1 that CampaignID and the other IDs get.
            m_ReferredByID = 0;
            m_Campaign = "";
            m_CampaignID = -1;
            m_LockerExpiresChecked = false;
        }

        /// <summary>
        /// Because the constructor clears everything first, ValidateFields' null checks only come
        /// into play for fields a caller has since set to null.
        /// </summary>
        public MemberInfo()
        {
            ClearAllFields();
        }

        /// <summary>
        /// Handles two groups of fields differently. Required fields that are null or empty get a
        /// placeholder: for example, FirstName "" becomes "First" and City null becomes "City".
        /// Optional fields are only null-checked, so MiddleName "" stays "", and MiddleName null
        /// becomes "". Numeric fields, dates and the remaining strings are not checked.
        /// </summary>
        public void ValidateFields()
        {
            if (m_FirstName == null || m_FirstName.Length < 1)
                m_FirstName = "First";
            if (m_LastName == null || m_LastName.Length < 1)
                m_LastName = "Last";
            if (m_Address1 == null || m_Address1.Length < 1)
                m_Address1 = "Address";
            // Address2 is optional, unlike Address1, so an empty string is accepted and only null
            // is replaced.
            if (m_Address2 == null)
                m_Address2 = String.Empty;
            if (m_City == null || m_City.Length < 1)
                m_City = "City";

            // A missing state falls back to the club's state from CSGlobals.ClubState, not to a
            // fixed placeholder. Only the text is filled in; m_StateIndex keeps whatever value it
            // had, which is -1 after a clear.
            if (m_State == null || m_State.Length < 1)
                m_State = CSGlobals.ClubState;
            // A missing billing day becomes the text "1", while m_BillingDOMIndex is left
            // unchanged.
            if (m_BillingDOM == null || m_BillingDOM.Length < 1)
                m_BillingDOM = "1";
            // EmailAddress and the phone, extension, middle name and zip fields from here on are
            // optional. They become empty strings only when null, so an empty value passes through
            // unchanged.
            if (m_CellPhone == null)
                m_CellPhone = String.Empty;
            if (m_EmailAddress == null)
                m_EmailAddress = String.Empty;
            if (m_Extension == null)
                m_Extension = String.Empty;
            if (m_FaxNumber == null)
                m_FaxNumber = String.Empty;
            if (m_HomePhone == null)
                m_HomePhone = String.Empty;
            if (m_MiddleName == null)
                m_MiddleName = String.Empty;
            if (m_WorkPhone == null)
                m_WorkPhone = String.Empty;
            if (m_ZipCode == null)
                m_ZipCode = String.Empty;
            if (m_ZipPlus4 == null)
                m_ZipPlus4 = String.Empty;
        }

        /// <summary>
        /// Two null operands compare equal, and a null operand never equals a live instance.
        /// The fields are compared one by one and the method returns false at the first mismatch.
        /// </summary>
        public static bool operator ==(MemberInfo a, MemberInfo b)
        {
            // ReferenceEquals is used instead of == so that these checks do not call this operator
            // recursively. The first check also makes an instance equal to itself without
            // comparing any fields.
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;

            // String.Compare uses the current culture and is case-sensitive, so "smith" and
            // "Smith" differ. A null string also differs from "", which means running
            // ValidateFields on only one of two records can make them unequal.
            if (String.Compare(a.m_FirstName, b.m_FirstName) != 0)
                return false;
            if (String.Compare(a.m_LastName, b.m_LastName) != 0)
                return false;
            if (String.Compare(a.m_MiddleName, b.m_MiddleName) != 0)
                return false;
            if (String.Compare(a.m_HomePhone, b.m_HomePhone) != 0)
                return false;
            if (String.Compare(a.m_CellPhone, b.m_CellPhone) != 0)
                return false;
            if (String.Compare(a.m_FaxNumber, b.m_FaxNumber) != 0)
                return false;
            if (String.Compare(a.m_Address1, b.m_Address1) != 0)
                return false;
            if (String.Compare(a.m_Address2, b.m_Address2) != 0)
                return false;
            if (String.Compare(a.m_City, b.m_City) != 0)
                return false;
            if (String.Compare(a.m_WorkPhone, b.m_WorkPhone) != 0)
                return false;
            if (String.Compare(a.m_State, b.m_State) != 0)
                return false;
            if (a.m_StateIndex != b.m_StateIndex)
                return false;
            if (String.Compare(a.m_ZipCode, b.m_ZipCode) != 0)
                return false;
            if (String.Compare(a.m_ZipPlus4, b.m_ZipPlus4) != 0)
                return false;
            if (String.Compare(a.m_Extension, b.m_Extension) != 0)
                return false;
            if (String.Compare(a.m_ResponsibleMember, b.m_ResponsibleMember) != 0)
                return false;
            if (a.m_ResponsibleMemberID != b.m_ResponsibleMemberID)
                return false;
            if (String.Compare(a.m_sCreditLimit, b.m_sCreditLimit) != 0)
                return false;
            if (a.m_nCreditLimit != b.m_nCreditLimit)
                return false;
            if (String.Compare(a.m_BillingDOM, b.m_BillingDOM) != 0)
                return false;
            if (String.Compare(a.m_PrimaryMembership, b.m_PrimaryMembership) != 0)
                return false;
            if (a.m_PrimaryMembershipID != b.m_PrimaryMembershipID)
                return false;
            // DateTime's != compares only the tick count, so two dates at the same instant but
            // with a different Kind still count as equal.
            if (a.m_LastVisit != b.m_LastVisit)
                return false;
            if (a.m_MemberSince != b.m_MemberSince)
                return false;
            if (a.m_PrimaryMembershipExp != b.m_PrimaryMembershipExp)
                return false;
            if (String.Compare(a.m_CardNumber, b.m_CardNumber) != 0)
                return false;
            if (String.Compare(a.m_LockerNumber, b.m_LockerNumber) != 0)
                return false;
            if (a.m_LockerExpires != b.m_LockerExpires)
                return false;
            if (a.m_DOB != b.m_DOB)
                return false;
            if (String.Compare(a.m_EmailAddress, b.m_EmailAddress) != 0)
                return false;
            // TypeOfID is compared as text, but its numeric partner m_TypeOfIDID is never
            // compared. Two records that differ only in that ID, in m_BillingDOMIndex or in the
            // sales exec fields count as equal.
            if (String.Compare(a.m_TypeOfID, b.m_TypeOfID) != 0)
                return false;
            if (String.Compare(a.m_IDNumber, b.m_IDNumber) != 0)
                return false;
            if (a.m_Male != b.m_Male)
                return false;
            if (a.m_Female != b.m_Female)
                return false;
            if (String.Compare(a.m_ReferredByString, b.m_ReferredByString) != 0)
                return false;
            if (a.m_ReferredByID != b.m_ReferredByID)
                return false;
            if (String.Compare(a.m_Campaign, b.m_Campaign) != 0)
                return false;
            if (a.m_CampaignID != b.m_CampaignID)
                return false;
            if (a.m_LockerExpiresChecked != b.m_LockerExpiresChecked)
                return false;

            // Reached only when every compared field matched.
            return true;
        }
        /// <summary>
        /// Defined through == so the two operators cannot disagree. It handles null operands the
        /// same way.
        /// </summary>
        public static bool operator !=(MemberInfo a, MemberInfo b)
        {
            return !(a == b);
        }
        /// <summary>
        /// Equals is not routed through ==. It keeps reference identity, so two separate instances
        /// with identical fields are == but not Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        /// <summary>
        /// This hash follows reference identity, in line with Equals. Hash-based collections
        /// therefore treat two field-identical instances as different keys.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
#endregion

#region "MemberReport.cs"
namespace ElreRia
{
    /// <summary>
    /// Lets a single member name take part in printing through IPrintable. Print is the only
    /// behaviour it adds.
    /// </summary>
    internal class MemberReport : IPrintable
    {
        /// <summary>
        /// This is a public field that callers set directly before printing. It is null until
        /// assigned, because the constructor does not set it.
        /// </summary>
        public string _MembersName;

        public MemberReport()
        {
        }

        /// <summary>
        /// Each call appends two things to the element: the name text, then a blank line. This
        /// separates consecutive reports when several are printed into the same element.
        /// </summary>
        public void Print(PrintElement element)
        {
            element.AddText(_MembersName);
            element.AddBlankLine();
        }
    }
}
#endregion

#pragma warning restore 1591
