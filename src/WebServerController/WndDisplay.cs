/*
 * Runs the device console window: devices saved in SQLite are loaded into a tree and a status
 * grid, then each device is queried over the network, up to 20 at a time, for its info, video
 * sources and arming state. Selecting a tree node drives the rest. A device node fills the info
 * panel and starts loops that refresh its system-log and event grids every 4 s. A channel node
 * opens that channel's RTSP stream, whose frames are annotated and shown in the picture box.
 * SelectedDeviceId, SelectedDeviceCh and SelectedDevice are the shared selection state; the poll
 * loops and the frame handler check it and stop or fall back when it changes. Network and capture
 * work runs on thread-pool tasks, and the UI helper posts control updates back with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Threading;
using Emgu.CV.Structure;
using Gardevan.Common;
using Gardevan.Aibox;
using CalsaLia;
using System.Drawing.Imaging;
using Emgu.CV;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using static Gardevan.Common.UnixTime;
using static Gardevan.Aibox.Aibox;
using static Gardevan.Common.LogWriter;
using static Gardevan.Common.Valid;
using System.Net.Http;
using Emgu.CV.CvEnum;
using System.IO;

namespace WebServerController
{
    public partial class WndDisplay : Form
    {
        /// <summary>
        /// Capture for the channel being shown. It is assigned in DisplayVideo once the capture has
        /// opened, and disposed and set back to null by StopVideo.
        /// </summary>
        private Emgu.CV.VideoCapture Vidcap = null;
        /// <summary>
        /// Copy of the latest frame from the capture. DisplayVideo creates it for each stream,
        /// Vidcap_ImageGrabbed fills it with CopyTo, and StopVideo and the closing handler dispose
        /// it.
        /// </summary>
        private Mat lastFrame = null;
        /// <summary>
        /// Database Id of the device whose node is selected, 0 meaning none. LoadDevInfo's log and
        /// event loops keep running only while it equals the Id they started with, so changing or
        /// zeroing it is what stops them.
        /// </summary>
        private int SelectedDeviceId { get; set; } = 0;
        /// <summary>
        /// Chosen channel number, 1-based. A channel node keyed by source number 0 gives 1, which
        /// DisplayVideo turns into the /live/ch1 path. -1 means a device node or nothing is chosen.
        /// </summary>
        private int SelectedDeviceCh { get; set; } = -1;
        /// <summary>
        /// Channel the open capture is playing. It is set only after the capture has started and is
        /// put back to -1 by StopVideo and on closing. DisplayVideo compares it with
        /// SelectedDeviceCh so it does not reopen the stream already showing.
        /// </summary>
        public int Channel { get; set; } = -1;
        public long Timestamp { get; set; } = 0;
        /// <summary>
        /// True from the start of a single-device upgrade in ButtonDevUpdate_Click until that
        /// upgrade call returns. It can be read from outside the form, and only this form sets it.
        /// </summary>
        public bool IsUpgradeRun { get; private set; } = false;

        /// <summary>
        /// Connection data for each device row read by LoadDeviceTree, keyed by database Id. The
        /// parallel loaders and the bulk buttons look devices up here.
        /// </summary>
        IDictionary<int, AIDevice> Devices { get; set; } = new Dictionary<int, AIDevice>();
        /// <summary>
        /// Name, group and description for each device Id as stored in the database. LoadDevInfo
        /// shows them, and the message boxes use the name.
        /// </summary>
        IDictionary<int, DeviceInfo> DevicesProgramInfo { get; set; } = new Dictionary<int, DeviceInfo>();
        /// <summary>
        /// GetInfo replies keyed by device Id. Only devices that answered in LoadDevicesInfoAsync
        /// get an entry, and LoadDevInfo fills the info panel from it.
        /// </summary>
        IDictionary<int, AIBOXInfo> DevicesInfo { get; set; } = new Dictionary<int, AIBOXInfo>();
        /// <summary>
        /// Source lists for each device Id from LoadDevicesSourcesAsync. The same replies also
        /// produce the channel nodes in the tree.
        /// </summary>
        IDictionary<int, AIBOXVSources> DevicesSources { get; set; } = new Dictionary<int, AIBOXVSources>();

        /// <summary>
        /// Device object taken from the selected node's Tag, or from its parent's Tag for a channel
        /// node. The video URL, snapshot, arming, restart, upgrade and password calls all use it.
        /// </summary>
        private AIDevice SelectedDevice { get; set; } = null;

        // Wyświetlanie parametrów
        private Rectangle humanRec = new Rectangle(1000, 600, 38, 64);
        /// <summary>
        /// Draggable overlay boxes in 1920x1080 frame coordinates. Only their positions ever
        /// change, so their sizes of 38x64 and 134x64 also set the icon sizes in GetImgHuman,
        /// GetImgVehicle and GetImgAnnotation.
        /// </summary>
        private Rectangle vehicleRec = new Rectangle(700, 600, 134, 64);

        /// <summary>
        /// Set in MouseDown when the press lands inside a box that is shown, and cleared in
        /// MouseUp. While a flag is set, MouseMove drags that box.
        /// </summary>
        private bool isMouseDownHuman = false;
        private bool isMouseDownVehicle = false;
        /// <summary>
        /// These mirror the two check boxes. GetImgAnnotation draws a box only when its flag is
        /// set, and MouseDown ignores boxes that are hidden.
        /// </summary>
        private bool showHuman = false;
        private bool showVehicle = false;
        // Wielkości względne do szerokości obrazu
        private const int humanWprc = 2;
        private const int humanHprc = 6;
        private const int vehicleWprc = 7;
        private const int vehicleHprc = 6;

        /// <summary>
        /// The order matters here. LoadDeviceTree fills Devices before the three loaders start,
        /// because each loader walks Devices once. The loaders are started without awaiting them
        /// and run side by side, and a fault in any of them is only written to the console. The
        /// tree events are wired last, once the tree holds its nodes.
        /// </summary>
        public WndDisplay()
        {
            // Inicjalizacja
            InitializeComponent();
            LockButtons();

            // Label
            PictureVideoLive.Image = new Bitmap(Properties.Resources.boot);
            Text = Translate.T("Podgląd Wideo");

            StatusDevices.Text = Translate.T("Urządzeń") + ": 0";

            // Drzewo urządzeń
            LoadDeviceTree();
            // Informacje o urządzeniach
            LoadDevicesInfoAsync().ContinueWith(t => Console.WriteLine(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
            // źródła obrazu
            LoadDevicesSourcesAsync().ContinueWith(t => Console.WriteLine(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
            // status Uzbrojenia
            UpdateDevicesDisarmStateAsync().ContinueWith(t => Console.WriteLine(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
            // zdarzenie
            DeviceTreeView.AfterSelect += (s, e) =>
            {
                // Czyść zaznaczenie
                foreach (TreeNode rootNode in DeviceTreeView.Nodes)
                {
                    // The walk covers four levels: the root, then groups or ungrouped devices,
                    // then devices or channels, then channels. Nodes that SearchAndColor painted
                    // red stay red, and every other color is cleared before the new selection is
                    // painted gray.
                    foreach (TreeNode groupNode in rootNode.Nodes)
                    {
                        foreach (TreeNode deviceNode in groupNode.Nodes)
                        {
                            foreach (TreeNode channelNode in deviceNode.Nodes)
                            {
                                channelNode.BackColor = channelNode.BackColor == Color.Red ? Color.Red : Color.Empty;
                            }
                            deviceNode.BackColor = deviceNode.BackColor == Color.Red ? Color.Red : Color.Empty;
                        }
                        groupNode.BackColor = groupNode.BackColor == Color.Red ? Color.Red : Color.Empty;
                    }
                    rootNode.BackColor = rootNode.BackColor == Color.Red ? Color.Red : Color.Empty;
                }
                // wyłącz przyciski
                LockButtons();
                // sprawdź
                if (e.Node != null && !string.IsNullOrEmpty(e.Node.Name) && (e.Node.Tag != null || (e.Node.Parent.Tag != null && e.Node.Tag == null)))
                {
                    // zmień kolor
                    e.Node.BackColor = e.Node.BackColor == Color.Red ? Color.Red : Color.Gray;
                    // Only the chosen node and its parent are painted. The test above admits
                    // device nodes, whose Tag holds a device, and channel nodes, whose parent's
                    // Tag holds one. The root has an empty Name and a group node's parent has no
                    // Tag, so both fall to the else branch.
                    e.Node.Parent.BackColor = e.Node.Parent.BackColor == Color.Red ? Color.Red : Color.Gray;
                    // aibox
                    SelectedDevice = e.Node.Tag == null ? (AIDevice)e.Node.Parent.Tag : (AIDevice)e.Node.Tag;
                    // Liczby
                    string nameV = e.Node.Tag == null ? e.Node.Parent.Name : e.Node.Name;
                    // A device node yields its own Name as the Id and "-1" as the channel. A
                    // channel node yields its parent's Name as the Id and its own Name, the source
                    // number, as the channel. For example, channel node "2" under device node "15"
                    // gives Id 15 and channel 2.
                    string nodeV = e.Node.Tag == null ? e.Node.Name : "-1";
                    int ValueDeviceId = 0;
                    int ValueDeviceCh = -1;
                    // Parsujemy
                    try
                    {
                        // If the Id parses but the channel does not, the Id is kept and the
                        // channel stays -1, so the node behaves like its device node.
                        ValueDeviceId = int.Parse(nameV);
                        ValueDeviceCh = int.Parse(nodeV);
                    }
                    catch (FormatException ex)
                    {
                        // A failed parse zeroes the stored selection, which also ends
                        // LoadDevInfo's loops. If the Id itself failed to parse, ValueDeviceId is
                        // still 0 and nothing below runs.
                        SelectedDeviceId = 0;
                        SelectedDeviceCh = -1;
                        Console.WriteLine(ex.Message);
                    }

                    ////////////////////////// Podgląd Informacji o Urządzeniu
                    if (ValueDeviceId != 0 && ValueDeviceId != SelectedDeviceId)
                    {
                        // On a change of device, the video and the panel are reset and
                        // SelectedDeviceCh is cleared before SelectedDeviceId changes. The new Id
                        // ends the previous device's loops, and LoadDevInfo then starts new ones
                        // for this Id.
                        StopVideo();
                        ResetInfo();
                        SelectedDeviceCh = -1;
                        SelectedDeviceId = ValueDeviceId;

                        // Buttons are unlocked only for a device that answers. Otherwise they stay
                        // locked from the LockButtons call above, and the error is shown on the
                        // button, in the status label and in a message box.
                        if (IsOnline(SelectedDevice.Ip, SelectedDevice.Port))
                        {
                            BtnDevArming.Text = Translate.T("ŁĄCZENIE ...");
                            LoadDevInfo();
                            UnLockButtons();

                        }
                        else
                        {
                            // The label updates go through UI, so they are applied after this
                            // handler and the modal box below have run.
                            BtnDevArming.Text = Translate.T("BŁĄD POŁĄCZENIA!");
                            UI(() => StatusDeviceResponse.Text = $"Adres: {SelectedDevice.Ip}:{SelectedDevice.Port} " + Translate.T("Wybrane Urządzenie nie odpowiada !!!"));
                            UI(() => StatusDeviceResponse.ForeColor = Color.Red);
                            MessageBox.Show($"Adres: {SelectedDevice.Ip}:{SelectedDevice.Port}{Environment.NewLine}" + Translate.T("Wybrane Urządzenie nie odpowiada !!!"),
                                ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    /////////////////////// Podgląd Wideo Live
                    if (ValueDeviceId != 0 && ValueDeviceCh != -1)
                    {
                        // This runs after the device branch, so choosing a channel of a new device
                        // first loads its info and then starts the video. The console shows the
                        // 1-based number.
                        Console.WriteLine($"Wybrano kanał: {ValueDeviceCh + 1}");
                        StopVideo();
                        // Stored 1-based. StopVideo above set Channel to -1, so DisplayVideo will
                        // not skip this channel even when it is the one that was just playing.
                        SelectedDeviceCh = ValueDeviceCh + 1;
                        UnLockButtons();
                        // DisplayVideo is not awaited, so the tree stays responsive while it
                        // connects, and its faults reach only the console.
                        if(SelectedDeviceCh != 0) DisplayVideo().ContinueWith(t => Console.WriteLine("Exception DisplayVideo: " + t.Exception), TaskContinuationOptions.OnlyOnFaulted);
                    }
                    // Selecting the device node itself ends its channel's video. Coming back from
                    // one of its channels (SelectedDeviceCh still set) the buttons are unlocked as
                    // on a change of device; a change of device has already done that above.
                    else if (ValueDeviceId != 0)
                    {
                        StopVideo();
                        if (SelectedDeviceCh != -1 && IsOnline(SelectedDevice.Ip, SelectedDevice.Port)) UnLockButtons();
                    }
                }
                else
                {
                    // Root and group nodes clear the whole selection, and the zero Id stops the
                    // loops. The capture is not stopped here, but with SelectedDeviceCh at -1 each
                    // frame it still delivers only puts the boot image back.
                    SelectedDevice = null;
                    SelectedDeviceId = 0;
                    SelectedDeviceCh = -1;
                }

            };
            /////////////////////////// Double click
            DeviceTreeView.DoubleClick += (s, e) =>
            {
                // A double-click opens settings for the device chosen by the last AfterSelect.
                // Nothing happens when no device or channel node is selected.
                if (SelectedDevice != null)
                {
                    // Only a logged-in user named ADMIN may open settings. The same test guards
                    // the restart, upgrade and password buttons.
                    if (ProgramController.IsLogged == false || ProgramController.LoggedUser != "ADMIN")
                    {
                        MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"),
                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // When exactly one settings window is open, it is restored and focused.
                    // Otherwise a new one opens modally for SelectedDevice.
                    if (Application.OpenForms.OfType<WndDeviceSettings>().Count() == 1)
                    {
                        WndDeviceSettings display = Application.OpenForms.OfType<WndDeviceSettings>().First();
                        // Jeżeli okno minimalizowane, przywróć normalny rozmiar
                        display.WindowState = FormWindowState.Normal;
                        display.BringToFront();
                        display.Activate();
                    }
                    else
                        new WndDeviceSettings(SelectedDevice).ShowDialog();
                }
            };
        }
        /// <summary>
        /// Writes the frame size and the local time onto the frame in place. Height is printed
        /// first, so a 1920x1080 stream reads "Frame: 1080x1920 @ ...". The text sits at y=1050,
        /// near the bottom of a 1080-line frame.
        /// </summary>
        private static void DrawFrameData(Emgu.CV.VideoCapture videoCapture, Mat frame)
        {
            int w = Convert.ToInt32(videoCapture.Get(CapProp.FrameWidth));
            int h = Convert.ToInt32(videoCapture.Get(CapProp.FrameHeight));

            CvInvoke.PutText(
                frame,
                $"Frame: {h}x{w} @ {DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss.fff")}",
                new Point(10, 1050),
                FontFace.HersheyComplex,
                1.0,
                new Bgr(255, 255, 255).MCvScalar
                );
        }

        /// <summary>
        /// Fills humanRec with green; a thickness of -1 makes OpenCV fill the rectangle instead of
        /// outlining it.
        /// </summary>
        private void DrawFrameHuman(Mat frame)
        {
            CvInvoke.Rectangle(frame, humanRec, new Bgra(0, 255, 0, 0.8).MCvScalar, -1);
        }
        /// <summary>
        /// Returns the frame as an image with the person icon pasted into humanRec.
        /// </summary>
        private Image<Bgr, byte> GetImgHuman(Mat frame)
        {
            // The icon is read from the resources folder under AppPath on every call and scaled to
            // the box, 38x64 unless the box changes.
            Image<Bgr, byte> personImg = new Image<Bgr, byte>($"{ProgramController.AppPath}/resources/Person.png").Resize(humanRec.Width, humanRec.Height, Inter.Cubic);
            // Mask of the icon's figure. The icon is turned to grayscale and blurred, then
            // ThresholdBinaryInv turns pixels at or below 245 into 255 and brighter ones into 0,
            // so a near-white background drops out. Erode(1) trims the edge by one pixel. A pixel
            // of 40 becomes 255, and one of 250 becomes 0.
            Image<Gray, byte> personMask = personImg.Convert<Gray, byte>().SmoothGaussian(3).ThresholdBinaryInv(new Gray(245), new Gray(255)).Erode(1);

            var preview = frame.ToImage<Bgr, byte>();
            preview.ROI = humanRec;
            // Inside the ROI, frame pixels under the figure are zeroed, then the icon's own
            // background is zeroed. OR-ing the two keeps frame pixels where the mask is 0 and icon
            // pixels where it is 255.
            preview.SetValue(new Bgr(0, 0, 0), personMask);
            personImg.SetValue(new Bgr(0, 0, 0), personMask.Not());
            preview._Or(personImg);
            // Clearing the ROI makes the returned image cover the whole frame again, not just the
            // box.
            preview.ROI = System.Drawing.Rectangle.Empty;
            return preview;
        }
        /// <summary>
        /// Same as DrawFrameHuman but for vehicleRec, in blue, since Bgra takes blue first.
        /// </summary>
        private void DrawFrameVehicle(Mat frame)
        {
            CvInvoke.Rectangle(frame, vehicleRec, new Bgra(255, 0, 0, 0.8).MCvScalar, -1);
        }

        /// <summary>
        /// Vehicle version of GetImgHuman, using the car icon scaled to vehicleRec, which is 134x64
        /// by default.
        /// </summary>
        private Image<Bgr, byte> GetImgVehicle(Mat frame)
        {
            Image<Bgr, byte> imgCarOrg = new Image<Bgr, byte>($"{ProgramController.AppPath}/resources/Car.png").Resize(vehicleRec.Width, vehicleRec.Height, Inter.Cubic);
            Image<Gray, byte> imgCarMask = imgCarOrg.Convert<Gray, byte>().SmoothGaussian(3).ThresholdBinaryInv(new Gray(245), new Gray(255)).Erode(1);

            var preview = frame.ToImage<Bgr, byte>();
            preview.ROI = vehicleRec;
            preview.SetValue(new Bgr(0, 0, 0), imgCarMask);
            imgCarOrg.SetValue(new Bgr(0, 0, 0), imgCarMask.Not());
            preview._Or(imgCarOrg);
            preview.ROI = System.Drawing.Rectangle.Empty;
            return preview;
        }
        /// <summary>
        /// Builds the image shown in the picture box. With neither flag set it only converts the
        /// frame; each flag that is set adds an outline and the pasted icon for its box. Both icons
        /// and their masks are loaded and prepared on every call, even when neither flag is set.
        /// </summary>
        private Image<Bgr, byte> GetImgAnnotation(Mat frame)
        {
            Image<Bgr, byte> personImg = new Image<Bgr, byte>($"{ProgramController.AppPath}/resources/Person.png").Resize(humanRec.Width, humanRec.Height, Inter.Cubic);
            Image<Gray, byte> personMask = personImg.Convert<Gray, byte>().SmoothGaussian(3).ThresholdBinaryInv(new Gray(245), new Gray(255)).Erode(1);

            Image<Bgr, byte> imgCarOrg = new Image<Bgr, byte>($"{ProgramController.AppPath}/resources/Car.png").Resize(vehicleRec.Width, vehicleRec.Height, Inter.Cubic);
            Image<Gray, byte> imgCarMask = imgCarOrg.Convert<Gray, byte>().SmoothGaussian(3).ThresholdBinaryInv(new Gray(245), new Gray(255)).Erode(1);

            // The outlines are drawn on the caller's Mat before it is converted, so they also end
            // up in that frame. Bgr(255,0,0) is blue and Bgr(0,0,255) is red, because Bgr takes
            // blue first.
            if (showHuman)
            {
                CvInvoke.Rectangle(frame, humanRec, new Bgr(255, 0, 0).MCvScalar, 1);
            }
            if (showVehicle)
            {
                CvInvoke.Rectangle(frame, vehicleRec, new Bgr(0, 0, 255).MCvScalar, 1);
            }

            var preview = frame.ToImage<Bgr, byte>();
            if (showHuman)
            {
                // Same paste as in GetImgHuman. The ROI is cleared after each paste, so the
                // vehicle step starts from the full image.
                preview.ROI = humanRec;
                preview.SetValue(new Bgr(0, 0, 0), personMask);
                personImg.SetValue(new Bgr(0, 0, 0), personMask.Not());
                preview._Or(personImg);
                preview.ROI = System.Drawing.Rectangle.Empty;
            }
            if (showVehicle)
            {
                preview.ROI = vehicleRec;
                preview.SetValue(new Bgr(0, 0, 0), imgCarMask);
                imgCarOrg.SetValue(new Bgr(0, 0, 0), imgCarMask.Not());
                preview._Or(imgCarOrg);
                preview.ROI = System.Drawing.Rectangle.Empty;
            }
            return preview;
        }
        /// <summary>
        /// Toggling a box only changes its flag; the next frame that arrives picks the change up.
        /// </summary>
        private void ChkShowHuman_CheckedChanged(object sender, EventArgs e)
        {
            showHuman = ChkShowHuman.Checked;
        }

        private void ChkShowVehicle_CheckedChanged(object sender, EventArgs e)
        {
            showVehicle = ChkShowVehicle.Checked;
        }
        /// <summary>
        /// Releasing the mouse ends a drag of either box.
        /// </summary>
        private void PictureVideoLive_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDownHuman = false;
            isMouseDownVehicle = false;
        }

        /// <summary>
        /// Starts a drag if the press lands inside a box that is shown. The person box is tested
        /// first, so where the two boxes overlap the person box wins.
        /// </summary>
        private void PictureVideoLive_MouseDown(object sender, MouseEventArgs e)
        {
            Point clickedPoint = e.Location;
            // Konwertujemy współrzędne kursora na współrzędne kamery
            Point humanPt = humanRec.Location;
            Point vehiclePt = vehicleRec.Location;

            // The image is stretched, so picture-box pixels are scaled to 1920x1080 frame pixels.
            // For example, a click at (200, 300) in a 407x326 box gives 200*1920/407 = 943.3,
            // rounded to 943, and 300*1080/326 = 993.9, rounded to 994.
            int clickPointX = (int)Math.Round((double)(clickedPoint.X * 1920) / PictureVideoLive.Width);
            int clickPointY = (int)Math.Round((double)(clickedPoint.Y * 1080) / PictureVideoLive.Height);

            // Edges count as inside. With humanRec at (1000, 600), any frame point with X from
            // 1000 to 1038 and Y from 600 to 664 is a hit.
            if (showHuman && clickPointX >= humanPt.X && clickPointX <= humanPt.X + 38 && clickPointY >= humanPt.Y && clickPointY <= humanPt.Y + 64)
            {
                isMouseDownHuman = true;
            }
            else if (showVehicle && clickPointX >= vehiclePt.X && clickPointX <= vehiclePt.X + 134 && clickPointY >= vehiclePt.Y && clickPointY <= vehiclePt.Y + 64)
            {
                isMouseDownVehicle = true;
            }
        }

        /// <summary>
        /// Moves the box being dragged so its top-left corner sits at the cursor, scaled to frame
        /// coordinates as in MouseDown, then pushes it back inside 1920x1080.
        /// </summary>
        private void PictureVideoLive_MouseMove(object sender, MouseEventArgs e)
        {
            Point movedPoint = e.Location;

            // Konwertujemy współrzędne kursora na współrzędne kamery
            int moveX = (int)Math.Round((double)(movedPoint.X * 1920) / PictureVideoLive.Width);
            int moveY = (int)Math.Round((double)(movedPoint.Y * 1080) / PictureVideoLive.Height);

            if (isMouseDownHuman)
            {
                // Location is replaced outright, so the box's corner jumps to the cursor instead
                // of keeping the offset at which it was grabbed.
                humanRec.Location = new Point(moveX, moveY);
                // Sprawdzamy, czy prostokąt wychodzi poza wymiary obrazu
                if (humanRec.Right > 1920)
                {
                    // For example, moving to X=1900 gives Right = 1938, which is over 1920, so X
                    // becomes 1920 - 38 = 1882. A negative X or Y is set to 0 by the checks below.
                    humanRec.X = 1920 - humanRec.Width;
                }
                if (humanRec.Top < 0)
                {
                    humanRec.Y = 0;
                }
                if (humanRec.Left < 0)
                {
                    humanRec.X = 0;
                }
                if (humanRec.Bottom > 1080)
                {
                    humanRec.Y = 1080 - humanRec.Height;
                }
                // Refresh repaints the form at once; the new position reaches the video with the
                // next frame GetImgAnnotation builds.
                Refresh();
            }
            // This is checked separately, but MouseDown sets at most one of the two flags, so only
            // one box moves.
            if (isMouseDownVehicle)
            {
                vehicleRec.Location = new Point(moveX, moveY);
                // Sprawdzamy, czy prostokąt wychodzi poza wymiary obrazu
                if (vehicleRec.Right > 1920)
                {
                    vehicleRec.X = 1920 - vehicleRec.Width;
                }
                if (vehicleRec.Top < 0)
                {
                    vehicleRec.Y = 0;
                }
                if (vehicleRec.Left < 0)
                {
                    vehicleRec.X = 0;
                }
                if (vehicleRec.Bottom > 1080)
                {
                    vehicleRec.Y = 1080 - vehicleRec.Height;
                }
                Refresh();
            }
        }

        /// <summary>
        /// Posts the action to the UI thread with BeginInvoke and returns without waiting for it.
        /// Background tasks use it to change controls.
        /// </summary>
        private void UI(Action action)
        {
            if (this != null) BeginInvoke(action);
        }

        /// <summary>
        /// Disables the six single-device buttons. The bulk buttons on the device-status tab are
        /// not affected.
        /// </summary>
        private void LockButtons()
        {
            BtnDevArming.Enabled = false;
            BtnDevWWW.Enabled = false;
            ButtonDevRestart.Enabled = false;
            ButtonDevUpdate.Enabled = false;
            ButtonDevChangePass.Enabled = false;
            BtnPreview.Enabled = false;
        }

        /// <summary>
        /// Reverse of LockButtons for the same six buttons, called once a chosen device has
        /// answered.
        /// </summary>
        private void UnLockButtons()
        {
            BtnDevArming.Enabled = true;
            BtnDevWWW.Enabled = true;
            ButtonDevRestart.Enabled = true;
            ButtonDevUpdate.Enabled = true;
            ButtonDevChangePass.Enabled = true;
            BtnPreview.Enabled = true;
        }

        /// <summary>
        /// The search keys are device Ids. Channel nodes are keyed by source number, so only nodes
        /// that carry a device in Tag are taken.
        /// </summary>
        private bool SearchAndAdd(string searchKey, string Key, string Value)
        {
            // Find with searchAll set to true searches every level of the tree. The first device
            // node with that key gets a new child keyed by Key and labelled Value. Returns false
            // when no such device node exists.
            TreeNode[] nodes = DeviceTreeView.Nodes.Find(searchKey, true).Where(n => n.Tag != null).ToArray();

            if (nodes.Length > 0)
            {
                nodes[0].Nodes.Add(Key, Value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes all child nodes, that is the channel list, from the device node with the given
        /// Id. Returns false when no such node is found.
        /// </summary>
        private bool SearchAndClear(string searchKey)
        {
            TreeNode[] nodes = DeviceTreeView.Nodes.Find(searchKey, true).Where(n => n.Tag != null).ToArray();

            if (nodes.Length > 0)
            {
                nodes[0].Nodes.Clear();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Paints the device node with the given Id. LoadDevicesInfoAsync uses red for devices that
        /// did not answer, and AfterSelect keeps red when it repaints.
        /// </summary>
        private bool SearchAndColor(string searchKey, Color color)
        {
            TreeNode[] nodes = DeviceTreeView.Nodes.Find(searchKey, true).Where(n => n.Tag != null).ToArray();

            if (nodes.Length > 0)
            {
                nodes[0].BackColor = color;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Puts the info panel, arming button, picture, tabs and both log grids back to their empty
        /// state. It runs on a change of device and after a successful restart.
        /// </summary>
        private void ResetInfo()
        {
            TextDevModel.Text = "-";
            TextDevCH.Text = "-";
            TextDevMAC.Text = "-";
            TextDevUptime.Text = "-";
            TextDevFW.Text = "-";

            BtnDevArming.Text = Translate.T("STATUS ?");
            BtnDevArming.BackColor = Color.White;
            BtnDevArming.ForeColor = Color.Black;
            PictureVideoLive.Image = new Bitmap(Properties.Resources.boot);

            TextDeviceName.Text = "-";
            TextDeviceGroup.Text = "-";
            TextDeviceDesc.Text = "";
            TextGroupDesc.Text = "";
            TextGroupAddress.Text = "";

            // Both tab controls return to their first page, and the grids are emptied so the new
            // device's loops start from empty grids.
            TabCtrlDevInfo.SelectedIndex = 0;
            TabsCtrlLogs.SelectedIndex = 0;
            DataGridViewLogs.Rows.Clear();
            DataGridViewEvents.Rows.Clear();
        }

        /// <summary>
        /// Ends the current stream. Channel is reset first, so DisplayVideo treats any channel as
        /// new. The capture is stopped and its handler removed before it is disposed, so later
        /// ImageGrabbed calls do not use it.
        /// </summary>
        private void StopVideo()
        {
            Console.WriteLine("Stop Display");
            Channel = -1;
            PictureVideoLive.Image = new Bitmap(Properties.Resources.boot);
            // A capture that exists but never opened is not touched here.
            if (Vidcap != null && Vidcap.IsOpened)
            {
                Vidcap.Stop();
                Vidcap.ImageGrabbed -= Vidcap_ImageGrabbed;
                PictureVideoLive.Image = new Bitmap(Properties.Resources.boot);
                Vidcap.Dispose();
                Vidcap = null;
                lastFrame?.Dispose();
            }
        }
        /// <summary>
        /// Opens the RTSP stream for SelectedDevice and SelectedDeviceCh and attaches the frame
        /// handler. It returns early when no channel is chosen or that channel is already playing.
        /// On a closed port or a slow open it leaves an image saying so instead of video.
        /// </summary>
        private async Task DisplayVideo()
        {
            if (SelectedDeviceCh == -1 || SelectedDeviceCh == Channel) return;
            // The device is read once, so the URL is built for the device that was selected when
            // the method started.
            AIDevice dev = SelectedDevice;
            // User and password are URL-encoded so characters such as ':' or '@' in them do not
            // break the address. Channel 3 gives a path ending in /live/ch3.
            string url = $"rtsp://{WebUtility.UrlEncode(dev.User)}:{WebUtility.UrlEncode(dev.Pass)}@{dev.Ip}:{dev.RTSP}/live/ch{SelectedDeviceCh}";
            // The same address without credentials; this is the only form written to the console.
            string safeUrl = $"rtsp://{dev.Ip}:{dev.RTSP}/live/ch{SelectedDeviceCh}";
            Console.WriteLine(safeUrl, false);
            var uri = new Uri(url);
            Console.WriteLine("Display Video Started Task: " + safeUrl);
            // A loading.gif in the program's resources folder is used in preference to the
            // embedded loading image.
            if (File.Exists(ProgramController.AppPath + "/resources/loading.gif"))
            {
                UI(() => PictureVideoLive.Image = Image.FromFile(ProgramController.AppPath + "/resources/loading.gif"));
            }
            else
                UI(() => PictureVideoLive.Image = new Bitmap(Properties.Resources.loading));
            // Checks the RTSP host and port taken from the URL before opening. If that check
            // fails, the port-closed image is shown and no capture is created.
            if (!await IsOnlineAsync(uri.Host, uri.Port, 5000))
            {
                UI(() => PictureVideoLive.Image = new Bitmap(Properties.Resources.portclosed));
                return;
            }

            // A new Mat for each stream, for Vidcap_ImageGrabbed to copy frames into.
            lastFrame = new Mat();
            try
            {
                // The VideoCapture constructor blocks while connecting, so it runs on the thread
                // pool and races a 20 s delay. If the delay wins, the lost-connection image is
                // shown, Channel stays -1 and the capture is disposed once it has opened.
                Emgu.CV.VideoCapture opened = null;
                var openTaskVid = Task.Run(() => opened = new Emgu.CV.VideoCapture(url));

                // Oczekujemy na zadanie
                if (await Task.WhenAny(openTaskVid, Task.Delay(20000)) != openTaskVid)
                {
                    UI(() => PictureVideoLive.Image = new Bitmap(Properties.Resources.lostconnection));
                    Console.WriteLine("Unable to open camera stream");
                    _ = openTaskVid.ContinueWith(t => opened?.Dispose());
                    return;
                }
                // Vidcap is assigned only after the open has finished before the delay.
                Vidcap = opened;

                Console.WriteLine("Camera stream opened");
                if (Vidcap != null && Vidcap.IsOpened)
                {
                    Console.WriteLine("Camera stream start capture");
                    // ExceptionMode makes the capture report its errors as exceptions.
                    Vidcap.ExceptionMode = true;

                    // The handler is attached before Start, so the first grabbed frame is
                    // delivered to it.
                    Vidcap.ImageGrabbed += Vidcap_ImageGrabbed;
                    Vidcap?.Start();
                    // Channel marks this stream as playing only once it has started.
                    Channel = SelectedDeviceCh;
                }
            }
            catch (NullReferenceException excpt)
            {
                MessageBox.Show(excpt.Message);
            }
            catch (System.TypeInitializationException exc)
            {
                // Emgu CV's types failed to initialize; the message tells the user to copy its
                // assemblies and native libraries next to the program.
                MessageBox.Show("Attention: You have to copy all the assemblies and native libraries from an official release of EmguCV to the directory of the demo." + Environment.NewLine + Environment.NewLine + exc.ToString());
            }
            catch (Exception excpt)
            {
                MessageBox.Show(excpt.Message);
            }
        }
        /// <summary>
        /// Called for each frame the capture grabs after Start, off the UI thread. It annotates the
        /// frame and posts a bitmap to the picture box.
        /// </summary>
        private void Vidcap_ImageGrabbed(object sender, EventArgs e)
        {
            // With no open capture, or no channel chosen, the boot image is posted instead of a
            // frame.
            if (Vidcap != null && Vidcap.IsOpened && SelectedDeviceCh != -1)
            {
                // One Mat per frame, disposed on the empty, normal and access-violation paths
                // below.
                Mat vidFrame = new Mat();

                try
                {
                    // odbierz ramkę
                    if (!Vidcap.Retrieve(vidFrame) || vidFrame.IsEmpty)
                    {
                        vidFrame.Dispose();
                        return;
                    }

                    // sprawdzamy czy ramki są takie same
                    if (lastFrame != vidFrame)
                    {
                        // The frame is copied into lastFrame before any overlay is drawn, so
                        // lastFrame holds the frame without text or boxes.
                        vidFrame.CopyTo(lastFrame);

                        // The text is drawn on vidFrame itself, so GetImgAnnotation starts from a
                        // frame that already carries it.
                        DrawFrameData(Vidcap, vidFrame);

                        // Adorner video frame
                        var vidAnnotation = GetImgAnnotation(vidFrame);

                        // ToBitmap runs inside the posted action, on the UI thread, when the
                        // picture box takes the image.
                        UI(() => PictureVideoLive.Image = vidAnnotation.ToBitmap());
                    }
                    // GC.Collect runs once per frame to reclaim the images that each frame
                    // creates.
                    vidFrame.Dispose();
                    // Czyszczenie
                    GC.Collect();
                }
                catch (AccessViolationException)
                {
                    // A native access fault while retrieving or drawing shows the boot image; the
                    // capture keeps running.
                    vidFrame.Dispose();
                    UI(() => PictureVideoLive.Image = new Bitmap(Properties.Resources.boot));
                }
            }
            else
            {
                UI(() => PictureVideoLive.Image = new Bitmap(Properties.Resources.boot));
            }
        }

        /// <summary>
        /// Builds the device tree and the status grid from the devices table joined with groups,
        /// and fills Devices and DevicesProgramInfo. With FindName set, only devices whose name
        /// matches it are read.
        /// </summary>
        private void LoadDeviceTree(string FindName = null)
        {
            // The shared connection is opened when needed and left open afterwards.
            if (ProgramController._DbConnection.State != ConnectionState.Open) ProgramController._DbConnection.Open();
            SQLiteCommand sql;
            // The parameter already has % on both sides and the SQL appends another, so FindName
            // "cam" matches any name that contains "cam".
            if (FindName != null && !string.IsNullOrWhiteSpace(FindName))
            {
                sql = new SQLiteCommand("SELECT devices.*, groups.Name AS GName, groups.Address AS GAddress, groups.Desc AS GDesc FROM devices LEFT JOIN groups ON devices.ObjectId = groups.Id WHERE devices.Name LIKE @name || '%' ORDER BY Name ASC", ProgramController._DbConnection);
                sql.Parameters.Add(new SQLiteParameter("@name", "%" + FindName + "%"));
            }
            else
                sql = new SQLiteCommand("SELECT devices.*, groups.Name AS GName, groups.Address AS GAddress, groups.Desc AS GDesc FROM devices LEFT JOIN groups ON devices.ObjectId = groups.Id ORDER BY Name ASC", ProgramController._DbConnection);

            // BeginUpdate and EndUpdate hold off repainting until all nodes are in place.
            DeviceTreeView.BeginUpdate();
            if (DeviceTreeView.Nodes.Count > 0) DeviceTreeView.Nodes.Clear();
            if (DataGridViewDevices.Rows.Count > 0) DataGridViewDevices.Rows.Clear();

            using (SQLiteDataReader reader = sql.ExecuteReader())
            {
                TreeNode RootTreeNode = null;
                // Without rows, only a placeholder root is added, Devices stays empty and the
                // loaders have nothing to do.
                if (reader.HasRows)
                {
                    RootTreeNode = new TreeNode
                    {
                        Text = Translate.T("Lista Zapisanych Grup / Urządzeń"),
                        Tag = null
                    };

                    while (reader.Read())
                    {
                        int DevId = reader.GetInt32(reader.GetOrdinal("Id"));
                        // ModelType turns the numeric Type column into a model label; TypeId below
                        // keeps the raw number.
                        string DevType = Gardevan.Aibox.Aibox.ModelType(Convert.ToInt32(reader.GetValue(reader.GetOrdinal("Type"))));
                        string DevName = reader.GetValue(reader.GetOrdinal("Name")).ToString();
                        // A device with no group, which gives a null GName from the LEFT JOIN,
                        // gets a placeholder group name but is placed directly under the root.
                        string GroupName = reader.IsDBNull(reader.GetOrdinal("GName")) ? Translate.T("Brak") : reader.GetValue(reader.GetOrdinal("GName")).ToString();
                        // The group node's key is "Group" followed by the name with every run of
                        // non-alphanumeric characters removed. For example, "Main Hall #2" gives
                        // "GroupMainHall2". Names that differ only in such characters share one
                        // node.
                        string GroupTag = "Group" + Regex.Replace(GroupName, "[^0-9a-zA-Z]+", "");

                        string DevIp = reader.GetString(reader.GetOrdinal("DevIp"));
                        int DevPort = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("DevPort")));
                        int DevRTSP = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("DevRtsp")));
                        string DevHttpType = reader.GetString(reader.GetOrdinal("DevHttpType"));
                        string DevUser = reader.GetString(reader.GetOrdinal("DevUser"));
                        string DevPass = reader.GetString(reader.GetOrdinal("DevPass"));
                        string DevDesc = reader.GetString(reader.GetOrdinal("Desc"));
                        string GroupAddress = reader.IsDBNull(reader.GetOrdinal("GAddress")) ? "" : reader.GetString(reader.GetOrdinal("GAddress"));
                        string GroupDesc = reader.IsDBNull(reader.GetOrdinal("GDesc")) ? "" : reader.GetString(reader.GetOrdinal("GDesc"));

                        // A null firmware column shows the not-refreshed placeholder until
                        // LoadDevicesInfoAsync writes the version the device reports.
                        string FW = reader.IsDBNull(reader.GetOrdinal("DevFW")) ? Translate.T("Nieodświeżono") : reader.GetString(reader.GetOrdinal("DevFW"));
                        // The cells follow the grid's column order: check box (empty), arming,
                        // hidden Id, name, group, model, firmware, status. UpdateDeviceStatusGrid
                        // and the bulk buttons find a device's row through the hidden Id.
                        DataGridViewDevices.Rows.Add(
                            null,
                            Translate.T("Nieodświeżono"),
                            DevId,
                            DevName,
                            GroupName,
                            DevType,
                            FW,
                            Translate.T("Nieodświeżono")
                            );

                        DeviceInfo info = new DeviceInfo()
                        {
                            Name = DevName,
                            Type = DevType,
                            TypeId = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("Type"))),
                            Desc = DevDesc,
                            HttpType = DevHttpType,
                            Ip = DevIp,
                            Port = DevPort,
                            GroupName = GroupName,
                            GroupAddress = GroupAddress,
                            GroupDesc = GroupDesc
                        };
                        // Add throws on a repeated Id, so both dictionaries must be empty when the
                        // tree is built.
                        DevicesProgramInfo.Add(DevId, info);

                        AIDevice aibox = new AIDevice
                        {
                            Type = DevHttpType,
                            Ip = DevIp,
                            Port = DevPort,
                            RTSP = DevRTSP,
                            User = DevUser,
                            Pass = DevPass
                        };

                        // The same AIDevice instance is stored here and in the node's Tag. A
                        // password change made through one is therefore seen through the other.
                        Devices.Add(DevId, aibox);

                        // Device nodes are keyed by their Id as text. AfterSelect parses that key,
                        // and SearchAndAdd, SearchAndClear and SearchAndColor look it up.
                        if (reader.IsDBNull(reader.GetOrdinal("GName")))
                        {
                            RootTreeNode.Nodes.Add($"{DevId}", $"{DevType}: {DevName}");
                            TreeNode[] deviceNodes = RootTreeNode.Nodes.Find($"{DevId}", true);
                            deviceNodes[0].Tag = aibox;
                        }
                        else
                        {
                            // A group's node is created when its first device is read and reused
                            // for the rest. Rows arrive sorted by device name.
                            TreeNode[] groupNodes = RootTreeNode.Nodes.Find(GroupTag, true);
                            if (groupNodes.Length > 0)
                            {
                                groupNodes[0].Nodes.Add($"{DevId}", $"{DevType}: {DevName}");
                                TreeNode[] deviceNodes = RootTreeNode.Nodes.Find($"{DevId}", true);
                                deviceNodes[0].Tag = aibox;
                            }
                            else
                            {
                                RootTreeNode.Nodes.Add(GroupTag, $" --- {Translate.T("Obiekt")}: {GroupName} --- ");
                                groupNodes = RootTreeNode.Nodes.Find(GroupTag, true);
                                if (groupNodes.Length > 0)
                                {
                                    groupNodes[0].Nodes.Add($"{DevId}", $"{DevType}: {DevName}");
                                    TreeNode[] deviceNodes = RootTreeNode.Nodes.Find($"{DevId}", true);
                                    deviceNodes[0].Tag = aibox;
                                }
                            }
                        }

                    };
                    // The root is added to the tree only after every row has been placed under it.
                    DeviceTreeView.Nodes.Add(RootTreeNode);
                    RootTreeNode.Expand();
                }
                else
                {
                    RootTreeNode = new TreeNode
                    {
                        Text = Translate.T("Brak dodanych Grup / Urządzeń"),
                        Tag = null
                    };
                    DeviceTreeView.Nodes.Add(RootTreeNode);
                    RootTreeNode.Expand();
                }
            }

            DeviceTreeView.EndUpdate();
            // The status bar shows how many devices were loaded.
            StatusDevices.Text = Translate.T("Urządzeń") + ": " + Devices.Count.ToString();
        }

        /// <summary>
        /// Fills the info panel for SelectedDeviceId from the cached dictionaries, then starts
        /// three background jobs. One job fetches the arming state and a snapshot. The other two
        /// are loops that refresh the system-log and event grids every 4 s. The loops end
        /// themselves when SelectedDeviceId changes or becomes 0, so no handle to them is kept.
        /// </summary>
        private void LoadDevInfo()
        {
            if (SelectedDeviceId == 0) return;
            try
            {
                // Info
                DeviceInfo DevProgInfo = DevicesProgramInfo.Where(kvp => kvp.Key == SelectedDeviceId).First().Value;
                // Pobierz cache info
                AIBOXInfo info = DevicesInfo.Where(kvp => kvp.Key == SelectedDeviceId).First().Value;
                // This is reached only when DevicesInfo has an entry for this Id. Otherwise First
                // above threw, the catch at the end logged it, and no background job starts.
                if (info != null)
                {
                    TextDeviceName.Text = DevProgInfo.Name;
                    TextDeviceGroup.Text = DevProgInfo.GroupName;
                    TextDeviceDesc.Text = DevProgInfo.Desc;
                    TextGroupDesc.Text = DevProgInfo.GroupDesc;
                    TextGroupAddress.Text = DevProgInfo.GroupAddress;

                    TextDevModel.Text = $"{info.model} ({info.vendor})";
                    TextDevCH.Text = info.num_ch.ToString();
                    TextDevMAC.Text = info.mac;
                    TextDevUptime.Text = Gardevan.Aibox.Aibox.Uptime(info.uptime);
                    TextDevFW.Text = info.swver;
                }

                // Reads the arming state first, then puts a snapshot into the picture box, pausing
                // 500 ms after each. An error reply on the arming read throws, which skips the
                // snapshot and makes the task fault.
                Task armingSnapshotTask = Task.Run(async () =>
                {
                    // Arming State
                    AIBOXDisarm DevArmed = await Gardevan.Aibox.Aibox.GetIsDisarmed(SelectedDevice);
                    // A disarmed device shows red and an armed one green, both with white text.
                    if (!DevArmed.IsError)
                    {
                        BtnDevArming.BeginInvoke(new Action(() =>
                        {
                            BtnDevArming.Text = DevArmed.is_disarmed ? Translate.T("ROZBROJONY") : Translate.T("UZBROJONY");
                            BtnDevArming.BackColor = DevArmed.is_disarmed ? Color.Red : Color.Green;
                            BtnDevArming.ForeColor = Color.White;
                        }));
                    }
                    else
                        throw new Exception(string.Format(Translate.T("GetIsDisarm(async): {0}"), DevArmed.Error));

                    Thread.Sleep(500);

                    // Image
                    AIBOXResponse DevImage = await Gardevan.Aibox.Aibox.GetSnapShot(SelectedDevice, 1, 0);
                    // The snapshot replaces the picture only when the reply carries an image.
                    if (!DevImage.IsError && DevImage.Image != null)
                    {
                        PictureVideoLive.BeginInvoke(new Action(() =>
                        {
                            PictureVideoLive.Image = DevImage.Image;
                        }));
                    }
                    Thread.Sleep(500);
                });
                // Oczekiwanie na wyniki
                armingSnapshotTask.ContinueWith((t) =>
                {
                    // Once the selection is cleared (the root or a group picked, or the window
                    // closed) the task fails on the missing device or controls; nothing is shown.
                    if (SelectedDeviceId == 0) return;
                    // Runs on the UI thread, through the scheduler captured when AfterSelect
                    // called this method. It reports only the first inner exception's message,
                    // together with the device name.
                    string NameLocal = DevProgInfo.Name;
                    MessageBox.Show($"{NameLocal}" + Environment.NewLine + string.Format(Translate.T("Błąd pobierania informacji: {0}"), t.Exception.InnerExceptions[0].Message),
                    ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());

                // Task 2.
                Task.Run(async () =>
                {
                    // The outer Task.Run only hosts this loop on the thread pool. Thread.Sleep
                    // inside it keeps one pool thread blocked for as long as the selection lasts.
                    await Task.Run(() =>
                    {
                        // The Id taken at the start ties the loop to this device, and the while
                        // test ends it on any change of selection. LastID holds the first log's id
                        // from the last rebuild of the grid, and starts at 0.
                        int LocalDevId = SelectedDeviceId;
                        int LastID = 0;
                        while (SelectedDeviceId != 0 && LocalDevId == SelectedDeviceId)
                        {
                            // Each round starts a fetch without awaiting it and then sleeps 4 s,
                            // so a slow device can have several fetches running at once.
                            Task.Run(async () =>
                            {
                                AIDevice dev = SelectedDevice;

                                // pobieraj zdarzenia tylko dozwolonych źródeł
                                AIBOXSystemLogs DevLogs = await Gardevan.Aibox.Aibox.GetSystemLogs(
                                    dev,
                                    UnixTimestamp_Milliseconds(DateTime.Now.AddDays(-2).ToLocalTime()),
                                    UnixTimestamp_Milliseconds(DateTime.Now.AddDays(1).ToLocalTime())
                                );

                                // A reply that arrives after the selection has moved on is
                                // dropped, so it never fills the new device's grid.
                                if (SelectedDeviceId == 0 || LocalDevId != SelectedDeviceId)
                                    return;
                                // The grid is rebuilt only when the first entry's id differs from
                                // the one at the last rebuild. For example, a first id of 512 in
                                // two replies in a row gives one rebuild. An empty list leaves the
                                // grid as it is.
                                if (!DevLogs.IsError && DevLogs.Logs.Count > 0 && LastID != DevLogs.Logs.FirstOrDefault().id)
                                {
                                    Console.WriteLine(DevLogs.Logs.FirstOrDefault().event_key);
                                    UI(() => DataGridViewLogs.Rows.Clear());
                                    UI(() => StatusDeviceResponse.Text = "");
                                    LastID = DevLogs.Logs.FirstOrDefault().id;
                                    foreach (AIBOXSystemLog source in DevLogs.Logs)
                                    {
                                        // event_key is shown through the SystemEvent table when it
                                        // is listed there, and as the raw key otherwise.
                                        bool EventExist = Gardevan.Aibox.Aibox.SystemEvent.Any(n => n.Item1 == source.event_key);
                                        string Event = EventExist ? Gardevan.Aibox.Aibox.SystemEvent.First(kvp => kvp.Item1 == source.event_key).Item2 : source.event_key;

                                        DataGridViewLogs.BeginInvoke(new Action(() =>
                                        {
                                            // param1, param2 and param3 fill the user, IP and
                                            // extra columns in that order, and blank ones show the
                                            // placeholder. sys_ts_us is read as microseconds and
                                            // shown in local time.
                                            DataGridViewLogs.Rows.Add(
                                                source.id.ToString(),
                                                DateTime_From_UnixTimestamp_Microseconds(source.sys_ts_us).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                                                Event,
                                                string.IsNullOrWhiteSpace(source.param1) ? Translate.T("Brak") : source.param1,
                                                string.IsNullOrWhiteSpace(source.param2) ? Translate.T("Brak") : source.param2,
                                                string.IsNullOrWhiteSpace(source.param3) ? Translate.T("Brak") : source.param3
                                                );
                                        }));

                                    }
                                }
                                else if (DevLogs.IsError && DevLogs.Code == 600)
                                {
                                    UI(() => StatusDeviceResponse.Text = Translate.T("UWAGA! Wybrane urządzenie odpowiada z opóźnieniami, możliwe problemy z połączeniem sieciowym."));
                                    UI(() => StatusDeviceResponse.ForeColor = Color.Red);
                                }
                            });

                            // Aktualizuj co 4 sec
                            Thread.Sleep(4000);
                        }
                    });
                });

                // Task 3.
                Task.Run(async () =>
                {
                    await Task.Run(() =>
                    {
                        int LocalDevId = SelectedDeviceId;
                        int LastID = 0;
                        // Same loop as the system-log one, but over event logs for a window from
                        // 90 minutes back to one day ahead.
                        while (SelectedDeviceId != 0 && LocalDevId == SelectedDeviceId)
                        {
                            Task.Run(async () =>
                            {
                                AIDevice dev = SelectedDevice;

                                // pobieraj zdarzenia tylko dozwolonych źródeł
                                AIBOXEventsLogs DevEvents = await Gardevan.Aibox.Aibox.GetEventLogs(
                                    dev,
                                    UnixTimestamp_Milliseconds(DateTime.Now.AddMinutes(-90).ToLocalTime()),
                                    UnixTimestamp_Milliseconds(DateTime.Now.AddDays(1).ToLocalTime()),
                                    ""
                                );

                                if (SelectedDeviceId == 0 || LocalDevId != SelectedDeviceId)
                                    return;
                                // The same first-id test as in the log loop decides when the event
                                // grid is rebuilt.
                                if (!DevEvents.IsError && DevEvents.Events.Count > 0 && LastID != DevEvents.Events.FirstOrDefault().id)
                                {
                                    UI(() => DataGridViewEvents.Rows.Clear());
                                    UI(() => StatusDeviceResponse.Text = "");
                                    LastID = DevEvents.Events.FirstOrDefault().id;
                                    foreach (AIBOXEventLog source in DevEvents.Events)
                                    {
                                        DataGridViewEvents.BeginInvoke(new Action(() =>
                                        {
                                            // The channel is shown 1-based, so ch 0 becomes "1". A
                                            // null or negative ch gets the placeholder, which also
                                            // makes CellClick ignore the row. class_info counts as
                                            // empty when it is blank, "[]" or "[\"\"]". The LPR
                                            // column gets the placeholder in every row. src_ts_us
                                            // goes into the hidden video-time column for
                                            // CellClick.
                                            DataGridViewEvents.Rows.Add(
                                                 source.id.ToString(),
                                                 DateTime_From_UnixTimestamp_Microseconds(source.sys_ts_us).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                                                 source.ch != null && source.ch >= 0 ? (source.ch + 1).ToString() : Translate.T("Brak"),
                                                 string.IsNullOrWhiteSpace(source.trigger_type) ? Translate.T("Brak") : source.trigger_type,
                                                 !string.IsNullOrWhiteSpace(source.class_info) && source.class_info != "[]" && source.class_info != "[\"\"]" ? source.class_info : Translate.T("Brak"),
                                                 string.IsNullOrWhiteSpace(source.trigger_name) ? Translate.T("Brak") : source.trigger_name,
                                                 string.IsNullOrWhiteSpace(source.rule_name) ? Translate.T("Brak") : source.rule_name,
                                                 source.actions.Count == 0 ? Translate.T("Brak") : string.Join(", ", source.actions.ToArray()),
                                                 source.faces != null ? $"ID: {source.faces.face_id}; Nazwa: {source.faces.face_name}; Grupa: {source.faces.face_groups}; Płeć: {source.faces.face_gender}; Wiek: {source.faces.face_age}" : Translate.T("Brak"),
                                                 Translate.T("Brak"),
                                                 source.src_ts_us
                                             );
                                        }));
                                    }
                                }
                                else if (DevEvents.IsError && DevEvents.Code == 600)
                                {
                                    UI(() => StatusDeviceResponse.Text = Translate.T("UWAGA! Wybrane urządzenie odpowiada z opóźnieniami, możliwe problemy z połączeniem sieciowym."));
                                    UI(() => StatusDeviceResponse.ForeColor = Color.Red);
                                }
                            });

                            // Aktualizuj co 4 sec
                            Thread.Sleep(4000);
                        }
                    });
                });

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Opens an ImagePreview for the clicked event's channel and video time.
        /// </summary>
        private void DataGridViewEvents_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks, clicks whose current cell is in the Id column, and events
            // without a channel.
            if (e.RowIndex < 0 || DataGridViewEvents.CurrentCell.ColumnIndex.Equals(0) || DataGridViewEvents.Rows[e.RowIndex].Cells["EventCh"].Value.ToString() == Translate.T("Brak"))
                return;
            // With one preview already open, the click does nothing.
            if (Application.OpenForms.OfType<ImagePreview>().Count() == 1) return;
            if (SelectedDeviceId != 0)
            {
                using (var f = new ImagePreview())
                {
                    f.Device = SelectedDevice;
                    // EventCh holds the 1-based text written by the event loop, so "3" gives
                    // Channel 3.
                    f.Channel = Convert.ToInt32(DataGridViewEvents.Rows[e.RowIndex].Cells["EventCh"].Value);
                    // EventVideoTime is the hidden column that holds src_ts_us.
                    f.Timestamp = Convert.ToInt64(DataGridViewEvents.Rows[e.RowIndex].Cells["EventVideoTime"].Value);
                    f.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Asks every device for its info, at most 20 at a time, and stores the replies in
        /// DevicesInfo. A device that answers also gets its firmware written to the database and
        /// its grid row turned green. Devices that cannot be reached or that fail get a red tree
        /// node.
        /// </summary>
        private async Task LoadDevicesInfoAsync()
        {
            // The semaphore caps the number of requests in flight. With 50 devices, 20 run and the
            // rest wait in WaitAsync until a slot is released.
            int maxParallel = 20;
            DevicesInfo.Clear();
            using (var throttler = new SemaphoreSlim(maxParallel))
            {
                var tasks = Devices.Select(async item =>
                {
                    await throttler.WaitAsync();
                    try
                    {
                        // Returning inside try still runs finally, so the slot is released.
                        if (!await IsOnlineAsync(item.Value.Ip, item.Value.Port, 5000))
                        {
                            SearchAndColor(item.Key.ToString(), Color.Red);
                            Console.WriteLine($"[LoadDevicesInfoAsync] Urządzenie niedostępne: {item.Value.Ip}:{item.Value.Port}");
                            return;
                        }

                        AIBOXInfo response = await Gardevan.Aibox.Aibox.GetInfo(item.Value);
                        if (response != null && !response.IsError)
                        {
                            // The firmware goes to the database and to the grid. Passing no
                            // message leaves the status cell as it was.
                            DevicesInfo.Add(item.Key, response);
                            UpdateDeviceFW(item.Key, response.swver);
                            UpdateDeviceStatusGrid(item.Key, false, null, null, response.swver);
                        }
                        else
                        {
                            // A failed reply paints the device's node red, which AfterSelect keeps
                            // when it repaints.
                            SearchAndColor(item.Key.ToString(), Color.Red);
                            Console.WriteLine("Error LoadDevicesInfoAsync" + response.Error);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception LoadDevicesInfoAsync" + ex);
                    }
                    finally
                    {
                        throttler.Release();
                    }
                });
                await Task.WhenAll(tasks);
            }

            // A mismatch only means that some devices were unreachable or failed. It is logged and
            // nothing else is done.
            int devCount = DevicesInfo.Count;
            if (Devices.Count != devCount)
            {
                Console.WriteLine($"Count Error LoadDevicesInfoAsync {Devices.Count} != {devCount}");
            }
        }
        /// <summary>
        /// Rebuilds each reachable device's channel nodes from its source list, with the same limit
        /// of 20 at a time.
        /// </summary>
        private async Task LoadDevicesSourcesAsync()
        {
            int maxParallel = 20;
            DevicesSources.Clear();
            using (var throttler = new SemaphoreSlim(maxParallel))
            {
                var tasks = Devices.Select(async item =>
                {
                    await throttler.WaitAsync();
                    // This check sits outside the try, so the slot is released by hand before
                    // returning.
                    if (!await IsOnlineAsync(item.Value.Ip, item.Value.Port, 5000))
                    {
                        Console.WriteLine($"[LoadDevicesSourcesAsync] Urządzenie niedostępne: {item.Value.Ip}:{item.Value.Port}");
                        throttler.Release();
                        return;
                    }
                    try
                    {
                        // Old channel nodes are removed first so that a reload does not duplicate
                        // them.
                        SearchAndClear(item.Key.ToString());
                        AIBOXVSources response = await Gardevan.Aibox.Aibox.GetSources(item.Value);
                        if (response != null && !response.IsError)
                        {
                            DevicesSources.Add(item.Key, response);
                            foreach (AIBOXVSource source in response.Sources)
                            {
                                // A source whose ai field equals the placeholder text gets no
                                // node.
                                if (source.ai != Translate.T("Brak"))
                                {
                                    string ai = Translate.T("Brak");
                                    try
                                    {
                                        // An algorithm code missing from Algos makes First throw,
                                        // and the catch shows a second placeholder instead.
                                        ai = Gardevan.Aibox.Aibox.Algos.First(kvp => kvp.Item1 == source.ai.ToString()).Item2;
                                    }
                                    catch
                                    {
                                        ai = Translate.T("Brak w Programie");
                                    }

                                    // For example, source no 0 with algorithm label A and name
                                    // Gate gives "CH 01 [A]: Gate". The node key stays "0", which
                                    // AfterSelect turns into channel 1.
                                    string name = string.Format("CH {0:00} [{1}]: {2}", source.no + 1, ai, source.name);
                                    SearchAndAdd(item.Key.ToString(), source.no.ToString(), name);
                                }
                            }
                        }
                        else
                            Console.WriteLine("Error LoadDevicesSourcesAsync" + response.Error);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception LoadDevicesSourcesAsync" + ex);
                    }
                    finally
                    {
                        throttler.Release();
                    }
                });
                await Task.WhenAll(tasks);
            }

            int devCount = DevicesSources.Count;
            if (Devices.Count != devCount)
            {
                Console.WriteLine($"Count Error LoadDevicesSourcesAsync {Devices.Count} != {devCount}");
            }
        }
        /// <summary>
        /// Reads every device's arming state, 20 at a time, and writes the result to its grid row.
        /// On success the arming column and status message are set; otherwise the row turns red
        /// with the reason. Failures are also sent to DiagWindow and written to the log.
        /// </summary>
        private async Task UpdateDevicesDisarmStateAsync()
        {
            int maxParallel = 20;
            using (var throttler = new SemaphoreSlim(maxParallel))
            {
                var tasks = Devices.Select(async item =>
                {
                    await throttler.WaitAsync();
                    // The timestamp is taken after the slot is acquired, so it shows when this
                    // device was queried.
                    string nDateTime = $"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToLongTimeString()}";
                    string nMessage = Translate.T("Nieodświeżono");
                    string Disarmed = Translate.T("Nieodświeżono");
                    bool isError = false;
                    try
                    {
                        if (!await IsOnlineAsync(item.Value.Ip, item.Value.Port, 5000))
                        {
                            nMessage = "STATUS (" + nDateTime + "): Błąd połączenia sieciowego z urządzeniem";
                            isError = true;
                            DiagWindow.AddStatus(AppEvents.ConnectionError, item.Key, "Błąd połączenia sieciowego z urządzeniem");
                            Gardevan.Common.LogWriter.Write($"[UpdateDevicesDisarmStateAsync] Urządzenie niedostępne: {item.Value.Ip}:{item.Value.Port}", true);
                        }
                        else
                        {
                            
                            AIBOXDisarm DevArmed = await Gardevan.Aibox.Aibox.GetIsDisarmed(item.Value);
                            if (DevArmed != null && !DevArmed.IsError)
                            {
                                Disarmed = DevArmed.is_disarmed ? Translate.T("ROZBROJONY") : Translate.T("UZBROJONY");
                                // An alarm_in above 0 is reported as local control in the status
                                // text.
                                string localDisarm = (DevArmed.alarm_in != null && DevArmed.alarm_in > 0) ? Translate.T("TAK") : Translate.T("NIE");
                                nMessage = "STATUS (" + nDateTime + "): Stan Czuwania: " + Disarmed + " | Urządzenie sterowane lokalnie: " + localDisarm;
                            }
                            else
                            {
                                nMessage = "STATUS (" + nDateTime + "): Błąd odpowiedzi z urządzenia: " + DevArmed.Error;
                                isError = true;
                                DiagWindow.AddStatus(AppEvents.ResponseError, item.Key, "Błąd odpowiedzi z urządzenia: " + DevArmed.Error);
                                Gardevan.Common.LogWriter.Write("Error [UpdateDevicesDisarmStateAsync]: " + DevArmed.Error, true);
                            }
                        }

                        // Called once for each device, whether it answered or not; isError picks
                        // the row color.
                        UpdateDeviceStatusGrid(
                            item.Key, isError, nMessage, Disarmed
                            );
                    }
                    catch(Exception ex)
                    {
                        // Wyświetl nieobsłużony błąd
                        UpdateDeviceStatusGrid(item.Key, true, "Nieoczekiwany błąd, sprawdź dziennik");
                        Gardevan.Common.LogWriter.Write("Exception [UpdateDevicesDisarmStateAsync]: " + ex.Message, true);
                    }
                    finally
                    {
                        throttler.Release();
                    }
                });
                await Task.WhenAll(tasks);
            }
        }
        /// <summary>
        /// Stores the firmware version a device reported. Returns true only when exactly one row
        /// changed, so an unknown Id gives false.
        /// </summary>
        public static bool UpdateDeviceFW(int Id, string Version)
        {
            // The two ? placeholders are bound by position, in the order the parameters are added.
            using (SQLiteCommand sql = new SQLiteCommand("UPDATE devices SET DevFW = ? WHERE Id = ?", ProgramController._DbConnection))
            {
                sql.Parameters.AddWithValue("DevFW", Version);
                sql.Parameters.AddWithValue("Id", Id);
                int rows = sql.ExecuteNonQuery();
                if (rows != 1) return false;
                return true;
            }
        }
        /// <summary>
        /// Static, so the loaders can reach the grid without a form reference. It looks up the open
        /// WndDisplay and updates every row whose hidden DevId matches. When no such form is open,
        /// or more than one is, nothing is updated.
        /// </summary>
        public static void UpdateDeviceStatusGrid(int devid, bool error, string nMessage = null, string DevArm = null, string DevFW = null)
        {
            if (Application.OpenForms.OfType<WndDisplay>().Count() == 1)
            {
                var main = Application.OpenForms.OfType<WndDisplay>().First();

                foreach (DataGridViewRow row in main.DataGridViewDevices.Rows)
                {
                    if (Convert.ToInt32(row.Cells["DevId"].Value) == devid)
                    {
                        // Success paints the row green and sets only the values passed in. An
                        // error paints it red and sets only the message, so the arming and
                        // firmware cells keep their last good values.
                        if (!error)
                        {
                            row.DefaultCellStyle.BackColor = Color.Green;
                            if (nMessage != null) row.Cells["DeviceStatus"].Value = nMessage;
                            if (DevFW != null) row.Cells["DevFW"].Value = DevFW;
                            if (DevArm != null) row.Cells["DevArmed"].Value = DevArm;
                        }
                        else
                        {
                            row.DefaultCellStyle.BackColor = Color.Red;
                            if (nMessage != null) row.Cells["DeviceStatus"].Value = nMessage;
                        }
                    }
                }
                // Clearing the selection makes every row show its own color instead of the
                // selection highlight.
                main.DataGridViewDevices.ClearSelection();
            }
        }
        /// <summary>
        /// Toggles the selected device's arming. It reads the current state and refuses when the
        /// device is under local control. Otherwise it asks for the opposite state and shows the
        /// device's reply on the button and in the grid.
        /// </summary>
        private void BtnDevArming_Click(object sender, EventArgs e)
        {
            if (SelectedDeviceId != 0)
            {
                // Looked up on the UI thread before the task starts; First throws if the Id has no
                // entry.
                DeviceInfo DevProgInfo = DevicesProgramInfo.Where(kvp => kvp.Key == SelectedDeviceId).First().Value;

                Task.Run(async () =>
                {
                    var NameLocal = DevProgInfo.Name;
                    string nDateTime = $"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToLongTimeString()}";
                    string nMessage = Translate.T("Nieodświeżono");
                    string Disarmed = Translate.T("Nieodświeżono");
                    bool isError = false;
                    AIBOXDisarm DevArmed = await Gardevan.Aibox.Aibox.GetIsDisarmed(SelectedDevice);
                    if (!DevArmed.IsError)
                    {
                        // An alarm_in above 0 blocks the toggle. The grid then gets a status
                        // message but no error color.
                        if (DevArmed.alarm_in != null && DevArmed.alarm_in > 0)
                        {
                            nMessage = "STATUS (" + nDateTime + "): Urządzenie jest sterowane lokalnie.";
                            MessageBox.Show(
                                $"{NameLocal}{Environment.NewLine}{Translate.T("Urządzenie jest sterowane lokalnie.")}",
                                ProgramController.AppName + " - " + Translate.T("Błąd"),
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            // state is the opposite of the current disarmed flag. A disarmed
                            // device gets SetDisarmed(false) and ends up armed.
                            bool state = !DevArmed.is_disarmed;
                            AIBOXDisarm NewArmed = await Gardevan.Aibox.Aibox.SetDisarmed(SelectedDevice, state);
                            // Sprawdź
                            if (!NewArmed.IsError)
                            {
                                Disarmed = NewArmed.is_disarmed ? Translate.T("ROZBROJONY") : Translate.T("UZBROJONY");
                                nMessage = "STATUS (" + nDateTime + "): Stan Czuwania: " + Disarmed;
                                BtnDevArming.BeginInvoke(new Action(() =>
                                {
                                    BtnDevArming.Text = Disarmed;
                                    BtnDevArming.BackColor = NewArmed.is_disarmed ? Color.Red : Color.Green;
                                    BtnDevArming.ForeColor = Color.White;
                                }));
                            }
                            else
                            {
                                nMessage = "STATUS (" + nDateTime + "): Błąd odpowiedzi z urządzenia: " + NewArmed.Error;
                                isError = true;
                                DiagWindow.AddStatus(AppEvents.ResponseError, SelectedDeviceId, "Błąd odpowiedzi z urządzenia: " + NewArmed.Error);
                                Gardevan.Common.LogWriter.Write("Error [UpdateDevicesDisarmStateAsync]: " + NewArmed.Error, true);
                                MessageBox.Show(
                                $"{NameLocal}{Environment.NewLine}" + string.Format("Błąd SetDisarmed(async): {0}", NewArmed.Error),
                                ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                    else
                    {
                        nMessage = "STATUS (" + nDateTime + "): Błąd odpowiedzi z urządzenia: " + DevArmed.Error;
                        isError = true;
                        DiagWindow.AddStatus(AppEvents.ResponseError, SelectedDeviceId, "Błąd odpowiedzi z urządzenia: " + DevArmed.Error);
                        Gardevan.Common.LogWriter.Write("Error [UpdateDevicesDisarmStateAsync]: " + DevArmed.Error, true);
                        MessageBox.Show(
                                $"{NameLocal}{Environment.NewLine}" + string.Format("Błąd GetIsDisarm(async): {0}", DevArmed.Error),
                                ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Reached on every path, including local control and errors. SelectedDeviceId
                    // is read at this point, after the reply has come back.
                    UpdateDeviceStatusGrid(
                            SelectedDeviceId, isError, nMessage, Disarmed
                            );
                });
            }
            else
                MessageBox.Show(
                    Translate.T("Najpierw wybierz Urządzenie"),
                    ProgramController.AppName + " - " + Translate.T("Informacja"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        private void BtnDevWWW_Click(object sender, EventArgs e)
        {
            if (!ProgramController.IsLogged)
            {
                MessageBox.Show(Translate.T("Użytkownik niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"),
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (SelectedDevice == null)
            {
                MessageBox.Show(Translate.T("Wybierz Urządzenie"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                System.Diagnostics.Process.Start($"{SelectedDevice.Type.ToLower()}://{SelectedDevice.Ip}:{SelectedDevice.Port}");
            }
        }
        /// <summary>
        /// Reboots the selected device after an ADMIN check and a confirmation. On success, the
        /// info panel is cleared on the UI thread.
        /// </summary>
        private void ButtonDevRestart_Click(object sender, EventArgs e)
        {
            if (ProgramController.IsLogged == false || ProgramController.LoggedUser != "ADMIN")
            {
                MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"),
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (SelectedDeviceId == 0)
            {
                MessageBox.Show(Translate.T("Wybierz Urządzenie"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show(Translate.T("Czy na pewno chesz zrestartować urządzenie ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"),
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                DeviceInfo DevProgInfo = DevicesProgramInfo.Where(kvp => kvp.Key == SelectedDeviceId).First().Value;
                Task.Run(async () =>
                {
                    var NameLocal = DevProgInfo.Name;
                    // The reboot is awaited on the thread pool, and the message boxes that follow
                    // are shown from that thread.
                    bool Reboot = await Gardevan.Aibox.Aibox.DoReboot(SelectedDevice);
                    if (!Reboot)
                    {
                        MessageBox.Show(
                            $"{NameLocal}" + Environment.NewLine + Translate.T("Restart nie powiódł się!"),
                            ProgramController.AppName + " - " + Translate.T("Błąd"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    if (Reboot)
                    {
                        MessageBox.Show(
                            $"{NameLocal}" + Environment.NewLine + Translate.T("Ukończono restartowanie urządzenia"),
                            ProgramController.AppName + " - " + Translate.T("OK"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        UI(() => ResetInfo());
                    }
                });
            }
        }

        /// <summary>
        /// Sends a chosen file as an upgrade to the selected device. The button stays disabled and
        /// IsUpgradeRun stays true until the upgrade call returns.
        /// </summary>
        private void ButtonDevUpdate_Click(object sender, EventArgs e)
        {
            if (ProgramController.IsLogged == false || ProgramController.LoggedUser != "ADMIN")
            {
                MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"),
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (SelectedDeviceId == 0)
            {
                MessageBox.Show(Translate.T("Wybierz Urządzenie"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show(Translate.T("Czy na pewno chesz zaktualizować urządzenie ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Wybór pliku
                string SelectedFile = null;
                // Cancelling the file dialog ends the click with nothing changed.
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            SelectedFile = openFileDialog.FileName;
                        }
                        catch (System.Security.SecurityException ex)
                        {
                            MessageBox.Show(
                            $"Security error.\n\nError message: {ex.Message}\n\n" +
                            $"Details:\n\n{ex.StackTrace}"
                            );
                            return;
                        }
                    }
                    else return;
                }
                DeviceInfo DevProgInfo = DevicesProgramInfo.Where(kvp => kvp.Key == SelectedDeviceId).First().Value;
                // Disabled here and enabled again through BeginInvoke when the task finishes.
                ButtonDevUpdate.Enabled = false;
                IsUpgradeRun = true;

                MessageBox.Show(Translate.T("Rozpoczęto aktualizację urządzenia, o stanie zostaniesz poinformowany. W tym czasie nie można aktualizować innych urządzeń"));
                Task.Run(async () =>
                {
                    var NameLocal = DevProgInfo.Name;
                    AIBOXResponse DevUpgrade = await Gardevan.Aibox.Aibox.FWUpgrade(
                        SelectedDevice, SelectedFile, null, 0);
                    if (!DevUpgrade.IsError)
                    {
                        MessageBox.Show(
                            $"{NameLocal}" + Environment.NewLine + Translate.T(DevUpgrade.StatusText),
                            ProgramController.AppName + " - " + Translate.T("Aktualizacja Urządzenia"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Console.WriteLine(DevUpgrade.StatusText);
                    }
                    else
                    {
                        Console.WriteLine(DevUpgrade.StatusText);
                        MessageBox.Show(
                            $"{NameLocal}" + Environment.NewLine + Translate.T(DevUpgrade.StatusText),
                            ProgramController.AppName + " - " + Translate.T("Błąd Aktualizacji Urządzenia"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    ButtonDevUpdate.BeginInvoke(new Action(() =>
                    {
                        ButtonDevUpdate.Enabled = true;
                    }));
                    IsUpgradeRun = false;
                });
            }
        }

        /// <summary>
        /// Changes the selected device's password on the device first. Only if that succeeds is it
        /// changed in the database and in the shared AIDevice.
        /// </summary>
        private void ButtonDevChangePass_Click(object sender, EventArgs e)
        {
            if (ProgramController.IsLogged == false || ProgramController.LoggedUser != "ADMIN")
            {
                MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"),
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (SelectedDeviceId == 0)
            {
                MessageBox.Show(Translate.T("Wybierz Urządzenie"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show(Translate.T("Czy na pewno chesz zmienić hasło w urządzeniu ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"),
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // No second password dialog is opened while one is already open.
                if (Application.OpenForms.OfType<ChangePass>().Count() == 1)
                    return;

                using (var f = new ChangePass())
                {
                    var result = f.ShowDialog();
                    f.Device = SelectedDevice;
                    if (result == DialogResult.OK)
                    {
                        string Newpass = f.InputPass.Text;
                        DeviceInfo DevProgInfo = DevicesProgramInfo.Where(kvp => kvp.Key == SelectedDeviceId).First().Value;
                        Task.Run(async () =>
                        {
                            var NameLocal = DevProgInfo.Name;
                            // The current user and password from SelectedDevice authenticate the
                            // change.
                            AIBOXUserManagement Resp = await Gardevan.Aibox.Aibox.ChangePWD(SelectedDevice, SelectedDevice.User, SelectedDevice.Pass, Newpass);
                            if (!Resp.IsError)
                            {
                                // The database and the AIDevice held in Tag and Devices are
                                // updated together, so later calls use the new password.
                                UpdateDevicePass(SelectedDeviceId, Newpass);
                                SelectedDevice.Pass = Newpass;
                                MessageBox.Show(
                                    $"{NameLocal}" + Environment.NewLine + Translate.T("Hasło zmienione"),
                                    ProgramController.AppName + " - " + Translate.T("Powodzenie"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show(
                                    $"{NameLocal}" + Environment.NewLine + Translate.T("Błąd zmiany hasła"),
                                    ProgramController.AppName + " - " + Translate.T("Błąd"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as UpdateDeviceFW, for the DevPass column; returns true only when exactly
        /// one row changed.
        /// </summary>
        private bool UpdateDevicePass(int Id, string Pass)
        {
            using (SQLiteCommand sql = new SQLiteCommand("UPDATE devices SET DevPass = ? WHERE Id = ?", ProgramController._DbConnection))
            {
                sql.Parameters.AddWithValue("DevPass", Pass);
                sql.Parameters.AddWithValue("Id", Id);
                int rows = sql.ExecuteNonQuery();
                if (rows != 1) return false;
                return true;
            }
        }

        /// <summary>
        /// Opens an ImagePreview for the selected device without a channel or time, and only when
        /// no preview is open.
        /// </summary>
        private void BtnPreview_Click(object sender, EventArgs e)
        {
            // jeżeli już otworzono to nie otwieraj następnego
            if (Application.OpenForms.OfType<ImagePreview>().Count() == 1) return;
            if (SelectedDeviceId != 0)
            {
                using (var f = new ImagePreview())
                {
                    f.Device = SelectedDevice;
                    f.ShowDialog();
                }
            }
        }
        #region Manager Devices Control
        /// <summary>
        /// Copies the header check box to the first cell of every row; the bulk buttons read that
        /// cell.
        /// </summary>
        private void ChkAllDevices_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in DataGridViewDevices.Rows)
            {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[0];
                cell.Value = ChkAllDevices.Checked;
            }
        }

        /// <summary>
        /// Arms the device of each checked row. Reachability is checked before each request is
        /// sent. Unreachable rows turn red at once, and the others are updated when their replies
        /// arrive.
        /// </summary>
        private void BtnSelArm_Click(object sender, EventArgs e)
        {
            if (!ProgramController.IsLogged)
            {
                MessageBox.Show(Translate.T("Użytkownik niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"),
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show(Translate.T("Czy na pewno chcesz Uzbroić wybrane urządzenia ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"),
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Control
                int CheckCount = 0;
                foreach (DataGridViewRow row in DataGridViewDevices.Rows)
                {
                    // A row counts as checked only when its first cell holds true; cells never
                    // ticked are null.
                    if (row.Cells[0] is DataGridViewCheckBoxCell checkBoxCell && checkBoxCell.Value != null && Convert.ToBoolean(checkBoxCell.Value))
                    {
                        CheckCount++;
                        // The hidden DevId cell maps the row to its AIDevice.
                        AIDevice SelectedDev = Devices.Where(kvp => kvp.Key == Convert.ToInt32(row.Cells["DevId"].Value)).First().Value;
                        if (IsOnline(SelectedDev.Ip, SelectedDev.Port))
                        {
                            Task.Run(async () =>
                            {
                                // SetDisarmed with false asks the device to arm.
                                AIBOXDisarm Armed = await SetDisarmed(SelectedDev, false);
                                string nDateTime = $"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToLongTimeString()}";
                                // The grid row is changed on the UI thread, where the grid lives.
                                UI(() =>
                                {
                                    // The row turns green only when the reply has no error and the
                                    // device reports armed. It turns red with an "unchanged"
                                    // message when the device still reports disarmed, and red with
                                    // a log hint otherwise.
                                    if (!Armed.IsError && !Armed.is_disarmed)
                                    {
                                        row.DefaultCellStyle.BackColor = Color.Green;
                                        // Message
                                        string MessageTextOk = "STATUS (" + nDateTime + "): Urządzenie Uzbrojono prawidłowo";
                                        row.Cells["DeviceStatus"].Value = MessageTextOk;
                                        row.Cells["DevArmed"].Value = Translate.T("UZBROJONY");
                                        Gardevan.Common.LogWriter.Write(MessageTextOk, false);
                                    }
                                    else if (Armed.is_disarmed)
                                    {
                                        row.DefaultCellStyle.BackColor = Color.Red;
                                        string MessageText = "STATUS (" + nDateTime + "): Niepowodzenie Uzbrojenia, Stan się nie zmienił";
                                        // Update
                                        row.Cells["DeviceStatus"].Value = MessageText;
                                        Gardevan.Common.LogWriter.Write(MessageText, false);
                                    }
                                    else
                                    {
                                        row.DefaultCellStyle.BackColor = Color.Red;
                                        string MessageText = "STATUS (" + nDateTime + "): Niepowodzenie Uzbrojenia, sprawdź dziennik";
                                        row.Cells["DeviceStatus"].Value = MessageText;
                                        Gardevan.Common.LogWriter.Write(MessageText, false);

                                    }
                                });
                            }
                            );
                        }
                        else
                        {
                            // Unreachable rows are marked at once on the UI thread, while the loop
                            // is still running.
                            row.DefaultCellStyle.BackColor = Color.Red;
                            string nDateTime = $"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToLongTimeString()}";
                            string MessageText = "STATUS (" + nDateTime + "): Błąd połączenia sieciowego z urządzeniem";
                            row.Cells["DeviceStatus"].Value = MessageText;
                            Gardevan.Common.LogWriter.Write(MessageText, false);
                        }
                    }
                }
                DataGridViewDevices.ClearSelection();
                // CheckCount also includes unreachable rows, so this message appears only when no
                // row was checked.
                if (CheckCount < 1)
                {
                    MessageBox.Show(Translate.T("Wybierz co najmniej jedno urządzenie z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Mirror of BtnSelArm: it asks for disarming and marks a row as done only when the device
        /// reports disarmed.
        /// </summary>
        private void BtnSelDisarm_Click(object sender, EventArgs e)
        {
            if (!ProgramController.IsLogged)
            {
                MessageBox.Show(Translate.T("Użytkownik niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"),
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show(Translate.T("Czy na pewno chcesz Rozbroić wybrane urządzenia ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"),
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Control
                int CheckCount = 0;
                foreach (DataGridViewRow row in DataGridViewDevices.Rows)
                {
                    if (row.Cells[0] is DataGridViewCheckBoxCell checkBoxCell && checkBoxCell.Value != null && Convert.ToBoolean(checkBoxCell.Value))
                    {
                        CheckCount++;
                        AIDevice SelectedDev = Devices.Where(kvp => kvp.Key == Convert.ToInt32(row.Cells["DevId"].Value)).First().Value;
                        if (IsOnline(SelectedDev.Ip, SelectedDev.Port))
                        {
                            Task.Run(async () =>
                            {
                                // SetDisarmed with true asks the device to disarm.
                                AIBOXDisarm Armed = await SetDisarmed(SelectedDev, true);
                                string nDateTime = $"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToLongTimeString()}";
                                UI(() =>
                                {
                                    if (!Armed.IsError && Armed.is_disarmed)
                                    {
                                        row.DefaultCellStyle.BackColor = Color.Green;
                                        // Message
                                        string MessageTextOk = "STATUS (" + nDateTime + "): Urządzenie Rozbrojono prawidłowo";
                                        row.Cells["DeviceStatus"].Value = MessageTextOk;
                                        row.Cells["DevArmed"].Value = Translate.T("ROZBROJONY");
                                        Gardevan.Common.LogWriter.Write(MessageTextOk, false);
                                    }
                                    else if (!Armed.is_disarmed)
                                    {
                                        row.DefaultCellStyle.BackColor = Color.Red;
                                        string MessageText = "STATUS (" + nDateTime + "): Niepowodzenie Rozbrojenia, Stan się nie zmienił";
                                        // Update
                                        row.Cells["DeviceStatus"].Value = MessageText;
                                        Gardevan.Common.LogWriter.Write(MessageText, false);
                                    }
                                    else
                                    {
                                        row.DefaultCellStyle.BackColor = Color.Red;
                                        string MessageText = "STATUS (" + nDateTime + "): Niepowodzenie Rozbrojenia, sprawdź dziennik";
                                        row.Cells["DeviceStatus"].Value = MessageText;
                                        Gardevan.Common.LogWriter.Write(MessageText, false);
                                    }
                                });
                            }
                            );
                        }
                        else
                        {
                            row.DefaultCellStyle.BackColor = Color.Red;
                            string nDateTime = $"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToLongTimeString()}";
                            string MessageText = "STATUS (" + nDateTime + "): Błąd połączenia sieciowego z urządzeniem";
                            row.Cells["DeviceStatus"].Value = MessageText;
                            Gardevan.Common.LogWriter.Write(MessageText, false);
                        }
                    }
                }
                DataGridViewDevices.ClearSelection();
                if (CheckCount < 1)
                {
                    MessageBox.Show(Translate.T("Wybierz co najmniej jedno urządzenie z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Opens the upgrade window for the checked devices. This is allowed for ADMIN only, and
        /// only when all three firmware paths in the configuration are set and exist on disk.
        /// </summary>
        private void BtnSelUpgrade_Click(object sender, EventArgs e)
        {
            if (ProgramController.IsLogged == false || ProgramController.LoggedUser != "ADMIN")
            {
                MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"),
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show(Translate.T("Czy na pewno chcesz zaktualizować wybrane urządzenia ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"),
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (string.IsNullOrWhiteSpace(ProgramController.Config.FWAI16) ||
                    string.IsNullOrWhiteSpace(ProgramController.Config.FWAI8) ||
                    string.IsNullOrWhiteSpace(ProgramController.Config.FWAI4))
                {
                    MessageBox.Show(Translate.T("Uzupełnij ustawienia aplikacji, zakładka aktualizacje."), ProgramController.AppName + " - " + Translate.T("Błąd"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!File.Exists(ProgramController.Config.FWAI16) ||
                    !File.Exists(ProgramController.Config.FWAI8) ||
                    !File.Exists(ProgramController.Config.FWAI4))
                {
                    MessageBox.Show(Translate.T("Nie można zlokalizować plików firmware, sprawdź ustawienia aktualizacji"), ProgramController.AppName + " - " + Translate.T("Błąd"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                int CheckCount = 0;
                // Maps Id to device and program info for each checked row. A row whose lookup
                // fails is logged and left out, but still counted.
                IDictionary<int, WndUpgrades.DeviceUpgrades> Devs = new Dictionary<int, WndUpgrades.DeviceUpgrades>();
                foreach (DataGridViewRow row in DataGridViewDevices.Rows)
                {
                    if (row.Cells[0] is DataGridViewCheckBoxCell checkBoxCell && checkBoxCell.Value != null && Convert.ToBoolean(checkBoxCell.Value))
                    {
                        CheckCount++;
                        try
                        {
                            var DeviceId = Convert.ToInt32(row.Cells["DevId"].Value);
                            AIDevice SelectedDev = Devices.Where(kvp => kvp.Key == DeviceId).First().Value;
                            DeviceInfo DevProgInfo = DevicesProgramInfo.Where(kvp => kvp.Key == DeviceId).First().Value;

                            Devs.Add(
                                DeviceId, new WndUpgrades.DeviceUpgrades
                                {
                                    Device = SelectedDev,
                                    DeviceInfo = DevProgInfo
                                }
                            );
                        }
                        catch(Exception ex)
                        {
                            Console.WriteLine("Exception in [BtnSelUpgrade_Click]: " + ex);
                        }
                    }
                }
                // Warning
                if (CheckCount < 1)
                {
                    MessageBox.Show(Translate.T("Wybierz co najmniej jedno urządzenie z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DataGridViewDevices.ClearSelection();
                    Devs.Clear();
                }
                else
                {
                    // Check Display Form
                    if (Application.OpenForms.OfType<WndUpgrades>().Count() == 1)
                    {
                        // An open upgrade window is only brought to the front; the devices just
                        // collected are not passed to it.
                        WndUpgrades display = Application.OpenForms.OfType<WndUpgrades>().First();
                        // Jeżeli okno minimalizowane, przywróć normalny rozmiar
                        display.WindowState = FormWindowState.Normal;
                        display.BringToFront();
                        display.Activate();
                    }
                    else
                    {
                        // The new window is shown modeless and receives the collected devices.
                        new WndUpgrades(Devs).Show();
                        DataGridViewDevices.ClearSelection();
                    }
                }
            }
        }
        /// <summary>
        /// Sets one new password on every checked, reachable device, updating each row and the
        /// database as the replies arrive.
        /// </summary>
        private void BtnChangePassword_Click(object sender, EventArgs e)
        {
            if (ProgramController.IsLogged == false || ProgramController.LoggedUser != "ADMIN")
            {
                MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"),
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show(Translate.T("Czy na pewno chcesz zmienić hasło wybranym urządzeniom ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"),
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (Application.OpenForms.OfType<ChangePass>().Count() == 1)
                    return;

                // Stays null if the dialog is cancelled. In that case no row passes the test
                // below, CheckCount stays 0, and the choose-a-device message appears.
                string Newpass = null;

                using (var f = new ChangePass())
                {
                    var result = f.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        Newpass = f.InputPass.Text;
                    }
                }

                // Control
                int CheckCount = 0;
                foreach (DataGridViewRow row in DataGridViewDevices.Rows)
                {
                    if (row.Cells[0] is DataGridViewCheckBoxCell checkBoxCell && checkBoxCell.Value != null && Convert.ToBoolean(checkBoxCell.Value) && Newpass != null)
                    {
                        CheckCount++;
                        AIDevice SelectedDev = Devices.Where(kvp => kvp.Key == Convert.ToInt32(row.Cells["DevId"].Value)).First().Value;
                        if (IsOnline(SelectedDev.Ip, SelectedDev.Port))
                        {
                            Task.Run(async () =>
                            {
                                // Each device authenticates with its own current user and
                                // password.
                                AIBOXUserManagement Resp = await Gardevan.Aibox.Aibox.ChangePWD(SelectedDev, SelectedDev.User, SelectedDev.Pass, Newpass);
                                string nDateTime = $"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToLongTimeString()}";
                                UI(() =>
                                {
                                    if (!Resp.IsError)
                                    {
                                        // The row's DevId is read again when the reply arrives, so the
                                        // password is saved for that row's device.
                                        UpdateDevicePass(Convert.ToInt32(row.Cells["DevId"].Value), Newpass);
                                        SelectedDev.Pass = Newpass;
                                        row.DefaultCellStyle.BackColor = Color.Green;
                                        // Message
                                        string MessageTextOk = "STATUS (" + nDateTime + "): Hasło zmienione prawidłowo";
                                        row.Cells["DeviceStatus"].Value = MessageTextOk;
                                        Gardevan.Common.LogWriter.Write(MessageTextOk, false);
                                    }
                                    else
                                    {
                                        row.DefaultCellStyle.BackColor = Color.Red;
                                        string MessageText = "STATUS (" + nDateTime + "): Niepowodzenie zmiany hasła, sprawdź dziennik";
                                        row.Cells["DeviceStatus"].Value = MessageText;
                                        Gardevan.Common.LogWriter.Write(MessageText, false);
                                    }
                                });
                            }
                            );
                        }
                        else
                        {
                            row.DefaultCellStyle.BackColor = Color.Red;
                            string nDateTime = $"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToLongTimeString()}";
                            string MessageText = "STATUS (" + nDateTime + "): Błąd połączenia sieciowego z urządzeniem";
                            row.Cells["DeviceStatus"].Value = MessageText;
                            Gardevan.Common.LogWriter.Write(MessageText, false);
                        }
                    }
                }
                DataGridViewDevices.ClearSelection();
                if (CheckCount < 1)
                {
                    MessageBox.Show(Translate.T("Wybierz co najmniej jedno urządzenie z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Reboots every checked, reachable device and colors its row from the reply.
        /// </summary>
        private void BtnSelReboot_Click(object sender, EventArgs e)
        {
            if (ProgramController.IsLogged == false || ProgramController.LoggedUser != "ADMIN")
            {
                MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"),
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show(Translate.T("Czy na pewno chcesz Zrestartować wybrane urządzenia ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"),
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Control
                int CheckCount = 0;
                foreach (DataGridViewRow row in DataGridViewDevices.Rows)
                {
                    if (row.Cells[0] is DataGridViewCheckBoxCell checkBoxCell && checkBoxCell.Value != null && Convert.ToBoolean(checkBoxCell.Value))
                    {
                        CheckCount++;
                        AIDevice SelectedDev = Devices.Where(kvp => kvp.Key == Convert.ToInt32(row.Cells["DevId"].Value)).First().Value;
                        if (IsOnline(SelectedDev.Ip, SelectedDev.Port))
                        {
                            Task.Run(async () =>
                            {
                                // DoReboot returns only a bool, so on failure the row text gives
                                // no reason.
                                bool Reboot = await Gardevan.Aibox.Aibox.DoReboot(SelectedDev);
                                string nDateTime = $"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToLongTimeString()}";
                                UI(() =>
                                {
                                    if (Reboot)
                                    {
                                        row.DefaultCellStyle.BackColor = Color.Green;
                                        string MessageTextOk = "STATUS (" + nDateTime + "): Urządzenie zrestartowano prawidłowo";
                                        row.Cells["DeviceStatus"].Value = MessageTextOk;
                                        Gardevan.Common.LogWriter.Write(MessageTextOk, false);
                                    }
                                    else
                                    {
                                        row.DefaultCellStyle.BackColor = Color.Red;
                                        string MessageText = "STATUS (" + nDateTime + "): Niepowodzenie Restartu, sprawdź dziennik";
                                        row.Cells["DeviceStatus"].Value = MessageText;
                                        Gardevan.Common.LogWriter.Write(MessageText, false);
                                    }
                                });
                            }
                            );
                        }
                        else
                        {
                            row.DefaultCellStyle.BackColor = Color.Red;
                            string nDateTime = $"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToLongTimeString()}";
                            string MessageText = "STATUS (" + nDateTime + "): Błąd połączenia sieciowego z urządzeniem";
                            row.Cells["DeviceStatus"].Value = MessageText;
                            Gardevan.Common.LogWriter.Write(MessageText, false);
                        }
                    }
                }
                DataGridViewDevices.ClearSelection();
                if (CheckCount < 1)
                {
                    MessageBox.Show(Translate.T("Wybierz co najmniej jedno urządzenie z listy."), ProgramController.AppName + " - " + Translate.T("Błąd"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }



        #endregion Manager Devices Control

        /// <summary>
        /// Clearing the selection on close ends LoadDevInfo's loops and makes any late frame
        /// callback fall back to the boot image. The video is then stopped and the last frame
        /// disposed.
        /// </summary>
        private void WndDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            SelectedDevice = null;
            SelectedDeviceId = 0;
            SelectedDeviceCh = -1;
            Channel = -1;
            Timestamp = 0;
            StopVideo();
            lastFrame?.Dispose();
        }
    }
}
