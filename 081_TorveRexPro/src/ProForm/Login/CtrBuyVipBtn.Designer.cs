using TalreNex.Controls;

namespace TorveRex.Pro.ProForm.Login
{
    partial class CtrBuyVipBtn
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
        public BlueButton BtnBuy;
        private DSkin.Controls.DSkinPanel dSkinPanel1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrBuyVipBtn));
            this.BtnBuy = new TalreNex.Controls.BlueButton();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnBuy
            // 
            this.BtnBuy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnBuy.AutoSize = false;
            this.BtnBuy.BaseColor = System.Drawing.Color.FromArgb(46,108,249);
            this.BtnBuy.ButtonBorderColor = System.Drawing.Color.Empty;
            this.BtnBuy.ButtonBorderWidth = 1;
            this.BtnBuy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnBuy.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnBuy.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46,108,249);
            this.BtnBuy.DuiBackgroundRender.Radius = 4;
            this.BtnBuy.DuiBackgroundRender.RenderBorders = true;
            this.BtnBuy.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(488), 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.BtnBuy.ForeColor = System.Drawing.Color.White;
            this.BtnBuy.HoverColor = System.Drawing.Color.FromArgb(72,128,255);
            this.BtnBuy.HoverImage = null;
            this.BtnBuy.Image = global::TorveRex.Pro.Properties.Resources.vip2;
            this.BtnBuy.ImageOffset = new System.Drawing.Point(-40, 10);
            this.BtnBuy.Location = new System.Drawing.Point(0, 16);
            this.BtnBuy.Margin = new System.Windows.Forms.Padding(0);
            this.BtnBuy.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(75142);
            this.BtnBuy.NormalImage = null;
            this.BtnBuy.PressColor = System.Drawing.Color.FromArgb(72,128,255);
            this.BtnBuy.PressedImage = null;
            this.BtnBuy.Radius = 0;
            this.BtnBuy.ShowButtonBorder = true;
            this.BtnBuy.Size = new System.Drawing.Size(270, 32);
            this.BtnBuy.TabIndex = 2;
            this.BtnBuy.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(75158);
            this.BtnBuy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnBuy.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.BtnBuy.TextPadding = 0;
            this.BtnBuy.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.BtnBuy.Click += new System.EventHandler(this.BtnBuy_Click);
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Controls.Add(this.BtnBuy);
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel1.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel1.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(462);
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4722))));
            this.dSkinPanel1.Size = new System.Drawing.Size(270, 64);
            this.dSkinPanel1.TabIndex = 3;
            this.dSkinPanel1.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(462);
            // 
            // CtrBuyVipBtn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dSkinPanel1);
            this.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(75172);
            this.Size = new System.Drawing.Size(270, 64);
            this.dSkinPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
