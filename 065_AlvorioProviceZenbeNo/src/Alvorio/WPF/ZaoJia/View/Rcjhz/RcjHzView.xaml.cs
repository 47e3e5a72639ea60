// Own code written for the build: the base of the province's summary view (065 RcjHzView_Hun), from what the regional
// view uses: its named elements (RcjHzView.xaml), the column-title row row0, the summary rows RcjHzGrid, the menus, and
// the hooks the regional view overrides, run in that order when the view is loaded.
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Controls;
using Alvorio.WPF.Controls;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;

namespace Alvorio.WPF.ZaoJia.View.Rcjhz
{
    public partial class RcjHzView : UserControl
    {
        /// <summary>The row of column titles, one column per title code (GZJ_9 …).</summary>
        protected DataRow row0;

        /// <summary>The summary rows shown in dgridyj; a row is hidden by its IsVisable flag.</summary>
        public ObservableCollection<RcjHzGrid_UI> RcjHzGrid { get; } = new ObservableCollection<RcjHzGrid_UI>();

        /// <summary>The configured menu entries the frequently-used menu is picked from.</summary>
        public ObservableCollection<DynamicMenuItem> DynamicMenuData { get; } = new ObservableCollection<DynamicMenuItem>();

        /// <summary>The entries of the frequently-used menu (mnUsedOftenMenu).</summary>
        protected ObservableCollection<MenuData> commonMenuData = new ObservableCollection<MenuData>();

        /// <summary>The summary row last selected.</summary>
        public RcjHzGrid_UI SelectedRcjHzGrid { get; private set; }

        public RcjHzView()
        {
            InitializeComponent();
            DataTable titles = new DataTable();
            titles.Columns.Add("GZJ_9");
            row0 = titles.NewRow();
            titles.Rows.Add(row0);
            dgridyj.ItemsSource = RcjHzGrid;
            mnUsedOftenMenu.ContextMenu.ItemsSource = commonMenuData;
            Loaded += (s, e) =>
            {
                SetYgzColName();
                SetColVisible();
                SetPartsVisibilityProperty();
                LoadDynamicMenu();
                ReLoad();
                HiddenColumn();
            };
        }

        /// <summary>Takes the selected summary row.</summary>
        protected void fve(RcjHzGrid_UI item)
        {
            SelectedRcjHzGrid = item;
        }

        /// <summary>Loads the summary-maintenance fields; they are bound to the DataContext, so nothing more is read here.</summary>
        protected virtual void UpdateSummaryInfos() { }

        public virtual void SetYgzColName() { }

        protected virtual void SetColVisible() { }

        /// <summary>Refreshes the fields from their bound values (after Load and AdviceUpdateSave).</summary>
        public virtual void ReLoad() { }

        protected virtual void SetPartsVisibilityProperty() { }

        public virtual void HiddenColumn() { }

        protected virtual void LoadDynamicMenu() { }
    }
}
