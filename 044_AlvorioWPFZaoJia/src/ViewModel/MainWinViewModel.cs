// Own code written for the build: the main window's view model, as 085 and 070 use it (the DataContext of the
// window the compose factory creates). Only the member called: StartSuanLiangService, the "-ep suanliangstart"
// mode, which starts the host of the link with the quantity-takeoff program (055's ZaoJiaManager).
using GclZaojiaAPI.ServiceManagerV3.ZaoJia;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class MainWinViewModel : ZaoJiaViewModel
    {
        private readonly ZaoJiaManager zaoJiaManager = new ZaoJiaManager();

        /// <summary>filename: the file the quantity-takeoff program asked for (may be empty).</summary>
        public void StartSuanLiangService(string filename)
        {
            zaoJiaManager.Init();
        }
    }
}
