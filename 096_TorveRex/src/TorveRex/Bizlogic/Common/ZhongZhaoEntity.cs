namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// Plain settings holder for one round trip to the seal service: the file to sign, where the
    /// signed copy goes, and the credentials and addresses for the call. Nothing here is checked,
    /// so every property starts as null until a caller sets it, and any path or URL check falls to
    /// the code that reads these values.
    /// </summary>
    public class ZhongZhaoEntity
    {       
        /// <summary>
        /// 待签名的文件存放路径
        /// </summary>
        public string awaitingSignatureFilePath { get; set; }
        /// <summary>
        /// 待签名的文件名称
        /// </summary>
        public string awaitingSignatureFileName { get; set; }
        /// <summary>
        /// 待签名文件的格式类型
        /// </summary>
        public string awaitingSignatureFileType { get; set; }
        /// <summary>
        /// 中兆签章之后返回的文件存放的路径
        /// </summary>
        public string signatureFileSavePath { get; set; }
        /// <summary>
        /// 中兆签章之后返回文件的名称
        /// </summary>
        public string signatureFileName { get; set; }
        /// <summary>
        /// 交易系统代码
        /// </summary>
        public string tradingSystemCode { get; set; }
        /// <summary>
        /// 中兆服务调用地址
        /// </summary>
        public string serviceUrl { get; set; }
        /// <summary>
        /// 客户端的唯一标识
        /// </summary>
        public string clientId { get; set; }
        /// <summary>
        /// 客户端的密钥
        /// </summary>
        public string clientSecret { get; set; }
        /// <summary>
        /// 签名返回文件的签名密钥
        /// </summary>
        public string signatureSecret { get; set; }
        /// <summary>
        /// 签名回调请求的地址
        /// </summary>
        public string callbackRequestUrl { get; set; }
    }
}
