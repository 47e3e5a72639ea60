// Stands in for System.Windows.Controls.UserControl of WPF's PresentationFramework (Mono test run only):
// XmProject_Data keeps its page in a field of this type; 065's EditView is one and shows its list as Content.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.Windows.Controls
{
    public class ContentControl
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl
    {
    }
}

namespace System.Windows
{
    /// <summary>The window 044's check page keeps (CurrentWindow).</summary>
    public class Window
    {
    }
}
