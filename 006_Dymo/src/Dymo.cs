/*
 * Declares managed bindings to a COM automation server: a creatable toolbar class, enums whose
 * numbers must equal the server's constants, an event interface reached only through IDispatch
 * with two matching delegates, and a chain of five dual add-in interfaces. No method here has a
 * managed body. Every call crosses into COM, where strings travel as BSTRs and the object-typed
 * members as VARIANTs. Each add-in interface lists the members it inherits before its own.
 * Early-bound callers reach members by vtable slot, so declaration order and signatures must line
 * up with the server. The event interface is matched by DispId instead, so only its DispIds must
 * line up.
 */
namespace Dymo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport together with the Guid makes `new DymoToolbarClass()` ask COM to create an object
    /// with that CLSID, and it throws a COMException if nothing is registered for it.
    /// ClassInterfaceType.None gives it no class interface of its own. Each extern virtual method
    /// below has no managed body; the runtime routes the call to the COM object's matching
    /// interface method.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("890A5062-F1E9-4449-A036-4493E815BD80")]
    public class DymoToolbarClass : IDymoToolbar, DymoToolbar
    {
        /// <summary>
        /// Creates one button, returns its interface and writes an int ID through pID. IsSeparator
        /// is an int rather than a bool, so whatever number the caller passes reaches the server
        /// unchanged. The returned object is a runtime callable wrapper, so its COM reference is
        /// held until it is collected or passed to Marshal.ReleaseComObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DymoToolBtn AddButton([In] int IsSeparator, out int pID);
        /// <summary>
        /// Returns the height the server reports; SetButtonHeight below sets it. Nothing on this
        /// side checks a unit or range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetButtonHeight();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetButtonWidth();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetID();
        /// <summary>
        /// Looks a button up by an int ID, the same kind of value the Add methods write through
        /// pID, so keep that value if the button is needed later. What comes back for an ID the
        /// server does not know is up to the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DymoToolBtn GetButton([In] int ID);
        /// <summary>
        /// An int rather than a bool, read back as the server stores it; SetVisible below writes
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetVisible();
        /// <summary>
        /// Like each Add method from here to AddSpinControl, this creates one control, returns its
        /// interface and writes its ID to pID. The MarshalAs(Interface) return attribute makes the
        /// runtime wrap the returned pointer as the declared interface type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DymoMeasurementCtrl AddMeasurementCtrl(out int pID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DymoTBCheckboxGroup AddCheckboxGroup(out int pID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DymoTBCmb AddComboBox(out int pID);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DymoTBLabel AddLabel(out int pID);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DymoTBRadioBtnGroup AddRadioButtonGroup(out int pID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DymoTBSpinCtrl AddSpinControl(out int pID);
        /// <summary>
        /// Passes Value straight through; no bounds are checked here, so zero or negative sizes
        /// reach the server as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetButtonHeight([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetButtonWidth([In] int Value);
        /// <summary>
        /// Takes an int, so the caller picks the exact number the server receives rather than a
        /// marshaled bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetVisible([In] int Value);
    }

    /// <summary>
    /// Values 0 to 3, declared out of numeric order. Only the numbers reach the server, so
    /// reordering lines is harmless but changing a number is not; for example ctTopCaption is 0 and
    /// ctRightCaption is 3.
    /// </summary>
    [Guid("75BC6D9F-7480-4ADB-AE2B-270D92FF5BCC")]
    public enum EnumDymoCaptionPos
    {
        ctBottomCaption = 2,
        ctLeftCaption = 1,
        ctRightCaption = 3,
        ctTopCaption = 0
    }

    /// <summary>
    /// Values 0 to 2, each used once.
    /// </summary>
    [Guid("50C823DF-D45F-4119-B517-DE83A4ACF241")]
    public enum EnumDymoFolderType
    {
        ctAddrBookFolder = 1,
        ctClipartFolder = 2,
        ctLabelFolder = 0
    }

    /// <summary>
    /// Each member is a single bit, so styles combine with bitwise OR: ctFSBold | ctFSUnderline is
    /// 1 | 4 = 5, and ctFSOutline (0x200 = 512) with ctFSShadow (0x400 = 1024) gives 1536. There is
    /// no [Flags] attribute, so ToString on a combination such as 5 prints "5". No member is 0, so
    /// a plain style has no name.
    /// </summary>
    [Guid("64C4D9E3-4859-41AD-AB50-A6E9DA4151DF")]
    public enum EnumDymoFontStyle
    {
        ctFSBold = 1,
        ctFSItalic = 2,
        ctFSOutline = 0x200,
        ctFSShadow = 0x400,
        ctFSStrikeout = 8,
        ctFSUnderline = 4
    }

    /// <summary>
    /// Each member is a distinct power of two from 1 to 0x100 (256), so states combine. For
    /// example, ctODS_SELECTED | ctODS_FOCUS is 0x11 = 17. Test a single state with (state &amp;
    /// ctODS_SELECTED) != 0 rather than with equality.
    /// </summary>
    [Guid("13787013-FFC4-498B-B750-322147F4764C")]
    public enum EnumDymoItemDrawState
    {
        ctODS_CHECKED = 8,
        ctODS_COMBOBOXEDIT = 0x40,
        ctODS_DEFAULT = 0x20,
        ctODS_DISABLED = 4,
        ctODS_FOCUS = 0x10,
        ctODS_GRAYED = 2,
        ctODS_HOTLIGHT = 0x80,
        ctODS_INACTIVE = 0x100,
        ctODS_SELECTED = 1
    }

    /// <summary>
    /// Implicit values, ctEnglish 0 and ctMetric 1; inserting a member above either would shift the
    /// numbers the server receives.
    /// </summary>
    [Guid("2D1CE351-0CD7-4348-9C7C-D3823E6F81E1")]
    public enum EnumDymoMeasurementUnit
    {
        ctEnglish,
        ctMetric
    }

    /// <summary>
    /// Covers 0 to 9 with each number used once, listed alphabetically rather than numerically. A
    /// new option must take an unused number.
    /// </summary>
    [Guid("E4F0DBDA-07C0-4F98-9C32-03C145E372FA")]
    public enum EnumDymoPrefOpt
    {
        ctDefaultLogoFile = 0,
        ctDisplayRulers = 4,
        ctFontCharset = 8,
        ctFontName = 5,
        ctFontSize = 6,
        ctFontStyles = 7,
        ctMinimizeToSysTray = 3,
        ctPasteAndPrint = 2,
        ctShowLabelShadow = 9,
        ctSupressSavePrompt = 1
    }

    /// <summary>
    /// The values cover every integer from 1 to 99 exactly once, written in a mix of hex and
    /// decimal and listed alphabetically. Read numerically, they fall into blocks. The five top
    /// menus are 1 to 5, the toolbars are 0x43 to 0x45 (67 to 69), the sidebar buttons are 70 to
    /// 75, the designer toolbar buttons are 76 to 85, the font toolbar buttons are 86 to 93 and the
    /// main toolbar buttons are 94 to 99. A new ID must not reuse any of these.
    /// </summary>
    [Guid("CAEBE9FA-9DD1-41B5-8C0E-2D1252C88CE8")]
    public enum EnumDymoShellFixedIDs
    {
        idAddrBookCheckAddrMenu = 40,
        idAddrBookExportMenu = 0x31,
        idAddrBookImportMenu = 0x30,
        idAddrBookInsertDefaultAddrMenu = 0x29,
        idAddrBookIPostageBuyMenu = 0x2c,
        idAddrBookIPostageMenu = 0x2a,
        idAddrBookIPostagePrintMenu = 0x2b,
        idAddrBookIPostageRatesMenu = 0x2d,
        idAddrBookMenu = 4,
        idAddrBookNewEntryMenu = 0x33,
        idAddrBookNewMenu = 0x2e,
        idAddrBookOpenMenu = 0x2f,
        idAddrBookSaveToMenu = 0x27,
        idAddrBookViewMenu = 50,
        idDesignerTBAddrBtn = 0x4d,
        idDesignerTBBarcodeBtn = 0x52,
        idDesignerTBCircularTextBtn = 0x55,
        idDesignerTBCounterBtn = 0x53,
        idDesignerTBDateTimeBtn = 0x54,
        idDesignerTBGraphicBtn = 0x4e,
        idDesignerTBHLineBtn = 80,
        idDesignerTBRectBtn = 0x4f,
        idDesignerTBTextBtn = 0x4c,
        idDesignerTBVLineBtn = 0x51,
        idDesignerToolbar = 0x45,
        idEditCopyMenu = 0x10,
        idEditCutMenu = 15,
        idEditDeleteMenu = 0x12,
        idEditMenu = 2,
        idEditObjAlignMenu = 0x3d,
        idEditObjBringToFrontMenu = 0x3e,
        idEditObjPropertiesMenu = 0x40,
        idEditObjResizeMenu = 60,
        idEditObjSendToBackMenu = 0x3f,
        idEditObjSettingsMenu = 0x41,
        idEditPasteMenu = 0x11,
        idEditPreferencesMenu = 30,
        idEditSelectAllMenu = 0x13,
        idEditSmartPasteFromClipboardMenu = 0x15,
        idEditSmartPasteFromFileMenu = 0x16,
        idEditSmartPasteMenu = 20,
        idEditViewDesignerMenu = 0x42,
        idEditZoom100Menu = 0x1a,
        idEditZoom150Menu = 0x1b,
        idEditZoom200Menu = 0x1c,
        idEditZoom50Menu = 0x18,
        idEditZoom75Menu = 0x19,
        idEditZoomMenu = 0x17,
        idEditZoomToFitMenu = 0x1d,
        idFileAddInMgrMenu = 11,
        idFileChangePrinterMenu = 13,
        idFileExitMenu = 14,
        idFileMenu = 1,
        idFileNewMenu = 6,
        idFileOpenMenu = 7,
        idFilePrintMenu = 12,
        idFileRevertToSavedMenu = 10,
        idFileSaveAsMenu = 9,
        idFileSaveMenu = 8,
        idFontTBBoldBtn = 0x56,
        idFontTBCenterBlockBtn = 0x5c,
        idFontTBCenterBtn = 90,
        idFontTBItalicBtn = 0x57,
        idFontTBLeftAlignBtn = 0x59,
        idFontTBRightAlignBtn = 0x5b,
        idFontTBSettingsBtn = 0x5d,
        idFontTBUnderlineBtn = 0x58,
        idFontToolbar = 0x44,
        idFormatAlignLeftMenu = 0x22,
        idFormatAlignRightMenu = 0x24,
        idFormatBoldMenu = 0x1f,
        idFormatCenterBlockMenu = 0x25,
        idFormatCenterMenu = 0x23,
        idFormatFontPropertiesMenu = 0x26,
        idFormatItalicMenu = 0x20,
        idFormatMenu = 3,
        idFormatUnderlineMenu = 0x21,
        idHelpAboutMenu = 0x3b,
        idHelpBuyLabelsMenu = 0x37,
        idHelpContentsMenu = 0x34,
        idHelpDymoWebsiteMenu = 0x36,
        idHelpIndexMenu = 0x35,
        idHelpMenu = 5,
        idHelpRegisterMenu = 0x3a,
        idHelpSoftwareUpdatesMenu = 0x38,
        idHelpTechSupportMenu = 0x39,
        idMainTBCheckAddrBtn = 0x63,
        idMainTBNewBtn = 0x5e,
        idMainTBOpenBtn = 0x5f,
        idMainTBPasteBtn = 0x62,
        idMainTBPrintBtn = 0x61,
        idMainTBSaveBtn = 0x60,
        idMainToolbar = 0x43,
        idSidebarAddrBookBtn = 70,
        idSidebarBuyLabelsBtn = 0x4b,
        idSidebarDesignerBtn = 0x47,
        idSidebarDymoWebsiteBtn = 0x4a,
        idSidebarHelpBtn = 0x48,
        idSidebarUserGuideBtn = 0x49
    }

    /// <summary>
    /// Bits 2, 4 and 8, combinable: ctShiftKey | ctCtrlKey is 6. No member is 0 or 1, so "no
    /// modifier" has no name.
    /// </summary>
    [Guid("5A507BEF-24CA-4495-8CF9-42F4F4F94F7B")]
    public enum EnumDymoShiftState
    {
        ctAltKey = 8,
        ctCtrlKey = 4,
        ctShiftKey = 2
    }

    /// <summary>
    /// ctIntegerSpin 0 and ctDoubleSpin 1.
    /// </summary>
    [Guid("C3B4D9EC-7CC8-46CC-B38E-CDC01D5392B7")]
    public enum EnumDymoSpinType
    {
        ctDoubleSpin = 1,
        ctIntegerSpin = 0
    }

    /// <summary>
    /// Values 0 to 4, each used once and listed out of numeric order.
    /// </summary>
    [Guid("D1EA432C-42ED-485D-BA49-62EB70001EB7")]
    public enum EnumDymoTBCmbStyle
    {
        ctDropDown = 0,
        ctDropDownList = 2,
        ctOwnerDrawFixed = 3,
        ctOwnerDrawVariable = 4,
        ctSimple = 1
    }

    /// <summary>
    /// Implicit values 0, 1 and 2 in declaration order, so moving or inserting a member changes
    /// what the server receives.
    /// </summary>
    [Guid("5DEB3918-710D-4658-992B-9AFFD44B9F7A")]
    public enum EnumDymoTabStopEventType
    {
        ctAddTabStop,
        ctDeleteTabStop,
        ctMoveTabStop
    }

    /// <summary>
    /// Left, right and center share the numbers 0, 1 and 2 with EnumDymoTextHorzAlignment. Value 3
    /// means decimal here but center block there, so casting between the two types only agrees for
    /// 0 to 2.
    /// </summary>
    [Guid("E805D858-DC00-4C88-80AE-5960654E9AF8")]
    public enum EnumDymoTabStopStyle
    {
        ctTSCenterAlign = 2,
        ctTSDecimalAlign = 3,
        ctTSLeftAlign = 0,
        ctTSRightAlign = 1
    }

    [Guid("F9DD091D-FC55-4728-A15D-527392567DF4")]
    public enum EnumDymoTextHorzAlignment
    {
        ctCenterAlign = 2,
        ctCenterBlock = 3,
        ctLeftAlign = 0,
        ctRightAlign = 1
    }

    /// <summary>
    /// Values 0 to 2, top to bottom.
    /// </summary>
    [Guid("3F1A9859-8FB8-4938-8FE5-AD8E32F68699")]
    public enum EnumDymoTextVertAlignment
    {
        ctBottomAlign = 2,
        ctMiddleAlign = 1,
        ctTopAlign = 0
    }

    /// <summary>
    /// Declared IDispatch-only, so calls are matched through IDispatch::Invoke by DispId (201 and
    /// 202) rather than by slot. Member order here is free, but those two numbers must equal the
    /// server's.
    /// </summary>
    [Guid("35114CAA-117E-479D-9487-FB5E78AD527D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface IDLSEventsEvents
    {
        /// <summary>
        /// The file name arrives as a BSTR and reaches managed code as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(201)]
        void OnDLSFileSave([In, MarshalAs(UnmanagedType.BStr)] string sFileName);
        [DispId(202), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnDLSFileOpen([In, MarshalAs(UnmanagedType.BStr)] string sFileName);
    }

    /// <summary>
    /// Its parameter list matches OnDLSFileOpen above, so a handler of this type can take that
    /// callback's file name. ComVisible(false) keeps the delegate out of anything exported to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDLSEventsEvents_OnDLSFileOpenEventHandler([MarshalAs(UnmanagedType.BStr), In] string sFileName);

    [ComVisible(false)]
    public delegate void IDLSEventsEvents_OnDLSFileSaveEventHandler([MarshalAs(UnmanagedType.BStr), In] string sFileName);

    /// <summary>
    /// With no InterfaceType attribute, the runtime treats this interface as dual. Early-bound
    /// calls use vtable slots after IDispatch's in declaration order, and late-bound callers use
    /// DispIds 1 to 11. A failing HRESULT from any member is thrown as a COMException, while a
    /// false bool result is returned as it is, so callers must check both.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("09DAFAE1-8EB0-11D2-8E5D-00A02415E90F")]
    public interface IDymoAddIn
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Open([MarshalAs(UnmanagedType.BStr), In] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        bool Save();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Copies is passed through unchecked; zero or negative counts reach the server as they
        /// are.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        bool Print([In] int Copies, [In] bool bShowDialog);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Hide();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Show();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SysTray([In] bool State);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void Quit();
        /// <summary>
        /// Read-only. Its getter takes the slot between Quit and SelectPrinter, so moving it would
        /// move every later member.
        /// </summary>
        [DispId(9)]
        string FileName { [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        bool SelectPrinter([MarshalAs(UnmanagedType.BStr), In] string Printer);
        /// <summary>
        /// The single BSTR the server returns is converted to a string and freed by the runtime.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        string GetDymoPrinters();
    }

    /// <summary>
    /// Lists every IDymoAddIn member again, with the same DispIds and in the same order, before
    /// adding its own. The runtime does not place inherited members into a COM interface's vtable,
    /// so without this list the new methods would take the base's slots and early-bound calls would
    /// reach the wrong function.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("BCABF570-E1B4-4D4A-B8B8-C46E632CF0B3")]
    public interface IDymoAddIn2 : IDymoAddIn
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        bool Open([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        bool Save();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        bool SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Print([In] int Copies, [In] bool bShowDialog);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Hide();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void Show();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void SysTray([In] bool State);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Quit();
        [DispId(9)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        bool SelectPrinter([MarshalAs(UnmanagedType.BStr), In] string Printer);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        string GetDymoPrinters();
        /// <summary>
        /// DispIds 0x12d to 0x132 are 301 to 306. This one returns the recent-file list as one
        /// string, while GetMRULabelFileCount together with GetMRULabelFileName reaches it item by
        /// item.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMRULabelFiles();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12e)]
        bool Open2([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x12f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetMRULabelFileCount();
        /// <summary>
        /// Whether Index counts from 0 or 1, and what an out-of-range Index does, is left to the
        /// server; nothing is checked here.
        /// </summary>
        [DispId(0x130), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMRULabelFileName([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x131)]
        bool OpenMRULabelFile([In] int Index);
        [DispId(0x132), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool OpenMRULabelFileByName([MarshalAs(UnmanagedType.BStr), In] string FileName);
    }

    /// <summary>
    /// Marked FDual without FDispatchable. Like IDymoAddIn2, it first lists everything it inherits
    /// in order, then adds DispIds 0x191 and 0x192 (401 and 402).
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual), Guid("7E449759-5FB0-4CE6-AD4E-D7CD776A995D")]
    public interface IDymoAddIn3 : IDymoAddIn2
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        bool Open([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Save();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        bool Print([In] int Copies, [In] bool bShowDialog);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void Hide();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Show();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SysTray([In] bool State);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Quit();
        [DispId(9)]
        string FileName { [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        bool SelectPrinter([In, MarshalAs(UnmanagedType.BStr)] string Printer);
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetDymoPrinters();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMRULabelFiles();
        [DispId(0x12e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Open2([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x12f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetMRULabelFileCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x130)]
        string GetMRULabelFileName([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x131)]
        bool OpenMRULabelFile([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x132)]
        bool OpenMRULabelFileByName([MarshalAs(UnmanagedType.BStr), In] string FileName);
        /// <summary>
        /// Print with one more int, Tray, passed through unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x191)]
        bool Print2([In] int Copies, [In] bool bShowDlg, [In] int Tray);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x192)]
        int GetCurrentPaperTray();
    }

    /// <summary>
    /// Repeats every IDymoAddIn3 member in the same order, then the print-job calls and printer
    /// queries (201 to 203, 206), as DymoAddInClass implements them. This copy of the interop
    /// lacks the type library's own IID for it, so the Guid here is one assigned in its place.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual), Guid("D9156498-DB25-4A4A-9B5E-7A84DB71252B")]
    public interface IDymoAddIn4 : IDymoAddIn3
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        bool Open([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Save();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        bool Print([In] int Copies, [In] bool bShowDialog);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void Hide();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Show();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SysTray([In] bool State);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Quit();
        [DispId(9)]
        string FileName { [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        bool SelectPrinter([In, MarshalAs(UnmanagedType.BStr)] string Printer);
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetDymoPrinters();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMRULabelFiles();
        [DispId(0x12e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Open2([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x12f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetMRULabelFileCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x130)]
        string GetMRULabelFileName([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x131)]
        bool OpenMRULabelFile([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x132)]
        bool OpenMRULabelFileByName([MarshalAs(UnmanagedType.BStr), In] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x191)]
        bool Print2([In] int Copies, [In] bool bShowDlg, [In] int Tray);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x192)]
        int GetCurrentPaperTray();
        /// <summary>
        /// StartPrintJob and EndPrintJob take no arguments, and nothing on this side tracks whether
        /// the first was called before the second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9)]
        void StartPrintJob();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xca)]
        void EndPrintJob();
        /// <summary>
        /// Takes a printer name as a string and returns the server's bool answer; an empty or
        /// unknown name is passed through as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcb)]
        bool IsTwinTurboPrinter([In, MarshalAs(UnmanagedType.BStr)] string PrinterName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xce)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrentPrinterName();
    }

    /// <summary>
    /// The add-in's default interface: the members DymoAddInClass declares publicly, in
    /// IDymoAddIn4's order, then smart paste and the stream calls (601 to 606). FileName is not
    /// repeated, as the class gives it only through the earlier interfaces. Guid assigned here,
    /// as for IDymoAddIn4.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual), Guid("4BEB5C80-FAB5-450E-879B-9E09F552BE28")]
    public interface IDymoAddIn5 : IDymoAddIn4
    {
        /// <summary>
        /// These members follow IDymoAddIn4's order with FileName left out, so SelectPrinter takes
        /// the next slot after Quit in this interface's layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        bool Open([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Save();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        bool Print([In] int Copies, [In] bool bShowDialog);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void Hide();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Show();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SysTray([In] bool State);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Quit();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        bool SelectPrinter([In, MarshalAs(UnmanagedType.BStr)] string Printer);
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetDymoPrinters();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMRULabelFiles();
        [DispId(0x12e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Open2([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x12f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetMRULabelFileCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x130)]
        string GetMRULabelFileName([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x131)]
        bool OpenMRULabelFile([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x132)]
        bool OpenMRULabelFileByName([MarshalAs(UnmanagedType.BStr), In] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x191)]
        bool Print2([In] int Copies, [In] bool bShowDlg, [In] int Tray);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x192)]
        int GetCurrentPaperTray();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9)]
        void StartPrintJob();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xca)]
        void EndPrintJob();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcb)]
        bool IsTwinTurboPrinter([In, MarshalAs(UnmanagedType.BStr)] string PrinterName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xce)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrentPrinterName();
        /// <summary>
        /// DispIds 0x259 to 0x25e are 601 to 606; the three smart paste calls take no input, a file
        /// name and a string buffer respectively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x259)]
        bool SmartPasteFromClipboard();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25a)]
        bool SmartPasteFromFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25b)]
        bool SmartPasteFromString([In, MarshalAs(UnmanagedType.BStr)] string StrBuf);
        /// <summary>
        /// The argument is a plain BSTR string; no URL format is checked on this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25c)]
        bool OpenURL([In, MarshalAs(UnmanagedType.BStr)] string URLFileName);
        /// <summary>
        /// MarshalAs(Struct) on an object sends Buffer as a VARIANT; a byte[] travels inside it as
        /// a SAFEARRAY of bytes. What content the server accepts is not checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25d)]
        bool OpenStream([In, MarshalAs(UnmanagedType.Struct)] object Buffer);
        /// <summary>
        /// The VARIANT the server returns comes back as an object, so check its runtime type before
        /// casting; a SAFEARRAY of bytes arrives as a byte[].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25e)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object SaveStream();
    }
}
