/*
 * Reads and writes the text of status bar columns chosen by index, through an IUnknown-based COM
 * interface whose two members bind by vtable position.
 */
namespace Dymo
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType((short)1)]
    [Guid("8B361F44-1EFC-4FF3-B64B-DBDDC1B2291B")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    public interface IDymoStatusBar
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetColumnText([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetColumnText([In] int Index, [In][MarshalAs(UnmanagedType.BStr)] string Value);
    }
}
