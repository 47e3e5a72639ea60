/*
 * Holds serializable data for a workset node in a tree bound to a grid: a name, a Guid id with a
 * parent Guid, a direct parent reference, and the width, count, expanded and visible state of its
 * row. Two helper classes go with it. Pair bundles one Guid's quantity values with its
 * calculation-formula collections, and SlExpend keeps filter and grouping flags plus a Guid-keyed
 * dictionary of Pair entries.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface.Bim;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public partial class ZaoJia_GC_Workset : SelectableTreeNode, IEvdebexGroupRow
    {
        #region Fields

        private string _Name;
        public TreeFilterStatus FilterStatus;

        #endregion
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public Guid Id { get; set; }
        /// <summary>
        /// ParentId and Parent are stored separately, so setting one never updates the other;
        /// callers must keep both in step.
        /// </summary>
        public Guid ParentId { get; set; }
        public int ZuofaMode { get; set; }

        #region workset的父节点定义

        private ZaoJia_GC_Workset _parent;
        /// <summary>
        /// The setter only stores the reference and raises no change notification itself.
        /// </summary>
        public ZaoJia_GC_Workset Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        //绑定属性
        public object property { get; set; }

        #endregion

        #region 定义多维表属性字段

        private int _width;
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        public int Count { get; set; }


        private bool _isexpand;
        /// <summary>
        /// Setting this only records the flag; nothing in the setter expands or collapses any rows.
        /// </summary>
        public bool IsExpand
        {
            get { return _isexpand; }
            set
            {
                _isexpand = value;
            }
        }

        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {

        }

        private bool _isvisible;
        public bool IsVisible
        {
            get
            {
                return _isvisible;
            }
            set
            {
                _isvisible = value;
            }
        }
        #endregion

        #region 基类实现

        public IFilterStatus GetFilterStatus(int filterType)
        {
            return null;
        }

        public TreeFilterStatus GetSubFilterStatus(IFilter filter)
        {
            return null;
        }

        public void SetFilterStatus(IFilter filter)
        {

        }

        #endregion

        #region mehod
        public void SetSubZhys(TreeFilterStatus filterStatus, Guid newId, ZaoJia_Property dwgc)
        {

        }
        #endregion

    }
    #region 辅助类

    [Serializable]
    public class Pair
    {
        public Guid guid;
        public int ysid;
        public string Q;
        public decimal yssl;
        public decimal cysl;
        public decimal OriginalSl;

        public ObservableCollection<ZaoJia_GC_Gcljss> LstGclJss;
        public ObservableCollection<ZaoJia_GC_JssBl> LstJssBl;//存放计算式比例
        public string DwgcGuid;

        /// <summary>
        /// Leaves every field at its default: references null and decimals zero.
        /// </summary>
        public Pair()
        {
        }
        /// <summary>
        /// The collections are stored by reference, so later changes to the caller's collections
        /// show through this Pair. DwgcGuid is not a parameter and stays null until it is assigned.
        /// </summary>
        public Pair(Guid guid, int ysid, ObservableCollection<ZaoJia_GC_Gcljss> LstGclJss, ObservableCollection<ZaoJia_GC_JssBl> LstJssBl, string Q, decimal yssl, decimal cysl, decimal OriginalSl)
        {
            this.guid = guid;
            this.ysid = ysid;
            this.LstGclJss = LstGclJss;
            this.LstJssBl = LstJssBl;
            this.Q = Q;
            this.yssl = yssl;
            this.cysl = cysl;
            this.OriginalSl = OriginalSl;
        }
    }

    [Serializable]
    public class SlExpend : ModelBase
    {
        public Guid Id;
        private bool _IsHiddenForFilter;
        private string _GroupNumber;
        private bool _IsSteel;

        /// <summary>
        /// The setters here store values directly and call no notification from ModelBase.
        /// </summary>
        public bool IsHiddenForFilter
        {
            get { return _IsHiddenForFilter; }
            set
            {
                _IsHiddenForFilter = value;
            }
        }

        public string GroupNumber
        {
            get { return _GroupNumber; }
            set
            {
                _GroupNumber = value;
            }
        }
        public bool IsSteel
        {
            get { return _IsSteel; }
            set
            {
                _IsSteel = value;
            }
        }

        /// <summary>
        /// Not initialized here, so it is null until assigned; each Guid key maps to exactly one
        /// Pair, and adding a duplicate key throws.
        /// </summary>
        public Dictionary<Guid, Pair> DicJssForWorkset;
    }
    #endregion
}
