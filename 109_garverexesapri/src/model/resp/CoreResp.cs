using Newtonsoft.Json; // was garverex.Newtonsoft.Json, a renamed copy of Newtonsoft.Json

namespace garverex.esa.pri.model.resp
{
    /// <summary>
    /// Base of every core response. doCallNative reads retCode from it, and 0 means success.
    /// </summary>
    class CoreResp
    {
        [JsonProperty("retCode")]
        public long retCode { get; set; }

        [JsonProperty("retMsg")]
        public string retMsg { get; set; }
    }

}
