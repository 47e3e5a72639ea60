using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System;

namespace Alvorio.WPF.Core.Model
{
    /// <summary>
    /// 选择造价项目实例
    /// </summary>
    [Serializable]
    public class SelectableCsxmItem : ModelBase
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
        public SelectableCsxmItem(CostItem3 _csxm, bool isSel = false)
        {
            // Stored without a null check, so list bindings must tolerate a missing measure item.
            this.Item = _csxm;
            // Unselected by default; pass true to show the measure item already ticked.
            this.IsSelected = isSel;
        }

        /// <summary>
        /// 构造
        /// </summary>
        public SelectableCsxmItem() { }
    }
}
