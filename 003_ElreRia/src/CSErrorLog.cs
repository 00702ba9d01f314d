using System;
using System.IO;

namespace ElreRia
{
	/// <summary>
	/// Summary description for CSErrorLog.
	/// </summary>
	internal class CSErrorLog
	{

		/// <summary>
		/// One writer is shared for the process; its file name is fixed at the first write, so
		/// later entries keep that day's file.
		/// </summary>
		private static StreamWriter errorLog = null;

		private CSErrorLog()
		{
		}

		// write to file a string
		public static void WriteToErrorLog(string error)
		{

			// Logging never throws; write failures are dropped.
			try
			{
				if (errorLog == null)
				{
					// constuct the path with filename
					string filename = System.IO.Directory.GetCurrentDirectory();
					if (filename.EndsWith("/") == false) filename = filename + "/";
					filename = filename + "CSErrorLog";
					// append date and time to the filename
					filename = filename + CSUtilities.GetDate(DateTime.Now) + ".txt";
					// Append keeps earlier entries in the same file.
					errorLog = new StreamWriter(filename, true);
				}
				if (errorLog != null)
					errorLog.WriteLine(error);
			}
			catch (Exception)
			{
				// nothing if there is a problem writing to file leave this empty
			}

		}

		/// <summary>
		/// Call only after a write has opened the file. Lines may stay buffered until then.
		/// </summary>
		public static void CloseFile()
		{
			errorLog.Close();
		}

	}
}
