using System;
using System.IO;

namespace TalroLix
{
	/// <summary>
	/// Where the client keeps its files: LanveTia.config (the configuration, with the processor's
	/// address) and Credentials.xml, in the program's folder; saved requests go there too.
	/// </summary>
	public class Environment
	{
		public static string ConfigPath
		{
			get
			{
				string path = AppDomain.CurrentDomain.BaseDirectory;
				return path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
			}
		}

		public static string RequestsPath
		{
			get { return ConfigPath; }
		}
	}
}
