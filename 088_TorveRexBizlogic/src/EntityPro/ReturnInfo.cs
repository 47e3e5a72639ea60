namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// R方法返回值对象
    /// </summary>
    public class ReturnInfo
    {
        /// <summary>
        /// Defaults to false, so a result whose flag is never set reads as a failure.
        /// </summary>
        private bool _isSuccess;
        /// <summary>
        /// msg starts null, so callers must allow for no message.
        /// </summary>
        private string _msg;

        /// <summary>
        /// 是否调用成功
        /// </summary>
        public bool isSuccess { get => _isSuccess; set => _isSuccess = value; }
        /// <summary>
        /// 调用返回的信息
        /// </summary>
        public string msg { get => _msg; set => _msg = value; }
    }
}
