using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using ElreRia;
using QueryDB;

namespace FenreTor
{
    /// <summary>
    /// The kiosk's start. Reads cs.ini from the working folder and this station's Settings row as
    /// ElreRia's frmMain does, then shows the ID prompt again and again and hands each confirmed
    /// entry to PrintReceipt, which prints the member's visit pass on the receipt printer.
    /// </summary>
    public class Program
    {
        /// <summary>What PrintReceipt reported for the last entry ("" when the pass was sent).</summary>
        public static string LastError = string.Empty;

        [STAThread]
        public static void Main()
        {
            Start(Directory.GetCurrentDirectory());
            while (true)
            {
                EnterOneId();
            }
        }

        public static void Start(string folder)
        {
            CsIni ini = CsIni.Read(folder);
            Globals.InstallDir = folder;
            Globals.ClubID = ini.GetInt("ClubID", 1);
            Globals.StationID = ini.GetInt("StationID", 1);
            Globals.ClubRegion = ini.GetInt("RegionID", Globals.ClubRegion);
            Globals.DBMS = ini.GetInt("DBMS", Globals.DBMS);
            Globals.DatabaseUser = ini.User;
            Globals.DatabasePwd = ini.Password;
            if (ini.Get("Settings3", "0") != "0")
                Globals.DatabaseName = ini.Get("Settings3", "0");
            if (ini.Get("Settings4", "0") != "0")
                Globals.DatabaseServer = ini.Get("Settings4", "0");
            CSUtilities._StationID = (int)Globals.StationID;
            CSUtilities._DatabaseName = Globals.DatabaseName;

            // The station's printer, prompt time and ID device; no row keeps the defaults.
            Globals.ReceiptPrinter = Globals.PrinterNone;
            DataRow settings = FirstRow("SELECT * FROM Settings WHERE ClubID = ? AND StationID = ?", Globals.ClubID, Globals.StationID);
            if (settings != null)
            {
                Globals.ReceiptPrinter = settings["ReceiptPrinter"].ToString();
                Globals.CutReceiptPaperCode = settings["CutReceiptPaperCode"].ToString();
                Globals.DisplayTime = Convert.ToInt32(settings["CheckinDisplayTime"]);
                Globals.CheckinDevice = Convert.ToInt32(settings["CheckinInputDevice"]);
            }
            // the station's check-in settings, where it has them, hold the prompt's time
            DataRow checkin = FirstRow("SELECT DisplaySeconds FROM CheckinSettings WHERE StationID = ?", Globals.StationID);
            if (checkin != null)
                Globals.DisplayTime = Convert.ToInt32(checkin["DisplaySeconds"]);
            CSUtilities._CheckinDevice = Globals.CheckinDevice;
            // the shared RawPrinterHelper cuts the paper with ElreRia's setting
            CSGlobals.CutReceiptPaperCode = Globals.CutReceiptPaperCode;
            Globals.SetAllowedWorkstationPlans();
        }

        /// <summary>
        /// Shows the ID prompt once. A confirmed entry goes to PrintReceipt as typed (an empty one
        /// too: PrintReceipt reports the ID it cannot read); returns it, or null when the prompt
        /// timed out or was cancelled.
        /// </summary>
        public static string EnterOneId()
        {
            using (frmEnterIdNumber prompt = new frmEnterIdNumber(Globals.DisplayTime))
            {
                if (prompt.ShowDialog() != DialogResult.OK)
                    return null;
                DataRow info = FirstRow("SELECT VisitsThisMonth FROM CheckinInfo WHERE MemberID = ?", prompt.NumberEntered);
                PrintReceipt pass = new PrintReceipt(prompt.NumberEntered);
                pass.PrintVisitPass(info == null ? "0" : info["VisitsThisMonth"].ToString());
                LastError = pass.ErrorString;
                if (LastError.Length > 0)
                    Console.Error.WriteLine(LastError);
                return prompt.NumberEntered;
            }
        }

        private static DataRow FirstRow(string sql, params object[] values)
        {
            using (OdbcCommand command = new OdbcCommand(sql, CSUtilities.RetrieveConnection()))
            {
                foreach (object value in values)
                    command.Parameters.AddWithValue("p", value);
                DataTable table = new DataTable();
                new OdbcDataAdapter(command).Fill(table);
                return table.Rows.Count > 0 ? table.Rows[0] : null;
            }
        }
    }
}
