namespace TorveRex.Pro.Component.ZiLiao
{
    partial class ZiLiaoPreview
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZiLiaoPreview));
            this.panBase = new DSkin.Controls.DSkinPanel();
            this.panView = new DSkin.Controls.DSkinPanel();
            this.fileShowCtl = new TorveRex.Bizlogic.Component.FileShowCtl();
            this.controlHost = new DSkin.Controls.DSkinPanel();
            this.treeViewType = new TalreNex.Controls.FileTreeView();
            this.panButton = new DSkin.Controls.DSkinPanel();
            this.btnExport = new TalreNex.Controls.BlueButton();
            this.btnBack = new TalreNex.Controls.BlueButton();
            this.panBase.SuspendLayout();
            this.panView.SuspendLayout();
            this.controlHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewType)).BeginInit();
            this.panButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBase
            // 
            this.panBase.BackColor = System.Drawing.Color.White;
            this.panBase.Controls.Add(this.panView);
            this.panBase.Controls.Add(this.controlHost);
            this.panBase.Controls.Add(this.panButton);
            this.panBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBase.Location = new System.Drawing.Point(0, 0);
            this.panBase.Name = "panBase";
            this.panBase.RightBottom = ((System.Drawing.Image)(resources.GetObject("panBase.RightBottom")));
            this.panBase.Size = new System.Drawing.Size(1041, 608);
            this.panBase.TabIndex = 0;
            this.panBase.Text = "dSkinPanel1";
            // 
            // panView
            // 
            this.panView.BackColor = System.Drawing.Color.Transparent;
            this.panView.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panView.Controls.Add(this.fileShowCtl);
            this.panView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panView.Location = new System.Drawing.Point(254, 60);
            this.panView.Name = "panView";
            this.panView.RightBottom = ((System.Drawing.Image)(resources.GetObject("panView.RightBottom")));
            this.panView.Size = new System.Drawing.Size(787, 548);
            this.panView.TabIndex = 2;
            this.panView.Text = "dSkinPanel1";
            // 
            // fileShowCtl
            // 
            this.fileShowCtl.BZTCode = null;
            this.fileShowCtl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileShowCtl.Location = new System.Drawing.Point(0, 0);
            this.fileShowCtl.Name = "fileShowCtl";
            this.fileShowCtl.PDFViewMode = O2S.Components.PDFRender4NET.PDFViewMode.Fit;
            this.fileShowCtl.Size = new System.Drawing.Size(787, 548);
            this.fileShowCtl.TabIndex = 0;
            // 
            // controlHost
            // 
            this.controlHost.BackColor = System.Drawing.Color.White;
            this.controlHost.Controls.Add(this.treeViewType);
            this.controlHost.Dock = System.Windows.Forms.DockStyle.Left;
            this.controlHost.Location = new System.Drawing.Point(0, 60);
            this.controlHost.Name = "controlHost";
            this.controlHost.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.controlHost.RightBottom = ((System.Drawing.Image)(resources.GetObject("controlHost.RightBottom")));
            this.controlHost.Size = new System.Drawing.Size(254, 548);
            this.controlHost.TabIndex = 1;
            // 
            // treeViewType
            // 
            this.treeViewType.BackColor = System.Drawing.Color.White;
            this.treeViewType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewType.DragEnterItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.treeViewType.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.treeViewType.HorizontalScrollBarVisible = false;
            this.treeViewType.ItemBackColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.treeViewType.ItemBorderColorHover = System.Drawing.Color.White;
            this.treeViewType.ItemSelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.treeViewType.ItemSelectedBorderColor = System.Drawing.Color.White;
            this.treeViewType.Location = new System.Drawing.Point(0, 10);
            this.treeViewType.Margin = new System.Windows.Forms.Padding(0);
            this.treeViewType.Name = "treeViewType";
            this.treeViewType.Size = new System.Drawing.Size(254, 538);
            this.treeViewType.TabIndex = 7;
            this.treeViewType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewType_KeyDown);
            // 
            // panButton
            // 
            this.panButton.BackColor = System.Drawing.Color.Transparent;
            this.panButton.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panButton.Controls.Add(this.btnExport);
            this.panButton.Controls.Add(this.btnBack);
            this.panButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.panButton.Location = new System.Drawing.Point(0, 0);
            this.panButton.Name = "panButton";
            this.panButton.RightBottom = ((System.Drawing.Image)(resources.GetObject("panButton.RightBottom")));
            this.panButton.Size = new System.Drawing.Size(1041, 60);
            this.panButton.TabIndex = 0;
            this.panButton.Text = "dSkinPanel2";
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.AutoSize = false;
            this.btnExport.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnExport.ButtonBorderWidth = 1;
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExport.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnExport.DuiBackgroundRender.Radius = 4;
            this.btnExport.DuiBackgroundRender.RenderBorders = true;
            this.btnExport.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExport.ForeColor = System.Drawing.Color.White;
            this.btnExport.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnExport.HoverImage = null;
            this.btnExport.Location = new System.Drawing.Point(941, 14);
            this.btnExport.Margin = new System.Windows.Forms.Padding(0);
            this.btnExport.Name = "btnExport";
            this.btnExport.NormalImage = null;
            this.btnExport.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnExport.PressedImage = null;
            this.btnExport.Radius = 4;
            this.btnExport.ShowButtonBorder = true;
            this.btnExport.Size = new System.Drawing.Size(83, 32);
            this.btnExport.TabIndex = 2;
            this.btnExport.Text = "导出";
            this.btnExport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExport.TextInnerPadding = new System.Windows.Forms.Padding(0, 6, 0, 5);
            this.btnExport.TextPadding = 0;
            this.btnExport.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnBack
            // 
            this.btnBack.AutoSize = false;
            this.btnBack.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnBack.ButtonBorderWidth = 1;
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBack.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnBack.DuiBackgroundRender.Radius = 4;
            this.btnBack.DuiBackgroundRender.RenderBorders = true;
            this.btnBack.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnBack.HoverImage = null;
            this.btnBack.Location = new System.Drawing.Point(21, 14);
            this.btnBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnBack.Name = "btnBack";
            this.btnBack.NormalImage = null;
            this.btnBack.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnBack.PressedImage = null;
            this.btnBack.Radius = 4;
            this.btnBack.ShowButtonBorder = true;
            this.btnBack.Size = new System.Drawing.Size(123, 32);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "返回列表";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBack.TextInnerPadding = new System.Windows.Forms.Padding(0, 6, 0, 5);
            this.btnBack.TextPadding = 0;
            this.btnBack.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // ZiLiaoPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panBase);
            this.Name = "ZiLiaoPreview";
            this.Size = new System.Drawing.Size(1041, 608);
            this.panBase.ResumeLayout(false);
            this.panView.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewType)).EndInit();
            this.panButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel panBase;
        private DSkin.Controls.DSkinPanel panButton;
        private DSkin.Controls.DSkinPanel controlHost;
        private TalreNex.Controls.FileTreeView treeViewType;
        private DSkin.Controls.DSkinPanel panView;
        private Bizlogic.Component.FileShowCtl fileShowCtl;
        private TalreNex.Controls.BlueButton btnBack;
        private TalreNex.Controls.BlueButton btnExport;
    }
}
