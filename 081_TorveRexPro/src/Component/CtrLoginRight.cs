/*
 * Builds the right-hand part of a header bar from the global user. Signed-out users see only a
 * login panel. Signed-in users get a VIP icon and either a company-name panel or a round avatar
 * downloaded from their picture URL. InitLogin may be called from any thread; it re-dispatches
 * itself to the UI thread through InvokeInitLogin, then starts one-minute timers as the settings
 * require.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DSkin;
using DSkin.Controls;
using DSkin.Core;
using AlvorioControl;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Pro.Properties;
namespace TorveRex.Pro.Component
{
	public class CtrLoginRight : CtrLoginBase
	{
		private IContainer components;
		public CtrLoginRight()
		{
			this.InitializeComponent();
		}
		public override void InitLogin()
		{
			if (base.InvokeRequired)
			{
				// Re-enters InitLogin on the UI thread, where InvokeRequired is false, and returns
				// so the body runs only once.
				base.Invoke(new MethodInvoker(this.InvokeInitLogin));
				return;
			}
			this.pnlCompany.Visible = false;
			if (!AdvanceTBGlobalInfo.gUser.IsLogin)
			{
				this.pnlVIP.Visible = false;
				this.pnlHead.Visible = false;
				this.pnlLogin.Visible = true;
				this.timerLogout.Stop();
				this.timerLogout.Enabled = false;
				return;
			}
			TBTool_User gUser = AdvanceTBGlobalInfo.gUser;
			int num = 1;
			this.pnlHead.Visible = true;
			this.pnlVIP.Visible = false;
			this.pnlLogin.Visible = false;
			this.picTbfwVip.Image = (gUser.IsVip ? Resources.vip_home_V : Resources.vip_home);
			this.dSkinToolTip1.SetToolTip(this.picTbfwVip, BasicDB.Instance.VipName);
			this.pnlVIP.Visible = false;
			// With num fixed at 1, an icon 24 wide at x 0 gives 1*(24+10)-6+0*2 = 28.
			this.pnlVIP.Width = num * (this.picTbfwVip.Width + 10) - 6 + this.picTbfwVip.Location.X * 2;
			if (gUser.LoginType.ToLower() == "company")
			{
				this.pnlCompany.Visible = true;
				// The company panel fills the control's width minus the VIP panel width, from the
				// left edge.
				this.pnlCompany.Size = new Size(base.Width - this.pnlVIP.Width, base.Height);
				this.pnlCompany.Location = new Point(0, 0);
				this.lblCompany.TextAlign = ContentAlignment.MiddleRight;
				this.lblCompany.Text = gUser.CompanyName;
				this.dSkinToolTip1.SetToolTip(this.lblCompany, gUser.CertDanweiName);
				this.pnlHead.Visible = false;
				this.pnlLogin.Visible = false;
			}
			else
			{
				try
				{
					// The download blocks the UI thread; any failure, such as a bad URL, a network
					// error or non-image data, falls back to the bundled default head.
					using (Stream responseStream = WebRequest.Create(gUser.HeadPicUrl).GetResponse().GetResponseStream())
					{
						using (Image image = Image.FromStream(responseStream))
						{
							// Copying into a new Bitmap keeps the picture valid after the stream
							// and the source image are disposed.
							this.picHead.Image = new Bitmap(image);
						}
					}
				}
				catch
				{
					this.picHead.Image = Resources.userhead;
				}
				// A radius equal to the height draws the avatar as a circle.
				this.picHead.DuiBackgroundRender.Radius = this.picHead.Height;
				string text = (string.IsNullOrEmpty(gUser.UserName) ? gUser.Phone : gUser.UserName);
				this.dSkinToolTip1.SetToolTip(this.picHead, text);
			}
			// The Enabled check keeps repeated calls from restarting a running timer.
			if (BasicDB.Instance.NeedCheckLogin && !this.timerLogout.Enabled)
			{
				this.timerLogout.Enabled = true;
				this.timerLogout.Interval = 60000;
				this.timerLogout.Start();
			}
			if (AdvanceTBGlobalInfo.gUser.IsVip && !this.timerVip.Enabled)
			{
				this.timerVip.Enabled = true;
				this.timerVip.Interval = 60000;
				this.timerVip.Start();
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Layout is suspended so all size and position changes apply in one pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlLoginTop.SuspendLayout();
			this.pnlHead.SuspendLayout();
			this.pnlVIP.SuspendLayout();
			this.pnlCompany.SuspendLayout();
			base.SuspendLayout();
			this.pnlLoginTop.RightBottom = null;
			this.pnlLoginTop.Size = new Size(250, 56);
			this.pnlHead.Location = new Point(32, 0);
			this.pnlHead.RightBottom = null;
			this.pnlHead.Size = new Size(76, 56);
			this.pnlVIP.Location = new Point(108, 0);
			this.pnlVIP.RightBottom = null;
			this.pnlVIP.Size = new Size(64, 56);
			this.splitline.Location = new Point(240, 0);
			this.splitline.Size = new Size(10, 56);
			this.splitline.Visible = false;
			this.picJctVip.Location = new Point(24, 21);
			this.picBxtVip.Location = new Point(48, 20);
			this.picTbfwVip.Location = new Point(0, 20);
			this.picHead.DuiBackgroundRender.BorderColor = Color.FromArgb(27, 87, 224);
			this.picHead.DuiBackgroundRender.Radius = 18;
			this.picHead.DuiBackgroundRender.RenderBorders = true;
			this.picHead.Location = new Point(16, 5);
			this.picHead.Size = new Size(46, 46);
			this.pnlLogin.BackgroundImage = Resources.login_user;
			this.pnlLogin.DuiBackgroundRender.BorderColor = Color.Transparent;
			this.pnlLogin.DuiBackgroundRender.Radius = 17;
			this.pnlLogin.Location = new Point(172, 0);
			this.pnlLogin.RightBottom = null;
			this.pnlLogin.Size = new Size(76, 56);
			this.pnlCompany.Location = new Point(-125, 0);
			this.pnlCompany.RightBottom = null;
			this.pnlCompany.Size = new Size(157, 56);
			this.lblCompany.Size = new Size(147, 56);
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Transparent;
			base.Name = "CtrLoginRight";
			base.Size = new Size(250, 56);
			this.pnlLoginTop.ResumeLayout(false);
			this.pnlHead.ResumeLayout(false);
			this.pnlVIP.ResumeLayout(false);
			this.pnlCompany.ResumeLayout(false);
			base.ResumeLayout(false);
		}
		private void InvokeInitLogin()
		{
			this.InitLogin();
		}
	}
}
