namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 委托
    /// </summary>
    public class Del
    {
        /// <summary>
        /// 获取配置的委托
        /// </summary>
        public delegate string DelGetConfig();
    }
}
