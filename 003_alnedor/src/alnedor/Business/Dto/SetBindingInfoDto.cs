namespace alnedor.Business.Dto
{
    /// <summary>
    /// 上传绑定信息
    /// </summary>
    public class SetBindingInfoDto:HttpBaseModelDto
    {
        /// <summary>
        /// 登录令牌
        /// </summary>
        public string accessToken;
        /// <summary>
        /// 统一事务编码
        /// </summary>
        public string unifiedTransactionCode;
        /// <summary>
        /// 个人事务编码
        /// </summary>
        public string personalTransactionCode;
        /// <summary>
        /// 登录用户类型（"01"-企业，"02"-个人）
        /// </summary>
        public string loginUserType;
        /// <summary>
        /// 平台中的角色编码
        /// </summary>
        public string orgCode;
        /// <summary>
        /// 平台编码
        /// </summary>
        public string platformCode;
        /// <summary>
        /// 用户Id
        /// </summary>
        public string userId;
        /// <summary>
        /// 平台端的用户名称
        /// </summary>
        public string platformUserName;

        /// <summary>
        /// All eight fields are strings; HttpRequestManager sends an unset one as an empty value.
        /// </summary>
        public string url
        {
            get
            {
                return HttpSvcUrl.SetBingingInfo;
            }
        }
    }
}
