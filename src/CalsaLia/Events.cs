/*
 * Runs a background service loop with two self-rescheduling timers: one polls the devices table
 * and reports each device's reachability, uptime and arming state to the diagnostics window, the
 * Status grid and the log, while the other only prints progress lines. Run blocks its calling
 * thread until Stop or Exit clears IsRunning, and Stop then waits for Run to set StopRequest, so
 * Stop has to be called from a different thread than Run. AutoUpdateCheck separately downloads
 * updates.json from a base address and returns the outcome in an AUResposne, catching exceptions
 * raised in its body. The program-wide SQLite connection is shared state: Run opens it and
 * RefreshStatus reads from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Gardevan.Common;
using Gardevan.Aibox;
using Newtonsoft.Json;
using static WebServerController.ProgramController;
using System.Runtime;
using System.Net;

namespace CalsaLia
{

    /// <summary>
    /// Status codes passed to the diagnostics window; SysEvents maps each code to a translated
    /// label.
    /// </summary>
    public class AppEvents
    {
        public const int Success = 0;
        public const int ConnectionError = 1;
        public const int ResponseError = 2;
        public const int ResponseTimeout = 3;
        public const int ResponseUpgrade = 4;

        /// <summary>
        /// The -1 entry sits outside the five status codes. Translate.T runs once, when the class
        /// is first used, so the labels keep the language that was active at that moment.
        /// </summary>
        public static readonly Dictionary<int, string> SysEvents = new Dictionary<int, string>() { { -1, Translate.T ($"Wszystkie") }, { Success, Translate.T ($"Powodzenie") }, { ConnectionError, Translate.T ($"Błąd Połączenia") }, { ResponseError, Translate.T ($"Błąd Odpowiedzi") }, { ResponseTimeout, Translate.T ($"Timeout Odpowiedzi") }, { ResponseUpgrade, Translate.T ($"Aktualizacje") } };
    }

    /// <summary>
    /// Result of an auto-update check. The JsonProperty members come from the server's JSON, and
    /// the JsonIgnore members carry local progress messages, the HTTP status and an overall success
    /// flag.
    /// </summary>
    public class AUResposne {
        [JsonProperty ("Date")]
        public string Date { get; set; } = null;
        [JsonProperty ("Updates")]
        public Dictionary<int, AUUpdates> Updates { get; set; } = null;
        [JsonIgnore]
        public List<string> Messages { get; set; } = new List<string>();
        [JsonIgnore]
        public HttpStatusCode Code { get; set; } = 0;
        [JsonIgnore]
        public bool NotFail { get; set; } = false;
    }
    
    /// <summary>
    /// One update entry from updates.json; Size is a long, so files larger than 2 GB still fit.
    /// </summary>
    public class AUUpdates {
        [JsonProperty ("Model")]
        public string Model { get; set; } = null;
        [JsonProperty ("Version")]
        public string Version { get; set; } = null;
        [JsonProperty ("File")]
        public string File { get; set; } = null;
        [JsonProperty ("Size")]
        public long Size { get; set; } = 0;
        [JsonProperty ("Sign")]
        public string Sign {get;set; } = null;
    }

    /// <summary>
    /// IsRunning and StopRequest form a handshake between Run and Stop. The timers are static, so a
    /// second instance calling Run replaces the first instance's timers.
    /// </summary>
    class App {

        public bool IsRunning = false;
        public bool StopRequest = false;
        public int RunThreadId = 0;
        public static System.Timers.Timer DiagnosticsTimer;
        public static System.Timers.Timer UpgradesTimer;
        
        public void Run () {

            // A second call while running returns at once, so the timers are not created twice.
            if (IsRunning) return;

            // Records the thread that called Run; UpgradesTimerEvent prints it.
            RunThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            IsRunning = true;
            StopRequest = false;

            // The connection is opened before the timers start because RefreshStatus reads through
            // it on timer threads.
            if (WebServerController.ProgramController._DbConnection.State != ConnectionState.Open) WebServerController.ProgramController._DbConnection.Open();

            try {
                // Diagnostics service 
                DiagnosticsTimer = new System.Timers.Timer (Config.ServicesDiagnosticsInterval) { AutoReset = true };
                DiagnosticsTimer.Elapsed += new System.Timers.ElapsedEventHandler(DiagnosticsTimerEvent);
                if (Config.ServicesEnableDiagnostic) DiagnosticsTimer.Start();

                // Upgrades service
                UpgradesTimer = new System.Timers.Timer (Config.ServicesUpgradesInterval) { AutoReset = true };
                UpgradesTimer.Elapsed += new System.Timers.ElapsedEventHandler(UpgradesTimerEvent);
                if (Config.ServicesEnableUpgrades) UpgradesTimer.Start();

                // The loop polls every 2 s, so a cleared IsRunning is noticed within about 2 s.
                // The extra 2 s sleep afterwards lets in-flight timer handlers see IsRunning false
                // before StopRequest is set.
                while (IsRunning) {
                    System.Threading.Thread.Sleep(2000);
                }

                Console.WriteLine("Stop Request Reached from App");
                
                System.Threading.Thread.Sleep(2000);
                StopRequest = true;

            } catch (Exception e) {
                Console.WriteLine(e);
                // On a setup failure both flags are set, so a pending Stop stops spinning.
                IsRunning = false;
                StopRequest = true;
            }

        }

        /// <summary>
        /// Stops both timers, then spins until Run's loop exits and sets StopRequest, which takes
        /// up to about 4 s. The returned IsRunning is the false value set here unless Run starts
        /// again in the meantime.
        /// </summary>
        public bool Stop () {
            if (!IsRunning) return false;
            DiagnosticsTimer.Stop();
            UpgradesTimer.Stop();
            IsRunning = false;
            while (!StopRequest) { }
            return IsRunning;
        }

        /// <summary>
        /// Clears IsRunning without waiting for Run to finish. Unlike Stop, it does not check
        /// whether Run has created the timers.
        /// </summary>
        public void Exit () {
            DiagnosticsTimer.Stop();
            UpgradesTimer.Stop();
            IsRunning = false;
        }

        
        /// <summary>
        /// With FullStatus false, only rows with AutoDiag = 1 are polled. Each device is checked in
        /// turn, and the reader stays open across the awaits.
        /// </summary>
        public static async Task RefreshStatus (bool FullStatus = false){

            string SqlSelect;
            if (FullStatus) SqlSelect = "SELECT * FROM devices";
            else SqlSelect = "SELECT * FROM devices WHERE AutoDiag = 1";
            
            using (var cmd = new SQLiteCommand (SqlSelect, WebServerController.ProgramController._DbConnection)) {
                using (var read = cmd.ExecuteReader()) {
                    while (read.Read()) {
                        
                        var Dev = new AIDevice () {
                            Type = read.GetString (read.GetOrdinal ("DevHttpType")),
                            Ip = read.GetString (read.GetOrdinal("DevIp")),
                            Port = read.GetInt32 (read.GetOrdinal("DevPort")),
                            User = read.GetString (read.GetOrdinal("DevUser")),
                            Pass = read.GetString (read.GetOrdinal("DevPass"))
                        };

                        AIBOXInfo DevInfo= null;
                        string Disarmed = Translate.T ($"Brak");
                        string nDateTime = $"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToLongTimeString()}";
                        string nMessage;

                        // A device that fails the reachability check is never queried, so DevInfo
                        // stays null and the grid row turns red.
                        if (Valid.IsOnline (Dev.Ip, Dev.Port)) {
                            DevInfo = await Aibox.GetInfo (Dev);
                            
                            if (!DevInfo.IsError) {
                                var DevDisarm = await Aibox.GetIsDisarmed(Dev);
                                // Disarmed keeps its default label if the arming query fails,
                                // while the status is still reported as a success.
                                if (!DevDisarm.IsError) Disarmed = (DevDisarm.is_disarmed) ? Translate.T ($"ROZBROJONY") : Translate.T ($"UZBROJONY");
                                nMessage = $"STATUS ({nDateTime}): Uptime = {Aibox.Uptime (DevInfo.uptime)} / Stan Czuwania: {Disarmed}";
                                WebServerController.DiagWindow.AddStatus (AppEvents.Success, Convert.ToInt32 (read.GetValue (read.GetOrdinal ("Id"))), $"OK. Uptime = {Aibox.Uptime (DevInfo.uptime)}");
                                WebServerController.Status.UpdateDeviceFW(Convert.ToInt32 (read.GetValue (read.GetOrdinal ("Id"))), DevInfo.swver);
                                
                            } else {
                                nMessage = $"STATUS ({nDateTime}): Błąd: {DevInfo.Error}";
                                WebServerController.DiagWindow.AddStatus (AppEvents.ResponseError, Convert.ToInt32 (read.GetValue (read.GetOrdinal ("Id"))), $"Błąd: {DevInfo.Error}");
                                LogWriter.Write (nMessage, false);
                            }

                        } else {
                            nMessage = $"STATUS ({nDateTime}): Błąd połączenia sieciowego z urządzeniem";
                            WebServerController.DiagWindow.AddStatus (AppEvents.ConnectionError, Convert.ToInt32 (read.GetValue (read.GetOrdinal ("Id"))), $"Błąd połączenia sieciowego z urządzeniem");
                            LogWriter.Write (nMessage, false);
                        }

                        // The grid is updated only when exactly one Status form is open; with none
                        // or several, only the log and diagnostics window are updated.
                        if (System.Windows.Forms.Application.OpenForms.OfType<WebServerController.Status> ().Count() == 1) {

                            var SForm =  System.Windows.Forms.Application.OpenForms.OfType<WebServerController.Status>().First();
                            
                            // The grid belongs to the UI thread; Invoke also keeps the reader on this row.
                            SForm.Invoke((MethodInvoker)delegate {
                            foreach (DataGridViewRow row in SForm.DataGridViewDevices.Rows) {
                                // Rows are matched by comparing the DevId cell with the current
                                // row's Id column, both converted to Int32.
                                if (Convert.ToInt32(row.Cells["DevId"].Value) == Convert.ToInt32(read.GetValue (read.GetOrdinal ("Id")))) {
                                    
                                    if ((DevInfo != null) && (!DevInfo.IsError)) {
                                        row.DefaultCellStyle.BackColor = System.Drawing.Color.Green;
                                        row.Cells["DeviceStatus"].Value = nMessage;
                                        row.Cells["DevFW"].Value = DevInfo.swver;
                                        row.Cells["DevArmed"].Value = Disarmed;

                                    } else {
                                        row.DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                                        row.Cells["DeviceStatus"].Value = nMessage;
                                    }
                                }
                            }

                            SForm.DataGridViewDevices.ClearSelection();
                            });
                        }
                        // Clears the reference so the next row starts with no device info.
                        DevInfo = null;
                    }
                }
            }
        }

        /// <summary>
        /// Stopping the timer first keeps runs from overlapping when a poll takes longer than the
        /// interval. The timer restarts only while IsRunning is set, so the next run comes one
        /// interval after this one ends. Exceptions are caught here because an async void handler
        /// gives no caller a chance to catch them.
        /// </summary>
        private async void DiagnosticsTimerEvent(System.Object source, System.Timers.ElapsedEventArgs e) {
            DiagnosticsTimer.Stop();
            Console.WriteLine ("Timer 1 Event Fire");
            try { await RefreshStatus(); } catch (Exception ex) { Console.WriteLine(ex); }
            Console.WriteLine ("Timer 1 Event End");
            if (IsRunning) DiagnosticsTimer.Start();
        }

        /// <summary>
        /// Contains no await, so it runs synchronously: ten prints at 2 s intervals hold a pool
        /// thread for about 20 s. RunThreadId is the thread that called Run, not the thread running
        /// this handler.
        /// </summary>
        private async void UpgradesTimerEvent(System.Object source, System.Timers.ElapsedEventArgs e) {
            UpgradesTimer.Stop();
            Console.WriteLine ("Timer 2 Event Fire");
            for (int i = 0; i < 10; i++) {
                Console.WriteLine ("From Thread [" + RunThreadId.ToString() + "] - Timer 2 / " + i.ToString());
                Thread.Sleep(2000);
            }
            if (IsRunning) UpgradesTimer.Start();
        }

        public bool AutoUpdateRefresh () {
            
            return false;
        }

        /// <summary>
        /// Appends /updates.json to AUUri, so a base ending in a slash yields a double slash.
        /// Messages collects human-readable progress lines for the caller.
        /// </summary>
        public static async Task <AUResposne> AutoUpdateCheck (string AUUri) {

            var AU = new Uri($"{AUUri}/updates.json");
            var AutoUpdate = new AUResposne ();
            
            AutoUpdate.Messages.Add($"Łączenie z Auto Update...");

            try {

                using (var client = new HttpClient()) {

                    // When the 10 s timeout is exceeded, GetAsync throws, and the catch below
                    // returns with NotFail false.
                    client.Timeout = TimeSpan.FromSeconds(10); 
                    using (var Resp = await client.GetAsync(AU)) {

                        if (Resp.IsSuccessStatusCode) {
                            // Deserialization replaces the object created above, so the connecting
                            // message added earlier is not in the returned Messages.
                            AutoUpdate = JsonConvert.DeserializeObject<AUResposne> (await Resp.Content.ReadAsStringAsync());
                            AutoUpdate.Messages.Add($"Pobrano konfigurację Auto Update");
                            AutoUpdate.NotFail = true;
                        } else {
                            LogWriter.Write (Translate.T($"Błąd Auto Update: ") + Resp.StatusCode.ToString(), false);
                            AutoUpdate.Messages.Add(Translate.T($"Błąd Auto Update: ") + Resp.StatusCode.ToString());
                            // Code is set only on a non-success response; it stays 0 after success
                            // or an exception.
                            AutoUpdate.Code = Resp.StatusCode;
                            AutoUpdate.NotFail = false;
                        }
                    }
                }
            
                // Check for updates
                if (AutoUpdate.NotFail) {

                    // A newer configuration is detected only when a saved date exists, both dates
                    // parse and the saved one is earlier. If either date fails to parse, the check
                    // counts as not newer.
                    if ((Config.AUDate != null) && (DateTime.TryParse(Config.AUDate, out DateTime SaveDate)) && (DateTime.TryParse(AutoUpdate.Date, out DateTime AUDate)) && (SaveDate < AUDate)) {

                        AutoUpdate.Messages.Add($"Wykryto nowszą wersję konfiguracji Auto Aktualizacji");
                        foreach (KeyValuePair<int, AUUpdates> DevUpdate in AutoUpdate.Updates) {
                               
                        }
                    }

                    // Reached whether or not a newer date was found, so a downloaded configuration
                    // always returns with NotFail true.
                    AutoUpdate.NotFail = true;
                    AutoUpdate.Messages.Add($"Brak nowszej konfiguracji Auto Aktualizacji");
                    return AutoUpdate;
                } else {
                    return AutoUpdate;
                }

                } catch (Exception exe) {
                    LogWriter.Write (Translate.T($"Wyjątek AU: ") + exe.Message, false);
                    AutoUpdate.NotFail = false;
                    Console.WriteLine ("Wyjątek: " + exe.Message + " // TRACE: " + exe.StackTrace);
                    return AutoUpdate;
                }
        }
    }
}
