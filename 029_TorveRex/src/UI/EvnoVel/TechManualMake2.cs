/*
 * Imports files into the selected tech tree node. btnAdd_Click builds the open-file filter from a
 * default that later settings override, shows the dialog, requires a selected node and passes each
 * chosen file to AddTechFile. AddTechFile checks the file's attributes, rejects empty files,
 * enforces a size limit with optional Word compression and, in AnBiao mode, accepts only Word
 * files. Office files and images are converted to a PDF in a temp folder; dwf, dwg and pdf files
 * are used as they are. The PDF and the original are then saved under one new guid, a
 * TechTreeList1 row is inserted, and the grid and tree are reloaded. Progress events bracket the
 * work, and the finally block ends the progress bar.
 */
using DSkin;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic;
using static TorveRex.Bizlogic.Golobal;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic;

namespace TorveRex.UI.EvnoVel
{
    using MsgTips = TorveRex.Bizlogic.MsgTips;
    [TBUI("1", true)]
    public class TechManualMake2 : TorveRex.UI.Tech.TechManualMake2
    {
        public override void btnAdd_Click(object sender, EventArgs e)
        {
           

            TreeNode selectNode = TechTree.SelectedNode;

            openFileDialog1.Multiselect = true;
            // Cleared so that an empty FileName after the dialog means the user cancelled (checked
            // below).
            openFileDialog1.FileName = "";
            // Each later assignment overrides this default: the configured filter if it is
            // non-empty, then the AnBiao Word filter, then the template-specific filter, which
            // wins last.
            openFileDialog1.Filter = SystemInfo.GetFilter("*.pdf;*.dwg;*.dwf;*.jpg;*.png;*.bmp");

            //获取施工工艺支持的文件类型
            string filter = TBContext.BasicDB.GetFileFilter(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, DisplayType);
            if (!string.IsNullOrEmpty(filter))
                openFileDialog1.Filter = filter;

            //生成安标报告模板
            if (TBContext.ProjectFileInfo.IsAnBiaoQB)
            {
                // Example: "*.doc;*.docx" gives a label ending "(*.doc,*.docx)" and the pattern
                // "*.doc;*.docx"; only the label uses commas.
                string techFilter = string.IsNullOrEmpty(TBContext.BasicDB.TechABFilter) ? "*.doc;*.docx" : TBContext.BasicDB.TechABFilter;
                openFileDialog1.Filter = ResourceCulture.GetString("支持文件类型") + "(" + techFilter.Replace(";", ",") + ")|" + techFilter;
            }
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFSLSG2025")
            {
                openFileDialog1.Filter = "支持文件类型(*.doc,*.docx,*.pdf)|*.doc;*.docx;*.pdf";
            }

            this.openFileDialog1 = _common.OpenFileDialogMock(this.openFileDialog1, null);
            if (openFileDialog1.FileName == "")
                return;

            // The node is checked only after the dialog, so a user with no node selected still
            // picks files before seeing the warning.
            if (selectNode == null)
            {
                MsgBox.ShowWarning("请先选择节点");
                return;
            }

            foreach (string fileFilePath in openFileDialog1.FileNames)
            {
                // A tree node is selected at this point.
                AddTechFile(fileFilePath, selectNode.Text);
            }
           
        }//施工工艺按钮栏添加事件

