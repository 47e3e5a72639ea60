/*
 * Plain data holder pairing a CostSummary reference with one summary row: code, item name, spec,
 * unit, three decimal prices, a decimal quantity and an integer labor figure. Every property
 * passes straight through to its field with no validation, so null strings or negative numbers are
 * stored as given.
 */
namespace Alvorio.WPF.Core.Model
{
    public class RcjHzOwnership
    {
        private Alvorio.WPF.ZaoJia.Model.CostSummary _RcjHz;
        /// <summary>
        /// 人材机汇总
        /// </summary>
        public Alvorio.WPF.ZaoJia.Model.CostSummary RcjHz { get { return _RcjHz; } set { _RcjHz = value; } }
        private string _Code;
        /// <summary>
        /// 序
        /// </summary>
        public string Code { get { return _Code; } set { _Code = value; } }
        private string _ItemName;
        public string ItemName { get { return _ItemName; } set { _ItemName = value; } }
        private string _Spec;
        public string Spec { get { return _Spec; } set { _Spec = value; } }
        private string _Unit;
        public string Unit { get { return _Unit; } set { _Unit = value; } }
        /// <summary>
        /// The numeric fields start at zero, so an instance whose prices are never set reports zero
        /// rather than failing.
        /// </summary>
        private decimal _UnitPrice = 0;
        public decimal UnitPrice { get { return this._UnitPrice; } set { this._UnitPrice = value; } }
        private decimal _UnitPriceInclTax = 0;
        public decimal UnitPriceInclTax { get { return this._UnitPriceInclTax; } set { this._UnitPriceInclTax = value; } }
        private decimal _BasePrice = 0;
        public decimal BasePrice { get { return this._BasePrice; } set { this._BasePrice = value; } }
        private decimal _Quantity = 0;
        public decimal Quantity { get { return this._Quantity; } set { this._Quantity = value; } }
        /// <summary>
        /// LaborPerUnit is an int while the prices and quantity are decimal, so a fractional value
        /// must be converted before assignment.
        /// </summary>
        private int _LaborPerUnit = 0;
        public int LaborPerUnit { get { return this._LaborPerUnit; } set { this._LaborPerUnit = value; } }
    }

}
