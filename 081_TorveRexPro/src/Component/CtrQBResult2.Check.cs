// Own code written for the build: CtrQBResult2.GetCheckResultNew, the re-check of the optimised technical files.
// The same optimise flow in 052's TorveRex.UI.TechCheck.CheckTechForm has it (GetResultToModel through
// the check plug-in); here it goes to the plug-in this control's own YHWordFormat calls.
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.UI.TechCheck;

namespace TorveRex.Pro.Component
{
    public partial class CtrQBResult2
    {
        /// <summary>
        /// Checks the given files again and returns the per-page results (sites).
        /// </summary>
        public Anbiaoformat GetCheckResultNew(string[] CheckFilePath)
        {
            ReflectionFunction reflectionFunction = new ReflectionFunction();
            string str = JSONHelper.JsonSerializer(new AnBiaoJson()
            {
                MethodName = "GetResultToModel",
                XiaQuCode = this.TBContext.DQInfo,
                DQArea = this.TBContext.DQInfo,
                DanWeiName = this.TBContext.BSCheckProResult.TBDW,
                filePath = CheckFilePath,
                anbiaoFormatPath = this.checkInfo.AnbiaoFormatPath
            });
            str = TorveRex.Bizlogic.Helper.AnBiaoExtensions.ProcessJsonByVersion(str);
            return reflectionFunction.GetInvokeMethod_ListNew("IntelligentEvaluationDLL.dll", "IntelligentEvaluationClass.Evaluation", str).anbiaoformat;
        }
    }
}
