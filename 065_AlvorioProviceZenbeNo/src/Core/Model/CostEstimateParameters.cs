/*
 * Holds a project's cost-estimate settings as plain auto-properties, which a property grid shows
 * in two categories. One category holds string selection parameters that pick how rates apply, and
 * the other holds numeric rates and variables. The System.ComponentModel attributes set each
 * property's label, category, help text and read-only state. The Actipro Editor attributes choose
 * the editor control for the numeric properties. No logic ties the properties together, so there
 * is no required call order, and each value is simply whatever was last assigned.
 */
using System.ComponentModel;
using Alvorio.WPF.ZaoJia.Model;
using ActiproSoftware.Windows.Controls.PropertyGrid.Editors;
using Alvorio.WPF.ZaoJia.ViewModel.Gcxx;
using Resources.Engine;
using Resources.Sorting;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.Provice.ZenbeNo.Core.Model
{
    /// <summary>
    /// These two category strings are repeated word for word in each property's Category attribute,
    /// so renaming a category means changing every matching attribute as well.
    /// </summary>
    [CategorySortOrder("费率/变量选择参数", 1)]
    [CategorySortOrder("费率/变量", 2)]
    public class CostEstimateParameters : ModelBase
    {

        public string GetValue(string key, string bm)
        {
            return null;
        }

        public bool SetValue(string key, string bm, string value)
        {
            return true;
        }

        /// <summary>
        /// The selection parameters are stored as strings, so no format or range is checked when
        /// they are assigned. Their SortOrder values run 3, 5, 7, 9, 11, 13.
        /// </summary>
        [DisplayName("项目所在地市"), Category("费率/变量选择参数"), SortOrder(3)]
        [Description("项目所在地市")]
        public string ProjectCity
        {
            get;
            set;
        }

        [DisplayName("人工工资取费基价"), Category("费率/变量选择参数"), SortOrder(5)]
        [Description("人工工资取费基价")]
        public string LaborWageBasePrice
        {
            get;
            set;
        }

        [DisplayName("施工现场视频监控"), Category("费率/变量选择参数"), SortOrder(7)]
        [Description("施工现场视频监控")]
        public string ConstructionSiteVideo
        {
            get;
            set;
        }

        [DisplayName("单位工程建筑面积"), Category("费率/变量选择参数"), SortOrder(9)]
        [Description("单位工程建筑面积")]
        public string UnitProjectFloorArea
        {
            get;
            set;
        }

        [DisplayName("市政大中修工程背街小巷改造"), Category("费率/变量选择参数"), SortOrder(11)]
        [Description("市政大中修工程背街小巷改造")]
        public string MunicipalBackStreetRenovation
        {
            get;
            set;
        }

        /// <summary>
        /// The label calls this a percentage range, but the value is a string, unlike the numeric
        /// percentage rates below, and this class does no parsing of it.
        /// </summary>
        [DisplayName("压缩工期范围（%）"), Category("费率/变量选择参数"), SortOrder(13)]
        [Description("压缩工期范围")]
        public string DurationCompressionRange
        {
            get;
            set;
        }



        #region 费率/变量

        /// <summary>
        /// The rates and variables are double auto-properties, so the ranges in their descriptions
        /// are help text only. Nothing in this class clamps or rejects a value outside them, such
        /// as a negative rate.
        /// </summary>
        [DisplayName("人工取费基价（元/日）"), Category("费率/变量"), SortOrder(1)]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        [Description("人工取费基价数值范围：0~999999999999.999")]
        public double LaborFeeBasePrice
        {
            get;
            set;
        }

        

        /// <summary>
        /// ReadOnly(true) only stops editing in the grid; the public setter still lets code assign
        /// this price.
        /// </summary>
        [DisplayName("最低人工工资单价（元/日）"), Category("费率/变量"), SortOrder(3)]
        [ReadOnly(true)]
        [Description("根据项目所在地市及专业类别生成最低人工工资单价\r最低人工工资单价数值范围：0~999999999999.999")]
        public double MinLaborWageUnitPrice
        {
            get;
            set;
        }

        [DisplayName("综合人工工资单价（元/日）"), Category("费率/变量"), SortOrder(4)]
        [ReadOnly(true)]
        [Description("根据项目所在地市及专业类别生成综合人工工资单价\r综合人工工资单价数值范围：0~999999999999.999")]
        public double ComprehensiveLaborWageUnitPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Percentage rates carry a (%) label and a 0~100 range, so an entry of 8.5 reads as 8.5
        /// percent, not 0.085.
        /// </summary>
        [DisplayName("管理费费率（%）"), Category("费率/变量"), SortOrder(5)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("管理费费率数值范围：0~100")]
        public double ManagementFeeRate
        {
            get;
            set;
        }

        [DisplayName("利润费率（%）"), Category("费率/变量"), SortOrder(7)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("利润费率数值范围：0~100")]
        public double ProfitRate
        {
            get;
            set;
        }

        [DisplayName("安全文明费费率（%）"), Category("费率/变量"), SortOrder(9)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("安全文明费费率数值范围：0~100")]
        public double SafetyCivilizationFeeRate
        {
            get;
            set;
        }

        [DisplayName("工程排污费费率（%）"), Category("费率/变量"), SortOrder(11)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("工程排污费费率数值范围：0~100")]
        public double ProjectPollutionFeeRate
        {
            get;
            set;
        }


        [DisplayName("职工教育经费费率（%）"), Category("费率/变量"), SortOrder(13)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("职工教育经费费率数值范围：0~100")]
        public double StaffEducationFeeRate
        {
            get;
            set;
        }


        [DisplayName("工会经费费率（%）"), Category("费率/变量"), SortOrder(15)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("工会经费费率数值范围：0~100")]
        public double UnionFeeRate
        {
            get;
            set;
        }


        [DisplayName("社会保险费率（%）"), Category("费率/变量"), SortOrder(17)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("社会保险费率数值范围：0~100")]
        public double SocialInsuranceRate
        {
            get;
            set;
        }


        [DisplayName("住房公积金费率（%）"), Category("费率/变量"), SortOrder(19)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("住房公积金费率数值范围：0~100")]
        public double HousingFundRate
        {
            get;
            set;
        }


        [DisplayName("安全生产责任险费率（%）"), Category("费率/变量"), SortOrder(21)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("安全生产责任险费率数值范围：0~100")]
        public double SafetyLiabilityInsuranceRate
        {
            get;
            set;
        }


        [DisplayName("冬雨季施工费费率（%）"), Category("费率/变量"), SortOrder(23)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("冬雨季施工费费率数值范围：0~100")]
        public double WinterRainySeasonFeeRate
        {
            get;
            set;
        }

        /// <summary>
        /// Xxsefl_Hun and the next two properties have SortOrder values 25, 26, 27, which are
        /// consecutive, unlike the odd steps used elsewhere in this category.
        /// </summary>
        [DisplayName("销项税额费率（%）"), Category("费率/变量"), SortOrder(25)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("销项税额费率数值范围：0~100")]
        public double Xxsefl_Hun
        {
            get;
            set;
        }

        [DisplayName("应纳税额费率（%）"), Category("费率/变量"), SortOrder(26)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("应纳税额费率数值范围：0~100")]
        public double Ynsefl_Hun
        {
            get;
            set;
        }

        [DisplayName("附加税费费率（%）"), Category("费率/变量"), SortOrder(27)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("附加税费费率数值范围：0~100")]
        public double SurchargeRate
        {
            get;
            set;
        }

        /// <summary>
        /// This factor uses the plain double editor, not the percentage editor, so its stated range
        /// is 0~999999999999.999 and a value such as 1.05 is entered as is.
        /// </summary>
        [DisplayName("人工费机械费调整系数"), Category("费率/变量"), SortOrder(29)]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        [Description("人工费机械费调整系数数值范围：0~999999999999.999")]
        public double LaborMachineryAdjustmentFactor
        {
            get;
            set;
        }


        /// <summary>
        /// Although it is called a factor, this one is entered as a percentage with the percentage
        /// editor, unlike the adjustment factor above.
        /// </summary>
        [DisplayName("提前竣工费调整系数（%）"), Category("费率/变量"), SortOrder(31)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("提前竣工费调整系数数值范围：0~100")]
        public double EarlyCompletionAdjustmentFactor
        {
            get;
            set;
        }
               
        /// <summary>
        /// Per the description, suppose this ratio is 10. A material whose base-period total is 150
        /// out of 1000 for all materials gives 15 percent, which is above 10, so it would be set as
        /// a main material. The comparison itself is not made in this class.
        /// </summary>
        [DisplayName("主要材料择定比例（%）"), Category("费率/变量"), SortOrder(35)]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [Description("若 (某材料基期合价/全部材料基期合价) 大于此比例则设为主要材料\r主要材料择定比例数值范围：0~100")]
        public double MajorMaterialSelectionRatio
        {
            get;
            set;
        }

        #endregion 费率/变量



    }
}
