namespace TorveRex.UI.IxriRen.PaymentChoose
{
    partial class VerifyPanel
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblBack;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblPhoneLabel;
        private System.Windows.Forms.Panel pnlPhoneBox;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label lblGetCode;
        private System.Windows.Forms.Label lblCodeLabel;
        private System.Windows.Forms.Panel pnlCodeBox;
        private System.Windows.Forms.TextBox txtCode;
        private TalreNex.Controls.BlueButton btnVerify;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.lblBack = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblPhoneLabel = new System.Windows.Forms.Label();
            this.pnlPhoneBox = new System.Windows.Forms.Panel();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.lblGetCode = new System.Windows.Forms.Label();
            this.lblCodeLabel = new System.Windows.Forms.Label();
            this.pnlCodeBox = new System.Windows.Forms.Panel();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.btnVerify = new TalreNex.Controls.BlueButton();
            this.pnlPhoneBox.SuspendLayout();
            this.pnlCodeBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBack
            // 
            this.lblBack.AutoSize = true;
            this.lblBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBack.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblBack.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.lblBack.Location = new System.Drawing.Point(24, 16);
            this.lblBack.Name = "lblBack";
            this.lblBack.Size = new System.Drawing.Size(60, 20);
            this.lblBack.TabIndex = 0;
            this.lblBack.Text = "< 返回";
            this.lblBack.Click += new System.EventHandler(this.lblBack_Click);
            this.lblBack.MouseEnter += new System.EventHandler(this.lblBack_MouseEnter);
            this.lblBack.MouseLeave += new System.EventHandler(this.lblBack_MouseLeave);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblTitle.Location = new System.Drawing.Point(0, 120);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(820, 36);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "核销身份核验";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPhoneLabel
            // 
            this.lblPhoneLabel.AutoSize = true;
            this.lblPhoneLabel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblPhoneLabel.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.lblPhoneLabel.Location = new System.Drawing.Point(220, 200);
            this.lblPhoneLabel.Name = "lblPhoneLabel";
            this.lblPhoneLabel.Size = new System.Drawing.Size(90, 20);
            this.lblPhoneLabel.TabIndex = 2;
            this.lblPhoneLabel.Text = "手机号核验：";
            // 
            // pnlPhoneBox
            // 
            this.pnlPhoneBox.BackColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.pnlPhoneBox.Controls.Add(this.txtPhone);
            this.pnlPhoneBox.Location = new System.Drawing.Point(320, 192);
            this.pnlPhoneBox.Name = "pnlPhoneBox";
            this.pnlPhoneBox.Size = new System.Drawing.Size(300, 40);
            this.pnlPhoneBox.TabIndex = 3;
            // 
            // txtPhone
            // 
            this.txtPhone.BackColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.txtPhone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPhone.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtPhone.ForeColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this.txtPhone.Location = new System.Drawing.Point(14, 10);
            this.txtPhone.Margin = new System.Windows.Forms.Padding(0);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.ReadOnly = true;
            this.txtPhone.Size = new System.Drawing.Size(240, 22);
            this.txtPhone.TabIndex = 0;
            // 
            // lblGetCode
            // 
            this.lblGetCode.AutoSize = true;
            this.lblGetCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGetCode.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblGetCode.ForeColor = System.Drawing.Color.FromArgb(24, 144, 255);
            this.lblGetCode.Location = new System.Drawing.Point(576, 200);
            this.lblGetCode.Name = "lblGetCode";
            this.lblGetCode.Size = new System.Drawing.Size(80, 20);
            this.lblGetCode.TabIndex = 4;
            this.lblGetCode.Text = "获取验证码";
            this.lblGetCode.Click += new System.EventHandler(this.lblGetCode_Click);
            this.lblGetCode.MouseEnter += new System.EventHandler(this.lblGetCode_MouseEnter);
            this.lblGetCode.MouseLeave += new System.EventHandler(this.lblGetCode_MouseLeave);
            // 
            // lblCodeLabel
            // 
            this.lblCodeLabel.AutoSize = true;
            this.lblCodeLabel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblCodeLabel.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.lblCodeLabel.Location = new System.Drawing.Point(220, 250);
            this.lblCodeLabel.Name = "lblCodeLabel";
            this.lblCodeLabel.Size = new System.Drawing.Size(90, 20);
            this.lblCodeLabel.TabIndex = 5;
            this.lblCodeLabel.Text = "输入验证码：";
            // 
            // pnlCodeBox
            // 
            this.pnlCodeBox.BackColor = System.Drawing.Color.White;
            this.pnlCodeBox.Controls.Add(this.txtCode);
            this.pnlCodeBox.Location = new System.Drawing.Point(320, 242);
            this.pnlCodeBox.Name = "pnlCodeBox";
            this.pnlCodeBox.Size = new System.Drawing.Size(300, 40);
            this.pnlCodeBox.TabIndex = 6;
            // 
            // txtCode
            // 
            this.txtCode.BackColor = System.Drawing.Color.White;
            this.txtCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtCode.ForeColor = System.Drawing.Color.FromArgb(191, 191, 191);
            this.txtCode.Location = new System.Drawing.Point(14, 10);
            this.txtCode.MaxLength = 6;
            this.txtCode.Margin = new System.Windows.Forms.Padding(0);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(240, 22);
            this.txtCode.TabIndex = 0;
            // 
            // btnVerify
            // 
            this.btnVerify.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnVerify.AutoSize = false;
            this.btnVerify.BaseColor = System.Drawing.Color.FromArgb(140, 160, 210);
            this.btnVerify.ButtonBorderWidth = 1;
            this.btnVerify.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerify.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnVerify.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(140, 160, 210);
            this.btnVerify.DuiBackgroundRender.Radius = 8;
            this.btnVerify.DuiBackgroundRender.RenderBorders = true;
            this.btnVerify.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnVerify.ForeColor = System.Drawing.Color.White;
            this.btnVerify.HoverColor = System.Drawing.Color.FromArgb(140, 160, 210);
            this.btnVerify.HoverImage = null;
            this.btnVerify.Location = new System.Drawing.Point(290, 400);
            this.btnVerify.Margin = new System.Windows.Forms.Padding(0);
            this.btnVerify.Name = "btnVerify";
            this.btnVerify.NormalImage = null;
            this.btnVerify.PressColor = System.Drawing.Color.FromArgb(140, 160, 210);
            this.btnVerify.PressedImage = null;
            this.btnVerify.Radius = 8;
            this.btnVerify.ShowButtonBorder = true;
            this.btnVerify.Size = new System.Drawing.Size(220, 50);
            this.btnVerify.TabIndex = 7;
            this.btnVerify.Text = "立即核销";
            this.btnVerify.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVerify.TextInnerPadding = new System.Windows.Forms.Padding(13, 10, 13, 9);
            this.btnVerify.TextPadding = 0;
            this.btnVerify.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnVerify.Click += new System.EventHandler(this.btnVerify_Click);
            // 
            // VerifyPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnVerify);
            this.Controls.Add(this.pnlCodeBox);
            this.Controls.Add(this.lblCodeLabel);
            this.Controls.Add(this.lblGetCode);
            this.Controls.Add(this.pnlPhoneBox);
            this.Controls.Add(this.lblPhoneLabel);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblBack);
            this.Name = "VerifyPanel";
            this.Size = new System.Drawing.Size(820, 520);
            this.pnlPhoneBox.ResumeLayout(false);
            this.pnlPhoneBox.PerformLayout();
            this.pnlCodeBox.ResumeLayout(false);
            this.pnlCodeBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
