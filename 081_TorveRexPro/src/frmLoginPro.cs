/*
 * Drives the login dialog. ReSetContent reads the configured login types, shows the matching
 * QR-scan, USB key and phone/account panels, sizes and centres the form, and falls back to a
 * no-network overlay when the machine is offline and no cache is allowed. The QR path runs
 * GetQRImage, then ProcessTBFileRequest, then GetPic, which fetches an identity code into
 * strQRInfoCode and starts two timers: one re-fetches the code every minute and one polls the
 * server with it. A successful poll fills CurUserInfoHelper.CurUserInfo on the UI thread, stops
 * both timers and sets DialogResult to OK. The SMS link validates the phone number, requests a
 * code and starts a resend countdown.
 */
using CefSharp;
using CefSharp.WinForms;
using DSkin;
using DSkin.Forms;
using NorvoBex.TBFile;
using TalreNex.Controls;


using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Common;
using TorveRex.UI;
using TorveRex.Pro.Helper;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Controls;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Alvorio.ZTB.QingBiao;
using Alvorio.QB.QingBiaoCommon;


using Alvorio.Minonor.Api.Bizlogic;

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

namespace TorveRex.Pro
{
    /// <summary>
    /// 自定义登录窗口
    /// </summary>
    public partial class frmLoginPro : DSkinForm
    {
        public string introContent = "";

        /// <summary>
        /// 数据库文件所在路径
        /// </summary>
        public string path = AppDomain.CurrentDomain.BaseDirectory + @"DB\Alvorio_Pro.db";

        private AES aes = new AES();

        /// <summary>
        /// Backing field of TBContext. It must be assigned before the form loads, because
        /// frmLoginPro_Load, ReSetContent and GetQRImage read BasicDB and LoginManage through it
        /// with no null check.
        /// </summary>
        private TBContext gv;

        /// <summary>
        /// 窗体上下文对象
        /// </summary>
        public TBContext TBContext
        {
            get { return gv; }
            set { gv = value; }
        }

        /// <summary>
        /// Backing field of frmHomeBase. It is optional: ReSetContent asks it to show its mask
        /// layer only when it is set.
        /// </summary>
        private EpHomeBase gw;

        public EpHomeBase frmHomeBase
        {
            get { return gw; }
            set { gw = value; }
        }

        public string CertUnitName;
        public string CertSN;

        /// <summary>
        /// 体系在销售系统中注册的软件所属区域编码，与TBC_District的V5Code相同
        /// </summary>
        public static string SoftwareAreaCode = "";

        /// <summary>
        /// 短信倒计时60
        /// </summary>
        int SmsSecond = 60;

        /// <summary>
        /// 手机端web服务地址
        /// </summary>
        string STR_MP_SERVERURL = BasicDB.Instance.MP_ServerURL;

        /// <summary>
        /// Identity code from the last successful RefreshQRImage. picTime_Tick sends it as the
        /// ticket when polling an APP scan login, so the same code is polled until the next refresh
        /// replaces it.
        /// </summary>
        private string strQRInfoCode;

        /// <summary>
        /// Holds 0 while idle and 1 while a background poll from picTime_Tick is running.
        /// Interlocked.CompareExchange sets it and the task continuation clears it, so ticks that
        /// arrive during a slow request are dropped instead of starting parallel requests.
        /// </summary>
        private int pollBusy;

