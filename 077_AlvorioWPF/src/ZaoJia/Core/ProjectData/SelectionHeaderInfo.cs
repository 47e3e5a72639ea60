/*
 * Bundles a selected CostItem3 with two header strings, GroupName and Head, both public fields
 * initialised to null.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    /// <summary>
    /// 自定义清单定额-新增
    /// </summary>
    public class SelectionHeaderInfo
    {
        /// <summary>
        /// SelectedZhys passes straight through to this field, which is null until assigned.
        /// </summary>
        private Alvorio.WPF.ZaoJia.Model.CostItem3 _SelectedZhys;
        /// <summary>
        /// 清单高幅
        /// </summary>
        public string GroupName = null;

        public Alvorio.WPF.ZaoJia.Model.CostItem3 SelectedZhys { get { return _SelectedZhys; } set { _SelectedZhys = value; } }
        /// <summary>
        /// 清单表的表头
        /// </summary>
        public string Head = null;

    }
}
