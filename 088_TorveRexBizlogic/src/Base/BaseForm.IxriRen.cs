// BaseForm.ShowWarningPage: 052's frmXMLQD/ucMultiQD and 061's MeterialImport/MaterialImport_JS call it on their
// document area (moved here from 052's frmXMLQD so that every form has it once).
using System.Windows.Forms;

namespace TorveRex
{
    public partial class BaseForm
    {
        /// <summary>Shows the "not editable here" tip over a page (the tip key the area forms use).</summary>
        public void ShowWarningPage(Control page)
        {
            InitWarningPage(page, System.Drawing.Point.Empty, page.Size, "WordQTips");
        }
    }
}
