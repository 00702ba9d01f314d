/*
 * A PrintDocument that prints registered report objects in the order they were added. At print
 * start each object fills a fresh PrintElement. Each page call then lays those elements out
 * between an optional header and footer, resuming from where the previous page stopped. In label
 * mode elements are placed on a three-column grid 100 units per row instead of by height. Page
 * numbers reach the text through ReplaceTokens, which reads the current page counter.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;

namespace ElreRia
{
	public class PrintEngine : PrintDocument
	{
		public PrintElement Header;
		public PrintElement Footer;
		private ArrayList _printObjects = new ArrayList();
		/// <summary>
		/// Rebuilt on every OnBeginPrint, so the same engine can print or preview more than once.
		/// </summary>
		private ArrayList _printElements;

		public Font  PrintFont = new Font("Courier New", 8, System.Drawing.FontStyle.Regular );
		public Brush PrintBrush = Brushes.Black;
		/// <summary>
		/// Index of the next element to draw; it carries over between OnPrintPage calls.
		/// </summary>
		private int _printIndex    = 0;
		private int _pageNum       = 0;
		/// <summary>
		/// Label column (1 to 3) and row are 1-based; the setters let a caller start on a later
		/// label.
		/// </summary>
		private int _AveryColumn	= 0;
		private int _AveryRow 		= 0;
		private bool _PrintingAvery = false;
		private bool _TextInPoints = false;

		public int x = 0;
		public int AveryColumn
		{
			set { _AveryColumn = value; }
		}

		public int AveryRow
		{
			set { _AveryRow = value; }
		}

		public bool PrintingAvery
		{
			set { _PrintingAvery = value; }
		}

		/// <summary>
		/// A null header or footer string leaves that part out and gives its height as 0 on every
		/// page.
		/// </summary>
		public PrintEngine( string header, string footer )
		{
			if ( header != null )
			{
				Header = new PrintElement(null);
				Header.AddText( header );
				Header.AddHorizontalRule();
				Header.AddBlankLine();
			}
			else
			{
				Header = null;
			}

			if ( footer != null )
			{
				Footer = new PrintElement(null);
				Footer.AddBlankLine();
				Footer.AddHorizontalRule();
				Footer.AddText( footer );	
				Footer.AddBlankLine();			
			}
			else
			{
				Footer = null;
			}

			_AveryRow = 1;
			_AveryColumn = 1;
		}

		public void AddPrintObject( IPrintable printObject )
		{
			_printObjects.Add( printObject );
		}

		protected override void OnBeginPrint( PrintEventArgs e )
		{
			_printElements = new ArrayList();
			_pageNum       = 0;
			_printIndex    = 0;
			// The Mono.Runtime type exists only under Mono; preview output is excluded from the
			// point conversion.
			_TextInPoints  = Type.GetType("Mono.Runtime") != null && !PrintController.IsPreview;

			// Each element is added before Print fills it, so element order matches registration
			// order.
			foreach( IPrintable obj in _printObjects )
			{
				PrintElement elem = new PrintElement(obj);
				_printElements.Add( elem );
				obj.Print( elem );
			}
		}

		protected override void OnPrintPage( PrintPageEventArgs e )
		{
			_pageNum++;
			int x = 50;

			float headerHeight = 0;
			if ( Header != null )
			{
				// Print the Header
				headerHeight = Header.CalculateHeight( this, e.Graphics );
				Rectangle headerBounds = new Rectangle( x,
					e.MarginBounds.Top,
					e.MarginBounds.Width,
					e.MarginBounds.Bottom );

				Header.Draw( this, e.MarginBounds.Top, e.Graphics, headerBounds );
			}

			// Print the Footer
			float footerHeight = 0;
			if ( Footer != null )
			{
				footerHeight = this.Footer.CalculateHeight( this, e.Graphics );
				// The footer ends at the bottom margin. For example, with the bottom at 1050 and a
				// footer 60 high, it is drawn from y 990.
				this.Footer.Draw( this, e.MarginBounds.Bottom - footerHeight, e.Graphics, e.MarginBounds );
			}

			// Print the contents of this page
			x = e.MarginBounds.Left;
			x = 50;
			int startY = e.MarginBounds.Top;
			if(_PrintingAvery)
			{
				startY = 60;
				x = 20;
			}
			else
			{
			}

			// The content area starts below the header and shrinks by both heights. For example,
			// top 100, header 40 and footer 30 on a 900-high margin give top 140 and height 830.
			Rectangle elementBounds = new Rectangle( 
				x,
				(int) (startY     + headerHeight),
				e.MarginBounds.Width,
				(int) (e.MarginBounds.Height - footerHeight - headerHeight) );

			float yPos = elementBounds.Top;

			if(_PrintingAvery)
			{
				// Starting label row 3 pushes the first element down by 200.
				yPos += (_AveryRow - 1) * 100;
				if(_AveryColumn == 1)
					elementBounds.X = 20;
				if(_AveryColumn == 2)
					elementBounds.X = 295;
				if(_AveryColumn == 3)
					elementBounds.X = 570;
			}

			bool morePages    = false;
			int   objectCount = 0;
			bool  nextColumn = false;

			while ( _printIndex < _printElements.Count ) 
			{
				PrintElement obj = (PrintElement) _printElements[ _printIndex ];
				float size = obj.CalculateHeight( this, e.Graphics );
		
				// Because of the objectCount check, the first element on a page is drawn even if
				// it overflows, so a tall element cannot cause endless blank pages.
				if ( yPos + size > elementBounds.Bottom )
				{
					if ( objectCount != 0 )
					{
						if(_PrintingAvery)
						{
							// In the last label column, the overflowing element is still drawn,
							// the grid resets to row 1, column 1, and a new page is requested.
							if(_AveryColumn == 3)
							{
								obj.Draw( this, yPos, e.Graphics, elementBounds );
								_printIndex++;

								_AveryRow = 1;
								_AveryColumn = 1;
								morePages = true;
								break;
							}
							else
							{
								// The element is drawn in place, and the next one moves to the top
								// of the following column.
								nextColumn = true;
							}
						}
						else
						{
							morePages = true;
							break;
						}
					}
				}
				obj.Draw( this, yPos, e.Graphics, elementBounds );

				if(_PrintingAvery)
				{
					// Label rows advance by a fixed 100 units, whatever the element's measured
					// height.
					yPos += 100;
					if(nextColumn)
					{
						yPos = 60;
						// Row is set to 0 so that the increment below makes it 1.
						_AveryRow = 0;
						_AveryColumn++;
						nextColumn = false;
					}
					_AveryRow++;

					if(_AveryColumn > 3)
						_AveryColumn = 1;

					if(_AveryColumn == 1)
						elementBounds.X = 20;
					if(_AveryColumn == 2)
						elementBounds.X = 295;
					if(_AveryColumn == 3)
						elementBounds.X = 570;
				}
				else
				{
					yPos += size;
				}

				_printIndex++;
				objectCount++;
			}
			// HasMorePages stays false once every element is drawn, which ends the print job.
			e.HasMorePages = morePages;
		}


		/// <summary>
		/// Draws text in the print font, from the layout's corner (no size) or aligned in it, in
		/// page units (1/100 inch) as lines are. Mono's print Graphics (libgdiplus' PostScript page)
		/// takes text coordinates as points and sizes the font at 96 dpi whatever the page unit,
		/// and clips text drawn into a rectangle away: there the text is placed in points, at
		/// 72/96 of the font size and unclipped, so that it lands where the lines do.
		/// </summary>
		public void DrawText( Graphics graphics, string text, RectangleF layout, StringFormat format )
		{
			if ( !_TextInPoints )
			{
				graphics.DrawString( text, PrintFont, PrintBrush, layout, format );
				return;
			}
			// Converts hundredths of an inch to points: 100 becomes 72.
			const float points = 72f / 100f;
			// This flag is set on the caller's StringFormat and stays there after the call.
			format.FormatFlags |= StringFormatFlags.NoClip;
			// An 8 pt print font is drawn at 6 pt; the temporary font is disposed after drawing.
			using ( Font font = new Font( PrintFont.FontFamily, PrintFont.SizeInPoints * 72f / 96f, PrintFont.Style, GraphicsUnit.Point ) )
				graphics.DrawString( text, font, PrintBrush, new RectangleF( layout.X * points, layout.Y * points, layout.Width * points, layout.Height * points ), format );
		}

		/// <summary>
		/// Only "[pagenum]" is substituted: on page 3, "Page [pagenum]" becomes "Page 3".
		/// </summary>
		public string ReplaceTokens( string buf ) 
		{
			buf = buf.Replace( "[pagenum]", _pageNum.ToString() );
			return buf;

		}


	}
}
