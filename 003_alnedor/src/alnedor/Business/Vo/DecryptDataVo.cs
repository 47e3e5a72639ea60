/*
 * One decryption result with key, status and decrypted string; ScanQRHelper receives a list and
 * keeps only the first entry.
 */
namespace alnedor.Business.Vo
{
    public class DecryptDataVo : HttpBaseModelVo
    {
        public string decryptKey;

        public string decryptStatus;

        public string decryptStatusInfo;

        public string decryptStr;

        public string tid;

        public string createTime;
        public string id;
        public string key;
    }


}
