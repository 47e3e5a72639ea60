/*
 * Shows one function tile: a name label, an icon and a corner badge on a themed rounded panel,
 * with a hover look. Callers set the public properties before the control loads, because the Load
 * handler reads them once and later changes are not shown. The icon comes from an embedded
 * resource when WebLogoInfo is empty. Otherwise it is downloaded in the background from a CDN
 * address, or decoded from embedded text after a prefix is stripped. The badge makes the same
 * CDN-or-text choice, and a non-VIP beta item ends up with the beta image. The tile, panel, icon
 * and label share one pair of hover handlers.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using DSkin.Controls;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using TorveRex.Pro.Properties;
using System.Net;
using System.ComponentModel;

namespace TorveRex.Pro.Component
{
    public class OneFuctionItem2T7 : DSkinUserControl
    {
        private string funName;
        private bool ifVip;
        
        private string iconAssemblyName;
        
        private string iconResourceName;
        
        /// <summary>
        /// 图片
        /// </summary>
        private string vipLogoText;
        
        /// <summary>
        /// Vip类型
        /// </summary>
        private string vipTypeText;



        /// <summary>
        /// Read with isVipFlag at the end of Load to decide whether the beta badge replaces any VIP
        /// badge.
        /// </summary>
        private bool betaFlag;
        private bool isVipFlag;
        
        /// <summary>
        /// A non-empty value switches the icon away from the embedded resource. When no CDN address
        /// is set, the prefixed icon text is also read from here.
        /// </summary>
        private string webLogoText;

        private IContainer components;

        public DSkinPanel pnlContent;

        public DSkinLabel lblFunName;

        public DSkinPictureBox picFunIcon;

        private DSkinPictureBox picVip;


        
        public string FunName
        {
            get
            {
                return this.funName;
            }
            set
            {
                this.funName = value;
            }
        }
        
        public bool IfVIP
        {
            get
            {
                return this.ifVip;
            }
            set
            {
                this.ifVip = value;
            }
        }
        
        public string IconAssemblyName
        {
            get
            {
                return this.iconAssemblyName;
            }
            set
            {
                this.iconAssemblyName = value;
            }
        }
        
        public string IconResourceName
        {
            get
            {
                return this.iconResourceName;
            }
            set
            {
                this.iconResourceName = value;
            }
        }
        
        public string viplogo
        {
            get
            {
                return this.vipLogoText;
            }
            set
            {
                this.vipLogoText = value;
            }
        }
        
        public string viptype
        {
            get
            {
                return this.vipTypeText;
            }
            set
            {
                this.vipTypeText = value;
            }
        }
        
        public bool Beta
        {
            get
            {
                return this.betaFlag;
            }
            set
            {
                this.betaFlag = value;
            }
        }
        
        public bool IsVip
        {
            get
            {
                return this.isVipFlag;
            }
            set
            {
                this.isVipFlag = value;
            }
        }
        
        public string WebLogoInfo
        {
            get
            {
                return this.webLogoText;
            }
            set
            {
                this.webLogoText = value;
            }
        }

        /// <summary>
        /// When non-empty, the badge is fetched from this address and viplogo is ignored.
        /// </summary>
        private string vipLogoCdnAddress;

        public string viplogocdnurl
        {
            get
            {
                return this.vipLogoCdnAddress;
            }
            set
            {
                this.vipLogoCdnAddress = value;
            }
        }

        /// <summary>
        /// When non-empty, and WebLogoInfo is non-empty too, the icon is downloaded from this
        /// address instead of being decoded from WebLogoInfo.
        /// </summary>
        private string logoCdnAddress;
        public string logocdnurl
        {
            get
            {
                return this.logoCdnAddress;
            }
            set
            {
                this.logoCdnAddress = value;
            }
        }

        public OneFuctionItem2T7()
        {
            this.InitializeComponent();
        }
        
        private void OneFuctionItem2T7_Load(object sender, EventArgs e)
        {
            // The initial visibility comes from IfVIP, but the beta case at the end of Load can
            // still force the badge visible.
            this.picVip.Visible = this.IfVIP;
            this.pnlContent.BackgroundImage = TBContext.Instance.GetThemeResource("HalfItemBackground", "");
            this.lblFunName.Text = this.FunName;
            // With no web info, the icon comes from an embedded resource named by the assembly and
            // resource properties.
            if (string.IsNullOrEmpty(this.WebLogoInfo))
            {
                this.picFunIcon.BackgroundImage = ResourceHelper.GetImage(this.IconAssemblyName, this.IconResourceName);
            }
            else
            {
                //从网页上加载icon图标
                try
                {
                    //先优先使用cdn路径。
                    if (!string.IsNullOrEmpty(this.logocdnurl))
                    {
                        // The icon is downloaded in the background; the completion handler runs on
                        // the UI thread and sets the icon once the data arrives.
                        WebClient iconClient = new WebClient();
                        iconClient.DownloadDataCompleted += (s, args) =>
                        {
                            iconClient.Dispose();
                            // The client is disposed first so it is released on every path. A
                            // failed or cancelled download, or a tile disposed before the data
                            // arrives, leaves the icon unset.
                            if (args.Error != null || args.Cancelled || this.IsDisposed)
                            {
                                return;
                            }
                            try
                            {
                                // Image data that cannot be decoded is swallowed by the catch, and
                                // the icon stays empty.
                                this.picFunIcon.BackgroundImage = Image.FromStream(new MemoryStream(args.Result));
                            }
                            catch
                            {

                            }
                        };
                        iconClient.DownloadDataAsync(new Uri(this.logocdnurl));
                    }
                    else
                    {
                        //base64的方式，兼容旧格式
                        this.WebLogoInfo = this.WebLogoInfo.Substring(this.WebLogoInfo.IndexOf(",") + 7);
                        // The line above keeps the text after the first comma and the six
                        // characters that follow it. For "ab,XXXXXXdata" the comma is at index 2,
                        // so decoding starts at index 9 ("data"). Any format error is swallowed by
                        // the outer catch.
                        Image logo = Image.FromStream(new MemoryStream(Convert.FromBase64String(this.WebLogoInfo)));
                        this.picFunIcon.BackgroundImage = logo;
                    }
                }
                catch
                {

                }
            }

            // Badge loading runs independently of the icon. Any failure here leaves the designer's
            // default badge image.
            try
            {
                //先优先使用cdn路径。
                if (!string.IsNullOrEmpty(this.viplogocdnurl))
                {
                    // Unlike the icon, the CDN badge is fetched synchronously, so Load waits for
                    // the response before continuing.
                    using (Stream stream = WebRequest.Create(this.viplogocdnurl).GetResponse().GetResponseStream())
                    {
                        Image vipLogo = Image.FromStream(stream);
                        this.picVip.BackgroundImage = vipLogo;
                        this.picVip.AutoSize = false;
                        this.picVip.Size = vipLogo.Size;
                        // The badge is sized to its image and pinned at the top, 2 px from the
                        // panel's right edge. A 29-px-wide logo on the 238-px-wide panel lands at
                        // x 207.
                        this.picVip.Location = new Point(this.pnlContent.Width - this.picVip.Width - 2, 0);
                    }
                }
                else
                {
                    //base64的方式，兼容旧格式
                    if (!string.IsNullOrEmpty(this.viplogo))
                    {
                        // Uses the same prefix strip as the icon text: the first comma and the six
                        // characters after it are skipped before decoding.
                        this.viplogo = this.viplogo.Substring(this.viplogo.IndexOf(",") + 7);
                        Image vipLogo = Image.FromStream(new MemoryStream(Convert.FromBase64String(this.viplogo)));
                        this.picVip.BackgroundImage = vipLogo;
                        this.picVip.AutoSize = false;
                        this.picVip.Size = vipLogo.Size;
                        this.picVip.Location = new Point(this.pnlContent.Width - this.picVip.Width - 2, 0);
                    }
                }
            }
            catch
            {

            }
            //非VIP的测试功能显示beta标识
            if (!IsVip && Beta)
            {
                // Because this runs after badge loading, a beta non-VIP item shows the beta image
                // regardless of IfVIP or any downloaded badge.
                this.picVip.Visible = true;
                this.picVip.BackgroundImage = Resources.beta;
            }
        }

        /// <summary>
        /// Wired to the tile, panel, icon and label. Moving between child controls fires leave then
        /// enter, so the tile ends in the hover look.
        /// </summary>
        private void OneFuctionItem2T7_MouseEnter(object sender, EventArgs e)
        {
            this.pnlContent.BackgroundImage = TBContext.Instance.GetThemeResource("HalfItemBackgroundHover", "");
            this.lblFunName.ForeColor = Color.White;
        }

        
        private void OneFuctionItem2T7_MouseLeave(object sender, EventArgs e)
        {
            this.pnlContent.BackgroundImage = TBContext.Instance.GetThemeResource("HalfItemBackground", "");
            // Matches the designer's initial label color, which restores the resting look.
            this.lblFunName.ForeColor = Color.FromArgb(34,34,34);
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
        /// Designer layout: a 238x69 tile whose panel fills it, with the icon at 26,14 and the
        /// label at 78,22. The badge is anchored top-right so it stays at the right edge, and it
        /// starts hidden with a default image.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OneFuctionItem2T7));
            this.pnlContent = new DSkinPanel();
            this.picVip = new DSkinPictureBox();
            this.picFunIcon = new DSkinPictureBox();
            this.lblFunName = new DSkinLabel();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = Color.Transparent;
            this.pnlContent.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlContent.Controls.Add(this.picVip);
            this.pnlContent.Controls.Add(this.picFunIcon);
            this.pnlContent.Controls.Add(this.lblFunName);
            this.pnlContent.Cursor = Cursors.Hand;
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.DuiBackgroundRender.BorderColor = Color.White;
            this.pnlContent.DuiBackgroundRender.Radius = 8;
            this.pnlContent.DuiBackgroundRender.RenderBorders = true;
            this.pnlContent.Location = new Point(0, 0);
            this.pnlContent.Margin = new Padding(0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.RightBottom = (Image)resources.GetObject("pnlContent.RightBottom");
            this.pnlContent.Size = new Size(238, 69);
            this.pnlContent.TabIndex = 1;
            this.pnlContent.MouseEnter += new EventHandler(this.OneFuctionItem2T7_MouseEnter);
            this.pnlContent.MouseLeave += new EventHandler(this.OneFuctionItem2T7_MouseLeave);
            // 
            // picVip
            // 
            this.picVip.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.picVip.BackgroundImage = Resources.picVip;
            this.picVip.BackgroundImageLayout = ImageLayout.Center;
            this.picVip.Image = null;
            this.picVip.Images = null;
            this.picVip.Location = new Point(206, 2);
            this.picVip.Margin = new Padding(0);
            this.picVip.Name = "picVip";
            this.picVip.Size = new Size(29, 16);
            this.picVip.TabIndex = 3;
            this.picVip.Visible = false;
            // 
            // picFunIcon
            // 
            this.picFunIcon.Anchor = AnchorStyles.None;
            this.picFunIcon.BackgroundImageLayout = ImageLayout.Center;
            this.picFunIcon.Cursor = Cursors.Hand;
            this.picFunIcon.Image = null;
            this.picFunIcon.Images = new Image[1];
            this.picFunIcon.Location = new Point(26, 14);
            this.picFunIcon.Name = "picFunIcon";
            this.picFunIcon.Size = new Size(40, 40);
            this.picFunIcon.TabIndex = 2;
            this.picFunIcon.Text = "";
            this.picFunIcon.MouseEnter += new EventHandler(this.OneFuctionItem2T7_MouseEnter);
            this.picFunIcon.MouseLeave += new EventHandler(this.OneFuctionItem2T7_MouseLeave);
            // 
            // lblFunName
            // 
            this.lblFunName.Anchor = AnchorStyles.None;
            this.lblFunName.AutoEllipsis = true;
            this.lblFunName.AutoSize = false;
            this.lblFunName.Cursor = Cursors.Hand;
            this.lblFunName.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.lblFunName.ForeColor = Color.FromArgb(34, 34, 34);
            this.lblFunName.Location = new Point(78, 22);
            this.lblFunName.Name = "lblFunName";
            this.lblFunName.Size = new Size(135, 25);
            this.lblFunName.TabIndex = 0;
            this.lblFunName.TextAlign = ContentAlignment.MiddleLeft;
            this.lblFunName.MouseEnter += new EventHandler(this.OneFuctionItem2T7_MouseEnter);
            this.lblFunName.MouseLeave += new EventHandler(this.OneFuctionItem2T7_MouseLeave);
            // 
            // OneFuctionItem2T7
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Controls.Add(this.pnlContent);
            this.DuiBackgroundRender.BorderColor = Color.Transparent;
            this.DuiBackgroundRender.BorderWidth = 0;
            this.Margin = new Padding(0);
            this.Name = "OneFuctionItem2T7";
            this.Size = new Size(238, 69);
            this.Load += new EventHandler(this.OneFuctionItem2T7_Load);
            this.MouseEnter += new EventHandler(this.OneFuctionItem2T7_MouseEnter);
            this.MouseLeave += new EventHandler(this.OneFuctionItem2T7_MouseLeave);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
