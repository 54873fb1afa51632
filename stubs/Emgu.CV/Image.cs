// Minimal replacement of the Emgu.CV members this program calls, not the real library:
// an 8-bit image with the few operations used to paste the guide icons onto a frame.
using System;
using System.Drawing;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    /// <summary>
    /// Byte depth only. Operations that return an image read the ROI and return a new image of its
    /// size; SetValue and _Or change the ROI in place.
    /// </summary>
    public class Image<TColor, TDepth>
        where TColor : struct, IColor
        where TDepth : new()
    {
        private readonly PixelBuffer pixels;
        private Rectangle roi;

        // Takes ownership of the buffer, converted to this colour type's channel count.
        internal Image(PixelBuffer pixels)
        {
            if (typeof(TDepth) != typeof(byte)) throw new NotSupportedException("Only Image<TColor, byte> is supported.");
            int channels = default(TColor).Dimension;
            this.pixels = pixels.Channels == channels ? pixels : pixels.ConvertTo(channels);
            roi = this.pixels.Bounds;
        }

        // Loads the file with System.Drawing.
        public Image(string fileName)
            : this(PixelBuffer.Load(fileName))
        {
        }

        /// <summary>
        /// The whole image unless a region is set. Rectangle.Empty selects the whole image again;
        /// any other value is clipped to the image.
        /// </summary>
        public Rectangle ROI
        {
            get => roi;
            set
            {
                Rectangle area = value == Rectangle.Empty ? pixels.Bounds : Rectangle.Intersect(value, pixels.Bounds);
                if (area.Width <= 0 || area.Height <= 0) throw new ArgumentOutOfRangeException(nameof(value), "The ROI lies outside the image.");
                roi = area;
            }
        }

        // The ROI's pixels, for reading only: the buffer itself when no region is set.
        internal PixelBuffer Source => roi == pixels.Bounds ? pixels : pixels.Crop(roi);

        public Image<TColor, TDepth> Resize(int width, int height, Inter interpolationType) => new Image<TColor, TDepth>(Source.Resize(width, height));

        public Image<TOtherColor, TOtherDepth> Convert<TOtherColor, TOtherDepth>()
            where TOtherColor : struct, IColor
            where TOtherDepth : new()
        {
            return new Image<TOtherColor, TOtherDepth>(Source.ConvertTo(default(TOtherColor).Dimension));
        }

        public Image<TColor, TDepth> SmoothGaussian(int kernelSize) => new Image<TColor, TDepth>(Source.SmoothGaussian(kernelSize));

        /// <summary>Per channel: a value above the threshold becomes 0, any other becomes maxValue.</summary>
        public Image<TColor, TDepth> ThresholdBinaryInv(TColor threshold, TColor maxValue) =>
            new Image<TColor, TDepth>(Source.ThresholdBinaryInv(threshold.MCvScalar, maxValue.MCvScalar));

        public Image<TColor, TDepth> Erode(int iterations) => new Image<TColor, TDepth>(Source.Erode(iterations));

        public Image<TColor, TDepth> Not() => new Image<TColor, TDepth>(Source.Not());

        /// <summary>Sets the ROI's pixels where the mask, which has the ROI's size, is not zero.</summary>
        public void SetValue(TColor color, Image<Gray, byte> mask) => pixels.SetValue(roi, color.MCvScalar, mask.Source);

        /// <summary>Bitwise OR of the ROI with an image of the ROI's size, in place.</summary>
        public void _Or(Image<TColor, TDepth> img2) => pixels.Or(roi, img2.Source);

        /// <summary>A 24bpp bitmap of the ROI, which is the whole image when no region is set.</summary>
        public Bitmap ToBitmap() => Source.ToBitmap();
    }
}
