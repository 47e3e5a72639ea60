namespace TorveRex.Pro.ProForm
{
    partial class FrmViewProject
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmViewProject));
            this.pnlViewProject = new DSkin.Controls.DSkinPanel();
            this.pnlRight = new DSkin.Controls.DSkinPanel();
            this.pnlResult = new DSkin.Controls.DSkinPanel();
            this.lstSearchFile = new TalreNex.Controls.NormalListBox();
            this.ctrNoResult1 = new LorroLin.Component.CtrNoResult();
            this.pnlButtonTop = new DSkin.Controls.DSkinPanel();
            this.btnHideHistory = new TalreNex.Controls.BlueButton();
            this.btnOpenXM = new TalreNex.Controls.WhiteBlueButton();
            this.btnAddXM = new TalreNex.Controls.BlueButton();
            this.userSearch1 = new TalreNex.Controls.UserSearch();
            this.pnlFile = new DSkin.Controls.DSkinPanel();
            this.chFile = new DSkin.Controls.ControlHost();
            this.pnlFileTop = new DSkin.Controls.DSkinPanel();
            this.lblTopWJJ = new DSkin.Controls.DSkinLabel();
            this.btnOpenPrj = new TalreNex.Controls.WhiteBlueButton();
            this.btnNewPrj = new TalreNex.Controls.BlueButton();
            this.pnlLeft = new DSkin.Controls.DSkinPanel();
            this.chTree = new DSkin.Controls.ControlHost();
            this.tvCommon = new TalreNex.Controls.FileTreeView();
            this.lstCommon = new TalreNex.Controls.NormalListBox();
            this.pnlClear = new DSkin.Controls.DSkinPanel();
            this.btnClearHistory = new TalreNex.Controls.WhiteGrayButton();
            this.picAdd = new DSkin.Controls.DSkinPictureBox();
            this.lblCY = new TalreNex.Controls.ContentLabel();
            this.pnlRecent = new DSkin.Controls.DSkinPanel();
            this.lblRecent = new TalreNex.Controls.ContentLabel();
            this.duiPictureBox1 = new DSkin.DirectUI.DuiPictureBox();
            this.tvMenuStrip = new DSkin.Controls.DSkinContextMenuStrip();
            this.mainPanel.SuspendLayout();
            this.pnlViewProject.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstSearchFile)).BeginInit();
            this.pnlButtonTop.SuspendLayout();
            this.pnlFile.SuspendLayout();
            this.pnlFileTop.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.chTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvCommon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstCommon)).BeginInit();
            this.pnlClear.SuspendLayout();
            this.pnlRecent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(1157, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.pnlViewProject);
            this.mainPanel.Size = new System.Drawing.Size(1157, 639);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlViewProject
            // 
            this.pnlViewProject.BackColor = System.Drawing.Color.Transparent;
            this.pnlViewProject.Controls.Add(this.pnlRight);
            this.pnlViewProject.Controls.Add(this.pnlFile);
            this.pnlViewProject.Controls.Add(this.pnlLeft);
            this.pnlViewProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlViewProject.Location = new System.Drawing.Point(0, 0);
            this.pnlViewProject.Name = "pnlViewProject";
            this.pnlViewProject.RightBottom = null;
            this.pnlViewProject.Size = new System.Drawing.Size(1157, 639);
            this.pnlViewProject.TabIndex = 0;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.Controls.Add(this.pnlResult);
            this.pnlRight.Controls.Add(this.ctrNoResult1);
            this.pnlRight.Controls.Add(this.pnlButtonTop);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(249, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.RightBottom = null;
            this.pnlRight.Size = new System.Drawing.Size(908, 639);
            this.pnlRight.TabIndex = 1;
            this.pnlRight.Text = "";
            // 
            // pnlResult
            // 
            this.pnlResult.BackColor = System.Drawing.Color.Transparent;
            this.pnlResult.Controls.Add(this.lstSearchFile);
            this.pnlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResult.Location = new System.Drawing.Point(0, 64);
            this.pnlResult.Name = "pnlResult";
            this.pnlResult.Padding = new System.Windows.Forms.Padding(10);
            this.pnlResult.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlResult.RightBottom")));
            this.pnlResult.Size = new System.Drawing.Size(908, 575);
            this.pnlResult.TabIndex = 2;
            this.pnlResult.Text = "";
            // 
            // lstSearchFile
            // 
            this.lstSearchFile.BackColor = System.Drawing.Color.Transparent;
            this.lstSearchFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSearchFile.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.lstSearchFile.DuiBackgroundRender.Radius = 4;
            this.lstSearchFile.Location = new System.Drawing.Point(10, 10);
            this.lstSearchFile.Margin = new System.Windows.Forms.Padding(0);
            this.lstSearchFile.Name = "lstSearchFile";
            this.lstSearchFile.ScrollBarWidth = 5;
            this.lstSearchFile.Size = new System.Drawing.Size(888, 555);
            this.lstSearchFile.TabIndex = 0;
            this.lstSearchFile.Text = "";
            this.lstSearchFile.Value = 0D;
            this.lstSearchFile.SizeChanged += new System.EventHandler(this.LstSearchFile_SizeChanged);
            // 
            // ctrNoResult1
            // 
            this.ctrNoResult1.BackColor = System.Drawing.Color.White;
            this.ctrNoResult1.BitmapCache = false;
            this.ctrNoResult1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrNoResult1.Location = new System.Drawing.Point(0, 64);
            this.ctrNoResult1.Margin = new System.Windows.Forms.Padding(4);
            this.ctrNoResult1.Name = "ctrNoResult1";
            this.ctrNoResult1.RightBottom = null;
            this.ctrNoResult1.Size = new System.Drawing.Size(908, 575);
            this.ctrNoResult1.TabIndex = 1;
            this.ctrNoResult1.Visible = false;
            // 
            // pnlButtonTop
            // 
            this.pnlButtonTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonTop.Borders.BottomColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.pnlButtonTop.Controls.Add(this.btnHideHistory);
            this.pnlButtonTop.Controls.Add(this.btnOpenXM);
            this.pnlButtonTop.Controls.Add(this.btnAddXM);
            this.pnlButtonTop.Controls.Add(this.userSearch1);
            this.pnlButtonTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonTop.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonTop.Name = "pnlButtonTop";
            this.pnlButtonTop.RightBottom = null;
            this.pnlButtonTop.Size = new System.Drawing.Size(908, 64);
            this.pnlButtonTop.TabIndex = 0;
            this.pnlButtonTop.Text = "";
            // 
            // btnHideHistory
            // 
            this.btnHideHistory.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnHideHistory.ButtonBorderWidth = 1;
            this.btnHideHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHideHistory.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnHideHistory.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnHideHistory.DuiBackgroundRender.Radius = 4;
            this.btnHideHistory.DuiBackgroundRender.RenderBorders = true;
            this.btnHideHistory.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnHideHistory.ForeColor = System.Drawing.Color.White;
            this.btnHideHistory.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnHideHistory.HoverImage = null;
            this.btnHideHistory.Location = new System.Drawing.Point(524, 15);
            this.btnHideHistory.Margin = new System.Windows.Forms.Padding(0);
            this.btnHideHistory.Name = "btnHideHistory";
            this.btnHideHistory.NormalImage = null;
            this.btnHideHistory.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnHideHistory.PressedImage = null;
            this.btnHideHistory.Radius = 4;
            this.btnHideHistory.ShowButtonBorder = true;
            this.btnHideHistory.Size = new System.Drawing.Size(89, 32);
            this.btnHideHistory.TabIndex = 0;
            this.btnHideHistory.Text = "";
            this.btnHideHistory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnHideHistory.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnHideHistory.TextPadding = 0;
            this.btnHideHistory.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnHideHistory.Visible = false;
            this.btnHideHistory.Click += new System.EventHandler(this.BtnHideHistory_Click);
            // 
            // btnOpenXM
            // 
            this.btnOpenXM.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOpenXM.ButtonBorderWidth = 1;
            this.btnOpenXM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenXM.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOpenXM.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOpenXM.DuiBackgroundRender.Radius = 4;
            this.btnOpenXM.DuiBackgroundRender.RenderBorders = true;
            this.btnOpenXM.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOpenXM.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOpenXM.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnOpenXM.HoverImage = null;
            this.btnOpenXM.Location = new System.Drawing.Point(808, 16);
            this.btnOpenXM.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenXM.Name = "btnOpenXM";
            this.btnOpenXM.NormalImage = null;
            this.btnOpenXM.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnOpenXM.PressedImage = null;
            this.btnOpenXM.Radius = 4;
            this.btnOpenXM.ShowButtonBorder = true;
            this.btnOpenXM.Size = new System.Drawing.Size(89, 32);
            this.btnOpenXM.TabIndex = 0;
            this.btnOpenXM.Text = "";
            this.btnOpenXM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenXM.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnOpenXM.TextPadding = 0;
            this.btnOpenXM.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnOpenXM.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnOpenPrj_MouseClick);
            // 
            // btnAddXM
            // 
            this.btnAddXM.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAddXM.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAddXM.ButtonBorderWidth = 1;
            this.btnAddXM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddXM.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddXM.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAddXM.DuiBackgroundRender.Radius = 4;
            this.btnAddXM.DuiBackgroundRender.RenderBorders = true;
            this.btnAddXM.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAddXM.ForeColor = System.Drawing.Color.White;
            this.btnAddXM.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnAddXM.HoverImage = null;
            this.btnAddXM.Location = new System.Drawing.Point(708, 16);
            this.btnAddXM.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddXM.Name = "btnAddXM";
            this.btnAddXM.NormalImage = null;
            this.btnAddXM.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnAddXM.PressedImage = null;
            this.btnAddXM.Radius = 4;
            this.btnAddXM.ShowButtonBorder = true;
            this.btnAddXM.Size = new System.Drawing.Size(89, 32);
            this.btnAddXM.TabIndex = 0;
            this.btnAddXM.Text = "新建文件";
            this.btnAddXM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddXM.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnAddXM.TextPadding = 0;
            this.btnAddXM.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnAddXM.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnNewPrj_MouseClick);
            // 
            // userSearch1
            // 
            this.userSearch1.BackColor = System.Drawing.Color.FromArgb(231, 241, 248);
            this.userSearch1.BitmapCache = false;
            this.userSearch1.Location = new System.Drawing.Point(16, 16);
            this.userSearch1.Margin = new System.Windows.Forms.Padding(0);
            this.userSearch1.Name = "userSearch1";
            this.userSearch1.RightBottom = null;
            this.userSearch1.Size = new System.Drawing.Size(434, 32);
            this.userSearch1.TabIndex = 0;
            this.userSearch1.WaterText = "";
            this.userSearch1.SearchClick += new System.EventHandler(this.UserSearch1_SearchClick);
            this.userSearch1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserSearch1_KeyDown);
            // 
            // pnlFile
            // 
            this.pnlFile.BackColor = System.Drawing.Color.Transparent;
            this.pnlFile.Controls.Add(this.chFile);
            this.pnlFile.Controls.Add(this.pnlFileTop);
            this.pnlFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFile.Location = new System.Drawing.Point(249, 0);
            this.pnlFile.Name = "pnlFile";
            this.pnlFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlFile.RightBottom")));
            this.pnlFile.Size = new System.Drawing.Size(908, 639);
            this.pnlFile.TabIndex = 1;
            this.pnlFile.Text = "";
            // 
            // chFile
            // 
            this.chFile.BackColor = System.Drawing.Color.White;
            this.chFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chFile.Location = new System.Drawing.Point(0, 64);
            this.chFile.Name = "chFile";
            this.chFile.Padding = new System.Windows.Forms.Padding(10);
            this.chFile.Size = new System.Drawing.Size(908, 575);
            this.chFile.TabIndex = 2;
            this.chFile.Text = "";
            this.chFile.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // pnlFileTop
            // 
            this.pnlFileTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlFileTop.Borders.BottomColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.pnlFileTop.Controls.Add(this.lblTopWJJ);
            this.pnlFileTop.Controls.Add(this.btnOpenPrj);
            this.pnlFileTop.Controls.Add(this.btnNewPrj);
            this.pnlFileTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFileTop.Location = new System.Drawing.Point(0, 0);
            this.pnlFileTop.Name = "pnlFileTop";
            this.pnlFileTop.RightBottom = null;
            this.pnlFileTop.Size = new System.Drawing.Size(908, 64);
            this.pnlFileTop.TabIndex = 1;
            this.pnlFileTop.Text = "";
            // 
            // lblTopWJJ
            // 
            this.lblTopWJJ.AutoSize = false;
            this.lblTopWJJ.Font = new System.Drawing.Font("", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblTopWJJ.Location = new System.Drawing.Point(16, 16);
            this.lblTopWJJ.Name = "lblTopWJJ";
            this.lblTopWJJ.Size = new System.Drawing.Size(95, 32);
            this.lblTopWJJ.TabIndex = 1;
            this.lblTopWJJ.Text = "";
            this.lblTopWJJ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOpenPrj
            // 
            this.btnOpenPrj.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOpenPrj.ButtonBorderWidth = 1;
            this.btnOpenPrj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenPrj.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOpenPrj.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOpenPrj.DuiBackgroundRender.Radius = 4;
            this.btnOpenPrj.DuiBackgroundRender.RenderBorders = true;
            this.btnOpenPrj.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOpenPrj.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOpenPrj.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnOpenPrj.HoverImage = null;
            this.btnOpenPrj.Location = new System.Drawing.Point(808, 16);
            this.btnOpenPrj.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenPrj.Name = "btnOpenPrj";
            this.btnOpenPrj.NormalImage = null;
            this.btnOpenPrj.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnOpenPrj.PressedImage = null;
            this.btnOpenPrj.Radius = 4;
            this.btnOpenPrj.ShowButtonBorder = true;
            this.btnOpenPrj.Size = new System.Drawing.Size(89, 32);
            this.btnOpenPrj.TabIndex = 0;
            this.btnOpenPrj.Text = "";
            this.btnOpenPrj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenPrj.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnOpenPrj.TextPadding = 0;
            this.btnOpenPrj.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnOpenPrj.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnOpenPrj_MouseClick);
            // 
            // btnNewPrj
            // 
            this.btnNewPrj.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnNewPrj.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnNewPrj.ButtonBorderWidth = 1;
            this.btnNewPrj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNewPrj.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNewPrj.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnNewPrj.DuiBackgroundRender.Radius = 4;
            this.btnNewPrj.DuiBackgroundRender.RenderBorders = true;
            this.btnNewPrj.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnNewPrj.ForeColor = System.Drawing.Color.White;
            this.btnNewPrj.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnNewPrj.HoverImage = null;
            this.btnNewPrj.Location = new System.Drawing.Point(708, 16);
            this.btnNewPrj.Margin = new System.Windows.Forms.Padding(0);
            this.btnNewPrj.Name = "btnNewPrj";
            this.btnNewPrj.NormalImage = null;
            this.btnNewPrj.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnNewPrj.PressedImage = null;
            this.btnNewPrj.Radius = 4;
            this.btnNewPrj.ShowButtonBorder = true;
            this.btnNewPrj.Size = new System.Drawing.Size(89, 32);
            this.btnNewPrj.TabIndex = 0;
            this.btnNewPrj.Text = "";
            this.btnNewPrj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewPrj.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnNewPrj.TextPadding = 0;
            this.btnNewPrj.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnNewPrj.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnNewPrj_MouseClick);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Borders.RightColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.pnlLeft.Controls.Add(this.chTree);
            this.pnlLeft.Controls.Add(this.pnlClear);
            this.pnlLeft.Controls.Add(this.picAdd);
            this.pnlLeft.Controls.Add(this.lblCY);
            this.pnlLeft.Controls.Add(this.pnlRecent);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(16);
            this.pnlLeft.RightBottom = null;
            this.pnlLeft.Size = new System.Drawing.Size(249, 639);
            this.pnlLeft.TabIndex = 0;
            this.pnlLeft.Text = "";
            // 
            // chTree
            // 
            this.chTree.BackColor = System.Drawing.Color.White;
            this.chTree.Controls.Add(this.tvCommon);
            this.chTree.Controls.Add(this.lstCommon);
            this.chTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chTree.Location = new System.Drawing.Point(16, 98);
            this.chTree.Name = "chTree";
            this.chTree.Size = new System.Drawing.Size(217, 479);
            this.chTree.TabIndex = 7;
            this.chTree.Text = "";
            this.chTree.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // tvCommon
            // 
            this.tvCommon.BackColor = System.Drawing.Color.White;
            this.tvCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCommon.DragEnterItemBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            this.tvCommon.ItemBackColorHover = System.Drawing.Color.FromArgb(243, 247, 255);
            this.tvCommon.ItemBorderColorHover = System.Drawing.Color.White;
            this.tvCommon.ItemSelectedBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            this.tvCommon.ItemSelectedBorderColor = System.Drawing.Color.White;
            this.tvCommon.Location = new System.Drawing.Point(0, 0);
            this.tvCommon.Margin = new System.Windows.Forms.Padding(0);
            this.tvCommon.Name = "tvCommon";
            this.tvCommon.Size = new System.Drawing.Size(217, 479);
            this.tvCommon.TabIndex = 6;
            this.tvCommon.SelectedNodeChanged += new System.EventHandler(this.TvCommon_SelectedNodeChanged);
            this.tvCommon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TvCommon_MouseDown);
            // 
            // lstCommon
            // 
            this.lstCommon.BackColor = System.Drawing.Color.Transparent;
            this.lstCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstCommon.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.lstCommon.DuiBackgroundRender.Radius = 4;
            this.lstCommon.DuiBackgroundRender.RenderBorders = true;
            this.lstCommon.Location = new System.Drawing.Point(0, 0);
            this.lstCommon.Margin = new System.Windows.Forms.Padding(0);
            this.lstCommon.Name = "lstCommon";
            this.lstCommon.ScrollBarWidth = 5;
            this.lstCommon.Size = new System.Drawing.Size(217, 479);
            this.lstCommon.TabIndex = 5;
            this.lstCommon.Text = "";
            this.lstCommon.Value = 0D;
            // 
            // pnlClear
            // 
            this.pnlClear.BackColor = System.Drawing.Color.Transparent;
            this.pnlClear.Controls.Add(this.btnClearHistory);
            this.pnlClear.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlClear.Location = new System.Drawing.Point(16, 577);
            this.pnlClear.Name = "pnlClear";
            this.pnlClear.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlClear.RightBottom")));
            this.pnlClear.Size = new System.Drawing.Size(217, 46);
            this.pnlClear.TabIndex = 4;
            this.pnlClear.Text = "";
            // 
            // btnClearHistory
            // 
            this.btnClearHistory.AutoSize = false;
            this.btnClearHistory.ButtonBorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.btnClearHistory.ButtonBorderWidth = 1;
            this.btnClearHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearHistory.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClearHistory.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.btnClearHistory.DuiBackgroundRender.Radius = 4;
            this.btnClearHistory.DuiBackgroundRender.RenderBorders = true;
            this.btnClearHistory.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnClearHistory.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnClearHistory.HoverColor = System.Drawing.Color.White;
            this.btnClearHistory.HoverImage = global::TorveRex.Pro.Properties.Resources.icon_Clean_Hover;
            this.btnClearHistory.Image = global::TorveRex.Pro.Properties.Resources.icon_Clean;
            this.btnClearHistory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearHistory.ImageOffset = new System.Drawing.Point(10, 0);
            this.btnClearHistory.ImageSize = new System.Drawing.Size(16, 16);
            this.btnClearHistory.Location = new System.Drawing.Point(25, 5);
            this.btnClearHistory.Margin = new System.Windows.Forms.Padding(0);
            this.btnClearHistory.Name = "btnClearHistory";
            this.btnClearHistory.NormalImage = null;
            this.btnClearHistory.PressColor = System.Drawing.Color.White;
            this.btnClearHistory.PressedImage = null;
            this.btnClearHistory.Radius = 4;
            this.btnClearHistory.ShowButtonBorder = true;
            this.btnClearHistory.Size = new System.Drawing.Size(167, 34);
            this.btnClearHistory.TabIndex = 0;
            this.btnClearHistory.Text = "";
            this.btnClearHistory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClearHistory.TextInnerPadding = new System.Windows.Forms.Padding(20, 6, 5, 5);
            this.btnClearHistory.TextPadding = 0;
            this.btnClearHistory.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnClearHistory.Click += new System.EventHandler(this.BtnClearHistory_Click);
            // 
            // picAdd
            // 
            this.picAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picAdd.Image = global::TorveRex.Pro.Properties.Resources.icon_AddSquare;
            this.picAdd.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.icon_AddSquare};
            this.picAdd.Location = new System.Drawing.Point(214, 74);
            this.picAdd.Name = "picAdd";
            this.picAdd.Size = new System.Drawing.Size(16, 16);
            this.picAdd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picAdd.TabIndex = 2;
            this.picAdd.Text = "";
            this.dSkinToolTip.SetToolTip(this.picAdd, "");
            this.picAdd.Click += new System.EventHandler(this.PicAdd_Click);
            this.picAdd.MouseEnter += new System.EventHandler(this.PicAdd_MouseEnter);
            this.picAdd.MouseLeave += new System.EventHandler(this.PicAdd_MouseLeave);
            // 
            // lblCY
            // 
            this.lblCY.AutoEllipsis = true;
            this.lblCY.AutoSize = false;
            this.lblCY.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCY.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCY.ForeColor = System.Drawing.Color.Black;
            this.lblCY.Location = new System.Drawing.Point(16, 64);
            this.lblCY.Margin = new System.Windows.Forms.Padding(0);
            this.lblCY.Name = "lblCY";
            this.lblCY.Size = new System.Drawing.Size(217, 34);
            this.lblCY.TabIndex = 1;
            this.lblCY.Text = "";
            this.lblCY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCY.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlRecent
            // 
            this.pnlRecent.BackColor = System.Drawing.Color.Transparent;
            this.pnlRecent.Borders.BottomColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.pnlRecent.Controls.Add(this.lblRecent);
            this.pnlRecent.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecent.Location = new System.Drawing.Point(16, 16);
            this.pnlRecent.Name = "pnlRecent";
            this.pnlRecent.RightBottom = null;
            this.pnlRecent.Size = new System.Drawing.Size(217, 48);
            this.pnlRecent.TabIndex = 0;
            this.pnlRecent.Text = "";
            // 
            // lblRecent
            // 
            this.lblRecent.AutoEllipsis = true;
            this.lblRecent.AutoSize = false;
            this.lblRecent.BackColor = System.Drawing.Color.FromArgb(217, 233, 244);
            this.lblRecent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRecent.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRecent.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.lblRecent.DuiBackgroundRender.Radius = 4;
            this.lblRecent.DuiBackgroundRender.RenderBorders = true;
            this.lblRecent.DUIControls.Add(this.duiPictureBox1);
            this.lblRecent.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRecent.ForeColor = System.Drawing.Color.Black;
            this.lblRecent.Location = new System.Drawing.Point(0, 0);
            this.lblRecent.Margin = new System.Windows.Forms.Padding(0);
            this.lblRecent.Name = "lblRecent";
            this.lblRecent.Size = new System.Drawing.Size(217, 32);
            this.lblRecent.TabIndex = 0;
            this.lblRecent.Text = "";
            this.lblRecent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRecent.TextInnerPadding = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.lblRecent.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblRecent.Click += new System.EventHandler(this.LblRecent_Click);
            // 
            // duiPictureBox1
            // 
            this.duiPictureBox1.AutoSize = false;
            this.duiPictureBox1.DesignModeCanMove = false;
            this.duiPictureBox1.DesignModeCanResize = false;
            this.duiPictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.duiPictureBox1.Font = new System.Drawing.Font("", 13.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiPictureBox1.Image = global::TorveRex.Pro.Properties.Resources.checkwait;
            this.duiPictureBox1.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.checkwait};
            this.duiPictureBox1.Location = new System.Drawing.Point(0, 0);
            this.duiPictureBox1.Name = "duiPictureBox1";
            this.duiPictureBox1.Size = new System.Drawing.Size(32, 32);
            this.duiPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // tvMenuStrip
            // 
            this.tvMenuStrip.Arrow = System.Drawing.Color.Black;
            this.tvMenuStrip.Back = System.Drawing.Color.White;
            this.tvMenuStrip.BackRadius = 4;
            this.tvMenuStrip.Base = System.Drawing.Color.FromArgb(105, 200, 254);
            this.tvMenuStrip.CheckedImage = null;
            this.tvMenuStrip.DropDownImageSeparator = System.Drawing.Color.FromArgb(197, 197, 197);
            this.tvMenuStrip.Fore = System.Drawing.Color.Black;
            this.tvMenuStrip.HoverFore = System.Drawing.Color.White;
            this.tvMenuStrip.ItemAnamorphosis = true;
            this.tvMenuStrip.ItemBorder = System.Drawing.Color.FromArgb(60, 148, 212);
            this.tvMenuStrip.ItemBorderShow = true;
            this.tvMenuStrip.ItemHover = System.Drawing.Color.FromArgb(60, 148, 212);
            this.tvMenuStrip.ItemPressed = System.Drawing.Color.FromArgb(60, 148, 212);
            this.tvMenuStrip.ItemRadius = 4;
            this.tvMenuStrip.ItemRadiusStyle = DSkin.Common.RoundStyle.All;
            this.tvMenuStrip.ItemSplitter = System.Drawing.Color.FromArgb(60, 148, 212);
            this.tvMenuStrip.Name = "tvMenuStrip";
            this.tvMenuStrip.RadiusStyle = DSkin.Common.RoundStyle.All;
            this.tvMenuStrip.Size = new System.Drawing.Size(61, 4);
            this.tvMenuStrip.SkinAllColor = true;
            this.tvMenuStrip.TitleAnamorphosis = true;
            this.tvMenuStrip.TitleColor = System.Drawing.Color.FromArgb(209, 228, 236);
            this.tvMenuStrip.TitleRadius = 4;
            this.tvMenuStrip.TitleRadiusStyle = DSkin.Common.RoundStyle.All;
            // 
            // FrmViewProject
            // 
            this.ClientSize = new System.Drawing.Size(1157, 687);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "FrmViewProject";
            this.Text = "";
            this.Controls.SetChildIndex(this.panTop, 0);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.mainPanel.ResumeLayout(false);
            this.pnlViewProject.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstSearchFile)).EndInit();
            this.pnlButtonTop.ResumeLayout(false);
            this.pnlButtonTop.PerformLayout();
            this.pnlFile.ResumeLayout(false);
            this.pnlFileTop.ResumeLayout(false);
            this.pnlFileTop.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.chTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvCommon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstCommon)).EndInit();
            this.pnlClear.ResumeLayout(false);
            this.pnlRecent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DSkin.Controls.DSkinPanel pnlRight;
        private DSkin.Controls.DSkinPanel pnlLeft;
        private DSkin.Controls.DSkinPanel pnlRecent;
        private DSkin.DirectUI.DuiPictureBox duiPictureBox1;
        private DSkin.Controls.DSkinPanel pnlButtonTop;
        private TalreNex.Controls.WhiteBlueButton btnOpenXM;
        private TalreNex.Controls.BlueButton btnAddXM;
        private TalreNex.Controls.UserSearch userSearch1;
        private DSkin.Controls.DSkinPictureBox picAdd;
        private TalreNex.Controls.ContentLabel lblCY;
        private TalreNex.Controls.ContentLabel lblRecent;
        private LorroLin.Component.CtrNoResult ctrNoResult1;
        private DSkin.Controls.DSkinPanel pnlResult;
        private DSkin.Controls.DSkinPanel pnlClear;
        private TalreNex.Controls.WhiteGrayButton btnClearHistory;
        private TalreNex.Controls.NormalListBox lstSearchFile;
        private DSkin.Controls.DSkinPanel pnlFile;
        private TalreNex.Controls.NormalListBox lstCommon;
        private TalreNex.Controls.FileTreeView tvCommon;
        private DSkin.Controls.DSkinPanel pnlFileTop;
        private DSkin.Controls.DSkinLabel lblTopWJJ;
        private TalreNex.Controls.WhiteBlueButton btnOpenPrj;
        private TalreNex.Controls.BlueButton btnNewPrj;
        private DSkin.Controls.ControlHost chTree;
        private DSkin.Controls.ControlHost chFile;
        private DSkin.Controls.DSkinContextMenuStrip tvMenuStrip;
        private DSkin.Controls.DSkinPanel pnlViewProject;
        private TalreNex.Controls.BlueButton btnHideHistory;
    }
}
