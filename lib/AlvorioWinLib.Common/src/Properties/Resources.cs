// Resources of AlvorioWinLib.Common: the message-box icons and the home windows'
// images. The images are not in the repository, so each is a blank placeholder.
using System.Drawing;

namespace AlvorioWinLib.Common.Properties
{
    public static class Resources
    {
        private static Bitmap Blank() { return new Bitmap(1, 1); }

        public static Bitmap msgOK { get { return Blank(); } }
        public static Bitmap msgError { get { return Blank(); } }
        public static Bitmap msgWarn { get { return Blank(); } }
        public static Bitmap msgInformation { get { return Blank(); } }
        public static Bitmap msgQuestion { get { return Blank(); } }
        public static Bitmap msgBoxclose { get { return Blank(); } }
        public static Bitmap msgBoxclose_hover { get { return Blank(); } }
        public static Bitmap homeTopBg_blue { get { return Blank(); } }
        public static Bitmap close { get { return Blank(); } }
        public static Bitmap close_Hover { get { return Blank(); } }
        public static Bitmap min { get { return Blank(); } }
        public static Bitmap min_Hover { get { return Blank(); } }
        public static Bitmap max_Hover { get { return Blank(); } }
        public static Bitmap normal_Hover { get { return Blank(); } }
        public static Bitmap more { get { return Blank(); } }
        public static Bitmap more_Hover { get { return Blank(); } }
        public static Bitmap max { get { return Blank(); } }
        public static Bitmap normal { get { return Blank(); } }
        public static Bitmap welcomelogo { get { return Blank(); } }
        public static Bitmap manualbutton { get { return Blank(); } }
    }
}
