/*
 * Lets the user gather JPEG and BMP paths by file dialog or drag-and-drop, then either resizes
 * them or builds one PDF from them, depending on the mode passed to the constructor. lstFileNames
 * holds the chosen paths. Each add or delete edits that list, then RefreshGridData rebuilds the
 * grid from it and ControlGridBackImage toggles the empty-area picture. Size and DPI limits are
 * read when the form loads, so conversion relies on Load having run first. Both conversion paths
 * read paths from each row's second cell, check every image, then pass the work to the shared
 * PicConvert instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.UI.code;
using DSkin;
using DSkin.Controls;
using Alvorio.QB.ZLGLPicConvert;
using System.IO;
using Alvorio.QB.ZLGLEntity;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;


namespace TorveRex.Pro.ProForm
{
    public partial class PicsConvertForm : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// 1：图片转换
        /// 2：图片转PDF
        /// </summary>
        private int fromType;
      
        /// <summary>
        /// One converter instance is shared by the resize and PDF paths for the form's lifetime.
        /// </summary>
        PicConvert convert = new PicConvert();
        /// <summary>
        /// Target width, target height and minimum DPI stay 0 until PicsConvertForm_Load fills
        /// them. With 0 limits, no image fails the checks.
        /// </summary>
        private int dWidth = 0;
        private int dHeight = 0;
        private int minDpi = 0;
        /// <summary>
        /// Holds the paths the grid is rebuilt from. Conversion reads the grid rows, not this list,
        /// so the two must stay in step through RefreshGridData.
        /// </summary>
        private List<string> lstFileNames = new List<string>();
        /// <summary>
        /// Defaults to mode 1, which routes the Convert button to ConvertToPic.
        /// </summary>
        public PicsConvertForm()
        {
            // Double buffering with full repaint on resize is switched on before the designer
            // controls are created.
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer |ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint, true);
            InitializeComponent();
            fromType = 1;
        }

        /// <summary>
        /// Any int is stored. Only 1 and 2 set a title in Load and trigger work on Convert, so
        /// other values leave the designer title and make Convert do nothing.
        /// </summary>
        public PicsConvertForm(int type)
        {
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint, true);
            InitializeComponent();
            fromType = type;
        }

        private void PicsConvertForm_Load(object sender, EventArgs e)
        {
            // The limits are read once per load. Changes made to them later take effect only the
            // next time a form is opened.
            dWidth = BasicDB.Instance.PicWidth;
            dHeight = BasicDB.Instance.PicHeight;
            minDpi = BasicDB.Instance.PicMinDPI;
            if (fromType == 1)
            {
                lblTitle.Text = "图片大小转换";
            }
            else if(fromType == 2)
            {
                lblTitle.Text = "图片转换成PDF";
            }
            SetGridFileList();
        }
        /// <summary>
        /// Builds the three grid columns at load time. Each width is a share of the grid width:
        /// with the designer width of 685, the result is 68, 514 and 68 pixels. Convert.ToInt32
        /// rounds 68.5 to the even value 68 and rounds 513.75 up to 514.
        /// </summary>
        private void SetGridFileList()
        {
            gridFileList.VScrollBar.Width = 10;
            gridFileList.VScrollBar.ArrowNormalColor = System.Drawing.Color.FromArgb(22, 159, 244);
            gridFileList.VScrollBar.ArrowHoverColor = gridFileList.VScrollBar.ArrowPressColor = System.Drawing.Color.FromArgb(37, 129, 240);
            gridFileList.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(22, 159, 244);
            gridFileList.VScrollBar.ScrollBarHoverColor = gridFileList.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(37, 129, 240);

            // Column index 0 shows Num and index 1 shows PicPath. The rest of the form reads
            // Cells[1] as the file path, so the column order matters.
            gridFileList.Columns.Add(new DSkin.Controls.DSkinGridListColumn()
            {
                Name = "NO.",
                Width = Convert.ToInt32(this.gridFileList.Width * 0.1),
                DataPropertyName = "Num"
            });
            gridFileList.Columns.Add(new DSkin.Controls.DSkinGridListColumn()
            {
                Name = "文件名",
                Width = Convert.ToInt32(this.gridFileList.Width * 0.75),
                DataPropertyName = "PicPath",
                DockStyle = DockStyle.Left
            });
            // The third column's name matches the task name tested in gridFileList_AcceptTask,
            // which is how a click in this cell becomes a delete.
            gridFileList.Columns.Add(new DSkin.Controls.DSkinGridListColumn()
            {
                Name = "删除",
                Width = Convert.ToInt32(this.gridFileList.Width * 0.1),
                CellTemplate = typeof(TorveRex.Pro.Component.DelPicCellTemplate),
                DockStyle = DockStyle.Left
            });
        }
        /// <summary>
        /// Re-filters on every call, so the grid shows only paths containing an image extension
        /// anywhere in the text. Num keeps the path's index in lstFileNames, so numbers skip over
        /// filtered-out entries: with [a.jpg, b.txt, c.bmp] the rows are numbered 1 and 3.
        /// </summary>
        private void RefreshGridData()
        {
            List<PicEntity> lst = new List<PicEntity>();
            for(int i = 0; i < lstFileNames.Count; i++)
            {
                if (lstFileNames[i].ToLower().Contains(".jpg") ||
                    lstFileNames[i].ToLower().Contains(".jpeg") ||
                    lstFileNames[i].ToLower().Contains(".bmp"))
                {
                    PicEntity pic = new PicEntity();
                    pic.Num = (i + 1).ToString() + "、";
                    pic.PicPath = lstFileNames[i];
                    lst.Add(pic);
                }
            }
            // When nothing passes the filter, the old rows are removed directly rather than
            // assigning an empty data source.
            if (lst.Count > 0)
            {
                gridFileList.DataSource = lst;  
                SetGridToolTip(gridFileList);
            }
            else
            {
                gridFileList.Rows.RemoveRange(0, gridFileList.Rows.Count);
            }
        }
        /// <summary>
        /// Copies each cell's text into its tooltip so a long path cut off by the column width can
        /// still be read in full. It runs after each data source change because rows are recreated.
        /// </summary>
        private void SetGridToolTip(DSkinGridList gridList)
        {
            foreach (DSkinGridListRow row in this.gridFileList.Rows)
            {
                foreach (DSkinGridListCell cell in row.Cells)
                {
                    cell.CellControl.ToolTip = cell.Text;
                }
            }
        }
        /// <summary>
        /// List.Remove drops only the first entry equal to the row's path. The grid is then rebuilt
        /// and the background re-checked.
        /// </summary>
        private void gridFileList_AcceptTask(object sender, DSkin.DirectUI.AcceptTaskEventArgs e)
        {
            DSkinGridListRow row = (DSkinGridListRow)e.Data;
            if (e.TaskName == "删除")
            {
                this.lstFileNames.Remove(row.Cells[1].Value.ToString());
                RefreshGridData();
                ControlGridBackImage();
            }
        }

        private void btnClear_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ClearGrid();
            }
        }
        /// <summary>
        /// Rows are removed from the grid as well as from the list, because RefreshGridData is not
        /// called here.
        /// </summary>
        private void ClearGrid()
        {
            this.gridFileList.Rows.RemoveRange(0, this.gridFileList.Rows.Count);
            this.lstFileNames.Clear();
            ControlGridBackImage();
        }
        /// <summary>
        /// The whole batch is rejected when any chosen path already appears in the list, and
        /// nothing from it is added. Comparison is exact and case-sensitive.
        /// </summary>
        private void btnSelect_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                using (OpenFileDialog fileDialog = new OpenFileDialog())
                {
                    fileDialog.FileOk += new System.ComponentModel.CancelEventHandler(ComFunction.FileDialog_FileOk);
                    fileDialog.Multiselect = true;
                    fileDialog.Filter = "图片|*.jpg;*.bmp";
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string[] fileNames = fileDialog.FileNames;
                        for (int i = 0; i < fileNames.Length; i++)
                        {
                            for (int j = 0; j < lstFileNames.Count; j++)
                            {
                                if (fileNames[i].Equals(lstFileNames[j].ToString()))
                                {
                                    MsgBox.ShowInformation("文件" + Path.GetFileName(fileNames[i]) + "已存在！");
                                    return;
                                }
                            }
                        }
                        // Selected paths are added unfiltered. RefreshGridData then hides any that
                        // lack an image extension, although they stay in lstFileNames.
                        this.lstFileNames.AddRange(fileNames);
                        RefreshGridData();
                        ControlGridBackImage();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same all-or-nothing duplicate check as the file dialog, but then adds only
        /// paths that contain an image extension, so dropped folders or other files never reach
        /// lstFileNames.
        /// </summary>
        private void gridFileList_DragDrop(object sender, DragEventArgs e)
        {
            string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
            for (int i = 0; i < fileNames.Length; i++)
            {
                for (int j = 0; j <lstFileNames.Count; j++)
                {
                    if (fileNames[i].Equals(lstFileNames[j].ToString()))
                    {
                        MsgBox.ShowInformation("文件" + Path.GetFileName(fileNames[i]) + "已存在！");
                        return;
                    }
                }
            }
            for(int i = 0; i < fileNames.Length; i++)
            {
                if (fileNames[i].ToLower().Contains(".jpg") ||
                    fileNames[i].ToLower().Contains(".jpeg") ||
                    fileNames[i].ToLower().Contains(".bmp"))
                {
                    this.lstFileNames.Add(fileNames[i]);
                }
            }
            RefreshGridData();
            ControlGridBackImage();
        }

        /// <summary>
        /// Without a file-drop format, the effect stays None, so DragDrop is not raised for text or
        /// other data.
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
        /// The drop-hint picture shows only while the grid has no rows, so it is not drawn behind
        /// the list.
        /// </summary>
        private void ControlGridBackImage()
        {
            if(gridFileList.Rows.Count > 0)
            {
                gridFileList.BackgroundImage = null;
            }
            else
            {
                gridFileList.BackgroundImage = TorveRex.Pro.Properties.Resources.dragPicArea;
            }
        }
        private void btnConvert_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (fromType == 1)
                {
                    ConvertToPic();
                }
                else if(fromType == 2)
                {
                    ConverToPDF();
                }
            }
        }
        /// <summary>
        /// Runs in two passes. The first opens each image to check it. The second asks where to
        /// save and resizes each image to the target size.
        /// </summary>
        private void ConvertToPic()
        {
            if (this.gridFileList.Rows.Count ==0)
            {
                MsgBox.ShowInformation("请添加要转换到文件！");
                return;
            }
            string strFileName;
            string retStr = "";
            string retStr2 = "";
            foreach (DSkinGridListRow row in this.gridFileList.Rows)
            {
                strFileName = row.Cells[1].Value.ToString();
                try
                {
                // Each image is opened only to read its DPI and width, and the using block
                // releases the file before conversion. An unreadable file aborts the whole run.
                using (System.Drawing.Image pImg = System.Drawing.Image.FromFile(strFileName))
                {
                    // Both axes must reach minDpi. For example, with a minimum of 300, a 96 DPI
                    // image is listed and blocks the run, and a 300×72 image is blocked as well.
                    if (pImg.HorizontalResolution < minDpi || pImg.VerticalResolution < minDpi)
                    {
                        retStr = retStr + Path.GetFileName(strFileName) + "，";
                    }
                    // Only width is compared. With a target of 1000, an 800-pixel-wide image is
                    // listed, and the user may still choose to continue.
                    if(pImg.Width < dWidth)
                    {
                        retStr2 = retStr2 + Path.GetFileName(strFileName) + "，";
                    }
                }
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError("转换图片时出现异常");
                    Golobal.Log.Error("图片处理出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
                    return;
                }
            }
            if (retStr != "")
            {
                MsgBox.ShowInformation("文件" + retStr + "图片分辨率不能小于" + minDpi.ToString() + "");
                return;
            }
            if (retStr2 != "")
            {
                if (!MsgBox.ShowQuestionOKCancel("文件" + retStr2 + "宽度小于" + dWidth.ToString() + ""))
                {
                    return;
                }
            }
                
            try
            {
                // Several rows use a folder choice and keep their source names. A single row uses
                // a save dialog prefilled with its source file name.
                if (this.gridFileList.Rows.Count > 1)
                {
                    FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                    string m_SelectedFolder = "";
                    if (folderDialog.ShowDialog() == DialogResult.OK)
                    {
                        m_SelectedFolder = folderDialog.SelectedPath;
                        folderDialog.Dispose();
                        // Every source path is recorded first so that no output can overwrite a
                        // listed source. Matching ignores case, as Windows paths do.
                        HashSet<string> usedPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        foreach (DSkinGridListRow r in this.gridFileList.Rows)
                        {
                            usedPaths.Add(Path.GetFullPath(r.Cells[1].Value.ToString()));
                        }
                        foreach (DSkinGridListRow row in this.gridFileList.Rows)
                        {
                            string strFileNameFrom = row.Cells[1].Value.ToString();
                            // A target that matches a listed source or an earlier output gets a
                            // numbered suffix.
                            string strFileNameTo = m_SelectedFolder + "\\" + Path.GetFileName(strFileNameFrom);
                            // For example, sources C:\a\x.jpg and C:\b\x.jpg written to C:\out
                            // become C:\out\x.jpg and C:\out\x(1).jpg. If the chosen folder is
                            // C:\a, the first output becomes x(1).jpg instead.
                            for (int n = 1; usedPaths.Contains(Path.GetFullPath(strFileNameTo)); n++)
                            {
                                strFileNameTo = Path.Combine(m_SelectedFolder, Path.GetFileNameWithoutExtension(strFileNameFrom) + "(" + n + ")" + Path.GetExtension(strFileNameFrom));
                            }
                            // The chosen target is recorded so later rows with the same name move
                            // on to the next number.
                            usedPaths.Add(Path.GetFullPath(strFileNameTo));
                            convert.CompressImage(strFileNameFrom, strFileNameTo, dWidth, dHeight);

                        }
                        MsgBox.ShowOK("图片已完成大小转换！");
                        // The output folder is quoted so Explorer receives paths containing spaces
                        // as one argument.
                        System.Diagnostics.Process.Start("explorer.exe", "\"" + m_SelectedFolder + "\"");
                        ClearGrid();
                    }
                }
                else
                {
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.AddExtension = true;
                    saveDialog.Filter = "图片|*.jpg;*.bmp";
                    string fileNameFrom = this.gridFileList.Rows[0].Cells[1].Value.ToString();
                    saveDialog.FileName = Path.GetFileName(fileNameFrom);
                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        string fileNameTo = saveDialog.FileName;
                        saveDialog.Dispose();
                        convert.CompressImage(fileNameFrom, fileNameTo, dWidth, dHeight);
                        MsgBox.ShowOK("图片已完成大小转换！");
                        System.Diagnostics.Process.Start("explorer.exe", "\"" + Path.GetDirectoryName(fileNameTo) + "\"");
                        ClearGrid();
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError("转换图片时出现异常");
                Golobal.Log.Error("图片处理出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs the same DPI and width checks as ConvertToPic, then builds one PDF from all rows in
        /// grid order.
        /// </summary>
        private void ConverToPDF()
        {
            if (this.gridFileList.Rows.Count == 0)
            {
                MsgBox.ShowInformation("请添加要转换到文件！");
                return;
            }
            string strFileName;
            string retStr = "";
            string retStr2 = "";
            foreach (DSkinGridListRow row in this.gridFileList.Rows)
            {
                strFileName = row.Cells[1].Value.ToString();
                try
                {
                using (System.Drawing.Image pImg = System.Drawing.Image.FromFile(strFileName))
                {
                    if (pImg.HorizontalResolution < minDpi || pImg.VerticalResolution < minDpi)
                    {
                        retStr = retStr + Path.GetFileName(strFileName) + "，";
                    }
                    if (pImg.Width < dWidth)
                    {
                        retStr2 = retStr2 + Path.GetFileName(strFileName) + "，";
                    }
                }
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError("转换图片时出现异常");
                    Golobal.Log.Error("图片处理出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
                    return;
                }
            }
            if (retStr != "")
            {
                MsgBox.ShowInformation("文件" + retStr + "图片分辨率不能小于" + minDpi.ToString() + "");
                return;
            }
            if (retStr2 != "")
            {
                if (!MsgBox.ShowQuestionOKCancel("文件" + retStr2 + "宽度小于" + dWidth.ToString() + ""))
                {
                    return;
                }
            }
            // Paths are copied in row order, which sets the page order passed to the converter.
            string[] pics = new string[this.gridFileList.Rows.Count];
            for (int i=0; i<this.gridFileList.Rows.Count;i++)
            {
                pics[i]=this.gridFileList.Rows[i].Cells[1].Value.ToString();
            }
            try
            {
                // Output goes under the application's startup folder. A new GUID names both the
                // PDF file and a sibling folder passed to the converter as a working directory, so
                // repeated runs never collide.
                string pdfFileDir = Application.StartupPath + "\\AttachTrans\\";
                if (!Directory.Exists(pdfFileDir))
                {
                    Directory.CreateDirectory(pdfFileDir);
                }
                string picGuid = Guid.NewGuid().ToString();
                pdfFileDir = pdfFileDir + picGuid + ".pdf";

                string picFileDir = Application.StartupPath + "\\AttachTrans\\" + picGuid + "\\";
                if (!Directory.Exists(picFileDir))
                {
                    Directory.CreateDirectory(picFileDir);
                }
                convert.ConvertToPDF(pics, picFileDir, dWidth, dHeight, pdfFileDir);
                // The grid is cleared only when the preview dialog returns OK. Otherwise the list
                // stays so the user can retry.
                ShowPDFForm pdfForm = new ShowPDFForm(pdfFileDir, "图片转换成PDF", true);
                if (pdfForm.ShowDialog(this) == DialogResult.OK)
                {
                    ClearGrid();
                }            
            }
            catch (Exception ex)
            {
                MsgBox.ShowError("转换图片时出现异常");
                Golobal.Log.Error("图片处理出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Only a left click closes the form. Other mouse buttons are ignored.
        /// </summary>
        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Close();
            }
        }
    }
}
