/*
 * Declares the cost-calculation base class that implements ICalculate as groups of virtual
 * overloads: resource quantities, quota items, sub-items, measures, bill items, apportionment,
 * other items and the unit summary. In this class every method either does nothing or returns a
 * fixed value: true for Boolean results, null for lists, dictionaries and records, and the type
 * default for scalars. Results therefore depend only on what a derived class overrides. The shared
 * instance state is pData plus the strings jsfs and csfs, and none of the bodies here read or
 * write them. Two native formula functions from EpJsbz13.dll are declared alongside.
 */
using System;

using System.Collections.Generic;




using Alvorio.WPF.ZaoJia.Model;

using System.Collections;

using Alvorio.WPF.ZaoJia.Common.Others.CalExpression;

using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;

using Alvorio.WPF.ZaoJia.Common;

using Alvorio.WPF.ZaoJia.Model.UndoRedos;

using Alvorio.WPF.ZaoJia.ExtensionCore;



// 083's ICalculate names these rows ResourceSummary / PricingBasis / QuotaItemDetail; this file names them
// CostSummary / CostItem3 / CostItem: the same rows, joined here by name.
using CostSummary = Alvorio.WPF.ZaoJia.Model.ResourceSummary;
using CostItem3 = Alvorio.WPF.ZaoJia.Model.PricingBasis;
using CostItem = Alvorio.WPF.ZaoJia.Model.QuotaItemDetail;

namespace Alvorio.WPF.ZaoJia.Core

{
    /// <summary>

    /// 造价计算主类

    /// </summary>

    public partial class CalculateBase : ICalculate

    {

        /// <summary>
        /// Public field with no initializer, so it holds null until a caller assigns it; no method
        /// body below reads or writes it.
        /// </summary>
        public string jsfs;

        /// <summary>
        /// Like jsfs, this is a public string that starts as null and is not touched by any method
        /// body below.
        /// </summary>
        public string csfs;

        #region C++dll

        /// <summary>
        /// The native library is resolved on the first call, not when the class loads. A missing
        /// EpJsbz13.dll therefore shows up as DllNotFoundException at that call.
        /// </summary>
        [DllImport("EpJsbz13.dll")]

        protected static extern int FormulaCal_Init(int intInit);

        /// <summary>
        /// With no CharSet given, DllImport marshals the formula as an ANSI string, so characters
        /// outside the system code page may not arrive unchanged. The native result comes back as a
        /// double, and the library is loaded lazily as for FormulaCal_Init.
        /// </summary>
        [DllImport("EpJsbz13.dll")]

        protected static extern double FormulaCal(string strFormula);
        #endregion

        #region 重载属性
        /// <summary>
        /// Starts as null. SetProjectData as written here does not assign it, so a caller or an
        /// override has to set it before any code relies on it.
        /// </summary>
        public XmProject_Data pData { get; set; }
        #endregion



        #region 初始化方法


        /// <summary>
        /// NoInlining appears on every method in this class and stops the JIT from inlining the
        /// call. The base body ignores xm completely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetProjectData(XmProject_Data xm)

        {

        }

        #endregion



        #region 计算定项数量
        /// <summary>
        /// Desl defaults to 1, so CalRCJSl(guid, 7) runs with IntYsid 7 and Desl 1m.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalRCJSl(string GcGuid, int IntYsid, Decimal Desl = 1)

        {
            // Returns true for any GcGuid, IntYsid or Desl without reading pData. A true result
            // here does not mean any quantity was computed.
            return true;
        }

        //计算单位定项数量

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalRCJSl(List<CostItem> ListDezc, Decimal Desl = 1)

        {
            // A call written as CalRCJSl(list) binds to the one-parameter overload further down,
            // not to this one. C# prefers the candidate that needs no default argument filled in.
            // To reach this version, pass Desl explicitly, e.g. CalRCJSl(list, 1m).
            return true;
        }

        //计算单个人材机数量

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalRCJSl(CostItem rcj, Decimal Desl = 1)

