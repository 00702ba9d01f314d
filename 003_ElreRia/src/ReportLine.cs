namespace ElreRia
{
	/// <summary>One printed line of a list report: a header line or a plain text line.</summary>
	internal class ReportLine : IPrintable
	{
		private string _Text;
		private bool _IsHeader;

		public ReportLine(string text, bool isHeader)
		{
			_Text = text;
			_IsHeader = isHeader;
		}

		public void Print(PrintElement element)
		{
			if (_IsHeader)
				element.AddHeader(_Text);
			else
				element.AddText(_Text);
		}
	}
}
