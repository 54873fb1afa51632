/*
 * Drives the live preview window against the shared fixture's device processes. Each test adds a
 * device row, opens the window through Preview, selects the device or one of its channels, and
 * polls the PictureVideoLive image on the UI thread. Pixels are checked in 1920x1080 camera
 * coordinates: guide outlines, the pasted figure, the changing time stamp and the placeholder
 * images. The tests also check that frame grabbing stops when the device is selected again or the
 * window closes. Each window is closed in a finally block.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Emgu.CV;
using Emgu.CV.Structure;
using Xunit;

namespace WebServerController.Tests
{
    /// <summary>
    /// The collection shares one AppFixture, and with parallelization off these tests run one at a
    /// time against the same program.
    /// </summary>
    [Collection("App")]
    public class VideoTests
    {
        private readonly AppFixture _app;

        public VideoTests(AppFixture app)
        {
            _app = app;
            // xUnit builds a new instance for every test, so each test starts with empty tables
            // and a logged-out user.
            _app.Reset();
        }

        /// <summary>
        /// The tolerance is under 40 per channel. For example, (20, 10, 230) counts as blue,
        /// because it is 20, 10 and 25 away from (0, 0, 255).
        /// </summary>
        private static bool Near(Color c, int r, int g, int b) => Math.Abs(c.R - r) < 40 && Math.Abs(c.G - g) < 40 && Math.Abs(c.B - b) < 40;

        private static bool Blue(Bitmap f, int x, int y) => Near(f.GetPixel(x, y), 0, 0, 255);

        /// <summary>The colour of the figure in resources/Person.png, at its body's middle.</summary>
        private static Color Figure()
        {
            using (var icon = new Bitmap(System.IO.Path.Combine(AppFixture.AppPath, "resources", "Person.png")))
                return icon.GetPixel(38, 64);
        }

        /// <summary>A copy of the live picture once it is a 1920x1080 video frame that passes the check.</summary>
        private static Bitmap WaitFrame(WndDisplay w, Func<Bitmap, bool> check)
        {
            Bitmap frame = null;
            Assert.True(Ui.WaitFor(() =>
            {
                Image image = w.C<PictureBox>("PictureVideoLive").Image;
                // The image is copied on every poll, and only a 1920-pixel-wide image counts, so
                // 320-wide placeholders are skipped until video arrives.
                frame = image != null && image.Width == 1920 ? new Bitmap(image) : null;
                return frame != null && check(frame);
            }, 30000));
            return frame;
        }

        private static bool Shows(WndDisplay w, Bitmap expected)
        {
            Image image = w.C<PictureBox>("PictureVideoLive").Image;
            // A size mismatch fails at once. Otherwise every 9th pixel in both directions must
            // match exactly; for 1920x1080 that is 214 x 120 samples.
            if (image == null || image.Size != expected.Size) return false;
            using (var shown = new Bitmap(image))
            {
                for (int y = 0; y < shown.Height; y += 9)
                    for (int x = 0; x < shown.Width; x += 9)
                        if (shown.GetPixel(x, y) != expected.GetPixel(x, y)) return false;
            }
            return true;
        }

        /// <summary>The pixels of the time stamp's strip at the frame's bottom left.</summary>
        private static Color[] Stamp(Bitmap f) =>
            Enumerable.Range(1015, 45).SelectMany(y => Enumerable.Range(0, 900).Select(x => f.GetPixel(x, y))).ToArray();

        /// <summary>Counts the frames the window's capture grabs from now on.</summary>
        private static Func<int> CountFrames(WndDisplay w)
        {
            // The capture is read from the window's Vidcap field at the moment of the call, so a
            // capture started later needs a new counter.
            var capture = (VideoCapture)Ui.Invoke(() => Preview.Private(w, "Vidcap"));
            int frames = 0;
            // ImageGrabbed fires off the UI thread, so the count uses Interlocked and is read with
            // Volatile.
            capture.ImageGrabbed += (s, e) => Interlocked.Increment(ref frames);
            return () => Volatile.Read(ref frames);
        }

        [Fact]
        public void ChannelShowsStampedFramesWithGuidesThatHideAndFollowADrag()
        {
            int id = _app.AddDevice("Kamera", _app.Box16);
            var w = Preview.Open(_app);
            try
            {
                Preview.WaitLoaded(w, id);
                Ui.Invoke(() => w.C<CheckBox>("ChkShowHuman").Checked = w.C<CheckBox>("ChkShowVehicle").Checked = true);
                Preview.Select(w, id, 0);
                // Guides in 1920x1080 camera pixels: person at (1000, 600) 38x64 outlined blue,
                // vehicle at (700, 600) 134x64 outlined red, the figure pasted inside; black elsewhere.
                Bitmap first = WaitFrame(w, f => Blue(f, 1000, 600) && Near(f.GetPixel(700, 600), 255, 0, 0));
                // These are the bottom-right corners: the person box is 1000+37, 600+63 and the
                // vehicle box is 700+133, 600+63.
                Assert.True(Blue(first, 1037, 663));
                Assert.True(Near(first.GetPixel(833, 663), 255, 0, 0));
                Assert.Equal(Figure(), first.GetPixel(1019, 632));
                // This is the pixel just outside the person box's top-left corner, so the outline
                // must not bleed outward.
                Assert.Equal(Color.FromArgb(0, 0, 0), first.GetPixel(999, 599));
                Assert.Equal(Color.FromArgb(0, 0, 0), first.GetPixel(1300, 800));
                Color[] stamp = Stamp(first);
                Assert.Contains(stamp, c => c.R > 200 && c.G > 200 && c.B > 200);
                // Waiting for the stamp strip (rows 1015 to 1059, columns 0 to 899) to change
                // shows that new, freshly stamped frames keep arriving.
                WaitFrame(w, f => !Stamp(f).SequenceEqual(stamp));

                Ui.Invoke(() => w.C<CheckBox>("ChkShowVehicle").Checked = false);
                // Unchecking vehicles removes the red outline from later frames while the blue
                // person outline remains.
                WaitFrame(w, f => f.GetPixel(700, 600).ToArgb() == Color.Black.ToArgb() && Blue(f, 1000, 600));

                // Press on the person guide, move to the picture's middle, release.
                Ui.Invoke(() =>
                {
                    var pic = w.C<PictureBox>("PictureVideoLive");
                    // Camera coordinates are scaled to the control's size. For a 960x540 picture,
                    // the press on the figure at (1019, 632) lands at (509, 316).
                    foreach (var (handler, x, y) in new[] { ("MouseDown", 1019 * pic.Width / 1920, 632 * pic.Height / 1080),
                        ("MouseMove", pic.Width / 2, pic.Height / 2), ("MouseUp", pic.Width / 2, pic.Height / 2) })
                        Preview.Call(w, "PictureVideoLive_" + handler, pic, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                });
                Bitmap moved = WaitFrame(w, f => !Blue(f, 1000, 600));
                // The new top-left corner is accepted anywhere in a 20x20 area near the picture's
                // middle, and the blue corner at +37, +63 shows the box kept its size.
                Assert.Contains(Enumerable.Range(950, 20), x => Enumerable.Range(530, 20).Any(y => Blue(moved, x, y) && Blue(moved, x + 37, y + 63)));
            }
            finally
            {
                Ui.Invoke(() => w.Close());
            }
        }

        [Fact]
        public void ClosedRtspPortShowsThePortClosedImage()
        {
            int id = _app.AddDevice("Kamera", _app.Box8);
            Ui.Invoke(() =>
            {
                using (var cmd = new SQLiteCommand("UPDATE devices SET DevRtsp = @port WHERE Id = @id", ProgramController._DbConnection))
                {
                    // The RTSP port is pointed at a port where nothing listens, so the stream
                    // cannot open.
                    cmd.Parameters.AddWithValue("@port", StandIn.FreePort());
                    cmd.Parameters.AddWithValue("@id", id);
                    cmd.ExecuteNonQuery();
                }
            });
            var w = Preview.Open(_app);
            try
            {
                Preview.WaitLoaded(w, id);
                Preview.Select(w, id);
                // Selecting only the device first shows a 320-wide image; selecting channel 0 then
                // leads to the portclosed picture.
                Assert.True(Ui.WaitFor(() => w.C<PictureBox>("PictureVideoLive").Image.Width == 320, 20000));
                Preview.Select(w, id, 0);
                Assert.True(Ui.WaitFor(() => Shows(w, Properties.Resources.portclosed), 20000));
            }
            finally
            {
                Ui.Invoke(() => w.Close());
            }
        }

        [Fact]
        public void SelectingTheDeviceAgainOrClosingStopsTheVideo()
        {
            int id = _app.AddDevice("Kamera", _app.Box16);
            var w = Preview.Open(_app);
            // The counter starts at zero so it is definitely assigned for the checks after the try
            // block.
            Func<int> frames = () => 0;
            try
            {
                Preview.WaitLoaded(w, id);
                Preview.Select(w, id);
                Assert.True(Ui.WaitFor(() => w.C<PictureBox>("PictureVideoLive").Image.Width == 320, 20000));
                Preview.Select(w, id, 0);
                WaitFrame(w, f => true);
                frames = CountFrames(w);
                Preview.Select(w, id);
                Assert.True(Ui.WaitFor(() => Shows(w, Properties.Resources.boot)));
                int seen = frames();
                // No frames over 1.5 seconds, while the boot image stays, shows that selecting the
                // device again stopped grabbing.
                Thread.Sleep(1500);
                Assert.Equal(seen, frames());
                Assert.True(Ui.Invoke(() => Shows(w, Properties.Resources.boot)));

                Preview.Select(w, id, 2);
                WaitFrame(w, f => true);
                // Channel 2 starts a capture of its own, so a fresh counter is taken and must
                // rise.
                frames = CountFrames(w);
                Assert.True(Ui.WaitFor(() => frames() > 0));
            }
            finally
            {
                Ui.Invoke(() => w.Close());
            }
            // After the window closes, the count must stay unchanged, which shows the capture is
            // stopped.
            int closed = frames();
            Thread.Sleep(1500);
            Assert.Equal(closed, frames());
        }

        [Fact]
        public void PersonGuideKeepsTheFigureAndDropsTheWhiteBackground()
        {
            var w = Preview.Open(_app);
            try
            {
                var frame = new Mat();
                // A frame is pulled straight from the RTSP stream only to get a Mat of the right
                // shape, and it is then painted over.
                using (var capture = new VideoCapture($"rtsp://localhost:{_app.Box16.RtspPort}/live/ch1"))
                    Assert.True(capture.Retrieve(frame));
                // A thickness of -1 fills the whole 1920x1080 frame. Bgr(255, 0, 255) is magenta,
                // so anything that is not the figure shows through as magenta.
                CvInvoke.Rectangle(frame, new Rectangle(0, 0, 1920, 1080), new Bgr(255, 0, 255).MCvScalar, -1);
                Bitmap shown = Ui.Invoke(() =>
                {
                    w.C<CheckBox>("ChkShowHuman").Checked = true;
                    return ((Image<Bgr, byte>)Preview.Call(w, "GetImgAnnotation", frame)).ToBitmap();
                });
                Color magenta = Color.FromArgb(255, 0, 255);
                Assert.Equal(Figure(), shown.GetPixel(1019, 632));
                Assert.Equal(Figure(), shown.GetPixel(1019, 610));
                // These points lie inside the guide but off the figure, plus one point outside the
                // guide, so all must keep the frame's colour.
                Assert.Equal(magenta, shown.GetPixel(1003, 603));
                Assert.Equal(magenta, shown.GetPixel(1003, 660));
                Assert.Equal(magenta, shown.GetPixel(990, 590));
                // The box interior spans x 1001 to 1036 and y 601 to 662, which is 36 x 62 = 2232
                // pixels, so 892 to 1339 must be magenta.
                var inside = Enumerable.Range(1001, 36).SelectMany(x => Enumerable.Range(601, 62).Select(y => shown.GetPixel(x, y))).ToList();
                // About half the guide is background, which shows the frame; the blur closes only the
                // figure's one-pixel gaps (neck, between the legs), so few near-white pixels remain.
                Assert.InRange(inside.Count(c => c == magenta), inside.Count * 2 / 5, inside.Count * 3 / 5);
                // At most 2232 / 50 = 44 near-white pixels may remain inside the box.
                Assert.InRange(inside.Count(c => c.R > 245 && c.G > 245 && c.B > 245), 0, inside.Count / 50);
            }
            finally
            {
                Ui.Invoke(() => w.Close());
            }
        }
    }
}
