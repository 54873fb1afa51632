/*
 * Runs the tray-resident controller. The constructor ends the process if another copy is running
 * or the user lacks administrator rights, then loads config.json, sets the language and opens the
 * SQLite devices.db, creating it and its tables if needed. Display shows the tray icon and menu,
 * and calls Start when the saved ServicesRunState is true. Start can launch the HTTP event server
 * and runs CalsaLia.App on a background thread; Stop and Exit undo this, and Start and Stop save
 * the run state through SaveConfig. Config, the login state and the database connection are
 * static, so the static config, login and startup helpers share them with the instance.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Gardevan.Common;
using Gardevan.EventServer;
using CalsaLia;
using Microsoft.Win32;
using Newtonsoft.Json;
using WebServerController.Properties;

namespace WebServerController
{
    internal class ProgramController : IDisposable
    {
        #region Constants

        /// <summary>
        /// Used as the first part of the AppKey that LoadConfig generates when config.json is
        /// missing.
        /// </summary>
        private const string HashKey = "CHANGE_ME_HASH_KEY";

        #endregion

        #region Fields

        /// <summary>
        /// Set only by CheckUserLogin, which gives level 3 for ADMIN and 1 for OPERATOR; nothing in
        /// this class resets them.
        /// </summary>
        public static bool IsLogged = false;
        public static string LoggedUser = string.Empty, AppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        public static int LoggedLevel = 0;
        private readonly NotifyIcon _ni;
        /// <summary>
        /// LoadConfig, SaveConfig and CheckUserLogin replace this object, so a reference kept
        /// elsewhere may point at an outdated Config.
        /// </summary>
        public static Config Config = new Config();
        public static string AppName;
        /// <summary>
        /// Opened once in the constructor and kept open for the controller's lifetime; Dispose
        /// releases it.
        /// </summary>
        public static SQLiteConnection _DbConnection;
        private readonly CalsaLia.App App;

        private Thread AppThread;
        private System.Threading.Timer CheckServicesTimer;
        public EventServer HttpEventServer;
        private bool _disposed = false;
        /// <summary>
        /// Exit calls Dispose, and Main's using block calls it again after the message loop ends,
        /// so the second call returns early on _disposed.
        /// </summary>
        public void Dispose() => Dispose(true);
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                // Already disposed: don't execute again.
                return;
            }

            if (disposing)
            {
                // Free managed / Dispose other objects here:
                _ni.Visible = false;
                _ni?.Dispose();
                _DbConnection?.Dispose();
                CheckServicesTimer?.Dispose();
                // Stop sets this field to null after stopping the server, so only a server still
                // held here is disposed.
                HttpEventServer?.Dispose();
            }

            _disposed = true;
        }
        #endregion
        #region Constructors

        public ProgramController()
        {
            // The process count includes this process, so more than one means another copy of the
            // same executable is running, and this one kills itself.
            AppName = Assembly.GetEntryAssembly().GetName().Name;
            //do not let the app start more than one time
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location)).Length > 1)
                Process.GetCurrentProcess().Kill();

            //Now check if the app is being run as an administrator

            if (!IsUserAdministrator())
            {
                // Kill ends the process at once, so the rest of the constructor runs only for an
                // administrator.
                MessageBox.Show(Gardevan.Common.Translate.T("Aplikacja musi zostać uruchomiona przez Administratora !"), $"{AppName} - {Gardevan.Common.Translate.T("Błąd")}",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Process.GetCurrentProcess().Kill();
            }

            // Created here but shown only when Display is called.
            _ni = new NotifyIcon();
            App = new CalsaLia.App();
            
            // The configuration must be loaded before the language is set, because the language
            // comes from it. An empty or "null" config.json loads as the default config (pl-PL).
            Config = LoadConfig();
            Translate.GetLanguagesList("locale");
            // LoadConfig returns a non-null Config on every path, so the language comes from
            // Config.Language.
            Translate.SetLanguage(Config!=null? Config.Language : "pl-PL");

            //Check if database
            if (!File.Exists(_dataSource))
            {
                // Creates an empty database file and opens it briefly; the tables come from Schema
                // below, which runs on every start.
                SQLiteConnection.CreateFile(_dataSource);
                using (SQLiteConnection cnn = new SQLiteConnection())
                {
                    cnn.ConnectionString = "Data Source=" + _dataSource + ";Version=3";
                    cnn.Open();
                }
            }
            _DbConnection = new SQLiteConnection { ConnectionString = "Data Source=" + _dataSource + ";Version=3" };
            _DbConnection.Open();
            // Every statement in Schema uses CREATE TABLE IF NOT EXISTS, so running it on an
            // existing database leaves the tables and data as they are.
            using (var cmd = new SQLiteCommand(Schema, _DbConnection)) cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Created on every start when missing. Created holds Unix seconds and status.Time Unix
        /// milliseconds.
        /// </summary>
        private const string Schema =
            "CREATE TABLE IF NOT EXISTS groups (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT NOT NULL, Address TEXT, Desc TEXT, " +
            "Created INTEGER NOT NULL DEFAULT (strftime('%s','now')));" +
            "CREATE TABLE IF NOT EXISTS devices (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT NOT NULL, ObjectId INTEGER NOT NULL, " +
            "Created INTEGER NOT NULL, Type INTEGER NOT NULL, DevIP TEXT NOT NULL, DevPort INTEGER NOT NULL, DevRtsp INTEGER NOT NULL, " +
            "DevUser TEXT NOT NULL, DevPass TEXT NOT NULL, DevHttpType TEXT NOT NULL, DevMac TEXT NOT NULL, DevFW TEXT, Desc TEXT NOT NULL, " +
            "AutoUpdate INTEGER NOT NULL, AutoDiag INTEGER NOT NULL);" +
            "CREATE TABLE IF NOT EXISTS status (Time INTEGER NOT NULL, Type INTEGER NOT NULL, DeviceId INTEGER NOT NULL, Text TEXT);";

        #endregion

        #region Methods

        /// <summary>
        /// Field initializers run before the constructor body, so this path is set when the
        /// constructor checks and creates devices.db next to the executable.
        /// </summary>
        private readonly string _dataSource = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "devices.db");
        public static Random Rand = new Random();
        /// <summary>
        /// Guards Start and Stop against running twice; Start sets it only after the services are
        /// launched.
        /// </summary>
        public bool IsRunning = false;

        public void Display()
        {
            _ni.Text = AppName;
            _ni.Icon = Resources.AI_white_64x64;

            _ni.Visible = true;
            _ni.MouseClick += NI_MouseClick;
            _ni.MouseDoubleClick += NI_MouseDoubleClick;
            // 500 is the balloon timeout in milliseconds.
            _ni.ShowBalloonTip(500, Gardevan.Common.Translate.T("Kontroler Aplikacji"), Gardevan.Common.Translate.T("Uruchomiony"), ToolTipIcon.Info);
            _ni.ContextMenuStrip = new ContextMenus(this).Create();

            // Resumes the services when the last saved state says they were running, since Start
            // saves true and Stop saves false.
            if (Config.ServicesRunState) {
                this.Start();
            }
        }

        public NotifyIcon NI()
        {
            return _ni;
        }

        public string AppLocation()
        {
            return AppPath;
        }
        /// <summary>
        /// - zapisuje zmiany w konfiguracji do plików config i setting
        /// - jeżeli podano nowe parametry w NewConfig - nadpisuje je na konfiguracje magistrali
        /// </summary>
        /// <param name="NewConfig">nowe dane do konfiguracji</param>
        public static void SaveConfig(Config NewConfig = null)
        {
            //----ustawienia
            Properties.Settings.Default.AppKey = NewConfig != null ? NewConfig.EncKey : Config.EncKey;
            // Save writes the settings, and Reload rereads them so the in-memory values match what
            // was stored.
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
            //----config
            string configFileLocation = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "config.json");
            File.WriteAllText(configFileLocation, JsonConvert.SerializeObject(NewConfig ?? Config));
            // With a new config, reloading makes the static Config a fresh object whose EncKey
            // comes from Settings; with none, the static Config is what was just written.
            if (NewConfig != null) Config = LoadConfig();
        }
        public static Config LoadConfig()
        {
            // This local shadows the static field; LoadConfig does not set the static Config, its
            // callers do.
            Config Config = new Config();
            string configFileLocation = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "config.json");
            if (File.Exists(configFileLocation))
            {
                // An empty file or "null" deserializes to null and loads as the default config.
                Config = JsonConvert.DeserializeObject<Config>(File.ReadAllText(configFileLocation)) ?? new Config();
                // EncKey is always taken from Settings.AppKey, so the stored setting wins over any
                // value in the JSON.
                Config.EncKey = Properties.Settings.Default.AppKey;
            }
            else
            {
                int tmprnd;
                // Bytes 0 to 3 give AppRnd and bytes 4 to 19 give the hex tail of AppKey.
                byte[] buffer = new byte[20];
                using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
                {
                    rng.GetBytes(buffer);
                    // The modulo keeps the value in 0..999. For example, 4294967295 % 1000 = 295
                    // gives an AppKey of HashKey followed by "-295-" and 32 random hex digits.
                    tmprnd = (int)(BitConverter.ToUInt32(buffer, 0) % 1000);
                }
                Properties.Settings.Default.AppRnd = tmprnd;
                // BitConverter.ToString separates bytes with dashes, so Replace strips them to
                // leave plain hex digits.
                Properties.Settings.Default.AppKey = string.Format("{0}-{1}-{2}", HashKey, tmprnd, BitConverter.ToString(buffer, 4).Replace("-", ""));
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
                Config.EncKey = Properties.Settings.Default.AppKey;
                // Writing the default config means the next start takes the File.Exists branch and
                // reuses the saved AppKey.
                File.WriteAllText(configFileLocation,JsonConvert.SerializeObject(Config));
            }
            return Config;
        }
        public void Start()
        {
            if (!IsRunning)
            {
         
                Console.WriteLine("Uruchamianie Usług.... ");
                // Any earlier timer is disposed before a new one replaces it.
                CheckServicesTimer?.Dispose();
                CheckServicesTimer = new System.Threading.Timer((thread) =>
                {
                    if (Config.ShowEventServer && Config.EnableEventServer && Config.RunEventServer)
                    {

                    }
                });
                // Due time 1 ms and period -1 fire the callback once, with no repeat.
                CheckServicesTimer.Change(1, -1);
                Thread.Sleep(10);

                // The event server starts only when all three flags are true.
                if (Config.ShowEventServer && Config.EnableEventServer && Config.RunEventServer)
                {
                    Console.WriteLine("Uruchamianie Serwera Zdarzeń.... ");
                    try
                    {
                        HttpEventServer = new EventServer(Config.EventServerPort);
                        HttpEventServer.Start();
                    }
                    catch(Exception e)
                    {
                        // A failure to create or start the server is only printed, so Start goes
                        // on, the app thread still starts and IsRunning becomes true.
                        Console.WriteLine($"========= Event Server Error ==========");
                        Console.WriteLine("{0}{1}{1} Stack Trace: {1} {2}", e.Message, Environment.NewLine, e.StackTrace);
                    }


                }

                // As a background thread, App.Run does not keep the process alive once the message
                // loop has ended.
                AppThread = new Thread(this.App.Run);
                AppThread.Name = "AIBOX Manager";
                AppThread.IsBackground = true;
                AppThread.Start();
                Console.WriteLine("Start Thread: " + AppThread.ManagedThreadId.ToString());

                IsRunning = true;
                Config.ServicesRunState = true;
                // Saves the current Config and Settings.AppKey without reloading, so the next
                // launch auto-starts through Display.
                SaveConfig();

            }
        }
        public void Stop()
        {
            if (IsRunning)
            {
                
                // The reference is cleared so the next Start builds a new EventServer.
                if (HttpEventServer != null && HttpEventServer.IsRunning)
                {
                    HttpEventServer.Stop();
                    HttpEventServer = null;
                }
                this.App.Stop();
                IsRunning = false;
                Config.ServicesRunState = false;
                // Saving false stops Display from starting the services on the next launch.
                SaveConfig();
            }
        }
        public void Exit()
        {
            // Exit does not call Stop or save ServicesRunState, so a saved true stays and the next
            // launch starts the services again.
            if (IsRunning)
            {
                this.App.Exit();
                if (AppThread != null && AppThread.IsAlive) AppThread.Abort();
                
            }
            _ni.ShowBalloonTip(500, Gardevan.Common.Translate.T("Kontroler Aplikacji"), Gardevan.Common.Translate.T("Zatrzymany"), ToolTipIcon.Info);
            // Blocks the UI thread for two seconds before Dispose hides the tray icon.
            Thread.Sleep(2000);
            Dispose();
            // This ends Application.Run in Main, whose using block then disposes this controller a
            // second time.
            Application.Exit();
        }

        private void NI_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A left double click opens the status view through ContextMenus.OpenStatus.
            if (e.Button == MouseButtons.Left)
            {
                ContextMenus.OpenStatus();
            }
        }

        private void NI_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
            }
        }

        /// <summary>
        /// Metoda autoryzuje użytkownika na podstawie pliku z hasłami config
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static bool CheckUserLogin(string Login, string Password)
        {
            string configFileLocation = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "config.json");
            if (File.Exists(configFileLocation))
            {
                // Unlike LoadConfig, this reloads the file without copying EncKey from Settings. An
                // empty file or "null" keeps the config already loaded.
                Config = JsonConvert.DeserializeObject<Config>(File.ReadAllText(configFileLocation)) ?? Config;
            }
            // Only the names ADMIN and OPERATOR are accepted, matched case-sensitively; the stored
            // value is decrypted and compared exactly with Password, and an empty or whitespace
            // stored value always fails.
            if (Login == "ADMIN" && !string.IsNullOrWhiteSpace(Config.ADMIN) && Crypto.DecryptStringAES(Config.ADMIN, "CHANGE_ME_CRYPTO_KEY") == Password)
            {
                IsLogged = true;
                LoggedUser = Login;
                // ADMIN gets level 3 and OPERATOR gets level 1.
                LoggedLevel = 3;
                return true;
            }
            if (Login == "OPERATOR" && !string.IsNullOrWhiteSpace(Config.OPERATOR) && Crypto.DecryptStringAES(Config.OPERATOR, "CHANGE_ME_CRYPTO_KEY") == Password)
            {
                IsLogged = true;
                LoggedUser = Login;
                LoggedLevel = 1;
                return true;
            }
            // A failed attempt leaves any earlier login state unchanged.
            return false;
        }

        public static void AddApplicationToAllUserStartup()
        {
            // Writes under HKEY_CURRENT_USER, so only the current user's logon is affected; the
            // path is quoted so it still works if it contains spaces.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true))
            {
                key.SetValue(Assembly.GetEntryAssembly().GetName().Name, "\"" + Assembly.GetExecutingAssembly().Location + "\"");
            }
        }

        public static void RemoveApplicationFromAllUserStartup()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true))
            {
                // Passing false makes DeleteValue skip a missing value instead of throwing.
                key.DeleteValue(Assembly.GetEntryAssembly().GetName().Name, false);
            }
        }

        public static bool CheckApplicationStartup()
        {
            bool result;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true))
                {
                    // True when a value with the entry assembly's name exists, whatever path it
                    // holds.
                    result = key.GetValue(Assembly.GetEntryAssembly().GetName().Name) != null;
                }
            }
            catch (System.Security.SecurityException e)
            {
                // A SecurityException counts as not registered.
                Console.WriteLine("Unauthorized Access Exception: CheckApplicationStartup() /" + e.Message);
                result = false;
            }
            return result;
        }

        public static bool IsUserAdministrator()
        {
            bool result;
            try
            {
                //get the currently logged in user
                WindowsIdentity user = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(user);

                // With UAC on, this is true only when the process runs elevated.
                result = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException)
            {
                Console.WriteLine("Unauthorized Access Exception");
                result = false;
            }
            catch (Exception)
            {
                Console.WriteLine("Access Exception");
                // Any failure counts as not being an administrator, which makes the constructor
                // end the process.
                result = false;
            }
            return result;
        }
        #endregion
    }
}
