/*
 * Static helpers that run SQL text against one of three ADO.NET providers (SqlClient, ODBC or
 * OleDb) and convert dates, times, money and percentages between packed integers and display
 * strings. The write-only DBMS code picks the provider, and the database properties must be set
 * before the first query, because MakeConnection builds its connection string from them. The
 * connection for the chosen provider is opened lazily by GetDataSet or IssueNonQuery on first use
 * and kept in a static field until CloseDB releases it. Lookup helpers such as GetMembersName and
 * GetHighestCardNumber build their SQL text and read the first row that GetDataSet returns.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;
using System.Data.Odbc;

namespace QueryDB
{
	/// <summary>
	/// This collection of static functions assume that a DSN Name has been created
	/// named ElreRia.
	/// </summary>
	public class CSUtilities
	{
		/// <summary>
		/// Default server for the SqlClient connection string, a local named SQL Server Express
		/// instance; only the DatabaseServer setter changes it.
		/// </summary>
		private static string _DatabaseServer = @".\SQLEXPRESS";

		/// <summary>
		/// Provider codes compared against _DBMS; MSACCESS, MySQL and MSSQL all go through ODBC,
		/// while MSSQL_SQL_CONNECTION uses SqlClient and MSACCESS_OLE_DB uses OleDb.
		/// </summary>
		private const int MSACCESS = 1;
		private const int MySQL = 2;
		private const int MSSQL = 3;
		private const int MSSQL_SQL_CONNECTION = 4;
		private const int MSACCESS_OLE_DB = 5;

        /// <summary>
        /// Each provider has its own connection, adapter and command fields, shared by every static
        /// method; a null connection means "not yet opened or failed", and callers test for that.
        /// </summary>
        private static System.Data.SqlClient.SqlConnection _SQLConnection = null;
        private static System.Data.SqlClient.SqlDataAdapter _SQLDataAdapter = null;
        private static System.Data.SqlClient.SqlCommand _SQLCommand = null;

        private static System.Data.OleDb.OleDbConnection _OleDbConnection = null;
        private static System.Data.OleDb.OleDbDataAdapter _OleDbDataAdapter = null;
        private static System.Data.OleDb.OleDbCommand _OleDbCommand = null;

		private static System.Data.Odbc.OdbcConnection m_ODBCConnection=null;
		private static System.Data.Odbc.OdbcDataAdapter m_ODBCAdapt = null;
		private static System.Data.Odbc.OdbcCommand m_SQLStatement = null;

		private static string _DatabaseUserName;
		private static string _DatabasePassword;
		private static string _DatabaseName;
		private static int _DBMS;

		/// <summary>
		/// Plan date in the packed YYYYMMDD integer form that GetDate produces.
		/// </summary>
		private static int m_PlanStartDate=0;
		private static int m_PlanEndDate=0;

		public static string  DatabaseUserName
		{
			get {return _DatabaseUserName;}
			set {_DatabaseUserName = value;}
		}
		public static string DatabasePassword
		{
			get{return _DatabasePassword;}
			set{_DatabasePassword = value;}
		}
		public static string DatabaseName
		{
			get{ return _DatabaseName; }
			set{ _DatabaseName = value; }
		}
		public static string DatabaseServer
		{
			set{_DatabaseServer = value;}
		}
		/// <summary>
		/// Has no getter; it must be assigned one of the provider codes before any query, since the
		/// zero default matches none of the codes in GetDataSet.
		/// </summary>
		public static int DBMS
		{
			set{_DBMS = value;}
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		private CSUtilities()
		{
			
		}

		/// <summary>
		/// Accessor to get the Plan start Date
		/// </summary>
		public static int StartDate
		{
			get{return m_PlanStartDate;}
			set{m_PlanStartDate = value;}
		}
		public static int EndDate
		{
			get{return m_PlanEndDate;}
		}

		/// <summary>
		/// Makes the connection to the database and keeps it open
		/// </summary>
		private static void MakeConnection()
		{
			// Errors are not thrown to the caller: on failure a message box is shown and all three
			// connection fields are reset to null, which GetDataSet and IssueNonQuery read as "no
			// connection".
			try
			{
				string connectString;

                // Builds a SqlClient string with SQL Server authentication, for example
                // "Server=.\SQLEXPRESS;Database=X;User ID=u;Password=p".
                if (_DBMS == MSSQL_SQL_CONNECTION)
                {
                    connectString = "Server=";
                    connectString += _DatabaseServer;
                    connectString += ";Database=";
                    connectString += _DatabaseName;
                    connectString += ";User ID=";
                    connectString += _DatabaseUserName;
                    connectString += ";Password=";
                    connectString += _DatabasePassword;

                    _SQLConnection = new System.Data.SqlClient.SqlConnection(connectString);
                    _SQLConnection.Open();
                }
                else if (_DBMS == MSACCESS)
				{
					// The ODBC branches rely on a named data source configured on the machine;
					// only the user name and password are supplied here.
					connectString = "DSN=ElreRia;UID=" + _DatabaseUserName + ";PWD=" + _DatabasePassword;
					
					m_ODBCConnection = new System.Data.Odbc.OdbcConnection(connectString.ToString());
					m_ODBCConnection.Open();
					// The ODBC adapter is created once and reused for later fills; CloseDB
					// disposes it and sets it back to null.
					if(m_ODBCAdapt == null)
					{
						m_ODBCAdapt = new System.Data.Odbc.OdbcDataAdapter();
					}
				}
				else if (_DBMS == MSACCESS_OLE_DB) 
				{
					// Here DatabaseName holds the path of the Jet database file, and the password
					// is the database password, not a user login.
					connectString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source="; 
					connectString += _DatabaseName;
					connectString += ";Jet OLEDB:Database Password=";
					connectString += _DatabasePassword;
					connectString += ";";
  
					_OleDbConnection = new System.Data.OleDb.OleDbConnection(connectString);
					_OleDbConnection.Open();
				}
				else
				{
					// MySQL, MSSQL and any unrecognized code all reach this branch and use the
					// second named ODBC data source.
					connectString = "DSN=ElreRia_SQL;UID=" + _DatabaseUserName + ";PWD=" + _DatabasePassword;
					
					m_ODBCConnection = new System.Data.Odbc.OdbcConnection(connectString.ToString());
					m_ODBCConnection.Open();
					if(m_ODBCAdapt == null)
					{
						m_ODBCAdapt = new System.Data.Odbc.OdbcDataAdapter();
					}
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				m_ODBCConnection = null;
				_SQLConnection = null;
				_OleDbConnection = null;
			}
		}

		/// <summary>
		/// Method to return the RecordSet for a given query
		/// </summary>
		/// <param name="SQLQuery"></param>
		/// <returns></returns>
		public static DataSet GetDataSet(string DataSetName, string SQLQuery)
		{
			// The static command fields are cleared first so the finally block disposes only a
			// command created by this call.
			System.Data.Odbc.OdbcCommand cmd1 = null;
            _SQLCommand = null;
            _OleDbCommand = null;

			// Create the dataSet
			DataSet ds;

            // Each branch opens the connection on first use; if MakeConnection fails, the user is
            // told and null is returned before any DataSet is built.
            if (_DBMS == MSSQL_SQL_CONNECTION)
            {
                if (_SQLConnection == null)
                {
                    MakeConnection();
                    if (_SQLConnection == null)
                    {
                        MessageBox.Show("A connection to the Database could not be established");
                        return null;
                    }
                }
                _SQLCommand = new System.Data.SqlClient.SqlCommand();
            }
            else if (_DBMS == MSACCESS || _DBMS == MSSQL || _DBMS == MySQL)
			{
				if(m_ODBCConnection == null)
				{
					MakeConnection();
					if(m_ODBCConnection == null)
					{
						MessageBox.Show("A connection to the Database could not be established");
						return null;
					}
				}
				cmd1 = new System.Data.Odbc.OdbcCommand();
			}
			else if (_DBMS == MSACCESS_OLE_DB)
			{
                if (_OleDbConnection == null)
                {
                    MakeConnection();
                    if (_OleDbConnection == null)
                    {
                        MessageBox.Show("A connection to the Database could not be established");
                        return null;
                    }
                }
                _OleDbCommand = new System.Data.OleDb.OleDbCommand();
			}
			// If _DBMS matches none of the codes, no query runs and an empty DataSet is returned.
			ds = null;

			try 
			{		
				// A null name gives the default DataSet name; otherwise the name is used for the
				// DataSet and in the error message.
				if(DataSetName==null)
				{
					ds = new DataSet();
				}
				else
				{
					ds = new DataSet(DataSetName);
				}
                if (_DBMS == MSSQL_SQL_CONNECTION)
                {
                    _SQLCommand.CommandText = SQLQuery;
                    _SQLCommand.Connection = _SQLConnection;

                    _SQLDataAdapter = new System.Data.SqlClient.SqlDataAdapter();
                    _SQLDataAdapter.SelectCommand = _SQLCommand;
                    _SQLDataAdapter.Fill(ds);
                }
                else if (_DBMS == MSACCESS || _DBMS == MSSQL || _DBMS == MySQL)
				{
						cmd1.CommandText = SQLQuery;
						cmd1.Connection = m_ODBCConnection;

						// A cached ODBC connection may have been closed since it was made, so it
						// is reopened before the fill.
						if(m_ODBCConnection.State == ConnectionState.Closed)
						{
							cmd1.Connection.Open();
						}
						m_ODBCAdapt.SelectCommand = cmd1;
						m_ODBCAdapt.Fill(ds);
				}
				else if (_DBMS == MSACCESS_OLE_DB)
				{
						_OleDbCommand.CommandText = SQLQuery;
						_OleDbCommand.Connection = _OleDbConnection;

						_OleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter();
						_OleDbDataAdapter.SelectCommand = _OleDbCommand;
						_OleDbDataAdapter.Fill(ds);
				}
			}
			catch(Exception e) 
			{
				// Passing the name "test" suppresses the error box, so a probe query can fail
				// silently; callers still see the failure as a null return.
				if (DataSetName == null || DataSetName.CompareTo("test")!=0)
				{
					string sMessage = "Error running query "; 
					sMessage += DataSetName;
					sMessage += "\n";
					sMessage += e.Message;
                    MessageBox.Show(sMessage);
				}

				// Any failure during the fill returns null, so callers must check for null before
				// reading Tables[0].
				ds = null;
			}
			finally 
			{
				// Commands are disposed after each fill, but the connection stays open for the
				// next call.
				if(cmd1!=null) cmd1.Dispose();
				if(_SQLCommand!=null) _SQLCommand.Dispose();
				if(_OleDbCommand!=null) _OleDbCommand.Dispose();
			}
			
			return ds;
		}

		/// <summary>
		/// This method returns the Date in the format YYYYMMDD
		/// </summary>
		/// <param name="InDate"></param>
		/// <returns></returns>
		public static int GetDate(DateTime InDate)
		{
			// Packs the date as year*10000 + month*100 + day; 12 Sep 2000 gives 20000000 + 900 +
			// 12 = 20000912.
			int Value = InDate.Month;
			int Day = InDate.Day;
			int Year = InDate.Year;
			
			Year *= 10000;
			Value *= 100;

			return Year + Value + Day;
		}

		/// <summary>
		/// This method returns the Time in the format HHMMSS
		/// </summary>
		/// <param name="InTime"></param>
		/// <returns></returns>
		public static int GetTime(DateTime InTime)
		{

			int Value = 1;
			
			try
			{
				int Hour = InTime.Hour;
				int Minute = InTime.Minute;
				int Second = InTime.Second;

				// Packs the time the same way; 13:05:09 gives 130000 + 500 + 9 = 130509.
				Value = Hour * 10000 + Minute * 100 + Second;
			}
			catch 
			{

			}

			return Value;
		}

        public static Int32 IssueNonQuery(String NonQuery)
        {
            // Returns the number of rows affected, or -1 when no connection can be made or the
            // statement throws; with an unrecognized DBMS code it returns 0.
            Int32 rc = 0;
            
            try
            {
                if (_DBMS == MSSQL_SQL_CONNECTION)
                {
                    if (_SQLConnection == null)
                    {
                        MakeConnection();
                        if (_SQLConnection == null)
                            return -1;
                    }
                    _SQLCommand = new System.Data.SqlClient.SqlCommand(NonQuery);
                    _SQLCommand.Connection = _SQLConnection;

                    rc = _SQLCommand.ExecuteNonQuery();
                }
                else if (_DBMS == MSACCESS || _DBMS == MSSQL || _DBMS == MySQL)
				{
								// The ODBC path reopens a closed connection and reuses one command
								// object across calls, only changing its text.
								if(m_ODBCConnection == null)
								{
									MakeConnection();
									if(m_ODBCConnection == null)
									{
										return -1;
									}
								}
								if(m_ODBCConnection.State == ConnectionState.Closed)
								{
									m_ODBCConnection.Open();
								}
					
								if(m_SQLStatement == null)
								{
									m_SQLStatement = m_ODBCConnection.CreateCommand();
								}
								m_SQLStatement.CommandText = NonQuery;
								rc = m_SQLStatement.ExecuteNonQuery();
				}
                else if (_DBMS == MSACCESS_OLE_DB)
                {
                                if (_OleDbConnection == null)
                                {
                                    MakeConnection();
                                    if (_OleDbConnection == null)
                                        return -1;
                                }
                                // The SqlClient and OleDb paths create a new command per call and
                                // store it in the shared static field.
                                _OleDbCommand = new System.Data.OleDb.OleDbCommand(NonQuery);
                                _OleDbCommand.Connection = _OleDbConnection;

                                rc = _OleDbCommand.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // Errors are reported with a message box and turned into the -1 return value
                // rather than thrown.
                MessageBox.Show(e.Message);
                rc = -1;
            }             
            finally
            {
            }

			return rc;
        }

        public static long AddMinutesToTime(long timeIn, Int64 minutesIn)
        {
            // Splits a six-digit packed value into its leading part (timeIn / 10000), middle two
            // digits and last two digits.
            Int64 minute = timeIn / 10000;
            Int64 hour = (timeIn / 100)%100;
            Int64 second = timeIn % 100;

            // The minutes are added to the middle two digits, and every 60 is carried into the
            // leading part; for 123045 plus 40 this gives 12, 70, 45, then 13, 10, 45, returning
            // 131045.
            hour += minutesIn;
            while (hour >= 60)
            {
                minute++;
                hour -= 60;
            }

            Int64 ret = (minute * 10000) + (hour * 100) + second;
           
            return ret;
      
        }

		/// <summary>
		/// This method formats a number into a money string with two decimal
		/// places.
		/// </summary>
		/// <param name="Money"></param>
		/// <param name="IncludeDollarSign"></param>
		/// <returns></returns>
		public static string FormatNumberToMoney(Int32 Money, bool IncludeDollarSign)
		{
			string dollars="0.00";
			string cents="00";
			string InDollars = "00";
			int value = 0;
			bool neg;

			// Money is in cents; zero returns "0.00", or that amount formatted with the current
			// culture's currency format.
			if(Money==0)
			{
				if(IncludeDollarSign)
				{
					dollars = String.Format("{0:c}",Decimal.Parse(dollars, System.Globalization.CultureInfo.InvariantCulture));
				}
				return dollars;
			}

			neg=false;
			// The sign is removed first and a minus is prefixed at the end, so the modulo and
			// division below work on a positive amount.
			if(Money <0)
			{
				Money *= -1;
				neg = true;
			}

			// The last two digits become the cents with a leading zero kept; 1205 gives 5, so
			// cents is ".05".
			value = Money%100;

			if(value == 0)
			{
				cents = ".00";
			}
			else if(value <10)
			{
				cents = ".0" + value;
			}
			else
			{
				cents = "." + (Money%100) ;
			}

			// The remaining whole dollars are joined to the cents; 1205 becomes "12" + ".05" =
			// "12.05".
			Money /= 100;
			InDollars = Money.ToString();

			dollars = InDollars +  cents;
			
			if(IncludeDollarSign)
			{
				// The invariant-culture parse reads the "." decimal point reliably, and the {0:c}
				// format then applies the current culture's currency symbol and separators.
				dollars = String.Format("{0:c}",Decimal.Parse(dollars, System.Globalization.CultureInfo.InvariantCulture));
			}

			// A negative amount gets a plain "-" in front of the formatted text; -12345 with the
			// sign gives "-" followed by the currency form of 123.45.
			if(neg)
			{
				dollars = "-" + dollars;
			}
			return dollars;
		}

		/// <summary>
		/// This method converts the string to an integer taking out formatting
		/// characters. Only digit charaters are kept, all others are skipped.
		/// </summary>
		/// <returns></returns>
		public static long RemoveFormatting(string StringIn)
		{
			long value=0;
			char ch='0';

			int i;
			int count;
			

			// A null input returns 0.
			if(StringIn==null)
				return value;

			System.Text.StringBuilder m_Builder = new System.Text.StringBuilder(StringIn.Length);
			count = StringIn.Length;
			// Keeps only ASCII digits, so "$1,234.50" becomes "123450" and converts to 123450.
			for(i=0;i<count;i++)
			{
				ch = StringIn[i];
				if(ch>='0' && ch<='9')
				{
					m_Builder.Append(ch);
				}
			}
			try
			{
				// No digits at all (an empty string) or a value too large for Int64 makes the
				// conversion throw, and the method then returns 0.
				value = Convert.ToInt64(m_Builder.ToString());
			}
			catch
			{
				// Do nothng
			}
			return value;

		}

		/// <summary>
		/// Method to close the odbc database connection
		/// </summary>
		public static void CloseDB()
		{
			// Disposes the ODBC command, adapter and connection and the SqlClient connection,
			// setting each to null so the next query opens a new connection through
			// MakeConnection.
			if(m_SQLStatement!=null)
			{
				m_SQLStatement.Dispose();
				m_SQLStatement = null;
			}
			if(m_ODBCAdapt!=null)
			{
				m_ODBCAdapt.Dispose();
				m_ODBCAdapt=null;
			}

			if(m_ODBCConnection!=null)
			{
				m_ODBCConnection.Close();
				m_ODBCConnection.Dispose();
				m_ODBCConnection=null;
			}

			if(_SQLConnection!=null)
			{
                _SQLConnection.Close();
                _SQLConnection.Dispose();
                _SQLConnection = null;
			}

		}

		/// <summary>
		/// This utility method assumes that a combo box has already been created 
		/// with all the appropriate options. Then it sets the selected item to a given
		/// string
		/// </summary>
		/// <param name="SetTo"></param>
		/// <param name="c"></param>
		public static void SetComboBoxTo(string SetTo, ComboBox c)
		{
			int x;
			int index;

			// An empty combo box is left unchanged.
			if(c.Items.Count==0)
			{ 
			}
			else
			{
				// A null or empty target clears the selection.
				if((SetTo == null) || (SetTo.Length==0))
				{
					c.SelectedIndex = -1;
					return;
				}
				index = -1;
				// Matches the item text with String.Compare, which is case-sensitive; the first
				// match wins.
				for(x=0;x<c.Items.Count;x++)
				{
					if(String.Compare(SetTo,c.Items[x].ToString())==0)
					{
						index = x;
						break;
					}
				}
				// When nothing matches, the first item is selected rather than leaving the
				// selection empty.
				if(index == -1)
				{
					index = 0;
				}
				c.SelectedIndex = index ;
			}
		}

		/// <summary>
		/// This method gets the next available card number
		/// </summary>
		/// <returns></returns>
		public static int GetNextAvailableCardNumber()
		{
			int cardnum;
			string Next;

			cardnum = 0;

			// The highest card number is text; it is parsed and incremented, so "1042" gives 1043.
			Next = GetHighestCardNumber();
			
			try
			{
				// If the text cannot be parsed as an Int32, for example when it is too long, the
				// method returns 0 instead of a number.
				cardnum = Convert.ToInt32(Next);

			}
			catch
			{
				return 0;
			}
			
			cardnum++;

			return cardnum ;
		}
		public static string GetHighestCardNumber()
		{
        	System.Data.DataSet tmpSet;
			
			string Next="0";
			
			// Selects non-deleted cards that start with 1 to 9 and end with a digit; sorting by
			// length and then by text puts the numerically largest equal-length number first, so
			// "1000" ranks above "999".
			string stmt = "Select CardNumber from Members WHERE deleted = 0 AND left(CardNumber,1) " +
				"IN ('1','2','3','4','5','6','7','8','9') AND " +
				"right(CardNumber,1) IN ('1','2','3','4','5','6','7','8','9','0') " +
				"order by len(CardNumber) DESC, CardNumber DESC";

			try
			{
				tmpSet = null;
				tmpSet = CSUtilities.GetDataSet("highestNumber",stmt);
				if(tmpSet!=null)
				{
					// Only the first row is read; an empty first value keeps "0", so the next card
					// number becomes 1.
					if(tmpSet.Tables[0].Rows[0][0].ToString().Length>0)
					{
						Next = tmpSet.Tables[0].Rows[0][0].ToString();
					}
				}
			}
			catch(Exception e)
			{
				// If the query returns no rows, indexing Rows[0] throws and Next is set to "1",
				// which makes the next card number 2; a null DataSet instead keeps "0".
				String error = e.Message;
				Next = "1";
			}

			return Next;

		}


		/// <summary>
		/// This utility method converts an 8 digit YYYYMMDD string
		/// into a short date string
		/// </summary>
		/// <param name="InDate"></param>
		/// <returns></returns>
		public static string FormatDate(string InDate)
		{
			// Input of any length other than 8 returns a fixed placeholder.
			if(InDate.Length!=8)
			{
				return "00/00/0000";
			}

			
			// Positions follow YYYYMMDD: year at 0, month at 4, day at 6; "20000912" gives year
			// 2000, month 9, day 12.
			string month = InDate.Substring(4,2);
			string day = InDate.Substring(6,2);
			string year = InDate.Substring(0,4);

			DateTime date = new DateTime(Convert.ToInt32(year),Convert.ToInt32(month),
				Convert.ToInt32(day) );

			// {0:d} uses the current culture's short date pattern.
			return String.Format("{0:d}",date);
		}
		/// <summary>
		/// This method converts the strign to currency format
		/// </summary>
		/// <param name="StringIn"></param>
		/// <returns></returns>
		public static string FormatCurrency(string StringIn)
		{
			string StringOut;

			// Inserts a decimal point before the last two characters of a cents string.
			StringOut = StringIn;

			// Examples: "12345" gives "123.45", "45" gives ".45", "5" gives ".05", and "" gives
			// "0.00".
			if(StringOut.Length>2)
			{
				StringOut = StringOut.Substring(0,StringOut.Length-2);
				StringOut += ".";
				StringOut += StringIn.Substring(StringIn.Length-2,2);
			}
			else if(StringOut.Length==2)
			{
				StringOut = "." + StringOut;
			}
			else if(StringOut.Length==1)
			{
				StringOut = ".0" + StringOut;
			}
			else
			{
				StringOut = "0.00";
			}

		
			return StringOut;
		}

		/// <summary>
		/// This method formats a number to a percent string with three decimal
		/// places.
		/// </summary>
		/// <param name="percent"></param>
		/// <param name="IncludePercentSign"></param>
		/// <returns></returns>
		public static string FormatNumberToPercent(int percent, bool IncludePercentSign)
		{
			string dollars="0.00";
			string cents="00";
			int value = 0;

			// Zero returns "0.00" with two decimals, unlike the three decimals used for every
			// other value.
			if(percent==0)
			{
				if(IncludePercentSign)
				{
					dollars = "0.00 %";
				}
				return dollars;
			}

			// The value is in thousandths of a percent; the remainder is padded to three digits,
			// so 1005 gives ".005", 1050 gives ".050" and 1205 gives ".205".
			value = percent%1000;
			if(value == 0)
			{
				cents = ".000";
			}
			else if(value <10)
			{
				cents = ".00" + value;
			}
			else if(value <100)
			{
				cents = ".0"+ value;
			}
			else
			{
				cents = "." + value ;
			}

			// Whole percent plus the fraction, for example 12345 gives "12.345", or "12.345 %"
			// with the sign.
			dollars = (percent/1000) + cents;
			
			if(IncludePercentSign)
			{
				dollars += " %";
			}

			return dollars;
		}

		/// <summary>
		/// This method takes a member_id as an input and returns
		/// the member_id of the responsible member
		/// </summary>
		/// <param name="memberID"></param>
		/// <returns></returns>
		public static int GetResponsibleMemberID(string memberID)
		{
			DataSet ds;
			int resp;

			// Parses the ID first, so a non-numeric ID throws, and only the parsed number goes
			// into the SQL text.
			resp = Convert.ToInt32(memberID);

			System.Text.StringBuilder SQLQuery = new System.Text.StringBuilder("Select * from MemberDetails WHERE MemberID = ", 100);
			SQLQuery.Append(resp);

			
			ds = CSUtilities.GetDataSet("RM", SQLQuery.ToString());

			// With no row, or a failed query, the member's own ID is returned as its responsible
			// member; the column must hold an Int32 for the cast to succeed.
			if(ds!=null && ds.Tables[0].Rows.Count>0)
			{
				resp = (Int32)ds.Tables[0].Rows[0]["ResponsibleMemberID"];
			}

			return resp;

		}

		/// <summary>
		/// This method formats text to include a decimal if one
		/// is not already there and at least two digits after it
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string fixDecimalsText(string text)
		{

			char ch;
			bool flag = false;
			int num_zeros = 0;

			int i = 0;
			// After the first '.', every character counts, not just zeros; the flag stays set once
			// a '.' is seen.
			while (i < text.Length)
			{
				ch = text[i];
				if (ch == '.')
				{
					flag = true;
				}
				else if(flag)
				{
					num_zeros++;
				}
				i++;
			}
			
			// Pads to two places: "12" becomes "12.00", "12." becomes "12.00", "12.5" becomes
			// "12.50", and "12.50" or longer is unchanged.
			if(!flag)
			{
				text += ".00";
			}
			else if(num_zeros == 0)
			{
				text += "00";
			}
			else if(num_zeros == 1)
			{
				text += "0";
			}
			
			return text;
			
		}

		/// <summary>
		/// This method formats text to include a decimal if one
		/// is not already there and at least three digits after it
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string fixPercentageText(string text)
		{

			char ch;
			bool flag = false;
			int num_zeros = 0;

			int i = 0;
			// Uses the same scan as fixDecimalsText, counting every character after the first '.'.
			while (i < text.Length)
			{
				ch = text[i];
				if (ch == '.')
				{
					flag = true;
				}
				else if(flag)
				{
					num_zeros++;
				}
				
				i++;
			}
			
			// Pads to three places: "5" becomes "5.000", "5.2" becomes "5.200", and "5.25" becomes
			// "5.250".
			if(!flag)
			{
				text += ".000";
			}
			else if(num_zeros == 0)
			{
				text += "000";
			}
			else if(num_zeros == 1)
			{
				text += "00";
			}
			else if(num_zeros == 2)
			{
				text += "0";
			}
			
			return text;
			
		}

		/// <summary>
		/// This method gets the plan's Custom Card name if one exists
		/// </summary>
		/// <param name="planID"></param>
		/// <returns></returns>
		public static string GetCustomCardReport(string planID)
		{
			string result = null;
			long planNumber;
			// A plan ID that is not a valid long returns null without querying; otherwise only the
			// parsed number is written into the SQL text.
			if(!long.TryParse(planID, out planNumber))
			{
				return result;
			}
			string SQLQuery = "Select * from CustomMemberCard Where PlanID = ";
			SQLQuery += planNumber;
			
			DataSet custom_card = CSUtilities.GetDataSet("custom card", SQLQuery);

			// Returns the MemberCardName of the first matching row, or null when there is no row
			// or the query fails.
			if(custom_card!=null && custom_card.Tables[0].Rows.Count>0)
			{
				result = custom_card.Tables[0].Rows[0]["MemberCardName"].ToString();
			}

			return result;
		}

		/// <summary>
		/// This method returns the member name given the memberID
		/// </summary>
		/// <param name="memberID"></param>
		/// <returns></returns>
		public static string GetMembersName(Int32 memberID)
		{
			// "UNKNOWN" is returned when no member matches or the query fails.
			string name = "UNKNOWN";

			System.Text.StringBuilder SQLQuery = new System.Text.StringBuilder();
			SQLQuery.Append("Select LastName, FirstName FROM Members WHERE MemberID = ");
			SQLQuery.Append(memberID);

			DataSet ds = CSUtilities.GetDataSet("members name", SQLQuery.ToString());

			if(ds!=null && ds.Tables[0].Rows.Count>0)
			{
				// Builds the name as first name, a space, then last name.
				name = ds.Tables[0].Rows[0]["FirstName"].ToString() +" " + ds.Tables[0].Rows[0]["LastName"].ToString();
			}

			return name;

		}

		/// <summary>
		/// This method decrypts the creditcard number
		/// </summary>
		/// <param name="ccNumber"></param>
		/// <returns></returns>
		public static string DecryptCreditCardNumber(string ccNumber)
		{
			string returnValue="";

			// A null input returns the literal text "NULL" rather than null.
			if(ccNumber==null) return "NULL";
			for(int i=0;i<ccNumber.Length;i++)
			{
				// Each of the ten listed letters is replaced by its CSConstants value; every other
				// character is copied unchanged.
				if(ccNumber[i]=='Q') returnValue += CSConstants.CreditCardQ;
				else if(ccNumber[i]=='L') returnValue += CSConstants.CreditCardL;
				else if(ccNumber[i]=='Z') returnValue += CSConstants.CreditCardZ;
				else if(ccNumber[i]=='B') returnValue += CSConstants.CreditCardB;
				else if(ccNumber[i]=='A') returnValue += CSConstants.CreditCardA;
				else if(ccNumber[i]=='D') returnValue += CSConstants.CreditCardD;
				else if(ccNumber[i]=='R') returnValue += CSConstants.CreditCardR;
				else if(ccNumber[i]=='J') returnValue += CSConstants.CreditCardJ;
				else if(ccNumber[i]=='N') returnValue += CSConstants.CreditCardN;
				else if(ccNumber[i]=='P') returnValue += CSConstants.CreditCardP;
				else returnValue += ccNumber[i];
			}
			return returnValue;
		}

		/// <summary>
		/// This method makes a valid date from an int date
		/// </summary>
		/// <param name="InDate"></param>
		/// <returns></returns>
		public static DateTime MakeDateFromInt(int InDate)
		{
			// I.E the date 09/12/2000 would be 20000912



			// Hack for bad data an unknown date
			// if the date is less that 1800/01/01  
			// then assume some very low bogus value was in the database
			if(InDate <= 18000000)
			{
				return DateTime.Now;
			}
			
			// Splits the packed value by division: 20000912 gives year 2000, remainder 912, month
			// 9 and day 12.
			int temp = InDate;

			// determine the year
			int year = InDate / 10000;
			temp = InDate % 10000;

			// determine the month
			int month = temp / 100;
			
			//now get the day
			int day = temp % 100;
			DateTime date;

			// An impossible date, such as month 13 or 31 February, makes the DateTime constructor
			// throw, and the current time is returned instead.
			try
			{
				date = new DateTime(year,month,day);
			}
			catch
			{
				date = DateTime.Now;
			}

			return date;
		}

    }
}
