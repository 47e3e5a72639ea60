/*
 * Builds a PDF splitting window: the user collects PDF files with a file dialog or by dropping
 * them on the file panel, picks a split mode and page input per grid row, and starts a split that
 * writes into a timestamped folder under a chosen output directory. FileLists is the shared state.
 * The add, drop, delete and clear handlers change it, RefreshGridData rebinds the grid to it, and
 * SetControlState shows or hides the grid and buttons by its count. ShowLoad must run before any
 * handler, because it creates FileLists and the grid columns. Starting first checks every row's
 * input, then runs the split on the UI thread, and stops at the first failing row.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TalreNex.Template;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Pro.Component;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    /// <summary>
    /// Extends BaseForm, which provides TBContext, mainPanel, panTop and the other chrome that
    /// InitializeComponent configures.
    /// </summary>
    public class frmSeperatePDF : BaseForm
    {
        #region 分割pdf文件

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmSeperatePDF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 文件列表
        /// </summary>
        public List<SeperatePDFFileInfo> FileLists;

        /// <summary>
        /// Entry point for loading the window. It replaces FileLists with a new empty list, so
        /// files from an earlier load are dropped. It then rebuilds the columns and runs
        /// SetControlState, which hides the grid and disables the start and clear buttons while the
        /// list is empty.
        /// </summary>
        public override void ShowLoad()
        {
            FileLists = new List<SeperatePDFFileInfo>();
            if (ComFunction.IsWindows7 || ComFunction.IsWindows8())
            {
                // Only on these Windows versions is the drag hint label re-centred horizontally
                // inside pnlFile, keeping its designer Y position.
                lblImport1.Location = new Point((pnlFile.Width - lblImport1.Width) / 2, lblImport1.Location.Y);
            }
            SetGridFileList();
            SetControlState();
        }

        /// <summary>
        /// 设置表格标题及列宽
        /// </summary>
        private void SetGridFileList()
        {
            // Clearing first lets this run again without duplicating columns. BtnStart_MouseClick
            // and DoSeperateGridFiles read cells by index, so the column order is a contract: 0
            // name, 2 page count, 3 split mode, 4 page input, 5 status.
            gridFileList.Columns.Clear();
            // The horizontal bar is hidden and given zero height, so it takes no space under the
            // rows.
            gridFileList.HScrollBar.Visible = false;
            gridFileList.HScrollBar.Height = 0;
            gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "文件名",
                DataPropertyName = "FileName",
                DockStyle = DockStyle.Left
            });
            gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "文件大小",
                DataPropertyName = "FileSize"
            });
            gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "文件页数",
                DataPropertyName = "FilePages"
            });
            // The dropdown cell's Value is compared with the literal strings "自定义" and "指定页码" when
            // a split starts. Any other value fails that row during the split.
            gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "分割方式",
                CellTemplate = typeof(GridListDropDownTemplate),
                DataPropertyName = "GridDropdowProperty",
            });
            // In "自定义" mode this cell's CellControl child controls 0 and 1 are read as the start
            // and end page texts. In "指定页码" mode the cell's Value is read as a comma-separated
            // list instead.
            gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "设置页截取",
                CellTemplate = typeof(GridListTextScopeTemplate),
                DataPropertyName = "GridTextSetPage",
            });
            // CellControl child 0 of the status cell is cast to DuiPictureBox for the state icon,
            // and child 1 holds the state text. DoSeperateGridFiles sets both directly.
            gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "分割状态",
                CellTemplate = typeof(ImgTextTemplate),
                DataPropertyName = "GridOperateStatus",
            });
            gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "操作",
                CellTemplate = typeof(TextBtnMultiTemplate),
                DataPropertyName = "GridOperateStatus",
            });
            gridFileList.Width = pnlFile.Width;
            // Width values are keyed by column index and add up to 100. pnlFile_SizeChanged
            // repeats the same table, so a new column must be added to both tables.
            Dictionary<int, int> dicWidth = new Dictionary<int, int>
            {
                { 0,25},
                { 1,10},
                { 2,10},
                { 3,10},
                { 4,20},
                { 5,10},
                { 6,15},
            };
            ComFunction.SetGridListColumnsWidth(gridFileList, dicWidth);
        }

        /// <summary>
        /// 加载数据源
        /// </summary>
        private void RefreshGridData()
        {
            // The whole list is rebound each time. Tooltips are applied after DataBind because
            // they attach to the row cells that exist once binding is done.
            gridFileList.DataSource = FileLists;
            gridFileList.DataBind();
            SetGridToolTip(gridFileList);
        }

        /// <summary>
        /// 设置鼠标提示
        /// </summary>
        /// <param name="gridList"></param>
        private void SetGridToolTip(DSkinGridList gridList)
        {
            // Only cells without a template get a tooltip. These are the name, size and page count
            // columns, and the tooltip repeats the cell's own text on hover.
            foreach (DSkinGridListRow item in gridFileList.Rows)
            {
                foreach (DSkinGridListCell con in item.Cells)
                {
                    if (con.Template == null)
                    {
                        con.CellControl.ToolTip = con.Text;
                    }
                }
            }
        }

        /// <summary>
        /// 设置控件状态
        /// </summary>
        private void SetControlState()
        {
            // When the list is empty, the grid is hidden. This exposes the drag hint labels behind
            // it in pnlFile and disables both start and clear.
            if (FileLists.Count > 0)
            {
                gridFileList.Visible = true;
                btnStart.EnableClick = true;
                btnDelFiles.EnableClick = true;
            }
            else
            {
                // Rows are cleared directly in the empty case, so no stale rows remain once the
                // grid is shown again.
                gridFileList.Rows.Clear();
                gridFileList.Visible = false;
                btnStart.EnableClick = false;
                btnDelFiles.EnableClick = false;
            }
        }

        /// <summary>
        /// 表格内部操作实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridFileList_AcceptTask(object sender, AcceptTaskEventArgs e)
        {
            // e.Data carries the grid row the action came from. Its RowData is the
            // SeperatePDFFileInfo that was bound to it.
            DSkinGridListRow delRow = (DSkinGridListRow)e.Data;
            if (e.TaskName == "删除")
            {
                // FilePath serves as the key because both add paths refuse a path already in the
                // list. The item is removed from FileLists and its row from the grid separately,
                // with no rebind.
                SeperatePDFFileInfo info = FileLists.Find(s => s.FilePath == ((SeperatePDFFileInfo)delRow.RowData).FilePath);
                FileLists.Remove(info);
                gridFileList.Rows.Remove(delRow);
                SetControlState();
            }
            else if (e.TaskName == "重试")
            {
                // A retry only rebinds the grid from FileLists. It does not run a split.
                RefreshGridData();
            }
            else if (e.TaskName == "打开文件夹")
            {
                // SeperatePath is assigned only when the row's split succeeds. It points to that
                // file's own output folder.
                string path = ((SeperatePDFFileInfo)delRow.RowData).SeperatePath;
                ComFunction.CallAppExRun("explorer.exe", path, true);
            }
        }

        /// <summary>
        /// 清空表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_MouseClick(object sender, MouseEventArgs e)
        {
            // Empties the list, rebinds the grid to the empty list, then hides the grid and
            // disables the buttons.
            FileLists.Clear();
            RefreshGridData();
            SetControlState();
        }

        /// <summary>
        /// 选择文件添加至文件列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click opens the dialog.
            if (e.Button == MouseButtons.Left)
            {
                using (OpenFileDialog fileDialog = new OpenFileDialog())
                {
                    fileDialog.FileOk += ComFunction.FileDialog_FileOk;
                    fileDialog.Multiselect = true;
                    fileDialog.Filter = "PDF (*.pdf)|*.pdf";
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Each chosen file is checked in order: duplicate path, zero length,
                        // opening with OperatePDF.GetPDFPages, unsupported characters, then name
                        // length. A failing file gets a message and is skipped, but the others are
                        // still added. Dropped files work differently and are all-or-nothing.
                        string[] filenames = fileDialog.FileNames;
                        for (int i = 0; i < filenames.Length; i++)
                        {
                            bool showBox = false;
                            // string.Equals is an ordinal, case-sensitive comparison of the full
                            // path. The same file reached through a path with different letter
                            // case is not treated as a duplicate.
                            for (int j = 0; j < FileLists.Count; j++)
                            {
                                if (!string.IsNullOrEmpty(FileLists[j].FilePath.ToString()))
                                {
                                    if (filenames[i].Equals(FileLists[j].FilePath.ToString()))
                                    {
                                        MsgBox.ShowInformation("列表中已存在" + Path.GetFileName(filenames[i]) + ",请勿重复添加");
                                        showBox = true;
                                    }
                                }
                            }
                            if (!showBox)
                            {
                                string path = filenames[i];
                                string filename = Path.GetFileNameWithoutExtension(path);
                                string fullname = Path.GetFileName(path);
                                FileInfo info = new FileInfo(path);
                                // A zero-byte file is rejected before any attempt to read it as a
                                // PDF.
                                if (info.Length == 0)
                                {
                                    MsgBox.ShowInformation("文件【" + fullname + "】占用大小为0KB,无法分割");
                                    continue;
                                }
                                try
                                {
                                    // The page count returned here is discarded. The call only
                                    // tests that the file can be opened, and any exception rejects
                                    // it. getFileInfo reads the count again.
                                    OperatePDF.GetPDFPages(path);
                                }
                                catch
                                {
                                    MsgBox.ShowInformation("打开文件【" + fullname + "】失败,请核对");
                                    continue;
                                }
                                // A name passes only if ComFunction.ReplaceFileName returns it
                                // unchanged. It must also come back unchanged from
                                // ReplaceAndSubFileName with a limit of 50, otherwise the length
                                // message is shown.
                                if (!ComFunction.ReplaceFileName(filename).Equals(filename))
                                {
                                    MsgBox.ShowInformation("所选文件【" + fullname + "】" + "含有其他字符，请先修改名称再进行添加");
                                }
                                else if (!ComFunction.ReplaceAndSubFileName(filename, 50).Equals(filename))
                                {
                                    MsgBox.ShowInformation("所选文件【" + fullname + "】" + "文件名超过了长度，请先修改名称再进行添加");
                                }
                                else
                                {
                                    SeperatePDFFileInfo file = getFileInfo(filenames[i]);
                                    FileLists.Add(file);
                                }
                            }
                        }
                        // The grid is rebound once after the loop, covering all files accepted in
                        // this dialog.
                        RefreshGridData();
                        SetControlState();
                    }
                }
            }
        }

        /// <summary>
        /// 拖拽进来文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridFileList_DragDrop(object sender, DragEventArgs e)
        {
            // Works in two passes. The first validates every dropped path and returns at the first
            // failure, so nothing from that drop is added. The second adds all paths only when
            // every one passed. Duplicates are checked only against entries already in FileLists.
            string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
            for (int i = 0; i < filenames.Length; i++)
            {
                FileInfo info = new FileInfo(filenames[i]);
                if (info.Length == 0)
                {
                    MsgBox.ShowInformation("文件【" + Path.GetFileName(filenames[i]) + "】占用大小为0KB,无法分割");
                    return;
                }
                try
                {
                    // The open attempt runs before the extension check, so a non-PDF file is
                    // normally reported as failing to open.
                    OperatePDF.GetPDFPages(filenames[i]);
                }
                catch
                {
                    MsgBox.ShowInformation("打开文件【" + Path.GetFileName(filenames[i]) + "】失败,请核对");
                    return;
                }
                //判断是否Pdf
                if (Path.GetExtension(filenames[i]).ToLower() != ".pdf")
                {
                    MsgBox.ShowInformation("请选择pdf文件");
                    return;
                }
                string filename, fullname;
                for (int j = 0; j < FileLists.Count; j++)
                {
                    if (filenames[i].Equals(FileLists[j].FilePath.ToString()))
                    {
                        MsgBox.ShowInformation("列表中已存在" + Path.GetFileName(filenames[i]) + ",请勿重复添加");
                        return;
                    }
                }
                //判断文件名有无不支持的字符
                string path = filenames[i];
                filename = Path.GetFileNameWithoutExtension(path);
                fullname = Path.GetFileName(path);
                if (!ComFunction.ReplaceFileName(filename).Equals(filename))
                {
                    MsgBox.ShowInformation("所选文件【" + fullname + "】" + "含有其他字符，请先修改名称再进行添加");
                    return;
                }
                if (!ComFunction.ReplaceAndSubFileName(filename, 50).Equals(filename))
                {
                    MsgBox.ShowInformation("所选文件【" + fullname + "】" + "文件名超过了长度，请先修改名称再进行添加");
                    return;
                }
            }
            // Reached only when every dropped file passed the checks above.
            for (int i = 0; i < filenames.Length; i++)
            {
                SeperatePDFFileInfo file = getFileInfo(filenames[i]);
                FileLists.Add(file);
            }
            RefreshGridData();
            SetControlState();
        }

        /// <summary>
        /// 拖拽进入文件区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridFileList_DragEnter(object sender, DragEventArgs e)
        {
            // Files being dragged get the Link effect. Anything else gets None, which refuses the
            // drop. InitializeComponent attaches this handler and the drop handler to pnlFile,
            // which has AllowDrop set.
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
        /// 获取文件信息
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        private SeperatePDFFileInfo getFileInfo(string FilePath)
        {
            // Builds the bound row record. RealSize keeps the raw byte count, which
            // DoSeperateGridFiles checks for zero. FileSize is a display string in MB with two
            // decimals: for example, 1,572,864 bytes / 1024 / 1024 = 1.5, shown as "1.50MB".
            // NowState starts as "等待操作".
            SeperatePDFFileInfo info = new SeperatePDFFileInfo();
            info.FilePath = FilePath;
            info.FileName = Path.GetFileName(FilePath);
            info.NowState = "等待操作";
            FileInfo file = new FileInfo(FilePath);
            long size = file.Length;
            info.RealSize = size;
            info.FileSize = ((size) / 1024.00 / 1024.00).ToString("f2") + "MB";
            info.FilePages = OperatePDF.GetPDFPages(FilePath);
            return info;
        }
        #endregion
        #region 分割操作
        /// <summary>
        /// 开始分割
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnStart_MouseClick(object sender, MouseEventArgs e)
        {
            // Validates every row before any work starts. The first invalid row shows a message
            // and returns, so nothing is split. isCustom records whether any row uses "自定义",
            // because only then is the txtSetPage chunk size required.
            if (e.Button == MouseButtons.Left)
            {
                bool isCustom = false;
                //判断下拉框，处理每个文件状态
                foreach (DSkinGridListRow row in gridFileList.Rows)
                {
                    string filename = row.Cells[0].Value.ToString();
                    string dropDow = row.Cells[3].Value.ToString();
                    if (dropDow == "自定义")
                    {
                        isCustom = true;
                        // A "自定义" row takes its start page from child 0 and its end page from
                        // child 1 of the column 4 cell. If both are empty or the start is empty,
                        // the start message is shown. If only the end is empty, the end message is
                        // shown.
                        string str_start = row.Cells[4].CellControl.Controls[0].Text.Trim();
                        string str_end = row.Cells[4].CellControl.Controls[1].Text.Trim();
                        int filePages = Convert.ToInt32(row.Cells[2].Value);
                        if (string.IsNullOrEmpty(str_start) && string.IsNullOrEmpty(str_end))
                        {
                            MsgBox.ShowInformation("文件【" + filename + "】未输入起始页码");
                            return;
                        }
                        else if (!string.IsNullOrEmpty(str_start) && string.IsNullOrEmpty(str_end))
                        {
                            MsgBox.ShowInformation("文件【" + filename + "】未输入结束页码");
                            return;
                        }
                        else if (string.IsNullOrEmpty(str_start) && !string.IsNullOrEmpty(str_end))
                        {
                            MsgBox.ShowInformation("文件【" + filename + "】未输入起始页码");
                            return;
                        }
                        else
                        {
                            // Limiting each text to 9 characters keeps the parsed value at most
                            // 999,999,999. That is below Int32.MaxValue, so the Convert.ToInt32
                            // calls after this cannot overflow.
                            if (str_start.Length > 9 || str_end.Length > 9)
                            {
                                MsgBox.ShowInformation("页码长度不能超过9位！");
                                return;
                            }
                            long start_page = long.Parse(str_start), end_page = long.Parse(str_end);

                            if (Convert.ToInt32(start_page) == 0)
                            {
                                MsgBox.ShowInformation("分割起始页码不能为0");
                                return;
                            }
                            else if (start_page > end_page)
                            {
                                MsgBox.ShowInformation("文件【" + filename + "】起始页码不能大于结束页码!");
                                return;
                            }
                            else if (start_page > filePages)
                            {
                                MsgBox.ShowInformation("文件【" + filename + "】起始页码不能超过pdf总页数" + filePages.ToString() + "页!");
                                row.Cells[4].CellControl.Controls[0].Text = "";
                                return;
                            }
                            else if (end_page > filePages)
                            {
                                MsgBox.ShowInformation("文件【" + filename + "】结束页码不能超过pdf总页数" + filePages.ToString() + "页!");
                                row.Cells[4].CellControl.Controls[1].Text = "";
                                return;
                            }
                        }
                    }
                    else if (dropDow == "指定页码")
                    {
                        // A "指定页码" row reads the cell Value as comma-separated items, each a
                        // single page or an "a-b" range. For "1,3-5", the item "1" takes the
                        // single-page branch, and "3-5" is checked with start 3 and end 5.
                        string Page_text = Convert.ToString(row.Cells[4].Value);
                        int filePages = Convert.ToInt32(row.Cells[2].Value);
                        if (string.IsNullOrEmpty(Page_text))
                        {
                            MsgBox.ShowInformation("文件【" + filename + "】未输入页码");
                            return;
                        }
                        string[] pages = Page_text.Split(',');
                        foreach (var page in pages)
                        {
                            if (page.Contains("-"))
                            {
                                // Both sides of a range must parse as int. For "3-", the second
                                // part is empty, so TryParse fails and the format message is
                                // shown.
                                if (!int.TryParse(page.Split('-')[0], out _))
                                {
                                    MsgBox.ShowInformation("文件【" + filename + "】的输入页码格式不正确！");
                                    return;
                                }
                                if (!int.TryParse(page.Split('-')[1], out _))
                                {
                                    MsgBox.ShowInformation("文件【" + filename + "】的输入页码格式不正确！");
                                    return;
                                }
                                if (page.Split('-')[0].Length > 9 || page.Split('-')[1].Length > 9)
                                {
                                    MsgBox.ShowInformation("页码长度不能超过9位！");
                                    return;
                                }
                                long start_page = long.Parse(page.Split('-')[0]), end_page = long.Parse(page.Split('-')[1]);

                                // TryParse accepts a leading minus, so "-2" gets past the format
                                // check. This test rejects it, along with zero.
                                if (Convert.ToInt32(start_page) <= 0 || Convert.ToInt32(end_page) <= 0)
                                {
                                    MsgBox.ShowInformation("指定页码的值必须大于0!");
                                    return;
                                }
                                else if (start_page > end_page)
                                {
                                    MsgBox.ShowInformation("文件【" + filename + "】指定起始页码不能大于结束页码!");
                                    return;
                                }
                                else if (start_page > filePages)
                                {
                                    MsgBox.ShowInformation("文件【" + filename + "】指定起始页码不能超过pdf总页数" + filePages.ToString() + "页!");
                                    row.Cells[4].CellControl.Controls[0].Text = "";
                                    return;
                                }
                                else if (end_page > filePages)
                                {
                                    MsgBox.ShowInformation("文件【" + filename + "】指定结束页码不能超过pdf总页数" + filePages.ToString() + "页!");
                                    row.Cells[4].CellControl.Controls[1].Text = "";
                                    return;
                                }
                            }
                            else
                            {
                                // For a single page, the length limit comes before the parse. This
                                // keeps the later conversion to Int32 in range, as with ranges.
                                if (page.Length > 9)
                                {
                                    MsgBox.ShowInformation("页码长度不能超过9位！");
                                    return;
                                }
                                if (!int.TryParse(page, out _))
                                {
                                    MsgBox.ShowInformation("文件【" + filename + "】的输入页码格式不正确！");
                                    return;
                                }
                                long pagers = long.Parse(page);
                                if (Convert.ToInt32(pagers) <= 0)
                                {
                                    MsgBox.ShowInformation("文件【" + filename + "】指定页码的值必须大于0!");
                                    return;
                                }
                                else if (pagers > filePages)
                                {
                                    MsgBox.ShowInformation("文件【" + filename + "】指定页码值不能超过pdf总页数" + filePages.ToString() + "页!");
                                    row.Cells[4].CellControl.Controls[0].Text = "";
                                    return;
                                }
                            }
                        }
                    }
                }
                // txtSetPage is checked only when some row uses "自定义", since only those rows pass
                // it to SeperatePDF as the chunk size.
                if (isCustom)
                {
                    if (string.IsNullOrEmpty(txtSetPage.Text.Trim()))
                    {
                        MsgBox.ShowInformation("截取页数不能为空!");
                        return;
                    }
                    try
                    {
                        if (!string.IsNullOrEmpty(txtSetPage.Text))
                        {
                            if (txtSetPage.Text.Trim().Length > 9)
                            {
                                MsgBox.ShowInformation("指定截取页码长度不能超过9位！");
                                return;
                            }
                            // Parsing and writing the text back normalises it: "007" becomes "7",
                            // and "000" becomes "0", which the next check rejects. Text that
                            // long.Parse refuses throws and is caught below.
                            txtSetPage.Text = long.Parse(txtSetPage.Text.Trim()).ToString();
                            if (txtSetPage.Text == "0")
                            {
                                MsgBox.ShowInformation("指定截取页数不能为0");
                                return;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MsgBox.ShowInformation("指定截取页数必须为数字型");
                        return;
                    }
                }
                // This checks txtOutPath.Text, while the split writes under outfilePath.
                // txtOutPath_SelectFileClick sets the two together.
                if (string.IsNullOrEmpty(txtOutPath.Text))
                {
                    MsgBox.ShowInformation("请先选择输出文件夹");
                    return;
                }
                // The worker is a background STA thread, so it does not keep the process alive.
                // Its only job is to call DoSeperate, which posts the real work back to the UI
                // thread. Each start overwrites the thread field.
                thread = new System.Threading.Thread(DoSeperate);
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// 分割线程
        /// </summary>
        private void DoSeperate()
        {
            // Called on the worker, InvokeRequired is true, so BeginInvoke queues this same method
            // onto the UI thread and the worker returns at once. That second call sees
            // InvokeRequired as false and runs DoSeperateGridFiles on the UI thread.
            if (this.InvokeRequired)
            {
                DoSeperateDlg dlg = new DoSeperateDlg(DoSeperate);
                this.BeginInvoke(dlg);
            }
            else
            {
                DoSeperateGridFiles();
            }
        }

        /// <summary>
        /// 处理分割方法
        /// </summary>
        private void DoSeperateGridFiles()
        {
            //1.将选中文件拷贝到指定目录//文件名.pdf
            btnStart.EnableClick = false;
            // Each run gets a fresh temp folder named by a new GUID under TBContext.FileTmpPath.
            // Each row is then copied into a subfolder named by its row index, so two sources with
            // the same file name do not collide. Results go under outfilePath, in a folder called
            // "分割输出-" plus a 14-digit timestamp.
            string copypath = base.TBContext.FileTmpPath + @"\" + Guid.NewGuid().ToString() + @"\";
            DirectoryOpi.Exists(copypath, true);
            string outpath = outfilePath + "\\" + "分割输出-" + DateTime.Now.ToString("yyyyMMddHHmmss");

            // ifExists turns true after the first successful row. On a later failure it keeps the
            // run folder, and the folders of rows that already succeeded, in place.
            bool ifExists = false;
            for (int i = 0; i < gridFileList.RowCount; i++)
            {
                DSkinGridListRow delRow = gridFileList.Rows[i];
                SeperatePDFFileInfo data = (SeperatePDFFileInfo)delRow.RowData;
                // A row whose recorded size is zero marks itself failed, re-enables start and ends
                // the whole run. Rows after it are not processed.
                if (data.RealSize == 0)
                {
                    ((DuiPictureBox)delRow.Cells[5].CellControl.Controls[0]).Image = Resources.state_error;
                    delRow.Cells[5].CellControl.Controls[1].Text = "分割失败";
                    delRow.Cells[5].CellControl.Controls[1].ForeColor = Color.FromArgb(224, 44, 44);
                    data.NowState = "分割失败";
                    btnStart.EnableClick = true;
                    MsgBox.ShowInformation("文件【" + data.FileName + "】占用大小为0KB,无法分割");
                    return;
                }
                ((DuiPictureBox)delRow.Cells[5].CellControl.Controls[0]).Image = Resources.loading;
                delRow.Cells[5].CellControl.Controls[1].Text = "分割中...";
                delRow.Cells[5].CellControl.Controls[1].ForeColor = Color.FromArgb(140, 140, 140);
                data.NowState = "分割中...";
                string rowCopyPath = copypath + i + @"\";
                DirectoryOpi.Exists(rowCopyPath, true);
                string fileCopyPathHZ = rowCopyPath + data.FileName;
                // Each file's output goes into outpath plus its source name without extension.
                // Both split modes write every piece for that file there.
                string specialFilePath = outpath + @"\" + Path.GetFileNameWithoutExtension(data.FilePath) + @"\";
                DirectoryOpi.Exists(specialFilePath, true);
                // The copy keeps its file name, inside a per-row folder under the one made at the
                // start of this run.
                File.Copy(data.FilePath, fileCopyPathHZ);
                //获取参数
                string operate_state = "";
                // operate_state stays empty if the mode matches neither branch. It is then not
                // "ok", so the row takes the failure path.
                string dropDowValue = delRow.Cells[3].Value.ToString();
                if (dropDowValue == "自定义")
                {
                    string str_start = delRow.Cells[4].CellControl.Controls[0].Text.Trim();
                    string str_end = delRow.Cells[4].CellControl.Controls[1].Text.Trim();
                    // With both page texts present, the split uses the range overload plus the
                    // txtSetPage chunk size. Otherwise only the chunk size is passed, with no
                    // range.
                    if (!string.IsNullOrEmpty(str_start) && !string.IsNullOrEmpty(str_end))
                    {
                        long start_page = long.Parse(str_start), end_page = long.Parse(str_end);
                        operate_state = OperatePDF.SeperatePDF(fileCopyPathHZ, specialFilePath, long.Parse(txtSetPage.Text), start_page, end_page);
                    }
                    else
                    {
                        operate_state = OperatePDF.SeperatePDF(fileCopyPathHZ, specialFilePath, long.Parse(txtSetPage.Text));
                    }
                }
                else if (dropDowValue == "指定页码")
                {
                    // Each list item becomes its own SeperatePDF call into the same folder, and a
                    // single page p is passed as the range p to p. For "1,3-5" the calls are (1,1)
                    // then (3,5). The loop stops at the first result other than "ok", so
                    // operate_state holds the last call's result.
                    string[] pages = delRow.Cells[4].Value.ToString().Split(',');
                    foreach (var page in pages)
                    {
                        if (page.Contains("-"))
                        {
                            long start_page = long.Parse(page.Split('-')[0]), end_page = long.Parse(page.Split('-')[1]);
                            operate_state = OperatePDF.SeperatePDF(fileCopyPathHZ, specialFilePath, start_page, end_page);
                        }
                        else
                        {
                            operate_state = OperatePDF.SeperatePDF(fileCopyPathHZ, specialFilePath, long.Parse(page), long.Parse(page));
                        }
                        if (operate_state != "ok")
                        {
                            break;
                        }
                    }
                }
                // On success, the row's SeperatePath is set, which is the folder that the row's
                // "打开文件夹" action opens.
                if (operate_state == "ok")
                {
                    ifExists = true;
                    data.SeperatePath = specialFilePath;
                    data.NowState = "分割成功";
                    ((DuiPictureBox)delRow.Cells[5].CellControl.Controls[0]).Image = Resources.sign_success;
                    delRow.Cells[5].CellControl.Controls[1].Text = "分割成功";
                    delRow.Cells[5].CellControl.Controls[1].ForeColor = Color.FromArgb(13, 178, 129);
                }
                else
                {
                    // On failure, only this file's output folder is removed. The whole run folder
                    // is deleted too when no earlier row succeeded. The run then stops with start
                    // re-enabled, and the message shows the string SeperatePDF returned.
                    Directory.Delete(specialFilePath, true);
                    if (!ifExists)
                    {
                        Directory.Delete(outpath, true);
                    }
                    data.NowState = "分割失败";
                    delRow.Cells[5].CellControl.Controls[1].Text = "分割失败";
                    delRow.Cells[5].CellControl.Controls[1].ForeColor = Color.FromArgb(224, 44, 44);
                    ((DuiPictureBox)delRow.Cells[5].CellControl.Controls[0]).Image = Resources.state_error;
                    btnStart.EnableClick = true;
                    MsgBox.ShowInformation(data.FileName + "文件分割时出现了错误：" + operate_state);
                    return;
                }
            }
            // Reached only when every row succeeded. Explorer opens outfilePath, the parent of
            // this run's timestamped folder.
            this.RefreshGridData();
            btnStart.EnableClick = true;
            MsgBox.ShowOK("文件分割成功，可在浏览按钮输出目录查看");
            ComFunction.CallAppExRun("explorer.exe", outfilePath, true);
        }

        /// <summary>
        /// 监听窗体大小改变 表格宽度对齐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlFile_SizeChanged(object sender, EventArgs e)
        {
            // Resizing the panel re-applies the same index-to-width table as SetGridFileList, so
            // the two must stay identical.
            gridFileList.Width = pnlFile.Width;
            Dictionary<int, int> dicWidth = new Dictionary<int, int>
            {
                { 0,25},
                { 1,10},
                { 2,10},
                { 3,10},
                { 4,20},
                { 5,10},
                { 6,15},
            };
            ComFunction.SetGridListColumnsWidth(gridFileList, dicWidth);
        }

        /// <summary>
        /// 选择分割后文件输出目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtOutPath_SelectFileClick(object sender, EventArgs e)
        {
            // Cancelling the dialog keeps the previous path. On OK, outfilePath and the visible
            // text are updated together.
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            folderBrowser.Description = "请选择输出文件夹";
            if (folderBrowser.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            outfilePath = folderBrowser.SelectedPath;
            txtOutPath.Text = outfilePath;
        }
        /// <summary>
        /// Assigned on each start in BtnStart_MouseClick. Nothing in this form reads it after the
        /// thread starts.
        /// </summary>
        private System.Threading.Thread thread;
        /// <summary>
        /// Stays null until a folder is chosen. BtnStart_MouseClick refuses to start while
        /// txtOutPath is empty.
        /// </summary>
        private string outfilePath;

        /// <summary>
        /// Typed characters pass only if Char.IsNumber accepts them or they are backspace (char 8).
        /// Setting Handled discards the rest. Char.IsNumber also accepts non-ASCII digits such as
        /// full-width ones, which long.Parse then rejects in BtnStart_MouseClick's catch.
        /// </summary>
        private void txtSet_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Matches DoSeperate's signature so the method can be queued with BeginInvoke.
        /// </summary>
        private delegate void DoSeperateDlg();
        #endregion

        #region 窗体设计

        private IContainer components;
        private DSkinPanel pnlTop;
        private WhiteBlueButton btnDelFiles;
        private DSkinPanel pnlBottom;
        private BlueButton btnStart;
        private DSkinPanel pnlFile;
        private ContentLabel lblImport1;
        private DSkinPanel pnlSet;
        private DSkinLabel lbl1;
        private NormalGridList gridFileList;
        private BlueButton btnAddFiles;
        private DSkinTextBox txtSetPage;
        private DSkinLabel lblFilter;
        private ContentLabel lbl2;
        protected SelectFile txtOutPath;
        private DSkinLabel lblPath;

        /// <summary>
        /// Disposes the designer container, if one was created, before the base form's own
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires every handler in this form. pnlFile takes the
        /// drag events and SizeChanged. The grid takes AcceptTask and starts hidden. The three
        /// buttons take MouseClick, txtSetPage takes KeyPress, and txtOutPath takes
        /// SelectFileClick.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSeperatePDF));
            this.pnlTop = new DSkinPanel();
            this.btnAddFiles = new BlueButton();
            this.btnDelFiles = new WhiteBlueButton();
            this.pnlBottom = new DSkinPanel();
            this.btnStart = new BlueButton();
            this.pnlFile = new DSkinPanel();
            this.gridFileList = new NormalGridList();
            this.lblFilter = new DSkinLabel();
            this.lblImport1 = new ContentLabel();
            this.pnlSet = new DSkinPanel();
            this.lbl2 = new ContentLabel();
            this.txtSetPage = new DSkinTextBox();
            this.lbl1 = new DSkinLabel();
            this.lblPath = new DSkinLabel();
            this.txtOutPath = new SelectFile();
            this.mainPanel.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlFile.SuspendLayout();
            ((ISupportInitialize)this.gridFileList).BeginInit();
            this.pnlSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
            this.panTop.Size = new Size(1070, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlFile);
            this.mainPanel.Controls.Add(this.pnlSet);
            this.mainPanel.Controls.Add(this.pnlBottom);
            this.mainPanel.Controls.Add(this.pnlTop);
            this.mainPanel.Padding = new Padding(20, 0, 20, 0);
            this.mainPanel.Size = new Size(1070, 652);
            this.mainPanel.Text = "";
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = Color.Transparent;
            this.pnlTop.Controls.Add(this.btnAddFiles);
            this.pnlTop.Controls.Add(this.btnDelFiles);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(20, 0);
            this.pnlTop.Margin = new Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.RightBottom = (Image)resources.GetObject("pnlTop.RightBottom");
            this.pnlTop.Size = new Size(1030, 60);
            this.pnlTop.TabIndex = 6;
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnAddFiles.ButtonBorderWidth = 1;
            this.btnAddFiles.Cursor = Cursors.Hand;
            this.btnAddFiles.DialogResult = DialogResult.None;
            this.btnAddFiles.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnAddFiles.DuiBackgroundRender.Radius = 4;
            this.btnAddFiles.DuiBackgroundRender.RenderBorders = true;
            this.btnAddFiles.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnAddFiles.ForeColor = Color.White;
            this.btnAddFiles.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnAddFiles.HoverImage = null;
            this.btnAddFiles.Location = new Point(0, 14);
            this.btnAddFiles.Margin = new Padding(0);
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.NormalImage = null;
            this.btnAddFiles.PressColor = Color.FromArgb(72, 128, 255);
            this.btnAddFiles.PressedImage = null;
            this.btnAddFiles.Radius = 4;
            this.btnAddFiles.ShowButtonBorder = true;
            this.btnAddFiles.Size = new Size(89, 32);
            this.btnAddFiles.TabIndex = 20;
            this.btnAddFiles.Text = "添加文件";
            this.btnAddFiles.TextAlign = ContentAlignment.MiddleCenter;
            this.btnAddFiles.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnAddFiles.TextPadding = 0;
            this.btnAddFiles.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnAddFiles.MouseClick += new MouseEventHandler(this.btnSelect_MouseClick);
            // 
            // btnDelFiles
            // 
            this.btnDelFiles.ButtonBorderWidth = 1;
            this.btnDelFiles.Cursor = Cursors.Hand;
            this.btnDelFiles.DialogResult = DialogResult.None;
            this.btnDelFiles.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnDelFiles.DuiBackgroundRender.Radius = 4;
            this.btnDelFiles.DuiBackgroundRender.RenderBorders = true;
            this.btnDelFiles.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnDelFiles.ForeColor = Color.FromArgb(46, 108, 249);
            this.btnDelFiles.HoverColor = Color.FromArgb(245, 248, 255);
            this.btnDelFiles.HoverImage = null;
            this.btnDelFiles.Location = new Point(99, 14);
            this.btnDelFiles.Margin = new Padding(0);
            this.btnDelFiles.Name = "btnDelFiles";
            this.btnDelFiles.NormalImage = null;
            this.btnDelFiles.PressColor = Color.FromArgb(245, 248, 255);
            this.btnDelFiles.PressedImage = null;
            this.btnDelFiles.Radius = 4;
            this.btnDelFiles.ShowButtonBorder = true;
            this.btnDelFiles.Size = new Size(89, 32);
            this.btnDelFiles.TabIndex = 8;
            this.btnDelFiles.Text = "清空列表";
            this.btnDelFiles.TextAlign = ContentAlignment.MiddleCenter;
            this.btnDelFiles.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnDelFiles.TextPadding = 0;
            this.btnDelFiles.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDelFiles.MouseClick += new MouseEventHandler(this.btnClear_MouseClick);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = Color.Transparent;
            this.pnlBottom.Controls.Add(this.btnStart);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(20, 552);
            this.pnlBottom.Margin = new Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = (Image)resources.GetObject("pnlBottom.RightBottom");
            this.pnlBottom.Size = new Size(1030, 100);
            this.pnlBottom.TabIndex = 8;
            // 
            // btnStart
            // 
            this.btnStart.Anchor = AnchorStyles.None;
            this.btnStart.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnStart.ButtonBorderWidth = 1;
            this.btnStart.Cursor = Cursors.Hand;
            this.btnStart.DialogResult = DialogResult.None;
            this.btnStart.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnStart.DuiBackgroundRender.Radius = 4;
            this.btnStart.DuiBackgroundRender.RenderBorders = true;
            this.btnStart.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnStart.ForeColor = Color.White;
            this.btnStart.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnStart.HoverImage = null;
            this.btnStart.Location = new Point(470, 34);
            this.btnStart.Margin = new Padding(0);
            this.btnStart.Name = "btnStart";
            this.btnStart.NormalImage = null;
            this.btnStart.PressColor = Color.FromArgb(72, 128, 255);
            this.btnStart.PressedImage = null;
            this.btnStart.Radius = 4;
            this.btnStart.ShowButtonBorder = true;
            this.btnStart.Size = new Size(89, 32);
            this.btnStart.TabIndex = 8;
            this.btnStart.Text = "开始分割";
            this.btnStart.TextAlign = ContentAlignment.MiddleCenter;
            this.btnStart.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnStart.TextPadding = 0;
            this.btnStart.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnStart.MouseClick += new MouseEventHandler(this.BtnStart_MouseClick);
            // 
            // pnlFile
            // 
            this.pnlFile.AllowDrop = true;
            this.pnlFile.BackColor = Color.Transparent;
            this.pnlFile.Controls.Add(this.gridFileList);
            this.pnlFile.Controls.Add(this.lblFilter);
            this.pnlFile.Controls.Add(this.lblImport1);
            this.pnlFile.Dock = DockStyle.Fill;
            this.pnlFile.DuiBackgroundRender.BorderColor = Color.FromArgb(189, 190, 191);
            this.pnlFile.DuiBackgroundRender.BorderType = (BorderTypes)1;
            this.pnlFile.DuiBackgroundRender.RenderBorders = true;
            this.pnlFile.Location = new Point(20, 60);
            this.pnlFile.Margin = new Padding(0);
            this.pnlFile.Name = "pnlFile";
            this.pnlFile.RightBottom = (Image)resources.GetObject("pnlFile.RightBottom");
            this.pnlFile.Size = new Size(1030, 432);
            this.pnlFile.TabIndex = 9;
            this.pnlFile.SizeChanged += new EventHandler(this.pnlFile_SizeChanged);
            this.pnlFile.DragDrop += new DragEventHandler(this.gridFileList_DragDrop);
            this.pnlFile.DragEnter += new DragEventHandler(this.gridFileList_DragEnter);
            // 
            // gridFileList
            // 
            this.gridFileList.BackPageButton.AdaptImage = true;
            this.gridFileList.BackPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.gridFileList.BackPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            this.gridFileList.BackPageButton.Cursor = Cursors.Hand;
            this.gridFileList.BackPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.BackPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.gridFileList.BackPageButton.Location = new Point(874, 4);
            this.gridFileList.BackPageButton.Name = "BtnBackPage";
            this.gridFileList.BackPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.gridFileList.BackPageButton.Radius = 0;
            this.gridFileList.BackPageButton.Size = new Size(50, 24);
            this.gridFileList.BackPageButton.Text = "上一页";
            this.gridFileList.BackPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.gridFileList.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.Borders.AllColor = Color.FromArgb(230, 230, 230);
            this.gridFileList.Borders.BottomColor = Color.FromArgb(230, 230, 230);
            this.gridFileList.Borders.LeftColor = Color.FromArgb(230, 230, 230);
            this.gridFileList.Borders.RightColor = Color.FromArgb(230, 230, 230);
            this.gridFileList.Borders.TopColor = Color.FromArgb(230, 230, 230);
            this.gridFileList.ColumnHeight = 42;
            this.gridFileList.Dock = DockStyle.Fill;
            this.gridFileList.DoubleItemsBackColor = Color.Transparent;
            this.gridFileList.DuiBackgroundRender.BorderColor = Color.Empty;
            this.gridFileList.EnabledOrder = true;
            this.gridFileList.EnablePage = false;
            this.gridFileList.FirstPageButton.AdaptImage = true;
            this.gridFileList.FirstPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.gridFileList.FirstPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            this.gridFileList.FirstPageButton.Cursor = Cursors.Hand;
            this.gridFileList.FirstPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.FirstPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.gridFileList.FirstPageButton.Location = new Point(826, 4);
            this.gridFileList.FirstPageButton.Name = "BtnFistPage";
            this.gridFileList.FirstPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.gridFileList.FirstPageButton.Radius = 0;
            this.gridFileList.FirstPageButton.Size = new Size(44, 24);
            this.gridFileList.FirstPageButton.Text = "首页";
            this.gridFileList.FirstPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.gridFileList.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.gridFileList.ForeColor = Color.FromArgb(102, 102, 102);
            this.gridFileList.GoPageButton.AdaptImage = true;
            this.gridFileList.GoPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.gridFileList.GoPageButton.ButtonBorderColor = Color.FromArgb(30, 0, 0, 0);
            this.gridFileList.GoPageButton.Cursor = Cursors.Hand;
            this.gridFileList.GoPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.GoPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.gridFileList.GoPageButton.Location = new Point(290, 4);
            this.gridFileList.GoPageButton.Name = "BtnGoPage";
            this.gridFileList.GoPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.gridFileList.GoPageButton.Radius = 0;
            this.gridFileList.GoPageButton.Size = new Size(44, 24);
            this.gridFileList.GoPageButton.Text = "跳转";
            this.gridFileList.GoPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.gridFileList.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.GridLineColor = Color.FromArgb(230, 230, 230);
            this.gridFileList.HeaderFont = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.gridFileList.HeaderForeColor = Color.Gray;
            this.gridFileList.HoverItemsBackColor = Color.Empty;
            this.gridFileList.HScrollBar.AutoSize = false;
            this.gridFileList.HScrollBar.BackColor = Color.Transparent;
            this.gridFileList.HScrollBar.Fillet = true;
            this.gridFileList.HScrollBar.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.HScrollBar.Location = new Point(0, 56);
            this.gridFileList.HScrollBar.Name = "";
            this.gridFileList.HScrollBar.Orientation = Orientation.Horizontal;
            this.gridFileList.HScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
            this.gridFileList.HScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
            this.gridFileList.HScrollBar.ScrollBarPartitionWidth = new Padding(5);
            this.gridFileList.HScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
            this.gridFileList.HScrollBar.Size = new Size(1030, 8);
            this.gridFileList.HScrollBar.Visible = false;
            this.gridFileList.LastPageButton.AdaptImage = true;
            this.gridFileList.LastPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.gridFileList.LastPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            this.gridFileList.LastPageButton.Cursor = Cursors.Hand;
            this.gridFileList.LastPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.LastPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.gridFileList.LastPageButton.Location = new Point(982, 4);
            this.gridFileList.LastPageButton.Name = "BtnLastPage";
            this.gridFileList.LastPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.gridFileList.LastPageButton.Radius = 0;
            this.gridFileList.LastPageButton.Size = new Size(44, 24);
            this.gridFileList.LastPageButton.Text = "末页";
            this.gridFileList.LastPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.gridFileList.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.Location = new Point(0, 0);
            this.gridFileList.Margin = new Padding(0);
            this.gridFileList.Name = "gridFileList";
            this.gridFileList.NextPageButton.AdaptImage = true;
            this.gridFileList.NextPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.gridFileList.NextPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            this.gridFileList.NextPageButton.Cursor = Cursors.Hand;
            this.gridFileList.NextPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.NextPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.gridFileList.NextPageButton.Location = new Point(928, 4);
            this.gridFileList.NextPageButton.Name = "BtnNextPage";
            this.gridFileList.NextPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.gridFileList.NextPageButton.Radius = 0;
            this.gridFileList.NextPageButton.Size = new Size(50, 24);
            this.gridFileList.NextPageButton.Text = "下一页";
            this.gridFileList.NextPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.gridFileList.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.RowHeight = 40;
            this.gridFileList.SelectedItem = null;
            this.gridFileList.SelectedItemsBackColor = Color.Empty;
            this.gridFileList.Size = new Size(1030, 432);
            this.gridFileList.TabIndex = 5;
            this.gridFileList.Visible = false;
            this.gridFileList.VScrollBar.AutoSize = false;
            this.gridFileList.VScrollBar.BackColor = Color.Transparent;
            this.gridFileList.VScrollBar.BitmapCache = true;
            this.gridFileList.VScrollBar.Fillet = true;
            this.gridFileList.VScrollBar.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.VScrollBar.LargeChange = 1000;
            this.gridFileList.VScrollBar.Location = new Point(1021, 1);
            this.gridFileList.VScrollBar.Margin = new Padding(1);
            this.gridFileList.VScrollBar.Maximum = 10000;
            this.gridFileList.VScrollBar.Name = "";
            this.gridFileList.VScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
            this.gridFileList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
            this.gridFileList.VScrollBar.ScrollBarPartitionWidth = new Padding(5);
            this.gridFileList.VScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
            this.gridFileList.VScrollBar.ShowArrow = false;
            this.gridFileList.VScrollBar.Size = new Size(8, 387);
            this.gridFileList.VScrollBar.SmallChange = 500;
            this.gridFileList.VScrollBar.Visible = false;
            this.gridFileList.AcceptTask += new EventHandler<AcceptTaskEventArgs>(this.gridFileList_AcceptTask);
            // 
            // lblFilter
            // 
            this.lblFilter.Anchor = AnchorStyles.None;
            this.lblFilter.AutoEllipsis = true;
            this.lblFilter.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblFilter.ForeColor = Color.FromArgb(115, 119, 123);
            this.lblFilter.Location = new Point(455, 224);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new Size(119, 21);
            this.lblFilter.TabIndex = 6;
            this.lblFilter.Text = "支持PDF格式文件";
            this.lblFilter.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblImport1
            // 
            this.lblImport1.Anchor = AnchorStyles.None;
            this.lblImport1.AutoEllipsis = true;
            this.lblImport1.AutoSize = false;
            this.lblImport1.Cursor = Cursors.Default;
            this.lblImport1.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblImport1.ForeColor = Color.FromArgb(29, 31, 36);
            this.lblImport1.Location = new Point(469, 192);
            this.lblImport1.Margin = new Padding(0);
            this.lblImport1.Name = "lblImport1";
            this.lblImport1.Size = new Size(92, 21);
            this.lblImport1.TabIndex = 4;
            this.lblImport1.Text = "拖拽文件至此";
            this.lblImport1.TextAlign = ContentAlignment.MiddleCenter;
            this.lblImport1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlSet
            // 
            this.pnlSet.BackColor = Color.FromArgb(237, 242, 246);
            this.pnlSet.Controls.Add(this.txtOutPath);
            this.pnlSet.Controls.Add(this.lbl2);
            this.pnlSet.Controls.Add(this.txtSetPage);
            this.pnlSet.Controls.Add(this.lblPath);
            this.pnlSet.Controls.Add(this.lbl1);
            this.pnlSet.Dock = DockStyle.Bottom;
            this.pnlSet.Location = new Point(20, 492);
            this.pnlSet.Margin = new Padding(0);
            this.pnlSet.Name = "pnlSet";
            this.pnlSet.RightBottom = (Image)resources.GetObject("pnlSet.RightBottom");
            this.pnlSet.Size = new Size(1030, 60);
            this.pnlSet.TabIndex = 10;
            // 
            // lbl2
            // 
            this.lbl2.AutoEllipsis = true;
            this.lbl2.AutoSize = false;
            this.lbl2.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbl2.ForeColor = Color.FromArgb(92, 92, 92);
            this.lbl2.Location = new Point(290, 19);
            this.lbl2.Margin = new Padding(0);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new Size(131, 22);
            this.lbl2.TabIndex = 16;
            this.lbl2.Text = "页为一个文件";
            this.lbl2.TextAlign = ContentAlignment.MiddleLeft;
            this.lbl2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // txtSetPage
            // 
            this.txtSetPage.BitmapCache = false;
            this.txtSetPage.BorderStyle = BorderStyle.None;
            this.txtSetPage.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtSetPage.ForeColor = Color.FromArgb(51, 51, 51);
            this.txtSetPage.Location = new Point(122, 20);
            this.txtSetPage.Name = "txtSetPage";
            this.txtSetPage.Size = new Size(165, 19);
            this.txtSetPage.TabIndex = 15;
            this.txtSetPage.Text = "ok";
            this.txtSetPage.TransparencyKey = Color.Empty;
            this.txtSetPage.WaterFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtSetPage.WaterText = "";
            this.txtSetPage.WaterTextOffset = new Point(0, 0);
            this.txtSetPage.KeyPress += new KeyPressEventHandler(this.txtSet_KeyPress);
            // 
            // lbl1
            // 
            this.lbl1.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbl1.ForeColor = Color.FromArgb(83, 85, 86);
            this.lbl1.Location = new Point(10, 19);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new Size(106, 21);
            this.lbl1.TabIndex = 9;
            this.lbl1.Text = "截取页数：";
            this.lbl1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = false;
            this.lblPath.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblPath.ForeColor = Color.FromArgb(83, 85, 86);
            this.lblPath.Location = new Point(437, 19);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new Size(77, 22);
            this.lblPath.TabIndex = 10;
            this.lblPath.Text = "输出目录：";
            this.lblPath.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtOutPath
            // 
            this.txtOutPath.BackColor = Color.White;
            this.txtOutPath.BitmapCache = false;
            this.txtOutPath.Location = new Point(517, 14);
            this.txtOutPath.Margin = new Padding(0);
            this.txtOutPath.Name = "txtOutPath";
            this.txtOutPath.RightBottom = (Image)resources.GetObject("txtOutPath.RightBottom");
            this.txtOutPath.Size = new Size(450, 32);
            this.txtOutPath.TabIndex = 23;
            this.txtOutPath.ToolTip = "";
            this.txtOutPath.WaterText = "请选择输出目录";
            this.txtOutPath.SelectFileClick += new EventHandler(this.txtOutPath_SelectFileClick);
            // 
            // frmSeperatePDF
            // 
            this.AllowDrop = false;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1070, 700);
            this.CloseBox.Size = new Size(45, 45);
            this.Name = "frmSeperatePDF";
            this.ShowInTaskbar = true;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "PDF分割";
            this.mainPanel.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlFile.ResumeLayout(false);
            this.pnlFile.PerformLayout();
            ((ISupportInitialize)this.gridFileList).EndInit();
            this.pnlSet.ResumeLayout(false);
            this.pnlSet.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
