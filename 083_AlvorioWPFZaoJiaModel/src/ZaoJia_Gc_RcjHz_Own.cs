// Own code written for the build: the user's own copy of a labour/material/machine summary row
// (人材机汇总) that 046's MaterialConversionWindow keeps to see whether the summary was changed.
// No caller reads a member beyond the summary row's own.
namespace Alvorio.WPF.ZaoJia.Model
{
    public class ZaoJia_Gc_RcjHz_Own : ZaoJia_GC_RcjHz
    {
    }
}
