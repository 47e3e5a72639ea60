// Own code written for the build: the cost-estimation constants class that 044's CostSheetViewModel aliases; no
// part holds it and no member of it is used.
namespace Alvorio.WPF.ZaoJia.Core
{
    public static class ZaoJiaConst { }
}
