/*
 * Enumerates three calculation parameter keys with fixed values: ControlPrice as 0, TotalMark as 1
 * and DanWeiGuid as 2.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Alvorio.ZTBIntelligentEvaluation.BLL.XmlEntity;
using Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    public enum CalcParameterKey
    {
        ControlPrice = 0,
        TotalMark = 1,
        DanWeiGuid = 2,
    }
}
