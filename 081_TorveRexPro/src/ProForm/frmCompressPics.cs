/*
 * Runs a window that collects image files, compresses each one into a per-session temp folder
 * through ZtbFileExternalProxy, and copies every result into a dated subfolder of the chosen
 * output path. Files enter through a multi-select dialog or a drag-drop onto the file panel, and
 * getFileInfo turns each path into a CompressPicInfo. FileLists is the grid's data source, and its
 * Xh numbers are kept 1-based and contiguous. The start button gates a run on the suspend flag and
 * marshals DoCompress onto the UI thread, where CompressGridFiles walks the grid rows and updates
 * each row's status cells. Single-row and bulk exports later copy from each item's TempFilePath.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.Common;
using DSkin.DirectUI;
using System.IO;
using System.Threading;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using TorveRex.Pro.Component;
using client.framework.Model;
using TorveRex.Bizlogic.Common;
using System.Drawing.Imaging;
using TorveRex.Pro.Properties;
using TalreNex;
using log4net;
using Newtonsoft.Json.Linq;


namespace TorveRex.Pro.ProForm
{
    /// <summary>
    /// Every handler here reads and writes FileLists and the grid directly, so the list and the
    /// bound rows must be changed together and then rebound through RefreshGridData.
    /// </summary>
    public class frmCompressPics : BaseForm
    {
        /// <summary>
        /// Created empty in ShowLoad, so the add, delete and export handlers depend on ShowLoad
        /// having run first. The index of each item matches its grid row until the next rebind.
        /// </summary>
        public List<CompressPicInfo> FileLists;
        /// <summary>
        /// A folder under the startup directory's Temp folder, named by the construction time to
        /// the second (yyyyMMddHHmmss, 14 digits). Each form instance therefore writes its
        /// compressed copies to its own folder.
        /// </summary>
        private string tempFilePath;
        protected TorveRex.Bizlogic.Common.ICommonable _common;
        /// <summary>
        /// Read before each row and after each failed compression. When it is false the loop resets
        /// the buttons and stops without showing the summary.
        /// </summary>
        bool suspend = false;
        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinPanel pnlTop;
        private TalreNex.Controls.WhiteBlueButton btnDelFiles;
        private TalreNex.Controls.BlueButton btnExportAll;
        private DSkin.Controls.DSkinLabel tip;
        private DSkin.Controls.DSkinPanel pnlBottom;
        private TalreNex.Controls.BlueButton btnStart;
        private DSkin.Controls.DSkinPanel pnlFile;
        private TalreNex.Controls.ContentLabel lblImport1;
        private DSkin.Controls.DSkinPanel pnlSet;
        /// <summary>
        /// Its SelectedValue is passed unchanged to the compressor as the quality mode.
        /// </summary>
        private TalreNex.Controls.DropDownList ddlMode;
        private DSkin.Controls.DSkinLabel lblSize;
        private DSkin.Controls.DSkinLabel lblMode;
        private TalreNex.Controls.NormalGridList gridFileList;
        private DSkin.Controls.DSkinLabel lblSize1;
        private TalreNex.Controls.BlueButton btnAddFiles;
        /// <summary>
        /// Hidden by the designer with text "0". Its text is still passed to the compressor as the
        /// size argument.
        /// </summary>
        private DSkin.Controls.DSkinTextBox txtSize;
        private DSkin.Controls.DSkinLabel lblFilter;
        private TalreNex.Controls.ContentLabel lblSetSize;
        /// <summary>
        /// Must be non-empty before a run can start. The dated export folder is built under this
        /// path.
        /// </summary>
        protected TalreNex.Controls.SelectFile txtOutPath;
        private DSkin.Controls.DSkinLabel lblPath;

        public frmCompressPics()
        {
            // The folder name is fixed here, so every run in this instance reuses the same folder.
            tempFilePath = Application.StartupPath + @"\Temp\" + DateTime.Now.ToString("yyyyMMddHHmmss");
			_common=new BaseForm();
            InitializeComponent();
        }
		/// <summary>
		/// The injected common object replaces the default BaseForm only after InitializeComponent.
		/// From then on, file dialogs go through the caller's implementation.
		/// </summary>
		public frmCompressPics(TorveRex.Bizlogic.Common.ICommonable common):base()
		{
			tempFilePath = Application.StartupPath + @"\Temp\" + DateTime.Now.ToString("yyyyMMddHHmmss");
			_common=new BaseForm();
            InitializeComponent();
            _common = common;
		}
        /// <summary>
        /// Must run before any user action. It builds the empty list, the dropdown and the grid
        /// columns, and then disables the buttons that need files.
        /// </summary>
        public override void ShowLoad()
        {
            FileLists = new List<CompressPicInfo>();
            InitDDL();
            if (ComFunction.IsWindows7 || ComFunction.IsWindows8())
            {
                // Centers the drop hint horizontally: a 1030-wide panel and a 92-wide label give x
                // = 469.
                lblImport1.Location = new Point((pnlFile.Width - lblImport1.Width) / 2, lblImport1.Location.Y);

            }
            SetGridFileList();
            ResetControl();
        }
        protected void InitDDL()
        {
            // Index 0 is selected so that a value always exists when CompressGridFiles reads
            // SelectedValue.
            List<string> DataSource = new List<string>() { "高", "中", "低" };
            ddlMode.InitByList3(DataSource);
            ddlMode.SelectedIndex = 0;
        }

        /// <summary>
        /// The order of the columns matters: CompressGridFiles writes the compressed size to
        /// Cells[3] and expects Cells[4] to hold a picture control at Controls[0] and a text
        /// control at Controls[1]. Columns 4 and 5 both bind NowState, once as a status image and
        /// text and once as per-row action buttons.
        /// </summary>
        private void SetGridFileList()
        {
            this.gridFileList.Columns.Clear();
            this.gridFileList.HScrollBar.Visible = false;
            this.gridFileList.HScrollBar.Height = 0;
            this.gridFileList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "序号",
                DataPropertyName = "Xh",
            });
            this.gridFileList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "文件",
                DataPropertyName = "FileName",
                DockStyle = DockStyle.Left,
            });
            this.gridFileList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "原始大小",
                DataPropertyName = "FileSize",
            });
            this.gridFileList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "压缩大小",
                DataPropertyName = "CompressSize",
            });
            this.gridFileList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "状态",
                CellTemplate = typeof(ImgTextTemplate),
                DataPropertyName = "NowState",
            });
            this.gridFileList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "操作",
                CellTemplate = typeof(TextBtnMultiTemplate),
                DataPropertyName = "NowState",
            });
        }

        /// <summary>
        /// Rebinding rebuilds the rows, so tooltips are reapplied afterwards.
        /// </summary>
        private void RefreshGridData()
        {
            this.gridFileList.DataSource = FileLists;
            this.gridFileList.DataBind();
            SetGridToolTip(gridFileList);
        }

        /// <summary>
        /// btnExportAll is only disabled here. It is enabled after a run that has at least one
        /// success. Add is re-enabled in every case, which undoes ControlBtn(false).
        /// </summary>
        private void ResetControl()
        {
            if (FileLists.Count > 0)
            {
                gridFileList.Visible = true;
                btnStart.EnableClick = true;
                btnDelFiles.EnableClick = true;
            }
            else
            {
                gridFileList.Rows.Clear();
                gridFileList.Visible = false;
                btnStart.EnableClick = false;
                btnExportAll.EnableClick = false;
                btnDelFiles.EnableClick = false;
            }
            btnAddFiles.EnableClick = true;
        }

        /// <summary>
        /// Walks gridFileList's rows. Only cells without a template get a tooltip equal to their
        /// text, so plain-text cells show their full text on hover.
        /// </summary>
        private void SetGridToolTip(DSkinGridList gridList)
        {
            foreach (var row in gridFileList.Rows)
            {
                foreach (DSkinGridListCell cell in ((DSkinGridListRow)row).Cells)
                {
                    if (cell.Template == null)
                    {
                        cell.CellControl.ToolTip = cell.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Action buttons in a row raise AcceptTask, and the task name selects between delete and
        /// export.
        /// </summary>
        private void gridFileList_AcceptTask(object sender, DSkin.DirectUI.AcceptTaskEventArgs e)
        {
            var delpic = (DSkinGridListRow)e.Data;
            if (e.TaskName == "删除")
            {
                var delFile = FileLists.Find(s => s.FilePath == ((CompressPicInfo)delpic.RowData).FilePath);
                FileLists.Remove(delFile);
                // Closes the numbering gap: deleting Xh "2" from four items turns items 3 and 4
                // into 2 and 3.
                FileLists.Where(s => System.Convert.ToInt32(s.Xh) > System.Convert.ToInt32(delFile.Xh)).ToList().ForEach(s => s.Xh = (System.Convert.ToInt32(s.Xh) - 1).ToString());
                RefreshGridData();
                ResetControl();
            }
            else if (e.TaskName == "导出")
            {
                ExportFile((CompressPicInfo)delpic.RowData);
            }
        }
        /// <summary>
        /// Empties the list, and ResetControl then hides the grid and disables start, clear and
        /// export.
        /// </summary>
        private void btnClear_MouseClick(object sender, MouseEventArgs e)
        {
            FileLists.Clear();
            RefreshGridData();
            ResetControl();
        }
        private void btnSelect_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                OpenFileDialogEx openFileDialog = new OpenFileDialogEx();
                openFileDialog.Multiselect = true;
                openFileDialog.Filter = "图片文件 (*.jpg;*.jpeg;*.bmp;*.tif;*.png)|*.jpg;*.jpeg;*.bmp;*.tif;*.png";
				// A null result means no files were chosen, and nothing changes.
				string[] tmpFiles = _common.OpenFileDialogMockMulti(openFileDialog);
                if (tmpFiles != null)
                {
                    for (var i = 0; i < tmpFiles.Length; i++)
                    {
                        bool isSame = false;
                        // Duplicates are found by exact string comparison against stored paths.
                        // Each duplicate triggers a message and is skipped, while the other chosen
                        // files are still added.
                        for (var j = 0; j < FileLists.Count; j++)
                        {
                            if (!string.IsNullOrEmpty(FileLists[j].FilePath.ToString()) && tmpFiles[i].Equals(FileLists[j].FilePath.ToString()))
                            {
                                MsgBox.ShowInformation("【" + Path.GetFileName(tmpFiles[i]) + "】已在准备列表中，请勿重复添加。");
                                isSame = true;
                            }
                        }
                        if (!isSame)
                        {
                            FileLists.Add(getFileInfo(tmpFiles[i]));
                        }
                    }
                    RefreshGridData();
                    ResetControl();
                    // Column widths are percentages that sum to 100 (8 + 52 + 4 × 10).
                    ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>() {
                    {0,8 },{1,52 },{2,10 },{3,10 },{4,10 },{5,10 }
                });
                }
            }
        }

        /// <summary>
        /// Unlike the dialog path, a drop is all-or-nothing: the first pass aborts the whole drop
        /// on any unsupported extension or duplicate, before anything is added.
        /// </summary>
        private void gridFileList_DragDrop(object sender, DragEventArgs e)
        {
            string[] tmpFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
            for (var i = 0; i < tmpFiles.Length; i++)
            {
                //只识别jpg,jepg,bmp,tif,png格式图片
                if (Path.GetExtension(tmpFiles[i]).ToLower() != ".jpg" && Path.GetExtension(tmpFiles[i]).ToLower() != ".jpeg" && Path.GetExtension(tmpFiles[i]).ToLower() != ".bmp" && Path.GetExtension(tmpFiles[i]).ToLower() != ".tif" && Path.GetExtension(tmpFiles[i]).ToLower() != ".png")
                {
                    MsgBox.ShowInformation("暂不支持该格式的文件，请重新选择");
                    return;
                }
                for (var j = 0; j < FileLists.Count; j++)
                {
                    if (tmpFiles[i].Equals(FileLists[j].FilePath.ToString()))
                    {
                        MsgBox.ShowInformation("【" + Path.GetFileName(tmpFiles[i]) + "】已在准备列表中，请勿重复添加。");
                        return;
                    }
                }
            }
            // getFileInfo numbers each item as FileLists.Count + 1, so dropped files get
            // consecutive Xh values as they are added one by one.
            for (var i = 0; i < tmpFiles.Length; i++)
            {
                var fileInfo = getFileInfo(tmpFiles[i]);
                FileLists.Add(fileInfo);
            }
            RefreshGridData();
            ResetControl();
            ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>() {
                    {0,8 },{1,52 },{2,10 },{3,10 },{4,10 },{5,10 }
                });
        }

        /// <summary>
        /// Without a non-None effect the panel would not raise DragDrop.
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
        /// Reads the size from disk. RealSize keeps the bytes for the empty-file check, and
        /// FileSize is a display string: 2048 bytes gives "2.00KB".
        /// </summary>
        private CompressPicInfo getFileInfo(string FilePath)
        {
            var Info = new CompressPicInfo();
            Info.FilePath = FilePath;
            Info.FileName = Path.GetFileName(FilePath);
            Info.NowState = ((int)CompressState.waitting).ToString();
            var fileInfo = new FileInfo(FilePath);
            var size = fileInfo.Length;
            Info.RealSize = size;
            Info.FileSize = ((double)size / 1024).ToString("0.00") + "KB";
            Info.Xh = (FileLists.Count + 1).ToString();
            return Info;
        }

        /// <summary>
        /// The output path is checked before anything else, so clicking with an empty path changes
        /// no state.
        /// </summary>
        private void BtnStart_MouseClick(object sender, MouseEventArgs e)
        {

            if (string.IsNullOrEmpty(txtOutPath.Text))
            {
                MsgBox.ShowInformation("请先选择临时存放路径");
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // Outside mock mode the work is queued to the thread pool, but DoCompress
                // immediately posts itself back to the UI thread, because the loop touches grid
                // controls.
                if (!base.TBContext.IsMock)
                {
                    suspend = true;
                    ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object a)
                    {
                        DoCompress();
                    }));
                }
                else
                {
                    suspend = true;
                    DoCompress();
                }
            }
        }

        private void txtOutPath_SelectFileClick(object sender, EventArgs e)
        {
            var folder = new FolderBrowserDialog();
            folder.Description = "选择输出文件夹";
            if (folder.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            txtOutPath.Text = folder.SelectedPath;
        }
        private delegate void DoCompressDlg();
        /// <summary>
        /// Runs on the UI thread. A call from any other thread is re-queued with BeginInvoke and
        /// returns at once.
        /// </summary>
        private void DoCompress()
        {
            if (this.InvokeRequired)
            {
                DoCompressDlg usd = DoCompress;
                this.BeginInvoke(usd);
            }
            else
            {
                CompressGridFiles(0);
            }
        }
        /// <summary>
        /// Processes grid rows, not FileLists, starting at startIndex. A row fails if its path is
        /// over 240 characters, if the file is open elsewhere, or if it is empty. Otherwise it is
        /// compressed, and the output is copied into the dated export folder.
        /// </summary>
        private void CompressGridFiles(int startIndex = 0)
        {
            ControlBtn(false);
            // Removes the temp output of any earlier run in this instance before new files are
            // written.
            ComFunction.DeleteFolder(this.tempFilePath);
            var SuccessCount = 0;
            var FaildCount = 0;
            // For example, output path D:\out gives D:\out\yyyyMMdd for the current day.
            var ExpPath = txtOutPath.Text + @"\" + DateTime.Now.ToString("yyyyMMdd");
            for (var i = startIndex; i < this.gridFileList.RowCount; i++)
            {
                if (!suspend)
                {
                    ResetControl();
                    return;
                }
                var row = this.gridFileList.Rows[i];
                ((DuiPictureBox)row.Cells[4].CellControl.Controls[0]).Image = Resources.loading;
                row.Cells[4].CellControl.Controls[1].Text = "压缩中……";
                row.Cells[4].CellControl.Controls[1].ForeColor = Color.FromArgb(140, 140, 140);
                var Info = (CompressPicInfo)row.RowData;
                var oldFilePath = Info.FilePath;
                // The message shortens the path to its first 50 and last 15 characters.
                if (oldFilePath.Length > 240)
                {
                    MsgBox.ShowInformation("【" + oldFilePath.Substring(0, 50) + "......" + oldFilePath.Substring(oldFilePath.Length - 15, 15) + "】文件路径过长，请处理后重试");
                    ((DuiPictureBox)row.Cells[4].CellControl.Controls[0]).Image = Resources.state_error;
                    row.Cells[4].CellControl.Controls[1].Text = "压缩失败";
                    row.Cells[4].CellControl.Controls[1].ForeColor = Color.FromArgb(224, 44, 44);
                    Info.NowState = ((int)CompressState.fail).ToString();
                    FaildCount++;
                    continue;
                }
                // The open-file check uses the name with "_res" removed: C:\a\photo_res.jpg is
                // checked as C:\a\photo.jpg. Compression still reads Info.FilePath.
                var newFilePath = Path.GetFileNameWithoutExtension(oldFilePath);
                oldFilePath = Path.GetDirectoryName(oldFilePath) + @"\" + newFilePath.Replace("_res", "") + Path.GetExtension(oldFilePath);
                if (ComFunction.IsFileOpen(oldFilePath))
                {
                    MsgBox.ShowInformation("【" + Info.FileName + "】已被其他进程调用，请关闭其他进程重试");
                    ((DuiPictureBox)row.Cells[4].CellControl.Controls[0]).Image = Resources.state_error;
                    row.Cells[4].CellControl.Controls[1].Text = "压缩失败";
                    row.Cells[4].CellControl.Controls[1].ForeColor = Color.FromArgb(224, 44, 44);
                    Info.NowState = ((int)CompressState.fail).ToString();
                    FaildCount++;
                    continue;
                }
                // RealSize comes from getFileInfo when the file was added, so a file that grew
                // since then is still judged by its old size.
                if (Info.RealSize == 0)
                {
                    MsgBox.ShowInformation("【" + Info.FileName + "】为空文档，无需压缩");
                    ((DuiPictureBox)row.Cells[4].CellControl.Controls[0]).Image = Resources.state_error;
                    row.Cells[4].CellControl.Controls[1].Text = "压缩失败";
                    row.Cells[4].CellControl.Controls[1].ForeColor = Color.FromArgb(224, 44, 44);
                    Info.NowState = ((int)CompressState.fail).ToString();
                    FaildCount++;
                    continue;
                }
                Info.NowState = ((int)CompressState.inCompress).ToString();
                var tmpFilePath = tempFilePath + @"\" + Info.FileName;
                // A null or empty return string counts as success, and any text counts as failure.
                // The mode and size come from the form, and the remaining arguments are fixed.
                if (string.IsNullOrEmpty(new ZtbFileExternalProxy().DoCompressPic(Info.FilePath, tmpFilePath, ddlMode.SelectedValue.ToString(), txtSize.Text,"0%",false,"0.00",false)))
                {
                    Info.TempFilePath = tmpFilePath;
                    Info.NowState = ((int)CompressState.finish).ToString();
                    FileInfo fileInfo = new FileInfo(tmpFilePath);
                    var size = fileInfo.Length;
                    Info.CompressSize = ((double)size / 1024).ToString("0.00") + "KB";
                    row.Cells[3].Text = Info.CompressSize;
                    ((DuiPictureBox)row.Cells[4].CellControl.Controls[0]).Image = Resources.sign_success;
                    row.Cells[4].CellControl.Controls[1].Text = "压缩成功";
                    row.Cells[4].CellControl.Controls[1].ForeColor = Color.FromArgb(13, 178, 129);
                    SuccessCount++;
                    DirectoryOpi.Exists(ExpPath, true);
                    string ExpFilePath = ExpPath + @"\" + Info.FileName;
                    // If the user declines the overwrite, the old file stays, but the row still
                    // counts as a success.
                    if (File.Exists(ExpFilePath))
                    {
                        if (MsgBox.ShowQuestionYesNo(Info.FileName + "已存在，是否替换"))
                        {
                            File.Copy(tmpFilePath, ExpFilePath, true);
                        }
                    }
                    else
                    {
                        File.Copy(tmpFilePath, ExpFilePath);
                    }

                }
                else
                {
                    // The suspend flag is read again here, because it can stop the run after a
                    // failed compression before the row is marked failed.
                    if (!suspend)
                    {
                        ResetControl();
                        return;
                    }
                    Info.NowState = ((int)CompressState.fail).ToString();
                    ((DuiPictureBox)row.Cells[4].CellControl.Controls[0]).Image = Resources.state_error;
                    row.Cells[4].CellControl.Controls[1].Text = "压缩失败";
                    row.Cells[4].CellControl.Controls[1].ForeColor = Color.FromArgb(224, 44, 44);
                    FaildCount++;
                }
            }
            // Rebinds from the items, whose NowState and CompressSize were updated during the
            // loop.
            RefreshGridData();
            if (SuccessCount > 0)
            {
                btnExportAll.EnableClick = true;
            }

            // "All" only when every grid row succeeded: three of four gives the partial message.
            MsgBox.ShowInformation(string.Format("已完成{0}转换", SuccessCount == gridFileList.RowCount ? "全部" : "部分"));
            if (SuccessCount > 0)
            {
                // Opens the output root, not the dated subfolder.
                ComFunction.CallAppExRun("explorer.exe", txtOutPath.Text, true);
            }
            ResetControl();
        }
        /// <summary>
        /// Start, add and clear are disabled together for the duration of a run.
        /// </summary>
        private void ControlBtn(bool status)
        {
            this.btnStart.EnableClick = status;
            this.btnAddFiles.EnableClick = status;
            this.btnDelFiles.EnableClick = status;
        }
        /// <summary>
        /// Items without a TempFilePath, meaning those that were never compressed or that failed,
        /// are skipped silently inside ExportFile. The success message appears whatever was copied.
        /// </summary>
        private void BtnExportAll_MouseClick(object sender, MouseEventArgs e)
        {
            if (FileLists.Count == 0)
            {
                MsgBox.ShowInformation("没有可导出的文件，请重试");
                return;
            }
            var folder = new FolderBrowserDialog();
            if (folder.ShowDialog() == DialogResult.OK)
            {
                foreach (var file in FileLists)
                {
                    ExportFile(file, folder.SelectedPath);
                }
                MsgBox.ShowOK("导出成功");
                ComFunction.CallAppExRun("explorer.exe", folder.SelectedPath, true);
            }
        }

        /// <summary>
        /// An empty TargetFolderPath means a single-file export through a save dialog. Otherwise
        /// the file is copied into the given folder, with a prompt before any overwrite.
        /// </summary>
        private void ExportFile(CompressPicInfo file, string TargetFolderPath = "")
        {
            var filePath = file.TempFilePath;
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            if (string.IsNullOrEmpty(TargetFolderPath))
            {
                var save = new SaveFileDialog();
                save.Title = "请选择要导出的位置";
                save.FileName = file.FileName;
                if (save.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Any existing target is deleted first, because File.Copy without overwrite throws
                // when the destination exists.
                if (File.Exists(save.FileName))
                {
                    File.Delete(save.FileName);
                }
                File.Copy(filePath, save.FileName);
                // The /e,/select, argument opens Explorer with the exported file selected.
                ComFunction.CallAppExRun("explorer.exe", @"/e,/select," + save.FileName, true);
                return;
            }
            // Only the folder mode is wrapped: a copy failure there shows an error and the bulk
            // loop moves on to the next file.
            try
            {
                var desFilePath = TargetFolderPath + @"\" + file.FileName;
                if (File.Exists(desFilePath))
                {
                    if (MsgBox.ShowQuestionYesNo(file.FileName + "已存在，是否替换"))
                    {
                        File.Copy(filePath, desFilePath, true);
                    }
                }
                else
                {
                    File.Copy(filePath, desFilePath);
                }
            }
            catch (Exception e)
            {
                AlvorioWinLib.Common.MsgBox.ShowError("导出文件：操作失败，失败原因：" + e.Message);
            }

        }

        /// <summary>
        /// Reapplies the percentage widths so the columns follow the panel's new width.
        /// </summary>
        private void pnlFile_SizeChanged(object sender, EventArgs e)
        {
            ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>() {
                    {0,8 },{1,52 },{2,10 },{3,10 },{4,10 },{5,10 }
                });
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. pnlFile is the drop target. The export button starts invisible, and
        /// txtSize, lblSize and lblSetSize start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompressPics));
            this.pnlTop = new DSkin.Controls.DSkinPanel();
            this.btnAddFiles = new TalreNex.Controls.BlueButton();
            this.tip = new DSkin.Controls.DSkinLabel();
            this.btnDelFiles = new TalreNex.Controls.WhiteBlueButton();
            this.btnExportAll = new TalreNex.Controls.BlueButton();
            this.pnlBottom = new DSkin.Controls.DSkinPanel();
            this.btnStart = new TalreNex.Controls.BlueButton();
            this.pnlFile = new DSkin.Controls.DSkinPanel();
            this.gridFileList = new TalreNex.Controls.NormalGridList();
            this.lblFilter = new DSkin.Controls.DSkinLabel();
            this.lblImport1 = new TalreNex.Controls.ContentLabel();
            this.pnlSet = new DSkin.Controls.DSkinPanel();
            this.txtOutPath = new TalreNex.Controls.SelectFile();
            this.lblPath = new DSkin.Controls.DSkinLabel();
            this.lblSetSize = new TalreNex.Controls.ContentLabel();
            this.txtSize = new DSkin.Controls.DSkinTextBox();
            this.lblSize1 = new DSkin.Controls.DSkinLabel();
            this.lblMode = new DSkin.Controls.DSkinLabel();
            this.lblSize = new DSkin.Controls.DSkinLabel();
            this.ddlMode = new TalreNex.Controls.DropDownList();
            this.mainPanel.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFileList)).BeginInit();
            this.pnlSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlMode.InnerListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(1070, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlFile);
            this.mainPanel.Controls.Add(this.pnlSet);
            this.mainPanel.Controls.Add(this.pnlBottom);
            this.mainPanel.Controls.Add(this.pnlTop);
            this.mainPanel.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.mainPanel.Size = new System.Drawing.Size(1070, 652);
            this.mainPanel.Text = "";
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Controls.Add(this.btnAddFiles);
            this.pnlTop.Controls.Add(this.tip);
            this.pnlTop.Controls.Add(this.btnDelFiles);
            this.pnlTop.Controls.Add(this.btnExportAll);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(20, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTop.RightBottom")));
            this.pnlTop.Size = new System.Drawing.Size(1030, 60);
            this.pnlTop.TabIndex = 6;
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAddFiles.ButtonBorderWidth = 1;
            this.btnAddFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddFiles.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddFiles.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAddFiles.DuiBackgroundRender.Radius = 4;
            this.btnAddFiles.DuiBackgroundRender.RenderBorders = true;
            this.btnAddFiles.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAddFiles.ForeColor = System.Drawing.Color.White;
            this.btnAddFiles.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnAddFiles.HoverImage = null;
            this.btnAddFiles.Location = new System.Drawing.Point(0, 14);
            this.btnAddFiles.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.NormalImage = null;
            this.btnAddFiles.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnAddFiles.PressedImage = null;
            this.btnAddFiles.Radius = 4;
            this.btnAddFiles.ShowButtonBorder = true;
            this.btnAddFiles.Size = new System.Drawing.Size(89, 32);
            this.btnAddFiles.TabIndex = 20;
            this.btnAddFiles.Text = "添加文件";
            this.btnAddFiles.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddFiles.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnAddFiles.TextPadding = 0;
            this.btnAddFiles.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnAddFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnSelect_MouseClick);
            // 
            // tip
            // 
            this.tip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tip.ForeColor = System.Drawing.Color.Red;
            this.tip.Location = new System.Drawing.Point(222, 28);
            this.tip.Margin = new System.Windows.Forms.Padding(0);
            this.tip.Name = "tip";
            this.tip.Size = new System.Drawing.Size(2, 16);
            this.tip.TabIndex = 19;
            this.tip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tip.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.tip.Visible = false;
            // 
            // btnDelFiles
            // 
            this.btnDelFiles.ButtonBorderWidth = 1;
            this.btnDelFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelFiles.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelFiles.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnDelFiles.DuiBackgroundRender.Radius = 4;
            this.btnDelFiles.DuiBackgroundRender.RenderBorders = true;
            this.btnDelFiles.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDelFiles.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnDelFiles.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnDelFiles.HoverImage = null;
            this.btnDelFiles.Location = new System.Drawing.Point(99, 14);
            this.btnDelFiles.Margin = new System.Windows.Forms.Padding(0);
            this.btnDelFiles.Name = "btnDelFiles";
            this.btnDelFiles.NormalImage = null;
            this.btnDelFiles.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnDelFiles.PressedImage = null;
            this.btnDelFiles.Radius = 4;
            this.btnDelFiles.ShowButtonBorder = true;
            this.btnDelFiles.Size = new System.Drawing.Size(89, 32);
            this.btnDelFiles.TabIndex = 8;
            this.btnDelFiles.Text = "清空列表";
            this.btnDelFiles.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelFiles.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnDelFiles.TextPadding = 0;
            this.btnDelFiles.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDelFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnClear_MouseClick);
            // 
            // btnExportAll
            // 
            this.btnExportAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportAll.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnExportAll.ButtonBorderWidth = 1;
            this.btnExportAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExportAll.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnExportAll.DuiBackgroundRender.Radius = 4;
            this.btnExportAll.DuiBackgroundRender.RenderBorders = true;
            this.btnExportAll.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExportAll.ForeColor = System.Drawing.Color.White;
            this.btnExportAll.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnExportAll.HoverImage = null;
            this.btnExportAll.Location = new System.Drawing.Point(965, 14);
            this.btnExportAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportAll.Name = "btnExportAll";
            this.btnExportAll.NormalImage = null;
            this.btnExportAll.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnExportAll.PressedImage = null;
            this.btnExportAll.Radius = 4;
            this.btnExportAll.ShowButtonBorder = true;
            this.btnExportAll.Size = new System.Drawing.Size(60, 32);
            this.btnExportAll.TabIndex = 7;
            this.btnExportAll.Text = "导出";
            this.btnExportAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExportAll.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnExportAll.TextPadding = 0;
            this.btnExportAll.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnExportAll.Visible = false;
            this.btnExportAll.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnExportAll_MouseClick);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Controls.Add(this.btnStart);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(20, 552);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottom.RightBottom")));
            this.pnlBottom.Size = new System.Drawing.Size(1030, 100);
            this.pnlBottom.TabIndex = 8;
            // 
            // btnStart
            // 
            this.btnStart.Anchor = System.Windows.Forms.AnchorStyles.None;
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
            this.btnStart.Location = new System.Drawing.Point(470, 34);
            this.btnStart.Margin = new System.Windows.Forms.Padding(0);
            this.btnStart.Name = "btnStart";
            this.btnStart.NormalImage = null;
            this.btnStart.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnStart.PressedImage = null;
            this.btnStart.Radius = 4;
            this.btnStart.ShowButtonBorder = true;
            this.btnStart.Size = new System.Drawing.Size(89, 32);
            this.btnStart.TabIndex = 8;
            this.btnStart.Text = "开始压缩";
            this.btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStart.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnStart.TextPadding = 0;
            this.btnStart.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnStart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnStart_MouseClick);
            // 
            // pnlFile
            // 
            this.pnlFile.AllowDrop = true;
            this.pnlFile.BackColor = System.Drawing.Color.Transparent;
            this.pnlFile.Controls.Add(this.gridFileList);
            this.pnlFile.Controls.Add(this.lblFilter);
            this.pnlFile.Controls.Add(this.lblImport1);
            this.pnlFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFile.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(189, 190, 191);
            this.pnlFile.DuiBackgroundRender.BorderType = DSkin.DirectUI.BorderTypes.Partial;
            this.pnlFile.DuiBackgroundRender.RenderBorders = true;
            this.pnlFile.Location = new System.Drawing.Point(20, 60);
            this.pnlFile.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFile.Name = "pnlFile";
            this.pnlFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlFile.RightBottom")));
            this.pnlFile.Size = new System.Drawing.Size(1030, 432);
            this.pnlFile.TabIndex = 9;
            this.pnlFile.SizeChanged += new System.EventHandler(this.pnlFile_SizeChanged);
            this.pnlFile.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridFileList_DragDrop);
            this.pnlFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridFileList_DragEnter);
            // 
            // gridFileList
            // 
            this.gridFileList.BackPageButton.AdaptImage = true;
            this.gridFileList.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.BackPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.BackPageButton.Location = new System.Drawing.Point(874, 4);
            this.gridFileList.BackPageButton.Name = "BtnBackPage";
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
            this.gridFileList.ColumnHeight = 42;
            this.gridFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFileList.DoubleItemsBackColor = System.Drawing.Color.Transparent;
            this.gridFileList.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.gridFileList.EnabledOrder = true;
            this.gridFileList.EnablePage = false;
            this.gridFileList.FirstPageButton.AdaptImage = true;
            this.gridFileList.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.FirstPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.FirstPageButton.Location = new System.Drawing.Point(826, 4);
            this.gridFileList.FirstPageButton.Name = "BtnFistPage";
            this.gridFileList.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.FirstPageButton.Radius = 0;
            this.gridFileList.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridFileList.FirstPageButton.Text = "首页";
            this.gridFileList.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridFileList.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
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
            this.gridFileList.HScrollBar.Size = new System.Drawing.Size(1030, 8);
            this.gridFileList.HScrollBar.Visible = false;
            this.gridFileList.LastPageButton.AdaptImage = true;
            this.gridFileList.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.LastPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.LastPageButton.Location = new System.Drawing.Point(982, 4);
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
            this.gridFileList.NextPageButton.AdaptImage = true;
            this.gridFileList.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.NextPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.NextPageButton.Location = new System.Drawing.Point(928, 4);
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
            this.gridFileList.Size = new System.Drawing.Size(1030, 432);
            this.gridFileList.TabIndex = 5;
            this.gridFileList.Visible = false;
            this.gridFileList.VScrollBar.AutoSize = false;
            this.gridFileList.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridFileList.VScrollBar.BitmapCache = true;
            this.gridFileList.VScrollBar.Fillet = true;
            this.gridFileList.VScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.VScrollBar.LargeChange = 1000;
            this.gridFileList.VScrollBar.Location = new System.Drawing.Point(1021, 1);
            this.gridFileList.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.gridFileList.VScrollBar.Maximum = 10000;
            this.gridFileList.VScrollBar.Name = "";
            this.gridFileList.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridFileList.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridFileList.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridFileList.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridFileList.VScrollBar.ShowArrow = false;
            this.gridFileList.VScrollBar.Size = new System.Drawing.Size(8, 387);
            this.gridFileList.VScrollBar.SmallChange = 500;
            this.gridFileList.VScrollBar.Visible = false;
            this.gridFileList.AcceptTask += new System.EventHandler<DSkin.DirectUI.AcceptTaskEventArgs>(this.gridFileList_AcceptTask);
            // 
            // lblFilter
            // 
            this.lblFilter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFilter.AutoEllipsis = true;
            this.lblFilter.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFilter.ForeColor = System.Drawing.Color.FromArgb(115, 119, 123);
            this.lblFilter.Location = new System.Drawing.Point(361, 224);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(308, 21);
            this.lblFilter.TabIndex = 6;
            this.lblFilter.Text = "支持jpg、jpeg、bmp、tif、png格式图片";
            this.lblFilter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblImport1
            // 
            this.lblImport1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblImport1.AutoEllipsis = true;
            this.lblImport1.AutoSize = false;
            this.lblImport1.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblImport1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblImport1.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.lblImport1.Location = new System.Drawing.Point(469, 192);
            this.lblImport1.Margin = new System.Windows.Forms.Padding(0);
            this.lblImport1.Name = "lblImport1";
            this.lblImport1.Size = new System.Drawing.Size(92, 21);
            this.lblImport1.TabIndex = 4;
            this.lblImport1.Text = "拖拽文件到此处";
            this.lblImport1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblImport1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlSet
            // 
            this.pnlSet.BackColor = System.Drawing.Color.FromArgb(237, 242, 246);
            this.pnlSet.Controls.Add(this.txtOutPath);
            this.pnlSet.Controls.Add(this.lblPath);
            this.pnlSet.Controls.Add(this.lblSetSize);
            this.pnlSet.Controls.Add(this.txtSize);
            this.pnlSet.Controls.Add(this.lblSize1);
            this.pnlSet.Controls.Add(this.lblMode);
            this.pnlSet.Controls.Add(this.lblSize);
            this.pnlSet.Controls.Add(this.ddlMode);
            this.pnlSet.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSet.Location = new System.Drawing.Point(20, 492);
            this.pnlSet.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSet.Name = "pnlSet";
            this.pnlSet.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSet.RightBottom")));
            this.pnlSet.Size = new System.Drawing.Size(1030, 60);
            this.pnlSet.TabIndex = 10;
            // 
            // txtOutPath
            // 
            this.txtOutPath.BackColor = System.Drawing.Color.White;
            this.txtOutPath.BitmapCache = false;
            this.txtOutPath.Location = new System.Drawing.Point(583, 14);
            this.txtOutPath.Margin = new System.Windows.Forms.Padding(0);
            this.txtOutPath.Name = "txtOutPath";
            this.txtOutPath.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtOutPath.RightBottom")));
            this.txtOutPath.Size = new System.Drawing.Size(442, 32);
            this.txtOutPath.TabIndex = 25;
            this.txtOutPath.ToolTip = "";
            this.txtOutPath.WaterText = "请选择输出路径";
            this.txtOutPath.SelectFileClick += new System.EventHandler(this.txtOutPath_SelectFileClick);
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = false;
            this.lblPath.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPath.ForeColor = System.Drawing.Color.FromArgb(83, 85, 86);
            this.lblPath.Location = new System.Drawing.Point(503, 19);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(69, 22);
            this.lblPath.TabIndex = 24;
            this.lblPath.Text = "输出路径";
            this.lblPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSetSize
            // 
            this.lblSetSize.AutoEllipsis = true;
            this.lblSetSize.AutoSize = false;
            this.lblSetSize.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSetSize.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblSetSize.Location = new System.Drawing.Point(467, 19);
            this.lblSetSize.Margin = new System.Windows.Forms.Padding(0);
            this.lblSetSize.Name = "lblSetSize";
            this.lblSetSize.Size = new System.Drawing.Size(30, 22);
            this.lblSetSize.TabIndex = 16;
            this.lblSetSize.Text = "KB";
            this.lblSetSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSetSize.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblSetSize.Visible = false;
            // 
            // txtSize
            // 
            this.txtSize.BitmapCache = false;
            this.txtSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSize.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSize.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtSize.Location = new System.Drawing.Point(365, 20);
            this.txtSize.Name = "txtSize";
            this.txtSize.Size = new System.Drawing.Size(100, 19);
            this.txtSize.TabIndex = 15;
            this.txtSize.Text = "0";
            this.txtSize.TransparencyKey = System.Drawing.Color.Empty;
            this.txtSize.Visible = false;
            this.txtSize.WaterFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSize.WaterText = "";
            this.txtSize.WaterTextOffset = new System.Drawing.Point(0, 0);
            // 
            // lblSize1
            // 
            this.lblSize1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSize1.ForeColor = System.Drawing.Color.FromArgb(191, 191, 191);
            this.lblSize1.Location = new System.Drawing.Point(298, 19);
            this.lblSize1.Name = "lblSize1";
            this.lblSize1.Size = new System.Drawing.Size(63, 21);
            this.lblSize1.TabIndex = 13;
            this.lblSize1.Text = "不超过";
            this.lblSize1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSize1.Visible = false;
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = false;
            this.lblMode.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMode.ForeColor = System.Drawing.Color.FromArgb(83, 85, 86);
            this.lblMode.Location = new System.Drawing.Point(10, 18);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(77, 22);
            this.lblMode.TabIndex = 10;
            this.lblMode.Text = "压缩质量";
            this.lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = false;
            this.lblSize.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSize.ForeColor = System.Drawing.Color.FromArgb(83, 85, 86);
            this.lblSize.Location = new System.Drawing.Point(221, 18);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(77, 22);
            this.lblSize.TabIndex = 9;
            this.lblSize.Text = "指定大小";
            this.lblSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSize.Visible = false;
            // 
            // ddlMode
            // 
            this.ddlMode.AutoDrawSelecedItem = true;
            this.ddlMode.ButtonBorderWidth = 1;
            this.ddlMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ddlMode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ddlMode.DisplayMember = null;
            this.ddlMode.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.ddlMode.DuiBackgroundRender.Radius = 4;
            this.ddlMode.DuiBackgroundRender.RenderBorders = true;
            this.ddlMode.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlMode.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.ddlMode.HoverColor = System.Drawing.Color.White;
            this.ddlMode.HoverImage = null;
            this.ddlMode.Image = ((System.Drawing.Image)(resources.GetObject("ddlMode.Image")));
            this.ddlMode.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ddlMode.ImageOffset = new System.Drawing.Point(-10, 0);
            this.ddlMode.InnerListBox.BackColor = System.Drawing.Color.White;
            this.ddlMode.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.ddlMode.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.ddlMode.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.ddlMode.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.ddlMode.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.ddlMode.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.ddlMode.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.ddlMode.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.ddlMode.InnerListBox.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlMode.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ddlMode.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.ddlMode.InnerListBox.Name = "";
            this.ddlMode.InnerListBox.ScrollBarWidth = 12;
            this.ddlMode.InnerListBox.TabIndex = 0;
            this.ddlMode.InnerListBox.Value = 0D;
            this.ddlMode.IsDrawText = false;
            this.ddlMode.ItemHoverBackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.ddlMode.Location = new System.Drawing.Point(90, 18);
            this.ddlMode.Margin = new System.Windows.Forms.Padding(0);
            this.ddlMode.Name = "ddlMode";
            this.ddlMode.NormalImage = null;
            this.ddlMode.PaddingLeft = 2;
            this.ddlMode.PressColor = System.Drawing.Color.White;
            this.ddlMode.PressedImage = null;
            this.ddlMode.Radius = 0;
            this.ddlMode.SelectedIndex = -1;
            this.ddlMode.ShowArrow = false;
            this.ddlMode.ShowButtonBorder = false;
            this.ddlMode.Size = new System.Drawing.Size(119, 22);
            this.ddlMode.TabIndex = 0;
            this.ddlMode.Text = "请选择";
            this.ddlMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ddlMode.TextPadding = 3;
            this.ddlMode.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ddlMode.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.ddlMode.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ddlMode.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.ddlMode.ToolStripDropDown.Name = "";
            this.ddlMode.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.ddlMode.ToolStripDropDown.Resizable = false;
            this.ddlMode.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.ddlMode.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.ddlMode.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.ddlMode.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.ddlMode.ValueMember = null;
            // 
            // frmCompressPics
            // 
            this.AllowDrop = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1070, 700);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmCompressPics";
            this.ShowInTaskbar = true;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "图片压缩";
            this.mainPanel.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlFile.ResumeLayout(false);
            this.pnlFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFileList)).EndInit();
            this.pnlSet.ResumeLayout(false);
            this.pnlSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlMode.InnerListBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
