/*
 * A serializable row in a tree of cost entries, holding text fields, rate and amount values, their
 * previous-state counterparts with deviation figures, and child rows linked back through a parent
 * reference. Most value properties carry PrintSourceAttribute with a caption and a property name.
 * Expand walks the tree recursively and sets the expansion flag on each row that has children and
 * whose Key matches the given row. Key is excluded from serialization, so every deserialized row
 * starts with Key 0.
 */
using System;
using System.Collections.Generic;

using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Attributes;
using System.Runtime.Serialization;

namespace Alvorio.WPF.ZaoJia.Model
{
  /// <summary>表4－1 建设工程其他费计价程序表</summary>
  [Serializable]
  public class CostGroupRow : ModelBase, IEvdebexGroupRow, IKey
    {

        /// <summary>
        /// The formatter skips this field, so after deserialization Key is 0 on every row until
        /// something assigns it again.
        /// </summary>
        [NonSerialized]
        private UInt64 _Key = 0;
        public UInt64 Key
        {
            get { return _Key; }
            set { _Key = value; }
        }


        private int _Sjxh;
        public int SequenceNo
        {
            get { return _Sjxh; }
            set { _Sjxh = value; }
        }

        private string _Xh;
        /// <summary>　序号</summary>
        [PrintSourceAttribute("序号", "Xh", 2, 3)]
        public string Xh
        {
            get { return _Xh; }
            set { _Xh = value; }
        }

        private string _Mc;
        /// <summary>　费用名称</summary>
        [PrintSourceAttribute("费用名称", "Mc", 2, 3)]
        public string Mc
        {
            get { return _Mc; }
            set { _Mc = value; }
        }

        private string _Nr;
        /// <summary>　费用内容</summary>
        [PrintSourceAttribute("费用内容", "Nr", 2, 3)]
        public string Nr
        {
            get { return _Nr; }
            set { _Nr = value; }
        }

        private string _Solsatia;
        /// <summary>　计算公式</summary>
        [PrintSourceAttribute("计算公式", "Solsatia", 2, 3)]
        public string Solsatia
        {
            get { return _Solsatia; }
            set { _Solsatia = value; }
        }

        private decimal _Fl;
        /// <summary>　费率</summary>
        [PrintSourceAttribute("费率", "Fl", 2, 3)]
        public decimal Fl
        {
            get { return _Fl; }
            set { _Fl = value; }
        }

        private decimal _Je;
        /// <summary>　金额</summary>
        [PrintSourceAttribute("金额", "Je", 2, 3, TotalCondition = "$SourceName.ItemKind > 1")]
        public decimal Je
        {
            get { return _Je; }
            set { _Je = value; }
        }

        private int _Xmlb;
        /// <summary>　项目类别_枚举</summary>
        public int ItemKind
        {
            get { return _Xmlb; }
            set { _Xmlb = value; }
        }

        private string _Bz;
        /// <summary>　备注</summary>
        [PrintSourceAttribute("备注", "Bz", 2, 3)]
        public string Bz
        {
            get { return _Bz; }
            set { _Bz = value; }
        }

        /// <summary>
        /// Streams written before version 13 still deserialize; for them _Zy stays null.
        /// </summary>
        [OptionalField(VersionAdded = 13)]
        private string _Zy;
        /// <summary> 专业 </summary>
        public string Summary
        {
            get { return _Zy; }
            set { _Zy = value; }
        }

