/*
 * Prints one card transaction as one text line by joining seven string fields in order. Fields
 * default to null, and null contributes nothing to the line.
 */
using ElreRia;
namespace ObdaVel
{
	internal class prtCreditCardTransactions : IPrintable
	{
		public string Date;
		public string MembersName;
		public string CardHoldersName;
		public string Amount;
		public string Status;
		public string Description;
		public string ApprovalNumber;

		public prtCreditCardTransactions()
		{
		}

		public void Print( PrintElement element)
		{
			string x = Date + MembersName + CardHoldersName + Amount + Status + Description + ApprovalNumber;
			element.AddText(x);
		}
	}
}
