using System;
using ElreRia;
using System.Globalization;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data;


namespace FenreTor
{
	/// <summary>
	/// Summary description for CSUtilities.
	/// </summary>
	public class CSUtilities
	{
        private static SqlConnection	_SQLConnection;
        private static SqlDataAdapter	_SQLDataAdapter;
		private static SqlCommand		_SQLCommand;
        private static OleDbConnection _OleDbConnection;
        private static OleDbDataAdapter _OleDbDataAdapter;
        private static OleDbCommand _OleDbCommand;

        private static OdbcConnection m_ODBCConnection;
        private static OdbcDataAdapter m_ODBCAdapt;
        private static OdbcCommand m_SQLStatement;
        private static string _DatabaseUserName;
        private static string _DatabasePassword;
       
        public static string _DatabaseName;
        public static int _StationID;
        public static int _CheckinDevice;

        public static string DatabaseUserName
        {
            get { return _DatabaseUserName; }
        }

        public static string DatabasePassword
        {
            get { return _DatabasePassword; }
        }

        public static string DatabaseName
        {
            get { return _DatabaseName; }
        }

        private CSUtilities()
        {
        }

        private static int m_PlanStartDate;
        public static int StartDate
        {
            get { return m_PlanStartDate; }
            set { m_PlanStartDate = value; }
        }

        private static int m_PlanEndDate;
        public static int EndDate
        {
            get { return m_PlanEndDate; }
        }

		/// <summary>
		/// Expects exactly 8 characters in YYYYMMDD order; any other length returns the
		/// placeholder. Non-digits throw from Int32.Parse, and an impossible date throws from the
		/// DateTime constructor. "20021017" prints as the current culture's short date, e.g.
		/// 10/17/2002 under en-US.
		/// </summary>
		public static string FormatDate(string InDate)
		{
			// Format a YYYYMMDD date string using the
			// short date format of the current culture
			int		d, m, y;
			string	dateString;
            DateTime finalDate;
			
			if (InDate.Length != 8)
			{
				return "00/00/0000";
			}

			// The string should be in YYYYMMDD format
			// ie. 20021017
			m = Int32.Parse(InDate.Substring(4,2));
			d = Int32.Parse(InDate.Substring(6,2));
			y = Int32.Parse(InDate.Substring(0,4));

            // Create a date and then display it based on the computer's settings
            finalDate = new DateTime(y,m,d);
            dateString = string.Format("{0:d}",finalDate);

            return(dateString);
		}

		/// <summary>
		/// The hour is everything before the last four characters, so both "93015" and "093015"
		/// give 9. "225412" gives 22 - 12 = 10, i.e. "10:54:12 PM". Minutes and seconds are copied
		/// as text, unparsed.
		/// </summary>
		public static string FormatTime(string InTime)
		{
			int		h;
			string	m, s;
			string	AMPM;

			if (InTime.Length < 5)
			{
				InTime = InTime.PadLeft(5, '0');
			}

			// The string should be in hhmmss format
			// ie. 225412
			// Display it as a 12hr time
			// with AM/PM
			s = InTime.Substring(InTime.Length - 2,2);
			m = InTime.Substring(InTime.Length - 4,2);
			h = Int32.Parse(InTime.Substring(0, InTime.Length-4));
			//
			if (h >= 12)
			{
				if (h > 12)
					h -= 12;
				AMPM = "PM";
			}
			else 
			{
				if (h == 0)
					h = 12;
				AMPM = "AM";
			}

			return (h.ToString() + ":" + m + ":" + s + " " + AMPM);
		}

        /// <summary>
        /// Packs the time as hhmmss: 14:05:09 gives 140509.
        /// </summary>
        public static int GetTime(DateTime InTime)
        {
            int h,m,s,NewTime  = 1;
            try
            {
                h = InTime.Hour;
                m = InTime.Minute;
                s = InTime.Second;
                NewTime = (h * 10000) + (m * 100) + s;

            }
            catch (Exception) { }
            return NewTime;
        }
        
