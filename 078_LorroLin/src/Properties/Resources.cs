// Own code of LorroLin written for the build: Properties.Resources (the .resx and its images are not in the
// repository). Images are blank placeholders.
using System.Drawing;

namespace LorroLin.Properties
{
    internal static class Resources
    {
        internal static Bitmap close { get { return new Bitmap(1, 1); } }
    }
}
