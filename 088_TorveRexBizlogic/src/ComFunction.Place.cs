// Written for TorveRex.Bizlogic: where a control stands on the screen (081 CtrLoginBase and
// FolderManage place their pop-up windows by it: "获取主页控件位于当前显示区域的位置").
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>The control's upper left corner in screen coordinates (where a pop-up form is placed).</summary>
        public static Point LocationOnClient(Control control)
        {
            return control.PointToScreen(Point.Empty);
        }

        /// <summary>The same for a DirectUI element (081's folder and project views): its place on its host, on the screen.</summary>
        public static Point LocationOnClient(DSkin.DirectUI.DuiBaseControl control)
        {
            return control.HostControl == null ? control.LocationOnClient() : control.HostControl.PointToScreen(control.LocationOnClient());
        }
    }
}
