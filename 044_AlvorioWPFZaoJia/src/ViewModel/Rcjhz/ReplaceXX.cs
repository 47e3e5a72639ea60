// The hand-over object of the replace and merge screens (MergeRCJViewModel.ReXX). The same class stands in
// Rcjhz/RcjHz.cs, which stays out of the build (see the project file); this is the built copy. The screens read none
// of its members, so it holds none.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public class ReplaceXX : ModelBase
    {
    }
}
