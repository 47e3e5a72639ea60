using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    /// <summary>
    /// OnClicked is read-only here; the plug-in supplies the handler and the host only invokes it.
    /// </summary>
    public interface IMenuItem
    {
        /// <summary>
        /// 描主文本
        /// </summary>
        string Header { get; }

        /// <summary>
        /// 图片
        /// </summary>
        Image SmallImages { get; }

        /// <summary>
        /// 描述文本
        /// </summary>
        object ScreenTipDescription { get; }

        /// <summary>
        /// Model数据对象
        /// </summary>
        ModelBase ViewModel { get; }

        /// <summary>
        /// 处理方式
        /// </summary>
        System.Action<object> OnClicked { get; }
    }
}
