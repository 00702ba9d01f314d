using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FenreTor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The kiosk's start against the seeded database: cs.ini and the station's Settings row are
    /// read, and one member ID typed at the prompt is handed on to the visit pass. The seeded
    /// station has no receipt printer ("NONE"), so PrintReceipt stops at its printer check.
    /// </summary>
    public class FenreTorStartTests
    {
        [Fact]
        public void OneTypedIdGoesFromThePromptToTheVisitPass()
        {
            string folder = Database.EnterProgramFolder();
            int memberID = Database.AddMember("Kiosk", "Starttest", false);
            Timer typist = new Timer { Interval = 200 };
            typist.Tick += delegate
            {
                Form prompt = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmEnterIdNumber);
                if (prompt == null)
                    return;
                typist.Stop();
                prompt.Controls.Find("txtIdNumber", true)[0].Text = memberID.ToString();
                ((Button)prompt.Controls.Find("btnContinue", true)[0]).PerformClick();
            };
            try
            {
                Program.Start(folder);
                Assert.Equal(1, CSUtilities._StationID);
                Assert.Equal(3, Globals.DBMS);
                Assert.Equal("ElreRia", CSUtilities._DatabaseName);
                Assert.Equal("NONE", Globals.ReceiptPrinter);

                typist.Start();
                Assert.Equal(memberID.ToString(), Program.EnterOneId());
                Assert.Equal("NO RECEIPT PRINTER DEFINED", Program.LastError);
            }
            finally
            {
                typist.Dispose();
                Database.Run("DELETE FROM Members WHERE MemberID = ?", memberID);
            }
        }

        [Fact]
        public void CancelWithTheExternalReaderReleasesTheKeypadAndStopsTheTimer()
        {
            int device = CSUtilities._CheckinDevice;
            CSUtilities._CheckinDevice = 5; // external reader
            try
            {
                using (frmEnterIdNumber prompt = new frmEnterIdNumber(10))
                {
                    prompt.Shown += delegate { ((Button)prompt.Controls.Find("btnCancel", true)[0]).PerformClick(); };
                    Assert.Equal(DialogResult.Cancel, prompt.ShowDialog());
                    prompt.gkh_KeyDown(null, new KeyEventArgs(Keys.NumPad7)); // a reader key after the prompt is gone
                    Assert.Equal("", prompt.NumberEntered);
                    Timer timer = (Timer)typeof(frmEnterIdNumber).GetField("_DisplayTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(prompt);
                    Assert.False(timer.Enabled);
                }
            }
            finally
            {
                CSUtilities._CheckinDevice = device;
            }
        }
    }
}
