/*
 * Static helpers for forms and reports. They convert integer-encoded values to and from display
 * text: dates as yyyymmdd, times as hhmmss, money in cents and percentages in thousandths. They
 * also look up member, plan, transaction, tax and balance data through CSDatabase.GetDataSet with
 * SQL built by concatenation, and do small WinForms jobs such as selecting combo items, padding
 * text to a pixel width and opening exported files. Two calls leave shared static state:
 * CalculateExpirationDate stores the plan's start and end dates for StartDate and EndDate, and
 * CalculateTaxOnSale stores its result for TaxAmount, so those properties reflect the most recent
 * call.
 */
using ElreRia;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Text;


namespace ObdaVel
{
	public class CSUtilities
	{
		/// <summary>
		/// Sales type codes kept as numeric strings; GetSalesType maps them to labels, and
		/// GetSalesTax uses the literal 14, which matches SALES_TAX.
		/// </summary>
		public static string MEMBERHIP_SALE = "1";
		public static string INITIATION_FEE = "2";
        public static string GUEST_PASSES = "3";
        public static string INVENTORY_ITEM = "4";
        public static string SERVICES = "5";
        public static string CLASSES = "6";
        public static string CREDIT = "7";
        public static string REFUND = "8";
        public static string INVOICE_PAYMENT = "9";
        public static string DISCOUNT = "10";
        public static string RENEWAL_FEE = "11";
        public static string CANCELLED = "12";
        public static string FEE = "13";
        public static string SALES_TAX = "14";
        public static string RENTAL = "15";
        public static string REVERSE_PAYMENT = "16";
        public static string VOIDED_SALE = "17";
        public static string TAX_REFUND = "18";
		/// <summary>
		/// Written by CalculateExpirationDate (start and end, as yyyymmdd) and CalculateTaxOnSale
		/// (tax), then read back through the static properties, so concurrent callers share one
		/// value.
		/// </summary>
		private static int m_PlanStartDate = 0;
		private static int m_PlanEndDate = 0;
		private static int m_TaxAmount = 0;

        /// <summary>
        /// Holds the result of the last CalculateTaxOnSale call; it is 0 before any call, or when
        /// that call found no rate.
        /// </summary>
        public static int TaxAmount
        {
            get { return m_TaxAmount;}
        }

		/// <summary>
		/// The if statements are independent, but the codes are distinct, so at most one matches.
		/// The comparison is by string value, so "04" does not match "4". CANCELLED and VOIDED_SALE
		/// have no branch and yield "UNKNOWN".
		/// </summary>
		public static string GetSalesType(string salesTypeID){
			string salesType = "UNKNOWN";
			if(salesTypeID ==  INVENTORY_ITEM) { salesType = "INVENTORY";}
			if(salesTypeID == MEMBERHIP_SALE) { salesType =  "MEMBERSHIP";}
			if(salesTypeID == INITIATION_FEE) { salesType =  "Initiation Fee";}
			if(salesTypeID == GUEST_PASSES) { salesType = "GuestPasses";}
			if(salesTypeID == SERVICES) { salesType =  "Services";}
			if(salesTypeID == CLASSES) { salesType =  "CLASS";}
			if(salesTypeID == CREDIT) { salesType =  "CREDIT";}
			if(salesTypeID == REFUND) { salesType =  "REFUND";}
			if(salesTypeID == INVOICE_PAYMENT){ salesType = "Invoice Payment";}
			if(salesTypeID == DISCOUNT) { salesType =  "Discount";}
			if(salesTypeID == RENEWAL_FEE) { salesType =  "Renewal Fee";}
			if(salesTypeID == FEE) { salesType =  "FEE";}
			if(salesTypeID == RENTAL) { salesType =  "RENTAL";}
			if(salesTypeID == SALES_TAX){ salesType = "TAX";}
			if(salesTypeID == REVERSE_PAYMENT) { salesType =  "Reversed Payment";}
            if (salesTypeID == TAX_REFUND) { salesType = "TAX REFUND"; }
			return salesType;
		}

		/// <summary>
		/// Private constructor: every member is static, so no instance is ever needed.
		/// </summary>
		private CSUtilities()
		{
		}

		/// <summary>
		/// Unlike EndDate this can also be set from outside, overwriting what
		/// CalculateExpirationDate stored.
		/// </summary>
		public static int StartDate
		{
			get{ return m_PlanStartDate;}
			set{m_PlanStartDate = value;}
		}

		public static int EndDate
		{
			get{return m_PlanEndDate;}
		}


		/// <summary>
		/// Expects exactly eight characters laid out yyyymmdd; any other length gives the
		/// placeholder. Non-digit parts make Convert.ToInt32 throw, and an impossible month or day
		/// makes the DateTime constructor throw. The result is the current culture's short date
		/// pattern.
		/// </summary>
		public static string FormatDate(string InDate)
		{
			if(InDate.Length != 8) return "00/00/0000";
			string month = InDate.Substring(4,2);
			string day = InDate.Substring(6,2);
			string year = InDate.Substring(0,4);
			
			DateTime dt = new DateTime(Convert.ToInt32(year),Convert.ToInt32(month),Convert.ToInt32(day));
            return string.Format("{0:d}",dt);
		}


