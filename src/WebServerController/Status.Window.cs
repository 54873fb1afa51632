/*
 * Handles the status window's UI events. Clicking an event row opens a modal image preview for the
 * selected device, the row's channel and its video time. Loading the form binds the
 * snapshot-resolution and stream-quality combo boxes and shows the login state held in
 * ProgramController. The login menu item switches that shared state, and the view menu item reuses
 * or opens the display window.
 */
using Gardevan.Aibox;
using Gardevan.Common;
using CalsaLia;
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Linq;
using Sd = System.Drawing;

namespace WebServerController
{
    public partial class Status : Form
    {
        private void DataGridViewEvents_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Skips the header row (index -1), clicks whose current cell is in the first column,
            // and rows whose channel cell holds the translated "Brak" text.
            if ((e.RowIndex < 0) || (DataGridViewEvents.CurrentCell.ColumnIndex.Equals(0)) || DataGridViewEvents.Rows[e.RowIndex].Cells["EventCh"].Value.ToString() == Translate.T("Brak")) return;
            // Only one preview may be open; a click while one exists does nothing.
            if (System.Windows.Forms.Application.OpenForms.OfType<ImagePreview>().Count() == 1) return;
            // A zero SelDevId means no preview is opened.
            if (SelDevId != 0)
            {
                // ShowDialog hides a modal form instead of disposing it, so the using block
                // releases it once the dialog closes.
                using (ImagePreview frmImagePreview = new ImagePreview())
                {
                    AIDevice device = GetDevSettings(SelDevId);
                    frmImagePreview.Device = device;
                    // The channel and timestamp come from the clicked row's cells, converted to
                    // int and long.
                    frmImagePreview.Channel = Convert.ToInt32(DataGridViewEvents.Rows[e.RowIndex].Cells["EventCh"].Value);
                    frmImagePreview.Timestamp = Convert.ToInt64(DataGridViewEvents.Rows[e.RowIndex].Cells["EventVideoTime"].Value);
                    frmImagePreview.ShowDialog();
                }
            }
        }



        private void Status_Load(object sender, EventArgs e)
        {
            // Each combo box gets its own BindingSource, so the two stream-quality boxes keep
            // independent selections even though they share one collection.
            ComboSnapshotRes.DataSource = new BindingSource(Aibox.SnapshotRes, null);
            ComboSnapshotRes.DisplayMember = "Value";
            ComboSnapshotRes.ValueMember = "Key";

            SelectStreamQualityAll.DataSource = new BindingSource(Aibox.StreamQuality, null);
            SelectStreamQualityAll.DisplayMember = "Value";
            SelectStreamQualityAll.ValueMember = "Key";

            SelectStreamQualitySingle.DataSource = new BindingSource(Aibox.StreamQuality, null);
            SelectStreamQualitySingle.DisplayMember = "Value";
            SelectStreamQualitySingle.ValueMember = "Key";


            // The menu text mirrors the login state that already exists when the form loads.
            if (ProgramController.IsLogged)
            {
                MenuLoginLogout.Text = Translate.T("Wyloguj");
                MenuUserName.Text = string.Format(Translate.T("Użytkownik: {0}"),ProgramController.LoggedUser);
            }
            else
            {
                MenuLoginLogout.Text = Translate.T("Zaloguj");
                MenuUserName.Text = string.Format(Translate.T("Użytkownik: {0}"), Translate.T("Brak"));
            }

            App.RefreshStatus(true);
        }

        private void MenuLoginLogout_Click(object sender, EventArgs e)
        {
            if (!ProgramController.IsLogged)
            {
                using (WidnowLogin frmWidnowLogin = new WidnowLogin())
                {
                    // Only an OK result logs the user in, storing and showing the trimmed user
                    // name.
                    DialogResult rslt = frmWidnowLogin.ShowDialog();
                    if (rslt == DialogResult.OK)
                    {
                        ProgramController.IsLogged = true;
                        ProgramController.LoggedUser = frmWidnowLogin.InputUserName.Text.Trim();
                        MenuLoginLogout.Text = Translate.T("Wyloguj");
                        MenuUserName.Text = string.Format(Translate.T("Użytkownik: {0}"), frmWidnowLogin.InputUserName.Text.Trim());
                    }
                }
            }
            else
            {
                // Logging out clears the flag and restores the same menu text that Status_Load
                // shows when logged out.
                ProgramController.IsLogged = false;
                MenuLoginLogout.Text = Translate.T("Zaloguj");
                MenuUserName.Text = string.Format(Translate.T("Użytkownik: {0}"), Translate.T("Brak"));
            }
        }

        private void viewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Application.OpenForms.OfType<WndDisplay>().Count() == 1)
            {
                WndDisplay frmWndDisplay = System.Windows.Forms.Application.OpenForms.OfType<WndDisplay>().First();

                frmWndDisplay.WindowState = FormWindowState.Normal;
                frmWndDisplay.BringToFront();
                frmWndDisplay.Activate();
            }
            else
            {
                // Shown modelessly, so the window is not disposed here and lives on its own.
                new WndDisplay().Show();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }        


       
    }
}
