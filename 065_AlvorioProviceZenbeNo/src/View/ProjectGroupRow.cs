/*
 * Holds one project grouping row: identifiers, decimal cost and fee totals, and display state.
 * RebuildParentChildren turns a flat list into a tree by linking each row with Gclx 1 to its
 * parent through Parent and the parent's Items. Expand then walks that tree through Items to show
 * or hide descendants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.Provice.ZenbeNo.View
{
    /// <summary>
    ///湖南造价2009
    /// </summary>
    public partial class ProjectGroupRow : Alvorio.WPF.ZaoJia.Model.ModelBase, IEvdebexGroupRow
    {
        #region 属性定义

        public string Name { get; set; }
        public string ProjectGuid { get; set; }
        public int Category { get; set; }
        public int Sequence { get; set; }
        
        public decimal TotalCost { get; set; }
        public decimal DivisionItemsTotal { get; set; }
        public decimal MeasuresTotal { get; set; }
        public decimal UnitMeasuresTotal { get; set; }
        public decimal OtherItemsTotal { get; set; }
        public decimal LumpSumAmount { get; set; }
        public decimal ProvisionalEstimate { get; set; }
        public decimal RegulatedFee { get; set; }
        public decimal SpecialtyProvisionalEstimate { get; set; }
        public decimal MaterialProvisionalEstimate { get; set; }
        public decimal DivisionProvisionalEstimate { get; set; }
        public decimal SafetyCivilizationFee { get; set; }
        public decimal RegulatedFeeTotal { get; set; }
        public decimal TaxTotal { get; set; }
        public decimal ManagementFee { get; set; }
        public decimal Profit { get; set; }
        public decimal ConstructionFee { get; set; }
        public decimal DirectFee { get; set; }
        public decimal SpecialMeasuresTotal { get; set; }
        public decimal ExtraFeesTotal { get; set; }
        public decimal SocialInsuranceFee { get; set; }
        public decimal RiskTotal { get; set; }
        public decimal ProjectArea { get; set; }
        public decimal LocalFee { get; set; }
        public decimal Rate { get; set; }
        
        public bool? IsSummary { get; set; }
        #endregion

        public object property { get; set; }

        #region 页面

        public int Width { get; set; }
        public int Count { get; set; }
        public bool IsExpand { get; set; }
        /// <summary>
        /// Sets IsVisible on every descendant of data, recursing down each level of Items, but
        /// leaves data itself and the IsExpand property unchanged, since the parameter hides that
        /// property here. Collapsing a row with a child and grandchild hides both. Every row
        /// reached needs a non-null Items, leaves included.
        /// </summary>
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
            foreach (var it in data.Items)
            {
                it.IsVisible = IsExpand;
                Expand(it, IsExpand);
            }
        }


        public bool IsVisible { get; set; }


        public ProjectGroupRow Parent { get; set; }


        public List<ProjectGroupRow> Items { get; set; }


        /// <summary>
        /// For each row with Gclx 1, scans the whole list for the first row whose Guid equals its
        /// Gcpid. For example, if A has Guid g1 and B has Gclx 1 and Gcpid g1, B.Parent becomes A
        /// and B is appended to A.Items.
        /// </summary>
        public static void RebuildParentChildren(IEnumerable<ProjectGroupRow> lst)
        {
            foreach (var it in lst)
            {
                if (it.Gclx == 1)
                {
                    it.Parent = lst.FirstOrDefault((item) =>
                    {
                        if (item.Guid == it.Gcpid)
                            return true;
                        return false;
                    });
                    // Parent becomes null when nothing matches. A matched parent must already have
                    // an Items list, and calling the method again appends the child a second time.
                    if (it.Parent != null)
                    {
                        it.Parent.Items.Add(it);
                    }
                }

            }
        }
        #endregion
    }
}
