/*
 * Implements the code-behind of a WPF user control that adjusts the prices of the resource rows
 * (Rcj_Plzj) shown in the fgRcj FlexGrid and shows the recalculated fee totals. LoadData stores
 * the row list and settings, picks the eight column header labels from the PlTzQdfs setting, and
 * fills the combo boxes and view content. Each checkbox click, combo selection change and cell
 * edit first changes row values through PlZjCalculator or QdhsCalculateBase and then calls CalZjSj
 * followed by Dispose. Dispose releases no resources: it is the shared recalculation pass that
 * rebinds the grid, recomputes management fee, profit and each row's total Hj, and writes the
 * summary TextBlocks and RibbonMainViewVm.LstOptSum. The rows in _dataSourceRcj are the caller's
 * own objects and are changed in place, and the rounding places come from
 * RibbonMainViewVm.LstNumRound: index 0 for row totals, 1 for unit prices and 2 for fee
 * aggregates.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Shell;
using ActiproSoftware.Windows.Controls.Ribbon;
using CommonFunction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows.Media;
using Interface;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.ViewModel;
using C1.WPF.FlexGrid;
using Newtonsoft.Json.Linq;
using System.Data;
using MvvmInvoke = Alvorio.WPF.ZaoJia.Core.MvvmInvoke;

namespace Alvorio.WPF.ZaoJia.View.Rcjhz.PlZj
{
    /// <summary>
    /// AdjustPrice.xaml 的交互逻辑
    /// </summary>
    public partial class AdjustPrice_PlZj : UserControl, IView, IMvvmData, IDisposable, IMessage
    {
        /// <summary>
        /// Set to true by LoadData and CheckData; cmbZj_SelectionChanged returns at once while it
        /// is false, so selection changes raised before either method runs do nothing.
        /// </summary>
        private bool _viewLoaded;
        /// <summary>
        /// The working row list: LoadData stores the caller's list reference itself, so every Hj,
        /// Sj, CanRevised or quantity written here changes the caller's objects, and Dispose
        /// computes all totals from it.
        /// </summary>
        private List<Rcj_Plzj> _dataSourceRcj;   //(参数一)装有左右Flexgrid数据的列表
        private List<string> _selLbList;         //(参数二)已选类别的列表
        private Dictionary<string, string> _dicDataSource;
        /// <summary>
        /// Eight header labels chosen by LoadData, with "——" at index 4 in both variants; CreateVm
        /// maps them onto grid columns, and Dispose compares the grid's column count with this
        /// count plus 9 to decide whether to rebuild the columns.
        /// </summary>
        public List<string> LstDataSource;
        public string tagGuid { get; set; }

        /// <summary>
        /// Holds the raw PlTzQdfs setting as read, before LoadData applies its default, so it can
        /// be empty while the local mode used for the headers has fallen back to "定额工作内容含量".
        /// </summary>
        public string YgzJsfs;//用工作计算方式
        public string YgzCsfs;//用工作参数方式

        /// <summary>
        /// flexgrid中需要进行计算的值
        /// </summary>
        public string EditingValue;

        /// <summary>
        /// Set to true by each of the five right-hand grid double-click handlers; nothing in this
        /// class sets it back to false.
        /// </summary>
        public bool IsMouseDoubleClick = false;
        /// <summary>
        /// True only while fgRcj_CellEditEnded runs CalZjSj for an edited row; Dispose also clears
        /// it at its end.
        /// </summary>
        public bool IsSjyEdit = false;

        /// <summary>
        /// CheckData assigns the same list here and to QdhsCalculateBase.PlZjRcjList in one
        /// statement, so both names refer to one list; the "HandZhdj" branch of Dispose reads the
        /// static one.
        /// </summary>
        public List<Rcj_Plzj> PlZjRcjList = new List<Rcj_Plzj>();

        #region 构造与加载

        public AdjustPrice_PlZj()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fields are stored and _viewLoaded is set before the combo boxes are filled, so
        /// cmbZj_SelectionChanged already runs its recalculation while LoadDataToComboBox fills
        /// them.
        /// </summary>
        public virtual void LoadData(Dictionary<string, string> dicDataSource, List<Rcj_Plzj> RcjItems, List<string> LstSelLb)
        {
            //参数一：要赋值的viewmodel，以及装有左右Flexgrid数据的列表
            //参数二：已选类别的列表
            _dataSourceRcj = RcjItems;
            _selLbList = LstSelLb;
            _dicDataSource = dicDataSource;
            _viewLoaded = true;

            // Reads the calculation mode; an empty value falls back to "定额工作内容含量" below, and that
            // fallback selects the second header list.
            string caclQdfs = GetbaseInfo("PlTzQdfs");

            // The object returned by GetDataFromAR_RW is unboxed straight to bool, so a null
            // result throws NullReferenceException and any other type throws InvalidCastException.
            var value = (bool)GetDataFromAR_RW("GetToolTipState", null);

            var tooltipEnabled = Convert.ToBoolean(value);

            if (tooltipEnabled)
            {
                this.borderTooltip.Visibility = Visibility.Visible;
            }
            else
            {
                this.borderTooltip.Visibility = Visibility.Collapsed;
            }
            // Receives the mode before the default is applied, so an empty setting stays empty in
            // this field.
            YgzJsfs = caclQdfs;
            // The update type is read from PlTzUpdateType and stored as is, with no default.
            YgzCsfs = GetbaseInfo("PlTzUpdateType");
            if (string.IsNullOrEmpty(caclQdfs))  //参数为空
            {
                caclQdfs = "定额工作内容含量";
            }
            // Only the exact string "企业工作内容含量" picks the first label list; any other value, the
            // default included, picks the second. Both lists have eight entries and differ only in
            // the last three labels.
            if (caclQdfs == "企业工作内容含量")
            {
                LstDataSource = new List<string>() { "人工费单价", "主材费单价", "机械费单价", "设备费单价", "——", "市价主材费单价", "人、材合计东", "综合单价东" };
            }
            else
            {
                LstDataSource = new List<string>() { "人工费单价", "主材费单价", "机械费单价", "设备费单价", "——", "定价主材费单价", "人、材合计", "综合单价" };
            }

            // InitColumn at the next step calls LoadDataToComboBox and LoadViewContent again, so
            // both run twice for each LoadData call.
            LoadDataToComboBox();             //整体功、降费替换状态对应数据

            LoadViewContent();                //加载用户控件
            InitColumn();                     //初始化Flexgrid列
        }

        #endregion

        #region 筛选

        /// <summary>
        /// 复选框改变监听
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // chkAll is part of the test too: if any box, chkAll included, is checked, chkAll is
            // cleared and the filter panel is shown; if every box is clear, chkAll is checked
            // again and the panel hidden. For example, checking chkRg gives chkAll false and
            // StkLbSx visible, and clearing the last category box gives chkAll true and StkLbSx
            // collapsed.
            if (chkAll.IsChecked == true || chkRg.IsChecked == true || chkCl.IsChecked == true || chkZc.IsChecked == true || chkSb.IsChecked == true || chkJx.IsChecked == true)
            {
                chkAll.IsChecked = false;
                StkLbSx.Visibility = Visibility.Visible;
            }
            else
            {
                chkAll.IsChecked = true;
                StkLbSx.Visibility = Visibility.Collapsed;
            }
            // With a null row CalZjSj sets EditingValue to "CheckIfZcCl" and redistributes main
            // material quantities from the ini record; Dispose then recomputes every total and
            // refreshes the texts.
            CalZjSj(null);
            Dispose();
        }

        #endregion

        #region 综合单价整体调整

        /// <summary>
        /// Shared handler for the adjustment combo boxes: it sets the sender's tooltip from its
        /// numeric value, applies the whole adjustment to every row, then runs the usual
        /// recalculation pair.
        /// </summary>
        private void cmbZj_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_viewLoaded == false) return;

            // A cleared selection leaves the tooltip, the rows and the totals untouched.
            if (((ComboBox)sender).SelectedValue == null)
            {
                return;
            }
            ComboBox cmb = (ComboBox)sender;
            // SelectedValue must convert to an int; values outside 0 to 10 match no case and leave
            // the sender's tooltip as it was.
            switch (Convert.ToInt32(cmb.SelectedValue))
            {
                case 0:          //无
                    cmb.ToolTip = "不进行调整";
                    break;
                case 1:          //市价,
                    cmb.ToolTip = "指定价格以调用工料机汇总表中的对应行的市场价格（定价状态）及市场信息价格（进价状态）进行替换。";
                    break;
                case 2:          //进价,
                    cmb.ToolTip = "按照企业调整后的工料机的材料费比例、企业调整后的主材费比例、企业调整后的人工费比例、搅拌台班比例、半成品替换台班的比例、材、机、费比例进行调整。";
                    break;
                case 3:
                    cmb.ToolTip = "以市价材料价格转入。";
                    break;
                case 4:
                    cmb.ToolTip = "乘以扩大系数。";
                    break;
                case 5:
                    cmb.ToolTip = "人和机械是人工费和机械费的扩大系数，材和主材是材料费和主材费的扩大系数，设备是设备费的扩大系数。";
                    break;
                case 6:
                    cmb.ToolTip = "以市价主材费单价、市价综合单价插入以定价材料价格转入。";
                    break;
                case 7:
                    cmb.ToolTip = "以市价主材费单价、市价综合单价插入。";
                    break;
                case 8:
                    cmb.ToolTip = "乘以比例系数。";
                    break;
                case 9:
                    cmb.ToolTip = "以企业市价主材费、综合单价插入以市价材料价格转入。";
                    break;
                case 10:
                    cmb.ToolTip = "（不受权限控制）将比例材料计算中，根据系数计算比例北";
                    break;
            }

            // This runs for whichever combo raised the event; when the sender is cmbZj itself, the
            // tooltip set in the switch is replaced by the text of its selected item.
            cmbZj.ToolTip = cmbZj.SelectedItem.ToString();
            // CalWholeAdjust receives the values of cmb1 to cmb5 and cmbZj, the Tag strings of
            // grid columns 1 and 0 (both must be non-null for ToString), and the row rounding
            // places; LstOptOne is passed by ref, so the callee can replace the shared list
            // itself.
            PlZjCalculator.CalWholeAdjust(_dataSourceRcj, Convert.ToInt32(cmb1.SelectedValue), Convert.ToInt32(cmb2.SelectedValue), Convert.ToInt32(cmb3.SelectedValue),
            Convert.ToInt32(cmb4.SelectedValue), Convert.ToInt32(cmb5.SelectedValue), Convert.ToInt32(cmbZj.SelectedValue), fgRcj.Column(1).Tag.ToString(), fgRcj.Column(0).Tag.ToString(),
            Convert.ToDecimal(MvvmInvoke.RibbonMainViewVm.LstNumRound[0].ItemParam1), ref ViewModel.MvvmInvoke.RibbonMainViewVm.LstOptOne);

            // The same recalculation pair follows every adjustment, so the summary texts match the
            // rows PlZjCalculator just changed.
            CalZjSj(null);
            Dispose();
        }

        #endregion

        #region comboBox赋值

        #region fgRcj单元格值（人材机）关联

        /// <summary>
        /// 发生在Flexgrid正式编辑单元格之后
        /// 用于关联折旧，主材，施工配合费
        /// </summary>
        private void fgRcj_CellEditEnded(object sender, CellEditEventArgs e)
        {
            // Runs after a cell edit is committed; only edits in columns 6, 13, 8 and 15 go on to
            // recompute unit prices and totals, and only columns 6 and 13 first change the row
            // itself.
            var grid = sender as PlZjFlexGrid;

            var dataItem = grid.Rows[e.Row].DataItem;

            if (dataItem is Rcj_Plzj)
            {
                var dataItemValue = dataItem as Rcj_Plzj;
                switch (e.Col)
                {
                    //市价材料关联折旧
                    case 6:
                        // For column 6, rows flagged IsNationDetailZzsbqx whose FeeState is
                        // "定额市价", or any such row while the SettingTaxOrExchange option exists,
                        // keep their difference as Setsbf = Sj − Dj; for example Sj 120 and Dj 100
                        // give Setsbf 20.
                        if (dataItemValue.IsNationDetailZzsbqx == true && (dataItemValue.FeeState == "定额市价" || ViewModel.MvvmInvoke.RibbonMainViewVm.LstOptOne.Exists(t => t.type == "SettingTaxOrExchange")))
                        {
                            dataItemValue.Setsbf = Convert.ToDecimal(dataItemValue.Sj) - Convert.ToDecimal(dataItemValue.Dj);
                        }

                        var item = dataItemValue;
                        // Row total = AdjustAllia × (Cll + Sj), rounded away from zero to the
                        // LstNumRound[0] places; for example AdjustAllia 2, Cll 5, Sj 120 and 2
                        // places give 250.00.
                        dataItemValue.Hj = Math.Round(item.AdjustAllia * (item.Cll + item.Sj), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[0].ItemParam1), MidpointRounding.AwayFromZero);

                        //重新计算人机费
                        PlZjCalculator.RecalculateJxf(new List<Rcj_Plzj>() { dataItemValue }, _dataSourceRcj);

                        break;
                    //定价材料关联折旧
                    case 13:
                        // Column 13 takes this path only for "定额定价" rows and only while the
                        // SettingTaxOrExchange option is absent, the opposite of the option test
                        // in the column 6 case.
                        if (dataItemValue.IsNationDetailZzsbqx == true && dataItemValue.FeeState == "定额定价" && !ViewModel.MvvmInvoke.RibbonMainViewVm.LstOptOne.Exists(t => t.type == "SettingTaxOrExchange"))
                        {
                            dataItemValue.Setsbf = Convert.ToDecimal(dataItemValue.Sj) - Convert.ToDecimal(dataItemValue.Dj);
                            // Every row of the same quota (same DecompId and SourceFeeId, the
                            // edited row included) takes the edited row's Setsbf and gets Sj = Dj
                            // + Setsbf and a new Hj; for example Dj 90 and Setsbf 20 give Sj 110.
                            // For the edited row itself Sj comes out unchanged, because Setsbf was
                            // just derived from it.
                            var updateData = _dataSourceRcj.Where(t => t.DecompId == dataItemValue.DecompId
                            && t.SourceFeeId == dataItemValue.SourceFeeId).ToList();//筛选本条定额
                            foreach (var value in updateData)
                            {
                                value.Setsbf = dataItemValue.Setsbf;
                                value.Sj = value.Dj + value.Setsbf;

                                value.Hj = Math.Round(value.AdjustAllia * (value.Cll + value.Sj), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[0].ItemParam1), MidpointRounding.AwayFromZero);
                            }
                        }

                        // For market-price rows the total and the labour and machine fee are
                        // recomputed only when ValidateFieldFirstEditOrValueChanged reports a
                        // first edit or a changed Zczsl.
                        if (dataItemValue.FeeState == "市场信息价" || dataItemValue.FeeState == "市价")
                        {

                            var editItem = (Rcj_Plzj)((PlZjFlexGrid)sender).Rows[e.Row].DataItem;

                            // 此时选择框的值已经改变，但是DataContext还没更新依然为原来的值

                            if (ValidateFieldFirstEditOrValueChanged("Zczsl", editItem.Zczsl))
                            {
                                editItem.Hj = Math.Round(editItem.AdjustAllia * (editItem.Cll + editItem.Sj), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[0].ItemParam1), MidpointRounding.AwayFromZero);

                                //重新计算人机费
                                PlZjCalculator.RecalculateJxf(new List<Rcj_Plzj>() { dataItemValue }, _dataSourceRcj);

                            }

                        }
                        break;
                }

                // Columns 8 and 15 match no case in the switch above, so for them only this unit
                // price and total recomputation runs.
                if (e.Col == 6 || e.Col == 13 || e.Col == 8 || e.Col == 15)
                {
                    //重新计算综合单价
                    var rcj = dataItem as Rcj_Plzj;

                    // With the SettingTaxOrExchange option the tax-inclusive chain runs: row fee,
                    // then the Dj path plus CalRcjZhdj for "手定定额" rows or the Sj path for all
                    // others, then the unit price. Without it, CalZhdjTravel handles the row.
                    // EditingValue here still holds what the previous CalZjSj call left, because
                    // CalZjSj only changes it later in this handler.
                    if (ViewModel.MvvmInvoke.RibbonMainViewVm.LstOptOne.Exists(t => t.type == "SettingTaxOrExchange"))
                    {

                        PlZjCalculator.QdhsCalPlzjRcjFee(1, rcj, EditingValue);

                        if (rcj.CalSjy == "手定定额")
                        {
                            PlZjCalculator.CalZcEditSetDj(rcj, EditingValue, rcj.Dj, _dataSourceRcj);
                            PlZjCalculator.CalRcjZhdj(1, rcj, rcj.Sj, EditingValue);
                        }
                        else
                        {
                            PlZjCalculator.CalZcEditSetSj(rcj, EditingValue, rcj.Sj, _dataSourceRcj);
                        }

                        PlZjCalculator.HszjHszjCalPlzjZhdj(1, rcj);
                    }
                    else
                    {
                        //静态dll： 计算综合单价（travel calculate)
                        QdhsCalculateBase.CalZhdjTravel(dataItem as Rcj_Plzj, _dataSourceRcj, EditingValue);
                    }

                    // IsSjyEdit is true only around this CalZjSj call; Dispose, which CalZjSj may
                    // call, clears it as well.
                    IsSjyEdit = true;

                    //计算管理费、利润、总金额、人机费
                    CalZjSj(rcj);

                    IsSjyEdit = false;

                    Dispose();

                }
            }
        }

        #endregion     

        #endregion

        #region flexgrid右侧数据

        /// <summary>
        /// The five double-click handlers for the right-hand grids differ only in their grid; each
        /// one sets IsMouseDoubleClick to true and does nothing else.
        /// </summary>
        protected virtual void fgSjyGrk_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            IsMouseDoubleClick = true;       //单击变双击
        }

        protected virtual void fgSjyQyk_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            IsMouseDoubleClick = true;       //单击变双击
        }

        protected virtual void fgSjyXxj_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            IsMouseDoubleClick = true;       //单击变双击
        }

        protected virtual void fgSjyScj_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            IsMouseDoubleClick = true;       //单击变双击
        }

        protected virtual void fgSjyCdj_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            IsMouseDoubleClick = true;       //单击变双击
        }

        /// <summary>
        /// Picks the tooltip by image name, img1 to img5; an image with any other name keeps its
        /// current tooltip. The image's Parent is cast to Ellipse and made visible.
        /// </summary>
        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            Image img = (Image)sender;
            switch (img.Name)
            {
                case "img1":
                    img.ToolTip = "将常规的导入选项设置中的“导入调价中待统一强制采用的的信息价、市场价格”导入当前调价列表。";
                    break;
                case "img2":
                    img.ToolTip = "以对工料机汇总表中的人材机设置为准。在进行综合单价计算时，根据工料机汇总表中人材机标记的价格进行自动的统一，不需要再单独指定类型。";
                    break;
                case "img3":
                    img.ToolTip = "以导入人材机的默认值对当前分部分项中所有的材料进行强制的替换，但不重新进行调价。";
                    break;
                case "img4":
                    img.ToolTip = "将对比表中导入信息中二列差异表对应的数据，导入site右侧实时原始的列中。";
                    break;
                case "img5":
                    img.ToolTip = "将对比表中导入信息中三列差异表对应的数据，导入site右侧实时原始的列中。";
                    break;
            }

            Ellipse eli = (Ellipse)img.Parent;
            eli.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The ellipse is hidden only when the image has no tooltip; img1 to img5 receive one on
        /// mouse enter, so their ellipse stays visible after the pointer leaves.
        /// </summary>
        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            Image img = (Image)sender;
            Ellipse eli = (Ellipse)img.Parent;
            if (img.ToolTip == null)
            {
                eli.Visibility = Visibility.Collapsed;
            }
        }

        private void Image_Grk_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        private void Image_Qyk_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        private void Image_Xxj_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        private void Image_Scj_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        private void Image_Cdj_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Each press builds a new BrushConverter and sets the grid's background to one fixed
        /// colour parsed from a hex string; no handler in this class sets it back.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Grid grid = (Grid)sender;
            grid.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#0c79be");
        }

        #endregion  

        /// <summary>
        /// Toggles whether material (材料费) and main material (主材费) rows may be adjusted, by
        /// rewriting From281 and CanRevised on every such grid row and on its paired row, then
        /// recalculates.
        /// </summary>
        private void CheckBox_Click_1(object sender, RoutedEventArgs e)
        {
            var chk = new CheckBox();

            chk = e.OriginalSource as CheckBox;

            // OriginalSource must be a CheckBox whose IsChecked is not null; otherwise the
            // dereference or the unboxing throws.
            bool isChecked = (bool)chk.IsChecked;

            // Every grid row's DataItem must be an Rcj_Plzj, since the as-cast result is read
            // without a null check.
            foreach (var item in fgRcj.Rows)
            {
                var rcj = item.DataItem as Rcj_Plzj;

                if (rcj.ResourceTypeContent == "材料费" || rcj.ResourceTypeContent == "主材费")
                {
                    //材料费
                    var gsId = rcj.SourceGSID;
                    var private_gcl = rcj.Private_Gcl;
                    var id = rcj.Id;

                    // Material rows: From281 1 becomes 1 when checked and 0 when cleared, and any
                    // other value becomes 4 when checked and 3 when cleared. Starting from 1,
                    // clearing gives 0 and checking again then gives 4, because 0 takes the second
                    // path.
                    if (rcj.ResourceTypeContent == "材料费")
                    {
                        if (rcj.From281 == 1)
                        {
                            // ① 加载的时候是1 取消的时候也是1【不能调差】
                            // ② 加载的时候是0 取消的时候也还是0 【能调差】
                            rcj.From281 = isChecked ? 1 : 0;
                        }
                        else
                        {
                            rcj.From281 = isChecked ? 4 : 3;
                        }

                        // Quotas that CheckIfQuotaContainsThreeLayer reports as three-layer always
                        // get CanRevised 1; others get 5 − From281, so From281 1, 0, 4 and 3 give
                        // CanRevised 4, 5, 1 and 2.
                        if (QdhsCalculateBase.CheckIfQuotaContainsThreeLayer(rcj.SourceFeeId))
                        {
                            rcj.CanRevised = 1;
                        }
                        else
                        {
                            rcj.CanRevised = 5 - rcj.From281;
                        }

                        // The paired main material shares SourceGSID and Private_Gcl with the
                        // material and has YunsFlag equal to the material's Id; the first match
                        // wins.
                        var zc = _dataSourceRcj.FirstOrDefault(t => t.SourceGSID == gsId
                            && t.Private_Gcl == private_gcl
                            && t.ResourceTypeContent == "主材费" && t.YunsFlag == id);//获取主材本身



                        // When a pair exists it follows the same three-layer rule using the
                        // material's From281; when none exists, every main material row in the
                        // grid gets 5 − From281 instead.
                        if (zc != null)
                        {
                            //如果没有对应的主材（例如1-5 换）
                            if (QdhsCalculateBase.CheckIfQuotaContainsThreeLayer(zc.SourceFeeId))
                            {
                                zc.CanRevised = 1;
                            }
                            else
                            {
                                //取消材料的勾选 则主材也取消勾选
                                //勾选材料的勾选 则主材判 From281 的 1 or 0
                                zc.CanRevised = 5 - rcj.From281;
                            }
                        }
                        else
                        {
                            //父节点未发送发生变化 所以未触发事件
                            foreach (var row in fgRcj.Rows)
                            {
                                var rmj = row.DataItem as Rcj_Plzj;
                                if (rmj.ResourceTypeContent == "主材费")
                                {
                                    rmj.CanRevised = 5 - rcj.From281;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Main material rows reverse the mapping for values other than 1: checked
                        // gives 3 and cleared gives 4, while 1 still gives 1 or 0.
                        if (rcj.From281 == 1)
                        {
                            // ① 加载的时候是1 取消的时候也是1【不能调差】
                            // ② 加载的时候是0 取消的时候也还是0 【能调差】
                            rcj.From281 = isChecked ? 1 : 0;
                        }
                        else
                        {
                            rcj.From281 = isChecked ? 3 : 4;
                        }

                        if (QdhsCalculateBase.CheckIfQuotaContainsThreeLayer(rcj.SourceFeeId))
                        {
                            rcj.CanRevised = 1;
                        }
                        else
                        {
                            // Unlike material rows, CanRevised here is From281 itself, so a
                            // checked main material with From281 not equal to 1 gets CanRevised 3.
                            rcj.CanRevised = rcj.From281;
                        }


                        //处理上面的关联
                        var cl = _dataSourceRcj.FirstOrDefault(t => t.SourceGSID == gsId
                            && t.Private_Gcl == private_gcl
                            && t.ResourceTypeContent == "材料费");

                        // Because the loop visits every row, a CanRevised value set through one
                        // row's pairing can be overwritten when the loop later reaches that row or
                        // another row paired with it.
                        if (cl != null)
                        {
                            if (QdhsCalculateBase.CheckIfQuotaContainsThreeLayer(cl.SourceFeeId))
                            {
                                cl.CanRevised = 1;
                            }
                            else
                            {
                                cl.CanRevised = 5 - rcj.From281;
                            }
                        }
                        else
                        {
                            //父节点未发送发生变化 所以未触发事件
                            foreach (var row in fgRcj.Rows)
                            {
                                var rmj = row.DataItem as Rcj_Plzj;
                                if (rmj.ResourceTypeContent == "材料费")
                                {
                                    rmj.CanRevised = 5 - rcj.From281;
                                }
                            }
                        }
                    }
                }
            }

            // Refresh redraws the grid, since the properties were changed in place on the bound
            // items.
            fgRcj.Refresh();

            // IsChkClick stays true through CalZjSj and Dispose, and Dispose sets it back to false
            // at its end.
            IsChkClick = true;
            CalZjSj(null);
            Dispose();
        }

        /// <summary>
        /// Writes each label to two header positions: label i goes to column 6 + i and to column 14
        /// + i, so label 5 lands on columns 11 and 19. The grid needs at least 22 columns, and
        /// labels past index 7 match no case and are ignored.
        /// </summary>
        public void CreateVm()
        {
            //当选中true时，右边新加列；当选中false时，右边删除列
            //checkbox改变时，把左边的列头个数和Lbsx都变一下
            for (int i = 0; i < LstDataSource.Count; i++)
            {
                //左边
                switch (i)              //左边第一行需要设置为普通文本
                {
                    case 0: fgRcj.Columns[6].Header = LstDataSource[i];
                        break;
                    case 1: fgRcj.Columns[7].Header = LstDataSource[i];
                        break;
                    case 2: fgRcj.Columns[8].Header = LstDataSource[i];
                        break;
                    case 3: fgRcj.Columns[9].Header = LstDataSource[i];
                        break;
                    case 4: fgRcj.Columns[10].Header = LstDataSource[i];
                        break;
                    case 5: fgRcj.Columns[11].Header = LstDataSource[i];
                        break;
                    case 6: fgRcj.Columns[12].Header = LstDataSource[i];
                        break;
                    case 7: fgRcj.Columns[13].Header = LstDataSource[i];
                        break;
                }

                switch (i)
                {
                    case 0: fgRcj.Columns[14].Header = LstDataSource[i];
                        break;
                    case 1: fgRcj.Columns[15].Header = LstDataSource[i];
                        break;
                    case 2: fgRcj.Columns[16].Header = LstDataSource[i];
                        break;
                    case 3: fgRcj.Columns[17].Header = LstDataSource[i];
                        break;
                    case 4: fgRcj.Columns[18].Header = LstDataSource[i];
                        break;
                    case 5: fgRcj.Columns[19].Header = LstDataSource[i];
                        break;
                    case 6: fgRcj.Columns[20].Header = LstDataSource[i];
                        break;
                    case 7: fgRcj.Columns[21].Header = LstDataSource[i];
                        break;
                }
            }
        }
        /// <summary>
        /// Full recalculation pass run after every change: it rebinds the grid, computes the
        /// management fee total glflAll and the profit total lrf, rewrites each row's Hj, then
        /// fills LstOptSum and the summary TextBlocks. It reads _dataSourceRcj, which only LoadData
        /// assigns, so LoadData must have run first.
        /// </summary>
        public void Dispose()
        {
            //每次勾选，取消选中之后都使用该方法

            #region 改变DataGrid最新的数据源，传值给静态Dll

            //1.改变管理费
            //2.改变利润
            //3.改变总价  改变定额的总价

            //获取中间的折让系数
            string CacDivisor = GetbaseInfo("PlTzQdfs");

            // Same fallback as in LoadData: an empty mode is treated as "定额工作内容含量", which selects
            // the AdjustAllia and ZhDivDx formulas below.
            if (string.IsNullOrEmpty(CacDivisor))  //参数为空
            {
                CacDivisor = "定额工作内容含量";
            }

            decimal glflAll = 0;
            decimal lrf = 0;

            int i = 0;

            // Assigning the same list again makes the grid rebind to the rows just changed in
            // place.
            fgRcj.ItemsSource = _dataSourceRcj;

            // The grid keeps its first six and last three columns and rebuilds the rest:
            // RemoveRange drops Count − 9 columns starting at index 6, and one column per label is
            // appended at the end, bound to NumData[i]. For example, 20 columns and 8 labels
            // remove 11 columns and add 8, giving 17. With fewer than 9 columns RemoveRange
            // receives a negative count and throws.
            if (fgRcj.Columns.Count != LstDataSource.Count + 9)
            {
                fgRcj.Columns.RemoveRange(6, fgRcj.Columns.Count - 9);
                foreach (var item in LstDataSource)
                {
                    fgRcj.Columns.Insert(fgRcj.Columns.Count, new Column
                    {
                        Header = item, MinWidth = 80, Width = new GridLength(100), Binding = new Binding("NumData[" + i + "]") { Converter = new IsDistinctValueConvert(this) }, IsReadOnly = false
                    });

                    i++;
                }
            }

            //右边师傅选中综合单价、综管利润、总价(其中任意一个时，重新计算数据源中相关的数据)
            if (Convert.ToInt32(cmb4.SelectedValue) != 0)
            {
                //根据管理费与利润的判断来反算总价
                //管理费
                var count1 = _dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费" && t.IsJqGljg == "1").Count();

                // glflAll is the sum of Adjusted_A over management fee rows with Id not 0 and
                // IsJqGljg "1", rounded to the LstNumRound[2] places.
                if (count1 > 0)
                {
                    glflAll = M_Round(Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费" && t.IsJqGljg == "1").Sum(t => t.Adjusted_A)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1));
                }

                //利润
                lrf = M_Round(Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && (t.Zjlx == "安全文明施工措施费" && t.ResourceTypeContent != "管理费") || (t.Zjlx == "利润" && t.ResourceTypeContent != "管理费")).Sum(t => t.Hj)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1));
            }

            #region 计算折让度，利润，管理费

            var removeList = new List<int>();

            // CalSumhj is given an empty removeList.
            QdhsCacl.CalSumhj(1, this._dataSourceRcj, removeList);

            // With cmb4 at 0 the profit total also includes every 调差人工费 row; with a nonzero cmb4
            // those rows are left out, as the next filter shows.
            if (Convert.ToInt32(cmb4.SelectedValue) == 0)
            {
                lrf = Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && (t.Zjlx == "安全文明施工措施费" && t.ResourceTypeContent != "管理费") || (t.Zjlx == "利润" && t.ResourceTypeContent != "管理费" || t.ResourceTypeContent == "调差人工费")).Sum(t => t.Hj));
            }

            if (Convert.ToInt32(cmb4.SelectedValue) != 0)
            {
                lrf = Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && (t.Zjlx == "安全文明施工措施费" && t.ResourceTypeContent != "管理费") || (t.Zjlx == "利润" && t.ResourceTypeContent != "管理费" && t.ResourceTypeContent != "调差人工费")).Sum(t => t.Hj));
            }



            // lrf is rounded away from zero to the LstNumRound[2] places before it is used as a
            // divisor.
            lrf = Math.Round(lrf, Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1), MidpointRounding.AwayFromZero);  //保留小数

            // glflAll = sum of Adjusted_A minus the rounded sum of the deductible part over rows
            // with IsCanKezhe not 1; the deduction is Adjusted_D × ZhDivDx in 定额 mode and
            // Adjusted_D alone in enterprise mode. For example Adjusted_A 1000, Adjusted_D 200 and
            // ZhDivDx 0.5 give 1000 − 100 = 900.
            if (Convert.ToInt32(cmb4.SelectedValue) != 0)
            {
                if ((string)CacDivisor == "定额工作内容含量")
                {
                    glflAll = Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费" && t.IsJqGljg == "1").Sum(t => t.Adjusted_A))
                        - Math.Round(Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费" && t.IsJqGljg == "1" && t.IsCanKezhe != 1).Sum(t => t.Adjusted_D * t.ZhDivDx)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1));
                }
                else //企业工作内容含量
                {
                    glflAll = Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费" && t.IsJqGljg == "1").Sum(t => t.Adjusted_A))
                           - Math.Round(Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费" && t.IsJqGljg == "1" && t.IsCanKezhe != 1).Sum(t => t.Adjusted_D)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1));
                }
            }

            // The cmb4 == 0 branch computes the same expressions as the branch above, so glflAll
            // has the same value whichever way cmb4 is set.
            if (Convert.ToInt32(cmb4.SelectedValue) == 0)
            {
                //根据总金额与利润的判断来反算管理费
                if (CacDivisor == "定额工作内容含量")
                {
                    glflAll = Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费" && t.IsJqGljg == "1").Sum(t => t.Adjusted_A))
                                - Math.Round(Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费" && t.IsJqGljg == "1" && t.IsCanKezhe != 1).Sum(t => t.Adjusted_D * t.ZhDivDx)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1));
                }
                else  //企业工作内容含量
                {
                    glflAll = Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费" && t.IsJqGljg == "1").Sum(t => t.Adjusted_A))
                        - Math.Round(Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费" && t.IsJqGljg == "1" && t.IsCanKezhe != 1).Sum(t => t.Adjusted_D)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1));
                }
            }

            glflAll = Math.Round(glflAll, Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1), MidpointRounding.AwayFromZero);  //保留小数             

            //计算折让度，利润，管理费完毕

            //总价的计算

            //改变合价含税  改变分部分项总价
            foreach (var data in _dataSourceRcj.Where(t => t.Id != 0))
            {

                if (CacDivisor == "定额工作内容含量")
                {
                    data.Hj = M_Round(Convert.ToDecimal(data.AdjustAllia * (data.Cll + data.Sj)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[0].ItemParam1));
                }
                else
                {
                    data.Hj = M_Round(Convert.ToDecimal(data.Source_Content_Gclgcl * (data.Cll + data.Sj)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[0].ItemParam1));
                }

                //根据管理费与利润的判断来反算总价， 合价含税 = 原主材费 + 原设备费 + 原管理费 + 原利润
                if (Convert.ToInt32(cmb4.SelectedValue) != 0)
                {
                    // Management rows are given a share of the profit total: Hj = Adjusted_A ×
                    // (Cll + Sj − deduction) / glflAll × rounded profit sum. For example 2 × (100
                    // − 10) / 900 × 450 = 90. The glflAll != 0 test keeps the decimal division
                    // from throwing DivideByZeroException.
                    if (glflAll != 0 && data.ResourceTypeContent == "管理费" && data.IsJqGljg == "1")
                    {
                        if (CacDivisor == "定额工作内容含量")
                        {
                            data.Hj = M_Round(Convert.ToDecimal(data.Adjusted_A * (data.Cll + data.Sj - data.Adjusted_D * data.ZhDivDx)) / glflAll * Math.Round(Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && (t.Zjlx == "安全文明施工措施费" && t.ResourceTypeContent != "管理费") || (t.Zjlx == "利润" && t.ResourceTypeContent != "管理费")).Sum(t => t.Hj)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[0].ItemParam1));
                            // In 定额 mode the management rows with IsCanKezhe 1 have Adjusted_D set
                            // to 0; all other management rows keep it, rounded to the
                            // LstNumRound[2] places.
                            data.Adjusted_D = M_Round(decimal.Parse((data.IsCanKezhe == 1 ? 0 : data.Adjusted_D).ToString()), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1));
                        }
                        else //管理费总额不同
                        {
                            data.Hj = M_Round(Convert.ToDecimal(data.Adjusted_A * (data.Cll + data.Sj - data.Adjusted_D)) / glflAll * Math.Round(Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && (t.Zjlx == "安全文明施工措施费" && t.ResourceTypeContent != "管理费") || (t.Zjlx == "利润" && t.ResourceTypeContent != "管理费")).Sum(t => t.Hj)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[0].ItemParam1));
                        }

                    }

                    // The lrf != 0 test guards all three alternatives, so no row enters when lrf
                    // is 0.
                    if (lrf != 0 && ((data.Zjlx == "安全文明施工措施费" && data.ResourceTypeContent != "管理费") || (data.Zjlx == "利润" && data.ResourceTypeContent != "管理费") || data.ResourceTypeContent == "调差人工费"))
                    {
                        // Profit-type rows are scaled the other way: Hj = base / lrf × rounded sum
                        // of management Adjusted_A. For example base 50, lrf 500 and a sum of 1000
                        // give 100.
                        if (CacDivisor == "定额工作内容含量")
                        {
                            data.Hj = M_Round(Convert.ToDecimal(data.AdjustAllia * (data.Cll + data.Sj)) / lrf * Math.Round(Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费" && t.IsJqGljg == "1").Sum(t => t.Adjusted_A)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[0].ItemParam1));
                        }
                        else  //原图管理费不同
                        {
                            data.Hj = M_Round(Convert.ToDecimal(data.Source_Content_Gclgcl * (data.Cll + data.Sj)) / lrf * Math.Round(Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费" && t.IsJqGljg == "1").Sum(t => t.Adjusted_A)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[0].ItemParam1));
                        }
                    }
                }

            }

            #endregion

            // This loop covers every row, those with Id 0 included, and sets Hj again from
            // AdjustAllia × (Cll + Sj), replacing the values the previous loop gave.
            foreach (var data in _dataSourceRcj)
            {
                // 除乘扩大系数（无法复原原始的工作内容含量）

                data.Hj = Math.Round(data.AdjustAllia * (data.Cll + data.Sj), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[0].ItemParam1), MidpointRounding.AwayFromZero);

                if (data.ResourceTypeContent == "人工费")
                {
                    // When CalDllWithNoAdjustGcl returns true for a labour row, an error is logged
                    // and break ends the loop, so the rows after it are not recomputed in this
                    // loop.
                    var flag = PlZjCalculator.CalDllWithNoAdjustGcl(data, _dataSourceRcj);

                    if (flag)
                    {
                        RecordLogFactory.GetRecordLogInstance("AR_RW")
                            .RecordLog(@"ERROR", "综合调差后人工费计算出错 " + data.AdjustAllia + ',' + data.Sj);
                        break;
                    }
                }
            }

            #region 数据源进行改变之后，将最新的数据源赋值给flexgrid显示在当前窗口

            foreach (var data in _dataSourceRcj)
            {
                // With a nonzero cmb4, management rows that have IsCanKezhe 1 and IsJqGljg "1" get
                // Hj = Adjusted_A × (Cll + Sj).
                if (Convert.ToInt32(cmb4.SelectedValue) != 0)
                {
                    if (data.IsCanKezhe == 1 && data.ResourceTypeContent == "管理费" && data.IsJqGljg == "1")
                    {
                        data.Hj = M_Round(Convert.ToDecimal(data.Adjusted_A * (data.Cll + data.Sj)), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[0].ItemParam1));
                    }
                }
            }

            #endregion

            //调整界面的总价显示值
            Text_Zjhj.Text = (_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent != "调差人工费" && t.ResourceTypeContent != "税金").Sum(t => t.Hj) + _dataSourceRcj.First(t => t.Id == -4).Hj).ToString();//总价 + 人机费      

            //调整常量的综合单价和人材机费总合
            QdhsCalculateBase.Sum(1, 0, 0, 0, 0, 0, 0, _dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeCode == "02" && t.ResourceTypeContent != "企管费" && t.ResourceTypeContent != "利润" && t.ResourceTypeContent != "管理费" && t.ResourceTypeContent != "总价" && t.ResourceTypeContent != "措施费" && t.ResourceTypeContent != "措施项目费" && t.ResourceTypeContent != "规费" && t.ResourceTypeContent != "税金" && t.ResourceTypeContent != "调差人工费").Sum(t => t.Hj), (decimal)_dataSourceRcj.Where(t => t.Id > 0 && t.IsDjgf == 0 && t.IsCanKezhe == 0).Sum(t => t.Hj), (decimal)_dataSourceRcj.Where(t => t.Id > 0 && t.IsDjgf == 1 && t.IsCanKezhe == 1).Sum(t => t.Hj), (decimal)_dataSourceRcj.Where(t => t.Id > 0 && t.IsDjgf == 1 && t.IsCanKezhe == 0).Sum(t => t.Hj), 0, 0, 0);

            // Text_RcjHj shows LstOptSum[1] as it stands after the Sum call.
            Text_RcjHj.Text = ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[1].ToString();

            //第五版判断是否计算综合单价
            PlZjCalculator.CalculateZhdjWithData(_dataSourceRcj);
            // Unless EditingValue is "HandZhdj", LstOptSum[0] is the summed Hj of the 总价 rows;
            // CalZjSj itself only writes "CheckIfZcCl" or "HandleDj" to the field.
            if (EditingValue != "HandZhdj")
            {
                ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0] = Convert.ToDouble(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "总价").Sum(t => t.Hj));
                Text_Zhdjk.Text = ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0].ToString();
            }
            else
            {
                string caclQdfs = GetbaseInfo("PlTzQdfs");

                // The HandZhdj path splits on the calculation mode and on whether
                // CheckIfQdDanweiContainEquFee finds an equipment fee in the rows.
                bool IsEquGczjb = CheckIfQdDanweiContainEquFee(_dataSourceRcj);
                if (caclQdfs == "定额工作内容含量")
                {
                    if (IsEquGczjb)
                    {
                        #region [第七版  综合单价计算]

                        PlZjCalculator.CalculateChildrenZhdjWithData(QdhsCalculateBase.PlZjRcjList, _viewLoaded);

                        // Inside this branch EditingValue is "HandZhdj", so this test is false and
                        // the else at the next assignment is the path taken.
                        if (EditingValue != "HandZhdj")
                        {
                            //不遍历重新计算
                            var sumRcjFeeByChildren = QdhsCalculateBase.PlZjRcjList.Where(t => t.Id != 0 && !(t.ResourceTypeContent == "总价" && t.Flag == 1) && !(t.ResourceTypeCode == "07" && t.IsCanKezhe == 1))
                                .Sum(t => t.Hj);

                            // Unit price = round(rcjFee / sum of Private_Gcl over rows with Id 0,
                            // LstNumRound[1] places); for example 1050 / 10 with 2 places gives
                            // 105.00. The division is done in double, so a zero quantity gives
                            // Infinity or NaN and no exception.
                            var rcjFee = M_Round(Convert.ToDecimal(sumRcjFeeByChildren), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1));

                            //综合单价 = Round((施工图人材机费 + 设备费(实时值） * (1+管理费率)) / 工程量， 价格保留小数位数)
                            ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0] = Math.Round((double)(decimal)rcjFee /
                            (double)_dataSourceRcj.Where(t => t.Id == 0).Sum(t => t.Private_Gcl), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[1].ItemParam1), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            // Convert.ToInt32 on a decimal rounds half to even, so an Hj of 12.5
                            // gives 12 and one of 13.5 gives 14.
                            ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0] = Convert.ToInt32(_dataSourceRcj.Where(t => t.Id == 0).Select(t => t.Hj).FirstOrDefault());

                            Text_Zhdjk.Text = ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0].ToString();
                        }

                        #endregion

                        Text_Zhdjk.Text = ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0].ToString();
                    }
                    else
                    {
                        //不遍历重新计算
                        var sumRcjFeeByChildren = QdhsCalculateBase.PlZjRcjList.Where(t => t.Id != 0 && !(t.ResourceTypeContent == "总价" && t.Flag == 1) && !(t.ResourceTypeCode == "07" && t.IsCanKezhe == 1))
                            .Sum(t => t.Hj);

                        var rcjFee = M_Round(Convert.ToDecimal(sumRcjFeeByChildren), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1));

                        //综合单价 = Round((施工图人材机费 + 设备费(实时值） * (1+管理费率)) / 工程量， 价格保留小数位数)
                        ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0] = Math.Round((double)(decimal)rcjFee /
                        (double)_dataSourceRcj.Where(t => t.Id == 0).Sum(t => t.Private_Gcl), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[1].ItemParam1), MidpointRounding.AwayFromZero);
                        Text_Zhdjk.Text = ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0].ToString();
                    }

                    Text_Zhdjk.Text = ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0].ToString();
                }
                else   //企业工作内容不同
                {
                    if (IsEquGczjb)
                    {
                        //修改【设备费】对应的值
                        var setFee = Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "设备费" && t.IsJqGljg == "1").Sum(t => t.Hj));

                        //综合单价 = Round（（设备费（原省人材机汇总对应设置值） * 管理费率(独立设置文件)+单位工程造价费）/（原工料机合同含量 * 工程量）， 价格保留小数位数)
                        ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0] = Math.Round((double)setFee * (double)(EquGczjbGlf / 100 + 1)/
                            (double)_dataSourceRcj.Where(t => t.Id != 0 && t.Source_Content_Gclgcl!=0).Sum(t => t.Source_Content_Qdgchl * t.Private_Gcl), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[1].ItemParam1), MidpointRounding.AwayFromZero);
                        #region [第七版  综合单价计算]

                        PlZjCalculator.CalculateChildrenZhdjWithData(QdhsCalculateBase.PlZjRcjList, _viewLoaded);

                        // EditingValue is still "HandZhdj" here, so the assignment in the else
                        // below is the value LstOptSum[0] keeps.
                        if (EditingValue != "HandZhdj")
                        {
                            //不遍历重新计算
                            var sumRcjFeeByChildren = QdhsCalculateBase.PlZjRcjList.Where(t => t.Id != 0 && !(t.ResourceTypeContent == "总价" && t.Flag == 1) && !(t.ResourceTypeCode == "07" && t.IsCanKezhe == 1))
                                .Sum(t => t.Hj);

                            var rcjFee = M_Round(Convert.ToDecimal(sumRcjFeeByChildren), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1));

                            //综合单价 = Round((施工图人材机费 + 设备费(实时值） * (1+管理费率)) / 工程量， 价格保留小数位数)
                            ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0] = Math.Round((double)(decimal)rcjFee /
                            (double)_dataSourceRcj.Where(t => t.Id == 0).Sum(t => t.Private_Gcl), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[1].ItemParam1), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0] = Convert.ToInt32(_dataSourceRcj.Where(t => t.Id == 0).Select(t => t.Hj).FirstOrDefault());
                        }
                        #endregion

                        Text_Zhdjk.Text = ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0].ToString();

                    }
                    else
                    {
                        //不遍历重新计算
                        var sumRcjFeeByChildren = QdhsCalculateBase.PlZjRcjList.Where(t => t.Id != 0 && !(t.ResourceTypeContent == "总价" && t.Flag == 1) && !(t.ResourceTypeCode == "07" && t.IsCanKezhe == 1))
                            .Sum(t => t.Hj);

                        var rcjFee = M_Round(Convert.ToDecimal(sumRcjFeeByChildren), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[2].ItemParam1));

                        //综合单价 = Round((施工图人材机费 + 设备费(实时值） * (1+管理费率)) / 工程量， 价格保留小数位数)
                        ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0] = Math.Round((double)(decimal)rcjFee /
                        (double)_dataSourceRcj.Where(t => t.Id == 0 && t.Source_Content_Gclgcl != 0).Sum(t => (decimal)t.Private_Gcl), Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[1].ItemParam1), MidpointRounding.AwayFromZero);
                    }

                    Text_Zhdjk.Text = ZaoJia.Core.MvvmInvoke.RibbonMainViewVm.LstOptSum[0].ToString();
                }
            }

            #region 改变前台显示的值

            // The per-category totals are refreshed only outside "HandZhdj". Dispatcher.Invoke
            // runs each delegate synchronously on the control's UI thread, and in place when the
            // caller is already on it.
            if (EditingValue != "HandZhdj")
            {
                #region 改变value值

                //调整后的值

                Text_Rgf.Dispatcher.Invoke(new ThreadStart(delegate
                {
                    // Each category total sums Hj over rows with Id not 0 and the matching
                    // ResourceTypeContent; an empty category shows 0.
                    Text_Rgf.Text = _dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "人工费").Sum(t => t.Hj).ToString();
                }));

                Text_Clf.Dispatcher.Invoke(new ThreadStart(delegate
                {
                    Text_Clf.Text = _dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "材料费").Sum(t => t.Hj).ToString();
                }));

                Text_Zcf.Dispatcher.Invoke(new ThreadStart(delegate
                {
                    Text_Zcf.Text = _dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "主材费").Sum(t => t.Hj).ToString();
                }));

                Text_Jxf.Dispatcher.Invoke(new ThreadStart(delegate
                {
                    Text_Jxf.Text = _dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "机械费").Sum(t => t.Hj).ToString();
                }));

                Text_Sbf.Dispatcher.Invoke(new ThreadStart(delegate
                {
                    Text_Sbf.Text = _dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "设备费").Sum(t => t.Hj).ToString();
                }));

                Text_Glfhj.Dispatcher.Invoke(new ThreadStart(delegate
                {
                    Text_Glfhj.Text = Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费").Sum(t => t.Hj)).ToString();
                }));

                Text_Lrhj.Dispatcher.Invoke(new ThreadStart(delegate
                {
                    Text_Lrhj.Text = Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "利润").Sum(t => t.Hj)).ToString();
                }));

                Text_Wg.Dispatcher.Invoke(new ThreadStart(delegate
                {
                    // Shows the Hj of the row whose Id is −3; First throws if no such row exists.
                    Text_Wg.Text = _dataSourceRcj.First(t => t.Id == -3).Hj.ToString();
                }));

                Text_Wjf.Dispatcher.Invoke(new ThreadStart(delegate
                {
                    Text_Wjf.Text = Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "城市维护管理附加费").Sum(t => t.Hj)).ToString();
                }));

                txtSumWjf.Dispatcher.Invoke(new ThreadStart(delegate
                {
                    // With the SettingTaxOrExchange option, txtSumWjf sums the 分部分项合计 rows whose
                    // UpdateAFter is "A" and for which no other row has GclId 0, ChildNature
                    // "DptAmt", LinkType "分部分项下计价程序" and DecompId equal to this row's Id. Without
                    // the option, the text changes only when CheckIfAnyPartSetAskingPrice is true,
                    // and then it sums TravelHj.
                    if (ViewModel.MvvmInvoke.RibbonMainViewVm.LstOptOne.Exists(t => t.type == "SettingTaxOrExchange"))
                    {
                        txtSumWjf.Text = _dataSourceRcj.Where(t =>
                            (!_dataSourceRcj.Exists(k =>
                                k.Id != t.Id
                                && k.GclId == 0
                                && k.ChildNature == "DptAmt" && k.DecompId == t.Id && k.LinkType == "分部分项下计价程序")
                             && t.UpdateAFter == "A")
                            && t.ResourceTypeContent == "分部分项合计").Sum(t => t.Hj).ToString();
                    }
                    else
                    {
                        if (QdhsCalculateBase.CheckIfAnyPartSetAskingPrice())
                        {
                            txtSumWjf.Text = _dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "分部分项合计").Sum(t => t.TravelHj).ToString();
                        }
                    }
                }));

                Text_Fbfx.Dispatcher.Invoke(new ThreadStart(delegate
                {
                    Text_Fbfx.Text = _dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "分部分项合计").Sum(t => t.Hj).ToString();
                }));

                Text_Cs.Dispatcher.Invoke(new ThreadStart(delegate
                {
                    Text_Cs.Text = _dataSourceRcj.Where(t => t.Id != 0 && (t.ResourceTypeContent == "措施费" || t.ResourceTypeContent == "措施项目费")).Sum(t => t.Hj).ToString();
                }));

                Text_AqWmsgf.Dispatcher.Invoke(new ThreadStart(delegate
                {
                    Text_AqWmsgf.Text = _dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "安文费").Sum(t => t.Hj).ToString();
                }));

                #endregion
            }

            #endregion

            // On every path txtSumWjf is then overwritten with the "Js1" property of the workbook
            // JSON; if that key is absent the indexer returns null and ToString throws.
            string json = PlZjCalculator.workbookQuanData.WriteToJson();

            txtSumWjf.Text = JObject.Parse(json)["Js1"].ToString();

            //调整后的值赋值对应的TextBlock
            Text_Glf.Dispatcher.Invoke(new ThreadStart(delegate
            {
                Text_Glf.Text = Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "管理费").Sum(t => t.Hj)).ToString();
            }));

            Text_Lr.Dispatcher.Invoke(new ThreadStart(delegate
            {
                Text_Lr.Text = Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "利润").Sum(t => t.Hj)).ToString();
            }));

            Text_Gf.Dispatcher.Invoke(new ThreadStart(delegate
            {
                Text_Gf.Text = _dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "规费").Sum(t => t.Hj).ToString();
            }));

            Text_Sj.Dispatcher.Invoke(new ThreadStart(delegate
            {
                Text_Sj.Text = _dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "税金").Sum(t => t.Hj).ToString();
            }));

            Text_Qyglf.Dispatcher.Invoke(new ThreadStart(delegate
            {
                Text_Qyglf.Text = Convert.ToDecimal(_dataSourceRcj.Where(t => t.Id != 0 && t.ResourceTypeContent == "企管费").Sum(t => t.Hj)).ToString();
            }));

            #endregion

            // Both flags are cleared only when Dispose reaches its end; an exception thrown
            // earlier leaves them set.
            IsChkClick = false;
            IsSjyEdit = false;
        }

        public virtual void CalZjSj(Rcj_Plzj rcj)
        {
            // A null row selects the main-material redistribution mode "CheckIfZcCl"; a row
            // selects the unit price mode "HandleDj". The value stays in EditingValue for Dispose
            // and for the next cell edit.
            EditingValue = rcj == null ? "CheckIfZcCl" : "HandleDj";

            if (EditingValue == "CheckIfZcCl")
            {
                //遍历修改主材费
                string filePath = QdhsCalculateBase.IniFilePath;
                INIConfig iniConfig = new INIConfig(filePath);
                // The UpdateZc entry of the WorkbookRecord section is parsed into a JSON array; a
                // null array skips the redistribution entirely.
                string Ini_Value = iniConfig.Read("UpdateZc", "WorkbookRecord");
                RcjHeChengCore rhc = new RcjHeChengCore();
                JArray jsonValue = rhc.JsonObjectOf(Ini_Value);//数组

                if (jsonValue != null)
                {//不是空
                    foreach (var item in jsonValue)
                    {
                        if (item["ResourceTypeContent"].ToString() == "主材费")
                        {
                            // The record's "sourceunit" value is parsed with int.Parse, so a
                            // non-integer value throws FormatException, and it is matched against
                            // DecompId.
                            int count = int.Parse(item["sourceunit"].ToString());//cl1 sourceId
                            if (_dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "材料费").Count()>0)
                            {
                                string source31 = _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "材料费").FirstOrDefault().Source_Content_Qdgchl.ToString();

                                // A zero Source_Content_Qdgchl in the record skips the item, which
                                // keeps the decimal division below from throwing.
                                if (CommonFunction.DataConvert.DecConvert(item["Source_Content_Qdgchl"].ToString()) != 0)
                                {
                                    // source32 = material content / record content × record
                                    // SourceUnit; for example 2 / 4 × 6 = 3.
                                    decimal source32 = (CommonFunction.DataConvert.DecConvert(source31, 8)) / (CommonFunction.DataConvert.DecConvert(item["Source_Content_Qdgchl"].ToString())) * item["SourceUnit"].ToString().ConvertToDecimal();

                                    decimal zcf = Convert.ToDecimal(_dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "材料费").FirstOrDefault().Old_Zcf);

                                    // When the material's Old_Zcf is at least its content, the
                                    // main material takes source32 as content and material Gclgcl
                                    // × source32 as AdjustAllia, then its content is reset to 0 if
                                    // its own Gclgcl is nonzero.
                                    if (zcf - source31.ConvertToDecimal() >= 0)
                                    {
                                        _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "主材费").FirstOrDefault().Source_Content_Qdgchl = source32;
                                        _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "主材费").FirstOrDefault().AdjustAllia = _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "材料费").FirstOrDefault().Source_Content_Gclgcl
                                            * (CommonFunction.DataConvert.DecConvert(source32, 8));

                                        //复制的不应该清0
                                        if (_dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "主材费").FirstOrDefault().Source_Content_Gclgcl != 0)
                                        {
                                            _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "主材费").FirstOrDefault().Source_Content_Qdgchl = 0;
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise the content becomes 0 when zcf is 0, else
                                        // source32. zczsl divides the material content by itself
                                        // and multiplies by that new value, so with a nonzero
                                        // material content it equals the main material's content,
                                        // and with a zero one the decimal division throws.
                                        _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "主材费").FirstOrDefault().Source_Content_Qdgchl = zcf.Equals(0) ? 0 : source32;
                                        decimal zczsl = (source31.ConvertToDecimal() / _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "材料费").FirstOrDefault().Source_Content_Qdgchl) *
                                            _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "主材费").FirstOrDefault().Source_Content_Qdgchl;

                                        _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "主材费").FirstOrDefault().AdjustAllia = _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "材料费").FirstOrDefault().Source_Content_Gclgcl
                                               * (DataConvert.DecConvert(zczsl.ToString(), 8));

                                        //复制的不应该清0
                                        if (_dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "主材费").FirstOrDefault().Source_Content_Gclgcl != 0
                                            && zcf > 0)
                                        {
                                            _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "主材费").FirstOrDefault().Source_Content_Qdgchl = 0;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Other records run the reverse direction: source32 = main material
                            // content / SourceUnit × record content, for example 3 / 6 × 4 = 2.
                            // The material's content becomes 0 for ResourceTypeCode "02" or "03"
                            // and source32 otherwise, and its AdjustAllia becomes main material
                            // Gclgcl × source32.
                            int count = int.Parse(item["sourceunit"].ToString());//cl1 sourceId
                            if (_dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "主材费").Count() > 0)
                            {
                                string source31 = _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "主材费").FirstOrDefault().Source_Content_Qdgchl.ToString();
                                decimal source32 = (source31.ConvertToDecimal()) / item["SourceUnit"].ToString().ConvertToDecimal() *
                                    item["Source_Content_Qdgchl"].ToString().ConvertToDecimal();

                                //复制的不应该清0
                                _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "材料费").FirstOrDefault().Source_Content_Qdgchl =
                                    (item["ResourceTypeCode"].ToString() == "02" || item["ResourceTypeCode"].ToString() == "03") ?
                                    0 : source32;
                                _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "材料费").FirstOrDefault().AdjustAllia = _dataSourceRcj.Where(t => t.DecompId == count && t.ResourceTypeContent == "主材费")
                               .FirstOrDefault().Source_Content_Gclgcl * (source32.ConvertToDecimal());
                            }
                        }
                    }
                }
            }
            else
            {
                //附带【计价程序】计算
                //事件传入当前调整单
                bool isCakEqufee = CheckIfQdDanweiContainEquFee(_dataSourceRcj);

                //原预算状态均未 含有设备费用 时，采用传统计算方式
                if (!isCakEqufee)
                {
                    //调差，综合单价造价分析界面数据
                    Dispose();
                }

                if (isCakEqufee)
                {
                    CsmChange();
                }

                //根据调整后的综合单价重算【定额工作内容含量】 => 给【企业工作内容含量】赋值
                Sum(rcj);
            }
        }

        /// <summary>
        /// Re-entry point with a new row list: the list goes into PlZjRcjList and the static
        /// QdhsCalculateBase.PlZjRcjList, but not into _dataSourceRcj, so the recalculation below
        /// still works on the list LoadData stored.
        /// </summary>
        public void CheckData(List<Rcj_Plzj> ListPlzjRcj)
        {
            _viewLoaded = true;

            PlZjRcjList = QdhsCalculateBase.PlZjRcjList = ListPlzjRcj;

            InitColumn();
            // CalZjSj(null) redistributes the main material quantities first, so Dispose then
            // totals the rows with the updated contents.
            CalZjSj(null);
            Dispose();
        }
        /// <summary>
        /// Despite its name it only reloads the combo box data and the view content; the grid
        /// columns are rebuilt by Dispose.
        /// </summary>
        public void InitColumn()
        {
            LoadDataToComboBox();                       //整体功、降费替换状态对应数据

            LoadViewContent();
        }

        protected virtual void fgRcj_BeginningEdit(object sender, CellEditEventArgs e)
        {
        }

        //判断是否只输入数字且控制小数后只有两位
        private void fgRcj_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Key filtering is left to CheckFgSelciruRange, which receives only the key arguments
            // and null for the other two parameters.
            PlZjCalculator.CheckFgSelciruRange(null, e, null);
        }

        /// <summary>
        /// Records whether the last arrow key released was Left: Right sets it to false, and any
        /// other key leaves it unchanged.
        /// </summary>
        private bool _isMoveLeft = false;

        private void fgRcj_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Left:
                case Key.Right:
                    _isMoveLeft = e.Key == Key.Left;
                    break;  
            }
        }
    }
}
