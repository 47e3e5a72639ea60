/*
 * Pairs a CostItem3 with a selection flag and a string field, and both constructors leave
 * IsSelected true and StrJsSh empty.
 */
using Caliburn.Micro;
using Alvorio.WPF.ZaoJia.Model;


namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    /// <summary>
    /// 对目标造价项目属性改造
    /// </summary>
    public class OwnedProjectItem : ModelBase
    {
        /// <summary>
        /// 当前造价项目属性
        /// </summary>
        public CostItem3 ProjectItem { get; set; }

        /// <summary>
        /// Leaves ProjectItem null until it is assigned.
        /// </summary>
        public OwnedProjectItem() { }

        public OwnedProjectItem(CostItem3 zhys)
        {
            this.ProjectItem = zhys;
        }

        /// <summary>
        /// 判断是否是选中状态
        /// </summary>
        public bool IsSelected { get; set; } = true;
        public string StrJsSh { get; set; } = "";
    }
}
