/*
 * Builds a context menu and responds to clicks on its items, working through a shared
 * ProgramController and its static login state (IsLogged, LoggedUser). Create builds the items and
 * attaches their handlers. MenuOpening then re-syncs the Start/Stop enabled state and the login
 * caption each time the menu opens. It does this through the strip reached via _pc.NI(), looking
 * items up by the Name values set in Create. Start, Stop, device log and settings are refused
 * unless the logged-in user is exactly "ADMIN". Most window items reuse a form that is already
 * open instead of creating a second one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Gardevan.Common;

namespace WebServerController
{
    internal class ContextMenus
    {
        /// <summary>
        /// Shared controller: it supplies IsRunning and carries out Start, Stop and Exit.
        /// </summary>
        private readonly ProgramController _pc;

        /// <summary>
        /// Holds the strip built by the latest Create call; it is null until Create runs.
        /// </summary>
        public ContextMenuStrip menu;

        public ContextMenus(ProgramController pc)
        {
            _pc = pc;
        }

        /// <summary>
        /// Each call builds a new strip and overwrites menu. The Name given to each item is the key
        /// that MenuOpening and the click handlers later use with Items[...]. A renamed item makes
        /// that lookup return null, and setting Enabled or Text on null throws.
        /// </summary>
        public ContextMenuStrip Create()
        {
            menu = new ContextMenuStrip();
            // Hooked before any items are added so that every opening refreshes state that may
            // have changed since the menu was built.
            menu.Opening += MenuOpening;
            ToolStripMenuItem ContextMenuDisplayDevice = new ToolStripMenuItem
            {
                Name = "ContextMenuDisplayDevice",
                Text = Translate.T("Podgląd Urządzeń")

            };
            ContextMenuDisplayDevice.Click += new System.EventHandler(DisplayDevice_Click);
            menu.Items.Add(ContextMenuDisplayDevice);
            ToolStripMenuItem ContextMenuDeviceLog = new ToolStripMenuItem
            {
                Name = "ContextMenuDeviceLog",
                Text = Translate.T("Dziennik Urządzeń")

            };
            ContextMenuDeviceLog.Click += new System.EventHandler(DeviceLog_Click);
            menu.Items.Add(ContextMenuDeviceLog);

            // Each gap gets a freshly created separator; sep_1 is reused only as a variable name.
            ToolStripSeparator sep_1 = new ToolStripSeparator();
            menu.Items.Add(sep_1);


            // The caption is computed from static login state with the same expression MenuOpening
            // uses, so it is correct even before the first opening.
            ToolStripMenuItem ContextMenuLogin = new ToolStripMenuItem
            {
                Name = "ContextMenuLogin",
                Text = ProgramController.IsLogged ? Translate.T("Wyloguj") + ": " + ProgramController.LoggedUser : Translate.T("Zaloguj")
            };
            ContextMenuLogin.Click += new System.EventHandler(Login_Click);
            menu.Items.Add(ContextMenuLogin);
            sep_1 = new ToolStripSeparator();
            menu.Items.Add(sep_1);
            ToolStripMenuItem ContextMenuStart = new ToolStripMenuItem
            {
                Name = "ContextMenuStart",
                Text = Translate.T("Uruchom Usługi")
            };
            ContextMenuStart.Click += new System.EventHandler(Start_Click);
            menu.Items.Add(ContextMenuStart);
            ToolStripMenuItem ContextMenuStop = new ToolStripMenuItem
            {
                Name = "ContextMenuStop",
                Text = Translate.T("Zatrzymaj Usługi")
            };
            ContextMenuStop.Click += new System.EventHandler(Stop_Click);
            menu.Items.Add(ContextMenuStop);
            sep_1 = new ToolStripSeparator();
            menu.Items.Add(sep_1);

            ToolStripMenuItem ContextMenuSettings = new ToolStripMenuItem
            {
                Name = "ContextMenuSettings",
                Text = Translate.T("Ustawienia")
            };
            ContextMenuSettings.Click += new System.EventHandler(Settings_Click);
            menu.Items.Add(ContextMenuSettings);
            ToolStripMenuItem ContextMenuAbout = new ToolStripMenuItem
            {
                Name = "ContextMenuAbout",
                Text = Translate.T("O Programie")
            };
            ContextMenuAbout.Click += new System.EventHandler(About_Click);
            menu.Items.Add(ContextMenuAbout);
            ToolStripMenuItem ContextMenuLogs = new ToolStripMenuItem
            {
                Name = "ContextMenuLogs",
                Text = Translate.T("Wyświetl Logi")
            };
            ContextMenuLogs.Click += new System.EventHandler(Logs_Click);
            menu.Items.Add(ContextMenuLogs);
            sep_1 = new ToolStripSeparator();
            menu.Items.Add(sep_1);
            ToolStripMenuItem ContextMenuExit = new ToolStripMenuItem
            {
                Name = "ContextMenuExit",
                Text = Translate.T("Zatrzymaj i Wyjdź")
            };
            ContextMenuExit.Click += new System.EventHandler(Exit_Click);
            menu.Items.Add(ContextMenuExit);
            return menu;
        }

        /// <summary>
        /// Updates the strip reached through _pc.NI() rather than sender, so it relies on that
        /// strip holding items with these names, as produced by Create. Start is enabled only while
        /// not running and Stop only while running.
        /// </summary>
        private void MenuOpening(object sender, EventArgs e)
        {
            if (sender is ContextMenuStrip)
            {
                _pc.NI().ContextMenuStrip.Items["ContextMenuStart"].Enabled = !_pc.IsRunning;
                _pc.NI().ContextMenuStrip.Items["ContextMenuStop"].Enabled = _pc.IsRunning;
                _pc.NI().ContextMenuStrip.Items["ContextMenuLogin"].Text = ProgramController.IsLogged ? Translate.T("Wyloguj") + ": " + ProgramController.LoggedUser : Translate.T("Zaloguj");
            }
        }

        /// <summary>
        /// The request is logged before the check, so a refused attempt writes two entries: the
        /// request and the refusal. The check needs IsLogged true and a case-sensitive match with
        /// "ADMIN"; for example, a user named "admin" is refused.
        /// </summary>
        private void Start_Click(object sender, System.EventArgs e)
        {
            LogWriter.Write(Translate.T("Żądanie Uruchomienia"), false);
            if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
            {
                LogWriter.Write(Translate.T("Żądanie Uruchomienia - Użytkownik niezalogowany"), false);
                MessageBox.Show(Translate.T("Użytkownik niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            // The item states are flipped once _pc.Start returns, without reading IsRunning again;
            // the next opening re-syncs them from IsRunning.
            _pc.Start();
            _pc.NI().ContextMenuStrip.Items["ContextMenuStart"].Enabled = false;
            _pc.NI().ContextMenuStrip.Items["ContextMenuStop"].Enabled = true;
        }

        /// <summary>
        /// Mirrors Start_Click: two log entries when refused, the same ADMIN check, and item states
        /// flipped after _pc.Stop returns.
        /// </summary>
        private void Stop_Click(object sender, System.EventArgs e)
        {
            LogWriter.Write(Translate.T("Żądanie Zatrzymania"), false);
            if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
            {
                LogWriter.Write(Translate.T("Żądanie Zatrzymania - Użytkownik niezalogowany"), false);
                MessageBox.Show(Translate.T("Użytkownik niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            _pc.Stop();
            _pc.NI().ContextMenuStrip.Items["ContextMenuStart"].Enabled = true;
            _pc.NI().ContextMenuStrip.Items["ContextMenuStop"].Enabled = false;
        }

        /// <summary>
        /// Acts as a toggle. When nobody is logged in, it shows the login dialog modally, and only
        /// an OK result changes state. Cancelling leaves everything as it was.
        /// </summary>
        private void Login_Click(object sender, System.EventArgs e)
        {
            if (!ProgramController.IsLogged)
            {
                using (WidnowLogin window = new WidnowLogin())
                {
                    var result = window.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        ProgramController.IsLogged = true;
                        // The name is trimmed, so " ADMIN " is stored as "ADMIN" and passes the
                        // ADMIN checks.
                        ProgramController.LoggedUser = window.InputUserName.Text.Trim();
                        _pc.NI().ContextMenuStrip.Items["ContextMenuLogin"].Text = Translate.T("Wyloguj") + ": " + ProgramController.LoggedUser;
                    }
                }
                return;
            }
            // Logging out clears only IsLogged; LoggedUser keeps the last name, which the checks
            // ignore because they test IsLogged first.
            ProgramController.IsLogged = false;
            _pc.NI().ContextMenuStrip.Items["ContextMenuLogin"].Text = Translate.T("Zaloguj");
        }

        /// <summary>
        /// Single-instance pattern: when exactly one DiagWindow is open, it is restored from
        /// minimized, raised and focused; otherwise a new modeless one is shown.
        /// </summary>
        private void Events_Click(object sender, System.EventArgs e)
        {
            if (Application.OpenForms.OfType<DiagWindow>().Count() == 1)
            {
                Application.OpenForms.OfType<DiagWindow>().First().WindowState = FormWindowState.Normal;
                Application.OpenForms.OfType<DiagWindow>().First().BringToFront();
                Application.OpenForms.OfType<DiagWindow>().First().Activate();
            }
            else
                new DiagWindow().Show();
        }

        /// <summary>
        /// Static, so it can be called without a ContextMenus instance; it uses the same
        /// reuse-or-create logic as DisplayDevice_Click for WndDisplay.
        /// </summary>
        public static void OpenStatus()
        {
            if (Application.OpenForms.OfType<WndDisplay>().Count() == 1)
            {
                Application.OpenForms.OfType<WndDisplay>().First().WindowState = FormWindowState.Normal;
                Application.OpenForms.OfType<WndDisplay>().First().BringToFront();
                Application.OpenForms.OfType<WndDisplay>().First().Activate();
            }
            else
                new WndDisplay().Show();
        }

        /// <summary>
        /// Same reuse-or-create logic, applied to the Status form.
        /// </summary>
        private void Status_Click(object sender, System.EventArgs e)
        {
            if (Application.OpenForms.OfType<Status>().Count() == 1)
            {
                Application.OpenForms.OfType<Status>().First().WindowState = FormWindowState.Normal;
                Application.OpenForms.OfType<Status>().First().BringToFront();
                Application.OpenForms.OfType<Status>().First().Activate();
            }
            else
                new Status().Show();
        }

        /// <summary>
        /// Needs no login, unlike the device log and settings items.
        /// </summary>
        private void DisplayDevice_Click(object sender, System.EventArgs e)
        {
            if (Application.OpenForms.OfType<WndDisplay>().Count() == 1)
            {
                Application.OpenForms.OfType<WndDisplay>().First().WindowState = FormWindowState.Normal;
                Application.OpenForms.OfType<WndDisplay>().First().BringToFront();
                Application.OpenForms.OfType<WndDisplay>().First().Activate();
            }
            else
                new WndDisplay().Show();
        }

        /// <summary>
        /// Same ADMIN check as Start/Stop, but a refusal here writes no log entry; once allowed, it
        /// reuses or opens a DiagWindow.
        /// </summary>
        private void DeviceLog_Click(object sender, System.EventArgs e)
        {
            if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
            {
                MessageBox.Show(Translate.T("Użytkownik niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (Application.OpenForms.OfType<DiagWindow>().Count() == 1)
            {
                Application.OpenForms.OfType<DiagWindow>().First().WindowState = FormWindowState.Normal;
                Application.OpenForms.OfType<DiagWindow>().First().BringToFront();
                Application.OpenForms.OfType<DiagWindow>().First().Activate();
            }
            else
                new DiagWindow().Show();
        }

        /// <summary>
        /// Needs ADMIN and then reuses or opens a Settings form; refusals are not logged.
        /// </summary>
        private void Settings_Click(object sender, System.EventArgs e)
        {
            if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
            {
                MessageBox.Show(Translate.T("Użytkownik niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (Application.OpenForms.OfType<Settings>().Count() == 1)
            {
                Application.OpenForms.OfType<Settings>().First().WindowState = FormWindowState.Normal;
                Application.OpenForms.OfType<Settings>().First().BringToFront();
                Application.OpenForms.OfType<Settings>().First().Activate();
            }
            else
                new Settings().Show();
        }

        /// <summary>
        /// If an About form is already open, it is brought forward. Otherwise a new one is shown
        /// modally, which blocks the menu's thread until it closes, and the using block disposes it
        /// afterwards.
        /// </summary>
        private void About_Click(object sender, System.EventArgs e)
        {
            if (Application.OpenForms.OfType<About>().Count() == 1)
            {
                Application.OpenForms.OfType<About>().First().WindowState = FormWindowState.Normal;
                Application.OpenForms.OfType<About>().First().BringToFront();
                Application.OpenForms.OfType<About>().First().Activate();
            }
            else
                using (About window = new About())
                {
                    window.ShowDialog();
                }
        }

        /// <summary>
        /// Opens log.txt from the assembly's directory in Notepad without any login check. The path
        /// is passed as the program argument.
        /// </summary>
        private void Logs_Click(object sender, EventArgs e)
        {
            var logPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "log.txt");
            System.Diagnostics.Process.Start("notepad", logPath);
        }

        /// <summary>
        /// Logs the request and leaves shutdown to _pc.Exit.
        /// </summary>
        private void Exit_Click(object sender, System.EventArgs e)
        {
            LogWriter.Write(Translate.T("Żądanie Wyjścia"), false);
            _pc.Exit();
        }
    }
}
