// The program's image resources (not in the repository). Each is a blank placeholder.
using System.Drawing;

namespace App_SignUtility.Properties
{
    internal class Resources
    {
        private static Bitmap Blank() { return new Bitmap(1, 1); }

        internal static Bitmap action_cancel => Blank();
        internal static Bitmap action_loadfile => Blank();
        internal static Bitmap action_output => Blank();
        internal static Bitmap action_sign => Blank();
        internal static Bitmap action_stop => Blank();
        internal static Bitmap appcommon => Blank();
        internal static Bitmap appexpert => Blank();
        internal static Bitmap apptenderer => Blank();
    }
}
