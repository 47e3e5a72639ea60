/*
 * Holds the descriptive fields of a municipal bridge project as properties for a property grid,
 * with no backing fields: each getter reads through GetValue or GetDoubleValue and each setter
 * writes through SetValue. Each getter passes its own property name as the key and "ZSZB" as the
 * second argument. GetValue and GetDoubleValue first call AddKeyValue with that pair, then call
 * Transaction.ReadProperty on CurrObj. Setters turn the value into text (doubles by ToString,
 * dates as yyyy-MM-dd) and SetValue hands it to For along with the selector d => d.B. The
 * class-level CategorySortOrder attributes put the five categories in order 1 to 5, and each
 * property's SortOrder sets its place inside its category.
 */
using Resources;
using Sorting = Resources.Sorting;
using Resources.Sorting;
using Alvorio.Provice.ZenbeNo.ViewModel.Gcxx;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Gcxx;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.View;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Gcxx
{
    /// <summary>
    /// 市政桥梁工程项目属性类
    /// </summary>
    [CategorySortOrder("请先选择工程类型", 1)]
    [CategorySortOrder("项目介绍", 2)]
    [CategorySortOrder("计价依据", 3)]
    [CategorySortOrder("工程概况", 4)]
    [CategorySortOrder("工程特征", 5)]
    public partial class ZaoJia_Gc_Szqlgc : ModelBase
    {

        /// <summary>
        /// NoInlining keeps the JIT from folding this helper into its callers, so it stays a
        /// separate frame in the call stack; the two other helpers and every property accessor
        /// below carry the same attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetValue(string key, string bm)
        {
            // AddKeyValue gets the same key and bm on every read, not only on the first one, and
            // it runs before the read. SetValue does not call it, so a property that is only ever
            // written never reaches AddKeyValue through these helpers.
            AddKeyValue(key, bm);
            // CurrObj is evaluated on each call, so the value returned depends on what CurrObj
            // holds at the moment the grid asks. The string comes back exactly as read, with no
            // default or trimming applied here.
            return Transaction.ReadProperty(CurrObj, key, bm);
        }

        /// <summary>
        /// Numeric counterpart of GetValue: it makes the same AddKeyValue call and the same
        /// ReadProperty read, then parses the text. For example, "12.5" gives 12.5, while "abc" or
        /// an empty string gives 0, so a blank numeric field shows as 0 rather than as empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetDoubleValue(string key, string bm)
        {
            AddKeyValue(key, bm);
            // double.TryParse assigns its out argument whether parsing succeeds or fails (0 on
            // failure), so this starting value is always replaced by the parse result.
            var value = 0.0;
            var o = Transaction.ReadProperty(CurrObj, key, bm);
            // The bool returned by TryParse is discarded, so a failed parse shows up only as the
            // value 0. Without a culture argument, parsing follows the current culture, as does
            // value.ToString() in the double setters, so a number written by a setter reads back
            // as the same value while the culture stays unchanged.
            double.TryParse(o.ToString(), out value);
            return value;
        }

        /// <summary>
        /// Forwards CurrObj, the key, the text value, the selector d =&gt; d.B and bm to For, and
        /// returns For's bool unchanged. Note that bm is the last argument of For, whereas for
        /// ReadProperty it follows the key; keep that order when adding a property. The property
        /// setters below all ignore this return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetValue(string key, string bm, string value)
        {
            return For(CurrObj, key, value, d => d.B, bm);
        }



        /// <summary>
        /// Category 1, sort 1, so the project type heads the grid. The four types in the
        /// description are only help text: the setter passes any string straight to SetValue
        /// without comparing it to that list.
        /// </summary>
        [Sorting.SortOrder(1)]
        [DisplayName("工程类型")]
        [Category("请先选择工程类型")]
        [Description("建筑工程、市政道路工程、市政桥梁工程、市政综合管廊工程")]
        public string ZszbGcLx
        {
            // The pattern for every string getter: the property's own name as the key, "ZSZB" as
            // the second argument, and the stored text returned unchanged.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGcLx", "ZSZB"); }
            // The setter drops SetValue's bool, so the property itself gives the caller no sign of
            // whether For accepted the write.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGcLx", "ZSZB", value); }
        }

        /// <summary>
        /// In 项目介绍 the numbering continues from the project type's 1 and runs from 2 to 13, whereas
        /// the 计价依据 category further down starts again at 1.
        /// </summary>
        [Sorting.SortOrder(2)]
        [DisplayName("填报人")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbTbr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbTbr", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbTbr", "ZSZB", value); }
        }


        /// <summary>
        /// The name of the person in charge is kept as plain text; no length or format check runs
        /// on either the get or the set path.
        /// </summary>
        [Sorting.SortOrder(3)]
        [DisplayName("项目负责人姓名")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbFzrXm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbFzrXm", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbFzrXm", "ZSZB", value); }
        }



        /// <summary>
        /// A registration number is stored as a string, so leading zeros, letters and separators
        /// survive; a numeric type would lose them.
        /// </summary>
        [Sorting.SortOrder(4)]
        [DisplayName("项目负责人注册证号")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbFzrZcZh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbFzrZcZh", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbFzrZcZh", "ZSZB", value); }
        }

        [Sorting.SortOrder(5)]
        [DisplayName("填报单位")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbTbDw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbTbDw", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbTbDw", "ZSZB", value); }
        }


        /// <summary>
        /// A phone number is kept as text for the same reason: a leading 0 or a dash keeps every
        /// character, where a double would drop them.
        /// </summary>
        [Sorting.SortOrder(6)]
        [DisplayName("联系电话")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbLxDh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLxDh", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLxDh", "ZSZB", value); }
        }



        /// <summary>
        /// The project name has an empty Description, like several fields in this group;
        /// DisplayName alone gives its label.
        /// </summary>
        [Sorting.SortOrder(7)]
        [DisplayName("工程名称")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbGcMc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGcMc", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGcMc", "ZSZB", value); }
        }


        [Sorting.SortOrder(8)]
        [DisplayName("工程地点")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbGcDd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGcDd", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGcDd", "ZSZB", value); }
        }


        /// <summary>
        /// The project code is text, so codes mixing digits and letters are stored exactly as
        /// typed.
        /// </summary>
        [Sorting.SortOrder(9)]
        [DisplayName("工程编码")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbGcBm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGcBm", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGcBm", "ZSZB", value); }
        }


        /// <summary>
        /// ReadOnly(true) makes the grid treat this value as non-editable through its
        /// PropertyDescriptor. The setter is still public and still writes through SetValue, so
        /// code can assign it. Under a period-decimal culture, 1234.5 is stored as "1234.5".
        /// </summary>
        [Sorting.SortOrder(10)]
        [DisplayName("工程造价(万元)")]
        [Category("项目介绍")]
        [ReadOnly(true)]
        [Description("")]
        public double ZszbGcZj
        {
            // Reads through GetDoubleValue, so stored text that does not parse, or is empty, shows
            // here as 0 rather than raising an error.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetDoubleValue("ZszbGcZj", "ZSZB"); }
            // double.ToString() with no format writes the shortest text that round-trips, so a
            // value like 0.1 is stored as "0.1" and parses back to the same double.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGcZj", "ZSZB", value.ToString()); }
        }


        /// <summary>
        /// The description lists fourteen regions as guidance only; any other string is accepted
        /// and stored unchanged.
        /// </summary>
        [Sorting.SortOrder(11)]
        [DisplayName("工程所在地区")]
        [Category("项目介绍")]
        [Description("长沙、株洲、湘潭、常德、衡阳、岳阳、益阳、邵阳、怀化、郴州、永州、娄底、张家界、自治州")]
        public string ZszbGcDq
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGcDq", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGcDq", "ZSZB", value); }
        }

        /// <summary>
        /// The tax method is stored as whatever text is chosen; nothing here restricts it to the
        /// two methods the description names.
        /// </summary>
        [Sorting.SortOrder(12)]
        [DisplayName("纳税方法")]
        [Category("项目介绍")]
        [Description("一般计税法、简易计税法")]
        public string ZszbGcNsFf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGcNsFf", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGcNsFf", "ZSZB", value); }
        }

        /// <summary>
        /// The cost type, sort 13, is the last entry of 项目介绍. Adding a field after it means using
        /// 14 to keep the order.
        /// </summary>
        [Sorting.SortOrder(13)]
        [DisplayName("造价类型")]
        [Category("项目介绍")]
        [Description("概算价、招标控制价、合同价（预算价）、结算价")]
        public string ZszbZjLx
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbZjLx", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbZjLx", "ZSZB", value); }
        }

        /// <summary>
        /// Starts 计价依据 at sort 1. CategorySortOrder 3 on the class places this whole group third,
        /// after 项目介绍.
        /// </summary>
        [Sorting.SortOrder(1)]
        [DisplayName("计价方式")]
        [Category("计价依据")]
        [Description("分为清单计价、定额计价")]
        public string ZszbJjFs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbJjFs", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbJjFs", "ZSZB", value); }
        }

        /// <summary>
        /// The basis for the bill of quantities or quota is free text; the two standards in the
        /// description are examples, not an enumeration.
        /// </summary>
        [Sorting.SortOrder(2)]
        [DisplayName("清单/定额依据")]
        [Category("计价依据")]
        [Description("《建设工程工程量清单计价规范2013版》、《湖南省消耗量标准2014版》")]
        public string ZszbQdDeYj
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbQdDeYj", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQdDeYj", "ZSZB", value); }
        }


        /// <summary>
        /// The Description shows a placeholder pattern for the material price source; the field
        /// accepts any text.
        /// </summary>
        [Sorting.SortOrder(3)]
        [DisplayName("材料价格依据")]
        [Category("计价依据")]
        [Description("《XX期刊》XX年第X期")]
        public string ZszbClYj
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbClYj", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbClYj", "ZSZB", value); }
        }

        /// <summary>
        /// The wage basis is one string holding both the document reference and the unit wage, with
        /// no parsing into parts.
        /// </summary>
        [Sorting.SortOrder(4)]
        [DisplayName("人工工资依据")]
        [Category("计价依据")]
        [Description("执行工资依据文号和工资单价")]
        public string ZszbRgYj
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbRgYj", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbRgYj", "ZSZB", value); }
        }

        /// <summary>
        /// Last of the five 计价依据 entries (sorts 1 to 5).
        /// </summary>
        [Sorting.SortOrder(5)]
        [DisplayName("其他计价依据")]
        [Category("计价依据")]
        [Description("取费依据")]
        public string ZszbQtJjYj
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbQtJjYj", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQtJjYj", "ZSZB", value); }
        }

        /// <summary>
        /// Opens 工程概况, which is category 4 in the class ordering, and restarts its numbering at 1.
        /// That category runs to sort 18.
        /// </summary>
        [Sorting.SortOrder(1)]
        [DisplayName("合同类型")]
        [Category("工程概况")]
        [Description("固定总价合同、固定单价合同、可调价合同、其他")]
        public string ZszbHtLx
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbHtLx", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbHtLx", "ZSZB", value); }
        }

        /// <summary>
        /// Read-only in the grid, like the total cost. Its getter only parses stored text: no
        /// arithmetic from ZszbGcZj or ZszbQlmj happens in this accessor, so whatever wrote the
        /// stored text decides the value.
        /// </summary>
        [Sorting.SortOrder(2)]
        [DisplayName("平方米造价(元/m2)")]
        [Category("工程概况")]
        [ReadOnly(true)]
        [Description("")]
        public double ZszbPfZj
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetDoubleValue("ZszbPfZj", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbPfZj", "ZSZB", value.ToString()); }
        }

        /// <summary>
        /// The start date is held as text. The getter hands that text to TimeUtil.GetDateTime.
        /// </summary>
        [Sorting.SortOrder(3)]
        [DisplayName("开工时间")]
        [Category("工程概况")]
        [Description("开工时间:XX年X月X日")]
        public DateTime ZszbKgRq
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return TimeUtil.GetDateTime(GetValue("ZszbKgRq", "ZSZB")); }
            // The yyyy-MM-dd format writes a four-digit year, two-digit month and two-digit day
            // with literal hyphens, and drops the time of day, so any time part set here is lost
            // on the next read.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKgRq", "ZSZB", value.ToString("yyyy-MM-dd")); }
        }

        /// <summary>
        /// The completion date follows the same text round trip as the start date; nothing here
        /// checks that it falls after the start date.
        /// </summary>
        [Sorting.SortOrder(4)]
        [DisplayName("竣工时间")]
        [Category("工程概况")]
        [Description("竣工时间:XX年X月X日")]
        public DateTime ZszbJgRq
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return TimeUtil.GetDateTime(GetValue("ZszbJgRq", "ZSZB")); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbJgRq", "ZSZB", value.ToString("yyyy-MM-dd")); }
        }

        /// <summary>
        /// First-level bridge classification; its value does not limit which second-level value can
        /// be stored next to it.
        /// </summary>
        [Sorting.SortOrder(5)]
        [DisplayName("桥梁性质一级分类")]
        [Category("工程概况")]
        [Description("跨河桥、立交桥、高架桥、其他")]
        public string ZszbQlxzy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbQlxzy", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The block-bodied setter does the same as the one-line setters: it passes the
                // string straight through and ignores the bool result.
                SetValue("ZszbQlxzy", "ZSZB", value);
            }
        }

        /// <summary>
        /// The second-level classification is independent text; pairings such as main bridge under
        /// cross-river bridge appear only in the description.
        /// </summary>
        [Sorting.SortOrder(6)]
        [DisplayName("桥梁性质二级分类")]
        [Category("工程概况")]
        [Description("跨河桥（主桥、引桥、上桥楼梯）、立交桥（主线桥、匝道桥）、高架桥（主线桥、立交匝道桥、上下平行匝道桥）")]
        public string ZszbQlxze
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbQlxze", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQlxze", "ZSZB", value); }
        }

        /// <summary>
        /// Pedestrian or vehicle use is stored as whatever string is chosen.
        /// </summary>
        [Sorting.SortOrder(7)]
        [DisplayName("桥梁用途")]
        [Category("工程概况")]
        [Description("人行桥、车行桥")]
        public string ZszbQLYT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbQLYT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQLYT", "ZSZB", value); }
        }

        /// <summary>
        /// The scale by total multi-span length is entered by hand, not derived from ZszbQlcd.
        /// Under the description's ranges, a total length of 120 m falls in the large-bridge band
        /// (100 ≤ L ≤ 1000), while 25 m falls in the small-bridge band (8 ≤ L ≤ 30).
        /// </summary>
        [Sorting.SortOrder(8)]
        [DisplayName("桥梁规模_多孔跨径")]
        [Category("工程概况")]
        [Description("按多孔跨径总长分特大桥（L>1000m）、大桥（100m≤L≤1000m）、中桥（30m<L<100m）、小桥（8m≤L≤30m）")]
        public string ZszbQLGMDuoK
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbQLGMDuoK", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQLGMDuoK", "ZSZB", value); }
        }

        /// <summary>
        /// The scale by single-span length is likewise entered by hand. Using the description's
        /// bands, a 45 m span is a large bridge (40 ≤ Lk ≤ 150), and a 20 m span is medium (20 ≤ Lk
        /// &lt; 40) rather than small, since the small band ends below 20.
        /// </summary>
        [Sorting.SortOrder(9)]
        [DisplayName("桥梁规模_单孔跨径")]
        [Category("工程概况")]
        [Description("按单孔跨径分特大桥（Lk>150m）、大桥（40m≤Lk≤150m）、中桥（20m≤Lk<40m）、小桥（5m≤Lk<20m）")]
        public string ZszbQLGMDanK
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbQLGMDanK", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQLGMDanK", "ZSZB", value); }
        }

        /// <summary>
        /// The structural form is one text value, even though the description nests sub-types under
        /// beam bridges.
        /// </summary>
        [Sorting.SortOrder(10)]
        [DisplayName("桥梁结构形式")]
        [Category("工程概况")]
        [Description("分为梁式桥(简支梁/板桥、等截面连续梁/板桥、预应力砼变截面连续梁桥、预应力砼变截面刚构桥、钢梁桥)、拱式桥和桁架桥")]
        public string ZszbQLJGXS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbQLJGXS", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQLJGXS", "ZSZB", value); }
        }

        /// <summary>
        /// The Editor attribute assigns MyDoublePropertyEditor as the Actipro property-grid editor
        /// for this double. The same editor is used for the bridge length and deck height, but not
        /// for the read-only total cost or cost per square metre.
        /// </summary>
        [Sorting.SortOrder(11)]
        [DisplayName("桥梁面积（m2）")]
        [Category("工程概况")]
        [Description("填写桥梁总面积")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        public double ZszbQlmj
        {
            // The total bridge area is numeric here, whereas the per-part areas under 工程特征 are
            // strings, so only this area gets the double parse with a fallback to 0.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetDoubleValue("ZszbQlmj", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQlmj", "ZSZB", value.ToString()); }
        }

        /// <summary>
        /// The main-span material is plain text; the four materials in the description are
        /// guidance.
        /// </summary>
        [Sorting.SortOrder(12)]
        [DisplayName("桥梁主跨结构材料")]
        [Category("工程概况")]
        [Description("分为钢筋砼桥、预应力砼桥、钢桥（钢箱梁、钢桁架）和木桥")]
        public string ZszbQLZKJGCL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbQLZKJGCL", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQLZKJGCL", "ZSZB", value); }
        }

        /// <summary>
        /// Bridge length uses the same double editor and the same text round trip. Stored text such
        /// as "1,200" is read according to the current culture's separators.
        /// </summary>
        [Sorting.SortOrder(13)]
        [DisplayName("桥梁长度（m）")]
        [Category("工程概况")]
        [Description("填写桥梁桩号设计长度")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        public double ZszbQlcd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetDoubleValue("ZszbQlcd", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQlcd", "ZSZB", value.ToString()); }
        }

        /// <summary>
        /// Width is a string, not a double, so a breakdown like the description's can be stored
        /// whole: 3.5 + 3 + 3.5 + 3.5 + 0.5 + 0.5 adds up to the stated 14.5 m. The code stores the
        /// expression as written and does no summing.
        /// </summary>
        [Sorting.SortOrder(14)]
        [DisplayName("桥梁宽度（m）")]
        [Category("工程概况")]
        [Description("根据设计明确，如示14.5m=3.5m(人)+3m(非机)+3.5m (公交专用车道)+3.5m(机)+0.5m(路缘带)+0.5m(防撞栏杆) 。如分主线和辅线，应分别表述，且分别注明起止桩号或长度范围")]
        public string ZszbQlkd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbQlkd", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQlkd", "ZSZB", value); }
        }

        /// <summary>
        /// Single or double deck layout is stored as text.
        /// </summary>
        [Sorting.SortOrder(15)]
        [DisplayName("桥梁分幅")]
        [Category("工程概况")]
        [Description("分为单幅、双幅")]
        public string ZszbQLFF
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbQLFF", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQLFF", "ZSZB", value); }
        }

        /// <summary>
        /// Deck height is a double and gets the same editor as the area and length fields. Here
        /// Editor is listed before Description, but attribute order has no effect on how they are
        /// read.
        /// </summary>
        [Sorting.SortOrder(16)]
        [DisplayName("桥面高度（m）")]
        [Category("工程概况")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        [Description("主桥填写水面至桥面的高度范围；引桥填写辅道至桥面的高度范围")]
        public double ZszbQmgd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetDoubleValue("ZszbQmgd", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQmgd", "ZSZB", value.ToString()); }
        }

        /// <summary>
        /// The waterway grade is text, so a grade is stored in whatever words or digits are
        /// entered.
        /// </summary>
        [Sorting.SortOrder(17)]
        [DisplayName("航道等级")]
        [Category("工程概况")]
        [Description("分为一级~七级航道")]
        public string ZszbHDDJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbHDDJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbHDDJ", "ZSZB", value); }
        }

        /// <summary>
        /// Sort 18 closes 工程概况; the construction method is one text value.
        /// </summary>
        [Sorting.SortOrder(18)]
        [DisplayName("施工工法")]
        [Category("工程概况")]
        [Description("指上部结构的施工方法，可分为支架现浇法、预制安装法、悬臂施工法、顶推法施工")]
        public string ZszbSGGF
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbSGGF", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbSGGF", "ZSZB", value); }
        }

        /// <summary>
        /// Opens 工程特征 (category 5). Its sort numbers run 1 to 80 across all bridge kinds without
        /// restarting, so inserting an entry in the middle means renumbering everything after it.
        /// Part areas here are strings, unlike the numeric ZszbQlmj.
        /// </summary>
        [Sorting.SortOrder(1)]
        [DisplayName("跨河桥_主桥_主桥面积")]
        [Category("工程特征")]
        [Description("填写分项桥梁面积")]
        public string ZszbKHZQMJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHZQMJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHZQMJ", "ZSZB", value); }
        }

        /// <summary>
        /// Piles recur once for each bridge part, at sorts 2, 13, 22, 26, 35, 44, 53 and 62. Every
        /// part except the stairs repeats the same nine-entry sequence: area, piles, pile cap,
        /// abutment, pier, cap beam, bearings, superstructure, deck system.
        /// </summary>
        [Sorting.SortOrder(2)]
        [DisplayName("跨河桥_主桥_桩基")]
        [Category("工程特征")]
        [Description("成孔方式、桩径、根数、砼总量、桩土弃置")]
        public string ZszbKHZQZJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHZQZJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHZQZJ", "ZSZB", value); }
        }

        /// <summary>
        /// The pile cap text combines count, concrete volume and earthwork in one string; no
        /// quantities are split out or checked.
        /// </summary>
        [Sorting.SortOrder(3)]
        [DisplayName("跨河桥_主桥_承台/系梁")]
        [Category("工程特征")]
        [Description("个数、砼总量、土方挖弃")]
        public string ZszbKHZQCT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHZQCT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHZQCT", "ZSZB", value); }
        }

        [Sorting.SortOrder(4)]
        [DisplayName("跨河桥_主桥_桥台")]
        [Category("工程特征")]
        [Description("个数、砼总量")]
        public string ZszbKHZQQT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHZQQT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHZQQT", "ZSZB", value); }
        }

        /// <summary>
        /// The main-bridge pier carries an empty Description, unlike the pier entries of the other
        /// parts, which ask for count and concrete volume.
        /// </summary>
        [Sorting.SortOrder(5)]
        [DisplayName("跨河桥_主桥_桥墩")]
        [Category("工程特征")]
        [Description("")]
        public string ZszbKHZQQD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHZQQD", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHZQQD", "ZSZB", value); }
        }

        [Sorting.SortOrder(6)]
        [DisplayName("跨河桥_主桥_盖梁")]
        [Category("工程特征")]
        [Description("根数、砼总量")]
        public string ZszbKHZQGL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHZQGL", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHZQGL", "ZSZB", value); }
        }

        /// <summary>
        /// Bearings for the main bridge: type and count are written together as text.
        /// </summary>
        [Sorting.SortOrder(7)]
        [DisplayName("跨河桥_主桥_支座")]
        [Category("工程特征")]
        [Description("类型、个数")]
        public string ZszbKHZQZZ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHZQZZ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHZQZZ", "ZSZB", value); }
        }

        /// <summary>
        /// The superstructure entry holds length, width, span arrangement and section form as a
        /// single string, not as separate numbers.
        /// </summary>
        [Sorting.SortOrder(8)]
        [DisplayName("跨河桥_主桥_上部结构")]
        [Category("工程特征")]
        [Description("桥梁长度、宽度；跨径组成、桥型、截面形式")]
        public string ZszbKHZQSBJG
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHZQSBJG", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHZQSBJG", "ZSZB", value); }
        }

        /// <summary>
        /// The deck system is one long free-text value covering joints, railings, waterproofing and
        /// both pavements.
        /// </summary>
        [Sorting.SortOrder(9)]
        [DisplayName("跨河桥_主桥_桥面系工程")]
        [Category("工程特征")]
        [Description("伸缩缝形式、长度；栏杆道数；防水材料；车行道材料、做法、厚度；人行道材料、做法、厚度")]
        public string ZszbKHZQQMXGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHZQQMXGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHZQQMXGC", "ZSZB", value); }
        }

        /// <summary>
        /// Sorts 10 and 11 exist only for the cross-river main bridge. They push the
        /// approach-bridge block to start at 12 instead of 10.
        /// </summary>
        [Sorting.SortOrder(10)]
        [DisplayName("跨河桥_主桥_桩基施工措施")]
        [Category("工程特征")]
        [Description("指水中墩筑岛围堰、钢围堰、钢套箱等施工措施技术")]
        public string ZszbKHZQZJSGCS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHZQZJSGCS", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHZQZJSGCS", "ZSZB", value); }
        }

        /// <summary>
        /// Sort 11 is the second main-bridge-only entry, covering landing stages and temporary
        /// access roads.
        /// </summary>
        [Sorting.SortOrder(11)]
        [DisplayName("跨河桥_主桥_上下河码头及施工便道")]
        [Category("工程特征")]
        [Description("面积、做法、土方挖弃")]
        public string ZszbKHZQMTSGBD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHZQMTSGBD", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHZQMTSGBD", "ZSZB", value); }
        }

        /// <summary>
        /// The approach-bridge block covers sorts 12 to 20 and mirrors the main bridge's first nine
        /// entries.
        /// </summary>
        [Sorting.SortOrder(12)]
        [DisplayName("跨河桥_引桥_引桥面积")]
        [Category("工程特征")]
        [Description("填写分项桥梁面积")]
        public string ZszbKHYQMJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHYQMJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHYQMJ", "ZSZB", value); }
        }

        [Sorting.SortOrder(13)]
        [DisplayName("跨河桥_引桥_桩基")]
        [Category("工程特征")]
        [Description("成孔方式、桩径、根数、砼总量、桩土弃置")]
        public string ZszbKHYQZJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHYQZJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHYQZJ", "ZSZB", value); }
        }

        /// <summary>
        /// Same cap-and-tie-beam text as in the main-bridge block, under its own key, so the two
        /// values are stored separately.
        /// </summary>
        [Sorting.SortOrder(14)]
        [DisplayName("跨河桥_引桥_承台/系梁")]
        [Category("工程特征")]
        [Description("个数、砼总量、土方挖弃")]
        public string ZszbKHYQCT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHYQCT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHYQCT", "ZSZB", value); }
        }

        [Sorting.SortOrder(15)]
        [DisplayName("跨河桥_引桥_桥台")]
        [Category("工程特征")]
        [Description("个数、砼总量")]
        public string ZszbKHYQQT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHYQQT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHYQQT", "ZSZB", value); }
        }

        /// <summary>
        /// The approach-bridge pier asks for count and concrete volume, where the main-bridge pier
        /// has no description.
        /// </summary>
        [Sorting.SortOrder(16)]
        [DisplayName("跨河桥_引桥_桥墩")]
        [Category("工程特征")]
        [Description("根数、砼总量")]
        public string ZszbKHYQQD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHYQQD", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHYQQD", "ZSZB", value); }
        }

        [Sorting.SortOrder(17)]
        [DisplayName("跨河桥_引桥_盖梁")]
        [Category("工程特征")]
        [Description("根数、砼总量")]
        public string ZszbKHYQGL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHYQGL", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHYQGL", "ZSZB", value); }
        }

        [Sorting.SortOrder(18)]
        [DisplayName("跨河桥_引桥_支座")]
        [Category("工程特征")]
        [Description("类型、个数")]
        public string ZszbKHYQZZ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHYQZZ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHYQZZ", "ZSZB", value); }
        }

        /// <summary>
        /// Sort 19, the approach superstructure; the key differs from the main bridge's only in YQ
        /// versus ZQ.
        /// </summary>
        [Sorting.SortOrder(19)]
        [DisplayName("跨河桥_引桥_上部结构")]
        [Category("工程特征")]
        [Description("桥梁长度、宽度；跨径组成、桥型、截面形式")]
        public string ZszbKHYQSBJG
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHYQSBJG", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHYQSBJG", "ZSZB", value); }
        }

        /// <summary>
        /// Sort 20 ends the approach block.
        /// </summary>
        [Sorting.SortOrder(20)]
        [DisplayName("跨河桥_引桥_桥面系工程")]
        [Category("工程特征")]
        [Description("伸缩缝形式、长度；栏杆道数；防水材料；车行道材料、做法、厚度；人行道材料、做法、厚度")]
        public string ZszbKHYQQMXGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHYQQMXGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHYQQMXGC", "ZSZB", value); }
        }

        /// <summary>
        /// The stair block has only four entries (sorts 21 to 24): area, piles, pile cap and the
        /// stairs themselves, with no abutment, pier or deck system.
        /// </summary>
        [Sorting.SortOrder(21)]
        [DisplayName("跨河桥_上桥楼梯面积")]
        [Category("工程特征")]
        [Description("填写楼梯面积")]
        public string ZszbKHSQLTMJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHSQLTMJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHSQLTMJ", "ZSZB", value); }
        }

        [Sorting.SortOrder(22)]
        [DisplayName("跨河桥_上桥楼梯_桩基")]
        [Category("工程特征")]
        [Description("成孔方式、桩径、根数、砼总量、桩土弃置")]
        public string ZszbKHSQLTZJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHSQLTZJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHSQLTZJ", "ZSZB", value); }
        }

        [Sorting.SortOrder(23)]
        [DisplayName("跨河桥_上桥楼梯_承台/系梁")]
        [Category("工程特征")]
        [Description("个数、砼总量、土方挖弃")]
        public string ZszbKHSQLTCT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHSQLTCT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHSQLTCT", "ZSZB", value); }
        }

        /// <summary>
        /// Sort 24, the stairs; the count, plan size and number of flights are written together as
        /// text.
        /// </summary>
        [Sorting.SortOrder(24)]
        [DisplayName("跨河桥_上桥楼梯_楼梯")]
        [Category("工程特征")]
        [Description("座数、平面尺寸、跑数")]
        public string ZszbKHSQLT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbKHSQLT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbKHSQLT", "ZSZB", value); }
        }

        /// <summary>
        /// Interchange main line begins at sort 25 and fills 25 to 33 with the standard nine
        /// entries.
        /// </summary>
        [Sorting.SortOrder(25)]
        [DisplayName("立交桥_主线桥_主线桥面积")]
        [Category("工程特征")]
        [Description("填写分项桥梁面积")]
        public string ZszbLJZXQMJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZXQMJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZXQMJ", "ZSZB", value); }
        }

        /// <summary>
        /// Interchange main-line piles at 26, one after its area entry, as in every nine-entry
        /// block.
        /// </summary>
        [Sorting.SortOrder(26)]
        [DisplayName("立交桥_主线桥_桩基")]
        [Category("工程特征")]
        [Description("成孔方式、桩径、根数、砼总量、桩土弃置")]
        public string ZszbLJZXZJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZXZJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZXZJ", "ZSZB", value); }
        }

        [Sorting.SortOrder(27)]
        [DisplayName("立交桥_主线桥_承台/系梁")]
        [Category("工程特征")]
        [Description("个数、砼总量、土方挖弃")]
        public string ZszbLJZXCT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZXCT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZXCT", "ZSZB", value); }
        }

        [Sorting.SortOrder(28)]
        [DisplayName("立交桥_主线桥_桥台")]
        [Category("工程特征")]
        [Description("个数、砼总量")]
        public string ZszbLJZXQT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZXQT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZXQT", "ZSZB", value); }
        }

        [Sorting.SortOrder(29)]
        [DisplayName("立交桥_主线桥_桥墩")]
        [Category("工程特征")]
        [Description("根数、砼总量")]
        public string ZszbLJZXQD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZXQD", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZXQD", "ZSZB", value); }
        }

        /// <summary>
        /// As everywhere in this class, the key literal is the property name letter for letter. The
        /// key text is what reaches AddKeyValue, ReadProperty and For, so renaming the property
        /// without changing the string leaves the stored key as it was.
        /// </summary>
        [Sorting.SortOrder(30)]
        [DisplayName("立交桥_主线桥_盖梁")]
        [Category("工程特征")]
        [Description("根数、砼总量")]
        public string ZszbbLJZXGL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbbLJZXGL", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbbLJZXGL", "ZSZB", value); }
        }

        [Sorting.SortOrder(31)]
        [DisplayName("立交桥_主线桥_支座")]
        [Category("工程特征")]
        [Description("类型、个数")]
        public string ZszbLJZXZZ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZXZZ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZXZZ", "ZSZB", value); }
        }

        [Sorting.SortOrder(32)]
        [DisplayName("立交桥_主线桥_上部结构")]
        [Category("工程特征")]
        [Description("桥梁长度、宽度；跨径组成、桥型、截面形式")]
        public string ZszbLJZXSBJG
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZXSBJG", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZXSBJG", "ZSZB", value); }
        }

        /// <summary>
        /// Sort 33 closes the interchange main-line block.
        /// </summary>
        [Sorting.SortOrder(33)]
        [DisplayName("立交桥_主线桥_桥面系工程")]
        [Category("工程特征")]
        [Description("伸缩缝形式、长度；栏杆道数；防水材料；车行道材料、做法、厚度；人行道材料、做法、厚度")]
        public string ZszbLJZXQMXGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZXQMXGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZXQMXGC", "ZSZB", value); }
        }

        /// <summary>
        /// The interchange ramp block runs 34 to 42.
        /// </summary>
        [Sorting.SortOrder(34)]
        [DisplayName("立交桥_立交匝道桥_立交匝道桥面积")]
        [Category("工程特征")]
        [Description("填写分项桥梁面积")]
        public string ZszbLJZDMJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZDMJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZDMJ", "ZSZB", value); }
        }

        [Sorting.SortOrder(35)]
        [DisplayName("立交桥_立交匝道桥_桩基")]
        [Category("工程特征")]
        [Description("成孔方式、桩径、根数、砼总量、桩土弃置")]
        public string ZszbLJZDZJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZDZJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZDZJ", "ZSZB", value); }
        }

        /// <summary>
        /// The pile cap here is labelled without the tie-beam part and has an empty description;
        /// the getter and setter follow the same pattern as the other cap entries.
        /// </summary>
        [Sorting.SortOrder(36)]
        [DisplayName("立交桥_立交匝道桥_承台")]
        [Category("工程特征")]
        [Description("")]
        public string ZszbLJZDCT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZDCT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZDCT", "ZSZB", value); }
        }

        [Sorting.SortOrder(37)]
        [DisplayName("立交桥_立交匝道桥_桥台")]
        [Category("工程特征")]
        [Description("个数、砼总量")]
        public string ZszbLJZDQT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZDQT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZDQT", "ZSZB", value); }
        }

        [Sorting.SortOrder(38)]
        [DisplayName("立交桥_立交匝道桥_桥墩")]
        [Category("工程特征")]
        [Description("根数、砼总量")]
        public string ZszbLJZDQD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZDQD", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZDQD", "ZSZB", value); }
        }

        [Sorting.SortOrder(39)]
        [DisplayName("立交桥_立交匝道桥_盖梁")]
        [Category("工程特征")]
        [Description("根数、砼总量")]
        public string ZszbLJZDGL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZDGL", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZDGL", "ZSZB", value); }
        }

        [Sorting.SortOrder(40)]
        [DisplayName("立交桥_立交匝道桥_支座")]
        [Category("工程特征")]
        [Description("类型、个数")]
        public string ZszbLJZDZZ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZDZZ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZDZZ", "ZSZB", value); }
        }

        [Sorting.SortOrder(41)]
        [DisplayName("立交桥_立交匝道桥_上部结构")]
        [Category("工程特征")]
        [Description("桥梁长度、宽度；跨径组成、桥型、截面形式")]
        public string ZszbLJZDSBJG
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZDSBJG", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZDSBJG", "ZSZB", value); }
        }

        /// <summary>
        /// Sort 42 ends the interchange ramp block.
        /// </summary>
        [Sorting.SortOrder(42)]
        [DisplayName("立交桥_立交匝道桥_桥面系工程")]
        [Category("工程特征")]
        [Description("伸缩缝形式、长度；栏杆道数；防水材料；车行道材料、做法、厚度；人行道材料、做法、厚度")]
        public string ZszbLJZDQMXGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbLJZDQMXGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbLJZDQMXGC", "ZSZB", value); }
        }

        /// <summary>
        /// The viaduct main line covers 43 to 51. Its area entry has an empty description, unlike
        /// the cross-river and interchange area entries.
        /// </summary>
        [Sorting.SortOrder(43)]
        [DisplayName("高架桥_主线桥_主线桥面积")]
        [Category("工程特征")]
        [Description("")]
        public string ZszbGJZXMJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZXMJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZXMJ", "ZSZB", value); }
        }

        [Sorting.SortOrder(44)]
        [DisplayName("高架桥_主线桥_桩基")]
        [Category("工程特征")]
        [Description("成孔方式、桩径、根数、砼总量、桩土弃置")]
        public string ZszbGJZXZJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZXZJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZXZJ", "ZSZB", value); }
        }

        /// <summary>
        /// The viaduct main-line cap has an empty description, while the cap entries of the two
        /// viaduct ramp blocks below list count, concrete and earthwork.
        /// </summary>
        [Sorting.SortOrder(45)]
        [DisplayName("高架桥_主线桥_承台/系梁")]
        [Category("工程特征")]
        [Description("")]
        public string ZszbGJZXCT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZXCT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZXCT", "ZSZB", value); }
        }

        [Sorting.SortOrder(46)]
        [DisplayName("高架桥_主线桥_桥台")]
        [Category("工程特征")]
        [Description("个数、砼总量")]
        public string ZszbGJZXQT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZXQT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZXQT", "ZSZB", value); }
        }

        [Sorting.SortOrder(47)]
        [DisplayName("高架桥_主线桥_桥墩")]
        [Category("工程特征")]
        [Description("根数、砼总量")]
        public string ZszbGJZXQD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZXQD", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZXQD", "ZSZB", value); }
        }

        [Sorting.SortOrder(48)]
        [DisplayName("高架桥_主线桥_盖梁")]
        [Category("工程特征")]
        [Description("根数、砼总量")]
        public string ZszbGJZXGL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZXGL", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZXGL", "ZSZB", value); }
        }

        [Sorting.SortOrder(49)]
        [DisplayName("高架桥_主线桥_支座")]
        [Category("工程特征")]
        [Description("类型、个数")]
        public string ZszbGJZXZZ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZXZZ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZXZZ", "ZSZB", value); }
        }

        [Sorting.SortOrder(50)]
        [DisplayName("高架桥_主线桥_上部结构")]
        [Category("工程特征")]
        [Description("桥梁长度、宽度；跨径组成、桥型、截面形式")]
        public string ZszbGJZXSBJG
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZXSBJG", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZXSBJG", "ZSZB", value); }
        }

        /// <summary>
        /// Sort 51 ends the viaduct main-line block.
        /// </summary>
        [Sorting.SortOrder(51)]
        [DisplayName("高架桥_主线桥_桥面系工程")]
        [Category("工程特征")]
        [Description("伸缩缝形式、长度；栏杆道数；防水材料；车行道材料、做法、厚度；人行道材料、做法、厚度")]
        public string ZszbGJZXQMXGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZXQMXGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZXQMXGC", "ZSZB", value); }
        }

        /// <summary>
        /// The viaduct interchange-ramp block runs 52 to 60.
        /// </summary>
        [Sorting.SortOrder(52)]
        [DisplayName("高架桥_立交匝道桥面积")]
        [Category("工程特征")]
        [Description("填写分项桥梁面积")]
        public string ZszbGJLJMJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJLJMJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJLJMJ", "ZSZB", value); }
        }

        [Sorting.SortOrder(53)]
        [DisplayName("高架桥_立交匝道桥_桩基")]
        [Category("工程特征")]
        [Description("成孔方式、桩径、根数、砼总量、桩土弃置")]
        public string ZszbGJLJZJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJLJZJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJLJZJ", "ZSZB", value); }
        }

        [Sorting.SortOrder(54)]
        [DisplayName("高架桥_立交匝道桥_承台")]
        [Category("工程特征")]
        [Description("个数、砼总量、土方挖弃")]
        public string ZszbGJLJCT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJLJCT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJLJCT", "ZSZB", value); }
        }

        [Sorting.SortOrder(55)]
        [DisplayName("高架桥_立交匝道桥_桥台")]
        [Category("工程特征")]
        [Description("个数、砼总量")]
        public string ZszbGJLJQT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJLJQT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJLJQT", "ZSZB", value); }
        }

        [Sorting.SortOrder(56)]
        [DisplayName("高架桥_立交匝道桥_桥墩")]
        [Category("工程特征")]
        [Description("根数、砼总量")]
        public string ZszbGJLJQD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJLJQD", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJLJQD", "ZSZB", value); }
        }

        [Sorting.SortOrder(57)]
        [DisplayName("高架桥_立交匝道桥_盖梁")]
        [Category("工程特征")]
        [Description("根数、砼总量")]
        public string ZszbGJLJGL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJLJGL", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJLJGL", "ZSZB", value); }
        }

        [Sorting.SortOrder(58)]
        [DisplayName("高架桥_立交匝道桥_支座")]
        [Category("工程特征")]
        [Description("类型、个数")]
        public string ZszbGJLJZZ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJLJZZ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJLJZZ", "ZSZB", value); }
        }

        [Sorting.SortOrder(59)]
        [DisplayName("高架桥_立交匝道桥_上部结构")]
        [Category("工程特征")]
        [Description("桥梁长度、宽度；跨径组成、桥型、截面形式")]
        public string ZszbGJLJSBJG
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJLJSBJG", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJLJSBJG", "ZSZB", value); }
        }

        /// <summary>
        /// Sort 60 ends the viaduct interchange-ramp block.
        /// </summary>
        [Sorting.SortOrder(60)]
        [DisplayName("高架桥_立交匝道桥_桥面系工程")]
        [Category("工程特征")]
        [Description("伸缩缝形式、长度；栏杆道数；防水材料；车行道材料、做法、厚度；人行道材料、做法、厚度")]
        public string ZszbGJLJQMXGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJLJQMXGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJLJQMXGC", "ZSZB", value); }
        }

        /// <summary>
        /// The parallel up/down ramp block runs 61 to 69. Its area entry, like the viaduct main
        /// line's, has an empty description.
        /// </summary>
        [Sorting.SortOrder(61)]
        [DisplayName("高架桥_上下平行匝道桥面积")]
        [Category("工程特征")]
        [Description("")]
        public string ZszbGJZDMJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZDMJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZDMJ", "ZSZB", value); }
        }

        [Sorting.SortOrder(62)]
        [DisplayName("高架桥_上下平行匝道桥_桩基")]
        [Category("工程特征")]
        [Description("成孔方式、桩径、根数、砼总量、桩土弃置")]
        public string ZszbGJZDZJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZDZJ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZDZJ", "ZSZB", value); }
        }

        [Sorting.SortOrder(63)]
        [DisplayName("高架桥_上下平行匝道桥_承台")]
        [Category("工程特征")]
        [Description("个数、砼总量、土方挖弃")]
        public string ZszbGJZDCT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZDCT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZDCT", "ZSZB", value); }
        }

        [Sorting.SortOrder(64)]
        [DisplayName("高架桥_上下平行匝道桥_桥台")]
        [Category("工程特征")]
        [Description("个数、砼总量")]
        public string ZszbGJZDQT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZDQT", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZDQT", "ZSZB", value); }
        }

        [Sorting.SortOrder(65)]
        [DisplayName("高架桥_上下平行匝道桥_桥墩")]
        [Category("工程特征")]
        [Description("根数、砼总量")]
        public string ZszbGJZDQD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZDQD", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZDQD", "ZSZB", value); }
        }

        [Sorting.SortOrder(66)]
        [DisplayName("高架桥_上下平行匝道桥_盖梁")]
        [Category("工程特征")]
        [Description("根数、砼总量")]
        public string ZszbGJZDGL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZDGL", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZDGL", "ZSZB", value); }
        }

        [Sorting.SortOrder(67)]
        [DisplayName("高架桥_上下平行匝道桥_支座")]
        [Category("工程特征")]
        [Description("类型、个数")]
        public string ZszbGJZDZZ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZDZZ", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZDZZ", "ZSZB", value); }
        }

        [Sorting.SortOrder(68)]
        [DisplayName("高架桥_上下平行匝道桥_上部结构")]
        [Category("工程特征")]
        [Description("桥梁长度、宽度；跨径组成、桥型、截面形式")]
        public string ZszbGJZDSBJG
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZDSBJG", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZDSBJG", "ZSZB", value); }
        }

        /// <summary>
        /// Sort 69 is the last bridge-part entry; everything after it belongs to road and ancillary
        /// works.
        /// </summary>
        [Sorting.SortOrder(69)]
        [DisplayName("高架桥_上下平行匝道桥_桥面系工程")]
        [Category("工程特征")]
        [Description("伸缩缝形式、长度；栏杆道数；防水材料；车行道材料、做法、厚度；人行道材料、做法、厚度")]
        public string ZszbGJZDQMXGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbGJZDQMXGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbGJZDQMXGC", "ZSZB", value); }
        }

        /// <summary>
        /// Ancillary works fill sorts 70 to 80, one text value each, starting with noise barriers.
        /// </summary>
        [Sorting.SortOrder(70)]
        [DisplayName("声屏障工程")]
        [Category("工程特征")]
        [Description("形式、高度")]
        public string ZszbSPZGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbSPZGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbSPZGC", "ZSZB", value); }
        }

        /// <summary>
        /// Road earthwork quantity and haul distance are held in one string, so no number is parsed
        /// out of it.
        /// </summary>
        [Sorting.SortOrder(71)]
        [DisplayName("道路工程_土石方工程")]
        [Category("工程特征")]
        [Description("土(石)方数量，运距")]
        public string ZszbDLTSFGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbDLTSFGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbDLTSFGC", "ZSZB", value); }
        }

        [Sorting.SortOrder(72)]
        [DisplayName("道路工程_挡墙/锥坡工程")]
        [Category("工程特征")]
        [Description("挡墙材料、高度、长度；锥坡材料、处数")]
        public string ZszbDLDQGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbDLDQGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbDLDQGC", "ZSZB", value); }
        }

        /// <summary>
        /// The pavement entry keeps area, material, method and thickness together as text.
        /// </summary>
        [Sorting.SortOrder(73)]
        [DisplayName("道路工程_路面工程")]
        [Category("工程特征")]
        [Description("车行道功能面积、材料、做法、厚度")]
        public string ZszbDLLM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbDLLM", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbDLLM", "ZSZB", value); }
        }

        /// <summary>
        /// The drainage entry keeps the pipe diameter range and total length as one text value.
        /// </summary>
        [Sorting.SortOrder(74)]
        [DisplayName("道路工程_排水工程")]
        [Category("工程特征")]
        [Description("管径范围、总长(干管和雨水横管)")]
        public string ZszbDLPS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbDLPS", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbDLPS", "ZSZB", value); }
        }

        [Sorting.SortOrder(75)]
        [DisplayName("景观工程")]
        [Category("工程特征")]
        [Description("绿化设计特点；灌溉给水长度、形式")]
        public string ZszbJGGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbJGGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbJGGC", "ZSZB", value); }
        }

        /// <summary>
        /// Lighting details are all one string, however many items the description asks for; no
        /// length limit is applied here.
        /// </summary>
        [Sorting.SortOrder(76)]
        [DisplayName("照明工程")]
        [Category("工程特征")]
        [Description("箱变或地柜型号、台数；路灯设置高度及间距、灯具规格及光源种类（例如：LED）；路灯按几级控制(全夜或半夜式)；电缆规格；埋管规格、材质、孔数")]
        public string ZszbZMGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbZMGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbZMGC", "ZSZB", value); }
        }

        [Sorting.SortOrder(77)]
        [DisplayName("夜景亮化工程")]
        [Category("工程特征")]
        [Description("灯具设置特点、规格及光源种类；电缆规格；埋管规格、材质、孔数")]
        public string ZszbYJLHGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbYJLHGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbYJLHGC", "ZSZB", value); }
        }

        /// <summary>
        /// Counts of signs and intelligent traffic units are typed as text rather than stored as
        /// integers.
        /// </summary>
        [Sorting.SortOrder(78)]
        [DisplayName("交通设施工程")]
        [Category("工程特征")]
        [Description("标志块数、智能交通块数")]
        public string ZszbJTSS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbJTSS", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbJTSS", "ZSZB", value); }
        }

        /// <summary>
        /// The point count is stored as text, so it is not checked to be a whole number.
        /// </summary>
        [Sorting.SortOrder(79)]
        [DisplayName("天网工程")]
        [Category("工程特征")]
        [Description("点位数")]
        public string ZszbTWGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbTWGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbTWGC", "ZSZB", value); }
        }

        /// <summary>
        /// Sort 80, the last entry of 工程特征. A new field added after it needs sort 81 to appear
        /// last.
        /// </summary>
        [Sorting.SortOrder(80)]
        [DisplayName("其他工程")]
        [Category("工程特征")]
        [Description("水桥健康监控系统、管理用房、管线过河支架、防洪补偿补救工程(堤防防渗、堤防结构处理、抛石护脚、护坡修复)等")]
        public string ZszbQTGC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue("ZszbQTGC", "ZSZB"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ZszbQTGC", "ZSZB", value); }
        }
    }
}
