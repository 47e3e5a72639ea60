namespace TalreNex.Entities
{
    /// <summary>
    /// 公共属性设置
    /// </summary>
    public static class CommonConfig
    {
        /// <summary>
        /// isAutomation
        /// </summary>
        public static bool IsAutomation = false;
    }
}
