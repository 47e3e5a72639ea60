// Own code written for the build: an ObservableCollection (no part holds this class). Serializable, as the
// saved unit project (Dwgc_Data, Data_Zhys) holds it in stored fields.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Model
{
    [System.Serializable]
    public class RangeObservableCollection<T> : ObservableCollection<T>
    {
        public RangeObservableCollection()
        {
        }

        public RangeObservableCollection(IEnumerable<T> items) : base(items)
        {
        }
    }
}
