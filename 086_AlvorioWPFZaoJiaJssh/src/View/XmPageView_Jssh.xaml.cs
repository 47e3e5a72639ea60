/*
 * A WPF view shows a project tree and a tab control in which each opened unit project gets its own
 * RcjTreeFlexGrid tab. The first Loaded event binds the view to its XmPageViewModel_Jssh and
 * initializes it, and every Loaded event then calls the virtual LoadData. OpenDwgc is the main
 * path: it checks workflow permission, switches to an existing tab for the same item if there is
 * one, or else builds, loads and adds a new tab with a composed header. GetDwgc and GetXm read the
 * current selections from the active tab and from the tree.
 */
using C1.WPF;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.Core.SubForm;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Jssh.ViewModel;
using Interface;
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ExecuteRoutedEventArgs = ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs;

namespace Alvorio.WPF.ZaoJia.Jssh.View
{
    /// <summary>
    /// XmPageView.xaml 的交互逻辑
    /// </summary>
    public partial class XmPageView_Jssh : UserControl, IXmPage, IView, IMvvmData, IDisposable, IMessage, TransParameter
    {
        private string guid = Guid.NewGuid().ToString();

        //窗体是否已经创建
        public bool hasViewCreated = false;

        //窗体是否已经加载
        protected bool hasDataLoaded = false;

        //定时保存
        Timer AutoSaveTimer;
        Stopwatch AutoSaveStopWatch;

        public ZaoJia_Property GetDwgc
        {
            get
            {
                // Needs a selected tab whose content is an RcjTreeFlexGrid, or the casts or the
                // Content access throw; it yields null when the grid has no current item or that
                // item's Data is not a ZaoJia_Property.
                var selectedItem = ((RcjTreeFlexGrid)((C1TabItem)this.tabControl.SelectedItem).Content).CurrentSelectItem;
                return selectedItem == null ? null : selectedItem.Data as ZaoJia_Property;
            }
        }

        public XmProject_Data GetXm()
        {
            // Throws if the tree has no current item or the item's Data is not an XmProject_Data;
            // OpenDwgc relies on this for the project flag, name and Id.
            var project = (XmProject_Data)FgXmtree.CurrentSelectItem.Data;
            return project;
        }

        /// <summary>
        /// OpenDwgc overwrites this with the status of the unit project it opened most recently,
        /// including a tab it only reselects.
        /// </summary>
        public int Czzt { get; set; }

        public void OnSelTabChanged()
        {
        }

