/*
 * Command-line tool that loads connection settings from cs.ini in the current folder into
 * CSUtilities, runs one SQL statement and writes the result to standard output. The statement's
 * first word decides the path: row-returning statements are printed as a tab-separated table, and
 * any other statement reports its changed-row count.
 */
using System;
using System.Data;
using System.IO;

namespace QueryDB
{
	/// <summary>
	/// Runs the SQL statement given on the command line against the database that cs.ini names
	/// and prints the rows it returns (or the number of rows a statement changed).
	/// </summary>
	public class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			// Exit codes are 2 for a missing statement, 1 when the database call reports failure,
			// and 0 otherwise.
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: QueryDB \"<SQL statement>\"");
				return 2;
			}
			CsIni ini = CsIni.Read(Directory.GetCurrentDirectory());
			CSUtilities.DBMS = ini.GetInt("DBMS", 3);
			CSUtilities.DatabaseUserName = ini.User;
			CSUtilities.DatabasePassword = ini.Password;
			CSUtilities.DatabaseName = ini.Get("Settings3", "0");
			if (ini.Get("Settings4", "0") != "0")
				CSUtilities.DatabaseServer = ini.Get("Settings4", "0");

			// The arguments are joined with spaces, so an unquoted statement also works; for
			// example, args "select" and "1" give "select 1", whose verb is "SELECT".
			string sql = string.Join(" ", args).Trim();
			string verb = sql.Split(' ')[0].ToUpper();
			try
			{
				if (verb == "SELECT" || verb == "SHOW" || verb == "DESCRIBE" || verb == "EXPLAIN")
				{
					DataSet ds = CSUtilities.GetDataSet("query", sql);
					if (ds == null)
						return 1;
					PrintTable(ds.Tables[0], Console.Out);
				}
				else
				{
					int changed = CSUtilities.IssueNonQuery(sql);
					if (changed < 0)
						return 1;
					Console.WriteLine(changed + " row(s) affected");
				}
			}
			finally
			{
				// The connection is closed even when a query throws; the exception itself still
				// propagates out of Main.
				CSUtilities.CloseDB();
			}
			return 0;
		}

		private static void PrintTable(DataTable table, TextWriter output)
		{
			// One array is reused, first for the column names and then for each row; a DBNull cell
			// prints as an empty string.
			string[] cells = new string[table.Columns.Count];
			for (int c = 0; c < cells.Length; c++)
				cells[c] = table.Columns[c].ColumnName;
			output.WriteLine(string.Join("\t", cells));
			foreach (DataRow row in table.Rows)
			{
				for (int c = 0; c < cells.Length; c++)
					cells[c] = row[c].ToString();
				output.WriteLine(string.Join("\t", cells));
			}
			output.WriteLine(table.Rows.Count + " row(s)");
		}
	}
}
