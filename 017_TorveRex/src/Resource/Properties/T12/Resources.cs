// The T12 theme's resource class (only T9's Designer is in the sources, and no
// .resx or image files exist). Each image is a blank placeholder.
using System.Drawing;

namespace TorveRex.Resource.Properties.T12
{
    internal class Resources
    {
        internal static Bitmap UserBkg_T12 { get { return new Bitmap(1, 1); } }

        internal static Bitmap btnOpenPrj_T12 { get { return new Bitmap(1, 1); } }

        internal static Bitmap btnAddPrj_T12 { get { return new Bitmap(1, 1); } }

        internal static Bitmap Wechat_0_T12 { get { return new Bitmap(1, 1); } }

        internal static Bitmap Wechat_1_T12 { get { return new Bitmap(1, 1); } }

        internal static Bitmap Icon_KF_T12 { get { return new Bitmap(1, 1); } }

        internal static Bitmap Icon_Phone_T12 { get { return new Bitmap(1, 1); } }
    }
}
