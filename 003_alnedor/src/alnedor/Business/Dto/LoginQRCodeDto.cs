/*
 * Request parameters for the login QR code: only platformCode, which is appended to GetLoginQRCode
 * when not null.
 */
namespace alnedor.Business.Dto
{
    /// <summary>
    /// 获取登录二维码所需参数
    /// </summary>
    public class LoginQRCodeDto:HttpBaseModelDto
    {
        public string platformCode;

        public string url
        {
            get
            {
                return HttpSvcUrl.GetLoginQRCode;
            }
        }
    }
}
