namespace TorveRex.HomeDesk
{
    partial class HomeDeskCtlLYT
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinPanel pnlLeftBottom;
        private DSkin.Controls.DSkinPanel pnlLbt;
        private DSkin.Controls.ControlHost controlHost;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private System.Windows.Forms.WebBrowser webBrowser;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeDeskCtlLYT));
            this.pnlLeftBottom = new DSkin.Controls.DSkinPanel();
            this.newPnlFileList = new DSkin.Controls.DSkinNewPanel();
            this.pnlFileListTile = new DSkin.Controls.DSkinPanel();
            this.lblSplit = new DSkin.Controls.DSkinLabel();
            this.flowPnlButtons = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.lblFileInfoTitle = new TalreNex.Controls.GridTitle();
            this.pnlLbt = new DSkin.Controls.DSkinPanel();
            this.controlHost = new DSkin.Controls.ControlHost();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.newPnlFunctions = new DSkin.Controls.DSkinNewPanel();
            this.pnlLeft = new DSkin.Controls.DSkinPanel();
            this.pnlLeftBottom.SuspendLayout();
            this.pnlFileListTile.SuspendLayout();
            this.pnlLbt.SuspendLayout();
            this.controlHost.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeftBottom
            // 
            this.pnlLeftBottom.BackColor = System.Drawing.Color.White;
            this.pnlLeftBottom.Controls.Add(this.newPnlFileList);
            this.pnlLeftBottom.Controls.Add(this.pnlFileListTile);
            this.pnlLeftBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeftBottom.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.pnlLeftBottom.DuiBackgroundRender.Radius = 10;
            this.pnlLeftBottom.DuiBackgroundRender.RenderBorders = true;
            this.pnlLeftBottom.Location = new System.Drawing.Point(0, 350);
            this.pnlLeftBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeftBottom.MinimumSize = new System.Drawing.Size(0, 304);
            this.pnlLeftBottom.Name = "pnlLeftBottom";
            this.pnlLeftBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLeftBottom.RightBottom")));
            this.pnlLeftBottom.Size = new System.Drawing.Size(802, 337);
            this.pnlLeftBottom.TabIndex = 3;
            // 
            // newPnlFileList
            // 
            this.newPnlFileList.BackColor = System.Drawing.Color.White;
            this.newPnlFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newPnlFileList.Location = new System.Drawing.Point(0, 42);
            this.newPnlFileList.Margin = new System.Windows.Forms.Padding(0);
            this.newPnlFileList.Name = "newPnlFileList";
            this.newPnlFileList.Size = new System.Drawing.Size(802, 295);
            this.newPnlFileList.TabIndex = 5;
            // 
            // pnlFileListTile
            // 
            this.pnlFileListTile.BackColor = System.Drawing.Color.Transparent;
            this.pnlFileListTile.Controls.Add(this.lblSplit);
            this.pnlFileListTile.Controls.Add(this.flowPnlButtons);
            this.pnlFileListTile.Controls.Add(this.lblFileInfoTitle);
            this.pnlFileListTile.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFileListTile.Location = new System.Drawing.Point(0, 0);
            this.pnlFileListTile.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFileListTile.Name = "pnlFileListTile";
            this.pnlFileListTile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlFileListTile.RightBottom")));
            this.pnlFileListTile.Size = new System.Drawing.Size(802, 42);
            this.pnlFileListTile.TabIndex = 3;
            // 
            // lblSplit
            // 
            this.lblSplit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSplit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblSplit.Location = new System.Drawing.Point(1, 40);
            this.lblSplit.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new System.Drawing.Size(800, 1);
            this.lblSplit.TabIndex = 5;
            // 
            // flowPnlButtons
            // 
            this.flowPnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowPnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.flowPnlButtons.BitmapCache = false;
            this.flowPnlButtons.Location = new System.Drawing.Point(550, 6);
            this.flowPnlButtons.Name = "flowPnlButtons";
            this.flowPnlButtons.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPnlButtons.RightBottom")));
            this.flowPnlButtons.Size = new System.Drawing.Size(240, 30);
            this.flowPnlButtons.TabIndex = 4;
            // 
            // lblFileInfoTitle
            // 
            this.lblFileInfoTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFileInfoTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileInfoTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblFileInfoTitle.Location = new System.Drawing.Point(15, 10);
            this.lblFileInfoTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblFileInfoTitle.Name = "lblFileInfoTitle";
            this.lblFileInfoTitle.Size = new System.Drawing.Size(67, 22);
            this.lblFileInfoTitle.TabIndex = 2;
            this.lblFileInfoTitle.Text = "最近工程";
            this.lblFileInfoTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileInfoTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlLbt
            // 
            this.pnlLbt.BackColor = System.Drawing.Color.Transparent;
            this.pnlLbt.Controls.Add(this.controlHost);
            this.pnlLbt.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLbt.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.pnlLbt.DuiBackgroundRender.Radius = 10;
            this.pnlLbt.DuiBackgroundRender.RenderBorders = true;
            this.pnlLbt.Location = new System.Drawing.Point(0, 0);
            this.pnlLbt.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLbt.Name = "pnlLbt";
            this.pnlLbt.Padding = new System.Windows.Forms.Padding(1, 1, 1, 20);
            this.pnlLbt.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLbt.RightBottom")));
            this.pnlLbt.Size = new System.Drawing.Size(802, 350);
            this.pnlLbt.TabIndex = 2;
            // 
            // controlHost
            // 
            this.controlHost.Controls.Add(this.webBrowser);
            this.controlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost.Location = new System.Drawing.Point(1, 1);
            this.controlHost.Margin = new System.Windows.Forms.Padding(0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new System.Drawing.Size(800, 329);
            this.controlHost.TabIndex = 0;
            this.controlHost.Text = "controlHost";
            this.controlHost.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(800, 329);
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
            // newPnlFunctions
            // 
            this.newPnlFunctions.BackColor = System.Drawing.Color.Transparent;
            this.newPnlFunctions.Dock = System.Windows.Forms.DockStyle.Right;
            this.newPnlFunctions.Location = new System.Drawing.Point(837, 20);
            this.newPnlFunctions.Margin = new System.Windows.Forms.Padding(0);
            this.newPnlFunctions.Name = "newPnlFunctions";
            this.newPnlFunctions.Size = new System.Drawing.Size(260, 687);
            this.newPnlFunctions.TabIndex = 4;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Controls.Add(this.pnlLeftBottom);
            this.pnlLeft.Controls.Add(this.pnlLbt);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(20, 20);
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pnlLeft.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLeft.RightBottom")));
            this.pnlLeft.Size = new System.Drawing.Size(817, 687);
            this.pnlLeft.TabIndex = 5;
            // 
            // HomeDeskCtlLYT
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.newPnlFunctions);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HomeDeskCtlLYT";
            this.Padding = new System.Windows.Forms.Padding(20, 20, 10, 20);
            this.Size = new System.Drawing.Size(1107, 727);
            this.Load += new System.EventHandler(this.HomeDeskCtl_Load);
            this.SizeChanged += new System.EventHandler(this.HomeDeskCtl_SizeChanged);
            this.pnlLeftBottom.ResumeLayout(false);
            this.pnlFileListTile.ResumeLayout(false);
            this.pnlFileListTile.PerformLayout();
            this.pnlLbt.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DSkin.Controls.DSkinNewPanel newPnlFunctions;
        private DSkin.Controls.DSkinPanel pnlLeft;
        private DSkin.Controls.DSkinNewPanel newPnlFileList;
        private DSkin.Controls.DSkinPanel pnlFileListTile;
        private DSkin.Controls.DSkinLabel lblSplit;
        private DSkin.Controls.DSkinFlowLayoutPanel flowPnlButtons;
        private TalreNex.Controls.GridTitle lblFileInfoTitle;
        private DSkin.Controls.DSkinPictureBox picDesk;
    }
}
