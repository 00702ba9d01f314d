/*
 * Checks ObdaVel's accounts receivable report against the seeded database. A member is given a
 * single open invoice due 45 days ago, and the test then reads back the total and age columns. The
 * second test only requires a padding call on a string of spaces to return within ten seconds.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ObdaVel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// ObdaVel's reports against the database that 003_ElreRia/db/setup.sh starts and seeds (test.sh
    /// runs it first).
    /// </summary>
    public class ObdaVelReportTests
    {
        [Fact]
        public void AccountsReceivableAgesTheOpenInvoiceOfAMember()
        {
            Database.EnterProgramFolder();
            int id = Database.AddMember("Aria", "Agingtest", false);
            // The due date is 45 days ago, stored as an eight-digit yyyyMMdd integer. At 45 days
            // it belongs in the 31 - 60 column, not the 0 - 30 one.
            int due = int.Parse(DateTime.Today.AddDays(-45).ToString("yyyyMMdd"));
            Database.Run("UPDATE Members SET CardNumber = 'AR777', ClubID = 1 WHERE MemberID = ?", id);
            Database.Run("INSERT INTO MemberDetails (MemberID, HomePhone) VALUES (?, '5551234567')", id);
            // Total, GrandTotal and RemainingBalance are all 3500, and ActiveInvoice = 1 keeps the
            // invoice open.
            Database.Run("INSERT INTO Invoices (MemberID, DueDate, FromDate, Total, GrandTotal, RemainingBalance, ActiveInvoice) VALUES (?, ?, ?, 3500, 3500, 3500, 1)", id, due, due);
            Database.Run("INSERT INTO InvoiceDetails (MemberID, Amount, Total, TransactionDate) VALUES (?, 3500, 3500, ?)", id, due);
            try
            {
                // frmMain reads cs.ini (DBMS 3 and the database account) as the program does at start.
                using (new frmMain())
                using (frmAccountsReceivable report = new frmAccountsReceivable())
                {
                    // The form is shown so its button can be selected, because PerformClick raises
                    // Click only when the button can be selected.
                    report.Show();
                    ((Button)report.Controls.Find("btnRunReport", true)[0]).PerformClick();
                    ListView list = (ListView)report.Controls.Find("lstMembers", true)[0];
                    // Single throws unless exactly one row matches. Rows read "Last First" with no
                    // comma.
                    ListViewItem row = list.Items.Cast<ListViewItem>().Single(i => i.Text == "Agingtest Aria");
                    Assert.Equal("AR777", row.SubItems[1].Text);
                    // RemoveFormatting turns the displayed amount back into a number so it can be
                    // compared with 3500.
                    Assert.Equal(3500, CSUtilities.RemoveFormatting(row.SubItems[2].Text)); // total owed
                    Assert.Equal(0, CSUtilities.RemoveFormatting(row.SubItems[3].Text));    // 0 - 30 days
                    Assert.Equal(3500, CSUtilities.RemoveFormatting(row.SubItems[4].Text)); // 31 - 60 days
                }
            }
            finally
            {
                // Detail rows are deleted before the rows they refer to, and the member is deleted
                // last.
                Database.Run("DELETE FROM InvoiceDetails WHERE MemberID = ?", id);
                Database.Run("DELETE FROM Invoices WHERE MemberID = ?", id);
                Database.Run("DELETE FROM MemberDetails WHERE MemberID = ?", id);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", id);
            }
        }

        [Fact]
        public async Task AccountsReceivablePrintPadsThePhoneOfAMemberWithoutOne()
        {
            // The print pads "  " + the phone number to 125; a member without one leaves only the spaces.
            Task<string> pad = Task.Run(() => CSUtilities.PadRight("  " + "", 125, ElreRia.CSConstants.ReportFontSizeEight));
            // WhenAny returns whichever task finishes first, so a hang fails after ten seconds
            // instead of blocking the run. The padding task keeps running if it hangs.
            Assert.Same(pad, await Task.WhenAny(pad, Task.Delay(10000)));
        }
    }
}
