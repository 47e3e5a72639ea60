namespace TalreNex.Controls
{
    /// <summary>
    /// 显示模式（大小环或者微动环）
    /// </summary>
    public enum ShowType
    {
        /// <summary>
        /// Order fixes the integer values (Ring 0, Sector 1); reordering changes what each stored
        /// number means.
        /// </summary>
        Ring,
        Sector
    }
    /// <summary>
    /// 数值类型
    /// </summary>
    public enum ValueType
    {
        Percent,
        Absolute
    }
}