        /// <summary>
        /// CA context obtained by GetQRImage. RefreshQRImage reads the bid name, bid code and
        /// server URL from it, and the CA scan poll reads the certificate serial number and company
        /// from it, so GetQRImage must run before the QR click or the timers use it.
        /// </summary>
        private TBFileCAContext request = null;

        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private DSkin.Controls.DSkinPanel mainPanel;
        private DSkin.Controls.DSkinPanel pnlContent;
        private DSkin.Controls.DSkinPanel pnlQRCodeLogin;
        private TalreNex.Controls.ContentLabel lblTipQR;
        private DSkin.Controls.DSkinPanel dSkinPanel1;
        private DSkin.Controls.DSkinPictureBox picQR;
        private DSkin.Controls.DSkinPictureBox picClose_QR;
        private DSkin.Controls.DSkinLabel tabQR;
        private DSkin.Controls.DSkinPanel pnlLogin;
        private DSkin.Controls.DSkinPictureBox picClose;
        private DSkin.Controls.DSkinCheckBox Chk_Jzmm;
        private DSkin.Controls.DSkinPanel pnlSms;
        private TalreNex.Controls.BlueLinkLabel linkGetSms;
        private DSkin.Controls.DSkinTextBox txtSms;
        private DSkin.Controls.DSkinPictureBox picSms;
        private DSkin.Controls.DSkinBaseControl baseSms;
        private DSkin.Controls.DSkinTextBox txtPhone;
        private DSkin.Controls.DSkinPictureBox picPhone;
        private DSkin.Controls.DSkinBaseControl basePhone;
        private DSkin.Controls.DSkinLabel tabPwd1;
        private DSkin.Controls.DSkinLabel tabSms1;
        private DSkin.Controls.DSkinLabel LineSms;
        private DSkin.Controls.DSkinPanel pnlPwd;
        private DSkin.Controls.DSkinTextBox txtPwd;
        private DSkin.Controls.DSkinPictureBox picPwd;
        private DSkin.Controls.DSkinBaseControl basePwd;
        private DSkin.Controls.DSkinTextBox txtUser;
        private DSkin.Controls.DSkinPictureBox picUser;
        private DSkin.Controls.DSkinBaseControl baseUser;
        private DSkin.Controls.DSkinLabel tabPwd;
        private DSkin.Controls.DSkinLabel tabSms;
        private DSkin.Controls.DSkinLabel LinePwd;
        private TalreNex.Controls.BlueLinkLabel linkToRegister;
        private DSkin.Controls.DSkinIcon iconWX;
        private TalreNex.Controls.BlueButton btnLogin;
        private TalreNex.Controls.ContentLabel lblWX;
        private TalreNex.Controls.ContentLabel lblRegister;
        private TalreNex.Controls.ContentLabel linkPwd;
        public DSkin.Controls.DSkinPanel pnlBottom;
        public DSkin.Controls.DSkinCheckBox chkRead;
        private TalreNex.Controls.BlueLinkLabel linkBottom1;
        private TalreNex.Controls.BlueLinkLabel linkBottom2;
        private TalreNex.Controls.ContentLabel lblBottom2;
        private DSkin.Controls.DSkinPanel pnlCA;
        private TalreNex.Controls.ContentLabel lblTipCA;
        private DSkin.Controls.DSkinPictureBox picClose_CA;
        private DSkin.Controls.DSkinPictureBox picCA;
        private TalreNex.Controls.BlueButton btnCALogin;
        private DSkin.Controls.DSkinLabel lineCA;
        private DSkin.Controls.DSkinLabel tabCA;
        private System.Windows.Forms.Timer loginFomrShowTime;
        private System.Windows.Forms.Timer timerSms;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.Timer picTime;
        private System.Windows.Forms.Timer timerCA;
        private TalreNex.Controls.NoNetControl pnlNoNet;
        private TalreNex.Controls.ContentLabel lbltoLogin;
        private TalreNex.Controls.ContentLabel LinkBZT;
        private TalreNex.Controls.ContentLabel lblBottom3;
        private DSkin.Controls.DSkinCheckBox Chk_RecordUserPwd;
        private TalreNex.Controls.BlueLinkLabel lblDisclaimer;

        public frmLoginPro()
        {

            InitializeComponent();
        }

        /// <summary>
        /// TBContext must already be set by the caller. The disclaimer link is shown only when a
        /// disclaimer URL is configured.
        /// </summary>
        private void frmLoginPro_Load(object sender, EventArgs e)
        {
            ReSetContent();
            lblDisclaimer.Visible = !string.IsNullOrEmpty(TBContext.BasicDB.T_Login_DisclaimerUrl);
        }


