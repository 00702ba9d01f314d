/*
 * Declares a managed wrapper for a COM server class so that .NET code can create that object and
 * call it. The object lives outside the CLR: creating an instance asks COM for the class
 * registered under the attribute's GUID. Every member is extern with no body, so each call crosses
 * into the server through interop. Strings travel as BSTRs, and the stream methods pass a VARIANT.
 * The same server is exposed through six interfaces. The explicit members serve callers holding a
 * numbered interface, and the public members serve callers using the class directly.
 */
namespace Dymo
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with a Guid makes `new DymoAddInClass()` activate the registered COM class rather
    /// than build a managed object. ClassInterfaceType.None stops the runtime from generating a
    /// class interface, so callers see only the listed interfaces. FCanCreate marks the type
    /// library class as one clients may create.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("09DAFAE2-8EB0-11D2-8E5D-00A02415E90F"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class DymoAddInClass : IDymoAddIn5, DymoAddIn, IDymoAddIn, IDymoAddIn2, IDymoAddIn3, IDymoAddIn4
    {
        /// <summary>
        /// DispId is the number an IDispatch (late-bound) caller uses to invoke the member. Here it
        /// is 5, and 10 for SelectPrinter just below.
        /// </summary>
        [DispId(5)]
        public virtual extern void Hide();
        /// <summary>
        /// Explicit implementations are reachable only through a reference typed as that interface,
        /// such as `((IDymoAddIn)obj).Open(path)`. The runtime then calls the matching slot of that
        /// COM interface on the same object. A BStr parameter is copied from the managed string
        /// into a BSTR for the duration of the call.
        /// </summary>
        extern bool IDymoAddIn.Open([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(10)]
        public virtual extern bool SelectPrinter([In, MarshalAs(UnmanagedType.BStr)] string Printer);
        extern bool IDymoAddIn.Save();
        extern bool IDymoAddIn.SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        extern bool IDymoAddIn.Print([In] int Copies, [In] bool bShowDialog);
        extern void IDymoAddIn.Hide();
        extern void IDymoAddIn.Show();
        extern void IDymoAddIn.SysTray([In] bool State);
        extern void IDymoAddIn.Quit();
        extern string IDymoAddIn.FileName { [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern bool IDymoAddIn.SelectPrinter([In, MarshalAs(UnmanagedType.BStr)] string Printer);
        /// <summary>
        /// A returned BSTR is turned into a managed string by the marshaler. What the text
        /// contains, such as how several printer names are joined, is decided by the server.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IDymoAddIn.GetDymoPrinters();
        /// <summary>
        /// IDymoAddIn2 repeats every IDymoAddIn member and adds the MRU label-file calls. Each
        /// interface therefore needs its own full set of explicit entries, even where the
        /// signatures match.
        /// </summary>
        extern bool IDymoAddIn2.Open([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        extern bool IDymoAddIn2.Save();
        extern bool IDymoAddIn2.SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        extern bool IDymoAddIn2.Print([In] int Copies, [In] bool bShowDialog);
        extern void IDymoAddIn2.Hide();
        extern void IDymoAddIn2.Show();
        extern void IDymoAddIn2.SysTray([In] bool State);
        extern void IDymoAddIn2.Quit();
        extern string IDymoAddIn2.FileName { [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern bool IDymoAddIn2.SelectPrinter([In, MarshalAs(UnmanagedType.BStr)] string Printer);
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IDymoAddIn2.GetDymoPrinters();
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IDymoAddIn2.GetMRULabelFiles();
        extern bool IDymoAddIn2.Open2([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// GetMRULabelFileCount and GetMRULabelFileName(Index) can be used together to walk the
        /// list one entry at a time. The valid index range is set by the server, not by this
        /// wrapper.
        /// </summary>
        extern int IDymoAddIn2.GetMRULabelFileCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IDymoAddIn2.GetMRULabelFileName([In] int Index);
        extern bool IDymoAddIn2.OpenMRULabelFile([In] int Index);
        extern bool IDymoAddIn2.OpenMRULabelFileByName([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// IDymoAddIn3 adds Print2, which takes a tray number, and GetCurrentPaperTray on top of
        /// everything in IDymoAddIn2.
        /// </summary>
        extern bool IDymoAddIn3.Open([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        extern bool IDymoAddIn3.Save();
        extern bool IDymoAddIn3.SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        extern bool IDymoAddIn3.Print([In] int Copies, [In] bool bShowDialog);
        extern void IDymoAddIn3.Hide();
        extern void IDymoAddIn3.Show();
        extern void IDymoAddIn3.SysTray([In] bool State);
        extern void IDymoAddIn3.Quit();
        extern string IDymoAddIn3.FileName { [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern bool IDymoAddIn3.SelectPrinter([In, MarshalAs(UnmanagedType.BStr)] string Printer);
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IDymoAddIn3.GetDymoPrinters();
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IDymoAddIn3.GetMRULabelFiles();
        extern bool IDymoAddIn3.Open2([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        extern int IDymoAddIn3.GetMRULabelFileCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IDymoAddIn3.GetMRULabelFileName([In] int Index);
        extern bool IDymoAddIn3.OpenMRULabelFile([In] int Index);
        extern bool IDymoAddIn3.OpenMRULabelFileByName([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        extern bool IDymoAddIn3.Print2([In] int Copies, [In] bool bShowDlg, [In] int Tray);
        extern int IDymoAddIn3.GetCurrentPaperTray();
        /// <summary>
        /// IDymoAddIn4 adds StartPrintJob, EndPrintJob, IsTwinTurboPrinter and
        /// GetCurrentPrinterName to the IDymoAddIn3 set.
        /// </summary>
        extern bool IDymoAddIn4.Open([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        extern bool IDymoAddIn4.Save();
        extern bool IDymoAddIn4.SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        extern bool IDymoAddIn4.Print([In] int Copies, [In] bool bShowDialog);
        extern void IDymoAddIn4.Hide();
        extern void IDymoAddIn4.Show();
        extern void IDymoAddIn4.SysTray([In] bool State);
        extern void IDymoAddIn4.Quit();
        extern string IDymoAddIn4.FileName { [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern bool IDymoAddIn4.SelectPrinter([In, MarshalAs(UnmanagedType.BStr)] string Printer);
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IDymoAddIn4.GetDymoPrinters();
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IDymoAddIn4.GetMRULabelFiles();
        extern bool IDymoAddIn4.Open2([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        extern int IDymoAddIn4.GetMRULabelFileCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IDymoAddIn4.GetMRULabelFileName([In] int Index);
        extern bool IDymoAddIn4.OpenMRULabelFile([In] int Index);
        extern bool IDymoAddIn4.OpenMRULabelFileByName([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        extern bool IDymoAddIn4.Print2([In] int Copies, [In] bool bShowDlg, [In] int Tray);
        extern int IDymoAddIn4.GetCurrentPaperTray();
        extern void IDymoAddIn4.StartPrintJob();
        extern void IDymoAddIn4.EndPrintJob();
        extern bool IDymoAddIn4.IsTwinTurboPrinter([In, MarshalAs(UnmanagedType.BStr)] string PrinterName);
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IDymoAddIn4.GetCurrentPrinterName();
        /// <summary>
        /// The public virtual members are what callers get when they hold the class type itself.
        /// Their DispIds line up with the explicit interface members of the same name.
        /// </summary>
        [DispId(1)]
        public virtual extern bool Open([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(2)]
        public virtual extern bool Save();
        [DispId(3)]
        public virtual extern bool SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(4)]
        public virtual extern bool Print([In] int Copies, [In] bool bShowDialog);
        [DispId(6)]
        public virtual extern void Show();
        [DispId(7)]
        public virtual extern void SysTray([In] bool State);
        [DispId(8)]
        public virtual extern void Quit();
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDymoPrinters();
        /// <summary>
        /// DispIds in the 300s belong to the members that first appear in IDymoAddIn2.
        /// </summary>
        [DispId(301)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetMRULabelFiles();
        [DispId(302)]
        public virtual extern bool Open2([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(303)]
        public virtual extern int GetMRULabelFileCount();
        [DispId(304)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetMRULabelFileName([In] int Index);
        [DispId(305)]
        public virtual extern bool OpenMRULabelFile([In] int Index);
        [DispId(306)]
        public virtual extern bool OpenMRULabelFileByName([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// DispIds in the 400s belong to the members that first appear in IDymoAddIn3. Tray is
        /// passed through as a plain int, and its meaning is set by the server.
        /// </summary>
        [DispId(401)]
        public virtual extern bool Print2([In] int Copies, [In] bool bShowDlg, [In] int Tray);
        [DispId(402)]
        public virtual extern int GetCurrentPaperTray();
        /// <summary>
        /// Hex DispIds are ordinary numbers written in base 16. For example, 0xc9 is 201.
        /// </summary>
        [DispId(0xc9)]
        public virtual extern void StartPrintJob();
        [DispId(0xca)]
        public virtual extern void EndPrintJob();
        [DispId(0xcb)]
        public virtual extern bool IsTwinTurboPrinter([In, MarshalAs(UnmanagedType.BStr)] string PrinterName);
        [DispId(0xce)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCurrentPrinterName();
        /// <summary>
        /// These members appear nowhere among the explicit IDymoAddIn to IDymoAddIn4 entries, so
        /// only the public class members expose them here. Their DispIds, 0x259 to 0x25e, are 601
        /// to 606.
        /// </summary>
        [DispId(0x259)]
        public virtual extern bool SmartPasteFromClipboard();
        [DispId(0x25a)]
        public virtual extern bool SmartPasteFromFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x25b)]
        public virtual extern bool SmartPasteFromString([In, MarshalAs(UnmanagedType.BStr)] string StrBuf);
        [DispId(0x25c)]
        public virtual extern bool OpenURL([In, MarshalAs(UnmanagedType.BStr)] string URLFileName);
        /// <summary>
        /// UnmanagedType.Struct marshals the managed object as a COM VARIANT. The value's runtime
        /// type decides the VARIANT type, and the server decides which types it accepts as a
        /// buffer.
        /// </summary>
        [DispId(0x25d)]
        public virtual extern bool OpenStream([In, MarshalAs(UnmanagedType.Struct)] object Buffer);
        /// <summary>
        /// The server's returned VARIANT is converted back into a managed object. Callers must
        /// check its actual type before using it as a buffer.
        /// </summary>
        [DispId(0x25e)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object SaveStream();
    }
}
