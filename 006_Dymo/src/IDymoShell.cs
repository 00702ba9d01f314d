#pragma warning disable CS1591

namespace Dymo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// QueryInterface uses the GUID as the IID when a COM object is cast to this type.
    /// InterfaceIsIUnknown makes calls early-bound through the vtable, so adding, removing or
    /// reordering members shifts every later slot and breaks the calls.
    /// </summary>
    [ComImport()]
    [Guid("5E545AB2-7106-4A3D-A398-66319C88595F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IDymoShell
    {
        
        /// <summary>
        /// The marshaler turns the returned BSTR into a managed string and frees the native copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExeName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAppTitle();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetAppTitle([In()] [MarshalAs(UnmanagedType.BStr)] string Value);
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper typed as
        /// DymoShellMenu.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoShellMenu GetMainMenu();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoStatusBar GetStatusbar();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoSidebar GetSidebar();
        
        /// <summary>
        /// Both dimensions pass by value as 32-bit ints, in the order cx then cy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnShellExtensibleResize([In()] int cx, [In()] int cy);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetViewportHandle();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFontAttributes([In()] [MarshalAs(UnmanagedType.BStr)] string FontName, [In()] int FontSize, [In()] int FontStyle, [In()] int FontType, [In()] int FontRGBColor, [In()] uint cfMask);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnableFontFormat();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableFontFormat();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoRuler GetHRuler();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoRuler GetVRuler();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoToolbar GetToolbar([In()] int ToolbarID);
        
        /// <summary>
        /// The callee writes an int into pID as well as returning the toolbar, so the caller must
        /// supply a variable for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoToolbar AddPrimaryToolbar(out int pID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DymoToolbar AddSecondaryToolbar(out int pID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        EnumDymoMeasurementUnit GetMeasurementUnit();
        
        /// <summary>
        /// This getter takes an EnumDymoPrefOpt, but SetPrefOptLong and SetPrefOptBSTR below take a
        /// plain int, so an enum value needs an explicit cast there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetPrefOptLong([In()] EnumDymoPrefOpt PrefOpt);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrefOptBSTR([In()] EnumDymoPrefOpt PrefOpt);
        
        /// <summary>
        /// The result is a bare IUnknown-based object, so callers must cast it to the interface
        /// they need, which runs QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetShellCtrl([In()] int ID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFolder([In()] EnumDymoFolderType FolderType);
        
        /// <summary>
        /// The tab-stop style comes back through the out parameter alongside the int return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetNextTabStopPosition([In()] int CurrentPosition, out EnumDymoTabStopStyle TabStopStyle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDymoTabStopEvent GetOnTabStopEventHandler();
        
        /// <summary>
        /// Passing a managed implementation creates a COM callable wrapper, so native code can call
        /// back into managed code through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOnTabStopEventHandler([In()] [MarshalAs(UnmanagedType.Interface)] IDymoTabStopEvent EventHandler);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnableTabStop();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableTabStop();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPrefOptLong([In()] int PrefOpt, [In()] int Value);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPrefOptBSTR([In()] int PrefOpt, [In()] [MarshalAs(UnmanagedType.BStr)] string Value);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int AddTabStop([In()] int XPos, [In()] EnumDymoTabStopStyle Style);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteTabStop([In()] int Index);
        
        /// <summary>
        /// Style here is a plain int, while AddTabStop takes EnumDymoTabStopStyle, so callers must
        /// cast the enum when modifying a tab stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ModifyTabStop([In()] int Index, [In()] int XPos, [In()] int Style);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearAllTabStops();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTextHorzTextAlignment([In()] EnumDymoTextHorzAlignment Value);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnCaretPositionChange([In()] int x, [In()] int y, [In()] int CaretHeight);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnAddInGetFocus();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnAddInLoseFocus();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddInRequestFocus();
        
        /// <summary>
        /// As the last member it holds the final vtable slot, so any new member must be appended
        /// after it to match the native layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnContextHelp([In()] int HelpID);
    }
}
