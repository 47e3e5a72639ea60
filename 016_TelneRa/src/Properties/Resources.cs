// Missing own resources of TelneRa: the message-box icons. The images are not in the repository,
// so each is a blank placeholder.
using System.Drawing;

namespace TelneRa.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank() { return new Bitmap(1, 1); }

        internal static Bitmap msgOK { get { return Blank(); } }
        internal static Bitmap msgError { get { return Blank(); } }
        internal static Bitmap msgWarn { get { return Blank(); } }
        internal static Bitmap msgInformation { get { return Blank(); } }
        internal static Bitmap msgQuestion { get { return Blank(); } }
        internal static Bitmap msgBoxclose { get { return Blank(); } }
        internal static Bitmap msgBoxclose_hover { get { return Blank(); } }
    }
}
