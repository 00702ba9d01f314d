/*
 * Draws a horizontal line one unit wide with the engine's brush across the element bounds, 2 units
 * down inside a fixed 5-unit-high slot.
 */
using System.Drawing;

namespace ElreRia
{
	public class PrintPrimitiveRule : IPrintPrimitive
	{
		public PrintPrimitiveRule() { }

		public float CalculateHeight(PrintEngine engine, Graphics graphics)
		{
			return 5.0f;
		}

		public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
		{
			Pen p = new Pen(engine.PrintBrush, 1);
			graphics.DrawLine(p, elementBounds.Left, yPos + 2, elementBounds.Right, yPos + 2);
		}

	}

}
