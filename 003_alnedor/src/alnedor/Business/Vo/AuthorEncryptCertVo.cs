/*
 * Adds certificate serial and identity fields to EncryptCertVo; ScanQRHelper accepts it only when
 * encPubCert and caOrgType are non-empty.
 */
namespace alnedor.Business.Vo
{
    public class AuthorEncryptCertVo : EncryptCertVo
    {
        public string certSn;

        public string idCardMd5;

        public string idCard;

        public string legalCode;

        public string legalName;

        public string loginUserType;

        public string userType;
        public string personName;
    }


}
