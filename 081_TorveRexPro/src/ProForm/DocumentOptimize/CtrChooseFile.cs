/*
 * A wizard step that lets the user pick Word files, shows them in a grid, lets them be removed,
 * and on "next" copies them into a template folder. On Load, the control takes the parent form's
 * file list, keeps a separate snapshot of it, builds the grid columns and binds the list. Adding
 * and removing files changes that shared list in place and tells the parent form to update its
 * step state. SourceForm and TemplateFilePath must be set before Load, and TBContext before files
 * are chosen, because ShowNotice reads it.
 */
#region

using DSkin;
using DSkin.Controls;
using TalreNex.Controls;
using TalreNex.Entities;
using TalreNex.Template;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;

#endregion

namespace TorveRex.Pro.ProForm.DocumentOptimize
{
    /// <summary>
    ///     清标-文件优化-选择清标文件
    /// </summary>
    public class CtrChooseFile : DSkinUserControl
    {
        /// <summary>
        /// Read only by ShowNotice, to put its title into the confirmation text.
        /// </summary>
        public TorveRex.Bizlogic.@global.TBContext TBContext;
        public frmDocumentOptimize SourceForm;
        /// <summary>
        /// Destination folder that BtnNext_Click truncates and then fills with copies of the listed
        /// files.
        /// </summary>
        public string TemplateFilePath;
        /// <summary>
        /// Same list instance as SourceForm.lstFile after Load, so every add or remove here also
        /// changes the parent form's list.
        /// </summary>
        public List<FileInfoEntity> FileLists;
        /// <summary>
        /// Separate copy of FileLists, taken on Load and on each Next click.
        /// </summary>
        private List<FileInfoEntity> _oldFileLists;
        /// <summary>
        ///     判断下一步按钮的点击事件
        /// </summary>
        public event EventHandler btnNextClick;

        private IContainer components;
        private DSkinPanel dSkinPanel1;
        private BlueButton btnSelect;
        private ContentLabel lblTip;
        private NormalGridList gridFileList;
        private DSkinPanel dSkinPanel2;
        public BlueButton btnNext;

        public CtrChooseFile()
        {
            InitializeComponent();
        }

        private void CtrChooseFile_Load(object sender, EventArgs e)
        {
            // Assigned by reference, not copied; a null list on the parent is replaced with a new
            // empty list that the parent does not see until Next writes it back.
            FileLists = SourceForm.lstFile;
            if (FileLists == null) FileLists = new List<FileInfoEntity>();
            _oldFileLists = new List<FileInfoEntity>(FileLists);
            SetGridFileList();
            RefreshGridData();
        }

