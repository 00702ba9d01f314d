using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    /// <summary>Amounts as the programs show them under the locale that test.sh and start.sh set.</summary>
    public class LocaleTests
    {
        [Fact]
        public void PaymentPlanChoiceShowsAmountsInDollars()
        {
            Database.ConnectElreRia();
            using (frmChoosePaymentPlan choose = new frmChoosePaymentPlan())
            {
                // a plan with no payment options lists one row of zero amounts
                choose.CurrentPlanID = 987654;
                ListView plans = (ListView)choose.Controls.Find("lstPaymentPlans", true)[0];
                Assert.Equal("$0.00", plans.Items[0].SubItems[1].Text);
            }
        }
    }
}
