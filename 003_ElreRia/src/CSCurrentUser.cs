/*
 * Holds the signed-in employee for the whole process in one lazily created shared instance, and
 * checks a login by one of three paths: a demo account, a superuser password built from this
 * station's stored registration value and the current date, or an Employee row matched on user ID
 * and password. For an ordinary employee outside the admin group, Login then reads
 * EmployeeSecurity rows to fill the user lock array and the permission flags on the objects
 * returned by the CSSecurity classes' GetInstance. A second pass over this station's
 * WorkStationSecurity rows fills the workstation lock array and can only turn those flags off.
 * Screens are queried through UserScreenLocked and WorkstationScreenLocked with a zero-based
 * index, ScreenID minus one. Each successful login closes this station's open EmployeeLogin rows,
 * inserts a new open row and sets the employee as the sales person on the current transaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace ElreRia
{
	/// <summary>
	/// Every caller shares one instance through GetInstance, so the name, IDs, security ID and lock
	/// arrays set by Login stay visible everywhere until the next Login or Logout changes them.
	/// </summary>
	public class CSCurrentUser
	{
		#region "Constructor"

		/// <summary>
		/// Private so instances come only from GetInstance; the defaults give a user name and group
		/// and employee IDs of 1 before anyone has logged in, while m_SecurityID stays 0.
		/// </summary>
		private CSCurrentUser()
		{
			m_CurrentUserName = "user";
			m_EmployeeGroupID = 1;
            _EmployeeID = 1;
		}

		#endregion

		#region "public functions"

		/// <summary>
		/// Creates the instance on the first call and returns that same object on every later call;
		/// m_SuperUser is set false on creation, matching its field initializer.
		/// </summary>
		public static CSCurrentUser GetInstance()
		{
			if(currentUser == null)
			{
				currentUser = new CSCurrentUser();
				currentUser.m_SuperUser = false;
			}
			return currentUser;
		}
	
		/// <summary>
		/// Index is zero-based, so ScreenID 4 is asked for as 3; any index of 12 or more returns
		/// false without touching the array, and a superuser sees every screen unlocked.
		/// </summary>
		public bool UserScreenLocked(int screenID)
		{
			if(screenID >= 12)
				return false;

			// Superuser is tested after the range check but before the array read, so flags left
			// in m_UserScreenLocked from an earlier login are ignored for a superuser.
			if(m_SuperUser)
				return false;
				
			return m_UserScreenLocked[screenID];
		}
		
		/// <summary>
		/// Same rule as UserScreenLocked but reads the per-station array filled from
		/// WorkStationSecurity; callers that want both restrictions have to ask both methods.
		/// </summary>
		public bool WorkstationScreenLocked(int screenID)
		{
			if(screenID >= 12)
				return false;

			if(m_SuperUser)
				return false;
				
			return m_WorkstationScreenLocked[screenID];
		}
		
		/// <summary>
		/// Indexes of 12 or more are dropped silently, so a ScreenID of 13 (index 12) never reaches
		/// the array; Login passes ScreenID minus one here.
		/// </summary>
		public void UserLockScreen(int screenID,bool locked)
		{
			if(screenID >= 12)
				return;
				
			m_UserScreenLocked[screenID] = locked;
		}
		
		/// <summary>
		/// Writes the per-station lock with the same silent drop for indexes of 12 or more; the
		/// superuser bypass is applied only when reading.
		/// </summary>
		public void WorkstationLockScreen(int screenID,bool locked)
		{
			if(screenID >= 12)
				return;
				
			m_WorkstationScreenLocked[screenID] = locked;		
		}
		
		/// <summary>
		/// Returns true when one of the three paths accepts the credentials; only the ordinary
		/// employee path loads locks and permission flags, while the demo and superuser paths just
		/// set identity fields before the shared bookkeeping at the end.
		/// </summary>
		public bool Login(string user, string pwd)
		{
			// Cleared first so a failed attempt or a non-superuser login never keeps superuser
			// rights from an earlier session.
			m_SuperUser = false;
			bool retval = false;

            StringBuilder sqlCommand;

			// User names are matched without regard to case by lowering them before comparing, and
			// the passwords of the first two paths are lowered the same way.
			if(user.ToLower().CompareTo("demo") == 0)
			{
                // The demo login is accepted only when CSGlobals.isDemo is true; it becomes an
                // admin-group user with employee and group IDs of 1, and lock arrays and
                // permission flags are left unchanged.
                if (pwd.ToLower().CompareTo("demo") == 0 && CSGlobals.isDemo == true)
				{
					retval = true;
					m_SecurityID = this.ADMIN_GROUP;
					m_CurrentUserName = "admin";
					m_EmployeeGroupID = 1;
					_EmployeeID = 1;	
				}				
			}		
			else if(user.ToLower().CompareTo("superuser") == 0)
			{
				// The expected password starts from this initial value and is replaced only when a
				// Settings row exists for this station.
				string skey = "XXXXXXXX";
				string selMaxQuery = "Select RegistrationID FROM Settings WHERE StationID = ";
				selMaxQuery += CSGlobals.StationID.ToString();
				DataSet ds = CSUtilities.GetDataSet("regKey", selMaxQuery);
				// The computed key is the stored registration value's first four characters with
				// two characters of the current date string on each side: the characters at
				// positions 4 and 5 go in front and those at positions 6 and 7 go behind, giving
				// eight characters.
				if ( ds != null && ds.Tables[0].Rows.Count > 0  )
				{
					skey = ds.Tables[0].Rows[0][0].ToString();
					// Substring throws if the stored value has fewer than four characters, and the
					// date slices need the string from GetDate to be at least eight characters
					// long.
					string part1 = skey.Substring(0, 4);
					string ss = CSUtilities.GetDate(System.DateTime.Now).ToString();
					skey = ss.Substring(4, 2) + part1 + ss.Substring(6, 2);
					// Lowered so it matches the lowered password typed at login, which makes the
					// comparison ignore case.
					skey = skey.ToLower();
				}
				// A match gives admin-group security plus the superuser flag, which makes both
				// lock queries report every screen unlocked.
				if (pwd.ToLower().CompareTo(skey) == 0)
				{
					retval = true;
					m_SecurityID = this.ADMIN_GROUP;
					m_SuperUser = true;
					m_CurrentUserName = "superuser";
					m_EmployeeGroupID = 1;
					_EmployeeID = 1;
				}
				else
					retval = false;
			}	
			else
			{
                // Joins Employee to Employees on the group ID and renames Employees.EmployeeID to
                // EmployeeGroupID so the group ID and the employee's own ID can be read from one
                // row.
                sqlCommand = new StringBuilder("SELECT Employee.FirstName,Employee.LastName,Employees.SecurityID,Employee.EmployeeID,Employees.EmployeeID as EmployeeGroupID FROM Employee INNER JOIN Employees ON Employee.EmployeeGroupID = Employees.EmployeeID WHERE UserID = '");
                // Each single quote in the user ID and password is doubled so the value stays
                // inside its quoted SQL literal; the password is compared exactly as stored,
                // without the lowering used on the other two paths.
                sqlCommand.Append(user.Replace("'", "''"));
                sqlCommand.Append("' AND PWD = '");
                sqlCommand.Append(pwd.Replace("'", "''"));
                sqlCommand.Append("'");
                // Only active, non-deleted employees can log in; if several rows match, only the
                // first is used.
                sqlCommand.Append(" AND Active <> 0 AND Deleted = 0");

				DataSet ds = CSUtilities.GetDataSet("login", sqlCommand.ToString());
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The direct int casts expect integer columns, and a DBNull value in any of
                    // them throws here.
                    m_SecurityID = (int)ds.Tables[0].Rows[0]["SecurityID"];
                    // Joined with a space and then trimmed, so an empty first or last name leaves
                    // no stray space at either end.
                    m_CurrentUserName = ds.Tables[0].Rows[0]["FirstName"].ToString() + " " + ds.Tables[0].Rows[0]["LastName"].ToString();
                    m_CurrentUserName = m_CurrentUserName.Trim();
                    m_EmployeeGroupID = (int)ds.Tables[0].Rows[0]["EmployeeGroupID"];
                    _EmployeeID = (int)ds.Tables[0].Rows[0]["EmployeeID"];
                    retval = true;

                    #region "Security Levels"
                    
                    // Admin-group users skip both security queries, so their locks and permission
                    // flags keep whatever values they already had.
                    if (m_SecurityID != this.ADMIN_GROUP)
                    {
                        // Clears the builder so it can be reused for the next query.
                        sqlCommand.Remove(0, sqlCommand.Length);
                        sqlCommand.Append("SELECT * FROM EmployeeSecurity WHERE SecurityID = ");
                        sqlCommand.Append(m_SecurityID);
                        DataSet dSet = CSUtilities.GetDataSet("settings", sqlCommand.ToString());

                        if (dSet != null && dSet.Tables[0].Rows.Count > 0)
                        {
                            // Each row describes one screen: ScreenID picks the screen and the
                            // twelve SecurityLevel columns hold that screen's switches, any
                            // non-zero value counting as on.
                            for (int x = 0; x < dSet.Tables[0].Rows.Count; x++)
                            {
                                int screenID = (int)dSet.Tables[0].Rows[x]["ScreenID"];
                                int lvlOne = (int)dSet.Tables[0].Rows[x]["SecurityLevelOne"];
                                int lvlTwo = (int)dSet.Tables[0].Rows[x]["SecurityLevelTwo"];
                                int lvlThree = (int)dSet.Tables[0].Rows[x]["SecurityLevelThree"];
                                int lvlFour = (int)dSet.Tables[0].Rows[x]["SecurityLevelFour"];
                                int lvlFive = (int)dSet.Tables[0].Rows[x]["SecurityLevelFive"];
                                int lvlSix = (int)dSet.Tables[0].Rows[x]["SecurityLevelSix"];
                                int lvlSeven = (int)dSet.Tables[0].Rows[x]["SecurityLevelSeven"];
                                int lvlEight = (int)dSet.Tables[0].Rows[x]["SecurityLevelEight"];
                                int lvlNine = (int)dSet.Tables[0].Rows[x]["SecurityLevelNine"];
                                int lvlTen = (int)dSet.Tables[0].Rows[x]["SecurityLevelTen"];
                                int lvlEleven = (int)dSet.Tables[0].Rows[x]["SecurityLevelEleven"];
                                int lvlTwelve = (int)dSet.Tables[0].Rows[x]["SecurityLevelTwelve"];

                                // SecurityLevelOne equal to 1 locks the screen at index ScreenID
                                // minus one, except for screen 1, which is always written as
                                // unlocked; for example a row with ScreenID 4 and level one 1 sets
                                // m_UserScreenLocked[3] to true.
                                if (lvlOne == 1 && screenID != 1)
                                    CSCurrentUser.GetInstance().UserLockScreen(screenID - 1, true);
                                else
                                    CSCurrentUser.GetInstance().UserLockScreen(screenID - 1, false);

                                // For screen 1 level one also feeds CheckinGuests, while the other
                                // screens start their permission flags at level two.
                                if (screenID == 1)
                                {
                                    CSSecurityCheckin.GetInstance().CheckinGuests = lvlOne == 0 ? false : true;
                                    CSSecurityCheckin.GetInstance().TakePictures = lvlTwo == 0 ? false : true;
                                    CSSecurityCheckin.GetInstance().AddMessages = lvlThree == 0 ? false : true;
                                    CSSecurityCheckin.GetInstance().SellGuestPasses = lvlFour == 0 ? false : true;
                                    CSSecurityCheckin.GetInstance().EditMemberships = lvlFive == 0 ? false : true;
                                    CSSecurityCheckin.GetInstance().DeleteMessages = lvlSix == 0 ? false : true;
                                }
                                // Members screen flags use levels two to twelve; screens with no
                                // matching block, such as 3, 11 and 12, only set their lock in
                                // this pass.
                                if (screenID == 2)
                                {
                                    CSSecurityMembers.GetInstance().AddEditMembers = lvlTwo == 0 ? false : true;
                                    CSSecurityMembers.GetInstance().AddMessages = lvlThree == 0 ? false : true;
                                    CSSecurityMembers.GetInstance().AddViewNotes = lvlFour == 0 ? false : true;
                                    CSSecurityMembers.GetInstance().EditMemberships = lvlFive == 0 ? false : true;
                                    CSSecurityMembers.GetInstance().ViewMemberships = lvlSix == 0 ? false : true;
                                    CSSecurityMembers.GetInstance().SellGuestPasses = lvlSeven == 0 ? false : true;
                                    CSSecurityMembers.GetInstance().ViewEmergencyContacts = lvlEight == 0 ? false : true;
                                    CSSecurityMembers.GetInstance().TakePictures = lvlNine == 0 ? false : true;
                                    CSSecurityMembers.GetInstance().ViewBilling = lvlTen == 0 ? false : true;
                                    CSSecurityMembers.GetInstance().AddEditEmergencyContacts = lvlEleven == 0 ? false : true;
                                    CSSecurityMembers.GetInstance().SellMemberships = lvlTwelve == 0 ? false : true;
                                }
                                // Billing flags come from levels two to nine; any level value
                                // other than zero turns a flag on.
                                if (screenID == 4)
                                {
                                    CSSecurityBilling.GetInstance().PostCredits = lvlTwo == 0 ? false : true;
                                    CSSecurityBilling.GetInstance().ChargeFees = lvlThree == 0 ? false : true;
                                    CSSecurityBilling.GetInstance().AcceptPayments = lvlFour == 0 ? false : true;
                                    CSSecurityBilling.GetInstance().EditPayments = lvlFive == 0 ? false : true;
                                    CSSecurityBilling.GetInstance().PostPayments = lvlSix == 0 ? false : true;
                                    CSSecurityBilling.GetInstance().CreateInvoices = lvlSeven == 0 ? false : true;
                                    CSSecurityBilling.GetInstance().DeliverInvoices = lvlEight == 0 ? false : true;
                                    CSSecurityBilling.GetInstance().EditBillingSettings = lvlNine == 0 ? false : true;
                                }
                                // Membership plan flags come from levels two to four.
                                if (screenID == 5)
                                {
                                    CSSecurityMemberships.GetInstance().AddEditPlans = lvlTwo == 0 ? false : true;
                                    CSSecurityMemberships.GetInstance().AddEditPaymentPlans = lvlThree == 0 ? false : true;
                                    CSSecurityMemberships.GetInstance().AddTypes = lvlFour == 0 ? false : true;
                                }
                            
                                // Screens 6 and 7 both write to the shared inventory object, each
                                // setting a different group of flags.
                                if (screenID == 6)
                                {
                                    CSSecurityInventory.GetInstance().ChangePrices = lvlTwo == 0 ? false : true;
                                    CSSecurityInventory.GetInstance().DoReturns = lvlThree == 0 ? false : true;
                                    CSSecurityInventory.GetInstance().ApplyDiscounts = lvlFour == 0 ? false : true;

                                }
                                // The inventory editing flags use levels two to seven.
                                if (screenID == 7)
                                {
                                    CSSecurityInventory.GetInstance().EditInventory = lvlTwo == 0 ? false : true;
                                    CSSecurityInventory.GetInstance().EditVendors = lvlThree == 0 ? false : true;
                                    CSSecurityInventory.GetInstance().EditTaxRates = lvlFour == 0 ? false : true;
                                    CSSecurityInventory.GetInstance().EditColors = lvlFive == 0 ? false : true;
                                    CSSecurityInventory.GetInstance().EditSizes = lvlSix == 0 ? false : true;
                                    CSSecurityInventory.GetInstance().EditDepartments = lvlSeven == 0 ? false : true; 
                                }
                                if (screenID == 8)
                                {
                                    CSSecurityLetters.GetInstance().SendLetters = lvlTwo == 0 ? false : true;
                                    CSSecurityLetters.GetInstance().EditLetters = lvlThree == 0 ? false : true;
                                    CSSecurityLetters.GetInstance().CreateLetters = lvlFour == 0 ? false : true;

                                }
                                // Report flags use levels two to four.
                                if (screenID == 9)
                                {
                                    CSSecurityReports.GetInstance().GeneralReports = lvlTwo == 0 ? false : true;
                                    CSSecurityReports.GetInstance().SalesReports = lvlThree == 0 ? false : true;
                                    CSSecurityReports.GetInstance().FinancialReports = lvlFour == 0 ? false : true;
                                }

                                // Employee management flags use levels two to five.
                                if (screenID == 10)
                                {
                                    CSSecurityEmployees.GetInstance().AddEditEmployees = lvlTwo == 0 ? false : true;
                                    CSSecurityEmployees.GetInstance().SetPWDandUserID = lvlThree == 0 ? false : true;
                                    CSSecurityEmployees.GetInstance().AlterClockTimes = lvlFour == 0 ? false : true;
                                    CSSecurityEmployees.GetInstance().ViewReports = lvlFive == 0 ? false : true;
                                }
                            }
                        }
                        #region "Workstation Screen Locks"
                        
                        // The second pass uses the same column layout, keyed by this workstation's
                        // StationID rather than the employee's security group.
                        StringBuilder tmpStr = new StringBuilder("SELECT * FROM WorkStationSecurity WHERE WorkstationID = ", 250);
                        tmpStr.Append(CSGlobals.StationID);
                        DataSet dSet1 = CSUtilities.GetDataSet("security", tmpStr.ToString());
                        // Runs even when the first query returns no rows, so workstation locks
                        // still apply to an employee without security rows.
                        if (dSet1 != null && dSet1.Tables[0].Rows.Count > 0)
                        {
                            for (int x = 0; x < dSet1.Tables[0].Rows.Count; x++)
                            {
                                int screenID = (int)dSet1.Tables[0].Rows[x]["ScreenID"];
                                int lvlOne = (int)dSet1.Tables[0].Rows[x]["SecurityLevelOne"];
                                int lvlTwo = (int)dSet1.Tables[0].Rows[x]["SecurityLevelTwo"];
                                int lvlThree = (int)dSet1.Tables[0].Rows[x]["SecurityLevelThree"];
                                int lvlFour = (int)dSet1.Tables[0].Rows[x]["SecurityLevelFour"];
                                int lvlFive = (int)dSet1.Tables[0].Rows[x]["SecurityLevelFive"];
                                int lvlSix = (int)dSet1.Tables[0].Rows[x]["SecurityLevelSix"];
                                int lvlSeven = (int)dSet1.Tables[0].Rows[x]["SecurityLevelSeven"];
                                int lvlEight = (int)dSet1.Tables[0].Rows[x]["SecurityLevelEight"];
                                int lvlNine = (int)dSet1.Tables[0].Rows[x]["SecurityLevelNine"];
                                int lvlTen = (int)dSet1.Tables[0].Rows[x]["SecurityLevelTen"];
                                int lvlEleven = (int)dSet1.Tables[0].Rows[x]["SecurityLevelEleven"];
                                int lvlTwelve = (int)dSet1.Tables[0].Rows[x]["SecurityLevelTwelve"];

                                // Written directly, so the workstation lock for a screen comes
                                // from this row alone, regardless of the user lock.
                                if (lvlOne == 1 && screenID != 1)
                                    CSCurrentUser.GetInstance().WorkstationLockScreen(screenID - 1, true);
                                else
                                    CSCurrentUser.GetInstance().WorkstationLockScreen(screenID - 1, false);

                                // Each flag is changed only if it is already true, so the station
                                // can remove a right the employee had but never grant one; for
                                // example PostCredits true from the first pass and level two 0
                                // here ends false, while a false flag stays false even when the
                                // station's level is 1.
                                if (screenID == 1)
                                {
                                    if (CSSecurityCheckin.GetInstance().CheckinGuests)
                                        CSSecurityCheckin.GetInstance().CheckinGuests = lvlOne == 0 ? false : true;
                                    if (CSSecurityCheckin.GetInstance().TakePictures)
                                        CSSecurityCheckin.GetInstance().TakePictures = lvlTwo == 0 ? false : true;
                                    if (CSSecurityCheckin.GetInstance().AddMessages)
                                        CSSecurityCheckin.GetInstance().AddMessages = lvlThree == 0 ? false : true;
                                    if (CSSecurityCheckin.GetInstance().SellGuestPasses)
                                        CSSecurityCheckin.GetInstance().SellGuestPasses = lvlFour == 0 ? false : true;
                                    if (CSSecurityCheckin.GetInstance().EditMemberships)
                                        CSSecurityCheckin.GetInstance().EditMemberships = lvlFive == 0 ? false : true;
                                    if (CSSecurityCheckin.GetInstance().DeleteMessages)
                                        CSSecurityCheckin.GetInstance().DeleteMessages = lvlSix == 0 ? false : true;
                                }
                                if (screenID == 2)
                                {
                                    if (CSSecurityMembers.GetInstance().AddEditMembers)
                                        CSSecurityMembers.GetInstance().AddEditMembers = lvlTwo == 0 ? false : true;
                                    if (CSSecurityMembers.GetInstance().AddMessages)
                                        CSSecurityMembers.GetInstance().AddMessages = lvlThree == 0 ? false : true;
                                    if (CSSecurityMembers.GetInstance().AddViewNotes)
                                        CSSecurityMembers.GetInstance().AddViewNotes = lvlFour == 0 ? false : true;
                                    if (CSSecurityMembers.GetInstance().EditMemberships)
                                        CSSecurityMembers.GetInstance().EditMemberships = lvlFive == 0 ? false : true;
                                    if (CSSecurityMembers.GetInstance().ViewMemberships)
                                        CSSecurityMembers.GetInstance().ViewMemberships = lvlSix == 0 ? false : true;
                                    if (CSSecurityMembers.GetInstance().SellGuestPasses)
                                        CSSecurityMembers.GetInstance().SellGuestPasses = lvlSeven == 0 ? false : true;
                                    if (CSSecurityMembers.GetInstance().ViewEmergencyContacts)
                                        CSSecurityMembers.GetInstance().ViewEmergencyContacts = lvlEight == 0 ? false : true;
                                    if (CSSecurityMembers.GetInstance().TakePictures)
                                        CSSecurityMembers.GetInstance().TakePictures = lvlNine == 0 ? false : true;
                                    if (CSSecurityMembers.GetInstance().ViewBilling)
                                        CSSecurityMembers.GetInstance().ViewBilling = lvlTen == 0 ? false : true;
                                    if (CSSecurityMembers.GetInstance().AddEditEmergencyContacts)
                                        CSSecurityMembers.GetInstance().AddEditEmergencyContacts = lvlEleven == 0 ? false : true;
                                    if (CSSecurityMembers.GetInstance().SellMemberships)
                                        CSSecurityMembers.GetInstance().SellMemberships = lvlTwelve == 0 ? false : true;
                                }
                                if (screenID == 4)
                                {
                                    if (CSSecurityBilling.GetInstance().PostCredits)
                                        CSSecurityBilling.GetInstance().PostCredits = lvlTwo == 0 ? false : true;
                                    if (CSSecurityBilling.GetInstance().ChargeFees)
                                        CSSecurityBilling.GetInstance().ChargeFees = lvlThree == 0 ? false : true;
                                    if (CSSecurityBilling.GetInstance().AcceptPayments)
                                        CSSecurityBilling.GetInstance().AcceptPayments = lvlFour == 0 ? false : true;
                                    if (CSSecurityBilling.GetInstance().EditPayments)
                                        CSSecurityBilling.GetInstance().EditPayments = lvlFive == 0 ? false : true;
                                    if (CSSecurityBilling.GetInstance().PostPayments)
                                        CSSecurityBilling.GetInstance().PostPayments = lvlSix == 0 ? false : true;
                                    if (CSSecurityBilling.GetInstance().CreateInvoices)
                                        CSSecurityBilling.GetInstance().CreateInvoices = lvlSeven == 0 ? false : true;
                                    if (CSSecurityBilling.GetInstance().DeliverInvoices)
                                        CSSecurityBilling.GetInstance().DeliverInvoices = lvlEight == 0 ? false : true;
                                    if (CSSecurityBilling.GetInstance().EditBillingSettings)
                                        CSSecurityBilling.GetInstance().EditBillingSettings = lvlNine == 0 ? false : true;
                                }
                                if (screenID == 5)
                                {
                                    if (CSSecurityMemberships.GetInstance().AddEditPlans)
                                        CSSecurityMemberships.GetInstance().AddEditPlans = lvlTwo == 0 ? false : true;
                                    if (CSSecurityMemberships.GetInstance().AddEditPaymentPlans)
                                        CSSecurityMemberships.GetInstance().AddEditPaymentPlans = lvlThree == 0 ? false : true;
                                    if (CSSecurityMemberships.GetInstance().AddTypes)
                                        CSSecurityMemberships.GetInstance().AddTypes = lvlFour == 0 ? false : true;
                                }
                                if (screenID == 7)
                                {
                                    if (CSSecurityInventory.GetInstance().EditInventory)
                                        CSSecurityInventory.GetInstance().EditInventory = lvlTwo == 0 ? false : true;
                                    if (CSSecurityInventory.GetInstance().EditVendors)
                                        CSSecurityInventory.GetInstance().EditVendors = lvlThree == 0 ? false : true;
                                    if (CSSecurityInventory.GetInstance().EditTaxRates)
                                        CSSecurityInventory.GetInstance().EditTaxRates = lvlFour == 0 ? false : true;
                                    if (CSSecurityInventory.GetInstance().EditColors)
                                        CSSecurityInventory.GetInstance().EditColors = lvlFive == 0 ? false : true;
                                    if (CSSecurityInventory.GetInstance().EditSizes)
                                        CSSecurityInventory.GetInstance().EditSizes = lvlSix == 0 ? false : true;
                                    if (CSSecurityInventory.GetInstance().EditDepartments)
                                        CSSecurityInventory.GetInstance().EditDepartments = lvlSeven == 0 ? false : true;
                                }
                                if (screenID == 6)
                                {
                                    if (CSSecurityInventory.GetInstance().ChangePrices)
                                        CSSecurityInventory.GetInstance().ChangePrices = lvlTwo == 0 ? false : true;
                                    if (CSSecurityInventory.GetInstance().DoReturns)
                                        CSSecurityInventory.GetInstance().DoReturns = lvlThree == 0 ? false : true;
                                    if (CSSecurityInventory.GetInstance().ApplyDiscounts)
                                        CSSecurityInventory.GetInstance().ApplyDiscounts = lvlFour == 0 ? false : true;

                                }
                                if (screenID == 8)
                                {
                                    if (CSSecurityLetters.GetInstance().SendLetters)
                                        CSSecurityLetters.GetInstance().SendLetters = lvlTwo == 0 ? false : true;
                                    if (CSSecurityLetters.GetInstance().EditLetters)
                                        CSSecurityLetters.GetInstance().EditLetters = lvlThree == 0 ? false : true;
                                    if (CSSecurityLetters.GetInstance().CreateLetters)
                                        CSSecurityLetters.GetInstance().CreateLetters = lvlFour == 0 ? false : true;
                                }
                                if (screenID == 10)
                                {
                                    if (CSSecurityEmployees.GetInstance().AddEditEmployees)
                                        CSSecurityEmployees.GetInstance().AddEditEmployees = lvlTwo == 0 ? false : true;
                                    if (CSSecurityEmployees.GetInstance().SetPWDandUserID)
                                        CSSecurityEmployees.GetInstance().SetPWDandUserID = lvlThree == 0 ? false : true;
                                    if (CSSecurityEmployees.GetInstance().AlterClockTimes)
                                        CSSecurityEmployees.GetInstance().AlterClockTimes = lvlFour == 0 ? false : true;
                                    if (CSSecurityEmployees.GetInstance().ViewReports)
                                        CSSecurityEmployees.GetInstance().ViewReports = lvlFive == 0 ? false : true;

                                }
                                if (screenID == 9)
                                {
                                    if (CSSecurityReports.GetInstance().GeneralReports)
                                        CSSecurityReports.GetInstance().GeneralReports = lvlTwo == 0 ? false : true;
                                    if (CSSecurityReports.GetInstance().SalesReports)
                                        CSSecurityReports.GetInstance().SalesReports = lvlThree == 0 ? false : true;
                                    if (CSSecurityReports.GetInstance().FinancialReports)
                                        CSSecurityReports.GetInstance().FinancialReports = lvlFour == 0 ? false : true;
                                }
                                // Screen 12 is the only one whose flags are written only in this
                                // pass, so the settings flags keep their earlier values unless the
                                // station turns them off here.
                                if (screenID == 12)
                                {
                                    if (CSSecuritySettings.GetInstance().CheckinSettings)
                                        CSSecuritySettings.GetInstance().CheckinSettings = lvlTwo == 0 ? false : true;
                                    if (CSSecuritySettings.GetInstance().PrinterAndDirectories)
                                        CSSecuritySettings.GetInstance().PrinterAndDirectories = lvlThree == 0 ? false : true;
                                    if (CSSecuritySettings.GetInstance().ClubInfo)
                                        CSSecuritySettings.GetInstance().ClubInfo = lvlFour == 0 ? false : true;
                                }
                            }
                        }
                        #endregion
                    }
                    #endregion
                }
			}
			
            // The bookkeeping below runs for all three login paths once retval is true.
            if (retval == true)
            {
				//update any current login rows to show they were not logged out properly
				StringBuilder sql = new StringBuilder("UPDATE EmployeeLogin SET DateOut = ", 250);
                sql.Append(CSUtilities.GetDate(System.DateTime.Now));
                sql.Append(",TimeOut = ");
                sql.Append(CSUtilities.GetTime(System.DateTime.Now));
                // Rows whose DateOut is 0 are still open; they must be stamped before the insert
                // below, which writes a row with DateOut 0 that this update would otherwise close
                // straight away.
                sql.Append(" WHERE DateOut = 0");
                sql.Append(" AND StationID = ");
                sql.Append(CSGlobals.StationID);
				CSUtilities.IssueNonQuery(sql.ToString());
                
                //Store login information to the database to be used when logging time cards
                StringBuilder storeUser = new StringBuilder("INSERT INTO EmployeeLogin (EmployeeID,DateIn,TimeIn,DateOut,TimeOut,ClubID,DepartmentID,StationID) VALUES (", 500);
                // Records the employee with the current date and time as the sign-in, plus the
                // club, department and station from CSGlobals.
                storeUser.Append(_EmployeeID);
                storeUser.Append(",");
                storeUser.Append(CSUtilities.GetDate(System.DateTime.Now));
                storeUser.Append(",");
                storeUser.Append(CSUtilities.GetTime(System.DateTime.Now));
                // DateOut and TimeOut are written as 0 so this row counts as open until a later
                // login on this station stamps it.
                storeUser.Append(",0,0,");
                storeUser.Append(CSGlobals.ClubID);
                storeUser.Append(",");
                storeUser.Append(CSGlobals.DepartmentID);
                storeUser.Append(",");
                storeUser.Append(CSGlobals.StationID);
                storeUser.Append(")");

                CSUtilities.IssueNonQuery(storeUser.ToString());

                
                // Makes the new user the sales person on the shared transaction; the demo and
                // superuser paths pass employee ID 1.
                SalesTransaction.GetInstance().SalesPersonID = _EmployeeID;

               }

			// False covers a wrong password, an unknown user, a demo login while not in demo mode,
			// or a query that returned no DataSet.
			return retval;
		}

		/// <summary>
		/// Resets only the superuser flag and the security ID; the user name, employee and group
		/// IDs, lock arrays and permission flags keep their values until the next Login.
		/// </summary>
		public void Logout()
		{
			m_SuperUser = false;
			m_SecurityID = 0;			
		}
	
		#endregion
		
		#region "Properties"
		
		/// <summary>
		/// Settable from outside, which changes whether later checks against ADMIN_GROUP see this
		/// user as an admin.
		/// </summary>
		public int SecurityID
		{
			get {return m_SecurityID;}
			set {m_SecurityID = value;}
		}

		public int EmployeeGroupID
		{
			get{return m_EmployeeGroupID;}
		}

		public int EmployeeID
		{
			get{return _EmployeeID;}
		}
		
		public string CurrentUserName
		{
			get{return m_CurrentUserName;}
		}
		
		/// <summary>
		/// Fixed value 99; a login whose SecurityID equals it skips loading per-screen locks and
		/// permission flags.
		/// </summary>
		public int ADMIN_GROUP 
		{
			get{return 99;}
		}
	
		/// <summary>
		/// True only after a successful superuser login, and cleared by each Login call and by
		/// Logout.
		/// </summary>
		public bool SuperUser
		{
			get{return m_SuperUser;}
		}

		/// <summary>
		/// Shared message text for callers to show when a permission check fails.
		/// </summary>
		public string NotPermittedToProceed
		{
			get{return "You do not have permissions to proceed";}	
		}

		#endregion
		
		#region private variables

		/// <summary>
		/// Backing field for the shared instance, created on the first GetInstance call.
		/// </summary>
		private static CSCurrentUser currentUser = null;

		/// <summary>
		/// Stays 0 until a successful login, and Logout sets it back to 0.
		/// </summary>
		private int m_SecurityID;

		private int m_EmployeeGroupID;

		private int _EmployeeID;

		private string m_CurrentUserName;

		/// <summary>
		/// Makes UserScreenLocked and WorkstationScreenLocked return false for every index while
		/// true.
		/// </summary>
		bool m_SuperUser = false;
		
		/// <summary>
		/// Twelve entries, indexes 0 to 11, matching ScreenIDs 1 to 12; entries are only
		/// overwritten for screens that have a security row, so others keep their last value.
		/// </summary>
		bool [] m_UserScreenLocked = new bool[12];
		
		/// <summary>
		/// Same layout as the user lock array, filled from the WorkStationSecurity rows for this
		/// station.
		/// </summary>
		bool [] m_WorkstationScreenLocked = new bool[12];

		#endregion
	}
}
