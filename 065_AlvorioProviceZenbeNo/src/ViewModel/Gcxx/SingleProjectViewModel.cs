/*
 * Describes one single-item project for a property grid. Each property carries a Chinese display
 * name, the shared "单项信息" category, a sort order and a help description for the grid to show. No
 * state is held: getters return null or 0, and setters discard their value.
 */
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Gcxx;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Gcxx
{
    public class SingleProjectViewModel : ModelBase
    {
        public string GetValue(string key, string bm) { return null; }
        /// <summary>
        /// Reports success for any key, bm and value without storing anything, so callers checking
        /// the result always see true.
        /// </summary>
        public bool SetValue(string key, string bm, string value) { return true; }
        /// <summary>
        /// The description tells the user that the number is required and must not contain
        /// characters such as \ / : * ? " &lt; &gt; | '.
        /// </summary>
        [System.ComponentModel.DisplayName("单项工程编号")]
        [Resources.Sorting.SortOrder(1)]
        [System.ComponentModel.Category("单项信息")]
        [System.ComponentModel.Description("单项工程编号必须填写，不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        public string ProjectNumber
        {
            get { return null; }
            set { }
        }

        [System.ComponentModel.DisplayName("单项工程名称")]
        [Resources.Sorting.SortOrder(3)]
        [System.ComponentModel.Description("单项工程名称必须填写，不能包含  \\ / : * ? \" < > | '  等特殊字符")]
        [System.ComponentModel.Category("单项信息")]
        public string ProjectName
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The Editor attribute replaces the Actipro property grid's editor for this double with
        /// MyDoublePropertyEditor. The description gives the allowed range as 0 to 999999999999.99.
        /// </summary>
        [System.ComponentModel.DisplayName("建筑面积（m2）")]
        [System.ComponentModel.Description("建筑面积数值范围：0~999999999999.99")]
        [System.ComponentModel.Category("单项信息")]
        [Resources.Sorting.SortOrder(5)]
        [System.ComponentModel.Editor(typeof(MyDoublePropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        public double BuildingArea
        {
            get { return 0; }
            set { }
        }
        [System.ComponentModel.Description("总说明")]
        [System.ComponentModel.Category("单项信息")]
        [System.ComponentModel.DisplayName("总说明")]
        [Resources.Sorting.SortOrder(6)]
        public string GeneralDescription
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// SortOrder 4 places the scale after the name (3), with no editor override for this
        /// double.
        /// </summary>
        [System.ComponentModel.Description("建设规模数值范围：0~999999999999.99")]
        [Resources.Sorting.SortOrder(4)]
        [System.ComponentModel.Category("单项信息")]
        [System.ComponentModel.DisplayName("建设规模")]
        public double ConstructionScale
        {
            get { return 0; }
            set { }
        }
        /// <summary>
        /// The description lists the unit expected for each project type, for example m2 for
        /// buildings, km for roads, tonnes of capacity for water or waste treatment, and sets for
        /// street lights.
        /// </summary>
        [Resources.Sorting.SortOrder(5)]
        [System.ComponentModel.Category("单项信息")]
        [System.ComponentModel.DisplayName("建设规模单位")]
        [System.ComponentModel.Description("房建工程：m2；市政工程（道路工程：km；桥涵工程：m2（桥面面积）；隧道工程：m；管网工程：m；水处理工程：t（产能）；垃圾处理工程：t（产能）；路灯工程：套）；轨道交通（车站工程：m2，区间工程 km，车辆段：hm2）。")]
        public string ConstructionScaleUnit
        {
            get { return null; }
            set { }
        }
    }
}
