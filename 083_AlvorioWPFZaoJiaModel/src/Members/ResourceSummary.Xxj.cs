// Own code written for the build: what a province's inquiry-price step (065 RcjhzViewModel_Hun.RcjXxjDeal) reads and
// sets on a resource-summary line and on its unit: the line's worker class, price class, prices and flags; the unit's
// labour-surcharge coefficient (工料机加价系数), its overview (worker classes, settlement and price dates) and its
// project information (policy document, amount); and the classes and rate tables those rules name.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ResourceSummary
    {
        /// <summary>状态: a line with a state is not adjusted.</summary>
        public string ZT { get; set; }
        /// <summary>工种 (an EnumCj value).</summary>
        public int CJID { get; set; }
        /// <summary>加减费类 (an EnumJJFL's display string).</summary>
        public string JJFLID { get; set; }
        /// <summary>Whether the line is people (人工) under the surcharge rules.</summary>
        public bool? GLJJIsPeople { get; set; }
        /// <summary>The line's price (人材机价); null until one is given. 044's CostLineItem names its resource RCJ.</summary>
        public decimal? RCJ { get; set; }
        /// <summary>市场价.</summary>
        public decimal? SCJ { get; set; }
        /// <summary>The price the rules give the line (设置人材机价).</summary>
        public decimal? SzRCJ { get; set; }
        /// <summary>Set when the rules changed the line's price.</summary>
        public bool GCJInputDDED { get; set; }
        /// <summary>The line's own surcharge coefficient.</summary>
        public decimal GLJJJJXS { get; set; }
        public bool GF09 { get; set; }
        /// <summary>暂估价材料类别.</summary>
        public int ZGJCLLBID { get; set; }
    }

    public partial class ZaoJia_Property
    {
        /// <summary>工料机加价系数 of the unit.</summary>
        public decimal GLJJJJXS { get; set; }

        private ZaoJia_Property_Aj _aj = new ZaoJia_Property_Aj();

        /// <summary>The unit's overview (案件): its worker classes and dates.</summary>
        public ZaoJia_Property_Aj aj { get { return _aj ?? (_aj = new ZaoJia_Property_Aj()); } }

        private List<ProtertyGcxxItem> _protertyGcxx = new List<ProtertyGcxxItem>();

        /// <summary>The unit's project information: the policy document and amount it is priced under.</summary>
        public List<ProtertyGcxxItem> ProtertyGcxx { get { return _protertyGcxx ?? (_protertyGcxx = new List<ProtertyGcxxItem>()); } }
    }

    [Serializable]
    public class ZaoJia_Property_Aj
    {
        /// <summary>The worker classes the unit employs.</summary>
        public List<EnumCj> Cj { get; } = new List<EnumCj>();
        /// <summary>结算日期.</summary>
        public DateTime JSRQ { get; set; } = DateTime.Today;
        /// <summary>The date of the prices taken (采价时间).</summary>
        public DateTime? CJSJ { get; set; }
    }

    [Serializable]
    public class ProtertyGcxxItem
    {
        /// <summary>政策文件 (e.g. "HNJS001", "HNST001", "HNST003", "HNST004").</summary>
        public string ZCWJID { get; set; }
        /// <summary>The amount the surcharge rules go by (造价金额).</summary>
        public decimal SCSZJL { get; set; }
    }

    /// <summary>Worker classes (工种); values chosen.</summary>
    public enum EnumCj
    {
        GJZYG = 1,
        DLYG = 2,
    }

    /// <summary>Price classes (加减费类) of a summary line; their text is the member's name (no file gives another).</summary>
    public enum EnumJJFL
    {
        JSCSF,
        QTJJGLF,
        DLYS,
        GWSC,
        DISP,
        ZYS,
    }

    /// <summary>The policy documents' rate tables (rows: the worker class; columns: with or without GJZYG).</summary>
    public enum EnumRcjXxj
    {
        GFSZJ20092010,
        WUYYJZCWJ842010,
        WUYYJZCWJ852010,
        WUYYJZCWJ85,
        WUYYJZCWJ,
    }

    public static class EnumRcjXxjExtensions
    {
        /// <summary>
        /// The rate (in %) of table at row/column. The tables' figures are in no part: each table answers its neutral
        /// rate (chosen): the surcharge tables of 2009/2010, which are added to 1, give 0; the coefficient tables
        /// (WUYYJZCWJ85, WUYYJZCWJ), taken whole, give 100.
        /// </summary>
        public static int SelectItem(this EnumRcjXxj table, int row, int start, int column)
        {
            return table == EnumRcjXxj.WUYYJZCWJ85 || table == EnumRcjXxj.WUYYJZCWJ ? 100 : 0;
        }

        /// <summary>The text of an enum value: its [Description] when it has one, else its name.</summary>
        public static string GetEnumDisplayString(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description != null ? description.Description : value.ToString();
        }
    }
}
