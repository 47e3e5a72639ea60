/*
 * Shows the signed-in user's account popup: an avatar and name header, a membership crown whose
 * detail card gives the expiry date and a buy or renew button, and "order management" and "log
 * out" actions. The user record is read from AdvanceTBGlobalInfo.gUser on Load, and the actions
 * hand off to the HomeLoginBase held in ctrLoginTop. The popup closes itself when it is
 * deactivated, or when a 3-second timer finds the mouse outside it. Any action that opens a modal
 * window first unhooks the Deactivate handler and stops the timer, then restores both afterwards.
 * Borderless-window chrome is done through Win32/DWM calls in CreateParams and WndProc.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.Component;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    public class frmLoginInfo : Form
    {
        /// <summary>
        /// Snapshot of AdvanceTBGlobalInfo.gUser, taken in FrmLoginInfo_Load. BindPic and
        /// BindVipDetail read it, so neither may run before Load.
        /// </summary>
        public TBTool_User user;

        /// <summary>
        /// Host control that owns this popup. The order, logout and membership actions cast it to
        /// HomeLoginBase, so it must be one and must be set before any of them is clicked.
        /// </summary>
        public Control ctrLoginTop;

        /// <summary>
        /// Passed unchanged to the order-management browser window.
        /// </summary>
        public TBContext TBContext;

        /// <summary>
        /// Full path of infodata.ini in the application base directory. The logout handler writes
        /// the remembered login fields there.
        /// </summary>
        public string path;

        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);

        /// <summary>
        /// Set each time CreateParams is read, and read by WndProc to decide whether the DWM frame
        /// shadow is applied.
        /// </summary>
        private bool m_aeroEnabled;

        [DllImport("dwmapi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset);

        [DllImport("dwmapi.dll")]
        public static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        [DllImport("dwmapi.dll")]
        public static extern int DwmIsCompositionEnabled(ref int pfEnabled);

        [DllImport("User32.dll")]
        public static extern int SetWindowRgn(IntPtr hwnd, IntPtr hRgn, bool bRedraw);

        [DllImport("Gdi32.dll")]
        public static extern int DeleteObject(IntPtr hObject);

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components;

        public DSkinPanel pnlLoginInfo;

        public DSkinPanel pnlLogout;

        public DSkinPanel pnlMenus;

        public DSkinPanel pnlVip;

        public DSkinPanel pnlHead;

        private ContentLabel lblCompany;

        private HeaderLabel lblName;

        public DSkinPictureBox picHead;

        private DSkinToolTip dSkinToolTip1;

        public Timer timerClose;

        private DSkinTableLayoutPanel tableVIP1;

        private DSkinPictureBox picVip;

        private DSkinPictureBox picJct;

        private DSkinPictureBox picBxt;
        private DSkinLabel lblLogout;
        private DSkinPanel pnlPicLogout;
        private DSkinPictureBox picLogout;
        private DSkinLabel lblOrder;
        private DSkinPanel pnlPicOrder;
        private DSkinPictureBox picOrder;
        private DSkinPanel pnlOrder;
        private CtrTipPanel pnlVipDetail;
        private DSkinPanel pnlVipHold;
        private ContentLabel lblVipExpire;
        private BlueButton btnVipBuy;
        private ContentLabel lblVipName;

        /// <summary>
        /// SetSize runs right after InitializeComponent, so the form height is derived from the
        /// designer sizes before any user data is bound.
        /// </summary>
        public frmLoginInfo()
        {
            InitializeComponent();
            SetSize();

            path = AppDomain.CurrentDomain.BaseDirectory + "\\infodata.ini";
        }

        /// <summary>
        /// Wired to Deactivate and called by the timer. Closing and disposing means each display
        /// needs a fresh instance.
        /// </summary>
        public void FrmLoginInfo_Deactivate(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// Every 3000 ms (designer interval), the popup closes once the cursor is outside its
        /// client area in screen coordinates.
        /// </summary>
        private void TimerClose_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!RectangleToScreen(this.ClientRectangle).Contains(MousePosition))
                {
                    this.FrmLoginInfo_Deactivate(sender, e);
                }
            }
            catch
            {
                // Any failure, for example touching a disposed form, stops the timer so the tick
                // does not throw repeatedly.
                this.timerClose.Stop();
                this.timerClose.Enabled = false;
            }
        }

        private void FrmLoginInfo_Load(object sender, EventArgs e)
        {
            pnlVip.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(220, 225, 234);
            pnlVip.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(13, 126, 229);
            pnlVip.VScrollBar.ScrollBarPadding = 5;
            pnlVip.VScrollBar.ShowArrow = false;

            // For these three theme names the buy button gets a 24-pixel corner radius.
            string Theme = BasicDB.Instance.ThemeType;
            if (Theme == "主题三" || Theme == "全新样式" || Theme == "新版蓝")
            {
                btnVipBuy.DuiBackgroundRender.Radius = 24;
            }

            user = AdvanceTBGlobalInfo.gUser;
            // QR-code login ("扫码登陆") shows only one line: the company name, falling back to the
            // certificate unit name. The name label is stretched to the panel's full height and
            // the width right of the avatar, minus 10 pixels, and the company label is hidden.
            if (user.LoginType.Equals("扫码登陆"))
            {
                lblName.Size = new System.Drawing.Size(pnlHead.Width - this.picHead.Location.X - this.picHead.Width - 10, this.pnlHead.Height);
                lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lblName.Text = string.IsNullOrEmpty(user.BQCompanyName) ? user.CertDanweiName : user.BQCompanyName;
                lblName.Location = new System.Drawing.Point(lblName.Location.X, 0);
                lblCompany.Visible = false;
            }
            else
            {
                //普通登录
                lblName.Text = string.IsNullOrEmpty(user.UserName) ? (user.Phone) : user.UserName;
                // Normal login shows the user name, or the phone number if the name is empty, with
                // the company on a second line. The company's full text is also set as a tooltip
                // because the label truncates with an ellipsis.
                lblCompany.Text = user.BQCompanyName;
                dSkinToolTip1.SetToolTip(lblCompany, user.BQCompanyName);
                // With no company, the name label takes over the full header height, just as in
                // the QR-code branch.
                if (string.IsNullOrEmpty(user.BQCompanyName))
                {
                    lblName.Size = new System.Drawing.Size(pnlHead.Width - this.picHead.Location.X - this.picHead.Width - 10, this.pnlHead.Height);
                    lblName.Location = new System.Drawing.Point(lblName.Location.X, 0);
                    
                    lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    lblCompany.Visible = false;
                }

                try
                {
                    // The avatar is downloaded synchronously on the UI thread. A Bitmap copy is
                    // kept so the image stays usable after the stream and the source Image are
                    // disposed.
                    using (Stream stream = WebRequest.Create(user.HeadPicUrl).GetResponse().GetResponseStream())
                    {
                        picHead.BackgroundImageLayout = ImageLayout.Stretch;
                        picHead.DuiBackgroundRender.Radius = picHead.Height - 1;
                        picHead.DuiBackgroundRender.BorderColor = Color.White;
                        picHead.DuiBackgroundRender.RenderBorders = true;
                        using (Image image = Image.FromStream(stream))
                        {
                            picHead.BackgroundImage = new Bitmap(image);
                        }
                    }
                }
                catch
                {
                    // Any download or decode failure, including an empty URL, falls back to the
                    // bundled default avatar.
                    picHead.BackgroundImage = Resources.defaultHead;
                }
                
               

            }
            // Runs for both login types after the header is filled.
            BindPic();
        }

        public virtual void SetVipInfo()
        {

        }

        /// <summary>
        /// 绑定皇冠
        /// </summary>
        private void BindPic()
        {
            // The crown is lit only when IsVip is true and ExpireDate is later than SystemHelper's
            // current time. A VIP flag with a past date shows the plain icon.
            SystemHelper systemHelper = new SystemHelper();
            DateTime d = systemHelper.NowTime();
            if (user.IsVip && user.ExpireDate > d)
            {
                this.picVip.Image = Resources.vip_icon_V;
            }
            else
            {
                this.picVip.Image = Resources.vip_icon;
            }

            // Calls the hover handler directly with picVip as sender, so the main membership card
            // is shown and sized when the popup opens, without waiting for a hover.
            PicVip_MouseEnter(picVip, null);

        }

        /// <summary>
        /// 订单管理
        /// </summary>
        private void LblOrder_Click(object sender, EventArgs e)
        {
            //使用浏览器进行弹窗时，会触发Deactivate，此处解绑，避免异常退出
            this.Deactivate -= FrmLoginInfo_Deactivate;
            // The modal browser takes focus. While Deactivate is bound and the timer runs, that
            // would close and dispose this form during ShowDialog.
            timerClose.Stop();

            string url = BasicDB.Instance.BQ_OrderUrl;
            string productGuid = BasicDB.Instance.BQ_ProductGuid;

            // With no configured URL an error is shown and the dialog result is set to Cancel, and
            // no browser opens.
            if (string.IsNullOrEmpty(url))
            {
                MsgBox.ShowError("未获取到订单管理地址(OrderUrl)！");
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            // The productguid parameter is added only when a GUID exists and the URL does not
            // already contain one (case-insensitive). The separator is "&" if a query string
            // exists and "?" otherwise. For example, "/order?id=1" with GUID G becomes
            // "/order?id=1&productguid=G".
            if (!string.IsNullOrEmpty(productGuid) && !url.ToLower().Contains("productguid="))
            {
                if (url.Contains("?"))
                {
                    url += "&";
                }
                else
                {
                    url += "?";
                }

                url = url + "productguid=" + productGuid;
            }
            // The dongle number is appended the same way whenever it is non-empty, with no
            // duplicate check. So "/order" with GUID G and number N ends as
            // "/order?productguid=G&dognum=N".
            if (!string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDogNum))
            {
                if (url.Contains("?"))
                {
                    url += "&";
                }
                else
                {
                    url += "?";
                }

                url = url + "dognum=" + AdvanceTBGlobalInfo.gUser.CertDogNum;
            }
            // The assembled URL is passed through Service_LoginPro.GetBQUrl before it is opened.
            url = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(url);

            // The parent form must be an EpHomeBase. Its mask layer covers it for exactly as long
            // as the 1100×800 browser dialog is open.
            Form parentForm = ((HomeLoginBase)ctrLoginTop).ParentForm;
            (parentForm as EpHomeBase).ShowMaskLayer();
            WebBrowserForm form = new WebBrowserForm("【订单管理】 ", url, "订单管理") { TBContext = TBContext };

            form.Size = new System.Drawing.Size(1100, 800);
            form.ShowDialog(parentForm);
            (parentForm as EpHomeBase).HideMaskLayer();

            // Restores the auto-close behaviour once the browser dialog returns.
            this.Deactivate += FrmLoginInfo_Deactivate;
            timerClose.Start();

        }

        private void LblOrder_MouseLeave(object sender, EventArgs e)
        {
            pnlOrder.BackColor = Color.Transparent;
        }

        private void LblOrder_MouseEnter(object sender, EventArgs e)
        {
            pnlOrder.BackColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        private void LblLogout_Click(object sender, EventArgs e)
        {
            //使用浏览器进行弹窗时，会触发Deactivate，此处解绑，避免异常退出
            this.Deactivate -= FrmLoginInfo_Deactivate;
            // The confirmation box would otherwise deactivate and dispose this form before the
            // answer is read.
            timerClose.Stop();

            if (MsgBox.ShowQuestionYesNo("是否要退出登录？"))
            {
                // The phone number and GUID are copied before UserLogout and InitLogin can reset
                // the global user.
                string str = AdvanceTBGlobalInfo.gUser.Phone;
                string userGuid = AdvanceTBGlobalInfo.gUser.UserGuid;
                string msg="";
                // Local cleanup runs only when the server-side logout reports success. The ref msg
                // receives its text, which is not used here.
                if (ProLoginHelper.UserLogout(userGuid, ref msg))
                {
                    try
                    {
                        ((HomeLoginBase)this.ctrLoginTop).InitLogin();
                        // The phone is kept as the remembered login name, the password is blanked
                        // and both login-way keys are set to account login ("账号登录"). The next
                        // login screen then starts in account mode with the name filled in.
                        RWIniHelper.WriteValue("UserInfo", "LoginName", str, this.path);
                        RWIniHelper.WriteValue("UserInfo", "Password", "", this.path);
                        RWIniHelper.WriteValue("UserInfo", "LoginWay", "账号登录", this.path);
                        RWIniHelper.WriteValue("UserInfo", "CurrLoginWay", "账号登录", this.path);
                        CacheUserHelper.ClearCacheUser();
                        RWIniHelper.WriteValue("BHushiUser", "Guid", "", this.path);
                        ((HomeLoginBase)this.ctrLoginTop).AfterLogout();
                        this.Close();
                        this.Dispose();
                    }
                    catch (Exception)
                    {
                        // If any cleanup step throws, the popup stays open and its auto-close is
                        // re-armed.
                        this.Deactivate += FrmLoginInfo_Deactivate;
                        timerClose.Start();
                    }
                    

                }
            }
            else
            {
                // Choosing "No" re-arms auto-close and leaves the session untouched.
                this.Deactivate += FrmLoginInfo_Deactivate;
                timerClose.Start();
            }
        }

        private void LblLogout_MouseEnter(object sender, EventArgs e)
        {
            pnlLogout.BackColor = Color.WhiteSmoke;
        }

        private void LblLogout_MouseLeave(object sender, EventArgs e)
        {
            pnlLogout.BackColor = Color.White;
        }

        /// <summary>
        /// Form height = header height + membership area height + twice the order-row height. The
        /// membership area is the icon table's height, or, while the detail card is visible, the
        /// card's bottom edge plus 10. With designer sizes: hidden card 74 + 56 + 80 = 210; visible
        /// card at Y 50, height 69: 74 + (50 + 69 + 10) + 80 = 283.
        /// </summary>
        public virtual void SetSize()
        {
            int VipHeight = tableVIP1.Height;
            VipHeight = pnlVipDetail.Visible ? pnlVipDetail.Location.Y + pnlVipDetail.Height + 10 : VipHeight;
            pnlVip.Height = VipHeight;

            int allHeight = pnlHead.Height + VipHeight;
            allHeight += (pnlOrder.Height * 2);

            this.Height = allHeight;

        }

        /// <summary>
        /// Shared hover handler for the membership icons. The sender's Tag selects the membership
        /// ("0", "1" or "2"), and sender must be a DSkinPictureBox inside a DSkinTableLayoutPanel.
        /// </summary>
        private void PicVip_MouseEnter(object sender, EventArgs e)
        {
            pnlVipDetail.Visible = true;

            DSkinPictureBox picVip = sender as DSkinPictureBox;

            BindVipDetail(picVip.Tag.ToString());

            DSkinTableLayoutPanel parentT = picVip.Parent as DSkinTableLayoutPanel;
            int Points = parentT.GetCellPosition(picVip).Column;
            int pointX = parentT.Location.X;

            // The arrow's X is relative to the card: table X + icon X + half the icon width − card
            // X. With designer positions for picVip this gives 2 + 9 + 18 − 4 = 25, centring the
            // arrow under the icon.
            pointX += picVip.Location.X + picVip.Width / 2 - pnlVipDetail.Location.X;

            pnlVipDetail.ArrowPosition = new Point(pointX, 0);

            pnlVipDetail.Refresh();
            // The card's height may have changed in BindVipDetail, so the form is resized to fit.
            SetSize();

        }

        /// <summary>
        /// 设置会员详情
        /// </summary>
        /// <param name="Tag"></param>
        private void BindVipDetail(string Tag)
        {
            bool isVip = true;
            string strVipExpire = "";
            string VipName = "";
            // Each tag reads its own membership flag and expiry date from the user. The expiry is
            // shown as "yyyy-MM-dd 到期" only for members.
            switch (Tag)
            {
                case "0":
                    isVip = user.IsVip;
                    VipName = BasicDB.Instance.VipName;

                    strVipExpire = isVip ? user.ExpireDate.ToString("yyyy-MM-dd") + " 到期" : "";
                    break;
                case "1":
                    isVip = user.JctVip;
                    VipName = "精彩汇";

                    strVipExpire = isVip ? user.JctExpireDate.ToString("yyyy-MM-dd") + " 到期" : "";
                    break;
                case "2":
                    isVip = user.BxtVip;
                    VipName = "保险通";

                    strVipExpire = isVip ? user.BxtExpireDate.ToString("yyyy-MM-dd") + " 到期" : "";
                    break;
                // An unknown tag hides the card. isVip stays true and the name stays empty, so the
                // member layout below still runs.
                default:
                    pnlVipDetail.Visible = false;
                    break;
            }
            // The tag is kept on the button so it identifies which membership the card shows.
            btnVipBuy.Tag = Tag;
            lblVipName.Text = VipName;

            btnVipBuy.Size = new System.Drawing.Size(60, 25);

            // Member layout: the name label is font size + 2 high (14 → 16). The holder height is
            // expiry Y + name height + name Y (25 + 16 + 7 = 48), and the 25-pixel button is
            // centred at Y (48 − 25) / 2 = 11.
            if (isVip)
            {
                lblVipName.Height = Convert.ToInt32(lblVipName.Font.Size) + 2;
                btnVipBuy.Text = "续费升级";
                lblVipExpire.Visible = true;

                pnlVipHold.Height = lblVipExpire.Location.Y + lblVipName.Height + lblVipName.Location.Y;
                btnVipBuy.Location = new System.Drawing.Point(btnVipBuy.Location.X, (pnlVipHold.Height - btnVipBuy.Height) / 2);

                lblVipExpire.Text = strVipExpire;
            }
            else
            {
                // Non-member layout: the name label matches the 25-pixel button. The holder is
                // name Y × 2 + 25 = 39 high, and the button aligns with the name at Y 7.
                btnVipBuy.Text = "立即开通";
                lblVipName.Height = btnVipBuy.Height;
                lblVipExpire.Visible = false;

                pnlVipHold.Height = (lblVipName.Location.Y * 2) + lblVipName.Height;
                btnVipBuy.Location = new System.Drawing.Point(btnVipBuy.Location.X, lblVipName.Location.Y);
            }

            // The card grows by the arrow's height, 8 by design, giving 56 for members or 47
            // otherwise.
            pnlVipDetail.Height = pnlVipHold.Height + pnlVipDetail.ArrowSize.Height;

        }

        /// <summary>
        /// 开通会员
        /// </summary>
        private void BtnVipBuy_Click(object sender, EventArgs e)
        {
            //使用浏览器进行弹窗时，会触发Deactivate，此处解绑，避免异常退出
            this.Deactivate -= FrmLoginInfo_Deactivate;
            // The membership form is opened with only the user GUID. Auto-close is suspended
            // around the call in the same way as the other actions.
            timerClose.Stop();

            ((HomeLoginBase)ctrLoginTop).ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");

            this.Deactivate += FrmLoginInfo_Deactivate;
            timerClose.Start();
        }

        #region 用于显示阴影
        /// <summary>
        /// Aero state is re-checked on every read. Without composition, the class-style bit
        /// 0x00020000 is added so the borderless window still gets a shadow from its window class.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                m_aeroEnabled = CheckAeroEnabled();
                CreateParams cp = base.CreateParams;
                if (!m_aeroEnabled)
                    cp.ClassStyle |= 0x00020000;
                return cp;
            }
        }

        private bool CheckAeroEnabled()
        {
            // DwmIsCompositionEnabled is only called on OS major version 6 or later. Older
            // versions return false.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                int enabled = 0;
                DwmIsCompositionEnabled(ref enabled);
                return (enabled == 1) ? true : false;
            }
            return false;
        }
        /// <summary>
        /// Field order must stay left, right, top, bottom to match the native margins layout that
        /// DwmExtendFrameIntoClientArea reads.
        /// </summary>
        public struct MARGINS
        {
            public int leftWidth;
            public int rightWidth;
            public int topHeight;
            public int bottomHeight;
        }
        #endregion

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Windows 消息. 查看以确定是否启用了 Aero。 如果
                // 系统主题更改，窗体将会接收. 
                case 0x85:
                    // 如果启用 Aero, 应用阴影. 如果禁用 
                    if (m_aeroEnabled)
                    {
                        // With composition on, DWM non-client rendering is enabled and the frame
                        // is extended 1 pixel into each client edge, which lets DWM draw a shadow
                        // around the borderless form. This case does not call base.WndProc.
                        var v = 2;
                        DwmSetWindowAttribute(this.Handle, 2, ref v, 4);
                        MARGINS margins = new MARGINS()
                        {
                            bottomHeight = 1,
                            leftWidth = 1,
                            rightWidth = 1,
                            topHeight = 1
                        };
                        DwmExtendFrameIntoClientArea(this.Handle, ref margins);
                    }
                    break;
                case 0x84:
                    // The base result is taken first, then overwritten within 5 pixels of an edge
                    // so the borderless form can be resized there. Corners are tested before plain
                    // edges, and the interior keeps the base result.
                    base.WndProc(ref m);
                    // The screen point is unpacked from the low and high 16 bits of LParam and
                    // cast to short, so negative coordinates on multi-monitor setups keep their
                    // sign.
                    Point vPoint = new Point((short)((int)m.LParam & 0xFFFF), (short)((int)m.LParam >> 16 & 0xFFFF));
                    vPoint = PointToClient(vPoint);
                    if (vPoint.X <= 5)//x轴为5个像素宽度范围
                    {
                        if (vPoint.Y <= 5)
                            m.Result = (IntPtr)13;
                        else if (vPoint.Y >= ClientSize.Height - 5)
                            m.Result = (IntPtr)16;
                        else
                            m.Result = (IntPtr)10;
                    }
                    else if (vPoint.X >= ClientSize.Width - 5)//右拖
                    {
                        if (vPoint.Y <= 5)
                            m.Result = (IntPtr)14;
                        else if (vPoint.Y >= ClientSize.Height - 5)
                            m.Result = (IntPtr)17;
                        else
                            m.Result = (IntPtr)11;
                    }
                    else if (vPoint.Y <= 5)//上方，和上面xy轴有交集，所以放后
                        m.Result = (IntPtr)12;
                    else if (vPoint.Y >= ClientSize.Height - 5)
                        m.Result = (IntPtr)15;
                    break;

                case 0x0201://鼠标左键按下的消息 
                    // A left-button press anywhere in the client area is rewritten as a non-client
                    // press on the caption, so dragging any spot moves the window.
                    m.Msg = 0x00A1;//更改消息为非客户区按下鼠标 
                    m.LParam = IntPtr.Zero;//默认值 
                    m.WParam = new IntPtr(2);//鼠标放在标题栏内 
                    base.WndProc(ref m);
                    return;
                default:
                    base.WndProc(ref m);
                    if (m.Msg == 0x84) //重置鼠标指针
                    {
                        if ((int)m.Result == 0x1)
                            m.Result = (IntPtr)0x2;
                    }
                    return;
            }
        }

        /// <summary>
        /// Clips the form to a rounded rectangle whose corner size is taken from pnlLoginInfo's
        /// radius, 5 by design.
        /// </summary>
        private void SetWindowRegion()
        {
            GraphicsPath FormPath = new GraphicsPath();
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            FormPath = GetRoundedRectPath(rect, this.pnlLoginInfo.DuiBackgroundRender.Radius);
            this.Region = new Region(FormPath);
        }

        /// <summary>
        /// The radius is used as the arc's bounding-box size, not doubled. Arcs are added clockwise
        /// from the top-left, each in a square of that size. For 213×279 with radius 5 the squares
        /// sit at (0,0), (208,0), (208,274) and (0,274).
        /// </summary>
        private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();
            path.AddArc(arcRect, 180, 90);
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// 设置窗口为圆角 
        public void SetFormRoundRectRgn(Form form, int rgnRadius)
        {
            // One pixel is added to width and height because the right and bottom coordinates of
            // CreateRoundRectRgn are exclusive.
            IntPtr hRgn = CreateRoundRectRgn(0, 0, form.Width + 1, form.Height + 1, rgnRadius, rgnRadius);
            SetWindowRgn(form.Handle, hRgn, true);
            DeleteObject(hRgn); //记得释放region对象  

        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoginInfo));
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlLoginInfo = new DSkin.Controls.DSkinPanel();
            this.pnlVip = new DSkin.Controls.DSkinPanel();
            this.pnlVipDetail = new TorveRex.Pro.Component.CtrTipPanel();
            this.pnlVipHold = new DSkin.Controls.DSkinPanel();
            this.lblVipExpire = new TalreNex.Controls.ContentLabel();
            this.btnVipBuy = new TalreNex.Controls.BlueButton();
            this.lblVipName = new TalreNex.Controls.ContentLabel();
            this.tableVIP1 = new DSkin.Controls.DSkinTableLayoutPanel();
            this.picVip = new DSkin.Controls.DSkinPictureBox();
            this.pnlMenus = new DSkin.Controls.DSkinPanel();
            this.pnlOrder = new DSkin.Controls.DSkinPanel();
            this.lblOrder = new DSkin.Controls.DSkinLabel();
            this.pnlPicOrder = new DSkin.Controls.DSkinPanel();
            this.picOrder = new DSkin.Controls.DSkinPictureBox();
            this.pnlLogout = new DSkin.Controls.DSkinPanel();
            this.lblLogout = new DSkin.Controls.DSkinLabel();
            this.pnlPicLogout = new DSkin.Controls.DSkinPanel();
            this.picLogout = new DSkin.Controls.DSkinPictureBox();
            this.pnlHead = new DSkin.Controls.DSkinPanel();
            this.lblCompany = new TalreNex.Controls.ContentLabel();
            this.lblName = new TalreNex.Controls.HeaderLabel();
            this.picHead = new DSkin.Controls.DSkinPictureBox();
            this.picJct = new DSkin.Controls.DSkinPictureBox();
            this.picBxt = new DSkin.Controls.DSkinPictureBox();
            this.pnlLoginInfo.SuspendLayout();
            this.pnlVip.SuspendLayout();
            this.pnlVipDetail.SuspendLayout();
            this.pnlVipHold.SuspendLayout();
            this.tableVIP1.SuspendLayout();
            this.pnlMenus.SuspendLayout();
            this.pnlOrder.SuspendLayout();
            this.pnlPicOrder.SuspendLayout();
            this.pnlLogout.SuspendLayout();
            this.pnlPicLogout.SuspendLayout();
            this.pnlHead.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerClose
            // 
            this.timerClose.Enabled = true;
            this.timerClose.Interval = 3000;
            this.timerClose.Tick += new System.EventHandler(this.TimerClose_Tick);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.ImageSize = new System.Drawing.Size(24, 24);
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlLoginInfo
            // 
            this.pnlLoginInfo.BackColor = System.Drawing.Color.White;
            this.pnlLoginInfo.Controls.Add(this.pnlVip);
            this.pnlLoginInfo.Controls.Add(this.pnlMenus);
            this.pnlLoginInfo.Controls.Add(this.pnlHead);
            this.pnlLoginInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLoginInfo.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(231, 237, 251);
            this.pnlLoginInfo.DuiBackgroundRender.Radius = 5;
            this.pnlLoginInfo.DuiBackgroundRender.RenderBorders = true;
            this.pnlLoginInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlLoginInfo.Name = "pnlLoginInfo";
            this.pnlLoginInfo.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLoginInfo.RightBottom")));
            this.pnlLoginInfo.Size = new System.Drawing.Size(213, 279);
            this.pnlLoginInfo.TabIndex = 0;
            this.pnlLoginInfo.Text = "dSkinPanel1";
            // 
            // pnlVip
            // 
            this.pnlVip.AutoScroll = true;
            this.pnlVip.BackColor = System.Drawing.Color.Transparent;
            this.pnlVip.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pnlVip.Borders.BottomWidth = 0;
            this.pnlVip.Borders.LeftWidth = 0;
            this.pnlVip.Borders.RightWidth = 0;
            this.pnlVip.Borders.TopWidth = 0;
            this.pnlVip.Controls.Add(this.pnlVipDetail);
            this.pnlVip.Controls.Add(this.tableVIP1);
            this.pnlVip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVip.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(231, 237, 251);
            this.pnlVip.Location = new System.Drawing.Point(0, 74);
            this.pnlVip.Name = "pnlVip";
            this.pnlVip.Padding = new System.Windows.Forms.Padding(2);
            this.pnlVip.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlVip.RightBottom")));
            this.pnlVip.Size = new System.Drawing.Size(213, 165);
            this.pnlVip.TabIndex = 1;
            this.pnlVip.Text = "dSkinPanel2";
            // 
            // pnlVipDetail
            // 
            this.pnlVipDetail.ArrowPosition = new System.Drawing.Point(30, 0);
            this.pnlVipDetail.ArrowSize = new System.Drawing.Size(12, 8);
            this.pnlVipDetail.BackColor = System.Drawing.Color.Transparent;
            this.pnlVipDetail.BitmapCache = false;
            this.pnlVipDetail.Controls.Add(this.pnlVipHold);
            this.pnlVipDetail.LineColor = System.Drawing.Color.FromArgb(224, 229, 239);
            this.pnlVipDetail.LineWidth = 2;
            this.pnlVipDetail.Location = new System.Drawing.Point(4, 50);
            this.pnlVipDetail.Name = "pnlVipDetail";
            this.pnlVipDetail.PanelRadius = 10;
            this.pnlVipDetail.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlVipDetail.RightBottom")));
            this.pnlVipDetail.Size = new System.Drawing.Size(204, 69);
            this.pnlVipDetail.TabIndex = 0;
            // 
            // pnlVipHold
            // 
            this.pnlVipHold.BackColor = System.Drawing.Color.Transparent;
            this.pnlVipHold.Borders.TopWidth = 0;
            this.pnlVipHold.Controls.Add(this.lblVipExpire);
            this.pnlVipHold.Controls.Add(this.btnVipBuy);
            this.pnlVipHold.Controls.Add(this.lblVipName);
            this.pnlVipHold.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlVipHold.DuiBackgroundRender.BorderColor = System.Drawing.Color.Gainsboro;
            this.pnlVipHold.DuiBackgroundRender.BorderWidth = 0;
            this.pnlVipHold.DuiBackgroundRender.Radius = 5;
            this.pnlVipHold.Location = new System.Drawing.Point(0, 16);
            this.pnlVipHold.Name = "pnlVipHold";
            this.pnlVipHold.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlVipHold.RightBottom")));
            this.pnlVipHold.Size = new System.Drawing.Size(204, 53);
            this.pnlVipHold.TabIndex = 2;
            this.pnlVipHold.Text = "dSkinPanel4";
            // 
            // lblVipExpire
            // 
            this.lblVipExpire.AutoEllipsis = true;
            this.lblVipExpire.AutoSize = false;
            this.lblVipExpire.Font = new System.Drawing.Font("Microsoft YaHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblVipExpire.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblVipExpire.Location = new System.Drawing.Point(7, 25);
            this.lblVipExpire.Margin = new System.Windows.Forms.Padding(0);
            this.lblVipExpire.Name = "lblVipExpire";
            this.lblVipExpire.Size = new System.Drawing.Size(101, 24);
            this.lblVipExpire.TabIndex = 1;
            this.lblVipExpire.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVipExpire.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnVipBuy
            // 
            this.btnVipBuy.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnVipBuy.AutoSize = false;
            this.btnVipBuy.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnVipBuy.Borders.TopWidth = 0;
            this.btnVipBuy.ButtonBorderWidth = 0;
            this.btnVipBuy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVipBuy.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnVipBuy.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnVipBuy.DuiBackgroundRender.Radius = 24;
            this.btnVipBuy.DuiBackgroundRender.RenderBorders = true;
            this.btnVipBuy.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnVipBuy.ForeColor = System.Drawing.Color.White;
            this.btnVipBuy.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnVipBuy.HoverImage = null;
            this.btnVipBuy.Location = new System.Drawing.Point(137, 12);
            this.btnVipBuy.Margin = new System.Windows.Forms.Padding(0);
            this.btnVipBuy.Name = "btnVipBuy";
            this.btnVipBuy.NormalImage = null;
            this.btnVipBuy.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnVipBuy.PressedImage = null;
            this.btnVipBuy.Radius = 4;
            this.btnVipBuy.ShowButtonBorder = true;
            this.btnVipBuy.Size = new System.Drawing.Size(59, 24);
            this.btnVipBuy.SudokuPartitionWidth = new System.Windows.Forms.Padding(0);
            this.btnVipBuy.TabIndex = 0;
            this.btnVipBuy.Text = "续费升级";
            this.btnVipBuy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVipBuy.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnVipBuy.TextPadding = 0;
            this.btnVipBuy.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnVipBuy.Click += new System.EventHandler(this.BtnVipBuy_Click);
            // 
            // lblVipName
            // 
            this.lblVipName.AutoEllipsis = true;
            this.lblVipName.AutoSize = false;
            this.lblVipName.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblVipName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblVipName.Location = new System.Drawing.Point(8, 7);
            this.lblVipName.Margin = new System.Windows.Forms.Padding(0);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(87, 16);
            this.lblVipName.TabIndex = 0;
            this.lblVipName.Text = "保险择优";
            this.lblVipName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVipName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // tableVIP1
            // 
            this.tableVIP1.BackColor = System.Drawing.Color.Transparent;
            this.tableVIP1.BitmapCache = false;
            this.tableVIP1.ColumnCount = 3;
            this.tableVIP1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableVIP1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableVIP1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableVIP1.Controls.Add(this.picVip, 0, 0);
            this.tableVIP1.Location = new System.Drawing.Point(2, 2);
            this.tableVIP1.Name = "tableVIP1";
            this.tableVIP1.RightBottom = ((System.Drawing.Image)(resources.GetObject("tableVIP1.RightBottom")));
            this.tableVIP1.RowCount = 1;
            this.tableVIP1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableVIP1.Size = new System.Drawing.Size(167, 56);
            this.tableVIP1.TabIndex = 0;
            // 
            // picVip
            // 
            this.picVip.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picVip.Image = global::TorveRex.Pro.Properties.Resources.vip_yellow;
            this.picVip.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.vip_yellow};
            this.picVip.Location = new System.Drawing.Point(9, 10);
            this.picVip.Name = "picVip";
            this.picVip.Size = new System.Drawing.Size(36, 36);
            this.picVip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picVip.TabIndex = 0;
            this.picVip.Tag = "0";
            this.picVip.Text = "dSkinPictureBox2";
            this.picVip.MouseEnter += new System.EventHandler(this.PicVip_MouseEnter);
            // 
            // pnlMenus
            // 
            this.pnlMenus.BackColor = System.Drawing.Color.Transparent;
            this.pnlMenus.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pnlMenus.Borders.LeftWidth = 0;
            this.pnlMenus.Borders.RightWidth = 0;
            this.pnlMenus.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pnlMenus.Controls.Add(this.pnlOrder);
            this.pnlMenus.Controls.Add(this.pnlLogout);
            this.pnlMenus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMenus.Location = new System.Drawing.Point(0, 239);
            this.pnlMenus.Name = "pnlMenus";
            this.pnlMenus.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMenus.RightBottom")));
            this.pnlMenus.Size = new System.Drawing.Size(213, 40);
            this.pnlMenus.TabIndex = 2;
            this.pnlMenus.Text = "dSkinPanel3";
            // 
            // pnlOrder
            // 
            this.pnlOrder.BackColor = System.Drawing.Color.Transparent;
            this.pnlOrder.Controls.Add(this.lblOrder);
            this.pnlOrder.Controls.Add(this.pnlPicOrder);
            this.pnlOrder.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlOrder.Location = new System.Drawing.Point(0, 0);
            this.pnlOrder.Name = "pnlOrder";
            this.pnlOrder.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlOrder.RightBottom")));
            this.pnlOrder.Size = new System.Drawing.Size(106, 40);
            this.pnlOrder.TabIndex = 3;
            this.pnlOrder.Text = "dSkinPanel5";
            // 
            // lblOrder
            // 
            this.lblOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrder.EffectColor = System.Drawing.Color.Transparent;
            this.lblOrder.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblOrder.Location = new System.Drawing.Point(40, 0);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(66, 40);
            this.lblOrder.TabIndex = 0;
            this.lblOrder.Text = "订单管理";
            this.lblOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOrder.Click += new System.EventHandler(this.LblOrder_Click);
            this.lblOrder.MouseEnter += new System.EventHandler(this.LblOrder_MouseEnter);
            this.lblOrder.MouseLeave += new System.EventHandler(this.LblOrder_MouseLeave);
            // 
            // pnlPicOrder
            // 
            this.pnlPicOrder.BackColor = System.Drawing.Color.Transparent;
            this.pnlPicOrder.Controls.Add(this.picOrder);
            this.pnlPicOrder.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPicOrder.Location = new System.Drawing.Point(0, 0);
            this.pnlPicOrder.Name = "pnlPicOrder";
            this.pnlPicOrder.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlPicOrder.RightBottom")));
            this.pnlPicOrder.Size = new System.Drawing.Size(40, 40);
            this.pnlPicOrder.TabIndex = 2;
            this.pnlPicOrder.Text = "dSkinPanel6";
            this.pnlPicOrder.MouseEnter += new System.EventHandler(this.LblOrder_MouseEnter);
            this.pnlPicOrder.MouseLeave += new System.EventHandler(this.LblOrder_MouseLeave);
            // 
            // picOrder
            // 
            this.picOrder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picOrder.Image = global::TorveRex.Pro.Properties.Resources.order;
            this.picOrder.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.order};
            this.picOrder.Location = new System.Drawing.Point(12, 9);
            this.picOrder.Name = "picOrder";
            this.picOrder.Padding = new System.Windows.Forms.Padding(10);
            this.picOrder.Size = new System.Drawing.Size(20, 20);
            this.picOrder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picOrder.TabIndex = 1;
            this.picOrder.Text = "dSkinPictureBox1";
            this.picOrder.Click += new System.EventHandler(this.LblOrder_Click);
            this.picOrder.MouseEnter += new System.EventHandler(this.LblOrder_MouseEnter);
            this.picOrder.MouseLeave += new System.EventHandler(this.LblOrder_MouseLeave);
            // 
            // pnlLogout
            // 
            this.pnlLogout.BackColor = System.Drawing.Color.Transparent;
            this.pnlLogout.Controls.Add(this.lblLogout);
            this.pnlLogout.Controls.Add(this.pnlPicLogout);
            this.pnlLogout.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlLogout.Location = new System.Drawing.Point(106, 0);
            this.pnlLogout.Name = "pnlLogout";
            this.pnlLogout.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLogout.RightBottom")));
            this.pnlLogout.Size = new System.Drawing.Size(107, 40);
            this.pnlLogout.TabIndex = 3;
            this.pnlLogout.Text = "dSkinPanel7";
            // 
            // lblLogout
            // 
            this.lblLogout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLogout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLogout.EffectColor = System.Drawing.Color.Transparent;
            this.lblLogout.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblLogout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lblLogout.Location = new System.Drawing.Point(40, 0);
            this.lblLogout.Name = "lblLogout";
            this.lblLogout.Size = new System.Drawing.Size(67, 40);
            this.lblLogout.TabIndex = 3;
            this.lblLogout.Text = "退出登录";
            this.lblLogout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLogout.Click += new System.EventHandler(this.LblLogout_Click);
            this.lblLogout.MouseEnter += new System.EventHandler(this.LblLogout_MouseEnter);
            this.lblLogout.MouseLeave += new System.EventHandler(this.LblLogout_MouseLeave);
            // 
            // pnlPicLogout
            // 
            this.pnlPicLogout.BackColor = System.Drawing.Color.Transparent;
            this.pnlPicLogout.Controls.Add(this.picLogout);
            this.pnlPicLogout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlPicLogout.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPicLogout.ForeColor = System.Drawing.Color.Transparent;
            this.pnlPicLogout.Location = new System.Drawing.Point(0, 0);
            this.pnlPicLogout.Name = "pnlPicLogout";
            this.pnlPicLogout.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlPicLogout.RightBottom")));
            this.pnlPicLogout.Size = new System.Drawing.Size(40, 40);
            this.pnlPicLogout.TabIndex = 4;
            this.pnlPicLogout.Text = "dSkinPanel8";
            this.pnlPicLogout.Click += new System.EventHandler(this.LblLogout_Click);
            this.pnlPicLogout.MouseEnter += new System.EventHandler(this.LblLogout_MouseEnter);
            this.pnlPicLogout.MouseLeave += new System.EventHandler(this.LblLogout_MouseLeave);
            // 
            // picLogout
            // 
            this.picLogout.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picLogout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLogout.Image = global::TorveRex.Pro.Properties.Resources.exit;
            this.picLogout.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.exit};
            this.picLogout.Location = new System.Drawing.Point(12, 9);
            this.picLogout.Name = "picLogout";
            this.picLogout.Padding = new System.Windows.Forms.Padding(10);
            this.picLogout.Size = new System.Drawing.Size(20, 20);
            this.picLogout.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogout.TabIndex = 1;
            this.picLogout.Text = "dSkinPictureBox1";
            this.picLogout.Click += new System.EventHandler(this.LblLogout_Click);
            this.picLogout.MouseEnter += new System.EventHandler(this.LblLogout_MouseEnter);
            this.picLogout.MouseLeave += new System.EventHandler(this.LblLogout_MouseLeave);
            // 
            // pnlHead
            // 
            this.pnlHead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(251)))));
            this.pnlHead.Controls.Add(this.lblCompany);
            this.pnlHead.Controls.Add(this.lblName);
            this.pnlHead.Controls.Add(this.picHead);
            this.pnlHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(251)))));
            this.pnlHead.DuiBackgroundRender.Radius = 15;
            this.pnlHead.Location = new System.Drawing.Point(0, 0);
            this.pnlHead.Name = "pnlHead";
            this.pnlHead.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlHead.RightBottom")));
            this.pnlHead.Size = new System.Drawing.Size(213, 74);
            this.pnlHead.TabIndex = 1;
            this.pnlHead.Text = "dSkinPanel3";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoEllipsis = true;
            this.lblCompany.AutoSize = false;
            this.lblCompany.Font = new System.Drawing.Font("Microsoft YaHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblCompany.Location = new System.Drawing.Point(66, 40);
            this.lblCompany.Margin = new System.Windows.Forms.Padding(0);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(138, 19);
            this.lblCompany.TabIndex = 2;
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCompany.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblName
            // 
            this.lblName.AutoSize = false;
            this.lblName.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblName.Location = new System.Drawing.Point(66, 10);
            this.lblName.Margin = new System.Windows.Forms.Padding(0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(131, 22);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "13900000000";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picHead
            // 
            this.picHead.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picHead.BackColor = System.Drawing.Color.White;
            this.picHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.picHead.DuiBackgroundRender.Radius = 46;
            this.picHead.DuiBackgroundRender.RenderBorders = true;
            this.picHead.Image = null;
            this.picHead.Images = new System.Drawing.Image[1];
            this.picHead.Location = new System.Drawing.Point(12, 12);
            this.picHead.Name = "picHead";
            this.picHead.Size = new System.Drawing.Size(46, 46);
            this.picHead.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picHead.TabIndex = 0;
            this.picHead.TabStop = false;
            // 
            // picJct
            // 
            this.picJct.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picJct.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picJct.Image = global::TorveRex.Pro.Properties.Resources.vip_gray;
            this.picJct.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.vip_gray};
            this.picJct.Location = new System.Drawing.Point(64, 10);
            this.picJct.Name = "picJct";
            this.picJct.Size = new System.Drawing.Size(36, 36);
            this.picJct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picJct.TabIndex = 0;
            this.picJct.Tag = "1";
            this.picJct.Text = "dSkinPictureBox2";
            this.picJct.MouseEnter += new System.EventHandler(this.PicVip_MouseEnter);
            // 
            // picBxt
            // 
            this.picBxt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picBxt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBxt.Image = global::TorveRex.Pro.Properties.Resources.vip_gray;
            this.picBxt.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.vip_gray};
            this.picBxt.Location = new System.Drawing.Point(120, 10);
            this.picBxt.Name = "picBxt";
            this.picBxt.Size = new System.Drawing.Size(36, 36);
            this.picBxt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBxt.TabIndex = 0;
            this.picBxt.Tag = "2";
            this.picBxt.Text = "dSkinPictureBox3";
            this.picBxt.MouseEnter += new System.EventHandler(this.PicVip_MouseEnter);
            // 
            // frmLoginInfo
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(213, 279);
            this.ControlBox = false;
            this.Controls.Add(this.pnlLoginInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmLoginInfo";
            this.Opacity = 0.98D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmLoginInfo";
            this.Deactivate += new System.EventHandler(this.FrmLoginInfo_Deactivate);
            this.Load += new System.EventHandler(this.FrmLoginInfo_Load);
            this.pnlLoginInfo.ResumeLayout(false);
            this.pnlVip.ResumeLayout(false);
            this.pnlVipHold.ResumeLayout(false);
            this.tableVIP1.ResumeLayout(false);
            this.pnlMenus.ResumeLayout(false);
            this.pnlOrder.ResumeLayout(false);
            this.pnlOrder.PerformLayout();
            this.pnlPicOrder.ResumeLayout(false);
            this.pnlLogout.ResumeLayout(false);
            this.pnlLogout.PerformLayout();
            this.pnlPicLogout.ResumeLayout(false);
            this.pnlHead.ResumeLayout(false);
            this.pnlVipDetail.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
