namespace TorveRex.Pro.ProForm.DocumentOptimize
{
    partial class frmChooseRule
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseRule));
            this.pnlButton = new DSkin.Controls.DSkinPanel();
            this.btnBack = new TalreNex.Controls.WhiteBlueButton();
            this.btnNext = new TalreNex.Controls.BlueButton();
            this.pnlPoint = new DSkin.Controls.DSkinPanel();
            this.treeCheckPoint = new DSkin.Controls.DSkinTreeView();
            this.mainPanel.SuspendLayout();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeCheckPoint)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(1118, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlPoint);
            this.mainPanel.Controls.Add(this.pnlButton);
            this.mainPanel.Controls.Add(this.treeCheckPoint);
            this.mainPanel.Size = new System.Drawing.Size(1118, 564);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor = System.Drawing.Color.Transparent;
            this.pnlButton.Controls.Add(this.btnBack);
            this.pnlButton.Controls.Add(this.btnNext);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(203, 502);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlButton.RightBottom")));
            this.pnlButton.Size = new System.Drawing.Size(915, 62);
            this.pnlButton.TabIndex = 11;
            this.pnlButton.Text = "dSkinPanel1";
            // 
            // btnBack
            // 
            this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnBack.AutoSize = false;
            this.btnBack.ButtonBorderWidth = 1;
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBack.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBack.DuiBackgroundRender.Radius = 4;
            this.btnBack.DuiBackgroundRender.RenderBorders = true;
            this.btnBack.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBack.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBack.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnBack.HoverImage = null;
            this.btnBack.Location = new System.Drawing.Point(470, 15);
            this.btnBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnBack.Name = "btnBack";
            this.btnBack.NormalImage = null;
            this.btnBack.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnBack.PressedImage = null;
            this.btnBack.Radius = 4;
            this.btnBack.ShowButtonBorder = true;
            this.btnBack.Size = new System.Drawing.Size(71, 32);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "上一步";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBack.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnBack.TextPadding = 0;
            this.btnBack.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnBack.Click += new System.EventHandler(this.BtnBack_Click);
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
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnNext.HoverImage = null;
            this.btnNext.Location = new System.Drawing.Point(365, 15);
            this.btnNext.Margin = new System.Windows.Forms.Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.NormalImage = null;
            this.btnNext.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnNext.PressedImage = null;
            this.btnNext.Radius = 4;
            this.btnNext.ShowButtonBorder = true;
            this.btnNext.Size = new System.Drawing.Size(60, 32);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "下一步";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnNext.TextPadding = 0;
            this.btnNext.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // pnlPoint
            // 
            this.pnlPoint.BackColor = System.Drawing.Color.Transparent;
            this.pnlPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPoint.Location = new System.Drawing.Point(203, 0);
            this.pnlPoint.Name = "pnlPoint";
            this.pnlPoint.Padding = new System.Windows.Forms.Padding(30, 10, 30, 10);
            this.pnlPoint.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlPoint.RightBottom")));
            this.pnlPoint.Size = new System.Drawing.Size(915, 564);
            this.pnlPoint.TabIndex = 12;
            this.pnlPoint.Text = "dSkinPanel1";
            // 
            // treeCheckPoint
            // 
            this.treeCheckPoint.Borders.RightColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.treeCheckPoint.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeCheckPoint.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.treeCheckPoint.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.treeCheckPoint.ItemBackColorHover = System.Drawing.Color.FromArgb(235, 240, 244);
            this.treeCheckPoint.ItemBorderColorHover = System.Drawing.Color.FromArgb(235, 240, 244);
            this.treeCheckPoint.ItemSelectedBackColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.treeCheckPoint.ItemSelectedBorderColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.treeCheckPoint.Location = new System.Drawing.Point(0, 0);
            this.treeCheckPoint.Name = "treeCheckPoint";
            this.treeCheckPoint.ShowCheckBox = false;
            this.treeCheckPoint.ShowIcon = false;
            this.treeCheckPoint.Size = new System.Drawing.Size(203, 564);
            this.treeCheckPoint.TabIndex = 13;
            this.treeCheckPoint.Text = "dSkinTreeView1";
            this.treeCheckPoint.Visible = false;
            this.treeCheckPoint.NodeClick += new System.EventHandler<DSkin.Controls.DSkinTreeViewNodeClickEventArgs>(this.TreeCheckPoint_NodeClick);
            // 
            // frmChooseRule
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1118, 612);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmChooseRule";
            this.Text = "选择审核规则";
            this.Load += new System.EventHandler(this.frmChooseRule_Load);
            this.SizeChanged += new System.EventHandler(this.frmChooseRule_SizeChanged);
            this.mainPanel.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.pnlButton.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeCheckPoint)).EndInit();
            this.ResumeLayout(false);

        }

        protected DSkin.Controls.DSkinPanel pnlButton;
        protected TalreNex.Controls.WhiteBlueButton btnBack;
        protected TalreNex.Controls.BlueButton btnNext;
        protected DSkin.Controls.DSkinPanel pnlPoint;
        protected DSkin.Controls.DSkinTreeView treeCheckPoint;
    }
}
