using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.ViewModel.Project
{
    /// <summary>
    /// One row of unit cost output: the unit's name, its calculated value and its rounded per-area
    /// index.
    /// </summary>
    public class UnitCostItem
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string UnitName { get; set; }


        /// <summary>
        /// 指标对应的计算值
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 单方指标取整
        /// </summary>
        public decimal Ratio { get; set; }
    }
}
