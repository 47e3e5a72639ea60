using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System;

namespace Alvorio.WPF.Core.Model
{
    /// <summary>
    /// 其他项目 选择造价项目实例
    /// </summary>
    [Serializable]
    public class SelectableQtxmItem : ModelBase
    {
        /// <summary>
        /// 造价工程属性
        /// </summary>
        public OtherItem Item { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected { get; set; } = false;

        /// <summary>
        /// 构造
        /// </summary>
        public SelectableQtxmItem(OtherItem _qtxm, bool isSel = false)
        {
            // Holds an OtherItem rather than a CostItem3, so it cannot share lists with the cost
            // and measure wrappers.
            this.Item = _qtxm;
            // Unselected by default; pass true to show the item already ticked.
            this.IsSelected = isSel;
        }

        /// <summary>
        /// 构造
        /// </summary>
        public SelectableQtxmItem() { }
    }
}
