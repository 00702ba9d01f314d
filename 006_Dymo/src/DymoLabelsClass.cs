namespace Dymo
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The label object of the add-in: fills a named object of the open label with text or with an
    /// image file. Only the two members the label printing code calls are declared, and this copy
    /// of the interop lacks the type library's Guids for them, so the Guids are assigned here.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("AEFF203D-88CC-49BC-B0D2-EDEA5211C0F8")]
    public interface IDymoLabels
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetField([In, MarshalAs(UnmanagedType.BStr)] string LabelObjectName, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetImageFile([In, MarshalAs(UnmanagedType.BStr)] string LabelObjectName, [In, MarshalAs(UnmanagedType.BStr)] string ImageFileName);
    }

    [ComImport, Guid("8C784FE2-A9EF-4EC8-8F56-9FF3C6BD9FD0"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class DymoLabelsClass : IDymoLabels
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetField([In, MarshalAs(UnmanagedType.BStr)] string LabelObjectName, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetImageFile([In, MarshalAs(UnmanagedType.BStr)] string LabelObjectName, [In, MarshalAs(UnmanagedType.BStr)] string ImageFileName);
    }
}
