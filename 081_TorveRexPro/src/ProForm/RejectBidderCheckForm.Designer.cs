using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    partial class RejectBidderCheckForm
    {
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RejectBidderCheckForm));
            pnlTop = new DSkin.Controls.DSkinPanel();
            btnAddFile = new TalreNex.Controls.WhiteBlueButton();
            lblImport1 = new TalreNex.Controls.ContentLabel();
            lblFilter = new DSkin.Controls.DSkinLabel();
            PictureNew = new DSkin.Controls.DSkinPictureBox();
            dSkinPictureBox1 = new DSkin.Controls.DSkinPictureBox();
            pnlButton = new DSkin.Controls.DSkinPanel();
            btnAnalysis = new TalreNex.Controls.BlueButton();
            pnlAnalysising = new DSkin.Controls.DSkinPanel();
            pnlContent2 = new DSkin.Controls.DSkinPanel();
            loadingProgress1 = new TalreNex.Controls.LoadingProgress();
            controlHost1 = new DSkin.Controls.ControlHost();
            webBrowser1 = new WebBrowser();
            tabControlMain = new DSkin.Controls.DSkinTabControl();
            tabPageSelectFile = new DSkin.Controls.DSkinTabPage();
            pnlContent = new DSkin.Controls.DSkinPanel();
            tabPageAnalysis = new DSkin.Controls.DSkinTabPage();
            tabPageWeb = new DSkin.Controls.DSkinTabPage();
            mainPanel.SuspendLayout();
            pnlTop.SuspendLayout();
            pnlButton.SuspendLayout();
            pnlAnalysising.SuspendLayout();
            pnlContent2.SuspendLayout();
            controlHost1.SuspendLayout();
            tabControlMain.SuspendLayout();
            tabPageSelectFile.SuspendLayout();
            pnlContent.SuspendLayout();
            tabPageAnalysis.SuspendLayout();
            tabPageWeb.SuspendLayout();
            SuspendLayout();
            // 
            // panTop
            // 
            panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
            panTop.Size = new Size(800, 48);
            // 
            // mainPanel
            // 
            mainPanel.Controls.Add(tabControlMain);
            mainPanel.Padding = new Padding(10);
            mainPanel.Size = new Size(800, 402);
            // 
            // maxBox
            // 
            maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
            // 
            // pnlTop
            // 
            pnlTop.BackColor = Color.Transparent;
            pnlTop.BackgroundImageLayout = ImageLayout.Zoom;
            pnlTop.Controls.Add(btnAddFile);
            pnlTop.Controls.Add(lblImport1);
            pnlTop.Controls.Add(lblFilter);
            pnlTop.Controls.Add(PictureNew);
            pnlTop.Controls.Add(dSkinPictureBox1);
            pnlTop.Dock = DockStyle.Fill;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Padding = new Padding(10);
            pnlTop.RightBottom = (Image)resources.GetObject("pnlTop.RightBottom");
            pnlTop.Size = new Size(780, 288);
            pnlTop.TabIndex = 0;
            pnlTop.Text = "dSkinPanel1";
            // 
            // btnAddFile
            // 
            btnAddFile.ButtonBorderWidth = 1;
            btnAddFile.Cursor = Cursors.Hand;
            btnAddFile.DialogResult = DialogResult.None;
            btnAddFile.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnAddFile.DuiBackgroundRender.Radius = 4;
            btnAddFile.DuiBackgroundRender.RenderBorders = true;
            btnAddFile.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnAddFile.ForeColor = Color.FromArgb(46, 108, 249);
            btnAddFile.HoverColor = Color.FromArgb(245, 248, 255);
            btnAddFile.HoverImage = null;
            btnAddFile.Location = new Point(356, 219);
            btnAddFile.Margin = new Padding(0);
            btnAddFile.Name = "btnAddFile";
            btnAddFile.NormalImage = null;
            btnAddFile.PressColor = Color.FromArgb(245, 248, 255);
            btnAddFile.PressedImage = null;
            btnAddFile.Radius = 4;
            btnAddFile.ShowButtonBorder = true;
            btnAddFile.Size = new Size(89, 32);
            btnAddFile.TabIndex = 33;
            btnAddFile.Text = "选择招标文件";
            btnAddFile.TextAlign = ContentAlignment.MiddleCenter;
            btnAddFile.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnAddFile.TextPadding = 0;
            btnAddFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnAddFile.MouseClick += btnAddFile_MouseClick;
            // 
            // lblImport1
            // 
            lblImport1.AutoEllipsis = true;
            lblImport1.AutoSize = false;
            lblImport1.Cursor = Cursors.Default;
            lblImport1.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblImport1.ForeColor = Color.FromArgb(29, 31, 36);
            lblImport1.Location = new Point(50, 169);
            lblImport1.Margin = new Padding(0);
            lblImport1.Name = "lblImport1";
            lblImport1.Size = new Size(678, 21);
            lblImport1.TabIndex = 30;
            lblImport1.Text = "点击按钮选择招标书";
            lblImport1.TextAlign = ContentAlignment.MiddleCenter;
            lblImport1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblFilter
            // 
            lblFilter.Anchor = AnchorStyles.None;
            lblFilter.AutoEllipsis = true;
            lblFilter.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblFilter.ForeColor = Color.FromArgb(115, 119, 123);
            lblFilter.Location = new Point(329, 195);
            lblFilter.Name = "lblFilter";
            lblFilter.Size = new Size(136, 21);
            lblFilter.TabIndex = 29;
            lblFilter.Text = "文件仅支持：表格版.doc";
            lblFilter.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // PictureNew
            // 
            PictureNew.Anchor = AnchorStyles.None;
            PictureNew.BackgroundImage = Properties.Resources.selZBFile;
            PictureNew.BackgroundImageLayout = ImageLayout.Center;
            PictureNew.Cursor = Cursors.Default;
            PictureNew.Image = null;
            PictureNew.Images = new Image[1];
            PictureNew.Location = new Point(329, 41);
            PictureNew.Name = "PictureNew";
            PictureNew.Size = new Size(144, 125);
            PictureNew.SizeMode = PictureBoxSizeMode.CenterImage;
            PictureNew.TabIndex = 28;
            PictureNew.Text = "dSkinPictureBox1";
            // 
            // dSkinPictureBox1
            // 
            dSkinPictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
            dSkinPictureBox1.Cursor = Cursors.Default;
            dSkinPictureBox1.Dock = DockStyle.Fill;
            dSkinPictureBox1.Image = Properties.Resources.zbUpBg;
            dSkinPictureBox1.Images = new Image[] { Properties.Resources.zbUpBg };
            dSkinPictureBox1.Location = new Point(10, 10);
            dSkinPictureBox1.Name = "dSkinPictureBox1";
            dSkinPictureBox1.Size = new Size(760, 268);
            dSkinPictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            dSkinPictureBox1.TabIndex = 34;
            dSkinPictureBox1.Text = "dSkinPictureBox1";
            // 
            // pnlButton
            // 
            pnlButton.BackColor = Color.Transparent;
            pnlButton.Controls.Add(btnAnalysis);
            pnlButton.Dock = DockStyle.Bottom;
            pnlButton.Location = new Point(0, 288);
            pnlButton.Name = "pnlButton";
            pnlButton.RightBottom = (Image)resources.GetObject("pnlButton.RightBottom");
            pnlButton.Size = new Size(780, 93);
            pnlButton.TabIndex = 1;
            pnlButton.Text = "dSkinPanel1";
            // 
            // btnAnalysis
            // 
            btnAnalysis.BaseColor = Color.FromArgb(46, 108, 249);
            btnAnalysis.ButtonBorderWidth = 1;
            btnAnalysis.Cursor = Cursors.Hand;
            btnAnalysis.DialogResult = DialogResult.None;
            btnAnalysis.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnAnalysis.DuiBackgroundRender.Radius = 4;
            btnAnalysis.DuiBackgroundRender.RenderBorders = true;
            btnAnalysis.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnAnalysis.ForeColor = Color.White;
            btnAnalysis.HoverColor = Color.FromArgb(72, 128, 255);
            btnAnalysis.HoverImage = null;
            btnAnalysis.Location = new Point(356, 27);
            btnAnalysis.Margin = new Padding(0);
            btnAnalysis.Name = "btnAnalysis";
            btnAnalysis.NormalImage = null;
            btnAnalysis.PressColor = Color.FromArgb(72, 128, 255);
            btnAnalysis.PressedImage = null;
            btnAnalysis.Radius = 4;
            btnAnalysis.ShowButtonBorder = true;
            btnAnalysis.Size = new Size(89, 32);
            btnAnalysis.TabIndex = 21;
            btnAnalysis.Text = "开始分析";
            btnAnalysis.TextAlign = ContentAlignment.MiddleCenter;
            btnAnalysis.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnAnalysis.TextPadding = 0;
            btnAnalysis.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnAnalysis.MouseClick += btnAnalysis_MouseClick;
            // 
            // pnlAnalysising
            // 
            pnlAnalysising.BackColor = Color.Transparent;
            pnlAnalysising.Controls.Add(pnlContent2);
            pnlAnalysising.Dock = DockStyle.Fill;
            pnlAnalysising.Location = new Point(0, 0);
            pnlAnalysising.Name = "pnlAnalysising";
            pnlAnalysising.RightBottom = (Image)resources.GetObject("pnlAnalysising.RightBottom");
            pnlAnalysising.Size = new Size(289, 204);
            pnlAnalysising.TabIndex = 2;
            pnlAnalysising.Text = "dSkinPanel1";
            pnlAnalysising.SizeChanged += mainPanel_SizeChanged;
            // 
            // pnlContent2
            // 
            pnlContent2.BackColor = Color.Transparent;
            pnlContent2.Controls.Add(loadingProgress1);
            pnlContent2.Dock = DockStyle.Fill;
            pnlContent2.Location = new Point(0, 0);
            pnlContent2.Name = "pnlContent2";
            pnlContent2.RightBottom = (Image)resources.GetObject("pnlContent2.RightBottom");
            pnlContent2.Size = new Size(289, 204);
            pnlContent2.TabIndex = 39;
            pnlContent2.Text = "dSkinPanel1";
            // 
            // loadingProgress1
            // 
            loadingProgress1.BackColor = Color.White;
            loadingProgress1.BitmapCache = false;
            loadingProgress1.Location = new Point(0, 0);
            loadingProgress1.Name = "dSkinLoadingTypeProgress2";
            loadingProgress1.ProcessInfo = "正在分析";
            loadingProgress1.RightBottom = (Image)resources.GetObject("loadingProgress1.RightBottom");
            loadingProgress1.Size = new Size(250, 250);
            loadingProgress1.TabIndex = 38;
            // 
            // controlHost1
            // 
            controlHost1.Controls.Add(webBrowser1);
            controlHost1.Dock = DockStyle.Fill;
            controlHost1.Location = new Point(0, 0);
            controlHost1.Name = "controlHost1";
            controlHost1.Size = new Size(289, 204);
            controlHost1.TabIndex = 3;
            controlHost1.Text = "controlHost1";
            controlHost1.TransparencyKey = Color.Empty;
            // 
            // webBrowser1
            // 
            webBrowser1.Dock = DockStyle.Fill;
            webBrowser1.Location = new Point(0, 0);
            webBrowser1.MinimumSize = new Size(20, 20);
            webBrowser1.Name = "webBrowser1";
            webBrowser1.Size = new Size(289, 204);
            webBrowser1.TabIndex = 0;
            // 
            // tabControlMain
            // 
            tabControlMain.BitmapCache = false;
            tabControlMain.Controls.Add(tabPageSelectFile);
            tabControlMain.Controls.Add(tabPageAnalysis);
            tabControlMain.Controls.Add(tabPageWeb);
            tabControlMain.Dock = DockStyle.Fill;
            tabControlMain.HoverBackColors = new Color[1] { Color.FromArgb(224, 224, 224) };
            tabControlMain.ItemBackgroundImage = null;
            tabControlMain.ItemBackgroundImageHover = null;
            tabControlMain.ItemBackgroundImageSelected = null;
            tabControlMain.ItemSize = new Size(1, 1);
            tabControlMain.Location = new Point(10, 10);
            tabControlMain.Name = "tabControlMain";
            tabControlMain.NormalBackColors = new Color[1] { Color.FromArgb(100, 128, 128, 128) };
            tabControlMain.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            tabControlMain.SelectedBackColors = new Color[1] { Color.White };
            tabControlMain.SelectedBottomLineColor = Color.FromArgb(64, 158, 255);
            tabControlMain.SelectedBottomLineHeight = 2;
            tabControlMain.Size = new Size(780, 382);
            tabControlMain.SizeMode = TabSizeMode.Fixed;
            tabControlMain.TabIndex = 9;
            tabControlMain.UpdownBtnArrowNormalColor = Color.Black;
            tabControlMain.UpdownBtnArrowPressColor = Color.Gray;
            tabControlMain.UpdownBtnBackColor = Color.White;
            tabControlMain.UpdownBtnBorderColor = Color.Black;
            // 
            // tabPageSelectFile
            // 
            tabPageSelectFile.BackColor = Color.Transparent;
            tabPageSelectFile.BackgroundImageLayout = ImageLayout.Stretch;
            tabPageSelectFile.Controls.Add(pnlContent);
            tabPageSelectFile.Dock = DockStyle.Fill;
            tabPageSelectFile.Location = new Point(0, 1);
            tabPageSelectFile.Margin = new Padding(0);
            tabPageSelectFile.Name = "tabPageSelectFile";
            tabPageSelectFile.Size = new Size(780, 381);
            tabPageSelectFile.TabIndex = 7;
            tabPageSelectFile.TabItemImage = null;
            tabPageSelectFile.Text = "环节一：选择投标文件";
            tabPageSelectFile.Visible = false;
            // 
            // pnlContent
            // 
            pnlContent.BackColor = Color.Transparent;
            pnlContent.Controls.Add(pnlTop);
            pnlContent.Controls.Add(pnlButton);
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Location = new Point(0, 0);
            pnlContent.Name = "pnlContent";
            pnlContent.RightBottom = (Image)resources.GetObject("pnlContent.RightBottom");
            pnlContent.Size = new Size(780, 381);
            pnlContent.TabIndex = 2;
            pnlContent.Text = "dSkinPanel1";
            pnlContent.SizeChanged += mainPanel_SizeChanged;
            // 
            // tabPageAnalysis
            // 
            tabPageAnalysis.BackColor = Color.Transparent;
            tabPageAnalysis.BackgroundImageLayout = ImageLayout.Stretch;
            tabPageAnalysis.Controls.Add(pnlAnalysising);
            tabPageAnalysis.Dock = DockStyle.Fill;
            tabPageAnalysis.Location = new Point(0, 1);
            tabPageAnalysis.Margin = new Padding(0);
            tabPageAnalysis.Name = "tabPageAnalysis";
            tabPageAnalysis.Size = new Size(289, 204);
            tabPageAnalysis.TabIndex = 8;
            tabPageAnalysis.TabItemImage = null;
            tabPageAnalysis.Text = "环节二：分析";
            tabPageAnalysis.Visible = false;
            // 
            // tabPageWeb
            // 
            tabPageWeb.BackColor = Color.Transparent;
            tabPageWeb.Controls.Add(controlHost1);
            tabPageWeb.Dock = DockStyle.Fill;
            tabPageWeb.Location = new Point(0, 1);
            tabPageWeb.Name = "tabPageWeb";
            tabPageWeb.Size = new Size(289, 204);
            tabPageWeb.TabIndex = 5;
            tabPageWeb.TabItemImage = null;
            tabPageWeb.Text = "环节三：分析结果";
            tabPageWeb.Visible = false;
            // 
            // RejectBidderCheckForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            CloseBox.Size = new Size(45, 45);
            Name = "RejectBidderCheckForm";
            Text = "否决投标报告分析工具";
            mainPanel.ResumeLayout(false);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            pnlButton.ResumeLayout(false);
            pnlButton.PerformLayout();
            pnlAnalysising.ResumeLayout(false);
            pnlContent2.ResumeLayout(false);
            controlHost1.ResumeLayout(false);
            tabControlMain.ResumeLayout(false);
            tabPageSelectFile.ResumeLayout(false);
            pnlContent.ResumeLayout(false);
            tabPageAnalysis.ResumeLayout(false);
            tabPageWeb.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private DSkin.Controls.DSkinPanel pnlTop;
        private DSkin.Controls.DSkinPictureBox PictureNew;
        private DSkin.Controls.DSkinLabel lblFilter;
        private TalreNex.Controls.ContentLabel lblImport1;
        private TalreNex.Controls.WhiteBlueButton btnAddFile;
        private DSkin.Controls.DSkinPanel pnlButton;
        private TalreNex.Controls.BlueButton btnAnalysis;
        private DSkin.Controls.DSkinPanel pnlAnalysising;
        private DSkin.Controls.ControlHost controlHost1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private DSkin.Controls.DSkinTabControl tabControlMain;
        private DSkin.Controls.DSkinTabPage tabPageSelectFile;
        private DSkin.Controls.DSkinTabPage tabPageWeb;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox1;
        private TalreNex.Controls.LoadingProgress loadingProgress1;
        private DSkin.Controls.DSkinPanel pnlContent;
        private DSkin.Controls.DSkinTabPage tabPageAnalysis;
        private DSkin.Controls.DSkinPanel pnlContent2;
    }
}
