// Stand-in for the WindowsInput keyboard injection library (InputSimulator). Keystrokes are sent
// to the Windows input queue by the real library; here there is no such queue, so nothing is sent.
namespace WindowsInput
{
    /// <summary>Windows virtual-key codes of the keys callers send.</summary>
    public enum VirtualKeyCode
    {
        F1 = 0x70, F2 = 0x71, F3 = 0x72, F4 = 0x73, F5 = 0x74, F6 = 0x75,
        F7 = 0x76, F8 = 0x77, F9 = 0x78, F10 = 0x79, F11 = 0x7A, F12 = 0x7B,
    }

    public static class InputSimulator
    {
        public static void SimulateKeyPress(VirtualKeyCode keyCode) { }
    }
}
