/*
 * Fills letter templates by replacing each bracketed field name, such as [Members First Name],
 * with a value from one member's records. The caller sets MemberID, then passes the template to
 * InsertDatabaseFields, which scans it and hands each bracketed name to ReplaceField. On its first
 * use, ReplaceField loads four datasets in order: members, member details, memberships and guest
 * passes. It then matches the name against the label strings and returns the cached value. Once
 * the scan completes, the datasets are disposed and set to null, so the next letter queries the
 * database again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace ElreRia 
{
    public class CSLetterCreator
    {
        #region Member Variables
        /// <summary>
        /// Set only through the write-only MemberID property and used in every query and in the
        /// amount-owed lookup; if it is never set, every query uses 0.
        /// </summary>
        private int m_MemberID = 0;
        /// <summary>
        /// 0 means the membership is found by the member's primary membership ID; any other value
        /// filters memberships by this plan.
        /// </summary>
        private int _PlanID = 0;

        /// <summary>
        /// Substituted values; they start as placeholder text and are reset to it by each Open
        /// method before querying, so a member with no row gets the placeholders back.
        /// </summary>
        private string m_dbMembersFirstName;
        private string m_dbMembersLastName;
        private string m_dbMembersCardNumber;
        private string m_dbMembersAddressOne;
        private string m_dbMembersAddressTwo;
        private string m_dbMembersCity;
        private string m_dbMembersState;
        private string m_dbMembersZip;
        private string m_dbMembershipExpiration;
        /// <summary>
        /// Kept as an int; equal to LIFE_TIME_EXPIRATION it prints as "NEVER", otherwise its digits
        /// are passed to CSUtilities.FormatDate.
        /// </summary>
        private int m_nMembershipExpiration = CSConstants.LIFE_TIME_EXPIRATION;
        private string m_dbGuestPassesRemaining;
        /// <summary>
        /// Not set by the constructor; it stays null when there is no primary membership or no
        /// matching row, and appending a null string adds nothing to the letter.
        /// </summary>
        private string m_dbVisitsRemaining;

        private string _dbMembersBirthday;
        private string _dbTodaysDate;
        /// <summary>
        /// Recomputed from billing each time the field appears, never reused between fields.
        /// </summary>
        private string _dbAmountOwed;

        /// <summary>
        /// Label strings are the exact text expected between the brackets; CompareTo is
        /// case-sensitive, so [members first name] becomes "Not Found".
        /// </summary>
        private string m_GuestPassesRemaining = "Guest Passes Remaining";
        private string m_MembersFirstName = "Members First Name";
        private string m_MembersLastName = "Members Last Name";
        private string m_MembersCardNumber = "Members Card Number";
        private string m_MembersAddressOne = "Members Address One";
        private string m_MembersAddressTwo = "Members Address Two";
        private string m_MembersCity = "Members City";
        private string m_MembersState = "Members State";
        private string m_MembersZip = "Members Zip";
        private string m_MembershipExpiration = "Membership Expiration";
        private string m_VisitsRemaining = "Visits Remaining";

        private string _MembersBirthday = "Members Birthday";
        private string _TodaysDate = "Todays Date";
        private string _AmountOwed = "Amount Owed";

        
        /// <summary>
        /// Read from the Members row; a value above 0 enables the memberships query and the
        /// expiration date.
        /// </summary>
        private int m_PrimaryMembershipID = 0;
        /// <summary>
        /// A null dataset doubles as a "not loaded yet" flag for ReplaceField; a load that leaves
        /// it null (null result, or no primary membership) is simply repeated at the next field.
        /// </summary>
        private DataSet m_MemberDS = null;
        private DataSet m_MemberDetailsDS = null;
        private DataSet m_MembershipsDS = null;
        private DataSet m_GuestPassesDS = null;
        #endregion

        #region Contructors
        /// <summary>
        /// planID is kept for the memberships query; the placeholders here show when a field is
        /// requested before its table holds a row.
        /// </summary>
        public CSLetterCreator(int planID)
        {
            m_dbMembersFirstName = "First Name";
            m_dbMembersLastName = "Last Name";
            m_dbMembersCardNumber = "Card Number";
            m_dbMembersAddressOne = "Address One";
            m_dbMembersAddressTwo = "Address Two";
            m_dbMembersCity = "City";
            m_dbMembersState = "State";
            m_dbMembersZip = "Zip";
            m_dbMembershipExpiration = "1/1/2006";
            m_PrimaryMembershipID = 0;
            m_dbGuestPassesRemaining = "0";

            _dbMembersBirthday = "1/1/1975";
            // Short date in the current culture, fixed when the object is built, so a long-lived
            // instance keeps printing its construction date.
            _dbTodaysDate = string.Format("{0:d}", DateTime.Now);

            _PlanID = planID;
        }
        #endregion

        #region Public Interface
        /// <summary>
        /// Write-only; set it before InsertDatabaseFields, because the datasets are loaded lazily
        /// from this ID.
        /// </summary>
        public int MemberID
        {
            set
            {
                m_MemberID = value;
            }
        }
        /// <summary>
        /// These getters return the label text used as the field name inside brackets, not the
        /// member's data.
        /// </summary>
        public string GuestPassesRemaining
        {
            get
            {
                return m_GuestPassesRemaining;
            }
        }
        public string MembersFirstName
        {
            get
            {
                return m_MembersFirstName;
            }
        }
        public string MembersLastName
        {
            get
            {
                return m_MembersLastName;
            }
        }
        public string MembersCardNumber
        {
            get
            {
                return m_MembersCardNumber;
            }
        }
        public string MembersAddressOne
        {
            get
            {
                return m_MembersAddressOne;
            }
        }
        public string MembersAddressTwo
        {
            get
            {
                return m_MembersAddressTwo;
            }
        }
        public string MembersCity
        {
            get
            {
                return m_MembersCity;
            }
        }
        public string MembersState
        {
            get
            {
                return m_MembersState;
            }
        }
        public string MembersZip
        {
            get
            {
                return m_MembersZip;
            }
        }
        public string MembershipExpiration
        {
            get
            {
                return m_MembershipExpiration;
            }
        }
        public string VisitsRemaining
        {
            get
            {
                return m_VisitsRemaining;
            }
        }

        public string MembersBirthday
        {
            get
            {
                return _MembersBirthday;
            }
        }
        public string TodaysDate
        {
            get
            {
                return _TodaysDate;
            }
        }
        public string AmountOwed
        {
            get
            {
                return _AmountOwed;
            }
        }
        #endregion

        #region Main Logic

        /// <summary>
        /// Returns null when a '[' has no closing ']'. A ']' without a preceding '[' is copied as
        /// plain text, and "[]" is looked up as an empty field name, which gives "Not Found".
        /// </summary>
        public string InsertDatabaseFields(string letter)
        {
            // Scan trace for "Hi [X]!": text is copied until '[', "X" is gathered up to ']', its
            // replacement "Not Found" is appended, and the result is "Hi Not Found!".
            System.Text.StringBuilder newLetter = new StringBuilder(letter.Length);
            System.Text.StringBuilder fieldName = new StringBuilder(100);
            int i = 0;
            while (i < letter.Length)
            {
                if (letter[i] == '[')
                {
                    // Cleared per tag; a second '[' before the ']' becomes part of the name rather
                    // than starting a new tag.
                    fieldName.Remove(0, fieldName.Length);
                    i++;
                    while (i < letter.Length && letter[i] != ']')
                    {
                        fieldName.Append(letter[i]);
                        i++;
                    }//end while
                    // Reaching the end means no ']' followed, so the whole result is abandoned.
                    if (i >= letter.Length)
                    {
                        //Field name was never closed
                        return null;
                    }
                    newLetter.Append(ReplaceField(fieldName.ToString()));
                }//End if
                else
                    newLetter.Append(letter[i]);
                // Steps past either the plain character just copied or the closing ']' of a tag.
                i++;
            }//End while
            //clean up dataset
            if (m_MemberDS != null)
            {
                // Disposing and nulling after each letter makes the next call reload, so a changed
                // MemberID takes effect.
                m_MemberDS.Dispose();
                m_MemberDS = null;
            }
            if (m_MemberDetailsDS != null)
            {
                m_MemberDetailsDS.Dispose();
                m_MemberDetailsDS = null;
            }
            if (m_MembershipsDS != null)
            {
                m_MembershipsDS.Dispose();
                m_MembershipsDS = null;
            }
            if (m_GuestPassesDS != null)
            {
                m_GuestPassesDS.Dispose();
                m_GuestPassesDS = null;
            }
            return newLetter.ToString();
        }


        /// <summary>
        /// All four tables are opened before any match, even for fields that need none of them,
        /// such as Todays Date.
        /// </summary>
        private string ReplaceField(string fieldName)
        {
            //If this is the first time we've replaced a field, open the database
            if (m_MemberDS == null)
            {
                OpenMembersTable();
            }
            if (m_MemberDetailsDS == null)
            {
                OpenMemberDetailsTable();
            }
            if (m_MembershipsDS == null)
            {
                // Must follow OpenMembersTable, because the memberships query depends on
                // m_PrimaryMembershipID, which that method sets.
                OpenMembershipsTable();
            }
            if (m_GuestPassesDS == null)
            {
                OpenGuestPassesTable();
            }
            //Check the members table first
            if (fieldName.CompareTo(m_MembersFirstName) == 0)
            {
                return m_dbMembersFirstName;
            }
            else if (fieldName.CompareTo(m_MembersLastName) == 0)
            {
                return m_dbMembersLastName;
            }
            else if (fieldName.CompareTo(m_MembersCardNumber) == 0)
            {
                return m_dbMembersCardNumber;
            }
            //Check the member details field
            else if (fieldName.CompareTo(m_MembersAddressOne) == 0)
            {
                return m_dbMembersAddressOne;
            }
            else if (fieldName.CompareTo(m_MembersAddressTwo) == 0)
            {
                return m_dbMembersAddressTwo;
            }
            else if (fieldName.CompareTo(m_MembersCity) == 0)
            {
                return m_dbMembersCity;
            }
            else if (fieldName.CompareTo(m_MembersState) == 0)
            {
                return m_dbMembersState;
            }
            else if (fieldName.CompareTo(m_MembersZip) == 0)
            {
                return m_dbMembersZip;
            }
            //Check the memberships field
            else if (fieldName.CompareTo(m_MembershipExpiration) == 0)
            {
                // With no primary membership the raw LIFE_TIME_EXPIRATION number is returned as
                // text; with a membership but no memberships row, the reset value still prints
                // "NEVER".
                if (m_PrimaryMembershipID > 0)
                {
                    if (m_nMembershipExpiration == CSConstants.LIFE_TIME_EXPIRATION)
                    {
                        m_dbMembershipExpiration = "NEVER";
                    }
                    else
                    {
                        m_dbMembershipExpiration = CSUtilities.FormatDate(m_nMembershipExpiration.ToString());
                    }
                    return m_dbMembershipExpiration;
                }
                else
                {
                    return CSConstants.LIFE_TIME_EXPIRATION.ToString();
                }
            }
            else if (fieldName.CompareTo(m_GuestPassesRemaining) == 0)
            {
                return m_dbGuestPassesRemaining;
            }
            //Personal Trainer packages
            else if (fieldName.CompareTo(m_VisitsRemaining) == 0)
            {
                return m_dbVisitsRemaining;
            }
            //Birthday for Happy Birthday
            else if (fieldName.CompareTo(_MembersBirthday) == 0)
            {
                return _dbMembersBirthday;
            }
            else if (fieldName.CompareTo(_TodaysDate) == 0)
            {
                return _dbTodaysDate;
            }
            else if (fieldName.CompareTo(_AmountOwed) == 0)
            {
                // The billing query runs at each occurrence, so a letter that uses [Amount Owed]
                // twice queries billing twice.
                CSBilling blxnToo = new CSBilling();
                int nAmountOwed = blxnToo.GetCurrentAmountOwed(m_MemberID);
                _dbAmountOwed = CSUtilities.FormatNumberToMoney(nAmountOwed, true);
                return _dbAmountOwed;
            }
            else 
                return "Not Found";
        }

        /// <summary>
        /// Placeholders and the primary membership ID are reset first, so values from a previous
        /// member never carry over when no row is found.
        /// </summary>
        private void OpenMembersTable()
        {
            m_dbMembersFirstName = "First Name";
            m_dbMembersLastName = "Last Name";
            m_dbMembersCardNumber = "Card Number";
            m_PrimaryMembershipID = 0;
            string sql = "Select * FROM Members WHERE MemberID = ";
            sql += m_MemberID.ToString();
            m_MemberDS = CSUtilities.GetDataSet("members", sql);

            if (m_MemberDS != null && m_MemberDS.Tables[0].Rows.Count > 0)
            {
                //Get values from database
                m_dbMembersFirstName = m_MemberDS.Tables[0].Rows[0]["FirstName"].ToString();
                m_dbMembersLastName = m_MemberDS.Tables[0].Rows[0]["LastName"].ToString();
                m_dbMembersCardNumber = m_MemberDS.Tables[0].Rows[0]["CardNumber"].ToString();
                // Only the first row is read; a 0 here stops the memberships lookup and changes
                // how the expiration field is printed.
                m_PrimaryMembershipID = (int)m_MemberDS.Tables[0].Rows[0]["PrimaryMembership"];

            }
        }
        /// <summary>
        /// Same reset-then-load pattern as the members table; the birthday is the DOB column passed
        /// through CSUtilities.FormatDate.
        /// </summary>
        private void OpenMemberDetailsTable()
        {
            m_dbMembersAddressOne = "Address One";
            m_dbMembersAddressTwo = "Address Two";
            m_dbMembersCity = "City";
            m_dbMembersState = "State";
            m_dbMembersZip = "Zip";
            _dbMembersBirthday = "1/1/1975";
            string sql = "Select * FROM MemberDetails WHERE MemberID = ";
            sql += m_MemberID.ToString();
            m_MemberDetailsDS = CSUtilities.GetDataSet("memberdetails", sql);

            if (m_MemberDetailsDS != null && m_MemberDetailsDS.Tables[0].Rows.Count > 0)
            {
                //Get values from database
                m_dbMembersAddressOne = m_MemberDetailsDS.Tables[0].Rows[0]["Address1"].ToString();
                m_dbMembersAddressTwo = m_MemberDetailsDS.Tables[0].Rows[0]["Address2"].ToString();
                m_dbMembersCity = m_MemberDetailsDS.Tables[0].Rows[0]["City"].ToString();
                m_dbMembersState = m_MemberDetailsDS.Tables[0].Rows[0]["State"].ToString();
                m_dbMembersZip = m_MemberDetailsDS.Tables[0].Rows[0]["Zip"].ToString();
                _dbMembersBirthday = CSUtilities.FormatDate(m_MemberDetailsDS.Tables[0].Rows[0]["DOB"].ToString());


            }
        }
        /// <summary>
        /// Runs only when a primary membership exists, and takes the expiration date and visits
        /// remaining from the first matching row.
        /// </summary>
        private void OpenMembershipsTable()
        {
            m_nMembershipExpiration = CSConstants.LIFE_TIME_EXPIRATION;
            m_dbVisitsRemaining = null;
            if (m_PrimaryMembershipID > 0)
            {
                string sql = "Select * FROM Memberships WHERE ";
                // With a plan given, the first membership row of that plan that is this member's
                // own or the one the member shares (a sub-member's primary membership) is used.
                if (_PlanID == 0)
                {
                    sql += " MembershipID = ";
                    sql += m_PrimaryMembershipID.ToString();
                }
                else
                {
                    sql += " PlanID = ";
                    sql += _PlanID.ToString();
                    // Example: PlanID 3, primary membership 12 and member 7 give "PlanID = 3 AND
                    // (MemberID = ? OR MembershipID = 12)", with 7 bound to the placeholder in the
                    // GetDataSet call below.
                    sql += " AND (MemberID = ? OR MembershipID = ";
                    sql += m_PrimaryMembershipID.ToString() + ")";
                }
                // Only the plan query has a '?' placeholder, so only that branch passes the member
                // ID as an argument.
                m_MembershipsDS = _PlanID == 0 ? CSUtilities.GetDataSet("membership", sql)
                    : CSUtilities.GetDataSet("membership", sql, m_MemberID);

                if (m_MembershipsDS != null && m_MembershipsDS.Tables[0].Rows.Count > 0)
                {
                    //Get values from database
                    m_nMembershipExpiration = (int)m_MembershipsDS.Tables[0].Rows[0]["ExpirationDate"];
                    m_dbVisitsRemaining = m_MembershipsDS.Tables[0].Rows[0]["VisitsRemaining"].ToString();

                }
            }
        }
        private void OpenGuestPassesTable()
        {
            // Guest passes come from the first column of the first row; with no row, the text is
            // "0".
            m_dbGuestPassesRemaining = "0";
            string sql = "Select field2 FROM tempTable WHERE field1 = ";
            sql += m_MemberID.ToString();
            m_GuestPassesDS = CSUtilities.GetDataSet("passes", sql);
            if (m_GuestPassesDS != null && m_GuestPassesDS.Tables[0].Rows.Count > 0)
            {
                m_dbGuestPassesRemaining = m_GuestPassesDS.Tables[0].Rows[0][0].ToString();
            }
        }

        #endregion

    }
}
