/*
 * Plain data holders for price-list items and the quota lines that build up their prices. A
 * PriceListEntry holds its code and composite unit price and lists QuotaLine objects. Each
 * QuotaLine in turn lists its QuotaResource consumption rows and its main materials.
 * PriceListSummary gathers a count and the minimum, maximum and average unit prices for one list
 * id. QuotaDetail describes one part of a unit price entirely in strings. No type computes
 * anything: every value, the statistics included, is set from outside, and list properties stay
 * null until they are assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    /// <summary>
    /// 清单信息
    /// </summary>
    public partial class PriceListSummary
    {
        /// <summary>
        /// Starts at 0 when unset, as Count does.
        /// </summary>
        int _qdId = 0;
        public int QdID                         //清单id
        {
            get { return _qdId; }
            set { _qdId = value; }
        }
        int _count = 0;
        public int Count                        //清单数量
        {
            get { return _count; }
            set { _count = value; }
        }
        /// <summary>
        /// The three price statistics are only stored. Nothing here checks that MinDJ ≤ AvgDJ ≤
        /// MaxDJ or that they agree with Items.
        /// </summary>
        decimal _minDJ;
        public decimal MinDJ                    //清单最小单价
        {
            get { return _minDJ; }
            set { _minDJ = value; }
        }
        decimal _maxDJ;
        public decimal MaxDJ                    //清单最大单价
        {
            get { return _maxDJ; }
            set { _maxDJ = value; }
        }
        decimal _avgDJ;
        public decimal AvgDJ                    //清单平均单价
        {
            get { return _avgDJ; }
            set { _avgDJ = value; }
        }
        /// <summary>
        /// Null until assigned, so code that walks Items should test for null first.
        /// </summary>
        List<ChannelInfo> _items;
        public List<ChannelInfo> Items             //清单列表
        {
            get { return _items; }
            set { _items = value; }
        }
    }
    /// <summary>
    /// 清单定额参考组成
    /// </summary>
    public partial class QuotaDetail
    {
        /// <summary>
        /// All six parts are strings, quantity and price included, so any arithmetic on them needs
        /// parsing by the reader.
        /// </summary>
        string _demc;
        public string demc              //单价组成名称、项目
        {
            get { return _demc; }
            set { _demc = value; }
        }
        string _debm;
        public string debm              //单价组成编码
        {
            get { return _debm; }
            set { _debm = value; }
        }
        string _dedw;
        public string dedw              //单价组成单位
        {
            get { return _dedw; }
            set { _dedw = value; }
        }
        string _desl;
        public string desl              //单价组成数量，不含耗量
        {
            get { return _desl; }
            set { _desl = value; }
        }
        string _dedj;
        public string dedj              //单价组成单价，定额管理费用比例或材料调整价
        {
            get { return _dedj; }
            set { _dedj = value; }
        }
        string _dekid;
        public string dekid             //单价组成材料编码
        {
            get { return _dekid; }
            set { _dekid = value; }
        }
    }
    /// <summary>
    /// 清单定额明细
    /// </summary>
    public class PriceListEntry
    {
        /// <summary>
        /// Same name and default of 0 as PriceListSummary.QdID.
        /// </summary>
        int _qdId = 0;
        public int QdID     //清单id
        {
            get { return _qdId; }
            set { _qdId = value; }
        }
        string _QdBm;
        public string QdBm  //清单编码
        {
            get { return _QdBm; }
            set { _QdBm = value; }
        }
        /// <summary>
        /// Stored as given and never recomputed from the Sl and Dj values of Items.
        /// </summary>
        decimal _Zhdj;
        public decimal Zhdj //清单单价
        {
            get { return _Zhdj; }
            set { _Zhdj = value; }
        }
        List<QuotaLine> _items;
        public List<QuotaLine> Items   //采用定额
        {
            get { return _items; }
            set { _items = value; }
        }
    }
    /// <summary>
    /// 定额明细
    /// </summary>
    public class QuotaLine
    {
        /// <summary>
        /// QuotaLine has no constructor, so each string field and both lists start as null.
        /// </summary>
        string _DeBh;
        public string DeBh              //定额编号
        {
            get { return _DeBh; }
            set { _DeBh = value; }
        }
        string _Mc;
        public string Mc                //定额名称
        {
            get { return _Mc; }
            set { _Mc = value; }
        }
        string _Dw;
        public string Dw                //定额单位
        {
            get { return _Dw; }
            set { _Dw = value; }
        }
        /// <summary>
        /// Sl and Dj are decimals here, while the matching quantity and price in QuotaDetail are
        /// strings.
        /// </summary>
        decimal _Sl;
        public decimal Sl               //含量
        {
            get { return _Sl; }
            set { _Sl = value; }
        }
        decimal _Dj;
        public decimal Dj               //定额单价
        {
            get { return _Dj; }
            set { _Dj = value; }
        }
        /// <summary>
        /// Unlike every other field it starts as true, so a QuotaLine built without setting IsFhzm
        /// counts as a composite sub-item.
        /// </summary>
        bool _IsFhzm = true;
        public bool IsFhzm             //是否是复合子目
        {
            get { return _IsFhzm; }
            set { _IsFhzm = value; }
        }
        /// <summary>
        /// HsType and HsBh are free strings, and nothing here checks them against each other.
        /// </summary>
        string _HsType;
        public string HsType            //换算类型
        {
            get { return _HsType; }
            set { _HsType = value; }
        }
        string _HsBh;
        public string HsBh              //换算编号
        {
            get { return _HsBh; }
            set { _HsBh = value; }
        }
        /// <summary>
        /// Items and LstZc are separate lists, and nothing keeps the ZcBz-flagged rows of Items in
        /// step with LstZc.
        /// </summary>
        List<QuotaResource> _items;
        public List<QuotaResource> Items           //定额消耗量
        {
            get { return _items; }
            set { _items = value; }
        }
        /// <summary>
        /// Dekid here holds a quota library id, while QuotaDetail.dekid holds a material code, so
        /// the same name carries different meanings.
        /// </summary>
        string _Dekid;
        public string Dekid             //定额库id
        {
            get { return _Dekid; }
            set { _Dekid = value; }
        }
        List<MaterialDetail> _lstZc;
        public List<MaterialDetail> LstZc           //主材
        {
            get { return _lstZc; }
            set { _lstZc = value; }
        }
    }
    /// <summary>
    /// 定额消耗量
    /// </summary>
    public class QuotaResource
    {
        /// <summary>
        /// RcjLb is an int category with no named values in this code, and it defaults to 0.
        /// </summary>
        int _rcjLb;
        public int RcjLb                //消耗量类别
        {
            get { return _rcjLb; }
            set { _rcjLb = value; }
        }
        string _Bh;
        public string Bh                //编号
        {
            get { return _Bh; }
            set { _Bh = value; }
        }
        string _Mc;
        public string Mc                //名称
        {
            get { return _Mc; }
            set { _Mc = value; }
        }
        string _Ggxh;
        public string Ggxh              //规格型号
        {
            get { return _Ggxh; }
            set { _Ggxh = value; }
        }
        string _Dw;
        public string Dw                //单位
        {
            get { return _Dw; }
            set { _Dw = value; }
        }
        decimal _Dj;
        public decimal Dj               //单价
        {
            get { return _Dj; }
            set { _Dj = value; }
        }
        /// <summary>
        /// ZcBz and SbBz are independent flags, both false by default, and nothing here stops both
        /// from being true.
        /// </summary>
        bool _ZcBz;
        public bool ZcBz                //主材标记
        {
            get { return _ZcBz; }
            set { _ZcBz = value; }
        }
        bool _SbBz;
        public bool SbBz                //设备标记
        {
            get { return _SbBz; }
            set { _SbBz = value; }
        }
        /// <summary>
        /// Rcjhl holds the consumption amount as a decimal, unlike QuotaDetail.desl, which holds
        /// its quantity as a string.
        /// </summary>
        decimal _Rcjhl;
        public decimal Rcjhl            //消耗量
        {
            get { return _Rcjhl; }
            set { _Rcjhl = value; }
        }
    }
}
