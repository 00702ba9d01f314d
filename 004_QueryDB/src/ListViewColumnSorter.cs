using System.Collections;
using System.Windows.Forms;

/// <summary>
/// Summary description for ListViewColumnSorter.
/// This class is used by the control 
/// It reacts when someone clicks on a column header and sorts the contents of the 
/// column both ascending and descending alternately
/// Copied this class from the .NET Winforms ListView sample
/// </summary>
public class ListViewColumnSorter : IComparer
{
	/// <summary>
	/// Specifies the column to be sorted
	/// </summary>
	private int ColumnToSort;
	/// <summary>
	/// Specifies the order in which to sort (i.e. 'Ascending').
	/// </summary>
	private SortOrder OrderOfSort;
	/// <summary>
	/// Case insensitive comparer object
	/// </summary>
	private CaseInsensitiveComparer ObjectCompare;
	/// <summary>
	/// The place of each item in the order the items were added, for while no column is chosen.
	/// An item's Index will not do: Mono sorts the list in place, so it changes during the sort.
	/// </summary>
	private Hashtable AddedOrder = new Hashtable();
	
	/// <summary>
	/// Class constructor.  Initializes various elements
	/// </summary>
	public ListViewColumnSorter()
	{
		// Initialize the column to '0'
		ColumnToSort = 0;
		
		// Initialize the sort order to 'none'
		OrderOfSort = SortOrder.None;
		
		// Initialize the CaseInsensitiveComparer object
		ObjectCompare = new CaseInsensitiveComparer();
	}
	
	/// <summary>
	/// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
	/// </summary>
	/// <param name="x">First object to be compared</param>
	/// <param name="y">Second object to be compared</param>
	/// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
	public int Compare(object x, object y)
	{
		// This assumes both arguments are ListViewItem. Any other type makes the cast throw. Both
		// items must also have a subitem at SortColumn, or the lookup throws
		// ArgumentOutOfRangeException.
		int compareResult;
		ListViewItem listviewX, listviewY;
		
		// Cast the objects to be compared to ListViewItem objects
		listviewX = (ListViewItem)x;
		// Text is compared without regard to case, so numbers sort as strings. For example, "10"
		// comes before "9".
		listviewY = (ListViewItem)y;
		
		// Compare the two items
		compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
		
		// Calculate correct return value based on object comparison
		if (OrderOfSort == SortOrder.Ascending)
		{
			// Ascending sort is selected, return normal result of compare operation
			return compareResult;
		}
		else if (OrderOfSort == SortOrder.Descending)
		{
			// Descending sort is selected, return negative result of compare operation
			return (-compareResult);
		}
		else
		{
			// No column chosen: keep the items in the order they were added, as Mono re-sorts
			// the list on each added item with an unstable sort.
			return AddedPlace(listviewX).CompareTo(AddedPlace(listviewY));
		}
	}

	/// <summary>
	/// Numbers the items of the list that are not numbered yet, in the order they stand in it,
	/// when one of them first comes to be compared, and returns the number of the item.
	/// </summary>
	private int AddedPlace(ListViewItem item)
	{
		if (!AddedOrder.Contains(item))
			foreach (ListViewItem listed in item.ListView.Items)
				if (!AddedOrder.Contains(listed))
					AddedOrder[listed] = AddedOrder.Count;
		return (int)AddedOrder[item];
	}
	
	/// <summary>
	/// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
	/// </summary>
	public int SortColumn
	{
		// This setter does no range check. An index past an item's subitem count only fails later,
		// when Compare runs.
		set
		{
			ColumnToSort = value;
		}
		get
		{
			return ColumnToSort;
		}
	}
	
	/// <summary>
	/// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
	/// </summary>
	public SortOrder Order
	{
		// With SortOrder.None, Compare keeps the items in the order they were added. Changing
		// Order does not re-sort the list by itself; the ListView has to sort again.
		set
		{
			OrderOfSort = value;
		}
		get
		{
			return OrderOfSort;
		}
	}
}