        protected override void AddTechFile(string filePath, string selectNodeName)
        {


            if (TorveRex.Bizlogic.ComFunction.CheckFileAttributes(filePath))
            {
                new MsgTips("W007").ShowDialog();
                return;
            }
            //当前文件最大允许
            string extName = filePath.Substring(filePath.LastIndexOf(".") + 1).ToLower();
            // The limit is in megabytes and is compared in bytes, so 10 means 10 * 1024 * 1024 =
            // 10485760.
            int maxFileSize = TBContext.BasicDB.GetFileSizeLimit(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, DisplayType, extName);

            long fileSize = new FileInfo(filePath).Length;

            if (fileSize == 0)
            {
                MsgBox.ShowWarning("系统检测到您导入的是空文档，无法导入！");
                return;
            }


            if (TBContext.BasicDB.EnableCompressWordImage)
            {
                if (extName == "doc" || extName == "docx")
                {
                    if (fileSize > maxFileSize * 1024 * 1024)
                    {
                        // The compressed file replaces filePath for every later step, and its size
                        // is re-read so the limit check below sees the new size.
                        filePath = TBContext.ProjectFileInfo.CompressWord(filePath, maxFileSize, true);
                        fileSize = new FileInfo(filePath).Length;
                    }

                }
            }
            if (fileSize > maxFileSize * 1024 * 1024)
            {
                new MsgTips("W002", new Dictionary<string, string>() { { "FileSize", maxFileSize.ToString() } }).ShowDialog();
                return;
            }


            // This check runs after the size checks, so an oversized non-Word file gets the size
            // message first.
            if (TBContext.ProjectFileInfo.IsAnBiaoQB && !extName.Equals("doc") & !extName.Equals("docx"))
            {
                MsgBox.ShowWarning("只允许导入Word文档，请重新导入");
                return;
            }

            string fileName = Path.GetFileName(filePath);
            string extension = Path.GetExtension(filePath).ToLower();//拓展名
            string techName = Path.GetFileNameWithoutExtension(filePath);//申请编制的文件名
            // One guid names the temp PDF, the saved tech file, the stored original and the
            // FileName column, which keeps these together.
            string guid = Guid.NewGuid().ToString();
            try
            {
                TBContext.FireInitProcessBar("转换PDF", 0, 100, ProcessEventArgs.SowType.None);
                string newFilePath = currentTemp + "\\" + guid + ".pdf";
                // A stale PDF under the same name is removed before conversion writes to it.
                if (File.Exists(newFilePath)) { File.Delete(newFilePath); }
                TBContext.FireDoProcess("转换PDF", 50);
                if (extension.Equals(".doc")
                    || extension.Equals(".docx")
                    || extension.Equals(".jpg")
                    || extension.Equals(".bmp")
                    || extension.Equals(".png")
                    || extension.Equals(".xls")
                    || extension.Equals(".xlsx"))
                {
                    // Conversion runs on a copy with a fresh name, and filePath then points to
                    // that copy, so the copy is what gets saved as the original below.
                    string tempFilePath = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + extension;
                    TBContext.FileOpi.Copy(filePath, tempFilePath, true);
                    filePath = tempFilePath;
                    // A non-empty result from ConvertFile2PDF is treated as a failure and returns
                    // before anything is saved.
                    if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(filePath, newFilePath, false, false, true, true, TBContext.ProjectFileInfo.IsAnBiaoQB ? "W005" : "W001", 6000, false, true)))
                    {
                        TBContext.FireProcessEnd();
                        return;
                    }//包含校验
                }
                else if (extension.Equals(".dwf")
                    || extension.Equals(".dwg")
                    || extension.Equals(".pdf"))
                {
                    // These formats are not converted; the chosen file itself is passed on as the
                    // PDF source.
                    newFilePath = filePath;
                }
                else
                {
                    
                    MsgBox.ShowWarning("该格式不被支持，请重新导入");
                    return;
                }

                // The file type is stored as NodeType, and the value "1" triggers the watermark
                // step below.
                string fileType = GetFilTypeByFileName(fileName);

                TBContext.FireDoProcess("保存PDF", 80);
                CurrentName = techName;
                SaveToTechPDFFile(techName, fileType, newFilePath, selectNodeName, guid);

                //工艺页眉页脚
                if (fileType == "1")
                {

                    string relateFile = TBContext.TemplateSavaPath + @"Tech\" + guid;
                    // The saved tech file under Tech\ with this guid is merged with the project's
                    // watermark.
                    relateFile = TBContext.ProjectFileInfo.MergeWithWater(relateFile, TBContext.ProjectFileInfo.CurrentProject.WaterPath, TBContext);
                }

                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFSLSG2025")
                {
                    // For this template code the original is saved with its extension through the
                    // local SaveTechDoc; otherwise the project-level method gets the path without
                    // an extension.
                    SaveTechDoc(filePath, TBContext.TemplateTechDocPath + guid + extension);//保存施工方案原文件
                }
                else
                {
                    TBContext.ProjectFileInfo.SaveTechDoc(filePath, TBContext.TemplateTechDocPath + guid);//保存施工方案原文件到附件中
                }

                ClearPDF();
                string sql = "insert into TechTreeList1(TreeName,NodeType,FileName,PFDInTree) values(@TreeName,@NodeType,@FileName,@PFDInTree)";
                // FileName holds the guid that links the row to the saved files, and PFDInTree
                // holds the name shown to the user.
                TBContext.ProjectFileInfo.ExecuteNonQuery(sql, new { TreeName = selectNodeName, NodeType = fileType, FileName = guid, PFDInTree = techName });
                ShowDGV(selectNodeName);
                LoadTree();
                Application.DoEvents();
                // After LoadTree rebuilds the nodes, the imported node is found again by name and
                // reselected.
                base.GetSelectNode(TechTree.Nodes[0], selectNodeName, selectNode);
                TBContext.FireDoProcess("完成", 100);
               
            }
            catch (Exception ex)
            {
                // Failures are logged only; no message is shown to the user.
                Log.Error("导入文件失败", ex);
            }
            finally
            {
                TBContext.FireProcessEnd();
            }

        }

        /// <summary>
        /// 将施工方案Word文件(原文件)保存到相应目录
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="destPath"></param>
        public void SaveTechDoc(string filePath, string destPath)
        {
            // Only doc, docx and pdf files are copied, overwriting any file at destPath; other
            // extensions copy nothing and delete nothing.
            string fileExtension = System.IO.Path.GetExtension(filePath).ToLower();
            if (fileExtension.Equals(".doc") || fileExtension.Equals(".docx") || fileExtension.Equals(".pdf"))
            {
                File.Copy(filePath, destPath, true);
                FileOpi.Delete(TBContext.TemplateTmpPath + "error.db3");
            }
        }
    }
}
