using Alvorio.WPF.ZaoJia.Common.Attributes;

namespace Costing.Adjustment
{
    /// <summary>
    /// One printed row per bill-of-quantity item, comparing estimated against actual quantity. Only
    /// properties with a PrintSource become columns, so SourceIndex is never printed. SerialNo
    /// prints under the key "Bh" rather than "Xh", so the key can differ from the heading.
    /// EstimatedQuantity likewise uses "Yssl"; change keys only together with the source field
    /// names.
    /// </summary>
    internal class QuantityRow
    {

        /// <summary>
        /// 实际序号
        /// </summary>
        [PrintSource("实际序号", "Sjxh", 2, 0)]
        public string ActualSerialNo { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        [PrintSource("序号", "Bh", 2, 0)]
        public string SerialNo { get; set; }
        
        /// <summary>
        /// 调整标志
        /// </summary>
        [PrintSource("调整标志", "Tzbz", 2, 0)]
        public string AdjustmentFlag { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [PrintSource("名称", "Mc", 2, 0)]
        public string ItemName { get; set; }

        /// <summary>
        /// 清单特征
        /// </summary>
        [PrintSource("清单特征", "Qdtz", 2, 0)]
        public string ItemFeatures { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [PrintSource("单位", "Dw", 2, 0)]
        public string Unit { get; set; }
        /// <summary>
        /// 父编次号
        /// </summary>
        public int SourceIndex { get; set; }

        /// <summary>
        /// 工程量
        /// </summary>
        [PrintSource("工程量", "Yssl", 2, 0)]
        public decimal EstimatedQuantity { get; set; }

        /// <summary>
        /// 实际工程量
        /// </summary>
        [PrintSource("实际工程量", "Sjgcl", 2, 0)]
        public decimal ActualQuantity { get; set; }
        /// <summary>
        /// 总工日
        /// </summary>
        [PrintSource("总工日", "Zgr", 2, 0)]
        public decimal TotalLaborDays { get; set; }
    }
}
