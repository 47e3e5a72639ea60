/*
 * Collects image files, optionally compresses them and converts them to grayscale, and exports the
 * results. Files enter FileLists through the file picker or by drag-drop, each as a PicInfo.
 * RefreshGridData rebuilds the grid from that list, so the list is the master copy and grid rows
 * follow its order. Starting a run sets suspend, and OptimizeGridFiles then walks the rows on the
 * UI thread, writing each output into tempFilePath and updating its row through ChangeState.
 * DoRefreshControl recomputes which panels and buttons are shown after every list or setting
 * change, and OnPrepareClose deletes the temp folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DSkin;
using DSkin.DirectUI;
using DSkin.Forms;
using DSkin.Controls;
using TalreNex.Template;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.Component;
using AlvorioWinLib.Common;
using TorveRex.Pro.Properties;

namespace TorveRex.Pro.ProForm.PDFComponent
{
    public class frmImageOptimize : BaseForm
    {

        //文件列表
        private List<PicInfo> FileLists = null;
        //临时文件存储路径
        private string tempFilePath = "";
        /// <summary>
        /// 全选
        /// </summary>
        public DuiCheckBox chkAll;
        //是否重置全选复选框默认值   
        private bool ResetCheckBox = false;
        //中断点
        private bool suspend = false;
        //压缩线程（不然gif那个loading不能动）
        private Thread t = null;
        //灰色矩阵
        private float[][] su = null;

        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinPanel pnlRight;
        private TalreNex.Controls.ContentLabel lblConfig;
        private DSkin.Controls.DSkinPanel pnlNoFile;
        private TalreNex.Controls.BlueButton btnStart;
        private DSkin.Controls.DSkinCheckBox chkColor;
        private TalreNex.Controls.DropDownList ddlConfig;
        private DSkin.Controls.DSkinLabel lblFilter;
        private TalreNex.Controls.ContentLabel lblImport1;
        private DSkin.Controls.DSkinPictureBox picAddFile;
        private DSkin.Controls.DSkinPanel pnlAddFile;
        private TalreNex.Controls.NormalGridList gridFileList;
        private DSkin.Controls.DSkinPanel pnlBottomButton;
        private TalreNex.Controls.BlueButton btnAddFile;
        private TalreNex.Controls.NoBorderImgButton btnDelFile;
        private TalreNex.Controls.WhiteBlueButton btnStart2;
        private DSkin.Controls.DSkinPanel pnlButton1;
        private DSkin.Controls.DSkinPanel pnlButton2;
        private TalreNex.Controls.BlueButton btnExport;
        private DSkin.Controls.DSkinPanel pnlSet;

        /// <summary>
        /// The temp folder name is stamped to the second, so each window instance gets its own
        /// folder under the startup directory's temp folder. The folder is only created later, when
        /// OptimizeGridFiles truncates it.
        /// </summary>
        public frmImageOptimize()
        {
            this.tempFilePath = Application.StartupPath + "\\temp\\" + DateTime.Now.ToString("yyyyMMddHHmmss");
            InitializeComponent();
        }

        public override void ShowLoad()
        {

            // On these systems the import label is re-centred horizontally inside pnlAddFile. Its
            // vertical position is left unchanged.
            if (ComFunction.IsWindows7 || ComFunction.IsWindows8())
            {
                this.lblImport1.Location = new Point((this.pnlAddFile.Width - this.lblImport1.Width) / 2, this.lblImport1.Location.Y);
            }

            // FileLists must exist before DoRefreshControl, which reads its Count. InitGrid
            // creates chkAll, which RefreshGridData later relies on.
            FileLists = new List<PicInfo>();
            DoRefreshControl();
            InitGrid();

            // Index 0 makes OptimizeGridFiles copy files unchanged. Index 1 sends them through the
            // external compressor. DoRefreshControl only enables the start and export buttons when
            // index 1 is selected or grayscale is checked.
            List<string> dicConfig = new List<string>();
            dicConfig.Add("无损压缩");
            dicConfig.Add("最小失真");
            this.ddlConfig.InitByList2(dicConfig);
            this.ddlConfig.SelectedIndex = 0;
        }
        /// <summary>
        /// 窗体关闭前操作（清理临时文件）
        /// </summary>
        /// <returns></returns>
        public override bool OnPrepareClose()
        {
            // Recursive delete of this window's temp outputs. Any failure, such as a file still
            // open, is swallowed so that closing always proceeds to the base implementation.
            try
            {
                if (Directory.Exists(this.tempFilePath))
                {
                    Directory.Delete(this.tempFilePath, true);
                }
            }
            catch
            {
            }
            return base.OnPrepareClose();
        }
        /// <summary>
        /// 初始化表格列
        /// </summary>
        private void InitGrid()
        {
            this.gridFileList.Columns.Clear();
            gridFileList.HScrollBar.Visible = false;
            gridFileList.HScrollBar.Height = 0;

            // Other methods address cells by position: 0 is the checkbox, 4 the compressed size, 5
            // the state icon and text, and 6 the operate button. Reordering these columns means
            // updating ChangeState, OptimizeGridFiles, BtnDelFile_Click and BtnExport_MouseClick.
            gridFileList.Columns.Add(new DSkinGridListColumn { Name = "", CellTemplate = typeof(GridCheckTemplate), DataPropertyName = "NeedChange", EnabledOrder = false });
            gridFileList.Columns.Add(new DSkinGridListColumn { Name = "序号", DataPropertyName = "Xh" });
            gridFileList.Columns.Add(new DSkinGridListColumn { Name = "文件名称", DataPropertyName = "FileName", DockStyle = DockStyle.Left });
            gridFileList.Columns.Add(new DSkinGridListColumn { Name = "原始大小", DataPropertyName = "FileSize" });
            gridFileList.Columns.Add(new DSkinGridListColumn { Name = "预计大小", DataPropertyName = "CompressSize" });
            gridFileList.Columns.Add(new DSkinGridListColumn { Name = "当前状态", CellTemplate = typeof(ImgTextTemplate), DataPropertyName = "NowState" });
            gridFileList.Columns.Add(new DSkinGridListColumn { Name = "操作按钮", CellTemplate = typeof(GridOperateTemplate), DataPropertyName = "OperateBtn" });
            SetGridColumnWidth();

            SetCheckBoxView(gridFileList.Columns[0]);
        }
        /// <summary>
        /// 设置复选框列表头样式
        /// </summary>
        /// <param name="checkboxCol">列表头列</param>
        private void SetCheckBoxView(DSkinGridListColumn checkboxCol)
        {
            // A select-all checkbox is built in code and placed inside the header of the checkbox
            // column.
            this.chkAll = new DuiCheckBox();
            this.chkAll.Cursor = Cursors.Hand;
            this.chkAll.Size = new Size(21, 18);
            this.chkAll.CheckFlagColor = Color.White;
            this.chkAll.CheckRectBackColorHighLight = Color.FromArgb(46, 108, 249);
            this.chkAll.CheckRectBackColorNormal = Color.White;
            this.chkAll.CheckRectBackColorPressed = Color.FromArgb(46, 108, 249);
            this.chkAll.CheckRectColor = Color.FromArgb(230, 230, 230);
            this.chkAll.CheckRectColorDisabled = Color.FromArgb(219, 223, 227);
            this.chkAll.CheckRectBackColorDisabled = Color.FromArgb(235, 240, 244);
            // Ticking the header sets NeedChange on every PicInfo, but only enabled row checkboxes
            // are visibly changed. When ResetCheckBox is raised, this handler does nothing except
            // lower the flag again, so a programmatic sync of the header does not rewrite the
            // rows.
            this.chkAll.CheckedChanged += (c, d) =>
            {
                if (!ResetCheckBox)
                {
                    if (chkAll.Checked)
                    {
                        chkAll.CheckRectBackColorNormal = Color.FromArgb(37, 144, 235);
                        FileLists.ForEach(p => p.NeedChange = true);
                        for (int i = gridFileList.Rows.Count - 1; i >= 0; i--)
                        {
                            if (gridFileList.Rows[i].Cells[0].CellControl.Controls[0] is DuiCheckBox)
                            {
                                DuiCheckBox cb = (DuiCheckBox)gridFileList.Rows[i].Cells[0].CellControl.Controls[0];
                                if (cb.Enabled)
                                {
                                    cb.CheckState = CheckState.Checked;
                                    cb.Checked = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        chkAll.CheckRectBackColorNormal = Color.White;
                        FileLists.ForEach(p => p.NeedChange = false);
                        for (int i = gridFileList.Rows.Count - 1; i >= 0; i--)
                        {
                            if (gridFileList.Rows[i].Cells[0].CellControl.Controls[0] is DuiCheckBox)
                            {
                                DuiCheckBox cb = (DuiCheckBox)gridFileList.Rows[i].Cells[0].CellControl.Controls[0];
                                if (cb.Enabled)
                                {
                                    cb.Checked = false;
                                    cb.CheckState = CheckState.Unchecked;
                                }
                            }
                        }
                    }
                }
                else
                {
                    ResetCheckBox = false;
                }
            };
            // The checkbox is centred in the header cell. With ColumnHeight 42 and a height of 18,
            // for example, the top offset is (42 - 18) / 2 = 12.
            this.chkAll.Location = new Point((checkboxCol.Width - this.chkAll.Width) / 2, (gridFileList.ColumnHeight - this.chkAll.Height) / 2);
            this.chkAll.Anchor = AnchorStyles.None;

            checkboxCol.Item.Controls.Add(this.chkAll);
        }
        /// <summary>
        /// 重置复选框状态
        /// </summary>
        private void ResetCheckBoxState()
        {
            // The header is checked only when no bound row has NeedChange "false". An empty grid
            // therefore gives iRes 0, and the header shows as checked.
            chkAll.Enabled = true;
            int iRes = 0;
            foreach (DataRowView item in gridFileList.DataSource as DataView)
            {
                if (item["NeedChange"].ToString().ToLower() == "false")
                {
                    iRes++;
                }
            }
            bool isTrue = iRes == 0;
            // ResetCheckBox is raised only when the assignment below will actually change Checked,
            // so the CheckedChanged it triggers consumes the flag instead of pushing the state to
            // the rows.
            if (chkAll.Checked != isTrue)
            {
                this.ResetCheckBox = true;
            }
            chkAll.Checked = isTrue;
            chkAll.CheckRectBackColorNormal = isTrue ? Color.FromArgb(37, 144, 235) : Color.White;
        }
        /// <summary>
        /// 文件列表拖放操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridFileList_DragDrop(object sender, DragEventArgs e)
        {
            // The whole drop is checked before anything is added. A single non-image extension, an
            // already imported path, or a file name already in the list cancels the entire drop
            // with a message.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            for (int i = 0; i < files.Length; i++)
            {
                // Only the extensions .jpg, .bmp, .png and .gif are accepted, compared in lower
                // case.
                if (Path.GetExtension(files[i]).ToLower() != ".jpg" && Path.GetExtension(files[i]).ToLower() != ".bmp" && Path.GetExtension(files[i]).ToLower() != ".png" && Path.GetExtension(files[i]).ToLower() != ".gif")
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("存在非图片格式文件");
                    return;
                }
                for (int j = 0; j < FileLists.Count; j++)
                {
                    if (files[i].Equals(FileLists[j].FilePath.ToString()))
                    {
                        AlvorioWinLib.Common.MsgBox.ShowInformation("文件：" + Path.GetFileName(files[i]) + "已导入");
                        return;
                    }
                    else if (Path.GetFileName(files[i]).Equals(FileLists[j].FileName))
                    {
                        AlvorioWinLib.Common.MsgBox.ShowInformation("文件：" + Path.GetFileName(files[i]) + "已存在");
                        return;
                    }
                }
            }
            // Files are added one at a time, so getFileInfo sees the growing Count and assigns
            // consecutive sequence numbers.
            for (int i = 0; i < files.Length; i++)
            {
                PicInfo fileInfo = getFileInfo(files[i]);
                FileLists.Add(fileInfo);
            }

            RefreshGridData();
            DoRefreshControl();
        }
        /// <summary>
        /// 文件列表拖入操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridFileList_DragEnter(object sender, DragEventArgs e)
        {
            // While a run is active (suspend true) drops are refused. Otherwise, only file-list
            // data gets a Link effect.
            if (suspend)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Link;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }
        /// <summary>
        /// 控件任务执行回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridFileList_AcceptTask(object sender, AcceptTaskEventArgs e)
        {
            // Row buttons and templates raise named tasks. The row's bound DataRowView identifies
            // the file.
            DSkinGridListRow gridRow = (DSkinGridListRow)e.Data;
            if (e.TaskName == "删除")
            {
                //删除（需改名好的序号）
                DataRowView drv = (DataRowView)gridRow.RowData;
                string filePath = drv["FilePath"].ToString();

                // The item is matched by full path. The sequence numbers above it then shift down
                // by one, so removing "2" from 1, 2, 3, 4 leaves 1, 2, 3.
                PicInfo delFile = FileLists.Find(s => s.FilePath == filePath);
                FileLists.Remove(delFile);
                FileLists.Where(s => Convert.ToInt32(s.Xh) > Convert.ToInt32(delFile.Xh)).ToList().ForEach(s => s.Xh = (Convert.ToInt32(s.Xh) - 1).ToString());
                RefreshGridData();
                DoRefreshControl();
            }
            else if (e.TaskName == "Export")
            {
                //导出
                ExportFile(gridRow.RowData);
            }
            else if (e.TaskName == "继续")
            {
                //继续
                suspend = false;
                // Clearing suspend makes the running loop stop at its next check. Rows whose
                // button text starts with "--" or whose state ends in "Compressing" are reset to
                // waiting, with no size and no temp output, so they can be rerun.
                FileLists.FindAll(s => (s.OperateBtn.StartsWith("--") || s.NowState.EndsWith("Compressing"))).ForEach(s => { s.NowState = "等待压缩"; s.CompressSize = "--"; s.TempFilePath = ""; s.OperateBtn = "删除"; });
                ddlConfig.Enabled = true;
                chkColor.Enabled = true;
                btnAddFile.EnableClick = true;
                btnDelFile.Enabled = true;
                suspend = false;
                RefreshGridData();
                DoRefreshControl();
            }
            else if (e.TaskName == "DataBind")
            {
                //数据绑定
                ResetCheckBoxState();
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        private void ExportFile(object rowData)
        {
            #region
            // The suggested name is the temp output's name plus a timestamp, and the dialog opens
            // in the source file's folder. If the user picks the temp file itself, it is only
            // revealed in Explorer. Otherwise any existing target is deleted and the temp file is
            // copied over it.
            DataRowView drv = (DataRowView)rowData;
            string tmpPath = drv["TempFilePath"].ToString();
            string FilePath = drv["FilePath"].ToString();
            SaveFileDialog sFileDialog = new SaveFileDialog();
            sFileDialog.Title = "导出您压缩后的文件";
            sFileDialog.FileName = Path.GetFileNameWithoutExtension(tmpPath) + "-" + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(tmpPath);
            sFileDialog.InitialDirectory = Path.GetDirectoryName(FilePath);
            sFileDialog.Filter = "图片|*.png;*.jpg;*.gif;*.bmp";
            if (sFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileName = sFileDialog.FileName;
            if (fileName == tmpPath)
            {
                ComFunction.CallAppExRun("explorer.exe", "/select,\"" + fileName, true);
                return;
            }
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            File.Copy(tmpPath, fileName);
            ComFunction.CallAppExRun("explorer.exe", "/select,\"" + fileName, true);
            #endregion
            return;
        }
        /// <summary>
        /// 获取文件详细信息
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        private PicInfo getFileInfo(string FilePath)
        {
            // New items start unchecked, waiting, and with a delete button.
            PicInfo fileInfo = new PicInfo
            {
                FilePath = FilePath,
                FileName = Path.GetFileName(FilePath),
                NowState = "等待压缩",
                OperateBtn = "删除",
                NeedChange = false
            };
            // RealSize holds the byte length. A length of 0 later makes OptimizeGridFiles reject
            // the file.
            FileInfo readFile = new FileInfo(FilePath);
            long tmpSize = readFile.Length;
            fileInfo.RealSize = tmpSize;
            fileInfo.CompressSize = "--";
            fileInfo.FileSize = FileOpi.getFileSizeStr(tmpSize);

            // Xh is one more than the current Count. The caller must add the item before calling
            // again, or two items would get the same number.
            fileInfo.Xh = (FileLists.Count + 1).ToString();
            return fileInfo;
        }
        /// <summary>
        /// 刷新文件列表数据
        /// </summary>
        private void RefreshGridData()
        {
            // The grid is rebuilt from scratch from FileLists on every refresh, so row i always
            // matches FileLists[i].
            DataTable dt = ConvertHelper<PicInfo>.ListToDataTable(FileLists);
            gridFileList.DataSource = dt.DefaultView;
            gridFileList.DataBind();
            SetGridToolTip(this.gridFileList);

            SetGridColumnWidth();
            // The header checkbox is cleared after each rebind. ResetCheckBox is not raised here,
            // so this also passes through the header's CheckedChanged handler.
            chkAll.Checked = false;
            chkAll.CheckState = CheckState.Unchecked;
            chkAll.CheckRectBackColorNormal = Color.White;
        }
        /// <summary>
        /// 设置列表列宽度
        /// </summary>
        private void SetGridColumnWidth()
        {
            // The seven column weights add up to 100. They are reapplied after binding and on
            // resize.
            ComFunction.SetGridListColumnsWidth(this.gridFileList, new Dictionary<int, int> { { 0, 5 }, { 1, 8 }, { 2, 45 }, { 3, 10 }, { 4, 12 }, { 5, 10 }, { 6, 10 } });
        }
        //设置悬浮提示
        private void SetGridToolTip(DSkinGridList gridList)
        {
            // Only cells without a template, which are the plain text columns, get a tooltip built
            // from their text.
            foreach (DSkinGridListRow row in this.gridFileList.Rows)
            {
                foreach (DSkinGridListCell rdr in row.Cells)
                {
                    if (rdr.Template == null)
                    {
                        rdr.CellControl.ToolTip = ComFunction.CutToolTip(rdr.Text);
                    }
                }
            }
        }
        /// <summary>
        /// 清空列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_MouseClick(object sender, MouseEventArgs e)
        {
            FileLists.Clear();
            RefreshGridData();
            DoRefreshControl();
        }
        /// <summary>
        /// 浏览选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_MouseClick(object sender, MouseEventArgs e)
        {
            // Unlike drag-drop, only an identical path counts as a duplicate here. Each duplicate
            // gets its own message and is skipped, while the other selected files are still added.
            if (e.Button == MouseButtons.Left)
            {
                using (System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog())
                {
                    //设置文件类型
                    dlg.FileOk += new CancelEventHandler(ComFunction.FileDialog_FileOk);
                    //设置多选
                    dlg.Multiselect = true;
                    dlg.Filter = "图片|*.png;*.jpg;*.gif;*.bmp";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        for (int i = 0; i < dlg.FileNames.Length; i++)
                        {
                            bool hasAdd = false;
                            for (int j = 0; j < FileLists.Count; j++)
                            {
                                if (!string.IsNullOrEmpty(FileLists[j].FilePath.ToString()) && dlg.FileNames[i].Equals(FileLists[j].FilePath.ToString()))
                                {
                                    AlvorioWinLib.Common.MsgBox.ShowInformation("文件：" + Path.GetFileName(dlg.FileNames[i]) + "已导入");
                                    hasAdd = true;
                                }
                            }
                            if (!hasAdd)
                            {
                                FileLists.Add(getFileInfo(dlg.FileNames[i]));
                            }
                        }
                        RefreshGridData();
                        DoRefreshControl();
                    }
                }
            }
        }
        /// <summary>
        /// 调整列表列大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridFileList_SizeChanged(object sender, EventArgs e)
        {
            SetGridColumnWidth();
        }
        /// <summary>
        /// 删除选中文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDelFile_Click(object sender, EventArgs e)
        {
            // Row checkbox states are copied into FileLists by index, which relies on the grid
            // rows being in list order. The remaining items are then renumbered from 1.
            for (int i = 0; i < gridFileList.Rows.Count; i++)
            {
                DuiCheckBox cb = (DuiCheckBox)gridFileList.Rows[i].Cells[0].CellControl.Controls[0];
                FileLists[i].NeedChange = cb.Checked;
            }
            if (FileLists.Exists(p => p.NeedChange))
            {
                FileLists.RemoveAll(p => p.NeedChange);
                int index = 1;
                FileLists.ForEach(p => p.Xh = (index++).ToString());
                chkAll.Checked = false;
                chkAll.CheckState = CheckState.Unchecked;
                chkAll.CheckRectBackColorNormal = Color.White;
            }
            else
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请选择要删除的图片");
                return;
            }
            RefreshGridData();
            DoRefreshControl();
        }
        /// <summary>
        /// 压缩配置发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DdlConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            DoRefreshControl();
        }
        /// <summary>
        /// 灰度配置发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkColor_CheckStateChanged(object sender, EventArgs e)
        {
            DoRefreshControl();
        }
        /// <summary>
        /// 单击图片检测按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnStart_MouseClick(object sender, MouseEventArgs e)
        {
            // suspend doubles as a "run active" flag: clicks during a run are ignored. Every item
            // is reset to waiting, unchecked, with no size and no temp output, before the run
            // starts.
            if (e.Button == MouseButtons.Left)
            {
                if (suspend)
                {
                    return;
                }
                suspend = true;
                FileLists.ForEach(p => { p.NowState = "等待压缩"; p.NeedChange = false; p.OperateBtn = "正在压缩"; p.CompressSize = "--"; p.TempFilePath = ""; });
                RefreshGridData();
                // The list's scroll value is set to 1 and then back to 0 after short delays.
                this.Sleep(30, () =>
                {
                    this.gridFileList.InnerListBox.Value = 1D;
                    this.Sleep(10, () =>
                    {
                        this.gridFileList.InnerListBox.Value = 0D;
                    });
                });

                // The thread body only posts DoOptimize back to the UI thread through BeginInvoke
                // and then ends, so the actual work runs on the UI thread.
                t = new Thread(DoOptimize);
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
            }
        }
        /// <summary>
        /// 进行压缩（不然gif那个loading不能动）
        /// </summary>
        private void DoOptimize()
        {
            // Called from the worker thread, the method re-queues itself on the UI thread and
            // returns. The second call, on the UI thread, does the work.
            if (this.InvokeRequired)
            {
                DoCompressDlg DoCompressAsyncCallback = new DoCompressDlg(DoOptimize);
                this.BeginInvoke(DoCompressAsyncCallback);
                return;
            }
            // Start and export are disabled here but not re-enabled below. That happens in the
            // DoRefreshControl call at the end of OptimizeGridFiles, or through the continue task
            // if the loop returns early.
            this.btnStart.EnableClick = this.btnStart2.EnableClick = this.btnExport.EnableClick = false;
            this.ddlConfig.Enabled = false;
            this.chkColor.Enabled = false;
            this.btnAddFile.EnableClick = false;
            this.btnDelFile.Enabled = false;
            OptimizeGridFiles();
            this.ddlConfig.Enabled = true;
            this.chkColor.Enabled = true;
            this.btnAddFile.EnableClick = true;
            this.btnDelFile.Enabled = true;
            this.suspend = false;
        }
        /// <summary>
        /// 图片收集遍历
        /// </summary>
        /// <param name="startIndex"></param>
        private void OptimizeGridFiles(int startIndex = 0)
        {
            // The temp folder is prepared once per run, before any outputs are written. The
            // counters are incremented but not read afterwards.
            DirectoryOpi.TruncateDirPath(this.tempFilePath, true);
            var successCount = 0;
            var failCount = 0;
            for (int i = startIndex; i < this.gridFileList.RowCount; i++)
            {
                // Each time suspend is found cleared, the loop returns immediately, and the
                // current row is left showing "继续". The grid refresh at the bottom is skipped.
                if (!suspend)
                {
                    return;
                }
                DSkinGridListRow gridRow = this.gridFileList.Rows[i];
                DataRowView drv = (DataRowView)gridRow.RowData;
                // The item is looked up by file name, not by path.
                PicInfo fileInfo = FileLists.Find(p => p.FileName == drv["FileName"].ToString());
                ChangeState("正在压缩", "Compressing", gridRow, fileInfo);
                string filePath = fileInfo.FilePath;
                // Paths over 240 characters are rejected. The message shows the first 50 and last
                // 15 characters.
                if (filePath.Length > 240)
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("文件：" + filePath.Substring(0, 50) + "..." + filePath.Substring(filePath.Length - 15, 15) + "名称过长，请先进行截取");
                    ChangeState("压缩不成功", "ConsFail", gridRow, fileInfo);
                    failCount++;
                    continue;
                }
                if (!suspend)
                {
                    ChangeState("继续", "Continue", gridRow, fileInfo);
                    return;
                }
                string sAllName = Path.GetFileNameWithoutExtension(filePath);
                // "-优化" is removed from the base name, so "a-优化.png" becomes "a.png" in the same
                // folder. That rebuilt path is what the open-file check inspects.
                filePath = Path.GetDirectoryName(filePath) + @"\" + sAllName.Replace("-优化", "") + Path.GetExtension(filePath);
                if (ComFunction.IsFileOpen(filePath))
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("图片：" + fileInfo.FileName + "已被打开,请先关闭");
                    ChangeState("压缩不成功", "ConsFail", gridRow, fileInfo);
                    failCount++;
                }
                else if (fileInfo.RealSize == 0)
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("图片：" + fileInfo.FileName + "图片大小异常,请先修改");
                    ChangeState("压缩不成功", "ConsFail", gridRow, fileInfo);
                    failCount++;
                }
                else
                {
                    if (!suspend)
                    {
                        ChangeState("继续", "Continue", gridRow, fileInfo);
                        return;
                    }

                    ChangeState("正在压缩", "Compressing", gridRow, fileInfo);

                    string outFilePath = tempFilePath + @"\" + fileInfo.FileName;
                    string ErrorMsg = "";
                    // Any option other than index 0 runs the external compressor into the temp
                    // folder under the same file name.
                    if (ddlConfig.SelectedIndex != 0)
                    {
                        ErrorMsg = new ZtbFileExternalProxy().DoCompressPic(fileInfo.FilePath, outFilePath, "Compressing", "", "图片压缩", false, "图片压缩", false);
                        if (string.IsNullOrEmpty(ErrorMsg))
                        {
                            FileInfo afterInfo = new FileInfo(outFilePath);
                            long powerSize = afterInfo.Length;
                            fileInfo.CompressSize = FileOpi.getFileSizeStr(powerSize);
                            // If the output is not smaller than the original, the compressor is
                            // run again with the other option. For example, a 500 KB source giving
                            // 520 KB is retried, and a retry of 480 KB goes on, while 510 KB would
                            // mark the row failed.
                            if (powerSize >= fileInfo.RealSize)
                            {
                                ErrorMsg = new ZtbFileExternalProxy().DoCompressPic(fileInfo.FilePath, outFilePath, "ConsFail", "", "最小失真", false, "最小失真", false);
                                FileInfo finallyInfo = new FileInfo(outFilePath);
                                powerSize = finallyInfo.Length;
                                if (powerSize >= fileInfo.RealSize)
                                {
                                    ChangeState("压缩不成功", "ConsFail", gridRow, fileInfo);
                                    failCount++;
                                    continue;
                                }
                            }
                            gridRow.Cells[4].Text = fileInfo.CompressSize;
                        }
                        else
                        {
                            if (!suspend)
                            {
                                return;
                            }
                            fileInfo.NowState = "压缩过程中出错";
                            ChangeState("压缩不成功", "ConsFail", gridRow, fileInfo);
                            failCount++;
                            continue;
                        }
                    }
                    else
                    {
                        // With index 0 the original is copied unchanged into the temp folder,
                        // overwriting any earlier copy, so a grayscale-only run still has a
                        // working copy.
                        File.Copy(fileInfo.FilePath, outFilePath, true);
                    }

                    if (!suspend)
                    {
                        ChangeState("继续", "Continue", gridRow, fileInfo);
                        return;
                    }
                    // Grayscale runs only after an error-free step. It replaces outFilePath with
                    // the new "-fz2" file in the temp folder.
                    if (string.IsNullOrEmpty(ErrorMsg) && chkColor.Checked)
                    {
                        outFilePath = getGrayPath(outFilePath, ref ErrorMsg);
                    }
                    if (string.IsNullOrEmpty(ErrorMsg))
                    {
                        // On success, the final path and its real size are recorded. This size
                        // supersedes the one written after the first compression pass.
                        fileInfo.TempFilePath = outFilePath;
                        FileInfo compres = new FileInfo(outFilePath);
                        long compresSize = compres.Length;
                        fileInfo.CompressSize = FileOpi.getFileSizeStr(compresSize);
                        gridRow.Cells[4].Text = fileInfo.CompressSize;
                        ChangeState("压缩成功", "ConsSuccess", gridRow, fileInfo);
                        successCount++;
                    }
                    else
                    {
                        if (!suspend)
                        {
                            return;
                        }
                        fileInfo.NowState = "压缩过程中出错";
                        ChangeState("压缩不成功", "ConsFail", gridRow, fileInfo);
                        failCount++;
                    }
                }
            }
            RefreshGridData();
            DoRefreshControl();
        }
        /// <summary>
        /// 图片压缩过程中修改状态
        /// </summary>
        /// <param name="StateText">控件文字描述</param>
        /// <param name="StateValue">控件状态值</param>
        /// <param name="gridRow">表格数据</param>
        /// <param name="file">文件对象</param>
        private void ChangeState(string StateText, string StateValue, DSkinGridListRow gridRow, PicInfo file)
        {
            // The state value chooses the icon and text colour. Anything not listed, such as
            // "Continue", falls to the waiting icon.
            Bitmap sbm;
            Color ct;
            switch (StateValue)
            {
                case "Compressing":
                    sbm = Resources.loading;
                    ct = Color.FromArgb(140, 140, 140);
                    break;
                case "ConsSuccess":
                    sbm = Resources.sign_success;
                    ct = Color.FromArgb(13, 178, 129);
                    break;
                case "ConsFail":
                    sbm = Resources.state_error;
                    ct = Color.FromArgb(224, 44, 44);
                    break;
                default:
                    sbm = Resources.state_wait;
                    ct = Color.FromArgb(56, 121, 247);
                    break;
            }
            ((DuiPictureBox)gridRow.Cells[5].CellControl.Controls[0]).Image = sbm;
            gridRow.Cells[5].CellControl.Controls[1].Text = StateText;
            gridRow.Cells[5].CellControl.Controls[1].ForeColor = ct;
            // NowState is stored as "text-value", for example "压缩成功-ConsSuccess". Other methods
            // test its suffix with EndsWith.
            file.NowState = StateText + "-" + StateValue;
            // OperateBtn is stored as "text-colour". The button reads "继续" only while a row is
            // compressing.
            string BtnText = "删除";
            string BtnColor = "#666";
            if (StateValue == "Compressing")
            {
                BtnText = "继续";
                BtnColor = "#333";
            }
            file.OperateBtn = BtnText + "-" + BtnColor;
            if (gridRow.Cells[6].CellControl.Controls.Count > 0)
            {
                if (gridRow.Cells[6].CellControl.Controls[0] is DuiButton)
                {
                    DuiButton cb = (DuiButton)gridRow.Cells[6].CellControl.Controls[0];
                    // During a run, rows not currently compressing show "--" instead of the delete
                    // button.
                    if (suspend && BtnText == "删除")
                    {
                        cb.Text = "--";
                    }
                    else
                    {
                        cb.Text = BtnText;
                    }
                    cb.ForeColor = ColorTranslator.FromHtml(BtnColor);
                    Point oldpt = cb.Location;
                    // The button is recentred horizontally because its width can change with the
                    // new text.
                    Point newpt = new Point((gridRow.Cells[6].ContentSize.Width - cb.Width) / 2, oldpt.Y);
                    cb.Location = newpt;
                }
            }
        }
        /// <summary>
        /// 图片黑白化
        /// </summary>
        /// <param name="OldPicPath">旧路径</param>
        /// <param name="ErrorMsg">错误提示</param>
        /// <returns></returns>
        private string getGrayPath1(string OldPicPath, ref string ErrorMsg)
        {
            FileInfo dt = new FileInfo(OldPicPath);
            long oldPicSize = dt.Length;
            string strOut = tempFilePath + @"\" + Path.GetFileNameWithoutExtension(OldPicPath) + "-fz2" + Path.GetExtension(OldPicPath);
            if (File.Exists(strOut))
            {
                File.Delete(strOut);
            }
            try
            {
                Bitmap OldPic = (Bitmap)Image.FromFile(OldPicPath);
                Rectangle rect = new Rectangle(0, 0, OldPic.Width, OldPic.Height);
                BitmapData Date = OldPic.LockBits(rect, ImageLockMode.ReadWrite, OldPic.PixelFormat);
                IntPtr ptr = Date.Scan0;
                int length = OldPic.Width * OldPic.Height * 3;
                byte[] oldbytes = new byte[length];//数组
                Marshal.Copy(ptr, oldbytes, 0, length);
                for (int i = 0; i < oldbytes.Length; i += 3)
                {
                    var sA = oldbytes[i + 2] * 0.299 + oldbytes[i + 1] * 0.587 + oldbytes[i + 0] * 0.114;
                    oldbytes[i] = oldbytes[i + 1] = oldbytes[i + 2] = (byte)sA;
                }
                Marshal.Copy(oldbytes, 0, ptr, length);
                OldPic.UnlockBits(Date);
                OldPic.Save(strOut);
                return strOut;
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
                return "";
            }
        }
        /// <summary>
        /// 图片黑白化
        /// </summary>
        /// <param name="OldPicPath">旧路径</param>
        /// <param name="ErrorMsg">错误信息</param>
        /// <returns></returns>
        private string getGrayPath(string OldPicPath, ref string ErrorMsg)
        {
            // The output name adds "-fz2" before the extension, and any previous file with that
            // name is removed first. On any exception, ErrorMsg receives the message and an empty
            // path is returned, which the caller treats as failure.
            FileInfo dt = new FileInfo(OldPicPath);
            long oldPicSize = dt.Length;
            string strOut = tempFilePath + @"\" + Path.GetFileNameWithoutExtension(OldPicPath) + "-fz2" + Path.GetExtension(OldPicPath);
            if (File.Exists(strOut))
            {
                File.Delete(strOut);
            }

            try
            {
                Bitmap OldPic = (Bitmap)Image.FromFile(OldPicPath);

                // The loaded bitmap is converted in place.
                Bitmap newBm = this.ConvertBlackAndWhite(OldPic);

                newBm.Save(strOut);
                newBm.Dispose();
                OldPic.Dispose();
                return strOut;
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
                return "";
            }
        }
        /// <summary>
        /// Each pixel gets the plain average of its channels, using integer division: (200, 100,
        /// 50) gives 350 / 3 = 116 for all three channels.
        /// </summary>
        public Bitmap BWPic(Bitmap mybm, int width, int height)
        {
            Bitmap newmybm = new Bitmap(width, height);
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    int average;

                    Color pixel = mybm.GetPixel(x, y);
                    average = (pixel.R + pixel.G + pixel.B) / 3;

                    newmybm.SetPixel(x, y, Color.FromArgb(average, average, average));
                }
            }
            return newmybm;
        }
        private void BtnExport_MouseClick(object sender, MouseEventArgs e)
        {
            // Outputs go into a new subfolder of the chosen folder, named "pic-view-caches" plus a
            // minute-level timestamp.
            FolderBrowserDialog sFolderDialog = new FolderBrowserDialog();
            if (sFolderDialog.ShowDialog() == DialogResult.OK)
            {
                string tmpPath = "";
                string FilePath = sFolderDialog.SelectedPath;
                tmpPath = FilePath + "\\pic-view-caches" + DateTime.Now.ToString("yyMMddHHmm");
                DirectoryOpi.TruncateDirPath(tmpPath, true);

                for (int i = 0; i < this.gridFileList.Rows.Count; i++)
                {
                    DuiCheckBox cb = (DuiCheckBox)gridFileList.Rows[i].Cells[0].CellControl.Controls[0];
                    FileLists[i].NeedChange = cb.Checked;
                }
                // Checked items are exported whatever their state. If nothing is checked, every
                // successfully processed item with a temp output is exported instead. Explorer
                // then opens the folder.
                if (this.FileLists.FindAll(p => p.NeedChange).Count > 0)
                {
                    foreach (PicInfo file in this.FileLists.FindAll(p => p.NeedChange))
                    {
                        File.Copy(file.TempFilePath, tmpPath + @"\" + file.FileName, true);
                    }
                }
                else
                {
                    foreach (PicInfo file in this.FileLists.FindAll(p => p.NowState.EndsWith("ConsSuccess") && !string.IsNullOrEmpty(p.TempFilePath)))
                    {
                        File.Copy(file.TempFilePath, tmpPath + @"\" + file.FileName, true);
                    }
                }
                ComFunction.CallAppExRun("explorer.exe", tmpPath, true);
            }
        }
        /// <summary>
        /// 控件状态刷新
        /// </summary>
        private void DoRefreshControl()
        {
            // Calls from other threads are re-queued on the UI thread through mainPanel.
            if (this.mainPanel.InvokeRequired)
            {
                DelegateRefreshControl DelegateRefreshControlCallback = new DelegateRefreshControl(DoRefreshControl);
                this.mainPanel.BeginInvoke(DelegateRefreshControlCallback);
                return;
            }
            if (FileLists.Count > 0)
            {
                this.pnlNoFile.Visible = false;
                this.pnlAddFile.Visible = true;
                // The start and export buttons work only if something would change the file: the
                // compressor option is selected or grayscale is on. Index 0 with grayscale off
                // leaves them disabled.
                this.btnStart.EnableClick = this.btnStart2.EnableClick = this.btnExport.EnableClick = (ddlConfig.SelectedIndex != 0 || this.chkColor.Checked);
                // The first button panel, with start only, shows until at least one item has
                // succeeded. After that, the panel with restart and export replaces it.
                if (FileLists.FindAll(p => p.NowState.EndsWith("ConsSuccess")).Count == 0)
                {
                    this.btnStart.Visible = true;
                    this.btnStart2.Visible = this.btnExport.Visible = false;
                    this.pnlButton2.Visible = false;
                    this.pnlButton1.Visible = true;
                }
                else
                {
                    this.btnStart.Visible = false;
                    this.btnStart2.Visible = this.btnExport.Visible = true;
                    this.pnlButton2.Visible = true;
                    this.pnlButton1.Visible = false;
                }
            }
            else
            {
                this.btnStart.EnableClick = this.btnStart2.EnableClick = this.btnExport.EnableClick = false;
                this.pnlNoFile.Visible = true;
                this.pnlAddFile.Visible = false;
                this.btnStart.Visible = true;
                this.btnStart2.Visible = this.btnExport.Visible = false;
                this.pnlButton2.Visible = false;
                this.pnlButton1.Visible = true;
            }

            // Both buttons take their colour from btnStart.Enabled.
            if (this.btnStart.Enabled)
            {
                this.btnStart.BaseColor = this.btnExport.BaseColor = this.btnStart.HoverColor = this.btnExport.HoverColor = ColorTranslator.FromHtml("#2E6CF9");
            }
            else
            {
                this.btnStart.BaseColor = this.btnExport.BaseColor = this.btnStart.HoverColor = this.btnExport.HoverColor = ColorTranslator.FromHtml("#B9CCF6");
            }
        }

        /// <summary>
        /// Holds the colour matrix shared between ConvertBlackAndWhite, which sets it, and Apply,
        /// which reads it, so Matrix must be set before Apply is called.
        /// </summary>
        public float[][] Matrix
        {
            get { return su; }
            set { su = value; }
        }

        /// <summary>
        /// 对图像应用色彩矩阵
        /// </summary>
        /// <param name="OriginalImage">原始图像</param>
        public Bitmap Apply(Bitmap OriginalImage)
        {
            // The bitmap is drawn onto itself through the colour matrix. The same instance is
            // modified and returned.
            using (Graphics g = Graphics.FromImage(OriginalImage))
            {
                ColorMatrix colorMatrix = new ColorMatrix(Matrix);//色彩矩阵
                using (ImageAttributes imgAttr = new ImageAttributes())
                {
                    //将色彩矩阵应用与图像属性
                    imgAttr.SetColorMatrix(colorMatrix);
                    //绘制新图像
                    g.DrawImage(OriginalImage,//原始图像
                    new Rectangle(0, 0, OriginalImage.Width, OriginalImage.Height),//目标区域
                    0, 0, OriginalImage.Width, OriginalImage.Height,//原始区域
                    GraphicsUnit.Pixel, imgAttr);//图像属性
                }
            }
            return OriginalImage;
        }

        /// <summary>
        /// 将彩色图片转变为灰度图
        /// </summary>
        /// <param name="Image">原始图像</param>
        public Bitmap ConvertBlackAndWhite(Bitmap Image)
        {
            // In a ColorMatrix, row i weights input channel i. Here every output channel becomes
            // 0.3R + 0.59G + 0.11B, so (200, 100, 50) becomes about 124 in each channel. Alpha
            // passes through unchanged.
            ColorMatrix colorMatrix = new ColorMatrix();
            //控制亮度（R）绿（G）蓝（B）比率
            float RP = 0.3f;
            float GP = 0.59f;
            float BP = 0.11f;

            //控制自己原色生成逻辑
            Matrix = new float[][]{    
                                  new float[] { RP, RP, RP, 0, 0 },
                                  new float[] { GP, GP, GP, 0, 0 },
                                  new float[] { BP, BP, BP, 0, 0 },
                                  new float[] { 0, 0, 0, 1, 0 ,},
                                  new float[] { 0 , 0 , 0, 0, 1 }
                           };
            return Apply(Image);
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
        /// The no-file panel, its picture and its hint label all route drag events to the same
        /// handlers as the grid. btnStart and btnStart2 share BtnStart_MouseClick, and btnAddFile,
        /// picAddFile and lblImport1 all open the file picker.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImageOptimize));
            this.pnlRight = new DSkin.Controls.DSkinPanel();
            this.pnlSet = new DSkin.Controls.DSkinPanel();
            this.lblConfig = new TalreNex.Controls.ContentLabel();
            this.ddlConfig = new TalreNex.Controls.DropDownList();
            this.chkColor = new DSkin.Controls.DSkinCheckBox();
            this.pnlButton2 = new DSkin.Controls.DSkinPanel();
            this.btnExport = new TalreNex.Controls.BlueButton();
            this.btnStart2 = new TalreNex.Controls.WhiteBlueButton();
            this.pnlButton1 = new DSkin.Controls.DSkinPanel();
            this.btnStart = new TalreNex.Controls.BlueButton();
            this.pnlNoFile = new DSkin.Controls.DSkinPanel();
            this.picAddFile = new DSkin.Controls.DSkinPictureBox();
            this.lblImport1 = new TalreNex.Controls.ContentLabel();
            this.lblFilter = new DSkin.Controls.DSkinLabel();
            this.pnlAddFile = new DSkin.Controls.DSkinPanel();
            this.gridFileList = new TalreNex.Controls.NormalGridList();
            this.pnlBottomButton = new DSkin.Controls.DSkinPanel();
            this.btnDelFile = new TalreNex.Controls.NoBorderImgButton();
            this.btnAddFile = new TalreNex.Controls.BlueButton();
            this.mainPanel.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlConfig.InnerListBox)).BeginInit();
            this.pnlButton2.SuspendLayout();
            this.pnlButton1.SuspendLayout();
            this.pnlNoFile.SuspendLayout();
            this.pnlAddFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFileList)).BeginInit();
            this.pnlBottomButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(942, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlAddFile);
            this.mainPanel.Controls.Add(this.pnlNoFile);
            this.mainPanel.Controls.Add(this.pnlRight);
            this.mainPanel.Padding = new System.Windows.Forms.Padding(16);
            this.mainPanel.Size = new System.Drawing.Size(942, 565);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.Borders.LeftColor = System.Drawing.Color.Silver;
            this.pnlRight.Controls.Add(this.pnlSet);
            this.pnlRight.Controls.Add(this.pnlButton2);
            this.pnlRight.Controls.Add(this.pnlButton1);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(663, 16);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Padding = new System.Windows.Forms.Padding(5);
            this.pnlRight.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRight.RightBottom")));
            this.pnlRight.Size = new System.Drawing.Size(263, 533);
            this.pnlRight.TabIndex = 0;
            this.pnlRight.Text = "dSkinPanel1";
            // 
            // pnlSet
            // 
            this.pnlSet.BackColor = System.Drawing.Color.Transparent;
            this.pnlSet.Controls.Add(this.lblConfig);
            this.pnlSet.Controls.Add(this.ddlConfig);
            this.pnlSet.Controls.Add(this.chkColor);
            this.pnlSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSet.Location = new System.Drawing.Point(5, 5);
            this.pnlSet.Name = "pnlSet";
            this.pnlSet.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSet.RightBottom")));
            this.pnlSet.Size = new System.Drawing.Size(253, 348);
            this.pnlSet.TabIndex = 6;
            this.pnlSet.Text = "dSkinPanel1";
            // 
            // lblConfig
            // 
            this.lblConfig.AutoEllipsis = true;
            this.lblConfig.AutoSize = false;
            this.lblConfig.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblConfig.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblConfig.Location = new System.Drawing.Point(14, 20);
            this.lblConfig.Margin = new System.Windows.Forms.Padding(0);
            this.lblConfig.Name = "lblConfig";
            this.lblConfig.Size = new System.Drawing.Size(122, 31);
            this.lblConfig.TabIndex = 0;
            this.lblConfig.Text = "压缩设置";
            this.lblConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConfig.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // ddlConfig
            // 
            this.ddlConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlConfig.AutoDrawSelecedItem = true;
            this.ddlConfig.ButtonBorderWidth = 1;
            this.ddlConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ddlConfig.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ddlConfig.DisplayMember = null;
            this.ddlConfig.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.ddlConfig.DuiBackgroundRender.Radius = 4;
            this.ddlConfig.DuiBackgroundRender.RenderBorders = true;
            this.ddlConfig.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlConfig.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.ddlConfig.HoverColor = System.Drawing.Color.White;
            this.ddlConfig.HoverImage = null;
            this.ddlConfig.Image = ((System.Drawing.Image)(resources.GetObject("ddlConfig.Image")));
            this.ddlConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ddlConfig.ImageOffset = new System.Drawing.Point(-10, 0);
            // 
            // 
            // 
            this.ddlConfig.InnerListBox.BackColor = System.Drawing.Color.White;
            this.ddlConfig.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.ddlConfig.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.ddlConfig.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.ddlConfig.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.ddlConfig.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.ddlConfig.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.ddlConfig.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.ddlConfig.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.ddlConfig.InnerListBox.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlConfig.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ddlConfig.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.ddlConfig.InnerListBox.Name = "";
            this.ddlConfig.InnerListBox.ScrollBarWidth = 12;
            this.ddlConfig.InnerListBox.TabIndex = 0;
            this.ddlConfig.InnerListBox.Value = 0D;
            this.ddlConfig.IsDrawText = false;
            this.ddlConfig.ItemHoverBackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.ddlConfig.Location = new System.Drawing.Point(14, 51);
            this.ddlConfig.Margin = new System.Windows.Forms.Padding(0);
            this.ddlConfig.Name = "ddlConfig";
            this.ddlConfig.NormalImage = null;
            this.ddlConfig.PaddingLeft = 2;
            this.ddlConfig.PressColor = System.Drawing.Color.White;
            this.ddlConfig.PressedImage = null;
            this.ddlConfig.Radius = 0;
            this.ddlConfig.SelectedIndex = -1;
            this.ddlConfig.ShowArrow = false;
            this.ddlConfig.ShowButtonBorder = false;
            this.ddlConfig.Size = new System.Drawing.Size(227, 32);
            this.ddlConfig.TabIndex = 1;
            this.ddlConfig.Text = "请选择";
            this.ddlConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ddlConfig.TextPadding = 3;
            this.ddlConfig.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // 
            // 
            this.ddlConfig.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.ddlConfig.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ddlConfig.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.ddlConfig.ToolStripDropDown.Name = "";
            this.ddlConfig.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.ddlConfig.ToolStripDropDown.Resizable = false;
            this.ddlConfig.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.ddlConfig.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.ddlConfig.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.ddlConfig.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.ddlConfig.ValueMember = null;
            this.ddlConfig.SelectedIndexChanged += new System.EventHandler(this.DdlConfig_SelectedIndexChanged);
            // 
            // chkColor
            // 
            this.chkColor.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkColor.Checked = false;
            this.chkColor.CheckedNormal = global::TorveRex.Pro.Properties.Resources.chkFlag;
            this.chkColor.CheckFlagColor = System.Drawing.Color.Empty;
            this.chkColor.CheckFlagColorDisabled = System.Drawing.Color.Empty;
            this.chkColor.CheckRectBackColorDisabled = System.Drawing.Color.Empty;
            this.chkColor.CheckRectBackColorHighLight = System.Drawing.Color.Empty;
            this.chkColor.CheckRectBackColorNormal = System.Drawing.Color.Empty;
            this.chkColor.CheckRectBackColorPressed = System.Drawing.Color.Empty;
            this.chkColor.CheckRectColor = System.Drawing.Color.Empty;
            this.chkColor.CheckRectColorDisabled = System.Drawing.Color.Empty;
            this.chkColor.CheckRectWidth = 14;
            this.chkColor.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkColor.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.chkColor.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.chkColor.InnerPaddingWidth = 2;
            this.chkColor.InnerRectInflate = 3;
            this.chkColor.Location = new System.Drawing.Point(14, 95);
            this.chkColor.Name = "chkColor";
            this.chkColor.Size = new System.Drawing.Size(185, 24);
            this.chkColor.SpaceBetweenCheckMarkAndText = 3;
            this.chkColor.TabIndex = 2;
            this.chkColor.Text = "黑白处理";
            this.chkColor.TextColorDisabled = System.Drawing.Color.Gray;
            this.chkColor.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.chkColor.UncheckedNormal = global::TorveRex.Pro.Properties.Resources.unChkFlag;
            this.chkColor.CheckStateChanged += new System.EventHandler(this.ChkColor_CheckStateChanged);
            // 
            // pnlButton2
            // 
            this.pnlButton2.BackColor = System.Drawing.Color.Transparent;
            this.pnlButton2.Controls.Add(this.btnExport);
            this.pnlButton2.Controls.Add(this.btnStart2);
            this.pnlButton2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton2.Location = new System.Drawing.Point(5, 353);
            this.pnlButton2.Name = "pnlButton2";
            this.pnlButton2.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlButton2.RightBottom")));
            this.pnlButton2.Size = new System.Drawing.Size(253, 104);
            this.pnlButton2.TabIndex = 8;
            this.pnlButton2.Text = "dSkinPanel1";
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.AutoSize = false;
            this.btnExport.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnExport.ButtonBorderWidth = 1;
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExport.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnExport.DuiBackgroundRender.Radius = 4;
            this.btnExport.DuiBackgroundRender.RenderBorders = true;
            this.btnExport.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExport.ForeColor = System.Drawing.Color.White;
            this.btnExport.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnExport.HoverImage = null;
            this.btnExport.Location = new System.Drawing.Point(14, 63);
            this.btnExport.Margin = new System.Windows.Forms.Padding(0);
            this.btnExport.Name = "btnExport";
            this.btnExport.NormalImage = null;
            this.btnExport.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnExport.PressedImage = null;
            this.btnExport.Radius = 4;
            this.btnExport.ShowButtonBorder = true;
            this.btnExport.Size = new System.Drawing.Size(221, 32);
            this.btnExport.TabIndex = 6;
            this.btnExport.Text = "导出";
            this.btnExport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExport.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnExport.TextPadding = 0;
            this.btnExport.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnExport.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnExport_MouseClick);
            // 
            // btnStart2
            // 
            this.btnStart2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart2.AutoSize = false;
            this.btnStart2.ButtonBorderWidth = 1;
            this.btnStart2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStart2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStart2.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnStart2.DuiBackgroundRender.Radius = 4;
            this.btnStart2.DuiBackgroundRender.RenderBorders = true;
            this.btnStart2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnStart2.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnStart2.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnStart2.HoverImage = null;
            this.btnStart2.Location = new System.Drawing.Point(15, 23);
            this.btnStart2.Margin = new System.Windows.Forms.Padding(0);
            this.btnStart2.Name = "btnStart2";
            this.btnStart2.NormalImage = null;
            this.btnStart2.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnStart2.PressedImage = null;
            this.btnStart2.Radius = 4;
            this.btnStart2.ShowButtonBorder = true;
            this.btnStart2.Size = new System.Drawing.Size(221, 31);
            this.btnStart2.TabIndex = 5;
            this.btnStart2.Text = "开始压缩";
            this.btnStart2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStart2.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnStart2.TextPadding = 0;
            this.btnStart2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnStart2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnStart_MouseClick);
            // 
            // pnlButton1
            // 
            this.pnlButton1.BackColor = System.Drawing.Color.Transparent;
            this.pnlButton1.Controls.Add(this.btnStart);
            this.pnlButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton1.Location = new System.Drawing.Point(5, 457);
            this.pnlButton1.Name = "pnlButton1";
            this.pnlButton1.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlButton1.RightBottom")));
            this.pnlButton1.Size = new System.Drawing.Size(253, 71);
            this.pnlButton1.TabIndex = 7;
            this.pnlButton1.Text = "dSkinPanel1";
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.AutoSize = false;
            this.btnStart.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnStart.ButtonBorderWidth = 1;
            this.btnStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStart.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStart.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnStart.DuiBackgroundRender.Radius = 4;
            this.btnStart.DuiBackgroundRender.RenderBorders = true;
            this.btnStart.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnStart.ForeColor = System.Drawing.Color.White;
            this.btnStart.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnStart.HoverImage = null;
            this.btnStart.Location = new System.Drawing.Point(15, 30);
            this.btnStart.Margin = new System.Windows.Forms.Padding(0);
            this.btnStart.Name = "btnStart";
            this.btnStart.NormalImage = null;
            this.btnStart.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnStart.PressedImage = null;
            this.btnStart.Radius = 4;
            this.btnStart.ShowButtonBorder = true;
            this.btnStart.Size = new System.Drawing.Size(221, 32);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "开始压缩";
            this.btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStart.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnStart.TextPadding = 0;
            this.btnStart.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnStart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnStart_MouseClick);
            // 
            // pnlNoFile
            // 
            this.pnlNoFile.AllowDrop = true;
            this.pnlNoFile.BackColor = System.Drawing.Color.Transparent;
            this.pnlNoFile.Controls.Add(this.picAddFile);
            this.pnlNoFile.Controls.Add(this.lblImport1);
            this.pnlNoFile.Controls.Add(this.lblFilter);
            this.pnlNoFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNoFile.Location = new System.Drawing.Point(16, 16);
            this.pnlNoFile.Name = "pnlNoFile";
            this.pnlNoFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlNoFile.RightBottom")));
            this.pnlNoFile.Size = new System.Drawing.Size(647, 533);
            this.pnlNoFile.TabIndex = 1;
            this.pnlNoFile.Text = "dSkinPanel2";
            this.pnlNoFile.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridFileList_DragDrop);
            this.pnlNoFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridFileList_DragEnter);
            // 
            // picAddFile
            // 
            this.picAddFile.AllowDrop = true;
            this.picAddFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picAddFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picAddFile.Image = global::TorveRex.Pro.Properties.Resources.addFile2;
            this.picAddFile.Images = new System.Drawing.Image[] {
        ((System.Drawing.Image)(global::TorveRex.Pro.Properties.Resources.addFile2))};
            this.picAddFile.Location = new System.Drawing.Point(281, 181);
            this.picAddFile.Name = "picAddFile";
            this.picAddFile.Size = new System.Drawing.Size(100, 100);
            this.picAddFile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAddFile.TabIndex = 11;
            this.picAddFile.Text = "dSkinPictureBox1";
            this.picAddFile.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridFileList_DragDrop);
            this.picAddFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridFileList_DragEnter);
            this.picAddFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnSelect_MouseClick);
            // 
            // lblImport1
            // 
            this.lblImport1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblImport1.AutoEllipsis = true;
            this.lblImport1.AutoSize = false;
            this.lblImport1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblImport1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblImport1.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.lblImport1.Location = new System.Drawing.Point(284, 297);
            this.lblImport1.Margin = new System.Windows.Forms.Padding(0);
            this.lblImport1.Name = "lblImport1";
            this.lblImport1.Size = new System.Drawing.Size(92, 21);
            this.lblImport1.TabIndex = 8;
            this.lblImport1.Text = "点击添加图片";
            this.lblImport1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblImport1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblImport1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnSelect_MouseClick);
            // 
            // lblFilter
            // 
            this.lblFilter.AllowDrop = true;
            this.lblFilter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFilter.AutoEllipsis = true;
            this.lblFilter.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFilter.ForeColor = System.Drawing.Color.FromArgb(115, 119, 123);
            this.lblFilter.Location = new System.Drawing.Point(204, 321);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(257, 21);
            this.lblFilter.TabIndex = 7;
            this.lblFilter.Text = "或将图片拖拽到此处";
            this.lblFilter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFilter.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridFileList_DragDrop);
            this.lblFilter.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridFileList_DragEnter);
            // 
            // pnlAddFile
            // 
            this.pnlAddFile.BackColor = System.Drawing.Color.Transparent;
            this.pnlAddFile.Controls.Add(this.gridFileList);
            this.pnlAddFile.Controls.Add(this.pnlBottomButton);
            this.pnlAddFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAddFile.Location = new System.Drawing.Point(16, 16);
            this.pnlAddFile.Name = "pnlAddFile";
            this.pnlAddFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlAddFile.RightBottom")));
            this.pnlAddFile.Size = new System.Drawing.Size(647, 533);
            this.pnlAddFile.TabIndex = 12;
            this.pnlAddFile.Text = "dSkinPanel3";
            // 
            // gridFileList
            // 
            this.gridFileList.AllowDrop = true;
            // 
            // 
            // 
            this.gridFileList.BackPageButton.AdaptImage = true;
            this.gridFileList.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.BackPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.BackPageButton.Location = new System.Drawing.Point(491, 4);
            this.gridFileList.BackPageButton.Name = "BtnBack";
            this.gridFileList.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.BackPageButton.Radius = 0;
            this.gridFileList.BackPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridFileList.BackPageButton.Text = "上一页";
            this.gridFileList.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.Borders.AllColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridFileList.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridFileList.Borders.LeftColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridFileList.Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridFileList.Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridFileList.ColumnFill = true;
            this.gridFileList.ColumnHeight = 42;
            this.gridFileList.ColumnWidthCanChange = false;
            this.gridFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFileList.DoubleItemsBackColor = System.Drawing.Color.Transparent;
            this.gridFileList.EnabledOrder = false;
            this.gridFileList.EnablePage = false;
            // 
            // 
            // 
            this.gridFileList.FirstPageButton.AdaptImage = true;
            this.gridFileList.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.FirstPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.FirstPageButton.Location = new System.Drawing.Point(443, 4);
            this.gridFileList.FirstPageButton.Name = "BtnFistPage";
            this.gridFileList.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.FirstPageButton.Radius = 0;
            this.gridFileList.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridFileList.FirstPageButton.Text = "首页";
            this.gridFileList.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridFileList.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            // 
            // 
            // 
            this.gridFileList.GoPageButton.AdaptImage = true;
            this.gridFileList.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.gridFileList.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.GoPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.gridFileList.GoPageButton.Name = "BtnGoPage";
            this.gridFileList.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.GoPageButton.Radius = 0;
            this.gridFileList.GoPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridFileList.GoPageButton.Text = "跳转";
            this.gridFileList.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.GridLineColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridFileList.HeaderFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridFileList.HeaderForeColor = System.Drawing.Color.Gray;
            this.gridFileList.HoverItemsBackColor = System.Drawing.Color.Empty;
            // 
            // 
            // 
            this.gridFileList.HScrollBar.AutoSize = false;
            this.gridFileList.HScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridFileList.HScrollBar.Fillet = true;
            this.gridFileList.HScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.HScrollBar.Location = new System.Drawing.Point(0, 56);
            this.gridFileList.HScrollBar.Name = "";
            this.gridFileList.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.gridFileList.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridFileList.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridFileList.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridFileList.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridFileList.HScrollBar.Size = new System.Drawing.Size(647, 8);
            this.gridFileList.HScrollBar.Visible = false;
            // 
            // 
            // 
            this.gridFileList.LastPageButton.AdaptImage = true;
            this.gridFileList.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.LastPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.LastPageButton.Location = new System.Drawing.Point(599, 4);
            this.gridFileList.LastPageButton.Name = "BtnLastPage";
            this.gridFileList.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.LastPageButton.Radius = 0;
            this.gridFileList.LastPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridFileList.LastPageButton.Text = "末页";
            this.gridFileList.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.Location = new System.Drawing.Point(0, 0);
            this.gridFileList.Margin = new System.Windows.Forms.Padding(0);
            this.gridFileList.Name = "gridFileList";
            // 
            // 
            // 
            this.gridFileList.NextPageButton.AdaptImage = true;
            this.gridFileList.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.NextPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.NextPageButton.Location = new System.Drawing.Point(545, 4);
            this.gridFileList.NextPageButton.Name = "BtnNextPage";
            this.gridFileList.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.NextPageButton.Radius = 0;
            this.gridFileList.NextPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridFileList.NextPageButton.Text = "下一页";
            this.gridFileList.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.RowHeight = 40;
            this.gridFileList.SelectedItem = null;
            this.gridFileList.SelectedItemsBackColor = System.Drawing.Color.Empty;
            this.gridFileList.Size = new System.Drawing.Size(647, 478);
            this.gridFileList.TabIndex = 1;
            this.gridFileList.Text = "normalGridList1";
            // 
            // 
            // 
            this.gridFileList.VScrollBar.AutoSize = false;
            this.gridFileList.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridFileList.VScrollBar.BitmapCache = true;
            this.gridFileList.VScrollBar.Fillet = true;
            this.gridFileList.VScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.VScrollBar.LargeChange = 1000;
            this.gridFileList.VScrollBar.Location = new System.Drawing.Point(638, 1);
            this.gridFileList.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.gridFileList.VScrollBar.Maximum = 10000;
            this.gridFileList.VScrollBar.Name = "";
            this.gridFileList.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridFileList.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridFileList.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridFileList.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridFileList.VScrollBar.ShowArrow = false;
            this.gridFileList.VScrollBar.Size = new System.Drawing.Size(8, 433);
            this.gridFileList.VScrollBar.SmallChange = 500;
            this.gridFileList.VScrollBar.Visible = false;
            this.gridFileList.AcceptTask += new System.EventHandler<DSkin.DirectUI.AcceptTaskEventArgs>(this.gridFileList_AcceptTask);
            this.gridFileList.SizeChanged += new System.EventHandler(this.GridFileList_SizeChanged);
            this.gridFileList.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridFileList_DragDrop);
            this.gridFileList.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridFileList_DragEnter);
            // 
            // pnlBottomButton
            // 
            this.pnlBottomButton.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottomButton.Controls.Add(this.btnDelFile);
            this.pnlBottomButton.Controls.Add(this.btnAddFile);
            this.pnlBottomButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomButton.Location = new System.Drawing.Point(0, 478);
            this.pnlBottomButton.Name = "pnlBottomButton";
            this.pnlBottomButton.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottomButton.RightBottom")));
            this.pnlBottomButton.Size = new System.Drawing.Size(647, 55);
            this.pnlBottomButton.TabIndex = 0;
            this.pnlBottomButton.Text = "dSkinPanel4";
            // 
            // btnDelFile
            // 
            this.btnDelFile.BaseColor = System.Drawing.Color.Transparent;
            this.btnDelFile.ButtonBorderWidth = 1;
            this.btnDelFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelFile.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDelFile.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.btnDelFile.HoverColor = System.Drawing.Color.Empty;
            this.btnDelFile.HoverImage = global::TorveRex.Pro.Properties.Resources.deletePic;
            this.btnDelFile.Image = global::TorveRex.Pro.Properties.Resources.deletePic;
            this.btnDelFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelFile.ImageOffset = new System.Drawing.Point(10, 0);
            this.btnDelFile.Location = new System.Drawing.Point(10, 9);
            this.btnDelFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnDelFile.Name = "btnDelFile";
            this.btnDelFile.NormalImage = null;
            this.btnDelFile.PressColor = System.Drawing.Color.Empty;
            this.btnDelFile.PressedImage = null;
            this.btnDelFile.Radius = 4;
            this.btnDelFile.ShowButtonBorder = false;
            this.btnDelFile.Size = new System.Drawing.Size(103, 32);
            this.btnDelFile.TabIndex = 0;
            this.btnDelFile.Text = "删除选中";
            this.btnDelFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelFile.TextInnerPadding = new System.Windows.Forms.Padding(22, 6, 8, 5);
            this.btnDelFile.TextPadding = 0;
            this.btnDelFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDelFile.Click += new System.EventHandler(this.BtnDelFile_Click);
            // 
            // btnAddFile
            // 
            this.btnAddFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAddFile.AutoSize = false;
            this.btnAddFile.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAddFile.ButtonBorderWidth = 1;
            this.btnAddFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddFile.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAddFile.DuiBackgroundRender.Radius = 4;
            this.btnAddFile.DuiBackgroundRender.RenderBorders = true;
            this.btnAddFile.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAddFile.ForeColor = System.Drawing.Color.White;
            this.btnAddFile.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnAddFile.HoverImage = null;
            this.btnAddFile.Image = global::TorveRex.Pro.Properties.Resources.add;
            this.btnAddFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddFile.ImageOffset = new System.Drawing.Point(13, 0);
            this.btnAddFile.Location = new System.Drawing.Point(282, 9);
            this.btnAddFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.NormalImage = null;
            this.btnAddFile.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnAddFile.PressedImage = null;
            this.btnAddFile.Radius = 4;
            this.btnAddFile.ShowButtonBorder = true;
            this.btnAddFile.Size = new System.Drawing.Size(109, 32);
            this.btnAddFile.TabIndex = 0;
            this.btnAddFile.Text = "添加图片";
            this.btnAddFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddFile.TextInnerPadding = new System.Windows.Forms.Padding(30, 6, 13, 5);
            this.btnAddFile.TextPadding = 0;
            this.btnAddFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnAddFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnSelect_MouseClick);
            // 
            // frmImageOptimize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(942, 613);
            // 
            // 
            // 
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmImageOptimize";
            this.Text = "图片优化";
            this.mainPanel.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlSet.ResumeLayout(false);
            this.pnlSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlConfig.InnerListBox)).EndInit();
            this.pnlButton2.ResumeLayout(false);
            this.pnlButton1.ResumeLayout(false);
            this.pnlNoFile.ResumeLayout(false);
            this.pnlNoFile.PerformLayout();
            this.pnlAddFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFileList)).EndInit();
            this.pnlBottomButton.ResumeLayout(false);
            this.pnlBottomButton.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One row of the file list. The property names match the grid columns' DataPropertyName
        /// values. RealSize is in bytes, while FileSize and CompressSize are display strings.
        /// TempFilePath is the final output in the temp folder, and Xh is the 1-based position
        /// stored as text.
        /// </summary>
        private class PicInfo
        {
            private bool _NeedChange;
            private string _Xh;
            private string _FileName;
            private string _FilePath;
            private long _RealSize;
            private string _FileSize;
            private string _CompressSize;
            private string _NowState;
            private string _TempFilePath;
            private string _OperateBtn;
            public bool NeedChange
            {
                get { return this._NeedChange; }
                set { this._NeedChange = value; }
            }
            public string Xh
            {
                get { return this._Xh; }
                set { this._Xh = value; }
            }

            public string FileName
            {
                get { return this._FileName; }
                set { this._FileName = value; }
            }
            public string FilePath
            {
                get { return this._FilePath; }
                set { this._FilePath = value; }
            }
            public long RealSize
            {
                get { return this._RealSize; }
                set { this._RealSize = value; }
            }
            public string FileSize
            {
                get { return this._FileSize; }
                set { this._FileSize = value; }
            }
            public string CompressSize
            {
                get { return this._CompressSize; }
                set { this._CompressSize = value; }
            }
            public string NowState
            {
                get { return this._NowState; }
                set { this._NowState = value; }
            }
            public string TempFilePath
            {
                get { return this._TempFilePath; }
                set { this._TempFilePath = value; }
            }
            public string OperateBtn
            {
                get { return this._OperateBtn; }
                set { this._OperateBtn = value; }
            }
        }
        /// <summary>
        /// These signatures let DoRefreshControl and DoOptimize re-queue themselves onto the UI
        /// thread.
        /// </summary>
        private delegate void DelegateRefreshControl();
        private delegate void DoCompressDlg();
    }
}
