using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
namespace TalreNex.Common
{
    /// <summary>
    /// Represents the collection of items in an EpListBox.
    /// </summary>
    /// <filterpriority>2</filterpriority>
    [ListBindable(false)]
    public class EpListBoxItemCollection : IList, ICollection, IEnumerable
    {
        /// <summary>
        /// Holds no items of its own. Every member forwards to the owner's BaseItems, so this is a
        /// typed view over that list.
        /// </summary>
        private TalreNex.Controls.EpListBox owner;

        /// <summary>
        /// Initializes a new instance of the <see cref="EpListBoxItemCollection"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public EpListBoxItemCollection(TalreNex.Controls.EpListBox owner)
        {
            this.owner = owner;
        }

        internal TalreNex.Controls.EpListBox Owner
        {
            get { return owner; }
        }

        /// <summary>
        /// Gets or sets the item at the specified indexed location.
        /// </summary>
        /// <param name="index">The indexed location.</param>
        public Controls.EpListBoxItem this[int index]
        {
            // The 'as' cast returns null for any entry in BaseItems that is not an EpListBoxItem,
            // rather than throwing.
            get { return Owner.BaseItems[index] as Controls.EpListBoxItem; }
            set
            {
                // Unlike Add and Insert, this setter does not reject null.
                Owner.BaseItems[index] = value;
            }
        }




        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        /// <returns>
        /// The number of items in the collection.
        /// </returns>
        /// <filterpriority>1</filterpriority>
        public int Count
        {
            get { return Owner.BaseItems.Count; }
        }


        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.IList"/> is read-only.
        /// </summary>
        /// <returns>true if the <see cref="T:System.Collections.IList"/> is read-only; otherwise, false.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public bool IsReadOnly
        {
            get
            {
                return Owner.BaseItems.IsReadOnly;
            }
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public int Add(Controls.EpListBoxItem item)
        {

            // Null items are rejected here so that BaseItems never gets null through Add.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            return Owner.BaseItems.Add(item);
        }

        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="value">The value.</param>
        public void AddRange(EpListBoxItemCollection value)
        {
            // Goes through Add item by item, so the null check applies to each one. Passing this
            // same collection would enumerate the list while it is being added to.
            foreach (Controls.EpListBoxItem item in value)
            {
                this.Add(item);
            }
        }

        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="items">The items.</param>
        public void AddRange(Controls.EpListBoxItem[] items)
        {
            // Bypasses the null check in Add, so null entries in the array reach BaseItems as they
            // are.
            Owner.BaseItems.AddRange(items);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            Owner.BaseItems.Clear();
        }

        /// <summary>
        /// Determines whether [contains] [the specified item].
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        ///   <c>true</c> if [contains] [the specified item]; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(Controls.EpListBoxItem item)
        {
            return Owner.BaseItems.Contains(item);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public void CopyTo(Controls.EpListBoxItem[] destination, int arrayIndex)
        {
            Owner.BaseItems.CopyTo(destination, arrayIndex);
        }

        /// <summary>
        /// Indexofs the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public int IndexOf(Controls.EpListBoxItem item)
        {
            return Owner.BaseItems.IndexOf(item);
        }

        /// <summary>
        /// Inserts the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        public void Insert(int index, Controls.EpListBoxItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            Owner.BaseItems.Insert(index, item);
        }


        /// <summary>
        /// Removes the item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Remove(Controls.EpListBoxItem item)
        {
            Owner.BaseItems.Remove(item);
        }
        /// <summary>
        /// Removes the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index)
        {
            Owner.BaseItems.RemoveAt(index);
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>IEnumerator</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return Owner.BaseItems.GetEnumerator();
        }


        #region IList Members


        int IList.Add(object value)
        {
            // Rejects anything that is not an EpListBoxItem, including null, before the typed Add
            // runs.
            if (!(value is Controls.EpListBoxItem))
            {
                throw new ArgumentException();
            }
            return Add(value as Controls.EpListBoxItem);
        }

        void IList.Clear()
        {
            Clear();
        }

        bool IList.Contains(object value)
        {
            // A value of another type becomes null through 'as', so the lookup searches for null
            // instead of throwing.
            return Contains(value as Controls.EpListBoxItem);
        }

        int IList.IndexOf(object value)
        {
            return IndexOf(value as Controls.EpListBoxItem);
        }

        void IList.Insert(int index, object value)
        {
            if (!(value is Controls.EpListBoxItem))
            {
                throw new ArgumentException();
            }
            Insert(index, value as Controls.EpListBoxItem);
        }

        /// <summary>
        /// The list can grow and shrink, so it is never fixed size.
        /// </summary>
        bool IList.IsFixedSize
        {
            get { return false; }
        }


        bool IList.IsReadOnly
        {
            get { return IsReadOnly; }
        }





        void IList.Remove(object value)
        {
            Remove(value as Controls.EpListBoxItem);
        }

        void IList.RemoveAt(int index)
        {
            RemoveAt(index);
        }
        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                if (!(value is Controls.EpListBoxItem))
                {
                    throw new ArgumentException();
                }
                this[index] = value as Controls.EpListBoxItem;
            }
        }



        #endregion

        #region ICollection Members

        void ICollection.CopyTo(Array array, int index)
        {
            // The direct cast throws InvalidCastException for any array that is not an
            // EpListBoxItem[], for example an object[].
            this.CopyTo((Controls.EpListBoxItem[])array, index);
        }

        int ICollection.Count
        {
            get { return Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        /// <summary>
        /// The collection itself is returned as the lock object, not the owner or BaseItems.
        /// </summary>
        object ICollection.SyncRoot
        {
            get { return this; }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
