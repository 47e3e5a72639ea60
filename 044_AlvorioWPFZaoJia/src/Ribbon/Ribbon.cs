/*
 * Holds plain data for a tree of ZaoJia_Property_Pl nodes and for the view model that exposes it
 * alongside several string and MubanList lists. AddXmViewModel keeps the tree through Xmtree and
 * XmtreeCurrent, plus the AllXmtree and CopyXmtree lists and four public flags. None of its
 * members run logic, so callers do all filling, selecting and copying of nodes. Each node links
 * upward through Parent and downward through Items, and both links are left out of serialization.
 * Every property stores and returns its field directly, and every reference field starts as null.
 */
namespace Alvorio.WPF.ZaoJia.Ribbon
{
    using C1.WPF.Extended;
    using Alvorio.WPF.ZaoJia.Common;
    using Alvorio.WPF.ZaoJia.Common.Attributes;
    using Alvorio.WPF.ZaoJia.Enums;
    using Alvorio.WPF.ZaoJia.Model;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// There is no constructor, so every list, both tree collections and XmtreeCurrent are null and
    /// the four flags are false until a caller assigns them. Code that reads LstZy or LstGcmbTj
    /// before then gets null.
    /// </summary>
    public class AddXmViewModel : ModelBase
    {
        /// <summary>
        /// Adding items to this collection or removing them raises ObservableCollection change
        /// events. Replacing the whole collection through the Xmtree setter only swaps the field
        /// and calls nothing else.
        /// </summary>
        private ObservableCollection<ZaoJia_Property_Pl> xmtree;
        private ZaoJia_Property_Pl xmtreeCurrent;
        /// <summary>
        /// AllXmtree and CopyXmtree are public fields rather than properties, so any caller can
        /// replace them directly without passing through an accessor.
        /// </summary>
        public List<ZaoJia_Property_Pl> AllXmtree;
        public List<ZaoJia_Property_Pl> CopyXmtree;
        private List<string> lstZy;
        private List<string> lstGclb;
        private List<MubanList> lstGcmbTj;
        private List<MubanList> lstGcmbZs;
        private List<MubanList> lstGcmbAz;
        private List<MubanList> lstGcmbSz;
        private List<MubanList> lstGcmbYl;
        private List<MubanList> lstGcmbGd;
        private List<MubanList> lstGcmbXstj;
        private List<MubanList> lstGcmbXsaz;
        private List<MubanList> lstGcmbXsjg;
        /// <summary>
        /// These are plain public flags. Nothing in this class reads or sets them, so their meaning
        /// comes entirely from the code that does.
        /// </summary>
        public bool IsSelDxMb;
        public bool IsSelZyMb;
        public bool IsCut;
        public bool IsEdit;

        public ObservableCollection<ZaoJia_Property_Pl> Xmtree
        {
            get
            {
                return this.xmtree;
            }
            set
            {
                this.xmtree = value;
            }
        }

        /// <summary>
        /// Nothing checks this reference against Xmtree, so it can point at a node outside the
        /// collection or stay set after that node is removed.
        /// </summary>
        public ZaoJia_Property_Pl XmtreeCurrent
        {
            get
            {
                return this.xmtreeCurrent;
            }
            set
            {
                this.xmtreeCurrent = value;
            }
        }

        public List<string> LstZy
        {
            get
            {
                return this.lstZy;
            }
            set
            {
                this.lstZy = value;
            }
        }

        public List<string> LstGclb
        {
            get
            {
                return this.lstGclb;
            }
            set
            {
                this.lstGclb = value;
            }
        }

        public List<MubanList> LstGcmbTj
        {
            get
            {
                return this.lstGcmbTj;
            }
            set
            {
                this.lstGcmbTj = value;
            }
        }

        public List<MubanList> LstGcmbZs
        {
            get
            {
                return this.lstGcmbZs;
            }
            set
            {
                this.lstGcmbZs = value;
            }
        }

        public List<MubanList> LstGcmbAz
        {
            get
            {
                return this.lstGcmbAz;
            }
            set
            {
                this.lstGcmbAz = value;
            }
        }

        public List<MubanList> LstGcmbSz
        {
            get
            {
                return this.lstGcmbSz;
            }
            set
            {
                this.lstGcmbSz = value;
            }
        }

