/*
 * Holds one target row as a bindable, serializable model with a code, name, ratio, four decimal
 * amounts and a Ysid value. Both source models keep instances of this type in their target
 * collections. Every setter stores the value and raises change notification with the property's
 * name, even when the value is unchanged.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    [global::System.Serializable]
    public class ZaoJia_GC_FenTanTarget : ModelBase
    {
        private string _Code;
        private string _Name;
        /// <summary>
        /// Ratio and the amount fields are plain stored values. No member here derives
        /// ApportionAmount, Subtotal or TotalAmount from the others, so whatever code fills a row
        /// must set each one.
        /// </summary>
        private decimal _Ratio;
        private decimal _BudgetAmount;
        private decimal _ApportionAmount;
        private decimal _Subtotal;
        private decimal _TotalAmount;

        
        public string Code
        {
            get { return _Code; }
            set { _Code = value; NotifyPropertyChanged("Code"); }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; NotifyPropertyChanged("Name"); }
        }

        public decimal Ratio
        {
            get { return _Ratio; }
            set { _Ratio = value; NotifyPropertyChanged("Ratio"); }
        }

        public decimal BudgetAmount
        {
            get { return _BudgetAmount; }
            set { _BudgetAmount = value; NotifyPropertyChanged("BudgetAmount"); }
        }

        public decimal ApportionAmount
        {
            get { return _ApportionAmount; }
            set { _ApportionAmount = value; NotifyPropertyChanged("ApportionAmount"); }
        }

        public decimal Subtotal
        {
            get { return _Subtotal; }
            set { _Subtotal = value; NotifyPropertyChanged("Subtotal"); }
        }

        public decimal TotalAmount
        {
            get { return _TotalAmount; }
            set { _TotalAmount = value; NotifyPropertyChanged("TotalAmount"); }
        }
        private int _Ysid;
        public int Ysid
        {
            get { return _Ysid; }
            set { _Ysid = value; NotifyPropertyChanged("Ysid"); }
        }

    }
}
