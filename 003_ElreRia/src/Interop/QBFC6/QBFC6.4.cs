// The rest of the QBFC6 interop that the QuickBooks export classes use: the base interfaces, the
// add-request aggregates and the authorisation flags, each with only the members called. The type
// library's interface GUIDs are not known here, so these are plain interface declarations; the
// only session manager behind them is the stand-in in QBSessionManager.cs, which never connects.
namespace Interop.QBFC6
{
    /// <summary>
    /// The values are distinct powers of two, so editions can be combined into one int for
    /// QBAuthPreferences.PutAuthFlags; Pro plus Premier, for example, is 2 | 4 = 6.
    /// </summary>
    public enum ENAuthFlags
    {
        afAuthFlagSupportQBSimpleStart = 1,
        afAuthFlagSupportQBPro = 2,
        afAuthFlagSupportQBPremier = 4,
        afAuthFlagSupportQBEnterprise = 8,
    }

    /// <summary>
    /// A common base with no members of its own. Holding an IQBBase alone gives no access to any
    /// field until it is cast to one of the request interfaces below.
    /// </summary>
    public interface IQBBase { }

    public interface IBasicPropertyType { }

    public interface IHostQuery : IQBBase { }

    /// <summary>
    /// Every member is get-only, so a caller fills an address through the IQBStringType objects
    /// these getters return rather than by assigning to them.
    /// </summary>
    public interface IAddress : IQBBase
    {
        IQBStringType Addr1 { get; }
        IQBStringType Addr2 { get; }
        IQBStringType Addr3 { get; }
        IQBStringType City { get; }
        IQBStringType State { get; }
        IQBStringType PostalCode { get; }
    }

    /// <summary>
    /// BillAddress returns a nested IAddress, so filling in a customer's address goes one level
    /// down through that object.
    /// </summary>
    public interface ICustomerAdd : IQBBase
    {
        IQBStringType Name { get; }
        IQBStringType FirstName { get; }
        IQBStringType LastName { get; }
        IAddress BillAddress { get; }
        IQBStringType Phone { get; }
        IQBStringType Email { get; }
        IQBStringType Contact { get; }
        IQBStringType AccountNumber { get; }
    }

    /// <summary>
    /// The address here is an IEmployeeAddress, not IAddress, and hire date, birth date and gender
    /// are typed values next to the strings.
    /// </summary>
    public interface IEmployeeAdd : IQBBase
    {
        IQBStringType FirstName { get; }
        IQBStringType LastName { get; }
        IEmployeeAddress EmployeeAddress { get; }
        IQBStringType Phone { get; }
        IQBStringType AltPhone { get; }
        IQBStringType Pager { get; }
        IQBStringType Email { get; }
        IQBStringType SSN { get; }
        IQBDateType HiredDate { get; }
        IQBDateType BirthDate { get; }
        IQBENGenderType Gender { get; }
        IQBStringType AccountNumber { get; }
    }

    /// <summary>
    /// Invoice lines are not members of this interface; they are reached through
    /// ORInvoiceLineAddList.
    /// </summary>
    public interface IInvoiceAdd : IQBBase
    {
        IQBBaseRef CustomerRef { get; }
        IQBDateType TxnDate { get; }
        IQBStringType RefNumber { get; }
        IAddress BillAddress { get; }
        IQBBaseRef TermsRef { get; }
        IQBDateType DueDate { get; }
        IORInvoiceLineAddList ORInvoiceLineAddList { get; }
    }

    /// <summary>
    /// One invoice line. Rate or price level goes through ORRatePriceLevel, which is separate from
    /// Amount.
    /// </summary>
    public interface IInvoiceLineAdd : IQBBase
    {
        IQBBaseRef ItemRef { get; }
        IQBStringType Desc { get; }
        IQBQuanType Quantity { get; }
        IORRatePriceLevel ORRatePriceLevel { get; }
        IQBAmountType Amount { get; }
        IQBBaseRef SalesTaxCodeRef { get; }
    }

    /// <summary>
    /// Names three account refs (income, cost of goods sold, asset) next to the price, cost and
    /// quantity fields of one inventory item.
    /// </summary>
    public interface IItemInventoryAdd : IQBBase
    {
        IQBStringType Name { get; }
        IQBBoolType IsActive { get; }
        IQBBaseRef SalesTaxCodeRef { get; }
        IQBStringType SalesDesc { get; }
        IQBPriceType SalesPrice { get; }
        IQBBaseRef IncomeAccountRef { get; }
        IQBStringType PurchaseDesc { get; }
        IQBPriceType PurchaseCost { get; }
        IQBBaseRef COGSAccountRef { get; }
        IQBBaseRef AssetAccountRef { get; }
        IQBQuanType ReorderPoint { get; }
        IQBQuanType QuantityOnHand { get; }
    }

    /// <summary>
    /// How the payment is applied goes through ORApplyPayment, not through a member of its own
    /// here.
    /// </summary>
    public interface IReceivePaymentAdd : IQBBase
    {
        IQBBaseRef CustomerRef { get; }
        IQBDateType TxnDate { get; }
        IQBStringType RefNumber { get; }
        IQBAmountType TotalAmount { get; }
        IQBBaseRef PaymentMethodRef { get; }
        IORApplyPayment ORApplyPayment { get; }
    }

    /// <summary>
    /// Lines are reached through ORSalesReceiptLineAddList, and the tax item is reached through
    /// ItemSalesTaxRef.
    /// </summary>
    public interface ISalesReceiptAdd : IQBBase
    {
        IQBBaseRef CustomerRef { get; }
        IQBDateType TxnDate { get; }
        IQBStringType CheckNumber { get; }
        IQBBaseRef PaymentMethodRef { get; }
        IQBBaseRef ItemSalesTaxRef { get; }
        IORSalesReceiptLineAddList ORSalesReceiptLineAddList { get; }
    }

    /// <summary>
    /// Declares nothing beyond IQBBase.
    /// </summary>
    public interface ISalesTaxCodeAdd : IQBBase { }
}
