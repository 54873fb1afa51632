/*
 * Shows a window that upgrades the firmware of a set of devices and reports per-device and overall
 * progress. The constructor stores the caller's dictionary, and the Load handler fills one grid
 * row per entry and starts RunUpgrades without waiting for it. RunUpgrades handles up to five
 * devices at a time: it checks each one is online, reads its model and firmware, compares that
 * with the configured firmware file and, if the device is older, runs the upgrade.
 * UpdateDeviceProgress and UpdateDeviceProgressColor queue their dictionary, cell and bar writes
 * onto the UI thread through UI, so the order in which those calls are made is the order the grid
 * sees. AllUpgradesDone is false only while a non-empty batch is running.
 */
using Gardevan;
using Gardevan.Aibox;
using Gardevan.Common;
using CalsaLia;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebServerController;

namespace WebServerController
{
    /// <summary>
    /// Modeless progress window; the dictionary passed in is shared and updated in place, so the
    /// caller sees the MAC, FW, MODEL and progress values written here.
    /// </summary>
    public class WndUpgrades : Form
    {
        /// <summary>
        /// Keyed by device id, the same value stored in the hidden DevId column, which is how grid
        /// rows are matched back to entries.
        /// </summary>
        private IDictionary<int, DeviceUpgrades> _devUpgrades { get; set; } = new Dictionary<int, DeviceUpgrades>();
        public ProgressBar ProgressBar;
        private DataGridView DGVDeviceUpgrades;
        private DataGridViewTextBoxColumn DevId;
        private DataGridViewTextBoxColumn DevName;
        private DataGridViewTextBoxColumn DevMac;
        private DataGridViewTextBoxColumn DevModel;
        private DataGridViewTextBoxColumn DevFW;
        private DataGridViewTextBoxColumn DevProgressValue;
        private DataGridViewTextBoxColumn DevProgressText;
        /// <summary>
        /// Starts true so an empty batch counts as done; Load sets it false only when there is at
        /// least one device, and RunUpgrades sets it true again after every device task has
        /// finished.
        /// </summary>
        public bool AllUpgradesDone = true;
        /// <summary>
        /// Each device contributes up to 100, so with three devices this becomes 300 and the bar
        /// reaches its Maximum when every row reads 100.
        /// </summary>
        private int AllProgress = 0;
        private System.ComponentModel.IContainer components = null;
        public WndUpgrades(IDictionary<int, DeviceUpgrades> DevUpgrades)
        {
            this.InitializeComponent();

            // Runs after InitializeComponent so the translated title replaces the one set there.
            this.Text = Translate.T("Postęp Aktualizacji");
            this._devUpgrades = DevUpgrades;
        }

