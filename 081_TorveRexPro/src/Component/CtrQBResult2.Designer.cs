namespace TorveRex.Pro.Component
{
    partial class CtrQBResult2
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DSkin.Controls.BlendColor blendColor1 = new DSkin.Controls.BlendColor();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrQBResult2));
            this.MainHomeGradientBrush = new DSkin.Controls.DSkinLinearGradientBrush();
            this.pelQBResult = new DSkin.Controls.DSkinPanel();
            this.pelRight = new DSkin.Controls.DSkinPanel();
            this.ResultTabControl = new DSkin.Controls.DSkinTabControl();
            this.WJJYTabPage = new DSkin.Controls.DSkinTabPage();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.pnlTop1 = new DSkin.Controls.DSkinPanel();
            this.btnOptimize = new TalreNex.Controls.WhiteBlueButton();
            this.pnlPics1 = new DSkin.Controls.DSkinPanel();
            this.dSkinPictureBox8 = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel8 = new TalreNex.Controls.ContentLabel();
            this.dSkinPictureBox9 = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel9 = new TalreNex.Controls.ContentLabel();
            this.dSkinPictureBox10 = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel10 = new TalreNex.Controls.ContentLabel();
            this.pnlPicLine = new DSkin.Controls.DSkinPanel();
            this.dSkinLabel2 = new DSkin.Controls.DSkinLabel();
            this.pnlOptimizePics = new DSkin.Controls.DSkinPanel();
            this.dSkinPictureBox4 = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel4 = new TalreNex.Controls.ContentLabel();
            this.dSkinPictureBox6 = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel6 = new TalreNex.Controls.ContentLabel();
            this.pnlPics = new DSkin.Controls.DSkinPanel();
            this.dSkinPictureBox3 = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel3 = new TalreNex.Controls.ContentLabel();
            this.dSkinPictureBox2 = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel2 = new TalreNex.Controls.ContentLabel();
            this.dSkinPictureBox1 = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.pnlTop = new DSkin.Controls.DSkinPanel();
            this.panShadow = new DSkin.Controls.DSkinPanel();
            this.btnExport = new DSkin.Controls.DSkinButton();
            this.lblCheckInfo = new DSkin.Controls.DSkinLabel();
            this.picSearch = new System.Windows.Forms.PictureBox();
            this.lblFinish = new System.Windows.Forms.Label();
            this.pelLeft = new DSkin.Controls.DSkinPanel();
            this.BSJCTreeView = new DSkin.Controls.DSkinTreeView();
            this.pelQBResult.SuspendLayout();
            this.pelRight.SuspendLayout();
            this.ResultTabControl.SuspendLayout();
            this.WJJYTabPage.SuspendLayout();
            this.pnlTop1.SuspendLayout();
            this.pnlPics1.SuspendLayout();
            this.pnlPicLine.SuspendLayout();
            this.pnlOptimizePics.SuspendLayout();
            this.pnlPics.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSearch)).BeginInit();
            this.pelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BSJCTreeView)).BeginInit();
            this.SuspendLayout();
            // 
            // MainHomeGradientBrush
            // 
            blendColor1.Color = System.Drawing.Color.White;
            blendColor1.Position = 1F;
            this.MainHomeGradientBrush.Colors.AddRange(new DSkin.Controls.BlendColor[] { blendColor1 });
            this.MainHomeGradientBrush.GammaCorrection = false;
            this.MainHomeGradientBrush.Width = 100;
            this.MainHomeGradientBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
            // 
            // pelQBResult
            // 
            this.pelQBResult.BackColor = System.Drawing.Color.White;
            this.pelQBResult.Controls.Add(this.pelRight);
            this.pelQBResult.Controls.Add(this.pelLeft);
            this.pelQBResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pelQBResult.Location = new System.Drawing.Point(0, 0);
            this.pelQBResult.Margin = new System.Windows.Forms.Padding(0);
            this.pelQBResult.Name = "pelQBResult";
            this.pelQBResult.RightBottom = ((System.Drawing.Image)(resources.GetObject("pelQBResult.RightBottom")));
            this.pelQBResult.Size = new System.Drawing.Size(1280, 625);
            this.pelQBResult.TabIndex = 1;
            // 
            // pelRight
            // 
            this.pelRight.BackColor = System.Drawing.Color.Transparent;
            this.pelRight.Controls.Add(this.ResultTabControl);
            this.pelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pelRight.Location = new System.Drawing.Point(218, 0);
            this.pelRight.Margin = new System.Windows.Forms.Padding(0);
            this.pelRight.Name = "pelRight";
            this.pelRight.RightBottom = ((System.Drawing.Image)(resources.GetObject("pelRight.RightBottom")));
            this.pelRight.Size = new System.Drawing.Size(1062, 625);
            this.pelRight.TabIndex = 104;
            this.pelRight.Text = "dSkinPanel2";
            // 
            // ResultTabControl
            // 
            this.ResultTabControl.BitmapCache = false;
            this.ResultTabControl.Controls.Add(this.WJJYTabPage);
            this.ResultTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultTabControl.HoverBackColors = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(224, 224, 224) };
            this.ResultTabControl.ItemBackgroundImage = null;
            this.ResultTabControl.ItemBackgroundImageHover = null;
            this.ResultTabControl.ItemBackgroundImageSelected = null;
            this.ResultTabControl.ItemSize = new System.Drawing.Size(1, 1);
            this.ResultTabControl.Location = new System.Drawing.Point(0, 0);
            this.ResultTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.ResultTabControl.Name = "ResultTabControl";
            this.ResultTabControl.NormalBackColors = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(100, 128, 128, 128) };
            this.ResultTabControl.Padding = new System.Drawing.Point(0, 0);
            this.ResultTabControl.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.ResultTabControl.SelectedBackColors = new System.Drawing.Color[] { System.Drawing.Color.White };
            this.ResultTabControl.SelectedBottomLineColor = System.Drawing.Color.White;
            this.ResultTabControl.SelectedBottomLineHeight = 2u;
            this.ResultTabControl.Size = new System.Drawing.Size(1062, 625);
            this.ResultTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.ResultTabControl.TabIndex = 0;
            this.ResultTabControl.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.ResultTabControl.UpdownBtnArrowPressColor = System.Drawing.Color.Gray;
            this.ResultTabControl.UpdownBtnBackColor = System.Drawing.Color.White;
            this.ResultTabControl.UpdownBtnBorderColor = System.Drawing.Color.Black;
            // 
            // WJJYTabPage
            // 
            this.WJJYTabPage.BackColor = System.Drawing.Color.Transparent;
            this.WJJYTabPage.Controls.Add(this.dSkinPanel2);
            this.WJJYTabPage.Controls.Add(this.pnlTop1);
            this.WJJYTabPage.Controls.Add(this.pnlPicLine);
            this.WJJYTabPage.Controls.Add(this.pnlTop);
            this.WJJYTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WJJYTabPage.Location = new System.Drawing.Point(0, 1);
            this.WJJYTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.WJJYTabPage.Name = "WJJYTabPage";
            this.WJJYTabPage.Size = new System.Drawing.Size(1062, 624);
            this.WJJYTabPage.TabIndex = 0;
            this.WJJYTabPage.TabItemImage = null;
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.AutoScroll = true;
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel2.Location = new System.Drawing.Point(0, 190);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(1062, 434);
            this.dSkinPanel2.TabIndex = 2;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // pnlTop1
            // 
            this.pnlTop1.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop1.Controls.Add(this.btnOptimize);
            this.pnlTop1.Controls.Add(this.pnlPics1);
            this.pnlTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop1.Location = new System.Drawing.Point(0, 143);
            this.pnlTop1.Name = "pnlTop1";
            this.pnlTop1.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTop1.RightBottom")));
            this.pnlTop1.Size = new System.Drawing.Size(1062, 47);
            this.pnlTop1.TabIndex = 2;
            this.pnlTop1.Text = "dSkinPanel1";
            // 
            // btnOptimize
            // 
            this.btnOptimize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnOptimize.ButtonBorderWidth = 1;
            this.btnOptimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOptimize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOptimize.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOptimize.DuiBackgroundRender.Radius = 4;
            this.btnOptimize.DuiBackgroundRender.RenderBorders = true;
            this.btnOptimize.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOptimize.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOptimize.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnOptimize.HoverImage = null;
            this.btnOptimize.Location = new System.Drawing.Point(14, 6);
            this.btnOptimize.Margin = new System.Windows.Forms.Padding(0);
            this.btnOptimize.Name = "btnOptimize";
            this.btnOptimize.NormalImage = null;
            this.btnOptimize.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnOptimize.PressedImage = null;
            this.btnOptimize.Radius = 4;
            this.btnOptimize.ShowButtonBorder = true;
            this.btnOptimize.Size = new System.Drawing.Size(89, 32);
            this.btnOptimize.TabIndex = 2;
            this.btnOptimize.Text = "文件优化";
            this.btnOptimize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOptimize.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnOptimize.TextPadding = 0;
            this.btnOptimize.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnOptimize.Click += new System.EventHandler(this.BtnOptimize_Click);
            // 
            // pnlPics1
            // 
            this.pnlPics1.BackColor = System.Drawing.Color.Transparent;
            this.pnlPics1.Controls.Add(this.dSkinPictureBox8);
            this.pnlPics1.Controls.Add(this.contentLabel8);
            this.pnlPics1.Controls.Add(this.dSkinPictureBox9);
            this.pnlPics1.Controls.Add(this.contentLabel9);
            this.pnlPics1.Controls.Add(this.dSkinPictureBox10);
            this.pnlPics1.Controls.Add(this.contentLabel10);
            this.pnlPics1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPics1.Location = new System.Drawing.Point(533, 0);
            this.pnlPics1.Name = "pnlPics1";
            this.pnlPics1.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlPics1.RightBottom")));
            this.pnlPics1.Size = new System.Drawing.Size(529, 47);
            this.pnlPics1.TabIndex = 1;
            this.pnlPics1.Text = "dSkinPanel1";
            // 
            // dSkinPictureBox8
            // 
            this.dSkinPictureBox8.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox8.Image")));
            this.dSkinPictureBox8.Images = new System.Drawing.Image[] { ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox8.Images"))) };
            this.dSkinPictureBox8.Location = new System.Drawing.Point(7, 0);
            this.dSkinPictureBox8.Name = "dSkinPictureBox8";
            this.dSkinPictureBox8.Size = new System.Drawing.Size(24, 47);
            this.dSkinPictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.dSkinPictureBox8.TabIndex = 4;
            this.dSkinPictureBox8.Text = "dSkinPictureBox8";
            // 
            // contentLabel8
            // 
            this.contentLabel8.AutoEllipsis = true;
            this.contentLabel8.AutoSize = false;
            this.contentLabel8.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel8.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel8.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel8.Location = new System.Drawing.Point(31, 0);
            this.contentLabel8.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel8.Name = "contentLabel8";
            this.contentLabel8.Size = new System.Drawing.Size(97, 47);
            this.contentLabel8.TabIndex = 5;
            this.contentLabel8.Text = "图例一";
            this.contentLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel8.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.contentLabel8.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPictureBox9
            // 
            this.dSkinPictureBox9.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox9.Image")));
            this.dSkinPictureBox9.Images = new System.Drawing.Image[] { ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox9.Images"))) };
            this.dSkinPictureBox9.Location = new System.Drawing.Point(128, 0);
            this.dSkinPictureBox9.Name = "dSkinPictureBox9";
            this.dSkinPictureBox9.Size = new System.Drawing.Size(24, 47);
            this.dSkinPictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.dSkinPictureBox9.TabIndex = 2;
            this.dSkinPictureBox9.Text = "dSkinPictureBox2";
            // 
            // contentLabel9
            // 
            this.contentLabel9.AutoEllipsis = true;
            this.contentLabel9.AutoSize = false;
            this.contentLabel9.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel9.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel9.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel9.Location = new System.Drawing.Point(152, 0);
            this.contentLabel9.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel9.Name = "contentLabel9";
            this.contentLabel9.Size = new System.Drawing.Size(213, 47);
            this.contentLabel9.TabIndex = 3;
            this.contentLabel9.Text = "图例二";
            this.contentLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel9.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.contentLabel9.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPictureBox10
            // 
            this.dSkinPictureBox10.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox10.Image")));
            this.dSkinPictureBox10.Images = new System.Drawing.Image[] { ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox10.Images"))) };
            this.dSkinPictureBox10.Location = new System.Drawing.Point(365, 0);
            this.dSkinPictureBox10.Name = "dSkinPictureBox10";
            this.dSkinPictureBox10.Size = new System.Drawing.Size(24, 47);
            this.dSkinPictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.dSkinPictureBox10.TabIndex = 0;
            this.dSkinPictureBox10.Text = "dSkinPictureBox10";
            // 
            // contentLabel10
            // 
            this.contentLabel10.AutoEllipsis = true;
            this.contentLabel10.AutoSize = false;
            this.contentLabel10.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel10.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel10.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel10.Location = new System.Drawing.Point(389, 0);
            this.contentLabel10.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel10.Name = "contentLabel10";
            this.contentLabel10.Size = new System.Drawing.Size(140, 47);
            this.contentLabel10.TabIndex = 1;
            this.contentLabel10.Text = "图例三";
            this.contentLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel10.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.contentLabel10.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlPicLine
            // 
            this.pnlPicLine.BackColor = System.Drawing.Color.Transparent;
            this.pnlPicLine.Controls.Add(this.dSkinLabel2);
            this.pnlPicLine.Controls.Add(this.pnlOptimizePics);
            this.pnlPicLine.Controls.Add(this.pnlPics);
            this.pnlPicLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPicLine.Location = new System.Drawing.Point(0, 96);
            this.pnlPicLine.Name = "pnlPicLine";
            this.pnlPicLine.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlPicLine.RightBottom")));
            this.pnlPicLine.Size = new System.Drawing.Size(1062, 47);
            this.pnlPicLine.TabIndex = 1;
            this.pnlPicLine.Text = "dSkinPanel3";
            // 
            // dSkinLabel2
            // 
            this.dSkinLabel2.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel2.ForeColor = System.Drawing.Color.FromArgb(68, 106, 175);
            this.dSkinLabel2.Location = new System.Drawing.Point(14, 11);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Size = new System.Drawing.Size(105, 24);
            this.dSkinLabel2.TabIndex = 89;
            this.dSkinLabel2.Text = "检查结果";
            // 
            // pnlOptimizePics
            // 
            this.pnlOptimizePics.BackColor = System.Drawing.Color.Transparent;
            this.pnlOptimizePics.Controls.Add(this.dSkinPictureBox4);
            this.pnlOptimizePics.Controls.Add(this.contentLabel4);
            this.pnlOptimizePics.Controls.Add(this.dSkinPictureBox6);
            this.pnlOptimizePics.Controls.Add(this.contentLabel6);
            this.pnlOptimizePics.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOptimizePics.Location = new System.Drawing.Point(272, 0);
            this.pnlOptimizePics.Name = "pnlOptimizePics";
            this.pnlOptimizePics.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlOptimizePics.RightBottom")));
            this.pnlOptimizePics.Size = new System.Drawing.Size(261, 47);
            this.pnlOptimizePics.TabIndex = 2;
            this.pnlOptimizePics.Text = "dSkinPanel1";
            // 
            // dSkinPictureBox4
            // 
            this.dSkinPictureBox4.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox4.Image")));
            this.dSkinPictureBox4.Images = new System.Drawing.Image[] { ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox4.Images"))) };
            this.dSkinPictureBox4.Location = new System.Drawing.Point(6, 0);
            this.dSkinPictureBox4.Name = "dSkinPictureBox4";
            this.dSkinPictureBox4.Size = new System.Drawing.Size(24, 47);
            this.dSkinPictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.dSkinPictureBox4.TabIndex = 4;
            this.dSkinPictureBox4.Text = "dSkinPictureBox4";
            // 
            // contentLabel4
            // 
            this.contentLabel4.AutoEllipsis = true;
            this.contentLabel4.AutoSize = false;
            this.contentLabel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel4.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel4.Location = new System.Drawing.Point(30, 0);
            this.contentLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel4.Name = "contentLabel4";
            this.contentLabel4.Size = new System.Drawing.Size(82, 47);
            this.contentLabel4.TabIndex = 5;
            this.contentLabel4.Text = "图例一";
            this.contentLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel4.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.contentLabel4.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPictureBox6
            // 
            this.dSkinPictureBox6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox6.Image")));
            this.dSkinPictureBox6.Images = new System.Drawing.Image[] { ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox6.Images"))) };
            this.dSkinPictureBox6.Location = new System.Drawing.Point(112, 0);
            this.dSkinPictureBox6.Name = "dSkinPictureBox6";
            this.dSkinPictureBox6.Size = new System.Drawing.Size(24, 47);
            this.dSkinPictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.dSkinPictureBox6.TabIndex = 0;
            this.dSkinPictureBox6.Text = "dSkinPictureBox6";
            // 
            // contentLabel6
            // 
            this.contentLabel6.AutoEllipsis = true;
            this.contentLabel6.AutoSize = false;
            this.contentLabel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel6.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel6.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel6.Location = new System.Drawing.Point(136, 0);
            this.contentLabel6.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel6.Name = "contentLabel6";
            this.contentLabel6.Size = new System.Drawing.Size(125, 47);
            this.contentLabel6.TabIndex = 1;
            this.contentLabel6.Text = "图例三";
            this.contentLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel6.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.contentLabel6.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlPics
            // 
            this.pnlPics.BackColor = System.Drawing.Color.Transparent;
            this.pnlPics.Controls.Add(this.dSkinPictureBox3);
            this.pnlPics.Controls.Add(this.contentLabel3);
            this.pnlPics.Controls.Add(this.dSkinPictureBox2);
            this.pnlPics.Controls.Add(this.contentLabel2);
            this.pnlPics.Controls.Add(this.dSkinPictureBox1);
            this.pnlPics.Controls.Add(this.contentLabel1);
            this.pnlPics.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPics.Location = new System.Drawing.Point(533, 0);
            this.pnlPics.Name = "pnlPics";
            this.pnlPics.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlPics.RightBottom")));
            this.pnlPics.Size = new System.Drawing.Size(529, 47);
            this.pnlPics.TabIndex = 1;
            this.pnlPics.Text = "dSkinPanel1";
            // 
            // dSkinPictureBox3
            // 
            this.dSkinPictureBox3.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox3.Image")));
            this.dSkinPictureBox3.Images = new System.Drawing.Image[] { ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox3.Images"))) };
            this.dSkinPictureBox3.Location = new System.Drawing.Point(7, 0);
            this.dSkinPictureBox3.Name = "dSkinPictureBox3";
            this.dSkinPictureBox3.Size = new System.Drawing.Size(24, 47);
            this.dSkinPictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.dSkinPictureBox3.TabIndex = 4;
            this.dSkinPictureBox3.Text = "dSkinPictureBox3";
            // 
            // contentLabel3
            // 
            this.contentLabel3.AutoEllipsis = true;
            this.contentLabel3.AutoSize = false;
            this.contentLabel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel3.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel3.Location = new System.Drawing.Point(31, 0);
            this.contentLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel3.Name = "contentLabel3";
            this.contentLabel3.Size = new System.Drawing.Size(97, 47);
            this.contentLabel3.TabIndex = 5;
            this.contentLabel3.Text = "图例一";
            this.contentLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel3.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.contentLabel3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPictureBox2
            // 
            this.dSkinPictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox2.Image")));
            this.dSkinPictureBox2.Images = new System.Drawing.Image[] { ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox2.Images"))) };
            this.dSkinPictureBox2.Location = new System.Drawing.Point(128, 0);
            this.dSkinPictureBox2.Name = "dSkinPictureBox2";
            this.dSkinPictureBox2.Size = new System.Drawing.Size(24, 47);
            this.dSkinPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.dSkinPictureBox2.TabIndex = 2;
            this.dSkinPictureBox2.Text = "dSkinPictureBox2";
            // 
            // contentLabel2
            // 
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel2.Location = new System.Drawing.Point(152, 0);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new System.Drawing.Size(213, 47);
            this.contentLabel2.TabIndex = 3;
            this.contentLabel2.Text = "图例二";
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel2.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPictureBox1
            // 
            this.dSkinPictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox1.Image")));
            this.dSkinPictureBox1.Images = new System.Drawing.Image[] { ((System.Drawing.Image)(resources.GetObject("dSkinPictureBox1.Images"))) };
            this.dSkinPictureBox1.Location = new System.Drawing.Point(365, 0);
            this.dSkinPictureBox1.Name = "dSkinPictureBox1";
            this.dSkinPictureBox1.Size = new System.Drawing.Size(24, 47);
            this.dSkinPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.dSkinPictureBox1.TabIndex = 0;
            this.dSkinPictureBox1.Text = "dSkinPictureBox1";
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel1.Location = new System.Drawing.Point(389, 0);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(140, 47);
            this.contentLabel1.TabIndex = 1;
            this.contentLabel1.Text = "图例三";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Controls.Add(this.panShadow);
            this.pnlTop.Controls.Add(this.btnExport);
            this.pnlTop.Controls.Add(this.lblCheckInfo);
            this.pnlTop.Controls.Add(this.picSearch);
            this.pnlTop.Controls.Add(this.lblFinish);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTop.RightBottom")));
            this.pnlTop.Size = new System.Drawing.Size(1062, 96);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.Text = "dSkinPanel1";
            // 
            // panShadow
            // 
            this.panShadow.BackColor = System.Drawing.Color.Transparent;
            this.panShadow.BackgroundImage = TorveRex.Pro.Properties.Resources.shadowLine;
            this.panShadow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panShadow.Borders.LeftColor = System.Drawing.Color.Gainsboro;
            this.panShadow.Borders.RightColor = System.Drawing.Color.Gainsboro;
            this.panShadow.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panShadow.Location = new System.Drawing.Point(0, 79);
            this.panShadow.Name = "panShadow";
            this.panShadow.RightBottom = ((System.Drawing.Image)(resources.GetObject("panShadow.RightBottom")));
            this.panShadow.Size = new System.Drawing.Size(1062, 17);
            this.panShadow.TabIndex = 133;
            // 
            // btnExport
            // 
            this.btnExport.AdaptImage = true;
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.BaseColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.btnExport.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnExport.ButtonBorderWidth = 0;
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExport.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExport.ForeColor = System.Drawing.Color.White;
            this.btnExport.HoverColor = System.Drawing.Color.Empty;
            this.btnExport.HoverImage = null;
            this.btnExport.Location = new System.Drawing.Point(948, 31);
            this.btnExport.Margin = new System.Windows.Forms.Padding(0);
            this.btnExport.Name = "btnExport";
            this.btnExport.NormalImage = null;
            this.btnExport.PressColor = System.Drawing.Color.Empty;
            this.btnExport.PressedImage = null;
            this.btnExport.Radius = 3;
            this.btnExport.ShowButtonBorder = false;
            this.btnExport.Size = new System.Drawing.Size(94, 35);
            this.btnExport.TabIndex = 132;
            this.btnExport.Text = "导出";
            this.btnExport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExport.TextPadding = 0;
            this.btnExport.Click += new System.EventHandler(this.BtnExport_Click);
            // 
            // lblCheckInfo
            // 
            this.lblCheckInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCheckInfo.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblCheckInfo.Location = new System.Drawing.Point(78, 56);
            this.lblCheckInfo.Name = "lblCheckInfo";
            this.lblCheckInfo.Size = new System.Drawing.Size(1, 20);
            this.lblCheckInfo.TabIndex = 131;
            // 
            // picSearch
            // 
            this.picSearch.Image = ((System.Drawing.Image)(resources.GetObject("picSearch.Image")));
            this.picSearch.Location = new System.Drawing.Point(14, 27);
            this.picSearch.Name = "picSearch";
            this.picSearch.Size = new System.Drawing.Size(49, 49);
            this.picSearch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSearch.TabIndex = 130;
            this.picSearch.TabStop = false;
            // 
            // lblFinish
            // 
            this.lblFinish.AutoSize = true;
            this.lblFinish.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFinish.ForeColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.lblFinish.Location = new System.Drawing.Point(75, 27);
            this.lblFinish.Name = "lblFinish";
            this.lblFinish.Size = new System.Drawing.Size(136, 24);
            this.lblFinish.TabIndex = 129;
            this.lblFinish.Text = "文件检查中";
            // 
            // pelLeft
            // 
            this.pelLeft.BackColor = System.Drawing.Color.Transparent;
            this.pelLeft.Controls.Add(this.BSJCTreeView);
            this.pelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pelLeft.Location = new System.Drawing.Point(0, 0);
            this.pelLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pelLeft.Name = "pelLeft";
            this.pelLeft.RightBottom = ((System.Drawing.Image)(resources.GetObject("pelLeft.RightBottom")));
            this.pelLeft.Size = new System.Drawing.Size(218, 625);
            this.pelLeft.TabIndex = 103;
            this.pelLeft.Visible = false;
            // 
            // BSJCTreeView
            // 
            this.BSJCTreeView.BackColor = System.Drawing.Color.White;
            this.BSJCTreeView.Borders.RightColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.BSJCTreeView.Borders.TopColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.BSJCTreeView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BSJCTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BSJCTreeView.ItemBackColorHover = System.Drawing.Color.Transparent;
            this.BSJCTreeView.ItemBorderColorHover = System.Drawing.Color.Transparent;
            this.BSJCTreeView.ItemSelectedBackColor = System.Drawing.Color.Transparent;
            this.BSJCTreeView.ItemSelectedBorderColor = System.Drawing.Color.Transparent;
            this.BSJCTreeView.Location = new System.Drawing.Point(0, 0);
            this.BSJCTreeView.Margin = new System.Windows.Forms.Padding(0);
            this.BSJCTreeView.Name = "BSJCTreeView";
            this.BSJCTreeView.Size = new System.Drawing.Size(218, 625);
            this.BSJCTreeView.TabIndex = 1;
            // 
            // CtrQBResult2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pelQBResult);
            this.Name = "CtrQBResult2";
            this.Size = new System.Drawing.Size(1280, 625);
            this.Load += new System.EventHandler(this.CtrQBResult_Load);
            this.SizeChanged += new System.EventHandler(this.CtrQBResult2_SizeChanged);
            this.pelQBResult.ResumeLayout(false);
            this.pelRight.ResumeLayout(false);
            this.ResultTabControl.ResumeLayout(false);
            this.WJJYTabPage.ResumeLayout(false);
            this.pnlTop1.ResumeLayout(false);
            this.pnlTop1.PerformLayout();
            this.pnlPics1.ResumeLayout(false);
            this.pnlPicLine.ResumeLayout(false);
            this.pnlPicLine.PerformLayout();
            this.pnlOptimizePics.ResumeLayout(false);
            this.pnlPics.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSearch)).EndInit();
            this.pelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BSJCTreeView)).EndInit();
            this.ResumeLayout(false);
        }

        private DSkin.Controls.DSkinLinearGradientBrush MainHomeGradientBrush;
        public DSkin.Controls.DSkinPanel pelQBResult;
        private DSkin.Controls.DSkinPanel pelRight;
        private DSkin.Controls.DSkinPanel pelLeft;
        private DSkin.Controls.DSkinTreeView BSJCTreeView;
        private DSkin.Controls.DSkinTabControl ResultTabControl;
        private DSkin.Controls.DSkinTabPage WJJYTabPage;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
        private DSkin.Controls.DSkinPanel pnlPicLine;
        private DSkin.Controls.DSkinPanel pnlPics;
        private TalreNex.Controls.ContentLabel contentLabel1;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox1;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox3;
        private TalreNex.Controls.ContentLabel contentLabel3;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox2;
        private TalreNex.Controls.ContentLabel contentLabel2;
        private DSkin.Controls.DSkinPanel pnlOptimizePics;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox4;
        private TalreNex.Controls.ContentLabel contentLabel4;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox6;
        private TalreNex.Controls.ContentLabel contentLabel6;
        private DSkin.Controls.DSkinPanel pnlTop;
        protected DSkin.Controls.DSkinLabel lblCheckInfo;
        protected System.Windows.Forms.PictureBox picSearch;
        protected System.Windows.Forms.Label lblFinish;
        private DSkin.Controls.DSkinButton btnExport;
        private DSkin.Controls.DSkinLabel dSkinLabel2;
        private DSkin.Controls.DSkinPanel panShadow;
        protected DSkin.Controls.DSkinPanel pnlTop1;
        private TalreNex.Controls.WhiteBlueButton btnOptimize;
        private DSkin.Controls.DSkinPanel pnlPics1;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox8;
        private TalreNex.Controls.ContentLabel contentLabel8;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox9;
        private TalreNex.Controls.ContentLabel contentLabel9;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox10;
        private TalreNex.Controls.ContentLabel contentLabel10;
    }
}
