// Own code written for the build: the check-box helper 089's issue window (GcxfView) reads its choices through.
using System.Windows.Controls.Primitives;

namespace Alvorio.WPF.ZaoJia.ViewModel.UserCtrl
{
    public static class CheckManager
    {
        public static bool IsChecked(ToggleButton box)
        {
            return box != null && box.IsChecked == true;
        }
    }
}
