/*
 * Fills the right-hand login panel from the shared context. It sets the platform name, the service
 * phone and the theme images, then shows one of two user sections. For an anonymous user it shows
 * a login prompt and a QR contact panel built in code. For a logged-in user it loads the avatar
 * and picks a VIP badge, then fetches customer-service contacts and shows exactly one of
 * pnlVipKF0–pnlVipKF3, chosen by how many contacts came back. Finally it refreshes the CtrUserInfo
 * on the Setting tab, resets the home functions and reruns the top-panel size handler so the
 * layout fits the new content.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Pro.Component;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;

namespace TorveRex.UI.lorvenia
{
    /// <summary>
    /// Overrides InitLogin of the Pro component base; the panels, labels, tooltip and timers used
    /// here are not declared in this class and come from that base.
    /// </summary>
    public class CtrLoginRight4 : TorveRex.Pro.Component.CtrLoginRight4
    {
        /// <summary>
        /// When called off the UI thread it first marshals the whole InitLogin onto the UI thread
        /// and returns, so the regional label, phone and theme setup and the layout below run
        /// only on the UI thread.
        /// </summary>
        public override void InitLogin()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.InitLogin();
                }));
                return;
            }
            // An empty phone leaves both phone labels and the two line buttons as they were; any
            // other value replaces both labels and hides both buttons.
            var phone = TBContext.BasicDB.PhoneNumber;
            if (!string.IsNullOrEmpty(phone))
            {
                this.lblPhoneNumber.Text = phone;
                this.lblKfNumber.Text = phone;
                this.btnKfLine0.Visible = false;
                this.btnKfLine1.Visible = false;

                // The value "/" hides the phone labels and their captions, after their text has
                // already been set above.
                if (phone == "/")
                {
                    this.lblPhoneNumber.Visible = false;
                    this.contentLabel2.Visible = false;
                    this.lblKfNumber.Visible = false;
                    this.lblKf5.Visible = false;
                }
            }
            // AutoSize lets these labels grow to fit the platform name or company text set below.
            this.lblAreaName.AutoSize = true;
            this.lblCompanyName.AutoSize = true;
            if (TBContext.PrefecturePlatformInfo != null)
            {
                this.lblAreaName.Text = TBContext.PrefecturePlatformInfo.platformname;
                // The tooltip joins the jurisdiction and the platform name with "-", so it carries
                // more than the label itself.
                this.dSkinToolTip1.SetToolTip(this.lblAreaName, TBContext.PrefecturePlatformInfo.BelongXiaQu + "-" + TBContext.PrefecturePlatformInfo.platformname);
            }
            else
            {
                this.lblAreaName.Text = "未选择平台";
            }
            {
                this.pnlLoginTop.BackgroundImage = TBContext.GetThemeResource("LoginBack", "");
                this.btnKfLine0.Image = this.btnKfLine1.Image = TBContext.GetThemeResource("KfBtn", "");
            }

            this.picHead.Location = new System.Drawing.Point(0, (this.pnlHead.Height - this.picHead.Height) / 2);

            this.pnlVIP.Visible = false;

            this.pnlLogin.Visible = false;

            this.splitline.Visible = false;
            this.pnlCompany.Visible = false;
            this.pnlRight.Visible = true;
            this.pnlHead.Visible = true;


            // Places the head picture at the right edge of pnlHead, centred vertically; e.g. a
            // 200x60 pnlHead and a 40x40 picture give (160, 10).
            this.picHead.Location = new System.Drawing.Point(this.pnlHead.Width - this.picHead.Width, (this.pnlHead.Height - this.picHead.Height) / 2);

            // Hidden on every call so a previous user's VIP code cannot linger; only the
            // VIP-with-code branch below shows it again.
            if (VipCodeLabel != null)
            {
                VipCodeLabel.Visible = false;
            }

            var user = TorveRex.Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser;
            this.lblUserName.AutoSize = true;
            if (user == null || !user.IsLogin)
            {
                this.dSkinToolTip1.SetToolTip(this.picHead, "点击登录");
                this.dSkinToolTip1.SetToolTip(this.lblUserName, "点击登录");
                this.lblUserName.Text = "请登录";
                this.picLoginVip.Visible = false;
                this.lblCompanyName.Text = "登录后享受更多专属服务";
                this.pnlVipKF1.Visible = false;
                this.pnlVipKF2.Visible = false;
                this.pnlVipKF3.Visible = false;
                this.pnlVipKF0.Visible = true;
                // pnlVipKF0 is widened to 360 here, as in the non-VIP branch, so it has room for
                // the QR picture added at x 242.
                this.pnlVipKF0.Width = 360;
                this.picHead.BackgroundImageLayout = ImageLayout.Stretch;
                // Ties the corner radius to the picture's height, e.g. height 40 gives radius 39,
                // with a white border drawn around it.
                this.picHead.DuiBackgroundRender.Radius = picHead.Height - 1;
                this.picHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
                this.picHead.DuiBackgroundRender.RenderBorders = true;
                this.picHead.BackgroundImage = TBContext.GetThemeResource("Login_User", "");
                linkToBuy.Visible = false;
                contentLabel1.Visible = false;

                // The QR picture and its caption are created in code and added to pnlVipKF0 at x
                // 242; the caption starts at y 92, near the bottom edge of the 90-pixel picture (4
                // + 90 = 94).
                DSkinPictureBox picQrKF = new DSkinPictureBox();
                picQrKF.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
                picQrKF.Location = new Point(242, 4);
                picQrKF.Name = "picQRKf";
                picQrKF.Padding = new Padding(5);
                picQrKF.Size = new Size(90, 90);
                picQrKF.SizeMode = PictureBoxSizeMode.StretchImage;
                picQrKF.Image = IxriRen.Properties.Resources.QRKf;
                this.pnlVipKF0.Controls.Add(picQrKF);


                ContentLabel lblQRKf = new ContentLabel();
                lblQRKf.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
                lblQRKf.AutoEllipsis = true;
                lblQRKf.AutoSize = false;
                lblQRKf.Font = new Font("微软雅黑", 12F, FontStyle.Regular,
                    GraphicsUnit.Pixel);
                lblQRKf.ForeColor = Color.FromArgb(29, 31, 36);
                lblQRKf.Location = new Point(242, 92);
                lblQRKf.Margin = new Padding(0);
                lblQRKf.MaximumSize = new Size(150, 21);
                lblQRKf.Name = "lblQRKf";
                lblQRKf.Size = new Size(90, 21);
                lblQRKf.TabIndex = 0;
                lblQRKf.Text = "客户经理微信  ";
                lblQRKf.TextAlign = ContentAlignment.BottomCenter;
                lblQRKf.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                this.pnlVipKF0.Controls.Add(lblQRKf);
            }
            else
            {
                // Falls back to the phone number when the user name is empty.
                this.lblUserName.Text = string.IsNullOrEmpty(user.UserName) ? user.Phone : user.UserName;
                this.dSkinToolTip1.SetToolTip(this.lblUserName, "打开用户中心");
                this.dSkinToolTip1.SetToolTip(this.picHead, "打开用户中心");
                this.lblCompanyName.Visible = true;
                var studentName = user.BQCompanyName;
                // A placeholder text is shown when the user has no company name.
                this.lblCompanyName.Text = string.IsNullOrEmpty(studentName) ? "暂未绑定" : studentName;
                try
                {
                    // The avatar is downloaded on the UI thread. Any failure, such as a bad or
                    // null URL, a network error or a non-image response, goes to the catch, which
                    // shows the theme's default head image zoomed and without a border.
                    using (Stream stream = WebRequest.Create(user.HeadPicUrl).GetResponse().GetResponseStream())
                    {
                        this.picHead.BackgroundImageLayout = ImageLayout.Stretch;
                        this.picHead.DuiBackgroundRender.Radius = picHead.Height - 1;
                        this.picHead.DuiBackgroundRender.BorderColor = Color.White;
                        this.picHead.DuiBackgroundRender.RenderBorders = true;
                        using (Image image = Image.FromStream(stream))
                        {
                            // The decoded image is copied into a new Bitmap so it no longer
                            // depends on the stream, which both using blocks then close.
                            this.picHead.BackgroundImage = new Bitmap(image);
                        }
                    }
                }
                catch
                {
                    this.picHead.BackgroundImageLayout = ImageLayout.Zoom;
                    this.picHead.DuiBackgroundRender.RenderBorders = false;
                    this.picHead.BackgroundImage = TBContext.GetThemeResource("Login_User", "");
                }

                if (user.IsVip)
                {
                    picLoginVip.Image = TBContext.GetThemeResource("vip", "");
                    this.picLoginVip.Visible = true;
                    // The direct call with null arguments below applies this handler once
                    // immediately, without waiting for the badge to move.
                    this.picLoginVip.LocationChanged += PicLoginVip_LocationChanged;
                    if (!string.IsNullOrEmpty(user.VipCode))
                    {
                        // With a VIP code, the badge switches to the VipCode image and the code
                        // text is laid over it in VipCodeLabel.
                        picLoginVip.Image = Pro.Properties.Resources.VipCode;
                        // The label is created on first need and added to pnlRight only once, then
                        // reused on later calls.
                        if (VipCodeLabel == null)
                        {
                            VipCodeLabel = new DSkinLabel();
                        }
                        if (!pnlRight.Controls.Contains(VipCodeLabel))
                        {
                            pnlRight.Controls.Add(VipCodeLabel);
                        }
                        VipCodeLabel.Size = new Size(77, 21);
                        VipCodeLabel.ForeColor = Color.FromArgb(253, 192, 120);
                        VipCodeLabel.Font = new Font("微软雅黑", 8F, FontStyle.Bold,
                            GraphicsUnit.Pixel);
                        VipCodeLabel.Text = user.VipCode;
                        VipCodeLabel.Visible = true;
                        VipCodeLabel.BringToFront();
                        PicLoginVip_LocationChanged(null, null);
                    }
                }
                else
                {
                    picLoginVip.Image = TBContext.GetThemeResource("vip0", "");
                    this.picLoginVip.Visible = true;
                    this.dSkinToolTip1.SetToolTip(this.picLoginVip, "点击购买VIP");
                    this.pnlVipKF0.Visible = true;
                    this.pnlVipKF1.Visible = this.pnlVipKF2.Visible = this.pnlVipKF3.Visible = false;
                    this.pnlVipKF0.Width = 360;
                }
                this.pnlVipKF1.Width = 340;
                // pnlVipKF2 takes half of this control's width, e.g. 400 when the control is 800
                // wide.
                this.pnlVipKF2.Width = this.Width / 2;
                this.picVipKf.Visible = true;
                this.lblKf8.Visible = true;
                this.picVipKf.BackgroundImage = TBContext.GetThemeResource("QrBack", "");
                // Both contact fields are cleared first so the checks below see only what this
                // call fetched.
                user.CSList = null;
                user.CSInfo = null;
                if (TBContext.PrefecturePlatformInfo != null)
                {
                    // With platform info a list of operators is fetched by prefecture and platform
                    // guid; otherwise a single operator goes into CSInfo.
                    user.CSList = new Bizlogic.Service.Service_Platform(new Dictionary<string, object>()).GetRandomCsisOperatorList(TBContext.PrefecturePlatformInfo.PrefectureGuid, TBContext.PrefecturePlatformInfo.platformguid);
                }
                else
                {
                    user.CSInfo = new Bizlogic.Service.Service_Platform(new Dictionary<string, object>()).GetRandomCsisOperator(TBContext.PrefecturePlatformInfo);
                }
                // An empty or null list lands here only when no CSInfo was fetched; a CSInfo
                // alone reaches the single-contact branch.
                if ((user.CSList == null || user.CSList.Count == 0) && user.CSInfo == null)
                {
                    // With no contacts at all, the bundled QR image is shown in pnlVipKF3 and the
                    // other three panels are hidden.
                    picVipKf.Image = IxriRen.Properties.Resources.QRKf;
                    this.pnlVipKF3.Visible = true;
                    pnlVipKF2.Visible = pnlVipKF1.Visible = pnlVipKF0.Visible = false;
                }
                else if (user.CSList != null && user.CSList.Count > 1)
                {
                    this.pnlVipKF2.Visible = true;
                    this.pnlVipKF1.Visible = this.pnlVipKF0.Visible = this.pnlVipKF3.Visible = false;
                    // The hotline falls back to the fixed number "400-000-0000" when no phone
                    // number is configured.
                    var rxPhone = string.IsNullOrEmpty(BasicDB.Instance.PhoneNumber) ? "400-000-0000" : BasicDB.Instance.PhoneNumber;
                    this.lblKFRX.Text = rxPhone;
                    this.dSkinToolTip1.SetToolTip(this.lblKFRX, rxPhone);

                    // Find returns the first operator of that type. If none exists, the JS
                    // controls keep whatever they showed before.
                    var js_info = user.CSList.Find(p => p.OperatorType == "1");
                    if (js_info != null)
                    {
                        this.lblJS_User.Text = js_info.OperatorName;
                        this.lblJS_Phone.Text = js_info.OperatorPhone;

                        this.dSkinToolTip1.SetToolTip(this.lblJS_User, js_info.OperatorName);
                        this.dSkinToolTip1.SetToolTip(this.lblJS_Phone, js_info.OperatorPhone);
                        var qrkf = js_info.WxQRCodePic;
                        if (!string.IsNullOrEmpty(qrkf))
                        {
                            // For a data-URI value only the text after the first comma is kept,
                            // e.g. "data:image/png;base64,AAAA" becomes "AAAA".
                            if (qrkf.StartsWith("data:"))
                            {
                                qrkf = qrkf.Substring(qrkf.IndexOf(",") + 1);
                            }
                            MemoryStream stream = new MemoryStream(Convert.FromBase64String(qrkf));
                            this.picWx_JS.Image = Image.FromStream(stream);
                        }
                        else
                        {
                            this.picWx_JS.Image = null;
                        }
                    }

                    // Same handling as the type "1" operator, but for type "2" and the SW
                    // controls.
                    var sw_info = user.CSList.Find(p => p.OperatorType == "2");
                    if (sw_info != null)
                    {
                        this.lblSW_User.Text = sw_info.OperatorName;
                        this.lblSW_Phone.Text = sw_info.OperatorPhone;
                        this.dSkinToolTip1.SetToolTip(this.lblSW_User, sw_info.OperatorName);
                        this.dSkinToolTip1.SetToolTip(this.lblSW_Phone, sw_info.OperatorPhone);

                        var qrkf = sw_info.WxQRCodePic;
                        if (!string.IsNullOrEmpty(qrkf))
                        {
                            if (qrkf.StartsWith("data:"))
                            {
                                qrkf = qrkf.Substring(qrkf.IndexOf(",") + 1);
                            }
                            MemoryStream stream = new MemoryStream(Convert.FromBase64String(qrkf));
                            this.picWx_SW.Image = Image.FromStream(stream);
                        }
                        else
                        {
                            this.picWx_SW.Image = null;
                        }
                    }
                }
                else
                {
                    this.pnlVipKF1.Visible = true;
                    this.pnlVipKF0.Visible = this.pnlVipKF2.Visible = this.pnlVipKF3.Visible = false;

                    // Uses CSInfo when the list is null or empty, otherwise the list's first and
                    // only item.
                    var cs = (user.CSList == null || user.CSList.Count == 0) ? user.CSInfo : user.CSList[0];

                    this.lblKf1.Text = cs.OperatorName;
                    this.lblKf3.Text = cs.OperatorPhone;
                    try
                    {
                        // A QR URL is preferred over embedded base64. With neither, or on any
                        // download or decode failure, the QR picture and its caption are hidden.
                        if (!string.IsNullOrEmpty(cs.WxQrCodeUrl))
                        {
                            using (Stream stream = WebRequest.Create(cs.WxQrCodeUrl).GetResponse().GetResponseStream())
                            using (Image img = Image.FromStream(stream))
                            {
                                this.picVipKf.Image = new Bitmap(img);
                            }
                        }
                        else if (!string.IsNullOrEmpty(cs.WxQRCodePic))
                        {
                            var qrkf = cs.WxQRCodePic;
                            if (qrkf.StartsWith("data:"))
                            {
                                qrkf = qrkf.Substring(qrkf.IndexOf(",") + 1);
                            }
                            MemoryStream stream = new MemoryStream(Convert.FromBase64String(qrkf));
                            this.picVipKf.Image = Image.FromStream(stream);
                        }
                        else
                        {
                            this.picVipKf.Visible = false;
                            this.lblKf8.Visible = false;
                        }
                    }
                    catch
                    {
                        this.picVipKf.Visible = false;
                        this.lblKf8.Visible = false;
                    }
                }

                // Refresh updates lblUserName's auto-sized width before the badge is placed 5
                // pixels to its right; e.g. a label at x 60 with width 80 puts the badge at x 145.
                this.lblUserName.Refresh();
                this.picLoginVip.Location = new Point(this.lblUserName.Width + this.lblUserName.Location.X + 5, this.picLoginVip.Location.Y);
                // These settings hide the badge or the company name after the branches above made
                // them visible.
                if (BasicDB.Instance.IfHideVipInfo)
                {
                    this.picLoginVip.Visible = false;
                }
                if (this.TBContext.BasicDB.HideUserCompanyName)
                {
                    this.lblCompanyName.Visible = false;
                }

                // Each timer starts only if it is not already enabled, so repeated calls do not
                // restart it; both tick every 60,000 ms (one minute).
                if (BasicDB.Instance.NeedCheckLogin && !timerLogout.Enabled)
                {
                    timerLogout.Enabled = true;
                    timerLogout.Interval = 60 * 1000;
                    timerLogout.Start();
                }
                if (Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.IsVip)
                {
                    if (!timerVip.Enabled)
                    {
                        timerVip.Enabled = true;
                        timerVip.Interval = 60 * 1000;
                        timerVip.Start();
                    }
                }
            }
            // Walks the tab bar to find the Setting module. It uses the same index i for Items and
            // TabPages, so the two collections must stay in the same order. Pages without a
            // CtrUserInfo are skipped.
            for (int i = 0; i < this.parentForm.tabBar.Items.Count; i++)
            {
                if (((AlvorioWinLib.Common.Entity.EpModule)this.parentForm.tabBar.Items[i].Tag).ModuleCode == "Setting")
                {
                    // The true argument makes Find search nested controls as well, not only the
                    // page's direct children.
                    var ar = this.parentForm.tabBar.TabControl.TabPages[i].Controls.Find("CtrUserInfo", true);
                    if (ar.Length == 0) continue;
                    Pro.Component.CtrUserInfo ctrUserInfo = (Pro.Component.CtrUserInfo)ar[0];
                    ctrUserInfo.InitLogin();

                }
            }

            DoResetHomeFunction();

            // Reruns the top-panel resize handler so the layout matches the labels and
            // visibilities set above.
            this.PnlLoginTop_SizeChanged(null, null);

            // Hides the platform chooser only for one specific main-form title.
            if (TBContext.BasicDB.MainFormTitle == "标桥（泰州目录外系统版）")
            {
                this.btnChoosePlatform.Visible = false;
            }
        }
    }
}
