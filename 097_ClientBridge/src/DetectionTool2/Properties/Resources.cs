// DetectionTool2's region pictures (the resources are not in the repository): blank placeholders.
using System.Drawing;

namespace DetectionTool2.Properties
{
    internal class Resources
    {
        internal static Bitmap shandong2 { get { return new Bitmap(1, 1); } }
        internal static Bitmap shandong3 { get { return new Bitmap(1, 1); } }
        internal static Bitmap zenbeno3 { get { return new Bitmap(1, 1); } }
        internal static Bitmap hubei2 { get { return new Bitmap(1, 1); } }
        internal static Bitmap nmg { get { return new Bitmap(1, 1); } }
    }
}
