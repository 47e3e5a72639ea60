namespace TorveRex.UI.IxriRen.ProForm.Component
{
    partial class frmSelecter_Deduct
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelecter_Deduct));
            this.pnlMain = new DSkin.Controls.DSkinPanel();
            this.panButton = new DSkin.Controls.DSkinPanel();
            this.btnBack = new TalreNex.Controls.WhiteBlueButton();
            this.btnOK = new TalreNex.Controls.BlueButton();
            this.lstContent = new DSkin.Controls.DSkinListBox();
            this.mainPanel.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstContent)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(450, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlMain);
            this.mainPanel.Size = new System.Drawing.Size(450, 552);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.panButton);
            this.pnlMain.Controls.Add(this.lstContent);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMain.RightBottom")));
            this.pnlMain.Size = new System.Drawing.Size(450, 552);
            this.pnlMain.TabIndex = 0;
            // 
            // panButton
            // 
            this.panButton.BackColor = System.Drawing.Color.Transparent;
            this.panButton.Borders.TopColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panButton.Controls.Add(this.btnBack);
            this.panButton.Controls.Add(this.btnOK);
            this.panButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panButton.Location = new System.Drawing.Point(0, 478);
            this.panButton.Margin = new System.Windows.Forms.Padding(2);
            this.panButton.Name = "panButton";
            this.panButton.RightBottom = ((System.Drawing.Image)(resources.GetObject("panButton.RightBottom")));
            this.panButton.Size = new System.Drawing.Size(450, 74);
            this.panButton.TabIndex = 2;
            this.panButton.Text = "dSkinPanel1";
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
            this.btnBack.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBack.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBack.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnBack.HoverImage = null;
            this.btnBack.Location = new System.Drawing.Point(216, 13);
            this.btnBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnBack.Name = "btnBack";
            this.btnBack.NormalImage = null;
            this.btnBack.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnBack.PressedImage = null;
            this.btnBack.Radius = 4;
            this.btnBack.ShowButtonBorder = true;
            this.btnBack.Size = new System.Drawing.Size(120, 40);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "返回";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBack.TextInnerPadding = new System.Windows.Forms.Padding(0, 6, 0, 5);
            this.btnBack.TextPadding = 0;
            this.btnBack.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.AutoSize = false;
            this.btnOK.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOK.ButtonBorderWidth = 1;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOK.DuiBackgroundRender.Radius = 4;
            this.btnOK.DuiBackgroundRender.RenderBorders = true;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnOK.HoverImage = null;
            this.btnOK.Location = new System.Drawing.Point(74, 13);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalImage = null;
            this.btnOK.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnOK.PressedImage = null;
            this.btnOK.Radius = 4;
            this.btnOK.ShowButtonBorder = true;
            this.btnOK.Size = new System.Drawing.Size(105, 40);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnOK.TextPadding = 0;
            this.btnOK.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lstContent
            // 
            this.lstContent.BackColor = System.Drawing.Color.Transparent;
            this.lstContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.lstContent.Location = new System.Drawing.Point(0, 0);
            this.lstContent.Name = "lstContent";
            this.lstContent.ScrollBarWidth = 12;
            this.lstContent.Size = new System.Drawing.Size(450, 473);
            this.lstContent.SmoothScroll = true;
            this.lstContent.TabIndex = 1;
            this.lstContent.Value = 0D;
            // 
            // frmSelecter_Deduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 600);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmSelecter_Deduct";
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "扣分公式选择";
            this.Load += new System.EventHandler(this.frmSelecter_Deduct_Load);
            this.mainPanel.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.panButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstContent)).EndInit();
            this.ResumeLayout(false);

        }

        private DSkin.Controls.DSkinPanel pnlMain;
        private DSkin.Controls.DSkinListBox lstContent;
        private DSkin.Controls.DSkinPanel panButton;
        private TalreNex.Controls.WhiteBlueButton btnBack;
        private TalreNex.Controls.BlueButton btnOK;
    }
}
