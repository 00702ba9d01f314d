/*
 * Drives the Memberships tab by calling its click handlers by name and answering each dialog they
 * open through the shared Dialogs helper's Answers callback. It then checks the rows written to
 * MembershipPlan, MemberType and PaymentOptions, and what the tab's lists show. Each test first
 * calls Open, which builds a fresh MembershipsScreen on the one host form and can select a plan so
 * the payment-plan buttons act on it. Test rows carry the Mshiptest prefix, and Dispose, which
 * xUnit runs after every test whether it passed or failed, removes them by that prefix.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Memberships tab's jobs through the screen's own button handlers against the suite's
    /// database, the dialogs they open answered as a user would. The test plans and types are
    /// named "Mshiptest".
    /// </summary>
    public class MembershipsTests : IDisposable
    {
        /// <summary>
        /// Each test sets Answers to a callback that fills and confirms the forms it recognizes and
        /// returns false for any other form.
        /// </summary>
        readonly MembersTests.Dialogs dialogs = new MembersTests.Dialogs();
        /// <summary>
        /// Once Open adds the screen to the host, disposing the host in Dispose also disposes the
        /// screen as its child control.
        /// </summary>
        readonly Form host = new Form();
        MembershipsScreen screen;

        public void Dispose()
        {
            dialogs.Dispose();
            host.Dispose();
            // Payment options go first because they are found through the plans' PlanIDs, which
            // the next statement deletes; in the reverse order they could no longer be matched.
            Database.Run("DELETE FROM PaymentOptions WHERE LinkedTableID IN (SELECT PlanID FROM MembershipPlan WHERE Name LIKE 'Mshiptest%')");
            Database.Run("DELETE FROM MembershipPlan WHERE Name LIKE 'Mshiptest%'");
            // Member types carry the prefix in Description, not in a Name column.
            Database.Run("DELETE FROM MemberType WHERE Description LIKE 'Mshiptest%'");
        }

        static void Click(object form, string handler)
        {
            MembersTests.Dialogs.Click(form, handler);
        }

        static T Find<T>(Control owner, string name) where T : Control
        {
            return MembersTests.Dialogs.Find<T>(owner, name);
        }

        /// <summary>Opens the tab, with the plan of this name clicked in its list when there is one.</summary>
        void Open(string plan)
        {
            screen = new MembershipsScreen();
            host.Controls.Add(screen);
            host.Show();
            // With plan null, or a name not in the list, FirstOrDefault gives null and nothing is
            // selected; setting Selected plays the user's click on the plan.
            ListViewItem item = Find<ListView>(screen, "MembershipPlanListView").Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == plan);
            if (item != null)
                item.Selected = true;
        }

        [Fact]
        public void AddPlanWritesThePlanWithItsDurationAndWarning()
        {
            Open(null);
            // The add can open the plan form, then start-question, duration and warning forms.
            // Each is answered by posting its button click with BeginInvoke, so the click runs
            // from the dialog's own message loop once it is shown, not inside this callback.
            dialogs.Answers = f =>
            {
                // Only the plan form in its Continue state is filled; in any other state the form
                // falls through to return false.
                if (f is frmAddMembershipPlan && Find<Button>(f, "btnSave").Text == "Continue")
                {
                    Find<TextBox>(f, "txtName").Text = "Mshiptest Gold";
                    Find<TextBox>(f, "txtInitiationFee").Text = "50.00";
                    f.BeginInvoke((Action)delegate { Click(f, "btnSave_Click"); });
                }
                else if (f is frmPlanStartQuestion)
                    f.BeginInvoke((Action)delegate { Click(f, "btnDayOfSale_Click"); });
                else if (f is frmMembershipDuration || f is frmMembershipExpirationWarning)
                {
                    // six months; warned two weeks before
                    Find<ComboBox>(f, "cbxDuration").SelectedIndex = f is frmMembershipDuration ? 2 : 1;
                    // Per the assertion below, these indices give Duration M with Multiplier 6,
                    // and a warning of W with 2.
                    Find<ComboBox>(f, "cbxMultiplier").SelectedIndex = f is frmMembershipDuration ? 5 : 1;
                    f.BeginInvoke((Action)delegate { Click(f, "btnContinue_Click"); });
                }
                else
                    return false;
                return true;
            };
            Click(screen, "cmdAddMembershipPlan_Click");

            // The 50.00 fee reads back as 5000, so it is stored in hundredths. IsForSale + 0 turns
            // the flag into a number so CONCAT_WS prints 1, and Deleted = 0 keeps a soft-deleted
            // plan of the same name from matching.
            Assert.Equal("1 1 5000 M 6 W 2", Database.Run("SELECT CONCAT_WS(' ', ClubID, IsForSale + 0, InitiationFee, Duration, Multiplier, WarningDuration, WarningMultiplier) FROM MembershipPlan WHERE Name = 'Mshiptest Gold' AND Deleted = 0"));
            Assert.Contains("Mshiptest Gold", Find<ListView>(screen, "MembershipPlanListView").Items.Cast<ListViewItem>().Select(i => i.Text));
        }

        [Fact]
        public void MembershipTypeIsAddedThenRemoved()
        {
            Open(null);
            int added = 0;
            dialogs.Answers = f =>
            {
                if (!(f is frmAddMemberType))
                    return false;
                Find<TextBox>(f, "txtNewMemberType").Text = "Mshiptest Student";
                Click(f, "buttonAdd_Click");
                // Counted here, between the add and the remove, because after buttonRemove the row
                // is gone and the final assert expects 0.
                added = Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM MemberType WHERE Description = 'Mshiptest Student'"));
                ListBox list = Find<ListBox>(f, "listBoxMemberType");
                // FindIndex gives -1 if the new type isn't listed, which leaves nothing selected
                // for the remove.
                list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(t => t.ToString() == "Mshiptest Student");
                Click(f, "buttonRemove_Click");
                Click(f, "buttonDone_Click");
                return true;
            };
            Click(screen, "cmdAddMembershipType_Click");

            Assert.Equal(1, added);
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM MemberType WHERE Description = 'Mshiptest Student'")));
        }

        [Fact]
        public void PaymentPlanTotalsTheFirstRecurringAndLastPayments()
        {
            // Inserted straight into the table, so this test doesn't depend on the add-plan
            // dialogs.
            Database.Run("INSERT INTO MembershipPlan (Name, ClubID, IsForSale, Deleted, Duration, Multiplier) VALUES ('Mshiptest Annual', 1, 1, 0, 'Y', 1)");
            Open("Mshiptest Annual");
            string shown = null;
            dialogs.Answers = f =>
            {
                if (!(f is frmAddPaymentOption))
                    return false;
                Find<TextBox>(f, "txtDescription").Text = "Monthly";
                // Each amount's LostFocus handler is called by hand, as moving focus would call
                // it, so the form can act on each amount before the total is read.
                foreach (string[] amount in new[] { new[] { "txtFirstPayment", "50.00" }, new[] { "txtRecurringPayments", "25.00" }, new[] { "txtLastPayment", "10.00" } })
                {
                    Find<TextBox>(f, amount[0]).Text = amount[1];
                    Click(f, amount[0] + "_LostFocus");
                }
                Find<ComboBox>(f, "comboBoxFrequency").SelectedIndex = 3;
                Find<TextBox>(f, "txtHowManyPayments").Text = "12";
                // Read before saving. Worked: 50.00 first + 12 × 25.00 recurring + 10.00 last =
                // 360.00.
                shown = Find<TextBox>(f, "txtTotalCost").Text;
                Click(f, "saveButton_Click");
                return true;
            };
            Click(screen, "cmdAddPaymentPlan_Click");

            Assert.Equal("360.00", shown);
            // The same figures in hundredths (5000, 2500, 1000), a count of 12 and a total of
            // 36000, with frequency index 3 saved as M.
            Assert.Equal("5000 2500 1000 12 36000 M", Database.Run("SELECT CONCAT_WS(' ', FirstPaymentAmount, PaymentsAmount, LastPaymentAmount, NumberOfPayments, TotalCost, RecurringFrequency) FROM PaymentOptions WHERE LinkedToTable = 3 AND LinkedTableID = (SELECT PlanID FROM MembershipPlan WHERE Name = 'Mshiptest Annual')"));
            // Column 5 of the tab's payment plan list shows the plan's total.
            Assert.Equal("360.00", Find<ListView>(screen, "lstPaymentPlans").Items[0].SubItems[5].Text);
        }

        [Fact]
        public void RemovingOnAPlanWithoutPaymentPlansLeavesTheOtherPlansOne()
        {
            foreach (string name in new[] { "Mshiptest Annual", "Mshiptest Bare" })
                Database.Run("INSERT INTO MembershipPlan (Name, ClubID, IsForSale, Deleted, Duration, Multiplier) VALUES (?, 1, 1, 0, 'Y', 1)", name);
            // One payment option is linked to Annual only; Bare has none.
            Database.Run("INSERT INTO PaymentOptions (Description, LinkedToTable, LinkedTableID, ClubID) SELECT 'Monthly', 3, PlanID, 1 FROM MembershipPlan WHERE Name = 'Mshiptest Annual'");
            Open("Mshiptest Annual");
            // Bare is selected after Annual, as a user moving on to the plan with no payment
            // options would select it.
            Find<ListView>(screen, "MembershipPlanListView").Items.Cast<ListViewItem>().Single(i => i.Text == "Mshiptest Bare").Selected = true;
            Click(screen, "cmdRemovePaymentPlan_Click");

            Assert.Contains("MessageBoxForm: You must select a payment option to delete", dialogs.Seen);
            // Annual's option still has Deleted = 0, so the remove did not fall back on the option
            // listed for the plan selected earlier.
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT Deleted FROM PaymentOptions WHERE Description = 'Monthly' AND LinkedTableID = (SELECT PlanID FROM MembershipPlan WHERE Name = 'Mshiptest Annual')")));
        }

        [Fact]
        public void MembershipTypeOver64CharactersIsRefused()
        {
            Open(null);
            dialogs.Answers = f =>
            {
                if (!(f is frmAddMemberType))
                    return false;
                // The 10-character prefix plus 55 x's makes 65 characters, one over the limit of
                // 64 that the message names.
                Find<TextBox>(f, "txtNewMemberType").Text = "Mshiptest " + new string('x', 55);
                MembersTests.Dialogs.ClickThenClose(f, "buttonAdd_Click");
                return true;
            };
            Click(screen, "cmdAddMembershipType_Click");

            Assert.Contains("MessageBoxForm: Member type must be 64 characters or less", dialogs.Seen);
            // Any Mshiptest type at all would mean the over-long one was written.
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM MemberType WHERE Description LIKE 'Mshiptest%'")));
        }

        [Fact]
        public void PaymentPlanIsRefusedWhenItsRecurringAmountCountAndFrequencyDisagree()
        {
            Database.Run("INSERT INTO MembershipPlan (Name, ClubID, IsForSale, Deleted, Duration, Multiplier) VALUES ('Mshiptest Annual', 1, 1, 0, 'Y', 1)");
            Open("Mshiptest Annual");
            dialogs.Answers = f =>
            {
                if (!(f is frmAddPaymentOption))
                    return false;
                // Posted with BeginInvoke so all three tries run on the dialog once it is showing;
                // setting DialogResult to Cancel then closes it without a save.
                f.BeginInvoke((Action)delegate
                {
                    // recurring amount, number of payments, frequency (3 is monthly)
                    foreach (string[] plan in new[] { new[] { "25.00", "12", "0" }, new[] { "25.00", "0", "3" }, new[] { "0.00", "12", "3" } })
                    {
                        // Each try leaves exactly one value unset: frequency index 0, zero
                        // payments, then a zero amount. That order matches the three messages
                        // expected below.
                        Find<TextBox>(f, "txtRecurringPayments").Text = plan[0];
                        Click(f, "txtRecurringPayments_LostFocus");
                        Find<TextBox>(f, "txtHowManyPayments").Text = plan[1];
                        Find<ComboBox>(f, "comboBoxFrequency").SelectedIndex = int.Parse(plan[2]);
                        Click(f, "saveButton_Click");
                    }
                    f.DialogResult = DialogResult.Cancel;
                });
                return true;
            };
            Click(screen, "cmdAddPaymentPlan_Click");

            // Substring(16) drops the prefix "MessageBoxForm: " (14 letters plus colon and space),
            // leaving the texts in the order the tries ran.
            Assert.Equal(new[] { "You must select a recurring frequency for the payments", "You must enter how many recurring payments are to be made", "You must enter an amount for the recurring payments" },
                dialogs.Seen.Where(d => d.StartsWith("MessageBoxForm: ")).Select(d => d.Substring(16)));
            // None of the refused tries saved a payment option.
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM PaymentOptions WHERE LinkedTableID = (SELECT PlanID FROM MembershipPlan WHERE Name = 'Mshiptest Annual')")));
        }
    }
}
