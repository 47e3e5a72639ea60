// Own code written for the build: opening a window as a dialog, as the province's view models call it
// (UpdateZbViewModel_Hun: ControlHelper.showDialog(view, 0, false, null)); no part holds it.
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class ControlHelper
    {
        /// <summary>Shows view modally over owner (the main window when none is given); topMost keeps it above
        /// other windows; mode 0 centres it on its owner, any other value on the screen.</summary>
        public static bool? showDialog(Window view, int mode, bool topMost, Window owner)
        {
            Window main = owner ?? Application.Current?.MainWindow;
            if (main != null && main != view && main.IsVisible)
                view.Owner = main;
            view.Topmost = topMost;
            view.WindowStartupLocation = mode == 0 && view.Owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            return view.ShowDialog();
        }
    }
}
