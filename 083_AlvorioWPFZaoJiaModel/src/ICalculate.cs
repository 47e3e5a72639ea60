/*
 * Declares the calculation contract: a project-data property with a setter method, plus many
 * overloaded Cal* operations, most keyed by a project GUID string. Most families offer a single
 * PricingBasis form, an id-list form, a PricingBasis-list form and a GUID-only form, and the
 * GUID-only form usually returns bool. The other forms usually return List<int>. The interface
 * itself imposes no call order between members.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Interface;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 计算接口
    /// </summary>
    public interface ICalculate
    {
        /// <summary>
        /// pData has the same XmProject_Data type that SetProjectData accepts.
        /// </summary>
        XmProject_Data pData { get; set; }
        void SetProjectData(XmProject_Data xm);

        /// <summary>
        /// Desl defaults to 1, so a caller that omits it passes a factor of one. The forms take a
        /// GUID with an int id, a list, or a single QuotaItemDetail.
        /// </summary>
        bool CalRCJSl(string GcGuid, int IntYsid, decimal Desl = 1);
        bool CalRCJSl(List<QuotaItemDetail> ListDezc, decimal Desl = 1);
        bool CalRCJSl(QuotaItemDetail rcj, decimal Desl = 1);
        /// <summary>
        /// A call passing just a list binds to this overload, not to the one above with Desl
        /// defaulted. C# prefers the candidate that leaves no optional argument omitted.
        /// </summary>
        bool CalRCJSl(List<QuotaItemDetail> ListDezc);

        /// <summary>
        /// The per-item forms return List&lt;int&gt;, the same element type as the ListYsid
        /// argument, while the GUID-only form returns bool.
        /// </summary>
        List<int> CalDingE(string GcGuid, PricingBasis DingE);
        List<int> CalDingE(string GcGuid, List<int> ListYsid);
        List<int> CalDingE(string GcGuid, List<PricingBasis> ListZhys);
        bool CalDingE(string GcGuid);

        /// <summary>
        /// CalDingECost mirrors CalDingE's argument forms, but every overload returns bool.
        /// </summary>
        bool CalDingECost(string GcGuid, PricingBasis DingE);
        bool CalDingECost(string GcGuid, List<int> ListYsid);
        bool CalDingECost(string GcGuid, List<PricingBasis> ListZhys);
        bool CalDingECost(string GcGuid);

        List<int> CalZiMu(string GcGuid, PricingBasis DingE);
        List<int> CalZiMu(string GcGuid, List<int> ListYsid);
        List<int> CalZiMu(string GcGuid, List<PricingBasis> ListZm);
        bool CalZiMu(string GcGuid);

        List<int> CalCsRate(string GcGuid, PricingBasis Cs);
        List<int> CalCsRate(string GcGuid, List<int> ListYsid);
        /// <summary>
        /// CalCsRate has no PricingBasis-list form, and its GUID-only overload returns
        /// List&lt;int&gt; rather than bool.
        /// </summary>
        List<int> CalCsRate(string GcGuid);

        List<int> CalQingDan(string GcGuid, PricingBasis Qd);
        List<int> CalQingDan(string GcGuid, List<int> ListYsid);
        List<int> CalQingDan(string GcGuid, List<PricingBasis> ListQd);
        bool CalQingDan(string GcGuid);

        /// <summary>
        /// CalQingDanCost has no id-list form.
        /// </summary>
        bool CalQingDanCost(string GcGuid, PricingBasis Qd);
        bool CalQingDanCost(string GcGuid, List<PricingBasis> ListQd);
        bool CalQingDanCost(string GcGuid);

        /// <summary>
        /// CalFenBu returns void, so a caller gets no success flag from it.
        /// </summary>
        void CalFenBu(string GcGuid);
        void CalFenBu(string GcGuid, List<PricingBasis> LstZhys);

        bool CalSumRCJ(string GcGuid);
        /// <summary>
        /// 单位汇总
        /// </summary>
        bool CalDwhz(string GcGuid, bool SumData2Tree = true);
        /// <summary>
        /// SumData2Tree defaults to true here and on CalAll and CalPreview, so a caller must pass
        /// false explicitly to change it.
        /// </summary>
        bool CalSumData2Tree(string GcGuid);

        void CalXMTree(ZaoJia_Property DqGC);
        void UpdateXMTreeDfzjBl();
        /// <summary>
        /// Every parameter after GcGuid is optional, so a named argument can change just one of
        /// them. For example, CalAll(guid, CalJSSH: true) keeps ListDeYsid null, ShowProcess false,
        /// NeedCheck true and SumData2Tree true.
        /// </summary>
        bool CalAll(string GcGuid, List<int> ListDeYsid = null, bool ShowProcess = false, bool NeedCheck = true, bool SumData2Tree = true, bool CalJSSH = false);

        /// <summary>
        /// ListQfid defaults to null here and on CalJjcxSwitch.
        /// </summary>
        bool CalTabSwitch(int SelIndex, string GcGuid, List<int> ListQfid = null);
        /// <summary>
        /// 计算工程信息切换
        /// </summary>
        bool CalGcxxSwitch(string GcGuid);
        /// <summary>
        /// 计算基价
        /// </summary>
        bool CalJjcxSwitch(string GcGuid, List<int> ListQfid = null);
        /// <summary>
        /// 计算预算书
        /// </summary>
        bool CalYssSwitch(string GcGuid);

        /// <summary>
        /// 计算其他项目
        /// </summary>
        bool CalQtxmSwitch(string GcGuid);

        bool CalRcjhzSwitch(string GcGuid, bool IsCalDingE = true);

        /// <summary>
        /// CalDjtc and CalCbfJcf each have a list form and a single-item form, both taking the same
        /// ZaoJia_Property.
        /// </summary>
        bool CalDjtc(List<ResourceSummary> lstrcj, ZaoJia_Property gc);
        bool CalDjtc(ResourceSummary item, ZaoJia_Property gc);

        bool CalCbfJcf(List<ResourceSummary> lstrcj, ZaoJia_Property gc);
        bool CalCbfJcf(ResourceSummary item, ZaoJia_Property gc);

        /// <summary>
        /// 单选计算结算审核人材机价差
        /// </summary>
        void CalJsshRcjXxj(ResourceSummary selItem, ZaoJia_Property gc);

        void CeTzChange(ResourceSummary selItem);


        void CheckFbfxZhhj(string GcGuid, bool NeedCheck);

        /// <summary>
        /// 根据配比分获取人材机汇总明细
        /// </summary>
        List<ResourceSummary> CalPbByPbf(string GcGuid, List<QuotaItemDetail> ListDezc, Alvorio.WPF.ZaoJia.Model.UndoRedos.UndoRedoData cmd = null);

        /// <summary>
        /// 科目下（直接 or 间接）的分摊人材机，获取对应的人材机数量
        /// </summary>
        Dictionary<string, decimal> CalFtrcj(string GcGuid, QuotaItemDetail FtParent);

        bool CalPreview(string GcGuid, bool SumData2Tree = true);

        /// <summary>
        /// 预估转调整的时候计算下限价
        /// </summary>
        void YgzTzCalXxj(ResourceSummary rcj, ZaoJia_Property gc = null);

        /// <summary>
        /// gc defaults to null, as it does on YgzTzCalXxj.
        /// </summary>
        void YgzXxjCalTz(ResourceSummary rcj, ZaoJia_Property gc = null);
    }
}
