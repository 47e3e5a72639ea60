/*
 * Fills the login strip at the top of the home form from shared state: the current user in
 * AdvanceTBGlobalInfo.gUser, the settings in TBContext and BasicDB, and the selected platform.
 * InitLogin runs on the UI thread and chooses one of four contact panels, pnlVipKF0 to pnlVipKF3.
 * The choice depends on login state, VIP status and how many service staff Service_Platform
 * returns. InitLogin then refreshes any CtrUserInfo tab in parentForm and lays out the strip
 * through PnlLoginTop_SizeChanged and setButtonLocation. The click handlers open the login, VIP,
 * platform, company and hotline forms, and choosing a company saves it and runs InitLogin again.
 * parentForm must be assigned before InitLogin runs or any handler opens a form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.BaseForm;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.Properties;
using TorveRex.Pro.ProForm.Platform;
using TorveRex.Pro.ProForm;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.Component
{
    public partial class CtrLoginRight4 : CtrLoginBase
    {
        #region 属性

        /// <summary>
        /// 切换平台窗体
        /// </summary>
        public frmTabHomeBase parentForm { get; set; }

        #endregion

        #region 事件

        /// <summary>
        /// 选择完平台后需要进行的操作
        /// </summary>
        public event EventHandler AfterChoosePlatForm;

        #endregion

        /// <summary>
        /// Only builds the designer controls; parentForm is still null here, and InitLogin
        /// dereferences it near its end.
        /// </summary>
        public CtrLoginRight4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Single refresh entry point that rebuilds every label, picture and panel choice from
        /// current state, so it is safe to call again after login, platform or company changes.
        /// </summary>
        public override void InitLogin()
        {
            if (this.InvokeRequired)
            {
                // Marshals to the UI thread; InvokeInitLogin just calls InitLogin, so the body
                // runs there once and this off-thread call does nothing further.
                this.Invoke(new MethodInvoker(InvokeInitLogin));
                return;
            }
            // 获取客服热线
            var phoneNumber = TBContext.BasicDB.PhoneNumber;
            // A null or empty hotline leaves the designer placeholder numbers in both labels and
            // keeps the dial buttons visible.
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                lblPhoneNumber.Text = phoneNumber;
                lblKfNumber.Text = phoneNumber;
                btnKfLine0.Visible = false;
                btnKfLine1.Visible = false;
                // This one configured value hides both hotline numbers and their captions in
                // panels 0 and 1, leaving no number text there.
                if (phoneNumber == "28546666666666666666")
                {
                    lblPhoneNumber.Visible = false;
                    contentLabel2.Visible = false;
                    lblKfNumber.Visible = false;
                    lblKf5.Visible = false;
                }
            }

            // AutoSize lets both labels grow to their full text; setButtonLocation later caps
            // their width.
            lblAreaName.AutoSize = true;
            lblCompanyName.AutoSize = true;

            //菜单区采购平台地区
            if (TBContext.PrefecturePlatformInfo != null)
            {
                lblAreaName.Text = TBContext.PrefecturePlatformInfo.platformname;
                // The tooltip adds the jurisdiction in front of the platform name, separated by
                // four spaces, while the label itself shows only the name.
                dSkinToolTip1.SetToolTip(lblAreaName, TBContext.PrefecturePlatformInfo.BelongXiaQu + "    " + TBContext.PrefecturePlatformInfo.platformname); 
            }
            else
            {
                lblAreaName.Text = "登录验证服务"; 
            }

            pnlLoginTop.BackgroundImage = TBContext.GetThemeResource("phbj", "");

            //改善多线程刷新
            btnKfLine0.Image = btnKfLine1.Image = TBContext.GetThemeResource("checkDefault", "");
            if (this.InvokeRequired)
            {
                // Invoke re-runs the whole of InitLogin on the UI thread and returns here.
                this.Invoke(new MethodInvoker(InvokeInitLogin));
                return;
            }
            else
            {
                // With the designer sizes (pnlHead 107x136, picHead 70x70) this gives (0, 33); the
                // avatar is placed again at 1310 against the right edge, giving (37, 33).
                picHead.Location = new Point(0, (pnlHead.Height - picHead.Height) / 2);
                pnlVIP.Visible = false;
                pnlLogin.Visible = false;
                splitline.Visible = false;
                pnlCompany.Visible = false;
                pnlRight.Visible = true;
                pnlHead.Visible = true;
                picHead.Location = new Point(this.pnlHead.Width - picHead.Width, (this.pnlHead.Height - picHead.Height) / 2);

                // VipCodeLabel exists only after a VIP user with a code has been shown; hiding it
                // first keeps a previous user's code from staying on screen.
                if (VipCodeLabel != null)
                    VipCodeLabel.Visible = false;
                TBTool_User tempUser = AdvanceTBGlobalInfo.gUser;
                lblUserName.AutoSize = true;
                // The logged-out state shows placeholder text, no VIP badge, only the hotline
                // panel 0 widened to 360, and the default theme avatar.
                if (tempUser == null || !tempUser.IsLogin)
                {
                    dSkinToolTip1.SetToolTip(picHead, "您当前未登录。");
                    dSkinToolTip1.SetToolTip(lblUserName, "您当前未登录。");
                    lblUserName.Text = "未登录";
                    picLoginVip.Visible = false;
                    lblCompanyName.Text = "未登录账户";
                    pnlVipKF1.Visible = false;
                    pnlVipKF2.Visible = false;
                    pnlVipKF3.Visible = false;
                    pnlVipKF0.Visible = true;
                    pnlVipKF0.Width = 360;
                    picHead.BackgroundImageLayout = ImageLayout.Stretch;
                    // A corner radius of height minus one (69 for the 70 px square) makes the
                    // rounded border nearly a circle.
                    picHead.DuiBackgroundRender.Radius = picHead.Height - 1;
                    picHead.DuiBackgroundRender.BorderColor = Color.White;
                    picHead.DuiBackgroundRender.RenderBorders = true;
                    picHead.BackgroundImage = TBContext.GetThemeResource("MENZI_LoginHead", "");
                }
                else
                {
                    // Falls back to the phone number when the user has no name.
                    lblUserName.Text = string.IsNullOrEmpty(tempUser.UserName) ? tempUser.Phone : tempUser.UserName;
                    dSkinToolTip1.SetToolTip(lblUserName, "切换用户");
                    dSkinToolTip1.SetToolTip(picHead, "切换用户");
                    lblCompanyName.Visible = true;
                    string companyName = tempUser.BQCompanyName;
                    lblCompanyName.Text = string.IsNullOrEmpty(companyName) ? "未选账户" : companyName;
                    try
                    {
                        // Downloads the avatar synchronously; any failure, such as an empty URL, a
                        // network error or undecodable data, goes to the catch, which shows the
                        // theme avatar zoomed and without a border.
                        using (System.IO.Stream IO = System.Net.WebRequest.Create(tempUser.HeadPicUrl).GetResponse().GetResponseStream())
                        {
                            picHead.BackgroundImageLayout = ImageLayout.Stretch;
                            picHead.DuiBackgroundRender.Radius = picHead.Height - 1;
                            picHead.DuiBackgroundRender.BorderColor = Color.White;
                            picHead.DuiBackgroundRender.RenderBorders = true;
                            using (Image image = Image.FromStream(IO))
                            {
                                // Copies into a new Bitmap because an image from Image.FromStream
                                // needs its stream for its lifetime, and both the stream and the
                                // source image are disposed when these using blocks end.
                                picHead.BackgroundImage = new Bitmap(image);
                            }
                        }
                    }
                    catch
                    {
                        picHead.BackgroundImageLayout = ImageLayout.Zoom;
                        picHead.DuiBackgroundRender.RenderBorders = false;
                        picHead.BackgroundImage = TBContext.GetThemeResource("MENZI_LoginHead", "");
                    }
                    { 
                        // VIP users get a badge and a contact panel chosen from the staff fetched
                        // below; non-VIP users get the plain badge and panel 0.
                        if (tempUser.IsVip)
                        {
                            picLoginVip.Image = TBContext.GetThemeResource("CtrLoginRight_VipTip1", "");
                            picLoginVip.Visible = true;
                            // The handler keeps VipCodeLabel 20 px to the right of and 3 px below
                            // the badge's origin whenever the badge moves.
                            picLoginVip.LocationChanged += new EventHandler(this.PicLoginVip_LocationChanged);
                            if (!string.IsNullOrEmpty(tempUser.VipCode))
                            {
                                // With a VIP code, the badge switches to the code background and a
                                // small label overlays the code text on it.
                                picLoginVip.Image = Resources.VipCode;
                                if (VipCodeLabel == null)
                                {
                                    VipCodeLabel = new DSkinLabel();
                                }
                                // The Contains check adds the label to pnlRight only once across
                                // repeated refreshes.
                                if (!pnlRight.Controls.Contains(VipCodeLabel))
                                    this.pnlRight.Controls.Add(VipCodeLabel);
                                VipCodeLabel.Size = new Size(77, 21);
                                VipCodeLabel.ForeColor = Color.FromArgb(253, 192, 120);
                                VipCodeLabel.Font = new Font("微软雅黑", 8, FontStyle.Bold, GraphicsUnit.Pixel);
                                VipCodeLabel.Text = tempUser.VipCode;
                                VipCodeLabel.Visible = true;
                                VipCodeLabel.BringToFront();
                                // Called directly so the label is placed now, even if the badge
                                // never moves.
                                PicLoginVip_LocationChanged(null, null);
                            }
                           
                            pnlVipKF1.Width = 340;
                            // With the designer width of 780 this requests 390; the designer
                            // limits pnlVipKF2 to widths between 380 and 440.
                            pnlVipKF2.Width = Width/2;
                            picVipKf.Visible = true;
                            lblKf8.Visible = true;
                            picVipKf.BackgroundImage = TBContext.GetThemeResource("vip_KF_Pic", "");
                            // Both are cleared so the branch choice below depends only on this
                            // fetch.
                            tempUser.CSList = null;
                            tempUser.CSInfo = null;
                            if (TBContext.PrefecturePlatformInfo != null)
                            {
                                // With a platform selected, asks for a random list of staff for
                                // its prefecture and platform GUIDs; otherwise a single random
                                // contact is requested instead.
                                tempUser.CSList = new Service_Platform(new Dictionary<string, object>()).GetRandomCsisOperatorList(TBContext.PrefecturePlatformInfo.PrefectureGuid,TBContext.PrefecturePlatformInfo.platformguid);   
                            }
                            else
                            {
                                tempUser.CSInfo = new Service_Platform(new Dictionary<string, object>()).GetRandomCsisOperator(TBContext.PrefecturePlatformInfo);
                            }
                            // With no staff returned and no single contact, only the hotline panel
                            // (pnlVipKF3) is shown.
                            if ((tempUser.CSList == null || tempUser.CSList.Count <= 0) && tempUser.CSInfo == null)
                            {
                                picVipKf.Image = Resources.VipKF;
                                pnlVipKF3.Visible = true;
                                pnlVipKF2.Visible = pnlVipKF1.Visible = pnlVipKF0.Visible = false;
                            }
                            else if (tempUser.CSList != null && tempUser.CSList.Count > 1)
                            {
                                // More than one staff member gives the tabbed panel 2, with
                                // business, technical and hotline pages.
                                pnlVipKF2.Visible = true;
                                pnlVipKF1.Visible = pnlVipKF0.Visible = pnlVipKF3.Visible = false;
                                // An unset hotline shows the placeholder number on the hotline
                                // page.
                                var phone = string.IsNullOrEmpty(BasicDB.Instance.PhoneNumber) ? "000-00000000" : BasicDB.Instance.PhoneNumber;
                                lblKFRX.Text = phone;
                                dSkinToolTip1.SetToolTip(lblKFRX, phone);
                                // Find returns the first technical staff entry or null; with none,
                                // the technical page keeps the text and QR image it already had.
                                var csInOnLine = tempUser.CSList.Find(p => p.OperatorType == Consts.TECHNOLOGY_KF);
                                if (csInOnLine != null)
                                {
                                    lblJS_User.Text = csInOnLine.OperatorName;
                                    lblJS_Phone.Text = csInOnLine.OperatorPhone;
                                    dSkinToolTip1.SetToolTip(lblJS_User, csInOnLine.OperatorName);
                                    dSkinToolTip1.SetToolTip(lblJS_Phone, csInOnLine.OperatorPhone);

                                    var base64 = csInOnLine.WxQRCodePic;
                                    //{"success":true,"msg":{"WxQRCodePic":"iVBORw0KGgoAAAANSUhEUgAAA............."},"data":null,"errorMsg":"请求成功","errorCode":"5000"}
                                    if (!string.IsNullOrEmpty(base64))
                                    {
                                        // A value that starts with this JSON prefix has its
                                        // WxQRCodePic value taken out before base64 decoding. Any
                                        // other value is decoded as it stands.
                                        if (base64.StartsWith("{\"success\""))
                                        {
                                            base64 = ExtractQrBase64(base64);
                                        }

                                        // A value that is not valid base64 makes
                                        // Convert.FromBase64String throw, and this branch has no
                                        // try/catch, so the exception leaves InitLogin.
                                        var ms = new System.IO.MemoryStream(Convert.FromBase64String(base64));
                                        // Whether this picture holds an image later decides, in
                                        // TabKF_SelectedIndexChanged, whether the QR panel or the
                                        // generic icon is shown.
                                        picWx_JS.Image = Image.FromStream(ms);
                                    }
                                    else
                                    {
                                        picWx_JS.Image = null;
                                    }
                                }


                                // The same steps for the first sales-type entry, which feed the
                                // business page at tab index 0.
                                var csInSaleOnLine = tempUser.CSList.Find(p => p.OperatorType == Consts.SALESHAND_KF);
                                if (csInSaleOnLine != null)
                                {
                                    lblSW_User.Text = csInSaleOnLine.OperatorName;
                                    lblSW_Phone.Text = csInSaleOnLine.OperatorPhone;
                                    dSkinToolTip1.SetToolTip(lblSW_User, csInSaleOnLine.OperatorName);
                                    dSkinToolTip1.SetToolTip(lblSW_Phone, csInSaleOnLine.OperatorPhone);

                                    var base64 = csInSaleOnLine.WxQRCodePic;
                                    //{"success":true,"msg":{"WxQRCodePic":"iVBORw0KGgoAAAANSUhEUgAAA............."},"data":null,"errorMsg":"请求成功","errorCode":"5000"}
                                    if (!string.IsNullOrEmpty(base64))
                                    {
                                        if (base64.StartsWith("{\"success\""))
                                        {
                                            base64 = ExtractQrBase64(base64);
                                        }

                                        var ms = new System.IO.MemoryStream(Convert.FromBase64String(base64));
                                        picWx_SW.Image = Image.FromStream(ms);
                                    }
                                    else
                                    {
                                        picWx_SW.Image = null; 
                                    }
                                }
                            }
                            else
                            {  
                                // Exactly one staff member, or the single contact: the single-contact
                                // panel is shown.
                                pnlVipKF1.Visible = true;
                                pnlVipKF0.Visible = pnlVipKF2.Visible = pnlVipKF3.Visible = false;

                                // A list with exactly one entry supplies that entry; a null or
                                // empty list means the single contact CSInfo is used.
                                var csInfo = tempUser.CSList == null || tempUser.CSList.Count == 0 ? tempUser.CSInfo : tempUser.CSList[0]; 
                                lblKf1.Text = csInfo.OperatorName;
                                lblKf3.Text = csInfo.OperatorPhone;
                                try
                                {
                                    // The QR source is chosen in order: download from WxQrCodeUrl,
                                    // else decode WxQRCodePic, else hide the picture and its
                                    // caption; any exception on either path also hides both.
                                    if (!string.IsNullOrEmpty(csInfo.WxQrCodeUrl))
                                    {
                                        using (System.IO.Stream IO = System.Net.WebRequest.Create(csInfo.WxQrCodeUrl).GetResponse().GetResponseStream())
                                        using (Image img = Image.FromStream(IO))
                                        {
                                            picVipKf.Image = new Bitmap(img);
                                        }
                                    }
                                    else if(!string.IsNullOrEmpty(csInfo.WxQRCodePic))
                                    {
                                        var base64 = csInfo.WxQRCodePic;
                                        //{"success":true,"msg":{"WxQRCodePic":"iVBORw0KGgoAAAANSUhEUgAAA............."},"data":null,"errorMsg":"请求成功","errorCode":"5000"}
                                        if (base64.StartsWith("{\"success\""))
                                        {
                                            base64 = ExtractQrBase64(base64);
                                        }
                                        var ms = new System.IO.MemoryStream(Convert.FromBase64String(base64));
                                        picVipKf.Image = Image.FromStream(ms);
                                    }
                                    else
                                    {
                                        picVipKf.Visible = false;
                                        lblKf8.Visible = false;
                                    }
                                }
                                catch (Exception)
                                {
                                    picVipKf.Visible = false;
                                    lblKf8.Visible = false;
                                }
                            }
                        }
                        else
                        {
                            // Logged in but not VIP: the non-VIP badge with a tooltip, and only
                            // panel 0 at width 360.
                            picLoginVip.Image = TBContext.GetThemeResource("CtrLoginRight_NOTIP0", "");
                            picLoginVip.Visible = true;
                            dSkinToolTip1.SetToolTip(picLoginVip, "点击查看时间详情。");
                            pnlVipKF0.Visible = true;
                            pnlVipKF1.Visible = pnlVipKF2.Visible = pnlVipKF3.Visible = false;
                            pnlVipKF0.Width = 360;
                        }
                        lblUserName.Refresh();
                        // Puts the badge 5 px after the name label's right edge, so a label at x
                        // 20 with width 55 puts the badge at x 80.
                        picLoginVip.Location = new Point(lblUserName.Width + lblUserName.Location.X + 5, picLoginVip.Location.Y);
                        // This setting hides the badge whatever the VIP state.
                        if (BasicDB.Instance.IfHideVipInfo)
                        {
                            picLoginVip.Visible = false;  
                        }

                        // The Enabled check means a repeat refresh neither restarts nor re-arms a
                        // running timer; both timers tick every 60 seconds.
                        if (BasicDB.Instance.NeedCheckLogin && !timerLogout.Enabled)
                        {
                            timerLogout.Enabled = true;
                            timerLogout.Interval = 60000;
                            timerLogout.Start();
                        }

                        // gUser is the same object read into tempUser, so this tests the VIP state
                        // already shown.
                        if (AdvanceTBGlobalInfo.gUser.IsVip && !timerVip.Enabled)
                        {
                            timerVip.Enabled = true;
                            timerVip.Interval = 60000;
                            timerVip.Start();
                        }
                    }
                }
                // When the company name is hidden, the area label moves up into the company row (y
                // 63 in the designer) so no empty line is left.
                if (TBContext.BasicDB.HideUserCompanyName || BasicDB.Instance.IfNewVIPSystem)
                {
                    lblCompanyName.Visible = false;
                    lblAreaName.Location = new Point(lblAreaName.Location.X, lblCompanyName.Location.Y);
                }
            }

            // Each tab's Tag is cast to EpModule, so every tab must carry one. A user-info tab
            // gets its CtrUserInfo refreshed so it shows the same login.
            for (int i = 0; i < parentForm.tabBar.Items.Count; i++)
            {
                if (((EpModule) parentForm.tabBar.Items[i].Tag).ModuleCode == Consts.ModuleCode.UserInfo)
                {
                    Control[] childs = parentForm.tabBar.TabControl.TabPages[i].Controls.Find("CtrUserInfo", true);
                    if (childs.Length > 0)
                    {
                        ((CtrUserInfo)childs[0]).InitLogin();
                    }
                }
            }

            DoResetHomeFunction();

            // Re-runs the layout now; the handler ignores its arguments, so nulls are enough.
            PnlLoginTop_SizeChanged(null,null);
        }

        /// <summary>
        /// With pay-per-view enabled, a click by a logged-in user does nothing. Otherwise a
        /// logged-out user gets the login form and a logged-in user gets the profile editor.
        /// </summary>
        public override void PicHead_Click(object sender, EventArgs e)
        {
            if (BasicDB.Instance.IsShowPayPerView)
            {
                if (AdvanceTBGlobalInfo.gUser.IsLogin)
                    return;
            }
            if (!AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                ShowLoginForm();
                return;
            }
            ShowUserEdit();
        }

        /// <summary>
        /// 去购买
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkToBuy_Click(object sender, EventArgs e)
        {
            if (!AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                ShowLoginForm();
            }
            // IsLogin is checked again after the login form, so the VIP form opens only if that
            // login succeeded.
            if (AdvanceTBGlobalInfo.gUser.IsLogin)
                ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
        }

        /// <summary>
        /// Centres panels 0, 1 and 3 in the right half of pnlRight. With width 780 and pnlHead 107,
        /// pnlRight is 673 and its half is 336. Then (336 - 360) / 2 truncates to -12, so left is
        /// 324. top is (136 - 110) / 2 = 13.
        /// </summary>
        protected virtual void PnlLoginTop_SizeChanged(object sender, EventArgs e)
        {
            pnlRight.Width = Width - pnlHead.Width;
            int left = (((pnlRight.Width / 2) - 360) / 2) + (pnlRight.Width / 2);
            int top = (pnlRight.Height - pnlVipKF0.Height) / 2;
            // The three panels share one origin; InitLogin makes at most one of them visible at a
            // time.
            pnlVipKF0.Location = pnlVipKF1.Location = pnlVipKF3.Location = new Point(left, top);
            // With width 780 this asks for 330, which the 380 minimum raises. Being under 400, the
            // panel is then right-aligned at x 673 - 380 = 293.
            pnlVipKF2.Size = new Size((Width/2)-60, pnlVipKF0.Height);
            if (pnlVipKF2.Width < 400)
            {
                pnlVipKF2.Location = new Point(pnlRight.Width - pnlVipKF2.Width, top);
            }
            else
            {
                pnlVipKF2.Location = new Point(left - 40, top);
            }
            tabKF.SizeMode = TabSizeMode.Normal;
            setButtonLocation();
        }

        /// <summary>
        /// 拨打客服
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnKfLine1_Click(object sender, EventArgs e)
        {
            // The hotline page is found at run time by its assembly and class name strings, so
            // renaming TabKFLine or moving it to another assembly must be matched here.
            EpModule em = new EpModule()
            {
                ModuleCode = TBTool.Code.ModuleCode.KFLine,
                AssemblyName_Form = "TorveRex.Pro.dll",
                FullClassName_Form = "TorveRex.Pro.Component.TabKFLine",
                ModuleName = "客服热线",
            };
            parentForm.OpenCustomForm(em, null);
        }

        /// <summary>
        /// 切换当前平台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnChoosePlatform_Click(object sender, EventArgs e)
        {
            // The platform dialog is created through TBContext at a fixed 1100x700. On OK,
            // subscribers of AfterChoosePlatForm get the click's sender and args; this handler
            // does not call InitLogin itself.
            PlatformChoosePage frm = TBContext.GetExtType<PlatformChoosePage>(null);
            frm.TBContext = TBContext;
            frm.SourceControl = this;
            frm.Size = new Size(1100,700);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                lblAreaName.AutoSize = true;

                if (AfterChoosePlatForm != null)
                    AfterChoosePlatForm(sender, e);
            }
            setButtonLocation();
            // Always returns the tab strip to its first page, the business page, whatever the
            // dialog result.
            tabKF.SelectedIndex = 0;
        }

        /// <summary>
        /// 切换当前账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BlueLinkLabel1_Click(object sender, EventArgs e)
        {
            // A null enterprise list is treated as not logged in.
            if (AdvanceTBGlobalInfo.gUser.AllEnterprise == null)
            {
                MsgBox.ShowInformation("请先登录客户端");
                return;
            }

            frmSelCompany fCompany = new frmSelCompany
            {
                TBContext = TBContext,
                frmHomeBase = parentForm
            };
            if (fCompany.ShowDialog() == DialogResult.OK && AdvanceTBGlobalInfo.gUser.nowEnterprise != null)
            {
                // On OK with a company selected, its danweiguid is saved under
                // SystemParams/currentdanwei in Param.ini in the application folder, and the strip
                // is then rebuilt.
                string ixml = AppDomain.CurrentDomain.BaseDirectory + "Param.ini";
                RWIniHelper.WriteValue("SystemParams", "currentdanwei",
                    AdvanceTBGlobalInfo.gUser.nowEnterprise.danweiguid, ixml);
                InitLogin();
            }
            setButtonLocation();
        }

        /// <summary>
        /// Shows the new-VIP info only for a logged-in user, with pay-per-view enabled and the
        /// network reachable.
        /// </summary>
        public virtual void PicHeadNewVip_MouseHover(object sender, EventArgs e)
        {
            if (AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                if (BasicDB.Instance.IsShowPayPerView && ComFunction.IsNetConnect())
                {
                    ShowNewVipLoginInfo();
                }
            }
        }

        protected void PicLoginVip_LocationChanged(object sender, EventArgs e)
        {
            if (VipCodeLabel != null)
            {
                VipCodeLabel.Location = new Point(picLoginVip.Location.X + 20, picLoginVip.Location.Y + 3);
            }
        }

        protected virtual void setButtonLocation()
        {
            // The width cap is 40% of pnlRight, minus the switch link, a 15 px gap and the area
            // label's x. With pnlRight 673 that is 269 - 34 - 15 - 20 = 200.
            int MaxlblCompWidth = Convert.ToInt32(this.pnlRight.Width * 0.4) - this.btnChoosePlatform.Width - 15 - this.lblAreaName.Location.X;
            // AutoSize is switched back on first so each label measures its full text before it is
            // capped.
            lblAreaName.AutoSize = lblCompanyName.AutoSize = lblUserName.AutoSize = true;
            if (this.lblAreaName.Width > MaxlblCompWidth)
            {
                this.lblAreaName.AutoSize = false;
                this.lblAreaName.Size = new Size(MaxlblCompWidth, this.lblAreaName.Height);
            }
            if (this.lblCompanyName.Width > MaxlblCompWidth)
            {
                this.lblCompanyName.AutoSize = false;
                this.lblCompanyName.Size = new Size(MaxlblCompWidth, this.lblCompanyName.Height);
            }
            // The user name cap is 40% of pnlRight minus its own x, for example 269 - 20 = 249. A
            // cut name gets its full text as a tooltip, and AutoEllipsis from the designer marks
            // the cut.
            if (this.lblUserName.Width > Convert.ToInt32(this.pnlRight.Width * 0.4) - this.lblUserName.Location.X)
            {
                this.lblUserName.AutoSize = false;
                this.lblUserName.Size = new Size(Convert.ToInt32(this.pnlRight.Width * 0.4) - this.lblUserName.Location.X, this.lblUserName.Height);
                this.dSkinToolTip1.SetToolTip(this.lblUserName, this.lblUserName.Text);
            }
            // Each switch link sits 10 px after its label on the same row; the company link is
            // placed but then always hidden.
            this.btnChoosePlatform.Location = new System.Drawing.Point(this.lblAreaName.Location.X + this.lblAreaName.Width + 10, this.lblAreaName.Location.Y );
            this.btnChooseCompany.Location = new Point(lblCompanyName.Location.X + lblCompanyName.Width + 10, lblCompanyName.Location.Y );
            btnChooseCompany.Visible = false;
        }

        /// <summary>
        /// 商务客服、技术客服、客服热线 页签选项卡发生变化时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabKF_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Page order follows how the pages were added: 0 business, 1 technical, 2 hotline. A
            // page whose QR picture is empty, and the hotline page, show the generic icon picKfWx
            // instead of a QR panel.
            var selIndex = tabKF.SelectedIndex;
            switch (selIndex)
            {
                case 1:
                    if (picWx_JS.Image == null)
                    {
                        pnlWx_JS.Visible = pnlWx_SW.Visible = false;
                        picKfWx.Visible = true;
                        break;
                    }
                    pnlWx_JS.Visible = true;
                    pnlWx_SW.Visible = picKfWx.Visible = false;
                    break;
                case 0:
                    if (picWx_SW.Image == null)
                    {
                        pnlWx_JS.Visible = pnlWx_SW.Visible = false;
                        picKfWx.Visible = true;
                        break;
                    }
                    pnlWx_SW.Visible = true;
                    pnlWx_JS.Visible = picKfWx.Visible = false;
                    break;
                case 2:
                    picKfWx.Visible = true;
                    pnlWx_JS.Visible = pnlWx_SW.Visible = false;
                    break;
            }
        }

        private void lblUserName_MouseEnter(object sender, EventArgs e)
        {
            // Entering the label highlights the name in blue; leaving restores the designer colour
            // 21, 42, 71.
            lblUserName.ForeColor = Color.FromArgb(13, 94, 250);
        }

        private void lblUserName_MouseLeave(object sender, EventArgs e)
        {
            lblUserName.ForeColor = Color.FromArgb(21, 42, 71);
        }

        /// <summary>
        /// Parameterless wrapper so InitLogin can be passed to Invoke as a MethodInvoker.
        /// </summary>
        private void InvokeInitLogin()
        {
            InitLogin();
        }

        /// <summary>
        /// Returns the text between the WxQRCodePic key and the next quote. For
        /// {"msg":{"WxQRCodePic":"abc"}} it returns abc. Without the key the input comes back
        /// unchanged, and without a closing quote everything after the key is returned.
        /// </summary>
        private static string ExtractQrBase64(string value)
        {
            const string key = "\"WxQRCodePic\":\"";
            int start = value.IndexOf(key);
            if (start < 0) return value;
            start += key.Length;
            int end = value.IndexOf('"', start);
            return end < 0 ? value.Substring(start) : value.Substring(start, end - start);
        }
    }
}
