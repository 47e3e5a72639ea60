// Own code written for the build: the members of the bill row (CostItem3) that the core's grids and selection
// rows read; no part holds them.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostItem3
    {
        /// <summary>1 marks the row bold (a heading row).</summary>
        public int Mark { get; set; }

        /// <summary>The audit flag (审核标志): 1 once approved.</summary>
        public int Sh_Flag { get; set; }
    }
}
