using System.Linq;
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
    }
}
