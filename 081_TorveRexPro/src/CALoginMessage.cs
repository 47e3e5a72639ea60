/*
 * Shows a small CA login dialog that signs the user in with a digital certificate and reports each
 * step's outcome with an icon, a message and one button. Loading the form starts a one-second
 * timer whose first tick runs DoCALogin. When no certificate is found, the timer is restarted in a
 * polling mode that re-reads the certificate every second and retries once one appears. The "重试"
 * button reruns the login and "取消" closes the dialog with Cancel. A successful login records the
 * certificate on the global user, and a background thread then hides the form with
 * DialogResult.OK. TBContext must be set before the form loads, because every login path reads it.
 */
#region Using Directives

using CefSharp.WinForms;
using DSkin;
using DSkin.Forms;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Common;
using TorveRex.EditPro;
using TorveRex.ErrorPro;
using TorveRex.LoginPro;
using TorveRex.Pro.CaPlugIn;
using TorveRex.Pro.Helper;
using TorveRex.Pro.Resource;
using TorveRex.Pro.ShenchaPro;
using TorveRex.Pro.Share;
using TorveRex.Pro.TabPro;
using TorveRex.SetinPro;
using TorveRex.SetMain;
using TorveRex.TabEdit;
using TorveRex.UI.UIComponent;
using TorveRex.UI.UIComponent.DesignClass;
using LorroLin;
using HtmlPreview;
using HtmlPreview.HTMLConvert;
using IBMSyncClient.Controls;
using Lib4Net;
using Newtonsoft.Json.Linq;
using O2S.Components.PDFRender4NET;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

#endregion

namespace TorveRex.Pro
{
    /// <summary>
    /// 操作提示框
    /// </summary>
    public class CALoginMessage : DSkinForm
    {
        /// <summary>
        /// Backing field for the TBContext property; it is dereferenced on the first timer tick, so
        /// it must be assigned before Load.
        /// </summary>
        private TBContext hj;
        /// <summary>
        /// Replaced with a fresh result on each GetCertInfo call; DoCALogin copies the unit name
        /// and serial number from it.
        /// </summary>
        private CaCerInfo CAInfo;

        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinLabel lblInfo;
        private DSkin.Controls.DSkinPictureBox picTip;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private DSkin.Controls.DSkinPanel panelBottom;
        private TalreNex.Controls.BlueButton btn1;
        public DSkin.Controls.DSkinPanel panTop;
        private DSkin.Controls.DSkinLabel lblTitle;
        private DSkin.Controls.DSkinPictureBox picline;
        private DSkin.Controls.DSkinPanel panTopMenu;
        private DSkin.Controls.DSkinLabel closeBox;
        private System.Windows.Forms.Timer timer1;
        private TalreNex.Controls.WhiteGrayButton btn2;

        /// <summary>
        /// 投标上下文
        /// </summary>
        public TBContext TBContext
        {
            get { return hj; }
            set { hj = value; }

        }

        public CALoginMessage()
        {
            InitializeComponent();
        }

        private void CALoginMessage_Load(object sender, EventArgs e)
        {
            CAInfo = new CaCerInfo();

            // Showing "取消" during the one-second wait lets the user cancel before the first login
            // attempt runs.
            SetShow("information", "正在登录，请稍后...", "", "取消");
            timer1.Enabled = true;
            // Tag "3" makes the first tick call DoCALogin directly; Tag "2" (set when no
            // certificate is found) makes ticks poll for a certificate first.
            timer1.Tag = "3";
            timer1.Interval = 1000;
            timer1.Start();

        }

