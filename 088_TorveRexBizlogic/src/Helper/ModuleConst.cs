// Written for TorveRex.Bizlogic: application codes the modules are checked under (057
// OneClickSetting). The environment check's code is the one 057's DetectionFormNew passes as text.
namespace TorveRex.Bizlogic.Helper
{
    public static class ModuleConst
    {
        /// <summary>The software-environment check module.</summary>
        public const string CheckDetectionCode = "软件环境检测";
    }
}
