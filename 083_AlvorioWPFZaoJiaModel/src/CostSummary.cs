/*
 * Bundles project quantities with component, consumption and unit-price cost index records in one
 * object.
 */
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class CostSummary
    {
        /// <summary>
        /// These fields have no initializer, so each list stays null until a caller assigns it.
        /// </summary>
        public List<ProjectQuantity> ProjectQuantities;
        public List<CostIndexZjRecord> ComponentItems;
        public List<CostIndexHlRecord> ConsumptionItems;
        public List<CostIndexDjRecord> UnitPriceItems;
    }
}
