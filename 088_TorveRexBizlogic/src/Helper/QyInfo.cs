/*
 * Bundles enterprise data for passing between callers: an XmlDocument exposed as ret, a date kept
 * as an unparsed string, one type and an array of types. Nothing ties DWType to arrDanWeiType, and
 * every member starts null.
 */
using System.Xml;

namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// 企业信息
    /// </summary>
    public class QyInfo
    {
        XmlDocument retDoc;
        /// <summary>
        /// 企业信息
        /// </summary>
        public XmlDocument ret
        {
            get { return this.retDoc; }
            set { this.retDoc = value; }
        }

        string date;
        /// <summary>
        /// 信息日期
        /// </summary>
        public string Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        string dwType;
        /// <summary>
        /// 企业类型
        /// </summary>
        public string DWType
        {
            get { return this.dwType; }
            set { this.dwType = value; }
        }

        /// <summary>
        /// The array is stored and returned by reference, so every holder shares and can mutate the
        /// same elements.
        /// </summary>
        string[] danWeiTypes;
        /// <summary>
        /// 企业类型集合
        /// </summary>
        public string[] arrDanWeiType
        {
            get { return this.danWeiTypes; }
            set { this.danWeiTypes = value; }
        }
    }
}
