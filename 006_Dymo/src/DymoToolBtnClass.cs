/*
 * Binds a toolbar button to a COM object created from the class Guid. Every extern call forwards
 * to that object, and no state is kept in managed code. The button has the caption, tooltip, ID,
 * visible, checked and enabled members that the spin control also has through the same toolbar
 * interface. It adds a bitmap loaded from a module resource and a single click event slot.
 */
namespace Dymo
{
    using Dymo;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("1F629C2B-88B0-46AE-8E01-BB24F6F87B8F"), ClassInterface(ClassInterfaceType.None)]
    public class DymoToolBtnClass : IDymoToolBtn, DymoToolBtn, IDymoToolbarObject
    {
        /// <summary>
        /// The bitmap size can only be read. SetBitmap takes a module handle and a resource ID as
        /// plain ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetBitmapSize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBitmap([In] int hInstanceValue, [In] int BmpResID);
        /// <summary>
        /// The click handler comes back as a COM interface pointer, with its event ID in the out
        /// parameter, matching the two arguments of SetOnClick.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoNotifyEvent GetOnClick(out int EventID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOnClick([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoNotifyEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCaption();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCaption([In, MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetToolTipString();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetToolTipString([In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// The ID has no setter. Visible, checked and enabled are ints rather than bools, so
        /// callers must pass the values the COM object expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetID();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetVisible();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetVisible([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetChecked();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetChecked([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetEnabled();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetEnabled([In] int Value);
    }
}
