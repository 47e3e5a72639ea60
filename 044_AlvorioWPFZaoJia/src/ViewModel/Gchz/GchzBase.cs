/*
 * Base view model for a project summary grid of ZaoJia_GC_Dwhz rows. Most members are bindable
 * properties that raise OnPropertyChanged when set, plus many virtual methods with empty or
 * constant bodies that subclasses can override. The implemented logic covers five areas: the
 * control-price toggle fills LstKzjGs, the fee checkbox sizes grid columns from LstFylb, menu
 * commands talk to the host by queuing Message objects on MsgList, GetSolsatiaItems matches
 * formula rows against XML fee templates, and ChangeJsxh and ChangeJsxhWithParents rewrite MaxJsxh
 * by reading row numbers out of formula strings. Those recalculations run only while Czzt is 正常,
 * and they search LstGchz, so it must be filled before they are called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ConnectCQS;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.Settings;
using Alvorio.WPF.ZaoJia.ViewModel.GchzJS;
using Alvorio.WPF.ZaoJia.ViewModel.GchzZJ;
using Alvorio.WPF.ZaoJia.ExtensionCore.Helper;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Global;

#pragma warning disable 1591

namespace Alvorio.WPF.ZaoJia.ViewModel.Gchz
{
    // The host message of Global, not the namespace Alvorio.WPF.ZaoJia.Message.
    using Message = Alvorio.WPF.ZaoJia.Global.Message;

    public partial class GchzBase : ModelBase, Interface.IViewModel, Interface.IMvvmData, IDisposable, Interface.IMessage
    {
        #region parameter

        /// <summary>
        /// Passed to GetJjcx when chkKzj is switched on, so whatever value it holds at that moment
        /// selects the pricing measure.
        /// </summary>
        private string _gongChengId = "";

        public List<ZaoJia_GC_Qfblb> QfblList = new List<ZaoJia_GC_Qfblb>();

        public UndoRedoData cmd = new UndoRedoData();
        private ObservableCollection<ZaoJia_GC_Dwhz> _gDicDwhz = new ObservableCollection<ZaoJia_GC_Dwhz>();

        public string tagGuid
        {
            get;
            set;
        }

        public ObservableCollection<ZaoJia_GC_Dwhz> gDicDwhz
        {
            get
            {
                return _gDicDwhz;
            }
            set
            {
                _gDicDwhz = value;
                OnPropertyChanged("gDicDwhz");
            }
        }

        //同级工程汇总
        private ObservableCollection<ZaoJia_GC_Dwhz> _lstGchz;

        public ObservableCollection<ZaoJia_GC_Dwhz> LstGchz
        {
            get
            {
                return _lstGchz;
            }
            set
            {
                _lstGchz = value;
                OnPropertyChanged("LstGchz");
            }
        }

        private ZaoJia_GC_Dwhz _gchzSelectItem;

        public ZaoJia_GC_Dwhz GchzSelectItem
        {
            get
            {
                return _gchzSelectItem;
            }
            set
            {
                _gchzSelectItem = value;
                OnPropertyChanged("GchzSelectItem");
            }
        }

        //招投比较key
        private Dictionary<string, string> _dicZtbjk;

        public Dictionary<string, string> dicZtbjk
        {
            get
            {
                return _dicZtbjk;
            }
            set
            {
                _dicZtbjk = value;
                OnPropertyChanged("dicZtbjk");
            }
        }

        //费用类别数据集合
        private ObservableCollection<ZaoJia_GC_QfblTree> _lstFylb;

        public ObservableCollection<ZaoJia_GC_QfblTree> LstFylb
        {
            get
            {
                return _lstFylb;
            }
            set
            {
                _lstFylb = value;
                OnPropertyChanged("LstFylb");
            }
        }

        /// <summary>
        /// Public backing field of LstQfbl; assigning the field directly skips the LstQfbl change
        /// notification that the property setter raises.
        /// </summary>
        public ObservableCollection<ZaoJia_GC_Qfblb> QfblItems = new ObservableCollection<ZaoJia_GC_Qfblb>();

        //分类比率
        public ObservableCollection<ZaoJia_GC_Qfblb> LstQfbl
        {
            get
            {
                return QfblItems;
            }
            set
            {
                QfblItems = value;
                OnPropertyChanged("LstQfbl");
            }
        }

        private bool _chkDj = false;

        public bool chkDj
        {
            get
            { return _chkDj; }
            set
            {
                _chkDj = value;
                OnPropertyChanged("chkDj");
            }
        }

        public ZaoJia_GC_Dwhz gchzItemEditBefore;

        /// <summary>
        /// 当前选中的项
        /// </summary>
        private IList _dwhzSelectedItems;

        public IList dwhzSelectedItems
        {
            get
            {
                return _dwhzSelectedItems;
            }
            set
            {
                _dwhzSelectedItems = value;
                OnPropertyChanged("dwhzSelectedItems");
            }
        }

        /// <summary>
        /// A null selection is ignored, so dwhzSelectedItems keeps the last non-null list instead
        /// of being cleared.
        /// </summary>
        public void fgDwhz_SelectionChanged(IList sels)
        {
            if (sels == null)
            {
                return;
            }
            dwhzSelectedItems = sels;
        }

        public void fgDwhz_SelectionChanged(object sender, IList sels)
        {
        }

        private ObservableCollection<KzjGs> _lstKzjGs;

        public ObservableCollection<KzjGs> LstKzjGs
        {
            get
            {
                return _lstKzjGs;
            }

            set
            {
                _lstKzjGs = value;
                OnPropertyChanged("LstKzjGs");
            }
        }

        /// <summary>
        /// 计价措施
        /// </summary>
        private CostQueryList _selJjcx;

        public CostQueryList selJjcx
        {
            get
            {
                return _selJjcx;
            }
            set
            {
                _selJjcx = value;
                OnPropertyChanged("selJjcx");
            }
        }

        //是否控制价汇总表
        private bool _chkKzj;

        /// <summary>
        /// The getter returns only the flag; the setter rebuilds the formula list and pricing
        /// measure as a side effect.
        /// </summary>
        public bool chkKzj
        {
            get
            {
                return _chkKzj;
            }
            set
            {
                _chkKzj = value;
                // Turning the flag on creates a new list each time, so earlier KzjGs objects are
                // discarded; each entry pairs a display label with an upper-case field key.
                if (_chkKzj)
                {
                    _lstKzjGs = new ObservableCollection<KzjGs>();
                    _lstKzjGs.Add(new KzjGs("规费", "MEASURE_PAY_FEE_SUM_VALUE"));
                    _lstKzjGs.Add(new KzjGs("税金", "MEASURE_PAY_TAX_FEE_SUM_VALUE"));
                    _lstKzjGs.Add(new KzjGs("措施费", "MEASURE_PAY_PROJECT_FEE_VALUE"));
                    _lstKzjGs.Add(new KzjGs("安全文明施工费", "MEASURE_PAY_SAFE_CONSTRUCT_FEE_VALUE"));
                    _lstKzjGs.Add(new KzjGs("人材机费用小计", "ENGINEER_GATHER_FEE_VALUE"));
                    // Writes the backing field, so selJjcx bindings get no notification here; when
                    // GetJjcx returns no rows, FirstOrDefault leaves it null.
                    _selJjcx = GlobalVar.G.connect.GetJjcx(_gongChengId).FirstOrDefault();
                    chkKzjChanged();
                    // This is the only notification the setter raises; chkKzj itself is not
                    // announced.
                    OnPropertyChanged("LstKzjGs");
                }
                else
                {
                    // Turning the flag off clears only the pricing measure, and the last built
                    // LstKzjGs stays in place.
                    _selJjcx = null;
                }
            }
        }
        public void chkKzjChanged()
        {
        }
        #endregion
        public virtual void fgKzjGs_DoubleClick(KzjGs selectedGs)
        {
        }
        //汇总表备份
        private ObservableCollection<ZaoJia_GC_Dwhz> _lstGchzBefore;

        public ObservableCollection<ZaoJia_GC_Dwhz> LstGchzBefore
        {
            get
            {
                return _lstGchzBefore;
            }
            set
            {
                _lstGchzBefore = value;
                OnPropertyChanged("LstGchzBefore");
            }
        }

        private ZaoJia_GC_Dwhz _gchzSelectItemBefore;

        public ZaoJia_GC_Dwhz GchzSelectItemBefore
        {
            get
            {
                return _gchzSelectItemBefore;
            }
            set
            {
                _gchzSelectItemBefore = value;
                OnPropertyChanged("GchzSelectItemBefore");
            }
        }

        public ObservableCollection<QuoteItem> lstFymx
        {
            get
            {
                return _lstFymx;
            }
            set
            {
                _lstFymx = value;
                OnPropertyChanged("lstFymx");
            }
        }

        private ObservableCollection<QuoteItem> _lstFymx;

        /// <summary>
        /// ChangeJsxh and ChangeJsxhWithParents return immediately unless this is 正常, which is also
        /// the initial value.
        /// </summary>
        public OperationStateEnum Czzt { get { return this._czzt; } set { this._czzt = value; OnPropertyChanged("Czzt"); } }

        private OperationStateEnum _czzt = OperationStateEnum.正常;


        #region 方法

        public GchzBase()
        {
        }

        public virtual void LoadData(string guid)
        {
        }

        /// <summary>
        /// The default accepts every message by returning true without acting on it.
        /// </summary>
        public virtual bool ReceiveMessage(Tuple<string, object> args)
        {
            return true;
        }

        /// <summary>
        /// 费用列别
        /// </summary>
        public virtual void LoadFyLb()
        {
        }

        //地区
        private ObservableCollection<string> _lstDiqu;

        /// <summary>
        /// 地区数据源
        /// </summary>
        public ObservableCollection<string> LstDiqu
        {
            get
            {
                return _lstDiqu;
            }
            set
            {
                _lstDiqu = value;
                OnPropertyChanged("LstDiqu");
            }
        }

        //地区选中项
        private string _selDiqu;

        public virtual string SelDiqu
        {
            get
            {
                return _selDiqu;
            }
            set
            {
                _selDiqu = value;
                OnPropertyChanged("SelDiqu");
            }
        }

        //工程类型
        private ObservableCollection<string> _lstGclx;

        /// <summary>
        /// 工程类型数据源
        /// </summary>
        public ObservableCollection<string> LstGclx
        {
            get
            {
                return _lstGclx;
            }
            set
            {
                _lstGclx = value;
                OnPropertyChanged("LstGclx");
            }
        }

        //工程类型选中项
        private string _selGclx;

        public string SelGclx
        {
            get
            {
                return _selGclx;
            }
            set
            {
                _selGclx = value;
                OnPropertyChanged("SelGclx");
            }
        }

        //项目性质
        private ObservableCollection<string> _lstSjQy;

        public ObservableCollection<string> LstSjQy
        {
            get
            {
                return _lstSjQy;
            }
            set
            {
                _lstSjQy = value;
                OnPropertyChanged("LstSjQy");
            }
        }

        //项目性质选中项
        private string _selSjQy;

        public string SelSjQy
        {
            get
            {
                return _selSjQy;
            }
            set
            {
                _selSjQy = value;
                OnPropertyChanged("SelSjQy");
            }
        }

        //取费费率
        private ObservableCollection<GfFl> _lstQffl;

        public ObservableCollection<GfFl> LstQffl
        {
            get
            {
                return _lstQffl;
            }
            set
            {
                _lstQffl = value;
                OnPropertyChanged("LstQffl");
            }
        }

        //取费费率
        private string _selGf;

        //取费费率(取得的gfFlbList是工程汇总表的基础)
        /// <summary>
        /// Displays the qf fl.
        /// </summary>
        public virtual void DisplayQfFl()
        {
        }

        public virtual void fgFl_DoubleClick(int nSelIndex)
        {
        }

        //获取模板数据
        public virtual void btnChangeFL()
        {
        }

        /// <summary>
        /// The default returns an empty label, so chkFy_Init and chkFy_Click show blank text unless
        /// an override supplies one.
        /// </summary>
        public virtual string GetLabIsFy(bool IsShow)
        {
            return "";
        }

        /// <summary>
        /// 取费(规费/安全施工费)IsFy复选框初始化
        /// </summary>
        public void chkFy_Init(Grid grid, CheckBox chkFy, TextBlock labIsFy)
        {
            // More than 8 fee categories hides the fee checkbox; 8 or fewer shows it.
            var visibility = _lstFylb.Count > 8 ? Visibility.Collapsed : Visibility.Visible;
            // The two columns share 10 slots of 110 each; with 5 categories column 0 is 550 wide
            // and column 1 is 550, and with 9 they are 990 and 110.
            grid.ColumnDefinitions[0].Width = new GridLength(_lstFylb.Count * 110);
            grid.ColumnDefinitions[1].Width = new GridLength((10 - _lstFylb.Count) * 110);
            // On init the checkbox is checked exactly when it is visible, so a hidden checkbox
            // always starts unchecked and the label turns blue.
            chkFy.IsChecked = visibility == Visibility.Visible;
            chkFy.Visibility = visibility;

            if (chkFy.IsChecked == true)
            {
                labIsFy.Text = GetLabIsFy((bool)chkFy.IsChecked);
                labIsFy.Foreground = System.Windows.Media.Brushes.Black;
            }
            else
            {
                labIsFy.Text = GetLabIsFy((bool)chkFy.IsChecked);
                labIsFy.Foreground = System.Windows.Media.Brushes.Blue;
            }
        }

        /// <summary>
        /// 取费(规费/安全施工费)IsFy复选框Click
        /// </summary>
        public void chkFy_Click(Grid grid, CheckBox chkFy, TextBlock labIsFy)
        {
            // Each click flips the checkbox between visible and collapsed, no matter how many
            // categories exist.
            var visibility = chkFy.Visibility == (Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;
            grid.ColumnDefinitions[0].Width = new GridLength(_lstFylb.Count * 110);
            grid.ColumnDefinitions[1].Width = new GridLength((10 - _lstFylb.Count) * 110);
            // IsChecked is not changed here; the label colour below follows whatever checked state
            // the control already has.
            chkFy.Visibility = visibility;

            if (chkFy.IsChecked == true)
            {
                labIsFy.Text = GetLabIsFy((bool)chkFy.IsChecked);
                labIsFy.Foreground = System.Windows.Media.Brushes.Black;
            }
            else
            {
                labIsFy.Text = GetLabIsFy((bool)chkFy.IsChecked);
                labIsFy.Foreground = System.Windows.Media.Brushes.Blue;
            }
        }


        /// <summary>
        /// 插入同级
        /// </summary>
        public virtual void MItemInsert()
        {
        }

        /// <summary>
        /// 工程汇总菜单项
        /// </summary>
        public void MItemGcxf()
        {
            Dictionary<string, object> dic = new Dictionary<string, object>() { };

            // Without a selected row the user gets a prompt and nothing is queued.
            if (GchzSelectItem == null)
            {
                WindowMessages.Show(GetLangStr(LangStr.清选择一行));
                return;
            }

            // The page receives the selected row's Dwmc as objId and its Dwbh as objOldID.
            dic.Add("objId", GchzSelectItem.Dwmc);
            dic.Add("objOldID", GchzSelectItem.Dwbh);
            // The djUserId key is added only when DJUserId returns a non-empty value, so the page
            // has to cope with it being absent.
            string djUserId = GlobalVar.G.connect.DJUserId(tagGuid);
            if (!string.IsNullOrEmpty(djUserId))
            {//如果锁定
                dic.Add("djUserId", djUserId);//当前该单位被谁锁定
            }

            // The page name is the shared key: parameters are registered under it before the
            // ChangeFullPanel message naming the same page is queued.
            parameter.AddMsg("GchzWinGcxf.xaml", dic);
            Message msg = new Message(tagGuid, "ChangeFullPanel", new List<object>() { "GchzWinGcxf.xaml" });
            MsgList.Enqueue(msg);
        }

        /// <summary>
        /// 导入电流风数据
        /// </summary>
        public void DlfInput()
        {
            // Builds an empty menu item wired to item_Click and hands it to the host through a
            // MenuItemClick message with an empty target guid.
            Dictionary<EnumApplication, object> dic = new Dictionary<EnumApplication, object>();
            MenuItem item = new System.Windows.Controls.MenuItem()
             {
             };
            item.Click += item_Click;

            dic.Add(EnumApplication.menuItem, item);
            MsgList.Enqueue(new Message("", "MenuItemClick", new List<object>() { dic }));
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        public virtual void MItemDelete()
        {
        }

        /// <summary>
        /// 菜单展开事件
        /// </summary>
        public void LorroNixpandAll(String _IsExpand)
        {
            //先标记为已展开 单位字段名Expanded
            Func<ZaoJia_GC_Dwhz, bool> func = o =>
           {
               return o.Expanded == "0";
           };
            // Collects every node in the subtree of GchzSelectItem, the node itself included,
            // whose Expanded is "0"; only those nodes are changed in the loop below.
            ObservableCollection<ZaoJia_GC_Dwhz> lstWhz = new ObservableCollection<ZaoJia_GC_Dwhz>();
            //所有子节点
            FindChildNodes(GchzSelectItem, lstWhz, func);

            // Nodes whose Expanded is not "0" keep their value, so the argument is only ever
            // applied to nodes that were collapsed.
            foreach (ZaoJia_GC_Dwhz o in lstWhz)
            {
                o.Expanded = _IsExpand;
            }
        }

        /// <summary>
        /// 查找该节点下未展开的节点
        /// </summary>
        /// <param name="a">The root tree item.</param>
        private void FindChildNodes(ZaoJia_GC_Dwhz a, ObservableCollection<ZaoJia_GC_Dwhz> lstWhz, Func<ZaoJia_GC_Dwhz, bool> func)
        {
            // A null start node, such as no selected row, ends the walk with an empty result.
            if (a == null)
            {
                return;
            }
            // The predicate only decides whether a node is collected; the walk still descends into
            // the children of nodes that fail it.
            if (func(a))
            {
                lstWhz.Add(a);
            }

            // Children are the rows whose ParentID, converted to a string, equals this node's
            // Ggbh; ToList snapshots them before recursing.
            foreach (var item in LstGchz.Where(s => Convert.ToString(s.ParentID) == a.Ggbh).ToList())
            {
                FindChildNodes(item, lstWhz, func);
            }
        }

        public virtual void btnLoadHzbFromMoban()
        {
        }

        public virtual void SaveHzbMoban()
        {
        }

        /// <summary>
        /// 获取新的SM_ZJ_ANAL_TOTAL.Dwbh
        /// </summary>
        /// <returns></returns>
        public virtual string GetNewBh()
        {
            return "";
        }

        #region FlexGrid

        public virtual void fgDwhz_BeginningEdit(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
        {
        }

        public virtual void fgDwhz_CellEditEnded(CellEditEventArgs e)
        {
        }

        //改变单位选择key
        public void fgDwhz_DoubleClick(object sender)
        {
        }

        //改变单位右键选择key
        public void fgDwhz_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        public void fgDwhz_SelectedItemChanged(object sender, IList sels)
        {
        }

        #endregion FlexGrid

        //检查费用编号是否被使用
        public virtual void CheckFyBhUsed()
        {
        }

        //取费费率费用编号
        public List<ZaoJia_GC_Dwhz> GetSolsatiaItems(string sSolsatia)
        {
            // Whitespace or empty input returns a new empty list rather than null, as does an
            // empty result from GetSolsatia.
            List<ZaoJia_GC_Dwhz> lsttmpSolsatia = new List<ZaoJia_GC_Dwhz>();
            if (string.IsNullOrWhiteSpace(sSolsatia))
            {
                return lsttmpSolsatia;
            }

            var lstSolsatia = GlobalVar.G.connect.GetSolsatia(sSolsatia);
            if (lstSolsatia.Count == 0)
            {
                return lsttmpSolsatia;
            }
            Dictionary<string, DataTable> dicTemplate_Jsff = new Dictionary<string, DataTable>();  //存放模板中的计算方法，按"{ID}"存放
            Dictionary<string, string> dicTemplate_FyxmFyfx = new Dictionary<string, string>();//费用分类 key=FYXM.Fyxmbh
            // The template path is built from the Dfbz config value and the selected project type,
            // so SelGclx must be set before calling.
            string strDfbz = GlobalVar.G.connect.GetConfig("Dfbz");
            string strXmlb = strDfbz + "/settPath/费用项目/" + SelGclx + ".xml";

            #region 加载模版数据，获取每个费用项对应的规则

            // Each template row maps an FYXM code to a fee name and names a rule file whose table
            // is loaded per code.
            DataTable dt = parameter.GetignorChange_Xml(strXmlb, "TABLE");
            foreach (DataRow item in dt.Rows)
            {
                string strFymc = item["费用名称"].ToString();
                string strFyzd = item["FYXM"].ToString();
                // Rows with a blank FYXM are skipped; a later duplicate FYXM overwrites the name
                // map, but Add on the table map throws ArgumentException.
                if (!string.IsNullOrWhiteSpace(strFyzd))
                {
                    dicTemplate_FyxmFyfx[strFyzd] = strFymc;//放入费用分类
                    string strSuZiBiao = strDfbz + "/settPath/" + item["规则类型"].ToString() + ".xml";
                    DataTable dtSu = parameter.GetignorChange_Xml(strSuZiBiao, "TABLE");
                    dtSu.TableName = "t_" + strFyzd;
                    dicTemplate_Jsff.Add(strFyzd, dtSu);
                }
            }
            #endregion
            foreach (ZaoJia_GC_Dwhz solsatia in lstSolsatia)
            {
                string strFyFl;
                // A null FeiYongLbMc is looked up as an empty key; rows whose category code has no
                // template fee name are dropped.
                dicTemplate_FyxmFyfx.TryGetValue(solsatia.FeiYongLbMc ?? "", out strFyFl);//找到当前计算方法对应的费用名称如
                if (string.IsNullOrWhiteSpace(strFyFl))
                {
                    continue; //判断当前计算是否为费用分类，不是则跳过
                }
                // Categories whose ParentID is "-1000" or "-999" are excluded before matching by
                // name.
                var lstFylb = LstFylb.Where(s2 => !(s2.ParentID == "-1000" || s2.ParentID == "-999")).ToList();

                var fylb = lstFylb.FirstOrDefault(s2 => s2.QybMc == strFyFl);
                if (fylb == null)
                {
                    continue;
                }
                string strFyZy = fylb.Qybh;//对应的费用性质
                // The returned items are the same objects GetSolsatia produced, now carrying the
                // matched category's Qybh in FeiYongLbZjbh; rows with no matching category are
                // left out.
                solsatia.FeiYongLbZjbh = strFyZy;
                lsttmpSolsatia.Add(solsatia);
            }
            return lsttmpSolsatia;
        }

        //检查计算公式
        public bool CheckSolsatia(ZaoJia_GC_Dwhz selDwhz, ZaoJia_GC_Dwhz theDwhz)
        {
            return true;
        }

        //检查计算式中是否有计算公式
        public bool CheckSolsatiaFybh(ZaoJia_GC_Dwhz selDwhz)
        {
            return true;
        }

        #region 序号重排
        //序号重排
        public void ChangeXh(int nRow)
        {
        }

        /// <summary>
        /// 获取计算式中的费用编号
        /// </summary>
        /// <param name="solsatia">计算式</param>
        public List<string> GetFyBh(string solsatia)
        {
            // Each decimal digit becomes its own entry and duplicates are kept, so "a12+b2" yields
            // "1", "2", "2"; multi-digit numbers are not read whole.
            List<string> lstfybh = new List<string>();
            if (string.IsNullOrWhiteSpace(solsatia))   
            {
                return lstfybh;
            }
            // A null or whitespace formula already returned an empty list, so ToCharArray always
            // has a string here.
            foreach (char c in solsatia.ToCharArray())
            {
                if (c >= '0' && c <= '9')
                {
                    lstfybh.Add(c.ToString());
                }
            }
            return lstfybh;
        }

        public void ChangeJsxh(ZaoJia_GC_Dwhz selDwhz)
        {
            // Nothing is recalculated for a null row, a non-normal state, or a summary with at
            // most one row.
            if (selDwhz == null || Czzt != OperationStateEnum.正常 || LstGchz.Count <= 1)
            {
                return;
            }

            //当前工程下的所有费用项集合
            List<ZaoJia_GC_Dwhz> lstJsjc = new List<ZaoJia_GC_Dwhz>();
            // Keeps the first row per Fybh among rows sharing the selected row's Dwmc; later rows
            // with the same Fybh are ignored.
            LstGchz.ToList().Where(s => s.Dwmc == selDwhz.Dwmc).ToList().ForEach(so =>
            {
                if (!lstJsjc.Any(s => s.Fybh == so.Fybh))
                {
                    lstJsjc.Add(so);
                }
            });

            foreach (ZaoJia_GC_Dwhz item in lstJsjc)
            { //遍历当前工程所有费用所属的计算公式
                // Each digit in the formula is looked up as an Fybh in the same Dwmc; digits with
                // no matching row are skipped.
                List<string> lstFybh = GetFyBh(item.Solsatia);
                List<ZaoJia_GC_Dwhz> theDwhzs = new List<ZaoJia_GC_Dwhz>();
                int maxjsxh = 0;
                foreach (string fybh in lstFybh)
                {  //查找所有当前计算公式中的费用项  如af1->只取费用1  akl8abcd2efg2xaz03dff1->费用 1 2 3
                    //如果没有该费用项或该费用的排序号大于当前排序号则继续 根据费用编号在当前工程下取出要查找的费用项
                    ZaoJia_GC_Dwhz theDwhz = LstGchz.FirstOrDefault(s => s.Dwmc == selDwhz.Dwmc && s.Fybh == fybh);
                    if (theDwhz == null)
                    {
                        continue;
                    }
                    // If a referenced fee has its own order equal to its maximum order, its row
                    // number competes for the maximum. Otherwise its MaxJsxh competes for the
                    // maximum.
                    if (theDwhz.MaxJsxh == theDwhz.Ggxh) //如果只计算该费用的序号 继续
                    {
                        if (maxjsxh < Convert.ToInt32(theDwhz.Ggxh)) //记录下序号最大的费用项
                        {
                            maxjsxh = Convert.ToInt32(theDwhz.Ggxh);
                        }
                    }
                    else
                    {
                        if (maxjsxh < Convert.ToInt32(theDwhz.MaxJsxh))
                        {
                            maxjsxh = Convert.ToInt32(theDwhz.MaxJsxh); //找取所在含有计算公式的费用项的MaxJsxh Or Ggxh
                        }
                    }
                    theDwhzs.Add(theDwhz); //记录所有着计算公式中含有的费用项
                }

                // For example, referenced rows with Ggxh/MaxJsxh 3/3 and 5/7 give 7; if
                // item.MaxJsxh is "4", both rows get "7", the second is skipped since it already
                // holds it, and item itself changes only if the formula references it.
                if (Convert.ToInt32(item.MaxJsxh) != maxjsxh)
                { //如果当前最大计算序号与最终计算得出的大计算序号值不相等 改变所有计算公式中费用项的MaxJsxh值
                    foreach (ZaoJia_GC_Dwhz o in theDwhzs)
                    {
                        // Rows already at the new value are left untouched and raise no
                        // notification.
                        if (o.MaxJsxh == maxjsxh.ToString())
                        {
                            continue;
                        }
                        o.MaxJsxh = maxjsxh.ToString();
                        OnPropertyChanged("");
                    }
                }
            }
        }

        #region 更改计算式中的父费用节点(QFJD|QBJD)(7-4)
        private void ChangeJsxhBeforeItem(ZaoJia_GC_Dwhz a)
        {
            //查找当前费用项前面费用项是否含有分费用节点(QFJD)
            if (a == null)
            {
                return;
            }
            // The parent is the row whose Ggbh equals ParentID; the rows between the parent's Ggxh
            // and this row's Ggxh, both ends included, are scanned for 分费用节点 rows.
            ZaoJia_GC_Dwhz Parant = LstGchz.FirstOrDefault(s => s.Ggbh == a.ParentID);
            if (Parant == null)
            {
                return;
            }
            //用临时集合存储这段序号的元素
            var lstTemp = LstGchz.Where(s => Convert.ToInt32(s.Ggxh) <= Convert.ToInt32(a.Ggxh) && Convert.ToInt32(s.Ggxh) >= Convert.ToInt32(Parant.Ggxh)).ToList();
            // Each 分费用节点 found is passed to ChangeJsxhWithParents, which returns early when that
            // node's own parent is also a 分费用节点.
            var lstFfyjdQfjd = lstTemp.Where(s => s.DwhzFlag == DwhzFlag.分费用节点).ToList();
            foreach (ZaoJia_GC_Dwhz item in lstFfyjdQfjd)
            {
                ChangeJsxhWithParents(item);
            }
        }

        /// <summary>
        /// 更改QFJD|QBJD下的费用项计算排序号
        /// </summary>
        /// <param name="selDwhz">当前行</param>
        public void ChangeJsxhWithParents(ZaoJia_GC_Dwhz selDwhz)
        {
            // Like ChangeJsxh, this runs only in the 正常 state and does nothing for a null row.
            if (selDwhz == null || Czzt != OperationStateEnum.正常)
            {
                return;
            }
            //获取当前汇总表中所有QFJD|QBJD节点
            var lstQs = LstGchz.Where(s => s.RowType_Id == EnumRowType._3_分部汇总.ToString() || s.RowType_Id == EnumRowType._4_项目总价.ToString()).ToList();
            // Returns early when the summary holds no rows of row type 3 or 4, since those are the
            // formulas it recalculates.
            if (lstQs.Count == 0)
            {
                return;
            }

            // Only the parent's Dwmc is used below; the selected row's own values do not enter the
            // calculation.
            ZaoJia_GC_Dwhz Parant = LstGchz.FirstOrDefault(s => s.Ggbh == selDwhz.ParentID);  //当前行的父行
            if (Parant == null || (Parant.DwhzFlag == DwhzFlag.分费用节点))
            {  //父行允许为空、分费用节点
                return;
            }

            int maxJsxh = 0;
            int minJsxh = Convert.ToInt32(selDwhz.Ggxh);

            ZaoJia_GC_Dwhz gchz = new ZaoJia_GC_Dwhz(); //存放与当前费用计算序号相关的费用项目
            var lstfybh = new List<ZaoJia_GC_Dwhz>();
            // Picks the rows flagged 分部汇总, 项目总价 or 分费用节点 in the parent's Dwmc, keeping one row per
            // Fybh.
            lstQs.Where(s => s.DwhzFlag == DwhzFlag.分部汇总 || s.DwhzFlag == DwhzFlag.项目总价 || s.DwhzFlag == DwhzFlag.分费用节点).ToList().ForEach(so =>
            {
                if (!lstfybh.Any(s => s.Fybh == so.Fybh) && so.Dwmc == Parant.Dwmc)
                {
                    lstfybh.Add(so);
                }
            });

            // Each formula is handled on its own: its digits are looked up only among ordinary fee
            // rows, because summary and node rows are filtered out.
            foreach (ZaoJia_GC_Dwhz item in lstfybh)
            {
                maxJsxh = 0;
                string strSolsatia = item.Solsatia.ConvertIsNullToEmpty().ToUpper();
                List<string> lstFybhs = GetFyBh(strSolsatia);

                List<ZaoJia_GC_Dwhz> lstFybhzs = new List<ZaoJia_GC_Dwhz>();
                foreach (var fybh in lstFybhs)
                {
                    //过滤掉QBJD及QFJD 得到当前计算式中含有的符合要求的费用项值
                    ZaoJia_GC_Dwhz theDwhz = LstGchz.FirstOrDefault(s => s.Fybh == fybh && s.Dwmc == Parant.Dwmc && s.DwhzFlag != DwhzFlag.分部汇总 && s.DwhzFlag != DwhzFlag.项目总价 && s.DwhzFlag != DwhzFlag.分费用节点);
                    if (theDwhz == null)
                    {
                        continue;
                    }
                    // maxJsxh is reset for each formula, so each formula's rows receive the
                    // largest order among that formula's own referenced fees.
                    if (maxJsxh < Convert.ToInt32(theDwhz.Ggxh))
                    {
                        maxJsxh = Convert.ToInt32(theDwhz.Ggxh);
                    }
                    lstFybhzs.Add(theDwhz);
                }
                gchz.MaxJsxh = maxJsxh.ToString();
                // Referenced rows are set to the largest Ggxh among them; a formula with no
                // matching rows leaves nothing to update.
                foreach (ZaoJia_GC_Dwhz o in lstFybhzs)
                {
                    if (o.MaxJsxh != maxJsxh.ToString())
                    {
                        o.MaxJsxh = maxJsxh.ToString();
                        OnPropertyChanged("");
                    }
                }
            }
        }
        #endregion

        public void ResetRelationship(IEnumerable<ZaoJia_GC_Dwhz> lstDwhz)
        {
        }

        #endregion

        public virtual void RefreshLstGchz()
        {
        }

        public virtual void DeleteGchzRow(ZaoJia_GC_Dwhz delRow)
        {
        }

        /// <summary>
        /// 替换计算式中的费用编号
        /// </summary>
        public void replaceSolsatia(ZaoJia_GC_Dwhz gcItem, string oldGs, string newGs)
        {
        }

        /// <summary>
        /// 更新费用项编号
        /// </summary>
        /// <param name="gcItem"></param>
        protected void updateJsyjBySolsatia(ZaoJia_GC_Dwhz gcItem)
        {
        }

        /// <summary>
        /// 计算公式中的数字(如果大于当前费用序号)+1
        /// </summary>
        /// <param name="nCurRow">当前行</param>
        public void SolsatiaColIndexAddOne(int nCurRow)
        {
        }

        #region 右键

        /// <summary>
        /// 增加下级
        /// </summary>
        public virtual void MItemAddChild()
        {
        }

        /// <summary>
        /// 找未尾子节点
        /// </summary>
        /// <returns></returns>
        public ZaoJia_GC_Dwhz getLastChild(ZaoJia_GC_Dwhz pNode)
        {
            // The base version finds nothing and always returns null.
            return null;
        }

        /// <summary>
        /// 末尾增加子节点
        /// </summary>
        public virtual void MItemAdd()
        {
        }
        #endregion

        #region 费用项调整

        public void FylbSelectedItemChanged(int nSelIndex)
        {
        }

        public virtual void fgFy_DoubleClick(int nSelIndex)
        {
        }

        #endregion
        /// <summary>
        /// 按键事件 shift键
        /// </summary>
        public void PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        public void PreviewKeyUp(object sender, KeyEventArgs e)
        {
        }

        #region IDisposable Support

        /// <summary>
        /// The base Dispose releases nothing.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion IDisposable Support

        #endregion

        /// <summary>
        /// Row type for LstKzjGs: the constructor stores its first argument in mc and its second in
        /// gs, and both stay writable afterwards.
        /// </summary>
        public class KzjGs
        {
            private string mcValue;
            private string gsValue;

            public string mc
            {
                get
                {
                    return mcValue;
                }
                set
                {
                    mcValue = value;
                }
            }

            public string gs
            {
                get
                {
                    return gsValue;
                }
                set
                {
                    gsValue = value;
                }
            }

            public KzjGs(string _mc, string _gs)
            {
                mc = _mc;
                gs = _gs;
            }
        }
    }
}
