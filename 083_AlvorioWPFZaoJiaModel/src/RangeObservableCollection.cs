// Own code written for the build: an ObservableCollection (no part holds this class).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Model
{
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
