namespace TorveRex.Pro.ProForm
{
    partial class frmConvertPDF2Pics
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConvertPDF2Pics));
            this.pnlPdfShow = new DSkin.Controls.DSkinPanel();
            this.lblPreview = new DSkin.Controls.DSkinLabel();
            this.basePdf1 = new TorveRex.Bizlogic.Component.FileShowCtl();
            this.pnlAutoBak = new DSkin.Controls.DSkinPanel();
            this.pnlBak = new DSkin.Controls.DSkinPanel();
            this.linkSetWater = new TalreNex.Controls.BlueLinkLabel();
            this.txtTS = new DSkin.Controls.DSkinLabel();
            this.selectFileWater = new TalreNex.Controls.SelectFile();
            this.txtYM = new DSkin.Controls.DSkinTextBox();
            this.dSkinGroupBox2 = new DSkin.Controls.DSkinGroupBox();
            this.radioColor = new DSkin.Controls.DSkinRadioButton();
            this.radioBW = new DSkin.Controls.DSkinRadioButton();
            this.dSkinGroupBox1 = new DSkin.Controls.DSkinGroupBox();
            this.radioNoWatermark = new DSkin.Controls.DSkinRadioButton();
            this.radioCustomWatermark = new DSkin.Controls.DSkinRadioButton();
            this.dSkinGroupBox3 = new DSkin.Controls.DSkinGroupBox();
            this.radioOutputAll = new DSkin.Controls.DSkinRadioButton();
            this.radioOutputCustom = new DSkin.Controls.DSkinRadioButton();
            this.raidoGroup = new DSkin.Controls.DSkinGroupBox();
            this.radioPageByPage = new DSkin.Controls.DSkinRadioButton();
            this.radioSinglePage = new DSkin.Controls.DSkinRadioButton();
            this.btnRun = new TalreNex.Controls.BlueButton();
            this.dSkinLabel6 = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel3 = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel4 = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel2 = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.lblMode = new DSkin.Controls.DSkinLabel();
            this.ddlOutputFormat = new TalreNex.Controls.DropDownList();
            this.ddlOutPutSize = new TalreNex.Controls.DropDownList();
            this.selectFileInput = new TalreNex.Controls.SelectFile();
            this.dSkinLabel5 = new DSkin.Controls.DSkinLabel();
            this.txtOutPath = new TalreNex.Controls.SelectFile();
            this.lblPath = new DSkin.Controls.DSkinLabel();
            this.titleBak = new TalreNex.Controls.ContentLabel();
            this.mainPanel.SuspendLayout();
            this.pnlPdfShow.SuspendLayout();
            this.pnlAutoBak.SuspendLayout();
            this.pnlBak.SuspendLayout();
            this.dSkinGroupBox2.SuspendLayout();
            this.dSkinGroupBox1.SuspendLayout();
            this.dSkinGroupBox3.SuspendLayout();
            this.raidoGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlOutputFormat.InnerListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlOutPutSize.InnerListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(1162, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlPdfShow);
            this.mainPanel.Controls.Add(this.pnlAutoBak);
            this.mainPanel.Size = new System.Drawing.Size(1162, 752);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlPdfShow
            // 
            this.pnlPdfShow.BackColor = System.Drawing.Color.FromArgb(242, 248, 250);
            this.pnlPdfShow.Controls.Add(this.lblPreview);
            this.pnlPdfShow.Controls.Add(this.basePdf1);
            this.pnlPdfShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPdfShow.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(184, 187, 189);
            this.pnlPdfShow.DuiBackgroundRender.BorderType = DSkin.DirectUI.BorderTypes.Inner;
            this.pnlPdfShow.DuiBackgroundRender.RenderBorders = true;
            this.pnlPdfShow.Location = new System.Drawing.Point(0, 0);
            this.pnlPdfShow.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPdfShow.Name = "pnlPdfShow";
            this.pnlPdfShow.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.pnlPdfShow.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlPdfShow.RightBottom")));
            this.pnlPdfShow.Size = new System.Drawing.Size(616, 752);
            this.pnlPdfShow.TabIndex = 14;
            // 
            // lblPreview
            // 
            this.lblPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPreview.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPreview.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblPreview.Location = new System.Drawing.Point(0, 15);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new System.Drawing.Size(616, 21);
            this.lblPreview.TabIndex = 14;
            this.lblPreview.Text = "PDF预览";
            this.lblPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // basePdf1
            // 
            this.basePdf1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.basePdf1.BackColor = System.Drawing.Color.Transparent;
            this.basePdf1.BZTCode = null;
            this.basePdf1.ControlEnabled = true;
            this.basePdf1.Location = new System.Drawing.Point(19, 51);
            this.basePdf1.Margin = new System.Windows.Forms.Padding(0);
            this.basePdf1.Name = "basePdf1";
            this.basePdf1.PDFViewMode = 6;
            this.basePdf1.Size = new System.Drawing.Size(581, 649);
            this.basePdf1.TabIndex = 13;
            // 
            // pnlAutoBak
            // 
            this.pnlAutoBak.BackColor = System.Drawing.Color.Transparent;
            this.pnlAutoBak.Controls.Add(this.pnlBak);
            this.pnlAutoBak.Controls.Add(this.titleBak);
            this.pnlAutoBak.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAutoBak.Location = new System.Drawing.Point(616, 0);
            this.pnlAutoBak.Name = "pnlAutoBak";
            this.pnlAutoBak.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.pnlAutoBak.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlAutoBak.RightBottom")));
            this.pnlAutoBak.Size = new System.Drawing.Size(546, 752);
            this.pnlAutoBak.TabIndex = 15;
            this.pnlAutoBak.Text = "dSkinPanel1";
            // 
            // pnlBak
            // 
            this.pnlBak.BackColor = System.Drawing.Color.Transparent;
            this.pnlBak.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBak.Controls.Add(this.linkSetWater);
            this.pnlBak.Controls.Add(this.txtTS);
            this.pnlBak.Controls.Add(this.selectFileWater);
            this.pnlBak.Controls.Add(this.txtYM);
            this.pnlBak.Controls.Add(this.dSkinGroupBox2);
            this.pnlBak.Controls.Add(this.dSkinGroupBox1);
            this.pnlBak.Controls.Add(this.dSkinGroupBox3);
            this.pnlBak.Controls.Add(this.raidoGroup);
            this.pnlBak.Controls.Add(this.btnRun);
            this.pnlBak.Controls.Add(this.dSkinLabel6);
            this.pnlBak.Controls.Add(this.dSkinLabel3);
            this.pnlBak.Controls.Add(this.dSkinLabel4);
            this.pnlBak.Controls.Add(this.dSkinLabel2);
            this.pnlBak.Controls.Add(this.dSkinLabel1);
            this.pnlBak.Controls.Add(this.lblMode);
            this.pnlBak.Controls.Add(this.ddlOutputFormat);
            this.pnlBak.Controls.Add(this.ddlOutPutSize);
            this.pnlBak.Controls.Add(this.selectFileInput);
            this.pnlBak.Controls.Add(this.dSkinLabel5);
            this.pnlBak.Controls.Add(this.txtOutPath);
            this.pnlBak.Controls.Add(this.lblPath);
            this.pnlBak.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBak.Location = new System.Drawing.Point(15, 39);
            this.pnlBak.Name = "pnlBak";
            this.pnlBak.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.pnlBak.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBak.RightBottom")));
            this.pnlBak.Size = new System.Drawing.Size(516, 713);
            this.pnlBak.TabIndex = 4;
            this.pnlBak.Text = "dSkinPanel2";
            // 
            // linkSetWater
            // 
            this.linkSetWater.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkSetWater.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkSetWater.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.linkSetWater.Location = new System.Drawing.Point(273, 129);
            this.linkSetWater.Margin = new System.Windows.Forms.Padding(0);
            this.linkSetWater.Name = "linkSetWater";
            this.linkSetWater.Size = new System.Drawing.Size(34, 21);
            this.linkSetWater.TabIndex = 149;
            this.linkSetWater.Text = "设置";
            this.linkSetWater.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkSetWater.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkSetWater.Visible = false;
            this.linkSetWater.Click += new System.EventHandler(this.LinkSetWater_Click);
            // 
            // txtTS
            // 
            this.txtTS.AutoSize = false;
            this.txtTS.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtTS.ForeColor = System.Drawing.Color.Red;
            this.txtTS.Location = new System.Drawing.Point(277, 225);
            this.txtTS.Name = "txtTS";
            this.txtTS.Size = new System.Drawing.Size(142, 22);
            this.txtTS.TabIndex = 148;
            this.txtTS.Text = "例如：1-3,10,11";
            this.txtTS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtTS.Visible = false;
            // 
            // selectFileWater
            // 
            this.selectFileWater.BackColor = System.Drawing.Color.White;
            this.selectFileWater.BitmapCache = false;
            this.selectFileWater.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.selectFileWater.Location = new System.Drawing.Point(92, 160);
            this.selectFileWater.Margin = new System.Windows.Forms.Padding(0);
            this.selectFileWater.Name = "selectFileWater";
            this.selectFileWater.RightBottom = ((System.Drawing.Image)(resources.GetObject("selectFileWater.RightBottom")));
            this.selectFileWater.Size = new System.Drawing.Size(424, 28);
            this.selectFileWater.TabIndex = 147;
            this.selectFileWater.ToolTip = "";
            this.selectFileWater.Visible = false;
            this.selectFileWater.WaterText = "请选择水印图片";
            this.selectFileWater.SelectFileClick += new System.EventHandler(this.selectFileWater_SelectFileClick);
            // 
            // txtYM
            // 
            this.txtYM.BitmapCache = false;
            this.txtYM.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.txtYM.DuiBackgroundRender.Radius = 4;
            this.txtYM.DuiBackgroundRender.RenderBorders = true;
            this.txtYM.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtYM.ForeColor = System.Drawing.Color.FromArgb(37, 38, 38);
            this.txtYM.Location = new System.Drawing.Point(277, 191);
            this.txtYM.Multiline = true;
            this.txtYM.Name = "txtYM";
            this.txtYM.Size = new System.Drawing.Size(122, 28);
            this.txtYM.TabIndex = 146;
            this.txtYM.Tag = "";
            this.txtYM.TransparencyKey = System.Drawing.Color.Empty;
            this.txtYM.Visible = false;
            this.txtYM.WaterFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtYM.WaterText = "请输入页码";
            this.txtYM.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.txtYM.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtYM_KeyPress);
            // 
            // dSkinGroupBox2
            // 
            this.dSkinGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinGroupBox2.BorderColor = System.Drawing.Color.Transparent;
            this.dSkinGroupBox2.Borders.AllWidth = 0;
            this.dSkinGroupBox2.Borders.BottomWidth = 0;
            this.dSkinGroupBox2.Borders.LeftWidth = 0;
            this.dSkinGroupBox2.Borders.RightWidth = 0;
            this.dSkinGroupBox2.Borders.TopWidth = 0;
            this.dSkinGroupBox2.Controls.Add(this.radioColor);
            this.dSkinGroupBox2.Controls.Add(this.radioBW);
            this.dSkinGroupBox2.Location = new System.Drawing.Point(92, 395);
            this.dSkinGroupBox2.Margin = new System.Windows.Forms.Padding(0);
            this.dSkinGroupBox2.Name = "dSkinGroupBox2";
            this.dSkinGroupBox2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinGroupBox2.RightBottom")));
            this.dSkinGroupBox2.Size = new System.Drawing.Size(181, 28);
            this.dSkinGroupBox2.TabIndex = 145;
            // 
            // radioColor
            // 
            this.radioColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioColor.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radioColor.Checked = true;
            this.radioColor.CheckFlagColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.radioColor.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.radioColor.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.radioColor.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioColor.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioColor.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
            this.radioColor.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.radioColor.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.radioColor.CheckRectWidth = 14;
            this.radioColor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioColor.InnerPaddingWidth = 2;
            this.radioColor.InnerRectInflate = 4;
            this.radioColor.Location = new System.Drawing.Point(3, 6);
            this.radioColor.Name = "radioColor";
            this.radioColor.Size = new System.Drawing.Size(50, 19);
            this.radioColor.SpaceBetweenCheckMarkAndText = 3;
            this.radioColor.TabIndex = 4;
            this.radioColor.Tag = "彩色";
            this.radioColor.Text = "彩色";
            this.radioColor.TextColorDisabled = System.Drawing.Color.Gray;
            this.radioColor.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // radioBW
            // 
            this.radioBW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioBW.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radioBW.Checked = false;
            this.radioBW.CheckFlagColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.radioBW.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.radioBW.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.radioBW.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioBW.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioBW.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
            this.radioBW.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.radioBW.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.radioBW.CheckRectWidth = 14;
            this.radioBW.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.radioBW.InnerPaddingWidth = 2;
            this.radioBW.InnerRectInflate = 4;
            this.radioBW.Location = new System.Drawing.Point(90, 6);
            this.radioBW.Name = "radioBW";
            this.radioBW.Size = new System.Drawing.Size(50, 19);
            this.radioBW.SpaceBetweenCheckMarkAndText = 3;
            this.radioBW.TabIndex = 5;
            this.radioBW.Tag = "黑白";
            this.radioBW.Text = "黑白";
            this.radioBW.TextColorDisabled = System.Drawing.Color.Gray;
            this.radioBW.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // dSkinGroupBox1
            // 
            this.dSkinGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinGroupBox1.BorderColor = System.Drawing.Color.Transparent;
            this.dSkinGroupBox1.Borders.AllWidth = 0;
            this.dSkinGroupBox1.Borders.BottomWidth = 0;
            this.dSkinGroupBox1.Borders.LeftWidth = 0;
            this.dSkinGroupBox1.Borders.RightWidth = 0;
            this.dSkinGroupBox1.Borders.TopWidth = 0;
            this.dSkinGroupBox1.Controls.Add(this.radioNoWatermark);
            this.dSkinGroupBox1.Controls.Add(this.radioCustomWatermark);
            this.dSkinGroupBox1.Location = new System.Drawing.Point(92, 125);
            this.dSkinGroupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.dSkinGroupBox1.Name = "dSkinGroupBox1";
            this.dSkinGroupBox1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinGroupBox1.RightBottom")));
            this.dSkinGroupBox1.Size = new System.Drawing.Size(181, 28);
            this.dSkinGroupBox1.TabIndex = 145;
            // 
            // radioNoWatermark
            // 
            this.radioNoWatermark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioNoWatermark.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radioNoWatermark.Checked = true;
            this.radioNoWatermark.CheckFlagColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.radioNoWatermark.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.radioNoWatermark.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.radioNoWatermark.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioNoWatermark.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioNoWatermark.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
            this.radioNoWatermark.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.radioNoWatermark.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.radioNoWatermark.CheckRectWidth = 14;
            this.radioNoWatermark.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioNoWatermark.InnerPaddingWidth = 2;
            this.radioNoWatermark.InnerRectInflate = 4;
            this.radioNoWatermark.Location = new System.Drawing.Point(3, 6);
            this.radioNoWatermark.Name = "radioNoWatermark";
            this.radioNoWatermark.Size = new System.Drawing.Size(63, 19);
            this.radioNoWatermark.SpaceBetweenCheckMarkAndText = 3;
            this.radioNoWatermark.TabIndex = 4;
            this.radioNoWatermark.Tag = "无水印";
            this.radioNoWatermark.Text = "无水印";
            this.radioNoWatermark.TextColorDisabled = System.Drawing.Color.Gray;
            this.radioNoWatermark.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.radioNoWatermark.CheckedChanged += new System.EventHandler(this.radioNoWatermark_CheckedChanged);
            // 
            // radioCustomWatermark
            // 
            this.radioCustomWatermark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioCustomWatermark.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radioCustomWatermark.Checked = false;
            this.radioCustomWatermark.CheckFlagColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.radioCustomWatermark.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.radioCustomWatermark.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.radioCustomWatermark.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioCustomWatermark.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioCustomWatermark.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
            this.radioCustomWatermark.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.radioCustomWatermark.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.radioCustomWatermark.CheckRectWidth = 14;
            this.radioCustomWatermark.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.radioCustomWatermark.InnerPaddingWidth = 2;
            this.radioCustomWatermark.InnerRectInflate = 4;
            this.radioCustomWatermark.Location = new System.Drawing.Point(91, 6);
            this.radioCustomWatermark.Name = "radioCustomWatermark";
            this.radioCustomWatermark.Size = new System.Drawing.Size(87, 19);
            this.radioCustomWatermark.SpaceBetweenCheckMarkAndText = 3;
            this.radioCustomWatermark.TabIndex = 5;
            this.radioCustomWatermark.Tag = "自定义水印";
            this.radioCustomWatermark.Text = "自定义水印";
            this.radioCustomWatermark.TextColorDisabled = System.Drawing.Color.Gray;
            this.radioCustomWatermark.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.radioCustomWatermark.CheckedChanged += new System.EventHandler(this.radioCustomWatermark_CheckedChanged);
            // 
            // dSkinGroupBox3
            // 
            this.dSkinGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.dSkinGroupBox3.BorderColor = System.Drawing.Color.Transparent;
            this.dSkinGroupBox3.Borders.AllWidth = 0;
            this.dSkinGroupBox3.Borders.BottomWidth = 0;
            this.dSkinGroupBox3.Borders.LeftWidth = 0;
            this.dSkinGroupBox3.Borders.RightWidth = 0;
            this.dSkinGroupBox3.Borders.TopWidth = 0;
            this.dSkinGroupBox3.Controls.Add(this.radioOutputAll);
            this.dSkinGroupBox3.Controls.Add(this.radioOutputCustom);
            this.dSkinGroupBox3.Location = new System.Drawing.Point(92, 191);
            this.dSkinGroupBox3.Margin = new System.Windows.Forms.Padding(0);
            this.dSkinGroupBox3.Name = "dSkinGroupBox3";
            this.dSkinGroupBox3.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinGroupBox3.RightBottom")));
            this.dSkinGroupBox3.Size = new System.Drawing.Size(181, 28);
            this.dSkinGroupBox3.TabIndex = 145;
            // 
            // radioOutputAll
            // 
            this.radioOutputAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioOutputAll.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radioOutputAll.Checked = true;
            this.radioOutputAll.CheckFlagColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.radioOutputAll.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.radioOutputAll.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.radioOutputAll.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioOutputAll.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioOutputAll.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
            this.radioOutputAll.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.radioOutputAll.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.radioOutputAll.CheckRectWidth = 14;
            this.radioOutputAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioOutputAll.InnerPaddingWidth = 2;
            this.radioOutputAll.InnerRectInflate = 4;
            this.radioOutputAll.Location = new System.Drawing.Point(3, 6);
            this.radioOutputAll.Name = "radioOutputAll";
            this.radioOutputAll.Size = new System.Drawing.Size(63, 19);
            this.radioOutputAll.SpaceBetweenCheckMarkAndText = 3;
            this.radioOutputAll.TabIndex = 4;
            this.radioOutputAll.Tag = "全部页";
            this.radioOutputAll.Text = "全部页";
            this.radioOutputAll.TextColorDisabled = System.Drawing.Color.Gray;
            this.radioOutputAll.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // radioOutputCustom
            // 
            this.radioOutputCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioOutputCustom.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radioOutputCustom.Checked = false;
            this.radioOutputCustom.CheckFlagColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.radioOutputCustom.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.radioOutputCustom.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.radioOutputCustom.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioOutputCustom.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioOutputCustom.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
            this.radioOutputCustom.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.radioOutputCustom.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.radioOutputCustom.CheckRectWidth = 14;
            this.radioOutputCustom.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.radioOutputCustom.InnerPaddingWidth = 2;
            this.radioOutputCustom.InnerRectInflate = 4;
            this.radioOutputCustom.Location = new System.Drawing.Point(90, 6);
            this.radioOutputCustom.Name = "radioOutputCustom";
            this.radioOutputCustom.Size = new System.Drawing.Size(75, 19);
            this.radioOutputCustom.SpaceBetweenCheckMarkAndText = 3;
            this.radioOutputCustom.TabIndex = 5;
            this.radioOutputCustom.Tag = "指定页码";
            this.radioOutputCustom.Text = "指定页码";
            this.radioOutputCustom.TextColorDisabled = System.Drawing.Color.Gray;
            this.radioOutputCustom.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.radioOutputCustom.CheckedChanged += new System.EventHandler(this.radioOutputCustom_CheckedChanged);
            // 
            // raidoGroup
            // 
            this.raidoGroup.BackColor = System.Drawing.Color.Transparent;
            this.raidoGroup.BorderColor = System.Drawing.Color.Transparent;
            this.raidoGroup.Borders.AllWidth = 0;
            this.raidoGroup.Borders.BottomWidth = 0;
            this.raidoGroup.Borders.LeftWidth = 0;
            this.raidoGroup.Borders.RightWidth = 0;
            this.raidoGroup.Borders.TopWidth = 0;
            this.raidoGroup.Controls.Add(this.radioPageByPage);
            this.raidoGroup.Controls.Add(this.radioSinglePage);
            this.raidoGroup.Location = new System.Drawing.Point(92, 68);
            this.raidoGroup.Margin = new System.Windows.Forms.Padding(0);
            this.raidoGroup.Name = "raidoGroup";
            this.raidoGroup.RightBottom = ((System.Drawing.Image)(resources.GetObject("raidoGroup.RightBottom")));
            this.raidoGroup.Size = new System.Drawing.Size(181, 28);
            this.raidoGroup.TabIndex = 145;
            // 
            // radioPageByPage
            // 
            this.radioPageByPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioPageByPage.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radioPageByPage.Checked = true;
            this.radioPageByPage.CheckFlagColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.radioPageByPage.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.radioPageByPage.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.radioPageByPage.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioPageByPage.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioPageByPage.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
            this.radioPageByPage.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.radioPageByPage.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.radioPageByPage.CheckRectWidth = 14;
            this.radioPageByPage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioPageByPage.InnerPaddingWidth = 2;
            this.radioPageByPage.InnerRectInflate = 4;
            this.radioPageByPage.Location = new System.Drawing.Point(3, 5);
            this.radioPageByPage.Name = "radioPageByPage";
            this.radioPageByPage.Size = new System.Drawing.Size(75, 19);
            this.radioPageByPage.SpaceBetweenCheckMarkAndText = 3;
            this.radioPageByPage.TabIndex = 4;
            this.radioPageByPage.Tag = "逐页输出";
            this.radioPageByPage.Text = "逐页输出";
            this.radioPageByPage.TextColorDisabled = System.Drawing.Color.Gray;
            this.radioPageByPage.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // radioSinglePage
            // 
            this.radioSinglePage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioSinglePage.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radioSinglePage.Checked = false;
            this.radioSinglePage.CheckFlagColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.radioSinglePage.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.radioSinglePage.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.radioSinglePage.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioSinglePage.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(246, 239, 219);
            this.radioSinglePage.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
            this.radioSinglePage.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.radioSinglePage.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.radioSinglePage.CheckRectWidth = 14;
            this.radioSinglePage.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.radioSinglePage.InnerPaddingWidth = 2;
            this.radioSinglePage.InnerRectInflate = 4;
            this.radioSinglePage.Location = new System.Drawing.Point(90, 5);
            this.radioSinglePage.Name = "radioSinglePage";
            this.radioSinglePage.Size = new System.Drawing.Size(75, 19);
            this.radioSinglePage.SpaceBetweenCheckMarkAndText = 3;
            this.radioSinglePage.TabIndex = 5;
            this.radioSinglePage.Tag = "合成单张";
            this.radioSinglePage.Text = "合成单张";
            this.radioSinglePage.TextColorDisabled = System.Drawing.Color.Gray;
            this.radioSinglePage.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // btnRun
            // 
            this.btnRun.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnRun.ButtonBorderWidth = 1;
            this.btnRun.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRun.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRun.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnRun.DuiBackgroundRender.Radius = 4;
            this.btnRun.DuiBackgroundRender.RenderBorders = true;
            this.btnRun.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnRun.ForeColor = System.Drawing.Color.White;
            this.btnRun.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnRun.HoverImage = null;
            this.btnRun.Location = new System.Drawing.Point(209, 527);
            this.btnRun.Margin = new System.Windows.Forms.Padding(0);
            this.btnRun.Name = "btnRun";
            this.btnRun.NormalImage = null;
            this.btnRun.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnRun.PressedImage = null;
            this.btnRun.Radius = 4;
            this.btnRun.ShowButtonBorder = true;
            this.btnRun.Size = new System.Drawing.Size(60, 32);
            this.btnRun.TabIndex = 144;
            this.btnRun.Text = "转换";
            this.btnRun.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRun.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnRun.TextPadding = 0;
            this.btnRun.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // dSkinLabel6
            // 
            this.dSkinLabel6.AutoSize = false;
            this.dSkinLabel6.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel6.ForeColor = System.Drawing.Color.FromArgb(83, 85, 86);
            this.dSkinLabel6.Location = new System.Drawing.Point(9, 71);
            this.dSkinLabel6.Name = "dSkinLabel6";
            this.dSkinLabel6.Size = new System.Drawing.Size(77, 22);
            this.dSkinLabel6.TabIndex = 133;
            this.dSkinLabel6.Text = "输出方式：";
            this.dSkinLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dSkinLabel3
            // 
            this.dSkinLabel3.AutoSize = false;
            this.dSkinLabel3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel3.ForeColor = System.Drawing.Color.FromArgb(83, 85, 86);
            this.dSkinLabel3.Location = new System.Drawing.Point(9, 194);
            this.dSkinLabel3.Name = "dSkinLabel3";
            this.dSkinLabel3.Size = new System.Drawing.Size(77, 22);
            this.dSkinLabel3.TabIndex = 132;
            this.dSkinLabel3.Text = "页面范围：";
            this.dSkinLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dSkinLabel4
            // 
            this.dSkinLabel4.AutoSize = false;
            this.dSkinLabel4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel4.ForeColor = System.Drawing.Color.FromArgb(83, 85, 86);
            this.dSkinLabel4.Location = new System.Drawing.Point(9, 128);
            this.dSkinLabel4.Name = "dSkinLabel4";
            this.dSkinLabel4.Size = new System.Drawing.Size(77, 22);
            this.dSkinLabel4.TabIndex = 131;
            this.dSkinLabel4.Text = "水印：";
            this.dSkinLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dSkinLabel2
            // 
            this.dSkinLabel2.AutoSize = false;
            this.dSkinLabel2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel2.ForeColor = System.Drawing.Color.FromArgb(83, 85, 86);
            this.dSkinLabel2.Location = new System.Drawing.Point(9, 398);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Size = new System.Drawing.Size(77, 22);
            this.dSkinLabel2.TabIndex = 130;
            this.dSkinLabel2.Text = "颜色：";
            this.dSkinLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.AutoSize = false;
            this.dSkinLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel1.ForeColor = System.Drawing.Color.FromArgb(83, 85, 86);
            this.dSkinLabel1.Location = new System.Drawing.Point(9, 259);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(77, 22);
            this.dSkinLabel1.TabIndex = 129;
            this.dSkinLabel1.Text = "图片格式：";
            this.dSkinLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = false;
            this.lblMode.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMode.ForeColor = System.Drawing.Color.FromArgb(83, 85, 86);
            this.lblMode.Location = new System.Drawing.Point(9, 330);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(77, 22);
            this.lblMode.TabIndex = 128;
            this.lblMode.Text = "清晰度：";
            this.lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ddlOutputFormat
            // 
            this.ddlOutputFormat.AutoDrawSelecedItem = true;
            this.ddlOutputFormat.ButtonBorderWidth = 1;
            this.ddlOutputFormat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ddlOutputFormat.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ddlOutputFormat.DisplayMember = null;
            this.ddlOutputFormat.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.ddlOutputFormat.DuiBackgroundRender.Radius = 4;
            this.ddlOutputFormat.DuiBackgroundRender.RenderBorders = true;
            this.ddlOutputFormat.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlOutputFormat.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.ddlOutputFormat.HoverColor = System.Drawing.Color.White;
            this.ddlOutputFormat.HoverImage = null;
            this.ddlOutputFormat.Image = ((System.Drawing.Image)(resources.GetObject("ddlOutputFormat.Image")));
            this.ddlOutputFormat.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ddlOutputFormat.ImageOffset = new System.Drawing.Point(-10, 0);
            this.ddlOutputFormat.InnerListBox.BackColor = System.Drawing.Color.White;
            this.ddlOutputFormat.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.ddlOutputFormat.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.ddlOutputFormat.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.ddlOutputFormat.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.ddlOutputFormat.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.ddlOutputFormat.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.ddlOutputFormat.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.ddlOutputFormat.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.ddlOutputFormat.InnerListBox.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlOutputFormat.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ddlOutputFormat.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.ddlOutputFormat.InnerListBox.Name = "";
            this.ddlOutputFormat.InnerListBox.ScrollBarWidth = 12;
            this.ddlOutputFormat.InnerListBox.TabIndex = 0;
            this.ddlOutputFormat.InnerListBox.Value = 0D;
            this.ddlOutputFormat.IsDrawText = false;
            this.ddlOutputFormat.ItemHoverBackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.ddlOutputFormat.Location = new System.Drawing.Point(89, 255);
            this.ddlOutputFormat.Margin = new System.Windows.Forms.Padding(0);
            this.ddlOutputFormat.Name = "ddlOutputFormat";
            this.ddlOutputFormat.NormalImage = null;
            this.ddlOutputFormat.PaddingLeft = 2;
            this.ddlOutputFormat.PressColor = System.Drawing.Color.White;
            this.ddlOutputFormat.PressedImage = null;
            this.ddlOutputFormat.Radius = 0;
            this.ddlOutputFormat.SelectedIndex = -1;
            this.ddlOutputFormat.ShowArrow = false;
            this.ddlOutputFormat.ShowButtonBorder = false;
            this.ddlOutputFormat.Size = new System.Drawing.Size(220, 32);
            this.ddlOutputFormat.TabIndex = 127;
            this.ddlOutputFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ddlOutputFormat.TextPadding = 3;
            this.ddlOutputFormat.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ddlOutputFormat.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.ddlOutputFormat.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ddlOutputFormat.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.ddlOutputFormat.ToolStripDropDown.Name = "";
            this.ddlOutputFormat.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.ddlOutputFormat.ToolStripDropDown.Resizable = false;
            this.ddlOutputFormat.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.ddlOutputFormat.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.ddlOutputFormat.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.ddlOutputFormat.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.ddlOutputFormat.ValueMember = null;
            // 
            // ddlOutPutSize
            // 
            this.ddlOutPutSize.AutoDrawSelecedItem = true;
            this.ddlOutPutSize.ButtonBorderWidth = 1;
            this.ddlOutPutSize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ddlOutPutSize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ddlOutPutSize.DisplayMember = null;
            this.ddlOutPutSize.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.ddlOutPutSize.DuiBackgroundRender.Radius = 4;
            this.ddlOutPutSize.DuiBackgroundRender.RenderBorders = true;
            this.ddlOutPutSize.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlOutPutSize.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.ddlOutPutSize.HoverColor = System.Drawing.Color.White;
            this.ddlOutPutSize.HoverImage = null;
            this.ddlOutPutSize.Image = ((System.Drawing.Image)(resources.GetObject("ddlOutPutSize.Image")));
            this.ddlOutPutSize.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ddlOutPutSize.ImageOffset = new System.Drawing.Point(-10, 0);
            this.ddlOutPutSize.InnerListBox.BackColor = System.Drawing.Color.White;
            this.ddlOutPutSize.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.ddlOutPutSize.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.ddlOutPutSize.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.ddlOutPutSize.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.ddlOutPutSize.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.ddlOutPutSize.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.ddlOutPutSize.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.ddlOutPutSize.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.ddlOutPutSize.InnerListBox.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlOutPutSize.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ddlOutPutSize.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.ddlOutPutSize.InnerListBox.Name = "";
            this.ddlOutPutSize.InnerListBox.ScrollBarWidth = 12;
            this.ddlOutPutSize.InnerListBox.TabIndex = 0;
            this.ddlOutPutSize.InnerListBox.Value = 0D;
            this.ddlOutPutSize.IsDrawText = false;
            this.ddlOutPutSize.ItemHoverBackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.ddlOutPutSize.Location = new System.Drawing.Point(89, 326);
            this.ddlOutPutSize.Margin = new System.Windows.Forms.Padding(0);
            this.ddlOutPutSize.Name = "ddlOutPutSize";
            this.ddlOutPutSize.NormalImage = null;
            this.ddlOutPutSize.PaddingLeft = 2;
            this.ddlOutPutSize.PressColor = System.Drawing.Color.White;
            this.ddlOutPutSize.PressedImage = null;
            this.ddlOutPutSize.Radius = 0;
            this.ddlOutPutSize.SelectedIndex = -1;
            this.ddlOutPutSize.ShowArrow = false;
            this.ddlOutPutSize.ShowButtonBorder = false;
            this.ddlOutPutSize.Size = new System.Drawing.Size(220, 32);
            this.ddlOutPutSize.TabIndex = 126;
            this.ddlOutPutSize.Text = "请选择";
            this.ddlOutPutSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ddlOutPutSize.TextPadding = 3;
            this.ddlOutPutSize.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ddlOutPutSize.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.ddlOutPutSize.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ddlOutPutSize.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.ddlOutPutSize.ToolStripDropDown.Name = "";
            this.ddlOutPutSize.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.ddlOutPutSize.ToolStripDropDown.Resizable = false;
            this.ddlOutPutSize.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.ddlOutPutSize.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.ddlOutPutSize.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.ddlOutPutSize.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.ddlOutPutSize.ValueMember = null;
            // 
            // selectFileInput
            // 
            this.selectFileInput.BackColor = System.Drawing.Color.White;
            this.selectFileInput.BitmapCache = false;
            this.selectFileInput.Location = new System.Drawing.Point(89, 12);
            this.selectFileInput.Margin = new System.Windows.Forms.Padding(0);
            this.selectFileInput.Name = "selectFileInput";
            this.selectFileInput.RightBottom = ((System.Drawing.Image)(resources.GetObject("selectFileInput.RightBottom")));
            this.selectFileInput.Size = new System.Drawing.Size(427, 32);
            this.selectFileInput.TabIndex = 124;
            this.selectFileInput.ToolTip = "";
            this.selectFileInput.WaterText = "请选择PDF文件";
            this.selectFileInput.SelectFileClick += new System.EventHandler(this.selectFileInput_SelectFileClick);
            // 
            // dSkinLabel5
            // 
            this.dSkinLabel5.AutoSize = false;
            this.dSkinLabel5.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel5.ForeColor = System.Drawing.Color.FromArgb(83, 85, 86);
            this.dSkinLabel5.Location = new System.Drawing.Point(9, 17);
            this.dSkinLabel5.Name = "dSkinLabel5";
            this.dSkinLabel5.Size = new System.Drawing.Size(77, 22);
            this.dSkinLabel5.TabIndex = 123;
            this.dSkinLabel5.Text = "PDF文件：";
            this.dSkinLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOutPath
            // 
            this.txtOutPath.BackColor = System.Drawing.Color.White;
            this.txtOutPath.BitmapCache = false;
            this.txtOutPath.Location = new System.Drawing.Point(89, 461);
            this.txtOutPath.Margin = new System.Windows.Forms.Padding(0);
            this.txtOutPath.Name = "txtOutPath";
            this.txtOutPath.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtOutPath.RightBottom")));
            this.txtOutPath.Size = new System.Drawing.Size(427, 32);
            this.txtOutPath.TabIndex = 125;
            this.txtOutPath.ToolTip = "";
            this.txtOutPath.WaterText = "请选择输出路径";
            this.txtOutPath.SelectFileClick += new System.EventHandler(this.txtOutPath_SelectFileClick);
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = false;
            this.lblPath.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPath.ForeColor = System.Drawing.Color.FromArgb(83, 85, 86);
            this.lblPath.Location = new System.Drawing.Point(9, 466);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(77, 22);
            this.lblPath.TabIndex = 122;
            this.lblPath.Text = "输出路径：";
            this.lblPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // titleBak
            // 
            this.titleBak.AutoEllipsis = true;
            this.titleBak.AutoSize = false;
            this.titleBak.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBak.Font = new System.Drawing.Font("微软雅黑", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.titleBak.ForeColor = System.Drawing.Color.Black;
            this.titleBak.Location = new System.Drawing.Point(15, 0);
            this.titleBak.Margin = new System.Windows.Forms.Padding(0);
            this.titleBak.Name = "titleBak";
            this.titleBak.Size = new System.Drawing.Size(516, 39);
            this.titleBak.TabIndex = 3;
            this.titleBak.Text = "PDF转图片";
            this.titleBak.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.titleBak.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.titleBak.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // frmConvertPDF2Pics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1162, 800);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmConvertPDF2Pics";
            this.Text = "frmConvertPDF2Pics";
            this.mainPanel.ResumeLayout(false);
            this.pnlPdfShow.ResumeLayout(false);
            this.pnlPdfShow.PerformLayout();
            this.pnlAutoBak.ResumeLayout(false);
            this.pnlBak.ResumeLayout(false);
            this.pnlBak.PerformLayout();
            this.dSkinGroupBox2.ResumeLayout(false);
            this.dSkinGroupBox2.PerformLayout();
            this.dSkinGroupBox1.ResumeLayout(false);
            this.dSkinGroupBox1.PerformLayout();
            this.dSkinGroupBox3.ResumeLayout(false);
            this.dSkinGroupBox3.PerformLayout();
            this.raidoGroup.ResumeLayout(false);
            this.raidoGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlOutputFormat.InnerListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlOutPutSize.InnerListBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel pnlPdfShow;
        protected TorveRex.Bizlogic.Component.FileShowCtl basePdf1;
        private DSkin.Controls.DSkinLabel lblPreview;
        private DSkin.Controls.DSkinPanel pnlAutoBak;
        private DSkin.Controls.DSkinPanel pnlBak;
        private TalreNex.Controls.ContentLabel titleBak;
        private DSkin.Controls.DSkinLabel dSkinLabel6;
        private DSkin.Controls.DSkinLabel dSkinLabel3;
        private DSkin.Controls.DSkinLabel dSkinLabel4;
        private DSkin.Controls.DSkinLabel dSkinLabel2;
        private DSkin.Controls.DSkinLabel dSkinLabel1;
        private DSkin.Controls.DSkinLabel lblMode;
        private TalreNex.Controls.DropDownList ddlOutputFormat;
        private TalreNex.Controls.DropDownList ddlOutPutSize;
        protected TalreNex.Controls.SelectFile selectFileInput;
        private DSkin.Controls.DSkinLabel dSkinLabel5;
        protected TalreNex.Controls.SelectFile txtOutPath;
        private DSkin.Controls.DSkinLabel lblPath;
        private TalreNex.Controls.BlueButton btnRun;
        private DSkin.Controls.DSkinGroupBox dSkinGroupBox1;
        private DSkin.Controls.DSkinRadioButton radioNoWatermark;
        private DSkin.Controls.DSkinRadioButton radioCustomWatermark;
        private DSkin.Controls.DSkinGroupBox raidoGroup;
        private DSkin.Controls.DSkinRadioButton radioPageByPage;
        private DSkin.Controls.DSkinRadioButton radioSinglePage;
        private DSkin.Controls.DSkinGroupBox dSkinGroupBox2;
        private DSkin.Controls.DSkinRadioButton radioColor;
        private DSkin.Controls.DSkinRadioButton radioBW;
        private DSkin.Controls.DSkinGroupBox dSkinGroupBox3;
        private DSkin.Controls.DSkinRadioButton radioOutputAll;
        private DSkin.Controls.DSkinRadioButton radioOutputCustom;
        private DSkin.Controls.DSkinTextBox txtYM;
        protected TalreNex.Controls.SelectFile selectFileWater;
        private DSkin.Controls.DSkinLabel txtTS;
        private TalreNex.Controls.BlueLinkLabel linkSetWater;
    }
}
