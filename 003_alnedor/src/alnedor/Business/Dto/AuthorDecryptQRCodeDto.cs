/*
 * Request type whose url points at the QR content decrypt endpoint, carrying platform code, login
 * user type, org code and ID card.
 */
namespace alnedor.Business.Dto
{
    public class AuthorDecryptQRCodeDto : HttpBaseModelDto
    {
        public string platformCode;
        public string loginUserType;
        public string orgCode;
        public string idCard;
        public string url => "/decryptController/noIdentityDecryptQRCodeContent";
    }
}
