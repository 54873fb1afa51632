using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Data.SQLite;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Gardevan.Common;

namespace WebServerController {
    public partial class Status : Form {

        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem MenuActions;
        private ToolStripMenuItem MenuDiagnostic;
        private PictureBox PicturePreview;
        private Button ButtonDisarmStatus;
        private Button ButtonDevChangePass;
        private Button ButtonDevUpdate;
        private Button ButtonDevRestart;
        private StatusStrip StatusFooter;
        private ToolStripStatusLabel StatusDevices;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel StatusDevicesFaults;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel StatusDevicesToUpdate;
        private ToolStripMenuItem MenuUpdate;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem MenuChangePass;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem MenuArm;
        private ToolStripMenuItem MenuDisarm;
        private ToolStripMenuItem MenuRestart;
        private TabPage tabPage5;
        private GroupBox GroupOSD;
        private Button ButtonOSDRefresh;
        private Button ButtonOSDSave;
        private CheckBox CheckOSDzone;
        private CheckBox CheckOSDbbox;
        private CheckBox CheckOSDfiltered;
        private CheckBox CheckOSDtrajectory;
        private CheckBox CheckOSDdebug;
        private CheckBox CheckOSDclassname;
        private TabPage tabPage4;
        private GroupBox groupBox4;
        private TextBox InputEth2DNS1;
        private TextBox InputEth2Gate;
        private TextBox InputEth2Mask;
        private TextBox InputEth2IP;
        private CheckBox CheckEth2DHCP;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private GroupBox GroupEth1;
        private TextBox InputEth1DNS2;
        private TextBox InputEth1DNS1;
        private TextBox InputEth1Gate;
        private TextBox InputEth1Mask;
        private TextBox InputEth1IP;
        private CheckBox CheckEth1DHCP;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private TabPage TabPageSources;
        private TabPage tabPage1;
        private TextBox TextDevFW;
        private TextBox TextDevUptime;
        private TextBox TextDevModel;
        private TextBox TextDevCH;
        private TextBox TextDevMAC;
        private Label label1;
        private Label label2;
        private Label label7;
        private Label label6;
        private Label label4;
        private TabControl TabsContent;
        private ToolStripMenuItem MenuInfoDiagnostic;
        public DataGridView DataGridViewDevices;
        private GroupBox groupBox8;
        private RichTextBox TextGroupAddress;
        private GroupBox groupBox7;
        private RichTextBox TextGroupDesc;
        private RichTextBox TextDeviceDesc;
        private GroupBox GroupInfoDevice;
        private TextBox TextDeviceGroup;
        private Label label13;
        private TextBox TextDeviceName;
        private Label label5;
        private SplitContainer SplitContainer;
        private TabControl tabControl1;
        private TabPage tabPage3;
        private TabPage tabPage6;
        private Button ButtonDevOpen;
        private Button ButtonRefreshList;
        private CheckBox CheckAllDevices;
        private TextBox InputDeviceSearch;
        private DataGridView DataGridViewLogs;
        private DataGridView DataGridViewEvents;
        private DataGridViewTextBoxColumn LogId;
        private DataGridViewTextBoxColumn LogTime;
        private DataGridViewTextBoxColumn LogType;
        private DataGridViewTextBoxColumn LogUser;
        private DataGridViewTextBoxColumn LogIp;
        private DataGridViewTextBoxColumn LogParam;
        private DataGridViewTextBoxColumn EventId;
        private DataGridViewTextBoxColumn EventTime;
        private DataGridViewTextBoxColumn EventCh;
        private DataGridViewTextBoxColumn EventTitle;
        private DataGridViewTextBoxColumn EventClass;
        private DataGridViewTextBoxColumn EventName;
        private DataGridViewTextBoxColumn EventRuleName;
        private DataGridViewTextBoxColumn EventActions;
        private DataGridViewTextBoxColumn EventFR;
        private DataGridViewTextBoxColumn EventLPR;
        private DataGridViewTextBoxColumn EventVideoTime;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel StatusDeviceResponse;
        private TabPage tabPage2;
        private ComboBox SelectStreamQualitySingle;
        private ComboBox SelectStreamQualityAll;
        private ComboBox ComboSnapshotRes;
        private Label label20;
        private Label label19;
        private Label label18;
        private GroupBox GroupQualityOptions;
        private Button ButtonQualityRefresh;
        private Button ButtonQualitySave;
        private GroupBox GroupStream;
        private GroupBox GroupSnapshot;
        private GroupBox groupBox5;
        private GroupBox GroupETH;
        private Button ButtonETHRefresh;
        private Button ButtonETHSave;
        private ToolStripMenuItem MenuLoginLogout;
        private ToolStripTextBox MenuUserName;
        private DataGridViewCheckBoxColumn Selected;
        private DataGridViewTextBoxColumn DevArmed;
        private DataGridViewTextBoxColumn DevId;
        private DataGridViewTextBoxColumn DevName;
        private DataGridViewTextBoxColumn DevGroup;
        private DataGridViewTextBoxColumn DevModel;
        private DataGridViewTextBoxColumn DevFW;
        private DataGridViewTextBoxColumn DevIp;
        private DataGridViewTextBoxColumn DevPort;
        private DataGridViewTextBoxColumn DevUpdates;
        private DataGridViewTextBoxColumn DevDiag;
        private DataGridViewTextBoxColumn DeviceStatus;
        private Label label3;
        private TabPage tabPage7;
        private GroupBox groupBox3;
        private GroupBox groupBox6;
        private Button ButtonHttpActionRefresh;
        private Button ButtonHttpActionSave;
        private RichTextBox TextHttpActionMessage;
        private Label label27;
        private ComboBox ComboHttpActionPost;
        private ComboBox ComboHttpActionPre;
        private CheckBox CheckHttpActionImages;
        private Label label26;
        private ComboBox ComboHttpActionAuth;
        private TextBox TextHttpActionPass;
        private TextBox TextHttpActionLogin;
        private Label label25;
        private ComboBox ComboHttpActionMethod;
        private Label label24;
        private TextBox TextHttpActionUrl;
        private Label label23;
        private ComboBox ComboHttpActionType;
        private Label label22;
        private TextBox TextHttpActionName;
        private Label label21;
        private ToolStripMenuItem viewToolStripMenuItem;

