// Own code written for the build: what the print dialogs (QdzhSelViewModel, SelectChildGcView) name and no part
// holds: the bill-combination dialog's close event and the answer of the child-project dialog.
namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    public partial class QdzhSelViewModel
    {
        /// <summary>Raised when the dialog closes: the sender and whether the choice was confirmed.</summary>
        public delegate void WindowClosed_Handler(object sender, bool confirmed);
    }
}

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>How a selection dialog ended.</summary>
    public enum EnumSelectResult
    {
        enCancel,
        enOk
    }
}

namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    public partial class QdzhSelViewModel
    {
        /// <summary>How the dialog was closed.</summary>
        public System.Windows.Forms.DialogResult DialogResult { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    public partial class SelectDwgcViewModel
    {
        /// <summary>The dialog's title.</summary>
        public string Title { get; set; }
    }
}
