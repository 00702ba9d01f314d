/*
 * Drives the Check In screen the way the front desk would, calling its private click, key and
 * timer handlers through reflection, then checks the rows it writes and the items it lists. The
 * constructor builds one member with a card on a current plan and hosts the screen in a shown
 * form. Each test adds what else it needs, and Dispose deletes every row tied to the test's last
 * name. Answering wraps any call that may open a modal dialog, logging each dialog's text into
 * _Said and its form into _Shown, then answering it. A scanned check-in is recorded when the
 * display timer ticks, so CheckIn and Scan follow the handler with RunOutDisplayTime.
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
    /// The Check In tab (CheckInScreen) against the suite's database, driven through its buttons:
    /// guests, class check-in and check-out. Every dialog it opens is read and answered.
    /// </summary>
    public class CheckInTests : IDisposable
    {
        /// <summary>
        /// Text of every dialog opened under Answering, in the order the dialogs were read; tests
        /// that expect a given message look for it here.
        /// </summary>
        private readonly List<string> _Said = new List<string>();
        /// <summary>
        /// Every modal form Answering saw, kept so a test can check afterwards that the screen
        /// disposed its dialogs.
        /// </summary>
        private readonly List<Form> _Shown = new List<Form>();
        /// <summary>
        /// Top-level form holding the screen; showing it creates the controls' handles, and closing
        /// it in Dispose takes the screen down with it.
        /// </summary>
        private readonly Form _Host = new Form();
        private readonly CheckInScreen _Screen;
        /// <summary>
        /// Today's date in the form CSUtilities.GetDate gives, read once when the test class is
        /// built and compared with DateIn and DateOut.
        /// </summary>
        private readonly int _Today = CSUtilities.GetDate(DateTime.Now);
        private readonly int _Member;
        private readonly int _Plan;

        /// <summary>A member (card CT9001) on a current plan, and the Check In tab shown.</summary>
        public CheckInTests()
        {
            // Connects and logs in before any row is added or the screen is built.
            Database.ConnectElreRia();
            CSCurrentUser.GetInstance().Login("admin", "admin");
            // The plan must exist before AddMember, which files the new membership under _Plan.
            _Plan = AddPlan("Checkintest Gold");
            _Member = AddMember("Cora", "CT9001");
            // As frmMain sets them from a 1280 x 1024 screen; at 800 wide or less the checked-in list is hidden.
            CSGlobals.ResolutionWidth = 1280;
            CSGlobals.ResolutionHeight = 1024;
            // Built only after the resolution globals are set, since they decide whether the
            // checked-in list shows.
            _Screen = new CheckInScreen();
            // Published through CSGlobals.CheckInScreen as the application's check-in screen.
            CSGlobals.CheckInScreen = _Screen;
            _Host.Controls.Add(_Screen);
            _Host.Show();
        }

        public void Dispose()
        {
            // Front-desk mode's poll timer would go on ticking after the screen is gone.
            Find<CheckBox>(_Screen, "chbxUsingFrontDesk").Checked = false;
            // Closing the host disposes the screen along with it; the database cleanup follows.
            _Host.Close();
            // Child rows go first: their subquery finds the test members by LastName, so deleting
            // Members earlier would leave these rows unmatched.
            foreach (string table in new[] { "GuestCheckin", "GuestPasses", "Checkin", "FrontDeskFamilyCheckin", "Memberships" })
                Database.Run("DELETE FROM " + table + " WHERE MemberID IN (SELECT MemberID FROM Members WHERE LastName = 'Checkintest')");
            Database.Run("DELETE FROM Members WHERE LastName = 'Checkintest'");
            // Plans are deleted last and by prefix, which catches the Gold plan and any Yoga or
            // Family plan a test added.
            Database.Run("DELETE FROM MembershipPlan WHERE Name LIKE 'Checkintest%'");
        }

        private static int Value(string sql, params object[] values)
        {
            // Converts the query's result to an int; each query passed here is written to return a
            // single value.
            return Convert.ToInt32(Database.Run(sql, values));
        }

        /// <summary>A member named first Checkintest with the card given, on the Gold plan from today.</summary>
        private int AddMember(string first, string card)
        {
            // The membership row is inserted before PrimaryMembership is set, because that update
            // picks the newest MembershipID for the member.
            int member = Database.AddMember(first, "Checkintest", false);
            // Runs from today to a date number 10000 higher, so the plan stays current throughout
            // each test.
            Database.Run("INSERT INTO Memberships (PlanID, MemberID, JoinDate, ActivateDate, ExpirationDate) VALUES (?, ?, ?, ?, ?)", _Plan, member, _Today, _Today, _Today + 10000);
            Database.Run("UPDATE Members SET CardNumber = ?, ClubID = 1, PrimaryMembership = (SELECT MAX(MembershipID) FROM Memberships WHERE MemberID = ?) WHERE MemberID = ?", card, member, member);
            return member;
        }

        private static int AddPlan(string name)
        {
            Database.Run("INSERT INTO MembershipPlan (Name, ClubID) VALUES (?, 1)", name);
            // The highest PlanID with this name is the row just inserted.
            return Value("SELECT MAX(PlanID) FROM MembershipPlan WHERE Name = ?", name);
        }

        /// <summary>Calls one of the screen's handlers, as its button or timer does.</summary>
        private void Handle(string handler, object sender = null)
        {
            // Handlers are private, so each is found by name and invoked with the sender given and
            // empty event args. A misspelled name leaves GetMethod returning null, and the call
            // then throws.
            typeof(CheckInScreen).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_Screen, new object[] { sender, EventArgs.Empty });
        }

        /// <summary>Scans the member's card and lets the check-in's display time run out, which records it.</summary>
        private void CheckIn()
        {
            // The card of the member the constructor added.
            Find<TextBox>(_Screen, "txtCardNumber").Text = "CT9001";
            Answering(() => Handle("cmdCheckIn_Click"));
            RunOutDisplayTime();
        }

        /// <summary>Lets the check-in's display time run out, as its timer does, which records a pending check-in.</summary>
        private void RunOutDisplayTime()
        {
            // Timer_Tick serves more than one timer, so the display timer itself is passed as
            // sender to select the check-in branch; PollFrontDesk passes the front-desk timer to
            // the same handler.
            Handle("Timer_Tick", typeof(CheckInScreen).GetField("checkinTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Screen));
        }

        /// <summary>
        /// Runs the job while a timer reads every dialog it opens into _Said and answers it once,
        /// from the dialog's own loop: fill answers the forms it knows (returning true), any other
        /// is answered otherwise (Yes unless given).
        /// </summary>
        private void Answering(Action job, Func<Form, bool> fill = null, DialogResult otherwise = DialogResult.Yes)
        {
            // Forms already handled, so a dialog still open on the next tick is not answered
            // twice.
            HashSet<Form> done = new HashSet<Form>();
            // A Windows Forms timer ticks only while messages are pumped, which during job means
            // inside a modal dialog's own loop; a job that opens no dialog runs untouched.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                // Takes visible modal forms only, so the non-modal host is never answered.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !done.Contains(f)).ToArray())
                {
                    done.Add(f);
                    _Shown.Add(f);
                    Form form = f;
                    // Posted rather than run inside the tick, so reading and answering happen from
                    // the dialog's message loop after the tick returns.
                    form.BeginInvoke((Action)delegate
                    {
                        // The application's message boxes keep their text in a private msgbox_text
                        // field; any other form is summarized by its name and the Text of its
                        // top-level controls.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        _Said.Add(text != null ? (string)text.GetValue(form) : form.Name + ": " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                        // Setting DialogResult on a modal form closes it and hands that result
                        // back to the code that showed it.
                        if (fill == null || !fill(form))
                            form.DialogResult = otherwise;
                    });
                }
            };
            // The timer is stopped even when job throws, so it does not go on answering dialogs
            // opened by the next step.
            answer.Start();
            try { job(); }
            finally { answer.Stop(); }
        }

        /// <summary>Starts class check-in for the plan named, as the Start Class Check-in button does.</summary>
        private void StartClass(string plan, bool mustHave)
        {
            Answering(() => Handle("btnClassCheckin_Click"), f =>
            {
                // Only the plan chooser is filled here; other dialogs fall through to the default
                // answer.
                if (!(f is frmChooseMembershipPlan))
                    return false;
                ListBox plans = Find<ListBox>(f, "lstBoxMembershipPlans");
                // Single throws unless exactly one listed plan has this text, so plan names must
                // be unique in the list.
                plans.SelectedItem = plans.Items.Cast<object>().Single(p => p.ToString() == plan);
                Find<CheckBox>(f, "chbxMustHaveMembership").Checked = mustHave;
                Find<Button>(f, "btnSelect").PerformClick();
                return true;
            });
        }

        [Fact]
        public void ClassCheckInRecordsTheClassPlan()
        {
            // A second plan the member does not hold; the visit is expected to carry this PlanID
            // rather than the Gold plan's.
            int yoga = AddPlan("Checkintest Yoga");
            StartClass("Checkintest Yoga", false);
            CheckIn();

            Assert.Equal(yoga, Value("SELECT PlanID FROM Checkin WHERE MemberID = ? AND DateIn = ?", _Member, _Today));
        }

        [Fact]
        public void ClassNeedingItsPlanRefusesAMemberWithout()
        {
            AddPlan("Checkintest Yoga");
            // The class requires its own plan, which the member lacks.
            StartClass("Checkintest Yoga", true);
            CheckIn();

            // The refused visit is recorded closed, off the list, with the reason.
            Assert.Equal(1, Value("SELECT COUNT(*) FROM Checkin WHERE MemberID = ?", _Member));
            Assert.Equal(CSConstants.CHECKIN_STATUS_NO_MEMBERSHIPS, Value("SELECT CheckinStatusID FROM Checkin WHERE MemberID = ? AND DateOut = DateIn AND Display = 0", _Member));
        }

        /// <summary>Scans the member's card, then checks in one guest of that member.</summary>
        private void CheckInGuest(DialogResult otherwise)
        {
            // Check-in is pressed but the display time is not run out, so the guest is added while
            // the member's check-in is still pending.
            Find<TextBox>(_Screen, "txtCardNumber").Text = "CT9001";
            Answering(() => Handle("cmdCheckIn_Click"));
            // Walks the guest dialogs in turn: guest of a member, selling units when asked, then
            // the guest check-in itself.
            Answering(() => Handle("btnGuestPasses_Click"), f =>
            {
                if (f is frmGuestOfClub)
                    Find<Button>(f, "btnGuestOfMember").PerformClick();
                else if (f is frmSellGuestUnits)
                    Find<Button>(f, "btnSell").PerformClick();
                else if (f is frmGuestCheckin)
                {
                    Find<Button>(f, "btnCheckIn").PerformClick();
                    // If the check-in click left the form open, it is cancelled so the dialog's
                    // loop ends and the test can go on.
                    if (f.Visible)
                        f.DialogResult = DialogResult.Cancel;
                }
                else
                    return false;
                return true;
            }, otherwise);
        }

        [Fact]
        public void GuestOfAMemberUsesOneOfTheMembersPasses()
        {
            // Two units, so using one leaves 1.
            Database.Run("INSERT INTO GuestPasses (MemberID, ExpirationDate, OrigQtyUnits, UnitsRemaining) VALUES (?, ?, 2, 2)", _Member, _Today + 10000);
            CheckInGuest(DialogResult.Yes);

            // The guest visit is charged to the member's primary membership and counts one pass.
            Assert.Equal(1, Value("SELECT COUNT(*) FROM GuestCheckin WHERE MemberID = ? AND DateIn = ? AND GuestPassesUsed = 1 AND MembershipID = (SELECT PrimaryMembership FROM Members WHERE MemberID = ?)", _Member, _Today, _Member));
            Assert.Equal(1, Value("SELECT UnitsRemaining FROM GuestPasses WHERE MemberID = ?", _Member));
        }

        [Fact]
        public void GuestWithoutANameIsListedAsTheMembersGuest()
        {
            Database.Run("INSERT INTO GuestPasses (MemberID, ExpirationDate, OrigQtyUnits, UnitsRemaining) VALUES (?, ?, 1, 1)", _Member, _Today + 10000);
            CheckInGuest(DialogResult.Yes);
            ListView checkedIn = Find<ListView>(_Screen, "lstCheckedIn");
            Assert.Contains(checkedIn.Items.Cast<ListViewItem>(), i => i.Text == "GUEST OF: Checkintest, Cora");

            // A full rebuild from the database must produce the same text as the item added at
            // check-in.
            _Screen.RefreshCheckedInList();
            Assert.Contains(checkedIn.Items.Cast<ListViewItem>(), i => i.Text == "GUEST OF: Checkintest, Cora");
        }

        [Fact]
        public void GuestWithoutANameIsCheckedOutFromTheList()
        {
            Database.Run("INSERT INTO GuestPasses (MemberID, ExpirationDate, OrigQtyUnits, UnitsRemaining) VALUES (?, ?, 1, 1)", _Member, _Today + 10000);
            CheckInGuest(DialogResult.Yes);
            ListView checkedIn = Find<ListView>(_Screen, "lstCheckedIn");
            TextBox guests = Find<TextBox>(_Screen, "txtGuestCheckedIn");
            // The guest count shown before check-out, expected to drop by one.
            int before = int.Parse(guests.Text);
            // Exactly one guest item is listed; selecting it is what cmdCheckOut_Click acts on.
            checkedIn.Items.Cast<ListViewItem>().Single(i => i.Text.StartsWith("GUEST OF:")).Selected = true;
            Answering(() => Handle("cmdCheckOut_Click"));

            Assert.Equal(_Today, Value("SELECT DateOut FROM GuestCheckin WHERE MemberID = ?", _Member));
            Assert.DoesNotContain(checkedIn.Items.Cast<ListViewItem>(), i => i.Text.StartsWith("GUEST OF:"));
            Assert.Equal((before - 1).ToString(), guests.Text);
        }

        /// <summary>Scans a card as the reader does (its number and Enter), then lets the display time run out.</summary>
        private void Scan(string card)
        {
            Find<TextBox>(_Screen, "txtCardNumber").Text = card;
            // Enter in the card box is passed to the KeyDown handler, the way a card reader sends
            // it.
            Answering(() => typeof(CheckInScreen).GetMethod("txtCardNumber_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_Screen, new object[] { null, new KeyEventArgs(Keys.Enter) }));
            RunOutDisplayTime();
        }

        [Fact]
        public void CardScannedAfterAGuestChecksItsMemberInAndOutAndLeavesTheGuest()
        {
            Database.Run("INSERT INTO GuestPasses (MemberID, ExpirationDate, OrigQtyUnits, UnitsRemaining) VALUES (?, ?, 1, 1)", _Member, _Today + 10000);
            // A second member, with card CT9002, scanned twice below.
            int other = AddMember("Gus", "CT9002");
            CheckInGuest(DialogResult.Yes);
            ListView checkedIn = Find<ListView>(_Screen, "lstCheckedIn");

            // First scan: an open Checkin row for the second member and a list item with its card,
            // while the guest's visit stays open.
            Scan("CT9002");
            Assert.Equal(1, Value("SELECT COUNT(*) FROM Checkin WHERE MemberID = ? AND DateOut = 0", other));
            Assert.Contains(checkedIn.Items.Cast<ListViewItem>(), i => i.SubItems[2].Text == "CT9002");
            Assert.Equal(0, Value("SELECT DateOut FROM GuestCheckin WHERE MemberID = ?", _Member));
            Assert.Contains(checkedIn.Items.Cast<ListViewItem>(), i => i.Text.StartsWith("GUEST OF:"));

            // A second scan of the same card checks that member out; the guest's DateOut stays 0,
            // so one card's scan leaves other visits alone.
            Scan("CT9002");
            Assert.Equal(_Today, Value("SELECT DateOut FROM Checkin WHERE MemberID = ?", other));
            Assert.DoesNotContain(checkedIn.Items.Cast<ListViewItem>(), i => i.SubItems[2].Text == "CT9002");
            Assert.Equal(0, Value("SELECT DateOut FROM GuestCheckin WHERE MemberID = ?", _Member));
        }

        [Fact]
        public void CardCheckedInWhileAnotherIsPendingRecordsBothVisits()
        {
            int other = AddMember("Gus", "CT9002");
            Find<TextBox>(_Screen, "txtCardNumber").Text = "CT9001";
            Answering(() => Handle("cmdCheckIn_Click"));
            // The second card is entered while the first is still pending; a single run-out of the
            // display time must record both.
            Find<TextBox>(_Screen, "txtCardNumber").Text = "CT9002";
            Answering(() => Handle("cmdCheckIn_Click"));
            RunOutDisplayTime();

            Assert.Equal(1, Value("SELECT COUNT(*) FROM Checkin WHERE MemberID = ?", _Member));
            Assert.Equal(1, Value("SELECT COUNT(*) FROM Checkin WHERE MemberID = ?", other));
        }

        [Fact]
        public void GuestCheckInThatSellsPassesDisposesItsDialogs()
        {
            // The member has no passes here, so the sell dialog appears before the guest check-in
            // dialog.
            CheckInGuest(DialogResult.Yes);

            Assert.Equal(1, Value("SELECT COUNT(*) FROM GuestCheckin WHERE MemberID = ? AND GuestPassesUsed = 1", _Member));
            // Exactly one of each of the two forms is expected among all the forms Answering saw.
            Form[] dialogs = _Shown.Where(f => f is frmGuestCheckin || f is frmSellGuestUnits).ToArray();
            Assert.Equal(2, dialogs.Length);
            Assert.All(dialogs, f => Assert.True(f.IsDisposed, f.Name + " was left for the finalizer"));
        }

        [Fact]
        public void GuestIsRefusedWhenTheMemberHasNoPasses()
        {
            // Dialogs other than the three guest forms are answered No, and no guest visit is
            // written.
            CheckInGuest(DialogResult.No);

            Assert.Contains(_Said, s => s.StartsWith("There are not enough guest passes for 1 guests"));
            Assert.Equal(0, Value("SELECT COUNT(*) FROM GuestCheckin WHERE MemberID = ?", _Member));
        }

        /// <summary>Turns front-desk mode on, adds the rows given, then lets its poll timer tick the times given.</summary>
        private void PollFrontDesk(Action addRows, int ticks)
        {
            // Front-desk mode goes on first; the rows are added afterwards, and only then are the
            // ticks run.
            Find<CheckBox>(_Screen, "chbxUsingFrontDesk").Checked = true;
            addRows();
            // The front-desk timer is passed as sender so that Timer_Tick takes its poll branch.
            object timer = typeof(CheckInScreen).GetField("usingFrontDeskTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Screen);
            // Each tick runs under Answering, since a poll may open a dialog.
            for (int i = 0; i < ticks; i++)
                Answering(() => Handle("Timer_Tick", timer));
        }

        [Fact]
        public void RemoteCheckInAfterAnotherClubsRowsIsListedOnce()
        {
            // Two rows from club 2 precede this club's row; after three polls the member must be
            // listed once, not once per row.
            PollFrontDesk(() =>
            {
                Database.Run("INSERT INTO Checkin (MemberID, ClubID, DateIn, Display) VALUES (?, 2, ?, 1)", _Member, _Today);
                Database.Run("INSERT INTO Checkin (MemberID, ClubID, DateIn, Display) VALUES (?, 2, ?, 1)", _Member, _Today);
                Database.Run("INSERT INTO Checkin (MemberID, ClubID, DateIn, Display) VALUES (?, 1, ?, 1)", _Member, _Today);
            }, 3);

            Assert.Single(Find<ListView>(_Screen, "lstCheckedIn").Items.Cast<ListViewItem>(), i => i.SubItems[2].Text == "CT9001");
        }

        [Fact]
        public void FamilyFrontDeskEntryAfterAGapIsListedOnce()
        {
            // A static setting, so it is turned back off in finally and cannot carry into other
            // tests.
            CSGlobals.UsingAutoFamilyCheckin = true;
            try
            {
                // FamilyCheckinID jumps three past the highest, leaving two unused IDs before the
                // new entry.
                PollFrontDesk(() => Database.Run("INSERT INTO FrontDeskFamilyCheckin (FamilyCheckinID, CardNumber, MemberID) SELECT COALESCE(MAX(FamilyCheckinID), 0) + 3, 'CT9001', ? FROM FrontDeskFamilyCheckin", _Member), 3);
            }
            finally
            {
                CSGlobals.UsingAutoFamilyCheckin = false;
            }

            Assert.Single(Find<ListView>(_Screen, "lstCheckedIn").Items.Cast<ListViewItem>(), i => i.SubItems[2].Text == "CT9001");
        }

        [Fact]
        public void FamilyCheckOutChecksOutTheGuestsOfEveryMember()
        {
            // A family plan that the member holds, and below a second member sharing that same
            // membership.
            int family = AddPlan("Checkintest Family");
            Database.Run("UPDATE MembershipPlan SET SpecialPlanType = ? WHERE PlanID = ?", CSConstants.FAMILY, family);
            Database.Run("UPDATE Memberships SET PlanID = ? WHERE MemberID = ?", family, _Member);
            int membership = Value("SELECT PrimaryMembership FROM Members WHERE MemberID = ?", _Member);
            int other = AddMember("Gus", "CT9002");
            Database.Run("UPDATE Members SET PrimaryMembership = ? WHERE MemberID = ?", membership, other);
            // Incremented before each insert, so the two guests get times 10101 and 10102 and
            // their rows differ.
            int timeIn = 10100;
            foreach (int member in new[] { _Member, other })
            {
                // Both members are written as checked in with Display 1, each with an open guest
                // visit, without going through the screen.
                Database.Run("INSERT INTO Checkin (MemberID, ClubID, MembershipID, PlanID, DateIn, TimeIn, Display) VALUES (?, 1, ?, ?, ?, 80000, 1)", member, membership, family, _Today);
                Database.Run("INSERT INTO GuestCheckin (ProspectID, MemberID, ClubID, MembershipID, DateIn, TimeIn) VALUES (?, ?, 1, ?, ?, ?)", CSGlobals.WalkinMemberID, member, membership, _Today, ++timeIn);
            }
            CSGlobals.UsingAutoFamilyCheckin = true;
            try
            {
                // Rebuilds the list from those rows so that the first member can be selected.
                _Screen.RefreshCheckedInList();
                ListView checkedIn = Find<ListView>(_Screen, "lstCheckedIn");
                checkedIn.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == "CT9001").Selected = true;
                // The family dialog is continued; any other dialog gets Yes.
                Answering(() => Handle("cmdCheckOut_Click"), f =>
                {
                    if (!(f is frmFamilyMembers))
                        return false;
                    Find<Button>(f, "btnContinue").PerformClick();
                    return true;
                });

                // Checking out one family member must close the guest visits of both.
                Assert.Equal(0, Value("SELECT COUNT(*) FROM GuestCheckin WHERE MemberID IN (?, ?) AND DateOut = 0", _Member, other));
                Assert.DoesNotContain(checkedIn.Items.Cast<ListViewItem>(), i => i.Text.StartsWith("GUEST OF: Checkintest"));
            }
            finally
            {
                CSGlobals.UsingAutoFamilyCheckin = false;
            }
        }

        [Theory]
        [InlineData("132000")]
        [InlineData("510")]
        [InlineData("93015")]
        [InlineData("120510")]
        public void SelectingAListedCheckInTakesItsTimeBackInTwentyFourHours(string time)
        {
            // A guest entry lists its time as 1:20:00 PM, 12:05:10 AM and so on; selecting it reads that back.
            _Screen.AddProspectToCheckedinList(_Member.ToString(), "0", time);
            // The item's third column is GUEST- followed by the raw time, which is how the item is
            // found.
            Find<ListView>(_Screen, "lstCheckedIn").Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == "GUEST-" + time).Selected = true;

            // timeIn must equal the string passed in with no leading zeros added: 12:05:10 AM
            // comes back as "510", not "000510".
            Assert.Equal(time, typeof(CheckInScreen).GetField("timeIn", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Screen));
        }

        [Fact]
        public void CheckOutClosesTheVisitOnce()
        {
            CheckIn();
            ListView checkedIn = Find<ListView>(_Screen, "lstCheckedIn");
            checkedIn.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == "CT9001").Selected = true;
            Answering(() => Handle("cmdCheckOut_Click"));

            // Display 0 hides the closed row from the list.
            Assert.Equal(_Today, Value("SELECT DateOut FROM Checkin WHERE MemberID = ? AND Display = 0", _Member));
            Assert.DoesNotContain(checkedIn.Items.Cast<ListViewItem>(), i => i.SubItems[2].Text == "CT9001");
            Assert.StartsWith("This member has been succesfully checked out", Find<TextBox>(_Screen, "txtMessages").Text);

            // A second press, with the item gone from the list, must only report that the member
            // is not in and must add no row.
            Answering(() => Handle("cmdCheckOut_Click"));
            Assert.Equal("This member is not currently checked in", Find<TextBox>(_Screen, "txtMessages").Text);
            Assert.Equal(1, Value("SELECT COUNT(*) FROM Checkin WHERE MemberID = ?", _Member));
        }
    }
}
