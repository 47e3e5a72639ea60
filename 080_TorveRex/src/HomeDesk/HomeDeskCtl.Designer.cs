namespace TorveRex.HomeDesk
{
    partial class HomeDeskCtl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeDeskCtl));
            this.pnlBottom = new DSkin.Controls.DSkinPanel();
            this.pnlBottomDown = new DSkin.Controls.DSkinPanel();
            this.fpnlSoftInfo = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.picLogo = new DSkin.Controls.DSkinPictureBox();
            this.lblVersion = new DSkin.Controls.DSkinLabel();
            this.lblContactInfo = new DSkin.Controls.DSkinLabel();
            this.flowPnlFunctions = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.pnlLbt = new DSkin.Controls.DSkinPanel();
            this.controlHost = new DSkin.Controls.ControlHost();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlBottom.SuspendLayout();
            this.pnlBottomDown.SuspendLayout();
            this.fpnlSoftInfo.SuspendLayout();
            this.pnlLbt.SuspendLayout();
            this.controlHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.pnlBottom.Controls.Add(this.pnlBottomDown);
            this.pnlBottom.Controls.Add(this.flowPnlFunctions);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 320);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.MinimumSize = new System.Drawing.Size(0, 304);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottom.RightBottom")));
            this.pnlBottom.Size = new System.Drawing.Size(1107, 407);
            this.pnlBottom.TabIndex = 3;
            // 
            // pnlBottomDown
            // 
            this.pnlBottomDown.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottomDown.Controls.Add(this.fpnlSoftInfo);
            this.pnlBottomDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomDown.Location = new System.Drawing.Point(0, 377);
            this.pnlBottomDown.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottomDown.Name = "pnlBottomDown";
            this.pnlBottomDown.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottomDown.RightBottom")));
            this.pnlBottomDown.Size = new System.Drawing.Size(1107, 30);
            this.pnlBottomDown.TabIndex = 3;
            // 
            // fpnlSoftInfo
            // 
            this.fpnlSoftInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.fpnlSoftInfo.AutoSize = true;
            this.fpnlSoftInfo.BackColor = System.Drawing.Color.Transparent;
            this.fpnlSoftInfo.BitmapCache = false;
            this.fpnlSoftInfo.Controls.Add(this.picLogo);
            this.fpnlSoftInfo.Controls.Add(this.lblVersion);
            this.fpnlSoftInfo.Controls.Add(this.lblContactInfo);
            this.fpnlSoftInfo.Location = new System.Drawing.Point(466, 3);
            this.fpnlSoftInfo.Name = "fpnlSoftInfo";
            this.fpnlSoftInfo.RightBottom = ((System.Drawing.Image)(resources.GetObject("fpnlSoftInfo.RightBottom")));
            this.fpnlSoftInfo.Size = new System.Drawing.Size(175, 25);
            this.fpnlSoftInfo.TabIndex = 3;
            // 
            // picLogo
            // 
            this.picLogo.BackgroundImage = global::TorveRex.Properties.Resources.deskLogo;
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picLogo.Image = null;
            this.picLogo.Images = null;
            this.picLogo.Location = new System.Drawing.Point(0, 5);
            this.picLogo.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(49, 17);
            this.picLogo.TabIndex = 30;
            // 
            // lblVersion
            // 
            this.lblVersion.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(180)))), ((int)(((byte)(219)))));
            this.lblVersion.Location = new System.Drawing.Point(59, 6);
            this.lblVersion.Margin = new System.Windows.Forms.Padding(10, 6, 1, 3);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(2, 14);
            this.lblVersion.TabIndex = 29;
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblContactInfo
            // 
            this.lblContactInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblContactInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(180)))), ((int)(((byte)(219)))));
            this.lblContactInfo.Location = new System.Drawing.Point(72, 6);
            this.lblContactInfo.Margin = new System.Windows.Forms.Padding(10, 6, 1, 3);
            this.lblContactInfo.Name = "lblContactInfo";
            this.lblContactInfo.Size = new System.Drawing.Size(2, 14);
            this.lblContactInfo.TabIndex = 31;
            this.lblContactInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // flowPnlFunctions
            // 
            this.flowPnlFunctions.BackColor = System.Drawing.Color.Transparent;
            this.flowPnlFunctions.BitmapCache = false;
            this.flowPnlFunctions.Location = new System.Drawing.Point(25, 14);
            this.flowPnlFunctions.Margin = new System.Windows.Forms.Padding(0);
            this.flowPnlFunctions.Name = "flowPnlFunctions";
            this.flowPnlFunctions.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPnlFunctions.RightBottom")));
            this.flowPnlFunctions.Size = new System.Drawing.Size(1057, 350);
            this.flowPnlFunctions.TabIndex = 1;
            // 
            // pnlLbt
            // 
            this.pnlLbt.BackColor = System.Drawing.Color.Transparent;
            this.pnlLbt.Controls.Add(this.controlHost);
            this.pnlLbt.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLbt.Location = new System.Drawing.Point(0, 0);
            this.pnlLbt.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLbt.Name = "pnlLbt";
            this.pnlLbt.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLbt.RightBottom")));
            this.pnlLbt.Size = new System.Drawing.Size(1107, 320);
            this.pnlLbt.TabIndex = 2;
            // 
            // controlHost
            // 
            this.controlHost.Controls.Add(this.webBrowser);
            this.controlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost.Location = new System.Drawing.Point(0, 0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new System.Drawing.Size(1107, 320);
            this.controlHost.TabIndex = 0;
            this.controlHost.Text = "controlHost";
            this.controlHost.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(1107, 320);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.NewWindow += new System.ComponentModel.CancelEventHandler(this.webBrowser_NewWindow);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // HomeDeskCtl
            // 
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlLbt);
            this.Name = "HomeDeskCtl";
            this.Size = new System.Drawing.Size(1107, 727);
            this.Load += new System.EventHandler(this.HomeDeskCtl_Load);
            this.SizeChanged += new System.EventHandler(this.HomeDeskCtl_SizeChanged);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottomDown.ResumeLayout(false);
            this.pnlBottomDown.PerformLayout();
            this.fpnlSoftInfo.ResumeLayout(false);
            this.fpnlSoftInfo.PerformLayout();
            this.pnlLbt.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel pnlBottom;
        private DSkin.Controls.DSkinFlowLayoutPanel flowPnlFunctions;
        private DSkin.Controls.DSkinPanel pnlLbt;
        private DSkin.Controls.ControlHost controlHost;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private DSkin.Controls.DSkinPanel pnlBottomDown;
        private DSkin.Controls.DSkinFlowLayoutPanel fpnlSoftInfo;
        public DSkin.Controls.DSkinPictureBox picLogo;
        private DSkin.Controls.DSkinLabel lblVersion;
        private DSkin.Controls.DSkinLabel lblContactInfo;
        private System.Windows.Forms.WebBrowser webBrowser;

    }
}
