/*
 * Holds the project information shown in a property grid, where the CategorySortOrder, Category,
 * SortOrder, DisplayName and Editor attributes decide grouping, order and editors. Values live in
 * three places: private fields for free text; the DicProperty list, whose category dictionaries
 * FindInGCXX, FindInCheck or FindInPrecsion locate and GetValue and SetValue read and write by
 * code; and _3020Service fields or a report parameter holding two-digit codes or a flag.
 * DicProperty must be assigned before list-backed properties hold data. While it is null they read
 * 0 or a cached field and their setters do nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Resources;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.Manage;
using Alvorio.WPF.ZaoJia.IService.Gcxx;
using Alvorio.WPF.ZaoJia.Model;
using ActiproSoftware.Windows.Controls.PropertyGrid.Editors;
using System.Data;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.ExtensionCore.MessageManage;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Core;
using System;
using System.Windows;
using Alvorio.WPF.BriraLin.BriraLinModel.Model.PrecisionSettingModel;
using Alvorio.WPF.BriraLin.BriraLinModel.InterfaceServices.PrecisionSettingService;
using System.Reflection;
using Alvorio.WPF.BriraLin.BriraLinModel.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gcxx
{
    /// <summary>
    /// 标段工程信息属性
    /// </summary>
    [Resources.Sorting.CategorySortOrder("项目概况", 2)]
    [Resources.Sorting.CategorySortOrder("投标信息", 5)]
    [Resources.Sorting.CategorySortOrder("招标控制信息", 4)]
    [Resources.Sorting.CategorySortOrder("招标信息", 3)]
    [Resources.Sorting.CategorySortOrder("工程信息", 1)]
    [Resources.Sorting.CategorySortOrder("结算信息", 6)]
    [Resources.Sorting.CategorySortOrder("招投标信息", 7)]
    [Resources.Sorting.CategorySortOrder("计算精度", 8)]
    public partial class ProjectInfoRecord : ModelBase
    {
        //3020属性 
        public List<Dictionary<string, List<_Property>>> DicProperty;
        public Dictionary<string, string> DicPrecisionChange;

        /// <summary>
        /// Private backing fields for properties that keep their value only in memory. _Gczl,
        /// _Zlcn, _Dblx and _Xmjl also cache the last text read from or written to DicProperty, and
        /// that cache is what their getters return while DicProperty is null.
        /// </summary>
        private string _GcMc;
        private string _DwBh;
        private string _DwMc;
        private string _Jglx;
        private string _Jsdw;
        private string _Zb_Zbr;
        private string _Zb_ZbrDb;
        private string _Zb_Zxr;
        private string _Zb_ZxrDb;
        private string _Zb_Bzr;
        private string _Zb_Fhr;
        private string _Zbkz_Zbr;
        private string _Zbkz_ZbrDb;
        private string _Zbkz_Zxr;
        private string _Zbkz_ZxrDb;
        private string _Zbkz_Bzr;
        private string _Zbkz_Fhr;
        private string _Tb_Zbr;
        private string _Tbr;
        private string _TbrDb;
        private string _Tb_Bzr;
        private string _Gczl;
        private string _Fbr;
        private string _FbrDb;
        private string _Js_Zxr;
        private string _Js_ZxrDb;
        private string _Cbr;
        private string _CbrDb;
        private string _Js_Bzr;
        private string _Js_Fhr;
        private string _Zlcn;
        private string _Dblx;
        private string _Xmjl;
        private string _ResetPrecision;

        /// <summary>
        /// 取出值
        /// </summary>
        /// <param name="dic">属性的那一项</param>
        /// <param name="key">功能关键字</param>
        /// <param name="bm">编码</param>
        /// <returns></returns>
        public string GetValue(Dictionary<string, List<_Property>> dic, string key, string bm)
        {
            // Looks up the property list stored under key, then picks the single entry whose BM
            // equals bm and returns its Text. The dictionary must contain key, or the indexer
            // throws KeyNotFoundException.
            List<_Property> ls = dic[key];
            // Exactly one entry per code is expected. Two entries with the same BM make
            // SingleOrDefault throw, and none yields null, so reading Text then throws
            // NullReferenceException. The returned Text goes unchanged to the TryParse calls in
            // the numeric getters.
            string value = ls.Where(s => s.BM == bm).SingleOrDefault().Text;

            return value;
        }
        /// <summary>
        /// 给3020属性赋值
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        /// <param name="bm"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetValue(Dictionary<string, List<_Property>> dic, string key, string bm, string value)
        {
            // Uses the same key lookup as GetValue, so a missing key throws here too, and a
            // duplicated code still makes SingleOrDefault throw.
            List<_Property> ls = dic[key];
            var q = ls.Where(s => s.BM == bm).SingleOrDefault();
            // When no entry has this code, the write is skipped without any signal, so a setter
            // built on this method changes nothing for an unknown code.
            if (null != q)
            {
                q.Text = value;
            }

            // Returns true on every path that reaches here, including the skipped write, so the
            // result cannot tell whether a value was stored. Each call in the properties below
            // ignores it.
            return true;
        }

        #region 工程信息
        /// <summary>
        /// 设置/获取工程名称
        /// </summary>
        [DisplayName("工程名称")]
        [Description("工程名称必须填写,不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("工程信息")]
        [Resources.Sorting.SortOrder(1)]
        public string GcMc { get { return _GcMc; } set { _GcMc = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取单位工程编号
        /// </summary>
        [DisplayName("单位工程编号")]
        [Description("生成招投标文件时，单位工程编号必须填写,不能包含  \\ / : * ? \" < > | '  等特殊字符\r投标时请谨慎修改，可能会引起废标")]
        [Category("工程信息")]
        [Resources.Sorting.SortOrder(3)]
        public string DwBh { get { return _DwBh; } set { _DwBh = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取单位工程名称
        /// </summary>
        [DisplayName("单位工程名称")]
        [Description("生成招投标文件时，单位工程名称必须填写,不能包含  \\ / : * ? \" < > | '  等特殊字符\r投标时请谨慎修改，可能会引起废标")]
        [Category("工程信息")]
        [Resources.Sorting.SortOrder(5)]
        public string DwMc { get { return _DwMc; } set { _DwMc = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取结构类型
        /// </summary>
        [DisplayName("结构类型")]
        [Description("结构类型不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("工程信息")]
        [Resources.Sorting.SortOrder(7)]
        public string Jglx { get { return _Jglx; } set { _Jglx = value; PropertyChanged(); } }

        /// <summary>
        /// 设置/获取建筑面积
        /// </summary>
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        [DisplayName("建筑面积（m2）")]
        [Description("建筑面积数值范围：0~999999999999.999")]
        [Category("工程信息")]
        [Resources.Sorting.SortOrder(9)]
        public Double Jzmj
        {
            get
            {
                // While DicProperty is null the area reads as 0. Otherwise the text under
                // 工程信息/建筑面积 is parsed. Text that double.TryParse rejects, such as an empty entry,
                // also gives 0, because TryParse sets the out value to 0 on failure.
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("工程信息");
                    double jzmj;
                    double.TryParse(GetValue(dic, "工程信息", "建筑面积"), out jzmj);
                    return jzmj;
                }
                return 0;
            }
            set
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("工程信息");
                    // The number is stored as text by ToString under the current culture, and the
                    // getter parses it back with double.TryParse under the same culture. Unlike
                    // Tb_Zbdlf, this setter applies no cap. With DicProperty null the assignment
                    // is dropped and no notice is raised.
                    SetValue(dic, "工程信息", "建筑面积", value.ToString());
                    PropertyChanged();
                }
            }
        }
        /// <summary>
        /// 设置/获取专业类别
        /// </summary>
        [DisplayName("专业类别")]
        [Description("专业类别")]
        [Category("工程信息")]
        [Resources.Sorting.SortOrder(11)]
        public EnumZYLB Zylb
        {
            get
            {
                if (DicProperty != null)
                {
                    // 专业类别 is read from the 检查信息 dictionary that FindInCheck locates, not from the
                    // 工程信息 dictionary used by 建筑面积.
                    var dic = DicProperty.FindInCheck("检查信息");
                    EnumZYLB zylb;
                    // The entry holds an enum member name, as written by value.ToString() in the
                    // setter. Enum.TryParse also accepts a numeric string. Text that parses as
                    // neither leaves zylb at the member with value 0, which matches the 0 returned
                    // when DicProperty is null.
                    Enum.TryParse(GetValue(dic, "检查信息", "专业类别"), out zylb);
                    return zylb;
                }
                return 0;
            }
            set
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInCheck("检查信息");
                    // Unlike Jzmj, this setter writes the member name without calling
                    // PropertyChanged().
                    SetValue(dic, "检查信息", "专业类别", value.ToString());
                }
            }
        }
        /// <summary>
        /// 工程类别
        /// </summary>
        [DisplayName("工程类别")]
        [Description("工程类别")]
        [Category("工程信息")]
        [Resources.Sorting.SortOrder(13)]
        [Browsable(false)]
        public EnumGclb Gclb
        {
            get
            {
                // 工程类别 comes from _3020Service as a two-digit code, keyed by the 检查信息 section and
                // _ModelHelper.Ejdm, and not from DicProperty. Browsable(false) hides the property
                // from the grid, but code can still read and write it.
                string str = _3020Service.GetField("工程类别", "检查信息", _ModelHelper.Ejdm, _ModelHelper);
                // Codes 01 through 08 map to the eight members in the order listed. For example, a
                // stored "05" reads as 园林.
                if (str == "01") return EnumGclb.房建;
                if (str == "02") return EnumGclb.市政;
                if (str == "03") return EnumGclb.安装;
                if (str == "04") return EnumGclb.修缮;
                if (str == "05") return EnumGclb.园林;
                if (str == "06") return EnumGclb.地铁;
                if (str == "07") return EnumGclb.城市轨道安装;
                if (str == "08") return EnumGclb.装配式房建;

                // Any other text, including an empty field, is overwritten with the code of 房建
                // before 房建 is returned. Reading this property can therefore write to the service,
                // and later reads find a recognised code.
                _3020Service.SetField("工程类别", "检查信息", _ModelHelper.Ejdm, ((int)EnumGclb.房建).ToString("00"), _ModelHelper);
                return EnumGclb.房建;
            }
            set
            {
                // Stores the member's integer value formatted with at least two digits, so a
                // member whose value is 3 is written as "03". The getter's table maps those
                // strings back, so the two agree only while each member's value equals its listed
                // code.
                _3020Service.SetField("工程类别", "检查信息", _ModelHelper.Ejdm, ((int)value).ToString("00"), _ModelHelper);
            }
        }
        #endregion

        #region 项目概况
        /// <summary>
        /// 获取/设置建设单位
        /// </summary>
        [DisplayName("建设单位")]
        [Description("建设单位不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("项目概况")]
        [Resources.Sorting.SortOrder(1)]
        public string Jsdw { get { return _Jsdw; } set { _Jsdw = value; PropertyChanged(); } }
        //设置/获取计价方法
        [DisplayName("计价方法")]
        [Description("计价方法不可修改")]
        [Category("项目概况")]
        [Resources.Sorting.SortOrder(3)]
        public EnumJJFF Jjff
        {
            get
            {
                // 计价方式 is looked up with both _ModelHelper.CurrentEjdm and _ModelHelper.Ejdm,
                // rather than the 检查信息 section that 工程类别 uses. Codes 01 to 04 map to the four
                // pricing methods.
                string value = _3020Service.GetField("计价方式", _ModelHelper.CurrentEjdm, _ModelHelper.Ejdm, _ModelHelper);
                if (value == "01") return EnumJJFF.清单计价;
                if (value == "02") return EnumJJFF.定额计价;
                if (value == "03") return EnumJJFF.全费用综合单价计价;
                if (value == "04") return EnumJJFF.工料单价计价;
                // Unknown or empty codes read as 定额计价. Unlike Gclb, nothing is written back, so
                // the stored text is left as it was found.
                return EnumJJFF.定额计价;
            }
            set
            {
                string strValue = "";
                // Each known member gets its fixed code; for example, 工料单价计价 becomes "04". Any
                // other enum value reaches the final else and returns before SetField, leaving the
                // stored code untouched.
                if (value == EnumJJFF.清单计价) strValue = "01";
                else if (value == EnumJJFF.定额计价) strValue = "02";
                else if (value == EnumJJFF.全费用综合单价计价) strValue = "03";
                else if (value == EnumJJFF.工料单价计价) strValue = "04";
                else return;
                // Writes with the same CurrentEjdm and Ejdm arguments the getter reads with.
                _3020Service.SetField("计价方式", _ModelHelper.CurrentEjdm, _ModelHelper.Ejdm, strValue, _ModelHelper);
            }
        }

        //操作状态读取编辑时采用
        [DisplayName("操作状态")]
        [Description("操作状态不可修改")]
        [Category("项目概况")]
        [ReadOnly(true)]
        [Resources.Sorting.SortOrder(4)]
        public OperationStateEnum ReadOnlyCzzt
        {
            get
            {
                // Reads the same 操作状态 field in 检查信息 that Czzt reads, through the GetField overload
                // that takes only the name, the section and the helper. ReadOnly(true) stops edits
                // in the grid; Czzt below exposes the same codes as an editable MyEnumCzzt.
                string value = _3020Service.GetField("操作状态", "检查信息", _ModelHelper);
                if (value == "01") return OperationStateEnum.新增工程;
                if (value == "02") return OperationStateEnum.导入预算;
                if (value == "03") return OperationStateEnum.修改预算;
                if (value == "04") return OperationStateEnum.导出预算;
                // Unknown codes read as 新增工程, and nothing is written back.
                return OperationStateEnum.新增工程;
            }
            set
            {
                string strValue = "";
                if (value == OperationStateEnum.新增工程) strValue = "01";
                else if (value == OperationStateEnum.导入预算) strValue = "02";
                else if (value == OperationStateEnum.修改预算) strValue = "03";
                else if (value == OperationStateEnum.导出预算) strValue = "04";
                else return;
                // This SetField overload takes the helper before the value, the reverse of the
                // five-argument calls used for 计价方式. The same 01 to 04 table as the getter is
                // used, and unmapped members return before this write.
                _3020Service.SetField("操作状态", "检查信息", _ModelHelper, strValue);
            }
        }

        //操作状态正常采用可编辑
        [DisplayName("操作状态")]
        [Resources.Sorting.SortOrder(5)]
        [Category("项目概况")]
        [Description("操作状态")]
        public MyEnumCzzt Czzt
        {
            get
            {
                // Uses the same field and the same 01 to 04 codes as ReadOnlyCzzt, with the same
                // fallback to 新增工程 for unknown text.
                string value = _3020Service.GetField("操作状态", "检查信息", _ModelHelper);
                if (value == "01") return MyEnumCzzt.新增工程;
                if (value == "02") return MyEnumCzzt.导入预算;
                if (value == "03") return MyEnumCzzt.修改预算;
                if (value == "04") return MyEnumCzzt.导出预算; ;
                return MyEnumCzzt.新增工程;
            }
            set
            {
                string strValue = "";
                if (value == MyEnumCzzt.新增工程) strValue = "01";
                else if (value == MyEnumCzzt.导入预算) strValue = "02";
                else if (value == MyEnumCzzt.修改预算) strValue = "03";
                else if (value == MyEnumCzzt.导出预算) strValue = "04";
                else return;
                // Uses the same argument order as ReadOnlyCzzt. An unmapped MyEnumCzzt value
                // returns before this call.
                _3020Service.SetField("操作状态", "检查信息", _ModelHelper, strValue);
            }
        }

        /// <summary>
        /// 设置/获取计税方式
        /// </summary>
        [DisplayName("计税方式")]
        [Category("项目概况")]
        [Resources.Sorting.SortOrder(6)]
        [Description("计税方式不可修改")]
        [ReadOnly(true)]
        public MyEnumYgzJsfs YgzJsfs
        {
            get
            {
                // 计税方式 uses the CurrentEjdm/Ejdm lookup, like 计价方式, and has five codes, 01 to 05.
                // For example, "02" reads as 简易计税办法.
                string value = _3020Service.GetField("计税方式", _ModelHelper.CurrentEjdm, _ModelHelper.Ejdm, _ModelHelper);
                if (value == "01") return MyEnumYgzJsfs.一般计税办法;
                if (value == "02") return MyEnumYgzJsfs.简易计税办法;
                if (value == "03") return MyEnumYgzJsfs.甲供材料不采用;
                if (value == "04") return MyEnumYgzJsfs.扣除税金;
                if (value == "05") return MyEnumYgzJsfs.不考虑税金;
                // Any other text falls back to 一般计税办法, the member for "01", without writing
                // anything.
                return MyEnumYgzJsfs.一般计税办法;
            }
            set
            {
                string strValue = "";
                if (value == MyEnumYgzJsfs.一般计税办法) strValue = "01";
                else if (value == MyEnumYgzJsfs.简易计税办法) strValue = "02";
                else if (value == MyEnumYgzJsfs.甲供材料不采用) strValue = "03";
                else if (value == MyEnumYgzJsfs.扣除税金) strValue = "04";
                else if (value == MyEnumYgzJsfs.不考虑税金) strValue = "05";
                else return;
                // Reached only for the five mapped members. ReadOnly(true) blocks edits in the
                // grid, so this write happens only when code assigns the property.
                _3020Service.SetField("计税方式", _ModelHelper.CurrentEjdm, _ModelHelper.Ejdm, strValue, _ModelHelper);
            }
        }
        //设置/获取计算方式
        [DisplayName("计算方式")]
        [Description("计算方式")]
        [Resources.Sorting.SortOrder(7)]
        [Category("项目概况")]
        public MyEnumCalMode CalMode
        {
            get
            {
                // 计算方式 is not stored as a code. It mirrors the boolean report parameter
                // ParamOtherBaseFunction, where true means 新造价计算 and false means 老造价计算.
                if (_ModelHelper.ReportParamService.GetParamValue(ParamName.ParamOtherBaseFunction))
                {
                    return MyEnumCalMode.新造价计算;
                }
                else
                {
                    return MyEnumCalMode.老造价计算;
                }
            }
            set
            {
                if (value == MyEnumCalMode.新造价计算)
                {
                    // Turning the new mode on stores the flag first and then calls
                    // PrecisionServer.ChangeCalAmount with an empty string and false, so that call
                    // runs with the flag already set.
                    _ModelHelper.ReportParamService.SetParamValue(ParamName.ParamOtherBaseFunction, true);
                    PrecisionServer.ChangeCalAmount(_ModelHelper, "", false);
                }
                else
                {
                    // Any other value, including 老造价计算, clears the flag and makes no further call.
                    _ModelHelper.ReportParamService.SetParamValue(ParamName.ParamOtherBaseFunction, false);
                }
            }
        }
        /// <summary>
        /// 取校审状态
        /// </summary>
        [DisplayName("校审状态")]
        [Description("校审状态")]
        [Resources.Sorting.SortOrder(9)]
        [Category("项目概况")]
        [ReadOnly(true)]
        public string IsJiaoshen { get { return _IsJiaoshen; } set { _IsJiaoshen = value; PropertyChanged(); } }
        /// <summary>
        /// 获取校审意见
        /// </summary>
        [DisplayName("校审意见")]
        [Description("校审意见")]
        [Resources.Sorting.SortOrder(11)]
        [Category("项目概况")]
        public string JiaoshenXx { get { return _JiaoshenXx; } set { _JiaoshenXx = value; PropertyChanged(); } }
        /// <summary>
        /// 总说明
        /// </summary>
        [DisplayName("总说明")]
        [Description("总说明")]
        [Resources.Sorting.SortOrder(13)]
        [Category("项目概况")]
        public string Zsm { get { return _Zsm; } set { _Zsm = value; PropertyChanged(); } }

        #endregion

        #region 招标信息

        /// <summary>
        /// 设置/获取 招标人相关属性
        /// </summary>
        [DisplayName("招标人")]
        [Description("招标人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招标信息")]
        [Resources.Sorting.SortOrder(1)]
        public string Zb_Zbr { get { return _Zb_Zbr; } set { _Zb_Zbr = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取 招标人法定代表人或其授权人相关属性
        /// </summary>
        [DisplayName("招标人法定代表人或其授权人")]
        [Description("招标人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招标信息")]
        [Resources.Sorting.SortOrder(3)]
        public string Zb_ZbrDb { get { return _Zb_ZbrDb; } set { _Zb_ZbrDb = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取  咨询人相关属性
        /// </summary>
        [DisplayName("咨询人")]
        [Description("咨询人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招标信息")]
        [Resources.Sorting.SortOrder(5)]
        public string Zb_Zxr { get { return _Zb_Zxr; } set { _Zb_Zxr = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取  咨询人法定代表人或其授权人相关属性
        /// </summary>
        [DisplayName("咨询人法定代表人或其授权人")]
        [Description("咨询人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招标信息")]
        [Resources.Sorting.SortOrder(7)]
        public string Zb_ZxrDb { get { return _Zb_ZxrDb; } set { _Zb_ZxrDb = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取 编制人 相关属性
        /// </summary>
        [DisplayName("编制人")]
        [Description("编制人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招标信息")]
        [Resources.Sorting.SortOrder(9)]
        public string Zb_Bzr { get { return _Zb_Bzr; } set { _Zb_Bzr = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取 复核人 相关属性
        /// </summary>
        [DisplayName("复核人")]
        [Description("复核人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招标信息")]
        [Resources.Sorting.SortOrder(11)]
        public string Zb_Fhr { get { return _Zb_Fhr; } set { _Zb_Fhr = value; PropertyChanged(); } }
        /// <summary>
        /// 获取/设置 编制日期 
        /// </summary>
        [DisplayName("编制日期")]
        [Description("编制日期")]
        [Category("招标信息")]
        [Resources.Sorting.SortOrder(13)]
        public string Zb_BzRq { get { return _Zb_BzRq; } set { _Zb_BzRq = value; PropertyChanged(); } }
        /// <summary>
        /// 获取/设置 复核日期
        /// </summary>
        [DisplayName("复核日期")]
        [Description("复核日期")]
        [Category("招标信息")]
        [Resources.Sorting.SortOrder(15)]
        public string Zb_FhRq { get { return _Zb_FhRq; } set { _Zb_FhRq = value; PropertyChanged(); } }

        #endregion

        #region 招标控制信息

        /// <summary>
        /// 设置/获取 招标人相关属性
        /// </summary>
        [DisplayName("招标人")]
        [Description("招标人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招标控制信息")]
        [Resources.Sorting.SortOrder(1)]
        public string Zbkz_Zbr { get { return _Zbkz_Zbr; } set { _Zbkz_Zbr = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取 招标人法定代表人或其授权人相关属性
        /// </summary>
        [DisplayName("招标人法定代表人或其授权人")]
        [Description("招标人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招标控制信息")]
        [Resources.Sorting.SortOrder(3)]
        public string Zbkz_ZbrDb { get { return _Zbkz_ZbrDb; } set { _Zbkz_ZbrDb = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取  咨询人相关属性
        /// </summary>
        [DisplayName("咨询人")]
        [Description("咨询人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招标控制信息")]
        [Resources.Sorting.SortOrder(5)]
        public string Zbkz_Zxr { get { return _Zbkz_Zxr; } set { _Zbkz_Zxr = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取  咨询人法定代表人或其授权人
        /// </summary>
        [DisplayName("咨询人法定代表人或其授权人")]
        [Description("咨询人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招标控制信息")]
        [Resources.Sorting.SortOrder(7)]
        public string Zbkz_ZxrDb { get { return _Zbkz_ZxrDb; } set { _Zbkz_ZxrDb = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取 编制人 相关属性
        /// </summary>
        [DisplayName("编制人")]
        [Description("编制人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招标控制信息")]
        [Resources.Sorting.SortOrder(9)]
        public string Zbkz_Bzr { get { return _Zbkz_Bzr; } set { _Zbkz_Bzr = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取 复核人 相关属性
        /// </summary>
        [DisplayName("复核人")]
        [Description("复核人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招标控制信息")]
        [Resources.Sorting.SortOrder(11)]
        public string Zbkz_Fhr { get { return _Zbkz_Fhr; } set { _Zbkz_Fhr = value; PropertyChanged(); } }
        /// <summary>
        /// 获取/设置 编制日期 
        /// </summary>
        [DisplayName("编制日期")]
        [Description("编制日期")]
        [Category("招标控制信息")]
        [Resources.Sorting.SortOrder(13)]
        public string Zbkz_BzRq { get { return _Zbkz_BzRq; } set { _Zbkz_BzRq = value; PropertyChanged(); } }
        /// <summary>
        /// 获取/设置 复核日期
        /// </summary>
        [DisplayName("复核日期")]
        [Description("复核日期")]
        [Category("招标控制信息")]
        [Resources.Sorting.SortOrder(15)]
        public string Zbkz_FhRq { get { return _Zbkz_FhRq; } set { _Zbkz_FhRq = value; PropertyChanged(); } }

        #endregion

        #region 投标信息

        /// <summary>
        /// 设置/获取 招标人
        /// </summary>
        [DisplayName("招标人")]
        [Description("招标人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("投标信息")]
        [Resources.Sorting.SortOrder(1)]
        public string Tb_Zbr
        {
            get
            {
                return _Tb_Zbr;
            }
            set
            {
                // The value is held only in _Tb_Zbr. Every assignment calls PropertyChanged(),
                // even when the value is unchanged, as the other in-memory text properties do.
                _Tb_Zbr = value;
                PropertyChanged();
            }
        }
        /// <summary>
        /// 设置/获取 投标人
        /// </summary>
        [DisplayName("投标人")]
        [Description("投标人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("投标信息")]
        [Resources.Sorting.SortOrder(3)]
        public string Tbr
        {
            get
            {
                return _Tbr;
            }
            set
            {
                _Tbr = value;
                PropertyChanged();
            }
        }
        /// <summary>
        /// 设置/获取 投标人法定代表人或其授权人
        /// </summary>
        [DisplayName("投标人法定代表人或其授权人")]
        [Description("投标人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("投标信息")]
        [Resources.Sorting.SortOrder(5)]
        public string TbrDb
        {
            get
            {
                return _TbrDb;
            }
            set
            {
                _TbrDb = value;
                PropertyChanged();
            }
        }
        /// <summary>
        /// 设置/获取 编制人
        /// </summary>
        [DisplayName("编制人")]
        [Description("编制人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("投标信息")]
        [Resources.Sorting.SortOrder(7)]
        public string Tb_Bzr
        {
            get
            {
                return _Tb_Bzr;
            }
            set
            {
                _Tb_Bzr = value;
                PropertyChanged();
            }
        }
        /// <summary>
        /// 设置/获取 编制日期
        /// </summary>
        [DisplayName("编制日期")]
        [Description("编制日期")]
        [Category("投标信息")]
        [Resources.Sorting.SortOrder(9)]
        public string Tb_BzRq
        {
            get
            {
                return _Tb_BzRq;
            }
            set
            {
                _Tb_BzRq = value;
                PropertyChanged();
            }
        }

        /// <summary>
        /// 设置/获取 招标代理费
        /// </summary>
        [DisplayName("招标代理费")]
        [Description("招标代理费数值范围：0~999999999999.999")]
        [Category("投标信息")]
        [Resources.Sorting.SortOrder(11)]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        public Double Tb_Zbdlf
        {
            get
            {
                // The fee is kept as a decimal in _Tb_Zbdlf and exposed as a double for
                // MyDoublePropertyEditor, so each read converts the stored decimal to the nearest
                // double.
                return (double)_Tb_Zbdlf;
            }
            set
            {
                // Values above 999999999999.999 are stored as that cap; for example, 1e13 becomes
                // 999999999999.999. Smaller values, negative ones included, are cast to decimal as
                // given. A double outside decimal's range, such as a huge negative number or NaN,
                // makes the cast throw OverflowException.
                _Tb_Zbdlf = value > 999999999999.999 ? 999999999999.999M : (decimal)value; PropertyChanged();
            }
        }
        #endregion

        #region 结算信息

        /// <summary>
        /// 设置/获取 中标价
        /// </summary>
        [DisplayName("中标价")]
        [Description("中标价")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(1)]
        [ReadOnly(true)]
        public Double Zbj
        {
            get
            {
                // 中标价 is shown read-only. Unlike most list-backed getters here, it also checks the
                // dictionary returned by FindInGCXX, and it returns 0 when that lookup gives null
                // as well as when DicProperty is null.
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("结算信息");
                    if (dic != null)
                    {
                        double zbj;
                        // Text that does not parse gives 0 through TryParse.
                        double.TryParse(GetValue(dic, "结算信息", "中标价"), out zbj);
                        return zbj;
                    }
                    else
                    {
                        return 0;
                    }
                }
                return 0;
            }
            // The empty setter discards any assigned value, so 中标价 changes only when the stored
            // text in DicProperty changes.
            set
            {
            }
        }

        /// <summary>
        /// 设置/获取 结算价
        /// </summary>
        [DisplayName("结算价")]
        [Description("结算价")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(3)]
        [ReadOnly(true)]
        public Double Jsj
        {
            get
            {
                if (DicProperty != null)
                {
                    // 结算价 follows the same guarded read as 中标价: a null DicProperty or a null 结算信息
                    // dictionary both give 0.
                    var dic = DicProperty.FindInGCXX("结算信息");
                    if (dic != null)
                    {
                        double jsj;
                        double.TryParse(GetValue(dic, "结算信息", "结算价"), out jsj);
                        return jsj;
                    }
                    else
                    {
                        return 0;
                    }
                }

                return 0;
            }
            // Assignments are ignored, as they are for 中标价.
            set
            {
            }
        }

        /// <summary>
        /// 设置/获取 招标控制价
        /// </summary>
        [DisplayName("招标控制价")]
        [Description("招标控制价数值范围：0~999999999999.999")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(4)]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        public Double Zbkzj
        {
            get
            {
                if (DicProperty != null)
                {
                    // The dictionary returned by FindInGCXX goes straight to GetValue, without the
                    // null check used by 中标价 and 结算价. This getter therefore needs the 结算信息
                    // dictionary to exist whenever DicProperty is set.
                    var dic = DicProperty.FindInGCXX("结算信息");
                    double zbkzj;
                    double.TryParse(GetValue(dic, "结算信息", "招标控制价"), out zbkzj);
                    return zbkzj;
                }
                return 0;
            }
            set
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("结算信息");
                    // Stored as text under 结算信息/招标控制价 and announced with PropertyChanged(). This
                    // setter applies no range cap.
                    SetValue(dic, "结算信息", "招标控制价", value.ToString());
                    PropertyChanged();
                }
            }
        }
        /// <summary>
        /// 设置/获取 工程质量
        /// </summary>
        [DisplayName("工程质量")]
        [Description("工程质量不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(7)]
        public string Gczl
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("结算信息");
                    // Each read with DicProperty present refreshes _Gczl from the list, so the
                    // field holds the text from the most recent read or write.
                    _Gczl = GetValue(dic, "结算信息", "工程质量");
                    return _Gczl;
                }
                // With DicProperty null, the cached text from an earlier read or write is
                // returned.
                return _Gczl;
            }
            set
            {
                // Assignments made while DicProperty is null are dropped entirely. Neither the
                // list nor _Gczl changes, so the cached value shown later is unaffected.
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("结算信息");
                    SetValue(dic, "结算信息", "工程质量", value.ToString());
                    // The cache is updated after the list write, which keeps _Gczl equal to the
                    // stored text for the fallback read.
                    _Gczl = value;
                    PropertyChanged();
                }
            }
        }

        /// <summary>
        /// 设置/获取 工程质保金
        /// </summary>
        [DisplayName("工程质保金")]
        [Description("工程质保金数值范围：0~999999999999.999")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(9)]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        public Double Gczbj
        {
            get
            {
                if (DicProperty != null)
                {
                    // 工程质保金 follows the Jzmj pattern under 结算信息. It reads 0 when DicProperty is
                    // null or when the text does not parse.
                    var dic = DicProperty.FindInGCXX("结算信息");
                    double gczbj;
                    double.TryParse(GetValue(dic, "结算信息", "工程质保金"), out gczbj);
                    return gczbj;
                }
                return 0;
            }
            set
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("结算信息");
                    SetValue(dic, "结算信息", "工程质保金", value.ToString());
                    PropertyChanged();
                }
            }
        }

        /// <summary>
        /// 设置/获取 工期
        /// </summary>
        [DisplayName("工期（天）")]
        [Description("工期数值范围：0~999999999")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(11)]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        public int Js_Gq
        {
            get
            {
                if (DicProperty != null)
                {
                    // 工期 is parsed with int.TryParse, so decimal text such as "12.5", or a number
                    // beyond the int range, reads as 0. This entry lives in 结算信息 and is separate
                    // from the 工期 under 招投标信息 that Gq uses.
                    var dic = DicProperty.FindInGCXX("结算信息");
                    int gq;
                    int.TryParse(GetValue(dic, "结算信息", "工期"), out gq);
                    return gq;
                }
                return 0;
            }
            set
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("结算信息");
                    // The integer is written back as text through ToString, which the getter above
                    // parses again.
                    SetValue(dic, "结算信息", "工期", value.ToString());
                    PropertyChanged();
                }
            }
        }

        /// <summary>
        /// 获取/设置 发包人
        /// </summary>
        [DisplayName("发包人")]
        [Description("发包人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(13)]
        public string Fbr { get { return _Fbr; } set { _Fbr = value; PropertyChanged(); } }
        /// <summary>
        /// 获取/设置 发包人法定代表人或其授权人
        /// </summary>
        [DisplayName("发包人法定代表人或其授权人")]
        [Description("发包人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(15)]
        public string FbrDb { get { return _FbrDb; } set { _FbrDb = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取 咨询人相关属性
        /// </summary>
        [DisplayName("咨询人")]
        [Description("咨询人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(17)]
        public string Js_Zxr { get { return _Js_Zxr; } set { _Js_Zxr = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取  咨询人法定代表人或其授权人相关属性
        /// </summary>
        [DisplayName("咨询人法定代表人或其授权人")]
        [Description("咨询人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(19)]
        public string Js_ZxrDb { get { return _Js_ZxrDb; } set { _Js_ZxrDb = value; PropertyChanged(); } }
        /// <summary>
        /// 获取/设置 承包人
        /// </summary>
        [DisplayName("承包人")]
        [Description("承包人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(21)]
        public string Cbr { get { return _Cbr; } set { _Cbr = value; PropertyChanged(); } }
        /// <summary>
        /// 获取/设置 承包人法定代表人或其授权人
        /// </summary>
        [DisplayName("承包人法定代表人或其授权人")]
        [Description("承包人法定代表人或其授权人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(23)]
        public string CbrDb { get { return _CbrDb; } set { _CbrDb = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取 编制人
        /// </summary>
        [DisplayName("编制人")]
        [Description("编制人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(25)]
        public string Js_Bzr { get { return _Js_Bzr; } set { _Js_Bzr = value; PropertyChanged(); } }
        /// <summary>
        /// 设置/获取 复核人 相关属性
        /// </summary>
        [DisplayName("复核人")]
        [Description("复核人不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(27)]
        public string Js_Fhr { get { return _Js_Fhr; } set { _Js_Fhr = value; PropertyChanged(); } }
        /// <summary>
        /// 获取/设置 编制日期 
        /// </summary>
        [DisplayName("编制日期")]
        [Description("编制日期")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(29)]
        public string Js_BzRq { get { return _Js_BzRq; } set { _Js_BzRq = value; PropertyChanged(); } }
        /// <summary>
        /// 获取/设置 复核日期
        /// </summary>
        [DisplayName("复核日期")]
        [Description("复核日期")]
        [Category("结算信息")]
        [Resources.Sorting.SortOrder(31)]
        public string Js_FhRq { get { return _Js_FhRq; } set { _Js_FhRq = value; PropertyChanged(); } }
        #endregion

        #region 招投标信息

        /// <summary>
        /// 设置/获取 工期
        /// </summary>
        [DisplayName("工期")]
        [Description("工期数值范围：0~999999999")]
        [Category("招投标信息")]
        [Resources.Sorting.SortOrder(1)]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        public int Gq
        {
            get
            {
                if (DicProperty != null)
                {
                    // Reads 工期 from the 招投标信息 dictionary, independent of Js_Gq. The two properties
                    // have similar labels but different stored entries.
                    var dic = DicProperty.FindInGCXX("招投标信息");
                    int gq;
                    int.TryParse(GetValue(dic, "招投标信息", "工期"), out gq);
                    return gq;
                }
                return 0;
            }
            set
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("招投标信息");
                    // Written only when DicProperty exists. Otherwise the assignment has no effect
                    // and no notice is raised.
                    SetValue(dic, "招投标信息", "工期", value.ToString());
                    PropertyChanged();
                }

            }
        }

        /// <summary>
        /// 设置/获取 质量承诺
        /// </summary>
        [DisplayName("质量承诺")]
        [Description("质量承诺不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招投标信息")]
        [Resources.Sorting.SortOrder(3)]
        public string Zlcn
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("招投标信息");
                    // Refreshes the _Zlcn cache on every read, as Gczl does.
                    _Zlcn = GetValue(dic, "招投标信息", "质量承诺");
                    return _Zlcn;
                }
                return _Zlcn;
            }
            set
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("招投标信息");
                    SetValue(dic, "招投标信息", "质量承诺", value.ToString());
                    // Updates the list first, then the cache, then raises the notice. None of
                    // these happen while DicProperty is null.
                    _Zlcn = value; PropertyChanged();
                }

            }
        }

        /// <summary>
        /// 设置/获取 保证金
        /// </summary>
        [DisplayName("保证金")]
        [Description("保证金数值范围：0~999999999999.999")]
        [Category("招投标信息")]
        [Resources.Sorting.SortOrder(5)]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        public Double Bzj
        {
            get
            {
                if (DicProperty != null)
                {
                    // 保证金 parses like the other double values, and text that fails to parse reads
                    // as 0.
                    var dic = DicProperty.FindInGCXX("招投标信息");
                    double bzj;
                    double.TryParse(GetValue(dic, "招投标信息", "保证金"), out bzj);
                    return bzj;
                }
                return 0;
            }
            set
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("招投标信息");
                    SetValue(dic, "招投标信息", "保证金", value.ToString());
                    PropertyChanged();
                }
            }
        }
        /// <summary>
        /// 设置/获取 担保类型
        /// </summary>
        [DisplayName("担保类型")]
        [Description("担保类型不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招投标信息")]
        [Resources.Sorting.SortOrder(7)]
        public string Dblx
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("招投标信息");
                    // Uses the same read-through cache as Gczl, under 招投标信息/担保类型.
                    _Dblx = GetValue(dic, "招投标信息", "担保类型");
                    return _Dblx;
                }
                return _Dblx;
            }
            set
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("招投标信息");
                    // The list entry and _Dblx are updated together, so the null-DicProperty
                    // fallback returns the last value written here.
                    SetValue(dic, "招投标信息", "担保类型", value.ToString());
                    _Dblx = value;
                    PropertyChanged();
                }
            }
        }
        /// <summary>
        /// 设置/获取 项目经理
        /// </summary>
        [DisplayName("项目经理")]
        [Description("项目经理不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [Category("招投标信息")]
        [Resources.Sorting.SortOrder(9)]
        public string Xmjl
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("招投标信息");
                    // Uses the same read-through cache under 招投标信息/项目经理.
                    _Xmjl = GetValue(dic, "招投标信息", "项目经理");
                    return _Xmjl;
                }
                return _Xmjl;
            }
            set
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInGCXX("招投标信息");
                    // Writes follow the same order as Zlcn: list, then cache, then notice.
                    SetValue(dic, "招投标信息", "项目经理", value.ToString());
                    _Xmjl = value; PropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// 计算精度
        /// </summary>
        //设置/获取工程计算精度
        [DisplayName("应用/重置计算精度")]
        [Description("应用当前精度到工程中/重置工程计算精度")]
        [Category("计算精度")]
        [Resources.Sorting.SortOrder(1)]
        public string ResetPrecision
        {
            // Returns whatever _ResetPrecision holds. The empty setter ignores every assignment,
            // so editing this row changes neither that value nor the list.
            get { return _ResetPrecision; }
            set { }
        }

        /// <summary>
        /// Cache for 定额计价程序精度. Each getter call overwrites it with the parsed list value, and the
        /// setter compares against it to decide whether to announce a change.
        /// </summary>
        private int _PreDejs;
        [DisplayName("定额计价程序精度")]
        [Description("定额中通过计价程序计算出来的费用保留的位数，如管理费，利润等")]
        [Category("计算精度")]
        [Resources.Sorting.SortOrder(2)]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        public int PreDejs
        {
            get
            {
                if (DicProperty != null)
                {
                    // Precision entries are located by FindInPrecsion under 精度信息, a lookup
                    // separate from the FindInGCXX one used by the project fields.
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    // TryParse writes straight into the field, so text that does not parse resets
                    // the cache to 0 as well as returning 0.
                    int.TryParse(GetValue(dic, "精度信息", "定额计价程序精度"), out _PreDejs);
                    return (int)_PreDejs;
                }
                // Without DicProperty, the last cached number is returned.
                return (int)_PreDejs;
            }
            set
            {
                // Examples: 20 becomes 15, -3 becomes 0, and 6 stays 6. The clamp also runs when
                // DicProperty is null, but nothing is stored in that case and the cache keeps its
                // old value.
                value = value > 15 ? 15 : value < 0 ? 0 : value;
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    SetValue(dic, "精度信息", "定额计价程序精度", value.ToString());
                    // old is taken from the cache, which holds the value from the latest read or
                    // write, not the list text just overwritten. Example: the getter read 2 and
                    // the user enters 20, so the list gets "15", old is 2, and the message reports
                    // 15.
                    var old = _PreDejs;
                    // The stored text is written first, from the value limited to 0 to 15, so the
                    // list is updated even when the field below is not changed. The message
                    // and change notice depend only on the field comparison.
                    _PreDejs = value;
                    if (_PreDejs != old)
                    {
                        // The message shows the clamped value. Re-entering the value already
                        // cached rewrites the text but shows nothing.
                        OldMessager.ShowMessage(string.Format("定额计价程序精度值修改成功,当前精度值:{0}", _PreDejs), MessageType.Highlight);
                        PropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Cache for 清单计价程序精度, handled like _PreDejs: refreshed by each read and compared on each
        /// write.
        /// </summary>
        private int _PreQdfbjs;
        [DisplayName("清单计价程序精度")]
        [Description("清单及分部中通过计价程序计算出来的费用保留的位数，如管理费，利润等。")]
        [Category("计算精度")]
        [Resources.Sorting.SortOrder(4)]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        public int PreQdfbjs
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    int.TryParse(GetValue(dic, "精度信息", "清单计价程序精度"), out _PreQdfbjs);
                    return (int)_PreQdfbjs;
                }
                return (int)_PreQdfbjs;
            }
            set
            {
                // Same clamp as the other precision setters; for example, 16 is stored as "15".
                value = value > 15 ? 15 : value < 0 ? 0 : value;
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    SetValue(dic, "精度信息", "清单计价程序精度", value.ToString());
                    var old = _PreQdfbjs;
                    _PreQdfbjs = value;
                    // The comparison uses the cached number, not the list text being replaced. The
                    // highlight message and PropertyChanged() appear only when those two numbers
                    // differ.
                    if (_PreQdfbjs != old)
                    {
                        OldMessager.ShowMessage(string.Format("清单计价程序精度值修改成功,当前精度值:{0}", _PreQdfbjs), MessageType.Highlight);
                        PropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Cache for 清单分部综合合价精度, which follows the same clamp, store and compare sequence.
        /// </summary>
        private int _PreQdfbzhhj;
        [DisplayName("清单分部综合合价精度")]
        [Description("清单的综合合价精度")]
        [Category("计算精度")]
        [Resources.Sorting.SortOrder(5)]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        public int PreQdfbzhhj
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    // If the code is missing from the 精度信息 list, GetValue throws instead of
                    // returning 0; only text that does not parse gives 0.
                    int.TryParse(GetValue(dic, "精度信息", "清单分部综合合价精度"), out _PreQdfbzhhj);
                    return (int)_PreQdfbzhhj;
                }
                return (int)_PreQdfbzhhj;
            }
            set
            {
                value = value > 15 ? 15 : value < 0 ? 0 : value;
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    SetValue(dic, "精度信息", "清单分部综合合价精度", value.ToString());
                    var old = _PreQdfbzhhj;
                    _PreQdfbzhhj = value;
                    if (_PreQdfbzhhj != old)
                    {
                        OldMessager.ShowMessage(string.Format("清单分部综合合价精度值修改成功,当前精度值:{0}", _PreQdfbzhhj), MessageType.Highlight);
                        PropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Cache for the 工料机组成定额合价精度 entry.
        /// </summary>
        private int _PreZCHj;
        [DisplayName("工料机组成定额合价精度")]
        [Description("人工材料机械的定额合价精度")]
        [Category("计算精度")]
        [Resources.Sorting.SortOrder(7)]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        public int PreZCHj
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    int.TryParse(GetValue(dic, "精度信息", "工料机组成定额合价精度"), out _PreZCHj);
                    return (int)_PreZCHj;
                }
                return (int)_PreZCHj;
            }
            set
            {
                // Clamped before storing; for example, -1 is written as "0".
                value = value > 15 ? 15 : value < 0 ? 0 : value;
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    SetValue(dic, "精度信息", "工料机组成定额合价精度", value.ToString());
                    var old = _PreZCHj;
                    _PreZCHj = value;
                    if (_PreZCHj != old)
                    {
                        OldMessager.ShowMessage(string.Format("工料机组成定额合价精度值修改成功,当前精度值:{0}", _PreZCHj), MessageType.Highlight);
                        PropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Cache for 工料机组成市场合价精度. It sits next to PreZCHj in the grid but is stored under its own
        /// code.
        /// </summary>
        private int _PreZCXhj;
        [DisplayName("工料机组成市场合价精度")]
        [Description("人工材料机械的市场合价精度")]
        [Category("计算精度")]
        [Resources.Sorting.SortOrder(8)]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        //人材机合价
        public int PreZCXhj
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    int.TryParse(GetValue(dic, "精度信息", "工料机组成市场合价精度"), out _PreZCXhj);
                    return (int)_PreZCXhj;
                }
                return (int)_PreZCXhj;
            }
            set
            {
                // Same clamp; a request for 40 digits is stored as 15.
                value = value > 15 ? 15 : value < 0 ? 0 : value;
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    SetValue(dic, "精度信息", "工料机组成市场合价精度", value.ToString());
                    var old = _PreZCXhj;
                    _PreZCXhj = value;
                    if (_PreZCXhj != old)
                    {
                        OldMessager.ShowMessage(string.Format("工料机组成市场合价精度值修改成功,当前精度值:{0}", _PreZCXhj), MessageType.Highlight);
                        PropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Cache for 总工日精度. The other variables' precision is held separately by PreBL.
        /// </summary>
        private int _PreZgr;
        //设置保留总工日精度
        [DisplayName("总工日精度")]
        [Description("变量表中的总工日变量的精度")]
        [Category("计算精度")]
        [Resources.Sorting.SortOrder(10)]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        public int PreZgr
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    int.TryParse(GetValue(dic, "精度信息", "总工日精度"), out _PreZgr);
                    return (int)_PreZgr;
                }
                return (int)_PreZgr;
            }
            set
            {
                value = value > 15 ? 15 : value < 0 ? 0 : value;
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    // Written under the 总工日精度 code, which is distinct from the 变量保留位数精度 code PreBL
                    // writes.
                    SetValue(dic, "精度信息", "总工日精度", value.ToString());
                    var old = _PreZgr;
                    _PreZgr = value;
                    if (_PreZgr != old)
                    {
                        OldMessager.ShowMessage(string.Format("总工日精度值修改成功,当前精度值:{0}", _PreZgr), MessageType.Highlight);
                        PropertyChanged();
                    }
                }
            }
        }

        //保留变量表里其余变量精度
        private int _PreBL;
        /// <summary>
        /// The 变量保留位数精度 row follows 总工日精度 in the grid, with sort order 11 against 10.
        /// </summary>
        [DisplayName("变量保留位数精度")]
        [Description("变量表中的保留位数精度（不包含总工日）")]
        [Category("计算精度")]
        [Resources.Sorting.SortOrder(11)]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        public int PreBL
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    int.TryParse(GetValue(dic, "精度信息", "变量保留位数精度"), out _PreBL);
                    return (int)_PreBL;
                }
                return (int)_PreBL;
            }
            set
            {
                // Same clamp: 18 is stored as 15, and 0 stays 0.
                value = value > 15 ? 15 : value < 0 ? 0 : value;
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    SetValue(dic, "精度信息", "变量保留位数精度", value.ToString());
                    var old = _PreBL;
                    _PreBL = value;
                    if (_PreBL != old)
                    {
                        OldMessager.ShowMessage(string.Format("变量保留位数精度修改成功,当前精度值:{0}", _PreBL), MessageType.Highlight);
                        PropertyChanged();
                    }
                }
            }
        }
        /// <summary>
        /// 其他项目精度
        /// </summary>
        private int _PreQtxm;
        /// <summary>
        /// 其他项目精度 uses the shared precision pattern; only its stored code and message label differ.
        /// </summary>
        [DisplayName("其他项目精度")]
        [Description("其他项目中的合价精度，如计日工中的合价。但不包括计算基数")]
        [Category("计算精度")]
        [Resources.Sorting.SortOrder(12)]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        public int PreQtxm
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    // Unparsable text makes both the cache and the result 0.
                    int.TryParse(GetValue(dic, "精度信息", "其他项目精度"), out _PreQtxm);
                    return (int)_PreQtxm;
                }
                return (int)_PreQtxm;
            }
            set
            {
                value = value > 15 ? 15 : value < 0 ? 0 : value;
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    SetValue(dic, "精度信息", "其他项目精度", value.ToString());
                    var old = _PreQtxm;
                    _PreQtxm = value;
                    if (_PreQtxm != old)
                    {
                        OldMessager.ShowMessage(string.Format("其他项目精度值修改成功,当前精度值:{0}", _PreQtxm), MessageType.Highlight);
                        PropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Cache for the number of digits kept on percentage results.
        /// </summary>
        private int _PrePercent;
        [DisplayName("计算结果为百分比的保留位数")]
        [Description("计算结果为百分比的保留位数，如结算审核里的偏差率")]
        [Category("计算精度")]
        [Resources.Sorting.SortOrder(14)]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        //百分比结果精度
        public int PrePercent
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    int.TryParse(GetValue(dic, "精度信息", "计算结果为百分比的保留位数"), out _PrePercent);
                    return (int)_PrePercent;
                }
                return (int)_PrePercent;
            }
            set
            {
                // Same clamp; a request for 100 digits is stored as 15.
                value = value > 15 ? 15 : value < 0 ? 0 : value;
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    SetValue(dic, "精度信息", "计算结果为百分比的保留位数", value.ToString());
                    var old = _PrePercent;
                    _PrePercent = value;
                    if (_PrePercent != old)
                    {
                        OldMessager.ShowMessage(string.Format("计算结果为百分比的保留位数值修改成功,当前精度值:{0}", _PrePercent), MessageType.Highlight);
                        PropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Cache for 计算基数保留精度. Its sort order of 25 places it after the percentage row at 14 within
        /// 计算精度.
        /// </summary>
        private int _PreJsjs;
        [DisplayName("计算基数保留精度")]
        [Description("通过计算公式计算出的金额保留精度，包括总价措施、汇总表、其它项目、总承包服务费的项目价值")]
        [Category("计算精度")]
        [Resources.Sorting.SortOrder(25)]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        public int PreJsjs
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    int.TryParse(GetValue(dic, "精度信息", "计算基数保留精度"), out _PreJsjs);
                    return (int)_PreJsjs;
                }
                return (int)_PreJsjs;
            }
            set
            {
                value = value > 15 ? 15 : value < 0 ? 0 : value;
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    SetValue(dic, "精度信息", "计算基数保留精度", value.ToString());
                    var old = _PreJsjs;
                    _PreJsjs = value;
                    // A message appears only when the clamped value differs from the cached
                    // number.
                    if (_PreJsjs != old)
                    {
                        OldMessager.ShowMessage(string.Format("计算基数保留精度值修改成功,当前精度值:{0}", _PreJsjs), MessageType.Highlight);
                        PropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Cache for the last precision property, which differs from PreJsjs only in its stored
        /// code and message text.
        /// </summary>
        private int _PreJe;
        [DisplayName("计算基数*费率的结果保留位数")]
        [Description("计算基数*费率的结果保留位数，如总价措施、规费税金，不包括其他项目")]
        [Category("计算精度")]
        [Resources.Sorting.SortOrder(26)]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        //基数*费率
        public int PreJe
        {
            get
            {
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    int.TryParse(GetValue(dic, "精度信息", "计算基数*费率的结果保留位数"), out _PreJe);
                    return (int)_PreJe;
                }
                return (int)_PreJe;
            }
            set
            {
                value = value > 15 ? 15 : value < 0 ? 0 : value;
                if (DicProperty != null)
                {
                    var dic = DicProperty.FindInPrecsion("精度信息");
                    SetValue(dic, "精度信息", "计算基数*费率的结果保留位数", value.ToString());
                    var old = _PreJe;
                    _PreJe = value;
                    if (_PreJe != old)
                    {
                        OldMessager.ShowMessage(string.Format("计算基数*费率的结果保留位数值修改成功,当前精度值:{0}", _PreJe), MessageType.Highlight);
                        // PropertyChanged() is reached only inside the change branch, so a grid
                        // bound to PreJe is not notified when an equal value is re-entered.
                        PropertyChanged();
                    }
                }
            }
        }
    }
}
