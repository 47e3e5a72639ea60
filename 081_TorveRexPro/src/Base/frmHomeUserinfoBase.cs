/*
 * Builds a borderless popup that shows the signed-in user's avatar, name, company and trading
 * area, plus a contact panel for customer service. ShowLoad checks for a user, applies themed
 * images in SetResourceImage, then fills every label in InitLogin. The form does nothing with
 * clicks itself: avatar, name, company, platform and VIP-badge clicks, and losing focus, are
 * passed on as events for the owning form to handle. VIP users get a personal service contact
 * fetched from the platform service, and everyone else gets the generic hotline panel. InitLogin
 * both reads and writes the shared user object, resetting its contact fields on each call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace TorveRex.Pro.Base
{
    public class frmHomeUserinfoBase : BaseForm
    {
        /// <summary>
        /// Must be assigned before ShowLoad runs; a null user makes ShowLoad dispose the form.
        /// </summary>
        public Bizlogic.EntityPro.TBTool_User user = null;

        /// <summary>
        /// None of these events is raised by the form's own logic; each one relays a click or the
        /// Deactivate event to whoever subscribed.
        /// </summary>
        public event EventHandler AfterChoosePlatform;
        public event EventHandler AfterChooseCompany;
        public event EventHandler AfterLogin;
        public event EventHandler AfterBuyvip;
        public event EventHandler AfterDeactivate;

        private System.ComponentModel.IContainer components = null;
        protected DSkin.Controls.DSkinPanel pnlUser;
        protected DSkin.Controls.DSkinPictureBox picHead;
        protected TalreNex.Controls.BlueLinkLabel btnChooseCompany;
        protected TalreNex.Controls.BlueLinkLabel btnChoosePlatform;
        protected DSkin.Controls.DSkinPictureBox picLoginVip;
        protected TalreNex.Controls.ContentLabel lblAreaName;
        protected TalreNex.Controls.ContentLabel lblCompanyName;
        protected TalreNex.Controls.ContentLabel lblUserName;
        protected DSkin.Controls.DSkinPanel pnlKF;
        protected DSkin.Controls.DSkinPanel pnlVipKF3;
        protected TalreNex.Controls.ContentLabel lblKFRX3;
        protected TalreNex.Controls.ContentLabel lblKFRX2;
        protected DSkin.Controls.DSkinPictureBox picPhone;
        protected DSkin.Controls.DSkinButton btnToKf;
        protected DSkin.Controls.DSkinPictureBox picWX;
        protected TalreNex.Controls.ContentLabel lblWX;
        protected TalreNex.Controls.ContentLabel lblMyCM;
        protected TalreNex.Controls.ContentLabel lblMyCM0;
        protected TalreNex.Controls.ContentLabel lblTel;
        protected DSkin.Controls.DSkinPictureBox picMyCM;
        protected TalreNex.Controls.ContentLabel lblTel0;
        protected DSkin.Controls.DSkinPictureBox picTel;
        protected DSkin.Controls.DSkinToolTip dSkinToolTip1;

        public frmHomeUserinfoBase() : base()
        {
            InitializeComponent();
            // Hides the inherited top bar so only the main panel's rounded card is shown.
            this.panTop.Visible = false;
        }

        public override void ShowLoad()
        {
            // Without a user there is nothing to display, so the form disposes itself and skips
            // loading.
            if (user == null)
            {
                this.Dispose();
                return;
            }
            //主题图片修改
            SetResourceImage();
            InitLogin();
        }

        /// <summary>
        /// Dereferences user without a null check, relying on ShowLoad having rejected a null user.
        /// </summary>
        public virtual void SetResourceImage()
        {
            if (user.IsLogin)
            {
                // For a signed-in user the hand cursor set in the designer is replaced, so the
                // avatar and name no longer look like a login link.
                this.picHead.Cursor = this.lblUserName.Cursor = Cursors.Default;
            }
            this.pnlKF.BackgroundImage = this.TBContext.GetThemeResource("frmHomeUserinfo.kfPanel_bg.png");
            this.picMyCM.BackgroundImage = this.TBContext.GetThemeResource("frmHomeUserinfo.kf.png");
            this.picTel.BackgroundImage = this.TBContext.GetThemeResource("frmHomeUserinfo.tel.png");

        }
        public virtual void InitLogin()
        {
            // An empty or missing configured number falls back to the same hotline text the
            // designer puts in lblKFRX3.
            string phonenumber = string.IsNullOrEmpty(this.TBContext.BasicDB.PhoneNumber) ? "400-0000-000" : this.TBContext.BasicDB.PhoneNumber;
            this.lblTel.Text = phonenumber;
            this.dSkinToolTip1.SetToolTip(this.lblTel, phonenumber);
            this.lblTel.Text = phonenumber;
            this.lblKFRX3.Text = phonenumber;

            this.lblAreaName.AutoSize = true;
            this.lblCompanyName.AutoSize = true;
            if (this.TBContext.PrefecturePlatformInfo != null)
            {
                this.lblAreaName.Text = this.TBContext.PrefecturePlatformInfo.platformname;
                this.dSkinToolTip1.SetToolTip(this.lblAreaName, this.TBContext.PrefecturePlatformInfo.BelongXiaQu + "-" + this.TBContext.PrefecturePlatformInfo.platformname);
            }
            else
            {
                this.lblAreaName.Text = "请选择地区公共资源";
            }

            // When called off the UI thread, the whole method runs again through Invoke on the UI
            // thread, and this call stops here.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.InitLogin(); }));
                return;
            }
            // Auto-sizing lets the name label's width follow its text, which the VIP badge
            // placement at the end relies on.
            this.lblUserName.AutoSize = true;

            if (user == null || !user.IsLogin)
            {
                this.dSkinToolTip1.SetToolTip(this.picHead, "点击登录交易主体账户");
                this.dSkinToolTip1.SetToolTip(this.lblUserName, "点击登录交易主体账户");
                this.lblUserName.Text = "登录交易主体账户";
                this.picLoginVip.Visible = false;
                this.lblCompanyName.Text = "请登录交易主体账户";
                this.pnlVipKF3.Visible = true;
                this.picHead.BackgroundImageLayout = ImageLayout.Stretch;
                // A radius one pixel short of the height makes the 90-pixel avatar render as a
                // circle, with radius 89.
                this.picHead.DuiBackgroundRender.Radius = this.picHead.Height - 1;
                this.picHead.DuiBackgroundRender.BorderColor = Color.White;
                this.picHead.DuiBackgroundRender.RenderBorders = true;
                this.picHead.BackgroundImage = this.TBContext.GetThemeResource("login_img.png");

                return;
            }

            // Users without a user name are shown by phone number.
            this.lblUserName.Text = string.IsNullOrEmpty(user.UserName) ? user.Phone : user.UserName;
            this.dSkinToolTip1.SetToolTip(this.lblUserName, "进入用户中心");
            this.dSkinToolTip1.SetToolTip(this.picHead, "进入用户中心");
            this.lblCompanyName.Visible = true;
            string companyName = user.BQCompanyName;
            // The currently selected enterprise's name takes precedence over the bound company
            // name, and an empty result shows a prompt instead.
            if (user.nowEnterprise != null)
            {
                companyName = user.nowEnterprise.danweiname;
            }
            this.lblCompanyName.Text = string.IsNullOrEmpty(companyName) ? "尚未绑定企业账号，点击此处选择" : companyName;

            //头像图片修改
            try
            {
                // The avatar is downloaded synchronously on the UI thread; any failure, from a bad
                // URL to an undecodable image, lands in the catch and restores the themed default
                // picture.
                using (Stream fsImage = WebRequest.Create(user.HeadPicUrl).GetResponse().GetResponseStream())
                {
                    this.picHead.BackgroundImageLayout = ImageLayout.Stretch;
                    this.picHead.DuiBackgroundRender.Radius = this.picHead.Height - 1;
                    this.picHead.DuiBackgroundRender.BorderColor = Color.White;
                    this.picHead.DuiBackgroundRender.RenderBorders = true;

                    using (Image image = Image.FromStream(fsImage))
                    {
                        // Copying into a new Bitmap lets both the stream and the decoded image be
                        // disposed, because GDI+ images loaded from a stream need that stream to
                        // stay open.
                        this.picHead.BackgroundImage = new Bitmap(image);
                    }
                }
            }
            catch
            {
                this.picHead.BackgroundImageLayout = ImageLayout.Zoom;
                this.picHead.DuiBackgroundRender.RenderBorders = false;
                this.picHead.BackgroundImage = this.TBContext.GetThemeResource("login_img.png");
            }

            if (user.IsVip)
            {
                this.picLoginVip.Image = this.TBContext.GetThemeResource("frmHomeUserinfo.isVip.png");
                this.picLoginVip.Visible = true;

                // Clears contacts from any earlier call so stale data cannot decide which panel is
                // shown.
                user.CSList = null;
                user.CSInfo = null;
                if (this.TBContext.PrefecturePlatformInfo != null)
                {
                    // With platform info available, a list of operators is requested for that
                    // prefecture and platform; otherwise a single operator is requested.
                    user.CSList = new Bizlogic.Service.Service_Platform(new Dictionary<string, object>()).GetRandomCsisOperatorList(this.TBContext.PrefecturePlatformInfo.PrefectureGuid, this.TBContext.PrefecturePlatformInfo.platformguid);
                }
                else
                {
                    user.CSInfo = new Bizlogic.Service.Service_Platform(new Dictionary<string, object>()).GetRandomCsisOperator(this.TBContext.PrefecturePlatformInfo);
                }

                // With no contact list and no single contact, the generic hotline panel is shown.
                // It is docked to fill pnlKF, so it covers the personal contact controls underneath.
                if ((user.CSList == null || user.CSList.Count == 0) && user.CSInfo == null)
                {
                    this.pnlVipKF3.Visible = true;
                }
                else
                {
                    this.pnlVipKF3.Visible = false;
                    // The first list entry is preferred, and the single contact is used only when
                    // the list is null or empty.
                    Bizlogic.EntityPro.CSInfo cSInfo = (user.CSList == null || user.CSList.Count == 0) ? user.CSInfo : user.CSList[0];
                    // With several operators, an entry whose OperatorType is "1" replaces the
                    // first one; for example, the types ["2","1"] pick the second entry, and if no
                    // "1" exists the first entry stays.
                    if (user.CSList != null && user.CSList.Count > 1 && cSInfo.OperatorType != "1")//不是商务
                    {
                        Bizlogic.EntityPro.CSInfo bsInfo = user.CSList.Find(p => p.OperatorType == "1");
                        if (bsInfo != null)
                        {
                            cSInfo = bsInfo;
                        }
                    }

                    this.lblMyCM.Text = cSInfo.OperatorName;
                    this.lblTel.Text = cSInfo.OperatorPhone;

                    try
                    {
                        // A QR code URL is tried first, then an inline base64 picture; with
                        // neither, the QR picture and its label are hidden.
                        if (!string.IsNullOrEmpty(cSInfo.WxQrCodeUrl))
                        {
                            using (Stream fsImage = WebRequest.Create(cSInfo.WxQrCodeUrl).GetResponse().GetResponseStream())
                            using (Image img = Image.FromStream(fsImage))
                            {
                                this.picWX.Image = new Bitmap(img);
                            }
                        }
                        else if (!string.IsNullOrEmpty(cSInfo.WxQRCodePic))
                        {
                            string picbase64 = cSInfo.WxQRCodePic;
                            // Strips a data-URI prefix so only the base64 payload is decoded, for
                            // example "data:image/png;base64,XYZ" becomes "XYZ".
                            if (picbase64.StartsWith("data:image/"))
                            {
                                picbase64 = picbase64.Substring(picbase64.IndexOf(",") + 1);
                            }
                            // The MemoryStream stays open because the image loaded from it needs
                            // it for its lifetime.
                            MemoryStream ms = new MemoryStream(Convert.FromBase64String(picbase64));
                            this.picWX.Image = Image.FromStream(ms);
                        }
                        else
                        {
                            this.picWX.Visible = false;
                            this.lblWX.Visible = false;
                        }
                    }
                    catch
                    {
                        // Any download or decoding failure falls back to the hotline panel, which
                        // covers the half-filled contact details.
                        this.pnlVipKF3.Visible = true;
                    }

                }

            }
            else
            {
                // Non-VIP users always see the hotline panel and an upgrade badge instead of a
                // personal contact.
                this.pnlVipKF3.Visible = true;
                this.picLoginVip.Image = this.TBContext.GetThemeResource("frmHomeUserinfo.willVIP.png");
                this.picLoginVip.Visible = true;
                this.dSkinToolTip1.SetToolTip(this.picLoginVip, "Vip会员系统VIP会员专属高级客服");
            }
            this.lblUserName.Refresh();
            // Places the VIP badge 5 pixels right of the name label; a label at x=106 with width
            // 80 puts the badge at x=191.
            this.picLoginVip.Location = new System.Drawing.Point(this.lblUserName.Width + this.lblUserName.Location.X + 5, this.picLoginVip.Location.Y);
            // A global setting hides the badge whatever the VIP state.
            if (Bizlogic.@global.BasicDB.Instance.IfHideVipInfo)
            {
                this.picLoginVip.Visible = false;
            }
        }

        /// <summary>
        /// Also wired to the name label's Click, so clicking either the avatar or the name raises
        /// AfterLogin.
        /// </summary>
        private void PicHead_Click(object sender, EventArgs e)
        {
            AfterLogin?.Invoke(sender, e);
        }

        private void BtnChooseCompany_Click(object sender, EventArgs e)
        {
            AfterChooseCompany?.Invoke(sender, e);
        }

        private void BtnChoosePlatform_Click(object sender, EventArgs e)
        {
            AfterChoosePlatform?.Invoke(sender, e);
        }

        private void PicLoginVip_Click(object sender, EventArgs e)
        {
            AfterBuyvip?.Invoke(sender, e);
        }

        private void FrmHomeUserinfoBase_Deactivate(object sender, EventArgs e)
        {
            AfterDeactivate?.Invoke(sender, e);
        }

        /// <summary>
        /// Builds a module description for the after-sales form and asks the host home form to open
        /// it, passing no extra argument.
        /// </summary>
        private void BtnToKf_Click(object sender, EventArgs e)
        {
            AlvorioWinLib.Common.Entity.EpModule m = new AlvorioWinLib.Common.Entity.EpModule();
            m.ModuleCode = "AfterSales";
            m.AssemblyName_Form = "TorveRex_Pro.dll";
            m.FullClassName_Form = "TBTool.Pro.UI.frmAfterSales";
            m.ModuleName = "专家咨询";
            this.frmHomeBase.OpenCustomForm(m, null);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases the tooltip along with the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlKF is docked to the bottom of mainPanel, and pnlUser fills the space above it.
        /// pnlVipKF3 fills pnlKF and starts hidden, so InitLogin decides whether it covers the
        /// personal contact controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHomeUserinfoBase));
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlVipKF3 = new DSkin.Controls.DSkinPanel();
            this.lblKFRX3 = new TalreNex.Controls.ContentLabel();
            this.lblKFRX2 = new TalreNex.Controls.ContentLabel();
            this.picPhone = new DSkin.Controls.DSkinPictureBox();
            this.btnToKf = new DSkin.Controls.DSkinButton();
            this.btnChoosePlatform = new TalreNex.Controls.BlueLinkLabel();
            this.picLoginVip = new DSkin.Controls.DSkinPictureBox();
            this.lblAreaName = new TalreNex.Controls.ContentLabel();
            this.lblCompanyName = new TalreNex.Controls.ContentLabel();
            this.picWX = new DSkin.Controls.DSkinPictureBox();
            this.lblWX = new TalreNex.Controls.ContentLabel();
            this.lblMyCM = new TalreNex.Controls.ContentLabel();
            this.lblMyCM0 = new TalreNex.Controls.ContentLabel();
            this.lblTel = new TalreNex.Controls.ContentLabel();
            this.picHead = new DSkin.Controls.DSkinPictureBox();
            this.btnChooseCompany = new TalreNex.Controls.BlueLinkLabel();
            this.pnlUser = new DSkin.Controls.DSkinPanel();
            this.lblUserName = new TalreNex.Controls.ContentLabel();
            this.picMyCM = new DSkin.Controls.DSkinPictureBox();
            this.lblTel0 = new TalreNex.Controls.ContentLabel();
            this.picTel = new DSkin.Controls.DSkinPictureBox();
            this.pnlKF = new DSkin.Controls.DSkinPanel();
            this.mainPanel.SuspendLayout();
            this.pnlVipKF3.SuspendLayout();
            this.pnlUser.SuspendLayout();
            this.pnlKF.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(402, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlUser);
            this.mainPanel.Controls.Add(this.pnlKF);
            this.mainPanel.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(218, 222, 226);
            this.mainPanel.DuiBackgroundRender.Radius = 30;
            this.mainPanel.DuiBackgroundRender.RenderBorders = true;
            this.mainPanel.Padding = new System.Windows.Forms.Padding(10);
            this.mainPanel.Size = new System.Drawing.Size(402, 275);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = (System.Drawing.Image)resources.GetObject("maxBox.BackgroundImage");
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlVipKF3
            // 
            this.pnlVipKF3.BackColor = System.Drawing.Color.Transparent;
            this.pnlVipKF3.Borders.LeftWidth = 0;
            this.pnlVipKF3.Controls.Add(this.lblKFRX3);
            this.pnlVipKF3.Controls.Add(this.lblKFRX2);
            this.pnlVipKF3.Controls.Add(this.picPhone);
            this.pnlVipKF3.Controls.Add(this.btnToKf);
            this.pnlVipKF3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVipKF3.Location = new System.Drawing.Point(0, 0);
            this.pnlVipKF3.Name = "pnlVipKF3";
            this.pnlVipKF3.RightBottom = (System.Drawing.Image)resources.GetObject("pnlVipKF3.RightBottom");
            this.pnlVipKF3.Size = new System.Drawing.Size(382, 129);
            this.pnlVipKF3.TabIndex = 13;
            this.pnlVipKF3.Text = "";
            this.pnlVipKF3.Visible = false;
            // 
            // lblKFRX3
            // 
            this.lblKFRX3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblKFRX3.AutoEllipsis = true;
            this.lblKFRX3.AutoSize = false;
            this.lblKFRX3.Font = new System.Drawing.Font("", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblKFRX3.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblKFRX3.Location = new System.Drawing.Point(173, 32);
            this.lblKFRX3.Margin = new System.Windows.Forms.Padding(0);
            this.lblKFRX3.Name = "lblKFRX3";
            this.lblKFRX3.Size = new System.Drawing.Size(122, 22);
            this.lblKFRX3.TabIndex = 3;
            this.lblKFRX3.Text = "400-0000-000";
            this.lblKFRX3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblKFRX3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblKFRX2
            // 
            this.lblKFRX2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblKFRX2.AutoEllipsis = true;
            this.lblKFRX2.AutoSize = false;
            this.lblKFRX2.Font = new System.Drawing.Font("", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblKFRX2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblKFRX2.Location = new System.Drawing.Point(100, 32);
            this.lblKFRX2.Margin = new System.Windows.Forms.Padding(0);
            this.lblKFRX2.Name = "lblKFRX2";
            this.lblKFRX2.Size = new System.Drawing.Size(70, 22);
            this.lblKFRX2.TabIndex = 2;
            this.lblKFRX2.Text = "";
            this.lblKFRX2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblKFRX2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picPhone
            // 
            this.picPhone.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picPhone.BackgroundImage = TorveRex.Pro.Properties.Resources.iconPhone;
            this.picPhone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picPhone.Image = null;
            this.picPhone.Images = null;
            this.picPhone.Location = new System.Drawing.Point(75, 31);
            this.picPhone.Name = "picPhone";
            this.picPhone.Size = new System.Drawing.Size(24, 24);
            this.picPhone.TabIndex = 1;
            this.picPhone.Text = "";
            // 
            // btnToKf
            // 
            this.btnToKf.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnToKf.BackgroundImage = TorveRex.Pro.Properties.Resources.btnContactCS;
            this.btnToKf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnToKf.BaseColor = System.Drawing.Color.Transparent;
            this.btnToKf.ButtonBorderWidth = 1;
            this.btnToKf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnToKf.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnToKf.HoverColor = System.Drawing.Color.Empty;
            this.btnToKf.HoverImage = null;
            this.btnToKf.Location = new System.Drawing.Point(74, 66);
            this.btnToKf.Name = "btnToKf";
            this.btnToKf.NormalImage = null;
            this.btnToKf.PressColor = System.Drawing.Color.Empty;
            this.btnToKf.PressedImage = null;
            this.btnToKf.Radius = 10;
            this.btnToKf.ShowButtonBorder = false;
            this.btnToKf.Size = new System.Drawing.Size(209, 32);
            this.btnToKf.TabIndex = 0;
            this.btnToKf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnToKf.TextPadding = 0;
            this.btnToKf.Click += new System.EventHandler(this.BtnToKf_Click);
            // 
            // btnChoosePlatform
            // 
            this.btnChoosePlatform.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnChoosePlatform.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChoosePlatform.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnChoosePlatform.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnChoosePlatform.Location = new System.Drawing.Point(348, 84);
            this.btnChoosePlatform.Margin = new System.Windows.Forms.Padding(0);
            this.btnChoosePlatform.Name = "btnChoosePlatform";
            this.btnChoosePlatform.Size = new System.Drawing.Size(34, 21);
            this.btnChoosePlatform.TabIndex = 16;
            this.btnChoosePlatform.Text = "";
            this.btnChoosePlatform.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChoosePlatform.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnChoosePlatform.Click += new System.EventHandler(this.BtnChoosePlatform_Click);
            // 
            // picLoginVip
            // 
            this.picLoginVip.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picLoginVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLoginVip.Image = null;
            this.picLoginVip.Images = null;
            this.picLoginVip.Location = new System.Drawing.Point(164, 16);
            this.picLoginVip.Name = "picLoginVip";
            this.picLoginVip.Size = new System.Drawing.Size(96, 24);
            this.picLoginVip.TabIndex = 15;
            this.picLoginVip.Text = "";
            // 
            // lblAreaName
            // 
            this.lblAreaName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblAreaName.AutoEllipsis = true;
            this.lblAreaName.AutoSize = false;
            this.lblAreaName.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblAreaName.ForeColor = System.Drawing.Color.FromArgb(102, 122, 141);
            this.lblAreaName.Location = new System.Drawing.Point(106, 84);
            this.lblAreaName.Margin = new System.Windows.Forms.Padding(0);
            this.lblAreaName.Name = "lblAreaName";
            this.lblAreaName.Size = new System.Drawing.Size(242, 21);
            this.lblAreaName.TabIndex = 12;
            this.lblAreaName.Text = "";
            this.lblAreaName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAreaName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblCompanyName.AutoEllipsis = true;
            this.lblCompanyName.AutoSize = false;
            this.lblCompanyName.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCompanyName.ForeColor = System.Drawing.Color.FromArgb(102, 122, 141);
            this.lblCompanyName.Location = new System.Drawing.Point(106, 53);
            this.lblCompanyName.Margin = new System.Windows.Forms.Padding(0);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(242, 21);
            this.lblCompanyName.TabIndex = 13;
            this.lblCompanyName.Text = "尚未绑定企业账号，点击此处选择";
            this.lblCompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCompanyName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picWX
            // 
            this.picWX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picWX.Image = null;
            this.picWX.Images = null;
            this.picWX.Location = new System.Drawing.Point(262, 14);
            this.picWX.Name = "picWX";
            this.picWX.Size = new System.Drawing.Size(100, 100);
            this.picWX.TabIndex = 12;
            this.picWX.Text = "";
            // 
            // lblWX
            // 
            this.lblWX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblWX.AutoEllipsis = true;
            this.lblWX.AutoSize = false;
            this.lblWX.Font = new System.Drawing.Font("", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblWX.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblWX.Location = new System.Drawing.Point(98, 42);
            this.lblWX.Margin = new System.Windows.Forms.Padding(0);
            this.lblWX.Name = "lblWX";
            this.lblWX.Size = new System.Drawing.Size(176, 21);
            this.lblWX.TabIndex = 11;
            this.lblWX.Text = "";
            this.lblWX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWX.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblMyCM
            // 
            this.lblMyCM.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblMyCM.AutoEllipsis = true;
            this.lblMyCM.AutoSize = false;
            this.lblMyCM.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMyCM.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblMyCM.Location = new System.Drawing.Point(51, 42);
            this.lblMyCM.Margin = new System.Windows.Forms.Padding(0);
            this.lblMyCM.Name = "lblMyCM";
            this.lblMyCM.Size = new System.Drawing.Size(94, 21);
            this.lblMyCM.TabIndex = 11;
            this.lblMyCM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMyCM.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblMyCM0
            // 
            this.lblMyCM0.AutoEllipsis = true;
            this.lblMyCM0.AutoSize = false;
            this.lblMyCM0.Font = new System.Drawing.Font("", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblMyCM0.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblMyCM0.Location = new System.Drawing.Point(51, 21);
            this.lblMyCM0.Margin = new System.Windows.Forms.Padding(0);
            this.lblMyCM0.Name = "lblMyCM0";
            this.lblMyCM0.Size = new System.Drawing.Size(104, 21);
            this.lblMyCM0.TabIndex = 9;
            this.lblMyCM0.Text = "";
            this.lblMyCM0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMyCM0.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblTel
            // 
            this.lblTel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblTel.AutoEllipsis = true;
            this.lblTel.AutoSize = false;
            this.lblTel.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTel.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTel.Location = new System.Drawing.Point(51, 93);
            this.lblTel.Margin = new System.Windows.Forms.Padding(0);
            this.lblTel.Name = "lblTel";
            this.lblTel.Size = new System.Drawing.Size(208, 21);
            this.lblTel.TabIndex = 11;
            this.lblTel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picHead
            // 
            this.picHead.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picHead.BackgroundImage = TorveRex.Pro.Properties.Resources.userhead;
            this.picHead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picHead.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.picHead.DuiBackgroundRender.Radius = 70;
            this.picHead.DuiBackgroundRender.RenderBorders = true;
            this.picHead.Image = null;
            this.picHead.Images = null;
            this.picHead.Location = new System.Drawing.Point(0, 16);
            this.picHead.Name = "picHead";
            this.picHead.Size = new System.Drawing.Size(90, 90);
            this.picHead.TabIndex = 18;
            this.picHead.Text = "";
            this.picHead.Click += new System.EventHandler(this.PicHead_Click);
            // 
            // btnChooseCompany
            // 
            this.btnChooseCompany.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnChooseCompany.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChooseCompany.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnChooseCompany.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnChooseCompany.Location = new System.Drawing.Point(348, 53);
            this.btnChooseCompany.Margin = new System.Windows.Forms.Padding(0);
            this.btnChooseCompany.Name = "btnChooseCompany";
            this.btnChooseCompany.Size = new System.Drawing.Size(34, 21);
            this.btnChooseCompany.TabIndex = 17;
            this.btnChooseCompany.Text = "";
            this.btnChooseCompany.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChooseCompany.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnChooseCompany.Click += new System.EventHandler(this.BtnChooseCompany_Click);
            // 
            // pnlUser
            // 
            this.pnlUser.BackColor = System.Drawing.Color.Transparent;
            this.pnlUser.Controls.Add(this.picHead);
            this.pnlUser.Controls.Add(this.btnChooseCompany);
            this.pnlUser.Controls.Add(this.btnChoosePlatform);
            this.pnlUser.Controls.Add(this.picLoginVip);
            this.pnlUser.Controls.Add(this.lblAreaName);
            this.pnlUser.Controls.Add(this.lblCompanyName);
            this.pnlUser.Controls.Add(this.lblUserName);
            this.pnlUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUser.Location = new System.Drawing.Point(10, 10);
            this.pnlUser.Name = "pnlUser";
            this.pnlUser.RightBottom = (System.Drawing.Image)resources.GetObject("pnlUser.RightBottom");
            this.pnlUser.Size = new System.Drawing.Size(382, 126);
            this.pnlUser.TabIndex = 3;
            this.pnlUser.Text = "";
            // 
            // lblUserName
            // 
            this.lblUserName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUserName.AutoEllipsis = true;
            this.lblUserName.AutoSize = false;
            this.lblUserName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUserName.Font = new System.Drawing.Font("", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblUserName.ForeColor = System.Drawing.Color.FromArgb(21, 42, 71);
            this.lblUserName.Location = new System.Drawing.Point(106, 16);
            this.lblUserName.Margin = new System.Windows.Forms.Padding(0);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(55, 24);
            this.lblUserName.TabIndex = 14;
            this.lblUserName.Text = "登录交易主体账户";
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUserName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblUserName.Click += new System.EventHandler(this.PicHead_Click);
            // 
            // picMyCM
            // 
            this.picMyCM.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picMyCM.Image = null;
            this.picMyCM.Images = null;
            this.picMyCM.Location = new System.Drawing.Point(16, 21);
            this.picMyCM.Name = "picMyCM";
            this.picMyCM.Size = new System.Drawing.Size(32, 32);
            this.picMyCM.TabIndex = 8;
            this.picMyCM.Text = "";
            // 
            // lblTel0
            // 
            this.lblTel0.AutoEllipsis = true;
            this.lblTel0.AutoSize = false;
            this.lblTel0.Font = new System.Drawing.Font("", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTel0.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblTel0.Location = new System.Drawing.Point(51, 72);
            this.lblTel0.Margin = new System.Windows.Forms.Padding(0);
            this.lblTel0.Name = "lblTel0";
            this.lblTel0.Size = new System.Drawing.Size(104, 21);
            this.lblTel0.TabIndex = 9;
            this.lblTel0.Text = "";
            this.lblTel0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTel0.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picTel
            // 
            this.picTel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picTel.Image = null;
            this.picTel.Images = null;
            this.picTel.Location = new System.Drawing.Point(16, 72);
            this.picTel.Name = "picTel";
            this.picTel.Size = new System.Drawing.Size(32, 32);
            this.picTel.TabIndex = 8;
            this.picTel.Text = "";
            // 
            // pnlKF
            // 
            this.pnlKF.BackColor = System.Drawing.Color.Transparent;
            this.pnlKF.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlKF.Controls.Add(this.pnlVipKF3);
            this.pnlKF.Controls.Add(this.picWX);
            this.pnlKF.Controls.Add(this.lblWX);
            this.pnlKF.Controls.Add(this.lblMyCM);
            this.pnlKF.Controls.Add(this.lblMyCM0);
            this.pnlKF.Controls.Add(this.lblTel);
            this.pnlKF.Controls.Add(this.picMyCM);
            this.pnlKF.Controls.Add(this.lblTel0);
            this.pnlKF.Controls.Add(this.picTel);
            this.pnlKF.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlKF.Location = new System.Drawing.Point(10, 136);
            this.pnlKF.Name = "pnlKF";
            this.pnlKF.RightBottom = (System.Drawing.Image)resources.GetObject("pnlKF.RightBottom");
            this.pnlKF.Size = new System.Drawing.Size(382, 129);
            this.pnlKF.TabIndex = 2;
            this.pnlKF.Text = "";
            // 
            // frmHomeUserinfoBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderColor = System.Drawing.Color.Transparent;
            this.ClientSize = new System.Drawing.Size(402, 323);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.DuiBackgroundRender.Radius = 30;
            this.DuiBackgroundRender.RenderBorders = true;
            this.HaloColor = System.Drawing.Color.Transparent;
            this.Name = "frmHomeUserinfoBase";
            this.Radius = 30;
            this.ShadowColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.ShowMinButton = false;
            this.ShowShadow = false;
            this.ShowSystemButtons = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmHomeUserinfoBase";
            this.Deactivate += new System.EventHandler(this.FrmHomeUserinfoBase_Deactivate);
            this.mainPanel.ResumeLayout(false);
            this.pnlVipKF3.ResumeLayout(false);
            this.pnlUser.ResumeLayout(false);
            this.pnlUser.PerformLayout();
            this.pnlKF.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
