using System;

namespace TorveRex.Bizlogic.Service
{
    /// <summary>
    /// 安全逻辑接口 
    /// 确保依赖方向：UserControl -> Bizlogic, 而不会循环依赖
    /// </summary>
    public interface ISecurityHandler
    {
        /// <summary>
        /// 当需要显示安全弹窗时触发
        /// </summary>
        void OnShowSecurityDialog(string processName, Action<bool> onUserResponse);

        /// <summary>
        /// 当需要显示安全弹窗时触发
        /// </summary>
        void OnShowSecurityDialog(string processName, bool safeTip, Action<bool> onUserResponse);
    }
}
