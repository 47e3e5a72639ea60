namespace alnedor.Business.Dto
{
    /// <summary>
    /// 获取撤销签章二维码
    /// </summary>
    public class RemoveSignQRCodeDto:HttpBaseModelDto
    {
        /// <summary>
        /// 平台id
        /// </summary>
        public string platformCode;

        /// <summary>
        /// 签名证书序列号
        /// </summary>
        public string certSn;

        /// <summary>
        /// When the query is built, platformCode and certSn are sent only if they are non-null.
        /// </summary>
        public string url
        {
            get
            {
                return HttpSvcUrl.GetRemoveSignQRCode;
            }
        }
    }
}
