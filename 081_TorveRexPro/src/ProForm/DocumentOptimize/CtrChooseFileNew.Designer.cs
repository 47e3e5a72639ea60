using DSkin.Controls;
using TalreNex.Controls;
namespace TorveRex.Pro.ProForm.DocumentOptimize
{
    partial class CtrChooseFileNew
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrChooseFileNew));
            this.bottomPanel = new DSkin.Controls.DSkinPanel();
            this.btnNext = new TalreNex.Controls.BlueButton();
            this.mainPanel1 = new DSkin.Controls.DSkinPanel();
            this.pnlRContent = new DSkin.Controls.DSkinPanel();
            this.pnlIntro = new DSkin.Controls.DSkinPanel();
            this.dSkinTabControl1 = new DSkin.Controls.DSkinTabControl();
            this.dSkinTabPage1 = new DSkin.Controls.DSkinTabPage();
            this.ZBWJPanelContent = new DSkin.Controls.DSkinPanel();
            this.PanelZBWJ = new DSkin.Controls.DSkinPanel();
            this.dSkinLabel2 = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel3 = new DSkin.Controls.DSkinLabel();
            this.lableShuoMing = new DSkin.Controls.DSkinLabel();
            this.btnDelFile = new DSkin.Controls.DSkinPictureBox();
            this.tipPanel = new DSkin.Controls.DSkinPanel();
            this.lblFileSuffix = new TalreNex.Controls.OrangeLabel();
            this.btnSelectFile = new TalreNex.Controls.WhiteBlueButton();
            this.lblZBWj = new DSkin.Controls.DSkinLabel();
            this.lblSelectFile = new DSkin.Controls.DSkinLabel();
            this.dSkinTabPage2 = new DSkin.Controls.DSkinTabPage();
            this.GCLXPanelContent = new DSkin.Controls.DSkinPanel();
            this.PanelGCLX = new DSkin.Controls.DSkinPanel();
            this.dSkinLabel5 = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel6 = new DSkin.Controls.DSkinLabel();
            this.btnGetAnBiaoJson = new TalreNex.Controls.BlueButton();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.ddlXiaQu = new TalreNex.Controls.DropDownList();
            this.ddlProjectType = new TalreNex.Controls.DropDownList();
            this.lableGCLX = new DSkin.Controls.DSkinLabel();
            this.lableProjectType = new DSkin.Controls.DSkinLabel();
            this.lableXiaQu = new DSkin.Controls.DSkinLabel();
            this.dSkinTabPage3 = new DSkin.Controls.DSkinTabPage();
            this.ZDYPanelContent = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.lblZDYtip = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel7 = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel8 = new DSkin.Controls.DSkinLabel();
            this.btnEditZDY = new DSkin.Controls.DSkinButton();
            this.lblZDY = new DSkin.Controls.DSkinLabel();
            this.PanelLTop = new DSkin.Controls.DSkinPanel();
            this.dSkinGroupBox2 = new DSkin.Controls.DSkinGroupBox();
            this.radioGCLX = new DSkin.Controls.DSkinRadioButton();
            this.radioZBWJ = new DSkin.Controls.DSkinRadioButton();
            this.radioZDY = new DSkin.Controls.DSkinRadioButton();
            this.dSkinLabel4 = new DSkin.Controls.DSkinLabel();
            this.lblTitleFunIntro = new DSkin.Controls.DSkinLabel();
            this.lblR = new DSkin.Controls.DSkinLabel();
            this.pnlLContent = new DSkin.Controls.DSkinPanel();
            this.pnlSelectFile = new DSkin.Controls.DSkinPanel();
            this.gridFileList = new TalreNex.Controls.NormalGridList();
            this.lblTipInfo = new DSkin.Controls.DSkinLabel();
            this.lblSelFileName = new DSkin.Controls.DSkinLabel();
            this.htmLblIntro = new DSkin.Controls.DSkinHtmlLabel();
            this.lblFilter = new DSkin.Controls.DSkinLabel();
            this.picUp = new DSkin.Controls.DSkinPictureBox();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.btnAddFile = new TalreNex.Controls.WhiteBlueButton();
            this.lblTitleUpFile = new DSkin.Controls.DSkinLabel();
            this.lblL = new DSkin.Controls.DSkinLabel();
            this.openFileDialogBox = new System.Windows.Forms.OpenFileDialog();
            this.bottomPanel.SuspendLayout();
            this.mainPanel1.SuspendLayout();
            this.pnlRContent.SuspendLayout();
            this.pnlIntro.SuspendLayout();
            this.dSkinTabControl1.SuspendLayout();
            this.dSkinTabPage1.SuspendLayout();
            this.PanelZBWJ.SuspendLayout();
            this.tipPanel.SuspendLayout();
            this.dSkinTabPage2.SuspendLayout();
            this.PanelGCLX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlXiaQu.InnerListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlProjectType.InnerListBox)).BeginInit();
            this.dSkinTabPage3.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.PanelLTop.SuspendLayout();
            this.dSkinGroupBox2.SuspendLayout();
            this.pnlLContent.SuspendLayout();
            this.pnlSelectFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFileList)).BeginInit();
            this.dSkinPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.bottomPanel.Controls.Add(this.btnNext);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(15, 600);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("bottomPanel.RightBottom")));
            this.bottomPanel.Size = new System.Drawing.Size(1019, 60);
            this.bottomPanel.TabIndex = 2;
            this.bottomPanel.Text = "dSkinPanel2";
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNext.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnNext.ButtonBorderWidth = 1;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNext.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnNext.DuiBackgroundRender.Radius = 4;
            this.btnNext.DuiBackgroundRender.RenderBorders = true;
            this.btnNext.Enabled = false ;
            this.btnNext.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnNext.HoverImage = null;
            this.btnNext.Location = new System.Drawing.Point(474, 19);
            this.btnNext.Margin = new System.Windows.Forms.Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.NormalImage = null;
            this.btnNext.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnNext.PressedImage = null;
            this.btnNext.Radius = 4;
            this.btnNext.ShowButtonBorder = true;
            this.btnNext.Size = new System.Drawing.Size(89, 32);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "下一步";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnNext.TextPadding = 0;
            this.btnNext.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // mainPanel1
            // 
            this.mainPanel1.BackColor = System.Drawing.Color.Transparent;
            this.mainPanel1.Controls.Add(this.pnlRContent);
            this.mainPanel1.Controls.Add(this.pnlLContent);
            this.mainPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel1.Location = new System.Drawing.Point(15, 15);
            this.mainPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.mainPanel1.Name = "mainPanel1";
            this.mainPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("mainPanel1.RightBottom")));
            this.mainPanel1.Size = new System.Drawing.Size(1019, 585);
            this.mainPanel1.TabIndex = 3;
            this.mainPanel1.Text = "dSkinPanel1";
            this.mainPanel1.SizeChanged += new System.EventHandler(this.mainPanel_SizeChanged);
            // 
            // pnlRContent
            // 
            this.pnlRContent.BackColor = System.Drawing.Color.White;
            this.pnlRContent.Controls.Add(this.pnlIntro);
            this.pnlRContent.Controls.Add(this.lblTitleFunIntro);
            this.pnlRContent.Controls.Add(this.lblR);
            this.pnlRContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRContent.Location = new System.Drawing.Point(509, 0);
            this.pnlRContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRContent.Name = "pnlRContent";
            this.pnlRContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRContent.RightBottom")));
            this.pnlRContent.Size = new System.Drawing.Size(510, 585);
            this.pnlRContent.TabIndex = 16;
            // 
            // pnlIntro
            // 
            this.pnlIntro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlIntro.BackColor = System.Drawing.Color.FromArgb(248, 250, 253);
            this.pnlIntro.Controls.Add(this.dSkinTabControl1);
            this.pnlIntro.Controls.Add(this.PanelLTop);
            this.pnlIntro.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(182, 200, 214);
            this.pnlIntro.DuiBackgroundRender.BorderType = DSkin.DirectUI.BorderTypes.Solid;
            this.pnlIntro.DuiBackgroundRender.Radius = 4;
            this.pnlIntro.DuiBackgroundRender.RenderBorders = true;
            this.pnlIntro.Location = new System.Drawing.Point(20, 70);
            this.pnlIntro.Margin = new System.Windows.Forms.Padding(0);
            this.pnlIntro.Name = "pnlIntro";
            this.pnlIntro.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlIntro.RightBottom")));
            this.pnlIntro.Size = new System.Drawing.Size(469, 513);
            this.pnlIntro.TabIndex = 5;
            // 
            // dSkinTabControl1
            // 
            this.dSkinTabControl1.BitmapCache = false;
            this.dSkinTabControl1.Controls.Add(this.dSkinTabPage1);
            this.dSkinTabControl1.Controls.Add(this.dSkinTabPage2);
            this.dSkinTabControl1.Controls.Add(this.dSkinTabPage3);
            this.dSkinTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabControl1.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))))};
            this.dSkinTabControl1.ItemBackgroundImage = null;
            this.dSkinTabControl1.ItemBackgroundImageHover = null;
            this.dSkinTabControl1.ItemBackgroundImageSelected = null;
            this.dSkinTabControl1.ItemSize = new System.Drawing.Size(100, 1);
            this.dSkinTabControl1.Location = new System.Drawing.Point(0, 61);
            this.dSkinTabControl1.Name = "dSkinTabControl1";
            this.dSkinTabControl1.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))))};
            this.dSkinTabControl1.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.dSkinTabControl1.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.White};
            this.dSkinTabControl1.SelectedBottomLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.dSkinTabControl1.SelectedBottomLineHeight = ((uint)(2u));
            this.dSkinTabControl1.Size = new System.Drawing.Size(469, 452);
            this.dSkinTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.dSkinTabControl1.TabIndex = 150;
            this.dSkinTabControl1.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.dSkinTabControl1.UpdownBtnArrowPressColor = System.Drawing.Color.Gray;
            this.dSkinTabControl1.UpdownBtnBackColor = System.Drawing.Color.White;
            this.dSkinTabControl1.UpdownBtnBorderColor = System.Drawing.Color.Black;
            // 
            // dSkinTabPage1
            // 
            this.dSkinTabPage1.BackColor = System.Drawing.Color.Transparent; 
            
            this.dSkinTabPage1.Controls.Add(this.ZBWJPanelContent);
            this.dSkinTabPage1.Controls.Add(this.PanelZBWJ);
            this.dSkinTabPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage1.Location = new System.Drawing.Point(0, 1);
            this.dSkinTabPage1.Name = "dSkinTabPage1";
            this.dSkinTabPage1.Size = new System.Drawing.Size(469, 451);
            this.dSkinTabPage1.TabIndex = 0;
            this.dSkinTabPage1.TabItemImage = null;
            this.dSkinTabPage1.Visible = false;
            // 
            // ZBWJPanelContent
            // 
            this.ZBWJPanelContent.AutoSize = true;
            this.ZBWJPanelContent.BackColor = System.Drawing.Color.Transparent; 
            this.ZBWJPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZBWJPanelContent.Location = new System.Drawing.Point(0, 119);
            this.ZBWJPanelContent.Name = "ZBWJPanelContent";
            this.ZBWJPanelContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("ZBWJPanelContent.RightBottom")));
            this.ZBWJPanelContent.Size = new System.Drawing.Size(469, 332);
            this.ZBWJPanelContent.TabIndex = 155;
            this.ZBWJPanelContent.Text = "dSkinPanel2";
            // 
            // PanelZBWJ
            // 
            this.PanelZBWJ.BackColor = System.Drawing.Color.Transparent; 
            
            this.PanelZBWJ.Controls.Add(this.dSkinLabel2);
            this.PanelZBWJ.Controls.Add(this.dSkinLabel3);
            this.PanelZBWJ.Controls.Add(this.lableShuoMing);
            this.PanelZBWJ.Controls.Add(this.btnDelFile);
            this.PanelZBWJ.Controls.Add( this.tipPanel);
            this.PanelZBWJ.Controls.Add(this.btnSelectFile);
            this.PanelZBWJ.Controls.Add(this.lblZBWj);
            this.PanelZBWJ.Controls.Add(this.lblSelectFile);
            this.PanelZBWJ.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelZBWJ.Location = new System.Drawing.Point(0, 0);
            this.PanelZBWJ.Name = "PanelZBWJ";
            this.PanelZBWJ.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanelZBWJ.RightBottom")));
            this.PanelZBWJ.Size = new System.Drawing.Size(469, 119);
            this.PanelZBWJ.TabIndex = 154;
            // 
            // dSkinLabel2
            // 
            this.dSkinLabel2.Font = new System.Drawing.Font("Microsoft YaHei", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dSkinLabel2.Location = new System.Drawing.Point(20, 90);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Size = new System.Drawing.Size(114, 22);
            this.dSkinLabel2.TabIndex = 155;
            this.dSkinLabel2.Text = "招标文件格式";
            this.dSkinLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dSkinLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinLabel3
            // 
            this.dSkinLabel3.BackColor = System.Drawing.Color.FromArgb(56, 121, 247);
            this.dSkinLabel3.Location = new System.Drawing.Point(8, 94);
            this.dSkinLabel3.Name = "dSkinLabel3";
            this.dSkinLabel3.Size = new System.Drawing.Size(4, 16);
            this.dSkinLabel3.TabIndex = 154;
            // 
            // lableShuoMing
            // 
            this.lableShuoMing.AutoEllipsis = true;
            this.lableShuoMing.AutoSize = false;
            this.lableShuoMing.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lableShuoMing.ForeColor = System.Drawing.Color.FromArgb(247, 105, 100);
            this.lableShuoMing.Location = new System.Drawing.Point(18, 6);
            this.lableShuoMing.Name = "lableShuoMing";
            this.lableShuoMing.Size = new System.Drawing.Size(372, 19);
            this.lableShuoMing.TabIndex = 153;
            this.lableShuoMing.Text = "匹配招标文件：二次研发招标文件结构";
            // 
            // btnDelFile
            // 
            this.btnDelFile.BackColor = System.Drawing.Color.White;
            this.btnDelFile.BackgroundImage = global::TorveRex.Pro.Properties.Resources.Union;
            this.btnDelFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDelFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelFile.Image = null;
            this.btnDelFile.Images = null ;
            this.btnDelFile.Location = new System.Drawing.Point(220, 33);
            this.btnDelFile.Name = "btnDelFile";
            this.btnDelFile.Size = new System.Drawing.Size(17, 17);
            this.btnDelFile.TabIndex = 151;
            // 
            // tipPanel
            // 
            this.tipPanel.BackColor = System.Drawing.Color.Transparent; 
            this.tipPanel.Controls.Add(this.lblFileSuffix);
            this.tipPanel.Location = new System.Drawing.Point(243, 34);
            this.tipPanel.Name = "tipPanel";
            this.tipPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("tipPanel.RightBottom")));
            this.tipPanel.Size = new System.Drawing.Size(204, 17);
            this.tipPanel.TabIndex = 152;
            this.tipPanel.Text = "dSkinPanel2";
            // 
            // lblFileSuffix
            // 
            this.lblFileSuffix.AutoEllipsis = true;
            this.lblFileSuffix.AutoSize = false;
            this.lblFileSuffix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFileSuffix.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileSuffix.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblFileSuffix.Location = new System.Drawing.Point(0, 0);
            this.lblFileSuffix.Margin = new System.Windows.Forms.Padding(0);
            this.lblFileSuffix.Name = "lblFileSuffix";
            this.lblFileSuffix.Size = new System.Drawing.Size(204, 17);
            this.lblFileSuffix.TabIndex = 150;
            this.lblFileSuffix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileSuffix.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.AutoSize = false;
            this.btnSelectFile.ButtonBorderWidth = 1;
            this.btnSelectFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelectFile.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSelectFile.DuiBackgroundRender.Radius = 4;
            this.btnSelectFile.DuiBackgroundRender.RenderBorders = true;
            this.btnSelectFile.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSelectFile.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSelectFile.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnSelectFile.HoverImage = null;
            this.btnSelectFile.Location = new System.Drawing.Point(119, 31);
            this.btnSelectFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.NormalImage = null;
            this.btnSelectFile.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnSelectFile.PressedImage = null;
            this.btnSelectFile.Radius = 4;
            this.btnSelectFile.ShowButtonBorder = true;
            this.btnSelectFile.Size = new System.Drawing.Size(90, 28);
            this.btnSelectFile.TabIndex = 148;
            this.btnSelectFile.Text = "选择文件";
            this.btnSelectFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelectFile.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnSelectFile.TextPadding = 0;
            this.btnSelectFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // lblZBWj
            // 
            this.lblZBWj.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblZBWj.ForeColor = System.Drawing.Color.FromArgb(37, 37, 38);
            this.lblZBWj.Location = new System.Drawing.Point(18, 31);
            this.lblZBWj.Name = "lblZBWj";
            this.lblZBWj.Size = new System.Drawing.Size(92, 21);
            this.lblZBWj.TabIndex = 10;
            this.lblZBWj.Text = "招标文件";
            this.lblZBWj.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblZBWj.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblSelectFile
            // 
            this.lblSelectFile.AutoEllipsis = true;
            this.lblSelectFile.AutoSize = false;
            this.lblSelectFile.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectFile.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblSelectFile.Location = new System.Drawing.Point(119, 66);
            this.lblSelectFile.Name = "lblSelectFile";
            this.lblSelectFile.Size = new System.Drawing.Size(328, 19);
            this.lblSelectFile.TabIndex = 149;
            this.lblSelectFile.Visible = false;
            // 
            // dSkinTabPage2
            // 
            this.dSkinTabPage2.BackColor = System.Drawing.Color.Transparent; 
            
            this.dSkinTabPage2.Controls.Add(this.GCLXPanelContent);
            this.dSkinTabPage2.Controls.Add(this.PanelGCLX);
            this.dSkinTabPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage2.Location = new System.Drawing.Point(0, 1);
            this.dSkinTabPage2.Name = "dSkinTabPage2";
            this.dSkinTabPage2.Size = new System.Drawing.Size(469, 451);
            this.dSkinTabPage2.TabIndex = 1;
            this.dSkinTabPage2.TabItemImage = null;
            this.dSkinTabPage2.Visible = false;
            // 
            // GCLXPanelContent
            // 
            this.GCLXPanelContent.AutoSize = true;
            this.GCLXPanelContent.BackColor = System.Drawing.Color.Transparent; 
            this.GCLXPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GCLXPanelContent.Location = new System.Drawing.Point(0, 143);
            this.GCLXPanelContent.Name = "GCLXPanelContent";
            this.GCLXPanelContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("GCLXPanelContent.RightBottom")));
            this.GCLXPanelContent.Size = new System.Drawing.Size(469, 308);
            this.GCLXPanelContent.TabIndex = 156;
            this.GCLXPanelContent.Text = "dSkinPanel2";
            // 
            // PanelGCLX
            // 
            this.PanelGCLX.BackColor = System.Drawing.Color.Transparent; 

            this.PanelGCLX.Controls.Add(this.dSkinLabel5);
            this.PanelGCLX.Controls.Add(this.dSkinLabel6);
            this.PanelGCLX.Controls.Add(this.btnGetAnBiaoJson);
            this.PanelGCLX.Controls.Add(this.dSkinLabel1);
            this.PanelGCLX.Controls.Add(this.ddlXiaQu);
            this.PanelGCLX.Controls.Add( this.ddlProjectType);
            this.PanelGCLX.Controls.Add(this.lableGCLX);
            this.PanelGCLX.Controls.Add(this.lableProjectType);
            this.PanelGCLX.Controls.Add(this.lableXiaQu);
            this.PanelGCLX.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelGCLX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PanelGCLX.Location = new System.Drawing.Point(0, 0);
            this.PanelGCLX.Name = "PanelGCLX";
            this.PanelGCLX.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanelGCLX.RightBottom")));
            this.PanelGCLX.Size = new System.Drawing.Size(469, 143);
            this.PanelGCLX.TabIndex = 155;
            // 
            // dSkinLabel5
            // 
            this.dSkinLabel5.Font = new System.Drawing.Font("Microsoft YaHei", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel5.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dSkinLabel5.Location = new System.Drawing.Point(18, 116);
            this.dSkinLabel5.Name = "dSkinLabel5";
            this.dSkinLabel5.Size = new System.Drawing.Size(114, 22);
            this.dSkinLabel5.TabIndex = 163;
            this.dSkinLabel5.Text = "招标文件格式";
            this.dSkinLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dSkinLabel5.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinLabel6
            // 
            this.dSkinLabel6.BackColor = System.Drawing.Color.FromArgb(56, 121, 247);
            this.dSkinLabel6.Location = new System.Drawing.Point(6, 120);
            this.dSkinLabel6.Name = "dSkinLabel6";
            this.dSkinLabel6.Size = new System.Drawing.Size(4, 16);
            this.dSkinLabel6.TabIndex = 162;
            // 
            // btnGetAnBiaoJson
            // 
            this.btnGetAnBiaoJson.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGetAnBiaoJson.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnGetAnBiaoJson.ButtonBorderWidth = 1;
            this.btnGetAnBiaoJson.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGetAnBiaoJson.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnGetAnBiaoJson.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnGetAnBiaoJson.DuiBackgroundRender.Radius = 4;
            this.btnGetAnBiaoJson.DuiBackgroundRender.RenderBorders = true;
            this.btnGetAnBiaoJson.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnGetAnBiaoJson.ForeColor = System.Drawing.Color.White;
            this.btnGetAnBiaoJson.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnGetAnBiaoJson.HoverImage = null;
            this.btnGetAnBiaoJson.Location = new System.Drawing.Point(86, 75);
            this.btnGetAnBiaoJson.Margin = new System.Windows.Forms.Padding(0);
            this.btnGetAnBiaoJson.Name = "btnGetAnBiaoJson";
            this.btnGetAnBiaoJson.NormalImage = null;
            this.btnGetAnBiaoJson.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnGetAnBiaoJson.PressedImage = null;
            this.btnGetAnBiaoJson.Radius = 4;
            this.btnGetAnBiaoJson.ShowButtonBorder = true;
            this.btnGetAnBiaoJson.Size = new System.Drawing.Size(60, 32);
            this.btnGetAnBiaoJson.TabIndex = 161;
            this.btnGetAnBiaoJson.Text = "获取";
            this.btnGetAnBiaoJson.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGetAnBiaoJson.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnGetAnBiaoJson.TextPadding = 0;
            this.btnGetAnBiaoJson.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnGetAnBiaoJson.Click += new System.EventHandler(this.btnGetAnBiaoJson_Click);
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel1.ForeColor = System.Drawing.Color.FromArgb(247, 105, 100);
            this.dSkinLabel1.Location = new System.Drawing.Point(12, 7);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(308, 21);
            this.dSkinLabel1.TabIndex = 159;
            this.dSkinLabel1.Text = "工程类型和地区用以自动匹配标准招标文件";
            this.dSkinLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dSkinLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // ddlXiaQu
            // 
            this.ddlXiaQu.AutoDrawSelecedItem = true;
            this.ddlXiaQu.ButtonBorderWidth = 1;
            this.ddlXiaQu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ddlXiaQu.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ddlXiaQu.DisplayMember = null;
            this.ddlXiaQu.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.ddlXiaQu.DuiBackgroundRender.Radius = 4;
            this.ddlXiaQu.DuiBackgroundRender.RenderBorders = true;
            this.ddlXiaQu.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlXiaQu.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.ddlXiaQu.HoverColor = System.Drawing.Color.White;
            this.ddlXiaQu.HoverImage = null;
            this.ddlXiaQu.Image = ((System.Drawing.Image)(resources.GetObject("ddlXiaQu.Image")));
            this.ddlXiaQu.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ddlXiaQu.ImageOffset = new System.Drawing.Point(-10, 0);
            this.ddlXiaQu.ItemHoverBackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.ddlXiaQu.Location = new System.Drawing.Point(324, 43);
            this.ddlXiaQu.Margin = new System.Windows.Forms.Padding(0);
            this.ddlXiaQu.Name = "ddlXiaQu";
            this.ddlXiaQu.NormalImage = null;
            this.ddlXiaQu.PaddingLeft = 2;
            this.ddlXiaQu.PressColor = System.Drawing.Color.White;
            this.ddlXiaQu.PressedImage = null;
            this.ddlXiaQu.Radius = 0;
            this.ddlXiaQu.SelectedIndex = -1;
            this.ddlXiaQu.ShowArrow = false;
            this.ddlXiaQu.ShowButtonBorder = false;
            this.ddlXiaQu.Size = new System.Drawing.Size(130, 21);
            this.ddlXiaQu.TabIndex = 158;
            this.ddlXiaQu.Text = "吉州区";
            this.ddlXiaQu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ddlXiaQu.TextPadding = 3;
            this.ddlXiaQu.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // 
            // ddlXiaQu.InnerListBox
            // 
            this.ddlXiaQu.InnerListBox.BackColor = System.Drawing.Color.White;
            this.ddlXiaQu.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.ddlXiaQu.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.ddlXiaQu.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.ddlXiaQu.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.ddlXiaQu.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.ddlXiaQu.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.ddlXiaQu.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.ddlXiaQu.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.ddlXiaQu.InnerListBox.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlXiaQu.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ddlXiaQu.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.ddlXiaQu.InnerListBox.Name = "";
            this.ddlXiaQu.InnerListBox.ScrollBarWidth = 12;
            this.ddlXiaQu.InnerListBox.TabIndex = 0;
            this.ddlXiaQu.InnerListBox.Value = 0D;
            this.ddlXiaQu.IsDrawText = false;
            // 
            // ddlXiaQu.ToolStripDropDown
            // 
            this.ddlXiaQu.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.ddlXiaQu.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ddlXiaQu.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.ddlXiaQu.ToolStripDropDown.Name = "";
            this.ddlXiaQu.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.ddlXiaQu.ToolStripDropDown.Resizable = false;
            this.ddlXiaQu.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.ddlXiaQu.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.ddlXiaQu.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.ddlXiaQu.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.LeftBottom;
            this.ddlXiaQu.ValueMember = null;
            // 
            // ddlProjectType
            // 
            this.ddlProjectType.AutoDrawSelecedItem = true;
            this.ddlProjectType.ButtonBorderWidth = 1;
            this.ddlProjectType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ddlProjectType.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ddlProjectType.DisplayMember = null ;
            this.ddlProjectType.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.ddlProjectType.DuiBackgroundRender.Radius = 4;
            this.ddlProjectType.DuiBackgroundRender.RenderBorders = true;
            this.ddlProjectType.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlProjectType.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.ddlProjectType.HoverColor = System.Drawing.Color.White;
            this.ddlProjectType.HoverImage = null;
            this.ddlProjectType.Image = ((System.Drawing.Image)(resources.GetObject("ddlProjectType.Image")));
            this.ddlProjectType.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ddlProjectType.ImageOffset = new System.Drawing.Point(-10, 0);
            this.ddlProjectType.ItemHoverBackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.ddlProjectType.Location = new System.Drawing.Point(86, 43);
            this.ddlProjectType.Margin = new System.Windows.Forms.Padding(0);
            this.ddlProjectType.Name = "ddlProjectType";
            this.ddlProjectType.NormalImage = null;
            this.ddlProjectType.PaddingLeft = 2;
            this.ddlProjectType.PressColor = System.Drawing.Color.White;
            this.ddlProjectType.PressedImage = null;
            this.ddlProjectType.Radius = 0;
            this.ddlProjectType.SelectedIndex = -1;
            this.ddlProjectType.ShowArrow = false;
            this.ddlProjectType.ShowButtonBorder = false;
            this.ddlProjectType.Size = new System.Drawing.Size(130, 21);
            this.ddlProjectType.TabIndex = 157;
            this.ddlProjectType.Text = "房屋建筑工程-施工类";
            this.ddlProjectType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ddlProjectType.TextPadding = 3;
            this.ddlProjectType.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // ddlProjectType.InnerListBox
            // 
            this.ddlProjectType.InnerListBox.BackColor = System.Drawing.Color.White;
            this.ddlProjectType.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.ddlProjectType.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.ddlProjectType.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.ddlProjectType.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.ddlProjectType.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.ddlProjectType.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.ddlProjectType.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.ddlProjectType.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.ddlProjectType.InnerListBox.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlProjectType.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ddlProjectType.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.ddlProjectType.InnerListBox.Name = "";
            this.ddlProjectType.InnerListBox.ScrollBarWidth = 12;
            this.ddlProjectType.InnerListBox.TabIndex = 0;
            this.ddlProjectType.InnerListBox.Value = 0D;
            this.ddlProjectType.IsDrawText = false;

            // 
            // ddlProjectType.ToolStripDropDown
            // 
            this.ddlProjectType.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.ddlProjectType.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ddlProjectType.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.ddlProjectType.ToolStripDropDown.Name = "";
            this.ddlProjectType.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.ddlProjectType.ToolStripDropDown.Resizable = false;
            this.ddlProjectType.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.ddlProjectType.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.ddlProjectType.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.ddlProjectType.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.LeftBottom;
            this.ddlProjectType.ValueMember = null;
            // 
            // lableGCLX
            // 
            this.lableGCLX.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lableGCLX.ForeColor = System.Drawing.Color.FromArgb(37, 37, 38);
            this.lableGCLX.Location = new System.Drawing.Point(18, 43);
            this.lableGCLX.Name = "lableGCLX";
            this.lableGCLX.Size = new System.Drawing.Size(2, 19);
            this.lableGCLX.TabIndex = 156;
            this.lableGCLX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lableGCLX.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lableProjectType
            // 
            this.lableProjectType.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lableProjectType.ForeColor = System.Drawing.Color.FromArgb(37, 37, 38);
            this.lableProjectType.Location = new System.Drawing.Point(12, 41);
            this.lableProjectType.Name = "lableProjectType";
            this.lableProjectType.Size = new System.Drawing.Size(63, 21);
            this.lableProjectType.TabIndex = 152;
            this.lableProjectType.Text = "工程类型";
            this.lableProjectType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lableProjectType.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lableXiaQu
            // 
            this.lableXiaQu.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lableXiaQu.ForeColor = System.Drawing.Color.FromArgb(37, 37, 38);
            this.lableXiaQu.Location = new System.Drawing.Point(238, 43);
            this.lableXiaQu.Name = "lableXiaQu";
            this.lableXiaQu.Size = new System.Drawing.Size(63, 21);
            this.lableXiaQu.TabIndex = 153;
            this.lableXiaQu.Text = "辖区选择";
            this.lableXiaQu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lableXiaQu.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinTabPage3
            // 
            this.dSkinTabPage3.BackColor = System.Drawing.Color.Transparent; 

            this.dSkinTabPage3.Controls.Add(this.ZDYPanelContent);
            this.dSkinTabPage3.Controls.Add(this.dSkinPanel2);
            this.dSkinTabPage3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage3.Location = new System.Drawing.Point(0, 1);
            this.dSkinTabPage3.Name = "dSkinTabPage3";
            this.dSkinTabPage3.Size = new System.Drawing.Size(469, 451);
            this.dSkinTabPage3.TabIndex = 2;
            this.dSkinTabPage3.TabItemImage = null;
            this.dSkinTabPage3.Visible = false;
            // 
            // ZDYPanelContent
            // 
            this.ZDYPanelContent.AutoSize = true;
            this.ZDYPanelContent.BackColor = System.Drawing.Color.Transparent; 
            this.ZDYPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZDYPanelContent.Location = new System.Drawing.Point(0, 93);
            this.ZDYPanelContent.Name = "ZDYPanelContent";
            this.ZDYPanelContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("ZDYPanelContent.RightBottom")));
            this.ZDYPanelContent.Size = new System.Drawing.Size(469, 358);
            this.ZDYPanelContent.TabIndex = 157;
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent; 

            this.dSkinPanel2.Controls.Add(this.lblZDYtip);
            this.dSkinPanel2.Controls.Add(this.dSkinLabel7);
            this.dSkinPanel2.Controls.Add(this.dSkinLabel8);
            this.dSkinPanel2.Controls.Add(this.btnEditZDY);
            this.dSkinPanel2.Controls.Add(this.lblZDY);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinPanel2.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(469, 93);
            this.dSkinPanel2.TabIndex = 12;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // lblZDYtip
            // 
            this.lblZDYtip.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblZDYtip.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblZDYtip.Location = new System.Drawing.Point(107, 16);
            this.lblZDYtip.Name = "lblZDYtip";
            this.lblZDYtip.Size = new System.Drawing.Size(63, 21);
            this.lblZDYtip.TabIndex = 166;
            this.lblZDYtip.Text = "(已选择)";
            this.lblZDYtip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblZDYtip.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblZDYtip.Visible = false;
            // 
            // dSkinLabel7
            // 
            this.dSkinLabel7.Font = new System.Drawing.Font("Microsoft YaHei", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel7.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dSkinLabel7.Location = new System.Drawing.Point(21, 64);
            this.dSkinLabel7.Name = "dSkinLabel7";
            this.dSkinLabel7.Size = new System.Drawing.Size(114, 22);
            this.dSkinLabel7.TabIndex = 165;
            this.dSkinLabel7.Text = "招标文件格式";
            this.dSkinLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dSkinLabel7.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinLabel8
            // 
            this.dSkinLabel8.BackColor = System.Drawing.Color.FromArgb(56, 121, 247);
            this.dSkinLabel8.Location = new System.Drawing.Point(9, 68);
            this.dSkinLabel8.Name = "dSkinLabel8";
            this.dSkinLabel8.Size = new System.Drawing.Size(4, 16);
            this.dSkinLabel8.TabIndex = 164;
            // 
            // btnEditZDY
            // 
            this.btnEditZDY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnEditZDY.ButtonBorderWidth = 1;
            this.btnEditZDY.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditZDY.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEditZDY.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.btnEditZDY.DuiBackgroundRender.Radius = 2;
            this.btnEditZDY.DuiBackgroundRender.RenderBorders = true;
            this.btnEditZDY.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEditZDY.ForeColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.btnEditZDY.HoverColor = System.Drawing.Color.Empty;
            this.btnEditZDY.HoverImage = null;
            this.btnEditZDY.Image = global::TorveRex.Pro.Properties.Resources.edit;
            this.btnEditZDY.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditZDY.ImageOffset = new System.Drawing.Point(7, 0);
            this.btnEditZDY.Location = new System.Drawing.Point(176, 16);
            this.btnEditZDY.Name = "btnEditZDY";
            this.btnEditZDY.NormalImage = null;
            this.btnEditZDY.PressColor = System.Drawing.Color.Empty;
            this.btnEditZDY.PressedImage = null;
            this.btnEditZDY.Radius = 0;
            this.btnEditZDY.ShowButtonBorder = true;
            this.btnEditZDY.Size = new System.Drawing.Size(109, 24);
            this.btnEditZDY.TabIndex = 12;
            this.btnEditZDY.Text = "请选择文件";
            this.btnEditZDY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEditZDY.TextInnerPadding = new System.Windows.Forms.Padding(14, 1, 0, 0);
            this.btnEditZDY.TextPadding = 0;
            this.btnEditZDY.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnEditZDY_MouseClick);
            // 
            // lblZDY
            // 
            this.lblZDY.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblZDY.ForeColor = System.Drawing.Color.FromArgb(37, 37, 38);
            this.lblZDY.Location = new System.Drawing.Point(9, 16);
            this.lblZDY.Name = "lblZDY";
            this.lblZDY.Size = new System.Drawing.Size(92, 21);
            this.lblZDY.TabIndex = 11;
            this.lblZDY.Text = "自定义文件";
            this.lblZDY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblZDY.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // PanelLTop
            // 
            this.PanelLTop.BackColor = System.Drawing.Color.Transparent; 

            this.PanelLTop.Controls.Add(this.dSkinGroupBox2);
            this.PanelLTop.Controls.Add(this.dSkinLabel4);
            this.PanelLTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelLTop.Location = new System.Drawing.Point(0, 0);
            this.PanelLTop.Name = "PanelLTop";
            this.PanelLTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanelLTop.RightBottom")));
            this.PanelLTop.Size = new System.Drawing.Size(469, 61);
            this.PanelLTop.TabIndex = 149;
            this.PanelLTop.Text = "dSkinPanel2";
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
            this.dSkinGroupBox2.Controls.Add(this.radioGCLX);
            this.dSkinGroupBox2.Controls.Add(this.radioZBWJ);
            this.dSkinGroupBox2.Controls.Add(this.radioZDY);
            this.dSkinGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinGroupBox2.Location = new System.Drawing.Point(105, 0);
            this.dSkinGroupBox2.Margin = new System.Windows.Forms.Padding(0);
            this.dSkinGroupBox2.Name = "dSkinGroupBox2";
            this.dSkinGroupBox2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinGroupBox2.RightBottom")));
            this.dSkinGroupBox2.Size = new System.Drawing.Size(364, 61);
            this.dSkinGroupBox2.TabIndex = 147;
            // 
            // radioGCLX
            // 
            this.radioGCLX.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radioGCLX.Checked = false;
            this.radioGCLX.CheckFlagColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.radioGCLX.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.radioGCLX.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.radioGCLX.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.radioGCLX.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.radioGCLX.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(226)))), ((int)(((byte)(188)))));
            this.radioGCLX.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.radioGCLX.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.radioGCLX.CheckRectWidth = 14;
            this.radioGCLX.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.radioGCLX.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radioGCLX.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.radioGCLX.InnerPaddingWidth = 2;
            this.radioGCLX.InnerRectInflate = 4;
            this.radioGCLX.Location = new System.Drawing.Point(144, 17);
            this.radioGCLX.Name = "radioGCLX";
            this.radioGCLX.Size = new System.Drawing.Size(113, 24);
            this.radioGCLX.SpaceBetweenCheckMarkAndText = 3;
            this.radioGCLX.TabIndex = 6;
            this.radioGCLX.Tag = "CaseFileCompareEdition";
            this.radioGCLX.Text = "工程类型文件";
            this.radioGCLX.TextColorDisabled = System.Drawing.Color.Gray;
            this.radioGCLX.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.radioGCLX.CheckedChanged += new System.EventHandler(this.radioOutputCustom_CheckedChanged);
            // 
            // radioZBWJ
            // 
            this.radioZBWJ.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radioZBWJ.Checked = true;
            this.radioZBWJ.CheckFlagColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.radioZBWJ.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.radioZBWJ.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.radioZBWJ.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.radioZBWJ.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.radioZBWJ.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(226)))), ((int)(((byte)(188)))));
            this.radioZBWJ.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.radioZBWJ.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.radioZBWJ.CheckRectWidth = 14;
            this.radioZBWJ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioZBWJ.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radioZBWJ.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.radioZBWJ.InnerPaddingWidth = 2;
            this.radioZBWJ.InnerRectInflate = 4;
            this.radioZBWJ.Location = new System.Drawing.Point(8, 17);
            this.radioZBWJ.Name = "radioZBWJ";
            this.radioZBWJ.Size = new System.Drawing.Size(113, 24);
            this.radioZBWJ.SpaceBetweenCheckMarkAndText = 3;
            this.radioZBWJ.TabIndex = 4;
            this.radioZBWJ.Tag = "BusinessBookCompareEdition";
            this.radioZBWJ.Text = "匹配招标文件";
            this.radioZBWJ.TextColorDisabled = System.Drawing.Color.Gray;
            this.radioZBWJ.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.radioZBWJ.CheckedChanged += new System.EventHandler(this.radioOutputCustom_CheckedChanged);
            // 
            // radioZDY
            // 
            this.radioZDY.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radioZDY.Checked = false;
            this.radioZDY.CheckFlagColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.radioZDY.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.radioZDY.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.radioZDY.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.radioZDY.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.radioZDY.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(226)))), ((int)(((byte)(188)))));
            this.radioZDY.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.radioZDY.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.radioZDY.CheckRectWidth = 14;
            this.radioZDY.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.radioZDY.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radioZDY.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.radioZDY.InnerPaddingWidth = 2;
            this.radioZDY.InnerRectInflate = 4;
            this.radioZDY.Location = new System.Drawing.Point(280, 17);
            this.radioZDY.Name = "radioZDY";
            this.radioZDY.Size = new System.Drawing.Size(69, 24);
            this.radioZDY.SpaceBetweenCheckMarkAndText = 3;
            this.radioZDY.TabIndex = 5;
            this.radioZDY.Tag = "CaseFileCompareEdition";
            this.radioZDY.Text = "自定义";
            this.radioZDY.TextColorDisabled = System.Drawing.Color.Gray;
            this.radioZDY.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.radioZDY.CheckedChanged += new System.EventHandler(this.radioOutputCustom_CheckedChanged);
            // 
            // dSkinLabel4
            // 
            this.dSkinLabel4.AutoSize = false;
            this.dSkinLabel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.dSkinLabel4.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel4.ForeColor = System.Drawing.Color.FromArgb(37, 37, 38);
            this.dSkinLabel4.Location = new System.Drawing.Point(0, 0);
            this.dSkinLabel4.Name = "dSkinLabel4";
            this.dSkinLabel4.Size = new System.Drawing.Size(105, 61);
            this.dSkinLabel4.TabIndex = 146;
            this.dSkinLabel4.Text = "请选择文件";
            this.dSkinLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTitleFunIntro
            // 
            this.lblTitleFunIntro.Font = new System.Drawing.Font("Microsoft YaHei", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitleFunIntro.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblTitleFunIntro.Location = new System.Drawing.Point(32, 27);
            this.lblTitleFunIntro.Name = "lblTitleFunIntro";
            this.lblTitleFunIntro.Size = new System.Drawing.Size(130, 24);
            this.lblTitleFunIntro.TabIndex = 4;
            this.lblTitleFunIntro.Text = "功能说明";
            this.lblTitleFunIntro.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitleFunIntro.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblR
            // 
            this.lblR.BackColor = System.Drawing.Color.FromArgb(56, 121, 247);
            this.lblR.Location = new System.Drawing.Point(20, 27);
            this.lblR.Name = "lblR";
            this.lblR.Size = new System.Drawing.Size(4, 24);
            this.lblR.TabIndex = 3;
            // 
            // pnlLContent
            // 
            this.pnlLContent.BackColor = System.Drawing.Color.White;
            this.pnlLContent.Controls.Add(this.pnlSelectFile);
            this.pnlLContent.Controls.Add(this.lblTitleUpFile);
            this.pnlLContent.Controls.Add(this.lblL);
            this.pnlLContent.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLContent.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.pnlLContent.Location = new System.Drawing.Point(0, 0);
            this.pnlLContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLContent.Name = "pnlLContent";
            this.pnlLContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLContent.RightBottom")));
            this.pnlLContent.Size = new System.Drawing.Size(509, 585);
            this.pnlLContent.TabIndex = 15;
            this.pnlLContent.Text = "dSkinPanel4";
            // 
            // pnlSelectFile
            // 
            this.pnlSelectFile.AllowDrop = true;
            this.pnlSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSelectFile.BackColor = System.Drawing.Color.Transparent; 
            this.pnlSelectFile.BackgroundImage = global::TorveRex.Pro.Properties.Resources.zbUpBg;
            this.pnlSelectFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSelectFile.Controls.Add(this.gridFileList);
            this.pnlSelectFile.Controls.Add(this.lblTipInfo);
            this.pnlSelectFile.Controls.Add(this.lblSelFileName);
            this.pnlSelectFile.Controls.Add(this.htmLblIntro);
            this.pnlSelectFile.Controls.Add(this.lblFilter);
            this.pnlSelectFile.Controls.Add(this.picUp);
            this.pnlSelectFile.Controls.Add(this.dSkinPanel1);
            this.pnlSelectFile.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(182, 200, 214);
            this.pnlSelectFile.DuiBackgroundRender.BorderType = DSkin.DirectUI.BorderTypes.Solid;
            this.pnlSelectFile.DuiBackgroundRender.Radius = 4;
            this.pnlSelectFile.DuiBackgroundRender.RenderBorders = true;
            this.pnlSelectFile.Location = new System.Drawing.Point(20, 70);
            this.pnlSelectFile.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSelectFile.Name = "pnlSelectFile";
            this.pnlSelectFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSelectFile.RightBottom")));
            this.pnlSelectFile.Size = new System.Drawing.Size(489, 513);
            this.pnlSelectFile.TabIndex = 4;
            // 
            // gridFileList
            // 
            this.gridFileList.BackColor = System.Drawing.Color.FromArgb(248, 250, 253);
            this.gridFileList.BackPageButton.AdaptImage = true;
            this.gridFileList.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.BackPageButton.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.BackPageButton.Location = new System.Drawing.Point(386, 4);
            this.gridFileList.BackPageButton.Name = "BackPageButton";
            this.gridFileList.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.BackPageButton.Radius = 0;
            this.gridFileList.BackPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridFileList.BackPageButton.Text = "上一页";
            this.gridFileList.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.Borders.AllColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridFileList.Borders.AllWidth = 0;
            this.gridFileList.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridFileList.Borders.BottomWidth = 0;
            this.gridFileList.Borders.LeftColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridFileList.Borders.LeftWidth = 0;
            this.gridFileList.Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridFileList.Borders.RightWidth = 0;
            this.gridFileList.Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridFileList.Borders.TopWidth = 0;
            this.gridFileList.ColumnHeight = 42;
            this.gridFileList.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridFileList.DoubleItemsBackColor = System.Drawing.Color.Transparent;
            this.gridFileList.EnabledOrder = true;
            this.gridFileList.EnablePage = false;
            this.gridFileList.FirstPageButton.AdaptImage = true;
            this.gridFileList.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.FirstPageButton.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.FirstPageButton.Location = new System.Drawing.Point(338, 4);
            this.gridFileList.FirstPageButton.Name = "FirstPageButton";
            this.gridFileList.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.FirstPageButton.Radius = 0;
            this.gridFileList.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridFileList.FirstPageButton.Text = "首页";
            this.gridFileList.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridFileList.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.gridFileList.GoPageButton.AdaptImage = true;
            this.gridFileList.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.gridFileList.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.GoPageButton.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.gridFileList.GoPageButton.Name = "GoPageButton";
            this.gridFileList.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.GoPageButton.Radius = 0;
            this.gridFileList.GoPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridFileList.GoPageButton.Text = "转到";
            this.gridFileList.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.GridLineColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridFileList.HeaderFont = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridFileList.HeaderForeColor = System.Drawing.Color.Gray;
            this.gridFileList.HoverItemsBackColor = System.Drawing.Color.Empty;
            this.gridFileList.HScrollBar.AutoSize = false;
            this.gridFileList.HScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridFileList.HScrollBar.Fillet = true;
            this.gridFileList.HScrollBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.HScrollBar.Location = new System.Drawing.Point(0, 56);
            this.gridFileList.HScrollBar.Name = "";
            this.gridFileList.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.gridFileList.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridFileList.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridFileList.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridFileList.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridFileList.HScrollBar.Size = new System.Drawing.Size(489, 8);
            this.gridFileList.HScrollBar.Visible = false;
            this.gridFileList.LastPageButton.AdaptImage = true;
            this.gridFileList.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.LastPageButton.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.LastPageButton.Location = new System.Drawing.Point(494, 4);
            this.gridFileList.LastPageButton.Name = "LastPageButton";
            this.gridFileList.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.LastPageButton.Radius = 0;
            this.gridFileList.LastPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridFileList.LastPageButton.Text = "尾页";
            this.gridFileList.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.Location = new System.Drawing.Point(0, 0);
            this.gridFileList.Margin = new System.Windows.Forms.Padding(0);
            this.gridFileList.Name = "gridFileList";
            this.gridFileList.NextPageButton.AdaptImage = true;
            this.gridFileList.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.NextPageButton.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.NextPageButton.Location = new System.Drawing.Point(440, 4);
            this.gridFileList.NextPageButton.Name = "NextPageButton";
            this.gridFileList.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.NextPageButton.Radius = 0;
            this.gridFileList.NextPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridFileList.NextPageButton.Text = "下一页";
            this.gridFileList.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.RowHeight = 40;
            this.gridFileList.SelectedItem = null;
            this.gridFileList.SelectedItemsBackColor = System.Drawing.Color.Empty;
            this.gridFileList.Size = new System.Drawing.Size(489, 99);
            this.gridFileList.TabIndex = 14;
            this.gridFileList.Text = "normalGridList1";
            this.gridFileList.Visible = false;
            this.gridFileList.VScrollBar.AutoSize = false;
            this.gridFileList.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridFileList.VScrollBar.BitmapCache = true;
            this.gridFileList.VScrollBar.Fillet = true;
            this.gridFileList.VScrollBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.VScrollBar.LargeChange = 1000;
            this.gridFileList.VScrollBar.Location = new System.Drawing.Point(480, 1);
            this.gridFileList.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.gridFileList.VScrollBar.Maximum = 10000;
            this.gridFileList.VScrollBar.Name = "";
            this.gridFileList.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridFileList.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridFileList.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridFileList.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridFileList.VScrollBar.ShowArrow = false;
            this.gridFileList.VScrollBar.Size = new System.Drawing.Size(8, 54);
            this.gridFileList.VScrollBar.SmallChange = 500;
            this.gridFileList.VScrollBar.Visible = false;
            this.gridFileList.ItemClick += new System.EventHandler<DSkin.Controls.DSkinGridListMouseEventArgs>(this.GridFileList_ItemClick);
            this.gridFileList.SizeChanged += new System.EventHandler(this.GridFileList_SizeChanged);
            // 
            // lblTipInfo
            // 
            this.lblTipInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTipInfo.AutoEllipsis = true;
            this.lblTipInfo.AutoSize = false;
            this.lblTipInfo.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTipInfo.ForeColor = System.Drawing.Color.Red;
            this.lblTipInfo.Location = new System.Drawing.Point(4, 302);
            this.lblTipInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblTipInfo.Name = "lblTipInfo";
            this.lblTipInfo.Size = new System.Drawing.Size(480, 22);
            this.lblTipInfo.TabIndex = 4;
            this.lblTipInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTipInfo.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblSelFileName
            // 
            this.lblSelFileName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSelFileName.AutoSize = false;
            this.lblSelFileName.Font = new System.Drawing.Font("Microsoft YaHei", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelFileName.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblSelFileName.Location = new System.Drawing.Point(48, 255);
            this.lblSelFileName.Name = "lblSelFileName";
            this.lblSelFileName.Size = new System.Drawing.Size(382, 44);
            this.lblSelFileName.TabIndex = 4;
            this.lblSelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSelFileName.Visible = false;
            // 
            // htmLblIntro
            // 
            this.htmLblIntro.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.htmLblIntro.AutoSize = false;
            this.htmLblIntro.BaseStylesheet = null;
            this.htmLblIntro.Location = new System.Drawing.Point(190, 277);
            this.htmLblIntro.Name = "htmLblIntro";
            this.htmLblIntro.Size = new System.Drawing.Size(102, 22);
            this.htmLblIntro.TabIndex = 13;
            this.htmLblIntro.Text = "点击 <a href=\"#\">选择文件</a>";
            // 
            // lblFilter
            // 
            this.lblFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFilter.AutoSize = false;
            this.lblFilter.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFilter.ForeColor = System.Drawing.Color.FromArgb(101, 101, 101);
            this.lblFilter.Location = new System.Drawing.Point(4, 327);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(480, 60);
            this.lblFilter.TabIndex = 4;
            this.lblFilter.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblFilter.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picUp
            // 
            this.picUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picUp.BackgroundImage = global::TorveRex.Pro.Properties.Resources.selZBFile;
            this.picUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picUp.Image = null;
            this.picUp.Images = null ;
            this.picUp.Location = new System.Drawing.Point(172, 125);
            this.picUp.Name = "picUp";
            this.picUp.Size = new System.Drawing.Size(134, 117);
            this.picUp.TabIndex = 0;
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Controls.Add(this.btnAddFile);
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dSkinPanel1.Location = new System.Drawing.Point(0, 420);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(489, 93);
            this.dSkinPanel1.TabIndex = 9;
            this.dSkinPanel1.Text = "dSkinPanel2";
            // 
            // btnAddFile
            // 
            this.btnAddFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAddFile.ButtonBorderWidth = 1;
            this.btnAddFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddFile.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAddFile.DuiBackgroundRender.Radius = 4;
            this.btnAddFile.DuiBackgroundRender.RenderBorders = true;
            this.btnAddFile.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAddFile.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAddFile.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnAddFile.HoverImage = null;
            this.btnAddFile.Location = new System.Drawing.Point(190, 11);
            this.btnAddFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.NormalImage = null;
            this.btnAddFile.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnAddFile.PressedImage = null;
            this.btnAddFile.Radius = 4;
            this.btnAddFile.ShowButtonBorder = true;
            this.btnAddFile.Size = new System.Drawing.Size(89, 32);
            this.btnAddFile.TabIndex = 0;
            this.btnAddFile.Text = "选择文件";
            this.btnAddFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddFile.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnAddFile.TextPadding = 0;
            this.btnAddFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // 
            // lblTitleUpFile
            // 
            this.lblTitleUpFile.Font = new System.Drawing.Font("Microsoft YaHei", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitleUpFile.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblTitleUpFile.Location = new System.Drawing.Point(32, 27);
            this.lblTitleUpFile.Name = "lblTitleUpFile";
            this.lblTitleUpFile.Size = new System.Drawing.Size(146, 24);
            this.lblTitleUpFile.TabIndex = 2;
            this.lblTitleUpFile.Text = "Ctrl+V或上传文件";
            this.lblTitleUpFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitleUpFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblL
            // 
            this.lblL.BackColor = System.Drawing.Color.FromArgb(56, 121, 247);
            this.lblL.Location = new System.Drawing.Point(20, 27);
            this.lblL.Name = "lblL";
            this.lblL.Size = new System.Drawing.Size(4, 24);
            this.lblL.TabIndex = 1;
            // 
            // openFileDialogBox
            // 
            this.openFileDialogBox.FileName = "openFileDialog1";
            // 
            // CtrChooseFileNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mainPanel1);
            this.Controls.Add(this.bottomPanel);
            this.Name = "CtrChooseFileNew";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.Size = new System.Drawing.Size(1049, 675);
            this.Load += new System.EventHandler(this.CtrChooseFileNew_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.mainPanel1.ResumeLayout(false);
            this.pnlRContent.ResumeLayout(false);
            this.pnlRContent.PerformLayout();
            this.pnlIntro.ResumeLayout(false);
            this.dSkinTabControl1.ResumeLayout(false);
            this.dSkinTabPage1.ResumeLayout(false);
            this.dSkinTabPage1.PerformLayout();
            this.PanelZBWJ.ResumeLayout(false);
            this.PanelZBWJ.PerformLayout();
            this.tipPanel.ResumeLayout(false);
            this.dSkinTabPage2.ResumeLayout(false);
            this.dSkinTabPage2.PerformLayout();
            this.PanelGCLX.ResumeLayout(false);
            this.PanelGCLX.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlXiaQu.InnerListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlProjectType.InnerListBox)).EndInit();
            this.dSkinTabPage3.ResumeLayout(false);
            this.dSkinTabPage3.PerformLayout();
            this.dSkinPanel2.ResumeLayout(false);
            this.dSkinPanel2.PerformLayout();
            this.PanelLTop.ResumeLayout(false);
            this.dSkinGroupBox2.ResumeLayout(false);
            this.dSkinGroupBox2.PerformLayout();
            this.pnlLContent.ResumeLayout(false);
            this.pnlLContent.PerformLayout();
            this.pnlSelectFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFileList)).EndInit();
            this.dSkinPanel1.ResumeLayout(false);
            this.dSkinPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
