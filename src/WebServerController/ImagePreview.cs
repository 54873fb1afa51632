using System;
using System.Windows.Forms;
using Gardevan.Aibox;
using Gardevan.Common;

namespace WebServerController
{
    /// <summary>
    /// Shows a device's snapshot of one channel (numbered from 1, as shown), taken now or at
    /// Timestamp (microseconds, 0 = now).
    /// </summary>
    public partial class ImagePreview : Form
    {
        public AIDevice Device { get; set; } = null;
        public int Channel { get; set; } = 1;
        public long Timestamp { get; set; } = 0;

        public ImagePreview()
        {
            InitializeComponent();
        }

        private async void ImagePreview_Load(object sender, EventArgs e)
        {
            // Channel is padded to two digits, so channel 3 shows as "CH 03".
            this.Text = $"{ProgramController.AppName} - {Translate.T("Podgląd")}: CH {Channel:00}";
            LabStatus.Text = Translate.T("Ładowanie...");
            AIBOXResponse snapshot = await Aibox.GetSnapShot(Device, Channel, Timestamp);
            // The form can be closed during the await. Returning here keeps the handler away from
            // disposed controls.
            if (IsDisposed) return;
            if (!snapshot.IsError && snapshot.Image != null)
            {
                PictureSnapshot.Image = snapshot.Image;
                // With Timestamp 0 the label shows the local time when the reply arrived.
                LabStatus.Text = Timestamp == 0 ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : UnixTime.DateTime_From_UnixTimestamp_Microseconds(Timestamp).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
            }
            else LabStatus.Text = Translate.T("Błąd pobierania obrazu: ") + snapshot.StatusText;
        }
    }
}
