// Own code written for the build: the view model of 089's replace window (ReplaceView, 日常进度汇总窗口替代换算),
using Alvorio.WPF.ZaoJia.Model;
// which creates it and calls none of its members.
namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public class ReplaceViewModel : ModelBase
    {
    }
}