		/// <summary>
		/// Input is hhmmss with the hour possibly unpadded. For example "93005" gives hour 9,
		/// minutes "30", seconds "05" and "9:30:05 AM", and "143000" gives "2:30:00 PM". Shorter
		/// input is zero-padded to five characters, so "0" becomes "00000" and then "12:00:00 AM".
		/// </summary>
		public static string FormatTime(string InTime)
		{
			if(InTime.Length < 5) InTime = InTime.PadLeft(5, '0');
			int length = InTime.Length;
			string amOrpm;
			string seconds = InTime.Substring(length-2,2);
			string minutes = InTime.Substring(length-4,2);
			int hour = int.Parse(InTime.Substring(0,length-4));
			// Hour 0 is shown as 12 AM, hour 12 stays 12 PM, and hours 13 to 23 lose 12.
			if(hour  < 12)
			{
				amOrpm = "AM";
				if(hour == 0)
					hour = 12;
			}
			else
			{
				amOrpm = "PM";
				if(hour > 12)
					hour = hour - 12;
			}
				
			return  hour + ":" + minutes + ":" + seconds + " "+amOrpm;
		}

		/// <summary>
		/// Packs the time of day as hour*10000 + minute*100 + second, so 14:30:05 gives 143005; the
		/// initial 1 is returned only if the try block fails.
		/// </summary>
		public static int GetTime(DateTime InTime)
		{
			int time = 1;
			try 
			{
				int hour = InTime.Hour;
				int minutes = InTime.Minute;
				int seconds = InTime.Second;
				time = hour * 10000 + minutes * 100 +  seconds;
			}
			catch{}
			return time;
		}

		/// <summary>
		/// Packs a date as year*10000 + month*100 + day, the same yyyymmdd integer that
		/// MakeDateFromInt unpacks and that CalculateExpiration returns.
		/// </summary>
		public static int GetDate(DateTime InDate)
		{
			int month =InDate.Month;
			int day = InDate.Day;
			int year = InDate.Year;
			year *= 10000;
			month *= 100;
			return year + month + day;
		}

		/// <summary>
		/// Values of 18000000 or less, including 0, are treated as no date and give the current
		/// moment. So does any integer whose month or day is invalid, so callers cannot tell a bad
		/// value from today.
		/// </summary>
		public static DateTime MakeDateFromInt(int InDate)
		{
			if(InDate <=  18000000) return DateTime.Now;
			int tempDay = InDate;
			int year = InDate / 10000;
			tempDay = InDate % 10000;
			int month =  tempDay / 100;
			int day = tempDay % 100;
			DateTime dt;
			try
			{
				dt = new DateTime(year,month,day);
			}
			catch
			{
				dt = DateTime.Now;
			}
			return dt;
		}

        /// <summary>
        /// Like GetDate with the day part left at 0, so the result compares in order against other
        /// year-month values.
        /// </summary>
        public static int GetYearMonth(DateTime InDate)
        {
            int month = InDate.Month;
            int year = InDate.Year;
            year *= 10000;
            month *= 100;
            return year + month;
        }
        /// <summary>
        /// December rolls over: month 12 of year Y becomes (Y+1)*10000 + 100, which is January of
        /// the next year with day part 0.
        /// </summary>
        public static int GetNextYearMonth(DateTime InDate)
        {
            int month = InDate.Month;
            int year = InDate.Year;
            if ((++month) > 12)
            {
                year++;
                month = 1;
            }
            year *= 10000;
            month *= 100;
            return year + month;
        }

		/// <summary>
		/// Subtracting Age*10000 from today's yyyymmdd keeps the month and day and moves the year
		/// back Age years, giving a cutoff that stored birth dates in the same integer form can be
		/// compared against.
		/// </summary>
		public static int GetBirthDayCutOff(int Age)
		{
			DateTime dt = DateTime.Now;
			int today = GetDate(dt);
			int year = Age * 10000;
			return today - year;
		}
		
		/// <summary>
		/// The resource is looked up in the assembly of f's runtime type, with the name scoped by
		/// that type's namespace; the framework returns null when no such resource exists.
		/// </summary>
		public static System.IO.Stream GetStream(object f,string IconName)
		{
			Assembly a = f.GetType().Module.Assembly;
			return a.GetManifestResourceStream(f.GetType(),IconName);
		}

        /// <summary>
        /// Reads one MembershipPlan row. A nonzero EndDate on the plan is returned directly;
        /// otherwise the date is projected from OldExpiration by the plan's Duration and
        /// Multiplier. Returns -1 when the plan is missing or any read fails. The plan's start and
        /// end dates are left in the static fields for StartDate and EndDate.
        /// </summary>
        public  static int  CalculateExpirationDate(DateTime OldExpiration, int PlanID)
		{
			string CommandString;
			// Rebuilding from year, month and day drops the time of day before the date
			// arithmetic.
			DateTime StartDate = new DateTime(OldExpiration.Year,OldExpiration.Month,OldExpiration.Day);
			int Multiplier=1;
			int NewDate = -1;
			int EndDate= 0;
			m_PlanStartDate = 0;
			
			DataSet Plans = null;

			try
			{
                CommandString = "Select * from MembershipPlan WHERE PlanID = " + PlanID;
                Plans = CSDatabase.GetDataSet("MembershipPlans", CommandString);
				if(Plans == null)	return -1;
				if(Plans.Tables[0].Rows.Count == 0)
				{
					Plans.Dispose();
					return -1;
				}
				string Duration = (string)Plans.Tables[0].Rows[0]["Duration"];
                // Unboxing must name the exact stored type. For DBMS 1 and 3 the column arrives as
                // a short, and unboxing it as int would throw and send the method to the -1 path.
                if (CSGlobals.DBMS == 1 || CSGlobals.DBMS == 3)
                    Multiplier = (short)Plans.Tables[0].Rows[0]["Multiplier"];
                else
                    Multiplier = (int)Plans.Tables[0].Rows[0]["Multiplier"];
				EndDate = Convert.ToInt32(Plans.Tables[0].Rows[0]["EndDate"]);
				m_PlanEndDate = EndDate;
				m_PlanStartDate = Convert.ToInt32(Plans.Tables[0].Rows[0]["StartDate"]);
				// An EndDate of 0 means the plan has no fixed end, so the expiration is computed
				// from the old expiration date.
				if(EndDate ==0)
					NewDate = CalculateExpiration(StartDate,Duration,Multiplier);
				else NewDate = EndDate;
			}
			catch
			{
				NewDate = -1;
			}
			Plans.Dispose();
			return NewDate;
		}

