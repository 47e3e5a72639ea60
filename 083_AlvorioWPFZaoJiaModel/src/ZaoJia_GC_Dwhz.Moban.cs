// Own code written for the build: what 044's GchzMobanSetViewModel sets on a summary unit read from a
// summary template: its id, its parent's id, its name, whether it is a leaf unit (isJs) and its order.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Dwhz
    {
        public string uuid { get; set; }
        public string pid { get; set; }
        public string Name { get; set; }
        public bool isJs { get; set; }
        public int sortNum { get; set; }
    }
}
