/*
 * Serializable tree node for a workset. It carries a name, an id, a parent link, display width and
 * count, expand and visibility flags, and quantity combinations from any of three API versions.
 * Its constructor overloads take the Workset and optional filter type of each version, so one node
 * type can stand for worksets of every version.
 */
using BriraLin.GclZaojiaAPI.DB;
using BriraLin.GclZaojiaAPI.DB.Filters;
using BriraLin.GclZaojiaAPI.DB.QuantityCombination;
using BriraLin.GclZaojiaAPIV2.DB.Filters;
using BriraLin.GclZaojiaAPIV3.DB.Filters;
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// Binary serialization copies every field except QuantityItems, so a deserialized node has
    /// that collection null and it must be set again before use.
    /// </summary>
    [System.Serializable()]
    public class WorksetNodeData : SelectableTreeNode, Alvorio.WPF.ZaoJia.Common.IEvdebexGroupRow
    {
        private string _name;



        private Guid _id;

        /// <summary>
        /// 清单条目
        /// </summary>
        [NonSerialized()]
        public RangeObservableCollection<PricingBasis> QuantityItems;

        /// <summary>
        /// 定额关联
        /// </summary>
        public System.Collections.Generic.List<Alvorio.WPF.ZaoJia.Model.Pair> Pair;

        private System.Collections.Generic.IList<IQuantityCombination> _quantityCombinations;
        private System.Collections.Generic.IList<BriraLin.GclZaojiaAPIV2.DB.QuantityCombination.IQuantityCombination> _quantityCombinationsV2;
        private System.Collections.Generic.IList<BriraLin.GclZaojiaAPIV3.DB.QuantityCombination.IQuantityCombination> _quantityCombinationsV3;

        public string Name { get; set; }
        public Guid Id { get; set; }
        /// <summary>
        /// These three lists hold one version each; their element interfaces are distinct types, so
        /// a combination from one version cannot go into another version's list.
        /// </summary>
        public System.Collections.Generic.IList<IQuantityCombination> quantityCombinations { get; set; }
        public System.Collections.Generic.IList<BriraLin.GclZaojiaAPIV2.DB.QuantityCombination.IQuantityCombination> quantityCombinationsV2 { get; set; }
        public System.Collections.Generic.IList<BriraLin.GclZaojiaAPIV3.DB.QuantityCombination.IQuantityCombination> quantityCombinationsV3 { get; set; }

        private WorksetNodeData _parent;
        /// <summary>
        /// Setting Parent only stores the reference; it does not add this node to the parent's
        /// children.
        /// </summary>
        public WorksetNodeData Parent
        {
            get { return _parent; }
            set
            {
                _parent = value;
            }
        }

        public object property { get; set; }

        private int _width;

        public int Width { get; set; }

        private int _count;

        public int Count { get; set; }

        public bool IsExpand { get; set; }

        /// <summary>
        /// The IsExpand parameter hides the IsExpand property inside this method, so the property
        /// must be reached as this.IsExpand here.
        /// </summary>
        public void Expand(Alvorio.WPF.ZaoJia.Common.IEvdebexGroupRow data, bool IsExpand)
        {

        }

        private bool _isexpand;

        private bool _isvisible;

        public bool IsVisible { get; set; }

        /// <summary>
        /// The filter defaults to null, so callers may pass only the workset.
        /// </summary>
        public WorksetNodeData(BriraLin.GclZaojiaAPI.DB.Workset workset, BriraLin.GclZaojiaAPI.DB.Filters.IFilter filter = null)
        {

        }



        public WorksetNodeData(BriraLin.GclZaojiaAPIV2.DB.Workset workset, BriraLin.GclZaojiaAPIV2.DB.Filters.IFilter filter = null)
        {
            
        }
        public WorksetNodeData(BriraLin.GclZaojiaAPIV3.DB.Workset workset, BriraLin.GclZaojiaAPIV3.DB.Filters.IFilter filter = null)
        {
        }

        public WorksetNodeData GetNode(Guid id)
        {
            return null;
        }

    }
}