		/// <summary>
		/// Duration codes: "D" adds Multiplier days, "W" adds Multiplier*7 days (2 gives 14), "M"
		/// adds months and "Y" adds years. Any other string, including lowercase letters, returns
		/// CSConstants.LIFE_TIME_EXPIRATION instead of a yyyymmdd date.
		/// </summary>
		public static int CalculateExpiration(DateTime StartDate, string Duration, int Multiplier)
		{
			if(Duration.CompareTo("D") == 0)   // Daily
			{
				StartDate = StartDate.AddDays(Multiplier);
			}
			else
			{
				if(Duration.CompareTo("W") == 0)   // Weekly
				{
					Multiplier *= 7;
					StartDate = StartDate.AddDays(Multiplier);
				}
				else 
				{
					if(Duration.CompareTo("M") == 0)   // Monthly
					{
						// AddMonths clamps to the end of the target month, so day 31 plus one
						// month into a 30-day month lands on day 30.
						StartDate = StartDate.AddMonths(Multiplier);
					}
					else
					{
						if(Duration.CompareTo("Y") == 0)   // Yearly
						{
							StartDate = StartDate.AddYears(Multiplier);
						}
						else
						{
							return CSConstants.LIFE_TIME_EXPIRATION;	//Life time membership
						}
					}
				}
			}
			return GetDate(StartDate);
		}

		/// <summary>
		/// Money is in cents. Trace -123456789: the sign is noted and removed, the cents 89 become
		/// ".89", and the whole part 1234567 has seven digits, so commas are inserted every three
		/// from the right, giving "1,234,567.89". The "-" is added at the end.
		/// </summary>
		public static string FormatNumberToMoney(int Money, bool IncludeDollarSign, bool includeCommas = true)
		{
			string theMoney = "0.00";
			string tempDecimal ="00";
			string temp = "00";
			int decimals = 0;
			if(Money == 0)
			{
				// Zero returns "0.00", or the culture's currency text for 0 when a symbol is
				// requested.
				if(IncludeDollarSign) theMoney = String.Format("{0:c}",Convert.ToDouble(theMoney));
				return theMoney;
			}
			bool isNeg = false;
			if(Money < 0) 
			{
				Money *= -1;
				isNeg = true;
			}
			decimals = Money % 100;
			// Single-digit cents need a leading zero: 5 becomes ".05".
			if(decimals == 0) tempDecimal = ".00";
			else if(decimals < 10) 			tempDecimal = ".0" +decimals;
			else tempDecimal =  "." + Money % 100;
			Money = Money / 100;
			temp = Money.ToString();
			// Four to six digits get a single comma by slicing ("12345" becomes "12,345"); longer
			// values insert one every three digits from the right.
			if(temp.Length  > 3 && includeCommas)
			{
				string newTemp = "";
				if(temp.Length >6)
				{
					newTemp = temp;
					for(int pos = temp.Length - 3; pos > 0; pos -= 3) newTemp = newTemp.Insert(pos, ",");
				}
				else newTemp = temp.Substring(0,temp.Length-3) + "," +temp.Substring(temp.Length-3,3);
				temp = newTemp;
			}
			theMoney = temp + tempDecimal;
			if(IncludeDollarSign) 
			{
				// With a currency symbol the comma text is parsed back to cents and reformatted
				// with "{0:c}", so grouping then comes from the culture's currency pattern rather
				// than includeCommas.
				int test = RemoveFormatting(theMoney);
				theMoney = String.Format("{0:c}",(Convert.ToDouble(test)/100.0));
			}
			if(isNeg)
			{
				// The sign goes before the formatted text, whatever the culture's own negative
				// currency pattern is.
				theMoney = "-" + theMoney;
			}
			return theMoney;		
		}

        /// <summary>
        /// Converts text containing money information to an integer representation.
        /// </summary>
        /// <param name="StringIn">The text (with possible formatting chars) to convert.</param>
		public static int RemoveFormatting(string StringIn)
		{
			// Keeps only the digits and reads them as cents, so "$1,234.50" becomes 123450. A
			// minus counts only as the first character. No digits at all, or a value too large for
			// int, is caught and returns 0.
			int retVal = 0;
			char theChr = '0';
			if(StringIn == null) return retVal;
			if(StringIn.Length  <= 0) return retVal;
			bool isNeg = false;
			if(StringIn[0] == '-') isNeg = true;
			StringBuilder tempString = new StringBuilder(StringIn.Length);
			
			int Length = StringIn.Length;
			for(int i=0;i<Length;++i)
			{
				theChr = StringIn[i];
				if(theChr >= '0' && theChr <= '9')
				{
					tempString.Append(theChr);
				}
			}
			try
			{
				retVal = Convert.ToInt32(tempString.ToString());
				if(isNeg) retVal *= -1;
			}
			catch{}
			return retVal;
		}

