/*
 * Code-behind for a dialog that lets the user mark base-data rows and fee items, then posts the
 * chosen categories back through the view model. The constructor takes the view model from
 * DataContext. On load, a start radio button is set from AzfyXs_Start_Type. Radio buttons reload
 * data through Get_Azfy_view, and the combo and check-box handlers rebuild the fee grid through
 * StatisAzfy_view. OK posts one InitMxsj message per entry in uiSelList and closes with true. OK,
 * Cancel and the Closed event all pass the DataContext to TryDispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using C1.WPF;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core.ViewModels;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Core.Services;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.Core.Views;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Gzycz.ViewModels;
using Alvorio.WPF.ZaoJia.Gzycz.BLL;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Gzycz.Services;
using Alvorio.WPF.ZaoJia.Core.Model.Proxy;
using Alvorio.WPF.ZaoJia.ExtensionCore;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    /// <summary>
    /// 取定额取数据
    /// </summary>
    public partial class Azfy09XsView
    {
        /// <summary>
        /// Read once in the constructor with an as-cast, so it is null when DataContext is not an
        /// Azfy09XsViewModel at that point; most handlers below dereference it directly.
        /// </summary>
        Alvorio.WPF.ZaoJia.Gzycz.ViewModels.Azfy09XsViewModel viewModel;
        public Azfy09XsView()
        {
            InitializeComponent();
            viewModel = this.DataContext as Azfy09XsViewModel;

            // Closing by any route disposes the view model, so after OK or Cancel the same
            // DataContext reaches TryDispose twice.
            this.Closed += new EventHandler(Window_Closed);
                       
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            IbidService.TryDispose(DataContext);
        }

        /// <summary>
        /// Index 0 checks chk_sgcg; every other index, including -1 for a cleared selection,
        /// unchecks it. The fee list is then rebuilt with the new flag.
        /// </summary>
        private void cmbSX_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            int selindex = cmb.SelectedIndex;
            if (selindex == 0)
            {
                this.chk_sgcg.IsChecked = true;
            }
            else
            {
                this.chk_sgcg.IsChecked = false;
            }
            // Null sender and args are acceptable because chk_qdcs_Click uses neither.
            this.chk_qdcs_Click(null, null);
        }

        /// <summary>
        /// Toggling this box only triggers a rebuild; the new state is read back from
        /// chk_sgcg.IsChecked there.
        /// </summary>
        private void chk_sgcg_click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.chk_qdcs_Click(null, null);
        }

        /// <summary>
        /// Same rebuild path as chk_sgcg, reading chk_bcde.IsChecked.
        /// </summary>
        private void chk_bcde_click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.chk_qdcs_Click(null, null);
        }

        /// <summary>
        /// IsChecked is cast to bool, so both boxes must hold true or false rather than null. The
        /// rebuild is skipped when lstYSNLB is null or empty.
        /// </summary>
        private void chk_qdcs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // 绑定定额数据 绑定定额数据时将代价数据添加
            if(viewModel.lstYSNLB !=null && viewModel.lstYSNLB.Count>0)
            viewModel.lstAzfy = viewModel.StatisAzfy_view(this.table_item.Tag, viewModel.lstYSNLB, (bool)chk_sgcg.IsChecked, (bool)chk_bcde.IsChecked);
            // The grid is re-bound even when no rebuild happened, so it then shows whatever
            // lstAzfy already held.
            this.fg_grid_item.ItemsSource = viewModel.lstAzfy;
        }

        /// <summary>
        /// The radio button's Tag tells Get_Azfy_view which view to load.
        /// </summary>
        private void but_rad_checked(object sender, System.Windows.RoutedEventArgs e)
        {
            RadioButton but = sender as RadioButton;
            viewModel.Get_Azfy_view(but.Tag);
        }

        #region  引用纬度按钮
        /// <summary>
        /// 基础数据全选
        /// </summary>
        private void Button_ChooseAll(object sender, System.Windows.RoutedEventArgs e)
        {
            // Every row is cast to GzyczModel, so the grid source must contain only that type.
            // Rows with Isjcsj false keep their selection.
            foreach (GzyczModel s in this.fg_grid.ItemsSource)
            {
                if (s.Isjcsj)
                    s.IsSelected = true;
            }
        }
        /// <summary>
        /// 基础数据反选
        /// </summary>
        private void Button_ChooseSel(object sender, System.Windows.RoutedEventArgs e)
        {
            // Flips only rows flagged Isjcsj, e.g. a selected one becomes unselected.
            foreach (GzyczModel s in this.fg_grid.ItemsSource)
            {
                if (s.Isjcsj)
                    s.IsSelected = !s.IsSelected;
            }
        }
        /// <summary>
        /// 基础数据取消所有选择
        /// </summary>
        private void Button_CancelSel(object sender, System.Windows.RoutedEventArgs e)
        {
            // Clears selection on Isjcsj rows only.
            foreach (GzyczModel s in this.fg_grid.ItemsSource)
            {
                if (s.Isjcsj)
                    s.IsSelected = false;
            }
        }
        #endregion

        private void Button_OK(object sender, System.Windows.RoutedEventArgs e)
        {
            List<GzyczModel> lstSelAzglw = new List<GzyczModel>();
            List<ItemViewModel> lstSelAzfy =new List<ItemViewModel>();

            if (viewModel.lstSelAzglwItems != null && viewModel.lstSelAzglwItems.Count > 0)
            {
                lstSelAzglw = viewModel.lstSelAzglwItems.Where(s => s.IsSelected).ToList();
            }
            if (viewModel.lstSelAzfyItems != null && viewModel.lstSelAzfyItems.Count > 0)
            {
                lstSelAzfy = viewModel.lstSelAzfyItems.Where(s => s.IsSelected).ToList();
            }         



            //直接修改绑定变量会导致下面两行添加不了工序的内容。(不知道原因)
            foreach (string str in viewModel.uiSelList)
            {
                
                // A fresh dictionary is built per entry. "lstSelAzglw" maps to shtag 3 / Azglw and
                // "lstSelAzfy" to shtag 4 / Azfy; any other name is still posted, with an empty
                // dictionary.
                Dictionary<string,object> parameter =new Dictionary<string,object>();
                switch (str)
                {
                    case "lstSelAzglw":
                        parameter.Add("shtag", "3");
                        parameter.Add("Name", "Azglw");
                        break;
                    case "lstSelAzfy":
                        parameter.Add("shtag", "4");
                        parameter.Add("Name", "Azfy");
                        break;
                }

                ViewModelEventArgs<object> e2 = new ViewModelEventArgs<object>(MessageAction.InitMxsj, parameter);

                // Each selection category becomes its own message aimed at InitSelectedData.
                this.viewModel.PostMessage(this.viewModel.InitSelectedData, e2);
            }
            // Disposal happens before DialogResult is set, because setting DialogResult closes the
            // window.
            IbidService.TryDispose(DataContext);
            this.DialogResult = true;
        }

        private void Button_Cancel(object sender, System.Windows.RoutedEventArgs e)
        {
            IbidService.TryDispose(DataContext);
            this.DialogResult = false;
        }
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void xmlwin_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            //下面语句与在xaml中绑定Check具有相同的作用
            Azfy09XsViewModel vm = (Azfy09XsViewModel)this.DataContext;
            // Start types 0, 1 and 2 map to the three radio buttons; any other value leaves all
            // three unchecked.
            if (vm.AzfyXs_Start_Type == 0)
            {
                this.rdo_sgcg.IsChecked = true;
            }
            else if (vm.AzfyXs_Start_Type == 1)
            {
                this.rdo_jsj.IsChecked = true;
            }
            else if (vm.AzfyXs_Start_Type == 2)
            {
                this.rdo_gcjz.IsChecked = true;
            }            
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            // The combo's Tag chooses the filter mode; cmb.Tag must be non-null.
            switch (cmb.Tag.ToString())
            {
                case "gcfl":
                    // -1 means nothing is chosen, so the grid shows every lstGclItems row.
                    if (cmb.SelectedIndex == -1)
                    {
                        this.fg_grid.ItemsSource = viewModel.lstGclItems;
                    }
                    else
                    {
                        // SelectedIndex indexes lstUI_GCFL, so the combo items must line up with
                        // that list. For example, index 2 shows only rows whose Sz equals
                        // lstUI_GCFL[2].ID.
                        this.fg_grid.ItemsSource = viewModel.lstGclItems.Where(s => s.Sz == viewModel.lstUI_GCFL[cmb.SelectedIndex].ID);
                    }
                    break;
                case "allcustom":
            // Shows rows flagged IsNewCustom whose Sz appears in SelFYLXList. The query is lazy,
            // so it is evaluated when the grid enumerates it.
            this.fg_grid.ItemsSource = viewModel.lstItems.Where(s => s.IsNewCustom).Where(s => viewModel.SelFYLXList.Contains(s.Sz));
                    break;
            }
        }

        private void dpd_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
          
        }

        private void fg_grid_item_CellEditEnded(object sender, CellEditEventArgs e)
        {
            Azfy09XsViewModel vm = (Azfy09XsViewModel)DataContext;
            // Edit handling is left entirely to the view model.
            vm.CellEditEnded(sender, e);

        }
        private void fg_grid_item_Click(object sender, MouseButtonEventArgs e)
        {
            Azfy09XsViewModel vm = (Azfy09XsViewModel)DataContext;

            // The row comes from the view model's record of the row under the mouse, not from the
            // event args; clicks outside a data row return here.
            var ps = vm.iFgNow.MouseRow.DataItem as ItemViewModel;
            if (ps == null)
            {
                return;
            }
            // Matches dic_Mxsj2 values by Name, and the first match wins.
            ItemViewModel pl = vm.dic_Mxsj2.Values.ToList().Where(s => s.Name == ps.Name).FirstOrDefault();
            // With a match, the bid unit price is copied only if there is no bid or SfBidZz is
            // set, and one of two cases holds. In the first, the row comes from 定额台班 with no
            // Str_ZBdj. In the second, sbsz is 0, the match has class_shrl, and a paired flag is
            // true on both Sb and the match, e.g. isRgSF with IsRgf. A null dj_zbdj never
            // overwrites.
            if (pl == null)
            {
                return;
            }

            //存在金额数据时，不作中标单价的更新

            if ((!vm.InitSelectedData.HasBid || vm.InitSelectedData.SfBidZz) && (ps.FAFrom == "定额台班" && ps.Str_ZBdj==null 
                || vm.InitSelectedData.Sb.sbsz == 0 && vm.InitSelectedData.Sb.isRgSF && pl.class_shrl && pl.IsRgf
                || vm.InitSelectedData.Sb.sbsz == 0 && vm.InitSelectedData.Sb.isRSFTZ && pl.class_shrl && pl.IsRSFG
                || vm.InitSelectedData.Sb.sbsz == 0 && vm.InitSelectedData.Sb.isClSF && pl.class_shrl && pl.IsClf
                || vm.InitSelectedData.Sb.sbsz == 0 && vm.InitSelectedData.Sb.isSbSF && pl.class_shrl && pl.IsSbf
                || vm.InitSelectedData.Sb.sbsz == 0 && vm.InitSelectedData.Sb.isRGJX && pl.class_shrl && pl.IsRgJx
                || vm.InitSelectedData.Sb.sbsz == 0 && vm.InitSelectedData.Sb.isRGCS && pl.class_shrl && pl.IsRgcs
                || vm.InitSelectedData.Sb.sbsz == 0 && vm.InitSelectedData.Sb.isJXZJ && pl.class_shrl && pl.IsJxzj
                || vm.InitSelectedData.Sb.sbsz == 0 && vm.InitSelectedData.Sb.isJXCSF && pl.class_shrl && pl.IsJxcs)
            )
                if (pl.dj_zbdj != null)
                    ps.DJ_ZBDJ = pl.dj_zbdj;
        }
        private void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            var cmb = sender as ComboBox;
            if (cmb == null) return;
            // Rebound on every opening, so the list reflects lstMx at that moment.
            cmb.ItemsSource = viewModel.lstMx;
        }
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var chk = sender as CheckBox;
            if (chk == null) return;
            Azfy09XsViewModel vm = (Azfy09XsViewModel)DataContext;
            // Sets MaterialRetain on every lstAzfy item to the box's new state; lstAzfy must be
            // non-null.
            if ((bool)chk.IsChecked)
            {
                foreach (ItemViewModel item in vm.lstAzfy)
                {
                    item.MaterialRetain = true;
                }
            }
            else
            {
                foreach (ItemViewModel item in vm.lstAzfy)
                {
                    item.MaterialRetain = false;
                }
            }
        }
    }
}
