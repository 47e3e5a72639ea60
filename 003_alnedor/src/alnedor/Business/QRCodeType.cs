namespace alnedor.Business
{
    /// <summary>
    /// 二维码类型标识
    /// </summary>
    public enum QRCodeType
    {
        /// <summary>
        /// 非对称加密信息
        /// </summary>
        AsymmetricEncrypt = 1,
        /// <summary>
        /// 非对称解密信息
        /// </summary>
        AsymmetricDecrypt = 2,
        /// <summary>
        /// 网页消息提醒
        /// </summary>
        TidingsSign = 3,
        /// <summary>
        /// [二维码类型]登录后签章
        /// </summary>
        SignAfterLogin = 4,
        /// <summary>
        /// [二维码类型]登录
        /// </summary>
        Login = 6,
        /// <summary>
        /// 提交投标文件
        /// </summary>
        SubmitBid = 7,
        /// <summary>
        /// [二维码类型]其他身份登录
        /// </summary>
        OtherIdentityLogin = 8,
        /// <summary>
        /// 撤回标书
        /// </summary>
        WithdrawBid = 9,
        /// <summary>
        /// 撤回签章
        /// </summary>
        WithdrawSign = 10,
        /// <summary>
        /// [二维码类型]身份登录
        /// （保留此状态码)
        /// </summary>
        IdentityLogin = 11,
        /// <summary>
        /// 连续签章
        /// </summary>
        SeriesSign = 12,
        /// <summary>
        /// 无状态签章
        /// </summary>
        NoIdentitySign = 13,

        /// <summary>
        /// 发送消息到App端进行转跳后注册
        /// </summary>
        ShareRegister = 17

    }
}
