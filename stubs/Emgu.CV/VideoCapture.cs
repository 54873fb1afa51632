// Minimal replacement of the Emgu.CV members this program calls, not the real library.
// This capture is a stand-in that decodes no stream: it opens when the RTSP host accepts a TCP
// connection and then grabs blank (black) 1920x1080 frames.
using System;
using System.Net.Sockets;
using System.Threading;
using Emgu.CV.CvEnum;

namespace Emgu.CV
{
    public class VideoCapture : IDisposable
    {
        private const int FrameWidth = 1920, FrameHeight = 1080;
        // The running grab thread or null; a grab loop ends once this is no longer its own thread.
        private volatile Thread grabThread;

        /// <summary>
        /// Parses rtsp://user:pass@host:port/... (port 554 when none is given). The capture is open
        /// only if a TCP connection to host:port succeeds within 3 s; that socket is closed again.
        /// </summary>
        public VideoCapture(string fileName)
        {
            if (!Uri.TryCreate(fileName, UriKind.Absolute, out Uri uri) || string.IsNullOrEmpty(uri.DnsSafeHost)) return;
            using (var client = new TcpClient())
            {
                try
                {
                    IsOpened = client.ConnectAsync(uri.DnsSafeHost, uri.Port > 0 ? uri.Port : 554).Wait(3000) && client.Connected;
                }
                catch (Exception)
                {
                    // Refused, unreachable or unknown host: the capture stays closed.
                }
            }
        }

        /// <summary>
        /// Raised on the capture's own background thread about ten times a second between Start
        /// and Stop. If a handler throws, the error is written to the console and grabbing stops.
        /// </summary>
        public event EventHandler ImageGrabbed;

        public bool IsOpened { get; private set; }

        public bool ExceptionMode { get; set; }

        public double Get(CapProp index) => index == CapProp.FrameWidth ? FrameWidth : index == CapProp.FrameHeight ? FrameHeight : 0;

        /// <summary>
        /// Fills the Mat with a black 1920x1080 frame. A closed capture returns false, or throws
        /// when ExceptionMode is on.
        /// </summary>
        public bool Retrieve(Mat image)
        {
            if (!IsOpened) return ExceptionMode ? throw new InvalidOperationException("The capture is not open.") : false;
            image.Pixels = new PixelBuffer(FrameWidth, FrameHeight, 3);
            return true;
        }

        public void Start()
        {
            if (!IsOpened || grabThread != null) return;
            var thread = new Thread(GrabLoop) { IsBackground = true, Name = "VideoCapture grab" };
            grabThread = thread;
            thread.Start();
        }

        /// <summary>
        /// Ends grabbing and waits up to a second for the grab thread, unless called from it.
        /// </summary>
        public void Stop()
        {
            Thread thread = grabThread;
            grabThread = null;
            if (thread != null && thread != Thread.CurrentThread) thread.Join(1000);
        }

        public void Dispose()
        {
            Stop();
            IsOpened = false;
        }

        private void GrabLoop()
        {
            while (grabThread == Thread.CurrentThread)
            {
                try
                {
                    ImageGrabbed?.Invoke(this, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("VideoCapture: an ImageGrabbed handler failed, grabbing stopped: " + ex);
                    if (grabThread == Thread.CurrentThread) grabThread = null;
                    return;
                }
                Thread.Sleep(100);
            }
        }
    }
}
