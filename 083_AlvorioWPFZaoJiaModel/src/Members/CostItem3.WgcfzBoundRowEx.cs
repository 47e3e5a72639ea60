// Own code written for the build: the key of a bill row's regional amount (ModelInfoCore.DqJeDict), which 077's
// WgcfzBoundRowEx reads.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostItem3
    {
        /// <summary>The row's regional detail id (key of ModelInfoCore.Inst.DqJeDict).</summary>
        public string DqmxID { get; set; }
    }
}
