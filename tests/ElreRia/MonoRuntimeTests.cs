using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// ElreRia's jobs that met Mono's runtime: the sound call, dialogs that close themselves,
    /// Set Printers, the check-in report, printed list reports and Help › ElreRia.
    /// </summary>
    public class MonoRuntimeTests
    {
        /// <summary>Runs a job while a timer answers its modal dialogs: the login as admin, OK to the others.</summary>
        private static T Answering<T>(Func<T> job)
        {
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 250 };
            answer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is frmLogin)
                    {
                        f.Controls.Find("txtUserID", true)[0].Text = "admin";
                        f.Controls.Find("txtPassword", true)[0].Text = "admin";
                        ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                    }
                    else if (f.Modal)
                        f.DialogResult = DialogResult.OK;
                }
            };
            answer.Start();
            try { return job(); }
            finally { answer.Stop(); }
        }

        /// <summary>frmMain as a user starts it, logged in as admin.</summary>
        private static frmMain OpenMain()
        {
            Database.EnterProgramFolder();
            return Answering(() => new frmMain());
        }

        /// <summary>Calls a screen's handler; while it runs, clicks the named button of the dialog T it opens.</summary>
        private static T WithDialog<T>(object screen, string handler, string button) where T : Form
        {
            T dialog = null;
            System.Windows.Forms.Timer click = new System.Windows.Forms.Timer { Interval = 300 };
            click.Tick += delegate
            {
                dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog == null) return;
                click.Stop();
                ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
            };
            click.Start();
            screen.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null, EventArgs.Empty });
            click.Stop();
            return dialog;
        }

        [Fact]
        public void CardNumberAndEnterCheckInAMemberPastTheSoundCalls()
        {
            int id = Database.AddMember("Sonny", "Soundtest", false);
            Database.Run("UPDATE Members SET CardNumber = 'SND901', ClubID = 1 WHERE MemberID = ?", id);
            try
            {
                using (frmMain main = OpenMain())
                {
                    CheckInScreen screen = CSGlobals.CheckInScreen;
                    TextBox card = (TextBox)screen.Controls.Find("txtCardNumber", true)[0];
                    MethodInfo keyDown = typeof(CheckInScreen).GetMethod("txtCardNumber_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                    // Enter clears the screen (PlaySound stops any sound) and checks the member in; a
                    // member with no plan is refused with its sound, and the refused visit is recorded.
                    card.Text = "SND901";
                    keyDown.Invoke(screen, new object[] { card, new KeyEventArgs(Keys.Enter) });
                    Assert.Equal(1L, Convert.ToInt64(Database.Run("SELECT COUNT(*) FROM Checkin WHERE MemberID = ? AND DateIn = ?", id, CSUtilities.GetDate(DateTime.Today))));
                }
            }
            finally
            {
                Database.Run("DELETE FROM Checkin WHERE MemberID = ?", id);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", id);
            }
        }

        [Fact]
        public void InventoryColorsDoneLeavesTheMainWindowEnabled()
        {
            using (frmMain main = OpenMain())
            {
                main.Show();
                frmEditColors colors = WithDialog<frmEditColors>(CSGlobals.InventoryControlScreen, "btnColors_Click", "buttonDone");
                Assert.True(colors != null && colors.IsDisposed, "the Colors dialog did not close");
                Assert.True(main.Enabled, "the main window stays disabled after Colors > Done");
            }
        }

        [Fact]
        public void SetPrintersIsDisposedOnceClosed()
        {
            using (frmMain main = OpenMain())
            {
                frmSelectPrinter printers = WithDialog<frmSelectPrinter>(main, "menuItemSetPrinter_Click", "buttonDone");
                Assert.True(printers != null && printers.IsDisposed, "Set Printers was left for the finalizer");
            }
        }

        [Fact]
        public void CheckinReportPrintFinishes()
        {
            int id = Database.AddMember("Rita", "Reporttest", false);
            Database.Run("INSERT INTO MembershipPlan (Name) VALUES ('Reporttest plan')");
            int plan = Convert.ToInt32(Database.Run("SELECT MAX(PlanID) FROM MembershipPlan WHERE Name = 'Reporttest plan'"));
            Database.Run("INSERT INTO Checkin (MemberID, PlanID, ClubID, DateIn, TimeIn, DateOut, TimeOut) VALUES (?, ?, 1, ?, 93015, ?, 104520)",
                id, plan, CSUtilities.GetDate(DateTime.Today), CSUtilities.GetDate(DateTime.Today));
            try
            {
                using (frmMain main = OpenMain())
                // Opening, the report runs an UPDATE that MariaDB refuses (ISNULL with two
                // arguments) and says so in a message box; Run asks about duplicates: both answered OK.
                using (frmRptCheckin report = Answering(() => new frmRptCheckin()))
                {
                    report.Show();
                    Answering(() => { ((Button)report.Controls.Find("btnRun", true)[0]).PerformClick(); return 0; });
                    Assert.Contains("Reporttest", ((ListView)report.Controls.Find("lstCheckin", true)[0]).Items.Cast<ListViewItem>().Select(i => i.Text));
                    // Each field is padded to its width before the page goes to the printer; run
                    // apart so that a padding loop that never ends fails the test.
                    MethodInfo print = typeof(frmRptCheckin).GetMethod("btnPrintReport_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                    Thread printing = new Thread(() => print.Invoke(report, new object[] { null, EventArgs.Empty }));
                    printing.Start();
                    bool finished = printing.Join(60000);
                    if (!finished) printing.Abort();
                    Assert.True(finished, "Print Report did not finish in a minute");
                }
            }
            finally
            {
                Database.Run("DELETE FROM Checkin WHERE MemberID = ?", id);
                Database.Run("DELETE FROM MembershipPlan WHERE PlanID = ?", plan);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", id);
            }
        }

        [Fact]
        public void HelpElreRiaHandsTheShippedManualToTheDesktopsOpener()
        {
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
            using (frmMain main = OpenMain())
            {
                // the program folder, where the build ships help/ (beside the tests too)
                CSGlobals.InstallDir = AppDomain.CurrentDomain.BaseDirectory;
                List<string> boxes = new List<string>();
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 250 };
                answer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        boxes.Add(f.Text);
                        f.DialogResult = DialogResult.OK;
                    }
                };
                answer.Start();
                typeof(frmMain).GetMethod("mnuElreRiaHelp_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, EventArgs.Empty });
                answer.Stop();
                Assert.Empty(boxes);
                // the opener runs apart from the program: its record is waited for
                for (int i = 0; i < 50 && File.ReadAllText(log) == ""; i++) Thread.Sleep(100);
                Assert.Equal(CSGlobals.InstallDir + "help/ElreRiaManual.pdf", File.ReadAllText(log).Trim());
            }
        }

        [Fact]
        public void PrintedSalesReportHoldsItsAmountsAtTheRightOfItsLines()
        {
            // As frmRptSalesByEmployee prints: one EmployeeSales a sale, then the total line.
            PrintEngine engine = new PrintEngine(null, "Page [pagenum]");
            EmployeeSales sale = new EmployeeSales { _SaleID = "901", _DateOfSale = "12/13/2026", _PaymentMethod = "Cash", _EmployeeNumber = "7", _Amount = "$42.50" };
            sale.AddDescription("Water");
            engine.AddPrintObject(sale);
            engine.AddPrintObject(new EmployeeSales { _IsFooter = true, _TotalSales = "$1,234.56" });
            string ps = Path.Combine(Path.GetTempPath(), "SalesReport" + Guid.NewGuid().ToString("N") + ".ps");
            engine.PrinterSettings.PrintToFile = true;
            engine.PrinterSettings.PrintFileName = ps;
            try
            {
                engine.Print();
                Run("ps2pdf", ps + " " + ps + ".pdf");
                string words = Run("pdftotext", "-bbox " + ps + ".pdf -");
                // Lines run from x = 50 to 50 + the margin width, in 1/100 inch; the PDF counts points.
                PageSettings page = engine.DefaultPageSettings;
                float left = 50 * 0.72f, right = (50 + page.PaperSize.Width - page.Margins.Left - page.Margins.Right) * 0.72f;
                Func<string, Match> word = text => Regex.Match(words, "xMin=\"([0-9.]+)\" yMin=\"[0-9.]+\" xMax=\"([0-9.]+)\"[^>]*>" + Regex.Escape(text) + "<");
                Assert.True(word("$1,234.56").Success, "the total is not on the page");
                Assert.InRange(float.Parse(word("$1,234.56").Groups[2].Value), right - 3, right + 1);
                Assert.InRange(float.Parse(word("$42.50").Groups[2].Value), right - 3, right + 1);
                Assert.InRange(float.Parse(word("Total").Groups[1].Value), left - 1, left + 1);
            }
            finally
            {
                File.Delete(ps);
                File.Delete(ps + ".pdf");
            }
        }

        internal static string Run(string program, string arguments)
        {
            using (Process p = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }
}