        // Convert the DateTime into a YYYYMMDD value
        public static int GetDate(DateTime InDate)
        {
            int m, d, y;

            m = InDate.Month;
            d = InDate.Day;
            y = InDate.Year;
            y = (y * 10000);
            m = (m * 100);
            return y+m+d;
        }

        /// <summary>
        /// This is the inverse of GetDate. 20070515 gives y = 2007, d = 515 % 100 = 15 and m =
        /// (20070515 - 20070000) / 100 = 5. A value at or below 18000000 (including 0), or one that
        /// is not a real date such as 20071332, returns DateTime.Now with its time of day.
        /// </summary>
        public static DateTime MakeDateFromInt(int InDate)
        {
            int m, d, y; // Temp values for getting the date portions

            if (InDate <= 18000000)
            {
                return DateTime.Now;
            }

            y = InDate / 10000;
            m = InDate % 10000;
            d = (m) % 100;
            m = (InDate - (y*10000)) / 100;

            try
            {
                return new  DateTime(y,m,d);
            }
            catch (Exception)
            {
                return DateTime.Now;
            }

        }

        /// <summary>
        /// The result keeps a zero day, so it is YYYYMM00 rather than YYYYMM. For example, May 2007
        /// gives 20070000 + 500 = 20070500, which compares directly with GetDate values.
        /// </summary>
        public static int GetYearMonth(DateTime InDate)
        {
            int m, y;

            m = InDate.Month;
            y = InDate.Year;
            y = (y * 10000);
            m = (m * 100);
            return y + m; ;
        }
        // return the integer value of YYYYMM but the month is the next month
        // after the one in the passed in date
        // Example: the date passed in is 5/15/07 - this method returns the integer
        // of 200706
        public static int GetNextYearMonth(DateTime InDate)
        {
            int m, y;

            m = InDate.Month;
            y = InDate.Year;
            m = m + 1;
            if (m > 12)
            {
                ++y;
                m = 1;
            }
            y = (y * 10000);
            m = (m * 100);
            return y + m; 
        }

        /// <summary>
        /// This subtracts whole years from today's YYYYMMDD. On 20240315 with Age 18 it gives
        /// 20240315 - 180000 = 20060315. The result is not checked to be a real date, so today
        /// being Feb 29 gives Feb 29 of a year that may not have one.
        /// </summary>
        public static int GetBirthDayCutOff(int Age)
        {
            int todayDate;
            int tempAge;

            todayDate = GetDate(DateTime.Now);
            tempAge = (Age * 10000);

            todayDate = todayDate - tempAge;
            return todayDate;       
        }

        /// <summary>
        /// The resource name is resolved against the namespace of f's type. The stream is null when
        /// no such resource exists.
        /// </summary>
        public static System.IO.Stream GetStream(object f, string IconName)
        {
            return f.GetType().Module.Assembly.GetManifestResourceStream(f.GetType(), IconName);
        }

