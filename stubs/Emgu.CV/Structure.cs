// Minimal replacement of the Emgu.CV members this program calls, not the real library:
// the colour types and the scalar they hand to the pixel operations.
namespace Emgu.CV.Structure
{
    /// <summary>Up to four channel values; for colours V0..V2 are blue, green, red and V3 is alpha.</summary>
    public struct MCvScalar
    {
        public double V0, V1, V2, V3;

        public MCvScalar(double v0, double v1 = 0, double v2 = 0, double v3 = 0) => (V0, V1, V2, V3) = (v0, v1, v2, v3);

        internal double this[int channel] => channel == 0 ? V0 : channel == 1 ? V1 : channel == 2 ? V2 : channel == 3 ? V3 : 0;
    }

    /// <summary>A pixel colour type: its channel count and its values.</summary>
    public interface IColor
    {
        int Dimension { get; }
        MCvScalar MCvScalar { get; }
    }

    public struct Bgr : IColor
    {
        public Bgr(double blue, double green, double red) => MCvScalar = new MCvScalar(blue, green, red);
        public int Dimension => 3;
        public MCvScalar MCvScalar { get; }
    }

    public struct Bgra : IColor
    {
        public Bgra(double blue, double green, double red, double alpha) => MCvScalar = new MCvScalar(blue, green, red, alpha);
        public int Dimension => 4;
        public MCvScalar MCvScalar { get; }
    }

    public struct Gray : IColor
    {
        public Gray(double intensity) => MCvScalar = new MCvScalar(intensity);
        public int Dimension => 1;
        public MCvScalar MCvScalar { get; }
    }
}
