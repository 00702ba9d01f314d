using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TwainControlX
{
    /// <summary>
    /// Receives the control's event calls and forwards each to its delegate; a null delegate means
    /// that event is silently dropped, so the control never sees an exception for an unsubscribed
    /// event.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITwainEvents_SinkHelper : ITwainEvents
    {
        public ITwainEvents_OnFinishEventHandler m_OnFinishDelegate;
        public ITwainEvents_OnCancelEventHandler m_OnCancelDelegate;
        public ITwainEvents_OnAcquireEventHandler m_OnAcquireDelegate;
        /// <summary>
        /// Connection-point cookie; it must be kept after advising so the same connection can be
        /// unadvised later, and zero means no connection is held.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Copying the field to a local before the null check would keep a concurrent unsubscribe
        /// from nulling it between the check and the call.
        /// </summary>
        public void OnFinish() { if (m_OnFinishDelegate != null) { m_OnFinishDelegate.Invoke(); } }
        public void OnCancel() { if (m_OnCancelDelegate != null) { m_OnCancelDelegate.Invoke(); } }
        public void OnAcquire() { if (m_OnAcquireDelegate != null) { m_OnAcquireDelegate.Invoke(); } }
        /// <summary>
        /// Internal so only this assembly creates sinks; every handler starts null and the cookie
        /// starts at zero until a connection is made.
        /// </summary>
        internal ITwainEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnFinishDelegate = null;
            m_OnCancelDelegate = null;
            m_OnAcquireDelegate = null;
        }
    }
    /// <summary>
    /// Dual interface: calls may bind through the vtable or through IDispatch, so the member order
    /// here and the DispIds must both match the control's type library.
    /// </summary>
    [ComImport, Guid("C46A890A-8107-11D8-8671-00C1261173F0"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITwain
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Acquire();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        int DrawTextBiDiModeFlagsReadingOnly();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void InitiateAction();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        bool IsRightToLeft();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        bool UseRightToLeftReading();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        bool UseRightToLeftScrollBar();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        void SetSubComponent([In] bool IsSubComponent);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Flag 1024 marks a hidden member of the type library, kept callable but not shown in
        /// browsers; Index picks the device by position.
        /// </summary>
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)1024)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DeviceName([In] int Index);
        /// <summary>
        /// Reports whether the given unit can be used; unUnknown is -1 and lies outside the
        /// ordinary 0 to 5 range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(34), TypeLibFunc((short)1024)]
        bool get_UnitsAllowed([In] TxTwainUnits UnitType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
        void Copy();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        bool SelectDevice();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        void SetImageLayout([In] double Left, [In] double Right, [In] double Top, [In] double Bottom);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        void SaveMultiPageTIF([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
        void InsertTIF([In, MarshalAs(UnmanagedType.BStr)] string Source, [In, MarshalAs(UnmanagedType.BStr)] string Dest, [In] int Page);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
        void SaveMultiPagePDF([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// AddToPDF, WritePDF and ClearPDF work as a set: pages are added first, written to a file,
        /// then cleared before the next document.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
        void AddToPDF([In] int Page);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
        void WritePDF([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(75)]
        void ClearPDF();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(78)]
        void Clear();
        /// <summary>
        /// Same add, write, clear order as the PDF members, but for a multi-page TIFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
        void AddToTIF([In] int Page);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
        void WriteTIF([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
        void ClearTIF();
        /// <summary>
        /// Flag 64 marks this member as non-browsable; it stays callable from code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(84), TypeLibFunc((short)64)]
        void Invert();
    }
    /// <summary>
    /// Events come only through IDispatch, so the DispIds below, not the member order, decide which
    /// method the control calls.
    /// </summary>
    [ComImport, Guid("C46A890C-8107-11D8-8671-00C1261173F0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4096)]
    public interface ITwainEvents
    {
        /// <summary>
        /// PreserveSig on OnAcquire alone means a failure here is not turned into an HRESULT the
        /// way OnCancel and OnFinish failures are.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(1)]
        void OnAcquire();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void OnCancel();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void OnFinish();
    }
    /// <summary>
    /// The coclass interface: code creates the control through this name and gets TwainClass.
    /// </summary>
    [ComImport, Guid("C46A890A-8107-11D8-8671-00C1261173F0"), CoClass(typeof(TwainClass))]
    public interface Twain : ITwain, ITwainEvents_Event
    {
    }
    /// <summary>
    /// The control's event source as .NET sees it; the events themselves reach the wrapper through
    /// ITwainEvents and a connection point (AxTwain), so no member is declared here.
    /// </summary>
    [ComVisible(false)]
    public interface ITwainEvents_Event
    {
    }
    [ComVisible(false)]
    public delegate void ITwainEvents_OnAcquireEventHandler();
    [ComVisible(false)]
    public delegate void ITwainEvents_OnCancelEventHandler();
    [ComVisible(false)]
    public delegate void ITwainEvents_OnFinishEventHandler();
    /// <summary>
    /// The class is licensed, so creating it needs a valid license at run time; the double null
    /// terminator ends the list of event source interface names.
    /// </summary>
    [ComImport, Guid("C46A890E-8107-11D8-8671-00C1261173F0"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("TwainControlX.ITwainEvents\0\0")]
    public class TwainClass : ITwain, Twain, ITwainEvents_Event
    {
        // methods
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Acquire();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern int DrawTextBiDiModeFlagsReadingOnly();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void InitiateAction();

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsRightToLeft();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        public virtual extern bool UseRightToLeftReading();

        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool UseRightToLeftScrollBar();

        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSubComponent([In] bool IsSubComponent);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();

        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(26), TypeLibFunc((short)0x400)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DeviceName([In] int Index);

        [DispId(34), TypeLibFunc((short)1024), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_UnitsAllowed([In] TxTwainUnits UnitType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
        public virtual extern void Copy();

        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SelectDevice();

        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetImageLayout([In] double Left, [In] double Right, [In] double Top, [In] double Bottom);

        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveMultiPageTIF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(61), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InsertTIF([In, MarshalAs(UnmanagedType.BStr)] string Source, [In, MarshalAs(UnmanagedType.BStr)] string Dest, [In] int Page);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
        public virtual extern void SaveMultiPagePDF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(73), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddToPDF([In] int Page);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
        public virtual extern void WritePDF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(75), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearPDF();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(78)]
        public virtual extern void Clear();

        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddToTIF([In] int Page);

        [DispId(81), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteTIF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(82), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearTIF();

        [DispId(84), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40)]
        public virtual extern void Invert();
    }
    /// <summary>
    /// The enum values are passed to the control as plain integers, so they must keep these exact
    /// numbers.
    /// </summary>
    [Guid("C46A8910-8107-11D8-8671-00C1261173F0")]
    public enum TxHelpType
    {
        htKeyword = 0,
        htContext = 1
    }
    [Guid("942D80C0-8BD3-11D8-8671-00C1261173F0")]
    public enum TxPixelType
    {
        ptBW = 0,
        ptGray = 1,
        ptRGB = 2,
        /// <summary>
        /// -1 stands for a pixel type the control cannot classify; code should check for it before
        /// treating the value as 0 to 2.
        /// </summary>
        ptUnknown = -1
    }
    [Guid("FCA272E0-8F2B-11D8-8671-00C1261173F0")]
    public enum TxTwainUnits
    {
        unInches = 0,
        unCentimeters = 1,
        unPicas = 2,
        unPoints = 3,
        unTwips = 4,
        unPixels = 5,
        unUnknown = -1
    }
}
