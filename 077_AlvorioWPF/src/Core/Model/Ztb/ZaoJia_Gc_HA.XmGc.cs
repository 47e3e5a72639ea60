// Own code written for the build: the project row 046's CreateHAView reads from a ZaoJia_HA row
// (its name for this class) as XmGc: the project information the row was made from.
namespace Alvorio.WPF.ZaoJia.Core.Model.Ztb
{
    public partial class ZaoJia_Gc_HA
    {
        public Alvorio.WPF.ZaoJia.Model.ZaoJia_Property XmGc { get { return Gcxx; } }
    }
}
