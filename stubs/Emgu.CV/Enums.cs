// Minimal replacement of the Emgu.CV members this program calls, not the real library:
// only the enum values the program uses.
namespace Emgu.CV.CvEnum
{
    public enum CapProp
    {
        FrameWidth,
        FrameHeight
    }

    public enum FontFace
    {
        HersheyComplex
    }

    public enum Inter
    {
        Cubic
    }
}
