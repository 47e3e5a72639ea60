/*
 * Hosts a FlexGrid bound to a view model that is created and looked up under the control's own
 * GUID key, so several copies of the view can exist side by side. The constructor registers the
 * control under that key. CreateVm must then be called to build the view model, give it the
 * fgBzhsfz grid and apply any saved column layout; later calls rebuild the view model and rebind
 * its data. Double-clicks on the grid run a permission check, then either invoke a method for the
 * selected row or record its index, depending on the view model's edit state. The layout drop-down
 * lists the saved layout file when it exists.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Print;
using Alvorio.WPF.ZaoJia.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ConnectCQS;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.View
{
    using FileInfo = System.IO.FileInfo;
    /// <summary>
    /// GridSelectionView.xaml 的交互逻辑
    /// </summary>
    public partial class GridSelectionView : UserControl, IView, IMvvmData, IDisposable
    {
        /// <summary>
        /// Key shared by Tag, the view registry and every view model lookup; it is set once in the
        /// constructor.
        /// </summary>
        public string tagGuid { get; set; }
        protected Grid grid;
        /// <summary>
        /// Data source number passed to every CreateInstance call; it stays -1 only until the
        /// constructor overwrites it.
        /// </summary>
        private int QueryDataSoucerBh = -1;
        public GridSelectionView(int Qdlb)
        {
            QueryDataSoucerBh = Qdlb;
            InitializeComponent();
            // The "N" format gives 32 hex digits with no hyphens, and the same string becomes both
            // Tag and the key.
            this.Tag = this.tagGuid = Guid.NewGuid().ToString("N");
            // The view is registered under its key here, before any view model exists; CreateVm
            // does not register anything itself.
            Mh_DialogViews.LinzongDict_View.Add(tagGuid, this);
        }
        /// <summary>
        /// False until the first CreateVm call finishes, and it chooses between the full setup path
        /// and the rebind-only path.
        /// </summary>
        bool IsLoadover = false;
        public void CreateVm()
        {
            if (IsLoadover == false)
            {
                Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.CreateInstance(this.tagGuid, QueryDataSoucerBh, false);
                this.DataContext = Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid);

                // The view model keeps a reference to this grid, and the rebind branch reaches the
                // grid through that reference.
                Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).fgBzhsfz = this.DetailGrid;
                XMLHelper xml = new XMLHelper();
                System.Xml.Linq.XElement xele = xml.LoadMainFormLayoutPath();
                FileInfo fi;
                // Resolves the saved layout path for the "BzhsFzView" entry of the "GridMap"
                // section from the main layout XML.
                string paths = Alvorio.WPF.ZaoJia.Common.Commonfunction.JuyuMethodCreateLoadPath(xele, "GridMap", "BzhsFzView");
                if (FileHelper.FileExists(paths))
                {

                    fi = new FileInfo(paths);
                    // ItemsSource is cleared before LoadLayout, so the layout is applied to an
                    // unbound grid; when the file is absent, the grid keeps its XAML layout.
                    this.DetailGrid.ItemsSource = null;
                    this.DetailGrid.LoadLayout(fi.FullName);
                    // The grid's automation name records which layout file was loaded.
                    this.DetailGrid.SetValue(System.Windows.Automation.AutomationProperties.NameProperty, fi.Name);
                }
                this.IsLoadover = true;
            }
            else
            {
                // 当进行注销后，重新进行创建虚拟模型
                Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.CreateInstance(this.tagGuid, QueryDataSoucerBh, false);
                this.DataContext = Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid);
                // Reuses the grid reference held by the view model and points it at
                // _DataBind_Bzhf; the layout is not reloaded on this path.
                Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).fgBzhsfz.ItemsSource = Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid)._DataBind_Bzhf;
                this.IsLoadover = true;
            }
        }
        public void Dispose()
        {
        }
        /// <summary>
        /// Delegates to the view model; the view adds nothing of its own.
        /// </summary>
        private void choHs_Click(object sender, RoutedEventArgs e)
        {
            Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).ModelMakeFzHandler();
        }

        #region 选中行执行方法
        /// <summary>
        /// Acts only when Shifouzhaogo equals the NEW, INSERT or UPDATE flag name; any other value
        /// does nothing. Both branches hand the clicked grid to the view model and freeze one
        /// bottom row, and both pass the permission check before the selection is touched.
        /// </summary>
        private void fgPb_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Shifouzhaogo is compared as a string, so it must match the flag's ToString name
            // exactly.
            if (Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).Shifouzhaogo == DengjiFlag.NEW.ToString())
            {

                C1.WPF.FlexGrid.C1FlexGrid _fgXg = (C1.WPF.FlexGrid.C1FlexGrid)sender;
                Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).fgBzhsfz = _fgXg;
                // Keeps the last row fixed at the bottom while the grid scrolls.
                _fgXg.FrozenBottomRows = 1;

                //检测权限规则
                string BzhsFz = (Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid)._ZaoJiaCurrenteDetailSelectedItem as Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm)._pszaojia_bzhs.Bzhsfs;   //  1.1 取到每个大项的 做法，
                // BzhsFz comes from an as-cast that is dereferenced at once, so the current detail
                // item must be a ZaoJia_FeiMdMx_FzVm with a non-null _pszaojia_bzhs. IsZjfzPower
                // returns non-blank text when the rule blocks the action; that text is logged and
                // the click goes no further.
                string strBzhsfz = Commonfunction.IsZjfzPower(_fgXg, "Bzhsfz", BzhsFz);
                if (!string.IsNullOrWhiteSpace(strBzhsfz))
                {
                    Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).LogModel.Error("ZaoJia_FeiMdMx_FzView SelectionChange：" + BzhsFz + "," + strBzhsfz);
                }
                else
                {
                    // The selection is read back through the view model's grid, which is the
                    // sender assigned above; a row of any other type yields null and ends the
                    // handler.
                    Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_Pszaojia_Bzhs _pszaojia_bzhs = (Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).fgBzhsfz.SelectedItem as Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_Pszaojia_Bzhs);

                    if (_pszaojia_bzhs != null)
                    {
                        // Switches to row-range selection first. Col == -1 means no column was
                        // hit, and in the NEW state that calls InvokeMethodSY with the row item;
                        // any other column stores the row index in SelectdHangxiaohei.
                        Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).fgBzhsfz.SelectionMode = C1.WPF.FlexGrid.SelectionMode.RowRange;
                        //判断是输入光标移动   还是编辑
                        if (_fgXg.Col == -1)
                        {
                            //点击事件调用
                            MethodFuzHelper.InvokeMethodSY(this.tagGuid, null, _pszaojia_bzhs, false);
                        }
                        else
                        {
                            // 单纯  行数的认为
                            Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).SelectdHangxiaohei = _fgXg.Row;
                        }
                    }
                }
            }
            else if (Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).Shifouzhaogo == DengjiFlag.INSERT.ToString() || Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).Shifouzhaogo == DengjiFlag.UPDATE.ToString())
            {
                C1.WPF.FlexGrid.C1FlexGrid _fgXg = (C1.WPF.FlexGrid.C1FlexGrid)sender;
                Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).fgBzhsfz = _fgXg;
                _fgXg.FrozenBottomRows = 1;

                //检测权限规则
                string BzhsFz = (Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid)._ZaoJiaCurrenteDetailSelectedItem as Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm)._pszaojia_bzhs.Bzhsfs;   //  1.1 取到每个大项的 做法，
                string strBzhsfz = Commonfunction.IsZjfzPower(_fgXg, "Bzhsfz", BzhsFz);
                if (!string.IsNullOrWhiteSpace(strBzhsfz))
                {
                    Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).LogModel.Error("ZaoJia_FeiMdMx_FzView SelectionChange：" + BzhsFz + "," + strBzhsfz);
                }
                else
                {
                    Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_Pszaojia_Bzhs _pszaojia_bzhs = (Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).fgBzhsfz.SelectedItem as Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_Pszaojia_Bzhs);

                    if (_pszaojia_bzhs != null)
                    {
                        // In INSERT or UPDATE state, only a click on a column records the row
                        // index; this branch never calls InvokeMethodSY.
                        Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).fgBzhsfz.SelectionMode = C1.WPF.FlexGrid.SelectionMode.RowRange;
                        //判断是输入光标移动   还是编辑
                        if (_fgXg.Col != -1)
                        {
                            // 单纯  行数的认为
                            Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).SelectdHangxiaohei = _fgXg.Row;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs on every change of IsDropDownOpen, opening or closing, because e is never read;
        /// each time it rebuilds the item list from disk.
        /// </summary>
        private void C1DropDown_IsDropDownOpenChanged(object sender, C1.WPF.PropertyChangedEventArgs<bool> e)
        {
            C1.WPF.DropDown dropDown = sender as C1.WPF.DropDown;
            XMLHelper xml = new XMLHelper();
            FileInfo fi;

            dropDown.ItemsSource = null;
            XElement xele = xml.LoadMainFormLayoutPath();
            List<FileInfo> files = new List<FileInfo>();
            string paths = Alvorio.WPF.ZaoJia.Common.Commonfunction.JuyuMethodCreateLoadPath(xele, "GridMap", "BzhsFzView");
            // The copy step runs before the existence check, so the check sees the path as it is
            // after copying.
            FileHelper.ExecutCopy("GridMap", "BzhsFzView", paths);
            // The list holds at most one file: the resolved layout path if it exists, and
            // otherwise nothing.
            if (FileHelper.FileExists(paths))
            {
                fi = new FileInfo(paths);
                files.Add(fi);
            }

            if (dropDown != null)
            {
                //增加样式
                Style style = new Style() { TargetType = typeof(ListBoxItem), BasedOn = this.Resources["BtnLoadLayout"] as Style }; //BasedOn, 可选，用于集成上一个样式的设置
                // The style derives from the BtnLoadLayout resource and is applied only while the
                // list box has no container style, so every later opening keeps the first style.
                dropDown.ItemsSource = files;  // 必须得设置一个Source
                if (dropDown.ListBox.ItemContainerStyle == null)
                    dropDown.ListBox.ItemContainerStyle = style;
            }
        }
    }
}
