/*
 * Shows a header-bar login status control with either the signed-in user's avatar or a default
 * head image. InitLogin moves itself to the UI thread and hides the company, VIP, login and right
 * panels. It then branches on the global user's login state: a logged-in user gets a downloaded
 * avatar and one-minute logout and VIP timers, and a logged-out user stops the logout timer. Each
 * pass on the UI thread ends with the overridable AfterInitLogin hook.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;

using TorveRex.Bizlogic.PlugInCenter;
using TorveRex.Bizlogic.common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.presenter;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.entity;
using TorveRex.Bizlogic.interf;
using System.Threading;

namespace TorveRex.Pro.Component
{
    public class CtrLoginRightLight : CtrLoginBase
    {
        private System.ComponentModel.IContainer components;

        public CtrLoginRightLight()
        {
            InitializeComponent();
        }

        override public void InitLogin()
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the re-entered call finishes, so control properties are only
                // touched on the UI thread.
                this.Invoke(new MethodInvoker(delegate()
                {
                    InitLogin();
                }));
            }
            else
            {
                pnlCompany.Visible = false;
                pnlHead.Visible = true;

                // Centres the picture vertically; with the designer sizes 60 and 50 this gives y =
                // (60 - 50) / 2 = 5.
                picHead.Location = new Point(0, (pnlHead.Height - picHead.Height) / 2);
                // The default image is set first, so it stays visible if the avatar download below
                // fails.
                picHead.BackgroundImage = Pro.Properties.Resources.defaultHead;
                pnlVIP.Visible = false;
                pnlLogin.Visible = false;
                pnlRight.Visible = false;
                splitline.Visible = false;

                if (AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    TBTool_User user = AdvanceTBGlobalInfo.gUser;
                    // The timer is disabled first, so the NeedCheckLogin check below starts it
                    // again with a fresh interval.
                    timerLogout.Enabled = false;
                    dSkinToolTip1.SetToolTip(pnlHead, user.UserName);
                    try
                    {
                        // Any failure, such as a bad URL, the 5000 ms timeout or undecodable data,
                        // lands in the empty catch and keeps the default image.
                        WebRequest http = WebRequest.Create(user.HeadPicUrl);
                        http.Timeout = 5000;//设置超时时间
                        using (Stream stream = http.GetResponse().GetResponseStream())
                        {
                            picHead.BackgroundImageLayout = ImageLayout.Stretch;
                            // A radius one less than the height (49 for a 50-pixel box) renders
                            // the avatar as a circle.
                            picHead.DuiBackgroundRender.Radius = picHead.Height - 1;
                            picHead.DuiBackgroundRender.BorderColor = Color.White;
                            picHead.DuiBackgroundRender.RenderBorders = true;
                            // Image.FromStream needs its stream for the image's lifetime, so a
                            // Bitmap copy is kept and the stream and source image can be disposed.
                            using (Image img = Image.FromStream(stream))
                                picHead.BackgroundImage = new Bitmap(img);
                        }
                    }
                    catch
                    {

                    }
                    if (BasicDB.Instance.NeedCheckLogin && !timerLogout.Enabled)
                    {
                        timerLogout.Enabled = true;
                        timerLogout.Interval = 60000;
                        timerLogout.Start();
                    }
                    // The VIP timer is not reset above, so a timer that is already running is left
                    // as it is.
                    if (AdvanceTBGlobalInfo.gUser.IsVip && !timerVip.Enabled)
                    {
                        timerVip.Enabled = true;
                        timerVip.Interval = 60000;
                        timerVip.Start();
                    }
                }
                else
                {
                    timerLogout.Stop();
                    timerLogout.Enabled = false;
                    dSkinToolTip1.SetToolTip(pnlHead, "登录");
                }
                AfterInitLogin();
            }
        }

        public void LblLogin2_Click(Object sender, EventArgs e)
        {
            ShowLoginForm();
        }

        public void LblBuyVip_Click(Object sender, EventArgs e)
        {
            ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
        }
        /// <summary>
        /// Empty here; subclasses override it to adjust the layout after each refresh.
        /// </summary>
        public virtual void AfterInitLogin()
        {

        }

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlLoginTop.SuspendLayout();
            this.pnlHead.SuspendLayout();
            this.pnlVIP.SuspendLayout();
            this.pnlCompany.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLoginTop
            // 
            this.pnlLoginTop.RightBottom = null;
            this.pnlLoginTop.Size = new System.Drawing.Size(130, 60);
            // 
            // pnlHead
            // 
            this.pnlHead.Borders.AllColor = System.Drawing.Color.Transparent;
            this.pnlHead.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.pnlHead.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.pnlHead.Borders.RightColor = System.Drawing.Color.Transparent;
            this.pnlHead.Borders.TopColor = System.Drawing.Color.Transparent;
            this.pnlHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.Maroon;
            this.pnlHead.Location = new System.Drawing.Point(25, 0);
            this.pnlHead.Padding = new System.Windows.Forms.Padding(5);
            this.pnlHead.RightBottom = null;
            this.pnlHead.Size = new System.Drawing.Size(60, 60);
            this.pnlHead.Visible = false;
            // 
            // pnlVIP
            // 
            this.pnlVIP.DuiBackgroundRender.BorderColor = System.Drawing.Color.Maroon;
            this.pnlVIP.Location = new System.Drawing.Point(85, 0);
            this.pnlVIP.RightBottom = null;
            this.pnlVIP.Size = new System.Drawing.Size(17, 60);
            // 
            // splitline
            // 
            this.splitline.Location = new System.Drawing.Point(130, 0);
            this.splitline.Size = new System.Drawing.Size(10, 60);
            this.splitline.Visible = false;
            // 
            // picJctVip
            // 
            this.picJctVip.Location = new System.Drawing.Point(22, 497);
            // 
            // picBxtVip
            // 
            this.picBxtVip.Location = new System.Drawing.Point(46, -257);
            // 
            // picTbfwVip
            // 
            this.picTbfwVip.Location = new System.Drawing.Point(-2, -257);
            // 
            // picHead
            // 
            this.picHead.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.picHead.BackgroundImage = global::TorveRex.Pro.Properties.Resources.login_user_2;
            this.picHead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picHead.Borders.AllColor = System.Drawing.Color.Transparent;
            this.picHead.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.picHead.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.picHead.Borders.RightColor = System.Drawing.Color.Transparent;
            this.picHead.Borders.TopColor = System.Drawing.Color.Transparent;
            this.picHead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(87)))), ((int)(((byte)(224)))));
            this.picHead.DuiBackgroundRender.Radius = 50;
            this.picHead.DuiBackgroundRender.RenderBorders = true;
            this.picHead.Location = new System.Drawing.Point(5, 5);
            this.picHead.Size = new System.Drawing.Size(50, 50);
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackgroundImage = null;
            this.pnlLogin.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.pnlLogin.DuiBackgroundRender.Radius = 17;
            this.pnlLogin.Location = new System.Drawing.Point(102, 0);
            this.pnlLogin.RightBottom = null;
            this.pnlLogin.Size = new System.Drawing.Size(16, 60);
            // 
            // pnlCompany
            // 
            this.pnlCompany.Location = new System.Drawing.Point(-132, 0);
            this.pnlCompany.RightBottom = null;
            this.pnlCompany.Size = new System.Drawing.Size(157, 60);
            // 
            // lblCompany
            // 
            this.lblCompany.Size = new System.Drawing.Size(147, 60);
            // 
            // pnlRight
            // 
            this.pnlRight.Location = new System.Drawing.Point(118, 0);
            this.pnlRight.Size = new System.Drawing.Size(10, 60);
            // 
            // CtrLoginRight
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "CtrLoginRight";
            this.Size = new System.Drawing.Size(140, 60);
            this.pnlLoginTop.ResumeLayout(false);
            this.pnlHead.ResumeLayout(false);
            this.pnlVIP.ResumeLayout(false);
            this.pnlCompany.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
