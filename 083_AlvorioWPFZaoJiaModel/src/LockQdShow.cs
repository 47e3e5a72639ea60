/*
 * Row model for a grouped tree display, implementing IEvdebexGroupRow on top of ModelBase. Each
 * row links to one parent row and to a list of child rows. It also carries flags for lock,
 * expansion and visibility, plus an integer width and count. All three flags start true and the
 * child list starts empty, so a new row reads as locked, expanded and visible, with no children
 * and a null parent.
 */
using Alvorio.WPF.ZaoJia.Common;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class LockQdShow : ModelBase, IEvdebexGroupRow
    {
        #region IEvdebexGroupRow成员

        private bool isLock = true;
        public bool IsLock
        {
            get
            {
                return this.isLock;
            }
            set { }
        }

        /// <summary>
        /// GcProperty, GcZhys and property have no backing fields; each of their getters always
        /// returns null.
        /// </summary>
        public ZaoJia_Property GcProperty
        {
            get
            {
                return null;
            }
            set { }
        }

        public ZaoJia_GC_Zhys GcZhys
        {
            get
            {
                return null;
            }
            set { }
        }

        public object property
        {
            get
            { return null; }
            set { }
        }

        /// <summary>
        /// width and count are never assigned in this class, so Width and Count read 0.
        /// </summary>
        private int width;
        public int Width
        {
            get
            { return width; }
            set { }
        }

        private int count;
        public int Count
        {
            get
            {
                return this.count;
            }
            set { }
        }

        private bool isExpand = true;
        public bool IsExpand
        {
            get
            {
                return this.isExpand;
            }
            set { }
        }

        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {

        }

        private bool isVisible = true;
        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }
            set { }
        }

        /// <summary>
        /// Stays null for a row created here, so code walking up the tree must stop on null.
        /// </summary>
        private LockQdShow parent;
        public LockQdShow Parent
        {
            get
            {
                return this.parent;
            }
            set { }
        }

        /// <summary>
        /// Set once here and never reassigned in this class, so Children never returns null and
        /// callers can enumerate it or add to it directly.
        /// </summary>
        private List<LockQdShow> children = new List<LockQdShow>();
        public List<LockQdShow> Children
        {
            get
            {
                return this.children;
            }
            set { }
        }

        #endregion
    }
}
