/*
 * Holds a project's descriptive, bidding, tender-control, settlement and calculation-precision
 * settings as properties. Their Category, SortOrder, DisplayName and Description attributes, plus
 * the class-level CategorySortOrder list, arrange them into seven groups in an ActiproSoftware
 * property grid, with 项目概况 first and 计算精度 last. GetValue and SetValue reach most of these
 * properties through a string key equal to the property name. They turn each value into text and
 * parse text back into the property's type, so callers can read and write fields without naming
 * them in code. The property setters only store the value and check nothing, so every conversion
 * rule lives in those two methods.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using ActiproSoftware.Windows.Controls.PropertyGrid.Editors;
using System.ComponentModel;
using Alvorio.WPF.ZaoJia.Model;
namespace Alvorio.WPF.ZaoJia.ViewModel.Gcxx
{
    using Alvorio.WPF.ZaoJia.ViewModel.Resources.Sorting;
    using Alvorio.WPF.ZaoJia.Model;
    /// <summary>
    /// 项目信息
    /// </summary>
    [CategorySortOrder("投标信息", 4), CategorySortOrder("计算精度", 7), CategorySortOrder("招标信息", 2), CategorySortOrder("招标控制信息", 3), CategorySortOrder("项目概况", 1), CategorySortOrder("招投标信息", 6), CategorySortOrder("结算信息", 5)]
    public class ItemInfoRecord : ModelBase
    {
        /// <summary>
        /// Maps a string key to a list of _Property objects. It is a public, mutable field that
        /// this class never creates, so it is null until something assigns it; code that reads it
        /// must check for null or run after that assignment.
        /// </summary>
        public Dictionary<string, List<_Property>> DicProperty;
        /// <summary>
        /// String-to-string map that is also public and left null by this class. Neither GetValue
        /// nor SetValue touches it, so precision values written through SetValue are not recorded
        /// here.
        /// </summary>
        public Dictionary<string, string> DicPrecisionChange;
        /// <summary>
        /// Returns the named property as text, or null. String properties come back exactly as
        /// stored, including null; double, int and enum properties go through ToString(). A null
        /// result can mean an unknown key or a string property that holds null, and the caller
        /// cannot tell these apart.
        /// </summary>
        public string GetValue(string key, string bm)
        {
            // The keys are matched with string equality, which is ordinal and case-sensitive, so
            // "xmbh" does not match "XmBh". The chain is tested top to bottom, so "PreJe" is
            // compared with every earlier key before it matches. A new property needs a branch
            // here and a matching branch in SetValue, or it cannot be reached by key.
            if(key == "XmBh")
            {
                return this.XmBh;
            }
            else if(key == "XmMc")
            {
                return this.XmMc;
            }
            else if(key == "Jsdw")
            {
                return this.Jsdw;
            }
            else if(key == "Jzmj")
            {
                // Numbers are formatted with the thread's current culture. A Jzmj of 1250.5 gives
                // "1250.5" under an English culture but "1250,5" under a culture that uses a comma
                // as the decimal separator. SetValue parses with that same culture, so the text
                // round-trips only while the culture stays the same.
                return this.Jzmj.ToString();
            }
            else if(key == "Jjff")
            {
                // Enum values come back as their member name, which is a form Enum.Parse in
                // SetValue accepts. A value with no named member comes back as its number, and
                // Enum.Parse accepts that too.
                return this.Jjff.ToString();
            }
            else if(key == "ReadOnlyCzzt")
            {
                // ReadOnlyCzzt and Czzt are separate properties of different enum types that share
                // the display name 操作状态. A caller must pick the key that matches the type it
                // expects.
                return this.ReadOnlyCzzt.ToString();
            }
            else if(key == "Czzt")
            {
                return this.Czzt.ToString();
            }
            else if(key == "CalMode")
            {
                // CalMode and Czzt are both editable enums; their text form is the member name, so
                // the strings stored or compared by callers must use the same spelling and case as
                // the enum members.
                return this.CalMode.ToString();
            }
            else if(key == "JiaoshenXx")
            {
                return this.JiaoshenXx;
            }
            else if(key == "Zsm")
            {
                return this.Zsm;
            }
            else if(key == "Zb_Zbr")
            {
                return this.Zb_Zbr;
            }
            else if(key == "Zb_ZbrDb")
            {
                return this.Zb_ZbrDb;
            }
            else if(key == "Zb_Zxr")
            {
                return this.Zb_Zxr;
            }
            else if(key == "Zb_ZxrDb")
            {
                return this.Zb_ZxrDb;
            }
            else if(key == "Zb_Bzr")
            {
                return this.Zb_Bzr;
            }
            else if(key == "Zb_Fhr")
            {
                return this.Zb_Fhr;
            }
            else if(key == "Zb_BzRq")
            {
                return this.Zb_BzRq;
            }
            else if(key == "Zb_FhRq")
            {
                return this.Zb_FhRq;
            }
            else if(key == "Zbkz_Zbr")
            {
                return this.Zbkz_Zbr;
            }
            else if(key == "Zbkz_ZbrDb")
            {
                return this.Zbkz_ZbrDb;
            }
            else if(key == "Zbkz_Zxr")
            {
                return this.Zbkz_Zxr;
            }
            else if(key == "Zbkz_ZxrDb")
            {
                return this.Zbkz_ZxrDb;
            }
            else if(key == "Zbkz_Bzr")
            {
                return this.Zbkz_Bzr;
            }
            else if(key == "Zbkz_Fhr")
            {
                return this.Zbkz_Fhr;
            }
            else if(key == "Zbkz_BzRq")
            {
                return this.Zbkz_BzRq;
            }
            else if(key == "Zbkz_FhRq")
            {
                return this.Zbkz_FhRq;
            }
            else if(key == "Tb_Zbr")
            {
                return this.Tb_Zbr;
            }
            else if(key == "Tbr")
            {
                return this.Tbr;
            }
            else if(key == "TbrDb")
            {
                return this.TbrDb;
            }
            else if(key == "Tb_Bzr")
            {
                return this.Tb_Bzr;
            }
            else if(key == "Tb_BzRq")
            {
                return this.Tb_BzRq;
            }
            else if(key == "Tb_Zbdlf")
            {
                // Tb_Zbdlf is the only numeric property in the 投标信息 group. Like every double here,
                // it is formatted through ToString with the current culture.
                return this.Tb_Zbdlf.ToString();
            }
            else if(key == "Zbj")
            {
                return this.Zbj.ToString();
            }
            else if(key == "Jsj")
            {
                return this.Jsj.ToString();
            }
            else if(key == "Zbkzj")
            {
                return this.Zbkzj.ToString();
            }
            else if(key == "Gczl")
            {
                return this.Gczl;
            }
            else if(key == "Gczbj")
            {
                return this.Gczbj.ToString();
            }
            else if(key == "Js_Gq")
            {
                // Js_Gq and Gq are distinct int properties, both displayed as 工期 but in the 结算信息
                // and 招投标信息 groups; the key alone decides which one is read.
                return this.Js_Gq.ToString();
            }
            else if(key == "Fbr")
            {
                return this.Fbr;
            }
            else if(key == "FbrDb")
            {
                return this.FbrDb;
            }
            else if(key == "Js_Zxr")
            {
                return this.Js_Zxr;
            }
            else if(key == "Js_ZxrDb")
            {
                return this.Js_ZxrDb;
            }
            else if(key == "Cbr")
            {
                return this.Cbr;
            }
            else if(key == "CbrDb")
            {
                return this.CbrDb;
            }
            else if(key == "Js_Bzr")
            {
                return this.Js_Bzr;
            }
            else if(key == "Js_Fhr")
            {
                return this.Js_Fhr;
            }
            else if(key == "Js_BzRq")
            {
                return this.Js_BzRq;
            }
            else if(key == "Js_FhRq")
            {
                return this.Js_FhRq;
            }
            else if(key == "Gq")
            {
                return this.Gq.ToString();
            }
            else if(key == "Zlcn")
            {
                return this.Zlcn;
            }
            else if(key == "Bzj")
            {
                return this.Bzj.ToString();
            }
            else if(key == "Dblx")
            {
                return this.Dblx;
            }
            else if(key == "Xmjl")
            {
                return this.Xmjl;
            }
            else if(key == "ResetPrecision")
            {
                // ResetPrecision is a plain string and is returned unchanged; reading it performs
                // no precision action.
                return this.ResetPrecision;
            }
            else if(key == "PreDejs")
            {
                // The precision settings from here to the end of the chain are ints, so each comes
                // back as a whole-number string such as "2" or "0".
                return this.PreDejs.ToString();
            }
            else if(key == "PreQdfbjs")
            {
                return this.PreQdfbjs.ToString();
            }
            else if(key == "PreQdfbzhhj")
            {
                return this.PreQdfbzhhj.ToString();
            }
            else if(key == "PreZCHj")
            {
                return this.PreZCHj.ToString();
            }
            else if(key == "PreZCXhj")
            {
                return this.PreZCXhj.ToString();
            }
            else if(key == "PreZgr")
            {
                return this.PreZgr.ToString();
            }
            else if(key == "PreBL")
            {
                return this.PreBL.ToString();
            }
            else if(key == "PreQtxm")
            {
                return this.PreQtxm.ToString();
            }
            else if(key == "PrePercent")
            {
                return this.PrePercent.ToString();
            }
            else if(key == "PreJsjs")
            {
                return this.PreJsjs.ToString();
            }
            else if(key == "PreJe")
            {
                return this.PreJe.ToString();
            }
            // Reached for any key that matched no branch. This includes the names of IsJiaoshen
            // and YgzJsfs, which have no branch in this method.
            return null;
        }
        /// <summary>
        /// Writes text into the named property after converting it to that property's type. It
        /// returns true whenever no exception occurs, including when the key matches nothing and
        /// nothing is written, so the result does not show whether a property changed. Conversion
        /// errors are not caught. Bad numeric text throws FormatException, an int out of range
        /// throws OverflowException, and an unknown enum name throws ArgumentException, and in each
        /// case the property keeps its old value. A null value throws for every numeric or enum
        /// key.
        /// </summary>
        public bool SetValue(string key, string bm, string value)
        {
            if(key == "XmBh")
            {
                // Converting a string to string returns the same text, and a null value stays
                // null. String properties therefore accept any text, including empty text and the
                // characters their Descriptions exclude.
                this.XmBh = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "XmMc")
            {
                // XmMc takes whatever text arrives, even though its Description marks it as
                // required; an empty string or null is stored as is.
                this.XmMc = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Jsdw")
            {
                this.Jsdw = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Jzmj")
            {
                // Parsing uses the current culture and allows thousands separators, so under an
                // English culture "1,250.5" sets Jzmj to 1250.5. Empty text throws FormatException
                // and null throws InvalidCastException. No range check runs, so a value outside
                // the Description's range, such as -1, is stored.
                this.Jzmj = (double)Convert.ChangeType(value, typeof(double));

            }
            else if(key == "Jjff")
            {
                // This Enum.Parse overload is case-sensitive and accepts either a member name or a
                // numeric string. For example, "1" is stored as the member whose value is 1, or as
                // an unnamed value of 1 if no member has it.
                this.Jjff = (EnumJJFF)Enum.Parse(typeof(EnumJJFF), value);

            }
            else if(key == "ReadOnlyCzzt")
            {
                // ReadOnly(true) only affects editors such as the property grid. This branch still
                // assigns ReadOnlyCzzt, and later branches do the same for the read-only Zbj and
                // Jsj.
                this.ReadOnlyCzzt = (OperationStateEnum)Enum.Parse(typeof(OperationStateEnum), value);

            }
            else if(key == "Czzt")
            {
                this.Czzt = (MyEnumCzzt)Enum.Parse(typeof(MyEnumCzzt), value);

            }
            else if(key == "CalMode")
            {
                this.CalMode = (MyEnumCalMode)Enum.Parse(typeof(MyEnumCalMode), value);

            }
            else if(key == "JiaoshenXx")
            {
                this.JiaoshenXx = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zsm")
            {
                this.Zsm = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zb_Zbr")
            {
                // The three 招标人 keys Zb_Zbr, Zbkz_Zbr and Tb_Zbr write to separate properties, so
                // setting one leaves the other two unchanged.
                this.Zb_Zbr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zb_ZbrDb")
            {
                this.Zb_ZbrDb = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zb_Zxr")
            {
                this.Zb_Zxr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zb_ZxrDb")
            {
                this.Zb_ZxrDb = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zb_Bzr")
            {
                this.Zb_Bzr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zb_Fhr")
            {
                this.Zb_Fhr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zb_BzRq")
            {
                // Dates are stored as text with no parsing, so "2020-01-01" and any other string
                // are kept exactly as given.
                this.Zb_BzRq = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zb_FhRq")
            {
                this.Zb_FhRq = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zbkz_Zbr")
            {
                this.Zbkz_Zbr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zbkz_ZbrDb")
            {
                this.Zbkz_ZbrDb = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zbkz_Zxr")
            {
                this.Zbkz_Zxr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zbkz_ZxrDb")
            {
                this.Zbkz_ZxrDb = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zbkz_Bzr")
            {
                this.Zbkz_Bzr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zbkz_Fhr")
            {
                this.Zbkz_Fhr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zbkz_BzRq")
            {
                this.Zbkz_BzRq = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Zbkz_FhRq")
            {
                this.Zbkz_FhRq = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Tb_Zbr")
            {
                this.Tb_Zbr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Tbr")
            {
                this.Tbr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "TbrDb")
            {
                this.TbrDb = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Tb_Bzr")
            {
                this.Tb_Bzr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Tb_BzRq")
            {
                this.Tb_BzRq = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Tb_Zbdlf")
            {
                this.Tb_Zbdlf = (double)Convert.ChangeType(value, typeof(double));

            }
            else if(key == "Zbj")
            {
                this.Zbj = (double)Convert.ChangeType(value, typeof(double));

            }
            else if(key == "Jsj")
            {
                this.Jsj = (double)Convert.ChangeType(value, typeof(double));

            }
            else if(key == "Zbkzj")
            {
                this.Zbkzj = (double)Convert.ChangeType(value, typeof(double));

            }
            else if(key == "Gczl")
            {
                // Gczl is a string even though it sits among the numeric 结算信息 values, so it goes
                // through the plain string conversion rather than double parsing.
                this.Gczl = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Gczbj")
            {
                this.Gczbj = (double)Convert.ChangeType(value, typeof(double));

            }
            else if(key == "Js_Gq")
            {
                // Int parsing accepts only whole numbers. "30" gives 30, while "30.5" throws
                // FormatException and "3000000000" throws OverflowException.
                this.Js_Gq = (int)Convert.ChangeType(value, typeof(int));

            }
            else if(key == "Fbr")
            {
                this.Fbr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "FbrDb")
            {
                this.FbrDb = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Js_Zxr")
            {
                this.Js_Zxr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Js_ZxrDb")
            {
                this.Js_ZxrDb = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Cbr")
            {
                this.Cbr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "CbrDb")
            {
                this.CbrDb = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Js_Bzr")
            {
                this.Js_Bzr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Js_Fhr")
            {
                this.Js_Fhr = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Js_BzRq")
            {
                this.Js_BzRq = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Js_FhRq")
            {
                this.Js_FhRq = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Gq")
            {
                // Gq follows the same int rules as Js_Gq but writes its own property.
                this.Gq = (int)Convert.ChangeType(value, typeof(int));

            }
            else if(key == "Zlcn")
            {
                this.Zlcn = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Bzj")
            {
                this.Bzj = (double)Convert.ChangeType(value, typeof(double));

            }
            else if(key == "Dblx")
            {
                this.Dblx = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "Xmjl")
            {
                this.Xmjl = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "ResetPrecision")
            {
                // Assigning ResetPrecision only stores the text; none of the precision values
                // below changes as a result.
                this.ResetPrecision = (string)Convert.ChangeType(value, typeof(string));

            }
            else if(key == "PreDejs")
            {
                // Precision settings are parsed as ints under the same rules as Js_Gq. SetValue
                // imposes no lower or upper bound, so a negative count such as "-1" is stored.
                this.PreDejs = (int)Convert.ChangeType(value, typeof(int));

            }
            else if(key == "PreQdfbjs")
            {
                this.PreQdfbjs = (int)Convert.ChangeType(value, typeof(int));

            }
            else if(key == "PreQdfbzhhj")
            {
                this.PreQdfbzhhj = (int)Convert.ChangeType(value, typeof(int));

            }
            else if(key == "PreZCHj")
            {
                this.PreZCHj = (int)Convert.ChangeType(value, typeof(int));

            }
            else if(key == "PreZCXhj")
            {
                this.PreZCXhj = (int)Convert.ChangeType(value, typeof(int));

            }
            else if(key == "PreZgr")
            {
                this.PreZgr = (int)Convert.ChangeType(value, typeof(int));

            }
            else if(key == "PreBL")
            {
                this.PreBL = (int)Convert.ChangeType(value, typeof(int));

            }
            else if(key == "PreQtxm")
            {
                this.PreQtxm = (int)Convert.ChangeType(value, typeof(int));

            }
            else if(key == "PrePercent")
            {
                this.PrePercent = (int)Convert.ChangeType(value, typeof(int));

            }
            else if(key == "PreJsjs")
            {
                this.PreJsjs = (int)Convert.ChangeType(value, typeof(int));

            }
            else if(key == "PreJe")
            {
                this.PreJe = (int)Convert.ChangeType(value, typeof(int));

            }

            // Reached after any branch or none. An exception in a conversion above skips this
            // line, so a true result never follows a failed parse.
            return true;
        }
        #region 项目概况
        /// <summary>
        /// Backing field for XmBh. It starts null, so GetValue("XmBh", ...) returns null until a
        /// value is set.
        /// </summary>
        private string _XmBh;
        /// <summary>
        /// 项目编号
        /// </summary>
        [Category("项目概况"), SortOrder(1), DisplayName("项目编号"), Description("项目编号必须填写，不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string XmBh
        {
            get { return _XmBh; }
            set
            {
                // The setter only stores the value. It does not enforce the required-field rule or
                // the excluded characters listed in the Description.
                _XmBh = value;
            }
        }

        private string _XmMc;
        /// <summary>
        /// 项目名称
        /// </summary>
        [Category("项目概况"), SortOrder(3), DisplayName("项目名称"), Description("项目名称必须填写，不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string XmMc
        {
            get { return _XmMc; }
            set
            {
                _XmMc = value;
            }
        }
        /// <summary>
        /// Jsdw has the same character rule in its Description as XmMc but is not marked required
        /// there; the setter treats both alike and checks neither.
        /// </summary>
        private string _Jsdw;
        /// <summary>
        /// 建设单位
        /// </summary>
        [Category("项目概况"), SortOrder(5), DisplayName("建设单位"), Description("建设单位不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Jsdw
        {
            get { return _Jsdw; }
            set
            {
                _Jsdw = value;
            }
        }
        /// <summary>
        /// 建筑面积
        /// </summary>
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor)), Category("项目概况"), SortOrder(7), DisplayName("建筑面积（m2）"), Description("建筑面积数值范围：0~999999999999.999")]
        public double Jzmj
        {
            // Auto-property that defaults to 0. This property does not check the 0 to
            // 999999999999.999 range in its Description; MyDoublePropertyEditor is attached only
            // for editing in the grid.
            get;
            set;
        }
        /// <summary>
        /// 计价方法
        /// </summary>
        [Category("项目概况"), SortOrder(9), DisplayName("计价方法"), Description("计价方法不可修改")]
        public EnumJJFF Jjff
        {
            // Unlike ReadOnlyCzzt, Jjff carries no ReadOnly attribute. Its "cannot be modified"
            // wording is only Description text, and SetValue can assign it.
            get;
            set;
        }
        /// <summary>
        /// 操作状态
        /// </summary>
        [ReadOnly(true), Category("项目概况"), SortOrder(10), DisplayName("操作状态"), Description("操作状态不可修改")]
        public OperationStateEnum ReadOnlyCzzt
        {
            // Marked ReadOnly(true) and placed at order 10, just before the editable Czzt at 11.
            // Both use the display name 操作状态 but hold different enum types.
            get;
            set;
        }
        /// <summary>
        /// 操作状态
        /// </summary>
        [Category("项目概况"), SortOrder(11), DisplayName("操作状态"), Description("操作状态")]
        public MyEnumCzzt Czzt
        {
            // Czzt is the editable one of the two 操作状态 entries. Its value is independent of
            // ReadOnlyCzzt, and nothing here keeps the two in step.
            get;
            set;
        }
        /// <summary>
        /// 计税方式
        /// </summary>
        [ReadOnly(true), Category("项目概况"), SortOrder(12), DisplayName("计税方式"), Description("计税方式不可修改")]
        public MyEnumYgzJsfs YgzJsfs
        {
            // YgzJsfs has no key in GetValue or SetValue, so it can only be read or written
            // through the property itself.
            get;
            set;
        }
        /// <summary>
        /// 计算方式
        /// </summary>
        [Category("项目概况"), SortOrder(13), DisplayName("计算方式"), Description("计算方式")]
        public MyEnumCalMode CalMode
        {
            get;
            set;
        }
        private string _IsJiaoshen;
        /// <summary>
        /// 校审状态
        /// </summary>
        [Category("项目概况"), SortOrder(15), DisplayName("校审状态"), Description("校审状态"), ReadOnly(true)]
        public string IsJiaoshen
        {
            // IsJiaoshen is read-only in the grid and, like YgzJsfs, has no key in GetValue or
            // SetValue.
            get { return _IsJiaoshen; }
            set
            {
                _IsJiaoshen = value;
            }
        }

        private string _JiaoshenXx;
        /// <summary>
        /// 校审意见
        /// </summary>
        [Category("项目概况"), SortOrder(17), DisplayName("校审意见"), Description("校审意见")]
        public string JiaoshenXx
        {
            // JiaoshenXx stays editable in the grid even though IsJiaoshen beside it is read-only.
            get { return _JiaoshenXx; }
            set
            {
                _JiaoshenXx = value;
            }
        }
        private string _Zsm;
        /// <summary>
        /// 总说明
        /// </summary>
        [Category("项目概况"), SortOrder(19), DisplayName("总说明"), Description("总说明")]
        public string Zsm
        {
            // Zsm is free text with no stated character rule, so any string, including multi-line
            // text, is stored unchanged.
            get { return _Zsm; }
            set
            {
                _Zsm = value;
            }
        }
        #endregion
        #region 招标信息
        /// <summary>
        /// Zb_Zbr, Zbkz_Zbr and Tb_Zbr share the display name 招标人. Each sits in its own category
        /// with its own backing field.
        /// </summary>
        private string _Zb_Zbr;
        /// <summary>
        /// 招标人
        /// </summary>
        [Category("招标信息"), SortOrder(1), DisplayName("招标人"), Description("招标人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Zb_Zbr
        {
            get { return _Zb_Zbr; }
            set
            {
                _Zb_Zbr = value;
            }
        }

        /// <summary>
        /// The DisplayName and Description for this field are long strings; the grid shows them as
        /// given, and they carry no validation.
        /// </summary>
        private string _Zb_ZbrDb;
        /// <summary>
        /// 招标人法定代表人或其授权人
        /// </summary>
        [Category("招标信息"), SortOrder(3), DisplayName("招标人法定代表人或其授权人"), Description("招标人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Zb_ZbrDb
        {
            get { return _Zb_ZbrDb; }
            set
            {
                _Zb_ZbrDb = value;
            }
        }
        private string _Zb_Zxr;
        /// <summary>
        /// 咨询人
        /// </summary>
        [Category("招标信息"), SortOrder(5), DisplayName("咨询人"), Description("咨询人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Zb_Zxr
        {
            get { return _Zb_Zxr; }
            set
            {
                _Zb_Zxr = value;
            }
        }
        private string _Zb_ZxrDb;
        /// <summary>
        /// 咨询人法定代表人或其授权人
        /// </summary>
        [Category("招标信息"), SortOrder(7), DisplayName("咨询人法定代表人或其授权人"), Description("咨询人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Zb_ZxrDb
        {
            get { return _Zb_ZxrDb; }
            set
            {
                _Zb_ZxrDb = value;
            }
        }
        private string _Zb_Bzr;
        /// <summary>
        /// 编制人
        /// </summary>
        [Category("招标信息"), SortOrder(9), DisplayName("编制人"), Description("编制人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Zb_Bzr
        {
            get { return _Zb_Bzr; }
            set
            {
                _Zb_Bzr = value;
            }
        }
        private string _Zb_Fhr;
        /// <summary>
        /// 复核人
        /// </summary>
        [Category("招标信息"), SortOrder(11), DisplayName("复核人"), Description("复核人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Zb_Fhr
        {
            get { return _Zb_Fhr; }
            set
            {
                _Zb_Fhr = value;
            }
        }

        /// <summary>
        /// The date is held as a plain string with no format check, so GetValue returns exactly the
        /// text that was set.
        /// </summary>
        private string _Zb_BzRq;
        /// <summary>
        /// 编制日期
        /// </summary>
        [Category("招标信息"), SortOrder(13), DisplayName("编制日期"), Description("编制日期")]
        public string Zb_BzRq
        {
            get { return _Zb_BzRq; }
            set
            {
                _Zb_BzRq = value;
            }
        }
        private string _Zb_FhRq;
        /// <summary>
        /// 复核日期
        /// </summary>
        [Category("招标信息"), SortOrder(15), DisplayName("复核日期"), Description("复核日期")]
        public string Zb_FhRq
        {
            get { return _Zb_FhRq; }
            set
            {
                _Zb_FhRq = value;
            }
        }


        /// <summary>
        /// This field sits inside the 招标信息 region, but its Category attribute places it in 招标控制信息.
        /// The grid groups properties by Category, not by source region.
        /// </summary>
        private string _Zbkz_Zbr;
        /// <summary>
        /// 招标人
        /// </summary>
        [Category("招标控制信息"), SortOrder(1), DisplayName("招标人"), Description("招标人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Zbkz_Zbr
        {
            get { return _Zbkz_Zbr; }
            set
            {
                _Zbkz_Zbr = value;
            }
        }

        private string _Zbkz_ZbrDb;
        /// <summary>
        /// 招标人法定代表人或其授权人
        /// </summary>
        [Category("招标控制信息"), SortOrder(3), DisplayName("招标人法定代表人或其授权人"), Description("招标人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Zbkz_ZbrDb
        {
            get { return _Zbkz_ZbrDb; }
            set
            {
                _Zbkz_ZbrDb = value;
            }
        }
        private string _Zbkz_Zxr;
        /// <summary>
        /// 咨询人
        /// </summary>
        [Category("招标控制信息"), SortOrder(5), DisplayName("咨询人"), Description("咨询人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Zbkz_Zxr
        {
            get { return _Zbkz_Zxr; }
            set
            {
                _Zbkz_Zxr = value;
            }
        }
        private string _Zbkz_ZxrDb;
        /// <summary>
        /// 咨询人法定代表人或其授权人
        /// </summary>
        [Category("招标控制信息"), SortOrder(7), DisplayName("咨询人法定代表人或其授权人"), Description("咨询人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Zbkz_ZxrDb
        {
            get { return _Zbkz_ZxrDb; }
            set
            {
                _Zbkz_ZxrDb = value;
            }
        }
        /// <summary>
        /// Same pattern as Zb_Bzr, but a separate value under 招标控制信息. Editing one group's 编制人 does
        /// not fill the other.
        /// </summary>
        private string _Zbkz_Bzr;
        /// <summary>
        /// 编制人
        /// </summary>
        [Category("招标控制信息"), SortOrder(9), DisplayName("编制人"), Description("编制人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Zbkz_Bzr
        {
            get { return _Zbkz_Bzr; }
            set
            {
                _Zbkz_Bzr = value;
            }
        }
        private string _Zbkz_Fhr;
        /// <summary>
        /// 复核人
        /// </summary>
        [Category("招标控制信息"), SortOrder(11), DisplayName("复核人"), Description("复核人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Zbkz_Fhr
        {
            get { return _Zbkz_Fhr; }
            set
            {
                _Zbkz_Fhr = value;
            }
        }

        private string _Zbkz_BzRq;
        /// <summary>
        /// 编制日期
        /// </summary>
        [Category("招标控制信息"), SortOrder(13), DisplayName("编制日期"), Description("编制日期")]
        public string Zbkz_BzRq
        {
            get { return _Zbkz_BzRq; }
            set
            {
                _Zbkz_BzRq = value;
            }
        }
        private string _Zbkz_FhRq;
        /// <summary>
        /// 复核日期
        /// </summary>
        [Category("招标控制信息"), SortOrder(15), DisplayName("复核日期"), Description("复核日期")]
        public string Zbkz_FhRq
        {
            get { return _Zbkz_FhRq; }
            set
            {
                _Zbkz_FhRq = value;
            }
        }
        #endregion

        #region 投标信息
        /// <summary>
        /// Tb_Zbr is the third 招标人 field, shown under 投标信息 at order 1.
        /// </summary>
        private string _Tb_Zbr;
        /// <summary>
        /// 招标人
        /// </summary>
        [Category("投标信息"), SortOrder(1), DisplayName("招标人"), Description("招标人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Tb_Zbr
        {
            get { return _Tb_Zbr; }
            set
            {
                _Tb_Zbr = value;
            }
        }
        private string _Tbr;
        /// <summary>
        /// 投标人
        /// </summary>
        [Category("投标信息"), SortOrder(3), DisplayName("投标人"), Description("投标人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Tbr
        {
            get { return _Tbr; }
            set
            {
                _Tbr = value;
            }
        }

        private string _TbrDb;
        /// <summary>
        /// 投标人法定代表人或其授权人
        /// </summary>
        [Category("投标信息"), SortOrder(5), DisplayName("投标人法定代表人或其授权人"), Description("投标人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string TbrDb
        {
            get { return _TbrDb; }
            set
            {
                _TbrDb = value;
            }
        }
        private string _Tb_Bzr;
        /// <summary>
        /// 编制人
        /// </summary>
        [Category("投标信息"), SortOrder(7), DisplayName("编制人"), Description("编制人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Tb_Bzr
        {
            get { return _Tb_Bzr; }
            set
            {
                _Tb_Bzr = value;
            }
        }

        /// <summary>
        /// The date is again free text, independent of the 招标信息 and 结算信息 编制日期 fields.
        /// </summary>
        private string _Tb_BzRq;
        /// <summary>
        /// 编制日期
        /// </summary>
        [Category("投标信息"), SortOrder(9), DisplayName("编制日期"), Description("编制日期")]
        public string Tb_BzRq
        {
            get { return _Tb_BzRq; }
            set
            {
                _Tb_BzRq = value;
            }
        }
        /// <summary>
        /// 招标代理费
        /// </summary>
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor)), Category("投标信息"), SortOrder(11), DisplayName("招标代理费"), Description("招标代理费数值范围：0~999999999999.999")]
        public double Tb_Zbdlf
        {
            // Auto-property that defaults to 0. The range in its Description is not checked by the
            // property.
            get;
            set;
        }
        #endregion

        #region 结算信息

        /// <summary>
        /// Backing field for Zbj, defaulting to 0. The property is read-only in the grid but has a
        /// public setter, which SetValue uses.
        /// </summary>
        private double _Zbj;
        /// <summary>
        /// 中标价
        /// </summary>
        [Category("结算信息"), SortOrder(1), DisplayName("中标价"), Description("中标价"), ReadOnly(true)]
        public double Zbj
        {
            get { return _Zbj; }
            set
            {
                _Zbj = value;
            }
        }

        /// <summary>
        /// Backing field for Jsj, with the same read-only-in-grid and still-settable-in-code
        /// behaviour as Zbj.
        /// </summary>
        private double _Jsj;
        /// <summary>
        /// 结算价
        /// </summary>
        [Category("结算信息"), SortOrder(3), DisplayName("结算价"), Description("结算价"), ReadOnly(true)]
        public double Jsj
        {
            get { return _Jsj; }
            set
            {
                _Jsj = value;
            }
        }
        /// <summary>
        /// 招标控制价
        /// </summary>
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor)), Category("结算信息"), SortOrder(4), DisplayName("招标控制价"), Description("招标控制价数值范围：0~999999999999.999")]
        public double Zbkzj
        {
            // Zbkzj follows the read-only Zbj and Jsj at order 4 of 结算信息 and, unlike them, is
            // editable in the grid.
            get;
            set;
        }

        private string _Gczl;
        /// <summary>
        /// 工程质量
        /// </summary>
        [Category("结算信息"), SortOrder(7), DisplayName("工程质量"), Description("工程质量不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Gczl
        {
            // Gczl is text, so GetValue returns it without formatting, unlike the numeric fields
            // around it.
            get { return _Gczl; }
            set
            {
                _Gczl = value;
            }
        }

        /// <summary>
        /// 工程质保金
        /// </summary>
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor)), Category("结算信息"), SortOrder(9), DisplayName("工程质保金"), Description("工程质保金数值范围：0~999999999999.999")]
        public double Gczbj
        {
            // Auto-property that defaults to 0, shown with the double editor. The stated range is
            // not enforced here.
            get;
            set;
        }
        /// <summary>
        /// 工期
        /// </summary>
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor)), Category("结算信息"), SortOrder(11), DisplayName("工期（天）"), Description("工期数值范围：0~999999999")]
        public int Js_Gq
        {
            // Js_Gq uses the Int32 editor. The 0 to 999999999 range in its Description is not
            // enforced here, and SetValue stores any value that fits an int, including negatives.
            get;
            set;
        }
        private string _Fbr;
        /// <summary>
        /// 发包人
        /// </summary>
        [Category("结算信息"), SortOrder(13), DisplayName("发包人"), Description("发包人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Fbr
        {
            get { return _Fbr; }
            set
            {
                _Fbr = value;
            }
        }

        private string _FbrDb;
        /// <summary>
        /// 发包人法定代表人或其授权人
        /// </summary>
        [Category("结算信息"), SortOrder(15), DisplayName("发包人法定代表人或其授权人"), Description("发包人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string FbrDb
        {
            get { return _FbrDb; }
            set
            {
                _FbrDb = value;
            }
        }
        private string _Js_Zxr;
        /// <summary>
        /// 咨询人
        /// </summary>
        [Category("结算信息"), SortOrder(17), DisplayName("咨询人"), Description("咨询人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Js_Zxr
        {
            get { return _Js_Zxr; }
            set
            {
                _Js_Zxr = value;
            }
        }
        private string _Js_ZxrDb;
        /// <summary>
        /// 咨询人法定代表人或其授权人
        /// </summary>
        [Category("结算信息"), SortOrder(19), DisplayName("咨询人法定代表人或其授权人"), Description("咨询人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Js_ZxrDb
        {
            get { return _Js_ZxrDb; }
            set
            {
                _Js_ZxrDb = value;
            }
        }
        /// <summary>
        /// Cbr and CbrDb pair up like Fbr and FbrDb; each pair shares a category but has
        /// independent backing fields.
        /// </summary>
        private string _Cbr;
        /// <summary>
        /// 承包人
        /// </summary>
        [Category("结算信息"), SortOrder(21), DisplayName("承包人"), Description("承包人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Cbr
        {
            get { return _Cbr; }
            set
            {
                _Cbr = value;
            }
        }
        private string _CbrDb;
        /// <summary>
        /// 承包人法定代表人或其授权人
        /// </summary>
        [Category("结算信息"), SortOrder(23), DisplayName("承包人法定代表人或其授权人"), Description("承包人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string CbrDb
        {
            get { return _CbrDb; }
            set
            {
                _CbrDb = value;
            }
        }
        private string _Js_Bzr;
        /// <summary>
        /// 编制人
        /// </summary>
        [Category("结算信息"), SortOrder(25), DisplayName("编制人"), Description("编制人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Js_Bzr
        {
            get { return _Js_Bzr; }
            set
            {
                _Js_Bzr = value;
            }
        }
        private string _Js_Fhr;
        /// <summary>
        /// 复核人
        /// </summary>
        [Category("结算信息"), SortOrder(27), DisplayName("复核人"), Description("复核人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Js_Fhr
        {
            get { return _Js_Fhr; }
            set
            {
                _Js_Fhr = value;
            }
        }

        private string _Js_BzRq;
        /// <summary>
        /// 编制日期
        /// </summary>
        [Category("结算信息"), SortOrder(29), DisplayName("编制日期"), Description("编制日期")]
        public string Js_BzRq
        {
            get { return _Js_BzRq; }
            set
            {
                _Js_BzRq = value;
            }
        }
        /// <summary>
        /// Last field of 结算信息; like the other dates it is free text.
        /// </summary>
        private string _Js_FhRq;
        /// <summary>
        /// 复核日期
        /// </summary>
        [Category("结算信息"), SortOrder(31), DisplayName("复核日期"), Description("复核日期")]
        public string Js_FhRq
        {
            get { return _Js_FhRq; }
            set
            {
                _Js_FhRq = value;
            }
        }
        #endregion

        #region 招投标信息
        /// <summary>
        /// 工期
        /// </summary>
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor)), Category("招投标信息"), SortOrder(1), DisplayName("工期"), Description("工期数值范围：0~999999999")]
        public int Gq
        {
            // Gq has the same type and range text as Js_Gq but is a separate value; changing one
            // does not change the other.
            get;
            set;
        }

        private string _Zlcn;
        /// <summary>
        /// 质量承诺
        /// </summary>
        [Category("招投标信息"), SortOrder(3), DisplayName("质量承诺"), Description("质量承诺不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Zlcn
        {
            get { return _Zlcn; }
            set
            {
                _Zlcn = value;
            }
        }
        /// <summary>
        /// 保证金
        /// </summary>
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor)), Category("招投标信息"), SortOrder(5), DisplayName("保证金"), Description("保证金数值范围：0~999999999999.999")]
        public double Bzj
        {
            get;
            set;
        }
        private string _Dblx;
        /// <summary>
        /// 担保类型
        /// </summary>
        [Category("招投标信息"), SortOrder(7), DisplayName("担保类型"), Description("担保类型不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Dblx
        {
            get { return _Dblx; }
            set
            {
                _Dblx = value;
            }
        }

        /// <summary>
        /// Xmjl is the last 招投标信息 field and follows the same store-only setter pattern as the other
        /// strings.
        /// </summary>
        private string _Xmjl;
        /// <summary>
        /// 项目经理
        /// </summary>
        [Category("招投标信息"), SortOrder(9), DisplayName("项目经理"), Description("项目经理不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string Xmjl
        {
            get { return _Xmjl; }
            set
            {
                _Xmjl = value;
            }
        }
        #endregion

        #region 计算精度

        /// <summary>
        /// ResetPrecision is a string shown first in the 计算精度 group. Setting it, from the grid or
        /// from SetValue, only stores the text; nothing in this class reads it to apply or reset
        /// the precision fields below.
        /// </summary>
        private string _ResetPrecision;
        /// <summary>
        /// 应用/重置计算精度
        /// </summary>
        [Category("计算精度"), SortOrder(1), DisplayName("应用/重置计算精度"), Description("应用当前精度到工程中/重置工程计算精度")]
        public string ResetPrecision
        {
            get { return _ResetPrecision; }
            set
            {
                _ResetPrecision = value;
            }
        }
        /// <summary>
        /// Each precision field from here on starts at 0 and holds a digit count as described by
        /// its Description. Nothing in this class limits that count, so negative or very large
        /// values can be stored.
        /// </summary>
        private int _PreDejs;
        /// <summary>
        /// 定额计价程序精度
        /// </summary>
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor)), Category("计算精度"), SortOrder(2), DisplayName("定额计价程序精度"), Description("定额中通过计价程序计算出来的费用保留的位数，如管理费，利润等。")]
        public int PreDejs
        {
            get { return _PreDejs; }
            set
            {
                _PreDejs = value;
            }
        }
        /// <summary>
        /// PreQdfbjs is the list-level counterpart of PreDejs, and the two counts are stored and
        /// changed independently.
        /// </summary>
        private int _PreQdfbjs;
        /// <summary>
        /// 清单计价程序精度
        /// </summary>
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor)), Category("计算精度"), SortOrder(4), DisplayName("清单计价程序精度"), Description("清单及分部中通过计价程序计算出来的费用保留的位数，如管理费，利润等。")]
        public int PreQdfbjs
        {
            get { return _PreQdfbjs; }
            set
            {
                _PreQdfbjs = value;
            }
        }
        /// <summary>
        /// PreQdfbzhhj covers only the list's 综合合价, separate from the list's computed fees in
        /// PreQdfbjs.
        /// </summary>
        private int _PreQdfbzhhj;
        /// <summary>
        /// 清单分部综合合价精度
        /// </summary>
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor)), Category("计算精度"), SortOrder(5), DisplayName("清单分部综合合价精度"), Description("清单的综合合价精度")]
        public int PreQdfbzhhj
        {
            get { return _PreQdfbzhhj; }
            set
            {
                _PreQdfbzhhj = value;
            }
        }
        /// <summary>
        /// PreZCHj and PreZCXhj sit at orders 7 and 8 and keep separate counts for the 定额 and 市场
        /// totals of labour, material and machinery.
        /// </summary>
        private int _PreZCHj;
        /// <summary>
        /// 工料机组成定额合价精度
        /// </summary>
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor)), Category("计算精度"), SortOrder(7), DisplayName("工料机组成定额合价精度"), Description("人工材料机械的定额合价精度")]
        public int PreZCHj
        {
            get { return _PreZCHj; }
            set
            {
                _PreZCHj = value;
            }
        }
        private int _PreZCXhj;
        /// <summary>
        /// 工料机组成市场合价精度
        /// </summary>
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor)), Category("计算精度"), SortOrder(8), DisplayName("工料机组成市场合价精度"), Description("人工材料机械的市场合价精度")]
        public int PreZCXhj
        {
            get { return _PreZCXhj; }
            set
            {
                _PreZCXhj = value;
            }
        }
        /// <summary>
        /// PreZgr covers only the 总工日 variable, while PreBL at order 11 covers all other variables;
        /// each is set on its own.
        /// </summary>
        private int _PreZgr;
        /// <summary>
        /// 总工日精度
        /// </summary>
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor)), Category("计算精度"), SortOrder(10), DisplayName("总工日精度"), Description("变量表中的总工日变量的精度")]
        public int PreZgr
        {
            get { return _PreZgr; }
            set
            {
                _PreZgr = value;
            }
        }
        private int _PreBL;
        /// <summary>
        /// 变量保留位数精度
        /// </summary>
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor)), Category("计算精度"), SortOrder(11), DisplayName("变量保留位数精度"), Description("变量表中的保留位数精度（不包含总工日）")]
        public int PreBL
        {
            get { return _PreBL; }
            set
            {
                _PreBL = value;
            }
        }
        /// <summary>
        /// PreQtxm applies to 其他项目 totals; its Description excludes the calculation base, which
        /// PreJsjs covers.
        /// </summary>
        private int _PreQtxm;
        /// <summary>
        /// 其他项目精度
        /// </summary>
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor)), Category("计算精度"), SortOrder(12), DisplayName("其他项目精度"), Description("其他项目中的合价精度，如计日工中的合价。但不包括计算基数")]
        public int PreQtxm
        {
            get { return _PreQtxm; }
            set
            {
                _PreQtxm = value;
            }
        }
        /// <summary>
        /// PrePercent holds the digit count for results expressed as percentages, separate from the
        /// amount precisions around it.
        /// </summary>
        private int _PrePercent;
        /// <summary>
        /// 计算结果为百分比的保留位数
        /// </summary>
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor)), Category("计算精度"), SortOrder(14), DisplayName("计算结果为百分比的保留位数"), Description("计算结果为百分比的保留位数，如结算审核里的偏差率")]
        public int PrePercent
        {
            get { return _PrePercent; }
            set
            {
                _PrePercent = value;
            }
        }
        /// <summary>
        /// PreJsjs and PreJe are separate counts. PreJsjs applies to amounts computed from
        /// formulas, and PreJe to results of a base multiplied by a rate, as their Descriptions
        /// state.
        /// </summary>
        private int _PreJsjs;
        /// <summary>
        /// 计算基数保留精度
        /// </summary>
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor)), Category("计算精度"), SortOrder(25), DisplayName("计算基数保留精度"), Description("通过计算公式计算出的金额保留精度，包括总价措施、汇总表、其它项目、总承包服务费的项目价值")]
        public int PreJsjs
        {
            get { return _PreJsjs; }
            set
            {
                _PreJsjs = value;
            }
        }
        private int _PreJe;
        /// <summary>
        /// 计算基数*费率的结果保留位数
        /// </summary>
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor)), Category("计算精度"), SortOrder(26), DisplayName("计算基数*费率的结果保留位数"), Description("计算基数*费率的结果保留位数，如总价措施、规费税金，不包括其他项目")]
        public int PreJe
        {
            // The getter returns the stored count as is; GetValue("PreJe", ...) turns it into text
            // such as "2".
            get { return _PreJe; }
            set
            {
                _PreJe = value;
            }
        }
        #endregion

    }
}
