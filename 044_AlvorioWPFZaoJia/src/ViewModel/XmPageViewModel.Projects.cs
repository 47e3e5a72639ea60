using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Converter;
using Alvorio.WPF.ZaoJia.ViewModel.Project;
using Alvorio.WPF.ZaoJia.Print;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Interface;
using System.Windows.Forms;
using System.Data.SqlClient;
using C1.WPF.FlexGrid;
using DotZLib;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.ConnectCQS;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class XmPageViewModel : ModelBase, IViewModel, IMvvmData, IDisposable
    {
        #region 文件表及扩展解析类
        // OldValue stands in XmPageViewModel.cs.
        #endregion
        #region 工程信息
        // CurrentXm and XmtreeCurrent stand in XmPageViewModel.cs (with change notification).
        /// <summary>
        /// 是否显示专业
        /// </summary>
        public Visibility ZsTabHidden
        {
            // The getter always returns the default Visibility and the setter discards the value,
            // so bindings see the same value regardless of what is assigned.
            get
            {
                return default(Visibility);
            }
            set
            {
            }
        }
        /// <summary>
        /// 是否显示作业指导
        /// </summary>
        public Visibility TabZbFileVis
        {
            // Like ZsTabHidden, this always reports the default Visibility and ignores
            // assignments.
            get
            {
                return default(Visibility);
            }
            set
            {
            }
        }
        #endregion
        #region 人材机界面专用

        /// <summary>
        /// 工绑定用
        /// </summary>
        public ObservableCollection<StrcutZbclb> ZgZbcl
        {
            // This always returns null and ignores assignments, so a grid bound here shows no rows
            // unless a derived page supplies the data another way.
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// 绑定机工
        /// </summary>
        public ObservableCollection<StrcutZbclb> JgZbcl
        {
            // This always returns null and assigned values are discarded.
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// 绑定机配
        /// </summary>
        public ObservableCollection<StrcutZbclb> JpZbcl
        {
            // This always returns null and assigned values are discarded.
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// 测试仪器
        /// </summary>
        public ObservableCollection<StrcutZbclb> CetzItems
        { 
            // This always returns null and assigned values are discarded.
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// 专用工器具
        /// </summary>
        public ObservableCollection<StrcutZbclb> ZstzItems
        {
            // This always returns null and assigned values are discarded.
            get
            {
                return null;
            }
            set
            {
            }
        }
        public System.Windows.Media.Brush ColorTs
        {
            // This always returns null, so a binding gets no brush from it.
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// 路径参数信息
        /// </summary>
        public List<string> LstLbxf
        {
            // This always returns null. Callers that enumerate it must check for null first.
            get
            {
                return null;
            }
            set
            {
            }
        }

        public ObservableCollection<SalesData> DonutChart
        {
            // This always returns null and assigned values are discarded.
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// 获取人材机选中合计
        /// </summary>
        public string selectRcjHj
        {
            // The total text is always null, and the setter drops values.
            get { return null; }
            set
            {
            }
        }

        /// <summary>
        /// 获取人工费，材料费合计
        /// </summary>
        public string rcjTreeHjJc
        {
            // The labor and material total text is always null, and the setter drops values.
            get { return null; }
            set
            {
            }
        }
        /// <summary>
        /// 获取机械费合计
        /// </summary>
        public string rcjTreeJxs
        {
            // The machine cost total text is always null, and the setter drops values.
            get { return null; }
            set
            {
            }
        }

        public string proportion
        {
            // This always returns null and assigned values are discarded.
            get { return null; }
            set
            {
            }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// The constructor sets no state, so every property starts with its getter's fixed value.
        /// </summary>
        public XmPageViewModel()
        {
        }
        #endregion
        #region GL设备表模块
        /// <summary>
        /// 获取该项目guid_gl
        /// </summary>
        public void LoadXmRcjSj()
        {

        }
        #endregion
        #region 人材机公用方法
        /// <summary>
        /// This is the per-project load hook. The base class does nothing with the guid, so derived
        /// pages perform the actual load.
        /// </summary>
        public virtual void LoadData(string guid)
        {
        }

        /// <summary>
        /// 加载标准表数据（继承类实现）
        /// </summary>
        public void LoadData()
        {
        }

        /// <summary>
        /// 显示项目总信息（继承类实现）
        /// </summary>
        public virtual void DisplayZjxx()
        {

        }


        /// <summary>
        /// 递归获取下面所有信息（继承类实现）
        /// </summary>
        /// <param name="xmdxgc"></param>
        /// <returns></returns>
        protected virtual List<ZaoJia_Property> GetAllXmDxgcChildren(ZaoJia_Property xmdxgc)
        {
            // Children are added after their own descendants, so the list is in post-order:
            // deepest nodes come first and each node appears after everything beneath it. For a
            // node A with children B and C, where B has one child D, the result is D, B, C.
            List<ZaoJia_Property> result = new List<ZaoJia_Property>();
            // A node with no child collection gives an empty list rather than null, so callers can
            // iterate the result without a null check.
            if (xmdxgc.ShuProperty == null)
            {
                return result;
            }
            // The node passed in is never part of the result. Only its descendants are collected,
            // and an override that changes this changes what callers see.
            foreach (ZaoJia_Property child in xmdxgc.ShuProperty)
            {
                result.AddRange(GetAllXmDxgcChildren(child));
                // The child is appended only after its subtree. Keep this order if callers process
                // the list front to back and expect inner nodes to be handled before their
                // parents, for example when removing them.
                result.Add(child);
            }
            return result;
        }

        /// <summary>
        /// 处理显示总信息（继承类实现）
        /// </summary>
        /// <param name="CurrentXm"></param>
        /// <param name="XmtreeCurrent"></param>
        /// <returns></returns>
        public virtual ObservableCollection<UnitCostItem> DealForDisplayZjxx(XmProject_Data CurrentXm, ZaoJia_Property XmtreeCurrent)
        {
	// The base class returns null rather than an empty collection, so callers that bind or
	// enumerate the result must check for null.
	return null;

        }
        #endregion

        #region 项目人材机划分
        /// <summary>
        /// 项目生成人材机划分信息
        /// </summary>
        public void LoadHsz()
        {
        }
        #endregion

        /// <summary>
        /// 必须是公共工程或者有锁定的工程，有锁定才可以计算（继承类实现）
        /// </summary>
        /// <returns></returns>
        public bool DwgcIsOpen(ZaoJia_Property Dwgc)
        {
            // Every unit project is treated as open by the base class.
            return true;

        }

        #region 公共方法

        /// <summary>
        /// 新建单项工程
        /// </summary>
        public void NewDX()
        {

        }

        /// <summary>
        /// 新建单位工程（继承类实现）
        /// </summary>
        public virtual void NewDW()
        {
        }

        /// <summary>
        /// 删除工程
        /// </summary>
        public virtual void DeleteGc()
        {
        }

        /// <summary>
        /// This private setter has no body, so nothing in this class changes any open state through
        /// it.
        /// </summary>
        private void SetIsOpen(bool isOpen)
        {
          
        }
        /// <summary>
        /// The progress value defaults to 99 when the caller passes none.
        /// </summary>
        public void DelAllItems(ZaoJia_Property _Parent, double progressvalue = 99)
        {
        }



        /// <summary>
        /// 检测工程是否打开（继承类实现）
        /// </summary>
        /// <param name="dxgc"></param>
        /// <returns></returns>
        public bool CheckIsOpen(ZaoJia_Property dxgc)
        {
            // Every project is reported as open by the base class.
            return true;

        }

        /// <summary>
        /// 单位工程上移
        /// </summary>
        public void Up()
        {
        }

        /// <summary>
        /// 单位工程下移
        /// </summary>
        public void Down()
        {
        }

        /// <summary>
        /// 导出（继承类实现）
        /// </summary>
        public virtual void Export()
        {
        }

        /// <summary>
        /// 导出全部（继承类实现）
        /// </summary>
        public virtual void ExportAll()
        {
        }

        /// <summary>
        /// 导出单位工程
        /// </summary>
        public void ExportDwgc()
        {
        }

        /// <summary>
        /// 选择导出路径
        /// </summary>
        public string SaveFDlg(string title, string filter, string filename = "")
        {
            // This returns null, and callers should treat null as a cancelled path choice.
            return null;
        }

        /// <summary>
        /// 单位上面维度
        /// </summary>
        public virtual void ImportDw()
        {
        }

        /// <summary>
        /// The project is passed by reference so that this method could replace the caller's
        /// project instance.
        /// </summary>
        public void DoException(ref XmProject_Data xm)
        {
        }

        /// <summary>
        /// 导入（继承类实现）
        /// </summary>
        public virtual void ImportXm()
        {
        }

        /// <summary>
        /// 检测导入工程文件合法性，匹配，返回ErrMsg（继承类实现）
        /// </summary>
        /// <param name="CurrentXm"></param>
        /// <param name="ImportXm"></param>
        /// <param name="Ts_long"></param>
        /// <param name="Ts_short"></param>
        /// <returns></returns>
        public virtual bool CheckImportGc(XmProject_Data CurrentXm, XmProject_Data ImportXm, out string Ts_long, out string Ts_short)
        {
            // Out parameters must be set on every path, so both messages start empty. An override
            // that returns false is expected to fill them before returning.
            Ts_long = ""; Ts_short = "";
            // The base class accepts every import. Derived pages override this to compare the open
            // project with the imported one.
            return true;

        }
        /// <summary>
        /// lb defaults to 3. The method returns null, so callers must check the result before using
        /// it.
        /// </summary>
        public List<XmtreeXx> ReadXmtreeXx(int lb = 3)
        {
            return null;
        }
        /// <summary>
        /// 加载专用工器具和测试仪器数据
        /// </summary>
        /// <param name="dwgc"></param>
        public void RefreshZzj(ZaoJia_Property dwgc, bool IsDeal = false)
        {

        }
        /// <summary>
        /// 校验文件（继承类实现）
        /// </summary>
        /// <returns></returns>
        public virtual bool CheckXm(FileInfo finfo, bool IsShow = true, ErrorInformation Error = null)
        {
            // Every file passes validation in the base class. Error defaults to null, so overrides
            // must handle the case where no error object is supplied.
            return true;

        }

        /// <summary>
        /// 解析单位工程
        /// </summary>
        /// <param name="Dwgc"></param>
        /// <param name="Xm"></param>
        public void ParseDwgc(ZaoJia_Property Dwgc, XmProject_Data Xm)
        {

        }


        /// <summary>
        /// 选择文件
        /// </summary>
        /// <returns></returns>
        public string[] OpenFDlg(string title, string filter, string filename, ref string[] name, bool multfile = false)
        {
            // Null means no file was chosen. The name array is passed by reference so that
            // selected names can be handed back through it.
            return null;
        }
        #endregion

        #region 右键菜单以及标题栏
        /// <summary>
        /// 复制
        /// </summary>
        public void Copy()
        {
        }

        /// <summary>
        /// 粘贴（继承类实现）
        /// </summary>
        public virtual void Paste()
        {
        }

        /// <summary>
        /// 剪切
        /// </summary>
        public void Cut()
        {
        }

        /// <summary>
        /// 单位上工程排序
        /// </summary>
        public void Gcpx()
        {
        }

        /// <summary>
        /// 单位下恭喜排序
        /// </summary>
        public void DxGcpx()
        {
        }

        /// <summary>
        /// 清空未锁定的工程数据
        /// </summary>
        public void HszClear()
        {
        }

        /// <summary>
        /// 导出前校验（继承类实现）
        /// </summary>
        /// <param name="_MyGc"></param>
        /// <returns></returns>
        public bool ExportDel(ZaoJia_Property _MyGc)
        {
            // Every project passes the pre-export check in the base class.
            return true;

        }

        /// <summary>
        /// 导入文件恢复，分类接口进行覆盖（继承类）
        /// </summary>
        public virtual void ImportRev(HszRecord MyHsz)
        {

        }
        #endregion

        #region 工程信息公共方法

        /// <summary>
        /// 计算某一项的个数
        /// </summary>
        /// <param name="_Parent"></param>
        /// <returns></returns>
        public int GetItemsCount(ZaoJia_Property _Parent)
        {
            // A null parent or a parent without a child collection counts as zero, so this can be
            // called on any tree node without checking first.
            if (_Parent != null && _Parent.ShuProperty != null)
            {
                // The count starts with the direct children and then adds the size of each child's
                // subtree. The parent itself is not counted. For a node with children B and C,
                // where B has one child D, the result is 2 + 1 + 0 = 3.
                int icount = _Parent.ShuProperty.Count;
                foreach (ZaoJia_Property zp in _Parent.ShuProperty)
                    icount += GetItemsCount(zp);
                return icount;
            }
            return 0;
        }

        /// <summary>
        /// 将某个含有形参和实参的对象，将形参和实参值存储到一个List里面
        /// </summary>
        /// <param name="_Parent"></param>
        /// <returns></returns>
        public List<int> GetItemsIndex(ZaoJia_Property _Parent)
        {
            // This returns null, and callers must not index into the result without checking it.
            return null;
        }

        /// <summary>
        /// 开始编辑后处理（继承类实现）
        /// </summary>
        public void fgZjxxBeginningEdit(object _Fg)
        {
        }

        /// <summary>
        /// 结束编辑后处理（继承类实现）
        /// </summary>
        public virtual void fgZjxxEndedEdit(object _Fg)
        {
        }

        /// <summary>
        /// 选择人材机树变化（继承类实现）
        /// </summary>
        public virtual void RcjTreeSelChanged()
        {

        }

        /// <summary>
        /// This has no body, so calling it changes nothing.
        /// </summary>
        public void SetHjJcPai()
        {

        }

        /// <summary>
        /// 处理简称（）结束位置减去已经存在已经存在节点的长度（继承类实现）
        /// </summary>
        /// <param name="FgName"></param>
        public virtual void DealJgVisForRcjTreeSelChanged(string FgName)
        {

        }

        public virtual void GetCopyXM()
        {

        }

        public virtual void SetShow()
        {

        }
        public string GetProgrameName(ZaoJia_Property zp)
        {
            // This always returns null, so the name must not be used without a null check.
            return null;

        }
        /// <summary>
        /// 选择工程（继承类实现）
        /// </summary>
        public virtual void SelectGc()
        {

        }
        /// <summary>
        /// 计算人材机汇总（继承类实现）
        /// </summary>
        public virtual void GetRcjHZ(bool ShowProcess = false)
        {
            // The base class computes nothing, and ShowProcess has no effect here.
            return;

        }
        #endregion
        #region 人材机公共方法
        /// <summary>
        /// md5计算方法
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static ulong Md5Hash(string key)
        {

            // This always returns 0, so every key hashes to the same value. Any code that uses the
            // result to tell items apart gets a collision for every key.
            return 0;

        }
        #region 获取人材机赋值的方法
        /// <summary>
        /// 从服务器获取人材机类别（继承类实现）
        /// </summary>
        /// <param name="Itmp">动态列表</param>
        /// <param name="listZbcl">接收服务器数据列表</param>
        /// <returns>返回动态列表</returns>
        public virtual ObservableCollection<StrcutZbclb> GetZgjclb(ObservableCollection<StrcutZbclb> Itmp, List<StrcutZbclb> listZbcl, string ClType, bool IsEdit = false)
        {
            // The base class returns null instead of the collection passed in as Itmp.
            return null;

        }
        /// <summary>
        /// 生成strcutzbclb中的OBJ对象
        /// </summary>
        /// <param name="ch">参数新实例对象，，，返回OBJ对象</param>
        public StrcutZbclb GetNewStrcutZbclb(StrcutZbclb ch)
        {
            // This returns null rather than a new object, so the result must be checked before
            // use.
            return null;

        }
        /// <summary>
        /// 保存到strcutzgjclb时生成md5标识符
        /// </summary>
        /// <param name="ch"></param>
        public virtual string GetZgclbMd5(StrcutZbclb ch)
        {
            // The identifier is null in the base class, and derived pages supply the real value.
            return null;

        }
        /// <summary>
        /// 保存到strcutzgjclb时生成md5标识符（继承类实现）
        /// </summary>
        /// <param name="ch"></param>
        public virtual string GetCetzbMd5(StrcutZbclb ch)
        {
            // The identifier is null in the base class.
            return null;

        }
        /// <summary>
        /// 保存到strcutzgjclb时生成md5标识符（继承类实现）
        /// </summary>
        /// <param name="ch"></param>
        public virtual string GetZstzbMd5(StrcutZbclb ch)
        {
            // The identifier is null in the base class.
            return null;

        }

        /// <summary>
        /// 测试仪器
        /// </summary>
        /// <param name="Itmpcetz"></param>
        /// <param name="listICetz"></param>
        /// <param name="IsEdit"></param>
        /// <returns></returns>
        public ObservableCollection<StrcutZbclb> GetCetzb(ObservableCollection<StrcutZbclb> Itmpcetz, List<StrcutZbclb> listICetz, bool IsEdit = false)
        {
            // This returns null rather than the collection passed in as Itmpcetz.
            return null;

        }
        /// <summary>
        /// 专用工器具
        /// </summary>
        /// <param name="Itmpzstz"></param>
        /// <param name="listIZstz"></param>
        /// <param name="IsEdit"></param>
        /// <returns></returns>
        public ObservableCollection<StrcutZbclb> GetZstzb(ObservableCollection<StrcutZbclb> Itmpzstz, List<StrcutZbclb> listIZstz, bool IsEdit = false)
        {
            // This returns null rather than the collection passed in as Itmpzstz.
            return null;

        }
        #endregion
        /// <summary>
        /// 解析gcjrcjsave数据到界面（继承类实现）
        /// </summary>
        /// <param name="ListTmp"></param>
        public virtual void GetDetailRcj(IEnumerable<StrcutRcjHz> ListTmp)
        {

        }

        #endregion
        #region 人材机界面公共方法
        /// <summary>
        /// 获取选中的行和人材机的种类（继承类实现）
        /// </summary>
        /// <param name="SelItems"></param>
        public void GridSelectedItems(System.Collections.IList SelItems = null, int RcjLb = 1)
        {

        }
        #region 查找
        /// <summary>
        /// 查找某一行内容
        /// </summary>
        public void SearchRCJ()
        {
        }
        /// <summary>
        /// 找某一行内容
        /// </summary>
        /// <param name="fg"></param>
        /// <param name="message"></param>
        /// <param name="StartRow"></param>
        public void SearchRcj(C1FlexGrid fg, SearchContent message, int StartRow)
        {

        }

        /// <summary>
        /// Every row matches, whatever the index or enabled flag.
        /// </summary>
        private bool MatchRcjSearchFromRow(CostLineItem item, SearchContent content, int index, bool enabled = true)
        {
            return true;
        }

        /// <summary>
        /// 整条匹配查找某一行内容
        /// </summary>
        private bool MatchRcjSearch(CostLineItem item, SearchContent content)
        {
            // Every row counts as a match.
            return true;
        }

        /// <summary>
        /// 选择。定位到某一行
        /// </summary>
        /// <param name="fg"></param>
        /// <param name="message"></param>
        public void SelectRcj(C1FlexGrid fg, SearchContent message)
        {

        }

        /// <summary>
        /// Every row counts as a filtered match.
        /// </summary>
        private bool MatchRcjSearchFiltered(CostLineItem item, SearchContent content, bool enabled = true)
        {
            return true;
        }
        #endregion
        /// <summary>
        /// 清除H和X
        /// </summary>
        /// <param name="IsAll">0全部，1只清X，2只清H工料机类型。0</param>
        public void ClearXXJ(int IsAll)
        {
        }


        /// <summary>
        /// 工料机文本:清除X行各项数据（事件继承类实现）
        /// </summary>
        protected virtual void ClearCLXXJ(int RcjLB, List<StrcutRcjHz> ListRcj = null)
        {

        }
        #endregion
        #region 数据处理方法
        /// <summary>
        /// 处理一下数据（继承类实现）
        /// </summary>
        /// <param name="_ORcj"></param>
        /// <returns></returns>
        public virtual ObservableCollection<StrcutRcjHz> DealForRcjHz(ObservableCollection<StrcutRcjHz> _ORcj)
        {
            // This returns null rather than the collection passed in as _ORcj.
            return null;

        }

        /// <summary>
        /// 是否可以使辅材有镝换（继承类实现）
        /// </summary>
        /// <returns></returns>
        public virtual bool DealForCanChangeJp()
        {
            // Replacement is always allowed in the base class.
            return true;

        }

        /// <summary>
        /// 小现场管理费点击设置
        /// </summary>
        public void SetDj2ZcXxj()
        {
        }

        /// <summary>
        /// This has no body and performs no conversion.
        /// </summary>
        public void SetXxj2ZcDj()
        {
        }

        /// <summary>
        /// 机械台班重计算
        /// </summary>
        public virtual void Jgxf()
        {
        }
        /// <summary>
        /// 小现场管理费重计算
        /// </summary>
        public virtual void Xhlxf()
        {
        }

        /// <summary>
        /// 移动材料的单价
        /// </summary>
        /// <param name="ColName">要移动的单价列</param>
        /// <param name="Xs">平移系数</param>
        public virtual void DriftMaterial(List<StrcutRcjHz> ListCl, string ColName, decimal Xs, bool IsMulti = true)
        {
        }
        /// <summary>
        /// 获取功料机赋值对象--返回ZgjRcjhz
        /// </summary>
        /// <param name="rcjhz"></param>
        /// <returns></returns>
        public StrcutZbclb FindZbcl(CostLineItem rcjhz)
        {
            // This returns null, so the caller gets no price assignment object.
            return null;

        }

        /// <summary>
        /// 批量复制类别为市场价对市场价列（继承类实现）
        /// </summary>
        public virtual void ChangeZbcl(string ColName)
        {

        }
        #region 工/料/机
        /// <summary>
        /// 调用方法获取一个工料机对象
        /// </summary>
        /// <param name="IsSl">1增加工程量</param>
        /// <returns></returns>
        protected virtual MainMaterialEntry GetNewZgjclb(CostLineItem RcjHz, string ColName, bool IsSl = true)
        {
            // This returns null, and IsSl has no effect here.
            return null;

        }

        /// <summary>
        /// 非辅材判定（继承类中实现）
        /// </summary>
        /// <param name="ZgCur">工料机界面工料机对象</param>
        /// <param name="ZgZbcl">工料机赋值系数</param>
        /// <param name="ifsl">工料机赋值系数</param>
        public virtual bool IfZbCl(MainMaterialEntry ZgCur, MainMaterialEntry ZgZbcl, bool ifsl = false)
        {
            // The base class treats every item as a match.
            return true;

        }
        /// <summary>
        /// 非辅材判定（继承类中实现）
        /// </summary>
        /// <param name="ZgCur">工料机界面工料机对象</param>
        /// <param name="RcjHz">工料机赋值对象</param>
        /// <param name="ifsl">工料机赋值系数</param>
        public virtual bool IfZbCl(MainMaterialEntry ZgCur, CostLineItem RcjHz, bool ifsl = false)
        {
            // The base class treats every item as a match.
            return true;

        }
        #endregion

        #region 测试仪器判定
        /// <summary>
        /// 非辅材判定（继承类中实现）
        /// </summary>
        /// <param name="CeCur">测试仪器界面测试仪器对象</param>
        /// <param name="ifsl">工料机赋值系数</param>
        public virtual bool IfCecl(AdjustmentItem CeCur, CostLineItem selRcj, bool ifsl = false)
        {
            // Every item matches in the base class.
            return true;

        }
        /// <summary>
        /// 非辅材判定（继承类中实现）
        /// </summary>
        /// <param name="CeCur">测试仪器界面工料机对象</param>
        /// <param name="CeZbcl">工料机赋值系数</param>
        /// <param name="ifsl">工料机赋值系数</param>
        public virtual bool IfCecl(AdjustmentItem CeCur, AdjustmentItem CeZbcl, bool ifsl = false)
        {
            // Every item matches in the base class.
            return true;

        }
        /// <summary>
        /// 非辅材判定（继承类中实现）
        /// </summary>
        /// <param name="CeCur">测试仪器界面工料机对象</param>
        /// <param name="CeZbcl">工料机赋值系数</param>
        /// <param name="ifsl">工料机赋值系数</param>
        public virtual bool IfCeclForChange(AdjustmentItem CeCur, AdjustmentItem CeZbcl, bool ifsl = false)
        {
            // Every item matches in the base class.
            return true;

        }
        #endregion

        #region 专用工器具判定
        /// <summary>
        /// 非辅材判定（继承类中实现）
        /// </summary>
        /// <param name="ZsCur">专用工器具界面专用工器具对象</param>
        /// <param name="ZsZbcl">专用工器具赋值对象</param>
        public virtual bool IfZstz(AdjustmentEntry ZsCur, AdjustmentEntry ZsZbcl)
        {
            // Every item matches in the base class.
            return true;

        }
        /// <summary>
        /// 非辅材判定（继承类中实现）
        /// </summary>
        /// <param name="ZsCur">专用工器具界面专用工器具对象</param>
        public virtual bool IfZstz(AdjustmentEntry ZsCur, CostLineItem selRcj)
        {
            // Every item matches in the base class.
            return true;

        }
        #endregion


        /// <summary>
        /// 添加或删除（继承类实现）
        /// </summary>
        /// <param name="selRcj">人材机对象</param>
        public virtual void RemoveOrAdd(string ColName, StrcutRcjHz selItem, CostLineItem selRcj)
        {

        }

        /// <summary>
        /// 辅材判定（继承类实现）
        /// </summary>
        /// <param name="HCInfo"></param>
        /// <returns></returns>
        public virtual bool IsHuChi(string HCInfo)
        {
	// Any HCInfo value, including null, gives true.
	return true;

        }

        /// <summary>
        /// 使用复选框市场比变化事件（继承类实现）
        /// </summary>
        /// <param name="selItem"></param>
        public virtual void CheckBoxChanged(string ColName, StrcutRcjHz selItem, CostLineItem selRcj)
        {

        }

        /// <summary>
        /// 编辑开始事件（继承类实现）
        /// </summary>
        public virtual void RcjMxGridBeginningEdit(object sender, CellEditEventArgs e)
        {



        }

        /// <summary>
        /// 工料机文本:单价列键盘按下事件（批量计算）
        /// </summary>
        public virtual void RcjMxGridKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {



        }

        /// <summary>
        /// 工料机文本:工料机赋值
        /// </summary>
        public virtual void setzgjclb(StrcutZbclb diczb, BulkAdjustInfo dlginfo, StrcutRcjHz ListRcj)
        {



        }
        /// <summary>
        /// 工料机赋值功能（继承类实现）
        /// </summary>
        /// <param name="zbcl"></param>
        /// <param name="dlginfo"></param>
        /// <param name="ListRcj"></param>
        public virtual void SetZgjclb(StrcutZbclb zbcl, BulkAdjustInfo dlginfo, StrcutRcjHz ListRcj)
        {
        }

        /// <summary>
        /// 组织同步赋值
        /// </summary>
        public void SetZbcl(BulkAdjustInfo dlginfo, StrcutRcjHz ListRcj)
        {
        }
        /// <summary>
        /// 同步赋值（继承类实现）
        /// </summary>
        /// <param name="dlginfo">同步工料机赋值信息</param>
        /// <param name="ListRcj">要同步赋值的人材机数据对象</param>
        public virtual void TongBuZbcl(BulkAdjustInfo dlginfo, List<StrcutRcjHz> ListRcj)
        {



        }

        /// <summary>
        /// This parameter hides the OldValue field, so inside this method OldValue refers to the
        /// argument.
        /// </summary>
        public virtual void TongBuZbCl(object OldValue, StrcutRcjHz NewRcj, string ColName)
        {
        }
        /// <summary>
        /// 编辑结束事件
        /// </summary>
        /// <param name="Fg"></param>
        public virtual void RcjMxGridEndedEdit(object Fg)
        {



        }

        /// <summary>
        /// 小系数改变（继承类实现）
        /// </summary>
        /// <param name="NewRcj"></param>
        public virtual void RCJxxjChanged(StrcutRcjHz NewRcj)
        {



        }

        /// <summary>
        /// 处理其他相关信息（继承类实现）
        /// </summary>
        /// <param name="NewRcj"></param>
        /// <param name="ColName"></param>
        /// <param name="strNR"></param>
        protected virtual void RCJotherInfo(StrcutRcjHz NewRcj, string ColName, string strNR)
        {

        }
        #endregion

        #region 界面按钮事件
        /// <summary>
        /// 价格预览
        /// </summary>
        public void PreviewResult()
        {
        }
        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="needTishi"></param>
        public void CalandSave(bool needTishi = true)
        {
        }

        public List<string> selectgcguid()
        {
            // This returns null, and callers must check before enumerating.
            return null;

        }

        public bool Ifchanged()
        {
            // The base class always reports unsaved changes, so any prompt that depends on this
            // will always appear.
            return true;

        }
        /// <summary>
        /// 取消修改内容，回退（继承类时进行相应处理）
        /// </summary>
        public virtual void Abolish()
        {
        }
        #endregion
    }
}
