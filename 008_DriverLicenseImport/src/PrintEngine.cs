/*
 * Lays printable objects out across pages through the PrintDocument print cycle, with optional
 * header and footer blocks repeated on every page. Each time printing or a preview starts, the
 * queued objects are turned into PrintElements that each object fills through its Print method,
 * and the counters are reset. OnPrintPage draws the header at the top margin and the footer
 * against the bottom one, then fills the space between them with whole elements, carrying
 * _printIndex over to the next page.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DriverLicenseImport
{
/// <summary>
/// Summary description for PrintEngine.
/// </summary>
public class PrintEngine : System.Drawing.Printing.PrintDocument
{
	public int Columns {set{_Columns = value;}}

	private int _printIndex=0;
	private int _pageNum =0;
	private ArrayList _printObjects = new ArrayList();
	private ArrayList _printElements;
	private int _Columns = 0;
	
	public PrintElement Header;
	public PrintElement Footer;
	
	public Font PrintFont = new Font("Arial", 10);
	public Brush PrintBrush=Brushes.Black;
	
	public PrintEngine(string header,string footer)
	{
		if(header != null)
		{
			this.Header = new PrintElement(null);
			this.Header.AddText(header);
			this.Header.AddHorizontalRule();
			this.Header.AddBlankLine();
		}
		else
			this.Header = null;

		if(footer != null)
		{
			this.Footer = new PrintElement(null);
			this.Footer.AddBlankLine();
			this.Footer.AddHorizontalRule();
			this.Footer.AddText(footer);
			this.Footer.AddBlankLine();
		}
		else
			this.Footer = null;
	}
	
	public void AddPrintObject(IPrintable printObject)
	{
		_printObjects.Add(printObject);
	}
	
	public void ShowPreview()
	{
		PrintPreviewDialog preview = new PrintPreviewDialog(); 
		preview.Document = this;
		preview.ShowDialog();			
	}
	protected override void OnBeginPrint(PrintEventArgs e)
	{
		_printElements = new ArrayList();
		_pageNum = 0;
		_printIndex =0;
		foreach (IPrintable printObject in _printObjects)
		{
			PrintElement element = new PrintElement(printObject);
			_printElements.Add(element);
			printObject.Print(element);
		}
	}
	
	protected override void OnPrintPage(PrintPageEventArgs e)
	{
		_pageNum++;
		
		float fHeaderHeight=0;
		if(Header != null)
		{
			fHeaderHeight = Header.CalculateHeight(this,e.Graphics);
			Header.Draw(this,e.MarginBounds.Top,e.Graphics,e.MarginBounds);			
		}
		float fFooterHeight = 0;
		if(Footer != null)
		{
			fFooterHeight = Footer.CalculateHeight(this,e.Graphics);
			Footer.Draw(this,e.MarginBounds.Bottom-fFooterHeight,e.Graphics,e.MarginBounds);			
		}
		
		Rectangle rect = new Rectangle
		(e.MarginBounds.Left,(int)(e.MarginBounds.Top+fHeaderHeight),
		 e.MarginBounds.Width,(int)(e.MarginBounds.Height-
		 fFooterHeight-fHeaderHeight));
		
		float fPos = rect.Top;
		bool bMorePages = false;
		int nLine = 0;
		while(_printIndex < _printElements.Count)
		{
			PrintElement element = (PrintElement)_printElements[_printIndex];
			float fHeight = element.CalculateHeight(this,e.Graphics);
			// An element that doesn't fit moves whole to the next page, except when it would be
			// the first on this page; it is then drawn anyway, so an element taller than the page
			// still advances printing instead of producing endless empty pages.
			if(fPos+fHeight > rect.Bottom)
			{
				if(nLine > 0)
				{
					bMorePages = true;
					break;
				}
			}			
			element.Draw(this,fPos,e.Graphics,rect);
			fPos += fHeight;
			_printIndex++;
			nLine++;
		}
		e.HasMorePages = bMorePages;
	}

	public string ReplaceTokens(string buf)
	{
		// OnPrintPage increments _pageNum before drawing anything, so "[pagenum]" shows 1 on the
		// first page.
		buf = buf.Replace("[pagenum]", _pageNum.ToString());
		return buf;
	}

	

}
}
