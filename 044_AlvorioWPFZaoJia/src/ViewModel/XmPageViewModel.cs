/*
 * Holds the bindable state of a project page view model. The state covers the current project
 * data, the project tree and its selected node, cost and summary collections, the resource summary
 * lists with their per-list selections, the indicator-analysis lists and selections, and a large
 * set of Visibility and bool flags for toolbar groups, panels and tabs. Nearly every property
 * pairs with a backing field. Its setter stores the value and then calls PropertyHasChanged with
 * the property's own name, without validating or comparing first. LstHsz (lazy creation,
 * reference-guarded setter) and jpCurrent (calls Format before notifying) are the exceptions. The
 * many public fields can be written directly, and such writes raise no PropertyHasChanged call at
 * all.
 */
using System;
using System.Data.SqlClient;  
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using C1.WPF.FlexGrid;
using System.Windows.Controls;
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ViewModel;

using Interface;
using ActiproSoftware.Shared.Media.Imaging;
using System.Windows.Documents;
using Alvorio.WPF.ZaoJia.Print;
using System.Windows.Media.Animation;
using IcCard;
using Alvorio.WPF.ZaoJia.Core.Utils;
using Core;
using Alvorio.WPF.ZaoJia.ConnectCQS;
using Alvorio.WPF.ZaoJia.Assert;
using Alvorio.WPF.ZaoJia.ViewModel.Setting;
using Alvorio.WPF.ZaoJia.ExtensionMethods;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class XmPageViewModel : ModelBase, IViewModel,Interface.IMvvmData,IDisposable
    {
        #region 私有数据

        /// <summary>
        /// Backs tagGuid and starts as an empty string, so tagGuid reads "" rather than null before
        /// anything assigns it.
        /// </summary>
        private string selectedNodeName = "";
        /// <summary>
        /// Backs SelectedTabItemIndex and starts at 0, so the first index is reported until a tab
        /// change is stored.
        /// </summary>
        private int savedTabIndex = 0;

        /// <summary>
        /// 工程项目文件信息，该假设文件的信息直接被记录到系统当中，
        /// 此类来提取或保存它的内容。
        /// </summary>
        private Alvorio.WPF.ZaoJia.Model.XmProject_Data _CurrentXm = null;
        /// <summary>
        /// Starts null, so anything enumerating Xmtree has to handle null until a collection has
        /// been assigned through the property.
        /// </summary>
        private ObservableCollection<ZaoJia_Property> _Xmtree = null;
        private ZaoJia_Property _XmtreeCurrent = null;
        /// <summary>
        /// Has no access modifier, so C# makes it private; like the other collection fields it
        /// stays null until Zjxx is set.
        /// </summary>
        ObservableCollection<ZaoJia_Property> _Zjxx = null;
        private ObservableCollection<Project.UnitCostItem> dwxxCollection = null;
        private ObservableCollection<Model.HszRecord> hszCollection = null;
        /// <summary>
        /// This is a public field, not a property, so writing it raises no change notification; it
        /// starts at 0.
        /// </summary>
        public int PreTabIndex = 0;
        /// <summary>
        /// This is a public field with no notification; it stays null until assigned.
        /// </summary>
        public IDataObject XmxxIdo = null;

        //记录修改前的值
        public decimal OldValue;
        /// <summary>
        /// This is a second decimal snapshot beside OldValue; it defaults to 0m, so reading it
        /// before any edit has been recorded yields zero, not a missing value.
        /// </summary>
        public decimal OldValueQt;
        public string OldStr;//记录老字符串
        /// <summary>
        /// Despite its name, this is the backing store of ToolBarIsEnable; it starts true, so the
        /// toolbar binding reads enabled from the start.
        /// </summary>
        private bool isBusy = true;
        /// <summary>
        /// Backs txtHjJc and starts as an empty string rather than null.
        /// </summary>
        private string lastHjJc = "";
        public string strChange;
        /// <summary>
        /// This and the fields after it are public, so assigning them bypasses PropertyHasChanged
        /// and a bound view will not refresh from such a write.
        /// </summary>
        public EnumJJFF Jjff;
        public OperationStateEnum OperationState;
        public string IsJiaoshen;
        public int Zhzt;
        /// <summary>
        /// Has no initializer, so it is null until assigned; indexing or adding to it first throws
        /// NullReferenceException.
        /// </summary>
        public Dictionary<string, bool> DicCal;
        /// <summary>
        /// Nested lookup: outer string key, then inner string key, then a list. The Dictionary
        /// indexer throws KeyNotFoundException for an absent key, so a read needs both levels
        /// present or a TryGetValue at each level.
        /// </summary>
        public Dictionary<string, Dictionary<string, List<StrcutZbclb>>> DicZbcl;
        public bool bolCeZs;
        public List<string> ListCeZs;

        /// <summary>
        /// 项目备份参数
        /// </summary>
        protected AutoBackup m_backup = null;
        /// <summary>
        /// 系统路径
        /// </summary>
        public string SettingsPath = string.Empty;
        #endregion

        /// <summary>
        /// The setter notifies on every assignment, including one that repeats the current value.
        /// </summary>
        public string tagGuid
        {
            get { return selectedNodeName; }
            set
            {
                selectedNodeName = value;
                PropertyHasChanged("tagGuid");
            }
        }

        public int SelectedTabItemIndex
        {
            get { return savedTabIndex; }
            set
            {
                savedTabIndex = value;
                PropertyHasChanged("SelectedTabItemIndex");
            }
        }

        /// <summary>
        /// Replacing the project instance notifies for CurrentXm only; listeners bound to
        /// properties of the old instance are not told anything by this setter.
        /// </summary>
        public Alvorio.WPF.ZaoJia.Model.XmProject_Data CurrentXm
        {
            get { return _CurrentXm; }
            set
            {
                _CurrentXm = value;
                PropertyHasChanged("CurrentXm");
            }
        }

        public ObservableCollection<ZaoJia_Property> Xmtree
        {
            get { return _Xmtree; }
            set
            {
                _Xmtree = value;
                PropertyHasChanged("Xmtree");
            }
        }

        public ZaoJia_Property XmtreeCurrent
        {
            get { return _XmtreeCurrent; }
            set
            {
                _XmtreeCurrent = value;
                PropertyHasChanged("XmtreeCurrent");
            }
        }

        public ObservableCollection<ZaoJia_Property> Zjxx
        {
            get { return _Zjxx; }
            set
            {
                _Zjxx = value;
                PropertyHasChanged("Zjxx");
            }
        }

        public ObservableCollection<Project.UnitCostItem> Dwxx
        {
            get { return dwxxCollection; }
            set
            {
                dwxxCollection = value;
                PropertyHasChanged("Dwxx");
            }
        }

        #region 界面可见设置
//        Collapsed当控件不可见时, 它不再是布局系统的一部分,因此无法参与布局.
//Hidden当控件不可见时, 它将作为布局系统的一部分, 因此将影响这个控件布局之间的关系，但是它将不再显示.
//Visible当控件可见的时， 它将显示在应用程序内.

        /// <summary>
        /// 工料机总列表是否可用
        /// </summary>
        public bool ToolBarIsEnable
        {
            // Reads isBusy, the field shared with nothing else in this class, so ToolBarIsEnable
            // is its only public view.
            get { return isBusy; }
            set
            {
                isBusy = value;
                PropertyHasChanged("ToolBarIsEnable");
            }
        }

        public string txtHjJc
        {
            get { return lastHjJc; }
            set
            {
                lastHjJc = value;
                PropertyHasChanged("txtHjJc");
            }
        }

        /// <summary>
        /// 选择大项的综合合计
        /// </summary>
        public ObservableCollection<Model.HszRecord> LstHsz
        {
            // The getter never returns null: on first read, or after null was assigned, it creates
            // an empty collection and keeps it. That creation itself raises no notification.
            get
            {
                if (hszCollection == null)
                {
                    hszCollection = new ObservableCollection<Model.HszRecord>();
                }

                return hszCollection;
            }
            set
            {
                // For ObservableCollection this comparison is by reference. Assigning the same
                // instance therefore does nothing and raises nothing. Assigning null stores null
                // and notifies, and the next get then silently creates a fresh empty collection.
                if (hszCollection != value)
                {
                    hszCollection = value;
                    PropertyHasChanged("LstHsz");
                }
            }
        }

        /// <summary>
        /// Unlike most collections here it is created at construction, so callers can add to it
        /// without a null check; list changes raise no events.
        /// </summary>
        public List<string> ListDwgcGuid = new List<string>();
        
        /// <summary>
        /// 界面工具栏的可见性,是否可以查看背景图
        /// </summary>
        private Visibility zgGroupVisibility = Visibility.Collapsed;
        /// <summary>
        /// Collapsed removes the element from layout entirely, so anything bound to this takes no
        /// space until set to Visible.
        /// </summary>
        public Visibility CanShow
        {
            get { return zgGroupVisibility; }
            set
            {
                zgGroupVisibility = value;
                PropertyHasChanged("CanShow");
            }
        }

        /// <summary>
        /// 指标分析的增加删除标签
        /// </summary>
        private Visibility ceGroupVisibility = Visibility.Collapsed;
        public Visibility AddDel
        {
            get { return ceGroupVisibility; }
            // The comparison guards only the assignment. PropertyHasChanged("AddDel") runs on
            // every set, even when the value is unchanged.
            set { if (ceGroupVisibility != value)
                     ceGroupVisibility = value;
                PropertyHasChanged("AddDel");
            }
        }

        /// <summary>
        /// 人材机同步
        /// </summary>
        private Visibility jgGroupVisibility = Visibility.Collapsed;
        public Visibility VisSameRcj
        {
            get { return jgGroupVisibility; }
            set
            {
                jgGroupVisibility = value;
                PropertyHasChanged("VisSameRcj");
            }
        }

        /// <summary>
        /// 临时变更表功能
        /// </summary>
        private Visibility _Gxjgxx = Visibility.Collapsed;
        public Visibility Gxjgxx
        {
            get { return _Gxjgxx; }
            set
            {
                _Gxjgxx = value;
                PropertyHasChanged("Gxjgxx");
            }
        }

        /// <summary>
        /// 界面工具栏的可见性,是否可以查看背景图
        /// </summary>
        private Visibility zsGroupVisibility = Visibility.Visible;
        /// <summary>
        /// Starts Visible, the opposite of CanShow's Collapsed. Nothing in these setters links the
        /// two, so code that toggles one must set the other itself.
        /// </summary>
        public Visibility CanNotShow
        {
            get { return zsGroupVisibility; }
            set
            {
                zsGroupVisibility = value;
                PropertyHasChanged("CanNotShow");
            }
        }

        private Visibility zhsGroupVisibility = Visibility.Collapsed;
        /// <summary>
        /// Starts Collapsed like most flags in this region; the setter notifies unconditionally.
        /// </summary>
        public Visibility QzdyShow
        {
            get { return zhsGroupVisibility; }
            set
            {
                zhsGroupVisibility = value;
                PropertyHasChanged("QzdyShow");
            }
        }

        /// <summary>
        /// Backs CanFix and starts true, so the related controls begin enabled.
        /// </summary>
        private bool isRcjEditing = true;
        //界面工具栏的可见性,是否可以保护图纸和指标
        public bool CanFix
        {
            get { return isRcjEditing; }
            set
            {
                isRcjEditing = value;
                PropertyHasChanged("CanFix");
            }
        }


        //界面工具栏的可见性,机构字段
        private Visibility rcjTreeVisibility = Visibility.Collapsed;
        /// <summary>
        /// JgVis reads and writes rcjTreeVisibility; the field name and the property name differ,
        /// so trace it by this pairing.
        /// </summary>
        public Visibility JgVis
        {
            get { return rcjTreeVisibility; }
            set
            {
                rcjTreeVisibility = value;
                PropertyHasChanged("JgVis");
            }
        }


        //界面工具栏的可见性,调整计划
        private Visibility rcjDetailVisibility = Visibility.Collapsed;
        /// <summary>
        /// ChangeState reads and writes rcjDetailVisibility; it starts Collapsed.
        /// </summary>
        public Visibility ChangeState
        {
            get { return rcjDetailVisibility; }
            set
            {
                rcjDetailVisibility = value;
                PropertyHasChanged("ChangeState");
            }
        }

        //界面工具栏的可见性,调整计划
        private Visibility rcjItemVisibility = Visibility.Collapsed;
        /// <summary>
        /// Gccl reads and writes rcjItemVisibility; it starts Collapsed.
        /// </summary>
        public Visibility Gccl
        {
            get { return rcjItemVisibility; }
            set
            {
                rcjItemVisibility = value;
                PropertyHasChanged("Gccl");
            }
        }

        //界面工具栏的可见性,合计与计算条件维护
        private Visibility rgPanelVisibility = Visibility.Collapsed;
        /// <summary>
        /// SelHJ reads and writes rgPanelVisibility.
        /// </summary>
        public Visibility SelHJ
        {
            get { return rgPanelVisibility; }
            set
            {
                rgPanelVisibility = value;
                PropertyHasChanged("SelHJ");
            }
        }


        //界面工具栏的可见性,最新消息
        private Visibility clPanelVisibility = Visibility.Collapsed;
        /// <summary>
        /// PlZjShow reads and writes clPanelVisibility.
        /// </summary>
        public Visibility PlZjShow
        {
            get { return clPanelVisibility; }
            set
            {
                clPanelVisibility = value;
                PropertyHasChanged("PlZjShow");
            }
        }

        //界面工具栏的可见性,清空指定信息
        private Visibility jxPanelVisibility = Visibility.Collapsed;
        /// <summary>
        /// IsVisClearZjxx reads and writes jxPanelVisibility.
        /// </summary>
        public Visibility IsVisClearZjxx
        {
            get { return jxPanelVisibility; }
            set
            {
                jxPanelVisibility = value;
                PropertyHasChanged("IsVisClearZjxx");
            }
        }
        
        #endregion


        #region 工料机汇总功能数据
        //人材机汇总中选择的项
        private int rcjSelectionIndex = 0;

        /// <summary>
        /// 工料机选定索引值
        /// </summary>
        public int RcjSel
        {
            // Starts at 0. A bound selector would treat 0 as its first entry, and nothing here
            // checks the value against the length of any list.
            get { return this.rcjSelectionIndex; }
            set
            {
                rcjSelectionIndex = value;
                PropertyHasChanged("RcjSel");
            }
        }

        //人材机汇总工储
        private Visibility jxfPanelVisibility = Visibility.Collapsed;
        /// <summary>
        /// fill和gather行不可见
        /// </summary>
        public Visibility fgRgVisibility
        { get { return jxfPanelVisibility; }
            // This is one of four fg*Visibility flags that all start Collapsed. Each setter
            // notifies unconditionally on its own name.
            set { jxfPanelVisibility = value; PropertyHasChanged("fgRgVisibility"); }
        }

        private Visibility rcjAddVisibility = Visibility.Collapsed;
        /// <summary>
        /// fill和gather行不可见
        /// </summary>
        public Visibility fgClVisibility
        {
            get { return rcjAddVisibility; }
            set { rcjAddVisibility = value; PropertyHasChanged("fgClVisibility"); }
        }

        private Visibility rcjEditVisibility = Visibility.Collapsed;
        /// <summary>
        /// fill和gather行不可见
        /// </summary>
        public Visibility fgJxVisibility
        {
            get { return rcjEditVisibility; }
            set { rcjEditVisibility = value; PropertyHasChanged("fgJxVisibility"); }
        }
        private Visibility rcjDeleteVisibility = Visibility.Collapsed;
        /// <summary>
        /// fill和gather行不可见
        /// </summary>
        public Visibility fgJxclVisibility
        {
            get { return rcjDeleteVisibility; }
            set { rcjDeleteVisibility = value; PropertyHasChanged("fgJxclVisibility"); }
        }


        /// <summary>
        /// Has no initializer, so RcjTree is null until a collection is assigned.
        /// </summary>
        private  ObservableCollection<RcjLeibie> rcjLeibieCollection;
        /// <summary>
        /// 汇总选择的树
        /// </summary>
        public ObservableCollection<RcjLeibie> RcjTree
        {
            get { return rcjLeibieCollection; }
            set { rcjLeibieCollection = value; PropertyHasChanged("RcjTree"); }
        }

        private RcjLeibie selectedRcjLeibie = null;
        public RcjLeibie RcjTreeSel
        {
            get { return selectedRcjLeibie; }
            // Holds a single selected tree item, independent of RcjTree; assigning a new RcjTree
            // does not clear it.
            set { selectedRcjLeibie = value; ;PropertyHasChanged("RcjTreeSel"); }
        }

        //人材机汇总套定额换算
        private Visibility jmbPanelVisibility = Visibility.Hidden;
        /// <summary>
        /// Hidden, unlike Collapsed, keeps the element's layout space while not drawing it, so the
        /// surrounding layout does not shift when it toggles.
        /// </summary>
        public Visibility RcjTZ
        {
            get { return jmbPanelVisibility; }
            set { jmbPanelVisibility = value; PropertyHasChanged("RcjTZ"); }
        }

        //描述文件显示
        private Visibility zgCheckVisibility = Visibility.Hidden;
        /// <summary>
        /// Also starts Hidden, keeping its space in layout.
        /// </summary>
        public Visibility Jmb
        {
            get { return zgCheckVisibility; }
            set { zgCheckVisibility = value; ; PropertyHasChanged("Jmb"); }
        }

        //人工计算过程
        private Visibility jgCheckVisibility = Visibility.Collapsed;
        public Visibility RggzShow
        {
            get { return jgCheckVisibility; }
            set { jgCheckVisibility = value; PropertyHasChanged("RggzShow"); }
        }


        //工料机汇总
        /// <summary>
        /// 人材汇总环纪录
        /// </summary>
        ObservableCollection<StrcutRcjHz> _rcj = null;
        /// <summary>
        /// RcjItems and the four typed lists below are separate collections. Replacing one does not
        /// touch the others, and each starts null.
        /// </summary>
        public ObservableCollection<StrcutRcjHz> RcjItems
        {
            get { return _rcj; }
            set
            {
                _rcj = value; 
                PropertyHasChanged("RcjItems");
            }
        }

        /// <summary>
        /// 人
        /// </summary>
        ObservableCollection<StrcutRcjHz> _rg = null;
        public ObservableCollection<StrcutRcjHz> RgItems
        {
            get { return _rg; }
            set { _rg = value; PropertyHasChanged("RgItems"); }
        }

        /// <summary>
        /// 材
        /// </summary>
        ObservableCollection<StrcutRcjHz> _cl = null;
        public ObservableCollection<StrcutRcjHz> ClItems
        {
            get { return _cl; }
            set
            {
                _cl = value;
                PropertyHasChanged("ClItems");
            }
        }

        /// <summary>
        /// 机
        /// </summary>
         ObservableCollection<StrcutRcjHz> _jx = null;
        public ObservableCollection<StrcutRcjHz> JxItems
        {
            get { return _jx; }
            set { _jx = value; PropertyHasChanged("JxItems"); }
        }

        /// <summary>
        /// 机附
        /// </summary>
        ObservableCollection<StrcutRcjHz> _jxf = null;
        public ObservableCollection<StrcutRcjHz> JxfItems
        {
            get { return _jxf; }
            set { _jxf = value; PropertyHasChanged("JxfItems"); }
        }

        //明细
        ObservableCollection<StrcutRcjHz> _rcjdetail=null;
        /// <summary>
        /// The detail list, null until assigned; replacing it notifies RcjDetail only.
        /// </summary>
        public ObservableCollection<StrcutRcjHz> RcjDetail
        {
            get { return _rcjdetail; }
            set
            {
                _rcjdetail = value;
                PropertyHasChanged("RcjDetail");
            }
        }
        #endregion


        #region 指标分析功能数据

        private Visibility ceCheckVisibility = Visibility.Collapsed;
        /// <summary>
        /// ZgState reads and writes ceCheckVisibility. This and the four state flags after it start
        /// Collapsed, and their field names do not follow the property names.
        /// </summary>
        public Visibility ZgState
        {
            get { return ceCheckVisibility; }
            set { ceCheckVisibility = value; PropertyHasChanged("ZgState"); }
        }

        private Visibility zsCheckVisibility = Visibility.Collapsed;
        /// <summary>
        /// JgState reads and writes zsCheckVisibility.
        /// </summary>
        public Visibility JgState
        {
            get { return zsCheckVisibility; }
            set
            {
                zsCheckVisibility = value;
                PropertyHasChanged("JgState");
            }
        }

        private Visibility rgCheckVisibility = Visibility.Collapsed;
        /// <summary>
        /// JpState reads and writes rgCheckVisibility.
        /// </summary>
        public Visibility JpState
        {
            get { return rgCheckVisibility; }
            set { rgCheckVisibility = value; PropertyHasChanged("JpState"); }
        }
        private Visibility clCheckVisibility = Visibility.Collapsed;
        /// <summary>
        /// CeState reads and writes clCheckVisibility.
        /// </summary>
        public Visibility CeState
        {
            get { return clCheckVisibility; }
            set
            {
                clCheckVisibility = value;
                PropertyHasChanged("CeState");
            }
        }

        private Visibility jxCheckVisibility = Visibility.Collapsed;
        /// <summary>
        /// ZsState reads and writes jxCheckVisibility.
        /// </summary>
        public Visibility ZsState
        {
            get { return jxCheckVisibility; }
            set
            {
                jxCheckVisibility = value;
                PropertyHasChanged("ZsState");
            }
        }


        /// <summary>
        /// 人工选择类
        /// </summary>
        StrcutRcjHz _rg_current = null;
        /// <summary>
        /// Starts null, as do ClCurrent, JxCurrent and JxfCurrent, so readers must allow for no
        /// selection.
        /// </summary>
        public StrcutRcjHz RgCurrent
        {
            get { return _rg_current; }
            set
            {
                _rg_current = value;
                PropertyHasChanged("RgCurrent");
            }
        }

        /// <summary>
        /// 材料选择类
        /// </summary>
        StrcutRcjHz _cl_current;
        public StrcutRcjHz ClCurrent
        {
            get { return _cl_current; }
            set
            {
                _cl_current = value;
                PropertyHasChanged("ClCurrent");
            }
        }

        /// <summary>
        /// 机械选择类
        /// </summary>
        StrcutRcjHz _jx_current;
        public StrcutRcjHz JxCurrent
        {
            get { return _jx_current; }
            set
            {
                _jx_current = value;
                PropertyHasChanged("JxCurrent");
            }
        }

        /// <summary>
        /// 机械附属选择类
        /// </summary>
        StrcutRcjHz _jxf_current;
        public StrcutRcjHz JxfCurrent
        {
            get { return _jxf_current; }
            set
            {
                _jxf_current = value;
                PropertyHasChanged("JxfCurrent");
            }
        }

        /// <summary>
        /// 显示收益系数
        /// </summary>
        StrcutZbclb lastZbclItem = null;
        /// <summary>
        /// jpCurrent is the only selection property whose setter runs extra logic before notifying.
        /// </summary>
        public StrcutZbclb jpCurrent
        {
            get { return lastZbclItem; }
            set
            {
                // Order matters here: the field is stored first, then Format receives the new
                // item, possibly null, and only after that do listeners get the change
                // notification.
                lastZbclItem = value;
                //校验楼面
                Format(lastZbclItem);
                PropertyHasChanged("jpCurrent");
                
            }
        }

        /// <summary>
        /// These four lists are non-generic IList public fields, so their items come back as object
        /// and must be cast to the element type. Writing them raises no notification.
        /// </summary>
        public IList _rgSelItems;
        public IList _clSelItems;
        public IList _jxSelItems;
        public IList _jxfSelItems;


        //功能安钮显示
        #region 指标分析中工程量变更控制
        private Visibility jxfGroupVisibility = Visibility.Visible;
        /// <summary>
        /// The five MItem flags start Visible, unlike most flags here, so their menu items show
        /// until explicitly hidden.
        /// </summary>
        public Visibility MItemTzsl
        {
            get { return jxfGroupVisibility; }
            set { jxfGroupVisibility = value; PropertyHasChanged("MItemTzsl"); }
        }

        private Visibility zgSubVisibility = Visibility.Visible;
        /// <summary>
        /// Reads and writes zgSubVisibility; it starts Visible.
        /// </summary>
        public Visibility MItemSltz
        {
            get { return zgSubVisibility; }
            set { zgSubVisibility = value; PropertyHasChanged("MItemSltz"); }
        }

        private Visibility ceSubVisibility = Visibility.Visible;
        /// <summary>
        /// Reads and writes ceSubVisibility; it starts Visible.
        /// </summary>
        public Visibility MItemCbsltz
        {
            get { return ceSubVisibility; }
            set { ceSubVisibility = value; PropertyHasChanged("MItemCbsltz"); }
        }

        private Visibility jgSubVisibility = Visibility.Visible;
        /// <summary>
        /// Reads and writes jgSubVisibility; it starts Visible.
        /// </summary>
        public Visibility MItemZhsltz
        {
            get { return jgSubVisibility; }
            set { jgSubVisibility = value; PropertyHasChanged("MItemZhsltz"); }
        }

        private Visibility zsSubVisibility = Visibility.Visible;
        /// <summary>
        /// Reads and writes zsSubVisibility; it starts Visible.
        /// </summary>
        public Visibility MItemHqsl
        {
            get { return zsSubVisibility; }
            set { zsSubVisibility = value; PropertyHasChanged("MItemHqsl"); }
        }
        #endregion

        /// <summary>
        /// 单位工程选择的控制变量
        /// </summary>
        int zbclSelectedIndex;
        /// <summary>
        /// Starts at 0 and is not tied to zgCurrent; changing one does not update the other.
        /// </summary>
        public int ZgSel
        {
            get { return zbclSelectedIndex; }
            set { zbclSelectedIndex = value; PropertyHasChanged("ZgSel"); }
        }

        /// <summary>
        /// 主功能的增加查询功能
        /// </summary>
        StrcutZbclb selectedZgItem = null;
        /// <summary>
        /// This and the next three selections each notify only their own name and start null.
        /// </summary>
        public StrcutZbclb zgCurrent
        {
            get { return selectedZgItem; }
            set { selectedZgItem = value; PropertyHasChanged("zgCurrent"); }
        }

        StrcutZbclb selectedCeItem = null;
        /// <summary>
        /// jgCurrent reads and writes the field named selectedCeItem.
        /// </summary>
        public StrcutZbclb jgCurrent
        {
            get { return selectedCeItem; }
            set { selectedCeItem = value; PropertyHasChanged("jgCurrent"); }
        }

        StrcutZbclb selectedJgItem = null;
        /// <summary>
        /// ceCurrent reads and writes the field named selectedJgItem.
        /// </summary>
        public StrcutZbclb ceCurrent
        {
            get { return selectedJgItem; }
            set { selectedJgItem = value; PropertyHasChanged("ceCurrent"); }
        }

        StrcutZbclb _zsCurrent = null;
        /// <summary>
        /// zsCurrent reads and writes _zsCurrent; it starts null.
        /// </summary>
        public StrcutZbclb zsCurrent
        {
            get { return _zsCurrent; }
            set { _zsCurrent = value; PropertyHasChanged("zsCurrent"); }
        }


        List<StrcutZbclb> zgSelectionBuffer = null;
        /// <summary>
        /// Only replacing the whole list notifies. Adding or removing items in a List&lt;T&gt;
        /// raises no event, so a view bound to it will not see such edits.
        /// </summary>
        public List<StrcutZbclb> zgSelItems
        {
            get { return zgSelectionBuffer; }
            set
            {
                zgSelectionBuffer = value;
                PropertyHasChanged("zgSelItems");
            }
        }

        List<StrcutZbclb> jgSelectionBuffer = null;
        /// <summary>
        /// Same behaviour as zgSelItems: the list starts null and notifies only when replaced.
        /// </summary>
        public List<StrcutZbclb> jgSelItems
        {
            get { return jgSelectionBuffer; }
            set { jgSelectionBuffer = value; PropertyHasChanged("jgSelItems"); }
        }

        List<StrcutZbclb> jpSelectionBuffer = null;
        /// <summary>
        /// jpSelItems starts null and notifies only when the list reference is replaced.
        /// </summary>
        public List<StrcutZbclb> jpSelItems
        {
            get { return jpSelectionBuffer; }
            set
            {
                jpSelectionBuffer = value;
                PropertyHasChanged("jpSelItems");
            }
        }

        List<StrcutZbclb> ceSelectionBuffer = null;
        /// <summary>
        /// ceSelitems starts null and notifies only when replaced.
        /// </summary>
        public List<StrcutZbclb> ceSelitems
        {
            get { return ceSelectionBuffer; }
            set { ceSelectionBuffer = value; PropertyHasChanged("ceSelitems"); }

        }

        List<StrcutZbclb> zsSelectionBuffer = null;
        /// <summary>
        /// zsSelitems starts null and notifies only when replaced.
        /// </summary>
        public List<StrcutZbclb> zsSelitems
        {
            get { return zsSelectionBuffer; }
            set { zsSelectionBuffer = value; PropertyHasChanged("zsSelitems"); }
        }

        //指标分析选择的变量
        #region //指标控制变量
        /// <summary>
        /// 指标控制变量
        /// </summary>
        private Visibility zgEditVisibility = Visibility.Collapsed;
        /// <summary>
        /// These three tab flags start Collapsed, which removes the tab content from layout.
        /// </summary>
        public Visibility ZgTabHidden
        {
            get { return zgEditVisibility; }
            set { zgEditVisibility = value; PropertyHasChanged("ZgTabHidden"); }
        }

        private Visibility jgEditVisibility = Visibility.Collapsed;
        /// <summary>
        /// JgTabHidden reads and writes jgEditVisibility.
        /// </summary>
        public Visibility JgTabHidden
        {
            get { return jgEditVisibility; }
            set { jgEditVisibility = value; PropertyHasChanged("JgTabHidden"); }
        }

        private Visibility jpEditVisibility = Visibility.Collapsed;
        /// <summary>
        /// CeTabHidden reads and writes jpEditVisibility.
        /// </summary>
        public Visibility CeTabHidden
        {
            get { return jpEditVisibility; }
            set { jpEditVisibility = value; PropertyHasChanged("CeTabHidden"); }
        }

        /// <summary>
        /// Has no initializer, so it holds Visibility's zero value, Visible, not Collapsed like its
        /// neighbours.
        /// </summary>
        private Visibility ceEditVisibility;
        /// <summary>
        /// Has no initializer either, so it also holds Visible.
        /// </summary>
        private Visibility zsEditVisibility;
        #endregion.

        /// <summary>
        /// These five collections have no initializer and stay null until assigned.
        /// </summary>
        private ObservableCollection<StrcutZbclb> zgZbclCollection;
        private ObservableCollection<StrcutZbclb> jgZbclCollection;
        private ObservableCollection<StrcutZbclb> jpZbclCollection;
        private ObservableCollection<StrcutZbclb> ceZbclCollection;
        private ObservableCollection<StrcutZbclb> zsZbclCollection;
        #endregion

        /// <summary>
        /// bolDyState is a public flag that starts false and raises no notification.
        /// </summary>
        public bool bolDyState = false;
        //记录修改前的字符
        protected string OldString;
        //记录被修改的指标分析
        /// <summary>
        /// 记录被修改的综合指标的虚拟指标的单位工程
        /// </summary>
        public StrcutZbclb PreviousMainMaterial=null;
        /// <summary>
        /// 记录被修改的专业指标的虚拟指标的单位工程
        /// </summary>
        public StrcutZbclb OldCecl=null;
        /// <summary>
        /// OldZscl is a public snapshot field that starts null; writing it notifies nothing.
        /// </summary>
        public StrcutZbclb OldZscl = null;
        /// <summary>
        /// 单位工程指标汇总个数
        /// </summary>
        public Dictionary<string, int> DwgcZbclCount;
        #region   辅助类
        /// <summary>
        /// Starts null, so it must be assigned before it is used as a brush.
        /// </summary>
        private  System.Windows.Media.Brush highlightBrush = null;

        /// <summary>
        /// Starts null; adding to it requires creating the list first.
        /// </summary>
        List<string> pendingGuidList = null;

        /// <summary>
        /// salesDataCollection starts null until assigned.
        /// </summary>
        private ObservableCollection<Rcjhz.SalesData> salesDataCollection;
        /// <summary>
        /// This and the three name fields below start null, not empty; string comparisons against
        /// them must allow for null.
        /// </summary>
        private string lastZgName;
        private string lastJgName;
        private string lastCeName;
        private string lastZsName;
        #endregion
    }
}
