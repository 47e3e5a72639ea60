// Missing own code of TorveRex.UI: the TorveRex.UI.Common helpers the area forms call (019, 024
// GenTouBiaoFile): CommonUI.DoEvents while a worker runs, and FileOpi/DirectoryOpi, which the forms of
// namespace TorveRex.UI.* reach as Common.FileOpi: the TorveRex.Bizlogic.Common classes, joined by
// derivation.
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

    public class FileOpi : TorveRex.Bizlogic.Common.FileOpi
    {
    }

    public class DirectoryOpi : TorveRex.Bizlogic.Common.DirectoryOpi
    {
    }
}
