namespace TorveRex.Bizlogic.Entities
{
    /// <summary>
    /// 保函产品实体
    /// </summary>
    public class BaoHanProduct
    {
        /// <summary>
        /// 产品代码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 产品logo
        /// </summary>
        public string ProductLogo { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string Contact { get; set; }
        /// <summary>
        /// 联系人电话
        /// </summary>
        public string ContactTel { get; set; }
        /// <summary>
        /// 费率
        /// </summary>
        public decimal Rate { get; set; }
        /// <summary>
        /// 费用
        /// </summary>
        public string Cost { get; set;}
        /// <summary>
        /// 费率说明
        /// </summary>
        public string RateDesc { get; set; }
        /// <summary>
        /// 担保类型
        /// </summary>
        public string ProductSubtype { get; set; }
    }
}
