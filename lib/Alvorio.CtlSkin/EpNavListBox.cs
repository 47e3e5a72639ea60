// Own code no part holds: the home menu's list control, written from its one caller (031's area
// ProjectFileInfo.AddExternLeftMenuItem, which finds it in the menu's last XPanderPanel and removes
// items by their Text). A ListView gives those items and their removal.
using System.Windows.Forms;

namespace Alvorio.CtlSkin
{
    public class EpNavListBox : ListView
    {
    }
}
