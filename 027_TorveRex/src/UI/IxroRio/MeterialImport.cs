/*
 * Lets the user import a PDF, image, Word or Excel file for the open node and turn it into a
 * watermarked PDF stored in the project. IsCheckHash switches the form into a second mode for
 * three template codes and for file catalogs under one named form. In that mode the edit button is
 * hidden, loading only shows the stored PDF, an import whose hash matches the sample embedded in
 * the project XML is refused, and ConvertToPDF only checks that a PDF exists. Every exit path that
 * opened the progress bar or overlay ends the bar and hides the overlay before returning.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using AlvorioWinLib.Common;
using Alvorio.CtlSkin;
using TorveRex.Bizlogic.Common;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using TorveRex.Bizlogic;

namespace TorveRex.UI.IxroRio
{
    [TBUI("25", true)]
    [TBUI("8", true)]
    public class MeterialImport : WordShow.MeterialImport
    {
        public override bool OnPrepareOpen()
        {
            if (IsCheckHash())
            {
                // The import button takes the hidden edit button's X position and keeps its own Y,
                // so it fills the gap.
                this.btnStartImportFile.Location = new Point(this.btnEdit.Location.X, this.btnStartImportFile.Location.Y);
                this.btnEdit.Visible = false;
            }

            return base.OnPrepareOpen();
        }

        /// <summary>
        /// 页面加载时状态（可以重写实现自己的功能）
        /// </summary>
        public override void ShowLoad()
        {
            // While IsOnGen is true nothing is loaded, and the progress bar and overlay are left
            // as they are.
            if (IsOnGen == true)
            {
                return;
            }

            // Outside hash mode the PDF is regenerated by InitDoc2Pdf, and a non-empty message
            // means it failed. In hash mode the stored PDF path is only looked up.
            if (!IsCheckHash())
            {
                //导入PDF
                string copyMessage = InitDoc2Pdf();
                if (!string.IsNullOrEmpty(copyMessage))
                {
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }
            }
            else
            {
                this.pdfPath = TBContext.ProjectFileInfo.GetPDFFile(OpenNodeName, FileCatalog);
            }

            // Nothing may have been imported yet; in that case the viewer is left unchanged.
            if (File.Exists(pdfPath))
            {
                fileShowCtl1.ShowFile(pdfPath, true);
            }

            ResourceCulture.SetButtonUI(this.mainPanel); //设置按钮文字

            HideOpaqueLayer();
            TBContext.FireProcessEnd();
        }

        protected override void btnImportFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(ComFunction.FileDialog_FileOk);
            openFileDialog.Title = "打开";
            openFileDialog.Filter = SystemInfo.GetFilter("*.pdf;*.jpg;*.bmp;*.png");
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // FileSize is a limit in megabytes. For example, a limit of 20 allows up to 20 * 1024
            // * 1024 = 20,971,520 bytes. Empty files are refused before this check.
            int currentFileSize = TBContext.BasicDB.FileSize;
            long selectFileSize = new FileInfo(openFileDialog.FileName).Length;
            if (selectFileSize == 0)
            {
                MsgBox.ShowWarning("系统检测到您导入的文档是空文档，无法导入！");
                return;
            }

            if (selectFileSize > currentFileSize * 1024 * 1024)
            {
                new MsgTips("W002", new Dictionary<string, string>() { { "FileSize", TBContext.BasicDB.FileSize.ToString() } }).ShowDialog();
                return;
            }

            HideWarningPage();

            // The sample is the FileBase64 attribute of the TBFileMx node whose FileCatalog
            // matches. It is decoded to a GUID-named temp file and hashed, and equal hashes mean
            // the user picked the unchanged original. A null XmlResolver stops the load from
            // fetching external DTDs or entities.
            if (IsCheckHash())
            {
                string md51 = FileOpi.HashFile(openFileDialog.FileName);

                string filePath = TBContext.ProjectFileInfo.PbzbPath;

                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(filePath);
                XmlNode root = xmlDocument.SelectSingleNode("//XiangMuInfo/BiaoShu/TBFileTender/TBFileMx[@FileCatalog='" + FileCatalog + "']");
                string Sample = root.Attributes["FileBase64"].Value;
                byte[] bytes2 = Convert.FromBase64String(Sample);

                string filepath2 = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + ".doc";
                File.WriteAllBytes(filepath2, bytes2);

                string md52 = FileOpi.HashFile(filepath2);

                if (md51.Equals(md52))
                {
                    MsgBoxA.ShowWarning("经检测导入的文档为原始文档！请导入非原始文档！");
                    return;
                }
            }

            // The extension is the text after the last dot, lowercased, so "Plan.V2.DOCX" gives
            // "docx". A name with no dot yields the whole file name.
            string ExtendName = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf(".") + 1).ToLower();

            ShowOpaqueLayer(this.mainPanel, 125, true, false);

            TBContext.FireInitProcessBar("准备转PDF", 0, 100);
            // The output path depends only on the node name, so it is deleted first to keep a
            // previous import's PDF from being shown or saved.
            pdfPath = TBContext.TemplateTmpPath + this.OpenNodeName + ".pdf";
            FileOpi.Delete(pdfPath);

            // These types are copied to a GUID-named temp file and converted. A non-empty error
            // string aborts the import.
            if (ExtendName == "doc" || ExtendName == "docx" || ExtendName == "bmp" || ExtendName == "png" || ExtendName == "jpg" || ExtendName == "xls" || ExtendName == "xlsx")
            {
                TBContext.FireDoProcess("转PDF中，请耐心等待", 50);
                convertPos = 50;
                docPath = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + "." + ExtendName;
                TBContext.FileOpi.Copy(openFileDialog.FileName, docPath, true);
                string error = new ZtbFileExternalProxy().ConvertFile2PDF(docPath, pdfPath, true, true);
                if (!string.IsNullOrEmpty(error))
                {
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }
            }
            else if (ExtendName == "pdf")
            {
                // Any exception from the password or read-only checks is treated as a damaged PDF:
                // it is logged, the user is warned and the import stops. The copy that follows
                // passes false for overwrite and relies on the earlier delete of pdfPath.
                try
                {
                    if (ComFunction.CheckPDFHasPassword(openFileDialog.FileName))
                    {
                        MsgBoxA.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                        TBContext.FireProcessEnd();
                        HideOpaqueLayer();
                        return;
                    }

                    //检查PDF是否设置了只读属性
                    if (ComFunction.CheckFileAttributes(openFileDialog.FileName))
                    {
                        MsgBox.ShowInformation("该PDF设置了只读属性，可能会影响文件签章。\r\n解决方法：请先右击文件【属性】，取消【只读】勾选后导入！");
                        TBContext.FireProcessEnd();
                        HideOpaqueLayer();
                        return;
                    }


                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("导入的PDF文档存在问题：" + ex.Message);
                    MsgBox.ShowWarning("您导入的PDF文档可能已损坏，请确保PDF能正常打开后再导入！\r\n文件名：" + System.IO.Path.GetFileName(openFileDialog.FileName));
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }

                TBContext.FileOpi.Copy(openFileDialog.FileName, pdfPath, false);
            }
            else
            {
                MsgBoxA.ShowWarning("导入文件格式不支持!");
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }

            TBContext.FireDoProcess("保存PDF", 80);
            // MergeWithWater returns a new path, which replaces pdfPath, so the watermarked file
            // is the one saved and displayed.
            pdfPath = TBContext.ProjectFileInfo.MergeWithWater(pdfPath, TBContext.ProjectFileInfo.CurrentProject.WaterPath, TBContext);
            TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, openFileDialog.FileName, "0", "");
            TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, pdfPath);

            string newFileLX = TBContext.ProjectFileInfo.GetFileLXByFileTag(ExtendName);
            // Both names go through EscapeSql. newFileLX is placed unquoted, as returned by
            // GetFileLXByFileTag.
            TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=" + newFileLX + " where RealName='" + EscapeSql(OpenNodeName) + "' and FileCatalog='" + EscapeSql(FileCatalog) + "'");

            fileShowCtl1.ShowFile(pdfPath, true);

            TBContext.FireDoProcess("导入成功", 100);
            TBContext.FireProcessEnd();
            HideOpaqueLayer();
        }

        /// <summary>
        /// In hash mode nothing is converted. The stored PDF must already exist, and if it does
        /// not, the exception names the node. The progress bar is pushed to 100 before throwing.
        /// </summary>
        public override void ConvertToPDF()
        {
            if (IsCheckHash())
            {
                TBContext.FireDoProcess("", 10);
                pdfPath = TBContext.ProjectFileInfo.GetPDFFile(OpenNodeName, FileCatalog);
                if (!FileOpi.Exists(pdfPath))
                {
                    TBContext.FireDoProcess("", 100);
                    throw new Exception("【" + OpenNodeName + "】" + "文件未导入，请返回" + OpenNodeName + "导入！");
                }
                TBContext.FireDoProcess("", 100);
            }
            else
            {
                base.ConvertToPDF();
            }
        }

        /// <summary>
        /// Returns true only when the project uses one of the three template codes and the current
        /// FileCatalog is an exact match among catalogs starting with that form's catalog. For
        /// example, a target of "03" loads "03", "0301" and "0302", and FileCatalog "0302" then
        /// matches. The queries run on every call.
        /// </summary>
        private bool IsCheckHash()
        {
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WHJZXCS" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WHCGTP" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WHCGTYFB")
            {
                string targetFileCatalog = TBContext.ProjectFileInfo.ExecuteToString("select FileCatalog from TBFileForm where FileName='资格及业绩证明文件'");
                if (!string.IsNullOrEmpty(targetFileCatalog))
                {
                    DataView dataView = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFileForm where FileCatalog like '" + EscapeSql(targetFileCatalog) + "%'");
                    // DataView filter expressions also escape a single quote by doubling it, so
                    // EscapeSql serves both the SQL text and the RowFilter.
                    dataView.RowFilter = "FileCatalog = '" + EscapeSql(FileCatalog) + "'";

                    if (dataView.Count > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Doubles each single quote, turning "O'Neil" into "O''Neil". Null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
