using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace ElreRia
{
	/// <summary>
	/// Sends raw bytes (receipt text, the cash drawer kick code, the paper cut code) straight to a
	/// named printer: through the Windows spooler (winspool) on Windows, and elsewhere to the CUPS
	/// queue of that name with "lp -d NAME -o raw". InitPrinter names the printer that
	/// OpenCashDrawer1 and FullCut use until ClosePrinter. The drawer and cut codes are the
	/// workstation's settings, given as decimal byte values (for example "27,112,0,25,250"); "0"
	/// means none.
	/// </summary>
	public class RawPrinterHelper
	{
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private class DOCINFOA
		{
			[MarshalAs(UnmanagedType.LPStr)] public string pDocName;
			[MarshalAs(UnmanagedType.LPStr)] public string pOutputFile;
			[MarshalAs(UnmanagedType.LPStr)] public string pDataType;
		}

		[DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi)]
		private static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);
		[DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true)]
		private static extern bool ClosePrinter(IntPtr hPrinter);
		[DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi)]
		private static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);
		[DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true)]
		private static extern bool EndDocPrinter(IntPtr hPrinter);
		[DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true)]
		private static extern bool StartPagePrinter(IntPtr hPrinter);
		[DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true)]
		private static extern bool EndPagePrinter(IntPtr hPrinter);
		[DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true)]
		private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, Int32 dwCount, out Int32 dwWritten);

		private static string _PrinterName = null;

		private static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		/// <summary>
		/// True when the printer exists.
		/// </summary>
		public static bool InitPrinter(string printerName)
		{
			_PrinterName = null;
			if (printerName == null || printerName.Trim().Length == 0)
				return false;
			bool found;
			if (IsWindows)
			{
				IntPtr hPrinter;
				found = OpenPrinter(printerName, out hPrinter, IntPtr.Zero);
				if (found)
					ClosePrinter(hPrinter);
			}
			else
				found = Run("lpstat", "-p \"" + printerName + "\"", null);
			if (found)
				_PrinterName = printerName;
			return found;
		}

		public static bool SendStringToPrinter(string printerName, string text)
		{
			return SendBytesToPrinter(printerName, Encoding.Default.GetBytes(text));
		}

		/// <summary>
		/// Opens the drawer through the printer. For a charged sale it opens only when the
		/// workstation is set to open the drawer on charged sales, as the electronic drawer does.
		/// </summary>
		public static void OpenCashDrawer1(bool chargedSale)
		{
			if (chargedSale && CSGlobals.OpenCashDrawerOnChargedSale == 0)
				return;
			SendCode(CSGlobals.OpenDrawerCode);
		}

		public static void FullCut()
		{
			SendCode(CSGlobals.CutReceiptPaperCode);
		}

		public static void ClosePrinter()
		{
			_PrinterName = null;
		}

		private static void SendCode(string code)
		{
			if (_PrinterName == null || code == null || code.Trim().Length == 0 || code.Trim() == "0")
				return;
			string[] parts = code.Split(new char[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
			byte[] bytes = new byte[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				if (!byte.TryParse(parts[i], out bytes[i]))
				{
					// not a list of byte values: the code is sent as it is written
					SendStringToPrinter(_PrinterName, code);
					return;
				}
			}
			SendBytesToPrinter(_PrinterName, bytes);
		}

		private static bool SendBytesToPrinter(string printerName, byte[] bytes)
		{
			if (printerName == null || printerName.Trim().Length == 0)
				return false;
			if (!IsWindows)
				return Run("lp", "-d \"" + printerName + "\" -o raw", bytes);

			IntPtr hPrinter;
			if (!OpenPrinter(printerName, out hPrinter, IntPtr.Zero))
				return false;
			bool sent = false;
			DOCINFOA di = new DOCINFOA();
			di.pDocName = "ElreRia Raw Document";
			di.pDataType = "RAW";
			if (StartDocPrinter(hPrinter, 1, di))
			{
				if (StartPagePrinter(hPrinter))
				{
					int written;
					sent = WritePrinter(hPrinter, bytes, bytes.Length, out written);
					EndPagePrinter(hPrinter);
				}
				EndDocPrinter(hPrinter);
			}
			ClosePrinter(hPrinter);
			return sent;
		}

		/// <summary>
		/// Runs a CUPS command, writing input (if any) to its standard input. True when it exits
		/// with 0.
		/// </summary>
		private static bool Run(string command, string arguments, byte[] input)
		{
			try
			{
				ProcessStartInfo info = new ProcessStartInfo(command, arguments);
				info.UseShellExecute = false;
				info.RedirectStandardInput = true;
				info.RedirectStandardOutput = true;
				info.RedirectStandardError = true;
				using (Process process = Process.Start(info))
				{
					if (input != null)
						process.StandardInput.BaseStream.Write(input, 0, input.Length);
					process.StandardInput.Close();
					process.StandardOutput.ReadToEnd();
					process.StandardError.ReadToEnd();
					process.WaitForExit();
					return process.ExitCode == 0;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
