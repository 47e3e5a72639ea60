/*
 * Shows contract data for a project next to a comparison table built against settlement data. The
 * constructor fills one model instance in a set order: it loads the contract rows, passes the
 * model and both other collections to CompareJSDate, and only then binds both grids to the model's
 * collections. The check box shows or hides one column of the comparison grid, picked by its fixed
 * index. JsFlexGrid is a grid subclass that makes a JsFlexGridRow for each bound item.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using C1.WPF.FlexGrid;
using System.Xml.Serialization;
using Alvorio.WPF.ZaoJia.Core.Enum;
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.UndoRedo;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;


namespace Alvorio.WPF.ZaoJia.Jssh
{
    /// <summary>
    /// CompareHTDataView.xaml 的交互逻辑
    /// </summary>
   public partial class CompareHTDataView :Window
    {
       /// <summary>
       /// A single instance that every step of the constructor reads from and writes to.
       /// </summary>
       CompareHTDataViewModel CompareModel = new CompareHTDataViewModel();
      /// <summary>
      /// 构造函数，初始化数据
      /// </summary>
      /// <param name="currentGc">当前工程</param>
      /// <param name="ocHtZhys">合同数据集合</param>
      /// <param name="ocJsZhys">结算增减数据集合 </param>
      public CompareHTDataView(ZaoJia_Property currentGc, ObservableCollection<ZaoJia_GC_Zhys> ocHtZhys,  ObservableCollection<ZaoJia_GC_Zhys> ocJsZhys,ObservableCollection<ZaoJia_GC_Zhys> LstZhys)
        {
            InitializeComponent();
            // Puts the shared command buffer on the comparison grid before any data is bound.
            CommandBufferFlexgrid_Model.ApplyBufferToFlexgrid(this.fgCompare);
            // Runs first so that the model already holds the current project's contract rows when
            // CompareJSDate receives it.
            CompareModel.LoadData(currentGc, ocHtZhys);
            CompareJSDate(CompareModel, ocJsZhys,LstZhys);//比较同一工程合同和结算的帐数数据
                // Binding happens after loading and comparing, so both grids attach to the
                // collections in their filled state.
                this.GcFlexGridTree.ItemsSource = CompareModel.ocZhys;//帐数数据绑定终态表
                // The compare grid binds to the model's comparison row list.
                this.fgCompare.ItemsSource = CompareModel.Comparelst;//比较数据绑定比较表

               this.fgCompare.ContextMenu = null;//屏蔽合同对比的右键功能
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Window_Closed(object sender, EventArgs e)
        {
        }
        private bool isPopupOpened = false;//标记弹出框是否弹出
        private void popButton_Click(object sender, ExecuteRoutedEventArgs e)
          {
        }

        private void fgGc_DoubleClick(object sender, MouseButtonEventArgs e)

        {
        }

        private void popButton_PopupOpening(object sender, CancelRoutedEventArgs e)
        {
        }

        private void chkShowHTOnly_Checked(object sender, RoutedEventArgs e)
        {
            // Index 9 is the tenth column in the grid's order, so reordering the columns changes
            // which one hides; with fewer than ten columns this line throws.
            this.fgCompare.Columns[9].Visibility = System.Windows.Visibility.Collapsed;
            
        }

        private void chkShowHTOnly_Unchecked(object sender, RoutedEventArgs e)
        {
            // Uses the same fixed index to show the column again.
            this.fgCompare.Columns[9].Visibility = System.Windows.Visibility.Visible;
        }
    }
    /// <summary>
    /// Bound rows are created through CreateBoundRow, so each data item gets a JsFlexGridRow
    /// instead of the grid's default row.
    /// </summary>
    public class JsFlexGrid : C1FlexGrid
    {
        public JsFlexGrid()
            : base()
        {
        }
        protected override Row CreateBoundRow(object dataItem)
        {
            return new JsFlexGridRow(dataItem);
        }
    }
}
