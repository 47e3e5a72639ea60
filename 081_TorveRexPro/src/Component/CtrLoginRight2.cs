/*
 * Shows a login strip that switches between a sign-in prompt and a signed-in user panel, based on
 * the global user state. InitLogin is the entry point: it moves itself onto the UI thread, picks
 * head images and colours from the theme setting, then shows one of two panels inside pnlRight and
 * sizes pnlRight to that panel's width. For a logged-in user it fills the name and membership
 * labels, may download an avatar, and starts one-minute timers inherited from CtrLoginBase. The
 * two clickable labels hand off to base-class forms for login and membership purchase.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Net;
using System.Windows.Forms;
using l2vD8Fitdl8qSVEp19;
using EntityPro = TorveRex.Bizlogic.EntityPro;

namespace TorveRex.Pro.Component
{
	public class CtrLoginRight2 : CtrLoginBase
	{
		private IContainer components = null;

		private DSkinPanel pnlLblLogin;

		private ContentLabel lblLogin2;

		private ContentLabel lblLogin1;

		private DSkinPanel pnlLoginInfo;

		private DSkinPictureBox picVip;

		private DSkinLabel lblUserName;

		private DSkinPanel pnlLoginInfoBottom;

		private ContentLabel lblBuyVip;

		private ContentLabel contentLabel1;

		private ContentLabel lblVipInfo;

		private ContentLabel contentLabel2;

		public CtrLoginRight2()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Callable from any thread: off the UI thread it re-enters through Invoke and
		/// InvokeInitLogin, so every control change below runs on the UI thread.
		/// </summary>
		public override void InitLogin()
		{
			if (base.InvokeRequired)
			{
				MethodInvoker method = new MethodInvoker(InvokeInitLogin);
				Invoke(method);
				return;
			}
			pnlCompany.Visible = false;
			pnlHead.Visible = true;
			// Centres the head picture vertically; for example, a 60-pixel panel with a 50-pixel
			// picture gives y = 5.
			picHead.Location = new Point(0, (pnlHead.Height - picHead.Height) / 2);
			string themeType = BasicDB.Instance.ThemeType;
			// For one theme value the defaults from InitializeComponent are kept. A second value
			// loads a themed head image with no border or rounding. Any other value uses the
			// default head picture and white text for the two links.
			if (themeType != mEqmoE9UxRmX9ogcto.qZdWvqGMnV(234))
			{
				if (themeType == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(44366))
				{
					picHead.BackgroundImage = TBContext.GetThemeResource(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(91238), "");
					picHead.DuiBackgroundRender.BorderWidth = 0;
					picHead.DuiBackgroundRender.Radius = 0;
					picHead.DuiBackgroundRender.RenderBorders = false;
					picHead.BackgroundImageLayout = ImageLayout.Center;
				}
				else
				{
					picHead.BackgroundImage = Resources.defaultHead;
					lblLogin2.ForeColor = Color.White;
					lblBuyVip.ForeColor = Color.White;
				}
			}
			// Everything is hidden first so that only the panel chosen for the current login state
			// ends up visible.
			pnlVIP.Visible = false;
			pnlLogin.Visible = false;
			pnlRight.Visible = true;
			splitline.Visible = false;
			pnlLblLogin.Visible = false;
			pnlLoginInfo.Visible = false;
			if (!EntityPro.AdvanceTBGlobalInfo.gUser.IsLogin)
			{
				pnlLblLogin.Visible = true;
				// The logged-out branch stops the logout timer and sizes pnlRight to the 110-pixel
				// prompt panel.
				timerLogout.Stop();
				timerLogout.Enabled = false;
				pnlRight.Width = pnlLblLogin.Width;
			}
			else
			{
				pnlRight.Width = pnlLoginInfo.Width;
				pnlLoginInfo.Visible = true;
				EntityPro.TBTool_User gUser = EntityPro.AdvanceTBGlobalInfo.gUser;
				if (gUser.IsVip)
				{
					// Members get an 80-pixel name limit, matching the width of the VIP badge
					// docked beside the name. Non-members get 130 pixels.
					lblUserName.MaximumSize = new Size(80, 23);
					picVip.Visible = true;
					lblVipInfo.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93250) + gUser.ExpireDate.ToString(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(44478)) + mEqmoE9UxRmX9ogcto.qZdWvqGMnV(44502);
					lblVipInfo.Refresh();
					lblUserName.TextAlign = ContentAlignment.MiddleLeft;
					lblVipInfo.TextAlign = ContentAlignment.MiddleLeft;
					lblBuyVip.Visible = false;
					if (BasicDB.Instance.IfLightPro)
					{
						try
						{
							// Downloads the avatar synchronously on the UI thread. The round
							// border is applied before the image is decoded, and any exception is
							// swallowed, so the earlier head image stays in place.
							using (Stream stream = WebRequest.Create(gUser.HeadPicUrl).GetResponse().GetResponseStream())
							{
								picHead.BackgroundImageLayout = ImageLayout.Stretch;
								picHead.DuiBackgroundRender.Radius = picHead.Height - 1;
								picHead.DuiBackgroundRender.BorderColor = Color.White;
								picHead.DuiBackgroundRender.RenderBorders = true;
								using (Image image = Image.FromStream(stream))
								{
									// Copying into a new Bitmap lets the decoded image and its
									// stream be disposed while the picture keeps a usable image.
									picHead.BackgroundImage = new Bitmap(image);
								}
							}
						}
						catch
						{
						}
					}
				}
				else
				{
					lblUserName.MaximumSize = new Size(130, 23);
					picVip.Visible = false;
					lblVipInfo.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93258);
					lblVipInfo.Refresh();
					lblUserName.TextAlign = ContentAlignment.MiddleLeft;
					lblVipInfo.TextAlign = ContentAlignment.MiddleRight;
					lblBuyVip.Visible = true;
				}
				// Falls back to the phone number when the user name is null or empty.
				lblUserName.Text = (string.IsNullOrEmpty(gUser.UserName) ? gUser.Phone : gUser.UserName);
				dSkinToolTip1.SetToolTip(lblUserName, gUser.UserName);
				lblVipInfo.AutoSize = true;
				lblUserName.AutoSize = true;
				lblUserName.Refresh();
				if (BasicDB.Instance.IfLightPro)
				{
					pnlRight.Visible = false;
				}
				// Checking Enabled first stops repeated InitLogin calls from restarting a running
				// timer. Both timers tick every 60000 ms, that is, once a minute.
				if (BasicDB.Instance.NeedCheckLogin && !timerLogout.Enabled)
				{
					timerLogout.Enabled = true;
					timerLogout.Interval = 60000;
					timerLogout.Start();
				}
				if (EntityPro.AdvanceTBGlobalInfo.gUser.IsVip && !timerVip.Enabled)
				{
					timerVip.Enabled = true;
					timerVip.Interval = 60000;
					timerVip.Start();
				}
			}
		}

		private void LblLogin2_Click(object sender, EventArgs e)
		{
			ShowLoginForm();
		}

		private void LblBuyVip_Click(object sender, EventArgs e)
		{
			ShowVipForm(EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrLoginRight2));
			pnlLblLogin = new DSkinPanel();
			contentLabel2 = new ContentLabel();
			lblLogin2 = new ContentLabel();
			lblLogin1 = new ContentLabel();
			pnlLoginInfo = new DSkinPanel();
			picVip = new DSkinPictureBox();
			lblUserName = new DSkinLabel();
			pnlLoginInfoBottom = new DSkinPanel();
			lblBuyVip = new ContentLabel();
			contentLabel1 = new ContentLabel();
			lblVipInfo = new ContentLabel();
			pnlLoginTop.SuspendLayout();
			pnlHead.SuspendLayout();
			pnlVIP.SuspendLayout();
			pnlCompany.SuspendLayout();
			pnlRight.SuspendLayout();
			pnlLblLogin.SuspendLayout();
			pnlLoginInfo.SuspendLayout();
			pnlLoginInfoBottom.SuspendLayout();
			SuspendLayout();
			pnlLoginTop.RightBottom = null;
			pnlLoginTop.Size = new Size(428, 60);
			pnlHead.Borders.AllColor = Color.Transparent;
			pnlHead.Borders.BottomColor = Color.Transparent;
			pnlHead.Borders.LeftColor = Color.Transparent;
			pnlHead.Borders.RightColor = Color.Transparent;
			pnlHead.Borders.TopColor = Color.Transparent;
			pnlHead.DuiBackgroundRender.BorderColor = Color.Maroon;
			pnlHead.Location = new Point(80, 0);
			pnlHead.Padding = new Padding(5);
			pnlHead.RightBottom = null;
			pnlHead.Size = new Size(60, 60);
			pnlHead.Visible = false;
			pnlVIP.DuiBackgroundRender.BorderColor = Color.Maroon;
			pnlVIP.Location = new Point(140, 0);
			pnlVIP.RightBottom = null;
			pnlVIP.Size = new Size(17, 60);
			splitline.Location = new Point(428, 0);
			splitline.Size = new Size(10, 60);
			splitline.Visible = false;
			picJctVip.Location = new Point(22, 476);
			picBxtVip.Location = new Point(46, -257);
			picTbfwVip.Location = new Point(-2, -257);
			picHead.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
			picHead.BackgroundImage = Resources.login_user_2;
			picHead.BackgroundImageLayout = ImageLayout.Zoom;
			picHead.Borders.AllColor = Color.Transparent;
			picHead.Borders.BottomColor = Color.Transparent;
			picHead.Borders.LeftColor = Color.Transparent;
			picHead.Borders.RightColor = Color.Transparent;
			picHead.Borders.TopColor = Color.Transparent;
			picHead.Dock = DockStyle.Fill;
			picHead.DuiBackgroundRender.BorderColor = Color.FromArgb(27, 87, 224);
			picHead.DuiBackgroundRender.Radius = 50;
			picHead.DuiBackgroundRender.RenderBorders = true;
			picHead.Location = new Point(5, 5);
			picHead.Size = new Size(50, 50);
			pnlLogin.BackgroundImage = null;
			pnlLogin.DuiBackgroundRender.BorderColor = Color.Transparent;
			pnlLogin.DuiBackgroundRender.Radius = 17;
			pnlLogin.Location = new Point(157, 0);
			pnlLogin.RightBottom = null;
			pnlLogin.Size = new Size(16, 60);
			pnlCompany.Location = new Point(-77, 0);
			pnlCompany.RightBottom = null;
			pnlCompany.Size = new Size(157, 60);
			lblCompany.Size = new Size(147, 60);
			pnlRight.Controls.Add(pnlLoginInfo);
			pnlRight.Controls.Add(pnlLblLogin);
			pnlRight.Location = new Point(173, 0);
			pnlRight.Size = new Size(253, 60);
			pnlLblLogin.BackColor = Color.Transparent;
			pnlLblLogin.Controls.Add(contentLabel2);
			pnlLblLogin.Controls.Add(lblLogin2);
			pnlLblLogin.Controls.Add(lblLogin1);
			pnlLblLogin.Dock = DockStyle.Left;
			pnlLblLogin.Location = new Point(0, 0);
			pnlLblLogin.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93048);
			pnlLblLogin.RightBottom = (Image)resources.GetObject(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93074));
			pnlLblLogin.Size = new Size(110, 60);
			pnlLblLogin.TabIndex = 0;
			pnlLblLogin.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(462);
			contentLabel2.AutoEllipsis = true;
			contentLabel2.AutoSize = false;
			contentLabel2.Borders.AllColor = Color.Transparent;
			contentLabel2.Borders.BottomColor = Color.Transparent;
			contentLabel2.Borders.LeftColor = Color.Transparent;
			contentLabel2.Borders.RightColor = Color.Transparent;
			contentLabel2.Borders.TopColor = Color.Transparent;
			contentLabel2.Dock = DockStyle.Left;
			contentLabel2.DuiBackgroundRender.BorderColor = Color.Maroon;
			contentLabel2.Font = new Font(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			contentLabel2.ForeColor = Color.Black;
			contentLabel2.Location = new Point(54, 0);
			contentLabel2.Margin = new Padding(0);
			contentLabel2.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(34972);
			contentLabel2.Size = new Size(29, 60);
			contentLabel2.SudokuPartitionWidth = new Padding(0);
			contentLabel2.TabIndex = 2;
			contentLabel2.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8528);
			contentLabel2.TextAlign = ContentAlignment.MiddleLeft;
			contentLabel2.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			lblLogin2.AutoEllipsis = true;
			lblLogin2.AutoSize = false;
			lblLogin2.Borders.AllColor = Color.Transparent;
			lblLogin2.Borders.BottomColor = Color.Transparent;
			lblLogin2.Borders.LeftColor = Color.Transparent;
			lblLogin2.Borders.RightColor = Color.Transparent;
			lblLogin2.Borders.TopColor = Color.Transparent;
			lblLogin2.Cursor = Cursors.Hand;
			lblLogin2.Dock = DockStyle.Left;
			lblLogin2.DuiBackgroundRender.BorderColor = Color.Maroon;
			lblLogin2.Font = new Font(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblLogin2.ForeColor = Color.FromArgb(46, 108, 249);
			lblLogin2.Location = new Point(20, 0);
			lblLogin2.Margin = new Padding(0);
			lblLogin2.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93124);
			lblLogin2.Size = new Size(34, 60);
			lblLogin2.SudokuPartitionWidth = new Padding(0);
			lblLogin2.TabIndex = 1;
			lblLogin2.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93146);
			lblLogin2.TextAlign = ContentAlignment.MiddleLeft;
			lblLogin2.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			lblLogin2.Click += new EventHandler(LblLogin2_Click);
			lblLogin1.AutoEllipsis = true;
			lblLogin1.AutoSize = false;
			lblLogin1.Borders.AllColor = Color.Transparent;
			lblLogin1.Borders.BottomColor = Color.Transparent;
			lblLogin1.Borders.LeftColor = Color.Transparent;
			lblLogin1.Borders.RightColor = Color.Transparent;
			lblLogin1.Borders.TopColor = Color.Transparent;
			lblLogin1.Dock = DockStyle.Left;
			lblLogin1.DuiBackgroundRender.BorderColor = Color.Maroon;
			lblLogin1.Font = new Font(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblLogin1.ForeColor = Color.Black;
			lblLogin1.Location = new Point(0, 0);
			lblLogin1.Margin = new Padding(0);
			lblLogin1.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93154);
			lblLogin1.Size = new Size(20, 60);
			lblLogin1.SudokuPartitionWidth = new Padding(0);
			lblLogin1.TabIndex = 0;
			lblLogin1.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93176);
			lblLogin1.TextAlign = ContentAlignment.MiddleRight;
			lblLogin1.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			pnlLoginInfo.BackColor = Color.Transparent;
			pnlLoginInfo.Controls.Add(picVip);
			pnlLoginInfo.Controls.Add(lblUserName);
			pnlLoginInfo.Controls.Add(pnlLoginInfoBottom);
			pnlLoginInfo.Dock = DockStyle.Left;
			pnlLoginInfo.DuiBackgroundRender.BorderColor = Color.Maroon;
			pnlLoginInfo.Location = new Point(110, 0);
			pnlLoginInfo.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(43894);
			pnlLoginInfo.Padding = new Padding(0, 10, 0, 0);
			pnlLoginInfo.RightBottom = (Image)resources.GetObject(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(43922));
			pnlLoginInfo.Size = new Size(172, 60);
			pnlLoginInfo.TabIndex = 1;
			pnlLoginInfo.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(462);
			picVip.BackgroundImage = Resources.login_Vip;
			picVip.BackgroundImageLayout = ImageLayout.Center;
			picVip.Borders.AllColor = Color.Transparent;
			picVip.Borders.BottomColor = Color.Transparent;
			picVip.Borders.LeftColor = Color.Transparent;
			picVip.Borders.RightColor = Color.Transparent;
			picVip.Borders.TopColor = Color.Transparent;
			picVip.Dock = DockStyle.Left;
			picVip.DuiBackgroundRender.BorderColor = Color.Maroon;
			picVip.Image = null;
			picVip.Images = null;
			picVip.Location = new Point(48, 10);
			picVip.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(22400);
			picVip.Size = new Size(80, 23);
			picVip.TabIndex = 2;
			picVip.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5156);
			lblUserName.AutoEllipsis = true;
			lblUserName.Borders.AllColor = Color.Transparent;
			lblUserName.Borders.BottomColor = Color.Transparent;
			lblUserName.Borders.LeftColor = Color.Transparent;
			lblUserName.Borders.RightColor = Color.Transparent;
			lblUserName.Borders.TopColor = Color.Transparent;
			lblUserName.Dock = DockStyle.Left;
			lblUserName.DuiBackgroundRender.BorderColor = Color.Maroon;
			lblUserName.Font = new Font(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblUserName.ForeColor = Color.Black;
			lblUserName.Location = new Point(0, 10);
			lblUserName.Margin = new Padding(0);
			lblUserName.MaximumSize = new Size(80, 0);
			lblUserName.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(91770);
			lblUserName.Size = new Size(48, 23);
			lblUserName.TabIndex = 1;
			lblUserName.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93208);
			lblUserName.TextAlign = ContentAlignment.MiddleRight;
			lblUserName.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			pnlLoginInfoBottom.BackColor = Color.Transparent;
			pnlLoginInfoBottom.Controls.Add(lblBuyVip);
			pnlLoginInfoBottom.Controls.Add(contentLabel1);
			pnlLoginInfoBottom.Controls.Add(lblVipInfo);
			pnlLoginInfoBottom.Dock = DockStyle.Bottom;
			pnlLoginInfoBottom.DuiBackgroundRender.BorderColor = Color.Maroon;
			pnlLoginInfoBottom.Location = new Point(0, 33);
			pnlLoginInfoBottom.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93266);
			pnlLoginInfoBottom.RightBottom = (Image)resources.GetObject(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93306));
			pnlLoginInfoBottom.Size = new Size(172, 27);
			pnlLoginInfoBottom.TabIndex = 0;
			pnlLoginInfoBottom.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(462);
			lblBuyVip.AutoEllipsis = true;
			lblBuyVip.AutoSize = false;
			lblBuyVip.Borders.AllColor = Color.Transparent;
			lblBuyVip.Borders.BottomColor = Color.Transparent;
			lblBuyVip.Borders.LeftColor = Color.Transparent;
			lblBuyVip.Borders.RightColor = Color.Transparent;
			lblBuyVip.Borders.TopColor = Color.Transparent;
			lblBuyVip.Cursor = Cursors.Hand;
			lblBuyVip.Dock = DockStyle.Left;
			lblBuyVip.DuiBackgroundRender.BorderColor = Color.Maroon;
			lblBuyVip.Font = new Font(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblBuyVip.ForeColor = Color.FromArgb(46, 108, 249);
			lblBuyVip.Location = new Point(34, 0);
			lblBuyVip.Margin = new Padding(0);
			lblBuyVip.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(74898);
			lblBuyVip.Size = new Size(63, 27);
			lblBuyVip.SudokuPartitionWidth = new Padding(0);
			lblBuyVip.TabIndex = 2;
			lblBuyVip.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93370);
			lblBuyVip.TextAlign = ContentAlignment.MiddleLeft;
			lblBuyVip.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			lblBuyVip.Click += new EventHandler(LblBuyVip_Click);
			contentLabel1.AutoEllipsis = true;
			contentLabel1.AutoSize = false;
			contentLabel1.Font = new Font(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			contentLabel1.ForeColor = Color.FromArgb(92, 92, 92);
			contentLabel1.Location = new Point(52, 14);
			contentLabel1.Margin = new Padding(0);
			contentLabel1.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6940);
			contentLabel1.Size = new Size(2, 19);
			contentLabel1.TabIndex = 1;
			contentLabel1.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6940);
			contentLabel1.TextAlign = ContentAlignment.MiddleLeft;
			contentLabel1.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			lblVipInfo.AutoEllipsis = true;
			lblVipInfo.AutoSize = false;
			lblVipInfo.Borders.AllColor = Color.Transparent;
			lblVipInfo.Borders.BottomColor = Color.Transparent;
			lblVipInfo.Borders.LeftColor = Color.Transparent;
			lblVipInfo.Borders.RightColor = Color.Transparent;
			lblVipInfo.Borders.TopColor = Color.Transparent;
			lblVipInfo.Dock = DockStyle.Left;
			lblVipInfo.DuiBackgroundRender.BorderColor = Color.Maroon;
			lblVipInfo.Font = new Font(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblVipInfo.ForeColor = Color.FromArgb(92, 92, 92);
			lblVipInfo.Location = new Point(0, 0);
			lblVipInfo.Margin = new Padding(0);
			lblVipInfo.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93382);
			lblVipInfo.Size = new Size(34, 27);
			lblVipInfo.TabIndex = 0;
			lblVipInfo.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93258);
			lblVipInfo.TextAlign = ContentAlignment.MiddleRight;
			lblVipInfo.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			base.AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.Transparent;
			base.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(93406);
			base.Size = new Size(438, 60);
			pnlLoginTop.ResumeLayout(false);
			pnlHead.ResumeLayout(false);
			pnlVIP.ResumeLayout(false);
			pnlCompany.ResumeLayout(false);
			pnlRight.ResumeLayout(false);
			pnlLblLogin.ResumeLayout(false);
			pnlLoginInfo.ResumeLayout(false);
			pnlLoginInfo.PerformLayout();
			pnlLoginInfoBottom.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Parameterless wrapper so InitLogin can be passed as a MethodInvoker.
		/// </summary>
		private void InvokeInitLogin()
		{
			InitLogin();
		}
	}
}
