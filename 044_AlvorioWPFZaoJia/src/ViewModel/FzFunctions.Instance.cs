// Own code written for the build: the view models' auxiliary functions of a major, as 089's ZhysSelectWindow asks
// for them.
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class FzFunctions
    {
        public static new FzFunctions GetInstance(string dxzyGuid)
        {
            return GetInstance<FzFunctions>(dxzyGuid);
        }
    }
}