        //读取Ca进行登录
        private void DoCALogin()
        {
            // Stopping the timer first keeps a retry or a polling tick from starting a second
            // overlapping attempt.
            timer1.Stop();
            timer1.Enabled = false;
            // The mode is switched to Ocx only while the certificate is read, and the saved value
            // is written back on the return paths and at the end.
            var saveModeType = TBContext.BasicDB.CAModeType;
            TBContext.BasicDB.CAModeType = TorveRex.Bizlogic.@global.BasicDB.EpCAModeType.Ocx;

            string CertUnitName = "";
            string CertSN = "";
            // btn1 has no Click handler, so this DialogResult alone makes a click on it close a
            // modal dialog with OK.
            this.btn1.DialogResult = DialogResult.OK;
            if (TBContext != null &&
                TBContext.IsSelectedEntity != TorveRex.Bizlogic.@global.BasicDB.CAModeSelected.noCAModeSelected)
            {
                CAInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("", null);
                if (!string.IsNullOrEmpty(TBContext.CAContext.CertUnitName))
                {
                    CertUnitName = CAInfo.CertUnitName;
                    CertSN = CAInfo.CertSN;
                    if (!string.IsNullOrEmpty(CAInfo.CertValidDate))
                    {
                        // The expiry date is compared against today's date without a time part, so
                        // a certificate that expires today still passes.
                        if (Convert.ToDateTime(CAInfo.CertValidDate) < DateTime.Now.Date)
                        {
                            SetShow("error", "您的证书已过期，无法登录，请更新后重试", "", "重试");
                            return;
                        }
                    }
                    if (!SystemHelper.NetWorkStatus())
                    {
                        Golobal.Log.Error("验证网络链接:" + SystemHelper.NetWorkStatus().ToString());
                        SetShow("error", "当前网络不可用，请检查您的网络设置后重试", "", "重试");
                        TBContext.BasicDB.CAModeType = saveModeType;
                        return;
                    }
                    else
                    {
                        try
                        {
                            SetShow("information", "正在登录，请稍后...", "", "取消");

                            string mrevalue = "";

                            // mrevalue is passed by ref, but nothing here reads it after the call.
                            if (!ProLoginHelper.CALogin(CertSN, CertUnitName, "", ref mrevalue))
                            {
                                SetShow("error", "请输入正确的密码后重试", "", "重试");
                                TBContext.BasicDB.CAModeType = saveModeType;
                                return;
                            }
                            else
                            {

                                SetShow("success", "连接成功，开始登录软件", "", "");

                                AdvanceTBGlobalInfo.gUser.LoginType = "CA";
                                AdvanceTBGlobalInfo.gUser.CertDanweiName = CertUnitName;
                                AdvanceTBGlobalInfo.gUser.CertDogNum = CertSN;
                                // On success no button is shown, because SetShow gets two empty
                                // texts, and the form closes itself after a delay.
                                ThreadClose();
                            }
                        }
                        catch (Exception ex)
                        {
                            Golobal.Log.Error("加CA登陆异常:" + ex.Message.ToString());
                            SetShow("error", "请输入正确的密码后重试", "", "重试");
                        }
                    }
                }
                else
                {
                    SetShow("error", "请插入数字证书后重试", "", "重试");
                    // Restarts the timer in polling mode, so the dialog keeps checking every
                    // second until a certificate appears or the user closes it.
                    timer1.Interval = 1000;
                    timer1.Tag = "2";
                    timer1.Enabled = true;
                    timer1.Start();
                }
            }
            else
            {
                SetShow("error", "请检查是否开启数字证书认证模式或是否选择了有效的认证模式", "", "重试");
            }

            TBContext.BasicDB.CAModeType = saveModeType;
        }

        /// <summary>
        /// The STA thread exists only to run CloseLogin, which immediately marshals back to the UI
        /// thread.
        /// </summary>
        private void ThreadClose()
        {
            Thread vThreadClose = new Thread(CloseLogin);
            vThreadClose.SetApartmentState(ApartmentState.STA);
            vThreadClose.Start();
        }

        public delegate void CloseLoginDelegate();

