using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Gardevan.Aibox;
using Xunit;

namespace WebServerController.Tests
{
    /// <summary>
    /// The device settings window (WndDeviceSettings: the Status form opened on one device) against
    /// the device stand-ins: what it shows, its tabs, Save buttons, buttons and menu.
    /// </summary>
    [Collection("App")]
    public class DeviceSettingsTests
    {
        private const int Slow = 30000;
        private readonly AppFixture _app;

        public DeviceSettingsTests(AppFixture app)
        {
            _app = app;
            _app.Reset();
        }

        [Fact]
        public void DoubleClickOpensWindowOnDeviceAndRowsPickDevicesById()
        {
            // Ids and names sort the other way round: row 0 (Alfa) holds the higher Id.
            int zeta = _app.AddDevice("Zeta", _app.Box16);
            _app.AddDevice("Alfa", _app.Box8);
            ProgramController.CheckUserLogin("ADMIN", "admin");
            bool disarmed16 = Aibox.GetIsDisarmed(_app.Box16.Device()).Result.is_disarmed;

            var display = Ui.Invoke(() => { var f = new WndDisplay(); f.Show(); return f; });
            Ui.Invoke(() =>
            {
                var tree = (TreeView)display.Controls.Find("DeviceTreeView", true)[0];
                tree.SelectedNode = tree.Nodes.Find(zeta.ToString(), true)[0];
            });
            Ui.Post(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(display.Controls.Find("DeviceTreeView", true)[0], new object[] { EventArgs.Empty }));
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<WndDeviceSettings>().Any()));
            var w = Ui.Invoke(() => Application.OpenForms.OfType<WndDeviceSettings>().First());
            try
            {
                Assert.True(Ui.WaitFor(() => Text(w, "TextDevFW") != "-" && Get<Button>(w, "ButtonDisarmStatus").Text != "ŁĄCZENIE ..."
                    && Get<PictureBox>(w, "PicturePreview").Image.Width == 320 && Grid(w, "DataGridViewEvents").Rows.Count > 0
                    && Grid(w, "DataGridViewLogs").Rows.Cast<DataGridViewRow>().Any(r => "Uruchomienie Systemu".Equals(r.Cells["LogType"].Value)), Slow));
                Assert.Equal("Zeta", Text(w, "TextDeviceName"));
                Assert.Equal("ZN-AIBOX16 (AIBOX stand-in)", Text(w, "TextDevModel"));
                Assert.Equal("16", Text(w, "TextDevCH"));
                Assert.Equal(_app.Box16.Mac, Text(w, "TextDevMAC"));
                Assert.Contains("sekund", Text(w, "TextDevUptime"));
                Assert.Equal("72310.1.0.0.0", Text(w, "TextDevFW"));
                Assert.Equal(disarmed16 ? "ROZBROJONY" : "UZBROJONY", Ui.Invoke(() => Get<Button>(w, "ButtonDisarmStatus").Text));
                Assert.Equal("72310.1.0.0.0", _app.Scalar($"SELECT DevFW FROM devices WHERE Id = {zeta}"));
                Assert.False(Ui.Invoke(() => Get<SplitContainer>(w, "SplitContainer").Panel2Collapsed));

                Click(w, 0);
                Assert.True(Ui.WaitFor(() => Text(w, "TextDevCH") == "8", Slow));
                Assert.Equal("Alfa", Text(w, "TextDeviceName"));
                Assert.Equal(_app.Box8.Mac, Text(w, "TextDevMAC"));
            }
            finally
            {
                Ui.Invoke(() => w.Close());
                Ui.Invoke(() => display.Close());
                ProgramController.IsLogged = false;
            }
        }

        [Fact]
        public void TabsLoadTheDeviceSettings()
        {
            using (var box = new StandIn())
            {
                _app.AddDevice("Box", box);
                var w = Open(box);
                try
                {
                    Tab(w, 1);
                    Assert.True(Ui.WaitFor(() => Label(w, "lblattach33") == "Brak źródła", Slow));
                    Assert.Equal("1. [Human / Vehicle - Normal]", Label(w, "lblattach0"));
                    Assert.Equal("2. [Brak]", Label(w, "lblattach1"));
                    Assert.Equal("3. [LPR - EU/GB]", Label(w, "lblattach2"));
                    Assert.Equal(" - CAM 01", Label(w, "lblattach20"));
                    Assert.Equal("1920x1080 @ 25FPS", Label(w, "lblattach30"));
                    var sources = Aibox.GetSources(box.Device()).Result.Sources;
                    sources[0].name = "Brama";
                    Assert.False(Aibox.SetSources(box.Device(), sources).Result.IsError);
                    Tab(w, 1);
                    Assert.True(Ui.WaitFor(() => Label(w, "lblattach20") == " - Brama", Slow));

                    Tab(w, 2);
                    Assert.True(Ui.WaitFor(() => Text(w, "InputEth2DNS1") == "10.10.0.1", Slow));
                    Assert.Equal("192.168.1.100", Text(w, "InputEth1IP"));
                    Assert.Equal("8.8.8.8", Text(w, "InputEth1DNS2"));
                    Assert.Equal("10.10.0.57", Text(w, "InputEth2IP"));
                    Assert.False(Checked(w, "CheckEth1DHCP"));
                    Assert.True(Checked(w, "CheckEth2DHCP"));

                    Tab(w, 3);
                    Assert.True(Ui.WaitFor(() => Checked(w, "CheckOSDzone"), Slow));
                    Assert.True(Checked(w, "CheckOSDbbox") && Checked(w, "CheckOSDclassname"));
                    Assert.False(Checked(w, "CheckOSDdebug") || Checked(w, "CheckOSDfiltered") || Checked(w, "CheckOSDtrajectory"));

                    Tab(w, 4);
                    Assert.True(Ui.WaitFor(() => Value(w, "SelectStreamQualitySingle") as int? == 4, Slow));
                    Assert.Equal("720p", Value(w, "ComboSnapshotRes"));
                    Assert.Equal(2, Value(w, "SelectStreamQualityAll"));

                    Tab(w, 5);
                    Assert.True(Ui.WaitFor(() => Get<ComboBox>(w, "ComboHttpActionPost").SelectedIndex == 2, Slow));
                    Assert.Equal("alarm-http", Text(w, "TextHttpActionName"));
                    Assert.Equal("http://192.168.1.50:8080/alarm", Text(w, "TextHttpActionUrl"));
                    Assert.Equal("{\"event\":\"alarm\"}", Text(w, "TextHttpActionMessage"));
                    Assert.Equal(new object[] { "http", "post", "none", "2" }, Ui.Invoke(() => new[] { "ComboHttpActionType", "ComboHttpActionMethod", "ComboHttpActionAuth", "ComboHttpActionPre" }
                        .Select(n => Get<ComboBox>(w, n).SelectedItem).ToArray()));
                    Assert.True(Checked(w, "CheckHttpActionImages"));
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                }
            }
        }

        [Fact]
        public void SaveButtonsStoreOnDeviceAndReloadShowsIt()
        {
            using (var box = new StandIn())
            {
                _app.AddDevice("Box", box);
                ProgramController.CheckUserLogin("ADMIN", "admin");
                var w = Open(box);
                try
                {
                    Tab(w, 3);
                    Assert.True(Ui.WaitFor(() => Checked(w, "CheckOSDbbox"), Slow));
                    Ui.Invoke(() => { Get<CheckBox>(w, "CheckOSDbbox").Checked = false; Get<CheckBox>(w, "CheckOSDdebug").Checked = true; });
                    Ui.Invoke(() => Get<Button>(w, "ButtonOSDSave").PerformClick());
                    Assert.True(WaitDevice(() => Aibox.GetOsd(box.Device()).Result.debug));
                    Assert.False(Aibox.GetOsd(box.Device()).Result.bbox);
                    Ui.Invoke(() => Get<CheckBox>(w, "CheckOSDdebug").Checked = false);
                    Tab(w, 3);
                    Assert.True(Ui.WaitFor(() => Checked(w, "CheckOSDdebug"), Slow));

                    Tab(w, 4);
                    Assert.True(Ui.WaitFor(() => "720p".Equals(Value(w, "ComboSnapshotRes")), Slow));
                    SetValue(w, "1080p", 5, 1);
                    Ui.Invoke(() => Get<Button>(w, "ButtonQualitySave").PerformClick());
                    // The snapshot resolution is written first, then the stream quality.
                    Assert.True(WaitDevice(() => Aibox.GetStreamQuality(box.Device()).Result.multiview == 5));
                    Assert.Equal(1, Aibox.GetStreamQuality(box.Device()).Result.singleview);
                    Assert.Equal("1080p", Aibox.GetSnapshotRes(box.Device()).Result.quality);
                    SetValue(w, "360p", 3, 3);
                    Tab(w, 4);
                    Assert.True(Ui.WaitFor(() => "1080p".Equals(Value(w, "ComboSnapshotRes")) && Value(w, "SelectStreamQualityAll") as int? == 5
                        && Value(w, "SelectStreamQualitySingle") as int? == 1, Slow));

                    Tab(w, 5);
                    Assert.True(Ui.WaitFor(() => Text(w, "TextHttpActionName") == "alarm-http", Slow));
                    Ui.Invoke(() => Get<TextBox>(w, "TextHttpActionName").Text = "Alarm-Nowy");
                    // Like the other Save buttons, this one needs ADMIN.
                    ProgramController.IsLogged = false;
                    Ui.Invoke(() => Get<Button>(w, "ButtonHttpActionSave").PerformClick());
                    Assert.True(Dialogs.WaitForMessage(m => m == "Użytkownik ADMIN niezalogowany"));
                    Assert.Equal("alarm-http", Aibox.GetHTTPTemplate(box.Device(), 0).Result.name);
                    ProgramController.CheckUserLogin("ADMIN", "admin");
                    Ui.Invoke(() => Get<Button>(w, "ButtonHttpActionSave").PerformClick());
                    Assert.True(WaitDevice(() => Aibox.GetHTTPTemplate(box.Device(), 0).Result.name == "Alarm-Nowy"));
                    Assert.Equal("vms-notify", Aibox.GetHTTPTemplate(box.Device(), 1).Result.name);
                    Assert.Equal("http://192.168.1.50:8080/alarm", Aibox.GetHTTPTemplate(box.Device(), 0).Result.url);
                    Ui.Invoke(() => Get<TextBox>(w, "TextHttpActionName").Text = "");
                    Tab(w, 5);
                    Assert.True(Ui.WaitFor(() => Text(w, "TextHttpActionName") == "Alarm-Nowy", Slow));
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                    ProgramController.IsLogged = false;
                }
            }
        }

        [Fact]
        public void ArmButtonTogglesDeviceAndRefusesLocallyControlledOne()
        {
            using (var box = new StandIn())
            using (var local = new StandIn("ZN-AIBOX8", alarmIn: 1))
            {
                _app.AddDevice("A Box", box);
                _app.AddDevice("B Local", local);
                var w = Open(box);
                try
                {
                    Assert.Equal("UZBROJONY", Ui.Invoke(() => Get<Button>(w, "ButtonDisarmStatus").Text));
                    Ui.Invoke(() => Get<Button>(w, "ButtonDisarmStatus").PerformClick());
                    Assert.True(Dialogs.WaitForMessage(m => m == "Użytkownik niezalogowany"));

                    ProgramController.CheckUserLogin("ADMIN", "admin");
                    Ui.Invoke(() => Get<Button>(w, "ButtonDisarmStatus").PerformClick());
                    Assert.True(Ui.WaitFor(() => Get<Button>(w, "ButtonDisarmStatus").Text == "ROZBROJONY" && Cell(w, 0, "DevArmed") == "ROZBROJONY", Slow));
                    Assert.True(Aibox.GetIsDisarmed(box.Device()).Result.is_disarmed);
                    Ui.Invoke(() => Get<Button>(w, "ButtonDisarmStatus").PerformClick());
                    Assert.True(Ui.WaitFor(() => Get<Button>(w, "ButtonDisarmStatus").Text == "UZBROJONY", Slow));
                    Assert.False(Aibox.GetIsDisarmed(box.Device()).Result.is_disarmed);

                    Click(w, 1);
                    Assert.True(Ui.WaitFor(() => Get<Button>(w, "ButtonDisarmStatus").Text == "UZBROJONY", Slow));
                    Ui.Invoke(() => Get<Button>(w, "ButtonDisarmStatus").PerformClick());
                    Assert.True(Dialogs.WaitForMessage(m => m == "B Local" + Environment.NewLine + "Urządzenie jest sterowane lokalnie."));
                    Assert.False(Aibox.GetIsDisarmed(local.Device()).Result.is_disarmed);
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                    ProgramController.IsLogged = false;
                }
            }
        }

        [Fact]
        public void RestartButtonRebootsDeviceAfterConfirmation()
        {
            using (var box = new StandIn())
            {
                _app.AddDevice("Box", box);
                ProgramController.CheckUserLogin("ADMIN", "admin");
                var w = Open(box);
                try
                {
                    Ui.Invoke(() => Get<Button>(w, "ButtonDevRestart").PerformClick());
                    Assert.Contains("Czy na pewno chesz zrestartować urządzenie ?", Dialogs.Messages);
                    Assert.True(Dialogs.WaitForMessage(m => m == "Box" + Environment.NewLine + "Ukończono restartowanie urządzenia", Slow));
                    Assert.Contains(Aibox.GetSystemLogs(box.Device(), 0, long.MaxValue / 2).Result.Logs, l => l.event_key == "system.evt.reboot");
                    Assert.True(Ui.WaitFor(() => Get<SplitContainer>(w, "SplitContainer").Panel2Collapsed && Text(w, "TextDeviceName") == "-"));
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                    ProgramController.IsLogged = false;
                }
            }
        }

        [Fact]
        public void ChangePasswordButtonSetsItOnDeviceAndInDatabase()
        {
            using (var box = new StandIn())
            {
                int id = _app.AddDevice("Box", box);
                int otherId = _app.AddDevice("Other", _app.Box8);
                ProgramController.CheckUserLogin("ADMIN", "admin");
                var w = Open(box);
                try
                {
                    Dialogs.On<ChangePass>(p =>
                    {
                        p.InputPass.Text = "nowe5678";
                        p.Controls.Find("InputRePass", true)[0].Text = "nowe5678";
                        ((Button)p.Controls.Find("ButtonSave", true)[0]).PerformClick();
                    });
                    Ui.Invoke(() => Get<Button>(w, "ButtonDevChangePass").PerformClick());
                    // The user selects the other device before this one answers.
                    Click(w, 1);
                    Assert.True(Dialogs.WaitForMessage(m => m.EndsWith(Environment.NewLine + "Hasło zmienione"), Slow));
                    Assert.Equal("nowe5678", _app.Scalar($"SELECT DevPass FROM devices WHERE Id = {id}"));
                    Assert.Equal("1234", _app.Scalar($"SELECT DevPass FROM devices WHERE Id = {otherId}"));
                    Assert.False(Aibox.GetInfo(box.Device("nowe5678")).Result.IsError);
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                    ProgramController.IsLogged = false;
                }
            }
        }

        [Fact]
        public void ClickingTheShownDeviceAgainKeepsOneJournalPoll()
        {
            using (var box = new StandIn())
            {
                _app.AddDevice("Box", box);
                var w = Open(box);
                try
                {
                    Click(w, 0);
                    Click(w, 0);
                    // The loops of the earlier clicks end on their next check, within 4 s.
                    Thread.Sleep(4500);
                    int before = box.Requests("system-log");
                    Thread.Sleep(8000);
                    // One loop asks every 4 s.
                    Assert.InRange(box.Requests("system-log") - before, 1, 3);
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                }
            }
        }

        [Fact]
        public void UpdateButtonUpgradesDeviceWithChosenFile()
        {
            string file = Firmware("72310.1.2.0.0");
            using (var box = new StandIn())
            {
                _app.AddDevice("Box", box);
                ProgramController.CheckUserLogin("ADMIN", "admin");
                var w = Open(box);
                try
                {
                    Assert.Equal("72310.1.0.0.0", Text(w, "TextDevFW"));
                    Ui.Post(() => Get<Button>(w, "ButtonDevUpdate").PerformClick());
                    ChooseFile(file);
                    Assert.True(Dialogs.WaitForMessage(m => m == "Box" + Environment.NewLine + "Zaktualizowano poprawnie urządzenie", 60000));
                    Assert.Equal("72310.1.2.0.0", Aibox.GetInfo(box.Device()).Result.swver);
                    Assert.True(Ui.WaitFor(() => Get<Button>(w, "ButtonDevUpdate").Enabled));
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                    ProgramController.IsLogged = false;
                    Directory.Delete(Path.GetDirectoryName(file), true);
                }
            }
        }

        [Fact]
        public void MenuArmDisarmRestartActOnTickedRowsOnly()
        {
            using (var box = new StandIn())
            using (var other = new StandIn("ZN-AIBOX8"))
            {
                _app.AddDevice("A Box", box);
                _app.AddDevice("B Other", other);
                ProgramController.CheckUserLogin("ADMIN", "admin");
                var w = Open(box);
                try
                {
                    Menu(w, "MenuDisarm");
                    Assert.True(Dialogs.WaitForMessage(m => m == "Wybierz co najmniej jedno urządzenie z listy."));

                    Ui.Invoke(() => Grid(w, "DataGridViewDevices").Rows[0].Cells["Selected"].Value = true);
                    Menu(w, "MenuDisarm");
                    Assert.True(Ui.WaitFor(() => Cell(w, 0, "DeviceStatus")?.Contains("Urządzenie Rozbrojono prawidłowo") == true && Cell(w, 0, "DevArmed") == "ROZBROJONY", Slow));
                    Assert.True(Aibox.GetIsDisarmed(box.Device()).Result.is_disarmed);
                    Assert.False(Aibox.GetIsDisarmed(other.Device()).Result.is_disarmed);

                    Menu(w, "MenuArm");
                    Assert.True(Ui.WaitFor(() => Cell(w, 0, "DeviceStatus")?.Contains("Urządzenie Uzbrojono prawidłowo") == true, Slow));
                    Assert.False(Aibox.GetIsDisarmed(box.Device()).Result.is_disarmed);

                    Menu(w, "MenuRestart");
                    Assert.True(Ui.WaitFor(() => Cell(w, 0, "DeviceStatus")?.Contains("Urządzenie zrestartowano prawidłowo") == true, Slow));
                    Assert.Contains(Aibox.GetSystemLogs(box.Device(), 0, long.MaxValue / 2).Result.Logs, l => l.event_key == "system.evt.reboot");
                    Assert.DoesNotContain(Aibox.GetSystemLogs(other.Device(), 0, long.MaxValue / 2).Result.Logs, l => l.event_key != "system.evt.boot");
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                    ProgramController.IsLogged = false;
                }
            }
        }

        [Fact]
        public void MenuChangePassChangesTickedDevices()
        {
            using (var box = new StandIn())
            using (var other = new StandIn("ZN-AIBOX8"))
            {
                int id = _app.AddDevice("A Box", box);
                int otherId = _app.AddDevice("B Other", other);
                ProgramController.CheckUserLogin("ADMIN", "admin");
                var w = Open(box);
                try
                {
                    Ui.Invoke(() => Grid(w, "DataGridViewDevices").Rows[0].Cells["Selected"].Value = true);
                    Dialogs.On<ChangePass>(p =>
                    {
                        p.InputPass.Text = "menu5678";
                        p.Controls.Find("InputRePass", true)[0].Text = "menu5678";
                        ((Button)p.Controls.Find("ButtonSave", true)[0]).PerformClick();
                    });
                    Menu(w, "MenuChangePass");
                    Assert.True(Ui.WaitFor(() => Cell(w, 0, "DeviceStatus")?.Contains("Hasło zmienione prawidłowo") == true, Slow));
                    Assert.Equal("menu5678", _app.Scalar($"SELECT DevPass FROM devices WHERE Id = {id}"));
                    Assert.Equal("1234", _app.Scalar($"SELECT DevPass FROM devices WHERE Id = {otherId}"));
                    Assert.False(Aibox.GetInfo(box.Device("menu5678")).Result.IsError);
                    Assert.False(Aibox.GetInfo(other.Device()).Result.IsError);
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                    ProgramController.IsLogged = false;
                }
            }
        }

        [Fact]
        public void MenuUpdateUpgradesTickedDevicesWithTheirModelsFile()
        {
            string fw16 = Firmware("72310.1.2.0.0"), fw8 = Firmware("72210.1.3.0.0"), fw4 = Firmware("72110.1.2.0.0");
            // The files of Ustawienia > Aktualizacje, set after the login (a login reloads the config).
            void Firmwares(string a, string b, string c) => (ProgramController.Config.FWAI16, ProgramController.Config.FWAI8, ProgramController.Config.FWAI4) = (a, b, c);
            using (var box16 = new StandIn())
            using (var box8 = new StandIn("ZN-AIBOX8"))
            {
                int id16 = _app.AddDevice("A Box16", box16);
                _app.AddDevice("B Box8", box8);
                ProgramController.CheckUserLogin("ADMIN", "admin");
                var w = Open(box16);
                try
                {
                    Ui.Invoke(() => Get<CheckBox>(w, "CheckAllDevices").Checked = true);
                    Firmwares(null, null, null);
                    Menu(w, "MenuUpdate");
                    Assert.True(Dialogs.WaitForMessage(m => m == "Uzupełnij ustawienia aplikacji, zakładka aktualizacje."));

                    Firmwares(fw16, fw8, fw4);
                    // One ticked row at a time: Mono hangs when two pool threads show message boxes at once.
                    Ui.Invoke(() => Grid(w, "DataGridViewDevices").Rows[0].Cells["Selected"].Value = false);
                    Menu(w, "MenuUpdate");
                    Assert.True(Dialogs.WaitForMessage(m => m == "B Box8" + Environment.NewLine + "Zaktualizowano poprawnie urządzenie", 60000));
                    Assert.Equal("72210.1.3.0.0", Aibox.GetInfo(box8.Device()).Result.swver);
                    Assert.Equal("72310.1.0.0.0", Aibox.GetInfo(box16.Device()).Result.swver);

                    Ui.Invoke(() => { Grid(w, "DataGridViewDevices").Rows[0].Cells["Selected"].Value = true; Grid(w, "DataGridViewDevices").Rows[1].Cells["Selected"].Value = false; });
                    Menu(w, "MenuUpdate");
                    Assert.True(Dialogs.WaitForMessage(m => m == "A Box16" + Environment.NewLine + "Zaktualizowano poprawnie urządzenie", 60000));
                    Assert.Equal("72310.1.2.0.0", Aibox.GetInfo(box16.Device()).Result.swver);
                    Assert.Equal(3L, _app.Scalar($"SELECT COUNT(*) FROM status WHERE Type = 4 AND DeviceId = {id16}"));
                }
                finally
                {
                    Firmwares(null, null, null);
                    Ui.Invoke(() => w.Close());
                    ProgramController.IsLogged = false;
                    foreach (string f in new[] { fw16, fw8, fw4 }) Directory.Delete(Path.GetDirectoryName(f), true);
                }
            }
        }

        [Fact]
        public void DiagnosticMenuOpensJournalForLoggedUser()
        {
            _app.AddDevice("Box", _app.Box16);
            var w = Open(_app.Box16);
            try
            {
                Menu(w, "MenuInfoDiagnostic");
                Assert.True(Dialogs.WaitForMessage(m => m == "Użytkownik niezalogowany"));

                ProgramController.CheckUserLogin("ADMIN", "admin");
                bool opened = false;
                Dialogs.On<DiagWindow>(d => { opened = true; d.Close(); });
                Menu(w, "MenuInfoDiagnostic");
                Assert.True(opened);
            }
            finally
            {
                Ui.Invoke(() => w.Close());
                ProgramController.IsLogged = false;
            }
        }

        [Fact]
        public void LoginMenuLogsInAndOut()
        {
            _app.AddDevice("Box", _app.Box16);
            var w = Open(_app.Box16);
            try
            {
                Dialogs.On<WidnowLogin>(l =>
                {
                    l.InputUserName.Text = "ADMIN";
                    l.Controls["InputPassword"].Text = "admin";
                    ((Button)l.Controls["ButtonLogin"]).PerformClick();
                });
                Menu(w, "MenuLoginLogout");
                Assert.True(ProgramController.IsLogged);
                Assert.Equal("ADMIN", ProgramController.LoggedUser);
                Assert.Equal(("Wyloguj", "Użytkownik: ADMIN"), Ui.Invoke(() => (Get<ToolStripMenuItem>(w, "MenuLoginLogout").Text, Get<ToolStripTextBox>(w, "MenuUserName").Text)));

                Menu(w, "MenuLoginLogout");
                Assert.False(ProgramController.IsLogged);
                Assert.Equal(("Zaloguj", "Użytkownik: Brak"), Ui.Invoke(() => (Get<ToolStripMenuItem>(w, "MenuLoginLogout").Text, Get<ToolStripTextBox>(w, "MenuUserName").Text)));
            }
            finally
            {
                Ui.Invoke(() => w.Close());
                ProgramController.IsLogged = false;
            }
        }

        [Fact]
        public void ViewMenuOpensLivePreview()
        {
            _app.AddDevice("Box", _app.Box16);
            var w = Open(_app.Box16);
            try
            {
                Menu(w, "viewToolStripMenuItem");
                Assert.Equal(1, Ui.Invoke(() => Application.OpenForms.OfType<WndDisplay>().Count(f => f.Visible)));
                Menu(w, "viewToolStripMenuItem");
                Assert.Equal(1, Ui.Invoke(() => Application.OpenForms.OfType<WndDisplay>().Count()));
            }
            finally
            {
                Ui.Invoke(() => { Application.OpenForms.OfType<WndDisplay>().ToList().ForEach(f => f.Close()); w.Close(); });
            }
        }

        /// <summary>
        /// Opens the window on the stand-in's device row and waits until its info and armed state
        /// came.
        /// </summary>
        private static WndDeviceSettings Open(StandIn box)
        {
            var w = Ui.Invoke(() => { var f = new WndDeviceSettings(box.Device()); f.Show(); return f; });
            Assert.True(Ui.WaitFor(() => !Get<SplitContainer>(w, "SplitContainer").Panel2Collapsed && Text(w, "TextDevFW") != "-"
                && new[] { "UZBROJONY", "ROZBROJONY" }.Contains(Get<Button>(w, "ButtonDisarmStatus").Text), Slow));
            return w;
        }

        private static T Get<T>(Form w, string name)
        {
            return (T)typeof(Status).GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w);
        }

        private static string Text(Form w, string name) => Ui.Invoke(() => Get<Control>(w, name).Text);

        private static bool Checked(Form w, string name) => Ui.Invoke(() => Get<CheckBox>(w, name).Checked);

        private static object Value(Form w, string name) => Ui.Invoke(() => Get<ComboBox>(w, name).SelectedValue);

        private static DataGridView Grid(Form w, string name) => Get<DataGridView>(w, name);

        private static string Cell(Form w, int row, string column) => Ui.Invoke(() => Grid(w, "DataGridViewDevices").Rows[row].Cells[column].Value?.ToString());

        private static string Label(Form w, string name) => Ui.Invoke(() => Get<TabControl>(w, "TabsContent").TabPages[1].Controls[name]?.Text);

        private static void SetValue(Form w, string res, int all, int single)
        {
            Ui.Invoke(() =>
            {
                Get<ComboBox>(w, "ComboSnapshotRes").SelectedValue = res;
                Get<ComboBox>(w, "SelectStreamQualityAll").SelectedValue = all;
                Get<ComboBox>(w, "SelectStreamQualitySingle").SelectedValue = single;
            });
        }

        /// <summary>
        /// Selects tab n through the first tab, so choosing the shown tab again raises Selected too.
        /// </summary>
        private static void Tab(Form w, int n)
        {
            Ui.Invoke(() => { Get<TabControl>(w, "TabsContent").SelectedIndex = 0; Get<TabControl>(w, "TabsContent").SelectedIndex = n; });
        }

        private static void Menu(Form w, string item) => Ui.Invoke(() => Get<ToolStripMenuItem>(w, item).PerformClick());

        /// <summary>
        /// Clicks the name cell of a devices-grid row, as the user selects a device.
        /// </summary>
        private static void Click(Form w, int row)
        {
            Ui.Invoke(() =>
            {
                var grid = Grid(w, "DataGridViewDevices");
                grid.CurrentCell = grid.Rows[row].Cells["DevName"];
                typeof(Status).GetMethod("DataGridViewDevices_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(w, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["DevName"].Index, row) });
            });
        }

        private static bool WaitDevice(Func<bool> condition)
        {
            for (var end = DateTime.Now.AddMilliseconds(Slow); DateTime.Now < end; Thread.Sleep(200))
                if (condition()) return true;
            return false;
        }

        /// <summary>
        /// A firmware file the stand-in accepts: named and beginning with its version.
        /// </summary>
        private static string Firmware(string version)
        {
            string dir = Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, version + ".bin");
            File.WriteAllText(file, version + " firmware image");
            return file;
        }

        /// <summary>
        /// Picks a file in Mono's managed OpenFileDialog: opens the file's folder first (the dialog
        /// refuses any name while its remembered start folder is missing), then the file.
        /// </summary>
        private static void ChooseFile(string file)
        {
            for (var end = DateTime.Now.AddSeconds(20); DateTime.Now < end; Thread.Sleep(500))
            {
                Form dialog = Ui.Invoke(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible));
                if (dialog == null) continue;
                var owner = (FileDialog)dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                var name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
                var open = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
                foreach (string path in new[] { Path.GetDirectoryName(file), file })
                    Ui.Invoke(() => { name.Text = path; open.PerformClick(); });
                if (Ui.WaitFor(() => !dialog.Visible, 1000)) return;
            }
            Assert.Fail("no file dialog to answer");
        }
    }
}
