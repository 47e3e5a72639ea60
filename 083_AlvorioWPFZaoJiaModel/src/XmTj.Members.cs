// Own code written for the build: what 044's XmTjViewModel (the project statistics/adjustment page) reads on the
// model, which no part holds: the static-price switch of the project calculation settings, the tab the project last
// showed, and a fee-rate row's value.
namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>The project calculation settings (项目计算设置).</summary>
    public static class XmJsYdSetData
    {
        /// <summary>True: prices are static (no adjustment of prices or labour).</summary>
        public static bool IsStaticPriceJs { get; set; }
    }

    public partial class XmProject_Data
    {
        /// <summary>The tab the project showed last.</summary>
        public int intLastTableIndex { get; set; }
    }

    public partial class ZaoJia_GC_Qfblb
    {
        /// <summary>The rate's value.</summary>
        public decimal Num_Value { get; set; }
    }
}
