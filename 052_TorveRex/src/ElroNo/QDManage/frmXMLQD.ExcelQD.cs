// Members of ElroNo.QDManage.frmXMLQD that the area bill forms (020, 030, 031, 050) read but the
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

        /// <summary>The page the bill is generated on (the bill page, the last tab).</summary>
        protected TabPage tabGenerateQD => tabPageQD;

        /// <summary>The region of the form's context (the 浙江 forms test it as the form's own).</summary>
        protected string DQInfo => TBContext.DQInfo;

        /// <summary>The bill list's columns: number, part file (shown by some regions), code, name.</summary>
        protected DataGridViewTextBoxColumn Column1 = new DataGridViewTextBoxColumn { Name = "Column1", DataPropertyName = "XH", HeaderText = "序号" };
        protected DataGridViewTextBoxColumn FileName = new DataGridViewTextBoxColumn { Name = "FileName", DataPropertyName = "FileName", HeaderText = "文件", Visible = false };
        protected DataGridViewTextBoxColumn Column3 = new DataGridViewTextBoxColumn { Name = "Column3", DataPropertyName = "BH", HeaderText = "编号" };
        protected DataGridViewTextBoxColumn Column4 = new DataGridViewTextBoxColumn { Name = "Column4", DataPropertyName = "Name", HeaderText = "名称", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };

        /// <summary>The Excel-bill import panel; in use only once it holds a workbook.</summary>
        protected ExcelQDImportPanel excelQDImportPanel = new ExcelQDImportPanel("");
    }
}
