/*
 * Query parameters for fetching the encryption QR code content. GetUrlWithQuery appends each of
 * the four string fields that is not null to the GetEncryptQRCode path.
 */
namespace alnedor.Business.Dto
{
    /// <summary>
    /// 获取加密二维码
    /// </summary>
    public class EncryptQRCodeDto : HttpBaseModelDto
    {
        public string platformCode;
        public string unifiedTransactionCode;
        public string personalTransactionCode;
        public string userType;

        public string url
        {
            get
            {
                return HttpSvcUrl.GetEncryptQRCode;
            }
        }
    }
}
