/*
 * Holds one row of a cost table as a serializable object: text columns, amounts and rates, their
 * "before" values and deviations, plus a parent link and child list that make rows into a tree.
 * Every data property stores its value in a private field and then calls the inherited
 * OnPropertyChanged with its own name, so bound views refresh. PrintSource attributes tie most
 * properties to printed columns. Binary serialization writes the fields, except Key, and the
 * OptionalField markers let older streams without Summary or ValueExpand still load.
 */
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Attributes;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public partial class CostItem : ModelBase, IEvdebexGroupRow, IKey
    {
        /// <summary>
        /// Leaves every field at its default: strings and Items are null, and numbers are 0. A
        /// caller must assign Items with a new list before adding children.
        /// </summary>
        public CostItem()
        {
        }

        #region Key

        /// <summary>
        /// Marked NonSerialized, so Key is not written to the stream. A deserialized item has Key 0
        /// until code assigns it again, and two loaded items can share that 0.
        /// </summary>
        [NonSerialized]
        private ulong _Key;
        public ulong Key
        {
            get { return this._Key; }
            // Like every setter here, it assigns and notifies with no equality check. Writing the
            // same value again still raises PropertyChanged, so listeners must tolerate repeat
            // events.
            set
            {
                {
                    {
                        this._Key = value;
                        this.OnPropertyChanged("Key");
                    }
                }
            }
        }

        #endregion Key

        #region Xh Property

        /// <summary>
        /// An int kept apart from the string Xh. Setting one never updates the other, and this one
        /// carries no PrintSource attribute.
        /// </summary>
        private int _Sjxh;
        public int SequenceNo
        {
            get { return this._Sjxh; }
            set
            {
                {
                    {
                        this._Sjxh = value;
                        this.OnPropertyChanged("SequenceNo");
                    }
                }
            }
        }

        private string _Xh;
        /// <summary>
        /// The second argument is the source name as a string, and the compiler does not check it.
        /// Here it matches the property name, but the *_Before and Hj_* properties drop the
        /// underscore (for example "SolsatiaBefore"), so renaming a property means editing this
        /// string by hand.
        /// </summary>
        [PrintSource("序号", "Xh", 2, 3)]
        public string Xh
        {
            get { return this._Xh; }
            set
            {
                {
                    {
                        this._Xh = value;
                        this.OnPropertyChanged("Xh");
                    }
                }
            }
        }

        #endregion Xh Property

        #region Bh Property

        private string _Bh;
        [PrintSource("费用编号", "Bh", 2, 3)]
        public string Bh
        {
            get { return this._Bh; }
            set
            {
                {
                    {
                        this._Bh = value;
                        this.OnPropertyChanged("Bh");
                    }
                }
            }
        }

        #endregion Bh Property

        #region Mc Property

        private string _Mc;
        [PrintSource("费用名称", "Mc", 2, 3)]
        public string Mc
        {
            get { return this._Mc; }
            set
            {
                {
                    {
                        this._Mc = value;
                        this.OnPropertyChanged("Mc");
                    }
                }
            }
        }

        #endregion Mc Property 

        #region Nr Property

        private string _Nr;
        [PrintSource("费用内容", "Nr", 2, 3)]
        public string Nr
        {
            get { return this._Nr; }
            set
            {
                {
                    {
                        this._Nr = value;
                        this.OnPropertyChanged("Nr");
                    }
                }
            }
        }

        #endregion Nr Property

        #region Solsatia Property

        private string _Solsatia;
        [PrintSource("计算公式", "Solsatia", 2, 3)]
        public string Solsatia
        {
            get { return this._Solsatia; }
            set
            {
                {
                    {
                        this._Solsatia = value;
                        this.OnPropertyChanged("Solsatia");
                    }
                }
            }
        }

        #endregion Solsatia Property

        #region Fl Property

        /// <summary>
        /// A plain decimal with no link to Je. Nothing in this class derives Je from Fl, so callers
        /// must keep the two consistent.
        /// </summary>
        private decimal _Fl;
        [PrintSource("费率", "Fl", 2, 3)]
        public decimal Fl
        {
            get { return this._Fl; }
            set
            {
                {
                    {
                        this._Fl = value;
                        this.OnPropertyChanged("Fl");
                    }
                }
            }
        }

        #endregion Fl Property

        #region Je Property

        private decimal _Je;
        /// <summary>
        /// TotalCondition names ItemCategory through "$SourceName.ItemCategory &gt; 1". Renaming
        /// ItemCategory breaks that text without a compile error. Of the current columns, only Je,
        /// Je_Before and Hj_Pc carry such a condition.
        /// </summary>
        [PrintSource("金额", "Je", 2, 3, TotalCondition = "$SourceName.ItemCategory > 1")]
        public decimal Je
        {
            get { return this._Je; }
            set
            {
                {
                    {
                        this._Je = value;
                        this.OnPropertyChanged("Je");
                    }
                }
            }
        }

        #endregion Je Property

        #region ItemCategory Property

        private int _Xmlb;
        /// <summary>
        /// Read by name inside the TotalCondition strings on Je, Je_Before and Hj_Pc. For example,
        /// an item with ItemCategory 2 satisfies "&gt; 1" and one with 1 does not.
        /// </summary>
        public int ItemCategory
        {
            get { return this._Xmlb; }
            set
            {
                {
                    {
                        this._Xmlb = value;
                        this.OnPropertyChanged("ItemCategory");
                    }
                }
            }
        }

        #endregion ItemCategory Property

        #region Bz Property

        private string _Bz;
        [PrintSource("备注", "Bz", 2, 3)]
        public string Bz
        {
            get { return this._Bz; }
            set
            {
                {
                    {
                        this._Bz = value;
                        this.OnPropertyChanged("Bz");
                    }
                }
            }
        }

        #endregion Bz Property

        #region Summary Property

        /// <summary>
        /// OptionalField with VersionAdded 13 lets streams written without this field still
        /// deserialize; _Zy then stays null. Code that reads Summary from loaded data must accept
        /// null.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 13)]
        private string _Zy;
        public string Summary
        {
            get { return this._Zy; }
            set
            {
                {
                    {
                        this._Zy = value;
                        this.OnPropertyChanged("Summary");
                    }
                }
            }
        }

        #endregion Summary Property

        #region Solsatia_Before Property

        private string _Solsatia_Before;
        /// <summary>
        /// Each *_Before, deviation and Pcsm column shares this same Available array, so a change
        /// to it should be applied to all five to keep them alike.
        /// </summary>
        [PrintSource("计算公式(前操作状态)", "SolsatiaBefore", 2, 3, Available = new int[]{0,0,0,15,15})]
        public string Solsatia_Before
        {
            get { return this._Solsatia_Before; }
            set
            {
                {
                    {
                        this._Solsatia_Before = value;
                        this.OnPropertyChanged("Solsatia_Before");
                    }
                }
            }
        }

        #endregion Solsatia_Before Property

        #region Fl_Before Property

        private decimal _Fl_Before;
        [PrintSource("费率(前操作状态)", "FlBefore", 2, 3, Available = new int[]{0,0,0,15,15})]
        public decimal Fl_Before
        {
            get { return this._Fl_Before; }
            set
            {
                {
                    {
                        this._Fl_Before = value;
                        this.OnPropertyChanged("Fl_Before");
                    }
                }
            }
        }

        #endregion Fl_Before Property

        #region Je_Before Property

        private decimal _Je_Before;
        /// <summary>
        /// Set on its own, apart from Je. The class never copies Je into it, so keeping the before
        /// state is up to the code that changes Je.
        /// </summary>
        [PrintSource("金额(前操作状态)", "JeBefore", 2, 3, TotalCondition = "$SourceName.ItemCategory > 1", Available = new int[]{0,0,0,15,15})]
        public decimal Je_Before
        {
            get { return this._Je_Before; }
            set
            {
                {
                    {
                        this._Je_Before = value;
                        this.OnPropertyChanged("Je_Before");
                    }
                }
            }
        }

        #endregion Je_Before Property

        #region Hj_Pc Property

        private decimal _Hj_Pc;
        /// <summary>
        /// Stored as given and never computed here from Je and Je_Before. Hj_Pcl is stored the same
        /// way, so whoever sets them must keep them consistent with those amounts.
        /// </summary>
        [PrintSource("金额偏差", "HjPc", 2, 3, TotalCondition = "$SourceName.ItemCategory > 1", Available = new int[]{0,0,0,15,15})]
        public decimal Hj_Pc
        {
            get { return this._Hj_Pc; }
            set
            {
                {
                    {
                        this._Hj_Pc = value;
                        this.OnPropertyChanged("Hj_Pc");
                    }
                }
            }
        }

        #endregion Hj_Pc Property

        #region Hj_Pcl Property

        private decimal _Hj_Pcl;
        [PrintSource("金额偏差率", "HjPcl", 2, 3, Available = new int[]{0,0,0,15,15})]
        public decimal Hj_Pcl
        {
            get { return this._Hj_Pcl; }
            set
            {
                {
                    {
                        this._Hj_Pcl = value;
                        this.OnPropertyChanged("Hj_Pcl");
                    }
                }
            }
        }

        #endregion Hj_Pcl Property

        #region Pcsm Property

        private string _Pcsm;
        [PrintSource("偏差说明", "Pcsm", 2, 3, Available = new int[]{0,0,0,15,15})]
        public string Pcsm
        {
            get { return this._Pcsm; }
            set
            {
                {
                    {
                        this._Pcsm = value;
                        this.OnPropertyChanged("Pcsm");
                    }
                }
            }
        }

        #endregion Pcsm Property

        #region Parent Property

        /// <summary>
        /// The only setter that raises no PropertyChanged, so bindings to Parent do not refresh.
        /// Setting Items does not fill the children's Parent, so callers must link both ways
        /// themselves.
        /// </summary>
        private CostItem _parent;
        public CostItem Parent
        {
            get { return this._parent; }
            set
            {
                {
                    {
                        this._parent = value;
                    }
                }
            }
        }

        #endregion Parent Property

        #region Items Property

        /// <summary>
        /// Notifies only when the list reference is replaced. Add or Remove on the existing
        /// List&lt;CostItem&gt; raise nothing, so views that depend on the children need the whole
        /// list reassigned to refresh.
        /// </summary>
        private List<CostItem> _Items;
        public List<CostItem> Items
        {
            get { return this._Items; }
            set
            {
                {
                    {
                        this._Items = value;
                        this.OnPropertyChanged("Items");
                    }
                }
            }
        }

        #endregion Items Property

        #region property Property

        public object property
        {
            get { return default(object); }
            set
            {
                {
                        this.OnPropertyChanged("property");
                }
            }
        }

        #endregion property Property

        #region Width Property

        /// <summary>
        /// A plain int stored and notified like the others, with no range check, so negative widths
        /// are kept as given.
        /// </summary>
        private int _width;
        public int Width
        {
            get { return this._width; }
            set
            {
                {
                    {
                        this._width = value;
                        this.OnPropertyChanged("Width");
                    }
                }
            }
        }

        #endregion Width Property

        #region Count Property

        public int Count
        {
            get { return default(int); }
            set
            {
                {
                        this.OnPropertyChanged("Count");
                }
            }
        }

        #endregion Count Property

 
        #region isexpand Property

        private bool _isexpand;
        public bool IsExpand
        {
            get { return true; }
            set
            {
                {
                    this.OnPropertyChanged("IsExpand");
                }
            }
        }

        	
		public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
        }


        #region isvisible Property

        private bool _isvisible;
        public bool IsVisible
        {
            get { return true; }
            set
            {
                {
                    this.OnPropertyChanged("IsVisible");
                }
            }
        }

        #endregion isvisible Property


        /// <summary>
        /// Runs after the formatter has filled the fields. At that point Key is 0, and any optional
        /// field absent from the stream is still null.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        private void SetProperty(System.Runtime.Serialization.StreamingContext sc)
        {
        }

        #endregion isexpand Property 
 
    

        #region ValueExpand Property

        /// <summary>
        /// OptionalField with VersionAdded 17, a later addition than Summary. Items loaded from
        /// older streams have a null dictionary, so callers must check for null before indexing or
        /// adding entries.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 17)]
        private Dictionary<string, string> _ValueExpand;
        public Dictionary<string, string> ValueExpand
        {
            get { return this._ValueExpand; }
            set
            {
                {
                    {
                        this._ValueExpand = value;
                        this.OnPropertyChanged("ValueExpand");
                    }
                }
            }
        }

        #endregion ValueExpand Property
    }        
}
