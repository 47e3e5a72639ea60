/*
 * Request for a decryption QR code with platform code, both transaction codes and user type; its
 * endpoint comes from HttpSvcUrl.
 */
namespace alnedor.Business.Dto
{
    public class DecryptQRCodeDto : HttpBaseModelDto
    {
        public string platformCode;
        public string unifiedTransactionCode;
        public string personalTransactionCode;
        public string userType;

        public string url => HttpSvcUrl.GetDecryptQRCode;
    }
}
