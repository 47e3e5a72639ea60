using System;
using System.ComponentModel;
using ActiproSoftware.Windows.Controls.PropertyGrid.Editors;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.View.Common;
using Alvorio.WPF.ZaoJia.ViewModel.Gcxx;


namespace Alvorio.Provice.ZenbeNo.ViewModel.Gcxx
{
    [Resources.Sorting.CategorySortOrder("请先选择工程类型", 1)]
    [Resources.Sorting.CategorySortOrder("项目介绍", 2)]
    [Resources.Sorting.CategorySortOrder("计价依据", 3)]
    [Resources.Sorting.CategorySortOrder("工程概况", 4)]
    [Resources.Sorting.CategorySortOrder("工程特征", 5)]
    public partial class ZaoJia_Gc_Jzgc : ModelBase
    {

        #region 属性

        /// <summary>
        /// Reads the text stored under key from the Zjxx store and returns it unchanged. The bm
        /// argument is accepted but never passed on, so the "湖南" that every property supplies has
        /// no effect on the lookup, which depends on the key alone. This method does no null or
        /// empty handling, so the numeric getters depend on the store returning text that parses.
        /// </summary>
        public string GetValue(string key, string bm)
        {
            return BLL.Inetface.Zjxx.Zjxx.GetValue(key);
        }

        /// <summary>
        /// Writes value under key in the same store and returns the store's bool result. bm is
        /// ignored here too. Every property setter in this class discards that result, so a caller
        /// that needs to know the outcome must call SetValue directly.
        /// </summary>
        public bool SetValue(string key, string bm, string value)
        {
            return BLL.Inetface.Zjxx.Zjxx.SetValue(key, value);
        }
        #region 项目介绍

