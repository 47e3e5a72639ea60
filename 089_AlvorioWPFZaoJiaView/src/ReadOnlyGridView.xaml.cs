/*
 * Shows a FlexGrid whose view model is created under this control's GUID key, and whose grid is
 * locked or editable depending on the current cost record. CreateVm must be called after
 * construction. The first call gives the view model fgCgffz, applies the saved "CgfFzView" layout
 * and sets the read-only state; later calls only rebuild the view model and rebind _DataBind_Bzhf.
 */
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using System;
using System.IO;
using System.Windows.Controls;
using System.Xml.Linq;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.View
{
    using FileInfo = System.IO.FileInfo;
    /// <summary>
    /// ReadOnlyGridView.xaml 的交互逻辑
    /// </summary>
    public partial class ReadOnlyGridView : UserControl, IView, IMvvmData, IDisposable, IViewReadOnly
    {
        public string tagGuid { get; set; }
        private int QueryDataSoucerBh = -1;
        public ReadOnlyGridView(int Qdlb)
        {
            QueryDataSoucerBh = Qdlb;
            InitializeComponent();
            // The same key serves as Tag, the registry key and the key for every Instance lookup.
            this.Tag = this.tagGuid = Guid.NewGuid().ToString("N");
            Mh_DialogViews.LinzongDict_View.Add(tagGuid, this);
        }

        bool IsLoadover = false;
        public void CreateVm()
        {
            if (IsLoadover == false)
            {
                Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.CreateInstance(this.tagGuid, QueryDataSoucerBh, false);
                this.DataContext = Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid);
                Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).fgCgffz = this.DetailGrid;

                XMLHelper xml = new XMLHelper();
                System.Xml.Linq.XElement xele = xml.LoadMainFormLayoutPath();
                FileInfo fi;

                // The layout comes from the "CgfFzView" entry, so this view and the "BzhsFzView"
                // grid keep separate saved layouts.
                string paths = Alvorio.WPF.ZaoJia.Common.Commonfunction.JuyuMethodCreateLoadPath(xele, "GridMap", "CgfFzView");
                if (FileHelper.FileExists(paths))
                {

                    fi = new FileInfo(paths);
                    this.DetailGrid.ItemsSource = null;
                    this.DetailGrid.LoadLayout(fi.FullName);
                    this.DetailGrid.SetValue(System.Windows.Automation.AutomationProperties.NameProperty, fi.Name);
                }

                // 非首次造价或临时单时禁止修改
                base.SetValue(System.Windows.Automation.AutomationProperties.NameProperty, this.tagGuid);
                // Before this, the control's automation name is set to its key. The grid is locked
                // when Zjshouci is "N" or Zjlinshidan is 1; any other pair, for example "Y" and 0,
                // makes it editable.
                if (Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid)._ZaoJiaCurren.Zjshouci == "N" || Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid)._ZaoJiaCurren.Zjlinshidan == 1)
                {
                    this.SetReadOnly();
                }
                else
                {
                    this.CancelReadOnly();
                }
                this.IsLoadover = true;
            }
            else
            {
                // 当进行注销后，重新进行创建虚拟模型
                Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.CreateInstance(this.tagGuid, QueryDataSoucerBh, false);
                this.DataContext = Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid);
                // This path does not re-evaluate the read-only rule, so the grid keeps the state
                // set on the first call.
                Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid).fgCgffz.ItemsSource = Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_FeiMdMx_FzVm.Instance(this.tagGuid)._DataBind_Bzhf;
                this.IsLoadover = true;
            }
        }
        public void SetReadOnly()
        {
            // Locking switches the grid to MultiRange selection; CancelReadOnly restores RowRange
            // selection and editing, so each method undoes the other.
            DetailGrid.SelectionMode = C1.WPF.FlexGrid.SelectionMode.MultiRange;
            DetailGrid.IsReadOnly = true;
        }
        public void CancelReadOnly()
        {

            DetailGrid.SelectionMode = C1.WPF.FlexGrid.SelectionMode.RowRange;
            DetailGrid.IsReadOnly = false;
        }

        public void Dispose()
        {
        }
    }
}
