/*
 * Shows the signed-in user's avatar, name, company and VIP badge on a home form, and sends clicks
 * to the login dialog, the user center, VIP purchase pages or a drop-down user menu. InitLogin is
 * the shared refresh: the Load handler, the login and browser dialogs, company switching, the
 * remote-logout check and the VIP re-check all end by calling it, so the panel follows the global
 * user object AdvanceTBGlobalInfo.gUser. CanUseVip is the entry gate: after a network check it
 * applies one of several VIP rules chosen by BasicDB settings, opening login or purchase dialogs
 * and checking again afterwards. Two designer-wired timers poll every minute, one for a login on
 * another machine and one for VIP expiry, and work started on worker threads is marshalled back
 * with Invoke. The host form homeBaseForm is filled lazily from ParentForm before each use.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.@global.File;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using AlvorioWinLib.Common.CustomControl;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.Helper;
using AlvorioWinLib.Component.Unity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using static TorveRex.Bizlogic.@global.BasicDB;
using TorveRex.Pro.ProForm.Platform;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using System.ComponentModel;
using AlvorioWinLib.Common.BaseForm;
using TorveRex.Pro.Component;
using TorveRex.Pro.Properties;
using TorveRex.Pro.ProForm;
using TorveRex.Bizlogic.@global;
using static TorveRex.Pro.Component.HomeLoginBase;

namespace TorveRex.Pro.Base
{
    /// <summary>
    /// 首页登录信息通用基类
    /// </summary>
    public partial class CtrHomeLoginMiniBase : HomeLoginBase
    {
        /// <summary>
        /// Drop-down user menu. Null or disposed means it is closed. PicUpDown_MouseClick creates
        /// it and HideUserInfo disposes and nulls it, so the toggle depends on that pair keeping
        /// this field in step.
        /// </summary>
        public frmHomeUserinfoBase frmUserInfo;
        /// <summary>
        /// Backing delegate for AfterChoosePlatForm. It is raised only when the platform choice
        /// dialog returns OK.
        /// </summary>
        private EventHandler afterChoosePlatForm;

        /// <summary>
        /// 登录信息
        /// </summary>
        private frmLoginBase login;

        /// <summary>
        /// Host home form. Several methods fill it from ParentForm when it is null, so a caller may
        /// set it before Load to use a different host. The explicit cast throws
        /// InvalidCastException if the parent is another form type.
        /// </summary>
        public EpHomeBase homeBaseForm = null;
        #region 构造函数
        public CtrHomeLoginMiniBase()
        {
            // Builds the child controls and wires the Tick handlers of timerLogout and timerVip;
            // those two timers stay stopped until InitLogin starts them.
            InitializeComponent();
        }
        #endregion
        
        #region 平台选择事件
        /// <summary>
        /// 平台选择事件
        /// </summary>
        public event EventHandler AfterChoosePlatForm
        {
            // Custom accessors: Delegate.Combine with a null field just returns the added handler,
            // and Remove of the last handler leaves null, which the ?.Invoke below relies on.
            add { afterChoosePlatForm = (EventHandler)System.Delegate.Combine(afterChoosePlatForm, value); }
            remove { afterChoosePlatForm = (EventHandler)System.Delegate.Remove(afterChoosePlatForm, value); }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 首页面板Load事件
        /// </summary>

        private void CtrHomeLoginMiniBase_Load(object sender, EventArgs e)
        {
            // In the designer there is no real parent form or user, so the cast and the avatar
            // download are skipped.
            if (DesignMode)
                return;
            // The host is set before SetControlStyle and InitLogin, because both may reach methods
            // that dereference homeBaseForm.
            if (homeBaseForm == null)
                homeBaseForm = (EpHomeBase)ParentForm;
            // Subclass styling runs first so that InitLogin's layout (badge position,
            // setButtonLocation) uses the final sizes.
            SetControlStyle();

            InitLogin();
        }
        /// <summary>
        /// 初始化登录
        /// </summary>
        public override void InitLogin()
        {
            lblCompanyName.AutoSize = true;
            BackgroundImage = TBContext.GetThemeResource(Res.PnlLoginUserInfo_BackGround_png);

            // When called from a worker thread (for example from CheckLoginStatus), the method
            // re-enters itself on the UI thread through a blocking Invoke and returns, so the body
            // below runs only on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(
                   delegate ()
                   {
                       InitLogin();
                   }));

                return;
            }

            //隐藏VIP信息按钮
            if (BasicDB.Instance.IfHideVipInfo)
            {
                picLoginVip.Visible = false;
            }

            // A null user and a user with IsLogin false both take the guest branch below.
            TBTool_User user = AdvanceTBGlobalInfo.gUser;
            lblUserName.AutoSize = true;
            if (user == null || !user.IsLogin)
            {
                dSkinToolTip1.SetToolTip(picHead, Res.HomeLoginSetTips);
                dSkinToolTip1.SetToolTip(lblUserName, Res.HomeLoginSetTips);
                lblUserName.Text = Res.GoLogin;
                picLoginVip.Visible = false;
                picHead.BackgroundImageLayout = ImageLayout.Stretch;
                // Radius of Height - 1 makes the 30-pixel avatar render as a circle: 30 - 1 = 29.
                picHead.DuiBackgroundRender.Radius = picHead.Height - 1;
                picHead.DuiBackgroundRender.BorderColor = Color.White;
                picHead.DuiBackgroundRender.RenderBorders = true;
                // Guest state: login hint tooltips, the go-login text, no VIP badge and the
                // default theme avatar.
                picHead.BackgroundImage = TBContext.GetThemeResource(Res.PnlLoginUserInfo_head_png);
            }
            else
            {
                picLoginVip.Visible = true;
                // The display name falls back to the phone number when UserName is null or empty.
                lblUserName.Text = String.IsNullOrEmpty(user.UserName) ? user.Phone : user.UserName;

                dSkinToolTip1.SetToolTip(lblUserName, Res.HomeLoginClickTip);
                dSkinToolTip1.SetToolTip(picHead, Res.HomeLoginClickTip);

                lblCompanyName.Visible = true;
                // The company of the currently selected enterprise overrides BQCompanyName. If the
                // result is empty, the select-organisation text is shown instead.
                string danweiname = user.BQCompanyName;
                if (user.nowEnterprise != null)
                {
                    danweiname = user.nowEnterprise.danweiname;
                }
                lblCompanyName.Text = String.IsNullOrEmpty(danweiname) ? Res.SelectOrg : danweiname;

                Image img;
                #region 获取头像图
                try
                {
                    // The avatar is downloaded synchronously on the calling thread. Any exception,
                    // such as a null or bad URL, a network error or non-image data, falls through
                    // to the catch and the default avatar.
                    using (System.IO.Stream stream = WebRequest.Create(user.HeadPicUrl).GetResponse().GetResponseStream())
                    {
                        picHead.BackgroundImageLayout = ImageLayout.Stretch;
                        picHead.DuiBackgroundRender.Radius = picHead.Height - 1;
                        picHead.DuiBackgroundRender.BorderColor = Color.White;
                        picHead.DuiBackgroundRender.RenderBorders = true;
                        using (Image image = Image.FromStream(stream))
                        {
                            // The image is copied into a new Bitmap because an image from
                            // Image.FromStream needs its stream kept open, and both the stream and
                            // the source image are disposed when the using blocks end.
                            picHead.BackgroundImage = new Bitmap(image);
                        }
                    }
                }
                catch
                {
                    // Fallback avatar: zoomed, without the round border.
                    picHead.BackgroundImageLayout = ImageLayout.Zoom;
                    picHead.DuiBackgroundRender.RenderBorders = false;
                    picHead.BackgroundImage = TBContext.GetThemeResource(Res.PnlLoginUserInfo_head_png);
                }
                #endregion

                // VIP users get the VIP badge. Others get the open-VIP badge plus a buy tooltip.
                if (user.IsVip)
                {
                    img = TBContext.GetThemeResource(Res.vip);
                }
                else
                {
                    img = TBContext.GetThemeResource(Res.openvip);

                    dSkinToolTip1.SetToolTip(picLoginVip, Res.HomeLoginBuyVip);
                }
                // The badge width follows the chosen image so that the label positioning below
                // lines up.
                picLoginVip.Width = img.Width;
                picLoginVip.Image = img;

                // Lets the home page refresh its functions. This does nothing unless the new tool
                // mode is on.
                DoResetHomeFunction();

                if (BasicDB.Instance.NeedCheckLogin)
                {
                    // The timer is started only if it is not already running, so repeated
                    // InitLogin calls do not restart its one-minute countdown.
                    if (!timerLogout.Enabled)
                    {
                        timerLogout.Enabled = true;
                        timerLogout.Interval = 60000;
                        timerLogout.Start();
                    }
                }
                // The expiry poll runs only for VIP users. TimerVip_Tick stops it once the user is
                // no longer VIP or has logged out.
                if (AdvanceTBGlobalInfo.gUser.IsVip)
                {
                    if (!timerVip.Enabled)
                    {
                        timerVip.Enabled = true;
                        timerVip.Interval = 60000;
                        timerVip.Start();
                    }
                }
            }
            // Refresh lets the auto-sized name label take its new width before the badge is placed
            // 5 pixels to its right. For example, a label at X=40 with width 80 puts the badge at
            // X=125.
            lblUserName.Refresh();
            picLoginVip.Location = new Point(lblUserName.Width + lblUserName.Location.X + 5, picLoginVip.Location.Y);
            setButtonLocation();
            // Subclass hooks run last, on the final layout. setKF receives null when there is no
            // user object.
            setKF(user?.CSInfo);
        }
        /// <summary>
        /// 设置首页面板样式
        /// </summary>
        public virtual void SetControlStyle()
        {
        }
        /// <summary>
        /// 设置按钮容器的位置
        /// </summary>
        public virtual void setButtonLocation()
        { }
        /// <summary>
        /// 设置客服信息
        /// </summary>
        /// <param name="csinfo"></param>
        public virtual void setKF(CSInfo csinfo)
        { }
        /// <summary>
        /// 头像点击事件
        /// </summary>
        public virtual void PicHead_Click(object sender, EventArgs e)
        {
            // 隐藏用户菜单
            HideUserInfo();
            // Assumes gUser is not null. Guests get the login dialog and logged-in users get the
            // user center.
            if (!AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                ShowLoginForm();
            }
            else
            {
                ShowUserEdit();
            }
        }
        /// <summary>
        /// 隐藏用户菜单
        /// </summary>
        public void HideUserInfo()
        {
            // Does nothing when the menu is already closed. Otherwise it hides, disposes and
            // forgets the menu and turns the arrow back to the down image.
            if (frmUserInfo != null && !frmUserInfo.IsDisposed)
            {
                frmUserInfo.Visible = false;
                frmUserInfo.Dispose();
                frmUserInfo = null;
                picUpDown.Image = Resources.combox_Down;
            }
        }

        /// <summary>
        /// 退出登录按钮点击事件
        /// </summary>
        public virtual void LblLogout_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 去登录按钮点击事件
        /// </summary>
        public virtual void BtnToLogin_Click(object sender, EventArgs e)
        {
            // 弹出登录框
            ShowLoginForm();
        }

        #endregion
        #region 登录系统事件
        /// <summary>
        /// 显示登录信息
        /// </summary>
        public virtual void ShowLoginInfo()
        {
            // Only starts the background VIP refresh. The panel is redrawn later, and only if VIP
            // data changed.
            DoReset();
        }

        /// <summary>
        /// 显示登录窗口
        /// </summary>
        public override void ShowLoginForm()
        {
            // A new login form is created for each call, so no state from earlier login attempts
            // is kept.
            if (homeBaseForm == null)
                homeBaseForm = (EpHomeBase)ParentForm;
            login = new frmLoginBase();
            login.frmHomeBase = homeBaseForm;
            login.TBContext = TBContext;
            // When the login form closes, DialogClosed reactivates the host so that focus returns
            // to the home form.
            login.FormClosing += new FormClosingEventHandler(DialogClosed);
            // Modal: the code below runs only after the dialog is closed.
            login.ShowDialog(homeBaseForm);

            // The panel is redrawn whatever the dialog result was, because the dialog may have
            // changed gUser.
            InitLogin();
            // In new tool mode the host is treated as frmTabHomeBase so its notice image can be
            // rebound after a login change.
            if (TBContext.IsNewBQTool)
            {
                ((frmTabHomeBase)homeBaseForm).BindNoticeImg();
            }
        }

        /// <summary>
        /// 点击VIP或登录时，是否可以进入
        /// </summary>
        /// <param name="loginParams"></param>
        /// <returns></returns>


        public override bool CanUseVip(LoginParams loginParams)
        {
            //没网直接退出
            if (!ComFunction.IsNetConnectOrNoPlatform())
            {
                // The wording depends on whether a prefecture platform has been recorded. Either
                // way, no VIP check is attempted without a network.
                if (TBContext.Instance.PrefecturePlatformInfo == null || TBContext.Instance.PrefecturePlatformInfo.platformguid == null)
                {
                    MsgBox.ShowKnown("当前没有网络，请检查；重新进入工具时软件将自动判断使用平台是否在线，并提示去选择平台。", null, Res.KnowMessage);
                }
                else
                {
                    MsgBox.ShowKnown("当前没有网络，请检查网络或重新选择平台", null, Res.KnowMessage);
                }

                return false;
            }
            // New VIP system: login is required, the server is asked whether this user and company
            // may use the application, and if not, the function purchase page opens and the server
            // is asked once more.
            if (BasicDB.Instance.IfNewVIPSystem)
            {
                if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    ShowLoginForm();
                    // The login dialog may be cancelled, so login is checked again before
                    // continuing.
                    if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                    {
                        return false;
                    }
                }

                string url = "";
                string message = "";

                if (new Service_Unity().isauthorized(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, loginParams.ApplicationGuid, ref message, ref url))
                {
                    return true;
                }
                // The purchase page is modal, so the second authorization check sees whatever was
                // bought while it was open.
                ShowFunVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "", loginParams.ApplicationGuid);

                if (new Service_Unity().isauthorized(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, loginParams.ApplicationGuid, ref message, ref url))
                {
                    return true;
                }
                return false;
            }

            // A VIP that is still valid by date passes at once, before any function or section
            // rule.
            if (ProLoginHelper.IsUseVip_Date())
            {
                return true;
            }
            #region 适应新规则的VIP判断：在验证功能名称是为空的配置为已经开通
            // Function rule. An empty configured list means every function is open. Otherwise the
            // lowercase configured list is searched for the lowercase function name followed by
            // the separator, so the configured list 'a<sep>b<sep>' and the function 'B' match on
            // 'b<sep>'. A listed function needs VIP; a function not in the list passes.
            if (!String.IsNullOrEmpty(loginParams.VipCheckFunction))
            {
                if (String.IsNullOrEmpty(BasicDB.Instance.VipCheckFunction))
                {
                    return true;
                }
                if (BasicDB.Instance.VipCheckFunction.ToLower().Contains(loginParams.VipCheckFunction.ToLower() + AlvorioWinLib.Common.Helper.BaseDBHelper.SemicolonString))
                {
                    // In mock mode the purchase page is skipped and only the date check decides.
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
            #endregion
            //CA登录
            #region 按标段购买VIP
            if (BasicDB.Instance.Vip_BuyType.Equals(ProVipBuyType.购买标段VIP))
            {

                // Section-purchase rule. Opening a form is always allowed, while a request without
                // a section code is refused.
                if (loginParams.IsOpenForm)
                {
                    return true;
                }
                if (String.IsNullOrEmpty(loginParams.BiaoDuanBM))
                {
                    return false;
                }
                // Looks up the area for the section code. Any error it reports is shown further
                // down, after the CA step.
                LoginInfo LIBiaoDuan = TBContext.GetAreaByBiaoDuanBM(loginParams.BiaoDuanBM);

                if (BasicDB.Instance.AdvancedLoginType.Equals(BasicDB.BaseLoginTypeCA))
                {
                    //基本上所有情况CA登录获取到的证书解码都包含版本
                    string BiaoDuanCertSN = TBContext.CAContext.GetCertSN();
                    // With CA login, the certificate serial and unit name are read from the CA
                    // context and stored on the user. The comparison below and ShowVipForm's
                    // BlobString parameter use them.
                    if (String.IsNullOrEmpty(BiaoDuanCertSN))
                    {
                        MsgBox.ShowInformation("登录用户解密出现问题，请退出重新登录");
                        return false;
                    }
                    else
                    {
                        AdvanceTBGlobalInfo.gUser.CertDogNum = BiaoDuanCertSN;
                        AdvanceTBGlobalInfo.gUser.CertDanweiName = TBContext.CAContext.GetCertUnitName();
                    }
                }

                if (!String.IsNullOrEmpty(LIBiaoDuan.ErrorInfo))
                {
                    MsgBox.ShowError(LIBiaoDuan.ErrorInfo);
                    return false;
                }

                // 验证当前登录用户和招标文件用户单位是否一致
                if (!String.IsNullOrEmpty(loginParams.CertDW) && !String.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDanweiName))
                {
                    if (!loginParams.CertDW.Equals(AdvanceTBGlobalInfo.gUser.CertDanweiName))
                    {
                        string fileType;

                        // The file extension picks the document label used in the mismatch
                        // message. An empty extension is treated like .ggg.
                        switch (loginParams.FileType)
                        {
                            case "":
                            case ".ggg":
                                fileType = "招标文件";
                                break;
                            case ".bgg":
                                fileType = "投标文件";
                                break;
                            default:
                                fileType = "当前文件";
                                break;
                        }

                        MsgBox.ShowError("登录的企业与" + fileType + "制作企业的CA证书不一致，如使用失败，请继续选择其他企业进行使用。\r\n" + fileType + "制作单位：" + loginParams.CertDW + "\r\n登录单位:" + AdvanceTBGlobalInfo.gUser.CertDanweiName);
                        return false;
                    }
                }
                // AreaName must be set before IsUseVip, which reads it from loginParams.
                loginParams.AreaName = LIBiaoDuan.XiaoQuCode;
                string message = "";
                if (!ProLoginHelper.IsUseVip(loginParams, ref message))
                {
                    // A non-empty message from IsUseVip is a hard failure that is shown to the
                    // user. An empty message means nothing has been bought yet, so the purchase
                    // page opens and the check runs once more.
                    if (message != "")
                    {
                        MsgBox.ShowError(message);
                        return false;
                    }
                    ShowVipForm("", loginParams.BiaoDuanBM, loginParams.AreaName);
                    if (!ProLoginHelper.IsUseVip(loginParams, ref message))
                    {
                        return false;
                    }
                }
                return true;
            }
            #endregion
            else
            {
                // Default rule: require login, show the general purchase page (except in mock
                // mode), then decide by the VIP date alone.
                if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    ShowLoginForm();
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
        }

        /// <summary>
        /// 打开购买VIP页面
        /// </summary>
        /// <param name="UserGuid"></param>
        /// <param name="BiaoDuanBH"></param>
        /// <param name="XiaQuCode"></param>
        public override void ShowVipForm(string UserGuid, string BiaoDuanBH, string XiaQuCode)
        {
            if (homeBaseForm == null)
                homeBaseForm = (EpHomeBase)ParentForm;

            // The host is masked while the modal purchase page is open, and HideMaskLayer removes
            // the mask after it closes.
            homeBaseForm.ShowMaskLayer();
            string cookieString = "";

            string BuyVipUrl = BasicDB.Instance.BQ_BuyVipUrl;

            if (BasicDB.Instance.Vip_BuyType.Equals(ProVipBuyType.购买标段VIP))
            {
                string BiaoDuanCertSN = AdvanceTBGlobalInfo.gUser.CertDogNum;
                Trip3DES des = new Trip3DES();
                // In section mode, BlobString carries the certificate serial. A '?' is added only
                // if the base URL has none, so the later parameters can always use '&'.
                BuyVipUrl = BuyVipUrl + (BuyVipUrl.Contains("?") ? "&" : "?") + "BlobString=" + BiaoDuanCertSN;
                if (!String.IsNullOrEmpty(BiaoDuanBH))
                {
                    BuyVipUrl = BuyVipUrl + "&BiaoDuanBH=" + BiaoDuanBH;
                }

                if (!String.IsNullOrEmpty(XiaQuCode))
                {
                    BuyVipUrl = BuyVipUrl + "&AreaName=" + XiaQuCode;
                }
            }
            else
            {
               
                string ProductGuid = BasicDB.Instance.BQ_ProductGuid;
                // Without a configured purchase URL the method stops here.
                if (String.IsNullOrEmpty(BuyVipUrl))
                {
                    MsgBox.ShowError("未提供购买链接，请联系公司相关人员！");
                    return;
                }
                // Each parameter is added only when it has a value and the URL does not already
                // contain its name, compared case-insensitively. The separator is '?' for the
                // first parameter and '&' afterwards: a base 'buy' becomes 'buy?ProductGuid=p',
                // and then 'buy?ProductGuid=p&ZhQ_Guid=z'.
                if (!String.IsNullOrEmpty(ProductGuid) && !BuyVipUrl.ToLower().Contains("productguid"))
                {
                    if (BuyVipUrl.Contains("?"))
                    {
                        BuyVipUrl = BuyVipUrl + "&ProductGuid=" + ProductGuid;
                    }
                    else
                    {
                        BuyVipUrl = BuyVipUrl + "?ProductGuid=" + ProductGuid;
                    }
                }

                if (!String.IsNullOrEmpty(TBContext.BasicDB.ZhQ_Guid) && !BuyVipUrl.ToLower().Contains("zhq_guid"))
                {
                    if (BuyVipUrl.Contains("?"))
                    {
                        BuyVipUrl = BuyVipUrl + "&ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
                    }
                    else
                    {
                        BuyVipUrl = BuyVipUrl + "?ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
                    }
                }

                // The prefecture number is added only when prefecture info is loaded and the
                // number is not empty.
                if (!BuyVipUrl.ToLower().Contains("prefectureno") && TBContext.PrefectureInfo != null && !String.IsNullOrEmpty(TBContext.PrefectureInfo.basic.prefectureno))
                {
                    if (BuyVipUrl.Contains("?"))
                    {
                        BuyVipUrl = BuyVipUrl + "&PrefectureNo=" + TBContext.PrefectureInfo.basic.prefectureno;
                    }
                    else
                    {
                        BuyVipUrl = BuyVipUrl + "?PrefectureNo=" + TBContext.PrefectureInfo.basic.prefectureno;
                    }
                }
                // 是否是新的系统，含新的身份管理
                if (BasicDB.Instance.IfNewVIPSystem && !string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.DanWeiGuid) && !BuyVipUrl.ToLower().Contains("danweiguid"))
                {
                    if (BuyVipUrl.Contains("?"))
                    {
                        BuyVipUrl = BuyVipUrl + "&DanWeiGuid=" + AdvanceTBGlobalInfo.gUser.DanWeiGuid;
                    }
                    else
                    {
                        BuyVipUrl = BuyVipUrl + "?DanWeiGuid=" + AdvanceTBGlobalInfo.gUser.DanWeiGuid;
                    }
                }

                // Marks requests from the new VIP system. Unlike the checks above, this name check
                // is case-sensitive.
                if (BasicDB.Instance.IfNewVIPSystem && !BuyVipUrl.Contains("UseNewVipSystem"))
                {
                    if (BuyVipUrl.Contains("?"))
                    {
                        BuyVipUrl = BuyVipUrl + "&UseNewVipSystem=1";
                    }
                    else
                    {
                        BuyVipUrl = BuyVipUrl + "?UseNewVipSystem=1";
                    }
                }
            }

            // The assembled URL goes through GetBQUrl before it is shown in the embedded browser.
            BuyVipUrl = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(BuyVipUrl);
            WebBrowserForm frmShowUrl = new WebBrowserForm("VIP认证购买", BuyVipUrl, cookieString);
            frmShowUrl.TBContext = TBContext;
            frmShowUrl.Size = new Size(1100, 700);
            frmShowUrl.ShowMaxButton = false;
            if (BasicDB.Instance.IfNewVIPSystem)
            {
                // Only the new VIP system page gets the copy handler, which puts the copied text
                // on the clipboard.
                frmShowUrl.doCopyText += new EventHandler(CopyText);
            }
            frmShowUrl.ShowDialog(homeBaseForm);

            homeBaseForm.HideMaskLayer();

            string ErrorMessage = "";
            // After the page closes, the user's VIP data is reloaded: section mode repeats the CA
            // login with the current certificate serial, and other modes fetch the user details
            // again. InitLogin then redraws the badge and restarts the timers if needed.
            if (BasicDB.Instance.Vip_BuyType.Equals(ProVipBuyType.购买标段VIP))
            {
                string BiaoDuanCertSN = TBContext.CAContext.GetCertSN();
                if (!String.IsNullOrEmpty(BiaoDuanCertSN))
                {
                    Service_CALogin sc = new Service_CALogin();
                    sc.CALogin(BiaoDuanCertSN, ref ErrorMessage);
                }
            }
            else
            {
                ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.Phone, AdvanceTBGlobalInfo.gUser.CertDogNum, ref ErrorMessage);
            }
            homeBaseForm.BringToFront();
            InitLogin();
        }

        private void CopyText(object sender, EventArgs e)
        {
            // The sender's ToString value is the text to copy. It is placed on the clipboard and
            // echoed in the confirmation message.
            ComFunction.SetText(sender.ToString());
            MsgBox.ShowInformation(Res.CopySuccess + sender.ToString());
        }

        /// <summary>
        /// 打开功能购买VIP页面
        /// </summary>
        /// <param name="UserGuid"></param>
        /// <param name="BiaoDuanBH"></param>
        /// <param name="XiaQuCode"></param>
        /// <param name="applicationguid"></param>
        public void ShowFunVipForm(string UserGuid , string BiaoDuanBH , string XiaQuCode , string applicationguid)
        {
            if (homeBaseForm == null)
                homeBaseForm = (EpHomeBase)ParentForm;

            homeBaseForm.ShowMaskLayer();
            string cookieString = "";

            // Same building pattern as ShowVipForm, but based on the function-purchase URL. It
            // also adds the area code unless the light edition is configured, and the application
            // id for the requested application.
            string BuyVipUrl = BasicDB.Instance.BQ_FunVipUrl;

          
            string ProductGuid = BasicDB.Instance.BQ_ProductGuid;
            // Without a function-purchase URL the method stops here.
            if (String.IsNullOrEmpty(BuyVipUrl))
            {
                MsgBox.ShowError("未提供购买链接，请联系公司相关人员！");
                return;
            }
            if (!String.IsNullOrEmpty(ProductGuid) && !BuyVipUrl.ToLower().Contains("productguid"))
            {
                if (BuyVipUrl.Contains("?"))
                {
                    BuyVipUrl = BuyVipUrl + "&ProductGuid=" + ProductGuid;
                }
                else
                {
                    BuyVipUrl = BuyVipUrl + "?ProductGuid=" + ProductGuid;
                }
            }

            if (!String.IsNullOrEmpty(TBContext.BasicDB.ZhQ_Guid) && !BuyVipUrl.ToLower().Contains("zhq_guid"))
            {
                if (BuyVipUrl.Contains("?"))
                {
                    BuyVipUrl = BuyVipUrl + "&ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
                }
                else
                {
                    BuyVipUrl = BuyVipUrl + "?ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
                }
            }

            if (!BuyVipUrl.ToLower().Contains("xiaqucode") && !BasicDB.Instance.IfLightPro)
            {
                if (BuyVipUrl.Contains("?"))
                {
                    BuyVipUrl = BuyVipUrl + "&XiaQuCode=" + TBContext.GetXiaQuCode();
                }
                else
                {
                    BuyVipUrl = BuyVipUrl + "?XiaQuCode=" + TBContext.GetXiaQuCode();
                }
            }

            if (!BuyVipUrl.ToLower().Contains("prefectureno") && TBContext.PrefectureInfo != null && !String.IsNullOrEmpty(TBContext.PrefectureInfo.basic.prefectureno))
            {
                if (BuyVipUrl.Contains("?"))
                {
                    BuyVipUrl = BuyVipUrl + "&PrefectureNo=" + TBContext.PrefectureInfo.basic.prefectureno;
                }
                else
                {
                    BuyVipUrl = BuyVipUrl + "?PrefectureNo=" + TBContext.PrefectureInfo.basic.prefectureno;
                }
            }
            if (!String.IsNullOrEmpty(applicationguid) && !BuyVipUrl.ToLower().Contains("applicationguid"))
            {
                if (BuyVipUrl.Contains("?"))
                {
                    BuyVipUrl = BuyVipUrl + "&applicationguid=" + applicationguid;
                }
                else
                {
                    BuyVipUrl = BuyVipUrl + "?applicationguid=" + applicationguid;
                }
            }
            // 是否是新的系统，含新的身份管理
            if (BasicDB.Instance.IfNewVIPSystem && !string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.DanWeiGuid) && !BuyVipUrl.ToLower().Contains("danweiguid"))
            {
                if (BuyVipUrl.Contains("?"))
                {
                    BuyVipUrl = BuyVipUrl + "&DanWeiGuid=" + AdvanceTBGlobalInfo.gUser.DanWeiGuid;
                }
                else
                {
                    BuyVipUrl = BuyVipUrl + "?DanWeiGuid=" + AdvanceTBGlobalInfo.gUser.DanWeiGuid;
                }
            }

           

            // The new-system marker is always added here, whatever the IfNewVIPSystem setting.
            if (!BuyVipUrl.Contains("UseNewVipSystem"))
            {
                if (BuyVipUrl.Contains("?"))
                {
                    BuyVipUrl = BuyVipUrl + "&UseNewVipSystem=1";
                }
                else
                {
                    BuyVipUrl = BuyVipUrl + "?UseNewVipSystem=1";
                }
            }

            BuyVipUrl = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(BuyVipUrl);
            WebBrowserForm frmShowUrl = new WebBrowserForm("购买不同模块功能", BuyVipUrl, cookieString) { TBContext = TBContext };
            frmShowUrl.Size = new Size(1100, 700);
            frmShowUrl.ShowMaxButton = false;
            // Unlike ShowVipForm, the copy handler is attached in every mode.
            frmShowUrl.doCopyText += new EventHandler(CopyText);
            frmShowUrl.ShowDialog(homeBaseForm);

            homeBaseForm.HideMaskLayer();

            string ErrorMessage = "";
            // Reloads the user details so that CanUseVip's second authorization check and the
            // redraw see any purchase.
            ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.Phone, AdvanceTBGlobalInfo.gUser.CertDogNum, ref ErrorMessage);
            InitLogin();
        }
        public virtual void PicHead_MouseHover(object sender, EventArgs e)
        {

        }
        #endregion

        #region 重置VIP
        /// <summary>
        /// 重置VIP
        /// </summary>
        public virtual void DoReset()
        {
            // Runs ResetVip on a new single-threaded-apartment worker thread. ResetVip then
            // marshals itself back to the UI thread.
            Thread t = new Thread(ResetVip);
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }
        /// <summary>
        /// 重置VIP
        /// </summary>
        public override void ResetVip()
        {
            if (this == null)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                // On the worker thread it waits one second, then runs itself on the UI thread
                // through a blocking Invoke.
                Thread.Sleep(1000);
                ResetUserDelegate rfd = new ResetUserDelegate(ResetVip);
                this.Invoke(rfd);
            }
            else
            {
                TBTool_User user = AdvanceTBGlobalInfo.gUser;
                if (!user.IsLogin)
                {
                    return;
                }
                // Old values are kept so that the redraw happens only when the refresh changes VIP
                // status or expiry.
                bool isVip = user.IsVip;
                DateTime expire = user.ExpireDate;

                string error = "";
                // A VIP that is still valid by date needs no server refresh.
                if (ProLoginHelper.IsUseVip_Date())
                {
                    return;
                }
                ProLoginHelper.GetUserDetail(user.UserGuid, user.Phone, user.CertDogNum, ref error);
                // For example, if the expiry moved forward after a renewal, InitLogin redraws the
                // badge; if nothing changed, the panel is left alone.
                if (user.IsVip != isVip || user.ExpireDate != expire)
                {
                    InitLogin();
                }
            }
        }

        /// <summary>
        /// Delegate type used to Invoke ResetVip on the UI thread.
        /// </summary>
        public delegate void ResetUserDelegate();
        #region 检查当前用户是否在其他电脑登录
        /// <summary>
        /// The check stops itself, rather than running, once checking is switched off or the user
        /// has logged out. InitLogin starts it again.
        /// </summary>
        private void TimerLogout_Tick(object sender, System.EventArgs e)
        {
            if (!BasicDB.Instance.NeedCheckLogin || !AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                timerLogout.Stop();
                timerLogout.Enabled = false;
                return;
            }

            DoCheckLoginStatus();
        }
        /// <summary>
        /// 检查当前用户是否在其他电脑登录
        /// </summary>
        private void DoCheckLoginStatus()
        {
            lock (this)
            {
                // The server check starts on a new worker thread, and CheckLoginStatus then
                // marshals itself back to the UI thread.
                Thread t = new Thread(CheckLoginStatus);
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
            }
        }

        /// <summary>
        /// 委托事件，检查当前用户是否在其他电脑登录
        /// </summary>
        public delegate void CheckLoginStatusDelegate();
        /// <summary>
        /// A true result from ProLoginHelper.CheckLoginStatus means the account is in use
        /// elsewhere. In that case the user is logged out, the panel is redrawn as a guest, the
        /// timer is stopped and the server's info text is shown.
        /// </summary>
        public virtual void CheckLoginStatus()
        {
            if (this == null)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                // On a worker thread this only forwards the call to the UI thread and blocks until
                // it finishes.
                CheckLoginStatusDelegate rfd = new CheckLoginStatusDelegate(CheckLoginStatus);
                this.Invoke(rfd);
            }
            else
            {
                string info = "";
                string status = "";
                string UserGuid = AdvanceTBGlobalInfo.gUser.UserGuid;
                if (ProLoginHelper.CheckLoginStatus(UserGuid, ref status, ref info))
                {
                    //退出
                    string errorinfo = "";
                    ProLoginHelper.UserLogout(UserGuid, ref errorinfo);
                    //注销用户：清理VIP信息，清理缓存的登录信息
                    InitLogin();
                    // 停止定时器
                    timerLogout.Stop();
                    // Stopped after InitLogin, which starts this timer only while the user is
                    // still logged in.
                    timerLogout.Enabled = false;

                    //跳出提示框
                    MsgBox.ShowInformation(info);
                    // In new tool mode the host's notice image is rebound after the logout, as
                    // ShowLoginForm does after a login.
                    if (TBContext.IsNewBQTool)
                    {
                        ((frmTabHomeBase)homeBaseForm).BindNoticeImg();
                    }
                }
              

            }
        }
        #endregion
        /// <summary>
        /// 显示登记框关闭完成后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DialogClosed(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs as the login form closes, so the home form gets focus back and stays in front.
            if (homeBaseForm == null)
                homeBaseForm = (EpHomeBase)ParentForm;
            homeBaseForm.Activate();
            homeBaseForm.BringToFront();
        }
        #endregion

        #region 定时检查VIP是否过期
        /// <summary>
        /// 每一APP循环检查VIP过期
        /// </summary>
        private void TimerVip_Tick(object sender, System.EventArgs e)
        {
            // The expiry poll stops itself for guests and non-VIP users. InitLogin starts it again
            // when a VIP logs in.
            if (!AdvanceTBGlobalInfo.gUser.IsLogin || !AdvanceTBGlobalInfo.gUser.IsVip)
            {
                timerVip.Stop();
                timerVip.Enabled = false;
                return;
            }
            if (!ComFunction.IsNetConnect() && !AdvanceTBGlobalInfo.gUser.IsLogin)//如果没网并且未登录
            {
                AdvanceTBGlobalInfo.gUser.IsLogin = false;
                AdvanceTBGlobalInfo.gUser.IsVip = false;
                AdvanceTBGlobalInfo.gUser.UserGuid = "";
                InitLogin();
                return;
            }
            // Expiry is compared with the local clock. Timer ticks run on the UI thread, so
            // ResetVip takes its direct branch here.
            if (AdvanceTBGlobalInfo.gUser.ExpireDate < DateTime.Now)
            {
                ResetVip();
            }
        }
        #endregion


        /// <summary>
        /// 显示个人设置
        /// </summary>
        /// <returns></returns>
        public override void ShowUserEdit()
        {
            TBTool_User user = AdvanceTBGlobalInfo.gUser;

            if (homeBaseForm == null)
                homeBaseForm = (EpHomeBase)ParentForm;

            // New VIP system: opens the user-management page with the prefecture, product and
            // company ids, sends its URL through ApiAutoLoginUrl, then reloads the user details
            // and redraws.
            if (BasicDB.Instance.IfNewVIPSystem)
            {
                string userManangeUrl = TBContext.BasicDB.BQ_Url + "/plat/usermanage/index.aspx?prefectureguid=" + TBContext.PrefectureInfo.basic.prefectureguid + "&product=" + TBContext.BasicDB.BQ_ProductGuid + "&danweiguid=" + user.DanWeiGuid + "&PrefectureNo=" + TBContext.PrefectureInfo.basic.prefectureno;
                userManangeUrl = new Service_LoginPro(new Dictionary<string, object>()).ApiAutoLoginUrl(userManangeUrl, "");
            
                Form frmUserManage = new WebBrowserForm("用户管理", userManangeUrl, "");
                frmUserManage.Size = new Size(1280, 760);
                frmUserManage.ShowDialog();
                string ErrorMessage = "";
                ProLoginHelper.GetUserDetail(user.UserGuid, user.Phone, user.CertDogNum, ref ErrorMessage);
                InitLogin();
                return;
            }

            // Older user center: the ZhQ_Guid query is preferred, then the prefecture guid. With
            // neither, the page opens with no query string.
            string url = TBContext.BasicDB.BQ_Url + "/_UserCenter/UserModify.aspx";
            if (!String.IsNullOrEmpty(TBContext.BasicDB.ZhQ_Guid))
            {
                url = url + "?ZhQ_Guid=" + TBContext.BasicDB.ZhQ_Guid;
            }
            else if (TBContext.PrefectureInfo != null)
            {
                url = url + "?PrefectureGuid=" + TBContext.PrefectureInfo.basic.prefectureguid;
            }
            url = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(url);
            WebBrowserForm frmShowUrl = new WebBrowserForm("用户中心", url, "");
            frmShowUrl.ShowDialog();

            // The refresh runs after the modal page closes, so edits made there show in the
            // redraw.
            string useless = "";
            ProLoginHelper.GetUserDetail(user.UserGuid, user.Phone, user.CertDogNum, ref useless);
            InitLogin();
        }
        /// <summary>
        /// The menu closes when the mouse leaves it.
        /// </summary>
        private void FrmUserInfo_MouseLeave(object sender, EventArgs e)
        {
            // 菜单消失
            HideUserInfo();
        }

        /// <summary>
        /// The menu closes when it loses activation.
        /// </summary>
        private void frmUin_AfterDeactivate(object sender, EventArgs e)
        {
            HideUserInfo();
        }

        /// <summary>
        /// 显示隐藏用户信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void PicUpDown_MouseClick(object sender, MouseEventArgs e)
        {
            // Toggles the menu: a closed menu is created, wired to its events and shown as owned
            // by the host, and the arrow turns up; an open menu is closed.
            if (frmUserInfo == null || frmUserInfo.IsDisposed)
            {
                InitfrmUserInfo();

                frmUserInfo.frmHomeBase = homeBaseForm;
                frmUserInfo.TBContext = TBContext;
                frmUserInfo.user = AdvanceTBGlobalInfo.gUser;
                frmUserInfo.AfterDeactivate += new System.EventHandler(frmUin_AfterDeactivate);
                frmUserInfo.AfterBuyvip += new System.EventHandler(FrmUserInfo_AfterBuyvip);
                frmUserInfo.AfterLogin += new System.EventHandler(FrmUserInfo_AfterLogin);
                frmUserInfo.AfterChooseCompany += new System.EventHandler(FrmUserInfo_AfterChooseCompany);
                frmUserInfo.AfterChoosePlatform += new System.EventHandler(FrmUserInfo_AfterChoosePlatform);

                //增加鼠标移出释放弹出层
                frmUserInfo.MouseLeave += FrmUserInfo_MouseLeave; 
                frmUserInfo.Show(homeBaseForm);
                picUpDown.Image = Resources.combox_Up;
            }
            else
            {
                HideUserInfo();
            }
        }

        /// <summary>
        /// 初始化用户信息窗口
        /// </summary>
        public virtual void InitfrmUserInfo()
        {
            // A new menu is created on each open and placed relative to the mouse: its right edge
            // sits 15 pixels right of the cursor and its top 15 pixels below it. With the cursor
            // at (800,100) and a 200-pixel-wide menu, it is placed at (615,115).
            frmUserInfo = new frmHomeUserinfoBase();
            // 设置用户菜单的显示位置
            Point point = MousePosition;
            frmUserInfo.Location = new Point(point.X - frmUserInfo.Width + 15, point.Y + 15);
        }



        /// <summary>
        /// The platform page is resolved through GetExtType so that an extended type can replace
        /// it. Subscribers are notified only on OK, but the buttons are repositioned either way.
        /// </summary>
        private void FrmUserInfo_AfterChoosePlatform(object sender, EventArgs e)
        {
            PlatformChoosePage platformChoosePage = TBContext.GetExtType<PlatformChoosePage>(null);
            platformChoosePage.TBContext = TBContext;
            platformChoosePage.SourceControl = this;
            platformChoosePage.Size = new Size(1100, 700);
            if (platformChoosePage.ShowDialog(this) == DialogResult.OK)
            {
                afterChoosePlatForm?.Invoke(sender, e);
            }
            setButtonLocation();
        }

        private void FrmUserInfo_AfterChooseCompany(object sender, EventArgs e)
        {
            // Without a loaded enterprise list there is nothing to choose from.
            if (AdvanceTBGlobalInfo.gUser.AllEnterprise == null) {
                MsgBox.ShowInformation("企业信息为空，选择操作失败。");
                return;
            }
            if (new frmSelCompany() { TBContext = TBContext, frmHomeBase = parentForm }.ShowDialog() == DialogResult.OK)
            {
                if (AdvanceTBGlobalInfo.gUser.nowEnterprise != null)
                {
                    // The chosen company's guid is saved in the global config file under the
                    // nowsignguid key, so the selection persists, and the panel then shows the new
                    // company.
                    string gobalConfigPath = AppDomain.CurrentDomain.BaseDirectory + FileManager.GlobalConfigXml;
                    RWIniHelper.WriteValue(BaseDBHelper.Sign, "nowsignguid", AdvanceTBGlobalInfo.gUser.nowEnterprise.danweiguid, gobalConfigPath);
                    InitLogin();

                }
            }
            setButtonLocation();
        }

        private void FrmUserInfo_AfterLogin(object sender, EventArgs e)
        {
            // Opens the login dialog, then closes the menu that requested it.
            ShowLoginForm();
            HideUserInfo();
        }


        private void FrmUserInfo_AfterBuyvip(object sender, EventArgs e)
        {
            // Opens the general purchase page, then closes the menu.
            ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
            HideUserInfo();
        }

        private void PicLoginVip_Click(object sender, EventArgs e)
        {
            // 是否登录？
            if (!AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                // Guests get the login dialog first. The second check lets the purchase page open
                // only if that login succeeded.
                ShowLoginForm();
            }
            // 是否登录，再次尝试登录
            if (AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                // 弹出购买窗口
                ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
            }
        }

        #region 局部刷新
        /// <summary>
        /// Backing delegate for DoChangeHomePage, combined and removed by the accessors below.
        /// </summary>
        private EventHandler doChangeHomePage;
        /// <summary>
        /// 使用平台改变委托事件
        /// </summary>
        public event EventHandler DoChangeHomePage
        {
            add { doChangeHomePage = (EventHandler)System.Delegate.Combine(doChangeHomePage, value); }
            remove { doChangeHomePage = (EventHandler)System.Delegate.Remove(doChangeHomePage, value); }
        }
        /// <summary>
        /// Raised with a null sender and null args, and only in new tool mode, so handlers must not
        /// rely on either argument.
        /// </summary>
        public void DoResetHomeFunction()
        {
            if (!TBContext.IsNewBQTool)
            {
                return;
            }
            doChangeHomePage?.Invoke(null, null);
        }
        #endregion
    }
}
