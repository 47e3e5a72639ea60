// The view model 089's replacement window (Rcjhz/DipReplaceView, class ReplaceView) creates. The class stands in
// Rcjhz/RcjHz.cs, which stays out of the build (see the project file); the window reads none of its state, so this
// built copy holds none. Its load and replace steps (LoadData, ReplaceGcRcj, ReplaceDekRcj) read another version's
// rows and stay there.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    /// <summary>
    /// 人材机汇总
    /// </summary>
    public class ReplaceViewModel : ModelBase
    {
    }
}
