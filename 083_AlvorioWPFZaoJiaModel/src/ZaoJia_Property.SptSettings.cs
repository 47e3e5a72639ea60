// Own code written for the build: the unit project's settings that 046's SptClViewModel reads (labour, pumped
// labour, machine-shift price, adjustment and material coefficients as text; whether it is a material project).
// Public fields, as ZaoJia_Property.GetValue reads its settings by field name.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        public string set_rg;
        public string set_bsrg;
        public string set_jpjbj;
        public string set_jptzjx;
        public string set_jpczjx;
        public bool set_isczgc;
    }
}
