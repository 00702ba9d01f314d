/*
 * Holds one receivable row as strings and prints it as a single text line. All eight fields are
 * joined in order with no separator, and null fields add nothing.
 */
using ElreRia;
namespace ObdaVel
{
	internal class prtAccountsReceivable : IPrintable
	{
		public string _MembersName;
		public string _CardNumber;
		public string _TotalOwed;
		public string _ZeroToThirty;
		public string _ThirtyToSixty;
		public string _SixtyToNinety;
		public string _OverNinety;
		public string _PhoneNumber;

		public prtAccountsReceivable()
		{
		}

		public void Print( PrintElement element)
		{
			string x = _MembersName + _CardNumber + _TotalOwed + _ZeroToThirty + _ThirtyToSixty + _SixtyToNinety + _OverNinety + _PhoneNumber;
			element.AddText(x);
		}
	}
}
