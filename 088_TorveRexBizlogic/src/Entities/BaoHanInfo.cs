namespace TorveRex.Bizlogic.Entities
{
    /// <summary>
    /// 保函详情
    /// </summary>
    public class BaoHanInfo
    {
        /// <summary>
        /// 企业名称
        /// </summary>
        public string DanWeiName { get; set; }
        /// <summary>
        /// 标段编号
        /// </summary>
        public string BiaoDuanNo { get; set; }
        /// <summary>
        /// 标段（包）名称
        /// </summary>
        public string BiaoDuanName { get; set; }
        /// <summary>
        /// 所属平台
        /// </summary>
        public string PlatformCode { get; set; }
        /// <summary>
        /// 保函状态
        /// </summary>
        public string BaoHanStatus { get; set; }
        /// <summary>
        /// 申请编号
        /// </summary>
        public string ApplyNo { get; set; }
        /// <summary>
        /// 保函编号
        /// </summary>
        public string BaoHanNo { get; set; }
        /// <summary>
        /// 保证金金额
        /// </summary>
        public string BzjAmount { get; set; }
        /// <summary>
        /// 保函机构
        /// </summary>
        public string Company { get; set; }
        /// <summary>
        /// 出函时间
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 付款人名称
        /// </summary>
        public string PayerName { get; set; }
        /// <summary>
        /// 付款人账户
        /// </summary>
        public string PayerAccount { get; set; }
        /// <summary>
        /// 保证金收取金额
        /// </summary>
        public string GuaranteeCost { get; set; }
        /// <summary>
        /// 现金费率
        /// </summary>
        public string Rate { get; set; }
        /// <summary>
        /// 最低收取金额
        /// </summary>
        public string MinCost { get; set; }
        /// <summary>
        /// 可否退保
        /// </summary>
        public string IsCancel { get; set; }
        /// <summary>
        /// 当前基本账户名称
        /// </summary>
        public string CurrBasicAccountName { get; set; }
        /// <summary>
        /// 当前基本账户账号
        /// </summary>
        public string CurrBasicAccountNo { get; set; }
        /// <summary>
        /// 基本账户缴费状态
        /// </summary>
        public string BasicAccountPayStatus { get; set; }

        /// <summary>
        /// 保函文件,Base64字符串
        /// </summary>
        public string BaohanFile { get; set; }
        /// <summary>
        /// 保函文件名
        /// </summary>
        public string BaohanFileName { get; set; }
        /// <summary>
        /// 文件扩展名
        /// </summary>
        public string FileExtension { get; set; }

        /// <summary>
        /// 经办人名称
        /// </summary>
        public string JBRName { get; set; }
        /// <summary>
        /// 经办人手机
        /// </summary>
        public string JBRPhone { get; set; }
        /// <summary>
        /// 产品小类
        /// </summary>
        public string ProductSubtype { get; set; }
    }
}
