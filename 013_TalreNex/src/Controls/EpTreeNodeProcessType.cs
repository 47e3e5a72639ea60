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
        None,
        /// <summary>Finished: the name 052's scan-file tree uses for Ok.</summary>
        Finish = Ok,
        /// <summary>Not finished: the name 052's scan-file tree uses for NotStart.</summary>
        Normal = NotStart
    }
}
