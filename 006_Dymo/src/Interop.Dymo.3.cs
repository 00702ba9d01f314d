/*
 * Declares managed views of COM interfaces so .NET code can drive a label-printing application and
 * its toolbar objects through the runtime's COM interop. None of the members have bodies. Each
 * interface is ComImport and each member InternalCall, so the runtime routes every call to the COM
 * object through its vtable in declaration order. It converts strings to and from BSTR and turns
 * failing HRESULTs into exceptions. IDymoTape2 extends IDymoTape by repeating every base member
 * before adding its own, and the toolbar interfaces return further interop objects whose integer
 * IDs come back through out parameters.
 */
namespace Dymo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual interface: with no InterfaceType attribute the default InterfaceIsDual applies, so
    /// calls bind through the vtable in declaration order while the DispId values serve late-bound
    /// IDispatch callers. TypeLibType 80 is FDual | FHidden. Because PreserveSig is not set, the
    /// runtime consumes each member's HRESULT: a failure surfaces as an exception, and the declared
    /// return value is the method's [out, retval].
    /// </summary>
    [ComImport, Guid("37F075D4-37FE-43CF-9AE0-BA7F4136B470"), TypeLibType((short) 80)]
    public interface IDymoTape
    {
        /// <summary>
        /// Read-only property; the BSTR returned by the COM object is converted to a managed string
        /// by the marshaller.
        /// </summary>
        [DispId(201)]
        string FileName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] get; }
        /// <summary>
        /// Each read-write property takes two vtable slots, getter then setter, sharing one DispId;
        /// the int is passed through unchanged, so its meaning is fixed by the COM server.
        /// </summary>
        [DispId(202)]
        int LabelOrientation { [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] [param: In] set; }
        [DispId(203)]
        int TextAlignment { [MethodImpl(MethodImplOptions.InternalCall), DispId(203)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(203)] [param: In] set; }
        [DispId(204)]
        int LabelLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(204)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(204)] [param: In] set; }
        [DispId(205)]
        int BorderMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(205)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(205)] [param: In] set; }
        /// <summary>
        /// A bool in a COM interface signature marshals as VARIANT_BOOL by default, so true travels
        /// as -1 and false as 0.
        /// </summary>
        [DispId(206)]
        bool SysTray { [MethodImpl(MethodImplOptions.InternalCall), DispId(206)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(206)] [param: In] set; }
        /// <summary>
        /// DispIds run without gaps from 201 for FileName to 225 (0xe1) for SetTapeWidth; hex and
        /// decimal forms mix, e.g. 0xd0 is 208, and 220 sits between 0xdb (219) and 0xdd (221).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(207)]
        bool Open([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)]
        bool Save();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
        bool SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Copies is passed by value as a 32-bit int; the bool result arrives through the retval
        /// slot, separate from the HRESULT that signals a failed call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
        bool Print([In] int Copies);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)]
        void Hide();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd4)]
        void Show();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd5)]
        void Quit();
        /// <summary>
        /// The result is a single BSTR whose layout is defined by the COM server, not by this
        /// declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrinters();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)]
        bool SelectPrinter([In, MarshalAs(UnmanagedType.BStr)] string PrinterName);
        /// <summary>
        /// Two strings marshalled as BSTR and two VARIANT_BOOL flags; the argument order must match
        /// the COM signature exactly because the vtable call is positional.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd8)]
        bool AddText([In, MarshalAs(UnmanagedType.BStr)] string TextString, [In, MarshalAs(UnmanagedType.BStr)] string FontFormat, [In] bool OutlineEffect, [In] bool ShadowEffect);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd9)]
        bool AddBarcode([In, MarshalAs(UnmanagedType.BStr)] string Data, [In] int Format, [In] int Size, [In] int TextPosition);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xda)]
        bool AddPicture([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdb)]
        bool PasteText();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(220)]
        bool PastePicture();
        /// <summary>
        /// Unlike its neighbours, this method returns an int rather than a success flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdd)]
        int AddTabStop([In] int Position, [In] int Style);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xde)]
        bool DeleteTabStop([In] int TabIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdf)]
        bool New();
        /// <summary>
        /// IsTapeWidthSupported and SetTapeWidth take the same int Width, so a caller can test a
        /// width before applying it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe0)]
        bool IsTapeWidthSupported([In] int Width);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe1)]
        bool SetTapeWidth([In] int Width);
    }

    /// <summary>
    /// Derived COM interface: .NET interop does not lay out inherited members in a derived
    /// ComImport interface's vtable, so every IDymoTape member is repeated here, in the same order,
    /// before the five new ones. Deleting or reordering any repeated declaration shifts the slots
    /// after it and makes calls land on the wrong COM method. TypeLibType 0x40 is FDual without the
    /// FHidden flag the base carries.
    /// </summary>
    [ComImport, TypeLibType((short) 0x40), Guid("04C956F2-6DCD-46A0-AA58-23120F94E80B")]
    public interface IDymoTape2 : IDymoTape
    {
        /// <summary>
        /// Each repeated member hides the IDymoTape member of the same name; calls through an
        /// IDymoTape2 reference bind to these declarations and their slots.
        /// </summary>
        [DispId(201)]
        string FileName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] get; }
        [DispId(202)]
        int LabelOrientation { [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] [param: In] set; }
        [DispId(203)]
        int TextAlignment { [MethodImpl(MethodImplOptions.InternalCall), DispId(203)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(203)] [param: In] set; }
        [DispId(204)]
        int LabelLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(204)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(204)] [param: In] set; }
        [DispId(205)]
        int BorderMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(205)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(205)] [param: In] set; }
        [DispId(206)]
        bool SysTray { [MethodImpl(MethodImplOptions.InternalCall), DispId(206)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(206)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(207)]
        bool Open([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)]
        bool Save();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
        bool SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
        bool Print([In] int Copies);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)]
        void Hide();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd4)]
        void Show();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd5)]
        void Quit();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrinters();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)]
        bool SelectPrinter([In, MarshalAs(UnmanagedType.BStr)] string PrinterName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd8)]
        bool AddText([In, MarshalAs(UnmanagedType.BStr)] string TextString, [In, MarshalAs(UnmanagedType.BStr)] string FontFormat, [In] bool OutlineEffect, [In] bool ShadowEffect);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd9)]
        bool AddBarcode([In, MarshalAs(UnmanagedType.BStr)] string Data, [In] int Format, [In] int Size, [In] int TextPosition);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xda)]
        bool AddPicture([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdb)]
        bool PasteText();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(220)]
        bool PastePicture();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdd)]
        int AddTabStop([In] int Position, [In] int Style);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xde)]
        bool DeleteTabStop([In] int TabIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdf)]
        bool New();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe0)]
        bool IsTapeWidthSupported([In] int Width);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe1)]
        bool SetTapeWidth([In] int Width);
        /// <summary>
        /// Members added here use DispIds 0x12d to 0x131 (301 to 305), a block apart from the
        /// inherited 201 to 225, so late-bound IDs do not collide.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12d)]
        bool SmartPasteFromClipboard();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12e)]
        bool SmartPasteFromFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12f)]
        bool OpenURL([In, MarshalAs(UnmanagedType.BStr)] string URLFileName);
        /// <summary>
        /// StartPrintJob and EndPrintJob take no arguments and return only the HRESULT, so a
        /// failure shows up solely as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x130)]
        void StartPrintJob();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x131)]
        void EndPrintJob();
    }

    /// <summary>
    /// A separate dual interface, not derived from IDymoTape. Its DispIds restart at 0xc9 (201) and
    /// overlap IDymoTape's, which is allowed because DispIds are scoped to one interface. Settings
    /// use explicit Get/Set methods instead of properties, and most editing methods return int
    /// rather than bool.
    /// </summary>
    [ComImport, Guid("75AE2960-DD22-47FC-A05D-6731515DFA93"), TypeLibType((short) 0x40)]
    public interface IDymoTapeShellExt
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
        int GetVerticalLabel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
        void SetVerticalLabel([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)]
        int GetTextAlignment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)]
        void SetTextAlignment([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)]
        int GetBorderMode();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)]
        void SetBorderMode([In] int Value);
        /// <summary>
        /// Font details are separate arguments (name, size, style, a uint mask and a charset)
        /// instead of IDymoTape's single FontFormat string; cfMask is the only unsigned parameter
        /// in these interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)]
        int AddText([In, MarshalAs(UnmanagedType.BStr)] string TextString, [In, MarshalAs(UnmanagedType.BStr)] string FontName, [In] int FontSize, [In] int FontStyle, [In] uint cfMask, [In] int Charset);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)]
        int AddBarcode([In, MarshalAs(UnmanagedType.BStr)] string Data, [In] int Format, [In] int Size, [In] int TextPos);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
        int AddPicture([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
        int PasteText();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)]
        int PastePicture();
        /// <summary>
        /// Takes only a Position, whereas IDymoTape.AddTabStop also takes a Style.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd4)]
        int AddTapStop([In] int Position);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd5)]
        int DeleteTapStop([In] int TabIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd6)]
        bool IsTapeWidthSupported([In] int Width);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)]
        bool SetTapeWidth([In] int Width);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd8)]
        int GetLabelLength();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd9)]
        void SetLabelLength([In] int Value);
    }

    /// <summary>
    /// IUnknown-only interface: InterfaceType 1 is InterfaceIsIUnknown, so calls go solely through
    /// the vtable, members carry no DispIds and late binding cannot reach them. Declaration order
    /// alone fixes each slot. TypeLibType 0x100 is FOleAutomation.
    /// </summary>
    [ComImport, Guid("5BC61055-2CBC-4725-A1E8-0E401114FB64"), InterfaceType((short) 1), TypeLibType((short) 0x100)]
    public interface IDymoToolBtn
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetBitmapSize();
        /// <summary>
        /// hInstanceValue and BmpResID both cross as 32-bit ints by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBitmap([In] int hInstanceValue, [In] int BmpResID);
        /// <summary>
        /// The handler comes back as the return value and its event ID through the out parameter;
        /// SetOnClick takes the same pair in the other direction, ID first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoNotifyEvent GetOnClick(out int EventID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOnClick([In] int EventID, [In, MarshalAs(UnmanagedType.Interface)] IDymoNotifyEvent EventHandler);
    }

    /// <summary>
    /// Each Add method returns a toolbar item as an interface pointer, wrapped by the runtime in
    /// the declared managed type, and reports an integer ID through its out pID.
    /// </summary>
    [ComImport, InterfaceType((short) 1), TypeLibType((short) 0x100), Guid("3CBE571E-4291-4C11-A5DB-D08D9C73F6D5")]
    public interface IDymoToolbar
    {
        /// <summary>
        /// IsSeparator is declared int rather than bool, so it crosses as a plain 32-bit value with
        /// no VARIANT_BOOL conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoToolBtn AddButton([In] int IsSeparator, out int pID);
        /// <summary>
        /// Size accessors come as Get/Set pairs in consecutive vtable slots; inserting a member
        /// between them would shift every later slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetButtonHeight();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetButtonHeight([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetButtonWidth();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetButtonWidth([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoTBSpinCtrl AddSpinControl(out int pID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetVisible();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetVisible([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetID();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoTBCmb AddComboBox(out int pID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoTBLabel AddLabel(out int pID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoTBRadioBtnGroup AddRadioButtonGroup(out int pID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoTBCheckboxGroup AddCheckboxGroup(out int pID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoMeasurementCtrl AddMeasurementCtrl(out int pID);
        /// <summary>
        /// Looks up a button by an integer ID and returns it the same way the Add methods do.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoToolBtn GetButton([In] int ID);
    }

    /// <summary>
    /// Common accessors for toolbar items, also IUnknown-only. Visibility, checked and enabled
    /// state are exchanged as int, so callers pass and test raw integers rather than bools.
    /// </summary>
    [ComImport, InterfaceType((short) 1), Guid("1A7F2F9E-1FDC-48CF-B61C-E8EEEE72C54F"), TypeLibType((short) 0x100)]
    public interface IDymoToolbarObject
    {
        /// <summary>
        /// A returned BSTR is converted to a managed string and freed by the marshaller; setters
        /// pass the managed string as a BSTR allocated for the duration of the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCaption();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCaption([In, MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetToolTipString();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetToolTipString([In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// There is no SetID, so an item's ID is read-only from managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetID();
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetVisible();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetVisible([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetChecked();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetChecked([In] int Value);
        /// <summary>
        /// As with GetChecked and GetVisible, no range is enforced on the managed side; the int
        /// goes to the COM object unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetEnabled();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetEnabled([In] int Value);
    }
}
