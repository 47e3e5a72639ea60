/*
 * A view model that holds the state behind two C1FlexGrid grids, a main grid and a 配比 grid. That
 * state is a list of ZaoJia_De_RcjTree nodes, the selected node, a property list, the RcjPlItems
 * collection and a visibility value for each grid. Edit-end events from both grids are passed to
 * DBInLaborCostAssert checks. Items can be turned into ZaoJia_De_RcjMx records stamped with the
 * current project's PropertyGuid. Selected Clk_RcjHz rows can be matched back to entries of
 * RcjPlItems by UniqueGuid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Assert;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.EnumAndConstants;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ConnectCQS.Read;
using Alvorio.WPF.ZaoJia.XmlWorkFlow;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.BizLogic;
using C1.WPF.FlexGrid.Summarize;
using Alvorio.WPF.ZaoJia.Explorer;
using Interface;
using Alvorio.WPF.ZaoJia.EnumAndConstants.EnumsCS;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
	public class AddToMyClkViewModel:ModelBase,IMvvmData,IDisposable
	{
		#region 定义变量
        private string tagGuidgv;
        private CommonFunctions commonFunctionsgv;
        private List<ZaoJia_De_RcjTree> listmyclrcjtree;
        private ZaoJia_De_RcjTree rcjTreeSel;
        private List<_Property> rcjProperty;
        private ObservableCollection<Clk_RcjHz> rcjplitems;
        private System.Windows.Visibility fgclVisibility;
        private System.Windows.Visibility fgclplVisibility;
        private string propertyGuid;
		#endregion
		#region 定义属性
        public string tagGuid
        {
            get { return tagGuidgv; }
            set { tagGuidgv = value; }
        }
		/// <summary>
		/// 当前工程
		/// </summary>
		public ZaoJia_Property CurrentGC
		{
			get
			{
				// Single() throws unless LoadProperty holds exactly one element, so every read of
				// CurrentGC, including the one in DezcToRcjMx, requires exactly one loaded project
				// property.
				return this.commonFunctions.LoadProperty.Single();
			}
		}
		/// <summary>
		/// 公用类
		/// </summary>
		public CommonFunctions commonFunctions
		{
			get
			{
				return this.commonFunctionsgv;
			}
		}
        public List<ZaoJia_De_RcjTree> ListMyClRcjTree
        {
            get { return listmyclrcjtree; }
            set { listmyclrcjtree = value; }
        }

        public ZaoJia_De_RcjTree RcjTreeSel
        {
            get { return rcjTreeSel; }
            set { rcjTreeSel = value; }
        }
        public List<_Property> RcjProperty
        {
            get { return rcjProperty; }
            set { rcjProperty = value; }
        }
        public ObservableCollection<Clk_RcjHz> RcjPlItems
        {
            get { return rcjplitems; }
            set { rcjplitems = value; }
        }

        public Visibility fgClVisibility
        {
            get { return fgclVisibility; }
            set { fgclVisibility = value; }
        }
        public Visibility fgClPlVisibility
        {
            get { return fgclplVisibility; }
            set { fgclplVisibility = value; }
        }
		#endregion

        #region Prism.MVVM

        /// <summary>
        /// The base implementation does nothing, and because it is virtual a derived view model can
        /// supply the loading.
        /// </summary>
        public virtual void LoadData(ObservableCollection<CostLineItem> lstRcjHz)
        {
            
        }

        #endregion Prism.MVVM

        public void Dispose()
        {
        }

				#region 其它方法
		public void BeginningEdit(C1FlexGrid fg, CellEditEventArgs e)
		{

        }
		/// <summary>
		/// 编辑后
		/// </summary>
		/// <param name="fg"></param>
		/// <param name="e"></param>
		public void CellEditEnded(C1FlexGrid fg, CellEditEventArgs e)
		{
           // Validation after an edit of the main grid is handed to DBInLaborCostAssert.AddCheck,
           // which receives the grid and the edit arguments unchanged.
           DBInLaborCostAssert.AddCheck(fg, e);
        }
        /// <summary>
        /// 编辑前（配比）
        /// </summary>
        /// <param name="fg"></param>
        /// <param name="e"></param>
        public void BeginningEdit_Pl(C1FlexGrid fg, CellEditEventArgs e)
        {
        }
        /// <summary>
        /// 编辑后（配比）
        /// </summary>
        /// <param name="fg"></param>
        /// <param name="e"></param>
        public void CellEditEnded_Pl(C1FlexGrid fg, CellEditEventArgs e)
        {
            // The 配比 grid uses its own check, AddCheckPl, so the two grids can be validated
            // differently.
            DBInLaborCostAssert.AddCheckPl(fg, e);
        }

        /// <summary>
        /// The base version does no work and always reports success, so a caller checking the
        /// result gets true unless a derived class overrides it.
        /// </summary>
        public virtual bool Save()
        {
            

            return true;
        }
        public virtual void InsertPbf(CostLineItem Pb)
        {
        
        }
        /// <summary>
        /// Builds a new record from the given item and leaves the source item unchanged.
        /// </summary>
        public ZaoJia_De_RcjMx DezcToRcjMx(CostLineItem NowRcj)
        {
            ZaoJia_De_RcjMx dezcObj = new ZaoJia_De_RcjMx();
            // The new record's AddValue and DwToBase are both fixed at 1. RcjCost still uses the
            // source quantity, so a source AddValue of 2.5 with a Price of 40 gives a RcjCost of
            // 100 while AddValue stays 1.
            dezcObj.AddValue = 1;
            dezcObj.DwName = NowRcj.DwName;
            dezcObj.DwToBase = 1;
            dezcObj.Gg = NowRcj.Gg;
            dezcObj.Price = NowRcj.Price;
            // Reads CurrentGC, so the single-project rule from that property applies here too.
            dezcObj.PropertyGuid = this.CurrentGC.PropertyGuid;
            dezcObj.RcjCode = NowRcj.RcjCode;
            dezcObj.RcjCost = NowRcj.AddValue * NowRcj.Price;
            dezcObj.RcjFlag = NowRcj.RcjFlag;
            dezcObj.RcjGuid = NowRcj.RcjGuid;
            dezcObj.RcjName = NowRcj.ReName;
            dezcObj.RcjType = NowRcj.ReType;
            dezcObj.Remark = NowRcj.Remark;
            return dezcObj;
        }
        #region 配比处理
        public List<CostLineItem> GetPbfCl(List<Clk_RcjHz> listRcjHz)
        {
            List<CostLineItem> listpl = new List<CostLineItem>();
            // An empty input returns an empty list. A null input throws on Count.
            if (listRcjHz.Count > 0)
            {
                foreach (var e in listRcjHz)
                {
                    CostLineItem rcj = new CostLineItem();
                    // RcjPlItems must be set before this call, or Where throws. When no entry
                    // matches the UniqueGuid, FirstOrDefault's default value is added. The result
                    // therefore always has one entry per input row, in input order.
                    rcj = RcjPlItems.Where(s => s.UniqueGuid == e.UniqueGuid).FirstOrDefault();
                    listpl.Add(rcj);
                }
            }
            return listpl;
        }
        #endregion
		#endregion
	}
}
