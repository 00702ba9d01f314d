/*
 * Exercises the club setup and utility screens one test at a time. Each test fills a form's
 * controls, presses its buttons, then reads back the database or the dialog texts. There is no
 * shared fixture: every test connects on its own and removes or restores what it changed in a
 * finally block. Keep copies a table's club rows into a ClubInfoTest table, and Restore puts them
 * back and drops the copy, so the two run as a pair. Click and the local timers answer the dialogs
 * a button opens, and Click returns the messages it saw so they can be compared.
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
    /// The Club Info &amp; Utilities jobs (issue 22): e-mail and backup settings, merchant info, tax
    /// rates, registration, the cash drawer reconciliation and Tools > Daily Update; each through
    /// its form or the class its menu calls, against the suite's database.
    /// </summary>
    public class ClubInfoTests
    {
        /// <summary>
        /// Returns what BillingTests.WithDialogs collects while the button is clicked; the tests
        /// compare it with the message texts they expect.
        /// </summary>
        private static List<string> Click(Control parent, string button)
        {
            return BillingTests.WithDialogs(() => Find<Button>(parent, button).PerformClick());
        }

        /// <summary>Keeps the club's rows of a table aside while a test changes them.</summary>
        private static void Keep(string table, string where)
        {
            // The copy table must not exist yet; if a run stops before Restore, this CREATE TABLE
            // fails until the leftover table is dropped.
            Database.Run("CREATE TABLE ClubInfoTest" + table + " AS SELECT * FROM " + table + " WHERE " + where);
        }

        private static void Restore(string table, string where)
        {
            // Deletes with the same filter Keep used, then reinserts every saved row; SELECT *
            // lines up because the copy was made from this very table.
            Database.Run("DELETE FROM " + table + " WHERE " + where);
            Database.Run("INSERT INTO " + table + " SELECT * FROM ClubInfoTest" + table);
            Database.Run("DROP TABLE ClubInfoTest" + table);
        }

        [Fact]
        public void EmailSettingsAreSavedForTheClub()
        {
            Database.ConnectElreRia();
            Keep("EmailSettings", "ClubID = 1");
            // With the club's row cleared, the only row left afterwards is the one Save writes.
            Database.Run("DELETE FROM EmailSettings WHERE ClubID = 1");
            try
            {
                using (frmSMTPsettings form = new frmSMTPsettings())
                {
                    form.Show();
                    Find<TextBox>(form, "txtServer").Text = "127.0.0.1";
                    Find<TextBox>(form, "txtPort").Text = "2525";
                    Find<TextBox>(form, "txtAccount").Text = "club@example.com";
                    Find<TextBox>(form, "txtPassword").Text = "secret";
                    Find<CheckBox>(form, "chkAuthentication").Checked = true;
                    Click(form, "btnSave");
                    // Save ends the form with OK.
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }

                // The port is matched as text, and SSL as 0 because its box was left unchecked.
                Assert.Equal("127.0.0.1", Database.Run("SELECT SMTPserver FROM EmailSettings WHERE ClubID = 1 AND Port = '2525' AND AccountName = 'club@example.com' AND PWD = 'secret' AND UsingAuthentication = 1 AND UsingSSL = 0"));
            }
            finally
            {
                Restore("EmailSettings", "ClubID = 1");
            }
        }

        [Fact]
        public void EmailThroughOutlookIsStoredInPlaceOfTheServerAndReadBack()
        {
            Database.ConnectElreRia();
            Keep("EmailSettings", "ClubID = 1");
            try
            {
                using (frmSMTPsettings form = new frmSMTPsettings())
                {
                    form.Show();
                    // With Outlook checked, the server column holds the CSConstants.MSOutlook
                    // marker instead of a server name.
                    Find<CheckBox>(form, "chkOutlook").Checked = true;
                    Click(form, "btnSave");
                }

                Assert.Equal(CSConstants.MSOutlook, Database.Run("SELECT SMTPserver FROM EmailSettings WHERE ClubID = 1"));
                // Checked without Show, so the form fills its fields when it is constructed.
                using (frmSMTPsettings again = new frmSMTPsettings())
                {
                    Assert.True(Find<CheckBox>(again, "chkOutlook").Checked);
                    // The marker is not shown as a server name.
                    Assert.Equal("", Find<TextBox>(again, "txtServer").Text);
                }
            }
            finally
            {
                Restore("EmailSettings", "ClubID = 1");
            }
        }

        [Fact]
        public void BackupSettingsAreSavedForTheStation()
        {
            Database.ConnectElreRia();
            Keep("CSBackup", "ClubID = 1 AND StationID = 1");
            // With the station's row cleared, the only row left afterwards is the one Save writes.
            Database.Run("DELETE FROM CSBackup WHERE ClubID = 1 AND StationID = 1");
            try
            {
                using (frmDatabaseBackup form = new frmDatabaseBackup())
                {
                    form.Show();
                    Find<TextBox>(form, "txtDestination0").Text = "/srv/backup";
                    Find<TextBox>(form, "txtDestination1").Text = " ";
                    // Two hours thirty minutes, which the table stores as 230.
                    Find<DateTimePicker>(form, "dtpTime").Value = DateTime.Today.AddHours(2).AddMinutes(30);
                    Find<NumericUpDown>(form, "nudInterval").Value = 12;
                    Click(form, "btnSave");
                }

                // A blank destination is kept as the code's "none".
                Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM CSBackup WHERE ClubID = 1 AND StationID = 1 AND BackupDestinationOne = '/srv/backup' AND BackupDestinationTwo = ? AND TimeToBackup = 230 AND BackupInterval = 12", CSConstants.NONE_STRING)));
            }
            finally
            {
                Restore("CSBackup", "ClubID = 1 AND StationID = 1");
            }
        }

        [Fact]
        public void MerchantInfoSavesTheStationsCardProcessor()
        {
            Database.ConnectElreRia();
            // These statics are put back in finally, since saving the processor may change them
            // for the running application.
            int processor = CSGlobals.Processor, merchant = CSGlobals.Merchant;
            string transFolder = CSGlobals.TransFolder;
            Keep("MerchantInfo", "ClubID = 1 AND Station = 1");
            try
            {
                List<string> said;
                using (frmMerchantInfo form = new frmMerchantInfo())
                {
                    form.Show();
                    Find<CheckBox>(form, "chbxCreditCards").Checked = true;
                    // The processor combo's index is the processor constant itself.
                    Find<ComboBox>(form, "cbxProcessor").SelectedIndex = CSConstants.PROCESSOR_XCHARGE;
                    Find<TextBox>(form, "txtMerchantID").Text = "888000";
                    Find<TextBox>(form, "txtMerchantKey").Text = "MERCHTEST";
                    // The password box carries a folder path here, and it is stored in the PWD
                    // column.
                    Find<TextBox>(form, "txtPassword").Text = "/srv/trans";
                    said = Click(form, "buttonSave");
                }

                // One confirmation and no other dialog.
                Assert.Equal(new[] { "Data has been saved" }, said);
                Assert.Equal("22", Database.Run("SELECT ApplicationID FROM MerchantInfo WHERE ClubID = 1 AND Station = 1 AND EftType = ? AND StoreID = '888000' AND StoreKey = 'MERCHTEST' AND PWD = '/srv/trans'", CSConstants.EFT_TYPE_CREDIT_CARD));
            }
            finally
            {
                Restore("MerchantInfo", "ClubID = 1 AND Station = 1");
                CSGlobals.Processor = processor; CSGlobals.Merchant = merchant; CSGlobals.TransFolder = transFolder;
            }
        }

        [Fact]
        public void MerchantInfoRefusesCashBackInCentsAndCardsOnANachaFile()
        {
            Database.ConnectElreRia();
            // The table's total row count, which must be unchanged after both refusals.
            int rows = Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM MerchantInfo"));
            using (frmMerchantInfo form = new frmMerchantInfo())
            {
                form.Show();
                Find<CheckBox>(form, "chbxCreditCards").Checked = true;
                Find<ComboBox>(form, "cbxProcessor").SelectedIndex = CSConstants.PROCESSOR_NACHA_FILE;
                Find<TextBox>(form, "txtCashBack").Text = "2.50";
                // Each press shows one message: first cash back with cents is refused, then the
                // next press stops at the NACHA rule.
                Assert.Equal(new[] { "Please enter only whole numbers for cash back" }, Click(form, "buttonSave"));
                Assert.Equal(new[] { "When selecting the NACHA file, no other forms of EFT are permitted" }, Click(form, "buttonSave"));
            }

            Assert.Equal(rows, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM MerchantInfo")));
        }

        private static ListViewItem Listed(frmAddEditTaxRate form, string description)
        {
            // Null when no row has this description; SingleOrDefault throws if more than one does.
            return Find<ListView>(form, "listViewTaxRates").Items.Cast<ListViewItem>().SingleOrDefault(i => i.Text == description);
        }

        [Fact]
        public void TaxRateIsStoredInThousandthsOfAPercentAndEdited()
        {
            Database.ConnectElreRia();
            try
            {
                using (frmAddEditTaxRate form = new frmAddEditTaxRate())
                {
                    form.Show();
                    Click(form, "buttonAddNew");
                    Find<TextBox>(form, "txtDescription").Text = "Clubtest tax";
                    Find<TextBox>(form, "txtTaxRate").Text = "8.25";
                    Click(form, "buttonSave");
                    // 8.25 percent is kept in thousandths of a percent: 8.25 × 1000 = 8250.
                    Assert.Equal(8250, Convert.ToInt32(Database.Run("SELECT TaxRate FROM TaxRates WHERE Description = 'Clubtest tax'")));
                    // Listed back with three decimals and a spaced % sign.
                    Assert.Equal("8.250 %", Listed(form, "Clubtest tax").SubItems[1].Text);

                    // Editing picks the listed rate, shown with its % sign, and stores the new one.
                    Listed(form, "Clubtest tax").Selected = true;
                    Click(form, "buttonEdit");
                    // A % typed with the number is accepted: 7% becomes 7000.
                    Find<TextBox>(form, "txtTaxRate").Text = "7%";
                    Click(form, "buttonSave");
                }

                Assert.Equal(7000, Convert.ToInt32(Database.Run("SELECT TaxRate FROM TaxRates WHERE Description = 'Clubtest tax'")));
            }
            finally
            {
                // Removed by description whether or not the asserts passed.
                Database.Run("DELETE FROM TaxRates WHERE Description = 'Clubtest tax'");
            }
        }

        [Fact]
        public void TaxRateNeedsARateAndADescription()
        {
            Database.ConnectElreRia();
            // The count beforehand, compared at the end to show that neither refusal added a row.
            int rates = Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM TaxRates"));
            using (frmAddEditTaxRate form = new frmAddEditTaxRate())
            {
                form.Show();
                Click(form, "buttonAddNew");
                Find<TextBox>(form, "txtDescription").Text = "Clubtest tax";
                Assert.Equal(new[] { "You must enter a tax rate" }, Click(form, "buttonSave"));
                Find<TextBox>(form, "txtDescription").Text = "";
                Find<TextBox>(form, "txtTaxRate").Text = "5";
                Assert.Equal(new[] { "You must enter a description for this tax" }, Click(form, "buttonSave"));
            }

            Assert.Equal(rates, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM TaxRates")));
        }

        [Fact]
        public void RegistrationRefusesAMadeUpKey()
        {
            Database.ConnectElreRia();
            // The stored key is read first, so the end can show that a refused key leaves it
            // untouched.
            string key = Convert.ToString(Database.Run("SELECT RegistrationID FROM Settings WHERE ClubID = 1 AND StationID = 1"));
            using (frmRegister form = new frmRegister())
            {
                form.Show();
                Find<TextBox>(form, "txtKey").Text = "ABCD-EFGH-IJKL-MNOP-QRST";
                Assert.Equal(new[] { "This registration key is not valid for this club" }, Click(form, "btnRegister"));
            }

            // A refused key leaves the application flagged unregistered and in demo mode.
            Assert.False(CSGlobals.isRegistered);
            Assert.True(CSGlobals.isDemo);
            Assert.Equal(key, Database.Run("SELECT RegistrationID FROM Settings WHERE ClubID = 1 AND StationID = 1"));
        }

        /// <summary>A member with card "9" and its ID, filed as Add Member files a main member: their own responsible member.</summary>
        private static int AddMainMember(string first)
        {
            // Connects itself, because tests call it before any other database step.
            Database.ConnectElreRia();
            int member = Database.AddMember(first, "Clubtest", false);
            // The card is 9 followed by the member ID, which keeps these test members' cards
            // distinct so ChooseMember can search by them.
            Database.Run("UPDATE Members SET CardNumber = ? WHERE MemberID = ?", "9" + member, member);
            Database.Run("INSERT INTO MemberDetails (MemberID, ResponsibleMemberID) VALUES (?, ?)", member, member);
            return member;
        }

        /// <summary>Chooses the member with the card given through the form's Search button and its search dialog.</summary>
        private static void ChooseMember(frmAddEditCheckins form, string card)
        {
            // Ticks while the search dialog's modal loop runs, and fills the dialog from there.
            Timer search = new Timer { Interval = 200 };
            search.Tick += delegate
            {
                foreach (frmSearchDialog dialog in Application.OpenForms.OfType<frmSearchDialog>().Where(f => f.Visible).ToArray())
                {
                    Find<TextBox>(dialog, "txtCardNumber").Text = card;
                    Find<Button>(dialog, "btnSearch").PerformClick();
                    // Index 0 takes the first search result.
                    Find<ListBox>(dialog, "lstMembers").SelectedIndex = 0;
                    Find<Button>(dialog, "btnSelect").PerformClick();
                }
            };
            search.Start();
            // The click shows the search dialog; the timer is stopped once the click returns.
            Find<Button>(form, "btnSearch").PerformClick();
            search.Stop();
        }

        [Fact]
        public void AddCheckinForAMemberOrSubMemberWithoutAnUncancelledMembershipSaysSo()
        {
            int member = AddMainMember("Nomem");
            // The member's only membership is cancelled.
            Database.Run("INSERT INTO Memberships (MemberID, DateCancelled, Cancelled) VALUES (?, 20240101, 1)", member);
            int subMember = AddMainMember("Nomemsub");
            // The sub-member has no membership of its own and answers to the first member.
            Database.Run("UPDATE MemberDetails SET ResponsibleMemberID = ? WHERE MemberID = ?", member, subMember);
            try
            {
                using (frmAddEditCheckins form = new frmAddEditCheckins())
                {
                    form.Show();
                    foreach (int chosen in new[] { member, subMember })
                    {
                        ChooseMember(form, "9" + chosen);
                        // The member and the sub-member each get the same refusal.
                        Assert.Equal(new[] { "There were no memberships found for this member, cancelling action" }, Click(form, "btnAddCheckin"));
                    }
                    // The refusal leaves the form open.
                    Assert.True(form.Visible);
                }
                // No visit is written for either of them.
                Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM Checkin WHERE MemberID IN (?, ?)", member, subMember)));
            }
            finally
            {
                // Child rows are deleted before the Members rows they refer to.
                Database.Run("DELETE FROM Checkin WHERE MemberID IN (?, ?)", member, subMember);
                Database.Run("DELETE FROM Memberships WHERE MemberID = ?", member);
                Database.Run("DELETE FROM MemberDetails WHERE MemberID IN (?, ?)", member, subMember);
                Database.Run("DELETE FROM Members WHERE MemberID IN (?, ?)", member, subMember);
            }
        }

        [Fact]
        public void DeleteCheckinPressedAgainWithNothingSelectedDeletesNothing()
        {
            int member = AddMainMember("Twovisits");
            // Two finished visits on different days.
            Database.Run("INSERT INTO Checkin (MemberID, ClubID, DateIn, TimeIn, DateOut, TimeOut) VALUES (?, 1, 20240102, 90000, 20240102, 100000), (?, 1, 20240101, 90000, 20240101, 100000)", member, member);
            try
            {
                using (frmAddEditCheckins form = new frmAddEditCheckins())
                {
                    form.Show();
                    ChooseMember(form, "9" + member);
                    // The first listed item is the visit with the later DateIn, as the row left at
                    // the end shows.
                    Find<ListView>(form, "lstCheckinData").Items[0].Selected = true;
                    // The first press deletes with no message.
                    Assert.Empty(Click(form, "btnDeleteCheckin"));

                    // After the delete nothing stays selected, so a second press is refused and
                    // the other visit survives.
                    Assert.Equal(new[] { "You must select a checkin from the list" }, Click(form, "btnDeleteCheckin"));
                }
                Assert.Equal(20240101, Convert.ToInt32(Database.Run("SELECT DateIn FROM Checkin WHERE MemberID = ?", member)));
            }
            finally
            {
                Database.Run("DELETE FROM Checkin WHERE MemberID = ?", member);
                Database.Run("DELETE FROM MemberDetails WHERE MemberID = ?", member);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", member);
            }
        }

        [Fact]
        public void AddCheckinInAMultiClubSetupFilesItForTheOtherClubs()
        {
            int member = AddMainMember("Multiclub");
            // A membership row with only its member set, which is enough for the add to go ahead.
            Database.Run("INSERT INTO Memberships (MemberID) VALUES (?)", member);
            // A static flag, switched back off in finally.
            CSGlobals.IsMultiClub = true;
            try
            {
                using (frmAddEditCheckins form = new frmAddEditCheckins())
                {
                    form.Show();
                    ChooseMember(form, "9" + member);
                    Click(form, "btnAddCheckin");
                }
                int checkin = Convert.ToInt32(Database.Run("SELECT CheckinID FROM Checkin WHERE MemberID = ?", member));
                // The added visit gets a MultiClubCheckin row with status P and description
                // PENDING, read as one string through CONCAT.
                Assert.Equal("P PENDING", Database.Run("SELECT CONCAT(CurrentStatus, ' ', Description) FROM MultiClubCheckin WHERE CheckinID = ?", checkin));
            }
            finally
            {
                CSGlobals.IsMultiClub = false;
                // MultiClubCheckin rows are found through Checkin, so they are deleted before the
                // Checkin rows.
                Database.Run("DELETE FROM MultiClubCheckin WHERE CheckinID IN (SELECT CheckinID FROM Checkin WHERE MemberID = ?)", member);
                Database.Run("DELETE FROM Checkin WHERE MemberID = ?", member);
                Database.Run("DELETE FROM Memberships WHERE MemberID = ?", member);
                Database.Run("DELETE FROM MemberDetails WHERE MemberID = ?", member);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", member);
            }
        }

        /// <summary>Runs the reconciliation for the date, choosing it in the report's dialog.</summary>
        private static rptCashDrawerReconciliation Reconcile(DateTime date, out bool found)
        {
            rptCashDrawerReconciliation report = new rptCashDrawerReconciliation();
            // Answers the date dialog from inside RunReport's modal loop: it sets the date and
            // presses OK.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                foreach (GetCashDrawerReconciliation dialog in Application.OpenForms.OfType<GetCashDrawerReconciliation>().Where(f => f.Visible).ToArray())
                {
                    Find<DateTimePicker>(dialog, "dtpDate").Value = date;
                    Find<Button>(dialog, "btnOK").PerformClick();
                }
            };
            answer.Start();
            // found is whatever RunReport returns; the report itself is returned for its text or
            // its error.
            try { found = report.RunReport(); }
            finally
            {
                answer.Stop();
                // Any date dialog still open is closed so it cannot carry into the next test.
                foreach (Form dialog in Application.OpenForms.OfType<GetCashDrawerReconciliation>().ToArray())
                    dialog.Close();
            }
            return report;
        }

        [Fact]
        public void CashDrawerReconciliationTotalsTheDaysPayments()
        {
            Database.ConnectElreRia();
            // Cash 50.00, a cash refund of 10.00, a check of 20.00 and a card payment of 30.00.
            int[][] payments = { new[] { 990101, 1, 5000 }, new[] { 990102, 1, -1000 }, new[] { 990103, 2, 2000 }, new[] { 990104, 3, 3000 } };
            foreach (int[] p in payments)
            {
                // Each payment needs its TransactionsDetails row, dated on the day reconciled
                // below.
                Database.Run("INSERT INTO TransactionsDetails (TransactionID, DateOfTransaction, TimeOfTransaction, WorkStationID, SalesPersonID) VALUES (?, 20010203, 101500, 1, 1)", p[0]);
                Database.Run("INSERT INTO TransactionPayments (TransactionID, PaymentMethodID, PaymentAmount) VALUES (?, ?, ?)", p[0], p[1], p[2]);
            }
            try
            {
                bool found;
                string report = Reconcile(new DateTime(2001, 2, 3), out found).Report.ToString();

                Assert.True(found);
                // A report line is a tab, then the label padded to 20, then the amount padded to
                // 13.
                Func<string, string, string> line = (label, amount) => "\t" + label.PadRight(20) + amount.PadLeft(13);
                // The two cash lines must be adjacent, with refunds straight after payments.
                Assert.Contains(line("Cash Payments", "$50.00") + line("Cash Refunds", "$10.00"), report);
                Assert.Contains(line("Checks", "$20.00"), report);
                Assert.Contains(line("Credit Cards", "$30.00"), report);
                // Intake is 50 + 20 + 30 = 100; the refund is a payout of 10, leaving 90 net.
                Assert.Contains(line("Total Intake", "$100.00"), report);
                Assert.Contains(line("Total Payouts", "$10.00"), report);
                Assert.Contains(line("Net Intake", "$90.00"), report);
                // Cash and checks less the refund: 50 + 20 - 10 = 60; this longer label is padded
                // to 33 first.
                Assert.Contains(line("Total Cash And Checks".PadRight(33), "$60.00"), report);
            }
            finally
            {
                // Payments are deleted before their details.
                Database.Run("DELETE FROM TransactionPayments WHERE TransactionID BETWEEN 990101 AND 990104");
                Database.Run("DELETE FROM TransactionsDetails WHERE TransactionID BETWEEN 990101 AND 990104");
            }
        }

        [Fact]
        public void CashDrawerReconciliationOfADayWithoutSalesSaysSo()
        {
            Database.ConnectElreRia();
            bool found;
            // A day with no transactions inserted.
            rptCashDrawerReconciliation report = Reconcile(new DateTime(2001, 2, 4), out found);

            Assert.False(found);
            Assert.Equal("NOTHING FOUND FOR THOSE SETTINGS", report.ErrorMessage);
        }

        [Fact]
        public void DailyUpdateStampsTheClubsMaintenanceAndExpiresOldGuestPasses()
        {
            Database.ConnectElreRia();
            Keep("Maintenance", "ClubID = 1");
            // A member under the test's last name, holding guest passes already past their
            // expiration.
            int member = Database.AddMember("Gus", "Clubtest", false);
            // Three of five units left, none expired yet.
            Database.Run("INSERT INTO GuestPasses (MemberID, OrigQtyUnits, UnitsRemaining, UnitsExpired, ExpirationDate) VALUES (?, 5, 3, 0, 20010203)", member);
            try
            {
                using (SplashScreen splash = new SplashScreen())
                    new CSMaintenance().RunMaintenance(CSConstants.MAINTENANCE_ALL, splash);

                int today = CSUtilities.GetDate(DateTime.Now);
                // Both maintenance stamps are set to today's date.
                Assert.Equal(today, Convert.ToInt32(Database.Run("SELECT LastUpdateUpdate FROM Maintenance WHERE ClubID = 1")));
                Assert.Equal(today, Convert.ToInt32(Database.Run("SELECT CheckinStatusUpdate FROM Maintenance WHERE ClubID = 1")));
                // The three units left move to UnitsExpired, and UnitsRemaining drops to 0.
                Assert.Equal(3, Convert.ToInt32(Database.Run("SELECT UnitsExpired FROM GuestPasses WHERE MemberID = ? AND UnitsRemaining = 0", member)));
            }
            finally
            {
                Restore("Maintenance", "ClubID = 1");
                // Also clears BatchProcessingActions rows described as Invoices Created.
                Database.Run("DELETE FROM BatchProcessingActions WHERE Description = 'Invoices Created'");
                Database.Run("DELETE FROM GuestPasses WHERE MemberID = ?", member);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", member);
            }
        }

        [Fact]
        public void LockerNumberEditFollowsTheLockerChosenBeforeSave()
        {
            Database.ConnectElreRia();
            Database.Run("INSERT INTO LockerType (Description) VALUES ('Clubtest lockers')");
            int type = Convert.ToInt32(Database.Run("SELECT LockerTypeID FROM LockerType WHERE Description = 'Clubtest lockers'"));
            Database.Run("INSERT INTO LockerNumber (LockerNumber, LockerTypeID, Available) VALUES ('C1', ?, 1), ('C2', ?, 1)", type, type);
            try
            {
                // Static, so it is set before the form is built and reset to 0 in finally.
                frmAddLockerNumbers.LockerTypeID = type;
                using (frmAddLockerNumbers form = new frmAddLockerNumbers())
                {
                    form.Show();
                    ListBox lockers = Find<ListBox>(form, "listBoxLockerNumbers");
                    lockers.SelectedIndex = lockers.FindStringExact("C1");
                    Click(form, "buttonEdit");
                    // C1 is being edited to C1a.
                    Find<TextBox>(form, "txtLockerNumber").Text = "C1a";
                    // Another locker is chosen before Save: its own number is the one edited.
                    lockers.SelectedIndex = lockers.FindStringExact("C2");
                    // The box now holds C2, so appending b gives C2b, and C1 keeps its number.
                    Find<TextBox>(form, "txtLockerNumber").Text += "b";
                    Click(form, "buttonSave");
                }

                // C1 is unchanged and C2 is renamed, so two rows match in all.
                Assert.Equal(2, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM LockerNumber WHERE LockerTypeID = ? AND LockerNumber IN ('C1', 'C2b')", type)));
            }
            finally
            {
                frmAddLockerNumbers.LockerTypeID = 0;
                Database.Run("DELETE FROM LockerNumber WHERE LockerTypeID = ?", type);
                Database.Run("DELETE FROM LockerType WHERE LockerTypeID = ?", type);
            }
        }

        [Fact]
        public void MessageShownIsTheOneSavedAfterAnotherIsClicked()
        {
            Database.ConnectElreRia();
            // A MemberID used only for these Messages rows; no Members row is added.
            const int member = 97361;
            Database.Run("INSERT INTO Messages (MemberID, Message, DateEntered, TimeEntered) VALUES (?, 'First note', 20260101, 1), (?, 'Second note', 20260102, 1)", member, member);
            try
            {
                using (frmAddMessage form = new frmAddMessage(member))
                {
                    form.Show();
                    ListView messages = Find<ListView>(form, "lstMessages");
                    messages.Items.Cast<ListViewItem>().First(i => i.SubItems[2].Text == "First note").Selected = true;
                    Click(form, "btnViewMessage");
                    // The first note is changed in the text box, then the second note is selected
                    // before Save.
                    Find<TextBox>(form, "txtMessage").Text = "First note, read";
                    messages.Items.Cast<ListViewItem>().First(i => i.SubItems[2].Text == "Second note").Selected = true;
                    Click(form, "cmdSave");
                }

                // Save keeps the edited first note and leaves the second as it was.
                Assert.Equal(2, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM Messages WHERE MemberID = ? AND Message IN ('First note, read', 'Second note')", member)));
            }
            finally
            {
                Database.Run("DELETE FROM Messages WHERE MemberID = ?", member);
                // The member's CheckinResults rows are cleared as well.
                Database.Run("DELETE FROM CheckinResults WHERE MemberID = ?", member);
            }
        }
    }
}
