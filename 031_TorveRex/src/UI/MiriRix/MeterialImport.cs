/*
 * Puts a document into a project node and shows it as a watermarked PDF, through two button
 * handlers that override a shared material-import page. The edit handler renames the node's stored
 * file with a Word extension, waits while it is edited, checks its size, saves it back, then
 * converts, watermarks, stores and shows the PDF. The import handler checks a picked file's size,
 * converts or copies it into a PDF in the template temp folder, watermarks and stores it, and
 * records its file type. Both use the inherited docPath, pdfPath and convertPos fields, an overlay
 * and TBContext progress events.
 */
using System;
using System.IO;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using TorveRex.UI;

namespace TorveRex.UI.MiriRix
{
    [TBUIAttribute("25", true)]
    public class MeterialImport : TorveRex.UI.WordShow.MeterialImport
    {
        /// <summary>
        /// Stops early, with a message and nothing changed, when editing is not allowed, when the
        /// node has no stored file, or when the file type is neither doc nor docx.
        /// </summary>
        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            string error = TorveRex.Bizlogic.Common.SystemInfo.AllowEditMsg();
            if (!string.IsNullOrEmpty(error))
            {
                MsgBox.ShowInformation(error);
                return;
            }
            try
            {
                // If the five-argument GetFile throws, the three-argument overload is tried
                // instead, so one failing lookup does not end the edit.
                this.docPath = TBContext.ProjectFileInfo.GetFile(this.OpenNodeName, this.FileCatalog, "0", true, 0);
            }
            catch
            {
                this.docPath = TBContext.ProjectFileInfo.GetFile(this.OpenNodeName, this.FileCatalog, false);
            }
            if (string.IsNullOrEmpty(this.docPath))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请先导入文档之后再编辑");
                return;
            }

