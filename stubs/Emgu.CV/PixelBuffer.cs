// Minimal replacement of the Emgu.CV members this program calls, not the real library:
// the pixel storage and pixel operations behind Mat, Image and CvInvoke.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    /// <summary>
    /// 8-bit interleaved pixels, row after row without padding; three channels are in BGR order.
    /// Operations that return a buffer return a new one.
    /// </summary>
    internal sealed class PixelBuffer
    {
        public readonly int Width, Height, Channels;
        public readonly byte[] Data;

        public PixelBuffer(int width, int height, int channels, byte[] data = null)
        {
            if (width <= 0 || height <= 0) throw new ArgumentOutOfRangeException(nameof(width), "Width and height must be positive.");
            Width = width;
            Height = height;
            Channels = channels;
            Data = data ?? new byte[width * height * channels];
        }

        public Rectangle Bounds => new Rectangle(0, 0, Width, Height);

        public PixelBuffer Clone() => new PixelBuffer(Width, Height, Channels, (byte[])Data.Clone());

        public static PixelBuffer Load(string fileName)
        {
            using (var bitmap = new Bitmap(fileName))
            {
                return FromBitmap(bitmap);
            }
        }

        public static PixelBuffer FromBitmap(Bitmap bitmap)
        {
            var result = new PixelBuffer(bitmap.Width, bitmap.Height, 3);
            result.CopyRows(bitmap, true);
            return result;
        }

        // One channel becomes grey RGB.
        public Bitmap ToBitmap()
        {
            var bitmap = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
            (Channels == 3 ? this : ConvertTo(3)).CopyRows(bitmap, false);
            return bitmap;
        }

        // LockBits hands out any bitmap as 24bpp BGR rows (alpha dropped); rows are padded to the stride.
        private void CopyRows(Bitmap bitmap, bool read)
        {
            BitmapData locked = bitmap.LockBits(Bounds, read ? ImageLockMode.ReadOnly : ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            try
            {
                for (int y = 0, row = Width * 3; y < Height; y++)
                {
                    if (read)
                    {
                        Marshal.Copy(locked.Scan0 + y * locked.Stride, Data, y * row, row);
                    }
                    else
                    {
                        Marshal.Copy(Data, y * row, locked.Scan0 + y * locked.Stride, row);
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(locked);
            }
        }

        public PixelBuffer Crop(Rectangle area) => Map(area.Width, area.Height, Channels, (x, y, c) => At(area.X + x, area.Y + y, c));

        public void Paste(Rectangle area, PixelBuffer part)
        {
            Check(area, part, Channels);
            Update(area, (i, v) => part.Data[i]);
        }

        private byte At(int x, int y, int c) => Data[(y * Width + x) * Channels + c];

        // A new buffer of the given size whose values are f(x, y, channel), rounded and saturated.
        private PixelBuffer Map(int width, int height, int channels, Func<int, int, int, double> f)
        {
            var result = new PixelBuffer(width, height, channels);
            for (int y = 0, i = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    for (int c = 0; c < channels; c++, i++)
                    {
                        double v = f(x, y, c);
                        result.Data[i] = v <= 0 ? (byte)0 : v >= 255 ? (byte)255 : (byte)(v + 0.5);
                    }
                }
            }
            return result;
        }

        // Colour to grey is 0.299R + 0.587G + 0.114B; grey to colour repeats the value; alpha is 255.
        public PixelBuffer ConvertTo(int channels)
        {
            if (channels == Channels) return Clone();
            return Map(Width, Height, channels, (x, y, c) =>
                channels == 1 ? (At(x, y, 2) * 299 + At(x, y, 1) * 587 + At(x, y, 0) * 114) / 1000.0
                : c == 3 ? (Channels == 4 ? At(x, y, 3) : 255)
                : At(x, y, Channels == 1 ? 0 : c));
        }

        // Bicubic resize (a = -0.75); edge pixels are repeated past the border.
        public PixelBuffer Resize(int width, int height)
        {
            return Map(width, height, Channels, (x, y, c) =>
            {
                double sx = (x + 0.5) * Width / width - 0.5, sy = (y + 0.5) * Height / height - 0.5, sum = 0;
                int x0 = (int)Math.Floor(sx), y0 = (int)Math.Floor(sy);
                for (int j = -1; j <= 2; j++)
                {
                    for (int i = -1; i <= 2; i++)
                    {
                        sum += Cubic(sx - x0 - i) * Cubic(sy - y0 - j) * At(Clamp(x0 + i, Width), Clamp(y0 + j, Height), c);
                    }
                }
                return sum;
            });
        }

        private static double Cubic(double d)
        {
            const double A = -0.75;
            d = Math.Abs(d);
            return d <= 1 ? ((A + 2) * d - (A + 3)) * d * d + 1 : d < 2 ? ((A * d - 5 * A) * d + 8 * A) * d - 4 * A : 0;
        }

        // Gaussian blur with the binomial kernel of an odd size: 3 gives [1 2 1] / 4 each way.
        public PixelBuffer SmoothGaussian(int size)
        {
            if (size < 1 || size % 2 == 0) throw new ArgumentException("The kernel size must be odd and positive.", nameof(size));
            var kernel = new double[size];
            for (int k = 0; k < size; k++)
            {
                kernel[k] = k == 0 ? 1 : kernel[k - 1] * (size - k) / k;
            }
            double norm = Math.Pow(4, size - 1);
            return Map(Width, Height, Channels, (x, y, c) =>
            {
                double sum = 0;
                for (int j = 0; j < size; j++)
                {
                    for (int i = 0; i < size; i++)
                    {
                        sum += kernel[i] * kernel[j] * At(Reflect(x + i - size / 2, Width), Reflect(y + j - size / 2, Height), c);
                    }
                }
                return sum / norm;
            });
        }

        public PixelBuffer ThresholdBinaryInv(MCvScalar threshold, MCvScalar maxValue) =>
            Map(Width, Height, Channels, (x, y, c) => At(x, y, c) > threshold[c] ? 0 : maxValue[c]);

        // 3x3 minimum filter, repeated; pixels outside the image are left out.
        public PixelBuffer Erode(int iterations)
        {
            PixelBuffer current = Clone();
            for (int n = 0; n < iterations; n++)
            {
                current = Map(Width, Height, Channels, (x, y, c) =>
                {
                    byte min = 255;
                    for (int j = Math.Max(0, y - 1); j <= Math.Min(Height - 1, y + 1); j++)
                    {
                        for (int i = Math.Max(0, x - 1); i <= Math.Min(Width - 1, x + 1); i++)
                        {
                            min = Math.Min(min, current.At(i, j, c));
                        }
                    }
                    return min;
                });
            }
            return current;
        }

        public PixelBuffer Not() => Map(Width, Height, Channels, (x, y, c) => 255 - At(x, y, c));

        // Sets the area's pixels where the one-channel, area-sized mask is not zero (all if null).
        public void SetValue(Rectangle area, MCvScalar colour, PixelBuffer mask)
        {
            if (mask != null) Check(area, mask, 1);
            byte[] value = Map(1, 1, Channels, (x, y, c) => colour[c]).Data;
            Update(area, (i, v) => mask == null || mask.Data[i / Channels] != 0 ? value[i % Channels] : v);
        }

        // Fills the part of the area that lies inside the buffer.
        public void Fill(Rectangle area, MCvScalar colour)
        {
            area.Intersect(Bounds);
            if (area.Width > 0 && area.Height > 0) SetValue(area, colour, null);
        }

        // Bitwise OR of the area with an area-sized buffer.
        public void Or(Rectangle area, PixelBuffer other)
        {
            Check(area, other, Channels);
            Update(area, (i, v) => (byte)(v | other.Data[i]));
        }

        // Replaces each byte of the area, in place, with f(index within the area, old value).
        private void Update(Rectangle area, Func<int, byte, byte> f)
        {
            for (int y = 0, i = 0, row = area.Width * Channels; y < area.Height; y++)
            {
                for (int x = 0, o = ((area.Y + y) * Width + area.X) * Channels; x < row; x++, i++, o++)
                {
                    Data[o] = f(i, Data[o]);
                }
            }
        }

        private static void Check(Rectangle area, PixelBuffer part, int channels)
        {
            if (part.Width != area.Width || part.Height != area.Height || part.Channels != channels)
            {
                throw new ArgumentException($"Expected a {area.Width}x{area.Height} image with {channels} channel(s), got {part.Width}x{part.Height} with {part.Channels}.");
            }
        }

        private static int Clamp(int i, int n) => i < 0 ? 0 : i >= n ? n - 1 : i;

        // Mirrors without repeating the edge pixel (one reflection, then clamped).
        private static int Reflect(int i, int n) => Clamp(n == 1 ? 0 : i < 0 ? -i : i >= n ? 2 * n - 2 - i : i, n);
    }
}
