namespace alnedor.Business.Dto
{
    /// <summary>
    /// 签完退出连续签章
    /// </summary>
    public class SetExitSignStatusDto:HttpBaseModelDto
    {
        /// <summary>
        /// 平台id
        /// </summary>
        public string PId;
        /// <summary>
        /// 登录成功返回的token
        /// </summary>
        public string accessToken;
        /// <summary>
        /// 平台编码
        /// </summary>
        public string platformCode;
        /// <summary>
        /// PId keeps its capital letter on the wire, because the field name is used exactly as
        /// written.
        /// </summary>
        public string url
        {
            get
            {
                return HttpSvcUrl.SetExitSignCntn;
            }
        }

    }
}
