/*
 * Request keyed by tId that ScanQRHelper sends when polling for the authorized encryption
 * certificate.
 */
namespace alnedor.Business.Dto
{
    public class AuthorEncryptCertDto : HttpBaseModelDto
    {
        public string tId;
        public string url => "/sweepcodeController/getEncryptUserAndCertInfo";
    }
}
