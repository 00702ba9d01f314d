/*
 * Keeps one shared database connection per provider in static fields: SQL Server, ODBC, or Jet OLE
 * DB, chosen by CSGlobals.DBMS. GetDataSet, IssueNonQuery, RetrieveConnection and
 * AssignTransactionObject each call MakeConnection on first use, and the connection stays open for
 * later calls. Failures are shown in a MessageBox and reported to the caller as null or -1 rather
 * than thrown. AssignTransactionObject attaches an OdbcTransaction to the shared ODBC command that
 * IssueNonQuery reuses, and CommitTransaction or RollbackTransaction ends it. CloseDB releases
 * only the ODBC objects, so the next call reconnects.
 */
using ElreRia;
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;
using System.IO;
using System.Security;
using System.Security.Cryptography;

namespace ObdaVel
{
    public class CSDatabase
    {
        /// <summary>
        /// SQL Server objects, used only when DBMS is DBMS_SQL_SERVER_ROOT; the connection stays
        /// open across calls once made.
        /// </summary>
        private static SqlConnection _SQLConnection = null;
        private static SqlDataAdapter _SQLDataAdapter = null;
        private static SqlCommand _SQLCommand = null;

        /// <summary>
        /// Jet OLE DB objects, used only when DBMS is DBMS_ACCESS_9X_ROOT.
        /// </summary>
        private static OleDbConnection _OleDbConnection = null;
        private static OleDbDataAdapter _OleDbDataAdapter = null;
        private static OleDbCommand _OleDbCommand = null;

        /// <summary>
        /// ODBC objects, shared by the DBMS_ACCESS_ROOT and DBMS_ACCESS_2K_ROOT paths.
        /// m_SQLStatement is the single command IssueNonQuery reuses, which lets a transaction set
        /// on it by AssignTransactionObject cover every later non-query.
        /// </summary>
        private static OdbcConnection m_ODBCConnection = null;
        private static OdbcDataAdapter m_ODBCAdapt = null;
        private static OdbcCommand m_SQLStatement = null;
        /// <summary>
        /// MakeConnection overwrites the user name and password from CSGlobals on every connect, so
        /// values set through these properties beforehand are replaced before they are used.
        /// </summary>
        private static string _DatabaseUserName = null;
        private static string _DatabasePassword = null;
        private static string _DatabaseName = null;
        private static int m_PlanStartDate = 0;
        private static int m_PlanEndDate = 0;

        public static string DatabaseUserName
        {
            get { return _DatabaseUserName; }
            set { _DatabaseUserName = value; }
        }
        public static string DatabasePassword
        {
            get { return _DatabasePassword; }
            set { _DatabasePassword = value; }
        }
        /// <summary>
        /// MakeConnection builds its connection strings from CSGlobals.DatabaseName, not from this
        /// field.
        /// </summary>
        public static string DatabaseName
        {
            get { return _DatabaseName; }
            set { _DatabaseName = value; }
        }

        //*********
        //***
        //*** This Function is used to read the specified Icon from the appropropriate Assembly
		public static System.IO.Stream GetStream(Object f, string IconName)
		{
			// The resource name is looked up relative to the namespace of f's runtime type, in the
			// assembly that defines that type. For example, a form in namespace ObdaVel and
			// IconName "app.ico" resolve to "ObdaVel.app.ico". GetManifestResourceStream returns
			// null when no such resource is embedded.
			System.Reflection.Assembly SettingsAssembly = f.GetType().Module.Assembly;
			return SettingsAssembly.GetManifestResourceStream(f.GetType(), IconName);
		}

