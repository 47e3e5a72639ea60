/*
 * Defines the data for batch quoting: a header row that groups candidate item rows, and the item
 * rows themselves. Both classes derive from ModelBase and share HeaderId and Xh with the same
 * print mapping, so items can be matched to their header by key. The header holds five parallel
 * groups, and each group has a list of BatchQuoteItem, one selected item and a nullable selected
 * value. The classes hold no logic, so nothing here keeps a group's list, selected item and value
 * in step.
 */
using Alvorio.WPF.ZaoJia.Common.Attributes;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public class BatchQuoteHeader : ModelBase
    {
        /// <summary>
        /// 计价表主键
        /// </summary>
        public string HeaderId { get; set; }
        /// <summary>
        /// Null until a caller assigns it, because nothing in this class sets it.
        /// </summary>
        public CostSummary ClRef { get; set; }
        /// <summary>
        /// Every new header starts as primary, so a caller must clear it explicitly.
        /// </summary>
        public bool IsPrimary { get; set; } = true;
        /// <summary>
        /// 序号
        /// </summary>
        [PrintSource("序号", nameof(Xh), 2, 3)]
        public string Xh { get; set; }
        /// <summary>
        /// 类别
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Quantity is stored as text and is not checked as numeric here, so parse it before doing
        /// arithmetic.
        /// </summary>
        public string Qty { get; set; }
        /// <summary>
        /// 地区
        /// </summary>
        public string Region { get; set; }
        /// <summary>
        /// 含税价
        /// </summary>
        public decimal TaxInclusiveDirectPrice { get; set; }
        public decimal Subtotal { get; set; }
        public decimal SubtotalTaxInclusive { get; set; }
        public decimal CostPriceDirect { get; set; }
        /// <summary>
        /// 价差
        /// </summary>
        public decimal BaseCost { get; set; }
        public string Ingredients { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 品牌规格
        /// </summary>
        public string Brand { get; set; }
        public string Supplier { get; set; }
        /// <summary>
        /// 备用3
        /// </summary>
        public string expand { get; set; }
        /// <summary>
        /// Nullable so that null, meaning no choice made, stays distinct from a chosen value of 0.
        /// </summary>
        public decimal? SelectedLabourPrice { get; set; }
        public decimal? SelectedMaterialPrice { get; set; }
        public decimal? SelectedMarketPrice { get; set; }
        public decimal? SelectedSubtotal { get; set; }
        public decimal? SelectedDirectPrice { get; set; }
        /// <summary>
        /// Each selected item is independent of the matching Selected value above, so either can be
        /// set without the other.
        /// </summary>
        public BatchQuoteItem SelectedItemLabour { get; set; }
        public BatchQuoteItem SelectedItemMaterial { get; set; }
        public BatchQuoteItem SelectedItemSubtotal { get; set; }
        public BatchQuoteItem SelectedItemMarket { get; set; }
        public BatchQuoteItem SelectedItemDirect { get; set; }
        /// <summary>
        /// The lists start null, not empty, so check for null before iterating or adding.
        /// </summary>
        public List<BatchQuoteItem> ItemsLabour { get; set; }
        public List<BatchQuoteItem> ItemsMaterial { get; set; }
        public List<BatchQuoteItem> ItemsSubtotal { get; set; }
        public List<BatchQuoteItem> ItemsMarket { get; set; }
        public List<BatchQuoteItem> ItemsDirect { get; set; }
    }
    /// <summary>
    /// One candidate row, linked back to its BatchQuoteHeader through HeaderId.
    /// </summary>
    public class BatchQuoteItem : ModelBase
    {
        /// <summary>
        /// 计价表主键
        /// </summary>
        public string HeaderId { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        [PrintSource("序号", nameof(Xh), 2, 3)]
        public string Xh { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string Specification { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 含税价
        /// </summary>
        public decimal TaxInclusivePrice { get; set; }
        public decimal CostPrice { get; set; }
        public string Qty { get; set; }
        /// <summary>
        /// Unlike a multiplier default, this starts at 0 unless assigned.
        /// </summary>
        public decimal AdjustmentFactor { get; set; }
        /// <summary>
        /// 地区
        /// </summary>
        public string Region { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 品牌规格
        /// </summary>
        public string Brand { get; set; }
        public string Supplier { get; set; }
        /// <summary>
        /// 备用3
        /// </summary>
        public string expand { get; set; }
    }
}
