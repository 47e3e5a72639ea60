/*
 * Request keyed by tId that ScanQRHelper sends when polling for the encryption certificate.
 */
namespace alnedor.Business.Dto
{
    public class EncryptCertDto : HttpBaseModelDto
    {
        public string tId;

        public string url => HttpSvcUrl.GetEncryptCert;
    }


}
