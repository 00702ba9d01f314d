/*
 * Collects one member's sales as text lines and writes them into a PrintElement through
 * IPrintable. The public fields must be set before each AddHeader or AddLineItem call, because
 * each call reads them at that moment. Print then emits the lines between a rule and blank lines.
 */
namespace ElreRia
{
	/// <summary>
	/// Summary description for rptSalesByMember.
	/// </summary>
	class rptSalesByMember : IPrintable
	{
		public string _Description;
		public string _Amount;
		public string _MembersName;
		public string _SaleDate;
		public string _PaymentMethod;

		public void AddHeader()
		{
			string str = "Sales for " + this._MembersName;
			this._ItemLineArray.Add(str);
		}

		public void AddLineItem()
		{
			string str = _SaleDate + "   " + _Description + "   " + _Amount + "   " + _PaymentMethod;
			this._ItemLineArray.Add(str);
		}
		

		//Interface IPrintable implementation
		public void Print(PrintElement element)
		{	
			element.AddHorizontalRule();
			element.AddBlankLine();
			_ItemLineEnumerator = this._ItemLineArray.GetEnumerator();
			while(_ItemLineEnumerator.MoveNext())
				element.AddText(_ItemLineEnumerator.Current.ToString());
			
			element.AddBlankLine();

			// Because the list is cleared here, a later Print outputs only lines added after this
			// call.
			_ItemLineArray.Clear();
		}

		private System.Collections.ArrayList _ItemLineArray = new System.Collections.ArrayList();
		private System.Collections.IEnumerator _ItemLineEnumerator;
	}
}
