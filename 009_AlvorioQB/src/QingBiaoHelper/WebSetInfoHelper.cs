/*
 * Looks up a website setting by key in the encrypted WebConfigFile.xml beside the program, read
 * through XmlHelper's decrypting constructor.
 */
using Alvorio.QB.QingBiaoCommon;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System;
namespace Alvorio.QB.QingBiaoHelper
{
    public class WebSetInfoHelper
    {
        public static string GetUrl(string Key)
        {
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "WebConfigFile.xml";
                XmlHelper xmlHelper = new XmlHelper(path, 1);
                // A missing node or value attribute, an unreadable file, or a key containing a
                // single quote raises an exception here that is logged and turned into "".
                return xmlHelper.doc.SelectSingleNode("root/WebSite/add[@key='" + Key + "']").Attributes["value"].Value;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("清标配置文件有问题：" + ex.Message.ToString());
                return string.Empty;
            }
        }
    }
}