        public List<MubanList> LstGcmbYl
        {
            get
            {
                return this.lstGcmbYl;
            }
            set
            {
                this.lstGcmbYl = value;
            }
        }

        public List<MubanList> LstGcmbGd
        {
            get
            {
                return this.lstGcmbGd;
            }
            set
            {
                this.lstGcmbGd = value;
            }
        }

        public List<MubanList> LstGcmbXstj
        {
            get
            {
                return this.lstGcmbXstj;
            }
            set
            {
                this.lstGcmbXstj = value;
            }
        }

        public List<MubanList> LstGcmbXsaz
        {
            get
            {
                return this.lstGcmbXsaz;
            }
            set
            {
                this.lstGcmbXsaz = value;
            }
        }

        public List<MubanList> LstGcmbXsjg
        {
            get
            {
                return this.lstGcmbXsjg;
            }
            set
            {
                this.lstGcmbXsjg = value;
            }
        }

        /// <summary>
        /// The method is virtual with an empty body, so calling it releases nothing here; a derived
        /// class can override it to clean up.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// A tree node that points up through Parent and down through Items; Lb is a public int field
    /// that defaults to 0.
    /// </summary>
    public class ZaoJia_Property_Pl : ModelBase, IEvdebexGroupRow
    {
        public int Lb;
        private bool isVisible;
        private bool isExpand;
        private int width;
        private int cch;
        /// <summary>
        /// NonSerialized stops serialization from following Parent back up the tree, which would
        /// otherwise loop from parent to child and back again. After deserialization both Parent
        /// and Items are null, and the links must be rebuilt.
        /// </summary>
        [NonSerialized]
        private ZaoJia_Property_Pl parent;
        [NonSerialized]
        private List<ZaoJia_Property_Pl> items;
        private string mc;
        private string bh;
        private string gclb;
        private string zylb;
        private string gcmb;

        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }
            set
            {
                this.isVisible = value;
            }
        }

        [Browsable(false)]
        public bool IsExpand
        {
            get
            {
                return this.isExpand;
            }
            set
            {
                this.isExpand = value;
            }
        }

        /// <summary>
        /// The body is empty, so calling it changes neither IsExpand nor the row passed in.
        /// Expanded state lives only in the IsExpand property.
        /// </summary>
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
        }

        [Browsable(false)]
        public int Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }

        /// <summary>
        /// The property is read-only and nothing in this class assigns cch, so it always returns 0.
        /// </summary>
        public int Cch
        {
            get
            {
                return this.cch;
            }
        }

        /// <summary>
        /// Setting Parent does not add this node to the parent's Items, and assigning Items does
        /// not set each child's Parent. Callers must keep both links in step.
        /// </summary>
        public ZaoJia_Property_Pl Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                this.parent = value;
            }
        }

        /// <summary>
        /// Items starts as null rather than empty, so a foreach over a leaf's Items throws unless
        /// the caller checks for null first.
        /// </summary>
        [PrintSource("下属工程信息", "Items", 1, 0, Available=new int[] { 6, 6, 6, 0x30, 0x30 })]
        public List<ZaoJia_Property_Pl> Items
        {
            get
            {
                return this.items;
            }
            set
            {
                this.items = value;
            }
        }

        [PrintSource("工程名称", "Mc", 2, 0)]
        public string Mc
        {
            get
            {
                return this.mc;
            }
            set
            {
                this.mc = value;
            }
        }

        public string Bh
        {
            get
            {
                return this.bh;
            }
            set
            {
                this.bh = value;
            }
        }

        public string Gclb
        {
            get
            {
                return this.gclb;
            }
            set
            {
                this.gclb = value;
            }
        }

        public string Zylb
        {
            get
            {
                return this.zylb;
            }
            set
            {
                this.zylb = value;
            }
        }

        public string Gcmb
        {
            get
            {
                return this.gcmb;
            }
            set
            {
                this.gcmb = value;
            }
        }

        /// <summary>
        /// Always returns null and discards assignments. It is present only to satisfy
        /// IEvdebexGroupRow, and it is hidden from property grids.
        /// </summary>
        [Browsable(false)]
        public object property
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always reports 0 and ignores assignments, however many nodes Items holds.
        /// </summary>
        [Browsable(false)]
        public int Count
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
    }
}
