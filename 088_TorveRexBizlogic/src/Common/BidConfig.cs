/*
 * Defines the shapes that Newtonsoft.Json maps bid configuration JSON onto, with attributes
 * pinning each JSON key to a property. BidConfig carries the measure and flow configuration as raw
 * JSON strings. BidMeasureConfig nests the measure data: one MeasureConfigFormatData plus lists of
 * block, item, clause and formula configurations. Loosely typed members are declared as object so
 * any JSON shape can be held.
 */
using Newtonsoft.Json;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// Both members are plain strings, so nested configuration stays unparsed text here until
    /// something deserializes it separately.
    /// </summary>
    public class BidConfig
    {
        /// <summary>
        /// The JSON key differs from the property name, so renaming the property is safe but
        /// changing the attribute text breaks binding. The value must arrive as a JSON string, for
        /// example escaped JSON text. A JSON object under this key makes Newtonsoft throw instead
        /// of filling the property.
        /// </summary>
        [JsonProperty("BidMeasureConfig")]
        public string BidMeasureConfigJson { get; set; }
        /// <summary>
        /// The same string-only rule holds here. A missing key leaves the property null rather than
        /// failing.
        /// </summary>
        [JsonProperty("BidFlowConfig")]
        public string BidFlowConfig { get; set; }
    }

    /// <summary>
    /// 根config.json配置bidMeasureConfig
    /// </summary>
    public class BidMeasureConfig
    {
        /// <summary>
        /// 评标办法配置信息
        /// </summary>
        [JsonProperty("measureConfigFormatData")]
        public MeasureConfigFormatData MeasureConfigFormatData { get; set; }
        /// <summary>
        /// 评审模块配置
        /// </summary>
        [JsonProperty("assessBlockConfigFormatDataList")]
        public System.Collections.Generic.List<Common.AssessBlockConfig> AssessBlockConfigFormatDataList { get; set; }
        /// <summary>
        /// 评审项配置
        /// </summary>
        [JsonProperty("assessItemConfigFormatDataList")]
        public System.Collections.Generic.List<Common.AssessItemConfig> AssessItemConfigFormatDataList { get; set; }
        /// <summary>
        /// 符合要求条款list集合
        /// </summary>
        [JsonProperty("rejectionClauseDataList")]
        public System.Collections.Generic.List<Common.RejectionClause> RejectionClauseDataList { get; set; }
        /// <summary>
        /// 投标报价计算公式配置,通用方法时为空
        /// </summary>
        [JsonProperty("generalMeasureConfigFormatDataList")]
        public System.Collections.Generic.List<Common.GeneralMeasureConfig> GeneralMeasureConfigFormatDataList { get; set; }
        /// <summary>
        /// 扩展参数
        /// </summary>
        [JsonProperty("extendMeasureConfig")]
        public object ExtendMeasureConfig { get; set; }

    }
    /// <summary>
    /// 评标管理配置信息
    /// </summary>
    public class MeasureConfigFormatData
    {
        /// <summary>
        /// 平台code项目列表的code 省平台采集ZJZB_W01 省交易平台ZJZB_W02
        /// </summary>
        [JsonProperty("platformCode")]
        public string PlatformCode { get; set; }
        /// <summary>
        /// <para>评标办法code 如招标服务评标办法 ZBFWQZFWPBF</para>
        /// </summary>
        [JsonProperty("bidMeasureCode")]
        public string BidMeasureCode { get; set; }
        /// <summary>
        /// 是否启用评标基准价
        /// </summary>
        [JsonProperty("enableStandard")]
        public bool? EnableStandard { get; set; }
        /// <summary>
        /// 是否启用权重
        /// </summary>
        [JsonProperty("enableWeight")]
        public bool? EnableWeight { get; set; }
        /// <summary>
        /// 评标方法名称
        /// </summary>
        [JsonProperty("bidMeasureName")]
        public string BidMeasureName { get; set; }
        /// <summary>
        /// 是否通用评标
        /// </summary>
        [JsonProperty("generalMeasure")]
        public bool? GeneralMeasure { get; set; }
        /// <summary>
        /// 推荐得分汇总为空 专家打分推荐authorityScore
        /// </summary>
        [JsonProperty("measureFlowPathType")]
        public string MeasureFlowPathType { get; set; }
        /// <summary>
        /// 项目类型key
        /// </summary>
        [JsonProperty("bidProjectType")]
        public string BidProjectType { get; set; }
        /// <summary>
        /// 项目类型对象key+description
        /// </summary>
        [JsonProperty("bidProjectType2")]
        public ProjectType2 BidProjectType2 { get; set; }
        /// <summary>
        /// 推荐排名规则 1万得分制2百分制
        /// </summary>
        [JsonProperty("gatherRankRule")]
        public object GatherRankRule { get; set; }
        /// <summary>
        /// 评审小结项小结数据来源 通用：铁路空 外省采集方法：SELF,FGW,BG工程/货物为空
        /// </summary>
        [JsonProperty("summaryScoreRule")]
        public string SummaryScoreRule { get; set; }
        /// <summary>
        /// Each key of the JSON object becomes a dictionary entry. Scalar values come back as .NET
        /// primitives, and nested objects or arrays come back as Newtonsoft JToken instances, so
        /// callers must cast or convert them.
        /// </summary>
        [JsonProperty("customData")]
        public System.Collections.Generic.Dictionary<string, System.Object> CustomData { get; set; }
        /// <summary>
        /// Typed as object, so any JSON shape is accepted. An object value is held as a JObject,
        /// and an absent key gives null.
        /// </summary>
        [JsonProperty("bidBasicSceneApplyConfig")]
        public object BidBasicSceneApplyConfig { get; set; }
        /// <summary>
        /// This member follows the same object-typed rule, so readers must check for null and for
        /// the JToken kind before use.
        /// </summary>
        [JsonProperty("bidProfessorSceneApplyConfig")]
        public object BidProfessorSceneApplyConfig { get; set; }
        /// <summary>
        /// It is kept loose like its neighbours. Giving it a concrete type would make
        /// deserialization fail on any payload whose shape doesn't match.
        /// </summary>
        [JsonProperty("bidSeniorSceneApplyConfig")]
        public object BidSeniorSceneApplyConfig { get; set; }
        /// <summary>
        /// The last scene setting is also object-typed, so its contents are never validated during
        /// deserialization.
        /// </summary>
        [JsonProperty("sharedDomainSceneConfig")]
        public object SharedDomainSceneConfig { get; set; }
    }
}