        /// <summary>
        /// Static event, so one UpdateDevices_Event call reaches every Status form that subscribed
        /// in its constructor, not only the one that raised it.
        /// </summary>
        public static event EventHandler UpdateDevices;
        
        /// <summary>
        /// Read only when the footer is rebuilt in LoadDevicesGrid, so a new value shows after the
        /// next list load.
        /// </summary>
        public Int32 DevInFailure = 0;
        /// <summary>
        /// Zero means no device is selected; ResetInfo restores it and PicturePreview_Click tests
        /// for it.
        /// </summary>
        private Int32 SelDevId = 0;
        private Int32 SelDevRowIndex = 0;
        private DeviceInfo SelectedDevInfo = null;
        private Gardevan.Aibox.AIDevice SelectedDev = null;
        /// <summary>
        /// While true, selecting a device leaves the update button disabled.
        /// </summary>
        bool IsUpgradeRun = false;
        private IContainer components = null;

        public Status() {
            InitializeComponent();
            UpdateDevices += new EventHandler(UpdateDevices_Handler);
            // The details panel stays hidden until a device that answers is selected.
            this.SplitContainer.Panel2Collapsed = true;
            this.Text = ProgramController.AppName + " - " + Translate.T("Status");
            this.LoadDevicesGrid();
        }

        /// <summary>
        /// BeginInvoke queues the action on the UI thread and returns at once. Background tasks
        /// must route control updates through here, and the form's handle must exist by then.
        /// </summary>
        private void UI(Action action) {
            this.BeginInvoke(action);
        }

        /// <summary>
        /// The form passed in becomes the sender; the null check covers the case where no form has
        /// subscribed yet.
        /// </summary>
        public static void UpdateDevices_Event(Form frm) {
            if (UpdateDevices != null) UpdateDevices(frm, new EventArgs());
        }

        private void UpdateDevices_Handler(object sender, EventArgs e) {
            // Setting the placeholder raises TextChanged when the text differs, and that handler
            // already reloads the full list before the explicit reload below.
            this.InputDeviceSearch.Text = Translate.T("Wyszukaj (wpisz minimum 3 znaki) ...");
            this.ResetInfo();
            this.LoadDevicesGrid();
        }

