/*
 * Drives the vendor and commission setup dialogs through their controls, then reads back from the
 * ElreRia database what Save stored. Each test works on its own test-named row and deletes it in
 * finally, so a failed assert leaves nothing behind.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElreRia;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>The Inventory setup dialogs: vendors and commissions, against the suite's database.</summary>
    public class InventorySetupTests
    {
        [Fact]
        public void VendorEditStoresAFieldTheUserCleared()
        {
            Database.ConnectElreRia();
            Database.Run("INSERT INTO Vendors (Name, City) VALUES ('Vendortest', 'Springfield')");
            try
            {
                using (frmAddEditVendors form = new frmAddEditVendors())
                {
                    form.Show();
                    ListBox vendors = Find<ListBox>(form, "lstVendors");
                    // FindStringExact picks the vendor by its whole text.
                    vendors.SelectedIndex = vendors.FindStringExact("Vendortest");
                    Click(form, "btnEdit");
                    // Clearing City must be stored as an empty string, not left as "Springfield".
                    Find<TextBox>(form, "txtCity").Text = "";
                    Click(form, "btnSave");
                }

                // The using block has disposed the form by now, after Save has written the row.
                Assert.Equal("", Database.Run("SELECT City FROM Vendors WHERE Name = 'Vendortest'"));
            }
            finally
            {
                Database.Run("DELETE FROM Vendors WHERE Name = 'Vendortest'");
            }
        }

        [Fact]
        public void CommissionWithALongDescriptionIsSaved()
        {
            Database.ConnectElreRia();
            // Five copies joined by single spaces make a 204-character description (5 × 40 + 4).
            string description = string.Join(" ", Enumerable.Repeat("Commissiontest personal training package", 5));
            try
            {
                using (frmAddEditCommissions form = new frmAddEditCommissions())
                {
                    form.Show();
                    Click(form, "buttonAddNew");
                    Find<TextBox>(form, "txtDescription").Text = description;
                    Find<TextBox>(form, "txtCommissionRate").Text = "10";
                    Find<RadioButton>(form, "radioButtonPercentage").Checked = true;
                    Click(form, "buttonSave");
                }

                // A rate of "10" with Percentage checked is stored as 10000.
                Assert.Equal(10000, Convert.ToInt32(Database.Run("SELECT Amount FROM Commissions WHERE Description = ?", description)));
            }
            finally
            {
                // Matching on the prefix removes the row even if the stored description differs
                // from the full string.
                Database.Run("DELETE FROM Commissions WHERE Description LIKE 'Commissiontest personal%'");
            }
        }
    }
}
