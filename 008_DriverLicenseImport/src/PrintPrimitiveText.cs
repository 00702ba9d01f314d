/*
 * Draws one text string in the engine's font and brush, with "[pagenum]" replaced by the current
 * page number, and reports one line of that font's height so the engine can stack elements.
 */
using System.Drawing;

namespace DriverLicenseImport
{
	/// <summary>
	/// Summary description for PrintPrimitiveText.
	/// </summary>
	public class PrintPrimitiveText : IPrintPrimitive
	{
		public string Text;

		public PrintPrimitiveText(string txt)
		{
			Text = txt;
		}

		public float CalculateHeight(PrintEngine engine,Graphics graphics)
		{
			return engine.PrintFont.GetHeight(graphics);
		}
		
		public void Draw(PrintEngine engine,float yPos,Graphics graphics,Rectangle elementBounds)
		{
			graphics.DrawString(engine.ReplaceTokens(Text), engine.PrintFont,
			engine.PrintBrush,(float)elementBounds.Left,
			yPos,new StringFormat());
		}
	}
}
