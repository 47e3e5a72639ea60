/*
 * Code-behind for a window that shows Dwpp records in a C1FlexGrid and turns grid, keyboard and
 * button events into DwppViewModel calls. Selecting a row stores its bound Dwpp in VM.dwpp, which
 * the undo button later requires. A finished cell edit sends the row's L_ID, the column name and
 * the new text to VM.fhzfp or VM.xgfp, depending on the row's state and the column. BeginningEdit
 * limits which columns a non-administrator may edit, and Ctrl+C / Ctrl+V move a row's Dwpp through
 * the clipboard. Each handler catches its own exceptions and shows the message in a box.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Extensions.DB;
using Alvorio.WPF.ZaoJia.Common.Global;
using Alvorio.WPF.ZaoJia.Common.Methods;
using Alvorio.WPF.ZaoJia.ExtensionCore.Config;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.DbDatas;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Config;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.Ribbon.Config.View
{
    /// <summary>
    /// DwppView.xaml 的交互逻辑
    /// </summary>
    public partial class DwppView : Window
    {
        #region 属性定义

        #region 窗体ViewModel
        /// <summary>
        /// Created together with the window, so VM is usable from construction on; every handler
        /// except the Ctrl+V paste goes through this instance, while the paste uses DataContext
        /// instead.
        /// </summary>
        private DwppViewModel viewModel = new DwppViewModel();

        /// <summary>
        /// 窗体ViewModel。
        /// </summary>
        public DwppViewModel VM
        {
            get { return viewModel; }
            set { viewModel = value; }
        }
        #endregion
        #endregion

        #region 窗体构造函数
        /// <summary>
        /// 构造方法
        /// </summary>
        public DwppView()
        {
            InitializeComponent();

            try
            {
                // Runs after InitializeComponent because fgDwpp exists only once the XAML is
                // loaded; a failure is reported, but the window still opens.
                AlvorioWorkMethod.SetGridDefault(this.fgDwpp);
            }
            catch (Exception ex)
            {
                MessageBox.Show("初始化失败：" + ex.Message);
            }
        } 
        #endregion

        #region 事件

        /// <summary>
        /// One-shot bypass: while true, the next BeginningEdit skips the role check and clears the
        /// flag, and CellEditEnded returns without saving.
        /// </summary>
        private bool skipEditCheck = false;
        /// <summary>
        /// 表格内修改单元格开始前出发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fgDwpp_BeginningEdit(object sender, CellEditEventArgs e)
        {
            try
            {
                C1FlexGrid fgMain = (sender as C1FlexGrid);

                if (!skipEditCheck)
                {
                    // 参数授权仅对管理员及以上
                    if (fgMain.Columns[e.Column].ColumnName != "dwrq" && fgMain.Columns[e.Column].ColumnName != "mjmc" && fgMain.Columns[e.Column].ColumnName != "mjzj")
                    {                        
                        // Columns dwrq, mjmc and mjzj are open to every user; any other column
                        // needs the role text to equal 管理员 exactly, so a non-admin editing hth is
                        // blocked while editing mjmc is allowed.
                        if (GlobalParam.UserInfo.L_Z_REN_YUAN_LI_XING != "管理员")
                        {
                            // The row is marked read-only through FgSetReadOnly, then e.Cancel
                            // stops the editor from opening.
                            AlvorioWorkMethod.FgSetReadOnly<Dwpp>(fgDwpp, e.Row);
                            e.Cancel = true;
                        }
                    }
                }
                else
                {
                    // The bypass covers a single edit only.
                    skipEditCheck = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 修改完成后触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fgDwpp_CellEditEnded(object sender, CellEditEventArgs e)
        {
            try
            {
                C1FlexGrid fgMain = (sender as C1FlexGrid);

                Row r = fgMain.Rows[e.Row] as Row;

                if (skipEditCheck)
                    return;
                // The bound Dwpp supplies the key L_ID and the earlier values used to restore
                // cells; the column name serves as the field name, and Convert.ToString turns a
                // null cell into an empty string.
                Dwpp dwpp = r.GetBindObject(typeof(Dwpp)) as Dwpp;


                int xz = dwpp.L_ID;
                string zdm = fgMain.Columns[e.Column].ColumnName;
                string zdValue = Convert.ToString(r[e.Column]);

                // Rows with L_STATE 2 go to fhzfp for any column, before the hth and sah rules
                // below are checked.
                if (dwpp.L_STATE == 2)
                {
                    VM.fhzfp(xz, zdm, zdValue);
                    MessageBox.Show("修改并保存成功！");
                    return;
                }

                // Clearing hth is refused by writing the bound object's HTH back into the cell,
                // and nothing is saved.
                if (zdm == "hth" && (r[e.Column]?.ToString()).IsNullOrEmpty())
                {
                    r[e.Column] = dwpp.HTH;
                    return;
                }
                else if (zdm == "sah" && (r[e.Column]?.ToString()).IsNullOrEmpty())
                {
                    // Clearing sah needs confirmation: OK saves the empty value through fhzfp,
                    // while Cancel writes ZF_SHOU_CE_HAO_M back into the cell.
                    if (MessageBox.Show("确定要将手册号设置为空吗？放弃修改请选【取消】。", "提示信息", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        VM.fhzfp(xz, zdm, zdValue);
                        MessageBox.Show("修改并保存成功！");
                    }
                    else
                    {
                        r[e.Column] = dwpp.ZF_SHOU_CE_HAO_M;
                    }
                    return;
                }

                // Every other edit, including a non-empty hth or sah, is saved through xgfp, and
                // success is shown whenever no exception is thrown.
                VM.xgfp(xz, zdm, zdValue);
                MessageBox.Show("修改并保存成功！");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void fgDwpp_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            try
            {
                C1FlexGrid fgMain = (sender as C1FlexGrid);

                // Without a bound collection there are no rows to map, so the selection is
                // ignored.
                if (fgMain.Collection == null)
                    return;
                // 获取当前行实体
                Row r = fgMain.Rows[e.Row] as Row;
                // Rows with no bound Dwpp are skipped, which leaves VM.dwpp at the previous
                // selection.
                if (r == null || r.GetBindObject(typeof(Dwpp)) == null)
                    return;

                ShowCurrentRow(r);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 回车查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    // Only Enter starts a search; other keys are ignored.
                    VM.Search();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void SearchBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                VM.Search();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 增加分配
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If tjfp returns true, the window closes with DialogResult true; if it returns
                // false, the window stays open and no message is shown.
                bool result = VM.tjfp();
                if (result)
                {
                    MessageBox.Show("分配成功！");
                    this.DialogResult = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("分配失败！" + ex.Message);
            }
        }

        /// <summary>
        /// 撤销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // VM.dwpp is set only by row selection, so undo needs a row to have been selected
                // first.
                if(VM.dwpp == null)
                {
                    MessageBox.Show("请先选择撤销项");
                    return;
                }
                bool result = VM.chexiao();
                if (result)
                {
                    MessageBox.Show("撤销成功！");
                }
                else
                {
                    MessageBox.Show("撤销失败！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void fgDwpp_PreviewKeyDown(object sender, KeyEventArgs e)
        {

        }

        private void fgDwpp_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+C puts the current row's Dwpp on the clipboard under the custom format
                // CopyRow; the exact comparison with Control means Ctrl+Shift+C does not match.
                if (e.Key == Key.C && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
                {
                    Row r = fgDwpp.CurrentCell.Row as Row;
                    if (r == null)
                        return;
                    // The bound row is passed to Copy on a new Dwpp, and that new object is what
                    // goes to the clipboard.
                    Dwpp dwpp = new Dwpp();
                    dwpp.Copy((Dwpp)r.GetBindObject(typeof(Dwpp)));
                    System.Windows.Clipboard.SetData("CopyRow", dwpp);
                    e.Handled = true;
                }
                if (e.Key == Key.V && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
                {
                    // Pasting does nothing unless CopyRow data is present, and it overwrites only
                    // after a Yes answer; PasteRowDwpp on the DataContext view model decides which
                    // row is written.
                    if (!Clipboard.ContainsData("CopyRow"))
                        return;
                    Dwpp rowCopy = new Dwpp();
                    rowCopy.Copy((Dwpp)Clipboard.GetData("CopyRow"));
                    DwppViewModel vm = this.DataContext as DwppViewModel;
                    
                    MessageBoxResult dialogResult = this.ShowMessage("是否要覆盖所选中的批复？", MessageBoxButton.YesNo);
                    if (dialogResult != MessageBoxResult.Yes)
                    {
                        return;
                    }
                    vm.PasteRowDwpp(rowCopy);

                    e.Handled = true; // 标记事件已处理
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region 方法
        /// <summary>
        /// 显示当前行到属性面板
        /// </summary>
        /// <param name="e"></param>
        private void ShowCurrentRow(Row e)
        {
            try
            {
                // Stores the selected row's Dwpp as VM.dwpp, the item the undo button acts on.
                VM.dwpp = e.GetBindObject(typeof(Dwpp)) as Dwpp;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
