using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    public class GiftCardTests
    {
        /// <summary>
        /// A return reloads the card its number names; a sale takes what the card holds, up to the
        /// amount. Either way the action is logged with its amount and the time of day (HHMMSS).
        /// </summary>
        [Theory]
        [InlineData(10, 1000, 1500)]
        [InlineData(9, 500, 0)]
        public void CardItsNumberNamesIsAppliedAndTheActionLoggedWithItsTime(int transactionType, int applied, int balance)
        {
            Database.ConnectElreRia();
            Database.Run("INSERT INTO GiftCards (CardNumber, CustomerID, OriginalAmount, CurrentAmount, ExpirationDate, ItemID) VALUES ('GCTEST1', 0, 500, 500, 0, 0)");
            List<string> messages = new List<string>();
            // Answers the dialogs ProcessGiftCard opens: the card number on the credit or purchase
            // dialog, and any message box is read and closed.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form is frmGiftCardCredit || form is frmGiftCardPurchase)
                    {
                        form.Controls.Find("txtCardNumber", true)[0].Text = "GCTEST1";
                        ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
                    }
                    else if (form is frmCSMessageBox)
                    {
                        messages.Add(string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                        form.Close();
                    }
                }
            };
            answer.Start();
            try
            {
                int before = CSUtilities.GetTime(DateTime.Now);
                // As frmCheckout applies a gift card amount of $10.00 (transaction type 9 on a
                // sale, 10 on a return).
                Assert.Equal(applied, new ProcessPayment(1000, transactionType, 0).ProcessGiftCard());

                Assert.Empty(messages);
                Assert.Equal(balance, Convert.ToInt32(Database.Run("SELECT CurrentAmount FROM GiftCards WHERE CardNumber = 'GCTEST1'")));
                Assert.Equal(applied, Convert.ToInt32(Database.Run("SELECT ActionAmount FROM GiftCardActions WHERE GiftCardID = (SELECT GiftCardID FROM GiftCards WHERE CardNumber = 'GCTEST1')")));
                Assert.InRange(Convert.ToInt32(Database.Run("SELECT ActionTime FROM GiftCardActions WHERE GiftCardID = (SELECT GiftCardID FROM GiftCards WHERE CardNumber = 'GCTEST1')")),
                    before, CSUtilities.GetTime(DateTime.Now));
            }
            finally
            {
                answer.Stop();
                Database.Run("DELETE FROM GiftCardActions WHERE GiftCardID = (SELECT GiftCardID FROM GiftCards WHERE CardNumber = 'GCTEST1')");
                Database.Run("DELETE FROM GiftCards WHERE CardNumber = 'GCTEST1'");
            }
        }
    }
}
