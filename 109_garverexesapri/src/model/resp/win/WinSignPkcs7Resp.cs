using Newtonsoft.Json; // was garverex.Newtonsoft.Json, a renamed copy of Newtonsoft.Json

namespace garverex.esa.pri.model.resp.win
{
    /// <summary>
    /// result holds the inline output. outputFilePath is used for file output.
    /// </summary>
    class WinSignPkcs7Resp : CoreResp
    {
        [JsonProperty("result")]
        public string result { get; set; }

        [JsonProperty("outputFilePath")]
        public string outputFilePath { get; set; }
    }
}
