// Own code written for the build: whether a fee add-on row is ticked, which 046's SptClViewModel filters on
// (LstZhys.Where(s => s.ischeck)) and FzFunctionsCore.Cl_tx sets back.
namespace Alvorio.WPF.ZaoJia.Core.Model
{
    public partial class GzyczModel
    {
        public bool ischeck { get; set; }
    }
}
