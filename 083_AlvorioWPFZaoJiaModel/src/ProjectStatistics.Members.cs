// Own code written for the build: what 044's project-statistics loader (XmtjYLFunc's ProjectTreeViewModel) reads and
// writes on the model, which no part holds: a unit project's cost per square metre and its statistics code, and the
// project's two overview texts.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        /// <summary>The cost per square metre (单方造价).</summary>
        public decimal Dwdj { get; set; }
        /// <summary>The statistics code of the row (a code ending in the warning type marks a warning row).</summary>
        public string Content48 { get; set; }
    }

    public partial class XmProject_Data
    {
        /// <summary>The overview text of the building-year costs.</summary>
        public string OverView1 { get; set; }
        /// <summary>The overview text of the operating-year costs.</summary>
        public string OverView2 { get; set; }
    }
}