        private void CloseLogin()
        {
            if (this == null)
            {
                return;
            }

            // Invoke re-enters this same method on the UI thread, where InvokeRequired is false
            // and the else branch runs.
            CloseLoginDelegate md = CloseLogin;
            if (this.InvokeRequired)
            {
                this.Invoke(md);
            }
            else
            {
                // This sleep runs on the UI thread and blocks it for two seconds before the form
                // is hidden with OK.
                Thread.Sleep(2000);
                this.DialogResult = DialogResult.OK;
                this.Hide();
            }
        }

        /// <summary>
        /// Button1Text drives btn1 and Button2Text drives btn2, and an empty text hides that
        /// button. Every call in this class passes "" for Button1Text, so only btn2 ever appears
        /// here.
        /// </summary>
        private void SetShow(string MsgType, string MsgInfo, string Button1Text, string Button2Text)
        {
            this.lblInfo.Text = MsgInfo;
            switch (MsgType.ToLower())
            {
                case "error":
                    this.picTip.Image = AlvorioWinLib.Common.Properties.Resources.msgError;
                    break;
                case "warn":
                    this.picTip.Image = AlvorioWinLib.Common.Properties.Resources.msgWarn;
                    break;
                case "success":
                    this.picTip.Image = AlvorioWinLib.Common.Properties.Resources.msgOK;
                    break;
                default:
                    this.picTip.Image = AlvorioWinLib.Common.Properties.Resources.msgInformation;
                    break;
            }

            if (Button2Text == "")
            {
                this.btn1.Visible = (Button1Text != "");
                this.btn1.Text = Button1Text;
                this.btn2.Visible = false;
                this.btn1.Location = new Point(this.panelBottom.Width / 2 - this.btn1.Width / 2, this.btn1.Location.Y);
            }
            else
            {
                this.btn2.Visible = true;
                this.btn2.Text = Button2Text;
                if (Button1Text == "")
                {
                    this.btn1.Visible = false;
                    this.btn2.Location = new Point((this.panelBottom.Width - this.btn2.Width) / 2, this.btn2.Location.Y);
                }
                else
                {
                    this.btn1.Visible = true;
                    this.btn1.Text = Button1Text;
                    // Centers both buttons as one group with a 10px gap. With a 500px panel and
                    // two 80px buttons, btn1 goes to (500-80-80-10)/2 = 165 and btn2 to 165+80+10
                    // = 255.
                    this.btn1.Location = new Point((this.panelBottom.Width - this.btn1.Width - this.btn2.Width - 10) / 2,
                        this.btn1.Location.Y);
                    this.btn2.Location = new Point(this.btn1.Location.X + this.btn1.Width + 10, this.btn1.Location.Y);
                }
            }

            // Blocks the calling thread, usually the UI thread, for half a second after each
            // message change.
            System.Threading.Thread.Sleep(500);

        }

        private void closeBox_MouseEnter(object sender, EventArgs e)
        {
            this.closeBox.BackgroundImage = AlvorioWinLib.Common.Properties.Resources.msgBoxclose_hover;
        }

        private void closeBox_MouseLeave(object sender, EventArgs e)
        {
            this.closeBox.BackgroundImage = AlvorioWinLib.Common.Properties.Resources.msgBoxclose;
        }

        private void closeBox_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void panTop_MouseDown(object sender, MouseEventArgs e)
        {
            NativeMethods.MouseToMoveControl(this.Handle);
        }

        /// <summary>
        /// Inserts "\r\n" once for every full 50 characters. The indices are counted in the already
        /// lengthened string, so for 120 characters the breaks land at 50 and then at 100 of the
        /// new text, which leaves 48 original characters on the second line. Strings of 50
        /// characters or fewer come back unchanged.
        /// </summary>
        public string CutToolTip(string orgInfo)
        {
            string tmpInfo = orgInfo;
            if (orgInfo.Length > 50)
            {
                for (int i = 1; i <= orgInfo.Length / 50; i++)
                {
                    tmpInfo = tmpInfo.Insert(50 * i, "\r\n");
                }
            }

            return tmpInfo;
        }

