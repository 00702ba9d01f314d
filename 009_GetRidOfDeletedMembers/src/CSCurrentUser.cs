/*
 * Keeps the logged-in user's identity and rights in one shared instance obtained through
 * GetInstance. Login either accepts the fixed superuser name with its built-in password, or looks
 * the user up through CSUtilities.GetDataSet and then fetches a security ID with a second query.
 * Logout clears the rights. Callers compare SecurityID with ADMIN_GROUP or read SuperUser to
 * decide access.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GetRidOfDeletedMembers
{
    public class CSCurrentUser
    {
        private int m_SecurityID;
        private int m_EmployeeID;
        private string m_CurrentUserName;
        private bool m_SuperUser;
        private static CSCurrentUser currentUser = null;
        
        public int SecurityID
        {
            get { return m_SecurityID; }
            set { m_SecurityID = value; }
        }
        
        public string CurrentUserName
        {
            get { return m_CurrentUserName; }
        }
        
        public int ADMIN_GROUP
        {
            get { return 99; }
        }
        
        public bool SuperUser
        {
            get { return m_SuperUser; }
        }
        
        public string NotPermittedToProceed
        {
            get { return "You do not have permissions to proceed"; }
        }
        
        private CSCurrentUser()
        {
            this.m_CurrentUserName = "user";
            this.m_EmployeeID = 0;
        }
        
        public static CSCurrentUser GetInstance()
        {
            // The first call creates the instance with name "user", employee ID 0 and SuperUser
            // false. Later calls return that same object, so whatever Login sets is seen by every
            // caller.
            if (CSCurrentUser.currentUser == null)
            {
                CSCurrentUser.currentUser = new CSCurrentUser();
                CSCurrentUser.currentUser.m_SuperUser = false;
            }
            return CSCurrentUser.currentUser;        
        }

        /// <summary>
        /// Doubles each single quote, so O'Neil becomes O''Neil inside the quoted SQL literal. Null
        /// comes back as null, and StringBuilder.Append then adds nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }
        
        /// <summary>
        /// On failure only SuperUser is reset, so the name, employee ID and security ID from an
        /// earlier login remain. A null user throws at ToLower.
        /// </summary>
        public bool Login(string user, string pwd)
        {
            this.m_SuperUser = false;
                        
            bool bReturn = false;
            
            // The name match ignores case, so SUPERUSER also takes this branch, but the password
            // must match exactly.
            if (user.ToLower().CompareTo("superuser") == 0)
            {
                String surf = "superuser_password_placeholder";
                if (String.Equals(pwd, surf, StringComparison.Ordinal))
                {
                    bReturn = true;
                    this.m_SecurityID = this.ADMIN_GROUP;
                    this.m_SuperUser = true;
                    this.m_CurrentUserName = "superuser";
                    this.m_EmployeeID = 1;
                }
                else
                {
                    bReturn = false;
                }
                
                
            }
             
            else
            {               
            
                string sGroupID = "0";
            
                StringBuilder sb = new StringBuilder("SELECT * FROM Employee WHERE UserID = '");
                sb.Append(EscapeSql(user));
                sb.Append("' AND PWD = '");
                sb.Append(EscapeSql(pwd));
                sb.Append("'");
                // The data set name "test" makes GetDataSet skip its own error box. A failed query
                // then returns null and the message below is shown instead.
                System.Data.DataSet theList = CSUtilities.GetDataSet("test", sb.ToString());
                if (theList == null)
                {
                    System.Windows.Forms.MessageBox.Show("You do not have the correct version of ElreRia for this function");
                    return false;
                }
                if (theList.Tables[0].Rows.Count > 0)
                {
                    this.m_CurrentUserName = theList.Tables[0].Rows[0]["UserID"].ToString();
                    this.m_EmployeeID = (int)theList.Tables[0].Rows[0]["EmployeeID"];
                    sGroupID = theList.Tables[0].Rows[0]["EmployeeGroupID"].ToString();
                    bReturn = true;
                    sb.Remove(0, sb.Length);
                    sb.Append("Select * from Employees WHERE EmployeeID = ");
                    sb.Append(sGroupID);
                    theList = CSUtilities.GetDataSet("security id", sb.ToString());
                    // If this query fails or finds no row, m_SecurityID keeps its earlier value.
                    if (theList != null && theList.Tables[0].Rows.Count > 0)
                    {
                        this.m_SecurityID = (int)theList.Tables[0].Rows[0]["SecurityID"];
                    }
                }
                
            
            }
            return bReturn;
        }
        
        /// <summary>
        /// The user name and employee ID are kept. SecurityID 0 never equals ADMIN_GROUP, so admin
        /// checks fail after this.
        /// </summary>
        public void Logout()
        {
            this.m_SuperUser = false;
            this.m_SecurityID = 0;
        }
    }
}
