/*
 * Subclasses CalculateBase and overrides its calculation hooks so that none of them does any work.
 * The bool overrides return true without reading their arguments, and the void overrides return at
 * once. A caller that reaches these steps through CalculateBase sees each bool step as succeeded,
 * with no rows changed by this class.
 */
using System.Collections.Generic;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows.Controls;
using C1.WPF;
using Alvorio.WPF.ZaoJia.Common;

// 083's ICalculate names these rows ResourceSummary / PricingBasis / QuotaItemDetail; this file names them
// CostSummary / CostItem3 / CostItem: the same rows, joined here by name.
using CostSummary = Alvorio.WPF.ZaoJia.Model.ResourceSummary;
using CostItem3 = Alvorio.WPF.ZaoJia.Model.PricingBasis;
using CostItem = Alvorio.WPF.ZaoJia.Model.QuotaItemDetail;

namespace Alvorio.WPF.ZaoJia.Core
{
    public class CalculateJssh : CalculateBase
    {
        protected override bool CalFbfxJscsQfbl(string GcGuid)
        {
            return true;
        }

        /// <summary>
        /// DicToList is not an override, and it leaves dicQfblb and Qfbl unchanged.
        /// </summary>
        public void DicToList(Dictionary<string, FeeTable> dicQfblb, FeeTable Qfbl, string fybh)
        {
        }

        /// <summary>
        /// The list and single-row CalDjtc overloads both return true without touching the rows or
        /// gc.
        /// </summary>
        public override bool CalDjtc(List<CostSummary> lstrcj, ZaoJia_Property gc)
        {
            return true;
        }

        public override bool CalDjtc(CostSummary item, ZaoJia_Property gc)
        {
            return true;
        }

        /// <summary>
        /// The CalCbfJcf overloads also return true and change nothing.
        /// </summary>
        public override bool CalCbfJcf(List<CostSummary> lstrcj, ZaoJia_Property gc)
        {
            return true;
        }

        public override bool CalCbfJcf(CostSummary item, ZaoJia_Property gc)
        {
            return true;
        }

        /// <summary>
        /// Dwhz comes back unchanged.
        /// </summary>
        protected override void CalJsshPc(CostUnitSummary Dwhz)
        {
        }

        public override void CalJsshRcjXxj(CostSummary selItem, ZaoJia_Property gc)
        {
        }

        public override void CeTzChange(CostSummary selItem)
        {
        }
    }
}
