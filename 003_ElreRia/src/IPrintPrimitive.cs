/*
 * Printing contracts: IPrintable receives a PrintElement to print; IPrintPrimitive reports its
 * height and draws itself through a Graphics.
 */
using System.Drawing;

namespace ElreRia {
    public interface IPrintable {
        void Print(PrintElement element);
    }

    public interface IPrintPrimitive {
        float CalculateHeight(PrintEngine engine, Graphics graphics);
        void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds);
    }
}
