/*
 * Holds one resource's price record with no logic of its own: category, code, name, specification
 * and unit, a base price with several decimal factors, then manufacturer, supplier, grade, brand,
 * remark and an integer level.
 */
namespace Alvorio.WPF.ZaoJia.Core.Model
{
    public partial class XxjInfor : Alvorio.WPF.ZaoJia.Model.ModelBase
    {
        public string ResourceCategory { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Specification { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Prices and factors are decimal, which keeps base-ten amounts exact when stored.
        /// </summary>
        public decimal BasePrice { get; set; }
        public decimal AdjustmentFactor { get; set; }
        public decimal PreviousAdjustmentFactor { get; set; }
        public decimal ChangeFactor { get; set; }
        public decimal BasePriceCoefficient { get; set; }
        public string Manufacturer { get; set; }
        public string Supplier { get; set; }
        public string QualityGrade { get; set; }
        public string Brand { get; set; }
        public string Remark { get; set; }
        public int ItemLevel { get; set; }
    }
}
