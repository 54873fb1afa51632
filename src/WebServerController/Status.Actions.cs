/*
 * Runs the device actions of the Status form: changing one device's password, uploading firmware
 * to one device or to every checked grid row, arming, disarming, restarting and changing the
 * password of checked rows, and opening the diagnostic window. Each handler first checks the login
 * (password, firmware and restart need the ADMIN user, while arm, disarm and diagnostics need any
 * login), then asks for confirmation. It then starts one Task.Run per device, so the device call
 * runs off the UI thread. Single-device actions work on SelDevId and report through message boxes.
 * The arm, disarm, restart and multi-password actions read each checked row's DevId, look up its
 * settings with GetDevSettings and write a coloured, timestamped status back to that row through
 * UI. Every grid action counts checked rows and shows the select-a-device message when the count
 * is zero.
 */
using Gardevan.Aibox;
using Gardevan.Common;
using CalsaLia;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WebServerController
{
    public partial class Status : Form
    {
        /// <summary>
        /// Changes the password of the device chosen by SelDevId. On success the new password is
        /// also stored locally with UpdateDevicePass. The result is shown in a message box from the
        /// background task, with the device name on the first line.
        /// </summary>
        private void ButtonDevChangePass_Click(object sender, EventArgs e)
        {
            // Both conditions must hold: a logged-in session and a LoggedUser equal to "ADMIN".
            // The string comparison is ordinal and case-sensitive, so a user stored as "admin"
            // gets the warning.
            if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
            {
                MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // A SelDevId of 0 is treated as no device selected, and the handler stops with an
                // error box.
                if (SelDevId == 0)
                {
                    MessageBox.Show(Translate.T("Wybierz Urządzenie"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Button1 (Yes) is the default, so pressing Enter confirms. Any other answer
                    // ends the handler without opening the password dialog.
                    if (MessageBox.Show(Translate.T("Czy na pewno chesz zmienić hasło w urządzeniu ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The password dialog is opened only when the count of open ChangePass
                        // forms is not exactly one.
                        if (Application.OpenForms.OfType<ChangePass>().Count() != 1)
                        {
                            // The using block disposes the dialog when it ends, so everything
                            // needed from it, here InputPass.Text, must be read inside the block.
                            using (ChangePass Info = new ChangePass())
                            {
                                DialogResult Res = Info.ShowDialog();
                                Info.Device = GetDevSettings(SelDevId);
                                if (Res == DialogResult.OK)
                                {
                                    string Newpass = Info.InputPass.Text;
                                    // The settings are fetched on the UI thread before the task
                                    // starts. The task therefore authenticates with the user and
                                    // current password of the device that was selected when OK was
                                    // pressed.
                                    AIDevice SelectedDev = GetDevSettings(SelDevId);
                                    // The id is kept here, so the new password is stored for this
                                    // device even when another one is selected before the reply.
                                    int DevIdLocal = SelDevId;
                                    Task.Run(async delegate ()
                                    {
                                        // The name is read from the form's SelectedDevInfo when
                                        // the task begins running, and is used only in the message
                                        // boxes below.
                                        string NameLocal = SelectedDevInfo.Name;
                                        // The device is authenticated with its stored User and
                                        // Pass, and Newpass is sent as the replacement.
                                        AIBOXUserManagement Resp = await Aibox.ChangePWD(SelectedDev, SelectedDev.User, SelectedDev.Pass, Newpass);
                                        if (!Resp.IsError)
                                        {
                                            // The local record is updated only when the device
                                            // reports no error. After a failed change the stored
                                            // password stays the old one, so later calls still use
                                            // the credentials the device accepts.
                                            UpdateDevicePass(DevIdLocal, Newpass);
                                            MessageBox.Show(NameLocal + Environment.NewLine + Translate.T("Hasło zmienione"), ProgramController.AppName + " - " + Translate.T("Powodzenie"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                        else
                                        {
                                            MessageBox.Show(NameLocal + Environment.NewLine + Translate.T("Błąd zmiany hasła"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        }
                                    });
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uploads a firmware file, picked by the user, to the device chosen by SelDevId. The
        /// button stays disabled and IsUpgradeRun stays true while the upgrade task runs.
        /// </summary>
        private void ButtonDevUpdate_Click(object sender, EventArgs e)
        {
            if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
            {
                MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (SelDevId == 0)
                {
                    MessageBox.Show(Translate.T("Wybierz Urządzenie"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    if (MessageBox.Show(Translate.T("Czy na pewno chesz zaktualizować urządzenie ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // Cancelling the file dialog returns before the button is disabled or
                        // IsUpgradeRun is set, so a cancel leaves no state behind.
                        string SelectedFile = null;
                        using (OpenFileDialog FileDialog = new OpenFileDialog())
                        {
                            if (FileDialog.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                            try
                            {
                                // The file name is read inside the try. If reading it raises
                                // SecurityException, the message and stack trace are shown and the
                                // handler returns before any device call.
                                SelectedFile = FileDialog.FileName;
                            }
                            catch (SecurityException ex)
                            {
                                MessageBox.Show("Security error.\n\nError message: " + ex.Message + "\n\nDetails:\n\n" + ex.StackTrace);
                                return;
                            }
                        }
                        // The settings are read on the UI thread before the task starts, so the
                        // upgrade goes to the device selected now, even if the selection changes
                        // later.
                        AIDevice SelectedDev = GetDevSettings(SelDevId);
                        // The button is disabled and the flag is raised before the task starts, so
                        // a second click cannot begin another upgrade while this one is pending.
                        ButtonDevUpdate.Enabled = false;
                        IsUpgradeRun = true;
                        // This box is modal on the UI thread, so Task.Run below is only reached
                        // after the user closes it.
                        MessageBox.Show(Translate.T("Rozpoczęto aktualizację urządzenia, o stanie zostaniesz poinformowany. W tym czasie nie można aktualizować innych urządzeń"));
                        Task.Run(async delegate ()
                        {
                            string NameLocal = SelectedDevInfo.Name;
                            // The chosen path is handed to FWUpgrade unchanged. The file itself
                            // was only picked by the dialog, never checked here.
                            AIBOXResponse DevUpgrade = await Aibox.FWUpgrade(SelectedDev, SelectedFile, null, 0);
                            if (!DevUpgrade.IsError)
                            {
                                // On both outcomes StatusText is passed through Translate.T for
                                // the box and also written to the console. Only the caption and
                                // icon tell success from error.
                                MessageBox.Show(NameLocal + Environment.NewLine + Translate.T(DevUpgrade.StatusText), ProgramController.AppName + " - " + Translate.T("Aktualizacja Urządzenia"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Console.WriteLine(DevUpgrade.StatusText);
                            }
                            else
                            {
                                Console.WriteLine(DevUpgrade.StatusText);
                                MessageBox.Show(NameLocal + Environment.NewLine + Translate.T(DevUpgrade.StatusText), ProgramController.AppName + " - " + Translate.T("Błąd Aktualizacji Urządzenia"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            // The task runs on a thread-pool thread. Re-enabling the button is
                            // therefore posted to the button's own thread through BeginInvoke, not
                            // set directly.
                            ButtonDevUpdate.BeginInvoke(new Action(delegate ()
                            {
                                ButtonDevUpdate.Enabled = true;
                            }));
                            // The flag is cleared right after the re-enable is posted, without
                            // waiting for it to run.
                            IsUpgradeRun = false;
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Upgrades every checked grid row with the firmware file configured for its device model.
        /// Progress is logged through DiagWindow.AddStatus, and each result is reported in its own
        /// message box.
        /// </summary>
        private void MenuUpdate_Click(object sender, EventArgs e)
        {
            if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
            {
                MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (MessageBox.Show(Translate.T("Czy na pewno chcesz zaktualizować wybrane urządzenia ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // All three configured firmware paths must be non-blank before any file is
                    // looked up. One blank setting blocks the whole action, even if no checked
                    // device needs that model.
                    if (string.IsNullOrWhiteSpace(ProgramController.Config.FWAI16) || string.IsNullOrWhiteSpace(ProgramController.Config.FWAI8) || string.IsNullOrWhiteSpace(ProgramController.Config.FWAI4))
                    {
                        MessageBox.Show(Translate.T("Uzupełnij ustawienia aplikacji, zakładka aktualizacje."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // All three files must exist, for the same reason. A missing file for one
                        // model stops the upgrade of every model.
                        if (!File.Exists(ProgramController.Config.FWAI16) || !File.Exists(ProgramController.Config.FWAI8) || !File.Exists(ProgramController.Config.FWAI4))
                        {
                            MessageBox.Show(Translate.T("Nie można zlokalizować plików firmware, sprawdź ustawienia aktualizacji"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            int CheckedCount = 0;
                            // Rows are scanned in grid order. Each checked row starts its own task
                            // and the loop does not wait for any of them, so upgrades of several
                            // devices may overlap.
                            foreach (DataGridViewRow row in DataGridViewDevices.Rows)
                            {
                                // Column 0 holds the check box. A null Value counts as unchecked,
                                // and any other value is read with Convert.ToBoolean.
                                DataGridViewCheckBoxCell Selected = row.Cells[0] as DataGridViewCheckBoxCell;
                                if (Selected.Value != null && Convert.ToBoolean(Selected.Value))
                                {
                                    // CheckedCount counts checked rows, including ones that later fail.
                                    // It is compared with 1 after the loop to report an empty selection.
                                    CheckedCount++;
                                    string FilePathModel = null;
                                    // The DevId cell value is converted to int and used for both
                                    // lookups below.
                                    int DeviceId = Convert.ToInt32(row.Cells["DevId"].Value);
                                    AIDevice SelectedDev = GetDevSettings(DeviceId);
                                    // This local SelectedDevInfo hides the form field of the same
                                    // name inside the loop, so each task captures the info of its
                                    // own row.
                                    DeviceInfo SelectedDevInfo = GetDevInfo(DeviceId);
                                    // The "checking device" entry is written on the UI thread for
                                    // each checked row, before that row's upgrade task starts.
                                    DiagWindow.AddStatus(AppEvents.ResponseUpgrade, DeviceId, string.Format("Aktualizacja - Sprawdzanie urządzenia: {0} ({1})", SelectedDevInfo.Type, SelectedDevInfo.Name));
                                    // TypeId 0, 1 and 2 pick FWAI16, FWAI8 and FWAI4. For any
                                    // other TypeId, FilePathModel stays null, and that null is
                                    // what FWUpgrade receives.
                                    switch (SelectedDevInfo.TypeId)
                                    {
                                        case 0:
                                            FilePathModel = ProgramController.Config.FWAI16;
                                            break;
                                        case 1:
                                            FilePathModel = ProgramController.Config.FWAI8;
                                            break;
                                        case 2:
                                            FilePathModel = ProgramController.Config.FWAI4;
                                            break;
                                    }
                                    // SelectedDev, DeviceId, FilePathModel and SelectedDevInfo are
                                    // declared inside the loop body, so each task captures the
                                    // values of its own row.
                                    Task.Run(async delegate ()
                                    {
                                        string NameLocal = SelectedDevInfo.Name;
                                        string TypeLocal = SelectedDevInfo.Type;
                                        // A second diagnostic entry is written from the task
                                        // thread when the upgrade actually starts. For a given
                                        // device this always comes after the "checking" entry.
                                        DiagWindow.AddStatus(AppEvents.ResponseUpgrade, DeviceId, string.Format("Aktualizacja - Rozpoczęto aktualizację: {0} ({1})", TypeLocal, NameLocal));
                                        AIBOXResponse DevUpgrade = await Aibox.FWUpgrade(SelectedDev, FilePathModel, null, 0);
                                        if (!DevUpgrade.IsError)
                                        {
                                            // The result entry includes the device's StatusText,
                                            // so the diagnostic log keeps the device's own reply
                                            // for both success and failure.
                                            DiagWindow.AddStatus(AppEvents.ResponseUpgrade, DeviceId, string.Format("Aktualizacja - Zakończona: {0} ({1}) / {2}", TypeLocal, NameLocal, DevUpgrade.StatusText));
                                            MessageBox.Show(NameLocal + Environment.NewLine + Translate.T(DevUpgrade.StatusText), ProgramController.AppName + " - " + Translate.T("Aktualizacja Urządzenia"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            Console.WriteLine(DevUpgrade.StatusText);
                                        }
                                        else
                                        {
                                            DiagWindow.AddStatus(AppEvents.ResponseUpgrade, DeviceId, string.Format("Aktualizacja - Niepowodzenie: {0} ({1}) / {2}", TypeLocal, NameLocal, DevUpgrade.StatusText));
                                            Console.WriteLine(DevUpgrade.StatusText);
                                            MessageBox.Show(NameLocal + Environment.NewLine + Translate.T(DevUpgrade.StatusText), ProgramController.AppName + " - " + Translate.T("Błąd Aktualizacji Urządzenia"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        }
                                    });
                                }
                            }
                            // ClearSelection removes only the row highlight. The check box values
                            // stay set, so the same rows are still checked for the next action.
                            DataGridViewDevices.ClearSelection();
                            // This test counts checked rows, not successful ones. It runs when the
                            // loop ends, while the upgrade tasks may still be in progress.
                            if (CheckedCount < 1)
                            {
                                MessageBox.Show(Translate.T("Wybierz co najmniej jedno urządzenie z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets one new password on every checked device that answers the reachability check. Each
        /// row's colour and DeviceStatus cell show its result.
        /// </summary>
        private void MenuChangePass_Click(object sender, EventArgs e)
        {
            if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
            {
                MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (MessageBox.Show(Translate.T("Czy na pewno chcesz zmienić hasło wybranym urządzeniom ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Same guard as the single-device change: the dialog is opened only when the
                    // count of open ChangePass forms is not exactly one.
                    if (Application.OpenForms.OfType<ChangePass>().Count() != 1)
                    {
                        string Newpass = null;
                        // The dialog is shown once, and the same password is applied to every
                        // checked row.
                        using (ChangePass Info = new ChangePass())
                        {
                            DialogResult Res = Info.ShowDialog();
                            if (Res == DialogResult.OK)
                            {
                                Newpass = Info.InputPass.Text;
                            }
                        }
                        int CheckedCount = 0;
                        foreach (DataGridViewRow row in DataGridViewDevices.Rows)
                        {
                            DataGridViewCheckBoxCell Selected = row.Cells[0] as DataGridViewCheckBoxCell;
                            // A null Newpass fails this test for every row, so a cancelled dialog
                            // leaves CheckedCount at 0 and ends in the select-a-device message
                            // even when rows are checked.
                            if (Selected.Value != null && Convert.ToBoolean(Selected.Value) && Newpass != null)
                            {
                                CheckedCount++;
                                // Each row is looked up by its own DevId, so every device is
                                // authenticated below with its own stored user and password.
                                AIDevice SelectedDev = GetDevSettings(Convert.ToInt32(row.Cells["DevId"].Value));
                                // The reachability check runs on the UI thread, one row at a time,
                                // before that row's task is started. An unreachable row gets no
                                // ChangePWD call.
                                bool online = Valid.IsOnline(SelectedDev.Ip, SelectedDev.Port);
                                if (online)
                                {
                                    // One task per reachable row. The row variable is scoped to
                                    // each foreach iteration, so each task's callback updates its
                                    // own row.
                                    Task.Run(async delegate ()
                                    {
                                        AIBOXUserManagement Resp = await Aibox.ChangePWD(SelectedDev, SelectedDev.User, SelectedDev.Pass, Newpass);
                                        // The timestamp is taken after the device replies, so the
                                        // status shows when the answer arrived, not when the
                                        // request was sent.
                                        string nDateTime = string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString());
                                        // The grid row is changed on the UI thread, where the grid lives.
                                        UI(() =>
                                        {
                                            if (!Resp.IsError)
                                            {
                                                // DevId is read from the row again here, on the UI
                                                // thread. The stored password changes only for
                                                // devices that reported success.
                                                UpdateDevicePass(Convert.ToInt32(row.Cells["DevId"].Value), Newpass);
                                                row.DefaultCellStyle.BackColor = Color.Green;
                                                string MessageTextOk = "STATUS (" + nDateTime + "): Hasło zmienione prawidłowo";
                                                row.Cells["DeviceStatus"].Value = MessageTextOk;
                                                LogWriter.Write(MessageTextOk, false);
                                            }
                                            else
                                            {
                                                // On a failed reply the row turns red and the status
                                                // points to the log. The stored password is left
                                                // unchanged.
                                                row.DefaultCellStyle.BackColor = Color.Red;
                                                string MessageText = "STATUS (" + nDateTime + "): Niepowodzenie zmiany hasła, sprawdź dziennik";
                                                row.Cells["DeviceStatus"].Value = MessageText;
                                                LogWriter.Write(MessageText, false);
                                            }
                                        });
                                    });
                                }
                                else
                                {
                                    // The unreachable branch runs synchronously inside the loop,
                                    // so these rows are marked before any reply from a reachable
                                    // device is shown.
                                    row.DefaultCellStyle.BackColor = Color.Red;
                                    string nDateTime2 = string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString());
                                    string MessageText2 = "STATUS (" + nDateTime2 + "): Błąd połączenia sieciowego z urządzeniem";
                                    row.Cells["DeviceStatus"].Value = MessageText2;
                                    LogWriter.Write(MessageText2, false);
                                }
                            }
                        }
                        DataGridViewDevices.ClearSelection();
                        // CheckedCount includes unreachable rows, so the select-a-device message
                        // appears only when no row passed the test above.
                        if (CheckedCount < 1)
                        {
                            MessageBox.Show(Translate.T("Wybierz co najmniej jedno urządzenie z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Arms every checked device that answers the reachability check. Any logged-in user may do
        /// this, not only ADMIN.
        /// </summary>
        private void MenuArm_Click(object sender, EventArgs e)
        {
            if (!ProgramController.IsLogged)
            {
                MessageBox.Show(Translate.T("Użytkownik niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (MessageBox.Show(Translate.T("Czy na pewno chcesz Uzbroić wybrane urządzenia ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    int CheckedCount = 0;
                    foreach (DataGridViewRow row in DataGridViewDevices.Rows)
                    {
                        DataGridViewCheckBoxCell Selected = row.Cells[0] as DataGridViewCheckBoxCell;
                        if (Selected.Value != null && Convert.ToBoolean(Selected.Value))
                        {
                            CheckedCount++;
                            AIDevice SelectedDev = GetDevSettings(Convert.ToInt32(row.Cells["DevId"].Value));
                            // The reachability check is made row by row on the UI thread. Only
                            // reachable rows get a SetDisarmed call.
                            bool online = Valid.IsOnline(SelectedDev.Ip, SelectedDev.Port);
                            if (online)
                            {
                                Task.Run(async delegate ()
                                {
                                    // False asks for the armed state. The reply's is_disarmed is
                                    // what the device now reports, and it decides the outcome
                                    // below.
                                    AIBOXDisarm Armed = await Aibox.SetDisarmed(SelectedDev, false);
                                    string nDateTime = string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString());
                                    // The grid row is changed on the UI thread, where the grid lives.
                                    UI(() =>
                                    {
                                        // Success needs both no error and is_disarmed false. For
                                        // example, IsError false with is_disarmed false gives
                                        // green and "UZBROJONY", while IsError false with
                                        // is_disarmed true falls to the unchanged-state branch.
                                        if (!Armed.IsError && !Armed.is_disarmed)
                                        {
                                            row.DefaultCellStyle.BackColor = Color.Green;
                                            string MessageTextOk = "STATUS (" + nDateTime + "): Urządzenie Uzbrojono prawidłowo";
                                            row.Cells["DeviceStatus"].Value = MessageTextOk;
                                            // The DevArmed cell is written only on success. A
                                            // failed row keeps its previous armed text.
                                            row.Cells["DevArmed"].Value = Translate.T("UZBROJONY");
                                            LogWriter.Write(MessageTextOk, false);
                                        }
                                        else
                                        {
                                            // is_disarmed true means the device stayed disarmed,
                                            // with or without an error. Only an error with
                                            // is_disarmed false reaches the check-the-log message.
                                            if (Armed.is_disarmed)
                                            {
                                                row.DefaultCellStyle.BackColor = Color.Red;
                                                string MessageText = "STATUS (" + nDateTime + "): Niepowodzenie Uzbrojenia, Stan się nie zmienił";
                                                row.Cells["DeviceStatus"].Value = MessageText;
                                                LogWriter.Write(MessageText, false);
                                            }
                                            else
                                            {
                                                row.DefaultCellStyle.BackColor = Color.Red;
                                                string MessageText = "STATUS (" + nDateTime + "): Niepowodzenie Uzbrojenia, sprawdź dziennik";
                                                row.Cells["DeviceStatus"].Value = MessageText;
                                                LogWriter.Write(MessageText, false);
                                            }
                                        }
                                    });
                                });
                            }
                            else
                            {
                                // An unreachable row is marked red at once and is still counted as
                                // checked.
                                row.DefaultCellStyle.BackColor = Color.Red;
                                string nDateTime2 = string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString());
                                string MessageText2 = "STATUS (" + nDateTime2 + "): Błąd połączenia sieciowego z urządzeniem";
                                row.Cells["DeviceStatus"].Value = MessageText2;
                                LogWriter.Write(MessageText2, false);
                            }
                        }
                    }
                    // Only the highlight is cleared. Checked rows stay checked for the next
                    // action.
                    DataGridViewDevices.ClearSelection();
                    if (CheckedCount < 1)
                    {
                        MessageBox.Show(Translate.T("Wybierz co najmniej jedno urządzenie z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// Disarms every checked device that answers the reachability check. It mirrors
        /// MenuArm_Click with the state test inverted, and needs any logged-in user.
        /// </summary>
        private void MenuDisarm_Click(object sender, EventArgs e)
        {
            if (!ProgramController.IsLogged)
            {
                MessageBox.Show(Translate.T("Użytkownik niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (MessageBox.Show(Translate.T("Czy na pewno chcesz Rozbroić wybrane urządzenia ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    int CheckedCount = 0;
                    foreach (DataGridViewRow row in DataGridViewDevices.Rows)
                    {
                        DataGridViewCheckBoxCell Selected = row.Cells[0] as DataGridViewCheckBoxCell;
                        if (Selected.Value != null && Convert.ToBoolean(Selected.Value))
                        {
                            CheckedCount++;
                            AIDevice SelectedDev = GetDevSettings(Convert.ToInt32(row.Cells["DevId"].Value));
                            bool online = Valid.IsOnline(SelectedDev.Ip, SelectedDev.Port);
                            if (online)
                            {
                                Task.Run(async delegate ()
                                {
                                    // True asks for the disarmed state. The outcome is judged from
                                    // the is_disarmed value the device returns.
                                    AIBOXDisarm Armed = await Aibox.SetDisarmed(SelectedDev, true);
                                    string nDateTime = string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString());
                                    // The grid row is changed on the UI thread, where the grid lives.
                                    UI(() =>
                                    {
                                        // Success needs no error and is_disarmed true. For
                                        // example, IsError false with is_disarmed false gives the
                                        // unchanged-state message, and IsError true with
                                        // is_disarmed true gives the check-the-log message.
                                        if (!Armed.IsError && Armed.is_disarmed)
                                        {
                                            row.DefaultCellStyle.BackColor = Color.Green;
                                            string MessageTextOk = "STATUS (" + nDateTime + "): Urządzenie Rozbrojono prawidłowo";
                                            row.Cells["DeviceStatus"].Value = MessageTextOk;
                                            // DevArmed is set to the translated disarmed text only
                                            // on success. Failed rows keep their old text.
                                            row.Cells["DevArmed"].Value = Translate.T("ROZBROJONY");
                                            LogWriter.Write(MessageTextOk, false);
                                        }
                                        else
                                        {
                                            // is_disarmed false means the device is still armed,
                                            // whatever IsError says, and this is reported as no
                                            // state change.
                                            if (!Armed.is_disarmed)
                                            {
                                                row.DefaultCellStyle.BackColor = Color.Red;
                                                string MessageText = "STATUS (" + nDateTime + "): Niepowodzenie Rozbrojenia, Stan się nie zmienił";
                                                row.Cells["DeviceStatus"].Value = MessageText;
                                                LogWriter.Write(MessageText, false);
                                            }
                                            else
                                            {
                                                row.DefaultCellStyle.BackColor = Color.Red;
                                                string MessageText = "STATUS (" + nDateTime + "): Niepowodzenie Rozbrojenia, sprawdź dziennik";
                                                row.Cells["DeviceStatus"].Value = MessageText;
                                                LogWriter.Write(MessageText, false);
                                            }
                                        }
                                    });
                                });
                            }
                            else
                            {
                                // Unreachable rows are marked at once, without a device call, and
                                // still count as checked.
                                row.DefaultCellStyle.BackColor = Color.Red;
                                string nDateTime2 = string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString());
                                string MessageText2 = "STATUS (" + nDateTime2 + "): Błąd połączenia sieciowego z urządzeniem";
                                row.Cells["DeviceStatus"].Value = MessageText2;
                                LogWriter.Write(MessageText2, false);
                            }
                        }
                    }
                    DataGridViewDevices.ClearSelection();
                    if (CheckedCount < 1)
                    {
                        MessageBox.Show(Translate.T("Wybierz co najmniej jedno urządzenie z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }
        /// <summary>
        /// Restarts every checked device that answers the reachability check. Only the ADMIN user
        /// may do this.
        /// </summary>
        private void MenuRestart_Click(object sender, EventArgs e)
        {
            if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
            {
                MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (MessageBox.Show(Translate.T("Czy na pewno chcesz Zrestartować wybrane urządzenia ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    int CheckedCount = 0;
                    foreach (DataGridViewRow row in DataGridViewDevices.Rows)
                    {
                        DataGridViewCheckBoxCell Selected = row.Cells[0] as DataGridViewCheckBoxCell;
                        if (Selected.Value != null && Convert.ToBoolean(Selected.Value))
                        {
                            CheckedCount++;
                            AIDevice SelectedDev = GetDevSettings(Convert.ToInt32(row.Cells["DevId"].Value));
                            // Reachability is checked on the UI thread before each task.
                            // Unreachable devices get no reboot request.
                            bool online = Valid.IsOnline(SelectedDev.Ip, SelectedDev.Port);
                            if (online)
                            {
                                Task.Run(async delegate ()
                                {
                                    // DoReboot gives only true or false, so a failure carries no
                                    // detail of its own and the status points to the log.
                                    bool Reboot = await Aibox.DoReboot(SelectedDev);
                                    // The timestamp is taken after DoReboot returns, so it marks
                                    // the reply, not the click.
                                    string nDateTime = string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString());
                                    // The grid row is changed on the UI thread, where the grid lives.
                                    UI(() =>
                                    {
                                        if (Reboot)
                                        {
                                            row.DefaultCellStyle.BackColor = Color.Green;
                                            string MessageTextOk = "STATUS (" + nDateTime + "): Urządzenie zrestartowano prawidłowo";
                                            row.Cells["DeviceStatus"].Value = MessageTextOk;
                                            LogWriter.Write(MessageTextOk, false);
                                        }
                                        else
                                        {
                                            row.DefaultCellStyle.BackColor = Color.Red;
                                            string MessageText = "STATUS (" + nDateTime + "): Niepowodzenie Restartu, sprawdź dziennik";
                                            row.Cells["DeviceStatus"].Value = MessageText;
                                            LogWriter.Write(MessageText, false);
                                        }
                                    });
                                });
                            }
                            else
                            {
                                // The unreachable branch writes its status synchronously inside
                                // the loop, before any reboot reply is shown.
                                row.DefaultCellStyle.BackColor = Color.Red;
                                string nDateTime2 = string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString());
                                string MessageText2 = "STATUS (" + nDateTime2 + "): Błąd połączenia sieciowego z urządzeniem";
                                row.Cells["DeviceStatus"].Value = MessageText2;
                                LogWriter.Write(MessageText2, false);
                            }
                        }
                    }
                    // The highlight is cleared and the check marks stay set.
                    DataGridViewDevices.ClearSelection();
                    if (CheckedCount < 1)
                    {
                        MessageBox.Show(Translate.T("Wybierz co najmniej jedno urządzenie z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// Brings up the diagnostic window for any logged-in user. The handler restores the open
        /// window when there is exactly one, and otherwise opens a new one.
        /// </summary>
        private void MenuInfoDiagnostic_Click(object sender, EventArgs e)
        {
            if (!ProgramController.IsLogged)
            {
                MessageBox.Show(Translate.T("Użytkownik niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // With exactly one DiagWindow open, it is restored from minimised, raised and
                // focused, and no new window is made.
                if (Application.OpenForms.OfType<DiagWindow>().Count() == 1)
                {
                    DiagWindow Form = Application.OpenForms.OfType<DiagWindow>().First();
                    Form.WindowState = FormWindowState.Normal;
                    Form.BringToFront();
                    Form.Activate();
                }
                else
                {
                    // The new window is modal, so the Status form waits until it closes. The
                    // window is then disposed by the using block.
                    using (DiagWindow Diag = new DiagWindow())
                    {
                        Diag.ShowDialog();
                    }
                }
            }
        }
    }
}
