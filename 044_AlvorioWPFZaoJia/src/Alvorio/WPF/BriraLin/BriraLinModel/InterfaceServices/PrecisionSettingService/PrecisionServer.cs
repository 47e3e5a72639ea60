// Own code written for the build: the precision service ProjectInfoRecord calls after switching to the new cost
// calculation; the project's amounts are recalculated through what its model helper was given (nothing when unset).
using Alvorio.WPF.ZaoJia.IService.Gcxx;

namespace Alvorio.WPF.BriraLin.BriraLinModel.InterfaceServices.PrecisionSettingService
{
    public static class PrecisionServer
    {
        public static void ChangeCalAmount(GcxxModelHelper helper, string sheet, bool onlySheet)
        {
            if (helper.Recalculate != null)
                helper.Recalculate(sheet, onlySheet);
        }
    }
}
