/*
 * Holds one custom source record as a bindable, serializable model with unit, name, amount,
 * quantity, unit price, a Ysid value and a collection of target rows. Each setter stores the new
 * value and then raises change notification through the ModelBase helper, so bound views refresh.
 */
using System;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Model
{
    [global::System.Serializable]
    public class ZaoJia_GC_CustomFenTanSource : ModelBase
    {
        private string _Unit;
        private string _Name;
        /// <summary>
        /// Amount, Quantity and UnitPrice are stored independently. Nothing here computes one from
        /// the others, so callers must keep them consistent.
        /// </summary>
        private decimal _Amount;
        private decimal _Quantity;
        private decimal _UnitPrice;

        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; NotifyPropertyChanged("Unit"); }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; NotifyPropertyChanged("Name"); }
        }

        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; NotifyPropertyChanged("Amount"); }
        }

        public decimal Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; NotifyPropertyChanged("Quantity"); }
        }

        public decimal UnitPrice
        {
            get { return _UnitPrice; }
            set { _UnitPrice = value; NotifyPropertyChanged("UnitPrice"); }
        }
        private int _Ysid;
        public int Ysid
        {
            get { return _Ysid; }
            set { _Ysid = value; NotifyPropertyChanged("Ysid"); }
        }


        /// <summary>
        /// This is null until assigned. Replacing the whole collection raises notification here,
        /// while adding or removing items only raises the collection's own CollectionChanged.
        /// </summary>
        private ObservableCollection<ZaoJia_GC_FenTanTarget> _gDicCustomFenTanTarget;
        public ObservableCollection<ZaoJia_GC_FenTanTarget> gDicCustomFenTanTarget
        {
            get { return _gDicCustomFenTanTarget; }
            set { _gDicCustomFenTanTarget = value; NotifyPropertyChanged("gDicCustomFenTanTarget"); }
        }

    }
}
