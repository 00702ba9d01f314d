/*
 * Gets and sets enabled, checked and visible state for sidebar items chosen by integer ID, through
 * an IUnknown-based COM interface whose members bind by vtable order.
 */
namespace Dymo
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType((short)1)]
    [Guid("437B2CF0-DFF1-41B5-8056-7C120C32D857")]
    [TypeLibType(256)]
    [ComImport]
    public interface IDymoSidebar
    {
        /// <summary>
        /// ID selects the item and the int Value carries the state. Which IDs exist is defined by
        /// the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetEnabled([In] int ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetEnabled([In] int ID, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetChecked([In] int ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetChecked([In] int ID, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetVisible([In] int ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetVisible([In] int ID, [In] int Value);
    }
}
