namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// 登陆小区返回结果实体
    /// </summary>
    public class LoginInfo
    {
        /// <summary>
        /// Code of the logged-in xiaoqu returned to the caller; ErrorInfo carries the failure
        /// detail.
        /// </summary>
        public string XiaoQuCode { get; set; }
        /// <summary>
        /// 异常信息
        /// </summary>
        public string ErrorInfo { get; set; }
    }
}
