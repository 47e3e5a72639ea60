namespace TorveRex.ProForm.QingBiao
{
    partial class CheckBSExtend
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckBSExtend));
            this.epStepMenuNavi = new TalreNex.Controls.StepMenu();
            this.panDetail = new DSkin.Controls.DSkinPanel();
            this.btnBack = new DSkin.Controls.DSkinButton();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(982, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.btnBack);
            this.mainPanel.Controls.Add(this.panDetail);
            this.mainPanel.Controls.Add(this.epStepMenuNavi);
            this.mainPanel.Size = new System.Drawing.Size(982, 572);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // epStepMenuNavi
            // 
            this.epStepMenuNavi.BackColor = System.Drawing.Color.Transparent;
            this.epStepMenuNavi.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.epStepMenuNavi.BitmapCache = false;
            this.epStepMenuNavi.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.epStepMenuNavi.Borders.TopColor = System.Drawing.Color.Transparent;
            this.epStepMenuNavi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.epStepMenuNavi.Dock = System.Windows.Forms.DockStyle.Top;
            this.epStepMenuNavi.Location = new System.Drawing.Point(0, 0);
            this.epStepMenuNavi.Margin = new System.Windows.Forms.Padding(0);
            this.epStepMenuNavi.Name = "epStepMenuNavi";
            this.epStepMenuNavi.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.epStepMenuNavi.RightBottom = ((System.Drawing.Image)(resources.GetObject("epStepMenuNavi.RightBottom")));
            this.epStepMenuNavi.SelNaviGroup = 0;
            this.epStepMenuNavi.SelStepInfo = null;
            this.epStepMenuNavi.SelStepNum = null;
            this.epStepMenuNavi.Size = new System.Drawing.Size(982, 60);
            this.epStepMenuNavi.Steps = null;
            this.epStepMenuNavi.TabIndex = 2;
            this.epStepMenuNavi.StepClick += new System.EventHandler(this.epStepMenuNavi_StepClick);
            // 
            // panDetail
            // 
            this.panDetail.BackColor = System.Drawing.Color.Transparent;
            this.panDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panDetail.Location = new System.Drawing.Point(0, 60);
            this.panDetail.Name = "panDetail";
            this.panDetail.RightBottom = ((System.Drawing.Image)(resources.GetObject("panDetail.RightBottom")));
            this.panDetail.Size = new System.Drawing.Size(982, 512);
            this.panDetail.TabIndex = 3;
            this.panDetail.Text = "dSkinPanel1";
            // 
            // btnBack
            // 
            this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnBack.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnBack.ButtonBorderWidth = 1;
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBack.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnBack.HoverColor = System.Drawing.Color.Empty;
            this.btnBack.HoverImage = null;
            this.btnBack.Image = global::TorveRex.Pro.Properties.Resources.backbase;
            this.btnBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBack.ImageOffset = new System.Drawing.Point(0, 1);
            this.btnBack.ImageSize = new System.Drawing.Size(12, 10);
            this.btnBack.Location = new System.Drawing.Point(902, 14);
            this.btnBack.Name = "btnBack";
            this.btnBack.NormalImage = null;
            this.btnBack.PressColor = System.Drawing.Color.Empty;
            this.btnBack.PressedImage = null;
            this.btnBack.Radius = 10;
            this.btnBack.ShowButtonBorder = true;
            this.btnBack.Size = new System.Drawing.Size(71, 32);
            this.btnBack.TabIndex = 4;
            this.btnBack.Text = "返回";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBack.TextPadding = 0;
            this.btnBack.Visible = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // CheckBSExtend
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(982, 620);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "CheckBSExtend";
            this.Text = "CheckBSExtend";
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TalreNex.Controls.StepMenu epStepMenuNavi;
        private DSkin.Controls.DSkinPanel panDetail;
        private DSkin.Controls.DSkinButton btnBack;
    }
}
