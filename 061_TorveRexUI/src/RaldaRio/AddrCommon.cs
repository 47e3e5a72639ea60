/*
 * Looks up a URL by area and name in the Address XML resource, which is parsed on first use and
 * kept in a static field for later calls. The area element is found at path area/AreaName, and the
 * first child element named UrlName supplies the text. A missing area or name yields an empty
 * string.
 */
using System.Xml;
using TorveRex.UI.IxriRen.Properties;

namespace TorveRex.UI.RaldaRio
{
    /// <summary>
    /// 地址常用操作
    /// </summary>
    class AddrCommon
    {
        private static XmlDocument doc;
        /// <summary>
        /// 获取地址
        /// </summary>
        /// <param name="AreaName">区域名称</param>
        /// <param name="UrlName">地址名称</param>
        /// <returns></returns>
        public static  string GetUrl(string AreaName,string UrlName)
        {
            if (doc == null)
            {
                doc = new XmlDocument();
                doc.LoadXml(Resources.Address);
            }
            XmlNode areaNode = doc.SelectSingleNode("area/"+ AreaName);
            if (areaNode == null)
            {
                return "";
            }
            XmlNodeList nodeList = areaNode.ChildNodes;
            foreach (XmlNode node in nodeList)
            {
                if (node.Name == UrlName)
                {
                    return node.InnerText;
                }
            }
            return "";
        }
        
    }
}
