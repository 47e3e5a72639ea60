/*
 * Shows the signed-in state on the home form (user name, company, region platform, avatar and VIP
 * icon) and runs the login, VIP purchase, user-edit and access checks. InitLogin is the one redraw
 * routine: the login, purchase, user-edit and company dialogs are modal, and once each closes the
 * code refreshes the global user AdvanceTBGlobalInfo.gUser from the server where needed and calls
 * InitLogin again. homeBaseForm is filled lazily from ParentForm by each entry point that needs
 * it. Two one-minute timers, started by InitLogin for logged-in users, poll for forced logout and
 * VIP expiry; the worker threads from DoReset and DoCheckLoginStatus hand their work back to the
 * UI thread through Invoke. CanUseVip decides whether a feature may run and may open the login or
 * purchase window before it answers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

using DSkin.Controls;

using TalreNex.Controls;

using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.ProForm;
using TorveRex.Pro.ProForm.Platform;

using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;

using Newtonsoft.Json.Linq;

using Label = System.Windows.Forms.Label;
using Timer = System.Windows.Forms.Timer;

namespace TorveRex.Pro.Base
{
    /// <summary>
    /// 该基类提供写好的登录逻辑
    /// </summary>
    public partial class CtrHomeLoginBase : Component.HomeLoginBase
    {
        /// <summary>
        /// The login dialog from the latest ShowLoginForm call; each call replaces it with a new
        /// instance.
        /// </summary>
        private frmLoginBase login;
        /// <summary>
        /// Set by a cast of ParentForm, so a parent form that is not an EpHomeBase makes the cast
        /// throw InvalidCastException.
        /// </summary>
        private EpHomeBase homeBaseForm;

        // The purchase windows' type and third argument (WebBrowserForm(type, url, title)); not declared in
        // the first commit, their values not shipped: the names as text.
        private const string cUrlTitle = "cUrlTitle";
        private const string cUrlWait = "cUrlWait";

        #region 构造函数
        /// <summary>
        /// Only builds the designer controls; reading user data waits for Load, when DesignMode and
        /// ParentForm can be checked.
        /// </summary>
        public CtrHomeLoginBase()
        {
            InitializeComponent();


        }
        #endregion 构造函数

        #region 事件处理
        /// <summary>
        /// 初始化功能
        /// </summary>
        private void ctrHomeLoginBase_Load(object sender, EventArgs e)
        {
            // Stops the designer from running InitLogin, which reads global user state and theme
            // resources.
            if (DesignMode)//表面处于设计阶段，不执行BindData();
                return;
            if (this.homeBaseForm == null)
            {
                // Captured here so the dialogs opened later have an owner form to sit over.
                this.homeBaseForm = (EpHomeBase)this.ParentForm;
            }
            // First paint of the login area; the same method is called again after every dialog
            // that can change the user.
            InitLogin();
        }

        /// <summary>
        /// Redraws the whole panel from TBContext and gUser; safe to call repeatedly because it
        /// sets every value it uses and starts the timers only when they are not already running.
        /// </summary>
        public override void InitLogin()
        {
            // AutoSize lets the labels take the width of whatever text is set below, instead of
            // the fixed 170 px from the designer.
            lblAreaName.AutoSize = true;
            this.lblCompanyName.AutoSize = true;
            if (TBContext.PrefecturePlatformInfo != null)
            {
                this.lblAreaName.Text = TBContext.PrefecturePlatformInfo.platformname;
                // The tooltip carries the fuller "BelongXiaQu-platformname" text, while the label
                // shows only the platform name.
                this.dSkinToolTip1.SetToolTip(this.lblAreaName, TBContext.PrefecturePlatformInfo.BelongXiaQu + @"-" + TBContext.PrefecturePlatformInfo.platformname);
            }
            else
            {
                lblAreaName.Text = @"请选择区划平台";
            }

            // Background comes from the current theme, so a theme change takes effect on the next
            // InitLogin.
            this.BackgroundImage = TBContext.GetThemeResource("login_background");
            //判断当contorl为线程访问线程时，直接调用init方法
            if (this.InvokeRequired)
            {
                // Re-runs the whole method on the UI thread and returns, so the remaining control
                // updates happen on the thread that owns the controls.
                this.Invoke(new System.Windows.Forms.MethodInvoker(this.InitLogin));
                return;
            }

            picHead.Location = new System.Drawing.Point(0, (pnlHead.Height - picHead.Height) / 2);

            //头像
            this.pnlHead.Visible = true;

            // With the designer sizes (panel 101x140, avatar 70x70) this gives x = 101 - 70 = 31
            // and y = (140 - 70) / 2 = 35.
            picHead.Location = new System.Drawing.Point(pnlHead.Width - picHead.Width, (pnlHead.Height - picHead.Height) / 2);

            // Hides the VIP icon for guests; the logged-in branch below sets Visible to true again
            // in both of its cases.
            if (BasicDB.Instance.IfHideVipInfo)
            {
                this.picLoginVip.Visible = false;
            }

            // gUser may be null; the guest branch handles both a null user and one that is not
            // logged in.
            TBTool_User gUser = AdvanceTBGlobalInfo.gUser;
            this.lblUserName.AutoSize = true; ;
            // Guest state: login prompts in the tooltips, a non-VIP icon, a personal-user label
            // and the default photo.
            if (gUser == null || !gUser.IsLogin)
            {
                //游客状态
                this.dSkinToolTip1.SetToolTip(picHead, "登录界面");
                // Clicks on both the avatar and the name go to PicHead_Click, which opens the
                // login dialog for guests.
                this.dSkinToolTip1.SetToolTip(lblUserName, "登录界面");
                this.lblUserName.Text = "游客";

                // The non-VIP image is also shown to guests, so the icon still invites a purchase
                // through LinkToBuy_Click.
                picLoginVip.Image = TBContext.GetThemeResource("img_novip");
                this.lblCompanyName.Text = "个人用户";
                this.btnChooseCompany.Visible = false;

                picHead.BackgroundImageLayout = ImageLayout.Stretch;
                // A corner radius of Height - 1 (69 for the 70 px avatar) rounds the picture to a
                // near circle with a white border.
                picHead.DuiBackgroundRender.Radius = picHead.Height - 1;
                picHead.DuiBackgroundRender.BorderColor = Color.White;
                picHead.DuiBackgroundRender.RenderBorders = true;

                // The photo for guests always comes from the theme; nothing is downloaded.
                picHead.BackgroundImage = TBContext.GetThemeResource("default_photo");

            }
            else
            {
                //登录了
                this.lblUserName.Text = string.IsNullOrEmpty(gUser.UserName) ? gUser.Phone : gUser.UserName;
                // For logged-in users the same clicks open the personal centre through
                // ShowUserEdit.
                this.dSkinToolTip1.SetToolTip(lblUserName, "点击进入个人中心");
                this.dSkinToolTip1.SetToolTip(picHead, "点击进入个人中心");

                {
                    // Block that settles the company line.
                    this.lblCompanyName.Visible = true;
                    // Company precedence: the currently chosen enterprise's danweiname, then
                    // BQCompanyName, then the "please choose" prompt when both are empty.
                    string companyName = gUser.BQCompanyName;
                    if (gUser.nowEnterprise != null)
                    {
                        companyName = gUser.nowEnterprise.danweiname;
                    }
                    // An empty company name falls back to the prompt text rather than leaving the
                    // label blank.
                    this.lblCompanyName.Text = string.IsNullOrEmpty(companyName) ? "请选择企业" : companyName;
                }

                //头像优先approve的头像
                try
                {
                    // Downloads the avatar synchronously on the UI thread; a missing or bad URL, a
                    // network error or bad image data all land in the catch block.
                    using (Stream stream = WebRequest.Create(gUser.HeadPicUrl).GetResponse().GetResponseStream())
                    {
                        // The rounded-border style is applied only after the response stream
                        // opened, so a failed download keeps the fallback style.
                        picHead.BackgroundImageLayout = ImageLayout.Stretch;
                        picHead.DuiBackgroundRender.Radius = picHead.Height - 1;
                        picHead.DuiBackgroundRender.BorderColor = Color.White;
                        picHead.DuiBackgroundRender.RenderBorders = true;
                        // The decoded image and the stream are both disposed when these blocks
                        // end.
                        using (Image image = Image.FromStream(stream))
                        {
                            // Copying into a new Bitmap keeps the picture valid after the stream
                            // and the source Image are disposed; Image.FromStream needs its stream
                            // open for the image's lifetime.
                            picHead.BackgroundImage = new Bitmap(image);
                        }
                    }
                }
                catch
                {
                    // Fallback: the default photo zoomed, with no border.
                    picHead.BackgroundImageLayout = ImageLayout.Zoom;
                    picHead.DuiBackgroundRender.RenderBorders = false;
                    picHead.BackgroundImage = TBContext.GetThemeResource("default_photo");
                }

                //是否使用会员
                if (gUser.IsVip)
                {
                    picLoginVip.Image = TBContext.GetThemeResource("icon_vip");
                    this.picLoginVip.Visible = true;

                    // With a platform selected, the operator is looked up by prefecture GUID and
                    // platform GUID.
                    if (TBContext.PrefecturePlatformInfo != null)
                    {
                        gUser.CSInfo = new Service_Platform(new Dictionary<string, object>()).GetRandomCsisOperator(TBContext.PrefecturePlatformInfo.PrefectureGuid, TBContext.PrefecturePlatformInfo.platformguid);
                    }
                    else
                    {
                        // This overload receives PrefecturePlatformInfo itself, which is null in
                        // this branch.
                        gUser.CSInfo = new Service_Platform(new Dictionary<string, object>()).GetRandomCsisOperator(TBContext.PrefecturePlatformInfo);
                    }
                }
                else
                {
                    // Non-VIP users see the non-VIP icon with a tooltip offering VIP; clicking it
                    // runs LinkToBuy_Click.
                    picLoginVip.Image = TBContext.GetThemeResource("img_novip");
                    this.picLoginVip.Visible = true;
                    dSkinToolTip1.SetToolTip(picLoginVip, "点击开通VIP");
                }



                // Started only when the config asks for login checks and the timer is idle, so
                // repeated InitLogin calls do not reset the one-minute countdown.
                if (BasicDB.Instance.NeedCheckLogin && !timerLogout.Enabled)
                {
                    // Enabled, Interval and Start set the same 60000 ms cycle as the designer;
                    // TimerLogout_Tick stops it again after logout.
                    this.timerLogout.Enabled = true;
                    this.timerLogout.Interval = 60000;
                    this.timerLogout.Start();
                }

                // The expiry timer runs only for VIP users; TimerVip_Tick stops it once the user
                // is no longer logged in or no longer VIP.
                if (AdvanceTBGlobalInfo.gUser.IsVip && !timerVip.Enabled)
                {
                    // Restarted here after a stop, when a later InitLogin finds a VIP user again.
                    this.timerVip.Enabled = true;
                    this.timerVip.Interval = 60000;
                    this.timerVip.Start();
                }
            }

            // The repaint comes before the VIP icon is placed 5 px right of the auto-sized name
            // label: a label at x 22 that is 55 px wide puts the icon at x 82.
            lblUserName.Refresh();
            //会员图标位置
            picLoginVip.Location = new Point(lblUserName.Width + lblUserName.Location.X + 5, picLoginVip.Location.Y);

            // Whatever the branches above set, the company button is hidden at the end of every
            // redraw.
            btnChooseCompany.Visible = false;

            // Hooks for subclasses, called last so they see final label sizes; setKF gets null
            // when there is no user object.
            setButtonLocation();
            setKF(gUser == null ? null : gUser.CSInfo);
        }

        /// <summary>
        /// 充值按钮位置
        /// </summary>
        public virtual void setButtonLocation()
        { }

        /// <summary>
        /// 设置客服
        /// </summary>
        /// <param name="csinfo"></param>
        public virtual void setKF(CSInfo csinfo)
        { }

        /// <summary>
        /// Wired to both the avatar and the user-name label: guests get the login dialog, logged-in
        /// users get the user editor.
        /// </summary>
        public virtual void PicHead_Click(object sender, EventArgs e)
        {
            if (!AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                // After the dialog closes, ShowLoginForm redraws the panel itself.
                ShowLoginForm();
            }
            else
            {
                //触发 ShowUserEdit
                ShowUserEdit();
            }
        }

        /// <summary>
        /// 登出点击
        /// </summary>
        public virtual void LblLogout_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the same login dialog as a guest click on the avatar.
        /// </summary>
        public virtual void BtnToLogin_Click(object sender, EventArgs e)
        {
            ShowLoginForm();
        }

        /// <summary>
        /// Refreshes VIP state in the background through DoReset rather than redrawing straight
        /// away.
        /// </summary>
        public virtual void ShowLoginInfo()
        {
            DoReset();
        }

        /// <summary>
        /// 登录框
        /// </summary>
        public override void ShowLoginForm()
        {
            // Lazily binds the owner form, because this can be called before Load when the control
            // is used from code.
            if (this.homeBaseForm == null)
            {
                this.homeBaseForm = (EpHomeBase)this.ParentForm;
            }
            // A new dialog each time; FormClosing runs DialogClosed so the home form is brought
            // back to the front.
            login = new frmLoginBase();
            login.frmHomeBase = homeBaseForm;
            login.TBContext = TBContext;
            login.FormClosing += new FormClosingEventHandler(DialogClosed);
            // ShowDialog blocks until the dialog closes, so the InitLogin below already sees the
            // result of the login.
            login.ShowDialog(homeBaseForm);

            InitLogin();

            {
                // Tools flagged IsNewBQTool also rebind the notice image; the cast needs the home
                // form to be a frmTabHomeBase.
                if (TBContext.IsNewBQTool)
                {
                    ((frmTabHomeBase)this.homeBaseForm).BindNoticeImg();
                }
            }
        }

        /// <summary>
        /// 登录框
        /// </summary>
        public override void ShowLoginForm(bool ShowMask)
        {
            // Same as the overload without a parameter, except that the dialog gets frmHomeBase
            // only when ShowMask is true.
            if (this.homeBaseForm == null)
            {
                this.homeBaseForm = (EpHomeBase)this.ParentForm;
            }
            login = new frmLoginBase();
            // Without ShowMask the dialog is not given the home form reference.
            if (ShowMask)
            {
                login.frmHomeBase = homeBaseForm;
            }
            login.TBContext = TBContext;
            login.FormClosing += new FormClosingEventHandler(DialogClosed);
            login.ShowDialog(homeBaseForm);
            InitLogin();

            {
                if (TBContext.IsNewBQTool)
                {
                    ((frmTabHomeBase)this.homeBaseForm).BindNoticeImg();
                }
            }
        }

        /// <summary>
        /// 购买VIP弹窗
        /// </summary>
        /// <param name="UserGuid">用户guid</param>
        /// <param name="BiaoDuanBH">标段编号</param>
        /// <param name="XiaQuCode">区划代码</param>
        public override void ShowVipForm(string UserGuid, string BiaoDuanBH, string XiaQuCode)
        {
            // Builds the VIP purchase URL, shows it modally over a masked home form, then reloads
            // the user's VIP state and redraws.
            if (this.homeBaseForm == null)
            {
                this.homeBaseForm = (EpHomeBase)this.ParentForm;
            }

            // The mask is hidden on both exits: the early return for a missing URL and the line
            // after the browser closes.
            homeBaseForm.ShowMaskLayer();

            string mOpenUrl = cUrlWait;
            string buyUrl = BasicDB.Instance.BQ_BuyVipUrl;
            WebBrowserForm bs;
            // Certificate-based purchase: the URL carries the certificate dog number and, when
            // supplied, the section code and region code.
            if (BasicDB.Instance.Vip_BuyType.Equals(BasicDB.ProVipBuyType.CertDogNum))
            {
                string sCertdogNum = AdvanceTBGlobalInfo.gUser.CertDogNum;

                Trip3DES des3 = new Trip3DES();

                // The separator depends on whether the URL already has a query: a URL without "?"
                // gets "?DogNum=...", one with "?" gets "&DogNum=...".
                buyUrl = buyUrl + (buyUrl.Contains("?") ? "&" : "?") + "DogNum=" + sCertdogNum;

                if (!string.IsNullOrEmpty(BiaoDuanBH))
                {
                    // "&" is always right from here on, because DogNum has just opened or extended
                    // the query.
                    buyUrl = buyUrl + "&BiaoDuanBH=" + BiaoDuanBH;
                }
                if (!string.IsNullOrEmpty(XiaQuCode))
                {
                    buyUrl = buyUrl + "&XiaQuCode=" + XiaQuCode;
                }
            }
            else
            {
                // Account-based purchase: an empty purchase URL is reported and aborts only on
                // this path.
                string ProductGuid = BasicDB.Instance.BQ_ProductGuid;
                if (string.IsNullOrEmpty(buyUrl))
                {
                    MsgBox.ShowError("请联系管理员，配置VIP信息！");
                    homeBaseForm.HideMaskLayer();
                    return;
                }
                // Each parameter is added only when it has a value and the URL does not already
                // name the key, compared in lowercase, so keys written into the configured URL
                // take precedence.
                if (!String.IsNullOrEmpty(ProductGuid) && !buyUrl.ToLower().Contains("productguid"))
                {
                    if (buyUrl.Contains("?"))
                    {
                        buyUrl = buyUrl + "&productguid=" + ProductGuid;
                    }
                    else
                    {
                        buyUrl = buyUrl + "?productguid=" + ProductGuid;
                    }
                }


                // ZhQ_Guid goes out under the key VPNGuid.
                if (!String.IsNullOrEmpty(TBContext.BasicDB.ZhQ_Guid) && !buyUrl.ToLower().Contains("vpnguid"))
                {
                    if (buyUrl.Contains("?"))
                    {
                        buyUrl = buyUrl + "&VPNGuid=" + TBContext.BasicDB.ZhQ_Guid;
                    }
                    else
                    {
                        buyUrl = buyUrl + "?VPNGuid=" + TBContext.BasicDB.ZhQ_Guid;
                    }
                }

                // prefectureno is added only when PrefectureInfo is loaded and its
                // basic.prefectureno is not empty.
                if (!buyUrl.ToLower().Contains("prefectureno") && TBContext.PrefectureInfo != null && !string.IsNullOrEmpty(TBContext.PrefectureInfo.basic.prefectureno))
                {
                    if (buyUrl.Contains("?"))
                    {
                        buyUrl = buyUrl + "&prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                    }
                    else
                    {
                        buyUrl = buyUrl + "?prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                    }
                }

                // danweiguid (the user's unit) is sent only under the new VIP system.
                if (BasicDB.Instance.IfNewVIPSystem && !String.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.DanWeiGuid) && !buyUrl.ToLower().Contains("danweiguid"))
                {
                    if (buyUrl.Contains("?"))
                    {
                        buyUrl = buyUrl + "&danweiguid=" + AdvanceTBGlobalInfo.gUser.DanWeiGuid;
                    }
                    else
                    {
                        buyUrl = buyUrl + "?danweiguid=" + AdvanceTBGlobalInfo.gUser.DanWeiGuid;
                    }
                }

                //5.2新增查看授权
                if (BasicDB.Instance.IfNewVIPSystem && !buyUrl.Contains("fromclient"))
                {
                    // Unlike the other keys, the test for fromclient is case-sensitive, so only
                    // the lowercase spelling counts as already present.
                    if (buyUrl.Contains("?"))
                    {
                        buyUrl += "&fromclient=1";
                    }
                    else
                    {
                        buyUrl += "?fromclient=1";
                    }
                }
            }
            // Both branches pass the finished URL through GetBQUrl before it is opened.
            buyUrl = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(buyUrl);
            // The window gets the constant title, the URL and the wait value held in mOpenUrl.
            bs = new WebBrowserForm(cUrlTitle, buyUrl, mOpenUrl);

            bs.TBContext = TBContext;
            // Fixed 1100x700 window without a maximize button.
            bs.Size = new Size(1100, 700);
            bs.ShowMaxButton = false;
            if (BasicDB.Instance.IfNewVIPSystem)
            {
                // Copy requests from the page are handled only under the new VIP system.
                bs.doCopyText += CopyText;
            }
            // Modal: all code below runs after the user closes the purchase page.
            bs.ShowDialog(homeBaseForm);
            homeBaseForm.HideMaskLayer();
            //判断是否完成充值
            string sError = "";
            // Reloads VIP state the same way it was bought: a CA login with the current
            // certificate serial when one is present, otherwise a fresh user detail fetch.
            if (BasicDB.Instance.Vip_BuyType.Equals(BasicDB.ProVipBuyType.CertDogNum))
            {
                string sCertdogNum = TBContext.CAContext.GetCertSN();
                if (!string.IsNullOrEmpty(sCertdogNum))
                {
                    Service_CALogin loginService = new Service_CALogin();
                    loginService.CALogin(sCertdogNum, ref sError);
                }
            }
            else
            {
                ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.Phone, AdvanceTBGlobalInfo.gUser.CertDogNum, ref sError);
            }
            #region 购买或界面退出后的操作

            // Returns focus to the home form, then redraws so a new VIP status or expiry shows at
            // once.
            homeBaseForm.BringToFront();

            InitLogin();

            #endregion
        }

        /// <summary>
        /// 购买功能授权
        /// </summary>
        /// <param name="UserGuid"></param>
        /// <param name="BiaoDuanBH"></param>
        /// <param name="XiaQuCode"></param>
        /// <param name="applicationguid"></param>
        public void ShowFunVipForm(string UserGuid, string BiaoDuanBH, string XiaQuCode, string applicationguid)
        {
            // Per-function authorization purchase; follows ShowVipForm's account path but uses
            // BQ_FunVipUrl, adds platformcode and applicationguid, and always sends fromclient and
            // handles copy.
            if (this.homeBaseForm == null)
            {
                this.homeBaseForm = (EpHomeBase)this.ParentForm;
            }

            homeBaseForm.ShowMaskLayer();

            string mOpenUrl = cUrlWait;

            // The function purchase URL is configured apart from the VIP URL; an empty one aborts
            // after the mask is hidden.
            string buyUrl = BasicDB.Instance.BQ_FunVipUrl;
            string ProductGuid = BasicDB.Instance.BQ_ProductGuid;

            if (string.IsNullOrEmpty(buyUrl))
            {
                MsgBox.ShowError("请联系管理员，配置VIP信息！");
                homeBaseForm.HideMaskLayer();
                return;
            }
            // Same add-if-missing rule as ShowVipForm: value present and key absent in a lowercase
            // compare.
            if (!String.IsNullOrEmpty(ProductGuid) && !buyUrl.ToLower().Contains("productguid"))
            {
                if (buyUrl.Contains("?"))
                {
                    buyUrl = buyUrl + "&productguid=" + ProductGuid;
                }
                else
                {
                    buyUrl = buyUrl + "?productguid=" + ProductGuid;
                }
            }


            if (!String.IsNullOrEmpty(TBContext.BasicDB.ZhQ_Guid) && !buyUrl.ToLower().Contains("vpnguid"))
            {
                if (buyUrl.Contains("?"))
                {
                    buyUrl = buyUrl + "&VPNGuid=" + TBContext.BasicDB.ZhQ_Guid;
                }
                else
                {
                    buyUrl = buyUrl + "?VPNGuid=" + TBContext.BasicDB.ZhQ_Guid;
                }
            }

            // platformcode comes from GetXiaQuCode and is skipped when IfLightPro is set.
            if (!buyUrl.ToLower().Contains("platformcode") && !BasicDB.Instance.IfLightPro)
            {
                if (buyUrl.Contains("?"))
                {
                    buyUrl = buyUrl + "&platformcode=" + TBContext.GetXiaQuCode();
                }
                else
                {
                    buyUrl = buyUrl + "?platformcode=" + TBContext.GetXiaQuCode();
                }
            }
            if (!buyUrl.ToLower().Contains("prefectureno") && TBContext.PrefectureInfo != null && !string.IsNullOrEmpty(TBContext.PrefectureInfo.basic.prefectureno))
            {
                if (buyUrl.Contains("?"))
                {
                    buyUrl = buyUrl + "&prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                }
                else
                {
                    buyUrl = buyUrl + "?prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                }
            }

            // applicationguid names the function being bought and comes from the caller, such as
            // CanUseVip's loginParams.ApplicationGuid.
            if (!String.IsNullOrEmpty(applicationguid) && !buyUrl.ToLower().Contains("applicationguid"))
            {
                if (buyUrl.Contains("?"))
                {
                    buyUrl = buyUrl + "&applicationguid=" + applicationguid;
                }
                else
                {
                    buyUrl = buyUrl + "?applicationguid=" + applicationguid;
                }
            }


            //5.2添加功能授权单位
            if (BasicDB.Instance.IfNewVIPSystem && !String.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.DanWeiGuid) && !buyUrl.ToLower().Contains("danweiguid"))
            {
                // The unit GUID is sent only under the new VIP system and when the user has one.
                if (buyUrl.Contains("?"))
                {
                    buyUrl = buyUrl + "&danweiguid=" + AdvanceTBGlobalInfo.gUser.DanWeiGuid;
                }
                else
                {
                    buyUrl = buyUrl + "?danweiguid=" + AdvanceTBGlobalInfo.gUser.DanWeiGuid;
                }
            }

            //5.2新增查看授权
            if (!buyUrl.Contains("fromclient"))
            {
                // Here fromclient is added whatever the VIP system setting, unlike in ShowVipForm.
                if (buyUrl.Contains("?"))
                {
                    buyUrl += "&fromclient=1";
                }
                else
                {
                    buyUrl += "?fromclient=1";
                }
            }
            // Same final GetBQUrl step and window settings as the VIP purchase window.
            buyUrl = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(buyUrl);
            WebBrowserForm bs = new WebBrowserForm(cUrlTitle, buyUrl, mOpenUrl);

            bs.TBContext = TBContext;
            bs.Size = new Size(1100, 700);
            bs.ShowMaxButton = false;
            // Copy from the page is always handled here.
            bs.doCopyText += CopyText;
            bs.ShowDialog(homeBaseForm);
            homeBaseForm.HideMaskLayer();
            //判断是否完成充值
            string sError = "";

            // Refreshes gUser after the page closes, so CanUseVip can recheck authorization
            // straight away.
            ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.Phone, AdvanceTBGlobalInfo.gUser.CertDogNum, ref sError);

            #region 购买或界面退出后的操作

            // Redraws the panel with the refreshed user.
            InitLogin();

            #endregion
        }

        /// <summary>
        /// The browser raises the event with the text to copy as sender; its ToString is put on the
        /// clipboard and echoed in a confirmation.
        /// </summary>
        private void CopyText(object sender, EventArgs e)
        {
            ComFunction.SetText(sender.ToString());
            MsgBox.ShowInformation("已复制:" + sender.ToString());
        }

        /// <summary>
        /// Empty hook for subclasses.
        /// </summary>
        public virtual void PicHead_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns true when the feature may run; checks run in a fixed order, and a failed check
        /// may open a login or purchase window and recheck once before refusing.
        /// </summary>
        public override bool CanUseVip(LoginParams loginParams)
        {
            // The network check runs first and refuses everything; the message tells apart "no
            // platform chosen" from "network failure".
            if (!ComFunction.IsNetConnectOrNoPlatform())//区划平台网络连接检查
            {
                if (TBContext.Instance.PrefecturePlatformInfo == null || TBContext.Instance.PrefecturePlatformInfo.platformguid == null)
                {
                    MsgBox.ShowKnown("区划平台网络连接失败！请选择区划平台!");
                }
                else
                {
                    MsgBox.ShowKnown("区划平台网络连接失败！请检查网络!");
                }
                return false;
            }

            // New VIP system: login is required, then the server decides per application; no other
            // rule below is consulted.
            if (BasicDB.Instance.IfNewVIPSystem)
            {
                if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    // One login attempt is offered; closing the dialog without logging in refuses
                    // the feature.
                    this.ShowLoginForm();
                    if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                    {
                        return false;
                    }
                }
                string error = "";
                string authorized = "";
                Service_Unity unity = new Service_Unity();
                // Unauthorized users get the function purchase window, then one more server check
                // decides.
                if (!unity.isauthorized(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, loginParams.ApplicationGuid, ref authorized, ref error))
                {
                    ShowFunVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "", loginParams.ApplicationGuid);
                    if (!unity.isauthorized(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, loginParams.ApplicationGuid, ref authorized, ref error))
                    {
                        return false;
                    }
                }
                return true;
            }

            // Legacy rules start here: a VIP still valid by date allows everything.
            if (ProLoginHelper.IsUseVip_Date())
                return true;

            // Per-function rule against the configured VipCheckFunction list. With config
            // "export_end,import": "Export" finds "export_end" and is allowed; "Import" finds
            // "import" and needs VIP; "Print" is not listed and is allowed.
            if (!string.IsNullOrEmpty(loginParams.VipCheckFunction))
            {
                // An empty config list allows every function.
                if (string.IsNullOrEmpty(BasicDB.Instance.VipCheckFunction) || (BasicDB.Instance.VipCheckFunction.ToLower().Contains(loginParams.VipCheckFunction.ToLower() + "_end")))
                    return true;

                if (BasicDB.Instance.VipCheckFunction.ToLower().Contains(loginParams.VipCheckFunction.ToLower()))
                {
                    // In mock mode no purchase window is shown, so only the date check below
                    // decides.
                    if (!TBContext.IsMock)
                    {
                        ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
                    }
                    if (!ProLoginHelper.IsUseVip_Date())
                        return false;
                }
                else
                {
                    return true;
                }

                return true;
            }

            // Certificate rule: access is tied to the certificate and the section being worked on.
            if (BasicDB.Instance.Vip_BuyType.Equals(BasicDB.ProVipBuyType.CertDogNum))//根据证书判断
            {
                // Opening a form is always allowed; the check happens when the section is used.
                if (loginParams.IsOpenForm)//打开界面时需要加载，无需判断登录
                    return true;
                // No section code means refusal, without a message.
                if (string.IsNullOrEmpty(loginParams.BiaoDuanBM))
                    return false;
                // The section's area is looked up before the certificate is read, but its
                // ErrorInfo is checked after the certificate has been read.
                var SectionNameInIni = TBContext.GetAreaByBiaoDuanBM(loginParams.BiaoDuanBM);
                // With AdvancedLoginType "2" the certificate serial and unit name are read from
                // the CA context into gUser, replacing earlier values.
                if (BasicDB.Instance.AdvancedLoginType.Equals("2"))   //如果为证书登录，则使用安全助手性CA证书的序列号
                {
                    string SNbyCAAPI = TBContext.CAContext.GetCertSN();
                    if (string.IsNullOrEmpty(SNbyCAAPI))
                    {
                        MsgBox.ShowInformation("请先插入正确的证书并输入密码");
                        return false;
                    }
                    AdvanceTBGlobalInfo.gUser.CertDogNum = SNbyCAAPI;        //如果为证书登录，则使用安全助手性CA证书的序列号
                    AdvanceTBGlobalInfo.gUser.CertDanweiName = TBContext.CAContext.GetCertUnitName();        //取证书内的单位名
                }

                if (!string.IsNullOrEmpty(SectionNameInIni.ErrorInfo))
                {
                    MsgBox.ShowError(SectionNameInIni.ErrorInfo);
                    return false;
                }
                // Refuses when the file's certificate unit and the current certificate's unit both
                // exist and differ; FileType "2", "5" or any other value picks the document name
                // used in the message.
                if (!string.IsNullOrEmpty(loginParams.CertDW) && !string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDanweiName) && !loginParams.CertDW.Equals(AdvanceTBGlobalInfo.gUser.CertDanweiName))
                {
                    string FileName;
                    switch (loginParams.FileType)
                    {
                        case "2":
                            FileName = "项目登记表";
                            break;
                        case "5":
                            FileName = "多数据导出";
                            break;
                        default:
                            FileName = "工程量清单";//工程量清单
                            break;
                    }
                    MsgBox.ShowError("此子程序必须用(" + FileName + "单位名称)" + loginParams.CertDW + "制作的（" + FileName + "）、才可制作投标文件。\r\n您当前使用的是(" + FileName + "单位名称)" + AdvanceTBGlobalInfo.gUser.CertDanweiName + "制作的（" + FileName + "），制作出来的投标文件不符合规定，开标无法正常开标、投标文件无法上传。请更换正确的证书重新导入。");
                    return false;
                }

                // The region code from the section lookup is stored in loginParams and later
                // passed as XiaQuCode to the purchase URL.
                loginParams.AreaName = SectionNameInIni.XiaoQuCode;

                string sError = "";
                // A failure with an error text is shown and refused at once; a failure without one
                // opens the purchase window and rechecks once.
                if (!ProLoginHelper.IsUseVip(loginParams, ref sError))
                {
                    if (sError != "")
                    {
                        MsgBox.ShowError(sError);
                        return false;
                    }
                    //购买会员弹窗 并登录
                    ShowVipForm("", loginParams.BiaoDuanBM, loginParams.AreaName);

                    if (!ProLoginHelper.IsUseVip(loginParams, ref sError))
                        return false;
                }
                return true;
            }
            else
            {
                // Account rule: reached only when the date check above failed, so after login the
                // purchase window is always shown (except in mock mode), then the date check
                // decides.
                if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    this.ShowLoginForm();
                    if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                    {
                        return false;
                    }
                }

                if (!TBContext.IsMock)
                {
                    ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
                }
                if (!ProLoginHelper.IsUseVip_Date())
                    return false;

                return true;
            }
        }

        /// <summary>
        /// 重置VIP状态
        /// </summary>
        public virtual void DoReset()
        {
            // ResetVip runs on a new STA thread, which hands the work back to the UI thread, so
            // the caller returns at once.
            Thread th = new Thread(new ThreadStart(ResetVip));
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
        }

        /// <summary>
        /// 重置VIP状态(有线程处理)
        /// </summary>
        public override void ResetVip()
        {
            if (this == null)
                return;

            // On a worker thread it waits 1000 ms, then runs itself on the UI thread; when called
            // on the UI thread, as from TimerVip_Tick, it runs at once with no delay.
            if (this.InvokeRequired)
            {
                Thread.Sleep(1000);//避免NET连接未完成
                ResetUserDelegate dele = new ResetUserDelegate(ResetVip);
                this.Invoke(dele, new object[0]);
            }
            else
            {
                // Guests have no VIP state to refresh.
                var gUser = AdvanceTBGlobalInfo.gUser;
                //保存原始值
                if (!gUser.IsLogin)
                    return;
                // Snapshot before the server refresh, so a redraw happens only when something
                // changed.
                bool gUserIsVip = gUser.IsVip;
                DateTime gUserExpireDate = gUser.ExpireDate;

                string sError = "";

                // A VIP still valid by date needs no server query.
                if (ProLoginHelper.IsUseVip_Date()) return;

                ProLoginHelper.GetUserDetail(gUser.UserGuid, gUser.Phone, gUser.CertDogNum, ref sError);
                // Redraws only if the VIP flag or the expiry date changed.
                if (gUser.IsVip != gUserIsVip || gUser.ExpireDate != gUserExpireDate)
                {
                    InitLogin();
                }
            }
        }

        /// <summary>
        /// 超时登出检查
        /// </summary>
        private void TimerLogout_Tick(object sender, EventArgs e)
        {
            // The timer stops itself once checks are off or the user logged out; InitLogin starts
            // it again on the next login.
            if (!BasicDB.Instance.NeedCheckLogin || !AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                timerLogout.Stop();
                timerLogout.Enabled = false;
                return;
            }

            // Each tick starts one check.
            DoCheckLoginStatus();
        }

        /// <summary>
        /// 登出检查(有线程处理)
        /// 超时登出后，由服务器切换登录账户后，客户端每一分钟检查一次是否被切换了账户登录
        /// </summary>
        private void DoCheckLoginStatus()
        {
            // Each call starts a new STA thread whose only job is to marshal CheckLoginStatus back
            // onto the UI thread.
            lock (this)//双锁，防止同时出现两个线程
            {
                Thread th = new Thread(new ThreadStart(CheckLoginStatus));
                th.SetApartmentState(ApartmentState.STA);
                th.Start();
            }
        }

        /// <summary>
        /// 登出检查
        /// </summary>
        public virtual void CheckLoginStatus()
        {
            if (this == null)
                return;

            // The check runs on the UI thread; the worker thread waits in Invoke until it ends.
            if (this.InvokeRequired)
            {
                CheckLoginStatusDelegate dele = new CheckLoginStatusDelegate(CheckLoginStatus);
                this.Invoke(dele, new object[0]);
            }
            else
            {
                string msg = "";
                string srvToken = "";
                string userGuid = AdvanceTBGlobalInfo.gUser.UserGuid;
                // A true result means the session here must end: the user is logged out on the
                // server and msg is shown.
                if (ProLoginHelper.CheckLoginStatus(userGuid, ref srvToken, ref msg))
                {
                    string sOutmsg = "";
                    // The server logout comes first, then the redraw and AfterLogout, then the
                    // timer stops, and only then is the message box shown.
                    ProLoginHelper.UserLogout(userGuid, ref sOutmsg);


                    InitLogin();
                    AfterLogout();
                    timerLogout.Stop();
                    timerLogout.Enabled = false;

                    MsgBox.ShowInformation(msg);

                    {
                        // Tools flagged IsNewBQTool also rebind the notice image after a forced
                        // logout.
                        if (TBContext.IsNewBQTool)
                        {
                            ((frmTabHomeBase)this.homeBaseForm).BindNoticeImg();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 登录框关闭后的操作
        /// </summary>
        private void DialogClosed(object sender, FormClosingEventArgs e)
        {
            // Runs as the login dialog closes so the home form gets focus back instead of another
            // window.
            if (this.homeBaseForm == null)
            {
                this.homeBaseForm = (EpHomeBase)this.ParentForm;
            }
            homeBaseForm.Activate();
            homeBaseForm.BringToFront();
        }

        /// <summary>
        /// Each minute, stops for non-VIP or logged-out users and reloads VIP state once the expiry
        /// date has passed.
        /// </summary>
        private void TimerVip_Tick(object sender, EventArgs e)
        {
            if (!AdvanceTBGlobalInfo.gUser.IsLogin || !AdvanceTBGlobalInfo.gUser.IsVip)
            {
                timerVip.Stop();
                timerVip.Enabled = false;
                return;
            }
            //离线状态，且无登录账户
            if (!ComFunction.IsNetConnect() && !AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                AdvanceTBGlobalInfo.gUser.IsLogin = false;
                AdvanceTBGlobalInfo.gUser.IsVip = false;
                AdvanceTBGlobalInfo.gUser.UserGuid = "";
                InitLogin();
                return;
            }

            // The expiry compare uses local time; a past date triggers ResetVip, which redraws
            // only when the server reports a change.
            if (AdvanceTBGlobalInfo.gUser.ExpireDate < DateTime.Now)
            {
                ResetVip();
            }
        }

        /// <summary>
        /// Opens the user's account page in a modal browser, then reloads gUser and redraws, since
        /// the page can change the name, unit or VIP state.
        /// </summary>
        public override void ShowUserEdit()
        {
            TBTool_User gUser = AdvanceTBGlobalInfo.gUser;
            if (this.homeBaseForm == null)
            {
                this.homeBaseForm = (EpHomeBase)this.ParentForm;
            }
            string strUrl;

            if (BasicDB.Instance.IfNewVIPSystem)
            {
                // New system: the URL carries fromclient=1 plus platform GUID, product GUID, unit
                // GUID and prefecture number, and ApiAutoLoginUrl wraps it.
                strUrl = TBContext.BasicDB.BQ_Url + "LoginUser.aspx" + "?fromclient=1&platformGuid=" + TBContext.PrefectureInfo.basic.prefectureguid + "&productguid=" + TBContext.BasicDB.BQ_ProductGuid + "&danweiguid=" + gUser.DanWeiGuid + "&prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                strUrl = new Service_LoginPro(new Dictionary<string, object>()).ApiAutoLoginUrl(strUrl, "");
                Form frmWBS = new WebBrowserForm("用户编辑", strUrl);
                // Opened at 1280x760 without an owner form.
                frmWBS.Size = new Size(1280, 760);
                frmWBS.ShowDialog();

                // After the page closes the user detail is reloaded and the panel redrawn.
                string outmsg = "";
                ProLoginHelper.GetUserDetail(gUser.UserGuid, gUser.Phone, gUser.CertDogNum, ref outmsg);
                InitLogin();
            }
            else
            {
                // Old system: VPNGuid is preferred; PrefectureGuid is used only without it, and
                // neither is added when both are missing.
                strUrl = TBContext.BasicDB.BQ_Url + "LoginUser.aspx";
                if (!string.IsNullOrEmpty(TBContext.BasicDB.ZhQ_Guid))
                {
                    strUrl = strUrl + "?VPNGuid=" + TBContext.BasicDB.ZhQ_Guid;
                }
                else if (TBContext.PrefectureInfo != null)
                {
                    strUrl = strUrl + "?PrefectureGuid=" + TBContext.PrefectureInfo.basic.prefectureguid;
                }
                // The old-system URL goes through GetBQUrl, the same step as the purchase URLs.
                strUrl = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(strUrl);
                WebBrowserForm frmWBS = new WebBrowserForm("用户编辑", strUrl);
                frmWBS.ShowDialog();

                string outmsg = "";
                ProLoginHelper.GetUserDetail(gUser.UserGuid, gUser.Phone, gUser.CertDogNum, ref outmsg);
                InitLogin();
            }
        }
        #endregion 事件处理

        #region 事件
        /// <summary>
        /// Raised only when the platform dialog returns OK, with the choose button's sender and
        /// event args.
        /// </summary>
        public event EventHandler AfterChoosePlatForm;
        #endregion  事件

        #region 内置方法
        /// <summary>
        /// Opens the platform chooser built by TBContext.GetExtType; subscribers of
        /// AfterChoosePlatForm are notified only on OK.
        /// </summary>
        private void BtnChoosePlatform_Click(object sender, EventArgs e)
        {
            var platformChoose = TBContext.GetExtType<PlatformChoosePage>();
            platformChoose.Text = "区划平台选择框";
            platformChoose.StartPosition = FormStartPosition.CenterScreen;
            platformChoose.TBContext = TBContext;
            platformChoose.frmHomeBase = this.parentForm;
            // setButtonLocation below runs whatever the dialog result.
            if (platformChoose.ShowDialog() == DialogResult.OK)
            {
                lblAreaName.AutoSize = true;
                AfterChoosePlatForm?.Invoke(sender, e);
            }
            setButtonLocation();
        }

        /// <summary>
        /// Switches the current enterprise; a null AllEnterprise is treated as "not logged in" and
        /// only shows a hint.
        /// </summary>
        private void btnChooseCompany_Click(object sender, EventArgs e)
        {
            if (AdvanceTBGlobalInfo.gUser.AllEnterprise == null)
            {
                MsgBox.ShowInformation("请先登录个人账号或VIP账号，再选择企业");
                return;
            }
            ProForm.frmSelCompany companyChoose = new ProForm.frmSelCompany();
            companyChoose.Text = "切换企业";
            companyChoose.StartPosition = FormStartPosition.CenterScreen;
            companyChoose.TBContext = TBContext;
            companyChoose.frmHomeBase = this.parentForm;
            // Only an OK with a chosen enterprise is saved and redrawn.
            if (companyChoose.ShowDialog() == DialogResult.OK)
            {
                if (AdvanceTBGlobalInfo.gUser.nowEnterprise != null)
                {
                    // The choice is saved as key nowDanweiGuid in section "login" of
                    // ProPage\LoginPro.ini under the program directory.
                    string sFileName = AppDomain.CurrentDomain.BaseDirectory + @"\ProPage\LoginPro.ini";
                    RWIniHelper.WriteValue("login", "nowDanweiGuid",
                        AdvanceTBGlobalInfo.gUser.nowEnterprise.danweiguid, sFileName);
                    InitLogin();
                }
            }
            setButtonLocation();
        }

        /// <summary>
        /// 通过购买链接购买
        /// </summary>
        public virtual void LinkToBuy_Click(object sender, EventArgs e)
        {
            // Wired to the VIP icon: logs in first if needed, and opens the purchase window only
            // if the user is logged in afterwards.
            if (!AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                this.ShowLoginForm();
            }
            if (AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
            }
        }
        #endregion 内置方法

        /// <summary>
        /// Used by CheckLoginStatus to call itself again through Control.Invoke.
        /// </summary>
        public delegate void CheckLoginStatusDelegate();

        /// <summary>
        /// Used by ResetVip to call itself again through Control.Invoke.
        /// </summary>
        public delegate void ResetUserDelegate();
    }
}
