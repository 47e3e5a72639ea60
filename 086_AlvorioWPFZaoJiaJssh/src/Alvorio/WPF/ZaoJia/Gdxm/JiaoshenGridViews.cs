// Own code written for the build: the grid views, view models and helpers 086's review-submission views
// (CsxmJiaoshenView, QdxmJiaoshenView) derive from and call. Only the members they use; where nothing in the repo says
// what a member does, the plainest handling its name and callers imply was chosen (said at each).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using C1.WPF.FlexGrid;
using Interface;

namespace Alvorio.WPF.ZaoJia.Gdxm
{
    /// <summary>What a view was opened with: its out parameters (the first is the main parent row's key).</summary>
    public class GdxmViewResult
    {
        public List<object> OutParams { get; } = new List<object>();
    }

    /// <summary>A grid view's view model: the rows its grid shows.</summary>
    public class VmGdxm
    {
        public string Name { get; set; }
        public C1FlexGrid Grid { get; set; }
        public CreateVmHelper.新建数据行时处理流程 NewRowFlow { get; set; }
        public object Args { get; set; }
        public FactoryEnum Factory { get; set; }
        public ObservableCollection<object> Rows { get; } = new ObservableCollection<object>();
    }

    /// <summary>View model of the measure-item change/visa grid (CsxmJiaoshenView).</summary>
    public class VmCsxm_BgQz : VmGdxm { }

    /// <summary>View model of the bill-item change/visa grid (QdxmJiaoshenView).</summary>
    public class VmQdxm_BgQz : VmGdxm { }

    public static class CreateVmHelper
    {
        /// <summary>What is done with a newly created data row (members chosen: nothing gives them).</summary>
        public enum 新建数据行时处理流程
        {
            不处理 = 0,
        }

        /// <summary>Creates the view model of a grid view, named after the view, and shows its rows in the grid.</summary>
        public static T CreateVmGdxmHasFgrid<T>(string name, C1FlexGrid fg, 新建数据行时处理流程 newRowFlow, object args, FactoryEnum factory)
            where T : VmGdxm, new()
        {
            T vm = new T { Name = name, Grid = fg, NewRowFlow = newRowFlow, Args = args, Factory = factory };
            fg.ItemsSource = vm.Rows;
            return vm;
        }
    }

    /// <summary>Common base of the grid views: the view model, open result and the related-view lookup.</summary>
    public class GdxmGridView : UserControl, Alvorio.WPF.ZaoJia.Interface.IView
    {
        protected VmGdxm _vm;
        protected GdxmViewResult _result = new GdxmViewResult();
        /// <summary>Sub-row property to main-row property, the values a version update copies.</summary>
        protected Dictionary<string, string> _arrExtToDynamicDicSub = new Dictionary<string, string>();

        public string tagGuid { get; set; }

        public virtual void CreateVm() { }

        /// <summary>The change-submission button; a derived view hands the checked rows on.</summary>
        protected virtual void Cgdw_Click(object sender, RoutedEventArgs e) { }

        /// <summary>The first other view of type T in this view's window (null when there is none).</summary>
        public T FindRel<T>() where T : FrameworkElement
        {
            DependencyObject root = Window.GetWindow(this);
            if (root == null)
            {
                root = this;
                for (DependencyObject p = VisualTreeHelper.GetParent(root); p != null; p = VisualTreeHelper.GetParent(p)) root = p;
            }
            return Find<T>(root);
        }

        /// <summary>FindRel&lt;T&gt; returned as U.</summary>
        public U FindRel<T, U>() where T : FrameworkElement where U : class
        {
            return FindRel<T>() as U;
        }

