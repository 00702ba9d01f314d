/*
 * Each test drives a real screen, dialog or class against the suite's database. It seeds rows
 * through Database.Run, presses buttons or calls the class, then asserts on the rows written or
 * the controls filled, and undoes its rows in finally. WithDialogs lets a call that opens modal
 * dialogs return by closing them on a timer, and it reports their titles so a test can check that
 * no error dialog appeared. Static settings in CSGlobals are shared between tests, so a test that
 * may change them saves and restores them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElreRia;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>
    /// Jobs that rest on the server's mode, the schema's keys and its seed rows (issue 16): each runs
    /// through the screen or class that does the job, against the suite's database.
    /// </summary>
    public class DatabaseSeedTests
    {
        /// <summary>Runs a job while a timer closes each modal dialog it opens (passing every form to
        /// answer first); returns the titles of the dialogs closed.</summary>
        private static List<string> WithDialogs(Action job, Action<Form> answer = null)
        {
            List<string> closed = new List<string>();
            // A Windows Forms timer ticks on the UI thread's message loop, and a modal dialog runs
            // its own loop, so ticks still arrive while job is blocked in ShowDialog.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // The forms are copied to an array first, so forms closing or opening during
                // answer do not change the collection being looped over.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // answer sees every open form on every tick, modal or not, before any is
                    // closed. It must therefore pick out its own form and guard against acting
                    // twice.
                    if (answer != null)
                        answer(form);
                    // The form titled "Station Membership Checkin" is left open for answer to work
                    // and close itself. Every other visible modal form is closed.
                    if (form.Modal && !form.IsDisposed && form.Visible && form.Text != "Station Membership Checkin")
                    {
                        closed.Add(form.Text);
                        // On a modal form this ends its ShowDialog with OK, letting job carry on.
                        // The title is kept for assertions such as the one on "Error".
                        form.DialogResult = DialogResult.OK;
                    }
                }
            };
            timer.Start();
            try { job(); }
            finally { timer.Stop(); }
            return closed;
        }

        private static string[] Items(ListControl list)
        {
            // Only ComboBox and ListBox are handled; any other ListControl fails the cast to
            // ListBox.
            System.Collections.IList items = list is ComboBox ? (System.Collections.IList)((ComboBox)list).Items : ((ListBox)list).Items;
            return items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        [Fact]
        public void ClubInfoSaveKeepsAFolderWithBackslashes()
        {
            Database.ConnectElreRia();
            // The stored folders and the matching CSGlobals values are saved first, so the finally
            // block can put both back for later tests, whatever the save changed.
            string pictures = Convert.ToString(Database.Run("SELECT PicturesDirectory FROM Settings WHERE ClubID = 1 AND StationID = 1"));
            string images = Convert.ToString(Database.Run("SELECT ImagesDirectory FROM Settings WHERE ClubID = 1 AND StationID = 1"));
            string docs = Convert.ToString(Database.Run("SELECT DocsDirectory FROM Settings WHERE ClubID = 1 AND StationID = 1"));
            string picturesDir = CSGlobals.PicturesDir, imagesDir = CSGlobals.ImagesDir, docsDir = CSGlobals.DocsDir;
            try
            {
                SettingsScreen screen = new SettingsScreen();
                TextBox folder = Find<TextBox>(screen, "txtPicturesDirectory");
                folder.Text = @"C:\Club\Pictures\";
                // The save runs inside WithDialogs because it may show a modal message; a dialog
                // titled "Error" would mean the save failed.
                List<string> dialogs = WithDialogs(() => Find<Button>(screen, "cmdSaveChanges").PerformClick());

                Assert.DoesNotContain("Error", dialogs);
                string saved = Convert.ToString(Database.Run("SELECT PicturesDirectory FROM Settings WHERE ClubID = 1 AND StationID = 1"));
                // The stored text must match exactly, trailing backslash included, and must still
                // start with the folder typed.
                Assert.Equal(folder.Text, saved);
                Assert.StartsWith(@"C:\Club\Pictures\", saved);
            }
            finally
            {
                Database.Run("UPDATE Settings SET PicturesDirectory = ?, ImagesDirectory = ?, DocsDirectory = ? WHERE ClubID = 1 AND StationID = 1", pictures, images, docs);
                CSGlobals.PicturesDir = picturesDir; CSGlobals.ImagesDir = imagesDir; CSGlobals.DocsDir = docsDir;
            }
        }

        [Fact]
        public void DetailItemsAreListedOnlyUnderTheirGroup()
        {
            Database.ConnectElreRia();
            // As frmAddDetailGroup adds groups.
            Database.Run("INSERT INTO EDetailName (EDetailName) VALUES ('ZzGroupTest A'), ('ZzGroupTest B')");
            try
            {
                frmDetailItem form = new frmDetailItem();
                form.Show();
                ComboBox groups = Find<ComboBox>(form, "cboCategories");
                // Indices are looked up by text, since groups already in the table also fill the
                // combo.
                int a = Array.IndexOf(Items(groups), "ZzGroupTest A"), b = Array.IndexOf(Items(groups), "ZzGroupTest B");
                groups.SelectedIndex = a;
                Find<TextBox>(form, "txtItem").Text = "Yoga";
                Find<Button>(form, "cmdAddItem").PerformClick();

                // The item added under group A is listed there, and switching to B must show an
                // empty list.
                Assert.Equal(new[] { "Yoga" }, Items(Find<ListBox>(form, "lstDetailItems")));
                groups.SelectedIndex = b;
                Assert.Empty(Items(Find<ListBox>(form, "lstDetailItems")));
                form.Dispose();
            }
            finally
            {
                // Category rows go before the group names, since they are found through those
                // names' IDs.
                Database.Run("DELETE FROM EDetailCategory WHERE EDetailNameID IN (SELECT EDetailNameID FROM EDetailName WHERE EDetailName LIKE 'ZzGroupTest%')");
                Database.Run("DELETE FROM EDetailName WHERE EDetailName LIKE 'ZzGroupTest%'");
            }
        }

        [Fact]
        public void CustomFieldAddedIsListed()
        {
            Database.ConnectElreRia();
            try
            {
                frmAddIDtypesDialog form = new frmAddIDtypesDialog();
                form.Show();
                Find<TextBox>(form, "txtNewIDType").Text = "Locker Code Test";
                Find<Button>(form, "cmdAdd").PerformClick();

                Assert.Contains("Locker Code Test", Items(Find<ListBox>(form, "lstIDTypes")));
                form.Dispose();
            }
            finally
            {
                Database.Run("DELETE FROM IDTypes WHERE Description = 'Locker Code Test'");
            }
        }

        [Fact]
        public void SetWarningsKeepsAWarningTurnedOff()
        {
            Database.ConnectElreRia();
            try
            {
                frmSetWarningsDialog form = new frmSetWarningsDialog();
                form.Show();
                CheckBox birthday = Find<CheckBox>(form, "chkHappyBirthday");
                Assert.Equal("Happy Birthday", birthday.Text);
                // Status 1 is the birthday warning and is expected to be active at the start; the
                // finally block restores that state.
                Assert.True(birthday.Checked);
                birthday.Checked = false;
                Find<Button>(form, "cmdSave").PerformClick();
                form.Dispose();

                Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT IsActive FROM CheckinStatus WHERE StatusID = 1")));
                // A newly built dialog reads the stored state again, so an unchecked box shows the
                // change was saved and not only displayed.
                Assert.False(Find<CheckBox>(new frmSetWarningsDialog(), "chkHappyBirthday").Checked);
            }
            finally
            {
                // Puts status 1 back on with severity 1, which the birthday check-in test relies
                // on.
                Database.Run("UPDATE CheckinStatus SET IsActive = 1, Severity = 1 WHERE StatusID = 1");
            }
        }

        [Fact]
        public void BirthdayIsRecordedAsTheMembersCheckinResult()
        {
            Database.ConnectElreRia();
            int member = Database.AddMember("Bday", "Resulttest", false);
            // Builds an integer birth date in 1990 with today's month and day, so today is the
            // member's birthday. On 15 March: 19900000 + 300 + 15 = 19900315.
            Database.Run("INSERT INTO MemberDetails (MemberID, DOB) VALUES (?, ?)", member, 19900000 + DateTime.Now.Month * 100 + DateTime.Now.Day);
            try
            {
                new CSMaintenance().DoCheckinStatusUpdate(member);

                // Exactly one active result with status 1 is expected, so the birthday is recorded
                // once.
                Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM CheckinResults WHERE MemberID = ? AND CheckinStatusID = 1 AND Active = 1", member)));
            }
            finally
            {
                Database.Run("DELETE FROM CheckinResults WHERE MemberID = ?", member);
                Database.Run("DELETE FROM MemberDetails WHERE MemberID = ?", member);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", member);
            }
        }

        [Fact]
        public void EditTermsSavesAndAnInvoiceGetsItsDueDate()
        {
            Database.ConnectElreRia();
            int member = Database.AddMember("Terms", "Invoicetest", false);
            int today = CSUtilities.GetDate(DateTime.Now);
            // An invoice line with InvoiceID 0 and today's dates, for CreateInvoices to gather
            // into a new invoice.
            Database.Run("INSERT INTO InvoiceDetails (MemberID, InvoiceID, Description, Quantity, Amount, Total, Tax, TransactionDate, PostedDate) VALUES (?, 0, 'Dues', 1, 1000, 1000, 0, ?, ?)", member, today, today);
            try
            {
                frmBillingSettings form = new frmBillingSettings();
                form.Show();
                Button edit = Find<Button>(form, "buttonEditTerms");
                // The same button is pressed once to open the terms for editing and again, after
                // the days are typed, to save them.
                edit.PerformClick();
                Find<TextBox>(form, "textBoxNetDays").Text = "10";
                Find<TextBox>(form, "textBoxGraceDays").Text = "5";
                edit.PerformClick();
                form.Dispose();

                Assert.Equal(10, Convert.ToInt32(Database.Run("SELECT NetDays FROM InvoiceTerms WHERE ClubID = 1")));
                new CSBilling().CreateInvoices(member);
                // With 10 net days, an invoice made today falls due ten days later, compared as
                // GetDate integers: 5 January gives 15 January.
                Assert.Equal(CSUtilities.GetDate(DateTime.Now.Date.AddDays(10)), Convert.ToInt32(Database.Run("SELECT DueDate FROM Invoices WHERE MemberID = ?", member)));
            }
            finally
            {
                // Resets every row of the terms table, not only club 1, to zero net and grace
                // days.
                Database.Run("UPDATE InvoiceTerms SET NetDays = 0, GraceDays = 0");
                Database.Run("DELETE FROM Invoices WHERE MemberID = ?", member);
                Database.Run("DELETE FROM InvoiceDetails WHERE MemberID = ?", member);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", member);
            }
        }

        [Fact]
        public void SeededLateFeeIsChargedOnceOnAnInvoicePastItsLateDate()
        {
            Database.ConnectElreRia();
            int member = Database.AddMember("Late", "Feetest", false);
            // LateDate is yesterday, so the invoice is already past it when maintenance runs.
            Database.Run("INSERT INTO Invoices (MemberID, LateDate, ActiveInvoice, GrandTotal, RemainingBalance) VALUES (?, ?, 1, 5000, 5000)", member, CSUtilities.GetDate(DateTime.Now.AddDays(-1)));
            // The detail row is copied from the invoice just inserted, which gives it that
            // invoice's generated ID.
            Database.Run("INSERT INTO InvoiceDetails (MemberID, InvoiceID, Description, Quantity, Amount, Total) SELECT MemberID, InvoiceID, 'Dues', 1, 5000, 5000 FROM Invoices WHERE MemberID = ?", member);
            // As Billing Settings > Edit Fee sets the late fee's amount.
            Database.Run("UPDATE Fees SET Amount = 1500 WHERE FeeID = 1");
            try
            {
                // Maintenance runs twice, each run with its own splash screen that is disposed
                // afterwards. A fee charged on both runs would sum to 3000, so the 1500 below
                // proves it is charged once.
                for (int run = 0; run < 2; run++)
                    using (SplashScreen splash = new SplashScreen())
                        new CSMaintenance().RunMaintenance(CSConstants.MAINTENANCE_LATE_FEES, splash);

                Assert.Equal("1500", Convert.ToString(Database.Run("SELECT SUM(Total) FROM InvoiceDetails WHERE MemberID = ? AND Description = 'Late Fee'", member)));
            }
            finally
            {
                Database.Run("UPDATE Fees SET Amount = 0 WHERE FeeID = 1");
                // Rows keyed by transaction are deleted first, because they are found through
                // TransactionsDetails, which the next loop deletes.
                foreach (string table in new[] { "Transactions", "TransactionPayments", "AmountTendered", "Receipt" })
                    Database.Run("DELETE FROM " + table + " WHERE TransactionID IN (SELECT TransactionID FROM TransactionsDetails WHERE MemberID = ?)", member);
                foreach (string table in new[] { "TransactionsDetails", "GeneralLedger", "AccountsReceivable", "InvoiceDetails", "Invoices", "Members" })
                    Database.Run("DELETE FROM " + table + " WHERE MemberID = ?", member);
            }
        }

        [Fact]
        public void ReportsTabListsTheReports()
        {
            Database.ConnectElreRia();
            ReportsScreen screen = new ReportsScreen();
            screen.InitScreen();

            string[] names = Items(Find<ListBox>(screen, "lstReportList"));
            Assert.Contains("Check In Report", names);
            Assert.Contains("Daily Sales", names);
        }

        [Fact]
        public void TodaysCheckInIsListedOnTheCheckInScreen()
        {
            Database.ConnectElreRia();
            int member = Database.AddMember("Carl", "Listtest", false);
            // As CheckInScreen.InsertIntoCheckinTable records an accepted check-in.
            Database.Run("INSERT INTO Checkin (MemberID, ClubID, DateIn, TimeIn, Display, StationID) VALUES (?, 1, ?, 101500, 1, 1)", member, CSUtilities.GetDate(DateTime.Now));
            try
            {
                CheckInScreen screen = null;
                // The screen is built and refreshed inside WithDialogs, so a modal dialog from
                // either step is closed and recorded instead of blocking; none is expected.
                List<string> dialogs = WithDialogs(() => { screen = new CheckInScreen(); screen.RefreshCheckedInList(); });

                Assert.Empty(dialogs);
                // Members are listed as "last name, first name".
                Assert.Contains("Listtest, Carl", Find<ListView>(screen, "lstCheckedIn").Items.Cast<ListViewItem>().Select(i => i.Text));
            }
            finally
            {
                Database.Run("DELETE FROM Checkin WHERE MemberID = ?", member);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", member);
            }
        }

        [Fact]
        public void NewPlanChecksInUntilTheStationFormRefusesIt()
        {
            Database.ConnectElreRia();
            Database.Run("INSERT INTO MembershipPlan (Name, ClubID) VALUES ('Plantest Gold', 1)");
            string plan = Convert.ToString(Database.Run("SELECT MAX(PlanID) FROM MembershipPlan WHERE Name = 'Plantest Gold'"));
            // Whether station 1 had plan entries before the test decides how the finally block
            // cleans up.
            bool configured = Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM MembershipPlanEntry WHERE StationID = 1")) > 0;
            try
            {
                // A plan with no entry for this station is allowed.
                CSGlobals.SetAllowedWorkstationPlans();
                // _PlansAllowed holds plan IDs separated by commas, so the ID is compared as a
                // string.
                Assert.Contains(plan, CSGlobals._PlansAllowed.Split(','));

                // Check In Settings > Plans Allowed at Each Station: move the plan to Not Allowed.
                frmCheckinSettings settings = new frmCheckinSettings();
                settings.Show();
                // answer runs on every tick for every form, and this flag makes the plan move
                // happen only once.
                bool answered = false;
                WithDialogs(() => Find<Button>(settings, "btnStationPlans").PerformClick(), form =>
                {
                    if (!(form is frmStationMembershipCheckin) || !form.Visible || answered)
                        return;
                    answered = true;
                    // First throws if the new plan is missing from the allowed list, which fails
                    // the test.
                    ListViewItem item = Find<ListView>(form, "lstAllowedPlans").Items.Cast<ListViewItem>().First(i => i.Text == "Plantest Gold");
                    item.Selected = true;
                    Find<Button>(form, "btnNotAllowed").PerformClick();
                    Find<Button>(form, "btnDone").PerformClick();
                });
                settings.Dispose();

                Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT Allowed FROM MembershipPlanEntry WHERE StationID = 1 AND PlanID = ?", plan)));
                // The global list is read again without calling SetAllowedWorkstationPlans, so
                // saving the station form must have refreshed it.
                Assert.DoesNotContain(plan, CSGlobals._PlansAllowed.Split(','));
            }
            finally
            {
                // If the station already had entries, only this plan's entry is removed. Otherwise
                // every station 1 entry goes, leaving the station with none, as before.
                if (configured)
                    Database.Run("DELETE FROM MembershipPlanEntry WHERE PlanID = ?", plan);
                else
                    Database.Run("DELETE FROM MembershipPlanEntry WHERE StationID = 1");
                Database.Run("DELETE FROM MembershipPlan WHERE PlanID = ?", plan);
            }
        }

        [Fact]
        public void AboutShowsTheDatabaseVersion()
        {
            Database.ConnectElreRia();
            // The update must return 0, and it runs before About is opened so the label can match
            // VERSION_ID.
            Assert.Equal(0, new CSUpdateDatabase().UpdateDatabase());

            Assert.Equal("Database version " + CSConstants.VERSION_ID, Find<Label>(new frmAbout(), "labelDBversion").Text);
        }
    }
}
