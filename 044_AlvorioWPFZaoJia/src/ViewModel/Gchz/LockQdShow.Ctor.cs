// Own code written for the build: a locked bill item shown for its bill row (065 LockQdView_Hun makes one per locked row).
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gchz
{
    public partial class LockQdShow
    {
        public LockQdShow()
        {
        }

        public LockQdShow(CostItem detail)
        {
            Detail = detail;
        }
    }
}