        /// <summary>
        /// Converts text containing phone information to a string representation.
        /// </summary>
        /// <param name="StringIn">The text (with possible formatting chars) to convert.</param>
        public static string RemoveNonDigits(string StringIn)
        {
            char theChr = '0';
            if (StringIn == null) return String.Empty;
            if (StringIn.Length <= 0) return String.Empty;

            // Same digit filter as RemoveFormatting but returns text, so leading zeros survive and
            // no sign is kept; null or empty gives an empty string.
            StringBuilder tempString = new StringBuilder(StringIn.Length);

            int Length = StringIn.Length;
            for (int i = 0; i < Length; ++i)
            {
                theChr = StringIn[i];
                if (theChr >= '0' && theChr <= '9')
                {
                    tempString.Append(theChr);
                }
            }

            return tempString.ToString();
        }

		/// <summary>
		/// Matches item text with a culture-sensitive, case-sensitive comparison. When nothing
		/// matches, including null SetTo, the first item is selected, which replaces the -1 set
		/// just above unless an item's text is empty.
		/// </summary>
		public static void SetComboBoxTo(string SetTo, ComboBox c)
		{
			if(c.Items.Count == 0) return;
			if(SetTo == null || SetTo.Length == 0) c.SelectedIndex = -1;
			int IndexFound = -1;
			for(int i=0;i<c.Items.Count;++i)
			{
				if(String.Compare(SetTo,c.Items[i].ToString()) == 0)
				{
					IndexFound = i;
					break;
				}
			}
			if(IndexFound == -1) IndexFound = 0;
			c.SelectedIndex = IndexFound;
		}

		/// <summary>
		/// Returns the highest numeric card number plus 1. If that text cannot be converted to int,
		/// for example because it exceeds the int range, the NextAvailableNumber flag UsingCSLogic
		/// is set to 1 and 0 is returned.
		/// </summary>
		public static int GetNextAvailableCardNumber()
		{
			int Number = 0;
			string Command = CSUtilities.GetHighestCardNumber();
			try 
			{
				Number = Convert.ToInt32(Command);
			}
			catch
			{
	
				string SetCommand = "UPDATE NextAvailableNumber set UsingCSLogic = 1";
				CSDatabase.IssueNonQuery(SetCommand);
				return 0;
			}
			Number++;
			return Number;
		}
		
		public static string GetHighestCardNumber()
		{
			string Command = "0";
            // Only card numbers starting 1 to 9 are considered. Sorting by length first makes
            // "100" outrank "99", which plain text ordering would not.
            string CommandString = "Select CardNumber from Members WHERE deleted = 0 AND left(CardNumber,1) IN ('1','2','3','4','5','6','7','8','9') order by len(CardNumber) DESC, CardNumber DESC";
            
            try 
			{
				DataSet data = null;
				data = CSDatabase.GetDataSet("highestNumber",CommandString);
				if(data != null)
				{
					// With no qualifying rows, Rows[0] throws and the catch returns "1", so the
					// next number becomes 2.
					if(data.Tables[0].Rows[0][0].ToString().Length > 0)
					{
						Command = data.Tables[0].Rows[0][0].ToString();
					}
				}
			}
			catch(Exception)
			{
				Command = "1";
			}
			return Command;
		}

		

        //This function inserts a decimal point before the last two digits of the amount.
        public static string FormatCurrency(string StringIn)
        {
            // Examples: "12345" gives "123.45", "45" gives ".45", "5" gives ".05", and an empty
            // string gives "0.00"; no digit check is made.
            string cur = StringIn;
            string retVal = StringIn;

            if (cur.Length > 2)
            {
                retVal = cur.Substring(0, cur.Length - 2);
                retVal += ".";
                retVal += cur.Substring(cur.Length - 2, 2);
            }
            else if(cur.Length == 2)
            {
                retVal = ".";
                retVal += cur;
            }
            else if(cur.Length == 1)
            {
                retVal = "." + "0";
                retVal += cur;
            }
            else
                retVal = "0.00";

            return retVal;
        }
		//This function change the percent to the string.
		public static string FormatNumberToPercent(int percent, bool IncludePercentSign)
		{
			// Percent is in thousandths. For non-negative input, 12345 gives "12.345" and 7 gives
			// "0.007". Zero is returned as "0.00", or "0.00 %", with two decimals rather than
			// three.
			string theMoney = "0.00";
			string tempDecimal ="00";
			int decimals = 0;
			if(percent == 0)
			{
				if(IncludePercentSign)  theMoney = "0.00 %";
				return theMoney;
			}
			decimals = percent % 1000;
			if(decimals == 0) tempDecimal = ".000";
			else if(decimals < 10) 			tempDecimal = ".00" +decimals;
			else if(decimals < 100) tempDecimal = ".0" + decimals;
			else tempDecimal =  "." + decimals;
			theMoney = (percent / 1000) +tempDecimal;
			if(IncludePercentSign) 
			{
				theMoney = theMoney + " %";
			}
			return theMoney;		
		}

