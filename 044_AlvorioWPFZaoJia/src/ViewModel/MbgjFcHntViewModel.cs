// Own code written for the build: the view model of 089's CostSummaryView (template component split of concrete,
// 模板构件分拆混凝土), which no part holds. Only what the view calls: made over its window, CreateVm binds it,
// Undone counts the edits not yet taken (the window asks before dropping them), Dispose unbinds it.
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class MbgjFcHntViewModel : WindowViewModel
    {
        public MbgjFcHntViewModel(Window view) : base(view)
        {
        }

        /// <summary>The edits not yet taken.</summary>
        public int Undone { get { return ChangeCount; } }
    }
}
