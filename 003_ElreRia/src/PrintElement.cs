using System.Collections;
using System.Drawing;

namespace ElreRia
{

	/// <summary>
	/// An interface that a class can implement to be printable.</summary>
	public interface IPrintable
	{
		/// <summary>
		/// Called by the implementing class to add print elements.</summary>
		/// <param name="element">The print element.</param>
		void Print(PrintElement element);
	}

	/// <summary>
	/// An implementation of a print engine element that allows the user to
	/// add items for printing and preferences for print engine engine.</summary>
	public class PrintElement
	{
		/// <summary>
		/// Primitives are kept in the order added. Each styled add puts its text between a style
		/// primitive that carries the font and alignment and an argument-less style primitive. Keep
		/// those pairs together when adding new methods.
		/// </summary>
		private ArrayList m_PrintPrimitives;

		#region Constructor

		/// <summary>Creates a print engine element.</summary>
		public PrintElement()
		{
			m_PrintPrimitives = new ArrayList();
		}

		/// <summary>Creates the element the print engine fills from a printable object (null for a header or footer).</summary>
		public PrintElement(IPrintable printObject) : this()
		{
		}

		#endregion

		#region Public Methods

		/// <summary>Clears the print element of primitives.</summary>
		public void Clear()
		{
			m_PrintPrimitives.Clear();
		}

		/// <summary>
		/// Returns the items that make up the print element.
		/// </summary>
		/// <returns>The primitives.</returns>
		public ArrayList GetPrintPrimitives()
		{
			// Returns the live list, not a copy, so changes the caller makes alter this element.
			return m_PrintPrimitives;
		}

		/// <summary>
		/// Adds a header item to the print engine.</summary>
		/// <param name="text">The text.</param>
		/// <param name="headerFont">The header font.</param>
		/// <param name="alignment">The horizontal alignment.</param>
		public void AddHeader(string text, Font headerFont, StringAlignment alignment)
		{
			// The blank line is added before the closing style primitive, so it sits inside the
			// header's styled span.
			m_PrintPrimitives.Add(new PrintPrimitiveStyle(new PrintStyle(headerFont, alignment)));
			m_PrintPrimitives.Add(new PrintPrimitiveText(text));
			AddBlankLine();
			m_PrintPrimitives.Add(new PrintPrimitiveStyle());
		}

		/// <summary>
		/// Adds a header to the print engine.</summary>
		/// <param name="text">The text.</param>
		public void AddHeader(string text)
		{
			m_PrintPrimitives.Add(new PrintPrimitiveText(text));
			AddBlankLine();
		}

		/// <summary>
		/// Adds data to the print engine.</summary>
		/// <param name="caption">The name of the data.</param>
		/// <param name="data">The data.</param>
		public void AddData(string caption, string data)
		{
			// Caption and value go into one line primitive, and the value gets far (right-hand)
			// alignment.
			m_PrintPrimitives.Add(new PrintPrimitiveLine(new PrintPrimitiveText(caption), new PrintPrimitiveText(data), StringAlignment.Far));
		}

		/// <summary>
		/// Adds a string to the print engine.</summary>
		/// <param name="text">The string.</param>
		public void AddString(string text)
		{
			m_PrintPrimitives.Add(new PrintPrimitiveText(text));
		}

		/// <summary>
		/// Adds a formatted string to the print engine.</summary>
		/// <param name="text">The formatted string.</param>
		/// <param name="alignment">The horizontal alignment.</param>
		public void AddString(string text, StringAlignment alignment)
		{
			// Only the alignment is set here; the font is passed as null.
			m_PrintPrimitives.Add(new PrintPrimitiveStyle(new PrintStyle(null, alignment)));
			m_PrintPrimitives.Add(new PrintPrimitiveText(text));
			m_PrintPrimitives.Add(new PrintPrimitiveStyle());
		}

		/// <summary>
		/// Adds a formatted string to the print engine.</summary>
		/// <param name="font">The font.</param>
		/// <param name="text">The formatted string.</param>
		/// <param name="alignment">The horizontal alignment.</param>
		public void AddString(Font font, string text, StringAlignment alignment)
		{
			m_PrintPrimitives.Add(new PrintPrimitiveStyle(new PrintStyle(font, alignment)));
			m_PrintPrimitives.Add(new PrintPrimitiveText(text));
			m_PrintPrimitives.Add(new PrintPrimitiveStyle());
		}

		/// <summary>
		/// Adds a blank line to the print engine.</summary>
		public void AddBlankLine()
		{
			AddBlankLine(0);
		}

		/// <summary>
		/// Adds a blank line with a height to the print engine.</summary>
		/// <param name="height">The height.</param>
		public void AddBlankLine(float height)
		{
			m_PrintPrimitives.Add(new PrintPrimitiveBlankLine(height));
		}

		/// <summary>
		/// Adds a rule (drawn line) to the print engine.</summary>
		public void AddRule()
		{
			m_PrintPrimitives.Add(new PrintPrimitiveRule());
		}