        T Find<T>(DependencyObject parent) where T : FrameworkElement
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T && child != this) return (T)child;
                T found = Find<T>(child);
                if (found != null) return found;
            }
            return null;
        }

        public virtual void Dispose() { }
    }

    /// <summary>The measure-item grid view: its grid saves its column layout when a column is dragged or resized.</summary>
    public class CsxmGridView : GdxmGridView
    {
        public C1FlexGrid _fgCsxm = new C1FlexGrid();

        public CsxmGridView()
        {
            Content = _fgCsxm;
            _fgCsxm.DraggedColumn += (s, e) => fgCsxm_DraggedColumn(s, e);
            _fgCsxm.ResizedColumn += (s, e) => fgCsxm_ResizedColumn(s, e);
        }

        protected virtual void fgCsxm_DraggedColumn(object sender, CellRangeEventArgs e)
        {
            FlexGridHelper.UpdateModelColSetToDataBase(_fgCsxm);
        }

        protected virtual void fgCsxm_ResizedColumn(object sender, CellRangeEventArgs e)
        {
            FlexGridHelper.UpdateModelColSetToDataBase(_fgCsxm);
        }
    }

    /// <summary>The bill-item grid view: its grid saves its column layout when a column is dragged or resized.</summary>
    public class CostItemView : GdxmGridView
    {
        public C1FlexGrid _fgZhys = new C1FlexGrid();

        public CostItemView()
        {
            Content = _fgZhys;
            _fgZhys.DraggedColumn += (s, e) => fgZhys_DraggedColumn(s, e);
            _fgZhys.ResizedColumn += (s, e) => fgZhys_ResizedColumn(s, e);
        }

        protected virtual void fgZhys_DraggedColumn(object sender, CellRangeEventArgs e)
        {
            FlexGridHelper.UpdateModelColSetToDataBase(_fgZhys);
        }

        protected virtual void fgZhys_ResizedColumn(object sender, CellRangeEventArgs e)
        {
            FlexGridHelper.UpdateModelColSetToDataBase(_fgZhys);
        }
    }
}

namespace Alvorio.WPF.ZaoJia.WltCore.AfterOutlookView
{
    /// <summary>The linked detail grid of the review-submission views; its column layout is the one saved.</summary>
    public class ExhibitionContentDView : Alvorio.WPF.ZaoJia.Gdxm.CsxmGridView { }
}

namespace Alvorio.WPF.ZaoJia.Core
{
    public static class EnumScan
    {
        /// <summary>How a view was entered (member named by its caller; others chosen none).</summary>
        public enum EntryMethodTypeEnum
        {
            设计负责人交审核进入 = 0,
        }
    }

    /// <summary>
    /// Hands the checked rows of a sub grid to an action. Chosen as the plainest handling its callers imply: the checked
    /// rows are the sub grid's selected rows whose items are TSub; Invoke's argument is the main row when it is a TMain
    /// and the state when it is a TState (else their defaults).
    /// </summary>
    public class CallBackAsHandleDataHasCheckBox<TMain, TSub, TState>
    {
        private readonly Action<TMain, TSub, TState> _action;

        public CallBackAsHandleDataHasCheckBox(Action<TMain, TSub, TState> action)
        {
            _action = action;
        }

        public EnumScan.EntryMethodTypeEnum EntryMethodTypes { get; set; }
        public string mainParentRowKey { get; set; }
        public FlexGridHelper.EnumFlexGrid mainViewType { get; set; }
        public C1FlexGrid subFlexGrid { get; set; }
        public FlexGridHelper.EnumFlexGrid subViewType { get; set; }

        public void Invoke(object arg)
        {
            if (subFlexGrid == null) return;
            TMain main = arg is TMain ? (TMain)arg : default(TMain);
            TState state = arg is TState ? (TState)arg : default(TState);
            foreach (TSub sub in subFlexGrid.SelectedRows.Select(r => r.DataItem).OfType<TSub>().ToList())
                _action(main, sub, state);
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>A measure item of a review project (main row of CsxmJiaoshenView's version update).</summary>
    public class jssh_cs_project_model { }
    /// <summary>A measure item's related design row (sub row of CsxmJiaoshenView's version update).</summary>
    public class gcsfws_cs_pjmt_related_model { }
    /// <summary>A plan content row (main row of QdxmJiaoshenView's version update).</summary>
    public class gcsfws_cs_plan_contents_model { }
    /// <summary>A plan detail's related content row (sub row of QdxmJiaoshenView's version update).</summary>
    public class gcsfws_sj_plan_detail_content_related_model { }
}
