/*
 * Drives the tray application's Ustawienia window through its controls, as a user would, and
 * checks the results in config.json, the SQLite database, the grids and the recorded message
 * boxes. Each test opens the window as ADMIN from the tray with OpenSettings. It then sets
 * controls and clicks buttons on the UI thread through Ui.Invoke. A modal window is answered by a
 * handler registered with Dialogs.On before the click that opens it. The constructor and Dispose
 * both put back a config that holds only the key captured by _key, so no test sees settings
 * another test saved. The "App" collection keeps these tests sequential with the other classes
 * that share the one running application.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Gardevan.Common;
using Microsoft.Win32;
using Xunit;

namespace WebServerController.Tests
{
    /// <summary>
    /// The tray's Ustawienia window (ADMIN), tab by tab, as a user works through it.
    /// </summary>
    [Collection("App")]
    public class SettingsTests : IDisposable
    {
        private readonly AppFixture _app;
        /// <summary>
        /// A field initializer, so this runs before the constructor body and reads the key as it
        /// stands before Reset; every config written by this class carries it forward.
        /// </summary>
        private readonly string _key = ProgramController.LoadConfig().EncKey;

        /// <summary>
        /// Each test starts, and leaves, with a fresh install's config.json.
        /// </summary>
        public SettingsTests(AppFixture app)
        {
            _app = app;
            // Reset runs first; the save that follows then replaces any settings a previous test
            // left, keeping only the key.
            _app.Reset();
            ProgramController.SaveConfig(new Config { EncKey = _key });
        }

        public void Dispose()
        {
            // Snapshotted with ToArray before closing, because closing a form changes
            // Application.OpenForms and would break the enumeration.
            Ui.Invoke(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is Settings || f is WndDisplay || f is DiagWindow).ToArray()) f.Close();
            });
            ProgramController.SaveConfig(new Config { EncKey = _key });
            // The language test switches to en-US, while the other tests assert Polish texts.
            Translate.SetLanguage("pl-PL");
            // The next test starts logged out, so OpenSettings and the tray login both begin from
            // the same state.
            ProgramController.IsLogged = false;
        }

        /// <summary>
        /// Looks up a tray context menu item by its Name key on the menu of the controller's NI().
        /// </summary>
        internal static ToolStripItem Tray(AppFixture app, string name) => app.Controller.NI().ContextMenuStrip.Items[name];

        /// <summary>
        /// The search covers all descendants; Single throws when the name is missing or repeated,
        /// and the cast throws on a different control type, so a renamed control fails the test at
        /// once.
        /// </summary>
        internal static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// Tests register a Dialogs.On handler before any click that opens a window.
        /// </summary>
        internal static void Click(Control parent, string button) => Ui.Invoke(() => Find<Button>(parent, button).PerformClick());

        /// <summary>
        /// Opens Ustawienia from the tray as ADMIN and shows the tab.
        /// </summary>
        private Settings OpenSettings(string tab)
        {
            // A fresh config accepts ADMIN with password "admin". Ustawienia refuses anyone who is
            // not ADMIN, as LoginTabSetsPasswordsThatLogInFromTheTray shows.
            Assert.True(ProgramController.CheckUserLogin("ADMIN", "admin"));
            return Ui.Invoke(() =>
            {
                // The window is taken from the open forms; Single expects exactly one, which holds
                // because Dispose closes the previous test's window.
                Tray(_app, "ContextMenuSettings").PerformClick();
                var s = Application.OpenForms.OfType<Settings>().Single();
                s.TabsSetting.SelectedTab = s.TabsSetting.TabPages[tab];
                return s;
            });
        }

        /// <summary>
        /// Returns a snapshot in row order, with null for empty cells, so call it again after every
        /// change to the grid.
        /// </summary>
        private static string[] Column(Control form, string grid, string column) =>
            Ui.Invoke(() => Find<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value?.ToString()).ToArray());

        /// <summary>
        /// Ticks the check box of the grid row whose nameColumn shows name.
        /// </summary>
        private static void Tick(Control form, string grid, string nameColumn, string name) => Ui.Invoke(() =>
            Find<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[nameColumn].Value == name).Cells[0].Value = true);

        private static void FillDevice(DeviceAdd w, string name, int port, string user = "ADMIN", string pass = "1234")
        {
            Find<TextBox>(w, "InputDevName").Text = name;
            Find<TextBox>(w, "InputDevIP").Text = "localhost";
            Find<NumericUpDown>(w, "InputDevHTTPS").Value = port;
            Find<TextBox>(w, "InputDevUser").Text = user;
            Find<TextBox>(w, "InputDevPass").Text = pass;
        }

        /// <summary>
        /// Reads config.json back, so the assertions check what was persisted, not what the form
        /// holds.
        /// </summary>
        private static Config Saved() => ProgramController.LoadConfig();

        // ---- Urządzenia ----

        [Fact]
        public void DevicesTabAddsDeviceAutomaticallyWithItsModelMacAndFirmware()
        {
            var s = OpenSettings("TabDevices");
            // In automatic mode the dialog reads the model, MAC and firmware from the device at
            // Box8's port.
            Dialogs.On<DeviceAdd>(w =>
            {
                FillDevice(w, "Kamera Auto", _app.Box8.Port);
                Find<Button>(w, "ButtonAdd").PerformClick();
            });
            Click(s, "ButtonAddDevice");

            // Scalar returns SQLite integers as long, hence 1L. Across these tests Type is 1 for
            // this Box8 device, 2 for ZN-AIBOX4 and 0 after a change to ZN-AIBOX16.
            Assert.Equal(1L, _app.Scalar($"SELECT Type FROM devices WHERE Name = 'Kamera Auto'"));
            Assert.Equal(_app.Box8.Mac, _app.Scalar("SELECT DevMac FROM devices WHERE Name = 'Kamera Auto'"));
            Assert.Equal("72210.1.0.0.0", _app.Scalar("SELECT DevFW FROM devices WHERE Name = 'Kamera Auto'"));
            Assert.Equal(new[] { "ZN-AIBOX-8" }, Column(s, "DataGridDevices", "DevModel"));
        }

        [Fact]
        public void DevicesTabAddsDeviceManuallyAndEditsIt()
        {
            var s = OpenSettings("TabDevices");
            Dialogs.On<DeviceAdd>(w =>
            {
                // Manual mode stores the typed model and MAC instead of reading them from a
                // device.
                Find<RadioButton>(w, "RadioDevManual").Checked = true;
                FillDevice(w, "Kamera Ręczna", 8443);
                Find<ComboBox>(w, "InputDevType").SelectedItem = "ZN-AIBOX4";
                Find<TextBox>(w, "InputDevMac").Text = "AA:BB:CC:DD:EE:01";
                Find<Button>(w, "ButtonAdd").PerformClick();
            });
            Click(s, "ButtonAddDevice");
            Assert.Equal(2L, _app.Scalar("SELECT Type FROM devices WHERE Name = 'Kamera Ręczna' AND DevMac = 'AA:BB:CC:DD:EE:01'"));

            string loaded = null;
            // Edit acts on the row whose check box in column 0 is ticked.
            Tick(s, "DataGridDevices", "DevName", "Kamera Ręczna");
            Dialogs.On<DeviceAdd>(w =>
            {
                loaded = Find<TextBox>(w, "InputDevMac").Text;
                Find<TextBox>(w, "InputDevName").Text = "Kamera Wejście";
                Find<ComboBox>(w, "InputDevType").SelectedItem = "ZN-AIBOX16";
                Find<Button>(w, "ButtonAdd").PerformClick();
            });
            Click(s, "ButtonEditDevice");
            // The edit dialog was filled from the stored row before the handler changed it.
            Assert.Equal("AA:BB:CC:DD:EE:01", loaded);
            Assert.Equal(0L, _app.Scalar("SELECT Type FROM devices WHERE Name = 'Kamera Wejście'"));
            // The edit renames the existing row; no second row appears.
            Assert.Equal(new[] { "Kamera Wejście" }, Column(s, "DataGridDevices", "DevName"));
        }

        [Fact]
        public void DevicesTabSearchesDeletesAndEmptiesTheDatabase()
        {
            // Inserted straight through the fixture, so all three share Box16's MAC. The dialog
            // would refuse that, as the last attempt in
            // DeviceAddRefusesBadInputDuplicatesAndUnreachableDevice shows.
            foreach (string name in new[] { "Brama Północ", "Brama Południe", "Parking" }) _app.AddDevice(name, _app.Box16);
            var s = OpenSettings("TabDevices");

            // No button is pressed: the grid filters as the search text changes. The expected
            // order is not the insertion order.
            Ui.Invoke(() => Find<TextBox>(s, "InputDeviceSearch").Text = "Brama");
            Assert.Equal(new[] { "Brama Południe", "Brama Północ" }, Column(s, "DataGridDevices", "DevName"));
            Ui.Invoke(() => Find<TextBox>(s, "InputDeviceSearch").Text = "");
            Assert.Equal(3, Column(s, "DataGridDevices", "DevName").Length);

            Tick(s, "DataGridDevices", "DevName", "Parking");
            // Deletion asks for confirmation first; the prompt text is recorded and must match
            // exactly.
            Click(s, "ButtonDeleteDevice");
            Assert.Contains("Czy na pewno chesz usunąć: Parking ?", Dialogs.Messages);
            Assert.Equal(new[] { "Brama Południe", "Brama Północ" }, Column(s, "DataGridDevices", "DevName"));

            // Removes every device row, not only the ticked ones.
            Click(s, "ButtonEmptyDb");
            Assert.Contains("Baza wyczyszczona.", Dialogs.Messages);
            Assert.Equal(0L, _app.Scalar("SELECT COUNT(*) FROM devices"));
            Assert.Empty(Column(s, "DataGridDevices", "DevName"));
        }

        [Fact]
        public void DeviceAddRefusesBadInputDuplicatesAndUnreachableDevice()
        {
            _app.AddDevice("Istniejąca", _app.Box16);
            var s = OpenSettings("TabDevices");
            // All six attempts run in one dialog, because each refusal leaves it open; Cancel
            // closes it at the end. The attempts are: a blank name, user "ADM" (3 < 5), password
            // "123" (3 < 4), a port nobody listens on, an existing name, and Box16's MAC, which is
            // already stored.
            Dialogs.On<DeviceAdd>(w =>
            {
                var add = Find<Button>(w, "ButtonAdd");
                FillDevice(w, " ", _app.Box8.Port); add.PerformClick();
                FillDevice(w, "Nowa", _app.Box8.Port, user: "ADM"); add.PerformClick();
                FillDevice(w, "Nowa", _app.Box8.Port, pass: "123"); add.PerformClick();
                FillDevice(w, "Nowa", StandIn.FreePort()); add.PerformClick();
                FillDevice(w, "Istniejąca", _app.Box8.Port); add.PerformClick();
                FillDevice(w, "Nowa", _app.Box16.Port); add.PerformClick();
                Find<Button>(w, "ButtonCancel").PerformClick();
            });
            Click(s, "ButtonAddDevice");

            var m = Dialogs.Messages.ToArray();
            // Exactly six messages means one per attempt and nothing extra; the count of 1 shows
            // none of them was saved.
            Assert.Equal(6, m.Length);
            Assert.Equal("Podaj unikalną nazwę urządzenia.", m[0]);
            Assert.Equal("Podaj poprawnego użytkownika urządzenia. Min. 5 znaków.", m[1]);
            Assert.Equal("Podaj poprawnego użytkownika urządzenia. Min. 4 znaki.", m[2]);
            Assert.StartsWith("Błąd pobierania informacji z urządzenia: ", m[3]);
            Assert.Equal("Urządzenie o podanej nazwie już istnieje.", m[4]);
            Assert.Equal("Urządzenie o podanym adresie MAC już istnieje.", m[5]);
            Assert.Equal(1L, _app.Scalar("SELECT COUNT(*) FROM devices"));
        }

        // ---- Obiekty ----

        [Fact]
        public void GroupsTabAddsEditsSearchesAndDeletesGroups()
        {
            var s = OpenSettings("TabGroups");
            foreach (string name in new[] { "Biuro", "Magazyn" })
            {
                // Each click opens a new GroupAdd, so a handler is registered for each one.
                Dialogs.On<GroupAdd>(w =>
                {
                    Find<TextBox>(w, "InputGroupName").Text = name;
                    Find<RichTextBox>(w, "InputGroupAddress").Text = "ul. Polna 1";
                    Find<Button>(w, "ButtonAdd").PerformClick();
                });
                Click(s, "ButtonAddGroup");
            }
            Assert.Equal(new[] { "Biuro", "Magazyn" }, Column(s, "DataGridGroups", "GroupName"));

            string loaded = null;
            Tick(s, "DataGridGroups", "GroupName", "Biuro");
            Dialogs.On<GroupAdd>(w =>
            {
                loaded = Find<RichTextBox>(w, "InputGroupAddress").Text;
                Find<TextBox>(w, "InputGroupName").Text = "Biuro Główne";
                Find<Button>(w, "ButtonAdd").PerformClick();
            });
            Click(s, "ButtonEditGroup");
            Assert.Equal("ul. Polna 1", loaded);
            Assert.Equal(new[] { "Biuro Główne", "Magazyn" }, Column(s, "DataGridGroups", "GroupName"));

            Ui.Invoke(() => Find<TextBox>(s, "InputGroupSearch").Text = "Maga");
            Assert.Equal(new[] { "Magazyn" }, Column(s, "DataGridGroups", "GroupName"));
            Ui.Invoke(() => Find<TextBox>(s, "InputGroupSearch").Text = "");

            // The third argument links the device to Magazyn by its group id, so the delete below
            // removes a group that is still in use.
            _app.AddDevice("Kamera Magazyn", _app.Box16, Convert.ToInt32(_app.Scalar("SELECT Id FROM groups WHERE Name = 'Magazyn'")));
            Tick(s, "DataGridGroups", "GroupName", "Magazyn");
            // The delete still succeeds while a device points at the group.
            Click(s, "ButtonDeleteGroup");
            Assert.Equal(new[] { "Biuro Główne" }, Column(s, "DataGridGroups", "GroupName"));
            Assert.Equal(1L, _app.Scalar("SELECT COUNT(*) FROM groups"));
            // The devices tab no longer names the deleted group.
            Assert.Equal(new[] { "Brak" }, Column(s, "DataGridDevices", "DevGroup"));
        }

        [Fact]
        public void DeviceGroupShowsInDevicesGridAndPreviewTree()
        {
            // Both statements run in one command, so last_insert_rowid returns the id of this
            // insert.
            int hall = Convert.ToInt32(_app.Scalar("INSERT INTO groups (Name) VALUES ('Hala'); SELECT last_insert_rowid();"));
            var s = OpenSettings("TabDevices");
            Dialogs.On<DeviceAdd>(w =>
            {
                FillDevice(w, "Kamera Hala", _app.Box16.Port);
                var group = Find<ComboBox>(w, "InputDevGroup");
                // Selected by the displayed name, since the combo's index order is not known here.
                group.SelectedIndex = group.FindStringExact("Hala");
                Find<Button>(w, "ButtonAdd").PerformClick();
            });
            Click(s, "ButtonAddDevice");
            // The device's ObjectId column holds the group id.
            Assert.Equal((long)hall, _app.Scalar("SELECT ObjectId FROM devices"));
            Assert.Equal(new[] { "Hala" }, Column(s, "DataGridDevices", "DevGroup"));

            Ui.Invoke(() => Tray(_app, "ContextMenuDisplayDevice").PerformClick());
            var tree = Ui.Invoke(() => Find<TreeView>(Application.OpenForms.OfType<WndDisplay>().Single(), "DeviceTreeView"));
            // The groups hang under the tree's first root node; Single asserts that only this
            // group appears.
            var group = Ui.Invoke(() => tree.Nodes[0].Nodes.Cast<TreeNode>().Single());
            Assert.Equal(" --- Obiekt: Hala --- ", Ui.Invoke(() => group.Text));
            // Device nodes read "model: name".
            Assert.Equal(new[] { "ZN-AIBOX-16: Kamera Hala" }, Ui.Invoke(() => group.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));

            // The group renamed on the Obiekty tab: the devices grid and the device's dialog follow.
            Ui.Invoke(() => s.TabsSetting.SelectedTab = s.TabsSetting.TabPages["TabGroups"]);
            Tick(s, "DataGridGroups", "GroupName", "Hala");
            Dialogs.On<GroupAdd>(w => { Find<TextBox>(w, "InputGroupName").Text = "Hala A"; Find<Button>(w, "ButtonAdd").PerformClick(); });
            Click(s, "ButtonEditGroup");
            Ui.Invoke(() => s.TabsSetting.SelectedTab = s.TabsSetting.TabPages["TabDevices"]);
            Assert.Equal(new[] { "Hala A" }, Column(s, "DataGridDevices", "DevGroup"));
            Tick(s, "DataGridDevices", "DevName", "Kamera Hala");
            string shown = null;
            Dialogs.On<DeviceAdd>(w => { shown = Find<ComboBox>(w, "InputDevGroup").Text; Find<Button>(w, "ButtonCancel").PerformClick(); });
            Click(s, "ButtonEditDevice");
            Assert.Equal("Hala A", shown);
        }

        // ---- Logowanie ----

        [Fact]
        public void LoginTabPasswordsAreRefusedUnlessFilledLongAndEqual()
        {
            // For each user, three attempts: the second box empty, "abc" (3 characters, below 4),
            // and two boxes that differ. Clearing per user lets both users be compared with the
            // same three messages.
            var s = OpenSettings("TabAuth");
            foreach (string who in new[] { "ADMIN", "OPERATOR" })
            {
                Dialogs.Clear();
                foreach (var (p1, p2) in new[] { ("abcd", ""), ("abc", "abc"), ("abcd", "abce") })
                {
                    // Control names are built from the user name, e.g. InputADMINPass and
                    // InputADMINRePass.
                    Ui.Invoke(() => { Find<TextBox>(s, $"Input{who}Pass").Text = p1; Find<TextBox>(s, $"Input{who}RePass").Text = p2; });
                    Click(s, who == "ADMIN" ? "ButtonADMINSave" : "ButtonOPERATORSave");
                }
                Assert.Equal(new[] { "Wypełnij oba pola nowym hasłem", "Hasło musi zawierać conajmniej 4 znaki", "Hasła nie pasują do siebie" }, Dialogs.Messages);
            }
            // All the refusals left ADMIN's default password in place and set nothing for
            // OPERATOR.
            Assert.True(ProgramController.CheckUserLogin("ADMIN", "admin"));
            Assert.False(ProgramController.CheckUserLogin("OPERATOR", "abcd"));
        }

        [Fact]
        public void LoginTabSetsPasswordsThatLogInFromTheTray()
        {
            var s = OpenSettings("TabAuth");
            Ui.Invoke(() =>
            {
                // The chained assignment fills both boxes with the same value.
                Find<TextBox>(s, "InputADMINPass").Text = Find<TextBox>(s, "InputADMINRePass").Text = "nowe-admin";
                Find<TextBox>(s, "InputOPERATORPass").Text = Find<TextBox>(s, "InputOPERATORRePass").Text = "oper";
            });
            Click(s, "ButtonADMINSave");
            Click(s, "ButtonOPERATORSave");
            Assert.Equal(new[] { "Zapisano", "Zapisano" }, Dialogs.Messages);

            Assert.False(ProgramController.CheckUserLogin("ADMIN", "admin"));
            Assert.True(ProgramController.CheckUserLogin("ADMIN", "nowe-admin"));

            // While logged in, the tray login item logs out; clearing the flag makes the click
            // below open the login window.
            ProgramController.IsLogged = false;
            Dialogs.On<WidnowLogin>(w =>
            {
                w.InputUserName.Text = "OPERATOR";
                w.Controls["InputPassword"].Text = "oper";
                ((Button)w.Controls["ButtonLogin"]).PerformClick();
            });
            Ui.Invoke(() => Tray(_app, "ContextMenuLogin").PerformClick());
            Assert.Equal("Wyloguj: OPERATOR", Ui.Invoke(() => Tray(_app, "ContextMenuLogin").Text));
            // OPERATOR logs in at level 1.
            Assert.Equal(1, ProgramController.LoggedLevel);
            // Ustawienia stay ADMIN's.
            Ui.Invoke(() => Tray(_app, "ContextMenuSettings").PerformClick());
            // The operator is refused with the not-logged-in message.
            Assert.Contains("Użytkownik niezalogowany", Dialogs.Messages);
            // While logged in, a second click on the item logs out.
            Ui.Invoke(() => Tray(_app, "ContextMenuLogin").PerformClick());
            Assert.Equal("Zaloguj", Ui.Invoke(() => Tray(_app, "ContextMenuLogin").Text));
        }

        // ---- Aktualizacje ----

        /// <summary>
        /// Answers the OpenFileDialog that button opens (Mono's own window) as a user does: types
        /// the path and presses Open. The dialog starts in the file's folder (Mono's last folder):
        /// in a folder with images Mono's thumbnail thread can deadlock the closing dialog.
        /// </summary>
        private static void ChooseFile(Control form, string button, string path)
        {
            // Both fields read below are private members of Mono's FileDialog, reached by
            // reflection.
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            // Sets Mono's stored last folder so the dialog opens in the file's own folder.
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue")
                .Invoke(null, new object[] { "FileDialog", "LastFolder", Path.GetDirectoryName(path) });
            // Mono's private form type that hosts the dialog.
            var dialogForm = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic);
            var answered = new ManualResetEventSlim();
            // Click blocks on the modal dialog on the UI thread, so a background thread watches
            // for the dialog and answers it.
            new Thread(() =>
            {
                while (!answered.IsSet)
                {
                    Thread.Sleep(100);
                    Form f = null;
                    // Enumerating OpenForms off the UI thread can throw while forms open or close;
                    // the attempt is then simply retried on the next 100 ms tick.
                    try { f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => dialogForm.IsInstanceOfType(o) && o.Visible); } catch (InvalidOperationException) { }
                    if (f == null) continue;
                    // The hosting form's owner field leads back to the FileDialog.
                    var dialog = (FileDialog)dialogForm.GetField("owner", Private).GetValue(f);
                    // The typing and the Open click are queued on the dialog's own thread;
                    // BeginInvoke does not wait, so the loop can stop right away.
                    f.BeginInvoke(new Action(() =>
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(dialog)).Text = path;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(dialog)).PerformClick();
                    }));
                    // Stops the loop once the answer is queued.
                    answered.Set();
                }
            }) { IsBackground = true }.Start();
            Click(form, button);
            // Also stops the poller when no dialog was ever found, so the thread does not outlive
            // the call.
            answered.Set();
        }

        [Fact]
        public void UpdatesTabChoosesFirmwareOfItsOwnModelAndClearsIt()
        {
            // A unique temporary folder keeps runs from seeing each other's files, and no images
            // are placed beside the firmware.
            string dir = Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Model suffixes paired with their firmware codes; each file is named code +
            // ".1.2.0.0.bin" and contains the version text.
            var models = new[] { ("AI16", "72310"), ("AI8", "72210"), ("AI4", "72110") };
            foreach (var (_, code) in models) File.WriteAllText(Path.Combine(dir, code + ".1.2.0.0.bin"), code + ".1.2.0.0");
            try
            {
                var s = OpenSettings("TabUpdates");
                for (int i = 0; i < models.Length; i++)
                {
                    var (model, code) = models[i];
                    string own = Path.Combine(dir, code + ".1.2.0.0.bin");
                    // Picks the next model's file, e.g. for i = 0 (AI16) it is 72210.1.2.0.0.bin,
                    // and for i = 2 it wraps to 72310.
                    string other = Path.Combine(dir, models[(i + 1) % 3].Item2 + ".1.2.0.0.bin");
                    // Reads the saved path through the property named "FW" + model, e.g. FWAI16.
                    Func<string> saved = () => (string)typeof(Config).GetProperty("FW" + model).GetValue(Saved());

                    Dialogs.Clear();
                    ChooseFile(s, "ButtonFile" + model, other);
                    // The refusal is waited for rather than read at once from Messages.
                    Assert.True(Dialogs.WaitForMessage(m => m == "Niepoprawny plik dla tego modelu urządzenia !"));
                    Assert.Null(saved());

                    ChooseFile(s, "ButtonFile" + model, own);
                    // On a matching file the version label becomes the code plus ".1.2.0.0", and
                    // the path label and config both hold the path.
                    Assert.True(Ui.WaitFor(() => Find<Label>(s, "TextVer" + model).Text == code + ".1.2.0.0"));
                    Assert.Equal(own, Ui.Invoke(() => Find<Label>(s, "TextFile" + model).Text));
                    Assert.Equal(own, saved());

                    Click(s, "ButtonClear" + model);
                    // Clearing shows "-" and removes the saved path.
                    Assert.Equal("-", Ui.Invoke(() => Find<Label>(s, "TextVer" + model).Text));
                    Assert.Null(saved());
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UpdatesTabSavesServerAddressAndShowsWhatTheServerAnswers()
        {
            int port = StandIn.FreePort();
            // Serves the stub update-server folder over HTTP on loopback. Output is redirected so
            // it stays out of the test output.
            var server = Process.Start(new ProcessStartInfo("python3", $"-m http.server {port} --bind 127.0.0.1 --directory \"{Path.Combine(StandIn.Root, "stubs", "update-server")}\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            });
            try
            {
                // Waits at most 100 × 100 ms = 10 s for the port to accept connections.
                for (int i = 0; i < 100 && !Valid.IsOnline("127.0.0.1", port); i++) Thread.Sleep(100);
                var s = OpenSettings("TabUpdates");

                Ui.Invoke(() => Find<TextBox>(s, "InputAutoUpdateServer").Text = "serwer aktualizacji");
                Click(s, "ButtonAUSave");
                // Text that is not an address is refused, and nothing is saved.
                Assert.Contains("Wprowadź poprawny adres serwera aktualizacji CBC Poland.", Dialogs.Messages);
                Assert.Null(Saved().AUUri);

                Ui.Invoke(() => Find<TextBox>(s, "InputAutoUpdateServer").Text = $" http://127.0.0.1:{port} ");
                Click(s, "ButtonAUSave");
                // The surrounding spaces are trimmed before the address is saved.
                Assert.Equal($"http://127.0.0.1:{port}", Saved().AUUri);

                Dialogs.Clear();
                Click(s, "ButtonAURefresh");
                // The refresh result arrives as a message that is waited for.
                Assert.True(Dialogs.WaitForMessage(m => m.Contains("Pobrano konfigurację Auto Update")));
                // Single: since the Clear, exactly one message appeared, and it holds both texts.
                Assert.Contains("Brak nowszej konfiguracji Auto Aktualizacji", Dialogs.Messages.Single());
            }
            finally
            {
                // The server is killed even when an assertion fails, so its port and process do
                // not outlive the test.
                server.Kill();
                server.WaitForExit(3000);
            }
        }

        // ---- Ustawienia ----

        [Fact]
        public void RunWithSystemAddsAndRemovesTheRunValue()
        {
            // The Run value is looked up under the entry assembly's name.
            string name = Assembly.GetEntryAssembly().GetName().Name;
            Func<object> run = () => Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run").GetValue(name);
            var s = OpenSettings("TabSettings");

            Ui.Invoke(() => Find<CheckBox>(s, "InputRunWIthOS").Checked = true);
            // The value is the application assembly's path in double quotes; unticking removes the
            // value entirely.
            Assert.Equal("\"" + typeof(ProgramController).Assembly.Location + "\"", run());
            Assert.True(Saved().RunWithOS);

            Ui.Invoke(() => Find<CheckBox>(s, "InputRunWIthOS").Checked = false);
            Assert.Null(run());
            Assert.False(Saved().RunWithOS);
        }

        [Fact]
        public void EventServerBoxShowsItsGroupWhoseSettingsAreSaved()
        {
            var s = OpenSettings("TabSettings");
            // Reads Visible on the UI thread each time it is called.
            Func<bool> groupShown = () => Ui.Invoke(() => Find<GroupBox>(s, "GroupEventServer").Visible);
            Assert.False(groupShown());

            Ui.Invoke(() => Find<CheckBox>(s, "InputEnableEvents").Checked = true);
            Assert.True(groupShown());
            // Ticking the box saves at once; the port, run flag and retention below are saved only
            // by the button.
            Assert.True(Saved().EnableEventServer);

            Ui.Invoke(() =>
            {
                Find<TextBox>(s, "InputEventServerPort").Text = "9191";
                Find<CheckBox>(s, "InputRunEventServer").Checked = true;
                Find<NumericUpDown>(s, "NumericRetentionDays").Value = 7;
            });
            Click(s, "ButtonSaveEventServer");
            var c = Saved();
            // Tuple equality checks all three saved values in one assertion.
            Assert.Equal((9191, true, 7), (c.EventServerPort, c.RunEventServer, c.EventServerRetentionDays));

            Ui.Invoke(() => Find<CheckBox>(s, "InputEnableEvents").Checked = false);
            Assert.False(groupShown());
            Assert.False(Saved().EnableEventServer);
        }

        [Fact]
        public void ServicesBoxesAndIntervalsAreSaved()
        {
            var s = OpenSettings("TabSettings");
            Ui.Invoke(() =>
            {
                Find<CheckBox>(s, "InputEnableDiagnostics").Checked = false;
                Find<CheckBox>(s, "InputEnableUpdates").Checked = true;
            });
            Assert.False(Saved().ServicesEnableDiagnostic);
            Assert.True(Saved().ServicesEnableUpgrades);

            Ui.Invoke(() =>
            {
                Find<NumericUpDown>(s, "InputDiagnosticsInterval").Value = 10;
                Find<NumericUpDown>(s, "InputUpdatesInterval").Value = 2;
                Find<NumericUpDown>(s, "InputUpdatesQuota").Value = 3;
            });
            Click(s, "ButtonSaveServices");
            var c = Saved();
            // Worked values: a diagnostics interval of 10 is stored as 600000 (10 × 60000 ms) and
            // an updates interval of 2 as 7200000 (2 × 3600000 ms); the quota of 3 is stored as
            // is.
            Assert.Equal((600000, 7200000, 3), (c.ServicesDiagnosticsInterval, c.ServicesUpgradesInterval, c.ServicesUpgradesCount));
        }

        [Fact]
        public void LanguageFromLocaleIsSavedAndTranslatesTheTrayAfterRestart()
        {
            var s = OpenSettings("TabSettings");
            var combo = Find<ComboBox>(s, "InputLanguage");
            // Items are pairs keyed by culture name; they are sorted so the assertion does not
            // depend on list order.
            Assert.Equal(new[] { "en-US", "pl-PL" }, Ui.Invoke(() => combo.Items.Cast<KeyValuePair<string, string>>().Select(l => l.Key).OrderBy(k => k).ToArray()));

            Ui.Invoke(() =>
            {
                combo.SelectedValue = "en-US";
                // Setting SelectedValue from code does not raise SelectionChangeCommitted, which
                // only user actions raise, so the protected raiser is invoked by reflection.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
            });
            Assert.Equal("en-US", Saved().Language);
            Assert.Contains("Aby zmiany zostały zastosowane, należy zamknąć i uruchomić ponownie aplikację.", Dialogs.Messages);

            // A restart: the language is set from config.json and the tray menu is built anew.
            Translate.SetLanguage(ProgramController.LoadConfig().Language);
            // A new menu is built after switching the language, since the existing tray menu keeps
            // the texts it was built with.
            var menu = Ui.Invoke(() => new ContextMenus(_app.Controller).Create());
            Assert.Equal(new[] { "Device Preview", "Device Journal", "Settings", "About" },
                new[] { "ContextMenuDisplayDevice", "ContextMenuDeviceLog", "ContextMenuSettings", "ContextMenuAbout" }.Select(i => menu.Items[i].Text));
        }

        [Fact]
        public void ApplicationKeyIsSaved()
        {
            var s = OpenSettings("TabSettings");
            // The key field shows the key carried over by the constructor.
            Assert.Equal(_key, Ui.Invoke(() => Find<TextBox>(s, "InputKey").Text));
            Ui.Invoke(() => Find<TextBox>(s, "InputKey").Text = "KLUCZ-APLIKACJI-7");
            Click(s, "ButtonSaveKey");
            // The key is saved both to the application settings and to config.json.
            Assert.Equal("KLUCZ-APLIKACJI-7", Properties.Settings.Default.AppKey);
            Assert.Equal("KLUCZ-APLIKACJI-7", Saved().EncKey);
        }

        // ---- O Programie, Wyświetl Logi ----

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            string name = null, version = null;
            Dialogs.On<About>(w =>
            {
                name = w.Controls.Find("LabName", true).Single().Text;
                version = w.Controls.Find("LabVersion", true).Single().Text;
                ((Button)w.Controls.Find("ButtonOK", true).Single()).PerformClick();
            });
            Ui.Invoke(() => Tray(_app, "ContextMenuAbout").PerformClick());
            Assert.Equal(ProgramController.AppName, name);
            // The version label ends with a space and the assembly version.
            Assert.EndsWith(" " + typeof(ProgramController).Assembly.GetName().Version, version);
        }

        [Fact]
        public void ShowLogsOpensLogFileInNotepad()
        {
            // The log file the tray's Wyświetl Logi item opens.
            string log = Path.Combine(AppFixture.AppPath, "log.txt");
            LogWriter.Write("Wpis dziennika", false);
            Ui.Invoke(() => Tray(_app, "ContextMenuLogs").PerformClick());
            // stubs/bin/notepad becomes "xmessage ... -file <log>".
            int[] viewers = null;
            // Scans the numeric /proc entries for the viewer process, waiting up to 10000 ms for
            // exactly one match. The final NUL of cmdline becomes a space, hence the trailing " "
            // after the log path.
            Assert.True(Ui.WaitFor(() => (viewers = Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(d => d.All(char.IsDigit))
                .Where(pid => CommandLine(pid).StartsWith("xmessage") && CommandLine(pid).EndsWith("-file " + log + " ")).Select(int.Parse).ToArray()).Length == 1, 10000));
            // Closes the viewer so no window outlives the test.
            Process.GetProcessById(viewers[0]).Kill();
        }

        private static string CommandLine(string pid)
        {
            // A process can exit between listing and reading; any failure reads as an empty
            // command line, which matches nothing.
            try { return File.ReadAllText($"/proc/{pid}/cmdline").Replace('\0', ' '); } catch (Exception) { return ""; }
        }
    }
}
