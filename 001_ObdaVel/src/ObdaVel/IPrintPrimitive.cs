/*
 * Contract for drawable pieces: each is measured for height first, then drawn at a given y.
 */
using System.Drawing;

namespace ObdaVel
{
	public interface IPrintPrimitive 
	{
		float CalculateHeight(PrintEngine engine, Graphics graphics );
		void  Draw( PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds );
	}
}
