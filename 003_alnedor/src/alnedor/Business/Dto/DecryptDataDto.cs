/*
 * Request keyed by tId that ScanQRHelper sends when polling for decrypted data.
 */
namespace alnedor.Business.Dto
{
    public class DecryptDataDto : HttpBaseModelDto
    {
        public string tId;

        public string url => HttpSvcUrl.GetDecryptData;
    }


}
