// Own code written for the build: rows of the project's labour/material/machine summary and quota tables as the
// view models (044) name them; no part holds them. Each joins the row class 083's own code already has for the
// same table (ResourceSummary: ZaoJia_GC_RcjHz; QuotaItemDetail: the quota items; ZaoJia_De_Dwgj: unit prices;
// FeeGroupRow: the unit-project summary gDicDwhz; ZaoJia_GC_JjcxList / ProductGcCase: the pricing procedures)
// and adds only the members its callers use.
using System;
using System.Runtime.Serialization;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>A row of the labour/material/machine summary.</summary>
    [Serializable]
    public partial class CostLineItem : ResourceSummary
    {
        /// <summary>The first-level resource category (人材分类1); null when not classified.</summary>
        public int? Rcfl1 { get; set; }

        /// <summary>The information price (信息价).</summary>
        public decimal XinXiJia { get; set; }

        /// <summary>The information-price ceiling (信息价限价).</summary>
        public decimal XinXiJiaCs { get; set; }

        /// <summary>The adjustment factor (调整系数).</summary>
        public decimal Tzxs { get; set; }

        /// <summary>The previous adjustment factor.</summary>
        public decimal YTzxs { get; set; }

        /// <summary>The change factor.</summary>
        public decimal BgYSsj { get; set; }
    }

    /// <summary>A labour/material/machine line of a quota item in the project.</summary>
    [Serializable]
    public partial class ActionRecord : QuotaItemDetail
    {
    }

    /// <summary>A unit price (单位估价) of the quota library.</summary>
    [Serializable]
    public partial class CostUnitPrice : ZaoJia_De_Dwgj
    {
    }

    /// <summary>A row of the unit-project cost summary (单位工程汇总).</summary>
    [Serializable]
    public partial class ZaoJia_GC_Dwhz : FeeGroupRow
    {
    }

    /// <summary>A pricing-procedure file (计价程序) of the project.</summary>
    [Serializable]
    public partial class CostQueryList : ZaoJia_GC_JjcxList
    {
    }

    /// <summary>A pricing procedure (计价程序) item.</summary>
    [Serializable]
    public partial class CostQuery : ProductGcCase
    {
    }

    /// <summary>A row of the labour/material/machine summary under its table name (ZaoJia_GC_RcjHz).</summary>
    [Serializable]
    public partial class ZaoJia_GC_RcjHz : ResourceSummary
    {
    }

    /// <summary>An fbfx (分部分项) row: its total amount (综合金额), null until set.</summary>
    public partial class CostItem
    {
        [OptionalField]
        private decimal? _zje;

        public decimal? Zje { get { return _zje; } set { _zje = value; } }
    }
}
