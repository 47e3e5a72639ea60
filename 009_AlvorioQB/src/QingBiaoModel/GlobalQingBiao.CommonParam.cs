// GlobalQingBiao.CommonParam (written from its caller OldQingDanPlug): fixed
// parameters of the check run.
using Alvorio.ZTBIntelligentEvaluation.ZTBEnum;

namespace Alvorio.QB.QingBiaoModel
{
    public static partial class GlobalQingBiao
    {
        public static class CommonParam
        {
            /// <summary>The key that marks a bill as the bid under evaluation (评标) for the XSD helper.</summary>
            public static readonly string EvalParamKey = QingBiaoBridge.BridgeProcForMF.评标.ToString();
        }
    }
}
