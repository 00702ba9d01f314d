using System;
using System.ComponentModel;
using System.Windows.Forms;
using AxTwainControlX;

namespace Examples
{
    /// <summary>
    /// 005_AxTwainControlX and 007_TwainControlX: puts the TWAIN scanner control on a form and asks
    /// how many scanners there are, as a caller scanning an ID would; without the control (an
    /// ActiveX control) and a scanner, the example says so.
    /// </summary>
    public static class TwainScan
    {
        public static void Run()
        {
            using (Form form = new Form())
            {
                try
                {
                    AxTwain twain = new AxTwain();
                    ((ISupportInitialize)twain).BeginInit();
                    form.Controls.Add(twain);
                    ((ISupportInitialize)twain).EndInit();
                    Console.WriteLine("Scanners: " + twain.DeviceCount);
                }
                catch (Exception e)
                {
                    Console.WriteLine("No TWAIN scanner control here (" + e.GetType().Name + ")");
                }
            }
        }
    }
}
