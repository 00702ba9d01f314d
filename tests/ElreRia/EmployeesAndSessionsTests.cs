/*
 * Tests the Employees screen, the Scheduler screen and the scheduler report by calling their
 * private click handlers through Run. While a handler runs, Run's timer passes each new modal form
 * once to an answer built by Employee or Booking, which fills fields and presses buttons. If that
 * form is still the newest modal form on a later tick, the timer closes it. Shown hosts a screen
 * in a visible form, and each test asserts on the rows written before deleting them in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    public class EmployeesAndSessionsTests
    {
        /// <summary>
        /// Runs a handler of a screen or dialog while a timer answers the modal forms it opens, the
        /// newest first: each once (outside the tick), and closes one that is still open afterwards.
        /// </summary>
        private static void Run(object target, string handler, Action<Form> answer)
        {
            // Forms already handed to answer; one seen again is closed instead, so a form the
            // answer leaves open cannot block the handler.
            HashSet<Form> answered = new HashSet<Form>();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // The newest modal form is the one the handler's chain of dialogs is waiting on.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                // Posting the answer runs it outside this tick, so a dialog it opens gets its own
                // modal loop while the timer keeps ticking.
                if (f != null && answered.Add(f))
                    f.BeginInvoke((Action)(() => answer(f)));
                else if (f != null)
                    f.Close();
            };
            timer.Start();
            try
            {
                // A wrong handler name makes GetMethod return null and this line throw; the
                // handler gets a null sender.
                target.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                // Answering stops once the handler returns, so later steps of the test are not
                // disturbed.
                timer.Stop();
            }
        }

        private static void Set(Form f, string control, string text)
        {
            f.Controls.Find(control, true)[0].Text = text;
        }

        private static void Press(Form f, string button)
        {
            ((Button)f.Controls.Find(button, true)[0]).PerformClick();
        }

        private static Action<Form> Employee(string first, string userID, string pwd)
        {
            return f =>
            {
                // Any other form is closed unanswered.
                if (!(f is frmAddEditEmployee)) { f.Close(); return; }
                Set(f, "txtFirstName", first);
                Set(f, "txtLastName", "Emptest");
                Set(f, "txtUserID", userID);
                Set(f, "txtPassword", pwd);
                // Confirm gets the same text as the password, so a mismatch never causes a refused
                // save.
                Set(f, "txtConfirmPassword", pwd);
                Press(f, "btnSave");
            };
        }

        /// <summary>Picks the member named lastName in frmSearchDialog; books on frmBookAppointment tomorrow at 10:00.</summary>
        private static Action<Form> Booking(string lastName)
        {
            return f =>
            {
                // The first listed member is picked, so the last name typed must bring the wanted
                // member to the top.
                if (f is frmSearchDialog)
                {
                    Set(f, "txtLastName", lastName);
                    Press(f, "btnSearch");
                    ((ListBox)f.Controls.Find("lstMembers", true)[0]).SelectedIndex = 0;
                    Press(f, "btnSelect");
                }
                else if (f is frmBookAppointment)
                {
                    ((DateTimePicker)f.Controls.Find("dtpDate", true)[0]).Value = DateTime.Today.AddDays(1);
                    ((DateTimePicker)f.Controls.Find("dtpTime", true)[0]).Value = DateTime.Today.AddHours(10);
                    // The booking takes its date from one picker and its time from the other:
                    // tomorrow at 10:00.
                    Press(f, "btnBook");
                }
                else
                    f.Close();
            };
        }

        private static T Shown<T>(T control) where T : Control
        {
            // A form is its own host; any other control goes into a new plain form.
            Form host = control as Form ?? new Form();
            // The two are compared as Controls, since T and Form are different static types.
            if (host != (Control)control)
                host.Controls.Add(control);
            host.Show();
            return control;
        }

        /// <summary>
        /// First throws, failing the test, if no row has exactly that text.
        /// </summary>
        private static void Select(Control screen, string list, string text)
        {
            ((ListView)screen.Controls.Find(list, true)[0]).Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true;
        }

        [Fact]
        public void AddAndEditAnEmployeeThenLogInWithTheUserIDAndPasswordSet()
        {
            Database.ConnectElreRia();
            Assert.True(CSCurrentUser.GetInstance().Login("admin", "admin"));
            EmployeesScreen screen = Shown(new EmployeesScreen());
            try
            {
                Run(screen, "btnAddEmployee_Click", Employee("Ema", "ematest", "pw1"));
                // Logging in with the user ID and password typed proves the new employee was saved
                // with them.
                Assert.True(CSCurrentUser.GetInstance().Login("ematest", "pw1"));

                Select(screen, "lstEmployees", "Emptest, Ema");
                Run(screen, "btnEditEmployee_Click", Employee("Emma", "ematest", "pw2"));
                Assert.Equal("Emma", Database.Run("SELECT FirstName FROM Employee WHERE LastName = 'Emptest'"));
                // After the edit the old password is refused and the new one accepted.
                Assert.False(CSCurrentUser.GetInstance().Login("ematest", "pw1"));
                Assert.True(CSCurrentUser.GetInstance().Login("ematest", "pw2"));

                // A second employee may not take a user ID another one has.
                Run(screen, "btnAddEmployee_Click", Employee("Dup", "ematest", "pw3"));
                // There is still one Emptest row, so the third save wrote nothing.
                Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM Employee WHERE LastName = 'Emptest'")));
            }
            finally
            {
                screen.FindForm().Dispose();
                Database.Run("DELETE FROM Employee WHERE LastName = 'Emptest'");
                // Logs back in as admin so later tests find the same current user.
                CSCurrentUser.GetInstance().Login("admin", "admin");
            }
        }

        [Fact]
        public void BookAMemberOnAClassAndOnAnAppointment()
        {
            Database.ConnectElreRia();
            int bea = Database.AddMember("Bea", "Booktest", false);
            int cy = Database.AddMember("Cy", "Booktestwo", false);
            // Both members get a details row.
            Database.Run("INSERT INTO MemberDetails (MemberID) VALUES (?), (?)", bea, cy);
            // The class holds at most one member, which the second booking runs into.
            Database.Run("INSERT INTO Class (ClassName, MaxCount, Deleted) VALUES ('Booktest Class', 1, 0)");
            Database.Run("INSERT INTO Sessions (SessionName, Duration, Deleted) VALUES ('Booktest Appointment', 30, 0)");
            // The appointment is bookable from 08:00 to 20:00 on tomorrow's day of the week, the
            // day Booking picks.
            Database.Run("INSERT INTO SessionInfo (SessionID, DayOfWeek, StartTime, EndTime) SELECT SessionID, ?, 80000, 200000 FROM Sessions WHERE SessionName = 'Booktest Appointment'",
                (int)DateTime.Today.AddDays(1).DayOfWeek);
            SchedulerScreen screen = Shown(new SchedulerScreen());
            try
            {
                Select(screen, "lstSessions", "Booktest Class");
                Run(screen, "btnBook_Click", Booking("Booktest"));
                Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT Status FROM ClassList WHERE MemberID = ?", bea)));

                Select(screen, "lstSessions", "Booktest Appointment");
                Run(screen, "btnBook_Click", Booking("Booktest"));
                // Tomorrow at 10:00 for the 30 minute duration gives start 100000, end 103000 and
                // status 1.
                Assert.Equal(CSUtilities.GetDate(DateTime.Today.AddDays(1)) + " 100000 103000 1", Database.Run(
                    "SELECT CONCAT_WS(' ', SessionDate, StartTime, EndTime, Status) FROM SessionScheduleAssigned WHERE MemberID = ?", bea));

                // The class holds one member, and the appointment's 10:00 is taken.
                Select(screen, "lstSessions", "Booktest Class");
                Run(screen, "btnBook_Click", Booking("Booktestwo"));
                Select(screen, "lstSessions", "Booktest Appointment");
                Run(screen, "btnBook_Click", Booking("Booktestwo"));
                // Cy was booked on neither, so the counts from the two tables add to 0.
                Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT (SELECT COUNT(*) FROM ClassList WHERE MemberID = ?) + (SELECT COUNT(*) FROM SessionScheduleAssigned WHERE MemberID = ?)", cy, cy)));
            }
            finally
            {
                screen.FindForm().Dispose();
                Database.Run("DELETE FROM ClassList WHERE MemberID IN (?, ?)", bea, cy);
                Database.Run("DELETE FROM SessionScheduleAssigned WHERE MemberID IN (?, ?)", bea, cy);
                Database.Run("DELETE FROM SessionInfo WHERE SessionID IN (SELECT SessionID FROM Sessions WHERE SessionName = 'Booktest Appointment')");
                Database.Run("DELETE FROM Sessions WHERE SessionName = 'Booktest Appointment'");
                Database.Run("DELETE FROM Class WHERE ClassName = 'Booktest Class'");
                Database.Run("DELETE FROM MemberDetails WHERE MemberID IN (?, ?)", bea, cy);
                Database.Run("DELETE FROM Members WHERE MemberID IN (?, ?)", bea, cy);
            }
        }

        [Fact]
        public void SchedulerReportListsTheClassesWithTheirRegistrations()
        {
            Database.ConnectElreRia();
            Database.Run("INSERT INTO Class (ClassName, MaxCount, Deleted) VALUES ('Rpttest Class', 5, 0)");
            // One registration row with MemberID 0 and status 1.
            Database.Run("INSERT INTO ClassList (ClassID, MemberID, Status) SELECT ClassID, 0, 1 FROM Class WHERE ClassName = 'Rpttest Class'");
            frmRptsScheduler report = Shown(new frmRptsScheduler());
            try
            {
                TreeView tree = (TreeView)report.Controls.Find("treeReports", true)[0];
                // Picks a report by its position in the tree: the first child of the second top
                // node.
                tree.SelectedNode = tree.Nodes[1].Nodes[0];
                // Any modal form the report opens is closed.
                Run(report, "btnRunReport_Click", f => f.Close());
                ListViewItem row = ((ListView)report.Controls.Find("lstReport", true)[0]).Items.Cast<ListViewItem>().Single(i => i.Text == "Rpttest Class");
                // 5 is the class's MaxCount, and 1 counts its single registration row.
                Assert.Equal(new[] { "Rpttest Class", "", "5", "1", "0" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            }
            finally
            {
                report.Dispose();
                Database.Run("DELETE FROM ClassList WHERE ClassID IN (SELECT ClassID FROM Class WHERE ClassName = 'Rpttest Class')");
                Database.Run("DELETE FROM Class WHERE ClassName = 'Rpttest Class'");
            }
        }
    }
}
