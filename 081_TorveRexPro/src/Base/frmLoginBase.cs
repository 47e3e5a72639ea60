/*
 * Runs a borderless login dialog with up to three side-by-side panels: QR-code scan, SMS or
 * password, and CA certificate. ReSetContent shows only the login types that BasicDB configures
 * and sizes the form to their total width. It then checks the network, restores remembered fields
 * from the ini file at path, and arms loginFomrShowTime, whose one-shot tick starts QR generation
 * and, if remember-password was saved, an automatic login. Every route fills the shared
 * AdvanceTBGlobalInfo.gUser. The CA routes then set DialogResult.OK, and the others call
 * ThreadClose, which marshals CloseLogin to the UI thread. Closing always stops the QR timers and
 * hides frmHomeBase's mask layer.
 */
using DSkin;
using DSkin.Controls;
using DSkin.Forms;
using Alvorio.QB.QingBiaoCommon;
using NorvoBex.TBFile;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.ProForm;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.Pro.Base
{
    public class frmLoginBase : DSkinForm
    {
        public string introContent;

        /// <summary>
        /// Full path of the ini file, set in the constructor. SetUserPasswordView and DoAutoLogin
        /// read it, and the password, SMS and CloseLogin paths write it.
        /// </summary>
        public string path;
        /// <summary>
        /// Used only to encrypt UserGuid before it is written to the ini file.
        /// </summary>
        private AES aes = new AES();

        /// <summary>
        /// Backing field for TBContext. It must be set before the form loads, because ReSetContent
        /// and most handlers dereference it without a null check; only DoCALogin and ReadCA test
        /// it.
        /// </summary>
        private TBContext context;

        /// <summary>
        /// Backing field for frmHomeBase. Its mask layer is shown at the start of ReSetContent and
        /// hidden in FormClosing and in ReadCA, so it must also be set before load.
        /// </summary>
        private EpHomeBase homeBase;

        /// <summary>
        /// Filled from CAContext by DoCALogin and ReadCA. DoCALogin treats an empty value as "no
        /// certificate inserted".
        /// </summary>
        public string CertUnitName;

        /// <summary>
        /// Certificate serial read by DoCALogin and ReadCA. It is passed to the CA login calls and
        /// stored in gUser.CertDogNum on success, and ReadCA treats an empty value as "no
        /// certificate".
        /// </summary>
        public string CertSN;

        /// <summary>
        /// Static, so every instance shares it. PwdLogin and SmsLogin receive it as the area code.
        /// </summary>
        public static string SoftwareAreaCode;

        /// <summary>
        /// Countdown for the SMS resend link. TimerSms_Tick shows it and decrements it, and resets
        /// it to 60 once it reaches zero.
        /// </summary>
        private int SmsSecond = 60;

        /// <summary>
        /// Server base URL, captured once when the form is constructed. Every request in this class
        /// is built on it, so later changes to BasicDB.Instance are not seen.
        /// </summary>
        private string STR_MP_SERVERURL = BasicDB.Instance.MP_ServerURL;

        /// <summary>
        /// The qrcodeid returned by the last qrquery. picTime_Tick polls the scan status with it,
        /// so RefreshQRImage must set it before polling starts.
        /// </summary>
        private string strQRInfoCode;

        /// <summary>
        /// CA request context fetched in GetQRImage. Its head is reused for the status polls and
        /// the auth-code lookup, and its body.qrinfo receives the scan result. It is null until
        /// GetQRImage has run.
        /// </summary>
        private TBFileCAContext request;

        /// <summary>
        /// Starts true, and the first DoCALogin that finds no certificate only clears it. Every
        /// later miss shows an error, so the first automatic probe stays silent.
        /// </summary>
        private bool CAautoLogin = true;

        private IContainer components;

        private DSkinToolTip dSkinToolTip1;

        private DSkinPanel mainPanel;

        private DSkinPanel pnlContent;

        private DSkinPanel pnlQRCodeLogin;

        private ContentLabel lblTipQR;

        private DSkinPanel dSkinPanel1;

        private DSkinPictureBox picQR;

        private DSkinPictureBox picClose_QR;

        private DSkinLabel tabQR;

        private DSkinPanel pnlLogin;

        private DSkinPictureBox picClose;

        private DSkinCheckBox Chk_Jzmm;

        private DSkinPanel pnlSms;

        private BlueLinkLabel linkGetSms;

        private DSkinTextBox txtSms;

        private DSkinPictureBox picSms;

        private DSkinBaseControl baseSms;

        private DSkinTextBox txtPhone;

        private DSkinPictureBox picPhone;

        private DSkinBaseControl basePhone;

        private DSkinLabel tabPwd1;

        private DSkinLabel tabSms1;

        private DSkinLabel LineSms;

        private DSkinPanel pnlPwd;

        private DSkinTextBox txtPwd;

        private DSkinPictureBox picPwd;

        private DSkinBaseControl basePwd;

        private DSkinTextBox txtUser;

        private DSkinPictureBox picUser;

        private DSkinBaseControl baseUser;

        private DSkinLabel tabPwd;

        private DSkinLabel tabSms;

        private DSkinLabel LinePwd;

        private BlueLinkLabel linkToRegister;

        private DSkinIcon iconWX;

        private BlueButton btnLogin;

        private ContentLabel lblWX;

        private ContentLabel lblRegister;

        private ContentLabel linkPwd;

        private DSkinPanel pnlBottom;

        private DSkinCheckBox chkRead;

        private BlueLinkLabel linkBottom1;

        private BlueLinkLabel linkBottom2;

        private ContentLabel lblBottom2;

        private DSkinPanel pnlCA;

        private ContentLabel lblTipCA;

        private DSkinPictureBox picClose_CA;

        private DSkinPictureBox picCA;

        private BlueButton btnCALogin;

        private DSkinLabel lineCA;

        private DSkinLabel tabCA;

        /// <summary>
        /// One-shot timer armed with 300 ms by ReSetContent. Its tick starts QR generation and the
        /// automatic login once the form is shown.
        /// </summary>
        private System.Windows.Forms.Timer loginFomrShowTime;

        /// <summary>
        /// Ticks every 1000 ms while the SMS resend countdown runs.
        /// </summary>
        private System.Windows.Forms.Timer timerSms;

        /// <summary>
        /// Ticks every 60000 ms once GetPic has run, and each tick requests a fresh QR code.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer;

        /// <summary>
        /// Ticks every 1000 ms to poll the scan status of the current QR code.
        /// </summary>
        private System.Windows.Forms.Timer picTime;

        /// <summary>
        /// One-shot timer that starts the automatic CA read. ReSetContent enables it only for the
        /// MultipartyCA type.
        /// </summary>
        private System.Windows.Forms.Timer timerCA;

        /// <summary>
        /// Overlay that covers the whole form when ReSetContent finds no network. It offers close
        /// and refresh buttons.
        /// </summary>
        private NoNetControl pnlNoNet;

        private ContentLabel lbltoLogin;

        private ContentLabel LinkBZT;

        private ContentLabel lblBottom3;

        /// <summary>
        /// Shared context that supplies configuration, login management and CA access to nearly
        /// every method here.
        /// </summary>
        public TBContext TBContext
        {
            get
            {
                return this.context;
            }
            set
            {
                this.context = value;
            }
        }

        /// <summary>
        /// Owner form whose mask layer stays shown for as long as this dialog is open.
        /// </summary>
        public EpHomeBase frmHomeBase
        {
            get
            {
                return this.homeBase;
            }
            set
            {
                this.homeBase = value;
            }
        }

        public frmLoginBase()
        {
            // The path is set before InitializeComponent, so it is ready before the Load event
            // runs ReSetContent.
            this.path = AppDomain.CurrentDomain.BaseDirectory + Resources.TBTOOL_ini;
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the layout on load. The no-network refresh button runs the same method again.
        /// </summary>
        private void frmLoginBase_Load(object sender, EventArgs e)
        {
            this.ReSetContent();
        }

        /// <summary>
        /// Rebuilds the form for the configured login types and either cancels the dialog or starts
        /// the login timers. Calling it again starts from the cleared view that SetDefaultView
        /// produces.
        /// </summary>
        public void ReSetContent()
        {
            this.frmHomeBase.ShowMaskLayer();
            List<BasicDB.ProLoginType> advancedLoginType = this.TBContext.BasicDB.GetAdvancedLoginType();
            // With no configured login type there is nothing to show, so the user gets an error
            // and the dialog cancels.
            bool flag = advancedLoginType.Count == 0;
            if (flag)
            {
                MsgBox.ShowError(Resources.GoBackAndSelect);
                base.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // Hides all three panels first, so a repeated call does not keep panels from an
                // earlier layout.
                this.SetDefaultView();
                bool flag2 = advancedLoginType.Contains(BasicDB.ProLoginType.QRCode) || advancedLoginType.Contains(BasicDB.ProLoginType.ProQRCode);
                if (flag2)
                {
                    this.pnlQRCodeLogin.Visible = true;
                    // Either QR type shows the QR panel, but the install tip appears only for
                    // ProQRCode.
                    this.lblTipQR.Visible = advancedLoginType.Contains(BasicDB.ProLoginType.ProQRCode);
                }
                bool flag3 = advancedLoginType.Contains(BasicDB.ProLoginType.CA);
                if (flag3)
                {
                    this.pnlCA.Visible = true;
                    // The automatic CA read runs only for the MultipartyCA type. It fires 500 ms
                    // later via TimerCA_Tick.
                    this.timerCA.Enabled = BasicDB.Instance.Bid_CAType.Equals(BasicDB.CAType.MultipartyCA);
                    this.timerCA.Interval = 500;
                    // When CA is the only login type, the tip is hidden and the CA button moves
                    // down 10 px to fill the space.
                    bool flag4 = advancedLoginType.Count == 1;
                    if (flag4)
                    {
                        this.lblTipCA.Visible = false;
                        this.btnCALogin.Location = new Point(this.btnCALogin.Location.X, this.btnCALogin.Location.Y + 10);
                    }
                }
                // SMS wins over password: the SMS panel opens first, with the register and
                // forgot-password links hidden. The password tab stays reachable unless Password
                // is not configured.
                bool flag5 = advancedLoginType.Contains(BasicDB.ProLoginType.Sms);
                if (flag5)
                {
                    this.pnlLogin.Visible = true;
                    this.pnlSms.Visible = true;
                    this.pnlPwd.Visible = false;
                    this.linkPwd.Visible = false;
                    this.lblRegister.Visible = false;
                    this.linkToRegister.Visible = false;
                    this.lbltoLogin.Visible = true;
                    bool flag6 = !advancedLoginType.Contains(BasicDB.ProLoginType.Password);
                    if (flag6)
                    {
                        this.tabPwd1.Visible = false;
                        // Without a password tab, the SMS tab and its underline are centred in the
                        // 312 px panel. The tab goes to (312-81)/2 = 115 and the line to
                        // (312-30)/2 = 141.
                        this.tabSms1.Location = new Point((this.pnlSms.Width - this.tabSms1.Width) / 2, this.tabSms1.Location.Y);
                        this.LineSms.Location = new Point((this.pnlSms.Width - this.LineSms.Width) / 2, this.LineSms.Location.Y);
                    }
                }
                else
                {
                    // Password alone opens the password panel with its SMS tab hidden. The tab is
                    // centred at (312-81)/2 = 115 and the underline at 141.
                    bool flag7 = advancedLoginType.Contains(BasicDB.ProLoginType.Password);
                    if (flag7)
                    {
                        this.pnlLogin.Visible = true;
                        this.pnlPwd.Visible = true;
                        this.pnlSms.Visible = false;
                        this.tabSms.Visible = false;
                        this.tabPwd.Location = new Point((this.pnlPwd.Width - this.tabPwd.Width) / 2, this.tabPwd.Location.Y);
                        this.LinePwd.Location = new Point((this.pnlPwd.Width - this.LinePwd.Width) / 2, this.LinePwd.Location.Y);
                    }
                }
                // num adds up the widths of the visible panels to give the form width. All three
                // give 244+400+341 = 985, the original client width; login plus CA gives 741.
                int num = 0;
                bool visible = this.pnlQRCodeLogin.Visible;
                if (visible)
                {
                    num += this.pnlQRCodeLogin.Width;
                    string name = BasicDB.Instance.AppName;
                    bool flag8 = !string.IsNullOrEmpty(name);
                    if (flag8)
                    {
                        // The download link stays enabled unless IfUnOpenBZTDownURL is "0". Its
                        // text is replaced by AppName and then auto-sized.
                        this.LinkBZT.Enabled = (BasicDB.Instance.IfUnOpenBZTDownURL != "0");
                        this.LinkBZT.Text = name;
                        this.LinkBZT.AutoSize = true;
                        this.LinkBZT.Refresh();
                        this.dSkinToolTip1.SetToolTip(this.LinkBZT, "若未下载请点此处下载" + name);
                        int num2 = Convert.ToInt32(Math.Ceiling(this.LinkBZT.Width * 1d / this.LinkBZT.Font.Size));
                        string text = "安装后可切换账号登录";
                        for (int i = 1; i < num2; i++)
                        {
                            text += " ";
                        }
                        this.lblBottom3.Text = text + " ";
                        // The label width is estimated as character count times font size. With 10
                        // characters plus 6 spaces that is 16 × 14 = 224 px, giving x =
                        // (244-224)/2 = 10. The link then goes to 10 + round(14 × 2.2) = 41.
                        int num3 = this.lblBottom3.Text.Length * Convert.ToInt32(this.lblBottom3.Font.Size);
                        this.lblBottom3.Width = num3;
                        this.lblBottom3.Location = new Point((this.pnlQRCodeLogin.Width - num3) / 2, this.lblBottom3.Location.Y);
                        this.LinkBZT.Location = new Point(this.lblBottom3.Location.X + Convert.ToInt32(this.lblBottom3.Font.Size * 2.2), this.lblBottom3.Location.Y);
                    }
                }
                bool visible2 = this.pnlLogin.Visible;
                if (visible2)
                {
                    num += this.pnlLogin.Width;
                }
                bool visible3 = this.pnlCA.Visible;
                if (visible3)
                {
                    num += this.pnlCA.Width;
                }
                // If no panel is visible even though types were configured, the dialog cancels
                // just as it does for an empty list.
                bool flag9 = num == 0;
                if (flag9)
                {
                    MsgBox.ShowError(Resources.GoBackAndSelect);
                    base.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    base.Width = num;
                    // Only one close cross is shown. The QR panel's appears only when it is alone,
                    // and the CA panel's appears whenever the login panel is hidden.
                    this.picClose_QR.Visible = (!this.pnlLogin.Visible && !this.pnlCA.Visible);
                    this.picClose_CA.Visible = !this.pnlLogin.Visible;
                    // Offline, the overlay covers the whole form and no timers are started. Its
                    // refresh button runs ReSetContent again, and its close button closes the
                    // dialog.
                    bool flag10 = !SystemHelper.NetWorkStatus();
                    if (flag10)
                    {
                        this.pnlNoNet.Visible = true;
                        this.pnlNoNet.Size = base.Size;
                        this.pnlNoNet.Location = new Point(0, 0);
                        this.pnlNoNet.picClose.Visible = true;
                        this.pnlNoNet.picClose.Click += new EventHandler(this.PicClose_Click);
                        this.pnlNoNet.btnRefresh.Click += new EventHandler(this.BtnRefresh_Click);
                        this.pnlNoNet.BringToFront();
                        this.pnlNoNet.SetLoctaion();
                        // Centres the form in the working area, since its width has just changed.
                        base.Location = new Point((SystemInformation.WorkingArea.Width - base.Width) / 2, (SystemInformation.WorkingArea.Height - base.Height) / 2);
                    }
                    else
                    {
                        this.pnlNoNet.Visible = false;
                        base.Location = new Point((SystemInformation.WorkingArea.Width - base.Width) / 2, (SystemInformation.WorkingArea.Height - base.Height) / 2);
                        // Online: the remembered fields are restored and the QR timers stay off
                        // until GetPic starts them. loginFomrShowTime then fires once after 300
                        // ms.
                        this.SetUserPasswordView();
                        this.picTime.Enabled = false;
                        this.refreshTimer.Enabled = false;
                        this.loginFomrShowTime.Enabled = true;
                        this.loginFomrShowTime.Interval = 300;
                    }
                }
            }
        }

        /// <summary>
        /// Sends an SMS code for the typed phone number. A successful send starts the 1-second
        /// countdown, which blocks resending for 60 seconds.
        /// </summary>
        private void LinkGetSms_Click(object sender, EventArgs e)
        {
            string Error = "";
            // An empty number fails CheckPhone without any message, so the user only sees focus
            // move back to the phone box.
            bool flag = !this.CheckPhone(this.txtPhone.Text, ref Error);
            if (flag)
            {
                if (Error != "")
                {
                    MsgBox.ShowError("您输入的号码不正确！" + Error);
                }
                this.txtPhone.Focus();
            }
            else
            {
                string Status = "";
                // The send result comes back through Status, which is appended to the error
                // message on failure.
                bool flag2 = !ProLoginHelper.SendSmsverifiCode(this.txtPhone.Text, "登录", ref Status);
                if (flag2)
                {
                    MsgBox.ShowError("您输入的号码不正确！" + Status);
                }
                else
                {
                    this.txtSms.Focus();
                    this.timerSms.Start();
                }
            }
        }

        /// <summary>
        /// Returns false for an empty string and leaves ErrorInfo unchanged. Otherwise it requires
        /// exactly 11 digits: a 1, then 3–9, then 9 more digits. "13812345678" passes;
        /// "12812345678" and the 10-digit "1381234567" fail and set ErrorInfo.
        /// </summary>
        private bool CheckPhone(string Phone, ref string ErrorInfo)
        {
            bool flag = Phone == "";
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                Regex regex = new Regex("^(1[3-9][0-9])\\d{8}$");
                bool flag2 = !regex.IsMatch(Phone);
                if (flag2)
                {
                    ErrorInfo = "手机号码输入不正确";
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// While SmsSecond is above zero, the link is disabled and grey and shows the remaining
        /// seconds; 60 ticks show 60 down to 1. The next tick stops the timer, restores the blue
        /// "get" link and resets the counter to 60.
        /// </summary>
        private void TimerSms_Tick(object sender, EventArgs e)
        {
            bool flag = this.SmsSecond > 0;
            if (flag)
            {
                this.linkGetSms.ForeColor = Color.Gray;
                this.linkGetSms.Cursor = Cursors.Default;
                this.linkGetSms.Enabled = false;
                this.linkGetSms.Text = "重发(" + this.SmsSecond.ToString() + "秒)";
                this.linkGetSms.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
                this.SmsSecond--;
            }
            else
            {
                this.timerSms.Stop();
                this.linkGetSms.Enabled = true;
                this.linkGetSms.ForeColor = Color.FromArgb(72, 128, 255);
                this.linkGetSms.Cursor = Cursors.Hand;
                this.linkGetSms.Text = "获取";
                this.linkGetSms.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
                this.SmsSecond = 60;
            }
        }

        /// <summary>
        /// Opens MP_BZTDownloadURL with the shell. If that is empty, it falls back to the URL
        /// stored under BasicDB.msgBZT in TBContext.MsgCodeList.
        /// </summary>
        private void LinkBZT_Click(object sender, EventArgs e)
        {
            string str = BasicDB.Instance.MP_BZTDownloadURL;
            bool flag = string.IsNullOrEmpty(str);
            if (flag)
            {
                str = TBContext.MsgCodeList[BasicDB.msgBZT].MsgUrl;
            }
            Process.Start(str);
        }

        /// <summary>
        /// Click-to-retry on the QR image. picTime_Tick attaches this handler when the network
        /// drops, and ProcessTBFileRequest detaches it again once online.
        /// </summary>
        private void PicQR_Click(object sender, EventArgs e)
        {
            this.ProcessTBFileRequest();
        }

        /// <summary>
        /// Starts GetQRImage on a new STA thread. That method immediately marshals itself back
        /// through Invoke, so the QR work runs on the UI thread after the current handler returns.
        /// </summary>
        private void InitQR()
        {
            Thread thread = new Thread(new ThreadStart(this.GetQRImage));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// When called off the UI thread it re-enters through QRDelegate. On the UI thread it
        /// fetches the CA request context first, because RefreshQRImage and the status polls depend
        /// on this.request.
        /// </summary>
        private void GetQRImage()
        {
            bool flag = this == null;
            if (!flag)
            {
                bool invokeRequired = base.InvokeRequired;
                if (invokeRequired)
                {
                    QRDelegate method = new QRDelegate(this.GetQRImage);
                    base.Invoke(method, new object[0]);
                }
                else
                {
                    this.request = this.TBContext.LoginManage.GetCAContextRequest();
                    RtnMsg rtnMsg = this.ProcessTBFileRequest();
                    bool flag2 = !rtnMsg.IsGood;
                    if (flag2)
                    {
                        MsgBox.ShowInformation(rtnMsg.RtnContent);
                    }
                }
            }
        }

        /// <summary>
        /// Online, it detaches the retry click and starts QR generation and polling. Offline, it
        /// stops both QR timers, shows the no-network image and returns an error RtnMsg.
        /// </summary>
        public RtnMsg ProcessTBFileRequest()
        {
            bool flag = SystemHelper.NetWorkStatus();
            if (flag)
            {
                this.picQR.Click -= new EventHandler(this.PicQR_Click);
                this.GetPic();
            }
            else
            {
                this.picTime.Enabled = false;
                this.refreshTimer.Enabled = false;
                this.picQR.Image = Resources.QrNoNet;
                this.picQR.Click -= new EventHandler(this.PicQR_Click);
                return RtnMsg.Error("", "无法连接到网络");
            }
            return RtnMsg.Good;
        }

        /// <summary>
        /// Draws the first code synchronously, then arms a 60 s refresh and a 1 s status poll. The
        /// tick handlers are attached on every call.
        /// </summary>
        private void GetPic()
        {
            this.RefreshQRImage();
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 60000;
            this.refreshTimer.Tick += new EventHandler(this.refreshTimer_Tick);
            this.picTime.Enabled = true;
            this.picTime.Interval = 1000;
            this.picTime.Tick += new EventHandler(this.picTime_Tick);
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            this.RefreshQRImage();
        }

        /// <summary>
        /// Refreshes the request token and posts a qrquery, making up to num = 2 attempts. A
        /// non-empty reply becomes the QR image; when picTime is already running the loop breaks,
        /// and otherwise it enables picTime and returns. An empty reply waits 1 s; if the first try
        /// fails and the second fails too, the install hint appears after the second.
        /// </summary>
        private void RefreshQRImage()
        {
            int i = 0;
            int num = 2;
            this.request.RefreshToken();
            do
            {
                i++;
                string arg = ComFunction.PostMsg(string.Format("{0}/tbfile/api/request?action=custom.ca.qrquery", STR_MP_SERVERURL), Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.request)));
                RtnMsg rtnMsg;
                if (string.IsNullOrEmpty(arg))
                {
                    rtnMsg = RtnMsg.Error("", "接口内部异常");
                }
                else
                {
                    // Any non-empty reply is wrapped as an RtnMsg with code "1". Only an empty
                    // reply produces the error RtnMsg.
                    rtnMsg = new RtnMsg("1", arg);
                }
                bool isGood = rtnMsg.IsGood;
                if (isGood)
                {
                    TBFileCAQRResponse tBFileCAQRResponse = JsonConvert.DeserializeObject<TBFileCAQRResponse>(rtnMsg.RtnContent);
                    this.strQRInfoCode = tBFileCAQRResponse.custom.qrcodeid;
                    // Uses the server's content for the QR image when it is present. Otherwise it
                    // encodes a fallback text containing the qrcodeid.
                    string content = (tBFileCAQRResponse.custom.content != null) ? tBFileCAQRResponse.custom.content.ToString() : ("缓存设备SN码：" + this.strQRInfoCode + "\n此二维码每隔一分钟刷新！\n如需更换，请刷新或者重新进入");
                    this.picQR.Image = this.TBContext.LoginManage.ConvertImage(content);
                    bool enabled = this.picTime.Enabled;
                    if (enabled)
                    {
                        break;
                    }
                    this.picTime.Enabled = true;
                    return;
                }
                else
                {
                    Thread.Sleep(1000);
                    bool flag = i == num;
                    if (flag)
                    {
                        MsgBox.ShowInformation(string.Format("请到此网址安装浏览器机构通：{0}", this.STR_MP_SERVERURL));
                    }
                }
            }
            while (i < num);
        }

        /// <summary>
        /// Polls the scan status of strQRInfoCode once per second. Going offline stops both QR
        /// timers, shows the no-network image and re-attaches the click-to-retry handler.
        /// </summary>
        private void picTime_Tick(object sender, EventArgs e)
        {
            bool flag = !SystemHelper.NetWorkStatus();
            if (flag)
            {
                this.picTime.Enabled = false;
                this.refreshTimer.Enabled = false;
                this.picQR.Image = Resources.QrNoNet;
                this.picQR.Click += new EventHandler(this.PicQR_Click);
                MsgBox.ShowInformation("无法连接到网络");
            }
            else
            {
                // The status query reuses the head of this.request with a fresh UTC timestamp and
                // sends only the qrcodeid in its body.
                TBFileCAQuery request = new TBFileCAQuery
                {
                    head = this.request.head
                };
                request.head.timestamp = ComFunction.GetUTCTime();
                request.body = new CustomBean
                {
                    qrcodeid = this.strQRInfoCode
                };
                string arg = ComFunction.PostMsg(string.Format("{0}/tbfile/api/request?action=custom.ca.qrquerystatus", STR_MP_SERVERURL), Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request)));
                RtnMsg rtnMsg;
                if (string.IsNullOrEmpty(arg))
                {
                    rtnMsg = RtnMsg.Error("", "接口内部异常");
                }
                else
                {
                    rtnMsg = new RtnMsg("1", arg);
                }
                bool isGood = rtnMsg.IsGood;
                if (isGood)
                {
                    TBFileCAQRResponse tBFileCAQRResponse = JsonConvert.DeserializeObject<TBFileCAQRResponse>(rtnMsg.RtnContent);
                    bool flag2 = tBFileCAQRResponse.custom != null;
                    if (flag2)
                    {
                        string qrstatus = tBFileCAQRResponse.custom.qrstatus;
                        // Only qrstatus "02" continues. "01", any other value, or a reply without
                        // custom returns and waits for the next tick.
                        if (!(qrstatus == "01"))
                        {
                            if (!(qrstatus == "02"))
                            {
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                        // Stores the scan result in request.body.qrinfo and stops both timers, so
                        // later ticks cannot start a second login.
                        this.request.body.qrinfo = tBFileCAQRResponse.custom.qrinfo;
                        this.picTime.Enabled = false;
                        this.refreshTimer.Enabled = false;
                        CertObject certObj = this.request.body.qrinfo.certobject;
                        Dictionary<string, string> ext = this.request.body.qrinfo.ext;
                        // The login steps below run only when gUser has no name or carries the
                        // placeholder test-account name. Otherwise the timers are already stopped
                        // and nothing more happens.
                        bool flag4 = string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserName) || AdvanceTBGlobalInfo.gUser.UserName == "测试账户";
                        if (flag4)
                        {
                            AdvanceTBGlobalInfo.gUser.CertDogNum = certObj.dognum;
                            string text = "";
                            // For the QRCode type, IsNoNeedRLCompany decides the source of the
                            // user: a server lookup by AuthCode, or the LoginID carried in the
                            // scan's ext dictionary.
                            bool flag5 = BasicDB.Instance.GetAdvancedLoginType().Contains(BasicDB.ProLoginType.QRCode);
                            if (flag5)
                            {
                                bool isNoNeedRLCompany = BasicDB.Instance.IsNoNeedRLCompany;
                                if (isNoNeedRLCompany)
                                {
                                    // Reading a key that is missing from ext throws
                                    // KeyNotFoundException, because ext is a plain Dictionary.
                                    string userinfo = this.GetUserInfobyauthcode(ext["AuthCode"]);
                                    bool flag6 = string.IsNullOrEmpty(userinfo);
                                    if (flag6)
                                    {
                                        MsgBox.ShowError("获取不到用户信息");
                                        return;
                                    }
                                    // The reply is nested JSON: "Result" and "UserInfo" are
                                    // themselves JSON strings. HasError is compared with "True"
                                    // because Convert.ToString of a boolean true gives that text.
                                    Dictionary<string, object> dictionary = JSONHelper.DeserializeObject<Dictionary<string, object>>(userinfo);
                                    Dictionary<string, object> dictionary2 = JSONHelper.DeserializeObject<Dictionary<string, object>>(Convert.ToString(dictionary["Result"]));
                                    bool flag7 = Convert.ToString(dictionary2["HasError"]) == "True";
                                    if (flag7)
                                    {
                                        MsgBox.ShowError("获取用户信息异常：" + Convert.ToString(dictionary2["ErrDes"]));
                                        return;
                                    }
                                    Dictionary<string, object> dictionary3 = JSONHelper.DeserializeObject<Dictionary<string, object>>(Convert.ToString(dictionary["UserInfo"]));
                                    AdvanceTBGlobalInfo.gUser.LoginID = Convert.ToString(dictionary3["LoginID"]);
                                    AdvanceTBGlobalInfo.gUser.UserGuid = Convert.ToString(dictionary3["UserGuid"]);
                                    AdvanceTBGlobalInfo.gUser.LoginType = "CA";
                                    // Errors from GetUserDetail are swallowed. The lookup's
                                    // UserName is used only if the detail call left the name empty
                                    // and IfNewVIPSystem is off.
                                    bool flag8 = !string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid);
                                    if (flag8)
                                    {
                                        try
                                        {
                                            string empty = string.Empty;
                                            ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.LoginID, AdvanceTBGlobalInfo.gUser.CertDogNum, ref empty);
                                            bool flag9 = string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserName) && !BasicDB.Instance.IfNewVIPSystem;
                                            if (flag9)
                                            {
                                                AdvanceTBGlobalInfo.gUser.UserName = Convert.ToString(dictionary3["UserName"]);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                                else
                                {
                                    AdvanceTBGlobalInfo.gUser.LoginID = ext["LoginID"];
                                    AdvanceTBGlobalInfo.gUser.LoginType = "CA";
                                    // LoginHelper.Login reports failure through text, which
                                    // becomes the error message.
                                    bool flag10 = !LoginHelper.Login(ref text);
                                    if (flag10)
                                    {
                                        MsgBox.ShowError("获取用户信息异常：" + text);
                                        return;
                                    }
                                    bool flag11 = !string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid);
                                    if (flag11)
                                    {
                                        try
                                        {
                                            string empty2 = string.Empty;
                                            ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, ext["LoginID"], AdvanceTBGlobalInfo.gUser.CertDogNum, ref empty2);
                                            bool flag12 = string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserName) && !BasicDB.Instance.IfNewVIPSystem;
                                            // As in the auth-code branch, the name and company
                                            // from ext are used only when the detail call leaves
                                            // the name empty and IfNewVIPSystem is off.
                                            if (flag12)
                                            {
                                                AdvanceTBGlobalInfo.gUser.UserName = ext["UserName"];
                                                AdvanceTBGlobalInfo.gUser.CompanyName = ext["CompanyName"];
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // ProQRCode logs in by the scanned certificate's dognum through
                                // Service_CALogin.
                                bool flag13 = BasicDB.Instance.GetAdvancedLoginType().Contains(BasicDB.ProLoginType.ProQRCode);
                                if (flag13)
                                {
                                    AdvanceTBGlobalInfo.gUser.LoginType = "CA";
                                    Service_CALogin service_CALogin = new Service_CALogin();
                                    bool flag14 = !service_CALogin.CALogin(certObj.dognum, ref text);
                                    if (flag14)
                                    {
                                        MsgBox.ShowError("获取用户信息异常：" + text);
                                        return;
                                    }
                                }
                            }
                            // Marks gUser as logged in and refreshes the cached user when caching
                            // is on, then hands closing to ThreadClose so the company-binding
                            // check runs.
                            AdvanceTBGlobalInfo.gUser.IsLogin = true;
                            bool isUseCacheInfo = BasicDB.Instance.IsUseCacheInfo;
                            if (isUseCacheInfo)
                            {
                                CacheUserHelper.RefreshCacheUser();
                            }
                            this.ThreadClose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queries user info by auth code. The head and body dictionaries are each serialized to
        /// JSON and then wrapped again, so the posted JSON carries them as string values. The raw
        /// reply is returned, and the caller treats an empty one as failure.
        /// </summary>
        private string GetUserInfobyauthcode(string authcode)
        {
            Dictionary<string, string> value = new Dictionary<string, string>
            {
                {
                    "ApplicationCode",
                    this.request.head.platformcode
                },
                {
                    "TimeStamp",
                    Convert.ToString(ComFunction.GetUTCTime())
                },
                {
                    "Token",
                    this.request.head.token
                }
            };
            Dictionary<string, string> value2 = new Dictionary<string, string>
            {
                {
                    "SysCode",
                    this.request.head.platformcode
                },
                {
                    "AuthCode",
                    authcode
                }
            };
            Dictionary<string, string> value3 = new Dictionary<string, string>
            {
                {
                    "head",
                    JsonConvert.SerializeObject(value)
                },
                {
                    "body",
                    JsonConvert.SerializeObject(value2)
                }
            };
            return ComFunction.PostMsg(string.Format("{0}/rlt/Api1/unreg_certificate/get_sso_userinfo_byauthcode", this.STR_MP_SERVERURL), Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value3)));
        }

        private void Chk_Jzmm_CheckedChanged(object sender, EventArgs e)
        {
            this.InitCheckBox(this.Chk_Jzmm);
        }

        private void ChkRead_CheckedChanged(object sender, EventArgs e)
        {
            this.InitCheckBox(this.chkRead);
        }

        /// <summary>
        /// Recolours the check box when it is ticked, because its normal and highlight colours
        /// start as Color.Empty. Unticking sets a white box but leaves the mark colour white.
        /// </summary>
        private void InitCheckBox(DSkinCheckBox chBox)
        {
            bool @checked = chBox.Checked;
            if (@checked)
            {
                chBox.CheckRectBackColorNormal = Color.FromArgb(23, 115, 248);
                chBox.CheckRectBackColorHighLight = Color.FromArgb(23, 115, 248);
                chBox.CheckFlagColor = Color.White;
            }
            else
            {
                chBox.CheckRectBackColorNormal = Color.White;
                chBox.CheckRectBackColorHighLight = Color.White;
            }
        }

        /// <summary>
        /// Wired to MouseClick, so it fires only for mouse clicks.
        /// </summary>
        private void BtnCALogin_Click(object sender, MouseEventArgs e)
        {
            this.InvokeCALogin();
        }

        /// <summary>
        /// Ensures DoCALogin runs on the UI thread. From the button it is already there, so the
        /// call is direct.
        /// </summary>
        private void InvokeCALogin()
        {
            bool flag = this == null;
            if (!flag)
            {
                bool invokeRequired = base.InvokeRequired;
                if (invokeRequired)
                {
                    CALoginDelegate method = new CALoginDelegate(this.InvokeCALogin);
                    base.Invoke(method, new object[0]);
                }
                else
                {
                    this.DoCALogin();
                }
            }
        }

        /// <summary>
        /// Manual CA login, running on the UI thread. It reads the certificate, tests the network
        /// and logs in through one of two back ends chosen by IsHLJCA. On success it sets
        /// DialogResult.OK, so this route bypasses CloseLogin.
        /// </summary>
        private void DoCALogin()
        {
            bool flag = this.TBContext == null;
            if (!flag)
            {
                this.btnCALogin.Text = "正在进行身份认证，请稍候......";
                this.TBContext.IsSelectedEntity = BasicDB.CAModeSelected.F;
                // Marks the CA mode as not chosen, then reads the serial and unit name. Here an
                // empty unit name means no certificate, whereas ReadCA uses an empty serial.
                this.CertSN = this.TBContext.CAContext.GetCertSN();
                this.CertUnitName = this.TBContext.CAContext.GetCertUnitName();
                bool flag2 = !string.IsNullOrEmpty(this.CertUnitName);
                if (flag2)
                {
                    bool flag3 = !SystemHelper.NetWorkStatus();
                    if (flag3)
                    {
                        Log.Error("网络状态：" + SystemHelper.NetWorkStatus().ToString());
                        MsgBox.ShowInformation("请检查您的网络是否正常或代理设置是否正确");
                        this.btnCALogin.Text = "CA认证登录";
                        this.btnCALogin.Enabled = true;
                    }
                    else
                    {
                        try
                        {
                            bool flag4 = false;
                            string Status = "";
                            // IsHLJCA selects Service_CALogin, which uses only the serial. Any
                            // other CA goes through ProLoginHelper.CALogin with both the serial
                            // and the unit name.
                            bool flag5 = this.TBContext.LoginManage.IsHLJCA();
                            if (flag5)
                            {
                                Service_CALogin service_CALogin = new Service_CALogin();
                                flag4 = !service_CALogin.CALogin(this.CertSN, ref Status);
                                if (flag4)
                                {
                                    Log.Error("基础CA(" + this.CertSN + ")登录异常（非网络因素）" + Status);
                                    MsgBox.ShowInformation("CA认证登录失败：" + Status);
                                    this.btnCALogin.Text = "CA认证登录";
                                    this.btnCALogin.Enabled = true;
                                    return;
                                }
                            }
                            else
                            {
                                bool flag6 = !this.TBContext.LoginManage.IsHLJCA();
                                if (flag6)
                                {
                                    flag4 = !ProLoginHelper.CALogin(this.CertSN, this.CertUnitName, "", ref Status);
                                    if (flag4)
                                    {
                                        Log.Error("创新CA(" + this.CertSN + ")登录异常（非网络因素）" + Status);
                                        // The USB-key blink prompt is shown without the failure
                                        // prefix, since it is an instruction rather than an error.
                                        MsgBox.ShowInformation((Status.Equals("请在USBKEY指示灯闪烁时进行操作") ? "" : "CA认证登录失败：") + Status);
                                        this.btnCALogin.Text = "CA认证登录";
                                        this.btnCALogin.Enabled = true;
                                        return;
                                    }
                                }
                            }
                            // The two 500 ms sleeps block the UI thread around the greeting state.
                            // Setting DialogResult then closes the modal dialog.
                            Thread.Sleep(500);
                            this.btnCALogin.Text = "欢迎光临";
                            this.btnCALogin.Enabled = false;
                            this.btnCALogin.BackColor = Color.Gray;
                            this.btnCALogin.Borders.AllColor = Color.Gray;
                            AdvanceTBGlobalInfo.gUser.LoginType = "CA";
                            AdvanceTBGlobalInfo.gUser.CertDogNum = this.CertSN;
                            Thread.Sleep(500);
                            base.DialogResult = DialogResult.OK;
                        }
                        catch (Exception ex)
                        {
                            Log.Error("网络状态：" + ex.Message.ToString());
                            this.btnCALogin.Text = "CA认证登录";
                            this.btnCALogin.Enabled = true;
                            MsgBox.ShowInformation("请检查您的网络是否正常或代理设置是否正确");
                        }
                    }
                }
                else
                {
                    // The first miss only clears CAautoLogin, silently; later misses show the "no
                    // certificate" error. Either way the button returns to its idle text.
                    bool flag7 = !this.CAautoLogin;
                    if (flag7)
                    {
                        MsgBox.ShowError("未检测到CA证书，请重新插入或检查数字证书客户端是否安装。");
                    }
                    else
                    {
                        this.CAautoLogin = false;
                    }
                    this.btnCALogin.Text = "CA认证登录";
                    this.btnCALogin.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Requires the agreement box to be ticked. The visible sub-panel then decides between the
        /// SMS and password routes, each checking for empty input before CheckPhone.
        /// </summary>
        private void BtnLogin_Click(object sender, EventArgs e)
        {
            bool flag = !this.chkRead.Checked;
            if (flag)
            {
                MsgBox.ShowInformation("请先阅读并同意用户协议和隐私条款");
            }
            else
            {
                bool visible = this.pnlSms.Visible;
                if (visible)
                {
                    bool flag2 = this.txtPhone.Text == "";
                    if (flag2)
                    {
                        MsgBox.ShowInformation("请输入手机号码");
                        this.txtPhone.Focus();
                    }
                    else
                    {
                        string str = "";
                        bool flag3 = !this.CheckPhone(this.txtPhone.Text, ref str);
                        if (flag3)
                        {
                            bool flag4 = str != "";
                            if (flag4)
                            {
                                MsgBox.ShowError(str);
                            }
                            this.txtPhone.Focus();
                        }
                        else
                        {
                            bool flag5 = this.txtSms.Text == "";
                            if (flag5)
                            {
                                MsgBox.ShowInformation("请输入短信验证码");
                                this.txtSms.Focus();
                            }
                            else
                            {
                                this.DoSmsLogin();
                            }
                        }
                    }
                }
                else
                {
                    bool flag6 = this.txtUser.Text == "";
                    if (flag6)
                    {
                        MsgBox.ShowInformation("请输入账号");
                        this.txtUser.Focus();
                    }
                    else
                    {
                        string str2 = "";
                        // The account box also has to pass CheckPhone, so only 11-digit mobile
                        // numbers reach DoPwdLogin even though the watermark also mentions
                        // accounts.
                        bool flag7 = !this.CheckPhone(this.txtUser.Text, ref str2);
                        if (flag7)
                        {
                            bool flag8 = str2 != "";
                            if (flag8)
                            {
                                MsgBox.ShowError(str2);
                            }
                            this.txtUser.Focus();
                        }
                        else
                        {
                            bool flag9 = this.txtPwd.Text == "";
                            if (flag9)
                            {
                                MsgBox.ShowInformation("请输入密码");
                                this.txtPwd.Focus();
                            }
                            else
                            {
                                this.DoPwdLogin();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Password login. On success it rewrites the remembered-login keys in the ini file, marks
        /// gUser as logged in and closes through ThreadClose. On failure or an exception it
        /// restores the button's idle text.
        /// </summary>
        private void DoPwdLogin()
        {
            bool flag = !SystemHelper.NetWorkStatus();
            if (flag)
            {
                Log.Error("网络状态：" + SystemHelper.NetWorkStatus().ToString());
                MsgBox.ShowInformation("请检查您的网络是否正常或代理设置是否正确");
            }
            else
            {
                try
                {
                    this.btnLogin.Enabled = false;
                    this.btnLogin.Text = "正在登录...";
                    string Status = "";
                    bool flag2 = !ProLoginHelper.PwdLogin(this.txtUser.Text, this.txtPwd.Text, SoftwareAreaCode, ref Status);
                    if (flag2)
                    {
                        // A deleted-account reply from the server is replaced with a longer
                        // explanation before it is shown.
                        bool flag3 = Status == "你的账户已删除！！！！";
                        if (flag3)
                        {
                            Status = "你当前使用账号已被系统自动注销，账号已失效，不可恢复！建议使用CA登录系统，防止此类情况再次发生。";
                        }
                        MsgBox.ShowInformation(Status);
                        this.btnLogin.Enabled = true;
                        this.btnLogin.Text = "欢迎光临";
                    }
                    else
                    {
                        TBTool_User gUser = AdvanceTBGlobalInfo.gUser;
                        gUser.CAOrUserLog = "USER";
                        // When remembering, the ini file stores the Phone and Password that the
                        // server put into gUser and the AES-encrypted UserGuid. It also stores the
                        // serialized user info that DoAutoLogin reads next time.
                        bool flag4 = this.Chk_Jzmm.Checked;
                        if (flag4)
                        {
                            RWIniHelper.WriteValue("LoginFormPro", "Phone", gUser.Phone, this.path);
                            RWIniHelper.WriteValue("LoginFormPro", "Password", gUser.Password, this.path);
                            RWIniHelper.WriteValue("LoginFormPro", "UserGuid", this.aes.AESEncrypt(gUser.UserGuid, false), this.path);
                            RWIniHelper.WriteValue("LoginFormPro", "Chk_Jzmm", "1", this.path);
                            RWIniHelper.WriteValue("UserInfo", "UserInfo", this.TBContext.LoginManage.D_UserInfo(gUser), this.path);
                        }
                        else
                        {
                            RWIniHelper.WriteValue("LoginFormPro", "Phone", this.txtUser.Text, this.path);
                            RWIniHelper.WriteValue("LoginFormPro", "Password", "", this.path);
                            RWIniHelper.WriteValue("LoginFormPro", "Chk_Jzmm", "0", this.path);
                            RWIniHelper.WriteValue("LoginFormPro", "UserGuid", this.aes.AESEncrypt(gUser.UserGuid, false), this.path);
                            RWIniHelper.WriteValue("UserInfo", "UserInfo", "", this.path);
                        }
                        bool isUseCacheInfo = BasicDB.Instance.IsUseCacheInfo;
                        if (isUseCacheInfo)
                        {
                            CacheUserHelper.RefreshCacheUser();
                        }
                        AdvanceTBGlobalInfo.gUser.IsLogin = true;
                        AdvanceTBGlobalInfo.gUser.LoginType = "Pwd";
                        this.ThreadClose();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("网络状态：" + ex.Message.ToString());
                    MsgBox.ShowInformation("请检查您的网络是否正常");
                    this.btnLogin.Enabled = true;
                    this.btnLogin.Text = "欢迎光临";
                }
            }
        }

        /// <summary>
        /// SMS login, with the same ini handling and close path as DoPwdLogin but a LoginType of
        /// "Sms".
        /// </summary>
        private void DoSmsLogin()
        {
            bool flag = !SystemHelper.NetWorkStatus();
            if (flag)
            {
                Log.Error("网络状态：" + SystemHelper.NetWorkStatus().ToString());
                MsgBox.ShowInformation("请检查您的网络是否正常或代理设置是否正确");
            }
            else
            {
                try
                {
                    this.btnLogin.Enabled = false;
                    this.btnLogin.Text = "正在登录...";
                    string Status = "";
                    bool flag2 = !ProLoginHelper.SmsLogin(this.txtPhone.Text, this.txtSms.Text, SoftwareAreaCode, ref Status);
                    if (flag2)
                    {
                        MsgBox.ShowInformation(Status);
                        this.btnLogin.Enabled = true;
                        this.btnLogin.Text = "欢迎光临";
                    }
                    else
                    {
                        TBTool_User gUser = AdvanceTBGlobalInfo.gUser;
                        gUser.CAOrUserLog = "USER";
                        bool flag3 = this.Chk_Jzmm.Checked;
                        if (flag3)
                        {
                            RWIniHelper.WriteValue("LoginFormPro", "Phone", gUser.Phone, this.path);
                            RWIniHelper.WriteValue("LoginFormPro", "Password", gUser.Password, this.path);
                            RWIniHelper.WriteValue("LoginFormPro", "UserGuid", this.aes.AESEncrypt(gUser.UserGuid, false), this.path);
                            RWIniHelper.WriteValue("LoginFormPro", "Chk_Jzmm", "1", this.path);
                            // gUser.Phone is overwritten with the typed number after the Phone key
                            // is written, so only the serialized UserInfo carries the typed
                            // number.
                            gUser.Phone = this.txtPhone.Text;
                            RWIniHelper.WriteValue("UserInfo", "UserInfo", this.TBContext.LoginManage.D_UserInfo(gUser), this.path);
                        }
                        else
                        {
                            RWIniHelper.WriteValue("LoginFormPro", "Phone", this.txtPhone.Text, this.path);
                            RWIniHelper.WriteValue("LoginFormPro", "Password", "", this.path);
                            RWIniHelper.WriteValue("LoginFormPro", "Chk_Jzmm", "0", this.path);
                            RWIniHelper.WriteValue("LoginFormPro", "UserGuid", this.aes.AESEncrypt(gUser.UserGuid, false), this.path);
                            RWIniHelper.WriteValue("UserInfo", "UserInfo", "", this.path);
                        }
                        bool isUseCacheInfo = BasicDB.Instance.IsUseCacheInfo;
                        if (isUseCacheInfo)
                        {
                            CacheUserHelper.RefreshCacheUser();
                        }
                        AdvanceTBGlobalInfo.gUser.IsLogin = true;
                        AdvanceTBGlobalInfo.gUser.LoginType = "Sms";
                        this.ThreadClose();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("网络状态：" + ex.Message.ToString());
                    MsgBox.ShowInformation("请检查您的网络是否正常");
                    this.btnLogin.Enabled = true;
                    this.btnLogin.Text = "欢迎光临";
                }
            }
        }

        /// <summary>
        /// Opens the register URL with the shell, and only when it is not empty.
        /// </summary>
        private void LinkToRegister_Click(object sender, EventArgs e)
        {
            string t_Login_RegisterUrl = this.TBContext.BasicDB.T_Login_RegisterUrl;
            bool flag = t_Login_RegisterUrl == string.Empty;
            if (!flag)
            {
                Process.Start(t_Login_RegisterUrl);
            }
        }

        /// <summary>
        /// Disables itself first so it fires only once. A saved remember flag locks both check
        /// boxes, ticks the agreement on the user's behalf and starts the automatic login.
        /// </summary>
        private void loginFomrShowTime_Tick(object sender, EventArgs e)
        {
            this.loginFomrShowTime.Enabled = false;
            List<BasicDB.ProLoginType> advancedLoginType = this.TBContext.BasicDB.GetAdvancedLoginType();
            bool flag = advancedLoginType.Contains(BasicDB.ProLoginType.QRCode) || advancedLoginType.Contains(BasicDB.ProLoginType.ProQRCode);
            if (flag)
            {
                this.InitQR();
            }
            bool flag2 = advancedLoginType.Contains(BasicDB.ProLoginType.Sms) || advancedLoginType.Contains(BasicDB.ProLoginType.Password);
            if (flag2)
            {
                bool @checked = this.Chk_Jzmm.Checked;
                if (@checked)
                {
                    this.Chk_Jzmm.Enabled = false;
                    this.chkRead.Checked = true;
                    this.chkRead.Enabled = false;
                    this.ThreadPwdLogin();
                }
            }
        }

        /// <summary>
        /// Shows the busy text, then runs DoAutoLogin on its own STA thread so its network calls do
        /// not block the UI thread.
        /// </summary>
        private void ThreadPwdLogin()
        {
            this.btnLogin.Text = "正在登录...";
            Thread thread = new Thread(new ThreadStart(this.DoAutoLogin));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Tries the cached user first, then the UserInfo saved in the ini file. It refreshes the
        /// user from the server and accepts the login only if the stored password still matches
        /// and, when required, the account is not logged in elsewhere.
        /// </summary>
        protected void DoAutoLogin()
        {
            bool flag = BasicDB.Instance.IsUseCacheInfo && CacheUserHelper.GetCacheUserInfo();
            if (flag)
            {
                TBTool_User gUser = AdvanceTBGlobalInfo.gUser;
                gUser.CAOrUserLog = "USER";
                gUser.LoginType = "CacheUser";
                this.ThreadClose();
            }
            else
            {
                string text = RWIniHelper.ReadAllValue("UserInfo", "UserInfo", this.path);
                // With no saved user info, the form is put back into manual mode: button enabled,
                // remember box unlocked and password cleared.
                bool flag2 = text == "";
                if (flag2)
                {
                    this.btnLogin.Enabled = true;
                    this.btnLogin.Text = "欢迎光临";
                    this.Chk_Jzmm.Enabled = true;
                    this.txtPwd.Text = "";
                    this.txtPwd.Focus();
                }
                else
                {
                    // The saved JSON must contain the keys "UserGuid", "phone" and "password".
                    // Dictionary lookups are case-sensitive, and a missing key throws.
                    Dictionary<string, string> dictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(text);
                    string text2 = dictionary["UserGuid"];
                    string text3 = dictionary["phone"];
                    string text4 = dictionary["password"];
                    try
                    {
                        this.btnLogin.Enabled = false;
                        this.btnLogin.Text = "正在登录...";
                        string Status = "";
                        bool flag3 = !ProLoginHelper.GetUserDetail(text2, text3, "", ref Status);
                        if (flag3)
                        {
                            MsgBox.ShowInformation(Status);
                            this.Chk_Jzmm.Enabled = true;
                            this.btnLogin.Enabled = true;
                            this.txtPwd.Text = "";
                            this.btnLogin.Text = "欢迎光临";
                        }
                        else
                        {
                            // GetUserDetail has refreshed gUser, so a different password means it
                            // was changed on the server. gUser is then reset to a logged-out user
                            // and the phone number is kept for manual entry.
                            bool flag4 = AdvanceTBGlobalInfo.gUser.Password != text4;
                            if (flag4)
                            {
                                MsgBox.ShowInformation("免密登录失败，您账号的密码已经被修改，请使用新密码登录！");
                                this.txtUser.Text = AdvanceTBGlobalInfo.gUser.Phone;
                                AdvanceTBGlobalInfo.gUser = new TBTool_User
                                {
                                    IsLogin = false,
                                    IsVip = false
                                };
                                this.btnLogin.Enabled = true;
                                this.txtPwd.Text = "";
                                this.btnLogin.Text = "欢迎光临";
                            }
                            else
                            {
                                bool needCheckLogin = BasicDB.Instance.NeedCheckLogin;
                                if (needCheckLogin)
                                {
                                    string text5 = "";
                                    string text6 = "";
                                    ProLoginHelper.CheckLoginStatus(text2, ref text5, ref text6);
                                    // When NeedCheckLogin is set, a first out value of "1" from
                                    // CheckLoginStatus rejects the automatic login with the
                                    // "logged in on another computer" message and resets gUser.
                                    bool flag5 = text5 == "1";
                                    if (flag5)
                                    {
                                        this.txtUser.Text = AdvanceTBGlobalInfo.gUser.Phone;
                                        AdvanceTBGlobalInfo.gUser = new TBTool_User
                                        {
                                            IsLogin = false,
                                            IsVip = false
                                        };
                                        this.btnLogin.Enabled = true;
                                        this.txtPwd.Text = "";
                                        this.btnLogin.Text = "欢迎光临";
                                        MsgBox.ShowInformation("您的账户已在其他电脑登录，请使用账户密码登录");
                                        return;
                                    }
                                }
                                TBTool_User gUser2 = AdvanceTBGlobalInfo.gUser;
                                gUser2.CAOrUserLog = "USER";
                                gUser2.LoginType = "IniUser";
                                AdvanceTBGlobalInfo.gUser.IsLogin = true;
                                this.ThreadClose();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error("网络状态：" + ex.Message.ToString());
                        MsgBox.ShowInformation("请检查您的网络是否正常");
                        this.btnLogin.Enabled = true;
                        this.btnLogin.Text = "欢迎光临";
                    }
                }
            }
        }

        /// <summary>
        /// Disables itself so it fires once. It then runs ReadCA on a background STA thread, which
        /// does not keep the process alive.
        /// </summary>
        private void TimerCA_Tick(object sender, EventArgs e)
        {
            this.timerCA.Enabled = false;
            this.btnCALogin.Text = "正在进行身份认证，请稍候......";
            this.btnCALogin.Enabled = false;

            Thread thread = new Thread(new ThreadStart(this.ReadCA));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Automatic CA login. It is skipped when the CA mode is already marked T, and it treats an
        /// empty serial as no certificate. On success it hides the mask layer and sets
        /// DialogResult.OK, so like DoCALogin it bypasses CloseLogin.
        /// </summary>
        private void ReadCA()
        {
            bool flag = this.TBContext != null;
            if (flag)
            {
                bool flag2 = this.TBContext.IsSelectedEntity != BasicDB.CAModeSelected.T;
                if (flag2)
                {
                    this.TBContext.IsSelectedEntity = BasicDB.CAModeSelected.F;
                    this.CertSN = this.TBContext.CAContext.GetCertSN();
                    this.CertUnitName = this.TBContext.CAContext.GetCertUnitName();
                    bool flag3 = !string.IsNullOrEmpty(this.CertSN);
                    if (flag3)
                    {
                        bool flag4 = !SystemHelper.NetWorkStatus();
                        if (flag4)
                        {
                            Log.Error("网络状态：" + SystemHelper.NetWorkStatus().ToString());
                            MsgBox.ShowInformation("请检查您的网络是否正常或代理设置是否正确");
                            this.btnCALogin.Text = "CA认证登录";
                        }
                        else
                        {
                            try
                            {
                                bool flag5 = false;
                                string Status = "";
                                bool flag6 = this.TBContext.LoginManage.IsHLJCA();
                                if (flag6)
                                {
                                    Service_CALogin service_CALogin = new Service_CALogin();
                                    flag5 = !service_CALogin.CALogin(this.CertSN, ref Status);
                                    if (flag5)
                                    {
                                        Log.Error("基础CA(" + this.CertSN + ")登录异常（非网络因素）" + Status);
                                        MsgBox.ShowInformation("CA认证登录失败：" + Status);
                                        this.btnCALogin.Text = "CA认证登录";
                                        this.btnCALogin.Enabled = true;
                                        return;
                                    }
                                }
                                else
                                {
                                    bool flag7 = !this.TBContext.LoginManage.IsHLJCA();
                                    if (flag7)
                                    {
                                        flag5 = !ProLoginHelper.CALogin(this.CertSN, this.CertUnitName, "", ref Status);
                                        if (flag5)
                                        {
                                            Log.Error("创新CA(" + this.CertSN + ")登录异常（非网络因素）" + Status);
                                            MsgBox.ShowInformation("CA认证登录失败：" + Status);
                                            this.btnCALogin.Text = "CA认证登录";
                                            this.btnCALogin.Enabled = true;
                                            return;
                                        }
                                    }
                                }
                                Thread.Sleep(500);
                                this.btnCALogin.Text = "欢迎光临";
                                this.btnCALogin.Enabled = false;
                                this.btnCALogin.BackColor = Color.Gray;
                                this.btnCALogin.Borders.AllColor = Color.Gray;
                                AdvanceTBGlobalInfo.gUser.LoginType = "CA";
                                AdvanceTBGlobalInfo.gUser.CertDogNum = this.CertSN;
                                Thread.Sleep(500);
                                this.frmHomeBase.HideMaskLayer();
                                base.DialogResult = DialogResult.OK;
                            }
                            catch (Exception ex)
                            {
                                Log.Error("网络状态：" + ex.Message.ToString());
                                this.btnCALogin.Text = "CA认证登录";
                                this.btnCALogin.Enabled = true;
                                MsgBox.ShowInformation("请检查您的网络是否正常或代理设置是否正确");
                            }
                        }
                    }
                    else
                    {
                        this.btnCALogin.Text = "CA认证登录";
                    }
                }
            }
            // Reached on every path that does not return early, including success, so the button
            // always ends up enabled.
            this.btnCALogin.Enabled = true;
        }

        /// <summary>
        /// Resets CAContext.IsCAInit to 0, marshalling to the UI thread first when needed.
        /// </summary>
        private void ReLoadCA()
        {
            bool invokeRequired = base.InvokeRequired;
            if (invokeRequired)
            {
                Invoke(new MethodInvoker(() => this.ReLoadCA()));
            }
            else
            {
                this.TBContext.CAContext.IsCAInit = 0;
            }
        }

        /// <summary>
        /// Opens the user-agreement URL if one is configured. LinkBottom2 and LinkPwd follow the
        /// same pattern for the privacy and forgot-password URLs.
        /// </summary>
        private void LinkBottom1_Click(object sender, EventArgs e)
        {
            string t_Login_AgreementUrl = this.TBContext.BasicDB.T_Login_AgreementUrl;
            bool flag = t_Login_AgreementUrl == string.Empty;
            if (!flag)
            {
                Process.Start(t_Login_AgreementUrl);
            }
        }

        private void LinkBottom2_Click(object sender, EventArgs e)
        {
            string t_Login_SecretUrl = this.TBContext.BasicDB.T_Login_SecretUrl;
            bool flag = t_Login_SecretUrl == string.Empty;
            if (!flag)
            {
                Process.Start(t_Login_SecretUrl);
            }
        }

        private void LinkPwd_Click(object sender, EventArgs e)
        {
            string t_Login_ForgetPwdUrl = this.TBContext.BasicDB.T_Login_ForgetPwdUrl;
            bool flag = t_Login_ForgetPwdUrl == string.Empty;
            if (!flag)
            {
                Process.Start(t_Login_ForgetPwdUrl);
            }
        }

        /// <summary>
        /// Rebuilds the whole layout, so the network check is repeated after the connection
        /// returns.
        /// </summary>
        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            this.ReSetContent();
        }

        /// <summary>
        /// Closes without setting a DialogResult, so a modal caller gets Cancel.
        /// </summary>
        private void PicClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Runs CloseLogin from a new STA thread, which marshals back through Invoke. The close
        /// therefore happens after the current handler or thread finishes its own work.
        /// </summary>
        private void ThreadClose()
        {
            Thread thread = new Thread(new ThreadStart(this.CloseLogin));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Final step for the QR, password, SMS and automatic logins. An unbound company opens
        /// frmBindCompany; if it is still unbound afterwards, the user is logged out on the server
        /// and the remember flag is cleared. Logged-in users then get their login time recorded
        /// before the form closes.
        /// </summary>
        private void CloseLogin()
        {
            bool flag = this == null;
            if (!flag)
            {
                bool invokeRequired = base.InvokeRequired;
                if (invokeRequired)
                {
                    CloseLoginDelegate method = new CloseLoginDelegate(this.CloseLogin);
                    base.Invoke(method, new object[0]);
                }
                else
                {
                    bool flag2 = this.TBContext.BasicDB.IsCheckCompanyNameBind && AdvanceTBGlobalInfo.gUser.IsLogin && !AdvanceTBGlobalInfo.gUser.BQCompanyConfirm && string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.BQCompanyName);
                    if (flag2)
                    {
                        frmBindCompany extType = this.TBContext.GetExtType<frmBindCompany>(null);
                        extType.TBContext = this.TBContext;
                        extType.ShowDialog(this);
                        bool flag3 = AdvanceTBGlobalInfo.gUser.IsLogin && !AdvanceTBGlobalInfo.gUser.BQCompanyConfirm && string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.BQCompanyName);
                        if (flag3)
                        {
                            string userGuid = AdvanceTBGlobalInfo.gUser.UserGuid;
                            string empty = string.Empty;
                            ProLoginHelper.UserLogout(userGuid, ref empty);
                            bool @checked = this.Chk_Jzmm.Checked;
                            if (@checked)
                            {
                                // Clears the remember flag and the saved UserInfo, so the next
                                // start does not log in automatically without binding a company.
                                RWIniHelper.WriteValue("LoginFormPro", "Chk_Jzmm", "0", this.path);
                                RWIniHelper.WriteValue("UserInfo", "UserInfo", "", this.path);
                            }
                        }
                    }
                    bool isLogin = AdvanceTBGlobalInfo.gUser.IsLogin;
                    if (isLogin)
                    {
                        string empty2 = "";
                        string empty3 = "";
                        ProLoginHelper.RecordUserLoginTime(AdvanceTBGlobalInfo.gUser.UserGuid, ref empty2, ref empty3);
                    }
                    // Closes with Close rather than DialogResult.OK, so these routes report
                    // success through gUser.IsLogin, unlike the CA routes.
                    base.Close();
                }
            }
        }

        /// <summary>
        /// Stops both QR timers so no status poll runs after closing, and releases the owner's mask
        /// layer that ReSetContent showed.
        /// </summary>
        private void frmLoginBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.picTime.Enabled = false;
            this.refreshTimer.Enabled = false;
            this.frmHomeBase.HideMaskLayer();
        }

        /// <summary>
        /// Switching to the password tab also shows the forgot-password and register links, and
        /// hides the hint for the other login types.
        /// </summary>
        private void TabPwd1_Click(object sender, EventArgs e)
        {
            this.pnlSms.Visible = false;
            this.pnlPwd.Visible = true;
            this.linkPwd.Visible = true;
            this.lblRegister.Visible = true;
            this.linkToRegister.Visible = true;
            this.lbltoLogin.Visible = false;
        }

        /// <summary>
        /// The reverse of TabPwd1_Click. BtnLogin_Click relies on pnlSms.Visible to choose the
        /// route.
        /// </summary>
        private void TabSms_Click(object sender, EventArgs e)
        {
            this.pnlSms.Visible = true;
            this.pnlPwd.Visible = false;
            this.linkPwd.Visible = false;
            this.lblRegister.Visible = false;
            this.linkToRegister.Visible = false;
            this.lbltoLogin.Visible = true;
        }

        /// <summary>
        /// Swaps the login panel for the QR panel and starts a fresh QR code.
        /// </summary>
        private void PicToQR_Click(object sender, EventArgs e)
        {
            this.pnlLogin.Visible = false;
            this.pnlQRCodeLogin.Visible = true;
            this.InitQR();
        }

        /// <summary>
        /// Swaps back to the login panel and stops QR refresh and polling, so no hidden code keeps
        /// being polled.
        /// </summary>
        private void PicToPwd_Click(object sender, EventArgs e)
        {
            this.pnlLogin.Visible = true;
            this.pnlQRCodeLogin.Visible = false;
            this.refreshTimer.Enabled = false;
            this.picTime.Enabled = false;
        }

        /// <summary>
        /// Each focus handler pair swaps the field icon and sets the border to the blue highlight
        /// on focus, then restores the plain icon and grey border on leave.
        /// </summary>
        private void baseUser_GotFocus(object sender, EventArgs e)
        {
            this.picUser.Image = Resources.mUserHover;
            this.baseUser.Borders.AllColor = Color.FromArgb(72, 128, 255);
        }

        private void baseUser_LostFocus(object sender, EventArgs e)
        {
            this.picUser.Image = Resources.mUser;
            this.baseUser.Borders.AllColor = Color.FromArgb(220, 223, 226);
        }

        private void basePwd_GotFocus(object sender, EventArgs e)
        {
            this.picPwd.Image = Resources.mPwdHover;
            this.basePwd.Borders.AllColor = Color.FromArgb(72, 128, 255);
        }

        private void basePwd_LostFocus(object sender, EventArgs e)
        {
            this.picPwd.Image = Resources.mPwd;
            this.basePwd.Borders.AllColor = Color.FromArgb(220, 223, 226);
        }

        private void basePhone_GotFocus(object sender, EventArgs e)
        {
            this.picPhone.Image = Resources.mPhoneHover;
            this.basePhone.Borders.AllColor = Color.FromArgb(72, 128, 255);
        }

        private void basePhone_LostFocus(object sender, EventArgs e)
        {
            this.picPhone.Image = Resources.mPhone;
            this.basePhone.Borders.AllColor = Color.FromArgb(220, 223, 226);
        }

        private void baseSms_GotFocus(object sender, EventArgs e)
        {
            this.picSms.Image = Resources.mSmsHover;
            this.baseSms.Borders.AllColor = Color.FromArgb(72, 128, 255);
        }

        private void baseSms_LostFocus(object sender, EventArgs e)
        {
            this.picSms.Image = Resources.mSms;
            this.baseSms.Borders.AllColor = Color.FromArgb(220, 223, 226);
        }

        private void SetDefaultView()
        {
            this.pnlQRCodeLogin.Visible = false;
            this.pnlLogin.Visible = false;
            this.pnlCA.Visible = false;
        }

        /// <summary>
        /// The same Phone key fills both the account and phone boxes, and the stored password is
        /// restored as written. A saved flag of "1" ticks Chk_Jzmm, which loginFomrShowTime_Tick
        /// later treats as the trigger for the automatic login.
        /// </summary>
        private void SetUserPasswordView()
        {
            this.txtUser.Text = RWIniHelper.ReadValue("LoginFormPro", "Phone", this.path);
            string text = RWIniHelper.ReadValue("LoginFormPro", "Password", this.path);
            this.txtPwd.Text = text;
            this.txtPhone.Text = RWIniHelper.ReadValue("LoginFormPro", "Phone", this.path);
            bool flag = RWIniHelper.ReadValue("LoginFormPro", "Chk_Jzmm", this.path) == "1";
            if (flag)
            {
                this.Chk_Jzmm.Checked = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            bool flag = disposing && this.components != null;
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. The QR panel (244 px) docks left; the CA panel (341 px) and the
        /// login panel (400 px) dock right; their widths sum to the starting client width of 985.
        /// It also sets the SMS and CA timer intervals and wires every event handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmLoginBase));
            this.dSkinToolTip1 = new DSkinToolTip(this.components);
            this.LinkBZT = new ContentLabel();
            this.mainPanel = new DSkinPanel();
            this.pnlContent = new DSkinPanel();
            this.pnlCA = new DSkinPanel();
            this.lblTipCA = new ContentLabel();
            this.picClose_CA = new DSkinPictureBox();
            this.picCA = new DSkinPictureBox();
            this.btnCALogin = new BlueButton();
            this.lineCA = new DSkinLabel();
            this.tabCA = new DSkinLabel();
            this.pnlLogin = new DSkinPanel();
            this.picClose = new DSkinPictureBox();
            this.Chk_Jzmm = new DSkinCheckBox();
            this.pnlSms = new DSkinPanel();
            this.linkGetSms = new BlueLinkLabel();
            this.txtSms = new DSkinTextBox();
            this.picSms = new DSkinPictureBox();
            this.baseSms = new DSkinBaseControl();
            this.txtPhone = new DSkinTextBox();
            this.picPhone = new DSkinPictureBox();
            this.basePhone = new DSkinBaseControl();
            this.tabPwd1 = new DSkinLabel();
            this.tabSms1 = new DSkinLabel();
            this.LineSms = new DSkinLabel();
            this.pnlPwd = new DSkinPanel();
            this.txtPwd = new DSkinTextBox();
            this.picPwd = new DSkinPictureBox();
            this.basePwd = new DSkinBaseControl();
            this.txtUser = new DSkinTextBox();
            this.picUser = new DSkinPictureBox();
            this.baseUser = new DSkinBaseControl();
            this.tabPwd = new DSkinLabel();
            this.tabSms = new DSkinLabel();
            this.LinePwd = new DSkinLabel();
            this.linkToRegister = new BlueLinkLabel();
            this.iconWX = new DSkinIcon();
            this.btnLogin = new BlueButton();
            this.lblWX = new ContentLabel();
            this.lbltoLogin = new ContentLabel();
            this.lblRegister = new ContentLabel();
            this.linkPwd = new ContentLabel();
            this.pnlBottom = new DSkinPanel();
            this.chkRead = new DSkinCheckBox();
            this.linkBottom1 = new BlueLinkLabel();
            this.linkBottom2 = new BlueLinkLabel();
            this.lblBottom2 = new ContentLabel();
            this.pnlQRCodeLogin = new DSkinPanel();
            this.lblTipQR = new ContentLabel();
            this.dSkinPanel1 = new DSkinPanel();
            this.picQR = new DSkinPictureBox();
            this.picClose_QR = new DSkinPictureBox();
            this.lblBottom3 = new ContentLabel();
            this.tabQR = new DSkinLabel();
            this.pnlNoNet = new NoNetControl();
            this.loginFomrShowTime = new System.Windows.Forms.Timer(this.components);
            this.timerSms = new System.Windows.Forms.Timer(this.components);
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.picTime = new System.Windows.Forms.Timer(this.components);
            this.timerCA = new System.Windows.Forms.Timer(this.components);
            this.pnlContent.SuspendLayout();
            this.pnlCA.SuspendLayout();
            this.pnlLogin.SuspendLayout();
            this.pnlSms.SuspendLayout();
            this.pnlPwd.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlQRCodeLogin.SuspendLayout();
            this.dSkinPanel1.SuspendLayout();
            base.SuspendLayout();
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.ImageSize = new Size(24, 24);
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.LinkBZT.AutoEllipsis = true;
            this.LinkBZT.AutoSize = false;
            this.LinkBZT.Cursor = Cursors.Hand;
            this.LinkBZT.EffectColor = Color.FromArgb(4, 238, 248);
            this.LinkBZT.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.LinkBZT.ForeColor = Color.FromArgb(4, 238, 248);
            this.LinkBZT.Location = new Point(60, 295);
            this.LinkBZT.Margin = new Padding(0);
            this.LinkBZT.Name = "LinkBZT";
            this.LinkBZT.Size = new Size(77, 21);
            this.LinkBZT.SudokuPartitionWidth = new Padding(0);
            this.LinkBZT.TabIndex = 15;
            this.LinkBZT.Text = "浏览器机构通";
            this.LinkBZT.TextAlign = ContentAlignment.MiddleCenter;
            this.LinkBZT.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.SetToolTip(this.LinkBZT, "若未下载请点此处下载浏览器机构通");
            this.LinkBZT.Click += new EventHandler(this.LinkBZT_Click);
            this.mainPanel.AllowDrop = true;
            this.mainPanel.BackColor = Color.Transparent;
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Location = new Point(0, 0);
            this.mainPanel.Name = "_mainPanel";
            this.mainPanel.RightBottom = (Image)resources.GetObject("_mainPanel.RightBottom");
            this.mainPanel.Size = new Size(985, 380);
            this.mainPanel.TabIndex = 71;
            this.mainPanel.Text = "dSkinPanel1";

            this.pnlContent.BackColor = Color.Transparent;
            this.pnlContent.Controls.Add(this.pnlCA);
            this.pnlContent.Controls.Add(this.pnlLogin);
            this.pnlContent.Controls.Add(this.pnlQRCodeLogin);
            this.pnlContent.Controls.Add(this.pnlNoNet);
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.DuiBackgroundRender.BorderColor = Color.Transparent;
            this.pnlContent.DuiBackgroundRender.Radius = 10;
            this.pnlContent.DuiBackgroundRender.RenderBorders = true;
            this.pnlContent.Location = new Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.RightBottom = (Image)resources.GetObject("pnlContent.RightBottom");
            this.pnlContent.Size = new Size(985, 380);
            this.pnlContent.TabIndex = 71;

            this.pnlCA.BackColor = Color.White;
            this.pnlCA.Controls.Add(this.lblTipCA);
            this.pnlCA.Controls.Add(this.picClose_CA);
            this.pnlCA.Controls.Add(this.picCA);
            this.pnlCA.Controls.Add(this.btnCALogin);
            this.pnlCA.Controls.Add(this.lineCA);
            this.pnlCA.Controls.Add(this.tabCA);
            this.pnlCA.Dock = DockStyle.Right;
            this.pnlCA.Location = new Point(244, 0);
            this.pnlCA.Name = "pnlCA";
            this.pnlCA.RightBottom = (Image)resources.GetObject("pnlCA.RightBottom");
            this.pnlCA.Size = new Size(341, 380);
            this.pnlCA.TabIndex = 99;
            this.pnlCA.Text = "dSkinPanel1";

            this.lblTipCA.AutoEllipsis = true;
            this.lblTipCA.AutoSize = false;
            this.lblTipCA.EffectColor = Color.White;
            this.lblTipCA.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblTipCA.ForeColor = Color.FromArgb(102, 102, 102);
            this.lblTipCA.Location = new Point(36, 337);
            this.lblTipCA.Margin = new Padding(0);
            this.lblTipCA.Name = "lblTipCA";
            this.lblTipCA.Size = new Size(276, 21);
            this.lblTipCA.TabIndex = 15;
            this.lblTipCA.Text = "请确保数字证书客户端软件已安装并可正常使用，以使用数字证书功能。";
            this.lblTipCA.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTipCA.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            this.picClose_CA.Anchor = AnchorStyles.None;
            this.picClose_CA.Cursor = Cursors.Hand;
            this.picClose_CA.Image = TorveRex.Bizlogic.Properties.Resources.close;
            this.picClose_CA.Images = new Image[]
            {
                TorveRex.Bizlogic.Properties.Resources.close
            };
            this.picClose_CA.Location = new Point(311, 12);
            this.picClose_CA.Name = "picClose_CA";
            this.picClose_CA.Size = new Size(10, 10);
            this.picClose_CA.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picClose_CA.TabIndex = 2;
            this.picClose_CA.Text = "dSkinPictureBox1";
            this.picClose_CA.Click += new EventHandler(this.PicClose_Click);

            this.picCA.Image = Resources.CAKey;
            this.picCA.Images = new Image[]
            {
                Resources.CAKey
            };
            this.picCA.Location = new Point(36, 79);
            this.picCA.Name = "picCA";
            this.picCA.Size = new Size(276, 208);
            this.picCA.SizeMode = PictureBoxSizeMode.Zoom;
            this.picCA.TabIndex = 8;
            this.picCA.Text = "dSkinPictureBox1";

            this.btnCALogin.AutoSize = false;
            this.btnCALogin.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnCALogin.ButtonBorderWidth = 1;
            this.btnCALogin.Cursor = Cursors.Hand;
            this.btnCALogin.DialogResult = DialogResult.None;
            this.btnCALogin.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnCALogin.DuiBackgroundRender.Radius = 6;
            this.btnCALogin.DuiBackgroundRender.RenderBorders = true;
            this.btnCALogin.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCALogin.ForeColor = Color.White;
            this.btnCALogin.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnCALogin.HoverImage = null;
            this.btnCALogin.Location = new Point(36, 290);
            this.btnCALogin.Margin = new Padding(0);
            this.btnCALogin.Name = "btnCALogin";
            this.btnCALogin.NormalImage = null;
            this.btnCALogin.PressColor = Color.FromArgb(72, 128, 255);
            this.btnCALogin.PressedImage = null;
            this.btnCALogin.Radius = 4;
            this.btnCALogin.ShowButtonBorder = true;
            this.btnCALogin.Size = new Size(276, 32);
            this.btnCALogin.TabIndex = 7;
            this.btnCALogin.Text = "正在判断 CA认证登录...";
            this.btnCALogin.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCALogin.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnCALogin.TextPadding = 0;
            this.btnCALogin.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCALogin.MouseClick += new MouseEventHandler(this.BtnCALogin_Click);

            this.lineCA.BackColor = Color.FromArgb(72, 128, 255);
            this.lineCA.Location = new Point(151, 74);
            this.lineCA.Name = "lineCA";
            this.lineCA.Size = new Size(30, 2);
            this.lineCA.TabIndex = 6;

            this.tabCA.Font = new Font("微软雅黑", 18f, FontStyle.Bold, GraphicsUnit.Pixel, 134);
            this.tabCA.ForeColor = Color.FromArgb(72, 128, 255);
            this.tabCA.Location = new Point(132, 46);
            this.tabCA.Name = "tabCA";
            this.tabCA.Size = new Size(70, 27);
            this.tabCA.TabIndex = 5;
            this.tabCA.Text = "CA认证";

            this.pnlLogin.BackColor = Color.White;
            this.pnlLogin.Controls.Add(this.picClose);
            this.pnlLogin.Controls.Add(this.Chk_Jzmm);
            this.pnlLogin.Controls.Add(this.pnlSms);
            this.pnlLogin.Controls.Add(this.pnlPwd);
            this.pnlLogin.Controls.Add(this.linkToRegister);
            this.pnlLogin.Controls.Add(this.iconWX);
            this.pnlLogin.Controls.Add(this.btnLogin);
            this.pnlLogin.Controls.Add(this.lblWX);
            this.pnlLogin.Controls.Add(this.lbltoLogin);
            this.pnlLogin.Controls.Add(this.lblRegister);
            this.pnlLogin.Controls.Add(this.linkPwd);
            this.pnlLogin.Controls.Add(this.pnlBottom);
            this.pnlLogin.Dock = DockStyle.Right;
            this.pnlLogin.DuiBackgroundRender.BorderColor = Color.White;
            this.pnlLogin.DuiBackgroundRender.RenderBorders = true;
            this.pnlLogin.Location = new Point(585, 0);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.RightBottom = (Image)resources.GetObject("pnlLogin.RightBottom");
            this.pnlLogin.Size = new Size(400, 380);
            this.pnlLogin.TabIndex = 2;
            this.pnlLogin.Text = "dSkinPanel1";

            this.picClose.Anchor = AnchorStyles.None;
            this.picClose.Cursor = Cursors.Hand;
            this.picClose.Image = TorveRex.Bizlogic.Properties.Resources.close;
            this.picClose.Images = new Image[]
            {
                TorveRex.Bizlogic.Properties.Resources.close
            };
            this.picClose.Location = new Point(378, 12);
            this.picClose.Name = "picClose";
            this.picClose.Size = new Size(10, 10);
            this.picClose.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picClose.TabIndex = 2;
            this.picClose.Text = "dSkinPictureBox1";
            this.picClose.Click += new EventHandler(this.PicClose_Click);

            this.Chk_Jzmm.CheckAlign = ContentAlignment.MiddleLeft;
            this.Chk_Jzmm.Checked = false;
            this.Chk_Jzmm.CheckFlagColor = Color.White;
            this.Chk_Jzmm.CheckFlagColorDisabled = Color.Gray;
            this.Chk_Jzmm.CheckRectBackColorDisabled = Color.White;
            this.Chk_Jzmm.CheckRectBackColorHighLight = Color.Empty;
            this.Chk_Jzmm.CheckRectBackColorNormal = Color.Empty;
            this.Chk_Jzmm.CheckRectBackColorPressed = Color.Empty;
            this.Chk_Jzmm.CheckRectColor = Color.Silver;
            this.Chk_Jzmm.CheckRectColorDisabled = Color.Gray;
            this.Chk_Jzmm.CheckRectWidth = 14;
            this.Chk_Jzmm.CheckState = CheckState.Unchecked;
            this.Chk_Jzmm.Cursor = Cursors.Hand;
            this.Chk_Jzmm.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Chk_Jzmm.ForeColor = Color.FromArgb(102, 102, 102);
            this.Chk_Jzmm.InnerPaddingWidth = 2;
            this.Chk_Jzmm.InnerRectInflate = 3;
            this.Chk_Jzmm.Location = new Point(55, 225);
            this.Chk_Jzmm.Name = "Chk_Jzmm";
            this.Chk_Jzmm.Size = new Size(84, 24);
            this.Chk_Jzmm.SpaceBetweenCheckMarkAndText = 3;
            this.Chk_Jzmm.TabIndex = 96;
            this.Chk_Jzmm.Text = "记住密码";
            this.Chk_Jzmm.TextColorDisabled = Color.Gray;
            this.Chk_Jzmm.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.Chk_Jzmm.CheckedChanged += new EventHandler(this.Chk_Jzmm_CheckedChanged);

            this.pnlSms.BackColor = Color.Transparent;
            this.pnlSms.Controls.Add(this.linkGetSms);
            this.pnlSms.Controls.Add(this.txtSms);
            this.pnlSms.Controls.Add(this.picSms);
            this.pnlSms.Controls.Add(this.baseSms);
            this.pnlSms.Controls.Add(this.txtPhone);
            this.pnlSms.Controls.Add(this.picPhone);
            this.pnlSms.Controls.Add(this.basePhone);
            this.pnlSms.Controls.Add(this.tabPwd1);
            this.pnlSms.Controls.Add(this.tabSms1);
            this.pnlSms.Controls.Add(this.LineSms);
            this.pnlSms.Location = new Point(41, 42);
            this.pnlSms.Name = "pnlSms";
            this.pnlSms.RightBottom = (Image)resources.GetObject("pnlSms.RightBottom");
            this.pnlSms.Size = new Size(312, 170);
            this.pnlSms.TabIndex = 97;
            this.pnlSms.Text = "dSkinPanel1";

            this.linkGetSms.AutoSize = false;
            this.linkGetSms.Cursor = Cursors.Hand;
            this.linkGetSms.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.linkGetSms.ForeColor = Color.FromArgb(46, 108, 249);
            this.linkGetSms.Location = new Point(194, 133);
            this.linkGetSms.Margin = new Padding(0);
            this.linkGetSms.Name = "linkGetSms";
            this.linkGetSms.Size = new Size(92, 21);
            this.linkGetSms.TabIndex = 67;
            this.linkGetSms.Text = "获取";
            this.linkGetSms.TextAlign = ContentAlignment.MiddleRight;
            this.linkGetSms.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkGetSms.Click += new EventHandler(this.LinkGetSms_Click);

            this.txtSms.BitmapCache = false;
            this.txtSms.BorderColor = Color.Transparent;
            this.txtSms.BorderStyle = BorderStyle.None;
            this.txtSms.FocusedBorderColor = Color.Transparent;
            this.txtSms.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtSms.ForeColor = Color.Gray;
            this.txtSms.HoverBorderColor = Color.Transparent;
            this.txtSms.Location = new Point(59, 133);
            this.txtSms.Name = "txtSms";
            this.txtSms.Size = new Size(132, 19);
            this.txtSms.TabIndex = 66;
            this.txtSms.TransparencyKey = Color.Empty;
            this.txtSms.WaterColor = Color.FromArgb(214, 214, 214);
            this.txtSms.WaterFont = new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtSms.WaterText = "输入短信验证码";
            this.txtSms.WaterTextOffset = new Point(0, 0);
            this.txtSms.GotFocus += new EventHandler(this.baseSms_GotFocus);
            this.txtSms.LostFocus += new EventHandler(this.baseSms_LostFocus);

            this.picSms.BackColor = Color.White;
            this.picSms.Image = Resources.mSms;
            this.picSms.Images = new Image[]
            {
                Resources.mSms
            };
            this.picSms.Location = new Point(30, 135);
            this.picSms.Name = "picSms";
            this.picSms.Size = new Size(16, 16);
            this.picSms.SizeMode = PictureBoxSizeMode.Zoom;
            this.picSms.TabIndex = 65;
            this.picSms.Text = "dSkinPictureBox2";

            this.baseSms.BackColor = Color.White;
            this.baseSms.Borders.AllColor = Color.FromArgb(220, 223, 226);
            this.baseSms.Borders.BottomColor = Color.FromArgb(220, 223, 226);
            this.baseSms.Borders.LeftColor = Color.FromArgb(220, 223, 226);
            this.baseSms.Borders.RightColor = Color.FromArgb(220, 223, 226);
            this.baseSms.Borders.TopColor = Color.FromArgb(220, 223, 226);
            this.baseSms.DuiBackgroundRender.Radius = 3;
            this.baseSms.Location = new Point(14, 124);
            this.baseSms.Name = "baseSms";
            this.baseSms.Size = new Size(281, 38);
            this.baseSms.TabIndex = 64;
            this.baseSms.Text = "dSkinBaseControl5";

            this.txtPhone.BitmapCache = false;
            this.txtPhone.BorderColor = Color.Transparent;
            this.txtPhone.BorderStyle = BorderStyle.None;
            this.txtPhone.FocusedBorderColor = Color.Transparent;
            this.txtPhone.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtPhone.ForeColor = Color.Gray;
            this.txtPhone.HoverBorderColor = Color.Transparent;
            this.txtPhone.Location = new Point(59, 75);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new Size(222, 19);
            this.txtPhone.TabIndex = 58;
            this.txtPhone.TransparencyKey = Color.Empty;
            this.txtPhone.WaterColor = Color.FromArgb(214, 214, 214);
            this.txtPhone.WaterFont = new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtPhone.WaterText = "输入手机号码";
            this.txtPhone.WaterTextOffset = new Point(0, 0);
            this.txtPhone.GotFocus += new EventHandler(this.basePhone_GotFocus);
            this.txtPhone.LostFocus += new EventHandler(this.basePhone_LostFocus);

            this.picPhone.BackColor = Color.White;
            this.picPhone.Image = Resources.mPhone;
            this.picPhone.Images = new Image[]
            {
                Resources.mPhone
            };
            this.picPhone.Location = new Point(30, 78);
            this.picPhone.Name = "picPhone";
            this.picPhone.Size = new Size(16, 16);
            this.picPhone.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPhone.TabIndex = 57;
            this.picPhone.Text = "dSkinPictureBox2";

            this.basePhone.BackColor = Color.White;
            this.basePhone.Borders.AllColor = Color.FromArgb(220, 223, 226);
            this.basePhone.Borders.BottomColor = Color.FromArgb(220, 223, 226);
            this.basePhone.Borders.LeftColor = Color.FromArgb(220, 223, 226);
            this.basePhone.Borders.RightColor = Color.FromArgb(220, 223, 226);
            this.basePhone.Borders.TopColor = Color.FromArgb(220, 223, 226);
            this.basePhone.DuiBackgroundRender.Radius = 3;
            this.basePhone.Location = new Point(14, 66);
            this.basePhone.Name = "basePhone";
            this.basePhone.Size = new Size(281, 38);
            this.basePhone.TabIndex = 56;
            this.basePhone.Text = "dSkinBaseControl5";

            this.tabPwd1.Cursor = Cursors.Hand;
            this.tabPwd1.Font = new Font("微软雅黑", 18f, FontStyle.Bold, GraphicsUnit.Pixel, 134);
            this.tabPwd1.ForeColor = Color.FromArgb(92, 92, 92);
            this.tabPwd1.Location = new Point(170, 3);
            this.tabPwd1.Name = "tabPwd1";
            this.tabPwd1.Size = new Size(81, 27);
            this.tabPwd1.TabIndex = 4;
            this.tabPwd1.Text = "账户密码";
            this.tabPwd1.Click += new EventHandler(this.TabPwd1_Click);

            this.tabSms1.Font = new Font("微软雅黑", 18f, FontStyle.Bold, GraphicsUnit.Pixel, 134);
            this.tabSms1.ForeColor = Color.FromArgb(72, 128, 255);
            this.tabSms1.Location = new Point(60, 3);
            this.tabSms1.Name = "tabSms1";
            this.tabSms1.Size = new Size(81, 27);
            this.tabSms1.TabIndex = 4;
            this.tabSms1.Text = "短信登录";

            this.LineSms.BackColor = Color.FromArgb(72, 128, 255);
            this.LineSms.Location = new Point(85, 32);
            this.LineSms.Name = "LineSms";
            this.LineSms.Size = new Size(30, 2);
            this.LineSms.TabIndex = 5;

            this.pnlPwd.BackColor = Color.Transparent;
            this.pnlPwd.Controls.Add(this.txtPwd);
            this.pnlPwd.Controls.Add(this.picPwd);
            this.pnlPwd.Controls.Add(this.basePwd);
            this.pnlPwd.Controls.Add(this.txtUser);
            this.pnlPwd.Controls.Add(this.picUser);
            this.pnlPwd.Controls.Add(this.baseUser);
            this.pnlPwd.Controls.Add(this.tabPwd);
            this.pnlPwd.Controls.Add(this.tabSms);
            this.pnlPwd.Controls.Add(this.LinePwd);
            this.pnlPwd.Location = new Point(41, 42);
            this.pnlPwd.Name = "pnlPwd";
            this.pnlPwd.RightBottom = (Image)resources.GetObject("pnlPwd.RightBottom");
            this.pnlPwd.Size = new Size(312, 170);
            this.pnlPwd.TabIndex = 7;
            this.pnlPwd.Text = "dSkinPanel1";
            this.pnlPwd.Visible = false;

            this.txtPwd.BitmapCache = false;
            this.txtPwd.BorderColor = Color.Transparent;
            this.txtPwd.BorderStyle = BorderStyle.None;
            this.txtPwd.FocusedBorderColor = Color.Transparent;
            this.txtPwd.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtPwd.ForeColor = Color.Gray;
            this.txtPwd.HoverBorderColor = Color.Transparent;
            this.txtPwd.Location = new Point(59, 133);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new Size(222, 19);
            this.txtPwd.TabIndex = 66;
            this.txtPwd.TransparencyKey = Color.Empty;
            this.txtPwd.WaterColor = Color.FromArgb(214, 214, 214);
            this.txtPwd.WaterFont = new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtPwd.WaterText = "请输入登录密码";
            this.txtPwd.WaterTextOffset = new Point(0, 0);
            this.txtPwd.GotFocus += new EventHandler(this.basePwd_GotFocus);
            this.txtPwd.LostFocus += new EventHandler(this.basePwd_LostFocus);

            this.picPwd.BackColor = Color.White;
            this.picPwd.Image = Resources.mPwd;
            this.picPwd.Images = new Image[]
            {
                Resources.mPwd
            };
            this.picPwd.Location = new Point(30, 135);
            this.picPwd.Name = "picPwd";
            this.picPwd.Size = new Size(16, 16);
            this.picPwd.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPwd.TabIndex = 65;
            this.picPwd.Text = "dSkinPictureBox2";

            this.basePwd.BackColor = Color.White;
            this.basePwd.Borders.AllColor = Color.FromArgb(220, 223, 226);
            this.basePwd.Borders.BottomColor = Color.FromArgb(220, 223, 226);
            this.basePwd.Borders.LeftColor = Color.FromArgb(220, 223, 226);
            this.basePwd.Borders.RightColor = Color.FromArgb(220, 223, 226);
            this.basePwd.Borders.TopColor = Color.FromArgb(220, 223, 226);
            this.basePwd.DuiBackgroundRender.Radius = 3;
            this.basePwd.Location = new Point(14, 124);
            this.basePwd.Name = "basePwd";
            this.basePwd.Size = new Size(281, 38);
            this.basePwd.TabIndex = 64;
            this.basePwd.Text = "dSkinBaseControl5";

            this.txtUser.BitmapCache = false;
            this.txtUser.BorderColor = Color.Transparent;
            this.txtUser.BorderStyle = BorderStyle.None;
            this.txtUser.FocusedBorderColor = Color.Transparent;
            this.txtUser.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtUser.ForeColor = Color.Gray;
            this.txtUser.HoverBorderColor = Color.Transparent;
            this.txtUser.Location = new Point(59, 75);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new Size(222, 19);
            this.txtUser.TabIndex = 58;
            this.txtUser.TransparencyKey = Color.Empty;
            this.txtUser.WaterColor = Color.FromArgb(214, 214, 214);
            this.txtUser.WaterFont = new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtUser.WaterText = "输入手机号或账号";
            this.txtUser.WaterTextOffset = new Point(0, 0);
            this.txtUser.GotFocus += new EventHandler(this.baseUser_GotFocus);
            this.txtUser.LostFocus += new EventHandler(this.baseUser_LostFocus);

            this.picUser.BackColor = Color.White;
            this.picUser.Image = Resources.mUser;
            this.picUser.Images = new Image[]
            {
                Resources.mUser
            };
            this.picUser.Location = new Point(30, 78);
            this.picUser.Name = "picUser";
            this.picUser.Size = new Size(16, 16);
            this.picUser.SizeMode = PictureBoxSizeMode.Zoom;
            this.picUser.TabIndex = 57;
            this.picUser.Text = "dSkinPictureBox2";

            this.baseUser.BackColor = Color.White;
            this.baseUser.Borders.AllColor = Color.FromArgb(220, 223, 226);
            this.baseUser.Borders.BottomColor = Color.FromArgb(220, 223, 226);
            this.baseUser.Borders.LeftColor = Color.FromArgb(220, 223, 226);
            this.baseUser.Borders.RightColor = Color.FromArgb(220, 223, 226);
            this.baseUser.Borders.TopColor = Color.FromArgb(220, 223, 226);
            this.baseUser.DuiBackgroundRender.Radius = 3;
            this.baseUser.Location = new Point(14, 66);
            this.baseUser.Name = "baseUser";
            this.baseUser.Size = new Size(281, 38);
            this.baseUser.TabIndex = 56;
            this.baseUser.Text = "dSkinBaseControl5";

            this.tabPwd.Font = new Font("微软雅黑", 18f, FontStyle.Bold, GraphicsUnit.Pixel, 134);
            this.tabPwd.ForeColor = Color.FromArgb(72, 128, 255);
            this.tabPwd.Location = new Point(170, 4);
            this.tabPwd.Name = "tabPwd";
            this.tabPwd.Size = new Size(81, 27);
            this.tabPwd.TabIndex = 4;
            this.tabPwd.Text = "账户密码";

            this.tabSms.Cursor = Cursors.Hand;
            this.tabSms.Font = new Font("微软雅黑", 18f, FontStyle.Bold, GraphicsUnit.Pixel, 134);
            this.tabSms.ForeColor = Color.FromArgb(92, 92, 92);
            this.tabSms.Location = new Point(62, 4);
            this.tabSms.Name = "tabSms";
            this.tabSms.Size = new Size(81, 27);
            this.tabSms.TabIndex = 4;
            this.tabSms.Text = "短信登录";
            this.tabSms.Click += new EventHandler(this.TabSms_Click);

            this.LinePwd.BackColor = Color.FromArgb(72, 128, 255);
            this.LinePwd.Location = new Point(195, 33);
            this.LinePwd.Name = "LinePwd";
            this.LinePwd.Size = new Size(30, 2);
            this.LinePwd.TabIndex = 5;

            this.linkToRegister.Cursor = Cursors.Hand;
            this.linkToRegister.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.linkToRegister.ForeColor = Color.FromArgb(46, 108, 249);
            this.linkToRegister.Location = new Point(284, 308);
            this.linkToRegister.Margin = new Padding(0);
            this.linkToRegister.Name = "linkToRegister";
            this.linkToRegister.Size = new Size(63, 21);
            this.linkToRegister.TabIndex = 11;
            this.linkToRegister.Text = "接入新机构";
            this.linkToRegister.TextAlign = ContentAlignment.MiddleCenter;
            this.linkToRegister.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkToRegister.Click += new EventHandler(this.LinkToRegister_Click);

            this.iconWX.Cursor = Cursors.Hand;
            this.iconWX.ForeColor = Color.LimeGreen;
            this.iconWX.Icon = DSkin.Common.FontAwesomeChars.icon_wechat;
            this.iconWX.IconSize = 14f;
            this.iconWX.Location = new Point(50, 308);
            this.iconWX.Name = "iconWX";
            this.iconWX.Size = new Size(29, 21);
            this.iconWX.TabIndex = 10;
            this.iconWX.Visible = false;

            this.btnLogin.AutoSize = false;
            this.btnLogin.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnLogin.ButtonBorderWidth = 1;
            this.btnLogin.Cursor = Cursors.Hand;
            this.btnLogin.DialogResult = DialogResult.None;
            this.btnLogin.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnLogin.DuiBackgroundRender.Radius = 6;
            this.btnLogin.DuiBackgroundRender.RenderBorders = true;
            this.btnLogin.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnLogin.ForeColor = Color.White;
            this.btnLogin.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnLogin.HoverImage = null;
            this.btnLogin.Location = new Point(52, 260);
            this.btnLogin.Margin = new Padding(0);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.NormalImage = null;
            this.btnLogin.PressColor = Color.FromArgb(72, 128, 255);
            this.btnLogin.PressedImage = null;
            this.btnLogin.Radius = 4;
            this.btnLogin.ShowButtonBorder = true;
            this.btnLogin.Size = new Size(294, 32);
            this.btnLogin.TabIndex = 0;
            this.btnLogin.Text = "欢迎光临";
            this.btnLogin.TextAlign = ContentAlignment.MiddleCenter;
            this.btnLogin.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnLogin.TextPadding = 0;
            this.btnLogin.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnLogin.Click += new EventHandler(this.BtnLogin_Click);

            this.lblWX.AutoEllipsis = true;
            this.lblWX.AutoSize = false;
            this.lblWX.Cursor = Cursors.Hand;
            this.lblWX.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblWX.ForeColor = Color.LimeGreen;
            this.lblWX.Location = new Point(77, 308);
            this.lblWX.Margin = new Padding(0);
            this.lblWX.Name = "lblWX";
            this.lblWX.Size = new Size(63, 21);
            this.lblWX.TabIndex = 9;
            this.lblWX.Text = "微信登录";
            this.lblWX.TextAlign = ContentAlignment.MiddleRight;
            this.lblWX.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblWX.Visible = false;

            this.lbltoLogin.AutoEllipsis = true;
            this.lbltoLogin.AutoSize = false;
            this.lbltoLogin.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbltoLogin.ForeColor = Color.FromArgb(92, 92, 92);
            this.lbltoLogin.Location = new Point(211, 308);
            this.lbltoLogin.Margin = new Padding(0);
            this.lbltoLogin.Name = "lbltoLogin";
            this.lbltoLogin.Size = new Size(135, 21);
            this.lbltoLogin.TabIndex = 9;
            this.lbltoLogin.Text = "账户密码/CA登录";
            this.lbltoLogin.TextAlign = ContentAlignment.MiddleRight;
            this.lbltoLogin.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lbltoLogin.Visible = false;

            this.lblRegister.AutoEllipsis = true;
            this.lblRegister.AutoSize = false;
            this.lblRegister.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblRegister.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblRegister.Location = new Point(213, 308);
            this.lblRegister.Margin = new Padding(0);
            this.lblRegister.Name = "lblRegister";
            this.lblRegister.Size = new Size(77, 21);
            this.lblRegister.TabIndex = 9;
            this.lblRegister.Text = "没有账号?";
            this.lblRegister.TextAlign = ContentAlignment.MiddleRight;
            this.lblRegister.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            this.linkPwd.AutoEllipsis = true;
            this.linkPwd.AutoSize = false;
            this.linkPwd.Cursor = Cursors.Hand;
            this.linkPwd.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.linkPwd.ForeColor = Color.FromArgb(92, 92, 92);
            this.linkPwd.Location = new Point(271, 224);
            this.linkPwd.Margin = new Padding(0);
            this.linkPwd.Name = "linkPwd";
            this.linkPwd.Size = new Size(77, 21);
            this.linkPwd.TabIndex = 9;
            this.linkPwd.Text = "忘记密码?";
            this.linkPwd.TextAlign = ContentAlignment.MiddleRight;
            this.linkPwd.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkPwd.Click += new EventHandler(this.LinkPwd_Click);

            this.pnlBottom.BackColor = Color.Transparent;
            this.pnlBottom.Controls.Add(this.chkRead);
            this.pnlBottom.Controls.Add(this.linkBottom1);
            this.pnlBottom.Controls.Add(this.linkBottom2);
            this.pnlBottom.Controls.Add(this.lblBottom2);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 346);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = (Image)resources.GetObject("pnlBottom.RightBottom");
            this.pnlBottom.Size = new Size(400, 34);
            this.pnlBottom.TabIndex = 3;

            this.chkRead.CheckAlign = ContentAlignment.MiddleLeft;
            this.chkRead.Checked = false;
            this.chkRead.CheckFlagColor = Color.White;
            this.chkRead.CheckFlagColorDisabled = Color.Gray;
            this.chkRead.CheckRectBackColorDisabled = Color.White;
            this.chkRead.CheckRectBackColorHighLight = Color.Empty;
            this.chkRead.CheckRectBackColorNormal = Color.Empty;
            this.chkRead.CheckRectBackColorPressed = Color.Empty;
            this.chkRead.CheckRectColor = Color.Silver;
            this.chkRead.CheckRectColorDisabled = Color.Gray;
            this.chkRead.CheckRectWidth = 14;
            this.chkRead.CheckState = CheckState.Unchecked;
            this.chkRead.Cursor = Cursors.Hand;
            this.chkRead.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.chkRead.ForeColor = Color.FromArgb(102, 102, 102);
            this.chkRead.InnerPaddingWidth = 2;
            this.chkRead.InnerRectInflate = 3;
            this.chkRead.Location = new Point(52, 3);
            this.chkRead.Name = "chkRead";
            this.chkRead.Size = new Size(55, 24);
            this.chkRead.SpaceBetweenCheckMarkAndText = 3;
            this.chkRead.TabIndex = 96;
            this.chkRead.Text = "已阅读";
            this.chkRead.TextColorDisabled = Color.Gray;
            this.chkRead.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.chkRead.CheckedChanged += new EventHandler(this.ChkRead_CheckedChanged);

            this.linkBottom1.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            this.linkBottom1.Cursor = Cursors.Hand;
            this.linkBottom1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.linkBottom1.ForeColor = Color.FromArgb(46, 108, 249);
            this.linkBottom1.Location = new Point(98, 5);
            this.linkBottom1.Margin = new Padding(0);
            this.linkBottom1.Name = "linkBottom1";
            this.linkBottom1.Size = new Size(92, 21);
            this.linkBottom1.SudokuPartitionWidth = new Padding(0);
            this.linkBottom1.TabIndex = 11;
            this.linkBottom1.Text = "用户协议";
            this.linkBottom1.TextAlign = ContentAlignment.MiddleCenter;
            this.linkBottom1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkBottom1.Click += new EventHandler(this.LinkBottom1_Click);

            this.linkBottom2.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            this.linkBottom2.AutoSize = false;
            this.linkBottom2.Cursor = Cursors.Hand;
            this.linkBottom2.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.linkBottom2.ForeColor = Color.FromArgb(46, 108, 249);
            this.linkBottom2.Location = new Point(191, 5);
            this.linkBottom2.Margin = new Padding(0);
            this.linkBottom2.Name = "linkBottom2";
            this.linkBottom2.Size = new Size(98, 21);
            this.linkBottom2.SudokuPartitionWidth = new Padding(0);
            this.linkBottom2.TabIndex = 11;
            this.linkBottom2.Text = "隐私政策";
            this.linkBottom2.TextAlign = ContentAlignment.MiddleLeft;
            this.linkBottom2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkBottom2.Click += new EventHandler(this.LinkBottom2_Click);

            this.lblBottom2.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            this.lblBottom2.AutoEllipsis = true;
            this.lblBottom2.AutoSize = false;
            this.lblBottom2.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblBottom2.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblBottom2.Location = new Point(182, 5);
            this.lblBottom2.Margin = new Padding(0);
            this.lblBottom2.Name = "lblBottom2";
            this.lblBottom2.Size = new Size(16, 21);
            this.lblBottom2.TabIndex = 13;
            this.lblBottom2.Text = "和";
            this.lblBottom2.TextAlign = ContentAlignment.MiddleLeft;
            this.lblBottom2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            this.pnlQRCodeLogin.BackColor = Color.Transparent;
            this.pnlQRCodeLogin.BackgroundImage = Resources.caloginback;
            this.pnlQRCodeLogin.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlQRCodeLogin.Controls.Add(this.lblTipQR);
            this.pnlQRCodeLogin.Controls.Add(this.dSkinPanel1);
            this.pnlQRCodeLogin.Controls.Add(this.picClose_QR);
            this.pnlQRCodeLogin.Controls.Add(this.LinkBZT);
            this.pnlQRCodeLogin.Controls.Add(this.lblBottom3);
            this.pnlQRCodeLogin.Controls.Add(this.tabQR);
            this.pnlQRCodeLogin.Dock = DockStyle.Left;
            this.pnlQRCodeLogin.DuiBackgroundRender.BorderColor = Color.White;
            this.pnlQRCodeLogin.DuiBackgroundRender.BorderWidth = 0;
            this.pnlQRCodeLogin.DuiBackgroundRender.Radius = 5;
            this.pnlQRCodeLogin.Location = new Point(0, 0);
            this.pnlQRCodeLogin.Name = "pnlQRCodeLogin";
            this.pnlQRCodeLogin.RightBottom = (Image)resources.GetObject("pnlQRCodeLogin.RightBottom");
            this.pnlQRCodeLogin.Size = new Size(244, 380);
            this.pnlQRCodeLogin.TabIndex = 1;
            this.pnlQRCodeLogin.Text = "dSkinPanel1";
            this.pnlQRCodeLogin.Visible = false;

            this.lblTipQR.AutoEllipsis = true;
            this.lblTipQR.AutoSize = false;
            this.lblTipQR.EffectColor = Color.White;
            this.lblTipQR.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblTipQR.ForeColor = Color.White;
            this.lblTipQR.Location = new Point(32, 335);
            this.lblTipQR.Margin = new Padding(0);
            this.lblTipQR.Name = "lblTipQR";
            this.lblTipQR.Size = new Size(185, 21);
            this.lblTipQR.TabIndex = 15;
            this.lblTipQR.Text = "请在安装机构通模块后进入应用";
            this.lblTipQR.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTipQR.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            this.dSkinPanel1.BackColor = Color.White;
            this.dSkinPanel1.Controls.Add(this.picQR);
            this.dSkinPanel1.DuiBackgroundRender.BorderColor = Color.White;
            this.dSkinPanel1.DuiBackgroundRender.Radius = 10;
            this.dSkinPanel1.DuiBackgroundRender.RenderBorders = true;
            this.dSkinPanel1.Location = new Point(32, 92);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.Padding = new Padding(10);
            this.dSkinPanel1.RightBottom = (Image)resources.GetObject("dSkinPanel1.RightBottom");
            this.dSkinPanel1.Size = new Size(185, 183);
            this.dSkinPanel1.TabIndex = 17;
            this.dSkinPanel1.Text = "dSkinPanel1";

            this.picQR.Dock = DockStyle.Fill;
            this.picQR.Image = Resources.QrNoNet;
            this.picQR.Images = new Image[]
            {
                Resources.QrNoNet
            };
            this.picQR.Location = new Point(10, 10);
            this.picQR.Name = "picQR";
            this.picQR.Size = new Size(165, 163);
            this.picQR.SizeMode = PictureBoxSizeMode.Zoom;
            this.picQR.TabIndex = 16;
            this.picQR.Text = "dSkinPictureBox1";
            this.picQR.Click += new EventHandler(this.PicQR_Click);

            this.picClose_QR.Anchor = AnchorStyles.None;
            this.picClose_QR.Cursor = Cursors.Hand;
            this.picClose_QR.Image = TorveRex.Bizlogic.Properties.Resources.close;
            this.picClose_QR.Images = new Image[]
            {
                TorveRex.Bizlogic.Properties.Resources.close
            };
            this.picClose_QR.Location = new Point(218, 12);
            this.picClose_QR.Name = "picClose_QR";
            this.picClose_QR.Size = new Size(10, 10);
            this.picClose_QR.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picClose_QR.TabIndex = 2;
            this.picClose_QR.Text = "dSkinPictureBox1";
            this.picClose_QR.Click += new EventHandler(this.PicClose_Click);

            this.lblBottom3.Anchor = (AnchorStyles.Top | AnchorStyles.Left
                                                       | AnchorStyles.Right);
            this.lblBottom3.AutoEllipsis = true;
            this.lblBottom3.AutoSize = false;
            this.lblBottom3.EffectColor = Color.White;
            this.lblBottom3.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblBottom3.ForeColor = Color.White;
            this.lblBottom3.Location = new Point(32, 295);
            this.lblBottom3.Margin = new Padding(0);
            this.lblBottom3.Name = "lblBottom3";
            this.lblBottom3.Size = new Size(187, 21);
            this.lblBottom3.TabIndex = 8;
            this.lblBottom3.Text = "安装后可切换账号登录";
            this.lblBottom3.TextAlign = ContentAlignment.MiddleLeft;
            this.lblBottom3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            this.tabQR.Font = new Font("微软雅黑", 18f, FontStyle.Bold, GraphicsUnit.Pixel, 134);
            this.tabQR.ForeColor = Color.White;
            this.tabQR.Location = new Point(86, 50);
            this.tabQR.Name = "tabQR";
            this.tabQR.Size = new Size(81, 27);
            this.tabQR.TabIndex = 6;
            this.tabQR.Text = "扫一扫登录";
            this.tabQR.TextAlign = ContentAlignment.MiddleCenter;

            this.pnlNoNet.BackColor = Color.White;
            this.pnlNoNet.BitmapCache = false;
            this.pnlNoNet.Location = new Point(0, 0);
            this.pnlNoNet.Margin = new Padding(0);
            this.pnlNoNet.Name = "pnlNoNet";
            this.pnlNoNet.RightBottom = (Image)resources.GetObject("pnlNoNet.RightBottom");
            this.pnlNoNet.Size = new Size(817, 380);
            this.pnlNoNet.TabIndex = 100;
            this.pnlNoNet.Visible = false;

            this.loginFomrShowTime.Tick += new EventHandler(this.loginFomrShowTime_Tick);

            this.timerSms.Interval = 1000;
            this.timerSms.Tick += new EventHandler(this.TimerSms_Tick);

            this.timerCA.Interval = 500;
            this.timerCA.Tick += new EventHandler(this.TimerCA_Tick);

            this.AllowDrop = false;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.CanResize = false;
            this.CaptionHeight = 4;
            this.CaptionShowMode = TextShowModes.None;
            this.ClientSize = new Size(985, 380);
            base.Controls.Add(this.pnlContent);
            base.Controls.Add(this.mainPanel);
            this.DoubleClickMaximized = false;
            this.EnableAnimation = false;
            base.Name = "frmLoginPro";
            base.Padding = new Padding(-4);
            this.ShadowColor = Color.FromArgb(224, 224, 224);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.FormClosing += new FormClosingEventHandler(this.frmLoginBase_FormClosing);
            this.Load += new EventHandler(this.frmLoginBase_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlCA.ResumeLayout(false);
            this.pnlCA.PerformLayout();
            this.pnlLogin.ResumeLayout(false);
            this.pnlLogin.PerformLayout();
            this.pnlSms.ResumeLayout(false);
            this.pnlSms.PerformLayout();
            this.pnlPwd.ResumeLayout(false);
            this.pnlPwd.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlQRCodeLogin.ResumeLayout(false);
            this.pnlQRCodeLogin.PerformLayout();
            this.dSkinPanel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Parameterless delegate types for re-entering methods through Control.Invoke: QRDelegate
        /// for GetQRImage, CALoginDelegate for InvokeCALogin and CloseLoginDelegate for CloseLogin.
        /// </summary>
        public delegate void QRDelegate();

        public delegate void PwdLoginDelegate();

        public delegate void CALoginDelegate();

        public delegate void CloseLoginDelegate();
    }
}
