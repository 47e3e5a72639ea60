// TorveRex.UI.Properties.Resources (the designer class; no .resx or images are in the
// repository). Each image is a blank placeholder; text resources are empty.
using System.Drawing;

namespace TorveRex.UI.Properties
{
    internal class Resources
    {
        private static Bitmap Blank() { return new Bitmap(1, 1); }

        internal static Bitmap Kszj_Fail { get { return Blank(); } }
        internal static Bitmap Kszj_Load_background { get { return Blank(); } }
        internal static Bitmap Kszj_Success { get { return Blank(); } }
        internal static Bitmap Kszj_Wait { get { return Blank(); } }
        internal static Bitmap Kszj_load { get { return Blank(); } }
        internal static Bitmap NormalSignOff { get { return Blank(); } }
        internal static Bitmap NormalSignOn { get { return Blank(); } }
        internal static string ProductionRequirementXml { get { return string.Empty; } }
        internal static Bitmap QDKszj { get { return Blank(); } }
        internal static Bitmap QDKszj_vip { get { return Blank(); } }
        internal static Bitmap QDUpload { get { return Blank(); } }
        internal static Bitmap Signing { get { return Blank(); } }
        internal static Bitmap SmartSignEquityBkg { get { return Blank(); } }
        internal static Bitmap SmartSignOff { get { return Blank(); } }
        internal static Bitmap SmartSignOn { get { return Blank(); } }
        internal static Bitmap SmartSignVipOff { get { return Blank(); } }
        internal static Bitmap SmartSignVipOn { get { return Blank(); } }
        internal static Bitmap Vector { get { return Blank(); } }
        internal static Bitmap checkTitleQues { get { return Blank(); } }
        internal static Bitmap checkTitleRight { get { return Blank(); } }
        internal static Bitmap checkTitleWrong { get { return Blank(); } }
        internal static Bitmap combox_Down { get { return Blank(); } }
        internal static Bitmap combox_Up { get { return Blank(); } }
        internal static Bitmap error { get { return Blank(); } }
        internal static Bitmap error_s { get { return Blank(); } }
        internal static Bitmap exclamation { get { return Blank(); } }
        internal static Bitmap finish { get { return Blank(); } }
        internal static Bitmap frmGiftedRightsMain { get { return Blank(); } }
        internal static Bitmap frmGiftedRightsMainBtn { get { return Blank(); } }
        internal static Bitmap gou { get { return Blank(); } }
        internal static Bitmap loading { get { return Blank(); } }
        internal static Bitmap msgInformation { get { return Blank(); } }
        internal static Bitmap noImportFile { get { return Blank(); } }
        internal static Bitmap noQB { get { return Blank(); } }
        internal static Bitmap normal { get { return Blank(); } }
        internal static Bitmap progress_0 { get { return Blank(); } }
        internal static Bitmap progress_2 { get { return Blank(); } }
        internal static Bitmap requirement { get { return Blank(); } }
        internal static Bitmap search { get { return Blank(); } }
        internal static Bitmap shadow { get { return Blank(); } }
        internal static Bitmap startQBIcon { get { return Blank(); } }
        internal static Bitmap success_s { get { return Blank(); } }
        internal static Bitmap view_Hover { get { return Blank(); } }
        internal static Bitmap warning_s { get { return Blank(); } }
        internal static Bitmap wrong { get { return Blank(); } }
    }
}
