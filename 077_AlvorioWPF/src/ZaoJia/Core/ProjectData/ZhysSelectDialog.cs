/*
 * Holds a selection dialog's outcome: the chosen CostItem3 and the MessageBoxResult the dialog
 * closed with.
 */
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    #region 工程-计算式-计算式类实体
    /// <summary>
    /// 工程-计算式-计算式类实体
    /// </summary>
    public class ZhysSelectDialog
    {
        private Alvorio.WPF.ZaoJia.Model.CostItem3 _SelectedZhys;
        /// <summary>
        /// 工程-计算式-当前选中的扩展名(按扩展名过滤)
        /// </summary>
        public Alvorio.WPF.ZaoJia.Model.CostItem3 SelectedZhys { get { return _SelectedZhys; } set { _SelectedZhys = value; } }

        /// <summary>
        /// An unset field holds default(MessageBoxResult), which is MessageBoxResult.None, so None
        /// means no result was recorded.
        /// </summary>
        private MessageBoxResult _DlgResult;
        public MessageBoxResult DlgResult { get { return _DlgResult; } set { _DlgResult = value; } }
    }
    #endregion
}
