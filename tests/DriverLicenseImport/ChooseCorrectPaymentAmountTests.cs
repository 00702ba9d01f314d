/*
 * Seeds one transaction with two receivable rows for a new member and a new plan. It then checks
 * that the payment amount dialog lists each amount under the plan's name. Once a row is checked
 * and Continue pressed, the dialog reports that row's amount. The seeded rows are deleted in
 * finally, whether or not an assertion fails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DriverLicenseImport;
using Xunit;

namespace Tests
{
    public class ChooseCorrectPaymentAmountTests
    {
        [Fact]
        public void ListsEachDueAmountOfTheTransactionAndHandsBackTheCheckedOne()
        {
            Database.ConnectElreRia();
            int member = Database.AddMember("Amy", "Amounttest", false);
            Database.Run("INSERT INTO MembershipPlan (Name) VALUES ('Amount Plan')");
            int plan = Convert.ToInt32(Database.Run("SELECT MAX(PlanID) FROM MembershipPlan"));
            // Both rows share the fixed transaction ID 777001, which the dialog is opened with and
            // which cleanup deletes by. Amounts are stored in hundredths: 1000 shows as "10.00".
            Database.Run("INSERT INTO AccountsReceivable (TransactionID, MemberID, Amount, DueDate) VALUES (?, ?, 1000, 20270101), (?, ?, 2500, 20270201)", 777001, member, 777001, member);
            try
            {
                ChooseCorrectPaymentAmount dialog = new ChooseCorrectPaymentAmount(plan, 777001);
                ListView list = (ListView)dialog.Controls.Find("lstChooseAmount", true)[0];
                Assert.Equal(new[] { "10.00", "25.00" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray());
                Assert.Equal("Amount Plan", list.Items[0].Text);

                dialog.Show();
                list.Items[1].Checked = true;
                ((Button)dialog.Controls.Find("btnContinue", true)[0]).PerformClick();
                // AmountSelected gives the stored value of the checked second row, 2500, not its
                // displayed "25.00".
                Assert.Equal(2500, dialog.AmountSelected);
            }
            finally
            {
                Database.Run("DELETE FROM AccountsReceivable WHERE TransactionID = 777001");
                Database.Run("DELETE FROM MembershipPlan WHERE PlanID = ?", plan);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", member);
            }
        }
    }
}
