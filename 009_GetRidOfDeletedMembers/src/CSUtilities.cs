/*
 * Runs SQL over one shared static connection whose provider is chosen by the DBMS code: SqlClient
 * for MSSQL_SQL_CONNECTION, OleDb for MSACCESS_OLE_DB, and ODBC through a named data source for
 * MSACCESS, MySQL and MSSQL. GetDataSet and IssueNonQuery call MakeConnection only while the
 * matching connection field is null and then reuse that connection, so the database settings must
 * be in place before the first query. Errors are shown in message boxes rather than thrown.
 * Callers see them as a null DataSet or a result of -1.
 */
namespace GetRidOfDeletedMembers
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    public class CSUtilities 
    {
        /// <summary>
        /// These connection, adapter and command objects are static and shared by every caller.
        /// Only the set that matches _DBMS is used on any call.
        /// </summary>
        private static System.Data.SqlClient.SqlConnection _SQLConnection = null;
        private static System.Data.SqlClient.SqlDataAdapter _SQLDataAdapter = null;
        private static System.Data.SqlClient.SqlCommand _SQLCommand = null;
        
        private static System.Data.OleDb.OleDbConnection _OleDbConnection = null;
        private static System.Data.OleDb.OleDbDataAdapter _OleDbDataAdapter = null;
        private static System.Data.OleDb.OleDbCommand _OleDbCommand = null;

        private static System.Data.Odbc.OdbcConnection m_ODBCConnection = null;        
        private static System.Data.Odbc.OdbcDataAdapter m_ODBCAdapt = null;
        /// <summary>
        /// Command reused by IssueNonQuery on the ODBC path. It is created once from the
        /// connection.
        /// </summary>
        private static System.Data.Odbc.OdbcCommand m_SQLStatement = null;



        private static string _DatabaseUserName;
        private static string _DatabasePassword;
        private static string _DatabaseName;
        private static string _DatabaseServer;
        /// <summary>
        /// Defaults to 1, the MSACCESS code, so without a DBMS assignment the ODBC path with the
        /// first data source name is used.
        /// </summary>
        private static int _DBMS = 1;
        private static int _ClubID = 1;


        /// <summary>
        /// Codes accepted by DBMS. MSSQL and MySQL both connect through ODBC with the same data
        /// source name. Only MSSQL_SQL_CONNECTION uses SqlClient.
        /// </summary>
        public static int MSACCESS = 1;
        public static int MySQL = 2;
        public static int MSSQL = 3;
        public static int MSSQL_SQL_CONNECTION = 4;
        public static int MSACCESS_OLE_DB = 5;


        private static bool _IsMultiClub = false;

        /// <summary>
        /// Write-only. Changing it does not close an existing connection; the next call simply
        /// checks the connection field that matches the new code.
        /// </summary>
        public static int DBMS
        {
            set
            {
                CSUtilities._DBMS = value;
            }
        }

        /// <summary>
        /// Stored and returned here, but no query in this class reads it.
        /// </summary>
        public static int ClubID
        {
            get
            {
                return CSUtilities._ClubID;
            }

            set
            {
                CSUtilities._ClubID = value;
            }
        }
             
        public static bool IsMultiClub
        {
            get { return CSUtilities._IsMultiClub; }
            set { CSUtilities._IsMultiClub = value; }
        }

        /// <summary>
        /// These four settings are read only by MakeConnection. A change takes effect only when a
        /// new connection is made, which happens while the matching connection field is still null.
        /// </summary>
        public static string DatabaseUserName
        {
            get { return CSUtilities._DatabaseUserName; }
            set { CSUtilities._DatabaseUserName = value; }
        }

        public static string DatabasePassword
        {
            get { return CSUtilities._DatabasePassword; }
            set { CSUtilities._DatabasePassword = value; }
        }

        public static string DatabaseName
        {
            get { return CSUtilities._DatabaseName; }
            set { CSUtilities._DatabaseName = value; }
        }

        public static string DatabaseServer
        {
            get { return CSUtilities._DatabaseServer; }
            set { CSUtilities._DatabaseServer = value; }
        }

        private CSUtilities()
        {
            
        }
       
       
        /// <summary>
        /// Builds a connection string from the static settings and opens it. For example, server
        /// db1, database club, user u and password p give "Server=db1;Database=club;User
        /// ID=u;Password=p". Any code other than 1, 4 or 5 falls to the last branch.
        /// </summary>
        private static void MakeConnection()
        {
            try
            {

                String sConnection;
                if (CSUtilities._DBMS == MSSQL_SQL_CONNECTION)
                {
                    sConnection = "Server=";
                    sConnection += _DatabaseServer;
                    sConnection += ";Database=";
                    sConnection += _DatabaseName;
                    sConnection += ";User ID=";
                    sConnection += _DatabaseUserName;
                    sConnection += ";Password=";
                    sConnection += _DatabasePassword;
                    _SQLConnection = new System.Data.SqlClient.SqlConnection(sConnection);
                    _SQLConnection.Open();
                }
                else if (CSUtilities._DBMS == MSACCESS)
                {
                    sConnection = "DSN=ElreRia;UID=" + _DatabaseUserName + ";PWD=" + _DatabasePassword;
                    m_ODBCConnection = new System.Data.Odbc.OdbcConnection(sConnection.ToString());
                    m_ODBCConnection.Open();
                    // The ODBC adapter is created once and reused by every later GetDataSet call
                    // on this path.
                    if (m_ODBCAdapt == null)
                        m_ODBCAdapt = new System.Data.Odbc.OdbcDataAdapter();
                }
                else if (CSUtilities._DBMS == MSACCESS_OLE_DB)
                {
                    sConnection = "Provider=Microsoft.Jet.OleDb.4.0;";
                    sConnection += "Data Source=";
                    // On the OleDb path, DatabaseName is used as the data source file and
                    // DatabaseServer is not read.
                    sConnection += _DatabaseName;
                    sConnection += ";Jet OLEDB:Database Password=";
                    sConnection += _DatabasePassword;
                    sConnection += ";";
                    _OleDbConnection = new System.Data.OleDb.OleDbConnection(sConnection);
                    _OleDbConnection.Open();
                }
                else
                {
                    sConnection = "DSN=ElreRia_SQL;UID=" + _DatabaseUserName + ";PWD=" + _DatabasePassword;
                    m_ODBCConnection = new System.Data.Odbc.OdbcConnection(sConnection.ToString());
                    m_ODBCConnection.Open();
                    if (m_ODBCAdapt == null)
                        m_ODBCAdapt = new System.Data.Odbc.OdbcDataAdapter();
                }
            }
            catch (System.Exception ee)
            {
                // On any failure all three connection fields are set to null, which is what
                // callers test to detect it. The next call tries to connect again.
                System.Windows.Forms.MessageBox.Show(ee.Message);
                m_ODBCConnection = null;
                _SQLConnection = null;
                _OleDbConnection = null;
            }
        }
        
        /// <summary>
        /// Pass in SQLQuery for SELECT Statement
        /// </summary>
        public static System.Data.DataSet GetDataSet(string DataSetName, String SQLQuery)
        {
            // Commands are made per call. The static command fields are cleared first so the
            // finally block disposes only what this call created.
            System.Data.Odbc.OdbcCommand m_ODBCCommand = null;
            _SQLCommand = null;
            _OleDbCommand = null;

            // A _DBMS value outside 1 to 5 matches none of these branches. No connection is made,
            // and an empty DataSet with no tables is returned.
            if (CSUtilities._DBMS == MSSQL_SQL_CONNECTION)
            {
                if (_SQLConnection == null)
                {

                    MakeConnection();
                    if (_SQLConnection == null)
                        return null;
                }
                _SQLCommand = new System.Data.SqlClient.SqlCommand();
            }
            else if (CSUtilities._DBMS == MSSQL || CSUtilities._DBMS == MSACCESS || CSUtilities._DBMS == MySQL)
            {
                if (m_ODBCConnection == null)
                {

                    MakeConnection();
                    if (m_ODBCConnection == null)
                        return null;
                }
                m_ODBCCommand = new System.Data.Odbc.OdbcCommand();
            }
            else if (CSUtilities._DBMS == MSACCESS_OLE_DB)
            {
                if (_OleDbConnection == null)
                {

                    MakeConnection();
                    if (_OleDbConnection == null)
                        return null;
                }
                _OleDbCommand = new System.Data.OleDb.OleDbCommand();

            }
            DataSet dSet = null;
            try
            {
                // A null name gives a DataSet with the default name.
                if (DataSetName == null)
                    dSet = new DataSet();
                else
                    dSet = new DataSet(DataSetName);

                if (CSUtilities._DBMS == MSSQL_SQL_CONNECTION)
                {
                    _SQLCommand.CommandText = SQLQuery;
                    _SQLCommand.Connection = _SQLConnection;
                    _SQLDataAdapter = new System.Data.SqlClient.SqlDataAdapter();
                    _SQLDataAdapter.SelectCommand = _SQLCommand;
                    _SQLDataAdapter.Fill(dSet);

                }
                else if (CSUtilities._DBMS == MSSQL || CSUtilities._DBMS == MSACCESS || CSUtilities._DBMS == MySQL)
                {
                    m_ODBCCommand.CommandText = SQLQuery;
                    m_ODBCCommand.Connection = m_ODBCConnection;
                    // Reopens the shared ODBC connection if it has been closed since the last
                    // call.
                    if (m_ODBCConnection.State == ConnectionState.Closed)
                        m_ODBCCommand.Connection.Open();
                    m_ODBCAdapt.SelectCommand = m_ODBCCommand;

                    m_ODBCAdapt.Fill(dSet);
                }
                else if (CSUtilities._DBMS == MSACCESS_OLE_DB)
                {
                    _OleDbCommand.CommandText = SQLQuery;
                    _OleDbCommand.Connection = _OleDbConnection;
                    _OleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter();
                    _OleDbDataAdapter.SelectCommand = _OleDbCommand;
                    _OleDbDataAdapter.Fill(dSet);
                }


            }
            catch (System.Exception e)
            {
                // Queries run under the name "test" fail without a message box. The caller gets
                // null and reports the problem itself.
                if (DataSetName == null || (DataSetName.CompareTo("test") != 0))
                {
                    String message = "Error running query " + DataSetName + "\n";
                    message += e.Message;
                    System.Windows.Forms.MessageBox.Show(message);
                }
                dSet = null;
            }
            finally
            {
                // The connection and adapters stay open for reuse; only the command objects are
                // disposed.
                if (m_ODBCCommand != null)
                    m_ODBCCommand.Dispose();
                if (_SQLCommand != null)
                    _SQLCommand.Dispose();
                if (_OleDbCommand != null)
                    _OleDbCommand.Dispose();
            }


            return dSet;
        }

        /// <summary>
        /// Pass in NonQuery for INSERT, UPDATE, etc.
        /// </summary>
        /// <returns>Number of rows effected</returns>
        public static int IssueNonQuery(String NonQuery)
        {
            // The result is the count from ExecuteNonQuery. It is -1 when no connection can be
            // made or the statement throws, and 0 for a _DBMS code outside 1 to 5.
            int i = 0;
            try
            {
                if (CSUtilities._DBMS == MSSQL_SQL_CONNECTION)
                {
                    if (_SQLConnection == null)
                    {

                        MakeConnection();
                        if (_SQLConnection == null)
                            return -1;
                    }
                    // The SqlClient and OleDb paths make a new command for each statement, while
                    // the ODBC path reuses m_SQLStatement.
                    _SQLCommand = new System.Data.SqlClient.SqlCommand(NonQuery);
                    _SQLCommand.Connection = _SQLConnection;
                    i = _SQLCommand.ExecuteNonQuery();
                }
                else if (CSUtilities._DBMS == MSSQL || CSUtilities._DBMS == MSACCESS || CSUtilities._DBMS == MySQL)
                {
                    if (m_ODBCConnection == null)
                    {

                        MakeConnection();
                        if (m_ODBCConnection == null)
                            return -1;
                    }
                    // Reopens a closed ODBC connection before running the statement.
                    // m_SQLStatement is created on first use and kept for later statements.
                    if (m_ODBCConnection.State == ConnectionState.Closed)
                        m_ODBCConnection.Open();
                    if (m_SQLStatement == null)
                        m_SQLStatement = m_ODBCConnection.CreateCommand();
                    m_SQLStatement.CommandText = NonQuery;
                    i = m_SQLStatement.ExecuteNonQuery();
                }
                else if (CSUtilities._DBMS == MSACCESS_OLE_DB)
                {
                    if (_OleDbConnection == null)
                    {

                        MakeConnection();
                        if (_OleDbConnection == null)
                            return -1;
                    }
                    _OleDbCommand = new System.Data.OleDb.OleDbCommand(NonQuery);
                    _OleDbCommand.Connection = _OleDbConnection;
                    i = _OleDbCommand.ExecuteNonQuery();
                }

            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                i = -1;
            }

            return i;
        }
        
    }
}
