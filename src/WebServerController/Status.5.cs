using Gardevan.Aibox;
using Gardevan.Common;
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WebServerController
{
  public partial class Status : Form
  {

        private void DataGridViewDevices_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row or the row-header column report an index of -1, and that
            // must not select a device.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // The device id is the row index plus one, so the first row is 1. Zero is kept to mean
            // no selection, and the polling loops stop when they see it.
            SelDevId = e.RowIndex + 1;

            DataGridViewRow selectedRow = DataGridViewDevices.Rows[e.RowIndex];
            IDataGridViewDeviceItem ItemSelected = selectedRow.Tag as IDataGridViewDeviceItem;

            if (ItemSelected != null)
            {
                // The device calls run off the UI thread, so every control update below goes
                // through BeginInvoke.
                Task.Run(async () =>
                {
                    AIBOXInfo DevInfo = await Aibox.GetInfo(SelectedDev);

                    if (!DevInfo.IsError)
                    {
                        TextDevModel.BeginInvoke(new Action(() => { TextDevModel.Text = $"{DevInfo.model} ({DevInfo.vendor})"; }));
                        TextDevCH.BeginInvoke(new Action(() => { TextDevCH.Text = DevInfo.num_ch.ToString(); }));
                        TextDevMAC.BeginInvoke(new Action(() => { TextDevMAC.Text = DevInfo.mac; }));
                        TextDevUptime.BeginInvoke(new Action(() => { TextDevUptime.Text = Aibox.Uptime(DevInfo.uptime); }));
                        TextDevFW.BeginInvoke(new Action(() => { TextDevFW.Text = DevInfo.swver; }));

                        DataGridViewDevices.BeginInvoke(new Action(() => { DataGridViewDevices.Rows[e.RowIndex].Cells["DevFW"].Value = DevInfo.swver; }));

                        UpdateDeviceFW(SelDevId, DevInfo.swver);
                    }
                    else
                    {
                        // Throwing faults the task: the armed-state and snapshot requests are
                        // skipped and the OnlyOnFaulted continuation shows the warning.
                        throw new Exception(String.Format(Translate.T("GetInfo(async): {0}"), DevInfo.Error));
                    }

                    // Waits 500 ms between consecutive requests to the same device.
                    Thread.Sleep(500);

                    AIBOXDisarm DevArmed = await Aibox.GetIsDisarmed(SelectedDev);

                    if (!DevArmed.IsError)
                    {
                        ButtonDisarmStatus.BeginInvoke(new Action(() =>
                        {
                            // Disarmed shows red and armed shows green, and the grid cell gets the
                            // same text.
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

                    AIBOXResponse DevImage = await Aibox.GetSnapShot(SelectedDev, 1, 0L);

                    // The snapshot is optional: an error or a null image leaves the previous
                    // preview in place.
                    if (!DevImage.IsError && DevImage.Image != null)
                    {
                        PicturePreview.BeginInvoke(new Action(() => { PicturePreview.Image = DevImage.Image; }));
                    }
                }).ContinueWith(t =>
                {
                    // The first inner exception is the one thrown inside the task body above.
                    MessageBox.Show(SelectedDevInfo.Name + Environment.NewLine + String.Format(Translate.T("Błąd pobierania informacji: {0}"), t.Exception.InnerExceptions[0].Message), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }, TaskContinuationOptions.OnlyOnFaulted);

                Task.Run(async () =>
                {
                    await Task.Run(() =>
                    {
                        // Keeps the id this loop was started for. Selecting another row or
                        // clearing the selection ends the loop on its next check.
                        int LocalSelDevIndex = SelDevId;
                        int LastID = 0;

                        while (SelDevId != 0 && LocalSelDevIndex == SelDevId)
                        {
                            // Each poll is started without being awaited, so a request slower than
                            // the 4000 ms sleep overlaps with the next one.
                            Task.Run(async () =>
                            {
                                AIDevice Info = SelectedDev;
                                // Asks for system logs from two days before now to one day after
                                // now, in Unix milliseconds.
                                AIBOXSystemLogs DevInfo = await Aibox.GetSystemLogs(Info, UnixTime.UnixTimestamp_Milliseconds(DateTime.Now.AddDays(-2).ToLocalTime()), UnixTime.UnixTimestamp_Milliseconds(DateTime.Now.AddDays(1).ToLocalTime()));

                                // Checked again after the await, so a late reply for a device that
                                // is no longer selected does not overwrite the grid.
                                if (SelDevId == 0 || SelDevId != LocalSelDevIndex) { return; }

                                // The grid is rebuilt only when the first entry's id differs from
                                // the one shown last time. An unchanged list causes no redraw.
                                if (!DevInfo.IsError && DevInfo.Logs.Count > 0 && (LastID != DevInfo.Logs.FirstOrDefault().id))
                                {
                                    DataGridViewLogs.BeginInvoke((MethodInvoker)delegate
                                    {
                                        // The clear is queued before the row adds, and BeginInvoke
                                        // runs them in order, so new rows are not wiped.
                                        DataGridViewLogs.Rows.Clear();
                                    });

                                    // A successful fetch removes any earlier delay warning.
                                    StatusDeviceResponse.Text = "";
                                    LastID = DevInfo.Logs.FirstOrDefault().id;

                                    foreach (AIBOXSystemLog Item in DevInfo.Logs)
                                    {
                                        // A known event_key is shown through its SystemEvent text.
                                        // An unknown key is shown as it is.
                                        bool EventExist = Aibox.SystemEvent.Any(n => n.Item1 == Item.event_key);
                                        string Event = EventExist ? Aibox.SystemEvent.First(kvp => kvp.Item1 == Item.event_key).Item2 : Item.event_key;

                                        this.DataGridViewLogs.BeginInvoke((MethodInvoker)delegate
                                        {
                                            // Device timestamps are in microseconds and are shown
                                            // in local time.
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
                                    // Only error code 600 brings up the network-delay warning.
                                    // Other errors leave the grid and status as they are.
                                    StatusDeviceResponse.Text = Translate.T("UWAGA! Wybrane urządzenie odpowiada z opóźnieniami, możliwe problemy z połączeniem sieciowym.");
                                    StatusDeviceResponse.ForeColor = Color.Red;
                                }
                            });

                            Thread.Sleep(4000);
                        }
                    });
                });

                Task.Run(async () =>
                {
                    await Task.Run(() =>
                    {
                        int LocalSelDevIndex2 = SelDevId;
                        int LastID2 = 0;

                        while (SelDevId != 0 && LocalSelDevIndex2 == SelDevId)
                        {
                            Task.Run(async () =>
                            {
                                AIDevice Info = SelectedDev;
                                // Asks for events from 90 minutes before now to one day after now,
                                // with an empty filter string.
                                AIBOXEventsLogs DevInfo = await Aibox.GetEventLogs(Info, UnixTime.UnixTimestamp_Milliseconds(DateTime.Now.AddMinutes(-90).ToLocalTime()), UnixTime.UnixTimestamp_Milliseconds(DateTime.Now.AddDays(1).ToLocalTime()), "");

                                if (SelDevId == 0 || SelDevId != LocalSelDevIndex2) { return; }

                                if (!DevInfo.IsError && DevInfo.Events.Count > 0 && (LastID2 != DevInfo.Events.FirstOrDefault().id))
                                {
                                    DataGridViewEvents.BeginInvoke((MethodInvoker)delegate
                                    {
                                        DataGridViewEvents.Rows.Clear();
                                    });

                                    StatusDeviceResponse.Text = "";
                                    LastID2 = DevInfo.Events.FirstOrDefault().id;

                                    foreach (AIBOXEventLog Item in DevInfo.Events)
                                    {
                                        DataGridViewEvents.BeginInvoke((MethodInvoker)delegate
                                        {
                                            // Channels are 0-based on the device, so ch 0 shows as
                                            // "1". A negative channel and a class_info of "[]" or
                                            // "[\"\"]" show as "Brak".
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
                                    StatusDeviceResponse.Text = Translate.T("UWAGA! Wybrane urządzenie odpowiada z opóźnieniami, możliwe problemy z połączeniem sieciowym.");
                                    StatusDeviceResponse.ForeColor = Color.Red;
                                }
                            });

                            Thread.Sleep(4000);
                        }
                    });
                });
            }

        }
    }
    }
