// The program's image resources (not in the repository). Each is a blank placeholder.
using System.Drawing;

namespace App_EncryptUtility.Properties
{
    internal class Resources
    {
        private static Bitmap Blank() { return new Bitmap(1, 1); }

        internal static Bitmap action_loadfile => Blank();
        internal static Bitmap action_output => Blank();
        internal static Bitmap action_scanqr => Blank();
        internal static Bitmap blank => Blank();
        internal static Bitmap module_encrypted => Blank();
        internal static Bitmap module_output => Blank();
        internal static Bitmap module_unencrypted => Blank();
        internal static Bitmap qr_logo => Blank();
        internal static Bitmap qr_refresh => Blank();
        internal static Bitmap qr_scanned => Blank();
        internal static Bitmap wellavio_01 => Blank();
        internal static Bitmap willlogin => Blank();
        internal static Bitmap willlogin2 => Blank();
    }
}
