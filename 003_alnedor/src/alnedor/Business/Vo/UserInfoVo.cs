/*
 * User information returned after a scan. Every field is a string, and ScanQRHelper reads
 * accessToken and personalTransactionCode.
 */
namespace alnedor.Business.Vo
{
    public class UserInfoVo : HttpBaseModelVo
    {
        /// <summary>
        /// Copied into the envelope by GetQRCodeIsScaned when the scan status has qrcodeType "14".
        /// </summary>
        public string accessToken;
        public string algorithm;

        public string algorithmType;

        public string caOrgType;

        public string createTime;

        public string idCard;

        public string idCardMd5;

        public string legalCode;

        public string legalName;

        public string legalRepresent;

        public string loginUserType;

        public string userType;

        public string personName;

        /// <summary>
        /// ScanQRHelper treats a non-blank value as the sign that the scan has produced a user; a
        /// blank value keeps it polling.
        /// </summary>
        public string personalTransactionCode;

        public string pubCert;

        public string signOriVal;

        public string signatureValue;

        public string telephoneNum;

        public string tid;

        public string unifiedTransactionCode;

        public string certSn;

        public string legalIDCard;

        public string caType;

        public string certBelongType;

        public string flowType;

        public string managerTelephoneNum;

        public string pid; //扫码申请编号
        public string tradingPlatformAccessToken;

        public string id;
        public string sharedCodeStatus;
        public string type;
        public string useStatus;
        public string expertId;
    }

}
