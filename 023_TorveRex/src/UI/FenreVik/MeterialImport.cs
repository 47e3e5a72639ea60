/*
 * Imports a file the user picks and attaches it as a PDF to the currently open node. A PDF is
 * first checked for a password and then copied into the template temp folder; an allowed document
 * or image is converted to a PDF there instead. The PDF then goes through the project's watermark
 * merge, and both the original file and the PDF are saved under OpenNodeName and FileCatalog. The
 * file-type column is updated and the PDF is shown in the viewer. The overlay and progress bar
 * opened before conversion are closed on success and on each early exit after they appear.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.UI.FenreVik
{
    [TBUIAttribute("25", true)]
    [TBUIAttribute("8", true)]
    public class MeterialImport : TorveRex.UI.WordShow.MeterialImport
    {
        protected override void btnImportFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Title = "打开";
            openFileDialog.Filter = SystemInfo.GetFilter("*.pdf;*.jpg");
            // For one template code and node name, this filter replaces the one set just above, so
            // only PDFs can be picked.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019" && OpenNodeName == "工程单价计算表")
            {
                openFileDialog.Filter = "支持文件类型(*.pdf)|*.pdf";
            }

            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            //2018/4/26增加大文件提示,广西提示400M
            int fileSize = TBContext.BasicDB.FileSize;
            // The limit is in megabytes. One template code and node raise it to 400, which becomes
            // 400 * 1024 * 1024 = 419,430,400 bytes at the check below.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTSJ2021" && OpenNodeName == "设计方案")
            {
                fileSize = 400;
            }
            // A file over the limit only shows a tip dialog, and the import then carries on.
            if (new FileInfo(openFileDialog.FileName).Length > fileSize * 1024 * 1024)
            {
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTSJ2021" && OpenNodeName == "设计方案")
                {
                    ((Form)new MsgTips("W002", new Dictionary<string, string>
                    {
                        { "FileSize",TBContext.BasicDB.FileSize.ToString() },
                        { "Msgcontent",$"建议单个文件大小400M以下（电脑配置8核8G），若超过建议使用更高配置的电脑。" }
                    })).ShowDialog();
                }
                else
                {
                    ((Form)new MsgTips("W002", new Dictionary<string, string>
                    {
                        { "FileSize",TBContext.BasicDB.FileSize.ToString() }
                    })).ShowDialog();
                }

            }

            HideWarningPage();


            // Takes the text after the last dot and lower-cases it, so "Plan.v2.PDF" gives "pdf".
            // A name with no dot makes LastIndexOf return -1, so the whole name is taken and ends
            // up in the unsupported-format branch.
            string ext = openFileDialog.FileName.Substring((openFileDialog.FileName.LastIndexOf(".") + 1)).ToLower();

            ShowOpaqueLayer(mainPanel, 125, true, false);
            TBContext.FireInitProcessBar("准备转PDF", 0, 100, ProcessEventArgs.SowType.local, false);

            //加载文件目录
            pdfPath = TBContext.TemplateTmpPath + OpenNodeName + ".pdf";
            // pdfPath depends only on the node name, so each import for the same node targets the
            // same path. This call runs before conversion or copy writes to it.
            FileOpi.Delete(pdfPath);

            if (ext == "doc" || ext == "docx" || ext == "bmp" || ext == "png" || ext == "jpg" || ext == "xls" || ext == "xlsx")
            {
                TBContext.FireDoProcess("转PDF中，请耐心等待", 50);
                convertPos = 50;
                // The source is copied under a new GUID name, so the conversion works on a copy
                // and temp names from different imports do not collide.
                docPath = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + "." + ext;
                TBContext.FileOpi.Copy(openFileDialog.FileName, docPath, true);

                string errMsg = new ZtbFileExternalProxy().ConvertFile2PDF(docPath, pdfPath, true, true);

                // If the converter returns a non-empty message, the import is abandoned before
                // anything is saved.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }
            }
            else if (ext == "pdf")
            {
                try
                {
                    if (ComFunction.CheckPDFHasPassword(openFileDialog.FileName))
                    {
                        MsgBoxA.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                        HideOpaqueLayer();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MsgBoxA.ShowWarning("PDF文档存在问题，请更换后导入！\r\n" + ex.Message);
                    HideOpaqueLayer();
                    return;
                }
                TBContext.FileOpi.Copy(openFileDialog.FileName, pdfPath, false);
            }
            else
            {
                MsgBoxA.ShowWarning("导入文件格式不支持!");

                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("保存PDF", 80);
            // The merge returns a path that replaces pdfPath, so the saved and displayed file is
            // the merged one.
            pdfPath = TBContext.ProjectFileInfo.MergeWithWater(pdfPath, TBContext.ProjectFileInfo.CurrentProject.WaterPath, TBContext);
            TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, openFileDialog.FileName, "0", "");
            TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, pdfPath);
            string FileLx = TBContext.ProjectFileInfo.GetFileLXByFileTag(ext);
            // FileLx is placed in the SQL unquoted, while both text values pass through SqlText.
            TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=" + FileLx + " where RealName='" + SqlText(OpenNodeName) + "' and FileCatalog='" + SqlText(FileCatalog) + "'");
            fileShowCtl1.ShowFile(pdfPath, true);

            TBContext.FireDoProcess("导入成功", 100);
            TBContext.FireProcessEnd();
            HideOpaqueLayer();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal: "a'b" becomes
        /// "a''b". A null value becomes "".
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        public override void ShowLoad()
        {
            base.ShowLoad();
            Label Label = new Label();
            Label.AutoSize = true;
            Label.Font = new Font("宋体", 11F);
            Label.ForeColor = Color.Red;
            Label.Location = new Point(499, 14);
            Label.Name = "label1";
            Label.TabIndex = 5;
            // The text states two limits: the configured FileSize for PDFs and 25 MB for other
            // files.
            Label.Text = $"PDF请导入不大于{TBContext.BasicDB.FileSize}M的文件，非PDF请导入不大于25M的文件";
        }
    }
}
