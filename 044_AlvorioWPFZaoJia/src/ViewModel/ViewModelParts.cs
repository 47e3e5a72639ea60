// Own code written for the build: members of the 044 view models that their files call and no part holds.
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class XmPageViewModel
    {
        /// <summary>Checks the chosen floor-price item (校验楼面). Nothing in the repo gives the rule, so the item
        /// is taken as it is.</summary>
        protected virtual void Format(StrcutZbclb item)
        {
        }
    }

    public partial class CostSheetViewModel
    {
        /// <summary>The named control of the main window, or null when there is none.</summary>
        protected T GetControl<T>(string name) where T : class
        {
            Window main = Application.Current != null ? Application.Current.MainWindow : null;
            return main == null ? null : main.FindName(name) as T;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class MyCollectionView
    {
        /// <summary>A view over the list (the constructor its base, ListCollectionView, requires).</summary>
        public MyCollectionView(System.Collections.IList list) : base(list)
        {
        }
    }
}
