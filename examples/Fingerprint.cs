using System;
using SecuGen.SecuBSPPro.Windows;

namespace Examples
{
    /// <summary>
    /// 012_SecuGenSecuBSPProWindows: asks for the fingerprint readers and verifies a finger, as a
    /// check-in caller would; with no reader module loaded the calls answer so.
    /// </summary>
    public static class Fingerprint
    {
        public static void Run()
        {
            SecuBSPMx bsp = new SecuBSPMx();
            Console.WriteLine("Fingerprint readers: " + bsp.DeviceNum);
            Console.WriteLine("Verify: " + bsp.Verify("stored-template"));
        }
    }
}
