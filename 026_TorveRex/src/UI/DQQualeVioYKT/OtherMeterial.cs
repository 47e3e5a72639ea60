/*
 * Imports a user-chosen file as the PDF of the tree node selected in the other-materials view.
 * After checking the selection and the size limit from BasicDB, it converts Word, Excel and image
 * files through the external converter, or copies a PDF unchanged. The result is saved under the
 * node's Tag, the PDF stored under OpenNodeName is removed, and the new file is shown. Every
 * return after the opaque layer appears also hides it and ends the progress bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic;
using TorveRex.UI.Other;

namespace TorveRex.UI.DQQualeVioYKT
{
    [TBUIAttribute("10", true)]
    public class OtherMeterial : TorveRex.UI.Other.OtherMeterial
    {
        protected override void btnImportFile_Click(object sender, System.EventArgs e)
        {
            // The node's Tag becomes the key the PDF is saved under, so a missing node or Tag ends
            // the import before any dialog opens.
            if (treeViewList.SelectedNode == null || treeViewList.SelectedNode.Tag == null)
            {
                return;
            }

            object tagObj = treeViewList.SelectedNode.Tag;

            string pdfFile = "";
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.FileOk += new CancelEventHandler(ComFunction.FileDialog_FileOk);
            dialog.Title = "打开";
            dialog.Filter = SystemInfo.GetFilter("*.pdf;*.jpg;*.bmp;*.png");//根据租户设置，显示支持的文件格式

            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            int size = this.TBContext.BasicDB.FileSize;//根据租户设置，得到要检查的大小
            // FileSize is in megabytes. A limit of 10 allows up to 10485760 bytes, and a larger
            // file shows W002 with the limit.
            if (new FileInfo(dialog.FileName).Length > (size * 1024) * 1024)
            {
                new MsgTips("W002", new Dictionary<string, string>() { { "FileSize", this.TBContext.BasicDB.FileSize.ToString() } }).ShowDialog();
                return;
            }

            HideWarningPage();
            fileShowCtl1.CloseFile();

            TBContext.FireInitProcessBar("准备转PDF");
            ShowOpaqueLayer(mainPanel, 125, true);
            // The suffix is the lowercased text after the last dot, so Scan.Final.PNG gives png.
            string suffix = dialog.FileName.Substring(dialog.FileName.LastIndexOf(".") + 1).ToLower();
            TBContext.FireDoProcess("转PDF", 50);
            if (suffix == "doc" || suffix == "docx" || suffix == "xls" || suffix == "xlsx" || suffix == "jpg" || suffix == "bmp" || suffix == "png")
            {
                fileShowCtl1.CloseFile();
                // The output is named after the node's text, and any old file there is deleted
                // before conversion. The third argument is the same flag HtmlShowForm fills from
                // the Landscape attribute.
                pdfFile = TBContext.TemplateTmpPath + treeViewList.SelectedNode.Text + ".pdf";
                FileOpi.Delete(pdfFile);
                string error = new ZtbFileExternalProxy().ConvertFile2PDF(dialog.FileName, pdfFile, true, true);
                if (!string.IsNullOrEmpty(error))
                {
                    // A converter error ends the import with no message, and the previously shown
                    // file stays closed.
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }
            }
            else if (suffix == "pdf")
            {
                // A copied PDF gets a fresh GUID name, because File.Copy will not overwrite an
                // existing file.
                pdfFile = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + ".pdf";
                File.Copy(dialog.FileName, pdfFile);
            }
            else
            {
                MsgBoxA.ShowWarning("导入文件格式不支持!");
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("保存PDF", 80);
            TBContext.ProjectFileInfo.SavePDF(tagObj.ToString(), FileCatalog, pdfFile);
            // The new PDF is saved first, and only then is the entry under OpenNodeName deleted.
            TBContext.ProjectFileInfo.DeletePDF(OpenNodeName, FileCatalog);
            fileShowCtl1.ShowFile(pdfFile, false);

            TBContext.FireDoProcess("导入成功", 100);
            HideOpaqueLayer();
            TBContext.FireProcessEnd();
        }

    }
}
