/*
 * Prints one transaction as a single text line of date, description, member, payment method,
 * amount and sale type, joined in that order; a null date adds nothing.
 */
using ElreRia;
namespace ObdaVel
{
	internal class prtAllTransactions : IPrintable
	{
		public string _Date;
		public string _Description = "" ;
		public string _MembersName = "" ;
		public string _PaymentMethod = "" ;
		public string _PaymentAmount = "" ;
		public string _SaleType = "";

		public prtAllTransactions()
		{
		}

		public void Print( PrintElement element)
		{
			string x = _Date + _Description + _MembersName + _PaymentMethod + _PaymentAmount + _SaleType;
			element.AddText(x);
		}
	}
}
