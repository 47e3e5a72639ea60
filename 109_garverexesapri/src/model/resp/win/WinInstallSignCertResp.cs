/*
 * Reply model for a Windows sign-certificate install: the base retCode and retMsg, plus
 * certificate-and-key details and a hasUserCert flag.
 */
using Newtonsoft.Json; // was garverex.Newtonsoft.Json, a renamed copy of Newtonsoft.Json
using garverex.esa.pri.model.global;

namespace garverex.esa.pri.model.resp.win
{
    class WinInstallSignCertResp : CoreResp
    {
        [JsonProperty("certAndKeyInfo")]
        public JMCertInfo certAndKeyInfo { get; set; }

        [JsonProperty("hasUserCert")]
        public bool hasUserCert { get; set; }
    }
}
