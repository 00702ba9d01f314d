/*
 * Drives the Members tab through its private button handlers, called by reflection, against the
 * suite's database, while a Dialogs timer answers every modal window those handlers open. xUnit
 * builds a new MembersTests for each test, so every test gets its own logged-in Dialogs, a fresh
 * MembersScreen on a shown host Form, and snapshots of the number counters. Dispose then stops the
 * timer and deletes what the test wrote. Tests seed rows through Member, pick one with Show, set a
 * test-specific Answers to steer the dialogs, click handlers, and check the tables. Every seeded
 * member has the last name Memtest so the cleanup can find it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Members tab's jobs through the screen's own button handlers against the suite's
    /// database, the dialogs they open answered as a user would. The test members are named
    /// "Memtest".
    /// </summary>
    public class MembersTests : IDisposable
    {
        /// <summary>
        /// Logs in as the seeded administrator and answers each modal dialog once from a timer, as a
        /// user would: the test's Answers first, else message boxes Yes and other dialogs OK. Seen
        /// lists every dialog with its message. Disposing removes the login rows it made.
        /// </summary>
        internal sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer raises Tick on the UI thread, so it keeps firing while a
            /// handler sits in a dialog's modal message loop; that is how the dialogs get answered
            /// at all.
            /// </summary>
            readonly Timer timer = new Timer { Interval = 150 };
            /// <summary>
            /// Captured as field initializers, before the constructor's Login runs: day as
            /// CSUtilities.GetDate gives it and time as an HHmmss number, e.g. 14:05:09 gives
            /// 140509.
            /// </summary>
            readonly int day = CSUtilities.GetDate(DateTime.Now), time = Convert.ToInt32(DateTime.Now.ToString("HHmmss"));
            /// <summary>
            /// One entry per modal dialog, "TypeName: message", in the order the ticks found them;
            /// failed answers are added here too.
            /// </summary>
            public readonly List<string> Seen = new List<string>();
            /// <summary>
            /// Test hook: returns true when it has handled the dialog itself, including closing it
            /// now or later, and false to let the default answer close it. The default handles
            /// nothing.
            /// </summary>
            public Func<Form, bool> Answers = f => false;

            public Dialogs()
            {
                Database.ConnectElreRia();
                CSCurrentUser.GetInstance().Login("admin", "admin");
                // Forms already handled, so a dialog that is still closing, or one a test keeps
                // open while its posted click runs, is not answered again on later ticks.
                HashSet<Form> answered = new HashSet<Form>();
                timer.Tick += delegate
                {
                    // The open-forms list is copied first, since answering a dialog can close it
                    // and change Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (!f.Modal || answered.Contains(f))
                            continue;
                        answered.Add(f);
                        // A form with a private msgbox_text field is recorded by that text and
                        // answered Yes by default; an frmCSMessageBox is read from its lblMessage
                        // label; any other dialog is recorded by its title and answered OK.
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Seen.Add(f.GetType().Name + ": " + (text != null ? text.GetValue(f) : f is frmCSMessageBox ? Find<Label>(f, "lblMessage").Text : f.Text));
                        try
                        {
                            // The test's Answers goes first; only when it returns false is the
                            // default result set, which ends that dialog's ShowDialog.
                            if (!Answers(f))
                                f.DialogResult = text != null ? DialogResult.Yes : DialogResult.OK;
                        }
                        catch (Exception e)
                        {
                            // a failing answer closes the dialog rather than leave the test waiting on it
                            Seen.Add("answer failed: " + e);
                            f.DialogResult = DialogResult.Cancel;
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Stop();
                // The timer is stopped first so no tick runs during or after cleanup; the delete
                // uses the date and time captured at construction, so it removes today's logins
                // from that moment on.
                Database.Run("DELETE FROM EmployeeLogin WHERE DateIn = ? AND TimeIn >= ?", day, time);
            }

            public static void Click(object form, string handler)
            {
                // Calls a private instance handler by name, with the form as sender and empty
                // event args, as its button would; an exception thrown in the handler comes back
                // wrapped in TargetInvocationException.
                form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            }

            /// <summary>Clicks in a dialog once the timer's tick is over (the click may open a dialog of its own), then closes it.</summary>
            public static void ClickThenClose(Form dialog, string handler)
            {
                // BeginInvoke posts the work to the dialog's message queue, so the current Tick
                // returns before the click runs and a dialog the click opens can be answered by a
                // later tick; once the click's work returns, Cancel ends this dialog.
                dialog.BeginInvoke((Action)delegate
                {
                    Click(dialog, handler);
                    dialog.DialogResult = DialogResult.Cancel;
                });
            }

            /// <summary>The control of this name; a form whose designer names none is read by its field.</summary>
            public static T Find<T>(Control owner, string name) where T : Control
            {
                // Controls.Find searches the whole control tree by Name; a control whose Name is
                // empty is not found this way, so the lookup falls back to a private field of that
                // name.
                Control[] found = owner.Controls.Find(name, true);
                return (T)(found.Length > 0 ? found[0] : owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner));
            }
        }

        /// <summary>
        /// Initialized first: its constructor connects to the database and logs in, and the counter
        /// queries in the initializers below depend on that connection.
        /// </summary>
        readonly Dialogs dialogs = new Dialogs();
        readonly Form host = new Form();
        readonly MembersScreen screen;
        /// <summary>
        /// Snapshots taken before the test runs: the next card number, the highest TransactionID
        /// and the highest MemberIDTypes key (0 on an empty table, through COALESCE). Dispose puts
        /// the counter back and deletes rows above the two maxima.
        /// </summary>
        readonly object next = Database.Run("SELECT NextAvailableNumber FROM NextAvailableNumber");
        readonly object lastTransaction = Database.Run("SELECT COALESCE(MAX(TransactionID), 0) FROM TransactionID");
        readonly object lastIDType = Database.Run("SELECT COALESCE(MAX(MemberIDTypes), 0) FROM MemberIDTypes");

        /// <summary>
        /// ProspectsScreen is assigned before MembersScreen is constructed. The screen is then
        /// registered in CSGlobals and placed on a host form that is shown, so its controls have
        /// window handles as they would on screen.
        /// </summary>
        public MembersTests()
        {
            CSGlobals.ProspectsScreen = new Prospects();
            screen = new MembersScreen();
            CSGlobals.MembersScreen = screen;
            host.Controls.Add(screen);
            host.Show();
        }

        /// <summary>
        /// Order matters. The timer stops before the host goes, and every delete is keyed through
        /// the ids subquery over Members, so Members itself is removed only after all the tables
        /// that reference it.
        /// </summary>
        public void Dispose()
        {
            dialogs.Dispose();
            host.Dispose();
            // Test members: last name Memtest, or FirstName and LastName concatenating to an empty
            // string.
            const string ids = "(SELECT MemberID FROM Members WHERE LastName = 'Memtest' OR CONCAT(FirstName, LastName) = '')";
            foreach (string table in new[] { "MemberDetails", "MemberIDTypes", "FreezeDates", "EmergencyContacts", "GuestPasses", "GuestCheckin", "Memberships", "Receipt" })
                Database.Run("DELETE FROM " + table + " WHERE MemberID IN " + ids);
            Database.Run("DELETE FROM Notes WHERE LinkID IN " + ids);
            // Transaction rows are found through TransactionsDetails, so these deletes must run
            // before the TransactionsDetails rows are removed just below.
            foreach (string table in new[] { "GeneralLedger", "TransactionPayments", "Transactions", "Sales", "AmountTendered", "TransactionID", "Receipt" })
                Database.Run("DELETE FROM " + table + " WHERE TransactionID IN (SELECT TransactionID FROM TransactionsDetails WHERE MemberID IN " + ids + ")");
            Database.Run("DELETE FROM TransactionsDetails WHERE MemberID IN " + ids);
            Database.Run("DELETE FROM Members WHERE LastName = 'Memtest' OR CONCAT(FirstName, LastName) = ''");
            Database.Run("DELETE FROM LockerNumber WHERE LockerNumber IN ('M1', 'M2')");
            Database.Run("DELETE FROM MembershipPlan WHERE Name = 'Memtest plan'");
            Database.Run("DELETE FROM LockerType WHERE Description = 'Memtest lockers'");
            // Restores the card counter, so a card number handed out during the test is handed out
            // again next time.
            Database.Run("UPDATE NextAvailableNumber SET NextAvailableNumber = ?", next);
            // TransactionID and MemberIDTypes rows added after the snapshot are deleted by key,
            // whether or not they belong to a test member.
            Database.Run("DELETE FROM TransactionID WHERE TransactionID > ?", lastTransaction);
            Database.Run("DELETE FROM MemberIDTypes WHERE MemberIDTypes > ?", lastIDType);
        }

        static void Click(object form, string handler)
        {
            Dialogs.Click(form, handler);
        }

        static T Find<T>(Control owner, string name) where T : Control
        {
            return Dialogs.Find<T>(owner, name);
        }

        /// <summary>
        /// Inserts a member with the last name Memtest in club 1, not deleted, and reads its
        /// MemberID back by card number, so the card must be unused. The MemberDetails row makes
        /// the member responsible for itself.
        /// </summary>
        static int Member(string firstName, string card, bool prospect = false)
        {
            Database.Run("INSERT INTO Members (FirstName, LastName, CardNumber, ClubID, Deleted, Prospect) VALUES (?, 'Memtest', ?, 1, 0, ?)", firstName, card, prospect ? 1 : 0);
            int id = Convert.ToInt32(Database.Run("SELECT MemberID FROM Members WHERE CardNumber = ?", card));
            Database.Run("INSERT INTO MemberDetails (MemberID, ResponsibleMemberID) VALUES (?, ?)", id, id);
            return id;
        }

        /// <summary>Opens the tab and clicks the member's row in its list (where a prospect is once added).</summary>
        void Show(string card)
        {
            // Initialize resets the tab before the member is put into its list.
            screen.Initialize();
            screen.AddMemberToList(Convert.ToInt32(Database.Run("SELECT MemberID FROM Members WHERE CardNumber = ?", card)), false, true);
            ListView list = Find<ListView>(screen, "lstMembers");
            list.SelectedItems.Clear();
            // The second column of a row holds the card number, and First throws if no row shows
            // this card. Clearing the selection first leaves only this row selected.
            list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == card).Selected = true;
        }

        [Fact]
        public void AddNewWritesTheMemberAndItsDetails()
        {
            // AddNew fills txtCardNumber with a new card number; the test keeps it to find the
            // saved row.
            screen.Initialize();
            Click(screen, "cmdAddNew_Click");
            string card = Find<TextBox>(screen, "txtCardNumber").Text;
            Find<TextBox>(screen, "txtFirstName").Text = "Ada";
            Find<TextBox>(screen, "txtLastName").Text = "Memtest";
            Find<TextBox>(screen, "txtCity").Text = "Springfield";
            Find<TextBox>(screen, "txtEmailAddress").Text = "ada@example.org";
            Click(screen, "cmdSaveChanges_Click");

            // A clean save must open no dialog at all.
            Assert.Empty(dialogs.Seen);
            Assert.Equal(card, Database.Run("SELECT CardNumber FROM Members WHERE FirstName = 'Ada' AND LastName = 'Memtest'"));
            // City and email are saved in MemberDetails; joining them with a space lets one
            // comparison check both.
            Assert.Equal("Springfield ada@example.org", Database.Run("SELECT CONCAT(City, ' ', Email) FROM MemberDetails WHERE MemberID = (SELECT MemberID FROM Members WHERE FirstName = 'Ada')"));
        }

        [Fact]
        public void EditAndSaveWritesTheChangedFields()
        {
            int id = Member("Bea", "M9101");
            Show("M9101");
            // Edit unlocks the fields. The first name is saved to Members and the address to
            // MemberDetails.
            Click(screen, "cmdEdit_Click");
            Find<TextBox>(screen, "txtFirstName").Text = "Beatrix";
            Find<TextBox>(screen, "txtAddress1").Text = "1 Elm St";
            Click(screen, "cmdSaveChanges_Click");

            Assert.Equal("Beatrix", Database.Run("SELECT FirstName FROM Members WHERE MemberID = ?", id));
            Assert.Equal("1 Elm St", Database.Run("SELECT Address1 FROM MemberDetails WHERE MemberID = ?", id));
        }

        [Fact]
        public void SavingAnotherMembersCardNumberIsRefused()
        {
            // Cy owns M9102, and Di's edit tries to take it.
            Member("Cy", "M9102");
            int id = Member("Di", "M9103");
            Show("M9103");
            Click(screen, "cmdEdit_Click");
            Find<TextBox>(screen, "txtCardNumber").Text = "M9102";
            Find<TextBox>(screen, "txtFirstName").Text = "Dido";
            Click(screen, "cmdSaveChanges_Click");

            // The refusal comes as a message box, and the row keeps its old first name as well as
            // its old card, so nothing of the edit is written.
            Assert.Contains("MessageBoxForm: Card Number M9102 already assigned to a member", dialogs.Seen);
            Assert.Equal("Di M9103", Database.Run("SELECT CONCAT(FirstName, ' ', CardNumber) FROM Members WHERE MemberID = ?", id));
        }

        [Fact]
        public void QuickAddWithAnotherMembersCardNumberIsRefused()
        {
            int id = Member("Kit", "M9110");
            // frmAddMember is never shown: its fields are set and its Save handler is called
            // directly, and the timer catches the refusal's message box.
            using (frmAddMember add = new frmAddMember())
            {
                Find<TextBox>(add, "txtFirstName").Text = "Lou";
                Find<TextBox>(add, "txtLastName").Text = "Memtest";
                Find<TextBox>(add, "txtCardNumber").Text = "M9110";
                Click(add, "btnSave_Click");
            }

            Assert.Contains("MessageBoxForm: That card number is already in use", dialogs.Seen);
            // There is neither a second member with this card nor a second details row for Kit.
            Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM Members WHERE CardNumber = 'M9110'")));
            Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM MemberDetails WHERE MemberID = ?", id)));
        }

        [Fact]
        public void NoteIsAddedForTheMember()
        {
            int id = Member("Ed", "M9104");
            Show("M9104");
            // Returns true for both dialogs so the default never answers them. frmNotes gets its
            // New click posted and is cancelled after that click returns, while frmAddNewNote is
            // filled in and closed with OK inside it.
            dialogs.Answers = f =>
            {
                if (f is frmNotes)
                    Dialogs.ClickThenClose(f, "cmdNew_Click");
                else if (f is frmAddNewNote)
                {
                    Find<TextBox>(f, "txtNote").Text = "Prefers mornings";
                    f.DialogResult = DialogResult.OK;
                }
                return f is frmNotes || f is frmAddNewNote;
            };
            Click(screen, "cmdViewAddNotes_Click");

            // Notes are tied to a member through LinkID plus the members link constant; deleted
            // notes are not counted.
            Assert.Equal("Prefers mornings", Database.Run("SELECT Body FROM Notes WHERE LinkID = ? AND LinkedToTable = ? AND Deleted = 0", id, CSConstants.MEMBERS_TABLE_LINK_ID));
        }

        [Fact]
        public void EmergencyContactIsAddedForTheMember()
        {
            int id = Member("Flo", "M9105");
            Show("M9105");
            dialogs.Answers = f =>
            {
                if (f is frmEmergencyContacts)
                    Dialogs.ClickThenClose(f, "cmdAddNew_Click");
                else if (f is frmAddNewEmergencyContact)
                {
                    // The contact's fields are set through the dialog's properties, then OK saves
                    // it.
                    frmAddNewEmergencyContact contact = (frmAddNewEmergencyContact)f;
                    contact.FirstName = "Gus";
                    contact.LastName = "Kin";
                    contact.CellPhone = "5550000";
                    contact.Relationship = "Brother";
                    f.DialogResult = DialogResult.OK;
                }
                return f is frmEmergencyContacts || f is frmAddNewEmergencyContact;
            };
            Click(screen, "cmdEmergencyContacts_Click");

            // Priority comes out as 1 for the member's only contact.
            Assert.Equal("Gus Kin 5550000 Brother 1", Database.Run("SELECT CONCAT_WS(' ', FirstName, LastName, CellPhone, Relationship, Priority) FROM EmergencyContacts WHERE MemberID = ? AND LinkTableID = ?", id, CSConstants.MEMBERS_TABLE_LINK_ID));
        }

        [Fact]
        public void FreezeThenUnfreezePushesTheExpiryOutByTheDaysFrozen()
        {
            int id = Member("Hal", "M9106");
            DateTime expires = DateTime.Today.AddDays(30);
            // Two memberships: plan 0 expires in 30 days, and plan 1 has the lifetime expiration
            // value. This shows which of them the freeze moves.
            Database.Run("INSERT INTO Memberships (MemberID, PlanID, JoinDate, ExpirationDate) VALUES (?, 0, ?, ?), (?, 1, ?, ?)", id, CSUtilities.GetDate(DateTime.Today), CSUtilities.GetDate(expires),
                id, CSUtilities.GetDate(DateTime.Today), CSConstants.LIFE_TIME_EXPIRATION);
            Show("M9106");
            // Returns false, so the date dialog, with its calendar set to ten days ago, is still
            // closed by the default answer, like any other dialog.
            dialogs.Answers = f =>
            {
                if (f is frmChooseDate)
                    Find<MonthCalendar>(f, "calDate").SetDate(DateTime.Today.AddDays(-10));
                return false;
            };
            Click(screen, "btnFreeze_Click");
            // An open freeze is a FreezeDates row whose ToDate is 0.
            Assert.Equal(CSUtilities.GetDate(DateTime.Today.AddDays(-10)), Convert.ToInt32(Database.Run("SELECT FromDate FROM FreezeDates WHERE MemberID = ? AND ToDate = 0", id)));

            // A second click on the same button ends the open freeze today.
            Click(screen, "btnFreeze_Click");

            Assert.Equal(CSUtilities.GetDate(DateTime.Today), Convert.ToInt32(Database.Run("SELECT ToDate FROM FreezeDates WHERE MemberID = ?", id)));
            // Ten frozen days move the expiry from today + 30 to today + 40.
            Assert.Equal(CSUtilities.GetDate(expires.AddDays(10)), Convert.ToInt32(Database.Run("SELECT ExpirationDate FROM Memberships WHERE MemberID = ? AND PlanID = 0", id)));
            // a lifetime membership is left as it is
            Assert.Equal(CSConstants.LIFE_TIME_EXPIRATION, Convert.ToInt32(Database.Run("SELECT ExpirationDate FROM Memberships WHERE MemberID = ? AND PlanID = 1", id)));
        }

        [Fact]
        public void LockerIsTakenThenGivenBack()
        {
            int id = Member("Ivy", "M9107");
            // Two lockers of a new type: M1 available, and M2 of the same type but taken.
            Database.Run("INSERT INTO LockerType (Description) VALUES ('Memtest lockers')");
            Database.Run("INSERT INTO LockerNumber (LockerNumber, LockerTypeID, Available) VALUES ('M1', (SELECT LockerTypeID FROM LockerType WHERE Description = 'Memtest lockers'), 1)");
            Database.Run("INSERT INTO LockerNumber (LockerNumber, LockerTypeID, Available) SELECT 'M2', LockerTypeID, 0 FROM LockerNumber WHERE LockerNumber = 'M1'");
            int locker = Convert.ToInt32(Database.Run("SELECT LockerNumberID FROM LockerNumber WHERE LockerNumber = 'M1'"));
            Show("M9107");
            string offered = null;
            dialogs.Answers = f =>
            {
                if (!(f is frmAddLockers))
                    return false;
                ComboBox types = Find<ComboBox>(f, "cbxLockerTypes");
                // FindIndex returns -1 if the type is missing, which leaves nothing selected.
                types.SelectedIndex = types.Items.Cast<object>().ToList().FindIndex(t => t.ToString() == "Memtest lockers");
                ListBox lockers = Find<ListBox>(f, "lstLockers");
                // Only available lockers are expected in the list, so it must read exactly "M1".
                offered = string.Join(" ", lockers.Items.Cast<object>());
                lockers.SelectedIndex = 0;
                Click(f, "btnSelectThisLocker_Click");
                // Returning true leaves the closing of the dialog to btnSelectThisLocker_Click.
                return true;
            };
            Click(screen, "btnChooseLocker_Click");
            Assert.Equal("M1", offered);
            // MemberDetails.LockerNumber holds the LockerNumberID, not the locker's label.
            Assert.Equal(locker, Convert.ToInt32(Database.Run("SELECT LockerNumber FROM MemberDetails WHERE MemberID = ?", id)));
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT Available FROM LockerNumber WHERE LockerNumberID = ?", locker)));

            // With a locker held, the same button gives it back: the member's locker is reset to 0
            // and M1 is available again.
            Click(screen, "btnChooseLocker_Click");

            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT LockerNumber FROM MemberDetails WHERE MemberID = ?", id)));
            Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT Available FROM LockerNumber WHERE LockerNumberID = ?", locker)));
        }

        /// <summary>
        /// Sells the member the plan "Memtest plan" ($25.00 initiation fee, one month) from the
        /// tab, the payment dialog answered by pay.
        /// </summary>
        void Sell(string card, Action<Form> pay)
        {
            // Money is in cents: 2500 is the $25.00 initiation fee.
            Database.Run("INSERT INTO MembershipPlan (Name, ClubID, IsForSale, Deleted, Duration, Multiplier, InitiationFee) VALUES ('Memtest plan', 1, 1, 0, 'M', 1, 2500)");
            CSGlobals.CheckInScreen = new CheckInScreen();
            Show(card);
            dialogs.Answers = f =>
            {
                if (f is frmChooseMembership)
                {
                    // Selects the test plan's row; First throws if the plan is not offered.
                    Find<ListView>(f, "lstMemberships").Items.Cast<ListViewItem>().First(i => i.Text == "Memtest plan").Selected = true;
                    // The select click is posted so the tick returns before it runs and any
                    // payment dialog it opens is answered by later ticks. If the chooser is still
                    // open afterwards, it is cancelled.
                    f.BeginInvoke((Action)delegate
                    {
                        Click(f, "cmdSelect_Click");
                        if (f.Visible)
                            f.DialogResult = DialogResult.Cancel;
                    });
                }
                else if (f is frmPayMembership)
                    pay(f);
                // True only for the chooser and the payment dialog; message boxes and any other
                // dialog get the default answer.
                return f is frmChooseMembership || f is frmPayMembership;
            };
            Click(screen, "cmdSellMembership_Click");
        }

        [Fact]
        public void MembershipSoldForCashWritesTheMembershipPaymentAndChange()
        {
            // Kim starts as a prospect.
            int id = Member("Kim", "M9109", true);
            string change = null;
            Sell("M9109", f =>
            {
                Find<TextBox>(f, "txtCash").Text = "30.00";
                // Change due is worked out by the lost-focus handler: 30.00 tendered against the
                // 25.00 fee leaves 5.00.
                Click(f, "txtCash_LostFocus");
                change = Find<TextBox>(f, "txtChangeDue").Text;
                // Continue is posted so this tick returns before the sale is finished.
                f.BeginInvoke((Action)delegate { Click(f, "btnContinue_Click"); });
            });

            Assert.EndsWith("5.00", change);
            int plan = Convert.ToInt32(Database.Run("SELECT PlanID FROM MembershipPlan WHERE Name = 'Memtest plan'"));
            // The expiry is one month from today, as DateTime.AddMonths gives it; for example, a
            // sale on the 15th expires on the 15th of the next month.
            Assert.Equal(plan + " " + CSUtilities.GetDate(DateTime.Today.AddMonths(1)), Database.Run("SELECT CONCAT_WS(' ', PlanID, ExpirationDate) FROM Memberships WHERE MemberID = ?", id));
            // Prospect + 0 gives the flag as a number. The second value is 1 when
            // PrimaryMembership points at the new membership, so "0 1" means the member is no
            // longer a prospect and the sale became primary.
            Assert.Equal("0 1", Database.Run("SELECT CONCAT_WS(' ', Prospect + 0, PrimaryMembership = (SELECT MembershipID FROM Memberships WHERE MemberID = ?)) FROM Members WHERE MemberID = ?", id, id));
            // Payments are compared as method:amount in cents: the 2500 fee, once.
            Assert.Equal("1:2500", Database.Run("SELECT GROUP_CONCAT(PaymentMethodID, ':', PaymentAmount) FROM TransactionPayments" + Paid, id));
            // Tendered rows, ordered by method, are 3000 under method 1 and 500, the change
            // amount, under method 12.
            Assert.Equal("1:3000,12:500", Database.Run("SELECT GROUP_CONCAT(PaymentMethodID, ':', PaymentAmount ORDER BY PaymentMethodID) FROM AmountTendered" + Paid, id));
        }

        /// <summary>
        /// Completes a WHERE over the transactions of the member passed as its ? parameter.
        /// </summary>
        const string Paid = " WHERE TransactionID IN (SELECT TransactionID FROM TransactionsDetails WHERE MemberID = ?)";

        [Fact]
        public void SaleCancelledAtPaymentLeavesNoMembershipOrReceipt()
        {
            int id = Member("Lu", "M9110", true);
            // Cancelling the payment dialog ends the sale.
            Sell("M9110", f => f.DialogResult = DialogResult.Cancel);

            Assert.Contains("MessageBoxForm: Sale Has Been Cancelled", dialogs.Seen);
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM Memberships WHERE MemberID = ?", id)));
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM Receipt WHERE MemberID = ?", id)));
            // The prospect flag stays 1.
            Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT Prospect + 0 FROM Members WHERE MemberID = ?", id)));
        }

        [Fact]
        public void InitiationFeeIsWaivedForAMemberWhoIsNoLongerAProspect()
        {
            // Max is not a prospect and already has a primary membership.
            int id = Member("Max", "M9111");
            Database.Run("INSERT INTO Memberships (MemberID) VALUES (?)", id);
            Database.Run("UPDATE Members SET PrimaryMembership = (SELECT MAX(MembershipID) FROM Memberships WHERE MemberID = ?) WHERE MemberID = ?", id, id);
            // The payment answer is not expected to run here; it would cancel if it did.
            Sell("M9111", f => f.DialogResult = DialogResult.Cancel);

            // A "No payment is due" box stands in for the payment dialog, and the sale still goes
            // through: a second membership is written and its payments add up to 0.
            Assert.Contains(dialogs.Seen, d => d.StartsWith("frmCSMessageBox: No payment is due for"));
            Assert.DoesNotContain(dialogs.Seen, d => d.StartsWith("frmPayMembership"));
            Assert.Equal(2, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM Memberships WHERE MemberID = ?", id)));
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT SUM(PaymentAmount) FROM TransactionPayments" + Paid, id)));
        }

        [Fact]
        public void CancellingAnAddRemovesThePlaceholderAndGivesItsCardNumberBack()
        {
            screen.Initialize();
            // AddNew writes a member row for the new card at once.
            Click(screen, "cmdAddNew_Click");
            string card = Find<TextBox>(screen, "txtCardNumber").Text;
            Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM Members WHERE CardNumber = ?", card)));
            // A second AddNew while adding asks before the changes are dropped; the timer's
            // default answer is Yes.
            Click(screen, "cmdAddNew_Click");

            Assert.Contains("MessageBoxForm: Changes will be lost, Are you sure?", dialogs.Seen);
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM Members WHERE CardNumber = ?", card)));
            // The unused card goes back to NextAvailableNumber: if the add took 1042, the counter
            // reads 1042 again.
            Assert.Equal(card, Database.Run("SELECT NextAvailableNumber FROM NextAvailableNumber").ToString());
        }

        [Fact]
        public void CancellingAnEditPutsTheSavedFieldsBack()
        {
            int id = Member("Ned", "M9112");
            Show("M9112");
            Click(screen, "cmdEdit_Click");
            Find<TextBox>(screen, "txtFirstName").Text = "Edward";
            // AddNew in the middle of an edit asks before the changes are lost. After Yes, the
            // form shows the saved first name again and nothing was written.
            Click(screen, "cmdAddNew_Click");

            Assert.Contains("MessageBoxForm: Changes will be lost, Are you sure?", dialogs.Seen);
            Assert.Equal("Ned", Find<TextBox>(screen, "txtFirstName").Text);
            Assert.Equal("Ned", Database.Run("SELECT FirstName FROM Members WHERE MemberID = ?", id));
        }

        [Fact]
        public void FreezeWithoutAStartDateIsCancelled()
        {
            int id = Member("Olga", "M9113");
            Show("M9113");
            dialogs.Answers = f =>
            {
                // Cancelling the date dialog gives a freeze with no start date.
                if (f is frmChooseDate)
                    f.DialogResult = DialogResult.Cancel;
                return f is frmChooseDate;
            };
            Click(screen, "btnFreeze_Click");

            Assert.Contains("frmCSMessageBox: FREEZE HAS BEEN CANCELLED", dialogs.Seen);
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM FreezeDates WHERE MemberID = ?", id)));
        }

        [Fact]
        public void NoteOver250CharactersIsRefused()
        {
            int id = Member("Pia", "M9114");
            Show("M9114");
            dialogs.Answers = f =>
            {
                if (f is frmNotes)
                    Dialogs.ClickThenClose(f, "cmdNew_Click");
                else if (f is frmAddNewNote)
                {
                    // 251 characters, one past the limit in the message.
                    Find<TextBox>(f, "txtNote").Text = new string('x', 251);
                    f.DialogResult = DialogResult.OK;
                }
                return f is frmNotes || f is frmAddNewNote;
            };
            Click(screen, "cmdViewAddNotes_Click");

            Assert.Contains("MessageBoxForm: Notes can not exceed 250 characters", dialogs.Seen);
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM Notes WHERE LinkID = ?", id)));
        }

        [Fact]
        public void ComplimentaryGuestPassesAreAddedThenRemoved()
        {
            int id = Member("Jo", "M9108");
            Show("M9108");
            // Counts the answers given to frmSelectNumber; the test expects exactly one.
            int step = 0;
            dialogs.Answers = f =>
            {
                if (f is frmShowAvailableGuestPasses)
                    f.BeginInvoke((Action)delegate
                    {
                        Click(f, "buttonEditQuantity_Click");
                        Find<ListView>(f, "listBoxGuestPasses").Items[0].Selected = true;
                        Click(f, "btnRemoveGuestPasses_Click");
                        f.DialogResult = DialogResult.Cancel;
                    });
                else if (f is frmSellGuestUnits)
                {
                    // Three units are sold; returning true leaves the closing to btnSell_Click.
                    Find<NumericUpDown>(f, "nudUnits").Value = 3;
                    Click(f, "btnSell_Click");
                }
                else if (f is frmSelectNumber)
                {
                    step++;
                    // Two of the units are taken off through the number dialog.
                    Find<NumericUpDown>(f, "nudNumber").Value = 2;
                    f.DialogResult = DialogResult.OK;
                }
                return f is frmShowAvailableGuestPasses || f is frmSellGuestUnits || f is frmSelectNumber;
            };
            Click(screen, "btnGuestPasses_Click");

            Assert.Equal(1, step);
            // 3 sold and 2 removed leave 1 remaining of the original 3. The pass expires a year
            // from today, and the 2 removed units show as GuestPassesUsed in GuestCheckin.
            Assert.Equal("3 1", Database.Run("SELECT CONCAT_WS(' ', OrigQtyUnits, UnitsRemaining) FROM GuestPasses WHERE MemberID = ?", id));
            Assert.Equal(CSUtilities.GetDate(DateTime.Today.AddYears(1)), Convert.ToInt32(Database.Run("SELECT ExpirationDate FROM GuestPasses WHERE MemberID = ?", id)));
            Assert.Equal(2, Convert.ToInt32(Database.Run("SELECT GuestPassesUsed FROM GuestCheckin WHERE MemberID = ?", id)));
        }

        [Fact]
        public void TakePictureSaveWithoutAPictureEndsInItsErrorMessageAndKeepsTheOldOne()
        {
            Member("Jo", "M9109");
            // the program's own pictures folder: the camera dialog shows its club logo
            CSGlobals.PicturesDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pictures");
            // The member's picture file is named after the card number.
            string picture = Path.Combine(CSGlobals.PicturesDir, "M9109.jpg");
            string snapshot = Path.Combine(Directory.GetCurrentDirectory(), "tempPicture.jpg");
            try
            {
                // A 4 by 4 picture stands in for the one already on file.
                using (Bitmap old = new Bitmap(4, 4)) old.Save(picture, ImageFormat.Jpeg);
                Show("M9109");
                Click(screen, "cmdTakePicture_Click");
                // The camera form is modeless, so it is found among the open forms once the
                // handler has returned; Single fails if there is none or more than one.
                using (Form camera = Application.OpenForms.OfType<frmPictureAForge>().Single())
                {
                    // Done with no snapshot file must report the missing file while keeping both
                    // the form and the old picture.
                    Click(camera, "btnDone_Click");
                    Assert.True(camera.Visible, "SAVE without a picture ended the program");
                    Assert.True(File.Exists(picture), "SAVE without a picture deleted the old one");

                    // a snapshot, as Click leaves it, replaces the old picture
                    using (Bitmap taken = new Bitmap(8, 8)) taken.Save(snapshot, ImageFormat.Jpeg);
                    Click(camera, "btnDone_Click");
                    Assert.False(File.Exists(snapshot));
                    // A width of 8 tells the new snapshot from the 4-wide old picture. Disposing
                    // the image releases the file before finally deletes it.
                    using (Image saved = Image.FromFile(picture)) Assert.Equal(8, saved.Width);
                }
                Assert.Contains(dialogs.Seen, s => s.StartsWith("frmCSMessageBox: Could not find file"));
            }
            finally
            {
                // File.Delete does nothing if the file is already gone.
                File.Delete(picture);
                File.Delete(snapshot);
            }
        }

        [Fact]
        public void TakePictureResolutionChosenWithoutACameraIsStoredForTheStation()
        {
            Member("Jo", "M9110");
            // Keeps this station's setting so that finally can restore it however the test ends.
            object size = Database.Run("SELECT PictureSize FROM Settings WHERE StationID = ?", CSGlobals.StationID);
            try
            {
                Show("M9110");
                Click(screen, "cmdTakePicture_Click");
                using (Form camera = Application.OpenForms.OfType<frmPictureAForge>().Single())
                {
                    // The second resolution entry is expected to be stored as 640,480 even though
                    // the dialog is then closed with Cancel.
                    Dialogs.Find<ComboBox>(camera, "cbxResolution").SelectedIndex = 1;
                    Click(camera, "btnCancel_Click");
                }
                Assert.Equal("640,480", Database.Run("SELECT PictureSize FROM Settings WHERE StationID = ?", CSGlobals.StationID));
            }
            finally
            {
                Database.Run("UPDATE Settings SET PictureSize = ? WHERE StationID = ?", size, CSGlobals.StationID);
            }
        }
    }
}
