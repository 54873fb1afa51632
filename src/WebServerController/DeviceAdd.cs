/*
 * Dialog that adds a device record to the devices table on the shared SQLite connection, or edits
 * one when the caller sets Edit, EditId and EditName before showing it. Load refills the group
 * list and, in edit mode, copies the stored row into the controls. The two radio buttons switch
 * between automatic mode, where Aibox.GetInfo reads the MAC, firmware version and model from the
 * device, and manual mode, where the user types them. The save handler validates the fields, runs
 * the duplicate checks, then issues an UPDATE or INSERT and closes with DialogResult.OK only when
 * exactly one row changed. The model is stored as its index in the InputDevType list and the HTTP
 * type in lower case.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Data.Common;
using System.Data.SQLite;

using Gardevan.Common;
using Gardevan.Aibox;

namespace WebServerController
{
    public partial class DeviceAdd : Form
    {
        /// <summary>
        /// Static, so it outlives the dialog; emptied and refilled from the database on every load.
        /// </summary>
        private static readonly Dictionary<int, string> Groups = new Dictionary<int, string>();

        /// <summary>
        /// Set by the caller before showing the dialog; Load turns it back to false when no device
        /// row matches EditName, so the save then inserts instead of updating.
        /// </summary>
        public bool Edit { get; set; } = false;
        /// <summary>
        /// Id of the row being edited; Load needs it nonzero to enter edit mode, the UPDATE targets
        /// it, and DeviceExistOther leaves it out of its duplicate search.
        /// </summary>
        public int EditId { get; set; } = 0;
        /// <summary>
        /// Name Load uses to find the row to edit; the lookup matches on this name, not on EditId.
        /// </summary>
        public string EditName { get; set; } = null;

        /// <summary>
        /// True while the automatic radio is active; the radio handlers toggle it and Load clears
        /// it when an edit row is found. It decides whether a MAC is required and whether the
        /// device is queried on save.
        /// </summary>
        private bool IsAutoAdd = true;

        /// <summary>
        /// After the designer builds the controls, each visible caption is replaced by its
        /// Translate.T result, and the window title gets ProgramController.AppName and " - " in
        /// front of the translated title.
        /// </summary>
        public DeviceAdd()
        {
            InitializeComponent();

            this.Text = ProgramController.AppName + " - " + Gardevan.Common.Translate.T(this.Text);
            RadioDevAuto.Text = Gardevan.Common.Translate.T(RadioDevAuto.Text);
            RadioDevManual.Text = Gardevan.Common.Translate.T(RadioDevManual.Text);
            LabNazwa.Text = Gardevan.Common.Translate.T(LabNazwa.Text);
            LabObject.Text = Gardevan.Common.Translate.T(LabObject.Text);
            LabModel.Text = Gardevan.Common.Translate.T(LabModel.Text);
            LabMac.Text = Gardevan.Common.Translate.T(LabMac.Text);
            LabIpAddress.Text = Gardevan.Common.Translate.T(LabIpAddress.Text);
            LabType.Text = Gardevan.Common.Translate.T(LabType.Text);
            LabUser.Text = Gardevan.Common.Translate.T(LabUser.Text);
            LabPass.Text = Gardevan.Common.Translate.T(LabPass.Text);
            LabDesc.Text = Gardevan.Common.Translate.T(LabDesc.Text);
            CheckStatus.Text = Gardevan.Common.Translate.T(CheckStatus.Text);
            CheckFWUpdate.Text = Gardevan.Common.Translate.T(CheckFWUpdate.Text);
            ButtonAdd.Text = Gardevan.Common.Translate.T(ButtonAdd.Text);
            ButtonCancel.Text = Gardevan.Common.Translate.T(ButtonCancel.Text);
        }

        private void DeviceAdd_Load(object sender, EventArgs e)
        {
            // The connection is shared through ProgramController and is opened here only if it is
            // not already open; every query in this form runs on it.
            if (ProgramController._DbConnection.State != System.Data.ConnectionState.Open)
            ProgramController._DbConnection.Open();

            // Setting this raises RadioDevAuto_CheckedChanged, which disables the model, MAC and
            // HTTP type fields and sets IsAutoAdd.
            RadioDevAuto.Checked = true;

            // Key 0 is the entry meaning no group; a device saved with ObjectId 0 belongs to none.
            Groups.Clear();
            if (!Groups.ContainsKey(0))
                Groups.Add(0, Gardevan.Common.Translate.T("Brak"));
            using (var cmd = new SQLiteCommand("SELECT * FROM groups ORDER BY Name ASC", ProgramController._DbConnection))
            {
                using (SQLiteDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // Dictionary.Add throws on a repeated key.
                        if (!Groups.ContainsKey(rdr.GetInt32(rdr.GetOrdinal("Id"))))
                            Groups.Add(rdr.GetInt32(rdr.GetOrdinal("Id")), rdr.GetString(rdr.GetOrdinal("Name")));
                    }
                }
            }

            // Binding the dictionary makes each item a KeyValuePair, so the list shows the group
            // name and SelectedValue yields the int Id that is saved as ObjectId.
            InputDevGroup.DataSource = new BindingSource(Groups, null);
            InputDevGroup.DisplayMember = "Value";
            InputDevGroup.ValueMember = "Key";

            // Defaults are the first entries, HTTPS and ZN-AIBOX16; in edit mode they are
            // overwritten below.
            InputDevHTTPType.SelectedIndex = 0;
            InputDevType.SelectedIndex = 0;

            if (Edit && EditId != 0)
            {
                using (var cmd = new SQLiteCommand(ProgramController._DbConnection))
                {
                    cmd.CommandText = "SELECT * FROM devices WHERE Name = ?";
                    cmd.Parameters.Add(new SQLiteParameter("Name", EditName));

                    using (SQLiteDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            RadioDevManual.Checked = true;
                            InputDevName.Text = rdr.GetString(rdr.GetOrdinal("Name"));
                            // Type holds the list index, so 1 selects ZN-AIBOX8; reordering the
                            // designer items changes which model a stored number means.
                            InputDevType.SelectedIndex = rdr.GetInt32(rdr.GetOrdinal("Type"));
                            InputDevIP.Text = rdr.GetString(rdr.GetOrdinal("DevIp"));
                            // The save handler stores this in lower case, so "https" becomes
                            // "HTTPS" to match the list item.
                            InputDevHTTPType.SelectedItem = rdr.GetString(rdr.GetOrdinal("DevHttpType")).ToUpper();
                            InputDevMac.Text = rdr.GetString(rdr.GetOrdinal("DevMac"));
                            InputDevHTTPS.Value = rdr.GetDecimal(rdr.GetOrdinal("DevPort"));
                            InputDevRTSP.Value = rdr.GetDecimal(rdr.GetOrdinal("DevRtsp"));
                            InputDevUser.Text = rdr.GetString(rdr.GetOrdinal("DevUser"));
                            InputDevPass.Text = rdr.GetString(rdr.GetOrdinal("DevPass"));
                            InputDevDesc.Text = rdr.GetString(rdr.GetOrdinal("Desc"));
                            CheckStatus.Checked = rdr.GetInt32(rdr.GetOrdinal("AutoDiag")) == 1;
                            CheckFWUpdate.Checked = rdr.GetInt32(rdr.GetOrdinal("AutoUpdate")) == 1;

                            // ObjectId 0 leaves the none entry selected; a positive value selects
                            // the group with that Id.
                            if (rdr.GetInt32(rdr.GetOrdinal("ObjectId")) > 0)
                                InputDevGroup.SelectedValue = rdr.GetInt32(rdr.GetOrdinal("ObjectId"));

                            RadioDevManual.Checked = true;
                            // Edited rows are shown in manual mode so the stored MAC and model
                            // stay editable and no device query runs on save.
                            IsAutoAdd = false;
                        }
                        else
                        {
                            // No row with EditName exists, so the dialog falls back to adding a
                            // new device.
                            Edit = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts devices with exactly this name. A blank name reports false; on a query error the
        /// exception is logged and true is returned, so the caller refuses to save.
        /// </summary>
        public bool DeviceExist(string Name)
        {
            if (string.IsNullOrWhiteSpace(Name)) return false;

            try
            {
                using (var cmd = new SQLiteCommand(ProgramController._DbConnection))
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM devices WHERE Name = ?";
                    cmd.Parameters.Add(new SQLiteParameter("Name", Name));

                    if (Convert.ToInt32(cmd.ExecuteScalar()) == 0) return false;
                    return true;
                }
            }
            catch (Exception e)
            {
                LogWriter.Write(string.Format("========= SQL Error =========={1}{0}{1}{1} Stack Trace: {1} {2}", e.Message, Environment.NewLine, e.StackTrace), false);
                return true;
            }
        }

        /// <summary>
        /// Same count by DevMac, without a blank test, so an empty MAC also matches existing rows
        /// whose MAC is empty. Errors are logged and reported as a match.
        /// </summary>
        public bool DeviceExistMac(string Mac)
        {
            try
            {
                using (var cmd = new SQLiteCommand(ProgramController._DbConnection))
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM devices WHERE DevMac = ?";
                    cmd.Parameters.Add(new SQLiteParameter("DevMac", Mac));

                    if (Convert.ToInt32(cmd.ExecuteScalar()) == 0) return false;
                    return true;
                }
            }
            catch (Exception e)
            {
                LogWriter.Write(string.Format("========= SQL Error =========={1}{0}{1}{1} Stack Trace: {1} {2}", e.Message, Environment.NewLine, e.StackTrace), false);
                return true;
            }
        }

        /// <summary>
        /// Used when editing: counts rows other than the edited Id that share the name or the MAC,
        /// so a row keeping its own name and MAC passes. Errors are logged and reported as a match.
        /// </summary>
        public bool DeviceExistOther(string Name, string Mac, int Id)
        {
            try
            {
                using (var cmd = new SQLiteCommand(ProgramController._DbConnection))
                {
                    // With ? placeholders the parameters bind in the order they are added, so the
                    // Add calls must follow the placeholder order.
                    cmd.CommandText = "SELECT COUNT(*) FROM devices WHERE Id != ? AND (Name = ? OR DevMac = ?)";
                    cmd.Parameters.Add(new SQLiteParameter("Id", Id));
                    cmd.Parameters.Add(new SQLiteParameter("Name", Name));
                    cmd.Parameters.Add(new SQLiteParameter("DevMac", Mac));

                    if (Convert.ToInt32(cmd.ExecuteScalar()) == 0) return false;
                    return true;
                }
            }
            catch (Exception e)
            {
                LogWriter.Write(string.Format("========= SQL Error =========={1}{0}{1}{1} Stack Trace: {1} {2}", e.Message, Environment.NewLine, e.StackTrace), false);

                return true;
            }
        }

        /// <summary>
        /// Validates in a fixed order and stops at the first failure with a message and focus on
        /// that field: name, MAC (manual only), IP, a user of at least 5 characters, then a
        /// password of at least 4.
        /// </summary>
        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            var DevName = InputDevName.Text;
            if (string.IsNullOrWhiteSpace(DevName))
            {
                MessageBox.Show(Translate.T("Podaj unikalną nazwę urządzenia."), Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                InputDevName.Focus();
                return;
            }

            var DevMac = InputDevMac.Text;
            if (!IsAutoAdd && string.IsNullOrWhiteSpace(DevMac))
            {
                MessageBox.Show(Translate.T("Podaj unikalny adres MAC urządzenia."), Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                InputDevMac.Focus();
                return;
            }

            var DevIP = InputDevIP.Text;
            if (string.IsNullOrWhiteSpace(DevIP))
            {
                MessageBox.Show(Translate.T("Podaj poprawny adres sieciowy urządzenia."), Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                InputDevIP.Focus();
                return;
            }

            var DevUser = InputDevUser.Text;
            if (string.IsNullOrWhiteSpace(DevUser) || DevUser.Length < 5)
            {
                MessageBox.Show(Translate.T("Podaj poprawnego użytkownika urządzenia. Min. 5 znaków."), Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                InputDevUser.Focus();
                return;
            }

            var DevPass = InputDevPass.Text;
            if (string.IsNullOrWhiteSpace(DevPass) || DevPass.Length < 4)
            {
                MessageBox.Show(Translate.T("Podaj poprawnego użytkownika urządzenia. Min. 4 znaki."), Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                InputDevPass.Focus();
                return;
            }

            // In edit mode duplicates are checked before anything else; in add mode they are
            // checked later, after automatic mode has filled DevMac from the device.
            if (Edit && DeviceExistOther(DevName, DevMac, EditId))
            {
                MessageBox.Show(Translate.T("Urządzenie o podanej nazwie lub adresie MAC już istnieje."), Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                InputDevName.Focus();
                return;
            }

            // No selection maps to 0, the none group; otherwise SelectedValue is the group Id from
            // the bound KeyValuePair.
            var DevGroupId = (InputDevGroup.SelectedIndex == -1) ? 0 : (int)InputDevGroup.SelectedValue;
            var DevModelId = InputDevType.SelectedIndex;
            // Stored in lower case, for example "HTTPS" becomes "https"; Load upper-cases it back.
            var DevHTTPType = InputDevHTTPType.Text.ToLower();
            var DevPort = decimal.ToInt32(InputDevHTTPS.Value);
            var DevRTSP = decimal.ToInt32(InputDevRTSP.Value);

            var DevDesc = InputDevDesc.Text;
            var DevSwVer = string.Empty;

            // Automatic add only: the device is queried with the chosen HTTP type, IP, port and
            // credentials, and the click handler waits on the task's Result before going on.
            if (!Edit && IsAutoAdd)
            {
                var t = Task.Run(async () => await Aibox.GetInfo(new AIDevice { Type = DevHTTPType, Ip = DevIP, Port = DevPort, User = DevUser, Pass = DevPass }));
                AIBOXInfo inf = t.Result;
                if (!inf.IsError)
                {
                    Console.WriteLine(inf.model);
                    DevMac = inf.mac;
                    DevSwVer = inf.swver;
                    // A reported model of "AI-BOX" selects the ZNP-[PIXELPRO] entry; any other
                    // model is selected by its exact text, and DevModelId is then read back from
                    // the resulting index.
                    InputDevType.SelectedItem = (inf.model == "AI-BOX") ? "ZNP-[PIXELPRO]" : inf.model;
                    DevModelId = InputDevType.SelectedIndex;
                }
                else
                {
                    // On a query error nothing is saved and the dialog stays open.
                    MessageBox.Show(string.Format(Translate.T("Błąd pobierania informacji z urządzenia: {0}"), inf.Error), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Name and MAC duplicates are checked separately only when adding; editing relies on
            // DeviceExistOther above.
            if (!Edit && DeviceExist(DevName))
            {
                MessageBox.Show(Translate.T("Urządzenie o podanej nazwie już istnieje."), Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                InputDevName.Focus();
                return;
            }

            if (!Edit && DeviceExistMac(DevMac))
            {
                MessageBox.Show(Translate.T("Urządzenie o podanym adresie MAC już istnieje."), Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                InputDevName.Focus();
                return;
            }

            if (Edit)
            {
                using (var cmd = new SQLiteCommand(ProgramController._DbConnection))
                {
                    cmd.CommandText = "UPDATE devices SET " +
                                        "Name = ?, " +
                                        "ObjectId = ?, " +
                                        "Type = ?, " +
                                        "DevIP = ?, " +
                                        "DevPort = ?, " +
                                        "DevRtsp = ?, " +
                                        "DevUser = ?, " +
                                        "DevPass = ?, " +
                                        "DevHttpType = ?, " +
                                        "DevMac = ?, " +
                                        "Desc = ?, " +
                                        "AutoUpdate = ?, " +
                                        "AutoDiag = ? " +
                                        "WHERE Id = ?";
                    cmd.Parameters.AddWithValue("Name", DevName);
                    cmd.Parameters.AddWithValue("ObjectId", DevGroupId);
                    cmd.Parameters.AddWithValue("Type", DevModelId);
                    cmd.Parameters.AddWithValue("DevIP", DevIP);
                    cmd.Parameters.AddWithValue("DevPort", DevPort);
                    cmd.Parameters.AddWithValue("DevRtsp", DevRTSP);
                    cmd.Parameters.AddWithValue("DevUser", DevUser);
                    cmd.Parameters.AddWithValue("DevPass", DevPass);
                    cmd.Parameters.AddWithValue("DevHttpType", DevHTTPType);
                    cmd.Parameters.AddWithValue("DevMac", DevMac);
                    cmd.Parameters.AddWithValue("Desc", DevDesc);
                    cmd.Parameters.AddWithValue("AutoUpdate", CheckFWUpdate.Checked ? 1 : 0);
                    cmd.Parameters.AddWithValue("AutoDiag", CheckStatus.Checked ? 1 : 0);
                    cmd.Parameters.AddWithValue("Id", EditId);

                    // Exactly one changed row counts as success; otherwise an error is shown and
                    // the dialog stays open with its input.
                    int rows = cmd.ExecuteNonQuery();
                    if (rows != 1)
                    {
                        MessageBox.Show(Translate.T("Nieudana edycja urządenia."), Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        // The caller reads DialogResult.OK to know that the database changed.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
            else
            {
                using (var cmd = new SQLiteCommand(ProgramController._DbConnection))
                {
                    cmd.CommandText = "INSERT INTO devices (Name, ObjectId, Created, Type, DevIP, DevPort, " +
                                        "DevRtsp, DevUser, DevPass, DevHttpType, DevMac, DevFW, Desc, AutoUpdate, AutoDiag) " +
                                        "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                    cmd.Parameters.AddWithValue("Name", DevName);
                    cmd.Parameters.AddWithValue("ObjectId", DevGroupId);
                    // Creation time is stored as Unix seconds; DevFW below stays empty unless
                    // automatic mode read a firmware version.
                    cmd.Parameters.AddWithValue("Created", UnixTime.UnixTimestamp_Seconds());
                    cmd.Parameters.AddWithValue("Type", DevModelId);
                    cmd.Parameters.AddWithValue("DevIP", DevIP);
                    cmd.Parameters.AddWithValue("DevPort", DevPort);
                    cmd.Parameters.AddWithValue("DevRtsp", DevRTSP);
                    cmd.Parameters.AddWithValue("DevUser", DevUser);
                    cmd.Parameters.AddWithValue("DevPass", DevPass);
                    cmd.Parameters.AddWithValue("DevHttpType", DevHTTPType);
                    cmd.Parameters.AddWithValue("DevMac", DevMac);
                    cmd.Parameters.AddWithValue("DevFW", DevSwVer);
                    cmd.Parameters.AddWithValue("Desc", DevDesc);
                    cmd.Parameters.AddWithValue("AutoUpdate", CheckFWUpdate.Checked ? 1 : 0);
                    cmd.Parameters.AddWithValue("AutoDiag", CheckStatus.Checked ? 1 : 0);

                    int rows = cmd.ExecuteNonQuery();
                    if (rows != 1)
                    {
                        MessageBox.Show(Translate.T("Nieudane dodanie do bazy danych."), Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Automatic mode disables the fields that GetInfo fills in. The handler runs on every
        /// Checked change of this button and does not read the new state.
        /// </summary>
        private void RadioDevAuto_CheckedChanged(object sender, EventArgs e)
        {
            InputDevType.Enabled = false;
            InputDevMac.Enabled = false;
            InputDevHTTPType.Enabled = false;
            IsAutoAdd = true;
        }

        /// <summary>
        /// Manual mode enables the model, MAC and HTTP type fields for typing and makes the MAC
        /// required on save.
        /// </summary>
        private void RadioDevManual_CheckedChanged(object sender, EventArgs e)
        {
            InputDevType.Enabled = true;
            InputDevMac.Enabled = true;
            InputDevHTTPType.Enabled = true;
            IsAutoAdd = false;
        }
    }
}
