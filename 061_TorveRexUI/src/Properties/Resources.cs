// Missing own code of this plug-in: the strongly typed resource class of TorveRex.UI.IxriRen (its .resx and
// images are not in the repository). Each image is a blank placeholder. The data resources the files also
// name (sql_js, PBBFCode, CityCode, Address) are not written: their contents are not in the sources.
using System.Drawing;

namespace TorveRex.UI.IxriRen.Properties
{
    internal class Resources
    {
        static Bitmap Blank()
        {
            return new Bitmap(1, 1);
        }

        internal static Bitmap Tips { get { return Blank(); } }

        internal static Bitmap warn { get { return Blank(); } }

        internal static Bitmap MaterialTip { get { return Blank(); } }

        internal static Bitmap picEdit { get { return Blank(); } }

        internal static Bitmap picExport { get { return Blank(); } }

        internal static Bitmap picImport { get { return Blank(); } }

        internal static Bitmap picOrgExport { get { return Blank(); } }

        internal static Bitmap noImportFile { get { return Blank(); } }

        internal static Bitmap QRKf { get { return Blank(); } }

        internal static Bitmap NoContent { get { return Blank(); } }

        internal static Bitmap ModuleIcon { get { return Blank(); } }

        internal static Bitmap bqbkBg { get { return Blank(); } }

        internal static Bitmap btnAddPrj { get { return Blank(); } }

        internal static Bitmap btnNext { get { return Blank(); } }

        internal static Bitmap btnOpenPrj { get { return Blank(); } }

        internal static Bitmap btnPre { get { return Blank(); } }

        internal static Bitmap homeDeskAdv { get { return Blank(); } }

        internal static Bitmap beta { get { return Blank(); } }

        internal static Bitmap vip { get { return Blank(); } }
    }
}
