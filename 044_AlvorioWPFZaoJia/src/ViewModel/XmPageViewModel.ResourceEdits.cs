/*
 * Holds the resource-editing members of the page view model, as one part of a partial class that
 * derives from ModelBase and implements IViewModel, IMvvmData and IDisposable. Most members are
 * virtual or protected virtual, so a derived view model can replace them. In this part, the
 * members that return a value give back fixed defaults: null, true, or an empty list. GetListRcj
 * is the only member that reads shared state: it copies the view model's RcjItems collection into
 * a new list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Input;
using C1.WPF;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Microsoft.Practices.Prism.Commands;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class XmPageViewModel : ModelBase, IViewModel, IMvvmData, IDisposable
    {
        /// <summary>
        /// 计算单位工程综合单价DWZHDJ,工料机费用DWGLJFY,人工费RGF,材料费CLF,机械费JXF
        /// </summary>
        protected virtual void CalculateProjectCost(XmProject_Data gXM, ZaoJia_Property dwgc)
        {

        }

        /// <summary>
        /// 人材机匹配标准库-返回md5标识
        /// </summary>
        public virtual string GetLaborSummaryMd5(CostLineItem ch)
        {
            // Returns null for every input, so a caller must treat null as "no identifier found"
            // and not use the result as a key.
            return null;
        }
        /// <summary>
        /// 获取新定额的人材机编号
        /// </summary>
        public string GetQuotaLaborCode(string oldBh)
        {
            // Returns null whatever oldBh holds, including null or an empty code.
            return null;
        }

        /// <summary>
        /// 获取人材机新编号
        /// </summary>
        /// <param name="selItem">选中行</param>
        /// <param name="WithSelf">如果找到了该编号,是否返回自身编号</param>
        protected string GetNewBh(CostLineItem selItem, ZaoJia_Property CurrentDwgc, bool WithSelf = false)
        {
            // WithSelf does not change the result here: the method returns null whether or not the
            // code would be found.
            return null;
        }

        /// <summary>
        /// This method is not virtual, so a derived view model cannot replace it the way it can
        /// replace the neighbouring main-material methods.
        /// </summary>
        public void KeepBhOnly(ObservableCollection<CostLineItem> gDicRcjHz, ZaoJia_Property CurrentDwgc)
        {

        }
        /// <summary>
        /// 更新主工料机列表
        /// </summary>
        public virtual void UpdateMainMaterial(Dwgc_Data dwgc, CostLineItem RcjHz, string ColName)
        {

        }

        /// <summary>
        /// 增加主工料机
        /// </summary>
        public virtual void AddMainMaterial(Dwgc_Data dwgc, CostLineItem RcjHz, string ColName)
        {

        }

        /// <summary>
        /// 删除主工料机
        /// </summary>
        protected virtual void DeleteMainMaterial(Dwgc_Data dwgc, CostLineItem RcjHz, string ColName)
        {

        }
        /// <summary>
        /// 增加材设调指标
        /// </summary>
        public virtual void AddCecl(Dwgc_Data dwgc, CostLineItem RcjHz, decimal Fxxs = 5)
        {

        }
        /// <summary>
        /// 删除材设调指标
        /// </summary>
        protected virtual void DelCecl(Dwgc_Data dwgc, CostLineItem RcjHz)
        {

        }
        /// <summary>
        /// 增加主设调指标
        /// </summary>
        protected virtual void AddAdjustment(Dwgc_Data dwgc, CostLineItem RcjHz)
        {

        }
        /// <summary>
        /// 删除主设调指标
        /// </summary>
        protected virtual void DelZscl(Dwgc_Data dwgc, CostLineItem RcjHz)
        {

        }

        /// <summary>
        /// Reports success (true) for any dwgc, including null, so a caller's failure branch never
        /// runs with this body.
        /// </summary>
        public bool DeleteMainMaterialItem(ZaoJia_Property dwgc)
        {
            return true;
        }
        public void SetAndAddZbcl(ZaoJia_Property dwgc)
        {

        }
        /// <summary>
        /// The compiler picks among the three setAtoB overloads by the static type of the first
        /// argument. Only this MainMaterialEntry overload is virtual, so a derived class can change
        /// only this one.
        /// </summary>
        public virtual void setAtoB(MainMaterialEntry zgjclb, StrcutZbclb zgjcl)
        {

        }
        /// <summary>
        /// This overload is not virtual; a call with an AdjustmentItem reaches this body even on a
        /// derived view model.
        /// </summary>
        public void setAtoB(AdjustmentItem CeCur, StrcutZbclb zgjcl)
        {

        }
        public void setAtoB(AdjustmentEntry ZsCur, StrcutZbclb zgjcl)
        {

        }

        /// <summary>
        /// 批量调整
        /// </summary>
        public virtual void BulkAdjust()
        {

        }

        /// <summary>
        /// 合并人材机
        /// </summary>
        public virtual void MergeRcj()
        {

        }
        public void EditXxj()
        {

        }

        public void GetOtherProjectSubtotal()
        {

        }

        public virtual void GetXxjFile()
        {

        }

        public void GetYhSubtotal()
        {

        }

        public void SaveXmCl()
        {

        }
        /// <summary>
        /// C# requires an out parameter to be assigned before the method returns. Assigning an
        /// empty list lets callers enumerate the result without a null check.
        /// </summary>
        public void GetXxjList(out System.Collections.Generic.List<Alvorio.WPF.ZaoJia.Core.Model.XxjInfor> lstXxjInfor)
        {
            lstXxjInfor = new List<Core.Model.XxjInfor>();
        }

        public virtual void UpdateXxj(ObservableCollection<Rcjhz.CostSummaryViewModel> ListRcj, string ChangeBz)
        {

        }
        public void MItemGetXxj_Click()
        {

        }

        /// <summary>
        /// Returns null and never assigns ListStrRcjHz, so the caller's list reference comes back
        /// unchanged.
        /// </summary>
        public virtual List<StrcutRcjHz> GetZBCL(Dwgc_Data Dwgc, int Czzt, ref List<StrcutRcjHz> ListStrRcjHz)
        {
            return null;
        }

        public virtual void DealZBCL(Alvorio.WPF.ZaoJia.Model.Dwgc_Data dwgc, System.Collections.Generic.List<StrcutRcjHz> Hzcl, int Czzt)
        {

        }

        public void FixPosition(int RcjLb, bool Init, ref CostLineItem dingWei)
        {

        }

        /// <summary>
        /// Returns null for any list, tree selection or unit project.
        /// </summary>
        public virtual string GetHjJc(List<StrcutRcjHz> _ListRcj, RcjLeibie _RcjTreeSel, ZaoJia_Property _CurrentDwgc)
        {
            return null;
        }

        public void BatchCalculate()
        {

        }

        public void SetZbclSl(string ColName, CostLineItem selRcj)
        {

        }

        public virtual void BtnQzdyClick()
        {

        }

        /// <summary>
        /// This method is private, so only code inside XmPageViewModel can call it; it returns null
        /// for any input.
        /// </summary>
        private List<string> GetPropertyNames(ZaoJia_Property a)
        {
            return null;
        }

        public void MargeZgjclb(StrcutRcjHz Hzcl, StrcutZbclb ZbCl)
        {

        }
        public void MargeCetzb(StrcutRcjHz Hzcl, StrcutZbclb ZbCl)
        {

        }
        public void MergeAdjustment(StrcutRcjHz Hzcl, StrcutZbclb ZbCl)
        {

        }

        public void AddCecl(string ColName, StrcutRcjHz selItem, StrcutZbclb ZbCl)
        {

        }

        /// <summary>
        /// 材差调整复选框改变
        /// </summary>
        /// <param name="selItem">人材机汇总选中的行</param>
        /// <param name="ZbCl">计价材料</param>
        public virtual void CheckBoxChanged_Cecl(StrcutRcjHz selItem, CostLineItem selRcj, StrcutZbclb ZbCl)
        {

        }

        /// <summary>
        /// Overload resolution picks this form for an AdjustmentItem and the next one for an
        /// AdjustmentEntry. Both forms return null.
        /// </summary>
        public CostLineItem GetLaborItem(CostLineItem hzcl, AdjustmentItem cetzcl)
        {
            return null;
        }

        public CostLineItem GetLaborItem(CostLineItem hzcl, AdjustmentEntry zstzcl)
        {
            return null;
        }

        public void FindDyDingE()
        {

        }

        protected void CalculateSubtotalAdjustment(CostLineItem rcj)
        {

        }

        public void AdjustSubtotalByCalc(CostLineItem rcj)
        {

        }

        public void AdjustQuantity()
        {

        }
        public void AdjustCostQuantity()
        {

        }

        public void AdjustCombinedQuantity()
        {

        }

        public virtual void GetQuantity()
        {

        }

        public virtual void AdjustQuantityByIndex(int lb)
        {

        }

        public void cMItemBatchFix_Click()
        {

        }

        /// <summary>
        /// The default of 5 for decFxxs equals the Fxxs default of AddCecl, so callers that omit
        /// the argument get the same value through either entry point.
        /// </summary>
        protected virtual void BatchChangeState(string ColName, List<StrcutRcjHz> ListHzcl, decimal decFxxs = 5)
        {

        }

        /// <summary>
        /// 材机批量修改
        /// </summary>
        public void ZbGridSelectedItems(C1FlexGrid fg)
        {

        }
        /// <summary>
        /// 编辑之前调用
        /// </summary>
        public virtual void ZbGridBeginningEdit(object sender, CellEditEventArgs e)
        {

        }
        /// <summary>
        /// 设置主要材料dic的调整信息
        /// </summary>
        /// <param name="OldZgcl">记录数值修改前的数值</param>
        /// <param name="FgridName">Fgrid的Name值</param>
        public virtual void SetDicZbcl(StrcutZbclb OldZgcl, StrcutZbclb SelZg, string FgridName, CostLineItem RcjHz = null)
        {

        }

        
        /// <summary>
        /// Returns null rather than SelZg, so a caller that assigns the result back loses its
        /// reference to the entry.
        /// </summary>
        public MainMaterialEntry Calculation(MainMaterialEntry SelZg)
        {
            return null;
        }

        protected virtual void ZbclotherInfo(StrcutRcjHz NewRcj, string ColName, string strNR)
        {

        }

        /// <summary>
        /// 计算计价材料
        /// </summary>
        protected virtual void JgEndedEdit(int rcjkey,StrcutZbclb SelZg, string ColName, ObservableCollection<StrcutRcjHz> RcjItems)
        {

        }

        /// <summary>
        /// 计价材料编辑完成后调用
        /// </summary>
        public virtual void ZbGridEndedEdit(object sender, CellEditEventArgs e)
        {

        }


        /// <summary>
        /// The (sender, e) signature matches a WPF KeyEventHandler, so a view can wire this method,
        /// or an override of it, straight to a control's PreviewKeyDown event.
        /// </summary>
        public virtual void PreviewKeyDown(object sender, KeyEventArgs e)
        {

        }

        public virtual void PreviewKeyUp(object sender, KeyEventArgs e)
        {

        }

        public virtual StrcutRcjHz GetLaborItemByColumn(StrcutZbclb zgjcl, string ColName)
        {
            return null;
        }

        /// <summary>
        /// 计价材料的删除项
        /// </summary>
        public virtual void MItemDelete_Click()
        {

        }
        public virtual void SearchDekRcj()
        {

        }


        protected virtual System.Collections.Generic.List<StrcutZbclb> AddNewMainMaterial(MainMaterialEntry zbcl)
        {
            return null;
        }

        /// <summary>
        /// Returns true for every record and every Cllx value, so any check that uses this result
        /// always takes its "mutually exclusive" branch.
        /// </summary>
        public virtual bool IfMutex(ActionRecord SelCL, int Cllx)
        {
            return true;
        }
        protected virtual void AddNewCL(ActionRecord SelCL, int Cllx)
        {

        }

        public void MItemSetFxxs_Click()
        {

        }
        public virtual void ShowPlZj()
        {

        }

        public void cMItemClearZjxx_Click()
        {

        }

        /// <summary>
        /// This is the IDisposable entry point. Because it is virtual, a derived view model
        /// overrides it to release whatever it holds.
        /// </summary>
        public virtual void Dispose()
        {

        }

        public virtual void CloseAllDwgc(C1TabControl tabControl)
        {

        }

        /// <summary>
        /// Reports a successful restore (true) for any dwgc.
        /// </summary>
        public virtual bool RestoreData(ZaoJia_Property dwgc)
        {
            return true;
        }

        /// <summary>
        /// Enumerable.ToList builds a new List, so adding or removing entries in the result does
        /// not change RcjItems. If RcjItems is null, ToList throws ArgumentNullException.
        /// </summary>
        public System.Collections.Generic.List<StrcutRcjHz> GetListRcj()
        {
            return System.Linq.Enumerable.ToList<StrcutRcjHz>(this.RcjItems);
        }
    }

}
