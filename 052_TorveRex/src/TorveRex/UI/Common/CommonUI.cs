// TorveRex.UI: TorveRex.UI.Common.CommonUI, which the area forms call while a worker
// runs (019 GenTouBiaoFile's preview).
using System.Windows.Forms;

namespace TorveRex.UI.Common
{
    public static class CommonUI
    {
        /// <summary>Lets the window handle its messages while the caller waits.</summary>
        public static void DoEvents()
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(50);
        }
    }
}
