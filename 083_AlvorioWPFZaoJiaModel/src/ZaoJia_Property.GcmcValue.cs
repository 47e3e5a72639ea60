// Own code written for the build: the project name as 046's AllocationTabControl reads it (GCMC_Value), i.e. Mc.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        public string GCMC_Value { get { return Mc; } }
    }
}
