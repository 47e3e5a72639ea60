// Missing own code: members of ElroNo.QDManage.frmXMLQD that the area bill forms (020, 030, 031, 050) read but the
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

        /// <summary>The page the bill is imported on (where the Excel-bill panel is shown).</summary>
        protected TabPage tabSelectQD => tabPageQD;

        /// <summary>The bill's generate button and the tips over the cover and the bill, as the area forms name them.</summary>
        protected DSkin.Controls.DSkinButton toolBtnSCQD => btnSCQD;
        protected Label toolStripLabel1 => tipCover;
        protected Label toolStripLabel2 => tipQD;

        /// <summary>The Excel-bill import panel; in use only once it holds a workbook.</summary>
        protected ExcelQDImportPanel excelQDImportPanel = new ExcelQDImportPanel("");
    }
}
