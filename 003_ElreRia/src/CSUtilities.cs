/*
 * Static helpers for a club membership program: dates and times packed into integers (yyyymmdd,
 * hhmmss) and turned into display text, money and percentages held as whole hundredths or
 * thousandths, and SQL access over SQL Server, ODBC (MySQL, PostgreSQL) or Access, selected by
 * CSGlobals.DBMS. Connections, adapters and commands live in static fields shared by every caller.
 * GetDataSet, IssueNonQuery and MakeParameterCommand open a connection through MakeConnection
 * whenever the field they need is null, and CloseDB releases them so the next call reconnects.
 * Member, card-number, invoice and ledger helpers build SQL text, run it through those methods and
 * read the first returned row. Failures are mostly shown in message boxes and turned into null, -1
 * or a default value rather than thrown.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Reflection;

namespace ElreRia
{
	/// <summary>
	/// Has only static members and a private constructor, so it cannot be instantiated from outside
	/// and its connection state is process-wide.
	/// </summary>
	public class CSUtilities
	{

   		/// <summary>
   		/// SQL Server connection. Null means not yet connected or the last MakeConnection failed,
   		/// and the query methods test exactly that null to decide whether to connect.
   		/// </summary>
   		private static SqlConnection _SQLConnection = null;
		private static SqlDataAdapter _SQLDataAdapter = null;
		/// <summary>
		/// Reassigned on every GetDataSet call and every SQL Server IssueNonQuery call. GetDataSet
		/// disposes it in its finally block, so it carries no lasting state between calls.
		/// </summary>
		private static SqlCommand	  _SQLCommand = null;

		/// <summary>
		/// Access connection through the Jet OLE DB provider, with the database file path taken
		/// from CSGlobals.DatabaseName.
		/// </summary>
		private static OleDbConnection _OleDbConnection = null;
		private static OleDbDataAdapter _OleDbDataAdapter = null;
		private static OleDbCommand	    _OleDbCommand = null;

		/// <summary>
		/// One ODBC connection serves both the MySQL and the PostgreSQL branches; MakeConnection
		/// decides which DSN it points at.
		/// </summary>
		private static OdbcConnection m_ODBCConnection = null;
		/// <summary>
		/// Created once by MakeConnection and reused by GetDataSet for every ODBC query, with its
		/// SelectCommand replaced on each call.
		/// </summary>
		private static OdbcDataAdapter m_ODBCAdapt = null;
		/// <summary>
		/// Built on the first ODBC IssueNonQuery and reused afterwards, with only its CommandText
		/// changing. CloseDB disposes it and sets it back to null.
		/// </summary>
		private static OdbcCommand	  m_SQLStatement = null;

		/// <summary>
		/// Copied from CSGlobals on each MakeConnection and exposed read-only below.
		/// </summary>
		private static string	_DatabaseUserName;
		private static string	_DatabasePassword;
		public static string	DatabaseUserName { get { return _DatabaseUserName; } }
		public static string	DatabasePassword { get { return _DatabasePassword; }}

		/// <summary>
		/// Side output of GetDescriptionOfTransaction, which resets it to "UNDEFINED" and then
		/// fills it from the matched item; read it right after that call.
		/// </summary>
		private static string _QbItemNumber;
		public static string QbItemNumber{ get { return _QbItemNumber; } }

		/// <summary>
		/// Filled from the plan row by CalculateExpirationDate. StartDate is reset to 0 at the
		/// start of each such call, while EndDate keeps its last value until a plan row is read.
		/// </summary>
		private static int m_PlanStartDate = 0;
		private static int m_PlanEndDate = 0;

		private CSUtilities()
		{
		}

		/// <summary>
		/// The setter lets callers replace the start date that CalculateExpirationDate loaded.
		/// </summary>
		public static int StartDate
		{
			get
			{
				return m_PlanStartDate;
			}
			set
			{
				m_PlanStartDate = value;
			}
		}

		/// <summary>
		/// Read-only from outside; only CalculateExpirationDate writes the backing field.
		/// </summary>
		public static int EndDate
		{
			get
			{
				return m_PlanEndDate;
			}
		}

		/// <summary>
		/// Turns "yyyymmdd" text into the current culture's short date. For example, "20230231"
		/// gives month 2 and day 31; because 2023 % 4 is 3, the day is clamped to 28 and the result
		/// is Feb 28 2023 in local format. Text of any other length returns the fixed placeholder,
		/// and non-digit characters make Convert.ToInt32 throw out of this method.
		/// </summary>
		public static string FormatDate(string InDate)
		{
			if(InDate.Length != 8) return "00/00/0000";

			string smonth = InDate.Substring(4,2);
			string sday = InDate.Substring(6,2);
			string syear = InDate.Substring(0,4);

			int month = Convert.ToInt32(smonth);
			int day = Convert.ToInt32(sday);
			int year = Convert.ToInt32(syear);

			// Clamping only lowers days beyond the month's length. A day of 0 or a month outside 1
			// to 12 goes straight to the DateTime constructor, which throws.
			switch(month)
			{
				case 4:
				case 6:
				case 9:
				case 11:
					if(day > 30) day = 30;
					break;

				case 2:
					if(day > 28)
					{
						// Leap years are decided by year % 4 alone: "20240230" becomes Feb 29 and
						// "20230230" becomes Feb 28.
						if((year % 4) == 0)
							day = 29;
						else
							day = 28;
					}
					break;

				case 1:
				case 3:
				case 5:
				case 7:
				case 8:
				case 10:
				case 12:
					//do nothing
					break;
			}
			System.DateTime date = new System.DateTime(year, month, day);

			//NOTE: documentation for the format specifier ("d") says that this is the default format
			// used for a DateTime object when an object's ToString() method is called.  But we need
			// the local date format specifically, so added the ("d") for specifically retrieving that!
			return( String.Format("{0:d}", date ) );
		}

		/// <summary>
		/// Formats an hhmmss number written without leading zeros, reading seconds, minutes and
		/// hours from the right. "93015" gives hour 9, minutes "30" and seconds "15", so "9:30:15
		/// AM"; "143000" gives hour 14, shown as "2:30:00 PM". Empty text, "0" and a single digit
		/// all come out as midnight, and more than six characters give "00:00:00".
		/// </summary>
		public static string FormatTime(string InTime)
		{
			int len = InTime.Length;
			if (len > 6)
				return ("00:00:00");
			else if(InTime == "0") return ("12:00:00 AM");
			else
			{
	
				string pm_am;
				string sec = "00";
				if(len >= 2) sec = InTime.Substring(len-2,2);
				string mins = "00";
				// Three digits mean a single minute digit: "930" yields minutes "09", seconds "30"
				// and hour 0, so "12:09:30 AM".
				if(len == 3)	
					mins = "0" + InTime.Substring(0,1);
				else if (len >= 4)
					mins = InTime.Substring(len-4,2);
				int hr = 0;

				// An hour part exists only with five or six characters, taken as everything left
				// of the last four digits.
				if (len >= 5)
					hr = int.Parse(InTime.Substring(0,(len - 4)));
	
				if(hr >= 12) 
				{
					if(hr > 12)  hr -= 12;
					pm_am = "PM";
				}
				else
				{
					pm_am = "AM";	
				}
				// Hour 0, which includes strings too short to carry an hour, is shown as 12 on the
				// 12-hour clock.
				if(hr == 0) hr = 12;

				return ( hr.ToString() + ":" + mins + ":" + sec + " " + pm_am);
			}
		}

		/// <summary>
		/// Reads from the right like FormatTime but drops the seconds: "143000" gives minutes "30"
		/// and hour 14, so "2:30 PM". Fewer than five characters return "12:00 AM", and here hour 0
		/// is not turned into 12.
		/// </summary>
		public static string FormatTimeNoSeconds(string InTime)
		{
			//always assume we have the seconds on the string
			int len = InTime.Length;
			string pm_am = "AM";
			if(len < 5)
			{
				return ("12:00 AM");
			}
			else
			{
				string mins = "00";
				int hr = 12;
				// If the hour text fails to parse, minutes are already set and hr stays 12 with
				// "AM", so the caller still gets a time string rather than an exception.
				try
				{
					mins = InTime.Substring(len - 4, 2);
					hr = int.Parse(InTime.Substring(0,(len - 4)));
	
					if(hr >= 12) 
					{
						if(hr > 12)  hr -= 12;
						pm_am = "PM";
					}
					else
					{
						pm_am = "AM";	
					}
				}
				catch (Exception ex)
				{
					//Don't throw the message to the user, just let them work with the time length they had coming in!
				}

				return ( hr.ToString() + ":" + mins + " " + pm_am);

			}
		}

		/// <summary>
		/// Packs the time of day as hhmmss; for example, 14:05:09 becomes 140509, the layout
		/// AddMinutesToTime and FormatTime read.
		/// </summary>
		public static int GetTime(System.DateTime InTime)
		{
			int iTime = 1;
			try
			{
				int hours = InTime.Hour;
				int minutes = InTime.Minute;
				int seconds = InTime.Second;
				iTime = hours * 10000 + minutes * 100 + seconds;
			}
			catch { }
			return iTime;
		}

		/// <summary>
		/// Packs a date as yyyymmdd. For example, 7 March 2024 becomes 20240000 + 300 + 7 =
		/// 20240307, so integer order matches calendar order and values compare directly in SQL.
		/// </summary>
		public static int GetDate(System.DateTime InDate)
		{
			int month = InDate.Month;
			int day = InDate.Day;
			int year = InDate.Year;

			year = year * 10000;
			month = month * 100;

			return(year + month + day);
		}

		/// <summary>
		/// Reverses GetDate: 20240307 splits into year 2024 and remainder 307, which gives month 3
		/// and day 7.
		/// </summary>
		public static DateTime MakeDateFromInt(int InDate)
		{
			// Zero and anything up to 18000000 (years before 1800) are treated as no date and
			// return the current moment, time of day included.
			if (InDate <= 18000000)
				return DateTime.Now;

			int date = InDate;
			int year = InDate / 10000;
			date = InDate % 10000;

			int month = date / 100;
			int day = date % 100;
			DateTime newDate;
			// An impossible combination such as 20240231 makes the constructor throw, and today at
			// midnight is returned instead.
			try
			{
				newDate = new DateTime(year, month, day);
			}
			catch 
			{
				//user is trying to change memberships and for some reason the system
				// is trying to create a date that is invalid, let's not worry about it
				// with a message box, just pass the current date back if that's the case.
				newDate = DateTime.Today;
			}
			return newDate;
		}

		/// <summary>
		/// Uses the yyyymm00 layout; for example, March 2024 gives 20240300, and the zero day sorts
		/// it below every yyyymmdd value of that month.
		/// </summary>
		public static int GetYearMonth(System.DateTime InDate)
		{
			int month = InDate.Month;
			int year = InDate.Year;

			year = year * 10000;
			month = month * 100;

			return(year + month); 
		}
		
		/// <summary>
		/// Returns the month after InDate in the same yyyymm00 layout; December 2024 rolls over to
		/// 20250100.
		/// </summary>
		public static int GetNextYearMonth(System.DateTime InDate)
		{
			int month = InDate.Month;
			int year = InDate.Year;

			if(++month > 12)
			{
				month = 01;
				year++;
			}

			year = year * 10000;
			month = month * 100;

			return(year + month); 
		}

		/// <summary>
		/// Subtracts Age years from today's yyyymmdd. On 20240307 an age of 21 gives 20030307, so
		/// birth dates at or below it belong to people at least 21. The result is only compared as
		/// a number and need not be a real date, for example when today is Feb 29.
		/// </summary>
		public static int GetBirthDayCutOff(int Age)
		{
			DateTime temp = DateTime.Now;
			int today = GetDate(temp);
			int years = Age * 10000;

			return today - years;
		}


		/// <summary>
		/// Reads a boolean column across back ends. For the four listed DBMS values,
		/// Convert.ToBoolean accepts bool, numbers (non-zero is true) and "True"/"False" text;
		/// DBNull or other text throws to the caller. For any other DBMS, the value's text is
		/// parsed as an integer, and unparseable text, including DBNull's empty string, counts as 0
		/// and gives false.
		/// </summary>
		public static bool ConvertBoolFromDatabase(object column)
		{
			bool retVal = false;

			if((CSGlobals.DBMS == CSConstants.MY_SQL) || (CSGlobals.DBMS == CSConstants.POSTGRE)
				|| (CSGlobals.DBMS == CSConstants.ACCESS) || (CSGlobals.DBMS == CSConstants.SQL_SERVER))
			{
				retVal = Convert.ToBoolean(column);

			}
			else
			{
				try
				{
					string temp = column.ToString();
					int tempRetVal = 0;
					try
					{
						tempRetVal = System.Convert.ToInt32(temp);
					}
					catch (Exception ex)
					{
						//DO NOT THROW THE EXCEPTION - JUST MOVE ON...
					}
					retVal = ( (tempRetVal == 0) ? false : true);
				}
				catch(Exception ex)
				{
					// The outer catch is reached when column is null and ToString throws. The
					// result stays false, and the message is shown only on the customized system.
					if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
					{
						frmCSMessageBox fcsm = new frmCSMessageBox (ex.Message, 3);
						fcsm.ShowDialog ();
					}
				}
			}
			return (retVal);
		}

		/// <summary>
		/// Opens an embedded resource named relative to the namespace of f's type, so IconName is
		/// the bare resource name. The stream is null when no such resource exists.
		/// </summary>
		public static System.IO.Stream GetStream(object f, string IconName)
		{
			Assembly a = f.GetType().Module.Assembly;
			return a.GetManifestResourceStream(f.GetType(), IconName);
		}

		 //SqlClient requires a connection string be built
		//in the form of
		// Server=myServerName;Database=myDatabase;Uid=myUsername;Pwd=myPassword;
		private static void MakeConnection()
		{
			// Builds the connection for the back end in CSGlobals.DBMS and stores it in that back
			// end's static field; callers detect failure by the field still being null.
			try
			{
				_DatabaseUserName = CSGlobals.DatabaseUser;
				_DatabasePassword = CSGlobals.DatabasePwd;

				string Connection;
				if (CSGlobals.DBMS == CSConstants.SQL_SERVER)
				{
					Connection = "Server=";
					Connection += CSGlobals.DatabaseServer;
					Connection += ";Database=";
					Connection += CSGlobals.DatabaseName;
					Connection += ";User ID=";
					Connection += _DatabaseUserName;
					Connection += ";Password=";
					Connection += _DatabasePassword;

					_SQLConnection = new SqlConnection (Connection);
					_SQLConnection.Open ();
				}
				else if (CSGlobals.DBMS == CSConstants.MY_SQL)
				{
					// MySQL goes through an ODBC data source named ElreRia set up on the machine,
					// so server and database come from the DSN, not from CSGlobals.
					Connection = "DSN=ElreRia;UID=" + _DatabaseUserName + ";PWD=" + _DatabasePassword;

					m_ODBCConnection = new OdbcConnection (Connection.ToString ());
					m_ODBCConnection.Open ();

					if (m_ODBCAdapt == null)
					{
						m_ODBCAdapt = new OdbcDataAdapter ();
					}
				}
				else if (CSGlobals.DBMS == CSConstants.ACCESS)
				{
					// For Access, DatabaseName holds the path of the database file, and the
					// password is the database password rather than a user login.
					Connection = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
					Connection += CSGlobals.DatabaseName;
					Connection += ";Jet OLEDB:Database Password=";
					Connection += _DatabasePassword;
					Connection += ";";

					_OleDbConnection = new OleDbConnection (Connection);
					_OleDbConnection.Open ();
				}
				else //Postgre SQL -- using ODBC
				{
					// The else branch, used for PostgreSQL and any other DBMS value, adds a
					// database name only when one is set, is not "0" and is not an .mdb file path.
					Connection = "DSN=ElreRia_SQL;UID=" + _DatabaseUserName + ";PWD=" + _DatabasePassword;

					if ((CSGlobals.DatabaseName != null) && (CSGlobals.DatabaseName.CompareTo ("0") != 0) && (!CSGlobals.DatabaseName.EndsWith ("mdb")))
						Connection += ";Database=" + CSGlobals.DatabaseName;

					m_ODBCConnection = new OdbcConnection (Connection.ToString ());
					m_ODBCConnection.Open ();

					if (m_ODBCAdapt == null)
					{
						m_ODBCAdapt = new OdbcDataAdapter ();
					}
				}
			}
			catch(Exception ex)
			{
				// After a failure the message is shown and all three connection fields are nulled,
				// so the caller sees "not connected" whichever back end it wanted.
				MessageBox.Show(ex.Message);
				m_ODBCConnection = null;
				_SQLConnection = null;
				_OleDbConnection = null;
			}
		}

		/// <summary>
		/// Runs a SELECT and returns its rows in a new DataSet, unnamed when DataSetName is null.
		/// Returns null when no connection can be made or the query fails. The connection is reused
		/// across calls, while commands and, for SQL Server and Access, adapters are created per
		/// call. A DBMS value matching no branch returns an empty DataSet.
		/// </summary>
		public static DataSet GetDataSet(string DataSetName, string SQLQuery)
		{
			OdbcCommand oCmd=null;
			// Cleared first so the finally block disposes only commands created by this call, not
			// ones left by an earlier IssueNonQuery.
			_SQLCommand = null;
			_OleDbCommand = null;

			if(CSGlobals.DBMS == CSConstants.SQL_SERVER)
			{
				// On first use, after CloseDB or after a failed connect, tries once to connect and
				// gives up with a localized message if that fails.
				if(_SQLConnection == null)
				{
					MakeConnection();

					if(_SQLConnection == null)
					{
						if(CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MessageBox.Show("No se pudo establecer la conexión a la base de datos");
						}
						else
						{
							MessageBox.Show("A connection to the Database could not be established");
						}
					
						return null;
					}
				}
				_SQLCommand = new SqlCommand();
			}
			else if((CSGlobals.DBMS == CSConstants.POSTGRE) || (CSGlobals.DBMS == CSConstants.MY_SQL))
			{
				if(m_ODBCConnection == null)
				{
					MakeConnection();

					if(m_ODBCConnection == null)
					{
						if(CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MessageBox.Show("No se pudo establecer la conexión a la base de datos");
						}
						else
						{
							MessageBox.Show("A connection to the Database could not be established");
						}

						return null;
					}
				}
				oCmd = new OdbcCommand();
			}
			else if(CSGlobals.DBMS == CSConstants.ACCESS)
			{
				if(_OleDbConnection == null)
				{
					MakeConnection();

					if(_OleDbConnection == null)
					{
						if(CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MessageBox.Show("No se pudo establecer la conexión a la base de datos");
						}
						else
						{
							MessageBox.Show("A connection to the Database could not be established");
						}

						return null;
					}
				}
				_OleDbCommand = new OleDbCommand();
			}

			DataSet ds = null;
			try
			{
				if(DataSetName == null)
				{
					ds = new DataSet();
				}
				else
				{
					ds = new DataSet(DataSetName);
				}

				if(CSGlobals.DBMS == CSConstants.SQL_SERVER)
				{
					_SQLCommand.CommandText = SQLQuery;
					_SQLCommand.Connection = _SQLConnection;

					// The shared connection may have been closed elsewhere, so it is reopened
					// before filling.
					if(_SQLConnection.State == ConnectionState.Closed) _SQLConnection.Open();

					_SQLDataAdapter = new SqlDataAdapter();
					_SQLDataAdapter.SelectCommand = _SQLCommand;
					_SQLDataAdapter.Fill(ds);
				}
				else if((CSGlobals.DBMS == CSConstants.POSTGRE) || (CSGlobals.DBMS == CSConstants.MY_SQL))
				{
					oCmd.CommandText = SQLQuery;
					oCmd.Connection = m_ODBCConnection;

					if(m_ODBCConnection.State == ConnectionState.Closed)
					{
						oCmd.Connection.Open();
					}

					// Reuses the adapter made by MakeConnection. Fill adds a table to ds, which
					// callers read as Tables[0].
					m_ODBCAdapt.SelectCommand=oCmd;
					m_ODBCAdapt.Fill(ds);
				}
				else if(CSGlobals.DBMS == CSConstants.ACCESS)
				{
					_OleDbCommand.CommandText = SQLQuery;
					_OleDbCommand.Connection = _OleDbConnection;

                    // This branch does not reopen a closed connection itself; DbDataAdapter.Fill
                    // opens a closed connection and closes it again afterwards.
                    _OleDbDataAdapter = new OleDbDataAdapter();
					_OleDbDataAdapter.SelectCommand = _OleDbCommand;
					_OleDbDataAdapter.Fill(ds);
				}
			}
			catch(Exception ex)
			{

				// A DataSet named "test" fails without any message, but ds still becomes null.
				if(DataSetName.CompareTo("test") != 0)
				{
					string message = "Error running query ";
					message += DataSetName;
					message += "\n";
					message += ex.Message;
					MessageBox.Show(message);

					if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
					{
						string msgText = "Query: " + SQLQuery;
						frmCSMessageBox msgbox = new frmCSMessageBox (msgText, 3);
					}
				}
				ds = null;
			}
			finally
			{
				// Only commands are disposed here. Connections stay open for the next call until
				// CloseDB releases them.
				if(oCmd != null) oCmd.Dispose();
				if(_SQLCommand != null) _SQLCommand.Dispose();
				if(_OleDbCommand != null) _OleDbCommand.Dispose();
			}
			return ds;
		}



		/// <summary>
		/// Runs INSERT, UPDATE or DELETE text and returns the affected row count. Returns -1 when
		/// no connection can be made or execution fails. With a DBMS value matching no branch,
		/// nothing runs and 0 is returned.
		/// </summary>
		public static int IssueNonQuery(string NonQuery)
		{
			int nRowsUpdated = 0;
			try
			{
				if(CSGlobals.DBMS == CSConstants.SQL_SERVER)
				{
					if(_SQLConnection == null)
					{
						MakeConnection();

						// No second message here, because MakeConnection has already shown its
						// error.
						if(_SQLConnection == null) return -1;
					}

					_SQLCommand = new SqlCommand(NonQuery);
					_SQLCommand.Connection = _SQLConnection;

					nRowsUpdated = _SQLCommand.ExecuteNonQuery();
				}
				else if((CSGlobals.DBMS == CSConstants.POSTGRE) || (CSGlobals.DBMS == CSConstants.MY_SQL))
				{
					if(m_ODBCConnection == null)
					{
						MakeConnection();

						if(m_ODBCConnection == null)
						{
							return -1;
						}
					}	
			
					// The shared connection may have been closed since the last call, so it is
					// reopened before executing.
					if(m_ODBCConnection.State == ConnectionState.Closed)
					{
						m_ODBCConnection.Open();
					}

					// The ODBC command is bound to the connection it was created on. CloseDB nulls
					// both, so after a reconnect a new command is built on the new connection.
					if(m_SQLStatement == null)
					{
						m_SQLStatement = m_ODBCConnection.CreateCommand();
					}

					m_SQLStatement.CommandText = NonQuery;

					nRowsUpdated = m_SQLStatement.ExecuteNonQuery();
				}
				else if(CSGlobals.DBMS == CSConstants.ACCESS)
				{
					if(_OleDbConnection == null)
					{
						MakeConnection();

						if(_OleDbConnection == null) return -1;
					}
					_OleDbCommand = new OleDbCommand(NonQuery);
					_OleDbCommand.Connection = _OleDbConnection;

					nRowsUpdated = _OleDbCommand.ExecuteNonQuery();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				// Returning -1 lets callers tell a failure from an update that touched no rows,
				// which returns 0.
				nRowsUpdated = -1;

				//this shows the non query for the reseller so he can check what is going on
				if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_RESELLER)
					MessageBox.Show(NonQuery);
			}
			finally
			{

			}
			return nRowsUpdated;
		}

		/// <summary>
		/// Builds a command on this program's connection for SQL whose values are passed as
		/// parameters: one "?" in the SQL for each value, in order.
		/// </summary>
		private static IDbCommand MakeParameterCommand(string sql, object[] values)
		{
			IDbConnection connection;
			if (CSGlobals.DBMS == CSConstants.SQL_SERVER)
			{
				if (_SQLConnection == null) MakeConnection();
				connection = _SQLConnection;
				// SqlClient takes named parameters, so each ? becomes @p0, @p1, ...
				string[] parts = sql.Split('?');
				// For example, "A = ? AND B = ?" splits into three parts and is rebuilt as "A =
				// @p0 AND B = @p1". Every "?" counts, including one inside a quoted literal, so
				// the number of "?" must equal values.Length.
				sql = parts[0];
				for (int i = 1; i < parts.Length; i++) sql += "@p" + (i - 1) + parts[i];
			}
			else if (CSGlobals.DBMS == CSConstants.ACCESS)
			{
				if (_OleDbConnection == null) MakeConnection();
				connection = _OleDbConnection;
			}
			else
			{
				if (m_ODBCConnection == null) MakeConnection();
				connection = m_ODBCConnection;
			}
			// Null when MakeConnection failed, which has already shown its message; callers treat
			// null as failure.
			if (connection == null) return null;
			if (connection.State == ConnectionState.Closed) connection.Open();
			IDbCommand command = connection.CreateCommand();
			command.CommandText = sql;
			// The names @p0, @p1 and so on match the rewritten SqlClient text. OLE DB and ODBC
			// bind "?" by position, so for them the order of adding is what matters.
			for (int i = 0; i < values.Length; i++)
			{
				IDbDataParameter parameter = command.CreateParameter();
				parameter.ParameterName = "@p" + i;
				// A null value is sent as DBNull.Value, which is SQL NULL.
				parameter.Value = values[i] ?? DBNull.Value;
				command.Parameters.Add(parameter);
			}
			return command;
		}

		/// <summary>GetDataSet for SQL with "?" placeholders, the values given in order.</summary>
		public static DataSet GetDataSet(string DataSetName, string SQLQuery, params object[] values)
		{
			IDbCommand command = null;
			try
			{
				command = MakeParameterCommand(SQLQuery, values);
				if (command == null) return null;
				System.Data.Common.DbDataAdapter adapter;
				if (command is SqlCommand) adapter = new SqlDataAdapter((SqlCommand)command);
				else if (command is OleDbCommand) adapter = new OleDbDataAdapter((OleDbCommand)command);
				else adapter = new OdbcDataAdapter((OdbcCommand)command);
				DataSet ds = new DataSet(DataSetName);
				adapter.Fill(ds);
				return ds;
			}
			catch (Exception ex)
			{
				if (DataSetName.CompareTo("test") != 0)
					MessageBox.Show("Error running query " + DataSetName + "\n" + ex.Message);
				return null;
			}
			finally
			{
				// Disposes the command but leaves the shared connection open for later calls.
				if (command != null) command.Dispose();
			}
		}

		/// <summary>IssueNonQuery for SQL with "?" placeholders, the values given in order.</summary>
		public static int IssueNonQuery(string NonQuery, params object[] values)
		{
			IDbCommand command = null;
			try
			{
				command = MakeParameterCommand(NonQuery, values);
				if (command == null) return -1;
				return command.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return -1;
			}
			finally
			{
				if (command != null) command.Dispose();
			}
		}

		/// <summary>
		/// Produces an unused card number. The first row of NextAvailableNumber supplies a flag and
		/// a counter; if that query fails, the flag stays false and the counter stays 1. An empty
		/// table makes Rows[0] throw out of this method. Returns null only when the date-based
		/// search below cannot query Members.
		/// </summary>
		public static string GenerateDefaultCardNumber()
		{
			bool UsingCSlogic = false;
			int NextAvailableNumber = 1;
			int iInc = 1;
			string sCardnum = "0";
			string SQLQuery = "Select * from NextAvailableNumber order by nextID DESC";
			DataSet dsINCNAGetter = null;

			dsINCNAGetter = GetDataSet("nextAvailable", SQLQuery);
			if(dsINCNAGetter != null)
			{
				if((CSGlobals.DBMS == CSConstants.MY_SQL) || (CSGlobals.DBMS == CSConstants.POSTGRE)
					|| (CSGlobals.DBMS == CSConstants.ACCESS) || (CSGlobals.DBMS == CSConstants.SQL_SERVER))
				{
					UsingCSlogic = (bool)dsINCNAGetter.Tables[0].Rows[0]["UsingCSlogic"];
				}
				else
				{
					string temp = dsINCNAGetter.Tables[0].Rows[0]["UsingCSlogic"].ToString();
					int temp2 = System.Convert.ToInt32(temp);
					UsingCSlogic = ( (temp2 == 0) ? false : true);
				}

				NextAvailableNumber = ((int)dsINCNAGetter.Tables[0].Rows[0]["NextAvailableNumber"]);

			}

			// Counter path: probes Members for the counter, steps past taken numbers, stores the
			// number after the chosen one and returns it. For example, counter 57 with 57 and 58
			// taken gives 59 and stores 60; in a multi-club setup, club 3 turns it into "0359".
			if(!UsingCSlogic)
			{
				StringBuilder SQLMem = new StringBuilder();
				bool fetch = true;
				StringBuilder SQLUpdate;

				// NOTE: this only works for numerical card numbers!
				while(fetch)
				{
					SQLMem.Remove(0, SQLMem.Length);
					SQLMem.Append("Select * from Members WHERE CardNumber = '");
					SQLMem.Append(NextAvailableNumber);
					SQLMem.Append("'");

					DataSet dsAvail = GetDataSet("is available", SQLMem.ToString());

					// A failed probe, which returns null, ends the search as if the number were
					// free.
					if( (dsAvail != null) && (dsAvail.Tables[0].Rows.Count > 0))
					{
						fetch = true;
						NextAvailableNumber++;
					}
					else
					{
						fetch = false;
					}
				}

				// The stored value is the chosen number plus one, so the next call starts its
				// search there.
				SQLUpdate = new StringBuilder("UPDATE NextAvailableNumber SET NextAvailableNumber = ", 120);
				SQLUpdate.Append(NextAvailableNumber + 1);

				IssueNonQuery(SQLUpdate.ToString());

				// iInc keeps its initial value 1 on this path, so the card text is set from the
				// counter.
				if(iInc != 0)
				{
					sCardnum = NextAvailableNumber.ToString();
					if(CSGlobals.IsMultiClub)
					{
						// Club IDs below 10 get a leading zero so the prefix has two digits.
						if(CSGlobals.ClubID < 10)
							sCardnum = "0" + CSGlobals.ClubID.ToString() + sCardnum;
						else
							sCardnum = CSGlobals.ClubID.ToString() + sCardnum;

						return sCardnum;
					}
				}
			}
			else  // UsingCSlogic
			{
				// Date path: candidates start from a two-digit year, a two-digit month and "001",
				// so March 2024 first tries "2403001". If that is taken, iInc becomes 2403002,
				// which is over 999 and so written with eight digits as "02403002". This repeats
				// until Members has no match.
				string SubsysNum = "001";
				DateTime sdt = DateTime.Now;
				int tMon = sdt.Month;
				int tYr = ( sdt.Year % 100 );
				string tEntry = Convert.ToString( tYr ).PadLeft(2, '0') + Convert.ToString( tMon ).PadLeft(2, '0');
				sCardnum = tEntry + SubsysNum;

				iInc = int.Parse(sCardnum);

				while(true)
				{
					string SQLGetCNs = "Select CardNumber from Members where CardNumber = '" + sCardnum + "'";

					DataSet dsGetCNs = GetDataSet("CardNumbers", SQLGetCNs);

					// Added this check for NULL because we could get to this spot and not be able to
					// query the data base because it is NOT open!
					if( dsGetCNs == null )
					{
						return( null );
					}

					int iFound = dsGetCNs.Tables[0].Rows.Count;

					if (iFound == 0)
						break;

					else
					{
						if (iInc > 999)
							sCardnum = (iInc = (iInc + 1)).ToString("00000000");
						else
							sCardnum = (iInc = (iInc + 1)).ToString("0000000");

					}
				}  // while(true)
			} //end of else for using cslogic
			return sCardnum;
		}

		/// <summary>
		/// Counts members whose deleted flag is 0. Returns -1 when the query fails and 1 when the
		/// count cannot be read.
		/// </summary>
		public static int GetNumOfMembers()
		{
			int retVal = 1;
			try
			{
				string SQLQuery = "SELECT count(*) FROM Members where deleted = 0";
				DataSet ds = GetDataSet("MembersCount", SQLQuery);
				if(ds == null) 
				{
					return -1;
				}
			
				retVal = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
			}
			catch
			{
				//don't throw the error. If you can't find the members for some reason - just 
				// use the value of 1 for now.
				return retVal;
			}
			return retVal;
		}

		/// <summary>
		/// Returns the MemberID holding InCardNumber, or MEMBER_ID_DOES_NOT_EXIST when none does.
		/// It throws when the query fails, so an error cannot be mistaken for a free number. Single
		/// quotes are doubled to keep the text one SQL literal. A null card becomes an empty
		/// literal and matches members with an empty CardNumber. If several members share the
		/// number, the first returned row wins.
		/// </summary>
		public static int CardNumberExists(string InCardNumber)
		{
			DataSet dsMember = null;
			int MemberID = CSConstants.MEMBER_ID_DOES_NOT_EXIST;
			string SQLQuery;

			string safeCardNumber = (InCardNumber == null) ? null : InCardNumber.Replace("'", "''");
			SQLQuery = "Select MemberID from Members where CardNumber = '" + safeCardNumber + "'";

			dsMember = GetDataSet("EnsureUniqueCardNumber", SQLQuery);
			if(dsMember == null)
			{
				System.Exception ex = new System.Exception("Error Retrieving Card Number");
				throw ex;
			}
			if(dsMember.Tables[0].Rows.Count != 0)
			{
				MemberID = (int)dsMember.Tables[0].Rows[0]["MemberID"];
			}
			dsMember.Dispose();

			return MemberID;
		}

		/// <summary>
		/// Returns the new expiration as yyyymmdd, or -1 when the plan is missing or its row cannot
		/// be read. A plan with a non-zero EndDate returns that fixed date. Otherwise Duration and
		/// Multiplier are applied to OldExpiration's date with its time of day dropped. Also sets
		/// the StartDate and EndDate properties from the plan row.
		/// </summary>
		public static int CalculateExpirationDate(System.DateTime OldExpiration, int PlanID)
		{
			string SQLQuery;
			string EndInfo;
			DataSet dsMem = null;
			System.DateTime Expiration =
				new System.DateTime(OldExpiration.Year, OldExpiration.Month, OldExpiration.Day);
			int Mult = 1;
			int retVal = -1;

			int endDate = 0;

			m_PlanStartDate = 0;

			try
			{
				SQLQuery = "Select * from MembershipPlan WHERE PlanID = " + PlanID;

				dsMem = GetDataSet("MembershipPlans", SQLQuery);
				if(dsMem == null) 
				{
					return -1;
				}

				if(dsMem.Tables[0].Rows.Count == 0)
				{
					dsMem.Dispose();
					return -1;
				}

				EndInfo = (string)dsMem.Tables[0].Rows[0]["Duration"];

				if((CSGlobals.DBMS == CSConstants.MY_SQL) || (CSGlobals.DBMS == CSConstants.POSTGRE)
					|| (CSGlobals.DBMS == CSConstants.ACCESS) || (CSGlobals.DBMS == CSConstants.SQL_SERVER))
				{
					// The unboxing cast must match the column's stored type exactly, Int16 for the
					// listed back ends. A mismatch throws InvalidCastException, which the catch
					// turns into -1.
					Mult = (short)dsMem.Tables[0].Rows[0]["Multiplier"];
				}
				else
				{
					Mult = (int)dsMem.Tables[0].Rows[0]["Multiplier"];
				}


				endDate = Convert.ToInt32(dsMem.Tables[0].Rows[0]["EndDate"]);
				
				m_PlanEndDate = endDate;
				m_PlanStartDate = Convert.ToInt32(dsMem.Tables[0].Rows[0]["StartDate"]);
				if (endDate == 0)
				{
					retVal = CalculateExpiration(Expiration, EndInfo, Mult);
				}
				else
				{
					retVal = endDate;
				}


			}
			catch
			{
				retVal = -1;
			}

			dsMem.Dispose();
			return retVal;
		}

		/// <summary>
		/// Adds Multiplier units to StartDate and returns yyyymmdd: "D" adds days, "W" adds weeks
		/// (Multiplier × 7 days), "M" adds months and "Y" adds years. AddMonths clamps to the end
		/// of the month, so 31 Jan 2024 plus one "M" gives 20240229. Any other code, lowercase
		/// letters included, returns LIFE_TIME_EXPIRATION.
		/// </summary>
		public static int CalculateExpiration(DateTime StartDate, string Duration, int Multiplier)
		{
			if( Duration.CompareTo("D") == 0 )
			{
				StartDate = StartDate.AddDays(Multiplier);
			}
			else if( Duration.CompareTo("W") == 0 )
			{
				Multiplier = Multiplier * 7;
				StartDate = StartDate.AddDays( Multiplier );
			}
			else if( Duration.CompareTo("M") == 0 )
			{
				StartDate = StartDate.AddMonths( Multiplier );
			}
			else if( Duration.CompareTo("Y") == 0 )
			{
				StartDate = StartDate.AddYears( Multiplier );
			}
			else // Duration == "L" for Lifetime Membership
			{
				return(CSConstants.LIFE_TIME_EXPIRATION);
			}

			return(GetDate(StartDate));
		}

		/// <summary>
		/// Money is a count of hundredths. For example, 1205 has remainder 5, padded to ".05", and
		/// whole part 12, giving "12.05"; 12345 gives "123.45". Zero returns "0.00", or the
		/// culture's currency form of 0 when a sign is wanted. Negative amounts are formatted from
		/// their absolute value and then prefixed with "-".
		/// </summary>
		public static string FormatNumberToMoney(int Money, bool IncludeDollarSign)
		{
			string retVal = "0.00";
			string dec = "00";
			string temp = "00";
			int mod = 0;

			if (Money == 0)
			{
				if (IncludeDollarSign)
				{
					retVal = string.Format("{0:c}", 0);
				}
				return retVal;
			}

			bool negative = false;
			if (Money < 0)
			{
				Money = Money * -1;
				negative = true;
			}

			mod = Money % 100;
			if(mod == 0)
			{
				dec = ".00";
			}
			else if(mod < 10)
			{
				dec = ".0" + mod;
			}
			else
			{
				dec = "." + (Money % 100);
			}

			Money /=100;
			temp = Money.ToString();
			retVal = temp + dec;

			if (IncludeDollarSign)
			{
				// Retrieve the number with all formatting removed format the text using the
				// current culture! 
				int num = RemoveFormatting(retVal);
				// For example, "123.45" is stripped back to 12345, divided by 100 and formatted
				// with the current culture's currency symbol and separators, such as "$123.45" for
				// US English.
				retVal = string.Format("{0:c}", Convert.ToDouble(num) / 100 );
			}

			if (negative)
			{
				retVal = "-" + retVal;
			}


			return retVal;
		}

		/// <summary>
		/// Keeps only the digits 0-9 and parses them, so "-$1,234.50" becomes 123450 with the sign
		/// and separators dropped. Null, empty or digit-free text, and values too large for an int,
		/// return 0.
		/// </summary>
		public static int RemoveFormatting(string StringIn)
		{
			int retVal = 0;
			char ch = '0';

			if( (StringIn == null) || (StringIn.Length == 0) )
				return( retVal );

			StringBuilder retString = new StringBuilder(StringIn.Length);

			int iLen = StringIn.Length;
			for(int c = 0; c < iLen; c++)
			{
				ch = StringIn[c];

				if( (ch >= '0') && (ch <= '9') )
				{
					retString.Append(ch);
				}
			}

			try
			{
				retVal = System.Convert.ToInt32(retString.ToString());
			}
			catch
			{
			}

			return( retVal );
		}

        /// <summary>
        /// Disposes the ODBC command, adapter and connection and the SQL Server connection, nulling
        /// each so the next GetDataSet or IssueNonQuery rebuilds them through MakeConnection. The
        /// Access connection field is left as it is.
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

            if (_SQLConnection != null)
            {
                _SQLConnection.Close();
                _SQLConnection.Dispose();
                _SQLConnection = null;
            }
        }

		/// <summary>
		/// Selects the item whose ToString equals SetTo, comparing case-sensitively. With no match,
		/// index 0 is selected. An empty box is left untouched.
		/// </summary>
		public static void SetComboBoxTo(string SetTo, ComboBox c)
		{
			if (c.Items.Count == 0)
			{
				return;
			}

			if(SetTo == null || SetTo.Length == 0)
			{
				// This -1 is overwritten below: a null or empty SetTo matches no item unless an
				// item's text is empty, so the box ends on index 0.
				c.SelectedIndex = -1;
			}

			int ourselectedIndex = -1;
			//look for the string in the combo box, -1 if not found
			for(int index = 0; index < c.Items.Count; index++)
			{
				if( String.Compare(SetTo, c.Items[index].ToString()) == 0 )
				{
					ourselectedIndex = index;
					break;
				}
			}

			//if we didn't find it, just set it to the first index
			if(ourselectedIndex == -1)
			{
				ourselectedIndex = 0;
			}
			c.SelectedIndex = ourselectedIndex;
		}

		/// <summary>
		/// Returns the highest numeric card number plus one as text; for example, "99999" gives
		/// "100000". If the highest number does not parse as an unsigned 64-bit integer, "0" is
		/// returned.
		/// </summary>
		public static string GetNextAvailableCardNumber()
		{
			ulong NextCardNumber = 0;
			string HighestNumber = GetHighestCardNumber();

			try
			{
				// we are only looking for numbers that are like 123456 or 12345, etc, so use 
				// unsigned int64 (ulong)
				NextCardNumber = System.Convert.ToUInt64(HighestNumber);
			}
			catch
			{
				return("0");
			}

			NextCardNumber++;
			return(NextCardNumber.ToString());
		}

		/// <summary>
		/// Finds the largest numeric-looking card among non-deleted members, where the first
		/// character is 1-9 and the last is a digit. Sorting by length first and then by text
		/// orders digit strings by value, so "1000" comes before "999". Only the end characters are
		/// checked, so a card such as "1A2" can come back. "0" is returned when no row matches,
		/// because Rows[0] throws into the catch, or when the query fails.
		/// </summary>
		public static string GetHighestCardNumber()
		{
			string CardNum = "0";
			// we are only trying to get the digits, so look where the 1st character is a number, and 
			// then also make sure the last character is a number also.
			string SQLMem =  "Select CardNumber from Members WHERE deleted = 0 AND left(CardNumber,1) IN ('1','2','3','4','5','6','7','8','9') " +
				"AND right(CardNumber,1) IN ('1','2','3','4','5','6','7','8','9','0') "+
				"order by len(CardNumber) DESC, CardNumber DESC";

			try
			{
				DataSet dsMem = null;
				dsMem = GetDataSet("highestNumber", SQLMem);

				if(dsMem != null)
				{
					if(dsMem.Tables[0].Rows[0][0].ToString().Length > 0 )
					{
						CardNum = dsMem.Tables[0].Rows[0][0].ToString();
					}
				}
			}
			catch(Exception ex)
			{
				string temp = ex.Message;

				// just return zero, and the system will default to a 12 digit number
				CardNum = "0";
			}

			return CardNum;
		}

		/// <summary>
		/// Inserts a decimal point before the last two characters of the trimmed text: "12345"
		/// gives "123.45", "45" gives ".45", "5" gives ".05" and blank gives "0.00". The characters
		/// are not checked to be digits.
		/// </summary>
		public static string FormatCurrency(string StringIn)
		{
			string numbers = StringIn.Trim();
			string retVal = StringIn;

			if(numbers.Length > 2)
			{
				//format to have 2 digits for decimals
				retVal = numbers.Substring(0, (numbers.Length - 2));
				retVal += ".";
				retVal += numbers.Substring((numbers.Length - 2), 2);
			}
			else if(numbers.Length == 2)
			{
				retVal = "." + numbers;
			}
			else if(numbers.Length == 1)
			{
				retVal = ".0" + numbers;
			}
			else
			{
				retVal = "0.00";
			}

			return retVal;
		}

		/// <summary>
		/// percent holds thousandths. For example, 12345 splits into 12 and remainder 345, giving
		/// "12.345"; 12005 gives "12.005" and 12050 gives "12.050". Zero is returned with two
		/// decimals, as "0.00" or "0.00 %".
		/// </summary>
		public static string FormatNumberToPercent(int percent, bool IncludePercentSign)
		{
			string retVal = "0.00";
			string dec = "00";
			int mod = 0;

			if (percent == 0)
			{
				if (IncludePercentSign)
					retVal = "0.00 %";

				return retVal;
			}

			mod = percent % 1000;
			if(mod == 0)
			{
				dec = ".000";
			}
			else if(mod < 10)
			{
				dec = ".00" + mod;
			}
			else if(mod < 100)
			{
				dec = ".0" + mod;
			}
			else // we are using the mod from 1000, so all 3 digit would be 100 - 999.
			{
				dec = "." + mod;
			}

			retVal = (percent / 1000) + dec;

			if(IncludePercentSign)
			{
				retVal += " %";
			}

			return retVal;
		}

		/// <summary>
		/// Returns the ResponsibleMemberID recorded for memberID. Falls back to memberID itself
		/// when that column holds 0 or less, the row is missing or the query fails.
		/// </summary>
		public static int GetResponsibleMemberID(int memberID)
		{
			int retval = memberID;

			StringBuilder sb = new StringBuilder("Select * from MemberDetails WHERE MemberID = ", 100);
			sb.Append(memberID);

			DataSet ds = GetDataSet("RM", sb.ToString());
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
                retval = (int)ds.Tables[0].Rows[0]["ResponsibleMemberID"];

                if (retval <= 0)
				{
					retval = memberID;
				}
			}

			return retval;
		}

		/// <summary>
		/// Grants passes guest passes that expire one guest-pass period from now, using Duration
		/// and Multiplier from the first GuestPassSettings row. MembershipID is written as 0, and
		/// both the original and the remaining quantity start at passes. If the settings query
		/// fails, nothing is inserted.
		/// </summary>
		public static void PostGuestPasses(int memberID, int passes)
		{
			string sql = "SELECT * FROM GuestPassSettings";
			DataSet ds = GetDataSet("GPS", sql);

			if(ds != null)
			{
                int mult = (int)ds.Tables[0].Rows[0]["Multiplier"];
				string dur =  ds.Tables[0].Rows[0]["Duration"].ToString();

				DateTime nowIs = DateTime.Now;
				int exp = CalculateExpiration(nowIs, dur, mult);

				StringBuilder sb = new StringBuilder("INSERT INTO GuestPasses (MemberID,MembershipID,OrigQtyUnits,UnitsRemaining,ExpirationDate) VALUES(", 250);
				sb.Append(memberID);
				sb.Append(",0,");
				sb.Append(passes);
				sb.Append(",");
				sb.Append(passes);
				sb.Append(",");
				sb.Append(exp);
				sb.Append(")");

				IssueNonQuery(sb.ToString());
			}

		}

		/// <summary>
		/// Builds a readable description of a GeneralLedger entry and sets QbItemNumber as a side
		/// output. The entry's TableToLinkTo picks the table holding the item, and LinkedTableID
		/// gives its key. When nothing matches, both stay "UNDEFINED". Refund sales types get "
		/// REFUND" appended, even to "UNDEFINED".
		/// </summary>
		public static string GetDescriptionOfTransaction(int generalLedgerID)
		{
			int tableToLinkTo = 0;
			int tableID = 0;
			int salesTypeID = 0;

			string description = "UNDEFINED";
			_QbItemNumber = "UNDEFINED";

			string getDescForI =  "Select * from GeneralLedger WHERE generalLedgerID = ";
			getDescForI += generalLedgerID.ToString();

			DataSet dsDescr = GetDataSet("gl", getDescForI);
			if(dsDescr != null && dsDescr.Tables[0].Rows.Count > 0)
			{
				tableToLinkTo =  Convert.ToInt32(dsDescr.Tables[0].Rows[0]["TableToLinkTo"]);
				tableID = Convert.ToInt32(dsDescr.Tables[0].Rows[0]["LinkedTableID"]);
                salesTypeID = Convert.ToInt32(dsDescr.Tables[0].Rows[0]["SalesTypeID"]);

                DataSet dsDescTable = null;
				int dsCount = 0;
				// Capacity is 250 with a hard maximum of 500 characters; appending past 500 throws
				// ArgumentOutOfRangeException.
				StringBuilder GD = new StringBuilder(250, 500);
				if(tableToLinkTo == 3) // membership plan
				{
					GD.Append("Select * from MembershipPlan Where PlanID = ");
					GD.Append(tableID);
					dsDescTable = GetDataSet("table", GD.ToString());
					dsCount = dsDescTable.Tables[0].Rows.Count;

					if(dsCount == 1)
					{
						description = dsDescTable.Tables[0].Rows[0]["Name"].ToString();
						_QbItemNumber = "mem-" + dsDescTable.Tables[0].Rows[0]["PlanID"].ToString();
					}
				}
                else if(tableToLinkTo == 6) // fees
				{
					GD.Remove(0, GD.Length);
					GD.Append("Select * from Fees Where FeeID = ");
					GD.Append(tableID);
					dsDescTable = GetDataSet("table", GD.ToString());
					dsCount = dsDescTable.Tables[0].Rows.Count;

					if(dsCount == 1)
					{
						description = dsDescTable.Tables[0].Rows[0]["Description"].ToString();
						_QbItemNumber = "fee-" + dsDescTable.Tables[0].Rows[0]["FeeID"].ToString();
					}
				}
				else if(tableToLinkTo == 5) // inventory items
				{
					GD.Remove(0, GD.Length);
					GD.Append("Select * from InventoryItems WHERE ItemID = ");
					GD.Append(tableID);
					dsDescTable = GetDataSet("inventory desc", GD.ToString());

					if(dsDescTable != null && dsDescTable.Tables[0].Rows.Count > 0)
					{
						description = dsDescTable.Tables[0].Rows[0]["Description"].ToString();
                        _QbItemNumber = dsDescTable.Tables[0].Rows[0]["SKU"].ToString();
                    }
				}
                else if(tableToLinkTo == 10) // locker number
                {
                    GD.Remove(0, GD.Length);
                    GD.Append("Select LockerNumber.*, LockerType.* FROM LockerNumber INNER JOIN LockerType ON LockerNumber.LockerTypeID = LockerType.LockerTypeID where lockernumber.lockernumberID = ");
                    GD.Append(tableID);
                    dsDescTable = GetDataSet("table", GD.ToString());

                    if (dsDescTable != null && dsDescTable.Tables[0].Rows.Count > 0)
                    {                      
                        description = dsDescTable.Tables[0].Rows[0]["Description"].ToString();
                        description += " # ";
                        description += dsDescTable.Tables[0].Rows[0]["LockerNumber"].ToString();

                        // The IDs are joined without a separator, so locker 12 of type 3 gives
                        // "locker-123".
                        _QbItemNumber = "locker-" + dsDescTable.Tables[0].Rows[0]["LockerNumberID"].ToString() + dsDescTable.Tables[0].Rows[0]["LockerTypeID"].ToString();
                    }
                }
                else if (tableToLinkTo == 19) // payment options
                {
                    GD.Remove(0, GD.Length);
                    GD.Append("Select * from PaymentOptions Where PaymentOptionsID = ");
                    GD.Append(tableID);
                    dsDescTable = GetDataSet("payment options description", GD.ToString());

                    if (dsDescTable != null && dsDescTable.Tables[0].Rows.Count > 0)
                    {
                        // Payment options set only the description, so QbItemNumber stays
                        // "UNDEFINED".
                        description = dsDescTable.Tables[0].Rows[0]["Description"].ToString();
                    }
                }
			}

			// IF WE ARE A REFUND ADD THAT WORD SO THE RECORD CONTAINS IT
			if( (salesTypeID == 18) || (salesTypeID == 8) )
				description += " REFUND";


			return description;

		}

		//Some computers use a different decimal separator (i.e. France &
		// Spain) (Working for International!)  In that case, a period cannot be used
		// to separate whole from partial digits.
		public static string fixDecimalsText(string text)
		{

			// DETERMINE LOCALE decimal separator!
			bool commaIsSeparater = false;
			// The current culture's currency text for 1.50 shows its decimal separator. A comma
			// anywhere after the first character marks a comma-decimal culture, and then both ','
			// and '.' count as separators below.
			try
			{
				string tempTest = String.Format("{0:c}", Convert.ToDouble(1.50));
				if (tempTest.IndexOf(',') > 0)
					commaIsSeparater = true;
			}
			catch (Exception ex2)
			{
				// just continue on and use the default pivot of the decimal place as a period!
			}

			//enforce 2 place for dollar and 3 place for percentage
			char ch;
			bool foundDecimalPt = false;
			int digitsAfterDecimal = 0;

			int iLen = text.Length;
			// Counts the characters after the last separator, resetting at each one, so in
			// "1,234.5" under a comma culture only "5" counts.
			for(int c = 0; c < iLen; c++)
			{
				ch = text[c];
				if (ch == '.')
				{
					digitsAfterDecimal = 0;
					foundDecimalPt = true;
				}
				else if ((commaIsSeparater) && (ch == ','))
				{
					digitsAfterDecimal = 0;
					foundDecimalPt = true;
				}
				else
				{
					if(foundDecimalPt)
					{
						digitsAfterDecimal++;
					}
				}
			}

			// Pads or trims to two decimals: "12" and "12." become "12.00", "12.5" becomes
			// "12.50", and "12.345" loses one character to "12.34" without rounding. A missing
			// separator is added as '.', whatever the culture.
			if (!foundDecimalPt)
			{
				text += ".00";
			}
			else if (digitsAfterDecimal == 0)
			{
				text += "00";
			}
			else if (digitsAfterDecimal == 1)
			{
				text += "0";
			}
			else if (digitsAfterDecimal > 2)
			{
				try
				{
					text = text.Substring(0, (text.Length - (digitsAfterDecimal - 2)));
				}
				catch (Exception ex3)
				{
					// just continue on rather than throw messy exception messages to the user!
				}
			}

			return text;
		}

		/// <summary>
		/// Pads to three decimals after the first '.': "5" becomes "5.000", "5.2" becomes "5.200"
		/// and "5.25" becomes "5.250". Text with more than three decimals is returned unchanged.
		/// </summary>
		public static string fixPercentageText(string text)
		{
			//enforce 2 place for dollar and 3 place for percentage
			char ch;
			bool foundDecimalPt = false;
			int digitsAfterDecimal = 0;

			int iLen = text.Length;
			for(int c = 0; c < iLen; c++)
			{
				ch = text[c];
				if (ch == '.')
				{
					foundDecimalPt = true;
				}
				else
				{
					if(foundDecimalPt)
					{
						digitsAfterDecimal++;
					}
				}
			}

			if (!foundDecimalPt)
			{
				text += ".000";
			}
			else if (digitsAfterDecimal == 0)
			{
				text += "000";
			}
			else if (digitsAfterDecimal == 1)
			{
				text += "00";
			}
			else if (digitsAfterDecimal == 2)
			{
				text += "0";
			}

			return text;
		}

		/// <summary>
		/// Copies the database file at DatabaseName into InstallDir's database/backup folder,
		/// creating the folder if needed. The backup name carries the day of the month, so on the
		/// 7th it is "elreria.mdb7". That gives at most 31 backups, each overwriting the one from
		/// the same day a month earlier. Errors are only shown as messages.
		/// </summary>
		public static void BackupDatabase()
		{
			try
			{
				string dsstring = CSGlobals.DatabaseName;

				string backupPath = CSGlobals.InstallDir;
				if (!(backupPath.EndsWith ("/")))
					backupPath += "/";
				backupPath += "database/backup";

				string backupName = "elreria.mdb";
				int date = CSUtilities.GetDate(DateTime.Now);
				date = date % 100;
				backupName += date;

				if(!(Directory.Exists(backupPath)))
				{
					Directory.CreateDirectory(backupPath);
				}

				File.Copy(dsstring, backupPath + "/" + backupName, true);
			}
			catch(Exception ex)
			{
				if(CSGlobals.ClubRegion == CSConstants.SPANISH)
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
		/// Compacts ElreRia.mdb under InstallDir/database into backup.mdb through the JRO Jet
		/// engine, copies the compacted file over the original, deletes the copy and reconnects.
		/// CloseDB runs first to release the shared ODBC and SQL Server connections. A failed
		/// compaction returns before MakeConnection, so the next ODBC or SQL Server query
		/// reconnects on its own.
		/// </summary>
		public static void CompactAccessDB()
		{
			CloseDB();

			// Changes the global InstallDir so it ends in "/", which also affects later path
			// building elsewhere.
			if (!(CSGlobals.InstallDir.EndsWith ("/")))
				CSGlobals.InstallDir += "/";

			String databasePath = CSGlobals.InstallDir + "database/";
			String src = databasePath + "ElreRia.mdb";
			String dst = "backup.mdb";

			String strSource = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + src +
                ";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Password=YOUR_DB_PASSWORD;";

			try
			{
				JRO.JetEngine jetEng = new JRO.JetEngineClass();
				String strSrc = strSource;
				String strDest = "Provider=Microsoft.Jet.OLEDB.4.0;UID=YOUR_DB_USER;Data Source=" + databasePath + dst + 
					";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Password=YOUR_DB_PASSWORD;";

				jetEng.CompactDatabase(strSrc, strDest);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}

			try
			{
				FileInfo fileToDelete = new FileInfo(databasePath + dst);
				fileToDelete.CopyTo(src, true);
				fileToDelete.Delete();
				MessageBox.Show("Database maintenance complete");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			// Reopens the back end selected by CSGlobals.DBMS, whether or not the copy step
			// succeeded.
			MakeConnection();

		}

		/// <summary>
		/// Replaces each digit with its substitute from CSConstants. Other characters, such as
		/// spaces or dashes, pass through unchanged. A null ccNumber throws NullReferenceException
		/// when Length is read.
		/// </summary>
		public static string EncryptCreditCardNumber(string ccNumber)
		{
			string retVal = "";
			for(int c = 0; c < ccNumber.Length; c++)
			{
				if(ccNumber[c] == '0')
					retVal += CSConstants.CreditCardZero.ToString();
				else if(ccNumber[c] == '1')
					retVal += CSConstants.CreditCardOne.ToString();
				else if(ccNumber[c] == '2')
					retVal += CSConstants.CreditCardTwo.ToString();
				else if(ccNumber[c] == '3')
					retVal += CSConstants.CreditCardThree.ToString();
				else if(ccNumber[c] == '4')
					retVal += CSConstants.CreditCardFour.ToString();
				else if(ccNumber[c] == '5')
					retVal += CSConstants.CreditCardFive.ToString();
				else if(ccNumber[c] == '6')
					retVal += CSConstants.CreditCardSix.ToString();
				else if(ccNumber[c] == '7')
					retVal += CSConstants.CreditCardSeven.ToString();
				else if(ccNumber[c] == '8')
					retVal += CSConstants.CreditCardEight.ToString();
				else if(ccNumber[c] == '9')
					retVal += CSConstants.CreditCardNine.ToString();
				else
					retVal += ccNumber[c].ToString();
			}
			return retVal;
		}

		/// <summary>
		/// Replaces each of the letters Q, L, Z, B, A, D, R, J, N and P with its CSConstants value
		/// and copies other characters unchanged. A null input returns the text "NULL" rather than
		/// a null reference.
		/// </summary>
		public static string DecryptCreditCardNumber(string ccNumber)
		{
			string retVal = "";
			if (ccNumber == null)
				return "NULL";

			for(int c = 0; c < ccNumber.Length; c++)
			{
				if(ccNumber[c] == 'Q')
					retVal += CSConstants.CreditCardQ.ToString();
				else if(ccNumber[c] == 'L')
					retVal += CSConstants.CreditCardL.ToString();
				else if(ccNumber[c] == 'Z')
					retVal += CSConstants.CreditCardZ.ToString();
				else if(ccNumber[c] == 'B')
					retVal += CSConstants.CreditCardB.ToString();
				else if(ccNumber[c] == 'A')
					retVal += CSConstants.CreditCardA.ToString();
				else if(ccNumber[c] == 'D')
					retVal += CSConstants.CreditCardD.ToString();
				else if(ccNumber[c] == 'R')
					retVal += CSConstants.CreditCardR.ToString();
				else if(ccNumber[c] == 'J')
					retVal += CSConstants.CreditCardJ.ToString();
				else if(ccNumber[c] == 'N')
					retVal += CSConstants.CreditCardN.ToString();
				else if(ccNumber[c] == 'P')
					retVal += CSConstants.CreditCardP.ToString();
				else
					retVal += ccNumber[c].ToString();
			}
			return retVal;
		}

		/// <summary>
		/// Returns the MemberCardName of the first CustomMemberCard row for planID, which is
		/// appended to the SQL as given. Returns null when no row exists or the query fails.
		/// </summary>
		public static string GetCustomCardReport(string planID)
		{
			string retVal = null;
			string sql = "Select * from CustomMemberCard Where PlanID = ";
			sql += planID;

			DataSet dsCard = GetDataSet("custom card", sql);
			if(dsCard != null && dsCard.Tables[0].Rows.Count > 0)
			{
				retVal = dsCard.Tables[0].Rows[0]["MemberCardName"].ToString();
			}
			return retVal;
		}

		/// <summary>
		/// Returns "First Last" for memberID, or "UNKNOWN" when no member row is found.
		/// </summary>
		public static string GetMembersName(int memberID)
		{
			string name = "UNKNOWN";
			StringBuilder sb = new StringBuilder();

			sb.Append("Select LastName, FirstName FROM Members WHERE MemberID = ");
			sb.Append(memberID);

			DataSet ds = GetDataSet("members name", sb.ToString());

			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				name = ds.Tables[0].Rows[0]["FirstName"].ToString() + " " +  ds.Tables[0].Rows[0]["LastName"].ToString();
			}

			return name;
		}

		/// <summary>
		/// Like GetMembersName but adds the card number in parentheses: "Last, First (1234)" when
		/// lastNameFirst is true, otherwise "First Last (1234)".
		/// </summary>
		public static string GetMembersNameAndCardNumber(int memberID, bool lastNameFirst)
		{
			string name = "UNKNOWN";
			StringBuilder sb = new StringBuilder();

			sb.Append("Select LastName, FirstName,CardNumber FROM Members WHERE MemberID = ");
			sb.Append(memberID);

			DataSet ds = GetDataSet("members name", sb.ToString());

			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				if(lastNameFirst)
					name = ds.Tables[0].Rows[0]["LastName"].ToString() + ", " + ds.Tables[0].Rows[0]["FirstName"].ToString() + 
						" (" + ds.Tables[0].Rows[0]["CardNumber"].ToString() + ")" ;
				else
					name = ds.Tables[0].Rows[0]["FirstName"].ToString() + " " + ds.Tables[0].Rows[0]["LastName"].ToString() + 
						" (" + ds.Tables[0].Rows[0]["CardNumber"].ToString() + ")" ;
			}
			return name;
		}

		/// <summary>
		/// Clears this station's UsingFrontDesk flag in CheckinSettings, and does nothing unless
		/// CSGlobals.UsingFrontDesk is set.
		/// </summary>
		public static void StopFrontDesk()
		{
			if(!CSGlobals.UsingFrontDesk) return;
			string nonQ = "Update CheckinSettings Set UsingFrontDesk = 0 Where StationID = " + CSGlobals.StationID;
			IssueNonQuery(nonQ);

		}
		/// <summary>
		/// Sets this station's UsingFrontDesk flag back to 1, under the same
		/// CSGlobals.UsingFrontDesk condition as StopFrontDesk.
		/// </summary>
		public static void StartFrontDesk()
		{
			if(!CSGlobals.UsingFrontDesk) return;
			string nonQ = "Update CheckinSettings Set UsingFrontDesk = 1 Where StationID = " + CSGlobals.StationID;
			IssueNonQuery(nonQ);
		}

		/// <summary>
		/// Adds minutes to an hhmmss value and carries whole hours. For example, 235000 plus 20
		/// gives 70 minutes, then hour 24 and 10 minutes, so 241000. Hours are not wrapped past 24,
		/// and a negative minutesIn is not borrowed from the hours.
		/// </summary>
		public static int AddMinutesToTime(int timeIn, int minutesIn)
		{
			int hours = timeIn / 10000;
			int minutes = (timeIn/100) % 100;
			int seconds = timeIn%100;

			minutes += minutesIn;

			while(minutes >= 60)
			{
				hours++;
				minutes -= 60;
			}

			int retVal = hours * 10000 + minutes * 100 + seconds;

			return retVal;

		}

		/// <summary>
		/// True when memberID has a FreezeDates row with no end (ToDate 0) whose FromDate is today
		/// or earlier, both compared as yyyymmdd.
		/// </summary>
		public static bool IsMemberFrozen(int memberID)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Select * from FreezeDates WHERE MemberID = ");
			sb.Append(memberID);
			sb.Append(" AND ToDate = 0");
			sb.Append(" AND FromDate <= ");
			sb.Append(GetDate(DateTime.Now));

			DataSet ds = GetDataSet("is frozen", sb.ToString());

			if(ds != null && ds.Tables[0].Rows.Count > 0) return true;
			else return false;


		}

		/// <summary>
		/// Drops commas, or replaces each with a space when replaceWithSpace is true. A null input
		/// returns an empty string.
		/// </summary>
		public static string RemoveCommas(string origString, bool replaceWithSpace)
		{
			string newString = "";
			if(origString == null)
			{
				return newString;
			}
			else
			{
				for(int i = 0; i < origString.Length; i++)
				{
					if(origString[i].CompareTo(',') == 0)
					{
						if(replaceWithSpace)
							newString += " ";
					}
					else
						newString += origString[i].ToString();
				}
			}

			return newString;
		}

		/// <summary>
		/// Applies the club's phone mask: '#' takes the next digit, '?' becomes a space and other
		/// mask characters are copied. Mask "(###) ###-####" with "555.123.4567" gives "(555)
		/// 123-4567". Output stops once the digits run out, so "55512" gives "(555) 12", and digits
		/// beyond the mask's last '#' are dropped.
		/// </summary>
		public static string FormatPhoneNumber(string phoneNumber)
		{
			string retVal = string.Empty;
			string maskedPhone = string.Empty;
			try
			{
			
				// With no mask in CSGlobals, it is read from Settings for CSGlobals.ClubID. If
				// that query yields nothing, the input is returned untouched.
				if ((CSGlobals.PhoneMask == null) || (CSGlobals.PhoneMask.Length == 0) )
				{
					//this may not have been returned in the logon call, we need to grab it here
					DataSet ds = GetDataSet("phone mask", "Select PhoneMask From Settings Where ClubID = " + CSGlobals.ClubID);
					if(ds != null && ds.Tables[0].Rows.Count > 0)
					{
						maskedPhone = ds.Tables[0].Rows[0][0].ToString();
					}
					else
					{
						return phoneNumber;
					}
				}
				else
				{
					maskedPhone = CSGlobals.PhoneMask;
				}

				phoneNumber = RemoveNonDigits(phoneNumber);
	
				int index = 0;
				for(int i = 0; i < maskedPhone.Length; i++)
				{
					if(index >= phoneNumber.Length)
					{
						break;
					}
					if(i >= maskedPhone.Length)
					{
						if(phoneNumber.Length > i) retVal += phoneNumber.Substring(i);

						break;
					}

					if(maskedPhone[i].CompareTo('#') == 0)
						retVal += phoneNumber[index++].ToString();

					else if(maskedPhone[i].CompareTo('?') == 0)
						retVal += " ";

					else
						retVal += maskedPhone[i].ToString();

				}
			}
			catch(Exception ex)
			{
				//just return the phone number unformatted!
				return( phoneNumber );
			}

			return retVal;
		}

		/// <summary>
		/// Returns just the digits as text, so leading zeros and long numbers survive, unlike
		/// RemoveFormatting. Null or empty input gives an empty string.
		/// </summary>
		public static string RemoveNonDigits(string StringIn)
		{
			char ch = '0';

			if( (StringIn == null) || (StringIn.Length <= 0) )
				return(string.Empty);

			StringBuilder retString = new StringBuilder(StringIn.Length);

			int iLen = StringIn.Length;
			for(int c = 0; c < iLen; c++)
			{
				ch = StringIn[c];

				if( (ch >= '0') && (ch <= '9') )
				{
					retString.Append(ch);
				}
			}

			return(retString.ToString());
		}

		/// <summary>
		/// Uses the difference of calendar years only, so someone born on 20001231 is counted as 24
		/// throughout 2024, even before the birthday. A dob of 18000000 or less becomes today
		/// through MakeDateFromInt and gives age 0.
		/// </summary>
		public static int GetMembersAge(int dob)
		{
			int age = 99;
			DateTime birthday = MakeDateFromInt(dob);

			try
			{
				age = DateTime.Today.Year - birthday.Year;
			}
			catch
			{

			}

			return age;
		}

		/// <summary>
		/// Word-wraps line at widthOfPaper and centres each piece by left-padding it with half the
		/// free space; each piece ends with "\r\n". A line breaks when its length plus the next
		/// word reaches the width. For example, width 10 and "ab cd" give "ab cd " (length 6,
		/// trailing space kept), padded to (10-6)/2+6 = 8 characters as "  ab cd ". A word longer
		/// than the width is not split.
		/// </summary>
		public static string CenterText(string line, int widthOfPaper)
		{
			StringBuilder sb = new StringBuilder();
			string[] strings = line.Split(' ');

			line = "";
			for(int i = 0; i < strings.Length; i++)
			{
				line = line + strings[i];
				if(i + 1 < strings.Length && ((line.Length + strings[i+1].Length) >= widthOfPaper))
				{
					line = line.PadLeft(((widthOfPaper - line.Length)/2 + line.Length), ' ');
					sb.Append(line);
					sb.Append("\r\n");
					line = "";
				}
				else
				{
					line = line + " ";
				}
			}
			// A one-character leftover is just the trailing space, so empty input returns an empty
			// string.
			if(line.Length > 1)
			{
				line = line.PadLeft(((widthOfPaper - line.Length)/2 + line.Length), ' ');
				sb.Append(line);
				sb.Append("\r\n");
				line = "";
			}
			return sb.ToString();
		}

		/// <summary>
		/// Sums the credits on the member's first active invoice, returned as a positive number.
		/// Credits are detail rows with a negative Total other than payment lines, so -500 and -250
		/// give 750. A failure returns whatever was summed before it, or 0 if nothing was.
		/// </summary>
		public static int GetCurrentInvoiceCredits(int memberID)
		{
			StringBuilder sb = new StringBuilder();
			DataSet dsT = null;
			DataSet dsTemp = null;
			int retVal = 0;
			try
			{
				sb.Append("Select * from invoices Where ActiveInvoice <> 0 AND MemberID = ");
				sb.Append(memberID);

				dsT = GetDataSet("current invoice", sb.ToString());
				if(dsT != null && dsT.Tables[0].Rows.Count > 0)
				{
					sb.Remove(0, sb.Length);
                    sb.Append("Select * from InvoiceDetails Where Total < 0 AND Description <> 'Payment Received' AND Description <> 'Payment Posted' AND InvoiceID = ");
					sb.Append(dsT.Tables[0].Rows[0]["InvoiceID"]);
					sb.Append(" AND MemberID = ");
					sb.Append(memberID);

					dsTemp = GetDataSet("credit applied new invoice", sb.ToString());
					if(dsTemp != null && dsTemp.Tables[0].Rows.Count > 0)
					{
						for(int i = 0; i < dsTemp.Tables[0].Rows.Count; i++)
						{
							retVal += (int)dsTemp.Tables[0].Rows[i]["Total"];
						}
					}
				}

			}
			catch(Exception ex)
			{
				//don't display anything, nothing will happen, and user can try again for current credits, etc.
			}

			// The summed totals are negative, so flipping the sign reports the credit as a
			// positive amount.
			return retVal * -1;

		}

		/// <summary>
		/// Returns the ClubID of memberID, or 1 when the member is not found or the query fails.
		/// </summary>
		public static int GetMembersClubID(int memberID)
		{
			DataSet ds = GetDataSet("members club id", "Select * from Members Where MemberID = " + memberID);
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
                return (int)ds.Tables[0].Rows[0]["ClubID"];
            }
			else return 1;
		}

		/// <summary>
		/// Decides whether a member owes more than the current invoice's charges. If an active
		/// invoice is still before its late date, its positive detail totals (say 3000) are
		/// compared with the RemainingBalance summed over the member's invoices (say 4500), and
		/// 4500 &gt; 3000 gives true. With no such invoice, or one without positive details,
		/// control falls through to the plain balance check at the end. Exceptions show a message
		/// and return true.
		/// </summary>
		public static bool HasOverdueBalance(int memberID)
		{
			StringBuilder sb = new StringBuilder();
			DataSet dsT = null;
			DataSet dsTemp = null;
			int retValBal = 0;
			int retValInvBal = 0;
			try
			{
				sb.Append("Select * from invoices Where ActiveInvoice <> 0 AND MemberID = ");
				sb.Append(memberID);

				// only the late date comparison is changed from > to >= for this customized system
				if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FENRONIA)
					sb.Append(" AND LateDate >= ");
				else
					sb.Append(" AND LateDate > ");

				sb.Append(CSUtilities.GetDate(DateTime.Today));

				dsT = GetDataSet("current invoice", sb.ToString());
				if(dsT != null && dsT.Tables[0].Rows.Count > 0)
				{
					sb.Remove(0, sb.Length);
                    sb.Append("Select * from InvoiceDetails Where Total > 0 AND InvoiceID = ");
					sb.Append(dsT.Tables[0].Rows[0]["InvoiceID"]);
					
					dsT = GetDataSet("current invoice charges", sb.ToString());
					if(dsT != null && dsT.Tables[0].Rows.Count > 0)
					{
						for(int i = 0; i < dsT.Tables[0].Rows.Count; i++)
						{
							retValInvBal += (int)dsT.Tables[0].Rows[i]["Total"];
						}

						if(retValInvBal > 0)
						{

							sb.Remove(0, sb.Length);
							sb.Append("Select RemainingBalance From Invoices Where RemainingBalance <> 0 AND MemberID = ");
							sb.Append(memberID);

							dsTemp = GetDataSet("sum remaining balance", sb.ToString());
							if(dsTemp != null && dsTemp.Tables[0].Rows.Count > 0)
							{
								for(int i = 0; i < dsTemp.Tables[0].Rows.Count; i++)
								{
									retValBal += (int)dsTemp.Tables[0].Rows[i]["RemainingBalance"];
								}
							}
						}


						if(retValBal > retValInvBal)
						{
							return true;
						}
						else
						{
							return false;
						}
					}

				}
            

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				// this function should never fail in any way, so return true so as to not 
				// allow any more charges!
				return true;
			}

			// With no current charges to set against it, any balance left on the member's
			// invoices is overdue, and a member who owes nothing is not.
			dsTemp = GetDataSet("sum remaining balance", "Select RemainingBalance From Invoices Where RemainingBalance <> 0 AND MemberID = ?", memberID);
			// A null result ends the loop at once, so a failed query returns false.
			for(int i = 0; dsTemp != null && i < dsTemp.Tables[0].Rows.Count; i++)
				retValBal += (int)dsTemp.Tables[0].Rows[i]["RemainingBalance"];
			return retValBal > 0;
		}

		// Opens a document, an exported file or a web address in the program the desktop associates with it.
		// Under Mono, Process.Start runs the file itself, so it is handed to the desktop's opener, xdg-open.
		public static void OpenWithDesktop(string fileOrAddress)
		{
			// Mono is detected by the presence of its Mono.Runtime type. Elsewhere, Process.Start
			// opens the target through the shell's file association.
			if(Type.GetType("Mono.Runtime") == null) { System.Diagnostics.Process.Start(fileOrAddress); return; }
			// Text containing "://" is taken as an address and passed on unchecked; anything else
			// must be an existing file or folder.
			if(fileOrAddress.IndexOf("://") < 0 && !File.Exists(fileOrAddress) && !Directory.Exists(fileOrAddress))
				throw new System.ComponentModel.Win32Exception(2);	// as Process.Start fails for a missing file
			// The quotes keep a path with spaces as one argument to xdg-open.
			System.Diagnostics.Process.Start("xdg-open", "\"" + fileOrAddress + "\"");
		}

	}// end of CSUtilities class

}// end of namespace