        bool CAautoLogin = true;

        /// <summary>
        /// Rebuilds the layout and can end the dialog. If no login types are configured, or none of
        /// them leads to a visible panel, it shows an error and sets DialogResult to Cancel, which
        /// closes a form shown with ShowDialog.
        /// </summary>
        public void ReSetContent()
        {
            if (frmHomeBase != null)
            {
                frmHomeBase.ShowMaskLayer();
            }

            List<BasicDB.ProLoginType> loginTypes = TBContext.BasicDB.GetAdvancedLoginType();

            if (loginTypes.Count == 0)
            {
                MsgBox.ShowError("配置信息有误，登录窗体初始化失败！");
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            SetDefaultView();

            if (loginTypes.Contains(BasicDB.ProLoginType.APP扫码登录) ||
                   loginTypes.Contains(BasicDB.ProLoginType.CA扫码登录))
            {
                pnlQRCodeLogin.Visible = true;
                // The QR tip label appears only for CA scan login, even when APP scan login shares
                // the panel.
                lblTipQR.Visible = loginTypes.Contains(BasicDB.ProLoginType.CA扫码登录);
            }

            if (loginTypes.Contains(BasicDB.ProLoginType.USBKey登录))
            {
                pnlCA.Visible = true;
                // The CA timer runs only for one specific CA type value and ticks every 500 ms.
                // For any other type the panel is shown but timerCA stays off.
                timerCA.Enabled = BasicDB.Instance.Bid_CAType.Equals(267) ? true : false;
                timerCA.Interval = 500;
                // When USB key login is the only configured type, the tip is hidden and the button
                // moves 10 pixels down to fill the gap.
                if (loginTypes.Count == 1)
                {
                    lblTipCA.Visible = false;
                    btnCALogin.Location = new Point(btnCALogin.Location.X, btnCALogin.Location.Y + 10);
                }
            }

            // Phone login takes precedence. If both phone and account login are configured, this
            // branch runs and the account branch below is skipped. The form then starts on the SMS
            // view with the registration links hidden.
            if (loginTypes.Contains(BasicDB.ProLoginType.手机号密码登录))
            {
                pnlLogin.Visible = true;

                pnlSms.Visible = true;
                pnlPwd.Visible = false;

                linkPwd.Visible = false;

                lblRegister.Visible = false;
                linkToRegister.Visible = false;

                lbltoLogin.Visible = true;

                // Without account login, the password tab is hidden and the SMS tab and its
                // underline are centred. For example, a 400-pixel panel and an 80-pixel tab give x
                // = (400 - 80) / 2 = 160.
                if (!loginTypes.Contains(BasicDB.ProLoginType.账号密码登录))
                {
                    tabPwd1.Visible = false;

                    tabSms1.Location = new Point((pnlSms.Width - tabSms1.Width) / 2, tabSms1.Location.Y);
                    LineSms.Location = new Point((pnlSms.Width - LineSms.Width) / 2, LineSms.Location.Y);
                }
            }
            else if (loginTypes.Contains(BasicDB.ProLoginType.账号密码登录))
            {
                pnlLogin.Visible = true;

                pnlPwd.Visible = true;

                pnlSms.Visible = false;

                tabSms.Visible = false;
                // Only the password tab remains, so it and its underline are centred with the same
                // (panel width - width) / 2 formula.
                tabPwd.Location = new Point((pnlPwd.Width - tabPwd.Width) / 2, tabPwd.Location.Y);
                LinePwd.Location = new Point((pnlPwd.Width - LinePwd.Width) / 2, LinePwd.Location.Y);
            }

            // The form width is the sum of the visible panels laid side by side. For example, QR
            // and login panels of 300 and 400 pixels give a 700-pixel form; a total of zero means
            // no panel is visible.
            int w = 0;

            if (pnlQRCodeLogin.Visible)
            {
                w += pnlQRCodeLogin.Width;
                string str_AppName = BasicDB.Instance.AppName;
                if (!string.IsNullOrEmpty(str_AppName))
                {
                    LinkBZT.Enabled = BasicDB.Instance.IfUnOpenBZTDownURL != "2";
                    LinkBZT.Text = str_AppName;
                    LinkBZT.AutoSize = true;
                    LinkBZT.Refresh();
                    dSkinToolTip1.SetToolTip(LinkBZT, "开启扫一扫，扫描二维码：" + str_AppName);
                    // Builds a row of " × " separators about as wide as the app name. For example,
                    // a link 90 pixels wide in a size-9 font gives num = 10, so the text is ten "
                    // × " groups plus seven spaces, 37 characters, and the label is set to 37 * 9
                    // = 333 pixels wide.
                    int num = Convert.ToInt32(Math.Ceiling(LinkBZT.Width * 1.0 / LinkBZT.Font.Size));
                    string str = " × ";
                    for (int i = 1; i < num; i++)
                    {
                        str += " × ";
                    };
                    lblBottom3.Text = str + "       ";
                    int lblWidth = lblBottom3.Text.Length * Convert.ToInt32(lblBottom3.Font.Size);
                    lblBottom3.Width = lblWidth;
                    // The separator label is centred in the QR panel and the link is laid over it,
                    // shifted right by 2.2 font sizes. With size 9 that is 19.8, which
                    // Convert.ToInt32 rounds to 20.
                    lblBottom3.Location = new Point((pnlQRCodeLogin.Width - lblWidth) / 2, lblBottom3.Location.Y);
                    LinkBZT.Location = new Point(lblBottom3.Location.X + Convert.ToInt32(lblBottom3.Font.Size * 2.2), lblBottom3.Location.Y);
                }
            }

            if (pnlLogin.Visible)
            {
                w += pnlLogin.Width;
            }
            if (pnlCA.Visible)
            {
                w += pnlCA.Width;
            }

            if (w == 0)
            {
                MsgBox.ShowError("配置信息有误，登录窗体初始化失败！");
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            this.Width = w;
            // The QR close icon is shown only when neither the login panel nor the CA panel is
            // visible, and the CA close icon only when the login panel is hidden. Both icons are
            // therefore hidden whenever the login panel is shown.
            picClose_QR.Visible = !pnlLogin.Visible && !pnlCA.Visible;
            picClose_CA.Visible = !pnlLogin.Visible;

            // When offline with no usable cache, the no-network overlay covers the whole form, its
            // close and refresh buttons are wired up, and the form is centred. The method then
            // returns before the login view and the timers are set up.
            if (!SystemHelper.NetWorkStatus() && !CacheUserHelper.IsAllowCacheInfo())
            {
                pnlNoNet.Visible = true;
                pnlNoNet.Size = this.Size;
                pnlNoNet.Location = new Point(0, 0);
                pnlNoNet.picClose.Visible = true;
                pnlNoNet.picClose.Click += PicClose_Click;
                pnlNoNet.btnRefresh.Click += BtnRefresh_Click;
                pnlNoNet.BringToFront();
                pnlNoNet.SetLoctaion();
                Location = new Point((SystemInformation.WorkingArea.Width - Width) / 2,
                          (SystemInformation.WorkingArea.Height - Height) / 2);
                return;
            }
            pnlNoNet.Visible = false;

            // Centres the form in the working area, which excludes the taskbar. For example, a
            // 1920 x 1040 area and a 700 x 450 form give (610, 295).
            Location = new Point((SystemInformation.WorkingArea.Width - Width) / 2,
                      (SystemInformation.WorkingArea.Height - Height) / 2);

            SetUserPasswordView();

            // The QR timers stay off until the QR image is requested through GetQRImage. Only the
            // show timer starts here, at 300 ms.
            picTime.Enabled = false;
            refreshTimer.Enabled = false;
            loginFomrShowTime.Enabled = true;
            loginFomrShowTime.Interval = 300;

            this.Control_RecordUserPwd();
            this.Control_RegiseterLabek();
        }
        #region 获取验证码
        /// <summary>
        /// Validates the number and asks ProLoginHelper to send a login code. The resend countdown
        /// starts only after the send succeeds, so a failed send leaves the link clickable.
        /// </summary>
        private void LinkGetSms_Click(object sender, EventArgs e)
        {
            #region 1.手机格式校验
            string ErrorInfo = "";
            // An empty number fails without setting ErrorInfo, so no message is shown and only the
            // focus moves to the phone box. A malformed number also shows the reason.
            if (CheckPhone(txtPhone.Text, ref ErrorInfo) == false)
            {
                if (ErrorInfo != "")
                {
                    MsgBox.ShowError("验证码获取失败：" + ErrorInfo);
                }
                txtPhone.Focus();
                return;
            }
            #endregion


            #region 2.验证码获取            

            string strInfo = "";
            bool ifSuccessRegister = ProLoginHelper.SendSmsverifiCode(txtPhone.Text, "登录", ref strInfo);
            if (!ifSuccessRegister)
            {
                MsgBox.ShowError("验证码获取失败：" + strInfo);
                return;
            }
            #endregion
            txtSms.Focus();
            timerSms.Start();
        }

        /// <summary>
        /// 手机验证
        /// </summary>
        /// <returns></returns>
        private bool CheckPhone(string Phone, ref string ErrorInfo)
        {
            if (Phone == "")
            {
                return false;
            }

            // Requires a leading 1, a second character from the listed set and nine more digits.
            // For example, 13812345678 matches, while 12812345678 (second digit 2) and the
            // ten-digit 1381234567 do not.
            Regex R = new Regex(@"^1[3,4,5,6,7,8,9]\d{9}$");

            if (R.IsMatch(Phone) == false)
            {
                ErrorInfo = "手机号格式不符合要求。";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Each tick shows the remaining count and then decrements it, so the link reads 60s on the
        /// first tick down to 1s. The tick after that re-enables the link, stops the timer and
        /// resets the count to 60 for the next send.
        /// </summary>
        private void TimerSms_Tick(object sender, EventArgs e)
        {
            if (SmsSecond > 0)
            {
                linkGetSms.ForeColor = Color.Gray;
                linkGetSms.Cursor = Cursors.Default;
                linkGetSms.Enabled = false;
                linkGetSms.Text = "重新发送(" + SmsSecond.ToString() + "s)";
                linkGetSms.Font = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Pixel);
                SmsSecond--;
            }
            else
            {
                timerSms.Stop();
                linkGetSms.Enabled = true;
                linkGetSms.ForeColor = Color.FromArgb(72, 128, 255);
                linkGetSms.Cursor = Cursors.Hand;
                linkGetSms.Text = "获取验证码";
                linkGetSms.Font = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel);
                SmsSecond = 60;
            }
        }
        #endregion

        #region 扫码登录
        //跳转到指定网址
        private void LinkBZT_Click(object sender, EventArgs e)
        {
            // Uses the configured download URL. When that is null or empty, it falls back to the
            // MP_BZTDownloadURL entry of the message code list, and the result is handed to
            // Process.Start.
            string url = BasicDB.Instance.MP_BZTDownloadURL;
            if (string.IsNullOrEmpty(url))
            {
                url = TBContext.MsgCodeList["MP_BZTDownloadURL"].MsgUrl;
            }
            Process.Start(url);
        }
        private void PicQR_Click(object sender, EventArgs e)
        {
            // Retry path. RefreshQRImage and the poll tick attach this handler when fetching
            // fails, and ProcessTBFileRequest detaches it before loading a new image.
            ProcessTBFileRequest();
        }
        private void InitQR()
        {
            GetQRImage();
        }

        private void GetQRImage()
        {
            if (this == null) return;
            // The CA context must be fetched first because GetPic and the later polls read it. A
            // failed result is shown to the user, and nothing is retried automatically.
            request = TBContext.LoginManage.GetCAContextRequest();
            RtnMsg result = ProcessTBFileRequest();
            if (!result.IsGood)
            {
                MsgBox.ShowInformation(result.RtnContent);
                return;
            }
        }

        /// <summary>
        /// When online, it detaches the retry click and starts loading and polling. When offline
        /// without cache, it stops both timers, shows the no-network image and returns an error.
        /// When offline with cache allowed, it returns Good without loading an image.
        /// </summary>
        public RtnMsg ProcessTBFileRequest()
        {
            if (SystemHelper.NetWorkStatus())
            {
                picQR.Click -= PicQR_Click;
                GetPic();
            }
            else if (!CacheUserHelper.IsAllowCacheInfo())
            {
                picTime.Enabled = false;
                refreshTimer.Enabled = false;
                picQR.Image = Resources.hasnonetwork;
                picQR.Click -= PicQR_Click;
                return RtnMsg.Error("", "当前无法使用缓存。");
            }
            return RtnMsg.Good;
        }

        /// <summary>
        /// RefreshQRImage is async void, so it returns at its first await and the timers below
        /// start while the request is still in flight. The minute timer then repeats the fetch, and
        /// the one-second timer polls for a scan.
        /// </summary>
        private void GetPic()
        {
            RefreshQRImage();
            refreshTimer.Enabled = true;
            refreshTimer.Interval = 1000 * 60;
            // Each tick handler is removed before it is added, so repeated refreshes keep a single
            // handler per timer.
            refreshTimer.Tick -= refreshTimer_Tick;
            refreshTimer.Tick += refreshTimer_Tick;
            picTime.Enabled = true;
            picTime.Interval = 1000;
            picTime.Tick -= picTime_Tick;
            picTime.Tick += picTime_Tick;
        }

        /// <summary>
        /// Runs every 60 s once GetPic starts it, replacing the QR image with one built from a
        /// fresh identity code.
        /// </summary>
        void refreshTimer_Tick(object sender, EventArgs e)
        {
            RefreshQRImage();
        }

        private async void RefreshQRImage()
        {
            // The request is awaited from the UI thread, so the timer and picture updates that
            // follow are made on that thread.
            JObject jo = null;
            // The request body carries the bid name and bid code from the CA context. The callback
            // stores the reply in jo; if the callback never fires, jo stays null and the image is
            // left untouched.
            var data = JsonConvert.SerializeObject(new
            {
                bid_name = request.GetBidName(),
                bid_code = request.GetBidCode(),
                filetype = "1"
            });
            await JsonHelper.PostJsonTask(request.GetMPServerURL() + "/NetPlugins/TBFileNoLoginService.ashx?method=GetBidIdCode", data, e =>
            {
                jo = JObject.FromObject(e);
            }, null, TBContext.DelegateHelper.JsonApiPost);
            // Polling is re-enabled after every fetch, even a failed one. Some of the failure
            // branches below switch it off again.
            picTime.Enabled = true;
            picTime.Interval = 1000;
            picTime.Tick -= picTime_Tick;
            picTime.Tick += picTime_Tick;
            if (null != jo)
            {
                // Only backcode "200" counts as success. Its data holds idferIDCode, which is kept
                // for polling and encrypted before being drawn as a QR image with size argument
                // 155.
                string backcode = jo.GetValue("backcode").ToString();
                if (backcode == "200")
                {
                    picQR.Click -= PicQR_Click;
                    dynamic obj = JsonConvert.DeserializeObject(jo.GetValue("data").ToString());
                    strQRInfoCode = obj.idferIDCode;
                    string qrVal = EncryptHelper.NoLoginQRInfoEncryption(strQRInfoCode);
                    picQR.Image = QRUtil.GetQrImage(qrVal, 155);
                    picTime.Interval = 1000;
                }
                else
                {
                    // If online but rejected, polling stops and the image becomes clickable to
                    // retry. If offline without cache, polling stops with no retry click. If
                    // offline with cache allowed, nothing changes.
                    if (SystemHelper.NetWorkStatus())
                    {
                        picTime.Enabled = false;
                        refreshTimer.Enabled = false;
                        picQR.Image = Resources.hasnonetwork;
                        picQR.Click += PicQR_Click;
                        MsgBox.ShowInformation("获取身份识别码失败！");
                    }
                    else if (!CacheUserHelper.IsAllowCacheInfo())
                    {
                        picTime.Enabled = false;
                        refreshTimer.Enabled = false;
                        picQR.Image = Resources.hasnonetwork;
                        picQR.Click -= PicQR_Click;
                    }
                }
            }
        }

        void picTime_Tick(object sender, EventArgs e)
        {
            // Checked on every tick before polling, so losing the network without cache stops both
            // timers and offers the image click as a retry.
            if (!SystemHelper.NetWorkStatus() && !CacheUserHelper.IsAllowCacheInfo())
            {
                picTime.Enabled = false;
                refreshTimer.Enabled = false;
                picQR.Image = Resources.hasnonetwork;
                picQR.Click += PicQR_Click;
                MsgBox.ShowInformation("网络异常，获取身份识别码失败！");
                return;
            }

            // Skips this tick while a poll is still running. The ContinueWith at the end resets
            // the flag whether the task finishes, returns early or throws.
            if (Interlocked.CompareExchange(ref pollBusy, 1, 0) != 0) return;
            Task.Run(() => {

                #region 本地扫码登录
                // APP scan login posts the current ticket together with the MAC address. A reply
                // other than backcode "200", or no reply at all, simply waits for the next tick.
                if (BasicDB.Instance.CurLoginType == BasicDB.ProLoginType.APP扫码登录)
                {
                    MacAddressManageclass cs = new MacAddressManageclass();
                    string macadress = cs.getAdress();
                    JObject jsonObj = new JObject
                        {
                            {"ticket", strQRInfoCode},
                            {"source", "TorveRex_Pro"},
                            {"macadress", macadress}
                        };

                    var data = JsonHelper.PostJson(BasicDB.Instance.MP_ServerURL + "/NetPlugins/TBFileNoLoginService.ashx?method=GetIdfIdClientCodeInfo", jsonObj.ToString());
                    if (null != data)
                    {
                        JToken jo = JToken.Parse(data);
                        string backcode = jo["backcode"].ToString();
                        string strInfo = jo["data"].ToString();
                        dynamic obj = JsonConvert.DeserializeObject(strInfo);

                        if (backcode == "200")
                        {

                            // UI work is marshalled with Invoke because this code runs on a
                            // thread-pool thread. The response object is wrapped in a one-element
                            // JSON array for GetBidInfoFromCache. Setting DialogResult to OK ends
                            // the dialog, and both timers are stopped and the tick handler
                            // detached so no further poll starts.
                            this.Invoke(new Action(() => {
                            CurUserInfoHelper.CurUserInfo.TokenId = obj.smtoken;
                            CurUserInfoHelper.CurUserInfo.UserId = obj.smuserguid;
                            CurUserInfoHelper.CurUserInfo.UserName = obj.smusername;
                            CurUserInfoHelper.CurUserInfo.UserGuid = obj.smuserguid;
                            JArray arry = new JArray();
                            arry.Add(obj);
                            GetBidInfoFromCache(arry.ToString());
                            frmLoginProgress.ShowLoginProgressForm(3, "APP扫码获取标段信息成功！");
                            ReplacePage(obj.smuserguid.ToString(), "APP扫码登录", "");
                            T_LoginMethod = EnumHelper.GetDescription(LoginMethod.App扫码);
                            DialogResult = DialogResult.OK;
                            GlobalVariable.StaticMessage = "欢迎使用 评标软件应用系统！";
                            picTime.Enabled = false;
                            refreshTimer.Enabled = false;
                            picTime.Tick -= picTime_Tick;
                            return;
                            }));
                            return;

                        }
                    }
                }
                #endregion

                #region 省平台扫码登录
                // CA scan login sends no request unless the CA context has a certificate serial
                // number. Otherwise it stores the company name as the user name and then posts the
                // certificate, system number, bid code and MAC address.
                if (BasicDB.Instance.CurLoginType == BasicDB.ProLoginType.CA扫码登录)
                {
                    string certSN = request.GetSearialNo();
                    if (string.IsNullOrEmpty(certSN))
                    {
                        return;
                    }
                    CurUserInfoHelper.CurUserInfo.UserName = request.GetCompany();
                    MacAddressManageclass cs = new MacAddressManageclass();
                    string macadress = cs.getAdress();
                    JObject jsonObj = new JObject
                        {
                            {"source", "TorveRex_Pro"},
                            {"certficateNumber",certSN},
                            {"systemNumber",BasicDB.Instance.Word_SystemNumber},
                            {"bidCode",BasicDB.Instance.AlvorioBidCode},
                            {"macadress",macadress}
                        };
                    // This request takes the server URL from CurUserInfo.ConfigDic, unlike the APP
                    // branch, which reads it from BasicDB.Instance.
                    var data = JsonHelper.PostJson(CurUserInfoHelper.CurUserInfo.ConfigDic["MP_ServerURL"] + "/NetPlugins/TBFileNoLoginService.ashx?method=LoginByCAInfo", jsonObj.ToString());
                    if (null != data)
                    {
                        JToken jo = JToken.Parse(data);
                        string backcode = jo["backcode"].ToString();
                        string strInfo = jo["data"].ToString();

                        if (backcode == "200")
                        {
                            dynamic obj = JsonConvert.DeserializeObject(strInfo);

                            this.Invoke(new Action(() => {
                            // When SoftwareAreaCode is non-empty and differs from the returned
                            // district code, the login is refused and polling stops. When
                            // SoftwareAreaCode is empty, the comparison is skipped.
                            if (SoftwareAreaCode != "" && SoftwareAreaCode != obj.SMUserDistCode.ToString())
                            {
                                MsgBox.ShowError("配置文件与授权文件的市级区域编码不一致！");
                                picTime.Enabled = false;
                                refreshTimer.Enabled = false;
                                picTime.Tick -= picTime_Tick;
                                return;
                            }
                            CurUserInfoHelper.CurUserInfo.TokenId = obj.SMToken;
                            CurUserInfoHelper.CurUserInfo.UserId = obj.SMUserGuid;
                            CurUserInfoHelper.CurUserInfo.UserName = obj.SMUserName;
                            CurUserInfoHelper.CurUserInfo.UserGuid = obj.SMUserGuid;
                            JArray arry = new JArray();
                            arry.Add(obj);
                            GetBidInfoFromCache(arry.ToString());
                            frmLoginProgress.ShowLoginProgressForm(3, "CA扫码获取标段信息成功！");
                            // ReplacePage receives a guid and a name. When SMUserGuid is empty,
                            // they are read back from CurUserInfo, which was just filled from the
                            // same response.
                            if (obj.SMUserGuid == "")
                            {
                                ReplacePage(CurUserInfoHelper.CurUserInfo.UserGuid, CurUserInfoHelper.CurUserInfo.UserName, "");
                            }
                            else
                            {
                                ReplacePage(obj.SMUserGuid.ToString(), obj.SMUserName.ToString(), "");
                            }
                            DialogResult = DialogResult.OK;
                            GlobalVariable.StaticMessage = "欢迎使用 评标软件应用系统！";
                            picTime.Enabled = false;
                            refreshTimer.Enabled = false;
                            picTime.Tick -= picTime_Tick;
                            return;
                            }));
                        }
                    }
                }
                #endregion
            }).ContinueWith(t => Interlocked.Exchange(ref pollBusy, 0));

        }
        #endregion
    }
}
