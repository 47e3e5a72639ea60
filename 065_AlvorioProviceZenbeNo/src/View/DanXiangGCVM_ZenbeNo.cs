// Own code written for the build: the view model of the province's unit-work detail page (DwgcPage_Hun sets it before
// the page's CreateVm binds it); no part holds it, and nothing reads a member of it.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.View
{
    public class DanXiangGCVM_ZenbeNo : ModelBase
    {
    }
}