        //*********
        //***
        //*** This Function is used to connect to the database upon first usage of unused database connection
        static private void MakeConnection()
        {
            try
            {
                // Credentials are copied into the static fields first, so the connection string
                // for each provider uses the current CSGlobals values.
                _DatabaseUserName = CSGlobals.DatabaseUser;
                _DatabasePassword = CSGlobals.DatabasePwd;
                string ConnectionString;
                // Exactly one branch runs. Each branch fills only its own provider's connection
                // field, and every other field is left as it was.
                if (CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_SQL_SERVER_ROOT)
                {
                    ConnectionString = "Server=";
                    ConnectionString += CSGlobals.DatabaseServer;
                    ConnectionString += ";Database=";
                    ConnectionString += CSGlobals.DatabaseName;
                    ConnectionString += ";User ID=";
                    ConnectionString += _DatabaseUserName;
                    ConnectionString += ";Password=";
                    ConnectionString += _DatabasePassword;
                    // Open throws on a bad server or login. The catch below then clears all three
                    // connection fields, so callers see null.
                    _SQLConnection = new SqlConnection(ConnectionString);
                    _SQLConnection.Open();
                } else if (CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_ACCESS_ROOT)
                {
                    // The ElreRia ODBC data source must be defined on the machine. Only the
                    // user and password are supplied here.
                    ConnectionString = "DSN=ElreRia;UID=" + _DatabaseUserName + ";PWD=" + _DatabasePassword;
                    m_ODBCConnection = new OdbcConnection(ConnectionString.ToString());
                    m_ODBCConnection.Open();
                    // The adapter is created once and kept. GetDataSet replaces its SelectCommand
                    // on each query rather than building a new adapter.
                    if (m_ODBCAdapt == null)
                    {
                        m_ODBCAdapt = new OdbcDataAdapter();
                    }
                } else if (CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_ACCESS_9X_ROOT)
                {
                    ConnectionString = "Provider=Microsoft.Jet.OleDb.4.0;" +
                        "Data Source=";
                    ConnectionString += CSGlobals.DatabaseName;
                    ConnectionString += ";" +
                        "Jet OLEDB:Database Password=";
                    ConnectionString += _DatabasePassword;
                    ConnectionString += ";";
                    _OleDbConnection = new OleDbConnection(ConnectionString);
                    _OleDbConnection.Open();
                } else //SQL ROOT
                {
                    // Any DBMS value not matched above, including DBMS_ACCESS_2K_ROOT, opens the
                    // ElreRia_SQL data source through ODBC.
                    ConnectionString = "DSN=ElreRia_SQL;UID=" + _DatabaseUserName + ";PWD=" + _DatabasePassword;
                    m_ODBCConnection = new OdbcConnection(ConnectionString.ToString());
                    m_ODBCConnection.Open();
                    if (m_ODBCAdapt == null)
                    {
                        m_ODBCAdapt = new OdbcDataAdapter();
                    }
                }
            } catch (System.Exception e)
            {
                // Any failure is reported here and swallowed. Every connection field is nulled,
                // including those for providers not attempted, and the return skips the
                // DatabaseDir update.
                System.Windows.Forms.MessageBox.Show(e.Message);
                m_ODBCConnection = null;
                _SQLConnection = null;
                _OleDbConnection = null;
                return;
            }

            // Reached only after a successful open. For DBMS_ACCESS_ROOT the path is derived from
            // the ODBC database name; for example, "ElreRia" gives "ElreRia.mdb".
            if (CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_ACCESS_ROOT)
            {
                CSGlobals.DatabaseDir = m_ODBCConnection.Database + ".mdb";
            } else
            {
                CSGlobals.DatabaseDir = @"C:\ElreRia\Database\ElreRiaSQL.mdf";
            }

        }

        //*********
        //***
        //*** This Function returns the appropriate connection object for this application.
        static public OdbcConnection RetrieveConnection()
        {
            // Returns only the ODBC connection. When DBMS selects SQL Server or OLE DB,
            // MakeConnection fills a different field and this method returns null.
            if (m_ODBCConnection != null)
            {
                return (m_ODBCConnection);
            }

            try
            {
                MakeConnection();
            } catch
            {
                m_ODBCConnection = null;
            }
            // A connection that exists but has been closed is reopened here. A connection
            // MakeConnection just opened is already open and passes through unchanged.
            if ((m_ODBCConnection != null) && (m_ODBCConnection.State == ConnectionState.Closed))
            {
                m_ODBCConnection.Open();
            }
            return (m_ODBCConnection);
        }

