/*
 * Lists devices from a SQLite `devices` table joined to `groups` in a grid, and shows a detail
 * panel for the clicked row that mixes stored data with live data fetched from the device.
 * LoadDevicesGrid fills the grid, and ResetInfo clears the selection state and every detail
 * control; the grid is reloaded after ResetInfo on refresh, on search and when the static
 * UpdateDevices event fires. A row click reads the device's stored record and connection settings
 * and, if the device answers, starts background work. One task fetches info, the armed state and a
 * snapshot, while two loops poll system logs and event logs every 4 seconds. All background
 * results reach controls through BeginInvoke. The loops stop once SelDevId or SelectedDev no
 * longer match what they started with, which ResetInfo or a new click brings about.
 */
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
using Gardevan.Aibox;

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
        /// <summary>
        /// The only control field declared public, so code outside this class can reach the device
        /// grid directly.
        /// </summary>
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
        /// <summary>
        /// Checkbox column whose cell DeviceContentClick reads by the name "Selected" after
        /// committing the edit.
        /// </summary>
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
        /// Static, so every Status instance that has subscribed in its constructor is notified when
        /// any form calls UpdateDevices_Event.
        /// </summary>
        public static event EventHandler UpdateDevices;
        
        /// <summary>
        /// Read by LoadDevicesGrid to fill the fault counter in the footer each time the grid is
        /// rebuilt.
        /// </summary>
        public Int32 DevInFailure = 0;
        /// <summary>
        /// Id of the clicked device, or 0 when nothing is selected. The polling loops in
        /// DataGridViewDevices_CellClick compare against it and stop when it changes or becomes 0.
        /// </summary>
        private Int32 SelDevId = 0;
        /// <summary>
        /// Row index of the current selection, set on a row click and put back to 0 by ResetInfo.
        /// </summary>
        private Int32 SelDevRowIndex = 0;
        private DeviceInfo SelectedDevInfo = null;
        /// <summary>
        /// Connection settings of the selected device. The polling loops compare this reference
        /// with the object they captured, so even a new click on the same row, which loads a new
        /// object, ends the old loops.
        /// </summary>
        private Gardevan.Aibox.AIDevice SelectedDev = null;
        /// <summary>
        /// While true, the device update button stays disabled when a reachable device is selected.
        /// </summary>
        bool IsUpgradeRun = false;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because the subscription handler, the panel collapse
        /// and LoadDevicesGrid all touch controls it creates. The grid is filled once here, so the
        /// window opens with the full unfiltered list.
        /// </summary>
        public Status() {
            InitializeComponent();
            UpdateDevices += new EventHandler(UpdateDevices_Handler);
            this.SplitContainer.Panel2Collapsed = true;
            this.Text = ProgramController.AppName + " - " + Translate.T("Status");
            this.LoadDevicesGrid();
        }

        /// <summary>
        /// Posts the action to this form's UI thread and returns without waiting. Background tasks
        /// use it to change footer labels they may not touch directly.
        /// </summary>
        private void UI(Action action) {
            this.BeginInvoke(action);
        }

        /// <summary>
        /// Raises the static event with the given form as sender. The null check skips the call
        /// when no Status instance has subscribed.
        /// </summary>
        public static void UpdateDevices_Event(Form frm) {
            if (UpdateDevices != null) UpdateDevices(frm, new EventArgs());
        }

        /// <summary>
        /// Restores the search placeholder, drops any selection and reloads the full list. If the
        /// box held other text, setting the placeholder raises TextChanged, and its else branch
        /// reloads the full list as well.
        /// </summary>
        private void UpdateDevices_Handler(object sender, EventArgs e) {
            this.InputDeviceSearch.Text = Translate.T("Wyszukaj (wpisz minimum 3 znaki) ...");
            this.ResetInfo();
            this.LoadDevicesGrid();
        }

        /// <summary>
        /// Only clears the search box and the detail state; the close is neither cancelled nor
        /// otherwise changed. Zeroing the selection also lets any running polling loops end.
        /// </summary>
        private void Status_FormClosing(object sender, FormClosingEventArgs e) {
            this.InputDeviceSearch.Text = Translate.T("Wyszukaj (wpisz minimum 3 znaki) ...");
            this.ResetInfo();
        }

        /// <summary>
        /// Opens the shared connection on demand, so callers need not open it. With a search term
        /// the bound value is already wrapped in '%' and the SQL appends one more: "cam" becomes
        /// "%cam%%", which matches names containing "cam". Without a term every device is listed,
        /// sorted by name.
        /// </summary>
        private void LoadDevicesGrid(String FindName = null) {
            if (ProgramController._DbConnection.State != ConnectionState.Open) ProgramController._DbConnection.Open();
            SQLiteCommand cmd;
            if (FindName != null && !String.IsNullOrWhiteSpace(FindName)) {
                cmd = new SQLiteCommand("SELECT devices.*, groups.Name AS GName FROM devices LEFT JOIN groups ON devices.ObjectId = groups.Id WHERE devices.Name LIKE @name || '%' ORDER BY Name ASC", ProgramController._DbConnection);
                cmd.Parameters.Add(new SQLiteParameter("@name", "%" + FindName + "%"));
            } else {
                cmd = new SQLiteCommand("SELECT devices.*, groups.Name AS GName FROM devices LEFT JOIN groups ON devices.ObjectId = groups.Id ORDER BY Name ASC", ProgramController._DbConnection);
            }

            // The rows are cleared and ResetInfo runs before reading, so the grid and the detail
            // panel never show a device from the previous load. Each row starts with an empty
            // checkbox and a not-refreshed armed state; the armed state is replaced only when that
            // row is clicked and the device answers.
            using (SQLiteDataReader reader = cmd.ExecuteReader()) {
                this.DataGridViewDevices.Rows.Clear();
                this.ResetInfo();
                Int32 index = 0;
                while (reader.Read()) {
                    // Counts the rows added, and this count becomes the device total in the
                    // footer.
                    index++;
                    DataGridViewDevices.Rows.Add(null,
                        Translate.T("Nieodświeżono"),
                        reader.GetValue(reader.GetOrdinal("Id")),
                        reader.GetValue(reader.GetOrdinal("Name")),
                        reader.IsDBNull(reader.GetOrdinal("GName")) ? Translate.T("Brak") : reader.GetValue(reader.GetOrdinal("GName")),
                        Gardevan.Aibox.Aibox.ModelType(Convert.ToInt32(reader.GetValue(reader.GetOrdinal("Type")))),
                        reader.IsDBNull(reader.GetOrdinal("DevFW")) ? Translate.T("Nieodświeżono") : reader.GetValue(reader.GetOrdinal("DevFW")),
                        reader.GetValue(reader.GetOrdinal("DevIP")),
                        reader.GetValue(reader.GetOrdinal("DevPort")),
                        Convert.ToInt32(reader.GetValue(reader.GetOrdinal("AutoUpdate"))) == 1 ? Translate.T("Tak") : Translate.T("Nie"),
                        Convert.ToInt32(reader.GetValue(reader.GetOrdinal("AutoDiag"))) == 1 ? Translate.T("Tak") : Translate.T("Nie")
                    );
                }
                StatusDevices.Text = String.Format(Translate.T("Urządzeń: {0}"), index);
                StatusDevicesFaults.Text = String.Format(Translate.T("W awarii: {0}"), DevInFailure);
            }
            // Leaves no row highlighted after a reload, so nothing looks selected until the user
            // clicks.
            DataGridViewDevices.ClearSelection();
        }

        /// <summary>
        /// Sets the first cell of every row to the check-all state. That cell is cast as a checkbox
        /// cell, so the first column has to stay the checkbox column.
        /// </summary>
        private void CheckAllDevices_CheckedChanged(object sender, EventArgs e) {
            foreach (DataGridViewRow row in DataGridViewDevices.Rows) {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[0];
                cell.Value = CheckAllDevices.Checked;
            }
        }

        /// <summary>
        /// Emulates placeholder text: the hint is removed on focus only if it is still the exact
        /// translated hint, so text the user typed is kept.
        /// </summary>
        private void InputDeviceSearch_Enter(object sender, EventArgs e) {
            if (this.InputDeviceSearch.Text == Translate.T("Wyszukaj (wpisz minimum 3 znaki) ...")) this.InputDeviceSearch.Text = "";
        }

        /// <summary>
        /// Puts the hint back when the box is left empty or holds only whitespace.
        /// </summary>
        private void InputDeviceSearch_Leave(object sender, EventArgs e) {
            if (String.IsNullOrWhiteSpace(this.InputDeviceSearch.Text)) this.InputDeviceSearch.Text = Translate.T("Wyszukaj (wpisz minimum 3 znaki) ...");
        }

        /// <summary>
        /// Filters only from 3 trimmed characters on. For example, "ca" falls to the else branch
        /// and shows the full list, while "cam" runs the filtered query.
        /// </summary>
        private void InputDeviceSearch_TextChanged(object sender, EventArgs e) {
            String name = this.InputDeviceSearch.Text.Trim();
            if(name != Translate.T("Wyszukaj (wpisz minimum 3 znaki) ...") && name.Length > 2) {
                DataGridViewDevices.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.LoadDevicesGrid(name);
                // Highlights the first row whose name equals the typed text exactly, case
                // included. LoadDevicesGrid has just cleared the selection, so at most one row
                // ends up selected.
                foreach (DataGridViewRow row in DataGridViewDevices.Rows) {
                    if (row.Cells["DevName"].Value.ToString().Equals(name)) {
                        row.Selected = true;
                        break;
                    }
                }
            } else {
                // Any text that is not blank and does not pass the filter rule, such as the
                // restored hint or 1–2 characters, reloads the full list. An empty box leaves the
                // grid as it is.
                if(!String.IsNullOrWhiteSpace(this.InputDeviceSearch.Text)) this.LoadDevicesGrid();
            }
        }

        /// <summary>
        /// Restores the hint, clears the selection, reloads the full list, then calls
        /// CalsaLia.App.RefreshStatus with true.
        /// </summary>
        private void ButtonRefreshList_Click(object sender, EventArgs e) {
            this.InputDeviceSearch.Text = Translate.T("Wyszukaj (wpisz minimum 3 znaki) ...");
            ResetInfo();
            this.LoadDevicesGrid();
            CalsaLia.App.RefreshStatus(true);
        }

        /// <summary>
        /// EndEdit commits a pending checkbox edit so that cell.Value already holds the new ticked
        /// state when it is read. Clearing the selection afterwards keeps a tick from also
        /// highlighting the row.
        /// </summary>
        private void DeviceContentClick(object sender, DataGridViewCellEventArgs e) {
            DataGridView dgv = (DataGridView)sender;
            dgv.EndEdit();
            if (dgv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && e.RowIndex >= 0) {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)dgv.Rows[e.RowIndex].Cells["Selected"];
                if (Convert.ToBoolean(cell.Value)) {
                    Console.WriteLine("sel");
                } else {
                    Console.WriteLine("unsel");
                }
                DataGridViewDevices.ClearSelection();
            }
        }

        /// <summary>
        /// Stores the device password. Returns true only when exactly one row changed; an id with
        /// no matching row gives false.
        /// </summary>
        private bool UpdateDevicePass(Int32 Id, String Pass) {
            using (SQLiteCommand cmd = new SQLiteCommand("UPDATE devices SET DevPass = ? WHERE Id = ?", ProgramController._DbConnection)) {
                cmd.Parameters.AddWithValue("DevPass", Pass);
                cmd.Parameters.AddWithValue("Id", Id);
                int RowAffected = cmd.ExecuteNonQuery();
                if (RowAffected != 1) return false;
                return true;
            }
        }

        /// <summary>
        /// Stores the firmware version reported by a device. It is static and is called from the
        /// background task in DataGridViewDevices_CellClick, off the UI thread. Returns true only
        /// for exactly one changed row.
        /// </summary>
        public static bool UpdateDeviceFW(Int32 Id, String Version) {
            using (SQLiteCommand cmd = new SQLiteCommand("UPDATE devices SET DevFW = ? WHERE Id = ?", ProgramController._DbConnection)) {
                cmd.Parameters.AddWithValue("DevFW", Version);
                cmd.Parameters.AddWithValue("Id", Id);
                int RowAffected = cmd.ExecuteNonQuery();
                if (RowAffected != 1) return false;
                return true;
            }
        }

        /// <summary>
        /// Returns null when no device has this id. The group columns come from a LEFT JOIN and may
        /// be NULL. GetValue then gives DBNull, whose ToString is "", so a missing group shows the
        /// "none" text for its name and empty text for its address and description. Name, Desc,
        /// DevHttpType and DevIP are read with GetString, so those columns must not be NULL.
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
        /// Builds the connection settings (HTTP type, address, port, user and password) used by
        /// every device request. Returns null when no device has this id.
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
        /// Header clicks (RowIndex -1) and clicks while the current cell is in the first column are
        /// ignored. ResetInfo runs first: zeroing SelDevId and nulling SelectedDev is what stops
        /// loops started for an earlier selection. A null from GetDevInfo or GetDevSettings
        /// surfaces as an exception in the catch below.
        /// </summary>
        protected void DataGridViewDevices_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0 || DataGridViewDevices.CurrentCell.ColumnIndex.Equals(0)) return;
            this.ResetInfo();
            // Any exception thrown directly in this handler is written to the console and shown,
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

                // The detail panel is shown and background work started only when Valid.IsOnline
                // accepts the device's address and port. Otherwise only an error box appears, and
                // the panel stays collapsed from ResetInfo.
                if (Valid.IsOnline(SelectedDev.Ip, SelectedDev.Port)) {
                    ButtonDevUpdate.Enabled = !IsUpgradeRun;
                    SplitContainer.Panel2Collapsed = false;

                    ButtonDisarmStatus.Text = Translate.T("ŁĄCZENIE ...");

                    // The tasks below keep this selection's device, id and name, so a later click
                    // or ResetInfo changes neither what they ask nor where they store it.
                    AIDevice LocalDev = SelectedDev;
                    int LocalDevId = SelDevId;
                    string LocalName = SelectedDevInfo.Name;

                    // Runs three requests one after another with 500 ms pauses. First comes device
                    // info, which fills the text fields, updates the clicked row's firmware cell
                    // and stores the version in the database. Then comes the armed state, and last
                    // a snapshot. A failed info or armed-state request throws, so the later
                    // requests are skipped.
                    Task.Run(async () =>
                    {
                        AIBOXInfo DevInfo = await Aibox.GetInfo(LocalDev);

                        if (!DevInfo.IsError)
                        {
                            TextDevModel.BeginInvoke(new Action(() => { TextDevModel.Text = $"{DevInfo.model} ({DevInfo.vendor})"; }));
                            TextDevCH.BeginInvoke(new Action(() => { TextDevCH.Text = DevInfo.num_ch.ToString(); }));
                            TextDevMAC.BeginInvoke(new Action(() => { TextDevMAC.Text = DevInfo.mac; }));
                            TextDevUptime.BeginInvoke(new Action(() => { TextDevUptime.Text = Aibox.Uptime(DevInfo.uptime); }));
                            TextDevFW.BeginInvoke(new Action(() => { TextDevFW.Text = DevInfo.swver; }));

                            // Writes to the row index captured from this click, which is the row
                            // that was clicked when the task started.
                            DataGridViewDevices.BeginInvoke(new Action(() => { DataGridViewDevices.Rows[e.RowIndex].Cells["DevFW"].Value = DevInfo.swver; }));

                            UpdateDeviceFW(LocalDevId, DevInfo.swver);
                        }
                        else
                        {
                            throw new Exception(String.Format(Translate.T("GetInfo(async): {0}"), DevInfo.Error));
                        }

                        Thread.Sleep(500);

                        AIBOXDisarm DevArmed = await Aibox.GetIsDisarmed(LocalDev);

                        if (!DevArmed.IsError)
                        {
                            ButtonDisarmStatus.BeginInvoke(new Action(() =>
                            {
                                // A disarmed device shows red and an armed one green, with white
                                // text in both cases; the same label is copied into the row's
                                // DevArmed cell.
                                ButtonDisarmStatus.Text = DevArmed.is_disarmed ? Translate.T("ROZBROJONY") : Translate.T("UZBROJONY");
                                ButtonDisarmStatus.BackColor = DevArmed.is_disarmed ? Color.Red : Color.Green;
                                ButtonDisarmStatus.ForeColor = Color.White;
                            }));

                            DataGridViewDevices.BeginInvoke(new Action(() => { DataGridViewDevices.Rows[e.RowIndex].Cells["DevArmed"].Value = DevArmed.is_disarmed ? Translate.T("ROZBROJONY") : Translate.T("UZBROJONY"); }));
                        }
                        else
                        {
                            throw new Exception(String.Format(Translate.T("GetIsDisarm(async): {0}"), DevArmed.Error));
                        }

                        Thread.Sleep(500);

                        // Requests a snapshot with the arguments 1 and 0L. If it fails or has no
                        // image, the preview silently keeps the placeholder bitmap set by
                        // ResetInfo.
                        AIBOXResponse DevImage = await Aibox.GetSnapShot(LocalDev, 1, 0L);

                        if (!DevImage.IsError && DevImage.Image != null)
                        {
                            PicturePreview.BeginInvoke(new Action(() => { PicturePreview.Image = DevImage.Image; }));
                        }
                    }).ContinueWith(t =>
                    {
                        // Runs only when the task faulted. It shows the first inner exception's
                        // message under the captured device name, so the message names the device
                        // that was asked even if the selection has since changed.
                        MessageBox.Show(LocalName + Environment.NewLine + String.Format(Translate.T("Błąd pobierania informacji: {0}"), t.Exception.InnerExceptions[0].Message), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }, TaskContinuationOptions.OnlyOnFaulted);

                    // System-log polling loop. Each pass starts a request without awaiting it and
                    // then sleeps 4 s, so a request slower than 4 s can overlap the next one. All
                    // requests share LastID through the closure.
                    Task.Run(async () =>
                    {
                        await Task.Run(() =>
                        {
                            // Keeps the id this loop was started for. Selecting another row or
                            // clearing the selection ends the loop on its next check, and so does
                            // clicking the same row again, which gives SelectedDev a new object.
                            int LocalSelDevId = SelDevId;
                            int LastID = 0;

                            while (SelDevId != 0 && LocalSelDevId == SelDevId && SelectedDev == LocalDev)
                            {
                                Task.Run(async () =>
                                {
                                    // Asks for logs from two days before now to one day after now,
                                    // given as Unix milliseconds.
                                    AIBOXSystemLogs DevInfo = await Aibox.GetSystemLogs(LocalDev, UnixTime.UnixTimestamp_Milliseconds(DateTime.Now.AddDays(-2).ToLocalTime()), UnixTime.UnixTimestamp_Milliseconds(DateTime.Now.AddDays(1).ToLocalTime()));

                                    // Results that come back after the selection changed are
                                    // dropped, so they never land in the grid of another device.
                                    if (SelDevId == 0 || SelDevId != LocalSelDevId || SelectedDev != LocalDev) { return; }

                                    // The grid is redrawn only when the first entry's id differs
                                    // from the last one drawn. For example, on the first pass
                                    // LastID is 0, so the list is drawn; a later pass whose first
                                    // id is unchanged leaves the grid alone.
                                    if (!DevInfo.IsError && DevInfo.Logs.Count > 0 && (LastID != DevInfo.Logs.FirstOrDefault().id))
                                    {
                                        // Invocations posted to the UI thread run in order, so
                                        // this Clear runs before the rows posted after it.
                                        DataGridViewLogs.BeginInvoke((MethodInvoker)delegate
                                        {
                                            DataGridViewLogs.Rows.Clear();
                                        });

                                        UI(() => StatusDeviceResponse.Text = "");
                                        LastID = DevInfo.Logs.FirstOrDefault().id;

                                        foreach (AIBOXSystemLog Item in DevInfo.Logs)
                                        {
                                            // Looks the event key up in Aibox.SystemEvent and
                                            // shows the paired label; an unknown key is shown as
                                            // the raw key.
                                            bool EventExist = Aibox.SystemEvent.Any(n => n.Item1 == Item.event_key);
                                            string Event = EventExist ? Aibox.SystemEvent.First(kvp => kvp.Item1 == Item.event_key).Item2 : Item.event_key;

                                            this.DataGridViewLogs.BeginInvoke((MethodInvoker)delegate
                                            {
                                                this.DataGridViewLogs.Rows.Add(new object[] {
                                                    Item.id.ToString(),
                                                    UnixTime.DateTime_From_UnixTimestamp_Microseconds(Item.sys_ts_us).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                                                    Event,
                                                    (String.IsNullOrWhiteSpace(Item.param1) ? Translate.T("Brak") : Item.param1),
                                                    (String.IsNullOrWhiteSpace(Item.param2) ? Translate.T("Brak") : Item.param2),
                                                    (String.IsNullOrWhiteSpace(Item.param3) ? Translate.T("Brak") : Item.param3)
                                                });
                                            });
                                        }
                                    }
                                    else if (DevInfo.IsError && (DevInfo.Code == 600))
                                    {
                                        UI(() =>
                                        {
                                            StatusDeviceResponse.Text = Translate.T("UWAGA! Wybrane urządzenie odpowiada z opóźnieniami, możliwe problemy z połączeniem sieciowym.");
                                            StatusDeviceResponse.ForeColor = Color.Red;
                                        });
                                    }
                                });

                                // Sets the 4-second polling period. The loop condition is checked
                                // only after this sleep, so a loop can run up to 4 s past a change
                                // of selection.
                                Thread.Sleep(4000);
                            }
                        });
                    });

                    // Event-log polling loop with the same structure, stop rules and LastID logic
                    // as the system-log loop, using LastID2 and the events grid.
                    Task.Run(async () =>
                    {
                        await Task.Run(() =>
                        {
                            int LocalSelDevId2 = SelDevId;
                            int LastID2 = 0;

                            while (SelDevId != 0 && LocalSelDevId2 == SelDevId && SelectedDev == LocalDev)
                            {
                                Task.Run(async () =>
                                {
                                    // The window runs from 90 minutes before now to one day after
                                    // now, in Unix milliseconds, with an empty string as the last
                                    // argument.
                                    AIBOXEventsLogs DevInfo = await Aibox.GetEventLogs(LocalDev, UnixTime.UnixTimestamp_Milliseconds(DateTime.Now.AddMinutes(-90).ToLocalTime()), UnixTime.UnixTimestamp_Milliseconds(DateTime.Now.AddDays(1).ToLocalTime()), "");

                                    if (SelDevId == 0 || SelDevId != LocalSelDevId2 || SelectedDev != LocalDev) { return; }

                                    if (!DevInfo.IsError && DevInfo.Events.Count > 0 && (LastID2 != DevInfo.Events.FirstOrDefault().id))
                                    {
                                        DataGridViewEvents.BeginInvoke((MethodInvoker)delegate
                                        {
                                            DataGridViewEvents.Rows.Clear();
                                        });

                                        UI(() => StatusDeviceResponse.Text = "");
                                        LastID2 = DevInfo.Events.FirstOrDefault().id;

                                        foreach (AIBOXEventLog Item in DevInfo.Events)
                                        {
                                            DataGridViewEvents.BeginInvoke((MethodInvoker)delegate
                                            {
                                                this.DataGridViewEvents.Rows.Add(new object[] {
                                                    Item.id.ToString(),
                                                    UnixTime.DateTime_From_UnixTimestamp_Microseconds(Item.sys_ts_us).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                                                    (Item.ch >= 0 ? (Item.ch + 1).ToString() : Translate.T("Brak")),
                                                    (String.IsNullOrWhiteSpace(Item.trigger_type) ? Translate.T("Brak") : Item.trigger_type),
                                                    (String.IsNullOrWhiteSpace(Item.class_info) || Item.class_info == "[]" || Item.class_info == "[\"\"]" ? Translate.T("Brak") : Item.class_info),
                                                    (String.IsNullOrWhiteSpace(Item.trigger_name) ? Translate.T("Brak") : Item.trigger_name),
                                                    (String.IsNullOrWhiteSpace(Item.rule_name) ? Translate.T("Brak") : Item.rule_name),
                                                    (Item.actions.Count == 0 ? Translate.T("Brak") : String.Join(", ", Item.actions.ToArray())),
                                                    (Item.faces != null ? $"ID: {Item.faces.face_id}; Nazwa: {Item.faces.face_name}; Grupa: {Item.faces.face_groups}; Płeć: {Item.faces.face_gender}; Wiek: {Item.faces.face_age}" : Translate.T("Brak")),
                                                    Translate.T("Brak"),
                                                    Item.src_ts_us
                                                });
                                            });
                                        }
                                    }
                                    else if (DevInfo.IsError && (DevInfo.Code == 600))
                                    {
                                        UI(() =>
                                        {
                                            StatusDeviceResponse.Text = Translate.T("UWAGA! Wybrane urządzenie odpowiada z opóźnieniami, możliwe problemy z połączeniem sieciowym.");
                                            StatusDeviceResponse.ForeColor = Color.Red;
                                        });
                                    }
                                });

                                Thread.Sleep(4000);
                            }
                        });
                    });
                } else {
                    MessageBox.Show("" + SelectedDevInfo.Name + Environment.NewLine + Translate.T("Wybrane Urządzenie nie odpowiada !!!"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } catch (Exception ex) {
                Console.WriteLine("EX in" + ex.Message + "TRACE: " + ex.StackTrace);
                MessageBox.Show(String.Format(Translate.T("Błąd pobierania informacji: {0}"), ex.Message), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Returns the form to its no-selection state. Zeroing SelDevId and nulling SelectedDev
        /// also ends every running polling loop on its next check. It collapses the detail panel,
        /// clears both log grids and resets every field, checkbox and combo to its default. Setting
        /// SelectedIndex 0 needs each HTTP-action combo to hold at least one item.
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
            // with the resource. The image it replaces is disposed.
            Image OldImage = PicturePreview.Image;
            PicturePreview.Image = new Bitmap(WebServerController.Properties.Resources.boot);
            OldImage?.Dispose();
            TextDeviceName.Text = "-";
            TextDeviceGroup.Text = "-";
            TextDeviceDesc.Text = "";
            TextGroupDesc.Text = "";
            TextGroupAddress.Text = "";
            // Switches back to the first tab so that a new selection opens on the same page.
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

        /// <summary>
        /// Opens a preview only if no ImagePreview form is open yet and a device is selected. Fresh
        /// settings are read from the database rather than reusing SelectedDev. ShowDialog blocks
        /// until the preview closes, and the using block then disposes it.
        /// </summary>
        private void PicturePreview_Click(object sender, EventArgs e) {
            if (Application.OpenForms.OfType<ImagePreview>().Count() == 1) return;
            if (SelDevId != 0) {
                using (ImagePreview Preview = new ImagePreview()) {
                    Gardevan.Aibox.AIDevice Dev = this.GetDevSettings(SelDevId);
                    Preview.Device = Dev;
                    Preview.ShowDialog();
                }
            }
        }
    }
}
