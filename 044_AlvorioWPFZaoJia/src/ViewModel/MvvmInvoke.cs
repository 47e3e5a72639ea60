// Own code written for the build: the view-model layer's name for the core's MvvmInvoke (077), as the batch
// price adjustment (089 AdjustPrice_PlZj) calls it (ViewModel.MvvmInvoke.RibbonMainViewVm); the same statics.
namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class MvvmInvoke : Alvorio.WPF.ZaoJia.Core.MvvmInvoke
    {
    }
}
