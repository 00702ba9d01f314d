// Stand-in for the AForge.Video and AForge.Video.DirectShow camera libraries. This machine has no
// camera: the video input device list is empty, and a capture device sends no frames.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame) { Frame = frame; }
        public Bitmap Frame { get; private set; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public FilterInfo(string name, string monikerString) { Name = name; MonikerString = monikerString; }
        public string Name { get; private set; }
        public string MonikerString { get; private set; }
    }

    /// <summary>The devices of a category; no devices are found here.</summary>
    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid category) { }
    }

    public class VideoCapabilities
    {
        public Size FrameSize { get; set; }
    }

    public class VideoCaptureDevice
    {
        public VideoCaptureDevice(string deviceMoniker) { VideoCapabilities = new VideoCapabilities[0]; }
        public event AForge.Video.NewFrameEventHandler NewFrame;
        public Size DesiredFrameSize { get; set; }
        public VideoCapabilities[] VideoCapabilities { get; private set; }
        /// <summary>No camera is attached, so nothing starts and NewFrame is never raised.</summary>
        public void Start() { }
        public void SignalToStop() { }
        public void WaitForStop() { }
    }
}
