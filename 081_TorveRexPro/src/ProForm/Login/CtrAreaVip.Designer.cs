namespace TorveRex.Pro.ProForm.Login
{
    partial class CtrAreaVip
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TalreNex.Controls.BlueLinkLabel lblBuyVip;
        private TalreNex.Controls.ContentLabel lblExpireDate;
        private TalreNex.Controls.ContentLabel lblVipName;
        private DSkin.Controls.DSkinPictureBox picVip;
        private DSkin.Controls.DSkinPanel PanelTop;
        private DSkin.Controls.DSkinPanel panBtoom;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrAreaVip));
            this.lblBuyVip = new TalreNex.Controls.BlueLinkLabel();
            this.lblExpireDate = new TalreNex.Controls.ContentLabel();
            this.lblVipName = new TalreNex.Controls.ContentLabel();
            this.picVip = new DSkin.Controls.DSkinPictureBox();
            this.PanelTop = new DSkin.Controls.DSkinPanel();
            this.panBtoom = new DSkin.Controls.DSkinPanel();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.PanelTop.SuspendLayout();
            this.panBtoom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBuyVip
            // 
            this.lblBuyVip.AutoSize = false;
            this.lblBuyVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBuyVip.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblBuyVip.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(488), 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblBuyVip.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.lblBuyVip.Location = new System.Drawing.Point(108, 0);
            this.lblBuyVip.Margin = new System.Windows.Forms.Padding(0);
            this.lblBuyVip.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(74898);
            this.lblBuyVip.Size = new System.Drawing.Size(129, 20);
            this.lblBuyVip.TabIndex = 0;
            this.lblBuyVip.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(74920);
            this.lblBuyVip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBuyVip.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblBuyVip.Click += new System.EventHandler(this.LblBuyVip_Click);
            // 
            // lblExpireDate
            // 
            this.lblExpireDate.AutoEllipsis = true;
            this.lblExpireDate.AutoSize = false;
            this.lblExpireDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpireDate.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(488), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblExpireDate.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblExpireDate.Location = new System.Drawing.Point(0, 0);
            this.lblExpireDate.Margin = new System.Windows.Forms.Padding(0);
            this.lblExpireDate.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(74932);
            this.lblExpireDate.Size = new System.Drawing.Size(108, 20);
            this.lblExpireDate.TabIndex = 1;
            this.lblExpireDate.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(74962);
            this.lblExpireDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblExpireDate.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblVipName
            // 
            this.lblVipName.AutoEllipsis = true;
            this.lblVipName.AutoSize = false;
            this.lblVipName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVipName.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(488), 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblVipName.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblVipName.Location = new System.Drawing.Point(0, 0);
            this.lblVipName.Margin = new System.Windows.Forms.Padding(0);
            this.lblVipName.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(45208);
            this.lblVipName.Size = new System.Drawing.Size(237, 17);
            this.lblVipName.TabIndex = 2;
            this.lblVipName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVipName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picVip
            // 
            this.picVip.Dock = System.Windows.Forms.DockStyle.Left;
            this.picVip.Image = global::TorveRex.Pro.Properties.Resources.vip3;
            this.picVip.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.vip3};
            this.picVip.Location = new System.Drawing.Point(0, 0);
            this.picVip.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(22400);
            this.picVip.Size = new System.Drawing.Size(33, 37);
            this.picVip.TabIndex = 3;
            this.picVip.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5156);
            // 
            // PanelTop
            // 
            this.PanelTop.BackColor = System.Drawing.Color.Transparent;
            this.PanelTop.Controls.Add(this.lblVipName);
            this.PanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTop.Location = new System.Drawing.Point(33, 0);
            this.PanelTop.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(74990);
            this.PanelTop.RightBottom = ((System.Drawing.Image)(resources.GetObject(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(75010))));
            this.PanelTop.Size = new System.Drawing.Size(237, 17);
            this.PanelTop.TabIndex = 4;
            this.PanelTop.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(462);
            // 
            // panBtoom
            // 
            this.panBtoom.BackColor = System.Drawing.Color.Transparent;
            this.panBtoom.Controls.Add(this.lblExpireDate);
            this.panBtoom.Controls.Add(this.lblBuyVip);
            this.panBtoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBtoom.Location = new System.Drawing.Point(33, 17);
            this.panBtoom.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(75054);
            this.panBtoom.RightBottom = ((System.Drawing.Image)(resources.GetObject(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(75074))));
            this.panBtoom.Size = new System.Drawing.Size(237, 20);
            this.panBtoom.TabIndex = 5;
            this.panBtoom.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(462);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // CtrAreaVip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panBtoom);
            this.Controls.Add(this.PanelTop);
            this.Controls.Add(this.picVip);
            this.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(75118);
            this.Size = new System.Drawing.Size(270, 37);
            this.PanelTop.ResumeLayout(false);
            this.panBtoom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
