/*
 * Replaces the import button of the other-material page for the node selected in the tree. Files
 * over the size limit are refused. Office and image files are converted to a PDF named after the
 * node text, and PDFs are copied under a GUID name in the template temp folder. The PDF is then
 * stored under the selected node's tag, the PDF stored for OpenNodeName is deleted, and the new
 * file is shown.
 */
using System;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.UI.DQHubei.ZtbFileExternalProxyExt;
using AlvorioWinLib.Common;
namespace TorveRex.UI.MIREVEX
{
    [TBUIAttribute("10", true)]
    public class OtherMeterial : TorveRex.UI.Other.OtherMeterial
    {
        /// <summary>
        /// Nothing happens unless a tree node with a tag is selected; the tag, not the node text,
        /// is the key the PDF is saved under.
        /// </summary>
        protected override void btnImportFile_Click(object sender, EventArgs e)
        {
            if (treeViewList.SelectedNode == null || treeViewList.SelectedNode.Tag == null)
            {
                return;
            }
            object semOpenNodeName = treeViewList.SelectedNode.Tag;
            string pdfFile = "";
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(ComFunction.FileDialog_FileOk);
            openFileDialog.Title = "打开";

            //允许上传的文件类型

            openFileDialog.Filter = SystemInfo.GetFilter("*.pdf;*.jpg;*.bmp;*.png");

            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            //增加容量大小限制
            if (new System.IO.FileInfo(openFileDialog.FileName).Length > TBContext.BasicDB.FileSize * 1024 * 1024)
            {
                MsgTips msgTips = new MsgTips("W002", new System.Collections.Generic.Dictionary<string, string> { { "FileSize", TBContext.BasicDB.FileSize.ToString() } });
                msgTips.ShowDialog();
                return;
            }

            HideWarningPage();

            fileShowCtl1.CloseFile();


            TBContext.FireInitProcessBar("准备转PDF", 0, 100, ProcessEventArgs.SowType.Show, false);

            ShowOpaqueLayer(mainPanel, 125, true, false);
            string suffix = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf(".") + 1).ToLower();

            TBContext.FireDoProcess("转PDF", 50);
            if (suffix == "doc" || suffix == "docx" || suffix == "xls" || suffix == "xlsx" || suffix == "jpg" || suffix == "bmp" || suffix == "png")
            {
                //释放文件锁
                fileShowCtl1.CloseFile();

                pdfFile = TBContext.TemplateTmpPath + treeViewList.SelectedNode.Text + ".pdf";
                FileOpi.Delete(pdfFile);
                // The picked file is converted where it is, without first being copied to the temp
                // folder.
                string errorinfo = new ZtbFileExternalHelper().ConvertFileToPDF(openFileDialog.FileName, pdfFile);
                // A conversion error ends the import with no message, after closing the progress
                // bar and overlay.
                if (!string.IsNullOrEmpty(errorinfo))
                {
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }
            }
            else if (suffix == "pdf")
            {
                // A GUID name keeps each imported PDF separate; File.Copy without overwrite would
                // throw if the name already existed.
                pdfFile = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + ".pdf";
                System.IO.File.Copy(openFileDialog.FileName, pdfFile);
            }


            TBContext.FireDoProcess("保存PDF", 80);
            TBContext.ProjectFileInfo.SavePDF(semOpenNodeName.ToString(), FileCatalog, pdfFile);
            TBContext.ProjectFileInfo.DeletePDF(OpenNodeName, FileCatalog);
            fileShowCtl1.ShowFile(pdfFile, false);

            TBContext.FireDoProcess("导入成功", 100);
            HideOpaqueLayer();
            TBContext.FireProcessEnd();
        }
    }
}