		// This function retrieves the responsible member ID for a given member.
		public static int GetResponsibleMemberID(int memberID)
		{
			// A member with no details row, or a ResponsibleMemberID of 0 or less, is treated as
			// responsible for itself.
			int retVal = memberID;
			StringBuilder strBuilder = new StringBuilder("Select * from MemberDetails WHERE MemberID = ", 100);
			strBuilder.Append(memberID);
			DataSet details = CSDatabase.GetDataSet("RM", strBuilder.ToString());
			if(details != null && details.Tables[0].Rows.Count > 0)
			{
				retVal = (int)details.Tables[0].Rows[0]["ResponsibleMemberID"];
				if(retVal <= 0) retVal = memberID;
			}
			return retVal;
		}

		//This function formats a text string containt a single decimals point
		// to a string representation
		public static string fixDecimalsText(string text)
		{
			// Counts characters after the first point and pads to at least two: "5" becomes
			// "5.00", "5." becomes "5.00", "5.1" becomes "5.10", and "5.123" is unchanged.
			char tempChar;
			bool foundDecimal = false;
			int length = 0;
			for(int i=0;i<text.Length;++i)
			{
				tempChar = text[i];
				if(tempChar == '.') foundDecimal = true; 
				else 
				{
					if(foundDecimal == true) length++;
				}
			}
			if(!foundDecimal)
				text += ".00";
			else 
			{
				if(length == 0)
					text += "00";
				else
					if(length == 1)
					text += "0";
			}
			
			return text;
		}

		//This function formats a text string containt a 3 decimals point
		// to a string representation
		public static string fixPercentageText(string text)
		{
			// Same scan as fixDecimalsText but pads to three places: "5" becomes "5.000" and
			// "5.12" becomes "5.120".
			char tempChar;
			bool foundDecimal = false;
			int length = 0;
			for(int i=0;i<text.Length;++i)
			{
				tempChar = text[i];
				if(tempChar == '.') foundDecimal = true; 
				else 
				{
					if(foundDecimal == true) length++;
				}
			}
			if(!foundDecimal)
				text += ".000";
			else 
			{
				if(length == 0)
					text += "000";
				else
					if(length == 1)
					text += "00";
				else
					if(length == 2)
					text += "0";
			}
			
			return text;
		}

		//This function change the credit card number to the Encryption string.
		public static string EncryptCreditCardNumber(string ccNumber)
		{
			// Replaces each digit with the matching CSConstants character and copies every other
			// character unchanged.
			string retVal = "";
			for(int i=0;i<ccNumber.Length;++i)
			{
				if(ccNumber[i] == '0') retVal += CSConstants.CreditCardZero.ToString();
				else if(ccNumber[i] == '1') retVal += CSConstants.CreditCardOne.ToString();
				else if(ccNumber[i] == '2') retVal += CSConstants.CreditCardTwo.ToString();
				else if(ccNumber[i] == '3') retVal += CSConstants.CreditCardThree.ToString();
				else if(ccNumber[i] == '4') retVal += CSConstants.CreditCardFour.ToString();
				else if(ccNumber[i] == '5') retVal += CSConstants.CreditCardFive.ToString();
				else if(ccNumber[i] == '6') retVal += CSConstants.CreditCardSix.ToString();
				else if(ccNumber[i] == '7') retVal += CSConstants.CreditCardSeven.ToString();
				else if(ccNumber[i] == '8') retVal += CSConstants.CreditCardEight.ToString();
				else if(ccNumber[i] == '9') retVal += CSConstants.CreditCardNine.ToString();
				else retVal += ccNumber[i].ToString();
			}
			return retVal;
		}

		//This function change the Encryption string to the credit card number.
		public static string DecryptCreditCardNumber(string ccNumber)
		{
			// Maps the ten letters handled here through the CSConstants values and copies every
			// other character unchanged.
			string retVal ="";
			for(int i=0;i<ccNumber.Length;++i)
			{
				if(ccNumber[i] == 'Q')	retVal += CSConstants.CreditCardQ.ToString();
				else if(ccNumber[i] == 'L')	retVal += CSConstants.CreditCardL.ToString();
				else if(ccNumber[i] == 'Z')	retVal += CSConstants.CreditCardZ.ToString();
				else if(ccNumber[i] == 'B')	retVal += CSConstants.CreditCardB.ToString();
				else if(ccNumber[i] == 'A')	retVal += CSConstants.CreditCardA.ToString();
				else if(ccNumber[i] == 'D')	retVal += CSConstants.CreditCardD.ToString();
				else if(ccNumber[i] == 'R')	retVal += CSConstants.CreditCardR.ToString();
				else if(ccNumber[i] == 'J')	retVal += CSConstants.CreditCardJ.ToString();
				else if(ccNumber[i] == 'N')	retVal += CSConstants.CreditCardN.ToString();
				else if(ccNumber[i] == 'P')	retVal += CSConstants.CreditCardP.ToString();
				else retVal += ccNumber[i].ToString();
			}
			return retVal;
		}

		// This function retrieves the member name based on the member ID.
		public static string GetMembersName(int memberID)
		{
			// Returns "LastName, FirstName" from the first matching row, or "UNKNOWN" when the
			// query returns nothing.
			string retVal = "UNKNOWN";
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("Select LastName, FirstName FROM Members WHERE MemberID = ");
			strBuilder.Append(memberID);
			DataSet Members = CSDatabase.GetDataSet("members name",strBuilder.ToString());
			if(Members != null && (Members.Tables[0].Rows.Count > 0))
			{
				retVal =Members.Tables[0].Rows[0]["LastName"].ToString() + ", " + Members.Tables[0].Rows[0]["FirstName"].ToString();
			}
			return retVal;
		}

