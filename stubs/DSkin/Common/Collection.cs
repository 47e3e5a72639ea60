// Stands in for DSkin's list type DSkin.Common.Collection<T> (DSkin skin library, not served): the
// collections of the grid, tree and designer are of this type.

namespace DSkin.Common
{
    public class Collection<T> : System.Collections.ObjectModel.Collection<T>
    {
        public void RemoveRange(int index, int count) { for (int i = 0; i < count; i++) RemoveAt(index); }
    }
}
