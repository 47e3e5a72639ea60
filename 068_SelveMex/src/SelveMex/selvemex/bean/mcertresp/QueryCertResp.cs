/*
 * Response shape pairing a status code and text with a payload that wraps one CertObject; nothing
 * is validated.
 */
namespace SelveMex.selvemex.bean.mcertresp
{
    public class QueryCertResp
    {
        public Status status;
        public QueryCert custom;
        public class Status {
            public int code;						
            public string text;
        }
        public class QueryCert
        {
            public SelveMex.selvemex.bean.cert.CertObject certobject;
        }
    }
}