        /// <summary>
        /// Clears the selected device and the detail views, and leaves the close itself to proceed.
        /// </summary>
        private void Status_FormClosing(object sender, FormClosingEventArgs e) {
            this.InputDeviceSearch.Text = Translate.T("Wyszukaj (wpisz minimum 3 znaki) ...");
            this.ResetInfo();
        }

        private void LoadDevicesGrid(String FindName = null) {
            // The shared connection is opened on first use and then left open for the other
            // queries in this form.
            if (ProgramController._DbConnection.State != ConnectionState.Open) ProgramController._DbConnection.Open();
            SQLiteCommand cmd;
            // A null or whitespace-only FindName lists every device.
            if (FindName != null && !String.IsNullOrWhiteSpace(FindName)) {
                cmd = new SQLiteCommand("SELECT devices.*, groups.Name AS GName FROM devices LEFT JOIN groups ON devices.ObjectId = groups.Id WHERE devices.Name LIKE @name || '%' ORDER BY Name ASC", ProgramController._DbConnection);
                // The value is wrapped in % here and the SQL appends another, so "cam" becomes
                // "%cam%%" and matches any name containing "cam".
                cmd.Parameters.Add(new SQLiteParameter("@name", "%" + FindName + "%"));
            } else {
                cmd = new SQLiteCommand("SELECT devices.*, groups.Name AS GName FROM devices LEFT JOIN groups ON devices.ObjectId = groups.Id ORDER BY Name ASC", ProgramController._DbConnection);
            }

            // Rows and the detail panel are cleared only once the query has run, so a failing
            // query leaves the old list in place.
            using (SQLiteDataReader _mysqlReader = cmd.ExecuteReader()) {
                this.DataGridViewDevices.Rows.Clear();
                this.ResetInfo();
                Int32 index = 0;
                while (_mysqlReader.Read()) {
                    index++;
                    // Values are positional and must follow the grid's column order; null leaves
                    // the check box unset. A missing group shows "Brak", a missing firmware
                    // "Nieodświeżono", and AutoUpdate/AutoDiag show "Tak" only for the value 1.
                    DataGridViewDevices.Rows.Add(null,
                        Translate.T("Nieodświeżono"),
                        _mysqlReader.GetValue(_mysqlReader.GetOrdinal("Id")),
                        _mysqlReader.GetValue(_mysqlReader.GetOrdinal("Name")),
                        _mysqlReader.IsDBNull(_mysqlReader.GetOrdinal("GName")) ? Translate.T("Brak") : _mysqlReader.GetValue(_mysqlReader.GetOrdinal("GName")),
                        Gardevan.Aibox.Aibox.ModelType(Convert.ToInt32(_mysqlReader.GetValue(_mysqlReader.GetOrdinal("Type")))),
                        _mysqlReader.IsDBNull(_mysqlReader.GetOrdinal("DevFW")) ? Translate.T("Nieodświeżono") : _mysqlReader.GetValue(_mysqlReader.GetOrdinal("DevFW")),
                        _mysqlReader.GetValue(_mysqlReader.GetOrdinal("DevIP")),
                        _mysqlReader.GetValue(_mysqlReader.GetOrdinal("DevPort")),
                        Convert.ToInt32(_mysqlReader.GetValue(_mysqlReader.GetOrdinal("AutoUpdate"))) == 1 ? Translate.T("Tak") : Translate.T("Nie"),
                        Convert.ToInt32(_mysqlReader.GetValue(_mysqlReader.GetOrdinal("AutoDiag"))) == 1 ? Translate.T("Tak") : Translate.T("Nie")
                    );
                }
                // Counts only the rows loaded, so after a search the footer shows the number of
                // matches, not all devices.
                StatusDevices.Text = String.Format(Translate.T("Urządzeń: {0}"), index);
                StatusDevicesFaults.Text = String.Format(Translate.T("W awarii: {0}"), DevInFailure);
            }
            // No row starts out selected; details are loaded only from CellClick.
            DataGridViewDevices.ClearSelection();
        }

        /// <summary>
        /// Column 0 is the check box column; every row is set to the header check box state.
        /// </summary>
        private void CheckAllDevices_CheckedChanged(object sender, EventArgs e) {
            foreach (DataGridViewRow row in DataGridViewDevices.Rows) {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[0];
                cell.Value = CheckAllDevices.Checked;
            }
        }

