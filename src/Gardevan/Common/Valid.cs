using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Gardevan.Common
{
    /// <summary>
    /// Reachability checks: a device is online when its port accepts a TCP connection.
    /// </summary>
    public static class Valid
    {
        /// <summary>
        /// Called on the UI thread, so it waits at most one second.
        /// </summary>
        public static bool IsOnline(string ip, int port)
        {
            return Connects(ip, port, 1000);
        }

        public static Task<bool> IsOnlineAsync(string host, int port, int timeoutMs)
        {
            return Task.Run(() => Connects(host, port, timeoutMs));
        }

        /// <summary>
        /// Waits on the socket itself, not on work queued to the thread pool, so a busy pool
        /// cannot make a reachable device look offline.
        /// </summary>
        private static bool Connects(string host, int port, int timeoutMs)
        {
            try
            {
                foreach (IPAddress address in Dns.GetHostAddresses(host))
                {
                    using (var socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp) { Blocking = false })
                    {
                        try
                        {
                            socket.Connect(address, port);
                        }
                        catch (SocketException e) when (e.SocketErrorCode == SocketError.WouldBlock || e.SocketErrorCode == SocketError.InProgress)
                        {
                        }
                        if (socket.Poll(timeoutMs * 1000, SelectMode.SelectWrite) && (int)socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Error) == 0)
                            return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
