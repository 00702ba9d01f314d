/*
 * Drives the Prospects tab through its click handlers, answering each dialog with a Dialogs
 * handler that lives for one using block. It checks the Members, MemberDetails, Notes and
 * Memberships rows the jobs leave behind. The constructor, run afresh for every test, connects,
 * logs in, and installs the screen as CSGlobals.ProspectsScreen on a shown host form. Rows are
 * marked by the last name Prospecttest, which Dispose uses to clear them; the sale test also swaps
 * two other CSGlobals screens and clears its own sale rows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Prospects tab's buttons, on the screen as frmMain hosts it (CSGlobals.ProspectsScreen),
    /// logged in as the seeded administrator.
    /// </summary>
    public class ProspectsTests : IDisposable
    {
        readonly Form host = new Form();
        readonly Prospects screen = new Prospects();

        public ProspectsTests()
        {
            Database.ConnectElreRia();
            // Construction fails here unless the admin login succeeds, so no test runs logged out.
            Assert.True(CSCurrentUser.GetInstance().Login("admin", "admin"));
            // Code that reaches the tab through CSGlobals.ProspectsScreen then finds this
            // instance.
            CSGlobals.ProspectsScreen = screen;
            host.Controls.Add(screen);
            host.Show();
        }

        public void Dispose()
        {
            host.Dispose();
            // Each dependent table is cleared through a subquery on Members, so Members must be
            // deleted last or those rows could no longer be matched.
            Database.Run("DELETE FROM Notes WHERE LinkID IN (SELECT MemberID FROM Members WHERE LastName = 'Prospecttest')");
            Database.Run("DELETE FROM DeletedMembers WHERE DeletedMemberID IN (SELECT MemberID FROM Members WHERE LastName = 'Prospecttest')");
            Database.Run("DELETE FROM MemberDetails WHERE MemberID IN (SELECT MemberID FROM Members WHERE LastName = 'Prospecttest')");
            Database.Run("DELETE FROM Members WHERE LastName = 'Prospecttest'");
        }

        ListView List
        {
            // Looked up again on each use rather than kept in a field.
            get { return Dialogs.Find<ListView>(screen, "lstProspects"); }
        }

        /// <summary>Adds a prospect row, lists it and selects it.</summary>
        int SelectNewProspect()
        {
            // Card P9101 identifies the row, so the lookup below needs it to be the only member
            // with that card.
            Database.Run("INSERT INTO Members (FirstName, LastName, CardNumber, Prospect, Deleted) VALUES ('Pat', 'Prospecttest', 'P9101', 1, 0)");
            int id = Convert.ToInt32(Database.Run("SELECT MemberID FROM Members WHERE CardNumber = 'P9101'"));
            // Initialize reloads the list so the new row appears; each item's Tag holds its
            // MemberID.
            screen.Initialize();
            // Single throws unless exactly one item carries this ID.
            List.Items.Cast<ListViewItem>().Single(i => (int)i.Tag == id).Selected = true;
            return id;
        }

        [Fact]
        public void AddProspectWritesTheMemberAsAProspectAndListsIt()
        {
            // Read before the add so the last line can put the counter back to this value.
            object nextCard = Database.Run("SELECT NextAvailableNumber FROM NextAvailableNumber");
            using (new Dialogs(form =>
            {
                if (!(form is frmEnterGuestInfo))
                    return;
                Dialogs.Find<TextBox>(form, "txtFirstName").Text = "Quinn";
                Dialogs.Find<TextBox>(form, "txtLastName").Text = "Prospecttest";
                Dialogs.Find<TextBox>(form, "txtCity").Text = "Springfield";
                Dialogs.Click(form, "btnContinue_Click");
            }))
                Dialogs.Click(screen, "btnAddProspect_Click");

            // Prospect = 1 and Deleted = 0 together show the add wrote a live prospect, not a
            // member.
            object id = Database.Run("SELECT MemberID FROM Members WHERE FirstName = 'Quinn' AND LastName = 'Prospecttest' AND Prospect = 1 AND Deleted = 0");
            Assert.NotNull(id);
            Assert.Equal("Springfield", Database.Run("SELECT City FROM MemberDetails WHERE MemberID = ?", id));
            // The list shows each prospect as Last, First.
            Assert.Contains("Prospecttest, Quinn", List.Items.Cast<ListViewItem>().Select(i => i.Text));
            Database.Run("UPDATE NextAvailableNumber SET NextAvailableNumber = ?", nextCard);
        }

        [Fact]
        public void AddProspectRefusesAnEmptyFirstName()
        {
            // The form is opened on its own, not through the tab, so only its check on the entered
            // names runs.
            frmEnterGuestInfo form = new frmEnterGuestInfo();
            form.Show();
            Dialogs.Find<TextBox>(form, "txtLastName").Text = "Prospecttest";
            // A handler that does nothing, since only the message box is expected; Messages
            // records its text.
            using (Dialogs dialogs = new Dialogs(f => { }))
            {
                Dialogs.Click(form, "btnContinue_Click");
                Assert.Equal(new[] { "You must enter the guest's first name" }, dialogs.Messages);
            }
            // The form stays open with ProspectID 0, and no row is created.
            Assert.True(form.Visible);
            Assert.Equal(0, form.ProspectID);
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM Members WHERE LastName = 'Prospecttest'")));
            form.Dispose();
        }

        [Fact]
        public void NotesAddsANoteUnderTheSelectedProspect()
        {
            int id = SelectNewProspect();
            // Tells the first showing of frmNotes, where New is clicked, from a later one, which
            // is closed to end the click.
            bool added = false;
            using (new Dialogs(form =>
            {
                if (form is frmAddNewNote)
                {
                    Dialogs.Find<TextBox>(form, "txtNote").Text = "Wants a tour on Monday";
                    // OK accepts the note so its text is saved under the selected prospect.
                    form.DialogResult = DialogResult.OK;
                }
                else if (form is frmNotes && !added)
                {
                    added = true;
                    Dialogs.Click(form, "cmdNew_Click");
                }
                else if (form is frmNotes)
                    form.Close();
            }))
                Dialogs.Click(screen, "btnNotes_Click");

            // The note is linked through the members table's link ID and the prospect's MemberID.
            Assert.Equal("Wants a tour on Monday", Database.Run("SELECT Body FROM Notes WHERE LinkedToTable = ? AND LinkID = ? AND Deleted = 0", CSConstants.MEMBERS_TABLE_LINK_ID, id));
        }

        [Fact]
        public void DeleteMarksTheProspectDeletedAndDropsItsRow()
        {
            int id = SelectNewProspect();
            // MessageAnswer Yes answers the confirmation the delete asks for.
            using (Dialogs dialogs = new Dialogs(f => { }) { MessageAnswer = DialogResult.Yes })
            {
                Dialogs.Click(screen, "btnDelete_Click");
                Assert.Equal(new[] { "Are you sure you want to delete Prospecttest, Pat?" }, dialogs.Messages);
            }
            Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT Deleted FROM Members WHERE MemberID = ?", id)));
            // Prospect stays 1: the delete is a soft delete that keeps the row and its kind.
            Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT Prospect FROM Members WHERE MemberID = ?", id)));
            Assert.DoesNotContain(List.Items.Cast<ListViewItem>(), i => (int)i.Tag == id);
        }
        [Fact]
        public void SellMembershipMakesTheProspectAMember()
        {
            int id = SelectNewProspect();
            Database.Run("INSERT INTO MembershipPlan (Name, IsForSale, Deleted, ClubID, Duration, Multiplier, InitiationFee) VALUES ('Convertplan', 1, 0, 1, 'M', 1, 0)");
            // Both global screens are saved and replaced with fresh ones, so the sale works on
            // screens this test owns; the finally block disposes those and restores the originals.
            CheckInScreen checkIn = CSGlobals.CheckInScreen;
            MembersScreen members = CSGlobals.MembersScreen;
            CSGlobals.CheckInScreen = new CheckInScreen();
            CSGlobals.MembersScreen = new MembersScreen();
            try
            {
                // Chooses the plan; its fee being none, the sale asks for no payment.
                using (new Dialogs(form =>
                {
                    if (form is frmChooseMembership)
                    {
                        Dialogs.Find<ListView>(form, "lstMemberships").Items.Cast<ListViewItem>().Single(i => i.Text == "Convertplan").Selected = true;
                        Dialogs.Click(form, "cmdSelect_Click");
                    }
                    else if (form is frmCSMessageBox)
                        form.DialogResult = DialogResult.OK;
                }))
                    Dialogs.Click(screen, "btnSellMembership_Click");

                // Prospect 0 means the row now counts as a member.
                Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT Prospect FROM Members WHERE MemberID = ?", id)));
                Assert.NotNull(Database.Run("SELECT MembershipID FROM Memberships WHERE MemberID = ? AND PlanID = (SELECT PlanID FROM MembershipPlan WHERE Name = 'Convertplan') AND Cancelled = 0", id));
                // A converted member no longer appears in the prospects list.
                Assert.DoesNotContain(List.Items.Cast<ListViewItem>(), i => (int)i.Tag == id);
            }
            finally
            {
                CSGlobals.CheckInScreen.Dispose();
                CSGlobals.MembersScreen.Dispose();
                CSGlobals.CheckInScreen = checkIn;
                CSGlobals.MembersScreen = members;
                // Read before TransactionsDetails is cleared below, because the sale's
                // TransactionID is found through it.
                object sale = Database.Run("SELECT MAX(TransactionID) FROM TransactionsDetails WHERE MemberID = ?", id);
                // Tables keyed by TransactionID are cleared first, then those keyed by MemberID,
                // and the plan last.
                foreach (string table in new[] { "Transactions", "TransactionID", "TransactionPayments", "Sales", "AmountTendered" })
                    Database.Run("DELETE FROM " + table + " WHERE TransactionID = ?", sale);
                foreach (string table in new[] { "Memberships", "GeneralLedger", "Receipt", "CheckinResults", "TransactionsDetails" })
                    Database.Run("DELETE FROM " + table + " WHERE MemberID = ?", id);
                Database.Run("DELETE FROM MembershipPlan WHERE Name = 'Convertplan'");
            }
        }
    }
}
