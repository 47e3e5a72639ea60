/*
 * Shows the resource rows of one unit project in a FlexGrid so the user can set lock flags on
 * them, then writes those flags back to the ZaoJia_GC_RcjHz table. LoadData reads the summary rows
 * for the project, collapses identical rows into LockRcjShow items, and can narrow them by
 * ZiYaunLX. The radio button handlers show slices of that list, and the lock and unlock buttons
 * change flags on the shared objects in memory only. btnOK is the only step that touches the
 * database, using the project id that LoadData stored in dqdwgcid, so LoadData must run before the
 * user confirms. ReceiveMessage is the entry point that starts LoadData, using the unit projects
 * passed in through GetParameter.
 */
using Alvorio.WPF.ZaoJia.Core.Mvvm;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Gchz;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.View.CostGroup
{
    /// <summary>
    /// LockRcjView.xaml 的交互逻辑
    /// </summary>
    public partial class LockRcjView : Window, IMessage, TransParameter
    {
        #region 属性

        /// <summary>
        /// 人材机显示数据
        /// </summary>
        private List<LockRcjShow> lstShow = new List<LockRcjShow>();
        /// <summary>
        /// Gives outside access to the same list the grid and the buttons work on. Setting it
        /// replaces lstShow, but the next LoadData call builds and assigns a new list anyway.
        /// </summary>
        public List<LockRcjShow> ListLockRcj
        {
            get { return lstShow; }
            set { lstShow = value; }
        }
        /// <summary>
        /// 当前单位工程ID
        /// </summary>
        private string dqdwgcid;
        #endregion
        #region UI事件
        /// <summary>
        /// 视图
        /// </summary>
        public LockRcjView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 数据加载
        /// </summary>
        /// <param name="lstdwgc">所选之中的单位工程</param>
        public virtual void LoadData(List<ZaoJia_Property> lstdwgc, int lb = 0)
        {
            // Only the first unit project in the list is used. An empty list throws here, and a
            // null list throws a NullReferenceException. The id is kept in a field because btnOK
            // builds its WHERE clauses from it.
            dqdwgcid = lstdwgc[0].EntityId;
            //获取列表信息的RcjType字段的值，分组查询
            var lst = ConstValue.constValue.GetRenCaiJiHuiZong(dqdwgcid).ToList();
            #region
            //GroupBy分组:显示RcjType字段的值，分组查询
            lstShow = (from lp in lst
                       group lp by new
                       {
                           // Only the exact string "0" becomes false. Any other value, including
                           // null or an empty string, counts as true. The lock buttons and btnOK
                           // then leave every row that maps to true untouched.
                           Iszhfx = lp.Iszhfx == "0" ? false : true,
                           lp.Islock_RcjType,
                           lp.Islock_DJ,
                           lp.Islock_HL,
                           lp.LockFieldNameDJ,
                           lp.LockFieldNameHL,
                           lp.Islock_RcjPrice,
                           lp.LockFieldName,
                           lp.RcjXH,
                           lp.ConstructLevel,
                           //人材机的资源类型
                           lp.ZiYaunLX,
                           //人材机的RID
                           lp.RID,
                           //人材机的规格
                           lp.GuiGe,
                           //人材机的名称
                           lp.RcjName,
                           // 人材机的单位
                           lp.RcjUnit,
                           //定额含量
                           lp.DingE,
                           //定额用量
                           lp.ZhYS,
                           //人材机的类型合计
                           lp.RcjType,
                           //暂定材料单价
                           lp.ZanDingPrice,
                           //人材机单价：材料市场价*费率
                           lp.MarketPrice,
                           //指派方式
                           lp.ZLJType,
                           //人材机的工程量表达式
                           lp.ZLJExpress,
                           //工程量
                           lp.ZLJSL,
                           //人材机的市场合计
                           lp.MarketPriceHJ,
                           //人材机的含预算价合计
                           lp.YSJHJ,
                           //参考市场价
                           lp.RefPrice,
                           //Export
                           lp.Export,
                           //含量转换公式
                           lp.YNValue,
                           //消耗量转换公式
                           lp.CYValue,
                           //计算式公式
                           lp.RefCALC,
                           //计算式系数
                           lp.Calc_Option,
                           //施工措施系数
                           lp.ConstructLevelLook,
                           //人材机的细类
                           lp.DetailType,
                           //计算式修改量
                           lp.CalcFeild
                       } into gc
                       select new LockRcjShow
                       {
                           // One display row is built for each group. Because every listed field
                           // is part of the key, source rows fall into the same group only when
                           // all those fields are equal. ZLJSLHJ is the only value computed over
                           // the whole group, and since DingE and ZhYS are part of the key, it
                           // equals the group size times DingE*ZhYS; for example, three identical
                           // rows with DingE 2 and ZhYS 1.5 give 9. Some fields are renamed on the
                           // way: ZLJType goes to ZLJGF, ZLJExpress to ZLJSL, and
                           // ConstructLevelLook to Calc_Sfz, the field that Search filters on.
                           Iszhfx = gc.Key.Iszhfx,
                           Islock_RcjType = gc.Key.Islock_RcjType,
                           Islock_DJ = gc.Key.Islock_DJ,
                           Islock_HL = gc.Key.Islock_HL,
                           LockFieldNameDJ = gc.Key.LockFieldNameDJ,
                           LockFieldNameHL = gc.Key.LockFieldNameHL,
                           Islock_RcjPrice = gc.Key.Islock_RcjPrice,
                           LockFieldName = gc.Key.LockFieldName,
                           ConstructLevel = gc.Key.ConstructLevel,
                           rcjxh = gc.Key.RcjXH,
                           ZiYaunLX = gc.Key.ZiYaunLX,
                           RCJID = gc.Key.RID,
                           GuiGe = gc.Key.GuiGe,
                           RcjName = gc.Key.RcjName,
                           Unit = gc.Key.RcjUnit,
                           DingE = gc.Key.DingE,
                           ZhYS = gc.Key.ZhYS,
                           RcjType = gc.Key.RcjType,
                           RefPrice = gc.Key.RefPrice,
                           ZLJGF = gc.Key.ZLJType,
                           ZLJSL = gc.Key.ZLJExpress,
                           //数量合计
                           ZLJSLHJ = gc.Sum(p => p.DingE * p.ZhYS),
                           ZLJMoney = gc.Key.MarketPriceHJ,
                           ZLJPrice = gc.Key.MarketPrice,
                           XCPrice = gc.Key.YSJHJ,
                           Export = gc.Key.Export,
                           YNValue = gc.Key.YNValue,
                           CYValue = gc.Key.CYValue,
                           RefCALC = gc.Key.RefCALC,
                           Calc_Option = gc.Key.Calc_Option,
                           Calc_Sfz = gc.Key.ConstructLevelLook,
                           DetailType = gc.Key.DetailType,
                           CalcFeild = gc.Key.CalcFeild
                       }).OrderBy(p => p.rcjxh).ToList();
            #endregion

            // lb 1, 2 and 3 keep only one ZiYaunLX. Any other value, including the default 0,
            // keeps every row. The filtered list replaces lstShow itself, so later radio filters
            // and the save in btnOK only see this subset.
            if (lb == 1)   //人工
                lstShow = lstShow.Where(p => p.ZiYaunLX == "人工").ToList();
            else if (lb == 2)  //材料
                lstShow = lstShow.Where(p => p.ZiYaunLX == "材料").ToList();
            else if (lb == 3)  //机械
                lstShow = lstShow.Where(p => p.ZiYaunLX == "机械").ToList();

            // The grid is bound to lstShow itself, so cell edits change the same objects that
            // btnOK later writes.
            fgRcj.ItemsSource = lstShow;
        }
        /// <summary>
        /// 接收父窗口传递的消息
        /// </summary>
        /// <param name="args">注意: 一定要与发送端一致才可获取相应的值</param>
        /// <returns></returns>
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            // Builds the title shown on this window when the title message arrives.
            string titlename = "价差调整";
            // typeof(string).Name is "String", so this key is "String_title"; the sender must
            // build the key in exactly the same way.
            string p1 = typeof(string).Name + "_" + "title";
            // typeof(Action<...>).Name gives the generic type name with its arity, "Action`2", so
            // this key is "Action`2_LoadData".
            string p2 = typeof(Action<List<ZaoJia_Property>, int>).Name + "_" + "LoadData";
            // Any other message key is ignored, and the method still returns true.
            if (args.Item1 == p2)
            {
                // Loading by message keeps every row (lb 0), which matches the "全部" radio
                // button shown as checked.
                this.LoadData(this.GetParameter<List<ZaoJia_Property>>("lstdwgc"), 0);
            }
            else if (args.Item1 == p1)
            {
                // The payload is turned into a string, so a null Item2 with the title key throws
                // here.
                this.Title = titlename + "_" + args.Item2.ToString();
            }

            return true;
        }
        /// <summary>
        /// 从传递参数中获取名称为name的参数值
        /// </summary>
        /// <typeparam name="T">目标类型（即:name对应类型）</typeparam>
        /// <param name="name">参数名称</param>
        /// <returns></returns>
        public T GetParameter<T>(string name)
        {
            // Looks up the parameter table stored for this window instance. When there is no
            // table, the table is empty, or the name is missing, the method returns default(T),
            // which is null for a list. LoadData then fails on that null list.
            Hashtable ht = ConstValue.constValue.GetWindowParameter(this);
            if (null != ht && ht.Count > 0)
            {
                if (ht.ContainsKey(name))
                {
                    // The cast is unchecked, so a stored value of another type throws an
                    // InvalidCastException.
                    return (T)ht[name];
                }
            }
            return default(T);
        }
        #endregion




        /// <summary>
        /// 全部人材机
        /// </summary>
        private void rdoALL_Checked(object sender, RoutedEventArgs e)
        {
            // Shows the full list again. The filtered lists below are new lists, but they hold the
            // same row objects as lstShow, so flags set while a filter is active still apply to
            // lstShow.
            fgRcj.ItemsSource = lstShow;
        }
        /// <summary>
        /// 人工
        /// </summary>
        private void rdoRG_Checked(object sender, RoutedEventArgs e)
        {
            // Filters on the exact ZiYaunLX string. Rows whose kind is spelled differently do not
            // appear under any of the three filters.
            List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "人工").ToList();
            fgRcj.ItemsSource = lst;
        }
        /// <summary>
        /// 材料
        /// </summary>
        private void rdoCL_Checked(object sender, RoutedEventArgs e)
        {
            List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "材料").ToList();
            fgRcj.ItemsSource = lst;
        }
        /// <summary>
        /// 机械
        /// </summary>
        private void rdoJX_Checked(object sender, RoutedEventArgs e)
        {
            List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "机械").ToList();
            fgRcj.ItemsSource = lst;
        }
        /// <summary>
        /// 设置指定单元格是否可编辑
        /// </summary>
        protected virtual void FgRcj_BeginningEdit(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
        {

        }
        /// <summary>
        /// 锁定队价
        /// </summary>
        private void LockDJ_Click(object sender, RoutedEventArgs e)
        {
            //显示所有人材机数据
            if (rdoALL.IsChecked == true)
            {
                // The scope follows the checked radio button, so the lock applies only to the rows
                // currently shown. When no radio button is checked, nothing changes. Rows whose
                // Iszhfx is true are skipped in every branch.
                foreach (LockRcjShow model in lstShow)
                {
                    if (model.Iszhfx == false)
                    {
                        // Locking the unit price also locks the content flag, so both are set
                        // together here.
                        model.Islock_DJ = true;
                        model.Islock_HL = true;
                    }
                }
            }
            else if (rdoRG.IsChecked == true)
            {
                // ToList copies only references, so changing a row in this filtered list changes
                // the same row in lstShow.
                List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "人工").ToList();
                foreach (LockRcjShow model in lst)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_DJ = true;
                        model.Islock_HL = true;
                    }
                }
            }
            else if (rdoCL.IsChecked == true)
            {
                List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "材料").ToList();
                foreach (LockRcjShow model in lst)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_DJ = true;
                        model.Islock_HL = true;
                    }
                }
            }
            else if (rdoJX.IsChecked == true)
            {
                List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "机械").ToList();
                foreach (LockRcjShow model in lst)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_DJ = true;
                        model.Islock_HL = true;
                    }
                }
            }
            // The flags are changed in code rather than through the grid, so the grid is redrawn
            // to show the new values.
            fgRcj.Refresh();
        }
        /// <summary>
        /// 解锁队价
        /// </summary>
        private void UnLockDJ_Click(object sender, RoutedEventArgs e)
        {
            //显示所有人材机数据
            if (rdoALL.IsChecked == true)
            {
                // Clears both the unit price and content flags, which undoes LockDJ for the same
                // scope.
                foreach (LockRcjShow model in lstShow)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_DJ = false;
                        model.Islock_HL = false;
                    }

                }
                // Only the all branch rebinds the grid, and it binds the full list. The other
                // branches keep the current binding and rely on the Refresh below.
                fgRcj.ItemsSource = lstShow;
            }
            else if (rdoRG.IsChecked == true)
            {
                List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "人工").ToList();
                foreach (LockRcjShow model in lst)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_DJ = false;
                        model.Islock_HL = false;
                    }
                }
            }
            else if (rdoCL.IsChecked == true)
            {
                List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "材料").ToList();
                foreach (LockRcjShow model in lst)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_DJ = false;
                        model.Islock_HL = false;
                    }
                }
            }
            else if (rdoJX.IsChecked == true)
            {
                List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "机械").ToList();
                foreach (LockRcjShow model in lst)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_DJ = false;
                        model.Islock_HL = false;
                    }
                }
            }
            // Redraws the grid so the cleared flags become visible.
            fgRcj.Refresh();
        }
        /// <summary>
        /// 锁定含量
        /// </summary>
        private void LockHL_Click(object sender, RoutedEventArgs e)
        {
            //显示所有人材机数据
            if (rdoALL.IsChecked == true)
            {
                // Unlike LockDJ, this sets the content flag and Islock_RcjPrice but leaves
                // Islock_DJ alone.
                foreach (LockRcjShow model in lstShow)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_HL = true;
                        // btnOK recalculates Islock_RcjPrice as Islock_DJ or Islock_HL before
                        // saving, so the value set here is not what gets written. What gets
                        // written follows from the content flag being true.
                        model.Islock_RcjPrice = true;
                    }
                }
            }
            else if (rdoRG.IsChecked == true)
            {
                List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "人工").ToList();
                foreach (LockRcjShow model in lst)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_HL = true;
                        model.Islock_RcjPrice = true;
                    }
                }
            }
            else if (rdoCL.IsChecked == true)
            {
                List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "材料").ToList();
                foreach (LockRcjShow model in lst)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_HL = true;
                        model.Islock_RcjPrice = true;
                    }
                }
            }
            else if (rdoJX.IsChecked == true)
            {
                List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "机械").ToList();
                foreach (LockRcjShow model in lst)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_HL = true;
                        model.Islock_RcjPrice = true;
                    }
                }
            }
            fgRcj.Refresh();
        }
        /// <summary>
        /// 解锁含量
        /// </summary>
        private void UnLockHL_Click(object sender, RoutedEventArgs e)
        {
            //显示所有人材机数据
            if (rdoALL.IsChecked == true)
            {
                // Clears the content flag and Islock_RcjPrice. If Islock_DJ is still true, btnOK
                // will set Islock_RcjPrice back to true when saving.
                foreach (LockRcjShow model in lstShow)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_HL = false;
                        model.Islock_RcjPrice = false;
                    }
                }
            }
            else if (rdoRG.IsChecked == true)
            {
                List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "人工").ToList();
                foreach (LockRcjShow model in lst)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_HL = false;
                        model.Islock_RcjPrice = false;
                    }
                }
            }
            else if (rdoCL.IsChecked == true)
            {
                List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "材料").ToList();
                foreach (LockRcjShow model in lst)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_HL = false;
                        model.Islock_RcjPrice = false;
                    }
                }
            }
            else if (rdoJX.IsChecked == true)
            {
                List<LockRcjShow> lst = lstShow.Where(p => p.ZiYaunLX == "机械").ToList();
                foreach (LockRcjShow model in lst)
                {
                    if (model.Iszhfx == false)
                    {
                        model.Islock_HL = false;
                        model.Islock_RcjPrice = false;
                    }
                }
            }
            // Redraws the grid after the flags are cleared in code.
            fgRcj.Refresh();
        }
        /// <summary>
        /// PropertyChanged
        /// </summary>
        private void SearchBox_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }
        #region 快捷查询
        /// <summary>
        /// 设置默认锁定范围
        /// </summary>
        /// <param name="nType"></param>
        private void Search(int nType)
        {
            // The value of nType picks the subset. 5 selects rows with a Calc_Sfz that is not
            // empty and not "0", and 4 selects the rest. 2, 1 and 0 select one ZiYaunLX each. Any
            // other value, 3 included, does nothing. In every handled case the selected rows get
            // both the unit price and content locks, and the grid is rebound to that subset.
            if (nType == 5)
            {
                // Treats null, an empty string and "0" in the same way, as no value, so conditions
                // 5 and 4 split every row between them with no overlap.
                var Select = lstShow.Where(p => p.Calc_Sfz != "0" && p.Calc_Sfz != null && p.Calc_Sfz != "").ToList();
                List<LockRcjShow> List = SystemMethod_LineCache.CopyList<LockRcjShow>(Select);
                foreach (var item in List)
                {
                    item.Islock_DJ = true;
                    item.Islock_HL = true;
                }
                // 向FlexGrid控件中添加数据
                fgRcj.ItemsSource = List;
            }
            else if (nType == 4)
            {
                var Select = lstShow.Where(p => p.Calc_Sfz == "0" || p.Calc_Sfz == null || p.Calc_Sfz == "").ToList();
                List<LockRcjShow> List = SystemMethod_LineCache.CopyList<LockRcjShow>(Select);
                foreach (var item in List)
                {
                    item.Islock_DJ = true;
                    item.Islock_HL = true;
                }
                // 向FlexGrid控件中添加数据
                fgRcj.ItemsSource = List;
            }
            else if (nType == 2)
            {
                var Select = lstShow.Where(p => p.ZiYaunLX == "机械").ToList();
                List<LockRcjShow> List = SystemMethod_LineCache.CopyList<LockRcjShow>(Select);
                foreach (var item in List)
                {
                    item.Islock_DJ = true;
                    item.Islock_HL = true;
                }
                // 向FlexGrid控件中添加数据
                fgRcj.ItemsSource = List;
            }
            else if (nType == 1)
            {
                var Select = lstShow.Where(p => p.ZiYaunLX == "材料").ToList();
                List<LockRcjShow> List = SystemMethod_LineCache.CopyList<LockRcjShow>(Select);
                foreach (var item in List)
                {
                    item.Islock_DJ = true;
                    item.Islock_HL = true;
                }
                // 向FlexGrid控件中添加数据
                fgRcj.ItemsSource = List;
            }
            else if (nType == 0)
            {
                var Select = lstShow.Where(p => p.ZiYaunLX == "人工").ToList();
                List<LockRcjShow> List = SystemMethod_LineCache.CopyList<LockRcjShow>(Select);
                foreach (var item in List)
                {
                    item.Islock_DJ = true;
                    item.Islock_HL = true;
                }
                // 向FlexGrid控件中添加数据
                fgRcj.ItemsSource = List;
            }
        }
        #endregion
        #region  确定/取消
        /// <summary>
        /// SQL文本值转义
        /// </summary>
        private static string ToSqlText(object value)
        {
            // Keeps a value inside a quoted SQL literal by doubling each single quote; for
            // example, a'b becomes a''b. A null value becomes an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// SQL字段名转义
        /// </summary>
        private static string ToSqlColumn(string name)
        {
            // Wraps a column name in brackets and doubles any closing bracket, so a]b becomes
            // [a]]b]. A null name gives [].
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }
        /// <summary>
        /// 确认
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Answering anything other than Yes does nothing, and the window stays open.
            MessageBoxResult result = CustomMessageBox.Show("暂未唯一性，请确认是否进行批量价差调整设置！", "提示", MessageBoxButton.YesNo, MessageBoxImage.Information, MessageBoxResult.Yes);
            if (result == MessageBoxResult.Yes)
            {
                LinqToSqlCore Db = LinqToSqlCore.GetDataBase();
                // When the table has no summary rows for this project, the method warns and
                // returns without writing anything.
                if (ConstValue.ProjectDatabase.ZaoJia_GC_RcjHz.Where(p => p.ProjectID == dqdwgcid).Count() == 0)
                {
                    SystemMethod.OutMessageWarning("项目中暂无数据！");
                    return;
                }
                else
                {
                    // Saves each row of lstShow with its own UPDATE statement, matched on project,
                    // ConstructLevel and RID. A run of statements that fails partway leaves the
                    // earlier updates already written.
                    foreach (var item in lstShow)
                    {
                        // Only rows that have a lock field name and are not resource kind "0", not
                        // RcjType "4", and have Iszhfx false are written. Any other row is skipped
                        // and its flags stay as they were in the database.
                        if (item.LockFieldName == null || item.LockFieldName == "" || item.LockFieldName == "Null" || item.ZiYaunLX == "0" || item.RcjType == "4" || item.Iszhfx == true) { continue; };
                        // For example, Islock_DJ false and Islock_HL true gives Islock_RcjPrice
                        // true; only both false gives false.
                        item.Islock_RcjPrice = item.Islock_DJ == true || item.Islock_HL == true;
                        // LockFieldName chooses which columns are written. "0" writes all three
                        // flags at once. "5", "4" and "-1" write the derived Islock_RcjPrice value
                        // into the columns named by the row. Any other value writes nothing for
                        // that row.
                        if (item.LockFieldName == "0")
                        {
                            // Each flag is written as the quoted text '1' or '0', and the values
                            // that come from the row are escaped with ToSqlText.
                            Db.ExecuteNonQuery("update ZaoJia_GC_RcjHz set Islock_RcjPrice='" + (item.Islock_RcjPrice == true ? 1 : 0) + "',Islock_DJ='" + (item.Islock_DJ == true ? 1 : 0) + "',Islock_HL='" + (item.Islock_HL == true ? 1 : 0) + "'  where  ProjectID ='" + ToSqlText(dqdwgcid) + "' and ConstructLevel='" + ToSqlText(item.ConstructLevel) + "' and RID ='" + ToSqlText(item.RCJID) + "'");
                        }
                        else if (item.LockFieldName == "5")
                        {
                            // The unit price lock column named by the row is used. A null value,
                            // the text "Null", or Islock_RcjPrice itself all fall back to the
                            // Islock_RcjPrice column.
                            string Updata = item.LockFieldNameDJ;
                            if (item.LockFieldNameDJ == "Islock_RcjPrice" || item.LockFieldNameDJ == "Null" || item.LockFieldNameDJ == null)
                            {
                                Updata = "Islock_RcjPrice";
                            }
                            Db.ExecuteNonQuery("update ZaoJia_GC_RcjHz set " + ToSqlColumn(Updata) + "='" + (item.Islock_RcjPrice == true ? 1 : 0) + "'  where  ProjectID ='" + ToSqlText(dqdwgcid) + "' and ConstructLevel='" + ToSqlText(item.ConstructLevel) + "' and RID ='" + ToSqlText(item.RCJID) + "'");
                        }
                        else if (item.LockFieldName == "4")
                        {
                            // This uses the same fallback rule as case "5", applied to the content
                            // lock column name.
                            string Updata = item.LockFieldNameHL;
                            if (item.LockFieldNameHL == "Islock_RcjPrice" || item.LockFieldNameHL == "Null" || item.LockFieldNameHL == null)
                            {
                                Updata = "Islock_RcjPrice";
                            }
                            Db.ExecuteNonQuery("update ZaoJia_GC_RcjHz set " + ToSqlColumn(Updata) + "='" + (item.Islock_RcjPrice == true ? 1 : 0) + "'  where  ProjectID ='" + ToSqlText(dqdwgcid) + "' and ConstructLevel='" + ToSqlText(item.ConstructLevel) + "' and RID ='" + ToSqlText(item.RCJID) + "'");
                        }
                        else if (item.LockFieldName == "-1")
                        {
                            // The unit price column is written only when it names a column other
                            // than the fallback. When it falls back, only the content column
                            // update below runs, so a row with both names falling back gets a
                            // single update of Islock_RcjPrice.
                            string Updata = item.LockFieldNameDJ;
                            if (item.LockFieldNameDJ == "Islock_RcjPrice" || item.LockFieldNameDJ == "Null" || item.LockFieldNameDJ == null)
                            {
                                Updata = "Islock_RcjPrice";
                            }
                            else
                            {
                                Db.ExecuteNonQuery("update ZaoJia_GC_RcjHz set " + ToSqlColumn(Updata) + "='" + (item.Islock_RcjPrice == true ? 1 : 0) + "'  where  ProjectID ='" + ToSqlText(dqdwgcid) + "' and ConstructLevel='" + ToSqlText(item.ConstructLevel) + "' and RID ='" + ToSqlText(item.RCJID) + "'");
                            }
                            string UpDataHL = item.LockFieldNameHL;
                            if (item.LockFieldNameHL == "Islock_RcjPrice" || item.LockFieldNameHL == "Null" || item.LockFieldNameHL == null)
                            {
                                UpDataHL = "Islock_RcjPrice";
                            }
                            // The same derived Islock_RcjPrice value is written to the content
                            // column or its fallback.
                            Db.ExecuteNonQuery("update ZaoJia_GC_RcjHz set " + ToSqlColumn(UpDataHL) + "='" + (item.Islock_RcjPrice == true ? 1 : 0) + "'  where  ProjectID ='" + ToSqlText(dqdwgcid) + "' and ConstructLevel='" + ToSqlText(item.ConstructLevel) + "' and RID ='" + ToSqlText(item.RCJID) + "'");
                        }
                    }
                }

                // This message appears after every confirmed save, including one where every row
                // was skipped.
                SystemMethod.OutMessage("操作成功！", "提示");
                // Setting DialogResult closes a window opened with ShowDialog. Confirm sets false
                // here, the same as btnCancel, so a caller sees the same result after either
                // button.
                this.DialogResult = false;
            }
        }
        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes the window without writing anything. Flags changed in memory stay only on the
            // LockRcjShow objects.
            this.DialogResult = false;
        }
        #endregion
    }
}
