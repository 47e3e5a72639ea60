// Members of the ZDYZiLiaoInfo base (credential nodes shown as pages or documents) that 061's
// IxriRen.ZDYZiLiaoInfo reaches, written from that caller: the document bar (import, export, edit), the page's
// host, the size tip and the check that no two sub-nodes came out the same.
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.UI.HyZhiLiao
{
    public partial class ZDYZiLiaoInfo
    {
        /// <summary>The document bar over a sub-node's document: import, export, edit and the size tip.</summary>
        protected FlowLayoutPanel fpTopLeft;
        protected Button btnImportFile;
        /// <summary>The import button as the areas name it (the same button as btnImportFile).</summary>
        protected Button btnStartImportFile;
        protected Button btnExp;
        protected Button btnEdit;
        protected Label lblSizeTip;
        /// <summary>The page's host (the web view) and the pane other views (scan files) are put into.</summary>
        protected Control controlHost => webBrowser;
        protected Panel panelRight => mainPanel;

        void InitExtControls()
        {
            fpTopLeft = new FlowLayoutPanel { Name = "fpTopLeft", Dock = DockStyle.Top, AutoSize = true };
            btnImportFile = new Button { Name = "btnImportFile", Text = "导入", AutoSize = true };
            btnStartImportFile = btnImportFile;
            btnExp = new Button { Name = "btnExp", Text = "导出", AutoSize = true };
            btnEdit = new Button { Name = "btnEdit", Text = "编辑", AutoSize = true };
            lblSizeTip = new Label { Name = "lblSizeTip", AutoSize = true };
            btnImportFile.Click += (s, e) => btnImportFile_Click(s, e);
            btnExp.Click += (s, e) => btnExp_Click(s, e);
            btnEdit.Click += (s, e) => btnEdit_Click(s, e);
            fpTopLeft.Controls.AddRange(new Control[] { btnImportFile, btnExp, btnEdit, lblSizeTip });
            panelDoc.Controls.Add(fpTopLeft);
        }

        /// <summary>Shows the node's file-size limits (BasicDB.GetFileSizeLimit, MB) in the document bar.</summary>
        protected virtual void ShowSizeLimitTip()
        {
            int pdf = TBContext.BasicDB.GetFileSizeLimit(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, DisplayType, "pdf");
            lblSizeTip.Text = pdf > 0 ? "请导入不大于" + pdf + "M的文件" : "";
        }

        /// <summary>Imports a PDF as the chosen sub-node's document and shows it.</summary>
        protected virtual void btnImportFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = OpenFileDialogMock(new OpenFileDialog { Filter = "PDF|*.pdf" }, this);
            if (string.IsNullOrEmpty(ofd.FileName) || !File.Exists(ofd.FileName))
            {
                return;
            }
            TBContext.ProjectFileInfo.SavePDF(SubNodeName, NodeFileCatalog, ofd.FileName);
            ShowPDF(TBContext.ProjectFileInfo.GetPDFFile(SubNodeName, NodeFileCatalog));
        }

        /// <summary>Saves a copy of the chosen sub-node's PDF where the user chooses.</summary>
        protected virtual void btnExp_Click(object sender, EventArgs e)
        {
            string pdf = TBContext.ProjectFileInfo.GetPDFFile(SubNodeName, NodeFileCatalog);
            if (string.IsNullOrEmpty(pdf) || !File.Exists(pdf))
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("该节点还没有生成PDF文件！");
                return;
            }
            SaveFileDialog sfd = SaveFileDialogMock(new SaveFileDialog { FileName = SubNodeName + ".pdf", Filter = "PDF|*.pdf" });
            if (!string.IsNullOrEmpty(sfd.FileName))
            {
                File.Copy(pdf, sfd.FileName, true);
            }
        }

        protected virtual void btnEdit_Click(object sender, EventArgs e)
        {
        }

        /// <summary>No two sub-nodes made the same page or the same PDF (rows: node, htmlHash, pdfHash, catalog).</summary>
        protected bool ChecKHashTable(DataTable dtHashTable)
        {
            if (dtHashTable.Columns.Contains("htmlHash") && dtHashTable.DefaultView.ToTable(true, "htmlHash").Rows.Count < dtHashTable.Rows.Count)
            {
                return false;
            }
            if (dtHashTable.Columns.Contains("pdfHash") && dtHashTable.DefaultView.ToTable(true, "pdfHash").Rows.Count < dtHashTable.Rows.Count)
            {
                return false;
            }
            return true;
        }
    }
}
