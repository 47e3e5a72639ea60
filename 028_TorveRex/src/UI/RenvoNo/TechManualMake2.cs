/*
 * Imports a chosen document into the selected node of the technical manual tree, replacing the
 * base form's import button handler. The file is checked first: it must not be empty, must fit the
 * size limit, must have no special characters in its name, and its name must not already be used
 * in TechTreeList1, TBFileForm or TechPDFFile. Office and image files are then converted to a PDF
 * in the temp folder, and the PDF and the outer attachment are stored. Finally the file is
 * recorded under the node and the grid and tree are reloaded. Early returns inside the try still
 * reach the finally block, which ends the progress bar and re-enables the buttons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.UI.Tech;
using TorveRex.Bizlogic.Common;
using Alvorio.Data.LocalDatabase;
using AlvorioWinLib.Common;


namespace TorveRex.UI.RenvoNo
{

    [TBUI("1", true)]
    public class TechManualMake2 : TorveRex.UI.Tech.TechManualMake2
    {
        
        public override void epbtnInput_Click(object sender, EventArgs e)
        {
            // The node is read before the dialog opens, but a missing node is only reported after
            // a file has been picked.
            TreeNode treeNode = TechTree.SelectedNode;
            openFileDialog1.FileName = "";
            // Projects on template code "KZSLSG2025" may only pick Word and PDF files; all others
            // get the filter built by SystemInfo.GetFilter.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KZSLSG2025")
            {
                openFileDialog1.Filter = "支持文件类型(*.doc,*.docx,*.pdf)|*.doc;*.docx;*.pdf";
            }
            else
            {
                openFileDialog1.Filter = SystemInfo.GetFilter("*.pdf;*.dwg;*.dwf;*.jpg;*.png;*.bmp");
            }
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            else if (treeNode == null)
            {
                MsgBox.ShowWarning("请先选择节点");
                return;
            }
            else
            {
                int fileSize = TBContext.BasicDB.FileSize;
                FileInfo Fi = new FileInfo(openFileDialog1.FileName);
                if (Fi.Length == 0)
                {
                    MsgBox.ShowWarning("系统检测到您导入的文档是空文档，无法导入！");
                    return;
                }
                // FileSize is in megabytes: with a setting of 20 the limit is 20 × 1024 × 1024 =
                // 20,971,520 bytes, so a 21,000,000-byte file is rejected with tip W002.
                if (Fi.Length > fileSize * 1024 * 1024)
                {
                    new MsgTips("W002", new Dictionary<string, string>() { { "FileSize", TBContext.BasicDB.FileSize.ToString() } }).ShowDialog();
                    return;
                }
                string fileName = openFileDialog1.FileName;
                string name = Path.GetFileName(fileName);
                string exstention = Path.GetExtension(fileName).ToLower();

                string fileNameWithoutEx = Path.GetFileNameWithoutExtension(fileName);
                if (ComFunction.IsExitOtherChar(fileNameWithoutEx))
                {
                    MsgBoxA.ShowWarning("文件名【" + fileNameWithoutEx + "】中存在特殊字符，建议去除此文件名称中的特殊字符后重新导入（建议使用中文、英文或数字的组合）!");
                    return;
                }
                // The name without its extension must be unused both in the tree list and among
                // the tender-file menu names; ReplaceSql is applied to it before it is spliced
                // into each query.
                if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TechTreeList1 where PFDInTree='" + ComFunction.ReplaceSql(fileNameWithoutEx) + "'") > 0)
                {
                    MessageBox.Show("文件名称【" + fileNameWithoutEx + "】已存在，请修改后上传！");
                    return;
                }
                if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where FileName='" + ComFunction.ReplaceSql(fileNameWithoutEx) + "'") > 0)
                {
                    System.Windows.Forms.MessageBox.Show("文件名称【" + fileNameWithoutEx + "】与投标文件菜单名称重复，请修改后上传！");
                    return;
                }
                try
                {
                    SetBtnsControl(false);
                    TBContext.FireInitProcessBar("转换PDF", 0, 100);

                    string destFileName = currentTemp + "\\" + fileNameWithoutEx + ".pdf";
                    if (File.Exists(destFileName)) File.Delete(destFileName);

                    TBContext.FireDoProcess("转换PDF", 50);

                    // Word, Excel and image files are converted into destFileName; a non-empty
                    // error string from the converter ends the import without a message.
                    if (exstention.Equals(".doc") || exstention.Equals(".docx") || exstention.Equals(".jpg") || exstention.Equals(".bmp") ||
                        exstention.Equals(".png") || exstention.Equals(".xls") || exstention.Equals(".xlsx"))
                    {
                        string errormsg = new ZtbFileExternalProxy().ConvertFile2PDF(fileName, destFileName, true, true);
                        if (!String.IsNullOrEmpty(errormsg))
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    else if (exstention.Equals(".dwf") || exstention.Equals(".dwg") || exstention.Equals(".pdf"))
                    {
                        destFileName = fileName;
                    }
                    else
                    {
                        MsgBoxA.ShowWarning("该格式不被支持，请重新导入");
                        return;
                    }

                    string FileLx = GetFilTypeByFileName(name);

                    TBContext.FireDoProcess("保存PDF", 80);

                    // This name check runs after conversion, so a rejected file still leaves its
                    // converted PDF in currentTemp.
                    if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TechPDFFile where FileName='" +
                                ComFunction.ReplaceSql(fileNameWithoutEx) + "'") > 0)
                    {
                        MsgBoxA.ShowWarning("文件名称【" + fileNameWithoutEx + "】已存在，请修改后上传！");
                        return;
                    }

                    CurrentName = fileNameWithoutEx;
                    // The PDF is stored under the node's text with the type code from
                    // GetFilTypeByFileName.
                    SaveToTechPDFFile(fileNameWithoutEx, FileLx, destFileName, treeNode.Text);
                    //保存外层附件
                    if(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KZSLSG2025")
                    {
                        SaveTechDoc(fileName, TBContext.TemplateTechDocPath + Path.GetFileName(fileName));
                    }else
                    {
                        TBContext.ProjectFileInfo.SaveTechDoc(fileName, TBContext.TemplateTechDocPath + Path.GetFileName(fileName));
                    }

                    ClearPDF();

                    // FileLx goes in without quotes as NodeType, so it has to be numeric text; the
                    // file name fills both FileName and PFDInTree, and PFDInTree is the column the
                    // earlier duplicate check searches.
                    string sql = "insert into TechTreeList1(TreeName,NodeType,FileName,PFDInTree) values('" + ComFunction.ReplaceSql(treeNode.Text) + "'," + FileLx + ",'" + ComFunction.ReplaceSql(fileNameWithoutEx) + "','" + ComFunction.ReplaceSql(fileNameWithoutEx) + "')";
                    TBContext.ProjectFileInfo.ExecuteNonQuery(sql);
                    ShowDGV(treeNode.Text);
                    // LoadTree rebuilds the nodes, so the earlier selection is found again by the
                    // saved node text through GetSelectNode; DoEvents first lets the rebuilt tree
                    // handle pending messages.
                    LoadTree();
                    Application.DoEvents();
                    GetSelectNode(TechTree.Nodes[0], treeNode.Text, selectNode);
                    TBContext.FireDoProcess("完成", 100);


                }
                catch (Exception ce)
                { Log.Error("导入文件失败", ce); }
                finally
                {
                    TBContext.FireProcessEnd();
                    SetBtnsControl(true);
                }
            }
        }

        /// <summary>
        /// Keeps the import and delete buttons from being pressed while an import runs.
        /// </summary>
        private void SetBtnsControl(bool enable)
        {
            epbtnInput.Enabled = enable;
            epBtnDel.Enabled = enable;
        }

        /// <summary>
        /// Copies the document into the template tech-doc folder, overwriting a file of the same
        /// name, then deletes error.db3 from the temp path; any other extension is skipped without
        /// notice.
        /// </summary>
        public void SaveTechDoc(string filePath, string destPath)
        {
            if (Path.GetExtension(filePath).ToLower().Equals(".doc") || Path.GetExtension(filePath).ToLower().Equals(".docx") || Path.GetExtension(filePath).ToLower().Equals(".pdf"))
            {
                System.IO.File.Copy(filePath, destPath, true);
                FileOpi.Delete(TBContext.TemplateTmpPath + "error.db3");
            }

        }
    }
}
