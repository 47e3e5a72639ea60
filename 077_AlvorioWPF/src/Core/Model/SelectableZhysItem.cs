using Caliburn.Micro;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System;

namespace Alvorio.WPF.Core.Model
{
    /// <summary>
    /// 选择造价项目实例
    /// </summary>
    [Serializable]
    public class SelectableZhysItem : ModelBase
    {
        /// <summary>
        /// 造价项目 附加属性
        /// </summary>
        public CostItem3 Item { get; set; }

        /// <summary>
        /// 是否选中造价项目
        /// </summary>
        public bool IsSelected { get; set; } = false;

        /// <summary>
        /// 构造
        /// </summary>
        public SelectableZhysItem(CostItem3 _zhys, bool isSel = false)
        {
            // Stored without a null check, so a wrapper can exist with no cost item behind it.
            this.Item = _zhys;
            // Unselected unless the caller asks otherwise, so new pick lists start with nothing
            // checked.
            this.IsSelected = isSel;
        }

        /// <summary>
        /// 构造
        /// </summary>
        public SelectableZhysItem() { }
    }
}
