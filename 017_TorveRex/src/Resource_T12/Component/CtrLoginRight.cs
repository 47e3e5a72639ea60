/*
 * A login side panel control that shows user info above a bottom strip holding two rounded panels:
 * a dedicated-agent panel with a QR icon, and a service-phone panel. setKF picks the layout: when
 * no agent name is given, the agent panel is hidden and the phone panel stretches over both slots.
 * Hovering the QR icon raises ShowKFQR and HideKFQR to subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Pro.Base;
namespace TorveRex.Resource_T12.Component
{
	public class CtrLoginRight : CtrHomeLoginBase
	{
		private DSkin.Controls.DSkinPanel pnlKF2;

		private DSkin.Controls.DSkinPanel pnlKF1;

		private DSkin.Controls.DSkinPictureBox picKF1;

		private DSkin.Controls.DSkinPictureBox picQR;

		private TalreNex.Controls.ContentLabel lblKFName;

		private TalreNex.Controls.ContentLabel contentLabel1;

		private TalreNex.Controls.ContentLabel lblServicePhone;

		private TalreNex.Controls.ContentLabel contentLabel3;

		private DSkin.Controls.DSkinPictureBox dSkinPictureBox1;

		public event EventHandler ShowKFQR;

		public event EventHandler HideKFQR;

		private IContainer components = null;
		public CtrLoginRight()
		{
			InitializeComponent();
		}

		public override void setButtonLocation()
		{
			// Each button sits 16px inside pnlUserInfo's right edge on its label's row, and the
			// label stops 5px before it; for a 60px button: X = 297 - 60 - 16 = 221, label width =
			// 221 - 10 - 5 = 206.
			btnChooseCompany.Location = new Point(pnlUserInfo.Width - btnChooseCompany.Width - 16, lblCompanyName.Location.Y);
			btnChoosePlatform.Location = new Point(pnlUserInfo.Width - btnChoosePlatform.Width - 16, lblAreaName.Location.Y);
			lblCompanyName.Width = btnChooseCompany.Location.X - lblCompanyName.Location.X - 5;
			lblAreaName.Width = btnChoosePlatform.Location.X - lblAreaName.Location.X - 5;
			picLoginVip.Visible = false;
			Application.DoEvents();
		}

		public override void setKF(CSInfo csinfo)
		{
			// The agent panel is shown only when an agent name is present.
			if (csinfo != null && csinfo != new CSInfo() && !string.IsNullOrEmpty(csinfo.OperatorName))
			{
				lblKFName.Text = csinfo.OperatorName;
				lblServicePhone.Text = csinfo.OperatorPhone;
				picQR.Image = TorveRex.Resource.Properties.T12.Resources.Wechat_1_T12;
				pnlKF1.Visible = true;
				pnlKF2.Size = pnlKF1.Size;
				pnlKF2.Location = new Point(200, 1);
			}
			else
			{
				pnlKF1.Visible = false;
				// Width runs from pnlKF1's left edge to pnlKF2's right edge; with designer values
				// 201 - 16 + 175 = 360, and a repeat call keeps 360.
				pnlKF2.Size = new Size(pnlKF2.Location.X - pnlKF1.Location.X + pnlKF2.Width, pnlKF2.Height);
				pnlKF2.Location = pnlKF1.Location;
			}
			// Processes pending window messages so the new layout paints before returning.
			Application.DoEvents();
		}
		private void PicQR_MouseEnter(object sender, EventArgs e)
		{
			this.ShowKFQR?.Invoke(sender, e);
		}

		private void PicQR_MouseLeave(object sender, EventArgs e)
		{
			this.HideKFQR?.Invoke(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// pnlUser (116 high, docked top) and pnlKF (74 high, docked bottom) fill the 190px control
		/// height.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.Resource_T12.Component.CtrLoginRight));
			this.pnlKF1 = new DSkin.Controls.DSkinPanel();
			this.picQR = new DSkin.Controls.DSkinPictureBox();
			this.lblKFName = new TalreNex.Controls.ContentLabel();
			this.contentLabel1 = new TalreNex.Controls.ContentLabel();
			this.picKF1 = new DSkin.Controls.DSkinPictureBox();
			this.pnlKF2 = new DSkin.Controls.DSkinPanel();
			this.lblServicePhone = new TalreNex.Controls.ContentLabel();
			this.contentLabel3 = new TalreNex.Controls.ContentLabel();
			this.dSkinPictureBox1 = new DSkin.Controls.DSkinPictureBox();
			this.pnlUser.SuspendLayout();
			this.pnlUserInfo.SuspendLayout();
			this.pnlHead.SuspendLayout();
			this.pnlKF.SuspendLayout();
			this.pnlKF1.SuspendLayout();
			this.pnlKF2.SuspendLayout();
			this.SuspendLayout();
			this.pnlUser.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlUser.Size = new System.Drawing.Size(392, 116);
			this.pnlUserInfo.Location = new System.Drawing.Point(95, 0);
			this.pnlUserInfo.Size = new System.Drawing.Size(297, 116);
			this.pnlHead.Size = new System.Drawing.Size(95, 116);
			this.picHead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
			this.picHead.DuiBackgroundRender.Radius = 70;
			this.picHead.DuiBackgroundRender.RenderBorders = true;
			this.picHead.Location = new System.Drawing.Point(16, 17);
			this.picHead.Size = new System.Drawing.Size(78, 78);
			this.pnlKF.Controls.Add(this.pnlKF2);
			this.pnlKF.Controls.Add(this.pnlKF1);
			this.pnlKF.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlKF.Location = new System.Drawing.Point(0, 116);
			this.pnlKF.Size = new System.Drawing.Size(392, 74);
			this.btnChooseCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnChooseCompany.Location = new System.Drawing.Point(-4807, 48);
			this.btnChoosePlatform.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnChoosePlatform.Location = new System.Drawing.Point(-4807, 74);
			this.picLoginVip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.picLoginVip.Location = new System.Drawing.Point(68, 19);
			this.lblAreaName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblAreaName.Location = new System.Drawing.Point(10, 74);
			this.lblAreaName.Size = new System.Drawing.Size(0, 21);
			this.lblCompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblCompanyName.Location = new System.Drawing.Point(10, 48);
			this.lblCompanyName.Size = new System.Drawing.Size(0, 21);
			this.lblUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.lblUserName.Location = new System.Drawing.Point(10, 19);
			this.pnlKF1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pnlKF1.BackColor = System.Drawing.Color.FromArgb(246, 247, 252);
			this.pnlKF1.Controls.Add(this.picQR);
			this.pnlKF1.Controls.Add(this.lblKFName);
			this.pnlKF1.Controls.Add(this.contentLabel1);
			this.pnlKF1.Controls.Add(this.picKF1);
			this.pnlKF1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(246, 247, 252);
			this.pnlKF1.DuiBackgroundRender.Radius = 12;
			this.pnlKF1.DuiBackgroundRender.RenderBorders = true;
			this.pnlKF1.Location = new System.Drawing.Point(16, 1);
			this.pnlKF1.Name = "pnlKF1";
			this.pnlKF1.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlKF1.RightBottom")));
			this.pnlKF1.Size = new System.Drawing.Size(175, 64);
			this.pnlKF1.TabIndex = 0;
			this.pnlKF1.Text = "dSkinPanel1";
			this.picQR.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.picQR.BackgroundImage = TorveRex.Resource.Properties.T12.Resources.Wechat_0_T12;
			this.picQR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picQR.Cursor = System.Windows.Forms.Cursors.Default;
			this.picQR.Image = null;
			this.picQR.Images = null;
			this.picQR.Location = new System.Drawing.Point(146, 38);
			this.picQR.Name = "picQR";
			this.picQR.Size = new System.Drawing.Size(20, 20);
			this.picQR.TabIndex = 3;
			this.picQR.Text = "dSkinPictureBox1";
			this.picQR.MouseEnter += new System.EventHandler(this.PicQR_MouseEnter);
			this.picQR.MouseLeave += new System.EventHandler(this.PicQR_MouseLeave);
			this.lblKFName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblKFName.AutoEllipsis = true;
			this.lblKFName.AutoSize = false;
			this.lblKFName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblKFName.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.lblKFName.Location = new System.Drawing.Point(63, 38);
			this.lblKFName.Margin = new System.Windows.Forms.Padding(0);
			this.lblKFName.Name = "lblKFName";
			this.lblKFName.Size = new System.Drawing.Size(81, 21);
			this.lblKFName.TabIndex = 2;
			this.lblKFName.Text = "暂无";
			this.lblKFName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblKFName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.contentLabel1.AutoEllipsis = true;
			this.contentLabel1.AutoSize = false;
			this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.contentLabel1.Location = new System.Drawing.Point(63, 11);
			this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
			this.contentLabel1.Name = "contentLabel1";
			this.contentLabel1.Size = new System.Drawing.Size(63, 21);
			this.contentLabel1.TabIndex = 1;
			this.contentLabel1.Text = "专属客服";
			this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.picKF1.BackgroundImage = TorveRex.Resource.Properties.T12.Resources.Icon_KF_T12;
			this.picKF1.Image = null;
			this.picKF1.Images = null;
			this.picKF1.Location = new System.Drawing.Point(3, 7);
			this.picKF1.Name = "picKF1";
			this.picKF1.Size = new System.Drawing.Size(54, 56);
			this.picKF1.TabIndex = 0;
			this.picKF1.Text = "dSkinPictureBox1";
			this.pnlKF2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pnlKF2.BackColor = System.Drawing.Color.FromArgb(246, 247, 252);
			this.pnlKF2.Controls.Add(this.lblServicePhone);
			this.pnlKF2.Controls.Add(this.contentLabel3);
			this.pnlKF2.Controls.Add(this.dSkinPictureBox1);
			this.pnlKF2.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(246, 247, 252);
			this.pnlKF2.DuiBackgroundRender.Radius = 12;
			this.pnlKF2.DuiBackgroundRender.RenderBorders = true;
			this.pnlKF2.Location = new System.Drawing.Point(201, 1);
			this.pnlKF2.Name = "pnlKF2";
			this.pnlKF2.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlKF2.RightBottom")));
			this.pnlKF2.Size = new System.Drawing.Size(175, 64);
			this.pnlKF2.TabIndex = 0;
			this.pnlKF2.Text = "dSkinPanel1";
			this.lblServicePhone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblServicePhone.AutoEllipsis = true;
			this.lblServicePhone.AutoSize = false;
			this.lblServicePhone.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblServicePhone.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.lblServicePhone.Location = new System.Drawing.Point(61, 36);
			this.lblServicePhone.Margin = new System.Windows.Forms.Padding(0);
			this.lblServicePhone.Name = "lblServicePhone";
			this.lblServicePhone.Size = new System.Drawing.Size(112, 21);
			this.lblServicePhone.TabIndex = 5;
			this.lblServicePhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblServicePhone.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.contentLabel3.AutoEllipsis = true;
			this.contentLabel3.AutoSize = false;
			this.contentLabel3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.contentLabel3.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.contentLabel3.Location = new System.Drawing.Point(61, 8);
			this.contentLabel3.Margin = new System.Windows.Forms.Padding(0);
			this.contentLabel3.Name = "contentLabel3";
			this.contentLabel3.Size = new System.Drawing.Size(104, 21);
			this.contentLabel3.TabIndex = 4;
			this.contentLabel3.Text = "客服热线";
			this.contentLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.contentLabel3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.dSkinPictureBox1.BackgroundImage = TorveRex.Resource.Properties.T12.Resources.Icon_Phone_T12;
			this.dSkinPictureBox1.Image = null;
			this.dSkinPictureBox1.Images = null;
			this.dSkinPictureBox1.Location = new System.Drawing.Point(3, 5);
			this.dSkinPictureBox1.Name = "dSkinPictureBox1";
			this.dSkinPictureBox1.Size = new System.Drawing.Size(54, 56);
			this.dSkinPictureBox1.TabIndex = 3;
			this.dSkinPictureBox1.Text = "dSkinPictureBox1";
			base.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = TorveRex.Resource.Properties.T12.Resources.UserBkg_T12;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			base.Name = "CtrLoginRight";
			this.Size = new System.Drawing.Size(392, 190);
			this.pnlUser.ResumeLayout(false);
			this.pnlUserInfo.ResumeLayout(false);
			this.pnlUserInfo.PerformLayout();
			this.pnlHead.ResumeLayout(false);
			this.pnlKF.ResumeLayout(false);
			this.pnlKF1.ResumeLayout(false);
			this.pnlKF2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
