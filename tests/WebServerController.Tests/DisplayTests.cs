/*
 * Drives the device preview window through its controls and checks what it shows against the
 * database and against the devices that AppFixture or a StandIn provides. Preview opens the window
 * from the tray menu and reaches controls, tree nodes, grid rows and private members by name. Most
 * tests add devices, open one window, wait until it has loaded, act and assert, then close the
 * window in a finally block. All tests share one AppFixture through the App collection, so they
 * run one after another and each begins with _app.Reset(). Firmware files and file-dialog answers
 * are made on the fly in temporary folders.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Gardevan.Aibox;
using Xunit;

namespace WebServerController.Tests
{
    /// <summary>
    /// The device preview window as the tray's Podgląd Urządzeń opens it, reached by control name.
    /// </summary>
    internal static class Preview
    {
        /// <summary>
        /// Clicks the tray menu item named ContextMenuDisplayDevice, then takes the one open
        /// WndDisplay. Single throws if none or more than one is open, which is why each window
        /// opened here is closed in a finally block.
        /// </summary>
        public static WndDisplay Open(AppFixture app)
        {
            Ui.Invoke(() => app.Controller.NI().ContextMenuStrip.Items["ContextMenuDisplayDevice"].PerformClick());
            return Ui.Invoke(() => Application.OpenForms.OfType<WndDisplay>().Single());
        }

        /// <summary>
        /// Controls.Find with true searches all descendants, not only direct children, so nested
        /// controls are found. With no match the [0] index throws IndexOutOfRangeException, and a
        /// control of another type fails the cast.
        /// </summary>
        public static T C<T>(this Form w, string name) where T : Control => (T)w.Controls.Find(name, true)[0];

        /// <summary>
        /// A negative ch, the default, returns the device node. Otherwise it returns the direct
        /// child whose Name is ch in decimal, so ch 0 looks for key "0". Null comes back when the
        /// device or the channel is absent.
        /// </summary>
        public static TreeNode Node(WndDisplay w, int devId, int ch = -1)
        {
            TreeNode dev = DeviceNode(w, devId);
            return ch < 0 || dev == null ? dev : dev.Nodes.Find(ch.ToString(), false).FirstOrDefault();
        }

        /// <summary>The device node itself, the one that carries the device in its Tag.</summary>
        public static TreeNode DeviceNode(WndDisplay w, int devId) =>
            w.C<TreeView>("DeviceTreeView").Nodes.Find(devId.ToString(), true).FirstOrDefault(n => n.Tag != null);

        /// <summary>
        /// Matches on the DevId cell through Convert.ToInt32, so the cell may hold any numeric
        /// type. First throws InvalidOperationException when no row has that Id.
        /// </summary>
        public static DataGridViewRow Row(WndDisplay w, int devId) =>
            w.DataGridViewDevices.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells["DevId"].Value) == devId);

        /// <summary>Waits until the window has read the device: its channel nodes, firmware and arming in the grid.</summary>
        public static void WaitLoaded(WndDisplay w, params int[] devIds)
        {
            // While the device node is still missing, Node(w, id)?.Nodes.Count > 0 is false,
            // because a lifted comparison with null yields false. For every id, both grid cells
            // must also have moved off the text Nieodświeżono before the wait ends.
            Assert.True(Ui.WaitFor(() => devIds.All(id => Node(w, id)?.Nodes.Count > 0
                && (string)Row(w, id).Cells["DevFW"].Value != "Nieodświeżono" && (string)Row(w, id).Cells["DevArmed"].Value != "Nieodświeżono"), 30000));
        }

        /// <summary>
        /// Selects through SelectedNode rather than a mouse click. ch picks a channel node as in
        /// Node, and a node that is not found sets SelectedNode to null.
        /// </summary>
        public static void Select(WndDisplay w, int devId, int ch = -1) =>
            Ui.Invoke(() => w.C<TreeView>("DeviceTreeView").SelectedNode = Node(w, devId, ch));

        public static void Click(Form w, string button) => Ui.Invoke(() => w.C<Button>(button).PerformClick());

        public static object Private(object o, string name)
        {
            // Type.GetField with NonPublic returns private fields declared on that exact type
            // only. The loop therefore climbs BaseType until some class declares the field, and
            // the most derived match wins.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
            // With no such field anywhere, a property of the runtime type is tried, public or not.
            // If that is missing too, GetProperty returns null and the GetValue call throws
            // NullReferenceException.
            return o.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Only non-public instance methods of the runtime type are found. An overloaded name makes
        /// GetMethod throw AmbiguousMatchException, and args must match the handler's parameters in
        /// number and type.
        /// </summary>
        public static object Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>
        /// Task.Run starts the async device call on a pool thread, so its continuations do not need
        /// the calling thread's synchronization context while Result blocks. A failure surfaces
        /// from Result as an AggregateException.
        /// </summary>
        public static T Device<T>(Func<Task<T>> call) => Task.Run(call).Result;
    }

    /// <summary>
    /// Tests in one xUnit collection run one at a time and receive the same AppFixture instance, so
    /// the shared devices and database see only one test at once.
    /// </summary>
    [Collection("App")]
    public class DisplayTests
    {
        private readonly AppFixture _app;

        /// <summary>
        /// xUnit builds a new DisplayTests for every test, so Reset runs before each one.
        /// </summary>
        public DisplayTests(AppFixture app)
        {
            _app = app;
            _app.Reset();
        }

        /// <summary>
        /// Writes a firmware image of size bytes named version.bin, with the version text in ASCII
        /// at the start and zeros after it. For 72310.1.2.0.0 and the default size, 13 text bytes
        /// are followed by 1,199,987 zeros. A version longer than size makes CopyTo throw.
        /// </summary>
        private static string Firmware(string dir, string version, int size = 1200000)
        {
            // CreateDirectory does nothing when the folder already exists, so several files can
            // share one TempDir.
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, version + ".bin");
            var data = new byte[size];
            Encoding.ASCII.GetBytes(version).CopyTo(data, 0);
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// Only builds a unique path from a 32-digit hex Guid. The folder itself is made by the
        /// first Firmware call in it.
        /// </summary>
        private static string TempDir() => Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Both tests that use this call it before the click that opens ChangePass. The password
        /// and its repetition get the same text, then Save is clicked.
        /// </summary>
        private static void AnswerPassword(string pass) => Dialogs.On<ChangePass>(f =>
        {
            f.InputPass.Text = pass;
            f.C<TextBox>("InputRePass").Text = pass;
            f.C<Button>("ButtonSave").PerformClick();
        });

        /// <summary>
        /// Mono's OpenFileDialog is a form of its own, answered as a user would: the file's folder
        /// is typed and opened, then the file; again every half second until the dialog has gone.
        /// </summary>
        private static void AnswerFileDialog(string path) => new Thread(() =>
        {
            // seen records that the dialog has appeared at least once. A missing dialog before
            // that means keep waiting; a missing dialog after it means the dialog has closed and
            // the thread ends.
            bool seen = false;
            // 180 rounds of 500 ms limit the thread to about 90 seconds.
            for (int i = 0; i < 180; i++)
            {
                Thread.Sleep(500);
                Form form = null;
                // OpenForms is read from this worker thread while forms open and close. Any
                // exception from that enumeration only skips the current round.
                try { form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible); } catch (Exception) { }
                if (form == null && seen) return;
                if (form == null) continue;
                seen = true;
                // BeginInvoke queues the answer on the dialog's thread without blocking this loop,
                // which keeps checking every half second.
                form.BeginInvoke(new Action(() =>
                {
                    // The form's private owner field yields the dialog object, and its file view,
                    // name box and open button are then reached through Preview.Private.
                    object dialog = Preview.Private(form, "owner");
                    var files = (ListView)Preview.Private(dialog, "mwfFileView");
                    files.SelectedItems.Clear();
                    // Example for dir/72310.1.2.0.0.bin: in the first round the view shows another
                    // folder, so dir is typed and opened. In a later round the folder matches, so
                    // the full path is typed, which opens the file.
                    bool inFolder = (string)Preview.Private(files, "CurrentRealFolder") == Path.GetDirectoryName(path);
                    ((ComboBox)Preview.Private(dialog, "fileNameComboBox")).Text = inFolder ? path : Path.GetDirectoryName(path);
                    ((Button)Preview.Private(dialog, "openSaveButton")).PerformClick();
                }));
            }
        }) { IsBackground = true }.Start();

        [Fact]
        public void PreviewShowsTreeGridAndSelectedDeviceDetails()
        {
            // The group row is inserted straight into the database. last_insert_rowid in the same
            // command returns its Id, which SQLite gives as Int64, hence the long cast.
            long group = Ui.Invoke(() =>
            {
                using (var cmd = new SQLiteCommand("INSERT INTO groups (Name, Address, Desc) VALUES (@n, @a, @d); SELECT last_insert_rowid();", ProgramController._DbConnection))
                {
                    cmd.Parameters.AddWithValue("@n", "Biuro");
                    cmd.Parameters.AddWithValue("@a", "ul. Prosta 1");
                    cmd.Parameters.AddWithValue("@d", "Opis biura");
                    return (long)cmd.ExecuteScalar();
                }
            });
            // Both in one group: node keys are Ids for devices and source numbers for channels, so a
            // grouped device found after an ungrouped one's channels could get that channel's key.
            int id16 = _app.AddDevice("Kamera A", _app.Box16, (int)group);
            int id8 = _app.AddDevice("Kamera B", _app.Box8, (int)group);
            // The expected arming text is read from the device itself before the window opens, so
            // the test holds for either state.
            bool disarmed = Preview.Device(() => Aibox.GetIsDisarmed(_app.Box16.Device())).is_disarmed;
            string armed = disarmed ? "ROZBROJONY" : "UZBROJONY";
            var w = Preview.Open(_app);
            try
            {
                Preview.WaitLoaded(w, id16, id8);
                Ui.Invoke(() =>
                {
                    TreeNode root = w.C<TreeView>("DeviceTreeView").Nodes[0];
                    Assert.Equal("Lista Zapisanych Grup / Urządzeń", root.Text);
                    // Exactly one group node sits under the root, and its text is built around the
                    // group name Biuro.
                    Assert.Equal(new[] { " --- Obiekt: Biuro --- " }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // Device nodes read model, a colon and the stored name, in this order.
                    Assert.Equal(new[] { "ZN-AIBOX-16: Kamera A", "ZN-AIBOX-8: Kamera B" }, root.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // Only the sources with an algorithm (every second one) get a channel node.
                    Assert.Equal(new[] { "0", "2", "4", "6", "8", "10", "12", "14" }, Preview.Node(w, id16).Nodes.Cast<TreeNode>().Select(n => n.Name));
                    // The eight-source device gets four channel nodes under the same
                    // every-second-source rule.
                    Assert.Equal(4, Preview.Node(w, id8).Nodes.Count);
                    // Node name 0 is shown as CH 01: the text counts from one while the key counts
                    // from zero.
                    Assert.Equal("CH 01 [Human / Vehicle - Normal]: CAM 01", Preview.Node(w, id16).Nodes[0].Text);
                    Assert.Equal("CH 03 [LPR - EU/GB]: CAM 03", Preview.Node(w, id16).Nodes[1].Text);
                    DataGridViewRow row = Preview.Row(w, id16);
                    // The cells are compared in the order of the column names, and the arming cell
                    // must match the state read from the device above.
                    Assert.Equal(new object[] { armed, "Kamera A", "Biuro", "ZN-AIBOX-16", "72310.1.0.0.0" },
                        new[] { "DevArmed", "DevName", "DevGroup", "DevModel", "DevFW" }.Select(c => row.Cells[c].Value));
                    Assert.Contains($"Stan Czuwania: {armed} | Urządzenie sterowane lokalnie: NIE", (string)row.Cells["DeviceStatus"].Value);
                    // The footer counts the devices, two here.
                    Assert.Equal("Urządzeń: 2", w.C<StatusStrip>("StatusFooter").Items["StatusDevices"].Text);
                });

                // Selecting the device node is what fills the detail boxes and the two grids
                // checked next.
                Preview.Select(w, id16);
                var logs = Ui.Invoke(() => w.C<DataGridView>("DataGridViewLogs"));
                var events = Ui.Invoke(() => w.C<DataGridView>("DataGridViewEvents"));
                Assert.True(Ui.WaitFor(() => w.C<Button>("BtnDevArming").Text == armed && logs.Rows.Count > 0 && events.Rows.Count > 0, 30000));
                Ui.Invoke(() =>
                {
                    Assert.Equal("ZN-AIBOX16 (AIBOX stand-in)", w.C<TextBox>("TextDevModel").Text);
                    Assert.Equal("16", w.C<TextBox>("TextDevCH").Text);
                    Assert.Equal(_app.Box16.Mac, w.C<TextBox>("TextDevMAC").Text);
                    // Uptime is written as days, hours, minutes and seconds in Polish words. Only
                    // its shape is checked, since the value keeps changing.
                    Assert.Matches(@"^\d+ dni, \d+ godzin, \d+ minut, \d+ sekund$", w.C<TextBox>("TextDevUptime").Text);
                    Assert.Equal("72310.1.0.0.0", w.C<TextBox>("TextDevFW").Text);
                    Assert.Equal("Kamera A", w.C<TextBox>("TextDeviceName").Text);
                    Assert.Equal("Biuro", w.C<TextBox>("TextDeviceGroup").Text);
                    Assert.Equal("Opis Kamera A", w.C<RichTextBox>("TextDeviceDesc").Text);
                    Assert.Equal("ul. Prosta 1", w.C<RichTextBox>("TextGroupAddress").Text);
                    Assert.Equal("Opis biura", w.C<RichTextBox>("TextGroupDesc").Text);
                    Assert.Equal(disarmed ? System.Drawing.Color.Red : System.Drawing.Color.Green, w.C<Button>("BtnDevArming").BackColor);
                    Assert.Contains(logs.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["LogType"].Value == "Uruchomienie Systemu");
                    // Event channels count from one, so every value must lie between 1 and 16 for
                    // the sixteen-source device.
                    Assert.All(events.Rows.Cast<DataGridViewRow>(), r => Assert.InRange(int.Parse((string)r.Cells["EventCh"].Value), 1, 16));
                });
                // The stand-in adds an event every 2 s; the 4 s poll brings it to the top.
                int first = Ui.Invoke(() => int.Parse((string)events.Rows[0].Cells["EventId"].Value));
                // Passes only when row 0 holds an EventId larger than the first one seen, so newer
                // events must land on top.
                Assert.True(Ui.WaitFor(() => events.Rows.Count > 0 && int.Parse((string)events.Rows[0].Cells["EventId"].Value) > first, 15000));

                // A channel, then the same device node again: the action buttons are enabled.
                Preview.Select(w, id16, 0);
                Preview.Select(w, id16);
                // The button name is passed as the message of Assert.True, so a failure names the
                // disabled button.
                Assert.All(new[] { "BtnDevArming", "BtnDevWWW", "ButtonDevRestart", "ButtonDevUpdate", "ButtonDevChangePass", "BtnPreview" },
                    b => Assert.True(Ui.Invoke(() => w.C<Button>(b).Enabled), b));
            }
            finally
            {
                // Closing here keeps Preview.Open's Single from meeting a leftover window in the
                // next test.
                Ui.Invoke(() => w.Close());
            }
        }

        [Fact]
        public void DeviceErrorAnswerGoesToTheJournalAsAResponseError()
        {
            // A wrong stored password: the device answers the arm-state call with 401.
            int id = _app.AddDevice("Kamera", _app.Box8, password: "zle");
            // A second, working device gives the window logs to show before the failing one is
            // selected.
            int good = _app.AddDevice("Dobra", _app.Box16);
            var w = Preview.Open(_app);
            try
            {
                // Finds the failing device's journal row by its text prefix. id is an int, so the
                // interpolation inserts a plain number.
                string sql = $"SELECT Type FROM status WHERE DeviceId = {id} AND Text LIKE 'Błąd odpowiedzi z urządzenia%'";
                // The wait ends once Scalar stops returning null, that is, once such a row exists.
                Assert.True(Ui.WaitFor(() => _app.Scalar(sql) != null, 30000));
                // Type is stored as an integer and compared with the ResponseError value of
                // AppEvents.
                Assert.Equal((long)CalsaLia.AppEvents.ResponseError, Convert.ToInt64(_app.Scalar(sql)));

                // The logs of the device chosen before do not stay on show for this one.
                Preview.WaitLoaded(w, good);
                Preview.Select(w, good);
                var logs = Ui.Invoke(() => w.C<DataGridView>("DataGridViewLogs"));
                Assert.True(Ui.WaitFor(() => logs.Rows.Count > 0, 20000));
                Preview.Select(w, id);
                // Five seconds is longer than one four-second poll, so any stale or late rows
                // would have appeared before the grids are counted.
                Thread.Sleep(5000);
                // The sum is zero only when both the log grid and the event grid are empty.
                Assert.Equal(0, Ui.Invoke(() => logs.Rows.Count + w.C<DataGridView>("DataGridViewEvents").Rows.Count));
            }
            finally
            {
                Ui.Invoke(() => w.Close());
            }
        }

        [Fact]
        public void ChannelsGoUnderTheirOwnDeviceWhenADeviceIdEqualsAChannelNumber()
        {
            // An ungrouped device listed first has channel nodes keyed 0, 2, 4 ... 14; grouped
            // devices with Ids 2, 4 and 6 must still get their own channels, whichever answers first.
            long group = (long)_app.Scalar("INSERT INTO groups (Name) VALUES ('Zeta'); SELECT last_insert_rowid();");
            // Aaa is ungrouped with sixteen sources. The other three have eight sources each and
            // belong to group Zeta.
            var ids = new[] { _app.AddDevice("Aaa", _app.Box16), _app.AddDevice("Bbb", _app.Box8, (int)group), _app.AddDevice("Ccc", _app.Box8, (int)group), _app.AddDevice("Ddd", _app.Box8, (int)group) };
            // All Ids first move up by 1000, so the renumbering below never sets an Id that
            // another row still holds.
            _app.Scalar("UPDATE devices SET Id = Id + 1000");
            // Math.Max(1, i * 2) gives 1, 2, 4 and 6 for i = 0..3. Aaa becomes 1, and Bbb, Ccc and
            // Ddd take 2, 4 and 6, which are the same keys as some of Aaa's channel nodes.
            for (int i = 0; i < ids.Length; i++) _app.Scalar($"UPDATE devices SET Id = {Math.Max(1, i * 2)} WHERE Id = {ids[i] + 1000}");
            var w = Preview.Open(_app);
            try
            {
                // Node finds devices through DeviceNode, which keeps only nodes with a Tag. So
                // device 2 is not mistaken for Aaa's channel node keyed 2.
                Assert.True(Ui.WaitFor(() => Preview.Node(w, 1).Nodes.Count == 8 && new[] { 2, 4, 6 }.All(id => Preview.Node(w, id).Nodes.Count == 4), 30000));
                // No channel node of device 1 may have children. A child would mean a grouped
                // device had been attached under the channel sharing its Id.
                Ui.Invoke(() => Assert.All(Preview.Node(w, 1).Nodes.Cast<TreeNode>(), channel => Assert.Empty(channel.Nodes)));
            }
            finally
            {
                Ui.Invoke(() => w.Close());
            }
        }

        [Fact]
        public void ArmingButtonTogglesTheDevice()
        {
            int id = _app.AddDevice("Kamera", _app.Box8);
            var w = Preview.Open(_app);
            try
            {
                Preview.WaitLoaded(w, id);
                Preview.Select(w, id);
                // The first round waits for UZBROJONY, so the device must start armed. That click
                // disarms it, and the second round arms it again.
                foreach (bool disarmed in new[] { true, false })
                {
                    Assert.True(Ui.WaitFor(() => w.C<Button>("BtnDevArming").Text == (disarmed ? "UZBROJONY" : "ROZBROJONY"), 20000));
                    Preview.Click(w, "BtnDevArming");
                    string state = disarmed ? "ROZBROJONY" : "UZBROJONY";
                    // Both the button and the grid's DevArmed cell must show the new state.
                    Assert.True(Ui.WaitFor(() => w.C<Button>("BtnDevArming").Text == state && (string)Preview.Row(w, id).Cells["DevArmed"].Value == state, 20000));
                    // The device itself is queried too, so a change of the label alone without a
                    // device call fails.
                    Assert.Equal(disarmed, Preview.Device(() => Aibox.GetIsDisarmed(_app.Box8.Device())).is_disarmed);
                }
            }
            finally
            {
                Ui.Invoke(() => w.Close());
            }
        }

        [Fact]
        public void ArmingIsRefusedWhileTheDeviceIsLocallyControlled()
        {
            // A StandIn built with alarmIn: 1 shows in the grid as locally controlled, TAK, which
            // the assertions below rely on.
            using (var box = new StandIn("ZN-AIBOX8", alarmIn: 1))
            {
                int id = _app.AddDevice("Lokalna", box);
                var w = Preview.Open(_app);
                try
                {
                    Preview.WaitLoaded(w, id);
                    Assert.Contains("Urządzenie sterowane lokalnie: TAK", Ui.Invoke(() => (string)Preview.Row(w, id).Cells["DeviceStatus"].Value));
                    Preview.Select(w, id);
                    // The device starts armed, so the button reads UZBROJONY before the refused
                    // click.
                    Assert.True(Ui.WaitFor(() => w.C<Button>("BtnDevArming").Text == "UZBROJONY", 20000));
                    Preview.Click(w, "BtnDevArming");
                    // The message is the device name, a line break, then the refusal text.
                    Assert.True(Dialogs.WaitForMessage(m => m == "Lokalna" + Environment.NewLine + "Urządzenie jest sterowane lokalnie."));
                    Assert.True(Ui.WaitFor(() => ((string)Preview.Row(w, id).Cells["DeviceStatus"].Value).EndsWith("Urządzenie jest sterowane lokalnie.")));
                    // After the refusal, neither the device's state nor the button text has
                    // changed.
                    Assert.False(Preview.Device(() => Aibox.GetIsDisarmed(box.Device())).is_disarmed);
                    Assert.Equal("UZBROJONY", Ui.Invoke(() => w.C<Button>("BtnDevArming").Text));
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                }
            }
        }

        [Fact]
        public void FailedArmingReadOnSelectionShowsAWarning()
        {
            using (var box = new StandIn("ZN-AIBOX8"))
            {
                int id = _app.AddDevice("Zmienione", box);
                var w = Preview.Open(_app);
                try
                {
                    // The device is loaded first, while the stored password still works, so only
                    // the arming read on selection meets the changed password.
                    Preview.WaitLoaded(w, id);
                    // The device's password is changed elsewhere, so its arming state can no longer be read.
                    Assert.False(Preview.Device(() => Aibox.ChangePWD(box.Device(), "ADMIN", "1234", "inne1")).IsError);
                    Preview.Select(w, id);
                    // Only the prefix is checked. The rest of the message comes from the failed
                    // device call.
                    Assert.True(Dialogs.WaitForMessage(m => m.StartsWith("Zmienione" + Environment.NewLine + "Błąd pobierania informacji: GetIsDisarm(async): ")));
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                }
            }
        }

        [Fact]
        public void RestartNeedsAdminAndRebootsTheSelectedDevice()
        {
            int id = _app.AddDevice("Kamera", _app.Box8);
            var w = Preview.Open(_app);
            try
            {
                Preview.WaitLoaded(w, id);
                Preview.Select(w, id);
                var logs = Ui.Invoke(() => w.C<DataGridView>("DataGridViewLogs"));
                // Logs must already be shown so that the later check can see a new top row.
                Assert.True(Ui.WaitFor(() => logs.Rows.Count > 0, 20000));
                Preview.Click(w, "ButtonDevRestart");
                // The refusal is already in Dialogs.Messages right after the click, with no wait.
                Assert.Contains("Użytkownik ADMIN niezalogowany", Dialogs.Messages);

                // Logs in as ADMIN; CheckUserLogin must return true before the second click.
                Assert.True(ProgramController.CheckUserLogin("ADMIN", "admin"));
                Preview.Click(w, "ButtonDevRestart");
                Assert.True(Dialogs.WaitForMessage(m => m == "Kamera" + Environment.NewLine + "Ukończono restartowanie urządzenia"));
                // An uptime between 0 and 5 shows that the device really restarted.
                Assert.InRange(Preview.Device(() => Aibox.GetInfo(_app.Box8.Device())).uptime, 0, 5);
                // The top log row must become a Restart Systemu entry.
                Assert.True(Ui.WaitFor(() => logs.Rows.Count > 0 && (string)logs.Rows[0].Cells["LogType"].Value == "Restart Systemu", 15000));
            }
            finally
            {
                Ui.Invoke(() => w.Close());
            }
        }

        [Fact]
        public void ChangePasswordLeavesOnlyTheNewPasswordOnDeviceAndInDatabase()
        {
            using (var box = new StandIn("ZN-AIBOX8"))
            {
                int id = _app.AddDevice("Kamera", box);
                Assert.True(ProgramController.CheckUserLogin("ADMIN", "admin"));
                var w = Preview.Open(_app);
                try
                {
                    Preview.WaitLoaded(w, id);
                    Preview.Select(w, id);
                    Assert.True(Ui.WaitFor(() => w.C<Button>("ButtonDevChangePass").Enabled));
                    // The answer is registered before the click so it is in place when ChangePass
                    // opens.
                    AnswerPassword("nowe5678");
                    Preview.Click(w, "ButtonDevChangePass");
                    Assert.True(Dialogs.WaitForMessage(m => m == "Kamera" + Environment.NewLine + "Hasło zmienione"));
                    // The device accepts the new password and answers 401 to the old one, 1234.
                    Assert.False(Preview.Device(() => Aibox.GetInfo(box.Device("nowe5678"))).IsError);
                    Assert.Equal(401, Preview.Device(() => Aibox.GetInfo(box.Device("1234"))).Code);
                    // The stored DevPass holds only the new value as well.
                    Assert.Equal("nowe5678", _app.Scalar($"SELECT DevPass FROM devices WHERE Id = {id}"));
                    // The window goes on reaching the device with the new password.
                    Preview.Click(w, "BtnDevArming");
                    // The device starts armed, so one click must show ROZBROJONY, which the window
                    // can only reach with the new password.
                    Assert.True(Ui.WaitFor(() => w.C<Button>("BtnDevArming").Text == "ROZBROJONY", 20000));
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                }
            }
        }

        [Fact]
        public void SnapshotButtonAndEventRowOpenImagePreview()
        {
            int id = _app.AddDevice("Kamera", _app.Box16);
            var w = Preview.Open(_app);
            try
            {
                Preview.WaitLoaded(w, id);
                Preview.Select(w, id);
                var events = Ui.Invoke(() => w.C<DataGridView>("DataGridViewEvents"));
                // The test also waits for BtnPreview to be enabled, not only for events.
                Assert.True(Ui.WaitFor(() => events.Rows.Count > 0 && w.C<Button>("BtnPreview").Enabled, 20000));

                // Waits for any ImagePreview whose PictureSnapshot has an image, keeping that form
                // in f through the assignment inside the lambda. It then checks the image is 320
                // by 180 before returning the form.
                ImagePreview Shown()
                {
                    ImagePreview f = null;
                    Assert.True(Ui.WaitFor(() => (f = Application.OpenForms.OfType<ImagePreview>().FirstOrDefault())?.C<PictureBox>("PictureSnapshot").Image != null, 20000));
                    Assert.Equal(new System.Drawing.Size(320, 180), Ui.Invoke(() => f.C<PictureBox>("PictureSnapshot").Image.Size));
                    return f;
                }

                // The click is posted, and Shown then waits for the form it opens.
                Ui.Post(() => w.C<Button>("BtnPreview").PerformClick());
                ImagePreview preview = Shown();
                // The snapshot button previews channel 1 with timestamp 0.
                Assert.Equal((1, 0L), (preview.Channel, preview.Timestamp));
                Ui.Invoke(() => preview.Close());
                // Waits for the first preview to close, so Shown below cannot pick it up again.
                Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<ImagePreview>().Any()));

                // ch and time are set inside the posted lambda and read only after Shown returns.
                int ch = 0;
                long time = 0;
                // Switches to tab 1, reads the channel and video time from the top event, then
                // calls the private cell-click handler with the EventTime cell's column and row,
                // the same arguments a click on that cell carries.
                Ui.Post(() =>
                {
                    w.C<TabControl>("TabsCtrlLogs").SelectedIndex = 1;
                    DataGridViewRow row = events.Rows[0];
                    ch = int.Parse((string)row.Cells["EventCh"].Value);
                    time = (long)row.Cells["EventVideoTime"].Value;
                    events.CurrentCell = row.Cells["EventTime"];
                    Preview.Call(w, "DataGridViewEvents_CellClick", events, new DataGridViewCellEventArgs(row.Cells["EventTime"].ColumnIndex, row.Index));
                });
                preview = Shown();
                Assert.Equal((ch, time), (preview.Channel, preview.Timestamp));
                // The status label must show the event time as local time in yyyy-MM-dd HH:mm:ss.
                Assert.Equal(UnixTimeText(time), Ui.Invoke(() => preview.C<Label>("LabStatus").Text));
                Ui.Invoke(() => preview.Close());
            }
            finally
            {
                Ui.Invoke(() => w.Close());
            }
        }

        /// <summary>
        /// Builds the text the preview's status label must show, converted to local time the same
        /// way, so both sides depend on the machine's time zone alike.
        /// </summary>
        private static string UnixTimeText(long us) =>
            Gardevan.Common.UnixTime.DateTime_From_UnixTimestamp_Microseconds(us).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");

        [Fact]
        public void FirmwareButtonUpgradesTheSelectedDevice()
        {
            // The folder is deleted in finally, after the window has closed.
            string dir = TempDir();
            using (var box = new StandIn("ZN-AIBOX16"))
            {
                int id = _app.AddDevice("Kamera", box);
                Assert.True(ProgramController.CheckUserLogin("ADMIN", "admin"));
                var w = Preview.Open(_app);
                try
                {
                    Preview.WaitLoaded(w, id);
                    Preview.Select(w, id);
                    Assert.True(Ui.WaitFor(() => w.C<Button>("ButtonDevUpdate").Enabled));
                    // The dialog-answer thread starts before the click and waits until the dialog
                    // appears.
                    AnswerFileDialog(Firmware(dir, "72310.1.2.0.0"));
                    Ui.Post(() => w.C<Button>("ButtonDevUpdate").PerformClick());
                    // Two messages follow: one when the upgrade starts and one when it ends for
                    // this device. The longer waits leave time for the upload.
                    Assert.True(Dialogs.WaitForMessage(m => m.StartsWith("Rozpoczęto aktualizację urządzenia"), 60000));
                    Assert.True(Dialogs.WaitForMessage(m => m == "Kamera" + Environment.NewLine + "Zaktualizowano poprawnie urządzenie", 90000));
                    // The device must report the new version afterwards.
                    Assert.Equal("72310.1.2.0.0", Preview.Device(() => Aibox.GetInfo(box.Device())).swver);
                    // The button comes back and IsUpgradeRun turns false once the run is over.
                    Assert.True(Ui.WaitFor(() => w.C<Button>("ButtonDevUpdate").Enabled && !w.IsUpgradeRun));
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                    Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void FirmwareUpgradeRefusesWrongFilesAndReportsARejectedUpload()
        {
            string dir = TempDir();
            try
            {
                // Calls the library directly on the shared sixteen-source device, without opening
                // a window.
                AIDevice dev = _app.Box16.Device();
                string current = Preview.Device(() => Aibox.GetInfo(dev)).swver;
                Assert.Equal("72310.1.0.0.0", current);
                // Each case builds a 1,200,000-byte file named after a version and checks the
                // (IsError, StatusText) pair. An older version is refused as a downgrade.
                var older = Preview.Device(() => Aibox.FWUpgrade(dev, Firmware(dir, "72310.0.9.0.0"), null, 0));
                Assert.Equal((true, "Nie można downgrade'ować tego urządzenia !"), (older.IsError, older.StatusText));
                // An equal version is not an error; it yields a message that the device is already
                // current.
                var equal = Preview.Device(() => Aibox.FWUpgrade(dev, Firmware(dir, "72310.1.0.0.0"), null, 0));
                Assert.Equal((false, "Urządzenie jest już aktualne"), (equal.IsError, equal.StatusText));
                // A file whose first part, 72210, differs from the device's 72310 is refused, and
                // the message names the file.
                var other = Preview.Device(() => Aibox.FWUpgrade(dev, Firmware(dir, "72210.1.2.0.0"), null, 0));
                Assert.Equal((true, "Nie można zaktualizować urządzenia wybranym plikiem: 72210.1.2.0.0.bin"), (other.IsError, other.StatusText));
                // A file name with no version in it is refused the same way.
                var named = Preview.Device(() => Aibox.FWUpgrade(dev, Firmware(dir, "firmware"), null, 0));
                Assert.Equal((true, "Nie można zaktualizować urządzenia wybranym plikiem: firmware.bin"), (named.IsError, named.StatusText));
                // None of the calls above changed the device's version.
                Assert.Equal(current, Preview.Device(() => Aibox.GetInfo(dev)).swver);
                // A separate StandIn started with --fail-upload answers the upload with an error.
                // The message ends with the chunked transfer and InternalServerError.
                using (var full = new StandIn(args: "--fail-upload"))
                {
                    var rejected = Preview.Device(() => Aibox.FWUpgrade(full.Device(), Firmware(dir, "72310.1.2.0.0"), null, 0));
                    Assert.Equal((true, "Błąd przesyłania pliku: Błąd wysyłania pliku, Chunked / InternalServerError"), (rejected.IsError, rejected.StatusText));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Switches to tab 2 and ticks the Selected cell of each listed row. With no ids nothing
        /// gets ticked, which BtnSelArm then refuses.
        /// </summary>
        private static void Tick(WndDisplay w, params int[] ids) => Ui.Invoke(() =>
        {
            w.C<TabControl>("TabsCtrlLogs").SelectedIndex = 2;
            foreach (int id in ids) Preview.Row(w, id).Cells["Selected"].Value = true;
        });

        /// <summary>
        /// True once the DeviceStatus cell of every listed row ends with text. The bulk-action
        /// tests pair it with Tick.
        /// </summary>
        private static bool RowsSay(WndDisplay w, string text, params int[] ids) =>
            Ui.WaitFor(() => ids.All(id => ((string)Preview.Row(w, id).Cells["DeviceStatus"].Value).EndsWith(text)), 30000);

        [Fact]
        public void TickedRowsAreDisarmedAndArmed()
        {
            int id16 = _app.AddDevice("Kamera A", _app.Box16);
            int id8 = _app.AddDevice("Kamera B", _app.Box8);
            Assert.True(ProgramController.CheckUserLogin("ADMIN", "admin"));
            var w = Preview.Open(_app);
            try
            {
                Preview.WaitLoaded(w, id16, id8);
                // Ticking nothing is tried first, to get the refusal message.
                Tick(w);
                Preview.Click(w, "BtnSelArm");
                Assert.True(Dialogs.WaitForMessage(m => m == "Wybierz co najmniej jedno urządzenie z listy."));

                Tick(w, id16, id8);
                Preview.Click(w, "BtnSelDisarm");
                // Both rows and both devices must report the disarm.
                Assert.True(RowsSay(w, "Urządzenie Rozbrojono prawidłowo", id16, id8));
                Assert.All(new[] { _app.Box16, _app.Box8 }, b => Assert.True(Preview.Device(() => Aibox.GetIsDisarmed(b.Device())).is_disarmed));
                Assert.Equal("ROZBROJONY", Ui.Invoke(() => Preview.Row(w, id8).Cells["DevArmed"].Value));

                // The rows stay ticked from the previous step, so arming applies to both again.
                Preview.Click(w, "BtnSelArm");
                Assert.True(RowsSay(w, "Urządzenie Uzbrojono prawidłowo", id16, id8));
                Assert.All(new[] { _app.Box16, _app.Box8 }, b => Assert.False(Preview.Device(() => Aibox.GetIsDisarmed(b.Device())).is_disarmed));
                Assert.Equal("UZBROJONY", Ui.Invoke(() => Preview.Row(w, id8).Cells["DevArmed"].Value));
            }
            finally
            {
                Ui.Invoke(() => w.Close());
            }
        }

        [Fact]
        public void TickedRowsAreRestarted()
        {
            int id16 = _app.AddDevice("Kamera A", _app.Box16);
            int id8 = _app.AddDevice("Kamera B", _app.Box8);
            Assert.True(ProgramController.CheckUserLogin("ADMIN", "admin"));
            var w = Preview.Open(_app);
            try
            {
                Preview.WaitLoaded(w, id16, id8);
                Tick(w, id16, id8);
                Preview.Click(w, "BtnSelReboot");
                Assert.True(RowsSay(w, "Urządzenie zrestartowano prawidłowo", id16, id8));
                // Each device's uptime must be back between 0 and 5.
                Assert.All(new[] { _app.Box16, _app.Box8 }, b => Assert.InRange(Preview.Device(() => Aibox.GetInfo(b.Device())).uptime, 0, 5));
            }
            finally
            {
                Ui.Invoke(() => w.Close());
            }
        }

        [Fact]
        public void TickedRowsGetTheNewPassword()
        {
            // The test uses its own StandIn instances, disposed when the using blocks end, to take
            // the password change instead of the shared _app boxes.
            using (var a = new StandIn("ZN-AIBOX16"))
            using (var b = new StandIn("ZN-AIBOX8"))
            {
                int idA = _app.AddDevice("Kamera A", a);
                int idB = _app.AddDevice("Kamera B", b);
                Assert.True(ProgramController.CheckUserLogin("ADMIN", "admin"));
                var w = Preview.Open(_app);
                try
                {
                    Preview.WaitLoaded(w, idA, idB);
                    Tick(w, idA, idB);
                    AnswerPassword("nowe5678");
                    Preview.Click(w, "BtnChangePassword");
                    Assert.True(RowsSay(w, "Hasło zmienione prawidłowo", idA, idB));
                    // Each pair ties a device to its Id for the device check and the database
                    // check.
                    foreach (var (box, id) in new[] { (a, idA), (b, idB) })
                    {
                        Assert.False(Preview.Device(() => Aibox.GetInfo(box.Device("nowe5678"))).IsError);
                        Assert.Equal(401, Preview.Device(() => Aibox.GetInfo(box.Device("1234"))).Code);
                        Assert.Equal("nowe5678", _app.Scalar($"SELECT DevPass FROM devices WHERE Id = {id}"));
                    }
                    // The window goes on reaching the devices with the new password.
                    Preview.Click(w, "BtnSelDisarm");
                    Assert.True(RowsSay(w, "Urządzenie Rozbrojono prawidłowo", idA, idB));
                }
                finally
                {
                    Ui.Invoke(() => w.Close());
                }
            }
        }

        [Fact]
        public void TickedRowsAreUpgradedThroughWndUpgrades()
        {
            string dir = TempDir();
            Assert.True(ProgramController.CheckUserLogin("ADMIN", "admin"));
            Config config = ProgramController.Config;
            // The three configured firmware paths are saved here and restored in finally, because
            // the test points them at its own files.
            var saved = (config.FWAI16, config.FWAI8, config.FWAI4);
            using (var a = new StandIn("ZN-AIBOX16"))
            using (var b = new StandIn("ZN-AIBOX8"))
            {
                int idA = _app.AddDevice("Kamera A", a);
                int idB = _app.AddDevice("Kamera B", b);
                var w = Preview.Open(_app);
                WndUpgrades upgrades = null;
                try
                {
                    // The sixteen-source device gets a newer file. The eight-source device gets
                    // the version it already runs, as the assertions below expect.
                    config.FWAI16 = Firmware(dir, "72310.1.2.0.0");
                    config.FWAI8 = Firmware(dir, "72210.1.0.0.0");
                    config.FWAI4 = Firmware(dir, "72110.1.2.0.0");
                    Preview.WaitLoaded(w, idA, idB);
                    Tick(w, idA, idB);
                    Preview.Click(w, "BtnSelUpgrade");
                    // BtnSelUpgrade opens one WndUpgrades for the ticked rows.
                    upgrades = Ui.Invoke(() => Application.OpenForms.OfType<WndUpgrades>().Single());
                    var grid = Ui.Invoke(() => upgrades.C<DataGridView>("DGVDeviceUpgrades"));
                    // most keeps the largest DevProgressValue written to any row while the
                    // upgrades run.
                    int most = 0;
                    Ui.Invoke(() => grid.CellValueChanged += (s, e) =>
                    {
                        // Convert.ToInt32 accepts whatever numeric type the cell holds.
                        if (grid.Columns[e.ColumnIndex].Name == "DevProgressValue") most = Math.Max(most, Convert.ToInt32(grid[e.ColumnIndex, e.RowIndex].Value));
                    });
                    // This local Row searches the upgrade grid, not the preview grid. The (int)
                    // unboxing requires DevId to hold an int.
                    DataGridViewRow Row(int id) => grid.Rows.Cast<DataGridViewRow>().First(r => (int)r.Cells["DevId"].Value == id);
                    string Result(int id) => (string)Row(id).Cells["DevProgressText"].Value;
                    // The upgrade's last progress report and RunUpgrades' own result race for the row.
                    Assert.True(Ui.WaitFor(() => upgrades.AllUpgradesDone
                        && new[] { "Aktualizacja urządzenia zakończona powodzeniem", "Zaktualizowano poprawnie urządzenie" }.Contains(Result(idA)), 90000));
                    // The eight-source row must report that it already runs that version.
                    Assert.True(Ui.WaitFor(() => Result(idB) == "Urządzenie jest już aktualne"));
                    // Both rows end green, the already-current one included.
                    Assert.All(new[] { idA, idB }, id => Assert.Equal(System.Drawing.Color.Green, Ui.Invoke(() => Row(id).DefaultCellStyle.BackColor)));
                    // Percentages: no row shows more than 100 and the bar ends full.
                    Assert.InRange(most, 100, 100);
                    // The bar must reach its maximum, which is 200 with these two rows.
                    Assert.Equal((200, 200), Ui.Invoke(() => (upgrades.ProgressBar.Value, upgrades.ProgressBar.Maximum)));
                    Assert.Equal("72310.1.2.0.0", Preview.Device(() => Aibox.GetInfo(a.Device())).swver);
                    Assert.Equal("72210.1.0.0.0", Preview.Device(() => Aibox.GetInfo(b.Device())).swver);
                }
                finally
                {
                    (config.FWAI16, config.FWAI8, config.FWAI4) = saved;
                    // upgrades stays null if the window never opened, hence the null-conditional
                    // Close.
                    Ui.Invoke(() => { upgrades?.Close(); w.Close(); });
                    Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// Upgrades the ticked rows with these firmware files; close shuts WndUpgrades in the UI turn
        /// that opened it, before any device has answered.
        /// </summary>
        private void Upgrade(string fw16, string fw8, bool close, Action<WndUpgrades> check, params int[] ids)
        {
            string dir = TempDir();
            Assert.True(ProgramController.CheckUserLogin("ADMIN", "admin"));
            Config config = ProgramController.Config;
            var saved = (config.FWAI16, config.FWAI8, config.FWAI4);
            var w = Preview.Open(_app);
            try
            {
                (config.FWAI16, config.FWAI8, config.FWAI4) = (Firmware(dir, fw16, 100), Firmware(dir, fw8, 100), Firmware(dir, "72110.1.0.0.0", 100));
                Preview.WaitLoaded(w, ids);
                Tick(w, ids);
                // check receives the WndUpgrades even when it has been closed, and does its own
                // waiting.
                check(Ui.Invoke(() =>
                {
                    w.C<Button>("BtnSelUpgrade").PerformClick();
                    var upgrades = Application.OpenForms.OfType<WndUpgrades>().Single();
                    if (close) upgrades.Close();
                    return upgrades;
                }));
            }
            finally
            {
                (config.FWAI16, config.FWAI8, config.FWAI4) = saved;
                // ToArray copies the list first, because closing a form changes OpenForms during
                // the loop.
                Ui.Invoke(() => { foreach (var f in Application.OpenForms.OfType<WndUpgrades>().ToArray()) f.Close(); w.Close(); });
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UpgradeWithAFileNameWithoutFullVersionEndsRedAndFillsTheBar()
        {
            int id16 = _app.AddDevice("Kamera A", _app.Box16);
            int id8 = _app.AddDevice("Kamera B", _app.Box8);
            // fw16 is 72310, so the sixteen-source device is offered 72310.bin, a name without the
            // full version. The eight-source device gets the version it already runs.
            Upgrade("72310", "72210.1.0.0.0", false, upgrades =>
            {
                var grid = Ui.Invoke(() => upgrades.C<DataGridView>("DGVDeviceUpgrades"));
                DataGridViewRow Row(int id) => grid.Rows.Cast<DataGridViewRow>().First(r => (int)r.Cells["DevId"].Value == id);
                // Both devices must be done and the bar full, even though one row failed.
                Assert.True(Ui.WaitFor(() => upgrades.AllUpgradesDone && upgrades.ProgressBar.Value == upgrades.ProgressBar.Maximum, 30000));
                Assert.StartsWith("Aktualizacja niepowiodła się: ", Ui.Invoke(() => (string)Row(id16).Cells["DevProgressText"].Value));
                // The failed row must be red.
                Assert.Equal(System.Drawing.Color.Red, Ui.Invoke(() => Row(id16).DefaultCellStyle.BackColor));
                Assert.Equal("Urządzenie jest już aktualne", Ui.Invoke(() => (string)Row(id8).Cells["DevProgressText"].Value));
            }, id16, id8);
        }

        [Fact]
        public void UpgradeGoesOnToTheJournalAfterItsWindowIsClosed()
        {
            int id8 = _app.AddDevice("Kamera B", _app.Box8);
            // close is true, so the window is gone before any device answers. The journal must
            // still get exactly one already-current entry for the eight-source device, not zero
            // and not two.
            Upgrade("72310.1.0.0.0", "72210.1.0.0.0", true, upgrades => Assert.True(Ui.WaitFor(() =>
                Convert.ToInt32(_app.Scalar($"SELECT COUNT(*) FROM status WHERE DeviceId = {id8} AND Text LIKE 'Aktualizacja - Urządzenie jest już aktualne%'")) == 1)), id8);
        }
    }
}
