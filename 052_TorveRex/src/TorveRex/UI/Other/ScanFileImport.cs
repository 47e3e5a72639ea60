/*
 * Presents a two-pane dialog. The left tree has one node per code in TBContext.BasicDB.ZiZhiCodes,
 * plus one child per distinct fileId of zb_scanfile_content when ScanFileUploadMultipleImport is
 * on, and the right pane hosts a ScanFileUpload for the selected node. Selecting a node asks the
 * previous ScanFileUpload in oldFrm to close, builds a new one from the node's Tag
 * ("code*fileId"), then recomputes every node's finished marker from zb_scanfile_content joined to
 * zb_scanfile_fileselect. ShowLoad must run first; its selection raises AfterSelect, which opens
 * the first pane. OnCheckState reports whether every code counts as finished.
 */
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using AlvorioWinLib.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.UI.Other
{
    /// <summary>
    /// 工具栏扫描文件上传
    /// </summary>
    [TBUI("-188")]
    public class ScanFileImport : BaseForm
    {
        #region 局部变量

        /// <summary>
        /// Node that was selected when the last AfterSelect finished; LoadScanFileForm assigns it,
        /// or its first child, back to SelectedNode after a rebuild.
        /// </summary>
        private EpTreeViewNode lastSelectNode = null;

        /// <summary>
        /// 上次打开的子窗体
        /// </summary>
        public BaseForm oldFrm;

        #endregion

        /// <summary>
        /// Holds only the ToolTip, which Dispose releases.
        /// </summary>
        private IContainer components;
        private DSkin.Controls.DSkinSplitContainer splitContainer;
        private DSkin.Controls.DSkinPanel panContent;
        private ToolTip toolTip;
        private DSkin.Controls.ControlHost controlHost;
        /// <summary>
        /// Each node's Tag is "code*" for a code node or "code*fileId" for a file node; ShowItem
        /// and ResetTBFileFormStatus read index 1 of the '*' split, so the '*' must be present.
        /// </summary>
        private EpTreeView ScanFileFormTree;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ScanFileImport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体显示，加载树并选中第一个节点
        /// </summary>
        public override void ShowLoad()
        {
            // Skips database access when hosted by the designer.
            if (this.DesignMode)
            {
                return;
            }
            LoadScanFileForm();
            //打开树节点第一个子节点
            if (ScanFileFormTree.Nodes.Count > 0)
            {
                ScanFileFormTree.Nodes[0].EnsureVisible();
                // The first child is preferred so the pane opens on a file when the first code has
                // files; assigning SelectedNode raises AfterSelect, which opens the pane.
                if (ScanFileFormTree.Nodes[0].Nodes.Count == 0)
                {
                    ScanFileFormTree.SelectedNode = ScanFileFormTree.Nodes[0];
                }
                else
                {
                    ScanFileFormTree.SelectedNode = ScanFileFormTree.Nodes[0].Nodes[0];
                }
            }
        }

        /// <summary>
        /// 加载节点 对应的文件
        /// </summary>
        public void LoadScanFileForm()
        {
            // Clearing drops every node and its Process state; statuses are recomputed below from
            // the database.
            ScanFileFormTree.Nodes.Clear();

            foreach (string zizhicode in ComFunction.GetSplitList(TBContext.BasicDB.ZiZhiCodes, ';'))
            {
                // Empty entries of the ';'-separated setting are skipped, so no node has a blank
                // code.
                if (string.IsNullOrEmpty(zizhicode))
                {
                    continue;
                }
                EpTreeViewNode ziZhiTN = new EpTreeViewNode();
                ziZhiTN.Text = TBContext.ProjectFileInfo.GetZiZhiNameByCode(zizhicode);
                // A '*' with nothing after it marks a code node: splitting "A01*" gives "A01" and
                // "", which selects the whole-code check.
                ziZhiTN.Tag = zizhicode + "*";
                ziZhiTN.Process = IsCurrentZiZhiFinish(zizhicode) ? EpTreeNodeProcessType.Finish : EpTreeNodeProcessType.Normal;
                ScanFileFormTree.Nodes.Add(ziZhiTN);

                // 多次导入扫描文件
                if (TBContext.BasicDB.ScanFileUploadMultipleImport)
                {
                    //不需要判断是否导入过 只要没有导入 都可以进入下次导入  
                    EmptyOldData(zizhicode);

                    // EmptyOldData runs just before this query, so if it truncates the table, this
                    // query returns no rows and the code node gets no children.
                    DataView dvScanFile = this.TBContext.ProjectFileInfo.ExecuteDataView("select guid,filename,fileId from zb_scanfile_content where catalogguid=@catalogguid", new { catalogguid = zizhicode });
                    List<string> fileGuidList = GetFileGuidList(dvScanFile);
                    foreach (string fileGuid in fileGuidList)
                    {
                        // Filtering to one fileId lets row 0 supply the file name; when several
                        // content rows share a fileId, the first filtered row names the node.
                        dvScanFile.RowFilter = "fileId='"+ fileGuid + "'";
                        EpTreeViewNode itemNode = new EpTreeViewNode();
                        itemNode.Text = dvScanFile[0]["filename"].ToString();
                        itemNode.Tag = zizhicode + "*" + dvScanFile[0]["fileId"]?.ToString();
                        itemNode.Process = IsCurrentNodeFinish(zizhicode, dvScanFile[0]["fileId"].ToString()) ? EpTreeNodeProcessType.Finish : EpTreeNodeProcessType.Normal;
                        ziZhiTN.Nodes.Add(itemNode);
                    }
                }
            }
            ScanFileFormTree.ExpandAll();
            // Restoring the remembered node raises AfterSelect again, so a rebuild triggered by an
            // import reopens a pane.
            if (lastSelectNode != null)
            {
                if (lastSelectNode.Nodes.Count == 0)
                {
                    ScanFileFormTree.SelectedNode = lastSelectNode;
                }
                else
                {
                    ScanFileFormTree.SelectedNode = lastSelectNode.Nodes[0];
                }
            }
        }

        /// <summary>
        /// 删除子级原有的数据
        /// </summary>
        /// <param name="curZiZhiCode"></param>
        private void EmptyOldData(string curZiZhiCode)
        {
            // Repeats the caller's check, so the method does nothing outside multiple-import mode.
            if (!TBContext.BasicDB.ScanFileUploadMultipleImport)
            {
                return;
            }
            //需要判断文件是否存在
            if (!System.IO.File.Exists(TBContext.IntelligentPath + curZiZhiCode + $@"\gg.pdf"))
            {
                return;
            }
            // Cleanup runs only when gg.pdf exists in this code's folder under IntelligentPath,
            // yet the whole IntelligentPath is passed to TruncateDirPath.
            DirectoryOpi.TruncateDirPath(TBContext.IntelligentPath, true);
            // TRUNCATE has no WHERE clause, so content rows of every code are removed, not only
            // those of curZiZhiCode.
            this.TBContext.ProjectFileInfo.ExecuteNonQuery("TRUNCATE TABLE zb_scanfile_content", null);
        }

        /// <summary>
        /// 获取节点
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        private List<string> GetFileGuidList(DataView dv)
        {
            // Reads fileId from each row the view exposes, so an active RowFilter limits the
            // result. Rows A, B, A give [A, B], and an empty view gives an empty list.
            List<string> fileGuidList = new List<string>();
            foreach (DataRowView drv in dv)
            {
                fileGuidList.Add(drv["fileId"].ToString());
            }
            fileGuidList = fileGuidList.Distinct().ToList();
            return fileGuidList;
        }

        /// <summary>
        /// 判断节点的文件是否全部导入
        /// </summary>
        /// <param name="ziZhiCode"></param>
        /// <param name="fileGuid"></param>
        /// <returns></returns>
        private bool IsCurrentNodeFinish(string ziZhiCode,string fileGuid)
        {
            // The WHERE test on b.fileid discards the NULL rows the LEFT JOIN adds. A file counts
            // as finished when any content row of the code has a fileselect row whose fileid
            // equals fileGuid.
            string sql = @"SELECT *
             FROM zb_scanfile_content AS a
              LEFT JOIN zb_scanfile_fileselect AS b ON a.guid = b.scanfielguid
             WHERE a.catalogguid = @ZiZhiCode AND b.fileid =@fileId";
            DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView(sql, new { ZiZhiCode = ziZhiCode, fileId = fileGuid });
            return dv.Count > 0;
        }

        /// <summary>
        /// 判断子级子类所有的文件是否全部导入
        /// </summary>
        /// <param name="ziZhiCode"></param>
        /// <returns></returns>
        private bool IsCurrentZiZhiFinish(string ziZhiCode)
        {
            // With no filter on b, the LEFT JOIN keeps every content row, so this count only tests
            // whether the code has content rows at all.
            string sql = @"SELECT *
             FROM zb_scanfile_content AS a
              LEFT JOIN zb_scanfile_fileselect AS b ON a.guid = b.scanfielguid
             WHERE a.catalogguid = @ZiZhiCode ";
            DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView(sql, new { ZiZhiCode = ziZhiCode });
            if (dv.Count == 0)
            {
                //没有数据返回false
                return false;
            }

            // In single-import mode any content row is enough, even one with no selection.
            if (!TBContext.BasicDB.ScanFileUploadMultipleImport)
            {
                //不是多个文件上传，那就是全部为true
                return true;
            }
            //如果是多次导入,那么下面的所有文件都导入 才是true
            dv = this.TBContext.ProjectFileInfo.ExecuteDataView("SELECT guid,filename,fileId FROM zb_scanfile_content where catalogguid=@catalogguid", new { catalogguid = ziZhiCode });
            // Every distinct fileId must pass IsCurrentNodeFinish: with fileIds A and B where only
            // A has a selection, B makes this return false.
            List<string> fileGuidList = GetFileGuidList(dv);
            foreach (string fileGuid in fileGuidList)
            {
                //每个文件都需要有对应的文件选择记录
                if (!IsCurrentNodeFinish(ziZhiCode, fileGuid))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 判断所有的节点是否完全导入
        /// </summary>
        /// <returns></returns>
        private bool IsAllNodesFinish()
        {
            // No codes gives true. Entries are not filtered for emptiness here as they are in
            // LoadScanFileForm, and the first unfinished entry returns false.
            foreach (string zizhicode in ComFunction.GetSplitList(TBContext.BasicDB.ZiZhiCodes, ';'))
            {
                if (!IsCurrentZiZhiFinish(zizhicode))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// TreeView节点选择
        /// </summary>
        private void TBFileFormTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (ScanFileFormTree.SelectedNode == null || ScanFileFormTree.SelectedNode.Tag.ToString() == "")
                return;
            // Disabling blocks further selections while the old pane closes and the new one loads;
            // finally re-enables it.
            ScanFileFormTree.Enabled = false;
            try
            {
                ShowItem((EpTreeViewNode)ScanFileFormTree.SelectedNode);
            }
            catch (Exception ex)
            {
                // Errors are logged and shown rather than rethrown, so the dialog stays usable
                // after a failed load.
                Golobal.Log.Error("TorveRex.UI.Other.ExportLib.ZainTDHDFiles.TBFileFormTree_AfterSelect", ex);
                MsgBox.ShowError(ex.Message);
            }
            finally
            {
                if (null != ScanFileFormTree && !ScanFileFormTree.IsDisposed)
                {
                    // Statuses are recomputed after every selection, even a refused or failed one,
                    // so markers reflect imports done in the pane just left.
                    ResetTBFileFormStatus();
                    lastSelectNode = (EpTreeViewNode)ScanFileFormTree.SelectedNode;
                    ScanFileFormTree.Enabled = true;
                }
            }
        }
        /// <summary>
        /// 设置导入进度
        /// </summary>
        private void ResetTBFileFormStatus()
        {
            foreach (EpTreeViewNode node in ScanFileFormTree.AllNodes)
            {
                // "A01*f1" gives code "A01" and fileGuid "f1"; "A01*" gives an empty fileGuid.
                // Each node costs at least one query, and a code node in multiple-import mode also
                // costs one per fileId.
                string zizhicode = node.Tag.ToString().Split('*')[0];
                string fileGuid = node.Tag.ToString().Split('*')[1];
                //fileGuid 为空 是资质节点 下面没有子节点
                bool isFinish = string.IsNullOrEmpty(fileGuid) ? IsCurrentZiZhiFinish(zizhicode) : IsCurrentNodeFinish(zizhicode, fileGuid);
                node.Process = isFinish ? EpTreeNodeProcessType.Finish : EpTreeNodeProcessType.Normal;
            }
            // The tree is owner-drawn, so Invalidate forces a repaint that shows the new Process
            // markers.
            ScanFileFormTree.Invalidate();
        }

        /// <summary>
        /// Returns false when the old pane refuses to close or the new one's OnPrepareOpen fails;
        /// AfterSelect ignores the result.
        /// </summary>
        private bool ShowItem(EpTreeViewNode item)
        {
            Control c;
            //如果旧页面操作时内容有了变化则确定一下用户是否需要保存 
            if (this.oldFrm != null)
            {
                if (!this.oldFrm.OnPrepareClose())//关闭旧页面
                {
                    return false;
                }
                oldFrm.ControlDispose();    //释放它，防止它产生的定时、线程、带走其他资源
            }
            string zizhicode = item.Tag.ToString().Split('*')[0];
            string fileGuid = item.Tag.ToString().Split('*')[1];

            ScanFileUpload frm = new ScanFileUpload();
            frm.frmHomeBase = this.frmHomeBase;
            // oldFrm is set before OnPrepareOpen, so even a form whose pre-open fails is the one
            // asked to close on the next selection.
            this.oldFrm = frm;
            frm.TBContext = this.TBContext;
            // A file node passes its parent code node's text; a code node passes its own.
            frm.OpenNodeName = ScanFileFormTree.SelectedNode.Parent != null ? ScanFileFormTree.SelectedNode.Parent.Text : item.Text;
            frm.DisplayType = this.DisplayType;
            frm.FileCatalog = zizhicode;
            frm.FileGuid = fileGuid;
            //加载时 辅助显示整本 或添加的内容
            if (TBContext.BasicDB.ScanFileUploadMultipleImport)
            {
                frm.FileName = item.Text;
                // Only in multiple-import mode does a finished import rebuild the tree through
                // Frm_FileImportedHander.
                frm.FileImportedHander += Frm_FileImportedHander;
            }
            //加载子窗体
            if (frm.OnPrepareOpen() == false)//预打开 
            {
                return false;
            }
            // The child's panel, not the form, is hosted; clearing first leaves exactly one pane,
            // and ShowLoad runs after it is attached.
            c = frm.GetMailPanel();
            panContent.Controls.Clear();
            panContent.Controls.Add(c);   //frm之right
            frm.ShowLoad();
            return true;
        }

        /// <summary>
        /// 导入完一个后 要刷新整个树
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frm_FileImportedHander(object sender, EventArgs e)
        {
            // Rebuilding reruns EmptyOldData for each code, re-evaluates all statuses and restores
            // lastSelectNode.
            LoadScanFileForm();
        }

        /// <summary>
        /// 子窗口关闭可调用窗口中函数
        /// </summary>
        /// <returns></returns>
        public override bool OnPrepareClose()
        {
            // The open pane decides first; the base check runs only if the pane agrees.
            if (this.oldFrm != null)
            {
                // If the pane refuses to close, the dialog stays open.
                if (!this.oldFrm.OnPrepareClose())
                {
                    return false;
                }
            }
            return base.OnPrepareClose();
        }

        /// <summary>
        /// 释放子窗体
        /// </summary>
        public override void ControlDispose()
        {
            if (this.oldFrm != null)
            {
                this.oldFrm.ControlDispose();
            }
            // The child pane is released first, then controlHost, which contains the splitter, the
            // tree and the content panel.
            this.controlHost.Dispose();
        }

        /// <summary>
        /// 判断用户是否全部上传 才可关闭对话框
        /// </summary>
        /// <returns></returns>
        public override bool OnCheckState()
        {
            // Runs the full status queries for all codes on each call.
            return IsAllNodesFinish();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the tree in a fixed 240-pixel left panel and panContent in the right panel that
        /// fills the rest, and wires AfterSelect; the tree is owner-drawn with 40-pixel rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScanFileImport));
            this.splitContainer = new DSkin.Controls.DSkinSplitContainer();
            this.ScanFileFormTree = new EpTreeView();
            this.panContent = new DSkin.Controls.DSkinPanel();
            this.controlHost = new DSkin.Controls.ControlHost();
            this.toolTip = new ToolTip(this.components);
            this.mainPanel.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.controlHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new Size(813, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.controlHost);
            this.mainPanel.Size = new Size(813, 450);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // splitContainer
            // 
            this.splitContainer.ArroColor = Color.Empty;
            this.splitContainer.ArroHoverColor = Color.Empty;
            this.splitContainer.BackColor = Color.White;
            this.splitContainer.CollapsePanel = DSkin.Controls.CollapsePanel.None;
            this.splitContainer.Cursor = Cursors.Default;
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.FixedPanel = FixedPanel.Panel1;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.LineBack = Color.FromArgb(224, 224, 224);
            this.splitContainer.LineBack2 = Color.FromArgb(224, 224, 224);
            this.splitContainer.Location = new Point(0, 0);
            this.splitContainer.Margin = new Padding(0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.ScanFileFormTree);
            this.splitContainer.Panel1MinSize = 240;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.panContent);
            this.splitContainer.Size = new Size(813, 450);
            this.splitContainer.SplitterDistance = 240;
            this.splitContainer.SplitterWidth = 1;
            this.splitContainer.TabIndex = 0;
            // 
            // ScanFileFormTree
            // 
            this.ScanFileFormTree.BackColor = Color.White;
            this.ScanFileFormTree.BorderStyle = BorderStyle.None;
            this.ScanFileFormTree.Dock = DockStyle.Fill;
            this.ScanFileFormTree.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.ScanFileFormTree.FullRowSelect = true;
            this.ScanFileFormTree.HideSelection = false;
            this.ScanFileFormTree.HotTracking = true;
            this.ScanFileFormTree.ImageIndex = 0;
            this.ScanFileFormTree.ItemHeight = 40;
            this.ScanFileFormTree.Location = new Point(0, 0);
            this.ScanFileFormTree.Name = "ScanFileFormTree";
            this.ScanFileFormTree.SelectedImageIndex = 0;
            this.ScanFileFormTree.ShowLines = false;
            this.ScanFileFormTree.ShowNodeToolTips = true;
            this.ScanFileFormTree.Size = new Size(240, 450);
            this.ScanFileFormTree.TabIndex = 0;
            this.ScanFileFormTree.AfterSelect += new TreeViewEventHandler(this.TBFileFormTree_AfterSelect);
            // 
            // panContent
            // 
            this.panContent.BackColor = Color.Transparent;
            this.panContent.Dock = DockStyle.Fill;
            this.panContent.Location = new Point(0, 0);
            this.panContent.Margin = new Padding(0);
            this.panContent.Name = "panContent";
            this.panContent.RightBottom = ((Image)(resources.GetObject("panContent.RightBottom")));
            this.panContent.Size = new Size(572, 450);
            this.panContent.TabIndex = 2;
            // 
            // controlHost
            // 
            this.controlHost.Controls.Add(this.splitContainer);
            this.controlHost.Dock = DockStyle.Fill;
            this.controlHost.Location = new Point(0, 0);
            this.controlHost.Margin = new Padding(0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new Size(813, 450);
            this.controlHost.TabIndex = 4;
            this.controlHost.Text = "controlHost";
            this.controlHost.TransparencyKey = Color.Empty;
            // 
            // ScanFileImport
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(813, 498);
            this.CloseBox.Size = new Size(45, 45);
            this.Name = "ScanFileImport";
            this.Text = "ScanFileImport";
            this.mainPanel.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