        /// <summary>
        /// This is the only row in the group ranked 1. Like every text row, the getter passes the
        /// stored text through UFTypeIdToText, while the setter stores the value exactly as given
        /// without any matching conversion on the way in.
        /// </summary>
        [Resources.Sorting.SortOrder(1)]
        [Category("请先选择工程类型")]
        [DisplayName("工程类型")]
        [Description("建筑工程、市政道路工程、市政桥梁工程、市政综合管廊工程")]
        public string ZszbGcLx { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbGcLx", "湖南")); set => SetValue("_Ext._Property/ZszbGcLx", "湖南", value); }

        /// <summary>
        /// The 项目介绍 rows from here to ZszbZjLx are numbered 2 through 15, continuing after the
        /// engineering-type row even though that row sits in a different category.
        /// </summary>
        [Resources.Sorting.SortOrder(2)]
        [Category("项目介绍")]
        [DisplayName("填报人")]
        [Description("")]
        public string ZszbTbr { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbTbr", "湖南")); set => SetValue("_Ext._Property/ZszbTbr", "湖南", value); }

        [Resources.Sorting.SortOrder(3)]
        [Category("项目介绍")]
        [DisplayName("项目负责人姓名")]
        [Description("")]
        public string ZszbFzrXm { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbFzrXm", "湖南")); set => SetValue("_Ext._Property/ZszbFzrXm", "湖南", value); }

        [Resources.Sorting.SortOrder(4)]
        [Category("项目介绍")]
        [DisplayName("项目负责人注册证号")]
        [Description("")]
        public string ZszbFzrZcZh { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbFzrZcZh", "湖南")); set => SetValue("_Ext._Property/ZszbFzrZcZh", "湖南", value); }

        [Resources.Sorting.SortOrder(5)]
        [Category("项目介绍")]
        [DisplayName("填报单位")]
        [Description("")]
        public string ZszbTbDw { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbTbDw", "湖南")); set => SetValue("_Ext._Property/ZszbTbDw", "湖南", value); }

        [Resources.Sorting.SortOrder(6)]
        [Category("项目介绍")]
        [DisplayName("联系电话")]
        [Description("")]
        public string ZszbLxDh { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbLxDh", "湖南")); set => SetValue("_Ext._Property/ZszbLxDh", "湖南", value); }

        [Resources.Sorting.SortOrder(7)]
        [Category("项目介绍")]
        [DisplayName("工程名称")]
        [Description("")]
        public string ZszbGcMc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbGcMc", "湖南")); set => SetValue("_Ext._Property/ZszbGcMc", "湖南", value); }

        [Resources.Sorting.SortOrder(8)]
        [Category("项目介绍")]
        [DisplayName("工程地点")]
        [Description("")]
        public string ZszbGcDd { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbGcDd", "湖南")); set => SetValue("_Ext._Property/ZszbGcDd", "湖南", value); }

        [Resources.Sorting.SortOrder(9)]
        [Category("项目介绍")]
        [DisplayName("工程编码")]
        [Description("")]
        public string ZszbGcBm { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbGcBm", "湖南")); set => SetValue("_Ext._Property/ZszbGcBm", "湖南", value); }

        [Resources.Sorting.SortOrder(10)]
        [Category("项目介绍")]
        [DisplayName("工程造价(万元)")]
        [Description("")]
        [ReadOnly(true)]
        public double ZszbGcZj { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbGcZj", "湖南").Replace(",","")); set => SetValue("_Ext._Property/ZszbGcZj", "湖南", value.ToString("f2")); }

        [Resources.Sorting.SortOrder(11)]
        [Category("项目介绍")]
        [DisplayName("工程所在地区")]
        [Description("长沙、株洲、湘潭、常德、衡阳、岳阳、益阳、邵阳、怀化、郴州、永州、娄底、张家界、自治州")]
        public string ZszbGcDq { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbGcDq", "湖南")); set => SetValue("_Ext._Property/ZszbGcDq", "湖南", value); }

        [Resources.Sorting.SortOrder(12)]
        [Category("项目介绍")]
        [DisplayName("纳税方法")]
        [Description("一般计税法、简易计税法")]
        public string ZszbGcNsFf { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbGcNsFf", "湖南")); set => SetValue("_Ext._Property/ZszbGcNsFf", "湖南", value); }

        /// <summary>
        /// The first-level use is a free string. The Description list is only hint text, and
        /// nothing in these accessors limits the value to those entries.
        /// </summary>
        [Resources.Sorting.SortOrder(13)]
        [Category("项目介绍")]
        [DisplayName("工程用途(一级分类)")]
        [Description("住宅、宿舍、公寓、别墅、办公楼、教学楼、酒店、大型商场、门诊楼、住院楼、图书馆、幼儿园、工业厂房、仓库、其他")]
        public string ZszbGcYtYjFl { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbGcYtYjFl", "湖南")); set => SetValue("_Ext._Property/ZszbGcYtYjFl", "湖南", value); }

        /// <summary>
        /// The second-level use is a separate key. Neither accessor looks at the first-level row,
        /// so changing 一级分类 leaves this value as it was.
        /// </summary>
        [Resources.Sorting.SortOrder(14)]
        [Category("项目介绍")]
        [DisplayName("工程用途(二级分类)")]
        [Description("")]
        public string ZszbGcYtEjFl { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbGcYtEjFl", "湖南")); set => SetValue("_Ext._Property/ZszbGcYtEjFl", "湖南", value); }

        [Resources.Sorting.SortOrder(15)]
        [Category("项目介绍")]
        [DisplayName("造价类型")]
        [Description("概算价、招标控制价、合同价（预算价）、结算价")]
        public string ZszbZjLx { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbZjLx", "湖南")); set => SetValue("_Ext._Property/ZszbZjLx", "湖南", value); }



        #region 工程概况

        /// <summary>
        /// Price per square metre. It is read-only in the grid and stored with two decimals, like
        /// the total cost. Its getter and setter touch only their own key and never read ZszbGcZj
        /// or ZszbJzmj.
        /// </summary>
        [Resources.Sorting.SortOrder(1)]
        [Category("工程概况")]
        [DisplayName("平方米造价(元/m2)")]
        [Description("")]
        [ReadOnly(true)]
        public double ZszbPfZj { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbPfZj", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbPfZj", "湖南", value.ToString("f2")); }

        /// <summary>
        /// As with the other choice-style rows, the options in Description are hint text only. The
        /// string property accepts any value and stores it unchanged.
        /// </summary>
        [Resources.Sorting.SortOrder(2)]
        [Category("工程概况")]
        [DisplayName("投资性质")]
        [Description("国有、民营、其他")]
        public string ZszbTzXz { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbTzXz", "湖南")); set => SetValue("_Ext._Property/ZszbTzXz", "湖南", value); }

        [Resources.Sorting.SortOrder(3)]
        [Category("工程概况")]
        [DisplayName("结构类型")]
        [Description("普通钢结构、轻钢结构、砖混结构、砖木结构、框架结构、框剪结构、剪力墙结构、筒体结构、排架结构、网架结构、装配式混凝土结构、装配式钢结构、其他结构")]
        public string ZszbJgLx { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbJgLx", "湖南")); set => SetValue("_Ext._Property/ZszbJgLx", "湖南", value); }

        [Resources.Sorting.SortOrder(4)]
        [Category("工程概况")]
        [DisplayName("合同类型")]
        [Description("“固定总价合同”、“固定单价合同”、“可调价合同”、“其他”")]
        public string ZszbHtLx { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbHtLx", "湖南")); set => SetValue("_Ext._Property/ZszbHtLx", "湖南", value); }


        /// <summary>
        /// Total building area, read-only in the grid. The setter rounds to two decimals even
        /// though the hint text allows three, so 12.3456 is stored as "12.35". The range in the
        /// hint text is not checked by these accessors.
        /// </summary>
        [Resources.Sorting.SortOrder(5)]
        [Category("工程概况")]
        [DisplayName("建筑面积（m2）")]
        [Description("建筑面积数值范围：0~999999999999.999")]
        [ReadOnly(true)]
        public double ZszbJzmj { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbJzmj", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbJzmj", "湖南", value.ToString("f2")); }

        /// <summary>
        /// The above-ground area can be edited and uses MyDoublePropertyEditor. Neither this row
        /// nor the underground row writes ZszbJzmj, so editing either part leaves the stored total
        /// as it was.
        /// </summary>
        [Resources.Sorting.SortOrder(6)]
        [Category("工程概况")]
        [DisplayName("其中地上面积（m2）")]
        [Description("建筑面积数值范围：0~999999999999.999")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        public double ZszbDsJzmj { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbDsJzmj", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbDsJzmj", "湖南", value.ToString("f2")); }


        /// <summary>
        /// The underground area is stored the same way as the above-ground part, with two decimals
        /// after commas are stripped on read. For example, 850.005 is written as a two-decimal
        /// string.
        /// </summary>
        [Resources.Sorting.SortOrder(7)]
        [Category("工程概况")]
        [DisplayName("地下建筑面积（m2）")]
        [Description("建筑面积数值范围：0~999999999999.999")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        public double ZszbDxJzmj { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbDxJzmj", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbDxJzmj", "湖南", value.ToString("f2")); }


        [Resources.Sorting.SortOrder(8)]
        [Category("工程概况")]
        [DisplayName("檐口高度（m2）")]
        [Description("檐口高度范围：0~999999999999.999")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        public double ZszbYkGd { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbYkGd", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbYkGd", "湖南", value.ToString("f2")); }

        /// <summary>
        /// Date rows read through DataConvert.GetCorrectValue&lt;DateTime&gt;. They write
        /// DateTime.ToString() with no format argument, so the stored text follows the current
        /// culture's general date-and-time pattern and includes the time part. Reading it back
        /// depends on GetCorrectValue accepting that text.
        /// </summary>
        [Resources.Sorting.SortOrder(9)]
        [Category("工程概况")]
        [DisplayName("开工时间")]
        [Description("开工时间:XX年X月X日")]
        public DateTime ZszbKgRq { get => DataConvert.GetCorrectValue<DateTime>(GetValue("_Ext._Property/ZszbKgRq", "湖南")); set => SetValue("_Ext._Property/ZszbKgRq", "湖南", value.ToString()); }


        /// <summary>
        /// Stored the same way as the start date. The two dates are independent keys, and nothing
        /// here checks that completion comes after the start.
        /// </summary>
        [Resources.Sorting.SortOrder(10)]
        [Category("工程概况")]
        [DisplayName("竣工时间")]
        [Description("竣工时间:XX年X月X日")]
        public DateTime ZszbJgRq { get => DataConvert.GetCorrectValue<DateTime>(GetValue("_Ext._Property/ZszbJgRq", "湖南")); set => SetValue("_Ext._Property/ZszbJgRq", "湖南", value.ToString()); }

        /// <summary>
        /// The standard storey height keeps two decimals. A value of 3.156 is stored as "3.16" and
        /// reads back as 3.16.
        /// </summary>
        [Resources.Sorting.SortOrder(11)]
        [Category("工程概况")]
        [DisplayName("标准层高（m）")]
        [Description("")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        public double ZszbBzCg { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbBzCg", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbBzCg", "湖南", value.ToString("f2")); }

        [Resources.Sorting.SortOrder(12)]
        [Category("工程概况")]
        [DisplayName("非标准层层高（m）")]
        [Description("")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        public double ZszbFBzCg { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbFBzCg", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbFBzCg", "湖南", value.ToString("f2")); }


        /// <summary>
        /// Storey counts are typed as double for the editor but stored as whole numbers. Math.Floor
        /// drops the fraction before formatting, so 5.8 is stored as "5" and reads back as 5. A
        /// negative such as -1.2 floors to -2, not -1.
        /// </summary>
        [Resources.Sorting.SortOrder(13)]
        [Category("工程概况")]
        [DisplayName("地上层数")]
        [Description("")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        public double ZszbDsCs { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbDsCs", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbDsCs", "湖南", Math.Floor(value).ToString()); }

        /// <summary>
        /// Uses the same flooring as the above-ground count, so 2.99 typed in is stored as "2".
        /// </summary>
        [Resources.Sorting.SortOrder(14)]
        [Category("工程概况")]
        [DisplayName("地下层数")]
        [Description("")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        public double ZszbDxCs { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbDxCs", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbDxCs", "湖南", Math.Floor(value).ToString()); }

        /// <summary>
        /// Civil-defence area, editable and kept to two decimals. It is its own key, and no
        /// accessor compares it with the underground area.
        /// </summary>
        [Resources.Sorting.SortOrder(15)]
        [Category("工程概况")]
        [DisplayName("人防面积（m2）")]
        [Description("人防面积数值范围：0~999999999999.999")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        public double ZszbRfmj { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbRfmj", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbRfmj", "湖南", value.ToString("f2")); }

        [Resources.Sorting.SortOrder(16)]
        [Category("工程概况")]
        [DisplayName("装修标准")]
        [Description("毛坯房、精装修")]
        public string ZszbZxBz { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbZxBz", "湖南")); set => SetValue("_Ext._Property/ZszbZxBz", "湖南", value); }

        /// <summary>
        /// Seismic intensity is floored to a whole degree like the storey counts, so 7.5 is stored
        /// as "7". Unlike those counts, it carries no custom Editor attribute.
        /// </summary>
        [Resources.Sorting.SortOrder(17)]
        [Category("工程概况")]
        [DisplayName("抗震设防烈度(度)")]
        [Description("")]
        public double ZszbKzLd { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbKzLd", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbKzLd", "湖南", Math.Floor(value).ToString()); }

        /// <summary>
        /// The maximum crane tonnage is written with "f2", so 32 becomes "32.00". The getter parses
        /// it back to 32.
        /// </summary>
        [Resources.Sorting.SortOrder(18)]
        [Category("工程概况")]
        [DisplayName("厂(库)房行车最大吨位")]
        [Description("")]
        public double ZszbXcZdDw { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbXcZdDw", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbXcZdDw", "湖南", value.ToString("f2")); }

        /// <summary>
        /// This span count and the single-span width below both use ToString() with no format, so
        /// no rounding or flooring is applied. A value of 2.5 is stored as "2.5". Both rows carry
        /// SortOrder(19).
        /// </summary>
        [Resources.Sorting.SortOrder(19)]
        [Category("工程概况")]
        [DisplayName("厂(库)房跨数")]
        [Description("")]
        public double ZszbKs { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbKs", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbKs", "湖南", value.ToString()); }

        [Resources.Sorting.SortOrder(19)]
        [Category("工程概况")]
        [DisplayName("厂(库)房单跨跨度")]
        [Description("")]
        public double ZszbDkkd { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbDkkd", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbDkkd", "湖南", value.ToString()); }

        /// <summary>
        /// The key ZszbZj is different from ZszbGcZj (project cost) and ZszbZjGc (pile works). Each
        /// name reads and writes only its own stored value.
        /// </summary>
        [Resources.Sorting.SortOrder(20)]
        [Category("工程概况")]
        [DisplayName("厂(库)房柱距")]
        [Description("")]
        public double ZszbZj { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbZj", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbZj", "湖南", value.ToString("f2")); }

        /// <summary>
        /// The ratio rows keep four decimals through "f4", so 0.123456 is stored as "0.1235". These
        /// accessors apply no range to the value.
        /// </summary>
        [Resources.Sorting.SortOrder(21)]
        [Category("工程概况")]
        [DisplayName("装配式单体预制率")]
        [Description("指混凝土结构、钢结构、钢-混凝土混合结构、木结构等结构类型的装配式建筑±0.000以上主体结构和围护结构中预制构件部分的材料用量占对应构件材料总用量的比率")]
        public double ZszbZpDtYzL { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbZpDtYzL", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbZpDtYzL", "湖南", value.ToString("f4")); }

        /// <summary>
        /// The assembly ratio is stored with four decimals, the same as the prefabrication ratio
        /// above.
        /// </summary>
        [Resources.Sorting.SortOrder(22)]
        [Category("工程概况")]
        [DisplayName("装配式单体装配率")]
        [Description("指装配式建筑中预制构件、建筑部品的数量（或面积）占同类构件或部品总数量（或面积）的比率")]
        public double ZszbZpDtZpL { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbZpDtZpL", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbZpDtZpL", "湖南", value.ToString("f4")); }

        /// <summary>
        /// This is the last 工程概况 row. It is free text for the scope of work, passed through
        /// UFTypeIdToText on read.
        /// </summary>
        [Resources.Sorting.SortOrder(23)]
        [Category("工程概况")]
        [DisplayName("工程范围")]
        [Description("包括单位工程，具体需注明所包含的施工内容及其作业分界")]
        public string ZszbGcFw { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbGcFw", "湖南")); set => SetValue("_Ext._Property/ZszbGcFw", "湖南", value); }
        #endregion


        #region 工程特征

        /// <summary>
        /// The 工程特征 rows are numbered 1 to 54 within their group. All of them are text rows except
        /// the two wall thicknesses. The trade name written before the underscore in each
        /// DisplayName is the only thing that separates building, decoration and installation
        /// items, since all of them share one category.
        /// </summary>
        [Resources.Sorting.SortOrder(1)]
        [Category("工程特征")]
        [DisplayName("建筑工程_土石方工程")]
        [Description("挖土方式、挖土深度、土（石）方数量，运距、土质情况")]
        public string ZszbJzTsFgC { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbJzTsFgC", "湖南")); set => SetValue("_Ext._Property/ZszbJzTsFgC", "湖南", value); }

        [Resources.Sorting.SortOrder(2)]
        [Category("工程特征")]
        [DisplayName("建筑工程_地基处理")]
        [Description("地基处理方式及深度，是否有地下水，土质")]
        public string ZszbDjCl { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbDjCl", "湖南")); set => SetValue("_Ext._Property/ZszbDjCl", "湖南", value); }

        [Resources.Sorting.SortOrder(3)]
        [Category("工程特征")]
        [DisplayName("建筑工程_基坑支护工程")]
        [Description("支护方式")]
        public string ZszbJkZhCl { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbJkZhCl", "湖南")); set => SetValue("_Ext._Property/ZszbJkZhCl", "湖南", value); }

        [Resources.Sorting.SortOrder(4)]
        [Category("工程特征")]
        [DisplayName("建筑工程_基础类型")]
        [Description("独立基础、条形基础、桩基础、箱型基础、筏板基础")]
        public string ZszbJcLx { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbJcLx", "湖南")); set => SetValue("_Ext._Property/ZszbJcLx", "湖南", value); }

        [Resources.Sorting.SortOrder(5)]
        [Category("工程特征")]
        [DisplayName("建筑工程_桩基工程")]
        [Description("钢筋混凝土桩、预制管桩、钢管桩（其他）")]
        public string ZszbZjGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbZjGc", "湖南")); set => SetValue("_Ext._Property/ZszbZjGc", "湖南", value); }

        [Resources.Sorting.SortOrder(6)]
        [Category("工程特征")]
        [DisplayName("建筑工程_桩基工程_承台形式")]
        [Description("独立承台、条形承台、筏板承台")]
        public string ZszbZjGcCT { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbZjGcCT", "湖南")); set => SetValue("_Ext._Property/ZszbZjGcCT", "湖南", value); }

        [Resources.Sorting.SortOrder(7)]
        [Category("工程特征")]
        [DisplayName("建筑工程_砖石工程_外墙类型")]
        [Description("钢筋混凝土、砖砌体、砼空心砌块、页岩多孔砖（其他）")]
        public string ZszbZsGcWqLx { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbZsGcWqLx", "湖南")); set => SetValue("_Ext._Property/ZszbZsGcWqLx", "湖南", value); }

        /// <summary>
        /// The wall thickness is written with ToString() and no format, like the span rows. So 240
        /// is stored as "240" and 0.24 as "0.24", and the code fixes no unit.
        /// </summary>
        [Resources.Sorting.SortOrder(8)]
        [Category("工程特征")]
        [DisplayName("建筑工程_砖石工程_外墙厚度")]
        [Description("")]
        public double ZszbZsGcWqHd { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbZsGcWqHd", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbZsGcWqHd", "湖南", value.ToString()); }

        [Resources.Sorting.SortOrder(9)]
        [Category("工程特征")]
        [DisplayName("建筑工程_砖石工程_内墙类型")]
        [Description("页岩多孔砖、砖砌体、砼空心砌块（其他）")]
        public string ZszbZsGcNqLx { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbZsGcNqLx", "湖南")); set => SetValue("_Ext._Property/ZszbZsGcNqLx", "湖南", value); }

        /// <summary>
        /// The inner wall thickness follows the same unformatted write and comma-stripping read as
        /// the outer wall thickness.
        /// </summary>
        [Resources.Sorting.SortOrder(10)]
        [Category("工程特征")]
        [DisplayName("建筑工程_砖石工程_内墙厚度")]
        [Description("")]
        public double ZszbZsGcNqHd { get => Convert.ToDouble(GetValue("_Ext._Property/ZszbZsGcNqHd", "湖南").Replace(",", "")); set => SetValue("_Ext._Property/ZszbZsGcNqHd", "湖南", value.ToString()); }

        [Resources.Sorting.SortOrder(11)]
        [Category("工程特征")]
        [DisplayName("建筑工程_混凝土工程")]
        [Description("是否使用商品混凝土：是、否（下拉菜单），主要砼标号")]
        public string ZszbHnTGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbHnTGc", "湖南")); set => SetValue("_Ext._Property/ZszbHnTGc", "湖南", value); }

        [Resources.Sorting.SortOrder(12)]
        [Category("工程特征")]
        [DisplayName("建筑工程_钢结构工程")]
        [Description("钢结构部位、面积")]
        public string ZszbGjGGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbGjGGc", "湖南")); set => SetValue("_Ext._Property/ZszbGjGGc", "湖南", value); }

        [Resources.Sorting.SortOrder(13)]
        [Category("工程特征")]
        [DisplayName("建筑工程_木结构工程")]
        [Description("木结构部位")]
        public string ZszbMjGGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbMjGGc", "湖南")); set => SetValue("_Ext._Property/ZszbMjGGc", "湖南", value); }

        [Resources.Sorting.SortOrder(14)]
        [Category("工程特征")]
        [DisplayName("建筑工程_屋面工程_屋面形式")]
        [Description("瓦屋面、种植屋面、卷材屋面、涂膜屋面（其他）（下拉菜单）")]
        public string ZszbWmGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbWmGc", "湖南")); set => SetValue("_Ext._Property/ZszbWmGc", "湖南", value); }

        [Resources.Sorting.SortOrder(15)]
        [Category("工程特征")]
        [DisplayName("建筑工程_屋面工程_是否上人")]
        [Description("上人屋面，不上人屋面")]
        public string ZszbWmGcSrF { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbWmGcSrF", "湖南")); set => SetValue("_Ext._Property/ZszbWmGcSrF", "湖南", value); }

        [Resources.Sorting.SortOrder(16)]
        [Category("工程特征")]
        [DisplayName("建筑工程_防水工程_屋面防水")]
        [Description("聚氨酯防水涂膜、JS-复合防水涂料、SBS改性沥青防水卷材、APP改性沥青防水卷材、其他")]
        public string ZszbFsGcWm { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbFsGcWm", "湖南")); set => SetValue("_Ext._Property/ZszbFsGcWm", "湖南", value); }

        /// <summary>
        /// Each 规格 row is a separate key from the material row above it. Changing the material does
        /// not clear or change the specification.
        /// </summary>
        [Resources.Sorting.SortOrder(17)]
        [Category("工程特征")]
        [DisplayName("建筑工程_防水工程_屋面防水_规格")]
        [Description("")]
        public string ZszbFsGcWmGg { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbFsGcWmGg", "湖南")); set => SetValue("_Ext._Property/ZszbFsGcWmGg", "湖南", value); }

        [Resources.Sorting.SortOrder(18)]
        [Category("工程特征")]
        [DisplayName("建筑工程_防水工程_地下室室内及外墙防水")]
        [Description("聚氨酯防水涂膜、JS-复合防水涂料、SBS改性沥青防水卷材、APP改性沥青防水卷材、其他")]
        public string ZszbFsGcSn { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbFsGcSn", "湖南")); set => SetValue("_Ext._Property/ZszbFsGcSn", "湖南", value); }

        /// <summary>
        /// Pairs with the basement waterproofing row above. The two are stored independently, so
        /// each keeps its own text.
        /// </summary>
        [Resources.Sorting.SortOrder(19)]
        [Category("工程特征")]
        [DisplayName("建筑工程_防水工程_地下室室内及外墙防水_规格")]
        [Description("")]
        public string ZszbFsGcSnGg { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbFsGcSnGg", "湖南")); set => SetValue("_Ext._Property/ZszbFsGcSnGg", "湖南", value); }

        [Resources.Sorting.SortOrder(20)]
        [Category("工程特征")]
        [DisplayName("建筑工程_保温、防腐工程_外墙保温")]
        [Description("聚苯板、保温砂浆、其他")]
        public string ZszbBwFfGcWq { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbBwFfGcWq", "湖南")); set => SetValue("_Ext._Property/ZszbBwFfGcWq", "湖南", value); }

        [Resources.Sorting.SortOrder(21)]
        [Category("工程特征")]
        [DisplayName("建筑工程_保温、防腐工程_外墙保温_规格")]
        [Description("")]
        public string ZszbBwFfGcWqGg { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbBwFfGcWqGg", "湖南")); set => SetValue("_Ext._Property/ZszbBwFfGcWqGg", "湖南", value); }

        [Resources.Sorting.SortOrder(22)]
        [Category("工程特征")]
        [DisplayName("建筑工程_保温、防腐工程_屋面保温")]
        [Description("聚苯板、保温砂浆、其他")]
        public string ZszbBwFfGcWm { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbBwFfGcWm", "湖南")); set => SetValue("_Ext._Property/ZszbBwFfGcWm", "湖南", value); }

        [Resources.Sorting.SortOrder(23)]
        [Category("工程特征")]
        [DisplayName("建筑工程_保温、防腐工程_屋面保温_规格")]
        [Description("")]
        public string ZszbBwFfGcWmGg { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbBwFfGcWmGg", "湖南")); set => SetValue("_Ext._Property/ZszbBwFfGcWmGg", "湖南", value); }

        [Resources.Sorting.SortOrder(24)]
        [Category("工程特征")]
        [DisplayName("建筑工程_其他建筑工程")]
        [Description("其他建筑工程")]
        public string ZszbQtJzGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbQtJzGc", "湖南")); set => SetValue("_Ext._Property/ZszbQtJzGc", "湖南", value); }

        /// <summary>
        /// Rows 25 to 30 cover decoration and rows 31 to 54 cover installation, ranked by SortOrder
        /// inside the one 工程特征 group.
        /// </summary>
        [Resources.Sorting.SortOrder(25)]
        [Category("工程特征")]
        [DisplayName("装饰装修_楼地面工程")]
        [Description("主要材质、规格、做法")]
        public string ZszbLdMGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbLdMGc", "湖南")); set => SetValue("_Ext._Property/ZszbLdMGc", "湖南", value); }

        [Resources.Sorting.SortOrder(26)]
        [Category("工程特征")]
        [DisplayName("装饰装修_墙柱面工程(内墙面)")]
        [Description("主要材质、规格、做法")]
        public string ZszbNqMGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbNqMGc", "湖南")); set => SetValue("_Ext._Property/ZszbNqMGc", "湖南", value); }

        [Resources.Sorting.SortOrder(27)]
        [Category("工程特征")]
        [DisplayName("装饰装修_墙柱面工程(外墙面)")]
        [Description("主要材质、规格、做法、不同材料占的比例")]
        public string ZszbWqMGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbWqMGc", "湖南")); set => SetValue("_Ext._Property/ZszbWqMGc", "湖南", value); }

        [Resources.Sorting.SortOrder(28)]
        [Category("工程特征")]
        [DisplayName("装饰装修_天棚工程")]
        [Description("抹灰、涂料、艺术吊顶、普通吊顶、其他")]
        public string ZszbTpGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbTpGc", "湖南")); set => SetValue("_Ext._Property/ZszbTpGc", "湖南", value); }

        [Resources.Sorting.SortOrder(29)]
        [Category("工程特征")]
        [DisplayName("装饰装修_门窗工程")]
        [Description("木、塑钢、铝合金、其他")]
        public string ZszbMcGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbMcGc", "湖南")); set => SetValue("_Ext._Property/ZszbMcGc", "湖南", value); }

        [Resources.Sorting.SortOrder(30)]
        [Category("工程特征")]
        [DisplayName("装饰装修_其他装饰工程")]
        [Description("")]
        public string ZszbQtZsGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbQtZsGc", "湖南")); set => SetValue("_Ext._Property/ZszbQtZsGc", "湖南", value); }

        [Resources.Sorting.SortOrder(31)]
        [Category("工程特征")]
        [DisplayName("安装工程_给排水工程_给水管材质")]
        [Description("衬塑管、不锈钢管、铜管、其他")]
        public string ZszbJpSGcJsgCz { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbJpSGcJsgCz", "湖南")); set => SetValue("_Ext._Property/ZszbJpSGcJsgCz", "湖南", value); }

        [Resources.Sorting.SortOrder(32)]
        [Category("工程特征")]
        [DisplayName("安装工程_给排水工程_排水管材质")]
        [Description("UPVC、铸铁管、其他")]
        public string ZszbJpSGcPsgCz { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbJpSGcPsgCz", "湖南")); set => SetValue("_Ext._Property/ZszbJpSGcPsgCz", "湖南", value); }

        /// <summary>
        /// Yes/no rows such as this one are plain strings, not bools. The text entered is stored as
        /// given, and the getter returns it through UFTypeIdToText.
        /// </summary>
        [Resources.Sorting.SortOrder(33)]
        [Category("工程特征")]
        [DisplayName("安装工程_给排水工程_是否有热水")]
        [Description("是、否")]
        public string ZszbJpSGcYrs { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbJpSGcYrs", "湖南")); set => SetValue("_Ext._Property/ZszbJpSGcYrs", "湖南", value); }

        [Resources.Sorting.SortOrder(34)]
        [Category("工程特征")]
        [DisplayName("安装工程_给排水工程_是否有洁具")]
        [Description("有、无")]
        public string ZszbJpSGcYjj { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbJpSGcYjj", "湖南")); set => SetValue("_Ext._Property/ZszbJpSGcYjj", "湖南", value); }

        [Resources.Sorting.SortOrder(35)]
        [Category("工程特征")]
        [DisplayName("安装工程_给排水工程_补充说明")]
        [Description("给排水工程补充说明")]
        public string ZszbJpSGcBcsm { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbJpSGcBcsm", "湖南")); set => SetValue("_Ext._Property/ZszbJpSGcBcsm", "湖南", value); }

        [Resources.Sorting.SortOrder(36)]
        [Category("工程特征")]
        [DisplayName("安装工程_采暖工程_散热器类型")]
        [Description("散热器类型：钢制柱形、铜铝复合、铸铁、其他")]
        public string ZszbCnGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbCnGc", "湖南")); set => SetValue("_Ext._Property/ZszbCnGc", "湖南", value); }

        [Resources.Sorting.SortOrder(37)]
        [Category("工程特征")]
        [DisplayName("安装工程_采暖工程补充说明")]
        [Description("采暖工程补充说明")]
        public string ZszbCnGcBcsm { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbCnGcBcsm", "湖南")); set => SetValue("_Ext._Property/ZszbCnGcBcsm", "湖南", value); }

        [Resources.Sorting.SortOrder(38)]
        [Category("工程特征")]
        [DisplayName("安装工程_燃气工程")]
        [Description("有、无燃气工程")]
        public string ZszbRqGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbRqGc", "湖南")); set => SetValue("_Ext._Property/ZszbRqGc", "湖南", value); }

        [Resources.Sorting.SortOrder(39)]
        [Category("工程特征")]
        [DisplayName("安装工程_电气设备安装工程_综合布线")]
        [Description("有、没有")]
        public string ZszbDqSbAzGczhbx { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbDqSbAzGczhbx", "湖南")); set => SetValue("_Ext._Property/ZszbDqSbAzGczhbx", "湖南", value); }

        [Resources.Sorting.SortOrder(40)]
        [Category("工程特征")]
        [DisplayName("安装工程_电气设备安装工程_电缆")]
        [Description("有、无")]
        public string ZszbDqSbAzGcdl { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbDqSbAzGcdl", "湖南")); set => SetValue("_Ext._Property/ZszbDqSbAzGcdl", "湖南", value); }

        [Resources.Sorting.SortOrder(41)]
        [Category("工程特征")]
        [DisplayName("安装工程_电气设备安装工程_配电箱")]
        [Description("有、没有")]
        public string ZszbDqSbAzGcpdx { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbDqSbAzGcpdx", "湖南")); set => SetValue("_Ext._Property/ZszbDqSbAzGcpdx", "湖南", value); }

        [Resources.Sorting.SortOrder(42)]
        [Category("工程特征")]
        [DisplayName("安装工程_电气设备安装工程_灯具")]
        [Description("有、无")]
        public string ZszbDqSbAzGcdj { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbDqSbAzGcdj", "湖南")); set => SetValue("_Ext._Property/ZszbDqSbAzGcdj", "湖南", value); }

        [Resources.Sorting.SortOrder(43)]
        [Category("工程特征")]
        [DisplayName("安装工程_电气设备安装工程_补充说明")]
        [Description("有、没有")]
        public string ZszbDqSbAzGcbcsm { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbDqSbAzGcbcsm", "湖南")); set => SetValue("_Ext._Property/ZszbDqSbAzGcbcsm", "湖南", value); }

        /// <summary>
        /// The fire-protection row and its hydrant and note rows below are three separate keys.
        /// Setting one has no effect on the others.
        /// </summary>
        [Resources.Sorting.SortOrder(44)]
        [Category("工程特征")]
        [DisplayName("安装工程_消防设备安装工程")]
        [Description("水灭火系统、气体灭火系统、泡沫灭火系统")]
        public string ZszbXfSbAzGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbXfSbAzGc", "湖南")); set => SetValue("_Ext._Property/ZszbXfSbAzGc", "湖南", value); }

        [Resources.Sorting.SortOrder(45)]
        [Category("工程特征")]
        [DisplayName("安装工程_消防设备安装工程_消防栓")]
        [Description("有、没有")]
        public string ZszbXfSbAzGcxfs { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbXfSbAzGcxfs", "湖南")); set => SetValue("_Ext._Property/ZszbXfSbAzGcxfs", "湖南", value); }

        [Resources.Sorting.SortOrder(46)]
        [Category("工程特征")]
        [DisplayName("安装工程_消防设备安装工程_补充说明")]
        [Description("有、没有")]
        public string ZszbXfSbAzGcbcsm { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbXfSbAzGcbcsm", "湖南")); set => SetValue("_Ext._Property/ZszbXfSbAzGcbcsm", "湖南", value); }

        [Resources.Sorting.SortOrder(47)]
        [Category("工程特征")]
        [DisplayName("安装工程_通风空调工程_风管材质")]
        [Description("镀锌钢板、玻璃钢、不锈钢、其他")]
        public string ZszbTfKtGcfgcz { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbTfKtGcfgcz", "湖南")); set => SetValue("_Ext._Property/ZszbTfKtGcfgcz", "湖南", value); }

        [Resources.Sorting.SortOrder(48)]
        [Category("工程特征")]
        [DisplayName("安装工程_通风空调工程_是否含设备")]
        [Description("是、否")]
        public string ZszbTfKtGchsb { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbTfKtGchsb", "湖南")); set => SetValue("_Ext._Property/ZszbTfKtGchsb", "湖南", value); }

        [Resources.Sorting.SortOrder(49)]
        [Category("工程特征")]
        [DisplayName("安装工程_建筑智能化系统设备安装工程_停车场管理系统")]
        [Description("有、无")]
        public string ZszbZnSbAzGctccgl { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbZnSbAzGctccgl", "湖南")); set => SetValue("_Ext._Property/ZszbZnSbAzGctccgl", "湖南", value); }

        [Resources.Sorting.SortOrder(50)]
        [Category("工程特征")]
        [DisplayName("安装工程_建筑智能化系统设备安装工程_门禁系统")]
        [Description("有、无")]
        public string ZszbZnSbAzGcmjxt { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbZnSbAzGcmjxt", "湖南")); set => SetValue("_Ext._Property/ZszbZnSbAzGcmjxt", "湖南", value); }

        [Resources.Sorting.SortOrder(51)]
        [Category("工程特征")]
        [DisplayName("安装工程_建筑智能化系统设备安装工程_对讲系统")]
        [Description("有、无")]
        public string ZszbZnSbAzGcdjxt { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbZnSbAzGcdjxt", "湖南")); set => SetValue("_Ext._Property/ZszbZnSbAzGcdjxt", "湖南", value); }

        [Resources.Sorting.SortOrder(52)]
        [Category("工程特征")]
        [DisplayName("安装工程_建筑智能化系统设备安装工程_楼控系统")]
        [Description("有、无")]
        public string ZszbZnSbAzGclkxt { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbZnSbAzGclkxt", "湖南")); set => SetValue("_Ext._Property/ZszbZnSbAzGclkxt", "湖南", value); }

        /// <summary>
        /// Lift type, count and speed are kept together in one free-text value, not as separate
        /// numeric rows.
        /// </summary>
        [Resources.Sorting.SortOrder(53)]
        [Category("工程特征")]
        [DisplayName("安装工程_电梯工程")]
        [Description("电梯型号、数量、速度")]
        public string ZszbDtGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbDtGc", "湖南")); set => SetValue("_Ext._Property/ZszbDtGc", "湖南", value); }

        /// <summary>
        /// This is the last 工程特征 row, ranked 54.
        /// </summary>
        [Resources.Sorting.SortOrder(54)]
        [Category("工程特征")]
        [DisplayName("安装工程_其他安装工程")]
        [Description("其他安装工程")]
        public string ZszbQtAzGc { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbQtAzGc", "湖南")); set => SetValue("_Ext._Property/ZszbQtAzGc", "湖南", value); }

        #endregion
        /// <summary>
        /// These rows come after 工程特征 in the file but belong to the group ranked 3. Their SortOrder
        /// restarts at 1, as it does at the start of each category.
        /// </summary>
        [Resources.Sorting.SortOrder(1)]
        [Category("计价依据")]
        [DisplayName("计价方式")]
        [Description("")]
        public string ZszbJjFs { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbJjFs", "湖南")); set => SetValue("_Ext._Property/ZszbJjFs", "湖南", value); }

        /// <summary>
        /// The Description names pricing standards as hint text only. The value is free text,
        /// stored exactly as entered.
        /// </summary>
        [Resources.Sorting.SortOrder(2)]
        [Category("计价依据")]
        [DisplayName("清单/定额依据")]
        [Description("《建设工程工程量清单计价规范2013版》、《湖南省消耗量标准2014版》")]
        public string ZszbQdDeYj { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbQdDeYj", "湖南")); set => SetValue("_Ext._Property/ZszbQdDeYj", "湖南", value); }

        [Resources.Sorting.SortOrder(3)]
        [Category("计价依据")]
        [DisplayName("材料价格依据")]
        [Description("《XX期刊》XX年第X期")]
        public string ZszbClYj { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbClYj", "湖南")); set => SetValue("_Ext._Property/ZszbClYj", "湖南", value); }

        [Resources.Sorting.SortOrder(4)]
        [Category("计价依据")]
        [DisplayName("人工工资依据")]
        [Description("执行工资依据文号和工资单价")]
        public string ZszbRgYj { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbRgYj", "湖南")); set => SetValue("_Ext._Property/ZszbRgYj", "湖南", value); }

        /// <summary>
        /// This is the last row, ranked 5 within 计价依据. Like every other row, it reads and writes
        /// through GetValue and SetValue with the ignored "湖南" argument.
        /// </summary>
        [Resources.Sorting.SortOrder(5)]
        [Category("计价依据")]
        [DisplayName("其他计价依据")]
        [Description("取费依据")]
        public string ZszbQtJjYj { get => UFTypeIdToText(GetValue("_Ext._Property/ZszbQtJjYj", "湖南")); set => SetValue("_Ext._Property/ZszbQtJjYj", "湖南", value); }
        #endregion

        #endregion


    }
}
