// Stands in for the WPF types of PresentationFramework that 086's settlement page view model keeps in fields
// (its grid and resource tree; its detail window is UserControl.cs's Window; Mono test run only: the tests create none).
namespace System.Windows.Controls
{
    public class Control
    {
    }

    public class TreeView
    {
    }
}
