using System;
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
    /// Set Printers, the check-in report and printed list reports.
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
                // xunit runs a shadow copy of ElreRia.exe: the built stand-in goes beside it as beside the exe.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libwinmm.so"),
                    Path.Combine(Path.GetDirectoryName(typeof(CheckInScreen).Assembly.Location), "libwinmm.so"), true);
                using (frmMain main = OpenMain())
                {
                    CheckInScreen screen = CSGlobals.CheckInScreen;
                    TextBox card = (TextBox)screen.Controls.Find("txtCardNumber", true)[0];
                    MethodInfo keyDown = typeof(CheckInScreen).GetMethod("txtCardNumber_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                    // Enter clears the screen (PlaySound stops any sound) and starts the check-in;
                    // the next Enter commits it.
                    card.Text = "SND901";
                    keyDown.Invoke(screen, new object[] { card, new KeyEventArgs(Keys.Enter) });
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
    }
}
