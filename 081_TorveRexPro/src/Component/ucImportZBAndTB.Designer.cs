namespace TorveRex.Pro.Component
{
    partial class ucImportZBAndTB
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucImportZBAndTB));
            this.pnlTop = new DSkin.Controls.DSkinPanel();
            this.lblNum1 = new DSkin.Controls.DSkinLabel();
            this.nlbZbInfo = new TalreNex.Controls.NormalListBox();
            this.btnImportZBFile = new TalreNex.Controls.BlueButton();
            this.lblLine1 = new DSkin.Controls.DSkinLabel();
            this.lblImportZBFile = new DSkin.Controls.DSkinLabel();
            this.picNum1 = new DSkin.Controls.DSkinLabel();
            this.panTitle = new DSkin.Controls.DSkinPanel();
            this.picTitle = new DSkin.Controls.DSkinLabel();
            this.lblTitle = new DSkin.Controls.DSkinLabel();
            this.pnlMiddle = new DSkin.Controls.DSkinPanel();
            this.lblNum2 = new DSkin.Controls.DSkinLabel();
            this.picNum2 = new DSkin.Controls.DSkinLabel();
            this.dgvTbInfo = new TalreNex.Controls.NormalGridList();
            this.btnImportTBFile = new TalreNex.Controls.BlueButton();
            this.lblLine2 = new DSkin.Controls.DSkinLabel();
            this.lblImportTBFile = new DSkin.Controls.DSkinLabel();
            this.pnlBottom = new DSkin.Controls.DSkinPanel();
            this.lblNum3 = new DSkin.Controls.DSkinLabel();
            this.picNum3 = new DSkin.Controls.DSkinLabel();
            this.btnStart = new TalreNex.Controls.BlueButton();
            this.lblMutipleCompare = new DSkin.Controls.DSkinLabel();
            this.pnlMain = new DSkin.Controls.DSkinPanel();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nlbZbInfo)).BeginInit();
            this.panTitle.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTbInfo)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Controls.Add(this.lblNum1);
            this.pnlTop.Controls.Add(this.nlbZbInfo);
            this.pnlTop.Controls.Add(this.btnImportZBFile);
            this.pnlTop.Controls.Add(this.lblLine1);
            this.pnlTop.Controls.Add(this.lblImportZBFile);
            this.pnlTop.Controls.Add(this.picNum1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTop.RightBottom")));
            this.pnlTop.Size = new System.Drawing.Size(1089, 260);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.Text = "";
            // 
            // lblNum1
            // 
            this.lblNum1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum1.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.lblNum1.Location = new System.Drawing.Point(66, 32);
            this.lblNum1.Name = "lblNum1";
            this.lblNum1.Size = new System.Drawing.Size(30, 28);
            this.lblNum1.TabIndex = 12;
            this.lblNum1.Text = "01";
            // 
            // nlbZbInfo
            // 
            this.nlbZbInfo.BackColor = System.Drawing.Color.Transparent;
            this.nlbZbInfo.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(231, 231, 231);
            this.nlbZbInfo.DuiBackgroundRender.Radius = 4;
            this.nlbZbInfo.DuiBackgroundRender.RenderBorders = true;
            this.nlbZbInfo.Location = new System.Drawing.Point(70, 108);
            this.nlbZbInfo.Margin = new System.Windows.Forms.Padding(0);
            this.nlbZbInfo.Name = "nlbZbInfo";
            this.nlbZbInfo.ScrollBarWidth = 5;
            this.nlbZbInfo.Size = new System.Drawing.Size(715, 145);
            this.nlbZbInfo.TabIndex = 9;
            this.nlbZbInfo.Value = 0D;
            // 
            // btnImportZBFile
            // 
            this.btnImportZBFile.AutoSize = false;
            this.btnImportZBFile.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnImportZBFile.ButtonBorderWidth = 1;
            this.btnImportZBFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImportZBFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnImportZBFile.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnImportZBFile.ForeColor = System.Drawing.Color.White;
            this.btnImportZBFile.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnImportZBFile.HoverImage = null;
            this.btnImportZBFile.Location = new System.Drawing.Point(70, 67);
            this.btnImportZBFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnImportZBFile.Name = "btnImportZBFile";
            this.btnImportZBFile.NormalImage = null;
            this.btnImportZBFile.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnImportZBFile.PressedImage = null;
            this.btnImportZBFile.Radius = 4;
            this.btnImportZBFile.ShowButtonBorder = true;
            this.btnImportZBFile.Size = new System.Drawing.Size(77, 32);
            this.btnImportZBFile.TabIndex = 4;
            this.btnImportZBFile.Text = "导入招标";
            this.btnImportZBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnImportZBFile.TextInnerPadding = new System.Windows.Forms.Padding(0, 6, 0, 5);
            this.btnImportZBFile.TextPadding = 0;
            this.btnImportZBFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnImportZBFile.Click += new System.EventHandler(this.BtnImportZBFile_Click);
            // 
            // lblLine1
            // 
            this.lblLine1.AutoSize = false;
            this.lblLine1.BackColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.lblLine1.Location = new System.Drawing.Point(38, 59);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(2, 200);
            this.lblLine1.TabIndex = 8;
            // 
            // lblImportZBFile
            // 
            this.lblImportZBFile.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblImportZBFile.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblImportZBFile.Location = new System.Drawing.Point(98, 34);
            this.lblImportZBFile.Name = "lblImportZBFile";
            this.lblImportZBFile.Size = new System.Drawing.Size(105, 24);
            this.lblImportZBFile.TabIndex = 7;
            this.lblImportZBFile.Text = "导入招标文件";
            // 
            // picNum1
            // 
            this.picNum1.AutoSize = false;
            this.picNum1.BackgroundImage = global::TorveRex.Pro.Properties.Resources.circle_num;
            this.picNum1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picNum1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.picNum1.ForeColor = System.Drawing.Color.White;
            this.picNum1.Location = new System.Drawing.Point(30, 36);
            this.picNum1.Name = "picNum1";
            this.picNum1.Size = new System.Drawing.Size(18, 18);
            this.picNum1.TabIndex = 6;
            this.picNum1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.picNum1.TextInnerPadding = new System.Windows.Forms.Padding(-1, 0, 0, 0);
            // 
            // panTitle
            // 
            this.panTitle.BackColor = System.Drawing.Color.FromArgb(245, 249, 253);
            this.panTitle.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.panTitle.Controls.Add(this.picTitle);
            this.panTitle.Controls.Add(this.lblTitle);
            this.panTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTitle.Location = new System.Drawing.Point(0, 0);
            this.panTitle.Name = "panTitle";
            this.panTitle.RightBottom = ((System.Drawing.Image)(resources.GetObject("panTitle.RightBottom")));
            this.panTitle.Size = new System.Drawing.Size(1104, 49);
            this.panTitle.TabIndex = 11;
            this.panTitle.Text = "";
            // 
            // picTitle
            // 
            this.picTitle.AutoSize = false;
            this.picTitle.BackgroundImage = global::TorveRex.Pro.Properties.Resources.multicompare;
            this.picTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTitle.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.picTitle.ForeColor = System.Drawing.Color.White;
            this.picTitle.Location = new System.Drawing.Point(30, 15);
            this.picTitle.Name = "picTitle";
            this.picTitle.Size = new System.Drawing.Size(19, 19);
            this.picTitle.TabIndex = 7;
            this.picTitle.Text = "";
            this.picTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.picTitle.TextInnerPadding = new System.Windows.Forms.Padding(-1, 0, 0, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblTitle.Location = new System.Drawing.Point(61, 11);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(144, 28);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "多文件对比";
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.BackColor = System.Drawing.Color.Transparent;
            this.pnlMiddle.Controls.Add(this.lblNum2);
            this.pnlMiddle.Controls.Add(this.picNum2);
            this.pnlMiddle.Controls.Add(this.dgvTbInfo);
            this.pnlMiddle.Controls.Add(this.btnImportTBFile);
            this.pnlMiddle.Controls.Add(this.lblLine2);
            this.pnlMiddle.Controls.Add(this.lblImportTBFile);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 260);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMiddle.RightBottom")));
            this.pnlMiddle.Size = new System.Drawing.Size(1089, 236);
            this.pnlMiddle.TabIndex = 1;
            this.pnlMiddle.Text = "";
            // 
            // lblNum2
            // 
            this.lblNum2.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum2.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.lblNum2.Location = new System.Drawing.Point(66, 0);
            this.lblNum2.Name = "lblNum2";
            this.lblNum2.Size = new System.Drawing.Size(30, 28);
            this.lblNum2.TabIndex = 13;
            this.lblNum2.Text = "02";
            // 
            // picNum2
            // 
            this.picNum2.AutoSize = false;
            this.picNum2.BackgroundImage = global::TorveRex.Pro.Properties.Resources.circle_num;
            this.picNum2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picNum2.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.picNum2.ForeColor = System.Drawing.Color.White;
            this.picNum2.Location = new System.Drawing.Point(30, 4);
            this.picNum2.Name = "picNum2";
            this.picNum2.Size = new System.Drawing.Size(18, 18);
            this.picNum2.TabIndex = 11;
            this.picNum2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.picNum2.TextInnerPadding = new System.Windows.Forms.Padding(-1, 0, 0, 0);
            // 
            // dgvTbInfo
            // 
            this.dgvTbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTbInfo.BackPageButton.AdaptImage = true;
            this.dgvTbInfo.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.dgvTbInfo.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dgvTbInfo.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dgvTbInfo.BackPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvTbInfo.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dgvTbInfo.BackPageButton.Location = new System.Drawing.Point(800, 4);
            this.dgvTbInfo.BackPageButton.Name = "BtnBack";
            this.dgvTbInfo.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.dgvTbInfo.BackPageButton.Radius = 0;
            this.dgvTbInfo.BackPageButton.Size = new System.Drawing.Size(50, 24);
            this.dgvTbInfo.BackPageButton.Text = "上一页";
            this.dgvTbInfo.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dgvTbInfo.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dgvTbInfo.Borders.AllColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.dgvTbInfo.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.dgvTbInfo.Borders.LeftColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.dgvTbInfo.Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.dgvTbInfo.Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.dgvTbInfo.ColumnHeight = 42;
            this.dgvTbInfo.DoubleItemsBackColor = System.Drawing.Color.Transparent;
            this.dgvTbInfo.EnabledOrder = true;
            this.dgvTbInfo.EnablePage = false;
            this.dgvTbInfo.FirstPageButton.AdaptImage = true;
            this.dgvTbInfo.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.dgvTbInfo.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dgvTbInfo.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dgvTbInfo.FirstPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvTbInfo.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dgvTbInfo.FirstPageButton.Location = new System.Drawing.Point(752, 4);
            this.dgvTbInfo.FirstPageButton.Name = "BtnFirst";
            this.dgvTbInfo.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.dgvTbInfo.FirstPageButton.Radius = 0;
            this.dgvTbInfo.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.dgvTbInfo.FirstPageButton.Text = "首页";
            this.dgvTbInfo.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dgvTbInfo.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dgvTbInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgvTbInfo.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.dgvTbInfo.GoPageButton.AdaptImage = true;
            this.dgvTbInfo.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.dgvTbInfo.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.dgvTbInfo.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dgvTbInfo.GoPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvTbInfo.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dgvTbInfo.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.dgvTbInfo.GoPageButton.Name = "BtnGo";
            this.dgvTbInfo.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.dgvTbInfo.GoPageButton.Radius = 0;
            this.dgvTbInfo.GoPageButton.Size = new System.Drawing.Size(44, 24);
            this.dgvTbInfo.GoPageButton.Text = "跳转";
            this.dgvTbInfo.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dgvTbInfo.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dgvTbInfo.GridLineColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.dgvTbInfo.HeaderFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgvTbInfo.HeaderForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.dgvTbInfo.HoverItemsBackColor = System.Drawing.Color.Empty;
            this.dgvTbInfo.HScrollBar.AutoSize = false;
            this.dgvTbInfo.HScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.dgvTbInfo.HScrollBar.Fillet = true;
            this.dgvTbInfo.HScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvTbInfo.HScrollBar.Location = new System.Drawing.Point(0, 56);
            this.dgvTbInfo.HScrollBar.Name = "";
            this.dgvTbInfo.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dgvTbInfo.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.dgvTbInfo.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dgvTbInfo.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.dgvTbInfo.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.dgvTbInfo.HScrollBar.Size = new System.Drawing.Size(956, 8);
            this.dgvTbInfo.HScrollBar.Visible = false;
            this.dgvTbInfo.LastPageButton.AdaptImage = true;
            this.dgvTbInfo.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.dgvTbInfo.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dgvTbInfo.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dgvTbInfo.LastPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvTbInfo.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dgvTbInfo.LastPageButton.Location = new System.Drawing.Point(908, 4);
            this.dgvTbInfo.LastPageButton.Name = "BtnLast";
            this.dgvTbInfo.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.dgvTbInfo.LastPageButton.Radius = 0;
            this.dgvTbInfo.LastPageButton.Size = new System.Drawing.Size(44, 24);
            this.dgvTbInfo.LastPageButton.Text = "末页";
            this.dgvTbInfo.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dgvTbInfo.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dgvTbInfo.Location = new System.Drawing.Point(70, 71);
            this.dgvTbInfo.Margin = new System.Windows.Forms.Padding(0);
            this.dgvTbInfo.Name = "dgvTbInfo";
            this.dgvTbInfo.NextPageButton.AdaptImage = true;
            this.dgvTbInfo.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.dgvTbInfo.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dgvTbInfo.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dgvTbInfo.NextPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvTbInfo.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dgvTbInfo.NextPageButton.Location = new System.Drawing.Point(854, 4);
            this.dgvTbInfo.NextPageButton.Name = "BtnNext";
            this.dgvTbInfo.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.dgvTbInfo.NextPageButton.Radius = 0;
            this.dgvTbInfo.NextPageButton.Size = new System.Drawing.Size(50, 24);
            this.dgvTbInfo.NextPageButton.Text = "下一页";
            this.dgvTbInfo.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dgvTbInfo.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dgvTbInfo.RowHeight = 40;
            this.dgvTbInfo.SelectedItem = null;
            this.dgvTbInfo.SelectedItemsBackColor = System.Drawing.Color.Empty;
            this.dgvTbInfo.Size = new System.Drawing.Size(956, 159);
            this.dgvTbInfo.TabIndex = 10;
            this.dgvTbInfo.VScrollBar.AutoSize = false;
            this.dgvTbInfo.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.dgvTbInfo.VScrollBar.BitmapCache = true;
            this.dgvTbInfo.VScrollBar.Fillet = true;
            this.dgvTbInfo.VScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvTbInfo.VScrollBar.LargeChange = 1000;
            this.dgvTbInfo.VScrollBar.Location = new System.Drawing.Point(947, 1);
            this.dgvTbInfo.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.dgvTbInfo.VScrollBar.Maximum = 10000;
            this.dgvTbInfo.VScrollBar.Name = "";
            this.dgvTbInfo.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.dgvTbInfo.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dgvTbInfo.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.dgvTbInfo.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.dgvTbInfo.VScrollBar.ShowArrow = false;
            this.dgvTbInfo.VScrollBar.Size = new System.Drawing.Size(8, 114);
            this.dgvTbInfo.VScrollBar.SmallChange = 500;
            this.dgvTbInfo.VScrollBar.Visible = false;
            this.dgvTbInfo.AcceptTask += new System.EventHandler<DSkin.DirectUI.AcceptTaskEventArgs>(this.DgvTbInfo_AcceptTask);
            this.dgvTbInfo.SizeChanged += new System.EventHandler(this.dgvTbInfo_SizeChanged);
            // 
            // btnImportTBFile
            // 
            this.btnImportTBFile.AutoSize = false;
            this.btnImportTBFile.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnImportTBFile.ButtonBorderWidth = 1;
            this.btnImportTBFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImportTBFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnImportTBFile.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnImportTBFile.ForeColor = System.Drawing.Color.White;
            this.btnImportTBFile.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnImportTBFile.HoverImage = null;
            this.btnImportTBFile.Location = new System.Drawing.Point(70, 32);
            this.btnImportTBFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnImportTBFile.Name = "btnImportTBFile";
            this.btnImportTBFile.NormalImage = null;
            this.btnImportTBFile.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnImportTBFile.PressedImage = null;
            this.btnImportTBFile.Radius = 4;
            this.btnImportTBFile.ShowButtonBorder = true;
            this.btnImportTBFile.Size = new System.Drawing.Size(77, 32);
            this.btnImportTBFile.TabIndex = 9;
            this.btnImportTBFile.Text = "导入招标";
            this.btnImportTBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnImportTBFile.TextInnerPadding = new System.Windows.Forms.Padding(0, 6, 0, 5);
            this.btnImportTBFile.TextPadding = 0;
            this.btnImportTBFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnImportTBFile.Click += new System.EventHandler(this.BtnImportTBFile_Click);
            // 
            // lblLine2
            // 
            this.lblLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLine2.AutoSize = false;
            this.lblLine2.BackColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.lblLine2.Location = new System.Drawing.Point(38, 27);
            this.lblLine2.Name = "lblLine2";
            this.lblLine2.Size = new System.Drawing.Size(2, 211);
            this.lblLine2.TabIndex = 8;
            // 
            // lblImportTBFile
            // 
            this.lblImportTBFile.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblImportTBFile.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblImportTBFile.Location = new System.Drawing.Point(98, 2);
            this.lblImportTBFile.Name = "lblImportTBFile";
            this.lblImportTBFile.Size = new System.Drawing.Size(105, 24);
            this.lblImportTBFile.TabIndex = 7;
            this.lblImportTBFile.Text = "导入投标文件";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Controls.Add(this.lblNum3);
            this.pnlBottom.Controls.Add(this.picNum3);
            this.pnlBottom.Controls.Add(this.btnStart);
            this.pnlBottom.Controls.Add(this.lblMutipleCompare);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBottom.Location = new System.Drawing.Point(0, 496);
            this.pnlBottom.MinimumSize = new System.Drawing.Size(0, 82);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottom.RightBottom")));
            this.pnlBottom.Size = new System.Drawing.Size(1089, 82);
            this.pnlBottom.TabIndex = 2;
            this.pnlBottom.Text = "";
            // 
            // lblNum3
            // 
            this.lblNum3.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum3.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.lblNum3.Location = new System.Drawing.Point(66, 2);
            this.lblNum3.Name = "lblNum3";
            this.lblNum3.Size = new System.Drawing.Size(30, 28);
            this.lblNum3.TabIndex = 14;
            this.lblNum3.Text = "03";
            // 
            // picNum3
            // 
            this.picNum3.AutoSize = false;
            this.picNum3.BackgroundImage = global::TorveRex.Pro.Properties.Resources.circle_num;
            this.picNum3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picNum3.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.picNum3.ForeColor = System.Drawing.Color.White;
            this.picNum3.Location = new System.Drawing.Point(30, 6);
            this.picNum3.Name = "picNum3";
            this.picNum3.Size = new System.Drawing.Size(18, 18);
            this.picNum3.TabIndex = 12;
            this.picNum3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.picNum3.TextInnerPadding = new System.Windows.Forms.Padding(-1, 0, 0, 0);
            // 
            // btnStart
            // 
            this.btnStart.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnStart.ButtonBorderWidth = 1;
            this.btnStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStart.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStart.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnStart.DuiBackgroundRender.Radius = 4;
            this.btnStart.DuiBackgroundRender.RenderBorders = true;
            this.btnStart.Enabled = false;
            this.btnStart.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnStart.ForeColor = System.Drawing.Color.White;
            this.btnStart.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnStart.HoverImage = null;
            this.btnStart.Location = new System.Drawing.Point(70, 38);
            this.btnStart.Margin = new System.Windows.Forms.Padding(0);
            this.btnStart.Name = "btnStart";
            this.btnStart.NormalImage = null;
            this.btnStart.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnStart.PressedImage = null;
            this.btnStart.Radius = 4;
            this.btnStart.ShowButtonBorder = true;
            this.btnStart.Size = new System.Drawing.Size(89, 32);
            this.btnStart.TabIndex = 5;
            this.btnStart.Text = "开始对比";
            this.btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStart.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnStart.TextPadding = 0;
            this.btnStart.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnStart.Click += new System.EventHandler(this.BtnStart_Click);
            // 
            // lblMutipleCompare
            // 
            this.lblMutipleCompare.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMutipleCompare.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblMutipleCompare.Location = new System.Drawing.Point(98, 3);
            this.lblMutipleCompare.Name = "lblMutipleCompare";
            this.lblMutipleCompare.Size = new System.Drawing.Size(121, 24);
            this.lblMutipleCompare.TabIndex = 7;
            this.lblMutipleCompare.Text = "多文件对比";
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Controls.Add(this.pnlMiddle);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 49);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pnlMain.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMain.RightBottom")));
            this.pnlMain.Size = new System.Drawing.Size(1104, 579);
            this.pnlMain.TabIndex = 13;
            this.pnlMain.Text = "";
            // 
            // ucImportZBAndTB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.panTitle);
            this.Name = "ucImportZBAndTB";
            this.Size = new System.Drawing.Size(1104, 628);
            this.Load += new System.EventHandler(this.UcImportZBAndTB_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nlbZbInfo)).EndInit();
            this.panTitle.ResumeLayout(false);
            this.panTitle.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.pnlMiddle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTbInfo)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected DSkin.Controls.DSkinPanel pnlTop;
        protected TalreNex.Controls.BlueButton btnImportZBFile;
        private DSkin.Controls.DSkinLabel lblLine1;
        private DSkin.Controls.DSkinLabel lblImportZBFile;
        private DSkin.Controls.DSkinLabel picNum1;
        protected DSkin.Controls.DSkinPanel pnlMiddle;
        protected TalreNex.Controls.BlueButton btnImportTBFile;
        private DSkin.Controls.DSkinLabel lblLine2;
        protected DSkin.Controls.DSkinLabel lblImportTBFile;
        private DSkin.Controls.DSkinPanel pnlBottom;
        private TalreNex.Controls.BlueButton btnStart;
        protected DSkin.Controls.DSkinLabel lblMutipleCompare;
        protected TalreNex.Controls.NormalListBox nlbZbInfo;
        protected TalreNex.Controls.NormalGridList dgvTbInfo;
        private DSkin.Controls.DSkinPanel panTitle;
        private DSkin.Controls.DSkinLabel lblTitle;
        private DSkin.Controls.DSkinLabel picTitle;
        private DSkin.Controls.DSkinLabel lblNum1;
        private DSkin.Controls.DSkinLabel picNum2;
        private DSkin.Controls.DSkinLabel lblNum2;
        private DSkin.Controls.DSkinLabel lblNum3;
        private DSkin.Controls.DSkinLabel picNum3;
        private DSkin.Controls.DSkinPanel pnlMain;
    }
}
