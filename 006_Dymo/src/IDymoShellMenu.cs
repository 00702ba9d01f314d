/*
 * Describes a native menu item through an IUnknown-based COM interface. Each item exposes its own
 * display state through paired getters and setters and holds child items addressed by integer IDs.
 * Children are fetched, walked, created and removed by ID. Each creating call returns both the new
 * child and its ID.
 */
namespace Dymo
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType 1 is InterfaceIsIUnknown and TypeLibType 256 is FOleAutomation. With no
    /// IDispatch, members are bound only by vtable position and must keep this order.
    /// </summary>
    [ComImport]
    [TypeLibType(256)]
    [Guid("58726226-DCDE-41CF-AD79-7F8A89332E20")]
    [InterfaceType((short)1)]
    public interface IDymoShellMenu
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetCaption();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCaption([In, MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetEnabled();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetEnabled([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetVisible();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetVisible([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsSeparator();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoShellMenu GetSubMenu([In] int ID);
        /// <summary>
        /// No ID or cursor is passed in, so the position of a walk through the children is held by
        /// the COM object itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetFirstSubMenuID();
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetNextSubMenuID();
        /// <summary>
        /// IsSeparator is a 32-bit int flag. The new child's ID comes back through pID alongside
        /// the returned interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        DymoShellMenu AddSubMenu([In] int IsSeparator, [Out] out int pID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteSubMenu([In] int ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoShellMenu InsertSubMenu([In] int IsSeparator, [In] int BeforeThisSubMenuID, [Out] out int pID);
        /// <summary>
        /// Mirrors SetOnSelect: the handler comes back as the return value and its event ID through
        /// the out parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IDymoNotifyEvent GetOnSelect([Out] out int EventID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOnSelect([In] int EventID, [In][MarshalAs(UnmanagedType.Interface)] IDymoNotifyEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetChecked();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetChecked([In] int Value);
    }
}
