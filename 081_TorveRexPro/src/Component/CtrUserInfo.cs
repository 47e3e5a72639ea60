/*
 * Shows the current user's card: a login prompt when nobody is logged in, or the name, company,
 * phone, avatar, last login date and membership state when someone is. InitLogin reads
 * AdvanceTBGlobalInfo.gUser and TBContext, toggles panels, sets the control height, and finishes
 * by calling ResetUserWidth. Load, SizeChanged and every button handler lead back to InitLogin or
 * ResetUserWidth. Button actions are handed to the parent form when it is a frmTabHomeBase, and
 * the card is redrawn afterwards. TBContext must be set before the control loads, because
 * InitLogin dereferences it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.ProForm;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 选择登录用户控件
    /// </summary>
    public class CtrUserInfo : DSkinUserControl
    {
        /// <summary>
        /// Passed on as frmHomeBase to the company selection dialog.
        /// </summary>
        public EpHomeBase homeBaseForm; //主窗体 home基类对象
        /// <summary>
        /// Supplies theme images and basic configuration to InitLogin; it must be assigned before
        /// Load fires.
        /// </summary>
        public TBContext TBContext; //语境类

        private System.ComponentModel.IContainer components;
        protected DSkinPanel pnlHead;
        protected DSkinPictureBox picHead;
        protected DSkinPanel pnlLogin;
        protected ContentLabel lblNotice;
        protected ContentLabel lblLogin;
        protected DSkinPanel pnlUser;
        protected ContentLabel lblPhone0;
        protected ContentLabel lblCompany0;
        protected ContentLabel lblUserName;
        protected DSkinPanel pnlToLogin;
        protected DSkinPanel pnlButton;
        protected DSkinPictureBox picVip0;
        protected ContentLabel lblCompanyName;
        protected ContentLabel lblPhone;
        protected DSkinPanel pnlName;
        protected BlueButton btnLogin;
        protected ContentLabel btnLogout;
        protected WhiteBlueButton btnBuyVip;
        protected ContentLabel lblExpireDate;
        protected DSkinPictureBox picVip1;
        /// <summary>
        /// Hidden by the designer; when shown, a click runs RefreshUserInfo.
        /// </summary>
        protected DSkinPictureBox pnlRefresh;
        protected DSkinToolTip dSkinToolTip1;
        protected BlueLinkLabel btnSelCompany;
        protected ContentLabel lblLastLoginTime;
        protected ContentLabel contentLabel2;
        protected ContentLabel contentLabel1;
        /// <summary>
        /// Hidden label at y = -30 that gets the same text as lblUserName and auto-sizes, so its
        /// width gives the untruncated name width used by ResetUserWidth.
        /// </summary>
        protected ContentLabel lblWidthCompare;
        protected DSkinPanel panbot;
        protected DSkinPanel PanEdit;
        protected ContentLabel btnEdit;
        protected DSkinPanel PanTop;
        protected DSkinPanel PanExchangeVIP;
        protected ContentLabel btnExchangeVIP;
        protected DSkinPanel panLineM;
        protected DSkinPanel panLine;
        protected DSkinPanel panLineR;
        protected DSkinPanel panLineL;

        public CtrUserInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载主窗体时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrUserInfo_Load(object sender, EventArgs e)
        {
            InitLogin();
        }

        

        /// <summary>
        /// 刷新
        /// </summary>
        public virtual void InitLogin()
        {
            // When called from another thread, the call is re-run synchronously on the UI thread,
            // and this invocation returns without touching any controls.
            if (InvokeRequired)
            {
                //窗口未加载时赋值，会导致出错，所以等窗体加载完成时再赋值
                this.Invoke(new System.Windows.Forms.MethodInvoker(delegate ()
                {
                    InitLogin();
                }));
                return;
            }

            // The exchange link is hidden when no exchange URL is configured, and this method
            // never shows it again.
            if(string.IsNullOrEmpty(TBContext.BasicDB.BQ_ExchangeVIPUrl))
            {
                btnExchangeVIP.Visible = false;
            }

            picHead.BackgroundImage = TBContext.GetThemeResource("login_user_2", "");
            TBTool_User user = AdvanceTBGlobalInfo.gUser;

            lblUserName.AutoSize = true;

            // Logged out: only the login prompt and login button are shown, at the full 210 px
            // height; logged in, the user panels are shown at 125 px.
            if (!user.IsLogin)
            {
                pnlLogin.Visible = true;
                pnlToLogin.Visible = true;
                pnlButton.Visible = false;
                pnlUser.Visible = false;
                PanExchangeVIP.Visible = false;
                PanEdit.Visible = false;

                this.Height = 210;
            }
            else
            {
                pnlLogin.Visible = false;
                pnlToLogin.Visible = false;
                pnlButton.Visible = true;
                pnlUser.Visible = true;
                PanExchangeVIP.Visible = true;
                PanEdit.Visible = true;

                this.Height = 125;

                // Falls back to the phone number when the user name is empty. The hidden measuring
                // label receives the same text.
                lblUserName.Text = lblWidthCompare.Text = string.IsNullOrEmpty(user.UserName) ? user.Phone:user.UserName;
                lblCompanyName.Text = string.IsNullOrEmpty(user.BQCompanyName) ? "无所在单位" :  user.BQCompanyName;
                lblPhone.Text = user.Phone;

                lblCompanyName.AutoSize = lblPhone.AutoSize = lblWidthCompare.AutoSize = true;

                // The company selection link stays hidden, but it is still positioned 20 px after
                // the company name. Example: X 90 + width 120 + 20 gives X 230; if 230 + 34
                // reaches pnlUser's width of 250, it is pinned at 250 - 34 - 10 = 206.
                btnSelCompany.Visible = false;
                #region 设置位置信息
                btnSelCompany.Location = new Point(lblCompanyName.Location.X + lblCompanyName.Width + 20,
                btnSelCompany.Location.Y);

                //如果位置大于等于pnlUser右边边缘
                if(lblCompanyName.Location.X + lblCompanyName.Width + 20 + btnSelCompany.Width >= pnlUser.Width)
                {
                    btnSelCompany.Location = new Point(pnlUser.Width - btnSelCompany.Width - 10,
                btnSelCompany.Location.Y);
                }
                #endregion
                //设置头像
                try
                {
                    // Any failure here, such as an empty or null URL, a network error or
                    // unreadable image data, drops to the catch block, which restores the themed
                    // default avatar without a border.
                    var webRequest = System.Net.WebRequest.Create(user.HeadPicUrl);

                    using (var s = webRequest.GetResponse().GetResponseStream())
                    {
                        picHead.BackgroundImageLayout = ImageLayout.Stretch;
                        // A radius of height minus one draws the avatar border as a circle.
                        picHead.DuiBackgroundRender.Radius = picHead.Height - 1;
                        picHead.DuiBackgroundRender.BorderColor = Color.White;
                        picHead.DuiBackgroundRender.RenderBorders = true;

                        using (Image image = Image.FromStream(s))
                        {
                            // The image is copied into a new Bitmap so that it no longer depends
                            // on the response stream, which both using blocks dispose.
                            picHead.BackgroundImage = new Bitmap(image);
                        }
                    }
                }
                catch
                {
                    picHead.BackgroundImageLayout = ImageLayout.Zoom;
                    picHead.DuiBackgroundRender.RenderBorders = false;

                    picHead.BackgroundImage = TBContext.GetThemeResource("login_user_2", "");
                }

                if (!String.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.LastLoginTime))
                {
                    // The stored string is parsed with Convert.ToDateTime, so a non-empty value
                    // that cannot be parsed throws here; only the date part is shown.
                    lblLastLoginTime.Text = "上次登录时间：" + Convert.ToDateTime(AdvanceTBGlobalInfo.gUser.LastLoginTime).ToString("yyyy-MM-dd");
                    lblLastLoginTime.Visible = true;
                }
                else
                {
                    lblLastLoginTime.Text = "";
                    lblLastLoginTime.Visible = false;
                }

                lblLastLoginTime.AutoSize = true;

                if (user.IsVip)
                {
                    picVip0.Visible = false;

                    btnBuyVip.Visible = true;
                    btnBuyVip.Text = "续期";

                    lblExpireDate.Text = user.ExpireDate.ToString() == "" ? "" : user.ExpireDate.ToString("yyyy-MM-dd") + " 到期";
                    lblExpireDate.Visible = true;

                    picVip1.Visible = true;

                    lblExpireDate.AutoSize = true;

                    // The VIP icon starts as "vip3" and switches to "vip" once the expiry date is
                    // today or earlier. For example, an expiry date equal to today already gets
                    // the "vip" icon.
                    Image vipImg = TBContext.GetThemeResource("vip3", "");

                    if (lblExpireDate.Text != "")
                    {
                        if (user.ExpireDate <= DateTime.Now.Date)
                        {
                            vipImg = TBContext.GetThemeResource("vip", "");
                        }
                    }

                    // The icon box is docked left, so its width is set to the image width to keep
                    // the following controls flush against it.
                    picVip1.Width = vipImg.Width;
                    picVip1.BackgroundImage = vipImg;
                }
                else
                {
                    picVip0.Visible = true;
                    picVip1.Visible = false;
                    lblExpireDate.Visible = false;

                    btnBuyVip.Visible = true;
                    btnBuyVip.Text = "开通会员";

                    Image vipImg = TBContext.GetThemeResource("vip", "");

                    picVip0.Width = vipImg.Width;
                    picVip0.BackgroundImage = vipImg;
                }

                //根据配置是否不需要显示VIP信息
                if (BasicDB.Instance.IfHideVipInfo)
                {
                    picVip0.Visible = picVip1.Visible = btnBuyVip.Visible = lblExpireDate.Visible = false;
                }

                //根据配置是否显示单位信息
                if(TBContext.BasicDB.HideUserCompanyName || BasicDB.Instance.IfNewVIPSystem)
                {
                    lblCompanyName.Visible = lblCompany0.Visible = false;

                    lblPhone0.Location = new Point(lblPhone0.Location.X, lblCompany0.Location.Y);
                    lblPhone.Location = new Point(lblPhone.Location.X, lblCompanyName.Location.Y);
                    lblLastLoginTime.Location = new Point(lblLastLoginTime.Location.X, lblPhone0.Location.Y + 28);
                }

                // Runs last, because it depends on the visibility and widths set above.
                ResetUserWidth();
            }
        }

        private void BtnLogin_Click(object sender, EventArgs e)
        {
            // The parent is matched by the exact type name, so a parent form of any other type
            // makes this click do nothing. The same check is used in each handler below.
            if (this.ParentForm.GetType().Name == "frmTabHomeBase")
            {
                ((frmTabHomeBase)this.ParentForm).ShowLogin();

                // Redraws after the parent's action returns, so the card reflects any change in
                // login or membership state.
                InitLogin();
            }
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            if (this.ParentForm.GetType().Name == "frmTabHomeBase")
            {
                ((frmTabHomeBase)this.ParentForm).ShowUserEdit();

                InitLogin();
            }
        }

        private void btnExchangeVIP_Click(object sender, EventArgs e)
        {
            if (this.ParentForm.GetType().Name == "frmTabHomeBase")
            {
                ((frmTabHomeBase)this.ParentForm).ShowExchangeVIPForm();

                InitLogin();
            }
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnLogout_Click(object sender, EventArgs e)
        {
            if (this.ParentForm.GetType().Name == "frmTabHomeBase")
            {
                ((frmTabHomeBase)this.ParentForm).DoLogout();

                InitLogin();
            }
        }

        private void BtnBuyVip_Click(object sender, EventArgs e)
        {
            if (this.ParentForm.GetType().Name == "frmTabHomeBase")
            {
                ((frmTabHomeBase)this.ParentForm).ShowBuyVip();

                InitLogin();
            }
        }

        private void PicHead_Click(object sender, EventArgs e)
        {
            // The avatar opens the profile editor when logged in, and the login screen otherwise.
            if(AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                BtnEdit_Click(sender, e);
            }
            else
            {
                BtnLogin_Click(sender, e);
            }
        }

        private void PnlRefresh_Click(object sender, EventArgs e)
        {
            RefreshUserInfo();
        }

        private void RefreshUserInfo()
        {
            // The frmTabHomeBase path hands the refresh to the parent and does not redraw here.
            // The other path reloads the user detail through ProLoginHelper, ignores the returned
            // text, and then redraws.
            if (this.ParentForm.GetType().Name == "frmTabHomeBase")
            {
                ((frmTabHomeBase)this.ParentForm).RefreshLogin();
            }
            else
            {
                string ret = "";

                ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.Phone,AdvanceTBGlobalInfo.gUser.CertDogNum, ref ret);

                InitLogin();
            }
        }

        private void BtnSelCompany_Click(object sender, EventArgs e)
        {
            // Only a null list is rejected, with an information message; an empty list still opens
            // the dialog.
            if(AdvanceTBGlobalInfo.gUser.AllEnterprise == null)
            {
                MsgBox.ShowInformation("当前用户下不存在单位，请联系成交管家-管理员操作");
                return;
            }

            var frm = new frmSelCompany()
            {
                TBContext = this.TBContext,
                frmHomeBase = this.homeBaseForm
            };

            // The choice is saved to config\UserSelCompany.ini under the application folder, and
            // the card redrawn, only when the dialog returns OK and a current company is set.
            if(frm.ShowDialog() == DialogResult.OK)
            {
                //记录登录时选择的单位
                if (AdvanceTBGlobalInfo.gUser.nowEnterprise != null)
                {
                    //记录下当前所选单位
                    string path = AppDomain.CurrentDomain.BaseDirectory + "\\config\\UserSelCompany.ini";
                    RWIniHelper.WriteValue("WebStructure", "CompanyGuid", AdvanceTBGlobalInfo.gUser.nowEnterprise.danweiguid, path);

                    InitLogin();
                }
            }
        }

        /// <summary>
        /// 重新刷新用户名大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrUserInfo_SizeChanged(object sender, EventArgs e)
        {
            ResetUserWidth();
        }

        /// <summary>
        /// Gives the name label whatever width is left in the name row, never more than the name's
        /// natural width. Example: 949 - 13 - 43 - 40 = 853; minus expiry 128 gives 725, minus
        /// button 60 gives 665, minus the last login width 200 gives 465. A 500 px name is then cut
        /// to 465 px with an ellipsis, while a 300 px name keeps 300 px.
        /// </summary>
        private void ResetUserWidth()
        {
            if (!AdvanceTBGlobalInfo.gUser.IsLogin) return;

            // picVip1's width is subtracted even when it is hidden. The 40 px is a fixed allowance
            // taken off the remaining width.
            int width = pnlUser.Width - pnlName.Location.X - picVip1.Width - 40;

            if (lblExpireDate.Visible)
            {
                width -= lblExpireDate.Width;
            }

            if (btnBuyVip.Visible)
            {
                width -= btnBuyVip.Width;
            }

            if (lblLastLoginTime.Visible)
            {
                width -= lblLastLoginTime.Width;
            }

            if (lblWidthCompare.Width > width)
            {
                lblUserName.Width = width;
            }
            else
            {
                lblUserName.Width = lblWidthCompare.Width;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which holds the tooltip, before the
            // base class disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: the avatar column, login and user panels stacked in the top
        /// area, the name row of left-docked items, a one-pixel divider line, and a bottom bar with
        /// the edit, exchange, logout and login actions. It also wires every event handler used
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrUserInfo));
            this.pnlHead = new DSkin.Controls.DSkinPanel();
            this.picHead = new DSkin.Controls.DSkinPictureBox();
            this.pnlLogin = new DSkin.Controls.DSkinPanel();
            this.lblNotice = new TalreNex.Controls.ContentLabel();
            this.lblLogin = new TalreNex.Controls.ContentLabel();
            this.pnlUser = new DSkin.Controls.DSkinPanel();
            this.lblLastLoginTime = new TalreNex.Controls.ContentLabel();
            this.lblWidthCompare = new TalreNex.Controls.ContentLabel();
            this.btnSelCompany = new TalreNex.Controls.BlueLinkLabel();
            this.pnlName = new DSkin.Controls.DSkinPanel();
            this.pnlRefresh = new DSkin.Controls.DSkinPictureBox();
            this.btnBuyVip = new TalreNex.Controls.WhiteBlueButton();
            this.contentLabel2 = new TalreNex.Controls.ContentLabel();
            this.lblExpireDate = new TalreNex.Controls.ContentLabel();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.picVip1 = new DSkin.Controls.DSkinPictureBox();
            this.picVip0 = new DSkin.Controls.DSkinPictureBox();
            this.lblUserName = new TalreNex.Controls.ContentLabel();
            this.lblPhone = new TalreNex.Controls.ContentLabel();
            this.lblCompanyName = new TalreNex.Controls.ContentLabel();
            this.lblPhone0 = new TalreNex.Controls.ContentLabel();
            this.lblCompany0 = new TalreNex.Controls.ContentLabel();
            this.pnlToLogin = new DSkin.Controls.DSkinPanel();
            this.btnLogin = new TalreNex.Controls.BlueButton();
            this.pnlButton = new DSkin.Controls.DSkinPanel();
            this.btnLogout = new TalreNex.Controls.ContentLabel();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.panbot = new DSkin.Controls.DSkinPanel();
            this.PanExchangeVIP = new DSkin.Controls.DSkinPanel();
            this.btnExchangeVIP = new TalreNex.Controls.ContentLabel();
            this.PanEdit = new DSkin.Controls.DSkinPanel();
            this.btnEdit = new TalreNex.Controls.ContentLabel();
            this.PanTop = new DSkin.Controls.DSkinPanel();
            this.panLineM = new DSkin.Controls.DSkinPanel();
            this.panLine = new DSkin.Controls.DSkinPanel();
            this.panLineR = new DSkin.Controls.DSkinPanel();
            this.panLineL = new DSkin.Controls.DSkinPanel();
            this.pnlHead.SuspendLayout();
            this.pnlLogin.SuspendLayout();
            this.pnlUser.SuspendLayout();
            this.pnlName.SuspendLayout();
            this.pnlToLogin.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.panbot.SuspendLayout();
            this.PanExchangeVIP.SuspendLayout();
            this.PanEdit.SuspendLayout();
            this.PanTop.SuspendLayout();
            this.panLine.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHead
            // 
            this.pnlHead.BackColor = System.Drawing.Color.Transparent;
            this.pnlHead.Controls.Add(this.picHead);
            this.pnlHead.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlHead.Location = new System.Drawing.Point(0, 0);
            this.pnlHead.Name = "pnlHead";
            this.pnlHead.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlHead.RightBottom")));
            this.pnlHead.Size = new System.Drawing.Size(97, 150);
            this.pnlHead.TabIndex = 0;
            this.pnlHead.Text = "";
            // 
            // picHead
            // 
            this.picHead.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.picHead.BackgroundImage = global::TorveRex.Pro.Properties.Resources.login_user_2;
            this.picHead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picHead.Image = null;
            this.picHead.Images = null;
            this.picHead.Location = new System.Drawing.Point(19, 39);
            this.picHead.Name = "picHead";
            this.picHead.Size = new System.Drawing.Size(73, 75);
            this.picHead.TabIndex = 0;
            this.picHead.Text = "";
            this.picHead.Click += new System.EventHandler(this.PicHead_Click);
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = System.Drawing.Color.Transparent;
            this.pnlLogin.Controls.Add(this.lblNotice);
            this.pnlLogin.Controls.Add(this.lblLogin);
            this.pnlLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLogin.Location = new System.Drawing.Point(97, 0);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLogin.RightBottom")));
            this.pnlLogin.Size = new System.Drawing.Size(949, 150);
            this.pnlLogin.TabIndex = 1;
            this.pnlLogin.Text = "";
            // 
            // lblNotice
            // 
            this.lblNotice.AutoEllipsis = true;
            this.lblNotice.AutoSize = false;
            this.lblNotice.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNotice.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblNotice.Location = new System.Drawing.Point(6, 88);
            this.lblNotice.Margin = new System.Windows.Forms.Padding(0);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(183, 19);
            this.lblNotice.TabIndex = 1;
            this.lblNotice.Text = "";
            this.lblNotice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNotice.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblLogin
            // 
            this.lblLogin.AutoEllipsis = true;
            this.lblLogin.AutoSize = false;
            this.lblLogin.Font = new System.Drawing.Font("", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblLogin.ForeColor = System.Drawing.Color.Black;
            this.lblLogin.Location = new System.Drawing.Point(6, 48);
            this.lblLogin.Margin = new System.Windows.Forms.Padding(0);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(183, 19);
            this.lblLogin.TabIndex = 0;
            this.lblLogin.Text = "";
            this.lblLogin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLogin.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlUser
            // 
            this.pnlUser.BackColor = System.Drawing.Color.Transparent;
            this.pnlUser.Controls.Add(this.lblLastLoginTime);
            this.pnlUser.Controls.Add(this.lblWidthCompare);
            this.pnlUser.Controls.Add(this.btnSelCompany);
            this.pnlUser.Controls.Add(this.pnlName);
            this.pnlUser.Controls.Add(this.lblPhone);
            this.pnlUser.Controls.Add(this.lblCompanyName);
            this.pnlUser.Controls.Add(this.lblPhone0);
            this.pnlUser.Controls.Add(this.lblCompany0);
            this.pnlUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUser.Location = new System.Drawing.Point(97, 0);
            this.pnlUser.Name = "pnlUser";
            this.pnlUser.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlUser.RightBottom")));
            this.pnlUser.Size = new System.Drawing.Size(949, 150);
            this.pnlUser.TabIndex = 2;
            this.pnlUser.Text = "";
            this.pnlUser.Visible = false;
            // 
            // lblLastLoginTime
            // 
            this.lblLastLoginTime.AutoEllipsis = true;
            this.lblLastLoginTime.AutoSize = false;
            this.lblLastLoginTime.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLastLoginTime.ForeColor = System.Drawing.Color.FromArgb(89, 89, 89);
            this.lblLastLoginTime.Location = new System.Drawing.Point(13, 123);
            this.lblLastLoginTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblLastLoginTime.Name = "lblLastLoginTime";
            this.lblLastLoginTime.Size = new System.Drawing.Size(336, 21);
            this.lblLastLoginTime.TabIndex = 7;
            this.lblLastLoginTime.Text = "";
            this.lblLastLoginTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLastLoginTime.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblWidthCompare
            // 
            this.lblWidthCompare.AutoEllipsis = true;
            this.lblWidthCompare.AutoSize = false;
            this.lblWidthCompare.Font = new System.Drawing.Font("", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblWidthCompare.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblWidthCompare.Location = new System.Drawing.Point(0, -30);
            this.lblWidthCompare.Margin = new System.Windows.Forms.Padding(0);
            this.lblWidthCompare.Name = "lblWidthCompare";
            this.lblWidthCompare.Size = new System.Drawing.Size(118, 27);
            this.lblWidthCompare.TabIndex = 8;
            this.lblWidthCompare.Text = "";
            this.lblWidthCompare.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWidthCompare.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblWidthCompare.Visible = false;
            // 
            // btnSelCompany
            // 
            this.btnSelCompany.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelCompany.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSelCompany.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSelCompany.Location = new System.Drawing.Point(189, 67);
            this.btnSelCompany.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelCompany.Name = "btnSelCompany";
            this.btnSelCompany.Size = new System.Drawing.Size(34, 21);
            this.btnSelCompany.TabIndex = 7;
            this.btnSelCompany.Text = "";
            this.btnSelCompany.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelCompany.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.SetToolTip(this.btnSelCompany, "");
            this.btnSelCompany.Click += new System.EventHandler(this.BtnSelCompany_Click);
            // 
            // pnlName
            // 
            this.pnlName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlName.BackColor = System.Drawing.Color.Transparent;
            this.pnlName.Controls.Add(this.pnlRefresh);
            this.pnlName.Controls.Add(this.btnBuyVip);
            this.pnlName.Controls.Add(this.contentLabel2);
            this.pnlName.Controls.Add(this.lblExpireDate);
            this.pnlName.Controls.Add(this.contentLabel1);
            this.pnlName.Controls.Add(this.picVip1);
            this.pnlName.Controls.Add(this.picVip0);
            this.pnlName.Controls.Add(this.lblUserName);
            this.pnlName.Location = new System.Drawing.Point(13, 36);
            this.pnlName.Name = "pnlName";
            this.pnlName.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlName.RightBottom")));
            this.pnlName.Size = new System.Drawing.Size(930, 28);
            this.pnlName.TabIndex = 6;
            this.pnlName.Text = "";
            // 
            // pnlRefresh
            // 
            this.pnlRefresh.BackgroundImage = global::TorveRex.Pro.Properties.Resources.refresh;
            this.pnlRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlRefresh.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlRefresh.Image = null;
            this.pnlRefresh.Images = null;
            this.pnlRefresh.Location = new System.Drawing.Point(337, 0);
            this.pnlRefresh.Name = "pnlRefresh";
            this.pnlRefresh.Size = new System.Drawing.Size(32, 28);
            this.pnlRefresh.TabIndex = 6;
            this.pnlRefresh.Text = "";
            this.dSkinToolTip1.SetToolTip(this.pnlRefresh, "");
            this.pnlRefresh.Visible = false;
            this.pnlRefresh.Click += new System.EventHandler(this.PnlRefresh_Click);
            // 
            // btnBuyVip
            // 
            this.btnBuyVip.ButtonBorderWidth = 1;
            this.btnBuyVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBuyVip.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBuyVip.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnBuyVip.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBuyVip.DuiBackgroundRender.Radius = 28;
            this.btnBuyVip.DuiBackgroundRender.RenderBorders = true;
            this.btnBuyVip.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBuyVip.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBuyVip.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnBuyVip.HoverImage = null;
            this.btnBuyVip.Location = new System.Drawing.Point(277, 0);
            this.btnBuyVip.Margin = new System.Windows.Forms.Padding(0);
            this.btnBuyVip.Name = "btnBuyVip";
            this.btnBuyVip.NormalImage = null;
            this.btnBuyVip.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnBuyVip.PressedImage = null;
            this.btnBuyVip.Radius = 4;
            this.btnBuyVip.ShowButtonBorder = true;
            this.btnBuyVip.Size = new System.Drawing.Size(60, 28);
            this.btnBuyVip.TabIndex = 0;
            this.btnBuyVip.Text = "续期";
            this.btnBuyVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBuyVip.TextInnerPadding = new System.Windows.Forms.Padding(2, 6, 2, 5);
            this.btnBuyVip.TextPadding = 0;
            this.btnBuyVip.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnBuyVip.Visible = false;
            this.btnBuyVip.Click += new System.EventHandler(this.BtnBuyVip_Click);
            // 
            // contentLabel2
            // 
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.contentLabel2.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel2.Location = new System.Drawing.Point(272, 0);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new System.Drawing.Size(5, 28);
            this.contentLabel2.TabIndex = 9;
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblExpireDate
            // 
            this.lblExpireDate.AutoEllipsis = true;
            this.lblExpireDate.AutoSize = false;
            this.lblExpireDate.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblExpireDate.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblExpireDate.ForeColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this.lblExpireDate.Location = new System.Drawing.Point(144, 0);
            this.lblExpireDate.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lblExpireDate.Name = "lblExpireDate";
            this.lblExpireDate.Size = new System.Drawing.Size(128, 28);
            this.lblExpireDate.TabIndex = 5;
            this.lblExpireDate.Text = "";
            this.lblExpireDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblExpireDate.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblExpireDate.Visible = false;
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.contentLabel1.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel1.Location = new System.Drawing.Point(130, 0);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(14, 28);
            this.contentLabel1.TabIndex = 8;
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picVip1
            // 
            this.picVip1.BackgroundImage = global::TorveRex.Pro.Properties.Resources.vip1;
            this.picVip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picVip1.Cursor = System.Windows.Forms.Cursors.Default;
            this.picVip1.Dock = System.Windows.Forms.DockStyle.Left;
            this.picVip1.Image = null;
            this.picVip1.Images = null;
            this.picVip1.Location = new System.Drawing.Point(87, 0);
            this.picVip1.Name = "picVip1";
            this.picVip1.Size = new System.Drawing.Size(43, 28);
            this.picVip1.TabIndex = 4;
            this.picVip1.Text = "";
            this.picVip1.Visible = false;
            // 
            // picVip0
            // 
            this.picVip0.BackgroundImage = global::TorveRex.Pro.Properties.Resources.vip0;
            this.picVip0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picVip0.Cursor = System.Windows.Forms.Cursors.Default;
            this.picVip0.Dock = System.Windows.Forms.DockStyle.Left;
            this.picVip0.Image = null;
            this.picVip0.Images = null;
            this.picVip0.Location = new System.Drawing.Point(44, 0);
            this.picVip0.Name = "picVip0";
            this.picVip0.Size = new System.Drawing.Size(43, 28);
            this.picVip0.TabIndex = 4;
            this.picVip0.Text = "";
            this.picVip0.Click += new System.EventHandler(this.BtnBuyVip_Click);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoEllipsis = true;
            this.lblUserName.AutoSize = false;
            this.lblUserName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblUserName.Font = new System.Drawing.Font("", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblUserName.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblUserName.Location = new System.Drawing.Point(0, 0);
            this.lblUserName.Margin = new System.Windows.Forms.Padding(0);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(44, 28);
            this.lblUserName.TabIndex = 1;
            this.lblUserName.Text = "";
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUserName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblPhone
            // 
            this.lblPhone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPhone.AutoEllipsis = true;
            this.lblPhone.AutoSize = false;
            this.lblPhone.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPhone.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.lblPhone.Location = new System.Drawing.Point(90, 95);
            this.lblPhone.Margin = new System.Windows.Forms.Padding(0);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(63, 21);
            this.lblPhone.TabIndex = 5;
            this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPhone.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCompanyName.AutoEllipsis = true;
            this.lblCompanyName.AutoSize = false;
            this.lblCompanyName.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCompanyName.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.lblCompanyName.Location = new System.Drawing.Point(90, 67);
            this.lblCompanyName.Margin = new System.Windows.Forms.Padding(0);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(63, 21);
            this.lblCompanyName.TabIndex = 5;
            this.lblCompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCompanyName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblPhone0
            // 
            this.lblPhone0.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPhone0.AutoEllipsis = true;
            this.lblPhone0.AutoSize = false;
            this.lblPhone0.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPhone0.ForeColor = System.Drawing.Color.FromArgb(89, 89, 89);
            this.lblPhone0.Location = new System.Drawing.Point(13, 95);
            this.lblPhone0.Margin = new System.Windows.Forms.Padding(0);
            this.lblPhone0.Name = "lblPhone0";
            this.lblPhone0.Size = new System.Drawing.Size(77, 21);
            this.lblPhone0.TabIndex = 1;
            this.lblPhone0.Text = "";
            this.lblPhone0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPhone0.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblCompany0
            // 
            this.lblCompany0.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCompany0.AutoEllipsis = true;
            this.lblCompany0.AutoSize = false;
            this.lblCompany0.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCompany0.ForeColor = System.Drawing.Color.FromArgb(89, 89, 89);
            this.lblCompany0.Location = new System.Drawing.Point(13, 67);
            this.lblCompany0.Margin = new System.Windows.Forms.Padding(0);
            this.lblCompany0.Name = "lblCompany0";
            this.lblCompany0.Size = new System.Drawing.Size(77, 21);
            this.lblCompany0.TabIndex = 1;
            this.lblCompany0.Text = "";
            this.lblCompany0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCompany0.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlToLogin
            // 
            this.pnlToLogin.BackColor = System.Drawing.Color.Transparent;
            this.pnlToLogin.Controls.Add(this.btnLogin);
            this.pnlToLogin.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlToLogin.Location = new System.Drawing.Point(953, 0);
            this.pnlToLogin.Name = "pnlToLogin";
            this.pnlToLogin.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlToLogin.RightBottom")));
            this.pnlToLogin.Size = new System.Drawing.Size(93, 60);
            this.pnlToLogin.TabIndex = 3;
            this.pnlToLogin.Text = "";
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnLogin.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnLogin.ButtonBorderWidth = 1;
            this.btnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogin.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLogin.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnLogin.DuiBackgroundRender.Radius = 4;
            this.btnLogin.DuiBackgroundRender.RenderBorders = true;
            this.btnLogin.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnLogin.HoverImage = null;
            this.btnLogin.Location = new System.Drawing.Point(16, 7);
            this.btnLogin.Margin = new System.Windows.Forms.Padding(0);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.NormalImage = null;
            this.btnLogin.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnLogin.PressedImage = null;
            this.btnLogin.Radius = 4;
            this.btnLogin.ShowButtonBorder = true;
            this.btnLogin.Size = new System.Drawing.Size(60, 32);
            this.btnLogin.TabIndex = 0;
            this.btnLogin.Text = "";
            this.btnLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLogin.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnLogin.TextPadding = 0;
            this.btnLogin.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnLogin.Click += new System.EventHandler(this.BtnLogin_Click);
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor = System.Drawing.Color.Transparent;
            this.pnlButton.Controls.Add(this.btnLogout);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButton.Location = new System.Drawing.Point(854, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlButton.RightBottom")));
            this.pnlButton.Size = new System.Drawing.Size(99, 60);
            this.pnlButton.TabIndex = 4;
            this.pnlButton.Visible = false;
            // 
            // btnLogout
            // 
            this.btnLogout.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnLogout.AutoEllipsis = true;
            this.btnLogout.AutoSize = false;
            this.btnLogout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogout.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnLogout.ForeColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnLogout.Location = new System.Drawing.Point(14, 15);
            this.btnLogout.Margin = new System.Windows.Forms.Padding(0);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(82, 19);
            this.btnLogout.TabIndex = 2;
            this.btnLogout.Text = "";
            this.btnLogout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLogout.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnLogout.Click += new System.EventHandler(this.BtnLogout_Click);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // panbot
            // 
            this.panbot.BackColor = System.Drawing.Color.Transparent;
            this.panbot.Controls.Add(this.PanExchangeVIP);
            this.panbot.Controls.Add(this.PanEdit);
            this.panbot.Controls.Add(this.pnlButton);
            this.panbot.Controls.Add(this.pnlToLogin);
            this.panbot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panbot.Location = new System.Drawing.Point(0, 150);
            this.panbot.Name = "panbot";
            this.panbot.RightBottom = ((System.Drawing.Image)(resources.GetObject("panbot.RightBottom")));
            this.panbot.Size = new System.Drawing.Size(1046, 60);
            this.panbot.TabIndex = 5;
            this.panbot.Text = "";
            // 
            // PanExchangeVIP
            // 
            this.PanExchangeVIP.BackColor = System.Drawing.Color.Transparent;
            this.PanExchangeVIP.Controls.Add(this.btnExchangeVIP);
            this.PanExchangeVIP.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanExchangeVIP.Location = new System.Drawing.Point(126, 0);
            this.PanExchangeVIP.Name = "PanExchangeVIP";
            this.PanExchangeVIP.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanExchangeVIP.RightBottom")));
            this.PanExchangeVIP.Size = new System.Drawing.Size(77, 60);
            this.PanExchangeVIP.TabIndex = 8;
            this.PanExchangeVIP.Text = "";
            // 
            // btnExchangeVIP
            // 
            this.btnExchangeVIP.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnExchangeVIP.AutoEllipsis = true;
            this.btnExchangeVIP.AutoSize = false;
            this.btnExchangeVIP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExchangeVIP.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExchangeVIP.ForeColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnExchangeVIP.Location = new System.Drawing.Point(3, 15);
            this.btnExchangeVIP.Margin = new System.Windows.Forms.Padding(0);
            this.btnExchangeVIP.Name = "btnExchangeVIP";
            this.btnExchangeVIP.Size = new System.Drawing.Size(68, 19);
            this.btnExchangeVIP.TabIndex = 4;
            this.btnExchangeVIP.Text = "";
            this.btnExchangeVIP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExchangeVIP.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnExchangeVIP.Click += new System.EventHandler(this.btnExchangeVIP_Click);
            // 
            // PanEdit
            // 
            this.PanEdit.BackColor = System.Drawing.Color.Transparent;
            this.PanEdit.Controls.Add(this.btnEdit);
            this.PanEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanEdit.Location = new System.Drawing.Point(0, 0);
            this.PanEdit.Name = "PanEdit";
            this.PanEdit.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanEdit.RightBottom")));
            this.PanEdit.Size = new System.Drawing.Size(126, 60);
            this.PanEdit.TabIndex = 7;
            this.PanEdit.Text = "";
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnEdit.AutoEllipsis = true;
            this.btnEdit.AutoSize = false;
            this.btnEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEdit.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEdit.ForeColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnEdit.Location = new System.Drawing.Point(19, 15);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(103, 19);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "";
            this.btnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEdit.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnEdit.Click += new System.EventHandler(this.BtnEdit_Click);
            // 
            // PanTop
            // 
            this.PanTop.BackColor = System.Drawing.Color.Transparent;
            this.PanTop.Controls.Add(this.pnlUser);
            this.PanTop.Controls.Add(this.pnlLogin);
            this.PanTop.Controls.Add(this.pnlHead);
            this.PanTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanTop.Location = new System.Drawing.Point(0, 0);
            this.PanTop.Name = "PanTop";
            this.PanTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanTop.RightBottom")));
            this.PanTop.Size = new System.Drawing.Size(1046, 150);
            this.PanTop.TabIndex = 6;
            this.PanTop.Text = "";
            // 
            // panLineM
            // 
            this.panLineM.BackColor = System.Drawing.Color.Transparent;
            this.panLineM.Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.panLineM.Borders.TopWidth = 3;
            this.panLineM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panLineM.Location = new System.Drawing.Point(21, 0);
            this.panLineM.Name = "panLineM";
            this.panLineM.RightBottom = ((System.Drawing.Image)(resources.GetObject("panLineM.RightBottom")));
            this.panLineM.Size = new System.Drawing.Size(1011, 1);
            this.panLineM.TabIndex = 9;
            this.panLineM.Text = "";
            // 
            // panLine
            // 
            this.panLine.BackColor = System.Drawing.Color.Transparent;
            this.panLine.Controls.Add(this.panLineM);
            this.panLine.Controls.Add(this.panLineR);
            this.panLine.Controls.Add(this.panLineL);
            this.panLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panLine.Location = new System.Drawing.Point(0, 149);
            this.panLine.Name = "panLine";
            this.panLine.RightBottom = ((System.Drawing.Image)(resources.GetObject("panLine.RightBottom")));
            this.panLine.Size = new System.Drawing.Size(1046, 1);
            this.panLine.TabIndex = 10;
            this.panLine.Text = "";
            // 
            // panLineR
            // 
            this.panLineR.BackColor = System.Drawing.Color.Transparent;
            this.panLineR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panLineR.Location = new System.Drawing.Point(1032, 0);
            this.panLineR.Name = "panLineR";
            this.panLineR.RightBottom = ((System.Drawing.Image)(resources.GetObject("panLineR.RightBottom")));
            this.panLineR.Size = new System.Drawing.Size(14, 1);
            this.panLineR.TabIndex = 1;
            this.panLineR.Text = "";
            // 
            // panLineL
            // 
            this.panLineL.BackColor = System.Drawing.Color.Transparent;
            this.panLineL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLineL.Location = new System.Drawing.Point(0, 0);
            this.panLineL.Name = "panLineL";
            this.panLineL.RightBottom = ((System.Drawing.Image)(resources.GetObject("panLineL.RightBottom")));
            this.panLineL.Size = new System.Drawing.Size(21, 1);
            this.panLineL.TabIndex = 0;
            this.panLineL.Text = "";
            // 
            // CtrUserInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panLine);
            this.Controls.Add(this.PanTop);
            this.Controls.Add(this.panbot);
            this.Name = "CtrUserInfo";
            this.Size = new System.Drawing.Size(1046, 210);
            this.Load += new System.EventHandler(this.CtrUserInfo_Load);
            this.SizeChanged += new System.EventHandler(this.CtrUserInfo_SizeChanged);
            this.pnlHead.ResumeLayout(false);
            this.pnlLogin.ResumeLayout(false);
            this.pnlUser.ResumeLayout(false);
            this.pnlUser.PerformLayout();
            this.pnlName.ResumeLayout(false);
            this.pnlName.PerformLayout();
            this.pnlToLogin.ResumeLayout(false);
            this.pnlToLogin.PerformLayout();
            this.pnlButton.ResumeLayout(false);
            this.panbot.ResumeLayout(false);
            this.PanExchangeVIP.ResumeLayout(false);
            this.PanEdit.ResumeLayout(false);
            this.PanTop.ResumeLayout(false);
            this.panLine.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
