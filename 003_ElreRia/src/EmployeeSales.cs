/*
 * Holds one sale and writes it to a PrintElement: either a block with a transaction header, one
 * Description line per stored description, the payment method and the employee number, or, when
 * _IsFooter is set, only a blank line followed by the total.
 */
using System.Collections;
namespace ElreRia
{
	internal class EmployeeSales : IPrintable
	{
		private ArrayList _DescriptionsArray = new ArrayList();
		public string _SaleID;
		public string _DateOfSale;
		public string _Description;
		public string _Amount;
		public string _PaymentMethod;
		public string _EmployeeNumber;
		public string _TotalSales;
		public bool _IsFooter;
		private IEnumerator descriptionsEnumerator;
		
		
		
		public EmployeeSales()
		{
			_IsFooter = false;
		}
		
		public void AddDescription(string description)
		{
			// Uses _Amount as it stands at the time of the call, so set the amount before adding
			// the description it belongs to.
			_Description = description + "      " + _Amount;
			_DescriptionsArray.Add(_Description);
		}
		
		public void Print(PrintElement element)
		{
			if(_IsFooter)
			{
				element.AddBlankLine();
				element.AddData("Total Sales ", _TotalSales);
				return;
			}
			string headerString = "Transaction ID: " + _SaleID + "    Date: " + _DateOfSale;
			element.AddHeader(headerString);
			descriptionsEnumerator = _DescriptionsArray.GetEnumerator();
			while(descriptionsEnumerator.MoveNext())
				element.AddData("Description", descriptionsEnumerator.Current.ToString());
			
			element.AddData("Payment Method", _PaymentMethod);
			element.AddData("Employee Number", _EmployeeNumber);
			element.AddBlankLine();
			// Stored descriptions are dropped after printing, so a repeated Print shows no
			// description lines.
			_DescriptionsArray.Clear();
		}
	}
}
