/*
 * Parameters for the no-identity signing QR code: platformCode, which is appended to the
 * GetSignQRCode path when not null.
 */
namespace alnedor.Business.Dto
{
    /// <summary>
    /// 获取签名二维码所需参数
    /// </summary>
    public class SignQRCodeDto:HttpBaseModelDto
    {
        /// <summary>
        /// 平台id
        /// </summary>
        public string platformCode;

        public string url
        {
            get
            {
                return HttpSvcUrl.GetSignQRCode;
            }
        }
    }
}
