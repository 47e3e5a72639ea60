namespace TorveRex.UI.IxriRen
{
    /// <summary>
    /// 预算人员信息
    /// </summary>
    public class Budgeteer
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 证件号码
        /// </summary>
        public string IDCode { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Tel { get; set; }
    }

}
