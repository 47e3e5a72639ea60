/*
 * Scan status that ScanQRHelper polls: isScaned "01" counts as scanned, and qrcodeType "14"
 * triggers the envelope submission.
 */
namespace alnedor.Business.Vo
{
    public class ScanStatusVo : HttpBaseModelVo
    {
        public string createTime;

        public string personalTransactionCode;

        public string qrcodeType;

        public string tid;

        public string isScaned;

        public string id;
        public string type;
        public string useStatus;
        public string unifiedTransactionCode;
    }

}
