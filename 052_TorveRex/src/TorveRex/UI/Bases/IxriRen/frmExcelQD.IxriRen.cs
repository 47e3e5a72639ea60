// Members of the frmExcelQD base (bill kept as Excel sheets) that 061's IxriRen.frmExcelQD reaches, written from that caller.
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Component;

namespace TorveRex.UI.QDManage
{
    public partial class frmExcelQD
    {
        /// <summary>The file dialogs (mockable in tries), as the other node forms keep them.</summary>
        protected ICommonable _common = new BaseForm();

        /// <summary>The document pane, as the areas name it.</summary>
        protected FileShowCtl fileShowCtl => fileShowCtl1;

        /// <summary>Text of the sheet whose name is being edited (empty when no sheet was chosen).</summary>
        protected string text => tvwExcel.SelectedNode?.Text ?? string.Empty;

        /// <summary>user32's mouse input (Windows only).</summary>
        [DllImport("user32.dll")]
        protected static extern void mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);
    }
}