		// Returns the value as a plain number for use in a query, or NULL when it is not a number.
		private static string SqlNumber(string value)
		{
			// Only text that long.TryParse accepts passes, and it is rewritten in invariant form,
			// so " 42 " becomes "42". Null, empty or non-numeric input becomes NULL, and "= NULL"
			// matches no rows, so callers fall back to their not-found values.
			long number;
			if(long.TryParse(value, out number)) return number.ToString(CultureInfo.InvariantCulture);
			return "NULL";
		}

		// This function retrieves the transaction description based on transaction ID.
		public static string GetDescriptionOfTransaction(string transactionID)
		{
			// Returns the first column of the first row, or "UNKNOWN" when nothing matches.
			string CommandString = "Select Description from Transactions WHERE TransactionID = " + SqlNumber(transactionID);
			DataSet TransactionSet = CSDatabase.GetDataSet("description",CommandString);
			
			if(TransactionSet != null && (TransactionSet.Tables[0].Rows.Count > 0))
			{
				return TransactionSet.Tables[0].Rows[0][0].ToString();
			}
			else return "UNKNOWN";
		}

		// This function retrieves the items description based on the table ID.
		public static string  GetItemDescription(int tableLinkID, int tableID)
		{
			// The table link ID picks the table and column: plan Name, fee Description, inventory
			// item Description, or locker type Description followed by " # " and the locker
			// number. Any other link ID stays "UNDEFINED", and the plan and fee branches change it
			// only when exactly one row comes back.
			string retVal = "UNDEFINED";
			DataSet descriptionSet = null;
			int count = 0;
			StringBuilder strBuilder = new StringBuilder(250,500);
			if(tableLinkID == CSConstants.MEMBERSHIPPLANS_TABLE_LINK_ID)
			{
				strBuilder.Append("Select * from MembershipPlan Where PlanID = ");
				strBuilder.Append(tableID);
				descriptionSet = CSDatabase.GetDataSet("table",strBuilder.ToString());
				count= descriptionSet.Tables[0].Rows.Count;
				if(count == 1)
				{
					retVal = descriptionSet.Tables[0].Rows[0]["Name"].ToString();
				}
			}
			else if(tableLinkID == CSConstants.FEE_TABLE_LINKID)
			{
				strBuilder.Remove(0,strBuilder.Length);
				strBuilder.Append("Select * from Fees Where FeeID = ");
				strBuilder.Append(tableID);
				descriptionSet = CSDatabase.GetDataSet("table",strBuilder.ToString());
				count= descriptionSet.Tables[0].Rows.Count;
				if(count == 1)
				{
					retVal = descriptionSet.Tables[0].Rows[0]["Description"].ToString();
				}
			}
			else if(tableLinkID == CSConstants.INVENTORYITEMS_TABLE_LINK_ID)
			{
				strBuilder.Remove(0,strBuilder.Length);
				strBuilder.Append("Select * from InventoryItems WHERE ItemID = ");
				strBuilder.Append(tableID);

				descriptionSet = CSDatabase.GetDataSet("inventory desc",strBuilder.ToString());
				if(descriptionSet != null)
				{
					retVal = descriptionSet.Tables[0].Rows[0]["Description"].ToString();
				}
			}
			else if(tableLinkID == CSConstants.TABLE_LINKID_LOCKER_NUMBER)
			{
				strBuilder.Remove(0,strBuilder.Length);
				strBuilder.Append("Select LockerNumber.*, LockerType.* FROM LockerNumber INNER JOIN LockerType ON LockerNumber.LockerTypeID = LockerType.LockerTypeID where lockernumber.lockernumberID = ");
				strBuilder.Append(tableID);
                descriptionSet = CSDatabase.GetDataSet("table", strBuilder.ToString());

				if(descriptionSet != null && descriptionSet.Tables[0].Rows.Count > 0)
				{
					retVal = descriptionSet.Tables[0].Rows[0]["Description"].ToString();
					retVal += " # ";
					retVal += descriptionSet.Tables[0].Rows[0]["LockerNumber"].ToString();
				}
			}
			return retVal;
		}

		// This function retrieves the amount of sales tax that was changed based on the tranaction ID.
		public static int GetSalesTax (string transactionID)
		{
			// Adds up TotalAmount over every ledger row of the transaction whose sales type is 14,
			// the SALES_TAX code.
			int retVal = 0;
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("Select * From GeneralLedger Where TransactionID = ");
			strBuilder.Append(SqlNumber(transactionID));
			strBuilder.Append(" AND SalesTypeID = ");
			strBuilder.Append(14);
			DataSet Ledger = CSDatabase.GetDataSet("sales tax",strBuilder.ToString());
			if(Ledger != null && Ledger.Tables[0].Rows.Count > 0)
			{
				for(int i=0;i<Ledger.Tables[0].Rows.Count;++i)
				{
					retVal += (int)Ledger.Tables[0].Rows[i]["TotalAmount"];
				}
			}
			return retVal;
		}

