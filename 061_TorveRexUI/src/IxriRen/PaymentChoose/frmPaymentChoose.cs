/*
 * Shows a dialog for paying the document-tool fee, either with a single online payment or by using
 * up one count from a package. On load it shows the fee from payInfo. If the global user is logged
 * in, it also shows the user and fetches the remaining package count. Clicking a card selects it,
 * and UpdatePayState changes the bottom bar and button to match. In cash mode, the first click
 * opens the payment page and later clicks open frmPaymentResult. In package mode, a logged-in user
 * sees the overlaid VerifyPanel and then the ResultPanel, whose close sets DialogResult to OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.UI.IxriRen.PaymentChoose;
using TorveRex.UI.IxriRen.Service;
using AlvorioWinLib.Common;
using EntityPro = TorveRex.Bizlogic.EntityPro;

namespace TorveRex.UI.IxriRen.PaymentChoose
{
    /// <summary>
    /// 投标文件制作工具 - 支付方式选择界面
    /// 单次支付：打开支付页面，之后查询支付结果
    /// 套餐抵扣：登录后通过验证码核销，成功后显示结果，点击确定关闭窗体
    /// </summary>
    public class frmPaymentChoose : TorveRex.BaseForm
    {

        /// <summary>
        /// Colour of the "not logged in" user label, which invites a click to log in.
        /// </summary>
        private static readonly Color ClrBtnBlue = Color.FromArgb(24, 144, 255);
        private static readonly Color ClrBtnDisabled = Color.FromArgb(180, 200, 230);

        /// <summary>
        /// Parsed remaining package count. When it is zero, which is also the result of a failed
        /// parse, the button is disabled in package mode.
        /// </summary>
        private int _vipRemainCount = 0;
        private bool _isLoggedIn = false;
        /// <summary>
        /// Set once the payment page has been opened. From then on the cash button queries the
        /// result instead of reopening the page, and nothing in this form resets it.
        /// </summary>
        private bool _isPayed = false;

        // 内嵌验证面板
        private VerifyPanel _verifyPanel;
        // 结果信息展示面板
        private ResultPanel _resultPanel;

        // 需要支付的金额
        public PaymentInfo payInfo;

        // 登录后的用户手机号（用于验证码接收）
        private string _userPhone = "";
        /// <summary>
        /// Passed by ref to getauthorizations.
        /// </summary>
        private string _msg = "";

        /// <summary>
        /// UpdatePayState runs last and relies on cardCash.IsSelected being set true in
        /// InitializeComponent, so the form opens in cash mode with the button enabled.
        /// </summary>
        public frmPaymentChoose()
        {
            InitializeComponent();
            InitTopBar();
            InitCards();
            InitSubPanels();
            UpdatePayState();
        }

        /// <summary>
        /// payInfo must be assigned before the form loads, because this handler passes it to the
        /// verify panel and reads ShouFeiMoney from it.
        /// </summary>
        private void FrmPaymentChoose_Load(object sender, EventArgs e)
        {
            _verifyPanel.TBContext = TBContext;
            _verifyPanel.payInfo = payInfo;
            if (Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                SetLoginState(true,
                    Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.CompanyName,
                    Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.Phone);
                cardVip.LinkText = "刷新次数";
                // The count is updated only when the status is "SYS.SUCCESS". Otherwise the card
                // keeps its earlier description text.
                var authRes = Service_Unity_JS.getauthorizations(Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid, TBContext.DQInfo, ref _msg);
                if (authRes != null && authRes.status == "SYS.SUCCESS")
                {
                    SetVipRemainCount(authRes.remainingrights.remainingquality);
                }
            }
            // The amount is used as text as it stands, so a ShouFeiMoney of "50" reads
            // "投标文件制作工具使用费：50元".
            cardCash.DescText = "投标文件制作工具使用费：" + payInfo.ShouFeiMoney + "元";
            cardCash.PriceText = payInfo.ShouFeiMoney;
            lblMoneyNum.Text = payInfo.ShouFeiMoney;
        }

        /// <summary>
        /// When the user is not logged in, opens the login window and then checks the flag again. A
        /// login that is cancelled or fails shows a message and returns false.
        /// </summary>
        public bool CheckBQLogin()
        {
            if (!Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                frmHomeBase.ShowLogin();
                if (!Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    MsgBox.ShowInformation("需登录后才可使用相关权益。");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Does nothing for a logged-out user. Otherwise it fills the top bar and reloads the
        /// package count, the same steps as the load handler.
        /// </summary>
        public void LoginInit()
        {
            if (!Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.IsLogin)
                return;
            SetLoginState(true,
             EntityPro.AdvanceTBGlobalInfo.gUser.CompanyName,
             EntityPro.AdvanceTBGlobalInfo.gUser.Phone);
            cardVip.LinkText = "刷新次数";
            var authRes = Service_Unity_JS.getauthorizations(EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid, TBContext.DQInfo, ref _msg);
            if (authRes != null && authRes.status == "SYS.SUCCESS")
            {
                SetVipRemainCount(authRes.remainingrights.remainingquality);
            }
        }
        #region 顶部用户区

        /// <summary>
        /// Starts in the logged-out state and wires the title panel, label and avatar to the same
        /// click handler.
        /// </summary>
        private void InitTopBar()
        {
            SetLoginState(false, "", "");
            // 用户区域可点击登录
            pnlTitle.Click += PnlTop_Click;
            lblUser.Click += PnlTop_Click;
            picAvatar.Click += PnlTop_Click;
            pnlTitle.Cursor = Cursors.Hand;
            lblUser.Cursor = Cursors.Hand;
            picAvatar.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The stored phone number is later given to the verify panel. The hand cursor is shown
        /// only while logged out, which matches the guard in PnlTop_Click.
        /// </summary>
        public void SetLoginState(bool isLoggedIn, string userName, string phone)
        {
            _isLoggedIn = isLoggedIn;
            _userPhone = phone;
            if (_isLoggedIn)
            {
                lblUser.Text = userName + "  " + phone;
                lblUser.ForeColor = Color.FromArgb(100, 100, 100);
                pnlTitle.Cursor = Cursors.Default;
                lblUser.Cursor = Cursors.Default;
                picAvatar.Cursor = Cursors.Default;
            }
            else
            {
                lblUser.Text = "未登录";
                lblUser.ForeColor = ClrBtnBlue;
                pnlTitle.Cursor = Cursors.Hand;
                lblUser.Cursor = Cursors.Hand;
                picAvatar.Cursor = Cursors.Hand;
            }
        }

        private void PnlTop_Click(object sender, EventArgs e)
        {
            if (_isLoggedIn) return;
            DoLogin();
        }

        /// <summary>
        /// 执行登录逻辑（打开登录窗口，登录成功后刷新状态）
        /// </summary>
        private void DoLogin()
        {
            if(CheckBQLogin())
                LoginInit();
        }

        #endregion

        #region 内嵌验证面板

        /// <summary>
        /// Both overlay panels cover the whole client area and sit above the form's other controls.
        /// They stay hidden until needed, and the Resize handler keeps them covering the form.
        /// </summary>
        private void InitSubPanels()
        {
            // 验证码面板
            _verifyPanel = new VerifyPanel
            {
                Location = new Point(0, 0),
                Size = ClientSize,
                Visible = false
            };
            // Going back just hides both overlays, which shows the card page underneath again.
            _verifyPanel.GoBack += (s, e) => ShowMainPage();
            _verifyPanel.VerifySuccess += OnVerifySuccess;
            Controls.Add(_verifyPanel);
            _verifyPanel.BringToFront();

            // 结果面板
            _resultPanel = new ResultPanel
            {
                Location = new Point(0, 0),
                Size = ClientSize,
                Visible = false
            };
            // Setting DialogResult on a modal form closes it, so the result's close ends the
            // dialog with OK.
            _resultPanel.CloseResult += (s, e) =>
            {
                DialogResult = DialogResult.OK;
            };
            Controls.Add(_resultPanel);
            _resultPanel.BringToFront();

            Resize += (s, e) =>
            {
                _verifyPanel.Size = ClientSize;
                _resultPanel.Size = ClientSize;
            };
        }

        /// <summary>
        /// Resets the panel first so input from an earlier visit is cleared before it is shown
        /// again with the logged-in user's phone.
        /// </summary>
        private void ShowVerifyPage()
        {
            _verifyPanel.Reset();
            _verifyPanel.SetPhone(_userPhone);
            _verifyPanel.Location = new Point(0, 0);
            _verifyPanel.Size = ClientSize;
            _verifyPanel.Visible = true;
            _verifyPanel.BringToFront();
        }

        /// <summary>
        /// Routes the new count through the string path of SetVipRemainCount so the card text and
        /// button state stay in step, then covers the form with the result panel.
        /// </summary>
        private void OnVerifySuccess(int remainCount)
        {
            _verifyPanel.Visible = false;
            SetVipRemainCount(remainCount.ToString());

            // 显示结果面板
            _resultPanel.Reset();
            _resultPanel.ShowResult(remainCount);
            _resultPanel.Location = new Point(0, 0);
            _resultPanel.Size = ClientSize;
            _resultPanel.Visible = true;
            _resultPanel.BringToFront();
        }

        private void ShowMainPage()
        {
            _verifyPanel.Visible = false;
            _resultPanel.Visible = false;
        }

        #endregion

        #region 支付方式选择

        private void InitCards()
        {
            cardVip.LinkText = "登录后获取";
            cardVip.LinkClicked += CardVip_LinkClicked;

            btnPay.Click += BtnPay_Click;
        }

        /// <summary>
        /// A click on the card that is already selected is ignored. Otherwise exactly one of the
        /// two cards ends up selected.
        /// </summary>
        private void SwitchSelection(object sender, EventArgs e)
        {
            if (!(sender is PaymentCard card) || card.IsSelected) return;
            cardCash.IsSelected = (card == cardCash);
            cardVip.IsSelected = (card == cardVip);
            UpdatePayState();
        }

        /// <summary>
        /// If neither card is selected, nothing changes. In package mode the amount labels are
        /// hidden, and a count of 0 disables the button.
        /// </summary>
        private void UpdatePayState()
        {
            if (cardCash.IsSelected)
            {
                lblAmount.Visible = true;
                lblMoneyNum.Visible = true;
                lblYuan.Visible = true;
                btnPay.Text = "立即支付";
                btnPay.EnableClick = true;
                return;
            }
            if (cardVip.IsSelected)
            {
                lblAmount.Visible = false;
                lblMoneyNum.Visible = false;
                lblYuan.Visible = false;
                btnPay.Text = "立即核销";
                if (_vipRemainCount > 0)
                {
                    btnPay.EnableClick = true;
                }
                else
                {
                    btnPay.EnableClick = false;
                }
            }
        }

        /// <summary>
        /// Cash mode has two steps: first open the payment page, then let later clicks query the
        /// result. Only an OK from the result form closes this dialog.
        /// </summary>
        private void BtnPay_Click(object sender, EventArgs e)
        {
            if (cardCash.IsSelected)
            {
                if (_isPayed)
                {
                    frmPaymentResult resultForm = new frmPaymentResult();
                    resultForm.TBContext = TBContext;
                    if (resultForm.ShowDialog() == DialogResult.OK)
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
                else { 
                   ComFunction.CallWebBrowserRun(payInfo.ZhiFuUrl, false);
                    _isPayed = true;
                    btnPay.Text = "查询支付结果";
                }
            }
            else if (cardVip.IsSelected)
            {
                // This checks the form's own login flag, which SetLoginState sets, and does not
                // read the global user.
                if (!_isLoggedIn)
                {
                    MsgBox.ShowInformation("需登录后才可使用相关权益。");
                    return;
                }
                ShowVerifyPage();
            }
        }

        /// <summary>
        /// For example, "3" gives 3, while "abc" or null makes TryParse fail and gives 0. The
        /// button is refreshed only when the package card is selected.
        /// </summary>
        public void SetVipRemainCount(string count)
        {
            _vipRemainCount = int.TryParse(count, out int n) ? n : 0;
            cardVip.DescText = $"剩余可用次数：{_vipRemainCount}次";
            if (cardVip.IsSelected)
                UpdatePayState();
        }

        /// <summary>
        /// Logs in if needed, then refreshes the package count, so the link also works as "刷新次数"
        /// after login.
        /// </summary>
        private void CardVip_LinkClicked(object sender, EventArgs e)
        {
            if(CheckBQLogin())
                LoginInit();
        }

        #endregion

        #region 绘制事件

        /// <summary>
        /// Draws a default avatar: a blue circle, a white head 36% of the width wide at 18% of the
        /// height, and the upper half of an ellipse as the body. On the 36×36 box the head is about
        /// 13 px wide, and the body ellipse is 21.6 by 16.2 starting at y 19.8.
        /// </summary>
        private void picAvatar_Paint(object sender, PaintEventArgs e)
        {
            if (!(sender is PictureBox pic)) return;
            int w = pic.Width, h = pic.Height;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (var b = new SolidBrush(Color.FromArgb(100, 180, 255)))
                e.Graphics.FillEllipse(b, 0, 0, w - 1, h - 1);
            float hs = w * 0.36f;
            using (var b = new SolidBrush(Color.White))
            {
                e.Graphics.FillEllipse(b, (w - hs) / 2f, h * 0.18f, hs, hs);
                e.Graphics.FillPie(b, (w - w * 0.6f) / 2f, h * 0.55f, w * 0.6f, h * 0.45f, 0, -180);
            }
        }

        /// <summary>
        /// Draws a one-pixel light-grey line along the top edge to separate the bottom bar from the
        /// cards.
        /// </summary>
        private void pnlBottom_Paint(object sender, PaintEventArgs e)
        {
            using (var pen = new Pen(Color.FromArgb(230, 230, 230), 1f))
                e.Graphics.DrawLine(pen, 0, 0, pnlBottom.Width, 0);
        }

        #endregion



        #region 窗体布局代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the title bar, the two cards side by side, and the bottom bar with the amount
        /// labels and the pay button. Only the cards start with cash selected.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPaymentChoose));
            pnlTitle = new Panel();
            lblUser = new Label();
            picAvatar = new PictureBox();
            lblProjectName = new Label();
            lblPayMethod = new Label();
            pnlBottom = new Panel();
            btnPay = new TalreNex.Controls.BlueButton();
            lblMoneyNum = new Label();
            lblAmount = new Label();
            cardCash = new PaymentCard();
            cardVip = new PaymentCard();
            lblYuan = new System.Windows.Forms.Label();
            mainPanel.SuspendLayout();
            pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picAvatar).BeginInit();
            pnlBottom.SuspendLayout();
            SuspendLayout();

            panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
            panTop.Size = new Size(820, 48);

            // mainPanel 子控件
            mainPanel.Controls.Add(pnlBottom);
            mainPanel.Controls.Add(cardVip);
            mainPanel.Controls.Add(cardCash);
            mainPanel.Controls.Add(lblPayMethod);
            mainPanel.Controls.Add(lblProjectName);
            mainPanel.Controls.Add(pnlTitle);
            mainPanel.Size = new Size(820, 472);

            // maxBox
            maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));

            #region pnlTitle（顶栏 60px 高）

            pnlTitle.BackColor = Color.FromArgb(230, 247, 255);
            pnlTitle.Controls.Add(lblUser);
            pnlTitle.Controls.Add(picAvatar);
            pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTitle.Location = new Point(0, 0);
            pnlTitle.Margin = new System.Windows.Forms.Padding(6);
            pnlTitle.Name = "pnlTitle";
            pnlTitle.Size = new Size(820, 60);
            pnlTitle.TabIndex = 0;

            lblUser.AutoSize = true;
            lblUser.Font = new System.Drawing.Font("微软雅黑", 10F);
            lblUser.ForeColor = Color.FromArgb(100, 100, 100);
            lblUser.Location = new Point(70, 20);
            lblUser.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblUser.Name = "lblUser";
            lblUser.Size = new Size(0, 20);
            lblUser.TabIndex = 1;

            picAvatar.Location = new Point(20, 12);
            picAvatar.Margin = new System.Windows.Forms.Padding(6);
            picAvatar.Name = "picAvatar";
            picAvatar.Size = new Size(36, 36);
            picAvatar.TabIndex = 0;
            picAvatar.TabStop = false;
            picAvatar.Paint += new PaintEventHandler(picAvatar_Paint);

            #endregion

            #region lblProjectName

            lblProjectName.AutoSize = true;
            lblProjectName.Font = new System.Drawing.Font("微软雅黑", 10F);
            lblProjectName.ForeColor = Color.FromArgb(80, 80, 80);
            lblProjectName.Location = new Point(25, 90);
            lblProjectName.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblProjectName.Name = "lblProjectName";
            lblProjectName.Size = new Size(87, 20);
            lblProjectName.TabIndex = 2;
            lblProjectName.Text = "";

            #endregion

            #region lblPayMethod

            lblPayMethod.AutoSize = true;
            lblPayMethod.Font = new System.Drawing.Font("微软雅黑", 10F);
            lblPayMethod.ForeColor = Color.FromArgb(80, 80, 80);
            lblPayMethod.Location = new Point(25, 140);
            lblPayMethod.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblPayMethod.Name = "lblPayMethod";
            lblPayMethod.Size = new Size(79, 20);
            lblPayMethod.TabIndex = 2;
            lblPayMethod.Text = "支付方式：";

            #endregion

            #region pnlBottom

            pnlBottom.BackColor = Color.White;
            pnlBottom.Controls.Add(btnPay);
            pnlBottom.Controls.Add(lblMoneyNum);
            pnlBottom.Controls.Add(lblYuan);
            pnlBottom.Controls.Add(lblAmount);
            pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlBottom.Location = new Point(0, 392);
            pnlBottom.Margin = new System.Windows.Forms.Padding(6);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new Size(820, 80);
            pnlBottom.TabIndex = 5;
            pnlBottom.Paint += new PaintEventHandler(pnlBottom_Paint);

            btnPay.BaseColor = Color.FromArgb(46, 108, 249);
            btnPay.ButtonBorderWidth = 1;
            btnPay.Cursor = Cursors.Hand;
            btnPay.DialogResult = DialogResult.None;
            btnPay.Font = new System.Drawing.Font("微软雅黑", 12F);
            btnPay.ForeColor = Color.White;
            btnPay.HoverColor = Color.FromArgb(72, 128, 255);
            btnPay.HoverImage = null;
            btnPay.Location = new Point(650, 20);
            btnPay.Margin = new System.Windows.Forms.Padding(6);
            btnPay.Name = "btnPay";
            btnPay.NormalImage = null;
            btnPay.PressColor = Color.FromArgb(72, 128, 255);
            btnPay.PressedImage = null;
            btnPay.Radius = 4;
            btnPay.ShowButtonBorder = true;
            btnPay.Size = new Size(110, 40);
            btnPay.TabIndex = 2;
            btnPay.Text = "立即支付";
            btnPay.TextAlign = ContentAlignment.MiddleCenter;
            btnPay.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            btnPay.TextPadding = 0;
            btnPay.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            lblMoneyNum.AutoSize = false;
            lblMoneyNum.Font = new System.Drawing.Font("微软雅黑", 18F, FontStyle.Bold);
            lblMoneyNum.ForeColor = Color.FromArgb(215, 152, 62);
            lblMoneyNum.Location = new Point(485, 23);
            lblMoneyNum.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblMoneyNum.Name = "lblMoneyNum";
            lblMoneyNum.Size = new Size(105, 31);
            lblMoneyNum.TabIndex = 1;
            lblMoneyNum.TextAlign = ContentAlignment.MiddleRight;

            lblAmount.AutoSize = true;
            lblAmount.Font = new System.Drawing.Font("微软雅黑", 10F);
            lblAmount.Location = new Point(410, 30);
            lblAmount.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblAmount.Name = "lblAmount";
            lblAmount.Size = new Size(65, 20);
            lblAmount.TabIndex = 0;
            lblAmount.Text = "需支付：";

            #endregion

            #region cardCash / cardVip（卡片左右排列）

            cardCash.BackColor = Color.White;
            cardCash.CornerRadius = 6;
            cardCash.Cursor = Cursors.Hand;
            cardCash.DescText = "";
            cardCash.IsSelected = true;
            cardCash.LinkText = "";
            cardCash.Location = new Point(110, 140);
            cardCash.Margin = new System.Windows.Forms.Padding(6);
            cardCash.Name = "cardCash";
            cardCash.PriceText = "";
            cardCash.Size = new Size(280, 160);
            cardCash.TabIndex = 3;
            cardCash.Title = "单次支付";
            cardCash.UnitText = "元";
            cardCash.Click += new EventHandler(SwitchSelection);

            cardVip.BackColor = Color.White;
            cardVip.CornerRadius = 6;
            cardVip.Cursor = Cursors.Hand;
            cardVip.DescText = "剩余可用次数：";
            cardVip.IsSelected = false;
            cardVip.LinkText = "登录后获取";
            cardVip.Location = new Point(422, 140);
            cardVip.Margin = new System.Windows.Forms.Padding(6);
            cardVip.Name = "cardVip";
            cardVip.PriceText = "1";
            cardVip.Size = new Size(280, 160);
            cardVip.TabIndex = 4;
            cardVip.Title = "套餐抵扣";
            cardVip.UnitText = "次";
            cardVip.Click += new EventHandler(SwitchSelection);

            #endregion
            lblYuan.AutoSize = true;
            lblYuan.Font = new System.Drawing.Font("微软雅黑", 10F);
            lblYuan.Location = new System.Drawing.Point(600, 30);
            lblYuan.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblYuan.Name = "lblYuan";
            lblYuan.Size = new System.Drawing.Size(23, 20);
            lblYuan.TabIndex = 0;
            lblYuan.Text = "元";


            // frmPaymentChoose
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(820, 520);
            CloseBox.Size = new Size(45, 45);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new System.Windows.Forms.Padding(6);
            MaximizeBox = false;
            Name = "frmPaymentChoose";
            Text = "支付投标文件制作工具使用费";
            Load += new EventHandler(FrmPaymentChoose_Load);

            mainPanel.ResumeLayout(false);
            mainPanel.PerformLayout();
            pnlTitle.ResumeLayout(false);
            pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picAvatar).EndInit();
            pnlBottom.ResumeLayout(false);
            pnlBottom.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Nothing is ever assigned to this, so Dispose checks it for null before using it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel pnlTitle;
        private Label lblUser;
        private PictureBox picAvatar;
        private Label lblProjectName;
        private Label lblPayMethod;
        private PaymentCard cardCash;
        private PaymentCard cardVip;
        private Panel pnlBottom;
        private Label lblMoneyNum;
        private Label lblAmount;
        private TalreNex.Controls.BlueButton btnPay;
        private System.Windows.Forms.Label lblYuan;

        #endregion
    }
}
