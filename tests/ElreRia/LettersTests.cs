/*
 * Drives the Letters screen and the send-letter dialog through their own click handlers, with a
 * Dialogs object answering the modal forms they open, and checks the merged text and the rows left
 * in the database. xUnit builds a new instance for each test, so each test gets a fresh member
 * from the constructor, and Dispose removes it along with the letters, e-mail settings and
 * delivery rows the tests write. Merging is tested directly through
 * CSLetterCreator.InsertDatabaseFields. Sending goes either to a one-session SMTP server that
 * ServeSmtp runs on a loopback port, or to the Outlook setting, which fails here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Letters tab: a letter written with its database fields, and e-mailed to one member
    /// through the send dialog, over SMTP to a listener of the test's own or through Outlook.
    /// </summary>
    public class LettersTests : IDisposable
    {
        /// <summary>
        /// The member this test creates. Merges read its details, sends address it, and Dispose
        /// deletes every row keyed to it.
        /// </summary>
        readonly int memberID;

        public LettersTests()
        {
            Database.ConnectElreRia();
            // If the admin login is refused, the constructor fails, and so does every test.
            Assert.True(CSCurrentUser.GetInstance().Login("admin", "admin"));
            memberID = Database.AddMember("Pat", "Lettertest", false);
            Database.Run("INSERT INTO MemberDetails (MemberID, City, Email) VALUES (?, 'Springfield', 'pat@example.com')", memberID);
        }

        public void Dispose()
        {
            // Rows keyed by the member are deleted before the Members row itself.
            Database.Run("DELETE FROM NotificationDelivery WHERE MemberID = ?", memberID);
            Database.Run("DELETE FROM NotificationDeliveryMethod WHERE MemberID = ?", memberID);
            Database.Run("DELETE FROM tempMemberIDs WHERE MemberID = ?", memberID);
            Database.Run("DELETE FROM MemberDetails WHERE MemberID = ?", memberID);
            Database.Run("DELETE FROM Members WHERE MemberID = ?", memberID);
            // Letters saved by the screen tests and settings inserted by EmailTheMember are
            // removed by their fixed values, even when a test failed part way.
            Database.Run("DELETE FROM Letters WHERE Description = 'Lettertest'");
            Database.Run("DELETE FROM EmailSettings WHERE FromAddress = 'club@example.com'");
        }

        [Fact]
        public void NewLetterIsSavedWithItsFieldsWhichMergeForAMember()
        {
            // LettersScreen is a control, so it is placed on a shown host form before its handlers
            // are clicked.
            Form host = new Form();
            LettersScreen screen = new LettersScreen();
            host.Controls.Add(screen);
            host.Show();
            RichTextBox body = Dialogs.Find<RichTextBox>(screen, "richTextLetter");
            ComboBox fields = Dialogs.Find<ComboBox>(screen, "comboBoxDBfields");
            Dialogs.Click(screen, "buttonNewLetter_Click");
            body.AppendText("Dear ");
            // Selecting a field and then clicking Insert Field puts the field name in brackets
            // into the body, as the saved text checked below shows.
            fields.SelectedItem = "Members First Name";
            Dialogs.Click(screen, "buttonInsertField_Click");
            body.AppendText(" of ");
            fields.SelectedItem = "Members City";
            Dialogs.Click(screen, "buttonInsertField_Click");
            // Only frmEnterDescription is answered: the description is filled in and the form is
            // closed with OK. Any other form is passed by.
            using (new Dialogs(form =>
            {
                if (!(form is frmEnterDescription))
                    return;
                Dialogs.Find<TextBox>(form, "txtDescription").Text = "Lettertest";
                form.DialogResult = DialogResult.OK;
            }))
                Dialogs.Click(screen, "buttonSave_Click");
            // The screen is disposed before the saved Body is read back.
            host.Dispose();

            string saved = (string)Database.Run("SELECT Body FROM Letters WHERE Description = 'Lettertest'");
            Assert.Equal("Dear [Members First Name] of [Members City]", saved);
            CSLetterCreator creator = new CSLetterCreator(0);
            creator.MemberID = memberID;
            // The saved letter keeps its bracketed names; merging them for this member gives "Pat"
            // from Members and "Springfield" from MemberDetails.
            Assert.Equal("Dear Pat of Springfield", creator.InsertDatabaseFields(saved));
        }

        [Fact]
        public void MergeMarksAnUnknownFieldAndRefusesAnUnclosedOne()
        {
            CSLetterCreator creator = new CSLetterCreator(0);
            creator.MemberID = memberID;

            // An unknown field is replaced by "Not Found", while a bracket that is never closed
            // makes the whole merge return null.
            Assert.Equal("Hi Not Found", creator.InsertDatabaseFields("Hi [Members Nickname]"));
            Assert.Null(creator.InsertDatabaseFields("Hi [Members First Name"));
        }

        [Fact]
        public void MergeForTheNextMemberShowsNoneOfTheLastMembersDetails()
        {
            CSLetterCreator creator = new CSLetterCreator(0);
            creator.MemberID = memberID;
            Assert.Equal("Pat of Springfield", creator.InsertDatabaseFields("[Members First Name] of [Members City]"));
            // The second member gets no MemberDetails row, so the expected "Lou of City" shows
            // that the city field falls back to "City" and does not keep Springfield from the
            // earlier merge.
            int next = Database.AddMember("Lou", "Lettertest", false);
            try
            {
                creator.MemberID = next;
                Assert.Equal("Lou of City", creator.InsertDatabaseFields("[Members First Name] of [Members City]"));
            }
            finally
            {
                // Dispose deletes only the constructor's member, so this one is removed here.
                Database.Run("DELETE FROM Members WHERE MemberID = ?", next);
            }
        }

        [Fact]
        public void MergeForAPlanShowsThisMembersOwnExpirationAndVisits()
        {
            // Both membership rows use this PlanID, and the finally block deletes them by it.
            int plan = 9931;
            int other = Database.AddMember("Lou", "Lettertest", false);
            try
            {
                // the other member holds the plan's first membership row
                foreach (int[] holder in new[] { new[] { other, 20270115, 3 }, new[] { memberID, 20280220, 7 } })
                {
                    // The other member's row goes in first (20270115, 3 visits), then this
                    // member's row (20280220, 7 visits).
                    Database.Run("INSERT INTO Memberships (MemberID, PlanID, ExpirationDate, VisitsRemaining) VALUES (?, ?, ?, ?)", holder[0], plan, holder[1], holder[2]);
                    // This points each member's PrimaryMembership at the row just inserted, taking
                    // the highest MembershipID for that member.
                    Database.Run("UPDATE Members SET PrimaryMembership = (SELECT MAX(MembershipID) FROM Memberships WHERE MemberID = ?) WHERE MemberID = ?", holder[0], holder[0]);
                }
                CSLetterCreator creator = new CSLetterCreator(plan);
                creator.MemberID = memberID;

                // The expected date and visits come from this member's row, not from the first row
                // the plan has.
                Assert.Equal(CSUtilities.FormatDate("20280220") + ", 7 visits", creator.InsertDatabaseFields("[Membership Expiration], [Visits Remaining] visits"));
            }
            finally
            {
                Database.Run("DELETE FROM Memberships WHERE PlanID = ?", plan);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", other);
            }
        }

        [Fact]
        public void LongLetterIsSaved()
        {
            Form host = new Form();
            LettersScreen screen = new LettersScreen();
            host.Controls.Add(screen);
            host.Show();
            Dialogs.Click(screen, "buttonNewLetter_Click");
            // The body is 6000 characters long; the LENGTH check shows it is saved without being
            // cut short.
            Dialogs.Find<RichTextBox>(screen, "richTextLetter").AppendText(new string('x', 6000));
            using (new Dialogs(form =>
            {
                if (!(form is frmEnterDescription))
                    return;
                Dialogs.Find<TextBox>(form, "txtDescription").Text = "Lettertest";
                form.DialogResult = DialogResult.OK;
            }))
                Dialogs.Click(screen, "buttonSave_Click");
            host.Dispose();

            Assert.Equal(6000, Convert.ToInt32(Database.Run("SELECT LENGTH(Body) FROM Letters WHERE Description = 'Lettertest'")));
        }

        /// <summary>
        /// Saves the club's e-mail settings, then on the send dialog chooses Select A Member, finds
        /// the member by last name and presses the button (E-mail All Addresses unless named) the
        /// times given; returns the messages shown.
        /// </summary>
        List<string> EmailTheMember(string smtpServer, int port, string button = "btnAllEmailAddresses_Click", int presses = 1)
        {
            // The port is stored as text. The Outlook tests pass CSConstants.MSOutlook as the
            // server instead of an address.
            Database.Run("INSERT INTO EmailSettings (ClubID, FromAddress, SMTPserver, Port, AccountName, PWD) VALUES (1, 'club@example.com', ?, ?, 'club', 'secret')", smtpServer, port.ToString());
            frmSendLetter send = new frmSendLetter();
            // Delivery rows are counted later by this LetterID.
            send.LetterID = 77;
            // The body holds one field, so a successful send carries "Hello Pat, see you soon".
            send.Letter = "Hello [Members First Name], see you soon";
            send.Show();
            // The search dialog is answered by last name, and the first match in the list is
            // selected.
            using (Dialogs dialogs = new Dialogs(form =>
            {
                if (!(form is frmSearchDialog))
                    return;
                Dialogs.Find<TextBox>(form, "txtLastName").Text = "Lettertest";
                Dialogs.Click(form, "cmdSearch_Click");
                Dialogs.Find<ListBox>(form, "lstMembers").SelectedIndex = 0;
                Dialogs.Click(form, "cmdSelect_Click");
            }))
            {
                // Index 1 of the sub-selection is Select A Member, which opens the search dialog
                // answered above.
                Dialogs.Find<ComboBox>(send, "comboBoxSubSelection").SelectedIndex = 1;
                // In the Outlook delivery test there are six presses, enough to reach the
                // too-many-errors prompt.
                for (int i = 0; i < presses; i++)
                    Dialogs.Click(send, button);
                send.Dispose();
                // The messages are taken while the using block still holds the Dialogs object; it
                // is disposed as the method returns.
                return dialogs.Messages;
            }
        }

        /// <summary>
        /// A minimal SMTP server for one session on the listener: greets, accepts every command
        /// and keeps the mail.
        /// </summary>
        static Thread ServeSmtp(TcpListener listener, StringBuilder received)
        {
            // It is a background thread, so a session that never connects cannot keep the test
            // process alive.
            Thread server = new Thread(() =>
            {
                // Only one connection is accepted, so each listener serves a single send session.
                using (TcpClient client = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    // The client waits for this 220 greeting before sending its first command.
                    writer.WriteLine("220 localhost");
                    // While this is true, lines are message body. They are stored with no reply
                    // until a lone "." ends the message and is answered with 250.
                    bool data = false;
                    for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    {
                        received.AppendLine(line);
                        if (data)
                        {
                            if (line == ".")
                            {
                                data = false;
                                writer.WriteLine("250 queued");
                            }
                        }
                        else if (line.StartsWith("DATA"))
                        {
                            data = true;
                            writer.WriteLine("354 go ahead");
                        }
                        else if (line.StartsWith("QUIT"))
                        {
                            // QUIT ends the loop and closes the connection, which lets the test's
                            // Join return.
                            writer.WriteLine("221 bye");
                            break;
                        }
                        else
                            writer.WriteLine("250 ok");
                    }
                }
            }) { IsBackground = true };
            server.Start();
            return server;
        }

        [Fact]
        public void LetterIsEmailedOverSmtpToTheMemberWithItsFieldsMerged()
        {
            // Port 0 lets the system pick a free port; EmailTheMember reads it back from
            // LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            StringBuilder received = new StringBuilder();
            Thread server = ServeSmtp(listener, received);
            try
            {
                List<string> messages = EmailTheMember("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                // Waits up to five seconds for the session to finish before reading the
                // StringBuilder that the server thread fills.
                server.Join(5000);

                // A message starting "There was a problem" is how a failed send is reported.
                Assert.DoesNotContain(messages, m => m.StartsWith("There was a problem"));
                string mail = received.ToString();
                // The envelope sender comes from EmailSettings and the recipient from
                // MemberDetails.
                Assert.Contains("MAIL FROM:<club@example.com>", mail);
                Assert.Contains("RCPT TO:<pat@example.com>", mail);
                Assert.Contains("Hello Pat, see you soon", mail);
                Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM NotificationDelivery WHERE MemberID = ? AND LetterID = 77", memberID)));
            }
            finally
            {
                // The listener is stopped even when an assertion fails.
                listener.Stop();
            }
        }

        [Fact]
        public void DeliverByEachMembersMethodRecordsTheEmailsSentAndNotTheFailures()
        {
            // The member's delivery method is set to SMTP e-mail, which Deliver Letters uses to
            // choose how to reach this member.
            Database.Run("INSERT INTO NotificationDeliveryMethod (MemberID, TypeOfDelivery) VALUES (?, ?)", memberID, CSConstants.INVOICE_DELIVERY_SMTP);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Thread server = ServeSmtp(listener, new StringBuilder());
            try
            {
                List<string> messages = EmailTheMember("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "buttonDeliverLetters_Click");
                server.Join(5000);

                Assert.Contains("There were 1 out of 1 Delivered", messages);
                Assert.Equal(1, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM NotificationDelivery WHERE MemberID = ? AND LetterID = 77", memberID)));
            }
            finally
            {
                listener.Stop();
            }

            // Through Outlook, which is not here, every send fails; at the sixth the user goes on.
            Database.Run("DELETE FROM NotificationDelivery WHERE MemberID = ?", memberID);
            // The SMTP settings are removed so that EmailTheMember inserts only the Outlook row
            // for the second half.
            Database.Run("DELETE FROM EmailSettings WHERE FromAddress = 'club@example.com'");
            List<string> failed = EmailTheMember(CSConstants.MSOutlook, 25, "buttonDeliverLetters_Click", 6);

            Assert.Contains("Encountered too many errors, would you like to continue?", failed);
            Assert.DoesNotContain("There were 1 out of 1 Delivered", failed);
            // None of the failed Outlook sends leaves a delivery row.
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM NotificationDelivery WHERE MemberID = ?", memberID)));
        }

        [Fact]
        public void LetterThroughOutlookReportsOutlookIsNotInstalled()
        {
            // With a single press the error is shown for this member's address, along with the
            // reason that Outlook is not installed.
            List<string> messages = EmailTheMember(CSConstants.MSOutlook, 25);

            Assert.Contains("There was a problem sending an e-mail to: pat@example.com", messages);
            Assert.Contains(messages, m => m.Contains("Outlook is not installed"));
            Assert.Equal(0, Convert.ToInt32(Database.Run("SELECT COUNT(*) FROM NotificationDelivery WHERE MemberID = ?", memberID)));
        }
    }
}
