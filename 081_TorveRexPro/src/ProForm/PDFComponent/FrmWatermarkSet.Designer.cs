namespace TorveRex.Pro.ProForm.PDFComponent
{
    public partial class frmWatermarkSet
    {
        #region 自动生成的代码
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager res =
                new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.Pro.ProForm.PDFComponent.frmWatermarkSet));
            this.dSkinPanel3 = new DSkin.Controls.DSkinPanel();
            this.rbtDir_3 = new DSkin.Controls.DSkinRadioButton();
            this.rbtDir_2 = new DSkin.Controls.DSkinRadioButton();
            this.rbtDir_1 = new DSkin.Controls.DSkinRadioButton();
            this.btnConfig = new TalreNex.Controls.BlueButton();
            this.lblWMType = new TalreNex.Controls.ContentLabel();
            this.pickColor = new DSkin.Controls.DSkinColorSelectPanel();
            this.pnlView = new DSkin.Controls.DSkinPanel();
            this.controlHost1 = new DSkin.Controls.ControlHost();
            this.fileShowCtl1 = new TorveRex.Bizlogic.Component.FileShowCtl();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.pnlLeft = new DSkin.Controls.DSkinPanel();
            this.pnlOtherLine = new DSkin.Controls.DSkinPanel();
            this.contentLabel5 = new TalreNex.Controls.ContentLabel();
            this.contentLabel4 = new TalreNex.Controls.ContentLabel();
            this.tbOpacity = new DSkin.Controls.DSkinTrackBar();
            this.pnlImageLine = new DSkin.Controls.DSkinPanel();
            this.redStarLabel1 = new TalreNex.Controls.RedStarLabel();
            this.selImage = new TalreNex.Controls.SelectFile();
            this.contentLabel3 = new TalreNex.Controls.ContentLabel();
            this.pnlTextLine = new DSkin.Controls.DSkinPanel();
            this.redStarLabel2 = new TalreNex.Controls.RedStarLabel();
            this.txtText = new TalreNex.Controls.NormalTextBox();
            this.contentLabel2 = new TalreNex.Controls.ContentLabel();
            this.lblText = new TalreNex.Controls.ContentLabel();
            this.pnlColor = new DSkin.Controls.DSkinPanel();
            this.checkColor_Red = new DSkin.Controls.DSkinCheckBox();
            this.checkColor_Gray = new DSkin.Controls.DSkinCheckBox();
            this.checkColor_Black = new DSkin.Controls.DSkinCheckBox();
            this.lblSelColor = new TalreNex.Controls.ContentLabel();
            this.linkMore = new TalreNex.Controls.BlueLinkLabel();
            this.pnlTypeLine = new DSkin.Controls.DSkinPanel();
            this.pnlType = new DSkin.Controls.DSkinPanel();
            this.rbtType_2 = new DSkin.Controls.DSkinRadioButton();
            this.rbtType_1 = new DSkin.Controls.DSkinRadioButton();
            this.mainPanel.SuspendLayout();
            this.dSkinPanel3.SuspendLayout();
            this.pnlView.SuspendLayout();
            this.controlHost1.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlOtherLine.SuspendLayout();
            this.pnlImageLine.SuspendLayout();
            this.pnlTextLine.SuspendLayout();
            this.pnlColor.SuspendLayout();
            this.pnlTypeLine.SuspendLayout();
            this.pnlType.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(931, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlView);
            this.mainPanel.Controls.Add(this.pnlLeft);
            this.mainPanel.Size = new System.Drawing.Size(931, 500);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(res.GetObject("maxBox.BackgroundImage")));
            // 
            // dSkinPanel3
            // 
            this.dSkinPanel3.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel3.Controls.Add(this.rbtDir_3);
            this.dSkinPanel3.Controls.Add(this.rbtDir_2);
            this.dSkinPanel3.Controls.Add(this.rbtDir_1);
            this.dSkinPanel3.Location = new System.Drawing.Point(88, 53);
            this.dSkinPanel3.Name = "dSkinPanel3";
            this.dSkinPanel3.RightBottom = ((System.Drawing.Image)(res.GetObject("dSkinPanel3.RightBottom")));
            this.dSkinPanel3.Size = new System.Drawing.Size(210, 44);
            this.dSkinPanel3.TabIndex = 14;
            this.dSkinPanel3.Text = "dSkinPanel3";
            // 
            // rbtDir_3
            // 
            this.rbtDir_3.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbtDir_3.Checked = false;
            this.rbtDir_3.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.rbtDir_3.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.rbtDir_3.CheckRectBackColorDisabled = System.Drawing.Color.Transparent;
            this.rbtDir_3.CheckRectBackColorHighLight = System.Drawing.Color.White;
            this.rbtDir_3.CheckRectBackColorNormal = System.Drawing.Color.White;
            this.rbtDir_3.CheckRectBackColorPressed = System.Drawing.Color.White;
            this.rbtDir_3.CheckRectColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.rbtDir_3.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.rbtDir_3.CheckRectWidth = 14;
            this.rbtDir_3.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.rbtDir_3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.rbtDir_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.rbtDir_3.InnerPaddingWidth = 2;
            this.rbtDir_3.InnerRectInflate = 4;
            this.rbtDir_3.Location = new System.Drawing.Point(131, 10);
            this.rbtDir_3.Name = "rbtDir_3";
            this.rbtDir_3.Size = new System.Drawing.Size(49, 24);
            this.rbtDir_3.SpaceBetweenCheckMarkAndText = 3;
            this.rbtDir_3.TabIndex = 1;
            this.rbtDir_3.Tag = "方向";
            this.rbtDir_3.Text = "45度";
            this.rbtDir_3.TextColorDisabled = System.Drawing.Color.Gray;
            this.rbtDir_3.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.rbtDir_3.CheckStateChanged += new System.EventHandler(this.RbtDir_CheckStateChanged);
            // 
            // rbtDir_2
            // 
            this.rbtDir_2.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbtDir_2.Checked = false;
            this.rbtDir_2.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.rbtDir_2.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.rbtDir_2.CheckRectBackColorDisabled = System.Drawing.Color.Transparent;
            this.rbtDir_2.CheckRectBackColorHighLight = System.Drawing.Color.White;
            this.rbtDir_2.CheckRectBackColorNormal = System.Drawing.Color.White;
            this.rbtDir_2.CheckRectBackColorPressed = System.Drawing.Color.White;
            this.rbtDir_2.CheckRectColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.rbtDir_2.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.rbtDir_2.CheckRectWidth = 14;
            this.rbtDir_2.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.rbtDir_2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.rbtDir_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.rbtDir_2.InnerPaddingWidth = 2;
            this.rbtDir_2.InnerRectInflate = 4;
            this.rbtDir_2.Location = new System.Drawing.Point(65, 10);
            this.rbtDir_2.Name = "rbtDir_2";
            this.rbtDir_2.Size = new System.Drawing.Size(55, 24);
            this.rbtDir_2.SpaceBetweenCheckMarkAndText = 3;
            this.rbtDir_2.TabIndex = 1;
            this.rbtDir_2.Tag = "方向";
            this.rbtDir_2.Text = "90度";
            this.rbtDir_2.TextColorDisabled = System.Drawing.Color.Gray;
            this.rbtDir_2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.rbtDir_2.CheckStateChanged += new System.EventHandler(this.RbtDir_CheckStateChanged);
            // 
            // rbtDir_1
            // 
            this.rbtDir_1.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbtDir_1.Checked = true;
            this.rbtDir_1.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.rbtDir_1.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.rbtDir_1.CheckRectBackColorDisabled = System.Drawing.Color.Transparent;
            this.rbtDir_1.CheckRectBackColorHighLight = System.Drawing.Color.White;
            this.rbtDir_1.CheckRectBackColorNormal = System.Drawing.Color.White;
            this.rbtDir_1.CheckRectBackColorPressed = System.Drawing.Color.White;
            this.rbtDir_1.CheckRectColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.rbtDir_1.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.rbtDir_1.CheckRectWidth = 14;
            this.rbtDir_1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbtDir_1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.rbtDir_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.rbtDir_1.InnerPaddingWidth = 2;
            this.rbtDir_1.InnerRectInflate = 4;
            this.rbtDir_1.Location = new System.Drawing.Point(0, 10);
            this.rbtDir_1.Name = "rbtDir_1";
            this.rbtDir_1.Size = new System.Drawing.Size(55, 24);
            this.rbtDir_1.SpaceBetweenCheckMarkAndText = 3;
            this.rbtDir_1.TabIndex = 0;
            this.rbtDir_1.Tag = "方向";
            this.rbtDir_1.Text = "0度";
            this.rbtDir_1.TextColorDisabled = System.Drawing.Color.Gray;
            this.rbtDir_1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.rbtDir_1.CheckStateChanged += new System.EventHandler(this.RbtDir_CheckStateChanged);
            // 
            // btnConfig
            // 
            this.btnConfig.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnConfig.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnConfig.ButtonBorderWidth = 1;
            this.btnConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfig.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnConfig.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnConfig.DuiBackgroundRender.Radius = 4;
            this.btnConfig.DuiBackgroundRender.RenderBorders = true;
            this.btnConfig.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnConfig.ForeColor = System.Drawing.Color.White;
            this.btnConfig.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnConfig.HoverImage = null;
            this.btnConfig.Location = new System.Drawing.Point(139, 114);
            this.btnConfig.Margin = new System.Windows.Forms.Padding(0);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.NormalImage = null;
            this.btnConfig.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnConfig.PressedImage = null;
            this.btnConfig.Radius = 4;
            this.btnConfig.ShowButtonBorder = true;
            this.btnConfig.Size = new System.Drawing.Size(89, 32);
            this.btnConfig.TabIndex = 10;
            this.btnConfig.Text = "确定";
            this.btnConfig.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConfig.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnConfig.TextPadding = 0;
            this.btnConfig.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnConfig.Click += new System.EventHandler(this.BtnConfig_Click);
            // 
            // lblWMType
            // 
            this.lblWMType.AutoEllipsis = true;
            this.lblWMType.AutoSize = false;
            this.lblWMType.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblWMType.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblWMType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblWMType.Location = new System.Drawing.Point(0, 0);
            this.lblWMType.Margin = new System.Windows.Forms.Padding(0);
            this.lblWMType.Name = "lblWMType";
            this.lblWMType.Size = new System.Drawing.Size(88, 50);
            this.lblWMType.TabIndex = 1;
            this.lblWMType.Text = "水印类型";
            this.lblWMType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWMType.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblWMType.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pickColor
            // 
            this.pickColor.Location = new System.Drawing.Point(190, 145);
            this.pickColor.Name = "pickColor";
            this.pickColor.Size = new System.Drawing.Size(138, 125);
            this.pickColor.TabIndex = 9;
            this.pickColor.Text = "dSkinColorSelectPanel1";
            this.pickColor.Visible = false;
            this.pickColor.SelectedColorChanged += new System.EventHandler(this.PickColor_SelectedColorChanged);
            this.pickColor.MouseEnter += new System.EventHandler(this.LinkMore_MouseEnter);
            this.pickColor.MouseLeave += new System.EventHandler(this.LinkMore_MouseLeave);
            // 
            // pnlView
            // 
            this.pnlView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
            this.pnlView.Controls.Add(this.controlHost1);
            this.pnlView.Controls.Add(this.contentLabel1);
            this.pnlView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlView.Location = new System.Drawing.Point(392, 0);
            this.pnlView.Name = "pnlView";
            this.pnlView.Padding = new System.Windows.Forms.Padding(10);
            this.pnlView.RightBottom = ((System.Drawing.Image)(res.GetObject("pnlView.RightBottom")));
            this.pnlView.Size = new System.Drawing.Size(539, 500);
            this.pnlView.TabIndex = 10;
            this.pnlView.Text = "dSkinPanel1";
            // 
            // controlHost1
            // 
            this.controlHost1.Controls.Add(this.fileShowCtl1);
            this.controlHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost1.Location = new System.Drawing.Point(10, 10);
            this.controlHost1.Name = "controlHost1";
            this.controlHost1.Size = new System.Drawing.Size(519, 448);
            this.controlHost1.TabIndex = 1;
            this.controlHost1.Text = "controlHost1";
            this.controlHost1.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // fileShowCtl1
            // 
            this.fileShowCtl1.BZTCode = null;
            this.fileShowCtl1.ControlEnabled = false;
            this.fileShowCtl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileShowCtl1.Location = new System.Drawing.Point(0, 0);
            this.fileShowCtl1.Name = "fileShowCtl1";
            this.fileShowCtl1.PDFViewMode = 6;
            this.fileShowCtl1.Size = new System.Drawing.Size(519, 448);
            this.fileShowCtl1.TabIndex = 0;
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.contentLabel1.Location = new System.Drawing.Point(10, 458);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(519, 32);
            this.contentLabel1.TabIndex = 0;
            this.contentLabel1.Text = "水印预览";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Controls.Add(this.pickColor);
            this.pnlLeft.Controls.Add(this.pnlOtherLine);
            this.pnlLeft.Controls.Add(this.pnlImageLine);
            this.pnlLeft.Controls.Add(this.pnlTextLine);
            this.pnlLeft.Controls.Add(this.pnlTypeLine);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(10);
            this.pnlLeft.RightBottom = ((System.Drawing.Image)(res.GetObject("pnlLeft.RightBottom")));
            this.pnlLeft.Size = new System.Drawing.Size(392, 500);
            this.pnlLeft.TabIndex = 2;
            this.pnlLeft.Text = "dSkinPanel1";
            // 
            // pnlOtherLine
            // 
            this.pnlOtherLine.BackColor = System.Drawing.Color.Transparent;
            this.pnlOtherLine.Controls.Add(this.contentLabel5);
            this.pnlOtherLine.Controls.Add(this.btnConfig);
            this.pnlOtherLine.Controls.Add(this.dSkinPanel3);
            this.pnlOtherLine.Controls.Add(this.contentLabel4);
            this.pnlOtherLine.Controls.Add(this.tbOpacity);
            this.pnlOtherLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOtherLine.Location = new System.Drawing.Point(10, 220);
            this.pnlOtherLine.Name = "pnlOtherLine";
            this.pnlOtherLine.RightBottom = ((System.Drawing.Image)(res.GetObject("pnlOtherLine.RightBottom")));
            this.pnlOtherLine.Size = new System.Drawing.Size(372, 206);
            this.pnlOtherLine.TabIndex = 3;
            this.pnlOtherLine.Text = "dSkinPanel1";
            // 
            // contentLabel5
            // 
            this.contentLabel5.AutoEllipsis = true;
            this.contentLabel5.AutoSize = false;
            this.contentLabel5.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.contentLabel5.Location = new System.Drawing.Point(0, 50);
            this.contentLabel5.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel5.Name = "contentLabel5";
            this.contentLabel5.Size = new System.Drawing.Size(88, 50);
            this.contentLabel5.TabIndex = 7;
            this.contentLabel5.Text = "方向";
            this.contentLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.contentLabel5.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.contentLabel5.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel4
            // 
            this.contentLabel4.AutoEllipsis = true;
            this.contentLabel4.AutoSize = false;
            this.contentLabel4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.contentLabel4.Location = new System.Drawing.Point(0, 0);
            this.contentLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel4.Name = "contentLabel4";
            this.contentLabel4.Size = new System.Drawing.Size(88, 50);
            this.contentLabel4.TabIndex = 7;
            this.contentLabel4.Text = "透明度";
            this.contentLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.contentLabel4.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.contentLabel4.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // tbOpacity
            // 
            this.tbOpacity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tbOpacity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.tbOpacity.InnerPadding = 8;
            this.tbOpacity.IsEllipsePointButton = true;
            this.tbOpacity.Location = new System.Drawing.Point(88, 15);
            this.tbOpacity.MainLineBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.tbOpacity.MainLineBorderWidth = 1;
            this.tbOpacity.MainLineBrushDown = null;
            this.tbOpacity.MainLineBrushUp = null;
            this.tbOpacity.MainLineColorDown = System.Drawing.Color.White;
            this.tbOpacity.MainLineColorUp = System.Drawing.SystemColors.ActiveCaption;
            this.tbOpacity.MainLineWidth = 5;
            this.tbOpacity.Maximum = 100;
            this.tbOpacity.Minimum = 0;
            this.tbOpacity.Name = "tbOpacity";
            this.tbOpacity.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tbOpacity.PointButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.tbOpacity.PointButtonBorderWidth = 1;
            this.tbOpacity.PointButtonHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.tbOpacity.PointButtonHoverImage = null;
            this.tbOpacity.PointButtonNormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.tbOpacity.PointButtonNormalImage = null;
            this.tbOpacity.PointButtonPressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.tbOpacity.PointButtonPressImage = null;
            this.tbOpacity.PointButtonSize = new System.Drawing.Size(9, 9);
            this.tbOpacity.Size = new System.Drawing.Size(211, 20);
            this.tbOpacity.TabIndex = 13;
            this.tbOpacity.Text = "dSkinTrackBar1";
            this.tbOpacity.Value = 30;
            this.tbOpacity.ValueChanged += new System.EventHandler(this.TbOpacity_ValueChanged);
            this.tbOpacity.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TbOpacity_MouseMove);
            this.tbOpacity.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TbOpacity_MouseUp);
            // 
            // pnlImageLine
            // 
            this.pnlImageLine.BackColor = System.Drawing.Color.Transparent;
            this.pnlImageLine.Controls.Add(this.redStarLabel1);
            this.pnlImageLine.Controls.Add(this.selImage);
            this.pnlImageLine.Controls.Add(this.contentLabel3);
            this.pnlImageLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlImageLine.Location = new System.Drawing.Point(10, 160);
            this.pnlImageLine.Name = "pnlImageLine";
            this.pnlImageLine.RightBottom = ((System.Drawing.Image)(res.GetObject("pnlImageLine.RightBottom")));
            this.pnlImageLine.Size = new System.Drawing.Size(372, 60);
            this.pnlImageLine.TabIndex = 2;
            this.pnlImageLine.Text = "dSkinPanel1";
            // 
            // redStarLabel1
            // 
            this.redStarLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.redStarLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(11)))), ((int)(((byte)(11)))));
            this.redStarLabel1.Location = new System.Drawing.Point(88, 40);
            this.redStarLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.redStarLabel1.Name = "redStarLabel1";
            this.redStarLabel1.Size = new System.Drawing.Size(180, 21);
            this.redStarLabel1.TabIndex = 8;
            this.redStarLabel1.Text = "建议图片尺寸小于500*500";
            this.redStarLabel1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // selImage
            // 
            this.selImage.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.selImage.BackColor = System.Drawing.Color.White;
            this.selImage.BitmapCache = false;
            this.selImage.Location = new System.Drawing.Point(88, 6);
            this.selImage.Margin = new System.Windows.Forms.Padding(0);
            this.selImage.Name = "selImage";
            this.selImage.RightBottom = ((System.Drawing.Image)(res.GetObject("selImage.RightBottom")));
            this.selImage.Size = new System.Drawing.Size(284, 32);
            this.selImage.TabIndex = 7;
            this.selImage.ToolTip = "";
            this.selImage.WaterText = "请选择水印图片";
            this.selImage.SelectFileClick += new System.EventHandler(this.SelImage_SelectFileClick);
            // 
            // contentLabel3
            // 
            this.contentLabel3.AutoEllipsis = true;
            this.contentLabel3.AutoSize = false;
            this.contentLabel3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.contentLabel3.Location = new System.Drawing.Point(0, 0);
            this.contentLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel3.Name = "contentLabel3";
            this.contentLabel3.Size = new System.Drawing.Size(88, 45);
            this.contentLabel3.TabIndex = 6;
            this.contentLabel3.Text = "水印图片";
            this.contentLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.contentLabel3.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.contentLabel3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlTextLine
            // 
            this.pnlTextLine.BackColor = System.Drawing.Color.Transparent;
            this.pnlTextLine.Controls.Add(this.redStarLabel2);
            this.pnlTextLine.Controls.Add(this.txtText);
            this.pnlTextLine.Controls.Add(this.contentLabel2);
            this.pnlTextLine.Controls.Add(this.lblText);
            this.pnlTextLine.Controls.Add(this.pnlColor);
            this.pnlTextLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTextLine.Location = new System.Drawing.Point(10, 60);
            this.pnlTextLine.Name = "pnlTextLine";
            this.pnlTextLine.RightBottom = ((System.Drawing.Image)(res.GetObject("pnlTextLine.RightBottom")));
            this.pnlTextLine.Size = new System.Drawing.Size(372, 100);
            this.pnlTextLine.TabIndex = 1;
            this.pnlTextLine.Text = "dSkinPanel1";
            // 
            // redStarLabel2
            // 
            this.redStarLabel2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.redStarLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(11)))), ((int)(((byte)(11)))));
            this.redStarLabel2.Location = new System.Drawing.Point(88, 42);
            this.redStarLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.redStarLabel2.Name = "redStarLabel2";
            this.redStarLabel2.Size = new System.Drawing.Size(135, 21);
            this.redStarLabel2.TabIndex = 13;
            this.redStarLabel2.Text = "最多显示30个文字";
            this.redStarLabel2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtText
            // 
            this.txtText.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtText.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.txtText.BackColor = System.Drawing.Color.White;
            this.txtText.BitmapCache = false;
            this.txtText.Location = new System.Drawing.Point(88, 10);
            this.txtText.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.txtText.Name = "txtText";
            this.txtText.PasswordChar = '\0';
            this.txtText.RightBottom = ((System.Drawing.Image)(res.GetObject("txtText.RightBottom")));
            this.txtText.Size = new System.Drawing.Size(284, 32);
            this.txtText.TabIndex = 6;
            this.txtText.ToolTip = "";
            this.txtText.WateText = "请输入水印文个";
            // 
            // contentLabel2
            // 
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.contentLabel2.Location = new System.Drawing.Point(0, 52);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new System.Drawing.Size(88, 50);
            this.contentLabel2.TabIndex = 5;
            this.contentLabel2.Text = "字体颜色";
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.contentLabel2.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblText
            // 
            this.lblText.AutoEllipsis = true;
            this.lblText.AutoSize = false;
            this.lblText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblText.Location = new System.Drawing.Point(0, 0);
            this.lblText.Margin = new System.Windows.Forms.Padding(0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(88, 51);
            this.lblText.TabIndex = 4;
            this.lblText.Text = "文本水印";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblText.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblText.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlColor
            // 
            this.pnlColor.BackColor = System.Drawing.Color.Transparent;
            this.pnlColor.Controls.Add(this.checkColor_Red);
            this.pnlColor.Controls.Add(this.checkColor_Gray);
            this.pnlColor.Controls.Add(this.checkColor_Black);
            this.pnlColor.Controls.Add(this.lblSelColor);
            this.pnlColor.Controls.Add(this.linkMore);
            this.pnlColor.Location = new System.Drawing.Point(88, 57);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.RightBottom = ((System.Drawing.Image)(res.GetObject("pnlColor.RightBottom")));
            this.pnlColor.Size = new System.Drawing.Size(281, 40);
            this.pnlColor.TabIndex = 12;
            this.pnlColor.Text = "dSkinPanel1";
            // 
            // checkColor_Red
            // 
            this.checkColor_Red.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkColor_Red.Checked = false;
            this.checkColor_Red.CheckFlagColor = System.Drawing.Color.White;
            this.checkColor_Red.CheckFlagColorDisabled = System.Drawing.Color.Red;
            this.checkColor_Red.CheckRectBackColorDisabled = System.Drawing.Color.Red;
            this.checkColor_Red.CheckRectBackColorHighLight = System.Drawing.Color.Red;
            this.checkColor_Red.CheckRectBackColorNormal = System.Drawing.Color.Red;
            this.checkColor_Red.CheckRectBackColorPressed = System.Drawing.Color.Red;
            this.checkColor_Red.CheckRectColor = System.Drawing.Color.Transparent;
            this.checkColor_Red.CheckRectColorDisabled = System.Drawing.Color.Red;
            this.checkColor_Red.CheckRectWidth = 18;
            this.checkColor_Red.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkColor_Red.InnerPaddingWidth = 2;
            this.checkColor_Red.InnerRectInflate = 3;
            this.checkColor_Red.Location = new System.Drawing.Point(61, 9);
            this.checkColor_Red.Name = "checkColor_Red";
            this.checkColor_Red.Size = new System.Drawing.Size(22, 22);
            this.checkColor_Red.SpaceBetweenCheckMarkAndText = 3;
            this.checkColor_Red.TabIndex = 3;
            this.checkColor_Red.TextColorDisabled = System.Drawing.Color.Gray;
            this.checkColor_Red.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // checkColor_Gray
            // 
            this.checkColor_Gray.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkColor_Gray.Checked = false;
            this.checkColor_Gray.CheckFlagColor = System.Drawing.Color.White;
            this.checkColor_Gray.CheckFlagColorDisabled = System.Drawing.Color.LightGray;
            this.checkColor_Gray.CheckRectBackColorDisabled = System.Drawing.Color.LightGray;
            this.checkColor_Gray.CheckRectBackColorHighLight = System.Drawing.Color.LightGray;
            this.checkColor_Gray.CheckRectBackColorNormal = System.Drawing.Color.LightGray;
            this.checkColor_Gray.CheckRectBackColorPressed = System.Drawing.Color.LightGray;
            this.checkColor_Gray.CheckRectColor = System.Drawing.Color.Transparent;
            this.checkColor_Gray.CheckRectColorDisabled = System.Drawing.Color.LightGray;
            this.checkColor_Gray.CheckRectWidth = 18;
            this.checkColor_Gray.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkColor_Gray.InnerPaddingWidth = 2;
            this.checkColor_Gray.InnerRectInflate = 3;
            this.checkColor_Gray.Location = new System.Drawing.Point(31, 9);
            this.checkColor_Gray.Name = "checkColor_Gray";
            this.checkColor_Gray.Size = new System.Drawing.Size(22, 22);
            this.checkColor_Gray.SpaceBetweenCheckMarkAndText = 3;
            this.checkColor_Gray.TabIndex = 3;
            this.checkColor_Gray.TextColorDisabled = System.Drawing.Color.Gray;
            this.checkColor_Gray.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // checkColor_Black
            // 
            this.checkColor_Black.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkColor_Black.Checked = false;
            this.checkColor_Black.CheckFlagColor = System.Drawing.Color.White;
            this.checkColor_Black.CheckFlagColorDisabled = System.Drawing.Color.Black;
            this.checkColor_Black.CheckRectBackColorDisabled = System.Drawing.Color.Black;
            this.checkColor_Black.CheckRectBackColorHighLight = System.Drawing.Color.Black;
            this.checkColor_Black.CheckRectBackColorNormal = System.Drawing.Color.Black;
            this.checkColor_Black.CheckRectBackColorPressed = System.Drawing.Color.Black;
            this.checkColor_Black.CheckRectColor = System.Drawing.Color.Transparent;
            this.checkColor_Black.CheckRectColorDisabled = System.Drawing.Color.Black;
            this.checkColor_Black.CheckRectWidth = 18;
            this.checkColor_Black.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkColor_Black.InnerPaddingWidth = 2;
            this.checkColor_Black.InnerRectInflate = 3;
            this.checkColor_Black.Location = new System.Drawing.Point(2, 9);
            this.checkColor_Black.Name = "checkColor_Black";
            this.checkColor_Black.Size = new System.Drawing.Size(22, 22);
            this.checkColor_Black.SpaceBetweenCheckMarkAndText = 3;
            this.checkColor_Black.TabIndex = 3;
            this.checkColor_Black.TextColorDisabled = System.Drawing.Color.Gray;
            this.checkColor_Black.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblSelColor
            // 
            this.lblSelColor.AutoEllipsis = true;
            this.lblSelColor.AutoSize = false;
            this.lblSelColor.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelColor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblSelColor.Location = new System.Drawing.Point(160, 9);
            this.lblSelColor.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelColor.Name = "lblSelColor";
            this.lblSelColor.Size = new System.Drawing.Size(63, 19);
            this.lblSelColor.TabIndex = 2;
            this.lblSelColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSelColor.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblSelColor.Visible = false;
            // 
            // linkMore
            // 
            this.linkMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkMore.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkMore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.linkMore.Location = new System.Drawing.Point(89, 9);
            this.linkMore.Margin = new System.Windows.Forms.Padding(0);
            this.linkMore.Name = "linkMore";
            this.linkMore.Size = new System.Drawing.Size(63, 21);
            this.linkMore.TabIndex = 1;
            this.linkMore.Text = "更多颜色";
            this.linkMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkMore.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkMore.MouseEnter += new System.EventHandler(this.LinkMore_MouseEnter);
            this.linkMore.MouseLeave += new System.EventHandler(this.LinkMore_MouseLeave);
            // 
            // pnlTypeLine
            // 
            this.pnlTypeLine.BackColor = System.Drawing.Color.Transparent;
            this.pnlTypeLine.Controls.Add(this.pnlType);
            this.pnlTypeLine.Controls.Add(this.lblWMType);
            this.pnlTypeLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTypeLine.Location = new System.Drawing.Point(10, 10);
            this.pnlTypeLine.Name = "pnlTypeLine";
            this.pnlTypeLine.RightBottom = ((System.Drawing.Image)(res.GetObject("pnlTypeLine.RightBottom")));
            this.pnlTypeLine.Size = new System.Drawing.Size(372, 50);
            this.pnlTypeLine.TabIndex = 0;
            this.pnlTypeLine.Text = "dSkinPanel1";
            // 
            // pnlType
            // 
            this.pnlType.BackColor = System.Drawing.Color.Transparent;
            this.pnlType.Controls.Add(this.rbtType_2);
            this.pnlType.Controls.Add(this.rbtType_1);
            this.pnlType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlType.Location = new System.Drawing.Point(88, 0);
            this.pnlType.Name = "pnlType";
            this.pnlType.RightBottom = ((System.Drawing.Image)(res.GetObject("pnlType.RightBottom")));
            this.pnlType.Size = new System.Drawing.Size(284, 50);
            this.pnlType.TabIndex = 3;
            this.pnlType.Text = "dSkinPanel1";
            // 
            // rbtType_2
            // 
            this.rbtType_2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbtType_2.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbtType_2.Checked = false;
            this.rbtType_2.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.rbtType_2.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.rbtType_2.CheckRectBackColorDisabled = System.Drawing.Color.Transparent;
            this.rbtType_2.CheckRectBackColorHighLight = System.Drawing.Color.White;
            this.rbtType_2.CheckRectBackColorNormal = System.Drawing.Color.White;
            this.rbtType_2.CheckRectBackColorPressed = System.Drawing.Color.White;
            this.rbtType_2.CheckRectColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.rbtType_2.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.rbtType_2.CheckRectWidth = 14;
            this.rbtType_2.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.rbtType_2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.rbtType_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.rbtType_2.InnerPaddingWidth = 2;
            this.rbtType_2.InnerRectInflate = 4;
            this.rbtType_2.Location = new System.Drawing.Point(65, 12);
            this.rbtType_2.Name = "rbtType_2";
            this.rbtType_2.Size = new System.Drawing.Size(55, 24);
            this.rbtType_2.SpaceBetweenCheckMarkAndText = 3;
            this.rbtType_2.TabIndex = 1;
            this.rbtType_2.Text = "图片水印";
            this.rbtType_2.TextColorDisabled = System.Drawing.Color.Gray;
            this.rbtType_2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.rbtType_2.CheckedChanged += new System.EventHandler(this.RbtType_CheckStateChanged);
            // 
            // rbtType_1
            // 
            this.rbtType_1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbtType_1.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbtType_1.Checked = true;
            this.rbtType_1.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.rbtType_1.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.rbtType_1.CheckRectBackColorDisabled = System.Drawing.Color.Transparent;
            this.rbtType_1.CheckRectBackColorHighLight = System.Drawing.Color.White;
            this.rbtType_1.CheckRectBackColorNormal = System.Drawing.Color.White;
            this.rbtType_1.CheckRectBackColorPressed = System.Drawing.Color.White;
            this.rbtType_1.CheckRectColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.rbtType_1.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.rbtType_1.CheckRectWidth = 14;
            this.rbtType_1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbtType_1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.rbtType_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.rbtType_1.InnerPaddingWidth = 2;
            this.rbtType_1.InnerRectInflate = 4;
            this.rbtType_1.Location = new System.Drawing.Point(0, 12);
            this.rbtType_1.Name = "rbtType_1";
            this.rbtType_1.Size = new System.Drawing.Size(55, 24);
            this.rbtType_1.SpaceBetweenCheckMarkAndText = 3;
            this.rbtType_1.TabIndex = 0;
            this.rbtType_1.Text = "文本水印";
            this.rbtType_1.TextColorDisabled = System.Drawing.Color.Gray;
            this.rbtType_1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.rbtType_1.CheckedChanged += new System.EventHandler(this.RbtType_CheckStateChanged);
            // 
            // frmWatermarkSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 548);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmWatermarkSet";
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "添加水印";
            this.TopMost = true;
            this.mainPanel.ResumeLayout(false);
            this.dSkinPanel3.ResumeLayout(false);
            this.dSkinPanel3.PerformLayout();
            this.pnlView.ResumeLayout(false);
            this.controlHost1.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlOtherLine.ResumeLayout(false);
            this.pnlOtherLine.PerformLayout();
            this.pnlImageLine.ResumeLayout(false);
            this.pnlImageLine.PerformLayout();
            this.pnlTextLine.ResumeLayout(false);
            this.pnlTextLine.PerformLayout();
            this.pnlColor.ResumeLayout(false);
            this.pnlColor.PerformLayout();
            this.pnlTypeLine.ResumeLayout(false);
            this.pnlType.ResumeLayout(false);
            this.pnlType.PerformLayout();
            this.ResumeLayout(false);
        }

        private DSkin.Controls.DSkinPanel dSkinPanel3;
        private DSkin.Controls.DSkinRadioButton rbtDir_3;
        private DSkin.Controls.DSkinRadioButton rbtDir_2;
        private DSkin.Controls.DSkinRadioButton rbtDir_1;
        private TalreNex.Controls.ContentLabel lblWMType;
        private DSkin.Controls.DSkinColorSelectPanel pickColor;
        private TalreNex.Controls.BlueButton btnConfig;
        private DSkin.Controls.DSkinPanel pnlView;
        private DSkin.Controls.ControlHost controlHost1;
        private TorveRex.Bizlogic.Component.FileShowCtl fileShowCtl1;
        private TalreNex.Controls.ContentLabel contentLabel1;
        private DSkin.Controls.DSkinPanel pnlLeft;
        private DSkin.Controls.DSkinPanel pnlTypeLine;
        private DSkin.Controls.DSkinPanel pnlTextLine;
        private TalreNex.Controls.NormalTextBox txtText;
        private TalreNex.Controls.ContentLabel contentLabel2;
        private TalreNex.Controls.ContentLabel lblText;
        private DSkin.Controls.DSkinPanel pnlType;
        private DSkin.Controls.DSkinRadioButton rbtType_2;
        private DSkin.Controls.DSkinRadioButton rbtType_1;
        private DSkin.Controls.DSkinPanel pnlColor;
        private DSkin.Controls.DSkinCheckBox checkColor_Red;
        private DSkin.Controls.DSkinCheckBox checkColor_Gray;
        private DSkin.Controls.DSkinCheckBox checkColor_Black;
        private TalreNex.Controls.ContentLabel lblSelColor;
        private TalreNex.Controls.BlueLinkLabel linkMore;
        private DSkin.Controls.DSkinPanel pnlImageLine;
        private DSkin.Controls.DSkinPanel pnlOtherLine;
        private TalreNex.Controls.ContentLabel contentLabel5;
        private TalreNex.Controls.ContentLabel contentLabel4;
        private DSkin.Controls.DSkinTrackBar tbOpacity;
        private TalreNex.Controls.SelectFile selImage;
        private TalreNex.Controls.ContentLabel contentLabel3;
        private TalreNex.Controls.RedStarLabel redStarLabel1;
        private TalreNex.Controls.RedStarLabel redStarLabel2;
        #endregion
    }
}
