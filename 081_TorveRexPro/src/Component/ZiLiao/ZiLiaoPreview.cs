/*
 * Previews PDFs produced under TempPath and exports them to a folder the user picks. InitData
 * chooses the mode. In merged mode the tree is hidden and a single merged PDF is shown. Otherwise
 * the tree gets one node per distinct FileKind in dvScanFile whose PDF exists in the split-files
 * subfolder, and selecting a node shows its file. TempPath, and dvScanFile for tree mode, must be
 * set before InitData. Export copies the merged file or every file of the split folder, then opens
 * Explorer. The back button closes the viewer and raises BackHandler.
 */
using TalreNex.Template;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.Pro.Component.ZiLiao
{
    public partial class ZiLiaoPreview : DSkin.Controls.DSkinUserControl
    {
        DataView _dvScanFile;
        string _TempPath;
        /// <summary>
        /// Chooses between merged-file and per-kind modes for both display and export; InitData
        /// sets it.
        /// </summary>
        bool _isMerge = false;

        public DataView dvScanFile
        {
            get { return _dvScanFile; }
            set { _dvScanFile = value; }
        }

        public string TempPath
        {
            get { return _TempPath; }
            set { _TempPath = value; }
        }

        public bool IsMerge
        {
            get { return _isMerge; }
            set { _isMerge = value; }
        }

        public ZiLiaoPreview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call only after TempPath is set, and after dvScanFile when IsMerge is false, since both
        /// pages build their paths from these.
        /// </summary>
        public void InitData(bool IsMerge)
        {
            this.IsMerge = IsMerge;

            if (IsMerge)
            {
                // 显示合并文件
                ShowMergePage();
            }
            else
            {
                ShowTreePage();
            }
        }

        private void ShowMergePage()
        {
            controlHost.Visible = false;

            // For example, TempPath "D:\t" gives "D:\t\合并文件.pdf"; if that file is missing, the
            // viewer is left unchanged and no message is shown.
            var merFilePath = TempPath + "\\合并文件.pdf";
            if (!File.Exists(merFilePath))
            {
                return;
            }
            // 初始化容器
            fileShowCtl.ShowFile(merFilePath, false, "");
        }

        private void ShowTreePage()
        {
            controlHost.Visible = true;
            // 初始化容器
            treeViewType.Nodes.Clear();
            // 选中结点事件
            treeViewType.SelectedNodeChanged += TreeViewType_SelectedNodeChanged;

            // 渲染菜单列表
            var selectPath = this.TempPath + "\\拆卷后文件\\";
            // 根据文件类型分组
            var dataRows = dvScanFile.ToTable(true, new string[] { "FileKind" }).Rows;
            // ToTable(true, "FileKind") keeps only distinct kinds. Three rows of kind "A" and one
            // of "B" give two candidate files, A.pdf and B.pdf.
            foreach (DataRow row in dataRows)
            {
                var filePath = selectPath + row["FileKind"]?.ToString() + ".pdf";
                // 判断当前文件是否存在
                if (!File.Exists(filePath))
                {
                    continue;
                }
                // 构造会话
                var rootSeesion = new DSkin.Controls.DSkinTreeViewNode();
                rootSeesion.Template = typeof(FileTreeNodeTemplate);
                rootSeesion.Text = row["FileKind"].ToString();
                // The full path stored here is what TreeViewType_SelectedNodeChanged reads back to
                // show the file.
                rootSeesion.Tag = filePath;
                // 加入树(默认第一层级)
                this.treeViewType.Nodes.Add(rootSeesion);
            }
            // 默认选中第一个节点
            if (treeViewType.Nodes.Count > 0)
            {
                // If none of the kinds has an existing PDF, the tree stays empty and nothing is
                // selected.
                treeViewType.SelectedNode = treeViewType.Nodes[0];
            }
        }

        /// <summary>
        /// 树节点改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeViewType_SelectedNodeChanged(object sender, EventArgs e)
        {
            DSkin.Controls.DSkinTreeViewNode node = treeViewType.SelectedNode;
            // Depends on every node carrying a path in Tag, which ShowTreePage sets for each node
            // it adds.
            fileShowCtl.ShowFile(node.Tag.ToString(), false, "");

        }

        /// <summary>
        /// Raised by btnBack_Click after the viewer's file is closed, passing on the button's
        /// sender and arguments.
        /// </summary>
        public event EventHandler BackHandler;

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportPDF(IsMerge);
        }

        private void ExportPDF(bool IsMerge)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "选择保存文件目录";
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            String exportPath;
            if (IsMerge)
            {
                var mergeFilePath = TempPath + "\\合并文件.pdf";
                exportPath = folderBrowserDialog.SelectedPath + "\\合并文件.pdf";
                // The overwrite question comes before the source check, so a declined overwrite
                // ends the export without checking the merged file.
                if (File.Exists(exportPath) && !MsgBox.ShowQuestionYesNo("文件已存在，是否覆盖？"))
                {
                    return;
                }
                // Ends the export if the merged file is absent in TempPath; ShowMergePage only skips
                // display in that case.
                if (!File.Exists(mergeFilePath))
                {
                    MsgBox.ShowInformation("合并文件不存在");
                    return;
                }
                File.Copy(mergeFilePath, exportPath, true);
            }
            else
            {
                // The copies go into a "拆卷后文件" subfolder of the chosen folder, and that subfolder
                // is prepared before the source folder is checked.
                exportPath = folderBrowserDialog.SelectedPath + "\\拆卷后文件";
                // 创建文件夹
                DirectoryOpi.Exists(exportPath, true);
                // 获取文件列表
                if (!System.IO.Directory.Exists(TempPath + "\\拆卷后文件"))
                {
                    MsgBox.ShowInformation("拆卷后文件不存在");
                    return;
                }
                String[] files = System.IO.Directory.GetFiles(TempPath + "\\拆卷后文件");

                // Becomes true once any file is copied. If none is copied, because every overwrite
                // was declined, every copy failed or the folder was empty, the method returns
                // without the success message or Explorer.
                bool Isok = false;
                // 复制每个文件到目标目录
                foreach (string file in files)
                {
                    string fileName = System.IO.Path.GetFileName(file);
                    string destFile = System.IO.Path.Combine(exportPath, fileName);
                    try
                    {
                        if (File.Exists(destFile))
                        {
                            if (MsgBox.ShowQuestionYesNo("检测到" + fileName + "已存在，是否覆盖？"))
                            {
                                System.IO.File.Copy(file, destFile, true);
                                Isok = true;
                            }
                        }
                        else
                        {
                            System.IO.File.Copy(file, destFile, true);
                            Isok = true;
                        }
                    }
                    catch
                    {
                        // A failed copy is reported for that file only, and the loop continues
                        // with the next file.
                        MsgBox.ShowInformation("文件" + fileName + "已被打开或者已存在，请预先关闭文件或检查是否拥有访问权限");
                    }
                }

                if (!Isok)
                {
                    return;
                }
            }
            MsgBox.ShowOK("成功导出至" + exportPath);
            // The /select target is the merged file in merged mode and the export subfolder
            // otherwise.
            System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + exportPath);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // The viewer is closed before BackHandler is raised, so the host reacts only after the
            // preview is shut.
            fileShowCtl.CloseFile();
            this.BackHandler?.Invoke(sender, e);
        }

        private void treeViewType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
                // Marks Backspace as handled so the tree does not process that key.
                e.Handled = true;
            }
        }
    }
}
