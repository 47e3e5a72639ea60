// Own code written for the build: what the settlement audit's bill-item and measure-item page view models
// (QdxmViewModel_Jssh, CsxmViewModel_Jssh, which 065's *_Jssh_Hun derive from) share: the grids the page pairs (对应)
// and saves; a new settlement prepares the grids, adds a row to each and saves them all.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public abstract class JsshGridPageViewModel : ModelBase
    {
        /// <summary>The page's grids.</summary>
        protected List<C1FlexGrid> Grids { get; } = new List<C1FlexGrid>();

        /// <summary>Whether the page is being edited.</summary>
        public bool IsEditing { get; private set; }

        /// <summary>Handles a button of the page's menu; the plain page has none of its own.</summary>
        public virtual void MenuItemClick(Control control)
        {
        }

        /// <summary>Gives each grid an empty row list to pair the settlement rows in.</summary>
        protected void InitGridsForDuiYing()
        {
            foreach (C1FlexGrid grid in Grids)
                grid.ItemsSource = new ObservableCollection<ZaoJia_GC_Zhys>();
        }

        /// <summary>Adds a blank row to the grid's rows.</summary>
        protected void Grid_MyAdd(C1FlexGrid grid)
        {
            IList rows = grid.ItemsSource as IList;
            if (rows != null)
                rows.Add(new ZaoJia_GC_Zhys());
        }

        /// <summary>Commits what is being edited or added in each grid to its rows.</summary>
        protected void Editor_GridsSource_DoSaveAll()
        {
            foreach (C1FlexGrid grid in Grids)
            {
                IEditableCollectionView view = grid.CollectionView as IEditableCollectionView;
                if (view == null)
                    continue;
                if (view.IsAddingNew)
                    view.CommitNew();
                if (view.IsEditingItem)
                    view.CommitEdit();
            }
        }

        /// <summary>Puts the page in editing.</summary>
        protected void Editing()
        {
            IsEditing = true;
            OnPropertyChanged("IsEditing");
        }
    }
}
