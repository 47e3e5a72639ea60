/*
 * Encryption certificate response, also the base of AuthorEncryptCertVo; every field is a string,
 * so codes and times are kept as text.
 */
namespace alnedor.Business.Vo
{
    public class EncryptCertVo : HttpBaseModelVo
    {
        public string algorithm;

        public string algorithmType;

        public string caOrgType;

        public string createTime;

        public string encCertSn;

        /// <summary>
        /// ScanQRHelper treats a response as complete only when this field and caOrgType are both
        /// non-empty.
        /// </summary>
        public string encPubCert;

        public string personalTransactionCode;

        public string pubCert;

        public string signCertSn;

        public string signOriVal;

        public string signatureValue;

        public string telephoneNum;

        public string tid;

        public string unifiedTransactionCode;

        public string id;
        public string type;
        public string useStatus;
    }

}
