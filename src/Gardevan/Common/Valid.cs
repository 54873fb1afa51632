using System;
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
            return IsOnlineAsync(ip, port, 1000).GetAwaiter().GetResult();
        }

        public static async Task<bool> IsOnlineAsync(string host, int port, int timeoutMs)
        {
            using (var client = new TcpClient())
            {
                try
                {
                    Task connect = client.ConnectAsync(host, port);
                    if (await Task.WhenAny(connect, Task.Delay(timeoutMs)).ConfigureAwait(false) != connect) return false;
                    await connect.ConfigureAwait(false);
                    return client.Connected;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
