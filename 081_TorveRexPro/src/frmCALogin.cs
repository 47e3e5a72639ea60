/*
 * Shows a certificate login dialog that tries to sign in once by itself, shortly after the form is
 * built, and again each time the button is pressed. The constructor starts a 500 ms timer whose
 * first tick stops it and, if AutoCALogin is set, starts a worker thread. That thread hands the
 * call back to the UI thread through Invoke, and there DoCALogin1 does the work. DoCALogin1 reads
 * the certificate, checks its expiry date, the network and the server login, updates the button,
 * and records the login type, unit name and serial number on the global user.
 */
using TalreNex.Controls;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.Pro
{
	public class frmCALogin : DSkin.Forms.DSkinForm
	{
        /// <summary>
        /// Read only on the first timer tick, so clearing it before then leaves the button as the
        /// only way to log in.
        /// </summary>
        public bool AutoCALogin;

        private TBContext gt;

        private CaCerInfo CAInfo;

        public const int WM_DEVICECHANGE = 537;

        private IContainer components;

        private ToolTip toolTip;

        private DSkin.Controls.DSkinPanel panelCALogin;

        private BlueButton btnCALogin;

        private DSkin.Controls.DSkinPictureBox picCAtop;

        private DSkin.Controls.DSkinLabel lblCATab;

        private ContentLabel lblCA;

        private DSkin.Controls.DSkinLabel lblCANum;

        private DSkin.Controls.DSkinPictureBox picClose;

        private System.Windows.Forms.Timer timerAutoLogin;

        public delegate void CALoginDelegate();

        public delegate void CloseLoginDelegate();

        public TBContext TBContext
        {
            get
            {
                return this.gt;
            }
            set
            {
                this.gt = value;
            }
        }

        /// <summary>
        /// The timer is started after InitializeComponent because the timer and its Tick handler
        /// are created there.
        /// </summary>
        public frmCALogin()
		{
            this.AutoCALogin = true;
			this.InitializeComponent();
            this.timerAutoLogin.Enabled = true;
            this.timerAutoLogin.Start();
        }

		private void CALogin_Load(object sender, EventArgs e)
		{
        }

		/// <summary>
		/// Starts the hide sequence on a separate STA thread, which CloseLogin then sends back to
		/// the UI thread.
		/// </summary>
		private void ThreadClose()
		{
            Thread thread = new Thread(new ThreadStart(this.CloseLogin));
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		private void CloseLogin()
		{
			if (this == null)
			{
				return;
			}
			// Calls on another thread re-enter this method through Invoke, so Sleep and Hide
			// always run on the UI thread.
			if (base.InvokeRequired)
			{
                CloseLoginDelegate @object = new CloseLoginDelegate(this.CloseLogin);
				base.Invoke(@object, new object[0]);
			}
			else
			{
				Thread.Sleep(2000);
				base.Hide();
			}
		}

		private void lblClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void BtnCALogin_Click(object sender, EventArgs e)
		{
            this.DoCALogin();
        }

        /// <summary>
        /// Each failure branch sets the button back to "登录" and enables it, so a later click can
        /// retry.
        /// </summary>
        private void DoCALogin1()
        {
			this.btnCALogin.Text = "正在登录...";
            // Single mode is set before the context checks, so it is set even when no login is
            // attempted.
            TBContext.BasicDB.CAModeType = global::TorveRex.Bizlogic.@global.BasicDB.EpCAModeType.SingleMode;
			string CurDecNum="";
            string CurDecName="";
            if (this.TBContext != null && this.TBContext.IsSelectedEntity != global::TorveRex.Bizlogic.@global.BasicDB.CAModeSelected.none)
            {
                CAInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("Cert", null);//从Cert得到默认信息
                // The test uses the unit name on CAContext, while the name and serial shown and
                // sent come from the CAInfo just read.
                if (TBContext.CAContext.CertUnitName != null && TBContext.CAContext.CertUnitName != "")
                {
                    CurDecName = CAInfo.CertUnitName;//证书单位名称
                    CurDecNum = CAInfo.CertSN;
                    this.lblCA.Text = CurDecName;
                    this.lblCANum.Text = CurDecNum;
                    this.lblCA.ForeColor = Color.FromArgb(92, 92, 92);
                    // An empty date skips this check. A date that parses to a time earlier than
                    // SystemHelper's current time stops the login.
                    if (!string.IsNullOrEmpty(CAInfo.CertValidDate) && Convert.ToDateTime(CAInfo.CertValidDate) < new SystemHelper().NowTime())
                    {
                        MsgBox.ShowError("CA证书已过期,请更换CA证书");
                        this.btnCALogin.Text = "登录";
                        this.btnCALogin.Enabled = true;
                        return;
                    }
                    if (!SystemHelper.NetWorkStatus())
                    {
                        Log.Error("NetWorkStatus: " + SystemHelper.NetWorkStatus().ToString());
                        MsgBox.ShowInformation("网络连接失败！无法进行CA登录,请检查网络连接");
                        this.btnCALogin.Text = "登录";
                        this.btnCALogin.Enabled = true;
                        return;
                    }
                    try
                    {
                        string ErrMsg ="";
                        // ErrMsg is filled by reference, but only the return value decides the
                        // outcome here.
                        if (!ProLoginHelper.CALogin(CurDecNum, CurDecName, "", ref ErrMsg))
                        {
                            Log.Error("NetWorkStatus: "+ SystemHelper.NetWorkStatus().ToString());
                            MsgBox.ShowInformation("连接计量云服务失败,请联系管理员!");
                            this.btnCALogin.Text = "登录";
                            this.btnCALogin.Enabled = true;
                            return;
                        }
                        Thread.Sleep(2000);
                        this.btnCALogin.Text = "登录成功";  
                        // After success the button stays disabled and grey, so the form cannot log
                        // in twice.
                        this.btnCALogin.Enabled = false;// 单点登录后不允许再次登录
                        this.btnCALogin.BackColor = Color.Gray;// 设置背景颜色
                        this.btnCALogin.Borders.AllColor = Color.Gray;// 设置边框颜色
                        AdvanceTBGlobalInfo.gUser.LoginType = "CA登录";
                        AdvanceTBGlobalInfo.gUser.CertDanweiName = CurDecName;
                        AdvanceTBGlobalInfo.gUser.CertDogNum = CurDecNum;
                        Thread.Sleep(2000);
                        // If the form was opened with ShowDialog, setting OK closes it and returns
                        // OK to the caller.
                        DialogResult = DialogResult.OK;

                    }
                    catch(Exception ex)
                    { 
                        Log.Error("(1)"+ex.Message.ToString());
                        this.btnCALogin.Text = "登录";
                        this.btnCALogin.Enabled = true;
                        MsgBox.ShowInformation("连接计量云服务失败,请联系管理员!");
                    }
                }
                else
                {
                    // With no certificate unit name, the label turns red and the login is not
                    // attempted.
                    this.lblCA.Text = "CA不可用";
                    this.lblCA.ForeColor = Color.Red;
                    this.btnCALogin.Text = "登录";
                    this.btnCALogin.Enabled = true;
                    return;
                }
            }
        }


        /// <summary>
        /// The button text changes at once on the calling thread, before the worker thread starts.
        /// </summary>
        private void ThreadLogin()
        {
            this.btnCALogin.Text = "正在登录...";
            Thread thread = new Thread(new ThreadStart(this.DoCALogin));
          
            thread.SetApartmentState(ApartmentState.STA);
            
            thread.Start();
        }

        private void DoCALogin()
        {
            if (this == null)
            {
                return;
            }
            // Both the click handler and the worker thread come through here, so DoCALogin1 only
            // ever runs on the UI thread.
            if (base.InvokeRequired)
            {
                CALoginDelegate @object = new CALoginDelegate(this.DoCALogin);
                base.Invoke(@object, new object[0]);
            }
            else
            {
                this.DoCALogin1();
            }
        }

		/// <summary>
		/// The timer is stopped before anything else, so the automatic attempt runs at most once.
		/// </summary>
		private void TimerAutoLogin_Tick(object sender, EventArgs e)
		{
			this.timerAutoLogin.Stop();
			this.timerAutoLogin.Enabled = false;
			if (this.AutoCALogin)
			{
				this.ThreadLogin();
			}
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The serial number label is hidden and 2 px wide, so it holds the value without showing
        /// it. picClose closes the form, and the timer ticks every 500 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCALogin));
            this.toolTip = new ToolTip(this.components);
            this.panelCALogin = new DSkin.Controls.DSkinPanel();
            this.lblCANum = new DSkin.Controls.DSkinLabel();
            this.picCAtop = new DSkin.Controls.DSkinPictureBox();
            this.lblCATab = new DSkin.Controls.DSkinLabel();
            this.picClose = new DSkin.Controls.DSkinPictureBox();
            this.timerAutoLogin = new System.Windows.Forms.Timer(this.components);
            this.lblCA = new ContentLabel();
            this.btnCALogin = new BlueButton();
            this.panelCALogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCALogin
            // 
            this.panelCALogin.BackColor = Color.Transparent;
            this.panelCALogin.Controls.Add(this.lblCANum);
            this.panelCALogin.Controls.Add(this.lblCA);
            this.panelCALogin.Controls.Add(this.btnCALogin);
            this.panelCALogin.Controls.Add(this.picCAtop);
            this.panelCALogin.Controls.Add(this.lblCATab);
            this.panelCALogin.Location = new Point(15, 24);
            this.panelCALogin.Name = "panelCALogin";
            this.panelCALogin.RightBottom = ((Image)(resources.GetObject("panelCALogin.RightBottom")));
            this.panelCALogin.Size = new Size(332, 261);
            this.panelCALogin.TabIndex = 104;
            this.panelCALogin.Text = "panelCALogin";
            // 
            // lblCANum
            // 
            this.lblCANum.Location = new Point(9, 235);
            this.lblCANum.Name = "lblCANum";
            this.lblCANum.Size = new Size(2, 14);
            this.lblCANum.TabIndex = 114;
            this.lblCANum.Visible = false;
            // 
            // picCAtop
            // 
            this.picCAtop.Image = Resources.loginCAtop;
            this.picCAtop.Images = new Image[] { Resources.loginCAtop };
            this.picCAtop.Location = new Point(14, 74);
            this.picCAtop.Name = "picCAtop";
            this.picCAtop.Size = new Size(302, 110);
            this.picCAtop.SizeMode = PictureBoxSizeMode.Zoom;
            this.picCAtop.TabIndex = 2;
            this.picCAtop.Text = "picCAtop";
            // 
            // lblCATab
            // 
            this.lblCATab.Anchor = AnchorStyles.Top;
            this.lblCATab.AutoSize = false;
            this.lblCATab.Borders.BottomColor = Color.DodgerBlue;
            this.lblCATab.Borders.BottomWidth = 2;
            this.lblCATab.Font = new Font("微软雅黑", 18F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(134)));
            this.lblCATab.ForeColor = Color.FromArgb(72, 128, 255);
            this.lblCATab.Location = new Point(121, 3);
            this.lblCATab.Name = "lblCATab";
            this.lblCATab.Size = new Size(75, 42);
            this.lblCATab.TabIndex = 0;
            this.lblCATab.Text = "CA登录";
            this.lblCATab.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // picClose
            // 
            this.picClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.picClose.Cursor = Cursors.Hand;
            this.picClose.Image = Resources.close;
            this.picClose.Images = new Image[] { Resources.close };
            this.picClose.Location = new Point(335, 10);
            this.picClose.Name = "picClose";
            this.picClose.Size = new Size(14, 14);
            this.picClose.SizeMode = PictureBoxSizeMode.Zoom;
            this.picClose.TabIndex = 112;
            this.picClose.Text = "picClose";
            this.picClose.Click += new EventHandler(this.lblClose_Click);
            // 
            // timerAutoLogin
            // 
            this.timerAutoLogin.Interval = 500;
            this.timerAutoLogin.Tick += new EventHandler(this.TimerAutoLogin_Tick);
            // 
            // lblCA
            // 
            this.lblCA.AutoEllipsis = true;
            this.lblCA.AutoSize = false;
            this.lblCA.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblCA.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblCA.Location = new Point(39, 192);
            this.lblCA.Margin = new Padding(0);
            this.lblCA.MaximumSize = new Size(257, 21);
            this.lblCA.Name = "lblCA";
            this.lblCA.Size = new Size(257, 21);
            this.lblCA.TabIndex = 113;
            this.lblCA.TextAlign = ContentAlignment.MiddleCenter;
            this.lblCA.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // btnCALogin
            // 
            this.btnCALogin.AutoSize = false;
            this.btnCALogin.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnCALogin.ButtonBorderWidth = 1;
            this.btnCALogin.Cursor = Cursors.Hand;
            this.btnCALogin.DialogResult = DialogResult.None;
            this.btnCALogin.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnCALogin.DuiBackgroundRender.Radius = 4;
            this.btnCALogin.DuiBackgroundRender.RenderBorders = true;
            this.btnCALogin.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCALogin.ForeColor = Color.White;
            this.btnCALogin.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnCALogin.HoverImage = null;
            this.btnCALogin.Location = new Point(14, 216);
            this.btnCALogin.Margin = new Padding(0);
            this.btnCALogin.Name = "btnCALogin";
            this.btnCALogin.NormalImage = null;
            this.btnCALogin.PressColor = Color.FromArgb(72, 128, 255);
            this.btnCALogin.PressedImage = null;
            this.btnCALogin.Radius = 4;
            this.btnCALogin.ShowButtonBorder = true;
            this.btnCALogin.Size = new Size(302, 33);
            this.btnCALogin.TabIndex = 65;
            this.btnCALogin.Text = "登录";
            this.btnCALogin.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCALogin.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnCALogin.TextPadding = 0;
            this.btnCALogin.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.btnCALogin.Click += new EventHandler(this.BtnCALogin_Click);
            // 
            // frmCALogin
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.BorderColor = Color.Empty;
            this.CanResize = false;
            this.CaptionColor = Color.Transparent;
            this.CaptionHeight = 60;
            this.ClientSize = new Size(361, 299);
            this.CloseBox.HoverBackColor = Color.Empty;
            this.CloseBox.ImageSize = new Size(10, 10);
            this.CloseBox.NormalColor = Color.Empty;
            this.CloseBox.PressBackColor = Color.Empty;
            this.CloseBox.Size = new Size(10, 10);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.panelCALogin);
            this.Cursor = Cursors.Hand;
            this.DoubleClickMaximized = false;
            this.EnableAnimation = false;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaxBox.NormalColor = Color.White;
            this.MaxBox.PressColor = Color.Blue;
            this.MaximizeBox = false;
            this.MinBox.HoverBackColor = Color.Empty;
            this.MinBox.PressBackColor = Color.Empty;
            this.MinBox.Size = new Size(10, 10);
            this.MinimizeBox = false;
            this.Name = "frmCALogin";
            this.Padding = new Padding(-5);
            this.Radius = 3;
            this.ShadowColor = Color.FromArgb(224, 224, 224);
            this.ShadowWidth = 10;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.SystemButtonsGap = 15;
            this.SystemButtonsOffset = new Point(10, 10);
            this.Text = "";
            this.Load += new EventHandler(this.CALogin_Load);
            this.panelCALogin.ResumeLayout(false);
            this.panelCALogin.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
