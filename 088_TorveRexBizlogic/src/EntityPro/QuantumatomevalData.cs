using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 量化的原子公式-结果数据集
    ///  注意：这个类刚好与StructureData相反
    /// </summary>
    public class QuantumatomevalData
    {
        /// <summary>
        /// 资格评审项编码（对于bidSectionGuid的计算结果，参与量化的原子公式所在的资格评审项的编码）
        /// </summary>
        public string assessItemCode;
        /// <summary>
        /// 资格评审项类型（2--符合性审查|3--资格审查）
        /// </summary>
        public string assessType;
        /// <summary>
        /// 量化的原子公式编码数组
        /// </summary>
        public string atomFormulaCode;
        /// <summary>
        /// 报名标段（包）主键id（{290A962B-E4AB-45D8-93AF-F18CC1525037}）
        /// </summary>
        public string bidSectionGuid;
        /// <summary>
        /// 电子标书ID{82266cfd-146d-4a8b-89fe-9672973eaece}
        /// </summary>
        public string tenderGuid;
        /// <summary>
        /// 输入参数
        /// </summary>
        public string inputParam;
    }
    
    /// <summary>
    /// 计算公式后的结果实体类
    ///  重点：inputAssessitemEvalData的字段块需要动态赋值,一定不能遗露
    /// </summary>
    public class CalformualdataResult
    {
        /// <summary>
        /// Public field, null until assigned; each entry carries one review factor's result and its
        /// atomic evaluations.
        /// </summary>
        public List<Assessreslut> assessreslut;
    }
    /// <summary>
    /// 计算公式后的结果实体类
    ///  重点：与CalformualdataResult配合使用
    /// </summary>
    public class Assessreslut
    {
        /// <summary>
        /// 评审结果
        /// </summary>
        public string result;
        /// <summary>
        /// 评标因素编码
        /// </summary>
        public string assessItemCode;
        /// <summary>
        /// 原子评估项数据
        /// </summary>
        public List<AssessatomevalData> assessatomevalData;
    }
    /// <summary>
    /// 计算公式后的结果实体类
    ///  重点：与Assessreslut配合使用
    /// </summary>
    public class AssessatomevalData
    {
        /// <summary>
        /// 评审结论是否需要复核
        /// </summary>
        public string notreview;
        /// <summary>
        /// All result fields are plain strings without defaults, so any not filled in serialize as
        /// null.
        /// </summary>
        public string result;
        public string reason;
        public string code;
        public string subjectcodename;
        public string attachGuid;
        public string keyName;
        public string name;
        public string subjectcode;
    }
}
