/*
 * Plain data holder of eleven public string fields for certificate, key, device and seal details;
 * it has no logic, and each field stays null until assigned.
 */
namespace SelveMex.selvemex.bean
{
    public class DeviceInfo
    {
        public string signCert;
        public string encCert;
        public string clientSignCertSN;
        public string clientSignCertCN;
        public string signPubKey;
        public string encPubKey;
        public string devicenum;
        public string certSubjectKeyID;
        public string qianZhangInfo;
        public string certYouXiaoQi;//证书有效期
        public string processOutcome; //颁发机构
    }
}
