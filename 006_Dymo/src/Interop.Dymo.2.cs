/*
 * Declares COM interfaces for objects that expose captions, item lists, numeric values and event
 * hooks, plus the sink interfaces those objects call back. Each hook is a Set/Get pair: Set
 * registers a sink together with an integer EventID, and Get returns the sink with that EventID
 * through an out parameter. Most sink callbacks receive an EventID as their first argument, so one
 * sink object registered under several IDs can tell its calls apart. The runtime binds every
 * method by its vtable slot in declaration order, so member order must match the native interface
 * exactly.
 */
using System.Runtime.InteropServices;

namespace Dymo
{
    #region Interfaces

    #region IDymoTBCheckboxGroup

    /// <summary>
    /// This interface derives directly from IUnknown, so inserting, removing or reordering a member
    /// shifts every later slot and calls the wrong native method. Methods are HRESULT-transformed:
    /// a failing HRESULT surfaces as an exception. A non-void C# return is the native trailing out
    /// parameter, so `int GetItemChecked(int)` is native `HRESULT(int, int*)`.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("0BE7E366-D4A6-4521-AE82-38CAF35AB0A1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDymoTBCheckboxGroup
    {
        void SetColumns([In] int Value);

        /// <summary>
        /// Both strings go in as BSTRs that the marshaler allocates for the call and frees
        /// afterwards, so the native side must copy any string it keeps.
        /// </summary>
        int AddItem([In, MarshalAs(UnmanagedType.BStr)] string Caption, [In, MarshalAs(UnmanagedType.BStr)] string Tooltip);

        int GetItemChecked([In] int ItemID);

        void SetCaptionFontStyle([In] int Value);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemCaption([In] int ItemID);

        void SetItemCaption([In] int ItemID, [In, MarshalAs(UnmanagedType.BStr)] string Value);

        /// <summary>
        /// It has the same parameter shape as SetItemChecked below, yet each has its own vtable
        /// slot, so neither can be dropped without shifting the slots after it.
        /// </summary>
        void SetCheckedItem([In] int ItemID, [In] int Checked);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoTBGroupCtrlEvent GetOnItemClick([Out] out int EventID);

        void SetOnItemClick([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoTBGroupCtrlEvent EventHandler);

        int GetItemEnabled([In] int ItemID);

        void SetItemChecked([In] int ItemID, [In] int Checked);

        void SetItemEnabled([In] int ItemID, [In] int Enabled);

        EnumDymoCaptionPos GetCaptionPos();

        void SetCaptionPos([In] EnumDymoCaptionPos Value);
    }

    #endregion

    #region IDymoTBCmb

    /// <summary>
    /// The same slot-order rules apply here. Reads use two C# forms that match one native shape:
    /// `void GetWidth(out int)` and `int GetAutoDropDown()` both become `HRESULT(int*)`.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("B6F71C16-4927-404D-BC5E-6A6F146A530C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDymoTBCmb
    {
        EnumDymoCaptionPos GetCaptionPos();

        void SetCaptionPos([In] EnumDymoCaptionPos Value);

        void GetWidth([Out] out int Value);

        void SetWidth([In] int Value);

        void GetHeight([Out] out int Value);

        void SetHeight([In] int Value);

        void SetCaptionFontStyle([In] int Value);

        /// <summary>
        /// A C# out parameter is marshaled outward even without [Out]. The returned BSTR is
        /// converted to a string and then freed by the marshaler.
        /// </summary>
        void GetText([MarshalAs(UnmanagedType.BStr)] out string Value);

        void SetText([In, MarshalAs(UnmanagedType.BStr)] string Value);

        void SetDropDownCount([In] int Value);

        void GetSelected([Out] out int Index);

        void SetSelected([In] int Index);

        void SetItemAt([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string ItemStr, [In] int Data);

        /// <summary>
        /// With two outputs, the int return becomes the last native parameter, so the native shape
        /// is `HRESULT(int Index, BSTR* ItemStr, int* retval)`.
        /// </summary>
        int GetItemAt([In] int Index, [Out, MarshalAs(UnmanagedType.BStr)] out string ItemStr);

        void ClearItems();

        void SetOnItemSelect([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoTBCmbEvent EventHandler);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoTBCmbEvent GetOnItemSelect([Out] out int EventID);

        void SetAutoDropDown([In] int Value);

        int GetAutoDropDown();

        void SetAutoComplete([In] int Value);

        int GetAutoComplete();

        void SetOnDrawItem([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoTBCmbEvent EventHandler);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoTBCmbEvent GetOnDrawItem([Out] out int EventID);

        void SetOnKeyPress([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoTBCmbEvent EventHandler);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoTBCmbEvent GetOnKeyPress([Out] out int EventID);

        void SetOnCloseUp([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoNotifyEvent EventHandler);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoNotifyEvent GetOnCloseUp([Out] out int EventID);

        void SetOnDropDown([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoNotifyEvent EventHandler);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoNotifyEvent GetOnDropDown([Out] out int EventID);

        void SetOnEnter([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoNotifyEvent EventHandler);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoNotifyEvent GetOnEnter([Out] out int EventID);

        void SetOnKeyDown([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoTBCmbEvent EventHandler);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoTBCmbEvent GetOnKeyDown([Out] out int EventID);

        int GetStyle();

        void SetStyle([In] int Value);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoTBCmbEvent GetOnMeasureItem([Out] out int EventID);

        void SetOnMeasureItem([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoTBCmbEvent EventHandler);
    }

    #endregion

    #region IDymoTBGroupCtrlEvent

    /// <summary>
    /// A ComImport interface with no InterfaceType attribute defaults to dual, so this sink can be
    /// reached either through its vtable or through IDispatch::Invoke using the DispId.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    [Guid("A02AC14A-B260-453D-A41D-114ED9F678A5")]
    public interface IDymoTBGroupCtrlEvent
    {
        [DispId(201)]
        void OnItemEvent([In] int EventID, [In] int SenderID, [In] int SubItemID);
    }

    #endregion

    #region IDymoTBLabel

    [ComImport]
    [Guid("FC9792DB-21B8-4021-965B-5299C4B943A2")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDymoTBLabel
    {
        void SetCaptionFontStyle([In] int Value);
    }

    #endregion

    #region IDymoTBRadioBtnGroup

    /// <summary>
    /// The same slot rules apply as for the checkbox group. Here, checking uses a one-argument
    /// SetCheckedItem, and GetCheckedItem returns a single int.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("1216DF81-A9B6-4C42-9CAB-F7B20FAB576E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDymoTBRadioBtnGroup
    {
        void SetColumns([In] int Value);

        int AddItem([In, MarshalAs(UnmanagedType.BStr)] string Caption, [In, MarshalAs(UnmanagedType.BStr)] string Tooltip);

        int GetCheckedItem();

        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoTBGroupCtrlEvent GetOnItemClick([Out] out int EventID);

        void SetOnItemClick([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoTBGroupCtrlEvent EventHandler);

        void SetCaptionFontStyle([In] int Value);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemCaption([In] int ItemID);

        void SetItemCaption([In] int ItemID, [In, MarshalAs(UnmanagedType.BStr)] string Value);

        void SetCheckedItem([In] int ItemID);

        EnumDymoCaptionPos GetCaptionPos();

        void SetCaptionPos([In] EnumDymoCaptionPos Value);
    }

    #endregion

    #region IDymoTBSpinCtrl

    /// <summary>
    /// Limits, step and value cross as 8-byte doubles with no conversion. Width and height use the
    /// return-value form, native `HRESULT(int*)`.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("41D47E64-5388-4DCE-8C41-F8112EB1520F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDymoTBSpinCtrl
    {
        double GetMinValue();

        void SetMinValue([In] double Value);

        double GetMaxValue();

        void SetMaxValue([In] double Value);

        double GetStepValue();

        void SetStepValue([In] double Value);

        double GetValue();

        void SetValue([In] double Value);

        EnumDymoSpinType GetSpinType();

        void SetSpinType([In] EnumDymoSpinType Value);

        EnumDymoCaptionPos GetCaptionPos();

        void SetCaptionPos([In] EnumDymoCaptionPos Value);

        int GetWidth();

        void SetWidth([In] int Value);

        int GetHeight();

        void SetHeight([In] int Value);

        void SetCaptionFontStyle([In] int Value);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoNotifyEvent GetOnSpinUp([Out] out int EventID);

        void SetOnSpinUp([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoNotifyEvent EventHandler);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoNotifyEvent GetOnSpinDn([Out] out int EventID);

        void SetOnSpinDn([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoNotifyEvent EventHandler);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoNotifyEvent GetOnEnterKeyPressed([Out] out int EventID);

        void SetOnEnterKeyPressed([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoNotifyEvent EventHandler);
    }

    #endregion

    #endregion

    #region Event Sinks

    /// <summary>
    /// DispIds are independent of declaration order: OnKeyDownEvent is 201 although it is declared
    /// third. Late-bound callers depend on the IDs and early-bound callers on the order, so neither
    /// can change on its own.
    /// </summary>
    [ComImport]
    [Guid("CDF12C32-E2FB-4509-AB83-152E10C72AAF")]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    public interface IDymoTBCmbEvent
    {
        /// <summary>
        /// Key is passed by reference as [In, Out], so a handler may overwrite it and the new value
        /// is copied back to the caller when the call returns.
        /// </summary>
        [DispId(202)]
        void OnKeyPressEvent([In] int EventID, [In] int SenderID, [In, Out] ref int Key);

        /// <summary>
        /// This is the only callback here with no EventID, so a sink registered for drawing cannot
        /// learn its registration ID from the arguments.
        /// </summary>
        [DispId(203)]
        void OnCmbDrawItemEvent([In] int hDC, [In] int ItemIndex, [In] int ItemState, [In] int x, [In] int y, [In] int cx, [In] int cy);

        [DispId(201)]
        void OnKeyDownEvent([In] int EventID, [In] int SenderID, [In, Out] ref int Key, [In] int ShiftState);

        [DispId(204)]
        void OnItemSelectEvent([In] int EventID, [In] int SenderID, [In] int Index, [In] int Data);

        /// <summary>
        /// Height is passed in and copied back out, so the handler can change it. Unlike the key
        /// and select callbacks, this one has no SenderID.
        /// </summary>
        [DispId(205)]
        void OnCmbMeasureItemEvent([In] int EventID, [In] int Index, [In, Out] ref int Height);
    }

    /// <summary>
    /// Both enum parameters are marshaled by value as their underlying integer type.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    [Guid("B0D75F3A-033F-4F47-8F00-A479EA42139D")]
    public interface IDymoTabStopEvent
    {
        [DispId(201)]
        void OnTabStopEvent([In] EnumDymoTabStopEventType EventType, [In] int TabIndex, [In] int TabPosition, [In] EnumDymoTabStopStyle TabStyle);
    }

    /// <summary>
    /// The plain notification sink that buttons, menus, spin and combo controls take for their
    /// events. No code here implements or calls it, so no member is declared; its Guid is assigned
    /// here, as this copy of the interop lacks the type library's.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    [Guid("CC46E2FF-7ADE-4478-84BD-297A0D97CD3A")]
    public interface IDymoNotifyEvent
    {
    }

    #endregion
}
