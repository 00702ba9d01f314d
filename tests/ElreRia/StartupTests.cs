/*
 * Starts ElreRia's main window and login against the seeded database. Building frmMain opens modal
 * dialogs that would block the test, so a Windows Forms timer polls the open forms every 250 ms.
 * It fills in and submits the login and accepts every other modal dialog. The second test changes
 * two CSGlobals flags, calls frmMain's non-public tick handler through reflection, and restores
 * the flags and database rows afterwards. The last test calls the login check directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// ElreRia against the database that 003_ElreRia/db/setup.sh starts and seeds (run before the
    /// tests). The ODBC data sources are that script's files.
    /// </summary>
    public class StartupTests
    {
        [Fact]
        public void MainWindowStartsAgainstTheDatabaseWithItsTabs()
        {
            // frmMain reads cs.ini from the working folder and writes beside it: use a copy.
            Database.EnterProgramFolder();

            // Answers startup's dialogs: the login with the seeded employee, OK to every other one.
            List<string> dialogs = new List<string>();
            // A Windows Forms timer ticks on the UI thread, including inside a modal dialog's
            // message loop. That is how it can answer dialogs shown while the frmMain constructor
            // is still running.
            Timer answer = new Timer { Interval = 250 };
            answer.Tick += delegate
            {
                // The open forms are copied to a list first, because clicking OK or setting
                // DialogResult can close a form while the loop is running.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is frmLogin)
                    {
                        f.Controls.Find("txtUserID", true)[0].Text = "admin";
                        f.Controls.Find("txtPassword", true)[0].Text = "admin";
                        ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                    }
                    else if (f.Modal)
                    {
                        // The recorded titles go into the failure message if no tabs are built.
                        dialogs.Add(f.GetType().Name + ": " + f.Text);
                        // Setting DialogResult on a modal form closes it, and its ShowDialog
                        // returns OK.
                        f.DialogResult = DialogResult.OK;
                    }
                }
            };
            answer.Start();
            // Kept null until the constructor returns, so the finally block disposes only a window
            // that was actually built.
            frmMain main = null;
            try
            {
                main = new frmMain();
                // OfType looks only at the window's top-level controls, not inside nested
                // containers.
                TabControl tabs = main.Controls.OfType<TabControl>().FirstOrDefault();
                Assert.True(tabs != null, "no tabs built; dialogs: " + string.Join("; ", dialogs));
                Assert.Contains("Check In", tabs.TabPages.Cast<TabPage>().Select(p => p.Text.Trim()));
                // A positive ID shows that startup read the walk-in member from the database.
                Assert.True(CSGlobals.WalkinMemberID > 0, "the walk-in member was not read from the database");
            }
            finally
            {
                answer.Stop();
                if (main != null)
                    main.Dispose();
            }
        }

        [Fact]
        public void AMembershipSoldAtAnotherStationPutsItsMemberOnTheCheckInList()
        {
            Database.EnterProgramFolder();
            Timer answer = new Timer { Interval = 250 };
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
            // Here the constructor runs before the try block, and the timer is stopped as soon as
            // startup's dialogs are done.
            frmMain main = new frmMain();
            answer.Stop();
            // Both flags are saved so the finally block can restore them for later tests.
            bool multiple = CSGlobals.HasMultipleWorkstations, unattended = CSGlobals.UsingUnattendedCheckin;
            int member = Database.AddMember("Sol", "Refreshtest", false);
            Database.Run("INSERT INTO Memberships (MemberID) VALUES (?)", member);
            // MAX picks the membership that was just inserted for this new member.
            int membership = Convert.ToInt32(Database.Run("SELECT MAX(MembershipID) FROM Memberships WHERE MemberID = ?", member));
            try
            {
                CSGlobals.HasMultipleWorkstations = true;
                CSGlobals.UsingUnattendedCheckin = true;
                // A RecentUpdates row for this station naming the sold membership is what the
                // handler is expected to act on.
                Database.Run("INSERT INTO RecentUpdates (StationID, SoldMembership) VALUES (?, ?)", CSGlobals.StationID, membership);
                // Reflection is needed because the handler is non-public. It gets a null sender
                // and EventArgs.Empty.
                typeof(frmMain).GetMethod("checkForWorkstationUpdates_Tick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(main, new object[] { null, EventArgs.Empty });

                Assert.Contains("Refreshtest, Sol", CSGlobals.CheckInScreenListView.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
            finally
            {
                CSGlobals.HasMultipleWorkstations = multiple;
                CSGlobals.UsingUnattendedCheckin = unattended;
                main.Dispose();
                // Rows with SoldMembership 0 are cleared for this station along with the test's
                // own row.
                Database.Run("DELETE FROM RecentUpdates WHERE StationID = ? AND SoldMembership IN (0, ?)", CSGlobals.StationID, membership);
                // Memberships are deleted before the member they refer to.
                Database.Run("DELETE FROM Memberships WHERE MemberID = ?", member);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", member);
            }
        }

        [Fact]
        public void LoginAcceptsTheSeededEmployeeAndRefusesAWrongPassword()
        {
            Database.ConnectElreRia();

            // Both calls use the shared instance from GetInstance. The same user ID succeeds with
            // the seeded password and fails with any other.
            Assert.True(CSCurrentUser.GetInstance().Login("admin", "admin"));
            Assert.False(CSCurrentUser.GetInstance().Login("admin", "wrong"));
        }
    }
}
