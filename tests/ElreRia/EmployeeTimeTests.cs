/*
 * Tests clock times, employee logins and commissions through the real screens and dialogs. While a
 * Dialogs object lives, its timer records and answers message boxes on each tick. It hands any
 * other form to a test's callback, which fills fields and calls private click handlers through
 * Click. A test wraps the call that opens dialogs in a using block, since disposing a Dialogs
 * stops its timer. AddEmployee and RemoveEmployee seed and delete the employee numbered 9901 that
 * several tests work on.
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
    /// <summary>
    /// Answers the dialogs that a handler opens, on a timer: the newest visible form is handed to
    /// answer (not again while its answer runs), and a message box is read into Messages and
    /// answered with MessageAnswer.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, even while a modal dialog's own message
        /// loop runs, so answers come while the tested handler is blocked.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 200 };
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// A form still open after its answer has returned is no longer in this set, so it may be
        /// answered again on a later tick.
        /// </summary>
        readonly HashSet<Form> answering = new HashSet<Form>();

        /// <summary>What a message box is answered with.</summary>
        public DialogResult MessageAnswer = DialogResult.OK;

        public Dialogs(Action<Form> answer)
        {
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (form == null)
                    return;
                if (form.GetType().Name == "MessageBoxForm")
                {
                    // The message text is read by reflection from a private field of the message
                    // box form, which has no public member for it.
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    // Setting the result closes the box, so the code that showed it continues with
                    // MessageAnswer.
                    form.DialogResult = MessageAnswer;
                }
                else if (answering.Add(form))
                {
                    // Posted, so that a dialog the answer opens is shown outside this tick.
                    form.BeginInvoke((MethodInvoker)delegate
                    {
                        // The form is released even if answer throws, so it can be answered again
                        // on a later tick.
                        try { answer(form); }
                        finally { answering.Remove(form); }
                    });
                }
            };
            timer.Start();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Calls a screen's private event handler, as its button's click does.</summary>
        public static void Click(object screen, string handler)
        {
            // A wrong handler name makes GetMethod return null and this line throw. The handler
            // runs with a null sender whether or not its button is enabled or visible.
            screen.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { null, EventArgs.Empty });
        }

        public void Dispose()
        {
            // Stopping the timer ends all answering; forms still open stay open.
            timer.Stop();
            timer.Dispose();
        }
    }

    public class EmployeeTimeTests
    {
        static int AddEmployee()
        {
            Database.ConnectElreRia();
            // Logging in as admin must succeed before the employee row is inserted, so the screens
            // run with a current user.
            Assert.True(CSCurrentUser.GetInstance().Login("admin", "admin"));
            Database.Run("INSERT INTO Employee (EmployeeNumber, FirstName, LastName, PWD, Active, Deleted) VALUES ('9901', 'Tess', 'Clocktest', 'pw', 1, 0)");
            return Convert.ToInt32(Database.Run("SELECT EmployeeID FROM Employee WHERE EmployeeNumber = '9901'"));
        }

        static void RemoveEmployee(int employeeID)
        {
            // Clock rows are deleted before the employee row they belong to.
            Database.Run("DELETE FROM TimeClock WHERE EmployeeID = ?", employeeID);
            Database.Run("DELETE FROM Employee WHERE EmployeeID = ?", employeeID);
        }

        /// <summary>Fills the clock time dialog with in and out on 5 Jan 2026 and presses OK.</summary>
        static Action<Form> ClockTime(int inHour, int outHour)
        {
            return form =>
            {
                // Other forms are ignored, so they stay open until something else closes them.
                if (!(form is frmAddEditClockTime))
                    return;
                Dialogs.Find<DateTimePicker>(form, "dtpDateAntTimeOne").Value = new DateTime(2026, 1, 5, inHour, 0, 0);
                // The out time is always on the half hour. ClockTime(8, 12) enters 08:00 in and
                // 12:30 out, stored as TimeIn 80000 and TimeOut 123000.
                Dialogs.Find<DateTimePicker>(form, "dtpDateAndTimeTwo").Value = new DateTime(2026, 1, 5, outHour, 30, 0);
                Dialogs.Click(form, "btnOK_Click");
            };
        }

        [Fact]
        public void EmployeesScreenAddsAClockTimeAndEditsIt()
        {
            int employeeID = AddEmployee();
            // The screen is a control, so it is shown inside a plain form.
            Form host = new Form();
            EmployeesScreen screen = new EmployeesScreen();
            host.Controls.Add(screen);
            host.Show();
            try
            {
                screen.Initialize();
                ListView employees = Dialogs.Find<ListView>(screen, "lstEmployees");
                // Each row's Tag holds its EmployeeID, and Single fails the test unless exactly
                // one row matches.
                employees.Items.Cast<ListViewItem>().Single(i => (int)i.Tag == employeeID).Selected = true;

                // The Dialogs lives only for this click, so its timer answers just the clock time
                // dialog this handler opens.
                using (new Dialogs(ClockTime(8, 12)))
                    Dialogs.Click(screen, "btnAddClockTime_Click");
                Assert.Equal(123000, Convert.ToInt32(Database.Run("SELECT TimeOut FROM TimeClock WHERE EmployeeID = ? AND DateIn = 20260105 AND TimeIn = 80000 AND DateOut = 20260105", employeeID)));

                // Selects the only clock row, the one just added.
                Dialogs.Find<ListView>(screen, "lstClockTimes").Items[0].Selected = true;
                using (new Dialogs(ClockTime(9, 17)))
                    Dialogs.Click(screen, "btnEditClockTime_Click");
                Assert.Equal(173000, Convert.ToInt32(Database.Run("SELECT TimeOut FROM TimeClock WHERE EmployeeID = ? AND TimeIn = 90000", employeeID)));
                // The edit rewrote the same row instead of adding one: there is still one row, now
                // 09:00 to 17:30.
                Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM TimeClock WHERE EmployeeID = ?", employeeID)));
            }
            finally
            {
                host.Dispose();
                RemoveEmployee(employeeID);
            }
        }

        [Fact]
        public void ClockTimeRefusesAClockOutBeforeTheClockIn()
        {
            frmAddEditClockTime form = new frmAddEditClockTime();
            form.Show();
            // The answer is empty, so this Dialogs only records and answers message boxes.
            using (Dialogs dialogs = new Dialogs(f => { }))
            {
                // The answer is called directly on the shown form instead of from the timer. It
                // enters 12:00 in and 08:30 out on the same day, and the timer answers the
                // refusal's message box.
                ClockTime(12, 8)(form);
                Assert.Equal(new[] { "Second date can not be earlier than the first date" }, dialogs.Messages);
            }
            // The dialog was not accepted, and its second time was not taken.
            Assert.Equal(DialogResult.None, form.DialogResult);
            Assert.Equal(0, form.DateTwo);
            form.Dispose();
        }
        /// <summary>Logs in on the employee login dialog as the main menu opens it, and returns its messages.</summary>
        static List<string> EmployeeLogin(int reason, string password, string newPassword, string confirm)
        {
            frmEmployeeLogin login = new frmEmployeeLogin();
            // The reason decides what the dialog does on OK: clock in or out, or change the
            // password.
            login.ReasonForLogin = reason;
            using (Dialogs dialogs = new Dialogs(form =>
            {
                if (form != login)
                    return;
                Dialogs.Find<TextBox>(form, "txtEmployeeNumber").Text = "9901";
                Dialogs.Find<TextBox>(form, "txtPassword").Text = password;
                Dialogs.Find<TextBox>(form, "txtNewPassword").Text = newPassword;
                Dialogs.Find<TextBox>(form, "txtConfirmPassword").Text = confirm;
                Dialogs.Click(form, "btnOK_Click");
                // A refused login leaves the result unset, so the form is closed to end
                // ShowDialog.
                if (form.DialogResult == DialogResult.None)
                    form.Close();
            }))
            {
                // Blocks until the answer accepts or closes the dialog; the message boxes shown
                // meanwhile are returned.
                login.ShowDialog();
                login.Dispose();
                return dialogs.Messages;
            }
        }

        [Fact]
        public void LoginLeavesTheLoginOfAnotherStationOpen()
        {
            Database.ConnectElreRia();
            // Any station other than this one.
            long otherStation = CSGlobals.StationID + 1;
            // An open login row (DateOut 0) for an employee ID at the other station.
            Database.Run("INSERT INTO EmployeeLogin (EmployeeID, DateIn, TimeIn, DateOut, TimeOut, ClubID, DepartmentID, StationID) VALUES (9902, 20260105, 80000, 0, 0, 1, 0, ?)", otherStation);
            try
            {
                Assert.True(CSCurrentUser.GetInstance().Login("admin", "admin"));
                // Logging in here must not close that row, so its DateOut stays 0.
                Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT DateOut FROM EmployeeLogin WHERE EmployeeID = 9902 AND StationID = ?", otherStation)));
            }
            finally
            {
                Database.Run("DELETE FROM EmployeeLogin WHERE EmployeeID = 9902");
            }
        }

        [Fact]
        public void MenuClockInAndOutOpensAndClosesTheTimeClockRow()
        {
            int employeeID = AddEmployee();
            try
            {
                // The same reason both clocks in and, with a row open, clocks out. The open row
                // has TimeOut and DateOut 0.
                Assert.Equal(new[] { "Tess Clocktest has been clocked in" }, EmployeeLogin(CSConstants.EMPLOYEE_LOGIN_CLOCKIN, "pw", "", ""));
                Assert.Equal(CSUtilities.GetDate(DateTime.Now), Convert.ToInt32(Database.Run("SELECT DateIn FROM TimeClock WHERE EmployeeID = ? AND TimeOut = 0 AND DateOut = 0", employeeID)));

                Assert.Equal(new[] { "Tess Clocktest has been clocked out" }, EmployeeLogin(CSConstants.EMPLOYEE_LOGIN_CLOCKIN, "pw", "", ""));
                Assert.Equal(CSUtilities.GetDate(DateTime.Now), Convert.ToInt32(Database.Run("SELECT DateOut FROM TimeClock WHERE EmployeeID = ?", employeeID)));
                // Clocking out closed the same row instead of adding one.
                Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM TimeClock WHERE EmployeeID = ?", employeeID)));

                // A wrong password shows the refusal and adds no row.
                Assert.Equal(new[] { "The employee number or password is not valid" }, EmployeeLogin(CSConstants.EMPLOYEE_LOGIN_CLOCKIN, "wrong", "", ""));
                Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM TimeClock WHERE EmployeeID = ?", employeeID)));
            }
            finally
            {
                RemoveEmployee(employeeID);
            }
        }

        [Fact]
        public void MenuChangePasswordStoresTheNewOneAndRefusesAMismatch()
        {
            int employeeID = AddEmployee();
            try
            {
                Assert.Equal(new[] { "The new passwords do not match" }, EmployeeLogin(CSConstants.EMPLOYEE_LOGIN_CHANGE_PASSWORD, "pw", "new1", "new2"));
                // After a mismatch the stored password is unchanged.
                Assert.Equal("pw", Database.Run("SELECT PWD FROM Employee WHERE EmployeeID = ?", employeeID));

                Assert.Equal(new[] { "The password has been changed" }, EmployeeLogin(CSConstants.EMPLOYEE_LOGIN_CHANGE_PASSWORD, "pw", "new1", "new1"));
                Assert.Equal("new1", Database.Run("SELECT PWD FROM Employee WHERE EmployeeID = ?", employeeID));
            }
            finally
            {
                RemoveEmployee(employeeID);
            }
        }

        [Fact]
        public void CommissionsScreenSavesAPercentageRateAndRefusesOneWithoutAType()
        {
            Database.ConnectElreRia();
            frmAddEditCommissions form = new frmAddEditCommissions();
            form.Show();
            try
            {
                using (Dialogs dialogs = new Dialogs(f => { }))
                {
                    // Starts a new entry before its description and rate are filled in.
                    Dialogs.Click(form, "buttonAddNew_Click");
                    Dialogs.Find<TextBox>(form, "txtDescription").Text = "Commissiontest";
                    Dialogs.Find<TextBox>(form, "txtCommissionRate").Text = "12.5";
                    Dialogs.Click(form, "buttonSave_Click");
                    // The save is refused while neither percentage nor currency is picked, and no
                    // row is written.
                    Assert.Equal(new[] { "You must select either percentage or currency" }, dialogs.Messages);
                    Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM Commissions WHERE Description = 'Commissiontest'")));

                    Dialogs.Find<RadioButton>(form, "radioButtonPercentage").Checked = true;
                    Dialogs.Click(form, "buttonSave_Click");
                }
                Assert.Equal("P", Database.Run("SELECT CommissionType FROM Commissions WHERE Description = 'Commissiontest'"));
                // A percentage is kept in thousandths of a percent.
                Assert.Equal(12500, Convert.ToInt32(Database.Run("SELECT Amount FROM Commissions WHERE Description = 'Commissiontest'")));
                // The saved rate also appears in the form's list.
                Assert.Contains("Commissiontest", Dialogs.Find<ListView>(form, "listViewCommissionRates").Items.Cast<ListViewItem>().Select(i => i.Text));
            }
            finally
            {
                form.Dispose();
                Database.Run("DELETE FROM Commissions WHERE Description = 'Commissiontest'");
            }
        }
    }
}
