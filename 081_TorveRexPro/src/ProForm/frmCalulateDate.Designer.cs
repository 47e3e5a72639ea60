using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace TorveRex.Pro.ProForm
{
    partial class frmCalulateDate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalulateDate));
            this.pnlRContent = new DSkin.Controls.DSkinPanel();
            this.pnlIntro = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.RBottomPanel = new DSkin.Controls.DSkinPanel();
            this.txtDataSpan = new DSkin.Controls.DSkinLabel();
            this.lblDataSpan = new DSkin.Controls.DSkinLabel();
            this.lblRResult = new DSkin.Controls.DSkinLabel();
            this.btnDataSpan = new TalreNex.Controls.BlueButton();
            this.endDate = new TalreNex.Controls.SelectDate();
            this.startDate = new TalreNex.Controls.SelectDate();
            this.lblEndDate = new DSkin.Controls.DSkinLabel();
            this.lblStrartDate = new DSkin.Controls.DSkinLabel();
            this.RTips = new DSkin.Controls.DSkinLabel();
            this.lblTitleFunIntro = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel2 = new DSkin.Controls.DSkinLabel();
            this.pnlLContent = new DSkin.Controls.DSkinPanel();
            this.pnlSelectFile = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.lblAllDuration = new DSkin.Controls.DSkinLabel();
            this.lblPlanStratDate = new DSkin.Controls.DSkinLabel();
            this.PlanStratDate = new TalreNex.Controls.SelectDate();
            this.txtAllDuration = new DSkin.Controls.DSkinTextBox();
            this.LTPanel = new DSkin.Controls.DSkinPanel();
            this.LTips = new DSkin.Controls.DSkinLabel();
            this.LBPanel = new DSkin.Controls.DSkinPanel();
            this.btnCompletionTime = new TalreNex.Controls.BlueButton();
            this.LBottomPanel = new DSkin.Controls.DSkinPanel();
            this.lblCompletionTime = new DSkin.Controls.DSkinLabel();
            this.txtCompletionTime = new DSkin.Controls.DSkinLabel();
            this.lblLResult = new DSkin.Controls.DSkinLabel();
            this.lblTitleUpFile = new DSkin.Controls.DSkinLabel();
            this.lblL = new DSkin.Controls.DSkinLabel();
            this.mainPanel.SuspendLayout();
            this.pnlRContent.SuspendLayout();
            this.pnlIntro.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.RBottomPanel.SuspendLayout();
            this.pnlLContent.SuspendLayout();
            this.pnlSelectFile.SuspendLayout();
            this.dSkinPanel1.SuspendLayout();
            this.LTPanel.SuspendLayout();
            this.LBPanel.SuspendLayout();
            this.LBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(1050, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.pnlRContent);
            this.mainPanel.Controls.Add(this.pnlLContent);
            this.mainPanel.Padding = new System.Windows.Forms.Padding(25, 35, 25, 55);
            this.mainPanel.Size = new System.Drawing.Size(1050, 652);
            this.mainPanel.Text = "";
            this.mainPanel.SizeChanged += new System.EventHandler(this.mainPanel_SizeChanged);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlRContent
            // 
            this.pnlRContent.BackColor = System.Drawing.Color.White;
            this.pnlRContent.Controls.Add(this.pnlIntro);
            this.pnlRContent.Controls.Add(this.lblTitleFunIntro);
            this.pnlRContent.Controls.Add(this.dSkinLabel2);
            this.pnlRContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRContent.Location = new System.Drawing.Point(546, 35);
            this.pnlRContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRContent.Name = "pnlRContent";
            this.pnlRContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRContent.RightBottom")));
            this.pnlRContent.Size = new System.Drawing.Size(479, 562);
            this.pnlRContent.TabIndex = 16;
            // 
            // pnlIntro
            // 
            this.pnlIntro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlIntro.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.pnlIntro.Controls.Add(this.dSkinPanel2);
            this.pnlIntro.Controls.Add(this.endDate);
            this.pnlIntro.Controls.Add(this.startDate);
            this.pnlIntro.Controls.Add(this.lblEndDate);
            this.pnlIntro.Controls.Add(this.lblStrartDate);
            this.pnlIntro.Controls.Add(this.RTips);
            this.pnlIntro.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(200)))), ((int)(((byte)(214)))));
            this.pnlIntro.DuiBackgroundRender.BorderType = DSkin.DirectUI.BorderTypes.Dotted;
            this.pnlIntro.DuiBackgroundRender.Radius = 4;
            this.pnlIntro.DuiBackgroundRender.RenderBorders = true;
            this.pnlIntro.Location = new System.Drawing.Point(20, 70);
            this.pnlIntro.Margin = new System.Windows.Forms.Padding(0);
            this.pnlIntro.Name = "pnlIntro";
            this.pnlIntro.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlIntro.RightBottom")));
            this.pnlIntro.Size = new System.Drawing.Size(438, 490);
            this.pnlIntro.TabIndex = 5;
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.Controls.Add(this.RBottomPanel);
            this.dSkinPanel2.Controls.Add(this.lblRResult);
            this.dSkinPanel2.Controls.Add(this.btnDataSpan);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dSkinPanel2.Location = new System.Drawing.Point(0, 269);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(438, 221);
            this.dSkinPanel2.TabIndex = 26;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // RBottomPanel
            // 
            this.RBottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RBottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.RBottomPanel.BackgroundImage = global::TorveRex.Pro.Properties.Resources.frmCalulateDateBack;
            this.RBottomPanel.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(224)))), ((int)(((byte)(236)))));
            this.RBottomPanel.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(224)))), ((int)(((byte)(236)))));
            this.RBottomPanel.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(224)))), ((int)(((byte)(236)))));
            this.RBottomPanel.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(224)))), ((int)(((byte)(236)))));
            this.RBottomPanel.Controls.Add(this.txtDataSpan);
            this.RBottomPanel.Controls.Add(this.lblDataSpan);
            this.RBottomPanel.Location = new System.Drawing.Point(21, 99);
            this.RBottomPanel.Name = "RBottomPanel";
            this.RBottomPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("RBottomPanel.RightBottom")));
            this.RBottomPanel.Size = new System.Drawing.Size(403, 105);
            this.RBottomPanel.TabIndex = 25;
            this.RBottomPanel.Text = "dSkinPanel1";
            // 
            // txtDataSpan
            // 
            this.txtDataSpan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtDataSpan.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.txtDataSpan.ForeColor = System.Drawing.Color.Black;
            this.txtDataSpan.Location = new System.Drawing.Point(154, 38);
            this.txtDataSpan.Name = "txtDataSpan";
            this.txtDataSpan.Size = new System.Drawing.Size(2, 24);
            this.txtDataSpan.TabIndex = 6;
            this.txtDataSpan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDataSpan
            // 
            this.lblDataSpan.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDataSpan.Location = new System.Drawing.Point(89, 38);
            this.lblDataSpan.Name = "lblDataSpan";
            this.lblDataSpan.Size = new System.Drawing.Size(62, 27);
            this.lblDataSpan.TabIndex = 5;
            this.lblDataSpan.Text = "相差";
            this.lblDataSpan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRResult
            // 
            this.lblRResult.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRResult.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblRResult.Location = new System.Drawing.Point(21, 64);
            this.lblRResult.Name = "lblRResult";
            this.lblRResult.Size = new System.Drawing.Size(72, 24);
            this.lblRResult.TabIndex = 4;
            this.lblRResult.Text = "计算结果";
            this.lblRResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRResult.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnDataSpan
            // 
            this.btnDataSpan.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDataSpan.AutoSize = false;
            this.btnDataSpan.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnDataSpan.ButtonBorderWidth = 1;
            this.btnDataSpan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDataSpan.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDataSpan.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnDataSpan.DuiBackgroundRender.Radius = 4;
            this.btnDataSpan.DuiBackgroundRender.RenderBorders = true;
            this.btnDataSpan.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDataSpan.ForeColor = System.Drawing.Color.White;
            this.btnDataSpan.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnDataSpan.HoverImage = null;
            this.btnDataSpan.Location = new System.Drawing.Point(179, 11);
            this.btnDataSpan.Margin = new System.Windows.Forms.Padding(0);
            this.btnDataSpan.Name = "btnDataSpan";
            this.btnDataSpan.NormalImage = null;
            this.btnDataSpan.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnDataSpan.PressedImage = null;
            this.btnDataSpan.Radius = 4;
            this.btnDataSpan.ShowButtonBorder = true;
            this.btnDataSpan.Size = new System.Drawing.Size(94, 37);
            this.btnDataSpan.TabIndex = 22;
            this.btnDataSpan.Text = "计算";
            this.btnDataSpan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDataSpan.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnDataSpan.TextPadding = 0;
            this.btnDataSpan.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDataSpan.Click += new System.EventHandler(this.btnDataSpan_Click);
            // 
            // endDate
            // 
            this.endDate.BackColor = System.Drawing.Color.White;
            this.endDate.BitmapCache = false;
            this.endDate.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.endDate.FormateDate = "yyyy-MM-dd";
            this.endDate.Location = new System.Drawing.Point(78, 227);
            this.endDate.Margin = new System.Windows.Forms.Padding(0);
            this.endDate.Name = "endDate";
            this.endDate.RightBottom = ((System.Drawing.Image)(resources.GetObject("endDate.RightBottom")));
            this.endDate.selDate = new System.DateTime(2021, 3, 10, 0, 0, 0, 0);
            this.endDate.Size = new System.Drawing.Size(301, 32);
            this.endDate.TabIndex = 24;
            // 
            // startDate
            // 
            this.startDate.BackColor = System.Drawing.Color.White;
            this.startDate.BitmapCache = false;
            this.startDate.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.startDate.FormateDate = "yyyy-MM-dd";
            this.startDate.Location = new System.Drawing.Point(78, 137);
            this.startDate.Margin = new System.Windows.Forms.Padding(0);
            this.startDate.Name = "startDate";
            this.startDate.RightBottom = ((System.Drawing.Image)(resources.GetObject("startDate.RightBottom")));
            this.startDate.selDate = new System.DateTime(2021, 3, 10, 0, 0, 0, 0);
            this.startDate.Size = new System.Drawing.Size(301, 32);
            this.startDate.TabIndex = 23;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(38)))));
            this.lblEndDate.Location = new System.Drawing.Point(78, 192);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(77, 21);
            this.lblEndDate.TabIndex = 21;
            this.lblEndDate.Text = "计划结束日期:";
            this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEndDate.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblStrartDate
            // 
            this.lblStrartDate.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblStrartDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(38)))));
            this.lblStrartDate.Location = new System.Drawing.Point(78, 99);
            this.lblStrartDate.Name = "lblStrartDate";
            this.lblStrartDate.Size = new System.Drawing.Size(77, 21);
            this.lblStrartDate.TabIndex = 20;
            this.lblStrartDate.Text = "计划开始日期:";
            this.lblStrartDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStrartDate.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // RTips
            // 
            this.RTips.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.RTips.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.RTips.Location = new System.Drawing.Point(21, 19);
            this.RTips.Name = "RTips";
            this.RTips.Size = new System.Drawing.Size(308, 21);
            this.RTips.TabIndex = 19;
            this.RTips.Text = "（此工具可计算已知数据跨度天数）";
            this.RTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTitleFunIntro
            // 
            this.lblTitleFunIntro.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitleFunIntro.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblTitleFunIntro.Location = new System.Drawing.Point(32, 27);
            this.lblTitleFunIntro.Name = "lblTitleFunIntro";
            this.lblTitleFunIntro.Size = new System.Drawing.Size(88, 24);
            this.lblTitleFunIntro.TabIndex = 4;
            this.lblTitleFunIntro.Text = "功能说明:";
            this.lblTitleFunIntro.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitleFunIntro.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinLabel2
            // 
            this.dSkinLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(121)))), ((int)(((byte)(247)))));
            this.dSkinLabel2.Location = new System.Drawing.Point(20, 31);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Size = new System.Drawing.Size(4, 16);
            this.dSkinLabel2.TabIndex = 3;
            // 
            // pnlLContent
            // 
            this.pnlLContent.BackColor = System.Drawing.Color.White;
            this.pnlLContent.Controls.Add(this.pnlSelectFile);
            this.pnlLContent.Controls.Add(this.lblTitleUpFile);
            this.pnlLContent.Controls.Add(this.lblL);
            this.pnlLContent.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLContent.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.pnlLContent.Location = new System.Drawing.Point(25, 35);
            this.pnlLContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLContent.Name = "pnlLContent";
            this.pnlLContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLContent.RightBottom")));
            this.pnlLContent.Size = new System.Drawing.Size(521, 562);
            this.pnlLContent.TabIndex = 15;
            this.pnlLContent.Text = "dSkinPanel4";
            // 
            // pnlSelectFile
            // 
            this.pnlSelectFile.AllowDrop = true;
            this.pnlSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSelectFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.pnlSelectFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSelectFile.Controls.Add(this.dSkinPanel1);
            this.pnlSelectFile.Controls.Add(this.LTPanel);
            this.pnlSelectFile.Controls.Add(this.LBPanel);
            this.pnlSelectFile.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(200)))), ((int)(((byte)(214)))));
            this.pnlSelectFile.DuiBackgroundRender.BorderType = DSkin.DirectUI.BorderTypes.Dotted;
            this.pnlSelectFile.DuiBackgroundRender.Radius = 4;
            this.pnlSelectFile.DuiBackgroundRender.RenderBorders = true;
            this.pnlSelectFile.Location = new System.Drawing.Point(20, 70);
            this.pnlSelectFile.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSelectFile.Name = "pnlSelectFile";
            this.pnlSelectFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSelectFile.RightBottom")));
            this.pnlSelectFile.Size = new System.Drawing.Size(500, 490);
            this.pnlSelectFile.TabIndex = 4;
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Controls.Add(this.lblAllDuration);
            this.dSkinPanel1.Controls.Add(this.lblPlanStratDate);
            this.dSkinPanel1.Controls.Add(this.PlanStratDate);
            this.dSkinPanel1.Controls.Add(this.txtAllDuration);
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel1.Location = new System.Drawing.Point(0, 57);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(500, 212);
            this.dSkinPanel1.TabIndex = 24;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // lblAllDuration
            // 
            this.lblAllDuration.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblAllDuration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(38)))));
            this.lblAllDuration.Location = new System.Drawing.Point(84, 136);
            this.lblAllDuration.Name = "lblAllDuration";
            this.lblAllDuration.Size = new System.Drawing.Size(63, 21);
            this.lblAllDuration.TabIndex = 17;
            this.lblAllDuration.Text = "总工期：";
            this.lblAllDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAllDuration.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblPlanStratDate
            // 
            this.lblPlanStratDate.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPlanStratDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(38)))));
            this.lblPlanStratDate.Location = new System.Drawing.Point(83, 42);
            this.lblPlanStratDate.Name = "lblPlanStratDate";
            this.lblPlanStratDate.Size = new System.Drawing.Size(106, 21);
            this.lblPlanStratDate.TabIndex = 12;
            this.lblPlanStratDate.Text = "计划开始日期：";
            this.lblPlanStratDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPlanStratDate.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // PlanStratDate
            // 
            this.PlanStratDate.BackColor = System.Drawing.Color.White;
            this.PlanStratDate.BitmapCache = false;
            this.PlanStratDate.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.PlanStratDate.FormateDate = "yyyy-MM-dd";
            this.PlanStratDate.Location = new System.Drawing.Point(83, 81);
            this.PlanStratDate.Margin = new System.Windows.Forms.Padding(0);
            this.PlanStratDate.Name = "PlanStratDate";
            this.PlanStratDate.RightBottom = ((System.Drawing.Image)(resources.GetObject("PlanStratDate.RightBottom")));
            this.PlanStratDate.selDate = new System.DateTime(2021, 3, 10, 0, 0, 0, 0);
            this.PlanStratDate.Size = new System.Drawing.Size(301, 32);
            this.PlanStratDate.TabIndex = 15;
            // 
            // txtAllDuration
            // 
            this.txtAllDuration.BitmapCache = false;
            this.txtAllDuration.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtAllDuration.Location = new System.Drawing.Point(83, 177);
            this.txtAllDuration.Name = "txtAllDuration";
            this.txtAllDuration.Size = new System.Drawing.Size(301, 26);
            this.txtAllDuration.TabIndex = 18;
            this.txtAllDuration.TransparencyKey = System.Drawing.Color.Empty;
            this.txtAllDuration.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.txtAllDuration.WaterFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtAllDuration.WaterText = "请输入总工期";
            this.txtAllDuration.WaterTextOffset = new System.Drawing.Point(3, 3);
            // 
            // LTPanel
            // 
            this.LTPanel.BackColor = System.Drawing.Color.Transparent;
            this.LTPanel.Controls.Add(this.LTips);
            this.LTPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.LTPanel.Location = new System.Drawing.Point(0, 0);
            this.LTPanel.Name = "LTPanel";
            this.LTPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("LTPanel.RightBottom")));
            this.LTPanel.Size = new System.Drawing.Size(500, 57);
            this.LTPanel.TabIndex = 23;
            this.LTPanel.Text = "dSkinPanel1";
            // 
            // LTips
            // 
            this.LTips.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.LTips.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.LTips.Location = new System.Drawing.Point(13, 19);
            this.LTips.Name = "LTips";
            this.LTips.Size = new System.Drawing.Size(308, 21);
            this.LTips.TabIndex = 1;
            this.LTips.Text = "（此工具可根据总工期计算完成日期）";
            this.LTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LBPanel
            // 
            this.LBPanel.BackColor = System.Drawing.Color.Transparent;
            this.LBPanel.Controls.Add(this.btnCompletionTime);
            this.LBPanel.Controls.Add(this.LBottomPanel);
            this.LBPanel.Controls.Add(this.lblLResult);
            this.LBPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.LBPanel.Location = new System.Drawing.Point(0, 269);
            this.LBPanel.Name = "LBPanel";
            this.LBPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("LBPanel.RightBottom")));
            this.LBPanel.Size = new System.Drawing.Size(500, 221);
            this.LBPanel.TabIndex = 21;
            this.LBPanel.Text = "dSkinPanel1";
            // 
            // btnCompletionTime
            // 
            this.btnCompletionTime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCompletionTime.AutoSize = false;
            this.btnCompletionTime.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnCompletionTime.ButtonBorderWidth = 1;
            this.btnCompletionTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCompletionTime.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCompletionTime.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnCompletionTime.DuiBackgroundRender.Radius = 4;
            this.btnCompletionTime.DuiBackgroundRender.RenderBorders = true;
            this.btnCompletionTime.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCompletionTime.ForeColor = System.Drawing.Color.White;
            this.btnCompletionTime.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnCompletionTime.HoverImage = null;
            this.btnCompletionTime.Location = new System.Drawing.Point(176, 11);
            this.btnCompletionTime.Margin = new System.Windows.Forms.Padding(0);
            this.btnCompletionTime.Name = "btnCompletionTime";
            this.btnCompletionTime.NormalImage = null;
            this.btnCompletionTime.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnCompletionTime.PressedImage = null;
            this.btnCompletionTime.Radius = 4;
            this.btnCompletionTime.ShowButtonBorder = true;
            this.btnCompletionTime.Size = new System.Drawing.Size(94, 37);
            this.btnCompletionTime.TabIndex = 19;
            this.btnCompletionTime.Text = "计算";
            this.btnCompletionTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCompletionTime.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnCompletionTime.TextPadding = 0;
            this.btnCompletionTime.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCompletionTime.Click += new System.EventHandler(this.btnCompletionTime_Click);
            // 
            // LBottomPanel
            // 
            this.LBottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LBottomPanel.BackColor = System.Drawing.Color.White;
            this.LBottomPanel.BackgroundImage = global::TorveRex.Pro.Properties.Resources.frmCalulateDateBack;
            this.LBottomPanel.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(224)))), ((int)(((byte)(236)))));
            this.LBottomPanel.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(224)))), ((int)(((byte)(236)))));
            this.LBottomPanel.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(224)))), ((int)(((byte)(236)))));
            this.LBottomPanel.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(224)))), ((int)(((byte)(236)))));
            this.LBottomPanel.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(224)))), ((int)(((byte)(236)))));
            this.LBottomPanel.Controls.Add(this.lblCompletionTime);
            this.LBottomPanel.Controls.Add(this.txtCompletionTime);
            this.LBottomPanel.Location = new System.Drawing.Point(17, 99);
            this.LBottomPanel.Name = "LBottomPanel";
            this.LBottomPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("LBottomPanel.RightBottom")));
            this.LBottomPanel.Size = new System.Drawing.Size(465, 105);
            this.LBottomPanel.TabIndex = 20;
            this.LBottomPanel.Text = "dSkinPanel1";
            // 
            // lblCompletionTime
            // 
            this.lblCompletionTime.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCompletionTime.Location = new System.Drawing.Point(76, 38);
            this.lblCompletionTime.Name = "lblCompletionTime";
            this.lblCompletionTime.Size = new System.Drawing.Size(99, 27);
            this.lblCompletionTime.TabIndex = 4;
            this.lblCompletionTime.Text = "完成时间：";
            this.lblCompletionTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCompletionTime
            // 
            this.txtCompletionTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtCompletionTime.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.txtCompletionTime.ForeColor = System.Drawing.Color.Black;
            this.txtCompletionTime.Location = new System.Drawing.Point(179, 38);
            this.txtCompletionTime.Name = "txtCompletionTime";
            this.txtCompletionTime.Size = new System.Drawing.Size(2, 24);
            this.txtCompletionTime.TabIndex = 1;
            this.txtCompletionTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLResult
            // 
            this.lblLResult.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLResult.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblLResult.Location = new System.Drawing.Point(17, 64);
            this.lblLResult.Name = "lblLResult";
            this.lblLResult.Size = new System.Drawing.Size(72, 24);
            this.lblLResult.TabIndex = 3;
            this.lblLResult.Text = "计算结果";
            this.lblLResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLResult.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblTitleUpFile
            // 
            this.lblTitleUpFile.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitleUpFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblTitleUpFile.Location = new System.Drawing.Point(32, 27);
            this.lblTitleUpFile.Name = "lblTitleUpFile";
            this.lblTitleUpFile.Size = new System.Drawing.Size(105, 24);
            this.lblTitleUpFile.TabIndex = 2;
            this.lblTitleUpFile.Text = "时间计算器:";
            this.lblTitleUpFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitleUpFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblL
            // 
            this.lblL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(121)))), ((int)(((byte)(247)))));
            this.lblL.Location = new System.Drawing.Point(20, 31);
            this.lblL.Name = "lblL";
            this.lblL.Size = new System.Drawing.Size(4, 16);
            this.lblL.TabIndex = 1;
            // 
            // frmCalulateDate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1050, 700);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.DoubleClickMaximized = false;
            this.Name = "frmCalulateDate";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShadowWidth = 12;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "时间计算器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCalulateDate_FormClosing);
            this.Load += new System.EventHandler(this.frmCalulateDate_Load);
            this.mainPanel.ResumeLayout(false);
            this.pnlRContent.ResumeLayout(false);
            this.pnlRContent.PerformLayout();
            this.pnlIntro.ResumeLayout(false);
            this.pnlIntro.PerformLayout();
            this.dSkinPanel2.ResumeLayout(false);
            this.dSkinPanel2.PerformLayout();
            this.RBottomPanel.ResumeLayout(false);
            this.RBottomPanel.PerformLayout();
            this.pnlLContent.ResumeLayout(false);
            this.pnlLContent.PerformLayout();
            this.pnlSelectFile.ResumeLayout(false);
            this.dSkinPanel1.ResumeLayout(false);
            this.dSkinPanel1.PerformLayout();
            this.LTPanel.ResumeLayout(false);
            this.LTPanel.PerformLayout();
            this.LBPanel.ResumeLayout(false);
            this.LBPanel.PerformLayout();
            this.LBottomPanel.ResumeLayout(false);
            this.LBottomPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel pnlRContent;
        private DSkin.Controls.DSkinPanel pnlIntro;
        private DSkin.Controls.DSkinLabel lblTitleFunIntro;
        private DSkin.Controls.DSkinLabel dSkinLabel2;
        private DSkin.Controls.DSkinPanel pnlLContent;
        private DSkin.Controls.DSkinPanel pnlSelectFile;
        private DSkin.Controls.DSkinLabel lblTitleUpFile;
        private DSkin.Controls.DSkinLabel lblL;
        private DSkin.Controls.DSkinLabel LTips;
        private DSkin.Controls.DSkinLabel lblPlanStratDate;
        private TalreNex.Controls.SelectDate PlanStratDate;
        private DSkin.Controls.DSkinTextBox txtAllDuration;
        private DSkin.Controls.DSkinLabel lblAllDuration;
        public TalreNex.Controls.BlueButton btnCompletionTime;
        private TalreNex.Controls.SelectDate endDate;
        private TalreNex.Controls.SelectDate startDate;
        public TalreNex.Controls.BlueButton btnDataSpan;
        private DSkin.Controls.DSkinLabel lblEndDate;
        private DSkin.Controls.DSkinLabel lblStrartDate;
        private DSkin.Controls.DSkinLabel RTips;
        private DSkin.Controls.DSkinPanel LBottomPanel;
        private DSkin.Controls.DSkinLabel lblCompletionTime;
        private DSkin.Controls.DSkinLabel txtCompletionTime;
        private DSkin.Controls.DSkinLabel lblLResult;
        private DSkin.Controls.DSkinPanel RBottomPanel;
        private DSkin.Controls.DSkinLabel txtDataSpan;
        private DSkin.Controls.DSkinLabel lblDataSpan;
        private DSkin.Controls.DSkinLabel lblRResult;
        private DSkin.Controls.DSkinPanel LBPanel;
        private DSkin.Controls.DSkinPanel LTPanel;
        private DSkin.Controls.DSkinPanel dSkinPanel1;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
    }
}
