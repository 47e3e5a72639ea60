using System.Collections;

namespace TalreNex.Controls
{
    /// <summary>
    /// The items of an EpListMenu: a typed view over the list box's own items
    /// (written like EpListBoxItemCollection).
    /// </summary>
    public class EpListMenuItemCollection : IEnumerable
    {
        private readonly EpListMenu owner;

        public EpListMenuItemCollection(EpListMenu owner)
        {
            this.owner = owner;
        }

        public EpListMenuItem this[int index]
        {
            get { return owner.OldItems[index] as EpListMenuItem; }
            set { owner.OldItems[index] = value; }
        }

        public int Count
        {
            get { return owner.OldItems.Count; }
        }

        public int Add(EpListMenuItem item)
        {
            return owner.OldItems.Add(item);
        }

        public void Clear()
        {
            owner.OldItems.Clear();
        }

        public void Remove(EpListMenuItem item)
        {
            owner.OldItems.Remove(item);
        }

        public IEnumerator GetEnumerator()
        {
            return owner.OldItems.GetEnumerator();
        }
    }
}
