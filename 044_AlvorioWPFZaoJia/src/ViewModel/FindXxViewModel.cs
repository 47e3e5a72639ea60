using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Controls;
using System.Diagnostics;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using System.Windows.Input;
using C1.WPF.FlexGrid;
using System.Windows.Documents;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Interface;
using System.Windows.Threading;
using Alvorio.WPF.ZaoJia.Core.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>
    /// 查询信息ViewModel
    /// </summary>
    public partial class FindXxViewModel : ModelBase, IMvvmData ,IDisposable
    {
        private string _tagGuid;
        /// <summary>
        /// Plain stored tag. Nothing in this class reads it.
        /// </summary>
        public string tagGuid
        {
            get { return _tagGuid; }
            set { _tagGuid = value; }
        }

        #region 数据源定义

        //项目信息相关
        private ZaoJia_Property _CurrentGcxx;
        public ZaoJia_Property CurrentGcxx
        {
            // Read-only. _CurrentGcxx is not assigned in this class's shown members.
            get { return _CurrentGcxx; }
        }

        private FindXx _FindXxInfo;
        /// <summary>
        /// 查询信息
        /// </summary>
        public FindXx FindXxInfo
        {
            // Plain backing-field property: assigning it raises no change notification here, the
            // same as the other list and selection properties in this class.
            set { _FindXxInfo = value; }
            get { return _FindXxInfo; }
        }

        #region 窗体框架
        /// <summary>
        /// Raised with the query information when the selection is to be inserted. Nothing in this
        /// class raises it, so subscribers depend on derived classes.
        /// </summary>
        public event EventHandler<FindXx> FindXxInsertHander;

        private int _tabCzxxSelectedIndex;
        /// <summary>
        /// 打开界面时默认选中项
        /// </summary>
        public int tabCzxxSelectedIndex
        {
            set { _tabCzxxSelectedIndex = value; }
            get { return _tabCzxxSelectedIndex; }
        }

        #region 清单搜索
        /// <summary>
        /// 定额清单树数据源
        /// </summary>
        protected List<BillItem> ListQdTree_Tmp;
        private List<BillItem> _ListQdTree;
        /// <summary>
        /// 定额清单树数据源
        /// </summary>
        public List<BillItem> ListQdTree
        {
            set { _ListQdTree = value; }
            get { return _ListQdTree; }
        }

        private BillItem _QdxmTreeSel;
        /// <summary>
        /// 定额清单树选择行
        /// </summary>
        public BillItem QdxmTreeSel
        {
            set { _QdxmTreeSel = value; }
            get { return _QdxmTreeSel; }
        }

        private List<BillItem> _ListQdxmMx;
        /// <summary>
        /// 清单定额明细
        /// </summary>
        public List<BillItem> ListQdxmMx
        {
            set { _ListQdxmMx = value; }
            get { return _ListQdxmMx; }
        }

        private BillItem _QdxmMxSel;
        /// <summary>
        /// 清单定额明细选择项
        /// </summary>
        public BillItem QdxmMxSel
        {
            set { _QdxmMxSel = value; }
            get { return _QdxmMxSel; }
        }

        /// <summary>
        /// 进入打开一级的编码标识 为了不打开二级
        /// </summary>
        public bool IsQdDeTree;
        #endregion

        #region 定额搜索
        /// <summary>
        /// 定额树数据源
        /// </summary>
        private List<ZaoJia_De_Detree> _ListDetree;
        /// <summary>
        /// 定额树数据源
        /// </summary>
        public List<ZaoJia_De_Detree> ListDetree
        {
            set { _ListDetree = value; }
            get { return _ListDetree; }
        }

        private ZaoJia_De_Detree _DetreeSel;
        /// <summary>
        /// 定额树选择行
        /// </summary>
        public ZaoJia_De_Detree DetreeSel
        {
            set { _DetreeSel = value; }
            get { return _DetreeSel; }
        }

        private List<CostUnitPrice> _ListDeMx;
        /// <summary>
        /// 定额明细
        /// </summary>
        public List<CostUnitPrice> ListDeMx
        {
            set { _ListDeMx = value; }
            get { return _ListDeMx; }
        }

        private CostUnitPrice _DeMxSel;
        /// <summary>
        /// 定额明细选择行
        /// </summary>
        public CostUnitPrice DeMxSel
        {
            set 
            {
                // Only stores the value. No change notification is raised from this setter, so
                // bound views do not refresh on assignment unless something else notifies them.
                _DeMxSel = value;
            }
            get { return _DeMxSel; }
        }

        /// <summary>
        /// Filled only by fgQdSelItems. It stays null until that method has run once.
        /// </summary>
        protected List<BillItem> LstQdxmMxSel;
        /// <summary>
        /// Filled only by fgDeSelItems. It stays null until the first call, and after that it is
        /// cleared and reused instead of replaced.
        /// </summary>
        public List<CostUnitPrice> LstDeMxSel;
        #endregion

        #region 人材机搜索
        /// <summary>
        /// 人材机树数据源
        /// </summary>
        private List<ZaoJia_De_RcjTree> _ListRcjTree;
        /// <summary>
        /// 人材机树数据源
        /// </summary>
        public List<ZaoJia_De_RcjTree> ListRcjTree
        {
            set { _ListRcjTree = value; }
            get { return _ListRcjTree; }
        }

        private ZaoJia_De_RcjTree _RcjTreeSel;
        /// <summary>
        /// 人材机树选择行
        /// </summary>
        public ZaoJia_De_RcjTree RcjTreeSel
        {
            set { _RcjTreeSel = value; }
            get { return _RcjTreeSel; }
        }

        private List<ZaoJia_De_RcjMx> _ListRcjMx;
        /// <summary>
        /// 人材机明细
        /// </summary>
        public List<ZaoJia_De_RcjMx> ListRcjMx
        {
            set { _ListRcjMx = value; }
            get { return _ListRcjMx; }
        }

        private ZaoJia_De_RcjMx _RcjMxSel;
        /// <summary>
        /// 人材机明细选择行
        /// </summary>
        public ZaoJia_De_RcjMx RcjMxSel
        {
            set { _RcjMxSel = value; }
            get { return _RcjMxSel; }
        }

        /// <summary>
        /// Filled only by fgRcjSelItems. It stays null until the first call and is reused
        /// afterwards.
        /// </summary>
        public List<ZaoJia_De_RcjMx> LstRcjMxSel;
        #endregion

        #region 配比搜索
        /// <summary>
        /// 清单配比树数据源
        /// </summary>
        private List<ZaoJia_De_RcjTree> _ListPbTree;
        /// <summary>
        /// 清单配比树数据源
        /// </summary>
        public List<ZaoJia_De_RcjTree> ListPbTree
        {
            set { _ListPbTree = value; }
            get { return _ListPbTree; }
        }

        private ZaoJia_De_RcjTree _PbTreeSel;
        /// <summary>
        /// 清单配比树选择行
        /// </summary>
        public ZaoJia_De_RcjTree PbTreeSel
        {
            set { _PbTreeSel = value; }
            get { return _PbTreeSel; }
        }

        private List<ZaoJia_De_RcjMx> _ListPbMx;
        /// <summary>
        /// 材料配比明细
        /// </summary>
        public List<ZaoJia_De_RcjMx> ListPbMx
        {
            set { _ListPbMx = value; }
            get { return _ListPbMx; }
        }

        private ZaoJia_De_RcjMx _PbMxSel;
        /// <summary>
        /// 材料配比明细选择行
        /// </summary>
        public ZaoJia_De_RcjMx PbMxSel
        {
            set { _PbMxSel = value; }
            get { return _PbMxSel; }
        }
        #endregion

        #region 我的材料搜索
        /// <summary>
        /// 人材机树数据源
        /// </summary>
        private List<ZaoJia_De_RcjTree> _ListMyClRcjTree;
        /// <summary>
        /// 人材机树数据源
        /// </summary>
        public List<ZaoJia_De_RcjTree> ListMyClRcjTree
        {
            set { _ListMyClRcjTree = value; }
            get { return _ListMyClRcjTree; }
        }

        private ZaoJia_De_RcjTree _MyClRcjTreeSel;
        /// <summary>
        /// 人材机树选择行
        /// </summary>
        public ZaoJia_De_RcjTree MyClRcjTreeSel
        {
            set { _MyClRcjTreeSel = value; }
            get { return _MyClRcjTreeSel; }
        }

        private List<ZaoJia_De_RcjMx> _ListMyRcjMx;
        /// <summary>
        /// 人材机明细
        /// </summary>
        public List<ZaoJia_De_RcjMx> ListMyRcjMx
        {
            set { _ListMyRcjMx = value; }
            get { return _ListMyRcjMx; }
        }

        private ZaoJia_De_RcjMx _MyRcjMxSel;
        /// <summary>
        /// 人材机明细选择行
        /// </summary>
        public ZaoJia_De_RcjMx MyRcjMxSel
        {
            set { _MyRcjMxSel = value; }
            get { return _MyRcjMxSel; }
        }

        private List<MyCl_PbCl> _ListMyPbCl;
        /// <summary>
        /// 单个渠道下的每个人材机的配比材料
        /// </summary>
        public List<MyCl_PbCl> ListMyPbCl
        {
            get { return _ListMyPbCl;}
            set { _ListMyPbCl=value;}
        }

        /// <summary>
        /// Flag that marks the "my materials" source. It is a public field, so it can be set from
        /// outside without notification.
        /// </summary>
        public bool IsMYCl;
        #endregion

        #region 云 - 国人库
        /// <summary>
        /// 数据 - 国人库-云人材机 原始数据
        /// </summary>
        public string RcjGrkPath;
        /// <summary>
        /// 数据 - 国人库-云人材机 云版本号
        /// </summary>
        public string YunRcjBbh_Grkj;
        /// <summary>
        /// 数据 - 国人库-云人材机 用户标识
        /// </summary>
        public string YunRcjUserGuid_Grkj;
        /// <summary>
        /// 数据 - 国人库-云人材机 云人材机树-数据集合   用于搜索
        /// </summary>
        public List<CloudData_Zj_Rcj> AllYRcj_Grkj;
        /// <summary>
        /// 服务器 - 国人库-云人材机 云人材机树 数据源
        /// </summary>
        private ObservableCollection<CloudData_Zj_Rcj> _YRcjTreeItems_Grkj;
        /// <summary>
        /// 服务器 - 国人库-云人材机 云人材机树 数据源
        /// </summary>
        public ObservableCollection<CloudData_Zj_Rcj> YRcjTreeItems_Grkj
        {
            set { _YRcjTreeItems_Grkj = value; }
            get { return _YRcjTreeItems_Grkj; }
        }
        /// <summary>
        /// 服务器 - 国人库-云人材机 云人材机树 选择节点
        /// </summary>
        private CloudData_Zj_Rcj _SelYRcjTree_Grkj;
        /// <summary>
        /// 服务器 - 国人库-云人材机 云人材机树 选择节点
        /// </summary>
        public CloudData_Zj_Rcj SelYRcjTree_Grkj
        {
            set { _SelYRcjTree_Grkj = value; }
            get { return _SelYRcjTree_Grkj; }
        }

        /// <summary>
        /// 服务器 - 国人库-云人材机 集合
        /// </summary>
        protected List<ActionRecord> lstYRcjMx;
        /// <summary>
        /// 服务器 - 国人库-云人材机  - 明细数据源
        /// </summary>
        private ObservableCollection<CloudData_Zj_Rcj> _ListYRcjMx_Grkj;
        /// <summary>
        /// 服务器 - 国人库-云人材机  - 明细数据源
        /// </summary>
        public ObservableCollection<CloudData_Zj_Rcj> ListYRcjMx_Grkj
        {
            set { _ListYRcjMx_Grkj = value; }
            get { return _ListYRcjMx_Grkj; }
        }
        /// <summary>
        /// 服务器 - 国人库-云人材机  - 明细选择项 
        /// </summary>
        private CloudData_Zj_Rcj _YRcjMxSel_Grkj;
        /// <summary>
        /// 服务器 - 国人库-云人材机  - 明细选择项
        /// </summary>
        public CloudData_Zj_Rcj YRcjMxSel_Grkj
        {
            set { _YRcjMxSel_Grkj = value; }
            get { return _YRcjMxSel_Grkj; }
        }

        private string _StateTxtYunYRcj_Grkj;
        /// <summary>
        /// 服务器 - 国人库-云人材机 状态提示文字
        /// </summary>
        public string StateTxtYunYRcj_Grkj
        {
            set { _StateTxtYunYRcj_Grkj = value; }
            get { return _StateTxtYunYRcj_Grkj; }
        }
        #endregion

        #region 云 - 企业库
        /// <summary>
        /// 数据 - 个人库-云人材机 原始数据
        /// </summary>
        public string RcjQykPath;
        /// <summary>
        /// 数据 - 个人库-云人材机 云版本号
        /// </summary>
        public string YunRcjBbh_Qykj;
        /// <summary>
        /// 数据 - 个人库-云人材机 用户标识
        /// </summary>
        public string YunRcjUserGuid_Qykj;
        /// <summary>
        /// 数据 - 个人库-云人材机 云人材机树 数据集合   用于搜索
        /// </summary>
        public List<CloudData_Zj_Rcj> AllYRcj_Qykj;
        /// <summary>
        /// 服务器 - 个人库-云人材机 云人材机树 数据源
        /// </summary>
        private ObservableCollection<CloudData_Zj_Rcj> _YRcjTreeItems_Qykj;
        /// <summary>
        /// 服务器 - 个人库-云人材机 云人材机树 数据源
        /// </summary>
        public ObservableCollection<CloudData_Zj_Rcj> YRcjTreeItems_Qykj
        {
            set { _YRcjTreeItems_Qykj = value; }
            get { return _YRcjTreeItems_Qykj; }
        }
        /// <summary>
        /// 服务器 - 个人库-云人材机 云人材机树 选择节点
        /// </summary>
        private CloudData_Zj_Rcj _SelYRcjTree_Qykj;
        /// <summary>
        /// 服务器 - 个人库-云人材机 云人材机树 选择节点
        /// </summary>
        public CloudData_Zj_Rcj SelYRcjTree_Qykj
        {
            set { _SelYRcjTree_Qykj = value; }
            get { return _SelYRcjTree_Qykj; }
        }
        /// <summary>
        /// 服务器 - 个人库-云人材机 集合
        /// </summary>
        protected List<ActionRecord> lstMyClkMx;
        /// <summary>
        /// 服务器 - 个人库-云人材机  - 明细数据源
        /// </summary>
        private ObservableCollection<CloudData_Zj_Rcj> _ListYRcjMx_Qykj;
        /// <summary>
        /// 服务器 - 个人库-云人材机  - 明细数据源
        /// </summary>
        public ObservableCollection<CloudData_Zj_Rcj> ListYRcjMx_Qykj
        {
            set { _ListYRcjMx_Qykj = value; }
            get { return _ListYRcjMx_Qykj; }
        }
        /// <summary>
        /// 服务器 - 个人库-云人材机  - 明细选择项 
        /// </summary>
        private CloudData_Zj_Rcj _YRcjMxSel_Qykj;
        /// <summary>
        /// 服务器 - 个人库-云人材机  - 明细选择项
        /// </summary>
        public CloudData_Zj_Rcj YRcjMxSel_Qykj
        {
            set { _YRcjMxSel_Qykj = value; }
            get { return _YRcjMxSel_Qykj; }
        }

        private string _StateTxtYunYRcj_Qykj;
        /// <summary>
        /// 服务器 - 个人库-云人材机 状态提示文字
        /// </summary>
        public string StateTxtYunYRcj_Qykj
        {
            set { _StateTxtYunYRcj_Qykj = value; }
            get { return _StateTxtYunYRcj_Qykj; }
        }

        /// <summary>
        /// Flag that chooses between the national cloud library and the enterprise cloud library
        /// members below.
        /// </summary>
        public bool isGrkjOrQykj;
        #endregion

        #region 界面布局控件
        /// <summary>
        /// 云的文本状态的颜色显示
        /// </summary>
        private System.Windows.Media.Brush _ColorTs;
        /// <summary>
        /// 云的文本状态的颜色显示
        /// </summary>
        public System.Windows.Media.Brush ColorTs
        {
            set { _ColorTs = value; }
            get { return _ColorTs; }
        }


        /// <summary>
        /// 界面上指标卡的显示判断是否显示清单
        /// </summary>
        private Visibility _qdTabVis;
        /// <summary>
        /// 界面上指标卡的显示判断是否显示清单
        /// </summary>
        public Visibility qdTabVis
        {
            set { _qdTabVis = value; }
            get { return _qdTabVis; }
        }
        /// <summary>
        /// 界面上指标卡的显示判断是否显示定额
        /// </summary>
        private Visibility _deTabVis;
        /// <summary>
        /// 界面上指标卡的显示判断是否显示定额
        /// </summary>
        public Visibility deTabVis
        {
            set { _deTabVis = value; }
            get { return _deTabVis; }
        }
        /// <summary>
        /// 界面上指标卡的显示判断是否显示材料
        /// </summary>
        private Visibility _rcjTabVis;
        /// <summary>
        /// 界面上指标卡的显示判断是否显示材料
        /// </summary>
        public Visibility rcjTabVis
        {
            set { _rcjTabVis = value; }
            get { return _rcjTabVis; }
        }
        /// <summary>
        /// 界面上指标卡的显示判断是否显示配比
        /// </summary>
        private Visibility _pbTabVis;
        /// <summary>
        /// 界面上指标卡的显示判断是否显示配比
        /// </summary>
        public Visibility pbTabVis
        {
            set { _pbTabVis = value; }
            get { return _pbTabVis; }
        }
        /// <summary>
        /// 界面上指标卡的显示判断是否我的配比
        /// </summary>
        private Visibility _myClkTabVis;
        /// <summary>
        /// 界面上指标卡的显示判断是否我的配比
        /// </summary>
        public Visibility myClkTabVis
        {
            set { _myClkTabVis = value; }
            get { return _myClkTabVis; }
        }
        /// <summary>
        /// 界面上指标卡的显示判断是否显示云人材机
        /// </summary>
        private Visibility _yrcjTabVis;
        /// <summary>
        /// 界面上指标卡的显示判断是否显示云人材机
        /// </summary>
        public Visibility yrcjTabVis
        {
            set { _yrcjTabVis = value; }
            get { return _yrcjTabVis; }
        }

        /// <summary>
        /// Public field with no logic here. Derived classes decide what a first load means.
        /// </summary>
        public bool FirstLoad;
        #endregion

        #region 清单搜索
        /// <summary>
        /// 土类别 列表 数据源
        /// </summary>
        private List<string> _ListTld;
        /// <summary>
        /// 土类别 列表 数据源
        /// </summary>
        public List<string> ListTld
        {
            set { _ListTld = value; }
            get { return _ListTld; }
        }

        private string _TldSel;
        /// <summary>
        /// 土类别 列表 选择项
        /// </summary>
        public string TldSel
        {
            set { _TldSel = value; }
            get { return _TldSel; }
        }

        /// <summary>
        /// 设计场地 列表 数据源
        /// </summary>
        private List<string> _ListSnqd;
        /// <summary>
        /// 设计场地 列表 数据源
        /// </summary>
        public List<string> ListSnqd
        {
            set { _ListSnqd = value; }
            get { return _ListSnqd; }
        }

        private string _SnqdSel;
        /// <summary>
        /// 设计场地 列表 选择项
        /// </summary>
        public string SnqdSel
        {
            set { _SnqdSel = value; }
            get { return _SnqdSel; }
        }

        /// <summary>
        /// 海拔 列表 数据源
        /// </summary>
        private List<string> _ListHntqd;
        /// <summary>
        /// 海拔 列表 数据源
        /// </summary>
        public List<string> ListHntqd
        {
            set { _ListHntqd = value; }
            get { return _ListHntqd; }
        }

        private string _HntqdSel;
        /// <summary>
        /// 海拔 列表 选择项
        /// </summary>
        public string HntqdSel
        {
            set { _HntqdSel = value; }
            get { return _HntqdSel; }
        }

        /// <summary>
        /// 类型 列表 数据源
        /// </summary>
        private List<string> _ListLj;
        /// <summary>
        /// 类型 列表 数据源
        /// </summary>
        public List<string> ListLj
        {
            set { _ListLj = value; }
            get { return _ListLj; }
        }

        private string _LjSel;
        /// <summary>
        /// 类型 列表 选择项
        /// </summary>
        public string LjSel
        {
            set { _LjSel = value; }
            get { return _LjSel; }
        }

        /// <summary>
        /// 施工方法 列表 数据源
        /// </summary>
        private List<string> _ListSls;
        /// <summary>
        /// 施工方法 列表 数据源
        /// </summary>
        public List<string> ListSls
        {
            set { _ListSls = value; }
            get { return _ListSls; }
        }

        private string _SlsSel;
        /// <summary>
        /// 施工方法 列表 选择项
        /// </summary>
        public string SlsSel
        {
            set { _SlsSel = value; }
            get { return _SlsSel; }
        }

        /// <summary>
        /// 井回别  列表 数据源
        /// </summary>
        private List<string> _ListPhb;
        /// <summary>
        /// 井回别  列表 数据源
        /// </summary>
        public List<string> ListPhb
        {
            set { _ListPhb = value; }
            get { return _ListPhb; }
        }

        private string _PhbSel;
        /// <summary>
        /// 井回别  列表 选择项
        /// </summary>
        public string PhbSel
        {
            set { _PhbSel = value; }
            get { return _PhbSel; }
        }

        /// <summary>
        /// 坑深 列表 数据源
        /// </summary>
        private List<string> _ListSjbh;
        /// <summary>
        /// 坑深 列表 数据源
        /// </summary>
        public List<string> ListSjbh
        {
            set { _ListSjbh = value; }
            get { return _ListSjbh; }
        }

        private string _SjbhSel;
        /// <summary>
        /// 坑深 列表 选择项
        /// </summary>
        public string SjbhSel
        {
            set { _SjbhSel = value; }
            get { return _SjbhSel; }
        }
        #endregion

        /// <summary>
        /// Exposed read-only, but the backing field is never assigned in this class, so it stays
        /// null unless a derived class fills it.
        /// </summary>
        Alvorio.WPF.ZaoJia.Core.YssFunctions _yssFunctions;
        public Alvorio.WPF.ZaoJia.Core.YssFunctions yssFunctions
        {
            get { return _yssFunctions; }
        }

        /// <summary>
        /// Private and never assigned in this class, so the property always returns null here.
        /// </summary>
        FzFunctionsCore _FzFunctionsCore;
        private FzFunctionsCore fzFunctionsCore
        {
            get { return _FzFunctionsCore; }
        }

        /// <summary>
        /// Protected read-only access. The field is not set in the constructor, so it stays null
        /// unless a derived class assigns it.
        /// </summary>
        Alvorio.WPF.ZaoJia.Core.CommonFunctions _commonFunctions;
        protected Alvorio.WPF.ZaoJia.Core.CommonFunctions commonFunctions
        {
            get { return _commonFunctions; }
        }

        /// <summary>
        /// Public field set by callers while a search runs. Nothing in the base class reads it.
        /// </summary>
        public bool IsSearchIng;
        #endregion

        #region 关联定额数据源
        /// <summary>
        /// 关联定额
        /// </summary>
        private List<DeList> _DeList;
        public List<DeList> DeList
        {
            get { return _DeList; }
            set { _DeList = value; }
        }

        private DeList _SelDek;
        public DeList SelDek
        {
            get { return _SelDek; }
            set { _SelDek = value; }
        }
        #endregion

        #endregion

        #region 数据加载

        /// <summary>
        /// 首次加载数据
        /// </summary>
        /// <param name="findXx">查询信息</param>
        /// <param name="IsQdDeTree">进入打开一级的编码标识</param>
        public virtual void LoadData(FindXx findXx, bool IsQdDeTree)
        {
        }
        /// <summary>
        /// 显示定额树
        /// </summary>
        public virtual void DisplayDeTree(string NeedPosBh)
        {
        }

        /// <summary>
        /// 显示清单树
        /// </summary>
        public virtual void DisplayQdTree(string qdgf, int Qdlb, int Cslb, string NeedPosBh)
        {
        }

        /// <summary>
        /// 显示人材机树
        /// </summary>
        public virtual void DisplayRcjTree(string NeedPosBh)
        {
        }

        /// <summary>
        /// 显示我的材料树
        /// </summary>
        protected virtual void DisplayMyClkTree(string NeedPosBh)
        {
        }
        /// <summary>
        /// Empty virtual hook for the mix-ratio tree. It has no doc comment of its own; NeedPosBh
        /// is the code to position on.
        /// </summary>
        protected virtual void DisplayRcjTreePB(string NeedPosBh)
        {
        }

        /// <summary>
        /// 批量选中清单
        /// </summary>
        public void fgQdSelItems(System.Collections.IList _SelItems)
        {
            // The list is created only on first use and cleared afterwards, so a call with no
            // selected rows leaves it empty rather than null.
            if (LstQdxmMxSel == null)
                LstQdxmMxSel = new List<BillItem>();
            else
                LstQdxmMxSel.Clear();

            for (int i = 0; i < _SelItems.Count; i++)
            {
                // Each selected row must be a BillItem. The cast yields null for anything else,
                // and reading Bm from null throws.
                BillItem item = _SelItems[i] as BillItem;
                // Rows whose code is null, empty or whitespace are skipped, which keeps empty
                // placeholder rows out of the selection. Grid order is kept. Duplicates are not
                // removed.
                if (!string.IsNullOrWhiteSpace(item.Bm))
                    LstQdxmMxSel.Add(item);
            }
        }

        /// <summary>
        /// 批量选中定额
        /// </summary>
        public void fgDeSelItems(System.Collections.IList _SelItems)
        {
            if (LstDeMxSel == null)
                LstDeMxSel = new List<CostUnitPrice>();
            else
                LstDeMxSel.Clear();

            for (int i = 0; i < _SelItems.Count; i++)
            {
                // Each selected row must be a CostUnitPrice. Any other type becomes null here and
                // fails on the Bm read.
                CostUnitPrice item = _SelItems[i] as CostUnitPrice;
                if (!string.IsNullOrWhiteSpace(item.Bm))
                    LstDeMxSel.Add(item);
            }
        }

        /// <summary>
        /// 批量选中人材机
        /// </summary>
        public void fgRcjSelItems(System.Collections.IList _SelItems)
        {
            if (LstRcjMxSel == null)
                LstRcjMxSel = new List<ZaoJia_De_RcjMx>();
            else
                LstRcjMxSel.Clear();

            for (int i = 0; i < _SelItems.Count; i++)
            {
                // Each selected row must be a ZaoJia_De_RcjMx. Any other type becomes null and
                // fails on the Bm read.
                ZaoJia_De_RcjMx item = _SelItems[i] as ZaoJia_De_RcjMx;
                if (!string.IsNullOrWhiteSpace(item.Bm))
                    LstRcjMxSel.Add(item);
            }
        }

        /// <summary>
        /// 加载定额清单树选项
        /// </summary>
        public virtual void fgQdzj_SelectionChanged()
        {
        }
        /// <summary>
        /// 加载定额树选项
        /// </summary>
        public virtual void fgDezj_SelectionChanged()
        {
        }
        /// <summary>
        /// 加载人材机树选项
        /// </summary>
        public virtual void fgRcjzj_SelectionChanged()
        {
        }
        /// <summary>
        /// 加载配比树数据
        /// </summary>
        public void fgPbTree_SelectionChanged()
        {
            
        }

        /// <summary>
        /// 加载我的材料树数据
        /// </summary>
        public void fgRcjMyCL_SelectionChanged()
        {

        }
        /// <summary>
        /// Empty in the base class and not virtual, so a derived class cannot override it. It can
        /// only hide it.
        /// </summary>
        public void fgMyRcjmx_SelectionChanged()
        {
            
        }

        /// <summary>
        /// 递归获取所有相关的材料
        /// </summary>
        /// <param name="dek"></param>
        /// <param name="Orders"></param>
        /// <param name="lstZcl"></param>
        private void SearchClInZc(ActionRecord dek, ref int Orders, List<ActionRecord> lstZcl)
        {
            // Fetches the direct children of dek from the current project's tree, looked up by
            // dek's Lb and Bm. A null or empty result ends this branch of the recursion.
            List<ActionRecord> lstDec = Alvorio.WPF.ZaoJia.Core.YssCqsFunction.DeMx_ByFLbhAndFBm(Alvorio.WPF.ZaoJia.Core.TreeParameter.CurrentGcxx, dek.Lb, dek.Bm);
            if (lstDec != null && lstDec.Count > 0)
            {
                try
                {
                    foreach (ActionRecord item in lstDec)
                    {
                        // Orders is passed by ref, but nothing in this method changes it, so every
                        // descendant gets the caller's value unless the lookup changes it.
                        item.Orders = Orders;
                        // Links each child to its parent through the parent's id, so the flattened
                        // list can be rebuilt into a tree.
                        item.Fzh = dek.id;
                        // Adds the child before recursing, so lstZcl is filled depth-first in
                        // pre-order, with each parent ahead of its own descendants.
                        lstZcl.Add(item);
                        // Each level has its own try block, so a failure deep in the tree is
                        // reported at that level and its siblings above still run. Items added
                        // before the failure stay in lstZcl.
                        SearchClInZc(item, ref Orders, lstZcl);
                    }
                }
                catch (Exception ex)
                {
                    // Shows the message plus the stack trace instead of rethrowing, so the caller
                    // always gets back whatever was collected up to that point.
                    System.Windows.MessageBox.Show(ex.Message + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// 转换成工程材料
        /// 主要是给云材料的时候使用
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private ActionRecord Copy2YRcj(ZaoJia_De_RcjMx item)
        {
            // Thin wrapper so the instance methods can convert a detail row with the shared static
            // conversion in CommonFunctions.
            return Alvorio.WPF.ZaoJia.Core.CommonFunctions.Copy2YRcj(item);
        }

        #region 云材料
        /// <summary>
        /// 国人库 - 加载云人材机
        /// </summary>
        public void LoadYRcj_Grkj()
        {
            
        }

        /// <summary>
        /// 国人库 - 加载云人材机树
        /// </summary>
        public void LoadYRcjTree_Grkj()
        {

        }
        /// <summary>
        /// 选中节点事件 - 选中云人材机 - 国人库
        /// </summary>
        public virtual void fgYRcjTree_Grkj_SelectionChanged()
        {
        }

        /// <summary>
        /// 整理清单时，使用到 - 上传模式 - 国人库
        /// </summary>
        public void UpRcjBtn_Grkj_Click()
        {
        }

        /// <summary>
        /// 云材料的判断方式 - 国人库
        /// </summary>
        /// <param name="obj"></param>
        public void isUpYRcj_Grkj(object obj)
        {
        }
        #endregion

        #region 云材料 - 企业库
        /// <summary>
        /// 企业库 - 加载云人材机
        /// </summary>
        public void LoadYRcj_Qykj()
        {

        }

        /// <summary>
        /// 企业库 - 加载云人材机树
        /// </summary>
        public virtual void LoadYRcjTree_Qykj()
        {

        }
        /// <summary>
        /// 选中节点事件 - 选中云人材机 - 企业库
        /// </summary>
        public virtual void fgYRcjTree_Qykj_SelectionChanged()
        {
        }
        /// <summary>
        /// 整理清单时，使用到 - 上传模式 - 企业库
        /// </summary>
        public void UpRcjBtn_Qykj_Click()
        {
        }

        /// <summary>
        /// 云材料的判断方式 - 企业库
        /// </summary>
        /// <param name="obj"></param>
        public void isUpYRcj_Qykj(object obj)
        {
           
        }
        #endregion

        #endregion

        #region 搜索指引

        /// <summary>
        /// 父级指引
        /// </summary>
        private void SearchBhAndFz(string cfgs)
        {
        }

        /// <summary>
        /// 清单树定位
        /// </summary>
        protected virtual void QdTreeDoPos(string bh)
        {
        }

        /// <summary>
        /// 父级指引
        /// </summary>
        private void SearchBhAndZp(string cfgs, string jsGl)
        {
        }

        /// <summary>
        /// 子级指引
        /// </summary>
        private void SearchBhAndZj(string flbh)
        {
        }

        private void SearchRcjZj(string flbh)
        {
        }

        private void SearchPbZj(string flbh)
        {
        }

        private void PosDeTree()
        {
        }

        private void PosRcjTree()
        {
        }
        #endregion

        #region 事件：按钮事件（引用）

        /// <summary>
        /// 加载清单树选项
        /// </summary>
        public bool btnFs_Click()
        {
            // The base implementation does nothing and reports success. Derived view models supply
            // the behaviour.
            return true;
        }

        /// <summary>
        /// 加载清单树选项
        /// </summary>
        public bool btnReplace_Click()
        {
            // The base implementation always returns true without changing the project.
            return true;
        }

        /// <summary>
        /// 清单 - 双击事件
        /// </summary>
        public bool fgQd_DoubleClick()
        {
            return true;
        }

        /// <summary>
        /// 清单 - 双击事件
        /// </summary>
        public bool fgDe_DoubleClick()
        {
            return true;
        }

        /// <summary>
        /// 清单 - 双击事件
        /// </summary>
        public bool fgRcj_DoubleClick()
        {
            return true;
        }

        /// <summary>
        /// 配比双击 - 事件
        /// </summary>
        public bool fgPB_DoubleClick()
        {
            return true;
        }

        /// <summary>
        /// 配比 - 双击事件
        /// </summary>
        public bool FgMyRcjmx_DoubleClick()
        {
            return true;
        }

        /// <summary>
        /// 云材料 - 双击 - 国人库
        /// </summary>
        /// <returns></returns>
        public bool fgYRcj_Grkj_DoubleClick()
        {
            return true;
        }

        /// <summary>
        /// 云材料 - 双击 - 企业库
        /// </summary>
        /// <returns></returns>
        public bool fgYRcj_Qykj_DoubleClick()
        {
            return true;
        }

        /// <summary>
        /// - 发送到项目
        /// </summary>
        protected virtual bool Send()
        {
            // The base Send does nothing and always returns true. Overrides decide what is written
            // to the project and whether it succeeded.
            return true;
        }

        /// <summary>
        /// - 替换选中内容
        /// </summary>
        protected virtual bool Replace()
        {
            // The base Replace does nothing and always returns true. Overrides must perform the
            // replacement of the selected content.
            return true;
        }
        #endregion

        #region 组成人材机变更直接PB

        /// <summary>
        /// Empty in the base class. enumThOrFs selects between replace and send.
        /// </summary>
        public void CxRcjMxAndPbf(ZaoJia_De_RcjMx rcjMx, EnumThOrFs enumThOrFs)
        { 
        }
        #endregion

        /// <summary>
        /// Empty in the base class. QdOrDe selects between bill and quota information.
        /// </summary>
        public void GetQdOrDeImformation(bool QdOrDe, EnumThOrFs enumThOrFs) 
        {
        }

        #region 综合查询 - 简单匹配查询
        /// <summary>
        /// 回车键 - 显示简单匹配查询
        /// </summary>
        public void KeyUpSearch(Alvorio.WPF.ZaoJia.Common.Controls.SearchBox SearchBox, System.Windows.Input.KeyEventArgs e)
        { 
        }

        /// <summary>
        /// 搜索事件
        /// </summary>
        public void Search(Alvorio.WPF.ZaoJia.Common.Controls.SearchBox SearchBox)
        {
        }
        /// <summary>
        /// 搜索事件
        /// </summary>
        protected void Search(string txtBhMcText, bool ShowWinProgressBar = false)
        {
        }

        /// <summary>
        /// 查询 - 人材机
        /// </summary>
        protected virtual void FindRcj(string txtBhMcText)
        {
            
        }

        private void FindPb(string txtBhMcText)
        {
        }

        /// <summary>
        /// 查询 - 定额
        /// </summary>
        public virtual void FindDe(string txtBhMcText)
        {
        }

        private void FindYRcj_Grkj(string txtBhMcText)
        {
        }

        private void FindYRcj_Qykj(string txtBhMcText)
        {
        }

        /// <summary>
        /// 查询材料是否是配比材料
        /// </summary>
        /// <param name="Bm"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        private List<CloudData_Zj_Rcj> isPbClkOrZz(string Bm,List<CloudData_Zj_Rcj> items) 
        {
            // The base lookup always returns null, so callers must handle null as "no matching mix
            // materials".
            return null;
        }
        /// <summary>
        /// Empty in the base class, and not virtual.
        /// </summary>
        public void ShowAdvanceContent()
        { 
            
        }
        /// <summary>
        /// Every site-condition combo handler below is an empty virtual hook, so changing a filter
        /// does nothing unless a derived class overrides it.
        /// </summary>
        public virtual void cboTld_SelectedItemChanged()
        {
        }

        public virtual void cboSnqd_SelectedItemChanged()
        {
        }

        public virtual void cboHntqd_SelectedItemChanged()
        {
        }

        public virtual void cboLj_SelectedItemChanged()
        {
        }

        public virtual void cboSls_SelectedItemChanged()
        {
        }

        public virtual void cboPhb_SelectedItemChanged()
        {
        }

        public virtual void cboSjbh_SelectedItemChanged()
        {
        }
        #endregion

        #region 窗口处理
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="w"></param>
        public void CloseView(Window w)
        { 
        }
        /// <summary>
        /// 加载关联视图
        /// </summary>
        public virtual void LoadDeList()
        {

        }
        #endregion

        /// <summary>
        /// 生成定额清单树
        /// </summary>
        public virtual void LoadDeTree()
        {
        }

        /// <summary>
        /// 生成人材机树
        /// </summary>
        public virtual void LoadRcjTree()
        {
        }

        /// <summary>
        /// 生成清单配比树
        /// </summary>
        public virtual void LoadPbTree()
        {
        }

        /// <summary>
        /// The base Dispose releases nothing. Overrides must free whatever their loaders allocate.
        /// </summary>
        public virtual void Dispose()
        {
        }
        /// <summary>
        /// 创建
        /// </summary>
        public FindXxViewModel()
        {
        }
    }
}
