// Stands in for the WPF types of PresentationFramework that 086's settlement page view model keeps in fields
// (its grid, resource tree and detail window; Mono test run only: the tests create none).
namespace System.Windows.Controls
{
    public class Control
    {
    }

    public class TreeView
    {
    }
}

namespace System.Windows
{
    public class Window
    {
    }
}
