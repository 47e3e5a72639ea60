/*
 * Dialog for picking ZaoJia_GC_Zhys rows from a FlexGrid bound to the view model's dt table and
 * passing them to AddCgfViewModel under the scheme number given to the constructor. The view model
 * comes from ViewModelLocator in the constructor and must exist before the grid is bound. Checking
 * chkQdtz selects every row. On OK, each selected row gets Sgcj set to Ysid and goes to
 * AttachData, then AddCgf(Ysid) runs once for the batch and the dialog closes with true.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// AddCgfView.xaml 的交互逻辑
    /// </summary>
    public partial class AddCgfView : Window, IView, IMvvmData
    {
        string strCgf = string.Empty;

        /// <summary>
        /// Scheme number written into each chosen row's Sgcj; the constructor replaces the default
        /// of 1 with its argument.
        /// </summary>
        int Ysid = 1;//方案总数
        private AddCgfViewModel avm;

        public string tagGuid
        {
            get;
            set;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Ysid">方案数</param>
        public AddCgfView(int Ysid)
        {
            InitializeComponent();
            this.CreateVm();
            // tagGuid starts null, so unless InitializeComponent or CreateVm set it, the window
            // gets a new GUID here.
            if (tagGuid == null || tagGuid == "")
            {
                tagGuid = Guid.NewGuid().ToString();
            }
            // Binding reads avm, which is why CreateVm has to run first.
            this.fg_zhys.ItemsSource = (this.avm as AddCgfViewModel).dt;
            this.Ysid = Ysid;
        }
        public void CreateVm()
        {
            this.avm = ViewModelLocator.Resolve(ViewModelLocator.AddCgfViewModel) as AddCgfViewModel;
        }
        public void Dispose()
        {

        }

        /// <summary>
        /// 全选钢筋列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkQdtz_Checked(object sender, RoutedEventArgs e)
        {
            // ListBox mode lets SelectedRows hold many separate rows, so the following range
            // selection covering the last row and column marks them all.
            this.fg_zhys.SelectionMode = C1.WPF.FlexGrid.SelectionMode.ListBox;
            this.fg_zhys.Select(-1, -1, this.fg_zhys.Rows.Count - 1, this.fg_zhys.Columns.Count - 1, true);
        }

        /// <summary>
        /// 取消具体钢筋列表的选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkQdtz_Unchecked(object sender, RoutedEventArgs e)
        {
            // SelectedRows is cleared only when the grid has more than one row; ClearValue then
            // drops the local SelectionMode set on check, so the grid returns to its default mode.
            if (this.fg_zhys.Rows.Count > 1)
            {
                this.fg_zhys.SelectedRows.Clear();
            }
            this.fg_zhys.ClearValue(C1.WPF.FlexGrid.C1FlexGrid.SelectionModeProperty);
        }

        /// <summary>
        /// 响应确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Select-all path: rows are stamped and attached with no prompt; with Ysid 3, each
            // row's Sgcj becomes 3m.
            if (this.chkQdtz.IsChecked == true)
            {
                ZaoJia_GC_Zhys cf = null;
                for (int j = 0; j < this.fg_zhys.SelectedRows.Count; j++)
                {
                    cf = this.fg_zhys.SelectedRows[j].DataItem as ZaoJia_GC_Zhys;
                    strCgf = cf.Zhsymc;
                    cf.Sgcj=(decimal)(this.Ysid);
                    avm.AttachData(cf);

                }
                this.avm.AddCgf(this.Ysid);
                this.DialogResult = true;
                this.Close();
                return;
            }
            // Several rows chosen outside select-all need confirmation; if IsExistTip returns
            // false the dialog ends with false and nothing is attached.
            if (this.fg_zhys.SelectedRows.Count > 1)
            {
                if (!Ezyt.Utils.DialogTip.IsExistTip(LanguageHelper.str_Ts, LanguageHelper.str_CgzhysNo))
                {
                    this.DialogResult = false;
                    this.Close();
                    return;
                }
            }
            // Reached with one row, or several after confirmation; with no row selected the
            // handler falls through and the window stays open.
            if (this.fg_zhys.SelectedRows.Count >= 1)
            {
                for (int j = 0; j < this.fg_zhys.SelectedRows.Count; j++)
                {
                    ZaoJia_GC_Zhys cf = this.fg_zhys.SelectedRows[j].DataItem as ZaoJia_GC_Zhys;
                    cf.Sgcj = (decimal)(this.Ysid);
                    avm.AttachData(cf);
                    strCgf = cf.Zhsymc;
                }
                this.DialogResult = true;
                this.avm.AddCgf(this.Ysid);
                this.Close();
                return;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }

    #region 字体样式
    public class BoldFlexGrid : C1.WPF.FlexGrid.C1FlexGrid
    {
        public BoldFlexGrid() : base()
        {

        }
        /// <summary>
        /// Returns the row the base grid builds for the item, unchanged.
        /// </summary>
        protected override C1.WPF.FlexGrid.Row CreateBoundRow(object dataItem)
        {
            C1.WPF.FlexGrid.Row row = base.CreateBoundRow(dataItem);

            return row;
        }
    }
    #endregion
}
