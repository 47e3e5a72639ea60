namespace TorveRex.Pro.ProForm.JZTB
{
    partial class PBBFGSSelect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PBBFGSSelect));
            this.panBottom = new DSkin.Controls.DSkinPanel();
            this.btnSure = new TalreNex.Controls.BlueButton();
            this.btnCancel = new TalreNex.Controls.WhiteBlueButton();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(800, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.AutoScroll = true;
            this.mainPanel.Padding = new System.Windows.Forms.Padding(10);
            this.mainPanel.Size = new System.Drawing.Size(800, 354);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Transparent;
            this.panBottom.Controls.Add(this.btnCancel);
            this.panBottom.Controls.Add(this.btnSure);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 402);
            this.panBottom.Name = "panBottom";
            this.panBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("panBottom.RightBottom")));
            this.panBottom.Size = new System.Drawing.Size(800, 48);
            this.panBottom.TabIndex = 7;
            this.panBottom.Text = "dSkinPanel1";
            // 
            // btnSure
            // 
            this.btnSure.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSure.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSure.ButtonBorderWidth = 1;
            this.btnSure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSure.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSure.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSure.DuiBackgroundRender.Radius = 4;
            this.btnSure.DuiBackgroundRender.RenderBorders = true;
            this.btnSure.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSure.ForeColor = System.Drawing.Color.White;
            this.btnSure.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnSure.HoverImage = null;
            this.btnSure.Location = new System.Drawing.Point(328, 7);
            this.btnSure.Margin = new System.Windows.Forms.Padding(0);
            this.btnSure.Name = "btnSure";
            this.btnSure.NormalImage = null;
            this.btnSure.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnSure.PressedImage = null;
            this.btnSure.Radius = 4;
            this.btnSure.ShowButtonBorder = true;
            this.btnSure.Size = new System.Drawing.Size(60, 32);
            this.btnSure.TabIndex = 46;
            this.btnSure.Text = "确定";
            this.btnSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSure.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnSure.TextPadding = 0;
            this.btnSure.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonBorderWidth = 1;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnCancel.DuiBackgroundRender.Radius = 4;
            this.btnCancel.DuiBackgroundRender.RenderBorders = true;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnCancel.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnCancel.HoverImage = null;
            this.btnCancel.Location = new System.Drawing.Point(403, 7);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = null;
            this.btnCancel.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnCancel.PressedImage = null;
            this.btnCancel.Radius = 4;
            this.btnCancel.ShowButtonBorder = true;
            this.btnCancel.Size = new System.Drawing.Size(60, 32);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnCancel.TextPadding = 0;
            this.btnCancel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PBBFGSSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Controls.Add(this.panBottom);
            this.Name = "PBBFGSSelect";
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "规则库选择";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PBBFGSSelect_FormClosing);
            this.Load += new System.EventHandler(this.PBBFGSSelect_Load);
            this.SizeChanged += new System.EventHandler(this.PBBFGSSelect_SizeChanged);
            this.Controls.SetChildIndex(this.panTop, 0);
            this.Controls.SetChildIndex(this.panBottom, 0);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.panBottom.ResumeLayout(false);
            this.panBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        private DSkin.Controls.DSkinPanel panBottom;
        private TalreNex.Controls.WhiteBlueButton btnCancel;
        private TalreNex.Controls.BlueButton btnSure;
    }
}