        /// <summary>
        /// Queues the action on the UI thread without waiting, so the dictionary and cells change
        /// some time after the caller returns. Once the window is closed nothing is queued.
        /// </summary>
        private void UI(Action action)
        {
            if (!this.IsDisposed && this.IsHandleCreated)
                this.BeginInvoke(action);
        }
        private void WndUpgrades_Load(object sender, EventArgs e)
        {
            // Rows are rebuilt from the dictionary, and dictionary order sets the row order that
            // UpdateDeviceProgress walks.
            DGVDeviceUpgrades.Rows.Clear();
            foreach (var DevUpg in _devUpgrades)
            {
                this.DGVDeviceUpgrades.Rows.Add(DevUpg.Key, DevUpg.Value.DeviceInfo.Name, DevUpg.Value.MAC, DevUpg.Value.MODEL, DevUpg.Value.FW, DevUpg.Value.ProgressValue, DevUpg.Value.ProgressText);
            }

            // For example, four devices give a Maximum of 400, matching the sum of four rows at
            // 100 each.
            AllProgress = (_devUpgrades.Count * 100);
            ProgressBar.Maximum = AllProgress;
            if (_devUpgrades.Count > 0)
                AllUpgradesDone = false;

            // The Load handler does not wait for the upgrades; a fault that escapes RunUpgrades is
            // only written to the console by this continuation.
            RunUpgrades()
            .ContinueWith(t=>Console.WriteLine(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }

        private void WndUpgrades_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        /// <summary>
        /// Per-device state shared between the worker tasks and the grid; MAC, FW and MODEL show
        /// the waiting text until GetInfo replaces them, or "---" when the device cannot be reached
        /// or answers with an error, and ProgressValue is a 0 to 100 percentage.
        /// </summary>
        public class DeviceUpgrades
        {
            public AIDevice Device { get; set; }
            public DeviceInfo DeviceInfo { get; set; }
            public string ProgressText { get; set; } = Translate.T("Czeka w kolejce...");
            public int ProgressValue { get; set; } = 0 ;
            public string MAC { get; set; } = Translate.T("Czeka w kolejce...");
            public string FW { get; set; } = Translate.T("Czeka w kolejce...");
            public string MODEL { get; set; } = Translate.T("Czeka w kolejce...");
        }

        /// <summary>
        /// Writes are queued rather than done here, so a call made from a worker task still changes
        /// the dictionary and cells on the UI thread, in the same order as the calls.
        /// </summary>
        private void UpdateDeviceProgress(int devid, int value, string text)
        {
            UI(() => _devUpgrades[devid].ProgressValue = value);
            UI(() => _devUpgrades[devid].ProgressText = text);

            int progressvalue = 0;

            foreach (DataGridViewRow row in DGVDeviceUpgrades.Rows)
            {
                // The hidden DevId cell holds the dictionary key; First throws if a row's id has
                // no entry in the dictionary.
                int rowid = Convert.ToInt32(row.Cells["DevId"].Value);

                var devupg = _devUpgrades.First(kvp => kvp.Key == rowid).Value;
                // devupg.MAC, FW and MODEL are read when the queued action runs, so they pick up
                // the MAC, MODEL and FW writes that callers queue just before calling this method.
                UI(() => row.Cells["DevMac"].Value = devupg.MAC);
                UI(() => row.Cells["DevFW"].Value = devupg.FW);
                UI(() => row.Cells["DevModel"].Value = devupg.MODEL);

                if (rowid == devid)
                {
                    UI(() => row.Cells["DevProgressValue"].Value = value);
                    UI(() => row.Cells["DevProgressText"].Value = text);                    
                }
                // The overall bar is the sum of the per-row percentages, so it stays within
                // Maximum only while each row holds 0 to 100. The sum is queued too, so it reads
                // each cell after the writes queued before it.
                UI(() => progressvalue += Convert.ToInt32(row.Cells["DevProgressValue"].Value));
            }
            UI(() => Console.WriteLine(string.Format("Progress BAR: {0}", progressvalue)));
            // Queued after every summing action above, so it receives the full total rather than
            // the 0 that progressvalue holds when this method returns.
            UI(() => ProgressBar.Value = progressvalue);
            // Not queued, so the selection is cleared right away, before the queued cell writes
            // run.
            DGVDeviceUpgrades.ClearSelection();
        }

        /// <summary>
        /// Matches rows by the hidden DevId cell; an id with no row changes nothing.
        /// </summary>
        private void UpdateDeviceProgressColor(int devid,Color color)
        {
            foreach (DataGridViewRow row in DGVDeviceUpgrades.Rows)
            {
                if (Convert.ToInt32(row.Cells["DevId"].Value) == devid)
                {
                    UI(() => row.DefaultCellStyle.BackColor = color);
                }
            }
        }

        private async Task RunUpgrades()
        {
            int maxParallel = 5;
            // The semaphore lets at most five device tasks sit between WaitAsync and Release at
            // the same time; the others wait their turn at WaitAsync.
            using (var throttler = new SemaphoreSlim(maxParallel))
            {
                // One task per dictionary entry; Task.WhenAll below enumerates this sequence,
                // which starts every task.
                var tasks = _devUpgrades.Select(async item => {
                    await throttler.WaitAsync();
                    try
                    {

                        if (!await Valid.IsOnlineAsync(item.Value.Device.Ip, item.Value.Device.Port, 5000))
                        {
                            // These writes are queued before UpdateDeviceProgress, so its queued
                            // cell updates read "---" rather than the waiting text.
                            UI(() => _devUpgrades[item.Key].MAC = "---");
                            UI(() => _devUpgrades[item.Key].MODEL = "---");
                            UI(() => _devUpgrades[item.Key].FW = "---");
                            // Failure still reports 100 so the row adds its full share and the
                            // overall bar can still reach its Maximum.
                            UpdateDeviceProgress(item.Key, 100, Translate.T("Urządzenie niedostępne w sieci, lub zamknięty port"));
                            UpdateDeviceProgressColor(item.Key, Color.Red);
                            DiagWindow.AddStatus(AppEvents.ResponseUpgrade, item.Key, string.Format(Translate.T("Aktualizacja - Urządzenie niedostępne w sieci, lub zamknięty port: {0} ({1})"), item.Value.DeviceInfo.Type, item.Value.DeviceInfo.Name));
                            Console.WriteLine(string.Format("[RunUpgrades] Urządzenie niedostępne: {0}:{1}", item.Value.Device.Ip, item.Value.Device.Port));
                        }
                        else
                        {
                            UpdateDeviceProgress(item.Key, 2, Translate.T("Sprawdzanie aktualnego FW w urządzeniu"));
                            DiagWindow.AddStatus(AppEvents.ResponseUpgrade, item.Key, string.Format(Translate.T("Aktualizacja - Sprawdzanie aktualnego FW w urządzeniu: {0} ({1})"), item.Value.DeviceInfo.Type, item.Value.DeviceInfo.Name));

                            var response = await Aibox.GetInfo(item.Value.Device);

                            if (response == null || response.IsError)
                            {
                                UI(() => _devUpgrades[item.Key].MAC = "---");
                                UI(() => _devUpgrades[item.Key].MODEL = "---");
                                UI(() => _devUpgrades[item.Key].FW = "---");
                                // response may be null here, hence the null-conditional access;
                                // the message then shows an empty error.
                                UpdateDeviceProgress(item.Key, 100, string.Format(Translate.T("Błąd odpowiedzi: {0}"), response?.Error));
                                UpdateDeviceProgressColor(item.Key, Color.Red);
                                DiagWindow.AddStatus(AppEvents.ResponseUpgrade, item.Key, string.Format(Translate.T("Aktualizacja - Urządzenie odpowiedziało z błędem: {0} ({1})"), item.Value.DeviceInfo.Name, response?.Error));
                                Console.WriteLine("[RunUpgrades] Błąd odpowiedzi [" + item.Value.DeviceInfo.Name + "]: " + response?.Error);
                            }
                            else
                            {
                                string mac = response.mac;
                                string fw = response.swver;
                                string model = response.model;

                                UI(() => _devUpgrades[item.Key].MAC = mac);
                                UI(() => _devUpgrades[item.Key].MODEL = model);
                                UI(() => _devUpgrades[item.Key].FW = fw);


                                int DeviceModel = int.Parse(fw.Split('.')[0]);
                                string FromDeviceVersion = fw.Remove(fw.LastIndexOf('.') + 1).TrimEnd('.');

                                Version VersionDevice = new Version(FromDeviceVersion);
                                string FilePathModel = null;
                                string FileVersion = null;
                                // A model that matches no case leaves FileVersion null, so the
                                // Split below throws and the outer catch marks the row red.
                                switch (model)
                                {
                                    case "AI-BOX":
                                        UpdateDeviceProgress(item.Key, 100, Translate.T("Funkcja niedostępna dla kamer"));
                                        UpdateDeviceProgressColor(item.Key, Color.Green);
                                        DiagWindow.AddStatus(AppEvents.ResponseUpgrade, item.Key, string.Format(Translate.T("Aktualizacja - Funkcja niedostępna dla kamer: {0} ({1})"), item.Value.DeviceInfo.Name, fw));
                                        // Returning from the lambda still runs the finally block,
                                        // so the semaphore slot is released.
                                        return;
                                    case "ZN-AIBOX16":
                                        FilePathModel = ProgramController.Config.FWAI16;
                                        FileVersion = Path.GetFileName(ProgramController.Config.FWAI16).Replace(".bin", "");
                                        break;
                                    case "ZN-AIBOX8":
                                        FilePathModel = ProgramController.Config.FWAI8;
                                        FileVersion = Path.GetFileName(ProgramController.Config.FWAI8).Replace(".bin", "");
                                        break;
                                    case "ZN-AIBOX4":
                                        FilePathModel = ProgramController.Config.FWAI4;
                                        FileVersion = Path.GetFileName(ProgramController.Config.FWAI4).Replace(".bin", "");
                                        break;
                                }
                                // FileModel, like DeviceModel, is used only in the log output
                                // below; only the versions decide the outcome.
                                int FileModel = int.Parse(FileVersion.Split('.')[0]);
                                string FromFileVersion = FileVersion.Remove(FileVersion.LastIndexOf('.') + 1).TrimEnd('.');
                                Version VersionFile = new Version(FromFileVersion);

                                // Example: device "4.1.2" against file "4.1.3.7.bin" (file version
                                // "4.1.3") gives a negative result, so the upgrade runs; a
                                // positive result means the device is newer and nothing is
                                // written.
                                int CompareVersion = VersionDevice.CompareTo(VersionFile);
                                Console.WriteLine(string.Format("Checking [{0}]:\n\tMODEL: {1}\n\tDEV MODEL: {2}\n\tFILE MODEL: {3}\n\tDEV FW: {4}\n\tDEVC FW: {5}\n\tFILE FW: {6}", mac, model, DeviceModel, FileModel, fw, FromDeviceVersion, FromFileVersion));
                                Console.WriteLine(string.Format("VERSION COMPARE: {0}", CompareVersion));
                                Console.WriteLine();

                                if (CompareVersion > 0)
                                {
                                    UpdateDeviceProgress(item.Key, 100, Translate.T("Nie można downgrade'ować tego urządzenia!"));
                                    UpdateDeviceProgressColor(item.Key, Color.Green);
                                    DiagWindow.AddStatus(AppEvents.ResponseUpgrade, item.Key, string.Format(Translate.T("Aktualizacja - Nie można downgrade'ować tego urządzenia: {0} ({1})"), item.Value.DeviceInfo.Name, fw));
                                }
                                else if (CompareVersion == 0)
                                {
                                    UpdateDeviceProgress(item.Key, 100, Translate.T("Urządzenie jest już aktualne"));
                                    UpdateDeviceProgressColor(item.Key, Color.Green);
                                    DiagWindow.AddStatus(AppEvents.ResponseUpgrade, item.Key, string.Format(Translate.T("Aktualizacja - Urządzenie jest już aktualne: {0} ({1})"), item.Value.DeviceInfo.Name, fw));
                                }
                                else
                                {
                                    // 10 marks the start; later values come from progress reports
                                    // until the final 100 below.
                                    UpdateDeviceProgress(item.Key, 10, Translate.T("Rozpoczęto aktualizacje urządzenia. Proszę czekać..."));

                                    // Progress<T> raises ProgressChanged through the
                                    // synchronization context captured here. item.Key is passed to
                                    // FWUpgrade, and the handler routes each report by its DevId.
                                    var progress = new Progress<AiboxUpgradeProgressCall>();
                                    progress.ProgressChanged += OnProgressReported;
                                    try
                                    {
                                        var DevUpgrade = await Aibox.FWUpgrade(item.Value.Device, FilePathModel, progress, item.Key);
                                        // Blocks the thread running this continuation for two
                                        // seconds before the final status is written.
                                        Thread.Sleep(2000);
                                        if (!DevUpgrade.IsError)
                                        {
                                            UpdateDeviceProgress(item.Key, 100, Translate.T("Aktualizacja urządzenia zakończona powodzeniem"));
                                            UpdateDeviceProgressColor(item.Key, Color.Green);
                                            DiagWindow.AddStatus(AppEvents.ResponseUpgrade, item.Key, string.Format("Aktualizacja - Zakończona: {0} ({1}) / {2}", item.Value.DeviceInfo.Type, item.Value.DeviceInfo.Name, DevUpgrade.StatusText));
                                        }
                                        else
                                        {
                                            UpdateDeviceProgress(item.Key, 100, string.Format(Translate.T("Aktualizacja niepowiodła się: {0}"), DevUpgrade.StatusText));
                                            UpdateDeviceProgressColor(item.Key, Color.Red);
                                            DiagWindow.AddStatus(AppEvents.ResponseUpgrade, item.Key, string.Format("Aktualizacja - Niepowodzenie: {0} ({1}) / {2}", item.Value.DeviceInfo.Type, item.Value.DeviceInfo.Name, DevUpgrade.StatusText));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        UpdateDeviceProgress(item.Key, 100, string.Format(Translate.T("Aktualizacja niepowiodła się: {0}"), ex.Message));
                                        UpdateDeviceProgressColor(item.Key, Color.Red);
                                        DiagWindow.AddStatus(AppEvents.ResponseUpgrade, item.Key, string.Format("Aktualizacja - Niepowodzenie: {0} ({1}) / {2}", item.Value.DeviceInfo.Type, item.Value.DeviceInfo.Name, ex.Message));
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception RunUpgrades" + ex);
                        UpdateDeviceProgress(item.Key, 100, string.Format(Translate.T("Aktualizacja niepowiodła się: {0}"), ex.Message));
                        UpdateDeviceProgressColor(item.Key, Color.Red);
                    }
                    finally
                    {
                        // Runs on every path, including the early return for cameras, so waiting
                        // tasks always get a slot.
                        throttler.Release();
                    }
                });
                // Resolves only after every device task ends; each task catches its own
                // exceptions, so a failed device does not stop the others.
                await Task.WhenAll(tasks);
            }
            AllUpgradesDone = true;
        }

        /// <summary>
        /// Passes the reported percentage and status through UpdateDeviceProgress, so the bar total
        /// stays correct only while reported values stay within 0 to 100.
        /// </summary>
        private void OnProgressReported(object sender, AiboxUpgradeProgressCall e)
        {
            Console.WriteLine(string.Format("OnProgress: Value: {0}, Text: {1}", e.ProgressValue, e.ProgressStatus));
            UpdateDeviceProgress(e.DevId, e.ProgressValue, e.ProgressStatus);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column Name values set here must match the strings used with Cells[...] in
        /// UpdateDeviceProgress and UpdateDeviceProgressColor, or those lookups fail.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WndUpgrades));
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.DGVDeviceUpgrades = new System.Windows.Forms.DataGridView();
            this.DevId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevMac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevFW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevProgressValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevProgressText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DGVDeviceUpgrades)).BeginInit();
            this.SuspendLayout();
            // 
            // ProgressBar
            // 
            this.ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ProgressBar.Location = new System.Drawing.Point(12, 12);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(885, 41);
            this.ProgressBar.Step = 1;
            this.ProgressBar.TabIndex = 0;
            // 
            // DGVDeviceUpgrades
            // 
            this.DGVDeviceUpgrades.AllowUserToAddRows = false;
            this.DGVDeviceUpgrades.AllowUserToDeleteRows = false;
            this.DGVDeviceUpgrades.AllowUserToOrderColumns = true;
            this.DGVDeviceUpgrades.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DGVDeviceUpgrades.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.DGVDeviceUpgrades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGVDeviceUpgrades.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DevId,
            this.DevName,
            this.DevMac,
            this.DevModel,
            this.DevFW,
            this.DevProgressValue,
            this.DevProgressText});
            this.DGVDeviceUpgrades.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.DGVDeviceUpgrades.Location = new System.Drawing.Point(13, 60);
            this.DGVDeviceUpgrades.MultiSelect = false;
            this.DGVDeviceUpgrades.Name = "DGVDeviceUpgrades";
            this.DGVDeviceUpgrades.RowHeadersVisible = false;
            this.DGVDeviceUpgrades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGVDeviceUpgrades.Size = new System.Drawing.Size(884, 312);
            this.DGVDeviceUpgrades.TabIndex = 2;
            // 
            // DevId
            // 
            this.DevId.FillWeight = 60F;
            this.DevId.HeaderText = "ID";
            this.DevId.Name = "DevId";
            this.DevId.ReadOnly = true;
            this.DevId.Visible = false;
            this.DevId.Width = 60;
            // 
            // DevName
            // 
            this.DevName.FillWeight = 150F;
            this.DevName.HeaderText = "Nazwa Urządzenia";
            this.DevName.Name = "DevName";
            this.DevName.ReadOnly = true;
            this.DevName.Width = 150;
            // 
            // DevMac
            // 
            this.DevMac.HeaderText = "MAC Adress";
            this.DevMac.Name = "DevMac";
            this.DevMac.ReadOnly = true;
            // 
            // DevModel
            // 
            this.DevModel.FillWeight = 80F;
            this.DevModel.HeaderText = "Model";
            this.DevModel.Name = "DevModel";
            this.DevModel.ReadOnly = true;
            this.DevModel.Width = 80;
            // 
            // DevFW
            // 
            this.DevFW.FillWeight = 130F;
            this.DevFW.HeaderText = "Aktualny FW";
            this.DevFW.Name = "DevFW";
            this.DevFW.ReadOnly = true;
            this.DevFW.Width = 130;
            // 
            // DevProgressValue
            // 
            this.DevProgressValue.FillWeight = 80F;
            this.DevProgressValue.HeaderText = "Postęp (%)";
            this.DevProgressValue.Name = "DevProgressValue";
            this.DevProgressValue.ReadOnly = true;
            this.DevProgressValue.Width = 80;
            // 
            // DevProgressText
            // 
            this.DevProgressText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DevProgressText.HeaderText = "Status Postępu";
            this.DevProgressText.Name = "DevProgressText";
            this.DevProgressText.ReadOnly = true;
            // 
            // WndUpgrades
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.ProgressBar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(909, 384);
            this.Controls.Add(this.DGVDeviceUpgrades);
            this.Controls.Add(this.ProgressBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(530, 250);
            this.Name = "WndUpgrades";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Postęp Aktualizacji";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WndUpgrades_FormClosing);
            this.Load += new System.EventHandler(this.WndUpgrades_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGVDeviceUpgrades)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
