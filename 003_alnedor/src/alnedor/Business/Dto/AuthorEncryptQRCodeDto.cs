/*
 * Request for an authorized-encryption QR code, identified only by its platform code.
 */
namespace alnedor.Business.Dto
{
    public class AuthorEncryptQRCodeDto : HttpBaseModelDto
    {
        public string platformCode;
        public string url => "/sweepcodeController/getAuthorizationEncryptionQRCode";
    }
}
