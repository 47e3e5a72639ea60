/*
 * Shows a project's technical-manual tree and imports files into its depth-2 nodes. LoadTree
 * builds a three-level tree from TechTreeList and marks in red the leaves that have no file yet.
 * ShowLoad prepares the form, loads the tree and picks a default node. btnAdd_Click lets the user
 * choose files and passes each one to AddTechFile. AddTechFile checks the file's size and type,
 * converts Word, Excel and image files to PDF, and stores the result under a new GUID. It then
 * records the file in TechTreeList1 and rebuilds the tree. Many rules branch on the region string
 * DQInfo, IsLargeModel and IsAnBiaoQB.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.Tech;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.IxriRen
{
    [TBUIAttribute("1", true)]
    public class TechManualMake2_JS : TechManualMake2
    {
        /// <summary>
        /// Set by ShowLoad to "true" or "false" only for three template codes; for any other code
        /// it keeps its empty initial value.
        /// </summary>
        private string techVisable = "";

        /// <summary>
        /// Rebuilds the tree from scratch: the depth-0 row becomes the root, depth-1 rows become
        /// branches, and each branch gets the depth-2 rows that share its nodetype. It runs on form
        /// load and again after every import, so the red marks follow the data.
        /// </summary>
        protected override void LoadTree()
        {
            ((TreeView)TechTree).Nodes.Clear();
            DataView dataView2 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList", (object)null);
            // Only the first depth-0 row is used as the root, so the table must hold at least one
            // such row.
            dataView2.RowFilter = "nodedepth = 0";
            TreeNode treeNode = new TreeNode();
            treeNode.Text = Convert.ToString(dataView2[0][("NodeName")]);
            treeNode.Tag = Convert.ToString(dataView2[0][("ID")]);
            dataView2.RowFilter = "nodedepth = 1 ";
            foreach (DataRowView item in dataView2)
            {
                // The double negations reduce to this: add the branch when there is no PFD child,
                // or when nodetype is "2" or "5". For example, with HavePFDChild true, a row of
                // nodetype "3" is skipped and a row of nodetype "5" is kept.
                if (!HavePFDChild() || !(Convert.ToString(item[("nodetype")]) != "2") || !(Convert.ToString(item[("nodetype")]) != "5"))
                {
                    TreeNode treeNode2 = new TreeNode();
                    treeNode2.Text = Convert.ToString(item[("NodeName")]);
                    treeNode2.Tag = Convert.ToString(item[("ID")]);
                    // Each branch gets its leaves from a fresh query that matches its own nodetype
                    // at depth 2.
                    foreach (DataRowView item2 in base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where nodetype=@nodetype and nodedepth = 2", (object)new
                    {
                        nodetype = Convert.ToString(item[("nodetype")])
                    }) )
                    {
                        TreeNode treeNode3 = new TreeNode();
                        treeNode3.Text = Convert.ToString(item2[("NodeName")]);
                        treeNode3.Tag = Convert.ToString(item2[("ID")]);
                        // Every leaf carries the Name "Child", which sets it apart from the root
                        // and branch nodes.
                        treeNode3.Name = "Child";
                        // Imported files are listed in TechTreeList1 under the leaf's NodeName,
                        // which AddTechFile writes as TreeName.
                        DataView dataView3 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName=@TreeName", (object)new
                        {
                            TreeName = Convert.ToString(item2[("NodeName")])
                        });
                        // A leaf turns red only when its template row has no FileName and no
                        // imported file exists for it; a single import clears the mark on the next
                        // LoadTree.
                        if (string.IsNullOrEmpty(item2["FileName"].ToString()) && dataView3.Count == 0)
                        {
                            treeNode3.ForeColor = System.Drawing.Color.Red;
                        }
                        treeNode2.Nodes.Add(treeNode3);
                    }
                    treeNode.Nodes.Add(treeNode2);
                }
            }
            ((TreeView)TechTree).Nodes.Add(treeNode);
            ((TreeView)TechTree).ExpandAll();
            gridFileList.Refresh();
        }

        /// <summary>
        /// Does nothing in the designer. Otherwise it reads a flag from the project XML, sets the
        /// tip text and the temp folder, and loads the tree. In generate or view mode it hides the
        /// upper right panel, and it picks a default node when none is selected.
        /// </summary>
        public override void ShowLoad()
        {
            if (base.DesignMode)
            {
                return;
            }
            // Only these three template codes read PbzbPath. The flag becomes "false" when the
            // PBBFSet node exists with that PBBFCode, and "true" otherwise, including when the
            // node is missing.
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCCNSG" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCCNJG" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCCNJGFL")
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(base.TBContext.ProjectFileInfo.PbzbPath);
                if (xmlDocument.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet") != null && xmlDocument.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet").Attributes["PBBFCode"].Value == "YCZHPGSJXM")
                {
                    techVisable = "false";
                }
                else
                {
                    techVisable = "true";
                }
            }

            lblTip.Text = GetFileSize();
            // Registers mainPanel under the name of the type taken from the current stack frame,
            // which is the class running ShowLoad.
            base.TBContext.ProjectFileInfo.SetControl(new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().ReflectedType.Name, mainPanel);
            dSkinToolTip1.SetToolTip(lblTip, lblTip.Text);
            // AddTechFile writes its converted PDFs into this folder, so it must be set before any
            // import.
            currentTemp = base.TBContext.TemplatePath + "\\Tech";
            DirectoryOpi.Exists(currentTemp, true);
            LoadTree();
            // In generate or view mode the upper right panel is removed and the grid fills the
            // whole right side.
            if (IsGenForm || IsViewForm)
            {
                panelRight.Controls.Remove(panelRightTop);
                gridFileList.Dock = DockStyle.Fill;
            }
            if (((TreeView)TechTree).SelectedNode == null)
            {
                ((TreeView)TechTree).ExpandAll();
                // With a PFD child the first leaf is chosen, which needs the first branch to have
                // a leaf. Otherwise it picks the first branch, or the root when there are no
                // branches.
                if (HavePFDChild())
                {
                    ((TreeView)TechTree).SelectedNode = (((TreeView)TechTree).Nodes[0].Nodes[0].Nodes[0]);

                }
                else
                {
                    if (((TreeView)TechTree).Nodes[0].Nodes.Count > 0)
                    {
                        ((TreeView)TechTree).SelectedNode = (((TreeView)TechTree).Nodes[0].Nodes[0]);
                    }
                    else
                    {
                        ((TreeView)TechTree).SelectedNode = (((TreeView)TechTree).Nodes[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the size hint shown in lblTip. Later checks overwrite earlier ones, so the region
        /// or large-model case wins over IsAnBiaoQB, which in turn wins over the Word-to-PDF cases.
        /// </summary>
        protected override string GetFileSize()
        {
            // num is the PDF limit in MB and num2 the limit for other files; both are looked up by
            // template code and display type.
            int num = base.TBContext.BasicDB.GetFileSizeLimit(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, base.DisplayType, "pdf");
            int num2 = base.TBContext.BasicDB.GetFileSizeLimit(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, base.DisplayType, "ext");
            string result;
            // Without Word-to-PDF conversion, only the PDF limit is shown.
            if (!ComFunction.CanWord2PDF)
            {
                result = "PDF请导入不大于" + Convert.ToString(num) + "M的文件，提示：单个节点可以导入多个文档，请至少导入一份非图纸文件！";
            }
            else
            {
                result = "PDF请导入不大于" + Convert.ToString(num) + "M的文件，其他文件请导入不大于" + Convert.ToString(num2) + "M的文件，提示：单个节点可以导入多个文档，请至少导入一份非图纸文件！";
                // Equal limits collapse into one figure: with num = num2 = 20, the text names 20M
                // once instead of giving separate PDF and other-file limits.
                if (num == num2)
                {
                    result = "请导入不大于" + Convert.ToString(num) + "M的文件，提示：单个节点可以导入多个文档，请至少导入一份非图纸文件！";
                }
            }
            if (base.TBContext.ProjectFileInfo.IsAnBiaoQB)
            {
                result = "请导入不大于" + Convert.ToString(num) + "M的文件，提示：单个节点可以导入多个Word文档，请至少导入一份非图纸文件！";
            }

            // This case pairs with the single-file mode in btnAdd_Click and AddTechFile.
            if (base.TBContext.DQInfo == "DQNanTongGGZY" || base.TBContext.IsLargeModel())
            {
                result = "请导入不大于" + Convert.ToString(num) + "M的文件。";
            }
            return result;
        }

        /// <summary>
        /// Imports files into the selected tree node, passing each file to AddTechFile with the
        /// node's text as its key.
        /// </summary>
        public override void btnAdd_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = ((TreeView)TechTree).SelectedNode;
            openFileDialog1.Multiselect = true;
            // In this region or in large-model mode, only one file may be picked.
            if (base.TBContext.DQInfo == "DQNanTongGGZY" || base.TBContext.IsLargeModel())
            {
                openFileDialog1.Multiselect = false;
            }
            openFileDialog1.FileName = "";
            // Filter precedence: this default first, then a non-empty filter from the database,
            // then, for IsAnBiaoQB, Word files only.
            openFileDialog1.Filter = SystemInfo.GetFilter("*.pdf;*.dwg;*.dwf;*.jpg;*.png;*.bmp");
            string fileFilter = base.TBContext.BasicDB.GetFileFilter(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, base.DisplayType);
            if (!string.IsNullOrEmpty(fileFilter))
            {
                openFileDialog1.Filter = fileFilter;
            }
            if (base.TBContext.ProjectFileInfo.IsAnBiaoQB)
            {
                // The Word pattern list is separated by semicolons but shown with commas in the
                // label, so "*.doc;*.docx" appears as "(*.doc,*.docx)".
                string text = string.IsNullOrEmpty(base.TBContext.BasicDB.TechABFilter) ? "*.doc;*.docx" : base.TBContext.BasicDB.TechABFilter;
                openFileDialog1.Filter = ResourceCulture.GetString("支持文件类型") + "(" + text.Replace(";", ",") + ")|" + text;
            }
            openFileDialog1 = _common.OpenFileDialogMock(openFileDialog1, null);
            // An empty FileName after the dialog means nothing was chosen.
            if (openFileDialog1.FileName == "")
            {
                return;
            }
            foreach (string filePath in openFileDialog1.FileNames)
            {
                AddTechFile(filePath, selectedNode.Text);
            }
        }

        /// <summary>
        /// Imports one file for a tree node. Checks run in this order: the one-file limit, file
        /// attributes, empty file, optional Word compression, size limit and the Word-only rule. It
        /// then converts the file to PDF or takes it as is, saves it under a new GUID, applies a
        /// watermark for type "1" and stores the original. Finally it inserts a TechTreeList1 row
        /// and rebuilds and reselects the tree. Any failed check shows a message and returns
        /// without saving.
        /// </summary>
        protected override void AddTechFile(string filePath, string selectNodeName)
        {
            if (base.TBContext.DQInfo == "DQNanTongGGZY" || base.TBContext.IsLargeModel())
            {
                // In single-file mode, an existing TechPDFFile row whose Ehash equals the node
                // name blocks a second import.
                if (this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TechPDFFile where Ehash=@NodeName", (object)new
                {
                    NodeName = selectNodeName
                }) > 0)
                {
                    MsgBox.ShowInformation("只能导入1份文件！");
                    return;
                }
            }
            if (ComFunction.CheckFileAttributes(filePath))
            {
                new MsgTips("W007").ShowDialog(null);
                return;
            }
            // Takes the extension after the last dot, in lower case: "Plan.V2.PDF" gives "pdf". It
            // selects the per-type size limit.
            string a = filePath.Substring((filePath.LastIndexOf(".") + 1)).ToLower();
            int fileSizeLimit = base.TBContext.BasicDB.GetFileSizeLimit(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, base.DisplayType, a);
            long num = new FileInfo(filePath).Length;
            if (num == 0L)
            {
                MsgBox.ShowWarning("系统检测到您导入的是空文档，无法导入！");
                return;
            }
            // The limit is in MB, so a limit of 20 means 20 × 1024 × 1024 = 20971520 bytes. When
            // compression is enabled, an oversized Word file is compressed first and its size is
            // re-read from the new path, so only the compressed size is checked below.
            if (base.TBContext.BasicDB.EnableCompressWordImage && (a == "doc" || a == "docx") && num > (long)(fileSizeLimit * 1024 * 1024))
            {
                filePath = base.TBContext.ProjectFileInfo.CompressWord(filePath, fileSizeLimit, true);
                num = new FileInfo(filePath).Length;
            }
            if (num > (long)(fileSizeLimit * 1024 * 1024))
            {
                new MsgTips("W002", new Dictionary<string, string>
                {
                    {
                        "FileSize",
                        Convert.ToString(fileSizeLimit)
                    }
                }).ShowDialog(null);
                return;
            }
            // This check comes after the size check, so an oversized non-Word file reports its
            // size first.
            if (base.TBContext.ProjectFileInfo.IsAnBiaoQB && !a.Equals("doc") && !a.Equals("docx"))
            {
                MsgBox.ShowWarning("只允许导入Word文档，请重新导入");
                return;
            }

            string text = Path.GetFileName(filePath);
            string text2 = Path.GetExtension(filePath).ToLower();
            string text3 = Path.GetFileNameWithoutExtension(filePath);
            // In this region the stored display name is the node name rather than the file name.
            if (base.TBContext.DQInfo == "DQNanTongGGZY")
            {
                text3 = selectNodeName;
            }
            // This GUID names the temp PDF, the saved PDF, the stored original and the
            // TechTreeList1 row, tying them together.
            string text4 = Guid.NewGuid().ToString();
            try
            {
                base.TBContext.FireInitProcessBar("转换PDF", 0, 100, ProcessEventArgs.SowType.OnlyProcess, false, "", null);
                string text5 = currentTemp + "\\" + text4 + ".pdf";
                // A leftover file with the same GUID name is removed before the conversion writes
                // to it.
                if (File.Exists(text5))
                {
                    File.Delete(text5);
                }
                base.TBContext.FireDoProcess("转换PDF", 50m, "", -1, false);
                // Convertible files are first copied to a GUID-named temp file, so the conversion
                // and the later SaveTechDoc work on the copy. A non-empty result from
                // ConvertFile2PDF means failure and ends the import.
                if (text2 == ".doc" || text2 == ".docx" || text2 == ".jpg" || text2 == ".bmp" || text2 == ".png" || text2 == ".xls" || text2 == ".xlsx")
                {
                    string text9 = base.TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + text2;
                    base.TBContext.FileOpi.Copy(filePath, text9, true);
                    filePath = text9;
                    if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(filePath, text5, false, false, true, true, base.TBContext.ProjectFileInfo.IsAnBiaoQB ? "W005" : "W001", 6000, false, true)))
                    {
                        base.TBContext.FireProcessEnd();
                        return;
                    }
                }
                else if (text2 == ".dwf" || text2 == ".dwg" || text2 == ".pdf")
                {
                    // Drawings and PDFs are stored as they are, so the source path itself serves
                    // as the PDF path.
                    text5 = filePath;
                }
                else
                {
                    // Unsupported formats return here; the finally block still closes the progress
                    // bar.
                    MsgBox.ShowWarning("该格式不被支持，请重新导入");
                    return;
                }
                // The type code derived from the file name decides below whether a watermark is
                // applied.
                string text7 = base.GetFilTypeByFileName(text);
                base.TBContext.FireDoProcess("保存PDF", 80m, "", -1, false);
                this.CurrentName = text3;
                base.SaveToTechPDFFile(text3, text7, text5, selectNodeName, text4);
                // For type "1" files, the project watermark is merged into the saved copy under
                // Tech\ with the GUID as its name.
                if (text7 == "1")
                {
                    string path = this.TBContext.TemplateSavaPath + "Tech\\" + text4;
                    base.TBContext.ProjectFileInfo.MergeWithWater(path, base.TBContext.ProjectFileInfo.CurrentProject.WaterPath, base.TBContext, false);
                }
                // The original, or its temp copy or compressed version, is kept under TechDoc with
                // the same GUID name.
                base.TBContext.ProjectFileInfo.SaveTechDoc(filePath, base.TBContext.TemplateTechDocPath + text4);
                base.ClearPDF();
                // LoadTree looks up this row by TreeName, which clears the red mark on the node.
                string text8 = "insert into TechTreeList1(TreeName,NodeType,FileName,PFDInTree) values(@TreeName,@NodeType,@FileName,@PFDInTree)";
                base.TBContext.ProjectFileInfo.ExecuteNonQuery(text8, (object)new
                {
                    TreeName = selectNodeName,
                    NodeType = text7,
                    FileName = text4,
                    PFDInTree = text3
                });
                this.ShowDGV(selectNodeName);
                // LoadTree rebuilds every node, so the selection is lost; DoEvents lets the new
                // tree update before GetSelectNode finds the node by name again.
                this.LoadTree();
                Application.DoEvents();
                base.GetSelectNode(((TreeView)this.TechTree).Nodes[0], selectNodeName, this.selectNode);
                base.TBContext.FireDoProcess("完成", 100m, "", -1, false);
            }
            catch (Exception ex)
            {
               // Errors are logged without a message to the user, and the finally block then
               // closes the progress bar.
               TorveRex.Bizlogic.Golobal.Log.Error("导入文件失败",ex);
            }
            finally
            {
                // Runs on every path, including the early returns inside the try block.
                base.TBContext.FireProcessEnd();
            }
        }

    }
}
