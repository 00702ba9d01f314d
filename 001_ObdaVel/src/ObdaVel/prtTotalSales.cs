/*
 * Prints a sales total as a fixed-width pair followed by a rule. The description is cut or padded
 * to 50 characters; the amount is cut to 20 characters or right-aligned in 20.
 */
using ElreRia;
namespace ObdaVel
{
	internal class prtTotalSales : IPrintable
	{
		public string _Description;
		public string _Amount;

		public prtTotalSales()
		{
		}

		public void Print(PrintElement printElement)
		{
			// Both fields must be non-null before Print, since a null throws here.
			int dblength = _Description.Length;
			int valuelength = _Amount.Length;
			int dbMaxWidth = 50;
			int valueMaxWidth = 20;

			// *** If too large, lets clip it as to avoid exceptions
			//
			if ( dblength > dbMaxWidth )
				_Description = _Description.Substring(0, dbMaxWidth );

			if ( valuelength > valueMaxWidth )
				_Amount = _Amount.Substring( 0, valueMaxWidth );

			// Print overwrites the fields: "Dues" becomes Dues plus 46 spaces, and "12.00" gets 15
			// leading spaces.
			_Description = _Description.PadRight( dbMaxWidth );
			_Amount  = _Amount.PadLeft( valueMaxWidth );

			printElement.AddData( _Description, _Amount );
			printElement.AddHorizontalRule();
		}
	}
}
