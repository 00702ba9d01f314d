/*
 * Drives the scheduler screen and its class and appointment dialogs through their controls, then
 * checks the message boxes shown and the rows saved to the database. Each test first records the
 * highest existing ID and starts the Answer timer, which records and closes message boxes and
 * fills other modal forms. It then clicks through a job and asserts on the collected messages and
 * on SQL query results. In finally it stops the timer, closes the form and deletes rows above the
 * recorded IDs, along with the test location. The tests share one database, so they find their
 * rows by "Sesstest" names and by IDs above the recorded maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElreRia;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>
    /// The Sessions tab's jobs: a class with the dates it meets (frmAddEditClass,
    /// frmAddEditClassSchedule) and an appointment with its weekly hours (frmConfigureAppointments).
    /// </summary>
    public class SessionsTests
    {
        /// <summary>Sets a control as a user would: text, the item of that index, or the check.</summary>
        private static void Set(Control parent, string name, string value)
        {
            // The value is parsed according to the control's type: for a ComboBox it is an index,
            // so "0" selects the first item, and for a CheckBox it is "true" or "false". Any other
            // control takes the text as given. This lets "ten" reach a text box unchanged, but a
            // non-numeric value aimed at a combo throws FormatException.
            Control control = Find(parent, name);
            if (control is ComboBox)
                ((ComboBox)control).SelectedIndex = int.Parse(value);
            else if (control is CheckBox)
                ((CheckBox)control).Checked = bool.Parse(value);
            else
                control.Text = value;
        }

        /// <summary>
        /// Selects the item whose displayed text matches, not its index. First throws if no item
        /// matches, for example when the location inserted by AddLocation is not in the combo's
        /// list.
        /// </summary>
        private static void Choose(Control parent, string name, string item)
        {
            ComboBox box = (ComboBox)Find(parent, name);
            box.SelectedItem = box.Items.Cast<object>().First(i => i.ToString() == item);
        }

        /// <summary>
        /// Answers the dialogs a job opens: a message box is read and closed with the reply, and each
        /// other modal form is handed once to fill, posted so that the dialogs it opens are answered too.
        /// </summary>
        private static Timer Answer(List<string> messages, Action<Form> fill, DialogResult reply = DialogResult.OK)
        {
            // The timer ticks every 200 ms while a form stays open, so each form that is not a
            // message box is recorded here and handed to fill only once.
            List<Form> seen = new List<Form>();
            // This is the Windows Forms timer, so Tick runs on the UI thread. The modal loop keeps
            // dispatching it while the test's click waits inside ShowDialog.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                // The modal forms are copied into an array first, because closing a message box
                // changes Application.OpenForms while the loop runs.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    // A form with a private instance field named msgbox_text is treated as a
                    // message box. Its text is appended to messages in the order the boxes appear.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                        // Setting DialogResult on a modal form closes it and hands reply back to
                        // the code that showed it; reply is Yes for the delete confirmation.
                        form.DialogResult = reply;
                    }
                    else if (!seen.Contains(form) && fill != null)
                    {
                        seen.Add(form);
                        // Posting fill lets this tick return first. fill then runs as a separate
                        // message, and later ticks still see and answer the dialogs it opens.
                        form.BeginInvoke(fill, form);
                    }
                }
            };
            answer.Start();
            // The caller owns the running timer and must stop it, which each test does in finally.
            return answer;
        }

        private static Button Action(Control screen, string text)
        {
            // Searches only the buttons held by the screen's direct child controls, not the screen
            // itself or anything nested deeper. First throws if no such button has the text.
            return screen.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>()).First(b => b.Text == text);
        }

        private static string[] Row(Control screen, string name)
        {
            // Single throws if no row, or more than one row, carries this name, so a duplicate
            // listing also fails the test.
            ListViewItem item = ((ListView)Find(screen, "lstSessions")).Items.Cast<ListViewItem>().Single(i => i.Text == name);
            // Returns every column's text, including the item text, e.g. {"Sesstest Spin",
            // "Class", "Sesstest Studio", "Max 12"}.
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        private static int AddLocation()
        {
            Database.Run("INSERT INTO Locations (ClubID, Location) VALUES (1, 'Sesstest Studio')");
            // MAX picks the newest row if a "Sesstest Studio" row was left over from an earlier
            // run.
            return Convert.ToInt32(Database.Run("SELECT MAX(LocationID) FROM Locations WHERE Location = 'Sesstest Studio'"));
        }

        private static void Delete(int lastClass, int lastSession)
        {
            // Class dates and session hours, exceptions and info are removed before their class
            // and session rows. The location is removed by name, which drops every "Sesstest
            // Studio" row.
            Database.Run("DELETE FROM EmployeeHasClass WHERE ClassID > ?", lastClass);
            Database.Run("DELETE FROM Class WHERE ClassID > ?", lastClass);
            Database.Run("DELETE FROM SessionInfo WHERE SessionID > ?", lastSession);
            Database.Run("DELETE FROM SessionScheduleException WHERE SessionID > ?", lastSession);
            Database.Run("DELETE FROM Sessions WHERE SessionID > ?", lastSession);
            Database.Run("DELETE FROM Locations WHERE Location = 'Sesstest Studio'");
        }

        private static int Last(string column, string table)
        {
            // COALESCE turns an empty table into 0, so "ID > 0" still matches every new row. The
            // column and table are pasted into the SQL, and callers pass only fixed names.
            return Convert.ToInt32(Database.Run("SELECT COALESCE(MAX(" + column + "), 0) FROM " + table));
        }

        [Fact]
        public void AddClassSavesTheClassAndTheDatesItMeets()
        {
            Database.ConnectElreRia();
            int lastClass = Last("ClassID", "Class");
            int locationID = AddLocation();
            List<string> messages = new List<string>();
            // The class form is filled and saved, and then its dates button opens the schedule
            // dialog modally. A later tick fills that dialog through the second branch, and
            // form.Close runs only after the dialog returns.
            Timer answer = Answer(messages, delegate (Form form)
            {
                if (form is frmAddEditClass)
                {
                    Find(form, "txtClassName").Text = "Sesstest Spin";
                    Choose(form, "cbxLocation", "Sesstest Studio");
                    Find(form, "txtMaxMembers").Text = "12";
                    Click(form, "btnSave");
                    Click(form, "btnAddEditDates");
                    form.Close();
                }
                else if (form is frmAddEditClassSchedule)
                {
                    ((DateTimePicker)Find(form, "dtpDate")).Value = new DateTime(2030, 5, 6);
                    ((DateTimePicker)Find(form, "dtpStartTime")).Value = DateTime.Today.AddHours(9);
                    ((DateTimePicker)Find(form, "dtpEndTime")).Value = DateTime.Today.AddHours(10.5);
                    // The date assertion expects EmployeeID 1 for this instructor.
                    Choose(form, "cbxInstructors", "Club Admin");
                    Click(form, "btnAdd");
                    Click(form, "btnDone");
                }
            });
            // SchedulerScreen is a control, so it is placed on a host form and shown for its
            // buttons to work.
            Form host = new Form();
            try
            {
                SchedulerScreen screen = new SchedulerScreen();
                host.Controls.Add(screen);
                host.Show();
                // The assertions run after PerformClick returns, so they depend on the Add Class
                // handler showing its dialogs modally.
                Action(screen, "Add Class").PerformClick();

                // Exactly one message is expected; a validation refusal during the save would add
                // a second.
                Assert.Equal(new[] { "Class Has Been Saved" }, messages);
                // Besides the entered fields, the query checks that the save also copied the name
                // into Description.
                int classID = Convert.ToInt32(Database.Run("SELECT ClassID FROM Class WHERE ClassID > ? AND ClassName = 'Sesstest Spin' AND Description = 'Sesstest Spin' AND MaxCount = 12 AND LocationID = ? AND Deleted = 0", lastClass, locationID));
                // Values are stored as numbers: 6 May 2030 becomes 20300506, 9:00 becomes 90000,
                // and 10.5 hours (10:30) becomes 103000.
                Assert.Equal("1 20300506 90000-103000", (string)Database.Run("SELECT GROUP_CONCAT(CONCAT(EmployeeID, ' ', ClassDate, ' ', StartTime, '-', EndTime)) FROM EmployeeHasClass WHERE ClassID = ?", classID));
                Assert.Equal(new[] { "Sesstest Spin", "Class", "Sesstest Studio", "Max 12" }, Row(screen, "Sesstest Spin"));
            }
            finally
            {
                answer.Stop();
                host.Close();
                // Passing the current session maximum leaves every session row in place; only
                // classes above lastClass are removed.
                Delete(lastClass, Last("SessionID", "Sessions"));
            }
        }

        /// <summary>
        /// Every case fills the form validly and then spoils a single control, so each refusal
        /// message can be matched to its cause.
        /// </summary>
        [Theory]
        [InlineData("cbxLocation", "0", "You must enter a location")]
        [InlineData("txtClassName", "Y", "You must enter a name for this class")]
        [InlineData("txtMaxMembers", "ten", "Max Members must be a number")]
        public void SavingAClassRefusesWhatItCannotStore(string control, string value, string refusal)
        {
            Database.ConnectElreRia();
            int lastClass = Last("ClassID", "Class");
            AddLocation();
            List<string> messages = new List<string>();
            // Without fill, only message boxes are answered.
            Timer answer = Answer(messages, null);
            frmAddEditClass form = new frmAddEditClass(0);
            try
            {
                form.Show();
                Find(form, "txtClassName").Text = "Sesstest Yoga";
                Choose(form, "cbxLocation", "Sesstest Studio");
                Find(form, "txtMaxMembers").Text = "10";
                Set(form, control, value);
                Click(form, "btnSave");

                Assert.Equal(new[] { refusal }, messages);
                // An unchanged class maximum shows that no row was inserted.
                Assert.Equal(lastClass, Last("ClassID", "Class"));
                // The dates button stays disabled while no class has been saved.
                Assert.False(Find(form, "btnAddEditDates").Enabled);
            }
            finally
            {
                answer.Stop();
                form.Close();
                Delete(lastClass, Last("SessionID", "Sessions"));
            }
        }

        [Fact]
        public void ClassDateEndingBeforeItStartsIsRefused()
        {
            Database.ConnectElreRia();
            int lastClass = Last("ClassID", "Class");
            Database.Run("INSERT INTO Class (ClassName, MaxCount) VALUES ('Sesstest Pilates', 8)");
            // This assumes the row just inserted holds the largest ClassID.
            int classID = Last("ClassID", "Class");
            List<string> messages = new List<string>();
            Timer answer = Answer(messages, null);
            frmAddEditClassSchedule form = new frmAddEditClassSchedule(classID);
            try
            {
                form.Show();
                ((DateTimePicker)Find(form, "dtpStartTime")).Value = DateTime.Today.AddHours(10);
                ((DateTimePicker)Find(form, "dtpEndTime")).Value = DateTime.Today.AddHours(10);
                // Start and end are both 10:00, so an equal end time is also refused; the end must
                // be strictly later.
                Click(form, "btnAdd");

                Assert.Equal(new[] { "The end time must be greater than the start time" }, messages);
                Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM EmployeeHasClass WHERE ClassID > ?", lastClass)));
            }
            finally
            {
                answer.Stop();
                form.Close();
                Delete(lastClass, Last("SessionID", "Sessions"));
            }
        }

        [Fact]
        public void AddAppointmentSavesTheSessionItsDaysAndTheHoursBlockedOnShorterDays()
        {
            Database.ConnectElreRia();
            int lastSession = Last("SessionID", "Sessions");
            int locationID = AddLocation();
            List<string> messages = new List<string>();
            // The form saves and then cancels to close, and only the final state is checked
            // afterwards.
            Timer answer = Answer(messages, delegate (Form form)
            {
                if (form is frmConfigureAppointments)
                {
                    Find(form, "txtAppointmentName").Text = "Sesstest Massage";
                    Choose(form, "cbxLocation", "Sesstest Studio");
                    Find(form, "txtDuration").Text = "30";
                    Find(form, "txtTotalTime").Text = "45";
                    // Monday 9:00 AM to 5:00 PM, Tuesday 10:00 AM to 3:00 PM (hour items run 1 to 12).
                    Set(form, "cbxMonday", "true");
                    // Index 8 is hour 9. The start AM/PM is left as the form sets it, and the
                    // assertion expects AM, giving 90000.
                    Set(form, "cbxStartTimeHourMonday", "8");
                    Set(form, "cbxEndTimeHourMonday", "4");
                    // End index 4 is hour 5 and AM/PM index 1 is PM, which gives 17:00, stored as
                    // 170000.
                    Set(form, "cbxEndTimeAmPmMonday", "1");
                    Set(form, "cbxTuesday", "true");
                    Set(form, "cbxStartTimeHourTuesday", "9");
                    // Tuesday's end index 2 is hour 3 and PM, giving 150000; its start index 9 is
                    // 10 AM, giving 100000.
                    Set(form, "cbxEndTimeHourTuesday", "2");
                    Set(form, "cbxEndTimeAmPmTuesday", "1");
                    Click(form, "btnSaveAndExit");
                    Click(form, "btnCancel");
                }
            });
            Form host = new Form();
            try
            {
                SchedulerScreen screen = new SchedulerScreen();
                host.Controls.Add(screen);
                host.Show();
                Action(screen, "Add Appointment").PerformClick();

                Assert.Equal(new[] { "This session has been updated" }, messages);
                // EmployeeID 0 and the description "Not Applicable" are the values the save is
                // expected to fill in by itself.
                int sessionID = Convert.ToInt32(Database.Run("SELECT SessionID FROM Sessions WHERE SessionID > ? AND SessionName = 'Sesstest Massage' AND LocationID = ? AND Duration = 30 AND TotalTime = 45 AND EmployeeID = 0 AND Description = 'Not Applicable' AND Deleted = 0", lastSession, locationID));
                // Hours are joined as "day start-end" in day order, with Monday as 1.
                Assert.Equal("1 90000-170000,2 100000-150000", (string)Database.Run("SELECT GROUP_CONCAT(CONCAT(DayOfWeek, ' ', StartTime, '-', EndTime) ORDER BY DayOfWeek) FROM SessionInfo WHERE SessionID = ?", sessionID));
                // Tuesday is blocked where Monday's wider hours run past it.
                Assert.Equal("2 90000-100000 Not Available,2 150000-170000 Not Available", (string)Database.Run("SELECT GROUP_CONCAT(CONCAT(DayOfWeek, ' ', StartTime, '-', EndTime, ' ', Description) ORDER BY StartTime) FROM SessionScheduleException WHERE SessionID = ? AND ExceptionDate = 0", sessionID));
                // Exceptions with ExceptionDate 0 apply every week. Tuesday's 10–15 inside
                // Monday's 9–17 leaves the blocks 9–10 and 15–17.
                Assert.Equal(new[] { "Sesstest Massage", "Appointment", "Sesstest Studio", "30 min" }, Row(screen, "Sesstest Massage"));
            }
            finally
            {
                answer.Stop();
                host.Close();
                // The current class maximum is passed, so only sessions above lastSession are
                // removed.
                Delete(Last("ClassID", "Class"), lastSession);
            }
        }

        /// <summary>
        /// The base form asks for Monday 9 AM to 10 AM with a 30-minute duration. End index 7 makes
        /// it 8 AM, and a total time of 20 falls below that 30-minute duration.
        /// </summary>
        [Theory]
        [InlineData("cbxLocation", "0", "You must select a location")]
        [InlineData("txtAppointmentName", "A", "You must enter a name for this appointment")]
        [InlineData("txtDuration", "half", "You must enter a duration in minutes")]
        [InlineData("txtTotalTime", "20", "The total time blocked must be equal to or greater than the duration")]
        [InlineData("cbxMonday", "false", "You must select at least one day for this appointment")]
        [InlineData("cbxEndTimeHourMonday", "7", "The end time must be greater than the start time for MONDAY")]
        public void SavingAnAppointmentRefusesWhatItCannotSchedule(string control, string value, string refusal)
        {
            Database.ConnectElreRia();
            int lastSession = Last("SessionID", "Sessions");
            AddLocation();
            List<string> messages = new List<string>();
            Timer answer = Answer(messages, null);
            frmConfigureAppointments form = new frmConfigureAppointments(0);
            try
            {
                form.Show();
                Find(form, "txtAppointmentName").Text = "Sesstest Facial";
                Choose(form, "cbxLocation", "Sesstest Studio");
                Find(form, "txtDuration").Text = "30";
                Set(form, "cbxMonday", "true");
                Set(form, "cbxStartTimeHourMonday", "8");
                Set(form, "cbxEndTimeHourMonday", "9");
                Set(form, control, value);
                Click(form, "btnSaveAndExit");

                Assert.Equal(new[] { refusal }, messages);
                // An unchanged session maximum and no new SessionInfo rows show that a refused
                // save writes nothing.
                Assert.Equal(lastSession, Last("SessionID", "Sessions"));
                Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM SessionInfo WHERE SessionID > ?", lastSession)));
            }
            finally
            {
                answer.Stop();
                form.Close();
                Delete(Last("ClassID", "Class"), lastSession);
            }
        }

        /// <summary>An appointment as a save files it: Monday 9 AM to 5 PM, Tuesday 10 AM to 3 PM and Tuesday's blocks, and a dated exception.</summary>
        private static int AddAppointment()
        {
            int locationID = AddLocation();
            Database.Run("INSERT INTO Sessions (SessionName, SessionType, LocationID, Duration, TotalTime, Deleted) VALUES ('Sesstest Sauna', 0, ?, 30, 30, 0)", locationID);
            int sessionID = Last("SessionID", "Sessions");
            // These are the hours the appointment save produced in the earlier test: Monday 9–17
            // and Tuesday 10–15.
            Database.Run("INSERT INTO SessionInfo (SessionID, DayOfWeek, StartTime, EndTime) VALUES (?, 1, 90000, 170000), (?, 2, 100000, 150000)", sessionID, sessionID);
            // Two weekly Tuesday blocks are added, plus one dated exception on 20300506 that a
            // weekly recalculation should leave alone.
            Database.Run("INSERT INTO SessionScheduleException (SessionID, ExceptionDate, DayOfWeek, StartTime, EndTime, Description) VALUES (?, 0, 2, 90000, 100000, 'Not Available'), (?, 0, 2, 150000, 170000, 'Not Available'), (?, 20300506, 1, 120000, 130000, 'Staff day')",
                sessionID, sessionID, sessionID);
            return sessionID;
        }

        private static string Hours(int sessionID)
        {
            return (string)Database.Run("SELECT GROUP_CONCAT(CONCAT(DayOfWeek, ' ', StartTime, '-', EndTime) ORDER BY DayOfWeek) FROM SessionInfo WHERE SessionID = ?", sessionID);
        }

        private static string Blocks(int sessionID)
        {
            // Rows are sorted by ExceptionDate first, so the weekly rows (date 0) come before the
            // dated ones.
            return (string)Database.Run("SELECT GROUP_CONCAT(CONCAT(ExceptionDate, ' ', DayOfWeek, ' ', StartTime, '-', EndTime) ORDER BY ExceptionDate, StartTime) FROM SessionScheduleException WHERE SessionID = ?", sessionID);
        }

        [Fact]
        public void EditedAppointmentIsRefusedWholeForADayEndingBeforeItStartsAndOnSaveReplacesItsWeeklyBlocks()
        {
            Database.ConnectElreRia();
            int lastSession = Last("SessionID", "Sessions");
            int sessionID = AddAppointment();
            List<string> messages = new List<string>();
            Timer answer = Answer(messages, null);
            frmConfigureAppointments form = new frmConfigureAppointments(sessionID);
            try
            {
                form.Show();
                Find(form, "txtAppointmentName").Text = "Sesstest Steam";
                // Tuesday ends at 8 AM.
                Set(form, "cbxEndTimeHourTuesday", "7");
                // Index 7 is hour 8 and AM/PM index 0 is AM, so Tuesday would run from 10 AM to 8
                // AM.
                Set(form, "cbxEndTimeAmPmTuesday", "0");
                Click(form, "btnSaveAndExit");

                Assert.Equal(new[] { "The end time must be greater than the start time for TUESDAY" }, messages);
                // The whole save is refused: even the changed name is not written.
                Assert.Equal("Sesstest Sauna", Database.Run("SELECT SessionName FROM Sessions WHERE SessionID = ?", sessionID));
                Assert.Equal("1 90000-170000,2 100000-150000", Hours(sessionID));

                // Tuesday now ends at 4 PM.
                Set(form, "cbxEndTimeHourTuesday", "3");
                Set(form, "cbxEndTimeAmPmTuesday", "1");
                Click(form, "btnSaveAndExit");

                // The first refusal stays in the list, so only the latest message is checked.
                Assert.Equal("This session has been updated", messages.Last());
                Assert.Equal("1 90000-170000,2 100000-160000", Hours(sessionID));
                // Tuesday's weekly blocks are rebuilt against Monday's span as 9–10 and 16–17,
                // while the dated exception stays.
                Assert.Equal("0 2 90000-100000,0 2 160000-170000,20300506 1 120000-130000", Blocks(sessionID));
            }
            finally
            {
                answer.Stop();
                form.Close();
                Delete(Last("ClassID", "Class"), lastSession);
            }
        }

        [Fact]
        public void DeletingAnAppointmentBookedOnlyAheadWarnsAndCancelsTheBookings()
        {
            Database.ConnectElreRia();
            int lastSession = Last("SessionID", "Sessions");
            Database.Run("INSERT INTO Sessions (SessionName, SessionType, Duration, TotalTime, Deleted) VALUES ('Sesstest Stretch', 0, 30, 30, 0)");
            int sessionID = Last("SessionID", "Sessions");
            // One scheduled booking is placed seven days from today, so the session has only
            // future bookings.
            Database.Run("INSERT INTO SessionScheduleAssigned (SessionID, MemberID, SessionDate, StartTime, EndTime, Status) VALUES (?, 1, ?, 90000, 93000, ?)",
                sessionID, CSUtilities.GetDate(DateTime.Today.AddDays(7)), (int)SessionStatus.Scheduled);
            List<string> messages = new List<string>();
            // Answering Yes confirms the warning about booked members.
            Timer answer = Answer(messages, null, DialogResult.Yes);
            frmConfigureAppointments form = new frmConfigureAppointments(sessionID);
            try
            {
                form.Show();
                Click(form, "btnDelete");

                Assert.Equal(new[] { "There are members scheduled for this session, continue to delete?" }, messages);
                // The booking is kept with Deleted status rather than being removed.
                Assert.Equal((int)SessionStatus.Deleted, Convert.ToInt32(Database.Run("SELECT Status FROM SessionScheduleAssigned WHERE SessionID = ?", sessionID)));
                // The session is marked Deleted = 1 instead of being removed.
                Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT Deleted FROM Sessions WHERE SessionID = ?", sessionID)));
            }
            finally
            {
                answer.Stop();
                form.Close();
                // Delete does not cover SessionScheduleAssigned, so the booking is removed here.
                Database.Run("DELETE FROM SessionScheduleAssigned WHERE SessionID = ?", sessionID);
                Delete(Last("ClassID", "Class"), lastSession);
            }
        }
    }
}
