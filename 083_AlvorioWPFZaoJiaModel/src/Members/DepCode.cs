// Own code written for the build: the department code (DepCode) that 089's DezcBoundRowEx copies from the
// resource-summary and quota-material rows it follows.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_RcjHz
    {
        /// <summary>The department code of the row.</summary>
        public string DepCode { get; set; }
    }

    public partial class ZaoJia_GC_Dezc
    {
        /// <summary>The department code of the row.</summary>
        public string DepCode { get; set; }
    }
}
