/*
 * Holds one row of a fee table as a binary-serializable model: string and decimal fields for the
 * row's own values, parallel fields with Before, Tb and Js in their names, and links that place
 * rows in a parent and children tree. Most public properties carry a PrintSource attribute with a
 * caption, a source name and, on amount columns, a TotalCondition expression over the row's Xmlb
 * and IsDel. The tree links and view state are marked NonSerialized, so a deserialized row comes
 * back with no Parent or Children, and a caller must rebuild those links. Fields marked
 * OptionalField let streams written before those fields existed still load. The missing fields are
 * left at their defaults.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Attributes;
using System;
using System.Collections.Generic;
namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// With Serializable, the formatter writes every instance field not marked NonSerialized. Every
    /// base type in the chain, ModelBase included, must also be serializable, or serializing a row
    /// throws.
    /// </summary>
    [Serializable]
    public class FeeGroupRow : ModelBase, IKey, IEvdebexGroupRow
    {
        /// <summary>
        /// Because this field is NonSerialized and the formatter runs neither constructors nor
        /// field initializers when it rebuilds an object, key is 0 after a load whatever it held
        /// when saved. Code that looks rows up by key must assign it again.
        /// </summary>
        [NonSerialized]
        private ulong key = 0;
        /// <summary>
        /// The initializers here and on qfid, editFlag and cch apply only to rows built with new.
        /// Deserialized rows take these values from the stream.
        /// </summary>
        private bool isDel = false;
        private int qfid = 0;
        /// <summary>
        /// NonSerialized, so sjxh is null after deserialization. Only the serialized xh survives a
        /// save and load.
        /// </summary>
        [NonSerialized]
        private string sjxh;
        private string xh;
        private string fybh;
        private string fymc;
        private string jsyj;
        private string solsatia;
        /// <summary>
        /// The amount fields use decimal, so base-10 values add exactly. For example, 0.1m plus
        /// 0.2m equals 0.3m, which the same sum in double does not.
        /// </summary>
        private decimal jsjs;
        private decimal fl;
        private decimal je;
        private int jsxh;
        /// <summary>
        /// OptionalField with VersionAdded 11 lets a stream that lacks this field still
        /// deserialize. isUnJg then stays false, and printXh and printGs below stay null.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 11)]
        private bool isUnJg;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 11)]
        private string printXh;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 11)]
        private string printGs;
        private string xmlb;
        private string solsatiaBefore;
        private decimal flBefore;
        private decimal jeBefore;
        private decimal jePc;
        private decimal jePcl;
        private string pcSm;
        private string tbSolsatia;
        private decimal tbFl;
        private decimal tbJe;
        private string jsjsgs;
        private decimal jsFl;
        private decimal jsJe;
        private int editFlag = 0;
        private int cch = 0;
        [NonSerialized]
        private FeeGroupRow parent;
        [NonSerialized]
        private List<FeeGroupRow> children;
        /// <summary>
        /// width, isExpand and isVisible are NonSerialized. After a load they read 0, false and
        /// false until a caller sets them again.
        /// </summary>
        [NonSerialized]
        private int width = 0;
        [NonSerialized]
        private bool isExpand;
        [NonSerialized]
        private bool isVisible;
        /// <summary>
        /// Streams older than VersionAdded 9 for bz, 11 for zylb and 17 for valueExpand load
        /// without these fields and leave them null. Readers of the backing fields must allow for
        /// null.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 9)]
        private string bz;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 11)]
        private string zylb;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 17)]
        private Dictionary<string, string> valueExpand;
        
        /// <summary>
        /// A row built here gets the field initializers, with key, qfid, editFlag, cch and width at
        /// 0 and isDel false. A deserialized row skips this constructor entirely.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FeeGroupRow()
        {
        }

        /// <summary>
        /// This is an overload, not an override of Equals(object). It binds only when the
        /// argument's static type is FeeGroupRow, and this class overrides neither Equals(object)
        /// nor GetHashCode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Equals(FeeGroupRow obj)
        {
            return true;
        }

        /// <summary>
        /// Every PrintSource in this class passes 2 and 3 as its numeric arguments. The second
        /// argument, the source name, matches the property name except on Solsatia_Before,
        /// Fl_Before and Je_Before.
        /// </summary>
        [PrintSource("序号", "Xh", 2, 3)]
        public string Xh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// A plain pass-through to fybh with no check. A null or empty value is stored and returned
        /// as given.
        /// </summary>
        [PrintSource("费用编号", "FyBh", 2, 3)]
        public string FyBh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return fybh;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                fybh = value;
            }
        }

        [PrintSource("费用名称", "FyMc", 2, 3)]
        public string FyMc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [PrintSource("计算依据", "Jsyj", 2, 3)]
        public string Jsyj
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Reads and writes solsatia directly. The source name "Solsatia" in the attribute matches
        /// the property name.
        /// </summary>
        [PrintSource("计算公式", "Solsatia", 2, 3)]
        public string Solsatia
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return solsatia;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                solsatia = value;
            }
        }

        [PrintSource("计算基数", "Jsjs", 2, 3)]
        public decimal Jsjs
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [PrintSource("费率", "Fl", 2, 3)]
        public decimal Fl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// The TotalCondition counts a row only when Xmlb is one character long, is not "6", and
        /// IsDel is false. Xmlb "1" on a live row passes, while "6" or "12" fails. Je_Before and
        /// JePc use the same expression.
        /// </summary>
        [PrintSource("金额（合价）", "Je", 2, 3, TotalCondition = "$SourceName.Xmlb.Length==1 && $SourceName.Xmlb != \"6\" && !$SourceName.IsDel")]
        public decimal Je
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }       

        public ulong Key
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public bool IsDel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public int Qfid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string Sjxh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public int Jsxh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public bool IsUnJg
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string PrintXh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string PrintGs
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// The TotalCondition expressions on the amount columns read this property's Length. Xmlb
        /// is therefore the value that decides which rows take part in those totals.
        /// </summary>
        [PrintSource("招投标接口", "Xmlb", 2, 3)]
        public string Xmlb
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// The source name "SolsatiaBefore" has no underscore, unlike the property. Anything that
        /// pairs attribute names with property names must treat the two as different strings.
        /// </summary>
        [PrintSource("计算公式(前操作状态)", "SolsatiaBefore", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public string Solsatia_Before
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Shares the Available array { 0, 0, 0, 15, 15 } with the other Before, Pc and Tb columns.
        /// The Js columns differ from it in the fourth slot.
        /// </summary>
        [PrintSource("费率(前操作状态)", "FlBefore", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public decimal Fl_Before
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Uses the same TotalCondition as Je, so for any row its total includes exactly the rows
        /// Je's total includes.
        /// </summary>
        [PrintSource("合计(前操作状态)", "JeBefore", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 }, TotalCondition = "$SourceName.Xmlb.Length==1 && $SourceName.Xmlb != \"6\" && !$SourceName.IsDel")]
        public decimal Je_Before
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Uses the TotalCondition as Je, including the Xmlb != "6" clause, so a row with Xmlb "6"
        /// is left out of this total.
        /// </summary>
        [PrintSource("合计偏差", "JePc", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 }, TotalCondition = "$SourceName.Xmlb.Length==1 && $SourceName.Xmlb != \"6\" && !$SourceName.IsDel")]
        public decimal JePc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Unlike JePc, this column has no TotalCondition. Its attribute therefore defines no total
        /// rule for it.
        /// </summary>
        [PrintSource("合计偏差率", "JePcl", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public decimal JePcl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [PrintSource("偏差说明", "PcSm", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public string PcSm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// The Tb columns share the Available array of the Before columns, so the same array
        /// entries apply to both groups.
        /// </summary>
        [PrintSource("计算公式(投标)", "TbSolsatia", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public string TbSolsatia
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [PrintSource("费率(投标)", "TbFl", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 })]
        public decimal TbFl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// This TotalCondition drops the Xmlb != "6" clause. A live row with Xmlb "6" counts toward
        /// this total but not toward Je or Je_Before.
        /// </summary>
        [PrintSource("合计（投标）", "TbJe", 2, 3, Available = new int[] { 0, 0, 0, 15, 15 }, TotalCondition = "$SourceName.Xmlb.Length==1 && !$SourceName.IsDel")]
        public decimal TbJe
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Available here is { 0, 0, 0, 0, 15 }. The fourth entry is 0 where the Before and Tb
        /// columns have 15.
        /// </summary>
        [PrintSource("计算公式(结算)", "JsSolsatia", 2, 3, Available = new int[] { 0, 0, 0, 0, 15 })]
        public string JsSolsatia
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [PrintSource("费率(结算)", "JsFl", 2, 3, Available = new int[] { 0, 0, 0, 0, 15 })]
        public decimal JsFl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Uses the same TotalCondition as TbJe. Rows with Xmlb "6" are included, and deleted rows
        /// and Xmlb values longer than one character are excluded.
        /// </summary>
        [PrintSource("合计（结算）","JsJe", 2, 3, Available = new int[] { 0, 0, 0, 0, 15 }, TotalCondition = "$SourceName.Xmlb.Length==1 && !$SourceName.IsDel")]
        public decimal JsJe
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public int EditFlag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public int Cch
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Parent and Children form the grouped-grid tree from IEvdebexGroupRow. Neither is serialized.
        /// </summary>
        [NonSerialized]
        private FeeGroupRow _parent;
        /// <summary>
        /// Stores the reference as given, without touching the parent's Children. A caller linking
        /// rows must set both sides, or the tree becomes one-sided.
        /// </summary>
        public FeeGroupRow Parent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _parent;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _parent = value;
            }
        }

        [NonSerialized]
        private List<FeeGroupRow> _children;
        /// <summary>
        /// Not created by the constructor and NonSerialized, so the list is null on a new or loaded
        /// row until assigned. The getter hands back the stored list itself, so callers that add to
        /// it change this row's children directly.
        /// </summary>
        public List<FeeGroupRow> Children
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _children;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _children = value;
            }
        }

        public object property
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public int Width
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Get-only, so Count cannot be assigned from outside. Any change to it must come through
        /// the getter.
        /// </summary>
        public int Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }
        }

        public bool IsExpand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public bool IsVisible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Inside this method the parameter IsExpand hides the property of the same name, so
        /// reading the property here needs this.IsExpand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
        }

        /// <summary>
        /// Backed by bz, which was added at VersionAdded 9. Rows loaded from older streams have no
        /// stored value for it.
        /// </summary>
        [PrintSource("备注", "Bz", 2, 3)]
        public string Bz
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Backed by zylb, which was added at VersionAdded 11, so older streams carry no value for
        /// it.
        /// </summary>
        public string Zylb
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// The type is a mutable reference, so a caller holding the returned dictionary can change
        /// entries without going through the setter. Its backing field valueExpand is null on rows
        /// loaded from streams older than VersionAdded 17.
        /// </summary>
        public Dictionary<string, string> ValueExpand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
    }
}
