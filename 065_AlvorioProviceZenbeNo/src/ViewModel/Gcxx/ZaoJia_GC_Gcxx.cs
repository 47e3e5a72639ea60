/*
 * Exposes the project details of the currently clicked tree item as typed properties for a
 * property grid, grouped by the Category names and ordered by the class-level and per-property
 * sort-order attributes. Most properties keep no copy of the data. Their getters and setters fetch
 * V_ClickItem.Property from the application's main window and go through GetValue or SetValue,
 * which find a _Property by category key and Bm and read or replace its Value text. Numbers, dates
 * and list choices are parsed from that text on read, with fallbacks such as 0, today's date or a
 * fixed list entry, and are formatted back to text on write. Free-text setters first screen input
 * with FileHelper.IsFileNameValid and drop rejected values, and a few accessors also reach into
 * the tree view, RibConfig or ModelBase.XmInfo. Because access goes through
 * Application.Current.MainWindow, that window must be a ZaoJiaMainWindow with V_ClickItem set, and
 * its dictionary must already hold the entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms.Design;
using ActiproSoftware.Windows.Controls.PropertyGrid;
using Alvorio.Provice.ZenbeNo.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Gcxx;
using Alvorio.WPF.ZaoJia.Core.Ribbon;
using System.ComponentModel.Design;
using System.Data;
using System.Windows.Forms;
using Alvorio.Provice.ZenbeNo.Properties;
using Resources.Sorting;
using SortOrderAttribute = Resources.Sorting.SortOrderAttribute;
namespace Alvorio.Provice.ZenbeNo.ViewModel.Gcxx
{
    [CategorySortOrderAttribute("工程信息", 1)]
    [CategorySortOrderAttribute("项目概况", 2)]
    [CategorySortOrderAttribute("招标信息", 3)]
    [CategorySortOrderAttribute("招标控制信息", 4)]
    [CategorySortOrderAttribute("投标信息", 5)]
    [CategorySortOrderAttribute("结算信息", 6)]
    [CategorySortOrderAttribute("招投标信息", 7)]
    public partial class ZaoJia_GC_Gcxx : Alvorio.WPF.ZaoJia.Model.ModelBase
    {
        //获取控件值
        public string GetValue(Dictionary<string, List<_Property>> dic, string key, string bm)
        {

            // Finds the list stored under the category key, then the first _Property whose Bm
            // equals bm, and returns its Value. The result is null when the category is absent,
            // when no entry has that Bm, or when the entry's own Value is null, so callers cannot
            // tell these cases apart. The getters below either pass null on or replace it with a
            // default. A null dic throws from ContainsKey.
            string s = null;
            // ContainsKey guards the indexer, which would throw KeyNotFoundException for a
            // category the current item does not carry.
            if (dic.ContainsKey(key))
            {
                // List.Find returns the first match in list order. If two entries share a Bm, only
                // the earlier one is read here and written by SetValue.
                _Property p = dic[key].Find(q => q.Bm == bm);
                // Find yields null when nothing matches, which leaves s at its initial null.
                if (p != null)
                {
                    s = p.Value;
                }
            }
            // Callers receive the raw Value reference; no trimming or conversion happens at this
            // level, so parsing is left to each property.
            return s;

        }
        //更新控件值
        public bool SetValue(Dictionary<string, List<_Property>> dic, string key, string bm, string value)
        {

            // Writes only into an existing entry. A missing category, or a Bm with no entry in the
            // list, is skipped without any signal, so this method never creates a field; the
            // _Property has to be present before a property can be stored.
            if (dic.ContainsKey(key))
            {
                // Same first-match lookup as GetValue, so reads and writes for one key and Bm
                // always hit the same entry.
                _Property p = dic[key].Find(q => q.Bm == bm);
                if (p != null)
                {
                    // Replaces the Value on the _Property found in the list, so any other code
                    // reading this dictionary sees the new text on its next lookup.
                    p.Value = value;
                }
            }
            // The result is true on every path, including when nothing was written. None of the
            // setters in this class read it.
            return true;

        }



        #region 工程信息

        //3.1
        /// <summary>
        /// 工程名称
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("工程名称"), Description("工程名称必须填写,不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(1)]
        public string GcMc
        {
            // Each access resolves the dictionary again through Application.Current.MainWindow, so
            // it works on whichever item V_ClickItem points at when it is called, not on the item
            // that was current when this object was created. If the main window is not a
            // ZaoJiaMainWindow, the as-cast gives null and the member access throws
            // NullReferenceException.
            get
            {
                string key = "工程信息";
                // Category key plus Bm select the entry. The Bm text equals the property name here
                // and in the setter, and both must stay identical for a written value to be read
                // back.
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "GcMc");
                if (value == null) return "";  //第一次新建项目时会是null值，赋值""
                return value;
            }

            set
            {
                // FileHelper.IsFileNameValid screens the new name. When it rejects the text,
                // nothing is stored, and the next read returns the previous name.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                // Unlike the getter, the write path applies no substitution for null, so whatever
                // passed the check is stored as given.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "GcMc", value);
            }
        }

        /// <summary>
        /// 单位编号
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("单位工程编号"), Description("生成招投标文件时，单位工程编号必须填写,不能包含  \\ / : * ? \" < > | '  等特殊字符\r投标时请谨慎修改，可能会引起废标")]
        [SortOrderAttribute(3)]
        public string DwBh
        {
            // Unlike GcMc, null from GetValue is returned unchanged, so an entry that was never
            // filled reaches the grid as null.
            get
            {
                string key = "工程信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "DwBh");
                return value;
            }

            set
            {
                // Same screening as the project name. The warning about bids in the Description is
                // only display text; the code applies no further rule.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                // Stored under Bm DwBh in 工程信息, next to the project and unit names.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "DwBh", value);
            }
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("单位工程名称"), Description("生成招投标文件时，单位工程名称必须填写,不能包含  \\ / : * ? \" < > | '  等特殊字符\r投标时请谨慎修改，可能会引起废标")]
        [SortOrderAttribute(5)]
        public string DwMc
        {
            // Reads the unit name with no default, so a missing entry gives null just as for DwBh.
            get
            {
                string key = "工程信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "DwMc");
                return value;
            }

            set
            {
                // A name rejected by the file-name check leaves the old unit name in place, since
                // the store is skipped.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "DwMc", value);
            }
        }
        //2.2
        /// <summary>
        /// 结构类型
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("结构类型"), Description("结构类型不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(7)]
        public string Jglx
        {
            // Structure type is free text; no list of allowed values is checked, only the
            // file-name rule on write.
            get
            {
                string key = "工程信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Jglx");
                return value;
            }

            set
            {
                // The same file-name screen as the names above applies even though this is a
                // category-like field.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "Jglx", value);
            }
        }
        //3.3
        /// <summary>
        /// 建筑面积
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("建筑面积（m2）"), Description("建筑面积数值范围：0~999999999999.99")]
        [SortOrderAttribute(9)]
        [Editor(typeof(MyDoublePropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        public double Jzmj
        {
            // Parses the stored text with double.TryParse under the current culture into the
            // backing field jzmj. Null, empty or unparsable text makes TryParse write 0 into the
            // field, so the grid shows 0 instead of failing.
            get
            {
                string key = "工程信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Jzmj");
                double.TryParse(value, out jzmj);
                // Rounded to two places on every read. For example, a stored 1234.5678 is shown as
                // 1234.57.
                return Math.Round(jzmj, 2);
            }

            set
            {
                // The backing field and the stored text both come from Math.Round(value, 2). For
                // example, 88.126 becomes 88.13 and is stored as text in the current culture's
                // format, which the getter's TryParse reads back under the same culture.
                jzmj = Math.Round(value, 2);
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "Jzmj", Math.Round(value, 2).ToString());
            }
        }

        //3.4
        /// <summary>

        /// 专业类别
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("专业类别"), Description("专业类别"), ReadOnly(true)]
        [SortOrderAttribute(11)]
        public CostCategory Zylb
        {
            // The stored text may be a number or a display text, and the two forms are resolved
            // differently below.
            get
            {
                string key = "工程信息";
                string value = "";
                value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zylb");
                int zylb = 0;
                // A purely numeric entry goes through CostCategory's explicit conversion from int
                // and returns at once.
                if (int.TryParse(value, out zylb))
                    return (CostCategory)zylb;
                // Only null or empty text is replaced by 园林古建专业. Other non-numeric text is kept
                // and looked up as it is.
                if (value == null || value == "") value = "园林古建专业";
                // Looks up the entry whose Value equals the text in the CostCategory.园林古建专业
                // collection. First throws InvalidOperationException when no entry matches, so a
                // stored display text must be one of the collection's Values.
                return CostCategory.园林古建专业.First(p => p.Value == value);
            }

            set
            {

                // Stores value.ToString(). Reading it back gives the same item only if that text
                // is an integer or matches a Value in the collection used by the getter.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "Zylb", value.ToString());
            }
        }

        //3.2
        /// <summary>
        /// 工程类别
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("工程类别"), Description("工程类别"), Browsable(false)]
        [SortOrderAttribute(13)]
        public EnumGclb Gclb
        {
            // Engineering category, hidden from the grid by Browsable(false) but still readable
            // and writable from code.
            get
            {
                string key = "工程信息";
                string value = null;
                value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Gclb");
                int gclb = 0;
                // A numeric entry is converted to EnumGclb through its explicit conversion from
                // int.
                if (int.TryParse(value, out gclb))
                    return (EnumGclb)gclb;
                // Any non-numeric text, including null, is replaced by 房屋建筑工程 before the lookup in
                // EnumGclb.House. So stored text other than a number does not affect the result.
                value = "房屋建筑工程";
                return EnumGclb.House.First(p => p.Value == value);
            }

            set
            {

                // Stores value.ToString(). Only a numeric text written here leads the getter to
                // the converted value; any other text reads back as the 房屋建筑工程 entry.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "Gclb", value.ToString());
            }
        }

        /// <summary>
        /// The tax-reform document choice is passed through in both directions without screening or
        /// default, so an unset entry reads as null.
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("税改文件"), Description("[2019]47号文:销项税额9%、材料税率12.95%\r\n[2018]101号文:销项税额10%、材料税率15.93%\r\n[2018]101号文前:销项税额11%、材料税率16.93%")]
        [SortOrderAttribute(14)]
        public string Sg_Hn
        {
            get
            {
                string key = "工程信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Sg_Hn");
                return value;
            }

            set
            {
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "Sg_Hn", value);
            }
        }

        //3.7
        /// <summary>
        /// 政策文件
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("政策文件"), Description("政策文件")]
        [SortOrderAttribute(4)]
        public string Zcwj
        {
            // Policy document name, read with no default.
            get
            {
                string key = "工程信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zcwj");
                return value;
            }

            set
            {
                // Screened with the file-name rule like the other free-text fields of this
                // category.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "Zcwj", value);
            }
        }
        //13
        /// <summary>
        /// 暂估材料价格方式
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("暂估材料价格方式"), Description("暂估材料价格方式")]
        [SortOrderAttribute(15)]
        public string ZgclJgFs
        {
            // Provisional-material price mode.
            get
            {
                string key = "工程信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "ZgclJgFs");
                // Missing or empty entries read as 最新价 but nothing is written back, so the default
                // exists only on the read side until the property is set.
                if (value == null || value == "") value = "最新价";
                return value;
            }

            set
            {

                // Stores the text as given, with no file-name check and no restriction to the
                // choices the getter's default suggests.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "ZgclJgFs", value);
            }
        }

        /// <summary>
        /// 重点评审材料价格方式
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("重点评审材料价格方式"), Description("重点评审材料价格方式")]
        [SortOrderAttribute(15)]
        public string JpclJgFs
        {
            get
            {
                string key = "工程信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "JpclJgFs");
                // Empty or missing reads as 两价取小. As with ZgclJgFs, the default is not persisted
                // by the getter.
                if (value == null || value == "") value = "两价取小";
                return value;
            }

            set
            {

                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "JpclJgFs", value);
            }
        }

        /// <summary>
        /// 统一不同专业计算安全文明费
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("统一安全文明费率"), Description("是否统一不同专业的安全文明费费率")]
        [SortOrderAttribute(16)]
        public string AwfJq
        {
            get
            {
                string key = "工程信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "AwfJq");
                // Reads as 是 when the entry is missing or empty, so a new project starts with
                // unified safety fee rates.
                if (value == null || value == "") value = "是";
                return value;
            }

            set
            {

                // Stores the choice without validation.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "AwfJq", value);
                // RibConfig.EditXmgk is cleared after storing. No old-versus-new comparison is
                // made, so setting the same value again still resets the flag.
                RibConfig.EditXmgk = false;
            }
        }

        //11.30
        /// <summary>
        /// 控制价下限
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("控制价下限（%）"), Description("控制价下限设置范围：0~100")]
        [SortOrderAttribute(17)]
        [Editor(typeof(MyDoublePropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        public double Kzjxx
        {
            get
            {
                // Does not call GetValue directly. It hands the backing field kzjxx by ref,
                // together with false and 2, to GetDouble, so how the text is read and turned into
                // a number is decided there.
                return GetDouble(ref kzjxx, false, 2);
            }
            set
            {
                // The input goes through checkMax with 100, is rounded to two places, and + ""
                // turns it into text in the current culture. For example, an input of 12.345678
                // rounds to 12.35 and becomes a five-character text.
                string sValue = Math.Round(checkMax(value, 100), 2) + "";
                // Only texts longer than 15 characters are shortened, to their first 15
                // characters; the 12.35 example above passes unchanged.
                sValue = sValue.Length > 15 ? sValue.Substring(0, 15) : sValue;//文字过长会出错
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "Kzjxx", sValue);


                // RibConfig.SetJkbz is called after the store, so the new text is already in the
                // dictionary when it runs.
                RibConfig.SetJkbz();
            }
        }

        /// <summary>
        /// 全费用模式
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("全费用模式"), Description("全费用模式不可修改"), ReadOnly(true)]
        [SortOrderAttribute(16)]
        public string Qfyms
        {
            // Marked ReadOnly for the grid, but the setter still writes when called from code.
            get
            {
                string key = "工程信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Qfyms");
                // Missing or empty reads as 否, and that default is not stored.
                if (value == null || value == "") value = "否";
                return value;
            }

            set
            {

                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "Qfyms", value);
            }
        }

        /// <summary>
        /// Compressed-schedule flag. It defaults to 否 on read when missing, and its setter stores
        /// any text without screening.
        /// </summary>
        [CategoryAttribute("工程信息"), DisplayName("压缩工期"), Description("压缩工期")]
        [SortOrderAttribute(5)]
        public string Ysgq
        {
            get
            {
                string key = "工程信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Ysgq");
                // The 否 default applies to both null and empty text, matching Qfyms.
                if (value == null || value == "") value = "否";
                return value;
            }

            set
            {

                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "Ysgq", value);
            }
        }

        /// <summary>
        /// Machinery-cost adjustment factor, read through GetDouble and written as text rounded to
        /// two places.
        /// </summary>
        [CategoryAttribute("工程信息")]
        [SortOrderAttribute(18)]
        [DisplayName("机械费调整系数")]
        [Description("机械费调整系数")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        public double Jxftzxs
        {
            get
            {
                // Reads through GetDouble with the backing field jxftzxs, false and 2, like Kzjxx.
                return GetDouble(ref jxftzxs, false, 2);

            }
            set
            {
                // value is replaced by checkMax(value, 100) first, so rounding and storing work on
                // the number checkMax returns.
                value = checkMax(value, 100);
                // Stored as the two-place rounded number turned into text with + "", with no
                // 15-character cut unlike Kzjxx.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "Jxftzxs", Math.Round(value, 2) + "");
            }
        }

        [CategoryAttribute("工程信息")]
        [SortOrderAttribute(19)]
        [DisplayName("人工费调整系数")]
        [Description("人工费调整系数")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        public double Rgftzxs
        {
            get
            {
                // Passes 4 rather than 2 to GetDouble for the labour-cost factor.
                return GetDouble(ref rgftzxs, false, 4);

            }
            set
            {
                // The input goes through checkMax with 20 instead of 100, is rounded to two
                // places, and is turned into text. No ribbon call follows, unlike Kzjxx.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "工程信息", "Rgftzxs", Math.Round(checkMax(value, 20), 2) + "");
            }
        }

        #endregion

        #region 项目概况

        //3.6
        /// <summary>
        /// 建设单位
        /// </summary>
        [CategoryAttribute("项目概况"), DisplayName("建设单位"), Description("建设单位不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(1)]

        public string Jsdw
        {
            // Client unit of the project overview, read with no default.
            get
            {
                string key = "项目概况";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Jsdw");
                return value;
            }

            set
            {
                // Screened with the file-name rule before anything else happens.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                // The dictionary is written first and the selected tree node's Jsdw second. If
                // SelectedItem is null, the second step throws after the dictionary already holds
                // the new text.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "项目概况", "Jsdw", value);
                (System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_XmView1.MyTreeView.myTreeView.SelectedItem.Jsdw = value;//树形图中节点也要变
            }
        }

        /// <summary>
        /// 计价方法
        /// </summary>
        [CategoryAttribute("项目概况"), DisplayName("计价方法"), Description("计价方法不可修改")]
        [SortOrderAttribute(3)]

        public MyEnumJJFF Jjff
        {
            get
            {
                string key = "项目概况";
                string value = null;
                value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Jjff");
                int jjff = 0;
                // A numeric entry becomes MyEnumJJFF through its conversion from int.
                if (int.TryParse(value, out jjff))
                    return (MyEnumJJFF)jjff;
                // Any non-numeric text is replaced by 概算 before the lookup, so only numbers stored
                // in the entry change the result.
                value = "概算";
                return MyEnumJJFF.MyEnum.First(p => p.Value == value);
            }

            set
            {

                // Stores value.ToString(). The getter maps it back to the stored item only if that
                // text is an integer.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "项目概况", "Jjff", value.ToString());
            }
        }
        //3.8
        /// <summary>
        /// 操作状态
        /// </summary>
        [CategoryAttribute("项目概况"), DisplayName("操作状态"), Description("操作状态不可修改"), ReadOnly(true)]
        [SortOrderAttribute(4)]
        public EnumCzzt ReadOnlyCzzt
        {
            get
            {
                string key = "项目概况";
                string value = null;
                // The stored status is fetched first.
                value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "ReadOnlyCzzt");
                // The fetched text is overwritten before the lookup, so the getter returns the
                // EnumCzzt entry with Value 计算中 whatever is stored.
                value = "计算中";
                return EnumCzzt.MyEnum.First(p => p.Value == value);
            }

            set
            {

                // Writes value.ToString() under ReadOnlyCzzt. Czzt's setter also reaches this
                // store.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "项目概况", "ReadOnlyCzzt", value.ToString());
            }
        }

        /// <summary>
        /// 自定义操作状态
        /// </summary>
        [CategoryAttribute("项目概况"), DisplayName("操作状态"), Description("操作状态")]

        [SortOrderAttribute(5)]

        public MyEnumCzzt Czzt
        {
            get
            {
                // Maps the read-only status onto the MyEnumCzzt entry with the same Value text for
                // 计算中, 已审核 and 已保存. Every comparison reads ReadOnlyCzzt again, so each check
                // repeats the dictionary lookup.
                if (this.ReadOnlyCzzt == EnumCzzt.MyEnum.First(p => p.Value == "计算中")) return MyEnumCzzt.MyEnum.First(p => p.Value == "计算中");
                if (this.ReadOnlyCzzt == EnumCzzt.MyEnum.First(p => p.Value == "已审核")) return MyEnumCzzt.MyEnum.First(p => p.Value == "已审核");
                if (this.ReadOnlyCzzt == EnumCzzt.MyEnum.First(p => p.Value == "已保存")) return MyEnumCzzt.MyEnum.First(p => p.Value == "已保存");
                // Any status outside those three texts is shown as 已审核.
                return MyEnumCzzt.MyEnum.First(p => p.Value == "已审核");
            }

            set
            {

                // A null selection is ignored. Otherwise the EnumCzzt entry with the same Value is
                // assigned through ReadOnlyCzzt, so MyEnumCzzt may offer only texts that EnumCzzt
                // also holds, or First throws InvalidOperationException.
                if (value != null) this.ReadOnlyCzzt = EnumCzzt.MyEnum.First(p => p.Value == value.Value);
            }
        }



        //2.7
        /// <summary>
        /// 计税方式
        /// </summary>
        [CategoryAttribute("项目概况"), DisplayName("计税方式"), Description("计税方式不可修改"), ReadOnly(true)]
        [SortOrderAttribute(6)]

        public MyEnumYgzJsfs YgzJsfs
        {
            get
            {
                string key = "项目概况";
                string value = null;
                // The stored tax method is fetched here; the result depends on the code that
                // follows.
                value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "YgzJsfs");
                // RibConfig.yhst is a shared static table; a null table makes the loop below
                // throw.
                DataTable yhst = Alvorio.WPF.ZaoJia.Core.Ribbon.RibConfig.yhst;
                foreach (DataRow dr in yhst.Rows)
                {
                    // Each read scans every row and appends any ZY_YHMC text not yet in
                    // MyEnumYgzJsfs.MyEnum, so displaying this field grows the shared choice list.
                    // Exists prevents duplicates, and a table without a ZY_YHMC column makes the
                    // row indexer throw ArgumentException.
                    if (MyEnumYgzJsfs.MyEnum.Exists(p => p.Value == dr["ZY_YHMC"].ToString()) == false)
                        MyEnumYgzJsfs.MyEnum.Add(new MyEnumYgzJsfs() { Value = dr["ZY_YHMC"].ToString() });
                }
                // The fetched text is replaced by 一般计税 before the lookup, so the returned entry
                // does not depend on the stored entry.
                value = "一般计税";
                return MyEnumYgzJsfs.MyEnum.First(p => p.Value == value);
            }

            set
            {

                (System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_XmView1.MyTreeView.myTreeView.SelectedItem.ChangeJsfs(value);
                // ChangeJsfs on the selected tree node runs before this store. If it throws, the
                // dictionary keeps the old text.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "项目概况", "YgzJsfs", value.ToString());


            }
        }

        /// <summary>
        /// 计算方式
        /// </summary>
        [Category("项目概况"), DisplayName("计算方式"), Description("计算方式")]
        [SortOrderAttribute(7)]
        public MyEnumCalMode CalMode
        {
            get
            {
                string key = "项目概况";
                string value = null;
                value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "CalMode");
                // The fetched text is replaced by 清单计价, so the getter returns that MyEnumCalMode
                // entry regardless of what is stored.
                value = "清单计价";
                return MyEnumCalMode.MyEnum.First(p => p.Value == value);
            }

            set
            {

                // Stores value.ToString(). The text is kept in the dictionary even though the
                // getter does not use it.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "项目概况", "CalMode", value.ToString());


            }
        }


        /// <summary>
        /// 校审状态
        /// </summary>
        [CategoryAttribute("项目概况"), DisplayName("校审状态"), Description("校审状态"), ReadOnly(true)]
        [SortOrderAttribute(9)]

        public String IsJiaoshen
        {
            // Review status, ReadOnly for the grid. It reads the raw text, so a missing entry
            // gives null.
            get
            {
                string key = "项目概况";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "IsJiaoshen");
                return value;
            }

            set
            {

                // Null becomes empty text before storing, so a cleared status is stored as empty,
                // provided the entry exists.
                if (value == null) value = "";
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "项目概况", "IsJiaoshen", value);
            }
        }
        //末3
        ///<summary>
        ///校审意见
        ///</summary>
        [CategoryAttribute("项目概况"), DisplayName("校审意见"), Description("校审意见")]
        [SortOrderAttribute(11)]

        public String JiaoshenXx
        {
            // Review comment text, returned unchanged without a default.
            get
            {
                string key = "项目概况";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "JiaoshenXx");
                return value;
            }

            set
            {
                // Null is turned into empty text so the entry always holds a string after a set.
                // No file-name screening is done, so comments may contain any characters.
                if (value == null) value = "";
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "项目概况", "JiaoshenXx", value);
            }
        }


        /// <summary>
        /// 纳税地区
        /// </summary>
        [Category("项目概况"), DisplayName("纳税地区"), Description("纳税地区")]
        [SortOrderAttribute(6)]

        public MyEnumNsdq Nsdq
        {
            get
            {
                string key = "项目概况";
                string value = null;
                value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Nsdq");
                int nsdq = 0;
                // A numeric entry is converted to MyEnumNsdq through its conversion from int.
                if (int.TryParse(value, out nsdq))
                    return (MyEnumNsdq)nsdq;
                // Non-numeric or missing text falls back to the 长沙市 entry. First throws if
                // MyEnumNsdq.MyEnum has no item with that Value.
                value = "长沙市";
                return MyEnumNsdq.MyEnum.First(p => p.Value == value);
            }

            set
            {

                // Stores value.ToString(). The round trip through the getter holds only when that
                // text is an integer.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "项目概况", "Nsdq", value.ToString());
            }
        }

        /// <summary>
        /// 总说明
        /// </summary>
        [Category("项目概况"), DisplayName("总说明"), Description("总说明")]
        [SortOrderAttribute(13)]

        public string Zsm
        {
            // General description text, returned raw with no default.
            get
            {
                string key = "项目概况";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zsm");
                return value;
            }

            set
            {

                // Stored without the file-name check, so the description may contain characters
                // that the name fields reject.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "项目概况", "Zsm", value);
            }
        }

        #endregion

        #region 招标信息
        /// <summary>
        /// 招标人
        /// </summary>
        [CategoryAttribute("招标信息"), DisplayName("招标人"), Description("招标人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(1)]

        public string Zb_Zbr
        {
            // Tenderee in 招标信息. The same labels in 招标控制信息, 投标信息 and 结算信息 use their own category
            // key and Bm, so they are stored separately, and editing one leaves the others
            // unchanged.
            get
            {
                string key = "招标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zb_Zbr");
                return value;
            }

            set
            {
                // A value rejected by FileHelper.IsFileNameValid is discarded, and the getter
                // keeps returning the old name.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标信息", "Zb_Zbr", value);
            }
        }

        /// <summary>
        /// 招标人法定代表人
        /// </summary>
        [CategoryAttribute("招标信息"), DisplayName("招标人法定代表人或其授权人"), Description("招标人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(3)]

        public string Zb_ZbrDb
        {
            // Legal representative of the tenderee, null when never stored.
            get
            {
                string key = "招标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zb_ZbrDb");
                return value;
            }

            set
            {
                // Same screening rule as Zb_Zbr.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标信息", "Zb_ZbrDb", value);
            }
        }

        /// <summary>
        /// 咨询人
        /// </summary>
        [CategoryAttribute("招标信息"), DisplayName("咨询人"), Description("咨询人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(5)]

        public string Zb_Zxr
        {
            // Consultant name in the tender category.
            get
            {
                string key = "招标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zb_Zxr");
                return value;
            }

            set
            {
                // Screened before storage like every free-text name field in this category.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标信息", "Zb_Zxr", value);
            }
        }

        /// <summary>
        /// 咨询人法定代表人
        /// </summary>
        [CategoryAttribute("招标信息"), DisplayName("咨询人法定代表人或其授权人"), Description("咨询人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(7)]

        public string Zb_ZxrDb
        {
            get
            {
                string key = "招标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zb_ZxrDb");
                return value;
            }

            set
            {
                // Rejected text leaves the consultant representative unchanged.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标信息", "Zb_ZxrDb", value);
            }
        }

        /// <summary>
        /// 编制人
        /// </summary>
        [CategoryAttribute("招标信息"), DisplayName("编制人"), Description("编制人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(9)]

        public string Zb_Bzr
        {
            get
            {
                // Reads the compiler's name from 招标信息, not from the Zbkz_ or Tb_ entries.
                string key = "招标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zb_Bzr");
                return value;
            }

            set
            {
                // Screened with the file-name rule before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标信息", "Zb_Bzr", value);
            }
        }

        ///<summary>
        ///复核人
        ///</summary>
        [CategoryAttribute("招标信息"), DisplayName("复核人"), Description("复核人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(11)]

        public string Zb_Fhr
        {
            get
            {
                string key = "招标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zb_Fhr");
                return value;
            }

            set
            {
                // Reviewer names get the same screening as the compiler.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标信息", "Zb_Fhr", value);
            }
        }

        ///<summary>
        ///编制日期
        ///</summary>
        [CategoryAttribute("招标信息"), DisplayName("编制日期"), Description("编制日期")]
        [SortOrderAttribute(13)]

        public DateTime Zb_BzRq
        {
            get
            {
                string key = "招标信息";
                // Fetches the stored date text for the 招标信息 compile date.
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zb_BzRq");
                DateTime ports;
                // TryParse runs under the current culture; the parsed result itself is not used,
                // only whether parsing succeeded.
                bool isValid = DateTime.TryParse(value, out ports);
                // Missing, empty or unparsable text is replaced by today's date in short form, so
                // an empty entry read on some day yields that day at midnight. Nothing is written
                // back, so the shown date keeps following the clock until the property is set.
                if (isValid == false || value == null || value == "") value = System.DateTime.Now.ToShortDateString();
                // The getter also pushes the date into the shared ModelBase.XmInfo, so just
                // reading this field updates XmInfo.Zb_BzRq.
                ModelBase.XmInfo.Zb_BzRq = DateTime.Parse(value);//取日期
                // Parses text that either passed TryParse above or came from ToShortDateString
                // under the same culture.
                return DateTime.Parse(value);
            }

            set
            {

                // ToShortDateString drops the time of day, so a stored value reads back as
                // midnight of the same day.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标信息", "Zb_BzRq", value.ToShortDateString());
                ModelBase.XmInfo.Zb_BzRq = value;//日期传给XmInfo类
            }
        }

        ///<summary>
        ///复核日期
        ///</summary>
        [CategoryAttribute("招标信息"), DisplayName("复核日期"), Description("复核日期")]
        [SortOrderAttribute(15)]

        public DateTime Zb_FhRq
        {
            get
            {
                string key = "招标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zb_FhRq");
                DateTime ports;
                bool isValid = DateTime.TryParse(value, out ports);
                // Same fallback to today's date as Zb_BzRq, but XmInfo is not touched here.
                if (isValid == false || value == null || value == "") value = System.DateTime.Now.ToShortDateString();
                return DateTime.Parse(value);
            }

            set
            {

                // Only the date part is stored, in the current culture's short format.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标信息", "Zb_FhRq", value.ToShortDateString());
            }
        }
        #endregion

        #region 招标控制信息

        /// <summary>
        /// 招标人
        /// </summary>
        [CategoryAttribute("招标控制信息"), DisplayName("招标人"), Description("招标人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(1)]

        public string Zbkz_Zbr
        {
            get
            {
                // Control-price tender fields use the 招标控制信息 key and a Zbkz_ Bm, separate from
                // 招标信息.
                string key = "招标控制信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zbkz_Zbr");
                return value;
            }

            set
            {
                // Rejected names leave the stored value unchanged, as in the other categories.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标控制信息", "Zbkz_Zbr", value);
            }
        }

        /// <summary>
        /// 招标人法定代表人
        /// </summary>
        [CategoryAttribute("招标控制信息"), DisplayName("招标人法定代表人或其授权人"), Description("招标人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(3)]

        public string Zbkz_ZbrDb
        {
            get
            {
                string key = "招标控制信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zbkz_ZbrDb");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标控制信息", "Zbkz_ZbrDb", value);
            }
        }

        /// <summary>
        /// 咨询人
        /// </summary>
        [CategoryAttribute("招标控制信息"), DisplayName("咨询人"), Description("咨询人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(5)]

        public string Zbkz_Zxr
        {
            get
            {
                string key = "招标控制信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zbkz_Zxr");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标控制信息", "Zbkz_Zxr", value);
            }
        }

        /// <summary>
        /// 咨询人法定代表人
        /// </summary>
        [CategoryAttribute("招标控制信息"), DisplayName("咨询人法定代表人或其授权人"), Description("咨询人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(7)]

        public string Zbkz_ZxrDb
        {
            get
            {
                string key = "招标控制信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zbkz_ZxrDb");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标控制信息", "Zbkz_ZxrDb", value);
            }
        }

        /// <summary>
        /// 编制人
        /// </summary>
        [CategoryAttribute("招标控制信息"), DisplayName("编制人"), Description("编制人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(9)]

        public string Zbkz_Bzr
        {
            get
            {
                string key = "招标控制信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zbkz_Bzr");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标控制信息", "Zbkz_Bzr", value);
            }
        }

        ///<summary>
        ///复核人
        ///</summary>
        [CategoryAttribute("招标控制信息"), DisplayName("复核人"), Description("复核人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(11)]

        public string Zbkz_Fhr
        {
            get
            {
                string key = "招标控制信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zbkz_Fhr");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标控制信息", "Zbkz_Fhr", value);
            }
        }

        ///<summary>
        ///编制日期
        ///</summary>
        [CategoryAttribute("招标控制信息"), DisplayName("编制日期"), Description("编制日期")]
        [SortOrderAttribute(13)]

        public DateTime Zbkz_BzRq
        {
            get
            {
                string key = "招标控制信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zbkz_BzRq");
                DateTime ports;
                bool isValid = DateTime.TryParse(value, out ports);
                // An unset or unreadable control compile date shows today's date without storing
                // it.
                if (isValid == false || value == null || value == "") value = System.DateTime.Now.ToShortDateString();
                return DateTime.Parse(value);
            }

            set
            {

                // Stored as a short date text; any time of day is lost.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标控制信息", "Zbkz_BzRq", value.ToShortDateString());
            }
        }

        ///<summary>
        ///复核日期
        ///</summary>
        [CategoryAttribute("招标控制信息"), DisplayName("复核日期"), Description("复核日期")]
        [SortOrderAttribute(15)]

        public DateTime Zbkz_FhRq
        {
            get
            {
                string key = "招标控制信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zbkz_FhRq");
                DateTime ports;
                bool isValid = DateTime.TryParse(value, out ports);
                // Same today's-date fallback for the review date.
                if (isValid == false || value == null || value == "") value = System.DateTime.Now.ToShortDateString();
                return DateTime.Parse(value);
            }

            set
            {

                // Stores the short date text under Zbkz_FhRq.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招标控制信息", "Zbkz_FhRq", value.ToShortDateString());
            }
        }
        #endregion

        #region 投标信息

        //t1
        /// <summary>
        /// 招标人
        /// </summary>
        [CategoryAttribute("投标信息"), DisplayName("招标人"), Description("招标人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(1)]
        public string Tb_Zbr
        {
            get
            {
                // Bid-side fields use the 投标信息 key; Tb_Zbr and Zb_Zbr are different entries even
                // though both are labelled as tenderee.
                string key = "投标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Tb_Zbr");
                return value;
            }

            set
            {
                // Screened with the file-name rule before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "投标信息", "Tb_Zbr", value);
            }
        }

        //t3
        /// <summary>
        /// 投标人
        /// </summary>
        [CategoryAttribute("投标信息"), DisplayName("投标人"), Description("投标人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(3)]
        public string Tbr
        {
            get
            {
                string key = "投标信息";
                // Bidder name. Bm Tbr has no prefix, unlike the other bid fields.
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Tbr");
                return value;
            }

            set
            {
                // Rejected text is dropped, and the old bidder name stays.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "投标信息", "Tbr", value);
            }
        }

        //t5
        /// <summary>
        /// 投标人法定代表人
        /// </summary>
        [CategoryAttribute("投标信息"), DisplayName("投标人法定代表人或其授权人"), Description("投标人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(5)]
        public string TbrDb
        {
            get
            {
                string key = "投标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "TbrDb");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "投标信息", "TbrDb", value);
            }
        }

        /// <summary>
        /// 编制人
        /// </summary>
        [CategoryAttribute("投标信息"), DisplayName("编制人"), Description("编制人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(7)]
        public string Tb_Bzr
        {
            get
            {
                string key = "投标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Tb_Bzr");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "投标信息", "Tb_Bzr", value);
            }
        }

        ///<summary>
        ///编制日期
        ///</summary>
        [CategoryAttribute("投标信息"), DisplayName("编制日期"), Description("编制日期")]
        [SortOrderAttribute(9)]
        public DateTime Tb_BzRq
        {
            get
            {
                string key = "投标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Tb_BzRq");
                DateTime ports;
                bool isValid = DateTime.TryParse(value, out ports);
                // Falls back to today's date on read when the stored text is missing or
                // unparsable.
                if (isValid == false || value == null || value == "") value = System.DateTime.Now.ToShortDateString();
                return DateTime.Parse(value);
            }

            set
            {

                // Stores only the date part in short format.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "投标信息", "Tb_BzRq", value.ToShortDateString());
            }
        }


        //t7
        /// <summary>
        /// 招标代理费
        /// </summary>
        [CategoryAttribute("投标信息"), DisplayName("招标代理费")]
        [SortOrderAttribute(11)]
        [Description("招标代理费数值范围：0~999999999999.999")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        public double Tb_Zbdlf
        {
            get
            {
                string key = "投标信息";
                // Reads the agency fee text from 投标信息.
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Tb_Zbdlf");
                // TryParse writes 0 into tb_zbdlf when the text is missing or unparsable, so the
                // fee shows as 0.
                double.TryParse(value, out tb_zbdlf);
                return Math.Round(tb_zbdlf, 2);
            }

            set
            {
                // Field and stored text both use the two-place rounded value. For example,
                // 5000.999 becomes 5001 and is stored as the text 5001.
                tb_zbdlf = Math.Round(value, 2);
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "投标信息", "Tb_Zbdlf", Math.Round(value, 2).ToString());
            }
        }
        #endregion

        #region 结算信息

        //js1
        /// <summary>
        /// 中标价
        /// </summary>
        [CategoryAttribute("结算信息"), DisplayName("中标价"), Description("中标价"), ReadOnly(true)]
        [SortOrderAttribute(1)]
        public double Zbj
        {

            get
            {
                // Only when the clicked item is a Project is the winning bid price refreshed from
                // its Dhje, rounded to two places. For any other item, the cached field zbj from
                // an earlier read or set is returned, and the property dictionary is not
                // consulted.
                if ((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem is Alvorio.Provice.ZenbeNo.ViewModel.Project)
                {
                    Alvorio.Provice.ZenbeNo.ViewModel.Project proj = (System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem as Alvorio.Provice.ZenbeNo.ViewModel.Project;
                    zbj = Math.Round(proj.Dhje, 2);
                }
                return zbj;
            }

            set
            {
                // The setter updates the backing field and the label text in V_XmView1 but writes
                // nothing to the dictionary. For example, 1000.456 is shown as 中标价：1000.46.
                zbj = Math.Round(value, 2);
                (System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_XmView1.Zbj.Text = "中标价：" + zbj;
            }
        }

        /// <summary>
        /// 结算价
        /// </summary>
        [CategoryAttribute("结算信息"), DisplayName("结算价"), Description("结算价"), ReadOnly(true)]
        [SortOrderAttribute(3)]
        public double Jsj
        {

            get
            {
                string key = "结算信息";
                // Reads the settlement price text from 结算信息.
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Jsj");
                // Unlike the other money fields, no rounding is applied on read; the parsed value,
                // or 0 on failure, is returned as is.
                double.TryParse(value, out jsj);
                return jsj;
            }

            set
            {
                // Rounded to two places on write, so values set through this property never carry
                // more than two decimals in the text.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Jsj", Math.Round(value, 2) + "");
            }
        }

        //js2
        /// <summary>
        /// 招标控制价
        /// </summary>
        [Editor(typeof(MyDoublePropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        [CategoryAttribute("结算信息"), DisplayName("招标控制价"), Description("招标控制价数值范围：0~999999999999.999")]
        [SortOrderAttribute(4)]
        public double Zbkzj
        {

            get
            {
                string key = "结算信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zbkzj");
                // Parsing failure leaves 0 in zbkzj.
                double.TryParse(value, out zbkzj);
                // Rounded to two places on read as well as on write.
                return Math.Round(zbkzj, 2);
            }

            set
            {
                // The backing field is updated along with the stored text, both from the same
                // rounded value.
                zbkzj = Math.Round(value, 2);
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Zbkzj", Math.Round(value, 2).ToString());
            }
        }

        /// <summary>
        /// Contract type is ReadOnly in the grid and passes text through without screening or
        /// default.
        /// </summary>
        [SortOrderAttribute(5)]
        [Description("合同类型"), DisplayName("合同类型"), ReadOnly(true)]
        [CategoryAttribute("结算信息")]
        public string Htlx
        {
            get
            {
                string key = "结算信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Htlx");
                return value;
            }

            set
            {

                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Htlx", value);
            }
        }


        //js4
        /// <summary>
        /// 工程质量
        /// </summary>
        [CategoryAttribute("结算信息"), DisplayName("工程质量"), Description("工程质量不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(7)]
        public string Gczl
        {

            get
            {
                string key = "结算信息";
                // Quality text from 结算信息, null when missing.
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Gczl");
                return value;
            }

            set
            {
                // Screened before storing even though it describes quality rather than a name.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Gczl", value);
            }
        }

        //js5
        /// <summary>
        /// 工程质保金    
        /// </summary>
        [Editor(typeof(MyDoublePropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        [CategoryAttribute("结算信息"), DisplayName("工程质保金"), Description("工程质保金数值范围：0~999999999999.999")]
        [SortOrderAttribute(9)]
        public double Gczbj
        {

            get
            {
                string key = "结算信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Gczbj");
                // Missing or unparsable text gives 0 through TryParse.
                double.TryParse(value, out gczbj);
                return Math.Round(gczbj, 2);
            }

            set
            {
                // Both the field and the text are set from the two-place rounded value.
                gczbj = Math.Round(value, 2);
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Gczbj", Math.Round(value, 2).ToString());
            }
        }


        /// <summary>
        /// 工期（天）
        /// </summary>
        [CategoryAttribute("结算信息")]
        [SortOrderAttribute(11), DisplayName("工期（天）")]
        [Editor(typeof(MyInt32PropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        [Description("工期数值范围：0~999999999")]
        public int Js_Gq
        {
            get
            {
                string key = "结算信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Js_Gq");
                // int.TryParse leaves js_gq at 0 when the text is missing or not a whole number.
                // For example, a stored 12.5 reads as 0, not 12.
                int.TryParse(value, out js_gq);
                return js_gq;
            }

            set
            {
                // Keeps the int field and the stored text in step; value + "" formats the whole
                // number, so no rounding is involved.
                js_gq = value;
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Js_Gq", value + "");
            }
        }

        //js7
        /// <summary>
        /// 发包人
        /// </summary>
        [CategoryAttribute("结算信息"), DisplayName("发包人"), Description("发包人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(13)]
        public string Fbr
        {

            get
            {
                string key = "结算信息";
                // Employer name in the settlement category.
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Fbr");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Fbr", value);
            }
        }

        //js9
        /// <summary>
        /// 发包人法定代表人
        /// </summary>
        [CategoryAttribute("结算信息"), DisplayName("发包人法定代表人或其授权人"), Description("发包人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(15)]
        public string FbrDb
        {

            get
            {
                string key = "结算信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "FbrDb");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "FbrDb", value);
            }
        }

        //js11
        /// <summary>
        /// 咨询人
        /// </summary>
        [CategoryAttribute("结算信息"), DisplayName("咨询人"), Description("咨询人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(17)]
        public string Js_Zxr
        {

            get
            {
                string key = "结算信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Js_Zxr");
                return value;
            }

            set
            {
                // Settlement consultant, separate from Zb_Zxr and Zbkz_Zxr.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Js_Zxr", value);
            }
        }

        //js13
        /// <summary>
        /// 咨询人法定代表人
        /// </summary>
        [CategoryAttribute("结算信息"), DisplayName("咨询人法定代表人或其授权人"), Description("咨询人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(19)]
        public string Js_ZxrDb
        {

            get
            {
                string key = "结算信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Js_ZxrDb");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Js_ZxrDb", value);
            }
        }

        //js15
        /// <summary>
        /// 承包人
        /// </summary>
        [CategoryAttribute("结算信息"), DisplayName("承包人"), Description("承包人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(21)]
        public string Cbr
        {

            get
            {
                string key = "结算信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Cbr");
                return value;
            }

            set
            {
                // Contractor name, stored only in 结算信息.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Cbr", value);
            }
        }

        //js17
        /// <summary>
        /// 承包人法定代表人
        /// </summary>
        [CategoryAttribute("结算信息"), DisplayName("承包人法定代表人或其授权人"), Description("承包人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(23)]
        public string CbrDb
        {

            get
            {
                string key = "结算信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "CbrDb");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "CbrDb", value);
            }
        }

        //js19
        /// <summary>
        /// 编制人
        /// </summary>
        [CategoryAttribute("结算信息"), DisplayName("编制人"), Description("编制人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(25)]
        public string Js_Bzr
        {

            get
            {
                string key = "结算信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Js_Bzr");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Js_Bzr", value);
            }
        }

        //js21
        /// <summary>
        /// 复核人
        /// </summary>
        [CategoryAttribute("结算信息"), DisplayName("复核人"), Description("复核人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(27)]
        public string Js_Fhr
        {

            get
            {
                string key = "结算信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Js_Fhr");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Js_Fhr", value);
            }
        }

        //js23
        /// <summary>
        /// 编制日期
        /// </summary>
        [CategoryAttribute("结算信息"), DisplayName("编制日期"), Description("编制日期")]
        [SortOrderAttribute(29)]
        public DateTime Js_BzRq
        {

            get
            {
                string key = "结算信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Js_BzRq");
                DateTime ports;
                bool isValid = DateTime.TryParse(value, out ports);
                // Unset settlement compile date falls back to today on read without being stored.
                if (isValid == false || value == null || value == "") value = System.DateTime.Now.ToShortDateString();
                return DateTime.Parse(value);
            }

            set
            {

                // Stores the short date text under Js_BzRq.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Js_BzRq", value.ToShortDateString());
            }
        }

        //js25
        /// <summary>
        /// 复核日期
        /// </summary>
        [CategoryAttribute("结算信息"), DisplayName("复核日期"), Description("复核日期")]
        [SortOrderAttribute(31)]
        public DateTime Js_FhRq
        {

            get
            {
                string key = "结算信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Js_FhRq");
                DateTime ports;
                bool isValid = DateTime.TryParse(value, out ports);
                // Same today's-date fallback for the settlement review date.
                if (isValid == false || value == null || value == "") value = System.DateTime.Now.ToShortDateString();
                return DateTime.Parse(value);
            }

            set
            {

                // Only the date part is stored.
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "结算信息", "Js_FhRq", value.ToShortDateString());
            }
        }
        #endregion

        #region 招投标信息

        ///<summary>
        ///工期
        ///</summary>
        [CategoryAttribute("招投标信息"), SortOrderAttribute(1), DisplayName("工期")]
        [Editor(typeof(MyInt32PropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        [Description("工期数值范围：0~999999999")]
        public int Gq
        {
            get
            {
                string key = "招投标信息";
                // Duration in 招投标信息, kept apart from Js_Gq, which lives in 结算信息 with its own
                // field.
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Gq");
                // Non-integer or missing text reads as 0, as in Js_Gq.
                int.TryParse(value, out gq);
                return gq;
            }

            set
            {
                // Field gq and the stored text are updated together from the same int.
                gq = value;
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招投标信息", "Gq", value + "");
            }
        }

        ///<summary>
        ///质量承诺
        ///</summary>
        [CategoryAttribute("招投标信息"), DisplayName("质量承诺"), Description("质量承诺不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(3)]
        public string Zlcn
        {
            get
            {
                string key = "招投标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Zlcn");
                return value;
            }

            set
            {
                // Screened before storing.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招投标信息", "Zlcn", value);
            }
        }

        /// <summary>
        /// 保证金
        /// </summary>
        [CategoryAttribute("招投标信息"), DisplayName("保证金"), Description("保证金数值范围：0~999999999999.999")]
        [SortOrderAttribute(5)]
        [Editor(typeof(MyDoublePropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        public double Bzj
        {
            get
            {
                string key = "招投标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Bzj");
                // Missing or unparsable deposit text reads as 0.
                double.TryParse(value, out bzj);
                return Math.Round(bzj, 2);
            }

            set
            {
                // Field and stored text both take the two-place rounded deposit. For example,
                // 20000.004 becomes 20000.
                bzj = Math.Round(value, 2);
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招投标信息", "Bzj", Math.Round(value, 2).ToString());
            }
        }

        /// <summary>
        /// 担保类型
        /// </summary>
        [CategoryAttribute("招投标信息"), DisplayName("担保类型"), Description("担保类型不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(7)]
        public string Dblx
        {
            get
            {
                string key = "招投标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Dblx");
                return value;
            }

            set
            {
                // Guarantee type is free text with the file-name screen; no list of allowed types
                // is enforced.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招投标信息", "Dblx", value);
            }
        }

        ///<summary>
        ///项目经理
        ///</summary>
        [CategoryAttribute("招投标信息"), DisplayName("项目经理"), Description("项目经理不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrderAttribute(9)]
        public string Xmjl
        {
            get
            {
                string key = "招投标信息";
                string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, "Xmjl");
                return value;
            }

            set
            {
                // Project manager name, screened like the other names before storing; rejected
                // text leaves the old value.
                bool isValid = FileHelper.IsFileNameValid(value);
                if (isValid == false) return;//不作修改
                SetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, "招投标信息", "Xmjl", value);
            }
        }
        #endregion
    };
}
