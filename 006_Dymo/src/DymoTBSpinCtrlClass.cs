/*
 * Binds a toolbar spin control to a COM object, so every call here runs in that object and no
 * control state is kept in managed code. Constructing the class makes the runtime create the COM
 * class named by the Guid, and each extern member is forwarded to it through the interface that
 * declares it. The control has a numeric minimum, maximum, step and current value, all doubles. It
 * also has layout settings and three event slots that each pair a handler with an event ID. The
 * caption, tooltip, ID, visible, checked and enabled members also appear on the toolbar button,
 * which implements the same toolbar interface.
 */
namespace Dymo
{
    using Dymo;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so callers reach these members
    /// only through IDymoTBSpinCtrl, DymoTBSpinCtrl or IDymoToolbarObject. FCanCreate marks the
    /// coclass as one that can be created directly.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("D6FC6B23-0196-4183-876F-E603FE87DA05")]
    public class DymoTBSpinCtrlClass : IDymoTBSpinCtrl, DymoTBSpinCtrl, IDymoToolbarObject
    {
        /// <summary>
        /// Minimum, maximum, step and value are separate calls with no checks on the managed side.
        /// The COM object alone decides what happens when a value falls outside the range or the
        /// minimum exceeds the maximum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetMinValue();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMinValue([In] double Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetMaxValue();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMaxValue([In] double Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetStepValue();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStepValue([In] double Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetValue();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([In] double Value);
        /// <summary>
        /// The spin type and caption position travel as the enums EnumDymoSpinType and
        /// EnumDymoCaptionPos, which interop passes as their underlying integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EnumDymoSpinType GetSpinType();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSpinType([In] EnumDymoSpinType Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EnumDymoCaptionPos GetCaptionPos();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCaptionPos([In] EnumDymoCaptionPos Value);
        /// <summary>
        /// Width and height are plain ints with no range checks here, so zero or negative sizes are
        /// passed straight to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetWidth();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetWidth([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetHeight();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetHeight([In] int Value);
        /// <summary>
        /// The caption font style can only be set, since no getter exists. A caller that needs the
        /// current style must remember the value it last passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCaptionFontStyle([In] int Value);
        /// <summary>
        /// Each event getter returns the handler as a COM interface pointer and reports the event
        /// ID through the out parameter. That pair mirrors the two arguments of the matching
        /// setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoNotifyEvent GetOnSpinUp(out int EventID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOnSpinUp([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoNotifyEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoNotifyEvent GetOnSpinDn(out int EventID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOnSpinDn([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoNotifyEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoNotifyEvent GetOnEnterKeyPressed(out int EventID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOnEnterKeyPressed([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoNotifyEvent EventHandler);
        /// <summary>
        /// Caption and tooltip strings cross the boundary as BSTRs in both directions.
        /// </summary>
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
        /// The ID can only be read. Visible, checked and enabled travel as int rather than bool, so
        /// callers must pass the integer values the COM object expects.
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
