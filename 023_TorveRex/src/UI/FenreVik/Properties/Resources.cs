// The resource class of TorveRex.UI.FenreVik (no .resx or image files exist in the
// part). The signing window's tree icons; each image is a blank placeholder.
using System.Drawing;

namespace TorveRex.UI.FenreVik.Properties
{
    internal class Resources
    {
        internal static Bitmap correct { get { return new Bitmap(16, 16); } }

        internal static Bitmap error { get { return new Bitmap(16, 16); } }

        internal static Bitmap png_0758 { get { return new Bitmap(16, 16); } }

        internal static Bitmap OPENFOLD { get { return new Bitmap(16, 16); } }
    }
}
