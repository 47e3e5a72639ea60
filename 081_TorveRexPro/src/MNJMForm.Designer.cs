namespace TorveRex.Pro
{
    partial class MNJMForm
    {
        private System.ComponentModel.IContainer components = null;
        private TalreNex.Controls.BlueButton btnJM;
        private TalreNex.Controls.HeaderLabel lblHSelectFileJM;
        private TalreNex.Controls.HeaderLabel lblStar;
        private TalreNex.Controls.HeaderLabel lblUnJMStar;
        private TalreNex.Controls.HeaderLabel lblSelectUnJMFile;
        private TalreNex.Controls.BlueButton btnBrowserUnJM;
        private TalreNex.Controls.BlueButton btnBrowserJM;
        private TalreNex.Controls.NormalTextBox txtSelectFileUnJM;
        private TalreNex.Controls.NormalTextBox txtSelectFileJM;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MNJMForm));
            this.btnJM = new TalreNex.Controls.BlueButton();
            this.lblHSelectFileJM = new TalreNex.Controls.HeaderLabel();
            this.lblStar = new TalreNex.Controls.HeaderLabel();
            this.lblUnJMStar = new TalreNex.Controls.HeaderLabel();
            this.lblSelectUnJMFile = new TalreNex.Controls.HeaderLabel();
            this.btnBrowserJM = new TalreNex.Controls.BlueButton();
            this.btnBrowserUnJM = new TalreNex.Controls.BlueButton();
            this.txtSelectFileJM = new TalreNex.Controls.NormalTextBox();
            this.txtSelectFileUnJM = new TalreNex.Controls.NormalTextBox();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(774, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.txtSelectFileUnJM);
            this.mainPanel.Controls.Add(this.txtSelectFileJM);
            this.mainPanel.Controls.Add(this.btnBrowserUnJM);
            this.mainPanel.Controls.Add(this.btnBrowserJM);
            this.mainPanel.Controls.Add(this.lblUnJMStar);
            this.mainPanel.Controls.Add(this.lblSelectUnJMFile);
            this.mainPanel.Controls.Add(this.lblStar);
            this.mainPanel.Controls.Add(this.btnJM);
            this.mainPanel.Controls.Add(this.lblHSelectFileJM);
            this.mainPanel.Size = new System.Drawing.Size(774, 282);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // btnJM
            // 
            this.btnJM.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnJM.ButtonBorderWidth = 1;
            this.btnJM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnJM.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnJM.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnJM.DuiBackgroundRender.Radius = 4;
            this.btnJM.DuiBackgroundRender.RenderBorders = true;
            this.btnJM.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnJM.ForeColor = System.Drawing.Color.White;
            this.btnJM.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnJM.HoverImage = null;
            this.btnJM.Location = new System.Drawing.Point(339, 207);
            this.btnJM.Margin = new System.Windows.Forms.Padding(0);
            this.btnJM.Name = "btnJM";
            this.btnJM.NormalImage = null;
            this.btnJM.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnJM.PressedImage = null;
            this.btnJM.Radius = 4;
            this.btnJM.ShowButtonBorder = true;
            this.btnJM.Size = new System.Drawing.Size(89, 32);
            this.btnJM.TabIndex = 0;
            this.btnJM.Text = "解密";
            this.btnJM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnJM.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnJM.TextPadding = 0;
            this.btnJM.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnJM.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnJM_MouseClick);
            // 
            // lblHSelectFileJM
            // 
            this.lblHSelectFileJM.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblHSelectFileJM.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblHSelectFileJM.Location = new System.Drawing.Point(62, 61);
            this.lblHSelectFileJM.Margin = new System.Windows.Forms.Padding(0);
            this.lblHSelectFileJM.Name = "lblHSelectFileJM";
            this.lblHSelectFileJM.Size = new System.Drawing.Size(106, 21);
            this.lblHSelectFileJM.TabIndex = 23;
            this.lblHSelectFileJM.Text = "选择加密文件：";
            this.lblHSelectFileJM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblHSelectFileJM.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblStar
            // 
            this.lblStar.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblStar.ForeColor = System.Drawing.Color.Red;
            this.lblStar.Location = new System.Drawing.Point(162, 63);
            this.lblStar.Margin = new System.Windows.Forms.Padding(0);
            this.lblStar.Name = "lblStar";
            this.lblStar.Size = new System.Drawing.Size(12, 21);
            this.lblStar.TabIndex = 26;
            this.lblStar.Text = "*";
            this.lblStar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStar.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblUnJMStar
            // 
            this.lblUnJMStar.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUnJMStar.ForeColor = System.Drawing.Color.Red;
            this.lblUnJMStar.Location = new System.Drawing.Point(162, 141);
            this.lblUnJMStar.Margin = new System.Windows.Forms.Padding(0);
            this.lblUnJMStar.Name = "lblUnJMStar";
            this.lblUnJMStar.Size = new System.Drawing.Size(12, 21);
            this.lblUnJMStar.TabIndex = 29;
            this.lblUnJMStar.Text = "*";
            this.lblUnJMStar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUnJMStar.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblSelectUnJMFile
            // 
            this.lblSelectUnJMFile.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectUnJMFile.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblSelectUnJMFile.Location = new System.Drawing.Point(48, 139);
            this.lblSelectUnJMFile.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectUnJMFile.Name = "lblSelectUnJMFile";
            this.lblSelectUnJMFile.Size = new System.Drawing.Size(120, 21);
            this.lblSelectUnJMFile.TabIndex = 27;
            this.lblSelectUnJMFile.Text = "选择原始文件：";
            this.lblSelectUnJMFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSelectUnJMFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnBrowserJM
            // 
            this.btnBrowserJM.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBrowserJM.ButtonBorderWidth = 1;
            this.btnBrowserJM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowserJM.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBrowserJM.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBrowserJM.DuiBackgroundRender.Radius = 4;
            this.btnBrowserJM.DuiBackgroundRender.RenderBorders = true;
            this.btnBrowserJM.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBrowserJM.ForeColor = System.Drawing.Color.White;
            this.btnBrowserJM.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnBrowserJM.HoverImage = null;
            this.btnBrowserJM.Location = new System.Drawing.Point(633, 56);
            this.btnBrowserJM.Margin = new System.Windows.Forms.Padding(0);
            this.btnBrowserJM.Name = "btnBrowserJM";
            this.btnBrowserJM.NormalImage = null;
            this.btnBrowserJM.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnBrowserJM.PressedImage = null;
            this.btnBrowserJM.Radius = 4;
            this.btnBrowserJM.ShowButtonBorder = true;
            this.btnBrowserJM.Size = new System.Drawing.Size(60, 32);
            this.btnBrowserJM.TabIndex = 34;
            this.btnBrowserJM.Text = "浏览";
            this.btnBrowserJM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBrowserJM.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnBrowserJM.TextPadding = 0;
            this.btnBrowserJM.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnBrowserJM.Click += new System.EventHandler(this.btnBrowserJM_Click);
            // 
            // btnBrowserUnJM
            // 
            this.btnBrowserUnJM.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBrowserUnJM.ButtonBorderWidth = 1;
            this.btnBrowserUnJM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowserUnJM.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBrowserUnJM.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBrowserUnJM.DuiBackgroundRender.Radius = 4;
            this.btnBrowserUnJM.DuiBackgroundRender.RenderBorders = true;
            this.btnBrowserUnJM.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBrowserUnJM.ForeColor = System.Drawing.Color.White;
            this.btnBrowserUnJM.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnBrowserUnJM.HoverImage = null;
            this.btnBrowserUnJM.Location = new System.Drawing.Point(633, 133);
            this.btnBrowserUnJM.Margin = new System.Windows.Forms.Padding(0);
            this.btnBrowserUnJM.Name = "btnBrowserUnJM";
            this.btnBrowserUnJM.NormalImage = null;
            this.btnBrowserUnJM.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnBrowserUnJM.PressedImage = null;
            this.btnBrowserUnJM.Radius = 4;
            this.btnBrowserUnJM.ShowButtonBorder = true;
            this.btnBrowserUnJM.Size = new System.Drawing.Size(60, 32);
            this.btnBrowserUnJM.TabIndex = 35;
            this.btnBrowserUnJM.Text = "浏览";
            this.btnBrowserUnJM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBrowserUnJM.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnBrowserUnJM.TextPadding = 0;
            this.btnBrowserUnJM.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnBrowserUnJM.Click += new System.EventHandler(this.btnBrowserUnJM_Click);
            // 
            // txtSelectFileJM
            // 
            this.txtSelectFileJM.BackColor = System.Drawing.Color.White;
            this.txtSelectFileJM.BitmapCache = false;
            this.txtSelectFileJM.Enabled = false;
            this.txtSelectFileJM.Location = new System.Drawing.Point(177, 56);
            this.txtSelectFileJM.Margin = new System.Windows.Forms.Padding(0);
            this.txtSelectFileJM.Name = "txtSelectFileJM";
            this.txtSelectFileJM.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtSelectFileJM.RightBottom")));
            this.txtSelectFileJM.Size = new System.Drawing.Size(445, 32);
            this.txtSelectFileJM.TabIndex = 36;
            this.txtSelectFileJM.WateText = "请选择文件";
            // 
            // txtSelectFileUnJM
            // 
            this.txtSelectFileUnJM.BackColor = System.Drawing.Color.White;
            this.txtSelectFileUnJM.BitmapCache = false;
            this.txtSelectFileUnJM.Enabled = false;
            this.txtSelectFileUnJM.Location = new System.Drawing.Point(177, 133);
            this.txtSelectFileUnJM.Margin = new System.Windows.Forms.Padding(0);
            this.txtSelectFileUnJM.Name = "txtSelectFileUnJM";
            this.txtSelectFileUnJM.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtSelectFileUnJM.RightBottom")));
            this.txtSelectFileUnJM.Size = new System.Drawing.Size(445, 32);
            this.txtSelectFileUnJM.TabIndex = 37;
            this.txtSelectFileUnJM.WateText = "请选择文件";
            // 
            // MNJMForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(774, 330);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.DoubleClickMaximized = false;
            this.Name = "MNJMForm";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShadowWidth = 12;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "解密";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MNJMForm_FormClosing);
            this.Load += new System.EventHandler(this.MNJMForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
