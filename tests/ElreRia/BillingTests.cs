/*
 * These tests drive the billing screens and classes against the suite's database and check the
 * rows they leave. Each test builds its own member, invoices or charges through the helpers, runs
 * the screen or class, asserts on the stored values, and undoes its rows in a finally block so
 * later tests start clean. Modal dialogs raised by a screen would block the test thread, so
 * WithDialogs runs each job under a timer that answers them and records their text. ButtonText
 * finds a button by its caption where the control has no known name. Amounts are stored in cents,
 * so 2500 shows as $25.00.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Billing tab's jobs (issue 22): posting the payments due and invoicing them, a payment
    /// against an invoice, the NACHA batch file and the QuickBooks export; each through the screen
    /// or the class that does it, against the suite's database.
    /// </summary>
    public class BillingTests
    {
        /// <summary>Runs a job while a timer answers its dialogs: the member chooser takes the
        /// selected member, every other modal dialog is read and closed with OK.</summary>
        internal static List<string> WithDialogs(Action job)
        {
            // Text of each dialog answered, in the order they closed, returned to the caller for
            // asserts on what the job said.
            List<string> seen = new List<string>();
            // A Windows Forms timer ticks on the UI thread's message loop, and a modal dialog runs
            // its own loop, so ticks still arrive while the job is blocked inside ShowDialog.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // Only modal, visible forms are answered; a non-modal form such as a printed
                // receipt stays open and is closed by the test itself. ToArray takes a copy
                // because answering a dialog closes it and changes OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                {
                    // The member chooser takes the selected member when its button is enabled and
                    // is cancelled otherwise; it is not added to seen, so asserts count only
                    // message dialogs.
                    if (form is frmChooseSelectedMember)
                    {
                        Button choice = (Button)form.Controls.Find("btnSelectedMember", true)[0];
                        (choice.Enabled ? choice : (Button)form.Controls.Find("btnCancel", true)[0]).PerformClick();
                        continue;
                    }
                    // A form with a private msgbox_text field reports that text; any other form
                    // reports the captions of its top-level controls joined by spaces.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(text != null ? (string)text.GetValue(form) : string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                    // Setting DialogResult on a modal form closes it and returns OK to the code
                    // that showed it.
                    form.DialogResult = DialogResult.OK;
                }
            };
            // The timer is started before the job because the job's first dialog blocks, and it is
            // stopped in finally so a failing job leaves no timer answering later tests' forms.
            timer.Start();
            try { job(); }
            finally { timer.Stop(); }
            return seen;
        }

        /// <summary>
        /// Depth-first search of the control tree for a Button whose Text equals the caption
        /// exactly; the first match in Controls order wins, and null comes back when none matches.
        /// </summary>
        internal static Button ButtonText(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button && c.Text == text)
                    return (Button)c;
                Button inside = ButtonText(c, text);
                if (inside != null)
                    return inside;
            }
            return null;
        }

        /// <summary>
        /// Today's date in the integer form the billing tables store, used for the date columns the
        /// helpers write and the tests match.
        /// </summary>
        private static int Today { get { return CSUtilities.GetDate(DateTime.Now); } }

        /// <summary>Removes the rows billing writes for the member.</summary>
        private static void RemoveBilling(int member)
        {
            // Rows reached through TransactionsDetails, GeneralLedger, Invoices and
            // EFTtransactions go first, because those parent tables are emptied at the end and the
            // subqueries would then find nothing to delete.
            foreach (string table in new[] { "Transactions", "TransactionPayments", "AmountTendered", "Receipt" })
                Database.Run("DELETE FROM " + table + " WHERE TransactionID IN (SELECT TransactionID FROM TransactionsDetails WHERE MemberID = ?)", member);
            foreach (string table in new[] { "TransactionID", "Sales" })
                Database.Run("DELETE FROM " + table + " WHERE GeneralLedgerID IN (SELECT GeneralLedgerID FROM GeneralLedger WHERE MemberID = ?)", member);
            Database.Run("DELETE FROM InvoiceActions WHERE InvoiceID IN (SELECT InvoiceID FROM Invoices WHERE MemberID = ?)", member);
            Database.Run("DELETE FROM EftRequest WHERE EftID IN (SELECT EftID FROM EFTtransactions WHERE MemberID = ?)", member);
            foreach (string table in new[] { "Receipt", "EFTtransactions", "TransactionsDetails", "GeneralLedger", "AccountsReceivable", "InvoiceDetails", "Invoices", "BankInformation", "MemberDetails", "Members" })
                Database.Run("DELETE FROM " + table + " WHERE MemberID = ?", member);
        }

        /// <summary>Adds an invoice of today for the member, with its one line, and returns its ID.</summary>
        private static int AddInvoice(int member, int amount)
        {
            // The invoice is active and fully unpaid: Total, GrandTotal and RemainingBalance all
            // start at the amount, and both dates are today.
            Database.Run("INSERT INTO Invoices (MemberID, FromDate, ToDate, ActiveInvoice, Total, GrandTotal, RemainingBalance) VALUES (?, ?, ?, 1, ?, ?, ?)", member, Today, Today, amount, amount, amount);
            // The member's highest InvoiceID is the one just inserted, since each test starts from
            // a fresh member.
            int invoice = Convert.ToInt32(Database.Run("SELECT MAX(InvoiceID) FROM Invoices WHERE MemberID = ?", member));
            // One 'Dues' line for the whole amount with no tax, tied to the invoice by the ID just
            // read back.
            Database.Run("INSERT INTO InvoiceDetails (MemberID, InvoiceID, Description, Quantity, Amount, Total, Tax, TransactionDate, PostedDate) VALUES (?, ?, 'Dues', 1, ?, ?, 0, ?, ?)", member, invoice, amount, amount, Today, Today);
            return invoice;
        }

        /// <summary>Adds a charge due today on the member's account, as a sale on account leaves it.</summary>
        private static void AddChargeDue(int member, int tableToLinkTo, int linkedID, int amount, int taxRateID)
        {
            // The ledger row and the receivable row below share tableToLinkTo and linkedID, so
            // billing can find what the charge was for; the tests pass 6 with a Fees row and 3
            // with a MembershipPlan row.
            Database.Run("INSERT INTO GeneralLedger (MemberID, ClubID, Amount, TotalAmount, Quantity, DateSold, TableToLinkTo, LinkedTableID, SalesTypeID) VALUES (?, 1, ?, ?, 1, ?, ?, ?, 3)", member, amount, amount, Today, tableToLinkTo, linkedID);
            // The new GeneralLedgerID is read back so the receivable row can point at it.
            int ledger = Convert.ToInt32(Database.Run("SELECT MAX(GeneralLedgerID) FROM GeneralLedger WHERE MemberID = ?", member));
            // PaymentMethodID starts at 0 and is what posting changes; the Tax column carries the
            // TaxRateID passed in, 0 for an untaxed charge.
            Database.Run("INSERT INTO AccountsReceivable (MemberID, ClubID, GeneralLedgerID, Amount, DueDate, PaymentMethodID, TableToLinkTo, LinkedTableID, SalesTypeID, Tax) VALUES (?, 1, ?, ?, ?, 0, ?, ?, 3, ?)", member, ledger, amount, Today, tableToLinkTo, linkedID, taxRateID);
        }

        [Fact]
        public void BillingTabPostsThePaymentDueAndInvoicesIt()
        {
            // The login is made before the screen is built, since the posting runs under the
            // current user.
            Database.ConnectElreRia();
            Assert.True(CSCurrentUser.GetInstance().Login("admin", "admin"));
            int member = Database.AddMember("Dues", "Billtest", false);
            Database.Run("INSERT INTO Fees (Description, Amount, ClubID, Department) VALUES ('Billtest dues', 2500, 1, 0)");
            int fee = Convert.ToInt32(Database.Run("SELECT MAX(FeeID) FROM Fees WHERE Description = 'Billtest dues'"));
            // A $25.00 charge due today, linked to the new fee, is the one payment the tab should
            // post.
            AddChargeDue(member, 6, fee, 2500, 0);
            try
            {
                // AccountingScreen is hosted on a shown form so its controls get created and its
                // list of members is filled.
                using (Form host = new Form())
                {
                    AccountingScreen screen = new AccountingScreen();
                    host.Controls.Add(screen);
                    host.Show();
                    ListView members = (ListView)screen.Controls.Find("lstMembers", true)[0];
                    List<string> said = WithDialogs(() =>
                    {
                        // Each run lists the members afresh, so the member is chosen before each.
                        members.Items.Cast<ListViewItem>().First(i => (int)i.Tag == member).Selected = true;
                        // Each button press runs its job to the end and shows a count in a dialog
                        // that WithDialogs answers.
                        ButtonText(screen, "Post Payments").PerformClick();
                        members.Items.Cast<ListViewItem>().First(i => (int)i.Tag == member).Selected = true;
                        ButtonText(screen, "Create Invoices").PerformClick();
                    });

                    // Exactly two dialogs, one per button, each reporting one item for this
                    // member.
                    Assert.Equal(new[] { "1 payment(s) posted", "1 invoice(s) created" }, said);
                    // The third column shows the member's amount, 2500 cents formatted as $25.00.
                    Assert.Equal("$25.00", members.Items.Cast<ListViewItem>().First(i => (int)i.Tag == member).SubItems[2].Text);
                }
                // Posting leaves the receivable row with PaymentMethodID 4 where it started at 0.
                Assert.Equal(4, Convert.ToInt32(Database.Run("SELECT PaymentMethodID FROM AccountsReceivable WHERE MemberID = ?", member)));
                // The invoice line takes its description from the fee the charge was linked to.
                Assert.Equal("Billtest dues", Database.Run("SELECT Description FROM InvoiceDetails WHERE MemberID = ?", member));
                // A new invoice dated today holds the 2500 charge with nothing yet paid on it.
                Assert.Equal(2500, Convert.ToInt32(Database.Run("SELECT RemainingBalance FROM Invoices WHERE MemberID = ? AND ToDate = ? AND GrandTotal = 2500", member, Today)));
                // The one invoice line points at the one invoice the member has.
                Assert.Equal(Database.Run("SELECT InvoiceID FROM Invoices WHERE MemberID = ?", member), Database.Run("SELECT InvoiceID FROM InvoiceDetails WHERE MemberID = ?", member));
            }
            finally
            {
                RemoveBilling(member);
                Database.Run("DELETE FROM Fees WHERE FeeID = ?", fee);
            }
        }

        [Fact]
        public void OverdueBalanceIsReportedOnlyForAMemberWhoOwes()
        {
            // No login is needed here; HasOverdueBalance is called directly.
            Database.ConnectElreRia();
            int member = Database.AddMember("Owen", "Billtest", false);
            try
            {
                // A member with no invoices owes nothing and so is not overdue.
                Assert.False(CSUtilities.HasOverdueBalance(member));
                int invoice = AddInvoice(member, 4000);
                // A LateDate a week ago, on an invoice with 4000 still remaining, makes the
                // balance overdue.
                Database.Run("UPDATE Invoices SET LateDate = ? WHERE InvoiceID = ?", CSUtilities.GetDate(DateTime.Today.AddDays(-7)), invoice);
                Assert.True(CSUtilities.HasOverdueBalance(member));
            }
            finally
            {
                RemoveBilling(member);
            }
        }

        [Fact]
        public void ReceivableTotalTakesInTheNewChargesTheBalanceShows()
        {
            Database.ConnectElreRia();
            int member = Database.AddMember("Cara", "Billtest", false);
            // The invoice is moved back a month so the later charge counts as new activity since
            // it.
            int lastMonth = CSUtilities.GetDate(DateTime.Today.AddMonths(-1));
            Database.Run("UPDATE Invoices SET FromDate = ?, ToDate = ? WHERE InvoiceID = ?", lastMonth, lastMonth, AddInvoice(member, 5000));
            try
            {
                using (frmRptAccountsReceivable report = new frmRptAccountsReceivable())
                {
                    report.Show();
                    // The report fills its list and total only when run, so it is run before and
                    // after the charge is added.
                    Button run = (Button)report.Controls.Find("btnRunRefresh", true)[0];
                    Control total = report.Controls.Find("txtTotalAccountsReceivable", true)[0];
                    run.PerformClick();
                    // RemoveFormatting turns the shown total back into cents, so the later assert
                    // can add 1200 to it.
                    int before = CSUtilities.RemoveFormatting(total.Text);

                    // A $12.00 charge posted on the account since the invoice.
                    Database.Run("INSERT INTO GeneralLedger (MemberID, ClubID, Amount, TotalAmount, Quantity, DateSold, DatePosted, SalesTypeID) VALUES (?, 1, 1200, 1200, 1, ?, ?, 3)", member, Today, Today);
                    // The charge's invoice line has no InvoiceID, as a charge not yet invoiced,
                    // and is tied to the ledger row just added.
                    Database.Run("INSERT INTO InvoiceDetails (MemberID, GeneralLedgerID, Description, Quantity, Amount, Total, TransactionDate, PostedDate) VALUES (?, (SELECT MAX(GeneralLedgerID) FROM GeneralLedger WHERE MemberID = ?), 'Towel', 1, 1200, 1200, ?, ?)", member, member, Today, Today);
                    run.PerformClick();

                    // Single fails the test if the member appears more than once in the report.
                    ListViewItem row = ((ListView)report.Controls.Find("lstInvoices", true)[0]).Items.Cast<ListViewItem>().Single(i => (int)i.Tag == member);
                    // The sixth column holds the member's balance: the 5000 invoice plus the 1200
                    // charge, shown as 62.00.
                    Assert.Equal("62.00", row.SubItems[5].Text);
                    // The report's grand total grows by exactly the new charge.
                    Assert.Equal(before + 1200, CSUtilities.RemoveFormatting(total.Text));
                }
            }
            finally
            {
                RemoveBilling(member);
            }
        }

        [Fact]
        public void BillingScreenHasNoBillingDayOfMonthButton()
        {
            // Its dialog, frmChooseBillingDOM, has no button and no close box: it could not be left.
            using (AccountingScreen screen = new AccountingScreen())
                Assert.Null(ButtonText(screen, "Billing Day Of Month"));
        }

        [Fact]
        public void CashPaymentAgainstAnInvoiceLeavesTheBalance()
        {
            Database.ConnectElreRia();
            int member = Database.AddMember("Paula", "Billtest", false);
            int invoice = AddInvoice(member, 5000);
            try
            {
                // MemberID is a static that the form reads when built, so it is set before the
                // constructor and reset in finally for the next test.
                frmPostPayment.MemberID = member;
                using (frmPostPayment form = new frmPostPayment())
                {
                    form.Show();
                    // The form opens showing the 5000 owed on the invoice.
                    Assert.Equal("$50.00", form.Controls.Find("txtAmountOwed", true)[0].Text);
                    form.Controls.Find("txtCash", true)[0].Text = "20.00";
                    // Setting Text does not raise LostFocus, so the handler is called through
                    // reflection to make the form take in the amount typed.
                    typeof(frmPostPayment).GetMethod("txtCash_LostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                    WithDialogs(() => ((Button)form.Controls.Find("btnPostPayment", true)[0]).PerformClick());
                }
                // The receipt form is left open and non-modal after posting, so it is closed here
                // rather than by WithDialogs.
                foreach (Form receipt in Application.OpenForms.OfType<frmPrintReceipt>().ToArray())
                    receipt.Close();

                // 5000 owed less the 2000 paid leaves 3000 on the invoice.
                Assert.Equal(3000, Convert.ToInt32(Database.Run("SELECT RemainingBalance FROM Invoices WHERE InvoiceID = ?", invoice)));
                // The payment is recorded as a negative invoice line of 2000.
                Assert.Equal(-2000, Convert.ToInt32(Database.Run("SELECT Total FROM InvoiceDetails WHERE MemberID = ? AND Description = 'Payment Received'", member)));
                // The amount owed read back by CSBilling agrees with the invoice.
                Assert.Equal(3000, new CSBilling().GetCurrentAmountOwed(member));
                // One action row for this one payment against the invoice.
                Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM InvoiceActions WHERE InvoiceID = ?", invoice)));
                // The receipt carries the cash taken, 2000.
                Assert.Equal(2000, Convert.ToInt32(Database.Run("SELECT TotalAmount FROM Receipt WHERE MemberID = ?", member)));
            }
            finally
            {
                // Resetting the static keeps the next frmPostPayment from opening on a removed
                // member.
                frmPostPayment.MemberID = 0;
                RemoveBilling(member);
            }
        }

        [Fact]
        public void PaymentOfAMemberInCreditWithTheChangeGivenBackPostsNothing()
        {
            Database.ConnectElreRia();
            int member = Database.AddMember("Carl", "Billtest", false);
            // A line with InvoiceID 0 and a negative total puts the member 3000 in credit before
            // any payment.
            Database.Run("INSERT INTO InvoiceDetails (MemberID, InvoiceID, Description, Quantity, Amount, Total, Tax, TransactionDate, PostedDate) VALUES (?, 0, 'Payment on account', 1, -3000, -3000, 0, ?, ?)", member, Today, Today);
            try
            {
                frmPostPayment.MemberID = member;
                using (frmPostPayment form = new frmPostPayment())
                {
                    form.Show();
                    form.Controls.Find("txtCash", true)[0].Text = "20.00";
                    typeof(frmPostPayment).GetMethod("txtCash_LostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                    // OK to the overpayment question, and the change dialog's OK gives the $20.00 back.
                    WithDialogs(() => ((Button)form.Controls.Find("btnPostPayment", true)[0]).PerformClick());
                }
                foreach (Form receipt in Application.OpenForms.OfType<frmPrintReceipt>().ToArray())
                    receipt.Close();

                // With the whole $20.00 given back as change, no receipt is written.
                Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM Receipt WHERE MemberID = ?", member)));
                // The credit of 3000 stays as it was.
                Assert.Equal(-3000, new CSBilling().GetCurrentAmountOwed(member));
            }
            finally
            {
                frmPostPayment.MemberID = 0;
                RemoveBilling(member);
            }
        }

        [Fact]
        public void EditTermsLeavesTheTermsOfAnotherClub()
        {
            Database.ConnectElreRia();
            // A second club's terms are added so the test can check they survive an edit of the
            // first club's.
            Database.Run("INSERT INTO InvoiceTerms (ClubID, NetDays, DiscountPercent) VALUES (2, 30, 200)");
            try
            {
                using (frmBillingSettings form = new frmBillingSettings())
                {
                    form.Show();
                    Button edit = (Button)form.Controls.Find("buttonEditTerms", true)[0];
                    // The same button is pressed twice around the edit: once before the net days
                    // are typed and once after.
                    edit.PerformClick();
                    form.Controls.Find("textBoxNetDays", true)[0].Text = "15";
                    edit.PerformClick();
                }

                // Club 1's terms take the 15 typed in.
                Assert.Equal(15, Convert.ToInt32(Database.Run("SELECT NetDays FROM InvoiceTerms WHERE ClubID = 1")));
                // Club 2's row still holds its 30 and 200, joined with a space for a single
                // compare.
                Assert.Equal("30 200", Database.Run("SELECT CONCAT_WS(' ', NetDays, DiscountPercent) FROM InvoiceTerms WHERE ClubID = 2"));
            }
            finally
            {
                Database.Run("DELETE FROM InvoiceTerms WHERE ClubID = 2");
                // Club 1's net days are put back to 0 after the test.
                Database.Run("UPDATE InvoiceTerms SET NetDays = 0 WHERE ClubID = 1");
            }
        }

        [Fact]
        public void EmailAllPassesOverAMemberWhoTakesInvoicesByPost()
        {
            Database.ConnectElreRia();
            int member = Database.AddMember("Pia", "Billtest", false);
            // Delivery 'M' marks the member for invoices by post, so an email-all run should pass
            // them over.
            Database.Run("INSERT INTO MemberDetails (MemberID, InvoiceDelivery) VALUES (?, 'M')", member);
            AddInvoice(member, 2500);
            try
            {
                List<string> said;
                using (frmInvoiceDelivery delivery = new frmInvoiceDelivery())
                    said = WithDialogs(() => typeof(frmInvoiceDelivery).GetMethod("buttonDeliverAll_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(delivery, new object[] { null, EventArgs.Empty }));

                // The one dialog reports that no invoice was delivered, though the member has one.
                Assert.Equal(new[] { "0 Invoices were delivered" }, said);
            }
            finally
            {
                RemoveBilling(member);
            }
        }

        [Fact]
        public void EftBatchWritesTheNachaEntryOfAMemberWhoPaysByBankDraft()
        {
            Database.ConnectElreRia();
            string work = Database.EnterProgramFolder();
            string installDir = CSGlobals.InstallDir;
            bool demo = CSGlobals.isDemo;
            // The highest EftID before the test, 0 on an empty table, lets cleanup remove only
            // rows this test adds.
            int lastEft = Convert.ToInt32(Database.Run("SELECT COALESCE(MAX(EftID), 0) FROM EFTtransactions"));
            int member = Database.AddMember("Nadia", "Billtest", false);
            Database.Run("INSERT INTO MemberDetails (MemberID, InvoiceDelivery) VALUES (?, 'E')", member);
            Database.Run("INSERT INTO BankInformation (MemberID, BankName, RoutingNumber, AccountNumber, AccountType, NameOnAccount, Address, PrimaryBank) VALUES (?, 'First Test Bank', '021000021', '123456789', 'C', 'Nadia Billtest', '1 Main St', 1)", member);
            Database.Run("INSERT INTO NachaInformation (ClubID, ClubRoutingNumber, ClubIDNumber, ClubAccountNumber, ClubBankName, ClubBusinessName, DestinationRoutingNumber, DestinationBankName) VALUES (1, '091000019', '1234567890', '5550001', 'Club Bank', 'Club One LLC', '091000019', 'Club Bank')");
            // This MerchantInfo row sets the club's EFT type to the batch file, and its StoreKey
            // marks it for removal in finally.
            Database.Run("INSERT INTO MerchantInfo (ClubID, Station, EftType, ApplicationID, StoreID, StoreKey, Login1, PWD) VALUES (1, 1, ?, '76', 'NACHA', 'NACHATEST', 'login1', '')", CSConstants.EFT_TYPE_NACHA_FILE);
            int invoice = AddInvoice(member, 2500);
            try
            {
                // The copy is unregistered; the test begins behind the demo check, as a registered club runs.
                CSGlobals.isDemo = false;
                // The batch file is written under InstallDir, so pointing it at the work folder
                // keeps the file where the test can find and delete it.
                CSGlobals.InstallDir = work;
                List<string> said = null;
                using (frmInvoiceDelivery delivery = new frmInvoiceDelivery())
                    said = WithDialogs(() => delivery.CreateNachaFile());

                Assert.Contains(said, s => s.Contains("There were 1 records processed for the NACHA file"));
                // Single fails the test unless exactly one batch file was written.
                string[] lines = File.ReadAllLines(Directory.GetFiles(work, "Nacha*.txt").Single());
                // The entry record, the one line starting with 6, carries the member's routing and
                // account numbers and the amount 2500 in a ten-digit field.
                Assert.StartsWith("627021000021123456789        0000002500", lines.Single(l => l.StartsWith("6")));
                Assert.Contains("Nadia Billtest", lines.Single(l => l.StartsWith("6")));
                // The file is padded to whole blocks of ten lines, as the batch format requires.
                Assert.Equal(0, lines.Length % 10);
                // The drafted amount settles the invoice, leaving nothing remaining.
                Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT RemainingBalance FROM Invoices WHERE InvoiceID = ?", invoice)));
                Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT MAX(TotalRecords) FROM NachaFile")));
            }
            finally
            {
                CSGlobals.isDemo = demo;
                CSGlobals.InstallDir = installDir;
                foreach (string file in Directory.GetFiles(work, "Nacha*.txt"))
                    File.Delete(file);
                // EftRequest rows go before the EFTtransactions rows they belong to; NachaFile is
                // emptied, so the MAX read at the top counts only this run.
                Database.Run("DELETE FROM EftRequest WHERE EftID > ?", lastEft);
                Database.Run("DELETE FROM EFTtransactions WHERE EftID > ?", lastEft);
                Database.Run("DELETE FROM NachaFile");
                Database.Run("DELETE FROM NachaInformation WHERE ClubID = 1");
                Database.Run("DELETE FROM MerchantInfo WHERE StoreKey = 'NACHATEST'");
                RemoveBilling(member);
            }
        }

        [Fact]
        public void QuickBooksExportAnswersThatQuickBooksCannotBeReached()
        {
            Database.ConnectElreRia();
            int member = Database.AddMember("Quinn", "Billtest", false);
            // The count before the export lets the test check that nothing was added.
            int exported = Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM QuickBooksInserted"));
            try
            {
                List<string> said;
                using (frmQuickBooks form = new frmQuickBooks())
                {
                    form.Show();
                    said = WithDialogs(() => ((Button)form.Controls.Find("btnAddCustomers", true)[0]).PerformClick());
                }

                // With no accounting program installed, the export stops with one dialog and adds
                // nothing.
                Assert.Equal(new[] { "Could not start QuickBooks: QuickBooks is not installed on this machine." }, said);
                // QuickBooksInserted keeps the count it had before the press.
                Assert.Equal(exported, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM QuickBooksInserted")));
            }
            finally
            {
                RemoveBilling(member);
            }
        }

        [Fact]
        public void ChargeOnATaxedPlanIsInvoicedWithItsTaxSplitOut()
        {
            Database.ConnectElreRia();
            int member = Database.AddMember("Tara", "Billtest", false);
            // 8250 stands for 8.25 %, as the tax rate screen stores it.
            Database.Run("INSERT INTO TaxRates (TaxRate, Description) VALUES (8250, 'Billtest tax')");
            int rate = Convert.ToInt32(Database.Run("SELECT MAX(TaxRateID) FROM TaxRates WHERE Description = 'Billtest tax'"));
            Database.Run("INSERT INTO MembershipPlan (Name, ClubID, TaxRateID) VALUES ('Billtest Gold', 1, ?)", rate);
            int plan = Convert.ToInt32(Database.Run("SELECT MAX(PlanID) FROM MembershipPlan WHERE Name = 'Billtest Gold'"));
            AddChargeDue(member, 3, plan, 2500, rate);
            try
            {
                CSBilling billing = new CSBilling();
                // Called directly, PostPayments and CreateInvoices each report one item for the
                // member, with no screen or dialogs.
                Assert.Equal(1, billing.PostPayments(member));
                Assert.Equal(1, billing.CreateInvoices(member));

                // 2500 at 8.25 % is 206.25, rounded to 206.
                Assert.Equal(2706, Convert.ToInt32(Database.Run("SELECT Total FROM InvoiceDetails WHERE MemberID = ? AND Tax = 206", member)));
                // The invoice keeps the pre-tax 2500 in Total, and its Tax and GrandTotal carry
                // the 206 and the 2706.
                Assert.Equal(2500, Convert.ToInt32(Database.Run("SELECT Total FROM Invoices WHERE MemberID = ? AND Tax = 206 AND GrandTotal = 2706", member)));
            }
            finally
            {
                RemoveBilling(member);
                Database.Run("DELETE FROM MembershipPlan WHERE PlanID = ?", plan);
                Database.Run("DELETE FROM TaxRates WHERE TaxRateID = ?", rate);
            }
        }

        [Fact]
        public void PaymentBeyondTheInvoicesIsKeptOnAccount()
        {
            Database.ConnectElreRia();
            int member = Database.AddMember("Owen", "Billtest", false);
            int invoice = AddInvoice(member, 5000);
            try
            {
                // SalesTransaction is a shared instance; it is cleared before the cash is set and
                // again afterwards so its amounts do not leak into other tests.
                SalesTransaction.GetInstance().Init();
                SalesTransaction.GetInstance().CashAmount = 8000;
                // 8000 paid against one 5000 invoice: 5000 settles it and 3000 is left over.
                new CSBilling().AcceptPayment(member, 8000);
                SalesTransaction.GetInstance().Init();

                Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT RemainingBalance FROM Invoices WHERE InvoiceID = ?", invoice)));
                // The part applied to the invoice is recorded as a 'Payment Received' line of
                // -5000.
                Assert.Equal(-5000, Convert.ToInt32(Database.Run("SELECT Total FROM InvoiceDetails WHERE MemberID = ? AND Description = 'Payment Received'", member)));
                // The remainder becomes a 'Payment on account' line of -3000, as in the credit
                // test above.
                Assert.Equal(-3000, Convert.ToInt32(Database.Run("SELECT Total FROM InvoiceDetails WHERE MemberID = ? AND Description = 'Payment on account'", member)));
                // The member is left 3000 in credit.
                Assert.Equal(-3000, new CSBilling().GetCurrentAmountOwed(member));
            }
            finally
            {
                RemoveBilling(member);
            }
        }

        [Fact]
        public void PostPaymentRefusesNoMemberAndAZeroAmount()
        {
            Database.ConnectElreRia();
            int member = Database.AddMember("Zero", "Billtest", false);
            AddInvoice(member, 5000);
            try
            {
                // First with no member chosen, then with the member but no amount typed; each is
                // refused with its own single dialog.
                foreach (int chosen in new[] { 0, member })
                {
                    frmPostPayment.MemberID = chosen;
                    using (frmPostPayment form = new frmPostPayment())
                    {
                        form.Show();
                        List<string> said = WithDialogs(() => ((Button)form.Controls.Find("btnPostPayment", true)[0]).PerformClick());
                        // Single fails the test if a refusal shows more or fewer than one dialog.
                        Assert.Equal(chosen == 0 ? "You must select a member for this payment" : "You must enter an amount other than zero", said.Single());
                    }
                }
                // Neither refusal writes a ledger row or changes the 5000 owed.
                Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM GeneralLedger WHERE MemberID = ?", member)));
                Assert.Equal(5000, new CSBilling().GetCurrentAmountOwed(member));
            }
            finally
            {
                frmPostPayment.MemberID = 0;
                RemoveBilling(member);
            }
        }

        [Fact]
        public void EftBatchRefusesWithoutNachaSettingsAndLogsAMemberWithoutBankInformation()
        {
            Database.ConnectElreRia();
            string work = Database.EnterProgramFolder();
            string installDir = CSGlobals.InstallDir;
            bool demo = CSGlobals.isDemo;
            // As in the batch test above, the highest EftID before the run bounds what cleanup
            // removes.
            int lastEft = Convert.ToInt32(Database.Run("SELECT COALESCE(MAX(EftID), 0) FROM EFTtransactions"));
            int member = Database.AddMember("Noel", "Billtest", false);
            Database.Run("INSERT INTO MemberDetails (MemberID, InvoiceDelivery) VALUES (?, 'E')", member);
            int invoice = AddInvoice(member, 2500);
            try
            {
                CSGlobals.isDemo = false;
                CSGlobals.InstallDir = work;
                List<string> said = new List<string>();
                using (frmInvoiceDelivery delivery = new frmInvoiceDelivery())
                {
                    // The first run has no MerchantInfo row for the batch file and stops with the
                    // bank information message.
                    said.AddRange(WithDialogs(() => delivery.CreateNachaFile()));
                    // With the merchant row added, the second run gets past that check and reaches
                    // the member, who has no BankInformation row.
                    Database.Run("INSERT INTO MerchantInfo (ClubID, Station, EftType, ApplicationID, StoreID, StoreKey, Login1, PWD) VALUES (1, 1, ?, '76', 'NACHA', 'NACHATEST', 'login1', '')", CSConstants.EFT_TYPE_NACHA_FILE);
                    said.AddRange(WithDialogs(() => delivery.CreateNachaFile()));
                }

                Assert.Contains("There Was A Problem Obtaining Your NACHA Bank Information", said[0]);
                // The second run processes no records.
                Assert.Contains("There were 0 records processed for the NACHA file", said[1]);
                // The member's failed EFT row, status 'N', has its request logged with the reason.
                Assert.Equal("Unable to locate Members Info", Database.Run("SELECT ResultMessage FROM EftRequest WHERE EftID = (SELECT MAX(EftID) FROM EFTtransactions WHERE MemberID = ? AND Status = 'N')", member));
                // Neither run leaves a batch file in the work folder.
                Assert.Empty(Directory.GetFiles(work, "Nacha*.txt"));
                // The invoice is not settled when no draft was made.
                Assert.Equal(2500, Convert.ToInt32(Database.Run("SELECT RemainingBalance FROM Invoices WHERE InvoiceID = ?", invoice)));
            }
            finally
            {
                CSGlobals.isDemo = demo;
                CSGlobals.InstallDir = installDir;
                Database.Run("DELETE FROM EftRequest WHERE EftID > ?", lastEft);
                Database.Run("DELETE FROM EFTtransactions WHERE EftID > ?", lastEft);
                Database.Run("DELETE FROM MerchantInfo WHERE StoreKey = 'NACHATEST'");
                RemoveBilling(member);
            }
        }
    }
}