		// This function retrieves the payment method for a given transaction.
		public static string GetPaymentMethod(string transactionID)
		{
			// Rows are ordered by method ID, so repeats of a method are adjacent and skipped;
			// methods 1, 1 and 3 give "CASH / CREDIT CARD". Unlisted IDs show as "UNKNOWN", and no
			// rows give an empty string.
			string retVal = "";
			string CommandString = "Select * From TransactionPayments WHERE TransactionID = ";
			CommandString += SqlNumber(transactionID);
			CommandString += " ORDER BY PaymentMethodID";
			int temp =0;
			DataSet TransPaymentSet = CSDatabase.GetDataSet("payment type",CommandString);
			if(TransPaymentSet != null && (TransPaymentSet.Tables[0].Rows.Count > 0))
			{
				for(int i=0;i<TransPaymentSet.Tables[0].Rows.Count;++i)
				{
					int paymentType = (int)TransPaymentSet.Tables[0].Rows[i]["PaymentMethodID"];
					if(temp == paymentType) continue;
					temp = paymentType;
					if(i > 0) retVal += " / ";
					switch(paymentType)
					{
						case 1: retVal += "CASH";
							break;
						case 2: retVal += "CHECK";
							break;
						case 10: retVal += "ACH";
							break;
						case 3: retVal += "CREDIT CARD";
							break;
						case 5: retVal += "GIFT CERTIFICATE";
							break;
						case 7: retVal += "DEBIT CARD";
							break;
						case 4: retVal += "ON ACCOUNT";
							break;
						case 11: retVal += "DISCOUNT";
							break;
						default: retVal += "UNKNOWN";
							break;
					}
				}
			}
			return retVal;
		}

