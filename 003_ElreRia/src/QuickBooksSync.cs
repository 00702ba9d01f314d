namespace ElreRia
{
    /// <summary>
    /// The LinkedTableID values of QuickBooksInserted rows: which kind of record a sync row is
    /// about. The numbers are the ones the results screen (frmQuickBooksResults.GetAction) maps to
    /// its action text, in the same order as the cases of frmQuickBooksTransaction.
    /// </summary>
    public enum ETableType
    {
        Member = 1,
        Employee = 2,
        MemberType = 3,
        EmployeePayroll = 4,
        InventoryItem = 5,
        Invoice = 12,
        Payment = 13,
        InvoicePayment = 14,
        Vendor = 15,
        Sale = 16,
    }

    /// <summary>
    /// The export runs to QuickBooks and the LinkedTableID each one records its rows under.
    /// </summary>
    public class QuickBooksSync
    {
        public enum IMPORT
        {
            MEMBER = ETableType.Member,
            PAYMENT = ETableType.Payment,
            SALE = ETableType.Sale,
            // Tax rates have no table type of their own on the results screen, which shows them as
            // "Unknown".
            SALES_TAX = 17,
        }
    }
}
