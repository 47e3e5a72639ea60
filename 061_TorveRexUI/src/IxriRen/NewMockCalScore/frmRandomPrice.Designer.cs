namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    partial class frmRandomPrice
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRandomPrice));
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.contentLabel3 = new TalreNex.Controls.ContentLabel();
            this.contentLabel4 = new TalreNex.Controls.ContentLabel();
            this.dSkinPanel3 = new DSkin.Controls.DSkinPanel();
            this.btnApply = new TalreNex.Controls.BlueButton();
            this.pnlInfoDW = new DSkin.Controls.DSkinPanel();
            this.contentLabel5 = new TalreNex.Controls.ContentLabel();
            this.contentLabel2 = new TalreNex.Controls.ContentLabel();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.lblUnitCode = new TalreNex.Controls.ContentLabel();
            this.txtMax = new TorveRex.Pro.Component.NumberTextBox();
            this.lblAddress = new TalreNex.Controls.ContentLabel();
            this.txtMin = new TorveRex.Pro.Component.NumberTextBox();
            this.lblPhone = new TalreNex.Controls.ContentLabel();
            this.txtCount = new TorveRex.Pro.Component.NumberTextBox();
            this.dSkinPanel4 = new DSkin.Controls.DSkinPanel();
            this.mainPanel.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.dSkinPanel3.SuspendLayout();
            this.pnlInfoDW.SuspendLayout();
            this.dSkinPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(800, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.dSkinPanel4);
            this.mainPanel.Controls.Add(this.dSkinPanel3);
            this.mainPanel.Controls.Add(this.dSkinPanel2);
            this.mainPanel.Padding = new System.Windows.Forms.Padding(15, 20, 15, 20);
            this.mainPanel.Size = new System.Drawing.Size(800, 302);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.Controls.Add(this.contentLabel3);
            this.dSkinPanel2.Controls.Add(this.contentLabel4);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinPanel2.Location = new System.Drawing.Point(15, 20);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.Padding = new System.Windows.Forms.Padding(0, 22, 0, 10);
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(770, 55);
            this.dSkinPanel2.TabIndex = 1;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // contentLabel3
            // 
            this.contentLabel3.AutoEllipsis = true;
            this.contentLabel3.AutoSize = false;
            this.contentLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentLabel3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel3.ForeColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.contentLabel3.Location = new System.Drawing.Point(4, 22);
            this.contentLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel3.Name = "contentLabel3";
            this.contentLabel3.Size = new System.Drawing.Size(766, 23);
            this.contentLabel3.TabIndex = 0;
            this.contentLabel3.Text = "随机报价生成规则";
            this.contentLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel3.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.contentLabel3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel4
            // 
            this.contentLabel4.AutoEllipsis = true;
            this.contentLabel4.AutoSize = false;
            this.contentLabel4.BackColor = System.Drawing.Color.FromArgb(56, 121, 247);
            this.contentLabel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.contentLabel4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel4.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel4.Location = new System.Drawing.Point(0, 22);
            this.contentLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel4.Name = "contentLabel4";
            this.contentLabel4.Size = new System.Drawing.Size(4, 23);
            this.contentLabel4.TabIndex = 1;
            this.contentLabel4.Text = "contentLabel4";
            this.contentLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel4.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPanel3
            // 
            this.dSkinPanel3.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel3.Controls.Add(this.btnApply);
            this.dSkinPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dSkinPanel3.Location = new System.Drawing.Point(15, 246);
            this.dSkinPanel3.Name = "dSkinPanel3";
            this.dSkinPanel3.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel3.RightBottom")));
            this.dSkinPanel3.Size = new System.Drawing.Size(770, 36);
            this.dSkinPanel3.TabIndex = 3;
            this.dSkinPanel3.Text = "dSkinPanel3";
            // 
            // btnApply
            // 
            this.btnApply.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnApply.ButtonBorderWidth = 1;
            this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnApply.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnApply.DuiBackgroundRender.Radius = 4;
            this.btnApply.DuiBackgroundRender.RenderBorders = true;
            this.btnApply.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnApply.ForeColor = System.Drawing.Color.White;
            this.btnApply.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnApply.HoverImage = null;
            this.btnApply.Location = new System.Drawing.Point(334, 1);
            this.btnApply.Margin = new System.Windows.Forms.Padding(0);
            this.btnApply.Name = "btnApply";
            this.btnApply.NormalImage = null;
            this.btnApply.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnApply.PressedImage = null;
            this.btnApply.Radius = 4;
            this.btnApply.ShowButtonBorder = true;
            this.btnApply.Size = new System.Drawing.Size(89, 32);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "生成报价";
            this.btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnApply.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnApply.TextPadding = 0;
            this.btnApply.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // pnlInfoDW
            // 
            this.pnlInfoDW.BackColor = System.Drawing.Color.Transparent;
            this.pnlInfoDW.Controls.Add(this.contentLabel5);
            this.pnlInfoDW.Controls.Add(this.contentLabel2);
            this.pnlInfoDW.Controls.Add(this.contentLabel1);
            this.pnlInfoDW.Controls.Add(this.lblUnitCode);
            this.pnlInfoDW.Controls.Add(this.txtMax);
            this.pnlInfoDW.Controls.Add(this.lblAddress);
            this.pnlInfoDW.Controls.Add(this.txtMin);
            this.pnlInfoDW.Controls.Add(this.lblPhone);
            this.pnlInfoDW.Controls.Add(this.txtCount);
            this.pnlInfoDW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfoDW.Location = new System.Drawing.Point(0, 0);
            this.pnlInfoDW.Name = "pnlInfoDW";
            this.pnlInfoDW.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlInfoDW.RightBottom")));
            this.pnlInfoDW.Size = new System.Drawing.Size(770, 171);
            this.pnlInfoDW.TabIndex = 6;
            this.pnlInfoDW.Text = "dSkinPanel6";
            // 
            // contentLabel5
            // 
            this.contentLabel5.AutoEllipsis = true;
            this.contentLabel5.AutoSize = false;
            this.contentLabel5.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel5.ForeColor = System.Drawing.Color.Black;
            this.contentLabel5.Location = new System.Drawing.Point(565, 105);
            this.contentLabel5.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel5.Name = "contentLabel5";
            this.contentLabel5.Size = new System.Drawing.Size(23, 21);
            this.contentLabel5.TabIndex = 7;
            this.contentLabel5.Text = "元";
            this.contentLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.contentLabel5.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel2
            // 
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.Black;
            this.contentLabel2.Location = new System.Drawing.Point(565, 63);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new System.Drawing.Size(23, 21);
            this.contentLabel2.TabIndex = 6;
            this.contentLabel2.Text = "元";
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.Black;
            this.contentLabel1.Location = new System.Drawing.Point(565, 22);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(23, 21);
            this.contentLabel1.TabIndex = 5;
            this.contentLabel1.Text = "个";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblUnitCode
            // 
            this.lblUnitCode.AutoEllipsis = true;
            this.lblUnitCode.AutoSize = false;
            this.lblUnitCode.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUnitCode.ForeColor = System.Drawing.Color.Black;
            this.lblUnitCode.Location = new System.Drawing.Point(134, 22);
            this.lblUnitCode.Margin = new System.Windows.Forms.Padding(0);
            this.lblUnitCode.Name = "lblUnitCode";
            this.lblUnitCode.Size = new System.Drawing.Size(106, 21);
            this.lblUnitCode.TabIndex = 1;
            this.lblUnitCode.Text = "报价数量：";
            this.lblUnitCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblUnitCode.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // txtMax
            // 
            this.txtMax.BackColor = System.Drawing.Color.White;
            this.txtMax.BitmapCache = false;
            this.txtMax.Location = new System.Drawing.Point(244, 99);
            this.txtMax.Margin = new System.Windows.Forms.Padding(0);
            this.txtMax.Name = "txtMax";
            this.txtMax.PasswordChar = '\0';
            this.txtMax.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtMax.RightBottom")));
            this.txtMax.Size = new System.Drawing.Size(319, 32);
            this.txtMax.TabIndex = 4;
            this.txtMax.WateText = "请输入";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoEllipsis = true;
            this.lblAddress.AutoSize = false;
            this.lblAddress.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblAddress.ForeColor = System.Drawing.Color.Black;
            this.lblAddress.Location = new System.Drawing.Point(134, 63);
            this.lblAddress.Margin = new System.Windows.Forms.Padding(0);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(106, 21);
            this.lblAddress.TabIndex = 1;
            this.lblAddress.Text = "最低报价：";
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAddress.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // txtMin
            // 
            this.txtMin.BackColor = System.Drawing.Color.White;
            this.txtMin.BitmapCache = false;
            this.txtMin.Location = new System.Drawing.Point(244, 57);
            this.txtMin.Margin = new System.Windows.Forms.Padding(0);
            this.txtMin.Name = "txtMin";
            this.txtMin.PasswordChar = '\0';
            this.txtMin.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtMin.RightBottom")));
            this.txtMin.Size = new System.Drawing.Size(319, 32);
            this.txtMin.TabIndex = 4;
            this.txtMin.WateText = "请输入";
            // 
            // lblPhone
            // 
            this.lblPhone.AutoEllipsis = true;
            this.lblPhone.AutoSize = false;
            this.lblPhone.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPhone.ForeColor = System.Drawing.Color.Black;
            this.lblPhone.Location = new System.Drawing.Point(134, 105);
            this.lblPhone.Margin = new System.Windows.Forms.Padding(0);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(106, 21);
            this.lblPhone.TabIndex = 1;
            this.lblPhone.Text = "最高报价：";
            this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPhone.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // txtCount
            // 
            this.txtCount.BackColor = System.Drawing.Color.White;
            this.txtCount.BitmapCache = false;
            this.txtCount.Location = new System.Drawing.Point(244, 17);
            this.txtCount.Margin = new System.Windows.Forms.Padding(0);
            this.txtCount.Name = "txtCount";
            this.txtCount.PasswordChar = '\0';
            this.txtCount.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtCount.RightBottom")));
            this.txtCount.Size = new System.Drawing.Size(319, 32);
            this.txtCount.TabIndex = 4;
            this.txtCount.WateText = "请输入";
            // 
            // dSkinPanel4
            // 
            this.dSkinPanel4.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel4.Controls.Add(this.pnlInfoDW);
            this.dSkinPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel4.Location = new System.Drawing.Point(15, 75);
            this.dSkinPanel4.Name = "dSkinPanel4";
            this.dSkinPanel4.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel4.RightBottom")));
            this.dSkinPanel4.Size = new System.Drawing.Size(770, 171);
            this.dSkinPanel4.TabIndex = 4;
            this.dSkinPanel4.Text = "dSkinPanel4";
            // 
            // frmRandomPrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 350);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmRandomPrice";
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "添加随机报价";
            this.mainPanel.ResumeLayout(false);
            this.dSkinPanel2.ResumeLayout(false);
            this.dSkinPanel3.ResumeLayout(false);
            this.dSkinPanel3.PerformLayout();
            this.pnlInfoDW.ResumeLayout(false);
            this.dSkinPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DSkin.Controls.DSkinPanel dSkinPanel3;
        private TalreNex.Controls.BlueButton btnApply;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
        private TalreNex.Controls.ContentLabel contentLabel4;
        private TalreNex.Controls.ContentLabel contentLabel3;
        private DSkin.Controls.DSkinPanel dSkinPanel4;
        private DSkin.Controls.DSkinPanel pnlInfoDW;
        private TalreNex.Controls.ContentLabel lblUnitCode;
        private TorveRex.Pro.Component.NumberTextBox txtMax;
        private TalreNex.Controls.ContentLabel lblAddress;
        private TorveRex.Pro.Component.NumberTextBox txtMin;
        private TalreNex.Controls.ContentLabel lblPhone;
        private TorveRex.Pro.Component.NumberTextBox txtCount;
        private TalreNex.Controls.ContentLabel contentLabel5;
        private TalreNex.Controls.ContentLabel contentLabel2;
        private TalreNex.Controls.ContentLabel contentLabel1;
    }
}
