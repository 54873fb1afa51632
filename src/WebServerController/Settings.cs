/*
 * Implements a settings window that loads the application Config once, shows its values across
 * several tabs, and writes the whole object back through ProgramController.SaveConfig whenever a
 * checkbox toggles or a save button is pressed. The device and group tabs read and change the
 * devices and groups tables over the shared ProgramController._DbConnection, and rebuild each grid
 * from a fresh query after any change. Adding and editing rows is handed to DeviceAdd and GroupAdd
 * dialogs. After a device or group change, an open Status form is told to refresh through
 * Status.UpdateDevices_Event. The constructor must run InitializeComponent before loading the
 * config, because it creates the controls and subscribes the change handlers that later save
 * _config.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Gardevan.Aibox;
using Gardevan.Common;
using String = System.String;
using Application = System.Windows.Forms.Application;

namespace WebServerController
{
    /// <summary>
    /// Fixed-size form (minimum and maximum are both 680x420) holding one TabControl with six
    /// pages. Every setting handler mutates the single _config instance and saves it. Every grid
    /// handler works on the rows that are ticked in the first column, not on the highlighted
    /// selection.
    /// </summary>
    public class Settings : Form
    {
        private TabPage TabSettings;
        private GroupBox GroupEventServer;
        private Button ButtonSaveEventServer;
        /// <summary>
        /// Free text, not a numeric control. The event server save handler parses it with
        /// Convert.ToInt32, which throws FormatException for text such as "abc" and
        /// OverflowException for digits beyond int range.
        /// </summary>
        private TextBox InputEventServerPort;
        private Label label9;
        private TextBox InputMySQLPass;
        private Label label8;
        private TextBox InputMySQLUser;
        private Label label7;
        private TextBox InputMySQLDb;
        private Label label6;
        private TextBox InputMySQLPort;
        private Label label5;
        private TextBox InputMySQLHost;
        private Label label4;
        private CheckBox InputRunEventServer;
        private CheckBox InputEnableEvents;
        private Label LabAUCount;
        private Label LabIntDiag;
        private Label LabIntAU;
        private CheckBox InputRunWIthOS;
        private TabPage TabUpdates;
        private TabPage TabInformations;
        /// <summary>
        /// The only public control field, so code outside the form can reach the tab pages through
        /// it.
        /// </summary>
        public TabControl TabsSetting;
        private GroupBox GroupServices;
        /// <summary>
        /// Range 1 to 10 set in InitializeComponent. The constructor assigns ServicesUpgradesCount
        /// here directly, and a value outside that range makes the NumericUpDown throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private NumericUpDown InputUpdatesQuota;
        /// <summary>
        /// Shown in minutes, range 5 to 5000, while the config stores milliseconds. The conversion
        /// happens in the constructor and in ButtonSaveServices_Click.
        /// </summary>
        private NumericUpDown InputDiagnosticsInterval;
        /// <summary>
        /// Shown in hours, range 1 to 3000, while the config stores milliseconds.
        /// </summary>
        private NumericUpDown InputUpdatesInterval;
        private GroupBox groupBox1;
        private Label label10;
        private CheckBox InputEnableUpdates;
        private CheckBox InputEnableDiagnostics;
        private GroupBox GroupAutoUp;
        private GroupBox groupBox5;
        private GroupBox groupBox4;
        private GroupBox groupBox3;
        private Label LabelVerAI4;
        private Label LabelFileAI4;
        private Button ButtonClearAI4;
        private Button ButtonFileAI4;
        private Label LabelVerAI8;
        private Label LabelFileAI8;
        private Button ButtonClearAI8;
        private Button ButtonFileAI8;
        private Label LabelVerAI16;
        private Label LabelFileAI16;
        private Button ButtonClearAI16;
        private Button ButtonFileAI16;
        private TextBox InputKey;
        private Label LabKey;
        private Label Information3;
        private Label Information1;
        private Label Information2;
        private ComboBox InputLanguage;
        private Label LabLang;
        private Label TextVerAI4;
        private Label TextFileAI4;
        private Label TextVerAI8;
        private Label TextFileAI8;
        private Label TextVerAI16;
        private Label TextFileAI16;
        private Label Information4;
        private TabPage TabDevices;
        private Button ButtonEmptyDb;
        private Button ButtonDeleteDevice;
        private Button ButtonEditDevice;
        private Button ButtonAddDevice;
        private GroupBox GroupDev;
        /// <summary>
        /// Column order Selected, DevId, DevName, DevModel, DevGroup, DevIP, DevCreated must match
        /// the positional Rows.Add in LoadDevicesGrid. The handlers look cells up by the column
        /// names DevName and DevId, so renaming a column breaks those lookups.
        /// </summary>
        private DataGridView DataGridDevices;
        private TextBox InputDeviceSearch;
        private Label LabFindDev;
        private Button ButtonSaveServices;
        private Button ButtonSaveKey;
        private TabPage TabGroups;
        private Button ButtonDeleteGroup;
        private Button ButtonEditGroup;
        private Button ButtonAddGroup;
        private GroupBox GroupObjects;
        /// <summary>
        /// Column order SelGroup, GroupId, GroupName, GroupCreated must match the positional
        /// Rows.Add in LoadGroupsGrid.
        /// </summary>
        private DataGridView DataGridGroups;
        private TextBox InputGroupSearch;
        private Label LabFindObj;
        /// <summary>
        /// Index 0 of every group row. The edit and delete handlers read it through row.Cells[0] as
        /// a DataGridViewCheckBoxCell to decide which rows are ticked.
        /// </summary>
        private DataGridViewCheckBoxColumn SelGroup;
        private DataGridViewTextBoxColumn GroupId;
        private DataGridViewTextBoxColumn GroupName;
        private DataGridViewTextBoxColumn GroupCreated;
        private Button ButtonAURefresh;
        private Button ButtonAUSave;
        private TextBox InputAutoUpdateServer;
        private Label LabAUServ;
        /// <summary>
        /// Index 0 of every device row, read through row.Cells[0] by the edit and delete handlers.
        /// Reloading the grid resets every tick, because rows are re-added with a null value here.
        /// </summary>
        private DataGridViewCheckBoxColumn Selected;
        /// <summary>
        /// Hidden in InitializeComponent but still filled with the database Id.
        /// ButtonEditDevice_Click reads it from this column to pass EditId to the dialog.
        /// </summary>
        private DataGridViewTextBoxColumn DevId;
        private DataGridViewTextBoxColumn DevName;
        private DataGridViewTextBoxColumn DevModel;
        private DataGridViewTextBoxColumn DevGroup;
        private DataGridViewTextBoxColumn DevIP;
        private DataGridViewTextBoxColumn DevCreated;
        private Label TextAUVersion;
        private Label LabAUVer;
        private Label TextAUDate;
        private Label LabAUDate;
        private TabPage TabAuth;
        private GroupBox groupBox10;
        private Button ButtonOPERATORSave;
        private TextBox InputOPERATORRePass;
        private Label label18;
        private Label label19;
        private TextBox InputOPERATORPass;
        private GroupBox groupBox9;
        private Button ButtonADMINSave;
        private TextBox InputADMINRePass;
        private Label label17;
        private Label label16;
        private TextBox InputADMINPass;
        /// <summary>
        /// InitializeComponent sets no Minimum or Maximum, so the NumericUpDown defaults of 0 to
        /// 100 apply. A stored EventServerRetentionDays outside that range throws when the
        /// constructor assigns it.
        /// </summary>
        private NumericUpDown NumericRetentionDays;
        private Label label20;

        /// <summary>
        /// The initializer is replaced by ProgramController.LoadConfig in the constructor. Each
        /// SaveConfig call writes the whole object, so one save also persists fields that other
        /// handlers changed earlier in the session.
        /// </summary>
        private readonly Config _config = new Config();
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips straight to
        /// base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Settings()
        {
            // Must come first: it creates every control and subscribes the CheckedChanged handlers
            // that the assignments below can trigger.
            InitializeComponent();

            //Wczytaj ustawienia aplikacji
            _config = ProgramController.LoadConfig();

            //Checkbox dodanie do startu programu przy włączeniu PC
            InputRunWIthOS.Checked = ProgramController.CheckApplicationStartup();

            //Tab Aktualizacje
            InputEnableDiagnostics.Checked = _config.ServicesEnableDiagnostic;
            // Setting Checked fires its CheckedChanged handler only when the value differs from
            // the current state, which is false after InitializeComponent. A true value therefore
            // makes the handler copy the same flag back and call SaveConfig, which is why _config
            // is loaded before these lines.
            InputEnableUpdates.Checked = _config.ServicesEnableUpgrades;

            //Serwer Zdarzeń
            if (_config.EnableEventServer == false) GroupEventServer.Hide();
            // The checkbox itself can be hidden while the group below still follows
            // EnableEventServer. When that flag is false, the previous line hides the group,
            // because assigning false to an unchecked box raises no CheckedChanged and the handler
            // never runs.
            if (_config.ShowEventServer == false) InputEnableEvents.Hide();
            // When true, this raises InputEnableEvents_CheckedChanged, which shows
            // GroupEventServer and saves the unchanged flag.
            InputEnableEvents.Checked = _config.EnableEventServer;
            InputRunEventServer.Checked = _config.RunEventServer;
            InputEventServerPort.Text = _config.EventServerPort.ToString();
            // Decimal conversion is implicit. A value above 100 or below 0 throws here, because of
            // the control's default range.
            NumericRetentionDays.Value = _config.EventServerRetentionDays;

            //Ustawienie klucza
            InputKey.Text = _config.EncKey;

            //Ustawienia Usług w tle
            InputDiagnosticsInterval.Value = (_config.ServicesDiagnosticsInterval / 60) / 1000;
            // Converts milliseconds to whole hours with integer division, for example 3600000 / 60
            // / 60 / 1000 = 1 and 5400000 gives 1 as well, so fractions of an hour are dropped.
            // The line above turns 300000 ms into 300000 / 60 / 1000 = 5 minutes the same way.
            InputUpdatesInterval.Value = (_config.ServicesUpgradesInterval / 60) / 60 / 1000;
            InputUpdatesQuota.Value = _config.ServicesUpgradesCount;


            //Ustawienia jezykowe i inne
            InputLanguage.DataSource = new BindingSource(Translate.GetLanguagesList("locale"), null);
            // Items are KeyValuePair<string, string> entries, as the cast in
            // InputLanguage_SelectionChangeCommitted expects. Value is shown and Key is the code
            // stored in _config.Language.
            InputLanguage.DisplayMember = "Value";
            InputLanguage.ValueMember = "Key";
            // Selects the entry whose Key equals the stored code. SelectionChangeCommitted fires
            // only on user interaction, not on this programmatic change, so nothing is saved here.
            InputLanguage.SelectedValue = _config.Language;

            //Ustawienia
            TextFileAI16.Text = _config.FWAI16 ?? Translate.T("Brak pliku");
            // With a path stored, the version label shows the file name with every ".bin" removed,
            // for example "C:\fw\abc.bin" gives "abc". With null it shows "-" and the file label
            // shows the translated "Brak pliku".
            TextVerAI16.Text = (_config.FWAI16 == null ? "-" : Path.GetFileName(_config.FWAI16).Replace(".bin", ""));
            TextFileAI8.Text = _config.FWAI8 ?? Translate.T("Brak pliku");
            TextVerAI8.Text = (_config.FWAI8 == null ? "-" : Path.GetFileName(_config.FWAI8).Replace(".bin", ""));
            TextFileAI4.Text = _config.FWAI4 ?? Translate.T("Brak pliku");
            TextVerAI4.Text = (_config.FWAI4 == null ? "-" : Path.GetFileName(_config.FWAI4).Replace(".bin", ""));

            //AutoUpdate
            InputAutoUpdateServer.Text = _config.AUUri;
            // Display only: this form never writes AUDate or AUVersion, so the labels show
            // whatever the loaded config holds, or "-" when null.
            TextAUDate.Text = _config.AUDate ?? "-";
            TextAUVersion.Text = _config.AUVersion ?? "-";

            //Nazwa + Języki
            Text = ProgramController.AppName + " - " + Translate.T("Ustawienia");

            // Design-time Polish texts from InitializeComponent are passed through Translate.T and
            // replaced with the result, once per form instance. Any new visible text needs a
            // matching line here to be translated.
            TabInformations.Text = Translate.T(TabInformations.Text);
            TabUpdates.Text = Translate.T(TabUpdates.Text);
            TabSettings.Text = Translate.T(TabSettings.Text);
            TabDevices.Text = Translate.T(TabDevices.Text);

            // Information2 to Information4 start from resource strings loaded by
            // ComponentResourceManager, and Information1 from a literal. All four are translated
            // the same way.
            Information1.Text = Translate.T(Information1.Text);
            Information2.Text = Translate.T(Information2.Text);
            Information3.Text = Translate.T(Information3.Text);
            Information4.Text = Translate.T(Information4.Text);

            LabelFileAI16.Text = Translate.T(LabelFileAI16.Text);
            LabelFileAI8.Text = Translate.T(LabelFileAI8.Text);
            LabelFileAI4.Text = Translate.T(LabelFileAI4.Text);

            LabelVerAI16.Text = Translate.T(LabelVerAI16.Text);
            LabelVerAI8.Text = Translate.T(LabelVerAI8.Text);
            LabelVerAI4.Text = Translate.T(LabelVerAI4.Text);

            ButtonFileAI16.Text = Translate.T(ButtonFileAI16.Text);
            ButtonFileAI8.Text = Translate.T(ButtonFileAI8.Text);
            ButtonFileAI4.Text = Translate.T(ButtonFileAI4.Text);

            ButtonClearAI16.Text = Translate.T(ButtonClearAI16.Text);
            ButtonClearAI8.Text = Translate.T(ButtonClearAI8.Text);
            ButtonClearAI4.Text = Translate.T(ButtonClearAI4.Text);

            GroupAutoUp.Text = Translate.T(GroupAutoUp.Text);
            LabAUServ.Text = Translate.T(LabAUServ.Text);
            LabAUDate.Text = Translate.T(LabAUDate.Text);
            LabAUVer.Text = Translate.T(LabAUVer.Text);
            ButtonAUSave.Text = Translate.T(ButtonAUSave.Text);
            ButtonAURefresh.Text = Translate.T(ButtonAURefresh.Text);

            InputRunWIthOS.Text = Translate.T(InputRunWIthOS.Text);
            InputEnableEvents.Text = Translate.T(InputEnableEvents.Text);
            InputEnableDiagnostics.Text = Translate.T(InputEnableDiagnostics.Text);
            InputEnableUpdates.Text = Translate.T(InputEnableUpdates.Text);

            LabKey.Text = Translate.T(LabKey.Text);
            LabLang.Text = Translate.T(LabLang.Text);
            ButtonSaveKey.Text = Translate.T(ButtonSaveKey.Text);

            GroupServices.Text = Translate.T(GroupServices.Text);
            LabIntAU.Text = Translate.T(LabIntAU.Text);
            LabIntDiag.Text = Translate.T(LabIntDiag.Text);
            LabAUCount.Text = Translate.T(LabAUCount.Text);
            ButtonSaveServices.Text = Translate.T(ButtonSaveServices.Text);

            // Translated even when hidden, so the caption is already correct if InputEnableEvents
            // later shows the group.
            GroupEventServer.Text = Translate.T(GroupEventServer.Text);

            GroupObjects.Text = Translate.T(GroupObjects.Text);
            LabFindObj.Text = Translate.T(LabFindObj.Text);
            ButtonAddGroup.Text = Translate.T(ButtonAddGroup.Text);
            ButtonEditGroup.Text = Translate.T(ButtonEditGroup.Text);
            ButtonDeleteGroup.Text = Translate.T(ButtonDeleteGroup.Text);

            GroupDev.Text = Translate.T(GroupDev.Text);
            LabFindDev.Text = Translate.T(LabFindDev.Text);
            ButtonAddDevice.Text = Translate.T(ButtonAddDevice.Text);
            ButtonEditDevice.Text = Translate.T(ButtonEditDevice.Text);
            ButtonDeleteDevice.Text = Translate.T(ButtonDeleteDevice.Text);
            ButtonEmptyDb.Text = Translate.T(ButtonEmptyDb.Text);

            //Połączenie z Bazą
            if (ProgramController._DbConnection.State != ConnectionState.Open) ProgramController._DbConnection.Open();
            // Both grids need the connection opened just above. Each load method re-checks the
            // state anyway before building its command.
            LoadDevicesGrid();
            LoadGroupsGrid();
        }

        /// <summary>
        /// Rebuilds the device grid from scratch. A null or whitespace FindName lists every device
        /// ordered by Name; otherwise only names containing the text are listed. A LEFT JOIN keeps
        /// devices whose ObjectId matches no group, and their group cell shows the translated
        /// "Brak".
        /// </summary>
        private void LoadDevicesGrid(string FindName = null)
        {
            //Połączenie z Bazą
            if (ProgramController._DbConnection.State != ConnectionState.Open) ProgramController._DbConnection.Open();

            SQLiteCommand command;
            if (FindName != null && !string.IsNullOrWhiteSpace(FindName))
            {
                // The parameter already has % on both sides and the SQL appends one more. For
                // FindName "cam" the pattern becomes "%cam%%", which matches any name containing
                // "cam".
                command = new SQLiteCommand("SELECT devices.*, groups.Name AS GName FROM devices LEFT JOIN groups ON devices.ObjectId = groups.Id WHERE devices.Name LIKE @name || '%' ORDER BY Name ASC", ProgramController._DbConnection);
                command.Parameters.Add(new SQLiteParameter("@name", "%" + FindName + "%"));
            }
            else command = new SQLiteCommand("SELECT devices.*, groups.Name AS GName FROM devices LEFT JOIN groups ON devices.ObjectId = groups.Id ORDER BY Name ASC", ProgramController._DbConnection);

            // The using disposes the command chosen in either branch above, and the reader is
            // disposed before it.
            using (command)
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                // Cleared only after ExecuteReader succeeded, so a failing query leaves the
                // previous rows in place.
                DataGridDevices.Rows.Clear();
                while (reader.Read())
                {
                    // Values follow the column order Selected, DevId, DevName, DevModel, DevGroup,
                    // DevIP, DevCreated. The null leaves the checkbox value null, which the edit and
                    // delete handlers read as unchecked. Created holds Unix seconds.
                    DataGridDevices.Rows.Add(
                        null,
                        reader.GetValue(reader.GetOrdinal("Id")),
                        reader.GetValue(reader.GetOrdinal("Name")),
                        Aibox.ModelType(Convert.ToInt32(reader.GetValue(reader.GetOrdinal("Type")))),
                        reader.IsDBNull(reader.GetOrdinal("GName")) ? Translate.T("Brak") : reader.GetValue(reader.GetOrdinal("GName")),
                        reader.GetValue(reader.GetOrdinal("DevIP")),
                        UnixTime.DateTime_From_UnixTimestamp_Seconds(Convert.ToInt32(reader.GetValue(reader.GetOrdinal("Created")))).ToString("yyyy-MM-dd HH:mm:ss")
                    );
                }
            }
        }

        /// <summary>
        /// Filtering starts at four characters after trimming, so "ab" or "abc" shows the full
        /// list. Every keystroke requeries the database and clears any ticked checkboxes.
        /// </summary>
        private void InputDeviceSearch_TextChanged(object sender, EventArgs e)
        {
            string FindText = InputDeviceSearch.Text.Trim();
            if (FindText.Length > 3)
            {
                DataGridDevices.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                LoadDevicesGrid(FindText);
                foreach (DataGridViewRow row in DataGridDevices.Rows)
                {
                    // Exact, case-sensitive match on the whole name. The first match is
                    // highlighted and the loop stops, while partial matches are only listed.
                    if (row.Cells["DevName"].Value.ToString().Equals(FindText))
                    {
                        row.Selected = true;
                        break;
                    }
                }
            }
            else LoadDevicesGrid();
        }

        /// <summary>
        /// Also runs from the constructor when CheckApplicationStartup returns true, so the startup
        /// entry is added again and the config saved on every opening.
        /// </summary>
        private void InputRunWIthOS_CheckedChanged(object sender, EventArgs e)
        {
            // The config is saved before the startup entry is changed. If the add or remove call
            // throws, RunWithOS has already been stored.
            _config.RunWithOS = InputRunWIthOS.Checked;
            ProgramController.SaveConfig(_config);
            if(InputRunWIthOS.Checked) ProgramController.AddApplicationToAllUserStartup();
            else ProgramController.RemoveApplicationFromAllUserStartup();
        }

        /// <summary>
        /// The group's visibility always follows this checkbox. The port, retention and run
        /// settings inside it are saved only by ButtonSaveEventServer_Click.
        /// </summary>
        private void InputEnableEvents_CheckedChanged(object sender, EventArgs e)
        {
            _config.EnableEventServer = InputEnableEvents.Checked;
            ProgramController.SaveConfig(_config);
            if (_config.EnableEventServer) GroupEventServer.Show();
            else GroupEventServer.Hide();
        }

        private void InputEnableDiagnostics_CheckedChanged(object sender, EventArgs e)
        {
            _config.ServicesEnableDiagnostic = InputEnableDiagnostics.Checked;
            ProgramController.SaveConfig(_config);
        }

        private void InputEnableUpdates_CheckedChanged(object sender, EventArgs e)
        {
            _config.ServicesEnableUpgrades = InputEnableUpdates.Checked;
            ProgramController.SaveConfig(_config);
        }

        private void InputLanguage_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Guard for a committed change with no selected item, which would otherwise fail on
            // the cast below.
            if (InputLanguage.SelectedItem == null) return;

            var Lang = ((KeyValuePair<string, string>)InputLanguage.SelectedItem).Key;
            // Picking the language that is already configured neither saves nor shows the restart
            // notice.
            if (_config.Language != Lang)
            {
                _config.Language = Lang;
                ProgramController.SaveConfig(_config);
                MessageBox.Show(Translate.T("Aby zmiany zostały zastosowane, należy zamknąć i uruchomić ponownie aplikację."), ProgramController.AppName + " - " + Translate.T("Informacja"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Stores the key text exactly as typed, with no trimming. An empty box saves an empty
        /// string.
        /// </summary>
        private void ButtonSaveKey_Click(object sender, EventArgs e)
        {
            _config.EncKey = InputKey.Text;
            ProgramController.SaveConfig(_config);
        }

        private void ButtonSaveServices_Click(object sender, EventArgs e)
        {
            // Minutes to milliseconds, for example 5 becomes 5 * 60 * 1000 = 300000. The range
            // maximum of 5000 gives 300000000, which fits in an int.
            _config.ServicesDiagnosticsInterval = Decimal.ToInt32(InputDiagnosticsInterval.Value) * 60 * 1000;
            // Hours to milliseconds, for example 2 becomes 2 * 60 * 60 * 1000 = 7200000. The
            // constructor reverses this with integer division.
            _config.ServicesUpgradesInterval = Decimal.ToInt32(InputUpdatesInterval.Value) * 60 * 60 * 1000;
            _config.ServicesUpgradesCount = Decimal.ToInt32(InputUpdatesQuota.Value);
            ProgramController.SaveConfig(_config);
        }

        private void ButtonSaveEventServer_Click(object sender, EventArgs e)
        {
            // Parsed before anything is assigned, so invalid port text throws here and leaves all
            // three event server fields unchanged.
            _config.EventServerPort = Convert.ToInt32(InputEventServerPort.Text);
            _config.RunEventServer = InputRunEventServer.Checked;
            _config.EventServerRetentionDays = Decimal.ToInt32(NumericRetentionDays.Value);
            ProgramController.SaveConfig(_config);
        }

        /// <summary>
        /// Any file can be picked, because the dialog has no filter. The file is accepted only when
        /// Aibox.ModelFromVersion, given the bare file name without its directory, returns exactly
        /// "ZN-AIBOX-16". The contents are not read here.
        /// </summary>
        private void ButtonFileAI16_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (Aibox.ModelFromVersion(Path.GetFileName(dialog.FileName)) == "ZN-AIBOX-16")
                        {
                            TextFileAI16.Text = dialog.FileName;
                            TextVerAI16.Text = Path.GetFileName(dialog.FileName).Replace(".bin", "");
                            // The full path is stored, not a copy, so moving or deleting the file
                            // later leaves the config pointing at a missing path.
                            _config.FWAI16 = dialog.FileName;
                            ProgramController.SaveConfig(_config);
                        }
                        else MessageBox.Show(Translate.T("Niepoprawny plik dla tego modelu urządzenia !"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (System.Security.SecurityException ex)
                    {
                        MessageBox.Show($"Security error.\n\nError message: {ex.Message}\n\n" +
                                        $"Details:\n\n{ex.StackTrace}");
                    }
                }
            }
        }

        /// <summary>
        /// Resets the labels to the same placeholders the constructor uses for a null path and
        /// stores null, so the next opening shows the same state.
        /// </summary>
        private void ButtonClearAI16_Click(object sender, EventArgs e)
        {
            TextFileAI16.Text = Translate.T("Brak pliku");
            TextVerAI16.Text = "-";
            _config.FWAI16 = null;
            ProgramController.SaveConfig(_config);
        }

        /// <summary>
        /// Same flow as the 16 variant. It differs only in the expected model string "ZN-AIBOX-8"
        /// and in updating FWAI8 and its labels.
        /// </summary>
        private void ButtonFileAI8_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (Aibox.ModelFromVersion(Path.GetFileName(dialog.FileName)) == "ZN-AIBOX-8")
                        {
                            TextFileAI8.Text = dialog.FileName;
                            TextVerAI8.Text = Path.GetFileName(dialog.FileName).Replace(".bin", "");
                            _config.FWAI8 = dialog.FileName;
                            ProgramController.SaveConfig(_config);
                        }
                        else MessageBox.Show(Translate.T("Niepoprawny plik dla tego modelu urządzenia !"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (System.Security.SecurityException ex)
                    {
                        MessageBox.Show($"Security error.\n\nError message: {ex.Message}\n\n" +
                                        $"Details:\n\n{ex.StackTrace}");
                    }
                }
            }
        }

        private void ButtonClearAI8_Click(object sender, EventArgs e)
        {
            TextFileAI8.Text = Translate.T("Brak pliku");
            TextVerAI8.Text = "-";
            _config.FWAI8 = null;
            ProgramController.SaveConfig(_config);
        }

        /// <summary>
        /// Same flow as the 16 variant, expecting "ZN-AIBOX-4" and writing FWAI4.
        /// </summary>
        private void ButtonFileAI4_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (Aibox.ModelFromVersion(Path.GetFileName(dialog.FileName)) == "ZN-AIBOX-4")
                        {
                            TextFileAI4.Text = dialog.FileName;
                            TextVerAI4.Text = Path.GetFileName(dialog.FileName).Replace(".bin", "");
                            _config.FWAI4 = dialog.FileName;
                            ProgramController.SaveConfig(_config);
                        }
                        else MessageBox.Show(Translate.T("Niepoprawny plik dla tego modelu urządzenia !"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (System.Security.SecurityException ex)
                    {
                        MessageBox.Show($"Security error.\n\nError message: {ex.Message}\n\n" +
                                        $"Details:\n\n{ex.StackTrace}");
                    }
                }
            }
        }

        private void ButtonClearAI4_Click(object sender, EventArgs e)
        {
            TextFileAI4.Text = Translate.T("Brak pliku");
            TextVerAI4.Text = "-";
            _config.FWAI4 = null;
            ProgramController.SaveConfig(_config);
        }


        private void ButtonAddDevice_Click(object sender, EventArgs e)
        {
            // A DeviceAdd window that is already open blocks a second one, and the click is
            // silently ignored.
            if (Application.OpenForms.OfType<DeviceAdd>().Count() == 1) return;
            using (DeviceAdd newDev = new DeviceAdd())
            {
                // Modal. The grid is reloaded and Status notified only when the dialog returns OK,
                // so a cancel leaves both untouched.
                DialogResult result = newDev.ShowDialog();
                if (result == DialogResult.OK)
                {
                    LoadDevicesGrid();
                    // Status is refreshed only when exactly one Status form is open, otherwise it
                    // is skipped.
                    if (Application.OpenForms.OfType<Status>().Count() == 1) Status.UpdateDevices_Event(this);
                }
            }
        }

        private void ButtonEditDevice_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<DeviceAdd>().Count() == 1) return;
            int selCount = 0;
            string name = null;
            int id = 0;
            // Counts ticked rows and keeps the name and id of the last ticked one. A checkbox
            // value is null until the user first clicks it, hence the null test before
            // Convert.ToBoolean.
            foreach (DataGridViewRow row in DataGridDevices.Rows)
            {
                DataGridViewCheckBoxCell checkbox = (row.Cells[0] as DataGridViewCheckBoxCell);
                if (checkbox.Value != null && Convert.ToBoolean(checkbox.Value))
                {
                    selCount++;
                    name = row.Cells["DevName"].Value.ToString();
                    id = Convert.ToInt32(row.Cells["DevId"].Value);
                }
            }

            // Exactly one ticked row is required. Zero ticks and two or more ticks both end in the
            // same error message.
            if (selCount == 1)
            {
                using (DeviceAdd newDev = new DeviceAdd())
                {
                    // Edit, EditName and EditId are set before ShowDialog so the dialog opens on
                    // the chosen device.
                    newDev.Edit = true;
                    newDev.EditName = name;
                    newDev.EditId = id;
                    DialogResult result = newDev.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        LoadDevicesGrid();
                        if (Application.OpenForms.OfType<Status>().Count() == 1) Status.UpdateDevices_Event(this);
                    }
                }
            }
            else MessageBox.Show(Translate.T("Wybierz tylko jedno urządzenie z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Unlike edit, this has no check for an open DeviceAdd window. The device is identified by
        /// name, not by the hidden id.
        /// </summary>
        private void ButtonDeleteDevice_Click(object sender, EventArgs e)
        {
            int selCount = 0;
            string name = null;
            foreach (DataGridViewRow row in DataGridDevices.Rows)
            {
                DataGridViewCheckBoxCell checkbox = (row.Cells[0] as DataGridViewCheckBoxCell);
                if (checkbox.Value != null && Convert.ToBoolean(checkbox.Value))
                {
                    selCount++;
                    name = row.Cells["DevName"].Value.ToString();
                }
            }

            if (selCount == 1)
            {
                // The confirmation text is built directly rather than through Translate.T. Button1
                // (Yes) is the default button.
                DialogResult result = MessageBox.Show("Czy na pewno chesz usunąć: " + name + " ?", ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    if (name == null || DeviceDelete(name) == false)
                    {
                        MessageBox.Show(Translate.T("Błąd usuwania urządzenia."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // On success the grid is reloaded first, then Status is notified, then the
                        // removal is logged with the device name.
                        LoadDevicesGrid();
                        if (Application.OpenForms.OfType<Status>().Count() == 1) Status.UpdateDevices_Event(this);
                        LogWriter.Write(Translate.T("Usunięto urządzenie: ") + name, false);
                    }
                }
            }
            else MessageBox.Show(Translate.T("Wybierz tylko jedno urządzenie z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Deletes every row whose Name equals the argument, so two devices sharing a name are both
        /// removed. Success is reported when ExecuteScalar returns null, as it does for a statement
        /// that yields no row. Any exception is logged and turned into false. Relies on the
        /// connection opened earlier by the constructor or a grid load.
        /// </summary>
        public bool DeviceDelete(string Name)
        {
            try
            {
                using (SQLiteCommand command = new SQLiteCommand("DELETE FROM devices WHERE Name = ?", ProgramController._DbConnection))
                {
                    command.Parameters.Add(new SQLiteParameter("Name", Name));
                    if (command.ExecuteScalar() == null) return true;
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogWriter.Write(Translate.T("Błąd SQL: ") + ex.Message, false);
                return false;
            }
        }

        /// <summary>
        /// Removes every device row after a Yes answer. The outcome message depends on
        /// ExecuteScalar returning null, and an exception shows the same error message after
        /// logging.
        /// </summary>
        private void ButtonEmptyDb_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Czy na pewno chcesz wyczyścić Bazę Urządzeń ??", ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                try
                {
                    using (SQLiteCommand command = new SQLiteCommand("DELETE FROM devices", ProgramController._DbConnection))
                    {
                        if (command.ExecuteScalar() == null)
                            MessageBox.Show(Translate.T("Baza wyczyszczona."), ProgramController.AppName + " - " + Translate.T("Powodzenie"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show(Translate.T("Błąd czyszczenia bazy."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Write(Translate.T("Błąd SQL: ") + ex.Message, false);
                    MessageBox.Show(Translate.T("Błąd czyszczenia bazy."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Runs after both outcomes, so the grid shows whatever rows remain and the log
                // entry is written whether the delete succeeded, failed or threw.
                LoadDevicesGrid();
                LogWriter.Write(Translate.T("Wyczyszczono bazę danych"), false);
            }
        }

        /// <summary>
        /// Mirrors LoadDevicesGrid for the groups table, without a join. The filter pattern is
        /// built the same way, so "abc" becomes "%abc%%".
        /// </summary>
        private void LoadGroupsGrid(string FindName = null)
        {
            //Połączenie z Bazą
            if (ProgramController._DbConnection.State != ConnectionState.Open) ProgramController._DbConnection.Open();

            SQLiteCommand command;
            if (FindName != null && !string.IsNullOrWhiteSpace(FindName))
            {
                command = new SQLiteCommand("SELECT * FROM groups WHERE Name LIKE @name || '%' ORDER BY Name ASC", ProgramController._DbConnection);
                command.Parameters.Add(new SQLiteParameter("@name", "%" + FindName + "%"));
            }
            else command = new SQLiteCommand("SELECT * FROM groups ORDER BY Name ASC", ProgramController._DbConnection);

            using (command)
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                DataGridGroups.Rows.Clear();
                while (reader.Read())
                {
                    DataGridGroups.Rows.Add(
                        null,
                        reader.GetValue(reader.GetOrdinal("Id")),
                        reader.GetValue(reader.GetOrdinal("Name")),
                        UnixTime.DateTime_From_UnixTimestamp_Seconds(Convert.ToInt32(reader.GetValue(reader.GetOrdinal("Created")))).ToString("yyyy-MM-dd HH:mm:ss")
                    );
                }
            }
        }

        /// <summary>
        /// Filters from three trimmed characters, one fewer than the device search. Shorter text
        /// reloads every group, and any reload clears the ticks.
        /// </summary>
        private void InputGroupSearch_TextChanged(object sender, EventArgs e)
        {
            string FindText = InputGroupSearch.Text.Trim();
            if (FindText.Length > 2)
            {
                DataGridGroups.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                LoadGroupsGrid(FindText);
                foreach (DataGridViewRow row in DataGridGroups.Rows)
                {
                    if (row.Cells["GroupName"].Value.ToString().Equals(FindText))
                    {
                        row.Selected = true;
                        break;
                    }
                }
            }
            else LoadGroupsGrid();
        }

        private void ButtonAddGroup_Click(object sender, EventArgs e)
        {
            // An already open GroupAdd window silently blocks the click. Only the groups grid is
            // reloaded, since a new group is not yet linked to any device.
            if (Application.OpenForms.OfType<GroupAdd>().Count() == 1) return;
            using (GroupAdd newGroup = new GroupAdd())
            {
                DialogResult result = newGroup.ShowDialog();
                if (result == DialogResult.OK)
                {
                    LoadGroupsGrid();
                }
            }
        }

        /// <summary>
        /// Same single-tick rule as device editing. After OK the devices grid is reloaded too,
        /// because its group column shows group names through the join.
        /// </summary>
        private void ButtonEditGroup_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<GroupAdd>().Count() == 1) return;
            int selCount = 0;
            string name = null;
            int id = 0;
            foreach (DataGridViewRow row in DataGridGroups.Rows)
            {
                DataGridViewCheckBoxCell checkbox = (row.Cells[0] as DataGridViewCheckBoxCell);
                if (checkbox.Value != null && Convert.ToBoolean(checkbox.Value))
                {
                    selCount++;
                    name = row.Cells["GroupName"].Value.ToString();
                    id = Convert.ToInt32(row.Cells["GroupId"].Value);
                }
            }

            if (selCount == 1)
            {
                using (GroupAdd newGroup = new GroupAdd())
                {
                    newGroup.Edit = true;
                    newGroup.EditName = name;
                    newGroup.EditId = id;
                    DialogResult result = newGroup.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        LoadGroupsGrid();
                        LoadDevicesGrid();
                        if (Application.OpenForms.OfType<Status>().Count() == 1) Status.UpdateDevices_Event(this);
                    }
                }
            }
            else MessageBox.Show(Translate.T("Wybierz tylko jeden obiekt z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Deletes by group name. Device rows are then reloaded, so any device whose ObjectId no
        /// longer matches a group shows the translated "Brak".
        /// </summary>
        private void ButtonDeleteGroup_Click(object sender, EventArgs e)
        {
            int selCount = 0;
            string name = null;
            foreach (DataGridViewRow row in DataGridGroups.Rows)
            {
                DataGridViewCheckBoxCell checkbox = (row.Cells[0] as DataGridViewCheckBoxCell);
                if (checkbox.Value != null && Convert.ToBoolean(checkbox.Value))
                {
                    selCount++;
                    name = row.Cells["GroupName"].Value.ToString();
                }
            }

            if (selCount == 1)
            {
                DialogResult result = MessageBox.Show("Czy na pewno chesz usunąć: " + name + " ?", ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    if (name == null || GroupDelete(name) == false)
                    {
                        MessageBox.Show(Translate.T("Błąd usuwania obiektu."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        LoadGroupsGrid();
                        LoadDevicesGrid();
                        if (Application.OpenForms.OfType<Status>().Count() == 1) Status.UpdateDevices_Event(this);
                        LogWriter.Write(Translate.T("Usunięto obiekt: ") + name, false);
                    }
                }
            }
            else MessageBox.Show(Translate.T("Wybierz tylko jeden obiekt z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Same pattern as DeviceDelete on the groups table: every row with a matching Name is
        /// removed, null from ExecuteScalar counts as success, and exceptions are logged and return
        /// false.
        /// </summary>
        public bool GroupDelete(string Name)
        {
            try
            {
                using (SQLiteCommand command = new SQLiteCommand("DELETE FROM groups WHERE Name = ?", ProgramController._DbConnection))
                {
                    command.Parameters.Add(new SQLiteParameter("Name", Name));
                    if (command.ExecuteScalar() == null) return true;
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogWriter.Write(Translate.T("Błąd SQL: ") + ex.Message, false);
                return false;
            }
        }

        private void ButtonAUSave_Click(object sender, EventArgs e)
        {
            // The text is trimmed before both checks and before saving. Uri.TryCreate with
            // UriKind.Absolute needs a scheme, so a bare host name without one is rejected.
            if (String.IsNullOrWhiteSpace(InputAutoUpdateServer.Text.Trim()) || !Uri.TryCreate(InputAutoUpdateServer.Text.Trim(), UriKind.Absolute, out Uri uri))
            {
                MessageBox.Show(Translate.T("Wprowadź poprawny adres serwera aktualizacji CBC Poland."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            _config.AUUri = InputAutoUpdateServer.Text.Trim();
            ProgramController.SaveConfig(_config);
        }

        /// <summary>
        /// Validates the saved _config.AUUri, not the text box, so an address typed but not saved
        /// is not used. The handler is async void, so the form stays responsive during the await,
        /// and an exception from AutoUpdateCheck is not returned to any caller.
        /// </summary>
        private async void ButtonAURefresh_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(_config.AUUri) || !Uri.TryCreate(_config.AUUri, UriKind.Absolute, out Uri uri))
            {
                MessageBox.Show(Translate.T("Wprowadź poprawny adres serwera aktualizacji CBC Poland."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            CalsaLia.AUResposne AutoUpdate = await CalsaLia.App.AutoUpdateCheck(_config.AUUri);
            // Joins all returned messages one per line. The icon is Information when NotFail is
            // true and Error otherwise.
            MessageBox.Show(String.Join(Environment.NewLine, AutoUpdate.Messages), ProgramController.AppName + " - " + Translate.T("Auto Aktualizacja"), MessageBoxButtons.OK, AutoUpdate.NotFail ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }

        /// <summary>
        /// Three checks in order: both fields not blank, both at least four characters, then equal.
        /// For example "abc" and "abc" fail on length, "abcd" and "abce" fail on equality, and "
        /// a" passes because it is not whitespace-only.
        /// </summary>
        private void ButtonADMINSave_Click(object sender, EventArgs e)
        {
            string p1 = InputADMINPass.Text;
            string p2 = InputADMINRePass.Text;

            if (String.IsNullOrWhiteSpace(p1) || String.IsNullOrWhiteSpace(p2))
            {
                MessageBox.Show(Translate.T("Wypełnij oba pola nowym hasłem"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (p1.Length < 4 || p2.Length < 4)
            {
                MessageBox.Show(Translate.T("Hasło musi zawierać conajmniej 4 znaki"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (p1 != p2)
            {
                MessageBox.Show(Translate.T("Hasła nie pasują do siebie"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The password is passed through Crypto.EncryptStringAES with a constant second
            // argument, and the result replaces _config.ADMIN before saving. The text boxes are
            // not cleared afterwards.
            _config.ADMIN = Crypto.EncryptStringAES(p1, "CHANGE_ME_CRYPTO_KEY");
            ProgramController.SaveConfig(_config);
            MessageBox.Show(Translate.T("Zapisano"), ProgramController.AppName + " - " + Translate.T("Informacja"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Same validation sequence as the ADMIN handler, writing the result into _config.OPERATOR
        /// instead.
        /// </summary>
        private void ButtonOPERATORSave_Click(object sender, EventArgs e)
        {
            string p1 = InputOPERATORPass.Text;
            string p2 = InputOPERATORRePass.Text;

            if (String.IsNullOrWhiteSpace(p1) || String.IsNullOrWhiteSpace(p2))
            {
                MessageBox.Show(Translate.T("Wypełnij oba pola nowym hasłem"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (p1.Length < 4 || p2.Length < 4)
            {
                MessageBox.Show(Translate.T("Hasło musi zawierać conajmniej 4 znaki"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (p1 != p2)
            {
                MessageBox.Show(Translate.T("Hasła nie pasują do siebie"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            _config.OPERATOR = Crypto.EncryptStringAES(p1, "CHANGE_ME_CRYPTO_KEY");
            ProgramController.SaveConfig(_config);
            MessageBox.Show(Translate.T("Zapisano"), ProgramController.AppName + " - " + Translate.T("Informacja"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Only disposes components, which this class leaves null. Child controls are disposed by
        /// base.Dispose through the form's Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, sets the design-time Polish texts that the constructor later
        /// translates, and subscribes all event handlers. The InputMySQL text boxes get default
        /// values here, but no handler in this form reads them back.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            TabSettings = new TabPage();
            GroupServices = new GroupBox();
            ButtonSaveServices = new Button();
            InputUpdatesQuota = new NumericUpDown();
            InputDiagnosticsInterval = new NumericUpDown();
            InputUpdatesInterval = new NumericUpDown();
            LabAUCount = new Label();
            LabIntDiag = new Label();
            LabIntAU = new Label();
            groupBox1 = new GroupBox();
            ButtonSaveKey = new Button();
            InputLanguage = new ComboBox();
            LabLang = new Label();
            InputKey = new TextBox();
            LabKey = new Label();
            InputEnableUpdates = new CheckBox();
            InputEnableDiagnostics = new CheckBox();
            InputRunWIthOS = new CheckBox();
            InputEnableEvents = new CheckBox();
            GroupEventServer = new GroupBox();
            NumericRetentionDays = new NumericUpDown();
            label20 = new Label();
            label10 = new Label();
            ButtonSaveEventServer = new Button();
            InputEventServerPort = new TextBox();
            label9 = new Label();
            InputMySQLPass = new TextBox();
            label8 = new Label();
            InputMySQLUser = new TextBox();
            label7 = new Label();
            InputMySQLDb = new TextBox();
            label6 = new Label();
            InputMySQLPort = new TextBox();
            label5 = new Label();
            InputMySQLHost = new TextBox();
            label4 = new Label();
            InputRunEventServer = new CheckBox();
            TabUpdates = new TabPage();
            GroupAutoUp = new GroupBox();
            TextAUVersion = new Label();
            LabAUVer = new Label();
            TextAUDate = new Label();
            LabAUDate = new Label();
            ButtonAURefresh = new Button();
            ButtonAUSave = new Button();
            InputAutoUpdateServer = new TextBox();
            LabAUServ = new Label();
            groupBox5 = new GroupBox();
            TextVerAI4 = new Label();
            TextFileAI4 = new Label();
            LabelVerAI4 = new Label();
            LabelFileAI4 = new Label();
            ButtonClearAI4 = new Button();
            ButtonFileAI4 = new Button();
            groupBox4 = new GroupBox();
            TextVerAI8 = new Label();
            TextFileAI8 = new Label();
            LabelVerAI8 = new Label();
            LabelFileAI8 = new Label();
            ButtonClearAI8 = new Button();
            ButtonFileAI8 = new Button();
            groupBox3 = new GroupBox();
            TextVerAI16 = new Label();
            TextFileAI16 = new Label();
            LabelVerAI16 = new Label();
            LabelFileAI16 = new Label();
            ButtonClearAI16 = new Button();
            ButtonFileAI16 = new Button();
            TabInformations = new TabPage();
            Information4 = new Label();
            Information3 = new Label();
            Information1 = new Label();
            Information2 = new Label();
            TabsSetting = new TabControl();
            TabGroups = new TabPage();
            ButtonDeleteGroup = new Button();
            ButtonEditGroup = new Button();
            ButtonAddGroup = new Button();
            GroupObjects = new GroupBox();
            InputGroupSearch = new TextBox();
            LabFindObj = new Label();
            DataGridGroups = new DataGridView();
            SelGroup = new DataGridViewCheckBoxColumn();
            GroupId = new DataGridViewTextBoxColumn();
            GroupName = new DataGridViewTextBoxColumn();
            GroupCreated = new DataGridViewTextBoxColumn();
            TabDevices = new TabPage();
            ButtonEmptyDb = new Button();
            ButtonDeleteDevice = new Button();
            ButtonEditDevice = new Button();
            ButtonAddDevice = new Button();
            GroupDev = new GroupBox();
            InputDeviceSearch = new TextBox();
            LabFindDev = new Label();
            DataGridDevices = new DataGridView();
            Selected = new DataGridViewCheckBoxColumn();
            DevId = new DataGridViewTextBoxColumn();
            DevName = new DataGridViewTextBoxColumn();
            DevModel = new DataGridViewTextBoxColumn();
            DevGroup = new DataGridViewTextBoxColumn();
            DevIP = new DataGridViewTextBoxColumn();
            DevCreated = new DataGridViewTextBoxColumn();
            TabAuth = new TabPage();
            groupBox10 = new GroupBox();
            ButtonOPERATORSave = new Button();
            InputOPERATORRePass = new TextBox();
            label18 = new Label();
            label19 = new Label();
            InputOPERATORPass = new TextBox();
            groupBox9 = new GroupBox();
            ButtonADMINSave = new Button();
            InputADMINRePass = new TextBox();
            label17 = new Label();
            label16 = new Label();
            InputADMINPass = new TextBox();
            TabSettings.SuspendLayout();
            GroupServices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(InputUpdatesQuota)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(InputDiagnosticsInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(InputUpdatesInterval)).BeginInit();
            groupBox1.SuspendLayout();
            GroupEventServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(NumericRetentionDays)).BeginInit();
            TabUpdates.SuspendLayout();
            GroupAutoUp.SuspendLayout();
            groupBox5.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox3.SuspendLayout();
            TabInformations.SuspendLayout();
            TabsSetting.SuspendLayout();
            TabGroups.SuspendLayout();
            GroupObjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(DataGridGroups)).BeginInit();
            TabDevices.SuspendLayout();
            GroupDev.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(DataGridDevices)).BeginInit();
            TabAuth.SuspendLayout();
            groupBox10.SuspendLayout();
            groupBox9.SuspendLayout();
            SuspendLayout();
            // 
            // TabSettings
            // 
            TabSettings.Controls.Add(GroupServices);
            TabSettings.Controls.Add(groupBox1);
            TabSettings.Controls.Add(GroupEventServer);
            TabSettings.Location = new System.Drawing.Point(4, 22);
            TabSettings.Name = "TabSettings";
            TabSettings.Padding = new Padding(3);
            TabSettings.Size = new System.Drawing.Size(631, 330);
            TabSettings.TabIndex = 2;
            TabSettings.Text = "Ustawienia";
            TabSettings.UseVisualStyleBackColor = true;
            // 
            // GroupServices
            // 
            GroupServices.Controls.Add(ButtonSaveServices);
            GroupServices.Controls.Add(InputUpdatesQuota);
            GroupServices.Controls.Add(InputDiagnosticsInterval);
            GroupServices.Controls.Add(InputUpdatesInterval);
            GroupServices.Controls.Add(LabAUCount);
            GroupServices.Controls.Add(LabIntDiag);
            GroupServices.Controls.Add(LabIntAU);
            GroupServices.Location = new System.Drawing.Point(3, 83);
            GroupServices.Name = "GroupServices";
            GroupServices.Size = new System.Drawing.Size(625, 84);
            GroupServices.TabIndex = 7;
            GroupServices.TabStop = false;
            GroupServices.Text = "Usługi w tle";
            // 
            // ButtonSaveServices
            // 
            ButtonSaveServices.Location = new System.Drawing.Point(544, 55);
            ButtonSaveServices.Name = "ButtonSaveServices";
            ButtonSaveServices.Size = new System.Drawing.Size(75, 23);
            ButtonSaveServices.TabIndex = 9;
            ButtonSaveServices.Text = "Zapisz";
            ButtonSaveServices.UseVisualStyleBackColor = true;
            ButtonSaveServices.Click += new EventHandler(ButtonSaveServices_Click);
            // 
            // InputUpdatesQuota
            // 
            InputUpdatesQuota.Location = new System.Drawing.Point(401, 26);
            InputUpdatesQuota.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            InputUpdatesQuota.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            InputUpdatesQuota.Name = "InputUpdatesQuota";
            InputUpdatesQuota.Size = new System.Drawing.Size(49, 20);
            InputUpdatesQuota.TabIndex = 7;
            InputUpdatesQuota.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // InputDiagnosticsInterval
            // 
            InputDiagnosticsInterval.Location = new System.Drawing.Point(160, 52);
            InputDiagnosticsInterval.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            InputDiagnosticsInterval.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            InputDiagnosticsInterval.Name = "InputDiagnosticsInterval";
            InputDiagnosticsInterval.Size = new System.Drawing.Size(58, 20);
            InputDiagnosticsInterval.TabIndex = 8;
            InputDiagnosticsInterval.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // InputUpdatesInterval
            // 
            InputUpdatesInterval.Location = new System.Drawing.Point(160, 26);
            InputUpdatesInterval.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            InputUpdatesInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            InputUpdatesInterval.Name = "InputUpdatesInterval";
            InputUpdatesInterval.Size = new System.Drawing.Size(58, 20);
            InputUpdatesInterval.TabIndex = 6;
            InputUpdatesInterval.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // LabAUCount
            // 
            LabAUCount.AutoSize = true;
            LabAUCount.Location = new System.Drawing.Point(230, 28);
            LabAUCount.Name = "LabAUCount";
            LabAUCount.Size = new System.Drawing.Size(161, 13);
            LabAUCount.TabIndex = 3;
            LabAUCount.Text = "Ilość jednoczesnych aktualizacji:";
            // 
            // LabIntDiag
            // 
            LabIntDiag.AutoSize = true;
            LabIntDiag.Location = new System.Drawing.Point(14, 54);
            LabIntDiag.Name = "LabIntDiag";
            LabIntDiag.Size = new System.Drawing.Size(133, 13);
            LabIntDiag.TabIndex = 2;
            LabIntDiag.Text = "Interwał diagnostyki (min.):";
            // 
            // LabIntAU
            // 
            LabIntAU.AutoSize = true;
            LabIntAU.Location = new System.Drawing.Point(14, 28);
            LabIntAU.Name = "LabIntAU";
            LabIntAU.Size = new System.Drawing.Size(139, 13);
            LabIntAU.TabIndex = 1;
            LabIntAU.Text = "Interwał aktualizacji (godz.):";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(ButtonSaveKey);
            groupBox1.Controls.Add(InputLanguage);
            groupBox1.Controls.Add(LabLang);
            groupBox1.Controls.Add(InputKey);
            groupBox1.Controls.Add(LabKey);
            groupBox1.Controls.Add(InputEnableUpdates);
            groupBox1.Controls.Add(InputEnableDiagnostics);
            groupBox1.Controls.Add(InputRunWIthOS);
            groupBox1.Controls.Add(InputEnableEvents);
            groupBox1.Location = new System.Drawing.Point(3, 6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(625, 71);
            groupBox1.TabIndex = 6;
            groupBox1.TabStop = false;
            groupBox1.Text = "Aplikacja";
            // 
            // ButtonSaveKey
            // 
            ButtonSaveKey.Location = new System.Drawing.Point(570, 15);
            ButtonSaveKey.Name = "ButtonSaveKey";
            ButtonSaveKey.Size = new System.Drawing.Size(49, 21);
            ButtonSaveKey.TabIndex = 10;
            ButtonSaveKey.Text = "Zapisz";
            ButtonSaveKey.UseVisualStyleBackColor = true;
            ButtonSaveKey.Click += new EventHandler(ButtonSaveKey_Click);
            // 
            // InputLanguage
            // 
            InputLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            InputLanguage.FormattingEnabled = true;
            InputLanguage.Location = new System.Drawing.Point(443, 40);
            InputLanguage.Name = "InputLanguage";
            InputLanguage.Size = new System.Drawing.Size(121, 21);
            InputLanguage.TabIndex = 5;
            InputLanguage.SelectionChangeCommitted += new EventHandler(InputLanguage_SelectionChangeCommitted);
            // 
            // LabLang
            // 
            LabLang.AutoSize = true;
            LabLang.Location = new System.Drawing.Point(343, 43);
            LabLang.Name = "LabLang";
            LabLang.Size = new System.Drawing.Size(37, 13);
            LabLang.TabIndex = 9;
            LabLang.Text = "Język:";
            // 
            // InputKey
            // 
            InputKey.Location = new System.Drawing.Point(386, 16);
            InputKey.Name = "InputKey";
            InputKey.Size = new System.Drawing.Size(178, 20);
            InputKey.TabIndex = 2;
            // 
            // LabKey
            // 
            LabKey.AutoSize = true;
            LabKey.Location = new System.Drawing.Point(343, 19);
            LabKey.Name = "LabKey";
            LabKey.Size = new System.Drawing.Size(36, 13);
            LabKey.TabIndex = 7;
            LabKey.Text = "Klucz:";
            // 
            // InputEnableUpdates
            // 
            InputEnableUpdates.AutoSize = true;
            InputEnableUpdates.Location = new System.Drawing.Point(196, 42);
            InputEnableUpdates.Name = "InputEnableUpdates";
            InputEnableUpdates.Size = new System.Drawing.Size(110, 17);
            InputEnableUpdates.TabIndex = 4;
            InputEnableUpdates.Text = "Auto. aktualizacje";
            InputEnableUpdates.UseVisualStyleBackColor = true;
            InputEnableUpdates.CheckedChanged += new EventHandler(InputEnableUpdates_CheckedChanged);
            // 
            // InputEnableDiagnostics
            // 
            InputEnableDiagnostics.AutoSize = true;
            InputEnableDiagnostics.Location = new System.Drawing.Point(196, 19);
            InputEnableDiagnostics.Name = "InputEnableDiagnostics";
            InputEnableDiagnostics.Size = new System.Drawing.Size(111, 17);
            InputEnableDiagnostics.TabIndex = 1;
            InputEnableDiagnostics.Text = "Auto. diagnostyka";
            InputEnableDiagnostics.UseVisualStyleBackColor = true;
            InputEnableDiagnostics.CheckedChanged += new EventHandler(InputEnableDiagnostics_CheckedChanged);
            // 
            // InputRunWIthOS
            // 
            InputRunWIthOS.AutoSize = true;
            InputRunWIthOS.Location = new System.Drawing.Point(17, 19);
            InputRunWIthOS.Name = "InputRunWIthOS";
            InputRunWIthOS.Size = new System.Drawing.Size(157, 17);
            InputRunWIthOS.TabIndex = 0;
            InputRunWIthOS.Text = "Uruchom razem z systemem";
            InputRunWIthOS.UseVisualStyleBackColor = true;
            InputRunWIthOS.CheckedChanged += new EventHandler(InputRunWIthOS_CheckedChanged);
            // 
            // InputEnableEvents
            // 
            InputEnableEvents.AutoSize = true;
            InputEnableEvents.Location = new System.Drawing.Point(17, 42);
            InputEnableEvents.Name = "InputEnableEvents";
            InputEnableEvents.Size = new System.Drawing.Size(99, 17);
            InputEnableEvents.TabIndex = 3;
            InputEnableEvents.Text = "Serwer zdarzeń";
            InputEnableEvents.UseVisualStyleBackColor = true;
            InputEnableEvents.CheckedChanged += new EventHandler(InputEnableEvents_CheckedChanged);
            // 
            // GroupEventServer
            // 
            GroupEventServer.Controls.Add(NumericRetentionDays);
            GroupEventServer.Controls.Add(label20);
            GroupEventServer.Controls.Add(label10);
            GroupEventServer.Controls.Add(ButtonSaveEventServer);
            GroupEventServer.Controls.Add(InputEventServerPort);
            GroupEventServer.Controls.Add(label9);
            GroupEventServer.Controls.Add(InputMySQLPass);
            GroupEventServer.Controls.Add(label8);
            GroupEventServer.Controls.Add(InputMySQLUser);
            GroupEventServer.Controls.Add(label7);
            GroupEventServer.Controls.Add(InputMySQLDb);
            GroupEventServer.Controls.Add(label6);
            GroupEventServer.Controls.Add(InputMySQLPort);
            GroupEventServer.Controls.Add(label5);
            GroupEventServer.Controls.Add(InputMySQLHost);
            GroupEventServer.Controls.Add(label4);
            GroupEventServer.Controls.Add(InputRunEventServer);
            GroupEventServer.Location = new System.Drawing.Point(3, 173);
            GroupEventServer.Name = "GroupEventServer";
            GroupEventServer.Size = new System.Drawing.Size(625, 154);
            GroupEventServer.TabIndex = 5;
            GroupEventServer.TabStop = false;
            GroupEventServer.Text = "Serwer zdarzeń / Serwer MySQL";
            // 
            // NumericRetentionDays
            // 
            NumericRetentionDays.Location = new System.Drawing.Point(545, 26);
            NumericRetentionDays.Name = "NumericRetentionDays";
            NumericRetentionDays.Size = new System.Drawing.Size(74, 20);
            NumericRetentionDays.TabIndex = 19;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(398, 29);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(141, 13);
            label20.TabIndex = 18;
            label20.Text = "Usuwaj pliki starsze niż (dni):";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(14, 130);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(464, 13);
            label10.TabIndex = 17;
            label10.Text = "Uwaga! Konfiguracja wymaga zewnętrznej Bazy Danych MySQL. Należy ją zainstalować ręcznie.";
            // 
            // ButtonSaveEventServer
            // 
            ButtonSaveEventServer.Location = new System.Drawing.Point(544, 125);
            ButtonSaveEventServer.Name = "ButtonSaveEventServer";
            ButtonSaveEventServer.Size = new System.Drawing.Size(75, 23);
            ButtonSaveEventServer.TabIndex = 16;
            ButtonSaveEventServer.Text = "Zapisz";
            ButtonSaveEventServer.UseVisualStyleBackColor = true;
            ButtonSaveEventServer.Click += new EventHandler(ButtonSaveEventServer_Click);
            // 
            // InputEventServerPort
            // 
            InputEventServerPort.Location = new System.Drawing.Point(304, 26);
            InputEventServerPort.Name = "InputEventServerPort";
            InputEventServerPort.Size = new System.Drawing.Size(63, 20);
            InputEventServerPort.TabIndex = 14;
            InputEventServerPort.Text = "9080";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(166, 29);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(128, 13);
            label9.TabIndex = 14;
            label9.Text = "Port nasłuchujący usługi:";
            // 
            // InputMySQLPass
            // 
            InputMySQLPass.Location = new System.Drawing.Point(373, 100);
            InputMySQLPass.Name = "InputMySQLPass";
            InputMySQLPass.PasswordChar = '*';
            InputMySQLPass.Size = new System.Drawing.Size(91, 20);
            InputMySQLPass.TabIndex = 12;
            InputMySQLPass.Text = "pass";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(331, 103);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(36, 13);
            label8.TabIndex = 12;
            label8.Text = "Hasło";
            // 
            // InputMySQLUser
            // 
            InputMySQLUser.Location = new System.Drawing.Point(373, 73);
            InputMySQLUser.Name = "InputMySQLUser";
            InputMySQLUser.Size = new System.Drawing.Size(91, 20);
            InputMySQLUser.TabIndex = 11;
            InputMySQLUser.Text = "root";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(331, 76);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(36, 13);
            label7.TabIndex = 10;
            label7.Text = "Login:";
            // 
            // InputMySQLDb
            // 
            InputMySQLDb.Location = new System.Drawing.Point(57, 103);
            InputMySQLDb.Name = "InputMySQLDb";
            InputMySQLDb.Size = new System.Drawing.Size(100, 20);
            InputMySQLDb.TabIndex = 13;
            InputMySQLDb.Text = "aibox";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(14, 103);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(34, 13);
            label6.TabIndex = 8;
            label6.Text = "Baza:";
            // 
            // InputMySQLPort
            // 
            InputMySQLPort.Location = new System.Drawing.Point(251, 73);
            InputMySQLPort.Name = "InputMySQLPort";
            InputMySQLPort.Size = new System.Drawing.Size(63, 20);
            InputMySQLPort.TabIndex = 10;
            InputMySQLPort.Text = "3306";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(216, 76);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(29, 13);
            label5.TabIndex = 6;
            label5.Text = "Port:";
            // 
            // InputMySQLHost
            // 
            InputMySQLHost.Location = new System.Drawing.Point(57, 73);
            InputMySQLHost.Name = "InputMySQLHost";
            InputMySQLHost.Size = new System.Drawing.Size(142, 20);
            InputMySQLHost.TabIndex = 9;
            InputMySQLHost.Text = "127.0.0.1";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(14, 76);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(37, 13);
            label4.TabIndex = 2;
            label4.Text = "Adres:";
            // 
            // InputRunEventServer
            // 
            InputRunEventServer.AutoSize = true;
            InputRunEventServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            InputRunEventServer.Location = new System.Drawing.Point(17, 28);
            InputRunEventServer.Name = "InputRunEventServer";
            InputRunEventServer.Size = new System.Drawing.Size(105, 17);
            InputRunEventServer.TabIndex = 15;
            InputRunEventServer.Text = "Uruchom usługę";
            InputRunEventServer.UseVisualStyleBackColor = true;
            // 
            // TabUpdates
            // 
            TabUpdates.Controls.Add(GroupAutoUp);
            TabUpdates.Controls.Add(groupBox5);
            TabUpdates.Controls.Add(groupBox4);
            TabUpdates.Controls.Add(groupBox3);
            TabUpdates.Location = new System.Drawing.Point(4, 22);
            TabUpdates.Name = "TabUpdates";
            TabUpdates.Padding = new Padding(3);
            TabUpdates.Size = new System.Drawing.Size(631, 330);
            TabUpdates.TabIndex = 1;
            TabUpdates.Text = "Aktualizacje";
            TabUpdates.UseVisualStyleBackColor = true;
            // 
            // GroupAutoUp
            // 
            GroupAutoUp.Controls.Add(TextAUVersion);
            GroupAutoUp.Controls.Add(LabAUVer);
            GroupAutoUp.Controls.Add(TextAUDate);
            GroupAutoUp.Controls.Add(LabAUDate);
            GroupAutoUp.Controls.Add(ButtonAURefresh);
            GroupAutoUp.Controls.Add(ButtonAUSave);
            GroupAutoUp.Controls.Add(InputAutoUpdateServer);
            GroupAutoUp.Controls.Add(LabAUServ);
            GroupAutoUp.Location = new System.Drawing.Point(3, 249);
            GroupAutoUp.Name = "GroupAutoUp";
            GroupAutoUp.Size = new System.Drawing.Size(625, 75);
            GroupAutoUp.TabIndex = 3;
            GroupAutoUp.TabStop = false;
            GroupAutoUp.Text = "Aktualizacje automatyczne";
            // 
            // TextAUVersion
            // 
            TextAUVersion.AutoSize = true;
            TextAUVersion.Location = new System.Drawing.Point(410, 50);
            TextAUVersion.Name = "TextAUVersion";
            TextAUVersion.Size = new System.Drawing.Size(10, 13);
            TextAUVersion.TabIndex = 7;
            TextAUVersion.Text = "-";
            // 
            // LabAUVer
            // 
            LabAUVer.AutoSize = true;
            LabAUVer.Location = new System.Drawing.Point(361, 50);
            LabAUVer.Name = "LabAUVer";
            LabAUVer.Size = new System.Drawing.Size(43, 13);
            LabAUVer.TabIndex = 6;
            LabAUVer.Text = "Wersja:";
            // 
            // TextAUDate
            // 
            TextAUDate.AutoSize = true;
            TextAUDate.Location = new System.Drawing.Point(157, 50);
            TextAUDate.Name = "TextAUDate";
            TextAUDate.Size = new System.Drawing.Size(10, 13);
            TextAUDate.TabIndex = 5;
            TextAUDate.Text = "-";
            // 
            // LabAUDate
            // 
            LabAUDate.AutoSize = true;
            LabAUDate.Location = new System.Drawing.Point(12, 50);
            LabAUDate.Name = "LabAUDate";
            LabAUDate.Size = new System.Drawing.Size(139, 13);
            LabAUDate.TabIndex = 4;
            LabAUDate.Text = "Data znacznika aktualizacji:";
            // 
            // ButtonAURefresh
            // 
            ButtonAURefresh.Location = new System.Drawing.Point(537, 17);
            ButtonAURefresh.Name = "ButtonAURefresh";
            ButtonAURefresh.Size = new System.Drawing.Size(75, 23);
            ButtonAURefresh.TabIndex = 3;
            ButtonAURefresh.Text = "Odśwież";
            ButtonAURefresh.UseVisualStyleBackColor = true;
            ButtonAURefresh.Click += new EventHandler(ButtonAURefresh_Click);
            // 
            // ButtonAUSave
            // 
            ButtonAUSave.Location = new System.Drawing.Point(456, 17);
            ButtonAUSave.Name = "ButtonAUSave";
            ButtonAUSave.Size = new System.Drawing.Size(75, 23);
            ButtonAUSave.TabIndex = 2;
            ButtonAUSave.Text = "Zapisz";
            ButtonAUSave.UseVisualStyleBackColor = true;
            ButtonAUSave.Click += new EventHandler(ButtonAUSave_Click);
            // 
            // InputAutoUpdateServer
            // 
            InputAutoUpdateServer.Location = new System.Drawing.Point(157, 19);
            InputAutoUpdateServer.Name = "InputAutoUpdateServer";
            InputAutoUpdateServer.Size = new System.Drawing.Size(279, 20);
            InputAutoUpdateServer.TabIndex = 1;
            // 
            // LabAUServ
            // 
            LabAUServ.AutoSize = true;
            LabAUServ.Location = new System.Drawing.Point(19, 22);
            LabAUServ.Name = "LabAUServ";
            LabAUServ.Size = new System.Drawing.Size(132, 13);
            LabAUServ.TabIndex = 0;
            LabAUServ.Text = "Adres serwera aktualizacji:";
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(TextVerAI4);
            groupBox5.Controls.Add(TextFileAI4);
            groupBox5.Controls.Add(LabelVerAI4);
            groupBox5.Controls.Add(LabelFileAI4);
            groupBox5.Controls.Add(ButtonClearAI4);
            groupBox5.Controls.Add(ButtonFileAI4);
            groupBox5.Location = new System.Drawing.Point(3, 168);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(625, 75);
            groupBox5.TabIndex = 2;
            groupBox5.TabStop = false;
            groupBox5.Text = "ZN-AIBOX-4";
            // 
            // TextVerAI4
            // 
            TextVerAI4.AutoSize = true;
            TextVerAI4.Location = new System.Drawing.Point(113, 48);
            TextVerAI4.Name = "TextVerAI4";
            TextVerAI4.Size = new System.Drawing.Size(10, 13);
            TextVerAI4.TabIndex = 7;
            TextVerAI4.Text = "-";
            // 
            // TextFileAI4
            // 
            TextFileAI4.AutoSize = true;
            TextFileAI4.Location = new System.Drawing.Point(113, 24);
            TextFileAI4.Name = "TextFileAI4";
            TextFileAI4.Size = new System.Drawing.Size(54, 13);
            TextFileAI4.TabIndex = 6;
            TextFileAI4.Text = "Brak pliku";
            // 
            // LabelVerAI4
            // 
            LabelVerAI4.AutoSize = true;
            LabelVerAI4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            LabelVerAI4.Location = new System.Drawing.Point(16, 48);
            LabelVerAI4.Name = "LabelVerAI4";
            LabelVerAI4.Size = new System.Drawing.Size(43, 13);
            LabelVerAI4.TabIndex = 5;
            LabelVerAI4.Text = "Wersja:";
            // 
            // LabelFileAI4
            // 
            LabelFileAI4.AutoSize = true;
            LabelFileAI4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            LabelFileAI4.Location = new System.Drawing.Point(16, 24);
            LabelFileAI4.Name = "LabelFileAI4";
            LabelFileAI4.Size = new System.Drawing.Size(88, 13);
            LabelFileAI4.TabIndex = 4;
            LabelFileAI4.Text = "Lokalizacja pliku:";
            // 
            // ButtonClearAI4
            // 
            ButtonClearAI4.Location = new System.Drawing.Point(544, 43);
            ButtonClearAI4.Name = "ButtonClearAI4";
            ButtonClearAI4.Size = new System.Drawing.Size(75, 23);
            ButtonClearAI4.TabIndex = 5;
            ButtonClearAI4.Text = "Wyczyść";
            ButtonClearAI4.UseVisualStyleBackColor = true;
            ButtonClearAI4.Click += new EventHandler(ButtonClearAI4_Click);
            // 
            // ButtonFileAI4
            // 
            ButtonFileAI4.Location = new System.Drawing.Point(544, 14);
            ButtonFileAI4.Name = "ButtonFileAI4";
            ButtonFileAI4.Size = new System.Drawing.Size(75, 23);
            ButtonFileAI4.TabIndex = 4;
            ButtonFileAI4.Text = "Wybierz";
            ButtonFileAI4.UseVisualStyleBackColor = true;
            ButtonFileAI4.Click += new EventHandler(ButtonFileAI4_Click);
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(TextVerAI8);
            groupBox4.Controls.Add(TextFileAI8);
            groupBox4.Controls.Add(LabelVerAI8);
            groupBox4.Controls.Add(LabelFileAI8);
            groupBox4.Controls.Add(ButtonClearAI8);
            groupBox4.Controls.Add(ButtonFileAI8);
            groupBox4.Location = new System.Drawing.Point(3, 87);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(625, 75);
            groupBox4.TabIndex = 1;
            groupBox4.TabStop = false;
            groupBox4.Text = "ZN-AIBOX-8";
            // 
            // TextVerAI8
            // 
            TextVerAI8.AutoSize = true;
            TextVerAI8.Location = new System.Drawing.Point(113, 48);
            TextVerAI8.Name = "TextVerAI8";
            TextVerAI8.Size = new System.Drawing.Size(10, 13);
            TextVerAI8.TabIndex = 7;
            TextVerAI8.Text = "-";
            // 
            // TextFileAI8
            // 
            TextFileAI8.AutoSize = true;
            TextFileAI8.Location = new System.Drawing.Point(113, 24);
            TextFileAI8.Name = "TextFileAI8";
            TextFileAI8.Size = new System.Drawing.Size(54, 13);
            TextFileAI8.TabIndex = 6;
            TextFileAI8.Text = "Brak pliku";
            // 
            // LabelVerAI8
            // 
            LabelVerAI8.AutoSize = true;
            LabelVerAI8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            LabelVerAI8.Location = new System.Drawing.Point(16, 48);
            LabelVerAI8.Name = "LabelVerAI8";
            LabelVerAI8.Size = new System.Drawing.Size(43, 13);
            LabelVerAI8.TabIndex = 5;
            LabelVerAI8.Text = "Wersja:";
            // 
            // LabelFileAI8
            // 
            LabelFileAI8.AutoSize = true;
            LabelFileAI8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            LabelFileAI8.Location = new System.Drawing.Point(16, 24);
            LabelFileAI8.Name = "LabelFileAI8";
            LabelFileAI8.Size = new System.Drawing.Size(88, 13);
            LabelFileAI8.TabIndex = 4;
            LabelFileAI8.Text = "Lokalizacja pliku:";
            // 
            // ButtonClearAI8
            // 
            ButtonClearAI8.Location = new System.Drawing.Point(544, 43);
            ButtonClearAI8.Name = "ButtonClearAI8";
            ButtonClearAI8.Size = new System.Drawing.Size(75, 23);
            ButtonClearAI8.TabIndex = 3;
            ButtonClearAI8.Text = "Wyczyść";
            ButtonClearAI8.UseVisualStyleBackColor = true;
            ButtonClearAI8.Click += new EventHandler(ButtonClearAI8_Click);
            // 
            // ButtonFileAI8
            // 
            ButtonFileAI8.Location = new System.Drawing.Point(544, 14);
            ButtonFileAI8.Name = "ButtonFileAI8";
            ButtonFileAI8.Size = new System.Drawing.Size(75, 23);
            ButtonFileAI8.TabIndex = 2;
            ButtonFileAI8.Text = "Wybierz";
            ButtonFileAI8.UseVisualStyleBackColor = true;
            ButtonFileAI8.Click += new EventHandler(ButtonFileAI8_Click);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(TextVerAI16);
            groupBox3.Controls.Add(TextFileAI16);
            groupBox3.Controls.Add(LabelVerAI16);
            groupBox3.Controls.Add(LabelFileAI16);
            groupBox3.Controls.Add(ButtonClearAI16);
            groupBox3.Controls.Add(ButtonFileAI16);
            groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            groupBox3.Location = new System.Drawing.Point(3, 6);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(625, 75);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            groupBox3.Text = "ZN-AIBOX-16";
            // 
            // TextVerAI16
            // 
            TextVerAI16.AutoSize = true;
            TextVerAI16.Location = new System.Drawing.Point(113, 48);
            TextVerAI16.Name = "TextVerAI16";
            TextVerAI16.Size = new System.Drawing.Size(10, 13);
            TextVerAI16.TabIndex = 5;
            TextVerAI16.Text = "-";
            // 
            // TextFileAI16
            // 
            TextFileAI16.AutoSize = true;
            TextFileAI16.Location = new System.Drawing.Point(113, 24);
            TextFileAI16.Name = "TextFileAI16";
            TextFileAI16.Size = new System.Drawing.Size(54, 13);
            TextFileAI16.TabIndex = 4;
            TextFileAI16.Text = "Brak pliku";
            // 
            // LabelVerAI16
            // 
            LabelVerAI16.AutoSize = true;
            LabelVerAI16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            LabelVerAI16.Location = new System.Drawing.Point(16, 48);
            LabelVerAI16.Name = "LabelVerAI16";
            LabelVerAI16.Size = new System.Drawing.Size(43, 13);
            LabelVerAI16.TabIndex = 3;
            LabelVerAI16.Text = "Wersja:";
            // 
            // LabelFileAI16
            // 
            LabelFileAI16.AutoSize = true;
            LabelFileAI16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            LabelFileAI16.Location = new System.Drawing.Point(16, 24);
            LabelFileAI16.Name = "LabelFileAI16";
            LabelFileAI16.Size = new System.Drawing.Size(88, 13);
            LabelFileAI16.TabIndex = 2;
            LabelFileAI16.Text = "Lokalizacja pliku:";
            // 
            // ButtonClearAI16
            // 
            ButtonClearAI16.Location = new System.Drawing.Point(544, 43);
            ButtonClearAI16.Name = "ButtonClearAI16";
            ButtonClearAI16.Size = new System.Drawing.Size(75, 23);
            ButtonClearAI16.TabIndex = 1;
            ButtonClearAI16.Text = "Wyczyść";
            ButtonClearAI16.UseVisualStyleBackColor = true;
            ButtonClearAI16.Click += new EventHandler(ButtonClearAI16_Click);
            // 
            // ButtonFileAI16
            // 
            ButtonFileAI16.Location = new System.Drawing.Point(544, 14);
            ButtonFileAI16.Name = "ButtonFileAI16";
            ButtonFileAI16.Size = new System.Drawing.Size(75, 23);
            ButtonFileAI16.TabIndex = 0;
            ButtonFileAI16.Text = "Wybierz";
            ButtonFileAI16.UseVisualStyleBackColor = true;
            ButtonFileAI16.Click += new EventHandler(ButtonFileAI16_Click);
            // 
            // TabInformations
            // 
            TabInformations.Controls.Add(Information4);
            TabInformations.Controls.Add(Information3);
            TabInformations.Controls.Add(Information1);
            TabInformations.Controls.Add(Information2);
            TabInformations.Location = new System.Drawing.Point(4, 22);
            TabInformations.Name = "TabInformations";
            TabInformations.Padding = new Padding(3);
            TabInformations.Size = new System.Drawing.Size(631, 330);
            TabInformations.TabIndex = 0;
            TabInformations.Text = "Informacje";
            TabInformations.UseVisualStyleBackColor = true;
            // 
            // Information4
            // 
            Information4.AutoSize = true;
            Information4.Location = new System.Drawing.Point(30, 211);
            Information4.Name = "Information4";
            Information4.Size = new System.Drawing.Size(431, 39);
            Information4.TabIndex = 34;
            Information4.Text = resources.GetString("Information4.Text");
            // 
            // Information3
            // 
            Information3.AutoSize = true;
            Information3.Location = new System.Drawing.Point(30, 145);
            Information3.Name = "Information3";
            Information3.Size = new System.Drawing.Size(416, 39);
            Information3.TabIndex = 33;
            Information3.Text = resources.GetString("Information3.Text");
            // 
            // Information1
            // 
            Information1.AutoSize = true;
            Information1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            Information1.Location = new System.Drawing.Point(30, 31);
            Information1.Name = "Information1";
            Information1.Size = new System.Drawing.Size(408, 26);
            Information1.TabIndex = 32;
            Information1.Text = "UWAGA! Klucz aplikacji nie przenosi się z komputera na komputer po skopiowaniu\r\nprogramu, wymagane jest ręczne wprowadzenie klucza aby odtworzyć listę urządzeń.";
            // 
            // Information2
            // 
            Information2.AutoSize = true;
            Information2.Location = new System.Drawing.Point(30, 82);
            Information2.Name = "Information2";
            Information2.Size = new System.Drawing.Size(427, 39);
            Information2.TabIndex = 31;
            Information2.Text = resources.GetString("Information2.Text");
            // 
            // TabsSetting
            // 
            TabsSetting.Controls.Add(TabInformations);
            TabsSetting.Controls.Add(TabUpdates);
            TabsSetting.Controls.Add(TabSettings);
            TabsSetting.Controls.Add(TabGroups);
            TabsSetting.Controls.Add(TabDevices);
            TabsSetting.Controls.Add(TabAuth);
            TabsSetting.Location = new System.Drawing.Point(13, 13);
            TabsSetting.Name = "TabsSetting";
            TabsSetting.SelectedIndex = 0;
            TabsSetting.Size = new System.Drawing.Size(639, 356);
            TabsSetting.TabIndex = 0;
            // 
            // TabGroups
            // 
            TabGroups.Controls.Add(ButtonDeleteGroup);
            TabGroups.Controls.Add(ButtonEditGroup);
            TabGroups.Controls.Add(ButtonAddGroup);
            TabGroups.Controls.Add(GroupObjects);
            TabGroups.Location = new System.Drawing.Point(4, 22);
            TabGroups.Name = "TabGroups";
            TabGroups.Padding = new Padding(3);
            TabGroups.Size = new System.Drawing.Size(631, 330);
            TabGroups.TabIndex = 4;
            TabGroups.Text = "Obiekty";
            TabGroups.UseVisualStyleBackColor = true;
            // 
            // ButtonDeleteGroup
            // 
            ButtonDeleteGroup.Location = new System.Drawing.Point(521, 75);
            ButtonDeleteGroup.Name = "ButtonDeleteGroup";
            ButtonDeleteGroup.Size = new System.Drawing.Size(92, 23);
            ButtonDeleteGroup.TabIndex = 6;
            ButtonDeleteGroup.Text = "Usuń Wybrany";
            ButtonDeleteGroup.UseVisualStyleBackColor = true;
            ButtonDeleteGroup.Click += new EventHandler(ButtonDeleteGroup_Click);
            // 
            // ButtonEditGroup
            // 
            ButtonEditGroup.Location = new System.Drawing.Point(521, 46);
            ButtonEditGroup.Name = "ButtonEditGroup";
            ButtonEditGroup.Size = new System.Drawing.Size(92, 23);
            ButtonEditGroup.TabIndex = 5;
            ButtonEditGroup.Text = "Edytuj Wybrany";
            ButtonEditGroup.UseVisualStyleBackColor = true;
            ButtonEditGroup.Click += new EventHandler(ButtonEditGroup_Click);
            // 
            // ButtonAddGroup
            // 
            ButtonAddGroup.Location = new System.Drawing.Point(521, 17);
            ButtonAddGroup.Name = "ButtonAddGroup";
            ButtonAddGroup.Size = new System.Drawing.Size(92, 23);
            ButtonAddGroup.TabIndex = 4;
            ButtonAddGroup.Text = "Dodaj Nowy";
            ButtonAddGroup.UseVisualStyleBackColor = true;
            ButtonAddGroup.Click += new EventHandler(ButtonAddGroup_Click);
            // 
            // GroupObjects
            // 
            GroupObjects.Controls.Add(InputGroupSearch);
            GroupObjects.Controls.Add(LabFindObj);
            GroupObjects.Controls.Add(DataGridGroups);
            GroupObjects.Location = new System.Drawing.Point(7, 7);
            GroupObjects.Name = "GroupObjects";
            GroupObjects.Size = new System.Drawing.Size(500, 317);
            GroupObjects.TabIndex = 0;
            GroupObjects.TabStop = false;
            GroupObjects.Text = "Lista Obiektów";
            // 
            // InputGroupSearch
            // 
            InputGroupSearch.Location = new System.Drawing.Point(326, 17);
            InputGroupSearch.Name = "InputGroupSearch";
            InputGroupSearch.Size = new System.Drawing.Size(167, 20);
            InputGroupSearch.TabIndex = 5;
            InputGroupSearch.TextChanged += new EventHandler(InputGroupSearch_TextChanged);
            // 
            // LabFindObj
            // 
            LabFindObj.AutoSize = true;
            LabFindObj.Location = new System.Drawing.Point(222, 20);
            LabFindObj.Name = "LabFindObj";
            LabFindObj.Size = new System.Drawing.Size(76, 13);
            LabFindObj.TabIndex = 4;
            LabFindObj.Text = "Znajdź Obiekt:";
            // 
            // DataGridGroups
            // 
            DataGridGroups.AllowUserToAddRows = false;
            DataGridGroups.AllowUserToDeleteRows = false;
            DataGridGroups.AllowUserToOrderColumns = true;
            DataGridGroups.AllowUserToResizeRows = false;
            DataGridGroups.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridGroups.Columns.AddRange(new DataGridViewColumn[] { SelGroup, GroupId, GroupName, GroupCreated });
            DataGridGroups.Location = new System.Drawing.Point(6, 43);
            DataGridGroups.Name = "DataGridGroups";
            DataGridGroups.RowHeadersVisible = false;
            DataGridGroups.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DataGridGroups.ShowEditingIcon = false;
            DataGridGroups.Size = new System.Drawing.Size(487, 268);
            DataGridGroups.TabIndex = 0;
            // 
            // SelGroup
            // 
            SelGroup.Frozen = true;
            SelGroup.HeaderText = "";
            SelGroup.Name = "SelGroup";
            SelGroup.Width = 40;
            // 
            // GroupId
            // 
            GroupId.HeaderText = "ID";
            GroupId.Name = "GroupId";
            GroupId.ReadOnly = true;
            GroupId.Width = 55;
            // 
            // GroupName
            // 
            GroupName.HeaderText = "Nazwa";
            GroupName.Name = "GroupName";
            GroupName.ReadOnly = true;
            GroupName.Width = 220;
            // 
            // GroupCreated
            // 
            GroupCreated.HeaderText = "Data Utworzenia";
            GroupCreated.Name = "GroupCreated";
            GroupCreated.ReadOnly = true;
            GroupCreated.Width = 168;
            // 
            // TabDevices
            // 
            TabDevices.Controls.Add(ButtonEmptyDb);
            TabDevices.Controls.Add(ButtonDeleteDevice);
            TabDevices.Controls.Add(ButtonEditDevice);
            TabDevices.Controls.Add(ButtonAddDevice);
            TabDevices.Controls.Add(GroupDev);
            TabDevices.Location = new System.Drawing.Point(4, 22);
            TabDevices.Name = "TabDevices";
            TabDevices.Padding = new Padding(3);
            TabDevices.Size = new System.Drawing.Size(631, 330);
            TabDevices.TabIndex = 3;
            TabDevices.Text = "Urządzenia";
            TabDevices.UseVisualStyleBackColor = true;
            // 
            // ButtonEmptyDb
            // 
            ButtonEmptyDb.Location = new System.Drawing.Point(521, 292);
            ButtonEmptyDb.Name = "ButtonEmptyDb";
            ButtonEmptyDb.Size = new System.Drawing.Size(92, 23);
            ButtonEmptyDb.TabIndex = 4;
            ButtonEmptyDb.Text = "Wyczyść Bazę";
            ButtonEmptyDb.UseVisualStyleBackColor = true;
            ButtonEmptyDb.Click += new EventHandler(ButtonEmptyDb_Click);
            // 
            // ButtonDeleteDevice
            // 
            ButtonDeleteDevice.Location = new System.Drawing.Point(521, 75);
            ButtonDeleteDevice.Name = "ButtonDeleteDevice";
            ButtonDeleteDevice.Size = new System.Drawing.Size(92, 23);
            ButtonDeleteDevice.TabIndex = 3;
            ButtonDeleteDevice.Text = "Usuń Wybrany";
            ButtonDeleteDevice.UseVisualStyleBackColor = true;
            ButtonDeleteDevice.Click += new EventHandler(ButtonDeleteDevice_Click);
            // 
            // ButtonEditDevice
            // 
            ButtonEditDevice.Location = new System.Drawing.Point(521, 46);
            ButtonEditDevice.Name = "ButtonEditDevice";
            ButtonEditDevice.Size = new System.Drawing.Size(92, 23);
            ButtonEditDevice.TabIndex = 2;
            ButtonEditDevice.Text = "Edytuj Wybrany";
            ButtonEditDevice.UseVisualStyleBackColor = true;
            ButtonEditDevice.Click += new EventHandler(ButtonEditDevice_Click);
            // 
            // ButtonAddDevice
            // 
            ButtonAddDevice.Location = new System.Drawing.Point(521, 17);
            ButtonAddDevice.Name = "ButtonAddDevice";
            ButtonAddDevice.Size = new System.Drawing.Size(92, 23);
            ButtonAddDevice.TabIndex = 1;
            ButtonAddDevice.Text = "Dodaj Nowy";
            ButtonAddDevice.UseVisualStyleBackColor = true;
            ButtonAddDevice.Click += new EventHandler(ButtonAddDevice_Click);
            // 
            // GroupDev
            // 
            GroupDev.Controls.Add(InputDeviceSearch);
            GroupDev.Controls.Add(LabFindDev);
            GroupDev.Controls.Add(DataGridDevices);
            GroupDev.Location = new System.Drawing.Point(6, 7);
            GroupDev.Name = "GroupDev";
            GroupDev.Size = new System.Drawing.Size(500, 317);
            GroupDev.TabIndex = 0;
            GroupDev.TabStop = false;
            GroupDev.Text = "Lista Urządzeń";
            // 
            // InputDeviceSearch
            // 
            InputDeviceSearch.Location = new System.Drawing.Point(327, 17);
            InputDeviceSearch.Name = "InputDeviceSearch";
            InputDeviceSearch.Size = new System.Drawing.Size(167, 20);
            InputDeviceSearch.TabIndex = 3;
            InputDeviceSearch.TextChanged += new EventHandler(InputDeviceSearch_TextChanged);
            // 
            // LabFindDev
            // 
            LabFindDev.AutoSize = true;
            LabFindDev.Location = new System.Drawing.Point(223, 20);
            LabFindDev.Name = "LabFindDev";
            LabFindDev.Size = new System.Drawing.Size(98, 13);
            LabFindDev.TabIndex = 2;
            LabFindDev.Text = "Znajdź Urządzenie:";
            // 
            // DataGridDevices
            // 
            DataGridDevices.AllowUserToAddRows = false;
            DataGridDevices.AllowUserToDeleteRows = false;
            DataGridDevices.AllowUserToOrderColumns = true;
            DataGridDevices.AllowUserToResizeRows = false;
            DataGridDevices.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridDevices.Columns.AddRange(new DataGridViewColumn[] { Selected, DevId, DevName, DevModel, DevGroup, DevIP, DevCreated });
            DataGridDevices.Location = new System.Drawing.Point(7, 43);
            DataGridDevices.Name = "DataGridDevices";
            DataGridDevices.RowHeadersVisible = false;
            DataGridDevices.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DataGridDevices.Size = new System.Drawing.Size(487, 268);
            DataGridDevices.TabIndex = 0;
            // 
            // Selected
            // 
            Selected.Frozen = true;
            Selected.HeaderText = "";
            Selected.MinimumWidth = 30;
            Selected.Name = "Selected";
            Selected.Resizable = DataGridViewTriState.False;
            Selected.Width = 30;
            // 
            // DevId
            // 
            DevId.HeaderText = "ID";
            DevId.MaxInputLength = 11;
            DevId.Name = "DevId";
            DevId.ReadOnly = true;
            DevId.Resizable = DataGridViewTriState.False;
            DevId.Visible = false;
            DevId.Width = 20;
            // 
            // DevName
            // 
            DevName.FillWeight = 150F;
            DevName.HeaderText = "Nazwa";
            DevName.MinimumWidth = 100;
            DevName.Name = "DevName";
            DevName.ReadOnly = true;
            DevName.Width = 150;
            // 
            // DevModel
            // 
            DevModel.HeaderText = "Model";
            DevModel.MinimumWidth = 85;
            DevModel.Name = "DevModel";
            DevModel.ReadOnly = true;
            // 
            // DevGroup
            // 
            DevGroup.HeaderText = "Obiekt";
            DevGroup.MinimumWidth = 100;
            DevGroup.Name = "DevGroup";
            DevGroup.ReadOnly = true;
            DevGroup.Width = 120;
            // 
            // DevIP
            // 
            DevIP.HeaderText = "Adres IP";
            DevIP.MinimumWidth = 100;
            DevIP.Name = "DevIP";
            DevIP.ReadOnly = true;
            DevIP.Width = 110;
            // 
            // DevCreated
            // 
            DevCreated.HeaderText = "Dodany";
            DevCreated.MinimumWidth = 130;
            DevCreated.Name = "DevCreated";
            DevCreated.ReadOnly = true;
            DevCreated.Width = 130;
            // 
            // TabAuth
            // 
            TabAuth.Controls.Add(groupBox10);
            TabAuth.Controls.Add(groupBox9);
            TabAuth.Location = new System.Drawing.Point(4, 22);
            TabAuth.Name = "TabAuth";
            TabAuth.Padding = new Padding(3);
            TabAuth.Size = new System.Drawing.Size(631, 330);
            TabAuth.TabIndex = 5;
            TabAuth.Text = "Logowanie";
            TabAuth.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            groupBox10.Controls.Add(ButtonOPERATORSave);
            groupBox10.Controls.Add(InputOPERATORRePass);
            groupBox10.Controls.Add(label18);
            groupBox10.Controls.Add(label19);
            groupBox10.Controls.Add(InputOPERATORPass);
            groupBox10.Location = new System.Drawing.Point(316, 17);
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new System.Drawing.Size(309, 100);
            groupBox10.TabIndex = 1;
            groupBox10.TabStop = false;
            groupBox10.Text = "Użytkownik: OPERATOR";
            // 
            // ButtonOPERATORSave
            // 
            ButtonOPERATORSave.Location = new System.Drawing.Point(220, 30);
            ButtonOPERATORSave.Name = "ButtonOPERATORSave";
            ButtonOPERATORSave.Size = new System.Drawing.Size(83, 46);
            ButtonOPERATORSave.TabIndex = 9;
            ButtonOPERATORSave.Text = "Modyfikuj";
            ButtonOPERATORSave.UseVisualStyleBackColor = true;
            ButtonOPERATORSave.Click += new EventHandler(ButtonOPERATORSave_Click);
            // 
            // InputOPERATORRePass
            // 
            InputOPERATORRePass.Location = new System.Drawing.Point(77, 56);
            InputOPERATORRePass.Name = "InputOPERATORRePass";
            InputOPERATORRePass.PasswordChar = '*';
            InputOPERATORRePass.Size = new System.Drawing.Size(137, 20);
            InputOPERATORRePass.TabIndex = 8;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(14, 59);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(48, 13);
            label18.TabIndex = 7;
            label18.Text = "Powtórz:";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(14, 33);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(39, 13);
            label19.TabIndex = 6;
            label19.Text = "Hasło:";
            // 
            // InputOPERATORPass
            // 
            InputOPERATORPass.Location = new System.Drawing.Point(77, 30);
            InputOPERATORPass.Name = "InputOPERATORPass";
            InputOPERATORPass.PasswordChar = '*';
            InputOPERATORPass.Size = new System.Drawing.Size(137, 20);
            InputOPERATORPass.TabIndex = 5;
            // 
            // groupBox9
            // 
            groupBox9.Controls.Add(ButtonADMINSave);
            groupBox9.Controls.Add(InputADMINRePass);
            groupBox9.Controls.Add(label17);
            groupBox9.Controls.Add(label16);
            groupBox9.Controls.Add(InputADMINPass);
            groupBox9.Location = new System.Drawing.Point(7, 17);
            groupBox9.Name = "groupBox9";
            groupBox9.Size = new System.Drawing.Size(303, 100);
            groupBox9.TabIndex = 0;
            groupBox9.TabStop = false;
            groupBox9.Text = "Użytkownik: ADMIN";
            // 
            // ButtonADMINSave
            // 
            ButtonADMINSave.Location = new System.Drawing.Point(214, 30);
            ButtonADMINSave.Name = "ButtonADMINSave";
            ButtonADMINSave.Size = new System.Drawing.Size(83, 46);
            ButtonADMINSave.TabIndex = 4;
            ButtonADMINSave.Text = "Modyfikuj";
            ButtonADMINSave.UseVisualStyleBackColor = true;
            ButtonADMINSave.Click += new EventHandler(ButtonADMINSave_Click);
            // 
            // InputADMINRePass
            // 
            InputADMINRePass.Location = new System.Drawing.Point(80, 56);
            InputADMINRePass.Name = "InputADMINRePass";
            InputADMINRePass.PasswordChar = '*';
            InputADMINRePass.Size = new System.Drawing.Size(128, 20);
            InputADMINRePass.TabIndex = 3;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(17, 59);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(48, 13);
            label17.TabIndex = 2;
            label17.Text = "Powtórz:";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(17, 33);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(39, 13);
            label16.TabIndex = 1;
            label16.Text = "Hasło:";
            // 
            // InputADMINPass
            // 
            InputADMINPass.Location = new System.Drawing.Point(80, 30);
            InputADMINPass.Name = "InputADMINPass";
            InputADMINPass.PasswordChar = '*';
            InputADMINPass.Size = new System.Drawing.Size(128, 20);
            InputADMINPass.TabIndex = 0;
            // 
            // Settings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(664, 381);
            Controls.Add(TabsSetting);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximumSize = new System.Drawing.Size(680, 420);
            MinimumSize = new System.Drawing.Size(680, 420);
            Name = "Settings";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Ustawienia";
            TabSettings.ResumeLayout(false);
            GroupServices.ResumeLayout(false);
            GroupServices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(InputUpdatesQuota)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(InputDiagnosticsInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(InputUpdatesInterval)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            GroupEventServer.ResumeLayout(false);
            GroupEventServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(NumericRetentionDays)).EndInit();
            TabUpdates.ResumeLayout(false);
            GroupAutoUp.ResumeLayout(false);
            GroupAutoUp.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            TabInformations.ResumeLayout(false);
            TabInformations.PerformLayout();
            TabsSetting.ResumeLayout(false);
            TabGroups.ResumeLayout(false);
            GroupObjects.ResumeLayout(false);
            GroupObjects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(DataGridGroups)).EndInit();
            TabDevices.ResumeLayout(false);
            GroupDev.ResumeLayout(false);
            GroupDev.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(DataGridDevices)).EndInit();
            TabAuth.ResumeLayout(false);
            groupBox10.ResumeLayout(false);
            groupBox10.PerformLayout();
            groupBox9.ResumeLayout(false);
            groupBox9.PerformLayout();
            ResumeLayout(false);
        }
    }
}
