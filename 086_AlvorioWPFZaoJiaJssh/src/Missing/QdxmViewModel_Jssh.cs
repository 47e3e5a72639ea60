// Own code written for the build: the settlement audit's bill-item (清单项目) page view model that 065's QdxmViewModel_Jssh_Hun
// derives from; only the members it uses. The page holds the grids it pairs (对应) and saves; a new settlement runs the
// page's view step, then prepares the grids, adds a row to each and saves them all.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public class QdxmViewModel_Jssh : ModelBase
    {
        /// <summary>The page's view model now shown: this one.</summary>
        public QdxmViewModel_Jssh CurrentViewModel { get { return this; } }

        /// <summary>The page's grids.</summary>
        public List<C1FlexGrid> Grids_Qdxm { get; } = new List<C1FlexGrid>();

        /// <summary>Whether the page is being edited.</summary>
        public bool IsEditing { get; private set; }

        /// <summary>Handles a button of the page's menu; the plain page has none of its own.</summary>
        public virtual void MenuItemClick(Control control)
        {
        }

        /// <summary>Runs after, once the page's view step is done; the plain page has no step of its own.</summary>
        protected void QdxmView_Aftr(Action<QdxmViewModel_Jssh> after)
        {
            after(this);
        }

        /// <summary>Gives each grid an empty row list to pair the settlement rows in.</summary>
        protected void InitGridsForDuiYing()
        {
            foreach (C1FlexGrid grid in Grids_Qdxm)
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
            foreach (C1FlexGrid grid in Grids_Qdxm)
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
