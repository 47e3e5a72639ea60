/*
 * Keeps a stored Word document and a watermarked PDF of it in the project file store for one UI
 * type code. When the external converter check passes, InitDoc2Pdf reuses a stored PDF or converts
 * the stored document; otherwise it defers to the base page. btnImportFile_Click turns a picked
 * file into a PDF, and btnEdit_Click opens the stored document in Word and converts it again. All
 * three share the inherited docPath and pdfPath fields and the same progress bar and overlay. They
 * end by watermarking, saving and showing or storing the PDF. The import paths also set the FileLx
 * column of the TBFiles row for the node, using EscapeSql to quote the node name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.UI.DQHubei.ZtbFileExternalProxyExt;
using AlvorioWinLib.Common;
using iTextSharp.text.pdf;
using System.IO;
using TorveRex.UI.WordShow;
using System.Collections.Generic;
namespace TorveRex.UI.MIREVEX
{
    [TBUIAttribute("25", true)]
    public class MeterialImport : TorveRex.UI.WordShow.MeterialImport
    {
        /// <summary>
        /// Returns an empty string on success or when there is nothing to do, and the converter's
        /// error text when conversion fails.
        /// </summary>
        protected override string InitDoc2Pdf()
        {
            if (new ZtbFileExternalHelper().IsConvertCheck())
            {
                pdfPath = TBContext.ProjectFileInfo.GetPDFFile(OpenNodeName, FileCatalog);
                // Display type 66 is view-only: the import, edit and export buttons are hidden and
                // no conversion is tried.
                if (DisplayType == "66")
                {
                    //不支持增加删除只能看
                    btnStartImportFile.Visible = false;
                    btnEdit.Visible = false;
                    btnExp.Visible = false;
                    return "";
                }
                // A PDF already stored for this node and catalog is reused, so conversion runs
                // only when none exists.
                if (File.Exists(pdfPath))
                    return "";
                // The overlay and progress bar are shown only when IsOnGen is false, but the
                // progress calls below run either way.
                if (!IsOnGen)
                {
                    ShowOpaqueLayer(mainPanel, 125, true, false);
                    //增加进度条
                    TBContext.FireInitProcessBar("正在转换PDF", 0, 100, ProcessEventArgs.SowType.Show, false);
                }

                //获取word文档
                docPath = TBContext.ProjectFileInfo.GetFile(OpenNodeName, FileCatalog, "0", true, 0);
                // If no Word file is stored yet, an embedded empty document is saved and fetched
                // again, so the conversion always has a source.
                if (!File.Exists(docPath))
                {
                    TBContext.ProjectFileInfo.SaveFileBinary(OpenNodeName, FileCatalog, TorveRex.Bizlogic.Properties.Resources.EmptyDoc, "", "0");
                    docPath = TBContext.ProjectFileInfo.GetFile(OpenNodeName, FileCatalog, "0", true, 0);
                }
                // The converter is given a copy whose path is docPath followed by whatever
                // GetDocprefx returns for it, not the stored file itself.
                string destFile = docPath + ComFunction.GetDocprefx(docPath);
                TBContext.FileOpi.Copy(docPath, destFile, false);
                // The PDF is written beside the stored document, e.g. a docPath of X gives X.pdf.
                pdfPath = docPath + ".pdf";
                TBContext.FireDoProcess("", 30);
                string errorInfo = new ZtbFileExternalHelper().ConvertFileToPDF(destFile, pdfPath);
                // On a conversion error the progress bar is closed and the error text becomes the
                // return value.
                if (!string.IsNullOrEmpty(errorInfo))
                {
                    TBContext.FireProcessEnd();
                    return errorInfo;
                }
                TBContext.FireDoProcess("", 80);
                //水印处理
                pdfPath = TBContext.ProjectFileInfo.MergeWithWater(pdfPath, this.TBContext.ProjectFileInfo.CurrentProject.WaterPath, TBContext);

                // The watermarked PDF is stored, and the file row for this node and catalog gets
                // FileLx 1.
                TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, pdfPath);
                TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx= 1 where RealName='" + EscapeSql(OpenNodeName) + "' and FileCatalog='" + FileCatalog + "'");
                TBContext.FireDoProcess("", 100);
                TBContext.FireProcessEnd();
                return "";
            }
            return base.InitDoc2Pdf();
        }


        /// <summary>
        /// Lets the user pick a file and turns it into a PDF in the template temp folder. It then
        /// watermarks the PDF, stores both the picked file and the PDF, and shows the result. Every
        /// exit after the overlay appears closes the progress bar and hides the overlay again.
        /// </summary>
        protected override void btnImportFile_Click(object sender, System.EventArgs e)
        {

            //选择文件
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(ComFunction.FileDialog_FileOk);
            openFileDialog.Title = "打开";
            openFileDialog.Filter = SystemInfo.GetFilter("*.pdf;*.jpg;*.bmp;*.png");
            // Word formats are offered only when the UseAsposeWords setting is "1"; otherwise the
            // picker lists PDF and image types.
            if (AppSetting.ConfigGetValue("UseAsposeWords") == "1")
            {
                openFileDialog.Filter = SystemInfo.GetFilter("*.doc;*.docx;*.pdf;*.jpg;*.bmp;*.png");
            }
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            HideWarningPage();

            // The suffix is the lower-cased text after the last dot, e.g. Plan.PDF gives pdf; a
            // name with no dot yields the whole lower-cased name.
            string suffix = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf(".") + 1).ToLower();
            ShowOpaqueLayer(mainPanel, 125, true, false);
            TBContext.FireInitProcessBar("准备转PDF", 0, 100, ProcessEventArgs.SowType.Show, false);
            // The target PDF is named after the node, and any earlier file at that path is deleted
            // first.
            pdfPath = TBContext.TemplateTmpPath + OpenNodeName + ".pdf";
            FileOpi.Delete(pdfPath);
            // Office and image files are copied to a GUID-named temp file that keeps the suffix,
            // and converted from there.
            if (suffix == "doc" || suffix == "docx" || suffix == "bmp" || suffix == "png" || suffix == "jpg" || suffix == "xls" || suffix == "xlsx")
            {

                TBContext.FireDoProcess("转PDF中，请耐心等待", 50);
                convertPos = 50;
                docPath = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + "." + suffix;

                TBContext.FileOpi.Copy(openFileDialog.FileName, docPath, true);
                string errorInfo = new ZtbFileExternalHelper().ConvertFileToPDF(docPath, pdfPath);
                // A conversion error ends the import with no message, after closing the progress
                // bar and overlay.
                if (!string.IsNullOrEmpty(errorInfo))
                {
                    TBContext.FireProcessEnd();
                    base.HideOpaqueLayer();
                    return;
                }
            }
            else if (suffix == "pdf")
            {
                try
                {
                    // Password-protected PDFs and read-only files are refused before copying. An
                    // exception from either check is logged and reported as a damaged PDF.
                    if (ComFunction.CheckPDFHasPassword(openFileDialog.FileName))
                    {
                        MsgBoxA.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                        TBContext.FireProcessEnd();
                        base.HideOpaqueLayer();
                        return;
                    }
                    if (ComFunction.CheckFileAttributes(openFileDialog.FileName))
                    {
                        MsgBox.ShowInformation("该PDF设置了只读属性，可能会影响文件签章。\r\n" + "解决方法：请先右击文件【属性】，取消【只读】勾选后导入！");
                        TBContext.FireProcessEnd();
                        base.HideOpaqueLayer();
                        return;
                    }
                }
                catch (System.Exception ex)
                {
                    Golobal.Log.Error("导入的PDF文档存在问题：" + ex.Message);
                    MsgBox.ShowWarning("您导入的PDF文档可能已损坏，请确保PDF能正常打开后再导入！\r\n"+ "文件名：" + Path.GetFileName(openFileDialog.FileName));
                    TBContext.FireProcessEnd();
                    base.HideOpaqueLayer();
                    return;
                }
                // An accepted PDF is copied unchanged to the temp target path.
                TBContext.FileOpi.Copy(openFileDialog.FileName, pdfPath, false);
            }
            else
            {
                // Any other suffix is rejected as an unsupported format.
                MsgBoxA.ShowWarning("导入文件格式不支持!");
                TBContext.FireProcessEnd();
                base.HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("保存PDF", 80);
            ////水印处理
            pdfPath = TBContext.ProjectFileInfo.MergeWithWater(pdfPath, this.TBContext.ProjectFileInfo.CurrentProject.WaterPath, TBContext);

            ////保存文档

            TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, openFileDialog.FileName, "0", "");
            TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, pdfPath);
            // FileLx is looked up from the suffix, so the stored type follows the kind of file
            // imported.
            string filelx = TBContext.ProjectFileInfo.GetFileLXByFileTag(suffix);
            TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=" + filelx + " where RealName='" + EscapeSql(OpenNodeName) + "' and FileCatalog='" + FileCatalog + "'");
            ////显示文档
            fileShowCtl1.ShowFile(pdfPath, true);
            TBContext.FireDoProcess("导入成功", 100);
            TBContext.FireProcessEnd();
            base.HideOpaqueLayer();
        }

        /// <summary>
        /// Opens the stored document in Word and waits for it to close. If the edited file fits the
        /// size limit, it is saved back, converted again, watermarked and shown.
        /// </summary>
        protected override void btnEdit_Click(object sender, System.EventArgs e)
        {
            // A non-empty message from AllowEditMsg blocks editing.
            string showMsg = SystemInfo.AllowEditMsg();
            if (!string.IsNullOrEmpty(showMsg))
            {
                MsgBoxA.ShowInformation(showMsg);
                return;
            }
            // If the five-argument GetFile throws, the three-argument overload is used instead.
            try
            {
                docPath = TBContext.ProjectFileInfo.GetFile(OpenNodeName, FileCatalog, "0", true, 0);
            }
            catch
            {
                docPath = TBContext.ProjectFileInfo.GetFile(OpenNodeName, FileCatalog, false);
            }
            if (string.IsNullOrEmpty(docPath))
            {
                MsgBoxA.ShowInformation("请先导入文档之后再编辑");
                return;
            }
            // The type comes from the stored FileLx; an empty tag counts as doc, and any tag other
            // than doc or docx is refused.
            string fileLx = TBContext.ProjectFileInfo.GetFileLX(OpenNodeName, FileCatalog, 0);
            String fileTag = TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLx);
            if (fileTag == "")
                fileTag = "doc";
            if (fileTag != "doc" && fileTag != "docx")
            {
                MsgBoxA.ShowInformation("该类型文档暂不支持编辑功能！");
                return;
            }
            // The stored file has no Word extension, so it is copied to a path with one before Word
            // opens it; afterwards docPath points to the copy.
            string tmpDocPath = docPath + "." + fileTag;
            // A copy left from an earlier edit is removed; if it cannot be deleted, the edit stops
            // with an exception saying the file is in use.
            try
            {
                if (File.Exists(tmpDocPath))
                    File.Delete(tmpDocPath);
            }
            catch (System.Exception ex)
            {
                throw new Exception("文件被占用，请重启电脑后再进行制作!", ex);
            }
            File.Copy(docPath, tmpDocPath);
            // This check runs after the copy, so on a non-Word file the copy is left in place.
            if (!ComFunction.IsWord(tmpDocPath))
            {
                MsgBoxA.ShowInformation("该类型文档暂不支持编辑功能！");
                return;
            }
            docPath = tmpDocPath;
            ShowOpaqueLayer(mainPanel, 125, true, false);
            // The wait dialog is modal, so the steps below run only after it closes.
            new WaitWordExit { WordPath = docPath }.ShowDialog();
            int fileSize = TBContext.BasicDB.FileSize;
            // The limit is FileSize megabytes, e.g. FileSize 10 allows 10*1024*1024 = 10485760
            // bytes. A larger file is not stored, but the user may save a copy elsewhere.
            if (new FileInfo(docPath).Length > fileSize * 1024 * 1024)
            {
                
                if (new MsgTips("W003", new Dictionary<string, string> { { "FileSize", TBContext.BasicDB.FileSize.ToString() } }).ShowDialog() == DialogResult.Yes)
                {
                    SaveFileDialog svaeFileDialog = new SaveFileDialog() { FileName = OpenNodeName, Filter = "支持文件类型(*." + fileTag + ")|*." + fileTag };
                    if (svaeFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        File.Copy(docPath, svaeFileDialog.FileName, true);
                    }

                }
                base.HideOpaqueLayer();
                return;
            }

            // The old PDF is removed before the edited document is saved and converted; an empty
            // pdfPath becomes docPath plus .pdf.
            FileOpi.Delete(pdfPath);
            TBContext.FireInitProcessBar("正在转换PDF", 0, 100, ProcessEventArgs.SowType.SyncShow, false);
            TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, docPath, "0", "");
            TBContext.FireDoProcess("", 30);
            convertPos = 30;
            if (string.IsNullOrEmpty(pdfPath))
                pdfPath = docPath + ".pdf";
            string errorInfo2 = new ZtbFileExternalHelper().ConvertFileToPDF(docPath, pdfPath);
            // A conversion error is shown to the user after the progress bar and overlay are
            // closed.
            if (!string.IsNullOrEmpty(errorInfo2))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                MsgBoxA.ShowWarning(errorInfo2);
                return;
            }
            TBContext.FireDoProcess("", 80);
            ////水印处理
            pdfPath = TBContext.ProjectFileInfo.MergeWithWater(pdfPath, TBContext.ProjectFileInfo.CurrentProject.WaterPath, TBContext);

            TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, pdfPath);
            TBContext.FireDoProcess("", 100);
            fileShowCtl1.ShowFile(pdfPath, true);
            this.HideOpaqueLayer();
            TBContext.FireProcessEnd();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
