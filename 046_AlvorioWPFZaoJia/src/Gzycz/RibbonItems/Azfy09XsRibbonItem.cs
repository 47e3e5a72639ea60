/*
 * Describes one fixed ribbon entry for IRibbonItem_Gzycz: it maps to the Azfy09XS application
 * value and supplies a label, but no window and no images.
 */
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.Gzycz.RibbonItems
{
    public class Azfy09XsRibbonItem : IRibbonItem_Gzycz
    {
        IRibbonViewModel _viewModel;
        public virtual Interface.EnumApplication RibbonEnum
        {
            get { return Interface.EnumApplication.Azfy09XS; }
        }
        public virtual IRibbonViewModel ViewModel
        {
            get { return _viewModel; }
        }

        /// <summary>
        /// Null means this item carries no window of its own; like RibbonEnum and ViewModel it is
        /// virtual, so a derived class may supply one.
        /// </summary>
        public virtual System.Windows.Window RibbonView
        {
            get { return null; }
        }
        public string LabelName
        {
            get { return "安装方夏09西式工程量清单计价电子表格"; }
        }
        public ImageSource LargeImages
        {
            get { return null; }
        }
        public ImageSource SmallImages
        {
            get { return null; }
        }
        /// <summary>
        /// Typed as object but returns the same text as LabelName, so change both strings together.
        /// </summary>
        public object ScreenTipDescription
        {
            get { return "安装方夏09西式工程量清单计价电子表格"; }
        }
    }
}
