using System.Collections;

namespace ElreRia
{
	/// <summary>
	/// One part of the printed sales-by-item report: the header (AddHeader), one sold line
	/// (AddLineItem) or, with _IsFooter set, the total line. Dates are YYYYMMDD integers; a start of
	/// 0 has no lower limit and an end of 0 runs to today, as in the report's query.
	/// </summary>
	class rptSalesByItem : IPrintable
	{
		public int _StartDate;
		public int _EndDate;
		public string _Description;
		public string _Amount;
		public string _Quantity;
		public string _TotalAmount;
		public string _MembersName;
		public string _TotalSales;
		public bool _IsFooter = false;

		private ArrayList _ItemLineArray = new ArrayList();

		public void AddHeader()
		{
			string from = (_StartDate == 0) ? "N/A" : CSUtilities.FormatDate(_StartDate.ToString());
			string to = (_EndDate == 0) ? "Today" : CSUtilities.FormatDate(_EndDate.ToString());
			_ItemLineArray.Add("Sales By Item   From " + from + "   To " + to);
		}

		public void AddLineItem(string description)
		{
			_ItemLineArray.Add(description + "   " + _Quantity + " @ " + _Amount + "   " + _TotalAmount + "   " + _MembersName);
		}

		public void Print(PrintElement element)
		{
			if (_IsFooter)
			{
				element.AddHorizontalRule();
				element.AddData("Total Sales ", _TotalSales);
				return;
			}
			foreach (string line in _ItemLineArray)
				element.AddText(line);
			_ItemLineArray.Clear();
		}
	}
}
