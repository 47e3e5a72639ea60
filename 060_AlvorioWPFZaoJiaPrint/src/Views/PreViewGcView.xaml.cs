/*
 * Shows a dialog with the GcSelectTree list in the grid fgGc so the user can tick which items to
 * preview. The caller assigns GcTree and GcType before showing the window. On load, each row's
 * IsAccesable is set from Column_IsAccesable, and the grid is bound to the same list.
 * Double-clicking the IsSelected column and the select-all checkbox both change IsSelected on
 * those shared objects. OK and closing only hide the window, so the caller can read the ticks from
 * GcTree afterwards.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using System.Data;
using ActiproSoftware.Windows.Automation.Peers.Controls;
using C1.WPF.FlexGrid;
using ActiproSoftware.Windows.Controls.Ribbon;
using Alvorio.WPF.ZaoJia.Print.ComboxHelper;
using System.Data.SqlClient;
using Alvorio.WPF.ZaoJia.Print.Views;
using Stimulsoft.Report;
using Stimulsoft.Report.Engine;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Automation.Peers;
using Alvorio.WPF.ZaoJia.Print.Models;
using Alvorio.WPF.ZaoJia.Print.Printing;
using Stimulsoft.Report.Print;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// PreViewGcView.xaml 的交互逻辑
    /// </summary>
    public partial class PreViewGcView : Window
    {
        /// <summary>
        /// Must be assigned before the window loads; if it is null, the grid stays unbound and
        /// select-all does nothing.
        /// </summary>
        public List<GcSelectTree> GcTree;
        /// <summary>
        /// The value 2 picks one label for the title and prompt, and every other value picks the
        /// other label. The values 3 and 5 also have their own accessibility rules in
        /// Column_IsAccesable.
        /// </summary>
        public int GcType;

        public PreViewGcView()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (GcTree != null)
            {
                foreach (GcSelectTree g in GcTree)
                {
                    g.IsAccesable = Column_IsAccesable(g.Gc) ? Visibility.Visible : Visibility.Collapsed;
                }
                fgGc.ItemsSource = GcTree;
            }
            this.Title = (GcType == 2 ? "分析" : "工程") + "量列表";
            tblGc.Text = "请选择预览" + (GcType == 2 ? "分析" : "工程") + "量";
        }
        /// <summary>
        /// 工程量列表双击事件
        /// </summary>
        private void fgGc_DoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            HitTestInfo hit = fgGc.HitTest(e);
            // HitTest gives a negative row or column when the click lands outside the data cells;
            // such clicks are ignored.
            if (hit.Row < 0 || hit.Column < 0)
            {
                return;
            }
            // A column without a name becomes "", so it just fails the comparison below.
            string colName = fgGc.Columns[hit.Column].ColumnName ?? "";
            if (colName == "IsSelected")
            {
                // A row whose data item is not a GcSelectTree gives null and is left alone.
                GcSelectTree gc = fgGc.Rows[hit.Row].DataItem as GcSelectTree;
                if (gc != null)
                {
                    gc.IsSelected = !gc.IsSelected;
                }
            }
        }
        /// <summary>
        /// 全选/全不选可用的工程量
        /// </summary>
        private void chkAll_Click(object sender, RoutedEventArgs e)
        {
            if (GcTree == null)
            {
                return;
            }
            System.Windows.Controls.CheckBox chkAll = sender as System.Windows.Controls.CheckBox;
            // Only rows whose IsAccesable is Visible change. Collapsed rows keep their current
            // IsSelected, so one ticked earlier stays ticked after clearing all.
            List<GcSelectTree> accessable = GcTree.Where(g => g.IsAccesable == Visibility.Visible).ToList();
            // An indeterminate (null) IsChecked counts as unchecked and clears the rows.
            if (chkAll != null && chkAll.IsChecked == true)
            {
                accessable.ForEach(g => g.IsSelected = true);
            }
            else
            {
                accessable.ForEach(g => g.IsSelected = false);
            }
        }
        /// <summary>
        /// 勾选预览按钮
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Hiding keeps the instance and its selections alive for the caller to read.
            Hide();
        }

        /// <summary>
        /// 关闭窗体 使用‘X’按钮也同样Hide窗体
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;//不关闭窗体
            Hide();//不关闭窗体，保留其中内容
        }

        /// <summary>
        /// Type 3 follows the row's own IsJZBJGC flag. Type 5 ignores the row, so all rows get the
        /// same result. Any other type makes every row accessible.
        /// </summary>
        private bool Column_IsAccesable(ZaoJia_Property rowItem)
        {
            switch (GcType)
            {
                case 3:
                    return rowItem.IsJZBJGC;
                case 5:
                    // An empty setting falls back to "2". A non-numeric setting makes
                    // Convert.ToInt32 throw. For example, an empty setting gives 2, so rows are
                    // accessible whenever DataType is not XM.
                    int jzfImportDestination = Convert.ToInt32(ConfigSettingsHelper.GetValue("JZFImportDestination") != "" ? ConfigSettingsHelper.GetValue("JZFImportDestination") : "2");
                    return WPF.ZaoJia.Print.Printing.ResourcesHelper.DataType != DataTypeEnum.XM && jzfImportDestination == 2;
                default:
                    return true;
            }
        }
    }
    /// <summary>
    /// Wraps one ZaoJia_Property with a selection flag and a visibility flag that the grid binds
    /// to.
    /// </summary>
    public class GcSelectTree : ModelBase
    {
        private bool _issele;
        private Visibility _isacce;
        public ZaoJia_Property Gc { get; set; }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get { return _issele; }
            set
            {
                // Every assignment raises a change notification, even when the value is unchanged,
                // so select-all notifies for every row it touches.
                _issele = value; OnPropertyChanged("IsSelected", value);
            }
        }
        public Visibility IsAccesable
        {
            get { return _isacce; }
            set
            {
                _isacce = value; OnPropertyChanged("IsAccesable", value);
            }
        }
    }
}
