namespace Dymo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The coclass interfaces: each takes the Guid of its class's default interface and adds no
    /// members, so code may name the class by this interface. Those with a CoClass attribute can be
    /// created with new; the shell's own objects are only ever handed out by the shell.
    /// </summary>
    [ComImport, Guid("4BEB5C80-FAB5-450E-879B-9E09F552BE28"), CoClass(typeof(DymoAddInClass))]
    public interface DymoAddIn : IDymoAddIn5
    {
    }

    [ComImport, Guid("04C956F2-6DCD-46A0-AA58-23120F94E80B"), CoClass(typeof(DymoTapeClass))]
    public interface DymoTape : IDymoTape2
    {
    }

    [ComImport, Guid("3CBE571E-4291-4C11-A5DB-D08D9C73F6D5"), CoClass(typeof(DymoToolbarClass))]
    public interface DymoToolbar : IDymoToolbar
    {
    }

    [ComImport, Guid("5BC61055-2CBC-4725-A1E8-0E401114FB64"), CoClass(typeof(DymoToolBtnClass))]
    public interface DymoToolBtn : IDymoToolBtn
    {
    }

    [ComImport, Guid("41D47E64-5388-4DCE-8C41-F8112EB1520F"), CoClass(typeof(DymoTBSpinCtrlClass))]
    public interface DymoTBSpinCtrl : IDymoTBSpinCtrl
    {
    }

    [ComImport, Guid("B6F71C16-4927-404D-BC5E-6A6F146A530C"), CoClass(typeof(DymoTBCmbClass))]
    public interface DymoTBCmb : IDymoTBCmb
    {
    }

    [ComImport, Guid("FC9792DB-21B8-4021-965B-5299C4B943A2"), CoClass(typeof(DymoTBLabelClass))]
    public interface DymoTBLabel : IDymoTBLabel
    {
    }

    [ComImport, Guid("1216DF81-A9B6-4C42-9CAB-F7B20FAB576E"), CoClass(typeof(DymoTBRadioBtnGroupClass))]
    public interface DymoTBRadioBtnGroup : IDymoTBRadioBtnGroup
    {
    }

    [ComImport, Guid("0BE7E366-D4A6-4521-AE82-38CAF35AB0A1"), CoClass(typeof(DymoTBCheckboxGroupClass))]
    public interface DymoTBCheckboxGroup : IDymoTBCheckboxGroup
    {
    }

    [ComImport, Guid("5E545AB2-7106-4A3D-A398-66319C88595F")]
    public interface DymoShell : IDymoShell
    {
    }

    [ComImport, Guid("58726226-DCDE-41CF-AD79-7F8A89332E20")]
    public interface DymoShellMenu : IDymoShellMenu
    {
    }

    [ComImport, Guid("8B361F44-1EFC-4FF3-B64B-DBDDC1B2291B")]
    public interface DymoStatusBar : IDymoStatusBar
    {
    }

    [ComImport, Guid("437B2CF0-DFF1-41B5-8056-7C120C32D857")]
    public interface DymoSidebar : IDymoSidebar
    {
    }

    /// <summary>
    /// The ruler and the measurement control are only handed out (GetHRuler, GetVRuler,
    /// AddMeasurementCtrl) and none of their members is called here, so neither interface lists
    /// any. This copy of the interop holds no default interface for them: the Guids are assigned
    /// here.
    /// </summary>
    [ComImport, Guid("F89D6079-14AB-4156-8439-B671A097C398"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface DymoRuler
    {
    }

    [ComImport, Guid("F16A421F-5887-43F9-9CCF-F2233C608FC0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface DymoMeasurementCtrl
    {
    }
}
