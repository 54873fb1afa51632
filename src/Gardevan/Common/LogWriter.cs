using System;
using System.IO;
using System.Net.Http;
using System.Reflection;

namespace Gardevan.Common
{
    /// <summary>
    /// Appends timestamped lines to log.txt beside the executable. Callable from any thread.
    /// </summary>
    public static class LogWriter
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// Important marks a line that must stand out: an error, or the program's exit.
        /// </summary>
        public static void Write(string msg, bool important = false)
        {
            string file = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "log.txt");
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}{2}{3}", DateTime.Now, important ? "[!] " : "", msg, Environment.NewLine);
            lock (_lock)
            {
                File.AppendAllText(file, line);
            }
        }

        /// <summary>
        /// Writes the headers of a request made by client and of its response.
        /// </summary>
        public static void HttpClientHeadersDebug(HttpClient client, HttpResponseMessage message)
        {
            string text = $"HTTP {message.RequestMessage?.Method} {message.RequestMessage?.RequestUri}{Environment.NewLine}"
                + $"Request headers:{Environment.NewLine}{client.DefaultRequestHeaders}{message.RequestMessage?.Headers}{message.RequestMessage?.Content?.Headers}"
                + $"Response {(int)message.StatusCode} {message.StatusCode}:{Environment.NewLine}{message.Headers}{message.Content?.Headers}";
            Write(text, false);
        }
    }
}
