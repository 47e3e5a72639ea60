/*
 * Reads the software version recorded in an exported bid file's XML and compares it with the
 * version held in the plugin context, returning an empty string on a match and a message
 * otherwise.
 */
using System;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;

/// <summary>
/// 自检脚本
/// </summary>
namespace EconVersionCheck
{
    [AreaIdent("134", "", "", "1", "", "")]
    class DocumentVersionChecker : PluginBase
    {
        public override string QDImportCheck(string o, string s = "")
        {
            string QDVersion = context.QDVersion;
            string QDFilePath = ComFunction.GetEconTBFile(o); //当前清单标书导出路径
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(QDFilePath);
            string localQDVersion = ""; //标书内记录的软件版本号
            try
            {
                // A missing node or attribute throws here, and the catch turns that into a
                // message.
                localQDVersion = xmlDoc.SelectSingleNode("/TBData/Project_Info").Attributes["QB_SOFTWAREVERSION"].Value;
            }
            catch
            {
                return "标书内未获取到工程造价计算机版本";
            }
            // Exact, case-sensitive comparison.
            if (!QDVersion.Equals(localQDVersion))
            {
                return "标书与当前数据匹配器版本不对应";
            }
            // An empty string signals the check passed.
            return "";
        }
    }
}
