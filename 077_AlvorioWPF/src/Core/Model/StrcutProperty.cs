using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.Core.Model
{
    /// <summary>
    /// 造价属性模型
    /// </summary>
    public class StrcutProperty : ModelBase
    {
        /// <summary>
        /// 项目树
        /// </summary>
        public ZaoJia_Property_Expand XmTree { get; set; }
        /// <summary>
        /// 选择框能否可编辑
        /// </summary>
        public bool IsChkEnabled { get; set; } = true;
    }
}
