using Newtonsoft.Json; // was garverex.Newtonsoft.Json, a renamed copy of Newtonsoft.Json
using garverex.esa.pri.model.global;

namespace garverex.esa.pri.model.resp.win
{
    /// <summary>
    /// Response carrying the parsed certificate and its key information.
    /// </summary>
    class WinParseCertResp : CoreResp
    {
        [JsonProperty("certAndKeyInfo")]
        public JMCertInfo certAndKeyInfo { get; set; }
    }
}
