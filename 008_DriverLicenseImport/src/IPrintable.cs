namespace DriverLicenseImport
{
    /// <summary>
    /// Interface that can be implemented by anything that wants to own the
    /// <see cref="PrintEngine"/>.
    /// </summary>
    public interface IPrintable
    {
        /// <summary>
        /// Called from the <see cref="PrintEngine"/> for every <see cref="PrintElement"/> that
        /// is added to the <see cref="PrintEngine"/>.
        /// </summary>
        /// <param name="element">The is the <see cref="PrintElement"/> that was added to the <see cref="PrintEngine"/>.</param>
        void Print(PrintElement element);
    }
}