        //***
        //*** Function to submit a SELECT type SQL query and return the resultant DataSet
        static public DataSet GetDataSet(String DataSetName, String SQLQuery)
        {
            //Initialize local Variables
            OdbcCommand myCommand = null;
            // Both static command fields are cleared first so that the finally block disposes only
            // the commands created by this call, not ones left behind by IssueNonQuery.
            _SQLCommand = null;
            _OleDbCommand = null;

            //If the DATASET sub-system doesn't exist, make the connection
            if (CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_SQL_SERVER_ROOT)
            {
                if (_SQLConnection == null)
                {
                    MakeConnection();
                    if (_SQLConnection == null)
                    {
                        if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                        {
                            MessageBox.Show("No se pudo establecer la conexión a la base de datos");
                        } else
                        {
                            MessageBox.Show("A connection to the Database could not be established");
                        }
                        return null;
                    }
                }
                _SQLCommand = new SqlCommand();
            } else if ((CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_ACCESS_2K_ROOT) ||
                (CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_ACCESS_ROOT))
            {
                if (m_ODBCConnection == null)
                {
                    MakeConnection();
                    if (m_ODBCConnection == null)
                    {
                        if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                        {
                            MessageBox.Show("No se pudo establecer la conexión a la base de datos");
                        } else
                        {
                            MessageBox.Show("A connection to the Database could not be established");
                        }
                        return null;
                    }
                }
                myCommand = new OdbcCommand();
            } else if (CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_ACCESS_9X_ROOT)
            {
                if (_OleDbConnection == null)
                {
                    MakeConnection();
                    if (_OleDbConnection == null)
                    {
                        if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                        {
                            MessageBox.Show("No se pudo establecer la conexión a la base de datos");
                        } else
                        {
                            MessageBox.Show("A connection to the Database could not be established");
                        }
                        return null;
                    }
                }
                _OleDbCommand = new OleDbCommand();
            }

            //Setup the DataSet
            DataSet returnObj = null;
            // A null DataSetName gives a DataSet with the default name; otherwise the name is used
            // as the DataSet name and in the error text.
            try
            {
                if (DataSetName == null)
                {
                    returnObj = new DataSet();
                } else
                {
                    returnObj = new DataSet(DataSetName);
                }
                //Set the SQL Query Statement
                if (CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_SQL_SERVER_ROOT)
                {
                    _SQLCommand.CommandText = SQLQuery;
                    _SQLCommand.Connection = _SQLConnection;
                    // A new adapter is built per call for SQL Server and OLE DB, while the ODBC
                    // path reuses the one made in MakeConnection.
                    _SQLDataAdapter = new SqlDataAdapter();

                    //Assign it to the Data Adapter
                    _SQLDataAdapter.SelectCommand = _SQLCommand;

                    //Fill up the DataSet
                    _SQLDataAdapter.Fill(returnObj);
                } else if ((CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_ACCESS_2K_ROOT) ||
                    (CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_ACCESS_ROOT))
                {
                    myCommand.CommandText = SQLQuery;
                    myCommand.Connection = m_ODBCConnection;
                    // The connection may have been closed elsewhere. The ODBC path reopens it
                    // before Fill, while the other providers rely on their connection still being
                    // open.
                    if (m_ODBCConnection.State == ConnectionState.Closed)
                    {
                        myCommand.Connection.Open();
                    }
                    m_ODBCAdapt.SelectCommand = myCommand;
                    m_ODBCAdapt.Fill(returnObj);
                } else if (CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_ACCESS_9X_ROOT)  //Access 9x DB
                {
                    _OleDbCommand.CommandText = SQLQuery;
                    _OleDbCommand.Connection = _OleDbConnection;
                    _OleDbDataAdapter = new OleDbDataAdapter();

                    //Assign it to the Data Adapter
                    _OleDbDataAdapter.SelectCommand = _OleDbCommand;

                    //Fill up the DataSet
                    _OleDbDataAdapter.Fill(returnObj);
                }
            } catch (System.Exception exp)
            {
                // When the name is exactly "test", the failure is silent and only the null return
                // reports it. A null name still shows the dialog. For example, name "Members"
                // produces "Error running query Members" followed by a newline and the exception
                // message.
                if (DataSetName == null || DataSetName.CompareTo("test") != 0)
                {
                    string ErrorMessage = "Error running query ";
                    ErrorMessage += DataSetName;
                    ErrorMessage += "\n";
                    ErrorMessage += exp.Message;
                    MessageBox.Show(ErrorMessage);
                }
                returnObj = null;
            } finally
            {
                // Commands are disposed whether the query succeeded or failed. The shared
                // connections and the ODBC adapter stay alive for later calls.
                if (myCommand != null)
                    myCommand.Dispose();
                if (_SQLCommand != null)
                    _SQLCommand.Dispose();
                if (_OleDbCommand != null)
                    _OleDbCommand.Dispose();
            }
            return returnObj;
        }

