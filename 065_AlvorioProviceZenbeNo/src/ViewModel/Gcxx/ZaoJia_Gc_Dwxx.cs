/*
 * Holds a cost-estimate project's unit and project details as plain auto-properties, with
 * attributes that shape how a property grid shows them. Category puts every field under one
 * heading, DisplayName and Description give the label and help text, and SortOrder sets row order.
 * Browsable(false) hides the project-category and tax-reform fields, ReadOnly locks the full-cost
 * mode, and Editor sends Jzmj, Jxftzxs and Rgftzxs to a custom double editor. Several SortOrder
 * values are shared, such as 5, 11, 13 and 15. The key/code accessor pair does no lookup and keeps
 * no state.
 */
using System.ComponentModel;
using Alvorio.WPF.ZaoJia.Model;
using System.Xml.Serialization;
using ActiproSoftware.Windows.Controls.PropertyGrid.Editors;
using Resources.Sorting;
using Alvorio.WPF.ZaoJia.ViewModel.Gcxx;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Gcxx
{
    /// <summary>
    /// Derives from ModelBase, but every property here is an auto-property whose setter only stores
    /// the value and calls nothing else. Changing a field from code therefore raises no
    /// notification from this class itself.
    /// </summary>
    public class ZaoJia_Gc_Dwxx : ModelBase
    {
        /// <summary>
        /// Reads neither key nor bm and returns null for every input, including empty or null
        /// arguments. A caller must treat null as "no value" for any key.
        /// </summary>
        public string GetValue(string key, string bm)
        {

            return null;
        }

        /// <summary>
        /// Ignores key, bm and value, stores nothing, and always returns true. A caller that checks
        /// the result sees success, yet a later GetValue with the same key and bm still returns
        /// null. None of the properties below change through this path.
        /// </summary>
        public bool SetValue(string key, string bm, string value)
        {

            return true;
        }

        /// <summary>
        /// 工程名称
        /// </summary>
        [Category("工程信息")]
        [DisplayName("工程名称")]
        [Description("工程名称必须填写，不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrder(1)]
        public string GcMc { get; set; }
    
        /// <summary>
        /// 工程编号
        /// </summary>
        [Category("工程信息")]
        [DisplayName("单位工程编号")]
        [Description("生成招投标文件时必须填写，不能包含  \\ / : * ? \" < > | '  等特殊字符\r投标时请谨慎修改，可能会引起废标")]
        [SortOrder(3)]
        public string DwBh{ get; set; }
        /// <summary>
        /// 单位工程名称
        /// </summary>
        [Category("工程信息")]
        [DisplayName("单位工程名称")]
        [Description("生成招投标文件时必须填写，不能包含  \\ / : * ? \" < > | '  等特殊字符\r投标时请谨慎修改，可能会引起废标")]
        [SortOrder(5)]
        public string DwMc { get; set; }

        /// <summary>
        /// 结构类型
        /// </summary>
        [Category("工程信息")]
        [DisplayName("结构类型")]
        [Description("结构类型不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [SortOrder(7)]
        public string Jglx { get; set; }
        /// <summary>
        /// 建筑面积
        /// </summary>
        [Category("工程信息")]
        [DisplayName("建筑面积（m2）")]
        [Description("建筑面积数值范围：0~999999999999.99")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        [SortOrder(9)]
        public double Jzmj { get; set; }
       
        /// <summary>
        /// 专业类别
        /// </summary>
        [Category("工程信息")]
        [DisplayName("专业类别")]
        [Description("专业类别")]
        [SortOrder(11)]
        public CostCategory Zylb { get; set; }

        /// <summary>
        /// 工程类别
        /// </summary>
        [Browsable(false)]
        [Category("工程信息")]
        [DisplayName("工程类别")]
        [Description("工程类别")]
        [SortOrder(13)]
        public EnumGclb Gclb { get; set; }

        /// <summary>
        /// 税改文件
        /// </summary>
        [Browsable(false)]
        [Category("工程信息")]
        [DisplayName("税改文件")]
        [Description("[2019]47号文:销项税额9%、材料税率12.95%\r\n[2018]101号文:销项税额10%、材料税率15.93%\r\n[2018]101号文前:销项税额11%、材料税率16.93%")]
        [SortOrder(14)]
        public string Sg_Hn { get; set; }
        /// <summary>
        /// 统一费率(否\是)
        /// </summary>
        [Category("工程信息")]
        [DisplayName("统一安全文明费率")]
        [Description("是否统一不同专业的安全文明费费率")]
        [SortOrder(15)]
        public string AwfJq { get; set; }

        /// <summary>
        /// 全费用措施模式
        /// </summary>
        [ReadOnly(true)]
        [Category("工程信息")]
        [DisplayName("全费用模式")]
        [Description("全费用模式不可修改")]
        [SortOrder(15)]
        public string Qfyms { get; set; }
        /// <summary>
        /// Has no summary, unlike its neighbours. It shares SortOrder 15 with AwfJq and Qfyms, so
        /// the sort key alone does not fix the order of these three rows. Unlike Zsm below at 16,
        /// it is placed by that shared value rather than its own number.
        /// </summary>
        [Category("工程信息")]
        [DisplayName("校审意见")]
        [Description("校审意见")]
        [SortOrder(15)]
        public string JiaoshenXx { get; set; }

        /// <summary>
        /// 总说明
        /// </summary>
        [Category("工程信息")]
        [DisplayName("总说明")]
        [Description("总说明")]
        [SortOrder(16)]
        public string Zsm { get; set; }
        /// <summary>
        /// 建设规模
        /// </summary>
        [Category("工程信息")]
        [DisplayName("建设规模")]
        [Description("建设规模数值范围：0~999999999999.99")]
        [SortOrder(12)]
        public double Jsgm { get; set; }
        /// <summary>
        /// 建设规模单位
        /// </summary>
        [Category("工程信息")]
        [DisplayName("建设规模单位")]
        [Description("房建工程：m2；市政工程（道路工程：km；桥涵工程：m2（桥面面积）；隧道工程：m；管网工程：m；水处理工程：t（产能）；垃圾处理工程：t（产能）；路灯工程：套）；轨道交通（车站工程：m2，区间工程 km，车辆段：hm2）。")]
        [SortOrder(13)]
        public string Jsgmdw { get; set; }

        /// <summary>
        /// 定额专业类别
        /// </summary>
        [Category("工程信息")]
        [DisplayName("定额专业类别")]
        [Description("定额专业类别")]
        [SortOrder(11)]
        public EnumDeZylb DeZylb { get; set; }

        /// <summary>
        /// 政策文件
        /// </summary>
        [Category("工程信息")]
        [DisplayName("政策文件")]
        [Description("政策文件")]
        [SortOrder(4)]
        public string Zcwj { get; set; }

        /// <summary>
        /// 压缩工期
        /// </summary>
        [Category("工程信息")]
        [DisplayName("压缩工期")]
        [Description("压缩工期")]
        [SortOrder(5)]
        public string Ysgq { get; set; }
        /// <summary>
        /// 机械费调整系数
        /// </summary>
        [Category("工程信息")]
        [DisplayName("机械费调整系数")]
        [Description("机械费调整系数")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        [SortOrder(17)]
        public double Jxftzxs { get; set; }
        /// <summary>
        /// 人工费调整系数
        /// </summary>
        [Category("工程信息")]
        [DisplayName("人工费调整系数")]
        [Description("人工费调整系数")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        [SortOrder(18)]
        public double Rgftzxs { get; set; }
    }
}
