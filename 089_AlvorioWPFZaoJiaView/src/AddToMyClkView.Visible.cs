// Own code written for the build: the visibility handler AddToMyClkView attaches and its file lacks.
using System.Windows;

namespace Alvorio.WPF.ZaoJia.View
{
    public partial class AddToMyClkView
    {
        /// <summary>When the dialog shows, its view model is bound.</summary>
        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
                CreateVm();
        }
    }
}
