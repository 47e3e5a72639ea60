// Own code written for the build: the settlement sheet's section (分部) view model that YssViewModel_Jssh registers for
// its two section views; it adds nothing to the plain one.
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public class FbViewModel_Jssh : FbViewModel
    {
    }
}
