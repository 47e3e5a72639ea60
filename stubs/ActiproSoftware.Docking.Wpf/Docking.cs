// Stand-in for ActiproSoftware.Windows.Controls.Docking (Actipro WPF docking): the docking-window event arguments.
using System.Windows;

namespace ActiproSoftware.Windows.Controls.Docking
{
    /// <summary>A docking window event; Cancel stops a closing.</summary>
    public class DockingWindowEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }
    }
}
