/*
 * Exercises the program's background services through the real controller. The tests cover
 * starting and stopping from the tray menu, a diagnostics pass that writes status rows and colours
 * an open device grid, the HTTP event server that logs posted JSON events, and exit with services
 * running. Tests change the static ProgramController.Config, and Start and Stop save it. The field
 * initializer therefore captures config.json per test, and Dispose stops the controller, closes
 * Status windows, writes the file back and reloads Config. The exit case runs a copy of the
 * program in a separate mono process.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Gardevan.Common;
using Newtonsoft.Json;
using Xunit;

namespace WebServerController.Tests
{
    /// <summary>
    /// Shares the App collection with JournalTests, so the two never run at the same time against
    /// the same fixture.
    /// </summary>
    [Collection("App")]
    public class ServicesTests : IDisposable
    {
        private readonly AppFixture _app;
        /// <summary>
        /// A field initializer runs before the constructor body, so this is the file as it stood
        /// before the test's Reset and changes.
        /// </summary>
        private readonly string _config = File.ReadAllText(Path.Combine(AppFixture.AppPath, "config.json"));

        public ServicesTests(AppFixture app)
        {
            _app = app;
            _app.Reset();
        }

        /// <summary>
        /// Start and Stop save the test's settings to config.json: the file is put back, and an open
        /// device window is closed.
        /// </summary>
        public void Dispose()
        {
            // Stop comes before the file is written back, since Stop also saves config.json and
            // would otherwise overwrite the restored text.
            if (_app.Controller.IsRunning) Ui.Invoke(() => _app.Controller.Stop());
            Ui.Invoke(() => Application.OpenForms.OfType<Status>().ToList().ForEach(f => f.Close()));
            File.WriteAllText(Path.Combine(AppFixture.AppPath, "config.json"), _config);
            // Reloads the static Config from the restored file, dropping the ports and flags the
            // test set in memory.
            ProgramController.Config = ProgramController.LoadConfig();
        }

        /// <summary>
        /// Reads the controller's private AppThread field by reflection; the name string has to
        /// match that field.
        /// </summary>
        private Thread AppThread => (Thread)typeof(ProgramController).GetField("AppThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_app.Controller);

        /// <summary>
        /// Clicks a tray menu item by name on the UI thread, the same path a user's click takes.
        /// </summary>
        private void ClickMenu(string item) => Ui.Invoke(() => _app.Controller.NI().ContextMenuStrip.Items[item].PerformClick());

        /// <summary>
        /// Read afresh on each access, so assertions see entries written after earlier reads.
        /// </summary>
        private static string Log => File.ReadAllText(Path.Combine(AppFixture.AppPath, "log.txt"));

        [Fact]
        public void StartAndStopFromTheMenuLeaveNoThreadOrPortBehind()
        {
            // Before login the click leaves the services stopped and only records the
            // not-logged-in message.
            ClickMenu("ContextMenuStart");
            Assert.False(_app.Controller.IsRunning);
            Assert.Contains("Użytkownik niezalogowany", Dialogs.Messages);

            ProgramController.CheckUserLogin("ADMIN", "admin");
            int port = StandIn.FreePort();
            // Both flags and a free port are set so Start also opens the event server, whose
            // socket the test can then probe.
            ProgramController.Config.EnableEventServer = ProgramController.Config.RunEventServer = true;
            ProgramController.Config.EventServerPort = port;
            ClickMenu("ContextMenuStart");
            Assert.True(_app.Controller.IsRunning);
            Assert.True(AppThread.IsAlive);
            Assert.True(Valid.IsOnline("127.0.0.1", port));
            // ServicesRunState is read back from disk, which shows that Start saved it; the Start
            // item is then disabled while running.
            Assert.True(ProgramController.LoadConfig().ServicesRunState);
            Assert.False(Ui.Invoke(() => _app.Controller.NI().ContextMenuStrip.Items["ContextMenuStart"].Enabled));

            // Held in a local so Join waits on the very thread Start created, for up to five
            // seconds.
            Thread thread = AppThread;
            ClickMenu("ContextMenuStop");
            Assert.False(_app.Controller.IsRunning);
            Assert.True(thread.Join(5000));
            // The port going offline shows the listener was closed, not only that the thread
            // ended.
            Assert.False(Valid.IsOnline("127.0.0.1", port));
            Assert.False(ProgramController.LoadConfig().ServicesRunState);
            Assert.True(Ui.Invoke(() => _app.Controller.NI().ContextMenuStrip.Items["ContextMenuStart"].Enabled));
        }

        [Fact]
        public void DiagnosticsPassJournalsReachableAndUnreachableDevices()
        {
            int online = _app.AddDevice("Online", _app.Box16);
            int offline = _app.AddDevice("Offline", _app.Box8);
            // Offline gets a port from StandIn.FreePort; the assertions below expect a connection
            // error entry for it.
            _app.Scalar($"UPDATE devices SET DevPort = {StandIn.FreePort()} WHERE Id = {offline}");
            // Lowered to 300 so diagnostics passes follow soon after Start.
            ProgramController.Config.ServicesDiagnosticsInterval = 300;
            // An open device window has its rows coloured by the pass, on the UI thread.
            var w = Ui.Invoke(() => { var f = new WndDeviceSettings(_app.Box16.Device()); f.Show(); return f; });
            var grid = Ui.Invoke(() => (DataGridView)w.Controls.Find("DataGridViewDevices", true)[0]);
            bool offThread = false;
            // Records whether any cell change arrived off the UI thread; |= keeps a single such
            // event from being overwritten by later on-thread ones.
            Ui.Invoke(() => grid.CellValueChanged += (s, e) => offThread |= grid.InvokeRequired);

            Ui.Invoke(() => _app.Controller.Start());
            // WaitFor polls until both devices have at least one status row.
            Assert.True(Ui.WaitFor(() => Convert.ToInt64(_app.Scalar($"SELECT COUNT(*) FROM status WHERE DeviceId = {offline}")) > 0
                && Convert.ToInt64(_app.Scalar($"SELECT COUNT(*) FROM status WHERE DeviceId = {online}")) > 0));
            // Rows are ordered by DevId; Online was added first, so its row is expected green and
            // Offline's red.
            Assert.True(Ui.WaitFor(() => Ui.Invoke(() => grid.Rows.Cast<DataGridViewRow>().OrderBy(r => Convert.ToInt32(r.Cells["DevId"].Value))
                .Select(r => r.DefaultCellStyle.BackColor).SequenceEqual(new[] { Color.Green, Color.Red }))));
            Assert.False(offThread);

            // group_concat joins the device's entries as "Type Text"; the success entry has type 0
            // and text starting "OK. Uptime".
            Assert.StartsWith("0 OK. Uptime = 0 dni, 0 godzin", (string)_app.Scalar($"SELECT group_concat(Type || ' ' || Text) FROM status WHERE DeviceId = {online}"));
            // The pass also stores the firmware string the device reports into DevFW.
            Assert.Equal("72310.1.0.0.0", _app.Scalar($"SELECT DevFW FROM devices WHERE Id = {online}"));
            Assert.Equal("Błąd połączenia sieciowego z urządzeniem", _app.Scalar($"SELECT Text FROM status WHERE DeviceId = {offline} AND Type = 1"));
            // The same error text goes to log.txt as well as to the status table.
            Assert.Contains("Błąd połączenia sieciowego z urządzeniem", Log);
        }

        [Fact]
        public void EventServerLogsAPostedEventWithItsDeviceAndRejectsOtherBodies()
        {
            _app.AddDevice("Kamera Brama", _app.Box16);
            int port = StandIn.FreePort();
            ProgramController.Config.EnableEventServer = ProgramController.Config.RunEventServer = true;
            ProgramController.Config.EventServerPort = port;
            Ui.Invoke(() => _app.Controller.Start());

            using (var client = new HttpClient())
            {
                // Serialised with the snake_case keys the event server reads; from_mac is Box16's
                // address, so the log line can name the registered device.
                string body = JsonConvert.SerializeObject(new { from_mac = _app.Box16.Mac, rule_name = "Wtargnięcie", trigger_type = "intrusion", trigger_name = "Strefa A", ch = 2, ch_name = "Brama", object_count = 1 });
                var ok = client.PostAsync($"http://127.0.0.1:{port}/", new StringContent(body, Encoding.UTF8, "application/json")).Result;
                Assert.Equal(HttpStatusCode.OK, ok.StatusCode);
                // Takes the last matching line, so an entry from an earlier event in the shared
                // log cannot satisfy the checks.
                string line = Log.Split('\n').Last(l => l.Contains("Zdarzenie ["));
                Assert.Contains("Kamera Brama", line);
                Assert.Contains(_app.Box16.Mac, line);
                Assert.Contains("IP: 127.0.0.1", line);
                Assert.Contains("intrusion / Strefa A / Wtargnięcie, CH 2 (Brama)", line);

                // Plain text, a JSON array and an object without from_mac must each get 400 Bad
                // Request.
                foreach (string bad in new[] { "to nie jest JSON", "[1, 2]", "{\"rule_name\": \"bez adresu MAC\"}" })
                    Assert.Equal(HttpStatusCode.BadRequest, client.PostAsync($"http://127.0.0.1:{port}/", new StringContent(bad)).Result.StatusCode);
            }
        }

        [Fact]
        public void ExitEndsTheProgramWithServicesRunning()
        {
            // Application.Exit ends every message loop of a process, so the program runs in a
            // process of its own: a copy of this folder, started by this assembly's Main.
            string dir = Path.Combine(Path.GetTempPath(), "wsc-exit-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Files ending in .db, .json and .txt are left out, so the child starts with only the
            // config written below and its own log.
            foreach (string file in Directory.GetFiles(AppFixture.AppPath).Where(f => !f.EndsWith(".db") && !f.EndsWith(".json") && !f.EndsWith(".txt")))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            Directory.CreateDirectory(Path.Combine(dir, "locale"));
            // ServicesRunState set to true is what the "services running: True" line below expects
            // the child to report.
            File.WriteAllText(Path.Combine(dir, "config.json"), JsonConvert.SerializeObject(new Config { ServicesRunState = true }));
            try
            {
                // The "exit" argument is passed to this assembly's Main; stdout is redirected so
                // the child's progress lines can be read after it ends.
                var child = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(dir, "WebServerController.Tests.exe")}\" exit")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                Assert.True(child.WaitForExit(30000));
                string output = child.StandardOutput.ReadToEnd();
                // The child reports running services before exit and a dead services thread once
                // the message loop returned; exit code 0 means it ended normally.
                Assert.Contains("services running: True", output);
                Assert.Contains("message loop ended, services thread alive: False", output);
                Assert.Equal(0, child.ExitCode);
                string log = File.ReadAllText(Path.Combine(dir, "log.txt"));
                Assert.Contains("Żądanie Wyjścia", log);
                Assert.Contains("[!] Zakończenie Aplikacji", log);
            }
            finally
            {
                // Removes the copied folder even when an assertion above fails.
                Directory.Delete(dir, true);
            }
        }
    }
}
