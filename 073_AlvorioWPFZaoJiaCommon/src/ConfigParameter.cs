using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Common
{
    /// <summary>
    /// Report settings: the column values whose cells StringToString_Report_Converter blanks when the row's
    /// defect name / extent / disposal is empty. Empty unless set.
    /// </summary>
    public static class ConfigParameter
    {
        public static List<decimal> DCW_CivilizationManage_DefectName = new List<decimal>();
        public static List<decimal> DCW_CivilizationManage_DefectExtent = new List<decimal>();
        public static List<decimal> DCW_CivilizationManage_DefectDispose = new List<decimal>();
    }
}