        private void InputDeviceSearch_Enter(object sender, EventArgs e) {
            // The placeholder is recognised by its translated text, so every place that sets or
            // tests it must use the same Translate.T key.
            if (this.InputDeviceSearch.Text == Translate.T("Wyszukaj (wpisz minimum 3 znaki) ...")) this.InputDeviceSearch.Text = "";
        }

        private void InputDeviceSearch_Leave(object sender, EventArgs e) {
            if (String.IsNullOrWhiteSpace(this.InputDeviceSearch.Text)) this.InputDeviceSearch.Text = Translate.T("Wyszukaj (wpisz minimum 3 znaki) ...");
        }

        private void InputDeviceSearch_TextChanged(object sender, EventArgs e) {
            String name = this.InputDeviceSearch.Text.Trim();
            // Searches only with at least 3 characters after trimming. Other text is compared
            // first so the placeholder never reaches the search.
            if(name != Translate.T("Wyszukaj (wpisz minimum 3 znaki) ...") && name.Length > 2) {
                DataGridViewDevices.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.LoadDevicesGrid(name);
                // Of the filtered rows, only the first whose name equals the search text exactly
                // (case-sensitive) is selected.
                foreach (DataGridViewRow row in DataGridViewDevices.Rows) {
                    if (row.Cells["DevName"].Value.ToString().Equals(name)) {
                        row.Selected = true;
                        break;
                    }
                }
            } else {
                // Shorter non-blank text restores the full list. Blank text, as left by the Enter
                // handler, reloads nothing.
                if(!String.IsNullOrWhiteSpace(this.InputDeviceSearch.Text)) this.LoadDevicesGrid();
            }
        }

        private void ButtonRefreshList_Click(object sender, EventArgs e) {
            this.InputDeviceSearch.Text = Translate.T("Wyszukaj (wpisz minimum 3 znaki) ...");
            ResetInfo();
            this.LoadDevicesGrid();
            CalsaLia.App.RefreshStatus(true);
        }

        private void DeviceContentClick(object sender, DataGridViewCellEventArgs e) {
            DataGridView dgv = (DataGridView)sender;
            // Commits the pending check box edit so cell.Value below holds the state after the
            // click, not before it.
            dgv.EndEdit();
            if (dgv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && e.RowIndex >= 0) {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)dgv.Rows[e.RowIndex].Cells["Selected"];
                if (Convert.ToBoolean(cell.Value)) {
                    Console.WriteLine("sel");
                } else {
                    Console.WriteLine("unsel");
                }
                // Ticking a box should not leave the row highlighted as selected.
                DataGridViewDevices.ClearSelection();
            }
        }

        /// <summary>
        /// True only when exactly one row changed; an Id with no row gives false.
        /// </summary>
        private bool UpdateDevicePass(Int32 Id, String Pass) {
            // The ? markers bind by position, so the order of the Add calls decides the values,
            // not the names given.
            using (SQLiteCommand cmd = new SQLiteCommand("UPDATE devices SET DevPass = ? WHERE Id = ?", ProgramController._DbConnection)) {
                cmd.Parameters.AddWithValue("DevPass", Pass);
                cmd.Parameters.AddWithValue("Id", Id);
                int RowAffected = cmd.ExecuteNonQuery();
                if (RowAffected != 1) return false;
                return true;
            }
        }

        /// <summary>
        /// Static so it can be called without a form instance. Same one-row rule and positional
        /// binding as UpdateDevicePass.
        /// </summary>
        public static bool UpdateDeviceFW(Int32 Id, String Version) {
            using (SQLiteCommand cmd = new SQLiteCommand("UPDATE devices SET DevFW = ? WHERE Id = ?", ProgramController._DbConnection)) {
                cmd.Parameters.AddWithValue("DevPass", Version);
                cmd.Parameters.AddWithValue("Id", Id);
                int RowAffected = cmd.ExecuteNonQuery();
                if (RowAffected != 1) return false;
                return true;
            }
        }

