/*
 * Feeds frmDateRangeReport a query over the activity log, joined to Employee for the name and to
 * Settings so that the club filter applies through the station that logged each entry, and adds
 * one print button. The print handler reads back lstReport's headers and cells. It pads the first
 * three columns with the same widths and font, so the header line and each row line up.
 */
using ElreRia;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaVel
{
	/// <summary>
	/// The activity log of the date range (what was done, by which employee, when); Print Report
	/// prints the listed rows through PrintEngine, one prtActivitySummary a row.
	/// </summary>
	public class frmActivitySummary : frmDateRangeReport
	{
		/// <summary>
		/// Print widths for Date, Time, Employee and Activity, in list order. The header loop runs
		/// over this array's length, so it needs one entry per list column.
		/// </summary>
		private static readonly int[] WIDTHS = { 110, 110, 200, 600 };

		public frmActivitySummary()
			: base("Activity Summary",
			"SELECT ActivityLog.LogDate AS DateLogged, ActivityLog.LogTime AS TimeLogged, Employee.LastName AS Employee, ActivityLog.LogDescription FROM (ActivityLog LEFT JOIN Employee ON ActivityLog.LogEmployeeID = Employee.EmployeeID) LEFT JOIN Settings ON ActivityLog.LogStationID = Settings.StationID WHERE ActivityLog.LogDate >= ? AND ActivityLog.LogDate <= ? AND (? = 0 OR Settings.ClubID = ?) ORDER BY ActivityLog.LogDate, ActivityLog.LogTime",
			null, "Date=DateLogged", "Time=TimeLogged", "Employee=Employee", "Activity=LogDescription")
		{
			AddButton("PRINT REPORT", btnPrintReport_Click);
		}

		private void btnPrintReport_Click(object sender, System.EventArgs e)
		{
			Font font = CSConstants.ReportFontSizeEight;
			string headers = "";
			for (int c = 0; c < WIDTHS.Length; c++)
				headers += CSUtilities.PadRight(lstReport.Columns[c].Text, WIDTHS[c], font);
			PrintEngine pe = new PrintEngine(headers, null);
			// Rows print in the list's current order, so a sort made by clicking a column header
			// carries into the printout.
			foreach (ListViewItem item in lstReport.Items)
			{
				prtActivitySummary row = new prtActivitySummary();
				row.ColumnOne = CSUtilities.PadRight(item.SubItems[0].Text, WIDTHS[0], font);
				row.ColumnTwo = CSUtilities.PadRight(item.SubItems[1].Text, WIDTHS[1], font);
				row.ColumnThree = CSUtilities.PadRight(item.SubItems[2].Text, WIDTHS[2], font);
				// The activity text is not padded, since nothing follows it on the line.
				row.ColumnFour = item.SubItems[3].Text;
				pe.AddPrintObject(row);
			}
			pe.DefaultPageSettings.Landscape = true;
			pe.Print();
		}
	}
}
