/*
 * Starts stubs/aibox_device.py under python3 as a child process serving HTTPS on two free loopback
 * ports, then waits for it to answer. Tests get its ports, a MAC built from them, and an AIDevice
 * aimed at it. Its stderr lines are queued for Requests to count, and Dispose kills the process.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Gardevan.Aibox;

namespace WebServerController.Tests
{
    /// <summary>
    /// One device stand-in process of stubs/aibox_device.py, serving HTTPS on localhost with the
    /// certificate that stubs/cert.sh made and Mono trusts.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public static readonly string Root = FindRoot();
        private readonly Process _process;
        private readonly ConcurrentQueue<string> _log = new ConcurrentQueue<string>();

        public int Port { get; }
        public int RtspPort { get; }
        public string Mac { get; }
        public string Model { get; }

        public StandIn(string model = "ZN-AIBOX16", int alarmIn = 0, string password = "1234", string args = "")
        {
            Model = model;
            Port = FreePort();
            RtspPort = FreePort();
            // The last three bytes come from the ports, so each instance gets its own address; the
            // shift binds tighter than the mask. For example, Port 50000 (0xC350) with RtspPort
            // 50001 gives 00:1A:2B:C3:50:51.
            Mac = $"00:1A:2B:{Port >> 8 & 0xFF:X2}:{Port & 0xFF:X2}:{RtspPort & 0xFF:X2}";
            string cert = Path.Combine(Root, "stubs", ".cert");
            _process = Process.Start(new ProcessStartInfo("python3",
                $"\"{Path.Combine(Root, "stubs", "aibox_device.py")}\" --port {Port} --rtsp-port {RtspPort} --model {model} --mac {Mac} " +
                $"--password {password} --alarm-in {alarmIn} --event-interval 2 --https --cert \"{cert}/cert.pem\" --key \"{cert}/key.pem\" {args}")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            });
            // Only stderr lines are kept. Stdout is read only to drain its pipe, so the child
            // never blocks on a full buffer.
            _process.ErrorDataReceived += (s, e) => { if (e.Data != null) _log.Enqueue(e.Data); };
            _process.BeginErrorReadLine();
            _process.BeginOutputReadLine();
            // Polls up to 100 times, 100 ms apart, which is about ten seconds; the constructor
            // returns even if the port never answers.
            for (int i = 0; i < 100 && !Gardevan.Common.Valid.IsOnline("localhost", Port); i++) Thread.Sleep(100);
        }

        public AIDevice Device(string password = "1234")
        {
            return new AIDevice { Type = "https", Ip = "localhost", Port = Port, RTSP = RtspPort, User = "ADMIN", Pass = password };
        }

        /// <summary>
        /// How many requests the stand-in has logged whose line holds this text, e.g. a path.
        /// </summary>
        public int Requests(string text)
        {
            return _log.Count(line => line.Contains(text));
        }

        public void Dispose()
        {
            // Kill throws when the process has already exited, and that is ignored; the wait for
            // exit is capped at three seconds.
            try { _process.Kill(); } catch (Exception) { }
            _process.WaitForExit(3000);
        }

        public static int FreePort()
        {
            // Port 0 lets the OS pick an unused port, and the listener is stopped so the caller
            // can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string FindRoot()
        {
            // Walks up from the assembly's folder to the first ancestor holding
            // stubs/aibox_device.py; Root is null if there is none.
            var dir = new DirectoryInfo(Path.GetDirectoryName(typeof(StandIn).Assembly.Location));
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "stubs", "aibox_device.py"))) dir = dir.Parent;
            return dir?.FullName;
        }
    }
}
