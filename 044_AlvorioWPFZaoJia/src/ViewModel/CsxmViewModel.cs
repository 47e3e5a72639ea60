using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>
    /// 预算书的viewModel的父类
    /// </summary>
    public class CsxmViewModel : ModelBase, IViewModel, IMvvmData, IDisposable
    {
        #region 变量
        /// <summary>
        /// 预算书的guid
        /// </summary>
        private string tagYssGuid;
        /// <summary>
        /// 预算书的Guid
        /// </summary>
        public string tagGuid
        {
            get { return null; }
            set { }
        }
        /// <summary>
        /// 复制预算书时是否拆分工料机
        /// </summary>
        public bool CopyGcl
        {
            get { return true; }
            set { }
        }
        /// <summary>
        /// 复制预算书时是否拆分工料机
        /// </summary>
        public bool CopyKeepQ
        {
            get { return true; }
            set { }
        }
        /// <summary>
        /// 复制预算书时是否拆分预算书
        /// </summary>
        public bool CopyKeepYssj
        {
            get { return true; }
            set { }
        }
        /// <summary>
        /// 参数费用类别全部
        /// </summary>
        private List<DictionaryEntry> lstCsfyBj;
        /// <summary>
        /// 参数费用类别全部
        /// </summary>
        public List<DictionaryEntry> LstCsfyBj
        {
            get { return null; }
            set
            {
            }
        }
        /// <summary>
        /// 参数费用类别
        /// </summary>
        private List<string> lstCsfy;
        /// <summary>
        /// 参数费用类别
        /// </summary>
        public List<string> LstCsfy
        {
            get { return null; }
            set
            {
            }
        }
        /// <summary>
        /// 单位
        /// </summary>
        private List<string> lstDw;
        /// <summary>
        /// 单位
        /// </summary>
        public List<string> LstDw
        {
            get { return null; }
            set
            {
            }
        }
        /// <summary>
        /// Gzlx工作类型数据
        /// </summary>
        private List<string> lstGzlx;
        /// <summary>
        /// Gzlx工作类型数据
        /// </summary>
        public List<string> LstGzlx
        {
            get { return null; }
            set
            {
            }
        }
        /// <summary>
        /// 搜索选择的页签
        /// </summary>
        public int searchSelTab;
        /// <summary>
        /// 命令
        /// </summary>
        public UndoRedoData cmd;
        /// <summary>
        /// 正在编辑的值
        /// </summary>
        protected string EditingValue;
        /// <summary>
        /// 编辑预算书下的数据信息useraction向HasExistVm历史的类名称
        /// </summary>
        protected string undoredoName;

        /// <summary>
        /// Field-like event; it is null until something subscribes.
        /// </summary>
        public event EventHandler<StartEditingEventArgs> EditingHandler;
        /// <summary>
        /// Custom add/remove accessors decide where subscriptions go; only handlers that end up in
        /// autoSizeHandler are raised by AutoSizeRows.
        /// </summary>
        public event EventHandler<AutoSizeRowEventArgs> AutoSizeHandler
        {
            add { autoSizeHandler += value; }
            remove { autoSizeHandler -= value; }
        }
        /// <summary>
        /// This backing delegate is the one AutoSizeRows invokes, not the public AutoSizeHandler
        /// event.
        /// </summary>
        private EventHandler<AutoSizeRowEventArgs> autoSizeHandler;
        #region 窗体
        #region 预算书
        /// <summary>
        /// YssViewModel预算书
        /// </summary>
        public YssViewModel yssViewModel;

        #endregion
        #endregion

        #region 编辑计时器
        /// <summary>
        /// Public and set from outside; the base class never assigns it.
        /// </summary>
        public YssFunctions yssFunctions;

        /// <summary>
        /// Public flag; the base class never reads or writes it.
        /// </summary>
        public bool IsNeedCallEdit;

        /// <summary>
        /// cbbCsfy值记时器
        /// </summary>
        private Stopwatch cbbCsfyStopwatch;
        /// <summary>
        /// cbbCsfy值计时器
        /// </summary>
        private Timer cbbCsfyTimer;
        /// <summary>
        /// cbbDwgj值记时器
        /// </summary>
        private Stopwatch cbbDwgjStopwatch;
        /// <summary>
        /// cbbDwgj值计时器
        /// </summary>
        private Timer cbbDwgjTimer;
        /// <summary>
        /// cbbGzlx值记时器
        /// </summary>
        private Stopwatch cbbGzlxStopwatch;
        /// <summary>
        /// cbbGzlx值计时器
        /// </summary>
        private Timer cbbGzlxTimer;

        /// <summary>
        /// 方案ViewModel
        /// </summary>
        private FzViewModel fzViewModel;
        /// <summary>
        /// 清单定额库树ViewModel
        /// </summary>
        private QddeTreeViewModel treeViewModel;

        /// <summary>
        /// 方案ViewModel
        /// </summary>
        protected FzViewModel fzVm
        {
            // Callers must expect null from this accessor.
            get { return null; }
        }
        /// <summary>
        /// 清单定额库树ViewModel与方案（YssViewModel）是多对一的关系
        /// </summary>
        protected QddeTreeViewModel treeVm
        {
            // Callers must expect null from this accessor.
            get { return null; }
        }

        #endregion

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public CsxmViewModel()
        {
            #region 用户自定义列变换下拉的值改变
            // Each dropdown gets its own Stopwatch and Timer pair, so the three dropdowns keep
            // separate timing state.
            cbbCsfyStopwatch = new Stopwatch();
            // Created with a due time of -1 (Timeout.Infinite), so the timer stays stopped until
            // Change is called; once started it fires every 100 ms. The callback runs on a
            // thread-pool thread, not the WPF UI thread, so touching bound UI state from it needs
            // the dispatcher.
            cbbCsfyTimer = new Timer(cbbCsfy_change, null, -1, 100);
            cbbDwgjStopwatch = new Stopwatch();
            // Same setup as the Csfy pair: stopped at construction, 100 ms period once started.
            cbbDwgjTimer = new Timer(cbbDwgj_change, null, -1, 100);
            cbbGzlxStopwatch = new Stopwatch();
            // Same setup as the other two pairs: stopped at construction, 100 ms period once
            // started.
            cbbGzlxTimer = new Timer(cbbGzlx_change, null, -1, 100);
            #endregion
        }

        #endregion

        #region 加载数据
        /// <summary>
        /// Hook for derived screens. The base class loads nothing for the given guid.
        /// </summary>
        public virtual void LoadData(string guid)
        {

        }
        #endregion

        #region
        /// <summary>
        /// IDisposable接口的实现方法
        /// </summary>
        public virtual void Dispose()
        {

        }
        #endregion

        #region 编辑计时器

        /// <summary>
        /// cbbCsxm值改变时执行
        /// </summary>
        private void cbbCsxm_change(object a)
        {

        }

        /// <summary>
        /// cbbCsfy值改变时执行
        /// </summary>
        private void cbbCsfy_change(object a)
        {

        }
        /// <summary>
        /// cbbDwgj值改变时执行
        /// </summary>
        private void cbbDwgj_change(object a)
        {

        }

        /// <summary>
        /// cbbGzlx值改变时执行
        /// </summary>
        private void cbbGzlx_change(object a)
        {

        }

        #endregion
        #region 工作包
        /// <summary>
        /// 预算书Gird选择行改变时执行(主要为了状态是方便处理，没有什么实际操作)
        /// </summary>
        /// <param name="fg">Grid</param>
        public void YssSelectionChanged(C1.WPF.FlexGrid.C1FlexGrid fg)
        {

        }

        /// <summary>
        /// 选择行改变后的回调
        /// </summary>
        /// <param name="a">参数</param>
        private void SelectionChangedCallback(object a)
        {

        }
        #region GridSelect模式下的Grid点击

        /// <summary>
        /// 预算，变更，过程（YssViewModel）神器的Grid的DoubleClick
        /// </summary>
        /// <param name="fgZhys">Grid</param>
        public virtual void fgZhys_DoubleClick(C1FlexGrid fgZhys)
        {

        }
        /// <summary>
        /// 预算，变更，过程（YssViewModel）神器的Grid的PreviewMouseLeftButtonDown
        /// </summary>
        /// <param name="fgZhys">Grid</param>
        public virtual void fgZhys_Click(C1FlexGrid fgZhys)
        {

        }
        #endregion

        #region 清单树
        /// <summary>
        /// 双击清单树的节点
        /// </summary>
        /// <param name="Qd">清单节点</param>
        /// <param name="Fb">分部节点</param>
        /// <param name="ZyList">专业</param>
        public virtual void DoubleClickQdTree(BillItem Qd, BillItem Fb, List<CostUnitPrice> ZyList)
        {

        }
        /// <summary>
        /// 获取选择的清单
        /// </summary>
        /// <typeparam name="T">任意类</typeparam>
        /// <param name="LstSelDwgj">插入的列表</param>
        public virtual void DoubleClickDeTree<T>(List<T> LstSelDwgj)
        {
        }
        #region 在线清单

        /// <summary>
        /// 在线清单编制插入选择的cs\dec
        /// </summary>
        /// <param name="SelYunQd">选中的清单</param>
        /// <param name="isInsertZj">是否插入整个专；true-插入整个专业，false-插入清单工程量（只插入工程量）</param>
        public virtual void InsertYunQdZj(CloudData_Zj_Qd SelYunQd, bool isInsertZj)
        {

        }
        #endregion
        /// <summary>
        /// 搜索清单树
        /// </summary>
        /// <param name="findXxTab">搜索类型</param>
        /// <param name="strSearch">要搜索的字符串</param>
        public virtual void SearchQdDeTree(EnumFindXxSwitch findXxTab, string strSearch = null)
        {

        }
        #endregion

        #endregion

        #region Grid事件CellBeforeEdit,CellEdited
        /// <summary>
        ///  预算，变更，过程（YssViewModel）神器的grid右侧grid的before双击事件
        /// </summary>
        /// <param name="sender">Grid</param>
        /// <param name="e">事件参数</param>
        public virtual void GridCellBeforeEdit(object sender, CellEditEventArgs e)
        {

        }
        /// <summary>
        /// 预算，变更，过程（YssViewModel）神器的grid右侧grid的cell双击事件
        /// </summary>
        /// <param name="fg">Grid</param>
        /// <param name="e">事件参数</param>
        public virtual void GridCellEdited(object fg, CellEditEventArgs e)
        {

        }
        /// <summary>
        /// 预算书是否可以编辑
        /// </summary>
        /// <param name="fgZhys">Grid</param>
        /// <param name="e">事件参数</param>
        /// <returns></returns>
        protected virtual bool CanEdit(C1FlexGrid fgZhys, CellEditEventArgs e)
        {
            // The default allows every cell edit. Derived screens override this to block edits per
            // grid and cell, before the edit is committed.
            return true;
        }


        #region 用户自定义列
        /// <summary>
        /// 修改标记
        /// </summary>
        /// <param name="zhys">专业、清单</param>
        /// <param name="OldCsfybj">原来的参数费用类别</param>
        /// <param name="cmd">命令</param>
        /// <returns></returns>
        public virtual bool EditCsfyBj(CostItem zhys, string OldCsfybj, UndoRedoData cmd)
        {

            // The default reports success without changing anything. The caller's cmd is passed in
            // so an override can record the change for undo/redo.
            return true;
        }


        #endregion
        #endregion

        #region 分部分项树

        /// <summary>
        /// 方案treeview加载时执行
        /// </summary>
        /// <param name="sender">treeview</param>
        public virtual void fgFbTree_Loaded(object sender)
        {

        }

        /// <summary>
        /// 分部分项树选择项改变时执行
        /// </summary>
        /// <param name="sender"></param>
        public void TreeView_SelectedItemChanged(object sender)
        {

        }

        #endregion

        #region 顶额/定额下的专业/单位、工料机
        #region 顶额
        /// <summary>
        /// 定额编号联想
        /// </summary>
        public void ShowDingEByBh()
        {

        }

        /// <summary>
        /// 方案定额编号联想后执行
        /// </summary>
        /// <param name="obj">联想返回</param>
        protected virtual void ShowDingEByBhBack(object obj)
        {

        }

        /// <summary>
        /// 获取输入定额名称的联想数据
        /// </summary>
        public void GetLstDwgjByEditDeMc(string Mc)
        {

        }
        /// <summary>
        /// 获取输入定额名称的联想数据，后执行
        /// </summary>
        /// <param name="obj">联想返回数据</param>
        public virtual void GetLstDwgjByEditDeMcBack(object obj)
        {

        }

        /// <summary>
        /// 获取定额的名称
        /// </summary>
        public void GetDemc()
        {

        }
        /// <summary>
        /// 定额明细双击事件
        /// </summary>
        /// <param name="index"></param>
        public void fgDingEDoubleClick(int index)
        {

        }
        /// <summary>
        /// 恒生汇总-定额明细双击事件
        /// </summary>
        /// <param name="index"></param>
        public void fgHsDingEDoubleClick(int index)
        {

        }
        /// <summary>
        /// 方案tv的定额的双击
        /// </summary>
        /// <param name="fb">分部</param>
        public virtual void fgFbTreeDoubleClick(BillItem fb)
        {

        }

        /// <summary>
        /// 顶额ComBoBox的索引
        /// </summary>
        /// <param name="bj">导航的方向</param>
        public void PageIndexChanged(object bj)
        {

        }
        #endregion

        #region 单位
        /// <summary>
        /// 单位/工料机-取费类别(报表设置为空)
        /// </summary>
        public virtual void ShowQfblb()
        {

        }
        /// <summary>
        /// cbbCsfy参数费用类别在获取焦点时连接取费模板的取费类别
        /// </summary>
        public virtual void ShowCsflView()
        {
        }
        #endregion

        #endregion

        #region 查看修改cs1.txt

        /// <summary>
        /// 导入预算书
        /// </summary>
        public virtual void ImportCs1()
        {
        }

        /// <summary>
        /// 导出预算书
        /// </summary>
        public virtual void OutportCs1()
        {

        }

        #endregion

        #region Wpf自带的菜单按钮

        /// <summary>
        /// ToolbarButton点击
        /// </summary>
        /// <param name="control"></param>
        public virtual void ToolbarButton_Click(System.Windows.Controls.Control control)
        {

        }
        /// <summary>
        /// 文件窗口上的操作
        /// </summary>
        /// <param name="IsYssYjEnter">是否预算邮件进入</param>
        public void Wgcfz(bool IsYssYjEnter = false)
        {
        }
        /// <summary>
        /// 对象显示与否时，刷新左侧窗体显示
        /// </summary>
        public virtual void RefreshCysz()
        {
        }
        /// <summary>
        /// 菜单项点击
        /// </summary>
        /// <param name="control"></param>
        public virtual void MenuItemClick(System.Windows.Controls.Control control)
        {

        }



        /// <summary>
        /// 打开树按钮
        /// </summary>
        /// <param name="mi"></param>
        public virtual void OpenTree(ActiproSoftware.Windows.Controls.Ribbon.Controls.Button mi)
        {

        }

        /// <summary>
        /// “新建定额”
        /// </summary>
        public virtual void NewDe()
        {
        }

        /// <summary>
        /// “插入定额”
        /// </summary>
        public virtual void InsertDe()
        {

        }
        /// <summary>
        /// “后插定额”
        /// </summary>
        public virtual void InsertBackDe()
        {

        }

        /// <summary>
        /// “新建空白行”
        /// </summary>
        public virtual void NewBlank()
        {

        }

        /// <summary>
        /// “空白行”
        /// </summary>
        /// <param name="IsBack">是否后插</param>
        public virtual void InsertBlank(bool IsBack)
        {

        }

        /// <summary>
        /// “删除”
        /// </summary>
        public virtual void DeleteYss()
        {

        }

        /// <summary>
        /// “复制”
        /// </summary>
        public virtual void Copy()
        {

        }

        /// <summary>
        /// “剪切”
        /// </summary>
        public virtual void Cut()
        {

        }
        /// <summary>
        /// “粘贴”
        /// </summary>
        public virtual void Paste()
        {

        }
        #endregion

        #region 行操作 YssViewModel可以重写用到的函数
        /// <summary>
        /// By default the caller only positions on the row and column; isFocus defaults to true, so
        /// focus moves to the grid unless the caller says otherwise.
        /// </summary>
        public void StartEditing(int rowIndex, string colName, bool IsStartEditing = false, bool isFocus = true)
        {
        }
        /// <summary>
        /// 标记需要AutoSize的序号
        /// </summary>
        /// <param name="LstQd"></param>
        public virtual void AutoSizeRows(List<CostItem> LstQd)
        {
            // Checking for null first means a call with no subscriber does nothing instead of
            // throwing NullReferenceException.
            if (autoSizeHandler != null)
            {
                // The object initializer hands the caller's list reference to the event args as
                // is. Subscribers see later changes to LstQd, and a null LstQd reaches them as
                // null.
                EventArgs e = new AutoSizeRowEventArgs { LstAutoRedSizeSxh = LstQd };
                // The cast back to AutoSizeRowEventArgs always succeeds, because e was just
                // created as that type.
                autoSizeHandler(this, (AutoSizeRowEventArgs)e);
            }
        }

        #endregion

        #region 移动
        /// <summary>
        /// 移动
        /// </summary>
        /// <param name="IsUp">是否向上</param>
        public void YssMove(bool IsUp, C1FlexGrid fgZhys)
        {

        }
        #endregion

        #region  定额上移项
        /// <summary>
        /// 锁定清单
        /// </summary>
        /// <param name="Tzbz">清单对象元组标志</param>
        /// <param name="IsAllQd">时候为整张预算书</param>
        public void LockQd(string Tzbz, bool IsAllQd)
        {

        }
        /// <summary>
        /// 显示或隐藏水我瘤/夜宵
        /// </summary>
        public void ShowOrHiddenSwl()
        {

        }

        /// <summary>
        /// 解锁或者初始化锁住软件
        /// </summary>
        public void LockOrUnLockSwl()
        {

        }
        /// <summary>
        /// 刷新方案的定额树
        /// </summary>
        public void RefreshFzQddeTree()
        {

        }
        #endregion

        #region 属性
        /// <summary>
        /// 当前页码
        /// </summary>
        private int selPage;
        /// <summary>
        /// 当前gird页码
        /// </summary>
        public int SelPage
        {
            // SelPage and TotalPage drive the page navigation together with IsForwardEnabled and
            // IsNextEnabled.
            get { return 0; }
            set
            {
            }
        }
        /// <summary>
        /// 总页数
        /// </summary>
        private int totalPage;
        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPage
        {
            get { return 0; }
            set
            {
            }
        }

        /// <summary>
        /// 上一个可用
        /// </summary>
        private bool isForwardEnabled;
        /// <summary>
        /// 上一个可用
        /// </summary>
        public bool IsForwardEnabled
        {
            get { return true; }
            set
            {
            }
        }
        /// <summary>
        /// 下一个可用
        /// </summary>
        private bool isNextEnabled;
        /// <summary>
        /// 下一个可用
        /// </summary>
        public bool IsNextEnabled
        {
            get { return true; }
            set
            {
            }
        }
        #region 顶额

        /// <summary>
        /// 定额名称
        /// </summary>
        private List<string> lstDemc;
        /// <summary>
        /// 定额名称
        /// </summary>
        public List<string> LstDemc
        {
            get { return null; }
            set
            {
            }
        }
        #endregion

        #region 方案设置
        #region 清单树
        /// <summary>
        /// 方案明细数据列信息
        /// </summary>
        private List<BillItem> lstFb;
        /// <summary>
        /// 方案设置清单树
        /// </summary>
        public List<BillItem> LstFb
        {
            get
            {
                // Callers must expect null for the bill tree list.
                return null;
            }
        }
        #endregion

        #endregion

        #region 单位-定额基价

        /// <summary>
        /// 定额库查询数据
        /// </summary>
        private List<CostUnitPrice> lstTotalDwgj;
        /// <summary>
        /// 定额库查询数据
        /// </summary>
        public List<CostUnitPrice> LstTotalDwgj
        {
            get
            {
                // Callers must expect null for the price query list.
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// 单位-定额基价的数据
        /// </summary>
        private ObservableCollection<CostUnitPrice> lstCurDwgj;
        /// <summary>
        /// 单位-定额基价的数据绑定值
        /// </summary>
        public ObservableCollection<CostUnitPrice> LstDwgj
        {
            get { return null; }
            set
            {
            }
        }

        /// <summary>
        /// 下拉是否打开
        /// </summary>
        private bool isDropDown;
        /// <summary>
        /// 下拉是否打开
        /// </summary>
        public bool IsDropDown
        {
            get { return true; }
            set
            {
            }
        }

        /// <summary>
        /// IsJsjcDropDownOpen
        /// </summary>
        private bool isJsjcDropDownOpen;
        /// <summary>
        /// IsJsjcDropDownOpen
        /// </summary>
        public bool IsJsjcDropDownOpen
        {
            get { return true; }
            set
            {
            }
        }
        #endregion

        #region 工作包绑定
        /// <summary>
        /// 专业数据
        /// </summary>
        private ObservableCollection<CostItem> lstZhys;
        /// <summary>
        /// 选择的专业
        /// </summary>
        private CostItem zhys;
        /// <summary>
        /// 专业数据
        /// </summary>
        public ObservableCollection<CostItem> LstZhys
        {
            get
            {
                // Returns the stored collection itself, so callers that change it change the bound
                // list.
                return lstZhys;
            }
            set
            {
                // Swaps the whole collection reference; a null value is stored as is.
                lstZhys = value;
            }
        }
        public CostItem SelZhys
        {
            get
            {
                return zhys;
            }
            set
            {
                // Stores the selected item reference only; the selection in SelItems is kept
                // separately.
                zhys = value;

            }
        }
        /// <summary>
        /// 选择的专业
        /// </summary>
        public List<CostItem> SelItems
        {
            get
            {
                // Backed by lstSelItems, which is declared under the row-operation region.
                return lstSelItems;
            }
            set
            {
                // A null value is stored as is, so readers must handle an empty or missing
                // selection.
                lstSelItems = value;

            }
        }
        /// <summary>
        /// 定额绑定值的数据
        /// </summary>
        private ObservableCollection<CostItem> lstDe;

        /// <summary>
        /// 定额绑定值的数据
        /// </summary>
        public ObservableCollection<CostItem> LstDingE
        {
            // Returns the bound collection itself, not a copy.
            get => lstDe;
            set
            {
                // Swaps the whole collection reference; a null value is stored as is.
                lstDe = value;
            }
        }

        #region 编号下拉相关
        /// <summary>
        /// 编号下拉是否打开
        /// </summary>
        private bool isBhDropDown;
        /// <summary>
        /// 编号下拉是否打开
        /// </summary>
        public bool IsBhDropDown
        {
            get { return true; }
            set
            {
            }
        }
        #endregion
        #endregion
        #endregion

        #region 行操作
        /// <summary>
        /// 选择的专业
        /// </summary>
        private List<CostItem> lstSelItems;

        #endregion
    }
}
