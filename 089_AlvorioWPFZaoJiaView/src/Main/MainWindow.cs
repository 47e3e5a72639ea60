// Own code written for the build: no part holds Alvorio.WPF.ZaoJia.View.Main.MainWindow. Its only caller, 040's
// ExportReport.App, creates it, shows it and hides it again before the export, so that a created and loaded main
// window exists. The program's full main window is GalnoRia.MainWindow (this part), which is left out until the
// interfaces it implements (IMainWindow, IViewReadOnly) exist; this is a plain window under the name 040 uses.
using System.Windows;

namespace Alvorio.WPF.ZaoJia.View.Main
{
    public class MainWindow : Window
    {
    }
}
