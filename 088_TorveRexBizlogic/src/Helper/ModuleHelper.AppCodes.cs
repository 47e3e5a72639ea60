// Missing own code of TorveRex.Bizlogic: the application codes of the bill check (清单) and the EPC check
// that 052's QDCheckCtl hands to GetChildAppState and GetApplicationGuid. "QingBiao" is the code 081's
// bill-check import uses for the same login; the EPC code is chosen (no part gives it).
namespace TorveRex.Bizlogic.Helper
{
    public static partial class ModuleHelper
    {
        public const string ApplicationGuid_QD = "QingBiao";
        public const string ApplicationGuid_EPC = "EPC";
    }
}
