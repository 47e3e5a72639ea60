// Own code written for the build: what 044's unit-summary page (GchzViewModel, and 086's settlement version) sets
// on a summary row: the guid of the unit project the row is of.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Dwhz
    {
        public string Guid { get; set; }
    }
}
