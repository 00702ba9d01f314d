using System.Drawing;
using System.Drawing.Printing;

namespace ObdaVel
{
	public class PrintPrimitiveRule : IPrintPrimitive
	{
		public PrintPrimitiveRule()
		{
		}

		public float CalculateHeight( PrintEngine engine, Graphics graphics )
		{
			return 5;
		}
		
		public void Draw( PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds )
		{
			Pen pen = new Pen( engine.PrintBrush, 1 );
			// Takes a 5-unit band and draws the line 2 units into it, across the full element
			// width.
			graphics.DrawLine( pen, (float) elementBounds.Left, yPos + 2, (float) elementBounds.Right, yPos + 2 );
		}

	}

}
