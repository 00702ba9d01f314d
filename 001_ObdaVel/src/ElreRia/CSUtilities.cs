namespace ElreRia
{
	using System;
	using System.IO;
	using System.Data;
	using System.Text;
	using System.Reflection;
	using System.Windows.Forms;


	/// <summary>
	/// Summary description for CSUtilities.
	/// </summary>
	public class CSUtilities
	{
		private static int m_PlanStartDate = 0;
		private static int m_PlanEndDate = 0;

		/// <summary>
		/// Sale type codes are strings and are compared as text, so "10" and "1" are distinct
		/// codes.
		/// </summary>
		public static string MEMBERHIP_SALE     = "1";
		public static string INITIATION_FEE     = "2";
		public static string GUEST_PASSES       = "3";
		public static string INVENTORY_ITEM     = "4";
		public static string SERVICES           = "5";
		public static string CLASSES            = "6";
		public static string CREDIT             = "7";
		public static string REFUND             = "8";
		public static string INVOICE_PAYMENT    = "9";
		public static string DISCOUNT           = "10";
		public static string RENEWAL_FEE        = "11";
		public static string CANCELLED          = "12";
		public static string FEE                = "13";
		public static string SALES_TAX          = "14";
		public static string RENTAL             = "15";

		private CSUtilities()
		{
			
		}

		#region Properties
		public static int StartDate
		{
			get
			{
				return CSUtilities.m_PlanStartDate;
			}

			set
			{
				CSUtilities.m_PlanStartDate = value;
			}

		}

		/// <summary>
		/// Read-only; its value is set only by CalculateExpirationDate from the plan's EndDate
		/// column.
		/// </summary>
		public static int EndDate
		{
			get
			{
				return CSUtilities.m_PlanEndDate;
			}
		}
		#endregion

		#region formatting
		/// <summary>
		/// Change an YYYYMMDD date into some dispayable 
		/// format
		/// </summary>
		public static string FormatDate(string InDate)
		{
			// make sure there is and eight char string
			if (InDate.Length != 8)
			{
				// Any input that is not exactly eight characters gets this placeholder.
				return "00/00/0000";
			}
			
			string Month = InDate.Substring(4, 2);
			string Day =   InDate.Substring(6, 2);
			string Year =  InDate.Substring(0, 4);

			DateTime dt = new DateTime(Convert.ToInt32(Year), Convert.ToInt32(Month),
				Convert.ToInt32(Day));

			// The short date pattern follows the current culture.
			return String.Format("{0:d}", dt);
		}


		/// <summary>
		/// Change a hhmmss string into local time
		/// AM or PM
		/// </summary>
		public static string FormatTime(string InTime)
		{
			int len = InTime.Length;
			if (len < 5)
			{
				return "00:00:00";
			}
			string meridiem;

			string Second = InTime.Substring(len - 2, 2);
			
			string Minute =  InTime.Substring(len - 4, 2);
			
			// The hour is whatever sits before the last four digits, so "93015" reads as 9:30:15
			// and a GetTime value without a leading zero still parses.
			int Hour = int.Parse(InTime.Substring(0,len - 4));

			if (Hour >= 12)
			{
				// Hour 12 stays 12 PM and hour 0 becomes 12 AM; minutes and seconds keep their two
				// digits while the hour is not padded.
				if (Hour > 12) Hour -= 12;
				meridiem = "PM";
			}
			else
			{
				if (Hour == 0) Hour = 12;
				meridiem = "AM";
			}

			return Hour + ":" + Minute + ":" + Second + " " + meridiem;
		}

		/// <summary>
		/// Take a reference to a DateTime object
		/// and get the 'time' from the object in 
		/// the hhmmss format
		/// </summary>
		/// <param name="InTime">Reference DateTime object</param>
		/// <returns>'time' part of InTime</returns>
		public static int GetTime(DateTime InTime)
		{
			int nTime = 1;
			try
			{
				int nHour = InTime.Hour;
				int nMinute = InTime.Minute;
				int nSecond = InTime.Second;

				// Packs the time as hhmmss, e.g. 14:05:09 gives 140509 and 9:30:15 gives 93015
				// with no leading zero.
				nTime = (nHour * 10000) + (nMinute * 100) + nSecond;
			}
			catch
			{
			}


			return nTime;
		}



		/// <summary>
		/// Take a reference to a DateTime object
		/// and get the date from the object in the 
		/// yyyymmdd format
		/// </summary>
		/// <param name="InDate">Reference to DateTime object</param>
		/// <returns>'date' part of the InDate object</returns>
		public static int GetDate(DateTime InDate)
		{

			int nMonth = InDate.Month;
			int nDay = InDate.Day;
			int nYear = InDate.Year;

			// year * 10000 + month * 100 + day keeps the yyyymmdd digit layout, so these ints sort
			// in date order.
			nYear *= 10000;
			nMonth *= 100;

			return (nYear + nMonth + nDay);
		}

		/// <summary>
		/// Take a value that is in yyyymmdd format and
		/// make a DateTime object out of it.
		/// </summary>
		public static DateTime MakeDateFromInt(int InDate)
		{
			// Values at or below 18000000 cannot hold a usable yyyymmdd year, so the current date
			// and time are returned instead; an impossible month or day also falls back to now.
			if (InDate <= 18000000)
			{
				return DateTime.Now;
			}

			int nDay = InDate;
			// The digits are split as year = InDate / 10000, month = (InDate % 10000) / 100 and
			// day = InDate % 100.
			int nYear = InDate / 10000;

			nDay = InDate % 10000;
			int nMonth = nDay / 100;

			nDay = InDate % 100;
			
			DateTime MyDate;
			try
			{
				MyDate = new DateTime(nYear, nMonth, nDay);
			}
			catch
			{
				MyDate = DateTime.Now;
			}

			return MyDate;
		}

	

		/// <summary>
		/// Take a reference to a DateTime object
		/// and get the year and month from the 
		/// object in the yyyymm00 format
		/// </summary>
		public static int GetYearMonth(DateTime InDate)
		{
			int nMonth = InDate.Month;
			int nYear = InDate.Year;

			nYear *= 10000;
			nMonth *= 100;

			return (nYear + nMonth);
		}

		/// <summary>
		/// Take a reference to a DateTime object
		/// and get the month and year of the next month from
		/// the supplied month in the yyyymm00 format
		/// </summary>
		public static int GetNextYearMonth(DateTime InDate)
		{
			int nMonth = InDate.Month;
			int nYear = InDate.Year;

			// December rolls over to January of the following year; the day digits are always 00.
			if ( (nMonth = nMonth + 1) > 12)
			{
				nYear++;
				nMonth = 1;
			}

			nYear *= 10000;
			nMonth *= 100;

			return (nYear + nMonth);
		}


		/// <summary>
		/// Determine the last date on which a person of this age
		/// could be born.
		/// </summary>
		public static int GetBirthDayCutOff(int Age)
		{
			DateTime dt = DateTime.Now;
			int today = CSUtilities.GetDate(dt);
			// Subtracting Age * 10000 lowers only the year digits, so the cut-off keeps today's
			// month and day.
			int subtrahend = (Age * 10000);

			return (today - subtrahend);
		}
		#endregion
		#region resources
		/// <summary>
		/// This function takes the resource name and the current
		/// object as a frame of reference to get the assembly that 
		/// the resource is in.  The function then returns the stream 
		/// for the resource
		/// </summary>
		/// <param name="f">Reference object for the assembly</param>
		/// <param name="IconName">Name of the resource you're searching for</param>
		public static Stream GetStream(object f, string IconName)
		{
			Assembly ThisAssembly = f.GetType().Module.Assembly;
			return ThisAssembly.GetManifestResourceStream(f.GetType(), IconName);
		}
		#endregion
		#region time calculations
		/// <summary>
		/// Take the start date and the multiplier and calculate a new expiration date
		/// starting from the old expiration date
		/// 
		/// This function is intended to be used when a member is renewing their current
		/// membership.
		/// </summary>
		/// <param name="OldExpiration">Reference object with the old date</param>
		/// <param name="PlanID">A valid (enabled) membership plan</param>
		public static int CalculateExpirationDate(DateTime OldExpiration, int PlanID)
		{
			string SQL;
			string Duration;

			// Rebuilt from year, month and day only, so the time of day is dropped before the
			// duration is added.
			DateTime Start = new DateTime(OldExpiration.Year,
				OldExpiration.Month, OldExpiration.Day);

			int Multiplier = 1;
            int Expiration = -1;
            int endDateOverride = 0;
			
			// Cleared before the lookup so a failed lookup leaves StartDate at 0 instead of the
			// previous plan's value.
			CSUtilities.m_PlanStartDate = 0;

			DataSet EndDate = null;

			try
			{
				SQL = "Select * from MembershipPlan WHERE PlanID = " + PlanID;
			
				EndDate = CSDatabase.GetDataSet("MembershipPlans", SQL);

				if (EndDate == null)
				{
					return -1;
				}

				if (EndDate.Tables[0].Rows.Count == 0)
				{
					EndDate.Dispose();
					return -1;
				}

                Duration = (string)EndDate.Tables[0].Rows[0]["Duration"];
				
				// The Multiplier column is read as a short for DBMS 1 and 3 and as an int
				// otherwise; the unboxing cast must match the column type or it throws.
				if (CSGlobals.DBMS == 1 || CSGlobals.DBMS == 3)
				{
                    Multiplier = (short)EndDate.Tables[0].Rows[0]["Multiplier"];
				}
				else
				{
					Multiplier = (int)EndDate.Tables[0].Rows[0]["Multiplier"];
				}

                endDateOverride = Convert.ToInt32(EndDate.Tables[0].Rows[0]["EndDate"]);

                CSUtilities.m_PlanEndDate = endDateOverride;
				
				CSUtilities.m_PlanStartDate = Convert.ToInt32(EndDate.Tables[0].Rows[0]["StartDate"]);

                // A nonzero EndDate on the plan is a fixed expiration that replaces the computed
                // one.
                if (endDateOverride == 0)
                {                   
				    Expiration = CalculateExpiration(Start, Duration, Multiplier);
                }
                else
                {
                    Expiration = endDateOverride;
                }

			}
			catch
			{
				// Any failure while reading the plan row gives -1, the same value as a missing
				// plan.
				Expiration = -1;
			}

			EndDate.Dispose();

			return Expiration;
		}

	

		/// <summary>
		/// This function has a starting date, a multiplier and a duration.  It result in
		/// an expiration date that is multiplier units from now, or multiplier units from
		/// the new membership plan start date (depends on which context it is called in)
		/// </summary>
		/// <param name="StartDate">Reference date</param>
		/// <param name="Duration">Duration (represents multiplier: (D)ay, (W)eek, (M)onth, or (Y)ear</param>
		/// <param name="Multiplier">How many Duration units?</param>
		public static int CalculateExpiration(DateTime StartDate, string Duration, int Multiplier)
		{

			// Duration codes are compared case-sensitively; anything other than D, W, M or Y,
			// empty included, means a lifetime expiration.
			if (Duration.CompareTo("D") == 0)
			{
				StartDate = StartDate.AddDays(Multiplier);
			}
			else if (Duration.CompareTo("W") == 0)
			{
				Multiplier = Multiplier * 7;
				StartDate = StartDate.AddDays(Multiplier);
			}
			else if (Duration.CompareTo("M") == 0)
			{
				// AddMonths and AddYears clamp to the last valid day, so a day-31 start moved into
				// a 30-day month lands on day 30.
				StartDate = StartDate.AddMonths(Multiplier);
			}
			else if (Duration.CompareTo("Y") == 0)
			{
				StartDate = StartDate.AddYears(Multiplier);
			}
            else
            {
                return CSConstants.LIFE_TIME_EXPIRATION;
            }

			return CSUtilities.GetDate(StartDate);
			
		}

		#endregion

		#region money

		/// <summary>
		/// Transform an integer like 100 into a money looking
		/// string like "1.00"
		/// </summary>
		public static string FormatNumberToMoney(int Money, bool IncludeDollarSign)
		{
			string Dollars = "0.00";
			string Cents = "00";
			string Hundreds = "00";
			int CentsAmount = 0;
		
			if (Money == 0)
			{
				if (IncludeDollarSign)
				{
					Dollars = String.Format("{0:c}", Convert.ToDouble(Dollars));
				}

				return Dollars;
			}

			bool TransformBack = false;
			// The sign is removed for the digit work and put back in front after any currency
			// formatting.
			if (Money < 0)
			{
				Money *= -1;
				TransformBack = true;
			}

			// Cents below ten get a leading zero, so 1205 gives ".05" and not ".5".
			CentsAmount = (Money % 100);

			if (CentsAmount == 0)
			{
				Cents = ".00";
			}
			else if (CentsAmount < 10)
			{
				Cents = ".0" + CentsAmount;
			}
			else
			{
				Cents = "." + (Money % 100);
			}

			Money = Money / 100;

			Hundreds = Money.ToString();

			if (Hundreds.Length > 3)
			{
				string HundredsHolder = "";

				if (Hundreds.Length <= 6) HundredsHolder =
											  Hundreds.Substring(0, Hundreds.Length - 3) + "," +
											  Hundreds.Substring(Hundreds.Length - 3, 3);
				else HundredsHolder =
						 Hundreds.Substring(0, Hundreds.Length - 6) + "," +
						 Hundreds.Substring(Hundreds.Length - 6, 3) + "," +
						 Hundreds.Substring(Hundreds.Length - 3, 3);

				Hundreds = HundredsHolder;
			}
			
			Dollars = Hundreds + Cents;
		
			if (IncludeDollarSign)
			{
				Dollars = String.Format("{0:c}", Convert.ToDouble(Dollars));
			}

			if (TransformBack)
			{
				Dollars = "-" + Dollars;
			}

			return Dollars;
		}

		/// <summary>
		/// Remove all the formatting so there are
		/// just digits.
		/// </summary>
		public static int RemoveFormatting(string StringIn)
		{
			int returnInt = 0;
			char tempChar = '0';
			StringBuilder temp;

			if (StringIn == null)
				return returnInt;

			temp = new StringBuilder(StringIn.Length);
			int len = StringIn.Length;
				
			for (int i = 0; i < len; i++)
			{
				tempChar = StringIn[i];

				if (tempChar >= '0' && tempChar <= '9')
				{
					temp.Append(tempChar);
				}
			}
			
			try
			{
				returnInt = Convert.ToInt32(temp.ToString());
			}
			catch
			{
			}

			return returnInt;
		}
		#endregion

		#region UI
		public static void SetComboBoxTo(string SetTo, ComboBox c)
		{
			int i;

			if (c.Items.Count == 0)
			{
				return;
			}

			// Null or empty input still runs the search below; without a matching item the first
			// item ends up selected.
			if (SetTo == null || SetTo.Length == 0)
			{
				c.SelectedIndex = -1;
			}

			int index = -1;
			for (i = 0; i < c.Items.Count; i++)
			{
				if (String.Compare(SetTo, c.Items[i].ToString()) == 0)
				{
					index = i;
					break;
				}
			}

			// An unmatched value selects the first item, not no selection.
			if (index == -1)
			{
				index = 0;
			}

			c.SelectedIndex = index;
		}
		#endregion


		/// <summary>
		/// This function gets the maximun card number that
		/// is in the table and adds 1.
		/// </summary>
		public static int GetNextAvailableCardNumber()
		{
			int nextAvailableNumber = 0;
			string highestNumber = GetHighestCardNumber();
			
			try
			{
				nextAvailableNumber = Convert.ToInt32(highestNumber);
			}
			catch
			{
                // A highest card number that does not fit in an int sets UsingCSLogic and returns
                // 0 instead of a number.
                string sql = "UPDATE NextAvailableNumber set UsingCSLogic = 1";
                CSDatabase.IssueNonQuery(sql);

                // Automatically switch the logic

				return 0;
			}

			// increment it by 1
			nextAvailableNumber += 1;

			return nextAvailableNumber;
		}

		/// <summary>
		/// This function gets the highest available
		/// card number
		/// </summary>
		public static string GetHighestCardNumber()
		{
			string highest = "0";

			// Only card numbers starting with 1 to 9 count; sorting by length and then text orders
			// digit strings numerically, so "1000" comes before "999".
			string sql = "Select CardNumber from Members WHERE deleted = 0 AND "+
						 "left(CardNumber,1) IN "+
						 "('1','2','3','4','5','6','7','8','9') "+
						 "order by len(CardNumber) DESC, CardNumber DESC";
			DataSet ds;
			try
			{
				ds = null;

				ds = CSDatabase.GetDataSet("highestNumber", sql);

				if (ds != null)
				{
					if (ds.Tables[0].Rows[0][0].ToString().Length > 0)
					{
						highest = ds.Tables[0].Rows[0][0].ToString();
					}
				}
			}
			catch (Exception sqlErr)
			{
				string error = sqlErr.Message;
				// Any error, including no rows at all, gives "1".
				highest = "1";
			}


			return highest;
		}



		public static string FormatCurrency(string StringIn)
		{
			string returnString;
			returnString =(string)StringIn;

			// A decimal point goes before the last two characters: "12345" gives "123.45", "5"
			// gives ".05" and an empty string gives "0.00".
			if (returnString.Length > 2)
			{
				returnString = StringIn.Substring(0,StringIn.Length - 2);
				returnString += ".";
				returnString += StringIn.Substring(StringIn.Length - 2, 2);
			}
			else
			{
				if (returnString.Length == 2)
				{
					returnString = ("." + StringIn);
				}
				else
				{
					if (returnString.Length == 1)
					{
						returnString = (".0" + StringIn);
					}
					else
					{
						returnString = "0.00";
					}
				}
			}
			return returnString;
		}


		/// <summary>
		/// Transform a number from 0 to 100000
		/// into a percent.
		/// </summary>
		public static string  FormatNumberToPercent(int percent, bool IncludePercentSign)
		{
			string Percents = "0.00";
			string Thousands = "00";
			int ThousandsAmount = 0;
		
			if (percent == 0)
			{
				if (IncludePercentSign)
				{
					Percents = "0.00 %";
				}

				return Percents;
			}

			ThousandsAmount = (percent % 1000);

			if (ThousandsAmount == 0)
			{
				Thousands = ".000";
			}
			else if (ThousandsAmount < 10)
			{
				Thousands = ".00" + ThousandsAmount.ToString();
			}
			else if (ThousandsAmount < 100)
			{
				Thousands = ".0" + ThousandsAmount.ToString();
			}
			else
			{
				Thousands = "." + ThousandsAmount.ToString();
			}

			Percents = (percent / 1000) + Thousands;

			if (IncludePercentSign)
			{
				Percents += " %";
			}

			return Percents;
		}
		/// <summary>
		/// Returns the right member to assign the change to.
		/// </summary>
		public static int GetResponsibleMemberID(int memberID)
		{
			int ResponsibleID = memberID;

			StringBuilder Version = new StringBuilder("Select * from MemberDetails WHERE MemberID = ", 100);
			Version.Append(memberID);

			DataSet ds = CSDatabase.GetDataSet("RM", Version.ToString());

			// transaction may point to a sold plan of another member
			// or may belong to the particular member themselves
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				// A missing row or a ResponsibleMemberID of zero or below leaves the member
				// responsible for itself.
				ResponsibleID = (int)ds.Tables[0].Rows[0]["ResponsibleMemberID"];
				if (ResponsibleID <= 0)
				{
					ResponsibleID = memberID;
				}
			}
			return ResponsibleID;
		}

		public static void PostGuestPasses(int memberID, int passes)
		{
			string sql = "SELECT * FROM GuestPassSettings";

			DataSet guestSettings = CSDatabase.GetDataSet("GPS", sql);
			
			if (guestSettings != null)
			{
				// Only the first GuestPassSettings row is used, and the expiration counts from the
				// current date.
				int expirationMult = (int)guestSettings.Tables[0].Rows[0]["Multiplier"];
				string expirationDur = guestSettings.Tables[0].Rows[0]["Duration"].ToString();

				// set new expiration
				DateTime now = DateTime.Now;
				
				int expiration = CSUtilities.CalculateExpiration(now, expirationDur, expirationMult);

				// add the guest passes to the member's account
				StringBuilder s = new StringBuilder("INSERT INTO GuestPasses",250);
				s.Append(" (MemberID,MembershipID,OrigQtyUnits,UnitsRemaining,ExpirationDate)");
				s.Append(" VALUES(");
				s.Append(memberID);
				// MembershipID is written as 0 and both quantities start at the number of passes
				// posted.
				s.Append(",0,");
				s.Append(passes);
				s.Append(",");
				s.Append(passes);
				s.Append(",");
				s.Append(expiration);
				s.Append(")");

				CSDatabase.IssueNonQuery(s.ToString());
			}
			return;
		}


		/// <param name="generalLedgerID"></param>
		public static string GetDescriptionOfTransaction(int generalLedgerID)
		{
			int tableLink = 0;
			int linkedTableID = 0;
			string returnString = "UNDEFINED";
			
			string sql = "Select * from GeneralLedger WHERE generalLedgerID = ";
				
			sql += generalLedgerID.ToString();

			DataSet ds = CSDatabase.GetDataSet("gl", sql);
				
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				tableLink = Convert.ToInt32(ds.Tables[0].Rows[0]["TableToLinkTo"]);
				linkedTableID = Convert.ToInt32(ds.Tables[0].Rows[0]["LinkedTableID"]);

				DataSet linkDataSet = null;
				int rowCount = 0;

				StringBuilder SQL = new StringBuilder(250,500);

				// Only plan and fee links are resolved, and only when exactly one row matches;
				// every other case returns "UNDEFINED".
				if (tableLink == CSConstants.MEMBERSHIPPLANS_TABLE_LINK_ID)
				{
					SQL.Append("Select * from MembershipPlan Where PlanID = ");
					SQL.Append(linkedTableID);
					linkDataSet = CSDatabase.GetDataSet("table", SQL.ToString());
					rowCount = linkDataSet.Tables[0].Rows.Count;

					if (rowCount == 1)
					{
						returnString = linkDataSet.Tables[0].Rows[0]["Name"].ToString();
					}
				}
				else if (tableLink == CSConstants.FEE_TABLE_LINKID)
				{
					SQL.Remove(0, SQL.Length);
					SQL.Append("Select * from Fees Where FeeID = ");
					SQL.Append(linkedTableID);
					linkDataSet = CSDatabase.GetDataSet("table", SQL.ToString());
					rowCount = linkDataSet.Tables[0].Rows.Count;

					if (rowCount == 1)
					{
						returnString = linkDataSet.Tables[0].Rows[0]["Description"].ToString();
					}

				}	
			}

			return returnString;
		}

		public static string fixDecimalsText(string text)
		{
			char tempChar;

			bool dotAdded = false;

			int numLength = 0;

			// Counts the characters after the first point; "5" becomes "5.00", "5." becomes
			// "5.00", "5.1" becomes "5.10", and two or more decimals are left as they are.
			for (int index = 0; index < text.Length; index++)
			{
				tempChar = text[index];
				if (tempChar == '.')
				{
					dotAdded = true;
				}
				else if (dotAdded)
				{
					numLength++;
				}
			}

			if (!dotAdded)
			{
				text += ".00";
			}
			else
			{
				if (numLength == 0)
				{
					text += "00";
				}
				else if (numLength == 1)
				{
					text += "0";
				}
			}

			return text;
		}

		/// <summary>
		/// Same padding as fixDecimalsText but to three decimals, matching FormatNumberToPercent.
		/// </summary>
		public static string fixPercentageText(string text)
		{
			char tempChar;

			bool dotAdded = false;

			int numLength = 0;

			for (int index = 0; index < text.Length; index++)
			{
				tempChar = text[index];
				if (tempChar == '.')
				{
					dotAdded = true;
				}
				else if (dotAdded)
				{
					numLength++;
				}
			}

			if (!dotAdded)
			{
				text += ".000";
			}
			else
			{
				if (numLength == 0)
				{
					text += "000";
				}
				else if (numLength == 1)
				{
					text += "00";
				}
				else if (numLength == 2)
				{
					text += "0";
				}
			}

			return text;
		}

		public static void BackupDatabase()
		{
			// Only station 1 makes backups.
			if (CSGlobals.StationID != 1)
			{
				return;
			}

			try
			{
				string fileName = CSGlobals.DatabaseDir;
				string newFileName = CSGlobals.InstallDir + "\\database\\backup";
				string extentionName = "\\elreria.mdb";
			
				int today = GetDate(DateTime.Now);
				// The copy is suffixed with the day of the month, e.g. day 7 gives "elreria.mdb7",
				// so each day's file is overwritten a month later.
				today = today % 100;
				extentionName += today.ToString();

				if (!Directory.Exists(newFileName))
				{
					DirectoryInfo direc = Directory.CreateDirectory(newFileName);
				}
				
				File.Copy(fileName, newFileName + extentionName, true);
			}
			catch (Exception ex)
			{
				// Failures are reported in a message box and never thrown to the caller.
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show("Ha ocurrido un error al intentar crear la copia de respaldo de la base de datos");
				}
				else
				{
					string message = "There was a problem trying to backup your database:\r\n";
					message += ex.Message;
					MessageBox.Show(message);
				}
			}
		}

		/// <summary>
		/// This function takes clear text and makes
		/// it look like 'encrypted'
		/// </summary>
		/// <param name="ccNumber"></param>
		public static string EncryptCreditCardNumber(string ccNumber)
		{
			string returnString = "";
			int count = 0;

			// Each digit is replaced by its CSConstants value and any other character is copied
			// unchanged.
			while (count < ccNumber.Length)
			{
				if (ccNumber[count] == '0') returnString +=CSConstants.CreditCardZero; 
				else if (ccNumber[count]== '1') returnString +=CSConstants.CreditCardOne; 
				else if (ccNumber[count]== '2') returnString +=CSConstants.CreditCardTwo; 
				else if (ccNumber[count]== '3') returnString +=CSConstants.CreditCardThree; 
				else if (ccNumber[count]== '4') returnString +=CSConstants.CreditCardFour; 
				else if (ccNumber[count]== '5') returnString +=CSConstants.CreditCardFive; 
				else if (ccNumber[count]== '6') returnString +=CSConstants.CreditCardSix; 
				else if (ccNumber[count]== '7') returnString +=CSConstants.CreditCardSeven; 
				else if (ccNumber[count]== '8') returnString +=CSConstants.CreditCardEight; 
				else if (ccNumber[count]== '9') returnString +=CSConstants.CreditCardNine;
				else returnString +=ccNumber[count]; 
				count++;
			}

			return returnString;
		}

		/// <summary>
		/// This function takes the 'encrypted' string that 
		/// was encrypted with 'EncrytCreditCardNumber()' and
		/// decrypts it so you can see what the CC number is
		/// </summary>
		public static string DecryptCreditCardNumber(string ccNumber)
		{
			string returnString = "";
			int count = 0;

			// Only the letters Q, L, Z, B, A, D, R, J, N and P are mapped back; every other
			// character is copied unchanged.
			while (count < ccNumber.Length)
			{
				if (ccNumber[count] == 'Q') returnString +=CSConstants.CreditCardQ; 
				else if (ccNumber[count]== 'L') returnString +=CSConstants.CreditCardL; 
				else if (ccNumber[count]== 'Z') returnString +=CSConstants.CreditCardZ; 
				else if (ccNumber[count]== 'B') returnString +=CSConstants.CreditCardB; 
				else if (ccNumber[count]== 'A') returnString +=CSConstants.CreditCardA; 
				else if (ccNumber[count]== 'D') returnString +=CSConstants.CreditCardD; 
				else if (ccNumber[count]== 'R') returnString +=CSConstants.CreditCardR; 
				else if (ccNumber[count]== 'J') returnString +=CSConstants.CreditCardJ; 
				else if (ccNumber[count]== 'N') returnString +=CSConstants.CreditCardN; 
				else if (ccNumber[count]== 'P') returnString +=CSConstants.CreditCardP;
				else returnString +=ccNumber[count]; 
				count++;
			}

			return returnString;
		}

		/// <summary>
		/// This function gets the name of the custom member card
		/// report for the plan, or null if the plan has none.
		/// </summary>
		public static string GetCustomCardReport(string planID)
		{
			string cardName = null;		

			long id;
			// Only a value that parses as a long reaches the query text; anything else returns
			// null.
			if (!long.TryParse(planID, out id))
			{
				return cardName;
			}

			string sql = "Select * from CustomMemberCard Where PlanID = ";

			sql += id;

			DataSet ds = CSDatabase.GetDataSet("custom card", sql);
				
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				cardName = ds.Tables[0].Rows[0]["MemberCardName"].ToString();
			}

			return cardName;
		}
		

		public static string GetMembersName(int memberID)
		{
			string name = "UNKNOWN";

			StringBuilder SQL = new StringBuilder();
			SQL.Append("Select LastName, FirstName FROM Members WHERE MemberID = ");
			SQL.Append(memberID);

			DataSet ds = CSDatabase.GetDataSet("members name", SQL.ToString());

			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				// The name is returned as first name then last name, and "UNKNOWN" when no member
				// row matches.
				name = ds.Tables[0].Rows[0]["FirstName"].ToString() + " " +
					ds.Tables[0].Rows[0]["LastName"].ToString();
			}
			return name;
		}


		public static string GetDescriptionOfTransaction (string transactionID)
		{
			long id;
			if (!long.TryParse(transactionID, out id))
			{
				return "UNKNOWN";
			}

			string sql = "Select Description from Transactions WHERE TransactionID = "+
						  id;

			DataSet ds = CSDatabase.GetDataSet("description", sql);

			// Returns the first column of the first matching row, or "UNKNOWN" when the id does
			// not parse or no row matches.
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				return ds.Tables[0].Rows[0][0].ToString();
			}

			return "UNKNOWN";
		}


		public static string GetPayemtMethod(string transactionID)
		{
			string returnString = "UNKNOWN";

			long id;
			if (!long.TryParse(transactionID, out id))
			{
				return returnString;
			}

			string sql = "Select * From TransactionPayments WHERE TransactionID = ";
			sql += id;
			// With several payments on one transaction, the one with the lowest PaymentMethodID
			// names the method.
			sql += " ORDER BY PaymentMethodID";

			DataSet ds = CSDatabase.GetDataSet("payment type", sql);

			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				switch ( (int)ds.Tables[0].Rows[0]["PaymentMethodID"])
				{
						// Cash
					case 1:
						returnString = "CASH";
						break;
						// Check
					case 2:
						returnString = "CHECK";
						break;
						// ACH
					case 10:
						returnString = "ACH";
						break;
						// Credit Card
					case 3:
						returnString = "CREDIT CARD";
						break;
						// Gift Cert
					case 5:
						returnString = "GIFT CERTIFICATE";
						break;
						// default
					default:
						returnString = "UNKNOWN";
						break;
				}
			}
			return returnString;
		}


		/// <summary>
		/// Retrieve the membership plan for any given membership id
		/// </summary>
		/// <param name="membershipID">MembershipID</param>
		public static string GetMembershipPlanFromMembershipID(string membershipID)
		{
			long id;
			if (!long.TryParse(membershipID, out id))
			{
				return "NONE FOUND";
			}

			string SQL	= "Select * from Memberships where MembershipID = "+
							id;

			DataSet ds = CSDatabase.GetDataSet("memberships", SQL);

			// "NONE FOUND" covers an unparsable id, a missing membership and a membership whose
			// plan row is missing.
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				string plan_id = ds.Tables[0].Rows[0]["PlanID"].ToString();

				SQL = "Select * from MembershipPlan where PlanID = "+plan_id;

				ds = CSDatabase.GetDataSet("plan name", SQL);

				if (ds != null && ds.Tables[0].Rows.Count > 0)
				{
					return ds.Tables[0].Rows[0]["Name"].ToString();
				}
				else
				{
					return "NONE FOUND";
				}
			}
			else
			{
				return "NONE FOUND";
			}
		}


		public static string GetMembershipPlan(string planID)
		{
			long id;
			if (!long.TryParse(planID, out id))
			{
				return "NONE FOUND";
			}

			string SQL	= "Select * from MembershipPlan where PlanID = "+
				id;

			DataSet ds = CSDatabase.GetDataSet("membership plan", SQL);

			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				return ds.Tables[0].Rows[0]["Name"].ToString();
			}
			else
			{
				return "NONE FOUND";
			}
			
		}
	
	}
}