            string filelx = TBContext.ProjectFileInfo.GetFileLX(this.OpenNodeName, this.FileCatalog, 0);
            string tag = TBContext.ProjectFileInfo.GetFileTagByFileLx(filelx);
            // An empty tag is treated as "doc", so a file with no recorded type is still opened as
            // a Word document.
            if (tag == "") tag = "doc";
            if (!tag.Equals("doc") && !tag.Equals("docx"))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("该类型文档暂不支持编辑功能！");
                return;
            }

            // The edit copy is the stored path plus the extension, so "x" with tag "docx" becomes
            // "x.docx". Any leftover file at that name is deleted first, because File.Move throws
            // when the target already exists.
            string wordPathTemp = this.docPath + "." + tag;
            try
            {
                if (System.IO.File.Exists(wordPathTemp))
                {
                    System.IO.File.Delete(wordPathTemp);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("文件被占用，请重启电脑后再进行制作!", ex);
            }

            System.IO.File.Move(this.docPath, wordPathTemp);
            if (!ComFunction.IsWord(wordPathTemp))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("该类型文档暂不支持编辑功能！");
                return;
            }
            this.docPath = wordPathTemp;

            // ShowDialog blocks until the wait dialog closes, so the size check below reads the
            // file only after editing has ended.
            ShowOpaqueLayer(mainPanel, 125, true);
            WordShow.WaitWordExit exit = new TorveRex.UI.WordShow.WaitWordExit();
            exit.WordPath = docPath;
            exit.ShowDialog();
            int FileSize = this.TBContext.BasicDB.FileSize;
            #region 判断大小
            FileInfo fileInfo = new FileInfo(docPath);
            long len = fileInfo.Length;
            // For this area and template, files under catalogs starting "2." or "3." get a 100 MB
            // limit in place of the database value.
            if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQLiShui" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LSGCJSTYFB")
            {
                if (FileCatalog.StartsWith("2.") || FileCatalog.StartsWith("3."))
                {
                    FileSize = 100;
                }
            }
            // The limit is in megabytes, so 100 gives 104857600 bytes. An oversized file is not
            // saved to the project. The user may only save a copy elsewhere, and the handler
            // returns.
            if (len > FileSize * 1024 * 1024)
            {
                if (MsgBox.ShowQuestionYesNo("系统暂不支持超过" + FileSize + "M的文件，建议您可以先进行图片压缩后上传，是否保存当前文档？"))
                {
                    System.Windows.Forms.SaveFileDialog sf = new System.Windows.Forms.SaveFileDialog();
                    sf.FileName = OpenNodeName;
                    sf.Filter = "支持文件类型(*." + tag + ")|*." + tag;
                    if (sf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        System.IO.File.Copy(docPath, sf.FileName, true);
                    }
                }
                HideOpaqueLayer();
                return;
            }
            #endregion

            // The earlier PDF is removed before the new one is made. When pdfPath is empty, it is
            // derived from the edit copy, so "x.docx" becomes "x.docx.pdf".
            TorveRex.Bizlogic.Common.FileOpi.Delete(pdfPath);

            TBContext.FireInitProcessBar("正在转换PDF", 0, 100, ProcessEventArgs.SowType.MaxMin, false);
            // The edited document is saved to the project before conversion, so it stays saved
            // even if conversion fails below.
            TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, this.FileCatalog, docPath, "0", "");
            TBContext.FireDoProcess("", 30);
            this.convertPos = 30;
            if (string.IsNullOrEmpty(pdfPath))
            {
                this.pdfPath = docPath + ".pdf";
            }

            string rtn = new ZtbFileExternalProxy().ConvertFile2PDF(docPath, pdfPath, true, true);
            // A non-empty return from the converter means failure. The progress bar and overlay
            // are closed, and no PDF is stored or shown.
            if (!string.IsNullOrEmpty(rtn))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            this.TBContext.FireDoProcess("", 80);
            //添加水印
            pdfPath = TBContext.ProjectFileInfo.MergeWithWater(pdfPath, TBContext.ProjectFileInfo.CurrentProject.WaterPath, TBContext);
            // For these region values, the node's existing PDF is deleted before SavePDF stores
            // the new one.
            if (TBContext.DQInfo == "DQAnJi" || TBContext.DQInfo == "DQAnJiNew" || TBContext.DQInfo == "DQYueQing" || TBContext.DQInfo == "DQPingYang" || TBContext.DQInfo == "DQTongXiang")
            {
                TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
            }
            TBContext.ProjectFileInfo.SavePDF(this.OpenNodeName, this.FileCatalog, pdfPath);
            TBContext.FireDoProcess("", 100);
            fileShowCtl1.OpenFile(pdfPath, true);
            HideOpaqueLayer();
            TBContext.FireProcessEnd();
        }

        protected override void btnImportFile_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog of = new System.Windows.Forms.OpenFileDialog();
            of.Title = "打开";
            of.Filter = TorveRex.Bizlogic.Common.SystemInfo.GetFilter("*.pdf;*.jpg;*.bmp;*.png");
            if (of.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            int FileSize = this.TBContext.BasicDB.FileSize;
            #region 判断大小
            FileInfo fileInfo = new FileInfo(of.FileName);
            long len = fileInfo.Length;
            if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQLiShui" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LSGCJSTYFB")
            {
                if (FileCatalog.StartsWith("2.") || FileCatalog.StartsWith("3."))
                {
                    FileSize = 100;
                }
            }
            if (len > FileSize * 1024 * 1024)
            {
                MsgTips msg = new MsgTips("W002", new System.Collections.Generic.Dictionary<string, string>() { { "FileSize", FileSize.ToString() } });
                msg.ShowDialog();
                return;
            }
            #endregion

            this.HideWarningPage();

            // The tag is the lowercased text after the last dot, so "Plan.V2.PNG" gives "png". A
            // name with no dot yields the whole lowercased name and falls to the unsupported
            // branch.
            string tag = of.FileName.Substring(of.FileName.LastIndexOf(".") + 1).ToLower();

            ShowOpaqueLayer(mainPanel, 125, true);

            TBContext.FireInitProcessBar("准备转PDF", 0, 100, ProcessEventArgs.SowType.Fake, false);

            // The PDF path is fixed by node name in the template temp folder, so importing again
            // into the same node reuses it after the delete below.
            this.pdfPath = TBContext.TemplateTmpPath + this.OpenNodeName + ".pdf";
            TorveRex.Bizlogic.Common.FileOpi.Delete(pdfPath);

            if (tag == "doc" || tag == "docx" || tag == "bmp" || tag == "png" || tag == "jpg" || tag == "xls" || tag == "xlsx")
            {
                TBContext.FireDoProcess("转PDF中，请耐心等待", 50);
                this.convertPos = 50;
                // Office and image files are copied to a temp name made from a new GUID with the
                // same extension, so the converter works on a private copy and not on the user's
                // file.
                docPath = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + "." + tag;
                TBContext.FileOpi.Copy(of.FileName, docPath, true);
                string rtn = new ZtbFileExternalProxy().ConvertFile2PDF(docPath, pdfPath, true, true);
                if (!string.IsNullOrEmpty(rtn))
                {
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }
            }
            else if (tag == "pdf")
            {
                // Password-protected PDFs are rejected before copying. Other PDFs are copied
                // unchanged, with no conversion.
                if (ComFunction.CheckPDFHasPassword(of.FileName))
                {
                    MsgBox.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                    HideOpaqueLayer();
                    return;
                }
                TBContext.FileOpi.Copy(of.FileName, pdfPath, false);
            }
            else
            {
                MsgBox.ShowWarning("导入文件格式不支持!");
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("保存PDF", 80);

            //添加水印
            pdfPath = TBContext.ProjectFileInfo.MergeWithWater(pdfPath, 
                TBContext.ProjectFileInfo.CurrentProject.WaterPath, 
                TBContext);

            // The original picked file is stored as the node's document, and the watermarked PDF
            // is stored separately.
            TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, this.FileCatalog, of.FileName, "0", "");
            if (TBContext.DQInfo == "DQAnJi" || TBContext.DQInfo == "DQAnJiNew" || TBContext.DQInfo == "DQYueQing" || TBContext.DQInfo == "DQPingYang" || TBContext.DQInfo == "DQTongXiang")
            {
                TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
            }
            TBContext.ProjectFileInfo.SavePDF(this.OpenNodeName, this.FileCatalog, pdfPath);

            string newstrFileLX = TBContext.ProjectFileInfo.GetFileLXByFileTag(tag);
            // The node's TBFiles row, matched by RealName and FileCatalog, gets the type code
            // derived from the imported extension.
            TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=" + newstrFileLX + " where RealName='" + SqlText(this.OpenNodeName) + "' and FileCatalog='" + SqlText(this.FileCatalog) + "'");

            fileShowCtl1.OpenFile(pdfPath, true);

            TBContext.FireDoProcess("导入成功", 100);
            TBContext.FireProcessEnd();
            HideOpaqueLayer();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so "a'b"
        /// becomes "a''b". A null value is returned unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

    }
}
