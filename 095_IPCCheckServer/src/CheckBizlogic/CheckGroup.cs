namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检查的分组
    /// </summary>
    public enum CheckGroup
    {
        /// <summary>
        /// 临时保存：指示用户所执行排错向导检查出了哪些建议修复项
        /// </summary>
        a建议修复项 = 0,
        /// <summary>
        /// 证书检测
        /// </summary>
        b证书检测,
        /// <summary>
        /// 新增控件检测
        /// </summary>
        e控件检测,
        /// <summary>
        /// 手机证书检测
        /// </summary>
        f手机证书检测,
        /// <summary>
        /// 开标大厅配置检测
        /// </summary>
        g开标大厅配置检测,
        /// <summary>
        /// 系统检测
        /// </summary>
        h系统检测,
        /// <summary>
        /// 网络检测 (the group the ExtendCheck plug-in's checks name)
        /// </summary>
        网络检测
    }
}
