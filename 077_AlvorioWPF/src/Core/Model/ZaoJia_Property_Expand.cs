using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.Core.Model
{
    /// <summary>
    /// 当前独立的单位工程扩展
    /// </summary>
    public class ZaoJia_Property_Expand : ModelBase
    {
        /// <summary>
        /// 当前工程
        /// </summary>
        public ZaoJia_Property BaseProperty { get; set; }

        /// <summary>
        /// 当前选择
        /// </summary>
        public bool? IsSelected { get; set; } = null;

        /// <summary>
        /// 当前序号
        /// </summary>
        public decimal SequenceNumber { get; set; }
    }
}