        /// <summary>
        /// Returns null when no device has this Id. The LEFT JOIN gives NULL group columns for a
        /// device without a group; NULL or empty group name becomes "Brak", and address and
        /// description become empty strings.
        /// </summary>
        private DeviceInfo GetDevInfo(Int32 Id) {
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT devices.*, groups.Name AS GName, groups.Address AS GAddress, groups.Desc AS GDesc FROM devices LEFT JOIN groups ON devices.ObjectId = groups.Id WHERE devices.Id = ?", ProgramController._DbConnection)) {
                cmd.Parameters.Add(new SQLiteParameter("Id", Id));
                using (SQLiteDataReader reader = cmd.ExecuteReader()) {
                    if (reader.Read()) {
                        DeviceInfo info = new DeviceInfo {
                            Name = reader.GetString(reader.GetOrdinal("Name")),
                            Type = Gardevan.Aibox.Aibox.ModelType(Convert.ToInt32(reader.GetValue(reader.GetOrdinal("Type")))),
                            TypeId = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("Type"))),
                            Desc = reader.GetString(reader.GetOrdinal("Desc")),
                            HttpType = reader.GetString(reader.GetOrdinal("DevHttpType")),
                            Ip = reader.GetString(reader.GetOrdinal("DevIP")),
                            Port = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("DevPort"))),
                            GroupName = reader.GetValue(reader.GetOrdinal("GName")).ToString() == "" ? Translate.T("Brak") : reader.GetString(reader.GetOrdinal("GName")),
                            GroupAddress = reader.GetValue(reader.GetOrdinal("GAddress")).ToString(),
                            GroupDesc = reader.GetValue(reader.GetOrdinal("GDesc")).ToString()
                        };
                        return info;
                    } else return null;
                }
            }
        }

        /// <summary>
        /// Reads connection data, including credentials, fresh from the database on each call; null
        /// when the Id has no row.
        /// </summary>
        private Gardevan.Aibox.AIDevice GetDevSettings(Int32 Id) {
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM devices WHERE Id = ?", ProgramController._DbConnection)) {
                cmd.Parameters.Add(new SQLiteParameter("Id", Id));
                using (SQLiteDataReader reader = cmd.ExecuteReader()) {
                    if (reader.Read()) {
                        Gardevan.Aibox.AIDevice info = new Gardevan.Aibox.AIDevice {
                            Type = reader.GetString(reader.GetOrdinal("DevHttpType")),
                            Ip = reader.GetString(reader.GetOrdinal("DevIp")),
                            Port = reader.GetInt32(reader.GetOrdinal("DevPort")),
                            User = reader.GetString(reader.GetOrdinal("DevUser")),
                            Pass = reader.GetString(reader.GetOrdinal("DevPass"))
                        };
                        return info;
                    } else return null;
                }
            }
        }

        /// <summary>
        /// Header clicks (negative row) and clicks in the check box column do not open device
        /// details.
        /// </summary>
        private void DataGridViewDevices_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0 || DataGridViewDevices.CurrentCell.ColumnIndex.Equals(0)) return;
            // Clears the previous device first, which also hides the panel; it reappears only for
            // a device that answers.
            this.ResetInfo();
            // Any exception thrown directly in this handler is only written to the console,
            // leaving the view partly filled.
            try {
                SelDevId = Convert.ToInt32(DataGridViewDevices.Rows[e.RowIndex].Cells["DevId"].Value);
                SelDevRowIndex = e.RowIndex;
                SelectedDevInfo = this.GetDevInfo(SelDevId);
                SelectedDev = this.GetDevSettings(SelDevId);

                TextDeviceName.Text = SelectedDevInfo.Name;
                TextDeviceGroup.Text = SelectedDevInfo.GroupName;
                TextDeviceDesc.Text = SelectedDevInfo.Desc;
                TextGroupDesc.Text = SelectedDevInfo.GroupDesc;
                TextGroupAddress.Text = SelectedDevInfo.GroupAddress;

                // The panel and the three background queries run only when Valid.IsOnline returns
                // true for the stored IP and port; otherwise a message box is shown.
                if (Valid.IsOnline(SelectedDev.Ip, SelectedDev.Port)) {
                    ButtonDevUpdate.Enabled = !IsUpgradeRun;
                    SplitContainer.Panel2Collapsed = false;

                    ButtonDisarmStatus.Text = Translate.T("ŁĄCZENIE ...");

                    // Device info, events and logs are fetched concurrently on pool threads;
                    // results reach the controls through UI.
                    Task GetDeviceInfo = Task.Factory.StartNew(async () => {
                        JObject device = await Gardevan.Aibox.Aibox.GetDeviceInfo(SelectedDev);
                        if(device != null) {
                            // Only a reply carrying "code" equal to 0 is read; any other reply
                            // shows the decoding error.
                            if (device.ContainsKey("code") && (int)device["code"] == 0) {
                                string DevicePub = device["pub"].ToString();
                                string SerialNo = device["serialno"].ToString();
                                string HardwareId = device["hw_id"].ToString();

                                string FirmwareId = device["fw_id"].ToString();
                                string DeviceModel = Gardevan.Aibox.Aibox.ModelName(int.Parse(device["model"].ToString()));

                                // Takes the first "v<major>.<minor>.<patch>" in fw_id. For
                                // "v2.10.4", verData[0] is "firmware/v2.10.4" and verData[2] is
                                // "2_10_4".
                                Match versionMatch = Regex.Match(FirmwareId, @"v(\d+)\.(\d+)\.(\d+)");
                                if (versionMatch.Success) {
                                    string[] verData = new string[3];
                                    verData[0] = "firmware/" + versionMatch.Groups[0].Value;
                                    verData[1] = Enum.GetName(typeof(Gardevan.Aibox.Model), HardwareId) ?? Gardevan.Aibox.Model.Enigma.ToString();
                                    verData[2] = versionMatch.Groups[1] + "_" + versionMatch.Groups[2] + "_" + versionMatch.Groups[3];
                                    string JSON = await Gardevan.Loader.GetLatestVersion(verData);
                                    // A null reply and Loader.UpdateError both count as a failed
                                    // check and reset the button to "Sprawdź aktualizację".
                                    if (JSON != null && !Gardevan.Loader.UpdateError) {
                                        var jsonData = JsonConvert.DeserializeObject<Dictionary<string, JToken>>(JSON);
                                        String JsonVersionMatch = jsonData["version"].ToString();
                                        // The server reports versions as "X_Y_Z"; "3_0_1" is shown
                                        // as "3.0.1", and text that does not match is shown
                                        // unchanged.
                                        Match jsonDataMatch = Regex.Match(JsonVersionMatch, @"(\d+)_(\d+)_(\d+)");
                                        if(jsonDataMatch.Success) {
                                            JsonVersionMatch = jsonDataMatch.Groups[1] + "." + jsonDataMatch.Groups[2] + "." + jsonDataMatch.Groups[3];
                                        }
                                        // Runs on the UI thread because it changes the update
                                        // button.
                                        UI((Action)delegate {
                                            bool New = Int32.Parse(versionMatch.Groups[1].Value) < Int32.Parse(jsonDataMatch.Groups[1].Value) || Int32.Parse(versionMatch.Groups[2].Value) < Int32.Parse(jsonDataMatch.Groups[2].Value) || Int32.Parse(versionMatch.Groups[3].Value) < Int32.Parse(jsonDataMatch.Groups[3].Value);
                                            if (New) {
                                                ButtonDevUpdate.Text = Translate.T("Zaktualizuj FW do wersji ") + JsonVersionMatch;
                                                ButtonDevUpdate.BackColor = Color.LightSkyBlue;
                                                ButtonDevUpdate.ForeColor = Color.Black;
                                            } else {
                                                ButtonDevUpdate.Text = Translate.T("Brak aktualizacji");
                                                ButtonDevUpdate.BackColor = SystemColors.Control;
                                                ButtonDevUpdate.ForeColor = Color.Black;
                                            }
                                        });
                                    } else {
                                        UI((Action)delegate {
                                            ButtonDevUpdate.Text = Translate.T("Sprawdź aktualizację");
                                            ButtonDevUpdate.BackColor = SystemColors.Control;
                                            ButtonDevUpdate.ForeColor = Color.Black;
                                        });
                                        Gardevan.Loader.Error("Gardevan Loader: Brak wyników / błąd\nMożliwa awaria wtyczki Loader.dll lub problem z połączeniem do serwera aktualizacji.");
                                    }
                                } else {
                                    Gardevan.Loader.Error("Avary Loader: Incorrect/malformed Version: " + FirmwareId);
                                }
                                // Stores the raw fw_id in the database even when the version
                                // pattern did not match, then mirrors it into the grid on the UI
                                // thread.
                                UpdateDeviceFW(Convert.ToInt32(DataGridViewDevices.Rows[e.RowIndex].Cells["DevId"].Value), FirmwareId);
                                UI((Action)delegate {
                                    DataGridViewDevices.Rows[e.RowIndex].Cells["DevFW"].Value = FirmwareId;
                                });
                                TextDevModel.Text = DeviceModel;
                                TextDevCH.Text = device["ch_num"].ToString();
                                TextDevMAC.Text = device["mac"].ToString();
                                // Shows fw_id up to its first underscore, so "v2.10.4_x" is shown
                                // as "v2.10.4".
                                TextDevFW.Text = FirmwareId.Substring(0, FirmwareId.IndexOf("_"));
                            } else {
                                Error(Translate.T("Dekodowanie danych urządzenia nie powidodło sie. Lub odpowiedz ze strony urządzenia jest jest w nieodpowiednim formacie."));
                            }
                        } else {
                            Error(Translate.T("Dekodowanie danych urządzenia nie powidodło sie. Lub odpowiedz ze strony urządzenia jest jest w nieodpowiednim formacie."));
                        }
                    });
                    // Runs only when the task faults, and on the context captured here, which is
                    // the UI thread because CellClick runs there.
                    GetDeviceInfo.ContinueWith((t) => {
                        if (t.IsFaulted) {
                            Error(Translate.T("Dekodowanie danych urządzenia nie powidodło sie. Lub odpowiedz ze strony urządzenia jest jest w nieodpowiednim formacie."));
                        }
                    }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());

                    _ = Task.Run(async () => {
                        _ = Gardevan.Aibox.Aibox.GetDisarmStatus(SelectedDev);
                        // Asks only for events dated today.
                        var EventsList = await Gardevan.Aibox.Aibox.EventsList(SelectedDev, DateTime.Now.ToString("yyyy-MM-dd"));
                        if (EventsList != null) {
                            if (EventsList.ContainsKey("code") && (int)EventsList["code"] == 0) {
                                int EvNum = EventsList["num"] == null ? 0 : int.Parse(EventsList["num"].ToString());
                                JArray msg_list = EventsList["msg_list"] as JArray;
                                if (msg_list != null && msg_list.Count > 0) {
                                    foreach (var EvData in msg_list) {
                                        // Operation log entries are skipped here because the Logs
                                        // tab covers them; only detection and plate-reading types
                                        // become rows.
                                        switch ((string)EvData["type"]) {
                                            case "operation_log":
                                            case "sys_operation_log":
                                                break;

                                            case "feature_data":
                                            case "feature_repute_data":
                                            case "lpr_data":
                                            case "lpr_result":
                                                UI((Action)delegate {
                                                    // Each row goes in at index 0, so the grid ends up
                                                    // in reverse order of msg_list. The eleven values
                                                    // must follow the events grid's column order.
                                                    DataGridViewEvents.Rows.Insert(0,
                                                        EvData["id"],
                                                        EvData["time"],
                                                        EvData["ch"],
                                                        EvData["desc"],
                                                        EvData["class_name"],
                                                        EvData["object"],
                                                        EvData["rule_name"],
                                                        EvData["actions"],
                                                        EvData["face_property"],
                                                        EvData["license_number"],
                                                        EvData.SelectToken("video.time")
                                                    );
                                                    DataGridViewEvents.ClearSelection();
                                                });
                                                break;
                                        }
                                    }
                                } else {
                                    // An empty or missing msg_list is only logged; the grid stays
                                    // empty.
                                    Gardevan.Loader.Info("Gardevan-AiBox [" + SelectedDev.Ip + "]: Brak wyników wyszukiwania dla zdarzeń");
                                }
                            }
                        }
                    });

                    _ = Task.Run(async () => {
                        // Requests logs from a fixed start date up to today.
                        var LogsList = await Gardevan.Aibox.Aibox.GetLog(SelectedDev, "2021-01-01", DateTime.Now.ToString("yyyy-MM-dd"));
                        if (LogsList != null) {
                            if (LogsList.ContainsKey("code") && (int)LogsList["code"] == 0) {
                                int LogNum = LogsList["num"] == null ? 0 : int.Parse(LogsList["num"].ToString());
                                JArray msg_list = LogsList["msg_list"] as JArray;
                                if (msg_list != null && msg_list.Count > 0) {
                                    foreach (var LogData in msg_list) {
                                        // One UI post per entry; each goes in at the top,
                                        // reversing msg_list order as in the events grid.
                                        UI((Action)delegate {
                                            DataGridViewLogs.Rows.Insert(0,
                                                LogData["id"],
                                                LogData["time"],
                                                LogData["type"],
                                                LogData["user"].Value<string>("name"),
                                                LogData["user"].Value<string>("ip"),
                                                LogData["user"].Value<string>("param")
                                            );
                                            DataGridViewLogs.ClearSelection();
                                        });
                                    }
                                }
                            }
                        }
                    });
                } else {
                    MessageBox.Show("" + SelectedDevInfo.Name + Environment.NewLine + Translate.T("Wybrane Urządzenie nie odpowiada !!!"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } catch (Exception ex) {
                Console.WriteLine("EX in" + ex.Message + "TRACE: " + ex.StackTrace);
            }

        }

        /// <summary>
        /// Returns the form to its no-selection state: Id 0, panel hidden, both grids cleared and
        /// all detail fields set to placeholders.
        /// </summary>
        private void ResetInfo() {
            this.SelDevId = 0;
            this.SelDevRowIndex = 0;
            this.SelectedDevInfo = null;
            this.SelectedDev = null;
            this.SplitContainer.Panel2Collapsed = true;
            this.DataGridViewEvents.Rows.Clear();
            this.DataGridViewLogs.Rows.Clear();
            TextDevModel.Text = "-";
            TextDevCH.Text = "-";
            TextDevMAC.Text = "-";
            TextDevUptime.Text = "-";
            TextDevFW.Text = "-";
            ButtonDisarmStatus.Text = Translate.T("STATUS ?");
            ButtonDisarmStatus.BackColor = Color.White;
            ButtonDisarmStatus.ForeColor = Color.Black;
            // A fresh Bitmap is built on every reset, so the preview never shares an image object
            // with the resource.
            PicturePreview.Image = new Bitmap(WebServerController.Properties.Resources.boot);
            TextDeviceName.Text = "-";
            TextDeviceGroup.Text = "-";
            TextDeviceDesc.Text = "";
            TextGroupDesc.Text = "";
            TextGroupAddress.Text = "";
            // The next device opens on the first tab.
            this.TabsContent.SelectedIndex = 0;

            this.CheckEth1DHCP.Checked = false;
            this.InputEth1IP.Text = "-";
            this.InputEth1Mask.Text = "-";
            this.InputEth1Gate.Text = "-";
            this.InputEth1DNS1.Text = "-";
            this.InputEth1DNS2.Text = "-";

            this.CheckEth2DHCP.Checked = false;
            this.InputEth2IP.Text = "-";
            this.InputEth2Mask.Text = "-";
            this.InputEth2Gate.Text = "-";
            this.InputEth2DNS1.Text = "-";

            this.CheckOSDbbox.Checked = false;
            this.CheckOSDclassname.Checked = false;
            this.CheckOSDdebug.Checked = false;
            this.CheckOSDfiltered.Checked = false;
            this.CheckOSDtrajectory.Checked = false;
            this.CheckOSDzone.Checked = false;

            // Each of these combo boxes must already hold at least one item, because setting index
            // 0 on an empty one throws.
            this.ComboHttpActionType.SelectedIndex = 0;
            this.ComboHttpActionMethod.SelectedIndex = 0;
            this.ComboHttpActionAuth.SelectedIndex = 0;
            this.ComboHttpActionPre.SelectedIndex = 0;
            this.ComboHttpActionPost.SelectedIndex = 0;
            this.CheckHttpActionImages.Checked = false;
            this.TextHttpActionName.Text = "";
            this.TextHttpActionUrl.Text = "";
            this.TextHttpActionLogin.Text = "";
            this.TextHttpActionPass.Text = "";
            this.TextHttpActionMessage.Text = "";
        }

        private void PicturePreview_Click(object sender, EventArgs e) {
            // Opens nothing when an ImagePreview form is already open.
            if (Application.OpenForms.OfType<ImagePreview>().Count() == 1) return;
            if (SelDevId != 0) {
                using (ImagePreview Preview = new ImagePreview()) {
                    // Settings are read again from the database, so the preview uses the current
                    // stored credentials rather than the cached SelectedDev.
                    Gardevan.Aibox.AIDevice Dev = this.GetDevSettings(SelDevId);
                    Preview.Device = Dev;
                    Preview.ShowDialog();
                }
            }
        }
    }
}
