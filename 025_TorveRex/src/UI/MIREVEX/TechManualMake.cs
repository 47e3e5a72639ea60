/*
 * Shows and imports the documents behind the nodes of a technical manual tree. Each node's
 * TechTreeList row holds a file name, file type and page, and each file's bytes are kept in
 * TechPDFFile. A node click finds the node's file and reuses a copy under currentTemp, the
 * template folder or the stored bytes, in that order, then loads it into the viewer. Two import
 * handlers copy the chosen file to a GUID-named temp file and convert it to PDF when needed. They
 * then save it under a new GUID name, repoint TechTreeList rows at that name and reload the tree.
 * CurrentName is shared state: it names the file now shown, so a later click on the same PDF only
 * changes page.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.UI.DQHubei.ZtbFileExternalProxyExt;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.UI.MIREVEX
{
    [TBUI("37", true)]
    public class TechManualMake : TorveRex.UI.Tech.TechManualMake
    {
        #region 暂定执行
        /// <summary>
        /// Also called with e null, in which case the tree's current selection is used instead of a
        /// hit test.
        /// </summary>
        protected override void TechTree_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode node = null;
            if (e != null)
            {
                Point ClickPoint = new Point(e.X, e.Y);
                TreeNode clickedNode = TechTree.GetNodeAt(ClickPoint);
                if (clickedNode == null)
                {
                    return;
                }
                // Clicks more than 19 pixels left of the node's bounds are ignored, which drops
                // the expand glyph area. For example, a node at X=60 gives a threshold of 41, so a
                // click at X=30 returns and one at X=45 goes on.
                int treeViewX = clickedNode.Bounds.Location.X;
                int halfWidthOfClick = treeViewX - 19;
                if (e.X < halfWidthOfClick)
                {
                    return;
                }
                node = TechTree.GetNodeAt(ClickPoint);
                // A right click only selects the node and opens the context menu; it never loads a
                // file.
                if (e.Button == MouseButtons.Right)
                {
                    TechTree.SelectedNode = node;
                    contextMenuStripTechTree.Show(TechTree, e.Location);
                    return;
                }
            }
            else
            {
                node = TechTree.SelectedNode;
            }
            // The node's Tag holds its TechTreeList ID; an empty file name means nothing is
            // attached, so nothing is shown.
            string fileName = this.TBContext.ProjectFileInfo.ExecuteToString("select FileName from TechTreeList where ID=" + node.Tag?.ToString());
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            string FileType = TBContext.ProjectFileInfo.ExecuteToString("select FileType from TechPDFFile where FileName='" + fileName + "'");
            // Same PDF already in the viewer: only jump to the node's stored page, with no reload.
            if (fileName.Equals(CurrentName) && FileType.Equals("1"))
            {
                int page = TBContext.ProjectFileInfo.ExecuteToInt("select NodePage from TechTreeList where ID=" + node.Tag?.ToString());
                fileShowCtl.GoToPagePos(page);
                return;
            }

            string fileExt = GetExtensionByFilType(FileType);
            // Local cache path: currentTemp, the stored name and the extension that
            // GetExtensionByFilType returns for the type.
            string templateFile = currentTemp + @"\" + fileName + fileExt;

            if (!FileOpi.Exists(templateFile))
            {
                // Fallback order: template folder copy first, then the bytes stored in
                // TechPDFFile.
                if (System.IO.File.Exists(TBContext.TemplateSavaPath + @"Tech\" + fileName))
                {
                    TBContext.FileOpi.Copy(TBContext.TemplateSavaPath + @"Tech\" + fileName, templateFile, true);
                }
                else if (!File.Exists(templateFile))
                {
                    DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select pdfFile,FileType from TechPDFFile where FileName='" + fileName + "'");
                    if (dv.Count > 0)
                    {
                        byte[] docBuffer = dv[0]["pdfFile"] as byte[];
                        FileType = dv[0]["FileType"].ToString();
                        // Types 2 and 3 are drawings; the ".pdf" in the path is swapped for the
                        // matching extension, which only has an effect when the path contains
                        // ".pdf".
                        if (FileType == "2")
                        {
                            templateFile = templateFile.Replace(".pdf", ".dwg");
                        }
                        else if (FileType == "3")
                        {
                            templateFile = templateFile.Replace(".pdf", ".dwf");
                        }
                        System.IO.File.WriteAllBytes(templateFile, docBuffer);
                    }
                    else
                    {
                        // No stored bytes exist for this name, so every node that points at it is
                        // detached before returning.
                        TBContext.ProjectFileInfo.ExecuteNonQuery("update TechTreeList set FileName=null where FileName='" + fileName + "'");
                        return;
                    }
                }
            }
            InitFileShowCtl(FileType, templateFile);
            // Lets pending window messages run after the viewer is loaded and before the page
            // jump.
            Application.DoEvents();
            if (FileType == "1")
            {
                int page = TBContext.ProjectFileInfo.ExecuteToInt("select NodePage from TechTreeList where ID=" + node.Tag?.ToString());
                fileShowCtl.GoToPagePos(page);
            }
            // Recorded only after a load succeeds, so the fast page-jump path above applies to the
            // next click.
            CurrentName = fileName;
        }
        #endregion
        /// <summary>
        /// Imports the whole manual. It is only allowed on the root node, and it resets the page
        /// links of all depth-2, type-2 nodes.
        /// </summary>
        protected override void epbtnInput_Click(object sender, EventArgs e)
        {
            TreeNode node = TechTree.SelectedNode;
            if (node == null || node.Level != 0)
            {
                MsgBoxA.ShowInformation("请用鼠标左键点击选择“" + TechTree.Nodes[0].Text + "”节点后再导入文档!");
                return;
            }
            int CurrentNodeID = Convert.ToInt32(this.TechTree.SelectedNode.Tag);
            openFileDialog1.FileName = "";
            #region 判断导入的文件是否超出文件大小限制
            openFileDialog1.Filter = SystemInfo.GetFilter("*.pdf");
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // BasicDB.FileSize is a limit in megabytes; for example, 20 allows up to 20*1024*1024
            // = 20971520 bytes.
            int FileSize = TBContext.BasicDB.FileSize;

            long intLength = new FileInfo(openFileDialog1.FileName).Length;
            if (intLength == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("系统检测到您导入的文档是空文档，无法导入！");
                return;
            }
            if (intLength > FileSize * 1024 * 1024)
            {
                new MsgTips("W002", new System.Collections.Generic.Dictionary<string, string>() { { "FileSize", TBContext.BasicDB.FileSize.ToString() } }).ShowDialog();
                return;
            }
            #endregion 判断导入的文件是否超出文件大小限制

            string filePath = openFileDialog1.FileName;
            string strFileName = Path.GetFileName(filePath);
            string strTempExt = Path.GetExtension(filePath).ToLower();
            // Work continues on a GUID-named temp copy, so the user's original file is left
            // unchanged.
            string tempFilePath = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + strTempExt;
            TBContext.FileOpi.Copy(filePath, tempFilePath, true);
            filePath = tempFilePath;
            ShowOpaqueLayer(mainPanel, 125, true);
            this.TBContext.FireDoProcess("转换PDF", 50);

            string strTech = Guid.NewGuid().ToString();
            // Set before conversion, so CurrentName already names the new file while the viewer is
            // reloaded below.
            CurrentName = strTech;
            string tempPDF = currentTemp + @"\" + strTech + ".pdf";
            if (strTempExt.Equals(".doc")
                || strTempExt.Equals(".docx")
                || strTempExt.Equals(".jpg")
                || strTempExt.Equals(".png")
                || strTempExt.Equals(".xls")
                || strTempExt.Equals(".xlsx")
                || strTempExt.Equals(".mpp"))
            {
                // A non-empty return from the converter means failure; the progress bar and the
                // overlay are closed before returning.
                string ret = new ZtbFileExternalHelper().ConvertFileToPDF(filePath, tempPDF);
                if (!string.IsNullOrEmpty(ret))
                {
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }
            }
            else if (strTempExt.Equals(".pdf"))
            {
                if (ComFunction.CheckPDFHasPassword(filePath))
                {
                    MsgBoxA.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                    HideOpaqueLayer();
                    return;
                }
                tempPDF = currentTemp + @"\" + strTech + strTempExt;
                System.IO.File.Copy(filePath, tempPDF);
            }
            else
            {
                MsgBoxA.ShowWarning("该格式不被支持，请重新导入");
                HideOpaqueLayer();
                return;
            }

            this.TBContext.ProjectFileInfo.RemakeTechManual();
            // SaveFile gets the original dialog path, not the temp copy.
            this.TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, openFileDialog1.FileName, "0", "");

            // Runs before the root node is updated, so the old page links are cleared before the
            // new file is attached.
            string strsql = "update TechTreeList set FileName=null,NodePage=0 where NodeDepth=2 and NodeType=2";//将所有该类型结点的文件关联都清除

            this.TBContext.ProjectFileInfo.ExecuteNonQuery(strsql);

            string strType = GetFilTypeByFileName(strFileName);
            this.TBContext.FireDoProcess("转换PDF", 80);
            SaveToTechPDFFile(strTech, strType, tempPDF);
            // Keeps the source file, whether converted or PDF, under the GUID name with its own
            // extension.
            this.TBContext.ProjectFileInfo.SaveTechDoc(filePath, TBContext.TemplateTechDocPath + strTech + strTempExt);
            ClearPDF();

            strsql = "update TechTreeList set FileName='" + strTech + "',NodePage=0,FileType=" + strType + " where ID=" + CurrentNodeID.ToString();
            this.TBContext.ProjectFileInfo.ExecuteNonQuery(strsql);

            // Depth-1 nodes of type 1 or 2 share the new manual file, while their pages are left
            // as they were.
            strsql = "update TechTreeList set FileName='" + strTech + "' where NodeDepth=1 and (NodeType=1 or NodeType=2)";
            this.TBContext.ProjectFileInfo.ExecuteNonQuery(strsql);
            this.TBContext.FireDoProcess("转换PDF", 90);
            InitFileShowCtl("1", tempPDF);
            LoadTree();

            this.TBContext.FireDoProcess("完成", 100);
            HideOpaqueLayer();
            TBContext.FireProcessEnd();
        }

        /// <summary>
        /// Attaches one file to a single node. On the root node it hands off to the full manual
        /// import instead.
        /// </summary>
        protected override void menuItemAdd_Click(object sender, EventArgs e)
        {
            TreeNode node = TechTree.SelectedNode;
            if (node != null && node.Level == 0)
            {
                this.epbtnInput_Click(sender, e);
                return;
            }
            int CurrentNodeID;
            if (node == null)
            {
                node = TechTree.Nodes[0];
                // No selection falls back to the root node and to ID 1.
                CurrentNodeID = 1; //附件部分节点ID为1
            }
            else
            {
                CurrentNodeID = Convert.ToInt32(TechTree.SelectedNode.Tag);
            }

            // Children of the node whose text is 附件部分 also accept drawings and images; the rest
            // accept PDF only.
            if (node.Parent != null && node.Parent.Text.Equals("附件部分"))
            { //附件部分加入格式为 *.pdf;*.dwg;*.jpg
                openFileDialog1.Filter = SystemInfo.GetFilter("*.pdf;*.dwg;*.jpg;*.png;*.dwf");
            }
            else
            {
                openFileDialog1.Filter = SystemInfo.GetFilter("*.pdf");
            }

            #region 导入文件
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string filePath = openFileDialog1.FileName;
            string FileName = Path.GetFileName(filePath);
            string strExt = Path.GetExtension(filePath).ToLower();
            #endregion 导入文件

            if (new FileInfo(filePath).Length == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("系统检测到您导入的文档是空文档，无法导入！");
                return;
            }

            string tempFilePath = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + strExt;
            // Copy without overwrite; the GUID name keeps the target from already existing.
            System.IO.File.Copy(filePath, tempFilePath);
            filePath = tempFilePath;
            TBContext.FireInitProcessBar("转换PDF", 0, 100, ProcessEventArgs.SowType.None, false);
            ShowOpaqueLayer(mainPanel, 125, true);

            string strTech = Guid.NewGuid().ToString();
            string tempPDF = currentTemp + @"\" + strTech + ".pdf";
            // Clears any file left at the GUID target before conversion writes it.
            FileOpi.Delete(tempPDF);//删除原先文件

            this.TBContext.FireDoProcess("转换PDF", 50);

            if (strExt.Equals(".doc")
                || strExt.Equals(".docx")
                || strExt.Equals(".jpg")
                || strExt.Equals(".png")
                || strExt.Equals(".xls")
                || strExt.Equals(".xlsx")
                || strExt.Equals(".mpp"))
            {
                string ret = new ZtbFileExternalHelper().ConvertFileToPDF(filePath, tempPDF);
                if (!string.IsNullOrEmpty(ret))
                {
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }
            }
            else if (strExt.Equals(".dwf") || strExt.Equals(".dwg"))
            {
                // Drawings are not converted; they are stored unchanged under the GUID name with
                // their own extension.
                tempPDF = currentTemp + @"\" + strTech + strExt;
                System.IO.File.Copy(filePath, tempPDF);
            }
            else if (strExt.Equals(".pdf"))
            {
                // A PDF is used directly from the temp copy.
                tempPDF = filePath;
            }
            else
            {
                HideOpaqueLayer();
                MsgBoxA.ShowWarning("该格式不被支持，请重新导入");
                return;
            }
            string strType = GetFilTypeByFileName(strExt);
            this.TBContext.FireDoProcess("保存PDF", 80);
            SaveToTechPDFFile(strTech, strType, tempPDF);

            // Removes the stored document that the node held at page 0 with the same type, before
            // the new one is saved.
            this.TBContext.ProjectFileInfo.DeleteTechDoc(this.TBContext.ProjectFileInfo.ExecuteToString("select FileName from TechTreeList where NodePage=0 and FileType=" + strType + " and ID=" + CurrentNodeID.ToString()));
            this.TBContext.ProjectFileInfo.SaveTechDoc(filePath, TBContext.TemplateTechDocPath + strTech + strExt);

            ClearPDF();

            // Points the node at the new GUID file from its first page. CurrentName is set after
            // the viewer loads, so a later click on this node only jumps pages.
            string strsql = "update TechTreeList set FileName='" + strTech + "',NodePage=0,FileType=" + strType + " where ID=" + CurrentNodeID.ToString();
            this.TBContext.ProjectFileInfo.ExecuteNonQuery(strsql);
            this.TBContext.FireDoProcess("显示PDF", 90);

            InitFileShowCtl(strType, tempPDF);
            CurrentName = strTech;
            LoadTree();

            this.TBContext.FireDoProcess("完成", 100);
            HideOpaqueLayer();
            TBContext.FireProcessEnd();
        }
    }
}
