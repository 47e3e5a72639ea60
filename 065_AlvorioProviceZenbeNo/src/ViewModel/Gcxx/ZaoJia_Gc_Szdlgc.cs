/*
 * Holds a set of string, double and DateTime properties that a property grid shows in five
 * categories, ordered by the class-level CategorySortOrder attribute and within each category by
 * SortOrder. Every property setter follows the same three steps. First it hands ZSAddChanges a
 * fixed string key, the new value, a small integer code and the previous value. Then it overwrites
 * the backing field and raises a property-changed notification named through a lambda. GetValue
 * and SetValue read and write key/bm entries in the inherited PropertySufixValue collection, but
 * only while ModelRoot.Settings.QdDeGljd.MCYDeEdit is true.
 */
namespace Alvorio.Provice.ZenbeNo.ViewModel.Gcxx
{
    using ActiproSoftware.Windows.Controls.PropertyGrid.Editors;
    using Alvorio.WPF.ZaoJia.Model;
    using Alvorio.WPF.ZaoJia.ViewModel.Gcxx;
    using Resources.Sorting;
    using System;
    using System.ComponentModel;
    using System.Linq;

    [CategorySortOrder("请先选择工程类型", 1), CategorySortOrder("项目介绍", 2), CategorySortOrder("计价依据", 3), CategorySortOrder("工程概况", 4), CategorySortOrder("工程特征", 5)]
    public partial class ZaoJia_Gc_Szdlgc : ModelBase
    {
        /// <summary>
        /// Returns the stored value for the (key, bm) pair. It returns null when the setting flag
        /// is off, when no entry matches, or when the matching entry itself holds null. A caller
        /// cannot tell these three cases apart from the result alone.
        /// </summary>
        public string GetValue(string key, string bm)
        {
            // The lookup is gated on this flag. While it is false, stored entries are ignored, so
            // GetValue returns null even for pairs that SetValue wrote earlier while the flag was
            // true.
            if (this.ModelRoot.Settings.QdDeGljd.MCYDeEdit)
            {
                // Both bm and key must match exactly, by ordinal string equality. SingleOrDefault
                // throws InvalidOperationException if two entries share the same pair. SetValue
                // below avoids creating such duplicates by updating an existing entry instead of
                // adding a second one.
                _Property _Property = this.PropertySufixValue.Where(delegate (_Property s)
                {
                    return s.bm == bm && s.key == key;
                }).SingleOrDefault();
                // A missing pair falls through to the final return null instead of throwing. For
                // example, with entries only for ("a","b"), a call with ("a","c") returns null.
                if (_Property != null)
                {
                    return _Property.value;
                }
            }
            // Worked case: the flag is true and the collection holds {key="k1", bm="b1",
            // value="9"}. GetValue("k1","b1") returns "9", and GetValue("k1","b2") returns null.
            // If the flag is false, both calls return null.
            return null;
        }
        /// <summary>
        /// Upserts the value for the (key, bm) pair into PropertySufixValue. It returns true
        /// whether or not anything was written, so the result cannot be used to detect that the
        /// setting flag blocked the write.
        /// </summary>
        public bool SetValue(string key, string bm, string value)
        {
            // With the flag off, this method leaves PropertySufixValue untouched and still reports
            // success.
            if (this.ModelRoot.Settings.QdDeGljd.MCYDeEdit)
            {
                // Uses the same exact-pair match as GetValue. An existing duplicate pair would
                // make SingleOrDefault throw here as well, before any write happens.
                _Property _Property = this.PropertySufixValue.Where(delegate (_Property s)
                {
                    return s.bm == bm && s.key == key;
                }).SingleOrDefault();
                // For a first write of a pair, a new entry is appended. A null value is stored as
                // given, and GetValue will later return that null.
                if (_Property == null)
                {
                    this.PropertySufixValue.Add(new _Property
                    {
                        key = key,
                        bm = bm,
                        value = value
                    });
                }
                else
                {
                    // An existing entry is updated in place rather than replaced. This keeps
                    // exactly one entry per pair, which the SingleOrDefault lookups rely on.
                    _Property.value = value;
                }
            }
            // Fixed result. Example: SetValue("k1","b1","5") returns true both when the entry was
            // created or changed, and when the flag was false and nothing changed.
            return true;
        }

