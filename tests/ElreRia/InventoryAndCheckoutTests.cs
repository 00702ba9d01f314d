/*
 * Drives the Sales and Inventory tabs, the checkout dialog and the guest-pass sale through their
 * controls against the ElreRia database, then checks the rows they leave. Each test starts a timer
 * from Answer. On each tick the timer handles the dialogs the code under test opens: it pays
 * checkout in cash, closes message boxes, receipts and change-due forms, and passes any other form
 * to a handler the test supplies. Tests that post sales first note the highest TransactionID,
 * compare only payments above it, and delete everything above it in finally. Every test stops its
 * timer and undoes its changes in finally.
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
    public class InventoryAndCheckoutTests
    {
        /// <summary>
        /// Answers the dialogs a sale opens: the given handler fills its own form, checkout is paid
        /// in cash with the amount given, and message boxes and receipts are read and closed.
        /// </summary>
        private static Timer Answer(string cash, List<string> seen, Action<Form> fill)
        {
            // A Windows Forms timer ticks on the UI thread's message loop, and a modal dialog
            // keeps that loop running. That is how the handler reaches dialogs opened from inside
            // a button click the test is still waiting on.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                // The open-forms list is copied first, because closing a form inside the loop
                // changes Application.OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Each form is handled once. Its type name plus hash code is recorded on first
                    // sight, and later ticks skip it, so a button is not clicked again while its
                    // form is still closing.
                    if (seen.Contains(form.GetType().Name + form.GetHashCode()))
                        continue;
                    seen.Add(form.GetType().Name + form.GetHashCode());
                    // The second entry holds the form's type and the text of its top-level
                    // controls. Tests search it for frmChangeDue or for a message such as
                    // DENIEDDEMO.
                    seen.Add(form.GetType().Name + ": " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                    // Passing null cash leaves checkout to the test, as the refund and card tests
                    // drive it themselves.
                    if (form is frmCheckout && cash != null)
                    {
                        Find(form, "txtCash").Text = cash;
                        Click(form, "btnComplete");
                    }
                    else if (form is frmCSMessageBox || form is frmPrintReceipt || form is frmChangeDue)
                        form.Close();
                    else if (fill != null)
                        fill(form);
                }
            };
            answer.Start();
            // The caller owns the timer and must stop it in finally, or it keeps answering dialogs
            // in later tests.
            return answer;
        }

        private static int LastTransactionID()
        {
            // COALESCE turns an empty table into 0, so "TransactionID > 0" then covers every new
            // payment.
            return Convert.ToInt32(Database.Run("SELECT COALESCE(MAX(TransactionID), 0) FROM TransactionPayments"));
        }

        /// <summary>Removes what the sales posted after the given transaction.</summary>
        private static void DeleteTransactionsAfter(int transactionID)
        {
            // Lists, comma-joined, every table in the ElreRia schema that has a TransactionID
            // column, so the cleanup reaches all of them without naming any.
            string tables = (string)Database.Run("SELECT GROUP_CONCAT(TABLE_NAME) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = 'ElreRia' AND COLUMN_NAME = 'TransactionID'");
            foreach (string table in tables.Split(','))
                Database.Run("DELETE FROM " + table + " WHERE TransactionID > ?", transactionID);
        }

        [Fact]
        public void ItemAddedOnTheInventoryTabIsSoldOnTheSalesTab()
        {
            Database.ConnectElreRia();
            int lastTransaction = LastTransactionID();
            // Grants the inventory-edit right the Add Item path needs. It is switched back off in
            // finally.
            CSSecurityInventory.GetInstance().EditInventory = true;
            List<string> seen = new List<string>();
            Form host = new Form();
            InventoryScreen sales = new InventoryScreen();
            InventoryControlScreen inventory = new InventoryControlScreen();
            host.Controls.Add(sales);
            host.Show();
            Timer answer = Answer("7.50", seen, delegate (Form form)
            {
                if (form is frmAddEditInventoryItem)
                {
                    Find(form, "txtDescription").Text = "Invtest Towel";
                    Find(form, "txtSKU").Text = "INVTEST1";
                    Find(form, "txtPrice").Text = "7.50";
                    Find(form, "txtOnHand").Text = "10";
                    Click(form, "btnSave");
                }
            });
            try
            {
                host.Controls.Add(inventory);
                inventory.BringToFront();
                Click(inventory, "btnAddItem");
                Assert.Equal("Invtest Towel", ((ListView)Find(inventory, "lstItems")).Items.Cast<ListViewItem>().Select(i => i.Text).Single(t => t == "Invtest Towel"));
                // The filter checks what the dialog saved: "7.50" stored as 750 cents, 10 on hand,
                // club and department 1, and the item active and not deleted.
                int itemID = Convert.ToInt32(Database.Run("SELECT ItemID FROM InventoryItems WHERE SKU = 'INVTEST1' AND Deleted = 0 AND Active <> 0 AND ClubID = 1 AND DepartmentID = 1 AND Price = 750 AND OnHand = 10"));
                // Adding an item raises this shared flag, which the Sales tab reads.
                Assert.True(CSGlobals.InventoryAdded);

                // The Sales tab reloads its tree when it next paints, then sells the item from it.
                sales.BringToFront();
                // Refresh paints at once, so the tree reload and the clearing of InventoryAdded
                // have happened before the next assert.
                sales.Refresh();
                Assert.False(CSGlobals.InventoryAdded);
                TreeView tree = (TreeView)Find(sales, "treeViewInventory");
                // Items sit one level down, under their department nodes. Single fails if the name
                // is missing or appears twice.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(d => d.Nodes.Cast<TreeNode>()).Single(n => n.Text == "Invtest Towel");
                // The double-click handler is private, so it is invoked through reflection with
                // the tree as sender, as a real double-click would call it.
                typeof(InventoryScreen).GetMethod("treeViewInventory_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sales, new object[] { tree, EventArgs.Empty });
                // The checkout that opens is paid 7.50 in cash by the timer, which then closes the
                // receipt and change dialogs.
                Click(sales, "btnCheckOut");

                // One unit sold, so the 10 on hand becomes 9.
                Assert.Equal(9, Convert.ToInt32(Database.Run("SELECT OnHand FROM InventoryItems WHERE ItemID = ?", itemID)));
                Assert.Equal(750, Convert.ToInt32(Database.Run("SELECT SUM(PaymentAmount) FROM TransactionPayments WHERE TransactionID > ?", lastTransaction)));
            }
            finally
            {
                answer.Stop();
                host.Close();
                CSSecurityInventory.GetInstance().EditInventory = false;
                // Transaction rows go first, then the item's inventory actions, then the item
                // itself.
                DeleteTransactionsAfter(lastTransaction);
                Database.Run("DELETE FROM InventoryActions WHERE InventoryItemID IN (SELECT ItemID FROM InventoryItems WHERE SKU = 'INVTEST1')");
                Database.Run("DELETE FROM InventoryItems WHERE SKU = 'INVTEST1'");
            }
        }

        [Fact]
        public void RefundIsShownAndTakenAsTheAmountGivenBack()
        {
            List<string> seen = new List<string>();
            // As the Sales tab hands a 15.52 return to checkout.
            frmCheckout.TotalDue = -1552;
            frmCheckout.SubTotal = -1450;
            frmCheckout.TaxDue = -102;
            frmCheckout checkout = new frmCheckout();
            checkout.IsReturn = true;
            // SalesTransaction is a shared singleton. Init clears it so that CashAmount reflects
            // only this checkout, and it is cleared again in finally.
            SalesTransaction.GetInstance().Init();
            Timer answer = Answer(null, seen, null);
            try
            {
                checkout.Show();
                // The label shows the refund as a positive amount, with no minus sign.
                Assert.EndsWith("15.52", Find(checkout, "lblTotals").Text);
                Assert.DoesNotContain("-", Find(checkout, "lblTotals").Text);
                Assert.StartsWith("Remaining to refund", Find(checkout, "lblRemaining").Text);
                Assert.EndsWith("15.52", Find(checkout, "lblRemaining").Text);

                // Giving back exactly 15.52 leaves no change, so no frmChangeDue should appear.
                Find(checkout, "txtCash").Text = "15.52";
                Click(checkout, "btnComplete");

                Assert.Equal(DialogResult.OK, checkout.DialogResult);
                // The cash given back is stored as a positive 1552 cents.
                Assert.Equal(1552, SalesTransaction.GetInstance().CashAmount);
                Assert.DoesNotContain(seen, s => s.StartsWith("frmChangeDue"));
            }
            finally
            {
                answer.Stop();
                checkout.Close();
                SalesTransaction.GetInstance().Init();
            }
        }

        [Fact]
        public void GuestPassSalePaysForEveryPass()
        {
            Database.ConnectElreRia();
            int lastTransaction = LastTransactionID();
            int memberID = Database.AddMember("Gus", "Guestpasstest", false);
            // At 750 cents a pass, 3 passes cost 2250 cents, which is the 22.50 the timer pays, so
            // no change is due.
            Database.Run("UPDATE GuestPassSettings SET UnitCost = 750");
            List<string> seen = new List<string>();
            Timer answer = Answer("22.50", seen, null);
            try
            {
                frmSellGuestUnits.MemberID = memberID;
                frmSellGuestUnits sell = new frmSellGuestUnits();
                ((NumericUpDown)Find(sell, "nudUnits")).Value = 3;
                sell.Show();
                Click(sell, "btnSell");

                Assert.Equal(2250, Convert.ToInt32(Database.Run("SELECT SUM(PaymentAmount) FROM TransactionPayments WHERE TransactionID > ?", lastTransaction)));
                Assert.DoesNotContain(seen, s => s.StartsWith("frmChangeDue"));
            }
            finally
            {
                answer.Stop();
                DeleteTransactionsAfter(lastTransaction);
                Database.Run("UPDATE GuestPassSettings SET UnitCost = 0");
                Database.Run("DELETE FROM GuestPasses WHERE MemberID = ?", memberID);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", memberID);
            }
        }

        [Fact]
        public void CheckoutCardPaymentTakesCSEftsAnswer()
        {
            Database.ConnectElreRia();
            // The highest EftID before the charge bounds both the check and the cleanup.
            int lastEft = Convert.ToInt32(Database.Run("SELECT COALESCE(MAX(EftID), 0) FROM EFTtransactions"));
            List<string> seen = new List<string>();
            frmCheckout.TotalDue = 2500;
            frmCheckout checkout = new frmCheckout();
            Timer answer = Answer(null, seen, null);
            try
            {
                // Behind the checkout's demo check; CSEft gives this unregistered copy its demo answer.
                int approved;
                // ChargeCard reports the outcome through its return value and the approved amount
                // through the out argument. A denial gives false and 0.
                bool ok = checkout.ChargeCard(false, 2500, out approved);

                Assert.False(ok);
                Assert.Equal(0, approved);
                Assert.Contains(seen, s => s.StartsWith("frmCSMessageBox") && s.Contains("DENIEDDEMO"));
                // The denial's result message is both shown in a message box and stored in
                // EftRequest.
                Assert.Equal("DENIEDDEMO", (string)Database.Run("SELECT ResultMessage FROM EftRequest WHERE EftID > ?", lastEft));
            }
            finally
            {
                answer.Stop();
                checkout.Close();
                Database.Run("DELETE FROM EftRequest WHERE EftID > ?", lastEft);
                Database.Run("DELETE FROM EFTtransactions WHERE EftID > ?", lastEft);
            }
        }
    }
}
