using System;
using System.Data.Odbc;
using System.IO;
using Xunit;

// The tests share one database and windows; run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The suite's database, as 003_ElreRia/db/setup.sh starts and seeds it (test.sh runs it first),
    /// reached through the ODBC data source the programs use.
    /// </summary>
    public static class Database
    {
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(d.FullName, "003_ElreRia")))
                d = d.Parent;
            return d.FullName;
        }

        static Database()
        {
            // Before the first ODBC call, so unixODBC finds the data sources ElreRia_SQL and ElreRia.
            string odbc = Path.Combine(Root, "003_ElreRia", "db", "odbc");
            if (Environment.GetEnvironmentVariable("ODBCINI") == null)
            {
                Environment.SetEnvironmentVariable("ODBCSYSINI", odbc);
                Environment.SetEnvironmentVariable("ODBCINI", Path.Combine(odbc, "odbc.ini"));
            }
        }

        /// <summary>Makes a fresh working folder holding the shipped cs.ini and changes into it.</summary>
        public static string EnterProgramFolder()
        {
            string work = Path.Combine(Path.GetTempPath(), "ClubSuiteTest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            File.Copy(Path.Combine(Root, "003_ElreRia", "cs.ini"), Path.Combine(work, "cs.ini"));
            Directory.SetCurrentDirectory(work);
            return work;
        }

        /// <summary>Gives ElreRia's data layer the connection settings that the shipped cs.ini gives frmMain.</summary>
        public static void ConnectElreRia()
        {
            ElreRia.CSGlobals.DBMS = 3;
            ElreRia.CSGlobals.DatabaseUser = "sa";
            ElreRia.CSGlobals.DatabasePwd = "CHANGE_ME";
            ElreRia.CSGlobals.DatabaseName = "ElreRia";
            ElreRia.CSGlobals.ClubID = 1;
            ElreRia.CSGlobals.StationID = 1;
        }

        /// <summary>Runs a statement with ? parameters and returns its first value (or the rows changed).</summary>
        public static object Run(string sql, params object[] values)
        {
            using (OdbcConnection connection = new OdbcConnection("DSN=ElreRia_SQL;UID=sa;PWD=CHANGE_ME"))
            using (OdbcCommand command = new OdbcCommand(sql, connection))
            {
                foreach (object value in values)
                    command.Parameters.AddWithValue("p", value);
                connection.Open();
                if (sql.TrimStart().StartsWith("SELECT", StringComparison.OrdinalIgnoreCase))
                    return command.ExecuteScalar();
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>Adds a member row and returns its MemberID.</summary>
        public static int AddMember(string firstName, string lastName, bool deleted)
        {
            Run("INSERT INTO Members (FirstName, LastName, Deleted, Prospect) VALUES (?, ?, ?, 0)", firstName, lastName, deleted ? 1 : 0);
            return Convert.ToInt32(Run("SELECT MAX(MemberID) FROM Members WHERE FirstName = ? AND LastName = ?", firstName, lastName));
        }
    }
}
