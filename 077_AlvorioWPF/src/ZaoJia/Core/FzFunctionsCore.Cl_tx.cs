// Own code written for the build: FzFunctionsCore.Cl_tx, which 046's SptClViewModel.Cl_Tx calls to reset a row to
// its ticked state (its comment: 重置成选中状态).
using Alvorio.WPF.ZaoJia.Core.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class FzFunctionsCore
    {
        public void Cl_tx(GzyczModel m)
        {
            m.ischeck = true;
        }
    }
}
