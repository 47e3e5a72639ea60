/*
 * Implements a dialog where the user picks a package file (*.ntbf or *.nitbf), passes it through a
 * module-state check, and lists the packages it contains in a two-column grid. ShowLoad builds the
 * columns. Load and FormClosing show and hide the home form's mask layer. btnBrowser_Click gets
 * the path through _common, verifies the file exists, applies the module gate and calls
 * LoadCBInfo. LoadCBInfo extracts the file into a fresh temp folder, rewrites each package name
 * with its fee, binds the table and saves the file's outer info to XML.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Helper;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Pro.Properties;

namespace TorveRex.Pro
{
    public class MNCBToolForm : BaseForm
    {
        /// <summary>
        /// Supplies OpenFileDialogMock, which btnBrowser_Click uses to show the dialog. The
        /// one-argument constructor stores the caller's object here after InitializeComponent runs.
        /// </summary>
        protected TorveRex.Bizlogic.Common.ICommonable _common;

        private System.ComponentModel.IContainer components;

        public MNCBToolForm(TorveRex.Bizlogic.Common.ICommonable common)
        {
            this._common = new BaseForm();
            this.InitializeComponent();
            this._common = common;
        }

        /// <summary>
        /// Column widths are locked after InitGridColumns so the user cannot resize away from the
        /// widths set there.
        /// </summary>
        public override void ShowLoad()
        {
            this.InitGridColumns();
            gridCBInfo.ColumnWidthCanChange = false;
        }
        public MNCBToolForm()
        {
            this._common = new BaseForm();
            this.InitializeComponent();
        }
        /// <summary>
        /// Paired with MNCBToolForm_FormClosing, which hides the same mask layer.
        /// </summary>
        private void MNCBToolForm_Load(object sender, EventArgs e)
        {
            base.frmHomeBase.ShowMaskLayer();
        }

        //选择文件
        public virtual void btnBrowser_Click(object sender, EventArgs e)
        {
            OpenFileDialogEx openDialog = new OpenFileDialogEx();
            openDialog.Multiselect = false;
            openDialog.Title = "选择文件";
            openDialog.Filter = "选择文件" + base.TBContext.BasicDB.GetAllFileFilter(new string[]{"*.ntbf", "*.nitbf"}, true, "");
            openDialog = this._common.OpenFileDialogMock(openDialog, null);
            // An empty FileName means no file was chosen, so the textbox and grid are left as they
            // were.
            if (openDialog.FileName == "")
            {
                return;
            }
            this.txtSelectFile.Text = System.IO.Path.GetFileName(openDialog.FileName);
            // Text shows only the file name, while Tag keeps the full path that LoadCBInfo later
            // reads.
            this.txtSelectFile.Tag = openDialog.FileName;
            if (!System.IO.File.Exists(this.txtSelectFile.Tag.ToString()))
            {
                MsgBox.ShowInformation("工具包不存在：" + System.IO.Path.GetDirectoryName(this.txtSelectFile.Tag.ToString()));
                return;
            }
            // NeedCheck proceeds only if CheckCanUse passes, and UnLegal stops with a message. Any
            // other state goes straight to LoadCBInfo.
            TorveRex.Bizlogic.Helper.ModuleHelper.ChildAppInfo appState = TorveRex.Bizlogic.Helper.ModuleHelper.GetAppState("B3B91393CF724b22BBF30C9DE2E9FC92", base.TBContext);
            switch (appState.ChildAppState)
            {
                case TorveRex.Bizlogic.Helper.ModuleHelper.ChildAppState.NeedCheck:
                {
                    if (!this.CheckCanUse(openDialog.FileName))
                    {
                        return;
                    }
                    break;
                }
                case TorveRex.Bizlogic.Helper.ModuleHelper.ChildAppState.UnLegal:
                {
                    MsgBox.ShowInformation("该模块已被禁用，如有问题，请联系项目经理");
                    return;
                }
            }
            this.LoadCBInfo();
        }

        /// <summary>
        /// Builds login parameters for the chosen file, sets the application Guid from the same key
        /// used in btnBrowser_Click, and returns the home form's CheckUserType verdict.
        /// </summary>
        public virtual bool CheckCanUse(string FilePath)
        {
            LoginParams loginParam = base.TBContext.CheckBSManage.GetLoginParams(false, FilePath, "");
            loginParam.ApplicationGuid = TorveRex.Bizlogic.Helper.ModuleHelper.GetApplicationGuid("B3B91393CF724b22BBF30C9DE2E9FC92");
            return base.frmHomeBase.CheckUserType(loginParam);
        }

        private void InitGridColumns()
        {
            this.gridCBInfo.Columns.Clear();
            this.gridCBInfo.Columns.Add(new DSkinGridListColumn()
            {
                Name = "标包号", 
                EnabledOrder = false, 
                DockStyle = DockStyle.Left, 
                DataPropertyName = "标包号"
            });
            this.gridCBInfo.Columns.Add(new DSkinGridListColumn()
            {
                Name = "标包名称", 
                EnabledOrder = false, 
                DockStyle = DockStyle.Left, 
                DataPropertyName = "标包名称"
            });
            // Gives column 0 the value 30 and column 1 the value 70.
            TorveRex.Bizlogic.ComFunction.SetGridListColumnsWidth(this.gridCBInfo, new System.Collections.Generic.Dictionary<int, int>() { { 0, 30 }, { 1, 70 } });
            foreach (DSkinGridListColumn col in this.gridCBInfo.Columns)
            {
                col.Item.TextAlign = ContentAlignment.MiddleLeft;
                col.Item.TextInnerPadding = new Padding(5, 0, 5, 0);
            }            
        }
        protected void LoadCBInfo()
        {
            string strTemPath = System.Windows.Forms.Application.StartupPath;
            string tempPath = "\\TempDir";
            TBFileInfo tbFileInfo = null;
            Guid processId = Guid.NewGuid();
            // A new Guid on every call makes each load extract into its own folder: StartupPath +
            // "\TempDir" followed directly by the Guid text.
            tbFileInfo = new TBFileInfo(strTemPath + tempPath + processId.ToString());
            tbFileInfo.InitTBInfo(this.txtSelectFile.Tag.ToString());
            DataTable dataTable = tbFileInfo.KbInfor;
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Appends the fee in full-width parentheses when it is not blank. For example,
                // name "A" with fee "500" becomes "A（500）". A fee of "" or only spaces leaves the
                // name unchanged.
                string cbinfo = dataTable.Rows[i]["标包名称"].ToString() + (!string.IsNullOrEmpty(dataTable.Rows[i]["专家评审费"].ToString().Trim()) ? "（" + dataTable.Rows[i]["专家评审费"].ToString() + "）" : "");
                dataTable.Rows[i]["标包名称"] = cbinfo;
            }
            // An empty table is still bound so the grid is cleared, but styling, tooltips and the
            // XML save are skipped.
            if (dataTable.Rows.Count == 0)
            {
                MsgBox.ShowInformation("该文件没有标包信息，请确认");
                this.gridCBInfo.DataSource = dataTable;
                return;
            }
            this.gridCBInfo.DataSource = dataTable;
            // Padding is set after binding because the row and cell controls only exist once
            // DataSource is assigned.
            foreach (DSkinGridListRow row in this.gridCBInfo.Rows)
            {
                foreach (DSkinGridListCell cell in row.Cells)
                {
                    ((DuiLabel)cell.CellControl).TextInnerPadding = new Padding(5, 0, 5, 0);
                }
            }
            ComFunction.SetGridListToolTip(gridCBInfo);
            // Uses the same tbFileInfo that filled the grid and writes its outer info under
            // "MNToolCBInfo" to "MNToolCBInfo.xml".
            SimulateDecrypt decrypt = new TorveRex.Bizlogic.Common.SimulateDecrypt();
            decrypt.InitAndSaveOuterInfo(tbFileInfo, "MNToolCBInfo", "MNToolCBInfo.xml");
        }
        private void MNCBToolForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            base.frmHomeBase.HideMaskLayer();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the header, file picker and grid panel, then wires the browse click, Load and
        /// FormClosing handlers. Paging is off (EnablePage false), so the page buttons are styled
        /// but not used.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MNCBToolForm));
            this.lblStar = new HeaderLabel();
            this.lblHSelectFile = new HeaderLabel();
            this.btnBrowser = new BlueButton();
            this.txtSelectFile = new NormalTextBox();
            this.picBSInfo = new DSkinPictureBox();
            this.lblBiaoShuInfo = new DSkinLabel();
            this.pnlContent = new DSkinPanel();
            this.lblHeader = new HeaderLabel();
            this.gridCBInfo = new NormalGridList();
            this.mainPanel.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((ISupportInitialize)this.gridCBInfo).BeginInit();
            base.SuspendLayout();
            this.panTop.Size = new Size(962, 48);
            this.mainPanel.Borders.BottomColor = Color.FromArgb(214, 214, 214);
            this.mainPanel.Borders.LeftColor = Color.FromArgb(214, 214, 214);
            this.mainPanel.Borders.RightColor = Color.FromArgb(214, 214, 214);
            this.mainPanel.Controls.Add(this.lblHeader);
            this.mainPanel.Controls.Add(this.picBSInfo);
            this.mainPanel.Controls.Add(this.lblBiaoShuInfo);
            this.mainPanel.Controls.Add(this.txtSelectFile);
            this.mainPanel.Controls.Add(this.btnBrowser);
            this.mainPanel.Controls.Add(this.lblStar);
            this.mainPanel.Controls.Add(this.lblHSelectFile);
            this.mainPanel.Controls.Add(this.pnlContent);
            this.mainPanel.Size = new Size(962, 502);
            this.maxBox.BackgroundImage = (Image)componentResourceManager.GetObject("maxBox.BackgroundImage");
            this.lblStar.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblStar.ForeColor = Color.Red;
            this.lblStar.Location = new Point(241, 106);
            this.lblStar.Margin = new Padding(0);
            this.lblStar.Name = "lblStar";
            this.lblStar.Size = new Size(12, 21);
            this.lblStar.TabIndex = 32;
            this.lblStar.Text = "*";
            this.lblStar.TextAlign = ContentAlignment.MiddleLeft;
            this.lblStar.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblHSelectFile.Font = new Font("微软雅黑", 15f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblHSelectFile.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblHSelectFile.Location = new Point(119, 105);
            this.lblHSelectFile.Margin = new Padding(0);
            this.lblHSelectFile.Name = "lblHSelectFile";
            this.lblHSelectFile.Size = new Size(129, 22);
            this.lblHSelectFile.TabIndex = 30;
            this.lblHSelectFile.Text = "选择标包文件：";
            this.lblHSelectFile.TextAlign = ContentAlignment.MiddleRight;
            this.lblHSelectFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnBrowser.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnBrowser.ButtonBorderWidth = 1;
            this.btnBrowser.Cursor = Cursors.Hand;
            this.btnBrowser.DialogResult = DialogResult.None;
            this.btnBrowser.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnBrowser.DuiBackgroundRender.Radius = 4;
            this.btnBrowser.DuiBackgroundRender.RenderBorders = true;
            this.btnBrowser.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnBrowser.ForeColor = Color.White;
            this.btnBrowser.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnBrowser.HoverImage = null;
            this.btnBrowser.Location = new Point(779, 100);
            this.btnBrowser.Margin = new Padding(0);
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.NormalImage = null;
            this.btnBrowser.PressColor = Color.FromArgb(72, 128, 255);
            this.btnBrowser.PressedImage = null;
            this.btnBrowser.Radius = 4;
            this.btnBrowser.ShowButtonBorder = true;
            this.btnBrowser.Size = new Size(60, 32);
            this.btnBrowser.TabIndex = 33;
            this.btnBrowser.Text = "浏览";
            this.btnBrowser.TextAlign = ContentAlignment.MiddleCenter;
            this.btnBrowser.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnBrowser.TextPadding = 0;
            this.btnBrowser.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnBrowser.Click += new EventHandler(this.btnBrowser_Click);
            this.txtSelectFile.BackColor = Color.White;
            this.txtSelectFile.BitmapCache = false;
            this.txtSelectFile.Enabled = false;
            this.txtSelectFile.Location = new Point(262, 100);
            this.txtSelectFile.Margin = new Padding(0);
            this.txtSelectFile.Name = "txtSelectFile";
            this.txtSelectFile.PasswordChar = '\0';
            this.txtSelectFile.RightBottom = (Image)componentResourceManager.GetObject("txtSelectFile.RightBottom");
            this.txtSelectFile.Size = new Size(510, 32);
            this.txtSelectFile.TabIndex = 34;
            this.txtSelectFile.WateText = "请选择标包文件";
            this.picBSInfo.BackgroundImage = Resources.img_icon_bsxx;
            this.picBSInfo.BackgroundImageLayout = ImageLayout.Center;
            this.picBSInfo.Image = null;
            this.picBSInfo.Images = null;
            this.picBSInfo.Location = new Point(436, 166);
            this.picBSInfo.Name = "picBSInfo";
            this.picBSInfo.Size = new Size(24, 28);
            this.picBSInfo.TabIndex = 37;
            this.lblBiaoShuInfo.Font = new Font("微软雅黑", 15f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblBiaoShuInfo.Location = new Point(460, 170);
            this.lblBiaoShuInfo.Name = "lblBiaoShuInfo";
            this.lblBiaoShuInfo.Size = new Size(67, 22);
            this.lblBiaoShuInfo.TabIndex = 36;
            this.lblBiaoShuInfo.Text = "标书信息";
            this.lblBiaoShuInfo.TextAlign = ContentAlignment.MiddleCenter;
            this.pnlContent.BackColor = Color.Transparent;
            this.pnlContent.Borders.AllWidth = 0;
            this.pnlContent.Borders.BottomWidth = 0;
            this.pnlContent.Borders.LeftWidth = 0;
            this.pnlContent.Borders.RightWidth = 0;
            this.pnlContent.Borders.TopWidth = 0;
            this.pnlContent.Controls.Add(this.gridCBInfo);
            this.pnlContent.DuiBackgroundRender.BorderColor = Color.Empty;
            this.pnlContent.DuiBackgroundRender.BorderWidth = 0;
            this.pnlContent.Location = new Point(115, 208);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new Padding(5);
            this.pnlContent.RightBottom = null;
            this.pnlContent.Size = new Size(732, 212);
            this.pnlContent.TabIndex = 38;
            this.pnlContent.Text = "pnlContent";
            this.lblHeader.Font = new Font("微软雅黑", 20f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblHeader.ForeColor = Color.FromArgb(29, 31, 36);
            this.lblHeader.Location = new Point(436, 45);
            this.lblHeader.Margin = new Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(90, 29);
            this.lblHeader.TabIndex = 39;
            this.lblHeader.Text = "清标工具";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHeader.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridCBInfo.BackPageButton.AdaptImage = true;
            this.gridCBInfo.BackPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.gridCBInfo.BackPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            this.gridCBInfo.BackPageButton.Cursor = Cursors.Hand;
            this.gridCBInfo.BackPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.gridCBInfo.BackPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.gridCBInfo.BackPageButton.Location = new Point(566, 4);
            this.gridCBInfo.BackPageButton.Name = "上一页";
            this.gridCBInfo.BackPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.gridCBInfo.BackPageButton.Radius = 0;
            this.gridCBInfo.BackPageButton.Size = new Size(50, 24);
            this.gridCBInfo.BackPageButton.Text = "上一页";
            this.gridCBInfo.BackPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.gridCBInfo.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridCBInfo.Borders.AllWidth = 0;
            this.gridCBInfo.Borders.BottomWidth = 0;
            this.gridCBInfo.Borders.LeftWidth = 0;
            this.gridCBInfo.Borders.RightWidth = 0;
            this.gridCBInfo.Borders.TopWidth = 0;
            this.gridCBInfo.ColumnHeight = 42;
            this.gridCBInfo.Dock = DockStyle.Fill;
            this.gridCBInfo.DoubleItemsBackColor = Color.Transparent;
            this.gridCBInfo.DuiBackgroundRender.BorderColor = Color.FromArgb(218, 222, 226);
            this.gridCBInfo.DuiBackgroundRender.Radius = 4;
            this.gridCBInfo.DuiBackgroundRender.RenderBorders = true;
            this.gridCBInfo.EnabledOrder = true;
            this.gridCBInfo.EnablePage = false;
            this.gridCBInfo.FirstPageButton.AdaptImage = true;
            this.gridCBInfo.FirstPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.gridCBInfo.FirstPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            this.gridCBInfo.FirstPageButton.Cursor = Cursors.Hand;
            this.gridCBInfo.FirstPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.gridCBInfo.FirstPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.gridCBInfo.FirstPageButton.Location = new Point(518, 4);
            this.gridCBInfo.FirstPageButton.Name = "首页";
            this.gridCBInfo.FirstPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.gridCBInfo.FirstPageButton.Radius = 0;
            this.gridCBInfo.FirstPageButton.Size = new Size(44, 24);
            this.gridCBInfo.FirstPageButton.Text = "首页";
            this.gridCBInfo.FirstPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.gridCBInfo.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridCBInfo.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.gridCBInfo.ForeColor = Color.FromArgb(102, 102, 102);
            this.gridCBInfo.GoPageButton.AdaptImage = true;
            this.gridCBInfo.GoPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.gridCBInfo.GoPageButton.ButtonBorderColor = Color.FromArgb(30, 0, 0, 0);
            this.gridCBInfo.GoPageButton.Cursor = Cursors.Hand;
            this.gridCBInfo.GoPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.gridCBInfo.GoPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.gridCBInfo.GoPageButton.Location = new Point(290, 4);
            this.gridCBInfo.GoPageButton.Name = "跳转";
            this.gridCBInfo.GoPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.gridCBInfo.GoPageButton.Radius = 0;
            this.gridCBInfo.GoPageButton.Size = new Size(44, 24);
            this.gridCBInfo.GoPageButton.Text = "跳转";
            this.gridCBInfo.GoPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.gridCBInfo.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridCBInfo.GridLineColor = Color.FromArgb(230, 230, 230);
            this.gridCBInfo.HeaderFont = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.gridCBInfo.HeaderForeColor = Color.Gray;
            this.gridCBInfo.HoverItemsBackColor = Color.Empty;
            this.gridCBInfo.HScrollBar.AutoSize = false;
            this.gridCBInfo.HScrollBar.BackColor = Color.Transparent;
            this.gridCBInfo.HScrollBar.Fillet = true;
            this.gridCBInfo.HScrollBar.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.gridCBInfo.HScrollBar.Location = new Point(0, 56);
            this.gridCBInfo.HScrollBar.Name = "";
            this.gridCBInfo.HScrollBar.Orientation = Orientation.Horizontal;
            this.gridCBInfo.HScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
            this.gridCBInfo.HScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
            this.gridCBInfo.HScrollBar.ScrollBarPartitionWidth = new Padding(5);
            this.gridCBInfo.HScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
            this.gridCBInfo.HScrollBar.Size = new Size(722, 8);
            this.gridCBInfo.HScrollBar.Visible = false;
            this.gridCBInfo.LastPageButton.AdaptImage = true;
            this.gridCBInfo.LastPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.gridCBInfo.LastPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            this.gridCBInfo.LastPageButton.Cursor = Cursors.Hand;
            this.gridCBInfo.LastPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.gridCBInfo.LastPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.gridCBInfo.LastPageButton.Location = new Point(674, 4);
            this.gridCBInfo.LastPageButton.Name = "末页";
            this.gridCBInfo.LastPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.gridCBInfo.LastPageButton.Radius = 0;
            this.gridCBInfo.LastPageButton.Size = new Size(44, 24);
            this.gridCBInfo.LastPageButton.Text = "末页";
            this.gridCBInfo.LastPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.gridCBInfo.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridCBInfo.Location = new Point(5, 5);
            this.gridCBInfo.Margin = new Padding(0);
            this.gridCBInfo.Name = "dSkinGridList1";
            this.gridCBInfo.NextPageButton.AdaptImage = true;
            this.gridCBInfo.NextPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.gridCBInfo.NextPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            this.gridCBInfo.NextPageButton.Cursor = Cursors.Hand;
            this.gridCBInfo.NextPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.gridCBInfo.NextPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.gridCBInfo.NextPageButton.Location = new Point(620, 4);
            this.gridCBInfo.NextPageButton.Name = "下一页";
            this.gridCBInfo.NextPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.gridCBInfo.NextPageButton.Radius = 0;
            this.gridCBInfo.NextPageButton.Size = new Size(50, 24);
            this.gridCBInfo.NextPageButton.Text = "下一页";
            this.gridCBInfo.NextPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.gridCBInfo.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridCBInfo.RowHeight = 40;
            this.gridCBInfo.SelectedItem = null;
            this.gridCBInfo.SelectedItemsBackColor = Color.Empty;
            this.gridCBInfo.Size = new Size(722, 202);
            this.gridCBInfo.TabIndex = 0;
            this.gridCBInfo.VScrollBar.AutoSize = false;
            this.gridCBInfo.VScrollBar.BackColor = Color.Transparent;
            this.gridCBInfo.VScrollBar.BitmapCache = true;
            this.gridCBInfo.VScrollBar.Fillet = true;
            this.gridCBInfo.VScrollBar.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.gridCBInfo.VScrollBar.LargeChange = 1000;
            this.gridCBInfo.VScrollBar.Location = new Point(713, 1);
            this.gridCBInfo.VScrollBar.Margin = new Padding(1);
            this.gridCBInfo.VScrollBar.Maximum = 10000;
            this.gridCBInfo.VScrollBar.Name = "";
            this.gridCBInfo.VScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
            this.gridCBInfo.VScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
            this.gridCBInfo.VScrollBar.ScrollBarPartitionWidth = new Padding(5);
            this.gridCBInfo.VScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
            this.gridCBInfo.VScrollBar.ShowArrow = false;
            this.gridCBInfo.VScrollBar.Size = new Size(8, 175);
            this.gridCBInfo.VScrollBar.SmallChange = 500;
            this.gridCBInfo.VScrollBar.Visible = false;
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(962, 550);
            this.CloseBox.Size = new Size(45, 45);
            base.DoubleClickMaximized = false;
            base.Name = "MNCBToolForm";
            this.ShadowColor = Color.Gray;
            base.ShowMaxButton = false;
            base.ShowMinButton = false;
            this.Text = "清标工具";
            base.FormClosing += new FormClosingEventHandler(this.MNCBToolForm_FormClosing);
            base.Load += new EventHandler(this.MNCBToolForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            ((ISupportInitialize)this.gridCBInfo).EndInit();
            base.ResumeLayout(false);
        }

        private HeaderLabel lblStar;
        private HeaderLabel lblHSelectFile;
        private BlueButton btnBrowser;
        /// <summary>
        /// Protected, so derived forms can read the selected path from Tag.
        /// </summary>
        protected NormalTextBox txtSelectFile;
        private DSkinPictureBox picBSInfo;
        private DSkinLabel lblBiaoShuInfo;
        private DSkinPanel pnlContent;
        private HeaderLabel lblHeader;
        /// <summary>
        /// Protected for derived forms. Its columns are rebuilt by InitGridColumns, and its data is
        /// replaced on each LoadCBInfo.
        /// </summary>
        protected NormalGridList gridCBInfo;
    }
}
