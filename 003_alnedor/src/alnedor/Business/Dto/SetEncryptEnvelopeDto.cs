namespace alnedor.Business.Dto
{
    /// <summary>
    /// 设置加密信封数据给App参数
    /// </summary>
    public class SetEncryptEnvelopeDto : HttpBaseModelDto
    {
        /// <summary>
        /// 网页与app通信id
        /// </summary>
        public string tId;
        /// <summary>
        /// 统一认证中心登录时发放的标识，用于获取当前用户信息
        /// </summary>
        public string accessToken;
        /// <summary>
        /// 事务编码
        /// </summary>
        public string unifiedTransactionCode;
        /// <summary>
        /// 个人事务编码
        /// </summary>
        public string personalTransactionCode;

        /// <summary>
        /// EncryptInfoJson串
        /// </summary>
        public string encryptInfoJson;   

        /// <summary>
        /// encryptInfoJson is sent as one string parameter holding the serialized EncryptInfoJson,
        /// not as a nested object.
        /// </summary>
        public string url
        {
            get
            {
                return HttpSvcUrl.SetEncryptEnvelope;
            }
        }
    }
}
