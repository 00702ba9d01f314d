/*
 * Wraps a COM label-tape document object whose state lives entirely in that object. The runtime
 * creates it from the Guid when the class is constructed, and each extern member forwards to it.
 * Members reach the object two ways. The public ones carry dispatch IDs and serve IDymoTape2 and
 * DymoTape. The explicit IDymoTape members handle calls made through an IDymoTape reference. Most
 * operations return a bool success flag. This is separate from a failing HRESULT, which COM
 * interop turns into a managed exception.
 */
namespace Dymo
{
    using Dymo;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, and FCanCreate marks the
    /// coclass as directly creatable.
    /// </summary>
    [ComImport, Guid("4F776706-065B-41CF-915E-73EEBE3A1F39"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class DymoTapeClass : IDymoTape2, DymoTape, IDymoTape
    {
        /// <summary>
        /// Dispatch IDs here run consecutively from 0xcf (207) to 0xe1 (225), ending at
        /// SetTapeWidth, and follow the property IDs 201 to 206. They must match the IDs the COM
        /// object uses for late-bound calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)]
        public virtual extern bool Open([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)]
        public virtual extern bool Save();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
        public virtual extern bool SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Copies is passed straight through, and nothing here checks for zero or negative counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
        public virtual extern bool Print([In] int Copies);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)]
        public virtual extern void Hide();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd4)]
        public virtual extern void Show();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd5)]
        public virtual extern void Quit();
        /// <summary>
        /// Printers come back as a single BSTR rather than a collection, and SelectPrinter takes
        /// one printer name as a BSTR. Both layouts are defined by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPrinters();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)]
        public virtual extern bool SelectPrinter([In, MarshalAs(UnmanagedType.BStr)] string PrinterName);
        /// <summary>
        /// Text and font format are both BSTR strings, while outline and shadow are separate bool
        /// flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd8)]
        public virtual extern bool AddText([In, MarshalAs(UnmanagedType.BStr)] string TextString, [In, MarshalAs(UnmanagedType.BStr)] string FontFormat, [In] bool OutlineEffect, [In] bool ShadowEffect);
        /// <summary>
        /// Barcode format, size and text position are plain ints whose meanings are set by the COM
        /// object, and nothing here validates them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd9)]
        public virtual extern bool AddBarcode([In, MarshalAs(UnmanagedType.BStr)] string Data, [In] int Format, [In] int Size, [In] int TextPosition);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xda)]
        public virtual extern bool AddPicture([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdb)]
        public virtual extern bool PasteText();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(220)]
        public virtual extern bool PastePicture();
        /// <summary>
        /// AddTabStop returns an int rather than the bool the other Add methods return.
        /// DeleteTabStop identifies a tab stop by an int index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdd)]
        public virtual extern int AddTabStop([In] int Position, [In] int Style);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xde)]
        public virtual extern bool DeleteTabStop([In] int TabIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdf)]
        public virtual extern bool New();
        /// <summary>
        /// A caller can test a width with IsTapeWidthSupported before calling SetTapeWidth, which
        /// also reports its own result as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe0)]
        public virtual extern bool IsTapeWidthSupported([In] int Width);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe1)]
        public virtual extern bool SetTapeWidth([In] int Width);
        /// <summary>
        /// Dispatch IDs jump to 0x12d (301) through 0x131 (305) for these five members, and none of
        /// them has an explicit IDymoTape counterpart below. Code holding only an IDymoTape
        /// reference therefore cannot call them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12d)]
        public virtual extern bool SmartPasteFromClipboard();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12e)]
        public virtual extern bool SmartPasteFromFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12f)]
        public virtual extern bool OpenURL([In, MarshalAs(UnmanagedType.BStr)] string URLFileName);
        /// <summary>
        /// StartPrintJob and EndPrintJob return nothing, so a failure can surface only as an
        /// exception raised from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x130)]
        public virtual extern void StartPrintJob();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x131)]
        public virtual extern void EndPrintJob();
        /// <summary>
        /// FileName has only a getter, so nothing in this class can assign it directly.
        /// </summary>
        [DispId(201)]
        public virtual extern string FileName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] get; }
        /// <summary>
        /// Orientation, alignment, length and border mode are ints whose meanings are set by the
        /// COM object. SysTray is the only bool property.
        /// </summary>
        [DispId(202)]
        public virtual extern int LabelOrientation { [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] [param: In] set; }
        [DispId(203)]
        public virtual extern int TextAlignment { [MethodImpl(MethodImplOptions.InternalCall), DispId(203)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(203)] [param: In] set; }
        [DispId(204)]
        public virtual extern int LabelLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(204)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(204)] [param: In] set; }
        [DispId(205)]
        public virtual extern int BorderMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(205)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(205)] [param: In] set; }
        [DispId(206)]
        public virtual extern bool SysTray { [MethodImpl(MethodImplOptions.InternalCall), DispId(206)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(206)] [param: In] set; }
        /// <summary>
        /// FileName is read-only through IDymoTape; the other properties below can be read and
        /// written.
        /// </summary>
        extern string IDymoTape.FileName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Each explicit IDymoTape member is its own extern slot, separate from the public member
        /// of the same name. Calls through an IDymoTape reference land here rather than on the
        /// public members.
        /// </summary>
        extern int IDymoTape.LabelOrientation { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern int IDymoTape.TextAlignment { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern int IDymoTape.LabelLength { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern int IDymoTape.BorderMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern bool IDymoTape.SysTray { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The explicit methods carry no DispId attribute and are reached through the IDymoTape
        /// interface itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.Open([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.Save();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.Print([In] int Copies);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDymoTape.Hide();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDymoTape.Show();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDymoTape.Quit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IDymoTape.GetPrinters();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.SelectPrinter([In, MarshalAs(UnmanagedType.BStr)] string PrinterName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.AddText([In, MarshalAs(UnmanagedType.BStr)] string TextString, [In, MarshalAs(UnmanagedType.BStr)] string FontFormat, [In] bool OutlineEffect, [In] bool ShadowEffect);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.AddBarcode([In, MarshalAs(UnmanagedType.BStr)] string Data, [In] int Format, [In] int Size, [In] int TextPosition);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.AddPicture([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.PasteText();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.PastePicture();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int IDymoTape.AddTabStop([In] int Position, [In] int Style);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.DeleteTabStop([In] int TabIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.New();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.IsTapeWidthSupported([In] int Width);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IDymoTape.SetTapeWidth([In] int Width);
    }
}
