// The lorvenia area's own ComFunction, written from its callers in this part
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

        /// <summary>Removes zero-width characters; true when any was removed.</summary>
        public static bool RemoveZeroWidthCharacters(ref string value)
        {
            if (string.IsNullOrEmpty(value)) return false;
            string cleaned = new string(value.Where(c => c != '\u200B' && c != '\u200C' && c != '\u200D' && c != '\u2060' && c != '\uFEFF').ToArray());
            if (cleaned == value) return false;
            value = cleaned;
            return true;
        }

        /// <summary>The area takes the Guangxi CA (its tender files of CA type 127/340 are signed with the Java
        /// CA): a code or name naming Guangxi (the rule is chosen: the area list is not in the sources).</summary>
        public static bool EnableGXArea(string area)
        {
            return !string.IsNullOrEmpty(area) && (area.IndexOf("GuangXi", System.StringComparison.OrdinalIgnoreCase) >= 0 || area.Contains("广西"));
        }

        /// <summary>The node is one of the qualification (OCR) categories of ziZhiCodes (";"-separated): the
        /// category code whose name the node bears (the code is the name: the table is not in the sources).</summary>
        public static bool CheckOCRNode(string ziZhiCodes, string nodeName, out string ziZhiCode)
        {
            ziZhiCode = GetSplitList(ziZhiCodes, ';').FirstOrDefault(c => !string.IsNullOrEmpty(c) && (nodeName ?? "").Contains(c));
            return ziZhiCode != null;
        }

        /// <summary>Puts the value into a page element: the value of an input, select or text area, else its
        /// text; with raiseChange the element's onchange runs as if the user had typed it.</summary>
        public static void SetElementValue(string value, System.Windows.Forms.HtmlElement element, bool raiseChange)
        {
            string tag = (element.TagName ?? "").ToLower();
            if (tag == "input" || tag == "select" || tag == "textarea")
            {
                element.SetAttribute("value", value);
            }
            else
            {
                element.InnerText = value;
            }
            if (raiseChange)
            {
                element.RaiseEvent("onchange");
            }
        }
    }
}
