/*
 * A WPF user control that shows installation-fee tables and a detail grid, opened as a document
 * through the static SetAzfy. SetAzfy picks a document name, builds the control with its Tag and
 * AzfyItems, and hands it to MDocument.AddDoc. When loaded, the control also registers itself with
 * the area held in FzCache. Picking a table in the list rebuilds the grid columns, BeginningEdit
 * decides which cells may be edited, and the buttons and grid clicks either generate images
 * through DataHelper.ZsCreateImages or call the "setazfy" method through FzCache.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Alvorio.WPF.ZaoJia.Attached;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Ribbon;
using System.Windows.Threading;
using C1.WPF.FlexGrid;
using System.Windows.Media.Imaging;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    /// <summary>
    /// 设置断面
    /// </summary>
    public partial class AllocationTabControl : UserControl, IUserControl
    {
        /// <summary>
        /// 元素
        /// </summary>
        private ObservableCollection<ZaoJia_GC_TabAzfy> _lst;
        /// <summary>
        /// 元素
        /// </summary>
        public ObservableCollection<ZaoJia_GC_TabAzfy> AzfyItems
        {
            // The setter raises no change notification, so bindings only see a collection that is
            // assigned before they read it, as the object initializer in SetAzfy does.
            get { return this._lst; }
            set
            {
                    this._lst = value;
            }
        }

        public AllocationTabControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置安装费用
        /// </summary>
        /// <param name="dwgc"></param>
        /// <param name="zhys"></param>
        public static void SetAzfy(ZaoJia_Property dwgc, ZaoJia_GC_Zhys zhys)
        {
            // With no cached document, the name is the project's GCMC_Value followed by "询标清单";
            // otherwise the cached document's name is reused.
            string docName = CacheTable.CacheDoc == null ? dwgc.GCMC_Value + "询标清单" : CacheTable.CacheDoc.DocName;
            // The object initializer sets Tag and AzfyItems before AddDoc receives the control, so
            // the items are already in place when it loads.
            MDocument.AddDoc(MEntry.m_xb, new AllocationTabControl()
            {
                Tag = CorrectChar.GetName(new ZaoJia_GC_TabAzfy()),
                AzfyItems = DataCache.Tablnazfy(),
            }, docName, null, null, MDocument.GetIcon(Config.AzfyIconPath));
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="para"></param>
        /// <param name="tp"></param>
        public void InitialData(object para, ParameterType tp)
        {
        }

        /// <summary>
        /// 目录
        /// </summary>
        /// <param name="name"></param>
        /// <param name="w1"></param>
        /// <returns></returns>
        private static string GetmlName(object name, out int w1)
        {
            // When the key is absent, TryGetValue leaves w1 at 0, and the name's text is returned
            // either way.
            Config.qdmlDict.TryGetValue(name, out w1);
            return name.ToString();
        }

        /// <summary>
        /// 加载完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // This runs on every Loaded event and adds a new DocConObject titled "安装费率" each time,
            // with its icon read from Config.AzfyIconPath.
            FzCache.FZGCView.fengZhuangArea.AddDocument(
                new Alvorio.CustomRibbon.DocConObject(this) { Title = "安装费率", SmallImage = new BitmapImage(new Uri(Config.AzfyIconPath)) });
        }

        private void fg_mx_BeginningEdit(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
        {
            // The row just above the selection's top row is checked; if that row is a summary row
            // (IsCountName), the edit is cancelled before any column rule applies.
            var info = this.MxGrid.GetCellInfo(this.MxGrid.Selection.TopRow - 1);
            if (info != null)
            {
                if ((info.Value as ZaoJia_GC_LnAzfyValue).IsCountName == true)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Columns are matched by header text: "根数" is always editable, "安装费" only on rows
            // whose ZdzName equals ZddmConfig.Cs37 as a string, and other headers are not
            // restricted here.
            switch (e.Column.HeaderPresenter.Content.ToString())
            {
                case "根数":
                    break;
                case "安装费":
                    if ((e.Row.DataItem as ZaoJia_GC_LnAzfyMx).ZdzName != ZddmConfig.Cs37.ToString())
                    e.Cancel = true;
                    break;
            }
        }

        /// <summary>
        /// 选中行修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clicks are ignored when the sender is not a ListBox or the selected item is not a
            // ZaoJia_GC_TabAzfy.
            ListBox listbox = sender as ListBox;
            if (listbox == null) return;
            ZaoJia_GC_TabAzfy Tabzfy = listbox.SelectedItem as ZaoJia_GC_TabAzfy;
            if (Tabzfy == null) return;

            // The grid's columns are rebuilt from the chosen table's ZdmID and Fymc.
            ExcelCache.CreateColumn(MxGrid, Tabzfy.ZdmID, Tabzfy.Fymc);

        }

        /// <summary>
        /// 生成设计图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button == null) return;
            // The button's DataContext is a value row, and images are generated for the detail row
            // that is its parent.
            ZaoJia_GC_LnAzfyValue lnAzfy = button.DataContext as ZaoJia_GC_LnAzfyValue;
            ZaoJia_GC_LnAzfyMx LnAzfyMx = lnAzfy.ParentItem as ZaoJia_GC_LnAzfyMx;
            DataHelper.ZsCreateImages(LnAzfyMx, false);
        }

        /// <summary>
        /// 重新打组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_recreate_Click(object sender, RoutedEventArgs e)
        {
            // The recalculation is run by name through FzCache.CallMethod, which receives this
            // button and the caption "计算安装费".
            Alvorio.WPF.ZaoJia.FzCache.CallMethod("setazfy", btn_recreate, "计算安装费");
        }

        private void fg_mx_Click(object sender, MouseButtonEventArgs e)
        {
            // Images are generated only when the current row is a summary row; other rows and
            // non-detail items do nothing.
            ZaoJia_GC_LnAzfyMx lnazfy = MxGrid.CurrentRow.DataItem as ZaoJia_GC_LnAzfyMx;
            if (lnazfy == null) return;
            if (lnazfy.IsCountName == true)
            {
                DataHelper.ZsCreateImages(lnazfy, false);
            }
        }
    }
}