        #region 工程类型
        /// <summary>
        /// Backing field for the only property in the category that CategorySortOrder places first.
        /// It stays null until the setter runs.
        /// </summary>
        private string _zszb_Gc_Lx;
        [DisplayName("工程类型")]
        [SortOrder(1)]
        [Category("请先选择工程类型")]
        [Description("建筑工程、市政道路工程、市政桥梁工程、市政综合管廊工程")]
        public string ZszbGcLx
        {
            get
            {
                return this._zszb_Gc_Lx;
            }
            set
            {
                // ZSAddChanges is called before the field is overwritten, so the last argument
                // still carries the previous value. A null previous value is passed as "" through
                // the ?? operator. The new value is passed as given and may itself be null.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_GC_LX", value, 1, this._zszb_Gc_Lx ?? "");
                this._zszb_Gc_Lx = value;
                // The property name comes from the lambda expression rather than a literal, so the
                // notification name follows the property if it is renamed.
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbGcLx));
            }
        }
        #endregion

        #region 项目介绍
        /// <summary>
        /// SortOrder numbering in this category starts at 2, while the next categories start again
        /// at 1. The grid orders items inside each category by these numbers, not by their position
        /// in the source.
        /// </summary>
        private string _zszb_Tbr;
        [DisplayName("填报人")]
        [SortOrder(2)]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbTbr
        {
            get
            {
                return this._zszb_Tbr;
            }
            set
            {
                // The setter does not compare the old and new values. Assigning the value the
                // field already holds still calls ZSAddChanges and raises the notification once
                // more.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_TBR", value, 1, this._zszb_Tbr ?? "");
                this._zszb_Tbr = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbTbr));
            }
        }
        private string _zszb_Fzr_Xm;
        /// <summary>
        /// Attribute order differs from property to property. This has no effect, because the grid
        /// position comes from SortOrder(3) and the Category attribute.
        /// </summary>
        [Description("")]
        [DisplayName("项目负责人姓名")]
        [SortOrder(3)]
        [Category("项目介绍")]
        public string ZszbFzrXm
        {
            get
            {
                return this._zszb_Fzr_Xm;
            }
            set
            {
                // First assignment example: the field is null and the value is "X". ZSAddChanges
                // receives "X" as the new value and "" as the old one. A later assignment of "Y"
                // passes "Y" and "X".
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_FZR_XM", value, 1, this._zszb_Fzr_Xm ?? "");
                this._zszb_Fzr_Xm = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbFzrXm));
            }
        }
        private string _zszb_Fzr_Zc_Zh;
        [Category("项目介绍")]
        [DisplayName("项目负责人注册证号")]
        [SortOrder(4)]
        [Description("")]
        public string ZszbFzrZcZh
        {
            get
            {
                return this._zszb_Fzr_Zc_Zh;
            }
            set
            {
                // Same pattern with key "ZS_ZSZB_FZR_ZC_ZH" and code 1. The string value is stored
                // without trimming or format checks.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_FZR_ZC_ZH", value, 1, this._zszb_Fzr_Zc_Zh ?? "");
                this._zszb_Fzr_Zc_Zh = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbFzrZcZh));
            }
        }
        private string _zszb_Tb_Dw;
        [Category("项目介绍")]
        [DisplayName("填报单位")]
        [SortOrder(5)]
        [Description("")]
        public string ZszbTbDw
        {
            get
            {
                return this._zszb_Tb_Dw;
            }
            set
            {
                // Assigning null passes null as the new value, and the field's current content, or
                // "", as the old value. The field then becomes null.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_TB_DW", value, 1, this._zszb_Tb_Dw ?? "");
                this._zszb_Tb_Dw = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbTbDw));
            }
        }
        private string _zszb_Lx_Dh;
        [DisplayName("联系电话")]
        [SortOrder(6)]
        [Description("")]
        [Category("项目介绍")]
        public string ZszbLxDh
        {
            get
            {
                return this._zszb_Lx_Dh;
            }
            set
            {
                // The setter does not check the characters or length of the phone text. Any
                // string, including an empty one, is recorded and stored.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_LX_DH", value, 1, this._zszb_Lx_Dh ?? "");
                this._zszb_Lx_Dh = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbLxDh));
            }
        }
        private string _zszb_Gc_Mc;
        [DisplayName("工程名称")]
        [Category("项目介绍")]
        [Description("")]
        [SortOrder(7)]
        public string ZszbGcMc
        {
            get
            {
                return this._zszb_Gc_Mc;
            }
            set
            {
                // Key "ZS_ZSZB_GC_MC" and code 1 follow the same order of calls: record the
                // change, assign the field, then notify.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_GC_MC", value, 1, this._zszb_Gc_Mc ?? "");
                this._zszb_Gc_Mc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbGcMc));
            }
        }
        private string _zszb_Gc_Dd;
        [DisplayName("工程地点")]
        [SortOrder(8)]
        [Description("")]
        [Category("项目介绍")]
        public string ZszbGcDd
        {
            get
            {
                return this._zszb_Gc_Dd;
            }
            set
            {
                // The string is passed through exactly as entered. Neither the new nor the old
                // value is changed apart from coalescing a null old value to "".
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_GC_DD", value, 1, this._zszb_Gc_Dd ?? "");
                this._zszb_Gc_Dd = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbGcDd));
            }
        }
        private string _zszb_Gc_Bm;
        [SortOrder(9)]
        [DisplayName("工程编码")]
        [Description("")]
        [Category("项目介绍")]
        public string ZszbGcBm
        {
            get
            {
                return this._zszb_Gc_Bm;
            }
            set
            {
                // As with the other string setters, ZSAddChanges runs for every assignment, even
                // when the value does not change.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_GC_BM", value, 1, this._zszb_Gc_Bm ?? "");
                this._zszb_Gc_Bm = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbGcBm));
            }
        }
        /// <summary>
        /// One of three doubles marked ReadOnly(true). The grid will not let a user edit it, but
        /// the public setter still accepts assignments from code, and each one is recorded through
        /// ZSAddChanges.
        /// </summary>
        private double _zszb_Gc_Zj;
        [ReadOnly(true)]
        [DisplayName("工程造价(万元)")]
        [Category("项目介绍")]
        [SortOrder(10)]
        [Description("")]
        public double ZszbGcZj
        {
            get
            {
                return this._zszb_Gc_Zj;
            }
            set
            {
                // Doubles are turned into text on both sides: value.ToString() for the new value
                // and string concatenation for the old one. Both use the current culture. Example:
                // the field is 0 and 12.5 is assigned, so the strings "12.5" and "0" are passed.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_GC_ZJ", value.ToString(), 1, this._zszb_Gc_Zj + "");
                this._zszb_Gc_Zj = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<double>(() => this.ZszbGcZj));
            }
        }
        /// <summary>
        /// The Description lists the expected region names only as a hint for the grid. The setter
        /// accepts any string and does not check it against that list.
        /// </summary>
        private string _zszb_Gc_Dq;
        [Category("项目介绍")]
        [DisplayName("工程所在地区")]
        [SortOrder(11)]
        [Description("长沙、株洲、湘潭、常德、衡阳、岳阳、益阳、邵阳、怀化、郴州、永州、娄底、张家界、自治州")]
        public string ZszbGcDq
        {
            get
            {
                return this._zszb_Gc_Dq;
            }
            set
            {
                // A region name outside the described list is recorded and stored just like a
                // listed one.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_GC_DQ", value, 1, this._zszb_Gc_Dq ?? "");
                this._zszb_Gc_Dq = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbGcDq));
            }
        }
        /// <summary>
        /// Only two choices are described for this field, but there is no validation, so any string
        /// is kept as given.
        /// </summary>
        private string _zszb_Gc_Ns_Ff;
        [Description("一般计税法、简易计税法")]
        [DisplayName("纳税方法")]
        [Category("项目介绍")]
        [SortOrder(12)]
        public string ZszbGcNsFf
        {
            get
            {
                return this._zszb_Gc_Ns_Ff;
            }
            set
            {
                // Same three-step setter, with key "ZS_ZSZB_GC_NS_FF" and code 1.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_GC_NS_FF", value, 1, this._zszb_Gc_Ns_Ff ?? "");
                this._zszb_Gc_Ns_Ff = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbGcNsFf));
            }
        }
        /// <summary>
        /// The Description names two options. The property type is a plain string, so the grid
        /// shows a free-text entry unless an editor is attached elsewhere.
        /// </summary>
        private string _zszb_Xm_Xz;
        [SortOrder(13)]
        [DisplayName("项目性质")]
        [Category("项目介绍")]
        [Description("新建、改造")]
        public string ZszbXmXz
        {
            get
            {
                return this._zszb_Xm_Xz;
            }
            set
            {
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_XM_XZ", value, 1, this._zszb_Xm_Xz ?? "");
                this._zszb_Xm_Xz = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbXmXz));
            }
        }
        /// <summary>
        /// The four described price kinds are not enforced here. The stored value is whatever
        /// string was last assigned.
        /// </summary>
        private string _zszb_Zj_Lx;
        [SortOrder(14)]
        [Description("概算价、招标控制价、合同价（预算价）、结算价")]
        [DisplayName("造价类型")]
        [Category("项目介绍")]
        public string ZszbZjLx
        {
            get
            {
                return this._zszb_Zj_Lx;
            }
            set
            {
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_ZJ_LX", value, 1, this._zszb_Zj_Lx ?? "");
                this._zszb_Zj_Lx = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbZjLx));
            }
        }
        #endregion
        #region 计价依据
        /// <summary>
        /// First property of the third category in CategorySortOrder. SortOrder restarts at 1 here
        /// because the numbering is scoped to each category.
        /// </summary>
        private string _zszb_Jj_Fs;
        [Description("清单计价")]
        [DisplayName("计价方式")]
        [Category("计价依据")]
        [SortOrder(1)]
        public string ZszbJjFs
        {
            get
            {
                return this._zszb_Jj_Fs;
            }
            set
            {
                // Key "ZS_ZSZB_JJ_FS". The Description value is shown as help text and is not
                // assigned as a default, so the field starts out null.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_JJ_FS", value, 1, this._zszb_Jj_Fs ?? "");
                this._zszb_Jj_Fs = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbJjFs));
            }
        }
        private string _zszb_Qd_De_Yj;
        [SortOrder(2)]
        [Description("《建设工程工程量清单计价规范2013版》、《湖南省消耗量标准2014版》")]
        [Category("计价依据")]
        [DisplayName("清单/定额依据")]
        public string ZszbQdDeYj
        {
            get
            {
                return this._zszb_Qd_De_Yj;
            }
            set
            {
                // Only an old null is replaced with "". An empty new string and a null new string
                // reach ZSAddChanges differently.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_QD_DE_YJ", value, 1, this._zszb_Qd_De_Yj ?? "");
                this._zszb_Qd_De_Yj = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbQdDeYj));
            }
        }
        /// <summary>
        /// The Description holds a placeholder pattern meant for the user. It is not parsed, and
        /// the entered text is stored unchanged.
        /// </summary>
        private string _zszb_Cl_Yj;
        [Description("《XX期刊》XX年第X期")]
        [SortOrder(3)]
        [Category("计价依据")]
        [DisplayName("材料价格依据")]
        public string ZszbClYj
        {
            get
            {
                return this._zszb_Cl_Yj;
            }
            set
            {
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_CL_YJ", value, 1, this._zszb_Cl_Yj ?? "");
                this._zszb_Cl_Yj = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbClYj));
            }
        }
        /// <summary>
        /// Free-text field. The wage reference and the unit price described in the hint are not
        /// split into separate values.
        /// </summary>
        private string _zszb_Rg_Yj;
        [SortOrder(4)]
        [Category("计价依据")]
        [Description("执行工资依据文号和工资单价")]
        [DisplayName("人工工资依据")]
        public string ZszbRgYj
        {
            get
            {
                return this._zszb_Rg_Yj;
            }
            set
            {
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_RG_YJ", value, 1, this._zszb_Rg_Yj ?? "");
                this._zszb_Rg_Yj = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbRgYj));
            }
        }
        /// <summary>
        /// Last entry in the third category, at SortOrder 5.
        /// </summary>
        private string _zszb_Qt_Jj_Yj;
        [DisplayName("其他计价依据")]
        [Description("取费依据")]
        [Category("计价依据")]
        [SortOrder(5)]
        public string ZszbQtJjYj
        {
            get
            {
                return this._zszb_Qt_Jj_Yj;
            }
            set
            {
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_QT_JJ_YJ", value, 1, this._zszb_Qt_Jj_Yj ?? "");
                this._zszb_Qt_Jj_Yj = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbQtJjYj));
            }
        }
        #endregion
        #region 工程概况
        /// <summary>
        /// Read-only in the grid, like ZszbGcZj and ZszbGlZj. Its value can only be set from code.
        /// </summary>
        private double _zszb_Pf_Zj;
        [ReadOnly(true)]
        [SortOrder(1)]
        [DisplayName("平方米造价(元/m2)")]
        [Description("")]
        [Category("工程概况")]
        public double ZszbPfZj
        {
            get
            {
                return this._zszb_Pf_Zj;
            }
            set
            {
                // Example: the field holds 350 and 420.75 is assigned, so ZSAddChanges receives
                // "420.75" and "350". Because double.ToString is culture dependent, the decimal
                // separator follows the current culture.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_PF_ZJ", value.ToString(), 1, this._zszb_Pf_Zj + "");
                this._zszb_Pf_Zj = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<double>(() => this.ZszbPfZj));
            }
        }
        /// <summary>
        /// Third ReadOnly double. It follows the same formatting rules as the other double setters,
        /// with key "ZS_ZSZB_GL_ZJ".
        /// </summary>
        private double _zszb_Gl_Zj;
        [Category("工程概况")]
        [SortOrder(2)]
        [DisplayName("公里造价(万元/km)")]
        [ReadOnly(true)]
        [Description("")]
        public double ZszbGlZj
        {
            get
            {
                return this._zszb_Gl_Zj;
            }
            set
            {
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_GL_ZJ", value.ToString(), 1, this._zszb_Gl_Zj + "");
                this._zszb_Gl_Zj = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<double>(() => this.ZszbGlZj));
            }
        }
        /// <summary>
        /// A DateTime field starts at DateTime.MinValue rather than null. Before the first
        /// assignment, the old value passed on is therefore the text of MinValue, not "".
        /// </summary>
        private DateTime _zszb_Kg_Rq;
        [Category("工程概况")]
        [SortOrder(3)]
        [DisplayName("开工时间")]
        [Description("开工时间:XX年X月X日")]
        public DateTime ZszbKgRq
        {
            get
            {
                return this._zszb_Kg_Rq;
            }
            set
            {
                // Only the two date properties pass code 5 to ZSAddChanges; every other setter
                // passes 1. Both the new and the old date are formatted with the current culture's
                // default DateTime format.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_KG_RQ", value.ToString(), 5, this._zszb_Kg_Rq + "");
                this._zszb_Kg_Rq = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<DateTime>(() => this.ZszbKgRq));
            }
        }
        private DateTime _zszb_Jg_Rq;
        [DisplayName("竣工时间")]
        [SortOrder(4)]
        [Description("竣工时间:XX年X月X日")]
        [Category("工程概况")]
        public DateTime ZszbJgRq
        {
            get
            {
                return this._zszb_Jg_Rq;
            }
            set
            {
                // Nothing here checks that the completion date is on or after the start date. Each
                // date setter runs on its own.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_JG_RQ", value.ToString(), 5, this._zszb_Jg_Rq + "");
                this._zszb_Jg_Rq = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<DateTime>(() => this.ZszbJgRq));
            }
        }
        /// <summary>
        /// The Description lists four contract kinds, but the setter takes any string.
        /// </summary>
        private string _zszb_Ht_Lx;
        [Category("工程概况")]
        [SortOrder(5)]
        [DisplayName("合同类型")]
        [Description("固定总价合同、固定单价合同、可调价合同、其他")]
        public string ZszbHtLx
        {
            get
            {
                return this._zszb_Ht_Lx;
            }
            set
            {
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_HT_LX", value, 1, this._zszb_Ht_Lx ?? "");
                this._zszb_Ht_Lx = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbHtLx));
            }
        }
        /// <summary>
        /// Unlike the three read-only doubles, this length can be edited in the grid. Its setter
        /// formats new and old values with ToString and string concatenation.
        /// </summary>
        private double _zszb_Dl_Cd;
        [Category("工程概况")]
        [DisplayName("道路长度(米)")]
        [Description("填写桩号设计长度，如中间有相交路口工程量不计入，应核减长度")]
        [SortOrder(6)]
        public double ZszbDlCd
        {
            get
            {
                return this._zszb_Dl_Cd;
            }
            set
            {
                // Example: the field is 0 and 1250.5 is assigned, so ZSAddChanges receives
                // "1250.5" and "0".
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_DL_CD", value.ToString(), 1, this._zszb_Dl_Cd + "");
                this._zszb_Dl_Cd = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<double>(() => this.ZszbDlCd));
            }
        }
        /// <summary>
        /// Free-text road class. The four values in the Description are guidance only.
        /// </summary>
        private string _zszb_Dl_Dj;
        [SortOrder(7)]
        [Category("工程概况")]
        [DisplayName("道路等级")]
        [Description("快速路、主干路、次干路、支路")]
        public string ZszbDlDj
        {
            get
            {
                return this._zszb_Dl_Dj;
            }
            set
            {
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_DL_DJ", value, 1, this._zszb_Dl_Dj ?? "");
                this._zszb_Dl_Dj = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbDlDj));
            }
        }
        /// <summary>
        /// The only property with an Editor attribute. The grid uses MyDoublePropertyEditor for
        /// this value instead of its default double editor.
        /// </summary>
        private double _zszb_Lfmj;
        [SortOrder(8)]
        [DisplayName("路幅面积（m2）")]
        [Category("工程概况")]
        [Description("填写路幅范围内面积，包括交叉路口横向道路路幅面积")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        public double ZszbLfmj
        {
            get
            {
                return this._zszb_Lfmj;
            }
            set
            {
                // Same double formatting as the other numeric setters, with key "ZS_ZSZB_LFMJ" and
                // code 1.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_LFMJ", value.ToString(), 1, this._zszb_Lfmj + "");
                this._zszb_Lfmj = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<double>(() => this.ZszbLfmj));
            }
        }
        /// <summary>
        /// The long Description is a formatting example shown to the user. The setter stores the
        /// entered cross-section text as-is and does not parse the widths.
        /// </summary>
        private string _zszb_Hd_M_Zc;
        [Description("根据设计明确如示30m=2.5m(人)+2.5m(非机)+1.5m (绿)+7.5m(机)+2m(绿)+7.5m(机)+1.5m(绿)+2.5m(非机)+2.5m(人) 。如标准横断面有分段，应分别表述，且分别注明起止桩号或长度范围")]
        [DisplayName("标准横断面组成")]
        [SortOrder(9)]
        [Category("工程概况")]
        public string ZszbHdMZc
        {
            get
            {
                return this._zszb_Hd_M_Zc;
            }
            set
            {
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_HD_M_ZC", value, 1, this._zszb_Hd_M_Zc ?? "");
                this._zszb_Hd_M_Zc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbHdMZc));
            }
        }
        #endregion
        #region 工程特征
        /// <summary>
        /// First property of the fifth and last category in CategorySortOrder. Its SortOrder
        /// numbering runs from 1 upward through the end of the class.
        /// </summary>
        private string _zszb_Sz_Ts_Fg_C;
        [Description("土（石）方数量，运距")]
        [DisplayName("道路工程_土石方工程")]
        [SortOrder(1)]
        [Category("工程特征")]
        public string ZszbSzTsFgC
        {
            get
            {
                return this._zszb_Sz_Ts_Fg_C;
            }
            set
            {
                // String setter with key "ZS_ZSZB_SZ_TS_FG_C". An old null is coalesced to "" just
                // as in the earlier categories.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_TS_FG_C", value, 1, this._zszb_Sz_Ts_Fg_C ?? "");
                this._zszb_Sz_Ts_Fg_C = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzTsFgC));
            }
        }
        private string _zszb_Sz_Lj_Fs_Gc;
        [Description("边坡防护类型、面积；挡土墙类型、高度及长度；护壁桩桩径、间距、桩均长、冠梁断面尺寸及长度；地基加固桩类型、桩径、间距、根数、均长")]
        [DisplayName("道路工程_路基附属工程")]
        [SortOrder(2)]
        [Category("工程特征")]
        public string ZszbSzLjFsGc
        {
            get
            {
                return this._zszb_Sz_Lj_Fs_Gc;
            }
            set
            {
                // The whole multi-part description is one string. Nothing separates its parts, so
                // callers read back exactly the text that was set.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_LJ_FS_GC", value, 1, this._zszb_Sz_Lj_Fs_Gc ?? "");
                this._zszb_Sz_Lj_Fs_Gc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzLjFsGc));
            }
        }
        private string _zszb_Sz_Lm;
        [DisplayName("道路工程_路面工程")]
        [Category("工程特征")]
        [SortOrder(3)]
        [Description("主道功能面积、材料、做法、厚度；辅道功能面积、材料、做法、厚度；人行道功能面积、材料、做法、厚度；侧缘石长度、材质、规格、做法")]
        public string ZszbSzLm
        {
            get
            {
                return this._zszb_Sz_Lm;
            }
            set
            {
                // Each key passed to ZSAddChanges is a literal unique to its property, and a
                // renamed property keeps its old key string.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_LM", value, 1, this._zszb_Sz_Lm ?? "");
                this._zszb_Sz_Lm = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzLm));
            }
        }
        private string _zszb_Sz_Ps;
        [DisplayName("道路工程_排水工程")]
        [SortOrder(4)]
        [Description("雨水管管线管径范围、总长(干管和雨水横管)、覆土深度;污水管管线管径范围、总长、覆土深度；砌筑渠道断面尺寸；管道材质")]
        [Category("工程特征")]
        public string ZszbSzPs
        {
            get
            {
                return this._zszb_Sz_Ps;
            }
            set
            {
                // Assigning the same text twice produces two ZSAddChanges calls and two
                // notifications. No equality check guards the setter.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_PS", value, 1, this._zszb_Sz_Ps ?? "");
                this._zszb_Sz_Ps = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzPs));
            }
        }
        private string _zszb_Sz_Jg;
        [SortOrder(5)]
        [Category("工程特征")]
        [DisplayName("道路工程_景观工程")]
        [Description("行道树规格、间距；绿化带面积、苗木设计特点；灌溉给水长度、形式；排水长度、形式；公用设施(果皮箱等)")]
        public string ZszbSzJg
        {
            get
            {
                return this._zszb_Sz_Jg;
            }
            set
            {
                // Same three-step order. Moving the assignment above ZSAddChanges would make the
                // old-value argument equal the new value.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_JG", value, 1, this._zszb_Sz_Jg ?? "");
                this._zszb_Sz_Jg = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzJg));
            }
        }
        private string _zszb_Sz_Zm_Jt_Gx;
        [Category("工程特征")]
        [SortOrder(6)]
        [DisplayName("道路工程_照明工程及交通公交管线预埋工程")]
        [Description("电源进线规格、长度；箱变或地柜型号及数量；路灯设置位置、高度及间距、灯具规格及光源种类（例如：LED）；路灯按几级控制（全夜或半夜式）；路灯、交安、公交电缆规格（交安、公交无设计可不填写）；埋管规格、材质、总孔数")]
        public string ZszbSzZmJtGx
        {
            get
            {
                return this._zszb_Sz_Zm_Jt_Gx;
            }
            set
            {
                // The Description notes that some sub-items may be left empty. An empty string is
                // accepted and recorded like any other value.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_ZM_JT_GX", value, 1, this._zszb_Sz_Zm_Jt_Gx ?? "");
                this._zszb_Sz_Zm_Jt_Gx = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzZmJtGx));
            }
        }
        private string _zszb_Sz_Jt_Ss;
        [Description("全线是否标志标线、主路口设置情况(信号灯、电子警察、监控)、主路口数量及相交支路")]
        [Category("工程特征")]
        [SortOrder(7)]
        [DisplayName("道路工程_交通设施工程")]
        public string ZszbSzJtSs
        {
            get
            {
                return this._zszb_Sz_Jt_Ss;
            }
            set
            {
                // Key "ZS_ZSZB_SZ_JT_SS", code 1. It is a free-text field in the fifth category.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_JT_SS", value, 1, this._zszb_Sz_Jt_Ss ?? "");
                this._zszb_Sz_Jt_Ss = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzJtSs));
            }
        }
        private string _zszb_Sz_Tw_Gc;
        [DisplayName("道路工程_天网工程")]
        [Category("工程特征")]
        [Description("设置位置、点数、间距")]
        [SortOrder(8)]
        public string ZszbSzTwGc
        {
            get
            {
                return this._zszb_Sz_Tw_Gc;
            }
            set
            {
                // Same setter pattern. The field stays null until it is first assigned.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_TW_GC", value, 1, this._zszb_Sz_Tw_Gc ?? "");
                this._zszb_Sz_Tw_Gc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzTwGc));
            }
        }
        private string _zszb_Sz_Zygx_Jsgc;
        [DisplayName("专业管线_给水工程")]
        [Description("管线管径范围、总长、覆土深度")]
        [SortOrder(9)]
        [Category("工程特征")]
        public string ZszbSzZyGxJsGc
        {
            get
            {
                return this._zszb_Sz_Zygx_Jsgc;
            }
            set
            {
                // The field name uses "Zygx", while the property uses "ZyGx". The lambda in the
                // notification names the property, not the field.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_ZYGX_JSGC", value, 1, this._zszb_Sz_Zygx_Jsgc ?? "");
                this._zszb_Sz_Zygx_Jsgc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzZyGxJsGc));
            }
        }
        private string _zszb_Sz_Zyg_Zsgc;
        [Description("管线管径范围、总长、覆土深度")]
        [DisplayName("专业管线_中水工程")]
        [Category("工程特征")]
        [SortOrder(10)]
        public string ZszbSzZyGxZsGc
        {
            get
            {
                return this._zszb_Sz_Zyg_Zsgc;
            }
            set
            {
                // The key here is "ZS_ZSZB_SZ_ZYG_ZSGC", which differs in form from its sibling
                // "ZS_ZSZB_SZ_ZYGX_*" keys. It is passed exactly as written.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_ZYG_ZSGC", value, 1, this._zszb_Sz_Zyg_Zsgc ?? "");
                this._zszb_Sz_Zyg_Zsgc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzZyGxZsGc));
            }
        }
        private string _zszb_Sz_Zygx_Trqgc;
        [SortOrder(11)]
        [DisplayName("专业管线_天然气工程")]
        [Category("工程特征")]
        [Description("管线管径范围、总长、覆土深度")]
        public string ZszbSzZyGxTrQGc
        {
            get
            {
                return this._zszb_Sz_Zygx_Trqgc;
            }
            set
            {
                // Key "ZS_ZSZB_SZ_ZYGX_TRQGC" with code 1. The previous value is read before
                // overwrite.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_ZYGX_TRQGC", value, 1, this._zszb_Sz_Zygx_Trqgc ?? "");
                this._zszb_Sz_Zygx_Trqgc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzZyGxTrQGc));
            }
        }
        private string _zszb_Sz_Zygx_Dlgc;
        [DisplayName("专业管线_电力工程")]
        [SortOrder(12)]
        [Description("电缆规格、及根数；埋管规格、材质及孔数排列")]
        [Category("工程特征")]
        public string ZszbSzZyGxDlGc
        {
            get
            {
                return this._zszb_Sz_Zygx_Dlgc;
            }
            set
            {
                // The setter treats this like every other string property. There is no cross-check
                // with the relocation entry that shares the same Description.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_ZYGX_DLGC", value, 1, this._zszb_Sz_Zygx_Dlgc ?? "");
                this._zszb_Sz_Zygx_Dlgc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzZyGxDlGc));
            }
        }
        private string _zszb_Sz_Zygx_Txgc;
        [SortOrder(13)]
        [Category("工程特征")]
        [DisplayName("专业管线_通信工程")]
        [Description("使用单位（城通、电信、军缆）；光缆规格、及根数；埋管规格、材质及孔数排列")]
        public string ZszbSzZyGxTxGc
        {
            get
            {
                return this._zszb_Sz_Zygx_Txgc;
            }
            set
            {
                // The text is stored unchanged, including any separators the user types between
                // the items named in the Description.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_ZYGX_TXGC", value, 1, this._zszb_Sz_Zygx_Txgc ?? "");
                this._zszb_Sz_Zygx_Txgc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzZyGxTxGc));
            }
        }
        private string _zszb_Sz_Gxqg_Jsgc;
        [Category("工程特征")]
        [SortOrder(14)]
        [DisplayName("管线迁改_给水工程")]
        [Description("管线管径范围、总长、覆土深度")]
        public string ZszbSzGxQgJsGc
        {
            get
            {
                return this._zszb_Sz_Gxqg_Jsgc;
            }
            set
            {
                // This SortOrder 14 property and the one at SortOrder 9 share a Description but
                // use separate fields and separate change keys.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_GXQG_JSGC", value, 1, this._zszb_Sz_Gxqg_Jsgc ?? "");
                this._zszb_Sz_Gxqg_Jsgc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzGxQgJsGc));
            }
        }
        private string _zszb_Sz_Gxqg_Zsgc;
        [DisplayName("管线迁改_中水工程")]
        [SortOrder(15)]
        [Category("工程特征")]
        [Description("管线管径范围、总长、覆土深度")]
        public string ZszbSzGxQgZsGc
        {
            get
            {
                return this._zszb_Sz_Gxqg_Zsgc;
            }
            set
            {
                // Key "ZS_ZSZB_SZ_GXQG_ZSGC", code 1. It follows the same record-assign-notify
                // order.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_GXQG_ZSGC", value, 1, this._zszb_Sz_Gxqg_Zsgc ?? "");
                this._zszb_Sz_Gxqg_Zsgc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzGxQgZsGc));
            }
        }
        private string _zszb_Sz_Gxqg_Trqgc;
        [Category("工程特征")]
        [SortOrder(16)]
        [Description("管线管径范围、总长、覆土深度")]
        [DisplayName("管线迁改_天然气工程")]
        public string ZszbSzGxQgTrQGc
        {
            get
            {
                return this._zszb_Sz_Gxqg_Trqgc;
            }
            set
            {
                // An old null value is passed as "". The new value passes through unchanged.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_GXQG_TRQGC", value, 1, this._zszb_Sz_Gxqg_Trqgc ?? "");
                this._zszb_Sz_Gxqg_Trqgc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzGxQgTrQGc));
            }
        }
        private string _zszb_Sz_Gxqg_Dlgc;
        [DisplayName("管线迁改_电力工程")]
        [Description("电缆规格、及根数；埋管规格、材质及孔数排列")]
        [Category("工程特征")]
        [SortOrder(17)]
        public string ZszbSzGxQgDlGc
        {
            get
            {
                return this._zszb_Sz_Gxqg_Dlgc;
            }
            set
            {
                // Independent of the SortOrder 12 power property, even though both share a
                // Description.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_GXQG_DLGC", value, 1, this._zszb_Sz_Gxqg_Dlgc ?? "");
                this._zszb_Sz_Gxqg_Dlgc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzGxQgDlGc));
            }
        }
        private string _zszb_Sz_Gxqg_Txgc;
        [Category("工程特征")]
        [SortOrder(18)]
        [Description("使用单位（城通、电信、军缆）；光缆规格、及根数；埋管规格、材质及孔数排列")]
        [DisplayName("管线迁改_通信工程")]
        public string ZszbSzGxQgTxGc
        {
            get
            {
                return this._zszb_Sz_Gxqg_Txgc;
            }
            set
            {
                // Same pattern. Each assignment produces one ZSAddChanges call and one
                // notification.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_GXQG_TXGC", value, 1, this._zszb_Sz_Gxqg_Txgc ?? "");
                this._zszb_Sz_Gxqg_Txgc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzGxQgTxGc));
            }
        }
        private string _zszb_Sz_Gxqg_Lhgc;
        [Category("工程特征")]
        [SortOrder(19)]
        [DisplayName("管线迁改_绿化工程")]
        [Description("绿化工程")]
        public string ZszbSzGxQgLhGc
        {
            get
            {
                return this._zszb_Sz_Gxqg_Lhgc;
            }
            set
            {
                // Key "ZS_ZSZB_SZ_GXQG_LHGC", code 1. The value is a free-text string.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_GXQG_LHGC", value, 1, this._zszb_Sz_Gxqg_Lhgc ?? "");
                this._zszb_Sz_Gxqg_Lhgc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzGxQgLhGc));
            }
        }
        private string _zszb_Sz_Gxqg_Gj_Ss_Gc;
        [SortOrder(20)]
        [Description("公交设施")]
        [Category("工程特征")]
        [DisplayName("管线迁改_公交设施")]
        public string ZszbSzGxQgGjSsGc
        {
            get
            {
                return this._zszb_Sz_Gxqg_Gj_Ss_Gc;
            }
            set
            {
                // Key "ZS_ZSZB_SZ_GXQG_GJ_SS_GC". Its name pattern matches the surrounding
                // relocation keys with an added segment.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_GXQG_GJ_SS_GC", value, 1, this._zszb_Sz_Gxqg_Gj_Ss_Gc ?? "");
                this._zszb_Sz_Gxqg_Gj_Ss_Gc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzGxQgGjSsGc));
            }
        }
        private string _zszb_Sz_Jt_Sj_Lm_Gc;
        [Category("工程特征")]
        [SortOrder(21)]
        [Description("路面工程")]
        [DisplayName("交通疏解_路面工程")]
        public string ZszbSzJtSjLmGc
        {
            get
            {
                return this._zszb_Sz_Jt_Sj_Lm_Gc;
            }
            set
            {
                // Same three-step setter, at SortOrder 21 in the fifth category.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_JT_SJ_LM_GC", value, 1, this._zszb_Sz_Jt_Sj_Lm_Gc ?? "");
                this._zszb_Sz_Jt_Sj_Lm_Gc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzJtSjLmGc));
            }
        }
        private string _zszb_Sz_Jt_Sj_Jt_Ss_Gc;
        [Category("工程特征")]
        [SortOrder(22)]
        [Description("改造道路填写；路面面积、材料、做法、厚度；交通设施设置情况；其他")]
        [DisplayName("交通疏解_交通设施工程")]
        public string ZszbSzJtSjJtSsGc
        {
            get
            {
                return this._zszb_Sz_Jt_Sj_Jt_Ss_Gc;
            }
            set
            {
                // The hint says this is for renovation projects, but the setter does not look at
                // ZszbXmXz and accepts a value either way.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_JT_SJ_JT_SS_GC", value, 1, this._zszb_Sz_Jt_Sj_Jt_Ss_Gc ?? "");
                this._zszb_Sz_Jt_Sj_Jt_Ss_Gc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzJtSjJtSsGc));
            }
        }
        private string _zszb_Sz_Dl_Qt_Gc;
        [DisplayName("其他工程")]
        [SortOrder(23)]
        [Category("工程特征")]
        [Description("涵洞个数，断面形式，人行涵还是车行涵；人行地道及人行天桥：个数、断面")]
        public string ZszbSzDlQtGc
        {
            get
            {
                return this._zszb_Sz_Dl_Qt_Gc;
            }
            set
            {
                // The last property, at SortOrder 23. Like the others, it records the change
                // before overwriting the field so that the previous text reaches ZSAddChanges.
                this.ZSAddChanges(mz.zonggai_rds_gc_szgcgl, "ZS_ZSZB_SZ_DL_QT_GC", value, 1, this._zszb_Sz_Dl_Qt_Gc ?? "");
                this._zszb_Sz_Dl_Qt_Gc = value;
                this.RaisePropertyChangedHandler(ModelBase.GetName<string>(() => this.ZszbSzDlQtGc));
            }
        }
        #endregion
    }
}
