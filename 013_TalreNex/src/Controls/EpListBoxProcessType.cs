using System;

namespace TalreNex.Controls
{
    /// <summary>
    /// 树节点进度样式
    /// </summary>
    public enum EpListBoxProcessType
    {
        /// <summary>
        /// 未开始
        /// </summary>
        NotStart,
        /// <summary>
        /// 正在进行
        /// </summary>
        Half,
        /// <summary>
        /// 已完成
        /// </summary>
        Ok,
        /// <summary>
        /// 未来
        /// </summary>
        None
    }
}
