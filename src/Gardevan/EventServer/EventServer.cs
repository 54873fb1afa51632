/*
 * Receives the devices' event callbacks over HTTP and logs them. Start opens the listener and
 * starts a background thread running Listen, which takes one request at a time and passes it to
 * Handle. Handle reads the body as JSON into an EventMessage and answers 400 when it has no MAC.
 * Otherwise it looks up the device's name in the devices table, logs the event and answers 200.
 * Stop clears IsRunning before stopping the listener, so the blocked loop ends; Dispose stops and
 * then closes the listener.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Gardevan.Common;
using Newtonsoft.Json;
using static WebServerController.ProgramController;

namespace Gardevan.EventServer
{
    /// <summary>
    /// HTTP listener for the devices' event callbacks. Each request body is read as an
    /// EventMessage, the sending device is found by its MAC and the event is written to the log.
    /// A body that is not an event gets 400.
    /// </summary>
    public class EventServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private Thread _thread;

        public bool IsRunning { get; private set; } = false;

        public EventServer(int port)
        {
            _listener.Prefixes.Add($"http://*:{port}/");
        }

        public void Start()
        {
            _listener.Start();
            // Set before the thread starts, so Listen's loop condition holds on its first check.
            IsRunning = true;
            _thread = new Thread(Listen) { Name = "Event Server", IsBackground = true };
            _thread.Start();
            LogWriter.Write(Translate.T("Uruchomiono Serwer Zdarzeń"), false);
        }

        public void Stop()
        {
            // A repeat call, or Stop before Start, does nothing, which Dispose depends on.
            if (!IsRunning) return;
            IsRunning = false;
            _listener.Stop();
            // Waits at most two seconds for a request in progress, and returns even if it has not
            // finished.
            _thread.Join(2000);
            LogWriter.Write(Translate.T("Zatrzymano Serwer Zdarzeń"), false);
        }

        public void Dispose()
        {
            Stop();
            _listener.Close();
        }

        private void Listen()
        {
            while (IsRunning)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    // Stop makes the pending GetContext throw.
                    return;
                }
                // A throwing request is logged as important and answered 500, and the loop goes on
                // to the next one.
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    LogWriter.Write(Translate.T("Błąd Serwera Zdarzeń: ") + e.Message, true);
                    Reply(context, 500);
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            WebServerRequestData request;
            using (var body = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(body);
                request = new WebServerRequestData(body.ToArray(), context.Request.ContentType, context.Request.RawUrl);
            }

            EventMessage message = null;
            try
            {
                // A body that is not JSON leaves message null, as does the literal null.
                message = JsonConvert.DeserializeObject<EventMessage>(Encoding.UTF8.GetString(request.Content));
            }
            catch (JsonException)
            {
            }
            if (message == null || string.IsNullOrWhiteSpace(message.from_mac))
            {
                Reply(context, 400);
                return;
            }

            // Replaces any remote_ip the body carried with the address the request came from.
            message.remote_ip = context.Request.RemoteEndPoint?.Address.ToString();
            LogWriter.Write(string.Format(Translate.T("Zdarzenie [{0}, MAC: {1}, IP: {2}]: {3} / {4} / {5}, CH {6} ({7}), Obiektów: {8}"),
                DeviceName(message.from_mac) ?? Translate.T("Nieznane urządzenie"), message.from_mac, message.remote_ip,
                message.trigger_type, message.trigger_name, message.rule_name, message.ch, message.ch_name, message.object_count), false);
            Reply(context, 200);
        }

        private static string DeviceName(string mac)
        {
            using (var cmd = new SQLiteCommand("SELECT Name FROM devices WHERE DevMac = @mac", _DbConnection))
            {
                cmd.Parameters.Add(new SQLiteParameter("@mac", mac));
                // Null when no device has this MAC, which logs the unknown-device text instead.
                return cmd.ExecuteScalar() as string;
            }
        }

        private static void Reply(HttpListenerContext context, int code)
        {
            context.Response.StatusCode = code;
            context.Response.Close();
        }
    }
}
