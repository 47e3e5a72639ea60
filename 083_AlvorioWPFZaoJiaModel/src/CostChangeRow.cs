/*
 * Holds one row of a change sheet as plain serializable state: current values, the same values
 * before the change, deviation figures, and links that place the row in a parent/child tree for
 * grouped display. Every data property is a field with a getter and a setter, and no setter
 * computes or updates any other property. The tree links, the expand and visibility flags and
 * Width come from the group-row interface, and no code here keeps Parent and Items in step with
 * each other. After binary deserialization, a hook makes sure the ValueExpand dictionary exists,
 * because streams written before that field was added carry no value for it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 采购变更单
    /// </summary>
    [Serializable]
    public class CostChangeRow : ModelBase, Common.IEvdebexGroupRow, IKey
    {
        /// <summary>
        /// Excluded from serialization, so a deserialized row reads Key as 0 until a caller assigns
        /// it again.
        /// </summary>
        [NonSerialized]
        private ulong _Key;
        public ulong Key
        {
            get
            {
                return _Key;
            }
            set
            {
                // This guard only skips an assignment of an equal value; the setter calls nothing
                // else, and every other guarded setter below follows the same pattern.
                if (_Key != value)
                {
                    _Key = value;
                }
            }
        }
        #region 字段
        private int _Sjxh;
        private string _Xh;
        private string _Bh;
        private string _Mc;
        private string _Dw;
        private decimal _Sl;
        private decimal _Dj;
        private decimal _Hj;
        private decimal _Fl;
        private decimal _Je;
        private int _Xmlb;
        private string _Bz;
        private decimal tzxs;
        private decimal tzdj;
        /// <summary>
        /// Older streams without this field still deserialize; Zy is left null for them, and
        /// nothing in this class fills it in.
        /// </summary>
        [OptionalField(VersionAdded = 13)]
        private string _Zy;
        /// <summary>
        /// These five fields mirror Sl, Dj, Hj, Fl and Je and hold their values from before the
        /// change; no code in this class copies them across or keeps them in sync.
        /// </summary>
        private decimal _Sl_Before;
        private decimal _Dj_Before;
        private decimal _Hj_Before;
        private decimal _Fl_Before;
        private decimal _Je_Before;
        /// <summary>
        /// The deviation fields are set from outside; this class never derives them from Hj and
        /// Hj_Before.
        /// </summary>
        private decimal _Hj_Pc;
        private decimal _Hj_Pcl;
        private string _Pcsm;
        /// <summary>
        /// Tree links: Parent points up, and Items holds the children, which stays null until a
        /// caller assigns a list.
        /// </summary>
        private CostChangeRow _parent;
        private List<CostChangeRow> _Items;
        /// <summary>
        /// Display state for the grouped view; all three fields are serialized along with the data,
        /// since none is marked NonSerialized.
        /// </summary>
        private int _width;
        private bool _isexpand;
        private bool _isvisible;
        #endregion
        #region 属性
        /// <summary>
        /// 顺序序号
        /// </summary>
        public int Sjxh
        {
            get
            {
                return _Sjxh;
            }
            set
            {
                if (_Sjxh != value)
                {
                    _Sjxh = value;
                }
            }
        }
        /// <summary>
        /// 序号
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("序号", "Xh", 2, 3)]
        public string Xh
        {
            get
            {
                return _Xh;
            }
            set
            {
                if (_Xh != value)
                {
                    _Xh = value;
                }
            }
        }
        /// <summary>
        /// 编号
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("编号", "Bh", 2, 3)]
        public string Bh
        {
            get
            {
                return _Bh;
            }
            set
            {
                if (_Bh != value)
                {
                    _Bh = value;
                }
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("名称", "Mc", 2, 3)]
        public string Mc
        {
            get
            {
                return _Mc;
            }
            set
            {
                if (_Mc != value)
                {
                    _Mc = value;
                }
            }
        }
        /// <summary>
        /// 单位
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("单位", "Dw", 2, 3)]
        public string Dw
        {
            get
            {
                return _Dw;
            }
            set
            {
                if (_Dw != value)
                {
                    _Dw = value;
                }
            }
        }
        /// <summary>
        /// 数量
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("数量", "Sl", 2, 3)]
        public decimal Sl
        {
            get
            {
                return _Sl;
            }
            set
            {
                if (_Sl != value)
                {
                    _Sl = value;
                }
            }
        }
        /// <summary>
        /// 单价
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("单价", "Dj", 2, 3)]
        public decimal Dj
        {
            get
            {
                return _Dj;
            }
            set
            {
                if (_Dj != value)
                {
                    _Dj = value;
                }
            }
        }
        /// <summary>
        /// 合价
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("合价", "Hj", 2, 3)]
        public decimal Hj
        {
            get
            {
                return _Hj;
            }
            set
            {
                if (_Hj != value)
                {
                    _Hj = value;
                }
            }
        }
        /// <summary>
        /// 费率
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("费率", "Fl", 2, 3)]
        public decimal Fl
        {
            get
            {
                return _Fl;
            }
            set
            {
                if (_Fl != value)
                {
                    _Fl = value;
                }
            }
        }
        /// <summary>
        /// 金额
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("金额", "Je", 2, 3, TotalCondition = "$SourceName.Xmlb>1")]
        public decimal Je
        {
            get
            {
                return _Je;
            }
            set
            {
                if (_Je != value)
                {
                    _Je = value;
                }
            }
        }
        /// <summary>
        /// 项目类别
        /// </summary>
        public int Xmlb
        {
            // Xmlb has no print attribute of its own, but the TotalCondition strings on Je,
            // Je_Before and Hj_Pc all test Xmlb>1, so a row's Xmlb value affects how those three
            // columns are totalled.
            get
            {
                return _Xmlb;
            }
            set
            {
                if (_Xmlb != value)
                {
                    _Xmlb = value;
                }
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("备注", "Bz", 2, 3)]
        public string Bz
        {
            get
            {
                return _Bz;
            }
            set
            {
                if (_Bz != value)
                {
                    _Bz = value;
                }
            }
        }
        /// <summary>
        /// 调整系数(营改增用)
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("调整系数(营改增用)", "Tzxs", 2, 3)]
        public decimal Tzxs
        {
            get
            {
                return this.tzxs;
            }
            set
            {
                if (this.tzxs != value)
                {
                    this.tzxs = value;
                }
            }
        }
        /// <summary>
        /// 含税单价(营改增用)
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("含税单价(营改增用)", "TzDj", 2, 3)]
        public decimal TzDj
        {
            get
            {
                return this.tzdj;
            }
            set
            {
                if (this.tzdj != value)
                {
                    this.tzdj = value;
                }
            }
        }
        /// <summary>
        /// 专业
        /// </summary>
        public string Zy
        {
            get
            {
                return _Zy;
            }
            set
            {
                if (_Zy != value)
                {
                    _Zy = value;
                }
            }
        }
        /// <summary>
        /// 数量(前操作状态)
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("数量(前操作状态)", "SlBefore", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public decimal Sl_Before
        {
            // Like the other four _Before properties, this is stored as given, so a maintainer who
            // wants before and after values to agree must set both sides.
            get
            {
                return _Sl_Before;
            }
            set
            {
                if (_Sl_Before != value)
                {
                    _Sl_Before = value;
                }
            }
        }
        /// <summary>
        /// 单价(前操作状态)
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("单价(前操作状态)", "DjBefore", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public decimal Dj_Before
        {
            get
            {
                return _Dj_Before;
            }
            set
            {
                if (_Dj_Before != value)
                {
                    _Dj_Before = value;
                }
            }
        }
        /// <summary>
        /// 合价(前操作状态)
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("合价(前操作状态)", "HjBefore", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public decimal Hj_Before
        {
            get
            {
                return _Hj_Before;
            }
            set
            {
                if (_Hj_Before != value)
                {
                    _Hj_Before = value;
                }
            }
        }
        /// <summary>
        /// 费率(前操作状态)
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("费率(前操作状态)", "FlBefore", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public decimal Fl_Before
        {
            get
            {
                return _Fl_Before;
            }
            set
            {
                if (_Fl_Before != value)
                {
                    _Fl_Before = value;
                }
            }
        }
        /// <summary>
        /// 金额(前操作状态)
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("金额(前操作状态)", "JeBefore", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 }, TotalCondition = "$SourceName.Xmlb>1")]
        public decimal Je_Before
        {
            get
            {
                return _Je_Before;
            }
            set
            {
                if (_Je_Before != value)
                {
                    _Je_Before = value;
                }
            }
        }
        /// <summary>
        /// 合价偏差
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("合价偏差", "HjPc", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 }, TotalCondition = "$SourceName.Xmlb>1")]
        public decimal Hj_Pc
        {
            // Stored as given, so a caller that changes Hj or Hj_Before must recompute and set
            // this value itself, or it goes stale; likewise Hj_Pcl.
            get
            {
                return _Hj_Pc;
            }
            set
            {
                if (_Hj_Pc != value)
                {
                    _Hj_Pc = value;
                }
            }
        }
        /// <summary>
        /// 合价偏差率
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("合价偏差率", "HjPcl", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public decimal Hj_Pcl
        {
            get
            {
                return _Hj_Pcl;
            }
            set
            {
                if (_Hj_Pcl != value)
                {
                    _Hj_Pcl = value;
                }
            }
        }
        /// <summary>
        /// 偏差说明
        /// </summary>
        [Common.Attributes.PrintSourceAttribute("偏差说明", "Pcsm", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public string Pcsm
        {
            get
            {
                return _Pcsm;
            }
            set
            {
                if (_Pcsm != value)
                {
                    _Pcsm = value;
                }
            }
        }
        #endregion
        #region IEvdebexGroupRow 成员

        /// <summary>
        /// Assigning Parent does not add this row to the parent's Items list, and assigning Items
        /// does not set each child's Parent, so callers must set both directions themselves.
        /// </summary>
        public CostChangeRow Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        /// <summary>
        /// The list is kept by reference; the setter does not copy it, so outside changes to the
        /// list show up here.
        /// </summary>
        public List<CostChangeRow> Items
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

        /// <summary>
        /// Satisfies the interface only: reads always return null and assigned values are
        /// discarded.
        /// </summary>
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

        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        /// <summary>
        /// Always reports 0, whatever Items holds, and ignores assignment; code that needs the
        /// number of children has to use Items.Count.
        /// </summary>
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
        /// Acts on the row passed in, not on this instance, and sets its IsExpand and IsVisible to
        /// the same flag. For example, Expand(row, false) both collapses and hides that row. The
        /// call does not walk into Items, so any child rows keep their own flags.
        /// </summary>
        public void Expand(Common.IEvdebexGroupRow data, bool IsExpand)
        {
            data.IsExpand = IsExpand;
            data.IsVisible = IsExpand;
        }

        public bool IsVisible
        {
            get
            {
                return _isvisible;
            }
            set
            {
                _isvisible = value;
            }
        }

        #endregion

        /// <summary>
        /// Runs after the formatter has filled the fields. Streams older than field version 17
        /// leave _ValueExpand null, so this hook replaces that with an empty dictionary, and
        /// callers can then read ValueExpand without checking for null.
        /// </summary>
        [OnDeserialized]
        private void SetProperty(StreamingContext sc)
        {
            if (_ValueExpand == null)
            {
                _ValueExpand = new Dictionary<String, string>();
            }
        }

        /// <summary>
        /// A new row built without deserialization still holds null here until something assigns
        /// ValueExpand, because only the hook above creates the dictionary.
        /// </summary>
        [OptionalField(VersionAdded = 17)]
        private Dictionary<string, string> _ValueExpand;

        /// <summary>
        /// Returns and accepts the dictionary itself, not a copy, so callers can add entries
        /// through it directly; assigning null is also accepted.
        /// </summary>
        public Dictionary<string, string> ValueExpand
        {
            get { return _ValueExpand; }
            set { _ValueExpand = value; }
        }
    }
}
