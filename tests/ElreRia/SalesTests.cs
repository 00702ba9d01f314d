/*
 * Drives the Sales tab and its checkout through their controls and private handlers, then checks
 * the rows each sale, void, return, discount or saved sale posts. xUnit builds a new instance per
 * test. The constructor records the highest TransactionID, and Dispose deletes every row above it
 * in all tables with a TransactionID column, plus the Saletest and SALETEST rows the tests insert.
 * Each action that may open a dialog runs inside Answering, whose timer answers modal forms and
 * keeps what they said in _Said for the assertions. Prices are in cents, so an item at 750 shows
 * as 7.50.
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
    /// The Sales tab (InventoryScreen) and its checkout (frmCheckout) against the suite's
    /// database, driven through their buttons; every dialog they open is read and answered.
    /// </summary>
    public class SalesTests : IDisposable
    {
        /// <summary>
        /// Text of every dialog answered, in the order the timer reached them; some tests compare
        /// it whole, so an extra dialog changes the result.
        /// </summary>
        private readonly List<string> _Said = new List<string>();
        /// <summary>
        /// Highest TransactionID before the test; rows above it belong to the test and are deleted
        /// in Dispose.
        /// </summary>
        private readonly int _LastTransaction;
        /// <summary>
        /// Window the Sales tab is added to as a control, so it can be shown and receive events.
        /// </summary>
        private readonly Form _Host = new Form();

        public SalesTests()
        {
            Database.ConnectElreRia();
            // COALESCE gives 0 on an empty table, so every transaction posted then counts as the
            // test's.
            _LastTransaction = Convert.ToInt32(Database.Run("SELECT COALESCE(MAX(TransactionID), 0) FROM TransactionID"));
        }

        /// <summary>Removes what the sales posted and the items and members the test made.</summary>
        public void Dispose()
        {
            _Host.Close();
            // Lists every ElreRia table having a TransactionID column, so rows the sales posted
            // are removed even from tables no test names.
            string tables = (string)Database.Run("SELECT GROUP_CONCAT(TABLE_NAME) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = 'ElreRia' AND COLUMN_NAME = 'TransactionID'");
            foreach (string table in tables.Split(','))
                Database.Run("DELETE FROM " + table + " WHERE TransactionID > ?", _LastTransaction);
            // The remaining rows are found by their Saletest names, with child rows deleted before
            // the rows they point to.
            Database.Run("DELETE FROM InvoiceDetails WHERE Description LIKE 'Saletest%'");
            Database.Run("DELETE FROM SavedReceipt WHERE SavedTransactionID IN (SELECT SavedTransactionID FROM SavedGeneralLedger WHERE SavedIdentification LIKE 'Saletest%')");
            Database.Run("DELETE FROM SavedGeneralLedger WHERE SavedIdentification LIKE 'Saletest%'");
            Database.Run("DELETE FROM InventoryActions WHERE InventoryItemID IN (SELECT ItemID FROM InventoryItems WHERE SKU LIKE 'SALETEST%')");
            Database.Run("DELETE FROM InventoryItems WHERE SKU LIKE 'SALETEST%'");
            Database.Run("DELETE FROM Memberships WHERE MemberID IN (SELECT MemberID FROM Members WHERE LastName = 'Saletest')");
            Database.Run("DELETE FROM Invoices WHERE MemberID IN (SELECT MemberID FROM Members WHERE LastName = 'Saletest')");
            Database.Run("DELETE FROM Members WHERE LastName = 'Saletest'");
            Database.Run("DELETE FROM PaymentOptions WHERE LinkedTableID IN (SELECT PlanID FROM MembershipPlan WHERE Name LIKE 'Saletest%')");
            Database.Run("DELETE FROM MembershipPlan WHERE Name LIKE 'Saletest%'");
            // Turns membership selling back off, as ShowSalesWithAPlan turns it on.
            CSSecurityMembers.GetInstance().SellMemberships = false;
            CSGlobals.SellMembershipsFromSalesScreen = 0;
        }

        /// <summary>
        /// Reads one value as an int; used for counts, sums and IDs.
        /// </summary>
        private static int Value(string sql, params object[] values)
        {
            return Convert.ToInt32(Database.Run(sql, values));
        }

        /// <summary>
        /// price is in cents and onHand is the starting stock; the values go in by column order
        /// Description, OnHand, Price, SKU, and the new ID is looked up by SKU.
        /// </summary>
        private static int AddItem(string sku, string description, int price, int onHand)
        {
            Database.Run("INSERT INTO InventoryItems (Active, ClubID, DepartmentID, Description, ItemType, OnHand, Price, SKU) VALUES (1, 1, 1, ?, '0', ?, ?, ?)", description, onHand, price, sku);
            return Value("SELECT ItemID FROM InventoryItems WHERE SKU = ?", sku);
        }

        /// <summary>The Sales tab, shown, with its item tree read from the items made so far.</summary>
        private InventoryScreen ShowSales()
        {
            InventoryScreen sales = new InventoryScreen();
            _Host.Controls.Add(sales);
            _Host.Show();
            return sales;
        }

        /// <summary>Double-clicks the item in the Sales tab's tree, as a user adds it to the sale.</summary>
        private static void AddToSale(InventoryScreen sales, string description)
        {
            TreeView tree = Find<TreeView>(sales, "treeViewInventory");
            // Items sit one level below the top nodes; Single throws if the description is missing
            // or appears twice.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(d => d.Nodes.Cast<TreeNode>()).Single(n => n.Text == description);
            // The private double-click handler is called by reflection with the tree as sender, as
            // a real double-click would.
            typeof(InventoryScreen).GetMethod("treeViewInventory_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sales, new object[] { tree, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the job while a timer reads every dialog it opens into _Said and answers it once:
        /// fill answers the forms it knows (returning true), receipts are closed, a question about
        /// printing is declined and any other is answered Yes.
        /// </summary>
        private void Answering(Action job, Func<Form, bool> fill = null)
        {
            // Forms already handled; a later tick can see a dialog before it closes, and this
            // keeps it from being answered twice.
            HashSet<Form> done = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while a dialog
            // opened by job runs its own ShowDialog loop.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                // ToArray takes a snapshot, since closing a form changes Application.OpenForms
                // while it is walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !done.Contains(f)).ToArray())
                {
                    // Receipts are closed whether modal or not and are not recorded in _Said.
                    if (f is frmPrintReceipt)
                    {
                        done.Add(f);
                        f.Close();
                        continue;
                    }
                    // Other non-modal forms, the host among them, are left alone and looked at
                    // again on later ticks.
                    if (!f.Modal)
                        continue;
                    done.Add(f);
                    Form form = f;
                    // Answered from the dialog's own loop, so a dialog it opens is answered too.
                    form.BeginInvoke((Action)delegate
                    {
                        // Message boxes keep their text in a private msgbox_text field; any other
                        // form is recorded as its name plus its top-level controls' text, which is
                        // how frmChangeDue's 8.25 is seen.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        string said = text != null ? (string)text.GetValue(form) : form.Name + ": " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text));
                        _Said.Add(said);
                        // fill sees the form first; if it returns false, text containing print
                        // (lowercase) gets No and everything else Yes.
                        if (fill == null || !fill(form))
                            form.DialogResult = said.Contains("print") ? DialogResult.No : DialogResult.Yes;
                    });
                }
            };
            answer.Start();
            // The timer stops even if the job throws, so it cannot answer dialogs of the next
            // step.
            try { job(); }
            finally { answer.Stop(); }
        }

        /// <summary>Pays the checkout with what is given in each payment box.</summary>
        private static Func<Form, bool> Pay(string box, string amount)
        {
            // Returning true keeps Answering from also setting a DialogResult on the checkout;
            // other forms fall through to the default answers.
            return f =>
            {
                if (!(f is frmCheckout))
                    return false;
                Find<TextBox>(f, box).Text = amount;
                Click(f, "btnComplete");
                return true;
            };
        }

        /// <summary>
        /// The newest transaction posted since the test began: the sale or refund just checked out.
        /// </summary>
        private int SaleTransaction()
        {
            return Value("SELECT MAX(TransactionID) FROM GeneralLedger WHERE TransactionID > ?", _LastTransaction);
        }

        [Fact]
        public void CashSaleOfTwoItemsTakesStockAndGivesChange()
        {
            // Towel 7.50 with 10 on hand, water 4.25 with 5.
            int towel = AddItem("SALETEST1", "Saletest Towel", 750, 10);
            int water = AddItem("SALETEST2", "Saletest Water", 425, 5);
            InventoryScreen sales = ShowSales();
            AddToSale(sales, "Saletest Towel");
            AddToSale(sales, "Saletest Water");
            // 7.50 + 4.25 = 11.75; the box may show a leading $.
            Assert.Equal("11.75", Find<TextBox>(sales, "txtTotalSale").Text.TrimStart('$'));

            // 20.00 cash against 11.75 leaves 8.25 change, which frmChangeDue shows.
            Answering(() => Click(sales, "btnCheckOut"), Pay("txtCash", "20.00"));

            int sale = SaleTransaction();
            // Each item is sold once: 10 to 9 and 5 to 4.
            Assert.Equal(9, Value("SELECT OnHand FROM InventoryItems WHERE ItemID = ?", towel));
            Assert.Equal(4, Value("SELECT OnHand FROM InventoryItems WHERE ItemID = ?", water));
            Assert.Equal(1175, Value("SELECT SUM(TotalAmount) FROM GeneralLedger WHERE TransactionID = ? AND TableToLinkTo = 5", sale));
            // One Transactions row for each item.
            Assert.Equal(2, Value("SELECT COUNT(*) FROM Transactions WHERE TransactionID = ?", sale));
            Assert.Equal(1175, Value("SELECT PaymentAmount FROM TransactionPayments WHERE TransactionID = ? AND PaymentMethodID = 1", sale));
            // 2000 − 1175 = 825 cents, kept as a Change Due receipt line.
            Assert.Equal(825, Value("SELECT TotalAmount FROM Receipt WHERE TransactionID = ? AND Description = 'Change Due'", sale));
            Assert.Contains(_Said, s => s.StartsWith("frmChangeDue") && s.Contains("8.25"));
        }

        [Fact]
        public void EmptyOrUnderpaidSaleIsNotPosted()
        {
            AddItem("SALETEST1", "Saletest Towel", 750, 10);
            InventoryScreen sales = ShowSales();
            // With nothing on screen both buttons only warn; _Said must then hold exactly these
            // two messages in this order.
            Answering(() => Click(sales, "btnCheckOut"));
            Answering(() => Click(sales, "btnSaveSale"));
            Assert.Equal(new[] { "You have not selected anything to sell", "You have not selected anything to save" }, _Said);

            AddToSale(sales, "Saletest Towel");
            // Cash of 5.00 against 7.50 leaves 2.50 owed, which the checkout reports.
            Answering(() => Click(sales, "btnCheckOut"), f =>
            {
                if (f is frmCheckout)
                {
                    Find<TextBox>(f, "txtCash").Text = "5.00";
                    Click(f, "btnComplete");
                    // After the refused completion, Cancel closes the checkout without posting.
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                }
                return false;
            });

            Assert.Contains(_Said, s => s.Contains("2.50 remaining to be paid"));
            // Nothing reached GeneralLedger after the baseline.
            Assert.Equal(0, Value("SELECT COUNT(*) FROM GeneralLedger WHERE TransactionID > ?", _LastTransaction));
        }

        [Fact]
        public void VoidRestoresTheStockAndZeroesThePayment()
        {
            int towel = AddItem("SALETEST1", "Saletest Towel", 750, 10);
            InventoryScreen sales = ShowSales();
            AddToSale(sales, "Saletest Towel");
            Answering(() => Click(sales, "btnCheckOut"), Pay("txtCash", "7.50"));
            int sale = SaleTransaction();
            Assert.Equal(9, Value("SELECT OnHand FROM InventoryItems WHERE ItemID = ?", towel));

            // Voiding asks for a login, the transaction number and a reason; VoidAnswers fills
            // those and the confirmation is answered Yes.
            Answering(() => Click(sales, "btnCancelSale"), VoidAnswers(sale.ToString()));

            // The void puts the sold towel back: 9 to 10.
            Assert.Equal(10, Value("SELECT OnHand FROM InventoryItems WHERE ItemID = ?", towel));
            Assert.Equal(CSConstants.VOID, Value("SELECT SalesTypeID FROM GeneralLedger WHERE TransactionID = ? AND TableToLinkTo = 5", sale));
            Assert.Equal(0, Value("SELECT SUM(PaymentAmount) FROM TransactionPayments WHERE TransactionID = ?", sale));
            // The receipt line carries VOIDED and the reason VoidAnswers typed.
            Assert.Equal(1, Value("SELECT COUNT(*) FROM Receipt WHERE TransactionID = ? AND Description LIKE '%VOIDED%Saletest rang twice'", sale));
            Assert.Contains(_Said, s => s.Contains("Voiding sales transaction # " + sale));
        }

        /// <summary>Logs in as the administrator, names the transaction and gives the reason.</summary>
        private static Func<Form, bool> VoidAnswers(string transaction)
        {
            // Returning false for other forms leaves them to Answering's defaults, so the voiding
            // confirmation gets Yes; the login form is submitted by clicking btnOK rather than
            // setting a DialogResult.
            return f =>
            {
                if (f is frmLogin)
                {
                    Find<TextBox>(f, "txtUserID").Text = "admin";
                    Find<TextBox>(f, "txtPassword").Text = "admin";
                    Click(f, "btnOK");
                }
                else if (f is frmEnterTransactionID)
                {
                    Find<TextBox>(f, "txtTransactionID").Text = transaction;
                    f.DialogResult = DialogResult.OK;
                }
                else if (f is frmEnterDescription)
                {
                    Find<TextBox>(f, "txtDescription").Text = "Saletest rang twice";
                    f.DialogResult = DialogResult.OK;
                }
                else
                    return false;
                return true;
            };
        }

        [Fact]
        public void VoidRefusesAnUnknownOrVoidedTransaction()
        {
            // A ledger row 1000 past the baseline, already marked VOID; being above
            // _LastTransaction, Dispose removes it.
            Database.Run("INSERT INTO GeneralLedger (MemberID, TableToLinkTo, LinkedTableID, Amount, Quantity, TotalAmount, TransactionID, SalesTypeID) VALUES (0, 5, 0, 100, 1, 100, ?, ?)", _LastTransaction + 1000, CSConstants.VOID);
            InventoryScreen sales = ShowSales();

            // 2000 past the baseline names a transaction with no rows.
            Answering(() => Click(sales, "btnCancelSale"), VoidAnswers((_LastTransaction + 2000).ToString()));
            Answering(() => Click(sales, "btnCancelSale"), VoidAnswers((_LastTransaction + 1000).ToString()));

            // The unknown number gives exactly this message; the voided one gives a message
            // containing the already-voided text.
            Assert.Contains("Unable to find that transaction", _Said);
            Assert.Contains(_Said, s => s.Contains("This transaction has already been voided"));
        }
    
        [Fact]
        public void DiscountLowersThePricesPosted()
        {
            AddItem("SALETEST1", "Saletest Racket", 2000, 3);
            // Logged in as admin, who may apply discounts.
            CSCurrentUser.GetInstance().Login("admin", "admin");
            InventoryScreen sales = ShowSales();
            AddToSale(sales, "Saletest Racket");
            Find<CheckBox>(sales, "chbxApplyDiscount").Checked = true;
            Find<TextBox>(sales, "txtDiscountPercentage").Text = "15";
            Click(sales, "btnApplyDiscount");
            // 15% of 20.00 is 3.00, leaving 17.00.
            Assert.Equal("3.00", Find<TextBox>(sales, "txtDiscountApplied").Text.TrimStart('$'));
            Assert.Equal("17.00", Find<TextBox>(sales, "txtTotalSale").Text.TrimStart('$'));

            Answering(() => Click(sales, "btnCheckOut"), Pay("txtCash", "17.00"));

            int sale = SaleTransaction();
            // The ledger line is posted at the discounted 1700 cents, and cash pays 1700.
            Assert.Equal(1700, Value("SELECT Amount FROM GeneralLedger WHERE TransactionID = ? AND TableToLinkTo = 5", sale));
            Assert.Equal(1700, Value("SELECT PaymentAmount FROM TransactionPayments WHERE TransactionID = ? AND PaymentMethodID = 1", sale));
        }

        [Fact]
        public void DiscountIsRefusedWithoutPermissionOrAtTheHighestAllowed()
        {
            AddItem("SALETEST1", "Saletest Racket", 2000, 3);
            // GetInstance returns a shared instance, so logging out here clears any login left by
            // an earlier test.
            CSCurrentUser.GetInstance().Logout();
            CSSecurityInventory.GetInstance().ApplyDiscounts = false;
            InventoryScreen sales = ShowSales();
            AddToSale(sales, "Saletest Racket");
            CheckBox discount = Find<CheckBox>(sales, "chbxApplyDiscount");
            // Checking the box is refused: it unchecks itself and the not-permitted message is
            // shown.
            Answering(() => discount.Checked = true);
            Assert.False(discount.Checked);
            Assert.Contains(_Said, s => s.Contains(CSCurrentUser.GetInstance().NotPermittedToProceed));

            CSCurrentUser.GetInstance().Login("admin", "admin");
            discount.Checked = true;
            Find<TextBox>(sales, "txtDiscountPercentage").Text = "100";
            // 100% is refused with this message, and the total stays at the undiscounted 20.00.
            Answering(() => Click(sales, "btnApplyDiscount"));
            Assert.Contains("YOU CANNOT APPLY A DISCOUNT OVER 100 %", _Said);
            Assert.Equal("20.00", Find<TextBox>(sales, "txtTotalSale").Text.TrimStart('$'));
        }

        [Fact]
        public void SavedSaleIsRecalledAndCheckedOut()
        {
            int towel = AddItem("SALETEST1", "Saletest Towel", 750, 10);
            AddItem("SALETEST2", "Saletest Water", 425, 5);
            InventoryScreen sales = ShowSales();
            AddToSale(sales, "Saletest Towel");
            AddToSale(sales, "Saletest Water");
            // Saving stores both lines, 1175 cents, under the name and clears the screen to 0.00
            // with no $.
            SaveSale(sales, "Saletest Locker 5");
            Assert.Equal(1175, Value("SELECT SUM(TotalAmount) FROM SavedGeneralLedger WHERE SavedIdentification = 'Saletest Locker 5'"));
            Assert.Equal("0.00", Find<TextBox>(sales, "txtTotalSale").Text);

            RecallSavedSale(sales, "Saletest Locker 5");
            Assert.Equal("11.75", Find<TextBox>(sales, "txtTotalSale").Text.TrimStart('$'));
            // Checking out the recalled sale takes stock and removes its saved rows.
            Answering(() => Click(sales, "btnCheckOut"), Pay("txtCash", "11.75"));

            Assert.Equal(9, Value("SELECT OnHand FROM InventoryItems WHERE ItemID = ?", towel));
            Assert.Equal(0, Value("SELECT COUNT(*) FROM SavedGeneralLedger WHERE SavedIdentification = 'Saletest Locker 5'"));
        }

        /// <summary>Finds the member by card number, as the clerk does before ringing up a sale.</summary>
        private static void FindMember(InventoryScreen sales, string card)
        {
            Find<TextBox>(sales, "txtCardNumber").Text = card;
            Click(sales, "btnFindMember");
        }

        /// <summary>Saves the sale on the screen under the name given.</summary>
        private void SaveSale(InventoryScreen sales, string name)
        {
            Answering(() => Click(sales, "btnSaveSale"), f =>
            {
                // Other forms, such as a confirmation, get the default answers.
                if (!(f is frmSavedIdentifier))
                    return false;
                Find<TextBox>(f, "txtIdentifier").Text = name;
                f.DialogResult = DialogResult.OK;
                return true;
            });
        }

        /// <summary>Recalls the sale saved under the name given onto the screen.</summary>
        private void RecallSavedSale(InventoryScreen sales, string name)
        {
            Answering(() => Click(sales, "btnGetSavedSale"), f =>
            {
                if (!(f is frmGetSavedSale))
                    return false;
                // Single throws unless exactly one saved sale has this name; btnSelect is then
                // clicked.
                Find<ListView>(f, "lstSavedSales").Items.Cast<ListViewItem>().Single(i => i.Text == name).Selected = true;
                Click(f, "btnSelect");
                return true;
            });
        }

        [Fact]
        public void SavedSaleRecalledOverAnotherSaleIsCheckedOutAloneForItsMember()
        {
            AddItem("SALETEST1", "Saletest Towel", 750, 10);
            AddItem("SALETEST2", "Saletest Water", 425, 5);
            Database.Run("INSERT INTO Members (FirstName, LastName, CardNumber) VALUES ('Cy', 'Saletest', 'ST9003')");
            int member = Value("SELECT MemberID FROM Members WHERE CardNumber = 'ST9003'");
            InventoryScreen sales = ShowSales();
            FindMember(sales, "ST9003");
            AddToSale(sales, "Saletest Towel");
            SaveSale(sales, "Saletest Locker 6");

            // The member comes back, has water rung up, and the clerk recalls the saved sale.
            FindMember(sales, "ST9003");
            AddToSale(sales, "Saletest Water");
            // Recalling replaces what is on screen: the total is the towel's 7.50 alone, not
            // 11.75, and the member shown is the one the sale was saved for.
            RecallSavedSale(sales, "Saletest Locker 6");
            Assert.Equal("7.50", Find<TextBox>(sales, "txtTotalSale").Text.TrimStart('$'));
            Assert.Contains("(ST9003)", Find<TextBox>(sales, "txtMembersName").Text);
            Answering(() => Click(sales, "btnCheckOut"), Pay("txtCash", "7.50"));

            int sale = SaleTransaction();
            // One ledger line, posted to that member.
            Assert.Equal(1, Value("SELECT COUNT(*) FROM GeneralLedger WHERE TransactionID = ? AND TableToLinkTo = 5", sale));
            Assert.Equal(member, Value("SELECT MemberID FROM GeneralLedger WHERE TransactionID = ? AND TableToLinkTo = 5", sale));
        }

        [Fact]
        public void ReturnOfAPreviousSaleOverAnotherSaleRefundsThatSaleToItsMember()
        {
            AddItem("SALETEST1", "Saletest Towel", 750, 10);
            AddItem("SALETEST2", "Saletest Water", 425, 5);
            Database.Run("INSERT INTO Members (FirstName, LastName, CardNumber) VALUES ('Di', 'Saletest', 'ST9004')");
            int member = Value("SELECT MemberID FROM Members WHERE CardNumber = 'ST9004'");
            // The return is made while logged in as admin.
            CSCurrentUser.GetInstance().Login("admin", "admin");
            InventoryScreen sales = ShowSales();
            FindMember(sales, "ST9004");
            AddToSale(sales, "Saletest Towel");
            Answering(() => Click(sales, "btnCheckOut"), Pay("txtCash", "7.50"));
            int sale = SaleTransaction();

            // The member comes back with the towel, has water rung up, and the clerk returns the sale.
            FindMember(sales, "ST9004");
            AddToSale(sales, "Saletest Water");
            // The warning about items on screen is answered Yes by default; only the
            // transaction-number prompt is filled.
            Answering(() => Click(sales, "btnReturns"), f =>
            {
                if (!(f is frmEnterTransactionID))
                    return false;
                Find<TextBox>(f, "txtTransactionID").Text = sale.ToString();
                f.DialogResult = DialogResult.OK;
                return true;
            });
            Assert.Contains(_Said, s => s.Contains("There are items on the sales screen!"));
            // A refund total may show a minus sign or parentheses; trimmed, it is the towel's 7.50
            // without the water.
            Assert.Equal("7.50", Find<TextBox>(sales, "txtTotalSale").Text.Trim('$', '-', '(', ')'));
            Assert.Contains("(ST9004)", Find<TextBox>(sales, "txtMembersName").Text);
            Answering(() => Click(sales, "btnCheckOut"), Pay("txtCash", "7.50"));

            int refund = SaleTransaction();
            // The refund is a new transaction with one line, for the member of the original sale.
            Assert.NotEqual(sale, refund);
            Assert.Equal(1, Value("SELECT COUNT(*) FROM GeneralLedger WHERE TransactionID = ? AND TableToLinkTo = 5", refund));
            Assert.Equal(member, Value("SELECT MemberID FROM GeneralLedger WHERE TransactionID = ? AND TableToLinkTo = 5", refund));
        }

        [Fact]
        public void ReturnCancelledAtTheWarningAboutItemsOnScreenRefundsThoseItems()
        {
            int towel = AddItem("SALETEST1", "Saletest Towel", 750, 10);
            CSCurrentUser.GetInstance().Login("admin", "admin");
            InventoryScreen sales = ShowSales();
            AddToSale(sales, "Saletest Towel");
            Answering(() => Click(sales, "btnReturns"), f =>
            {
                // Only the warning is matched, by its top-level control text; other dialogs get
                // the default answers.
                if (!f.Controls.Cast<Control>().Any(c => c.Text.StartsWith("There are items on the sales screen!")))
                    return false;
                // Cancel leaves the items on screen to be refunded rather than sold, and the
                // checkout button then reads PROCESS REFUND.
                f.DialogResult = DialogResult.Cancel;
                return true;
            });
            Assert.Equal("PROCESS REFUND", Find<Button>(sales, "btnCheckOut").Text);
            Answering(() => Click(sales, "btnCheckOut"), Pay("txtCash", "7.50"));

            // Refunding posts −750 cents and puts the towel back in stock: 10 to 11.
            Assert.Equal(-750, Value("SELECT TotalAmount FROM GeneralLedger WHERE TransactionID = ? AND TableToLinkTo = 5", SaleTransaction()));
            Assert.Equal(11, Value("SELECT OnHand FROM InventoryItems WHERE ItemID = ?", towel));
        }

        [Fact]
        public void MembersSaleIsChargedToTheAccountAndItsVoidTakesEveryLineOffTheBill()
        {
            AddItem("SALETEST1", "Saletest Towel", 750, 10);
            AddItem("SALETEST2", "Saletest Water", 425, 5);
            Database.Run("INSERT INTO Members (FirstName, LastName, CardNumber) VALUES ('Ann', 'Saletest', 'ST9001')");
            int member = Value("SELECT MemberID FROM Members WHERE CardNumber = 'ST9001'");
            // The global accounting screen is replaced by a new one for the checkout and restored
            // in finally, so later tests see the original.
            AccountingScreen accounting = CSGlobals.AccountingScreen;
            CSGlobals.AccountingScreen = new AccountingScreen();
            InventoryScreen sales;
            try
            {
                sales = ShowSales();
                FindMember(sales, "ST9001");
                AddToSale(sales, "Saletest Towel");
                AddToSale(sales, "Saletest Water");
                // The whole 11.75 goes on account.
                Answering(() => Click(sales, "btnCheckOut"), Pay("txtOnAccount", "11.75"));
            }
            finally
            {
                CSGlobals.AccountingScreen = accounting;
            }

            int sale = SaleTransaction();
            // Both lines wait in InvoiceDetails with InvoiceID 0, and the 1175 cents also appear
            // in AccountsReceivable and TransactionPayments under payment method 4.
            Assert.Equal(1175, Value("SELECT SUM(Total) FROM InvoiceDetails WHERE MemberID = ? AND InvoiceID = 0", member));
            Assert.Equal(1175, Value("SELECT SUM(Amount) FROM AccountsReceivable WHERE TransactionID = ? AND MemberID = ? AND PaymentMethodID = 4", sale, member));
            Assert.Equal(1175, Value("SELECT PaymentAmount FROM TransactionPayments WHERE TransactionID = ? AND PaymentMethodID = 4", sale));

            // Billing puts both lines on the member's invoice before the sale is voided.
            Database.Run("INSERT INTO Invoices (MemberID, Total, GrandTotal, RemainingBalance) VALUES (?, 1175, 1175, 1175)", member);
            // Ties every detail line of the member to the one invoice inserted above.
            Database.Run("UPDATE InvoiceDetails SET InvoiceID = (SELECT InvoiceID FROM Invoices WHERE MemberID = ?) WHERE MemberID = ?", member, member);
            Answering(() => Click(sales, "btnCancelSale"), VoidAnswers(sale.ToString()));
            // The void removes both lines and takes the invoice balance from 1175 to 0.
            Assert.Equal(0, Value("SELECT COUNT(*) FROM InvoiceDetails WHERE MemberID = ?", member));
            Assert.Equal(0, Value("SELECT RemainingBalance FROM Invoices WHERE MemberID = ?", member));
        }

        /// <summary>
        /// The Sales tab with the plan "Saletest Gold" ($30.00 first payment) under Membership
        /// Plans in its tree, as a clerk allowed to sell memberships there sees it.
        /// </summary>
        private InventoryScreen ShowSalesWithAPlan()
        {
            // The PaymentOptions row links to this plan by its PlanID and sets a 3000-cent first
            // payment.
            Database.Run("INSERT INTO MembershipPlan (Name, ClubID, IsForSale, Deleted, Duration, Multiplier) VALUES ('Saletest Gold', 1, 1, 0, 'M', 1)");
            Database.Run("INSERT INTO PaymentOptions (Description, ClubID, LinkedToTable, LinkedTableID, FirstPaymentAmount, TotalCost) VALUES ('Saletest Monthly', 1, 3, ?, 3000, 3000)", Value("SELECT PlanID FROM MembershipPlan WHERE Name = 'Saletest Gold'"));
            // Both the right and the setting are turned on; Dispose turns them off again.
            CSSecurityMembers.GetInstance().SellMemberships = true;
            CSGlobals.SellMembershipsFromSalesScreen = 1;
            return ShowSales();
        }

        [Fact]
        public void CancelledCheckoutOfAMembershipLeavesNothingToCharge()
        {
            Database.Run("INSERT INTO Members (FirstName, LastName, CardNumber, Prospect) VALUES ('Bo', 'Saletest', 'ST9002', 0)");
            AddItem("SALETEST2", "Saletest Band", 500, 10); // the tree lists the plans only beside items
            InventoryScreen sales = ShowSalesWithAPlan();
            FindMember(sales, "ST9002");
            // Adding a plan opens the payment-plan chooser, and the first option is taken.
            Answering(() => AddToSale(sales, "Saletest Gold"), f =>
            {
                if (!(f is frmChoosePaymentPlan))
                    return false;
                Find<ListView>(f, "lstPaymentPlans").Items[0].Selected = true;
                Click(f, "btnSelect");
                return true;
            });
            // The 3000-cent first payment becomes the sale total.
            Assert.Equal("30.00", Find<TextBox>(sales, "txtTotalSale").Text.TrimStart('$'));

            Answering(() => Click(sales, "btnCheckOut"), f =>
            {
                if (!(f is frmCheckout))
                    return false;
                // A cancelled checkout writes no Memberships row for the member.
                f.DialogResult = DialogResult.Cancel;
                return true;
            });
            Assert.Equal(0, Value("SELECT COUNT(*) FROM Memberships WHERE MemberID = (SELECT MemberID FROM Members WHERE CardNumber = 'ST9002')"));

            // A second checkout finds nothing left to sell, and no payment is posted.
            Answering(() => Click(sales, "btnCheckOut"), Pay("txtCash", "30.00"));
            Assert.Contains("You have not selected anything to sell", _Said);
            Assert.Equal(0, Value("SELECT COUNT(*) FROM TransactionPayments WHERE TransactionID > ?", _LastTransaction));
        }

        [Fact]
        public void ScannedOrEditedItemIsSoldWhileAPlanIsSelected()
        {
            AddItem("SALETEST1", "Saletest Towel", 750, 10);
            InventoryScreen sales = ShowSalesWithAPlan();
            TreeView tree = Find<TreeView>(sales, "treeViewInventory");
            // The plan node sits under the Membership Plans top node; having it selected is the
            // state under test.
            TreeNode plan = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Membership Plans").Nodes.Cast<TreeNode>().Single(n => n.Text == "Saletest Gold");
            tree.SelectedNode = plan;
            TextBox itemNumber = Find<TextBox>(sales, "txtItemNumber");
            itemNumber.Text = "SALETEST1";
            // Enter in the item-number box goes through the private KeyDown handler, as a key
            // press would.
            MethodInfo keyDown = typeof(InventoryScreen).GetMethod("txtItemNumber_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            Answering(() => keyDown.Invoke(sales, new object[] { itemNumber, new KeyEventArgs(Keys.Enter) }));
            // The towel is added at 7.50 even though a plan is selected in the tree.
            Assert.Equal("7.50", Find<TextBox>(sales, "txtTotalSale").Text.TrimStart('$'));

            // The line is clicked, edited to two and saved with the plan selected again.
            tree.SelectedNode = plan;
            Control grid = Find(sales, "gridSales");
            // OnMouseDown is protected on Control, so it is invoked by reflection to press the
            // left button at (5, 25) on the grid and pick a line.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 25, 0) });
            // The first click opens the line for editing; the second, after the quantity is set to
            // 2, saves it.
            Click(sales, "buttonEditItem");
            Find<TextBox>(sales, "txtQuantity").Text = "2";
            Answering(() => Click(sales, "buttonEditItem"));

            // No dialog opened at all, and 2 × 7.50 = 15.00.
            Assert.Empty(_Said);
            Assert.Equal("15.00", Find<TextBox>(sales, "txtTotalSale").Text.TrimStart('$'));
        }

        [Fact]
        public void SaleWithoutAMemberCannotGoOnAccount()
        {
            AddItem("SALETEST1", "Saletest Towel", 750, 10);
            InventoryScreen sales = ShowSales();
            AddToSale(sales, "Saletest Towel");
            // Starts true, so the test fails if the checkout never opens and the handler never
            // runs.
            bool onAccount = true;
            Answering(() => Click(sales, "btnCheckOut"), f =>
            {
                if (!(f is frmCheckout))
                    return false;
                // Only the box's Enabled state is read; the checkout is then cancelled.
                onAccount = Find<TextBox>(f, "txtOnAccount").Enabled;
                f.DialogResult = DialogResult.Cancel;
                return true;
            });

            Assert.False(onAccount);
        }
    }
}
