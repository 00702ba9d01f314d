using System;
using System.Collections.Generic;
using System.IO;

namespace QueryDB
{
	/// <summary>
	/// Reads cs.ini, the settings file in a program's working folder: a key line followed by its
	/// value line (ClubID, StationID, DBMS, Settings1 user, Settings2 password, Settings3 database,
	/// Settings4 server), as the programs' own startup code reads it.
	/// </summary>
	public class CsIni
	{
		/// <summary>
		/// The user and password the programs take when cs.ini holds "0".
		/// </summary>
		public const string DefaultUser = "sa";
		public const string DefaultPassword = "CHANGE_ME";

		private Dictionary<string, string> _Values = new Dictionary<string, string>();

		public static CsIni Read(string folder)
		{
			CsIni ini = new CsIni();
			string[] lines = File.ReadAllLines(Path.Combine(folder, "cs.ini"));
			for (int i = 0; i + 1 < lines.Length; i += 2)
			{
				string key = lines[i].Trim();
				if (key.StartsWith("Setting") && !key.StartsWith("Settings"))
					key = "Settings" + key.Substring("Setting".Length);
				ini._Values[key] = lines[i + 1].Trim();
			}
			return ini;
		}

		public string Get(string key, string fallback)
		{
			string value;
			return _Values.TryGetValue(key, out value) ? value : fallback;
		}

		public int GetInt(string key, int fallback)
		{
			int value;
			return int.TryParse(Get(key, ""), out value) ? value : fallback;
		}

		public string User
		{
			get { string u = Get("Settings1", "0"); return u == "0" ? DefaultUser : u; }
		}

		public string Password
		{
			get { string p = Get("Settings2", "0"); return p == "0" ? DefaultPassword : p; }
		}
	}
}
