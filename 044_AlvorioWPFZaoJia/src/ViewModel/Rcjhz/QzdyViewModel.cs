using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Util;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Newtonsoft.Json;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    /// <summary>
    /// The three GetRcjHzObj overloads and the matching AddReQzdyData overloads are chosen at
    /// compile time by the static type of the material argument (MainMaterialEntry, AdjustmentItem
    /// or AdjustmentEntry).
    /// </summary>
    public partial class QzdyViewModel : ModelBase
    {
        #region 定义属性

        /// <summary>
        /// 撤销重做数据
        /// </summary>
        public UndoRedoData cmdData;
        /// <summary>
        /// 项目数据
        /// </summary>
        protected XmProject_Data XmData
        {
            // XmData and ProjectProperty are protected so derived view models can work with the
            // project and unit project that LoadData receives.
            get;
            set;
        }
        /// <summary>
        /// 单位工程
        /// </summary>
        protected ZaoJia_Property ProjectProperty
        {
            get;
            set;
        }

        /// <summary>
        /// 点击判断
        /// </summary>
        public bool CanClick
        {
            get;
            set;
        }

        /// <summary>
        /// 小数点位数
        /// </summary>
        public decimal Coefficient
        {
            // Although the comment calls it a decimal-place count, it is a decimal and is not
            // limited to whole numbers here.
            get;
            set;
        }
        /// <summary>
        /// 当前项目所有人材机
        /// </summary>
        public CostLineItem SummaryItem
        {
            get;
            set;
        }
        /// <summary>
        /// DLL方法
        /// </summary>
        public YssFunctions yssFunction;
        /// <summary>
        /// 操作状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 新编号
        /// </summary>
        public string NewBh { get; set; }

        /// <summary>
        /// 新名称
        /// </summary>
        public string NewMc { get; set; }

        /// <summary>
        /// 新规格
        /// </summary>
        public string NewGg { get; set; }

        /// <summary>
        /// 新单位
        /// </summary>
        public string NewDw { get; set; }

        /// <summary>
        /// 新单价
        /// </summary>
        public string NewDj { get; set; }

        /// <summary>
        /// 是否是投标
        /// </summary>
        public bool TableEnabled;

        private bool m_IsInverseQzdy;

        private decimal m_Factor;

        private int m_RoundingSignal;

        /// <summary>
        /// These five fields sit beside the NewBh to NewDj properties and hold the material's code,
        /// name, spec, unit and price before the change.
        /// </summary>
        private string oldBh;
        private string oldMc;
        private string oldGgxh;
        private string oldDw;
        /// <summary>
        /// The price is kept as a string, like NewDj, so any arithmetic on it needs a parse first.
        /// </summary>
        private string oldDj;
        /// <summary>
        /// The backing field keeps a name that differs from its MainItem property, so searching by
        /// either name alone misses the other.
        /// </summary>
        private MainMaterialEntry m_ZgjCl;

        /// <summary>
        /// 暂估价材料
        /// </summary>
        public MainMaterialEntry MainItem
        {
            get { return m_ZgjCl; }
            set { m_ZgjCl = value; }
        }

        /// <summary>
        /// CetzCl and AuxiliaryItem hold the price-difference and temporary-facility targets,
        /// alongside MainItem for the provisional-price target.
        /// </summary>
        private AdjustmentItem m_CetzCl;
        /// <summary>
        /// 差额调整材料
        /// </summary>
        public AdjustmentItem CetzCl
        {
            get { return m_CetzCl; }
            set { m_CetzCl = value; }
        }
        private AdjustmentEntry m_ZstzCl;
        /// <summary>
        /// 暂设调整材料
        /// </summary>
        public AdjustmentEntry AuxiliaryItem
        {
            get { return m_ZstzCl; }
            set { m_ZstzCl = value; }
        }

        /// <summary>
        /// EnumQzdy is kept beside the three material fields so callers can tell which material
        /// kind the current uniform-price operation targets.
        /// </summary>
        private EnumQzdyZbcl enumQzdy;

        /// <summary>
        ///  强制定义状态
        /// </summary>
        public EnumQzdyZbcl EnumQzdy
        {
            get { return enumQzdy; }
            set { enumQzdy = value; }
        }

        /// <summary>
        /// ListQd raises no change notification when it is replaced, so a view bound to this
        /// property only sees the new collection if it is rebound or refreshed.
        /// </summary>
        private ObservableCollection<QdShow> _ListQd;

        /// <summary>
        /// 清单集合
        /// </summary>
        public ObservableCollection<QdShow> ListQd
        {
            get { return _ListQd; }
            set { _ListQd = value; }
        }
        #endregion

        #region  公共方法

        /// <summary>
        /// 得人材机后面状态计算的值
        /// </summary>
        /// <param name="_XmData"></param>
        /// <param name="_Dwgc"></param>
        /// <param name="_Hzcl"></param>
        /// <param name="_QzdyCl"></param>
        /// <param name="_EnumQzdy"></param>
        public virtual void LoadData(XmProject_Data _XmData, ZaoJia_Property _Dwgc, CostLineItem _Hzcl, object _QzdyCl, EnumQzdyZbcl _EnumQzdy)
        {
        }


        /// <summary>
        /// 界面直接强制定价
        /// </summary>
        public bool ForceUniformClick(bool IsAll)
        {
            // This always returns true whatever IsAll is, so a caller cannot use the result to
            // tell whether a uniform price was applied.
            return true;
        }

        /// <summary>
        /// 强制定价(数据处理)
        /// </summary>
        /// <param name="ListQd">清单集合</param>
        /// <param name="Hzcl"></param>
        /// <param name="DecXS"></param>
        public virtual void ForceUniform(List<int> ListQd, CostLineItem Hzcl, decimal DecXS)
        {
        }
        /// <summary>
        /// 强制定价(数据处理)
        /// </summary>
        /// <param name="Hzcl"></param>
        public virtual void ForceUniform(CostLineItem Hzcl, decimal DecXS)
        {
        }
        /// <summary>
        /// 新载价材处理
        /// </summary>
        /// <param name="newRcj"></param>
        public virtual void DealNewRcj(CostLineItem newRcj)
        {
        }
        /// <summary>
        /// 处理强制定值字典
        /// </summary>
        /// <param name="valueExpand"></param>
        public virtual void DealReQzdyValueExpand(Dictionary<string, string> valueExpand)
        {
        }
        /// <summary>
        /// 更改材料为暂估价材料
        /// </summary>
        /// <param name="hzcl">该材料汇总的</param>
        /// <param name="zgjcl">需更改为的暂估价材料(这里面包含了待定系数信息)</param>
        /// <returns></returns>
        public virtual CostLineItem GetRcjHzObj(CostLineItem hzcl, MainMaterialEntry zgjcl)
        {
            // The base class returns null for the provisional-price conversion. Any caller that
            // uses the result without a null check depends on a derived class overriding this
            // overload.
            return null;
        }


        /// <summary>
        /// 更改材料为差额材料
        /// </summary>
        /// <param name="hzcl"></param>
        /// <param name="cetzcl"></param>
        /// <returns></returns>
        public virtual CostLineItem GetRcjHzObj(CostLineItem hzcl, AdjustmentItem cetzcl)
        {
            // The price-difference overload likewise returns null unless a derived class overrides
            // it.
            return null;
        }

        /// <summary>
        /// 更改材料为暂设材料
        /// </summary>
        /// <param name="hzcl"></param>
        /// <param name="zstzcl"></param>
        /// <returns></returns>
        public virtual CostLineItem GetRcjHzObj(CostLineItem hzcl, AdjustmentEntry zstzcl)
        {
            // The temporary-facility overload likewise returns null unless a derived class
            // overrides it.
            return null;
        }

        /// <summary>
        ///处理待定(除了暂估价强制定价)
        /// </summary>
        /// <param name="isAll">是否全部强制定价 </param>
        /// <param name="Hzcl">汇总材料</param>
        /// <param name="qtjc">强制定价的材料(根据是哪个模块决定哪种类型的）</param>
        /// <param name="DecXS">待定系数</param>
        /// <param name="ListDe">待定集合</param>
        /// <param name="ListRcj">关联的待摊费用集合(items外部为类型 0、1 情况下是清单id就是人材机待定id items内部为数量、单价金额及是不是系统待摊)</param>
        /// <returns></returns>
        public virtual List<QzdyZhInfo> UpdateRcjHzToDeZc(bool isAll, CostLineItem Hzcl, CostLineItem qtjc, decimal DecXS, List<int> ListDe, List<ActionRecord> ListRcj)
        {
            // The base class returns null rather than an empty list, so callers that loop over the
            // result need a null check.
            return null;
        }
        /// <summary>
        /// 批量插入强制定价的信息至强制定价表
        /// </summary>
        /// <param name="Hzcl"></param>
        /// <param name="zgjcl"></param>
        /// <param name="lstQzdyZh"></param>
        public virtual void AddReQzdyData(CostLineItem Hzcl, MainMaterialEntry zgjcl, List<QzdyZhInfo> lstQzdyZh)
        {
        }
        /// <summary>
        /// 批量插入强制定价的信息至强制定价表
        /// </summary>
        /// <param name="Hzcl"></param>
        /// <param name="cecl"></param>
        /// <param name="lstQzdyZh"></param>
        public virtual void AddReQzdyData(CostLineItem Hzcl, AdjustmentItem cecl, List<QzdyZhInfo> lstQzdyZh)
        {
        }
        /// <summary>
        /// 根据状态值变更战后状态
        /// </summary>
        /// <param name="qtjc"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public CostLineItem ChangeZbclState(CostLineItem qtjc, string state)
        {
            // This method is not virtual and always returns null here, so a caller must handle a
            // null result, and a derived class cannot replace it through an override.
            return null;
        }
        /// <summary>
        /// 批量插入强制定价的信息至强制定价表
        /// </summary>
        /// <param name="Hzcl"></param>
        /// <param name="zscl"></param>
        /// <param name="lstQzdyZh"></param>
        public virtual void AddReQzdyData(CostLineItem Hzcl, AdjustmentEntry zscl, List<QzdyZhInfo> lstQzdyZh)
        {
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 批处理修改编号清单材料
        /// </summary>
        /// <param name="Hzcl">Hzcl数据</param>
        /// <param name="ZbclBh">材料编号</param>
        /// <param name="ListDeYsid">待定清单Id集合</param>
        protected virtual void DealBh(CostLineItem Hzcl, string ZbclBh, List<int> ListDeYsid = null)
        {
        }

        #endregion
    }
}
