/*
 * Reads one amount from the XML at xmlpath and returns it under the key financiallist_jine, for
 * use as an electronic-signature positioning keyword.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;
using SchemaCheck;

namespace SignatureKeywords
{
    [AreaIdent("350", "", "", "1", "", "")]
    internal class SignatureKeywordProvider : PluginBase
    {
        /// <summary>
        /// 电子签章定位关键词
        /// </summary>
        public override Dictionary<string, string> GetSpecialKeyValue(string xmlpath)
        {
            Dictionary<string, string> keyCount = new Dictionary<string, string>();
            decimal totalNumRmb = 0;
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the loader from fetching external resources referenced by the
            // file.
            doc.XmlResolver = null;
            doc.Load(xmlpath);
            // The amount is read only when bgsfdlbzj has the value "0"; otherwise the key still
            // gets "0". A missing node or attribute raises NullReferenceException.
            if (doc.SelectSingleNode("tszh/sbb/bgsfdlbzj").Attributes["value"].Value.Equals("0"))
            {
                // A decimal keeps its scale, so "1234.50" is returned as "1234.50".
                totalNumRmb = Convert.ToDecimal(doc.SelectSingleNode("tszh/jczj/financiallist_jine").Attributes["totalnumrmb"].Value);
            }
            keyCount.Add("financiallist_jine", totalNumRmb.ToString());
            return keyCount;
        }
    }
}
