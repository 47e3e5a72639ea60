// Own code written for the build: the ribbon menu controls the ZenbeNo province's main window adds to the ribbon
// (MainWindow_Hun.LoadRibbon): a menu button, its buttons (name, label, click) and a text run.
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.CustomizeControl
{
    public class RibbonMenuButton : MenuItem
    {
    }

    public class RibbonButton : MenuItem
    {
        public RibbonButton() { }

        public RibbonButton(string name, string label, RoutedEventHandler click)
        {
            Name = name;
            Header = label;
            Click += click;
        }
    }

    public class RibbonTextRun : TextBlock
    {
    }
}
