// Own code written for the build: the name (名称) of a budget row that 046's GetExcelView_Qd finds a quantity
// calculation rule by; no part holds it.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Zhys
    {
        public string Mc { get; set; }
    }
}