        private void Btn2_Click(object sender, EventArgs e)
        {
            string vButtonText = ((Control)sender).Text;
            // The action is chosen by the button's current caption, so these texts must match the
            // ones SetShow passes.
            if (vButtonText == "取消")
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (vButtonText == "重试")
            {
                DoCALogin();
            }
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Tag is always set before the timer starts, so ToString is never called on a null
            // here.
            string vTag = ((System.Windows.Forms.Timer)sender).Tag.ToString();
            if (vTag == "2")
            {
                var saveModeType = TBContext.BasicDB.CAModeType;
                TBContext.BasicDB.CAModeType = TorveRex.Bizlogic.@global.BasicDB.EpCAModeType.Ocx;

                CAInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("", null);
                // If no unit name is found, nothing happens and the still-running timer tries
                // again on the next tick.
                if (!string.IsNullOrEmpty(TBContext.CAContext.CertUnitName))
                {
                    DoCALogin();
                }

                TBContext.BasicDB.CAModeType = saveModeType;
            }
            else if (vTag == "3")
            {
                DoCALogin();
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is created here with only an interval; Load enables and starts it. Only btn2
        /// gets a Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CALoginMessage));
            this.lblInfo = new DSkin.Controls.DSkinLabel();
            this.picTip = new DSkin.Controls.DSkinPictureBox();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.panelBottom = new DSkin.Controls.DSkinPanel();
            this.btn2 = new TalreNex.Controls.WhiteGrayButton();
            this.btn1 = new TalreNex.Controls.BlueButton();
            this.panTop = new DSkin.Controls.DSkinPanel();
            this.lblTitle = new DSkin.Controls.DSkinLabel();
            this.picline = new DSkin.Controls.DSkinPictureBox();
            this.panTopMenu = new DSkin.Controls.DSkinPanel();
            this.closeBox = new DSkin.Controls.DSkinLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelBottom.SuspendLayout();
            this.panTop.SuspendLayout();
            this.panTopMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoEllipsis = true;
            this.lblInfo.AutoSize = false;
            this.lblInfo.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily.Name, 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblInfo.Location = new System.Drawing.Point(145, 69);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(300, 110);
            this.lblInfo.TabIndex = 64;
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picTip
            // 
            this.picTip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTip.Image = null;
            this.picTip.Images = null;
            this.picTip.Location = new System.Drawing.Point(55, 85);
            this.picTip.Name = "picTip";
            this.picTip.Size = new System.Drawing.Size(74, 74);
            this.picTip.TabIndex = 63;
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
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelBottom.Controls.Add(this.btn2);
            this.panelBottom.Controls.Add(this.btn1);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 206);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelBottom.RightBottom")));
            this.panelBottom.Size = new System.Drawing.Size(500, 48);
            this.panelBottom.TabIndex = 65;
            // 
            // btn2
            // 
            this.btn2.ButtonBorderWidth = 1;
            this.btn2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn2.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.btn2.DuiBackgroundRender.Radius = 4;
            this.btn2.DuiBackgroundRender.RenderBorders = true;
            this.btn2.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily.Name, 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn2.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.btn2.HoverColor = System.Drawing.Color.White;
            this.btn2.HoverImage = null;
            this.btn2.Location = new System.Drawing.Point(266, 7);
            this.btn2.Margin = new System.Windows.Forms.Padding(0);
            this.btn2.Name = "btn2";
            this.btn2.NormalImage = null;
            this.btn2.PressColor = System.Drawing.Color.White;
            this.btn2.PressedImage = null;
            this.btn2.Radius = 4;
            this.btn2.ShowButtonBorder = true;
            this.btn2.Size = new System.Drawing.Size(2, 19);
            this.btn2.TabIndex = 1;
            this.btn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn2.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btn2.TextPadding = 0;
            this.btn2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btn2.Click += new System.EventHandler(this.Btn2_Click);
            // 
            // btn1
            // 
            this.btn1.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btn1.ButtonBorderWidth = 1;
            this.btn1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btn1.DuiBackgroundRender.Radius = 4;
            this.btn1.DuiBackgroundRender.RenderBorders = true;
            this.btn1.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily.Name, 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn1.ForeColor = System.Drawing.Color.White;
            this.btn1.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btn1.HoverImage = null;
            this.btn1.Location = new System.Drawing.Point(196, 7);
            this.btn1.Margin = new System.Windows.Forms.Padding(0);
            this.btn1.Name = "btn1";
            this.btn1.NormalImage = null;
            this.btn1.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btn1.PressedImage = null;
            this.btn1.Radius = 4;
            this.btn1.ShowButtonBorder = true;
            this.btn1.Size = new System.Drawing.Size(2, 19);
            this.btn1.TabIndex = 0;
            this.btn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn1.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btn1.TextPadding = 0;
            this.btn1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // panTop
            // 
            this.panTop.BackColor = System.Drawing.Color.Transparent;
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.panTop.Controls.Add(this.lblTitle);
            this.panTop.Controls.Add(this.picline);
            this.panTop.Controls.Add(this.panTopMenu);
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Margin = new System.Windows.Forms.Padding(0);
            this.panTop.Name = "panTop";
            this.panTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("panTop.RightBottom")));
            this.panTop.Size = new System.Drawing.Size(500, 48);
            this.panTop.TabIndex = 66;
            this.panTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panTop_MouseDown);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily.Name, 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblTitle.Location = new System.Drawing.Point(14, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(39, 24);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "CA登录";
            // 
            // picline
            // 
            this.picline.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.picline.Image = null;
            this.picline.Images = new System.Drawing.Image[1];
            this.picline.Location = new System.Drawing.Point(0, 47);
            this.picline.Name = "picline";
            this.picline.Size = new System.Drawing.Size(500, 1);
            this.picline.TabIndex = 0;
            // 
            // panTopMenu
            // 
            this.panTopMenu.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.panTopMenu.BackColor = System.Drawing.Color.Transparent;
            this.panTopMenu.Controls.Add(this.closeBox);
            this.panTopMenu.Location = new System.Drawing.Point(400, 11);
            this.panTopMenu.Name = "panTopMenu";
            this.panTopMenu.RightBottom = ((System.Drawing.Image)(resources.GetObject("panTopMenu.RightBottom")));
            this.panTopMenu.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.panTopMenu.Size = new System.Drawing.Size(93, 25);
            this.panTopMenu.TabIndex = 4;
            // 
            // closeBox
            // 
            this.closeBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("closeBox.BackgroundImage")));
            this.closeBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.closeBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.closeBox.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily.Name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.closeBox.Location = new System.Drawing.Point(62, 0);
            this.closeBox.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.closeBox.Name = "closeBox";
            this.closeBox.Size = new System.Drawing.Size(31, 25);
            this.closeBox.TabIndex = 2;
            this.closeBox.Click += new System.EventHandler(this.closeBox_Click);
            this.closeBox.MouseEnter += new System.EventHandler(this.closeBox_MouseEnter);
            this.closeBox.MouseLeave += new System.EventHandler(this.closeBox_MouseLeave);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // CALoginMessage
            // 
            this.AllowDrop = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderWidth = 0;
            this.CanResize = false;
            this.CaptionFont = new System.Drawing.Font(Control.DefaultFont.FontFamily.Name, 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.CaptionHeight = 64;
            this.CaptionOffset = new System.Drawing.Point(12, 6);
            this.ClientSize = new System.Drawing.Size(500, 254);
            this.CloseBox.Size = new System.Drawing.Size(10, 10);
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.picTip);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CALoginMessage";
            this.Padding = new System.Windows.Forms.Padding(-4);
            this.Radius = 5;
            this.ShadowColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Load += new System.EventHandler(this.CALoginMessage_Load);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.panTopMenu.ResumeLayout(false);
            this.panTopMenu.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