        /// <summary>
        /// Chooses the provider from Globals.DBMS: 4 uses SqlConnection, 1 the ElreRia DSN, 5 Jet
        /// OleDb on the file in Globals.DatabaseName, and any other value the ElreRia_SQL DSN. A
        /// failure shows the message and nulls all three connections, so callers test for null
        /// rather than catch.
        /// </summary>
        private static void MakeConnection()
        {
            try
            {
                _DatabaseUserName = Globals.DatabaseUser;
                _DatabasePassword = Globals.DatabasePwd;

                if (Globals.DBMS == 4) //SQL Server
                {
                    //
                    _SQLConnection = new SqlConnection("Server="		+ Globals.DatabaseServer
                                                        +  ";Database="	+ Globals.DatabaseName
                                                        + ";User ID="	+ _DatabaseUserName
                                                        + ";Password="	+ _DatabasePassword
                                                        );
                    _SQLConnection.Open();
                }
                else if (Globals.DBMS == 1) //Access
                {
                    // Create the connection to the Access database
                    m_ODBCConnection = new OdbcConnection(("DSN=ElreRia;UID=" + _DatabaseUserName + ";PWD=" + _DatabasePassword).ToString());
                    m_ODBCConnection.Open();
                    // The ODBC adapter is created once and reused across reconnects. Only CloseDB
                    // clears it.
                    if (m_ODBCAdapt == null)
                    {
                        m_ODBCAdapt = new OdbcDataAdapter();
                    }

                }
                else if (Globals.DBMS == 5) //Access 2003
                {
                    // Create the connection to the Access database
                    _OleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OleDb.4.0;"
															+"Data Source=" + Globals.DatabaseName
															+";Jet OLEDB:Database Password="	+_DatabasePassword + ";");
	                
                    _OleDbConnection.Open();

                }
                else
                {
                    // Create the connection through the SQL DSN
                    m_ODBCConnection = new OdbcConnection("DSN=ElreRia_SQL;UID=" + _DatabaseUserName + ";PWD=" + _DatabasePassword);
                    m_ODBCConnection.Open();
                    if (m_ODBCAdapt == null)
                    {
                        m_ODBCAdapt = new OdbcDataAdapter();
                    }

                }


            }
            catch (Exception e)
            {
                // Tell the user what went wrong
                MessageBox.Show(e.Message);
                // Null out the connection
                m_ODBCConnection = null; 
                _SQLConnection = null;
                _OleDbConnection = null;

            }
        }
        /// <summary>
        /// This only ever hands back the ODBC connection. With DBMS 4 or 5, MakeConnection fills
        /// the SQL Server or OleDb field instead, so this returns null.
        /// </summary>
        public static OdbcConnection RetrieveConnection()
        {
            // If there is a m_ODBCConnection, return it
            if (m_ODBCConnection != null)
            {
                return m_ODBCConnection;
            }

            // No current m_ODBCConnection. Try to make one
            try
            {
                // Try to make a connection
                MakeConnection();
            }
            catch (Exception )
            {
                // give up, return null;
                m_ODBCConnection = null;
            }
            if (m_ODBCConnection != null)
            {
                // The cached connection may exist but be closed, so it is reopened before being
                // returned.
                if (m_ODBCConnection.State == ConnectionState.Closed)
                {
                    m_ODBCConnection.Open();
                }
            }

            // Return the new connection
            return m_ODBCConnection;
        }

