/*
 * Builds a list of .doc/.docx files, compresses each one through
 * ZtbFileExternalProxy.DoCompressWord into a temporary folder owned by this form, and exports the
 * results. Files enter FileLists through the file dialog or drag and drop, with getFileInfo
 * building each entry, and RefreshGridData rebinds the grid to that list and switches panels and
 * buttons to match. Start queues DoCompress on the thread pool; it marshals itself back to the UI
 * thread, resets row states and hands off to CompressGridFiles, which walks the grid rows in
 * order. The shared suspend flag must be true for that loop to continue, and cancel clears it.
 * Exports copy from each entry's TempFilePath, so only rows that compressed successfully can be
 * exported.
 */
using DSkin;
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Pro.Component;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    public partial class frmCompressWord : BaseForm
    {
        /// <summary>
        /// One row of the file grid, bound by property name to the grid columns built in
        /// SetGridFileList.
        /// </summary>
        public class CompressFileInfo
        {
            /// <summary>
            /// Sequence number shown in the first column, kept as a string starting at "1"; the
            /// delete handler renumbers it so the numbers stay contiguous.
            /// </summary>
            private string _Xh;

            private string _FileName;

            private string _FilePath;

            /// <summary>
            /// Source size in bytes; CompressGridFiles treats 0 as an empty file and fails that row
            /// without calling the compressor.
            /// </summary>
            private long _RealSize;

            /// <summary>
            /// Source size in megabytes with two decimals, for display only.
            /// </summary>
            private string _FileSize;

            private string _PageNum;

            /// <summary>
            /// Compressed size in megabytes with two decimals; null until the row compresses
            /// successfully.
            /// </summary>
            private string _CompressSize;

            /// <summary>
            /// Row state as one of "等待中" (set on add or reset), "压缩中", "压缩成功" or "未完成";
            /// RefreshGridData and the resume link match these exact strings.
            /// </summary>
            private string _NowState;

            /// <summary>
            /// Path of the compressed copy, set only on success and cleared by DoCompress's reset;
            /// ExportFile does nothing when it is empty.
            /// </summary>
            private string _TempFilePath;

            public string Xh
            {
                get
                {
                    return _Xh;
                }
                set
                {
                    _Xh = value;
                }
            }

            public string FileName
            {
                get
                {
                    return _FileName;
                }
                set
                {
                    _FileName = value;
                }
            }

            public string FilePath
            {
                get
                {
                    return _FilePath;
                }
                set
                {
                    _FilePath = value;
                }
            }

            public long RealSize
            {
                get
                {
                    return _RealSize;
                }
                set
                {
                    _RealSize = value;
                }
            }

            public string FileSize
            {
                get
                {
                    return _FileSize;
                }
                set
                {
                    _FileSize = value;
                }
            }

            public string PageNum
            {
                get
                {
                    return _PageNum;
                }
                set
                {
                    _PageNum = value;
                }
            }

            public string CompressSize
            {
                get
                {
                    return _CompressSize;
                }
                set
                {
                    _CompressSize = value;
                }
            }

            public string NowState
            {
                get
                {
                    return _NowState;
                }
                set
                {
                    _NowState = value;
                }
            }

            public string TempFilePath
            {
                get
                {
                    return _TempFilePath;
                }
                set
                {
                    _TempFilePath = value;
                }
            }
        }


        //文件操作
        private delegate void DoCompressDlg();
        /// <summary>
        /// Entry point for a full run: switches the bottom bar to the running layout, empties this
        /// form's temp folder, resets row states if an earlier run left any, and then compresses
        /// from row 0.
        /// </summary>
        private void DoCompress()
        {
            //防止线程调用UI线程抛出异常
            if (InvokeRequired)
            {
                // Called from a thread-pool thread by BtnStart_MouseClick, so it re-posts itself
                // to the UI thread and returns; the second call finds InvokeRequired false and
                // does the work, so CompressGridFiles runs on the UI thread.
                DoCompressDlg del = new DoCompressDlg(DoCompress);
                this.BeginInvoke(del);
                return;
            }
            btnStart.Visible = false;
            btnCancel.Visible = true;
            pnlInsertBottom.Visible = false;
            btnCancel.Enabled = true;
            // Clears the temp folder before the run, because every row writes a fresh file into
            // it.
            ComFunction.DeleteFolder(tempFilePath);
            //冲洗设置grid状态
            if (FileLists.Exists(s => s.NowState != "等待中"))
            {
                // A reset only happens if some row is no longer "等待中". All rows go back to
                // waiting, their output sizes and temp paths are cleared so stale exports are
                // impossible, and the first row is marked in progress. Exists returns false on an
                // empty list, so First() is only reached when there is at least one row.
                FileLists.ForEach(s => s.NowState = "等待中");
                FileLists.ForEach(s => { s.CompressSize = s.TempFilePath = null; });
                FileLists.First().NowState = "压缩中";
                RefreshGridData();
            }

            CompressGridFiles();
        }
        /// <summary>
        /// Compresses grid rows from startIndex to the last row, updating each row's status image
        /// and text as it goes, then chooses the end-of-run buttons. The counts cover only the rows
        /// visited in this call.
        /// </summary>
        private void CompressGridFiles(int startIndex = 0)
        {
            //所有已经压缩成功的文件数量
            int successCount = 0;
            //所有压缩失败的文件数量
            int unSuccessCount = 0;

            // Iterates grid rows, not FileLists, and reads each entry back through RowData, so
            // both orders must match; RefreshGridData binds the grid directly to FileLists.
            for (int i = startIndex; i < gridFileList.RowCount; i++)
            {
                // suspend is cleared by BtnCancel_MouseClick. Returning here leaves the bottom
                // buttons as cancel set them and skips the end-of-run block.
                if (!suspend)
                {
                    return;
                }

                DSkinGridListRow gridRow = gridFileList.Rows[i];

                // Cell 4 is the status column built from ImgTextTemplate; its CellControl holds a
                // picture box at index 0 and a text control at index 1.
                var img = (DuiPictureBox)gridRow.Cells[4].CellControl.Controls[0];
                img.Image = Resources.loading;
                gridRow.Cells[4].CellControl.Controls[1].Text = "正在处理中";

                CompressFileInfo file = (CompressFileInfo)gridRow.RowData;
                string filepath = file.FilePath;
                // Paths longer than 240 characters are failed up front. The message shows the
                // first 50 and the last 15 characters, so a 260-character path appears as
                // characters 0–49, "..." and then 245–259.
                if (filepath.Length > 240)
                {
                    MsgBox.ShowInformation("文件名字：" + filepath.Substring(0, 50) + "..." + filepath.Substring(filepath.Length - 15, 15) + "文件夹过长，无法读取！");
                    img.Image = Resources.checkerror;
                    gridRow.Cells[4].CellControl.Controls[1].Text = "压缩失败";
                    file.NowState = "未完成";
                    unSuccessCount++;
                    continue;
                }

                // Rebuilds the path with TempWordPreFixAdd removed from the file name, only for
                // the open-file check. For example, if the name contains that prefix, the check
                // looks at the name without it in the same folder. The compressor below still
                // receives the unchanged file.FilePath.
                string tempFileName = Path.GetFileNameWithoutExtension(filepath);
                filepath = Path.GetDirectoryName(filepath) + @"\" + tempFileName.Replace(TempWordPreFixAdd, "") + Path.GetExtension(filepath);
                if (ComFunction.IsFileOpen(filepath))
                {
                    MsgBox.ShowInformation("文件:“" + file.FileName + "”已被其他进程打开，请关闭后重新操作。");
                    img.Image = Resources.checkerror;
                    gridRow.Cells[4].CellControl.Controls[1].Text = "压缩失败";
                    file.NowState = "未完成";
                    unSuccessCount++;
                    continue;
                }

                // Empty source files (RealSize 0, read when the file was added) are reported and
                // counted as failures.
                if (file.RealSize == 0)
                {
                    MsgBox.ShowInformation("文件:“" + file.FileName + "”为空文件，请重新选择文件。");
                    img.Image = Resources.checkerror;
                    gridRow.Cells[4].CellControl.Controls[1].Text = "压缩失败";
                    file.NowState = "未完成";
                    unSuccessCount++;
                    continue;
                }

                file.NowState = "压缩中";
                // The output name is the row index followed by the source file name, so two rows
                // with the same name from different folders write to different temp files.
                string tempFilePath = this.tempFilePath + @"\" + i + "_" + file.FileName;
                // Defaults to 100. It takes numQXD's value only in "按指定宽度" mode, and only when
                // that value is in 1–100. With the default 80 the argument is "80"; with 0 or 150
                // it stays "100".
                int ddlModeValue = 100;
                if ((ddlMode.SelectedValue).ToString() == "按指定宽度") {
                    //若手动修改了数值框则输入默认为修改值
                    if (this.numQXD.Value > 0 && this.numQXD.Value <= 100) {
                        ddlModeValue = Convert.ToInt32(this.numQXD.Value);
                    }
                }
                //调用压缩lib
                string resstr = new ZtbFileExternalProxy().DoCompressWord(file.FilePath, tempFilePath, (ddlMode.SelectedValue).ToString(), "0", ddlModeValue.ToString(), chkDel.Checked, ddlDPI.SelectedValue.ToString(), false);
                // An empty or null result from DoCompressWord is taken as success; any other
                // string is a failure.
                if (string.IsNullOrEmpty(resstr))
                {
                    file.TempFilePath = tempFilePath;
                    file.NowState = "压缩成功";
                    //压缩之后
                    System.IO.FileInfo fi = new System.IO.FileInfo(tempFilePath);
                    long size = fi.Length;
                    file.CompressSize = (size / 1024.0 / 1024.0).ToString("0.00");
                    gridRow.Cells[3].Text = file.CompressSize;

                    img.Image = Resources.checksuccess;
                    gridRow.Cells[4].CellControl.Controls[1].Text = "压缩成功";
                    successCount++;
                }
                else
                {
                    //如果有中断或者点击取消压缩操作
                    if (!suspend)
                    {
                        // If cancel cleared suspend while this file was being compressed, the
                        // failed result is treated as an interruption: the row is not marked
                        // failed here, since cancel has already set in-progress rows to "未完成".
                        return;
                    }
                    file.NowState = "未完成";
                    img.Image = Resources.checkerror;
                    gridRow.Cells[4].CellControl.Controls[1].Text = "压缩失败";
                    unSuccessCount++;
                }
            }

            //恢复控件状态
            if (successCount > 0)
            {
                // At least one success in this pass shows restart and batch export in place of
                // cancel; with none, the start button comes back instead.
                btnCancel.Visible = false;
                btnRestart.Visible = true;
                btnExportAll.Visible = true;
                RefreshGridData();
            }
            else
            {
                btnCancel.Visible = false;
                btnRestart.Visible = false;
                btnExportAll.Visible = false;
                btnStart.Visible = true;
                RefreshGridData();
            }

        }


        /// <summary>
        /// Order matters here. The temp folder name is stamped to the second when the form is
        /// created and stays fixed for its lifetime. FileLists must exist before RefreshGridData
        /// reads its Count.
        /// </summary>
        public frmCompressWord()
        {
            tempFilePath = Application.StartupPath + @"\TempWordZipFile\" + DateTime.Now.ToString("yyyyMMddHHmmss");
            manualResetEvent = new ManualResetEvent(false);

            InitializeComponent();
            InitDDL();
            FileLists = new List<CompressFileInfo>();

            ddlMode.SelectedIndex = 0;
            // Index 1 selects "150" from InitDDL's list. chkDPI is cleared afterwards because
            // DdlDPI_SelectedIndexChanged checks it whenever the selection changes.
            ddlDPI.SelectedIndex = 1;
            chkDPI.Checked = false;

            SetGridFileList();
            RefreshGridData();
            // On Windows 7 or 8 only the first import label remains, centred horizontally in
            // pnlFile, e.g. (970 - 92) / 2 = 439.
            if (ComFunction.IsWindows7 || ComFunction.IsWindows8())
            {
                this.lblImport2.Visible = false;
                this.lblImportOr.Visible = false;
                this.lblImport1.Location = new System.Drawing.Point((pnlFile.Width - lblImport1.Width) / 2, lblImport1.Location.Y);
                this.contentLabel1.Visible = false;
                this.contentLabel2.Visible = false;
            }
        }

        /// <summary>
        /// On screens narrower than 1366 pixels the form shrinks to 1080×700 before the base load
        /// runs.
        /// </summary>
        public override void ShowLoad()
        {
            if (Screen.PrimaryScreen.Bounds.Width < 1366)
            {
                this.Size = new System.Drawing.Size(1080, 700);
            }
            base.ShowLoad();
        }

        protected void InitDDL()
        {
            // These display strings are also the mode values: CompressGridFiles and
            // DdlMode_SelectedIndexChanged compare against "按指定宽度", and the selected text is
            // passed to the compressor.
            List<string> items = new List<string> { "按原文件", "按指定宽度"};
            ddlMode.InitByList3(items);
            this.ddlMode.InnerListBox.Font = new System.Drawing.Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            List<string> itemsDPI = new List<string> { "100", "150", "300" };
            ddlDPI.InitByList3(itemsDPI);
        }

        /// <summary>
        /// Shows the empty drop panel with a disabled, pale start button when the list is empty;
        /// otherwise shows the grid with an enabled blue start button.
        /// </summary>
        protected void SetControlState()
        {
            if (FileLists.Count == 0)
            {
                pnlFile.Visible = true;
                pnlGrid.Visible = false;
                btnStart.Enabled = false;
                btnStart.BaseColor = Color.FromArgb(173, 210, 248);
                return;
            }

            pnlFile.Visible = false;
            pnlGrid.Visible = true;
            btnStart.Enabled = true;
            btnStart.BaseColor = Color.FromArgb(46, 108, 249);
        }

        /// <summary>
        /// The list of files; it is also the grid's DataSource, so rows and entries correspond by
        /// index.
        /// </summary>
        public List<CompressFileInfo> FileLists;

        /// <summary>
        /// Per-form output folder under the application directory, named by creation time; each run
        /// clears it before writing row files into it.
        /// </summary>
        private string tempFilePath;

        private ManualResetEvent manualResetEvent;

        /// <summary>
        /// Run permission flag: set true by start, restart and resume before compressing, and set
        /// false by cancel; CompressGridFiles stops when it reads false.
        /// </summary>
        private bool suspend;

        /// <summary>
        /// Builds the six columns. The width fractions add up to 1.0, so at a width of 970 they
        /// come to 68, 456, 126, 126, 97 and 97. Both the status and the action columns bind
        /// NowState, through different cell templates.
        /// </summary>
        private void SetGridFileList()
        {
            DSkinGridListColumn colName = new DSkinGridListColumn();
            colName.Name = "序号";
            colName.Width = Convert.ToInt32(this.gridFileList.Width * 0.07);
            colName.DataPropertyName = "Xh";

            DSkinGridListColumn colJEDW = new DSkinGridListColumn();
            colJEDW.Name = "文件名称";
            colJEDW.Width = Convert.ToInt32(this.gridFileList.Width * 0.47);
            colJEDW.DataPropertyName = "FileName";
            colJEDW.DockStyle = DockStyle.Left;

            DSkinGridListColumn colBYZBZ = new DSkinGridListColumn();
            colBYZBZ.Name = "文件大小";
            colBYZBZ.Width = Convert.ToInt32(this.gridFileList.Width * 0.13);
            colBYZBZ.DataPropertyName = "FileSize";
            colBYZBZ.DockStyle = DockStyle.Right;


            DSkinGridListColumn colJFZB = new DSkinGridListColumn();
            colJFZB.Name = "压缩后大小";
            colJFZB.Width = Convert.ToInt32(this.gridFileList.Width * 0.13);
            colJFZB.DataPropertyName = "CompressSize";
            colJFZB.DockStyle = DockStyle.Right;

            DSkinGridListColumn colShortListName = new DSkinGridListColumn();
            colShortListName.Name = "状态";
            colShortListName.Width = Convert.ToInt32(this.gridFileList.Width * 0.1);
            colShortListName.CellTemplate = typeof(ImgTextTemplate);//自定义模板列
            colShortListName.DataPropertyName = "NowState";
            colShortListName.DockStyle = DockStyle.Fill;

            DSkinGridListColumn colActionDelete = new DSkinGridListColumn();
            colActionDelete.Name = "操作";
            colActionDelete.Width = Convert.ToInt32(this.gridFileList.Width * 0.1);
            colActionDelete.CellTemplate = typeof(TextBtnMultiTemplate);
            colActionDelete.DataPropertyName = "NowState";
            colActionDelete.DockStyle = DockStyle.Fill;

            this.gridFileList.Columns.Add(colName);
            this.gridFileList.Columns.Add(colJEDW);
            this.gridFileList.Columns.Add(colBYZBZ);
            this.gridFileList.Columns.Add(colJFZB);
            this.gridFileList.Columns.Add(colShortListName);
            this.gridFileList.Columns.Add(colActionDelete);

            this.gridFileList.HScrollBar.Visible = false;
            this.gridFileList.HScrollBar.Height = 0;

            this.gridFileList.VScrollBar.Width = 10;
            this.gridFileList.VScrollBar.ArrowNormalColor = Color.FromArgb(22, 159, 244);
            this.gridFileList.VScrollBar.ArrowHoverColor = gridFileList.VScrollBar.ArrowPressColor = Color.FromArgb(37, 129, 240);
            this.gridFileList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(22, 159, 244);
            this.gridFileList.VScrollBar.ScrollBarHoverColor = gridFileList.VScrollBar.ScrollBarPressColor = Color.FromArgb(37, 129, 240);
        }

        /// <summary>
        /// Rebinds the grid to FileLists and sets panels and buttons from the list's contents; it
        /// is called after every change to the list or to row states.
        /// </summary>
        private void RefreshGridData()
        {
            if (FileLists.Count > 0)
            {
                this.gridFileList.DataSource = FileLists;
                gridFileList.DataBind();
                SetGridToolTip(gridFileList);
                pnlFile.Visible = false;
                pnlGrid.Visible = true;
                btnStart.Enabled = true;

                btnStart.BaseColor = btnStart.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
                // The import/clear bar is hidden while a run is in progress, which is when the
                // cancel button is visible.
                pnlInsertBottom.Visible = !btnCancel.Visible;

                // Waiting and unfinished rows count as pending, and every other state counts as
                // the rest. The resume link appears only when both counts are non-zero; for
                // example, two successes and one "未完成" give 1 and 2, so it is shown.
                int pendingCount = FileLists.Where(s => s.NowState == "等待中" || s.NowState == "未完成").Count();
                int successOrFailCount = FileLists.Where(s => s.NowState != "等待中" && s.NowState != "未完成").Count();
                if (pendingCount > 0 && successOrFailCount > 0)
                {
                    blueLinkLabel1.Visible = true;
                }
                else
                {
                    blueLinkLabel1.Visible = false;
                }
            }
            else
            {
                // With an empty list the grid rows are removed explicitly and the form returns to
                // its initial drop-panel layout.
                gridFileList.Rows.RemoveRange(0, gridFileList.Rows.Count);
                pnlFile.Visible = true;
                pnlGrid.Visible = false;

                btnStart.Enabled = false;
                btnStart.BaseColor = btnStart.DuiBackgroundRender.BorderColor = Color.FromArgb(173, 210, 248);

                btnStart.Visible = true;
                btnRestart.Visible = false;
                btnExportAll.Visible = false;
            }

        }

        /// <summary>
        /// 对于宽度较大，无法展示完整的单元格添加Tip
        /// </summary>
        /// <param name="gridList"></param>
        private void SetGridToolTip(DSkinGridList gridList)
        {
            // Walks gridFileList's rows. Only plain text cells (those without a template) get a
            // tooltip, because the status and action cells render their own controls.
            foreach (DSkinGridListRow row in gridFileList.Rows)
            {
                foreach (DSkinGridListCell cell in row.Cells)
                {
                    if (cell.Template == null)
                    {
                        cell.CellControl.ToolTip = cell.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Handles task events from the grid. A delete removes the matching entry by FilePath and
        /// shifts every later sequence number down by one, e.g. deleting "2" from 1,2,3 turns "3"
        /// into "2". An export saves that row through a save dialog.
        /// </summary>
        private void gridFileList_AcceptTask(object sender, AcceptTaskEventArgs e)
        {
            var delpic = (DSkinGridListRow)e.Data;
            if (e.TaskName == "xxxDeletePic")
            {

                var delFile = FileLists.Find(s => s.FilePath == ((CompressFileInfo)delpic.RowData).FilePath);
                FileLists.Remove(delFile);
                FileLists.Where(s => Convert.ToInt32(s.Xh) > Convert.ToInt32(delFile.Xh)).ToList().ForEach(s => s.Xh = (Convert.ToInt32(s.Xh) - 1).ToString());
                RefreshGridData();
            }
            if (e.TaskName == "xxxExportPic")
            {
                ExportFile((CompressFileInfo)delpic.RowData);
            }
        }


        private void btnClear_MouseClick(object sender, MouseEventArgs e)
        {
            btnRestart.Visible = false;
            this.btnExportAll.Visible = false;
            btnStart.Enabled = true;
            ClearGrid();
        }

        /// <summary>
        /// Removes the rows and then clears the list, so RefreshGridData takes its empty branch and
        /// restores the initial layout.
        /// </summary>
        private void ClearGrid()
        {
            gridFileList.Rows.RemoveRange(0, gridFileList.Rows.Count);
            this.FileLists.Clear();
            RefreshGridData();
        }

        /// <summary>
        /// Adds the chosen .doc/.docx files, skipping any path already in the list with an exact,
        /// case-sensitive string comparison and showing one message per duplicate; the other
        /// selected files are still added.
        /// </summary>
        private void btnSelect_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.FileOk += ComFunction.FileDialog_FileOk;
                dlg.Multiselect = true;
                dlg.Filter = "文件|*.doc;*.docx";
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // 允许同时选中多个文件
                    string[] filelist = dlg.FileNames;

                    for (int i1 = 0; i1 < filelist.Length; i1++)
                    {
                        bool flag = false;
                        for (int i2 = 0; i2 < FileLists.Count; i2++)
                        {
                            if (!string.IsNullOrEmpty(FileLists[i2].FilePath.ToString()) && filelist[i1].Equals(FileLists[i2].FilePath.ToString()))
                            {
                                MsgBox.ShowInformation("文件:“" + Path.GetFileName(filelist[i1]) + "”已经在列表中存在，无需再次添加。");
                                flag = true;
                            }
                        }
                        if (!flag)
                        {
                            // getFileInfo numbers the entry from the current count, so adding
                            // inside the loop gives each new file the next sequence number.
                            this.FileLists.Add(getFileInfo(filelist[i1]));
                        }

                    }

                    RefreshGridData();
                }
            }
        }

        /// <summary>
        /// Checks every dropped path before adding any of them: a single non-Word extension
        /// (compared in lower case) or an exact-path duplicate aborts the whole drop with a
        /// message. For example, dropping a.docx together with b.pdf adds nothing.
        /// </summary>
        private void gridFileList_DragDrop(object sender, DragEventArgs e)
        {
            string[] Filelists;
            Filelists = (string[])e.Data.GetData(DataFormats.FileDrop);

            for (int i = 0; i < Filelists.Length; i++)//循环获取文件路径  有的话 直接返回
            {
                if (Path.GetExtension(Filelists[i]).ToLower() != ".doc" && Path.GetExtension(Filelists[i]).ToLower() != ".docx")
                {
                    MsgBox.ShowInformation("文件类型不正确，请选择word类型的文件。");
                    return;
                }

                for (int j = 0; j < FileLists.Count; j++)
                {
                    if (Filelists[i].Equals(FileLists[j].FilePath.ToString()))
                    {
                        MsgBox.ShowInformation("文件:“" + Path.GetFileName(Filelists[i]) + "”已经在列表中存在，无需再次添加。");
                        return;
                    }
                }
            }

            for (int i1 = 0; i1 < Filelists.Length; i1++)
            {
                CompressFileInfo fileinfo = getFileInfo(Filelists[i1]);
                FileLists.Add(fileinfo);

            }
            RefreshGridData();
        }

        /// <summary>
        /// Accepts file drops with the Link effect and refuses anything else; the same handlers are
        /// attached to the drop panel, the picture, the bottom bar and the grid.
        /// </summary>
        private void gridFileList_DragEnter(object sender, DragEventArgs e)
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

        /// <summary>
        /// Builds a waiting entry from a path. The size comes from FileInfo.Length, which throws if
        /// the file no longer exists. Sequence number is list count + 1 at call time, so callers
        /// must add the entry before building the next one.
        /// </summary>
        private CompressFileInfo getFileInfo(string FilePath)
        {
            CompressFileInfo fileinfo = new CompressFileInfo();
            fileinfo.FilePath = FilePath;
            fileinfo.FileName = Path.GetFileName(FilePath);
            //原文件大小
            System.IO.FileInfo fi = new System.IO.FileInfo(FilePath);
            long size = fi.Length;
            fileinfo.RealSize = size;
            // For example, 1572864 bytes / 1024 / 1024 = 1.5, stored as "1.50".
            fileinfo.FileSize = (size / 1024.0 / 1024.0).ToString("0.00");

            fileinfo.NowState = "等待中";
            fileinfo.Xh = (FileLists.Count + 1).ToString();
            return fileinfo;
        }

        /// <summary>
        /// Clear-all handler for both the clear icon and its label: empties the list and lets
        /// RefreshGridData remove the rows.
        /// </summary>
        private void DSkinPictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            FileLists.Clear();
            btnRestart.Visible = false;
            this.btnExportAll.Visible = false;
            btnStart.Visible = true;
            RefreshGridData();
        }


        /// <summary>
        /// The width box numQXD is shown only for "按指定宽度"; pnlSetSize stays hidden in both modes.
        /// </summary>
        private void DdlMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            var val = ddlMode.SelectedValue as string;
            if (val != null && val == "按指定宽度")
            {
                numQXD.Visible = true;
                this.pnlSetSize.Visible = false;
            }
            else
            {
                numQXD.Visible = false;
                this.pnlSetSize.Visible = false;
            }
        }

        private void DdlDPI_SelectedIndexChanged(object sender, EventArgs e)
        {
            chkDPI.Checked = true;
        }

        /// <summary>
        /// suspend is set before queuing so the first row check in CompressGridFiles lets the run
        /// proceed.
        /// </summary>
        private void BtnStart_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            suspend = true;


            System.Threading.ThreadPool.QueueUserWorkItem(s => DoCompress());
        }

        /// <summary>
        /// Stops a run: clears suspend, marks in-progress rows "未完成" and kills every running
        /// process named WINWORD on the machine, not only ones this form started.
        /// </summary>
        private void BtnCancel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            suspend = false;
            btnStart.Visible = true;
            btnStart.Enabled = true;
            btnCancel.Visible = false;
            FileLists.Where(s => s.NowState == "压缩中").ToList().ForEach(s => s.NowState = "未完成");
            var processes = Process.GetProcessesByName("WINWORD");
            foreach (var process in processes)
            {

                if (!process.HasExited)
                {
                    process.Kill();
                }

            }

            RefreshGridData();
        }

        /// <summary>
        /// Reruns every file. It calls DoCompress directly on the UI thread, and DoCompress resets
        /// all row states because earlier results exist.
        /// </summary>
        private void BtnRestart_MouseClick(object sender, MouseEventArgs e)
        {
            suspend = true;
            btnCancel.Visible = true;
            pnlInsertBottom.Visible = false;
            btnRestart.Visible = false;
            this.btnExportAll.Visible = false;
            RefreshGridData();
            DoCompress();
        }

        /// <summary>
        /// Exports every entry into the chosen folder. Entries without a compressed copy are
        /// skipped inside ExportFile; Explorer then opens that folder.
        /// </summary>
        private void BtnExportAll_MouseClick(object sender, MouseEventArgs e)
        {
            FolderBrowserDialog Folderdialog = new FolderBrowserDialog();
            if (Folderdialog.ShowDialog() == DialogResult.OK)
            {
                foreach (var file in FileLists)
                {
                    ExportFile(file, Folderdialog.SelectedPath);
                }
                ComFunction.CallAppExRun("explorer.exe", Folderdialog.SelectedPath, true);
            }
        }

        /// <summary>
        /// With no target folder it asks for a save path, deletes any existing file there, copies
        /// and selects the result in Explorer. With a folder it copies under the original file
        /// name, asking before overwriting and reporting copy errors.
        /// </summary>
        private void ExportFile(CompressFileInfo file, string TargetFolderPath = "")
        {
            string tfp = file.TempFilePath;
            if (string.IsNullOrEmpty(tfp))
            {
                return;
            }
            //文件另存为
            if (string.IsNullOrEmpty(TargetFolderPath))
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "另存为";
                sfd.FileName = file.FileName;
                sfd.Filter = "文件|*.doc;*.docx";
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (File.Exists(sfd.FileName))
                {
                    File.Delete(sfd.FileName);
                }
                File.Copy(tfp, sfd.FileName);
                ComFunction.CallAppExRun("explorer.exe", "/select," + sfd.FileName, true);
            }
            else
            {
                //批量导出
                try
                {
                    var newFI = TargetFolderPath + @"\" + file.FileName;
                    if (File.Exists(newFI))
                    {
                        // Answering no leaves the existing file and skips this entry silently.
                        if (MsgBox.ShowQuestionYesNo(file.FileName + "文件已存在，是否覆盖？"))
                        {
                            File.Copy(tfp, newFI, true);
                        }
                    }
                    else
                    {
                        File.Copy(tfp, newFI);
                    }
                }
                catch (Exception ee)
                {
                    MsgBox.ShowError("存储文件失败：" + ee.Message);
                }
            }
        }

        /// <summary>
        /// Resumes from the first waiting or unfinished row. The link is visible only while such a
        /// row exists, so the index found is not -1. Every row from that index to the end is
        /// compressed again, including rows that already succeeded.
        /// </summary>
        private void BlueLinkLabel1_Click(object sender, EventArgs e)
        {
            suspend = true;
            int unfinish = FileLists.FindIndex(s => s.NowState == "等待中" || s.NowState == "未完成");

            btnStart.Visible = false;
            btnCancel.Visible = true;
            pnlInsertBottom.Visible = false;
            btnCancel.Enabled = true;
            btnRestart.Visible = false;
            this.btnExportAll.Visible = false;

            CompressGridFiles(unfinish);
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
        /// Creates and lays out the controls and wires their events. btnStart and btnExportAll
        /// share one position and are shown alternately. numQXD starts at 80 and steps by 10. The
        /// import label, the import picture and btnSelect all open the file dialog.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCompressWord));
            pnlFile = new DSkinPanel();
            lblImport1 = new BlueLinkLabel();
            lblNotice = new ContentLabel();
            lblImport2 = new ContentLabel();
            lblImportOr = new ContentLabel();
            picImport = new DSkinPictureBox();
            pnlSet = new DSkinPanel();
            btnExportAll = new BlueButton();
            btnRestart = new WhiteBlueButton();
            btnCancel = new BlueButton();
            numQXD = new DSkinNumericUpDown();
            btnStart = new BlueButton();
            chkDPI = new DSkinCheckBox();
            pnlSetSize = new DSkinPanel();
            txtSetSize = new TextBox();
            lblSetSize = new ContentLabel();
            chkDel = new DSkinCheckBox();
            ddlDPI = new DropDownList();
            ddlMode = new DropDownList();
            blueLinkLabel1 = new BlueLinkLabel();
            pnlGrid = new DSkinPanel();
            pnlInsertBottom = new DSkinPanel();
            picClear = new DSkinPictureBox();
            btnClear = new ContentLabel();
            iconInsert = new DSkinIcon();
            contentLabel2 = new ContentLabel();
            contentLabel1 = new ContentLabel();
            btnSelect = new BlueLinkLabel();
            gridFileList = new NormalGridList();
            mainPanel.SuspendLayout();
            pnlFile.SuspendLayout();
            pnlSet.SuspendLayout();
            pnlSetSize.SuspendLayout();
            ((ISupportInitialize)ddlDPI.InnerListBox).BeginInit();
            ((ISupportInitialize)ddlMode.InnerListBox).BeginInit();
            pnlGrid.SuspendLayout();
            pnlInsertBottom.SuspendLayout();
            ((ISupportInitialize)gridFileList).BeginInit();
            SuspendLayout();
            // 
            // panTop
            // 
            panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
            panTop.Size = new Size(1070, 48);
            // 
            // mainPanel
            // 
            mainPanel.Controls.Add(pnlFile);
            mainPanel.Controls.Add(pnlGrid);
            mainPanel.Controls.Add(pnlSet);
            mainPanel.Padding = new Padding(50, 30, 50, 20);
            mainPanel.Size = new Size(1070, 652);
            // 
            // maxBox
            // 
            maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
            // 
            // pnlFile
            // 
            pnlFile.AllowDrop = true;
            pnlFile.BackColor = Color.Transparent;
            pnlFile.Controls.Add(lblImport1);
            pnlFile.Controls.Add(lblNotice);
            pnlFile.Controls.Add(lblImport2);
            pnlFile.Controls.Add(lblImportOr);
            pnlFile.Controls.Add(picImport);
            pnlFile.Dock = DockStyle.Fill;
            pnlFile.DuiBackgroundRender.BorderColor = Color.FromArgb(206, 208, 212);
            pnlFile.DuiBackgroundRender.Radius = 10;
            pnlFile.DuiBackgroundRender.RenderBorders = true;
            pnlFile.Location = new Point(50, 30);
            pnlFile.Name = "pnlFile";
            pnlFile.RightBottom = (Image)resources.GetObject("pnlFile.RightBottom");
            pnlFile.Size = new Size(970, 540);
            pnlFile.TabIndex = 0;
            pnlFile.DragDrop += new DragEventHandler(gridFileList_DragDrop);
            pnlFile.DragEnter += new DragEventHandler(gridFileList_DragEnter);
            // 
            // lblImport1
            // 
            lblImport1.Anchor = AnchorStyles.None;
            lblImport1.Cursor = Cursors.Hand;
            lblImport1.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblImport1.ForeColor = Color.FromArgb(46, 108, 249);
            lblImport1.Location = new Point(391, 298);
            lblImport1.Margin = new Padding(0);
            lblImport1.Name = "lblImport1";
            lblImport1.Size = new Size(92, 21);
            lblImport1.TabIndex = 4;
            lblImport1.Text = "点击选择文件";
            lblImport1.TextAlign = ContentAlignment.MiddleCenter;
            lblImport1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblImport1.MouseClick += new MouseEventHandler(btnSelect_MouseClick);
            // 
            // lblNotice
            // 
            lblNotice.Anchor = AnchorStyles.None;
            lblNotice.AutoEllipsis = true;
            lblNotice.AutoSize = false;
            lblNotice.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblNotice.ForeColor = Color.Gray;
            lblNotice.Location = new Point(413, 331);
            lblNotice.Margin = new Padding(0);
            lblNotice.Name = "lblNotice";
            lblNotice.Size = new Size(165, 21);
            lblNotice.TabIndex = 3;
            lblNotice.Text = "仅支持doc和docx格式";
            lblNotice.TextAlign = ContentAlignment.MiddleCenter;
            lblNotice.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblImport2
            // 
            lblImport2.Anchor = AnchorStyles.None;
            lblImport2.AutoEllipsis = true;
            lblImport2.AutoSize = false;
            lblImport2.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblImport2.ForeColor = Color.FromArgb(46, 108, 249);
            lblImport2.Location = new Point(503, 298);
            lblImport2.Margin = new Padding(0);
            lblImport2.Name = "lblImport2";
            lblImport2.Size = new Size(92, 21);
            lblImport2.TabIndex = 2;
            lblImport2.Text = "批量导入文件";
            lblImport2.TextAlign = ContentAlignment.MiddleCenter;
            lblImport2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblImportOr
            // 
            lblImportOr.Anchor = AnchorStyles.None;
            lblImportOr.AutoEllipsis = true;
            lblImportOr.AutoSize = false;
            lblImportOr.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblImportOr.ForeColor = Color.Gray;
            lblImportOr.Location = new Point(483, 298);
            lblImportOr.Margin = new Padding(0);
            lblImportOr.Name = "lblImportOr";
            lblImportOr.Size = new Size(20, 21);
            lblImportOr.TabIndex = 1;
            lblImportOr.Text = "或";
            lblImportOr.TextAlign = ContentAlignment.MiddleCenter;
            lblImportOr.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picImport
            // 
            picImport.AllowDrop = true;
            picImport.Anchor = AnchorStyles.None;
            picImport.BackgroundImage = Resources.addFile2;
            picImport.BackgroundImageLayout = ImageLayout.Zoom;
            picImport.DuiBackgroundRender.BorderColor = Color.Transparent;
            picImport.DuiBackgroundRender.Radius = 15;
            picImport.DuiBackgroundRender.RenderBorders = true;
            picImport.Image = null;
            picImport.Images = null;
            picImport.Location = new Point(443, 161);
            picImport.Name = "picImport";
            picImport.Size = new Size(100, 100);
            picImport.TabIndex = 0;
            picImport.Text = "dskinPictureBox1";
            picImport.DragDrop += new DragEventHandler(gridFileList_DragDrop);
            picImport.DragEnter += new DragEventHandler(gridFileList_DragEnter);
            picImport.MouseClick += new MouseEventHandler(btnSelect_MouseClick);
            // 
            // pnlSet
            // 
            pnlSet.BackColor = Color.Transparent;
            pnlSet.Controls.Add(btnExportAll);
            pnlSet.Controls.Add(btnRestart);
            pnlSet.Controls.Add(btnCancel);
            pnlSet.Controls.Add(numQXD);
            pnlSet.Controls.Add(btnStart);
            pnlSet.Controls.Add(chkDPI);
            pnlSet.Controls.Add(pnlSetSize);
            pnlSet.Controls.Add(chkDel);
            pnlSet.Controls.Add(ddlDPI);
            pnlSet.Controls.Add(ddlMode);
            pnlSet.Dock = DockStyle.Bottom;
            pnlSet.Location = new Point(50, 570);
            pnlSet.Name = "pnlSet";
            pnlSet.RightBottom = (Image)resources.GetObject("pnlSet.RightBottom");
            pnlSet.Size = new Size(970, 62);
            pnlSet.TabIndex = 1;
            pnlSet.Text = "dskinPanel1";
            // 
            // btnExportAll
            // 
            btnExportAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnExportAll.BaseColor = Color.FromArgb(46, 108, 249);
            btnExportAll.ButtonBorderWidth = 1;
            btnExportAll.Cursor = Cursors.Hand;
            btnExportAll.DialogResult = DialogResult.None;
            btnExportAll.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnExportAll.DuiBackgroundRender.Radius = 4;
            btnExportAll.DuiBackgroundRender.RenderBorders = true;
            btnExportAll.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnExportAll.ForeColor = Color.White;
            btnExportAll.HoverColor = Color.FromArgb(72, 128, 255);
            btnExportAll.HoverImage = null;
            btnExportAll.Location = new Point(881, 16);
            btnExportAll.Margin = new Padding(0);
            btnExportAll.Name = "btnExportAll";
            btnExportAll.NormalImage = null;
            btnExportAll.PressColor = Color.FromArgb(72, 128, 255);
            btnExportAll.PressedImage = null;
            btnExportAll.Radius = 4;
            btnExportAll.ShowButtonBorder = true;
            btnExportAll.Size = new Size(89, 32);
            btnExportAll.TabIndex = 6;
            btnExportAll.Text = "批量下载";
            btnExportAll.TextAlign = ContentAlignment.MiddleCenter;
            btnExportAll.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnExportAll.TextPadding = 0;
            btnExportAll.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnExportAll.Visible = false;
            btnExportAll.MouseClick += new MouseEventHandler(BtnExportAll_MouseClick);
            // 
            // btnRestart
            // 
            btnRestart.ButtonBorderWidth = 1;
            btnRestart.Cursor = Cursors.Hand;
            btnRestart.DialogResult = DialogResult.None;
            btnRestart.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnRestart.DuiBackgroundRender.Radius = 4;
            btnRestart.DuiBackgroundRender.RenderBorders = true;
            btnRestart.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnRestart.ForeColor = Color.FromArgb(46, 108, 249);
            btnRestart.HoverColor = Color.FromArgb(245, 248, 255);
            btnRestart.HoverImage = null;
            btnRestart.Location = new Point(781, 16);
            btnRestart.Margin = new Padding(0);
            btnRestart.Name = "btnRestart";
            btnRestart.NormalImage = null;
            btnRestart.PressColor = Color.FromArgb(245, 248, 255);
            btnRestart.PressedImage = null;
            btnRestart.Radius = 4;
            btnRestart.ShowButtonBorder = true;
            btnRestart.Size = new Size(89, 32);
            btnRestart.TabIndex = 0;
            btnRestart.Text = "Restart";
            btnRestart.TextAlign = ContentAlignment.MiddleCenter;
            btnRestart.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnRestart.TextPadding = 0;
            btnRestart.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnRestart.Visible = false;
            btnRestart.MouseClick += new MouseEventHandler(BtnRestart_MouseClick);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.BaseColor = Color.FromArgb(46, 108, 249);
            btnCancel.ButtonBorderWidth = 1;
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.DialogResult = DialogResult.None;
            btnCancel.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnCancel.DuiBackgroundRender.Radius = 4;
            btnCancel.DuiBackgroundRender.RenderBorders = true;
            btnCancel.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnCancel.ForeColor = Color.White;
            btnCancel.HoverColor = Color.FromArgb(72, 128, 255);
            btnCancel.HoverImage = null;
            btnCancel.Location = new Point(910, 16);
            btnCancel.Margin = new Padding(0);
            btnCancel.Name = "btnCancel";
            btnCancel.NormalImage = null;
            btnCancel.PressColor = Color.FromArgb(72, 128, 255);
            btnCancel.PressedImage = null;
            btnCancel.Radius = 4;
            btnCancel.ShowButtonBorder = true;
            btnCancel.Size = new Size(60, 32);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "取消";
            btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            btnCancel.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnCancel.TextPadding = 0;
            btnCancel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnCancel.Visible = false;
            btnCancel.MouseClick += new MouseEventHandler(BtnCancel_MouseClick);
            // 
            // numQXD
            // 
            numQXD.ArrowColor = Color.Silver;
            numQXD.BitmapCache = false;
            numQXD.Borders.AllColor = Color.Silver;
            numQXD.Borders.BottomColor = Color.Silver;
            numQXD.Borders.LeftColor = Color.Silver;
            numQXD.Borders.RightColor = Color.Silver;
            numQXD.Borders.TopColor = Color.Silver;
            numQXD.ButtonBaseColor = Color.Transparent;
            numQXD.ButtonBorderColor = Color.Transparent;
            numQXD.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            numQXD.ForeColor = Color.FromArgb(92, 92, 92);
            numQXD.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            numQXD.Location = new Point(129, 24);
            numQXD.Name = "numQXD";
            numQXD.Padding = new Padding(1);
            numQXD.RightBottom = (Image)resources.GetObject("numQXD.RightBottom");
            numQXD.Size = new Size(73, 24);
            numQXD.TabIndex = 2;
            numQXD.Value = new decimal(new int[] { 80, 0, 0, 0 });
            numQXD.Visible = false;
            // 
            // btnStart
            // 
            btnStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnStart.BaseColor = Color.FromArgb(46, 108, 249);
            btnStart.ButtonBorderWidth = 1;
            btnStart.Cursor = Cursors.Hand;
            btnStart.DialogResult = DialogResult.None;
            btnStart.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnStart.DuiBackgroundRender.Radius = 4;
            btnStart.DuiBackgroundRender.RenderBorders = true;
            btnStart.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnStart.ForeColor = Color.White;
            btnStart.HoverColor = Color.FromArgb(72, 128, 255);
            btnStart.HoverImage = null;
            btnStart.Location = new Point(881, 16);
            btnStart.Margin = new Padding(0);
            btnStart.Name = "btnStart";
            btnStart.NormalImage = null;
            btnStart.PressColor = Color.FromArgb(72, 128, 255);
            btnStart.PressedImage = null;
            btnStart.Radius = 4;
            btnStart.ShowButtonBorder = true;
            btnStart.Size = new Size(89, 32);
            btnStart.TabIndex = 0;
            btnStart.Text = "开始压缩";
            btnStart.TextAlign = ContentAlignment.MiddleCenter;
            btnStart.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnStart.TextPadding = 0;
            btnStart.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnStart.MouseClick += new MouseEventHandler(BtnStart_MouseClick);
            // 
            // chkDPI
            // 
            chkDPI.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkDPI.CheckAlign = ContentAlignment.MiddleLeft;
            chkDPI.Checked = false;
            chkDPI.CheckFlagColor = Color.FromArgb(93, 151, 2);
            chkDPI.CheckFlagColorDisabled = Color.Gray;
            chkDPI.CheckRectBackColorDisabled = Color.Silver;
            chkDPI.CheckRectBackColorHighLight = Color.White;
            chkDPI.CheckRectBackColorNormal = Color.White;
            chkDPI.CheckRectBackColorPressed = Color.White;
            chkDPI.CheckRectColor = Color.Gray;
            chkDPI.CheckRectColorDisabled = Color.Gray;
            chkDPI.CheckRectWidth = 14;
            chkDPI.CheckState = CheckState.Unchecked;
            chkDPI.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            chkDPI.ForeColor = Color.Gray;
            chkDPI.InnerPaddingWidth = 2;
            chkDPI.InnerRectInflate = 3;
            chkDPI.Location = new Point(407, 24);
            chkDPI.Name = "chkDPI";
            chkDPI.Size = new Size(98, 24);
            chkDPI.SpaceBetweenCheckMarkAndText = 3;
            chkDPI.TabIndex = 1;
            chkDPI.Text = "图片DPI值";
            chkDPI.TextColorDisabled = Color.Gray;
            chkDPI.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // pnlSetSize
            // 
            pnlSetSize.BackColor = Color.Transparent;
            pnlSetSize.Controls.Add(txtSetSize);
            pnlSetSize.Controls.Add(lblSetSize);
            pnlSetSize.DuiBackgroundRender.BorderColor = Color.FromArgb(214, 214, 214);
            pnlSetSize.DuiBackgroundRender.Radius = 2;
            pnlSetSize.DuiBackgroundRender.RenderBorders = true;
            pnlSetSize.Location = new Point(128, 24);
            pnlSetSize.Name = "pnlSetSize";
            pnlSetSize.Padding = new Padding(1);
            pnlSetSize.RightBottom = (Image)resources.GetObject("pnlSetSize.RightBottom");
            pnlSetSize.Size = new Size(117, 24);
            pnlSetSize.TabIndex = 4;
            pnlSetSize.Text = "dskinPanel2";
            // 
            // txtSetSize
            // 
            txtSetSize.Anchor = AnchorStyles.Left;
            txtSetSize.BorderStyle = BorderStyle.None;
            txtSetSize.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            txtSetSize.Location = new Point(7, 3);
            txtSetSize.Name = "txtSetSize";
            txtSetSize.Size = new Size(70, 19);
            txtSetSize.TabIndex = 5;
            // 
            // lblSetSize
            // 
            lblSetSize.AutoEllipsis = true;
            lblSetSize.AutoSize = false;
            lblSetSize.Dock = DockStyle.Right;
            lblSetSize.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblSetSize.ForeColor = Color.FromArgb(92, 92, 92);
            lblSetSize.Location = new Point(86, 1);
            lblSetSize.Margin = new Padding(0);
            lblSetSize.Name = "lblSetSize";
            lblSetSize.Size = new Size(30, 22);
            lblSetSize.TabIndex = 4;
            lblSetSize.Text = "KB";
            lblSetSize.TextAlign = ContentAlignment.MiddleCenter;
            lblSetSize.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // chkDel
            // 
            chkDel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkDel.CheckAlign = ContentAlignment.MiddleLeft;
            chkDel.Checked = false;
            chkDel.CheckFlagColor = Color.FromArgb(93, 151, 2);
            chkDel.CheckFlagColorDisabled = Color.Gray;
            chkDel.CheckRectBackColorDisabled = Color.Silver;
            chkDel.CheckRectBackColorHighLight = Color.White;
            chkDel.CheckRectBackColorNormal = Color.White;
            chkDel.CheckRectBackColorPressed = Color.White;
            chkDel.CheckRectColor = Color.Gray;
            chkDel.CheckRectColorDisabled = Color.Gray;
            chkDel.CheckRectWidth = 14;
            chkDel.CheckState = CheckState.Unchecked;
            chkDel.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            chkDel.ForeColor = Color.Gray;
            chkDel.InnerPaddingWidth = 2;
            chkDel.InnerRectInflate = 3;
            chkDel.Location = new Point(235, 24);
            chkDel.Name = "chkDel";
            chkDel.Size = new Size(156, 24);
            chkDel.SpaceBetweenCheckMarkAndText = 3;
            chkDel.TabIndex = 1;
            chkDel.Text = "是否删除本地文件";
            chkDel.TextColorDisabled = Color.Gray;
            chkDel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // ddlDPI
            // 
            ddlDPI.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ddlDPI.AutoDrawSelecedItem = true;
            ddlDPI.ButtonBorderWidth = 1;
            ddlDPI.Cursor = Cursors.Hand;
            ddlDPI.DialogResult = DialogResult.None;
            ddlDPI.DisplayMember = null;
            ddlDPI.DuiBackgroundRender.BorderColor = Color.FromArgb(214, 214, 214);
            ddlDPI.DuiBackgroundRender.Radius = 4;
            ddlDPI.DuiBackgroundRender.RenderBorders = true;
            ddlDPI.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            ddlDPI.ForeColor = Color.FromArgb(51, 51, 51);
            ddlDPI.HoverColor = Color.White;
            ddlDPI.HoverImage = null;
            ddlDPI.Image = (Image)resources.GetObject("ddlDPI.Image");
            ddlDPI.ImageAlign = ContentAlignment.MiddleRight;
            ddlDPI.ImageOffset = new Point(-10, 0);
            // 
            // ddlDPI.InnerListBox
            // 
            ddlDPI.InnerListBox.BackColor = Color.White;
            ddlDPI.InnerListBox.Borders.AllColor = Color.Silver;
            ddlDPI.InnerListBox.Borders.BottomColor = Color.Silver;
            ddlDPI.InnerListBox.Borders.LeftColor = Color.Silver;
            ddlDPI.InnerListBox.Borders.RightColor = Color.Silver;
            ddlDPI.InnerListBox.Borders.TopColor = Color.Silver;
            ddlDPI.InnerListBox.DuiBackgroundRender.BorderColor = Color.FromArgb(238, 238, 238);
            ddlDPI.InnerListBox.DuiBackgroundRender.Radius = 4;
            ddlDPI.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            ddlDPI.InnerListBox.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            ddlDPI.InnerListBox.ForeColor = Color.FromArgb(92, 92, 92);
            ddlDPI.InnerListBox.Location = new Point(0, 0);
            ddlDPI.InnerListBox.Name = "";
            ddlDPI.InnerListBox.ScrollBarWidth = 12;
            ddlDPI.InnerListBox.TabIndex = 0;
            ddlDPI.InnerListBox.Value = 0D;
            ddlDPI.IsDrawText = false;
            ddlDPI.ItemHoverBackColor = Color.FromArgb(245, 248, 255);
            ddlDPI.Location = new Point(505, 24);
            ddlDPI.Margin = new Padding(0);
            ddlDPI.Name = "ddlDPI";
            ddlDPI.NormalImage = null;
            ddlDPI.PaddingLeft = 2;
            ddlDPI.PressColor = Color.White;
            ddlDPI.PressedImage = null;
            ddlDPI.Radius = 0;
            ddlDPI.SelectedIndex = -1;
            ddlDPI.ShowArrow = false;
            ddlDPI.ShowButtonBorder = false;
            ddlDPI.Size = new Size(167, 24);
            ddlDPI.TabIndex = 0;
            ddlDPI.Text = "dropDownList10";
            ddlDPI.TextAlign = ContentAlignment.MiddleLeft;
            ddlDPI.TextPadding = 3;
            ddlDPI.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // ddlDPI.ToolStripDropDown
            // 
            ddlDPI.ToolStripDropDown.BorderColor = Color.DarkGray;
            ddlDPI.ToolStripDropDown.LayoutStyle = ToolStripLayoutStyle.Flow;
            ddlDPI.ToolStripDropDown.MinimumSize = new Size(18, 18);
            ddlDPI.ToolStripDropDown.Name = "";
            ddlDPI.ToolStripDropDown.Padding = new Padding(0);
            ddlDPI.ToolStripDropDown.Resizable = false;
            ddlDPI.ToolStripDropDown.ResizeGridColor = Color.FromArgb(125, 125, 125);
            ddlDPI.ToolStripDropDown.ResizeGridSize = new Size(16, 16);
            ddlDPI.ToolStripDropDown.Size = new Size(18, 18);
            ddlDPI.ToolStripDropDown.WhereIsResizeGrid = ResizeGridLocation.BottomRight;
            ddlDPI.ValueMember = null;
            ddlDPI.SelectedIndexChanged += new EventHandler(DdlDPI_SelectedIndexChanged);
            // 
            // ddlMode
            // 
            ddlMode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ddlMode.AutoDrawSelecedItem = true;
            ddlMode.ButtonBorderWidth = 1;
            ddlMode.Cursor = Cursors.Hand;
            ddlMode.DialogResult = DialogResult.None;
            ddlMode.DisplayMember = null;
            ddlMode.DuiBackgroundRender.BorderColor = Color.FromArgb(214, 214, 214);
            ddlMode.DuiBackgroundRender.Radius = 4;
            ddlMode.DuiBackgroundRender.RenderBorders = true;
            ddlMode.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            ddlMode.ForeColor = Color.FromArgb(51, 51, 51);
            ddlMode.HoverColor = Color.White;
            ddlMode.HoverImage = null;
            ddlMode.Image = (Image)resources.GetObject("ddlMode.Image");
            ddlMode.ImageAlign = ContentAlignment.MiddleRight;
            ddlMode.ImageOffset = new Point(-10, 0);
            // 
            // ddlMode.InnerListBox
            // 
            ddlMode.InnerListBox.BackColor = Color.White;
            ddlMode.InnerListBox.Borders.AllColor = Color.Silver;
            ddlMode.InnerListBox.Borders.BottomColor = Color.Silver;
            ddlMode.InnerListBox.Borders.LeftColor = Color.Silver;
            ddlMode.InnerListBox.Borders.RightColor = Color.Silver;
            ddlMode.InnerListBox.Borders.TopColor = Color.Silver;
            ddlMode.InnerListBox.DuiBackgroundRender.BorderColor = Color.FromArgb(238, 238, 238);
            ddlMode.InnerListBox.DuiBackgroundRender.Radius = 4;
            ddlMode.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            ddlMode.InnerListBox.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            ddlMode.InnerListBox.ForeColor = Color.FromArgb(92, 92, 92);
            ddlMode.InnerListBox.Location = new Point(0, 0);
            ddlMode.InnerListBox.Name = "";
            ddlMode.InnerListBox.ScrollBarWidth = 12;
            ddlMode.InnerListBox.TabIndex = 0;
            ddlMode.InnerListBox.Value = 0D;
            ddlMode.IsDrawText = false;
            ddlMode.ItemHoverBackColor = Color.FromArgb(245, 248, 255);
            ddlMode.Location = new Point(0, 24);
            ddlMode.Margin = new Padding(0);
            ddlMode.Name = "ddlMode";
            ddlMode.NormalImage = null;
            ddlMode.PaddingLeft = 2;
            ddlMode.PressColor = Color.White;
            ddlMode.PressedImage = null;
            ddlMode.Radius = 0;
            ddlMode.SelectedIndex = -1;
            ddlMode.ShowArrow = false;
            ddlMode.ShowButtonBorder = false;
            ddlMode.Size = new Size(119, 24);
            ddlMode.TabIndex = 0;
            ddlMode.Text = "dropDownList1";
            ddlMode.TextAlign = ContentAlignment.MiddleLeft;
            ddlMode.TextPadding = 3;
            ddlMode.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // ddlMode.ToolStripDropDown
            // 
            ddlMode.ToolStripDropDown.BorderColor = Color.DarkGray;
            ddlMode.ToolStripDropDown.LayoutStyle = ToolStripLayoutStyle.Flow;
            ddlMode.ToolStripDropDown.MinimumSize = new Size(18, 18);
            ddlMode.ToolStripDropDown.Name = "";
            ddlMode.ToolStripDropDown.Padding = new Padding(0);
            ddlMode.ToolStripDropDown.Resizable = false;
            ddlMode.ToolStripDropDown.ResizeGridColor = Color.FromArgb(125, 125, 125);
            ddlMode.ToolStripDropDown.ResizeGridSize = new Size(16, 16);
            ddlMode.ToolStripDropDown.Size = new Size(18, 18);
            ddlMode.ToolStripDropDown.WhereIsResizeGrid = ResizeGridLocation.BottomRight;
            ddlMode.ValueMember = null;
            ddlMode.SelectedIndexChanged += new EventHandler(DdlMode_SelectedIndexChanged);
            // 
            // blueLinkLabel1
            // 
            blueLinkLabel1.Cursor = Cursors.Hand;
            blueLinkLabel1.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            blueLinkLabel1.ForeColor = Color.FromArgb(92, 92, 92);
            blueLinkLabel1.Location = new Point(781, 7);
            blueLinkLabel1.Margin = new Padding(0);
            blueLinkLabel1.Name = "blueLinkLabel1";
            blueLinkLabel1.Size = new Size(63, 21);
            blueLinkLabel1.TabIndex = 7;
            blueLinkLabel1.Text = "压缩失败";
            blueLinkLabel1.TextAlign = ContentAlignment.MiddleCenter;
            blueLinkLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            blueLinkLabel1.Click += new EventHandler(BlueLinkLabel1_Click);
            // 
            // pnlGrid
            // 
            pnlGrid.BackColor = Color.Transparent;
            pnlGrid.Controls.Add(gridFileList);
            pnlGrid.Controls.Add(pnlInsertBottom);
            pnlGrid.Dock = DockStyle.Fill;
            pnlGrid.DuiBackgroundRender.BorderColor = Color.FromArgb(206, 208, 212);
            pnlGrid.Location = new Point(50, 30);
            pnlGrid.Name = "pnlGrid";
            pnlGrid.RightBottom = (Image)resources.GetObject("pnlGrid.RightBottom");
            pnlGrid.Size = new Size(970, 540);
            pnlGrid.TabIndex = 5;
            pnlGrid.Text = "dskinPanel2";
            // 
            // pnlInsertBottom
            // 
            pnlInsertBottom.AllowDrop = true;
            pnlInsertBottom.BackColor = Color.FromArgb(235, 240, 244);
            pnlInsertBottom.Controls.Add(blueLinkLabel1);
            pnlInsertBottom.Controls.Add(picClear);
            pnlInsertBottom.Controls.Add(btnClear);
            pnlInsertBottom.Controls.Add(iconInsert);
            pnlInsertBottom.Controls.Add(contentLabel2);
            pnlInsertBottom.Controls.Add(contentLabel1);
            pnlInsertBottom.Controls.Add(btnSelect);
            pnlInsertBottom.Cursor = Cursors.Default;
            pnlInsertBottom.Dock = DockStyle.Bottom;
            pnlInsertBottom.Location = new Point(0, 504);
            pnlInsertBottom.Name = "pnlInsertBottom";
            pnlInsertBottom.Padding = new Padding(0, 0, 10, 0);
            pnlInsertBottom.RightBottom = (Image)resources.GetObject("pnlInsertBottom.RightBottom");
            pnlInsertBottom.Size = new Size(970, 36);
            pnlInsertBottom.TabIndex = 0;
            pnlInsertBottom.Text = "dskinPanel2";
            pnlInsertBottom.DragDrop += new DragEventHandler(gridFileList_DragDrop);
            pnlInsertBottom.DragEnter += new DragEventHandler(gridFileList_DragEnter);
            // 
            // picClear
            // 
            picClear.BackgroundImage = Resources.deletePic;
            picClear.BackgroundImageLayout = ImageLayout.Center;
            picClear.Cursor = Cursors.Hand;
            picClear.Dock = DockStyle.Right;
            picClear.Image = null;
            picClear.Images = null;
            picClear.Location = new Point(874, 0);
            picClear.Name = "picClear";
            picClear.Size = new Size(23, 36);
            picClear.TabIndex = 6;
            picClear.Text = "dskinPictureBox2";
            picClear.MouseClick += new MouseEventHandler(DSkinPictureBox1_MouseClick);
            // 
            // btnClear
            // 
            btnClear.AutoEllipsis = true;
            btnClear.AutoSize = false;
            btnClear.Cursor = Cursors.Hand;
            btnClear.Dock = DockStyle.Right;
            btnClear.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnClear.ForeColor = Color.FromArgb(92, 92, 92);
            btnClear.Location = new Point(897, 0);
            btnClear.Margin = new Padding(0);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(63, 36);
            btnClear.TabIndex = 5;
            btnClear.Text = "清除全部";
            btnClear.TextAlign = ContentAlignment.MiddleCenter;
            btnClear.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnClear.MouseClick += new MouseEventHandler(DSkinPictureBox1_MouseClick);
            // 
            // iconInsert
            // 
            iconInsert.ForeColor = Color.FromArgb(46, 108, 249);
            iconInsert.Icon = FontAwesomeChars.icon_plus_sign;
            iconInsert.Location = new Point(16, 10);
            iconInsert.Name = "iconInsert";
            iconInsert.Size = new Size(20, 18);
            iconInsert.TabIndex = 4;
            // 
            // contentLabel2
            // 
            contentLabel2.AutoEllipsis = true;
            contentLabel2.AutoSize = false;
            contentLabel2.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            contentLabel2.ForeColor = Color.FromArgb(46, 108, 249);
            contentLabel2.Location = new Point(149, 8);
            contentLabel2.Margin = new Padding(0);
            contentLabel2.Name = "contentLabel2";
            contentLabel2.Size = new Size(63, 21);
            contentLabel2.TabIndex = 3;
            contentLabel2.Text = "批量导入";
            contentLabel2.TextAlign = ContentAlignment.MiddleLeft;
            contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel1
            // 
            contentLabel1.AutoEllipsis = true;
            contentLabel1.AutoSize = false;
            contentLabel1.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            contentLabel1.ForeColor = Color.FromArgb(92, 92, 92);
            contentLabel1.Location = new Point(128, 8);
            contentLabel1.Margin = new Padding(0);
            contentLabel1.Name = "contentLabel1";
            contentLabel1.Size = new Size(20, 21);
            contentLabel1.TabIndex = 2;
            contentLabel1.Text = "或";
            contentLabel1.TextAlign = ContentAlignment.MiddleCenter;
            contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnSelect
            // 
            btnSelect.Cursor = Cursors.Hand;
            btnSelect.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnSelect.ForeColor = Color.FromArgb(46, 108, 249);
            btnSelect.Location = new Point(38, 8);
            btnSelect.Margin = new Padding(0);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new Size(92, 21);
            btnSelect.TabIndex = 1;
            btnSelect.Text = "点击选择文件";
            btnSelect.TextAlign = ContentAlignment.MiddleCenter;
            btnSelect.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnSelect.MouseClick += new MouseEventHandler(btnSelect_MouseClick);
            // 
            // gridFileList
            // 
            gridFileList.AllowDrop = true;
            gridFileList.BackPageButton.AdaptImage = true;
            gridFileList.BackPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            gridFileList.BackPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            gridFileList.BackPageButton.Cursor = Cursors.Hand;
            gridFileList.BackPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridFileList.BackPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            gridFileList.BackPageButton.Location = new Point(814, 4);
            gridFileList.BackPageButton.Name = "";
            gridFileList.BackPageButton.PressColor = Color.FromArgb(179, 179, 179);
            gridFileList.BackPageButton.Radius = 0;
            gridFileList.BackPageButton.Size = new Size(50, 24);
            gridFileList.BackPageButton.Text = "上一页";
            gridFileList.BackPageButton.TextAlign = ContentAlignment.MiddleCenter;
            gridFileList.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            gridFileList.Borders.AllColor = Color.FromArgb(230, 230, 230);
            gridFileList.Borders.BottomColor = Color.FromArgb(230, 230, 230);
            gridFileList.Borders.LeftColor = Color.FromArgb(230, 230, 230);
            gridFileList.Borders.RightColor = Color.FromArgb(230, 230, 230);
            gridFileList.Borders.TopColor = Color.FromArgb(230, 230, 230);
            gridFileList.ColumnHeight = 42;
            gridFileList.Dock = DockStyle.Fill;
            gridFileList.DoubleItemsBackColor = Color.Transparent;
            gridFileList.EnabledOrder = true;
            gridFileList.EnablePage = false;
            gridFileList.FirstPageButton.AdaptImage = true;
            gridFileList.FirstPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            gridFileList.FirstPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            gridFileList.FirstPageButton.Cursor = Cursors.Hand;
            gridFileList.FirstPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridFileList.FirstPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            gridFileList.FirstPageButton.Location = new Point(766, 4);
            gridFileList.FirstPageButton.Name = "";
            gridFileList.FirstPageButton.PressColor = Color.FromArgb(179, 179, 179);
            gridFileList.FirstPageButton.Radius = 0;
            gridFileList.FirstPageButton.Size = new Size(44, 24);
            gridFileList.FirstPageButton.Text = "首页";
            gridFileList.FirstPageButton.TextAlign = ContentAlignment.MiddleCenter;
            gridFileList.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            gridFileList.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            gridFileList.ForeColor = Color.FromArgb(102, 102, 102);
            gridFileList.GoPageButton.AdaptImage = true;
            gridFileList.GoPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            gridFileList.GoPageButton.ButtonBorderColor = Color.FromArgb(30, 0, 0, 0);
            gridFileList.GoPageButton.Cursor = Cursors.Hand;
            gridFileList.GoPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridFileList.GoPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            gridFileList.GoPageButton.Location = new Point(290, 4);
            gridFileList.GoPageButton.Name = "";
            gridFileList.GoPageButton.PressColor = Color.FromArgb(179, 179, 179);
            gridFileList.GoPageButton.Radius = 0;
            gridFileList.GoPageButton.Size = new Size(44, 24);
            gridFileList.GoPageButton.Text = "确认";
            gridFileList.GoPageButton.TextAlign = ContentAlignment.MiddleCenter;
            gridFileList.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            gridFileList.GridLineColor = Color.FromArgb(230, 230, 230);
            gridFileList.HeaderFont = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            gridFileList.HeaderForeColor = Color.Gray;
            gridFileList.HoverItemsBackColor = Color.Empty;
            gridFileList.HScrollBar.AutoSize = false;
            gridFileList.HScrollBar.BackColor = Color.Transparent;
            gridFileList.HScrollBar.Fillet = true;
            gridFileList.HScrollBar.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridFileList.HScrollBar.Location = new Point(0, 56);
            gridFileList.HScrollBar.Name = "";
            gridFileList.HScrollBar.Orientation = Orientation.Horizontal;
            gridFileList.HScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
            gridFileList.HScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
            gridFileList.HScrollBar.ScrollBarPartitionWidth = new Padding(5);
            gridFileList.HScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
            gridFileList.HScrollBar.Size = new Size(970, 8);
            gridFileList.HScrollBar.Visible = false;
            gridFileList.LastPageButton.AdaptImage = true;
            gridFileList.LastPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            gridFileList.LastPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            gridFileList.LastPageButton.Cursor = Cursors.Hand;
            gridFileList.LastPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridFileList.LastPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            gridFileList.LastPageButton.Location = new Point(922, 4);
            gridFileList.LastPageButton.Name = "";
            gridFileList.LastPageButton.PressColor = Color.FromArgb(179, 179, 179);
            gridFileList.LastPageButton.Radius = 0;
            gridFileList.LastPageButton.Size = new Size(44, 24);
            gridFileList.LastPageButton.Text = "末页";
            gridFileList.LastPageButton.TextAlign = ContentAlignment.MiddleCenter;
            gridFileList.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            gridFileList.Location = new Point(0, 0);
            gridFileList.Margin = new Padding(0);
            gridFileList.Name = "gridFileList";
            gridFileList.NextPageButton.AdaptImage = true;
            gridFileList.NextPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            gridFileList.NextPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            gridFileList.NextPageButton.Cursor = Cursors.Hand;
            gridFileList.NextPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridFileList.NextPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            gridFileList.NextPageButton.Location = new Point(868, 4);
            gridFileList.NextPageButton.Name = "";
            gridFileList.NextPageButton.PressColor = Color.FromArgb(179, 179, 179);
            gridFileList.NextPageButton.Radius = 0;
            gridFileList.NextPageButton.Size = new Size(50, 24);
            gridFileList.NextPageButton.Text = "下一页";
            gridFileList.NextPageButton.TextAlign = ContentAlignment.MiddleCenter;
            gridFileList.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            gridFileList.RowHeight = 40;
            gridFileList.SelectedItem = null;
            gridFileList.SelectedItemsBackColor = Color.Empty;
            gridFileList.Size = new Size(970, 504);
            gridFileList.TabIndex = 1;
            gridFileList.Text = "dskinGridList1";
            gridFileList.VScrollBar.AutoSize = false;
            gridFileList.VScrollBar.BackColor = Color.Transparent;
            gridFileList.VScrollBar.BitmapCache = true;
            gridFileList.VScrollBar.Fillet = true;
            gridFileList.VScrollBar.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridFileList.VScrollBar.LargeChange = 1000;
            gridFileList.VScrollBar.Location = new Point(961, 1);
            gridFileList.VScrollBar.Margin = new Padding(1);
            gridFileList.VScrollBar.Maximum = 10000;
            gridFileList.VScrollBar.Name = "";
            gridFileList.VScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
            gridFileList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
            gridFileList.VScrollBar.ScrollBarPartitionWidth = new Padding(5);
            gridFileList.VScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
            gridFileList.VScrollBar.ShowArrow = false;
            gridFileList.VScrollBar.Size = new Size(8, 459);
            gridFileList.VScrollBar.SmallChange = 500;
            gridFileList.VScrollBar.Visible = false;
            gridFileList.AcceptTask += new EventHandler<AcceptTaskEventArgs>(gridFileList_AcceptTask);
            gridFileList.DragDrop += new DragEventHandler(gridFileList_DragDrop);
            gridFileList.DragEnter += new DragEventHandler(gridFileList_DragEnter);
            // 
            // frmCompressWord
            // 
            AllowDrop = false;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1070, 700);
            CloseBox.Size = new Size(45, 45);
            Name = "frmCompressWord";
            ShowInTaskbar = true;
            ShowMaxButton = false;
            ShowMinButton = false;
            Text = "Word压缩";
            mainPanel.ResumeLayout(false);
            pnlFile.ResumeLayout(false);
            pnlFile.PerformLayout();
            pnlSet.ResumeLayout(false);
            pnlSet.PerformLayout();
            pnlSetSize.ResumeLayout(false);
            pnlSetSize.PerformLayout();
            ((ISupportInitialize)ddlDPI.InnerListBox).EndInit();
            ((ISupportInitialize)ddlMode.InnerListBox).EndInit();
            pnlGrid.ResumeLayout(false);
            pnlInsertBottom.ResumeLayout(false);
            pnlInsertBottom.PerformLayout();
            ((ISupportInitialize)gridFileList).EndInit();
            ResumeLayout(false);

        }

        /// <summary>
        /// Designer container released by Dispose when disposing is true.
        /// </summary>
        private IContainer components = null;
        private DSkinPanel pnlFile;
        private DSkinPictureBox picImport;
        private DSkinPanel pnlSet;
        private ContentLabel lblImportOr;
        private ContentLabel lblNotice;
        private ContentLabel lblImport2;
        private BlueLinkLabel lblImport1;
        private DropDownList ddlMode;
        private DSkinCheckBox chkDPI;
        private DSkinCheckBox chkDel;
        private DropDownList ddlDPI;
        private BlueButton btnStart;
        private DSkinNumericUpDown numQXD;
        private DSkinPanel pnlGrid;
        private DSkinPanel pnlInsertBottom;
        private ContentLabel contentLabel2;
        private ContentLabel contentLabel1;
        private BlueLinkLabel btnSelect;
        private DSkinIcon iconInsert;
        private DSkinPictureBox picClear;
        private ContentLabel btnClear;
        private DSkinPanel pnlSetSize;
        private ContentLabel lblSetSize;
        private TextBox txtSetSize;
        private BlueButton btnCancel;
        private WhiteBlueButton btnRestart;
        private BlueButton btnExportAll;
        private BlueLinkLabel blueLinkLabel1;
        private NormalGridList gridFileList;
    }
}
