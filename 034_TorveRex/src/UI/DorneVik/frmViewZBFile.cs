/*
 * Shows a project's tender and clarification files as a tree grouped by round, and offers toolbar
 * actions that export and import bill-of-quantities files. ShowLoad builds one top-level node per
 * round, from the highest ZBDYTimes down to 0. Each round gets basic-info, evaluation-method,
 * document and drawing child nodes, and ShowLoad shows or hides toolbar buttons from the current
 * project's flags and template code. The import action opens frmQDNew and then calls ShowLoad
 * again, so ShowLoad must tolerate repeat calls. The Excel export either writes stored rows into a
 * folder, checked by IsInsideFolder, or extracts a zip embedded in a stored XML file.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TorveRex.BaseFormBLL;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.global;
using LorroLin;
using AlvorioWinLib.Common;
using System.IO;
using System.Diagnostics;
using TorveRex.Bizlogic.service;
using Alvorio.Data;
using System.Xml;
using TorveRex.Bizlogic.Entity;
using Alvorio.ZTB.Core;

namespace TorveRex.UI.DorneVik
{
    [TBUI("-104", true)]
    public class frmViewZBFile : LorroLin.frmViewZBFile
    {
        /// <summary>
        /// Set to 1 once the "导出清单Excel" button has been added, so that a later ShowLoad call
        /// (after an import) does not append a second copy of the button and its click handler.
        /// </summary>
        private int flagExcel = 0;
        /// <summary>
        /// Same guard as flagExcel, but for the "导入清单招标(答疑)文件" button added for XMType "2".
        /// </summary>
        private int flagQD = 0;
        /// <summary>
        /// Rebuilds the tree from scratch on every call. Button visibility only ever moves to
        /// hidden here: nothing in this method sets Visible back to true, so a button hidden by one
        /// call stays hidden in later calls.
        /// </summary>
        public override void ShowLoad()
        {
            if (!TBContext.CanExpQD)
            {
                toolbtnExpQD.Visible = false;
                this.toolStripSeparator2.Visible = false;
            }
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                toolbtnExpQD.Visible = false;
                this.toolStripSeparator2.Visible = false;
                toolbtnImportDY.Visible = false;
                this.toolStripSeparator1.Visible = false;
            }
            // The technology export button is shown only when TechTreeList has at least one row at
            // NodeDepth 2.
            int n = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TechTreeList where   NodeDepth=2");
            if (n == 0)
            {
                toolbtnExpTech.Visible = false;
                this.toolStripSeparator3.Visible = false;
            }
            tvZBFile.Nodes.Clear();
            // D is the newest round number, and the loop below counts down from it. For example, D
            // = 2 adds top-level nodes for rounds 2, 1 and 0, in that order, so the newest round
            // appears first.
            int D = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            // If round 0 already holds a file of type 107, the round-0 node is labelled "答疑文件"
            // instead of the tender or qualification label chosen just above it.
            bool isDY = TBContext.ProjectFileInfo.ExecuteToInt("SELECT count(*) from tbfiles where filetype=107 and zbdytimes=0") > 0;
            for (int i = D; i >= 0; i--)
            {
                string sDY1 = "";
                // 招标文件
                if (i == 0)
                {
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    {
                        sDY1 = "资格审查文件";
                    }
                    else
                        sDY1 = "招标文件";
                    if (isDY)
                        sDY1 = "答疑文件";
                }
                else
                    sDY1 = "答疑文件（第" + i + "次）";
                TreeNode nDY = tvZBFile.Nodes.Add(sDY1);
                nDY.ImageIndex = 0;
                // The round number is kept in Tag so later code can tell which round a top-level
                // node stands for.
                nDY.Tag = i;
                TreeNode nRoot = new TreeNode()
                {
                    Text = TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 ? "项目基本信息" : "招标基本信息",
                    Tag = "ProjectInfor★★" + i,
                    ImageIndex = 1,
                    SelectedImageIndex = 1
                };
                nDY.Nodes.Add(nRoot);
                if (TBContext.ProjectFileInfo.CurrentProject.XMType != "6" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSCS2")
                {
                    TreeNode nPBBF = new TreeNode()
                    {
                        Text = "评标办法",
                        ImageIndex = 1,
                        SelectedImageIndex = 1,
                        Tag = "PBBF★PBZB.xml★" + i
                    };
                    nDY.Nodes.Add(nPBBF);
                }
                // Type "199" is tried first. Type "105" is used only when "199" returns null or an
                // empty array for this round.
                var content = TBContext.ProjectFileInfo.GetFileByFileType("199", i);
                if (content == null || content.Length == 0)
                {
                    content = TBContext.ProjectFileInfo.GetFileByFileType("105", i);
                }

                ZBFileInfo zbFileInfo = ZBFileInfo.CreateInstance(TBContext.Area, "");
                DataView dvZB1 = zbFileInfo.GetZBFileTenderFromPBZB(content);
                foreach (DataRowView drv in dvZB1)
                {
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSCS2")
                    {
                        if (drv["RealName"].Equals("清单总说明"))
                        {
                            continue;
                        }
                    }
                    TreeNode nFile = new TreeNode();
                    string sFilename1 = drv["filename"].ToString();
                    // XML and Excel entries are left out of the tree; only other document types
                    // become nodes.
                    if (sFilename1.ToLower().EndsWith(".xml")||sFilename1.ToLower().EndsWith(".xls")||sFilename1.ToLower().EndsWith(".xlsx"))
                        continue;
                    // Only the text after the last dot is removed, so "Tender.v2.doc" is shown as
                    // "Tender.v2".
                    if (sFilename1.Contains(".")) sFilename1 = sFilename1.Substring(0, sFilename1.LastIndexOf("."));
                    string sRealName = drv["Realname"].ToString();
                    if (sRealName.Contains(".")) sRealName = sRealName.Substring(0, sRealName.LastIndexOf("."));
                    nFile.Text = sFilename1;
                    nFile.Tag = "TbFiles★" + drv["Realname"].ToString() + "★" + i;
                    nFile.ImageIndex = 1;
                    nFile.SelectedImageIndex = 1;
                    nDY.Nodes.Add(nFile);
                }
                DataView dvTZ1 = TBContext.ProjectFileInfo.ExecuteDataView("select * from CADFile");
                // The filter is used only to test whether any depth-2 drawing row exists for round
                // i. It is cleared again before BindTuZhiTree, which receives the full view
                // together with the round number.
                dvTZ1.RowFilter = "NodeDepth=2 and ZBDYTimes='" + i + "'";
                if (dvTZ1.Count > 0)
                {
                    TreeNode nroot = nDY.Nodes.Add("设计图纸");
                    nroot.ImageIndex = 1;
                    nroot.SelectedImageIndex = 1;
                    dvTZ1.RowFilter = "";
                    BindTuZhiTree(dvTZ1, nroot, i);
                }
                tvZBFile.ExpandAll();
                // Nodes[0] is the first top-level node added, which is the newest round, and its
                // first child is the basic-info node. This runs inside the round loop, so it is
                // set again on each pass.
                tvZBFile.SelectedNode = this.tvZBFile.Nodes[0].Nodes[0];
                //隐藏工具栏
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHS" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSFJ" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZHPG" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSLH" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSJTAQ")
                {
                    toolStrip1.Visible = false;
                }
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSCS2")
                {
                    // Removes any toolbar button whose text is "导入答疑文件" when the template is
                    // JXGL-ZGHSCS2.
                    for (int j = 0; j < toolStrip1.Items.Count; j++)
                    {
                        if (toolStrip1.Items[j] is ToolStripButton)
                        {
                            ToolStripButton toolbtnImportStand = toolStrip1.Items[j] as ToolStripButton;
                            if (toolbtnImportStand.Text == "导入答疑文件")
                            {
                                toolStrip1.Items.RemoveAt(j);
                            }
                        }
                    }
                }

            }

            // XMType "4" hides the list export. Types "2" and "3" instead get an extra Excel
            // export button, added at most once through flagExcel.
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "4")
            {
                toolbtnExpQD.Visible = false;
                this.toolStripSeparator2.Visible = false;
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2" || TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                if (flagExcel == 0)
                {
                    ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
                    ToolStripButton toolStripButton = new ToolStripButton();
                    toolStripButton.Text = "导出清单Excel";
                    toolStripButton.Click += new EventHandler(toolbtnExpExcel_Click);
                    this.toolStrip1.Items.Add(toolStripSeparator);
                    this.toolStrip1.Items.Add(toolStripButton);
                }
                flagExcel =1;


            }
            if (!TBContext.IsNoZGYS)
            {
                toolbtnExpQD.Visible = false;
            }
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                toolbtnImportDY.Visible = false;
            }
            // For XMType "2" (except template JXGL-ZGHSCS2), the usual clarification import is
            // hidden. It is replaced by a bill-of-quantities import button, but only if the last
            // toolbar item is not already that button and flagQD is still 0.
            if (TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("2") && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSCS2")
            {
                toolbtnImportDY.Visible = false;
                if (toolStrip1.Items[toolStrip1.Items.Count - 1].Text != "导入清单招标(答疑)文件")
                {
                    if (flagQD == 0)
                    {
                        ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
                        ToolStripButton toolStripButton = new ToolStripButton();
                        toolStripButton.Text = "导入清单招标(答疑)文件";
                        toolStripButton.Click += new EventHandler(toolbtnImportQDDY_Click);
                        this.toolStrip1.Items.Add(toolStripSeparator);
                        this.toolStrip1.Items.Add(toolStripButton);
                    }
                    flagQD = 1;
                }
            }
        }



        protected void toolbtnImportQDDY_Click(object sender, EventArgs e)
        {
            InsertQDZBFile();
        }
        /// <summary>
        /// Does nothing unless BasicDB has a non-empty QDZBFileExt and the template filter allows
        /// it. Under template JXGLZB, it also stops once a priced bill file has already been
        /// stored.
        /// </summary>
        public virtual void InsertQDZBFile()
        {
            if (!string.IsNullOrEmpty(BasicDB.Instance.QDZBFileExt) && TBContext.ProjectFileInfo.FilterByTemplate4InsertQDZBFile())
            {
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGLZB")
                {
                    var content2 = TBContext.ProjectFileInfo.GetFileByFileName("标价的工程量清单");
                    if (content2 != null && content2.Length > 0)
                    {
                        MsgBox.ShowWarning("工程量清单文件已导入！");
                        return;
                    }

                }
                if (MsgBox.ShowQuestion("导入清单招标(答疑)文件？"))
                {
                    frmQDNew fm = new frmQDNew();
                    fm.TBContext = TBContext;
                    fm.StartPosition = FormStartPosition.CenterParent;
                    fm.ShowDialog();
                    fm.DialogResult = DialogResult.OK;
                    // Reloads the tree so that files imported by the dialog show up. The two flags
                    // keep this reload from duplicating toolbar buttons.
                    ShowLoad();
                }
            }
        }
        private void toolbtnExpExcel_Click(object sender, EventArgs e)
        {
            // Chooses between two exports. The first writes every stored type-12 row as a file.
            // The second extracts a zip carried inside the stored type-99 XML.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSCS2" || TBContext.BasicDB.XSDCheckArea.Equals("0"))
            {
                FolderBrowserDialog openFileDialog1 = new FolderBrowserDialog();
                openFileDialog1.Description = "请选择您要导出清单文件的位置：";
                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                    return;
                string DirectoryName = openFileDialog1.SelectedPath + "\\" + TBContext.ProjectFileInfo.CurrentProject.XiangMuMC;
                DirectoryInfo diQD = new DirectoryInfo(openFileDialog1.SelectedPath + "\\" + TBContext.ProjectFileInfo.CurrentProject.XiangMuMC);
                // Creating a folder that already exists is harmless, so repeated exports into the
                // same place work.
                diQD.Create();

                // Rows are read oldest round first; if two rounds hold the same file name, the
                // later write in this loop (a newer round) overwrites the older one on disk.
                DataView dvQD = TBContext.ProjectFileInfo.ExecuteDataView("select BinFile,RealName,FileName from TBFiles where FileType= 12  order by ZBDYTimes asc");
                if (dvQD.Count == 0)
                {
                    MsgBox.ShowWarning("清单文件不存在");
                    return;
                }
                for (int i = 0; i < dvQD.Count; i++)
                {
                    string FileName = Convert.ToString(dvQD[i]["FileName"]);
                    byte[] content = dvQD[i]["BinFile"] as byte[];
                    string FilePath = DirectoryName + "\\" + FileName;
                    // A stored FileName that resolves outside the project folder, for example one
                    // containing "..\", is skipped rather than written.
                    if (!IsInsideFolder(DirectoryName, FilePath))
                        continue;
                    File.WriteAllBytes(FilePath, content);
                }
                MsgBox.ShowInformation("Excel导出成功，保存在：" + openFileDialog1.SelectedPath);
                Process.Start("Explorer", openFileDialog1.SelectedPath + "\\" + TBContext.ProjectFileInfo.CurrentProject.XiangMuMC);
            }
            else
            {
                FolderBrowserDialog openFileDialog1 = new FolderBrowserDialog();
                openFileDialog1.Description = "请选择您要导出清单文件的位置：";
                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                    return;
                string sFileName = "";
                // sFileName receives the stored name of the type-99 file. A null result ends the
                // export before any temporary file is created.
                byte[] content = TBContext.ProjectFileInfo.GetFileByFileType("99", out sFileName);
                if (content == null)
                {
                    MsgBox.ShowWarning("清单文件不存在");
                    return;
                }
                // The ".xml" text is replaced with the configured extension, then any directory
                // part is dropped. For example, "dir\a.xml" with filter "xyz" becomes "a.xyz".
                sFileName = Path.GetFileName(sFileName.Replace(".xml", "." + TBContext.BasicDB.EconZBFileFilter));

                // The bytes are written to the template folder only so that XmlDocument can load
                // them from a path. The copy is deleted at the end of this branch.
                string FilePath = TBContext.GetTemplatePath() + "\\" + sFileName;
                File.WriteAllBytes(FilePath, content);
                string SaveFileName = openFileDialog1.SelectedPath + "\\" + TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + "清单Excel.zip";
                XmlDocument XD1 = new XmlDocument();
                // With no resolver, loading does not fetch DTDs or external entities that the
                // stored XML might reference.
                XD1.XmlResolver = null;
                XD1.Load(FilePath);
                XmlNode node = XD1.SelectSingleNode("/XiangMuInfo/JingJiBiao/Qdfj");
                // The zip is decoded only when a Qdfj element with a BinFile attribute exists. The
                // bytes are read from the first Qdfj element matched on the line above.
                XmlNode nodefj = XD1.SelectSingleNode("/XiangMuInfo/JingJiBiao/Qdfj[@BinFile]");
                content = null;
                if (nodefj != null)
                {
                    content = Convert.FromBase64String(node.Attributes["BinFile"].Value);
                    // An existing zip of the same name is overwritten only after the user
                    // confirms. If the user declines, nothing is written and no message is shown.
                    if (!File.Exists(SaveFileName) || MsgBox.ShowQuestionOKCancel("该文件已经存在，是否覆盖？"))
                    {
                        File.WriteAllBytes(SaveFileName, content);
                        MsgBox.ShowInformation("Excel导出成功，保存在：" + openFileDialog1.SelectedPath);
                        Process.Start("Explorer", openFileDialog1.SelectedPath);
                    }
                }
                else
                {
                    // When no embedded zip exists and XSDCheckArea is not "0", the user is sent
                    // straight to the import dialog, and the tree is then reloaded.
                    if (TBContext.BasicDB.XSDCheckArea.Equals("0"))
                    {
                        MsgBox.ShowInformation("无法生成Excel");
                    }
                    else
                    {
                        MsgBox.ShowInformation("您还未导入清单，无法生成Excel");

                        frmQDNew fm = new frmQDNew();
                        fm.TBContext = TBContext;
                        fm.StartPosition = FormStartPosition.CenterParent;
                        fm.ShowDialog();
                        fm.DialogResult = DialogResult.OK;
                        ShowLoad();
                    }
                }
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }
            }
        }

        /// <summary>
        /// Compares full paths without regard to case, after adding one trailing separator to the
        /// folder. For example, folder "C:\out\P" becomes "C:\out\P\", so "C:\out\P2\a.xls" is
        /// rejected even though its text starts with "C:\out\P".
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string baseFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
    }
}
