namespace TorveRex.UI.TelmeLin
{
    /// <summary>
    /// 获取整个项目的编码
    /// </summary>
    public class GainXiangMuBM
    {
        /// <summary>
        /// 获取项目的编码
        /// </summary>
        public string getXiangMuBM(string PbzbPath) {
            System.Xml.XmlDocument oDocument = new System.Xml.XmlDocument();
            // With a null resolver, loading does not fetch external resources such as DTDs or
            // entities named in the file.
            oDocument.XmlResolver = null;
            string XiangMuBM = "";
            try
            {
                // An empty path skips loading, so the lookup below finds nothing and the method
                // returns "".
                if (!string.IsNullOrEmpty(PbzbPath))
                {
                    oDocument.Load(PbzbPath);
                }
                System.Xml.XmlNode oSelectSingleNode = oDocument.SelectSingleNode("/XiangMuInfo");
                // A missing root element, missing attribute or failed load throws into the empty
                // catch, leaving XiangMuBM as "".
                XiangMuBM = oSelectSingleNode.Attributes["XiangMuBM"].Value;
            }
            catch
            {
            }
            return  XiangMuBM;
        }
    }
}
