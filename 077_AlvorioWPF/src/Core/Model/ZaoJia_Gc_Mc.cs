/*
 * Holds one row of a tree of cost items, with an old and a new value for each of eight cost parts
 * and computed totals for binding. Each stored part's setter raises a change notification for
 * itself and for the matching total, so a bound view reads the total again from its getter. The
 * new-side setters also call RefreshNewRcj. Rows link to each other through Parent and Items, and
 * the static RebuildParentChildren fills Items, Width and Count from a flat list once Parent is
 * set on each row. The totals of child rows roll up into the parent, split by their Tx flag.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Alvorio.WPF.Core.Model
{
    public class ZaoJia_Gc_Mc : Alvorio.WPF.ZaoJia.Model.ModelBase, Alvorio.WPF.ZaoJia.Common.IEvdebexGroupRow
    {
        /// <summary>
        /// Adds the eight new-side parts on every read, with no backing field; the setter discards
        /// any assigned value.
        /// </summary>
        public decimal NewZzj
        {
            get
            {
                return NewRgf + NewFcf + NewZcf + NewSbf + NewJxf + NewZgcl + NewJgcl + NewJxcl;
            }
            set
            {

            }
        }

        /// <summary>
        /// Old-side counterpart of NewZzj: the eight old parts summed on each read, with
        /// assignments ignored.
        /// </summary>
        public decimal OldZzj
        {
            get
            {
                return OldRgf + OldFcf + OldZcf + OldSbf + OldJxf + OldZgcl + OldJgcl + OldJxcl;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Adds OldZzj only for direct children with Tx true. A child's OldZzj covers only its own
        /// eight parts, so grandchildren add nothing here. For example, children A (Tx true, 10)
        /// and B (Tx false, 5) give 10 here and 5 in OldCsxmHJ.
        /// </summary>
        public decimal OldFbfxHJ
        {
            get
            {
                decimal sum = 0;
                // Items starts as an empty list, so it is null only if a caller assigns null, and
                // then the sum is 0.
                if (Items == null)
                {
                    return 0;
                }
                foreach (var item in Items.Where(t=>t.Tx==true))
                {
                    sum += item.OldZzj;
                }
                return sum;
            }
            set
            {
            }
        }
        /// <summary>
        /// Same sum as OldFbfxHJ, taken over the children with Tx false.
        /// </summary>
        public decimal OldCsxmHJ
        {
            get
            {
                decimal sum = 0;
                if (Items == null)
                {
                    return 0;
                }
                foreach (var item in Items.Where(t => t.Tx == false))
                {
                    sum += item.OldZzj;
                }
                return sum;
            }
            set
            {
            }
        }
        /// <summary>
        /// Reads OldCsxmHJ, so the two report the same figure.
        /// </summary>
        public decimal OldQtxmHJ
        {
            get
            {
                return OldCsxmHJ;
            }
            set
            {
            }
        }

        /// <summary>
        /// Each old-side setter stores the value and then notifies both its own name and OldZzj,
        /// because the total has no field of its own to signal a change. It notifies even when the
        /// value is unchanged.
        /// </summary>
        public decimal OldRgf
        {
            get => oldRgf;
            set
            {
                oldRgf = value;
                OnPropertyChanged(nameof(OldRgf));
                OnPropertyChanged(nameof(OldZzj));
            }
        }
        public decimal OldFcf
        {
            get => oldFcf;
            set
            {
                oldFcf = value;
                OnPropertyChanged(nameof(OldFcf));
                OnPropertyChanged(nameof(OldZzj));
            }
        }
        public decimal OldZcf
        {
            get => oldZcf;
            set
            {
                oldZcf = value;
                OnPropertyChanged(nameof(OldZcf));
                OnPropertyChanged(nameof(OldZzj));
            }
        }
        public decimal OldSbf
        {
            get => oldSbf;
            set
            {
                oldSbf = value;
                OnPropertyChanged(nameof(OldSbf));
                OnPropertyChanged(nameof(OldZzj));
            }
        }
        public decimal OldJxf
        {
            get => oldJxf;
            set
            {
                oldJxf = value;
                OnPropertyChanged(nameof(OldJxf));
                OnPropertyChanged(nameof(OldZzj));
            }
        }
        public decimal OldZgcl
        {
            get => oldZgcl;
            set
            {
                oldZgcl = value;
                OnPropertyChanged(nameof(OldZgcl));
                OnPropertyChanged(nameof(OldZzj));
            }
        }
        public decimal OldJgcl
        {
            get => oldJgcl;
            set
            {
                oldJgcl = value;
                OnPropertyChanged(nameof(OldJgcl));
                OnPropertyChanged(nameof(OldZzj));
            }
        }
        public decimal OldJxcl
        {
            get => oldJxcl;
            set
            {
                oldJxcl = value;
                OnPropertyChanged(nameof(OldJxcl));
                OnPropertyChanged(nameof(OldZzj));
            }
        }
        /// <summary>
        /// New-side setters notify their own name and NewZzj, then call RefreshNewRcj, so that call
        /// sees the stored value.
        /// </summary>
        public decimal NewRgf
        {
            get => newRgf;
            set
            {
                newRgf = value;
                OnPropertyChanged(nameof(NewRgf));
                OnPropertyChanged(nameof(NewZzj));
                RefreshNewRcj();
            }
        }
        public decimal NewFcf
        {
            get => newFcf;
            set
            {
                newFcf = value;
                OnPropertyChanged(nameof(NewFcf));
                OnPropertyChanged(nameof(NewZzj));
                RefreshNewRcj();
            }
        }
        public decimal NewZcf
        {
            get => newZcf;
            set
            {
                newZcf = value;
                OnPropertyChanged(nameof(NewZcf));
                OnPropertyChanged(nameof(NewZzj));
                RefreshNewRcj();
            }
        }
        public decimal NewSbf
        {
            get => newSbf;
            set
            {
                newSbf = value;
                OnPropertyChanged(nameof(NewSbf));
                OnPropertyChanged(nameof(NewZzj));
                RefreshNewRcj();
            }
        }
        public decimal NewJxf
        {
            get => newJxf;
            set
            {
                newJxf = value;
                OnPropertyChanged(nameof(NewJxf));
                OnPropertyChanged(nameof(NewZzj));
                RefreshNewRcj();
            }
        }
        public decimal NewZgcl
        {
            get => newZgcl;
            set
            {
                newZgcl = value;
                OnPropertyChanged(nameof(NewZgcl));
                OnPropertyChanged(nameof(NewZzj));
                RefreshNewRcj();
            }
        }
        public decimal NewJgcl
        {
            get => newJgcl;
            set
            {
                newJgcl = value;
                OnPropertyChanged(nameof(NewJgcl));
                OnPropertyChanged(nameof(NewZzj));
                RefreshNewRcj();
            }
        }
        public decimal NewJxcl
        {
            get => newJxcl;
            set
            {
                newJxcl = value;
                OnPropertyChanged(nameof(NewJxcl));
                OnPropertyChanged(nameof(NewZzj));
                RefreshNewRcj();
            }
        }

        /// <summary>
        /// Called by all eight new-side setters after they store and notify a value.
        /// </summary>
        public void RefreshNewRcj()
        {
        }
        public string Bh { get; set; }
        public string Mc { get; set; }
        /// <summary>
        /// The only constructor overwrites this true with _in_Tx, which defaults to false.
        /// </summary>
        public bool Tx { get; set; } = true;
        public string Zy { get; set; }
       
        public Alvorio.WPF.ZaoJia.Model.ZaoJia_Property Gcxx { get; set; }

        private decimal oldRgf;
        private decimal oldFcf;
        private decimal oldZcf;
        private decimal oldSbf;
        private decimal oldJxf;
        private decimal oldZgcl;
        private decimal oldJgcl;
        private decimal oldJxcl;

        private decimal newRgf;
        private decimal newFcf;
        private decimal newZcf;
        private decimal newSbf;
        private decimal newJxf;
        private decimal newZgcl;
        private decimal newJgcl;
        private decimal newJxcl;

        public ZaoJia_Gc_Mc(Alvorio.WPF.ZaoJia.Model.ZaoJia_Property _in_gcxx, bool _in_Tx = false)
        {
            Tx = _in_Tx;
            Gcxx = _in_gcxx;
        }

        /// <summary>
        /// RebuildParentChildren groups rows by this reference, so callers set it before
        /// rebuilding.
        /// </summary>
        public ZaoJia_Gc_Mc Parent { get; set; }
        public List<ZaoJia_Gc_Mc> Items { get; set; } = new List<ZaoJia_Gc_Mc>();

        /// <summary>
        /// Rebuilding sets this on each child to the last row of the list that was passed in.
        /// </summary>
        public object property { get; set; }
        public int Width { get; set; } = 0;
        public int Count { get; set; } = 0;
        public bool IsExpand { get; set; } = true;
        public void Expand(Alvorio.WPF.ZaoJia.Common.IEvdebexGroupRow data, bool IsExpand)
        {
        }
        public bool IsVisible { get; set; } = true;

        /// <summary>
        /// Every row's Bh must be non-null, since Length and StartsWith are called on it. The list
        /// is scanned once per row for Count and once for Items, so the cost grows with the square
        /// of the list size.
        /// </summary>
        public static void RebuildParentChildren(ObservableCollection<ZaoJia_Gc_Mc> lst)
        {
            foreach (ZaoJia_Gc_Mc item1 in lst)
            {
                // Clearing first stops repeated rebuilds from adding the same children twice.
                item1.Items.Clear();
                // Width is the code length, e.g. "0101" gives 4.
                item1.Width = item1.Bh.Length;
                // Counts every other row whose Bh starts with this one, at any depth. For example,
                // "01" with "0101" and "010203" present gives 2. This is a text prefix test, so it
                // can differ from Items.Count, which is built from Parent.
                item1.Count = lst.Count(o => o.Bh.StartsWith(item1.Bh) && o.Bh!= item1.Bh);
                item1.Items.AddRange(lst.Where(t => t.Parent != null && t.Parent == item1));
                // The change is raised by name because List raises no notification when its
                // contents change.
                item1.OnPropertyChanged("Items");
                foreach(var item in item1.Items)
                {
                    // The list cannot be empty here because the outer loop is running over it.
                    item.property = lst[lst.Count - 1];
                }
            }
        }

    }
}
