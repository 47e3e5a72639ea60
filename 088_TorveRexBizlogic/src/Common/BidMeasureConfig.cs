/*
 * Plain data classes that Newtonsoft.Json fills from configuration JSON describing an assessment
 * setup: blocks with weights, gather formulas and rounding, items with score limits, rejection
 * clauses and flow steps. The classes hold no logic and link only by references: AssessItemConfig
 * carries an AssessScoreConfig and a FormulaConfig, and AssessBlockConfig carries four
 * FormulaConfig rules. Items point to their block through the shared assessBlockTag string and to
 * a parent item through parentGuid, so any matching happens in code that reads these objects. Most
 * value types are nullable, so a key missing from the JSON stays null instead of becoming 0 or
 * false.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// One assessment block as read from JSON; each property binds to the camelCase key named in
    /// its JsonProperty attribute, and keys not listed are ignored by default.
    /// </summary>
    public class AssessBlockConfig
    {
        /// <summary>
        /// 固定值，勿改：技术评估
        /// </summary>
        [JsonProperty("assessBlockTag")]
        public string AssessBlockTag { get; set; }

        /// <summary>
        /// 评估块名称
        /// </summary>
        [JsonProperty("assessBlockName")]
        public string AssessBlockName { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        [JsonProperty("orderNum")]
        public int? OrderNum { get; set; }

        /// <summary>
        /// 参与角色类型
        /// </summary>
        [JsonProperty("partakeRoleType")]
        public List<string> PartakeRoleType { get; set; }

        /// <summary>
        /// 允许的评估类型
        /// </summary>
        [JsonProperty("allowAssessType")]
        public List<string> AllowAssessType { get; set; }

        /// <summary>
        /// 权重比
        /// </summary>
        [JsonProperty("weightRatio")]
        public double? WeightRatio { get; set; }

        [JsonProperty("securityMode")]
        public string SecurityMode { get; set; }

        /// <summary>
        /// 专家汇聚结果的配置属性
        /// </summary>
        [JsonProperty("gatherRuleWay")]
        public string GatherRuleWay { get; set; }

        /// <summary>
        /// The four gather rules are separate FormulaConfig objects, each null when its key is
        /// absent, so readers must check for null before using FormulaName or FormulaParams.
        /// </summary>
        [JsonProperty("numericalGatherRule")]
        public FormulaConfig NumericalGatherRule { get; set; }
        [JsonProperty("effectiveGatherRule")]
        public FormulaConfig EffectiveGatherRule { get; set; }
        /// <summary>
        /// The sub rules are independent objects as well; nothing in this class copies a top-level
        /// rule into a missing sub rule.
        /// </summary>
        [JsonProperty("subNumericalGatherRule")]
        public FormulaConfig SubNumericalGatherRule { get; set; }
        [JsonProperty("subEffectiveGatherRule")]
        public FormulaConfig SubEffectiveGatherRule { get; set; }

        /// <summary>
        /// 计入汇聚总价
        /// </summary>
        [JsonProperty("reckonInGatherTotal")]
        public bool? ReckonInGatherTotal { get; set; }

        /// <summary>
        /// 汇聚评分的接口
        /// </summary>
        [JsonProperty("gatherRuleImpl")]
        public string GatherRuleImpl { get; set; }

        /// <summary>
        /// 自定义属性（J_ImitateBidScoringBlockName-证书列表名称）
        /// </summary>
        [JsonProperty("customData")]
        public Dictionary<string, object> CustomData { get; set; }

        /// <summary>
        /// 计算预警(F_VAR_93A6CF7212453F39566767550F12D224)
        /// </summary>
        [JsonProperty("arithmeticEarlyWarning")]
        public object ArithmeticEarlyWarning { get; set; }
        /// <summary>
		/// 商务评估价格取小数点后保留位数
		/// </summary>
		[JsonProperty("fractionOfGatherFinal")]
        public int? FractionOfGatherFinal { get; set; }
        /// <summary>
        /// 评估过程商务评估价格取小数点后保留位数
        /// </summary>
        [JsonProperty("fractionOfGatherTrace")]
        public int? FractionOfGatherTrace { get; set; }

        /// <summary>
        /// 标段评估标准配置分
        /// </summary>
        [JsonProperty("standardScore")]
        public object StandardScore { get; set; }
    }

    /// <summary>
    /// One assessment item; OrderNum is a string here, unlike the int? on AssessBlockConfig, so a
    /// JSON number or text both bind, but an ordinal sort of these strings puts "10" before "2".
    /// </summary>
    public class AssessItemConfig
    {
        /// <summary>
        /// 序号
        /// </summary>
        [JsonProperty("orderNum")]
        public string OrderNum { get; set; }
        /// <summary>
        /// 归属节点的编号
        /// </summary>
        [JsonProperty("assessBlockTag")]
        public string AssessBlockTag { get; set; }
        /// <summary>
        /// 评估节点标识
        /// </summary>
        [JsonProperty("assessGuid")]
        public string AssessGuid { get; set; }
        /// <summary>
        /// 评估项名称
        /// </summary>
        [JsonProperty("assessName")]
        public string AssessName { get; set; }
        /// <summary>
        /// 评分类型
        /// </summary>
        [JsonProperty("assessScoreType")]
        public string AssessScoreType { get; set; }
        /// <summary>
        /// 招标人评估说明
        /// </summary>
        [JsonProperty("bidEvalDescription")]
        public string BidEvalDescription { get; set; }
        /// <summary>
        /// 父级标识
        /// </summary>
        [JsonProperty("parentGuid")]
        public string ParentGuid { get; set; }
        /// <summary>
        /// 评估项分数配置
        /// </summary>
        [JsonProperty("assessScoreConfig")]
        public AssessScoreConfig AssessScoreConfig { get; set; }

        /// <summary>
        /// 是否必须输入原因(F_BIT_A2F476527213EA065554F85229525530)
        /// </summary>
        [JsonProperty("enableMustInputReason")]
        public bool? EnableMustInputReason { get; set; }

        /// <summary>
        /// 该评估项所属的评估定义下的评估规则
        /// </summary>
        [JsonProperty("assessGatherRule")]
        public FormulaConfig AssessGatherRule { get; set; }

        /// <summary>
        /// 自定义属性
        /// </summary>
        [JsonProperty("customData")]
        public Dictionary<string, object> CustomData { get; set; }

        /// <summary>
        /// 个性化评分
        /// </summary>
        [JsonProperty("assessScoreImpl")]
        public string AssessScoreImpl { get; set; }
    }

    /// <summary>
    /// AllowZero, EarlyWarningConfig, HighestScore, LowestScore and ScoreValidlyRule carry no
    /// JsonProperty attribute, so Newtonsoft matches them by property name, and when reading it
    /// also accepts other casings such as highestScore. No check ties HighestScore and LowestScore
    /// together, so both may be null or in any order.
    /// </summary>
    public class AssessScoreConfig
    {
        /// <summary>
        /// 审查不通过是否需要填写不通过原因
        /// </summary>
        [JsonProperty("mustInputReasonWhenUnPass")]
        public bool? MustInputReasonWhenUnPass { get; set; }


        /// <summary>
        /// 是否作为强制通过所有review项
        /// </summary>
        [JsonProperty("requiredPassItem")]
        public bool? RequiredPassItem { get; set; }

        /// <summary>
        /// 是否允许打0分
        /// </summary>
        public bool? AllowZero { get; set; }

        /// <summary>
        /// Typed as object, so after deserializing it holds whatever JSON was given, such as a
        /// JObject, a JArray or a primitive, and callers must inspect its shape themselves.
        /// </summary>
        public object EarlyWarningConfig { get; set; }
        /// <summary>
        /// 最高分
        /// </summary>
        public double? HighestScore { get; set; }

        /// <summary>
        /// 最低分
        /// </summary>
        public double? LowestScore { get; set; }

        /// <summary>
        /// 分数取值的规则，可配置多条规则
        /// </summary>
        public Dictionary<string, object> ScoreValidlyRule { get; set; }
    }


    /// <summary>
    /// A named formula whose parameters are kept as one unparsed string; how FormulaParams is read
    /// is left to whoever evaluates FormulaName.
    /// </summary>
    public class FormulaConfig
    {
        /// <summary>
        /// 公式名称
        /// </summary>
        [JsonProperty("formulaName")]
        public string FormulaName { get; set; }
        /// <summary>
        /// 公式的参数
        /// </summary>
        [JsonProperty("formulaParams")]
        public string FormulaParams { get; set; }
    }

    /// <summary>
    /// One rejection clause; LinkCode is a plain string that ties the clause to an assessment item
    /// by code, and no object reference to that item is held here.
    /// </summary>
    public class RejectionClause
    {
        /// <summary>
        /// 序号
        /// </summary>
        [JsonProperty("orderNum")]
        public string OrderNum { get; set; }
        /// <summary>
        /// 否决条款内容
        /// </summary>
        [JsonProperty("content")]
        public string Content { get; set; }
        /// <summary>
        /// 否决条款评估项的编号
        /// </summary>
        [JsonProperty("linkCode")]
        public string LinkCode { get; set; }
    }

    /// <summary>
    /// 通用工序环节配置
    /// </summary>
    public class GeneralMeasureConfig
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int? OrderNum { get; set; }

        /// <summary>
        /// 工序环节guid
        /// </summary>
        public string BidFlowGuid { get; set; }

        /// <summary>
        /// 模板guid
        /// </summary>
        public string TemplateGuid { get; set; }

        /// <summary>
        /// 工序环节名称
        /// </summary>
        public string BidFlowName { get; set; }
        /// <summary>
        /// 工序阶段（如：评标阶段）
        /// </summary>
        public string FlowStage { get; set; }

        /// <summary>
        /// 评估块编号
        /// </summary>
        public List<string> BidAssessBlocks { get; set; }

        /// <summary>
        /// Each step detail is a free-form key-value map; like the rest of GeneralMeasureConfig it
        /// has no JsonProperty attributes, so its keys bind by property name.
        /// </summary>
        public List<Dictionary<string, object>> BidFlowDetail { get; set; }

        /// <summary>
        /// 插槽环节guid
        /// </summary>
        public string SlotFlowGuid { get; set; }
    }
}
