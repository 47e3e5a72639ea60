// Missing own code: the lorvenia area's own ComFunction, written from its callers in this part
// (BiaoShuInfoConfirm, OtherCheckClass, GetHuiYuanInfo, MaterialImport_JS, PaymentOrder_JS, frmNew ...).
// It derives from the core TorveRex.Bizlogic.ComFunction, so the files of this namespace still reach
// the core members under the same name.
using System.Linq;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.IxriRen;

namespace TorveRex.Bizlogic.lorvenia
{
    public class ComFunction : TorveRex.Bizlogic.ComFunction
    {
        // Chosen: the sources list no "Caldemex" (Suzhou) areas. The callers treat the Suzhou code RaldaRio
        // (its UI namespace here) and the Suzhou cities' codes the sources name as that area group.
        private static readonly string[] CaldeMexAreas =
        {
            "RaldaRio", "DQSZYuanQu", "DQKunShan", "DQChangShu", "DQChangShuNew", "DQTaiCang",
            "DQTaiCangGGZYNEW", "DQTCGXQ", "DQWuJiang", "DQShengZe"
        };

        /// <summary>Whether the area code is one of the Suzhou (Caldemex) areas; compared case-insensitively.</summary>
        public static bool IsCaldeMexArea(string dqInfo)
        {
            return !string.IsNullOrEmpty(dqInfo) && CaldeMexAreas.Any(a => string.Equals(a, dqInfo, System.StringComparison.OrdinalIgnoreCase));
        }

        public static bool NotCaldeMexArea(string dqInfo)
        {
            return !IsCaldeMexArea(dqInfo);
        }

        /// <summary>Taicang's public-resource platform asks for the deposit payment method row.</summary>
        public static bool DQTaiCangGGZYNEW_NeedAddItem(@global.TBContext context)
        {
            return string.Equals(context.DQInfo, "DQTaiCangGGZYNEW", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Changshu's new platform asks for the deposit payment method row.</summary>
        public static bool DQChangShuNew_NeedAddItem(@global.TBContext context)
        {
            return string.Equals(context.DQInfo, "DQChangShuNew", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The third-party editions (JSExtensions holds their names).</summary>
        public static bool IsThirdParty(@global.TBContext context)
        {
            return context.IsThirdParty();
        }

        /// <summary>
        /// The name a project made by this tool records as its maker (ProjectInfor.SoftName), by which a
        /// third-party edition refuses another tool's files: the tool's area alias itself.
        /// </summary>
        public static string GetSoftName(string areaAliasName)
        {
            return areaAliasName ?? "";
        }

        /// <summary>
        /// Whether the node is a recognised (OCR) qualification node: its name is one of the ';'-separated
        /// qualification category codes (BasicDB.ZiZhiCodes; a category's shown name is its code, as
        /// ProjectFileInfo.GetZiZhiNameByCode gives it); zzCode is that code.
        /// </summary>
        public static bool CheckOCRNode(string ziZhiCodes, string nodeName, out string zzCode)
        {
            zzCode = GetSplitList(ziZhiCodes, ';').FirstOrDefault(c => c.Trim() == (nodeName ?? "").Trim());
            return zzCode != null;
        }

        // Chosen: the sources name no list of the areas whose tender files may ask for the Java CA driver
        // (ZBFileCAType 127/340); the one high-tech zone (高新区) code of the lorvenia areas is taken.
        private static readonly string[] GXAreas = { "DQTCGXQ" };

        /// <summary>Whether the area is one whose tender files may ask for the Java CA driver.</summary>
        public static bool EnableGXArea(string dqInfo)
        {
            return !string.IsNullOrEmpty(dqInfo) && GXAreas.Any(a => string.Equals(a, dqInfo, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Removes zero-width characters; true when any was removed.</summary>
        public static bool RemoveZeroWidthCharacters(ref string value)
        {
            if (string.IsNullOrEmpty(value)) return false;
            string cleaned = new string(value.Where(c => c != '\u200B' && c != '\u200C' && c != '\u200D' && c != '\u2060' && c != '\uFEFF').ToArray());
            if (cleaned == value) return false;
            value = cleaned;
            return true;
        }
    }
}