		// This function retrieves the  membership plan name based on the membership ID.
		public static string GetMembershipPlanFromMembershipID(string membershipID)
		{
			// Two lookups: the membership row supplies PlanID, then the plan row supplies Name. A
			// miss at either step gives "NONE FOUND".
			string CommandString = "Select * from Memberships where MembershipID = " + SqlNumber(membershipID);
			DataSet Plans = CSDatabase.GetDataSet("memberships",CommandString);
			if(Plans != null && Plans.Tables[0].Rows.Count > 0)
			{
				string planID = Plans.Tables[0].Rows[0]["PlanID"].ToString();

				// get plan name
				CommandString = "Select * from MembershipPlan where PlanID = " + planID;
				Plans = CSDatabase.GetDataSet("plan name",CommandString);
				if(Plans != null && Plans.Tables[0].Rows.Count > 0)
				{
					return Plans.Tables[0].Rows[0]["Name"].ToString();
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

		// This function retrieves the  membership plan name based on the plan ID.
		public static string GetMembershipPlan(string planID)
		{
			string CommandString = "Select * from MembershipPlan where PlanID = " + SqlNumber(planID);
			DataSet Plans = CSDatabase.GetDataSet("membership plan",CommandString);
			if(Plans != null && Plans.Tables[0].Rows.Count > 0)
			{
				return Plans.Tables[0].Rows[0]["Name"].ToString();
			}
			else
			{
				return "NONE FOUND";
			}
		}

		// This function retrieves the membership expiration date based on the membership ID.
		public static int GetExpirationDateUsingMembershipID(string membershipID)
		{
			// Returns the yyyymmdd expiration, or 0 when the membership is missing or has a
			// DateCancelled greater than 0.
			string CommandString = "Select * from Memberships where MembershipID = " + SqlNumber(membershipID);
			DataSet Plans = CSDatabase.GetDataSet("memberships",CommandString);
			if(Plans != null && Plans.Tables[0].Rows.Count > 0)
			{
				if((int)Plans.Tables[0].Rows[0]["DateCancelled"] > 0) return 0; // membership has been cancelled
				return (int)Plans.Tables[0].Rows[0]["ExpirationDate"];
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// length is a target width in pixels, and spaces are appended until the measured width
		/// reaches it. When the character count alone exceeds length, the text is cut to length-1
		/// characters without measuring.
		/// </summary>
		public static string PadRight(string text, int length, System.Drawing.Font font)
		{
			System.Drawing.Size textSize;
			if(text.Length > length) text= text.Substring(0,length-1);
			else
			{
				textSize = System.Windows.Forms.TextRenderer.MeasureText(text,font);
				// Mono's MeasureText leaves trailing spaces out, so blank text never measures wider: the
				// text is measured with a marker after it, less the marker's own width.
				int marker = System.Windows.Forms.TextRenderer.MeasureText("||",font).Width - System.Windows.Forms.TextRenderer.MeasureText("|",font).Width;
				while(textSize.Width < length)
				{
					text = text + " ";
					textSize = System.Windows.Forms.TextRenderer.MeasureText(text + "|",font);
					textSize.Width -= marker;
				}
			}
			return text;
		}

		/// <summary>
		/// Mirror of PadRight that prepends spaces; it never shortens text that is already wide
		/// enough.
		/// </summary>
		public static string PadLeft(string text, int length, System.Drawing.Font font)
		{
			System.Drawing.Size textSize = System.Windows.Forms.TextRenderer.MeasureText(text,font);
			// Mono's MeasureText leaves trailing spaces out, so blank text never measures wider: the
			// text is measured with a marker after it, less the marker's own width.
			int marker = System.Windows.Forms.TextRenderer.MeasureText("||",font).Width - System.Windows.Forms.TextRenderer.MeasureText("|",font).Width;
			while(textSize.Width < length)
			{
				text = " " + text;
				textSize = System.Windows.Forms.TextRenderer.MeasureText(text + "|",font);
				textSize.Width -= marker;
			}
			return text;
		}

		// This function retrieves the amount owed on the account
		public static int GetCurrentAmountOwed(int memberID)
		{
			// Sums Total over all of the member's InvoiceDetails rows. A value that fails
			// conversion, such as a database null, resets the whole sum to 0 rather than skipping
			// that row.
			int retVal = 0;
			int temp = 0;
			int count = 0;
			try 
			{
				StringBuilder strBuilder = new StringBuilder("Select Total FROM InvoiceDetails WHERE MemberID = ", 124);
				strBuilder.Append(memberID);
				DataSet dues = CSDatabase.GetDataSet("invoiceDetails", strBuilder.ToString());
				if(dues != null)
				{
					count = dues.Tables[0].Rows.Count;
					try
					{
						for(int j = 0; j< count;++j)
						{
							temp = Convert.ToInt32(dues.Tables[0].Rows[j][0]);
							retVal += temp;
						}
					}
					catch(Exception)
					{
						retVal = 0;
					}
				}
			}
			catch (Exception)
			{
				retVal = 0;
			}
			return retVal;
		}

        //This function is used to calculate the tax based on the tax rate ID, if no tax rate id is provided then 0 is used.		
		public static int CalculateTaxOnSale(int amount, int taxRateID)
		{
			// Tax is (rate*amount + 50000) / 100000, with the 50000 rounding half up; rate 8250 on
			// amount 10000 gives 825.5, truncated to 825. A taxRateID of 0 or less, or an unknown
			// ID, yields 0. The result also goes to m_TaxAmount.
			StringBuilder  queryBuilder = new StringBuilder(150,350);
			m_TaxAmount = 0;
			if(taxRateID > 0)
			{
				queryBuilder.Remove(0,queryBuilder.Length);
				queryBuilder.Append("Select TaxRate FROM TaxRates WHERE TaxRateID = ");
				queryBuilder.Append(taxRateID);
				DataSet rates = CSDatabase.GetDataSet("taxRate",queryBuilder.ToString());
				if(rates != null  && rates.Tables[0].Rows.Count > 0)
				{

					long taxRate= (int)rates.Tables[0].Rows[0][0];
					double TaxAmt = taxRate * amount;
					TaxAmt += 50000;
					TaxAmt /=100000;
					try
					{
						m_TaxAmount =(int) TaxAmt;
					}
					catch
					{
						m_TaxAmount = (int)(taxRate * amount + 50000) / 100000;
					}
				}
			}
			return m_TaxAmount;
		}

		/// <summary>
		/// Applies the PhoneMask for CSGlobals.ClubID: each '#' takes the next digit, each '?'
		/// becomes a space, and other mask characters are copied. Mask "(###) ###-####" with
		/// "1234567890" gives "(123) 456-7890". Output stops when the digits run out, and digits
		/// beyond the mask are dropped.
		/// </summary>
		public static string FormatPhoneNumber(string phoneNumber)
		{
			string temp = string.Empty;
			string retVal = string.Empty;
			try 
			{
                DataSet settings = CSDatabase.GetDataSet("phone mask", "Select PhoneMask From Settings Where ClubID = " + CSGlobals.ClubID.ToString());
				if(settings != null && settings.Tables[0].Rows.Count > 0)
				{
					temp = settings.Tables[0].Rows[0][0].ToString();
                    phoneNumber = RemoveNonDigits(phoneNumber);
				}
				else
				{
					// Without a mask row the input is returned untouched, not reduced to digits.
					return phoneNumber;
				}
				
				int index = 0;
				for(int i=0;i<temp.Length;++i)
				{
					if(index >= phoneNumber.Length) break;
					if(i>= temp.Length)
					{
						if(phoneNumber.Length > i)
							retVal += phoneNumber.Substring(i);
						break;
					}

					if(temp[i].CompareTo('#') == 0) retVal += phoneNumber[index++].ToString();
					else if(temp[i].CompareTo('?') == 0)
					{
						retVal += " ";
					}
					else retVal += temp[i].ToString();
				}
			}
			catch(Exception)
			{
				// Any failure returns phoneNumber, which by then may already be reduced to digits.
				return phoneNumber;
			}
			
			return retVal;
		}
		
		// This purpose on this module is to provide miscellane functions that all reports can use.
		public static void InsertColoredRow(ListView list, System.Drawing.Color color)
		{
			// Adds a row with one empty string per column and the given background color.
			int columns = list.Columns.Count;
			string[] rowText = new string[list.Columns.Count];
			for(int i=0; i<columns;++i)
			{
				 rowText[i] = "";
			}

			ListViewItem item = new ListViewItem(rowText); 
			item.BackColor = color;

			list.Items.Add(item); 
		
		}

		// Opens a document, an exported file or a web address in the program the desktop associates with it.
		// Under Mono, Process.Start runs the file itself, so it is handed to the desktop's opener, xdg-open.
		// ElreRia's helper does it: ObdaVel's callers keep their own utilities class.
		public static void OpenWithDesktop(string fileOrAddress)
		{
			ElreRia.CSUtilities.OpenWithDesktop(fileOrAddress);
		}

		/// <summary>
		/// Asks whether to open the exported file and, on Yes, opens it with OpenWithDesktop; any
		/// exception is shown in a message box rather than rethrown.
		/// </summary>
		public static void ExportComplete(string fileName)
		{
			try 
			{
				if(MessageBox.Show("Report has been exported\nWould you like to open the file now","Open File",MessageBoxButtons.YesNo) == DialogResult.Yes)
					OpenWithDesktop(fileName);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

	}	
}
