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
        [Fact]
        public void ReturnReloadsTheCardItsNumberNames()
        {
            Database.ConnectElreRia();
            // The card starts with 500 on it.
            Database.Run("INSERT INTO GiftCards (CardNumber, CustomerID, OriginalAmount, CurrentAmount, ExpirationDate, ItemID) VALUES ('GCTEST1', 0, 500, 500, 0, 0)");
            List<string> messages = new List<string>();
            // Answers the dialogs ProcessGiftCard opens: the card number on the credit dialog, and
            // any message box is read and closed.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                // ToArray copies the list first, as closing a form changes Application.OpenForms
                // during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form is frmGiftCardCredit)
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
                // As frmCheckout applies a gift card amount on a return (transaction type 10).
                int applied = new ProcessPayment(1000, 10, 0).ProcessGiftCard();

                // The whole 1000 is applied and added to the card: 500 + 1000 = 1500, logged as
                // one action of 1000.
                Assert.Equal(1000, applied);
                // No message box was shown.
                Assert.Empty(messages);
                Assert.Equal(1500, Convert.ToInt32(Database.Run("SELECT CurrentAmount FROM GiftCards WHERE CardNumber = 'GCTEST1'")));
                Assert.Equal(1000, Convert.ToInt32(Database.Run("SELECT ActionAmount FROM GiftCardActions WHERE GiftCardID = (SELECT GiftCardID FROM GiftCards WHERE CardNumber = 'GCTEST1')")));
            }
            finally
            {
                // Stopped even on failure, so it does not answer the dialogs of later tests.
                answer.Stop();
                Database.Run("DELETE FROM GiftCardActions WHERE GiftCardID = (SELECT GiftCardID FROM GiftCards WHERE CardNumber = 'GCTEST1')");
                Database.Run("DELETE FROM GiftCards WHERE CardNumber = 'GCTEST1'");
            }
        }
    }
}
