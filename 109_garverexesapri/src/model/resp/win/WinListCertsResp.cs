using Newtonsoft.Json; // was garverex.Newtonsoft.Json, a renamed copy of Newtonsoft.Json
using garverex.esa.pri.model.global;

namespace garverex.esa.pri.model.resp.win
{
    /// <summary>
    /// certArr holds one entry for each certificate listed by the core.
    /// </summary>
    class WinListCertsResp : CoreResp
    {
        [JsonProperty("certArr")]
        public JMCertInfo[] certArr { get; set; }
    }
}
