/*
 * Prints four column strings joined into one text line. The columns start empty, so any unset
 * column adds nothing.
 */
using ElreRia;
namespace ObdaVel
{
	internal class prtActivitySummary : IPrintable
	{
		public string ColumnOne = "";
		public string ColumnTwo = "";
		public string ColumnThree = "";
		public string ColumnFour = "";

		public prtActivitySummary()
		{
		}

		public void Print( PrintElement element)
		{
			string x = ColumnOne + ColumnTwo + ColumnThree + ColumnFour;
			element.AddText(x);
		}
	}
}
