/*
 * Backs a screen where selecting a CostQueryList row calls LoadData, which rebuilds ocDwhz from
 * the list held by DwzbService. The properties' setters only assign their fields, and the edit
 * handlers do nothing.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Generator;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.BianZhi
{
    public class PartSumGzhzMultiViewModel : ModelBase
    {
        /// <summary>
        /// Reset to zero by LoadData before the rows are reloaded.
        /// </summary>
        private decimal sumTotalRmb;
        private ObservableCollection<ZaoJia_GC_Dwhz> _ocDwhz;
        private ObservableCollection<CostQueryList> _JjcxList;
        private CostQueryList _selJjcx;
        public ObservableCollection<ZaoJia_GC_Dwhz> ocDwhz
        {
            get
            {
                return this._ocDwhz;
            }
            set
            {
                this._ocDwhz = value;
            }
        }
        public ObservableCollection<CostQueryList> JjcxList
        {
            get
            {
                return this._JjcxList;
            }
            set
            {
                this._JjcxList = value;
            }
        }

        public CostQueryList selJjcx
        {
            get { return _selJjcx; }
            set { _selJjcx = value; }
        }
        #region 构造函数
        public PartSumGzhzMultiViewModel()
        {
        }
        #endregion

        #region 历史价格切换

        public void fgJjcx_SelectedItemChanged(C1FlexGrid sender)
        {
            // The item comes from the grid's currently selected row, and the as cast yields null
            // if that item is not a CostQueryList.
            var jjcx = sender.Rows[sender.Selection.Row].DataItem as CostQueryList;
            LoadData(jjcx);
        }
        private void LoadData(CostQueryList jjcx)
        {
            // A new collection replaces the old one on each selection, so rows from an earlier
            // load are never kept.
            ocDwhz = new ObservableCollection<ZaoJia_GC_Dwhz>();
            // FindAll with an always-true predicate copies every element of the service's list
            // into a new List.
            List<ZaoJia_GC_Dwhz> dwList = DwzbService.GetInstance().GetDwhzList().FindAll(o => true); 

            //计算汇总人工费之前的清空操作
            sumTotalRmb = 0M;
            foreach (ZaoJia_GC_Dwhz item in dwList)
            {
                ocDwhz.Add(item);
            }
        }
        #endregion

        #region 编辑
        public void fgDwhzBeginningEdit(object sender, CellEditEventArgs e)
        {
        }

        public void fgDwhzCellEditEnded(CellEditEventArgs e)
        {
        }
        #endregion
    }
}
