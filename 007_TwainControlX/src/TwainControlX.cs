/*
 * Declares the .NET side of an ActiveX control reached through COM interop. ITwain is its dual
 * interface, and TwainClass is the runtime-callable class that creates the control object.
 * ITwainEvents and ITwainEvents_SinkHelper bring its three events back as .NET delegates. Calls go
 * out from ITwain or TwainClass into the control, and the runtime matches each one to the COM
 * object by vtable slot or DispId, because no member here has a managed body. Events come back the
 * other way: the control calls ITwainEvents by DispId on a sink, and the sink forwards each call
 * to the delegate stored in the matching field. The three enums hold the int codes that the
 * control's properties and methods take and return.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TwainControlX
{
    /// <summary>
    /// With ClassInterface set to None, the runtime generates no class interface for the sink, so
    /// COM sees it only as ITwainEvents. The control's event calls therefore reach these methods
    /// through the DispIds declared on that interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITwainEvents_SinkHelper : ITwainEvents
    {
        /// <summary>
        /// Each public field holds the handler for one event and can be assigned or combined
        /// directly by code that has the sink. A null field means no handler is attached, and the
        /// matching method then does nothing.
        /// </summary>
        public ITwainEvents_OnFinishEventHandler m_OnFinishDelegate;
        public ITwainEvents_OnCancelEventHandler m_OnCancelDelegate;
        public ITwainEvents_OnAcquireEventHandler m_OnAcquireDelegate;
        /// <summary>
        /// An int kept with each sink. The constructor sets it to zero, and nothing else in this
        /// class reads or writes it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Each event method checks its delegate for null before calling Invoke, so an event that
        /// arrives with no handler attached returns at once and throws nothing. When several
        /// handlers are combined into one delegate, Invoke runs them in the order they were
        /// combined.
        /// </summary>
        public void OnFinish() { if (m_OnFinishDelegate != null) { m_OnFinishDelegate.Invoke(); } }
        public void OnCancel() { if (m_OnCancelDelegate != null) { m_OnCancelDelegate.Invoke(); } }
        public void OnAcquire() { if (m_OnAcquireDelegate != null) { m_OnAcquireDelegate.Invoke(); } }
        /// <summary>
        /// Internal, so only code in this assembly can create a sink. All four assignments repeat
        /// the CLR defaults for fields (null and 0), so a new sink ignores events until its
        /// delegate fields are set.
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
    /// A ComImport interface with no InterfaceType attribute is treated as dual, so calls through
    /// ITwain are bound by vtable slot in the order the members are declared here, not by DispId.
    /// The DispIds are out of numeric order (11 comes after 22, and 15 after -552), which shows
    /// that declaration order follows slot order. Moving, adding or removing a member shifts every
    /// later slot and sends calls to the wrong method. The Guid is the interface ID the runtime
    /// asks the COM object for.
    /// </summary>
    [ComImport, Guid("C46A890A-8107-11D8-8671-00C1261173F0"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITwain
    {
        /// <summary>
        /// InternalCall means the runtime supplies the call into the COM object, so there is no
        /// managed body to step into. PreserveSig is not set, so a failing HRESULT from the control
        /// reaches the caller as a .NET exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Acquire();
        /// <summary>
        /// DeviceCount, CurrentDevice and get_DeviceName all pass plain ints. The interface sets no
        /// bounds on them, so any range check on a device index is left to the control.
        /// </summary>
        [DispId(2)]
        int DeviceCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int CurrentDevice { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
        /// <summary>
        /// Comes back as a plain 32-bit int. The marshaler treats it as a number and does not
        /// manage it as a handle.
        /// </summary>
        [DispId(4)]
        int BMPHandle { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(5)]
        bool CanDisableInterface { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
        [DispId(6)]
        bool UseInterface { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        [DispId(7)]
        bool WaitForAcquire { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }
        [DispId(8)]
        bool DoubleBuffered { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] set; }
        [DispId(9)]
        bool AlignDisabled { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }
        [DispId(10)]
        int VisibleDockClientCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }
        /// <summary>
        /// -514 is the standard OLE DISPID for the stock Enabled property, so containers that look
        /// up Enabled by its stock ID find this property.
        /// </summary>
        [DispId(-514)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall), DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-514)] set; }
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
        [DispId(19)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] set; }
        /// <summary>
        /// A short, so any cursor value passed here must fit in 16 bits.
        /// </summary>
        [DispId(20)]
        short Cursor { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] set; }
        [DispId(21)]
        TxHelpType HelpType { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] set; }
        /// <summary>
        /// For the getter, the marshaler turns the control's BSTR into a managed string and frees
        /// the BSTR. For the setter, it builds a BSTR that lives only for the length of the call. A
        /// null string is passed as a null BSTR.
        /// </summary>
        [DispId(22)]
        string HelpKeyword { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Typed as object because the type-library type is IPictureDisp, and ComAliasName keeps
        /// that name for tools. The returned value is a COM interface pointer wrapped by the
        /// runtime, so callers cast it to the interface they need.
        /// </summary>
        [DispId(11), ComAliasName("stdole.IPictureDisp")]
        object Picture { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(16)]
        int JPEGQuality { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] set; }
        /// <summary>
        /// TxPixelType includes ptUnknown (-1) next to the real types, so a value read from here is
        /// not always 0, 1 or 2.
        /// </summary>
        [DispId(23)]
        TxPixelType PixelType { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] set; }
        /// <summary>
        /// In COM interfaces a bool is marshaled as VARIANT_BOOL by default, so true reaches the
        /// control as -1 and false as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        void SetSubComponent([In] bool IsSubComponent);
        /// <summary>
        /// -552 is the standard OLE DISPID for a control's About box, which containers call by that
        /// ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
        /// <summary>
        /// The file name is sent as a BSTR made for this call, and a null string goes across as a
        /// null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// TypeLibFunc 1024 is FNonBrowsable, which hides the member from property browsers but
        /// does not change how it is called. C# has no named property that takes an argument, so
        /// this getter appears as a method that takes a TxPixelType and returns the control's bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25), TypeLibFunc((short)1024)]
        bool get_PixelTypeAllowed([In] TxPixelType PixType);
        /// <summary>
        /// The int index is passed as it is, and the returned BSTR becomes a managed string. The
        /// value is whatever the control gives for that index.
        /// </summary>
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)1024)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DeviceName([In] int Index);
        [DispId(27)]
        bool ShowProgress { [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] set; }
        [DispId(28)]
        bool Connected { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] get; }
        [DispId(29)]
        TxTwainUnits Units { [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] set; }
        /// <summary>
        /// Only Resolution has a setter. ResolutionMin, ResolutionMax and ResolutionStep are
        /// read-only values reported by the control, and the setter passes any double to the
        /// control without comparing it against them. The X and Y resolution, contrast and
        /// brightness groups below follow the same value, Min, Max and Step pattern.
        /// </summary>
        [DispId(30)]
        double Resolution { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] set; }
        [DispId(31)]
        double ResolutionMin { [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] get; }
        [DispId(32)]
        double ResolutionMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] get; }
        [DispId(33)]
        double ResolutionStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] get; }
        /// <summary>
        /// Marked FNonBrowsable (1024) in the same way as get_PixelTypeAllowed. It takes one
        /// TxTwainUnits code and returns the control's bool for that code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(34), TypeLibFunc((short)1024)]
        bool get_UnitsAllowed([In] TxTwainUnits UnitType);
        /// <summary>
        /// ImageLeft through ImageBottom are separate doubles, each set with its own call into the
        /// control.
        /// </summary>
        [DispId(35)]
        double ImageLeft { [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] set; }
        [DispId(36)]
        double ImageTop { [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] set; }
        [DispId(37)]
        double ImageRight { [MethodImpl(MethodImplOptions.InternalCall), DispId(37)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(37)] set; }
        [DispId(38)]
        double ImageBottom { [MethodImpl(MethodImplOptions.InternalCall), DispId(38)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(38)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
        void Copy();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        bool SelectDevice();
        [DispId(41)]
        bool Busy { [MethodImpl(MethodImplOptions.InternalCall), DispId(41)] get; }
        [DispId(42)]
        double XResolution { [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] set; }
        [DispId(43)]
        double XResolutionMin { [MethodImpl(MethodImplOptions.InternalCall), DispId(43)] get; }
        [DispId(44)]
        double XResolutionMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(44)] get; }
        [DispId(45)]
        double XResolutionStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] get; }
        [DispId(46)]
        double YResolution { [MethodImpl(MethodImplOptions.InternalCall), DispId(46)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(46)] set; }
        [DispId(47)]
        double YResolutionMin { [MethodImpl(MethodImplOptions.InternalCall), DispId(47)] get; }
        [DispId(48)]
        double YResolutionMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(48)] get; }
        [DispId(49)]
        double YResolutionStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] get; }
        /// <summary>
        /// The arguments go by position in the order Left, Right, Top, Bottom. The ImageLeft to
        /// ImageBottom properties above are declared Left, Top, Right, Bottom, so passing values in
        /// property order would swap Right and Top.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        void SetImageLayout([In] double Left, [In] double Right, [In] double Top, [In] double Bottom);
        /// <summary>
        /// The string goes across as a BSTR in both directions, like HelpKeyword.
        /// </summary>
        [DispId(51)]
        string AppName { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(52)]
        bool HasADF { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }
        [DispId(53)]
        bool UseADF { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] set; }
        [DispId(54)]
        bool MultiImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] set; }
        /// <summary>
        /// ImageCount, PageCount and SelectedImage are ints read from the control. The interface
        /// does not relate them to each other, so an index range for SelectedImage has to come from
        /// the control.
        /// </summary>
        [DispId(55)]
        int ImageCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }
        [DispId(56)]
        int PageCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }
        [DispId(57)]
        int ImagesToRead { [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] set; }
        [DispId(58)]
        bool KeepImages { [MethodImpl(MethodImplOptions.InternalCall), DispId(58)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(58)] set; }
        [DispId(59)]
        int SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        void SaveMultiPageTIF([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Both paths are BSTRs followed by an int page number. Source and Dest are both strings,
        /// so passing them in the wrong order still compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
        void InsertTIF([In, MarshalAs(UnmanagedType.BStr)] string Source, [In, MarshalAs(UnmanagedType.BStr)] string Dest, [In] int Page);
        [DispId(62)]
        bool AutoDeskew { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] set; }
        [DispId(63)]
        double Contrast { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] set; }
        [DispId(64)]
        double ContrastMin { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }
        [DispId(65)]
        double ContrastMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }
        [DispId(66)]
        double ContrastStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] get; }
        [DispId(67)]
        double Brightness { [MethodImpl(MethodImplOptions.InternalCall), DispId(67)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(67)] set; }
        [DispId(68)]
        double BrightnessMin { [MethodImpl(MethodImplOptions.InternalCall), DispId(68)] get; }
        [DispId(69)]
        double BrightnessMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(69)] get; }
        [DispId(70)]
        double BrightnessStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] get; }
        [DispId(71)]
        bool AutoBright { [MethodImpl(MethodImplOptions.InternalCall), DispId(71)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(71)] set; }
        /// <summary>
        /// SaveMultiPagePDF and WritePDF take a file name, AddToPDF takes an int page, and ClearPDF
        /// takes nothing. The TIF methods further down have the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
        void SaveMultiPagePDF([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
        void AddToPDF([In] int Page);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
        void WritePDF([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(75)]
        void ClearPDF();
        /// <summary>
        /// An int, unlike DuplexEnabled, which is a bool, so it can carry more than two values from
        /// the control and should be compared as a number.
        /// </summary>
        [DispId(76)]
        int DuplexSupported { [MethodImpl(MethodImplOptions.InternalCall), DispId(76)] get; }
        [DispId(77)]
        bool DuplexEnabled { [MethodImpl(MethodImplOptions.InternalCall), DispId(77)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(77)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(78)]
        void Clear();
        [DispId(79)]
        bool ClearBeforeAcquire { [MethodImpl(MethodImplOptions.InternalCall), DispId(79)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(79)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
        void AddToTIF([In] int Page);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
        void WriteTIF([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
        void ClearTIF();
        [DispId(83)]
        double Threshold { [MethodImpl(MethodImplOptions.InternalCall), DispId(83)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(83)] set; }
        /// <summary>
        /// TypeLibFunc 64 is FHidden, which hides the method from type browsers but does not change
        /// how it is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(84), TypeLibFunc((short)64)]
        void Invert();
        [DispId(85)]
        double MaxWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(85)] get; }
        [DispId(86)]
        double MaxHeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(86)] get; }
    }
    /// <summary>
    /// Declared as InterfaceIsIDispatch, so the control calls these methods through
    /// IDispatch::Invoke by DispId. Here the DispIds must match the control's event interface, and
    /// declaration order does not matter. TypeLibType 4096 is FDispatchable.
    /// </summary>
    [ComImport, Guid("C46A890C-8107-11D8-8671-00C1261173F0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4096)]
    public interface ITwainEvents
    {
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
    /// <summary>
    /// Parameterless void delegates, one for each event, matching the argument-free event methods
    /// so the sink passes nothing through. ComVisible(false) keeps them out of what COM sees.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITwainEvents_OnAcquireEventHandler();
    [ComVisible(false)]
    public delegate void ITwainEvents_OnCancelEventHandler();
    [ComVisible(false)]
    public delegate void ITwainEvents_OnFinishEventHandler();
    /// <summary>
    /// FCanCreate marks the class as creatable, FLicensed marks it as needing a license when
    /// created, and FControl marks it as an ActiveX control. ComSourceInterfaces takes a list of
    /// source interface names separated by null characters and ended by a double null, and here it
    /// names only ITwainEvents. Because of ComImport and the Guid, new TwainClass() creates the COM
    /// object with that class ID.
    /// </summary>
    [ComImport, Guid("C46A890E-8107-11D8-8671-00C1261173F0"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("TwainControlX.ITwainEvents\0\0")]
    public class TwainClass : ITwain, Twain, ITwainEvents_Event
    {
        // methods
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Acquire();

        /// <summary>
        /// Each member here is virtual extern with InternalCall. The runtime forwards each one to
        /// the ITwain member with the same name and signature on the wrapped COM object, so names,
        /// signatures and DispIds here must stay identical to ITwain's.
        /// </summary>
        [DispId(2)]
        public virtual extern int DeviceCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        public virtual extern int CurrentDevice { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
        [DispId(4)]
        public virtual extern int BMPHandle { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(5)]
        public virtual extern bool CanDisableInterface { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
        [DispId(6)]
        public virtual extern bool UseInterface { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        [DispId(7)]
        public virtual extern bool WaitForAcquire { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }
        [DispId(8)]
        public virtual extern bool DoubleBuffered { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] set; }
        [DispId(9)]
        public virtual extern bool AlignDisabled { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }
        [DispId(10)]
        public virtual extern int VisibleDockClientCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }
        [DispId(-514)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall), DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-514)] set; }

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

        [DispId(19)]
        public virtual extern bool Visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] set; }
        [DispId(20)]
        public virtual extern short Cursor { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] set; }
        [DispId(21)]
        public virtual extern TxHelpType HelpType { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] set; }
        [DispId(22)]
        public virtual extern string HelpKeyword { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(11), ComAliasName("stdole.IPictureDisp")]
        public virtual extern object Picture { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(16)]
        public virtual extern int JPEGQuality { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] set; }
        [DispId(23)]
        public virtual extern TxPixelType PixelType { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] set; }

        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSubComponent([In] bool IsSubComponent);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();

        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(25), TypeLibFunc((short)1024)]
        public virtual extern bool get_PixelTypeAllowed([In] TxPixelType PixType);

        /// <summary>
        /// 0x400 is the same value as the 1024 used on get_PixelTypeAllowed, written in hex, so
        /// this is also FNonBrowsable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(26), TypeLibFunc((short)0x400)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DeviceName([In] int Index);

        [DispId(27)]
        public virtual extern bool ShowProgress { [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] set; }
        [DispId(28)]
        public virtual extern bool Connected { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] get; }
        [DispId(29)]
        public virtual extern TxTwainUnits Units { [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] set; }
        [DispId(30)]
        public virtual extern double Resolution { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] set; }
        [DispId(31)]
        public virtual extern double ResolutionMin { [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] get; }
        [DispId(32)]
        public virtual extern double ResolutionMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] get; }
        [DispId(33)]
        public virtual extern double ResolutionStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] get; }

        [DispId(34), TypeLibFunc((short)1024), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_UnitsAllowed([In] TxTwainUnits UnitType);

        [DispId(35)]
        public virtual extern double ImageLeft { [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] set; }
        [DispId(36)]
        public virtual extern double ImageTop { [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] set; }
        [DispId(37)]
        public virtual extern double ImageRight { [MethodImpl(MethodImplOptions.InternalCall), DispId(37)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(37)] set; }
        [DispId(38)]
        public virtual extern double ImageBottom { [MethodImpl(MethodImplOptions.InternalCall), DispId(38)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(38)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
        public virtual extern void Copy();

        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SelectDevice();

        [DispId(41)]
        public virtual extern bool Busy { [MethodImpl(MethodImplOptions.InternalCall), DispId(41)] get; }
        [DispId(42)]
        public virtual extern double XResolution { [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] set; }
        [DispId(43)]
        public virtual extern double XResolutionMin { [MethodImpl(MethodImplOptions.InternalCall), DispId(43)] get; }
        [DispId(44)]
        public virtual extern double XResolutionMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(44)] get; }
        [DispId(45)]
        public virtual extern double XResolutionStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] get; }
        [DispId(46)]
        public virtual extern double YResolution { [MethodImpl(MethodImplOptions.InternalCall), DispId(46)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(46)] set; }
        [DispId(47)]
        public virtual extern double YResolutionMin { [MethodImpl(MethodImplOptions.InternalCall), DispId(47)] get; }
        [DispId(48)]
        public virtual extern double YResolutionMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(48)] get; }
        [DispId(49)]
        public virtual extern double YResolutionStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] get; }

        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetImageLayout([In] double Left, [In] double Right, [In] double Top, [In] double Bottom);

        [DispId(51)]
        public virtual extern string AppName { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(52)]
        public virtual extern bool HasADF { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }
        [DispId(53)]
        public virtual extern bool UseADF { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] set; }
        [DispId(54)]
        public virtual extern bool MultiImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] set; }
        [DispId(55)]
        public virtual extern int ImageCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }
        [DispId(56)]
        public virtual extern int PageCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }
        [DispId(57)]
        public virtual extern int ImagesToRead { [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] set; }
        [DispId(58)]
        public virtual extern bool KeepImages { [MethodImpl(MethodImplOptions.InternalCall), DispId(58)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(58)] set; }
        [DispId(59)]
        public virtual extern int SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] set; }

        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveMultiPageTIF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(61), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InsertTIF([In, MarshalAs(UnmanagedType.BStr)] string Source, [In, MarshalAs(UnmanagedType.BStr)] string Dest, [In] int Page);

        [DispId(62)]
        public virtual extern bool AutoDeskew { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] set; }
        [DispId(63)]
        public virtual extern double Contrast { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] set; }
        [DispId(64)]
        public virtual extern double ContrastMin { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }
        [DispId(65)]
        public virtual extern double ContrastMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }
        [DispId(66)]
        public virtual extern double ContrastStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] get; }
        [DispId(67)]
        public virtual extern double Brightness { [MethodImpl(MethodImplOptions.InternalCall), DispId(67)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(67)] set; }
        [DispId(68)]
        public virtual extern double BrightnessMin { [MethodImpl(MethodImplOptions.InternalCall), DispId(68)] get; }
        [DispId(69)]
        public virtual extern double BrightnessMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(69)] get; }
        [DispId(70)]
        public virtual extern double BrightnessStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] get; }
        [DispId(71)]
        public virtual extern bool AutoBright { [MethodImpl(MethodImplOptions.InternalCall), DispId(71)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(71)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
        public virtual extern void SaveMultiPagePDF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(73), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddToPDF([In] int Page);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
        public virtual extern void WritePDF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(75), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearPDF();

        [DispId(76)]
        public virtual extern int DuplexSupported { [MethodImpl(MethodImplOptions.InternalCall), DispId(76)] get; }
        [DispId(77)]
        public virtual extern bool DuplexEnabled { [MethodImpl(MethodImplOptions.InternalCall), DispId(77)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(77)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(78)]
        public virtual extern void Clear();

        [DispId(79)]
        public virtual extern bool ClearBeforeAcquire { [MethodImpl(MethodImplOptions.InternalCall), DispId(79)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(79)] set; }

        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddToTIF([In] int Page);

        [DispId(81), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteTIF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(82), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearTIF();

        [DispId(83)]
        public virtual extern double Threshold { [MethodImpl(MethodImplOptions.InternalCall), DispId(83)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(83)] set; }

        /// <summary>
        /// 0x40 equals 64, the FHidden flag, the same as on ITwain.Invert.
        /// </summary>
        [DispId(84), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40)]
        public virtual extern void Invert();

        [DispId(85)]
        public virtual extern double MaxWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(85)] get; }
        [DispId(86)]
        public virtual extern double MaxHeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(86)] get; }
    }
    /// <summary>
    /// Enum values cross COM as plain ints, so the numbers must match the control's type library.
    /// Renaming a member is harmless, but changing a number changes what the control receives.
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
        /// -1 falls outside the 0 to 2 range of the other members, so code that uses these values
        /// as array indexes or loop bounds has to handle it separately.
        /// </summary>
        ptUnknown = -1
    }
    [Guid("FCA272E0-8F2B-11D8-8671-00C1261173F0")]
    public enum TxTwainUnits
    {
        /// <summary>
        /// Codes 0 to 5 each name one unit. Setting Units passes the int straight to the control,
        /// and get_UnitsAllowed asks the control about one code at a time.
        /// </summary>
        unInches = 0,
        unCentimeters = 1,
        unPicas = 2,
        unPoints = 3,
        unTwips = 4,
        unPixels = 5,
        /// <summary>
        /// Like ptUnknown, this is -1 and lies outside the 0 to 5 range of the other codes.
        /// </summary>
        unUnknown = -1
    }
}
