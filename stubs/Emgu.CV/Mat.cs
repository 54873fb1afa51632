// Minimal replacement of the Emgu.CV members this program calls, not the real library:
// a frame of 8-bit BGR pixels.
using System;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    public class Mat : IDisposable
    {
        // Three-channel BGR pixels, or null while the Mat is empty.
        internal PixelBuffer Pixels { get; set; }

        public bool IsEmpty => Pixels == null;

        /// <summary>Deep copy; the destination takes this Mat's size.</summary>
        public void CopyTo(Mat dst) => (dst ?? throw new ArgumentNullException(nameof(dst))).Pixels = Pixels?.Clone();

        public Image<TColor, TDepth> ToImage<TColor, TDepth>()
            where TColor : struct, IColor
            where TDepth : new()
        {
            if (IsEmpty) throw new InvalidOperationException("The Mat is empty.");
            return new Image<TColor, TDepth>(Pixels.ConvertTo(default(TColor).Dimension));
        }

        public void Dispose() => Pixels = null;
    }
}
