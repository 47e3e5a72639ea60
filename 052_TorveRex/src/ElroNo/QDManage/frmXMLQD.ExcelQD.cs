// Missing own code: members of ElroNo.QDManage.frmXMLQD that the area bill forms (020, 050) read but the
// built pieces do not hold. Written from those callers.
using System.Windows.Forms;

namespace ElroNo.QDManage
{
    public partial class frmXMLQD
    {
        /// <summary>Whether the area takes the bill from Excel too (set by the area's form where it shows its Excel-bill panel).</summary>
        protected bool AllowExcelQDImport;

        /// <summary>The page of the bill's general instructions (清单总说明): the instructions page.</summary>
        protected TabPage tabZongSM => tabPageInstrucion;
    }
}