        /// <summary>
        ///     配置附件列表
        /// </summary>
        private void SetGridFileList()
        {
            // The horizontal bar is hidden and shrunk to zero height, so the columns must fit
            // inside the grid width.
            gridFileList.HScrollBar.Visible = false;
            gridFileList.HScrollBar.Height = 0;
            gridFileList.VScrollBar.Width = 10;
            gridFileList.VScrollBar.ArrowNormalColor = Color.FromArgb(22, 159, 244);
            gridFileList.VScrollBar.ArrowHoverColor =
                gridFileList.VScrollBar.ArrowPressColor = Color.FromArgb(37, 129, 240);
            gridFileList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(22, 159, 244);
            gridFileList.VScrollBar.ScrollBarHoverColor =
                gridFileList.VScrollBar.ScrollBarPressColor = Color.FromArgb(37, 129, 240);

            // Starting widths are fractions of the current grid width: 0.1 + 0.4 + 0.15 + 0.2 +
            // 0.15 = 1.0, so a 1019-pixel grid gets about 102, 408, 153, 204 and 153 pixels.
            gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "Xh",
                Width = Convert.ToInt32(gridFileList.Width * 0.1),
                DataPropertyName = "Xh"
            });
            gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "文件名称",
                Width = Convert.ToInt32(gridFileList.Width * 0.4),
                DataPropertyName = "FileName",
                DockStyle = DockStyle.Left
            });
            gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "文件类型",
                Width = Convert.ToInt32(gridFileList.Width * 0.15),
                DataPropertyName = "FileType",
                DockStyle = DockStyle.Fill
            });
            gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "创建时间",
                Width = Convert.ToInt32(gridFileList.Width * 0.2),
                DataPropertyName = "CreateDate",
                DockStyle = DockStyle.Fill
            });
            // Column index 4 shows the "删除" text through its Tag and the text template.
            // GridFileList_ItemClick treats index 4 as delete, so this column must stay fifth.
            gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "操作",
                Width = Convert.ToInt32(gridFileList.Width * 0.15),
                CellTemplate = typeof(GridListTextTemplate),
                Tag = "删除",
                DataPropertyName = "操作",
                DockStyle = DockStyle.Fill
            });
            // Keys are column indexes 0, 2, 3 and 4; the file-name column at index 1 is left out
            // of the map. The same map is passed again after binding and on resize.
            ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>
            {
                {
                    0, 10
                },
                {
                    2, 10
                },
                {
                    3, 15
                },
                {
                    4, 10
                }
            });
        }

        /// <summary>
        ///     刷新数据
        /// </summary>
        private void RefreshGridData()
        {
            // A non-empty list is bound and enables Next in the darker blue. An empty list skips
            // DataBind, so the old rows are cleared by hand and Next is disabled in a paler blue.
            if (FileLists.Count > 0)
            {
                gridFileList.DataSource = FileLists;
                gridFileList.DataBind();
                ComFunction.SetGridListToolTip(gridFileList);
                btnNext.Enabled = true;
                btnNext.BaseColor = btnNext.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
                ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>
                {
                    {
                        0, 10
                    },
                    {
                        2, 10
                    },
                    {
                        3, 15
                    },
                    {
                        4, 10
                    }
                });
            }
            else
            {
                gridFileList.Rows.RemoveRange(0, gridFileList.Rows.Count);
                btnNext.Enabled = false;
                btnNext.BaseColor = btnNext.DuiBackgroundRender.BorderColor = Color.FromArgb(173, 210, 248);
            }
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            // The loading view is shown only while step index 1 is still marked Uncompelte.
            if (SourceForm.steps[1].NaviStepState == StepInfo.StepState.Uncompelte)
            {
                SourceForm.SetLoadingView(true);
            }
            // List<T>.Equals compares references. _oldFileLists is always a separate list, so this
            // branch runs on every click and redoes the copy.
            if (_oldFileLists == null || !_oldFileLists.Equals(FileLists))
            {
                _oldFileLists = new List<FileInfoEntity>(FileLists);
                DirectoryOpi.TruncateDirPath(TemplateFilePath, true);
                foreach (var item in FileLists)
                {
                    // The name is joined with a backslash. File.Copy is called without overwrite,
                    // so it throws if the name already exists in the folder. The name check in
                    // btnSelect_MouseClick keeps names unique within FileLists.
                    var finalPath = TemplateFilePath + "\\" + item.FileName;
                    File.Copy(item.FilePath, finalPath);
                }
                SourceForm.CompleteNowStep(true);
                SourceForm.lstFile = FileLists;

                SourceForm.UpdatePrevStepStatus();
            }
            // The event is raised whether or not the copy branch ran.
            if (btnNextClick != null) btnNextClick(this, EventArgs.Empty);
        }

        /// <summary>
        ///     提示框
        /// </summary>
        public virtual bool ShowNotice()
        {
            // Returns the user's OK or Cancel choice. Cancel discards the whole dialog selection
            // before any file is added.
            return MsgBox.ShowQuestionOKCancel("请勿中途关闭文件检查标签!" + "\r" + "请选择该正文所属类型（" + TBContext.GetTitle() + "）");
        }

        private void btnSelect_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click opens the dialog. The filter allows only .doc and .docx files, and
            // several files can be picked at once.
            if (e.Button == MouseButtons.Left)
            {
                using (var openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.FileOk += ComFunction.FileDialog_FileOk;
                    openFileDialog.Multiselect = true;
                    openFileDialog.Filter = "附件文件|*.doc;*.docx";
                    var result = openFileDialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        var ok = ShowNotice();
                        if (!ok) return;
                        var files = openFileDialog.FileNames;
                        for (var i = 0; i < files.Length; i++)
                        {
                            // Each picked file is checked against every listed entry, including
                            // files added earlier in this same batch. An identical full path gives
                            // the "已添加" message; otherwise an identical file name from another
                            // folder gives the "重复添加" message. Either one stops the add.
                            // string.Equals is ordinal here, so paths that differ only in letter
                            // case count as different.
                            var flagContain = false;

                            for (var j = 0; j < FileLists.Count; j++)
                            {
                                if (!string.IsNullOrEmpty(FileLists[j].FilePath.ToString()) &&
                                    files[i].Equals(FileLists[j].FilePath.ToString()))
                                {
                                    MsgBox.ShowInformation("该文件[" + Path.GetFileName(files[i]) + "]已添加");
                                    flagContain = true;
                                }
                                else if (!string.IsNullOrEmpty(FileLists[j].FileName.ToString()) &&
                                         Path.GetFileName(files[i]).Equals(FileLists[j].FileName.ToString()))
                                {
                                    MsgBox.ShowInformation("该文件名[" + Path.GetFileName(files[i]) + "]重复添加");
                                    flagContain = true;
                                }
                            }
                            if (!flagContain)
                            {
                                // getFileInfo reads FileLists.Count before this Add, so sequence
                                // numbers run 1, 2, 3 in the order files are added.
                                FileLists.Add(getFileInfo(files[i]));
                            }
                        }
                        RefreshGridData();
                        SourceForm.UpdatePrevStepStatus();
                    }
                }
            }
        }

        /// <summary>
        ///     生成文件附件实体
        /// </summary>
        private FileInfoEntity getFileInfo(string FilePath)
        {
            var file = new FileInfoEntity();
            file.FilePath = FilePath;
            file.FileName = Path.GetFileName(FilePath);
            file.FileNameWithoutEx = Path.GetFileNameWithoutExtension(FilePath);
            var fi = new FileInfo(FilePath);
            // Reads the file's creation time from disk. The extension has its dots trimmed, so
            // ".docx" becomes "docx".
            file.CreateDate = fi.CreationTime.ToString("yyyy年MM月dd日 HH:mm:ss");
            file.FileType = fi.Extension.Trim(new[] {'.'});
            file.Xh = FileLists.Count + 1;
            return file;
        }

        private void GridFileList_SizeChanged(object sender, EventArgs e)
        {
            ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>
            {
                {
                    0, 10
                },
                {
                    2, 10
                },
                {
                    3, 15
                },
                {
                    4, 10
                }
            });
        }

        private void GridFileList_ItemClick(object sender, DSkinGridListMouseEventArgs e)
        {
            if ((null != e) && (4 == e.CellIndex)) //表格操作按钮列
            {
                // Removes the clicked row and moves every later sequence number down by one,
                // keeping the numbers continuous. For example, deleting Xh 2 from 1, 2, 3 leaves
                // 1, 2.
                var DelXh = ((FileInfoEntity) e.Item.RowData).Xh;
                FileLists.Remove((FileInfoEntity) e.Item.RowData);
                FileLists.FindAll(p => p.Xh > DelXh).ForEach(p => p.Xh--);
                RefreshGridData();
                SourceForm.UpdatePrevStepStatus();
                // When the last file is removed, the current step is marked not complete again;
                // RefreshGridData has already disabled Next.
                if (FileLists.Count == 0)
                {
                    SourceForm.CompleteNowStep(false);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout set up by the designer. It also wires the button, grid and Load handlers, and
        /// btnNext starts disabled until RefreshGridData sees at least one file.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CtrChooseFile));
            dSkinPanel1 = new DSkinPanel();
            lblTip = new ContentLabel();
            btnSelect = new BlueButton();
            gridFileList = new NormalGridList();
            dSkinPanel2 = new DSkinPanel();
            btnNext = new BlueButton();
            dSkinPanel1.SuspendLayout();
            ((ISupportInitialize) gridFileList).BeginInit();
            dSkinPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // dSkinPanel1
            // 
            dSkinPanel1.BackColor = Color.Transparent;
            dSkinPanel1.Controls.Add(lblTip);
            dSkinPanel1.Controls.Add(btnSelect);
            dSkinPanel1.Dock = DockStyle.Top;
            dSkinPanel1.Location = new Point(15, 15);
            dSkinPanel1.Name = "dSkinPanel1";
            dSkinPanel1.RightBottom = (Image) resources.GetObject("dSkinPanel1.RightBottom");
            dSkinPanel1.Size = new Size(1019, 49);
            dSkinPanel1.TabIndex = 0;
            dSkinPanel1.Text = "dSkinPanel1";
            // 
            // lblTip
            // 
            lblTip.AutoEllipsis = true;
            lblTip.AutoSize = false;
            lblTip.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblTip.ForeColor = Color.Red;
            lblTip.Location = new Point(94, 0);
            lblTip.Margin = new Padding(0);
            lblTip.Name = "lblTip";
            lblTip.Size = new Size(370, 32);
            lblTip.TabIndex = 1;
            lblTip.Text = "请选择需要优化的文件";
            lblTip.TextAlign = ContentAlignment.MiddleLeft;
            lblTip.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // btnSelect
            // 
            btnSelect.BaseColor = Color.FromArgb(46, 108, 249);
            btnSelect.ButtonBorderWidth = 1;
            btnSelect.Cursor = Cursors.Hand;
            btnSelect.DialogResult = DialogResult.None;
            btnSelect.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnSelect.DuiBackgroundRender.Radius = 4;
            btnSelect.DuiBackgroundRender.RenderBorders = true;
            btnSelect.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnSelect.ForeColor = Color.White;
            btnSelect.HoverColor = Color.FromArgb(72, 128, 255);
            btnSelect.HoverImage = null;
            btnSelect.Location = new Point(0, 0);
            btnSelect.Margin = new Padding(0);
            btnSelect.Name = "btnSelect";
            btnSelect.NormalImage = null;
            btnSelect.PressColor = Color.FromArgb(72, 128, 255);
            btnSelect.PressedImage = null;
            btnSelect.Radius = 4;
            btnSelect.ShowButtonBorder = true;
            btnSelect.Size = new Size(89, 32);
            btnSelect.TabIndex = 0;
            btnSelect.Text = "选择文件";
            btnSelect.TextAlign = ContentAlignment.MiddleCenter;
            btnSelect.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnSelect.TextPadding = 0;
            btnSelect.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            btnSelect.MouseClick += btnSelect_MouseClick;
            // 
            // gridFileList
            // 
            gridFileList.BackPageButton.AdaptImage = true;
            gridFileList.BackPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            gridFileList.BackPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            gridFileList.BackPageButton.Cursor = Cursors.Hand;
            gridFileList.BackPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridFileList.BackPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            gridFileList.BackPageButton.Location = new Point(863, 4);
            gridFileList.BackPageButton.Name = "BtnBackPage";
            gridFileList.BackPageButton.PressColor = Color.FromArgb(179, 179, 179);
            gridFileList.BackPageButton.Radius = 0;
            gridFileList.BackPageButton.Size = new Size(50, 24);
            gridFileList.BackPageButton.Text = "上一页";
            gridFileList.BackPageButton.TextAlign = ContentAlignment.MiddleCenter;
            gridFileList.BackPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            gridFileList.Borders.AllColor = Color.FromArgb(230, 230, 230);
            gridFileList.Borders.BottomColor = Color.FromArgb(230, 230, 230);
            gridFileList.Borders.LeftColor = Color.FromArgb(230, 230, 230);
            gridFileList.Borders.RightColor = Color.FromArgb(230, 230, 230);
            gridFileList.Borders.TopColor = Color.FromArgb(230, 230, 230);
            gridFileList.ColumnFill = true;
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
            gridFileList.FirstPageButton.Location = new Point(815, 4);
            gridFileList.FirstPageButton.Name = "BtnFistPage";
            gridFileList.FirstPageButton.PressColor = Color.FromArgb(179, 179, 179);
            gridFileList.FirstPageButton.Radius = 0;
            gridFileList.FirstPageButton.Size = new Size(44, 24);
            gridFileList.FirstPageButton.Text = "首页";
            gridFileList.FirstPageButton.TextAlign = ContentAlignment.MiddleCenter;
            gridFileList.FirstPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            gridFileList.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            gridFileList.ForeColor = Color.FromArgb(102, 102, 102);
            gridFileList.GoPageButton.AdaptImage = true;
            gridFileList.GoPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            gridFileList.GoPageButton.ButtonBorderColor = Color.FromArgb(30, 0, 0, 0);
            gridFileList.GoPageButton.Cursor = Cursors.Hand;
            gridFileList.GoPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridFileList.GoPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            gridFileList.GoPageButton.Location = new Point(290, 4);
            gridFileList.GoPageButton.Name = "BtnGoPage";
            gridFileList.GoPageButton.PressColor = Color.FromArgb(179, 179, 179);
            gridFileList.GoPageButton.Radius = 0;
            gridFileList.GoPageButton.Size = new Size(44, 24);
            gridFileList.GoPageButton.Text = "跳转";
            gridFileList.GoPageButton.TextAlign = ContentAlignment.MiddleCenter;
            gridFileList.GoPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            gridFileList.GridLineColor = Color.FromArgb(230, 230, 230);
            gridFileList.HeaderFont = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            gridFileList.HeaderForeColor = Color.Gray;
            gridFileList.HoverItemsBackColor = Color.Empty;
            gridFileList.HScrollBar.AutoSize = false;
            gridFileList.HScrollBar.BackColor = Color.Transparent;
            gridFileList.HScrollBar.Fillet = true;
            gridFileList.HScrollBar.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridFileList.HScrollBar.Location = new Point(0, 56);
            gridFileList.HScrollBar.Maximum = 659;
            gridFileList.HScrollBar.Name = "";
            gridFileList.HScrollBar.Orientation = Orientation.Horizontal;
            gridFileList.HScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
            gridFileList.HScrollBar.ScrollBarLenght = 10;
            gridFileList.HScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
            gridFileList.HScrollBar.ScrollBarPartitionWidth = new Padding(5);
            gridFileList.HScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
            gridFileList.HScrollBar.Size = new Size(1019, 8);
            gridFileList.HScrollBar.Visible = false;
            gridFileList.LastPageButton.AdaptImage = true;
            gridFileList.LastPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            gridFileList.LastPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            gridFileList.LastPageButton.Cursor = Cursors.Hand;
            gridFileList.LastPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridFileList.LastPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            gridFileList.LastPageButton.Location = new Point(971, 4);
            gridFileList.LastPageButton.Name = "BtnLastPage";
            gridFileList.LastPageButton.PressColor = Color.FromArgb(179, 179, 179);
            gridFileList.LastPageButton.Radius = 0;
            gridFileList.LastPageButton.Size = new Size(44, 24);
            gridFileList.LastPageButton.Text = "末页";
            gridFileList.LastPageButton.TextAlign = ContentAlignment.MiddleCenter;
            gridFileList.LastPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            gridFileList.Location = new Point(15, 64);
            gridFileList.Margin = new Padding(0);
            gridFileList.Name = "gridFileList";
            gridFileList.NextPageButton.AdaptImage = true;
            gridFileList.NextPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            gridFileList.NextPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            gridFileList.NextPageButton.Cursor = Cursors.Hand;
            gridFileList.NextPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridFileList.NextPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            gridFileList.NextPageButton.Location = new Point(917, 4);
            gridFileList.NextPageButton.Name = "BtnNextPage";
            gridFileList.NextPageButton.PressColor = Color.FromArgb(179, 179, 179);
            gridFileList.NextPageButton.Radius = 0;
            gridFileList.NextPageButton.Size = new Size(50, 24);
            gridFileList.NextPageButton.Text = "下一页";
            gridFileList.NextPageButton.TextAlign = ContentAlignment.MiddleCenter;
            gridFileList.NextPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            gridFileList.RowHeight = 40;
            gridFileList.SelectedItem = null;
            gridFileList.SelectedItemsBackColor = Color.Empty;
            gridFileList.Size = new Size(1019, 549);
            gridFileList.TabIndex = 1;
            gridFileList.Text = "normalGridList1";
            gridFileList.VScrollBar.AutoSize = false;
            gridFileList.VScrollBar.BackColor = Color.Transparent;
            gridFileList.VScrollBar.BitmapCache = true;
            gridFileList.VScrollBar.Fillet = true;
            gridFileList.VScrollBar.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridFileList.VScrollBar.LargeChange = 1000;
            gridFileList.VScrollBar.Location = new Point(1010, 1);
            gridFileList.VScrollBar.Margin = new Padding(1);
            gridFileList.VScrollBar.Maximum = 10000;
            gridFileList.VScrollBar.Name = "";
            gridFileList.VScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
            gridFileList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
            gridFileList.VScrollBar.ScrollBarPartitionWidth = new Padding(5);
            gridFileList.VScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
            gridFileList.VScrollBar.ShowArrow = false;
            gridFileList.VScrollBar.Size = new Size(8, 504);
            gridFileList.VScrollBar.SmallChange = 500;
            gridFileList.VScrollBar.Visible = false;
            gridFileList.ItemClick += GridFileList_ItemClick;
            gridFileList.SizeChanged += GridFileList_SizeChanged;
            // 
            // dSkinPanel2
            // 
            dSkinPanel2.BackColor = Color.Transparent;
            dSkinPanel2.Controls.Add(btnNext);
            dSkinPanel2.Dock = DockStyle.Bottom;
            dSkinPanel2.Location = new Point(15, 613);
            dSkinPanel2.Name = "dSkinPanel2";
            dSkinPanel2.RightBottom = (Image) resources.GetObject("dSkinPanel2.RightBottom");
            dSkinPanel2.Size = new Size(1019, 47);
            dSkinPanel2.TabIndex = 2;
            dSkinPanel2.Text = "dSkinPanel2";
            // 
            // btnNext
            // 
            btnNext.Anchor = AnchorStyles.Bottom;
            btnNext.BaseColor = Color.FromArgb(46, 108, 249);
            btnNext.ButtonBorderWidth = 1;
            btnNext.Cursor = Cursors.Hand;
            btnNext.DialogResult = DialogResult.None;
            btnNext.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnNext.DuiBackgroundRender.Radius = 4;
            btnNext.DuiBackgroundRender.RenderBorders = true;
            btnNext.Enabled = false;
            btnNext.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnNext.ForeColor = Color.White;
            btnNext.HoverColor = Color.FromArgb(72, 128, 255);
            btnNext.HoverImage = null;
            btnNext.Location = new Point(469, 15);
            btnNext.Margin = new Padding(0);
            btnNext.Name = "btnNext";
            btnNext.NormalImage = null;
            btnNext.PressColor = Color.FromArgb(72, 128, 255);
            btnNext.PressedImage = null;
            btnNext.Radius = 4;
            btnNext.ShowButtonBorder = true;
            btnNext.Size = new Size(74, 32);
            btnNext.TabIndex = 0;
            btnNext.Text = "下一步";
            btnNext.TextAlign = ContentAlignment.MiddleCenter;
            btnNext.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnNext.TextPadding = 0;
            btnNext.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            btnNext.Click += BtnNext_Click;
            // 
            // CtrChooseFile
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(gridFileList);
            Controls.Add(dSkinPanel2);
            Controls.Add(dSkinPanel1);
            Name = "CtrChooseFile";
            Padding = new Padding(15);
            Size = new Size(1049, 675);
            Load += CtrChooseFile_Load;
            dSkinPanel1.ResumeLayout(false);
            dSkinPanel1.PerformLayout();
            ((ISupportInitialize) gridFileList).EndInit();
            dSkinPanel2.ResumeLayout(false);
            dSkinPanel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
