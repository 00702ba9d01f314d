/*
 * Declares managed views of COM interfaces so .NET code can fill request fields and read responses
 * of a native COM library through runtime callable wrappers. Responses come from
 * IResponseList.GetAt as IResponse objects holding a status code, a message and an untyped Detail
 * object. Requests are filled by walking chains of typed properties, such as Append on a line
 * list, then SalesReceiptLineAdd, ItemRef, FullName and finally SetValue. Leaf types like
 * IQBStringType, IQBAmountType and IQBDateType each hold one value and take it through SetValue,
 * and no member here has a managed body.
 */
namespace Interop.QBFC6
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    #pragma warning disable 1591
    
    /// <summary>
    /// Each interface pairs ComImport with a fixed Guid, the IID the runtime requests through
    /// QueryInterface when a wrapper is cast to that interface; changing a Guid makes those casts
    /// fail.
    /// </summary>
    [ComImport()]
    [Guid("C4F933F7-4515-42B3-875A-5A2631668622")]
    [TypeLibType(4160)]
    public interface IResponse
    {
        
        [DispId(1)]
        int StatusCode
        {
            // Each accessor repeats its property's DispId and is marked InternalCall, so it has no
            // managed body and the runtime forwards the call to the COM object.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        string StatusMessage
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Detail is typed only as IQBBase, so a caller casts it to the concrete interface it
        /// expects, and that cast throws InvalidCastException when the native object does not
        /// support the interface.
        /// </summary>
        [DispId(4)]
        IQBBase Detail { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    [ComImport()]
    [Guid("0BB90A85-DE03-453F-8DA0-DF7A47D5641A")]
    [TypeLibType(4160)]
    public interface IResponseList
    {
        
        /// <summary>
        /// Returns the response at index as an interface wrapper; managed code does no index check
        /// here, since the method has no managed body.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IResponse GetAt([In()] int index);
    }
    
    [ComImport()]
    [Guid("26C65120-B559-4231-8EF8-20106712DEDA")]
    [TypeLibType(4160)]
    public interface IORListQuery : IQBBase
    {
        
        /// <summary>
        /// FullNameList hands back an IBSTRList wrapper, not a managed collection of strings.
        /// </summary>
        [DispId(5)]
        IBSTRList FullNameList { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    [ComImport()]
    [Guid("CA8456B2-C5D1-45F7-BE4F-24B5DA489B1E")]
    [TypeLibType(4160)]
    public interface IQBBaseRef : IQBBase
    {
        /// <summary>
        /// FullName exposes the reference's name as an IQBStringType, so a reference is set with
        /// ref.FullName.SetValue(name) rather than by assigning a string.
        /// </summary>
        [DispId(5)]
        IQBStringType FullName { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    [ComImport()]
    [Guid("1394F3F7-9735-4A48-8103-25EE20B9BB4E")]
    [TypeLibType(4160)]
    public interface IQBStringType : IBasicPropertyType
    {
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetEmpty();
        
        /// <summary>
        /// Strings cross as BSTRs both ways: SetValue turns the managed string into a BSTR, and
        /// GetValue turns the returned BSTR back into a managed string.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([MarshalAs(UnmanagedType.BStr)] [In()] string val);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue();
    }
    
    /// <summary>
    /// Desc, ORPrice and AccountRef each return a child object rather than a value, so a price is
    /// set through ORPrice.Price.SetValue(x) and an account through
    /// AccountRef.FullName.SetValue(name).
    /// </summary>
    [ComImport()]
    [Guid("26C65518-B559-4231-8EF8-20106712DEDA")]
    [TypeLibType(4160)]
    public interface ISalesOrPurchase : IQBBase
    {
        [DispId(4)]
        IQBStringType Desc { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        IORPrice ORPrice { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        IQBBaseRef AccountRef { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    [ComImport()]
    [Guid("26C65831-B559-4231-8EF8-20106712DEDA")]
    [TypeLibType(4160)]
    public interface IORSalesReceiptLineAddList : IQBBase
    {
        
        /// <summary>
        /// Append returns an IORSalesReceiptLineAdd wrapper whose SalesReceiptLineAdd property
        /// leads to the line's fields, for example
        /// Append().SalesReceiptLineAdd.Quantity.SetValue(2.0).
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IORSalesReceiptLineAdd Append();
    }
    
    [ComImport()]
    [Guid("26C65144-B559-4231-8EF8-20106712DEDA")]
    [TypeLibType(4160)]
    public interface IORSalesPurchase : IQBBase
    {
        [DispId(4)]
        ISalesOrPurchase SalesOrPurchase { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    [ComImport()]
    [Guid("26C65704-B559-4231-8EF8-20106712DEDA")]
    [TypeLibType(4160)]
    public interface ISalesReceiptLineAdd : IQBBase
    {
        [DispId(4)]
        IQBBaseRef ItemRef { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(5)]
        IQBStringType Desc { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(6)]
        IQBQuanType Quantity { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(9)]
        IQBAmountType Amount { [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(11)]
        IQBBaseRef SalesTaxCodeRef { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    [ComImport()]
    [Guid("26C65145-B559-4231-8EF8-20106712DEDA")]
    [TypeLibType(4160)]
    public interface IORPrice : IQBBase
    {
        [DispId(4)]
        IQBPriceType Price { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    [ComImport()]
    [Guid("86F63BA9-DBF0-41BE-8414-1FEAFD054FB6")]
    [TypeLibType(4160)]
    public interface IQBPriceType : IBasicPropertyType
    {
        
        /// <summary>
        /// Price, quantity and amount all pass as double, so a value such as 19.99 arrives as the
        /// nearest binary double, not as an exact decimal.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue(double val);
    }
    
    [ComImport()]
    [Guid("26C65167-B559-4231-8EF8-20106712DEDA")]
    [TypeLibType(4160)]
    public interface IORRatePriceLevel : IQBBase
    {
        /// <summary>
        /// Rate uses the same IQBPriceType as IORPrice.Price, so rates and prices are set the same
        /// way.
        /// </summary>
        [DispId(4)]
        IQBPriceType Rate { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    [ComImport()]
    [Guid("26C65613-B559-4231-8EF8-20106712DEDA")]
    [TypeLibType(4160)]
    public interface IQBENGenderType : IBasicPropertyType
    {
        
        /// <summary>
        /// ENGender crosses as its underlying enum number, so renumbering the enum changes what the
        /// native side receives.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In()] ENGender val);
    }
    
    [ComImport()]
    [Guid("0CBD7C43-EF60-46F1-B2F9-D4D04A36B75D")]
    [TypeLibType(4160)]
    public interface IQBDateType : IBasicPropertyType
    {
        
        /// <summary>
        /// A System.DateTime argument is marshaled as an OLE Automation DATE, a floating-point day
        /// count, so the value's Kind is not carried across.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In()] System.DateTime val);
    }
    
    [ComImport()]
    [Guid("26C65193-B559-4231-8EF8-20106712DEDA")]
    [TypeLibType(4160)]
    public interface IORSalesReceiptLineAdd : IQBBase
    {
        [DispId(4)]
        ISalesReceiptLineAdd SalesReceiptLineAdd { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    [ComImport()]
    [Guid("26C65880-B559-4231-8EF8-20106712DEDA")]
    [TypeLibType(4160)]
    public interface IORInvoiceLineAddList : IQBBase
    {
        
        /// <summary>
        /// Works like the sales receipt list's Append but returns an IORInvoiceLineAdd wrapper.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IORInvoiceLineAdd Append();
    }
    
    [ComImport()]
    [Guid("7F3F729D-B0F9-4E2F-944C-883BCCFA6251")]
    [TypeLibType(4160)]
    public interface IQBQuanType : IBasicPropertyType
    {
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue(double val);
    }
    
    [ComImport()]
    [Guid("91430B6D-B017-4BC9-B7DF-DE3835FD8AA4")]
    [TypeLibType(4160)]
    public interface IQBAmountType : IBasicPropertyType
    {
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue(double val);
    }
    
    [ComImport()]
    [Guid("C626AA71-F62D-4BAA-9979-E1FF44CCE2A8")]
    [TypeLibType(4160)]
    public interface IQBBoolType : IBasicPropertyType
    {
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue(bool val);
    }
    
    [ComImport()]
    [Guid("26C65666-B559-4231-8EF8-20106712DEDA")]
    [TypeLibType(4160)]
    public interface ITimeTrackingAdd : IQBBase
    {
        /// <summary>
        /// Duration is set through IQBTimeIntervalType.SetValue with separate parts, not from a
        /// TimeSpan.
        /// </summary>
        [DispId(9)]
        IQBTimeIntervalType Duration { [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    [ComImport()]
    [Guid("6A7742D6-056C-4F82-8936-F6A5917E54F5")]
    [TypeLibType(4160)]
    public interface IQBTimeIntervalType : IBasicPropertyType
    {
        
        /// <summary>
        /// Hours, minutes and seconds travel as 16-bit shorts, so each part must fit in -32768 to
        /// 32767, and isNegative is marshaled as a VARIANT_BOOL, where true is -1; a span of 1 hour
        /// 30 minutes is SetValue(1, 30, 0, false).
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue(short hours, short minutes, short seconds, [MarshalAs(UnmanagedType.VariantBool)] bool isNegative);
    }
    
    #pragma warning restore 1591
}
