using DSkin.Forms;
using TorveRex.Bizlogic;

namespace TorveRex
{
	partial class frmScreen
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblVersion = new DSkin.Controls.DSkinLabel();
            this.lbltechSupport = new DSkin.Controls.DSkinLabel();
            this.lblAreaName = new DSkin.Controls.DSkinLabel();
            this.lblProgressMsg = new DSkin.Controls.DSkinLabel();
            this.lblPrjName = new DSkin.Controls.DSkinLabel();
            this.lblPhone = new DSkin.Controls.DSkinLabel();
            this.picLogo = new DSkin.Controls.DSkinPictureBox();
            this.progressBar1 = new DSkin.Controls.DSkinProgressBar();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.FromArgb(69, 124, 252);
            this.lblVersion.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblVersion.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(93, 143, 255);
            this.lblVersion.DuiBackgroundRender.Radius = 1;
            this.lblVersion.DuiBackgroundRender.RenderBorders = true;
            this.lblVersion.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(285, 229);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(2, 19);
            this.lblVersion.TabIndex = 9;
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVersion.TextInnerPadding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            // 
            // lbltechSupport
            // 
            this.lbltechSupport.AutoSize = false;
            this.lbltechSupport.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbltechSupport.ForeColor = System.Drawing.Color.White;
            this.lbltechSupport.Location = new System.Drawing.Point(30, 408);
            this.lbltechSupport.Name = "lbltechSupport";
            this.lbltechSupport.Size = new System.Drawing.Size(660, 21);
            this.lbltechSupport.TabIndex = 8;
            this.lbltechSupport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAreaName
            // 
            this.lblAreaName.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblAreaName.ForeColor = System.Drawing.Color.White;
            this.lblAreaName.Location = new System.Drawing.Point(240, 229);
            this.lblAreaName.Name = "lblAreaName";
            this.lblAreaName.Size = new System.Drawing.Size(2, 20);
            this.lblAreaName.TabIndex = 7;
            this.lblAreaName.TextInnerPadding = new System.Windows.Forms.Padding(0, 2, 4, 0);
            // 
            // lblProgressMsg
            // 
            this.lblProgressMsg.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblProgressMsg.ForeColor = System.Drawing.Color.White;
            this.lblProgressMsg.Location = new System.Drawing.Point(205, 295);
            this.lblProgressMsg.Name = "lblProgressMsg";
            this.lblProgressMsg.Size = new System.Drawing.Size(2, 18);
            this.lblProgressMsg.TabIndex = 11;
            this.lblProgressMsg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblPrjName
            // 
            this.lblPrjName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrjName.AutoEllipsis = true;
            this.lblPrjName.AutoSize = false;
            this.lblPrjName.Font = new System.Drawing.Font("微软雅黑", 32F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblPrjName.ForeColor = System.Drawing.Color.White;
            this.lblPrjName.Location = new System.Drawing.Point(10, 170);
            this.lblPrjName.Name = "lblPrjName";
            this.lblPrjName.Size = new System.Drawing.Size(700, 55);
            this.lblPrjName.TabIndex = 33;
            this.lblPrjName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = false;
            this.lblPhone.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPhone.ForeColor = System.Drawing.Color.White;
            this.lblPhone.Location = new System.Drawing.Point(30, 429);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(660, 21);
            this.lblPhone.TabIndex = 35;
            this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picLogo
            // 
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picLogo.Image = null;
            this.picLogo.Images = null;
            this.picLogo.Location = new System.Drawing.Point(10, 10);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(49, 17);
            this.picLogo.TabIndex = 36;
            // 
            // progressBar1
            // 
            this.progressBar1.AutoSize = false;
            this.progressBar1.BackColor = System.Drawing.Color.FromArgb(87, 138, 255);
            this.progressBar1.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.progressBar1.DuiBackgroundRender.Radius = 1;
            this.progressBar1.DuiBackgroundRender.RenderBorders = true;
            this.progressBar1.ForeColors = new[] {
        System.Drawing.Color.FromArgb(89, 198, 255),
        System.Drawing.Color.FromArgb(108, 223, 253),
        System.Drawing.Color.FromArgb(134, 255, 251)};
            this.progressBar1.ForeColorsAngle = 360F;
            this.progressBar1.Location = new System.Drawing.Point(205, 318);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(310, 5);
            this.progressBar1.TabIndex = 37;
            this.progressBar1.Text = "50%";
            this.progressBar1.Value = 50;
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // frmScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CanResize = false;
            this.CaptionHeight = 4;
            this.CaptionShowMode = DSkin.TextShowModes.None;
            this.ClientSize = new System.Drawing.Size(720, 470);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.lblProgressMsg);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lbltechSupport);
            this.Controls.Add(this.lblAreaName);
            this.Controls.Add(this.lblPrjName);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = Properties.Resources.App;
            this.Name = "frmScreen";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShadowColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.frmScreen_Load);
            this.Shown += new System.EventHandler(this.frmScreen_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        # endregion
        private DSkin.Controls.DSkinLabel lblVersion;
        private DSkin.Controls.DSkinLabel lbltechSupport;
        private DSkin.Controls.DSkinLabel lblAreaName;
        private DSkin.Controls.DSkinLabel lblProgressMsg;
        private DSkin.Controls.DSkinLabel lblPrjName;
        private DSkin.Controls.DSkinLabel lblPhone;
        private DSkin.Controls.DSkinPictureBox picLogo;
        protected static string ProductCode = "C001";
        private DSkin.Controls.DSkinProgressBar progressBar1;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
	}
}