        public string tagGuid { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// 构造函数
        /// </summary>
        public XmPageView_Jssh()
        {
            InitializeComponent();

            Loaded += (x, y) =>
            {
                if (!hasViewCreated)
                {
                    // The DataContext must already be an XmPageViewModel_Jssh, or this cast throws
                    // on first load.
                    XmPageViewModel_Jssh vm = (XmPageViewModel_Jssh)this.DataContext;
                    vm.View = this;
                    vm.Init(null);
                    vm.RcjGroupInfo.Clear();
                    hasViewCreated = true;
                }
                // Runs on every load, not only the first, so overrides should tolerate repeated
                // calls.
                LoadData();
            };

            FgXmtree.MouseRightButtonDown += FgXmtree_MouseRightButtonDown;

            FgXmtree.SelectionChanged += FgXmtree_SelectionChanged;
        }

        public virtual void CreateVm()
        {
        }

        public virtual bool ReceiveMessage(Tuple<string, object> args)
        {
            return true;
        }

        public virtual void LoadData()
        {
        }

        /// <summary>
        /// 获取界面传递的值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        public T GetParameter<T>(string name)
        {
            // A DataContext of another type makes this null, and the next line then throws.
            var model = (this.DataContext as XmPageViewModel_Jssh).TransParameters;

            if (model == null || !model.ContainsKey(name))
            {
                return default(T);
            }

            // Throws if the stored value is not a T; a missing key or a null map gives default(T),
            // for example 0 for int or null for string.
            return (T)model[name];
        }

        public void SetXmxxReadonly()
        {
        }

        private void FgXmtree_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        protected virtual void FgXmtree_SelectionChanged(object sender, CellRangeEventArgs e)
        {
        }

        private void FgXmtree_DoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        private void FgXmtree_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        public void OpenDwgc(ZaoJia_Property _Dwgc, bool isDirectOpen = false)
        {
            // The permission check runs only outside evaluate mode and when the caller did not ask
            // for a direct open; nodes with TreeNodeType 100 also skip it.
            if (!DBConfig.EvaluateMode && !isDirectOpen)//联网模式且tree上的节点不是直接打开
            {
                if (_Dwgc.TreeNodeType != 100)
                {
                    var dict = FillWorkHelper.GetFillWorkStateById(_Dwgc.Id);

                    // A missing entry is refused just like a state below BuJunZhunJinRu, and so
                    // the comparison depends on the order of the enum values.
                    if (dict.ContainsKey(_Dwgc.Id))
                    {
                        int fillWorkState = dict[_Dwgc.Id];
                        if (fillWorkState < (int)EnumFillWorkState.BuJunZhunJinRu)
                        {
                            System.Windows.MessageBox.Show("该工程没有获取到流程环节权限!");

                            return;
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("该工程没有获取到流程环节权限!");

                        return;
                    }
                }
            }

            // Reselecting an already open item avoids building a second grid for it; each tab's
            // grid must have a current item, or the Id read throws.
            for (int i = 0; i < tabControl.Items.Count; i++)
            {
                var f = ((RcjTreeFlexGrid)((C1TabItem)tabControl.Items[i]).Content);

                if (f.CurrentSelectItem.Id == _Dwgc.Id)
                {
                    tabControl.SelectedIndex = i;
                    return;
                }
            }

            var wup = new XmProject_Data() { XmlxFlag = GetXm().XmlxFlag };

            // When a project row is selected, the view model's XmxxInfo receives the unit project
            // being opened.
            if (FgXmtree.SelectionRow != null && FgXmtree.SelectionRow.Data is XmProject_Data)
            {
                ((XmPageViewModel_Jssh)DataContext).XmxxInfo = _Dwgc;
            }
            {
                // This plain block always runs and replaces the initial wup; a selected row whose
                // Data is not an XmProject_Data makes wup null.
                wup = FgXmtree.SelectionRow == null ? new XmProject_Data() { XmlxFlag = GetXm().XmlxFlag } : FgXmtree.SelectionRow.Data as XmProject_Data;
            }

            var f2 = new RcjTreeFlexGrid();
            f2.ParentForm = this;

            // A GjgczId equal to the empty-GUID string falls back to the Id of the project
            // selected in the tree.
            f2.mtd_open_xmtab(wup, _Dwgc, _Dwgc.GjgczId == Guid.Empty.ToString() ? GetXm().Id : _Dwgc.GjgczId);

            ((XmPageViewModel_Jssh)DataContext).GetZbclXhl();

            f2.LoadData();

            // The group info is cleared after LoadData, the same order the Loaded handler uses for
            // the page's own view model.
            f2.RcjGroupInfo.Clear();

            var obj = new C1TabItem();

            obj.Content = f2;

            // The status, the title prefix and the workflow text come from the unit project being
            // opened. The new tab is added only at the end.
            Czzt = FillWorkHelper.GetCurrentStatusById(_Dwgc.Id);

            string text = _Dwgc.DisplayName;

            // Outside evaluate mode, a parent type that is null or not Dwgc, Multi or Signle adds
            // the project name as a prefix: project "A" and unit "B" give "A_B".
            if ((_Dwgc.ParentType == null || (_Dwgc.ParentType != (int)DwgcType.Dwgc && _Dwgc.ParentType != (int)DwgcType.Multi && _Dwgc.ParentType != (int)DwgcType.Signle))
                && !DBConfig.EvaluateMode)
            {
                text = GetXm().XmName + "_" + _Dwgc.DisplayName;
            }

            string workflow = new WorkLoad_BLL().GetFlowStatusTextById(_Dwgc.Id);

            // The workflow text is appended only when it is non-empty, so "A_B" with flow text "C"
            // becomes "A_B_C".
            if (!string.IsNullOrEmpty(workflow))
            {
                text += "_" + workflow;
            }

            obj.SetValue(C1.WPF.C1TabItem.HeaderProperty, text);
            obj.SetValue(C1.WPF.C1TabItem.ContentProperty, f2);
            obj.Visibility = Visibility.Visible;

            // The tab is added only after its grid is loaded and its header is set.
            this.tabControl.Items.Add(obj);
        }

        public void InitData(object obj)
        {
        }

        private void btnDelAllDwgc_Click(object sender, ExecuteRoutedEventArgs e)
        {
        }

        /// <summary>
        /// 函数：工程打开TabControl的TabItem改变响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// 函数：工程打开TabControl的TabItem关闭响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_TabItemClosing(object sender, CancelSourceEventArgs e)
        {
        }

        /// <summary>
        /// Always reports success without touching the given unit project.
        /// </summary>
        public bool RestoreData(ZaoJia_Property dwgc)
        {
            return true;
        }

        /// <summary>
        /// 函数：工程打开TabControl的TabItem关闭响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_TabItemClosed(object sender, SourcedEventArgs e)
        {
        }

        private void tabControl_ItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        private void btnOutport_Click(object sender, ExecuteRoutedEventArgs e)
        {
        }

        #region 销毁

        public void Dispose()
        {
        }

        #endregion 销毁

        private void TabXMTJ_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void RcjTreeSelChanged(object sender, CellRangeEventArgs e)
        {
        }

        private void RefreshSelectedTreeRow(object state)
        {
        }

        private void TabXMXX_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        protected virtual void BtnExcel_Click(object sender, ExecuteRoutedEventArgs e)
        {
        }

        private void cmbZbclLx_cl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void cmbZbclLx_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Virtual so derived views can supply their own handling for this Loaded event.
        /// </summary>
        protected virtual void LoadYTzxs(object sender, RoutedEventArgs e)
        {
        }
    }
}
