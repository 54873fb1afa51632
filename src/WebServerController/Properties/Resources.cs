using System.Drawing;
using System.IO;

namespace WebServerController.Properties
{
    /// <summary>
    /// Images embedded in the executable; each read gives a new object.
    /// </summary>
    internal static class Resources
    {
        private static Stream Read(string name)
        {
            // The name must match the embedded resource exactly. If none matches, the stream is
            // null and the constructor below fails.
            return typeof(Resources).Assembly.GetManifestResourceStream("WebServerController.Properties." + name);
        }

        /// <summary>
        /// Each access builds a new object, which the caller owns and disposes.
        /// </summary>
        internal static Icon AI_white_64x64 => new Icon(Read("AI_white_64x64.ico"));
        internal static Bitmap boot => new Bitmap(Read("boot.png"));
        internal static Bitmap loading => new Bitmap(Read("loading.png"));
        internal static Bitmap portclosed => new Bitmap(Read("portclosed.png"));
        internal static Bitmap lostconnection => new Bitmap(Read("lostconnection.png"));
    }
}
