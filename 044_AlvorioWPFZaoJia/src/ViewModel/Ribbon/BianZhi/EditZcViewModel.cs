// Own code written for the build: the view model of 046's main-material edit window (EditZcView), which
// holds one and calls none of its members.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.BianZhi
{
    public class EditZcViewModel : ModelBase
    {
    }
}