		/// <summary>Adds a line of text to the print engine.</summary>
		public void AddText(string text)
		{
			AddString(text);
		}

		/// <summary>Adds a horizontal rule to the print engine.</summary>
		public void AddHorizontalRule()
		{
			AddRule();
		}

		/// <summary>The height of all primitives, one under the other.</summary>
		public float CalculateHeight(PrintEngine engine, Graphics graphics)
		{
			return Layout(engine, 0, graphics, Rectangle.Empty, false);
		}

		/// <summary>Draws the primitives one under the other from yPos down.</summary>
		public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
		{
			Layout(engine, yPos, graphics, elementBounds, true);
		}

		/// <summary>
		/// A style primitive with a font sets the engine font for the primitives after it; the
		/// argument-less one puts the engine font back.
		/// </summary>
		private float Layout(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds, bool draw)
		{
			Font engineFont = engine.PrintFont;
			float y = yPos;
			foreach (object primitive in m_PrintPrimitives)
			{
				PrintPrimitiveStyle style = primitive as PrintPrimitiveStyle;
				if (style != null)
				{
					engine.PrintFont = (style.Style != null && style.Style.Font != null) ? style.Style.Font : engineFont;
					continue;
				}
				IPrintPrimitive item = (IPrintPrimitive)primitive;
				if (draw) item.Draw(engine, y, graphics, elementBounds);
				y += item.CalculateHeight(engine, graphics);
			}
			engine.PrintFont = engineFont;
			return y - yPos;
		}

		#endregion
	}

	#region IPrintPrimitive Interface

	/// <summary>
	/// Every primitive reports its own height and draws itself at the vertical position it is
	/// given. Both calls take the engine for its font and brush.
	/// </summary>
	internal interface IPrintPrimitive
	{
		float CalculateHeight(PrintEngine engine, Graphics graphics);
		void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds);
	}

	#endregion

	#region PrintPrimitiveText Class

	public class PrintPrimitiveText : IPrintPrimitive
	{
		public string Text;

		public PrintPrimitiveText(string txt)
		{
			Text = txt;
		}

		public float CalculateHeight(PrintEngine engine, Graphics graphics)
		{
			// Height is always one line of the engine font, whatever the length of the text.
			return engine.PrintFont.GetHeight(graphics);
		}

		public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
		{
			// Tokens are replaced only at draw time. Drawing from a point rather than a rectangle
			// means long text is not wrapped and can run past the right edge.
			engine.DrawText(graphics, engine.ReplaceTokens(Text), new RectangleF(elementBounds.Left, yPos, 0, 0), new StringFormat());
		}
	}
	#endregion
	#region Style, line and blank line primitives

	/// <summary>The font and horizontal alignment a styled add prints with.</summary>
	public class PrintStyle
	{
		public Font Font;
		public StringAlignment Alignment;

		public PrintStyle(Font font, StringAlignment alignment)
		{
			Font = font;
			Alignment = alignment;
		}
	}

	/// <summary>Starts a style (with a PrintStyle) or ends one (without).</summary>
	public class PrintPrimitiveStyle
	{
		public PrintStyle Style;

		public PrintPrimitiveStyle() { }

		public PrintPrimitiveStyle(PrintStyle style)
		{
			Style = style;
		}
	}

	/// <summary>A caption at the left and its value on the same line, aligned as given.</summary>
	public class PrintPrimitiveLine : IPrintPrimitive
	{
		private PrintPrimitiveText m_Caption;
		private PrintPrimitiveText m_Data;
		private StringAlignment m_Alignment;

		public PrintPrimitiveLine(PrintPrimitiveText caption, PrintPrimitiveText data, StringAlignment alignment)
		{
			m_Caption = caption;
			m_Data = data;
			m_Alignment = alignment;
		}

		public float CalculateHeight(PrintEngine engine, Graphics graphics)
		{
			return engine.PrintFont.GetHeight(graphics);
		}

		public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
		{
			m_Caption.Draw(engine, yPos, graphics, elementBounds);
			StringFormat format = new StringFormat();
			format.Alignment = m_Alignment;
			RectangleF line = new RectangleF(elementBounds.Left, yPos, elementBounds.Width, CalculateHeight(engine, graphics));
			engine.DrawText(graphics, engine.ReplaceTokens(m_Data.Text), line, format);
		}
	}

	/// <summary>An empty line: one line of the engine font, or the height given.</summary>
	public class PrintPrimitiveBlankLine : IPrintPrimitive
	{
		private float m_Height;

		public PrintPrimitiveBlankLine(float height)
		{
			m_Height = height;
		}

		public float CalculateHeight(PrintEngine engine, Graphics graphics)
		{
			return m_Height > 0 ? m_Height : engine.PrintFont.GetHeight(graphics);
		}

		public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
		{
		}
	}

	#endregion
}
