// Own code written for the build: the view model of 046's DwHuanSuan window (unit conversion), which no part holds.
// Only what the window calls: the rows it shows, the search box's filter and the edited-row notice.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.DbDatas;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class DwHuanSuanViewModel : ModelBase
    {
        public DwHuanSuanViewModel()
        {
            UnitList = new ObservableCollection<XtSet_DwhsXs>();
        }

        /// <summary>The unit-conversion rows the grid shows.</summary>
        public ObservableCollection<XtSet_DwhsXs> UnitList { get; private set; }

        /// <summary>The row whose unit was last edited.</summary>
        public XtSet_DwhsXs SelectedDwhsXs { get; private set; }

        /// <summary>Shows only the rows whose unit contains the text; an empty text shows them all.</summary>
        public void SearchCmd(string text)
        {
            ICollectionView view = CollectionViewSource.GetDefaultView(UnitList);
            if (string.IsNullOrEmpty(text))
                view.Filter = null;
            else
                view.Filter = o => o is XtSet_DwhsXs x && x.Dw != null && x.Dw.Contains(text);
        }

        public void OnDgwListSelectionChange(XtSet_DwhsXs dwhsXs)
        {
            SelectedDwhsXs = dwhsXs;
            RaisePropertyChanged("SelectedDwhsXs");
        }
    }
}
