/*
 * Declares a managed view of an existing COM interface so that .NET code can call an object
 * implementing it, or implement it for native callers, with no method bodies because the runtime
 * builds each call from the declaration. The interface is dual. Each member is reachable both
 * through its vtable slot, which comes from declaration order, and through IDispatch by its
 * DispId. Strings cross as BSTRs, and flags and sizes cross as 32-bit ints. The ref and out
 * parameters let the COM side hand values back to the caller.
 */
namespace Dymo
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must equal the IID of the native interface, because the runtime asks for it in
    /// QueryInterface; with any other value, casting a COM object to this interface throws
    /// InvalidCastException.
    /// </summary>
    [Guid("01D0E518-DB81-4C93-BC72-340571D771B5")]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    [ComImport]
    public interface IDymoShellExtensible
    {
        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT is raised as an exception and a non-void
        /// result is the native [out, retval] parameter. Shell is passed as a COM interface
        /// pointer. cx and cy go in with a size and come back holding whatever the implementer
        /// wrote, so read them after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(202)]
        void OnStart([In][MarshalAs(UnmanagedType.Interface)] DymoShell Shell, [In, Out] ref int cx, [In, Out] ref int cy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(203)]
        void OnStop([In][MarshalAs(UnmanagedType.Interface)] DymoShell Shell);
        /// <summary>
        /// Uses the same in-and-out size pair as OnStart, so the implementer may change the
        /// requested cx and cy before they return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        void SetSize([In, Out] ref int cx, [In, Out] ref int cy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(204)]
        void OnNew();
        /// <summary>
        /// FileName goes in as a BSTR, while the callee allocates LabelName and the marshaler frees
        /// it after copying it into a managed string. NoPrompt and the int result are plain 32-bit
        /// values whose meaning the COM side defines.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        int OnOpen([In][MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr)] out string LabelName, [In] int NoPrompt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(206)]
        string GetDefaultDirectory();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(207)]
        string GetDefaultFileName();
        /// <summary>
        /// One call yields two strings: the filter as the return value and the default extension
        /// through DefaultExt. The order of the attributes above the method has no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(208)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOpenFilter([MarshalAs(UnmanagedType.BStr)] out string DefaultExt);
        /// <summary>
        /// Works like GetOpenFilter, with the same two-string result split between the return value
        /// and DefaultExt.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(209)]
        string GetSaveFilter([MarshalAs(UnmanagedType.BStr)] out string DefaultExt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(210)]
        int OnSave([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In] int SaveOption);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(211)]
        int IsLabelModified();
        /// <summary>
        /// cfMask is unsigned, so a mask with the top bit set passes through unchanged. The other
        /// font fields are signed 32-bit ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(212)]
        void OnFontChange([In][MarshalAs(UnmanagedType.BStr)] string FontName, [In] int FontSize, [In] int FontStyle, [In] int FontType, [In] int FontColor, [In] uint cfMask, [In] int Charset);
        /// <summary>
        /// The OLE_COLOR alias only records the type library's type name; the value crosses as a
        /// plain unsigned 32-bit integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(213)]
        void SetViewBackground([In][ComAliasName("StdType.OLE_COLOR")] uint RGBColor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(214)]
        void OnZoom([In] int Zoom);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(215)]
        void SetFocus();
        /// <summary>
        /// DispId 217 is declared ahead of 216 on purpose of layout, not by mistake. The vtable
        /// slot follows declaration order while late-bound calls use the DispId, so sorting these
        /// members would shift slots that native code relies on.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(217)]
        int GetFocusHandle();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(216)]
        void BeforePreviewDlg();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(218)]
        void AfterPreviewDlg([In] int IsOK);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(219)]
        void OnPreviewDlgSelChange([In][MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(220)]
        int OnPreviewDlgPaint([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In] int DCHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(221)]
        string GetFriendlyComponentName();
        /// <summary>
        /// Selected is out-only, so the caller's prior value is never sent, and the implementer
        /// must assign it before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(222)]
        int OnEnumPrinter([In][MarshalAs(UnmanagedType.BStr)] string DriverName, [In][MarshalAs(UnmanagedType.BStr)] string PrinterName, out int Selected, [In] int Category, [In] int Attributes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(223)]
        void OnEditMenuClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(224)]
        void OnEditCut();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(225)]
        void OnEditPaste([In] int PrintCopies);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(226)]
        void OnEditCopy();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(227)]
        void OnEditDelete();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(228)]
        void OnEditSelectAll();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(229)]
        int OnPrint([In] int Copies);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(230)]
        int OnSmartPaste([In][MarshalAs(UnmanagedType.BStr)] string Value, [In] int CurrentRec, [In] int TotalRec);
        /// <summary>
        /// Enum parameters cross as their underlying integer, so the numeric values of these enum
        /// members must match the native type library or the other side sees a different option.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(231)]
        void SetMeasurementUnit([In] EnumDymoMeasurementUnit Value);
        /// <summary>
        /// The same EnumDymoPrefOpt key can be set through either SetPrefOptLong or SetPrefOptBSTR.
        /// Which overload applies to a given key is up to the implementer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(232)]
        void SetPrefOptLong([In] EnumDymoPrefOpt PrefOpt, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(233)]
        void SetPrefOptBSTR([In] EnumDymoPrefOpt PrefOpt, [In][MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(234)]
        void OnSetTextHorzAlignment([In] EnumDymoTextHorzAlignment Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(235)]
        void OnSetTextVertAlignment([In] EnumDymoTextVertAlignment Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(236)]
        int OnSidebarAddrBookClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(237)]
        int OnSidebarDesignClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(238)]
        int OnSidebarHelpClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(239)]
        int OnSidebarUserGuideClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(240)]
        int OnSidebarDymoWebsiteClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(241)]
        int OnSidebarBuyLabelsClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(242)]
        void OnAddrBookEntrySelect([In][MarshalAs(UnmanagedType.BStr)] string AddrStr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(243)]
        void OnTextToolClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(244)]
        void OnAddrToolClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(245)]
        void OnGraphicToolClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(246)]
        void OnRectToolClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(247)]
        void OnHLineToolClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(248)]
        void OnVLineToolClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(249)]
        void OnBarcodeToolClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(250)]
        void OnCounterToolClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(251)]
        void OnDateTimeToolClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(252)]
        void OnCircularTextToolClick();
        /// <summary>
        /// ParentHWnd carries a window handle as a 32-bit int value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(253)]
        void ShowPreferencesTab([In] int ParentHWnd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(254)]
        void OnEditUndo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(255)]
        void OnEditRedo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        int CanUndo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(257)]
        int CanRedo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(258)]
        void ClosePreferencesTab([In] int IsCancel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(259)]
        int OnSelectPrinter([In][MarshalAs(UnmanagedType.BStr)] string PrinterName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(260)]
        int EnableSmartPaste();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(261)]
        int EnablePasteButton();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(262)]
        void OnInsertDefaultAddress([In][MarshalAs(UnmanagedType.BStr)] string AddrText);
        /// <summary>
        /// SelText is allocated by the callee. The int result is returned separately from the
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(263)]
        int GetSelectedText([MarshalAs(UnmanagedType.BStr)] out string SelText);
        /// <summary>
        /// Both values are out-only: nothing is sent, and both sizes come back from the
        /// implementer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(264)]
        void GetLabelSize([Out] out int cx_in_twips, [Out] out int cy_in_twips);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(265)]
        int HasFocus();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(266)]
        void OnF1Help();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(267)]
        void StartPrintJob();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(268)]
        void EndPrintJob();
        /// <summary>
        /// A bool in a COM interface method marshals by default as a 2-byte VARIANT_BOOL, unlike
        /// the int flags used elsewhere here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(269)]
        bool OnOpenURL([In][MarshalAs(UnmanagedType.BStr)] string URL);
    }
}
