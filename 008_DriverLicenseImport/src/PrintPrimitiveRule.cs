using System.Drawing;
using System.Drawing.Printing;

namespace DriverLicenseImport
{
	/// <summary>
	/// Summary description for PrintPrimitiveRule.
	/// </summary>
	public class PrintPrimitiveRule : IPrintPrimitive
	{
		public PrintPrimitiveRule()
		{
		}
	
		/// <summary>
		/// A fixed 5 units tall, which leaves room for the line drawn 2 units below the top.
		/// </summary>
		public float CalculateHeight(PrintEngine engine,Graphics graphics)
		{
			return 5;
		}
		
		public void Draw(PrintEngine engine,float yPos,Graphics graphics,Rectangle elementBounds)
		{
			// Pen to draw a line to cut off header from rest of document
			Pen printPen = new Pen(engine.PrintBrush,1) ;
			// The line spans the full width of the bounds, 2 units down, roughly centred in its
			// 5-unit slot.
			graphics.DrawLine(
				printPen, elementBounds.Left, yPos+2,
			elementBounds.Right,yPos+2); 
			
		}
	}
}
