/*
 * Drives two ElreRia screens against the seeded database and checks both what they show and what
 * they store. The Names helper reads the item texts of a list found by name, so one prospect can
 * be checked as listed and then as removed. Each test undoes its database changes in a finally
 * block: the inserted members are deleted, and the saved startup choice is written back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    public class ScreensTests
    {
        /// <summary>
        /// Controls.Find searches all child controls and takes the first match, so a missing name
        /// throws an index error and a control that is not a ListView throws a cast error.
        /// </summary>
        private static string[] Names(Control screen, string list)
        {
            return ((ListView)screen.Controls.Find(list, true)[0]).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void ProspectsTabListsProspectsOnlyAndDropsOneWhoBecameAMember()
        {
            Database.ConnectElreRia();
            // Both rows share the last name Prospecttest so that the cleanup delete removes them
            // together. Only Pat has Prospect = 1.
            Database.Run("INSERT INTO Members (FirstName, LastName, CardNumber, Prospect, Deleted) VALUES ('Pat', 'Prospecttest', 'P9001', 1, 0), ('Mel', 'Prospecttest', 'P9002', 0, 0)");
            try
            {
                Prospects screen = new Prospects();
                screen.Initialize();
                Assert.Contains("Prospecttest, Pat", Names(screen, "lstProspects"));
                Assert.DoesNotContain("Prospecttest, Mel", Names(screen, "lstProspects"));

                // The removal is keyed by card number, and P9001 is Pat's.
                screen.RemoveProspectFromListView("P9001");
                Assert.DoesNotContain("Prospecttest, Pat", Names(screen, "lstProspects"));
            }
            finally
            {
                Database.Run("DELETE FROM Members WHERE LastName = 'Prospecttest'");
            }
        }

        [Fact]
        public void StartUpScreenStoresAndShowsTheInventoryChoice()
        {
            Database.ConnectElreRia();
            // The current value is kept so that the finally block can restore it for this station.
            object stored = Database.Run("SELECT DefaultStartupScreen FROM Settings WHERE StationID = ?", CSGlobals.StationID);
            frmSetStartUpScreen form = new frmSetStartUpScreen();
            try
            {
                form.Show();
                // The test expects index 6 to be stored as "INVENTORY" and shown as "Inventory
                // Screen".
                Ui.Find<ComboBox>(form, "comboBoxStartupScreen").SelectedIndex = 6;
                Ui.Click(form, "buttonSaveAndExit");
                Assert.Equal("INVENTORY", Database.Run("SELECT DefaultStartupScreen FROM Settings WHERE StationID = ?", CSGlobals.StationID));
                // A new form shows that the choice is read back from Settings and not carried over
                // from the first form.
                using (frmSetStartUpScreen again = new frmSetStartUpScreen())
                    Assert.Equal("Inventory Screen", Ui.Find<ComboBox>(again, "comboBoxStartupScreen").SelectedItem);
            }
            finally
            {
                form.Dispose();
                Database.Run("UPDATE Settings SET DefaultStartupScreen = ? WHERE StationID = ?", stored, CSGlobals.StationID);
            }
        }
    }
}
