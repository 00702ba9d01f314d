/*
 * Counts the pages PrintEngine lays out for a list of MemberReport rows. It checks that a short
 * list fits on one page and that a long one spreads over several pages without running away.
 */
using System.Drawing.Printing;
using ElreRia;
using Xunit;

namespace Tests
{
    public class PrintEngineTests
    {
        private static int PagesFor(int members)
        {
            // As frmListOfMembers prints its list: one MemberReport a member, one Print call.
            PrintEngine engine = new PrintEngine("List of members", "Page [pagenum]");
            for (int i = 0; i < members; i++)
                engine.AddPrintObject(new MemberReport { _MembersName = "Member " + i });
            // A preview controller keeps the pages in memory instead of sending them to a printer,
            // and its page info has one entry per page.
            PreviewPrintController preview = new PreviewPrintController();
            engine.PrintController = preview;
            engine.Print();
            return preview.GetPreviewPageInfo().Length;
        }

        [Fact]
        public void ReportRowsFlowOntoAsManyPagesAsTheyNeed()
        {
            Assert.Equal(1, PagesFor(3));
            int pages = PagesFor(400);
            Assert.True(pages > 1, "400 members printed on " + pages + " page(s)");
            Assert.True(pages < 40, "400 members printed on " + pages + " pages");
        }
    }
}
