/*
 * Borderless popup form that shows the signed-in user's name or company, avatar and membership
 * badge, plus order-centre and logout rows. Load reads the user from AdvanceTBGlobalInfo.gUser,
 * fills the header and binds the membership icon. Hovering a badge fills the detail panel and
 * resizes the form through SetSize. The popup closes itself on Deactivate or when a 3-second timer
 * finds the mouse outside it. Each handler that opens a dialog first unhooks Deactivate and stops
 * the timer, then restores both afterwards, so the popup survives while the child dialog has
 * focus.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.Component;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    public class frmLoginInfo_Light : Form
    {
        /// <summary>
        /// SetSize runs after InitializeComponent because it reads the designer heights of the
        /// header, the badge table and the detail panel.
        /// </summary>
        public frmLoginInfo_Light()
        {
            InitializeComponent();
            SetSize();
        }
        /// <summary>
        /// Set from AdvanceTBGlobalInfo.gUser in Load; BindPic and BindVipDetail read it, so
        /// neither may run before Load.
        /// </summary>
        public TBTool_User user;
        /// <summary>
        /// Must be a HomeLoginBase; the order, logout and buy handlers cast it without checking,
        /// and the order handler also casts its ParentForm to EpHomeBase.
        /// </summary>
        public Control ctrLoginTop;
        /// <summary>
        /// Handed to the order-centre WebBrowserForm.
        /// </summary>
        public TBContext TBContext;
        /// <summary>
        /// INI file in the application base directory; the logout handler writes its saved login
        /// values here.
        /// </summary>
        public string path = AppDomain.CurrentDomain.BaseDirectory + "\\TBTool.ini";
        /// <summary>
        /// Cached by CreateParams each time the window handle is created, and read by WndProc when
        /// handling WM_NCPAINT.
        /// </summary>
        private bool m_aeroEnabled;

        /// <summary>
        /// Four ints in declaration order, passed by reference to DwmExtendFrameIntoClientArea.
        /// </summary>
        public struct MARGINS
        {
            public int leftWidth;
            public int rightWidth;
            public int topHeight;
            public int bottomHeight;
        }

        #region 椭圆
        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect,int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);

        #endregion
        #region 去边框阴影

        [DllImport("dwmapi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset);

        [DllImport("dwmapi.dll")]
        public static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        [DllImport("dwmapi.dll")]
        public static extern int DwmIsCompositionEnabled(ref int pfEnabled);
        #endregion

        [DllImport("User32.dll")]
        public static extern int SetWindowRgn(IntPtr hwnd, IntPtr hRgn, bool bRedraw);

        [DllImport("Gdi32.dll", CharSet = CharSet.Ansi)]
        public static extern int DeleteObject(IntPtr hObject);

        /// <summary>
        /// Closes and disposes on any focus loss; LblOrder_Click, LblLogout_Click and
        /// BtnVipBuy_Click detach this handler while their dialogs are open.
        /// </summary>
        public void frmLoginInfo_Light_Deactivate(object sender, EventArgs e)
        {
            Close();
            Dispose();
        }

        /// <summary>
        /// Runs every 3000 ms while the timer is enabled and closes the popup once the cursor is
        /// outside the client area in screen coordinates. Any exception, for example from a form
        /// that has already been disposed, stops the timer so it never ticks again.
        /// </summary>
        private void TimerClose_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!this.RectangleToScreen(this.ClientRectangle).Contains(Control.MousePosition))
                    frmLoginInfo_Light_Deactivate(sender, e);
            }
            catch
            {
                timerClose.Stop();
                timerClose.Enabled = false;
            }

        }

        /// <summary>
        /// The radius change applies only to the three listed ThemeType values; all other themes
        /// keep the designer radius.
        /// </summary>
        private void frmLoginInfo_Light_Load(object sender, EventArgs e)
        {
            string tp = BasicDB.Instance.ThemeType;
            if (tp == "北京市" || tp == "绍兴市" || tp == "衢州市")
            {
                btnVipBuy.DuiBackgroundRender.Radius = 24;
            }


            user = AdvanceTBGlobalInfo.gUser;
            // UKey logins show only one label: lblName spans the full header height beside the
            // avatar (213 - 12 - 46 - 10 = 145 px wide) and shows the company, falling back to
            // CertDanweiName.
            if (user.LoginType.Equals("UKey"))
            {
                lblName.Size = new Size(pnlHead.Width - picHead.Location.X - picHead.Width - 10, pnlHead.Height);
                lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lblName.Text = string.IsNullOrEmpty(user.BQCompanyName) ? user.CertDanweiName : user.BQCompanyName;
                lblName.Location = new Point(lblName.Location.X, 0);
                lblCompany.Visible = false;
            }
            else
            {
                // The name falls back to Phone when UserName is empty. When there is no company,
                // the name is centred vertically exactly as in the UKey branch.
                lblName.Text = string.IsNullOrEmpty(user.UserName) ? user.Phone : user.UserName;
                lblCompany.Text = user.BQCompanyName;
                dSkinToolTip1.SetToolTip(lblCompany, user.BQCompanyName);

                if (string.IsNullOrEmpty(user.BQCompanyName))
                {
                    lblName.Size = new Size(pnlHead.Width - picHead.Location.X - picHead.Width - 10, pnlHead.Height);
                    lblName.Location = new Point(lblName.Location.X, 0);
                    lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    lblCompany.Visible = false;
                }

                // The avatar is downloaded synchronously on the UI thread. Any failure, including
                // an empty or bad URL, falls back to the default head image.
                try
                {
                  
                    using (var stream = WebRequest.Create(user.HeadPicUrl).GetResponse().GetResponseStream())
                    {
                        using (Image image = Image.FromStream(stream))
                        {
                            // Copying into a new Bitmap detaches the image from the stream, so
                            // both usings can dispose the stream and the source image.
                            picHead.Image = new Bitmap(image);
                        }
                    }
                }
                catch
                {
                    picHead.Image= Properties.Resources.defaultHead;
                }
            }
            BindPic();
        }

        /// <summary>
        /// 根据会员状态绑定图标
        /// </summary>
        private void BindPic()
        {
            // The badge is gold only while IsVip is set and ExpireDate is later than
            // SystemHelper's current time.
            DateTime nowData = new SystemHelper().NowTime();
            if (user.IsVip && user.ExpireDate > nowData)
                picVip.Image = Properties.Resources.vip_icon_V;
            else
                picVip.Image = Properties.Resources.vip_icon;
            // Simulates hovering the main badge so the detail panel opens on the primary
            // membership by default. Null event args are fine because only sender is used.
            PicVip_MouseEnter(picVip, null);
        }

        /// <summary>
        /// 订单中心
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblOrder_Click(object sender, EventArgs e)
        {
            // Prevents the popup from closing when the modal web form takes focus.
            this.Deactivate -= frmLoginInfo_Light_Deactivate;
            timerClose.Stop();
            string orderUrl = BasicDB.Instance.BQ_OrderUrl;
            string productGuid = BasicDB.Instance.BQ_ProductGuid;
            // On a missing URL this returns with Deactivate still detached and the timer stopped.
            if (string.IsNullOrEmpty(orderUrl))
            {
                MsgBox.ShowError("订单地址未配置，请联系管理员!");
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            // productguid is added only when it is absent, compared case-insensitively. userguid
            // and dogid are appended unconditionally. Example: "order" with product "p1", user
            // "u1" and an empty dog number becomes "order?productguid=p1&userguid=u1".
            if (!string.IsNullOrEmpty(productGuid))
            {
                if (!orderUrl.ToLower().Contains("productguid="))
                {
                    if (orderUrl.Contains("?"))
                        orderUrl += "&";
                    else
                        orderUrl += "?";
                    orderUrl = orderUrl + "productguid=" + productGuid;
                }
            }

            if (!string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid))
            {
                if (orderUrl.Contains("?"))
                    orderUrl += "&";
                else
                    orderUrl += "?";
                orderUrl = orderUrl + "userguid=" + AdvanceTBGlobalInfo.gUser.UserGuid;
            }
            if (!string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDogNum))
            {
                if (orderUrl.Contains("?"))
                    orderUrl += "&";
                else
                    orderUrl += "?";
                orderUrl = orderUrl + "dogid=" + AdvanceTBGlobalInfo.gUser.CertDogNum;
            }
            Form ParentForm = ((HomeLoginBase)ctrLoginTop).ParentForm;
            EpHomeBase ep = (EpHomeBase)ParentForm;
            // The mask stays on the parent until ShowDialog returns, then is removed before the
            // popup's auto-close is restored.
            ep.ShowMaskLayer();
            WebBrowserForm webF = new WebBrowserForm("订单中心", orderUrl, "订单中心");
            webF.Size = new Size(1100, 800);
            webF.TBContext = TBContext;
            webF.ShowDialog(ParentForm);
            ep.HideMaskLayer();
            this.Deactivate += frmLoginInfo_Light_Deactivate;
            timerClose.Start();

        }

        /// <summary>
        /// 订单中心鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblOrder_MouseLeave(object sender, EventArgs e)
        {
            pnlOrder.BackColor = Color.Transparent;
        }

        /// <summary>
        /// 订单中心鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblOrder_MouseEnter(object sender, EventArgs e)
        {
            pnlOrder.BackColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblLogout_Click(object sender, EventArgs e)
        {
            // Suspends auto-close so the confirmation box does not dismiss the popup.
            this.Deactivate -= frmLoginInfo_Light_Deactivate;
            timerClose.Stop();
            if (MsgBox.ShowQuestionYesNo("确认要退出吗？"))
            {
                string Phone = AdvanceTBGlobalInfo.gUser.Phone;
                string currentUserGuid = AdvanceTBGlobalInfo.gUser.UserGuid;
                string errormsg = "";
                // The local INI state is reset only when the server logout succeeds. The last
                // phone is kept, while the trade number, certificate number, auto-login and
                // remember flags are cleared.
                if (ProLoginHelper.UserLogout(currentUserGuid, ref errormsg))
                {
                    try
                    {
                        ((HomeLoginBase)ctrLoginTop).InitLogin();
                        ((HomeLoginBase)ctrLoginTop).AfterLogout();
                        RWIniHelper.WriteValue("USERLOGINFO", "LASTPHONE", Phone, path);
                        RWIniHelper.WriteValue("USERLOGINFO", "TRADENO", "", path);
                        RWIniHelper.WriteValue("USERLOGINFO", "AUTOLOGIN", "false", path);
                        RWIniHelper.WriteValue("USERLOGINFO", "REMEMBER", "false", path);
                        CacheUserHelper.ClearCacheUser();
                        RWIniHelper.WriteValue("LOGINCERT", "CERTNO", "", path);

                        Close();
                        Dispose();
                    }
                    catch (Exception ex)
                    {
                        // On failure the handlers are restored here; the Enabled check below then
                        // skips a second subscription.
                        this.Deactivate += frmLoginInfo_Light_Deactivate;
                        timerClose.Start();
                    }
                }
            }
            // Covers the "No" answer and a failed server logout. Once Close/Dispose has run,
            // IsDisposed is true and nothing is reattached.
            if (!IsDisposed && !timerClose.Enabled)
            {
                this.Deactivate += frmLoginInfo_Light_Deactivate;
                timerClose.Start();
            }
        }

        /// <summary>
        /// 退出鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblLogout_MouseEnter(object sender, EventArgs e)
        {
            pnlLogout.BackColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// 退出鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblLogout_MouseLeave(object sender, EventArgs e)
        {
            pnlLogout.BackColor = Color.White;
        }

        /// <summary>
        /// 动态调整窗体大小
        /// </summary>
        private void SetSize()
        {
            // Form height = header + badge area + twice the order row height, reserving room for
            // the menu row and logout row. With the detail panel visible: 74 + (50 + 69 + 10) + 2
            // × 40 = 283. With it hidden: 74 + 56 + 80 = 210.
            int height1 = tableVIP1.Height;

            height1 = pnlVipDetail.Visible ? pnlVipDetail.Location.Y + pnlVipDetail.Height + 10 : height1;
            pnlVip.Height = height1 ;

            int height = pnlHead.Height + height1 ;

            height += pnlOrder.Height* 2;

            this.Height = height;
        }

        /// <summary>
        /// 鼠标移动至会员图标-联动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PicVip_MouseEnter(object sender, EventArgs e)
        {
            // Expects sender to be a DSkinPictureBox with a string Tag whose parent is a
            // DSkinTableLayoutPanel. The local pnlVip is that table, not the field of the same
            // name.
            pnlVipDetail.Visible=true;
            DSkinPictureBox pic = (DSkinPictureBox)sender;
            BindVipDetail(pic.Tag.ToString());
            DSkinTableLayoutPanel pnlVip = (DSkinTableLayoutPanel)pic.Parent;
            int c = pnlVip.GetCellPosition(pic).Column;//pic在table对象中的列
            int x = pnlVip.Location.X;

            // Places the detail panel's arrow under the badge centre in the panel's own
            // coordinates. For picVip: 2 + 9 + 36 / 2 - 4 = 25.
            x += pic.Location.X + (pic.Width / 2) - pnlVipDetail.Location.X;
            pnlVipDetail.ArrowPosition = new Point(x, 0);
            pnlVipDetail.Refresh();
            // Must follow BindVipDetail, because the panel height it sets feeds the form height.
            SetSize();


        }

        /// <summary>
        /// 会员详情详细数据
        /// </summary>
        /// <param name="Tag"></param>
        private void BindVipDetail(string Tag)
        {
            // An unknown Tag hides the panel but still runs the member branch below, with empty
            // name and expiry text, because IsVip starts as true.
            bool IsVip = true;
            string expireDate = "";
            string vipName = "";
            switch (Tag)
            {
                case "vip":
                    IsVip = user.IsVip;
                    vipName = BasicDB.Instance.VipName;
                    expireDate = IsVip ? user.ExpireDate.ToString("yyyy-MM-dd") + "到期" : "";
                    break;
                case "jct":
                    IsVip = user.JctVip;
                    vipName = "交易场会员";
                    expireDate = IsVip ? user.JctExpireDate.ToString("yyyy-MM-dd") + "到期" : "";
                    break;
                case "bxt":
                    IsVip = user.BxtVip;
                    vipName = "保险通会员";
                    expireDate = IsVip ? user.BxtExpireDate.ToString("yyyy-MM-dd") + "到期" : "";
                    break;
                default:
                    pnlVipDetail.Visible = false;
                    break;
            }
            btnVipBuy.Tag = Tag;
            lblVipName.Text = vipName;

            // The button is resized first because both branches position it by its 25 px height.
            btnVipBuy.Size = new Size(60, 25);
            // Member layout with the 14 px font: name height 16, holder 25 + 16 + 7 = 48, button
            // top (48 - 25) / 2 = 11, detail height 48 + 8 = 56.
            if (IsVip)
            {
                //会员名称高度根据字体大小进行更改
                lblVipName.Height = Convert.ToInt32(lblVipName.Font.Size) + 2; 
                
                //会员
                //buy按钮上下居中
                btnVipBuy.Text = "续费";
                lblVipExpire.Visible = true;
                pnlVipHold.Height = lblVipExpire.Location.Y +  lblVipName.Height + lblVipName.Location.Y;
                btnVipBuy.Location = new Point(btnVipBuy.Location.X, (pnlVipHold.Height - btnVipBuy.Height) / 2);

                lblVipExpire.Text = expireDate;

            }
            else
            {
                //非会员
                btnVipBuy.Text = "购买";
                // Non-member layout: name height 25, holder 7 × 2 + 25 = 39, button aligned with
                // the name at Y 7, detail height 39 + 8 = 47.
                lblVipName.Height = btnVipBuy.Height;
                lblVipExpire.Visible = false;
                pnlVipHold.Height = lblVipName.Location.Y * 2  + lblVipName.Height;
                btnVipBuy.Location = new Point(btnVipBuy.Location.X, lblVipName.Location.Y);
            }
            // The arrow height is added on top of the holder so the arrow is not clipped.
            pnlVipDetail.Height = pnlVipHold.Height + pnlVipDetail.ArrowSize.Height;
        }

        /// <summary>
        /// 购买会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnVipBuy_Click(object sender, EventArgs e)
        {
            // Auto-close is suspended for the duration of ShowVipForm and restored afterwards.
            this.Deactivate -= frmLoginInfo_Light_Deactivate;
            timerClose.Stop();
            ((HomeLoginBase)ctrLoginTop).ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
            this.Deactivate += frmLoginInfo_Light_Deactivate;
            timerClose.Start();
        }
        /// <summary>
        /// Evaluated whenever the handle is created. Without desktop composition it adds the
        /// CS_DROPSHADOW class style so the borderless window still gets a shadow.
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

        /// <summary>
        /// Aero被激活的时候为真
        /// </summary>
        /// <returns></returns>
        private bool CheckAeroEnabled()
        {
            // Composition is queried only on Windows Vista or later. If the DWM call fails,
            // enabled stays 0, which is read as false.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                int enabled = 0;
                DwmIsCompositionEnabled(ref enabled);
                return (enabled == 1) ? true : false;
            }
            return false;
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // With composition on, DWM non-client rendering is enabled and the frame is
                // extended 1 px on each side to keep a DWM shadow. The message is swallowed in
                // both cases, so default non-client painting never runs.
                case 0x85://WM_NCPAINT
                    if (m_aeroEnabled)
                    {
                        int attrValue = 2;
                        DwmSetWindowAttribute(this.Handle, 2, ref attrValue, sizeof(int));
                        MARGINS margins = new MARGINS()
                        {
                            bottomHeight = 1,
                            leftWidth = 1,
                            rightWidth = 1,
                            topHeight = 1
                        };
                        DwmExtendFrameIntoClientArea(this.Handle, ref margins);
                    }
                    return;//阻断WM_NCPAINT
                // The default hit test runs first; within 5 px of an edge it is replaced with the
                // matching resize code. Example in a 213×279 client: (210, 276) meets X ≥ 208 and
                // Y ≥ 274, giving 17 (bottom-right). Interior points keep the default result.
                case 0x84:
                    {
                        base.WndProc(ref m);
                        // LParam packs screen coordinates as x in the low 16 bits and y in the
                        // high 16 bits, each a signed value.
                        Point vPoint = new Point((short)((int)m.LParam & 0xFFFF),(short)((int)m.LParam >>16 & 0xFFFF));
                        vPoint = PointToClient(vPoint);
                        if (vPoint.X <= 5)
                            if (vPoint.Y <= 5)
                                m.Result = (IntPtr)13;
                            else if (vPoint.Y >= ClientSize.Height - 5)
                                m.Result = (IntPtr)16;
                            else m.Result = (IntPtr)10;
                        else if (vPoint.X >= ClientSize.Width - 5)
                            if (vPoint.Y <= 5)
                                m.Result = (IntPtr)14;
                            else if (vPoint.Y >= ClientSize.Height - 5) m.Result = (IntPtr)17;
                            else m.Result = (IntPtr)11;
                        else if (vPoint.Y <= 5)
                            m.Result = (IntPtr)12;
                        else if (vPoint.Y >= ClientSize.Height - 5)
                            m.Result = (IntPtr)15;
                        return;
                    }
                // A left-button press on the form's own surface is replayed as a caption press, so
                // dragging anywhere on the form moves the window.
                case 0x0201://鼠标左键按下的消息
                    m.Msg = 0x00A1;//更改消息为非客户区按下鼠标
                    m.LParam = IntPtr.Zero;//默认值
                    m.WParam = new IntPtr(2);//鼠标放在标题栏内
                    base.WndProc(ref m);
                    return;
            }
            base.WndProc(ref m);//调用父类函数
            if (m.Msg == 0x84) //窗口悬浮
            {
                if ((int)m.Result == 0x1)
                    m.Result = (IntPtr)0x2;

            }
        }

        /// <summary>
        /// Builds a clipping region from the outer panel's radius, using GetRoundedRectPath below.
        /// </summary>
        private void SetWindowRegion()
        {
            System.Drawing.Drawing2D.GraphicsPath FormPath;
            FormPath = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, this.Width, this.Height);
            FormPath = GetRoundedRectPath(rect, pnlLoginInfo.DuiBackgroundRender.Radius);
            this.Region = new System.Drawing.Region(FormPath);
        }
        /// <summary>
        /// The arc box side equals radius, so each corner arc has half that radius. For a 213×279
        /// rect with radius 5, the arc boxes sit at (0,0), (208,0), (208,274) and (0,274), traced
        /// clockwise from the top-left.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetRoundedRectPath(System.Drawing.Rectangle rect, int radius)
        {
            int diameter = radius;
            var arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            var path = new GraphicsPath();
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

        /// <summary>
        /// The GDI rounded region is one pixel larger than the form on the right and bottom, and
        /// uses rgnRadius as the ellipse width and height.
        /// </summary>
        public void SetFormRoundRectRgn(Form form, int rgnRadius)
        {
            IntPtr hRgn = CreateRoundRectRgn(0, 0, form.Width + 1, form.Height + 1, rgnRadius, rgnRadius);
            SetWindowRgn(form.Handle, hRgn, true);
            DeleteObject(hRgn);
        }

        /// <summary>
        /// Disposes the designer container, which owns the timer and the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The close timer is created already enabled with a 3000 ms interval, so the mouse check
        /// runs from construction. Load and Deactivate are wired at the end. picJct and picBxt
        /// carry the tags "jct" and "bxt" and share PicVip_MouseEnter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoginInfo_Light));
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlLoginInfo = new DSkin.Controls.DSkinPanel();
            this.pnlLogout = new DSkin.Controls.DSkinPanel();
            this.lblLogout = new DSkin.Controls.DSkinLabel();
            this.pnlPicLogout = new DSkin.Controls.DSkinPanel();
            this.picLogout = new DSkin.Controls.DSkinPictureBox();
            this.pnlMenus = new DSkin.Controls.DSkinPanel();
            this.pnlOrder = new DSkin.Controls.DSkinPanel();
            this.lblOrder = new DSkin.Controls.DSkinLabel();
            this.pnlPicOrder = new DSkin.Controls.DSkinPanel();
            this.picOrder = new DSkin.Controls.DSkinPictureBox();
            this.pnlVip = new DSkin.Controls.DSkinPanel();
            this.tableVIP1 = new DSkin.Controls.DSkinTableLayoutPanel();
            this.picVip = new DSkin.Controls.DSkinPictureBox();
            this.pnlHead = new DSkin.Controls.DSkinPanel();
            this.lblCompany = new TalreNex.Controls.ContentLabel();
            this.lblName = new TalreNex.Controls.HeaderLabel();
            this.picHead = new DSkin.Controls.DSkinPictureBox();
            this.picJct = new DSkin.Controls.DSkinPictureBox();
            this.picBxt = new DSkin.Controls.DSkinPictureBox();
            this.pnlVipDetail = new TorveRex.Pro.Component.CtrTipPanel();
            this.pnlVipHold = new DSkin.Controls.DSkinPanel();
            this.lblVipExpire = new TalreNex.Controls.ContentLabel();
            this.btnVipBuy = new TalreNex.Controls.BlueButton();
            this.lblVipName = new TalreNex.Controls.ContentLabel();
            this.pnlLoginInfo.SuspendLayout();
            this.pnlLogout.SuspendLayout();
            this.pnlPicLogout.SuspendLayout();
            this.pnlMenus.SuspendLayout();
            this.pnlOrder.SuspendLayout();
            this.pnlPicOrder.SuspendLayout();
            this.pnlVip.SuspendLayout();
            this.tableVIP1.SuspendLayout();
            this.pnlHead.SuspendLayout();
            this.pnlVipDetail.SuspendLayout();
            this.pnlVipHold.SuspendLayout();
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
            this.pnlLoginInfo.Controls.Add(this.pnlLogout);
            this.pnlLoginInfo.Controls.Add(this.pnlMenus);
            this.pnlLoginInfo.Controls.Add(this.pnlVip);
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
            this.pnlLoginInfo.Text = "";
            // 
            // pnlLogout
            // 
            this.pnlLogout.BackColor = System.Drawing.Color.Transparent;
            this.pnlLogout.Controls.Add(this.lblLogout);
            this.pnlLogout.Controls.Add(this.pnlPicLogout);
            this.pnlLogout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLogout.Location = new System.Drawing.Point(0, 232);
            this.pnlLogout.Name = "pnlLogout";
            this.pnlLogout.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLogout.RightBottom")));
            this.pnlLogout.Size = new System.Drawing.Size(213, 47);
            this.pnlLogout.TabIndex = 3;
            this.pnlLogout.Text = "";
            // 
            // lblLogout
            // 
            this.lblLogout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLogout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLogout.EffectColor = System.Drawing.Color.Transparent;
            this.lblLogout.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblLogout.ForeColor = System.Drawing.Color.FromArgb(244, 68, 68);
            this.lblLogout.Location = new System.Drawing.Point(40, 0);
            this.lblLogout.Name = "lblLogout";
            this.lblLogout.Size = new System.Drawing.Size(173, 47);
            this.lblLogout.TabIndex = 3;
            this.lblLogout.Text = "";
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
            this.pnlPicLogout.Size = new System.Drawing.Size(40, 47);
            this.pnlPicLogout.TabIndex = 4;
            this.pnlPicLogout.Text = "";
            this.pnlPicLogout.Click += new System.EventHandler(this.LblLogout_Click);
            this.pnlPicLogout.MouseEnter += new System.EventHandler(this.LblLogout_MouseEnter);
            this.pnlPicLogout.MouseLeave += new System.EventHandler(this.LblLogout_MouseLeave);
            // 
            // picLogout
            // 
            this.picLogout.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picLogout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLogout.Image = Properties.Resources.exit;
            this.picLogout.Images = new System.Drawing.Image[] { Properties.Resources.exit };
            this.picLogout.Location = new System.Drawing.Point(12, 12);
            this.picLogout.Name = "picLogout";
            this.picLogout.Padding = new System.Windows.Forms.Padding(10);
            this.picLogout.Size = new System.Drawing.Size(20, 20);
            this.picLogout.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogout.TabIndex = 1;
            this.picLogout.Text = "";
            this.picLogout.Click += new System.EventHandler(this.LblLogout_Click);
            this.picLogout.MouseEnter += new System.EventHandler(this.LblLogout_MouseEnter);
            this.picLogout.MouseLeave += new System.EventHandler(this.LblLogout_MouseLeave);
            // 
            // pnlMenus
            // 
            this.pnlMenus.BackColor = System.Drawing.Color.Transparent;
            this.pnlMenus.Borders.BottomColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.pnlMenus.Borders.LeftWidth = 0;
            this.pnlMenus.Borders.RightWidth = 0;
            this.pnlMenus.Borders.TopColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.pnlMenus.Controls.Add(this.pnlOrder);
            this.pnlMenus.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMenus.Location = new System.Drawing.Point(0, 192);
            this.pnlMenus.Name = "pnlMenus";
            this.pnlMenus.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMenus.RightBottom")));
            this.pnlMenus.Size = new System.Drawing.Size(213, 40);
            this.pnlMenus.TabIndex = 2;
            this.pnlMenus.Text = "";
            // 
            // pnlOrder
            // 
            this.pnlOrder.BackColor = System.Drawing.Color.Transparent;
            this.pnlOrder.Controls.Add(this.lblOrder);
            this.pnlOrder.Controls.Add(this.pnlPicOrder);
            this.pnlOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOrder.Location = new System.Drawing.Point(0, 0);
            this.pnlOrder.Name = "pnlOrder";
            this.pnlOrder.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlOrder.RightBottom")));
            this.pnlOrder.Size = new System.Drawing.Size(213, 40);
            this.pnlOrder.TabIndex = 3;
            this.pnlOrder.Text = "";
            // 
            // lblOrder
            // 
            this.lblOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrder.EffectColor = System.Drawing.Color.Transparent;
            this.lblOrder.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblOrder.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblOrder.Location = new System.Drawing.Point(40, 0);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(173, 40);
            this.lblOrder.TabIndex = 0;
            this.lblOrder.Text = "订单中心";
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
            this.pnlPicOrder.Text = "";
            this.pnlPicOrder.MouseEnter += new System.EventHandler(this.LblOrder_MouseEnter);
            this.pnlPicOrder.MouseLeave += new System.EventHandler(this.LblOrder_MouseLeave);
            // 
            // picOrder
            // 
            this.picOrder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picOrder.Image = Properties.Resources.order;
            this.picOrder.Images = new System.Drawing.Image[] { Properties.Resources.order };
            this.picOrder.Location = new System.Drawing.Point(12, 9);
            this.picOrder.Name = "picOrder";
            this.picOrder.Padding = new System.Windows.Forms.Padding(10);
            this.picOrder.Size = new System.Drawing.Size(20, 20);
            this.picOrder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picOrder.TabIndex = 1;
            this.picOrder.Text = "";
            this.picOrder.Click += new System.EventHandler(this.LblOrder_Click);
            this.picOrder.MouseEnter += new System.EventHandler(this.LblOrder_MouseEnter);
            this.picOrder.MouseLeave += new System.EventHandler(this.LblOrder_MouseLeave);
            // 
            // pnlVip
            // 
            this.pnlVip.BackColor = System.Drawing.Color.Transparent;
            this.pnlVip.Borders.BottomColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.pnlVip.Borders.BottomWidth = 0;
            this.pnlVip.Borders.LeftWidth = 0;
            this.pnlVip.Borders.RightWidth = 0;
            this.pnlVip.Borders.TopWidth = 0;
            this.pnlVip.Controls.Add(this.pnlVipDetail);
            this.pnlVip.Controls.Add(this.tableVIP1);
            this.pnlVip.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVip.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(231, 237, 251);
            this.pnlVip.Location = new System.Drawing.Point(0, 74);
            this.pnlVip.Name = "pnlVip";
            this.pnlVip.Padding = new System.Windows.Forms.Padding(2);
            this.pnlVip.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlVip.RightBottom")));
            this.pnlVip.Size = new System.Drawing.Size(213, 118);
            this.pnlVip.TabIndex = 1;
            this.pnlVip.Text = "";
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
            this.picVip.Image = Properties.Resources.vip_yellow;
            this.picVip.Images = new System.Drawing.Image[] { Properties.Resources.vip_yellow };
            this.picVip.Location = new System.Drawing.Point(9, 10);
            this.picVip.Name = "picVip";
            this.picVip.Size = new System.Drawing.Size(36, 36);
            this.picVip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picVip.TabIndex = 0;
            this.picVip.Tag = "vip";
            this.picVip.Text = "";
            this.picVip.MouseEnter += new System.EventHandler(this.PicVip_MouseEnter);
            // 
            // pnlHead
            // 
            this.pnlHead.BackColor = System.Drawing.Color.FromArgb(231, 237, 251);
            this.pnlHead.Controls.Add(this.lblCompany);
            this.pnlHead.Controls.Add(this.lblName);
            this.pnlHead.Controls.Add(this.picHead);
            this.pnlHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(231, 237, 251);
            this.pnlHead.DuiBackgroundRender.Radius = 15;
            this.pnlHead.Location = new System.Drawing.Point(0, 0);
            this.pnlHead.Name = "pnlHead";
            this.pnlHead.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlHead.RightBottom")));
            this.pnlHead.Size = new System.Drawing.Size(213, 74);
            this.pnlHead.TabIndex = 1;
            this.pnlHead.Text = "";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoEllipsis = true;
            this.lblCompany.AutoSize = false;
            this.lblCompany.Font = new System.Drawing.Font("", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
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
            this.lblName.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblName.Location = new System.Drawing.Point(66, 10);
            this.lblName.Margin = new System.Windows.Forms.Padding(0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(131, 22);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picHead
            // 
            this.picHead.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picHead.BackColor = System.Drawing.Color.White;
            this.picHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.picHead.DuiBackgroundRender.Radius = 46;
            this.picHead.DuiBackgroundRender.RenderBorders = true;
            this.picHead.Image = Properties.Resources.defaultHead;
            this.picHead.Images = new System.Drawing.Image[] { Properties.Resources.defaultHead };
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
            this.picJct.Image = Properties.Resources.vip_gray;
            this.picJct.Images = new System.Drawing.Image[] { Properties.Resources.vip_gray };
            this.picJct.Location = new System.Drawing.Point(64, 10);
            this.picJct.Name = "picJct";
            this.picJct.Size = new System.Drawing.Size(36, 36);
            this.picJct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picJct.TabIndex = 0;
            this.picJct.Tag = "jct";
            this.picJct.Text = "";
            this.picJct.MouseEnter += new System.EventHandler(this.PicVip_MouseEnter);
            // 
            // picBxt
            // 
            this.picBxt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picBxt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBxt.Image = Properties.Resources.vip_gray;
            this.picBxt.Images = new System.Drawing.Image[] { Properties.Resources.vip_gray };
            this.picBxt.Location = new System.Drawing.Point(120, 10);
            this.picBxt.Name = "picBxt";
            this.picBxt.Size = new System.Drawing.Size(36, 36);
            this.picBxt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBxt.TabIndex = 0;
            this.picBxt.Tag = "bxt";
            this.picBxt.Text = "";
            this.picBxt.MouseEnter += new System.EventHandler(this.PicVip_MouseEnter);
            // 
            // pnlVipDetail
            // 
            this.pnlVipDetail.ArrowPosition = new System.Drawing.Point(30, 0);
            this.pnlVipDetail.ArrowSize = new System.Drawing.Size(12, 8);
            this.pnlVipDetail.BackColor = System.Drawing.Color.Transparent;
            this.pnlVipDetail.Controls.Add(this.pnlVipHold);
            this.pnlVipDetail.LineColor = System.Drawing.Color.FromArgb(224, 229, 239);
            this.pnlVipDetail.LineWidth = 2;
            this.pnlVipDetail.Location = new System.Drawing.Point(4, 50);
            this.pnlVipDetail.Name = "pnlVipDetail";
            this.pnlVipDetail.PanelRadius = 10;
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
            this.pnlVipHold.Text = "";
            // 
            // lblVipExpire
            // 
            this.lblVipExpire.AutoEllipsis = true;
            this.lblVipExpire.AutoSize = false;
            this.lblVipExpire.Font = new System.Drawing.Font("", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblVipExpire.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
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
            this.btnVipBuy.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnVipBuy.Borders.TopWidth = 0;
            this.btnVipBuy.ButtonBorderWidth = 0;
            this.btnVipBuy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVipBuy.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnVipBuy.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnVipBuy.DuiBackgroundRender.Radius = 24;
            this.btnVipBuy.DuiBackgroundRender.RenderBorders = true;
            this.btnVipBuy.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnVipBuy.ForeColor = System.Drawing.Color.White;
            this.btnVipBuy.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnVipBuy.HoverImage = null;
            this.btnVipBuy.Location = new System.Drawing.Point(137, 12);
            this.btnVipBuy.Margin = new System.Windows.Forms.Padding(0);
            this.btnVipBuy.Name = "btnVipBuy";
            this.btnVipBuy.NormalImage = null;
            this.btnVipBuy.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnVipBuy.PressedImage = null;
            this.btnVipBuy.Radius = 4;
            this.btnVipBuy.ShowButtonBorder = true;
            this.btnVipBuy.Size = new System.Drawing.Size(59, 24);
            this.btnVipBuy.SudokuPartitionWidth = new System.Windows.Forms.Padding(0);
            this.btnVipBuy.TabIndex = 0;
            this.btnVipBuy.Text = "续费";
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
            this.lblVipName.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblVipName.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblVipName.Location = new System.Drawing.Point(8, 7);
            this.lblVipName.Margin = new System.Windows.Forms.Padding(0);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(87, 16);
            this.lblVipName.TabIndex = 0;
            this.lblVipName.Text = "";
            this.lblVipName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVipName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // frmLoginInfo_Light
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(213, 279);
            this.ControlBox = false;
            this.Controls.Add(this.pnlLoginInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmLoginInfo_Light";
            this.Opacity = 0.98D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmLoginInfo_Light";
            this.Deactivate += new System.EventHandler(this.frmLoginInfo_Light_Deactivate);
            this.Load += new System.EventHandler(this.frmLoginInfo_Light_Load);
            this.pnlLoginInfo.ResumeLayout(false);
            this.pnlLogout.ResumeLayout(false);
            this.pnlLogout.PerformLayout();
            this.pnlPicLogout.ResumeLayout(false);
            this.pnlMenus.ResumeLayout(false);
            this.pnlOrder.ResumeLayout(false);
            this.pnlOrder.PerformLayout();
            this.pnlPicOrder.ResumeLayout(false);
            this.pnlVip.ResumeLayout(false);
            this.tableVIP1.ResumeLayout(false);
            this.pnlHead.ResumeLayout(false);
            this.pnlVipDetail.ResumeLayout(false);
            this.pnlVipHold.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinPanel pnlLoginInfo;
        private DSkin.Controls.DSkinPanel pnlLogout;
        private DSkin.Controls.DSkinPanel pnlMenus;
        private DSkin.Controls.DSkinPanel pnlVip;
        private DSkin.Controls.DSkinPanel pnlHead;
        private TalreNex.Controls.ContentLabel lblCompany;
        private TalreNex.Controls.HeaderLabel lblName;
        private DSkin.Controls.DSkinPictureBox picHead;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        /// <summary>
        /// Public, so the owner can stop or restart the auto-close check.
        /// </summary>
        public System.Windows.Forms.Timer timerClose;
        private DSkin.Controls.DSkinTableLayoutPanel tableVIP1;
        private DSkin.Controls.DSkinPictureBox picVip;
        private DSkin.Controls.DSkinPictureBox picJct;
        private DSkin.Controls.DSkinPictureBox picBxt;
        private DSkin.Controls.DSkinLabel lblLogout;
        private DSkin.Controls.DSkinPanel pnlPicLogout;
        private DSkin.Controls.DSkinPictureBox picLogout;
        private DSkin.Controls.DSkinLabel lblOrder;
        private DSkin.Controls.DSkinPanel pnlPicOrder;
        private DSkin.Controls.DSkinPictureBox picOrder;
        private DSkin.Controls.DSkinPanel pnlOrder;
        /// <summary>
        /// Custom panel whose ArrowPosition and ArrowSize are read by the hover and layout code.
        /// </summary>
        private TorveRex.Pro.Component.CtrTipPanel pnlVipDetail;
        private DSkin.Controls.DSkinPanel pnlVipHold;
        private TalreNex.Controls.ContentLabel lblVipExpire;
        private TalreNex.Controls.BlueButton btnVipBuy;
        private TalreNex.Controls.ContentLabel lblVipName;

    }
}
