// Own code written for the build: the summary's settlement-audit mode (its jssh field) under the name the
// inspection view (065's RcjHzJiaoshenView_Hun) reads.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class RcjHzViewModel
    {
        public EnumJssh Jssh { get { return jssh; } }
    }
}
