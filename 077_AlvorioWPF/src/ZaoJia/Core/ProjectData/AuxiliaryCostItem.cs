using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    /// <summary>
    /// 局部替换用到的实例
    /// </summary>
    public class AuxiliaryCostItem : ModelBase
    {
        /// <summary>
        /// 实例对象
        /// </summary>
        public EconomicItem EconomicItem { get; set; }

        /// <summary>
        /// 新单价
        /// </summary>
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// 新合价
        /// </summary>
        public decimal TotalPrice { get; set; }
    }
}
