/*
 * Holds the state of a WPF screen that merges labour, material and machine (人材机) rows: a bindable
 * view of merged rows, a plain list of summary rows, the selected replacement item and the
 * per-unit tax flags. Only ListMergeRCJ and SelectedRcj raise change notifications. The loading,
 * merging and source-reset methods are virtual with empty base bodies, so subclasses supply their
 * behaviour by overriding them.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.UndoRedos;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Data;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    /// <summary>
    /// 人材机合并业务逻辑
    /// </summary>
    public class MergeRCJViewModel : ModelBase
    {
        /// <summary>
        /// Write through ListMergeRCJ rather than this field so that bound controls are notified of
        /// the new view.
        /// </summary>
        private ListCollectionView _ListMergeRCJ;
        /// <summary>
        /// 人材机汇总数据集合
        /// </summary>
        private List<MergeRCJ> _ListRCJ;
        private ReplaceXX _ReXX;
        /// <summary>
        /// 方法类，不做存储用
        /// </summary>
        public FzFunctionsCore fzFunctionsCore;
        public CommonFunctions commonFunctions;
        /// <summary>
        /// 单位工程计取税金的参数
        /// </summary>
        public Dictionary<string, bool> CalFlags;
        public bool IsXmRcj;
        public bool isUseEvdebex;

        /// <summary>
        /// 项目数据
        /// </summary>
        protected XmProject_Data XmData { get; set; }

        /// <summary>
        /// 单位工程
        /// </summary>
        public ZaoJia_Property ProjectProperty { get; set; }


        /// <summary>
        /// 合并人材机的集合
        /// </summary>
        public ListCollectionView ListMergeRCJ
        {
            get { return _ListMergeRCJ; }
            // Only replacing the whole view raises the notification; editing items inside the
            // current view does not go through this setter.
            set { _ListMergeRCJ = value; OnPropertyChanged("ListMergeRCJ"); }
        }

        /// <summary>
        /// 人材机汇总数据集合
        /// </summary>
        public List<MergeRCJ> ListRCJ
        {
            get { return _ListRCJ; }
            // Unlike the other properties, this setter raises no change notification, so bindings
            // to ListRCJ do not refresh when the list is reassigned.
            set { _ListRCJ = value; }
        }

        /// <summary>
        /// 合并后选中的人材机
        /// </summary>
        public ReplaceXX SelectedRcj
        {
            get { return _ReXX; }
            set { _ReXX = value; OnPropertyChanged("SelectedRcj"); }
        }

        #region 初始化

        public MergeRCJViewModel()
        {
        }
        #endregion

        /// <summary>
        /// 加载数据
        /// </summary>
        public virtual void LoadData(XmProject_Data _XmData, ZaoJia_Property _Dwgc, ReplaceXX _SelRcj)
        {

        }
        /// <summary>
        /// 加载数据
        /// </summary>
        public virtual void LoadData(ObservableCollection<StrcutRcjHz> _list, Dictionary<string, bool> _DicCal)
        {
        }



        /// <summary>
        /// 根据需要处理合并以后的人材机
        /// </summary>
        public virtual string MergeName(CostLineItem p)
        {
            // Callers of the base version get null, so they must handle a missing name.
            return null;
        }
        #region 算法
        /// <summary>
        /// 重置数据源
        /// </summary>
        public virtual void ResetSource()

        {

        }
        private bool QueryCond(ActionRecord a, List<ActionRecord> b)
        {
            // Returns true whatever records are passed in.
            return true;
        }
        /// <summary>
        /// 软件的通用合并
        /// </summary>
        public virtual void MergeRcj()

        {

        }



        public virtual void MergeRcj2()
        {

        }

        /// <summary>
        /// 合并名称和单位
        /// </summary>
        private MergeRCJ CompareSortType(CostLineItem p)
        {
            // Because this method is private, subclasses cannot override it, and it yields null
            // for every item.
            return null;
        }

        /// <summary>
        /// 合并不同定额下的相同需要字段进行合并
        /// </summary>
        private MergeRCJ CompareSortType2(CostLineItem p)
        {
            return null;

        }
        /// <summary>
        /// 除合并基价和材料名称和编码，其余全部合并(输出到excle的合并)
        /// </summary>
        private MergeRCJ CompareSortType3(CostLineItem p)
        {
            return null;
        }
        #endregion
    }

}
