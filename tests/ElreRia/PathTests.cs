/*
 * Tests jobs that join folder settings from CSGlobals or the database onto file names. They show a
 * member's picture on the check-in screen, store and delete a document through the document
 * manager, and save a pictures folder from the settings screen. Each test enters a working folder
 * from Database.EnterProgramFolder, places the files the job needs there, and runs a WinForms
 * timer that answers the modal dialogs the job opens. The settings test copies club 1's Settings
 * and ClubInformation rows aside first and restores them afterward.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs that read or write files in the program's folders (pictures, Docs, the folders Club Info
    /// saves), as the seeded settings name them: relative to the working folder.
    /// </summary>
    public class PathTests
    {
        /// <summary>Answers the dialogs a job opens: a file dialog gets the file, a message box Yes.</summary>
        private static Timer AnswerDialogs(string fileToOpen)
        {
            // A WinForms timer ticks on the UI thread, so it keeps firing while a modal dialog's
            // message loop runs and can act on that dialog every 250 ms.
            Timer answer = new Timer { Interval = 250 };
            answer.Tick += delegate
            {
                // ToList copies the open forms first, since answering one can close it and change
                // Application.OpenForms mid-loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A form holding a plain editable ComboBox, matched by exact type so
                    // subclasses don't count, is treated as a file dialog and gets fileToOpen in
                    // that box; any other modal form is answered Yes.
                    ComboBox name = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name != null)
                    {
                        name.Text = fileToOpen;
                        // First throws if such a form has no button reading Open.
                        f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    }
                    else
                        f.DialogResult = DialogResult.Yes;
                }
            };
            answer.Start();
            // The caller must Stop the timer, or it keeps answering dialogs in code that runs
            // later.
            return answer;
        }

        private static Button ButtonNamed(Control parent, string text)
        {
            return parent.Controls.OfType<Button>().First(b => b.Text == text);
        }

        [Fact]
        public void ShowPictureLoadsTheMembersPictureFromThePicturesFolder()
        {
            Database.ConnectElreRia();
            string work = Database.EnterProgramFolder();
            Directory.CreateDirectory(Path.Combine(work, "pictures"));
            new Bitmap(10, 10).Save(Path.Combine(work, "pictures", "ClubLogo.jpg"), ImageFormat.Jpeg);
            // The member picture differs in size from the 10 by 10 logo, so the size check below
            // shows which image was loaded.
            new Bitmap(37, 23).Save(Path.Combine(work, "pictures", "P7001.jpg"), ImageFormat.Jpeg);
            // An install folder plus a relative pictures folder, as the seeded settings give it.
            CSGlobals.InstallDir = work;
            CSGlobals.PicturesDir = "pictures";

            Timer answer = AnswerDialogs(null);
            using (Form host = new Form())
            {
                CheckInScreen screen = new CheckInScreen();
                host.Controls.Add(screen);
                host.Show();
                screen.Controls.Find("txtCardNumber", true)[0].Text = "P7001";
                ((Button)screen.Controls.Find("btnShowPicture", true)[0]).PerformClick();
                answer.Stop();

                Image shown = ((PictureBox)screen.Controls.Find("picMembersPicture", true)[0]).Image;
                // 37 by 23 is P7001's picture, the one named by the card number typed above.
                Assert.Equal(new Size(37, 23), shown.Size);
            }
        }

        [Fact]
        public void DocumentManagerStoresADocumentInTheMembersFolderAndDeletesIt()
        {
            Database.ConnectElreRia();
            string work = Database.EnterProgramFolder();
            string letter = Path.Combine(work, "letter.txt");
            File.WriteAllText(letter, "signed");
            CSGlobals.DocsDir = "Docs";
            int member = Database.AddMember("Dora", "Docstest", false);
            // The timer puts the letter's full path into the file dialog that Add Document opens.
            Timer answer = AnswerDialogs(letter);
            try
            {
                using (frmDocumentManager manager = new frmDocumentManager(member, "D7001"))
                {
                    manager.Show();
                    ButtonNamed(manager, "Add Document").PerformClick();
                    // The document is copied under Docs, into a folder named for the card number
                    // passed to the manager.
                    string stored = Path.Combine(work, "Docs", "D7001", "letter.txt");
                    Assert.Equal("signed", File.ReadAllText(stored));

                    ListBox list = (ListBox)manager.Controls.Find("lstDocuments", true)[0];
                    Assert.Equal(new object[] { "letter.txt" }, list.Items.Cast<object>().ToArray());

                    list.SelectedIndex = 0;
                    ButtonNamed(manager, "Delete").PerformClick();
                    Assert.False(File.Exists(stored));
                    Assert.Empty(list.Items);
                }
            }
            finally
            {
                answer.Stop();
                Database.Run("DELETE FROM Members WHERE MemberID = ?", member);
            }
        }

        [Fact]
        public void ClubInfoSavesFolderSettingsThatFilesJoinOnto()
        {
            Database.ConnectElreRia();
            string work = Database.EnterProgramFolder();
            Directory.CreateDirectory(Path.Combine(work, "pics"));
            File.WriteAllText(Path.Combine(work, "pics", "P7002.jpg"), "");
            foreach (string table in new[] { "Settings", "ClubInformation" })
                Database.Run("CREATE TABLE PathTest" + table + " AS SELECT * FROM " + table + " WHERE ClubID = 1");
            Timer answer = AnswerDialogs(null);
            try
            {
                using (Form host = new Form())
                {
                    SettingsScreen screen = new SettingsScreen();
                    host.Controls.Add(screen);
                    host.Show();
                    screen.Controls.Find("txtPicturesDirectory", true)[0].Text = Path.Combine(work, "pics");
                    ((Button)screen.Controls.Find("cmdSaveChanges", true)[0]).PerformClick();
                }

                string saved = (string)Database.Run("SELECT PicturesDirectory FROM Settings WHERE ClubID = 1 AND StationID = 1");
                // The saved folder gets a trailing slash: work/pics becomes work/pics/.
                Assert.Equal(Path.Combine(work, "pics") + "/", saved);
                // This holds only because of that slash: PicturesDir + P7002.jpg gives
                // work/pics/P7002.jpg, the empty file made at the start.
                Assert.True(File.Exists(CSGlobals.PicturesDir + "P7002.jpg"));
            }
            finally
            {
                answer.Stop();
                foreach (string table in new[] { "Settings", "ClubInformation" })
                {
                    // Delete, reinsert from the copy, then drop the copy, so the next run's CREATE
                    // TABLE finds no table of that name.
                    Database.Run("DELETE FROM " + table + " WHERE ClubID = 1");
                    Database.Run("INSERT INTO " + table + " SELECT * FROM PathTest" + table);
                    Database.Run("DROP TABLE PathTest" + table);
                }
            }
        }
    }
}
