/*
 * Checks a column sorter on a real ListView. With no column chosen, rows stay in the order they
 * were added. Once a column and direction are set, each Sort reorders rows by that column's text,
 * in either direction.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class ListViewColumnSorterTests
    {
        private static string[] Column(ListView list, int column)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        [Fact]
        public void KeepsRowsInTheOrderAddedUntilAColumnIsChosen()
        {
            var list = new ListView { View = View.Details };
            // Creating the handle makes the list behave as a shown control would while items are
            // added and sorted.
            list.CreateControl();
            list.ListViewItemSorter = new ListViewColumnSorter();
            // Multiplying by 7 modulo 40 visits each of 0 to 39 once in a scrambled order (0, 7,
            // 14, 21, 28, 35, 2, ...), so any sort of the text would change the order and fail the
            // assertion.
            string[] added = Enumerable.Range(0, 40).Select(i => "row " + (i * 7 % 40)).ToArray();
            foreach (string text in added)
                list.Items.Add(new ListViewItem(text));
            Assert.Equal(added, Column(list, 0));
        }

        [Fact]
        public void SortsRowsByClickedColumnBothWays()
        {
            var list = new ListView { View = View.Details };
            list.CreateControl();
            var sorter = new ListViewColumnSorter();
            list.ListViewItemSorter = sorter;
            list.Items.Add(new ListViewItem(new[] { "b", "Zed" }));
            list.Items.Add(new ListViewItem(new[] { "c", "alpha" }));
            list.Items.Add(new ListViewItem(new[] { "a", "Mid" }));

            // Column 1 is the second sub-item. Sorting on column 0 (a, b, c) would give Mid, Zed,
            // alpha, so these assertions also prove the chosen column is used.
            sorter.SortColumn = 1;
            sorter.Order = SortOrder.Ascending;
            list.Sort();
            // An ordinal comparison would put "Mid" and "Zed" before "alpha", since capital
            // letters come first, so the expected order shows case does not decide it.
            Assert.Equal(new[] { "alpha", "Mid", "Zed" }, Column(list, 1));

            sorter.Order = SortOrder.Descending;
            list.Sort();
            Assert.Equal(new[] { "Zed", "Mid", "alpha" }, Column(list, 1));
        }
    }
}
