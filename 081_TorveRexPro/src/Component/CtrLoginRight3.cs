/*
 * A login-status strip for a top bar that shows either a prompt to log in or the certificate unit
 * name held in the global user object. InitLogin moves itself onto the UI thread, applies
 * head-image and label colours for the current theme code, and picks which panel to show. It then
 * sizes the right panel to fit that panel. Clicking the head picture or the login label runs
 * DoReadLock, which opens a CA dialog, copies the certificate unit name and serial into the global
 * user, and calls InitLogin again to redraw. InitLogin also starts one-minute logout and VIP
 * timers, but only if they are not already running.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;
using TorveRex.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
	public class CtrLoginRight3 : CtrLoginBase
	{
		private IContainer components;

		private DSkinPanel pnlLblLogin;

		private ContentLabel contentLabel2;

		private ContentLabel lblLogin2;

		private ContentLabel lblLogin1;

		private ContentLabel lblLockName;

		public CtrLoginRight3()
		{
			InitializeComponent();
		}

		/// <summary>
		/// When called from a worker thread, it re-enters itself through a blocking Invoke, so
		/// every control change happens on the UI thread.
		/// </summary>
		public override void InitLogin()
		{
			if (base.InvokeRequired)
			{
				MethodInvoker method = delegate
				{
					InitLogin();
				};
				Invoke(method);
			}
			else
			{
				pnlCompany.Visible = false;
				pnlHead.Visible = true;
				// This centres the picture vertically. With the designer sizes (panel 60 high,
				// picture 50 high), y works out to 5.
				picHead.Location = new Point(0, (pnlHead.Height - picHead.Height) / 2);
				string themeType = BasicDB.Instance.ThemeType;
				// Theme codes not listed here keep the image, layout and colours set in
				// InitializeComponent.
				switch (themeType)
				{
				case "10":
				case "31":
				case "4":
					picHead.BackgroundImage = TBContext.GetThemeResource("login-user-head-blue.png", "");
					picHead.DuiBackgroundRender.BorderWidth = 0;
					picHead.DuiBackgroundRender.Radius = 0;
					picHead.DuiBackgroundRender.RenderBorders = false;
					picHead.BackgroundImageLayout = ImageLayout.Stretch;
					// A chained assignment, so lblLogin1 and contentLabel2 both become white.
					Color color4 = (lblLogin1.ForeColor = Color.White);
					contentLabel2.ForeColor = color4;
					Color color5 = (lblLockName.ForeColor = Color.FromArgb(182, 163, 141));
					lblLogin2.ForeColor = color5;
					break;
				case "5":
					picHead.BackgroundImage = TBContext.GetThemeResource("login-user-head-blue.png", "");
					picHead.DuiBackgroundRender.BorderWidth = 0;
					picHead.DuiBackgroundRender.Radius = 0;
					picHead.DuiBackgroundRender.RenderBorders = false;
					picHead.BackgroundImageLayout = ImageLayout.Center;
					Color color1 = (lblLogin1.ForeColor = (lblLockName.ForeColor = Color.FromArgb(21, 42, 71)));
					contentLabel2.ForeColor = color1;
					lblLogin2.ForeColor = Color.FromArgb(95, 37, 138);
					break;
				case "6":
					picHead.BackgroundImage = TBContext.GetThemeResource("login-user-head-blue.png", "");
					picHead.DuiBackgroundRender.BorderWidth = 0;
					picHead.DuiBackgroundRender.Radius = 0;
					picHead.DuiBackgroundRender.RenderBorders = false;
					picHead.BackgroundImageLayout = ImageLayout.Center;
					Color color2 = (lblLogin1.ForeColor = (lblLockName.ForeColor = Color.White));
					contentLabel2.ForeColor = color2;
					lblLogin2.ForeColor = Color.FromArgb(233, 211, 179);
					break;
				case "8":
				case "9":
					picHead.BackgroundImage = TBContext.GetThemeResource("login-user-head-blue.png", "");
					picHead.DuiBackgroundRender.BorderWidth = 0;
					picHead.DuiBackgroundRender.Radius = 0;
					picHead.DuiBackgroundRender.RenderBorders = false;
					picHead.BackgroundImageLayout = ImageLayout.Center;
					Color color3 = (lblLogin1.ForeColor = Color.White);
					contentLabel2.ForeColor = color3;
					lblLogin2.ForeColor = (lblLockName.ForeColor = Color.White);
					break;
				}
				pnlVIP.Visible = false;
				pnlLogin.Visible = false;
				pnlRight.Visible = true;
				splitline.Visible = false;
				// The login panel is hidden first and shown again only in the empty-name branch,
				// so exactly one of the two indicators stays visible.
				pnlLblLogin.Visible = false;
				if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDanweiName))
				{
					// There is no certificate unit name, so the right panel takes the login
					// panel's width of 110.
					pnlLblLogin.Visible = true;
					lblLockName.Visible = false;
					pnlRight.Width = pnlLblLogin.Width;
				}
				else
				{
					lblLockName.Visible = true;
					TBTool_User gUser = AdvanceTBGlobalInfo.gUser;
					lblLockName.Text = gUser.CertDanweiName;
					dSkinToolTip1.SetToolTip(lblLockName, gUser.CertDanweiName);
					// AutoSize followed by Refresh lets Width fit the new text before it is copied
					// to pnlRight. MaximumSize caps that width at 300.
					lblLockName.AutoSize = true;
					lblLockName.Refresh();
					pnlRight.Width = lblLockName.Width;
				}
				if (BasicDB.Instance.IfLightPro)
				{
					pnlRight.Visible = false;
				}
				// The Enabled checks keep repeated InitLogin calls, such as the one after each
				// DoReadLock, from restarting the timers.
				if (BasicDB.Instance.NeedCheckLogin && !timerLogout.Enabled)
				{
					timerLogout.Enabled = true;
					timerLogout.Interval = 60000;
					timerLogout.Start();
				}
				if (AdvanceTBGlobalInfo.gUser.IsVip && !timerVip.Enabled)
				{
					timerVip.Enabled = true;
					timerVip.Interval = 60000;
					timerVip.Start();
				}
			}
		}

		public override void PicHead_Click(object sender, EventArgs e)
		{
			DoReadLock();
		}

		private void DoReadLock()
		{
			// The CA dialog type is looked up by a name built from "ca" plus the software area.
			// When no type is found, it falls back to the base CAMode.
			Type type = TBContext.Instance.GetExtType("ca" + BasicDB.Instance.SoftWareArea + "");
			CAMode cAMode = ((type != null) ? (Activator.CreateInstance(type) as CAMode) : new CAMode());
			cAMode.TBContext = TBContext;
			if (cAMode.ShowDialog() == DialogResult.OK)
			{
				CaCerInfo certInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("ca", null);
				AdvanceTBGlobalInfo.gUser.CertDanweiName = certInfo.CertUnitName;
				AdvanceTBGlobalInfo.gUser.CertDogNum = certInfo.CertSN;
			}
			else if (!string.IsNullOrEmpty(TBContext.CAContext.CertUnitName))
			{
				// Even when the dialog is not confirmed, an existing unit name in the CA context
				// still causes the certificate details to be reloaded.
				CaCerInfo certInfo2 = TBContext.ZtbCaExternalProxy.GetCertInfo("ca", null);
				AdvanceTBGlobalInfo.gUser.CertDanweiName = certInfo2.CertUnitName;
				AdvanceTBGlobalInfo.gUser.CertDogNum = certInfo2.CertSN;
			}
			// This always runs, so the strip is redrawn whether or not the certificate details
			// changed.
			InitLogin();
		}

		private void LblLogin2_Click(object sender, EventArgs e)
		{
			DoReadLock();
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
		/// Docked-left labels inside pnlRight sit side by side. The Click handler on lblLogin2 is
		/// what routes the text click to DoReadLock.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.Pro.Component.CtrLoginRight3));
			this.pnlLblLogin = new DSkin.Controls.DSkinPanel();
			this.contentLabel2 = new TalreNex.Controls.ContentLabel();
			this.lblLogin2 = new TalreNex.Controls.ContentLabel();
			this.lblLogin1 = new TalreNex.Controls.ContentLabel();
			this.lblLockName = new TalreNex.Controls.ContentLabel();
			this.pnlLoginTop.SuspendLayout();
			this.pnlHead.SuspendLayout();
			this.pnlVIP.SuspendLayout();
			this.pnlCompany.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlLblLogin.SuspendLayout();
			base.SuspendLayout();
			this.pnlLoginTop.RightBottom = null;
			this.pnlLoginTop.Size = new System.Drawing.Size(428, 60);
			this.pnlHead.Borders.AllColor = System.Drawing.Color.Transparent;
			this.pnlHead.Borders.BottomColor = System.Drawing.Color.Transparent;
			this.pnlHead.Borders.LeftColor = System.Drawing.Color.Transparent;
			this.pnlHead.Borders.RightColor = System.Drawing.Color.Transparent;
			this.pnlHead.Borders.TopColor = System.Drawing.Color.Transparent;
			this.pnlHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.Maroon;
			this.pnlHead.Location = new System.Drawing.Point(80, 0);
			this.pnlHead.Padding = new System.Windows.Forms.Padding(5);
			this.pnlHead.RightBottom = null;
			this.pnlHead.Size = new System.Drawing.Size(60, 60);
			this.pnlHead.Visible = false;
			this.pnlVIP.DuiBackgroundRender.BorderColor = System.Drawing.Color.Maroon;
			this.pnlVIP.Location = new System.Drawing.Point(140, 0);
			this.pnlVIP.RightBottom = null;
			this.pnlVIP.Size = new System.Drawing.Size(17, 60);
			this.splitline.Location = new System.Drawing.Point(428, 0);
			this.splitline.Size = new System.Drawing.Size(10, 60);
			this.splitline.Visible = false;
			this.picJctVip.Location = new System.Drawing.Point(22, 560);
			this.picBxtVip.Location = new System.Drawing.Point(46, -257);
			this.picTbfwVip.Location = new System.Drawing.Point(-2, -257);
			this.picHead.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this.picHead.BackgroundImage = TorveRex.Pro.Properties.Resources.login_user_2;
			this.picHead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.picHead.Borders.AllColor = System.Drawing.Color.Transparent;
			this.picHead.Borders.BottomColor = System.Drawing.Color.Transparent;
			this.picHead.Borders.LeftColor = System.Drawing.Color.Transparent;
			this.picHead.Borders.RightColor = System.Drawing.Color.Transparent;
			this.picHead.Borders.TopColor = System.Drawing.Color.Transparent;
			this.picHead.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(27, 87, 224);
			this.picHead.DuiBackgroundRender.Radius = 50;
			this.picHead.DuiBackgroundRender.RenderBorders = true;
			this.picHead.Location = new System.Drawing.Point(5, 5);
			this.picHead.Size = new System.Drawing.Size(50, 50);
			this.pnlLogin.BackgroundImage = null;
			this.pnlLogin.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
			this.pnlLogin.DuiBackgroundRender.Radius = 17;
			this.pnlLogin.Location = new System.Drawing.Point(157, 0);
			this.pnlLogin.RightBottom = null;
			this.pnlLogin.Size = new System.Drawing.Size(16, 60);
			this.pnlCompany.Location = new System.Drawing.Point(-77, 0);
			this.pnlCompany.RightBottom = null;
			this.pnlCompany.Size = new System.Drawing.Size(157, 60);
			this.lblCompany.Size = new System.Drawing.Size(147, 60);
			this.pnlRight.Controls.Add(this.lblLockName);
			this.pnlRight.Controls.Add(this.pnlLblLogin);
			this.pnlRight.Location = new System.Drawing.Point(173, 0);
			this.pnlRight.Size = new System.Drawing.Size(253, 60);
			this.pnlLblLogin.BackColor = System.Drawing.Color.Transparent;
			this.pnlLblLogin.Controls.Add(this.contentLabel2);
			this.pnlLblLogin.Controls.Add(this.lblLogin2);
			this.pnlLblLogin.Controls.Add(this.lblLogin1);
			this.pnlLblLogin.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLblLogin.Location = new System.Drawing.Point(0, 0);
			this.pnlLblLogin.Name = "pnlLblLogin";
			this.pnlLblLogin.RightBottom = (System.Drawing.Image)resources.GetObject("pnlLblLogin.RightBottom");
			this.pnlLblLogin.Size = new System.Drawing.Size(110, 60);
			this.pnlLblLogin.TabIndex = 1;
			this.pnlLblLogin.Text = "dSkinPanel2";
			this.contentLabel2.AutoEllipsis = true;
			this.contentLabel2.AutoSize = false;
			this.contentLabel2.Borders.AllColor = System.Drawing.Color.Transparent;
			this.contentLabel2.Borders.BottomColor = System.Drawing.Color.Transparent;
			this.contentLabel2.Borders.LeftColor = System.Drawing.Color.Transparent;
			this.contentLabel2.Borders.RightColor = System.Drawing.Color.Transparent;
			this.contentLabel2.Borders.TopColor = System.Drawing.Color.Transparent;
			this.contentLabel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.contentLabel2.DuiBackgroundRender.BorderColor = System.Drawing.Color.Maroon;
			this.contentLabel2.Font = new System.Drawing.Font("Microsoft YaHei", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.contentLabel2.ForeColor = System.Drawing.Color.Black;
			this.contentLabel2.Location = new System.Drawing.Point(54, 0);
			this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
			this.contentLabel2.Name = "contentLabel2";
			this.contentLabel2.Size = new System.Drawing.Size(29, 60);
			this.contentLabel2.SudokuPartitionWidth = new System.Windows.Forms.Padding(0);
			this.contentLabel2.TabIndex = 2;
			this.contentLabel2.Text = "签名";
			this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblLogin2.AutoEllipsis = true;
			this.lblLogin2.AutoSize = false;
			this.lblLogin2.Borders.AllColor = System.Drawing.Color.Transparent;
			this.lblLogin2.Borders.BottomColor = System.Drawing.Color.Transparent;
			this.lblLogin2.Borders.LeftColor = System.Drawing.Color.Transparent;
			this.lblLogin2.Borders.RightColor = System.Drawing.Color.Transparent;
			this.lblLogin2.Borders.TopColor = System.Drawing.Color.Transparent;
			this.lblLogin2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblLogin2.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblLogin2.DuiBackgroundRender.BorderColor = System.Drawing.Color.Maroon;
			this.lblLogin2.Font = new System.Drawing.Font("Microsoft YaHei", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblLogin2.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
			this.lblLogin2.Location = new System.Drawing.Point(20, 0);
			this.lblLogin2.Margin = new System.Windows.Forms.Padding(0);
			this.lblLogin2.Name = "lblLogin2";
			this.lblLogin2.Size = new System.Drawing.Size(34, 60);
			this.lblLogin2.SudokuPartitionWidth = new System.Windows.Forms.Padding(0);
			this.lblLogin2.TabIndex = 1;
			this.lblLogin2.Text = "登录";
			this.lblLogin2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLogin2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblLogin2.Click += new System.EventHandler(LblLogin2_Click);
			this.lblLogin1.AutoEllipsis = true;
			this.lblLogin1.AutoSize = false;
			this.lblLogin1.Borders.AllColor = System.Drawing.Color.Transparent;
			this.lblLogin1.Borders.BottomColor = System.Drawing.Color.Transparent;
			this.lblLogin1.Borders.LeftColor = System.Drawing.Color.Transparent;
			this.lblLogin1.Borders.RightColor = System.Drawing.Color.Transparent;
			this.lblLogin1.Borders.TopColor = System.Drawing.Color.Transparent;
			this.lblLogin1.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblLogin1.DuiBackgroundRender.BorderColor = System.Drawing.Color.Maroon;
			this.lblLogin1.Font = new System.Drawing.Font("Microsoft YaHei", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblLogin1.ForeColor = System.Drawing.Color.Black;
			this.lblLogin1.Location = new System.Drawing.Point(0, 0);
			this.lblLogin1.Margin = new System.Windows.Forms.Padding(0);
			this.lblLogin1.Name = "lblLogin1";
			this.lblLogin1.Size = new System.Drawing.Size(20, 60);
			this.lblLogin1.SudokuPartitionWidth = new System.Windows.Forms.Padding(0);
			this.lblLogin1.TabIndex = 0;
			this.lblLogin1.Text = "未";
			this.lblLogin1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblLogin1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblLockName.AutoEllipsis = true;
			this.lblLockName.AutoSize = false;
			this.lblLockName.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblLockName.Font = new System.Drawing.Font("Microsoft YaHei", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblLockName.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.lblLockName.Location = new System.Drawing.Point(110, 0);
			this.lblLockName.Margin = new System.Windows.Forms.Padding(0);
			this.lblLockName.MaximumSize = new System.Drawing.Size(300, 0);
			this.lblLockName.Name = "lblLockName";
			this.lblLockName.Size = new System.Drawing.Size(48, 60);
			this.lblLockName.TabIndex = 2;
			this.lblLockName.Text = "锁名称";
			this.lblLockName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLockName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			base.Name = "CtrLoginRight3";
			base.Size = new System.Drawing.Size(438, 60);
			this.pnlLoginTop.ResumeLayout(false);
			this.pnlHead.ResumeLayout(false);
			this.pnlVIP.ResumeLayout(false);
			this.pnlCompany.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlLblLogin.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
