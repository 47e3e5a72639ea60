// The strongly typed resource class of TorveRex.UI.IxriRen (its .resx and
// images are not in the repository). Each image is a blank placeholder. The data resources' contents are not
// in the sources either: each XML list is an empty document of the root its reader selects, the city
// database an empty file, the notice and pledge pages empty text.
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

        /// <summary>Service addresses per area (area/&lt;AreaName&gt;/&lt;UrlName&gt;), read by AddrCommon.</summary>
        internal static string Address { get { return "<area />"; } }

        /// <summary>The city/district code database CheckZaiJian unpacks to its dbPath.</summary>
        internal static byte[] CityCode { get { return new byte[0]; } }

        /// <summary>The Changzhou notice page frmAgree_SJ_NT writes beside the area folder.</summary>
        internal static string 投标工具友情提醒_常州 { get { return string.Empty; } }

        /// <summary>The bidder's pledge pages frmAgree (DQXuZhou) writes per tool edition.</summary>
        internal static string 投标人承诺_标桥 { get { return string.Empty; } }
        internal static string 投标人承诺_蔓延 { get { return string.Empty; } }
        internal static string 投标人承诺_诚公 { get { return string.Empty; } }

        /// <summary>The project database upgrade scripts (/sqls/item with a version attribute).</summary>
        internal static string sql_js { get { return "<sqls />"; } }

        /// <summary>The Xuzhou pages of the nodes 企业获奖 and 单位基本信息 (their content is not in the sources: empty pages).</summary>
        internal static byte[] 企业获奖_徐州 { get { return System.Text.Encoding.UTF8.GetBytes("<html><body></body></html>"); } }

        internal static byte[] 单位基本信息_徐州 { get { return System.Text.Encoding.UTF8.GetBytes("<html><body></body></html>"); } }

        /// <summary>The scoring-method names by Area and Code (PBBFs/*).</summary>
        internal static string PBBFCode { get { return "<PBBFs />"; } }
    }
}