	    // SQL BASED QUERIES!!!!
	    // This function allows you to pass a SQL string and
	    // get a DataSet back containing the respons
	    public static DataSet GetDataSet(string DataSetName, string SQLQuery)
	    {
		    OdbcCommand m_ODBCCommand=null;
		    // These are reset so the finally block disposes only commands created by this call,
		    // not one left from an earlier IssueNonQuery.
		    _SQLCommand = null;
            _OleDbCommand = null;


		    // Make the connection if it doesn't exist
		    if (Globals.DBMS == 4)
		    {
			    // SQL SERVER
			    if(_SQLConnection == null)
			    {
				    // Make the connection
				    MakeConnection();

				    // If the connection still doesn't exist, which happens if something went
				    // wrong connecting to the database, tell the user and return
				    if(_SQLConnection == null)
				    {
					    // Tell the user and return
					    if(Globals.ClubRegion == CSConstants.SPANISH)
						    MessageBox.Show("No se pudo establecer la conexión a la base de datos");
					    else
						    MessageBox.Show("A connection to the Database could not be established");

					    return(null);
				    }
			    }
			    // A DBMS value other than 1 to 5 creates no command. Such a value skips
			    // every branch below and returns an empty DataSet rather than null.
			    _SQLCommand = new SqlCommand();
		    }
		    else if (Globals.DBMS == 3 || Globals.DBMS == 1 || Globals.DBMS == 2)
		    {
                if (m_ODBCConnection == null)

                {
                    // Make the connection
                    MakeConnection();

                    // If the connection still doesn't exist, which happens if something went
                    // wrong connecting to the database, tell the user and return
                    if (m_ODBCConnection == null)
                    {
                        // Tell the user and return
                        if (Globals.ClubRegion == CSConstants.SPANISH)
                            MessageBox.Show("No se pudo establecer la conexión a la base de datos");
                        else
                            MessageBox.Show("A connection to the Database could not be established");

                        return (null);
                    }
                }
				m_ODBCCommand = new OdbcCommand();
		    }
            else if (Globals.DBMS == 5)
            {
			    if(_OleDbConnection == null)
			    {
				    // Make the connection
				    MakeConnection();

	                // If the connection still doesn't exist, which happens if something went
	                // wrong connecting to the database, tell the user and return
                    if(_OleDbConnection == null)
				    {
					    // Tell the user and return
					    if(Globals.ClubRegion == CSConstants.SPANISH)
						    MessageBox.Show("No se pudo establecer la conexión a la base de datos");
					    else
						    MessageBox.Show("A connection to the Database could not be established");

					    return(null);
				    }
			    }
			    _OleDbCommand = new OleDbCommand();
            }
			
		    DataSet m_DataSet = null;
			


		    // Set up the query and run it
		    try
		    {
				// First make the DataSet
				if (DataSetName == null)
				{
					m_DataSet = new DataSet();
				}
				else
				{
					m_DataSet = new DataSet(DataSetName);
				}
			
			    // Connection is made, get db specific SQLCommands and adapters
			    if(Globals.DBMS == 4) //SQL Server
			    {
				    _SQLCommand.CommandText = SQLQuery;
				    _SQLCommand.Connection = _SQLConnection;

				    // Associate a data source with this connection
				    _SQLDataAdapter = new SqlDataAdapter();
				    _SQLDataAdapter.SelectCommand = _SQLCommand;

				    // Execute the query and fill the dataset
				    _SQLDataAdapter.Fill(m_DataSet);
			    }
				else if (Globals.DBMS == 3 || Globals.DBMS == 1 || Globals.DBMS == 2)
				{
                    m_ODBCCommand.CommandText = SQLQuery;
                    m_ODBCCommand.Connection = m_ODBCConnection;
                    // A shared connection may have been closed elsewhere, so it is reopened before
                    // Fill.
                    if (m_ODBCConnection.State == ConnectionState.Closed)
                    {
                        m_ODBCCommand.Connection.Open();
                    }

                    // Associate a new data source with this connection
                    m_ODBCAdapt.SelectCommand = m_ODBCCommand;

                    // Fill the DataSet
                    m_ODBCAdapt.Fill(m_DataSet);

				}
			    else if(Globals.DBMS == 5) //Access 2003
			    {
				    _OleDbCommand.CommandText = SQLQuery;
				    _OleDbCommand.Connection = _OleDbConnection;

				    // Associate a data source with this connection
				    _OleDbDataAdapter = new OleDbDataAdapter();
				    _OleDbDataAdapter.SelectCommand = _OleDbCommand;

				    // Execute the query and fill the dataset
				    _OleDbDataAdapter.Fill(m_DataSet);
			    }
		    }
		    catch (Exception ex)
		    {
                // The comparison is exact and case-sensitive: only "test" is silent.
                if (DataSetName == null || DataSetName.CompareTo("test") != 0)
                    MessageBox.Show("Error running query "+DataSetName + "\n" + ex.Message);
			    m_DataSet = null;
		    }
		    finally
		    {			
				if (m_ODBCCommand != null)
				{
					m_ODBCCommand.Dispose();
				}
			    if(_SQLCommand != null)
			    {
				    _SQLCommand.Dispose();
			    }
			    if(_OleDbCommand != null)
			    {
				    _OleDbCommand.Dispose();
			    }
		    }

		    return m_DataSet;
	    }

