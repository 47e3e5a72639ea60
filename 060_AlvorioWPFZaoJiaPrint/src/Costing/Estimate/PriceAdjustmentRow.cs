using Alvorio.WPF.ZaoJia.Common.Attributes;

namespace Costing.Estimate
{
    /// <summary>
    /// One printed row per quota item whose price or content was adjusted, pairing old and new
    /// values side by side. Each PrintSource gives the column heading and the field key, so
    /// renaming a property leaves the printed column intact, but changing a key string breaks the
    /// mapping. Every column here shares the same trailing arguments.
    /// </summary>
    internal class PriceAdjustmentRow
    {
        /// <summary>
        /// 序号
        /// </summary>
        [PrintSource("序号", "Xh", 2, 0)]
        public string SerialNo { get; set; }

        /// <summary>
        /// 专业编码
        /// </summary>
        [PrintSource("专业","Zybj", 2, 0)]
        public string Specialty { get; set; }

        /// <summary>
        /// 类别
        /// </summary>
        [PrintSource("类别", "Zmlb", 2, 0)]
        public string Category { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        [PrintSource("定额编号", "Bh", 2, 0)]
        public string QuotaCode { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [PrintSource("名称", "Mc", 2, 0)]
        public string ItemName { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [PrintSource("单位", "Dw", 2, 0)]
        public string Unit { get; set; }

        /// <summary>
        /// 原基价
        /// </summary>
        [PrintSource("原基价", "Yjj", 2, 0)]
        public decimal OriginalBasePrice { get; set; }

        /// <summary>
        /// 现基价
        /// </summary>
        [PrintSource("现基价", "Xjj", 2, 0)]
        public decimal CurrentBasePrice { get; set; }

        /// <summary>
        /// 原含量
        /// </summary>
        [PrintSource("原含量", "Yhl", 2, 0)]
        public decimal OriginalContent { get; set; }

        /// <summary>
        /// 现含量
        /// </summary>
        [PrintSource("现含量", "Xhl", 2, 0)]
        public decimal CurrentContent { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        [PrintSource("说明", "Sm", 2, 0)]
        public string Remark { get; set; }
    }
}
