/*
 * Declares managed wrappers for four COM toolbar control classes (a checkbox group, a combo box, a
 * label and a radio button group) so .NET code can create them and call into their native
 * implementations. Each class carries a CLSID and is marked ComImport, so constructing one with
 * new asks COM to create the native object. Every method is an extern stub whose body the runtime
 * supplies by forwarding the call to that object. All four classes share caption, tooltip, ID,
 * visibility, checked and enabled members. The two group controls and the combo box also manage
 * items and hold event handlers registered as an ID plus a handler object. Strings cross the
 * boundary as BSTRs, and flags cross as 32-bit integers rather than booleans.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Dymo
{
    /// <summary>
    /// With ComImport, this Guid is the CLSID used when the class is instantiated, so changing it
    /// points creation at a different native class. If no class is registered under it,
    /// construction fails with a COMException. ClassInterfaceType.None means no extra class
    /// interface is generated, so callers reach the object through the interfaces listed after the
    /// colon.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("2796DC2A-82F2-42F4-A93B-E68B9950765A"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class DymoTBCheckboxGroupClass : DymoTBCheckboxGroup, IDymoTBCheckboxGroup, IDymoToolbarObject
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime means none of these members has a managed body;
        /// the runtime supplies the call and hands it to the COM object. No argument is checked on
        /// the managed side, so a zero or negative column count reaches the native code unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetColumns([In] int Value);
        /// <summary>
        /// Caption and Tooltip are each converted to a newly allocated BSTR for the call and
        /// released afterwards. Because they are marked [In], nothing is copied back into the
        /// managed strings. The int that comes back is the only result of adding an item, and the
        /// item methods below all select an item by an int ItemID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int AddItem([MarshalAs(UnmanagedType.BStr), In] string Caption, [MarshalAs(UnmanagedType.BStr), In] string Tooltip);
        /// <summary>
        /// Item state comes back as an int, not a bool, so callers must convert it themselves.
        /// GetItemEnabled and the other flag getters in this file work the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetItemChecked([In] int ItemID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCaptionFontStyle([In] int Value);
        /// <summary>
        /// The marshaler turns the returned BSTR into a managed string and then frees the native
        /// copy. The caller therefore holds an ordinary string and has nothing to release.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetItemCaption([In] int ItemID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetItemCaption([In] int ItemID, [MarshalAs(UnmanagedType.BStr), In] string Value);
        /// <summary>
        /// SetCheckedItem and SetItemChecked take the same pair of ints, an ItemID and a Checked
        /// flag, so in this group the checked state is given per item. The radio group's
        /// SetCheckedItem takes only an ItemID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCheckedItem([In] int ItemID, [In] int Checked);
        /// <summary>
        /// The handler and its ID come back through two channels: the interface pointer as the
        /// return value and the ID through the out parameter. Together they mirror the two
        /// arguments of SetOnItemClick.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoTBGroupCtrlEvent GetOnItemClick([MarshalAs(UnmanagedType.I4)] out int EventID);
        /// <summary>
        /// The handler crosses as a COM interface pointer, so a managed object passed here must
        /// implement IDymoTBGroupCtrlEvent. The EventID travels alongside it as a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOnItemClick([In] int EventID, [MarshalAs(UnmanagedType.Interface), In] IDymoTBGroupCtrlEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetItemEnabled([In] int ItemID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetItemChecked([In] int ItemID, [In] int Checked);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetItemEnabled([In] int ItemID, [In] int Enabled);
        /// <summary>
        /// The caption position travels as the EnumDymoCaptionPos enum. Because it has no MarshalAs
        /// attribute, it is passed as the enum's underlying integer type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EnumDymoCaptionPos GetCaptionPos();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCaptionPos([In] EnumDymoCaptionPos Value);
        /// <summary>
        /// From GetCaption to the end of the class, the members recur with identical signatures in
        /// all four classes. Code that drives one control's caption, tooltip, ID, visibility,
        /// checked or enabled state can therefore be applied to any of the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCaption();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCaption([MarshalAs(UnmanagedType.BStr), In] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetToolTipString();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetToolTipString([MarshalAs(UnmanagedType.BStr), In] string Value);
        /// <summary>
        /// GetID has no setter in any of the four classes, so the ID can be read from the native
        /// object but not changed through these wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetID();
        /// <summary>
        /// Visibility, like the checked and enabled flags that follow, is a 32-bit int in both
        /// directions. A bool must be converted before SetVisible and after GetVisible.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetVisible();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetVisible([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetChecked();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetChecked([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetEnabled();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetEnabled([In] int Value);
    }

    /// <summary>
    /// The combo box wrapper is created the same way as the checkbox group. Besides the shared
    /// caption and state members, it holds an indexed item list, a selection, width, height and
    /// text values, and eight event slots.
    /// </summary>
    [Guid("09B185EA-3FA8-402F-88E9-CAEBDDA22EDB"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class DymoTBCmbClass : DymoTBCmb, IDymoTBCmb, IDymoToolbarObject
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EnumDymoCaptionPos GetCaptionPos();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCaptionPos([In] EnumDymoCaptionPos Value);
        /// <summary>
        /// Unlike most getters in this file, GetWidth and GetHeight return void and deliver the
        /// value through an out int, so the caller must supply a variable to receive it. The
        /// matching setters still take a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetWidth([MarshalAs(UnmanagedType.I4)] out int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetWidth([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetHeight([MarshalAs(UnmanagedType.I4)] out int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetHeight([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCaptionFontStyle([In] int Value);
        /// <summary>
        /// GetText hands its string back through an out BSTR rather than a return value. The
        /// marshaler converts it and frees the native buffer once the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetText([MarshalAs(UnmanagedType.BStr)] out string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetText([MarshalAs(UnmanagedType.BStr), In] string Value);
        /// <summary>
        /// SetDropDownCount has no matching getter here, so a value set through it cannot be read
        /// back through this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDropDownCount([In] int Value);
        /// <summary>
        /// The selection is an index, read through an out int by GetSelected and written as a plain
        /// int by SetSelected.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetSelected([MarshalAs(UnmanagedType.I4)] out int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSelected([In] int Index);
        /// <summary>
        /// SetItemAt writes two values at one index, a string and an int Data value. The string is
        /// marshaled to a BSTR for the call only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetItemAt([In] int Index, [MarshalAs(UnmanagedType.BStr), In] string ItemStr, [In] int Data);
        /// <summary>
        /// GetItemAt returns an int and fills ItemStr through an out BSTR for the given index, so
        /// one call yields both a string and an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetItemAt([In] int Index, [MarshalAs(UnmanagedType.BStr)] out string ItemStr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearItems();
        /// <summary>
        /// Every On... pair in this class follows one pattern: the setter takes an EventID and a
        /// handler interface, and the getter returns the handler and writes the ID to an out I4.
        /// Item select, draw, key press, key down and measure item use IDymoTBCmbEvent, while close
        /// up, drop down and enter use IDymoNotifyEvent. A handler object must implement the
        /// interface its slot expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOnItemSelect([In] int EventID, [MarshalAs(UnmanagedType.Interface), In] IDymoTBCmbEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoTBCmbEvent GetOnItemSelect([MarshalAs(UnmanagedType.I4)] out int EventID);
        /// <summary>
        /// AutoDropDown and AutoComplete are int flags with separate getter and setter calls. They
        /// need the same bool conversion as the visible, checked and enabled members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetAutoDropDown([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetAutoDropDown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetAutoComplete([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetAutoComplete();
        /// <summary>
        /// Some EventID parameters carry an explicit MarshalAs I4 and others do not. An int is
        /// marshaled as a 4-byte integer either way, so both forms pass the same value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOnDrawItem([MarshalAs(UnmanagedType.I4), In] int EventID, [MarshalAs(UnmanagedType.Interface), In] IDymoTBCmbEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoTBCmbEvent GetOnDrawItem([MarshalAs(UnmanagedType.I4)] out int EventID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOnKeyPress([In] int EventID, [MarshalAs(UnmanagedType.Interface), In] IDymoTBCmbEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoTBCmbEvent GetOnKeyPress([MarshalAs(UnmanagedType.I4)] out int EventID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOnCloseUp([MarshalAs(UnmanagedType.I4), In] int EventID, [MarshalAs(UnmanagedType.Interface), In] IDymoNotifyEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoNotifyEvent GetOnCloseUp([MarshalAs(UnmanagedType.I4)] out int EventID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOnDropDown([In] int EventID, [MarshalAs(UnmanagedType.Interface), In] IDymoNotifyEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoNotifyEvent GetOnDropDown([MarshalAs(UnmanagedType.I4)] out int EventID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOnEnter([MarshalAs(UnmanagedType.I4), In] int EventID, [MarshalAs(UnmanagedType.Interface), In] IDymoNotifyEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoNotifyEvent GetOnEnter([MarshalAs(UnmanagedType.I4)] out int EventID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOnKeyDown([MarshalAs(UnmanagedType.I4), In] int EventID, [MarshalAs(UnmanagedType.Interface), In] IDymoTBCmbEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoTBCmbEvent GetOnKeyDown([MarshalAs(UnmanagedType.I4)] out int EventID);
        /// <summary>
        /// Style is a raw int with no enum type, so this class does not describe which values the
        /// native control accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetStyle();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetStyle([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoTBCmbEvent GetOnMeasureItem([MarshalAs(UnmanagedType.I4)] out int EventID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOnMeasureItem([MarshalAs(UnmanagedType.I4), In] int EventID, [MarshalAs(UnmanagedType.Interface), In] IDymoTBCmbEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCaption();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCaption([MarshalAs(UnmanagedType.BStr), In] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetToolTipString();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetToolTipString([MarshalAs(UnmanagedType.BStr), In] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetID();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetVisible();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetVisible([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetChecked();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetChecked([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetEnabled();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetEnabled([In] int Value);
    }

    /// <summary>
    /// The label wrapper is the simplest of the four classes. It declares only the caption font
    /// style setter plus the shared members, with no items and no event slots.
    /// </summary>
    [Guid("F9E9D00E-63E1-45D2-96A5-E671D188F33A"), ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class DymoTBLabelClass : DymoTBLabel, IDymoTBLabel, IDymoToolbarObject
    {
        /// <summary>
        /// SetCaptionFontStyle takes a raw int and has no getter in any of the four classes, so the
        /// applied style cannot be read back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCaptionFontStyle([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCaption();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCaption([MarshalAs(UnmanagedType.BStr), In] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetToolTipString();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetToolTipString([MarshalAs(UnmanagedType.BStr), In] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetID();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetVisible();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetVisible([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetChecked();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetChecked([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetEnabled();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetEnabled([In] int Value);
    }

    /// <summary>
    /// The radio button group wrapper is created the same way as the others. It shares AddItem,
    /// item captions, caption position and the item click slot with the checkbox group, but reads
    /// and writes its checked state as a single ItemID.
    /// </summary>
    [Guid("2D7FF4A4-D646-4C70-9403-80A5D189B794"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class DymoTBRadioBtnGroupClass : DymoTBRadioBtnGroup, IDymoTBRadioBtnGroup, IDymoToolbarObject
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetColumns([In] int Value);
        /// <summary>
        /// AddItem has the same signature as in the checkbox group: two BSTR arguments in and one
        /// int back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int AddItem([MarshalAs(UnmanagedType.BStr), In] string Caption, [MarshalAs(UnmanagedType.BStr), In] string Tooltip);
        /// <summary>
        /// GetCheckedItem takes no argument and returns one int, matching the single ItemID that
        /// SetCheckedItem takes. The group therefore reports one checked item per call instead of a
        /// flag per item.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetCheckedItem();
        /// <summary>
        /// As in the checkbox group, the handler comes back as the return value and its ID through
        /// the out I4. The handler type is IDymoTBGroupCtrlEvent, so the same handler
        /// implementation fits both group controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDymoTBGroupCtrlEvent GetOnItemClick([MarshalAs(UnmanagedType.I4)] out int EventID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOnItemClick([In] int EventID, [MarshalAs(UnmanagedType.Interface), In] IDymoTBGroupCtrlEvent EventHandler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCaptionFontStyle([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetItemCaption([In] int ItemID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetItemCaption([In] int ItemID, [MarshalAs(UnmanagedType.BStr), In] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCheckedItem([In] int ItemID);
        /// <summary>
        /// Caption position uses the same EnumDymoCaptionPos type here as in the checkbox group and
        /// combo box, so values read from one control can be passed to another.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EnumDymoCaptionPos GetCaptionPos();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCaptionPos([In] EnumDymoCaptionPos Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCaption();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCaption([MarshalAs(UnmanagedType.BStr), In] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetToolTipString();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetToolTipString([MarshalAs(UnmanagedType.BStr), In] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetID();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetVisible();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetVisible([In] int Value);
        /// <summary>
        /// GetChecked and SetChecked describe the control as a whole and take no ItemID. They are
        /// separate from the per-item checked state handled by GetCheckedItem and SetCheckedItem
        /// above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetChecked();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetChecked([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetEnabled();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetEnabled([In] int Value);
    }
}
