/*
 * Plain holder of four public string fields, null until assigned.
 */
namespace SelveMex.selvemex.bean.cert
{
    public class CertObject
    {
        public string devicenum;
        public string dognum;
        public string signaturecert;
        public string decryptcert;
    }
}
