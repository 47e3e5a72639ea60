// Stands in for the PresentationCore types that XmPageViewModel keeps in fields (Mono test run only).
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
    public enum Visibility { Visible, Hidden, Collapsed }

    public interface IDataObject { }
}

namespace System.Windows.Media
{
    public abstract class Brush { }
}
