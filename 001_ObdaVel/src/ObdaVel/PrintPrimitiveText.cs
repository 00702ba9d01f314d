/*
 * Draws one line of text at the left edge of the element bounds, taking one line of the engine
 * font in height. Tokens are replaced at draw time, so a header or footer shows the page being
 * printed.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace ObdaVel
{
	public class PrintPrimitiveText : IPrintPrimitive
	{
		public string Text;

		public PrintPrimitiveText( string txt )
		{
			this.Text = txt;
		}

		public float CalculateHeight( PrintEngine engine, Graphics graphics )
		{
			return engine.PrintFont.GetHeight( graphics );
		}
		
		public void Draw( PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds )
		{
			graphics.DrawString( engine.ReplaceTokens(this.Text), engine.PrintFont, engine.PrintBrush,
				(float) elementBounds.Left, yPos, new StringFormat() );
		}

	}

}
