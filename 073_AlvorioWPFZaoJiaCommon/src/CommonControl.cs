// Own code written for the build: the shared close of a settings panel that 046's UConfigIEView calls from
// its close button (the cloud dialog beside it hides itself the same way).
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class CommonControl
    {
        /// <summary>Hides the panel: a window is hidden, any other element collapsed.</summary>
        public static void HideBottomControl(FrameworkElement control)
        {
            Window window = control as Window;
            if (window != null)
                window.Hide();
            else if (control != null)
                control.Visibility = Visibility.Collapsed;
        }
    }
}
