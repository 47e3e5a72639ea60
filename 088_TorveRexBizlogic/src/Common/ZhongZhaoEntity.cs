namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// 电子签章
    /// </summary>
    public class ZhongZhaoEntity
    {
        /// <summary>
        /// 待签章文件路径
        /// </summary>
        public string awaitingSignatureFilePath { get; set; }
        /// <summary>
        /// 待签章文件名
        /// </summary>
        public string awaitingSignatureFileName { get; set; }
        /// <summary>
        /// 待签章文件类型
        /// </summary>
        public string awaitingSignatureFileType { get; set; }
        /// <summary>
        /// 签章后文件保存路径
        /// </summary>
        public string signatureFileSavePath { get; set; }
        /// <summary>
        /// 签章后文件名
        /// </summary>
        public string signatureFileName { get; set; }
        /// <summary>
        /// 交易系统代码
        /// </summary>
        public string tradingSystemCode { get; set; }
        /// <summary>
        /// 服务端地址
        /// </summary>
        public string serviceUrl { get; set; }
        /// <summary>
        /// 客户端的appid
        /// </summary>
        public string clientId { get; set; }
        /// <summary>
        /// 命加密后的密钥值
        /// </summary>
        public string clientSecret { get; set; }
        /// <summary>
        /// 签章密钥
        /// </summary>
        public string signatureSecret { get; set; }
        /// <summary>
        /// 请求回调地址
        /// </summary>
        public string callbackRequestUrl { get; set; }
    }
}
