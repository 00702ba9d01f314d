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
                    {
                        dialogs.Add(f.GetType().Name + ": " + f.Text);
                        f.DialogResult = DialogResult.OK;
                    }
                }
            };
            answer.Start();
            frmMain main = null;
            try
            {
                main = new frmMain();
                TabControl tabs = main.Controls.OfType<TabControl>().FirstOrDefault();
                Assert.True(tabs != null, "no tabs built; dialogs: " + string.Join("; ", dialogs));
                Assert.Contains("Check In", tabs.TabPages.Cast<TabPage>().Select(p => p.Text.Trim()));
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
        public void LoginAcceptsTheSeededEmployeeAndRefusesAWrongPassword()
        {
            Database.ConnectElreRia();

            Assert.True(CSCurrentUser.GetInstance().Login("admin", "admin"));
            Assert.False(CSCurrentUser.GetInstance().Login("admin", "wrong"));
        }
    }
}
