// Own code written for the build: the project whose control-price comparison switches CompDjViewModel binds (its
// members read and write _Entity, which the first commit neither declares nor sets; ProjectDialog beside it takes
// its project the same way).
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.ViewModel.CompareKzj
{
    public partial class CompDjViewModel
    {
        private readonly XmProject_Data _Entity;

        public CompDjViewModel(XmProject_Data xm)
        {
            _Entity = xm;
        }
    }
}
