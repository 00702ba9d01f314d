/*
 * Drives the Members, Prospects and letter screens and the backup through their buttons, then
 * checks the rows and files they leave. Answering runs a click while a timer reads each open modal
 * dialog into _Said and answers it Yes. ShowMember logs in as admin, inserts a member with a
 * details row, and selects that member on a Members tab hosted in a plain form. Each test uses its
 * own card number, MT9001 to MT9005, and removes its member and related rows in finally. xUnit
 * creates a new instance for each test, so _Said holds only that test's dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElreRia;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>
    /// Members, Prospects, Letters and the backup against the suite's database, driven through
    /// their buttons. Every dialog they open is read and answered (Yes to a question).
    /// </summary>
    public class MembersAndLettersTests
    {
        /// <summary>
        /// Collects, in order, the message or title of every modal dialog answered during this
        /// test.
        /// </summary>
        private readonly List<string> _Said = new List<string>();

        /// <summary>Runs the job with every modal dialog it opens read into _Said and answered.</summary>
        private void Answering(Action job)
        {
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                // Only modal forms are answered, so hosted screens and shown reports are left
                // open.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    // A message box keeps its message in the private msgbox_text field. Any other
                    // dialog is recorded by its title.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    _Said.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    // Setting DialogResult on a modal form closes it and makes its ShowDialog
                    // return Yes.
                    f.DialogResult = DialogResult.Yes;
                }
            };
            answer.Start();
            // The timer is stopped even when the job throws, so it cannot answer dialogs in the
            // next test.
            try { job(); }
            finally { answer.Stop(); }
        }

        /// <summary>A member with a details row, and the Members tab shown with that member selected.</summary>
        private static MembersScreen ShowMember(Form host, string card)
        {
            Database.ConnectElreRia();
            CSCurrentUser.GetInstance().Login("admin", "admin");
            // The card number is the only key the test has for the new member. Every later query
            // and the cleanup find the member by it.
            Database.Run("INSERT INTO Members (FirstName, LastName, CardNumber) VALUES ('Cara', 'Membertest', ?)", card);
            Database.Run("INSERT INTO MemberDetails (MemberID) SELECT MemberID FROM Members WHERE CardNumber = ?", card);
            MembersScreen screen = new MembersScreen();
            host.Controls.Add(screen);
            host.Show();
            // Initialize runs after the host is shown and fills lstMembers, which the lookup below
            // searches by card number in the second column.
            screen.Initialize();
            ListView list = Find<ListView>(screen, "lstMembers");
            // Clearing the selection leaves only the test's member selected. Single fails if that
            // card number is listed twice.
            list.SelectedItems.Clear();
            list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == card).Selected = true;
            return screen;
        }

        private static void RemoveMember(string card)
        {
            // Details and deleted-member rows go before the member, because they find it through
            // Members by card number.
            Database.Run("DELETE FROM MemberDetails WHERE MemberID IN (SELECT MemberID FROM Members WHERE CardNumber = ?)", card);
            Database.Run("DELETE FROM DeletedMembers WHERE DeletedMemberID IN (SELECT MemberID FROM Members WHERE CardNumber = ?)", card);
            Database.Run("DELETE FROM Members WHERE CardNumber = ?", card);
        }

        [Fact]
        public void MembersSaveRefusesAnEmptyCardNumber()
        {
            using (Form host = new Form())
            try
            {
                MembersScreen screen = ShowMember(host, "MT9001");
                Click(screen, "cmdEdit");
                Find<TextBox>(screen, "txtCardNumber").Text = "";
                Answering(() => Click(screen, "cmdSaveChanges"));

                // The save is refused with this message, and the member still exists under MT9001.
                Assert.Contains("Card number is a required field", _Said);
                Assert.Equal(1L, Convert.ToInt64(Database.Run("SELECT COUNT(*) FROM Members WHERE CardNumber = 'MT9001'")));
            }
            finally
            {
                RemoveMember("MT9001");
            }
        }

        [Fact]
        public void APhoneTypedInTheMaskedBoxIsFoundBySearchingThatPhone()
        {
            using (Form host = new Form())
            using (frmSearchDialog search = new frmSearchDialog())
            try
            {
                MembersScreen screen = ShowMember(host, "MT9002");
                Click(screen, "cmdEdit");
                // Only the digits are typed into the masked box. The search then uses the
                // formatted number.
                Find<Control>(screen, "txtHomePhone").Text = "2175550404";
                Answering(() => Click(screen, "cmdSaveChanges"));

                search.Show();
                Find<TextBox>(search, "txtPhoneNumber").Text = "(217) 555-0404";
                Answering(() => Click(search, "btnSearch"));
                Assert.Contains(Find<ListBox>(search, "lstMembers").Items.Cast<object>(), i => i.ToString().Contains("Membertest"));
            }
            finally
            {
                RemoveMember("MT9002");
            }
        }

        [Fact]
        public void ADeletedMemberIsListedByTheDeletedMembersReport()
        {
            Database.EnterProgramFolder();
            using (Form host = new Form())
            try
            {
                MembersScreen screen = ShowMember(host, "MT9003");
                Answering(() => Click(screen, "cmdDeleteMember"));

                // Deleting marks the member Deleted = 1 and logs one DeletedMembers row dated
                // today, in the form CSUtilities.GetDate gives, for salesperson 1.
                Assert.Equal(1L, Convert.ToInt64(Database.Run("SELECT COUNT(*) FROM DeletedMembers WHERE DateDeleted = ? AND SalesPersonID = 1 AND DeletedMemberID = (SELECT MemberID FROM Members WHERE CardNumber = 'MT9003' AND Deleted = 1)",
                    CSUtilities.GetDate(DateTime.Now))));
                using (new ObdaVel.frmMain())
                using (ObdaVel.frmDeletedMembers report = new ObdaVel.frmDeletedMembers())
                {
                    report.Show();
                    Click(report, "btnRunReport");
                    // The report's first column holds the last name.
                    Assert.Contains(Find<ListView>(report, "lstMembers").Items.Cast<ListViewItem>(), i => i.SubItems[0].Text == "Membertest");
                }
            }
            finally
            {
                RemoveMember("MT9003");
            }
        }

        [Fact]
        public void ProspectsSinceColumnShowsTheDayAGuestWasEntered()
        {
            Database.ConnectElreRia();
            int today = CSUtilities.GetDate(DateTime.Now);
            // as frmEnterGuestInfo saves a guest: the day in LastVisit, DateJoined 0
            Database.Run("INSERT INTO Members (FirstName, LastName, CardNumber, Prospect, LastVisit) VALUES ('Gus', 'Sincetest', 'MT9004', 1, ?)", today);
            Database.Run("INSERT INTO MemberDetails (MemberID, DateJoined) SELECT MemberID, 0 FROM Members WHERE CardNumber = 'MT9004'");
            try
            {
                Prospects screen = new Prospects();
                screen.Initialize();
                ListViewItem row = Find<ListView>(screen, "lstProspects").Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "MT9004");
                // The fifth column shows LastVisit formatted as a date, even though DateJoined is
                // 0.
                Assert.Equal(CSUtilities.FormatDate(today.ToString()), row.SubItems[4].Text);
            }
            finally
            {
                RemoveMember("MT9004");
            }
        }

        /// <summary>Presses Print Only for All Prospects, once a press, with one prospect taking e-mail.</summary>
        private void PrintOnlyToAllProspects(int presses)
        {
            Database.ConnectElreRia();
            Database.Run("INSERT INTO Members (FirstName, LastName, CardNumber, Prospect) VALUES ('Liv', 'Lettertest', 'MT9005', 1)");
            // The prospect gets one delivery-method row.
            Database.Run("INSERT INTO NotificationDeliveryMethod (MemberID, TypeOfDelivery) SELECT MemberID, 'S' FROM Members WHERE CardNumber = 'MT9005'");
            // LetterID 9905 marks this letter's delivery rows for the asserts and the cleanup.
            using (frmSendLetter letters = new frmSendLetter { LetterID = 9905, Letter = "Dear member" })
            {
                letters.Show();
                Find<ComboBox>(letters, "comboBoxSubSelection").SelectedIndex = 2; // All Prospects
                for (int i = 0; i < presses; i++)
                    Answering(() => Click(letters, "btnPrintOnly"));
            }
        }

        private static void RemoveLetterRows()
        {
            Database.Run("DELETE FROM NotificationDelivery WHERE LetterID = 9905");
            Database.Run("DELETE FROM NotificationDeliveryMethod WHERE MemberID IN (SELECT MemberID FROM Members WHERE CardNumber = 'MT9005')");
            // TempMemberIDs is emptied entirely, not only of this member.
            Database.Run("DELETE FROM TempMemberIDs");
            RemoveMember("MT9005");
        }

        [Fact]
        public void LettersToAllProspectsReachTheProspect()
        {
            try
            {
                PrintOnlyToAllProspects(1);
                // Exactly one delivery row links letter 9905 to the prospect.
                Assert.Equal(1L, Convert.ToInt64(Database.Run("SELECT COUNT(*) FROM NotificationDelivery WHERE LetterID = 9905 AND MemberID = (SELECT MemberID FROM Members WHERE CardNumber = 'MT9005')")));
            }
            finally
            {
                RemoveLetterRows();
            }
        }

        [Fact]
        public void PrintOnlyCountsEachLetterOnceAPress()
        {
            try
            {
                PrintOnlyToAllProspects(2);
                // Two presses must give two identical messages. The second press counts the one
                // prospect once again, not 2 out of 2.
                Assert.Equal(new[] { "There were 1 out of 1 Delivered", "There were 1 out of 1 Delivered" }, _Said.Where(s => s.StartsWith("There were")));
            }
            finally
            {
                RemoveLetterRows();
            }
        }

        [Fact]
        public void BackupNowCopiesThePicturesAndDocumentsAndRunsABatchDestination()
        {
            Database.ConnectElreRia();
            // A unique temp folder keeps the run apart from any other and is deleted in finally.
            string work = Path.Combine(Path.GetTempPath(), "BackupTest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(work, "pictures"));
            Directory.CreateDirectory(Path.Combine(work, "docs", "forms"));
            File.WriteAllText(Path.Combine(work, "pictures", "MT1.jpg"), "picture");
            File.WriteAllText(Path.Combine(work, "docs", "forms", "waiver.txt"), "document");
            string bat = Path.Combine(work, "backup.bat");
            // The batch file copies MT1.jpg into work\bat, so that file existing shows the batch
            // destination ran.
            File.WriteAllText(bat, "@echo off\r\nxcopy /Y \"" + work + "\\pictures\\MT1.jpg\" \"" + work + "\\bat\\\"\r\n");
            // The global folders are saved here so finally can restore them.
            string pictures = CSGlobals.PicturesDir, docs = CSGlobals.DocsDir;
            CSGlobals.PicturesDir = Path.Combine(work, "pictures");
            CSGlobals.DocsDir = Path.Combine(work, "docs");
            Database.Run("DELETE FROM CSBackup WHERE ClubID = 1 AND StationID = 1");
            // Station 1 gets destination one as a plain folder, destination two as the batch file,
            // and destination three as 'NONE'.
            Database.Run("INSERT INTO CSBackup (ClubID, StationID, BackupDestinationOne, BackupDestinationTwo, BackupDestinationThree) VALUES (1, 1, ?, ?, 'NONE')", Path.Combine(work, "copy"), bat);
            try
            {
                new CSBackup().RunBackup();

                Assert.Equal("picture", File.ReadAllText(Path.Combine(work, "copy", "MT1.jpg")));
                // Pictures land at the top of the destination, while the docs tree keeps its
                // subfolders, such as forms\waiver.txt.
                Assert.Equal("document", File.ReadAllText(Path.Combine(work, "copy", "forms", "waiver.txt")));
                Assert.True(File.Exists(Path.Combine(work, "bat", "MT1.jpg")), "the batch destination did not run");
                // A finished backup stamps today's date as the last backup.
                Assert.Equal(CSUtilities.GetDate(DateTime.Now), Convert.ToInt32(Database.Run("SELECT DateOfLastBackup FROM CSBackup WHERE ClubID = 1 AND StationID = 1")));
            }
            finally
            {
                Database.Run("DELETE FROM CSBackup WHERE ClubID = 1 AND StationID = 1");
                // The recursive delete removes the copies and the batch output together with the
                // sources.
                Directory.Delete(work, true);
                CSGlobals.PicturesDir = pictures;
                CSGlobals.DocsDir = docs;
            }
        }
    }
}
