/*
 * Holds one result row of a shared cloud bill-item query as a plain property bag deriving from
 * ModelBase. Each public property only reads and writes its own private backing field, so setting
 * a value runs no validation, conversion or other call from this class. Code, name, feature text,
 * unit, price, source, record ID and project name are strings. The quantity is a decimal, and the
 * similar count, calculation mode and state are integers. One PriceListEntry hangs off each row
 * through Items.
 */
using System.Xml.Serialization;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    /// <summary>
    /// 共用云清单查询结果
    /// </summary>
    public class ChannelInfo : ModelBase
    {
        /// <summary>
        /// Starts as true, so a new instance has IsEnabled set unless a caller clears it.
        /// </summary>
        bool tx = true;
        /// <summary>
        /// 是否调用排名接口
        /// </summary>
        public bool IsEnabled
        {
            get { return tx; }
            set { tx = value; }
        }

        string qdtz;
        /// <summary>
        /// 清单特征
        /// </summary>
        public string ChannelRemark
        {
            get { return qdtz; }
            set { qdtz = value; }
        }

        string qdbm;
        /// <summary>
        /// 清单编码
        /// </summary>
        public string ChannelCode
        {
            get { return qdbm; }
            set { qdbm = value; }
        }

        string qdmc;
        /// <summary>
        /// 清单名称
        /// </summary>
        public string ChannelName
        {
            get { return qdmc; }
            set { qdmc = value; }
        }

        /// <summary>
        /// Quantity is a decimal but UnitPrice is text, so the price must be parsed before the two
        /// can be multiplied.
        /// </summary>
        decimal sl;
        /// <summary>
        /// 工程量
        /// </summary>
        public decimal Quantity
        {
            get { return sl; }
            set { sl = value; }
        }

        string dw;
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return dw; }
            set { dw = value; }
        }

        string dj;
        /// <summary>
        /// 单价
        /// </summary>
        public string UnitPrice
        {
            get { return dj; }
            set { dj = value; }
        }

        string qdfrom;
        /// <summary>
        /// 数据来源
        /// </summary>
        public string QdFrom
        {
            get { return qdfrom; }
            set { qdfrom = value; }
        }

        string sjxid;
        /// <summary>
        /// 记录ID
        /// </summary>
        public string RowID
        {
            get { return sjxid; }
            set { sjxid = value; }
        }

        /// <summary>
        /// The public name Match is what reads and writes the project-name field companyName; no
        /// property here is called CompanyName.
        /// </summary>
        string companyName;
        /// <summary>
        /// 单位工程名称
        /// </summary>
        public string Match
        {
            get { return companyName; }
            set { companyName = value; }
        }

        /// <summary>
        /// Holds a single PriceListEntry rather than a collection, and stays null until assigned.
        /// </summary>
        PriceListEntry items;
        /// <summary>
        /// 清单子目
        /// </summary>
        public PriceListEntry Items
        {
            get { return items; }
            set { items = value; }
        }

        int _SimilarCount;
        /// <summary>
        /// 相似数量
        /// </summary>
        public int SimilarCount
        {
            get { return _SimilarCount; }
            set { _SimilarCount = value; }
        }

        int _Jsfs;
        public int CalcMode
        {
            get { return _Jsfs; }
            set { _Jsfs = value; }
        }

        int zjstate;
        public int ZJState
        {
            get { return zjstate; }
            set { zjstate = value; }
        }
    }
}
