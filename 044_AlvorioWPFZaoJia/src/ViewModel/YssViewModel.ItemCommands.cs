/*
 * Holds the item command methods of the YssViewModel partial class. These methods work on CostItem
 * rows, UndoRedoData records and workset nodes. InsertQyde is the only method here that builds
 * data. It asks the GclZhys service for a new CostItem model for the current workset and fills it
 * from the chosen QuotaDetail and the selected item. It then passes the item to the virtual
 * InsertZm, so an override of InsertZm decides where the item goes. The other methods return fixed
 * values here: true for the check and dialog methods, null for the conversions and the workset
 * statistics, and zero for the counts and amounts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Interface;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows.Forms;
using BriraLin.GclZaojiaAPIV3.DB;
using System.Collections.ObjectModel;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Navigation;
using BriraLin.GclZaojiaAPIV3.DB.Filters;
using TreeFilter = BriraLin.GclZaojiaAPIV3.DB.Filters.TreeFilter;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Assert;
using Alvorio.WPF.ZaoJia.ConnectCQS;
using Microsoft.Win32;
using System.Windows;
using ActiproSoftware.Windows.Controls.Ribbon.Controls.Galleries;
using System.Windows.Documents;
using C1.WPF.FlexGrid;
using GclZaojiaAPI.ServiceManagerV3;
using System.Management;
using System.Windows.Threading;
using System.Media;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Newtonsoft.Json;
using ActiproSoftware.Windows.Controls.Ribbon;
using Microsoft.Practices.Prism.Regions;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class YssViewModel : IView, IMvvmData, IDisposable
    {
        #region 成员变量

        #endregion
        #region 属性

        #endregion


        #region 方法


        #region 命令执行方法

        /// <summary>
        /// Builds a new top-level item from a quota detail and inserts it. The returned CostItem is
        /// the same instance that was passed to InsertZm, so changes InsertZm makes to it are
        /// visible to the caller. MethodImplOptions.NoInlining, which every method in this file
        /// carries, stops the JIT from inlining the call, so each method keeps its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CostItem InsertQyde(QuotaDetail QyDe_De, CostItem SelZhys)
        {
            // SelZhys goes into a one-element list, so lstItems[0] below is always SelZhys. A null
            // SelZhys is added without a check and then throws a NullReferenceException when its
            // Gljsdwgcliid is read.
            List<CostItem> lstItems = new List<CostItem>();
            lstItems.Add(SelZhys);

            // The model comes from the service for WorkingConditon.WorksetID, so the new item
            // belongs to whichever workset is current at call time, not to a workset taken from
            // SelZhys.
            var rs = GclServiceFactory.GetGclZhysService().GetModel(WorkingConditon.WorksetID);

            // The as-cast gives null when the "Value" entry is not a CostItem, and the next
            // assignment then throws a NullReferenceException.
            CostItem qd = rs["Value"] as CostItem;

            // The quota code (De) and the work type (Gzlx) are copied from the QuotaDetail. Other
            // fields of QyDe_De are not read.
            qd.Fd = QyDe_De.De;
            qd.Gzlx = QyDe_De.Gzlx;

            // The parent id is set to the fixed string "-1" instead of to any id from SelZhys, so
            // the new item is not placed under the selected row.
            qd.ParentId = "-1";

            // The level code comes from the enum member EnumFbcch.Fbgclqd, cast to int because
            // Fbcch is stored as an integer.
            qd.Fbcch = (int)EnumFbcch.Fbgclqd;

            // The new item's Gljsdwgcliid link is copied from the selected item. This is the only
            // value taken from SelZhys.
            qd.Gljsdwgcliid = lstItems[0].Gljsdwgcliid;

            // Children and Data are cleared, so the new item carries no nested rows or attached
            // data from the service model into InsertZm.
            qd.Children = null;
            qd.Data = null;
            // A null command means no undo record is passed, and false means no recalculation is
            // requested at this point.
            InsertZm(qd, null,false);
            return qd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void DingeTempDel(List<CostItem> selItems, bool isDel)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetGrj(CostItem SelZhys)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BackfillQuota(List<CostItem> SelItems)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AdjustCategory(List<CostItem> SelItems)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetWorkType(List<CostItem> SelItems)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Search()
        {
        }

        /// <summary>
        /// 批量修改清单定价类别
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BatchEditPriceByType(int Qdlb)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AdjustResourceContent(List<CostItem> SelItems)
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetQuantityCoefficient(List<CostItem> SelItems)
        {

        }
        /// <summary>
        /// 汇总工程量
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SummarizeQuantityByCalc(List<CostItem> SelItems)
        {

        }

        /// <summary>
        /// InsertQyde calls this method through virtual dispatch. An override therefore controls
        /// how the new item is inserted, and it must accept a null UndoRedoData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void InsertZm(CostItem zhys, UndoRedoData cmd,bool bNeedCal)
        {

        }

        /// <summary>
        /// 设置费别
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFb(CostItem zhys, int fbcch)
        {

        }

        /// <summary>
        /// 清单
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetQd(CostItem zhys, UndoRedoData cmd)
        {
        }
        /// <summary>
        /// 增值测算
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetZzcs(CostItem zhys, int fbcch, UndoRedoData cmd)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowAutoAlias(bool ShowZdzm, int Qdlb)
        {
        }

        /// <summary>
        /// 公式检测
        /// </summary>
        /// <param name="strBl"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckBl(string strBl)
        {
            // Returns true for every input, including null and the empty string, so any formula
            // passes this check.
            return true;
        }

        /// <summary>
        /// 备注核算
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool OpenBzBox(CostItem SelZhys, decimal Dexs, bool bNeedCal, bool IsBzDingE)
        {
            // Returns true whatever the item, coefficient or flags are.
            return true;
        }
        /// <summary>
        /// 备注核算
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool ApplyRemarkConversion(CostItem SelZhys, IMvvmData view, UndoRedoData cmd)
        {

            return true;
        }


        /// <summary>
        /// 周长核算
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool ApplyTempConversion(CostItem SelZhys, IMvvmData view, UndoRedoData cmd)
        {

            return true;
        }

        /// <summary>
        /// 选中定额的 激活模板
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool GldeHs(CostItem SelZhys, decimal Dexs, IMvvmData view, UndoRedoData cmd)
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool ApplyBalanceConversion(CostItem SelZhys, IMvvmData view, UndoRedoData cmd)
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool ApplyExchangeConversion(CostItem SelZhys, IMvvmData view, UndoRedoData cmd)
        {
            return true;
        }

        /// <summary>
        /// 模板更新
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OpenMbgjBox(CostItem SelZhys, UndoRedoData cmd)
        {

        }

        /// <summary>
        /// 计算式设置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OpenSyBox(CostItem SelZhys, UndoRedoData cmd)
        {

        }
        /// <summary>
        /// This overload and the next one differ only by their second parameter. A call such as
        /// OpenUserQdBox(item, null) matches both, so it is ambiguous and does not compile unless
        /// the null is cast to one of the two types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool OpenUserQdBox(CostItem SelZhys, UndoRedoData cmd)
        {

            return true;
        }
        /// <summary>
        /// Returns true without reading the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool OpenUserQdBox(CostItem SelZhys, ObservableCollection<CostItem> LstZhys)
        {
            return true;
        }

        /// <summary>
        /// With IsBz left out, it defaults to true. Passing null as the second argument selects
        /// this overload, because the int parameter of the other overload cannot take null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool OpenUserDeBox(CostItem SelZhys, UndoRedoData cmd, bool IsBz = true)
        {

            return true;
        }

        /// <summary>
        /// The optional rcjlb defaults to 0, and the method returns true whatever value is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool OpenUserDeBox(CostItem SelZhys, int rcjlb = 0)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool OpenCgfBox(CostItem SelZhys, CostUnitPrice dwgj, bool bNeedCal, UndoRedoData cmd)
        {
            // Returns true regardless of dwgj, bNeedCal or cmd.
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ResetMeasureAndBackfill(int Qdlb)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void HzOtherAnFy(CostItem SelZhys, string EditingValue, UndoRedoData cmd)
        {

        }

        /// <summary>
        /// 查看主材含税情况
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CheckSurfaceConversion(CostItem SelZhys)
        {

        }

        /// <summary>
        /// 核汇人材机名称
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EditRcjmc_Click()
        {

        }

        /// <summary>
        /// 检测清单指标
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnBatchAdjustClick()
        {

        }

        /// <summary>
        /// 清单+指标批量
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnChannelAdjustClick()
        {


        }

        /// <summary>
        /// 修改单个子目的指引文字或者计算公式
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RbQzmmc_Click()
        {

        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RbQzcmc_Click(CostItem SelZhys, List<CostItem> SelItems)
        {

        }


        /// <summary>
        /// 修改准清单名称
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnRemoveListClick()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnApplySuffixClick(CostItem SelZhys, List<CostItem> SelItems)
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResolveBillNames(List<CostItem> SelItems)
        {

        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RbClqdgcl_Click()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeHandlers()
        {
        }

        #endregion


        #region 公共方法



        /// <summary>
        /// 备注核算
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyStandardAdjust(CostItem SelZhys)
        {
        }

        /// <summary>
        /// Returns null whatever arguments are passed, so a caller that uses the returned workset
        /// must check for null first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZaoJia_GC_Workset StatisticsFilterCommandExecute(bool saveToWorkset, ZaoJia_GC_Workset SelectedWorksetNodeData)
        {

            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CountChildrenNode(ZaoJia_GC_Workset node)
        {
            // Returns 0 for every node, including a null node.
            return 0;
        }
        /// <summary>
        /// 更改树节点后重置发包范围
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelNodeChangedSetFbfx(ZaoJia_GC_Workset node)
        {
        }

        /// <summary>
        /// 往缓存集合中设置单位工程信息（因目标造价使用的实体和c1表格控件不支持，故需做转换）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateItemState(CostItem item)
        {

        }
        /// <summary>
        /// 获取工作集
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetAllQuantityCombinations(global::BriraLin.GclZaojiaAPI.DB.Workset workset, global::BriraLin.GclZaojiaAPI.DB.Filters.TreeFilter treeFilter)
        {


        }

        /// <summary>
        /// 获取工作集
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetAllQuantityCombinationsV2(global::BriraLin.GclZaojiaAPIV2.DB.Workset workset, global::BriraLin.GclZaojiaAPIV2.DB.Filters.TreeFilter treeFilter)
        {
         
            
        }
         
        /// <summary>
        /// 获取工作集
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetAllQuantityCombinationsV3(Workset workset, TreeFilter treeFilter, bool isBgqx = false)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetAllQuantityByCloneDwgcV3(Workset workset, TreeFilter treeFilter)
        {

        }

        /// <summary>
        /// 迭代存储造价数据对象
        /// </summary>
        /// <param name="worksetId"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void GetWorksetQuantities(Guid worksetId, Dictionary<string, List<CostItem>> dicQd, List<CostItem> lst, global::BriraLin.GclZaojiaAPIV3.DB.QuantityCombination.IQuantityCombination qdItem)
        {
        }

        /// <summary>
        /// 改进后工程量数据对象转换
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CostItem QuantityCombinationToZhys(Guid id, global::BriraLin.GclZaojiaAPI.DB.QuantityCombination.IQuantityCombination quantityCombination)
        {
            // Returns null for any id and combination, so a caller that adds the result to a list
            // adds a null entry.
            return null;
        }

        /// <summary>
        /// 改进后工程量数据对象转换
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CostItem QuantityCombinationToZhysV2(Guid id, global::BriraLin.GclZaojiaAPIV2.DB.QuantityCombination.IQuantityCombination quantityCombination)
        {
            // Returns null, as the conversion for the first API does.
            return null;
        }

        /// <summary>
        /// 改进后工程量数据对象转换
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CostItem QuantityCombinationToZhysV3(Guid id, global::BriraLin.GclZaojiaAPIV3.DB.QuantityCombination.IQuantityCombination quantityCombination)
        {
            // Returns null, as the conversions for the other API namespaces do.
            return null;
        }

        /// <summary>
        /// 往缓存集合中设置单项工程信息（因目标造价使用的实体和c1表格控件不支持，故需做转换）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LinkItemToWorkset(CostItem item, ZaoJia_GC_Workset workset)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshSwlStatus()
        {
        }



        /// <summary>
        /// The grid's double-click handler receives the clicked item, the column name and the
        /// FzViewModel whose tab is to be chosen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void FlexGridDoubleClick_SelectFzTab(CostItem zhys, string colName, FzViewModel fzVm)
        {

        }
        /// <summary>
        /// FzViewModel 响应宿任务
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void QddeSelChanged_SelectFzTab(int Fbcch, FzViewModel fzVm)
        {

        }
        #endregion


        #endregion

        #region 实现接口方法

        #region Idispose

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }

        #endregion
        #endregion

        #region 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YssViewModel()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshItemView(CostItem item)
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecalculateItem(CostItem item)
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateItemPrice(CostItem item)
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyItemFormula(CostItem item)
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private decimal ComputeItemAmount(CostItem item)
        {
            // Returns 0 for every item.
            return (decimal)0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private decimal ComputeItemUnitPrice(CostItem item)
        {
            // Returns 0 for every item, so any division by this result would throw a
            // DivideByZeroException for the decimal type.
            return (decimal)0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private decimal ComputeItemQuantity(CostItem item)
        {
            // Returns 0 for every item.
            return (decimal)0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetItemValues(CostItem item)
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyQuotaTemplate(ActionRecord record)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyItemChanged(CostItem item)
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearItemCache(CostItem item)
        {

        }

        #endregion
    }
}