        /// <summary>
        /// Returns the rows affected, -1 when no connection can be made or the statement throws,
        /// and 0 for an unrecognised DBMS value. Only the ODBC branch runs on the shared
        /// m_SQLStatement, so only it runs inside a transaction set by AssignTransactionObject.
        /// </summary>
        public static int IssueNonQuery(string NonQuery)
        {
            int recordsEffected = 0;

            try
            {
                // SQL Server
			    if(Globals.DBMS == 4) 
			    {
				    // Make sure _SQLConnection is ok
				    if(_SQLConnection == null)
				    {
					    // Make the connection
					    MakeConnection();

						// If the connection still doesn't exist, which happens if something went
						// wrong connecting to the database, tell the user and return
						if(_SQLConnection == null)
						{
							return(-1);
						}
				    }

					// First make the command
					_SQLCommand = new SqlCommand(NonQuery);
					_SQLCommand.Connection = _SQLConnection;

					// Execute the query
					recordsEffected = _SQLCommand.ExecuteNonQuery();
                }

                // Access
				else if (Globals.DBMS == 3 || Globals.DBMS == 1 || Globals.DBMS == 2)
				{
                    // First make sure that m_ODBCConnection isn't null
                    if (m_ODBCConnection == null)
                    {
                        // Make the connection
                        MakeConnection();

                        // If the connection still doesn't exist, which happens if something went
                        // wrong connecting to the database, tell the user and return
                        if (m_ODBCConnection == null)
                        {
                            return (-1);
                        }
                    }
                    if (m_ODBCConnection.State == ConnectionState.Closed)
                    {
                        m_ODBCConnection.Open();
                    }
                    // The command is reused rather than recreated. A transaction attached to it
                    // stays in force until CommitTransaction or RollbackTransaction clears it.
                    if (m_SQLStatement == null)
                    {
                        m_SQLStatement = m_ODBCConnection.CreateCommand();
                    }
                    m_SQLStatement.CommandText = NonQuery;

                    recordsEffected = m_SQLStatement.ExecuteNonQuery();
				}
                else if (Globals.DBMS == 5) //Access 2003
                {
				    // Make sure _OleDbConnection is ok
				    if(_OleDbConnection == null)
				    {
					    // Make the connection
					    MakeConnection();

	                    // If the connection still doesn't exist, which happens if something went
	                    // wrong connecting to the database, tell the user and return
                        if(_OleDbConnection == null)
					    {
						    return(-1);
					    }
				    }

					// First make the command
					_OleDbCommand = new OleDbCommand(NonQuery);
					_OleDbCommand.Connection = _OleDbConnection;

					// Execute the query
					recordsEffected = _OleDbCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                recordsEffected = -1;
            }

            return(recordsEffected);
		}

        // The application owns the OdbcTransaction class and its lifetime but the
        // operation of moving the SQL statements within the OdbcTransaction
        // is done by whoever executes the SQL statement. In this case it is always
        // the IssueNonQuery method
        public static void AssignTransactionObject(OdbcTransaction t)
        {
            if (t == null)
            {
                return;
            }

            // First make sure that m_ODBCConnection isn't null
            if (m_ODBCConnection == null)
            {
                // Make the connection
                MakeConnection();
            }
            // If the connection still doesn't exist, which happens if something went
            // wrong connecting to the database, return
            if (m_ODBCConnection == null)
            {
                return;
            }
            if (m_SQLStatement == null)
            {
                m_SQLStatement = m_ODBCConnection.CreateCommand();
            }
            m_SQLStatement.Transaction = t;
        }

        /// <summary>
        /// Does nothing when no transaction is attached. Clearing it afterwards makes later
        /// IssueNonQuery calls run outside any transaction.
        /// </summary>
        public static void CommitTransaction()
        {
            if (m_SQLStatement == null)
            {
                return;
            }
            if (m_SQLStatement.Transaction == null)
            {
                return;
            }
            m_SQLStatement.Transaction.Commit();
            m_SQLStatement.Transaction = null;


        }

        /// <summary>
        /// Same rules as CommitTransaction: this is a no-op without an attached transaction, and
        /// the transaction is cleared after rollback.
        /// </summary>
        public static void RollbackTransaction()
        {
            if (m_SQLStatement == null)
            {
                return;
            }
            if (m_SQLStatement.Transaction == null)
            {
                return;
            }
            m_SQLStatement.Transaction.Rollback();
            m_SQLStatement.Transaction = null;

        }
        // FormatNumber takes an int and formats that number
        // according the money
        // Example: int 1000 = $10.00
        public static string FormatNumberToMoney(int Money, bool IncludeDollarSign)
        {
            string dollar = "0.00";
            string cents = "00";
            int sCents = 0;
            // First, check if the number is 0. If so, simply return the formatted number
            if (Money == 0)
            {
                if (IncludeDollarSign)
                {
                    // Zero skips the cents logic and yields "0.00", or the current culture's
                    // currency form of 0.
                    dollar = String.Format("{0:c}", decimal.Parse(dollar, CultureInfo.InvariantCulture));
                }
                return dollar;
            }

            // Change any negatives to positive and remember for later
            bool negative = false;
            if (Money < 0)
            {
                Money = Money * -1;
                negative = true;
            }

            // Calulate cents
            sCents = Money % 100;
            if (sCents == 0)
                cents = ".00";
            else if (sCents < 10)
                cents = ".0" + sCents;
            else
                cents = "." + (Money % 100).ToString();
            // Calculate dollars
            Money = Money / 100;

            // Get the dollars from the total
            dollar = Money.ToString() + cents;

            if (IncludeDollarSign)
            {
                // Format with currency info
                dollar = String.Format("{0:c}", decimal.Parse(dollar, CultureInfo.InvariantCulture));
            }

            // reset the sign
            if (negative)
            {
                dollar = "-" + dollar;
            }
            return dollar;
        }
        // takes a string and loops thru it
        // returns only the numbers left in it
        // removing letters and sybmols (ex. $, /, -)
        // ex. "$56.32" returns 5632
        public static int RemoveFormatting(string StringIn)
        {
            int m_NewValue;
            char c;
            StringBuilder m_Temp = new StringBuilder(StringIn.Length);

            // Loop through the data keeping only numerical values
            int i = 0;
            int len = StringIn.Length;
            for (i = 0; i < len; ++i)
            {
                c = StringIn[i];
                if (c >= '0' && c <= '9')
                    m_Temp.Append(c);
            }

            // Can only have an integer!!
            m_NewValue = 0;
            try
            {
                m_NewValue = Convert.ToInt32(m_Temp.ToString());
            }
            catch (Exception) { }
            return m_NewValue;
        }


        /// <summary>
        /// This releases only the ODBC objects; SQL Server and OleDb connections stay open. The
        /// next query reconnects and recreates m_SQLStatement, so any attached transaction is lost.
        /// </summary>
        public static void CloseDB()
        {
            if (m_SQLStatement != null)
            {
                m_SQLStatement.Dispose();
                m_SQLStatement = null;
            }
            if (m_ODBCAdapt != null)
            {
                m_ODBCAdapt.Dispose();
                m_ODBCAdapt = null;
            }

            if (m_ODBCConnection != null)
            {
                m_ODBCConnection.Close();
                m_ODBCConnection.Dispose();
                m_ODBCConnection = null;
            }
        }

        /// <summary>
        /// The match is case-sensitive against each item's ToString(). When nothing matches, the
        /// first item is selected; a null or empty target clears the selection. A combo box with
        /// no items is left untouched.
        /// </summary>
        public static void SetComboBoxTo(string SetTo, ComboBox c)
        {
            if (c.Items.Count == 0)
                return;

            if (SetTo == null || SetTo.Length == 0)
            {
                c.SelectedIndex = -1;
                return;
            }

            int index = -1;
            for (int i = 0; i < c.Items.Count; ++i)
            {
                if (String.Compare(SetTo, c.Items[i].ToString()) == 0)
                {
                    index = i;
                    break;
                }
            }
            if (index == -1)
                index = 0;

            c.SelectedIndex = index;
        }
    }
}
