// Own code written for the build: ribbon items that a province plug-in overrides (065's GetExcelRibbonItem_Hun,
// YbsjRibbonItem_Hun); only the members they override, in the form of this part's other ribbon items.
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    /// <summary>The "get Excel" (获取Excel) button: the window it opens is the province's.</summary>
    public abstract class GetExcelRibbonItem
    {
        public abstract System.Windows.Window RibbonView { get; }
    }
}

namespace Alvorio.WPF.ZaoJia.Gzycz.RibbonItems
{
    /// <summary>
    /// Menu entry for the sample-data (样板数据) template, in the form of DxjxRibbonItem.
    /// </summary>
    public class YbsjRibbonItem : IRibbonItem_Gzycz
    {
        IRibbonViewModel _viewModel;
        public virtual Interface.EnumApplication RibbonEnum
        {
            get { return Interface.EnumApplication.Ybsj; }
        }
        public virtual IRibbonViewModel ViewModel
        {
            get { return _viewModel; }
        }
        public virtual System.Windows.Window RibbonView
        {
            get { return null; }
        }
        public string LabelName
        {
            get { return "样板数据"; }
        }
        public ImageSource LargeImages
        {
            get { return null; }
        }
        public ImageSource SmallImages
        {
            get { return null; }
        }
        public object ScreenTipDescription
        {
            get { return "样板数据"; }
        }
    }
}
