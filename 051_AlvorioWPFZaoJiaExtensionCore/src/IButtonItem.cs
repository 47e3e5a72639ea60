using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    /// <summary>
    /// Adds only whether a window is shown to the shared placement, name and enable contract.
    /// </summary>
    public interface IButtonItem : IUserControlComplex
    {
        /// <summary>
        /// 显示窗体
        /// </summary>
        bool ShowWin { get; }
    }

    /// <summary>
    /// 弹出控件接口
    /// </summary>
    public interface IPopupButtonItem : IUserControlComplex
    {
        /// <summary>
        /// 窗体关闭后触发事件
        /// </summary>
        System.Action Closed { set; get; }
    }
}
