// Own code written for the build: the resource summary of a budget sheet, which a province's summary
// (065 RcjhzViewModel_Hun) makes without an argument: it is no settlement-audit sheet (EnumJssh.无).
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class RcjHzViewModel
    {
        public RcjHzViewModel() : this(EnumJssh.无)
        {
        }
    }
}
