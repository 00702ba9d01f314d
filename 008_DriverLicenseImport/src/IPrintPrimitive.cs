namespace DriverLicenseImport
{
    using System.Drawing;

    /// <summary>
    /// Interface for a printing primitive, like a <see cref="System.Drawing.Brush"/> or a
    /// <see cref="System.Drawing.Image"/>. Printing primitive implementing this interface can
    /// internally be used by a <see cref="PrintElement"/>.
    /// </summary>
    public interface IPrintPrimitive
    {
        /// <summary>
        /// Calculate the estimated height of the <see cref="IPrintPrimitive"/> given the specified width.
        /// </summary>
        /// <param name="engine">The <see cref="PrintEngine"/> that is requesting the height of the object.</param>
        /// <param name="graphics">The <see cref="Graphics"/> instance that is requestion the height.</param>
        /// <returns>Returns the height given the <see cref="PrintEngine"/> as a <see cref="float"/>.</returns>
        float CalculateHeight(PrintEngine engine, Graphics graphics);

        /// <summary>
        /// Paint the <see cref="IPrintPrimitive"/> at the Y-Position.
        /// </summary>
        /// <param name="engine">The <see cref="PrintEngine"/> that is doing the printing.</param>
        /// <param name="yPos">The Y-pixel position where the printing is being done.</param>
        /// <param name="graphics">The <see cref="Graphics"/> instance that should be used for printing.</param>
        /// <param name="elementBounds">The <see cref="Rectangle"/> within which the printing can be done.</param>
        void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds);
    }
}