        {
            // The body never dereferences rcj, so it returns true even when rcj is null.
            return true;
        }

        //重新计算算量工程量

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalRCJSl(List<CostItem> ListDezc)

        {
            // This is the overload that CalRCJSl(list) reaches. It returns true for a null or
            // empty list as well.
            return true;
        }
        #endregion



        #region 定额材差计算

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Decimal CalRcjSl_Pb(CostItem de)

        {
            // Returns 0m for any de, including null, without touching the argument.
            return default(decimal);
        }



        #endregion



        #region 计算定额项目

        /// <summary>
        /// The list-returning CalDingE overloads differ only in the second argument. A bare null
        /// there cannot choose between List&lt;int&gt; and List&lt;CostItem3&gt;, so the compiler
        /// reports an ambiguity unless the caller casts it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<int> CalDingE(string GcGuid, CostItem3 DingE)

        {

            // Returns null rather than an empty list, so iterating the result without a null check
            // throws NullReferenceException.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<int> CalDingE(string GcGuid, List<int> ListYsid)

        {

            // Returns null for every ListYsid, an empty one included.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<int> CalDingE(string GcGuid, List<CostItem3> ListZhys)

        {

            // Returns the same null whatever ListZhys contains.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalDingE(string GcGuid)

        {

            // Unlike its siblings, the whole-project overload returns a Boolean, and here that
            // value is always true.
            return true;
        }

        #endregion

        #region 计算定额费用

        //计算定额费用 指定定额

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalDingECost(string GcGuid, CostItem3 DingE)

        {

            // Returns true for any GcGuid and DingE; all four CalDingECost overloads report
            // success unconditionally here.
            return true;

        }

        //计算定额费用 指定定额

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalDingECost(string GcGuid, List<int> ListYsid)

        {

            // Returns true whether ListYsid is null, empty or populated.
            return true;

        }

        //计算定额费用 指定定额

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalDingECost(string GcGuid, List<CostItem3> ListZhys)

        {

            // As with CalDingE, passing a null literal as the second argument needs a cast to
            // List<int> or List<CostItem3> to compile.
            return true;

        }

        //计算定额费用

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalDingECost(string GcGuid)

        {

            return true;

        }

        #endregion



        #region 计算子目

        //计算子目费用

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<int> CalZiMu(string GcGuid, CostItem3 DingE)
        {

            // Like CalDingE, the single-item and list CalZiMu overloads return null, not an empty
            // list.
            return null;
        }

        //计算子目费用 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<int> CalZiMu(string GcGuid, List<int> ListYsid)

        {

            return null;
        }

        //计算子目费用

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<int> CalZiMu(string GcGuid, List<CostItem3> ListZm)

        {

            // Returns null for any ListZm.
            return null;
        }

        //计算子目费用

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalZiMu(string GcGuid)

        {

            // The project-wide CalZiMu returns true, while its narrower siblings return null
            // lists, so callers must treat the two result kinds differently.
            return true;
        }
        #endregion



        #region 计算措施

        //计算措施费率  

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<int> CalCsRate(string GcGuid, CostItem3 Cs)

        {

            // All three CalCsRate overloads return List<int>, the project-wide one included, and
            // each returns null.
            return null;
        }

        //计算措施费率  

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<int> CalCsRate(string GcGuid, List<int> ListYsid)

        {

            return null;
        }

        //计算措施费率  

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<int> CalCsRate(string GcGuid)

        {

            // Even without a selection argument, the result is null rather than a list.
            return null;
        }

        #endregion

        #region 计算清单

        //计算清单人材机消耗量 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<int> CalQingDan(string GcGuid, CostItem3 Qd)

        {

            // Returns null for any Qd.
            return null;
        }

        //计算清单人材机消耗量

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<int> CalQingDan(string GcGuid, List<int> ListYsid)

        {

            return null;
        }

        //计算清单人材机消耗量 指定清单

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<int> CalQingDan(string GcGuid, List<CostItem3> ListQd)

        {

            return null;
        }
        //计算细目费用

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalQingDan(string GcGuid)

        {

            // Unlike the list-returning CalQingDan overloads, this one yields true.
            return true;
        }
        #endregion

        #region 清单造价

        //计算单项清单造价

        /// <summary>
        /// 计算单项清单造价
        /// </summary>
        /// <param name="GcGuid"></param>
        /// <param name="Qd"></param>
        /// <returns></returns>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalQingDanCost(string GcGuid, CostItem3 Qd)

        {

            // Returns true without reading Qd or pData.
            return true;

        }



        //计算清单造价 指定清单

        /// <summary>
        /// 计算清单造价 指定清单
        /// </summary>
        /// <param name="GcGuid"></param>
        /// <param name="ListQd"></param>
        /// <returns></returns>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalQingDanCost(string GcGuid, List<CostItem3> ListQd)

        {

            // Returns true for a null or empty ListQd as well.
            return true;
        }


        /// <summary>
        /// 计算清单费用
        /// </summary>
        /// <param name="GcGuid"></param>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalQingDanCost(string GcGuid)

        {

            // Returns true for any GcGuid.
            return true;

        }



        //分摊指定清单和定额之间的费用

        /// <summary>
        /// 分摊指定清单和定额之间的费用
        /// </summary>
        /// <param name="GcGuid"></param>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CalFenBu(string GcGuid)

        {



        }



        //分摊指定清单和定额之间的费用

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CalFenBu(string GcGuid, List<CostItem3> LstZhys)

        {



        }

        #endregion

        #region 执行计算的银行和汇总方法


        /// <summary>
        /// 分部分项汇总(经费管理2.0)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalSumRCJ(string GcGuid)

        {

            // Returns true without reading the project identified by GcGuid.
            return true;
        }
        /// <summary>
        /// 单位工程费用汇总表-经费
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalDwhz(string GcGuid, Boolean SumData2Tree = true)

        {

            // SumData2Tree defaults to true, so CalDwhz(guid) passes true. The body ignores the
            // flag and returns true.
            return true;
        }

        //汇总单位工程费用信息-定额章节
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalSumData2Tree(string GcGuid)

        {

            // Returns true for any GcGuid.
            return true;
        }

        //计算单位工程紫色树


        /// <summary>
        /// 计算单位工程紫色树
        /// </summary>
        /// <param name="DqGC"></param>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CalXMTree(ZaoJia_Property DqGC)

        {

        }


        /// <summary>
        /// Takes no parameters and does nothing here. An override would have only instance state
        /// such as pData to work from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void UpdateXMTreeDfzjBl()

        {

        }

        #endregion



        #region 执行计算

        //执行计算后的统一操作（这里不修改模板的原几何计算和RCJ_HZ）

        /// <summary>
        /// 执行计算的统一方法
        /// 若定额ID不为空则使用这几个定额计算
        /// 若定额id为空则使用所有定额计算
        /// </summary>
        /// <param name="ListDeYsid"></param>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalAll(string GcGuid, List<int> ListDeYsid = null, Boolean ShowProcess = false, Boolean NeedCheck = true, Boolean SumData2Tree = true, Boolean CalJSSH = false)

        {

            // Calling CalAll(guid) uses ListDeYsid null, ShowProcess false, NeedCheck true,
            // SumData2Tree true and CalJSSH false. The base body inspects none of these and
            // returns true.
            return true;

        }

        //执行tab页切换时候的计算

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalTabSwitch(int SelIndex, string GcGuid, List<int> ListQfid = null)

        {

            // Any SelIndex, negative included, is accepted, and ListQfid defaults to null; the
            // result is true in every case.
            return true;

        }

        //执行工程信息tab切换时候的计算

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalGcxxSwitch(string GcGuid)

        {

            return true;

        }

        //执行计价程序tab切换时候的计算

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalJjcxSwitch(string GcGuid, List<int> ListQfid = null)

        {

            // ListQfid defaults to null; the result is true regardless.
            return true;

        }

        //分部分项执行切换的时候，需要重新计算的方法

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalYssSwitch(string GcGuid)

        {

            return true;

        }



        //执行切换到其他项目的时候，要重新计算



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalQtxmSwitch(string GcGuid)

        {

            return true;

        }



        //执行切换到费用计算的时候要重新计算

        /// <summary>
        /// 费用汇总表切换时同时计算分部分项合计和数量统计表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalRcjhzSwitch(string GcGuid, Boolean IsCalDingE = true)

        {

            // IsCalDingE defaults to true, so CalRcjhzSwitch(guid) passes true. The body returns
            // true without branching on it.
            return true;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean GetCsQtxmSEQ(string GcGuid)
        {
            // Protected and virtual, so only this class and its subclasses can call or replace it.
            // Here it returns true.
            return true;
        }

        #endregion



        #region 类中逌方法



        //分部分项在计算之前做的的检查

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CheckFbfxZhhj(string GcGuid, Boolean NeedCheck)

        {

        }

        //打捐统筹的计算

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalDjtc(List<CostSummary> lstrcj, ZaoJia_Property gc)

        {

            // Returns true for a null or empty lstrcj and any gc.
            return true;

        }

        //打捐统筹的计算

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalDjtc(CostSummary item, ZaoJia_Property gc)

        {

            // This single-item overload also returns true, including when item is null.
            return true;

        }

        //成本费和基层费的计算

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalCbfJcf(List<CostSummary> lstrcj, ZaoJia_Property gc)

        {

            // Returns true for any list and gc.
            return true;

        }

        //成本费和基层费的计算

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalCbfJcf(CostSummary item, ZaoJia_Property gc)

        {

            // Returns true without reading item or gc.
            return true;

        }

        //计算建设审核中的修边界

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CalJsshRcjXxj(CostSummary selItem, ZaoJia_Property gc)

        {

        }

        //成本分析中调整的方法

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CeTzChange(CostSummary selItem)

        {

        }

        /// <summary>
        /// YgzTzCalXxj and YgzXxjCalTz take the same parameters, and both have empty bodies in this
        /// class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void YgzTzCalXxj(CostSummary rcj, ZaoJia_Property CurrentDwgc)

        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void YgzXxjCalTz(CostSummary rcj, ZaoJia_Property CurrentDwgc)

        {

        }



        /// <summary>
        /// cmd defaults to null, so CalPbByPbf(guid, list) runs with no UndoRedoData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<CostSummary> CalPbByPbf(string GcGuid, List<CostItem> ListDezc, UndoRedoData cmd = null)

        {

            // Returns null rather than a list of CostSummary rows.
            return null;
        }

        //计算换填工程量
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Dictionary<string, decimal> CalFtrcj(string GcGuid, CostItem FtParent)
        {
            // Indexing the null result, as in result[key], throws NullReferenceException.
            return null;
        }
        #endregion

        #region 私有方法



        /// <summary>
        /// 计算预览
        /// </summary>
        /// <param name="GcGuid"></param>
        /// <param name="SumData2Tree"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalPreview(string GcGuid, Boolean SumData2Tree = true)
        {
            // Returns true whatever SumData2Tree is.
            return true;
        }

        /// <summary>
        /// 计算推送的计算式汇总
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean CalJsHz()
        {
            // Parameterless; returns true without reading any state.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalCommRCJ(string GcGuid, List<CostItem> Dezc)

        {

            // Returns true for any Dezc, null included.
            return true;

        }

        //计算定额消耗项的 小数据类型

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CalDezcXxjHs(List<CostItem> Dezc)

        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CalDezcXxjHs(CostItem zc)

        {

        }

        //计算消耗量定额工程量为零的数据

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalPerRCJ(string GcGuid, List<CostItem> ListDezc)

        {

            // Returns true for any ListDezc.
            return true;

        }



        //根据定额系列id取到相应的定额信息

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected List<CostItem> GetDezcByYsid(List<CostItem> gdezc, List<int> lstdeYsid)

        {

            // Not virtual, so a derived class cannot override it. Calls always reach this body,
            // which returns null for any inputs.
            return null;
        }



        /// <summary>
        /// 将定额数据依据系列id分组
        /// </summary>
        /// <param name="gdezc"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<int, List<CostItem>> GetYsid_Dezc(List<CostItem> gdezc)

        {

            // Public and non-virtual like GetDezcByYsid. It returns a null dictionary, so a lookup
            // on the result throws.
            return null;
        }



        //计算定额的通用公式数据

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalDEBaseData(string GcGuid, List<int> ListYsid, List<CostItem> ListDezc)

        {

            // Returns true without reading ListYsid or ListDezc.
            return true;

        }



        #region 定额清单费用-子目


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalDingEJJCX(string GcGuid, List<int> ListYsid)

        {

            // Returns true for any ListYsid.
            return true;

        }



        //计算定额和定额系列的基础参数( 6G_ID ZC_IDY)

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalDingEJJCX(string GcGuid)

        {

            // Returns true for any GcGuid.
            return true;

        }



        //计算定额和定额系列的基础参数( 6G_ID ZC_IDY)

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalDingEJJCX(string GcGuid, List<CostItem3> ListZhys)

        {

            // Returns true for any ListZhys.
            return true;

        }



        //计算定额费用系数专用

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalCsRateFy(string GcGuid, List<int> ListYsid)

        {

            // Returns true for any GcGuid and ListYsid.
            return true;

        }

        #endregion



        #region 清单清单项目


        //清单费用是否和定额费用一样的处理?

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ClearQdFeiYong(CostItem3 qd)

        {

        }



        //计算单个清单的费用

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CalQdSingle(CostItem3 qd, Boolean bolFs)

        {

        }

        //计算清单费用

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalQingDanFy(string GcGuid, List<CostItem3> ListQd)

        {

            // Returns true for any ListQd.
            return true;

        }



        //计算清单人材机消耗量

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalQingDanRcj(string GcGuid, List<CostItem3> ListQd)

        {

            // Returns true for any ListQd.
            return true;

        }



        //根据清单ID集合得到分摊定额ID集合

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual List<int> CalFenBuFromQD(string GcGuid, List<int> ListQdYsid)

        {

            // Returns null, not an empty list, for any ListQdYsid.
            return null;

        }
        #endregion



        #region 分摊处理


        //通过分摊的紫色子目得到相应的清单

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual List<CostItem3> GetQdidFromFB(string GcGuid, CostItem3 fbZhys)

        {

            // Returns null for any fbZhys.
            return null;

        }



        //通过分摊的紫色子目得到相应的子目

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual List<CostItem3> GetZmidFromFB(string GcGuid, CostItem3 fbZhys)

        {

            // Returns null, the same as GetQdidFromFB.
            return null;

        }



        //计算分摊

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CalFenBuWithList(string GcGuid, Dwgc_Data dwgc, List<CostItem3> ListFb, Boolean IsQdjj)

        {

        }

        //分摊取费比例

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalFbfxJscsQfbl(string GcGuid)

        {

            // Returns true for any GcGuid.
            return true;

        }



        //针对植草修缮取费比例

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalZzcxQfbl(string GcGuid)

        {

            // Returns true for any GcGuid.
            return true;

        }
        //清理子目签发比例

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean ClearQfbl(string GcGuid, int BlLb)

        {

            // Returns true for any BlLb, with no range check on the int.
            return true;

        }


        #endregion



        #region 计算切换



        //在计算界面切换后，再执行其他计算

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean OperationAfterJSCS(string GcGuid)

        {

            // Returns true for any GcGuid.
            return true;

        }



        #endregion



        #region 计算其他项目中的计算



        //计算其他项目

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalQtxm(string GcGuid)

        {

            // CalQtxm and the six CalQtxm helpers below all return true here, whatever GcGuid is.
            return true;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalQtxmZlje(string GcGuid)

        {

            // Returns true without reading pData.
            return true;





        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalQtxmZygczg(string GcGuid)

        {

            // Returns true for any GcGuid.
            return true;





        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalQtxmJrg(string GcGuid)

        {

            // Returns true for any GcGuid.
            return true;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalQtxmZcbfwf(string GcGuid)

        {

            // Returns true for any GcGuid.
            return true;





        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalQtxmSpxcqz(string GcGuid)

        {

            // Returns true for any GcGuid.
            return true;



        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalQtxmTsxmzg(string GcGuid)

        {

            // Returns true for any GcGuid.
            return true;

        }

        #endregion



        #region 计算费用汇总表中的计算

        /// <summary>
        /// 费用汇总计算
        /// </summary>
        /// <param name="GcGuid"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Boolean CalDwhzDetail(string GcGuid)

        {

            // Returns true for any GcGuid.
            return true;

        }

        /// <summary>
        /// The body is empty, so Dwhz is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CalJsshPc(CostUnitSummary Dwhz)

        {

        }

        //获取RCJHZ里的加总数据

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual IEnumerable<CostSummary> GetRcjHz(string GcGuid)

        {

            // A foreach over the null result throws NullReferenceException.
            return null;

        }


        #endregion



        #endregion



        //修复拆分的材料引用
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void FixChaiFenClRef(string GcGuid, List<CostItem> ListDezc)

        {

        }

        /// <summary>
        /// Private and non-virtual, so only code inside CalculateBase can call it and subclasses
        /// cannot replace it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private CostSummary ToRcjHz(CostItem dezc)
        {
            return default(CostSummary);
        }

        /// <summary>
        /// bAddUp defaults to false. The body stores nothing for any key or value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetBLvalue(Dwgc_Data dwgc, string key, Decimal value, Boolean bAddUp = false)

        {

                }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Decimal GetBLvalue(Dwgc_Data dwgc, string key)

        {
            // Returns 0m for every dwgc and key. After SetBLvalue(dwgc, "k", 5m), reading "k"
            // still gives 0m because nothing was stored.
            return default(decimal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ZaoJia_Property GetDwgcFromGcGuid(string CurrentProjectGuid)

        {
            // Returns the type's default value for every guid, independent of pData.
            return default(ZaoJia_Property);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private decimal GetZhysValue(CostItem3 zhys)
        {
            // Returns 0m for any zhys.
            return default(decimal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private decimal GetZhysCost(CostItem3 zhys)
        {
            // Returns 0m, the same as GetZhysValue.
            return default(decimal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string GetSjGs(string gs, CalcEngine ex)

        {
            // string is a reference type, so this returns null; calling a member such as Length on
            // the result throws.
            return default(string);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string EvaluateFormula(string formula, CalcEngine engine)
        {
            // Also returns null for any formula and engine.
            return default(string);
        }

        /// <summary>
        /// Public parameterless constructor. It leaves pData, jsfs and csfs at null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CalculateBase()
        {
        }

        /// <summary>
        /// PrepareZhysItem, FinalizeZhysItem and RefreshZhysItem are private with empty bodies, so
        /// calling them leaves zhys unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareZhysItem(CostItem3 zhys)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CostCodeRow<int, int, int, decimal, decimal, decimal, decimal> CreateDezcSummary(CostItem dezc)
        {
            // Returns null for any dezc.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinalizeZhysItem(CostItem3 zhys)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CostRecord<int, int, int, decimal, decimal, decimal, decimal, decimal> CreateDezcDetail(CostItem dezc)
        {
            // Returns null for any dezc.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshZhysItem(CostItem3 zhys)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DealResultTuple<int, int, int, string, int, bool, bool, decimal, decimal, decimal, decimal, decimal, decimal> BuildDezcRecord(CostItem dezc)
        {
            // Returns null for any dezc.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DealResultTuple<int, int, int, string, int, bool, bool, decimal, decimal, decimal, decimal, decimal, decimal> BuildDezcRecordExtended(CostItem dezc)
        {
            // Returns the same null as BuildDezcRecord.
            return null;
        }
    }
}