        //***
        //*** Function to submit non-SELECT SQL query - will typically be UPDATE, INSERT, or DELETE
        static public int IssueNonQuery(string NonQuery)
        {
            // The result is the row count from ExecuteNonQuery, or -1 if no connection could be
            // made or the statement threw. It stays 0 when DBMS matches no branch.
            int rowsAffected = 0;

            try
            {
                if (CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_SQL_SERVER_ROOT)
                {
                    if (_SQLConnection == null)
                    {
                        MakeConnection();
                        if (_SQLConnection == null)
                            return -1;
                    }

                    // A fresh command is built per call, and the static field keeps it after the
                    // call returns.
                    _SQLCommand = new SqlCommand(NonQuery);
                    _SQLCommand.Connection = _SQLConnection;
                    rowsAffected = _SQLCommand.ExecuteNonQuery();
                } else if ((CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_ACCESS_2K_ROOT) ||
                    (CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_ACCESS_ROOT))
                {
                    if (m_ODBCConnection == null)
                    {
                        MakeConnection();
                        if (m_ODBCConnection == null)
                        {
                            return -1;
                        }
                    }
                    if (m_ODBCConnection.State == ConnectionState.Closed)
                    {
                        m_ODBCConnection.Open();
                    }
                    // The command is created once and reused, so a Transaction assigned to it
                    // stays in effect until it is committed or rolled back.
                    if (m_SQLStatement == null)
                    {
                        m_SQLStatement = m_ODBCConnection.CreateCommand();
                    }
                    m_SQLStatement.CommandText = NonQuery;
                    rowsAffected = m_SQLStatement.ExecuteNonQuery();
                } else if (CSGlobals.DBMS == CSConstants.DBMS_ROOT_TYPE.DBMS_ACCESS_9X_ROOT) //Access 9x DB
                {
                    if (_OleDbConnection == null)
                    {
                        MakeConnection();
                        if (_OleDbConnection == null)
                            return -1;
                    }

                    _OleDbCommand = new OleDbCommand(NonQuery);
                    _OleDbCommand.Connection = _OleDbConnection;
                    rowsAffected = _OleDbCommand.ExecuteNonQuery();
                }
            } catch (System.Exception exp)
            {
                // Errors are shown to the user and turned into -1; the exception does not reach
                // the caller.
                System.Windows.Forms.MessageBox.Show(exp.Message);
                rowsAffected = -1;
            }

            return rowsAffected;
        }

        /// <summary>
        /// A null transaction is ignored. Otherwise the method connects if needed and ensures the
        /// shared ODBC command exists, so the transaction applies to the next IssueNonQuery calls
        /// on the ODBC path. Commands built by GetDataSet are separate and do not carry it.
        /// </summary>
        static public void AssignTransactionObject(OdbcTransaction t)
        {
            if (t == null)
            {
                return;
            }

            if (m_ODBCConnection == null)
            {
                MakeConnection();
            }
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
        /// Returns without action when there is no shared command or no transaction attached. This
        /// makes a repeated call after commit or rollback harmless.
        /// </summary>
        static public void CommitTransaction()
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
            // Detaching the transaction means later IssueNonQuery calls run outside it until
            // AssignTransactionObject is called again.
            m_SQLStatement.Transaction = null;
        }
        static public void RollbackTransaction()
        {
            if (m_SQLStatement == null)
            {
                return;
            }
            if (m_SQLStatement.Transaction == null)
            {
                return;
            }
            // Undoes the statements issued through the shared command since the transaction was
            // assigned, then detaches it, as CommitTransaction does.
            m_SQLStatement.Transaction.Rollback();
            m_SQLStatement.Transaction = null;
        }


        public static int StartDate { get { return m_PlanStartDate; } }
        public static int EndDate { get { return m_PlanEndDate; } }

        /// <summary>
        /// The private constructor blocks instances, so every member is used through the class.
        /// </summary>
        private CSDatabase(){}

        static public void CloseDB()
        {
            // Each object is disposed and then nulled. The null checks in the other methods then
            // make the next call rebuild the command, adapter and connection through
            // MakeConnection.
            if(m_SQLStatement != null)
            {
               m_SQLStatement.Dispose();
               m_SQLStatement=null;
            }
            if(m_ODBCAdapt != null)
            {
               m_ODBCAdapt.Dispose();
               m_ODBCAdapt=null;
            }
            // The SQL Server and OLE DB connections are not closed here and stay in their static
            // fields.
            if(m_ODBCConnection != null)
            {
               m_ODBCConnection.Close();
               m_ODBCConnection.Dispose();
               m_ODBCConnection=null;
            }
        }
    }
}
