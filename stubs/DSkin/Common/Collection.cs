// Stands in for DSkin's list type DSkin.Common.Collection<T> (DSkin skin library, not served): the
// collections of the grid, tree and designer are of this type.
using System.Collections.Generic;

namespace DSkin.Common
{
    public class Collection<T> : System.Collections.ObjectModel.Collection<T>
    {
        public void AddRange(IEnumerable<T> items) { foreach (T item in items) Add(item); }

        public void RemoveRange(int index, int count) { for (int i = 0; i < count; i++) RemoveAt(index); }

        public T Find(System.Predicate<T> match)
        {
            foreach (T item in this) if (match(item)) return item;
            return default(T);
        }
    }
}
