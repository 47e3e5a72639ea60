/*
 * JSON shapes for a limit-tool configuration reply. A response carries a code, a message and a
 * list of area entries, and each entry names an area, its template codes and a download URL.
 * Newtonsoft.Json maps each property to the lower-case key given in its JsonProperty attribute.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.global;
using TorveRex.UI.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.限额
{
    /// <summary>
    /// 限额工具配置
    /// </summary>
    public class BQToolLimitConfig
    {
        /// <summary>
        /// 专区名称
        /// </summary>
        [JsonProperty("areaname")]
        public string AreaName { get; set; }
        /// <summary>
        /// 专区编码
        /// </summary>
        [JsonProperty("areacode")]
        public string AreaCode { get; set; }
        /// <summary>
        /// 文件模板编码
        /// </summary>
        [JsonProperty("templatecode")]
        public List<string> TemplateCode { get; set; }
        /// <summary>
        /// 下载限额工具的url
        /// </summary>
        [JsonProperty("downloadurl")]
        public string DownloadUrl { get; set; }
    }
    /// <summary>
    /// 限额工具配置响应
    /// </summary>
    public class BQToolLimitConfigResponse
    {
        /// <summary>
        /// 100成功
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }
        /// <summary>
        /// 响应消息
        /// </summary>
        [JsonProperty("msg")]
        public string Msg { get; set; }
        /// <summary>
        /// Each item describes one area. Newtonsoft leaves this list null when the JSON has no
        /// "data" key, so check it before iterating.
        /// </summary>
        [JsonProperty("data")]
        public List<BQToolLimitConfig> Data { get; set; }
    }


}
