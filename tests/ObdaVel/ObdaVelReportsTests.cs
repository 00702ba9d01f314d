/*
 * Runs ObdaVel report forms end to end against seeded rows. Most tests insert rows under a day or
 * key used by no other test, start the Answer timer, create a frmMain and the report, then read
 * totals and list rows back from the controls. The timer answers each modal dialog a report opens:
 * it fills the date filter, continues the plan and department filters, picks the last club,
 * supplies or cancels the save file, and records each message box text for the test to assert on.
 * It is started before the report is built, because several tests read results as soon as the
 * constructor returns. Each finally block stops the timer and deletes the seeded rows by the keys
 * they were inserted with.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObdaVel;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>
    /// ObdaVel's check-in, total sales and payments received reports against rows made for each
    /// test on a day of their own, and the CSV export of the date range reports.
    /// </summary>
    public class ObdaVelReportsTests
    {
        /// <summary>
        /// Reads a control's formatted text back as an int through RemoveFormatting, in the same
        /// hundredths the rows were inserted with: a row showing "$29.99" for a 2999 payment gives
        /// 2999.
        /// </summary>
        private static int Money(Control parent, string name)
        {
            return CSUtilities.RemoveFormatting(Find(parent, name).Text);
        }

        /// <summary>
        /// The first column is SubItems[0], so the array holds the whole row in column order and
        /// can be compared with one expected array.
        /// </summary>
        private static string[] Cells(ListViewItem item)
        {
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        /// <summary>
        /// Answers the dialogs a report opens: the filters get the day given (all members, all
        /// plans, all departments), the club chooser its last club, a file dialog the file to save
        /// (or Cancel when none is given), and message boxes are read and answered No.
        /// </summary>
        private static Timer Answer(DateTime day, List<string> messages, string saveAs)
        {
            // Dialogs already filled and clicked. The timer fires every 200 ms, and a dialog still
            // open on the next tick must not be filled and clicked a second time. Message boxes
            // are checked before this list, so each one is recorded and answered on the tick it is
            // found.
            List<Form> seen = new List<Form>();
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                // ToArray takes a snapshot, because answering a dialog can close it and change
                // Application.OpenForms during the loop. Only modal forms are answered, so a
                // report that was merely shown is left alone.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    // A form is treated as a message box when it has a private msgbox_text field.
                    // Its text is appended to messages in the order shown, so tests can assert the
                    // exact prompts, or that none appeared.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                        // Setting DialogResult closes a modal form. Answering No declines every
                        // yes/no prompt, such as the offer to open an exported file.
                        form.DialogResult = DialogResult.No;
                        continue;
                    }
                    // Skips a dialog answered on an earlier tick that has not closed yet.
                    if (seen.Contains(form))
                        continue;
                    seen.Add(form);
                    // The date filter spans one calendar day: for day 2003-02-11 the start is
                    // 00:00 and the end 23:00 the same day.
                    if (form is frmChooseMemberAndDate)
                    {
                        ((DateTimePicker)Find(form, "dtpStartDate")).Value = day;
                        ((DateTimePicker)Find(form, "dtpEndDate")).Value = day.AddHours(23);
                        Click(form, "btnContinue");
                    }
                    else if (form is frmChooseMembershipPlan || form is frmChooseDepartment)
                        Click(form, "btnContinue");
                    else if (form is ElreRia.ChooseClub)
                    {
                        // Picks the last club in the list. In the multi-club test the lists are
                        // then expected to hold only Bob, the member placed in club 2.
                        ComboBox clubs = Find<ComboBox>(form, "cbxClubNames");
                        clubs.SelectedIndex = clubs.Items.Count - 1;
                        Click(form, "btnContinue");
                    }
                    else if (saveAs == null)
                        form.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
                    else
                    {
                        // Any other modal form is taken for a file dialog. With no saveAs, its
                        // Cancel button is clicked. Otherwise the path goes into its editable
                        // (DropDown-style) combo box and Save is clicked.
                        form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = saveAs;
                        form.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    }
                }
            };
            // The timer is returned already running, so callers must Stop it in finally. The
            // cancel-export test stops one timer before starting the next, so that two timers
            // never answer the same dialog.
            answer.Start();
            return answer;
        }

        /// <summary>
        /// The new plan's ID is read back as the highest PlanID with that name, so a row of the
        /// same name left behind by an earlier run does not get picked. Plan names start with the
        /// test's last name so that DeleteMembers removes them too.
        /// </summary>
        private static int AddPlan(string name)
        {
            Database.Run("INSERT INTO MembershipPlan (Name, ClubID) VALUES (?, 1)", name);
            return Convert.ToInt32(Database.Run("SELECT MAX(PlanID) FROM MembershipPlan WHERE Name = ?", name));
        }

        /// <summary>
        /// Memberships are found through the members' last name, so they must be deleted while the
        /// Members rows still exist. Plans go by name prefix: "Checkintest%" matches "Checkintest
        /// Gold".
        /// </summary>
        private static void DeleteMembers(string lastName)
        {
            Database.Run("DELETE FROM Memberships WHERE MemberID IN (SELECT MemberID FROM Members WHERE LastName = ?)", lastName);
            Database.Run("DELETE FROM Members WHERE LastName = ?", lastName);
            Database.Run("DELETE FROM MembershipPlan WHERE Name LIKE ?", lastName + "%");
        }

        [Fact]
        public void CheckinReportListsTheMembersAndGuestsWhoCameInThatDay()
        {
            // Later tests use the returned folder as the place to write their export files.
            Database.EnterProgramFolder();
            int member = Database.AddMember("Cora", "Checkintest", false);
            int guest = Database.AddMember("Gil", "Checkintest", false);
            int plan = AddPlan("Checkintest Gold");
            // The date is stored as 20030211 and the times as 93000 and 104500. The report is
            // expected to show them as "2/11/2003", "9:30:00 AM" and "10:45:00 AM".
            Database.Run("INSERT INTO Checkin (MemberID, PlanID, ClubID, DateIn, TimeIn, TimeOut) VALUES (?, ?, 1, 20030211, 93000, 104500)", member, plan);
            // The second member is used as the prospect, checked in as a guest of the first under
            // the same plan. It is expected as the second row with an aqua background, and only
            // its name and plan are compared.
            Database.Run("INSERT INTO GuestCheckin (ProspectID, MemberID, MembershipID, ClubID, DateIn, TimeIn) VALUES (?, ?, ?, 1, 20030211, 94000)", guest, member, plan);
            List<string> messages = new List<string>();
            Timer answer = Answer(new DateTime(2003, 2, 11), messages, null);
            try
            {
                // There is no Show or Click here. The filter dialogs are answered while the
                // constructor runs, and the rows are read right after it returns.
                using (new frmMain())
                using (frmCheckin report = new frmCheckin())
                {
                    ListViewItem[] rows = ((ListView)Find(report, "lstToday")).Items.Cast<ListViewItem>().ToArray();
                    Assert.Equal(2, rows.Length);
                    Assert.Equal(new[] { "Checkintest, Cora", "Checkintest Gold", "2/11/2003", "9:30:00 AM", "10:45:00 AM" }, Cells(rows[0]));
                    Assert.Equal(new[] { "Checkintest, Gil", "Checkintest Gold" }, Cells(rows[1]).Take(2));
                    Assert.Equal(System.Drawing.Color.Aqua, rows[1].BackColor);
                    // The count covers members and guests together: one of each gives "2".
                    Assert.Equal("2", Find(report, "txtTodaysCheckins").Text);
                    // The plan filter was continued without a choice, which the report shows as
                    // "ALL PLANS".
                    Assert.Equal("ALL PLANS", Find(report, "txtMembershipPlan").Text);
                    Assert.Empty(messages);
                }
            }
            finally
            {
                answer.Stop();
                // Deleting by date is safe here, because no other test writes check-ins on
                // 2003-02-11.
                Database.Run("DELETE FROM Checkin WHERE DateIn = 20030211");
                Database.Run("DELETE FROM GuestCheckin WHERE DateIn = 20030211");
                DeleteMembers("Checkintest");
            }
        }

        [Fact]
        public void TotalSalesTotalsTheItemsSoldTheirTaxAndTheCashTaken()
        {
            Database.EnterProgramFolder();
            Database.Run("INSERT INTO InventoryItems (Description, SKU, ClubID, Price) VALUES ('Salestest Towel', 'SALESTEST1', 1, 1500)");
            // The item is found again by its SKU so that its ItemID can be linked from the ledger
            // rows.
            int item = Convert.ToInt32(Database.Run("SELECT MAX(ItemID) FROM InventoryItems WHERE SKU = 'SALESTEST1'"));
            // An item sold (sales type 4) and its tax (14), both linked to the item (table 5), paid in cash (method 1).
            Database.Run("INSERT INTO GeneralLedger (TransactionID, SalesTypeID, TableToLinkTo, LinkedTableID, TotalAmount, DateSold, ClubID, StationID) VALUES (990001, 4, 5, ?, 1500, 20020312, 1, 1), (990001, 14, 5, ?, 105, 20020312, 1, 1)", item, item);
            Database.Run("INSERT INTO TransactionPayments (TransactionID, PaymentAmount, PaymentMethodID) VALUES (990001, 1605, 1)");
            List<string> messages = new List<string>();
            Timer answer = Answer(new DateTime(2002, 3, 12), messages, null);
            try
            {
                using (new frmMain())
                using (frmTotalSales report = new frmTotalSales())
                {
                    // The line is looked up by the item's description. The sale's 1500 goes to the
                    // item and inventory totals, and the 105 tax row goes to sales tax, not to the
                    // item.
                    ListViewItem row = ((ListView)Find(report, "lstSales")).Items.Cast<ListViewItem>().Single(i => i.Text == "Salestest Towel");
                    Assert.Equal(1500, CSUtilities.RemoveFormatting(row.SubItems[1].Text));
                    Assert.Equal(1500, Money(report, "txtTotalInventory"));
                    Assert.Equal(1500, Money(report, "txtTotalSales"));
                    Assert.Equal(105, Money(report, "txtSalesTax"));
                    // Net sales is the sale plus its tax: 1500 + 105 = 1605. This equals the
                    // single cash payment asserted next.
                    Assert.Equal(1605, Money(report, "txtNetSales"));
                    Assert.Equal(1605, Money(report, "txtCashPayments"));
                    Assert.Empty(messages);
                }
            }
            finally
            {
                answer.Stop();
                Database.Run("DELETE FROM GeneralLedger WHERE TransactionID = 990001");
                Database.Run("DELETE FROM TransactionPayments WHERE TransactionID = 990001");
                Database.Run("DELETE FROM InventoryItems WHERE SKU = 'SALESTEST1'");
            }
        }

        [Fact]
        public void TotalSalesTakesARefundOffTheItemAndLeavesAVoidedSaleOut()
        {
            Database.EnterProgramFolder();
            // A sale of 15.00, a refund of 5.00 stored as a positive amount (type 8) and a voided sale (17).
            Database.Run("INSERT INTO GeneralLedger (TransactionID, SalesTypeID, TableToLinkTo, LinkedTableID, TotalAmount, DateSold, ClubID) VALUES (990002, 4, 5, 0, 1500, 20020313, 1), (990003, 8, 5, 0, 500, 20020313, 1), (990004, 17, 5, 0, 900, 20020313, 1)");
            List<string> messages = new List<string>();
            Timer answer = Answer(new DateTime(2002, 3, 13), messages, null);
            try
            {
                using (new frmMain())
                using (frmTotalSales report = new frmTotalSales())
                {
                    // Ledger rows linked to item 0 are grouped under "Inventory Item". The
                    // expected 1000 is 1500 − 500: the refund's positive amount is subtracted and
                    // the voided 900 adds nothing (with the voided sale counted, the line would
                    // show 1500 + 900 − 500 = 1900).
                    ListViewItem row = ((ListView)Find(report, "lstSales")).Items.Cast<ListViewItem>().Single(i => i.Text == "Inventory Item");
                    Assert.Equal(1000, CSUtilities.RemoveFormatting(row.SubItems[1].Text));
                    Assert.Equal(1000, Money(report, "txtTotalSales"));
                }
            }
            finally
            {
                answer.Stop();
                Database.Run("DELETE FROM GeneralLedger WHERE TransactionID BETWEEN 990002 AND 990004");
            }
        }

        [Fact]
        public void TotalSalesCountsTheInitiationFeeOfAMembershipSaleOnItsOwnLine()
        {
            Database.EnterProgramFolder();
            int plan = AddPlan("Initiationtest Gold");
            // ElreRia posts a membership sale's first payment (sales type 1) and its initiation fee (2), both linked to the plan (table 3).
            Database.Run("INSERT INTO GeneralLedger (TransactionID, SalesTypeID, TableToLinkTo, LinkedTableID, TotalAmount, DateSold, ClubID) VALUES (990005, 1, 3, ?, 5000, 20020314, 1), (990005, 2, 3, ?, 2500, 20020314, 1)", plan, plan);
            List<string> messages = new List<string>();
            Timer answer = Answer(new DateTime(2002, 3, 14), messages, null);
            try
            {
                using (new frmMain())
                using (frmTotalSales report = new frmTotalSales())
                {
                    // The initiation fee stays on its own line: 2500 as the fee and 5000 as the
                    // membership sale, and both count in total sales, 5000 + 2500 = 7500.
                    Assert.Equal(2500, Money(report, "txtTotalInitiationFees"));
                    Assert.Equal(5000, Money(report, "txtTotalMembershipSales"));
                    Assert.Equal(7500, Money(report, "txtTotalSales"));
                }
            }
            finally
            {
                answer.Stop();
                Database.Run("DELETE FROM GeneralLedger WHERE TransactionID = 990005");
                DeleteMembers("Initiationtest");
            }
        }

        [Fact]
        public void CheckinExportCancelledLeavesTheEarlierFileAsItWas()
        {
            string work = Database.EnterProgramFolder();
            string file = Path.Combine(work, "checkins.csv");
            AddPlan("Canceltest Gold");
            List<string> messages = new List<string>();
            Timer answer = Answer(new DateTime(1991, 1, 4), messages, file);
            try
            {
                using (new frmMain())
                using (frmCheckin report = new frmCheckin())
                {
                    // This report is shown and driven by its Export button, unlike the tests that
                    // read results right after construction.
                    report.Show();
                    Click(report, "btnExport");
                    // The first export gets a file name, so the file is written starting with the
                    // header "Members Name,".
                    Assert.StartsWith("Members Name,", File.ReadAllText(file));
                    // Overwrites the export with a marker, so a second write would be visible.
                    File.WriteAllText(file, "kept");
                    answer.Stop();
                    // Replaces the timer with one that has no file name, so the next save dialog
                    // is cancelled.
                    answer = Answer(new DateTime(1991, 1, 4), messages, null);
                    Click(report, "btnExport");
                    // After a cancelled save, the earlier file still holds only the marker.
                    Assert.Equal("kept", File.ReadAllText(file));
                }
            }
            finally
            {
                answer.Stop();
                DeleteMembers("Canceltest");
            }
        }

        [Fact]
        public void InventorySalesCountsEachPaymentOnceUnderItsMethod()
        {
            Database.EnterProgramFolder();
            int member = Database.AddMember("Ivy", "Inventorytest", false);
            int[] items = new int[2];
            for (int i = 0; i < 2; i++)
            {
                // The two items share a SKU but sit in departments 9901 and 9902. MAX(ItemID)
                // right after each insert picks the row just added.
                Database.Run("INSERT INTO InventoryItems (Description, SKU, ClubID, DepartmentID) VALUES ('Inventorytest Item', 'INVSALESTEST', 1, ?)", 9901 + i);
                items[i] = Convert.ToInt32(Database.Run("SELECT MAX(ItemID) FROM InventoryItems WHERE SKU = 'INVSALESTEST'"));
            }
            // Sale 990011 holds an item of each department, sale 990012 one of the first, so the rows of 990011 lie apart.
            Database.Run("INSERT INTO GeneralLedger (TransactionID, MemberID, SalesTypeID, TableToLinkTo, LinkedTableID, TotalAmount, DateSold, ClubID) VALUES (990011, ?, 4, 5, ?, 1000, 20020416, 1), (990011, ?, 4, 5, ?, 2000, 20020416, 1), (990012, ?, 4, 5, ?, 500, 20020416, 1)", member, items[0], member, items[1], member, items[0]);
            // 990011 is paid in cash (method 1) and with a coupon (6); 990012 takes a sales discount (11).
            Database.Run("INSERT INTO TransactionPayments (TransactionID, PaymentAmount, PaymentMethodID) VALUES (990011, 2600, 1), (990011, 400, 6), (990012, 300, 11)");
            List<string> messages = new List<string>();
            Timer answer = Answer(new DateTime(2002, 4, 16), messages, null);
            try
            {
                using (new frmMain())
                using (frmInventorySales report = new frmInventorySales())
                {
                    // Payments belong to a transaction, while 990011 spans two ledger rows in
                    // different departments. Cash must read 2600, not 5200 as it would if the
                    // payment were added once per ledger row. Coupons read 400 and discounts 300
                    // in the same way.
                    Assert.Equal(2600, Money(report, "txtTotalCash"));
                    Assert.Equal(400, Money(report, "txtTotalCoupons"));
                    Assert.Equal(300, Money(report, "txtTotalDiscounts"));
                }
            }
            finally
            {
                answer.Stop();
                Database.Run("DELETE FROM TransactionPayments WHERE TransactionID IN (990011, 990012)");
                Database.Run("DELETE FROM GeneralLedger WHERE TransactionID IN (990011, 990012)");
                Database.Run("DELETE FROM InventoryItems WHERE SKU = 'INVSALESTEST'");
                DeleteMembers("Inventorytest");
            }
        }

        [Fact]
        public void AllTransactionsRerunWithoutSalesClearsTheTotals()
        {
            Database.EnterProgramFolder();
            // An account payment (sales type 9) of 15.00.
            Database.Run("INSERT INTO GeneralLedger (TransactionID, SalesTypeID, TotalAmount, DateSold, ClubID) VALUES (990013, 9, 1500, 20020417, 1)");
            List<string> messages = new List<string>();
            Timer answer = Answer(new DateTime(2002, 4, 17), messages, null);
            try
            {
                using (new frmMain())
                using (frmAllTransactions report = new frmAllTransactions())
                {
                    report.Show();
                    // The first run, done as the report is created and shown, sees the single 1500
                    // account payment.
                    Assert.Equal(1500, Money(report, "txtTotalAllTransactions"));
                    // The row is removed while the report stays open, then Run is clicked again.
                    // The re-run must report "NO RECORDS FOUND" and blank the total, not leave the
                    // earlier 1500 in it.
                    Database.Run("DELETE FROM GeneralLedger WHERE TransactionID = 990013");
                    Click(report, "btnRunReport");
                    Assert.Equal(new[] { "NO RECORDS FOUND" }, messages);
                    Assert.Equal("", Find(report, "txtTotalAllTransactions").Text);
                }
            }
            finally
            {
                answer.Stop();
                Database.Run("DELETE FROM GeneralLedger WHERE TransactionID = 990013");
            }
        }

        [Fact]
        public void TotalSalesViewReportHandsTheExportedFileToTheDesktopOpener()
        {
            string work = Database.EnterProgramFolder();
            string file = Path.Combine(work, "sales.csv");
            string log = Path.Combine(work, "xdg-open.log");
            // The test expects the log named by XDG_OPEN_LOG to hold exactly the exported path
            // once View Report has run. The variable is cleared in finally.
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
            Database.Run("INSERT INTO GeneralLedger (TransactionID, SalesTypeID, TableToLinkTo, LinkedTableID, TotalAmount, DateSold, ClubID) VALUES (990006, 4, 5, 0, 1500, 20020315, 1)");
            List<string> messages = new List<string>();
            Timer answer = Answer(new DateTime(2002, 3, 15), messages, file);
            try
            {
                using (new frmMain())
                using (frmTotalSales report = new frmTotalSales())
                {
                    report.Show();
                    // Exporting first gives View Report a file to hand on. The export's open-now
                    // prompt is answered No and is the only message recorded.
                    Click(report, "btnExportData");
                    Click(report, "btnViewReport");
                    // The opener runs on its own; give it a few seconds to write its log.
                    for (int i = 0; i < 50 && !File.Exists(log); i++)
                        System.Threading.Thread.Sleep(100);
                    Assert.Equal(new[] { "Report has been exported\nWould you like to open the file now" }, messages);
                    // The wait above lasts up to 50 × 100 ms = 5 s. A missing log is compared as
                    // an empty array, so the assertion reports what it expected instead of
                    // throwing on a missing file.
                    Assert.Equal(new[] { file }, File.Exists(log) ? File.ReadAllLines(log) : new string[0]);
                }
            }
            finally
            {
                answer.Stop();
                Environment.SetEnvironmentVariable("XDG_OPEN_LOG", null);
                Database.Run("DELETE FROM GeneralLedger WHERE TransactionID = 990006");
            }
        }

        [Fact]
        public void TotalSalesSaysSoWhenNoSaleFallsOnTheDay()
        {
            Database.EnterProgramFolder();
            List<string> messages = new List<string>();
            Timer answer = Answer(new DateTime(1991, 1, 2), messages, null);
            try
            {
                using (new frmMain())
                using (frmTotalSales report = new frmTotalSales())
                {
                    // 1991-01-02 has no ledger rows in this file, so the report gives one "No
                    // records found" message and leaves the list empty.
                    Assert.Equal(new[] { "No records found" }, messages);
                    Assert.Empty(((ListView)Find(report, "lstSales")).Items);
                }
            }
            finally
            {
                answer.Stop();
            }
        }

        /// <summary>Adds a member with a membership paying 29.99 monthly from 1995 to the date given, cancelled or not.</summary>
        private static void AddRecurringMembership(string firstName, string lastName, string plan, int expires, int cancelled)
        {
            // Dates are yyyymmdd ints: the membership runs from 19950101 to the given expiry, and
            // cancelled is 0 or 1. The plan name is passed in so that each membership gets a plan
            // of its own, whose name starts with the last name and is removed by DeleteMembers.
            int member = Database.AddMember(firstName, lastName, false);
            Database.Run("INSERT INTO Memberships (MemberID, PlanID, RecurringFrequency, RecurringPayment, ActivateDate, ExpirationDate, Cancelled) VALUES (?, ?, 'Monthly', 2999, 19950101, ?, ?)", member, AddPlan(plan), expires, cancelled);
        }

        private static frmRecurringPayments RunPaymentsReceived(DateTime start, DateTime end)
        {
            // The caller owns the returned form and disposes it. The range is set on the form's
            // own pickers, and the tests that use only this helper start no Answer timer.
            frmRecurringPayments report = new frmRecurringPayments();
            report.Show();
            ((DateTimePicker)Find(report, "dtpStartDate")).Value = start;
            ((DateTimePicker)Find(report, "dtpEndDate")).Value = end;
            Click(report, "btnRunReport");
            return report;
        }

        [Fact]
        public void PaymentsReceivedListsTheRecurringPaymentOfAMembershipRunningThen()
        {
            Database.EnterProgramFolder();
            AddRecurringMembership("Pia", "Paymentstest", "Paymentstest Monthly", 19951231, 0);
            try
            {
                using (new frmMain())
                using (frmRecurringPayments report = RunPaymentsReceived(new DateTime(1995, 6, 1), new DateTime(1995, 6, 30)))
                {
                    ListViewItem row = ((ListView)Find(report, "lstReport")).Items.Cast<ListViewItem>().Single();
                    // The 2999 payment shows as "$29.99", and the expiry 19951231 as "12/31/1995".
                    Assert.Equal(new[] { "Paymentstest", "Pia", "Paymentstest Monthly", "Monthly", "$29.99", "12/31/1995" }, Cells(row));
                    Assert.Equal(2999, Money(report, "txtTotal"));
                }
            }
            finally
            {
                DeleteMembers("Paymentstest");
            }
        }

        [Fact]
        public void PaymentsReceivedLeavesOutCancelledAndExpiredMemberships()
        {
            Database.EnterProgramFolder();
            // Cal's membership is still running in June 1995 but is flagged cancelled.
            AddRecurringMembership("Cal", "Paymentstest", "Paymentstest Cancelled", 19951231, 1);
            // Ed's membership ended on 1995-05-31, the day before the June range starts.
            AddRecurringMembership("Ed", "Paymentstest", "Paymentstest Expired", 19950531, 0);
            try
            {
                using (new frmMain())
                using (frmRecurringPayments report = RunPaymentsReceived(new DateTime(1995, 6, 1), new DateTime(1995, 6, 30)))
                {
                    Assert.Empty(((ListView)Find(report, "lstReport")).Items);
                    // With nothing listed, the total reads "0" rather than being left blank.
                    Assert.Equal("0", Find(report, "txtTotal").Text);
                }
            }
            finally
            {
                DeleteMembers("Paymentstest");
            }
        }

        [Fact]
        public void ExportDataWritesTheListedRowsToTheCsvFileChosen()
        {
            string work = Database.EnterProgramFolder();
            string file = Path.Combine(work, "payments.csv");
            // The plan name has a comma in it, which the export has to keep inside one cell.
            AddRecurringMembership("Eve", "Exporttest", "Exporttest Gold, Annual", 19951231, 0);
            List<string> messages = new List<string>();
            Timer answer = Answer(DateTime.Today, messages, file);
            try
            {
                using (new frmMain())
                using (frmRecurringPayments report = RunPaymentsReceived(new DateTime(1995, 6, 1), new DateTime(1995, 6, 30)))
                {
                    Click(report, "btnExportData");

                    // A comma inside a cell becomes a space so that the row keeps its columns.
                    Assert.Equal(new[] { "Last Name,First Name,Membership Plan,Frequency,Payment,Expires", "Exporttest,Eve,Exporttest Gold  Annual,Monthly,$29.99,12/31/1995" }, File.ReadAllLines(file));
                    // The only prompt is the open-now question after the export, answered No by
                    // the timer.
                    Assert.Equal(new[] { "Report has been exported\nWould you like to open the file now" }, messages);
                }
            }
            finally
            {
                answer.Stop();
                File.Delete(file);
                DeleteMembers("Exporttest");
            }
        }

        [Fact]
        public void MembershipsHeaderClickSortsTheRowsAndAgainReversesThem()
        {
            Database.EnterProgramFolder();
            foreach (string[] member in new[] { new[] { "Zoe", "Sorttest A" }, new[] { "Abe", "Sorttest B" } })
            {
                // Zoe gets plan "Sorttest A" and Abe plan "Sorttest B". The report's first run
                // lists Zoe before Abe.
                int id = Database.AddMember(member[0], "Sorttest", false);
                Database.Run("INSERT INTO MemberDetails (MemberID, DateJoined) VALUES (?, 19950101)", id);
                // The expiry 22950101 puts both memberships far past any other expiry in the data
                // these tests write.
                Database.Run("INSERT INTO Memberships (MemberID, PlanID, ActivateDate, ExpirationDate) VALUES (?, ?, 19950101, 22950101)", id, AddPlan(member[1]));
            }
            try
            {
                using (new frmMain())
                using (frmMemberships report = new frmMemberships())
                {
                    report.Show();
                    ((DateTimePicker)Find(report, "dtpExpirationStart")).Value = new DateTime(2290, 1, 1);
                    Click(report, "btnRunReport");
                    ListView list = (ListView)Find(report, "lstMemberships");
                    // Reads column 1, the first name, and skips blank cells, so rows that have no
                    // first name do not enter the comparison.
                    Func<string[]> firstNames = () => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).Where(n => n != "").ToArray();
                    Assert.Equal(new[] { "Zoe", "Abe" }, firstNames());

                    // The header handler is private, so it is reached by reflection with column 1.
                    // The first click sorts ascending (Abe, Zoe), and a second click on the same
                    // column reverses it.
                    MethodInfo headerClick = typeof(frmMemberships).GetMethod("lstMemberships_ColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                    headerClick.Invoke(report, new object[] { list, new ColumnClickEventArgs(1) });
                    Assert.Equal(new[] { "Abe", "Zoe" }, firstNames());
                    headerClick.Invoke(report, new object[] { list, new ColumnClickEventArgs(1) });
                    Assert.Equal(new[] { "Zoe", "Abe" }, firstNames());
                }
            }
            finally
            {
                Database.Run("DELETE FROM MemberDetails WHERE MemberID IN (SELECT MemberID FROM Members WHERE LastName = 'Sorttest')");
                DeleteMembers("Sorttest");
            }
        }

        /// <summary>Shows the report and runs it for the one day given.</summary>
        private static void RunFor(Form report, DateTime day)
        {
            // The from and to pickers get the same day, so the run covers that single day.
            report.Show();
            ((DateTimePicker)Find(report, "dtpFromDate")).Value = day;
            ((DateTimePicker)Find(report, "dtpToDate")).Value = day;
            Click(report, "btnRunRefresh");
        }

        [Fact]
        public void AchReportShowsEachRequestsOwnReferenceAndExportsANameOnAccountWithACommaInItsOwnColumn()
        {
            string file = Path.Combine(Database.EnterProgramFolder(), "ach.csv");
            int bob = 0;
            foreach (string first in new[] { "Ann", "Bob" })
            {
                int id = Database.AddMember(first, "Achtest", false);
                // Bob's name on account contains a comma, which the export has to keep inside one
                // column.
                Database.Run("INSERT INTO BankInformation (MemberID, NameOnAccount) VALUES (?, ?)", id, first == "Ann" ? "Ann Achtest" : "Achtest, Bob");
                // The transaction ID is 990020 plus the member ID, so each member's ID is distinct
                // and the assertion can rebuild Bob's.
                Database.Run("INSERT INTO EFTtransactions (MemberID, Amount, TransactionID) VALUES (?, 1500, ?)", id, 990020 + id);
                // The request points at the EFT row just inserted, found as the highest EftID.
                Database.Run("INSERT INTO EftRequest (CurDate, EftID, Status) VALUES (20030213, (SELECT MAX(EftID) FROM EFTtransactions), 'C')");
                // Only Ann gets a card transaction with reference REF77. Bob's row must show a
                // blank reference, not one carried over from Ann's row.
                if (first == "Ann")
                    Database.Run("INSERT INTO CardTransaction (MemberID, TransactionID, TransactionType, AcquirerReference) VALUES (?, ?, 7, 'REF77')", id, 990020 + id);
                else
                    bob = id;
            }
            Timer answer = Answer(DateTime.Today, new List<string>(), file);
            try
            {
                using (new frmMain())
                using (frmACHTransactions report = new frmACHTransactions())
                {
                    RunFor(report, new DateTime(2003, 2, 13));
                    ListViewItem[] rows = ((ListView)Find(report, "lstTransactions")).Items.Cast<ListViewItem>().ToArray();
                    Assert.Equal(new[] { "Achtest, Ann", "Achtest, Bob" }, rows.Select(r => r.SubItems[1].Text));
                    Assert.Equal(new[] { "REF77", "" }, rows.Select(r => r.SubItems[5].Text));

                    Click(report, "btnExport");
                    Assert.Equal("2/13/2003,Achtest  Bob,15.00,Complete,Achtest  Bob,," + (990020 + bob), File.ReadAllLines(file)[2]);
                }
            }
            finally
            {
                answer.Stop();
                Database.Run("DELETE FROM CardTransaction WHERE AcquirerReference = 'REF77'");
                Database.Run("DELETE FROM EftRequest WHERE CurDate = 20030213");
                Database.Run("DELETE FROM EFTtransactions WHERE MemberID IN (SELECT MemberID FROM Members WHERE LastName = 'Achtest')");
                Database.Run("DELETE FROM BankInformation WHERE MemberID IN (SELECT MemberID FROM Members WHERE LastName = 'Achtest')");
                DeleteMembers("Achtest");
            }
        }

        [Fact]
        public void AchAndCardReportsOfAChosenClubListOnlyTheRequestsOfItsMembers()
        {
            Database.EnterProgramFolder();
            // Adds a second club so that the chooser has a club 2 to offer.
            Database.Run("INSERT INTO ClubInformation (ClubID, Name) VALUES (2, 'Club Two')");
            foreach (string first in new[] { "Ann", "Bob" })
            {
                int id = Database.AddMember(first, "Clubtest", false);
                // Ann stays in club 1 and Bob moves to club 2, the club the timer picks.
                Database.Run("UPDATE Members SET ClubID = ? WHERE MemberID = ?", first == "Ann" ? 1 : 2, id);
                Database.Run("INSERT INTO BankInformation (MemberID, NameOnAccount) VALUES (?, ?)", id, first + " Clubtest");
                // A bank EFT row (TableToLinkTo 8) of 1500, with its request on the 14th.
                Database.Run("INSERT INTO EFTtransactions (MemberID, Amount, TransactionID, TableToLinkTo) VALUES (?, 1500, ?, 8)", id, 990030 + id);
                Database.Run("INSERT INTO EftRequest (CurDate, EftID, Status) VALUES (20030214, (SELECT MAX(EftID) FROM EFTtransactions), 'C')");
                Database.Run("INSERT INTO CreditCardInfo (MemberID, NameOnCard) VALUES (?, ?)", id, first + " Clubtest");
                // A card EFT row (TableToLinkTo 7) of 2500 linked to the card just added, with its
                // request on the 16th.
                Database.Run("INSERT INTO EFTtransactions (MemberID, Amount, TransactionID, TableToLinkTo, LinkedTableID) VALUES (?, 2500, ?, 7, (SELECT MAX(CreditCardInfoID) FROM CreditCardInfo))", id, 990040 + id);
                Database.Run("INSERT INTO EftRequest (CurDate, EftID, Status) VALUES (20030216, (SELECT MAX(EftID) FROM EFTtransactions), 'C')");
                // A 700 card row with status 'H' and no request, dated through
                // TransactionsDetails. The card report is expected to count it under txtTotalSaved
                // as 7.00.
                Database.Run("INSERT INTO EFTtransactions (MemberID, Amount, TransactionID, TableToLinkTo, LinkedTableID, Status) VALUES (?, 700, ?, 7, (SELECT MAX(CreditCardInfoID) FROM CreditCardInfo), 'H')", id, 990050 + id);
                Database.Run("INSERT INTO TransactionsDetails (MemberID, TransactionID, DateOfTransaction) VALUES (?, ?, 20030214)", id, 990050 + id);
            }
            List<string> messages = new List<string>();
            Timer answer = Answer(DateTime.Today, messages, null);
            try
            {
                using (new frmMain())
                using (frmACHTransactions ach = new frmACHTransactions())
                using (frmCreditCardTransactions cards = new frmCreditCardTransactions())
                {
                    // The multi-club flags are static and are set only after both forms exist.
                    // They are reset in finally so later tests see a single club again.
                    CSGlobals.IsMultiClub = true;
                    CSGlobals.HowManyClubs = 2;
                    // The bank requests are on the 14th, the card requests on the 16th.
                    RunFor(ach, new DateTime(2003, 2, 14));
                    RunFor(cards, new DateTime(2003, 2, 16));
                    Func<Form, string[]> members = report => ((ListView)Find(report, "lstTransactions")).Items.Cast<ListViewItem>().Select(r => r.SubItems[1].Text).ToArray();
                    Assert.Equal(new[] { "Clubtest, Bob" }, members(ach));
                    // Only Bob's bank request is counted: 1500 shown as 15.00.
                    Assert.Equal("15.00", Find(ach, "txtTotalApproved").Text);
                    // Bob appears twice in the card report, once for the 25.00 approved request
                    // and once for the 7.00 row.
                    Assert.Equal(new[] { "Clubtest, Bob", "Clubtest, Bob" }, members(cards));
                    Assert.Equal("25.00", Find(cards, "txtTotalApproved").Text);
                    Assert.Equal("7.00", Find(cards, "txtTotalSaved").Text);
                    Assert.Empty(messages);
                }
            }
            finally
            {
                answer.Stop();
                CSGlobals.IsMultiClub = false;
                CSGlobals.HowManyClubs = 1;
                Database.Run("DELETE FROM ClubInformation WHERE ClubID = 2");
                Database.Run("DELETE FROM EftRequest WHERE CurDate IN (20030214, 20030216)");
                Database.Run("DELETE FROM TransactionsDetails WHERE MemberID IN (SELECT MemberID FROM Members WHERE LastName = 'Clubtest')");
                Database.Run("DELETE FROM EFTtransactions WHERE MemberID IN (SELECT MemberID FROM Members WHERE LastName = 'Clubtest')");
                Database.Run("DELETE FROM CreditCardInfo WHERE MemberID IN (SELECT MemberID FROM Members WHERE LastName = 'Clubtest')");
                Database.Run("DELETE FROM BankInformation WHERE MemberID IN (SELECT MemberID FROM Members WHERE LastName = 'Clubtest')");
                DeleteMembers("Clubtest");
            }
        }

        [Fact]
        public void CustomTextPrintShowsTheCustomTextOfEachMember()
        {
            Database.EnterProgramFolder();
            int id = Database.AddMember("Tina", "Printtest", false);
            Database.Run("INSERT INTO MemberDetails (MemberID) VALUES (?)", id);
            Database.Run("INSERT INTO IDTypes (Description) VALUES ('Printtest Locker')");
            Database.Run("INSERT INTO MemberIdTypes (MemberID, IDType, Description) VALUES (?, (SELECT MAX(IDType) FROM IDTypes), 'L-42')", id);
            // The test looks for printed pages as PDF files in a PDF folder under HOME, and
            // creates the folder if it is missing.
            string pdfs = Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF")).FullName;
            // The cut-off is one second before the test starts, so a PDF written within the same
            // second is still picked up.
            DateTime started = DateTime.Now.AddSeconds(-1);
            try
            {
                using (new frmMain())
                using (frmCustomText report = new frmCustomText())
                {
                    report.Show();
                    Find<CheckBox>(report, "chbxMembersThatHave").Checked = true;
                    Click(report, "btnRunReport");
                    // The forms are disposed before the wait below, and the page is then looked
                    // for among the PDFs.
                    Click(report, "btnPrintReport");
                }
                // The default printer (the receipt printer stand-in) turns the page into a PDF.
                string page = null;
                // Polls once a second for up to 60 s. Each new PDF goes through pdftotext -layout,
                // and the one holding the member's name is kept as the page and deleted from the
                // folder.
                for (int wait = 0; page == null && wait < 60; wait++, System.Threading.Thread.Sleep(1000))
                    foreach (FileInfo pdf in new DirectoryInfo(pdfs).GetFiles("*.pdf").Where(f => f.LastWriteTime >= started))
                    {
                        string text = MonoRuntimeTests.Run("pdftotext", "-layout \"" + pdf.FullName + "\" -");
                        if (text.Contains("Printtest, Tina"))
                        {
                            page = text;
                            pdf.Delete();
                        }
                    }
                Assert.NotNull(page);
                Assert.Matches("Member's Name +Custom Text +Description", page);
                // The parentheses are escaped in the pattern: the name is followed by an empty
                // "()", then the ID type description and the member's ID text.
                Assert.Matches("Printtest, Tina \\(\\) +Printtest Locker +L-42", page);
            }
            finally
            {
                Database.Run("DELETE FROM MemberIdTypes WHERE MemberID = ?", id);
                Database.Run("DELETE FROM IDTypes WHERE Description = 'Printtest Locker'");
                Database.Run("DELETE FROM MemberDetails WHERE MemberID = ?", id);
                DeleteMembers("Printtest");
            }
        }

        [Fact]
        public void FiltersRefuseAnEndDateBeforeTheStartDate()
        {
            Database.EnterProgramFolder();
            List<string> messages = new List<string>();
            Timer answer = Answer(DateTime.Today, messages, null);
            try
            {
                using (new frmMain())
                using (frmChooseMemberAndDate filter = new frmChooseMemberAndDate())
                {
                    filter.Show();
                    ((DateTimePicker)Find(filter, "dtpEndDate")).Value = DateTime.Today.AddDays(-1);
                    Click(filter, "btnContinue");
                    // DialogResult stays None, so the filter refuses to close on Continue.
                    Assert.Equal(DialogResult.None, filter.DialogResult);

                    // The payments report with a reversed range lists nothing.
                    using (frmRecurringPayments report = RunPaymentsReceived(DateTime.Today, DateTime.Today.AddDays(-1)))
                        Assert.Empty(((ListView)Find(report, "lstReport")).Items);
                }
                // Each refusal gives its own message, in order: the filter's first, then the
                // report's.
                Assert.Equal(new[] { "End Date Must Be Greater Than Start Date", "The end date must be larger than the start date" }, messages);
            }
            finally
            {
                answer.Stop();
            }
        }

        [Fact]
        public void FiltersAskForAMemberWhenTheTypedNameMatchesNone()
        {
            Database.EnterProgramFolder();
            List<string> messages = new List<string>();
            Timer answer = Answer(DateTime.Today, messages, null);
            try
            {
                using (new frmMain())
                using (frmChooseMemberAndDate filter = new frmChooseMemberAndDate())
                {
                    filter.Show();
                    ComboBox member = (ComboBox)Find(filter, "cbxChooseMember");
                    // Clearing the selection and typing a name that is not in the list leaves no
                    // chosen member.
                    member.SelectedIndex = -1;
                    member.Text = "Nobody Listed";
                    Click(filter, "btnContinue");
                    // The filter stays open rather than continuing with no member.
                    Assert.Equal(DialogResult.None, filter.DialogResult);
                }
                Assert.Equal(new[] { "Please Choose A Member From The List" }, messages);
            }
            finally
            {
                answer.Stop();
            }
        }
    }
}
