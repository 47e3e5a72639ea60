// Own code written for the build: the names 060's print-tree node (Xm_Tree) reads a project under; no part holds them.
// GcName is the project's name (Mc); GcBh its number, PrintType its print category, GcData its specialty code.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        public string GcName { get { return Mc; } set { Mc = value; } }
        public string GcBh { get; set; }
        public int? PrintType { get; set; }
        public string GcData { get; set; }
    }
}
