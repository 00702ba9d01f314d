using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Club Info &amp; Utilities jobs (issue 22): e-mail and backup settings, merchant info, tax
    /// rates, registration, the cash drawer reconciliation and Tools > Daily Update; each through
    /// its form or the class its menu calls, against the suite's database.
    /// </summary>
    public class ClubInfoTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static List<string> Click(Control parent, string button)
        {
            return BillingTests.WithDialogs(() => Find<Button>(parent, button).PerformClick());
        }

        /// <summary>Keeps the club's rows of a table aside while a test changes them.</summary>
        private static void Keep(string table, string where)
        {
            Database.Run("CREATE TABLE ClubInfoTest" + table + " AS SELECT * FROM " + table + " WHERE " + where);
        }

        private static void Restore(string table, string where)
        {
            Database.Run("DELETE FROM " + table + " WHERE " + where);
            Database.Run("INSERT INTO " + table + " SELECT * FROM ClubInfoTest" + table);
            Database.Run("DROP TABLE ClubInfoTest" + table);
        }

        [Fact]
        public void EmailSettingsAreSavedForTheClub()
        {
            Database.ConnectElreRia();
            Keep("EmailSettings", "ClubID = 1");
            Database.Run("DELETE FROM EmailSettings WHERE ClubID = 1");
            try
            {
                using (frmSMTPsettings form = new frmSMTPsettings())
                {
                    form.Show();
                    Find<TextBox>(form, "txtServer").Text = "127.0.0.1";
                    Find<TextBox>(form, "txtPort").Text = "2525";
                    Find<TextBox>(form, "txtAccount").Text = "club@example.com";
                    Find<TextBox>(form, "txtPassword").Text = "secret";
                    Find<CheckBox>(form, "chkAuthentication").Checked = true;
                    Click(form, "btnSave");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }

                Assert.Equal("127.0.0.1", Database.Run("SELECT SMTPserver FROM EmailSettings WHERE ClubID = 1 AND Port = '2525' AND AccountName = 'club@example.com' AND PWD = 'secret' AND UsingAuthentication = 1 AND UsingSSL = 0"));
            }
            finally
            {
                Restore("EmailSettings", "ClubID = 1");
            }
        }

        [Fact]
        public void EmailThroughOutlookIsStoredInPlaceOfTheServerAndReadBack()
        {
            Database.ConnectElreRia();
            Keep("EmailSettings", "ClubID = 1");
            try
            {
                using (frmSMTPsettings form = new frmSMTPsettings())
                {
                    form.Show();
                    Find<CheckBox>(form, "chkOutlook").Checked = true;
                    Click(form, "btnSave");
                }

                Assert.Equal(CSConstants.MSOutlook, Database.Run("SELECT SMTPserver FROM EmailSettings WHERE ClubID = 1"));
                using (frmSMTPsettings again = new frmSMTPsettings())
                {
                    Assert.True(Find<CheckBox>(again, "chkOutlook").Checked);
                    Assert.Equal("", Find<TextBox>(again, "txtServer").Text);
                }
            }
            finally
            {
                Restore("EmailSettings", "ClubID = 1");
            }
        }

        [Fact]
        public void BackupSettingsAreSavedForTheStation()
        {
            Database.ConnectElreRia();
            Keep("CSBackup", "ClubID = 1 AND StationID = 1");
            Database.Run("DELETE FROM CSBackup WHERE ClubID = 1 AND StationID = 1");
            try
            {
                using (frmDatabaseBackup form = new frmDatabaseBackup())
                {
                    form.Show();
                    Find<TextBox>(form, "txtDestination0").Text = "/srv/backup";
                    Find<TextBox>(form, "txtDestination1").Text = " ";
                    Find<DateTimePicker>(form, "dtpTime").Value = DateTime.Today.AddHours(2).AddMinutes(30);
                    Find<NumericUpDown>(form, "nudInterval").Value = 12;
                    Click(form, "btnSave");
                }

                // A blank destination is kept as the code's "none".
                Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM CSBackup WHERE ClubID = 1 AND StationID = 1 AND BackupDestinationOne = '/srv/backup' AND BackupDestinationTwo = ? AND TimeToBackup = 230 AND BackupInterval = 12", CSConstants.NONE_STRING)));
            }
            finally
            {
                Restore("CSBackup", "ClubID = 1 AND StationID = 1");
            }
        }

        [Fact]
        public void MerchantInfoSavesTheStationsCardProcessor()
        {
            Database.ConnectElreRia();
            int processor = CSGlobals.Processor, merchant = CSGlobals.Merchant;
            string transFolder = CSGlobals.TransFolder;
            Keep("MerchantInfo", "ClubID = 1 AND Station = 1");
            try
            {
                List<string> said;
                using (frmMerchantInfo form = new frmMerchantInfo())
                {
                    form.Show();
                    Find<CheckBox>(form, "chbxCreditCards").Checked = true;
                    Find<ComboBox>(form, "cbxProcessor").SelectedIndex = CSConstants.PROCESSOR_XCHARGE;
                    Find<TextBox>(form, "txtMerchantID").Text = "888000";
                    Find<TextBox>(form, "txtMerchantKey").Text = "MERCHTEST";
                    Find<TextBox>(form, "txtPassword").Text = "/srv/trans";
                    said = Click(form, "buttonSave");
                }

                Assert.Equal(new[] { "Data has been saved" }, said);
                Assert.Equal("22", Database.Run("SELECT ApplicationID FROM MerchantInfo WHERE ClubID = 1 AND Station = 1 AND EftType = ? AND StoreID = '888000' AND StoreKey = 'MERCHTEST' AND PWD = '/srv/trans'", CSConstants.EFT_TYPE_CREDIT_CARD));
            }
            finally
            {
                Restore("MerchantInfo", "ClubID = 1 AND Station = 1");
                CSGlobals.Processor = processor; CSGlobals.Merchant = merchant; CSGlobals.TransFolder = transFolder;
            }
        }

        [Fact]
        public void MerchantInfoRefusesCashBackInCentsAndCardsOnANachaFile()
        {
            Database.ConnectElreRia();
            int rows = Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM MerchantInfo"));
            using (frmMerchantInfo form = new frmMerchantInfo())
            {
                form.Show();
                Find<CheckBox>(form, "chbxCreditCards").Checked = true;
                Find<ComboBox>(form, "cbxProcessor").SelectedIndex = CSConstants.PROCESSOR_NACHA_FILE;
                Find<TextBox>(form, "txtCashBack").Text = "2.50";
                Assert.Equal(new[] { "Please enter only whole numbers for cash back" }, Click(form, "buttonSave"));
                Assert.Equal(new[] { "When selecting the NACHA file, no other forms of EFT are permitted" }, Click(form, "buttonSave"));
            }

            Assert.Equal(rows, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM MerchantInfo")));
        }
    }
}
