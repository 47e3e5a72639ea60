/*
 * Shows who is signed in, in a narrow strip on the host home form. When nobody is logged in it
 * shows a login button; otherwise it shows a VIP badge plus either a round avatar or the company
 * name. All state lives in the shared global user (AdvanceTBGlobalInfo.gUser). Almost every action
 * (login dialog, VIP and account web pages, logout) ends by reloading that user's details and
 * calling InitLogin to rebuild the strip. CanUseVip gates features: it checks network and login,
 * asks whether VIP use is allowed, and if not opens a purchase page and checks again. Two
 * one-minute timers started by InitLogin poll for forced logout and VIP expiry, and their worker
 * threads hand the work back to the UI thread through Invoke.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.ProForm;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 专业版登录控件
    /// </summary>
    public class CtrLoginBase : HomeLoginBase
    {
        /// <summary>
        /// Info popup shared by ShowLoginInfo; it is reused while it is open and recreated once it
        /// is null or disposed.
        /// </summary>
        protected frmLoginInfo logininfo;
        /// <summary>
        /// The most recent login dialog; ShowLoginForm replaces it with a new instance on every
        /// call.
        /// </summary>
        protected frmLoginPro login;
        /// <summary>
        /// Host form, cast lazily from ParentForm in many methods because ParentForm is only known
        /// once the control is parented; an explicit cast throws InvalidCastException if the parent
        /// is a different form type.
        /// </summary>
        protected AlvorioWinLib.Common.BaseForm.EpHomeBase homeBaseForm;

        /// <summary>
        /// Container that owns the tooltip and the three timers, so disposing it in Dispose also
        /// disposes them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public DSkinToolTip dSkinToolTip1;
        /// <summary>
        /// Fills the space left of splitline; pnlCompany, pnlHead, pnlVIP, pnlLogin and pnlRight
        /// are docked right inside it.
        /// </summary>
        public DSkinPanel pnlLoginTop;
        public DSkinPanel pnlHead;
        public DSkinPanel pnlVIP;
        public DSkinLabel splitline;
        public DSkinPictureBox picJctVip;
        public DSkinPictureBox picBxtVip;
        public DSkinPictureBox picTbfwVip;
        public System.Windows.Forms.Timer timerClose;
        public DSkinPictureBox picHead;
        public DSkinPanel pnlLogin;
        public DSkinPanel pnlCompany;
        public ContentLabel lblCompany;
        /// <summary>
        /// Ticks every 60 s while NeedCheckLogin is set and a user is logged in; each tick starts a
        /// server check that can force a logout.
        /// </summary>
        public System.Windows.Forms.Timer timerLogout;
        public DSkinPanel pnlRight;
        /// <summary>
        /// Ticks every 60 s while a VIP user is logged in; once the stored expiry date has passed,
        /// a tick calls ResetVip.
        /// </summary>
        public System.Windows.Forms.Timer timerVip;

        /// <summary>
        /// Delegate types used to re-call CheckLoginStatus and ResetVip on the UI thread through
        /// Invoke.
        /// </summary>
        public delegate void CheckLoginStatusDelegate();
        public delegate void ResetUserDelegate();

        /// <summary>
        /// Builds only the designer layout; the login state is applied later, in the Load handler.
        /// </summary>
        public CtrLoginBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 新版工具回调执行事件
        /// </summary>
        public event EventHandler DoChangeHomePage;

        /// <summary>
        /// 加载时调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrLoginTop_Load(object sender, EventArgs e)
        {
            // In the designer there is no real host form or global user, so the rest of the setup
            // is skipped.
            if (DesignMode)
            {
                return;
            }
            if (homeBaseForm == null)
            {
                // Taken from ParentForm at load time so that the dialogs opened later have an
                // owner.
                homeBaseForm = (AlvorioWinLib.Common.BaseForm.EpHomeBase)(ParentForm);
            }
            InitLogin();
        }

        /// <summary>
        /// 进入页面调用方法
        /// </summary>
        public override void InitLogin()
        {
            // InitLogin is also reached from worker threads (for example through ResetVip), so it
            // calls itself again on the UI thread with a blocking Invoke and then returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.InitLogin();
                }));
                return;
            }
            // Hidden up front so that only the company branch below makes it visible again.
            pnlCompany.Visible = false;
            // Logged-out view: only the login button shows, and both polling timers are stopped so
            // no checks run without a user.
            if (!AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                pnlVIP.Visible = false;
                pnlHead.Visible = false;
                pnlLogin.Visible = true;
                timerLogout.Stop();
                timerLogout.Enabled = false;
                timerVip.Stop();
                timerVip.Enabled = false;

                return;
            }

            TBTool_User curUser = AdvanceTBGlobalInfo.gUser;
            // Number of VIP icons that are laid out; only picTbfwVip is used, so the width formula
            // below is sized for one icon.
            int order = 1;
            pnlHead.Visible = true;
            pnlVIP.Visible = true;
            pnlLogin.Visible = false;

            // The badge image switches on IsVip, and its tooltip comes from the configured VIP
            // name.
            picTbfwVip.Image = curUser.IsVip ? Properties.Resources.vip_home_V : Properties.Resources.vip_home;
            dSkinToolTip1.SetToolTip(picTbfwVip, BasicDB.Instance.VipName);
            pnlVIP.Visible = true;
            // Width = order*(icon width+10) - 6 + 2*icon X. With the designer values (icon 16 wide
            // at X 0) this gives 1*(16+10) - 6 + 0 = 20, so the panel shrinks from 64 to 20.
            pnlVIP.Width = (order * (picTbfwVip.Width + 10) - 6) + picTbfwVip.Location.X * 2;

            // Company logins show the company name instead of the avatar. The match is
            // case-insensitive, and LoginType must be non-null because ToLower is called on it.
            if (curUser.LoginType.ToLower() == "company")
            {
                pnlCompany.Visible = true;
                // The company panel takes whatever width is left. With the control at 230,
                // splitline at 18 and pnlVIP at 20, that is 230 - 18 - 20 = 192, at the full
                // control height.
                pnlCompany.Size = new Size(Width - splitline.Width - pnlVIP.Width, Height);
                pnlCompany.Location = new Point(0, 0);
                lblCompany.TextAlign = ContentAlignment.MiddleRight;
                lblCompany.Text = curUser.CompanyName;
                // The label shows CompanyName, and its tooltip shows the certificate's unit name.
                dSkinToolTip1.SetToolTip(lblCompany, curUser.CertDanweiName);
                pnlHead.Visible = false;
                pnlLogin.Visible = false;
            }
            else
            {
                try
                {
                    // Downloads the avatar synchronously on the UI thread. Any failure (bad or
                    // null URL, network error, unreadable image) lands in the catch and the
                    // built-in default head image is shown.
                    using (Stream stream = WebRequest.Create(curUser.HeadPicUrl).GetResponse().GetResponseStream())
                    {
                        //利用Stream建立Image对象
                        using (Image image = Image.FromStream(stream))
                        {
                            // Image.FromStream needs its stream to stay open for the image's
                            // lifetime. Copying into a new Bitmap lets both the image and the
                            // stream be disposed at the end of the using blocks.
                            picHead.Image = new Bitmap(image);
                        }
                    }
                }
                catch
                {
                    picHead.Image = Properties.Resources.userhead;
                }

                // The corner radius is set to the picture's height (18 in the designer), matching
                // the designer's value for this square picture.
                picHead.DuiBackgroundRender.Radius = picHead.Height;
                // The tooltip falls back to the phone number when the user name is empty.
                string strtooltip = string.IsNullOrEmpty(curUser.UserName) ? curUser.Phone : curUser.UserName;
                dSkinToolTip1.SetToolTip(picHead, strtooltip);
            }
            // Lets the host swap its home page after the login state changes; this only happens in
            // the new tool mode.
            DoResetHomeFunction();

            // The Enabled check starts each timer only once, so repeated InitLogin calls do not
            // restart a timer that is already running.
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

        /// <summary>
        /// 头像点击事件方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void PicHead_Click(object sender, EventArgs e)
        {
            // Clicking the avatar while logged out opens the login dialog; while logged in it
            // opens the info popup.
            if (!AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                ShowLoginForm();
                return;
            }

            ShowLoginInfo();
        }

        /// <summary>
        /// 登录文件点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblLoginNotice_Click(object sender, EventArgs e)
        {
            ShowLogin();
        }

        /// <summary>
        /// 打开登录窗口方法
        /// </summary>
        public virtual void ShowLogin()
        {
            // Network is checked first. On failure an error is shown and the method returns
            // without refreshing the strip.
            if (new UpdateThread().NetWorkStatus())
            {
                CALogin frmLogin = new CALogin();
                frmLogin.TBContext = this.TBContext;
                // The dialog is modal; InitLogin below runs only after it closes and picks up
                // whatever it wrote to the global user.
                frmLogin.ShowDialog(homeBaseForm);
            }
            else
            {
                MsgBox.ShowError("当前网络无法连接到依托系统服务器，请确保网络通畅后重试！");
                return;
            }
            InitLogin();
        }

        /// <summary>
        /// 购买VIP按键点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void BtnVIPbuy_Click(object sender, EventArgs e)
        {
            BuyVIP("服务升级");
        }

        /// <summary>
        /// 购买VIP窗体打开方法
        /// </summary>
        /// <param name="title"></param>
        public virtual void BuyVIP(string title)
        {
            // The query separator depends on whether the configured URL already has '?'. Certsn
            // and UserType always use '&' because Guid has just ensured a query exists. Example:
            // base "buy" becomes "buy?Guid=G&Certsn=C&UserType=U".
            string buyVipUrl = BasicDB.Instance.BQ_BuyVipUrl;

            if (buyVipUrl.Contains("?"))
            {
                buyVipUrl += "&Guid=" + AdvanceTBGlobalInfo.gUser.UserGuid;
            }
            else
            {
                buyVipUrl += "?Guid=" + AdvanceTBGlobalInfo.gUser.UserGuid;
            }
            buyVipUrl += "&Certsn=" + AdvanceTBGlobalInfo.gUser.CertDogNum;
            buyVipUrl += "&UserType=" + AdvanceTBGlobalInfo.gUser.CAOrUserLog;

            WebBrowserForm frmVIPbuy = new WebBrowserForm("BuyVip", buyVipUrl, "购买VIP");
            frmVIPbuy.TBContext = this.TBContext;
            frmVIPbuy.Text = title;
            frmVIPbuy.Size = new Size(900, 650);
            // Modal; once the purchase page closes, the user's details are fetched again so a new
            // purchase shows up in InitLogin.
            frmVIPbuy.ShowDialog(homeBaseForm);
            string info = "";
            ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.Phone, AdvanceTBGlobalInfo.gUser.CertDogNum, ref info);
            InitLogin();
        }

        /// <summary>
        /// 登出按键点击事件方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void LblLogout_Click(object sender, EventArgs e)
        {
            // Logout here only resets the in-memory user (login flag, VIP flag, guid) and redraws;
            // unlike CheckLoginStatus, no server logout call is made.
            if (MsgBox.ShowQuestionOKCancel("是否退出登录？"))
            {
                AdvanceTBGlobalInfo.gUser.IsLogin = false;
                AdvanceTBGlobalInfo.gUser.IsVip = false;
                AdvanceTBGlobalInfo.gUser.UserGuid = "";

                InitLogin();
            }
        }

        /// <summary>
        /// 指定登录方式时进行判断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void BtnToLogin_Click(object sender, EventArgs e)
        {
            ShowLoginForm();
        }

        /// <summary>
        /// 打开登录信息页
        /// </summary>
        public virtual void ShowLoginInfo()
        {
            // Only one popup exists at a time; if it is still open, only DoReset runs below.
            if (logininfo == null || logininfo.IsDisposed)
            {
                // The light edition uses a different popup class, which receives the context in
                // its constructor.
                if (BasicDB.Instance.IfLightPro)
                {
                    logininfo = new ProForm.Login.frmLoginInfoLight(TBContext);
                }
                else
                {
                    logininfo = new frmLoginInfo();
                } 
                logininfo.TBContext = this.TBContext;
                // Back reference so the popup can call methods on this control.
                logininfo.ctrLoginTop = this;
                //获取主页控件位于当前显示区域的位置 
                Point point = ComFunction.LocationOnClient((Control)this);
                // Right-aligns the popup under the control, 5 px below it. Example: control at
                // client (800,10), 230 wide and 18 high, popup 300 wide gives (800+230-300,
                // 10+18+5) = (730,33).
                logininfo.Location = new Point(point.X + Width - logininfo.Width, point.Y + Height + 5);
                logininfo.Show();
            }
            // Runs on every call, even when the popup is already open, and starts a background VIP
            // refresh.
            DoReset();
        }

        /// <summary>
        /// 用于老版VIP调用的移动版新版登录信息界面
        /// </summary>
        public virtual void ShowNewVipLoginInfo()
        {
            // The guard tests logininfo, but the form created here is held only in a local
            // variable, so this method leaves logininfo unchanged.
            if (logininfo == null || logininfo.IsDisposed)
            {
                frmLoginInfoNewVip frm = new frmLoginInfoNewVip();
                frm.TBContext = this.TBContext;
                frm.ctrLoginTop = this;
                //获取主页控件位于当前显示区域的位置 
                Point point = ComFunction.LocationOnClient((Control)this);
                // Placed to the right of the avatar (its width plus 50 px) and 25 px below the
                // control's top.
                frm.Location = new Point(point.X + picHead.Width + 50, point.Y + 25);
                frm.Show();
            }
        }

        /// <summary>
        /// 登录窗体打开方法
        /// </summary>
        public override void ShowLoginForm()
        {
            if (homeBaseForm == null)
            {
                homeBaseForm = (AlvorioWinLib.Common.BaseForm.EpHomeBase)(ParentForm);
            }
            // A fresh dialog on every call; FormClosing is hooked so that the host form is brought
            // forward when it closes.
            login = new frmLoginPro();
            login.frmHomeBase = homeBaseForm;
            login.TBContext = this.TBContext;
            login.FormClosing += DialogClosed;
            login.ShowDialog(homeBaseForm);
            InitLogin();
            // In the new tool mode the host must be a frmTabHomeBase, or this cast throws; the
            // notice image is rebound after the login state changes.
            if (TBContext.IsNewBQTool)
            {
                ((AlvorioWinLib.Common.BaseForm.frmTabHomeBase)homeBaseForm).BindNoticeImg();
            }
        }

        /// <summary>
        /// 重载登录窗体打开方法
        /// </summary>
        /// <param name="ShowMask"></param>
        public override void ShowLoginForm(bool ShowMask)
        {
            if (homeBaseForm == null)
            {
                homeBaseForm = (AlvorioWinLib.Common.BaseForm.EpHomeBase)(ParentForm);
            }
            login = new frmLoginPro();
            // With ShowMask the host is passed to the dialog as frmHomeBase; otherwise it is not
            // passed, and the dialog instead gets its own taskbar entry and a shadow.
            if (ShowMask)
            {
                login.frmHomeBase = homeBaseForm;
            }
            else
            {
                login.ShowInTaskbar = true; 
                login.ShowShadow = true;
            }
            login.TBContext = this.TBContext;
            login.FormClosing += DialogClosed;
            login.ShowDialog(homeBaseForm);
            InitLogin();
            if (TBContext.IsNewBQTool)
            {
                ((AlvorioWinLib.Common.BaseForm.frmTabHomeBase)homeBaseForm).BindNoticeImg();
            }
        }

        /// <summary>
        /// 切换首页方法
        /// </summary>
        public virtual void DoResetHomeFunction()
        {
            // Raised only in the new tool mode, with null sender and args. The handler is copied
            // to a local first so an unsubscribe between the null check and the call cannot leave
            // it null.
            if (TBContext.IsNewBQTool)
            {
                EventHandler handler = DoChangeHomePage;
                if (handler != null)
                {
                    handler(null, null);
                }
            }
        }

        /// <summary>
        /// VIP窗体打开方法
        /// </summary>
        /// <param name="UserGuid"></param>
        /// <param name="BiaoDuanBH"></param>
        /// <param name="XiaQuCode"></param>
        public override void ShowVipForm(string UserGuid, string BiaoDuanBH, string XiaQuCode)
        {
            if (homeBaseForm == null)
            {
                homeBaseForm = (AlvorioWinLib.Common.BaseForm.EpHomeBase)(ParentForm);
            }
            // The mask is shown before the page and hidden on every exit: the empty-URL return
            // below and after the dialog closes.
            homeBaseForm.ShowMaskLayer();
            string formtile = "服务升级";
            string vipUrl = BasicDB.Instance.BQ_BuyVipUrl;
            // Two URL styles. RequestPage appends the certificate number plus the optional section
            // code and area code. The other style appends a series of parameters, each only when
            // it has a value and its name is not already in the URL.
            if (BasicDB.Instance.Vip_BuyType.Equals(BasicDB.ProVipBuyType.RequestPage))
            {
                string Epciakey = AdvanceTBGlobalInfo.gUser.CertDogNum;
                AlvorioWinLib.Common.Trip3DES objTrip3DES = new AlvorioWinLib.Common.Trip3DES();
                // The separator is '?' if the URL has no query yet, otherwise '&'.
                vipUrl += (vipUrl.Contains("?") ? "&" : "?") + "EpCiaKey=" + Epciakey;
                if (!string.IsNullOrEmpty(BiaoDuanBH))
                {
                    vipUrl += "&BiaoDuanBH=" + BiaoDuanBH;
                }
                if (!string.IsNullOrEmpty(XiaQuCode))
                {
                    vipUrl += "&XiaQuCode=" + XiaQuCode;
                }
            }
            else
            {
                string ProductGuid = BasicDB.Instance.BQ_ProductGuid;
                // An empty purchase URL is rejected only in this branch: it shows an error,
                // removes the mask and returns.
                if (string.IsNullOrEmpty(vipUrl))
                {
                    MsgBox.ShowError("请求链接为空，请重新登录后重试");
                    homeBaseForm.HideMaskLayer();
                    return;
                }
                // The name check lowercases the URL, so any case of "productguid" counts as
                // present. Example: "page" with ProductGuid P becomes "page?ProductGuid=P"; adding
                // ZhQ_Guid Z then gives "page?ProductGuid=P&ZhQ_Guid=Z".
                if (!string.IsNullOrEmpty(ProductGuid) && !vipUrl.ToLower().Contains("productguid"))
                {
                    if (vipUrl.Contains("?"))
                    {
                        vipUrl += "&ProductGuid=" + ProductGuid;
                    }
                    else
                    {
                        vipUrl += "?ProductGuid=" + ProductGuid;
                    }
                }
                if (!string.IsNullOrEmpty(TBContext.BasicDB.ZhQ_Guid) && !vipUrl.ToLower().Contains("zhq_guid"))
                {
                    if (vipUrl.Contains("?"))
                    {
                        vipUrl += "&ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
                    }
                    else
                    {
                        vipUrl += "?ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
                    }
                }
                // Outside the light edition the area code comes from the context. In the light
                // edition it comes from the XiaQuCode argument instead (see below).
                if (!vipUrl.ToLower().Contains("areacode") && !BasicDB.Instance.IfLightPro)
                {
                    if (vipUrl.Contains("?"))
                    {
                        vipUrl += "&AreaCode=" + TBContext.GetXiaQuCode();
                    }
                    else
                    {
                        vipUrl += "?AreaCode=" + TBContext.GetXiaQuCode();
                    }
                }
                // Added only when prefecture info is loaded and its number is non-empty.
                if (!vipUrl.ToLower().Contains("prefectureno") && TBContext.PrefectureInfo != null && !string.IsNullOrEmpty(TBContext.PrefectureInfo.basic.prefectureno))
                {
                    if (vipUrl.Contains("?"))
                    {
                        vipUrl += "&prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                    }
                    else
                    {
                        vipUrl += "?prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                    }
                }
                // Light edition only: the caller's area code is appended whenever it is non-empty,
                // with no check for an existing AreaCode.
                if (BasicDB.Instance.IfLightPro && !string.IsNullOrEmpty(XiaQuCode))
                {
                    if (vipUrl.Contains("?"))
                    {
                        vipUrl += "&AreaCode=" + XiaQuCode;
                    }
                    else
                    {
                        vipUrl += "?AreaCode=" + XiaQuCode;
                    }
                }
                // The new VIP system also needs the unit guid, the platform guid and
                // logintype=index. The logintype check is case-sensitive, unlike the other name
                // checks.
                if (BasicDB.Instance.IfNewVIPSystem && !string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.DanWeiGuid) && !vipUrl.ToLower().Contains("danweiguid"))
                {
                    if (vipUrl.Contains("?"))
                    {
                        vipUrl += "&DanWeiGuid=" + AdvanceTBGlobalInfo.gUser.DanWeiGuid;
                    }
                    else
                    {
                        vipUrl += "?DanWeiGuid=" + AdvanceTBGlobalInfo.gUser.DanWeiGuid;
                    }
                }
                if (BasicDB.Instance.IfNewVIPSystem && !vipUrl.ToLower().Contains("platformguid"))
                {
                    if (vipUrl.Contains("?"))
                    {
                        // PrefecturePlatformInfo is read here without a null check, so it must be
                        // loaded when the new VIP system is on.
                        vipUrl += "&PlatformGuid=" + TBContext.Instance.PrefecturePlatformInfo.platformguid;
                    }
                    else
                    {
                        vipUrl += "?PlatformGuid=" + TBContext.Instance.PrefecturePlatformInfo.platformguid;
                    }
                }
                if (BasicDB.Instance.IfNewVIPSystem && !vipUrl.Contains("logintype"))
                {
                    if (vipUrl.Contains("?"))
                    {
                        vipUrl += "&logintype=" + "index";
                    }
                    else
                    {
                        vipUrl += "?logintype=" + "index";
                    }
                }
            }
            // The finished URL is passed through GetBQUrl before being shown.
            vipUrl = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(vipUrl);
            WebBrowserForm frmVIP = new WebBrowserForm("BuyVip", vipUrl, formtile);
            frmVIP.TBContext = this.TBContext;
            frmVIP.Size = new Size(1200, 700);
            frmVIP.ShowMaxButton = false;
            if (BasicDB.Instance.IfNewVIPSystem)
            {
                // The page's copy-text event is handled only in the new VIP system.
                frmVIP.doCopyText += this.CopyText;
            }
            frmVIP.ShowDialog(homeBaseForm);
            homeBaseForm.HideMaskLayer();
            string info = "";

            // After the page closes, the user is refreshed. The RequestPage style logs in again
            // with the current certificate serial, if there is one; the other style reloads the
            // user's details.
            if (BasicDB.Instance.Vip_BuyType.Equals(BasicDB.ProVipBuyType.RequestPage))
            {
                string Epciakey = TBContext.CAContext.GetCertSN();
                if (!string.IsNullOrEmpty(Epciakey))
                {
                    Service_CALogin objService_CALogin = new Service_CALogin();
                    objService_CALogin.CALogin(Epciakey, ref info);
                }
            }
            else
            {
                ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.Phone, AdvanceTBGlobalInfo.gUser.CertDogNum, ref info);
            }
            
            InitLogin();
        }

        /// <summary>
        /// Builds the per-function purchase URL the same way as the non-RequestPage branch of
        /// ShowVipForm, but starts from BQ_FunVipUrl, adds applicationguid, always handles
        /// copy-text, and can show the page over a given form.
        /// </summary>
        public void ShowFunVipForm(string UserGuid, string BiaoDuanBH, string XiaQuCode, string applicationguid, Form form = null)
        {
            if (homeBaseForm == null)
            {
                homeBaseForm = (AlvorioWinLib.Common.BaseForm.EpHomeBase)(ParentForm);
            }
            homeBaseForm.ShowMaskLayer();
            string formtile = "服务升级";
            string vipUrl = BasicDB.Instance.BQ_FunVipUrl;

            string ProductGuid = BasicDB.Instance.BQ_ProductGuid;
            if (string.IsNullOrEmpty(vipUrl))
            {
                MsgBox.ShowError("请求链接为空，请重新登录后重试");
                homeBaseForm.HideMaskLayer();
                return;
            }
            // Every block uses the same rule: append only when the value is non-empty and the name
            // is not already in the lowercased URL, using '?' for the first parameter and '&'
            // after that.
            if (!string.IsNullOrEmpty(ProductGuid) && !vipUrl.ToLower().Contains("productguid"))
            {
                if (vipUrl.Contains("?"))
                {
                    vipUrl += "&ProductGuid=" + ProductGuid;
                }
                else
                {
                    vipUrl += "?ProductGuid=" + ProductGuid;
                }
            }
            if (!string.IsNullOrEmpty(TBContext.BasicDB.ZhQ_Guid) && !vipUrl.ToLower().Contains("zhq_guid"))
            {
                if (vipUrl.Contains("?"))
                {
                    vipUrl += "&ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
                }
                else
                {
                    vipUrl += "?ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
                }
            }
            // Unlike ShowVipForm, there is no light-edition fallback that appends the XiaQuCode
            // argument.
            if (!vipUrl.ToLower().Contains("areacode") && !BasicDB.Instance.IfLightPro)
            {
                if (vipUrl.Contains("?"))
                {
                    vipUrl += "&AreaCode=" + TBContext.GetXiaQuCode();
                }
                else
                {
                    vipUrl += "?AreaCode=" + TBContext.GetXiaQuCode();
                }
            }
            if (!vipUrl.ToLower().Contains("prefectureno") && TBContext.PrefectureInfo != null && !string.IsNullOrEmpty(TBContext.PrefectureInfo.basic.prefectureno))
            {
                if (vipUrl.Contains("?"))
                {
                    vipUrl += "&prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                }
                else
                {
                    vipUrl += "?prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                }
            }
            // The application whose rights are being bought; CanUseVip passes it from LoginParams.
            if (!string.IsNullOrEmpty(applicationguid) && !vipUrl.ToLower().Contains("applicationguid"))
            {
                if (vipUrl.Contains("?"))
                {
                    vipUrl += "&applicationguid=" + applicationguid;
                }
                else
                {
                    vipUrl += "?applicationguid=" + applicationguid;
                }
            }
            if (BasicDB.Instance.IfNewVIPSystem && !string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.DanWeiGuid) && !vipUrl.ToLower().Contains("danweiguid"))
            {
                if (vipUrl.Contains("?"))
                {
                    vipUrl += "&DanWeiGuid=" + AdvanceTBGlobalInfo.gUser.DanWeiGuid;
                }
                else
                {
                    vipUrl += "?DanWeiGuid=" + AdvanceTBGlobalInfo.gUser.DanWeiGuid;
                }
            }
            if (BasicDB.Instance.IfNewVIPSystem && !vipUrl.ToLower().Contains("platformguid"))
            {
                if (vipUrl.Contains("?"))
                {
                    vipUrl += "&PlatformGuid=" + TBContext.Instance.PrefecturePlatformInfo.platformguid;
                }
                else
                {
                    vipUrl += "?PlatformGuid=" + TBContext.Instance.PrefecturePlatformInfo.platformguid;
                }
            }
            if (BasicDB.Instance.IfNewVIPSystem && !vipUrl.Contains("logintype"))
            {
                if (vipUrl.Contains("?"))
                {
                    vipUrl += "&logintype=" + "index";
                }
                else
                {
                    vipUrl += "?logintype=" + "index";
                }
            }

            vipUrl = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(vipUrl);
            WebBrowserForm frmVIP = new WebBrowserForm("BuyVip", vipUrl, formtile);
            frmVIP.TBContext = this.TBContext;
            frmVIP.Size = new Size(1100, 700);
            frmVIP.ShowMaxButton = false;
            frmVIP.doCopyText += this.CopyText;

            // The page's owner can be the caller's form, but the mask is still shown and hidden on
            // homeBaseForm.
            if (form != null)
            {
                frmVIP.ShowDialog(form);
            }
            else
            {
                frmVIP.ShowDialog(homeBaseForm);
            }
            homeBaseForm.HideMaskLayer();
            string info = "";
            // Details are reloaded so that CanUseVip's authorisation check right after this call
            // sees any purchase.
            ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.Phone, AdvanceTBGlobalInfo.gUser.CertDogNum, ref info);
            InitLogin();
        }

        /// <summary>
        /// 文本复制对应的方法
        /// </summary>
        protected void CopyText(object sender, EventArgs e)
        {
            // The text to copy arrives as the sender; its ToString goes to the clipboard and is
            // repeated in the confirmation message.
            ComFunction.SetText(sender.ToString());
            MsgBox.ShowInformation("复制成功￥" + sender.ToString());
        }

        /// <summary>
        /// 头像鼠标悬停事件方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void PicHead_MouseHover(object sender, EventArgs e)
        {
            // Also wired to lblCompany's Click in InitializeComponent, so clicking the company
            // name opens the info popup for a logged-in user.
            if (AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                ShowLoginInfo();
            }
        }

        /// <summary>
        /// 是否可以使用VIP方法
        /// </summary>
        /// <param name="loginParams"></param>
        /// <returns></returns>
        public override bool CanUseVip(LoginParams loginParams)
        {
            // Checks run in order: offline without a login fails; the new VIP system uses server
            // authorisation; a valid VIP date passes; a per-function switch is checked; the
            // RequestPage style checks by section; otherwise the user logs in and is offered a
            // purchase. The offline message depends on whether a platform guid is known.
            if (!ComFunction.IsNetConnectOrNoPlatform() && !AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                if (TorveRex.Bizlogic.@global.TBContext.Instance.PrefecturePlatformInfo == null || TorveRex.Bizlogic.@global.TBContext.Instance.PrefecturePlatformInfo.platformguid == null)
                {
                    MsgBox.ShowKnown("当前网络无法连接到依托系统服务器，请确保网络通畅后重试！");
                }
                else
                {
                    MsgBox.ShowKnown(@"当前网络无法连接到省级系统服务器，建议退出当前省份后重试。如确实无法获取相应服务，您可以切换到其他省份的系统。");
                }
                return false;
            }
            // New VIP system: log in if needed, then ask the server whether this user and unit may
            // use the application. If the answer is no, offer the purchase page once and ask
            // again.
            if (BasicDB.Instance.IfNewVIPSystem)
            {
                if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    this.ShowLoginForm();
                    if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                    {
                        return false;
                    }
                }
                string expiredate = "";
                string apppermission = "";
                if (new Service_Unity().isauthorized(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, loginParams.ApplicationGuid, ref apppermission, ref expiredate))
                {
                    return true;
                }
                else
                {
                    // Software flagged as the vendor's own passes without purchase when gifted
                    // rights are configured; this overload alone has that bypass.
                    if (BasicDB.Instance.IfGiftedRight && loginParams.IsAlvorioSoftWare)
                    {
                        return true;
                    }
                    ShowFunVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "", loginParams.ApplicationGuid);
                    if (new Service_Unity().isauthorized(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, loginParams.ApplicationGuid, ref apppermission, ref expiredate))
                    {
                        return true;
                    }
                    return false;
                }
            }
            // A VIP that is still valid by date passes straight away, before any function- or
            // section-specific check.
            if (ProLoginHelper.IsUseVip_Date())
            {
                return true;
            }
            // When the caller names a function, an empty configuration lets every function
            // through. The function is gated only if the configuration contains its name plus
            // "vipchecked", ignoring case. Example: "Export" is gated by a list containing
            // "exportvipchecked".
            if (!string.IsNullOrEmpty(loginParams.VipCheckFunction))
            {
                if (string.IsNullOrEmpty(BasicDB.Instance.VipCheckFunction))
                {
                    return true;
                }

                if (BasicDB.Instance.VipCheckFunction.ToLower().Contains(loginParams.VipCheckFunction.ToLower()+"vipchecked"))
                {
                    // In mock mode the purchase page is skipped, but the date is still checked
                    // again.
                    if (!TBContext.IsMock)
                    {
                        ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
                    }
                    if (!ProLoginHelper.IsUseVip_Date())
                    {
                        return false;
                    }
                }
                return true;
            }
            if (BasicDB.Instance.Vip_BuyType.Equals(BasicDB.ProVipBuyType.RequestPage))
            {
                if (loginParams.IsOpenForm)
                {
                    return true;
                }
                if (string.IsNullOrEmpty(loginParams.BiaoDuanBM))
                {
                    return false;
                }
                // The section lookup runs before the certificate check, but its error is reported
                // after it, so a missing certificate is reported first.
                LoginInfo resModel = TBContext.GetAreaByBiaoDuanBM(loginParams.BiaoDuanBM);
                if (BasicDB.Instance.AdvancedLoginType.Equals("APP"))
                {
                    string epciakey = TBContext.CAContext.GetCertSN();
                    if (string.IsNullOrEmpty(epciakey))
                    {
                        MsgBox.ShowInformation("请插入证书后重试");
                        return false;
                    }
                    // The certificate serial and unit name are written to the global user, so the
                    // comparison below and later calls use the inserted certificate.
                    AdvanceTBGlobalInfo.gUser.CertDogNum = epciakey;
                    AdvanceTBGlobalInfo.gUser.CertDanweiName = TBContext.CAContext.GetCertUnitName();
                }
                if (!string.IsNullOrEmpty(resModel.ErrorInfo))
                {
                    MsgBox.ShowError(resModel.ErrorInfo);
                    return false;
                }

                // Compared only when both values are present. Equals is exact and case-sensitive,
                // and a mismatch fails with a message naming both units.
                if (!string.IsNullOrEmpty(loginParams.CertDW) && !string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDanweiName))
                {
                    if (!loginParams.CertDW.Equals(AdvanceTBGlobalInfo.gUser.CertDanweiName))
                    {
                        string str = "";
                        // FileType "1" and "2" pick their own document label in the message; any
                        // other value, including null, takes the default branch.
                        switch (loginParams.FileType)
                        {
                            case "1":
                                str = "标书";
                                break;

                            case "2":
                                str = "招标文件";
                                break;

                            default:
                                str = "开标一览表";
                                break;
                        }
                        MsgBox.ShowError("解密失败，请确认登录CA与生成"+ str + "CA是否一致。" +
                            "\r\n需要解密的" + str + "CA：" + loginParams.CertDW + "\r\n当前登录CA：" + AdvanceTBGlobalInfo.gUser.CertDanweiName + "；");
                        return false;
                    }
                }

                // The area code from the lookup becomes AreaName, which is passed to ShowVipForm
                // as XiaQuCode.
                loginParams.AreaName = resModel.XiaoQuCode;
                string msg = "";
                if (!ProLoginHelper.IsUseVip(loginParams, ref msg))
                {
                    // A non-empty message is a hard refusal with no purchase offered. An empty
                    // message means no VIP right, so the purchase page is shown and the check
                    // repeated once.
                    if (msg != "")
                    {
                        MsgBox.ShowError(msg);
                        return false;
                    }
                    ShowVipForm("", loginParams.BiaoDuanBM, loginParams.AreaName);
                    if (!ProLoginHelper.IsUseVip(loginParams, ref msg))
                    {
                        return false;
                    }
                }
                return true;
            }


            // Fallback for every other case: require a login, offer the purchase page unless in
            // mock mode, and succeed only if the VIP date is valid afterwards.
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
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 重载是否可以使用VIP方法
        /// </summary>
        /// <param name="loginParams"></param>
        /// <param name="form"></param>
        /// <returns></returns>
        public override bool CanUseVip(LoginParams loginParams, Form form = null)
        {
            if (!ComFunction.IsNetConnectOrNoPlatform() && !AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                if (TorveRex.Bizlogic.@global.TBContext.Instance.PrefecturePlatformInfo == null || TorveRex.Bizlogic.@global.TBContext.Instance.PrefecturePlatformInfo.platformguid == null)
                {
                    MsgBox.ShowKnown("当前网络无法连接到依托系统服务器，请确保网络通畅后重试！");
                }
                else
                {
                    MsgBox.ShowKnown(@"当前网络无法连接到省级系统服务器，建议退出当前省份后重试。如确实无法获取相应服务，您可以切换到其他省份的系统。");
                }
                return false;
            }
            if (BasicDB.Instance.IfNewVIPSystem)
            {
                if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    this.ShowLoginForm();
                    if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                    {
                        return false;
                    }
                }
                string expiredate = "";
                string apppermission = "";
                if (new Service_Unity().isauthorized(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, loginParams.ApplicationGuid, ref apppermission, ref expiredate))
                {
                    return true;
                }
                else
                {
                    ShowFunVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "", loginParams.ApplicationGuid, form);
                    if (new Service_Unity().isauthorized(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, loginParams.ApplicationGuid, ref apppermission, ref expiredate))
                    {
                        return true;
                    }
                    return false;
                }
            }
            if (ProLoginHelper.IsUseVip_Date())
            {
                return true;
            }
            if (!string.IsNullOrEmpty(loginParams.VipCheckFunction))
            {
                if (string.IsNullOrEmpty(BasicDB.Instance.VipCheckFunction))
                {
                    return true;
                }

                if (BasicDB.Instance.VipCheckFunction.ToLower().Contains(loginParams.VipCheckFunction.ToLower() + "vipchecked"))
                {
                    if (!TBContext.IsMock)
                    {
                        ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
                    }
                    if (!ProLoginHelper.IsUseVip_Date())
                    {
                        return false;
                    }
                }
                return true;
            }
            if (BasicDB.Instance.Vip_BuyType.Equals(BasicDB.ProVipBuyType.RequestPage))
            {
                if (loginParams.IsOpenForm)
                {
                    return true;
                }
                if (string.IsNullOrEmpty(loginParams.BiaoDuanBM))
                {
                    return false;
                }
                LoginInfo resModel = TBContext.GetAreaByBiaoDuanBM(loginParams.BiaoDuanBM);
                if (BasicDB.Instance.AdvancedLoginType.Equals("APP"))
                {
                    string epciakey = TBContext.CAContext.GetCertSN();
                    if (string.IsNullOrEmpty(epciakey))
                    {
                        MsgBox.ShowInformation("请插入证书后重试");
                        return false;
                    }
                    AdvanceTBGlobalInfo.gUser.CertDogNum = epciakey;
                    AdvanceTBGlobalInfo.gUser.CertDanweiName = TBContext.CAContext.GetCertUnitName();
                }
                if (!string.IsNullOrEmpty(resModel.ErrorInfo))
                {
                    MsgBox.ShowError(resModel.ErrorInfo);
                    return false;
                }

                if (!string.IsNullOrEmpty(loginParams.CertDW) && !string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDanweiName))
                {
                    if (!loginParams.CertDW.Equals(AdvanceTBGlobalInfo.gUser.CertDanweiName))
                    {
                        string str = "";
                        switch (loginParams.FileType)
                        {
                            case "1":
                                str = "标书";
                                break;

                            case "2":
                                str = "招标文件";
                                break;

                            default:
                                str = "开标一览表";
                                break;
                        }
                        MsgBox.ShowError("解密失败，请确认登录CA与生成" + str + "CA是否一致。" +
                            "\r\n需要解密的" + str + "CA：" + loginParams.CertDW + "\r\n当前登录CA：" + AdvanceTBGlobalInfo.gUser.CertDanweiName + "；");
                        return false;
                    }
                }

                loginParams.AreaName = resModel.XiaoQuCode;
                string msg = "";
                if (!ProLoginHelper.IsUseVip(loginParams, ref msg))
                {
                    if (msg != "")
                    {
                        MsgBox.ShowError(msg);
                        return false;
                    }
                    ShowVipForm("", loginParams.BiaoDuanBM, loginParams.AreaName);
                    if (!ProLoginHelper.IsUseVip(loginParams, ref msg))
                    {
                        return false;
                    }
                }
                return true;
            }


            if (!AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                this.ShowLoginForm();
                if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    return false;
                }
            }
            // Checked again here because ShowLoginForm above may have just logged a user in.
            if (ProLoginHelper.IsUseVip_Date())
            {
                return true;
            }
            if (!TBContext.IsMock)
            {
                ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
            }
            if (!ProLoginHelper.IsUseVip_Date())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 重置VIP方法
        /// </summary>
        public virtual void DoReset()
        {
            // ResetVip runs on a new thread. The apartment state can only be set before Start; the
            // thread is not marked as a background thread.
            Thread thread = new Thread(ResetVip);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// VIP更新方法
        /// </summary>
        public override void ResetVip()
        {
            if (this == null)
            {
                return;
            }
            // When reached through DoReset, this one-second wait runs on the worker thread before
            // the Invoke below. When ResetVip is already on the UI thread, no wait is made.
            if (this.InvokeRequired)
            {
                Thread.Sleep(1000);
                ResetUserDelegate callAMethod = new ResetUserDelegate(ResetVip);
                this.Invoke(callAMethod, new object[] { });
                return;
            }
            // On the UI thread: snapshot the VIP flag and expiry date, and skip everything while
            // the date is still valid.
            TBTool_User userModel = AdvanceTBGlobalInfo.gUser;
            if (!userModel.IsLogin)
            {
                return;
            }

            bool isOldVip = userModel.IsVip;
            DateTime expireDate = userModel.ExpireDate;

            string errorMsg = "";

            // The server is queried only when the local expiry data says VIP use is no longer
            // allowed.
            if (ProLoginHelper.IsUseVip_Date())
            {
                return;
            }

            // The comparison below reads userModel after this call, so a change is seen only if
            // GetUserDetail updates this same user object.
            ProLoginHelper.GetUserDetail(userModel.UserGuid, userModel.Phone, userModel.CertDogNum, ref errorMsg);

            // The strip is redrawn only on a real change. Example: an expiry date of yesterday
            // that comes back as next year triggers InitLogin; an unchanged reply does not.
            if (userModel.IsVip != isOldVip || userModel.ExpireDate != expireDate)
            {
                InitLogin();
            }
        }

        /// <summary>
        /// 退出登录用定时器方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerLogout_Tick(object sender, EventArgs e)
        {
            // The timer stops itself when logout checking is turned off or nobody is logged in;
            // InitLogin starts it again after the next login.
            if (!BasicDB.Instance.NeedCheckLogin || !AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                timerLogout.Stop();
                timerLogout.Enabled = false;
                return;
            }
            DoCheckLoginStatus();
        }

        /// <summary>
        /// 检验更新方法
        /// </summary>
        private void DoCheckLoginStatus()
        {
            // The lock covers only creating and starting the thread; the check itself is handed to
            // the UI thread with Invoke.
            lock (this)
            {// 获取更新用的线程
                Thread thread = new Thread(CheckLoginStatus);
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
        }

        /// <summary>
        /// 退出登录用定时器执行方法
        /// </summary>
        public virtual void CheckLoginStatus()
        {
            if (this == null)
            {
                return;
            }
            // Re-called on the UI thread so that the controls and timers below are touched from
            // the thread that owns them.
            if (this.InvokeRequired)
            {
                CheckLoginStatusDelegate callAMethod = new CheckLoginStatusDelegate(CheckLoginStatus);
                this.Invoke(callAMethod, new object[] { });
                return;
            }
            string msg = "";
            string strInfo = "";
            string userguid = AdvanceTBGlobalInfo.gUser.UserGuid;
            // A true result means the session must end. The server logout runs, the strip is
            // redrawn, the AfterLogout hook runs, polling stops, and the returned message is
            // shown.
            if (ProLoginHelper.CheckLoginStatus(userguid, ref strInfo, ref msg))
            {
                string errorMsg="";
                ProLoginHelper.UserLogout(userguid, ref errorMsg);   //退出登录
                InitLogin();
                AfterLogout();
                timerLogout.Stop();
                timerLogout.Enabled = false;
                MsgBox.ShowInformation(msg);
                if (TBContext.IsNewBQTool)
                {
                    ((AlvorioWinLib.Common.BaseForm.frmTabHomeBase)homeBaseForm).BindNoticeImg();
                }
            }
        }

        /// <summary>
        /// 登录窗口关闭自触发handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DialogClosed(object sender, CancelEventArgs e)
        {
            // Hooked to each login dialog's FormClosing so that focus goes back to the host form.
            if (homeBaseForm == null)
            {
                homeBaseForm = (AlvorioWinLib.Common.BaseForm.EpHomeBase)(ParentForm);
            }
            homeBaseForm.Activate();
            homeBaseForm.BringToFront();
        }

        /// <summary>
        /// VIP更新用的定时器方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerVip_Tick(object sender, EventArgs e)
        {
            // The timer stops itself unless a logged-in VIP remains; InitLogin starts it again for
            // the next VIP login.
            if (!AdvanceTBGlobalInfo.gUser.IsLogin || !AdvanceTBGlobalInfo.gUser.IsVip)
            {
                timerVip.Stop();
                timerVip.Enabled = false;
                return;
            }
            if (!ComFunction.IsNetConnect() && !AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                AdvanceTBGlobalInfo.gUser.IsLogin = false;
                AdvanceTBGlobalInfo.gUser.IsVip = false;
                AdvanceTBGlobalInfo.gUser.UserGuid = "";
                InitLogin();
                return;
            }
            // Timer ticks run on the UI thread, so ResetVip does its work directly here without
            // the one-second wait. While the date stays expired, it is re-checked every minute.
            if (AdvanceTBGlobalInfo.gUser.ExpireDate < DateTime.Now)
            {
                ResetVip();
            }
        }

        /// <summary>
        /// Opens an account page whose URL depends on configuration. The new VIP system with
        /// pay-per-view gets the user-info page with the guarded parameters and the mask. The new
        /// VIP system without it gets the authority page through an auto-login URL. The old system
        /// gets the user-info page. Each path ends by reloading the user and calling InitLogin.
        /// </summary>
        public override void ShowUserEdit()
        {
            TBTool_User userModel = AdvanceTBGlobalInfo.gUser;
            if (homeBaseForm == null)
            {
                homeBaseForm = (AlvorioWinLib.Common.BaseForm.EpHomeBase)(ParentForm);
            }
            if (BasicDB.Instance.IfNewVIPSystem)
            {
                if (this.TBContext.BasicDB.IsShowPayPerView)
                {
                    WebBrowserForm frm = null;
                    homeBaseForm.ShowMaskLayer();
                    // The page path is appended directly to BQ_Url, so BQ_Url supplies any
                    // separator.
                    string userUrl = TBContext.BasicDB.BQ_Url + "platform/ei/usermanage/newuserinfo.aspx";
                    if (!string.IsNullOrEmpty(TBContext.BasicDB.ZhQ_Guid) && !userUrl.ToLower().Contains("zhq_guid"))
                    {
                        if (userUrl.Contains("?"))
                        {
                            userUrl += "&ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
                        }
                        else
                        {
                            userUrl += "?ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
                        }
                    }
                    if (!userUrl.ToLower().Contains("areacode") && !BasicDB.Instance.IfLightPro)
                    {
                        if (userUrl.Contains("?"))
                        {
                            userUrl += "&AreaCode=" + TBContext.GetXiaQuCode();
                        }
                        else
                        {
                            userUrl += "?AreaCode=" + TBContext.GetXiaQuCode();
                        }
                    }
                    if (!userUrl.ToLower().Contains("prefectureno") && TBContext.PrefectureInfo != null && !string.IsNullOrEmpty(TBContext.PrefectureInfo.basic.prefectureno))
                    {
                        if (userUrl.Contains("?"))
                        {
                            userUrl += "&prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                        }
                        else
                        {
                            userUrl += "?prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                        }
                    }
                    if (!userUrl.ToLower().Contains("platformguid"))
                    {
                        if (userUrl.Contains("?"))
                        {
                            // Unlike ShowVipForm, PlatformGuid and logintype are always added
                            // here; PrefecturePlatformInfo must be loaded.
                            userUrl += "&PlatformGuid=" + TBContext.Instance.PrefecturePlatformInfo.platformguid;
                        }
                        else
                        {
                            userUrl += "?PlatformGuid=" + TBContext.Instance.PrefecturePlatformInfo.platformguid;
                        }
                    }
                    if (!userUrl.Contains("logintype"))
                    {
                        if (userUrl.Contains("?"))
                        {
                            userUrl += "&logintype=" + "index";
                        }
                        else
                        {
                            userUrl += "?logintype=" + "index";
                        }
                    }
                    userUrl = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(userUrl);
                    frm = new WebBrowserForm("账号管理", userUrl, "");
                    frm.Size = new Size(1280, 760);
                    // Shown without an owner, while the mask covers the host form.
                    frm.ShowDialog();
                    string Info = "";
                    ProLoginHelper.GetUserDetail(userModel.UserGuid, userModel.Phone, userModel.CertDogNum, ref Info);
                    homeBaseForm.HideMaskLayer();
                    InitLogin();
                }
                else
                {
                    // Builds a fixed query from prefecture guid, product guid, unit guid and
                    // prefecture number; TBContext.PrefectureInfo must be set.
                    string authUrl = TBContext.BasicDB.BQ_Url + "authmanage/AuthorityManage/basic_manage.aspx?prefectureguid=" + TBContext.PrefectureInfo.basic.prefectureguid + "&productguid=" + TBContext.BasicDB.BQ_ProductGuid + "&danweiguid=" + userModel.DanWeiGuid + "&prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                    authUrl = new Service_LoginPro(new Dictionary<string, object>()).ApiAutoLoginUrl(authUrl, "");
                    WebBrowserForm frm = new WebBrowserForm("账号管理", authUrl, "");
                    frm.Size = new Size(1280, 760);
                    frm.ShowDialog();
                    string Info = "";
                    ProLoginHelper.GetUserDetail(userModel.UserGuid, userModel.Phone, userModel.CertDogNum, ref Info);
                    InitLogin();
                }
            }
            else
            {
                string userUrl = TBContext.BasicDB.BQ_Url + "platform/ei/usermanage/newuserinfo.aspx";
                // ZhQ_Guid takes precedence over the prefecture guid; with neither available, the
                // page is opened with no query.
                if (!string.IsNullOrEmpty(TBContext.BasicDB.ZhQ_Guid))
                {
                    userUrl += "?ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
                }
                else if (TBContext.PrefectureInfo != null)
                {
                    userUrl += "?prefectureguid=" + TBContext.PrefectureInfo.basic.prefectureguid;
                }
                userUrl = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(userUrl);
                WebBrowserForm frm = new WebBrowserForm("账号设置", userUrl, "");
                frm.Size = new Size(1200, 760);
                frm.ShowDialog(this);
                string Info = "";
                ProLoginHelper.GetUserDetail(userModel.UserGuid, userModel.Phone, userModel.CertDogNum, ref Info);
                InitLogin();
            }
        }

        public override void ShowExchangeVIPForm()
        {
            TBTool_User userModel = AdvanceTBGlobalInfo.gUser;
            if (homeBaseForm == null)
            {
                homeBaseForm = (AlvorioWinLib.Common.BaseForm.EpHomeBase)(ParentForm);
            }
            // Always starts the query with '?' and reads PrefectureInfo without a null check.
            string userUrl = TBContext.BasicDB.BQ_ExchangeVIPUrl + "?prefectureguid=" + TBContext.PrefectureInfo.basic.prefectureguid + "&productguid=" + TBContext.BasicDB.BQ_ProductGuid;
            userUrl = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(userUrl);
            WebBrowserForm frm = new WebBrowserForm("兑换服务", userUrl, "兑换服务");
            frm.Size = new Size(1200, 760);
            frm.ShowDialog(this);
            string Info = "";
            ProLoginHelper.GetUserDetail(userModel.UserGuid, userModel.Phone, userModel.CertDogNum, ref Info);
            InitLogin();
        }

        /// <summary>
        /// Pay-per-view purchase: the same guarded-parameter pattern starting from BQ_BuyPayPerUrl,
        /// without ProductGuid or DanWeiGuid. PlatformGuid and logintype are always added, and
        /// copy-text is handled only in the new VIP system.
        /// </summary>
        public override void ShowPayPerView()
        {
            if (homeBaseForm == null)
            {
                homeBaseForm = (AlvorioWinLib.Common.BaseForm.EpHomeBase)(ParentForm);
            }
            homeBaseForm.ShowMaskLayer();
            string formtile = "指定专区";
            string vipUrl = BasicDB.Instance.BQ_BuyPayPerUrl;
            // An empty URL shows an error, removes the mask and returns without opening a page.
            if (string.IsNullOrEmpty(vipUrl))
            {
                MsgBox.ShowError("请求链接为空，请重新登录后重试");
                homeBaseForm.HideMaskLayer();
                return;
            }
            if (!string.IsNullOrEmpty(TBContext.BasicDB.ZhQ_Guid) && !vipUrl.ToLower().Contains("zhq_guid"))
            {
                if (vipUrl.Contains("?"))
                {
                    vipUrl += "&ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
                }
                else
                {
                    vipUrl += "?ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
                }
            }
            if (!vipUrl.ToLower().Contains("areacode") && !BasicDB.Instance.IfLightPro)
            {
                if (vipUrl.Contains("?"))
                {
                    vipUrl += "&AreaCode=" + TBContext.GetXiaQuCode();
                }
                else
                {
                    vipUrl += "?AreaCode=" + TBContext.GetXiaQuCode();
                }
            }
            if (!vipUrl.ToLower().Contains("prefectureno") && TBContext.PrefectureInfo != null && !string.IsNullOrEmpty(TBContext.PrefectureInfo.basic.prefectureno))
            {
                if (vipUrl.Contains("?"))
                {
                    vipUrl += "&prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                }
                else
                {
                    vipUrl += "?prefectureno=" + TBContext.PrefectureInfo.basic.prefectureno;
                }
            }
            if (!vipUrl.ToLower().Contains("platformguid"))
            {
                if (vipUrl.Contains("?"))
                {
                    vipUrl += "&PlatformGuid=" + TBContext.Instance.PrefecturePlatformInfo.platformguid;
                }
                else
                {
                    vipUrl += "?PlatformGuid=" + TBContext.Instance.PrefecturePlatformInfo.platformguid;
                }
            }
            if (!vipUrl.Contains("logintype"))
            {
                if (vipUrl.Contains("?"))
                {
                    vipUrl += "&logintype=" + "index";
                }
                else
                {
                    vipUrl += "?logintype=" + "index";
                }
            }
            vipUrl = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(vipUrl);
            WebBrowserForm frmVIP = new WebBrowserForm("BuyVip", vipUrl, formtile);
            frmVIP.TBContext = this.TBContext;
            frmVIP.Size = new Size(1200, 700);
            frmVIP.ShowMaxButton = false;
            if (BasicDB.Instance.IfNewVIPSystem)
            {
                frmVIP.doCopyText += this.CopyText;
            }
            frmVIP.ShowDialog(homeBaseForm);
            homeBaseForm.HideMaskLayer();
            string info = "";
            ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.Phone, AdvanceTBGlobalInfo.gUser.CertDogNum, ref info);
            InitLogin();
        }

        /// <summary>
        /// Disposing components also disposes the tooltip and all three timers, so no Tick can fire
        /// after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. splitline is added after pnlLoginTop and docked right, so it takes the
        /// outer 18 px and pnlLoginTop fills the other 212. Inside, the right-docked panels stack
        /// from the right edge as pnlRight, pnlLogin, pnlVIP, pnlHead, pnlCompany, as their
        /// Location values show. Wiring: Load goes to CtrLoginTop_Load, picHead clicks to
        /// PicHead_Click, pnlLogin clicks to BtnToLogin_Click, lblCompany clicks to
        /// PicHead_MouseHover, and both 60-second timers to their Tick handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrLoginBase));
            this.dSkinToolTip1 = new DSkinToolTip(this.components);
            this.picJctVip = new DSkinPictureBox();
            this.picBxtVip = new DSkinPictureBox();
            this.picTbfwVip = new DSkinPictureBox();
            this.pnlLoginTop = new DSkinPanel();
            this.pnlCompany = new DSkinPanel();
            this.lblCompany = new ContentLabel();
            this.pnlHead = new DSkinPanel();
            this.picHead = new DSkinPictureBox();
            this.pnlVIP = new DSkinPanel();
            this.pnlLogin = new DSkinPanel();
            this.pnlRight = new DSkinPanel();
            this.splitline = new DSkinLabel();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.timerLogout = new System.Windows.Forms.Timer(this.components);
            this.timerVip = new System.Windows.Forms.Timer(this.components);
            this.pnlLoginTop.SuspendLayout();
            this.pnlCompany.SuspendLayout();
            this.pnlHead.SuspendLayout();
            this.pnlVIP.SuspendLayout();
            this.SuspendLayout();
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.ImageSize = new Size(24, 24);
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picJctVip
            // 
            this.picJctVip.Anchor = AnchorStyles.Left;
            this.picJctVip.Cursor = Cursors.Default;
            this.picJctVip.Image = null;
            this.picJctVip.Images = null;
            this.picJctVip.Location = new Point(24, 1);
            this.picJctVip.Name = "picJctVip";
            this.picJctVip.Size = new Size(16, 16);
            this.picJctVip.SizeMode = PictureBoxSizeMode.Zoom;
            this.picJctVip.TabIndex = 0;
            this.picJctVip.Text = "";
            this.dSkinToolTip1.SetToolTip(this.picJctVip, "");
            // 
            // picBxtVip
            // 
            this.picBxtVip.Cursor = Cursors.Default;
            this.picBxtVip.Image = null;
            this.picBxtVip.Images = null;
            this.picBxtVip.Location = new Point(48, 1);
            this.picBxtVip.Name = "picBxtVip";
            this.picBxtVip.Size = new Size(16, 16);
            this.picBxtVip.SizeMode = PictureBoxSizeMode.Zoom;
            this.picBxtVip.TabIndex = 0;
            this.picBxtVip.Text = "";
            this.dSkinToolTip1.SetToolTip(this.picBxtVip, "");
            // 
            // picTbfwVip
            // 
            this.picTbfwVip.Cursor = Cursors.Default;
            this.picTbfwVip.Image = null;
            this.picTbfwVip.Images = null;
            this.picTbfwVip.Location = new Point(0, 1);
            this.picTbfwVip.Name = "picTbfwVip";
            this.picTbfwVip.Size = new Size(16, 16);
            this.picTbfwVip.SizeMode = PictureBoxSizeMode.Zoom;
            this.picTbfwVip.TabIndex = 0;
            this.picTbfwVip.Text = "";
            // 
            // pnlLoginTop
            // 
            this.pnlLoginTop.BackColor = Color.Transparent;
            this.pnlLoginTop.Controls.Add(this.pnlCompany);
            this.pnlLoginTop.Controls.Add(this.pnlHead);
            this.pnlLoginTop.Controls.Add(this.pnlVIP);
            this.pnlLoginTop.Controls.Add(this.pnlLogin);
            this.pnlLoginTop.Controls.Add(this.pnlRight);
            this.pnlLoginTop.Dock = DockStyle.Fill;
            this.pnlLoginTop.Location = new Point(0, 0);
            this.pnlLoginTop.Name = "pnlLoginTop";
            this.pnlLoginTop.Padding = new Padding(0, 0, 2, 0);
            this.pnlLoginTop.RightBottom = ((Image)(resources.GetObject("pnlLoginTop.RightBottom")));
            this.pnlLoginTop.Size = new Size(212, 18);
            this.pnlLoginTop.TabIndex = 0;
            this.pnlLoginTop.Text = "";
            // 
            // pnlCompany
            // 
            this.pnlCompany.BackColor = Color.Transparent;
            this.pnlCompany.Controls.Add(this.lblCompany);
            this.pnlCompany.Dock = DockStyle.Right;
            this.pnlCompany.Location = new Point(-128, 0);
            this.pnlCompany.Name = "pnlCompany";
            this.pnlCompany.Padding = new Padding(0, 0, 10, 0);
            this.pnlCompany.RightBottom = ((Image)(resources.GetObject("pnlCompany.RightBottom")));
            this.pnlCompany.Size = new Size(157, 18);
            this.pnlCompany.TabIndex = 1;
            this.pnlCompany.Text = "";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoEllipsis = true;
            this.lblCompany.AutoSize = false;
            this.lblCompany.Cursor = Cursors.Hand;
            this.lblCompany.Dock = DockStyle.Fill;
            this.lblCompany.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblCompany.ForeColor = Color.White;
            this.lblCompany.Location = new Point(0, 0);
            this.lblCompany.Margin = new Padding(0);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new Size(147, 18);
            this.lblCompany.TabIndex = 0;
            this.lblCompany.Text = "";
            this.lblCompany.TextAlign = ContentAlignment.MiddleRight;
            this.lblCompany.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCompany.Click += new EventHandler(this.PicHead_MouseHover);
            // 
            // pnlHead
            // 
            this.pnlHead.BackColor = Color.Transparent;
            this.pnlHead.Controls.Add(this.picHead);
            this.pnlHead.Dock = DockStyle.Right;
            this.pnlHead.Location = new Point(29, 0);
            this.pnlHead.Name = "pnlHead";
            this.pnlHead.Padding = new Padding(2);
            this.pnlHead.RightBottom = ((Image)(resources.GetObject("pnlHead.RightBottom")));
            this.pnlHead.Size = new Size(26, 18);
            this.pnlHead.TabIndex = 3;
            this.pnlHead.Text = "";
            // 
            // picHead
            // 
            this.picHead.Anchor = AnchorStyles.None;
            this.picHead.Cursor = Cursors.Hand;
            this.picHead.DuiBackgroundRender.BorderColor = Color.FromArgb(27, 87, 224);
            this.picHead.DuiBackgroundRender.Radius = 18;
            this.picHead.DuiBackgroundRender.RenderBorders = true;
            this.picHead.Image = null;
            this.picHead.Images = null;
            this.picHead.Location = new Point(0, 0);
            this.picHead.Name = "picHead";
            this.picHead.Size = new Size(18, 18);
            this.picHead.SizeMode = PictureBoxSizeMode.Zoom;
            this.picHead.TabIndex = 0;
            this.picHead.Text = "";
            this.picHead.Click += new EventHandler(this.PicHead_Click);
            // 
            // pnlVIP
            // 
            this.pnlVIP.BackColor = Color.Transparent;
            this.pnlVIP.Controls.Add(this.picBxtVip);
            this.pnlVIP.Controls.Add(this.picJctVip);
            this.pnlVIP.Controls.Add(this.picTbfwVip);
            this.pnlVIP.Cursor = Cursors.Hand;
            this.pnlVIP.Dock = DockStyle.Right;
            this.pnlVIP.Location = new Point(55, 0);
            this.pnlVIP.Name = "pnlVIP";
            this.pnlVIP.RightBottom = ((Image)(resources.GetObject("pnlVIP.RightBottom")));
            this.pnlVIP.Size = new Size(64, 18);
            this.pnlVIP.TabIndex = 2;
            this.pnlVIP.Text = "";
            this.pnlVIP.Visible = false;
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = Color.Transparent;
            this.pnlLogin.BackgroundImage = ((Image)(resources.GetObject("pnlLogin.BackgroundImage")));
            this.pnlLogin.BackgroundImageLayout = ImageLayout.Center;
            this.pnlLogin.Cursor = Cursors.Hand;
            this.pnlLogin.Dock = DockStyle.Right;
            this.pnlLogin.DuiBackgroundRender.BorderColor = Color.Transparent;
            this.pnlLogin.DuiBackgroundRender.Radius = 17;
            this.pnlLogin.Location = new Point(119, 0);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.RightBottom = ((Image)(resources.GetObject("pnlLogin.RightBottom")));
            this.pnlLogin.Size = new Size(66, 18);
            this.pnlLogin.TabIndex = 4;
            this.pnlLogin.Text = "";
            this.pnlLogin.Click += new EventHandler(this.BtnToLogin_Click);
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = Color.Transparent;
            this.pnlRight.Dock = DockStyle.Right;
            this.pnlRight.Location = new Point(185, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.RightBottom = ((Image)(resources.GetObject("pnlRight.RightBottom")));
            this.pnlRight.Size = new Size(25, 18);
            this.pnlRight.TabIndex = 0;
            this.pnlRight.Text = "";
            this.pnlRight.Visible = false;
            // 
            // splitline
            // 
            this.splitline.AutoSize = false;
            this.splitline.BackgroundImage = Properties.Resources.VerticalLine;
            this.splitline.BackgroundImageLayout = ImageLayout.Center;
            this.splitline.Dock = DockStyle.Right;
            this.splitline.Location = new Point(212, 0);
            this.splitline.Name = "splitline";
            this.splitline.Size = new Size(18, 18);
            this.splitline.TabIndex = 109;
            // 
            // timerClose
            // 
            this.timerClose.Enabled = true;
            this.timerClose.Interval = 3000;
            // 
            // timerLogout
            // 
            this.timerLogout.Interval = 60000;
            this.timerLogout.Tick += new EventHandler(this.TimerLogout_Tick);
            // 
            // timerVip
            // 
            this.timerVip.Interval = 60000;
            this.timerVip.Tick += new EventHandler(this.TimerVip_Tick);
            // 
            // CtrLoginBase
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.pnlLoginTop);
            this.Controls.Add(this.splitline);
            this.Name = "CtrLoginBase";
            this.Size = new Size(230, 18);
            this.Load += new EventHandler(this.CtrLoginTop_Load);
            this.pnlLoginTop.ResumeLayout(false);
            this.pnlCompany.ResumeLayout(false);
            this.pnlHead.ResumeLayout(false);
            this.pnlVIP.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
