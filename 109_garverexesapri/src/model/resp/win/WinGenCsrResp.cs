using Newtonsoft.Json; // was garverex.Newtonsoft.Json, a renamed copy of Newtonsoft.Json
using garverex.esa.pri.model.global;

namespace garverex.esa.pri.model.resp.win
{
    /// <summary>
    /// Response carrying the information for the generated signing request.
    /// </summary>
    class WinGenCsrResp : CoreResp
    {
        [JsonProperty("csrInfo")]
        public JMCsrInfo csrInfo { get; set; }
    }
}
