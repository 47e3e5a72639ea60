/*
 * Plain holder of key, certificate serial, CA org type and encrypted string; unlike the request
 * types, it has no url.
 */
namespace alnedor.Business.Dto
{
    public class EncryptInfo
    {
        public string key;
        public string encCertSn;
        public string caOrgType;
        public string encryptStr;

    }
}
