// Stands in for the PresentationCore types that XmPageViewModel and the file dialog's MyFileInfo keep in fields
// (Mono test run only).
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
    public enum Visibility { Visible, Hidden, Collapsed }

    public interface IDataObject { }
}

namespace System.Windows.Media
{
    public abstract class Brush { }

    public abstract class ImageSource { }
}

namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource : System.Windows.Media.ImageSource { }
}
