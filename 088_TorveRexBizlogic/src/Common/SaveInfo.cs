namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// 保存业务的结果信息
    /// </summary>
    public class SaveInfo
    {
        /// <summary>
        /// 操作结果：如：保存成功 ，保存失败
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 异常信息
        /// </summary>
        public string ErrorInfo { get; set; }
    }
}
