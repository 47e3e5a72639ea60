/*
 * Holds three certificate attributes as plain get/set properties with no validation or conversion.
 */
using Newtonsoft.Json;

namespace NorvoBex.GFACA
{
    public class ClientSert
    {
        #region 证书属性
        int certType;
        public int CertType
        {
            get
            {
                return this.certType;
            }
            set
            {
                this.certType = value;
            }
        }

        /// <summary>
        /// CommonName is kept in the field host and CRLUrl in the field port; the field names do
        /// not match the properties they back.
        /// </summary>
        string host;
        public string CommonName
        {
            get
            {
                return this.host;
            }
            set
            {
                this.host = value;
            }
        }

        string port;
        public string CRLUrl
        {
            get
            {
                return this.port;
            }
            set
            {
                this.port = value;
            }
        }
        #endregion
    }
}
