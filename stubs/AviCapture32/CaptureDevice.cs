// Stand-in for the AviCapture32 webcam library (video-for-windows capture). This machine has no
// camera: GetDevices lists none, and a device that cannot be reached captures nothing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AviCapture32
{
    public class CaptureDevice
    {
        private CaptureDevice(string name) { Name = name; }

        public string Name { get; private set; }

        /// <summary>No capture drivers are installed here, so no devices are found.</summary>
        public static CaptureDevice[] GetDevices() { return new CaptureDevice[0]; }

        public void Attach(Control previewWindow) { }
        public void Detach() { }
        public Image Capture() { throw new InvalidOperationException("No capture device is connected."); }
    }
}
