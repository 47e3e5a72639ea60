/*
 * Holds one row of a machinery conversion calculation: code, name, specification and unit, plus a
 * set of decimal quantities (labour, materials, transport, coal, electricity, water, fuel, gas and
 * others) and two stored totals. Every property is a plain get/set over a private field with no
 * checks or computation, so all arithmetic happens outside this class and the totals change only
 * when assigned. The class is marked serializable and implements IKey, exposing a UInt64 row key
 * that is excluded from serialization.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 机械换算计算书Model
    /// </summary>
    [Serializable]
    public class MachineryCost : ModelBase, IKey
    {
        /// <summary>
        /// Marked NonSerialized, so runtime serialization skips this field; an instance restored
        /// that way comes back with Key 0 and needs a fresh key if rows are matched by it.
        /// </summary>
        [NonSerialized]
        private UInt64 _Key;

        /// <summary>
        /// 行唯一标识
        /// </summary>
        public UInt64 Key
        {
            // Key is the IKey row identifier; the getter and setter pass straight through to _Key
            // with no uniqueness check, so duplicate keys are possible unless the caller prevents
            // them.
            get { return _Key; }
            set { _Key = value; }
        }

        /// <summary>
        /// 编码
        /// </summary>
        private string _Code;

        /// <summary>
        ///编码
        /// </summary>
        public string Code
        {
            // Code, Name, Specification and Unit are plain strings that are null until set; no
            // trimming or empty-string check is done.
            get { return _Code; }
            set { _Code = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string _Name;

        /// <summary>
        ///名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// 规格
        /// </summary>
        private string _Specification;

        /// <summary>
        ///规格
        /// </summary>
        public string Specification
        {
            get { return _Specification; }
            set { _Specification = value; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        private string _Unit;

        /// <summary>
        ///单位
        /// </summary>
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        /// <summary>
        /// Amount, like the other decimal quantities below, starts at 0 and accepts any value,
        /// including negatives, since the setter only assigns.
        /// </summary>
        private decimal _Amount;

        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        /// <summary>
        /// DirectFeeQuantity and the three labour quantities are independent fields; changing one
        /// leaves the others and both totals untouched.
        /// </summary>
        private decimal _DirectFeeQuantity;

        public decimal DirectFeeQuantity
        {
            get { return _DirectFeeQuantity; }
            set { _DirectFeeQuantity = value; }
        }

        private decimal _BasicLaborQuantity;

        public decimal BasicLaborQuantity
        {
            get { return _BasicLaborQuantity; }
            set { _BasicLaborQuantity = value; }
        }

        private decimal _MinorLaborQuantity;

        public decimal MinorLaborQuantity
        {
            get { return _MinorLaborQuantity; }
            set { _MinorLaborQuantity = value; }
        }

        private decimal _AuxiliaryLaborQuantity;

        public decimal AuxiliaryLaborQuantity
        {
            get { return _AuxiliaryLaborQuantity; }
            set { _AuxiliaryLaborQuantity = value; }
        }

        /// <summary>
        /// 不变费
        /// </summary>
        private decimal _SpareFee;

        /// <summary>
        ///不变费
        /// </summary>
        public decimal SpareFee
        {
            get { return _SpareFee; }
            set { _SpareFee = value; }
        }

        /// <summary>
        /// 不变费合计
        /// </summary>
        private decimal _SpareFeeTotal;

        /// <summary>
        ///不变费合计
        /// </summary>
        public decimal SpareFeeTotal
        {
            // SpareFeeTotal is stored, not derived: this class never sums SpareFee or the
            // quantities into it, so it stays at its last assigned value even when those inputs
            // change.
            get { return _SpareFeeTotal; }
            set { _SpareFeeTotal = value; }
        }

        private decimal _MachineryQuantity;

        public decimal MachineryQuantity
        {
            get { return _MachineryQuantity; }
            set { _MachineryQuantity = value; }
        }

        private decimal _MainMaterialQuantity;

        public decimal MainMaterialQuantity
        {
            get { return _MainMaterialQuantity; }
            set { _MainMaterialQuantity = value; }
        }

        private decimal _SecondaryMaterialQuantity;

        public decimal SecondaryMaterialQuantity
        {
            get { return _SecondaryMaterialQuantity; }
            set { _SecondaryMaterialQuantity = value; }
        }

        private decimal _TransportQuantity;

        public decimal TransportQuantity
        {
            get { return _TransportQuantity; }
            set { _TransportQuantity = value; }
        }

        /// <summary>
        /// 煤数量
        /// </summary>
        private decimal _CoalQuantity;

        /// <summary>
        ///煤数量
        /// </summary>
        public decimal CoalQuantity
        {
            get { return _CoalQuantity; }
            set { _CoalQuantity = value; }
        }

        /// <summary>
        /// 电数量
        /// </summary>
        private decimal _DianSl;

        /// <summary>
        ///电数量
        /// </summary>
        public decimal DianSl
        {
            get { return _DianSl; }
            set { _DianSl = value; }
        }

        /// <summary>
        /// 水数量
        /// </summary>
        private decimal _ShuiSl;

        /// <summary>
        ///水数量
        /// </summary>
        public decimal ShuiSl
        {
            get { return _ShuiSl; }
            set { _ShuiSl = value; }
        }

        private decimal _WoodQuantity;

        public decimal WoodQuantity
        {
            get { return _WoodQuantity; }
            set { _WoodQuantity = value; }
        }

        private decimal _FuelQuantity;

        public decimal FuelQuantity
        {
            get { return _FuelQuantity; }
            set { _FuelQuantity = value; }
        }

        private decimal _GasQuantity;

        public decimal GasQuantity
        {
            get { return _GasQuantity; }
            set { _GasQuantity = value; }
        }

        /// <summary>
        /// ProcessingCount is a decimal, not an integer, so fractional counts are kept as given.
        /// </summary>
        private decimal _ProcessingCount;

        public decimal ProcessingCount
        {
            get { return _ProcessingCount; }
            set { _ProcessingCount = value; }
        }

        /// <summary>
        /// 可变费合计
        /// </summary>
        private decimal _ContingencyTotal;

        /// <summary>
        ///可变费合计
        /// </summary>
        public decimal ContingencyTotal
        {
            // ContingencyTotal, like SpareFeeTotal, is only stored; it is not recomputed from the
            // quantity fields, so callers that change a quantity must reassign it themselves to
            // keep the row consistent.
            get { return _ContingencyTotal; }
            set { _ContingencyTotal = value; }
        }
        
    }

}
