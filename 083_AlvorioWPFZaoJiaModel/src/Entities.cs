// Own code written for the build: the data-row entities of the cost model (tables of the project file and of
// the quota/bill libraries) that no part holds. Each class has only the members its callers use.
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public partial class BidXsdFile : ModelBase
    {
    }

    [Serializable]
    public partial class ChannelItem : ModelBase
    {
    }

    [Serializable]
    public partial class CostParameter : ModelBase
    {
    }

    [Serializable]
    public partial class CostSourceData : ModelBase
    {
    }

    [Serializable]
    public partial class CostItem3 : ModelBase
    {
    }

    [Serializable]
    public partial class DeList : ModelBase
    {
    }

    [Serializable]
    public partial class DetailRow : ModelBase
    {
    }

    [Serializable]
    public partial class DwgjRecord : ModelBase
    {
    }

    [Serializable]
    public partial class PricingBasis : ModelBase
    {
    }

    [Serializable]
    public partial class ProductGcCase : ModelBase
    {
    }

    [Serializable]
    public partial class QuotaItemDetail : ModelBase
    {
        public string Mc { get; set; }
        public string Gg { get; set; }
        public string Dw { get; set; }
    }

    [Serializable]
    public partial class ResourceListItem : ModelBase
    {
        public string Mc { get; set; }
        public string Gg { get; set; }
        public string Dw { get; set; }
        public decimal Dej { get; set; }
        public string Gys { get; set; }
        public string Cd { get; set; }
        public string Pinpai { get; set; }
        public string Zldj { get; set; }
        public string DeliveryMode { get; set; }
        public string DeliveryPlace { get; set; }
    }

    [Serializable]
    public partial class ResourceSummary : ModelBase
    {
        public string Bh { get; set; }
        public string Mc { get; set; }
        public string Gg { get; set; }
        public string Dw { get; set; }
        public decimal Dej { get; set; }
        public string Gys { get; set; }
        public string Cd { get; set; }
        public string Pinpai { get; set; }
        public string Zldj { get; set; }
        public string Bz { get; set; }
        public string DeliveryMode { get; set; }
        public string DeliveryPlace { get; set; }
        public int SortNo { get; set; }
    }

    [Serializable]
    public partial class TemplateLink : ModelBase
    {
    }

    [Serializable]
    public partial class XtSet_DeData : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_AzFydy : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_Bz : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_Bzf : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_Dxjx : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_Ftzm : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_Fz : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_Glde : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_Glsj : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_Gznr : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_Hhl : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_PbLb : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_Pbf : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_RcjTree : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_ShuaY : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_ShuaYGL : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_Zhujb : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_ZhujbCal : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Azfyjs : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Cetzb : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Dezc : ModelBase
    {
        public string Bh { get; set; }
        public string Dw { get; set; }
        public decimal Desl { get; set; }
    }

    [Serializable]
    public partial class ZaoJia_GC_HuanSuan : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_JjcxList : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Jrg : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_JrgFl : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Mbgj : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_MbgjSl : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_PerRCJ : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_QdGznr : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Qdtz : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Qfblb : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Qtxm : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_ReQzdy : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Spxcqz : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Tsxmzg : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Ycwrfzf : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Zalremex : ModelBase
    {
        /// <summary>明细编码</summary>
        public string Bm { get; set; }
        public string Value { get; set; }
    }

    [Serializable]
    public partial class ZaoJia_GC_Czysmxb : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Worktask : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Workproject : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Zcbfwf : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Zgjclb : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Zhys : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Zlje : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Zstzb : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GC_Zygczg : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GL_QdZm_De : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GL_QdZm_Dezc : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GL_QdZm_Qdmx : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GL_QyDe_De : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GL_QyDe_Detree : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_GL_QyDe_Dezc : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_Qd_QdList : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_Qd_Xmtz : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_Xt_ZsConfig : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_Xt_ZsConfigGcl : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_ZszbDjZc : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_ZszbGclZc : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_ZszbHlZc : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_ZszbZjZc : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJiao_GC_Qtjc : ModelBase
    {
    }

    [Serializable]
    public partial class ZoneRecord : ModelBase
    {
    }

    public partial class MaterialCostItem
    {
        public int SortNo { get; set; }
    }

    /// <summary>Kind of a node of the unit-project summary.</summary>
    public enum DwhzFlag { 分费用节点, 分部汇总, 项目总价 }

    /// <summary>Project category. 044's ProjectInfoRecord stores it as its number in two digits and reads the codes
    /// 01 房建, 02 市政, 03 安装, 04 修缮, 05 园林, 06 地铁, 07 城市轨道安装, 08 装配式房建: the values follow those codes.</summary>
    public enum EnumGclb { 房建 = 1, 市政 = 2, 安装 = 3, 修缮 = 4, 园林 = 5, 地铁 = 6, 城市轨道安装 = 7, 装配式房建 = 8, 措施项目, House }

    /// <summary>Project category of the cost-sharing view.</summary>
    public enum EnumGclbFssg { }

    /// <summary>Kind of a node of the project-cost summary.</summary>
    public enum GczjFlag { }

    /// <summary>Province extension of the other-items view (no member is called here).</summary>
    public interface IQtxmExpend { }

    /// <summary>Province extension of the resource summary (no member is called here).</summary>
    public interface IRcjHzExpend { }

    public delegate void BackUpEvent();
    public delegate void FlushEvent();
    public delegate void DezcFlushEvent();
}
