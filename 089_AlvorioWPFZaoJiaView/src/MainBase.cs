// Own code written for the build: the way the quantity views (StatisticsFilterView) reach the
// program's main window to own their dialogs.
using System.Windows;

namespace Alvorio.WPF.ZaoJia.View
{
    public static partial class MainBase
    {
        /// <summary>The program's main window.</summary>
        public static MainWindowAccess MainWindow { get; } = new MainWindowAccess();

        public partial class MainWindowAccess
        {
            /// <summary>The application's main window, or null when there is none.</summary>
            public Window GetWindow()
            {
                return Application.Current != null ? Application.Current.MainWindow : null;
            }
        }
    }
}
