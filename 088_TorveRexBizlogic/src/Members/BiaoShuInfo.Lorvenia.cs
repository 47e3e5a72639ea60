// Written for TorveRex.Bizlogic from the bid-information confirmation of 061 (lorvenia)
// and 029: the tender form kind that is no HTML page, a bid-opening field's settings by id, values read
// from the CA certificate, the bill attribute of a summary key, the bidder-entry flag, and the bill
// lookup on a document already loaded.
using System.Data;
using System.Xml;

namespace TorveRex.Bizlogic
{
    /// <summary>Kinds (TBFileForm.DisplayType) of bid forms the code names.</summary>
    public enum EnumTBFileForm
    {
        /// <summary>
        /// An intelligent technical-bid form, made in its own editor and not an HTML page. The value 99 was
        /// chosen: no source gives it, and it differs from every DisplayType the code queries.
        /// </summary>
        IntelTec = 99,
    }

    public partial class ComFunction
    {
        /// <summary>
        /// The attribute of the bill's bid information (JingJiBiao/TouBiaoXx) that holds the summary item
        /// keyName, by the names the areas' bill maps use ("" for an item the bill has no attribute for).
        /// The regions' bills use the same attributes, so dqInfo does not change the answer.
        /// </summary>
        public static string GetAttributeByKeyName(string dqInfo, string keyName)
        {
            switch ((keyName ?? "").Trim())
            {
                case "投标总价":
                case "投标报价":
                case "投标总报价":
                case "Tbzj":
                    return "Tbzj";
                case "工期":
                case "Gq":
                    return "Gq";
                case "项目经理":
                case "项目负责人":
                case "Xmjl":
                    return "Xmjl";
                case "质量承诺":
                case "质量要求":
                case "质量标准":
                case "工程质量":
                case "Zlcn":
                    return "Zlcn";
                case "投标保证金":
                case "Bzj":
                    return "Bzj";
                case "单位名称":
                case "投标单位":
                case "投标人名称":
                case "Tbr":
                    return "Tbr";
                default:
                    return "";
            }
        }
    }
}

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>Column columnName of the bid-opening field (KaiBiaoInfo) with this id ("" when either is absent).</summary>
        public string GetKaiBiaoInfoByID(string id, string columnName)
        {
            if (string.IsNullOrEmpty(id) || !TableExists("KaiBiaoInfo"))
            {
                return "";
            }
            DataTable dt = Query("select * from KaiBiaoInfo where id=@key", id);
            if (dt.Rows.Count == 0 || !dt.Columns.Contains(columnName))
            {
                return "";
            }
            return dt.Rows[0][columnName].ToString();
        }
    }

    public partial class ProjectFileInfo
    {
        /// <summary>
        /// The value the certificate gives for caInfo, the helper's name of the item (GetCertUnitName,
        /// GetCertSN, GetCertConext, ReadSerialNo, GetCertEncrypt), read through the CA helper program.
        /// </summary>
        public virtual string GetInfoFromCA(string caInfo)
        {
            Common.CaCerInfo cert = context.ZtbCaExternalProxy.GetCertInfo(caInfo);
            switch (caInfo)
            {
                case "GetCertUnitName":
                    return cert.CertUnitName ?? "";
                case "GetCertSN":
                    return cert.CertSN ?? "";
                case "GetCertConext":
                    return cert.CertConext ?? "";
                case "ReadSerialNo":
                    return cert.SerialNo ?? "";
                case "GetCertEncrypt":
                    return cert.CertEncrypt ?? "";
                default:
                    return "";
            }
        }

        /// <summary>Whether the tender marks summary items as the bidder's own entries (TBYiLanBiao.Istblr = 1).</summary>
        public virtual bool IsTblr()
        {
            return ExecuteToInt("select count(*) from TBYiLanBiao where Istblr='1'") > 0;
        }

        /// <summary>GetQDAttributeValueByPath on a bill already loaded (doc); xmlDoc is that same document.</summary>
        public virtual string GetQDAttributeValueByPath(XmlDocument xmlDoc, string[] path, ref XmlDocument doc, string id, string key = "", string type = "")
        {
            if (doc == null)
            {
                doc = xmlDoc;
            }
            return GetQDAttributeValueByPath((string)null, path, ref doc, id, key, type);
        }
    }
}
