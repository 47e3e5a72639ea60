namespace TalreNex.Controls
{
    /// <summary>
    /// 树节点进度样式
    /// </summary>
    public enum EpTreeNodeProcessType
    {
        /// <summary>
        /// 未开始
        /// </summary>
        NotStart,
        /// <summary>
        /// 已完成
        /// </summary>
        Ok,
        /// <summary>
        /// 正在进行
        /// </summary>
        Half,
        /// <summary>
        /// 未来
        /// </summary>
        None
    }
}
