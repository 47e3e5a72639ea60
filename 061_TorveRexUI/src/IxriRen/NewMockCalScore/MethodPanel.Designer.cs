namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    partial class MethodPanel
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodPanel));
            this.panContent = new DSkin.Controls.DSkinPanel();
            this.pnlOfficeInfo = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.lblMethodDesp = new AutoHightLabel();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.panContent.SuspendLayout();
            this.pnlOfficeInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panContent
            // 
            this.panContent.BackColor = System.Drawing.Color.White;
            this.panContent.Controls.Add(this.pnlOfficeInfo);
            this.panContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panContent.Location = new System.Drawing.Point(0, 0);
            this.panContent.Name = "panContent";
            this.panContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("panContent.RightBottom")));
            this.panContent.Size = new System.Drawing.Size(700, 300);
            this.panContent.TabIndex = 0;
            // 
            // pnlOfficeInfo
            // 
            this.pnlOfficeInfo.AutoScroll = true;
            this.pnlOfficeInfo.BackColor = System.Drawing.Color.FromArgb(250,250,250);
            this.pnlOfficeInfo.BitmapCache = false;
            this.pnlOfficeInfo.Controls.Add(this.lblMethodDesp);
            this.pnlOfficeInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOfficeInfo.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.pnlOfficeInfo.DuiBackgroundRender.Radius = 4;
            this.pnlOfficeInfo.DuiBackgroundRender.RenderBorders = true;
            this.pnlOfficeInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlOfficeInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOfficeInfo.Name = "pnlOfficeInfo";
            this.pnlOfficeInfo.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlOfficeInfo.RightBottom")));
            this.pnlOfficeInfo.Size = new System.Drawing.Size(700, 300);
            this.pnlOfficeInfo.TabIndex = 7;
            this.pnlOfficeInfo.Text = "dSkinPanel1";
            // 
            // lblMethodDesp
            // 
            this.lblMethodDesp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblMethodDesp.AutoEllipsis = true;
            this.lblMethodDesp.AutoSize = false;
            this.lblMethodDesp.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMethodDesp.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblMethodDesp.Location = new System.Drawing.Point(3, 9);
            this.lblMethodDesp.Margin = new System.Windows.Forms.Padding(3, 9, 0, 3);
            this.lblMethodDesp.Name = "lblMethodDesp";
            this.lblMethodDesp.Size = new System.Drawing.Size(672, 43);
            this.lblMethodDesp.TabIndex = 40;
            this.lblMethodDesp.Text = "请选择";
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.ImageSize = new System.Drawing.Size(32, 32);
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // MethodPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panContent);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "MethodPanel";
            this.Size = new System.Drawing.Size(700, 300);
            this.Load += new System.EventHandler(this.MethodPanel_Load);
            this.SizeChanged += new System.EventHandler(this.MethodPanel_SizeChanged);
            this.panContent.ResumeLayout(false);
            this.pnlOfficeInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel panContent;
        private DSkin.Controls.DSkinFlowLayoutPanel pnlOfficeInfo;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private AutoHightLabel lblMethodDesp;
    }
}
