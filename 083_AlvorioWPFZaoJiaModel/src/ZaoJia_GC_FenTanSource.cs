/*
 * Holds one source record as a bindable, serializable model with a code, name, amount, Ysid value
 * and a collection of target rows. It has the same shape as the custom source type but has no
 * unit, quantity or price.
 */
using System;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Model
{
    [global::System.Serializable]
    public class ZaoJia_GC_FenTanSource : ModelBase
    {
        private string _Code;
        private string _Name;
        private decimal _Amount;
        
        public string Code
        {
            get { return _Code; }
            // The string passed must match the property name exactly, or bound views will not
            // refresh.
            set { _Code = value; NotifyPropertyChanged("Code"); }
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
        private int _Ysid;
        public int Ysid
        {
            get { return _Ysid; }
            set { _Ysid = value; NotifyPropertyChanged("Ysid"); }
        }


        /// <summary>
        /// This starts null. Setting it notifies bindings, but item changes surface only through
        /// the collection's own events.
        /// </summary>
        private ObservableCollection<ZaoJia_GC_FenTanTarget> _gDicFenTanTarget;
        public ObservableCollection<ZaoJia_GC_FenTanTarget> gDicFenTanTarget
        {
            get { return _gDicFenTanTarget; }
            set { _gDicFenTanTarget = value; NotifyPropertyChanged("gDicFenTanTarget"); }
        }

    }
}
