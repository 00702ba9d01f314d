namespace ElreRia
{
	using System;
	using System.IO;
	using System.Data;
	using System.Data.Odbc;
	using System.Data.OleDb;
	using System.Data.SqlClient;
	using System.Windows;
	using System.Windows.Forms;



	/// <summary>
	/// Summary description for CSDatabase.
	/// </summary>
	public class CSDatabase
	{
		#region Data Member Declaration
		/// <summary>
		/// The database user name
		/// </summary>
		private   static   string _DatabaseUserName=null;

		/// <summary>
		/// The database password
		/// </summary>
		private   static   string _DatabasePassword=null;

		/// <summary>
		/// Name of the database
		/// </summary>
		public   static   string _DatabaseName=null;
		#endregion

		#region Retrieving data for connection
		/// <summary>
		/// Gets the name of the database user.
		/// </summary>
		/// <value>The name of the database user.</value>
		public   static   string DatabaseUserName
		{
			get   { return _DatabaseUserName; }
		}

		/// <summary>
		/// Gets the database password.
		/// </summary>
		/// <value>The database password.</value>
		public   static   string DatabasePassword
		{
			get   { return _DatabasePassword; }
		}

		/// <summary>
		/// Gets the name of the database.
		/// </summary>
		/// <value>The name of the database.</value>
		public   static   string DatabaseName
		{
			get   { return _DatabaseName; }
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="CSDatabase"/> class.
		/// </summary>
		private   CSDatabase()
		{
		}

		#region Various methods for Database access
		/// <summary>
		/// The m_ planstartdate
		/// </summary>
		private   static   int m_PlanStartDate = 0;
		/// <summary>
		/// Gets the start date.
		/// </summary>
		/// <value>
		/// The start date.
		/// </value>
		public   static   int StartDate
		{
			get{return	m_PlanStartDate;}
		}
		/// <summary>
		/// The m_ planenddate
		/// </summary>
		private   static   int m_PlanEndDate = 0;
		/// <summary>
		/// Gets the end date.
		/// </summary>
		/// <value>
		/// The end date.
		/// </value>
		public   static   int EndDate
		{
			get{return	m_PlanEndDate;}
		}
		/// <summary>
		/// Gets the stream.
		/// </summary>
		/// <param name="f">The f.</param>
		/// <param name="IconName">Name of the icon.</param>
		/// <returns>returns the icon file</returns>
		public   static   System.IO.Stream GetStream(Object f, string IconName)
		{
			// The resource name is looked up relative to the namespace of f's type.
			// GetManifestResourceStream returns null when no resource of that name exists.
			System.Reflection.Assembly  ThisAssembly = f.GetType().Module.Assembly;
			return   (ThisAssembly.GetManifestResourceStream(f.GetType(), IconName));
		}
		#endregion

		#region Make connection
		/// <summary>
		/// Makes the connection.
		/// </summary>
		private   static   void MakeConnection()
		{
			string strOleDbConnect;
			Boolean test;
			// Any exception leaves all three connection fields null. Callers check those fields
			// for null to detect failure, and they get no exception.
			try
			{
				//The User Id and Password are taken from the CSGlobals class.
				_DatabaseUserName = CSGlobals.DatabaseUser;
				_DatabasePassword = CSGlobals.DatabasePwd;
				//if we are connecting to a Microsoft SQL Database through the MSSQL server connection
				test = CSGlobals.DBMS == CSConstants.MSSQL_SQL_CONNECTION;
				if (test)
				{
					//Setup the connection String
					strOleDbConnect = "Server=";
					strOleDbConnect += CSGlobals.DatabaseServer;
					strOleDbConnect += ";Database=";
					strOleDbConnect += CSGlobals.DatabaseName;
					strOleDbConnect += ";User ID=";
					strOleDbConnect += _DatabaseUserName;
					strOleDbConnect += ";Password=";
					strOleDbConnect += _DatabasePassword;
				
					//Actually introduce a connection
					_SQLConnection = new  System.Data.SqlClient.SqlConnection(strOleDbConnect); 
					_SQLConnection.Open();
				}
				else
				{
					// When DBMS is MSACCESS, the connection goes through the ODBC data source
					// named ElreRia.
					test = CSGlobals.DBMS == CSConstants.MSACCESS;
					if ( test )
					{
						string myconStr;
						myconStr="DSN=ElreRia;UID="+_DatabaseUserName+";PWD="+_DatabasePassword; 
						m_ODBCConnection = new System.Data.Odbc.OdbcConnection(myconStr.ToString()); 
						m_ODBCConnection.Open();
						// The adapter is created only once and is reused across reconnects.
						test = m_ODBCAdapt == null;
						if ( test )
						{
							m_ODBCAdapt = new System.Data.Odbc.OdbcDataAdapter();
						}
					}
					else
					{
						test = CSGlobals.DBMS == CSConstants.MSACCESS_OLE_DB;
						if ( test )
						{
							strOleDbConnect = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
							strOleDbConnect += CSGlobals.DatabaseName;
							strOleDbConnect += ";Jet OLEDB:Database Password=";
							strOleDbConnect += _DatabasePassword;
							strOleDbConnect += ";";
							_OleDbConnection = new  System.Data.OleDb.OleDbConnection(strOleDbConnect);
							_OleDbConnection.Open();
						}
						else
						{
							//use MSSQL odbc connection
							string myconStr;
							myconStr="DSN=ElreRia_SQL;UID="+_DatabaseUserName+";PWD="+_DatabasePassword;
							m_ODBCConnection = new System.Data.Odbc.OdbcConnection(myconStr.ToString()); 
							m_ODBCConnection.Open();

							test = m_ODBCAdapt == null;
							if ( test )
							{
								m_ODBCAdapt = new System.Data.Odbc.OdbcDataAdapter();
							}
						}
					}
				}
			}
			catch (Exception f)
			{
				System.Windows.Forms.MessageBox.Show (f.Message);
				m_ODBCConnection = null;
				_SQLConnection = null;
				_OleDbConnection = null;
				// Returning here skips the DatabaseDir assignment below, so DatabaseDir is only
				// set after a connection has opened.
				return;
			}
			test = CSGlobals.DBMS == CSConstants.MSACCESS;
			if ( test )
			{
				// The ODBC Database name plus ".mdb" gives the Access file name.
				CSGlobals.DatabaseDir = m_ODBCConnection.Database+".mdb";
			}
			else
			{
				CSGlobals.DatabaseDir = @"C:\ElreRia\Database\ElreRiaSQL.mdf";
			}
		}
		#endregion

		#region Connection retrieval
		/// <summary>
		/// Retrieves the connection.
		/// </summary>
		/// <returns>the odbc connection object</returns>
		public   static   OdbcConnection RetrieveConnection()
		{
			// Only the ODBC connection is returned. When DBMS is MSSQL_SQL_CONNECTION or
			// MSACCESS_OLE_DB, this returns null even after a successful connect.
			Boolean test;
			test = m_ODBCConnection != null;
			// A connection that already exists is returned as is, without checking its state.
			if ( test )
			{
				return m_ODBCConnection;
			}
			try
			{
				MakeConnection();
			}
			catch (Exception)
			{
				m_ODBCConnection = null;
			}

			// A connection that was opened and later closed is reopened here before it is
			// returned.
			test = m_ODBCConnection != null && ( m_ODBCConnection.State == ConnectionState.Closed );
			if ( test )
			{
				m_ODBCConnection.Open();
			}
			return m_ODBCConnection;
		}
		#endregion

		#region dataset retrieval
		/// <summary>
		/// Gets the data set.
		/// </summary>
		/// <param name="DataSetName">Name of the data set.</param>
		/// <param name="SQLQuery">The SQL query.</param>
		/// <returns>returns a complete dataset</returns>
		public   static   DataSet GetDataSet(string DataSetName, string SQLQuery)
		{
			OdbcCommand	SQLStatement = null;
			// These two fields are shared statics. They are cleared here so that the finally block
			// only disposes commands created by this call.
			_SQLCommand = null;
			_OleDbCommand = null;

			DataSet	ds;
			string	strResult;
			Boolean test;
			test = CSGlobals.DBMS == CSConstants.MSSQL_SQL_CONNECTION;
			if ( test )
			{
				test = _SQLConnection == null;
				if ( test )
				{
					MakeConnection();
					test = _SQLConnection == null;
					if ( test )
					{
						test = CSGlobals.ClubRegion == CSConstants.SPANISH;
						if ( test )
						{
							System.Windows.Forms.MessageBox.Show("No se pudo establecer la conexión a la base de datos");
						}
						else
						{
							System.Windows.Forms.MessageBox.Show("A connection to the Database could not be established");
						}
						// When no connection can be made, a localized message is shown and null is
						// returned. Callers must check for null before using the result.
						return null;
					}
				}
				_SQLCommand = new System.Data.SqlClient.SqlCommand();
			}
			else
			{
				test = CSGlobals.DBMS == CSConstants.MSSQL || CSGlobals.DBMS == CSConstants.MSACCESS; 
				if ( test )
				{
					test = m_ODBCConnection == null;
					if ( test )
					{
						MakeConnection();
						test = m_ODBCConnection == null;
						if ( test )
						{
							test = CSGlobals.ClubRegion == CSConstants.SPANISH;
							if ( test )
							{
								System.Windows.Forms.MessageBox.Show("No se pudo establecer la conexión a la base de datos");
							}
							else
							{
								System.Windows.Forms.MessageBox.Show("A connection to the Database could not be established");
							}
							return null;
						}
					}
					SQLStatement = new System.Data.Odbc.OdbcCommand();
				}
				else
				{
					test = CSGlobals.DBMS == CSConstants.MSACCESS_OLE_DB;
					if ( test )
					{
						test = _OleDbConnection == null;
						if ( test )
						{
							MakeConnection();
							test = _OleDbConnection == null;
							if ( test )
							{
								test = CSGlobals.ClubRegion == CSConstants.SPANISH;
								if ( test )
								{
									System.Windows.Forms.MessageBox.Show("No se pudo establecer la conexión a la base de datos");
								}
								else
								{
									System.Windows.Forms.MessageBox.Show("A connection to the Database could not be established");
								}
								return null;
							}
						}
						_OleDbCommand = new System.Data.OleDb.OleDbCommand();
					}
				}
			}
			// If DBMS matches none of the branches below, an empty DataSet is returned.
			ds = null;
			try
			{
				test = DataSetName == null;
				if ( test )
				{
					ds = new System.Data.DataSet();
				}
				else
				{
					ds = new System.Data.DataSet(DataSetName);
				}
				test = CSGlobals.DBMS == CSConstants.MSSQL_SQL_CONNECTION;
				if ( test )
				{
					_SQLCommand.CommandText = SQLQuery;
					_SQLCommand.Connection = _SQLConnection;
					_SQLDataAdapter = new System.Data.SqlClient.SqlDataAdapter();
					_SQLDataAdapter.SelectCommand = _SQLCommand;
					// Fill opens and closes the connection itself if the connection is closed.
					_SQLDataAdapter.Fill(ds);
				}
				else
				{
					test = CSGlobals.DBMS == CSConstants.MSSQL || CSGlobals.DBMS == CSConstants.MSACCESS;
					if ( test )
					{
						SQLStatement.CommandText = SQLQuery;
						SQLStatement.Connection = m_ODBCConnection;
						test = m_ODBCConnection.State == ConnectionState.Closed;
						if ( test )
						{
							SQLStatement.Connection.Open();
						}

						// The shared ODBC adapter is reused, and its SelectCommand is replaced on
						// every call.
						m_ODBCAdapt.SelectCommand = SQLStatement;
						m_ODBCAdapt.Fill(ds);
					}
					else
					{
						test = CSGlobals.DBMS == CSConstants.MSACCESS_OLE_DB;
						if ( test )
						{
							_OleDbCommand.CommandText = SQLQuery;
							_OleDbCommand.Connection = _OleDbConnection;
							_OleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter();
							_OleDbDataAdapter.SelectCommand = _OleDbCommand;
							_OleDbDataAdapter.Fill(ds);
						}
					}
				}
			}
			catch (Exception f)
			{
				// A DataSet named "test" fails silently, so a caller can probe the database
				// without showing a message box.
				test = DataSetName != null && DataSetName.CompareTo("test") == 0;
				if ( !test )
				{
					strResult = "Error running query ";
					strResult += DataSetName;
					strResult += "\n";
					strResult += f.Message;
					System.Windows.Forms.MessageBox.Show(strResult);
				}
				// Null is returned on any query error, the same as for a connection failure.
				ds = null;
			}
			finally
			{
				test = SQLStatement != null;
				if ( test ) SQLStatement.Dispose();
				test = _SQLCommand != null;
				if ( test ) _SQLCommand.Dispose();
				test = _OleDbCommand != null;
				if ( test ) _OleDbCommand.Dispose();
			}
			return ds;
		}
		#endregion

		#region Issue non-query and return appropriate status
		/// <summary>
		/// Issues the non query.
		/// </summary>
		/// <param name="NonQuery">The non query.</param>
		/// <returns>returns the status of the operartion</returns>
		public   static   int IssueNonQuery(string NonQuery)
		{
			// This returns the number of affected rows, or -1 if the connection failed or an
			// exception was thrown. It stays 0 when DBMS matches no branch.
			int Status = 0;
			Boolean test;
			try
			{
				test = CSGlobals.DBMS == CSConstants.MSSQL_SQL_CONNECTION;
				if ( test )
				{
					test = _SQLConnection == null;
					if	( test )
					{
						MakeConnection();
						test = _SQLConnection == null;
						if ( test ) return -1;
					}
					_SQLCommand = new System.Data.SqlClient.SqlCommand(NonQuery);
					_SQLCommand.Connection = _SQLConnection;
					Status = _SQLCommand.ExecuteNonQuery();
				}
				else
				{
					test = CSGlobals.DBMS == CSConstants.MSSQL || CSGlobals.DBMS == CSConstants.MSACCESS;
					if ( test )
					{
						test = m_ODBCConnection == null;
						if ( test )
						{
							MakeConnection();
							test = m_ODBCConnection == null;
							if ( test )
							{
								return -1;
							}
						}
						test = m_ODBCConnection.State == ConnectionState.Closed;
						if ( test )
						{
							m_ODBCConnection.Open();
						}
						// On the ODBC path one shared command is reused, so any transaction
						// attached by AssignTransactionObject applies to every non-query until it
						// is committed or rolled back. The SQL Server and OLE DB paths create new
						// commands that carry no transaction.
						test = m_SQLStatement == null;
						if ( test )
						{
							m_SQLStatement = m_ODBCConnection.CreateCommand(); 
						}
						m_SQLStatement.CommandText = NonQuery;
						Status = m_SQLStatement.ExecuteNonQuery();
					}
					else
					{
						test = CSGlobals.DBMS == CSConstants.MSACCESS_OLE_DB;
						if ( test )
						{
							test = _OleDbConnection == null;
							if	( test )
							{
								MakeConnection();
								test = _OleDbConnection == null;
								if ( test ) return -1;
							}
							_OleDbCommand = new System.Data.OleDb.OleDbCommand(NonQuery);
							_OleDbCommand.Connection = _OleDbConnection;
							Status = _OleDbCommand.ExecuteNonQuery();
						}
					}
				}
			} //	End Try
			catch (Exception f)
			{
				System.Windows.Forms.MessageBox.Show(f.Message);
				Status = -1;
			}
			finally
			{
			}
			return Status;
		}
		#endregion

		#region TransactionObject
		/// <summary>
		/// Assigns the transaction object.
		/// </summary>
		/// <param name="t">The t.</param>
		public   static   void AssignTransactionObject(OdbcTransaction t)
		{
			Boolean test;
			test = t == null;
			if ( test )
			{
				// A null transaction leaves any transaction already attached in place.
				return;
			}
			test = m_ODBCConnection == null;
			if ( test )
			{
				MakeConnection();
			}
			test = m_ODBCConnection == null;
			if ( test )
			{
				return;
			}

			test = m_SQLStatement == null;
			if ( test )
			{
				// This creates the same shared command that IssueNonQuery reuses, so the
				// transaction applies to the ODBC non-queries that follow.
				m_SQLStatement = m_ODBCConnection.CreateCommand(); 
			}
			// The transaction has to belong to m_ODBCConnection. ADO.NET rejects executing a
			// command whose transaction belongs to another connection.
			m_SQLStatement.Transaction = t;
		}

		/// <summary>
		/// Commits the transaction.
		/// </summary>
		public   static   void CommitTransaction()
		{
			Boolean test;
			test = m_SQLStatement == null;
			if ( test )
			{
				return;
			}
			// When no transaction is attached, the method does nothing, so calling it twice is
			// harmless.
			test = m_SQLStatement.Transaction == null;
			if ( test )
			{
				return;
			}
			m_SQLStatement.Transaction.Commit();
			// Clearing the transaction lets later non-queries run without one until another
			// transaction is assigned.
			m_SQLStatement.Transaction = null;
		}

		/// <summary>
		/// Rollbacks the transaction.
		/// </summary>
		public   static   void RollbackTransaction()
		{
	
			Boolean test;
			test = m_SQLStatement == null;
			if ( test )
			{
				return;
			}
			test = m_SQLStatement.Transaction == null;
			if ( test )
			{
				return;
			}
			m_SQLStatement.Transaction.Rollback();
			// Clearing the transaction, as in CommitTransaction, returns the shared command to
			// running without a transaction.
			m_SQLStatement.Transaction = null;
		}
		#endregion

		#region Close DB
		/// <summary>
		/// Closes the database.
		/// </summary>
		public   static   void CloseDB()
		{		
			Boolean test;
			// Only the ODBC objects are released here. The SQL Server and OLE DB connections stay
			// open.
			test = m_SQLStatement != null;
			if ( test )
			{
				m_SQLStatement.Dispose();
				m_SQLStatement = null;
			}
			test = m_ODBCAdapt != null;
			if ( test )
			{
				m_ODBCAdapt.Dispose();
				m_ODBCAdapt = null;
			}
			test = m_ODBCConnection != null;
			if ( test )
			{
				m_ODBCConnection.Close();
				m_ODBCConnection.Dispose();
				// Setting the field to null makes the next ODBC call go through MakeConnection
				// again.
				m_ODBCConnection = null;
			}
		}
		#endregion

		#region Data Declaration
		/// <summary>
		/// The _ SQL connection
		/// </summary>
		private   static   System.Data.SqlClient.SqlConnection	_SQLConnection = null;
		/// <summary>
		/// The _ SQL data adapter
		/// </summary>
		private   static   System.Data.SqlClient.SqlDataAdapter	_SQLDataAdapter = null;
		/// <summary>
		/// The _ SQL command
		/// </summary>
		private   static   System.Data.SqlClient.SqlCommand	_SQLCommand = null;

		/// <summary>
		/// The _ OLE DB connection
		/// </summary>
		private   static   System.Data.OleDb.OleDbConnection	_OleDbConnection = null;
		/// <summary>
		/// The _ OLE DB data adapter
		/// </summary>
		private   static   System.Data.OleDb.OleDbDataAdapter	_OleDbDataAdapter = null;
		/// <summary>
		/// The _ OLE DB command
		/// </summary>
		private   static   System.Data.OleDb.OleDbCommand	_OleDbCommand = null;

		/// <summary>
		/// The m_ ODBC connection
		/// </summary>
		private   static   System.Data.Odbc.OdbcConnection	m_ODBCConnection = null;
		/// <summary>
		/// The m_ ODBC data adapter
		/// </summary>
		private   static   System.Data.Odbc.OdbcDataAdapter	m_ODBCAdapt = null;
		/// <summary>
		/// The m_ SQL statement
		/// </summary>
		private   static   System.Data.Odbc.OdbcCommand	m_SQLStatement = null;
		#endregion
	}
}