        private string _Solsatia_Before;
        /// <summary>　计算公式</summary>
        [PrintSourceAttribute("计算公式(前操作状态)", "SolsatiaBefore", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public string Solsatia_Before
        {
            get { return _Solsatia_Before; }
            set { _Solsatia_Before = value; }
        }

        private decimal _Fl_Before;
        /// <summary>　费率(前操作状态)</summary>
        [PrintSourceAttribute("费率(前操作状态)", "FlBefore", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public decimal Fl_Before
        {
            get { return _Fl_Before; }
            set { _Fl_Before = value; }
        }

        private decimal _Je_Before;
        /// <summary>　金额(前操作状态)</summary>
        [PrintSourceAttribute("金额(前操作状态)", "JeBefore", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 }, TotalCondition = "$SourceName.ItemKind > 1")]
        public decimal Je_Before
        {
            get { return _Je_Before; }
            set { _Je_Before = value; }
        }

        private decimal _Hj_Pc;
        /// <summary>　偏差</summary>
        [PrintSourceAttribute("金额偏差", "HjPc", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 }, TotalCondition = "$SourceName.ItemKind > 1")]
        public decimal HjPc
        {
            get { return _Hj_Pc; }
            set { _Hj_Pc = value; }
        }

        private decimal _Hj_Pcl;
        /// <summary>　偏差率</summary>
        [PrintSourceAttribute("金额偏差率", "HjPcl", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public decimal HjPcl
        {
            get { return _Hj_Pcl; }
            set { _Hj_Pcl = value; }
        }

        private string _Pcsm;
        /// <summary>　偏差说明</summary>
        [PrintSourceAttribute("偏差说明", "Pcsm", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public string Pcsm
        {
            get { return _Pcsm; }
            set { _Pcsm = value; }
        }

        /// <summary>
        /// Parent and Items are set independently, and assigning Items does not set the children's
        /// Parent.
        /// </summary>
        private CostGroupRow _parent;
        public CostGroupRow Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Items may be null, and Count and Expand both treat null as having no children.
        /// </summary>
        private List<CostGroupRow> _Items;
        public List<CostGroupRow> Items
        {
            get
            {
                return _Items;
            }
            set
            {
                _Items = value;
            }
        }

        public object property
        {
            get;
            set;
        }

        private int _width = 0;
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                this._width = value;
            }
        }

        /// <summary>
        /// The value comes from Items on every read, and assignments are discarded.
        /// </summary>
        public int Count
        {
            get
            {
                return Items == null ? 0 : Items.Count;
            }
            set
            {
            }
        }

        private bool _isexpand = false;
        public bool IsExpand
        {
            get
            {
                return _isexpand;
            }
            set
            {
                _isexpand = value;
            }
        }
        /// <summary>
        /// Acts only on rows that have at least one child, so a leaf row's IsExpand is never
        /// changed here even when its Key matches. The whole subtree is always visited, whichever
        /// branch runs.
        /// </summary>
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
            if (this.Items != null && this.Items.Count > 0)
            {
                // If data is not a CostGroupRow, the cast yields null and reading Key throws.
                // Example: A (Key 5) has child B (Key 6), which has child C. Expand(B, true) on A
                // does not match at A and recurses into B. B matches and has a child, so
                // B.IsExpand becomes true, and the call then recurses into C. C is a leaf, so
                // nothing more happens, and A's flag is unchanged.
                if ((data as CostGroupRow).Key == (this as CostGroupRow).Key)
                {
                    (this as IEvdebexGroupRow).IsExpand = IsExpand;
                    // Children get the same data, so they change only if they share the Key.
                    // Because every row is 0 after deserialization, all non-leaf rows would then
                    // match.
                    foreach (var item in (this as CostGroupRow).Items)
                    {
                        item.Expand(data, IsExpand);
                    }
                }
                else
                {
                    foreach (var item in (this as CostGroupRow).Items)
                    {
                        item.Expand(data, IsExpand);
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to visible, and Expand does not change this flag.
        /// </summary>
        private bool _isvisible = true;
        public bool IsVisible
        {
            get => _isvisible;
            set => _isvisible = value;
        }

        /// <summary>
        /// Runs after each row is deserialized. Its body is empty, so optional fields missing from
        /// older streams are left null.
        /// </summary>
        [OnDeserialized]
        private void SetProperty(StreamingContext sc)
        {
        }

        /// <summary>
        /// Added in version 17, so rows read from older streams have a null dictionary, and the
        /// getter returns null rather than an empty one.
        /// </summary>
        [OptionalField(VersionAdded = 17)]
        private Dictionary<string, string> _ValueExpand;
        public Dictionary<string, string> ValueExpand
        {
            get { return _ValueExpand; }
            set { _ValueExpand = value; }
        }

    }
}
