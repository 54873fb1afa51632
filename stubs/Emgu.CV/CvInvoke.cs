// Minimal replacement of the Emgu.CV members this program calls, not the real library:
// text and rectangle drawing on a Mat. Colours are BGR in V0..V2; V3 is ignored.
using System;
using System.Drawing;
using System.Drawing.Text;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    public static class CvInvoke
    {
        /// <summary>
        /// Draws the text in a serif System.Drawing font, 30 px per unit of fontScale. As in
        /// OpenCV, org is the left end of the text's baseline.
        /// </summary>
        public static void PutText(Mat img, string text, Point org, FontFace fontFace, double fontScale, MCvScalar color)
        {
            PixelBuffer frame = Pixels(img);
            if (string.IsNullOrEmpty(text) || fontScale <= 0) return;
            using (var font = new Font(FontFamily.GenericSerif, (float)(30 * fontScale), GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(Color.FromArgb(ToByte(color.V2), ToByte(color.V1), ToByte(color.V0))))
            {
                float unit = font.Size / font.FontFamily.GetEmHeight(font.Style);
                int ascent = (int)Math.Ceiling(unit * font.FontFamily.GetCellAscent(font.Style));
                int descent = (int)Math.Ceiling(unit * font.FontFamily.GetCellDescent(font.Style));
                // Only the strip that can hold the text goes through a Bitmap.
                var area = System.Drawing.Rectangle.Intersect(frame.Bounds,
                    new System.Drawing.Rectangle(org.X - 2, org.Y - ascent - 2, frame.Width, ascent + descent + 4));
                if (area.Width <= 0 || area.Height <= 0) return;
                using (Bitmap bitmap = frame.Crop(area).ToBitmap())
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.TextRenderingHint = TextRenderingHint.AntiAlias;
                        g.DrawString(text, font, brush, org.X - area.X, org.Y - ascent - area.Y, StringFormat.GenericTypographic);
                    }
                    frame.Paste(area, PixelBuffer.FromBitmap(bitmap));
                }
            }
        }

        /// <summary>
        /// A thickness below 0 fills the rectangle; otherwise its outline is drawn inside it,
        /// thickness pixels wide (at least 1).
        /// </summary>
        public static void Rectangle(Mat img, Rectangle rect, MCvScalar color, int thickness)
        {
            PixelBuffer frame = Pixels(img);
            int t = Math.Max(1, thickness);
            if (thickness < 0)
            {
                frame.Fill(rect, color);
                return;
            }
            frame.Fill(new System.Drawing.Rectangle(rect.X, rect.Y, rect.Width, t), color);
            frame.Fill(new System.Drawing.Rectangle(rect.X, rect.Bottom - t, rect.Width, t), color);
            frame.Fill(new System.Drawing.Rectangle(rect.X, rect.Y, t, rect.Height), color);
            frame.Fill(new System.Drawing.Rectangle(rect.Right - t, rect.Y, t, rect.Height), color);
        }

        private static PixelBuffer Pixels(Mat img) =>
            img == null || img.IsEmpty ? throw new ArgumentException("The Mat is null or empty.", nameof(img)) : img.Pixels;

        private static int ToByte(double v) => (int)Math.Round(Math.Max(0, Math.Min(255, v)));
    }
}
