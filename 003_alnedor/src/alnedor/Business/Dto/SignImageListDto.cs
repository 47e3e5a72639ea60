namespace alnedor.Business.Dto
{
    /// <summary>
    /// 设置判断参数
    /// </summary>
    public class SignImageListDto:HttpBaseModelDto
    {
        /// <summary>
        /// 统一认证中心颁发的令牌，App端通过此令牌获取当前登录成功的用户信
        /// </summary>
        public string accessToken;
        /// <summary>
        /// 为单点登录保留的信息，在跳转链接结尾以tToken=XXXX的形式添加，web端需原样保存并在调用网签系统接口时传入
        /// </summary>
        public string personalTransactionCode;
        /// <summary>
        /// 统一事务编码
        /// </summary>
        public string unifiedTransactionCode;
        /// <summary>
        /// 证书归属（"0"-单位、"1"-个人）
        /// </summary>
        public string certBelongType;
        // Fields App_SignUtility's OcxTrustSignPDF sets (missing here).
        public string idCardMD5;
        public string legalCode;
        public string PId;


        /// <summary>
        /// certBelongType uses "0" for unit and "1" for personal. The value is passed through as
        /// given, with no check.
        /// </summary>
        public string url
        {
            get
            {
                return HttpSvcUrl.GetSealImageListInfo;
            }
        }

    }
}
