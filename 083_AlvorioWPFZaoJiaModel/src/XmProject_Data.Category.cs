// Own code written for the build: the project's category, unit and fee-rate fields that the ZenbeNo province's
// main window (065 MainWindow_Hun) reads for its category caption, its report exports and its supervision fee.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XmProject_Data
    {
        /// <summary>The number of the project's category (XmCategory.CategoryNum).</summary>
        public string CategoryNum { get; set; }
        /// <summary>The project's id on the report service.</summary>
        public string XMInfoID { get; set; }
        /// <summary>The id of the unit the project belongs to.</summary>
        public string UnitId { get; set; }
        /// <summary>The supervision fee rate, as entered.</summary>
        public string KzjRate { get; set; }
        /// <summary>The project's plans (方案), by id.</summary>
        public List<string> fajss { get; set; } = new List<string>();
    }
}
