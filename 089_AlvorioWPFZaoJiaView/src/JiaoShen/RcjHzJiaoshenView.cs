// Own code written for the build: the base of the inspection views (065's RcjHzJiaoshenView_Hun, which picks
// columns, buttons and data by inspection mode). Its grids FG_2..FG_4 (FG_4 in group box gb4), columns, buttons
// and the steps the mode view overrides; the layout is made in code (no .xaml), plainest form.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.View.Controls;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;

namespace Alvorio.WPF.ZaoJia.View.JiaoShen
{
    public class RcjHzJiaoshenView : UserControl
    {
        protected ScrollFlexGrid FG_2 = new ScrollFlexGrid();
        protected ScrollFlexGrid FG_3 = new ScrollFlexGrid();
        protected ScrollFlexGrid FG_4 = new ScrollFlexGrid();
        protected ScrollGroupBox gb4 = new ScrollGroupBox();
        protected WidthColumn cSType = new WidthColumn { ColumnName = "SType" };
        protected WidthColumn cSContent = new WidthColumn { ColumnName = "SContent" };
        protected Button cbtn_YinCang = new Button();
        protected Button btnSelect = new Button();
        protected Button btnSelectByRelation = new Button();
        protected Button btnDequeryselect = new Button();

        protected ObservableCollection<object> FG_2Collection = new ObservableCollection<object>();
        protected ObservableCollection<object> FG_3Collection = new ObservableCollection<object>();
        /// <summary>Column name to header text of FG_2 and FG_3.</summary>
        protected Dictionary<string, string> _fg_2ColumnHeaders = new Dictionary<string, string>();
        protected Dictionary<string, string> _fg_3ColumnHeaders = new Dictionary<string, string>();

        /// <summary>The inspection mode the view was opened in.</summary>
        public EnumJssh EnumJssh { get; set; }
        /// <summary>The mode of the loaded list (a ledger, or concealed works).</summary>
        protected EnumJssh _EnumRcjModel;

        public RcjHzViewModel CurrentViewModel { get; set; }

        /// <summary>The grid of the list shown (FG_2 unless a mode view sets another).</summary>
        public C1FlexGrid CurrentGrid { get; protected set; }

        public RcjHzJiaoshenView()
        {
            FG_2.Columns.Add(cSType);
            FG_2.Columns.Add(cSContent);
            CurrentGrid = FG_2;
            gb4.Content = FG_4;
            var buttons = new StackPanel { Orientation = Orientation.Horizontal };
            foreach (var b in new[] { btnSelect, btnSelectByRelation, btnDequeryselect, cbtn_YinCang })
                buttons.Children.Add(b);
            var panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Top);
            panel.Children.Add(buttons);
            var lists = new UniformGrid { Rows = 3 };
            lists.Children.Add(FG_2);
            lists.Children.Add(FG_3);
            lists.Children.Add(gb4);
            panel.Children.Add(lists);
            Content = panel;
            Loaded += (s, e) =>
            {
                SetPartsVisibilityProperty();
                ReLoad();
            };
        }

        protected virtual void SetColVisible() { }

        protected virtual void SetPartsVisibilityProperty() { }

        public virtual void HiddenColumn() { }

        /// <summary>Loads the lists of the view's mode.</summary>
        public virtual void ReLoad()
        {
            LoadDateList();
        }

        /// <summary>Shows the lists in their grids and sets their columns for the mode.</summary>
        protected virtual void LoadDateList()
        {
            FG_2.ItemsSource = FG_2Collection;
            FG_3.ItemsSource = FG_3Collection;
            HiddenColumn();
            SetColVisible();
        }

        /// <summary>The trench-inspection (验槽) lists.</summary>
        protected virtual void LoadDateList_YC()
        {
            LoadDateList();
        }

        /// <summary>The inspection ledger (台账).</summary>
        protected virtual void LoadTaiZhangData()
        {
            LoadDateList();
        }
    }
}
