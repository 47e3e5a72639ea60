/*
 * Runs a batch-signing window. Imported Word or PDF files are copied into a per-window temp
 * folder, with Word files converted to PDF first, and each file is listed as a child of one root
 * tree node. Selecting a node loads its temp PDF into the embedded viewer. Batch or smart signing
 * walks every child node and calls the viewer's SignByPos on it. After a sign or unsign event, the
 * viewer's working file is copied back over the selected node's path and the counters are
 * refreshed. ShowLoad must run first, because it creates the temp folder and the root node that
 * later methods index as Nodes[0].
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.UI.GenBiaoShu;
using AlvorioWinLib.Common;
using System.Threading.Tasks;
using System.Threading;
using TorveRex.Pro.Properties;
using System.Diagnostics;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using LorroLin;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic;
using static TorveRex.Bizlogic.ProcessEventArgs;
using static TorveRex.Bizlogic.Golobal;
using LinkLabel = System.Windows.Forms.LinkLabel;

namespace TorveRex.Pro.ProForm
{
    /// <summary>
    /// 报价清单签章
    /// </summary>
    public class BatchSignPDF : BaseForm
    {
        /// <summary>
        /// Per-window working folder, built in ShowLoad as TempPath plus a GUID subfolder with a
        /// trailing backslash; every imported file lives here under a GUID name, so the user's
        /// originals are never signed in place.
        /// </summary>
        private string tempSavePath;
        /// <summary>
        /// Temp PDF path of the currently selected node, set on selection; the sign and unsign
        /// handlers copy the viewer's working file back over this path.
        /// </summary>
        protected string filePath;
        /// <summary>
        /// Display name (extension stripped) of the node currently shown or being signed.
        /// </summary>
        protected string FileName;
        private System.ComponentModel.IContainer components;
        protected FileShowCtl basePdf1;
        private DSkinPanel pnlInfo;
        private DSkinPanel pnlContent;
        private SaveFileDialog saveFileDialog;
        protected DSkinLabel lblInfo1;
        protected DSkinLabel lblInfo2;
        protected DSkinLabel lblAll;
        protected DSkinLabel lblQZCount;
        protected DSkinLabel lblInfo3;
        private DSkinPanel pnlLeft;
        private DSkinPanel panTreeBase;
        public LinkLabel lblCAhelp;
        private BlueButton btnBatchSign;
        private WhiteBlueButton btnNext;
        private BlueButton btnUp;
        protected EpTreeViewEx treeViewExList;
        private DSkinPanel panLegend;
        private DSkinLabel lblWqz;
        private DSkinPictureBox picNoqz;
        private DSkinLabel lblYqz;
        private DSkinPictureBox pbYqz;
        private DSkinPanel panTip;
        private BlueButton btnImport;
        private WhiteBlueButton btnExport;
        private ControlHost controlHost;
        private DSkinContextMenuStrip dSkinContextMenuStrip;
        private ToolStripMenuItem toolStripMenuItemDelete;
        private DSkinPanel panButton;
        private BlueButton btnSmartSign;

        /// <summary>
        /// Blocks the window from opening until a CA mode has been chosen; otherwise defers to the
        /// base check.
        /// </summary>
        public override bool OnPrepareOpen()
        {
            if (TBContext.IsSelectedEntity == BasicDB.CAModeSelected.Undefined)
            {
                MsgBox.ShowInformation("请先选择CA方式！");
                return false;
            }
            return base.OnPrepareOpen();
        }

        public BatchSignPDF()
        {
            tempSavePath = "";
            filePath = "";
            FileName = "";
            InitializeComponent();
        }

        public override void ShowLoad()
        {
            if (this.DesignMode)
                return;
            // Sign and export stay disabled until at least one file has been imported.
            SetButtonEnable(false);
            // A fresh GUID folder per window keeps two open windows from sharing or overwriting
            // each other's temp files.
            tempSavePath = TBContext.TempPath + @"\" + Guid.NewGuid().ToString() + @"\";
            TorveRex.Bizlogic.Common.DirectoryOpi.Exists(tempSavePath, true);
            toolStripMenuItemDelete.Click += ToolStripMenuItemDelete_Click;
            TBContext.ProjectFileInfo.ResetPdfOpenType("");
            //加载PDF控件
            basePdf1.InitSubCtl(BasicDB.T_TYPE_YES);//开启编辑模式
            basePdf1.PDFViewMode = 7;
            basePdf1.AfterSign += new EventHandler<EventArgs>(basePdf1_AfterSign);
            basePdf1.AfterDelSign += new EventHandler<EventArgs>(basePdf1_AfterDelSign);
            TBContext.ChangeCAHandler += TBContext_ChangeCAHandler;
            // Every file node is added under this single root, so the rest of the class reaches
            // files through Nodes[0].Nodes, and the root's null Tag marks it as "not a file".
            this.treeViewExList.Nodes.Clear();
            TreeNode section = new TreeNode();
            section.Text = "文件列表";
            this.treeViewExList.Nodes.Add(section);
            // With smart signing turned off, the batch button is widened and moved left to fill
            // the space the hidden button leaves.
            if (TBContext.BasicDB.SmartSignType == BasicDB.T_TYPE_NO)
            {
                btnSmartSign.Visible = false;
                btnBatchSign.Size = new Size(156, 30);
                btnBatchSign.Location = new Point(47, 14);
            }
            if (TBContext.BasicDB.T_SHOW_QUrl == BasicDB.T_TYPE_YES)
            {
                this.lblCAhelp.Visible = false;
            }
        }
        /// <summary>
        /// Imports the chosen files in order. The first one that fails (duplicate name, failed
        /// conversion, protected or unreadable PDF, unsupported type) stops the loop with the
        /// progress bar and mask closed. Files already added in this pass stay in the tree.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialogEx openFileDialog = new OpenFileDialogEx();
            openFileDialog.Title = "文件读取...";
            openFileDialog.Filter = "*.doc *.docx *.pdf|*.doc;*.docx;*.pdf";
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            //启用透明遮罩
            ShowOpaqueLayer(mainPanel, 125, true);
            TBContext.FireInitProcessBar("文件读取", 0, 100, SowType.Default, false);
            foreach (var item in openFileDialog.FileNames)
            {
                // The target is always a .pdf name, because both branches below end with a PDF at
                // this path: Word files are converted into it and PDFs are copied into it.
                var localPath = tempSavePath + Guid.NewGuid().ToString() + ".pdf";
                var ext = Path.GetExtension(item);
                var fileName = Path.GetFileNameWithoutExtension(item);
                // Names are compared without extension, so importing "a.docx" after "a.pdf" counts
                // as a duplicate and aborts.
                if (ExistsFileName(fileName))
                {
                    MsgBox.ShowInformation("已存在名称为：" + fileName + ext + "的文件");//已存在名称为 **** 的文件
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }
                // The extension is lowercased first, so ".PDF" reaches the ".pdf" case.
                switch (ext.ToLower())
                {
                    case BasicDB.T_EXTENSION_DOC:
                    case BasicDB.T_EXTENSION_DOCX:
                        TBContext.FireDoProcess($"正在读取文件", 50);
                        // The Word source is copied into the temp folder under its own GUID name,
                        // and the conversion then reads that copy rather than the user's file.
                        var tarPath = tempSavePath + Guid.NewGuid().ToString() + ext;
                        TBContext.FileOpi.Copy(item, tarPath, true);
                        var errorMsg = new ZtbFileExternalProxy().ConvertFile2PDF(tarPath, localPath, true, true);
                        // A non-empty conversion result means failure; the import stops here
                        // without adding a node or showing its own message.
                        if (!string.IsNullOrEmpty(errorMsg))
                        {
                            TBContext.FireProcessEnd();
                            HideOpaqueLayer();
                            return;
                        }
                        break;
                    case ".pdf":
                        try
                        {
                            // Password-restricted PDFs and those flagged by the attribute check
                            // are refused before copying. Any exception from either check is
                            // logged and reported as an unrecognisable PDF.
                            if (ComFunction.CheckPDFHasPassword(item))
                            {
                                MsgBox.ShowWarning("PDF文件存在打开限制");
                                TBContext.FireProcessEnd();
                                HideOpaqueLayer();
                                return;
                            }
                            if (ComFunction.CheckFileAttributes(item))
                            {
                                MsgBox.ShowInformation("文件存在多个附加属性，不支持此批量操作，请使用单个文件操作，避免签章后打开闪退情况");
                                TBContext.FireProcessEnd();
                                HideOpaqueLayer();
                                return;
                            }
                        }
                        catch (Exception exception)
                        {
                            TorveRex.Bizlogic.Golobal.Log.Error("检查PDF文件完善性时发生异常。" + exception.Message);
                            MsgBox.ShowWarning("存在无法识别的pdf文件：" + Path.GetFileName(item));
                            TBContext.FireProcessEnd();
                            HideOpaqueLayer();
                            return;
                        }
                        // Overwrite is off, which cannot collide because localPath carries a new
                        // GUID.
                        TBContext.FileOpi.Copy(item, localPath, false);
                        break;
                    default: // 不支持的类型跳出
                        MsgBox.ShowWarning("批量签章暂不支持此类文件操作");
                        TBContext.FireProcessEnd();
                        HideOpaqueLayer();
                        return;
                }
                // Node layout used throughout: Text is the base name, Tag is the temp PDF path,
                // Name is the original extension, and ImageIndex 1 means unsigned (0 means
                // signed).
                TreeNode section = new TreeNode();
                section.Text = fileName;
                section.Tag = localPath;
                section.Name = ext;
                section.ImageIndex = 1;
                this.treeViewExList.Nodes[0].Nodes.Add(section);
            }
            RefreshCount();
            Application.DoEvents();
            // Selecting the last child fires AfterSelect, which opens that file in the viewer and
            // sets filePath.
            if (this.treeViewExList.Nodes[0].Nodes.Count > 0)
            {
                this.treeViewExList.SelectedNode = this.treeViewExList.Nodes[0].Nodes[this.treeViewExList.Nodes[0].Nodes.Count - 1];
                SetButtonEnable(true);
            }
            this.treeViewExList.ExpandAll();
            TBContext.FireProcessEnd();
            HideOpaqueLayer();
        }
        /// <summary>
        /// Signs every listed file in tree order. Controls are disabled for the whole run and
        /// re-enabled on every exit path. Preconditions are a readable certificate serial and at
        /// least one file. IsSmartSign is passed through to the position dialog and to SignByPos.
        /// </summary>
        public virtual void BatchSign(bool IsSmartSign = false)
        {
            SetControlEnabled(false);
            if (string.IsNullOrEmpty(TBContext.CAContext.GetCertSN()))
            {
                MsgBox.ShowInformation("证书读取异常请检查！");
                SetControlEnabled(true);
                return;
            }
            if (this.treeViewExList.Nodes[0].Nodes.Count == 0)
            {
                MsgBox.ShowInformation("请先选择文件！");
                SetControlEnabled(true);
                return;
            }
            // Stays null unless position selection is configured; in that case it holds the
            // positions the dialog returns.
            List<BatchSignInfo> SignInfoList = null;

            if (TBContext.BasicDB.BatchSignPositionSelect) //如果存在自动插章配置
            {
                PDFSignPostion positionDialog = new PDFSignPostion();
                positionDialog.frmHomeBase = frmHomeBase;
                // The first file's path is handed to the dialog as the page-size reference for all
                // files.
                positionDialog.FilePath = this.treeViewExList.Nodes[0].Nodes[0].Tag.ToString();//获取第一个pdf文件的页面大小作为参考
                positionDialog.TBContext = this.TBContext;
                positionDialog.IsSmartSign = IsSmartSign;
                if (positionDialog.ShowDialog(this) != DialogResult.OK)
                {
                    SetControlEnabled(true);
                    return;
                }
                SignInfoList = positionDialog.SignInfoList;
            }
            TBContext.FireInitProcessBar("批量签章", 0, 100, SowType.ShowReconnectButton, false);
            TBContext.FireDoProcess("本地文件检测", 10);
            int i = 1;
            string pdfPath = "", message = "";
            bool writeAll = false;
            Dictionary<string, string> pdfSignData = null;
            // In this mode the sign data for all paths is fetched up front in one call, keyed by
            // temp path. Any exception there ends the run before anything is signed.
            if (TBContext.IsShowH5)
            {
                List<string> pathList = new List<string>();
                foreach (TreeNode item in this.treeViewExList.Nodes[0].Nodes)
                {
                    pathList.Add(item.Tag.ToString());
                }
                try
                {
                    pdfSignData = new PDFShowHelper().GetPDFSignData(pathList, "");
                }
                catch
                {
                    TBContext.FireProcessEnd();
                    SetControlEnabled(true);
                    return;
                }
            }
            // Turned on for the loop and switched back off on each exit after this point,
            // including the exception path.
            basePdf1.SetNoVerifySign(true);
            List<int> SignCountList = new List<int>();
            int signCount = 0;
            foreach (TreeNode item in this.treeViewExList.Nodes[0].Nodes)
            {
                FileName = item.Text;
                var itemPath = item.Tag.ToString();
                // Integer division: with 3 files, 80/3 = 26, so progress reads 26, 52 and 78. With
                // more than 80 files, 80/count is 0 and the bar stays at 0.
                TBContext.FireDoProcess("正在检测 " + FileName + " 是否符合批量签章要求", 80 / this.treeViewExList.Nodes[0].Nodes.Count * i);
                i++;
                // i is incremented before this test, so i == 2 holds only for the first file. The
                // "append to all?" question is asked only when the first file is already signed;
                // otherwise each signed file gets its own prompt.
                if ((item.ImageIndex == 0) && i == 2)
                {
                    writeAll = MsgBox.ShowQuestionYesNo("存在重复签章文件,是否全部追加签章？\n 选择“是”为全部追加签章。 \n 选择“否”将弹出提示框逐个确认追加签章。");
                }
                // Short-circuit order: unsigned files are signed without asking, and the per-file
                // prompt appears only for a signed file when writeAll is false.
                if (item.ImageIndex != 0 || writeAll || MsgBox.ShowQuestionYesNo("文件“" + FileName + "”已签章，是否追加签章？"))
                {
                    //将选中树设置为pdf文件
                    foreach (TreeNode node in this.treeViewExList.Nodes[0].Nodes)
                    {
                        if (node.Tag.ToString().Equals(itemPath))
                        {
                            this.treeViewExList.SelectedNode = node;
                            break;
                        }
                    }
                    try
                    {
                        string signData = "";
                        if (pdfSignData != null)
                        {
                            // Indexer access, so a path missing from the fetched data throws,
                            // lands in the catch below and ends the whole run.
                            signData = pdfSignData[itemPath];
                        }
                        // SignByPos returns the success constant or a failure reason. The reason
                        // is collected, and the loop continues to the next file.
                        pdfPath = basePdf1.SignByPos(itemPath, ref signCount, signData, SignInfoList, IsSmartSign, false);
                        if (pdfPath != BasicDB.T_SUCCESS)
                        {
                            message += "【文件名】" + FileName + "【原因】" + pdfPath + "\n";
                        }
                        // One entry per file actually attempted, so files the user declined to
                        // re-sign add nothing here.
                        SignCountList.Add(signCount);
                    }
                    catch (Exception ex)
                    {
                        MsgBox.ShowError(ex.Message);
                        basePdf1.SetNoVerifySign(false);
                        TBContext.FireProcessEnd();
                        SetControlEnabled(true);
                        return;
                    }
                }
            }
            basePdf1.SetNoVerifySign(false);
            // Any collected failure ends the run with the list of names and reasons, and the
            // signature check below is skipped.
            if (!string.IsNullOrEmpty(message))
            {
                TBContext.FireProcessEnd();
                SetControlEnabled(true);
                MsgBox.ShowInformation("部分文件未签章成功，未成功签章的文件列表及原因如下： \n" + message);
                return;
            }
            if (TBContext.BasicDB.ShowSignCheckDetail)
            {
                TBContext.FireDoProcess("检测印章", 90);
                // Keyed by node Text. Import rejects duplicate names, so Add does not meet a
                // repeated key from imported nodes.
                var pdfDictionary = new Dictionary<string, string>();
                foreach (TreeNode node in this.treeViewExList.Nodes[0].Nodes)
                {
                    pdfDictionary.Add(node.Text, node.Tag.ToString());
                }
                // The check runs on a worker task while the UI thread pumps messages every 200 ms,
                // which keeps the window painting without leaving this method.
                var taskResult = Task.Factory.StartNew(() => TBContext.CheckBSManage.CheckPDFSign(pdfDictionary));
                while (!taskResult.IsCompleted)
                {
                    Application.DoEvents();
                    Thread.Sleep(200);
                }
                try
                {
                    var form = new PDFSignCheckResult() { dicCheckResult = taskResult.Result, SignCountList = SignCountList };
                    form.ShowDialog();
                }
                catch (Exception ex)
                {
                    // Task.Result wraps failures in an AggregateException, so the inner message is
                    // preferred when present.
                    MsgBox.ShowError(ex.InnerException?.Message ?? ex.Message);
                }
            }
            else
            {
                new MsgTips("签章成功", new Dictionary<string, string>()
                {
                    { "推荐安装广信印章读取工具，对CASS、CA中心等软件进行签章时，无需滚动查找印章，点击下拉选择即可。",  @"https://downloads.example/tools/seal-reader-x64.zip" }
                    ,{ "智能签章工具的稳定性或与驱动的匹配性优于原始驱动，由于驱动本身可能存在不认签章类型的情况，建议优先测试使用智能签章工具后再使用原始驱动。",  @"https://downloads.example/tools/smart-sign-tool-x64.zip" }
                }).ShowDialog();
            }
            TBContext.FireProcessEnd();
            SetControlEnabled(true);
        }
        /// <summary>
        /// Plain batch signing, with IsSmartSign left false.
        /// </summary>
        public virtual void btnBatchSign_Click(object sender, EventArgs e)
        {
            BatchSign();
        }
        public virtual void btnIntelligentSign_Click(object sender, EventArgs e)
        {
            BatchSign(true);//智能签章
        }
        /// <summary>
        /// Copies every temp PDF to the chosen folder as its display name plus ".pdf", then opens
        /// that folder in Explorer. The tree and temp files are left unchanged.
        /// </summary>
        void btnExport_Click(object sender, EventArgs e)
        {
            if (this.treeViewExList.Nodes[0].Nodes.Count == 0)
            {
                MsgBox.ShowInformation("请先添加文件!");
                return;
            }
            FolderBrowserDialog filepath = new FolderBrowserDialog();
            filepath.Description = "选择导出文件夹";
            if (filepath.ShowDialog() != DialogResult.OK)
                return;
            string basePath = filepath.SelectedPath;
            foreach (TreeNode item in this.treeViewExList.Nodes[0].Nodes)
            {
                // The target name goes through FileOpi.GetAvailableFileName before File.Copy,
                // which has no overwrite flag.
                File.Copy(item.Tag.ToString(), FileOpi.GetAvailableFileName(basePath + @"\" + item.Text + @".pdf"));

            }
            MsgBox.ShowInformation("文件导出成功。");
            Process.Start(@"explorer.exe", basePath);
        }
        /// <summary>
        /// Case-sensitive comparison against node Text, meaning base names without extension,
        /// despite the parameter name.
        /// </summary>
        private bool ExistsFileName(string pdfPath)
        {
            //只有唯一值，不能重复添加
            foreach (TreeNode item in this.treeViewExList.Nodes[0].Nodes)
            {
                if (pdfPath.Equals(item.Text))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Wired to AfterSelect. The previous file is always closed first. The root node has no
        /// Tag, so selecting it only shows an empty viewer, and only when the inner PDF control has
        /// not been created yet.
        /// </summary>
        private void treeViewExList_SelectedNodeChanged(object sender, EventArgs e)
        {
            basePdf1.CloseFile();
            if (this.treeViewExList.SelectedNode.Tag == null)
            {
                if (basePdf1.AlvorioPDFControl1 == null)
                {
                    Application.DoEvents();//让PDF控件显示
                    basePdf1.ShowFile("", false);
                }
                return;
            }
            basePdf1.Visible = true;
            FileName = this.treeViewExList.SelectedNode.Text;
            //pdf文件路径
            filePath = this.treeViewExList.SelectedNode.Tag.ToString();
            Application.DoEvents();//让PDF控件显示
            basePdf1.ShowFile(filePath, true, "");

            // The Previous and Next buttons are enabled from the node's position, for example
            // index 0 of 3 disables Previous and index 2 of 3 disables Next. They are not updated
            // when the root is selected.
            int index = this.treeViewExList.SelectedNode.Parent.Nodes.IndexOf(this.treeViewExList.SelectedNode);

            btnNext.EnableClick = index == this.treeViewExList.SelectedNode.Parent.Nodes.Count - 1 ? false : true;
            btnUp.EnableClick = index == 0 ? false : true;
        }
        /// <summary>
        /// Reads the signature count from the viewer's working file. Any signature sets the signed
        /// icon (0), and the working file is copied over filePath so export and later signing see
        /// the signed version.
        /// </summary>
        public virtual void basePdf1_AfterSign(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(GetPDFPath())) return;
            // 如果有签章
            int val = basePdf1.GetSignCount(GetPDFPath(), false);
            this.treeViewExList.SelectedNode.ImageIndex = val > 0 ? 0 : 1;
            File.Copy(GetPDFPath(), filePath, true);
            RefreshCount();
        }
        protected void basePdf1_AfterDelSign(object sender, EventArgs e)
        {
            SaveAfterDelSign();
        }
        /// <summary>
        /// Same copy-back as after signing. The icon returns to unsigned (1) only when no
        /// signatures remain, and the counters are refreshed only in that branch.
        /// </summary>
        private void SaveAfterDelSign()
        {
            if (basePdf1.GetSignCount(GetPDFPath(), false) > 0)
                this.treeViewExList.SelectedNode.ImageIndex = 0;
            else
            {
                this.treeViewExList.SelectedNode.ImageIndex = 1;
                RefreshCount();
            }
            File.Copy(GetPDFPath(), filePath, true);
        }
        /// <summary>
        /// The viewer's working file name, which differs from the temp path held in the node's Tag.
        /// </summary>
        public override string GetPDFPath()
        {
            return basePdf1.strNewFileName;
        }
        /// <summary>
        /// 刷新统计数据
        /// </summary>
        private void RefreshCount()
        {
            lblAll.Text = this.treeViewExList.Nodes[0].Nodes.Count.ToString();
            // ImageIndex 1 is the unsigned state, so lblQZCount shows unsigned files even though
            // it sits beside the "signed" caption.
            int countNoSign = 0;
            foreach (TreeNode item in this.treeViewExList.Nodes[0].Nodes)
            {
                // 1就是未签
                if (item.ImageIndex == 1)
                    countNoSign += 1;
            }
            lblQZCount.Text = countNoSign.ToString();
        }

        /// <summary>
        /// Covers only the buttons that need files. Import and navigation are left as they are.
        /// </summary>
        private void SetButtonEnable(bool enable)
        {
            btnBatchSign.EnableClick = enable;
            btnSmartSign.EnableClick = enable;
            btnExport.EnableClick = enable;
        }
        private void treeViewExList_MouseUp(object sender, MouseEventArgs e)
        {
            // Any mouse button moves the selection to the node under the cursor, or clears it over
            // empty space. The delete menu appears only for a right click on a file node (Level
            // 1), never on the root.
            treeViewExList.SelectedNode = this.treeViewExList.GetNodeAt(e.X, e.Y);
            if (e.Button == System.Windows.Forms.MouseButtons.Right && treeViewExList.SelectedNode != null && this.treeViewExList.SelectedNode.Level == 1)
            {
                dSkinContextMenuStrip.Show(this.treeViewExList, new Point(e.X, e.Y));
            }
        }
        /// <summary>
        /// Removing a node leaves its temp PDF on disk and the counters unchanged; the action
        /// buttons are disabled once no files remain.
        /// </summary>
        private void ToolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            if (treeViewExList.SelectedNode != null && treeViewExList.SelectedNode.Level == 1)
            {
                treeViewExList.SelectedNode.Remove();
                SetButtonEnable(this.treeViewExList.Nodes[0].Nodes.Count > 0 ? true : false);
            }
        }

        /// <summary>
        /// After the CA changes, the viewer is rebuilt and the current file is reopened. The second
        /// argument tells ShowFile whether that path still exists.
        /// </summary>
        private void TBContext_ChangeCAHandler(object sender, EventArgs e)
        {
            TBContext.ProjectFileInfo.ResetPdfOpenType("");
            Application.DoEvents();
            basePdf1.RefreshControl(false);
            basePdf1.ShowFile(filePath, File.Exists(filePath));
        }
        /// <summary>
        /// Locks the whole main panel, the tree and the viewer, so nothing can change the list or
        /// selection while a batch runs.
        /// </summary>
        protected void SetControlEnabled(bool enable)
        {
            this.mainPanel.Enabled = enable;
            this.treeViewExList.Enabled = enable;
            basePdf1.ControlEnabled = enable;
        }
        /// <summary>
        /// Ignored when nothing is selected or the root is selected (no Parent). Moving the
        /// selection fires AfterSelect, which loads the file and updates both button states.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (this.treeViewExList.SelectedNode == null || this.treeViewExList.SelectedNode.Parent == null)
                return;
            int index = this.treeViewExList.SelectedNode.Parent.Nodes.IndexOf(this.treeViewExList.SelectedNode);
            if (index == 0)
                return;
            TreeNode nodes = this.treeViewExList.SelectedNode.Parent.Nodes[index - 1];
            this.treeViewExList.SelectedNode = nodes;
        }

        /// <summary>
        /// Mirror of btnUp_Click: it stops at the last child and otherwise selects the next
        /// sibling.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this.treeViewExList.SelectedNode == null || this.treeViewExList.SelectedNode.Parent == null)
                return;
            int index = this.treeViewExList.SelectedNode.Parent.Nodes.IndexOf(this.treeViewExList.SelectedNode);
            if (index == this.treeViewExList.SelectedNode.Parent.Nodes.Count - 1)
                return;
            TreeNode nodes = this.treeViewExList.SelectedNode.Parent.Nodes[index + 1];
            this.treeViewExList.SelectedNode = nodes;
        }

        private void lblCAhelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            QuestionCA questionCAForm = new QuestionCA() { TBContext = this.TBContext };
            questionCAForm.RunModule();
        }

        /// <summary>
        /// Backspace is marked handled, so the tree's default handling of that key does not run.
        /// </summary>
        private void treeViewExList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Unhooks the shared TBContext event before disposing the host and the viewer, so no later
        /// CA change calls into this disposed form.
        /// </summary>
        public override void ControlDispose()
        {
            TBContext.ChangeCAHandler -= TBContext_ChangeCAHandler;
            this.controlHost.Dispose();
            basePdf1.CloseFile();
            basePdf1.Dispose();
        }

        /// <summary>
        /// Designer disposal of the components container, followed by the base form's disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchSignPDF));
            basePdf1 = new FileShowCtl();
            pnlInfo = new DSkin.Controls.DSkinPanel();
            btnExport = new WhiteBlueButton();
            btnImport = new BlueButton();
            btnBatchSign = new BlueButton();
            lblCAhelp = new LinkLabel();
            lblInfo3 = new DSkinLabel();
            lblQZCount = new DSkinLabel();
            lblInfo2 = new DSkinLabel();
            lblAll = new DSkinLabel();
            lblInfo1 = new DSkinLabel();
            pnlContent = new DSkinPanel();
            panTip = new DSkinPanel();
            btnNext = new WhiteBlueButton();
            btnUp = new BlueButton();
            pnlLeft = new DSkinPanel();
            panTreeBase = new DSkinPanel();
            controlHost = new ControlHost();
            treeViewExList = new EpTreeViewEx();
            panButton = new DSkinPanel();
            btnSmartSign = new BlueButton();
            panLegend = new DSkinPanel();
            lblWqz = new DSkinLabel();
            picNoqz = new DSkinPictureBox();
            lblYqz = new DSkinLabel();
            pbYqz = new DSkinPictureBox();
            dSkinContextMenuStrip = new DSkinContextMenuStrip();
            toolStripMenuItemDelete = new ToolStripMenuItem();
            saveFileDialog = new SaveFileDialog();
            mainPanel.SuspendLayout();
            pnlInfo.SuspendLayout();
            pnlContent.SuspendLayout();
            panTip.SuspendLayout();
            pnlLeft.SuspendLayout();
            panTreeBase.SuspendLayout();
            controlHost.SuspendLayout();
            panButton.SuspendLayout();
            panLegend.SuspendLayout();
            dSkinContextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // panTop
            // 
            panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
            panTop.Size = new Size(1000, 48);
            // 
            // mainPanel
            // 
            mainPanel.Controls.Add(pnlContent);
            mainPanel.Controls.Add(pnlInfo);
            mainPanel.Size = new Size(1000, 652);
            // 
            // maxBox
            // 
            maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
            // 
            // basePdf1
            // 
            basePdf1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            basePdf1.BackColor = Color.Transparent;
            basePdf1.BZTCode = null;
            basePdf1.ControlEnabled = true;
            basePdf1.Location = new Point(260, 33);
            basePdf1.Margin = new Padding(0);
            basePdf1.Name = "basePdf1";
            basePdf1.PDFViewMode = 6;
            basePdf1.Size = new Size(740, 507);
            basePdf1.TabIndex = 6;
            // 
            // pnlInfo
            // 
            pnlInfo.BackColor = Color.FromArgb(229, 238, 245);
            pnlInfo.Controls.Add(btnExport);
            pnlInfo.Controls.Add(btnImport);
            pnlInfo.Dock = DockStyle.Top;
            pnlInfo.Location = new Point(0, 0);
            pnlInfo.Margin = new Padding(0);
            pnlInfo.Name = "pnlInfo";
            pnlInfo.RightBottom = (Image)resources.GetObject("pnlInfo.RightBottom");
            pnlInfo.Size = new Size(1000, 60);
            pnlInfo.TabIndex = 5;
            // 
            // btnExport
            // 
            btnExport.ButtonBorderWidth = 1;
            btnExport.Cursor = Cursors.Hand;
            btnExport.DialogResult = DialogResult.None;
            btnExport.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnExport.ForeColor = Color.FromArgb(46, 108, 249);
            btnExport.HoverColor = Color.FromArgb(245, 248, 255);
            btnExport.HoverImage = null;
            btnExport.Location = new Point(130, 14);
            btnExport.Margin = new Padding(0);
            btnExport.Name = "btnExport";
            btnExport.NormalImage = null;
            btnExport.PressColor = Color.FromArgb(245, 248, 255);
            btnExport.PressedImage = null;
            btnExport.Radius = 4;
            btnExport.ShowButtonBorder = true;
            btnExport.Size = new Size(89, 32);
            btnExport.TabIndex = 2;
            btnExport.Text = "文件导出";
            btnExport.TextAlign = ContentAlignment.MiddleCenter;
            btnExport.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnExport.TextPadding = 0;
            btnExport.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnExport.Click += btnExport_Click;
            // 
            // btnImport
            // 
            btnImport.BaseColor = Color.FromArgb(46, 108, 249);
            btnImport.ButtonBorderWidth = 1;
            btnImport.Cursor = Cursors.Hand;
            btnImport.DialogResult = DialogResult.None;
            btnImport.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnImport.DuiBackgroundRender.Radius = 4;
            btnImport.DuiBackgroundRender.RenderBorders = true;
            btnImport.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnImport.ForeColor = Color.White;
            btnImport.HoverColor = Color.FromArgb(72, 128, 255);
            btnImport.HoverImage = null;
            btnImport.Location = new Point(22, 14);
            btnImport.Margin = new Padding(0);
            btnImport.Name = "btnImport";
            btnImport.NormalImage = null;
            btnImport.PressColor = Color.FromArgb(72, 128, 255);
            btnImport.PressedImage = null;
            btnImport.Radius = 4;
            btnImport.ShowButtonBorder = true;
            btnImport.Size = new Size(89, 32);
            btnImport.TabIndex = 1;
            btnImport.Text = "文件读取";
            btnImport.TextAlign = ContentAlignment.MiddleCenter;
            btnImport.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnImport.TextPadding = 0;
            btnImport.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnImport.Click += btnImport_Click;
            // 
            // btnBatchSign
            // 
            btnBatchSign.AutoSize = false;
            btnBatchSign.BaseColor = Color.FromArgb(46, 108, 249);
            btnBatchSign.ButtonBorderWidth = 1;
            btnBatchSign.Cursor = Cursors.Hand;
            btnBatchSign.DialogResult = DialogResult.None;
            btnBatchSign.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnBatchSign.DuiBackgroundRender.Radius = 4;
            btnBatchSign.DuiBackgroundRender.RenderBorders = true;
            btnBatchSign.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnBatchSign.ForeColor = Color.White;
            btnBatchSign.HoverColor = Color.FromArgb(72, 128, 255);
            btnBatchSign.HoverImage = null;
            btnBatchSign.Location = new Point(37, 14);
            btnBatchSign.Margin = new Padding(0);
            btnBatchSign.Name = "btnBatchSign";
            btnBatchSign.NormalImage = null;
            btnBatchSign.PressColor = Color.FromArgb(72, 128, 255);
            btnBatchSign.PressedImage = null;
            btnBatchSign.Radius = 4;
            btnBatchSign.ShowButtonBorder = true;
            btnBatchSign.Size = new Size(76, 28);
            btnBatchSign.TabIndex = 0;
            btnBatchSign.Text = "批量签章";
            btnBatchSign.TextAlign = ContentAlignment.MiddleCenter;
            btnBatchSign.TextInnerPadding = new Padding(1, 0, 1, 0);
            btnBatchSign.TextPadding = 0;
            btnBatchSign.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnBatchSign.Click += btnBatchSign_Click;
            // 
            // lblCAhelp
            // 
            lblCAhelp.Anchor = AnchorStyles.None;
            lblCAhelp.AutoSize = true;
            lblCAhelp.BackColor = Color.White;
            lblCAhelp.Font = new Font("微软雅黑", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblCAhelp.LinkColor = Color.FromArgb(255, 128, 0);
            lblCAhelp.Location = new Point(289, 6);
            lblCAhelp.Name = "lblCAhelp";
            lblCAhelp.Size = new Size(165, 19);
            lblCAhelp.TabIndex = 12;
            lblCAhelp.TabStop = true;
            lblCAhelp.Text = "此图标不正常则点我快速处理";
            lblCAhelp.LinkClicked += lblCAhelp_LinkClicked;
            // 
            // lblInfo3
            // 
            lblInfo3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblInfo3.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblInfo3.ForeColor = Color.FromArgb(51, 51, 51);
            lblInfo3.Location = new Point(653, 8);
            lblInfo3.Name = "lblInfo3";
            lblInfo3.Size = new Size(79, 18);
            lblInfo3.TabIndex = 12;
            lblInfo3.Text = "份未签章)";
            // 
            // lblQZCount
            // 
            lblQZCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblQZCount.AutoSize = false;
            lblQZCount.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblQZCount.ForeColor = Color.Red;
            lblQZCount.Location = new Point(635, 8);
            lblQZCount.Name = "lblQZCount";
            lblQZCount.Size = new Size(18, 18);
            lblQZCount.TabIndex = 11;
            lblQZCount.Text = "0";
            lblQZCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblInfo2
            // 
            lblInfo2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblInfo2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblInfo2.ForeColor = Color.FromArgb(51, 51, 51);
            lblInfo2.Location = new Point(526, 8);
            lblInfo2.Name = "lblInfo2";
            lblInfo2.Size = new Size(116, 18);
            lblInfo2.TabIndex = 10;
            lblInfo2.Text = "份, 已签章=(";
            // 
            // lblAll
            // 
            lblAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblAll.AutoSize = false;
            lblAll.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblAll.ForeColor = Color.Red;
            lblAll.Location = new Point(508, 8);
            lblAll.Name = "lblAll";
            lblAll.Size = new Size(18, 18);
            lblAll.TabIndex = 9;
            lblAll.Text = "0";
            lblAll.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblInfo1
            // 
            lblInfo1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblInfo1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblInfo1.ForeColor = Color.FromArgb(51, 51, 51);
            lblInfo1.Location = new Point(493, 8);
            lblInfo1.Name = "lblInfo1";
            lblInfo1.Size = new Size(17, 18);
            lblInfo1.TabIndex = 8;
            lblInfo1.Text = "共";
            // 
            // pnlContent
            // 
            pnlContent.BackColor = Color.Transparent;
            pnlContent.Controls.Add(panTip);
            pnlContent.Controls.Add(btnNext);
            pnlContent.Controls.Add(btnUp);
            pnlContent.Controls.Add(pnlLeft);
            pnlContent.Controls.Add(basePdf1);
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Location = new Point(0, 60);
            pnlContent.Margin = new Padding(0);
            pnlContent.Name = "pnlContent";
            pnlContent.RightBottom = (Image)resources.GetObject("pnlContent.RightBottom");
            pnlContent.Size = new Size(1000, 592);
            pnlContent.TabIndex = 6;
            // 
            // panTip
            // 
            panTip.BackColor = Color.Transparent;
            panTip.Controls.Add(lblAll);
            panTip.Controls.Add(lblQZCount);
            panTip.Controls.Add(lblCAhelp);
            panTip.Controls.Add(lblInfo3);
            panTip.Controls.Add(lblInfo2);
            panTip.Controls.Add(lblInfo1);
            panTip.Dock = DockStyle.Top;
            panTip.Location = new Point(260, 0);
            panTip.Name = "panTip";
            panTip.RightBottom = (Image)resources.GetObject("panTip.RightBottom");
            panTip.Size = new Size(740, 30);
            panTip.TabIndex = 12;
            panTip.Text = " ";
            // 
            // btnNext
            // 
            btnNext.Anchor = AnchorStyles.Bottom;
            btnNext.ButtonBorderWidth = 1;
            btnNext.Cursor = Cursors.Hand;
            btnNext.DialogResult = DialogResult.None;
            btnNext.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnNext.DuiBackgroundRender.Radius = 4;
            btnNext.DuiBackgroundRender.RenderBorders = true;
            btnNext.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnNext.ForeColor = Color.FromArgb(46, 108, 249);
            btnNext.HoverColor = Color.FromArgb(245, 248, 255);
            btnNext.HoverImage = null;
            btnNext.Location = new Point(640, 551);
            btnNext.Margin = new Padding(0);
            btnNext.Name = "btnNext";
            btnNext.NormalImage = null;
            btnNext.PressColor = Color.FromArgb(245, 248, 255);
            btnNext.PressedImage = null;
            btnNext.Radius = 4;
            btnNext.ShowButtonBorder = true;
            btnNext.Size = new Size(74, 32);
            btnNext.TabIndex = 0;
            btnNext.Text = "下一个";
            btnNext.TextAlign = ContentAlignment.MiddleCenter;
            btnNext.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnNext.TextPadding = 0;
            btnNext.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnNext.Click += btnNext_Click;
            // 
            // btnUp
            // 
            btnUp.Anchor = AnchorStyles.Bottom;
            btnUp.BaseColor = Color.FromArgb(46, 108, 249);
            btnUp.ButtonBorderWidth = 1;
            btnUp.Cursor = Cursors.Hand;
            btnUp.DialogResult = DialogResult.None;
            btnUp.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnUp.DuiBackgroundRender.Radius = 4;
            btnUp.DuiBackgroundRender.RenderBorders = true;
            btnUp.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnUp.ForeColor = Color.White;
            btnUp.HoverColor = Color.FromArgb(72, 128, 255);
            btnUp.HoverImage = null;
            btnUp.Location = new Point(551, 551);
            btnUp.Margin = new Padding(0);
            btnUp.Name = "btnUp";
            btnUp.NormalImage = null;
            btnUp.PressColor = Color.FromArgb(72, 128, 255);
            btnUp.PressedImage = null;
            btnUp.Radius = 4;
            btnUp.ShowButtonBorder = true;
            btnUp.Size = new Size(74, 32);
            btnUp.TabIndex = 11;
            btnUp.Text = "上一个";
            btnUp.TextAlign = ContentAlignment.MiddleCenter;
            btnUp.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnUp.TextPadding = 0;
            btnUp.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnUp.Click += btnUp_Click;
            // 
            // pnlLeft
            // 
            pnlLeft.BackColor = Color.Transparent;
            pnlLeft.Borders.RightColor = Color.FromArgb(224, 224, 224);
            pnlLeft.Controls.Add(panTreeBase);
            pnlLeft.Dock = DockStyle.Left;
            pnlLeft.Location = new Point(0, 0);
            pnlLeft.Margin = new Padding(0);
            pnlLeft.Name = "pnlLeft";
            pnlLeft.Padding = new Padding(0, 0, 2, 0);
            pnlLeft.RightBottom = (Image)resources.GetObject("pnlLeft.RightBottom");
            pnlLeft.Size = new Size(260, 592);
            pnlLeft.TabIndex = 10;
            // 
            // panTreeBase
            // 
            panTreeBase.BackColor = Color.Transparent;
            panTreeBase.Controls.Add(controlHost);
            panTreeBase.Controls.Add(panButton);
            panTreeBase.Controls.Add(panLegend);
            panTreeBase.Dock = DockStyle.Fill;
            panTreeBase.Location = new Point(0, 0);
            panTreeBase.Name = "panTreeBase";
            panTreeBase.RightBottom = (Image)resources.GetObject("panTreeBase.RightBottom");
            panTreeBase.Size = new Size(258, 592);
            panTreeBase.TabIndex = 11;
            // 
            // controlHost
            // 
            controlHost.BackColor = Color.White;
            controlHost.Controls.Add(treeViewExList);
            controlHost.Dock = DockStyle.Fill;
            controlHost.Location = new Point(0, 53);
            controlHost.Name = "controlHost";
            controlHost.Padding = new Padding(0, 2, 0, 0);
            controlHost.Size = new Size(258, 498);
            controlHost.TabIndex = 8;
            controlHost.TransparencyKey = Color.Empty;
            // 
            // treeViewExList
            // 
            treeViewExList.BackColor = Color.White;
            treeViewExList.BorderStyle = BorderStyle.None;
            treeViewExList.CanSetToolTip = false;
            treeViewExList.Dock = DockStyle.Fill;
            treeViewExList.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            treeViewExList.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            treeViewExList.FullRowSelect = true;
            treeViewExList.HideSelection = false;
            treeViewExList.HideTreeViewScrollBar = true;
            treeViewExList.HotTracking = true;
            treeViewExList.ImageIndex = 0;
            treeViewExList.ItemHeight = 29;
            treeViewExList.Location = new Point(0, 2);
            treeViewExList.Margin = new Padding(0);
            treeViewExList.Name = "treeViewExList";
            treeViewExList.SelectedImageIndex = 0;
            treeViewExList.ShowLines = false;
            treeViewExList.ShowNodeToolTips = true;
            treeViewExList.SignTree = true;
            treeViewExList.Size = new Size(258, 496);
            treeViewExList.TabIndex = 6;
            treeViewExList.AfterSelect += treeViewExList_SelectedNodeChanged;
            treeViewExList.KeyDown += treeViewExList_KeyDown;
            treeViewExList.MouseUp += treeViewExList_MouseUp;
            // 
            // panButton
            // 
            panButton.BackColor = Color.Transparent;
            panButton.Controls.Add(btnSmartSign);
            panButton.Controls.Add(btnBatchSign);
            panButton.Dock = DockStyle.Top;
            panButton.Location = new Point(0, 0);
            panButton.Name = "panButton";
            panButton.RightBottom = (Image)resources.GetObject("panButton.RightBottom");
            panButton.Size = new Size(258, 53);
            panButton.TabIndex = 7;
            panButton.Text = " ";
            // 
            // btnSmartSign
            // 
            btnSmartSign.AutoSize = false;
            btnSmartSign.BaseColor = Color.FromArgb(46, 108, 249);
            btnSmartSign.ButtonBorderWidth = 1;
            btnSmartSign.Cursor = Cursors.Hand;
            btnSmartSign.DialogResult = DialogResult.None;
            btnSmartSign.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnSmartSign.DuiBackgroundRender.Radius = 4;
            btnSmartSign.DuiBackgroundRender.RenderBorders = true;
            btnSmartSign.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnSmartSign.ForeColor = Color.White;
            btnSmartSign.HoverColor = Color.FromArgb(72, 128, 255);
            btnSmartSign.HoverImage = null;
            btnSmartSign.Location = new Point(145, 14);
            btnSmartSign.Margin = new Padding(0);
            btnSmartSign.Name = "btnSmartSign";
            btnSmartSign.NormalImage = null;
            btnSmartSign.PressColor = Color.FromArgb(72, 128, 255);
            btnSmartSign.PressedImage = null;
            btnSmartSign.Radius = 4;
            btnSmartSign.ShowButtonBorder = true;
            btnSmartSign.Size = new Size(76, 28);
            btnSmartSign.TabIndex = 1;
            btnSmartSign.Text = "智能签章";
            btnSmartSign.TextAlign = ContentAlignment.MiddleCenter;
            btnSmartSign.TextInnerPadding = new Padding(1, 0, 1, 0);
            btnSmartSign.TextPadding = 0;
            btnSmartSign.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dSkinToolTip.SetToolTip(btnSmartSign, "使用此功能，印章会自动嵌入版面的合适位置，提升签章效率");
            btnSmartSign.Click += btnIntelligentSign_Click;
            // 
            // panLegend
            // 
            panLegend.BackColor = Color.Transparent;
            panLegend.Controls.Add(lblWqz);
            panLegend.Controls.Add(picNoqz);
            panLegend.Controls.Add(lblYqz);
            panLegend.Controls.Add(pbYqz);
            panLegend.Dock = DockStyle.Bottom;
            panLegend.Location = new Point(0, 551);
            panLegend.Margin = new Padding(0);
            panLegend.Name = "panLegend";
            panLegend.RightBottom = (Image)resources.GetObject("panLegend.RightBottom");
            panLegend.Size = new Size(258, 41);
            panLegend.TabIndex = 7;
            // 
            // lblWqz
            // 
            lblWqz.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblWqz.ForeColor = Color.FromArgb(51, 51, 51);
            lblWqz.Location = new Point(158, 9);
            lblWqz.Name = "lblWqz";
            lblWqz.Size = new Size(42, 18);
            lblWqz.TabIndex = 10;
            lblWqz.Text = "未签章";
            // 
            // picNoqz
            // 
            picNoqz.Image = Resources.sign_warning;
            picNoqz.Images = new Image[]{Resources.sign_warning};
            picNoqz.Location = new Point(137, 9);
            picNoqz.Name = "picNoqz";
            picNoqz.Size = new Size(17, 16);
            picNoqz.SizeMode = PictureBoxSizeMode.StretchImage;
            picNoqz.TabIndex = 9;
            picNoqz.TabStop = false;
            // 
            // lblYqz
            // 
            lblYqz.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblYqz.ForeColor = Color.FromArgb(51, 51, 51);
            lblYqz.Location = new Point(68, 9);
            lblYqz.Name = "lblYqz";
            lblYqz.Size = new Size(42, 18);
            lblYqz.TabIndex = 8;
            lblYqz.Text = "已签章";
            // 
            // pbYqz
            // 
            pbYqz.Image = Resources.sign_success;
            pbYqz.Images = new Image[]{Resources.sign_success};
            pbYqz.Location = new Point(47, 9);
            pbYqz.Name = "pbYqz";
            pbYqz.Size = new Size(17, 16);
            pbYqz.SizeMode = PictureBoxSizeMode.StretchImage;
            pbYqz.TabIndex = 7;
            pbYqz.TabStop = false;
            // 
            // dSkinContextMenuStrip
            // 
            dSkinContextMenuStrip.Arrow = Color.Black;
            dSkinContextMenuStrip.Back = Color.White;
            dSkinContextMenuStrip.BackColor = Color.White;
            dSkinContextMenuStrip.BackRadius = 4;
            dSkinContextMenuStrip.Base = Color.White;
            dSkinContextMenuStrip.CheckedImage = null;
            dSkinContextMenuStrip.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
            dSkinContextMenuStrip.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            dSkinContextMenuStrip.Fore = Color.Black;
            dSkinContextMenuStrip.HoverFore = Color.Black;
            dSkinContextMenuStrip.ItemAnamorphosis = false;
            dSkinContextMenuStrip.ItemBorder = Color.FromArgb(229, 238, 245);
            dSkinContextMenuStrip.ItemBorderShow = true;
            dSkinContextMenuStrip.ItemHover = Color.FromArgb(229, 238, 245);
            dSkinContextMenuStrip.ItemPressed = Color.FromArgb(229, 238, 245);
            dSkinContextMenuStrip.ItemRadius = 4;
            dSkinContextMenuStrip.ItemRadiusStyle = DSkin.Common.RoundStyle.All;
            dSkinContextMenuStrip.Items.AddRange(new ToolStripItem[]{toolStripMenuItemDelete});
            dSkinContextMenuStrip.ItemSplitter = Color.FromArgb(60, 148, 212);
            dSkinContextMenuStrip.Name = "dSkinContextMenuStrip1";
            dSkinContextMenuStrip.RadiusStyle = DSkin.Common.RoundStyle.All;
            dSkinContextMenuStrip.Size = new Size(107, 28);
            dSkinContextMenuStrip.SkinAllColor = true;
            dSkinContextMenuStrip.Text = "删除文件";
            dSkinContextMenuStrip.TitleAnamorphosis = false;
            dSkinContextMenuStrip.TitleColor = Color.White;
            dSkinContextMenuStrip.TitleRadius = 4;
            dSkinContextMenuStrip.TitleRadiusStyle = DSkin.Common.RoundStyle.All;
            // 
            // toolStripMenuItemDelete
            // 
            toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            toolStripMenuItemDelete.Size = new Size(106, 24);
            toolStripMenuItemDelete.Text = "删除文件";
            // 
            // saveFileDialog
            // 
            saveFileDialog.Filter = "*.doc *.docx *.pdf|*.doc;*.docx;*.pdf";
            // 
            // BatchSignPDF
            // 
            ClientSize = new Size(1000, 700);
            CloseBox.Size = new Size(45, 45);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BatchSignPDF";
            Text = "批量签章";
            Controls.SetChildIndex(panTop, 0);
            Controls.SetChildIndex(mainPanel, 0);
            mainPanel.ResumeLayout(false);
            pnlInfo.ResumeLayout(false);
            pnlInfo.PerformLayout();
            pnlContent.ResumeLayout(false);
            pnlContent.PerformLayout();
            panTip.ResumeLayout(false);
            panTip.PerformLayout();
            pnlLeft.ResumeLayout(false);
            panTreeBase.ResumeLayout(false);
            controlHost.ResumeLayout(false);
            panButton.ResumeLayout(false);
            panLegend.ResumeLayout(false);
            panLegend.PerformLayout();
            dSkinContextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
