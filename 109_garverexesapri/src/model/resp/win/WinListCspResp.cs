using Newtonsoft.Json; // was garverex.Newtonsoft.Json, a renamed copy of Newtonsoft.Json
using garverex.esa.pri.model.global;

namespace garverex.esa.pri.model.resp.win
{
    /// <summary>
    /// cspDevInfos holds one entry for each provider or device reported by the core.
    /// </summary>
    class WinListCspResp : CoreResp
    {
        [JsonProperty("cspDevInfos")]
        public JMCspDevInfo[] cspDevInfos { get; set; }
    }
}
