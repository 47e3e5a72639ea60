using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    // Written from its implementers (the Gzycz ribbon items and their view models in
    // this part); every file that names them has `using Alvorio.WPF.ZaoJia.Core`.

    /// <summary>
    /// The view model behind a ribbon command's dialog: it is filled from the unit project it works on.
    /// </summary>
    public interface IRibbonViewModel : System.IDisposable
    {
        bool InitDataView(ZaoJia_Property obj);
    }

    /// <summary>
    /// A ribbon entry for one spreadsheet template: which application part it opens (RibbonEnum), its
    /// view model and dialog, and its label, images and screen tip.
    /// </summary>
    public interface IRibbonItem_Gzycz
    {
        Alvorio.WPF.ZaoJia.Interface.EnumApplication RibbonEnum { get; }
        IRibbonViewModel ViewModel { get; }
        System.Windows.Window RibbonView { get; }
        string LabelName { get; }
        ImageSource LargeImages { get; }
        ImageSource SmallImages { get; }
        object ScreenTipDescription { get; }
    }
}
